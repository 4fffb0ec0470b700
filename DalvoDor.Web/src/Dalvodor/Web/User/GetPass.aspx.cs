/*
 * Resets a forgotten password in two steps on one page. findBtn_Click checks that the user name,
 * security question and answer match an MT_User row, and if so hides the first panel and shows the
 * second. changeBtn_Click reads those three values again from their text boxes, hashes the new
 * password with MD5 and updates the row that matches them. Both steps clean every input with
 * ClearUnSafeString before passing it as a SQL parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DalvoDor.DBUtility;
using DalvoDor.Common;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User
{
    public class GetPass : System.Web.UI.Page
    {
        protected DalvoDor.Web.controls.allHead allHead1;
        protected HtmlForm form1;
        protected Label msg;
        protected Panel firstpanel;
        protected TextBox uname;
        protected RequiredFieldValidator checkuanme;
        protected TextBox passqst;
        protected RequiredFieldValidator checkqst;
        protected TextBox passkey;
        protected RequiredFieldValidator checkkey;
        protected Button findBtn;
        protected Panel secpanel;
        protected TextBox newpwd;
        protected RequiredFieldValidator checknewpwd;
        protected RegularExpressionValidator checknewpwdformat;
        protected TextBox newcpwd;
        protected CompareValidator checknewpwdsame;
        protected RequiredFieldValidator checknewcpwd;
        protected RegularExpressionValidator checknewcpwdformat;
        protected Button changeBtn;
        protected DalvoDor.Web.controls.allBottom allBottom1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                WebUtility.WebControlOnblur(passqst);
                WebUtility.WebControlOnblur(passkey);
                WebUtility.WebControlOnblur(uname);
                WebUtility.WebControlOnblur(newpwd);
                WebUtility.WebControlOnblur(newcpwd);
            }

        }
        protected void findBtn_Click(object sender, EventArgs e)
        {
            // Only the three step-one validators are run here, so the new-password validators in
            // the second panel are not consulted at this step.
            checkuanme.Validate();
            checkqst.Validate();
            checkkey.Validate();
            if (checkuanme.IsValid && checkqst.IsValid && checkkey.IsValid)
            {
                string qst = Util.ClearUnSafeString(passqst.Text);
                string key = Util.ClearUnSafeString(passkey.Text);
                string name = Util.ClearUnSafeString(uname.Text);

                // The error message is the default. It is replaced only when a row is read, and a
                // database error leaves it in place.
                string showMsg = "提示！你输入的信息有误，请检查修改后重试！";
                try
                {
                    string sql = "select top 1 u_ID from MT_User where u_Name=@u_Name and  passquestion=@passquestion  and passkey=@passkey";
                    SqlParameter[] parameters = {
                              new SqlParameter("@u_Name", name),
                              new SqlParameter("@passquestion", qst),
                              new SqlParameter("@passkey", key)};
                    using (SqlDataReader sdr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, parameters))
                    {
                        // With top 1, the loop body runs at most once, and it only switches panels
                        // when a match exists.
                        while (sdr.Read())
                        {
                            showMsg = "恭喜你！找回密码操作第一步(信息验证)成功，请进行第二步(建立新密码)操作！输入新密码时，请确认周围安全！";
                            firstpanel.Visible = false;
                            secpanel.Visible = true;
                        }
                    }
                }
                catch
                {
                }
                msg.Text = showMsg;
            }
        }
        protected void changeBtn_Click(object sender, EventArgs e)
        {
            // Page.IsValid covers every validator on the page, including the new-password format
            // and match checks.
            if (Page.IsValid)
            {
                string qst = Util.ClearUnSafeString(passqst.Text);
                string key = Util.ClearUnSafeString(passkey.Text);
                string name = Util.ClearUnSafeString(uname.Text);

                try
                {
                    string newPwd = Util.ClearUnSafeString(newpwd.Text);
                    // With "md5", HashPasswordForStoringInConfigFile returns the digest as
                    // upper-case hex, and that string is what goes into u_Pwd.
                    string passWord = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(newPwd, "md5");
                    SqlParameter[] parameters = {
                              new SqlParameter("@u_Pwd", passWord),
                              new SqlParameter("@u_Name", name),
                              new SqlParameter("@passquestion", qst),
                              new SqlParameter("@passkey", key)};
                    int updateCount = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "update MT_User set u_Pwd=@u_Pwd where u_Name=@u_Name and  passquestion=@passquestion  and passkey=@passkey", parameters);
                    if (updateCount > -1)
                    {
                        // A script is registered to show the message and move the browser to the
                        // login page. The form is then cleared and set back to step one.
                        alert.showAndGoClientScript("恭喜你！修改密码成功！", "/login/Login.html", this.Page);
                        uname.Text = string.Empty;
                        passkey.Text = string.Empty;
                        passqst.Text = string.Empty;
                        newpwd.Text = string.Empty;
                        newcpwd.Text = string.Empty;
                        firstpanel.Visible = true;
                        secpanel.Visible = false;

                    }
                    else
                    {
                        // On this branch the form is cleared and set back to step one, so the user
                        // must verify again.
                        msg.Text = "提示！修改密码失败！请重试！";
                        uname.Text = string.Empty;
                        passkey.Text = string.Empty;
                        passqst.Text = string.Empty;
                        newpwd.Text = string.Empty;
                        newcpwd.Text = string.Empty;
                        firstpanel.Visible = true;
                        secpanel.Visible = false;
                    }
                }
                catch
                {
                    // An exception also clears every field and shows the first panel again.
                    msg.Text = "提示！修改密码失败！请重试！";
                    uname.Text = string.Empty;
                    passkey.Text = string.Empty;
                    passqst.Text = string.Empty;
                    newpwd.Text = string.Empty;
                    newcpwd.Text = string.Empty;
                    firstpanel.Visible = true;
                }

            }
        }
    }
}
