/*
 * Admin page that regenerates static HTML files from templates. BinData lists the default
 * templates of the default scheme in indexpagelist, valued by Mo_Type, and each MT_DynamicPage row
 * in pagelist, valued by its id. actionbtn_Click packs both selections into one action query
 * value, with the dynamic ids before a | and the template types after it, and redirects. Page_Load
 * then hides the lists and passes that value to UpdateAction, which writes the chosen fixed pages
 * through CreateHtml and each chosen dynamic page into ~/Dynamic.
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
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
namespace DalvoDor.Web.admin.Templates
{
    public partial class mainpage : PageBase
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // BinData runs even when an action is present, because UpdateAction compares the
                // chosen dynamic ids with pagelist.Items.Count.
                BinData();
                if (!string.IsNullOrEmpty(Request["action"]))
                {
                   
                    // Showing the loading element and hiding the button and both lists leaves only
                    // the progress display while the files are written.
                    loading.Style.Add("display","");
                    actionbtn.Visible = false;
                    indexpagelist.Visible = false;
                    pagelist.Visible = false;
                    UpdateAction(Request["action"]);
                }
            }
        }

        protected void actionbtn_Click(object sender, EventArgs e)
        {
            string pagechecklist = string.Empty;
            // When dynamic pages are checked, the value becomes the dynamic ids, a |, and then the
            // template types. Otherwise it is only the template types, which UpdateAction reads as
            // such.
            if (!string.IsNullOrEmpty(Util.GetCheckBoxListVal(pagelist)))
            {
                pagechecklist = Util.GetCheckBoxListVal(pagelist) + "|" + Util.GetCheckBoxListVal(indexpagelist);
            }
            else
            {
                pagechecklist = Util.GetCheckBoxListVal(indexpagelist);
            }

            // When nothing is checked in either list, an alert asks the user to choose items
            // instead of redirecting.
            if (!string.IsNullOrEmpty(pagechecklist.TrimEnd(',').TrimStart('|')))
            {
                Response.Redirect("mainpage.aspx?action=" + pagechecklist);
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('请选择生成项！');</script>");
            }
        }

        /// <summary>
        /// 绑定静态页面
        /// </summary>
        public void BinData()
        {
            indexpagelist.Items.Clear();
            using (SqlDataReader reader = SqlHelper.ExecuteReader("select Mo_ID,Mo_Name,Mo_Type from MT_templates mo ,MT_TemplateProgramme tp where mo.Mo_Tp=tp.TP_ID  and mo.Mo_IsDefault=1 and tp.TP_IsDefault=1"))
            {
                while (reader.Read())
                {

                    // The item value is Mo_Type, not Mo_ID. UpdateAction searches the selection
                    // for type names such as index or news to decide which pages to build.
                    indexpagelist.Items.Add(new ListItem(reader[1].ToString(), reader[2].ToString()));
                }
            }
            pagelist.Items.Clear();
            using (SqlDataReader reader = SqlHelper.ExecuteReader("select DynamicPage_ID,DynamicPage_Name from MT_DynamicPage"))
            {
                while (reader.Read())
                {

                    pagelist.Items.Add(new ListItem(reader[1].ToString(), reader[0].ToString()));
                }
            }

        }
        protected void close_Click(object sender, EventArgs e)
        {
           
            // Reloading without an action query returns the page to its selection state.
            Response.Redirect("mainpage.aspx");
        }

        public void UpdateAction(string pageList)
        {
            if (!string.IsNullOrEmpty(pageList))
            {
                string pageid = string.Empty;
                string pagedynamicografid = string.Empty;
                // With a |, the part after it is the template list and the part before it is the
                // dynamic ids. Without a |, the whole value is read as template types and no
                // dynamic page is built.
                if (pageList.Contains("|"))
                {
                    pageid = pageList.Split('|')[1].Trim().TrimEnd(',').TrimStart(',');
                    pagedynamicografid = pageList.Split('|')[0];
                }
                else
                {
                    pageid = pageList.Trim().TrimEnd(',').TrimStart(',');
                }


                if (!string.IsNullOrEmpty(pageid) || !string.IsNullOrEmpty(pagedynamicografid))
                {
                    // The checks use Contains on the joined list, so one type name inside another
                    // also matches; for example, selecting only newsinfo builds both news.html and
                    // newsinfo.html.
                    if (pageid.Contains("index"))
                    {
                        // The first argument is the folder under the site root. An empty folder
                        // writes index.html at the root, Login and Reg go into Login/, and the
                        // news pages go into Channel/news/.
                        CreateHtml("", "index");
                    }
                    if (pageid.Contains("Login"))
                    {
                        CreateHtml("Login", "Login");
                    }
                    if (pageid.Contains("Reg"))
                    {
                        CreateHtml("Login", "Reg");
                    }
                    if (pageid.Contains("integral"))
                    {
                        CreateHtml("", "integral");
                    }
                    if (pageid.Contains("brand"))
                    {
                        CreateHtml("", "brand");
                    }
                    if (pageid.Contains("news"))
                    {
                        CreateHtml("Channel/news", "news");
                    }
                    if (pageid.Contains("newsinfo"))
                    {
                        CreateHtml("Channel/news", "newsinfo");
                    }
                    if (!string.IsNullOrEmpty(pagedynamicografid))
                    {
                        // When the number of chosen ids equals the number of list items, for
                        // example 4 of 4, the whole ~/Dynamic folder is emptied first. This also
                        // removes files that the loop below does not rewrite.
                        if (pagedynamicografid.TrimEnd(',').Split(',').Length == pagelist.Items.Count)
                        {
                            Util.DelFilesByDirectory(Server.MapPath("~/Dynamic"));
                        }
                        // Each id is looked up only among rows with flag=1, so a chosen page whose
                        // flag is not 1 produces no file.
                        for (int i = 0; i < pagedynamicografid.Split(',').Length; i++)
                        {
                            using (SqlDataReader rader = SqlHelper.ExecuteReader("select DynamicPage_ID,DynamicPage_Name,Dykindid,DynamicPage_Content,DynamicPage_Date from MT_DynamicPage where flag=1 and DynamicPage_ID=" + Util.GetStringToInt32(pagedynamicografid.Split(',')[i])))
                            {
                                string htmlstr = string.Empty;
                                while (rader.Read())
                                {
                                    // SystemLable.pid is set to the current page id before
                                    // GetResultStr renders that page's stored content.
                                    SystemLable.pid = int.Parse(rader[0].ToString());
                                    GetStringData gsd = new GetStringData();
                                    htmlstr = gsd.GetResultStr(rader[3].ToString());
                                    // The file name is the page date in yyyyMMddmm form, where mm
                                    // is minutes rather than month, followed by the id. The name
                                    // therefore changes whenever the stored date changes.
                                    Util.WriteFileText(Server.MapPath("~/Dynamic/" + Convert.ToDateTime(rader[4]).ToString("yyyyMMddmm") + rader[0].ToString() + ".html"), htmlstr, false);
                                }
                            }

                        }

                    }
                }


                if (!string.IsNullOrEmpty(pagedynamicografid))
                {
                    // After the dynamic pages are written, a script reloads this page with the
                    // dynamic id list as action, encoded for a JavaScript string. That request
                    // finds no |, so it reads the ids as template types, matches none of the fixed
                    // pages, and ends in the completion branch below.
                    Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>location.href='mainpage.aspx?action=" + HttpUtility.JavaScriptStringEncode(pagedynamicografid) + "';</script>");
                }
                else
                {
                    // On completion the close link appears, a success message is shown, and a meta
                    // refresh returns to the plain page after one second.
                    close.Visible = true;
                    updatemsg.Text = "<img src='/admin/images/success.gif' />  网站页面信息更新完成！";
                    Response.Write("<meta http-equiv='refresh' content='1;URL=mainpage.aspx'>");
                }
            }
        }

        protected void updateuserrightinfobtn_Click(object sender, EventArgs e)
        {
            // The current time is written to ~/temp/usergonggaocache.txt, and an alert reports
            // that the update is done.
            Util.WriteFileText(Server.MapPath("~/temp/usergonggaocache.txt"), DateTime.Now.ToString(),false);
            Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('系统提示：更新完毕！');</script>");
        }

        public void CreateHtml(string CreateDir, string fileName)
        {

            GetStringData gsd = new GetStringData();
            if (!string.IsNullOrEmpty(fileName))
            {
                string bottomcopyright = string.Empty;
                // The footer text is appended only when ~/config/myweb.config reads exactly 0; any
                // other content leaves the footer empty.
                if (Util.ReadFileText(Server.MapPath("~/config/myweb.config")) == "0")
                {
                    bottomcopyright="<center style='color:#666666'>Powered By <a href='http://www.shopvendor.example' target='_blank' style='font-size:11px;color:#666666'>ShopSuite B2C 2.5.0</a><br><a href='http://www.shopvendor.example' target='_blank' style='font-size:10px;color:#666666'>2011 Sample Vendor Inc</a></center><br>";
                }
                // The output path is ~/fileName.html, or ~/CreateDir/fileName.html when a folder
                // is given. TemplateDo.GetAnalysisContents(fileName) supplies the body, followed
                // by the optional footer.
                Util.WriteFileText(Server.MapPath("~/" + (string.IsNullOrEmpty(CreateDir) ? "" : CreateDir+"/") + fileName + ".html"), TemplateDo.GetAnalysisContents(fileName) + bottomcopyright, false);
            }




        }

        protected void selectunsome_Click(object sender, EventArgs e)
        {
            // Inverts every item in both lists: checked items become unchecked and unchecked items
            // become checked.
            for (int i = 0; i < pagelist.Items.Count; i++)
            {
                if (!pagelist.Items[i].Selected)
                    pagelist.Items[i].Selected = true;
                else
                    pagelist.Items[i].Selected = false;
            }
            for (int i = 0; i < indexpagelist.Items.Count; i++)
            {
                if (!indexpagelist.Items[i].Selected)
                    indexpagelist.Items[i].Selected = true;
                else
                    indexpagelist.Items[i].Selected = false;
            }
        }

        protected void selectall_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < pagelist.Items.Count; i++)
            {
                pagelist.Items[i].Selected = true;
            }
            for (int i = 0; i < indexpagelist.Items.Count; i++)
            {
                indexpagelist.Items[i].Selected = true;
            }

        }
    }
}
