/*
 * Lets an admin record a dispatch number and a carrier for one MT_Integral row, chosen by the oid
 * request value. On first load getDBlist fills the carrier list from MT_phydion and shows three
 * fields of that row. On postback modiBtn_Click checks that the number and carrier pair is not
 * already in MT_Integral, then updates the row and sets its type to 1. Both methods read oid from
 * the request each time, so the page URL must keep it across the postback.
 */
using System;
using System.Data;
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
namespace DalvoDor.Web.admin.Pro
{
    public class progral : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label msg;
        protected DropDownList DBphy;
        protected TextBox vipprice;
        protected Label lebname;
        protected Label lebphon;
        protected Label lebstes;
        protected Button modiBtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Filling the list only on the first request keeps the user's dropdown choice,
                // which ASP.NET restores from view state on postback.
                getDBlist();
            }
        }
        public void getDBlist()
        {
            DataTable dt = SqlHelper.ExecuteDataTable("select id,phyname from MT_phydion");
            DBphy.Items.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each carrier shows its phyname but carries its id as the value, which
                // modiBtn_Click later stores in the phy column.
                DBphy.Items.Add(new ListItem(dt.Rows[i][1].ToString(), dt.Rows[i][0].ToString()));
            }
            if (Util.GetStringToInt32(Request["oid"]) > 0)
            {
                // Columns are read by position: 0 is photo, 1 is tests and 2 is Rname. If no row
                // matches, the labels keep their markup text.
                using (SqlDataReader DR = SqlHelper.ExecuteReader("select photo,tests,Rname from MT_Integral where id=" + Util.GetStringToInt32(Request["oid"])))
                {
                    while (DR.Read())
                    {

                        this.lebname.Text = DR[2].ToString();
                        this.lebphon.Text = DR[0].ToString();
                        this.lebstes.Text = DR[1].ToString();
                    }
                }
            }
        }
        protected void modiBtn_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(vipprice.Text))
            {
                string str = string.Empty;
                try
                {
                    str = Util.ClearUnSafeString(vipprice.Text);
                }
                catch
                { }
                if (Util.GetStringToInt32(Request["oid"]) > 0)
                {
                    string safeBack = (str ?? string.Empty).Replace("'", "''");
                    // Any row with the same number and carrier counts, including the row being
                    // edited, so saving the same pair twice gives 1 and the duplicate message.
                    int dc=Convert.ToInt32(SqlHelper.ExecuteScalar("select count(id) from MT_Integral where back='" + safeBack + "' and phy=" + Util.GetStringToInt32(DBphy.SelectedValue)));
                    if (dc == 0)
                    {
                        SqlParameter[] sqlp ={new SqlParameter("@back", SqlDbType.NVarChar, 50),
                        new SqlParameter("@phy",SqlDbType.Int)};

                        sqlp[0].Value = str;
                        sqlp[1].Value =Util.ClearUnSafeString(DBphy.SelectedValue);
                        int c = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "update MT_Integral set type=1,back=@back,phy=@phy where id=" + Util.GetStringToInt32(Request["oid"]), sqlp);
                        // Any non-negative result, 0 included, counts as success here.
                        if (c > -1)
                        {

                            alert.showAndGoClientScript("提示：发货成功！", "pro_scorelist.aspx", Page);
                        }
                        else
                        {
                            alert.showAndGoClientScript("提示：发货失败！", "progral.aspx?oid=" + Util.GetStringToInt32(Request["oid"]), Page);
                        }
                    }
                    else
                    {
                        alert.showAndGoClientScript("提示：发货失败，发货单号重复！", "progral.aspx?oid=" + Util.GetStringToInt32(Request["oid"]), Page);
                    }
                }
            }
            else
            {
                msg.Text = "提示：请填写发货单号！";
            }
        }
    }
}
