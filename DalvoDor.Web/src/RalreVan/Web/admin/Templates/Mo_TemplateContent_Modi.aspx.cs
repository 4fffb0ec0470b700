/*
 * Edit form for one MT_Templates row, identified by Mo_ID in the query string. On the first load
 * it fills the package dropdown and copies the row into the controls. Without a Mo_ID it hides
 * both buttons and shows a message instead. ModiBtn_Click checks that every field is filled, then
 * clears the default flag if another row of the same type is already default. It saves through
 * TemplateDo.UpdateTemplate and returns to the list page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using DalvoDor.Common;

namespace RalreVan.Web.admin.Templates
{
    public class Mo_TemplateContent_Modi : PageBase
    {
        protected HtmlForm form1;
        protected Label msg;
        protected TextBox MO_Name;
        protected DropDownList TP_List;
        protected Label msgkind;
        protected HtmlInputHidden channelBak;
        protected TextBox type;
        protected TextBox templateContent;
        protected CheckBox isDefault;
        protected Label msgbtn;
        protected Button ModiBtn;
        protected Button viewBtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The pattern passed matches any character that is not an ASCII letter or digit.
                Util.TextBoxOnblurClear(type, "[^a-zA-Z0-9]");
                if (!string.IsNullOrEmpty(Request["Mo_ID"]))
                {
                    this.BindData(Request["Mo_ID"]);
                }
                else
                {
                    msg.Text="<font color='red'>温馨提示：对不起！模板信息已经不存在！</font><a href=# onclick='history.back(-1);'>返回</a>";
                    ModiBtn.Visible = false;
                    viewBtn.Visible = false;
                    msgbtn.Text = "<font color='red'>温馨提示：对不起！模板信息已经不存在！</font><a href=# onclick='history.back(-1);'>返回</a>";
                }
                WebUtility.WebControlOnblur(MO_Name);
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="_id"></param>
        public void BindData(string _id)
        {
            // The dropdown is bound first so that the SelectedValue set from the row can match one
            // of its items.
            Tp_List_Bind();
            try
            {
                // Mo_ID is converted to an integer before it enters the SQL text.
                string str="select * from MT_Templates where Mo_ID=" + Util.GetStringToInt32(_id);
                using (SqlDataReader dr = SqlHelper.ExecuteReader(str))
                {
                    while (dr.Read())
                    {
                        // Columns are read by position from select *, so the indexes follow the
                        // table's column order: 1 name, 2 package, 3 channel, 4 type, 5 content, 6
                        // default. A package ID missing from the dropdown throws, and the
                        // exception is swallowed, so the fields after it stay blank.
                        MO_Name.Text = dr[1].ToString();
                        TP_List.SelectedValue = dr[2].ToString();
                        channelBak.Value = dr[3].ToString();
                        type.Text = dr[4].ToString();
                        templateContent.Text = dr[5].ToString();
                        // The box is ticked only when the column's text is exactly "1".
                        isDefault.Checked = (dr[6].ToString() == "1" ? true : false);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// 模板套餐下拉列表绑定
        /// </summary>
        public void Tp_List_Bind()
        {
            TP_List.DataSource = TemplateDo.GetTemplateList();
            TP_List.DataTextField="TP_Name";
            TP_List.DataValueField ="TP_ID";
            TP_List.DataBind();
        }

        protected void ModiBtn_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request["Mo_ID"]))
            {
                // The channel is taken from the raw posted "channel" value, not from the
                // channelBak control.
                if (TP_List.SelectedIndex != -1 && !string.IsNullOrEmpty(Request["channel"]) && !string.IsNullOrEmpty(type.Text))
                {
                    if (!string.IsNullOrEmpty(MO_Name.Text) && !string.IsNullOrEmpty(TP_List.SelectedValue) && !string.IsNullOrEmpty(Request["channel"]) && !string.IsNullOrEmpty(type.Text) && !string.IsNullOrEmpty(templateContent.Text))
                    {
                        try
                        {
                            // Counts other rows, those with a different Mo_ID, of the same type
                            // that are already marked default. When the count is above zero, this
                            // row is saved as non-default, so the save never adds a second default
                            // for that type.
                            int tempnumRepeat = (int)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select count(Mo_ID) from MT_Templates where Mo_IsDefault=1 and Mo_ID<>@Mo_ID and Mo_Type=@Mo_Type", new SqlParameter("@Mo_ID", Util.ClearUnSafeString(Request["Mo_ID"])), new SqlParameter("@Mo_Type", Util.ClearUnSafeString(type.Text)));
                            if(tempnumRepeat>0)
                            {
                                isDefault.Checked = false;
                            }
                            //修改
                            int update = TemplateDo.UpdateTemplate(Request["Mo_ID"], MO_Name.Text, TP_List.SelectedValue, Request["channel"], Util.ClearUnSafeString(type.Text), templateContent.Text, (isDefault.Checked==true?"1":"0"));
                            // A result of -1 or lower, or any exception, leaves the page as it is
                            // with no message.
                            if (update > -1)
                            {
                                // After a successful save the user returns to the list for package
                                // 1, whatever package the template belongs to.
                                alert.showAndGoClientScript("温馨提示：修改模板" + MO_Name.Text + "成功！", "Mo_TemplateContent_Manage.aspx?TP_ID=1", this.Page);
                            }
                        }
                        catch { }
                    }
                }
            }
        }
        protected void viewBtn_Click(object sender, EventArgs e)
        {
        }
    }
}
