/*
 * Admin welcome dashboard. On the first request DataBin counts carts, users and unanswered
 * messages into public strings, and sysweb combines the site name, URL and company details loaded
 * by SystemLable.GetSysInfo. The two announcement labels show text cached in files under ~/temp.
 * GetInfo downloads a fresh copy when a file is missing or was last written more than an hour ago,
 * then reads the file.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin
{
    public class welcome : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label admininfo;
        protected Label userserviceinfo;

        public string sysweb = string.Empty;
        public string orderno = string.Empty;
        public string orders = string.Empty;
        public string order = string.Empty;
        public string vipuser = string.Empty;
        public string users = string.Empty;
        public string userMsg = string.Empty;
        public string typename = "免费版";
        /// <summary>
        /// The current date, formatted yyyy-MM-dd, is taken once when the page instance is created.
        /// </summary>
        public string times = DateTime.Now.ToString("yyyy-MM-dd");  


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DataBin();
                // GetSysInfo has to run before the SystemLable properties are read.
                SystemLable.GetSysInfo();
                sysweb =SystemLable.WebName + ",网址：" + SystemLable.WebUrl + ",公司名称：" + SystemLable.WebComTel;

                GetBg68Info();
            }
        }

        /// <summary>
        /// 获取系统官方公告信息
        /// </summary>
        private void GetBg68Info()
        {
            admininfo.Text = GetInfo("dalvodornewinfo.html", "webinfo.txt");
            userserviceinfo.Text = GetInfo("dalvodoruserserviceinfo.html","webservice.txt");
        }

        /// <summary>
        /// 下载文件 System.Net.
        /// </summary>
        /// <param name="uri">远程文件地址</param>
        /// <param name="localPath">本地保存路径</param>
        public static void DownFile(string uri, string localPath)
        {
            // The client is disposed in both the success and failure paths. Any download error is
            // swallowed, so the target file may stay old or not exist.
            System.Net.WebClient wc = new System.Net.WebClient();
            try
            {
                wc.DownloadFile(uri, localPath);
                wc.Dispose();
            }
            catch
            {
                wc.Dispose();
            }
        }

        private string GetInfo(string fileName, string toFielName)
        {

            //判断当前服务器是否存在info文件
            //判断信息文档是否存在，创建信息
            if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(toFielName))
            {
                // A cache file is downloaded again once LastWriteTime plus one hour is earlier
                // than now. A file written at 09:00 is refreshed at 10:30 (10:00 < 10:30) but not
                // at 09:45. A missing file is always downloaded. Empty file names return an empty
                // string.
                if (System.IO.File.Exists(Server.MapPath("~/temp/" + toFielName)))
                {
                    System.IO.FileInfo fifo = new System.IO.FileInfo(Server.MapPath("~/temp/" + toFielName));
                    if (fifo.LastWriteTime.AddHours(1) < DateTime.Now)
                    {
                        //同步信息
                        DownFile("http://announcement.example/" + fileName, Server.MapPath("~/temp/" + toFielName));
                    }
                }
                else
                {
                    DownFile("http://announcement.example/" + fileName, Server.MapPath("~/temp/" + toFielName));
                }
                // The file is checked again because a failed download may have left it missing.
                if (System.IO.File.Exists(Server.MapPath("~/temp/" + toFielName)))
                {
                    return DalvoDor.TemplateAction.Util.ReadFileText(Server.MapPath("~/temp/" + toFielName));
                }
            }
            return string.Empty;

        }

        public string getIp()
        {
            try
            {
                // When a Via header is present, the first entry of X-Forwarded-For is returned. If
                // that header is missing, Split on null throws and the catch returns
                // UserHostAddress.
                if (HttpContext.Current.Request.ServerVariables["HTTP_VIA"] != null)
                {
                    return HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].Split(',')[0];
                }
                else
                {
                    return HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                }
            }
            catch
            {
                return HttpContext.Current.Request.UserHostAddress;
            }
        }

        public void DataBin()
        {

            // The first count is unpaid carts and the second is paid carts, both with isfa=0. The
            // third truncates both dates to midnight, so it counts carts added on the current
            // calendar day.
            orderno = SqlHelper.ExecuteScalar("select count(cart_ID) from MT_Cart where cart_IsPay=0 and isfa=0").ToString();
            orders = SqlHelper.ExecuteScalar("select count(cart_ID) from MT_Cart where cart_IsPay=1 and isfa=0").ToString();
            order = SqlHelper.ExecuteScalar("select count(cart_ID) from MT_Cart where Dateadd(day,Datediff(day,0, cart_AddDate),0)=Dateadd(day,Datediff(day,0, getdate()),0)").ToString();

            vipuser = SqlHelper.ExecuteScalar("select count(u_ID) from MT_User").ToString();
            // Users registered today, using the same midnight truncation. userMsg counts messages
            // whose msg_BackDes is null or zero-length.
            users = SqlHelper.ExecuteScalar("select count(u_ID) from MT_User where Dateadd(day,Datediff(day,0, u_AddDate),0)=Dateadd(day,Datediff(day,0, getdate()),0)").ToString();
            userMsg = SqlHelper.ExecuteScalar("select count(msg_ID) from MT_Msg where isnull(datalength(msg_BackDes),0) =0").ToString();
        }
    }
}
