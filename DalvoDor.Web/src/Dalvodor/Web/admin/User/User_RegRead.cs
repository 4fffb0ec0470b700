/*
 * Admin page that edits the MT_Config row with id 1: the webOpen choice, the moneyper number and
 * the userReg text. BindData copies those columns into the controls on first load. modiBtn_Click
 * writes all three back in one UPDATE, then reloads the page with an alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data.OleDb;
using DalvoDor.Common;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
namespace DalvoDor.Web.admin.User
{
    public class User_RegRead : PageBase
    {
        protected HtmlForm form1;
        protected Label msg;
        protected TextBox score;
        protected RadioButtonList webOpen;
        protected HtmlTextArea FCKeditor1;
        protected Button modiBtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();
            }
        }
        public void BindData()
        {
            try
            {
                using (SqlDataReader DR = SqlHelper.ExecuteReader("select top 1 webCloseDes,webOpen,moneyper,userReg from MT_Config where id=1"))
                {
                    while (DR.Read())
                    {
                        // If the stored webOpen value is not one of the radio list items, setting
                        // SelectedValue throws, and the catch then skips the score and text fields
                        // too.
                        this.webOpen.SelectedValue = DR[1].ToString();
                        this.score.Text = DR[2].ToString();
                        this.FCKeditor1.Value = DR[3].ToString();
                    }
                }
            }
            catch
            { }
        }
        protected void modiBtn_Click(object sender, EventArgs e)
        {
            // Only the userReg text is required; an empty score box still reaches the update.
            if (!string.IsNullOrEmpty(FCKeditor1.Value))
            {

                try
                {
                    SqlParameter[] sqlp ={
                                         new SqlParameter("@userReg",SqlDbType.NText),
                    new SqlParameter("@_webOpen",SqlDbType.TinyInt),
                    new SqlParameter("@_moneyper",SqlDbType.Int),
                    };
                    sqlp[0].Value = FCKeditor1.Value;
                    sqlp[1].Value = Util.GetStringToInt32(this.webOpen.SelectedValue);
                    try
                    {
                        // The fallback 0 applies only if the conversion throws. Whatever
                        // GetStringToInt32 returns for text such as abc is saved as is.
                        sqlp[2].Value = Util.GetStringToInt32(this.score.Text);
                    }
                    catch
                    { sqlp[2].Value = 0; }
                    int t = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "update MT_Config set webOpen=@_webOpen,moneyper=@_moneyper, userReg=@userReg where id=1", sqlp);
                    // Any non-negative result, 0 included, shows the success alert.
                    if (t > -1)
                    {

                        alert.showAndGoClientScript("提示：修改成功！", "User_RegRead.aspx", Page);
                    }
                    else
                    {
                        alert.showAndGoClientScript("提示：修改失败！", "User_RegRead.aspx", Page);
                    }

                }
                catch
                { }
            }
        }
    }
}
