/*
 * Admin form that creates a template scheme from a name and a description. addBtn_Click builds a
 * TemplateModel from the two text boxes, with 0 for the other two arguments, and passes it to
 * TemplateDo.AddTemplate. A result above -1 shows a success alert that sends the browser to
 * Mo_Manage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
namespace DalvoDor.Web.admin.Templates
{
    public partial class Mo_Add : PageBase
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                WebUtility.WebControlOnblur(ProgrammeName);
                WebUtility.WebControlOnblur(ProgrammeDes);
            }


        }

        protected void addBtn_Click(object sender, EventArgs e)
        {
            // An empty name does nothing. A result of -1 or less, or an exception, also leaves the
            // page without any message.
            if (!string.IsNullOrEmpty(ProgrammeName.Text))
            {
                try
                {
                    DalvoDor.TemplateAction.TemplateModel tpm = new DalvoDor.TemplateAction.TemplateModel(0, ProgrammeName.Text, ProgrammeDes.Text, 0);
                    int upflag = TemplateDo.AddTemplate(tpm);
                    if (upflag > -1)
                    {
                        alert.showAndGoClientScript("恭喜你！添加模板方案成功！", "Mo_Manage.aspx", this.Page);
                    }
                }
                catch
                {
                }

            }
        }
    }
}
