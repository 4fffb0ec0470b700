/*
 * Adds a category to the channel named by the "channelID" query value. Page_Load keeps that id,
 * picks a display name for channels 3 and 4, and counts top-level ordered classes when the id is
 * "5". On the first request it fills the navigation bar, the channel name box and the parent
 * drop-down. ClassAddBtn_Click trims the description, calls AddChannelClass with the selected
 * parent and order 0, then alerts and returns to Channel_Class_Manage.aspx for the same channel.
 * Exceptions in the binding and add steps are swallowed.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
using DalvoDor.BLL;
using DalvoDor.Common;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.Class
{
    public class Channel_Class_Add : PageBase 
    {
        protected HtmlForm form1;
        protected TextBox ChannelID_Text;
        protected DropDownList ParentID_List;
        protected TextBox ClassName_Text;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox ClassDes_Text;
        protected Button ClassAddBtn;

        /// <summary>
        /// HTML navigation text from ChannelNavigation. It is filled only by BindAddInfo on the
        /// first request, so it is empty on postbacks.
        /// </summary>
        public string channelBar=string.Empty ;

        public string classname = string.Empty;


        /// <summary>
        /// The raw query value. It stays empty when the parameter is missing and is reused in the
        /// redirect URLs after adding.
        /// </summary>
        private string channelID = string.Empty;

        /// <summary>
        /// Set only when channelID is exactly the string "5". A value like "05" matches the integer
        /// checks above but not this string comparison.
        /// </summary>
        int pass = 0;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!string.IsNullOrEmpty(Request["channelID"]))
            {
                channelID = Request["channelID"].ToString();
                if (Util.GetStringToInt32(channelID) == 3)
                {
                    classname = "新闻";
                }
                else if (Util.GetStringToInt32(channelID) == 4)
                {
                    classname = "帮助中心";
                }
            }
            else
            {
                // A missing channelID only registers an alert; the rest of Page_Load still runs
                // with an empty id.
                Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('提示，提供的频道ID有误！')</script>");
            }





            if (channelID=="5")
	        {
               pass= int.Parse(SqlHelper.ExecuteScalar("select count(Class_ID) from Class where Channel_ID=5 and Parent_ID=0 and mt_order>0").ToString());
	        }

            // Binding only on the first request keeps the user's drop-down choice intact when the
            // add button posts back.
            if (!Page.IsPostBack)
            {
                BindAddInfo(channelID);


            }
        
        }

        /// <summary>
        /// 填充表单
        /// </summary>
        /// <param name="channelId">频道ID</param>
        public void BindAddInfo(string channelId)
        {
            try
            {
                MT_Channel inforChanel = new MT_Channel();

                channelBar = inforChanel.ChannelNavigation(channelId, "class");

                // The id is converted to an integer before being placed in the SQL text. Because
                // the steps share one catch, a failure here also skips the drop-down binding.
                ChannelID_Text.Text = SqlHelper.ExecuteScalar("SELECT MT_Name FROM MT_InforChannel where MT_ID=" + Util.GetStringToInt32(channelId)).ToString();

                BindDropDownList(channelId, ParentID_List);
            }
            catch { }
        }


        /// <summary>
        /// 绑定所属类别的下拉列表
        /// </summary>
        /// <param name="channelId"></param>
        /// <param name="dlist"></param>
        public void BindDropDownList(string channelId, DropDownList dlist)
        {
            try
            {
                // The reader from one MT_ChannelClass instance is handed to the binding method of
                // a second instance, which fills dlist from it.
                SqlDataReader dr = new MT_ChannelClass().SelectChannelClass_Readerlist(channelId);
                MT_ChannelClass classInfo = new MT_ChannelClass();
                classInfo.BindDropDownList_Class(channelId, dlist, dr);
            }
            catch { }
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ClassAddBtn_Click(object sender, EventArgs e)
        {
            // New categories are always added with order 0 from this page.
            int class_Order = 0;

            bool _isparent = true;

            try
            {
                MT_ChannelClass classInfo = new MT_ChannelClass();
                string className = ClassName_Text.Text.ToString();

                // The description is passed through InputText over its full length, then cut to
                // 800 characters by GetSomeString.
                string className_des = Util.GetSomeString(WebUtility.InputText(ClassDes_Text.Text.ToString(), ClassDes_Text.Text.ToString().Length), 800);

                // SelectedIndex is -1 when no item is selected, for example when the list was left
                // empty by a failed binding.
                if (ParentID_List.SelectedIndex != -1)
                {
                    int Flag = classInfo.AddChannelClass(className, Util.GetStringToInt32(ParentID_List.SelectedValue.ToString()), className_des, Util.GetStringToInt32(channelID), class_Order);
                    // AddChannelClass returning 0 means failure; any other value counts as
                    // success.
                    if (Flag != 0)
                    {
                        alert.showAndGoClientScript("添加类别成功！", "Channel_Class_Manage.aspx?channelID=" + channelID, this.Page);
                    }
                    else
                    {
                        alert.showAndGoClientScript("发生异常！添加类别失败！", "Channel_Class_Manage.aspx?channelID=" + channelID, this.Page);

                    }


                }
                else
                {

                    // channelID is JavaScript-encoded so that quotes in the query value cannot end
                    // the string literal in the inline redirect.
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('操作失败！请选择所属的类别！');location.href='Channel_Class_Manage.aspx?channelID=" + HttpUtility.JavaScriptStringEncode(channelID) + "'</script>");

                }



            }
            catch { }
        }
    }
}
