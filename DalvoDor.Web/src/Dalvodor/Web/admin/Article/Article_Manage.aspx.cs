/*
 * Lists MT_article rows twenty per page for an admin, filtered by channel, class, title keyword
 * and a review-state switch. It also handles single delete, batch delete, state actions and
 * search. Page_Load copies query values into the channelID, classID, search and action fields on
 * every request; InitBindData reads them to build the WHERE text, so they must be set before
 * BindDatas runs. On the first request the page binds, then runs any requested delete or state
 * action and binds again. Each delete reads the article content and deletes the image files it
 * references before removing the row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DalvoDor.BLL;
using DalvoDor;
using DalvoDor.DBUtility;
namespace DalvoDor.Web.admin.Article
{
    public class Article_Manage : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlForm form1;
        protected TextBox keyword;
        protected Button searchBtn;
        protected Repeater articles;
        protected HtmlInputHidden valuelist;
        protected Button delBtn;
        /// <summary>
        /// Raw channelID from the query string; drives the filter, navigation bar, case name and
        /// paging links.
        /// </summary>
        public string channelID = string.Empty;
        /// <summary>
        /// Receives the not-found text when a query returns no rows; ShowPageText is left unchanged
        /// in that case.
        /// </summary>
        public string strs = string.Empty;
        public string classID = string.Empty;
        /// <summary>
        /// Navigation HTML from MT_Channel.ChannelNavigation for the current channel.
        /// </summary>
        public string channelBar = string.Empty;
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;
        /// <summary>
        /// Keyword after URL decoding and ClearUnSafeString; InitBindData matches it against title.
        /// </summary>
        public string search = string.Empty;
        /// <summary>
        /// Query action value; "SH" limits the list to stateNow=1 rows.
        /// </summary>
        public string action = string.Empty;
        public string caseName = string.Empty;
        /// <summary>
        /// Label set only for channels 3 and 4.
        /// </summary>
        public string classname = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    // ?page is parsed with GetStringToInt32; the catch falls back to page 1.
                    pageIndexNow = DalvoDor.TemplateAction.Util.GetStringToInt32(Request.QueryString["page"]);
                }
                catch
                {
                    pageIndexNow = 1;
                }
            }
            else
            {
                pageIndexNow = 1;
            }
            // Request[...] searches query, form, cookie and server values and returns null for a
            // missing key. Because null differs from "", this block also runs when there is no
            // channelID; channelID then becomes null and InitBindData skips the channel filter.
            if (Request["channelID"] != "")
            {
                channelID = Request.QueryString["channelID"];
                // Channel 3 gets the news label and 4 the help label; other channels leave
                // classname empty.
                if (DalvoDor.TemplateAction.Util.GetStringToInt32(channelID) == 3)
                {
                    classname = "新闻";
                }
                else if (DalvoDor.TemplateAction.Util.GetStringToInt32(channelID) == 4)
                {
                    classname = "帮助";
                }
            }
            if (Request["keyword"] != "")
            {
                search = DalvoDor.TemplateAction.Util.ClearUnSafeString(Server.UrlDecode(Request["keyword"]));
            }
            if (Request["Class_ID"] != "")
            {
                classID = Request.QueryString["Class_ID"];
            }
            if (Request["action"] != "")
            {
                action = Request.QueryString["action"];
            }
            // The fields above are set on every request, but binding and actions happen only on
            // the first.
            if (!Page.IsPostBack)
            {
                BindDatas();
                //======搜索
                if (Request["keyword"] != "")
                {
                    keyword.Text = Server.UrlDecode(Request["keyword"]);
                }
                //删除记录
                if (!string.IsNullOrEmpty(Request["articleId"]) && Request["actionDel"] == "del")
                {
                    // A single delete needs articleId and actionDel=del; it removes the article's
                    // images and row, then rebinds.
                    try
                    {
                        int id = DalvoDor.TemplateAction.Util.GetStringToInt32(Request["articleId"]);
                        Action_Articles(Request["articleId"]);
                        BindDatas();
                    }
                    catch
                    {
                    }

                }
                string articleID = Request["articleId"];
                string _action = Request["action"];
                string typeId = Request["typeId"];
                // A state action needs articleId, action and typeId together. A request that
                // carries actionDel=del as well as these values runs both the delete and the
                // action.
                if (!string.IsNullOrEmpty(Request["articleId"]) && !string.IsNullOrEmpty(Request["action"]) && !string.IsNullOrEmpty(Request["typeId"]))
                {
                    try
                    {
                        int leid = DalvoDor.TemplateAction.Util.GetStringToInt32(Request["articleId"]);
                        Action_Article(Request["articleId"], Request["action"], Request["typeId"]);
                        BindDatas();
                    }
                    catch
                    { }
                }
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindDatas()
        {
            // Relies on Page_Load having set channelID, classID, search and action, which
            // InitBindData reads.
            MT_Channel MT2 = new MT_Channel();
            channelBar = MT2.ChannelNavigation(channelID, "article");
            InitBindData(channelID, classID);
            caseName = new MT_Channel().GetChannelCaseName(channelID);
        }
        /// <summary>
        /// 前台选择数据
        /// </summary>
        /// <param name="_channelId"></param>
        /// <param name="_classId"></param>
        public void InitBindData(string _channelId, string _classId)
        {
            try
            {
                Pager Pager = new Pager();
                // The WHERE text grows in steps: channel 3 gives " channelID=3", and adding class
                // 7 gives " channelID=3  AND  classID=7". A class without a channel is ignored,
                // and with no filters the empty string goes to PageSelect.
                string strWhere = string.Empty;
                if (!string.IsNullOrEmpty(_channelId))
                {
                    //绑定栏目
                    strWhere = " channelID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(_channelId);
                    if (!string.IsNullOrEmpty(_classId))
                    {
                        //绑定类别
                        strWhere = strWhere + "  AND  classID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(_classId);
                    }
                }
                // " and" is inserted only when a condition already exists, so channel 3 plus
                // keyword ab gives " channelID=3 and title like N'%ab%'". Single quotes are
                // doubled inside the N'...' literal, so it's becomes it''s.
                if (!string.IsNullOrEmpty(search))
                {
                    //搜索
                    strWhere = strWhere + (string.IsNullOrEmpty(strWhere) ? "" : " and") + " title like N'%" + search.Replace("'", "''") + "%'";
                }
                // SH appends stateNow=1 to any existing filter, or starts the filter with it.
                if (action == "SH")
                {
                    //审核
                    if (!string.IsNullOrEmpty(strWhere))
                    {

                        strWhere = strWhere + "  AND stateNow=1";
                    }
                    else
                    {
                        strWhere = "  stateNow=1";
                    }
                }
                DataSet ds = new DataSet();
                // Twenty rows per page from MT_article, keyed on articleID.
                ds = Pager.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_article", "*", "articleID", 20, pageIndexNow, 1, strWhere);
                articles.DataSource = ds;
                articles.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Paging links repeat channel, class, keyword and action so later pages keep
                    // the same filter; a single page clears the links.
                    ShowPageText = Pager.PageText("Article_Manage.aspx?channelID=" + channelID + "&Class_ID=" + classID + "&keyword=" + Server.UrlEncode(Request["keyword"]) + "&action=" + Server.UrlEncode(action));
                    if (Pager.PageCount <= 1)
                    {
                        ShowPageText = string.Empty;
                    }
                }
                else
                {
                    strs = "<font style='font-size:14px;'>未找到相关记录</font>";
                }
            }
            catch
            {
            }
        }
        //改变状态信息
        public string changeBoolString(bool valParam, string writeStr, string writeStrOther)
        {
            return valParam == true ? writeStr : writeStrOther;
        }
        //处理空信息
        public string dealSpaceVal(string str)
        {
            // A null or empty value gives the anonymous label.
            return string.IsNullOrEmpty(str) ? "匿名" : str;
        }
        //处理String类型判断型信息
        public string changeIntString(int valParam, string writeStr, string writeStrOther)
        {
            // Only exactly 1 selects writeStr; any other value gives writeStrOther.
            return valParam == 1 ? writeStr : writeStrOther;
        }
        //判断title信息
        public string ShowDel(string _id)
        {
            string title = string.Empty;
            if (!string.IsNullOrEmpty(_id))
            {
                // Any non-empty id outside this fixed list gets the delete label; listed ids and
                // empty ids get an empty string.
                if (_id != "4" && _id != "8" && _id != "9" && _id != "11" && _id != "12" && _id != "13" && _id != "29")
                {
                    title = "删除";
                }
            }
            return title;
        }
        //截取 title==》类型
        public string CutString(string str, string id)
        {
            string titleShow = string.Empty;
            // The link target depends on channelID in the request: 3 links to the news page, 4 to
            // the help page, and anything else returns an empty string. The full title goes into
            // the title attribute, and the shown text is GetSomeString(str, 10) followed by "...".
            if (DalvoDor.TemplateAction.Util.GetStringToInt32(Request["channelID"]) > 0)
            {
                if (DalvoDor.TemplateAction.Util.GetStringToInt32(Request["channelID"]) == 3)
                {
                    titleShow = "<a style=\"margin-left:10px;\" target='_blank' href='/Channel/news/newsinfo.html?arid=" + DalvoDor.TemplateAction.Util.GetStringToInt32(id) + "' title='" + str + "'>" + DalvoDor.TemplateAction.Util.GetSomeString(str, 10) + "...</a>";
                }
                else if (DalvoDor.TemplateAction.Util.GetStringToInt32(Request["channelID"]) == 4)
                {
                    titleShow = "<a style=\"margin-left:10px;\" target='_blank' href='/Channel/help/info.aspx?helpid=" + DalvoDor.TemplateAction.Util.GetStringToInt32(id) + "' title='" + str + "'>" + DalvoDor.TemplateAction.Util.GetSomeString(str, 10) + "...</a>";
                }
            }
            return titleShow;
        }
        //返回类名字/频道名字
        public string retChannelOrClass(string classId, string channelId, string typeId)
        {
            string className = string.Empty;
            string returnStr = string.Empty;
            try
            {
                // "ch" returns the channel's MT_Name linked to its list. Any other typeId returns
                // the class name linked with channel and class, where class "0" uses the top-level
                // label instead of a lookup. Any exception in the lookups makes the method return
                // an empty string.
                if (typeId == "ch")
                {
                    MT_Channel MT_Channel = new MT_Channel();
                    string sql = "Select MT_Name from MT_InforChannel where MT_id=" + DalvoDor.TemplateAction.Util.GetStringToInt32(channelId) + "";
                    className = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql).ToString();
                    returnStr = "<a href='Article_Manage.aspx?channelID=" + channelId + "'><font color='gray'>" + className + "</font></a>";
                }
                else
                {
                    if (classId == "0")
                    {
                        //如果是在/admin/Article/下增加文章类别，则是频道
                        className = "顶级类别";
                    }
                    else
                    {
                        MT_ChannelClass MT_ChannelClass = new MT_ChannelClass();
                        className = MT_ChannelClass.GetSingleClassInfo(classId).Class_Name.ToString();
                    }
                    //获取类名字
                    returnStr = "<a href='Article_Manage.aspx?channelID=" + channelId + "&Class_ID=" + classId + "'><font color='gray'>" + className + "</font></a>";
                }
            }
            catch { }
            return returnStr;
        }

        /// <summary>
        /// 批量删除新闻
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void delBtn_OnClick(object sender, EventArgs e)
        {
            try
            {
                // valuelist holds comma-separated ids, so "5,9," trims to two ids. Each id's
                // images are deleted before its row; the list is then rebound and the browser is
                // sent back to the referring page.
                string delValue = valuelist.Value;
                delValue = delValue.TrimEnd(new char[] { ',' });
                string[] _value = delValue.Split(new char[] { ',' });
                for (int i = 0; i < _value.Length; i++)
                {
                    string _VALUE = _value[i];
                    using (SqlDataReader dr = SqlHelper.ExecuteReader(CommandType.Text, "select content from MT_Article where articleID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(_VALUE) + ""))
                    {
                        while (dr.Read())
                        {
                            // GetImgSrcListByString yields a comma-joined list of image paths from
                            // the content HTML. Each path is appended directly to "~", so a
                            // site-rooted path like /upload/a.jpg maps to ~/upload/a.jpg.
                            string img = DalvoDor.TemplateAction.Util.GetImgSrcListByString(dr[0].ToString());
                            string[] img1 = img.Split(new char[] { ',' });
                            for (int j = 0; j < img1.Length; j++)
                            {
                                string im = img1[j];
                                DalvoDor.TemplateAction.Util.DelFile(Server.MapPath("~" + im));
                            }
                        }
                    }
                    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "delete from MT_Article where articleID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(_VALUE) + "");
                    BindDatas();
                }
                BindDatas();
                Response.Redirect(Request.UrlReferrer.ToString());
            }
            catch
            {
            }
        }
        //设置--》审核-推荐
        public void Action_Article(string articleId, string action, string typeId)
        {
            // Forwards to MT_Article.Action_Article only when all three values are non-empty.
            if (!string.IsNullOrEmpty(articleId) && !string.IsNullOrEmpty(action) && !string.IsNullOrEmpty(typeId))
            {
                MT_Article MT_Article = new MT_Article();
                try
                {
                    //执行操作
                    MT_Article.Action_Article(articleId, action, typeId);
                }
                catch
                {
                }
            }
        }
        //删除操作
        public void Action_Articles(string articleId)
        {
            try
            {
                //判断要操作的ID
                if (!string.IsNullOrEmpty(articleId))
                {
                    //获取修改前信息编辑器内容
                    using (SqlDataReader dr = SqlHelper.ExecuteReader(CommandType.Text, "select content from MT_Article where articleID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(articleId) + ""))
                    {
                        // The content is read before Del_Article removes the row, so the images it
                        // references can be deleted first.
                        while (dr.Read())
                        {
                            string img = DalvoDor.TemplateAction.Util.GetImgSrcListByString(dr[0].ToString());
                            string[] img1 = img.Split(new char[] { ',' });
                            for (int i = 0; i < img1.Length; i++)
                            {
                                string im = img1[i];
                                DalvoDor.TemplateAction.Util.DelFile(Server.MapPath("~" + im));
                            }
                        }
                    }
                    MT_Article MT_Article = new MT_Article();
                    //执行操作
                    if (MT_Article.Del_Article(articleId) != 1)
                    {
                        // Reached when Del_Article returns anything other than 1; the alert then
                        // sends the browser back to Article_Manage.aspx.
                        DalvoDor.Common.alert.showAndGoClientScript("出现异常！删除失败！", "Article_Manage.aspx", this.Page);
                    }
                }
            }
            catch
            {
            }
        }
        //搜索
        protected void searchBtn_Click(object sender, EventArgs e)
        {
            // Builds the search URL from channel and encoded keyword only, so class and action
            // filters are dropped. Channel 3 and keyword ab give
            // "Article_Manage.aspx?&channelID=3&keyword=ab".
            string strPagerUrl = "Article_Manage.aspx?";
            if (!string.IsNullOrEmpty(Request.QueryString["channelID"]))
            {
                strPagerUrl = strPagerUrl + "&channelID=" + Request.QueryString["channelID"];
            }
            if (!string.IsNullOrEmpty(keyword.Text))
            {
                strPagerUrl = strPagerUrl + "&keyword=" + Server.UrlEncode(DalvoDor.TemplateAction.Util.ClearUnSafeString(keyword.Text));
            }
            Response.Redirect(strPagerUrl);
        }
    }
}
