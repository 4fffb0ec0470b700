namespace DalvoDor.Common
{
    /// <summary>
    /// Named by the pages' using aliases (UpdatePwd, statipro, OrderDetail, Receiving_Modi); none of them uses a member of it.
    /// </summary>
    public class CookieCollection
    {
    }
}
