/*
 * Adds or edits a row of MT_ChannelTemplates, which holds a channel id, a template type and text
 * content. Page_Load reads channelID so a channel can be preselected and fills the channel
 * drop-down on the first request. When an id is present in the query string, it switches the
 * heading to edit wording and loads the existing row into the form. The heading goes to both the
 * page title and the master page's lblName label. On submit, the same id decides between an UPDATE
 * and an INSERT, and success sends the browser to the chosen channel's template list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.InforChannel
{
	public partial class CTAdd : PageBase
    {
        /// <summary>
        /// Holds the channel to preselect; 0 means none, and ChannelTBind only sets a selection
        /// when the value is not zero.
        /// </summary>
        public int _channelId = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                _channelId = Util.GetStringToInt32(Request["channelID"]);
            }
            catch
            {
                _channelId = 0;
            }

            if (!IsPostBack)
            {
                string Title = "频道模板添加";
                // The drop-down has to be filled before BindData runs. Setting a DropDownList's
                // Text selects the item with that value, so the item must already exist.
                ChannelTBind();
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    Title = "频道模板修改";
                    BindData();
                }
                this.Title = Title;
                ((Label)Master.FindControl("lblName")).Text = Title;
            }
        }

        private void BindData()
        {
            try
            {
                // If the id cannot be converted, an alert is registered and the query still runs
                // with mt_ID left at 0.
                int mt_ID = 0;
                try
                {
                    mt_ID = Util.GetStringToInt32(Request.QueryString["id"]);
                }
                catch
                {
                    ClientScript.RegisterClientScriptBlock(GetType(), "OK", "alert('参数不正确');", true);
                }
                // Columns are read by position, in the order of the SELECT list: channel id, type,
                // content. A drop-down throws when given a value it lacks, and that lands in the
                // outer catch with a load-failure alert.
                using (SqlDataReader dr = DalvoDor.DBUtility.SqlHelper.ExecuteReader("Select ChannelID,type,Content from MT_ChannelTemplates where MT_ID=" + mt_ID + ""))
                {
                    if (dr.Read())
                    {
                        ddlChannelName.Text = dr[0].ToString();
                        ddlType.Text = dr[1].ToString();
                        txtContent.Text = dr[2].ToString();
                    }
                }
            }
            catch
            {
                ClientScript.RegisterStartupScript(GetType(), "OK", "alert('读取频道模板失败');", true);
            }
        }

        private void ChannelTBind()
        {
            try
            {
                // Shows names and uses ids as values, leaving out the row whose MT_ID is 5. Any
                // failure here is ignored.
                ddlChannelName.DataSource = DalvoDor.DBUtility.SqlHelper.ExecuteDataSet(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, System.Data.CommandType.Text, "Select MT_Name,MT_ID from MT_InforChannel where MT_ID<>5 ", null);
                ddlChannelName.DataTextField = "MT_Name";
                ddlChannelName.DataValueField = "MT_ID";
                ddlChannelName.DataBind();

                if (_channelId != 0)
                {
                    ddlChannelName.SelectedValue = _channelId.ToString();
                }
            }
            catch { }
        }

        protected void submit_Click(object sender, EventArgs e)
        {
            string channelId= ddlChannelName.Text;//频道ID
            string type = ddlType.Text;//模板类型

          
            string content = txtContent.Text;
            string Sql = null;
            // The query-string id, not a form field, selects edit versus add, so the postback must
            // keep the URL the page was opened with.
            if (!string.IsNullOrEmpty(Request.QueryString["id"]))
            {
               //修改
               Sql= "Update MT_ChannelTemplates set ChannelID=@ChannelID,type=@type,Content=@Content " +
                     " where MT_ID="+Util.GetStringToInt32(Request.QueryString["id"]); 

                // Channel and type are converted from the drop-down values and sent as typed
                // parameters. Only the row id is converted to an integer and appended to the SQL.
                SqlParameter[] ps ={
                      new SqlParameter("@ChannelID",SqlDbType.Int),
                      new SqlParameter("@type",SqlDbType.Int),
                      new SqlParameter("@Content",SqlDbType.NText)
                                 };
                ps[0].Value = Util.GetStringToInt32(channelId);
                ps[1].Value =Util.GetStringToInt32(type);
                ps[2].Value = content;
                try
                {
                    // Success means more than 0 rows were affected, so an id that matches no row
                    // reports failure. On success, the script moves to the template list for the
                    // chosen channel id.
                    if (DalvoDor.DBUtility.SqlHelper.ExecuteNonQuery(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, System.Data.CommandType.Text, Sql,ps) > 0)
                        ClientScript.RegisterStartupScript(GetType(), "OK", "alert('修改频道模板成功');location.href='ChannelTemplates.aspx?id=" + channelId + "';", true);
                    else
                        ClientScript.RegisterStartupScript(GetType(), "OK", "alert('修改频道模板失败');", true);
                }
                catch 
                {
                    ClientScript.RegisterStartupScript(GetType(), "OK", "alert('修改频道模板失败');", true);
                }
            }
            else
            {
                //添加
               Sql = "Insert MT_ChannelTemplates(ChannelID,type,Content) Values(@ChannelID,@type,@Content)";
                try
                {
                    // Unlike the edit branch, the parameters here are built inside the try, so a
                    // conversion error also ends in the add-failure alert.
                    SqlParameter[] ps ={
                      new SqlParameter("@ChannelID",SqlDbType.Int),
                      new SqlParameter("@type",SqlDbType.Int),
                      new SqlParameter("@Content",SqlDbType.NText)
                                 };
                    ps[0].Value = Util.GetStringToInt32(channelId);
                    ps[1].Value = Util.GetStringToInt32(type);
                    ps[2].Value = content;
                    if (DalvoDor.DBUtility.SqlHelper.ExecuteNonQuery(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, System.Data.CommandType.Text, Sql,ps) > 0)
                        ClientScript.RegisterStartupScript(GetType(), "OK", "alert('添加频道模板成功');location.href='ChannelTemplates.aspx?id=" + channelId + "';", true);
                    else
                        ClientScript.RegisterStartupScript(GetType(), "OK", "alert('添加频道模板失败');", true);
                }
                catch
                {
                    ClientScript.RegisterStartupScript(GetType(), "OK", "alert('添加频道模板失败');", true);
                }
            }
        }
	}
}
