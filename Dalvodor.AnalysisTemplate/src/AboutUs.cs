/*
 * Holds the title and content of an about-us page. The one-argument constructor reads
 * ~/temp/aboutus/{name}.data as XML and maps each child element name to its text. It takes the
 * title and the HTML-decoded content from that map, and redirects to the no-info page when the
 * title is missing. The parameterless constructor leaves all fields null, and the three-argument
 * one stores its values unchanged.
 */
using System.Collections.Generic;
using System.Xml;
using System.Web.Hosting;
using Dalvodor.Common;

namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 关于我们节点
    /// </summary>
    public class AboutUs
    {
        private string filename ;
        private string title ;
        private string content ;
        #region Noice
        /// <summary>
        /// 初始化
        /// </summary>
        public AboutUs()
        {
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="nfilename"></param>
        public AboutUs(string nfilename)
        {
            // A null or empty name leaves every field null; this constructor never sets the file
            // name field.
            if (!string.IsNullOrEmpty(nfilename))
            {
                Dictionary<string, string> dicObj = new Dictionary<string, string>();
                dicObj.Clear();
                using (XmlTextReader xmlReader = new XmlTextReader(System.Web.Hosting.HostingEnvironment.MapPath(string.Format("~/temp/aboutus/{0}.data", nfilename))))
                {
                    // With no resolver, DTDs or external entities named in the file are not
                    // fetched.
                    xmlReader.XmlResolver = null;
                    // MoveToContent stops on the root element and the first Read moves past it, so
                    // only elements inside the root are stored; a repeated element name makes Add
                    // throw.
                    xmlReader.MoveToContent();
                    while (xmlReader.Read())
                    {
                        if (xmlReader.NodeType == XmlNodeType.Element)
                        {
                            dicObj.Add(xmlReader.Name, xmlReader.ReadString());
                        }
                    }
                }
                string ValueStr = string.Empty;
                // A missing key sets ValueStr to null, so an absent title reaches the redirect
                // below.
                dicObj.TryGetValue("title", out ValueStr);
                Title = ValueStr;
                dicObj.TryGetValue("content", out ValueStr);
                // Decoding turns stored entities back into markup, e.g. &lt;b&gt; becomes <b>.
                Content = string.IsNullOrEmpty(ValueStr) ? string.Empty : System.Web.HttpContext.Current.Server.HtmlDecode(ValueStr);
                dicObj.Clear();
                //--PageShow----------
                if (string.IsNullOrEmpty(this.title))
                {
                    System.Web.HttpContext.Current.Response.Redirect("/error/webnoinfo.htm");
                }
                //--PageShow----------
            }
        }
        /// <summary>
        /// 自定义初始化
        /// </summary>
        public AboutUs(string Filenameobj, string Titleobj, string Contentobj)
        {
            this.filename = Filenameobj;
            this.title = Titleobj;
            this.content = Contentobj;
        }
        #endregion

        /// <summary>
        /// 页面地址
        /// </summary>
        public string Filename
        {
            set { filename = value; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            set { title = value; }
        }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            set { content = value; }
        }
    }
}
