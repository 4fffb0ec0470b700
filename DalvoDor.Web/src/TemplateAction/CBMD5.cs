namespace CBMD5
{
    // The pages import this namespace (admin/Index, admin/AdminUser, …) but use none of its members:
    // their MD5 hashing goes through FormsAuthentication.HashPasswordForStoringInConfigFile.
}
