/*
 * Shows MT_User rows 20 a page, keyed on u_ID and filtered to u_ID>0, with the page number taken
 * from the page query value; pagertext holds the links built on "?".
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.User
{
    /// <summary>
    /// 会员列表：分页列出会员，每个会员链接到 User_Modi 修改（User_Modi 保存后回到这里）
    /// </summary>
    public class User_Manage : PageBase
    {
        protected HtmlForm form1;
        protected Repeater userlist;

        public string pagertext = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            PageHelper ph = new PageHelper("u_ID", 20, Request["page"]);
            userlist.DataSource = ph.PagerByKey("MT_User", "*", 1, " u_ID>0");
            userlist.DataBind();
            pagertext = ph.PageHref("?");
        }
    }
}
