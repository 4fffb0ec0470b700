/*
 * Lets a signed-in user edit one stored delivery address (a row of escdress) and choose whether it
 * becomes the default one. On the first request, Page_Load takes the address id from the dressid
 * query value and decides whether the default checkbox may be changed. BindData then fills the
 * text boxes from the row that matches both that id and the userid cookie. On postback,
 * modiBtn_Click writes the edited fields back with a parameterized update; when the box is ticked
 * it first clears flag on a row that currently holds flag=1. It then shows a message and redirects
 * either to the address list or back to this page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using System.Web.UI.WebControls;
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using System.Data.SqlClient;
using System.Data.Common;
using System.Drawing.Imaging;
using DalvoDor.Common;
using CookieCollection = DalvoDor.Common.CookieCollection;
namespace DalvoDor.Web.User.Info
{
    public partial class Receiving_Modi : DalvoDor.TemplateAction.PageBases
    {
        public string username = string.Empty;
        /// <summary>
        /// Address row id, taken from dressid; it stays 0 unless dressid converts to a positive
        /// number, and BindData then queries id=0.
        /// </summary>
        public int dreID = 0;
        /// <summary>
        /// In Page_Load this holds the count of this user's other rows with flag=1; modiBtn_Click
        /// reuses it for the id of a flagged row.
        /// </summary>
        public int deesflag = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Util.GetStringToInt32(Request["dressid"]) > 0)
            {
                dreID = Util.GetStringToInt32(Request["dressid"]);

                username = Util.ClearUnSafeString((Util.GetDecryptString(Util.GetCookie("username"))));
            }
            // Setup runs only on the first request, so BindData does not overwrite text the user
            // edited before posting back.
            if (!IsPostBack)
            {

                WebUtility.WebControlOnblur(email);
                WebUtility.WebControlOnblur(txtname);
                WebUtility.WebControlOnblur(tel);
                WebUtility.WebControlOnblur(addr);




                // Passes the pattern [^0-9-], which matches any character other than a digit or
                // hyphen, for the phone box's blur handling.
                Util.TextBoxOnblurClear(tel, "[^0-9-]");
               

               // The id<>dreID condition excludes this address. For example, if the only flagged
               // row is this one, the count is 0.
               deesflag=Util.GetStringToInt32(SqlHelper.ExecuteScalar("select count(id) from escdress where uid=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and flag=1 and id<>"+dreID).ToString());

               // With no other default address, the box is ticked and locked so the user cannot
               // untick the only default.
               if (deesflag == 0)
               {
                   chudess.Checked = true;
                   chudess.Enabled = false;
               }
               else
               {
                   chudess.Checked = false;
                   chudess.Enabled = true;
               }
               // BindData runs after the checkbox setup, so the row's own flag value sets Checked
               // again; Enabled stays as set above.
               BindData();
            }
        }


        public void BindData()
        {
            // Only a row matching both the userid cookie and dreID is read, so another user's
            // address fills nothing. Any exception is swallowed and the boxes keep their current
            // text.
            try
            {
                //读取订单记录
                using (SqlDataReader dr = SqlHelper.ExecuteReader(@"select top 1 * from escdress 
                                  where uid=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and id="+dreID))
                {
                    while (dr.Read())
                    {
                        email.Text = dr["uemail"].ToString();
                        txtname.Text = dr["uname"].ToString();
                        tel.Text = dr["uphont"].ToString();
                        addr.Text = dr["uades"].ToString();
                        if (Util.GetStringToInt32(dr["flag"].ToString()) == 1)
                        {
                            chudess.Checked = true;
                        }
                        else
                        {
                            chudess.Checked = false;
                        }

                      
                    }
                }
            }
            catch { }
        }

        protected void modiBtn_Click(object sender, EventArgs e)
        {
            // Page.IsValid reflects the page's required-field and email validators; nothing is
            // saved when any of them fails.
            if (Page.IsValid == true)
            {
                try
                {
                    // Without a positive dressid nothing is saved and no message is shown.
                    if (Util.GetStringToInt32(Request["dressid"]) > 0)
                    {
                        // The uid condition limits the update to the signed-in user's own row.
                        // Only the four fields and flag go through parameters.
                        string sqlupupdate = @"update escdress set uemail=@u_Email,uname=@u_RName,uphont=@u_Tel,uades=@u_Addr,flag=@flag where uid=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and id=" + Util.GetStringToInt32(Request["dressid"]);
                        string u_Email = Util.ClearUnSafeString(email.Text);
                        string u_RName = Util.ClearUnSafeString(txtname.Text.ToString());
                        string u_Tel = Util.ClearUnSafeString(tel.Text.ToString());
                        string u_Addr = Util.ClearUnSafeString(addr.Text.ToString());
                        string flag = string.Empty;
                        if (chudess.Checked)
                        {
                            flag = "1";

                            // Takes the id of a row currently flagged for this user, which may be
                            // this same row; the main update below sets this row's flag back to 1
                            // in that case.
                            deesflag = Util.GetStringToInt32(Convert.ToString(SqlHelper.ExecuteScalar(@"select id from escdress where uid=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and flag=1")));


                            if (deesflag > 0)
                            {
                                // The old default is cleared before the main update, so afterwards
                                // this address is the flagged one. The two statements run as
                                // separate commands.
                                SqlHelper.ExecuteNonQuery("update escdress set flag=0 where uid=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and id=" + deesflag);
                            }
                        }
                        else
                        {
                            flag = "0";
                        }

                        // Email, name and phone may hold 50 characters and the address 100; flag
                        // goes out as TinyInt from the string "1" or "0".
                        SqlParameter[] parameters ={ new SqlParameter("@u_Email", SqlDbType.NVarChar, 50),
                                         new SqlParameter("@u_RName", SqlDbType.NVarChar,50),//会员名		
                                         new SqlParameter("@u_Tel", SqlDbType.NVarChar,50),//电话
                                         new SqlParameter("@u_Addr", SqlDbType.NVarChar,100),//地址
                                         new SqlParameter("@flag", SqlDbType.TinyInt)};

                        parameters[0].Value = u_Email;
                        parameters[1].Value = u_RName;
                        parameters[2].Value = u_Tel;
                        parameters[3].Value = u_Addr;
                        parameters[4].Value = flag; 
                        int restr = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sqlupupdate, parameters);

                        // restr is the number of affected rows; it is 0 when no row matches both
                        // uid and id.
                        if (restr > 0)
                        {
                            alert.showAndGoClientScript("温馨提示：修改收货地址成功！", "Receiving.aspx", Page);

                        }
                        else
                        {

                            // On failure the page redirects to itself with the same dressid, so
                            // the form reloads from the database.
                            alert.showAndGoClientScript("温馨提示：修改收货地址失败！", "Receiving_Modi.aspx?dressid=" + Request["dressid"], Page);
                        }


                    }
                }
                catch
                {


                    // Any exception on the save path, including the default-flag queries, produces
                    // the same failure message.
                    alert.showAndGoClientScript("温馨提示：修改收货地址失败！", "Receiving_Modi.aspx?dressid=" + Request["dressid"], Page);
                }


            }
        }
    }
}
