/*
 * Header user control for members: when the userid cookie converts to a number greater than zero,
 * Page_Load fetches system info and stores the site name in the public field webcon. The link
 * button's handler signs the member out through Exit.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Data.OleDb;
using DalvoDor.DBUtility;//Please add references
using DalvoDor.TemplateAction;
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;

namespace DalvoDor.Web.User
{
    /// <summary>
    /// 上下链接
    /// </summary>
    public partial class userhead : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only an id above zero counts as signed in; otherwise webcon keeps its empty default.
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)//已经登入
            {
                SystemLable.GetSysInfo();
                webcon = SystemLable.WebName;
            }
        }

        public string webcon = string.Empty;

        #region 按钮部分
   

        protected void linkbin_Click(object sender, EventArgs e)
        {
            Exit();
        }

        #endregion

        #region 方法部分
        /// <summary>
        /// 退出登入
        /// </summary>
        public void Exit()
        {
            // Both cookies are cleared before the redirect because Response.Redirect ends the
            // response, so no line after it would run.
            Util.ClearCookie("userid");//清除会员ID
            Util.ClearCookie("username");//清除会员姓名
            Response.Redirect("/");
        }
        #endregion
    }
}
