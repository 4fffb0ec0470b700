/*
 * Adds a product specification row to MT_standard from three text boxes, using parameters for the
 * name, the value list and the note. Every input passes through Util.ClearUnSafeString, and the
 * value list also loses its trailing commas. On success the form is cleared and a startup script
 * shows an alert and steps back in the browser history.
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
using CBMD5;
using DalvoDor.Common;

namespace DalvoDor.Web.admin.Pro
{
    public partial class protypes : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void AdAddBtn_Click(object sender, EventArgs e)
        {
            // Only the name and the value list are checked here; an empty note is stored as an
            // empty string.
            if (!string.IsNullOrEmpty(ad_name.Text) && !string.IsNullOrEmpty(txtspace.Text)) {
                string sql = "insert into MT_standard(standardname,standardtyoe,standardnote)values(@standardname,@standardtyoe," +
                       "@standardnote)";
                // The declared sizes, 20, 200 and 50 characters, limit how much of each value is
                // sent to the database.
                SqlParameter[] parameters = {
					    new SqlParameter("@standardname",SqlDbType.NVarChar,20),
						new SqlParameter("@standardtyoe",SqlDbType.NVarChar,200),
						new SqlParameter("@standardnote",SqlDbType.NVarChar,50)
			                    };
                parameters[0].Value = DalvoDor.TemplateAction.Util.ClearUnSafeString(ad_name.Text.ToString());
                // Trailing commas are trimmed after cleaning, so "red,blue," is stored as
                // "red,blue".
                parameters[1].Value = DalvoDor.TemplateAction.Util.ClearUnSafeString(txtspace.Text.ToString()).TrimEnd(',');
                parameters[2].Value = DalvoDor.TemplateAction.Util.ClearUnSafeString(ad_des.Text.ToString());
                int result;
                result = DalvoDor.DBUtility.SqlHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
                if (result > -1)
                {
                    msg.Text = "添加规格成功！";
                    // This overload adds no script tags, so the script text carries its own
                    // <script> element. history.back returns the browser to the previous page.
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('添加规格成功！');history.back();</script>");
                    ad_name.Text = string.Empty;
                    ad_des.Text = string.Empty;
                    txtspace.Text = string.Empty;
                }
                else
                {
                    msg.Text = "提示！添加规格失败！";
                }
            }
            else { msg.Text = "提示！添加规格失败，必须值未填写！"; }
        }
    }
}
