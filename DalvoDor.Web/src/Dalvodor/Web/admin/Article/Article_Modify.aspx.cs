/*
 * Edits one article. Page_Load takes the article, channel and class ids from the query string on
 * every request and picks a display label for channels 3 and 4. On the first GET it wires
 * client-side handlers and calls BindData, which fills the class list, fills the channel list
 * through BindDropDownList_Channel, loads the form fields from BLL.MT_Article and sets the labels
 * of the three custom columns. On submit, modiArtBtn_Click checks the required fields and passes
 * every form value to UpdateArticle, then shows an alert and sends the browser back one history
 * step.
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
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.Article
{
    public partial class Article_Modify : DalvoDor.TemplateAction.PageBase
    {

        #region 全局变量
        /// <summary>
        /// Holds the articleId query value; it is reread on every request, so the click handler has
        /// it on postback.
        /// </summary>
        public String articleID_Temp = String.Empty;
        /// <summary>
        /// Channel and class ids are kept as strings from the query string; these initial values
        /// remain only when the matching query value is an empty string.
        /// </summary>
        public string _channelID = "1";
        public string _classID = "0";
        /// <summary>
        /// caseName is filled from the article's channel in BindData; classname is filled from the
        /// channel id in Page_Load.
        /// </summary>
        public string caseName = String.Empty;
        public string classname = String.Empty;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            //获取信息ID，必须获取
            if (Request["channelID"] != "")
            {
                articleID_Temp = Request["articleId"];
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('参数传递错误！该信息不存在！');history.back();</script>");
            }
            //获取栏目ID
            if (Request["channelID"] != "")
            {
                _channelID = Request.QueryString["channelID"];

                // Only channels 3 and 4 get a label; any other id leaves classname empty.
                if (Util.GetStringToInt32(_channelID) == 3)
                {
                    classname = "新闻";
                }
                else if (Util.GetStringToInt32(_channelID) == 4)
                {

                    classname = "帮助";
                }

            }
            //获取栏目类别ID

            if (Request["Class_ID"] != "")
            {
                _classID = Request.QueryString["Class_ID"];
            }

            if (!Page.IsPostBack)
            {
                #region 失去焦点的背景色转换
                WebUtility.WebControlOnblur(title_text);
                WebUtility.WebControlOnblur(subtitle_text);
                WebUtility.WebControlOnblur(author_text);
                WebUtility.WebControlOnblur(artFrom_text);
                WebUtility.WebControlOnblur(artUrl_text);
                WebUtility.WebControlOnblur(artKeyword_text);
                WebUtility.WebControlOnblur(hits_text);
                WebUtility.WebControlOnblur(createDate_text);
                WebUtility.WebControlOnblur(modiDate_text);
                WebUtility.WebControlOnblur(inputerl_text);
                WebUtility.WebControlOnblur(cus1);
                WebUtility.WebControlOnblur(cus2);
                WebUtility.WebControlOnblur(cus3);
                #endregion

                // These attributes call client-side functions by name, so the page's script must
                // define load, isNumber, checkVal and checkDateTime; when checkVal returns false,
                // the button's postback is cancelled.
                channelId_droplist.Attributes.Add("onchange", "load(this.options[this.selectedIndex].value)");
                hits_text.Attributes.Add("onblur", "isNumber(this.value)");
                modiArtBtn.Attributes.Add("onclick", "return checkVal();");
                createDate_text.Attributes.Add("onblur", "checkDateTime(this)");//检验日期格式
                modiDate_text.Attributes.Add("onblur", "checkDateTime(this)");//检验日期格式
                //绑定数据
                BindData(articleID_Temp);
            }
        }

        /// <summary>
        /// 绑定信息数据
        /// </summary>
        protected void BindData(string articleId)
        {
            try
            {
                DataTable dt;
                // The class list holds only the top-level classes (Parent_ID 0) of the channel in
                // the query string, and it has to be filled before SelectedValue is set further
                // down.
                dt = SqlHelper.ExecuteDataTable("select Class_ID,Class_Name from Class where Channel_ID="+Util.GetStringToInt32(Request["channelID"])+" and Parent_ID=0 ");
                classId_droplist.Items.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    classId_droplist.Items.Add(new ListItem(dt.Rows[i][1].ToString(), dt.Rows[i][0].ToString()));
                }
                //绑定信息数据
                BLL.MT_Article my_article = new BLL.MT_Article();
                Model.MT_Article blog_Acticle = new Model.MT_Article();

                // Everything below depends on this load; an exception anywhere in this block skips
                // the remaining fields and queues an alert that sends the browser back.
                blog_Acticle = my_article.GetSingleArticleInfo(articleId);

                //绑定栏目

                BindDropDownList_Channel(blog_Acticle.channelID.ToString());
                caseName = new BLL.MT_Channel().GetChannelCaseName(blog_Acticle.channelID.ToString());

                title_text.Text = blog_Acticle.title.ToString();
                subtitle_text.Text = blog_Acticle.subTitle.ToString();
                author_text.Text = blog_Acticle.author.ToString();
                inputerl_text.Text = blog_Acticle.inputer.ToString();
                artFrom_text.Text = blog_Acticle.copyFrom.ToString();
                artUrl_text.Text = blog_Acticle.linkUrl.ToString();
                artDes_text.Text = blog_Acticle.articleInstr.ToString();
                FCKeditor1.Value = blog_Acticle.content.ToString();
                artKeyword_text.Text = blog_Acticle.keyWord.ToString();
                hits_text.Text = blog_Acticle.hits.ToString();
                // Dates are shown in short date form, so the time of day is dropped; on save, the
                // update date is replaced by today in any case.
                createDate_text.Text = blog_Acticle.createTime.ToShortDateString();
                modiDate_text.Text = blog_Acticle.updateTime.ToShortDateString();

                // When the list has items, setting a value that is not among them throws, which
                // lands in the catch and leaves the later fields unfilled.
                classId_droplist.SelectedValue = blog_Acticle.classID.ToString();
                if (blog_Acticle.onTop == true)
                {
                    isTop_cbox.Checked = true;
                }
                else
                {
                    isTop_cbox.Checked = false;
                }
                if (blog_Acticle.elite == true)
                {
                    isTj_cbox.Checked = true;
                }
                else
                {
                    isTj_cbox.Checked = false;
                }
                //信息是否显示
                if (blog_Acticle.stateNow==1)
                {
                    stateNow_lable.Checked = true;
                }
                else
                {
                    stateNow_lable.Checked = false;
                }

                cus1.Text = blog_Acticle.cusCol1.ToString();
                cus2.Text = blog_Acticle.cusCol2.ToString();
                cus3.Text = blog_Acticle.cusCol3.ToString();
            }
            catch
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('出现异常！读取信息失败！');history.back();</script>");
            }
            // The custom column labels load in their own try block, so a failure there leaves the
            // fields above intact.
            try
            {
                cus1msg.Text = new BLL.MT_Article().GetCusColName(Request["channelID"], "CusCol1");
                cus2msg.Text = new BLL.MT_Article().GetCusColName(Request["channelID"], "CusCol2");
                cus3msg.Text = new BLL.MT_Article().GetCusColName(Request["channelID"], "CusCol3");
            }
            catch
            {

            }
        }


        //绑定栏目
        public void BindDropDownList_Channel(string _channelId)
        {
            //自定义函数绑定频道类别
            try
            {
                // Only channels with MT_ID above 2 are offered; if the article's channel is not
                // among them, the SelectedValue assignment throws and the list stays bound with
                // its default first selection.
                channelId_droplist.DataSource = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "SELECT * FROM MT_InforChannel  where MT_ID>2", null);

                channelId_droplist.DataTextField = "MT_Name";
                channelId_droplist.DataValueField = "MT_ID";
                channelId_droplist.DataBind();
                channelId_droplist.SelectedValue = _channelId;
            }
            catch
            {

            }
        }

        #region 【修改模块】修改信息

        protected void modiArtBtn_Click(object sender, EventArgs e)
        {
            // An empty editor queues an alert, yet execution continues; the condition below then
            // fails on the same empty content, so no update runs.
            if (FCKeditor1.Value == "")
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('请输入信息内容！');history.back();</script>");
            }

            // Channel, description, keyword and content must all be non-empty; the title is not
            // part of this check.
            if (!channelId_droplist.SelectedValue.Equals("") && !artDes_text.Text.Equals("") && !artKeyword_text.Text.Equals("") && !FCKeditor1.Value.Equals(""))
            {
                //修改信息主体
                MT_Article myart = new MT_Article();
                // The arguments are positional and follow the numbered notes: the update date is
                // always today, the audit state is always "1", and the final argument is an empty
                // string.
                int result = myart.UpdateArticle
                    (articleID_Temp,//1--信息ID
                    channelId_droplist.SelectedValue.ToString(),//2--信息栏目
                    classId_droplist.SelectedValue,//3--信息栏目类别
                    title_text.Text.ToString(),//4--信息标题
                    subtitle_text.Text.ToString(),//5--信息副标题
                    author_text.Text.ToString(),//6--作者
                    artFrom_text.Text.ToString(),//7--信息来源
                    artUrl_text.Text.ToString(),//8--信息链接
                    inputerl_text.Text.ToString(),//9--发布人
                    cus1.Text.ToString(),//10--客户自定义列1
                    artKeyword_text.Text.ToString(),//11--关键字
                    hits_text.Text.ToString(),//12--点击量
                    artDes_text.Text.ToString(),//13--信息简介
                    createDate_text.Text.ToString(),//--14--信息发布日期
                    DateTime.Now.ToShortDateString(),//15--更新日期
                    isTop_cbox.Checked ? "1" : "0",//16--是否置顶
                    isTj_cbox.Checked ? "1" : "0",//17--是否推荐
                    FCKeditor1.Value.ToString(),//18--内容
                    "1",//19--信息审核状态
                    cus2.Text.ToString(),//20--客户自定义列2
                    cus3.Text.ToString(),//21--客户自定义列3
                    stateNow_lable.Checked ? "1" : "0",//22--是否显示
                    ""
                    );
                //返回值为1则修改成功
                if (result == 1)
                {
                    // Only a result of exactly 1 counts as success; both outcomes register under
                    // the same key and send the browser back one history step.
                    Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('修改信息成功！');history.back();</script>");
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('出现异常！修改信息失败！');history.back();</script>");
                }
            }
        }
        #endregion
    }
}
