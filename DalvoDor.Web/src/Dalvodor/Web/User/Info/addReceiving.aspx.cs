/*
 * Adds a shipping address for the signed-in user to escdress, with an optional default mark in its
 * flag column. On first load Page_Load counts the user's rows with flag=1; if there are none, it
 * forces the default checkbox on and locks it, so the first address becomes the default. The click
 * handler checks the user's total address count, clears the flag on the current default when the
 * new address is to be the default, then inserts the new row with parameters and alerts success or
 * failure.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using DalvoDor.Common;
using DalvoDor.Model;
using DalvoDor.BLL;
using System.Data.SqlClient;
namespace DalvoDor.Web.User.Info
{
    public partial class addReceiving : PageBases
    {

        /// <summary>
        /// 收货地址是否存在0不存在，1存在
        /// </summary>
        public int deesflag = 0;
        public string username = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
            }else
            {
                // When the userid cookie gives no positive id, the alert helper is pointed at the
                // login page; Page_Load then carries on.
                alert.showAndGoClientScript("提示！请登录！", "/login/Login.html", this.Page);
            }
            if (!Page.IsPostBack)
            {
                WebUtility.WebControlOnblur(email);
                WebUtility.WebControlOnblur(txtname);
                WebUtility.WebControlOnblur(tel);
                WebUtility.WebControlOnblur(addr);
                Util.TextBoxOnblurClear(tel, "[^0-9-]");
                // ExecuteScalar on count(id) returns an int boxed as object, which is why the
                // direct cast works.
                deesflag = (int)SqlHelper.ExecuteScalar("select count(id) from escdress where uid="+Util.GetStringToInt32(Util.GetCookie("userid"))+" and flag=1");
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
            }
            
        }
        protected void modiBtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                if (Util.GetStringToInt32(Util.GetCookie("userid")) >0)
                {
                    int count = (int)SqlHelper.ExecuteScalar("select count(id) from escdress where uid="+Util.GetStringToInt32(Util.GetCookie("userid"))+"");

                    // The insert runs while the user's existing address count is 10 or less;
                    // otherwise the maximum-10 message is shown.
                    if (count <= 10)
                    {

                        string sqlstr = "insert into escdress(uid,uname,uphont,uades,uemail,flag)values(@uid,@u_RName,@u_Tel,@u_Addr,@u_Email,@flag)";
                        string u_Email = Util.ClearUnSafeString(email.Text);
                        string uid = Util.GetCookie("userid");
                        string u_RName = Util.ClearUnSafeString(txtname.Text.ToString());
                        string u_Tel = Util.ClearUnSafeString(tel.Text.ToString());
                        string u_Addr = Util.ClearUnSafeString(addr.Text.ToString());
                        string flag = string.Empty;
                        if(chudess.Checked)
                        {
                            flag = "1";
                            // ExecuteScalar returns the id of the first matching default row.
                            // Clearing its flag before the insert leaves one default per user once
                            // the new row with flag 1 is added.
                            deesflag=Util.GetStringToInt32(Convert.ToString(SqlHelper.ExecuteScalar("select id from escdress where uid="+Util.GetStringToInt32(Util.GetCookie("userid"))+" and flag=1")));
                            if(deesflag>0)
                            {
                                SqlHelper.ExecuteNonQuery("update escdress set flag=0 where uid="+Util.GetStringToInt32(Util.GetCookie("userid"))+" and id="+deesflag+"");
                            }
                        }else
                        {
                            flag = "0";
                        }
                        // Parameters are bound by name, so their order here need not follow the
                        // column order in sqlstr. The string values of uid and flag are converted
                        // to Int and TinyInt when the command runs.
                        SqlParameter[] parameters = { new SqlParameter("@uid",SqlDbType.Int),new SqlParameter("@u_Email",SqlDbType.NVarChar,50),new SqlParameter("@u_RName",SqlDbType.NVarChar,50),new SqlParameter("@u_Tel", SqlDbType.NVarChar,50),new SqlParameter("@u_Addr", SqlDbType.NVarChar,100),new SqlParameter("@flag", SqlDbType.TinyInt) };
                        parameters[0].Value = uid;
                        parameters[1].Value = u_Email;
                        parameters[2].Value = u_RName;
                        parameters[3].Value = u_Tel;
                        parameters[4].Value = u_Addr;
                        parameters[5].Value = flag;
                        int result = (SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sqlstr, parameters));
                        if (result > 0)
                        {
                            alert.showAndGoClientScript("温馨提示：更新收货地址成功！", "Receiving.aspx", this.Page);
                        }
                        else
                        {
                            // On failure the script shows an alert and steps back in browser
                            // history instead of redirecting.
                            Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('温馨提示：更新收货地址失败！');history.back();</script>");

                        }
                    }
                    else
                    {
                        alert.showAndGoClientScript("温馨提示：您的有效收货地址已达最大10个数量！请删除后再添加", "Receiving.aspx", this.Page);
                    }


                }
            }
        }
    }
}
