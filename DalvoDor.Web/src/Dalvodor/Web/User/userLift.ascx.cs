/*
 * Shows the signed-in user's profile details and handles logging out. When the userid cookie
 * parses to a positive number, Page_Load reads that user's row from MT_User into public string
 * fields, then calls Exit if the request's Exit value is 1. Exit, which the exit button also
 * calls, clears both login cookies and redirects to the site root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User
{
    public partial class userLift : System.Web.UI.UserControl
    {
        /// <summary>
        /// These public fields keep their defaults when there is no positive userid cookie or no
        /// matching row.
        /// </summary>
        public string username = string.Empty;
        public string name = "未填";
        public string sex = string.Empty;
        public string date = string.Empty;
        public string grod = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
              
                //查询当前用户信息。
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
                // top 1 means the loop below runs at most once.
                using (SqlDataReader Info = DalvoDor.DBUtility.SqlHelper.ExecuteReader("select top 1 u_ID,u_Name,u_Sex,u_RName,u_AddDate,u_grade from MT_User where u_ID=" + Util.GetStringToInt32(Util.GetCookie("userid"))))
                {
                    while (Info.Read())
                    {

                        name = Info[3].ToString();
                        sex = Info[2].ToString();
                        // Parses the stored value as a date and keeps only the yyyy-MM-dd part.
                        date = Convert.ToDateTime(Info[4].ToString()).ToString("yyyy-MM-dd");
                        grod = UsuWebData.getlever(Info[5].ToString());
                    }
                }        
            }
            // Logging out through the request only works for a visitor who is already signed in.
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0 && Util.GetStringToInt32(Request["Exit"]) == 1)
            {
                this.Exit();
            }
        }

        public void  Exit()
        {
            Util.ClearCookie("userid");
            Util.ClearCookie("username");
            Response.Redirect("/");
        }

        protected void exitbtn_Click(object sender, EventArgs e)
        {
            this.Exit();
        }

    }
}
