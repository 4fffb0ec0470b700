/*
 * Admin page for adding an article to an information channel. Page_Load reads channelID and
 * Class_ID from the query string. On first load it attaches client-side check scripts to the
 * inputs and calls BindAllData, which fills the channel list, the top-level class list, the
 * channel's three custom field labels and the default values. addArtBtn_Click passes all field
 * values to MT_Article.AddArticle, then uses alert to send the browser to the article list on
 * success or back to this page on failure. The query's channel id drives the labels, the class
 * list and the redirect targets, but the channel saved with the article comes from the dropdown.
 */
using System;
using System.Data;
using DalvoDor.BLL;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using System.Data.SqlClient;

namespace DalvoDor.Web.admin.Article
{
    public class Add_Article : PageBase
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList channelId_droplist;
        protected System.Web.UI.WebControls.DropDownList classId_droplist;
        protected System.Web.UI.HtmlControls.HtmlInputHidden classId_droplistVal;
        protected System.Web.UI.WebControls.TextBox title_text;
        protected System.Web.UI.WebControls.TextBox subtitle_text;
        protected System.Web.UI.WebControls.TextBox author_text;
        protected System.Web.UI.WebControls.TextBox inputerl_text;
        protected System.Web.UI.WebControls.TextBox artFrom_text;
        protected System.Web.UI.WebControls.TextBox artUrl_text;
        protected System.Web.UI.WebControls.TextBox artKeyword_text;
        protected System.Web.UI.WebControls.TextBox hits_text;
        protected System.Web.UI.WebControls.TextBox createDate_text;
        protected System.Web.UI.WebControls.TextBox modiDate_text;
        protected System.Web.UI.WebControls.CheckBox isTop_cbox;
        protected System.Web.UI.WebControls.CheckBox isTj_cbox;
        protected System.Web.UI.WebControls.CheckBox stateNow_lable;
        protected System.Web.UI.WebControls.TextBox artDes_text;
        protected System.Web.UI.HtmlControls.HtmlTextArea FCKeditor1;
        protected System.Web.UI.WebControls.Label cus1msg;
        protected System.Web.UI.WebControls.TextBox cus1;
        protected System.Web.UI.WebControls.Label cus2msg;
        protected System.Web.UI.WebControls.TextBox cus2;
        protected System.Web.UI.WebControls.Label cus3msg;
        protected System.Web.UI.WebControls.TextBox cus3;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button addArtBtn;

