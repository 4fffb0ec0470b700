/*
 * Edits one row of MT_Ad identified by the id query value. On the first GET, Page_Load sends the
 * user back to ad_Manage.aspx when id is missing; otherwise BindData fills the form controls from
 * the row. On submit, AdModiBtn_Click may upload a new picture, gathers the controls into typed
 * SQL parameters and runs the update, then reports the outcome and redirects to ad_Manage.aspx.
 * The id is read from the request each time, so the query string must still carry it on the
 * postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

using DalvoDor.Common;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.admin.Ad
{
    public partial class Ad_Modify : DalvoDor.TemplateAction.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the user's edits in the controls on
            // postback; rebinding there would overwrite them before the click handler reads them.
            if (!Page.IsPostBack)
            {
                DalvoDor.TemplateAction.WebUtility.WebControlOnblur(ad_name);
                DalvoDor.TemplateAction.WebUtility.WebControlOnblur(ad_url);


                if (string.IsNullOrEmpty(Request["id"]))
                {

                    alert.showAndGoClientScript("参数传递错误！该信息不存在！", "ad_Manage.aspx", Page);
                }
                else
                {
                    try
                    {
                        // A conversion or load failure is swallowed, leaving the controls at their
                        // markup defaults.
                        BindData(DalvoDor.TemplateAction.Util.GetStringToInt32(Request["id"]));
                    }
                    catch
                    { }
                }
            }
        }


        public void BindData(int _id)
        {
            //绑定数据
            try
            {
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select * from MT_Ad where ad_ID=" + _id))
                {
                    // Every row read overwrites the controls, so if several rows matched, the last
                    // one read is what shows.
                    while (dr.Read())
                    {
                        ad_name.Text = dr["ad_Name"].ToString();
                        ad_content.Text = dr["ad_Text"].ToString();
                        // The flag columns are compared as text, so only a stored value whose
                        // string form is "1" checks the box; 0, a null column (empty string) or
                        // anything else leaves it clear.
                        if (dr["ad_IsPic"].ToString() == "1")
                        {
                            isPic.Checked = true;
                        }
                        else
                        {
                            isPic.Checked = false;
                        }
                        picPath.Text = dr["ad_PicPath"].ToString();
                        ad_width.Text = dr["ad_Width"].ToString();
                        ad_height.Text = dr["ad_Height"].ToString();
                        ad_url.Text = dr["ad_Url"].ToString();
                        ad_des.Text = dr["ad_Des"].ToString();
                        ad_isuse.Checked = dr["ad_IsUse"].ToString() == "1";

                    }
                }
            }
            catch
            {

            }
        }

        protected void AdModiBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(Request["id"]))
                {
                    // Page.IsValid reflects the page's validators; when it is false the handler
                    // skips the update without any message.
                    if (Page.IsValid)
                    {
                        string picPath_ = string.Empty;
                        // With isPic checked, a chosen file wins over the path box: a successful
                        // upload replaces picPath.Text, which para[3] reads later.
                        if (isPic.Checked)
                        {
                            if (!string.IsNullOrEmpty(FileUpload1.FileName.ToString()))
                            {
                                picPath_ = DalvoDor.DBUtility.UploadFile.UploadPicFile(FileUpload1, "AdPic", "ad", UploadFile.AdMaxSize);
                                // UploadPicFile signals failure with a result containing "error";
                                // the alert is then queued and picPath keeps its previous text,
                                // which is what goes into the update.
                                if (picPath_.IndexOf("error") == -1)
                                {
                                    picPath.Text = picPath_;
                                }
                                else
                                {
                                    Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('上传失败！" + picPath_ + "')</script>");
                                }

                            }
                            else
                            {
                                // With no file chosen and an empty path box, isPic is cleared
                                // before para[2] reads it, so if execution continues past the
                                // alert call the row is saved with ad_IsPic 0.
                                if (string.IsNullOrEmpty(picPath.Text.ToString()))
                                {
                                    isPic.Checked = false;

                                    alert.showAndGoClientScript("你设置该信息为：包含图片，但你当前尚未选择所要上传的图片或直接在 [缩略图片路径]中输入指定图片路径，请检查！", "Ad_Modify.aspx?id=" + Request["id"], Page);
                                }
                            }
                        }




                        // The row key is taken from the id query value again, not from any form
                        // field.
                        string strSql = "update MT_Ad set ad_Name=@ad_Name,ad_Text=@ad_Text,ad_IsPic=@ad_IsPic,ad_PicPath=@ad_PicPath,ad_Width=@ad_Width,ad_Height=@ad_Height,ad_Url=@ad_Url,ad_Des=@ad_Des,ad_IsUse=@ad_IsUse where ad_ID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(Request["id"]) + "";
                        SqlParameter[] para = new SqlParameter[]{
                            new SqlParameter("@ad_Name",SqlDbType.NVarChar,20),
                            new SqlParameter("@ad_Text",SqlDbType.NText,300),
                            new SqlParameter("@ad_IsPic",SqlDbType.TinyInt),
                            new SqlParameter("@ad_PicPath",SqlDbType.NVarChar,100),
                            new SqlParameter("@ad_Width",SqlDbType.Int),
                            new SqlParameter("@ad_Height",SqlDbType.Int),
                            new SqlParameter("@ad_Url",SqlDbType.NVarChar,150),
                            new SqlParameter("@ad_Des",SqlDbType.NText,200),
                            new SqlParameter("@ad_IsUse",SqlDbType.TinyInt)                            
                        };
                        para[0].Value = DalvoDor.TemplateAction.Util.ClearUnSafeString(ad_name.Text.ToString());
                        para[1].Value = DalvoDor.TemplateAction.Util.ClearUnSafeString(ad_content.Text.ToString());
                        para[2].Value = isPic.Checked ? 1 : 0;
                        para[3].Value = DalvoDor.TemplateAction.Util.ClearUnSafeString(picPath.Text.ToString());
                        // Width and height fall back to 100 only when conversion throws; for
                        // example, a width box that fails to convert stores 100, while a height of
                        // 250 stores 250.
                        int adWidth = 100; int adHeight = 100;
                        try
                        {
                            adWidth = DalvoDor.TemplateAction.Util.GetStringToInt32(ad_width.Text.ToString());
                        }
                        catch
                        {

                            adWidth = 100;
                        }
                        try
                        {
                            adHeight = DalvoDor.TemplateAction.Util.GetStringToInt32(ad_height.Text.ToString());
                        }
                        catch
                        {

                            adHeight = 100;
                        }
                        para[4].Value = adWidth;
                        para[5].Value = adHeight;
                        para[6].Value = DalvoDor.TemplateAction.Util.ClearUnSafeString(ad_url.Text.ToString());
                        para[7].Value = DalvoDor.TemplateAction.Util.ClearUnSafeString(ad_des.Text.ToString());
                        para[8].Value = ad_isuse.Checked ? 1 : 0;
                        int returnval = SqlHelper.ExecuteNonQuery(CommandType.Text, strSql, para);

                        // Any return value of 0 or more takes the success branch, so an update
                        // that touches no rows is also reported as a success.
                        if (returnval > -1)
                        {
                            alert.showAndGoClientScript("修改广告成功！", "ad_Manage.aspx", Page);
                            try
                            {
                                // Rebinding reloads the saved values into the controls for the
                                // response being rendered.
                                BindData(DalvoDor.TemplateAction.Util.GetStringToInt32(Request["id"]));
                            }
                            catch
                            { }
                        }
                        else
                        {
                            alert.showAndGoClientScript("修改广告失败！", "ad_Manage.aspx", Page);

                        }
                    }
                }


            }
            catch
            {
                // Any exception in the handler, including one from the upload or the update, ends
                // here with a failure message and a redirect to the list.
                alert.showAndGoClientScript("出现异常，修改广告失败！", "ad_Manage.aspx", Page);
            }
        }
    }
}
