/*
 * Edit page for one dynamic page record, chosen by the dyID request value. On the first request it
 * fills the kindid drop-down with top-level categories and then, if dyID is present, copies that
 * record's name, content, text, category, key and name fields into the form. The Save button sends
 * the edited fields back through TemplateDo.UpdateDynamicPage. It then shows a script alert that
 * goes to the manage list on success or back to this page on failure.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;

namespace DalvoDor.Web.admin.Templates
{
    /// <summary>
    /// 修改组件界面
    /// </summary>
    public partial class Mo_Dynamic_Modi : PageBase
    {
        /// <summary>
        /// 当页面加载时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps a postback from overwriting the user's edits
            // before ModiBtn_Click reads them.
            if (!IsPostBack)
            {
                // The categories must be loaded before DataBind; with an empty list, FindByValue
                // would find nothing and the stored category would not be selected.
                BindDataKind();
                if (!string.IsNullOrEmpty(Request["dyID"]))
                {
                    DataBind(Request["dyID"]);
                }
            }
        }
        #region 方法
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="_id"></param>
        public void DataBind(string _id)
        {
            if (!string.IsNullOrEmpty(_id))
            {
                DataSet ds = new DataSet();
                try
                {
                    // Only the first row returned is used; if there is none, the fields keep
                    // whatever they already held.
                    ds = TemplateDo.GetDynamicPage("*", _id);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        DynamicPageName.Text = dr["DynamicPage_Name"].ToString();
                        TemplateContent.Text = dr["DynamicPage_Content"].ToString();
                        DynamicPageText.Text = dr["DynamicPage_Text"].ToString();
                        // Setting SelectedValue to a value that is not in the list would throw, so
                        // a stored category that is not a top-level one leaves the placeholder
                        // selected.
                        if (kindid.Items.FindByValue(dr["Dykindid"].ToString()) != null)
                        {
                            kindid.SelectedValue = dr["Dykindid"].ToString();
                        }
                        txtDyname.Text = dr["Dyname_Name"].ToString();
                        txtkey.Text = dr["Dynamekey"].ToString();
                    }
                }
                catch
                {
                }
            }
        }
        #endregion
        #region 按钮事件
        /// <summary>
        /// 更新动态页面
        /// </summary>
        protected void ModiBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Name, content and dyID are required; if any of them is empty, the click does
                // nothing and shows no message.
                if (!string.IsNullOrEmpty(DynamicPageName.Text) && !string.IsNullOrEmpty(TemplateContent.Text) && !string.IsNullOrEmpty(Request["dyID"]))
                {
                    int t = TemplateDo.UpdateDynamicPage(Request["dyID"], DynamicPageName.Text, DynamicPageText.Text, TemplateContent.Text, kindid.SelectedValue, txtkey.Text, txtDyname.Text);
                    // A result of 0 still counts as success; only a negative result is reported as
                    // a failure.
                    if (t > -1)
                    {
                        alert.showAndGoClientScript("修改成功！", "Mo_Dynamic_Manage.aspx", this.Page);
                    }
                    else
                    {
                        alert.showAndGoClientScript("修改失败！", "Mo_Dynamic_Modi.aspx", this.Page);
                    }
                }
            }
            catch
            {
            }
        }

        public void BindDataKind()
        {
            try
            {
                // Only categories whose Parent_ID is 0 are listed, ordered by Class_Order.
                string strsql = "select Class_ID,Class_Name,Class_Depth from MT_Proclass where Parent_ID=0";
                strsql += " order by Class_Order";
                using (SqlDataReader orderreader = SqlHelper.ExecuteReader(strsql))
                {
                    kindid.Items.Clear();
                    // The placeholder's value "0" is what gets saved when no category is chosen.
                    kindid.Items.Add(new ListItem("请选择", "0"));
                    // Each item's text is the category name prefixed with ┝ and passed to
                    // GetSomeString with 8; its value is Class_ID, which is matched against
                    // Dykindid.
                    while (orderreader.Read())//循环行
                    {
                        //分类显示
                        kindid.Items.Add(new ListItem(Util.GetSomeString("┝" + orderreader[1].ToString(), 8), orderreader[0].ToString()));
                    }
                    orderreader.Close();
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
