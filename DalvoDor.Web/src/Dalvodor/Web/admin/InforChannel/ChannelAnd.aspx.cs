/*
 * Admin page that adds a new information channel or edits an existing one, depending on whether
 * the query string carries an id. For an edit, Page_Load calls BindData to fill name, folder, type
 * and remark from MT_InforChannel, and it locks the folder box. submit_Click then updates only
 * name, type and remark. For an add, submit_Click checks that the folder resolves inside
 * ~/Channel/ and is not already a subfolder there. It then inserts the row, creates the folder and
 * copies four template pages into it from ~/ChanneModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.admin.InforChannel
{
    public partial class ChannelAnd :PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string title = "频道添加";

                // Any non-empty id selects edit mode. Its value is only parsed later, in BindData
                // and submit_Click.
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    title = "频道修改";
                    BindData();
                    //目录文件不能修改了
                    this.txtFolder.Enabled = false;
                }
                this.Title = title;

                WebUtility.WebControlOnblur(bz);

                ((Label)Master.FindControl("lblName")).Text=title;
            }

        }

        private void BindData()
        {
            // If the parse throws, the alert is registered but id stays 0 and the query below
            // still runs with MT_ID=0.
            int id = 0;
            try
            {
                id = Util.GetStringToInt32(Request.QueryString["id"]);
            }
            catch
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "error", "alert('参数不正确');", true);
            }

            // id is an int at this point, so only a number is concatenated into the WHERE clause.
            string sql = "Select MT_Name,MT_DirName,Type,bz from MT_InforChannel where MT_ID=" + id;

            try
            {
                 using (SqlDataReader dr = SqlHelper.ExecuteReader(sql))
                    {
                        // Only the first row is read. Columns are taken by position in SELECT
                        // order: name, folder, type, remark.
                        if (dr.Read())
                        {
                            this.txtName.Text = Util.ClearUnSafeString(dr[0].ToString());
                            this.txtFolder.Text = Util.ClearUnSafeString(dr[1].ToString());
                            // Setting a RadioButtonList's Text selects the item whose value equals
                            // the stored type.
                            rblType.Text = dr[2].ToString();
                            bz.Text = dr[3].ToString();
                        }
                    }
            }
            catch
            {
            }
        }

        protected void submit_Click(object sender, EventArgs e)
        {
            // Name and folder are cleaned once and shared by both branches. The edit branch does
            // not use folder.
            string name = Util.ClearUnSafeString(txtName.Text);
            string folder = Util.ClearUnSafeString(txtFolder.Text);
            // Both branches run inside try blocks with empty catches, so a database or file error
            // produces no alert.
            if (!string.IsNullOrEmpty(Request.QueryString["id"]))//修改
            {
                string sql;
                try
                {
                   
                    // MT_DirName is not in the SET list, so the folder of an existing channel,
                    // made when it was added, stays unchanged.
                    sql = "Update MT_InforChannel set MT_Name=@MT_Name,Type=@Type,bz=@bz  where MT_ID=@MT_ID";
                    SqlParameter[] parameters = new SqlParameter[] {
                        new SqlParameter("@MT_Name", name),
                        new SqlParameter("@Type", rblType.Text),
                        new SqlParameter("@bz", Util.ClearUnSafeString(bz.Text)),
                        new SqlParameter("@MT_ID", Util.GetStringToInt32(Request.QueryString["id"])) };
                    if (SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, parameters) > 0)
                        ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('修改频道成功');location.href='ChannelManage.aspx';", true);
                    else
                        ClientScript.RegisterStartupScript(this.GetType(), "error", "alert('修改频道失败');", true);
                }
                catch
                {
                }
            }
            else//添加
            {
                //检查目录文件是否存在
                try
                {
                    // Both paths go through GetFullPath, so segments such as .. are resolved
                    // before the prefix test. The trailing separator on the root stops a sibling
                    // such as ~/ChannelX from matching ~/Channel.
                    string channelRoot = Path.GetFullPath(System.Web.HttpContext.Current.Server.MapPath("~/Channel/"));
                    if (!channelRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        channelRoot += Path.DirectorySeparatorChar;
                    // Example: folder "news" resolves to ...\Channel\news\ and passes. "..\bin"
                    // resolves to ...\bin\ and is rejected.
                    string channelTarget = Path.GetFullPath(System.Web.HttpContext.Current.Server.MapPath("~/Channel/" + folder) + "\\");
                    if (!channelTarget.StartsWith(channelRoot, StringComparison.OrdinalIgnoreCase))
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "error", "alert('文件夹名称不正确！');", true);
                        return;
                    }
                    // Existing subfolder names are compared with ==, which is case-sensitive. For
                    // example, "News" is not reported as a duplicate of "news".
                    DirectoryInfo di = new DirectoryInfo(System.Web.HttpContext.Current.Server.MapPath("~/Channel/"));
                    DirectoryInfo[] dir = di.GetDirectories();
                    for (int i = 0; i < dir.Length; i++)
                    {
                        DirectoryInfo di1 = dir[i];
                        if (folder == di1.Name)
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "error", "alert('文件夹名称已经存在！');", true);
                            return;
                        }
                    }
                    string sql2 = "Insert MT_InforChannel(MT_Name,MT_DirName,Type,bz) Values(@MT_Name,@MT_DirName,@Type,@bz)";
                    SqlParameter[] parameters2 = new SqlParameter[] {
                        new SqlParameter("@MT_Name", name),
                        new SqlParameter("@MT_DirName", folder),
                        new SqlParameter("@Type", rblType.Text),
                        new SqlParameter("@bz", Util.ClearUnSafeString(bz.Text)) };
                    // The folder and pages are created only after the insert reports at least one
                    // affected row.
                    if (SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql2, parameters2) > 0)
                    {
                        String modelDir = System.Web.HttpContext.Current.Server.MapPath("~/ChanneModel");
                        String newDir = System.Web.HttpContext.Current.Server.MapPath("~/Channel/" + folder) + "\\";
                        // CreateDirectory does nothing if the folder already exists.
                        System.IO.Directory.CreateDirectory(newDir);

                        DalvoDor.Common.FileAccessHelper m_Copy = new DalvoDor.Common.FileAccessHelper();
                        // The four template pages are copied into the new folder under the same
                        // file names.
                        m_Copy.CopyTo(modelDir + "\\Index.aspx", newDir + "Index.aspx", false);
                        m_Copy.CopyTo(modelDir + "\\info.aspx", newDir + "info.aspx", false);
                        m_Copy.CopyTo(modelDir + "\\list.aspx", newDir + "list.aspx", false);
                        m_Copy.CopyTo(modelDir + "\\Onepage.aspx", newDir + "Onepage.aspx", false);

                        ClientScript.RegisterStartupScript(this.GetType(), "OK", "alert('添加频道成功');location.href='ChannelManage.aspx';", true);
                    }
                    else
                        ClientScript.RegisterStartupScript(this.GetType(), "error", "alert('添加频道失败');", true);
                }
                catch
                {
                }
            }
        }
    }
}
