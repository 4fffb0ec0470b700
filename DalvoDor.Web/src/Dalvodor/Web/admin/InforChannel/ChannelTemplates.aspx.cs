/*
 * Lists the templates of the channel given by the id query value, 20 a page keyed on MT_ID, and
 * builds page links that keep the id.
 */
using System;
using System.Web.UI.WebControls;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.InforChannel
{
    /// <summary>
    /// 频道模板列表：列出频道（id）的模板，每个模板链接到 CTAdd 修改（CTAdd 保存后回到这里）
    /// </summary>
    public class ChannelTemplates : PageBase
    {
        protected Repeater rptTemplates;

        public string pagertext = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            int channelId = Util.GetStringToInt32(Request["id"]);
            ((Label)Master.FindControl("lblName")).Text = "频道模板管理&nbsp;&nbsp;<a href='CTAdd.aspx?channelID=" + channelId + "'>[添加模板]</a>";
            PageHelper ph = new PageHelper("MT_ID", 20, Request["page"]);
            rptTemplates.DataSource = ph.PagerByKey("MT_ChannelTemplates", "*", 0, " ChannelID=" + channelId);
            rptTemplates.DataBind();
            pagertext = ph.PageHref("?id=" + channelId);
        }
    }
}
