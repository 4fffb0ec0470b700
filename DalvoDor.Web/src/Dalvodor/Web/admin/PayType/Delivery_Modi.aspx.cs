/*
 * Admin page for editing one delivery method row in MT_Delivery, chosen by the id request value.
 * On first load BindData fills the name, description and enabled checkbox from that row.
 * Button1_Click writes the three fields back to the same id with a parameterized update. It then
 * shows a script alert that sends the browser to Delivery_Manage.aspx, whether or not the update
 * succeeded.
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
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.Common;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
namespace DalvoDor.Web.admin.PayType
{
    public partial class Delivery_Modi : PageBase
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Without an id nothing is loaded, and the fields keep whatever values the markup
                // gives them.
                if (!string.IsNullOrEmpty(Request["id"]))
                {
                    BindData(Request["id"]);

                }
            }
        }

        public void BindData(string id)
        {
            try
            {
                // The id is converted by Util.GetStringToInt32 before it is placed in the query
                // text. If more than one row matched, the loop would leave the fields holding the
                // last row read.
                using (SqlDataReader reader = SqlHelper.ExecuteReader("select dname,ddes,flag from MT_Delivery where id=" + Util.GetStringToInt32(id)))
                {
                    while (reader.Read())
                    {
                        dname.Text = reader[0].ToString();
                        ddes.Text = reader[1].ToString();
                        // flag is compared as text, so only the value 1 checks the box; 0, null or
                        // any other value unchecks it.
                        if (reader[2].ToString() == "1")
                        {
                            flag.Checked = true;
                        }
                        else
                        {
                            flag.Checked = false;
                        }
                    }
                }

            }
            catch
            {

            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Page.IsValid reflects the page's validators, such as RequiredFieldValidator1, so a
            // failed validation skips the update completely.
            if (Page.IsValid)
            {
                try
                {
                    //updata Delivery
                    string strSql = "update   MT_Delivery set dname=@dname,ddes=@ddes,flag=@flag where id=" + Util.GetStringToInt32(Request["id"]);
                    // The name is limited to 20 characters and the description is sent as NText
                    // with a declared size of 300. The flag is sent as TinyInt, 1 when the box is
                    // checked and 0 otherwise.
                    SqlParameter[] parameters = {
					    new SqlParameter("@dname", SqlDbType.NVarChar, 20),
					    new SqlParameter("@ddes", SqlDbType.NText, 300),
					    new SqlParameter("@flag", SqlDbType.TinyInt)};
                    parameters[0].Value = dname.Text;
                    parameters[1].Value = ddes.Text;
                    parameters[2].Value = flag.Checked ? 1 : 0;
                    int upflag = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, strSql, parameters);
                    // ExecuteNonQuery returns the number of affected rows, so 0 rows (no row with
                    // that id) still counts as success because 0 > -1.
                    if (upflag > -1)
                    {
                        alert.showAndGoClientScript("修改成功！", "Delivery_Manage.aspx", this.Page);
                    }
                    else
                    {
                        alert.showAndGoClientScript("修改失败！", "Delivery_Manage.aspx", this.Page);
                    }
                }
                catch
                {
                    alert.showAndGoClientScript("修改失败！", "Delivery_Manage.aspx", this.Page);
                }
            }
        }
    }
}
