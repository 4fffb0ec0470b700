/*
 * Prepares the registration form. When ConfigHelper.IsAllowUserRegConfig allows sign-up, it sets
 * the open flag and creates four random tokens for the email, name, password and code fields. Each
 * field receives StringHelper.GetStringEncrypt applied to its token joined to the referring URL by
 * a hyphen, and the raw tokens are joined into one key. When sign-up is off, only the close flag
 * is set and every string stays null.
 */
using System;
using Dalvodor.Common;

namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 会员筛选
    /// </summary>
    public class RegUser
    {
        /// <summary>
        /// After construction the open and close flags always hold opposite values.
        /// </summary>
        private bool regOpenStatus;
        private bool regCloseStatus;
        private string regUemail;
        private string regUname;
        private string regUpwd;
        private string regUcode;
        private string regUkey;

        #region RegUser
        /// <summary>
        /// 初始化
        /// </summary>
        public RegUser(string refurl)
        {
            if (ConfigHelper.IsAllowUserRegConfig())
            {
                regOpenStatus = true;
                regCloseStatus = false;
                // The slots are filled out of order so the key reads code-name-password-email;
                // with four 32-character tokens from the N format it is 131 characters long.
                string[] regkeyArr = new string[4];
                this.regUemail = Guid.NewGuid().ToString("N");
                regkeyArr[3] = this.regUemail;
                // For token t and URL /home the encrypted input is t-/home.
                this.regUemail = StringHelper.GetStringEncrypt(string.Format("{0}-{1}", this.regUemail, refurl));
                this.regUname = Guid.NewGuid().ToString("N");
                regkeyArr[1] = this.regUname;
                this.regUname = StringHelper.GetStringEncrypt(string.Format("{0}-{1}", this.regUname, refurl));
                this.regUpwd = Guid.NewGuid().ToString("N");
                regkeyArr[2] = this.regUpwd;
                this.regUpwd = StringHelper.GetStringEncrypt(string.Format("{0}-{1}", this.regUpwd, refurl));
                this.regUcode = Guid.NewGuid().ToString("N");
                regkeyArr[0] = this.regUcode;
                this.regUcode = StringHelper.GetStringEncrypt(string.Format("{0}-{1}", this.regUcode, refurl));
                this.regUkey = string.Join("-", regkeyArr);
            }
            else
            {
                regCloseStatus = true;
                regOpenStatus = false;
            }
        }
        /// <summary>
        /// 是否开启
        /// </summary>
        public bool Open { set { regOpenStatus = value; } }
        /// <summary>
        /// 是否关闭
        /// </summary>
        public bool Close { set { regCloseStatus = value; } }
        /// <summary>
        /// 邮件
        /// </summary>
        public string Uemail { set { regUemail = value; } }
        /// <summary>
        /// 会员名
        /// </summary>
        public string Uname { set { regUname = value; } }
        /// <summary>
        /// 密码
        /// </summary>
        public string Upwd { set { regUpwd = value; } }
        /// <summary>
        /// 验证码
        /// </summary>
        public string Ucode { set { regUcode = value; } }
        /// <summary>
        /// 参数
        /// </summary>
        public string Ukey { set { regUkey = value; } }
        #endregion
    }
}
