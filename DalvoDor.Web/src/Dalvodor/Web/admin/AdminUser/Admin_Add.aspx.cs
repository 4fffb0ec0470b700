/*
 * Admin account page that lists MT_admin rows fifteen per page in a GridView, creates new admins,
 * deletes them from grid rows, and sets an account's CX_Stat from the statusid and action query
 * values. Page_Load fills pageIndexNow before anything binds, so Bind, the status change and the
 * delete handler all use it. A client callback pair answers "no" or "ok" for whether a user name
 * already exists. New admins get an MD5 password hash and are inserted only after a count check on
 * the username.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.Common;
using DalvoDor.Model;
using DalvoDor.BLL;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using System.Data.SqlClient;
using CBMD5;


namespace DalvoDor.Web.admin.AdminUser
{
    public class Admin_Add : DalvoDor.TemplateAction.PageBase
    {
       protected HtmlHead Head1;
       protected HtmlForm form1;
       protected Label msg;
       protected TextBox adminRealName;
       protected RequiredFieldValidator RequiredFieldValidator2;
       protected RadioButtonList adminSex;
       protected TextBox adminPassword;
       protected RequiredFieldValidator RequiredFieldValidator3;
       protected TextBox adminPasswordAgain;
       protected CompareValidator CompareValidator1;
       protected RequiredFieldValidator RequiredFieldValidator1;
       protected RadioButtonList adminLogin;
       protected Button adminAdd;
       protected GridView GridView1;

       public string strWhere = string.Empty;
       /// <summary>
       /// 1-based page index, reset to 1 when the query value is missing or cannot be converted.
       /// </summary>
       public int pageIndexNow = 1;
       public string ShowPageText = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]);
                }
                catch
                {
                    pageIndexNow = 1;
                }
            }
            else
            {
                pageIndexNow = 1;
            }
            if (!IsPostBack)
            {
                // Status changes run only on a first GET that carries both statusid and action;
                // after the update the browser is sent back to the referring page.
                if (!string.IsNullOrEmpty(Request["statusid"])&&!string.IsNullOrEmpty(Request["action"]))
                {
                    try
                    {
                        int statusid =  Util.GetStringToInt32(Request["statusid"]);
                        Pro_status(statusid);
                        // A missing Referer makes UrlReferrer null; the resulting exception is
                        // swallowed and the list is bound without redirecting.
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch
                    {
                    }
                }
                Bind();
            }
        }


        protected void adminAdd_Click(object sender, EventArgs e)
        {
            // The login name is read from the raw adminName request field, not a server control,
            // and must still be non-empty after ClearUnSafeString.
            if (!string.IsNullOrEmpty(DalvoDor.TemplateAction.Util.ClearUnSafeString(Request["adminName"])))
            {
                // count(ID) returns an int, so the cast holds; 0 means the cleaned name is not
                // taken yet.
                int i = (int)SqlHelper.ExecuteScalar(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select count(ID) from MT_admin where username=@username", new SqlParameter("@username", DalvoDor.TemplateAction.Util.ClearUnSafeString(Request["adminName"])));
                if (i == 0)
                {
                    MT_admin ml = new MT_admin();
                    ml.username = DalvoDor.TemplateAction.Util.ClearUnSafeString(Request["adminName"]);
                    ml.realName = DalvoDor.TemplateAction.Util.ClearUnSafeString(adminRealName.Text);
                    ml.Sex = Util.GetStringToInt32(adminSex.SelectedValue);
                    // The result is an uppercase hex MD5 digest of the cleaned password, so a
                    // login check must clean and hash the input the same way to match.
                    ml.Password = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(DalvoDor.TemplateAction.Util.ClearUnSafeString(adminPassword.Text), "md5");
                    // The radio value "0" means only one session may log in; any other value
                    // allows several.
                    ml.IsManyUserLogin = adminLogin.SelectedValue == "0" ? false : true;
                    ml.lastLoginIP = Request.UserHostAddress;
                    bool result;
                    // AddAdmin returning -1 counts as failure, and on failure no message is set.
                    if (new AdminManger().AddAdmin(ml) == -1)
                        result = false;
                    else
                        result = true;

                    if (result == true)
                    {
                        alert.showAndGoClientScript("管理员注册成功", "Admin_Add.aspx", Page);
                    }
                }
                else
                {
                    msg.Text = "<font color='red'>管理员登录名己经存在！</font>";
                }
            }
            else
            {
                msg.Text = "<font color='red'>管理员登录名中请不要包含危险敏感字符！</font>";
            }
        }
        public void Pro_status(int _id)
        {
            try
            {
                if (_id > 0)
                {
                    // The new CX_Stat value is the action query value converted to int. Ids of 0
                    // or below are ignored, and any database error is swallowed.
                    SqlHelper.ExecuteNonQuery("update MT_admin set CX_Stat="+Util.GetStringToInt32(Request["action"])+"where ID="+_id+"");
                }
            }
            catch
            { 
            }
        }
        #region Callback
        protected string ReturnValue;
        /// <summary>
        /// ReturnValue is set by RaiseCallbackEvent and read here within the same callback request,
        /// so the two run in that order.
        /// </summary>
        public string GetCallbackResult() 
        { 
            return ReturnValue; 
        }
        public void RaiseCallbackEvent(string eventArgument) 
        {
            AdminManger BND = new AdminManger();
            if (BND.IsUserNameExists(eventArgument))
            {
                ReturnValue = "no";
            }
            else
            {
                ReturnValue = "ok";
            }
        }
        #endregion Callback

        public void Bind()
        {
            try
            {
                //列表显示
                DalvoDor.DBUtility.Pager pa = new Pager();
                DataSet ds = new DataSet();
                // Reads page pageIndexNow of MT_admin at 15 rows, keyed on ID, with the empty
                // strWhere passed to Pager unchanged.
                ds = pa.PageSelect(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, "MT_admin", "*", "ID", 15, pageIndexNow, 1, strWhere);
                GridView1.DataSource = ds;
                GridView1.DataBind();

                // Pager links show only when there is more than one page. For example, 16 admins
                // give two pages and links; 15 or fewer clear the text; no rows show a not-found
                // note instead.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = pa.PageText("Admin_Add.aspx");
                    if (pa.PageCount <= 1)
                    {
                        ShowPageText = string.Empty;
                    }
                }
                else
                {
                    ShowPageText = "<font style='font-size:14px;'>未找到相关记录</font>";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns the multi-login flag into its display text for the grid.
        /// </summary>
        public string GetJJ(bool flag)
        {
            if (flag == true)
            {
                return "允许多人登陆";
            }
            else
            {
                return "不允许多人登陆";
            }
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The row key comes from GridView1.DataKeys, which needs DataKeyNames set on the grid.
            // The list is rebound unless ExecuteNonQuery returns -1.
            if (SqlHelper.ExecuteNonQuery(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, string.Format("delete MT_admin where id={0}", GridView1.DataKeys[e.RowIndex].Value)) != -1)
            {
                Bind();
            }
        }
    }
}
