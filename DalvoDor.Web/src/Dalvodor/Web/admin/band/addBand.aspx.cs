/*
 * Adds or edits a brand record in MT_band. A positive channelID in the request selects edit mode:
 * the first load fills the name, picture path and description from that row, and the submit
 * updates it. Without one, the submit inserts a new row. A picture upload replaces the path held
 * in the hidden picpath2 field, and after a successful update the file at the old path is deleted
 * from Images. Both modes reject a name already used by another brand before writing, then alert
 * and go to brandList.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
using DalvoDor.Common;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.band
{
    public partial class addBand : PageBase
    {
        /// <summary>
        /// This value lasts for a single request only; the click handler reads channelID from the
        /// request again.
        /// </summary>
        private string channelID = string.Empty;
        /// <summary>
        /// Receives the upload error text when the picture upload fails.
        /// </summary>
        public string channelBar = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The form is filled only on first load, so values typed before a postback are not
            // overwritten by the stored row.
            if (!this.Page.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["channelID"]))
                {
                    channelID = Request["channelID"].ToString();
                    BindAddInfo(channelID);
                }
            }
        }
        /// <summary>
        /// 绑定修改信息
        /// </summary>
        /// <param name="channelId"></param>
        public void BindAddInfo(string channelId)
        {
            try
            {
                // The id is converted to an integer before it is placed in the query text.
                using (SqlDataReader dr = SqlHelper.ExecuteReader("SELECT bandName,picUrl,banddes FROM MT_band where ID=" + Util.GetStringToInt32(channelId)))
                {
                    while (dr.Read())
                    {
                        ID_Text.Text = dr[0].ToString();
                        // The hidden field carries the stored picture path across the postback, so
                        // an edit without a new upload keeps the old picture.
                        picpath2.Value = dr[1].ToString();
                        ClassDes_Text.Text = dr[2].ToString();
                        if (!string.IsNullOrEmpty(dr[1].ToString()))
                        {
                            // The preview path is relative to two folders above this page and is
                            // shown 200 pixels wide.
                            oldpic2.Text = "<img src='../../" + dr[1].ToString() + "' width='200'   >";
                        }
                        else
                        {
                            oldpic2.Text = "";
                        }
                        // The button caption changes to the edit caption only when a matching row
                        // was read.
                        ClassAddBtn.Text = "修  改";
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// 修改添加的提交数据
        /// </summary>
        protected void ClassAddBtn_Click(object sender, EventArgs e)
        {
            try
            {
                int status = 0;
                string ChannelSummary = WebUtility.GetLenghtAll(WebUtility.InputText(ClassDes_Text.Text.ToString(), ClassDes_Text.Text.ToString().Length), 800);
                string path2 = string.Empty;
                string allpath = string.Empty;


                //上传图图片
                if (!string.IsNullOrEmpty(FileUpload2.FileName.ToString()))
                {
                    //虚拟目录
                    path2 = UploadFile.UploadPicFile(FileUpload2, "Images","ba",200);
                    // A result containing "error" is treated as a failed upload, and the handler
                    // returns before any database write.
                    if (path2.IndexOf("error") != -1)
                    {
                        channelBar = "提示：上传图片失败！" + path2; return;
                    }
                    else
                    {
                        // The old file's path is taken from picpath2 before it is overwritten,
                        // keeping only its file name under Images. The file is deleted only after
                        // the update succeeds.
                        allpath = Server.MapPath("../../Images/" + System.IO.Path.GetFileName(picpath2.Value));
                        picpath2.Value = path2;
                    }
                }

                // Edit mode is chosen by a positive channelID in the request, not by the value
                // saved during Page_Load.
                if (Util.GetStringToInt32(Request["channelID"]) > 0)
                {
                    SqlParameter[] checkParms =
                    {
                        new SqlParameter("@id", SqlDbType.Int),
                        new SqlParameter("@bandName", SqlDbType.NVarChar)
                    };
                    checkParms[0].Value = Util.GetStringToInt32(Request["channelID"]);
                    checkParms[1].Value = ID_Text.Text;
                    // Rows with the same ID are excluded from the count, so a brand that keeps its
                    // own name passes the check.
                    int i = (int)SqlHelper.ExecuteScalar(CommandType.Text, "select count(ID) from MT_band where ID<>@id and bandName=@bandName", checkParms);
                    if (i == 0)
                    {
                        channelID = Request["channelID"].ToString();
                        SqlParameter[] updateParms =
                        {
                            new SqlParameter("@bandName", SqlDbType.NVarChar),
                            new SqlParameter("@picUrl", SqlDbType.NVarChar),
                            new SqlParameter("@banddes", SqlDbType.NText),
                            new SqlParameter("@id", SqlDbType.Int)
                        };
                        updateParms[0].Value = Util.ClearUnSafeString(ID_Text.Text);
                        updateParms[1].Value = picpath2.Value;
                        updateParms[2].Value = Util.ClearUnSafeString(ClassDes_Text.Text);
                        updateParms[3].Value = Util.GetStringToInt32(channelID);
                        status = SqlHelper.ExecuteNonQuery(CommandType.Text, "update MT_band set bandName=@bandName,picUrl=@picUrl,banddes=@banddes where ID=@id", updateParms);
                        // status is the number of rows updated; 0 means no row had that ID.
                        if (status != 0)
                        {
                            // Without an upload allpath stays empty, File.Exists returns false,
                            // and no file is touched.
                            if (System.IO.File.Exists(allpath))
                            {
                                System.IO.File.Delete(allpath);
                            }
                            alert.showAndGoClientScript("修改品牌成功！", "brandList.aspx", this.Page);
                        }
                        else
                        {
                            alert.showAndGoClientScript("发生异常！修改品牌失败！", "brandList.aspx", this.Page);
                        }
                    }
                    else { alert.showAndGoClientScript("品牌名称重复！修改品牌失败！", "brandList.aspx", this.Page); }
                }
                else
                {
                    SqlParameter nameParm = new SqlParameter("@bandName", SqlDbType.NVarChar);
                    nameParm.Value = ID_Text.Text;
                    // For a new brand the count covers every row, so any existing row with the
                    // same name blocks the insert.
                    int i = (int)SqlHelper.ExecuteScalar(CommandType.Text, "select count(ID) from MT_band where bandName=@bandName", new SqlParameter[] { nameParm });
                    if (i == 0)
                    {
                        SqlParameter[] parms =
                  {
					        new SqlParameter("@bandName",SqlDbType.NVarChar,50),
                            new SqlParameter("@picUrl",SqlDbType.NVarChar,100),
                            new SqlParameter("@banddes",SqlDbType.NText)
                   };
                        parms[0].Value = Util.ClearUnSafeString(ID_Text.Text);
                        parms[1].Value = Util.ClearUnSafeString(picpath2.Value);
                        parms[2].Value = Util.ClearUnSafeString(ClassDes_Text.Text);
                        status = SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into MT_band(bandName,picUrl,banddes)values(@bandName,@picUrl,@banddes)", parms);
                        if (status != 0)
                        {
                            alert.showAndGoClientScript("添加品牌成功！", "brandList.aspx", this.Page);
                        }
                        else
                        {
                            alert.showAndGoClientScript("发生异常！添加品牌失败！", "brandList.aspx", this.Page);
                        }
                    }
                    else {
                        // A duplicate name on insert shows its alert through an inline startup
                        // script, then goes to the same list page.
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('品牌名称重复！添加品牌失败！');location.href='brandList.aspx';</script>");
                    }
                }
            }
            catch { }
        }
    }
}
