/*
 * Admin page that adds a dynamic channel page through TemplateDo.AddDynamicPage. The first load
 * fills the category list with top-level MT_Proclass rows and prefills the template box with
 * stored page content. The click handler saves the form and, on success, redirects to
 * Mo_Dynamic_Manage.aspx.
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
using DalvoDor.DBUtility;
namespace DalvoDor.Web.admin.Templates
{
    public class Mo_Dynamic : PageBase
    {
        protected HtmlForm form1;
        protected TextBox DynamicPageName;
        protected TextBox txtDyname;
        protected TextBox txtkey;
        protected DropDownList kindid;
        protected TextBox DynamicPageText;
        protected TextBox TemplateContent;
        protected Button addBtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindDataKind();
            }
        }
        protected void addBtn_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(DynamicPageName.Text) && !string.IsNullOrEmpty(TemplateContent.Text))
            {
                try
                {

                    // kindid.SelectedValue is passed as a string, so the "0" placeholder goes
                    // through unchanged if no category is picked. Any exception, or a result below
                    // 0, leaves the page with no message.
                    int i = TemplateDo.AddDynamicPage(DynamicPageName.Text, DynamicPageText.Text, TemplateContent.Text, kindid.SelectedValue, txtkey.Text, txtDyname.Text);
                    if (i > -1)
                    {
                        alert.showAndGoClientScript("恭喜你！添加频道页面成功！", "Mo_Dynamic_Manage.aspx", Page);
                    }
                }
                catch
                {
                }
            }
        }
        public void BindDataKind()
        {
            try
            {
                string strsql = "select Class_ID,Class_Name,Class_Depth from MT_Proclass where Parent_ID=0";
                strsql += " order by Class_Order";
                using (SqlDataReader DR = SqlHelper.ExecuteReader(strsql))
                {
                    kindid.Items.Clear();
                    kindid.Items.Add(new ListItem("请选择", "0"));
                    while (DR.Read())
                    {
                        // Names are shortened with GetSomeString to 8 for display, while the value
                        // keeps the full Class_ID.
                        kindid.Items.Add(new ListItem(Util.GetSomeString(DR[1].ToString(), 8), DR[0].ToString()));
                    }
                }
                strsql = "select top 1 DynamicPage_Content from MT_DynamicPage ";
                // If MT_DynamicPage is empty, ExecuteScalar returns null and ToString throws. The
                // catch swallows this, but the category list is already filled because that step
                // runs first. Without an ORDER BY, which row is returned is not fixed.
                TemplateContent.Text = SqlHelper.ExecuteScalar(strsql).ToString();
            }
            catch
            { }
        }
    }
}
