/*
 * Adds a user grade row to MT_grade. On the first request it attaches blur filters to the name,
 * tage and integral boxes. It also preselects the default radio: "no" if a default grade already
 * exists, "yes" otherwise. AdAddBtn_Click recounts default grades and same-name grades, and
 * rejects a second default or a duplicate name with a message. It then inserts the row as
 * parameters and alerts with a redirect. Any exception redirects back to this page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using DalvoDor.Common;
using DalvoDor.BLL;
namespace DalvoDor.Web.admin.User
{
    public class userlever : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox ad_name;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox ad_content;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox ad_url;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RadioButton ad_isuse;
        protected RadioButton isuse_no;
        protected Label msg;
        protected Button AdAddBtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                WebUtility.WebControlOnblur(ad_name);
                // ad_content is given a pattern matching anything except digits and a dot, and
                // ad_url a pattern matching anything except digits.
                Util.TextBoxOnblurClear(ad_content, @"[^0-9.]");
                Util.TextBoxOnblurClear(ad_url, @"[^0-9]");



                // One or more existing default grades makes "no" the preselected choice.
                int oneid = (int)SqlHelper.ExecuteScalar("select count(id) from MT_grade where gradedefault=1");
                if (oneid >= 1)
                {
                    ad_isuse.Checked = false;
                    isuse_no.Checked = true;
                }
                else
                {
                    ad_isuse.Checked = true;
                    isuse_no.Checked = false;
                }


            }

        }
        protected void AdAddBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The count is taken again at click time rather than reusing the value read on the
                // first load.
                int oneid = (int)SqlHelper.ExecuteScalar("select count(id) from MT_grade where gradedefault=1");

                // The name is cleaned and each single quote is doubled before being joined into
                // the SQL literal, so O'Neil is searched as O''Neil.
                int _iscgradname = (int)SqlHelper.ExecuteScalar("select count(id) from MT_grade where gradeName='" + Util.ClearUnSafeString(ad_name.Text).Replace("'", "''") + "'");
                if (Page.IsValid)
                {
                    // Refusing a second default also switches the radios to "no", so resubmitting
                    // adds the grade as non-default.
                    if (oneid >= 1 && ad_isuse.Checked)
                    {
                        msg.Text = "提示！默认等级已经存在！";

                        ad_isuse.Checked = false;
                        isuse_no.Checked = true;
                        return;
                    }


                    if (_iscgradname > 0)
                    {
                        msg.Text = "提示！等级名称已经存在！";
                        return;

                    }




                    string sqlStr = "insert into MT_grade(gradeName,gradetage,gradeintegral,gradedefault)values(@gradeName,@gradetage,@gradeintegral,@gradedefault)";
                    SqlParameter[] parms ={
                    new SqlParameter("@gradeName", SqlDbType.NVarChar, 50),
                     new SqlParameter("@gradetage", SqlDbType.Float),
                    new SqlParameter("@gradeintegral", SqlDbType.Int),
                    new SqlParameter("@gradedefault", SqlDbType.TinyInt)};

                    parms[0].Value = Util.ClearUnSafeString(ad_name.Text);
                    // The entered value is divided by 10 before storing, so "85" becomes 8.5.
                    // Empty or non-numeric text throws here and reaches the catch.
                    parms[1].Value = Convert.ToDouble(ad_content.Text) / 10;
                    // The cleaned text is bound to an Int parameter, so it must convert to an
                    // integer when the command runs, or the catch handles it.
                    parms[2].Value = Util.ClearUnSafeString(ad_url.Text.ToString());
                    //如果选择，则为1否则为0；
                    parms[3].Value = ad_isuse.Checked ? 1 : 0;

                    int Flag = SqlHelper.ExecuteNonQuery(CommandType.Text, sqlStr, parms);
                    // Any result of zero or more counts as success and goes to the grade list.
                    if (Flag > -1)
                    {
                        alert.showAndGoClientScript("添加等级成功！", "Userleverlist.aspx", Page);
                    }
                    else
                    {
                        alert.showAndGoClientScript("添加等级失败！", "userlever.aspx", Page);
                    }
                }


            }
            catch
            {
                alert.showAndGoClientScript("出现异常，添加等级失败！", "userlever.aspx", Page);


            }
        }

    }
}
