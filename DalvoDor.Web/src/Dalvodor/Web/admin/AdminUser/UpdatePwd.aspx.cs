/*
 * Lets the admin named by the admin cookie change their own password. submit_Click hashes the
 * entered old password with MD5 and checks that an MT_admin row matches both the username and that
 * hash. If one does, it stores the MD5 hash of the new password and reports the result in
 * lblError. adminName_Load shows the login name in a label.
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
using System.Drawing;
using System.Data.OleDb;
using CookieCollection = DalvoDor.Common.CookieCollection;
using System.Web.Security;

namespace DalvoDor.Web.admin.AdminUser
{
    public partial class UpdatePwd : DalvoDor.TemplateAction.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void submit_Click(object sender, EventArgs e)
        {
            string mysqlStr="";
            // The old and new passwords both pass through ClearUnSafeString before hashing, so the
            // compared hash and the stored hash come from the same transformation.
            string oldpassWord=FormsAuthentication.HashPasswordForStoringInConfigFile(Util.ClearUnSafeString(this.OldPwd.Text), "MD5");
            mysqlStr = "Select count(0) from MT_admin where username=@username and Password=@password";
            SqlParameter[] checkParms = { new SqlParameter("@username", Util.GetCookie("admin")), new SqlParameter("@password", oldpassWord) };

            // A count above 0 means the username and the old-password hash both matched.
            if (Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, mysqlStr, checkParms))>0)
            {
                //密码正确，可以修改密码
                string newPassword = FormsAuthentication.HashPasswordForStoringInConfigFile(Util.ClearUnSafeString(NewPwd.Text), "MD5");
                string sqlStr = "Update MT_admin set Password=@password where username=@username";
                SqlParameter[] updateParms = { new SqlParameter("@password", newPassword), new SqlParameter("@username", Util.GetCookie("admin")) };
                // The password counts as changed only when at least one row was updated; 0
                // affected rows reports failure.
                if (SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sqlStr, updateParms) > 0)
                    lblError.Text = "密码修改成功!";
                else lblError.Text = "密码修改失败!";
            }
            else
            {
                lblError.Text = "原始密码错误!";
            }
        }

        protected void adminName_Load(object sender, EventArgs e)
        {
            try
            {
                // Builds the label as HTML, with the login name from the admin cookie shown in
                // red; any exception leaves the label unchanged.
                adminName.Text = "<Font color='gray'>登录名：</Fomt><Font color='red'>" + Util.GetCookie("admin") + "</Font>";
            }
            catch { }
        }
    }
}
