/*
 * A plain holder for one MT_admin record with no behaviour; apart from the integer Sex and the
 * boolean IsManyUserLogin, every value is a string.
 */
namespace DalvoDor.Model
{
    /// <summary>
    /// 管理员（MT_admin）
    /// </summary>
    public class MT_admin
    {
        /// <summary>登录名</summary>
        public string username { get; set; }

        /// <summary>真实姓名</summary>
        public string realName { get; set; }

        /// <summary>性别</summary>
        public int Sex { get; set; }

        /// <summary>密码的 MD5（FormsAuthentication.HashPasswordForStoringInConfigFile）</summary>
        public string Password { get; set; }

        /// <summary>是否允许多人同时登录</summary>
        public bool IsManyUserLogin { get; set; }

        public string lastLoginIP { get; set; }
    }
}
