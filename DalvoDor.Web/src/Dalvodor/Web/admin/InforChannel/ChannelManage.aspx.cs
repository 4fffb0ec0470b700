/*
 * Administers information channels. It lists every MT_InforChannel row, toggles a channel's IsUse
 * flag, and deletes channels together with their classes, their articles and their folder under
 * ~/Channel. Single-row actions come from link buttons whose CommandName is Del or Use. Bulk
 * actions come from buttons that read comma-separated ids from the valuelist hidden field. Del
 * clears dependent Class and MT_Article rows before the channel row itself, while the caller
 * removes the directory. Errors are swallowed, so a failure shows only as an unchanged list or a
 * failure alert.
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
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using DalvoDor.Common;

namespace DalvoDor.Web.admin.InforChannel
{
    public partial class ChannelManage : DalvoDor.TemplateAction.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The title label lives on the master page, so it is looked up there; this needs
                // the master to contain a Label with the ID lblName.
                Label lblName = (Label)Master.FindControl("lblName");
                lblName.Text = "频道管理&nbsp;&nbsp;<a href='ChannelAnd.aspx'>[添加频道]</a>";
                BindData();
            }
        }
        public void BindData()
        {
            string _strSql = "Select * from MT_InforChannel";

            try
            {
                // Loads all channels, unpaged, into the repeater.
                rptChannel.DataSource = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, _strSql, null);
                rptChannel.DataBind();
            }
            catch { }
        }
        /// <summary>
        /// 批量操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BatchOperation_OnClick(object sender, EventArgs e)
        {
            try
            {
                // The clicked button's CommandName selects the action; only "DelAll" is handled
                // inside the switch.
                string Command = ((Button)sender).CommandName;
                switch (Command)
                {
                    case "DelAll":

                        string[] valuelists = valuelist.Value.Split(',');
                        foreach (string s in valuelists)
                        {
                            // An empty entry ends the loop. A trailing comma, as in "4,9,",
                            // therefore stops after 9, and an empty field deletes nothing.
                            if (s == "") break;
                            string _strSql = "Select MT_DirName from MT_InforChannel where MT_ID=" + Util.GetStringToInt32(s);
                            // The folder name is read from MT_DirName before the row is deleted.
                            // If the folder is missing, Directory.Delete throws, the outer catch
                            // ends the whole loop, and this id and all later ids are left
                            // undeleted.
                            string str = Server.MapPath("~/Channel/" + SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, _strSql, null).ToString());
                            System.IO.Directory.Delete(str, true);
                            Del(s);

                        }
                        break;
                }
            }
            catch { }
            // Runs for every bulk button after the switch, whether or not the delete loop
            // finished, using the same hidden field and table name.
            BatchOperation.Operation(valuelist, sender, "MT_InforChannel");
            // Redirecting to the same URL reloads the page as a fresh GET, which rebinds the list.
            Response.Redirect(Request.Url.AbsoluteUri);
        }

        protected void Operate_OnClick(object sender, EventArgs e)
        {
            string Command = ((LinkButton)sender).CommandName;
            string CommandArgument = ((LinkButton)sender).CommandArgument;
            try
            {
                switch (Command)
                {
                    case "Del":
                        // The argument carries the id and the folder name. For example, "4,news"
                        // gives id 4 and folder ~/Channel/news. The folder is removed only after
                        // Del reports that a channel row was deleted.
                        string[] strArg = CommandArgument.Split(',');
                        if (Del(strArg[0]))
                        {
                            string str = Server.MapPath("~/Channel/" + strArg[1]);
                            System.IO.Directory.Delete(str, true);
                            ClientScript.RegisterStartupScript(GetType(), "OK", "alert('删除成功');location.href='ChannelManage.aspx'", true);
                        }
                        else
                            ClientScript.RegisterStartupScript(GetType(), "OK", "alert('删除失败');", true);
                        break;
                    case "Use":
                        // Use flips the channel's flag. The alert on success also reloads
                        // ChannelManage.aspx.
                        if (Use(CommandArgument))
                            ClientScript.RegisterStartupScript(GetType(), "OK", "alert('设置成功');location.href='ChannelManage.aspx'", true);
                        else
                            ClientScript.RegisterStartupScript(GetType(), "OK", "alert('设置失败');", true);
                        break;
                }
            }
            catch { }
            // Rebinds after any command, including one whose work threw inside the try.
            BindData();
        }

        /// <summary>
        /// Deletes in dependency order: the channel's classes, then its articles, then the channel
        /// row. Errors in the two dependent deletes are ignored. The result reflects only the
        /// channel delete and is true when at least one row was removed.
        /// </summary>
        private bool Del(string id)
        {
            //删除频道
            string sql = "Delete MT_InforChannel where MT_ID=" + Util.GetStringToInt32(id);
            //删除频道中的的类别
            string sql2 = "Delete Class where Channel_ID=" + Util.GetStringToInt32(id);
            //删除与该频道关联的信息
            string sql3 = "Delete MT_Article where channelID=" + Util.GetStringToInt32(id);
            try
            {
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql2, null);
            }
            catch { }
            try
            {
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql3, null);
            }
            catch { }
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, null) > 0 ? true : false;
            }
            catch
            {
                return false;
            }
        }

        private bool Use(string id)
        {
            // Sets IsUse to the opposite of its stored value by reading it in a subquery, so 1
            // becomes 0 and 0 becomes 1. Any other value, NULL included, matches no CASE branch
            // and becomes NULL.
            string sql = string.Format("Update {0} set IsUse=(Select case IsUse when 1 then 0 when 0 then 1 end from {0} where MT_ID={1}) where MT_ID={1}", "MT_InforChannel", Util.GetStringToInt32(id));
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, null) > 0 ? true : false;
            }
            catch
            {
                return false;
            }
        }
    }
}
