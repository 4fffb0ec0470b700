/*
 * Form page that inserts one spec row into MT_standard from a name, a type list and a note. Name
 * and type list are required. Each value passes through Util.ClearUnSafeString before it is sent
 * as a typed NVarChar parameter. The outcome is reported by a startup-script alert that reloads
 * the page.
 */
using System;
using System.Data;
using DalvoDor.TemplateAction;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
using System.Data.SqlClient;

namespace DalvoDor.Web.admin.Pro
{
    public class addspec : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlForm form1;
        protected Label msg;
        protected TextBox ad_name;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox ad_des;
        protected TextBox txtspace;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected Button AdAddBtn;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void AdAddBtn_Click(object sender, EventArgs e)
        {
            // Checks the raw text only, so a value made of spaces passes.
            if (!string.IsNullOrEmpty(ad_name.Text) && !string.IsNullOrEmpty(txtspace.Text))
            {
                string cmdText = "insert into MT_standard(standardname,standardtyoe,standardnote)" +
                "values(@standardname,@standardtyoe,@standardnote)";
                // Declared sizes are 20, 200 and 50 characters, and ADO.NET truncates longer
                // string input values to the declared Size.
                SqlParameter[] prams =
                {
                    new SqlParameter("@standardname",SqlDbType.NVarChar,20),
                    new SqlParameter("@standardtyoe",SqlDbType.NVarChar,200),
                    new SqlParameter("@standardnote",SqlDbType.NVarChar,50)
                    
                };
                prams[0].Value = Util.ClearUnSafeString(ad_name.Text.ToString());
                // Trailing commas are trimmed from the type list; for example "S,M,L," is stored
                // as "S,M,L".
                prams[1].Value = Util.ClearUnSafeString(txtspace.Text.ToString()).TrimEnd(',');
                prams[2].Value = Util.ClearUnSafeString(ad_des.Text.ToString());

                int result = SqlHelper.ExecuteNonQuery(CommandType.Text, cmdText, prams);
                // Any result of 0 or more counts as success, so an insert that affects no rows
                // still shows the success alert.
                if (result > -1)
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('添加规格成功！');location.href='addspec.aspx';</script>");
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('提示！添加规格失败！');location.href='addspec.aspx';</script>");
                }
            }
            else
            {
                msg.Text = "提示！添加规格失败，必须值未填写！";
            }
            
        }
    }
}
