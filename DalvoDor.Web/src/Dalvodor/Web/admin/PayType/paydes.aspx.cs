/*
 * Lets an administrator edit the payment description HTML stored in the paycontent column of the
 * MT_Config row with id 1. The first load copies that column into the editor text area. The button
 * writes it back through a parameterized update and shows an alert that returns to paydes.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;
using DalvoDor.Common;

namespace DalvoDor.Web.admin.PayType
{
    public partial class paydes : DalvoDor.TemplateAction.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack) {
                BindData();
            }
        }

        public void BindData() {
            try
            {
                // A DBNull column value fails the string cast; the catch then leaves the editor
                // empty.
                FCKeditor1.Value = (string)SqlHelper.ExecuteScalar("select paycontent from MT_Config where id=1");
            }
            catch { }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // An empty editor skips the update entirely, so the stored text cannot be cleared from
            // this page and no message appears.
            if (!string.IsNullOrEmpty(FCKeditor1.Value))
            {
                SqlParameter parammm = new SqlParameter("@con", SqlDbType.NText);
                parammm.Value = FCKeditor1.Value;
                int result;
                result = DalvoDor.DBUtility.SqlHelper.ExecuteNonQuery(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "update MT_Config set paycontent=@con where id=1", parammm);
                // Any non-negative count is reported as success, including 0 when no row with id 1
                // exists.
                if (result > -1)
                {
                    alert.showAndGoClientScript("修改成功！", "paydes.aspx", this.Page);
                }
                else
                {
                    alert.showAndGoClientScript("修改失败！", "paydes.aspx", this.Page);
                }
            }
        }
    }
}
