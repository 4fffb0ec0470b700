/*
 * Edits one row of MT_standard, named by the spaceid query parameter. The first GET copies
 * standardname, standardnote and standardtyoe into the ad_name, ad_des and txtspace boxes.
 * AdAddBtn_Click writes the three values back through SQL parameters and answers with a browser
 * alert that moves on to speclist.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.TemplateAction;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.Common;

namespace DalvoDor.Web.admin.Pro
{
    public partial class space_Modify : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first GET keeps postbacks from replacing the user's edits with
            // stored values.
            if (!IsPostBack)
            {
                //绑定规格
                if (!String.IsNullOrEmpty(Request["spaceid"]))
                {
                    BindData(Request["spaceid"]);
                }
            }
        }
        /// <summary>
        /// 绑定规格
        /// </summary>
        /// <param name="spid">ID</param>
        public void BindData(string spid)
        {
            // Ids that do not convert to a positive number leave the form empty.
            if (Util.GetStringToInt32(spid) > 0)
            {
                using (SqlDataReader reader = SqlHelper.ExecuteReader("select id,standardname,standardtyoe,standardnote from MT_standard where id=" + Util.GetStringToInt32(spid)))
                {
                    // If several rows ever matched, the last one would fill the boxes.
                    while (reader.Read())
                    {
                        ad_name.Text = reader[1].ToString();
                        ad_des.Text = reader[3].ToString();
                        txtspace.Text = reader[2].ToString();
                    }
                }
            }
        }
        /// <summary>
        /// /修改规格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AdAddBtn_Click(object sender, EventArgs e)
        {

            // Name and type are required; the description may be empty.
            if (!String.IsNullOrEmpty(ad_name.Text) && !String.IsNullOrEmpty(txtspace.Text))
            {
                // Without a positive spaceid, nothing is saved and no message is shown.
                if (Util.GetStringToInt32(Request["spaceid"]) > 0)
                {
                    System.Text.StringBuilder str = new System.Text.StringBuilder();
                    str.Append("update  MT_standard set standardname=@standardname,standardtyoe=@standardtyoe,standardnote=@standardnote where id=@id");
                    // The declared sizes are 20 for the name, 200 for the type and 50 for the
                    // note.
                    SqlParameter[] parameters = {
											 new SqlParameter("@standardname", SqlDbType.NVarChar,20),
					                         new SqlParameter("@standardtyoe",SqlDbType.NVarChar,200),				                         
					                         new SqlParameter("@standardnote", SqlDbType.NVarChar,50),
					                           new SqlParameter("@id",SqlDbType.Int)};
                    parameters[0].Value = Util.ClearUnSafeString(ad_name.Text.ToString());
                    // Trailing commas are stripped from the type list before it is saved, so
                    // "S,M,L," becomes "S,M,L".
                    parameters[1].Value = Util.ClearUnSafeString(txtspace.Text.ToString()).TrimEnd(',');
                    parameters[2].Value = Util.ClearUnSafeString(ad_des.Text.ToString());
                    parameters[3].Value = Util.GetStringToInt32(Request["spaceid"]);
                    int result = SqlHelper.ExecuteNonQuery(CommandType.Text, str.ToString(), parameters);
                    // Any non-negative count, including zero rows changed, counts as success.
                    if (result > -1)
                    {
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('修改规格成功！');location.href='speclist.aspx';</script>");
                    }
                    else
                    {
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('提示！修改规格失败！');location.href='speclist.aspx';</script>");
                    }
                }
              }
               else
               {
                   // Reached only when a required value is empty, with the message shown in the
                   // msg label.
                   msg.Text = "提示！修改规格失败，必须值未填写！";
               }
        }
    }
}
