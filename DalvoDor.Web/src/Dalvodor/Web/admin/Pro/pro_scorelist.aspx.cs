/*
 * Shows MT_Integral rows 20 a page, keyed on id and filtered to id>0, with the page number taken
 * from the page query value; pagertext holds the links built on "?".
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.Pro
{
    /// <summary>
    /// 积分兑换列表：分页列出会员的积分兑换，每条链接到 progral 发货（progral 发货后回到这里）
    /// </summary>
    public class pro_scorelist : PageBase
    {
        protected HtmlForm form1;
        protected Repeater scorelist;

        public string pagertext = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            PageHelper ph = new PageHelper("id", 20, Request["page"]);
            scorelist.DataSource = ph.PagerByKey("MT_Integral", "*", 1, " id>0");
            scorelist.DataBind();
            pagertext = ph.PageHref("?");
        }
    }
}
