/*
 * Edits one member grade in MT_grade, identified by the gid request value. The first load fills
 * the form from the row, shows the stored gradetage multiplied by ten, and adds client-side blur
 * handlers that limit what can be typed. On submit, updateBtn_Click refuses to save when another
 * grade is already the default and this one is marked default, or when another grade has the same
 * name. Otherwise it writes all four columns back and divides the entered number by ten. Results
 * appear in msg or through a script that returns to Userleverlist.aspx.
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
namespace DalvoDor.Web.admin.User
{
    public class userlever_modi : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label msg;
        protected TextBox ad_name;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox ad_content;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox ad_url;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RadioButton ad_isuse;
        protected RadioButton isuse_no;
        protected Button AdAddBtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The blur handlers and the row load run only on the first request, so postbacks
                // keep the user's edits.
                WebUtility.WebControlOnblur(ad_name);
                //验证用户输入
                Util.TextBoxOnblurClear(ad_content, "[^0-9.]");//只允许输入数字 和 .
                Util.TextBoxOnblurClear(ad_url, "[^0-9]");//只允许输入数字 

                if (!string.IsNullOrEmpty(Request["gid"]))
                {
                    // Columns are read by position below, so the order in this SELECT must match
                    // indexes 0 to 3.
                    using (SqlDataReader dtr = SqlHelper.ExecuteReader("select gradeName,gradetage,gradeintegral,gradedefault from MT_grade where id=" + Util.GetStringToInt32(Request["gid"])))
                    {
                        while (dtr.Read())
                        {
                            ad_name.Text = dtr[0].ToString();
                            // The stored value is scaled by ten for display, so 0.85 is shown as
                            // 8.5, and the save divides it back.
                            ad_content.Text = (Convert.ToDouble(dtr[1]) * 10).ToString();
                            ad_url.Text = dtr[2].ToString();
                            // Any gradedefault other than "1" selects the "no" radio button.
                            if (dtr[3].ToString() == "1")
                                ad_isuse.Checked = true;
                            else
                                isuse_no.Checked = true;
                        }
                    }
                }
            }
        }

        //修改
        protected void updateBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (Page.IsValid)
                {
                    // Without gid, nothing is saved and no message is shown.
                    if (!string.IsNullOrEmpty(Request["gid"]))
                    {
                        // Counts grades other than this one that are already marked default; the
                        // check below then allows only one default.
                        int del = (int)SqlHelper.ExecuteScalar("select count(id) from MT_grade where gradedefault=1 and id<>" + Util.GetStringToInt32(Request["gid"]));
                        SqlParameter[] nameParameters ={
                                             new SqlParameter("@gradeName",SqlDbType.NVarChar,50)
                        };
                        nameParameters[0].Value = Util.ClearUnSafeString(ad_name.Text);
                        // The name is sent as a parameter; rows other than this one with the same
                        // name count as duplicates.
                        int docount = (int)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select count(id) from MT_grade where gradeName=@gradeName and id<>" + Util.GetStringToInt32(Request["gid"]), nameParameters);
                        // The default check comes first, so when both conflicts exist only the
                        // default message appears; the radio buttons are also switched back to
                        // "no", so a resubmit would save this grade as non-default.
                        if (del > 0 && ad_isuse.Checked)//提示有默认等级设置
                        {
                            msg.Text = "提示！默认等级已经存在！";
                            ad_isuse.Checked = false;
                            isuse_no.Checked = true;
                        }
                        else
                        {
                            if (docount > 0)//提示有等级名称
                            {
                                msg.Text = "提示！等级名称已经存在！";
                            }
                            else
                            {
                                string inter = "update MT_grade set gradeName=@gradeName,gradetage=@gradetage,gradeintegral=@gradeintegral,gradedefault=@gradedefault where id=@gid";
                                SqlParameter[] parameters ={
                                             new SqlParameter("@gradeName",SqlDbType.NVarChar,50),//等级名称
                                             new SqlParameter("@gradetage",SqlDbType.Float),//折扣 
                                             new SqlParameter("@gradeintegral",SqlDbType.Int), //需要积分
                                             new SqlParameter("@gradedefault",SqlDbType.TinyInt),//默认等级
                                             new SqlParameter("@gid",SqlDbType.Int)
                        };
                                parameters[0].Value = Util.ClearUnSafeString(ad_name.Text);
                                parameters[1].Value = Convert.ToDouble(ad_content.Text) / 10;
                                // The text goes into an Int parameter, so a non-numeric value
                                // fails when the command runs and also ends in the catch.
                                parameters[2].Value = Util.ClearUnSafeString(ad_url.Text.ToString());
                                parameters[3].Value = ad_isuse.Checked ? 1 : 0;
                                parameters[4].Value = Util.GetStringToInt32(Request["gid"]);
                                int ret = SqlHelper.ExecuteNonQuery(CommandType.Text, inter, parameters);
                                // Any count of zero or more is treated as success, so an id that
                                // matches no row still reports success.
                                if (ret > -1)
                                {
                                    alert.showAndGoClientScript("修改等级成功！", "Userleverlist.aspx", Page);
                                }
                                else
                                {
                                    alert.showAndGoClientScript("提示！修改等级失败！", "Userleverlist.aspx", Page);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Errors from any step, including the two count queries, report a failure and
                // return to the list.
                alert.showAndGoClientScript("出现异常，修改等级失败！", "Userleverlist.aspx", Page);
            }
        }
    }

}
