/*
 * Edits an administrator selected by the adminid query value. Page_Load reads the id on every
 * request so the click handler can use it, and on the first GET fills login name, real name and
 * sex from AdminManger. On submit, adminAdd_Click rejects a login name that another administrator
 * already uses, hashes the password box with MD5 and saves through AdminManger.Update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

using DalvoDor.Model;
using DalvoDor.BLL;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using DalvoDor.Common;

namespace DalvoDor.Web.admin.AdminUser
{
    public partial class Admin_Modify : DalvoDor.TemplateAction.PageBase
    {
        protected string ReturnValue;
        public int user_id;
        public string adminName = string.Empty;
        public string url = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request["adminid"]))
            {
                // This runs outside the postback check, so user_id is also set when adminAdd_Click
                // runs.
                user_id = Util.GetStringToInt32(Request["adminid"]); 
            }
            else
            {
                alert.showAndGoClientScript("参数传递错误!", "Admin_Modify.aspx", Page);
            }
            // url holds the referring page address, or an empty string when the browser sends
            // none.
            url = Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : string.Empty;
            if (!Page.IsPostBack)
            {
                if (user_id.ToString() != "")
                {
                    Model.MT_admin userinfo = new AdminManger().GetAdministratorById(user_id);
                    adminn.Text = userinfo.username;
                    adminRealName.Text = userinfo.realName;
                    adminSex.SelectedValue = userinfo.Sex.ToString();
                }
            }
        }

        protected void adminAdd_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // The name is tested after ClearUnSafeString, so a name that cleans down to
                // nothing gets the sensitive-character message.
                if (!String.IsNullOrEmpty(Util.ClearUnSafeString(adminn.Text)))
                {
                    //检测数据库中是否存在同名管理员
                    SqlParameter[] para = new SqlParameter[]{
                        new SqlParameter("@username", SqlDbType.NVarChar)
                    };
                    para[0].Value = Util.ClearUnSafeString(adminn.Text);
                    // Counts the other administrators (ID different from the one being edited)
                    // with the same cleaned name; keeping one's own name yields 0 and passes.
                    int flag = Convert.ToInt32(SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select count(ID) from MT_admin where ID<>" + Util.GetStringToInt32(Request["adminid"]) + " and username=@username", para).Tables[0].Rows[0][0]);
                    if (flag == 0)
                    {
                        //管理员信息字段
                        Model.MT_admin userinfo = new Model.MT_admin();
                        userinfo.username = Util.ClearUnSafeString(adminn.Text);
                        userinfo.realName = adminRealName.Text;
                        userinfo.Sex = Util.GetStringToInt32(adminSex.SelectedValue);
                        // Every save replaces the stored hash with the MD5 hash of whatever the
                        // password box holds.
                        userinfo.Password = FormsAuthentication.HashPasswordForStoringInConfigFile(Util.ClearUnSafeString(adminPassword.Text), "MD5");//密码
                      
                        int result = new AdminManger().Update(user_id, userinfo);
                        // Only -1 counts as failure, and in that case nothing is shown to the
                        // user.
                        if (result != -1)
                        {
                            alert.showAndGoClientScript("修改成功", "../AdminUser/Admin_Add.aspx", Page);
                        }
                    }
                    else
                    {
                        msg.Text = "<font color='red'>管理员登录名重复！</font>";
                    }
                }
                else
                {
                    msg.Text = "<font color='red'>管理员登录名中请不要包含危险敏感字符！</font>";
                }
            }
        }
    }
}
