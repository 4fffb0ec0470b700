/*
 * Holds one news article for page rendering. The id constructor reads ~/temp/news/{first
 * digit}/{id}.data as XML into a map from names to text. From that map it sets the title, source,
 * date, tag link and tag display strings, class id and name, and HTML-decoded content, then
 * redirects to the no-info page when there is no title. The five-argument constructor takes a
 * link, title, date, picture path and content for list items, and prefixes a non-empty picture
 * path with a slash. The parameterless constructor leaves everything null.
 */
using System;
using System.Collections.Generic;
using System.Web.Hosting;
using System.Xml;
using Dalvodor.Common;

namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 资讯
    /// </summary>
    public class News
    {
        private string newsurl;
        private string newsid;
        /// <summary>
        /// The class id and name come from the newsclassid and newsclassname elements.
        /// </summary>
        private string classid;
        private string classname;
        private string picpath;
        private string title;
        private string content;
        private string addtime;
        private string from;
        private string tag;
        private string taglink;
        private string tagshowstring;
        private string tagshowkey;
        #region Noice
        /// <summary>
        /// 初始化
        /// </summary>
        public News()
        {
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="nid"></param>
        public News(int nid)
        {
            // Ids of zero or less build nothing; for id 4711 the file read is
            // ~/temp/news/4/4711.data, with the folder taken from the first digit.
            if (nid > 0)
            {
                Dictionary<string, string> dicObj = new Dictionary<string, string>();
                dicObj.Clear();
                using (XmlTextReader xmlReader = new XmlTextReader(System.Web.Hosting.HostingEnvironment.MapPath(string.Format("~/temp/news/{0}/{1}.data", nid.ToString().Substring(0, 1), nid.ToString()))))
                {
                    // Clearing the resolver keeps the reader from fetching DTDs or external
                    // entities named in the file.
                    xmlReader.XmlResolver = null;
                    xmlReader.MoveToContent();
                    // Only elements under the root are stored, one entry per name; a second
                    // element with the same name makes Add throw.
                    while (xmlReader.Read())
                    {
                        if (xmlReader.NodeType == XmlNodeType.Element)
                        {
                            dicObj.Add(xmlReader.Name, xmlReader.ReadString());
                        }
                    }
                }
                //数据集
                this.newsid = nid.ToString();
                string ValueStr = string.Empty;
                dicObj.TryGetValue("title", out ValueStr);
                this.title = ValueStr;
                dicObj.TryGetValue("from", out ValueStr);
                this.from = ValueStr;
                dicObj.TryGetValue("addtime", out ValueStr);
                // A missing addtime gives null, which Convert.ToDateTime turns into 0001-01-01;
                // text that is not a date throws FormatException.
                this.addtime = Convert.ToDateTime(ValueStr).ToString("yyyy-MM-dd");
                dicObj.TryGetValue("tag", out ValueStr);
                // The tag link is built on /newslist plus the configured file extension, with the
                // raw tag value passed alongside.
                this.taglink = TagHelper.GetTagHref(string.Format("/newslist{0}", ConfigHelper.GetWebFileEx), ValueStr);
                string ValueStr2 = TagHelper.GetTagArrayVal(ValueStr);
                this.tagshowstring = ValueStr2;
                // The key form is the display string with all single quotes removed, e.g. 'a'
                // becomes a.
                this.tagshowkey = ValueStr2.Replace("'", string.Empty);
                dicObj.TryGetValue("newsclassid", out ValueStr);
                this.classid = ValueStr;
                dicObj.TryGetValue("newsclassname", out ValueStr);
                this.classname = ValueStr;
                dicObj.TryGetValue("content", out ValueStr);
                // Empty or missing content becomes an empty string instead of null.
                Content = string.IsNullOrEmpty(ValueStr) ? string.Empty : System.Web.HttpContext.Current.Server.HtmlDecode(ValueStr);
                dicObj.Clear();
                //--PageShow----------
                if (string.IsNullOrEmpty(this.title))
                {
                    // This check comes after every field is set, so even when the title is missing
                    // the date parse above still runs first.
                    System.Web.HttpContext.Current.Response.Redirect("/error/webnoinfo.htm");
                }
                //--PageShow----------
            }
        }
        /// <summary>
        /// 自定义初始化
        /// </summary>
        /// <param name="nnewsurl"></param>
        /// <param name="ntitle"></param>
        /// <param name="naddtime"></param>
        /// <param name="npicpath"></param>
        /// <param name="ncontent"></param>
        public News(string nnewsurl, string ntitle, string naddtime, string npicpath, string ncontent)
        {
            this.newsurl = nnewsurl;
            this.title = ntitle;
            this.addtime = naddtime;
            // For picture upload/a.jpg the stored path is /upload/a.jpg; a null or empty path
            // stays an empty string.
            this.picpath = string.IsNullOrEmpty(npicpath) ? string.Empty : string.Format("/{0}", npicpath);
            this.content = ncontent;
        }
        #endregion
        #region News
        /// <summary>
        /// 资讯连接
        /// </summary>
        public string Newsurl { set { newsurl = value; } }
        /// <summary>
        /// 资讯id
        /// </summary>
        public string Newsid { set { newsid = value; } }
        /// <summary>
        /// 资讯频道id
        /// </summary>
        public string Classid { set { classid = value; } }
        /// <summary>
        /// 资讯频道名称
        /// </summary>
        public string Classname { set { classname = value; } }
        /// <summary>
        /// 资讯图片
        /// </summary>
        public string Picpath { set { picpath = value; } }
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
        /// 来源
        /// </summary>
        public string From { set { from = value; } }
        /// <summary>
        /// 标签
        /// </summary>
        public string Tag { set { tag = value; } }
        /// <summary>
        /// 标签链接
        /// </summary>
        public string Taglink { set { taglink = value; } }
        /// <summary>
        /// 标签显示
        /// </summary>
        public string Tagshowstring { set { tagshowstring = value; } }
        /// <summary>
        /// 标签显示
        /// </summary>
        public string Tagshowkey { set { tagshowkey = value; } }
        #endregion
    }
}
