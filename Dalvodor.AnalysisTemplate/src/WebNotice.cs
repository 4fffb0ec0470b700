/*
 * Holds one site notice. The four-argument constructor stores a link, title, time and title color
 * for list use, and leaves content and isuser null. The id constructor reads the notice XML file
 * into a map of element names to text. It then fills isuser, title, HTML-decoded content and the
 * raw time text, and redirects when no title was found.
 */
using System.Collections.Generic;
using System.Xml;
using System.Web.Hosting;
using Dalvodor.Common;
namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 公告节点
    /// </summary>
    public class WebNotice
    {
        private string url;
        private string title;
        private string content;
        private string addtime;
        /// <summary>
        /// Isuser keeps the isuser element text unchanged; nothing here parses it.
        /// </summary>
        private string isuser;
        private string titlecolor;
        #region Noice
        /// <summary>
        /// 自定义初始化
        /// </summary>
        public WebNotice(string Urlobj, string Titleobj, string Addtimeobj, string Titlecolorobj)
        {
            this.url = Urlobj;
            this.title = Titleobj;
            this.addtime = Addtimeobj;
            this.titlecolor = Titlecolorobj;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="Idobj"></param>
        public WebNotice(int Idobj)
        {
            // An id of zero or less builds nothing. The notice file is named by the id, for
            // example ~/temp/notice/42.data; without that file the no-info page is shown.
            if (Idobj > 0)
            {
                Dictionary<string, string> dicObj = new Dictionary<string, string>();
                dicObj.Clear();
                string dataPath = System.Web.Hosting.HostingEnvironment.MapPath(string.Format("~/temp/notice/{0}.data", Idobj.ToString()));
                // The File.Exists test governs only the using block; when it fails the map stays
                // empty and the steps below still run.
                if (System.IO.File.Exists(dataPath))
                using (XmlTextReader xmlReader = new XmlTextReader(dataPath))
                {
                    // With no resolver, DTDs or external entities named in the file are not
                    // fetched.
                    xmlReader.XmlResolver = null;
                    xmlReader.MoveToContent();
                    while (xmlReader.Read())
                    {
                        if (xmlReader.NodeType == XmlNodeType.Element)
                        {
                            // ReadString takes the element's text; a repeated element name makes
                            // Add throw ArgumentException.
                            dicObj.Add(xmlReader.Name, xmlReader.ReadString());
                        }
                    }
                }
                string ValueStr = string.Empty;
                dicObj.TryGetValue("isuser", out ValueStr);
                // These values go through the setters, which write the same fields; a missing key
                // sets each one to null.
                Isuser = ValueStr;
                dicObj.TryGetValue("title", out ValueStr);
                Title = ValueStr;
                dicObj.TryGetValue("content", out ValueStr);
                Content = string.IsNullOrEmpty(ValueStr) ? string.Empty : System.Web.HttpContext.Current.Server.HtmlDecode(ValueStr);
                dicObj.TryGetValue("addtime", out ValueStr);
                // Unlike News, the time is kept as written in the file rather than reformatted.
                Addtime = ValueStr;
                dicObj.Clear();
                //--PageShow----------
                if (string.IsNullOrEmpty(this.title))
                {
                    System.Web.HttpContext.Current.Response.Redirect("/error/webnoinfo.htm");
                }
                //--PageShow----------
            }
        }
        #endregion
        /// <summary>
        /// 连接
        /// </summary>
        public string Url { set { url = value; } }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { set { title = value; } }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { set { content = value; } }
        /// <summary>
        /// 发布时间
        /// </summary>
        public string Addtime { set { addtime = value; } }
        /// <summary>
        /// 是否用户发布
        /// </summary>
        public string Isuser { set { isuser = value; } }
        ///<summary>
        ///标题颜色
        /// </summary>
        public string Titlecolor { set { titlecolor = value; } }
    }
}
