/*
 * Admin form for adding a template under an existing template scheme. On first load the scheme
 * drop-down is filled from TemplateDo.GetTemplateList. When no schemes exist, the list and buttons
 * are hidden and links to Mo_Add.aspx are shown instead. AddBtn_Click needs a scheme, a channel
 * request value, a type, a name and content. It then saves through TemplateDo.AddTemplate and
 * reports the result with a script alert.
 */
using System;
using System.Data;
using System.Linq;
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
namespace RalreVan.Web.admin.Templates
{
    public partial class Mo_TemplateContent_Add : PageBase
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                WebUtility.WebControlOnblur(MO_Name);
                // The type box is given the pattern [^a-zA-Z0-9], which matches any character
                // other than an ASCII letter or digit.
                Util.TextBoxOnblurClear(type, @"[^a-zA-Z0-9]");
                BindData();


            }

        }

        public void BindData()
        {

            Tp_List_Bind();
            // A count of zero means no scheme exists, so AddBtn and viewBtn are hidden and a
            // template cannot be added from this page.
            if (TP_List.Items.Count<= 0)
            {
                TP_List.Visible = false;
                msgkind.Text = "请[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]";
                AddBtn.Visible = false;
                viewBtn.Visible = false;
                msgbtn.Text = "温馨提示：当前暂无任何模板方案！请先[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]后再添加模板";
            }
             
           
        }
        /// <summary>
        /// 绑定模板方案
        /// </summary>
        public void Tp_List_Bind()
        {
            TP_List.DataSource = TemplateDo.GetTemplateList();
            // Each item shows TP_Name and carries TP_ID as its value, and that value is passed to
            // AddTemplate as the scheme.
            TP_List.DataTextField = "TP_Name";
            TP_List.DataValueField = "TP_ID";
            TP_List.DataBind();

        }

        protected void AddBtn_Click(object sender, EventArgs e)
        {
            // The outer test rejects a missing scheme, channel or type, and the inner test also
            // requires the name and content. Any empty field ends the click without a message.
            if (TP_List.SelectedIndex != -1 && !string.IsNullOrEmpty(Request["channel"]) && !string.IsNullOrEmpty(type.Text))
            {
                if (!string.IsNullOrEmpty(MO_Name.Text) && !string.IsNullOrEmpty(TP_List.SelectedValue) && !string.IsNullOrEmpty(Request["channel"]) && !string.IsNullOrEmpty(type.Text) && !string.IsNullOrEmpty(templateContent.Text))
                {
                    // An exception, for example from the count query, is swallowed and no alert is
                    // shown.
                    try
                    {
                        SqlParameter[] parameters = { new SqlParameter("@type", Util.ClearUnSafeString(type.Text)) };
                        // This counts the default templates that already exist for the cleaned
                        // type. If there is at least one, the isDefault box is forced off, so this
                        // form never adds a second default for the same type.
                        int rowcount = (int)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select count(Mo_ID) from MT_Templates where Mo_IsDefault=1 and Mo_Type=@type", parameters);
                        if (rowcount > 0)
                        {
                            isDefault.Checked = false;
                        }
                        // The default flag is passed as the string 1 or 0. A result above -1
                        // counts as success and goes to the manage page for TP_ID=1; any other
                        // result returns to this form.
                        int upflag = TemplateDo.AddTemplate(MO_Name.Text, TP_List.SelectedValue, Request["channel"], Util.ClearUnSafeString(type.Text), templateContent.Text, isDefault.Checked ? "1" : "0");
                        if (upflag > -1)
                        {
                            alert.showAndGoClientScript("温馨提示：添加模板" + MO_Name.Text + "成功！", "Mo_TemplateContent_Manage.aspx?TP_ID=1", this.Page);
                        }
                        else
                        {
                            alert.showAndGoClientScript("温馨提示：添加模板" + MO_Name.Text + "失败！", "Mo_TemplateContent_Add.aspx", this.Page);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        protected void viewBtn_Click(object sender, EventArgs e)
        { 
          
        }
    }
}
