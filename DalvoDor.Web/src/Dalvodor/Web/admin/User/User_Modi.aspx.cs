/*
 * Admin page that loads one MT_User row into an edit form and writes it back. On first load the
 * grade list is filled from MT_grade before BindData runs, because BindData selects the user's
 * grade in that list. The stored u_Pwd value travels through the hiddpwd field, so saving with an
 * empty password box keeps it. modiBtn_Click sends every field through a parameterized update. On
 * success it redirects with a message to the user list, and on failure it redirects back to this
 * page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Net.Mail;
using DalvoDor.DBUtility;
using DalvoDor.Common;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.User
{
    public partial class User_Modi : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // Runs only on the first request; on postback the controls keep the values posted by
            // the browser, which modiBtn_Click reads.
            if (!IsPostBack)
            {
                getlever();
                if (!string.IsNullOrEmpty(Request["uid"]))
                {
                    BindData(Request["uid"]);
                }
                WebUtility.WebControlOnblur(email);
                WebUtility.WebControlOnblur(rname);
                WebUtility.WebControlOnblur(tel);
                WebUtility.WebControlOnblur(addr);
                WebUtility.WebControlOnblur(qq);
                WebUtility.WebControlOnblur(msn);
                WebUtility.WebControlOnblur(borndate);
                WebUtility.WebControlOnblur(fax);
                WebUtility.WebControlOnblur(post);
                WebUtility.WebControlOnblur(score);
                // Adds a client-side checkDateTime call on blur for the birth date box.
                borndate.Attributes.Add("onblur", "checkDateTime(this)");
                
            }
        }

        public void BindData(string userID)
        {

            try
            {
                // Reads at most one row, by the uid converted to an integer; with no match the
                // form stays empty.
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select  top 1 * from MT_User where u_ID=" + TemplateAction.Util.GetStringToInt32(userID) + ""))
                {
                    while (dr.Read())
                    {
                        uName.Text = dr["u_Name"].ToString();
                        email.Text = dr["u_Email"].ToString();
                        rname.Text = dr["u_RName"].ToString();
                        tel.Text = dr["u_Tel"].ToString();
                        addr.Text =dr["u_Addr"].ToString();
                        qq.Text = dr["u_QQ"].ToString();
                        msn.Text = dr["u_MSN"].ToString();
                        try
                        {
                            // An empty or unparsable birth date throws here and is swallowed
                            // locally, leaving the box empty while the remaining fields still
                            // load.
                            borndate.Text = Convert.ToDateTime(dr["u_BornDate"].ToString()).ToShortDateString();
                        }
                        catch { }
                        // Keeps the stored password value so modiBtn_Click can write it back
                        // unchanged.
                        hiddpwd.Value = dr["u_Pwd"].ToString(); 
                        fax.Text =dr["u_Fax"].ToString();
                        post.Text = dr["u_Post"].ToString();
                        // If the stored grade is not among the list items, setting SelectedValue
                        // throws. The outer catch then ends the loading, so score is left
                        // unfilled.
                        bdlever.SelectedValue = dr["u_grade"].ToString();
                        score.Text = dr["score"].ToString();
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Rebuilds the grade dropdown with id as value and the name shortened by
        /// Util.GetSomeString with 8 as text; Clear keeps repeated calls from stacking items.
        /// </summary>
        public void getlever()
        {
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select id,gradeName from MT_grade"))
            {
                bdlever.Items.Clear();
                while (dr.Read())
                {
                    bdlever.Items.Add(new ListItem( Util.GetSomeString(dr[1].ToString(),8), dr[0].ToString()));
                }
            }
        }

        protected void modiBtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)//用来判断是否有做过validate控件处理
            {
                try
                {
                    // Without uid nothing is saved and no message is shown.
                    if (!string.IsNullOrEmpty(Request["uid"]))
                    {
                        string _cmdtext = "update MT_User set u_Email=@u_Email,u_Pwd=@u_Pwd,u_RName=@u_RName,u_Tel=@u_Tel,u_Addr=@u_Addr,u_QQ=@u_QQ,u_MSN=@u_MSN,u_BornDate=@u_BornDate,u_Fax=@u_Fax,u_Post=@u_Post,u_grade=@u_grade,score=@score where u_ID=" + Util.GetStringToInt32(Request["uid"]) + "";
                        string _email = email.Text;
                        string pw = string.Empty;
                        // A new password goes through Util.ClearUnSafeString with a pattern
                        // matching any character outside letters, digits and underscore, then is
                        // hashed to MD5 hex. An empty box reuses hiddpwd.
                        if (!string.IsNullOrEmpty(txtpwd.Text))
                        {
                            pw = FormsAuthentication.HashPasswordForStoringInConfigFile(Util.ClearUnSafeString(txtpwd.Text, @"[^0-9a-zA-Z_]"), "md5");
                        }
                        else
                        {
                            pw = hiddpwd.Value;
                        }
                        string _rname = rname.Text.ToString();
                        string _tel = tel.Text.ToString();
                        string _addr = addr.Text.ToString();
                        string _qq = qq.Text.ToString();
                        string _msn = msn.Text.ToString();
                        string _borndate = borndate.Text.ToString();
                        string _post = post.Text.ToString();
                        string _fax = fax.Text.ToString();
                        string _grade = bdlever.SelectedValue;
                        // Parameter positions must stay in step with the value assignments below,
                        // from index 0 (email) through index 11 (score).
                        SqlParameter[] para = 
				{
                    new SqlParameter("@u_Email",SqlDbType.NVarChar,50),
                    new SqlParameter("@u_Pwd",SqlDbType.NVarChar,50),
                    new SqlParameter("@u_RName",SqlDbType.NVarChar,16),
					new SqlParameter("@u_Tel",SqlDbType.NVarChar,25),
					new SqlParameter("@u_Addr",SqlDbType.NVarChar,100),
					new SqlParameter("@u_QQ",SqlDbType.NVarChar,25),
					new SqlParameter("@u_MSN",SqlDbType.NVarChar,50),
					new SqlParameter("@u_BornDate",SqlDbType.NVarChar,30),
					new SqlParameter("@u_Fax",SqlDbType.NVarChar,25),
					new SqlParameter("@u_Post",SqlDbType.NVarChar,25),
					new SqlParameter("@u_grade",SqlDbType.NVarChar,150),
					new SqlParameter("@score",SqlDbType.Int)
				};
                        para[0].Value = _email;
                        para[1].Value = pw;
                        para[2].Value = _rname;
                        para[3].Value = _tel;
                        para[4].Value = _addr;
                        para[5].Value = _qq;
                        para[6].Value = _msn;
                        para[7].Value = _borndate;
                        para[8].Value = _fax;
                        para[9].Value = _post;
                        para[10].Value = _grade;
                        // score is sent as text into an Int parameter, so text that is not a whole
                        // number fails at execution and lands in the catch as a failure.
                        para[11].Value = score.Text;
                        int _res = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, _cmdtext, para);
                        // Any result of 0 or more counts as success; only a negative result sends
                        // the user back to this page.
                        if (_res > -1)
                        {
                            alert.showAndGoClientScript("温馨提示：更新基本资料成功！", "User_Manage.aspx", Page);
                        }
                        else
                        {
                            alert.showAndGoClientScript("温馨提示：更新基本资料失败！", "User_Modi.aspx?uid=" + Request["uid"] + "", Page);
                        }
                    }
                }
                catch
                {
                    // Any exception, whether from hashing, the parameters or the database,
                    // redirects back to this page with the uid kept.
                    alert.showAndGoClientScript("温馨提示：更新基本资料失败！", "User_Modi.aspx?uid=" + Request["uid"] + "", Page);
                }
            }
        }
          
    }
}
