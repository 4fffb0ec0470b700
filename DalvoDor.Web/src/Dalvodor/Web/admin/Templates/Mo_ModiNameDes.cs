/*
 * Admin page that edits the name and description of one template scheme, chosen by the TPID query
 * value. The first load fetches the current values through TemplateDo.GetTemplateSingleNameDes,
 * and ModiBtn_Click writes them back with UpdateTemplateSingleNameDes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data.OleDb;
using DalvoDor.Common;
using DalvoDor.TemplateAction;
namespace DalvoDor.Web.admin.Templates
{
    public class Mo_ModiNameDes : PageBase
    {
        protected HtmlForm form1;
        protected Label msg;
        protected TextBox ProgrammeName;
        protected TextBox ProgrammeDes;
        protected Button ModiBtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                WebUtility.WebControlOnblur(ProgrammeName);//方案名称
                WebUtility.WebControlOnblur(ProgrammeDes);//方案描述
                if (!string.IsNullOrEmpty(Request.QueryString["TPID"]))
                {
                    try
                    {
                        // Any failure in BindData, such as a null model for an unknown TPID, is
                        // swallowed here and the boxes stay empty.
                        BindData(Request.QueryString["TPID"].ToString());
                    }
                    catch
                    { }

                }

            }
        }
        /// <summary>
        /// 绑定页面数据
        /// </summary>
        /// <param name="_mid">方案编号</param>
        public void BindData(string _mid)
        {
            TemplateModel model = new TemplateModel();
            model = TemplateDo.GetTemplateSingleNameDes(_mid);
            ProgrammeName.Text = model.TP_Name;
            ProgrammeDes.Text = model.TP_Des;
        }

        protected void ModiBtn_Click(object sender, EventArgs e)
        {
            // All three values must be non-empty; otherwise the click does nothing and shows no
            // message.
            if (!string.IsNullOrEmpty(Request.QueryString["TPID"]) && !string.IsNullOrEmpty(ProgrammeName.Text) && !string.IsNullOrEmpty(ProgrammeDes.Text))
            {
                try
                {
                    // Single quotes are removed, not escaped, so an input like it's is saved as
                    // its.
                    int i = TemplateDo.UpdateTemplateSingleNameDes(Request.QueryString["TPID"], ProgrammeName.Text.Replace("'", ""), ProgrammeDes.Text.Replace("'", ""));
                    if (i > -1)
                    {
                        // The redirect target has no TPID, so the reloaded page skips BindData and
                        // shows empty boxes.
                        alert.showAndGoClientScript("<font color='red'>操作提示：修改成功！</font>", "Mo_ModiNameDes.aspx", Page);
                        msg.Text = "<font color='red'></font>";
                    }
                    else
                    {
                        alert.showAndGoClientScript("操作提示：修改失败", "Mo_ModiNameDes.aspx", Page);
                    }
                }
                catch
                {
                    // Any exception from the update gets the same failure alert as a negative
                    // result.
                    alert.showAndGoClientScript("操作提示：修改失败", "Mo_ModiNameDes.aspx", Page);
                }

            }

        }
    }
}
