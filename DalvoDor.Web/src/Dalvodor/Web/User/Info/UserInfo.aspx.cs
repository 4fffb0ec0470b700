/*
 * Shows and edits the signed-in user's profile. On first load it sets up the input boxes and fills
 * them from the MT_User row for userID. On postback, modiBtn_Click writes every editable field
 * back to the row whose u_ID comes from the userid cookie. It then sends the browser back to this
 * page with a message. The read uses the base page's userID, while the write uses the cookie.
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

namespace DalvoDor.Web.User.Info
{
    public partial class UserInfo : PageBases
    {
        protected HtmlForm Form1;
        protected userhead head;
        protected userLift lefts;
        protected Label msg;
        protected Label uName;
        protected TextBox email;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox question;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox key;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RadioButtonList sex;
        protected TextBox rname;
        protected TextBox tel;
        protected TextBox addr;
        protected TextBox qq;
        protected TextBox msn;
        protected TextBox borndate;
        protected TextBox fax;
        protected TextBox post;
        protected TextBox homeurl;
        protected Button modiBtn;
        protected DalvoDor.Web.controls.allBottom allBottom1;

        /// <summary>
        /// Set from the decrypted username cookie in Page_Load. It stays empty when the userid
        /// cookie does not parse to a positive number.
        /// </summary>
        public string username = string.Empty;
        
        /// <summary>
        /// Fills the form from the first matching MT_User row. The display name is set before the
        /// query, so it still shows when no row matches or the query fails; in those cases the
        /// other boxes keep their markup values.
        /// </summary>
        public void BindData()
        {
            uName.Text = userName;
            try
            {
                using (SqlDataReader sdr = SqlHelper.ExecuteReader("select  top 1 * from MT_User where u_ID="+Util.GetStringToInt32(userID)))
                {
                    while (sdr.Read())
                    {
                        key.Text = sdr["passkey"].ToString();
                        email.Text = sdr["u_Email"].ToString();
                        // The SelectedValue setter throws when the stored value is not one of the
                        // list items. The outer catch then stops filling the remaining boxes.
                        sex.SelectedValue = sdr["u_Sex"].ToString();
                        rname.Text = sdr["u_RName"].ToString();
                        tel.Text = sdr["u_Tel"].ToString();
                        addr.Text = sdr["u_Addr"].ToString();
                        qq.Text = sdr["u_QQ"].ToString();
                        msn.Text = sdr["u_MSN"].ToString();
                        // A null or empty birth date shows as an empty box. Other values are
                        // reformatted as yyyy-MM-dd, so a stored 1990-03-07 00:00:00 becomes
                        // 1990-03-07. A value that cannot be parsed throws into the catch.
                        if (!String.IsNullOrEmpty(sdr["u_BornDate"].ToString()))
                        {
                            borndate.Text =Convert.ToDateTime(sdr["u_BornDate"].ToString()).ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            borndate.Text = String.Empty;
                        }
                        question.Text = sdr["passquestion"].ToString();
                        fax.Text = sdr["u_Fax"].ToString();
                        post.Text = sdr["u_Post"].ToString();
                        homeurl.Text = sdr["homeurl"].ToString();
                    }
                }
            }
            catch
            {
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The username is only read when the userid cookie parses to a positive number.
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
            }
            if (!Page.IsPostBack)
            {
                WebUtility.WebControlOnblur(email);
                WebUtility.WebControlOnblur(rname);
                WebUtility.WebControlOnblur(tel);
                WebUtility.WebControlOnblur(addr);
                WebUtility.WebControlOnblur(qq);
                WebUtility.WebControlOnblur(msn);
                WebUtility.WebControlOnblur(borndate);
                WebUtility.WebControlOnblur(fax);
                WebUtility.WebControlOnblur(post);
                WebUtility.WebControlOnblur(homeurl);
                //移除手机号码除了数字的其他字符
                Util.TextBoxOnblurClear(tel, @"[^0-9-]");
                // Calls the client-side checkDateTime function when the birth-date box loses
                // focus.
                borndate.Attributes.Add("onblur", "checkDateTime(this)");
                // Filling happens only on first load, so a postback keeps the user's edits instead
                // of reloading them from the database.
                BindData();
            }
        }
        protected void modiBtn_Click(object sender, EventArgs e)
        {
            // Nothing is written unless all page validators passed.
            if (Page.IsValid)
            {
                try
                {
                    // Without a positive userid cookie, nothing is updated and no message is
                    // shown.
                    if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
                    {
                        // The row id is embedded as an integer parsed from the cookie. Every other
                        // value is sent as a parameter.
                        string Procedure = "update MT_User set u_Email=@u_Email,u_Sex=@u_Sex,u_RName=@u_RName,u_Tel=@u_Tel,u_Addr=@u_Addr,u_QQ=@u_QQ,u_MSN=@u_MSN,u_BornDate=@u_BornDate,u_Fax=@u_Fax,u_Post=@u_Post,homeurl=@homeurl,passquestion=@passquestion,passkey=@passkey where u_ID="+Util.GetStringToInt32(Util.GetCookie("userid"));
                        string u_Email =Util.ClearUnSafeString(email.Text);
                        string u_Sex =Util.ClearUnSafeString(sex.SelectedValue.ToString());
                        string u_RName =Util.ClearUnSafeString(rname.Text.ToString());
                        string u_Tel =Util.ClearUnSafeString(tel.Text.ToString());
                        string u_Addr =Util.ClearUnSafeString(addr.Text.ToString());
                        string u_QQ =Util.ClearUnSafeString(qq.Text.ToString());
                        string u_MSN =Util.ClearUnSafeString(msn.Text.ToString());
                        string u_BornDate =Util.ClearUnSafeString(borndate.Text.ToString());
                        string u_Post =Util.ClearUnSafeString(post.Text.ToString());
                        string u_Fax =Util.ClearUnSafeString(fax.Text.ToString());
                        string homeUrl =Util.ClearUnSafeString(homeurl.Text.ToString());
                        string passQuestion = Util.ClearUnSafeString(question.Text);
                        string passKey = Util.ClearUnSafeString(key.Text);
                        // Each parameter has a fixed NVarChar size, and SqlClient cuts longer
                        // input values to that size. For example, a 60-character email keeps only
                        // its first 50 characters.
                        SqlParameter[] parameters = {
					          new SqlParameter("@u_Email", SqlDbType.NVarChar,50),
                              new SqlParameter("@u_Sex", SqlDbType.NVarChar,4),
							  new SqlParameter("@u_RName", SqlDbType.NVarChar,16), 
                              new SqlParameter("@u_Tel", SqlDbType.NVarChar,25), 
							  new SqlParameter("@u_Addr", SqlDbType.NVarChar,100), 
                              new SqlParameter("@u_QQ", SqlDbType.NVarChar,25),
							  new SqlParameter("@u_MSN", SqlDbType.NVarChar,50), 
                              new SqlParameter("@u_BornDate", SqlDbType.NVarChar,50),
							  new SqlParameter("@u_Fax", SqlDbType.NVarChar,25), 
                              new SqlParameter("@u_Post", SqlDbType.NVarChar,25),
                              new SqlParameter("@homeurl", SqlDbType.NVarChar,150), 
                              new SqlParameter("@passquestion", SqlDbType.NVarChar,50), 
			                  new SqlParameter("@passkey", SqlDbType.NVarChar,50)};
                        // Values are assigned by index, so this order must match the array above:
                        // index 7 is the birth date, 8 the fax and 9 the post value.
                        parameters[0].Value = u_Email;
                        parameters[1].Value = u_Sex;
                        parameters[2].Value = u_RName;
                        parameters[3].Value = u_Tel;
                        parameters[4].Value = u_Addr;
                        parameters[5].Value = u_QQ;
                        parameters[6].Value = u_MSN;
                        parameters[7].Value = u_BornDate;
                        parameters[8].Value = u_Fax;
                        parameters[9].Value = u_Post;
                        parameters[10].Value = homeUrl;
                        parameters[11].Value = passQuestion;
                        parameters[12].Value = passKey;
                        int Result = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, Procedure, parameters);
                        // Both outcomes return the browser to UserInfo.aspx through a client
                        // script, which loads the form again from the database.
                        if (Result > 0)
                        {
                            alert.showAndGoClientScript("温馨提示：更新基本资料成功！", "UserInfo.aspx",this.Page);
                        }
                        else
                        {
                            alert.showAndGoClientScript("温馨提示：更新基本资料失败！", "UserInfo.aspx",this.Page);
                        }
                    }
                }
                catch
                {
                    // Any exception shows the same failure message as an update that changed no
                    // rows.
                    alert.showAndGoClientScript("温馨提示：更新基本资料失败！", "UserInfo.aspx",this.Page);
                }
            }

        }
    }
}
