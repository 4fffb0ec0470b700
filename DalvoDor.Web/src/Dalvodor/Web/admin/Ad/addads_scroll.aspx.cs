/*
 * Adds or edits one row of MT_webscrolladlist, which holds a name and an order number. On first
 * load, an "id" in the query puts the page in edit mode: Bind fills the fields and the button text
 * changes. On click, actionbtn_Click updates the row with that id or inserts a new one. It then
 * hides the button, locks the name box and uses an alert script to redirect.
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
namespace DalvoDor.Web.admin.Ad
{
    public partial class addads_scroll : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Util.TextBoxOnblurClear(scrollname, "[" + Util.UnSafeSymbol + "]"); 
                if (!string.IsNullOrEmpty(Request["id"]))
                {
                    Bind(Util.GetStringToInt32(Request["id"]));
                    actionbtn.Text = "修  改";
                }
            }
        }
        private void Bind(int id)
        {
            try
            {
                // The order list is locked before the query, so it stays locked even if the read
                // fails.
                orderno.Enabled = false;
                using (SqlDataReader sdr = SqlHelper.ExecuteReader("select scrollname,souno from MT_webscrolladlist where id=" + id + ""))
                {
                    // If several rows matched, the last one read would fill the fields; with none
                    // they stay empty.
                    while (sdr.Read())
                    {
                        scrollname.Text = sdr["scrollname"].ToString();
                        // Setting a value the list lacks throws, and the empty catch leaves
                        // whatever was already filled.
                        orderno.SelectedValue = sdr["souno"].ToString();
                    }
                }
            }
            catch
            {

            }

        }
        protected void actionbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
               
                // An empty name does nothing and shows no message.
                if (!string.IsNullOrEmpty(scrollname.Text))
                {
                    SqlParameter[] sParams = new SqlParameter[] {
                    new SqlParameter("@scrollname", SqlDbType.NVarChar,50),
                    new SqlParameter("@souno", SqlDbType.Int)
                    };
                    sParams[0].Value = scrollname.Text;
                    sParams[1].Value = orderno.SelectedValue;
                    if (!string.IsNullOrEmpty(Request["id"]))
                    {
                        // Here the id goes through int.Parse, so a non-numeric id throws, unlike
                        // Bind's GetStringToInt32. ExecuteNonQuery returns rows affected, so an
                        // update matching no row (0) still passes the > -1 check.
                        if (SqlHelper.ExecuteNonQuery(CommandType.Text, "update MT_webscrolladlist set scrollname=@scrollname,souno=@souno where id=" + int.Parse(Request["id"]) + "", sParams) > -1)
                        {
                            actionbtn.Visible = false;
                            scrollname.Enabled = false;
                            // Passes the incoming page and B values on to the list page.
                            DalvoDor.Common.alert.showAndGoClientScript("编辑成功！", "ads_scroll.aspx?page=" + Request["page"] + "&B=" + Request["B"] + "", Page);
                        }
                        else
                        {
                            DalvoDor.Common.alert.showAndGoClientScript("提示：编辑失败！", "addads_scroll.aspx", Page);
                        }
 
                    }
                    else
                    {
                        
                        if (SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into MT_webscrolladlist(scrollname,souno) values(@scrollname,@souno)", sParams) > -1)
                        {
                            actionbtn.Visible = false;
                            scrollname.Enabled = false;
                            DalvoDor.Common.alert.showAndGoClientScript("提示：添加成功！", "addads_scroll.aspx", Page);
                        }
                        else
                        {
                            DalvoDor.Common.alert.showAndGoClientScript("提示：添加失败！", "addads_scroll.aspx", Page);
                        }
                    }


                }
            }
            else
            {
                // Runs when the page validators fail.
                msg.Text = "请输入完整信息后再提交！";
            }
        }
    }
}
