/*
 * Checks a password-reset link taken from the query string and sets emailComeStatus to true only
 * if the link passes. USERFINDPDLINK2 carries a time of day that must not yet have passed.
 * USERFINDPDLINK5 must convert to a number above zero. USERFINDPDLINK6 must equal
 * StringHelper.GetStringEncrypt of links 1 to 5 joined by question marks. Every other outcome,
 * including any exception while checking, leaves the flag false.
 */
using System;
using Dalvodor.Common;
using Dalvodor.Identity;
using Dalvodor.Data;

namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 找回密码
    /// </summary>
    public class UserFindPWD
    {
        private bool emailComeStatus;
        private string getlink1;
        private string getlink2;
        private string getlink3;
        private string getlink4;
        private string getlink5;
        private string getlink6;

        #region RegUser
        /// <summary>
        /// 初始化
        /// </summary>
        public UserFindPWD()
        {
            // Link 1 is read in every case; links 3 to 6 are read only once the time check
            // succeeds, so otherwise they stay null.
            getlink1 = System.Web.HttpContext.Current.Request.QueryString["USERFINDPDLINK1"];
            getlink2 = System.Web.HttpContext.Current.Request.QueryString["USERFINDPDLINK2"];
            if (!string.IsNullOrEmpty(getlink2))
            {
                try
                {
                    // Underscores stand for colons: 18_30 becomes today at 18:30, which is valid
                    // at 17:00 and expired at 19:00; text that is not a time throws and lands in
                    // the catch.
                    if (Convert.ToDateTime(string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd"), getlink2.Replace("_", ":"))) >= System.DateTime.Now)
                    {
                        getlink3 = System.Web.HttpContext.Current.Request.QueryString["USERFINDPDLINK3"];
                        getlink4 = System.Web.HttpContext.Current.Request.QueryString["USERFINDPDLINK4"];
                        getlink5 = System.Web.HttpContext.Current.Request.QueryString["USERFINDPDLINK5"];
                        if (StringHelper.GetStringToInt32(getlink5) > 0)
                        {
                            getlink6 = System.Web.HttpContext.Current.Request.QueryString["USERFINDPDLINK6"];
                            // The comparison is case-sensitive, so the string must match exactly;
                            // e.g. links a, 18_30, b, c, 5 are encrypted as a?18_30?b?c?5.
                            if (String.Compare(getlink6, StringHelper.GetStringEncrypt(string.Format("{0}?{1}?{2}?{3}?{4}", getlink1, getlink2, getlink3, getlink4, getlink5)), false) == 0)
                            {
                                this.emailComeStatus = true;
                            }
                            else
                            {
                                this.emailComeStatus = false;
                            }
                        }
                        else
                        {
                            this.emailComeStatus = false;
                        }
                    }
                    else
                    {
                        this.emailComeStatus = false;
                    }
                }
                catch
                {
                    // Any exception, from the date conversion or from the helpers, gives false
                    // instead of surfacing.
                    this.emailComeStatus = false;
                }
            }
            else
            {
                this.emailComeStatus = false;
            }
        }
        #endregion
        #region UserFindPWD
        /// <summary>
        /// 连接是否可用
        /// </summary>
        public bool EmailComeStatus { set { emailComeStatus = value; } }
        /// <summary>
        /// 获取链接1
        /// </summary>
        public string Getlink1 { set { getlink1 = value; } }
        /// <summary>
        /// 获取链接2
        /// </summary>
        public string Getlink2 { set { getlink2 = value; } }
        /// <summary>
        /// 获取链接3
        /// </summary>
        public string Getlink3 { set { getlink3 = value; } }
        /// <summary>
        /// 获取链接4
        /// </summary>
        public string Getlink4 { set { getlink4 = value; } }
        /// <summary>
        /// 获取链接5
        /// </summary>
        public string Getlink5 { set { getlink5 = value; } }
        /// <summary>
        /// 获取链接6
        /// </summary>
        public string Getlink6 { set { getlink6 = value; } }
        #endregion
    }
}
