/*
 * Serves one advertisement as a line of script. ProcessRequest passes the Ad request value to
 * Ad_Content, which reads one MT_Ad row by its numeric id. Ad_Content builds a link around a Flash
 * object, an image or plain text. The markup is wrapped in document.write("...") so a page can
 * load the response as a script. An ad that is missing or not marked in use yields an empty
 * response, and so does any step that throws.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Security.Cryptography;
using DalvoDor.DBUtility;


namespace DalvoDor.Web
{
    /// <summary>
    /// Ad_Show 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Ad_Show : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // An absent or empty Ad value writes nothing, leaving an empty text/plain body.
            if (!string.IsNullOrEmpty(context.Request["Ad"]))
            {
                context.Response.Write(Ad_Content(context.Request["Ad"]));
            }
        }

        public string Ad_Content(string _id)
        {
            string _AdContent = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(_id))
                {
                    // Stays 1 unless the row read has ad_IsUse equal to "1"; at the end it decides
                    // whether the built markup is returned at all.
                    int _Close = 1;
                    StringBuilder _res = new StringBuilder();
                    using (SqlDataReader dr = SqlHelper.ExecuteReader("select top 1 ad_url,ad_Text,ad_PicPath,ad_width,ad_height,ad_IsUse,ad_IsPic from MT_Ad where ad_ID=" + TemplateAction.Util.GetStringToInt32(_id) + ""))
                    {
                        while (dr.Read())
                        {
                            // Column 6 is ad_IsPic: "1" means a picture or .swf file at
                            // ad_PicPath, and anything else gives a text link with ad_Text as the
                            // caption.
                            if (dr[6].ToString() == "1")
                            {
                                // The extension is taken from the last dot of the path, and the
                                // match is case-sensitive, so "ad/x.swf" takes the object branch
                                // while "ad/x.SWF" takes the img branch. A path without a dot
                                // makes Substring(-1) throw, which the empty catch turns into an
                                // empty result.
                                if (dr[2].ToString().Substring(dr[2].ToString().LastIndexOf('.')) == ".swf")
                                {
                                    _res.Append("<a href="+dr[0].ToString()+"   title="+dr[1].ToString()+"  target=_blank><object classid=clsid:D27CDB6E-AE6D-11cf-96B8-444553540000 codebase=http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=7,0,19,0 width="+dr[3].ToString()+" height="+dr[4].ToString()+"><param name=movie value=/" + dr[2].ToString() + " /><param name=quality value=high /><embed src=/" + dr[2].ToString() + " quality=high pluginspage=http://www.macromedia.com/go/getflashplayer type=application/x-shockwave-flash width="+dr[3].ToString()+" height="+dr[4].ToString()+"></embed></object></a>");
                                }
                                else
                                {
                                    _res.Append("<a href="+dr[0].ToString()+"   title="+dr[1].ToString()+"  target=_blank><img src=/" + dr[2].ToString() + " width="+dr[3].ToString()+" height="+dr[4].ToString()+"  border=0></a>");
                                }
                            }
                            else
                            {
                                _res.Append("<a href=" + dr[0].ToString() + "   target=_blank>" + dr[1].ToString() + "</a>");
                            }
                            if (dr[5].ToString() == "1")
                            {
                                _Close = 0;
                            }
                        }
                    }
                    // This is built even for an unused ad, and the next check then discards it.
                    // Example: id 5 with ad_IsUse 1 and ad_IsPic 0 returns document.write("<a
                    // href=... target=_blank>caption</a>").
                    _AdContent = "document.write(\"" + _res.ToString() + "\")";
                    if (_Close == 1)
                    {
                        _AdContent =string.Empty;
                    }
                }
            }
            catch
            {
            }
            return _AdContent;
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
