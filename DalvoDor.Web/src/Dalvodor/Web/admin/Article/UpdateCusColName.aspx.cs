/*
 * Admin page for renaming one of a channel's three custom article fields, CusCol1 to CusCol3,
 * which are stored as columns of MT_InforChannel. The first load shows links to the three fields
 * and the current name of the field given in the colname query value. The submit handler checks
 * that value against the three names and writes the new text into that column for the channel.
 */
using System;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using DalvoDor.BLL;

namespace DalvoDor.Web.admin.Article
{
    public class UpdateCusColName : PageBase
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Label msgcolname;
        protected System.Web.UI.WebControls.TextBox cuscol_name;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.HiddenField colname;
        protected System.Web.UI.WebControls.Button AdAddBtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Request["channelID"]))
            {
                // This only warns; the rest of the load still runs without a channel id.
                Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('提示，参数传递有误！')</script>");
            }
            if (!IsPostBack)
            {
                try
                {
                    string channelParam = Server.UrlEncode(Request["channelID"]);
                    // The channel id is URL-encoded before it goes into the three links.
                    msgcolname.Text = "<a href='?channelID=" + channelParam + "&colname=CusCol1'>自定义类型名称1</a>&nbsp;&nbsp;<a href='?channelID=" + channelParam + "&colname=CusCol2'>自定义类型名称2</a>&nbsp;&nbsp;<a href='?channelID=" + channelParam + "&colname=CusCol3'>自定义类型名称3</a>";

                    //读取对应的频道对应的自定义类型名称
                    cuscol_name.Text = new MT_Article().GetCusColName(Request["channelID"], Request["colname"]);
                    colname.Value = Request["colname"];
                }
                catch
                {
                }

            }

        }

        //自定义类型提交
        protected void cuscolAddBtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                try
                {
                    string col = Request["colname"];
                    // Only these three names go on to the UPDATE, where the column name is spliced
                    // into the statement as an identifier. Any other value reports failure and
                    // returns.
                    if (col != "CusCol1" && col != "CusCol2" && col != "CusCol3")
                    {
                        alert.showAndGoClientScript("修改失败！", "UpdateCusColName.aspx", Page);
                        return;
                    }
                    string sql = "update  MT_InforChannel  set " + Util.ClearUnSafeString(Request["colname"]) + "='" + Util.ClearUnSafeString(cuscol_name.Text) + "' where MT_ID=" + Util.GetStringToInt32(Request["channelID"]) + "";
                    SqlHelper.ExecuteNonQuery(sql);
                    alert.showAndGoClientScript("修改成功！", "UpdateCusColName.aspx", Page);
                }
                catch
                {
                    alert.showAndGoClientScript("修改失败！", "UpdateCusColName.aspx", Page);
                }

            }
        }
    }
}
