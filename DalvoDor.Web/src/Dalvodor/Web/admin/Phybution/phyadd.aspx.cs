/*
 * Adds or edits one row of MT_phydion, which holds a name, URL, description and phone. A first
 * load with an id fills the text boxes from that row and relabels the button for editing. On
 * submit, the id in the request again decides between an UPDATE of that row and an INSERT of a new
 * one. Each outcome shows a message and returns to phylist.aspx through
 * alert.showAndGoClientScript.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using DalvoDor.Common;
namespace DalvoDor.Web.admin.Phybution
{
    public class phyadd : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label msg;
        protected TextBox dname;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txturl;
        protected RegularExpressionValidator Regs;
        protected TextBox ddes;
        protected TextBox txtphon;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Binding happens only on the first request, so on postback the values the user
                // typed are not overwritten by the stored row.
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
                // Reads all columns but copies only four; if no row matches, the boxes stay empty
                // and the button keeps its add caption, and any error is swallowed.
                using (SqlDataReader dtr = SqlHelper.ExecuteReader("select * from MT_phydion where id=" + Util.GetStringToInt32(id) + ""))
                {
                    while (dtr.Read())
                    {
                        dname.Text = dtr["phyname"].ToString();
                        ddes.Text = dtr["phydes"].ToString();
                        txturl.Text = dtr["phyUrl"].ToString();
                        txtphon.Text = dtr["phyphon"].ToString();
                        // The caption change is only visual; the branch taken on save depends
                        // solely on the id in the request.
                        Button1.Text = "修 改";

                    }
                }
            }
            catch { }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                int ret = 0;
                try
                {
                    string sql = string.Empty;
                    // Declared sizes are 50 for the name, 100 each for the URL and the
                    // description, and 20 for the phone.
                    SqlParameter[] os ={
                                       new SqlParameter("@phyname",SqlDbType.NVarChar,50),
                                       new SqlParameter("@phyUrl",SqlDbType.NVarChar,100),
                                       new SqlParameter("@phydes",SqlDbType.NVarChar,100),                                       
                                       new SqlParameter("@phyphon",SqlDbType.NVarChar,20),
                     };
                    os[0].Value = Util.ClearUnSafeString(dname.Text);
                    os[1].Value = Util.ClearUnSafeString(txturl.Text);
                    os[2].Value = Util.ClearUnSafeString(ddes.Text);
                    os[3].Value = Util.ClearUnSafeString(txtphon.Text);
                    // A positive id selects the update path; anything else, including a missing
                    // id, inserts a new row.
                    if (Util.GetStringToInt32(Request["id"]) > 0)
                    {
                        sql = "update MT_phydion set phyname=@phyname,phyUrl=@phyUrl,phydes=@phydes,phyphon=@phyphon where id=" + Util.GetStringToInt32(Request["id"]) + "";
                        ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, os);
                        // Success needs at least one affected row, so an id that matches no row
                        // reports failure.
                        if (ret > 0)
                        {
                            alert.showAndGoClientScript("修改成功！", "phylist.aspx", Page);
                        }
                        else
                        {
                            alert.showAndGoClientScript("修改失败！", "phylist.aspx", Page);
                        }
                    }
                    else
                    {
                        sql = "insert into MT_phydion(phyname,phyUrl,phydes,phyphon)values(@phyname,@phyUrl,@phydes,@phyphon)";
                        ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, os);
                        // The insert treats any count of zero or more as success, unlike the
                        // update above.
                        if (ret > -1)
                        {
                            // The boxes are cleared before the success script is registered.
                            dname.Text = string.Empty;
                            ddes.Text = string.Empty;
                            txturl.Text = string.Empty;
                            txtphon.Text = string.Empty;
                            alert.showAndGoClientScript("添加成功！", "phylist.aspx", Page);
                        }
                        else
                        {
                            alert.showAndGoClientScript("添加失败！", "phylist.aspx", Page);
                        }

                    }

                }
                catch
                {
                    // Any exception, in either the update or the insert path, shows the
                    // add-failure message.
                    alert.showAndGoClientScript("添加失败！", "phylist.aspx", Page);
                }
            }

        }
    }
}
