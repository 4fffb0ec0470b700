/*
 * Adds or edits one row of MT_prokey, holding a keyword and a number. The id query value decides
 * the mode: above 0, BindData fills the vipprice box (keyword) and the price box (Number) from
 * that row, and the button updates it; otherwise the button inserts a new row. Both statements use
 * parameters for the two values.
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
using DalvoDor.Model;
namespace DalvoDor.Web.admin.Score
{
    public partial class prokeyseach : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                WebUtility.WebControlOnblur(vipprice);
                // Util.TextBoxOnblurClear is given a pattern that matches any character other than
                // a digit.
                Util.TextBoxOnblurClear(price, "[^0-9]");
                BindData();
            }
        }
        public void BindData()
        {
            if (Util.GetStringToInt32(Request["id"]) > 0)
            {
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select prokey,Number from MT_prokey where id=" + Util.GetStringToInt32(Request["id"])))
                {
                    while (dr.Read())
                    {
                        vipprice.Text = dr[0].ToString();
                        price.Text = dr[1].ToString();

                    }
                }
            }
        }
        protected void modiBtn_Click(object sender, EventArgs e)
        {
            string prokey = string.Empty;
            int number = 0;
            try
            {
                prokey = Util.ClearUnSafeString(vipprice.Text);
            }
            catch { }
            try
            {
                number = Util.GetStringToInt32(price.Text);
            }
            catch { }
            // The keyword parameter is declared as NVarChar with a length of 10.
            SqlParameter[] para = { new SqlParameter("@prokey", SqlDbType.NVarChar, 10),
                                  new SqlParameter("@Number", SqlDbType.Int)
                                  };
            para[0].Value = prokey;
            para[1].Value = number;

            if (Util.GetStringToInt32(Request["id"]) > 0)
            {
                int r = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "update MT_prokey set prokey=@prokey,Number=@Number where id=" + Util.GetStringToInt32(Request["id"]), para);
                // ExecuteNonQuery returns the number of affected rows. An id with no matching row
                // therefore gives 0 and still shows the success message.
                if (r > -1)
                {
                    msg.Text = "温馨提示：修改成功！<a href='prokeylist.aspx'>返回热门搜索管理</a>";
                    BindData();
                }
                else { msg.Text = "温馨提示：修改失败！"; }


            }
            else
            {
                int r = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "insert into MT_prokey (prokey,Number)values(@prokey,@Number) ", para);


                if (r > -1)
                {
                    msg.Text = "温馨提示：添加成功！<a href='prokeylist.aspx'>返回热门搜索管理</a>";
                    // After an insert there is still no id in the query string, so BindData loads
                    // nothing, and the text boxes keep what was typed.
                    BindData();
                }
                else { msg.Text = "温馨提示：添加失败！"; }

            }

        }

    }
}
