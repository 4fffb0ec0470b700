/*
 * Builds the admin frame page: on the first request it produces the channel menu HTML and looks up
 * the default template id. GetChannelMenu reads MT_InforChannel and skips channel ids 1, 2 and 5.
 * Each remaining channel gets a collapsible block with article, category and thumbnail links
 * opening in rightframe. The first emitted channel becomes defaultChannelID, and a "no channels"
 * entry is shown when none is emitted. The logout handler clears the admin cookies and the cached
 * role entry. Both lookup helpers swallow exceptions.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.admin
{
    public class ManageCenter : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected HtmlGenericControl loadsg;
        protected LinkButton adminoutbtn;
        protected Label adminloginname;

        public string channelMenu = string.Empty;//频道栏子栏目

        /// <summary>
        /// Stays "1" when no channel survives the filter in GetChannelMenu.
        /// </summary>
        public string defaultChannelID = "1";

        public string defaultTemplateID = "1";

        protected void Page_Load(object sender, EventArgs e)
        {


            if (!Page.IsPostBack)
            {

                try
                {
                }
                catch
                {
                    Response.Redirect("index.aspx");

                }
                 // GetChannelMenu also sets defaultChannelID as a side effect, so both values are
                 // only filled on the first request, not on postbacks.
                 channelMenu = GetChannelMenu();
                 defaultTemplateID = DefaultTemplateID();
            }

        }

        /// <summary>
        /// 获取默认模板Id
        /// </summary>
        /// <returns></returns>
        public string DefaultTemplateID()
        {
            int _defaulttempid=1;
            try
            {
                // If the scalar cannot be unboxed to an int, the exception is caught and the
                // fallback 1 is returned.
                _defaulttempid = (int)SqlHelper.ExecuteScalar("select top 1 TP_ID  from MT_TemplateProgramme where TP_IsDefault=1 ");

            }
            catch { 
            
            }

            return _defaulttempid.ToString();

        }
        /// <summary>
        /// 获取频道列表目录
        /// </summary>
        protected string GetChannelMenu()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            try
            {
                string sqlStr = "Select MT_ID,MT_Name,bz,MT_DirName from MT_InforChannel";

                // Submenu ids are "sub" + this prefix + the channel id, so channel 3 gets
                // "sub99993". The same string is passed to SwitchMenu so the title toggles its own
                // list.
                string idPrefix = "9999";

                // Counts emitted channels, so only the first one that passes the filter sets
                // defaultChannelID.
                int i = 0;

                string bc=string.Empty ;

                string _meunvalidate = string.Empty;


                using (SqlDataReader dr = SqlHelper.ExecuteReader(sqlStr))
                {

                    while (dr.Read())
                    {
                        // The filter compares MT_ID as text against "1", "2" and "5".
                        if (dr["MT_ID"].ToString() != "1"
                            && dr["MT_ID"].ToString() != "2" 
                            && dr["MT_ID"].ToString() != "5")
                        {

                            // bz supplies the wording of the "add" and "management" links. An
                            // empty bz falls back to a fixed label.
                            if (!string.IsNullOrEmpty(dr["bz"].ToString()))
                            {
                                bc = dr["bz"].ToString();
                            }
                            else
                            {
                                bc = "信息";
                            }
                            // Marks that at least one channel was emitted, which suppresses the
                            // "no channels" block below.
                            _meunvalidate="yes";

                            //并且设置默认的预浏览频道ID
                            if (i == 0)
                            {
                                defaultChannelID = dr["MT_ID"].ToString();
                            }

                            sb.Append("<div class='menutitle' onclick=\"SwitchMenu('sub" + idPrefix + dr["MT_ID"].ToString() + "')\">" + dr["MT_Name"].ToString() + "</div>" + "<ul class='submenu' id='sub" + idPrefix + dr["MT_ID"].ToString() + "'>");

                            //新闻类管理
                            sb.Append("<li><img src='image/arrow.gif' border='0' /><a href='Article/Add_Article.aspx?channelID=" + dr["MT_ID"].ToString() + "' target='rightframe' >添加" + bc + "</a>&nbsp;&nbsp;|&nbsp;&nbsp;<a href='Article/Article_Manage.aspx?channelID=" + dr["MT_ID"].ToString() + "' target='rightframe' >" + bc + "管理</a>");
                            //类别管理
                            sb.Append("</li><li><img src='image/arrow.gif' border='0'/><a href='Class/Channel_Class_Add.aspx?channelID=" + dr["MT_ID"].ToString() + "' target='rightframe' >添加类别</a>&nbsp;&nbsp;|&nbsp;&nbsp;<a href='Class/Channel_Class_Manage.aspx?channelID=" + dr["MT_ID"].ToString() + "' target='rightframe' >类别管理</a>");
                            //缩略图管理
                            sb.Append("</li><li><img src='image/arrow.gif' border='0'/><a href='Article/Article_Pic.aspx?_pathFront=" + dr["MT_DirName"].ToString() + "' target='rightframe' >"+dr["MT_Name"].ToString()+"缩略图管理</a>");

                            sb.Append("</li></ul>");

                            i++;
                        }

                    }


                }

                // An empty marker means every row was filtered out or the table was empty.
                if (string.IsNullOrEmpty(_meunvalidate))
                {
                    sb.Append("<div class='menutitle' ><font color='#FF6600'>暂无任何频道</a>【<a href='InforChannel/ChannelAnd.aspx' x target='rightframe'>添加</a>】</div>");

                }
            }
            catch
            {

            }

            // After an exception, whatever markup was built so far is returned, which may be a
            // partial menu.
            return sb.ToString();
        }
/// <summary>
/// 退出管理
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
        protected void goOutBtn_Click(object sender, EventArgs e)
        {
            // Clears the three admin cookies and the cached role entry; this handler does not
            // redirect itself.
            Util.ClearCookie("admin");
            Util.ClearCookie("adminID");
            Util.ClearCookie("webkey");
            Page.Cache.Remove("COMADMINMEMBERROLEINFO");

        }
    }
}
