/*
 * Builds one row of the MT_Ad table from the form's fields when the add button is clicked. On the
 * first render, Page_Load only attaches blur handling to the name and URL boxes. On a valid
 * postback, the click handler can first upload a picture into picPath, then sends every field as
 * parameters to a single insert, and finally queues a client alert with a redirect. All of that
 * work sits in one try block, so any exception ends in a generic failure alert and a redirect back
 * to this form.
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
namespace DalvoDor.Web.admin.Ad
{
    /// <summary>
    /// Creates a banner ad. When "includes picture" is ticked, it either uploads a file or uses a
    /// path typed into picPath.
    /// </summary>
    public class Ad_Add : PageBase
    {
        protected HtmlForm form1;
        protected Label msg;
        protected TextBox ad_name;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox ad_content;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected CheckBox isPic;
        protected TextBox picPath;
        protected FileUpload FileUpload1;
        protected TextBox ad_width;
        protected TextBox ad_height;
        protected TextBox ad_url;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox ad_des;
        protected CheckBox ad_isuse;
        protected Button AdAddBtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // This runs only when the page is not a postback, so the handlers are attached
                // once, on the first render of the form.
                WebUtility.WebControlOnblur(ad_name);
                WebUtility.WebControlOnblur(ad_url);
            }
        }

        protected void AdAddBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // If any of the three required-field validators fails, the whole handler does
                // nothing: nothing is uploaded, nothing is inserted and no alert is queued.
                if (Page.IsValid)
                {
                    // With the box unticked the upload is skipped, but picPath's text is still
                    // stored by the insert below, so a path typed there is kept even for a
                    // text-only ad.
                    if (isPic.Checked)
                    {
                        // An empty file name means no file was chosen, and the typed picPath is
                        // used instead; a chosen file takes priority and overwrites any typed path
                        // on success.
                        if (!string.IsNullOrEmpty(FileUpload1.FileName.ToString()))
                        {

                            //上传图片
                            string strAdPicPath = UploadFile.UploadPicFile(FileUpload1, "AdPic", "ad", UploadFile.AdMaxSize);
                            // The upload helper signals failure by returning a string that
                            // contains "error"; on failure picPath keeps its previous text.
                            if ((strAdPicPath.IndexOf("error") == -1))
                            {
                                //图片路径赋值
                                picPath.Text = strAdPicPath;
                            }
                            else
                            {
                                // The failure text is placed inside a script literal, so a quote
                                // in the returned message would break the alert.
                                Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('上传失败！" + strAdPicPath + "')</script>");
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(picPath.Text.ToString()))
                            {
                                // This only queues a client alert and redirect; the insert below
                                // still runs, and its own redirect script follows.
                                alert.showAndGoClientScript("你设置该信息为：包含缩略图片，但你当前尚未选择所要上传的图片或直接在 [缩略图片路径]中输入指定图片路径，请检查！", "Ad_Add.aspx", Page);
                            }
                        }
                    }
                    //插入数据
                    string sql = "insert into MT_Ad(ad_Name,ad_Text,ad_IsPic,ad_PicPath,ad_Width,ad_Height,ad_Url,ad_Des,ad_IsUse)values(@ad_Name,@ad_Text,@ad_IsPic,@ad_PicPath,@ad_Width,@ad_Height,@ad_Url,@ad_Des,@ad_IsUse)";
                    // Each parameter is filled by its index below, so this array's order has to
                    // stay in step with the insert's column list and with the parameters[n]
                    // assignments.
                    SqlParameter[] parameters ={
                                                   new SqlParameter("@ad_Name",SqlDbType.NVarChar,20),
                                                   new SqlParameter("@ad_Text",SqlDbType.NText,300),
                                                   new SqlParameter("@ad_IsPic",SqlDbType.TinyInt),
                                                   new SqlParameter("@ad_PicPath",SqlDbType.NVarChar,100),
                                                   new SqlParameter("@ad_Width",SqlDbType.Int),
                                                   new SqlParameter("@ad_Height",SqlDbType.Int),
                                                   new SqlParameter("@ad_Url",SqlDbType.NVarChar ,150),
                                                   new SqlParameter("@ad_Des",SqlDbType.NText,200),
                                                   new SqlParameter("@ad_IsUse",SqlDbType.TinyInt)
                    };
                    parameters[0].Value = Util.ClearUnSafeString(ad_name.Text.ToString());
                    parameters[1].Value = Util.ClearUnSafeString(ad_content.Text.ToString());
                    // Both flags are stored as TinyInt 1 or 0; an unticked isPic gives 0 even when
                    // a picture path is present.
                    parameters[2].Value = isPic.Checked ? 1 : 0;

                    // A failed upload leaves picPath as it was, so whatever path it held before is
                    // what gets inserted.
                    parameters[3].Value = Util.ClearUnSafeString(picPath.Text.ToString());
                    // Width and height default to 100 when the conversion throws; what
                    // GetStringToInt32 returns for an empty box decides whether the default
                    // applies.
                    int adwidth = 100;
                    int adheight = 100;
                    try
                    {
                        adwidth = Util.GetStringToInt32(ad_width.Text.ToString());

                    }
                    catch
                    {
                        adwidth = 100;
                    }
                    try
                    {
                        adheight = Util.GetStringToInt32(ad_height.Text.ToString());
                    }
                    catch
                    {
                        adheight = 100;
                    }

                    // A width of "abc" that makes the conversion throw is stored as 100; a valid
                    // "468" is stored as 468.
                    parameters[4].Value = adwidth;
                    parameters[5].Value = adheight;

                    parameters[6].Value = Util.ClearUnSafeString(ad_url.Text.ToString());
                    parameters[7].Value = Util.ClearUnSafeString(ad_des.Text.ToString());
                    parameters[8].Value = ad_isuse.Checked ? 1 : 0;

                    // Any count that is not negative counts as success below, so an insert
                    // reporting 0 rows still shows the success alert.
                    int ret = SqlHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
                    // After a success the fields are cleared, but the queued redirect to the ad
                    // list takes the user away anyway.
                    if (ret > -1)
                    {
                        alert.showAndGoClientScript("添加广告成功！", "ad_Manage.aspx", Page);
                        ad_name.Text = string.Empty;
                        ad_content.Text = string.Empty;
                        picPath.Text = string.Empty;
                        ad_url.Text = string.Empty;
                        ad_width.Text = string.Empty;
                        ad_height.Text = string.Empty;
                        ad_des.Text = string.Empty;
                    }
                    else
                    {
                        // Going back to Ad_Add.aspx reloads an empty form, so the text the user
                        // entered is lost.
                        alert.showAndGoClientScript("提示！添加广告失败！", "Ad_Add.aspx", Page);
                    }

                }
            }
            catch
            {
                // This catch also covers upload, conversion and database errors, and each of them
                // shows the same message, so the cause is not reported to the user.
                alert.showAndGoClientScript("出现异常，添加广告失败！", "Ad_Add.aspx", Page);
            }
        }
    }
}
