/*
 * Header user control. On first load it reads site info and the text of a class list file, and
 * sums the cart quantities from the cart cookie into temp. It then builds a breadcrumb fragment in
 * classname from the classid, helpid or adclassid query values. getkay builds links for the first
 * four MT_prokey entries ordered by Number when it is called. The public fields hold these values
 * for display.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
namespace DalvoDor.Web.controls
{
    public class allHead : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string classname = string.Empty;
                BindData();
                temp = getnum();
                // A top-level class (Parent_ID 0) links to itself. Otherwise the link goes to its
                // parent class, found by a nested query. Names are cut to 10 characters with
                // Util.GetSomeString.
                if (Util.GetStringToInt32(Request.QueryString["classid"]) > 0)
                {
                    using (SqlDataReader readerclassname = SqlHelper.ExecuteReader("select top 1 Class_ID,Parent_ID,Class_Name from MT_Proclass where Class_ID=" + Util.GetStringToInt32(Request.QueryString["classid"])))
                    {
                        while (readerclassname.Read())
                        {
                            if (Util.GetStringToInt32(readerclassname[1].ToString()) == 0)
                            {
                                classname = "<a style='color:#ffffff' href='/Product/Pro.aspx?classid=" + readerclassname[0].ToString() + "'>" + Util.GetSomeString(readerclassname[2].ToString(), 10) + "</a>";
                            }
                            else
                            {
                                using (SqlDataReader readerclassname1 = SqlHelper.ExecuteReader("select top 1 Class_ID,Parent_ID,Class_Name from MT_Proclass where Class_ID=" + readerclassname[1].ToString()))
                                {
                                    while (readerclassname1.Read())
                                    {
                                        classname = "<a style='color:#ffffff' href='/Product/Pro.aspx?classid=" + readerclassname1[0].ToString() + "'>" + Util.GetSomeString(readerclassname1[2].ToString(), 10) + "</a>";
                                    }
                                }
                            }
                        }
                    }
                    // When no class row matches, the local classname stays empty, but the wrapper
                    // divs are still written.
                    this.classname = "<div  style=\"color:#D0D0D0;float:left;height:28px;margin-left:3px;overflow:hidden;width:1px;\"></div> <div  id=\"ewer\" class=\"nav_homesa\">&nbsp;" + classname + "&nbsp;</div><div class=\"nav_l\"></div>";
                }

                //帮助中ID
                if (!string.IsNullOrEmpty(Request.QueryString["helpid"]))
                {
                    classname = "<a style='color:#ffffff' href='/Channel/help/info.aspx?helpid=" + Util.GetStringToInt32(Request.QueryString["helpid"]) + "'>帮助中心</a>";
                    this.classname = "<div  style=\"color:#D0D0D0;float:left;height:28px;margin-left:3px;overflow:hidden;width:1px;\"></div> <div  id=\"ewer\" class=\"nav_homesa\">&nbsp;" + classname + "&nbsp;</div><div class=\"nav_l\"></div>";
                }
                //导航页
                if (!string.IsNullOrEmpty(Request.QueryString["adclassid"]))
                {
                    classname = "<a style='color:#ffffff' href='/Channel/about/info.aspx?adclassid=" + Util.GetStringToInt32(Request.QueryString["adclassid"]) + "'>关于我们</a>";
                    this.classname = "<div  style=\"color:#D0D0D0;float:left;height:28px;margin-left:3px;overflow:hidden;width:1px;\"></div> <div  id=\"ewer\" class=\"nav_homesa\">&nbsp;" + classname + "&nbsp;</div><div class=\"nav_l\"></div>";
                }
            }
        }
        //数据约束
        public void BindData()
        {
            SystemLable.GetSysInfo();
            // classlist is the raw text of ~/temp/proclasslist.txt, read again on every first
            // load.
            classlist = Util.ReadFileText(Server.MapPath("~/temp/proclasslist.txt"));
            webname = SystemLable.WebName;
            webDir = SystemLable.WebDir;
        }
        //获取热搜词
        public string getkay()
        {
            StringBuilder str = new StringBuilder();
            using (SqlDataReader readerprokey = SqlHelper.ExecuteReader("select top 4 id,prokey from MT_prokey where  id>0 order by Number "))
            {
                while (readerprokey.Read())
                {
                    // The stored keyword is used as both the title and the keywords value, and the
                    // visible text is shortened to 4 characters.
                    str.Append("<a title='" + readerprokey[1].ToString() + "' href='/Product/Pro.aspx?keywords=" + readerprokey[1].ToString() + " '>" + Util.GetSomeString(readerprokey[1].ToString(), 4) + "</a>");
                }
            }
            return str.ToString();
        }
        /// <summary>
        /// 获得购物车数量
        /// </summary>
        /// <returns></returns>
        public int getnum()
        {
            int xg = 0;
            // The cookie's presence is checked with GetCookie, and its entries are read from
            // Util.GetDecryptCookie("cart"). Entries are split on '&', and the second comma field
            // of each is a quantity; "12,2&15,3" gives 5. An entry without a comma throws.
            if (!string.IsNullOrEmpty(Util.GetCookie("cart")))
            {
                string[] newst = Util.GetDecryptCookie("cart").Split('&');
                for (int i = 0; i < newst.Length; i++)
                {
                    string temrunner = newst[i];
                    xg = xg + Util.GetStringToInt32(temrunner.Split(',')[1]);
                }
            }
            return xg;
        }
        public int temp = 0;
        public string webname = string.Empty;
        public string webDir = string.Empty;
        /// <summary>
        /// The default is just the nav_l divider, which stays when no query value replaces it.
        /// </summary>
        public string classname = "<div class=\"nav_l\"></div>";
        public string classlist = string.Empty;
    }
}
