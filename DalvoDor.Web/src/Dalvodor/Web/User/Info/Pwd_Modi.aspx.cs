/*
 * Lets a signed-in user change their login password. The click handler reads the stored hash for
 * userID and compares it with the MD5 hash of the old password typed in. When they match and the
 * new password equals its confirmation, it writes the MD5 hash of the new password back to
 * MT_User. Page_Load only fills username from the cookies, passes the three text boxes to
 * WebUtility.WebControlOnblur, and clears msg on first load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using DalvoDor.Common;
using DalvoDor.Model;
using DalvoDor.BLL;

namespace DalvoDor.Web.User.Info
{
    /// <summary>
    /// 修改登陆密码
    /// </summary>
    public partial class Pwd_Modi : PageBases
    {
        public string username = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Util.GetStringToInt32(Util.GetCookie("userid")) >0)
            {
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
            
            }
            WebUtility.WebControlOnblur(newcpwd);
            WebUtility.WebControlOnblur(newpwd);
            WebUtility.WebControlOnblur(oldpwd);
            if (!Page.IsPostBack)
            {
                msg.Text = string.Empty;
            }
        }
        /// <summary>
        /// 提交
        /// </summary>
        protected void modiBtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // All three boxes must be non-empty; otherwise the click does nothing and shows no
                // message.
                if (!string.IsNullOrEmpty(oldpwd.Text) && !string.IsNullOrEmpty(newpwd.Text) && !string.IsNullOrEmpty(newcpwd.Text))
                {
                    bool ispow = false;
                    using (SqlDataReader dr = SqlHelper.ExecuteReader("select top 1 u_Pwd from  MT_User where u_ID=" + Util.GetStringToInt32(userID) + ""))
                    {
                        while (dr.Read())
                        {
                            // HashPasswordForStoringInConfigFile returns uppercase hex and Equals
                            // compares case-sensitively, so the stored u_Pwd must hold the hash in
                            // exactly that form. If no row comes back, ispow stays false and the
                            // old-password error is shown.
                            string opwd = FormsAuthentication.HashPasswordForStoringInConfigFile(oldpwd.Text.ToString(), "md5");
                            if (dr[0].ToString().Equals(opwd))
                            {
                                ispow = true;
                            }

                        }
                    }
                    if (ispow)
                    {
                        // When the new password and its confirmation differ, nothing is written
                        // and no message is set.
                        if (newpwd.Text.Equals(newcpwd.Text))
                        {
                            string upwd = FormsAuthentication.HashPasswordForStoringInConfigFile(newpwd.Text.ToString(), "md5");
                            int result;
                            result = SqlHelper.ExecuteNonQuery("update MT_User set u_Pwd='" + upwd + "'  where u_ID=" + Util.GetStringToInt32(userID) + "");
                            // ExecuteNonQuery returns 0 when no row matched, so 0 also takes this
                            // success branch.
                            if (result > -1)
                            {
                                alert.showAndGoClientScript("修改密码成功！", "Pwd_Modi.aspx", this.Page);
                            }
                        }


                    }
                    else
                    {
                        msg.Text = "旧密码错误！";
                    }
                }
            }
        }
    }
}
