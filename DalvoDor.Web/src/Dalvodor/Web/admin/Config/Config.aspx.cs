/*
 * Admin page that loads the site's one configuration record (id 1) into form fields and writes the
 * edited fields back on save. Page_Load attaches blur handlers and a confirm prompt to the save
 * button, then calls InitDataBind to fill the fields through the business layer. saveBtn_Click
 * builds a new Config model from the same fields. The logo path comes either from a newly uploaded
 * file or from the hidden field that InitDataBind filled. After a successful update it writes to a
 * cache text file and sends the admin back to this page with a message.
 */
using System;
using System.Web;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using DalvoDor.BLL;
using DalvoDor.Common;
using System.Text;

namespace DalvoDor.Web.admin.Config
{
    public partial class Config :PageBase
    {
        /// <summary>
        /// Markup for the logo label when no logo path is stored. The shown code never assigns it,
        /// so in that case the label is blank.
        /// </summary>
        public string pic=string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Fields are bound only on the first request. On a postback the admin's edits would
            // otherwise be overwritten with stored values before saveBtn_Click reads them.
            if (!IsPostBack)
            {
                // Each text box here gets the shared blur behaviour. webCopyRight is not in this
                // list.
                WebUtility.WebControlOnblur(webName);
                WebUtility.WebControlOnblur(webUrl);
                WebUtility.WebControlOnblur(webAdminName);
                WebUtility.WebControlOnblur(webAdminEmail);
                WebUtility.WebControlOnblur(companyName);
                WebUtility.WebControlOnblur(companyTel);
                WebUtility.WebControlOnblur(companyAddr);
                WebUtility.WebControlOnblur(companyPost);
                WebUtility.WebControlOnblur(companyBankNo);
                WebUtility.WebControlOnblur(companyBankName);
                WebUtility.WebControlOnblur(companyFax);
                WebUtility.WebControlOnblur(QQ);
                WebUtility.WebControlOnblur(emailpwd);
                WebUtility.WebControlOnblur(emailsmtp);   
                // Client-side confirm. Cancelling the dialog returns false and stops the postback,
                // so saveBtn_Click runs only after the admin agrees.
                this.saveBtn.Attributes.Add("onclick","javascript:return confirm('确认要更新配置信息吗？')");
                InitDataBind();
            }
        }

        /// <summary>
        /// 初始化Bind数据
        /// </summary>
        public void InitDataBind()
        {
            // If loading throws, the empty catch ends the method. Fields already filled keep their
            // values and the later ones stay empty.
            try
            {
                // Record 1 is always read. saveBtn_Click writes back with Webid 1, so the page
                // edits one fixed row.
                DalvoDor.Model.Config conModel = new DalvoDor.BLL.Config().GetConfig(1);
                webName.Text = conModel.WebName;
                webUrl.Text = conModel.WebUrl;
                webAdminName.Text = conModel.WebAdminName;
                webAdminEmail.Text = conModel.WebAdminEmail;
                companyName.Text = conModel.CompanyName;
                companyTel.Text = conModel.CompanyTel;
                companyAddr.Text = conModel.CompanyAddr;
                companyPost.Text = conModel.CompanyPost;
                companyBankNo.Text = conModel.CompanyBankNo;
                companyBankName.Text = conModel.CompanyBankName;
                webCopyRight.Text = conModel.WebCopyRight;
                companyFax.Text = conModel.CompanyFax;
                QQ.Text = conModel.QQ;
                emailsmtp.Text = conModel.emailsmtp;
                emailpwd.Text = conModel.emailpwd;
                // A stored path is shown as a 225x61 preview image, with the path placed into the
                // src attribute as stored.
                if (!string.IsNullOrEmpty(conModel.WebInstallDir))
                {
                    lbldir.Text = "<img height='61px' width='225px' src='" + conModel.WebInstallDir + "'/>";
                }
                else
                {
                   lbldir.Text = pic; 
                }
                // The current path is kept in the hidden field so that a save without a new upload
                // can reuse it.
                picflie.Value = conModel.WebInstallDir;

            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void saveBtn_Click(object sender, EventArgs e)
        {
            // IsValid reflects the page's validators. The explicit check below also requires name,
            // URL and company name on the server before anything is saved.
            if (Page.IsValid)
            {
                if (!string.IsNullOrEmpty(webName.Text.ToString()) && !string.IsNullOrEmpty(webUrl.Text.ToString())
                    && !string.IsNullOrEmpty(companyName.Text.ToString()))
                {
                    // An exception from the upload, the update or the cache write ends the handler
                    // through the empty catch, with no message from this code.
                    try
                    {

                        DalvoDor.Model.Config conModel = new DalvoDor.Model.Config();
                        // Webid 1 matches the record InitDataBind reads, so the update targets
                        // that same row.
                        conModel.Webid = 1;
                        conModel.WebName = webName.Text.ToString();
                        conModel.WebUrl = webUrl.Text.ToString();
                        // If a file was chosen, the upload helper's return value becomes the new
                        // logo path. Otherwise the path stored in the hidden field on load is
                        // kept.
                        if (!string.IsNullOrEmpty(fliedir.FileName.ToString()))
                        {
                            conModel.WebInstallDir = UploadFile.UploadPicFileLong(fliedir, "/Images", "Logo", UploadFile.PrintMaxSize);
                        }
                        else
                        {
                            conModel.WebInstallDir = picflie.Value;
                        }
                        conModel.WebAdminName = webAdminName.Text.ToString();
                        conModel.WebAdminEmail = webAdminEmail.Text.ToString();
                        conModel.CompanyName = companyName.Text.ToString();
                        conModel.CompanyTel = companyTel.Text.ToString();
                        conModel.CompanyAddr = companyAddr.Text.ToString();
                        conModel.CompanyPost = companyPost.Text.ToString();
                        conModel.CompanyBankNo = companyBankNo.Text.ToString();
                        conModel.CompanyBankName = companyBankName.Text.ToString();
                        conModel.WebCopyRight = webCopyRight.Text.ToString();
                        conModel.CompanyFax = companyFax.Text.ToString();
                        conModel.QQ = QQ.Text;
                        conModel.emailpwd = emailpwd.Text;
                        conModel.emailsmtp = emailsmtp.Text;

                        // The return value is treated as an affected-row count. Zero or less takes
                        // the failure branch.
                        if (new DalvoDor.BLL.Config().UpdateConfig(conModel) > 0)
                        {
                            // Only after a successful update, ~/CacheTxt/webconfig.txt is passed
                            // to WriteTextFile with empty text.
                            FileAccessHelper.WriteTextFile(Server.MapPath("~/CacheTxt/webconfig.txt"), "", false, false, Encoding.Default);
                            notice.Visible = true;
                            alert.showAndGoClientScript("温馨提示：网站配置信息更新成功！", "Config.aspx", Page);
                        }
                        else
                        {
                            notice.Visible = true;
                            alert.showAndGoClientScript("温馨提示：网站配置信息更新失败！", "Config.aspx", Page);

                        }
                    }
                    catch { }
                }
            }
        }
    }
}
