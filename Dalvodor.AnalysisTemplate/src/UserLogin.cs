/*
 * Prepares the login form with three random tokens for the name, password and code fields. Each
 * field stores StringHelper.GetStringEncrypt of its token joined to the referring URL by a hyphen,
 * and the raw tokens are joined into one key. It also keeps the go query value as the return link
 * when present.
 */
using System;
using Dalvodor.Common;
using Dalvodor.Identity;
using Dalvodor.Data;

namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 会员筛选
    /// </summary>
    public class UserLogin
    {
        private string loguname;
        private string logupwd;
        private string logucode;
        private string logukey;
        private string logurefurl;

        #region RegUser
        /// <summary>
        /// 初始化
        /// </summary>
        public UserLogin(string refurl)
        {
            // The key reads code-name-password, which is 98 characters for three 32-digit tokens
            // from the N format.
            string[] regkeyArr = new string[3];
            this.loguname = Guid.NewGuid().ToString("N");
            regkeyArr[1] = this.loguname;
            this.loguname = StringHelper.GetStringEncrypt(string.Format("{0}-{1}", this.loguname, refurl));
            this.logupwd = Guid.NewGuid().ToString("N");
            regkeyArr[2] = this.logupwd;
            this.logupwd = StringHelper.GetStringEncrypt(string.Format("{0}-{1}", this.logupwd, refurl));
            this.logucode = Guid.NewGuid().ToString("N");
            regkeyArr[0] = this.logucode;
            this.logucode = StringHelper.GetStringEncrypt(string.Format("{0}-{1}", this.logucode, refurl));
            this.logukey = string.Join("-", regkeyArr);
            // A missing or empty go value leaves the return link null; the refurl argument is used
            // only inside the encrypted values.
            if (!string.IsNullOrEmpty(System.Web.HttpContext.Current.Request.QueryString["go"]))
            {
                this.logurefurl = System.Web.HttpContext.Current.Request.QueryString["go"];
            }
        }
        /// <summary>
        /// 会员名
        /// </summary>
        public string Name { set { loguname = value; } }
        /// <summary>
        /// 密码
        /// </summary>
        public string Pwd { set { logupwd = value; } }
        /// <summary>
        /// 验证码
        /// </summary>
        public string Code { set { logucode = value; } }
        /// <summary>
        /// 参数
        /// </summary>
        public string Key { set { logukey = value; } }
        /// <summary>
        /// 链接
        /// </summary>
        public string Refurl { set { logurefurl = value; } }
        #endregion
    }
}
