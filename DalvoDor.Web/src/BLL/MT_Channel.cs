/*
 * Reads channel fields from MT_InforChannel to label the admin pages. GetChannelCaseName gives the
 * word used for a channel's items. ChannelNavigation joins that word with the channel name into a
 * bar of HTML links.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.BLL
{
    /// <summary>
    /// 信息频道（MT_InforChannel）
    /// </summary>
    public class MT_Channel
    {
        /// <summary>
        /// 频道的信息称呼（MT_InforChannel.bz，如“新闻”），未填写时为“信息”
        /// </summary>
        public string GetChannelCaseName(string channelId)
        {
            // A missing channel (null) and a DBNull bz both become "", which the next line
            // replaces with the default word.
            string caseName = Convert.ToString(SqlHelper.ExecuteScalar("select bz from MT_InforChannel where MT_ID=@MT_ID",
                new SqlParameter("@MT_ID", Util.GetStringToInt32(channelId))));
            return string.IsNullOrEmpty(caseName) ? "信息" : caseName;
        }

        /// <summary>
        /// 后台频道导航：type 为 "class" 时是类别管理的链接，为 "article" 时是信息管理的链接（链接相对于 admin 下的一级目录）
        /// </summary>
        public string ChannelNavigation(string channelId, string type)
        {
            // Every link uses this parsed integer rather than the raw channelId text.
            int id = Util.GetStringToInt32(channelId);
            // Both names come from stored text and go into markup, so they are HTML-encoded first.
            string channelName = HttpUtility.HtmlEncode(Convert.ToString(SqlHelper.ExecuteScalar("select MT_Name from MT_InforChannel where MT_ID=@MT_ID",
                new SqlParameter("@MT_ID", id))));
            string caseName = HttpUtility.HtmlEncode(GetChannelCaseName(channelId));
            // Any type other than "class" gets the article bar. Its third link adds "&action=SH"
            // for the list of reviewed items.
            if (type == "class")
            {
                return channelName + "：<a href='../Class/Channel_Class_Manage.aspx?channelID=" + id + "'>类别管理</a>"
                    + " | <a href='../Class/Channel_Class_Add.aspx?channelID=" + id + "'>添加类别</a>"
                    + " | <a href='../Article/Article_Manage.aspx?channelID=" + id + "'>" + caseName + "管理</a>";
            }
            return channelName + "：<a href='../Article/Article_Manage.aspx?channelID=" + id + "'>" + caseName + "管理</a>"
                + " | <a href='../Article/Add_Article.aspx?channelID=" + id + "'>添加" + caseName + "</a>"
                + " | <a href='../Article/Article_Manage.aspx?channelID=" + id + "&action=SH'>已审核" + caseName + "</a>"
                + " | <a href='../Class/Channel_Class_Manage.aspx?channelID=" + id + "'>类别管理</a>";
        }
    }
}
