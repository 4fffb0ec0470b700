/*
 * Lets an admin create database backup files in App_Data, list the files found there, and delete
 * them. The backup name is a digits-only string that defaults to the current timestamp.
 * Button2_Click refuses a name whose file already exists, asks SqlHelper to write the backup to
 * that path, and rebinds the grid so the new file appears. Grid rows come from
 * TemplateCategory.GetCategorysAndFile over App_Data, and a deletion takes the file name from the
 * row's data key, after its last '>'.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DalvoDor.DBUtility;
using DalvoDor.Common;
using DalvoDor.TemplateAction;



namespace DalvoDor.Web.admin.Database
{
    public partial class BackUpDB : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Attaches client-side clearing of non-digit characters when the box loses focus.
                // The server applies the same pattern again when it builds the file name.
                Util.TextBoxOnblurClear(txtBackFileName, "[^0-9]");
                // Proposes a 14-digit timestamp as the default backup name.
                txtBackFileName.Text = DateTime.Now.ToString("yyyyMMddhhmmss");

                Bind();
            }
        }
        /// <summary>
        /// 创建备份
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-digits are removed before ".bak" is appended, so "ab12" becomes "12.bak".
                if (!string.IsNullOrEmpty(txtBackFileName.Text.Trim()))
                {
                    //备份设备文件名称
                    string BackUpFileName = Util.ClearUnSafeString(txtBackFileName.Text.Trim(), "[^0-9]") + ".bak";
                    // App_Data is resolved two folders above this page's folder, and listing and
                    // deleting use the same folder.
                    string DBBackUpPath = Server.MapPath("../../App_Data");
                    //备份物理文件路径
                    string PhysicFile = DBBackUpPath + "\\" + BackUpFileName;
                    // An existing file is never overwritten. The user is alerted and sent back to
                    // this page.
                    if (System.IO.File.Exists(PhysicFile)) { alert.showAndGoClientScript("该备份文件已经存在，请换用另一个备份文件名！", "BackUpDB.aspx", this.Page); }
                    else
                    {

                        try
                        {
                            //备份数据库
                            if (SqlHelper.BcakUpDataBase(BackUpFileName, PhysicFile) == "1")
                            {
                                // After a successful backup a fresh timestamp is proposed, so the
                                // next backup gets a name that differs from the one just used.
                                txtBackFileName.Text = DateTime.Now.ToString("yyyyMMddhhmmss"); Bind();
                            }
                            else { Bind(); alert.showAndGo("对不起，创建备份设备失败，请重试！", "BackUpDB.aspx"); }
                        }
                        catch { Bind(); alert.showAndGo("对不起，创建备份设备失败，请重试！", "BackUpDB.aspx"); }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// 绑定备份列表
        /// </summary>
        protected void Bind()
        {
            try
            {
                // Any error while listing is swallowed, which leaves the grid as it was.
                GridView1.DataSource = TemplateCategory.GetCategorysAndFile(Server.MapPath("../../App_Data"));
                GridView1.DataBind();
            }
            catch { }
        }
        /// <summary>
        /// 鼠标经过行样式
        /// </summary>
        protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Only data rows get the click handler, on their first cell; header and footer
                // rows are skipped.
                e.Row.Cells[0].Attributes.Add("onclick", "AttempToGetValue();");
            }
        }
        /// <summary>
        /// 删除备份文件
        /// </summary>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The data key holds a display string in which the file name follows the last '>'.
            string path = (string)GridView1.DataKeys[e.RowIndex].Value;

            // LastIndexOf returns -1 when there is no '>', so the +1 keeps the whole string. For
            // example, "x>a.bak" gives "a.bak".
            path = path.Substring(path.LastIndexOf('>') + 1);


            // Without a dirPath query value, the file is removed directly from ~/App_Data.
            if (string.IsNullOrEmpty(Request.QueryString["dirPath"]))
            {
                //直接删除
                if (TemplateCategory.Delete(Server.MapPath("~/App_Data/" + path)))
                {
                    alert.showAndGoClientScript("恭喜你，删除成功！", "BackUpDB.aspx", Page); Bind();
                }
                else { alert.showAndGoClientScript("删除失败！", "BackUpDB.aspx", Page); }
            }
            else
            {

                string Path = TemplateCategory.TraversingCategorys(Request.QueryString["dirPath"]);
                //删除文件
                string delPath = TemplateCategory.TraversingCategorys(cutString(GridView1.DataKeys[e.RowIndex].Value.ToString()));
                // The target path is the folder resolved from dirPath, a backslash, and the
                // trimmed file name.
                delPath = Path + "\\" + cutString(GridView1.DataKeys[e.RowIndex].Value.ToString());

                if (TemplateCategory.Delete(delPath))
                {
                    alert.showAndGoClientScript("恭喜你，删除成功！", "BackUpDB.aspx", Page); Bind();
                }

            }
        }

        //截取字符串
        public string cutString(string value)
        {
            // Applies the same trimming as the row-deleting code: the text after the last '>', or
            // the whole value when there is none.
            return value.Substring(value.LastIndexOf('>') + 1);
        }
    }
}