        //获得当前配置信息
        DalvoDor.Model.Config _InitObj = new DalvoDor.BLL.Config().GetConfig(1);
        public string channelId_temp = string.Empty;
        public string classId_temp = string.Empty;
        public string caseName = string.Empty;
        public string classname = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {

            channelId_temp = Request["channelID"];
            // Channel 3 gets the label 新闻 and channel 4 the label 帮助; any other channel leaves
            // classname empty.
            if (Util.GetStringToInt32(channelId_temp) == 3)
            {
                classname = "新闻";
            }
            else if (Util.GetStringToInt32(channelId_temp) == 4)
            {
                classname = "帮助";
            }
            classId_temp = Request["Class_ID"];
            // Scripts and default values are set only on the first request, so a postback does not
            // overwrite what the admin typed with the defaults.
            if (!Page.IsPostBack)
            {
                //封装检测的方法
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
                //频道字典菜单事件
                channelId_droplist.Attributes.Add("onchange", "load(this.options[this.selectedIndex].value)");
                //判断点击次数填写的是否为数字类型
                hits_text.Attributes.Add("onblur", "isNumber(this.value)");
                //判断信息描述信息的输入是否为空
                addArtBtn.Attributes.Add("onclick", "return checkVal();");
                createDate_text.Attributes.Add("onblur", "checkDateTime(this)");
                modiDate_text.Attributes.Add("onblur", "checkDateTime(this)");
                BindAllData(channelId_temp, classId_temp);
            }
        }
        /// <summary>
        /// 绑定所有数据
        /// </summary>
        public void BindAllData(string _channelId, string _classId)
        {

            //当前频道的名字
            try
            {
                caseName = (string)SqlHelper.ExecuteScalar("select bz from MT_InforChannel where MT_ID=" + Util.GetStringToInt32(_channelId) + "");
                // An empty bz value or a failed query falls back to the generic label 信息.
                if (string.IsNullOrEmpty(caseName))
                {
                    caseName = "信息";
                }
            }
            catch
            {
                caseName = "信息";
            }

            //检测数据信息的有效性，判断当前的频道是否存在
            try
            {
                string tempStr = "SELECT Count(0) FROM MT_InforChannel";
                int count = Convert.ToInt32(SqlHelper.ExecuteScalar(tempStr));

                // With no channel at all, the admin is sent to the channel page instead of being
                // shown an empty form.
                if (count == 0)
                {
                    alert.showAndGo("对不起!目前暂无任何频道存在，请先添加频道后再添加信息！", "InforChannel/ChannelAnd.aspx");
                }
                else
                {
                    //绑定频道
                    BindDropDownList_Channel();
                    //如果该频道存在，则选择这个字典菜单
                    if (_channelId != "")
                    {
                        // Preselects the channel from the query string. An exception here, or
                        // anywhere else in this try, is caught and also skips the default values
                        // set below.
                        channelId_droplist.SelectedValue = _channelId;
                    }
                }
                //绑定信息来源
                artFrom_text.Text = _InitObj.WebName;
                // Defaults for a new article: one hit, and today's date in the server's short date
                // format for both the created and modified dates.
                hits_text.Text = "1";
                createDate_text.Text = DateTime.Now.ToShortDateString();
                modiDate_text.Text = DateTime.Now.ToShortDateString();
            }
            catch
            {
            }

            //显示当前频道的自定义类型名称
            try
            {
                // Each label is looked up separately from the query's channelID; cus1 to cus3 are
                // labelled from CusCol1 to CusCol3.
                cus1msg.Text = new MT_Article().GetCusColName(Request["channelID"], "CusCol1");
                cus2msg.Text = new MT_Article().GetCusColName(Request["channelID"], "CusCol2");
                cus3msg.Text = new MT_Article().GetCusColName(Request["channelID"], "CusCol3");

            }
            catch
            {
            }
            //检索第一个导航栏目
            DataTable dt = SqlHelper.ExecuteDataTable("select Class_ID,Class_Name from Class where Channel_ID=" + Util.GetStringToInt32(Request["channelID"]) + " and Parent_ID=0 ");
            // Only top-level classes (Parent_ID 0) of the query's channel are listed, with the
            // name as text and the class id as value. This part has no try, so a database error
            // here reaches the caller.
            classId_droplist.Items.Clear();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                //显示当前父导航
                classId_droplist.Items.Add(new System.Web.UI.WebControls.ListItem(dt.Rows[i][1].ToString(), dt.Rows[i][0].ToString()));
            }


        }
        /// <summary>
        /// 绑定下拉菜单-频道
        /// </summary>
        public void BindDropDownList_Channel()
        {
            // Lists every channel except MT_ID 5, showing MT_Name and using MT_ID as the value. On
            // failure the dropdown stays unbound.
            try
            {
                //绑定频道
                channelId_droplist.DataSource = SqlHelper.ExecuteDataSet("SELECT * FROM MT_InforChannel where MT_ID<>5");
                channelId_droplist.DataTextField = "MT_Name";
                channelId_droplist.DataValueField = "MT_ID";
                channelId_droplist.DataBind();
            }
            catch
            {
            }
        }
        protected void addArtBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The query's channelID, not the dropdown, picks the success wording and the
                // redirect target.
                channelId_temp = Request["channelID"];
                // Without a channel, a description and editor content, nothing is saved and no
                // message is shown.
                if (channelId_droplist.SelectedValue != "" && artDes_text.Text != "" && FCKeditor1.Value != "")
                {
                    MT_Article _Art = new MT_Article();

                    // Arguments go to AddArticle by position, so order matters. cus1 sits between
                    // the inputer and keyword values, while cus2 and cus3 come near the end. The
                    // fixed "1" and "" fill their slots as they stand, and each check box becomes
                    // "1" or "0".
                    int val = _Art.AddArticle(channelId_droplist.SelectedValue.ToString(),
                                            classId_droplist.SelectedValue,
                                              title_text.Text.ToString(),
                                              subtitle_text.Text.ToString(),
                                              author_text.Text.ToString(),
                                              artFrom_text.Text.ToString(),
                                              artUrl_text.Text.ToString(),
                                              inputerl_text.Text.ToString(),
                                              cus1.Text.ToString(),
                                              artKeyword_text.Text.ToString(),
                                              hits_text.Text.ToString(),
                                              artDes_text.Text.ToString(),
                                              createDate_text.Text.ToString(),
                                              modiDate_text.Text.ToString(),
                                              isTop_cbox.Checked ? "1" : "0",
                                              isTj_cbox.Checked ? "1" : "0",
                                              FCKeditor1.Value.ToString(),
                                              "1", cus2.Text.ToString(), cus3.Text.ToString(), stateNow_lable.Checked ? "1" : "0", "");

                    // Only a return value of 1 counts as success. Channel 3 gets the news wording
                    // and every other channel the help wording, and both go to Article_Manage.aspx
                    // for that channel.
                    if (val == 1)
                    {
                        if (channelId_temp == "3")
                        {
                            alert.showAndGoClientScript("恭喜！ 添加新闻信息成功!转到新闻列表", "Article_Manage.aspx?channelID=" + channelId_temp, Page);
                        }
                        else
                        {

                            alert.showAndGoClientScript("恭喜！ 添加帮助信息成功!转到帮助列表", "Article_Manage.aspx?channelID=" + channelId_temp, Page);
                        }
                    }
                    else
                    {
                        alert.showAndGoClientScript("出现异常！添加信息失败！", "Add_Article.aspx?channelID=" + channelId_temp, Page);
                    }
                }
            }
            catch
            {
                // Any exception, including one from AddArticle, shows the same failure message and
                // reloads this page for the same channel.
                alert.showAndGoClientScript("出现异常！添加信息失败！", "Add_Article.aspx?channelID=" + channelId_temp, Page);
            }
        }
    }
}
