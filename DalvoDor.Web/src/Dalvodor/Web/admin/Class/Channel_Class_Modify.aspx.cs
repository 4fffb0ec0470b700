/*
 * Edits the name and description of one channel class selected by the Class_ID query value.
 * Page_Load looks up the class's channel on every request, because the success redirect needs it,
 * and on the first GET BindClass fills the form from MT_ChannelClass along with the channel name,
 * navigation bar, parent name and depth. modiBtn_Click saves through UpdateChannelClassDetail and
 * then rebinds from the database.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using DalvoDor.Common;

namespace DalvoDor.Web.admin.Class
{
    public partial class Channel_Class_Modify : DalvoDor.TemplateAction.PageBase
    {
        /// <summary>
        /// channelBar holds the navigation text that BindClass builds from the class's channel.
        /// </summary>
        public String channelBar = String.Empty;
        public String ClassID = String.Empty;
        public String classname = String.Empty;//栏目中文名称
        public int channelID = 0;//栏目ID

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["Class_ID"] != null)
            {
                ClassID = Request["Class_ID"].ToString();
                channelID = Convert.ToInt32(SqlHelper.ExecuteScalar("select top 1 Channel_ID from Class where Class_ID=" + Util.GetStringToInt32(ClassID)));
                // Only channels 3 and 4 get a label; classname stays empty for any other channel.
                if (channelID == 3)
                {
                    classname = "新闻";
                }
                else if (channelID == 4)
                {
                    classname = "帮助中心";
                }
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('对不起！参数传递错误！')</script>");
            }

            if (!Page.IsPostBack)
            {
                BindClass(ClassID);
            }
        }
        //绑定栏目类别信息
        public void BindClass(String Class_ID)
        {
            MT_ChannelClass mt_cc = new MT_ChannelClass();
            TBClass tc = mt_cc.GetSingleClassInfo(Class_ID);
            BLL.MT_Channel mycc = new BLL.MT_Channel();
            string sqlstr = "Select MT_Name from MT_InforChannel where MT_ID=" + tc.Channel_ID;
            string channame = SqlHelper.ExecuteScalar(sqlstr).ToString();
            Class_Channel.Text = channame;
            channelBar = mycc.ChannelNavigation(tc.Channel_ID.ToString(), "class");

            // Parent_ID 0 marks a top-level class; otherwise the parent's own row is loaded only
            // to get its name.
            if (tc.Parent_ID.ToString().Equals("0"))
            {
                Class_Kind.Text = "顶级栏目";
            }
            else
            {
                Class_Kind.Text = mt_cc.GetSingleClassInfo(tc.Parent_ID.ToString()).Class_Name.ToString();//栏目类别
            }

            Class_Name.Text = tc.Class_Name.ToString();
            Class_Des.Text = tc.Class_Des.ToString();
            Parent_ID.Text = tc.Parent_ID.ToString();
            Class_Id.Text = tc.Class_ID.ToString();
            // The label text carries HTML; for example, depth 2 renders as a bold red 2 inside the
            // sentence.
            Class_Depth.Text = "该类别属于第:<b><font color='red'>" + tc.Class_Depth.ToString() + "</font></b>级类别";
        }

        protected void modiBtn_Click(object sender, EventArgs e)
        {
            //修改子栏目信息
            string class_Name = Class_Name.Text.ToString();
            // The description goes through InputText with its own length as the limit, then
            // GetSomeString cuts it to 800 characters.
            string class_Des = Util.GetSomeString(WebUtility.InputText(Class_Des.Text.ToString(), Class_Des.Text.ToString().Length), 800);//限制在800个字符以内
            string parent_ID = WebUtility.InputText(Parent_ID.Text.ToString(), Parent_ID.Text.ToString().Length);
            string class_ID = WebUtility.InputText(Class_Id.Text.ToString(), Class_Id.Text.ToString().Length);

            // Only the name and the two id boxes are checked for emptiness; the update uses only
            // class_ID, class_Name and class_Des, so the parent is not changed here.
            if (!class_Name.Equals("") && !parent_ID.Equals("") && !class_ID.Equals(""))
            {
                MT_ChannelClass mt_cc = new MT_ChannelClass();
                // A return of 0 means success here, and the script then sends the browser to the
                // class list for channelID.
                if (mt_cc.UpdateChannelClassDetail(class_ID, class_Name, class_Des) == 0)
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('修改成功!');location.href='Channel_Class_Manage.aspx?channelID=" + channelID + "';</script>");
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('修改失败!')</script>");
                }
            }
            // Rebinding uses ClassID from the query string rather than the id box, and it runs
            // whether or not the save happened, so the form shows what is stored.
            BindClass(ClassID);
        }
    }
}
