/*
 * Lets a signed-in user post a message (complaint, suggestion or consultation, picked by the
 * "type" query value) that is stored as a row in MT_Msg. Page_Load fills the displayed user name
 * from the cookies and maps type 1, 2 or 3 to a label for the page. modiBtn_Click reads the
 * cookies and "type" from the request again instead of using the fields Page_Load set. It takes
 * the title from the oldpwd box and the content from the newpwd box, then inserts them as
 * parameters. It then either redirects with an alert or shows a failure text in msg.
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
using DalvoDor.TemplateAction;
using DalvoDor.BLL;
using DalvoDor.Common;

namespace DalvoDor.Web.User.Msg
{
    public partial class addMsg : PageBases
    {
        protected HtmlForm Form1;
        protected userhead head;
        protected userLift lefts;
        protected Label msg;
        protected TextBox oldpwd;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox newpwd;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected Button modiBtn;
        protected DalvoDor.Web.controls.allBottom allBottom1;

        /// <summary>
        /// Set only when the userid cookie converts to a positive integer; otherwise it stays
        /// empty.
        /// </summary>
        public string username = string.Empty;
        public string typename = string.Empty;
        public string types = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
            }
            if (!string.IsNullOrEmpty(Request["type"]))
            {
                try
                {
     // Any value other than 1, 2 or 3, including zero or negative, leaves typename empty.
     int type=   Util.GetStringToInt32(Request["type"]);
        
     if (type>0)
     {
         if (type==1)
	        {
		         typename="投诉";
	        }
                    else if (type==2)
	        {
		        typename="建议";
	        }
     else if (type==3)
     {

         typename = "咨询";
     }

     }
    
                }
                catch
                {
                    // On an exception the user is alerted and sent to Msg_Manage.aspx with type=0.
                    alert.showAndGoClientScript("参数传递错误！该信息不存在！", "Msg_Manage.aspx?type=0", this.Page);
                }
            }

       
        }

       

      

    

        protected void modiBtn_Click(object sender, EventArgs e)
        {
            // Read from the cookie independently of the username field, so it does not depend on
            // Page_Load having found a positive userid.
            string uname = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));


            int type = Util.GetStringToInt32(Request["type"]);

            // The title comes from the oldpwd box and the content from the newpwd box. Both are
            // passed through ClearUnSafeString before use.
            string _title = Util.ClearUnSafeString(oldpwd.Text);
            string _content = Util.ClearUnSafeString(newpwd.Text);
            // All three values must be non-empty after cleaning. If any is empty, the "incomplete"
            // message at the else branch is shown and nothing is inserted.
            if (!string.IsNullOrEmpty(uname) && !string.IsNullOrEmpty(_title) && !string.IsNullOrEmpty(_content))
            {
                try
                {
                    // The userid cookie is converted to an integer before being joined into the
                    // SQL text, so only a number lands there. msg_Flag is fixed at 1 and msg_Date
                    // comes from the server's getdate().
                    string sql = "insert into MT_Msg(uid, msg_Title,msg_Name,msg_Content,msg_IP,msg_Browser,msg_Flag,msg_Date,msg_type)values(" + Util.GetStringToInt32(Util.GetCookie("userid")) + ",@_title,@_name,@_con,@_ip,@_browser,1,getdate(),@msg_type)";
                    // Values are assigned below by array index, not by name, so this order must
                    // match the assignments. The name is limited to 10 characters and the title to
                    // 25.
                    SqlParameter[] parms ={
                                      new SqlParameter("@_name", SqlDbType.NVarChar, 10),
                                      new SqlParameter("@_title", SqlDbType.NVarChar, 25),
                                      new SqlParameter("@_con", SqlDbType.NText, 500),
                                      new SqlParameter("@_ip", SqlDbType.NVarChar, 50),
                                      new SqlParameter("@_browser", SqlDbType.NVarChar, 50),
                                       new SqlParameter("@msg_type", SqlDbType.Int)

                                  };
                    parms[0].Value = uname;
                    parms[1].Value = _title;
                    parms[2].Value = _content;
                    parms[3].Value = System.Web.HttpContext.Current.Request.UserHostAddress.ToString();
                    // Stored as the browser type and version joined into one labelled string, for
                    // example type and version "IE" and "8.0" combined after the fixed prefixes.
                    parms[4].Value = "类型:" + System.Web.HttpContext.Current.Request.Browser.Type.ToString() + "-版本:" + System.Web.HttpContext.Current.Request.Browser.Version;
                    parms[5].Value = type;
                    int one = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, parms);
                    // Any result of zero or more counts as success, so only a negative return
                    // reaches the failure text.
                    if (one > -1)
                    {
                        alert.showAndGoClientScript("感谢您的意见和建议，我们会及时将处理意见回复您！", "list.aspx", Page);
                        
                      
                    }
                    else
                    {
                        msg.Text = "发表留言失败!";
                      
                    }
                   
                }
                catch 
                {
                    // Any exception shows the same failure text as a negative result.
                    msg.Text = "发表留言失败!";
                }
            }
            else
            {
                msg.Text = "发表留言失败!,内容没有填写完整";
 
            }
        }
    }
}
