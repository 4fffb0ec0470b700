/*
 * Adds a delivery method from the admin form. On a valid postback, the button handler inserts the
 * name, description and enabled flag as one parameterized row into MT_Delivery. It then shows a
 * script alert and sends the browser back to Delivery.aspx, whether the insert worked or not.
 * Page_Load does nothing, so every request starts with an empty form.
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
using DalvoDor.Common;
namespace DalvoDor.Web.admin.PayType
{
    public partial class Delivery : TemplateAction.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // When a validator fails, such as the required check on dname, nothing is written and
            // no alert is shown.
            if (Page.IsValid)
            {
                try
                {
                    //执行添加的动作
                    string addsql = "insert into MT_Delivery(dname,ddes,flag)values(@dname,@ddes,@flag)";
                    SqlParameter[] par = {
					                             new SqlParameter("@dname",SqlDbType.NVarChar,20),//配送方式
					                             new SqlParameter("@ddes",SqlDbType.NText,300),//配送方式描述
                                                 new SqlParameter("@flag",SqlDbType.TinyInt)//是否启用
					  };
                    par[0].Value = dname.Text;
                    par[1].Value = ddes.Text;
                    par[2].Value = flag.Checked == true ? 1 : 0;


                    int result = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, addsql, par);

                    // Any non-negative count counts as success, so an insert that reports zero
                    // rows still shows the success alert.
                    if (result > -1)
                    {
                        alert.showAndGoClientScript("添加成功！", "Delivery.aspx", Page);
                    }
                    else
                    {
                        alert.showAndGoClientScript("添加失败！", "Delivery.aspx", Page);
                    }
                }
                catch
                {
                    // Any exception from building or running the insert gives the same failure
                    // alert and redirect, and the exception text is never shown.
                    alert.showAndGoClientScript("添加失败！", "Delivery.aspx", Page);
                }
            }
        }
    }
}
