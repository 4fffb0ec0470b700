/*
 * Shows the MT_TemplateProgramme rows 20 a page, keyed on TP_ID and filtered to TP_ID>0, with 0 as
 * the third argument; the page number comes from the page query value, and ShowPageText holds the
 * links built on "?".
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.Templates
{
    /// <summary>
    /// 模板方案列表：每个方案链接到 Mo_ModiNameDes 修改名称描述、Mo_TemplateContent_Manage 管理模板（Mo_Add 添加后回到这里）
    /// </summary>
    public class Mo_Manage : PageBase
    {
        protected HtmlForm form1;
        protected Repeater Programme_List;

        public string ShowPageText = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            PageHelper ph = new PageHelper("TP_ID", 20, Request["page"]);
            Programme_List.DataSource = ph.PagerByKey("MT_TemplateProgramme", "*", 0, " TP_ID>0");
            Programme_List.DataBind();
            ShowPageText = ph.PageHref("?");
        }
    }
}
