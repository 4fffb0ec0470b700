/*
 * Admin list of scrolling ads, shown eight per page from MT_webscrolladlist by id. Each row's edit
 * link redirects to the edit page. Its delete link removes the ad's image files, its
 * MT_webadvscroll rows and its list row, then rebinds. The B query value is carried through both
 * the paging links and the edit redirect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.admin.Ad
{
    public class ads_scroll : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label msg;
        protected Repeater msglist;

        public string pagertext = string.Empty;
        /// <summary>
        /// Base filter; id&gt;0 matches every row with a positive id.
        /// </summary>
        public string strWhere = " id>0";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Bind(strWhere);  
            }
        }
        private void Bind(string Where)
        {
            // The page number is passed straight from the page query value, so PageHelper decides
            // how a missing or non-numeric value is handled.
            PageHelper ph = new PageHelper("id", 8, Request["page"]);
            msglist.DataSource = ph.PagerByKey("MT_webscrolladlist", "*", 1, Where);
            msglist.DataBind();
            pagertext = ph.PageHref("?B=" + Request["B"]);
        }

        protected void editoptionbtn_Click(object sender, EventArgs e)
        {
            string sid = ((LinkButton)sender).CommandArgument;
            if (!string.IsNullOrEmpty(sid))
            {
                Response.Redirect("addads_scroll.aspx?id=" + sid + "&B=" + Request["B"]);
            }
        }

        protected void deloptionbtn_Click(object sender, EventArgs e)
        {
            string sid = ((LinkButton)sender).CommandArgument;
            if (!string.IsNullOrEmpty(sid))
            {
                // int.Parse throws on a non-numeric CommandArgument before any file or row is
                // touched. Files are deleted first because their paths come from the
                // MT_webadvscroll rows that the next statement removes.
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select adpicpath from MT_webadvscroll where adid="+int.Parse(sid)))
                {
                    while (dr.Read())
                    {
                        Util.DelFile(Server.MapPath("~/"+dr[0].ToString()));
                    }
                }
                // Both deletes go in one command batch: the list row by id first, then its detail
                // rows matched by adid.
                SqlHelper.ExecuteNonQuery("delete from MT_webscrolladlist where id=" + int.Parse(sid) + ";delete from MT_webadvscroll where adid=" + int.Parse(sid) + "");
            }
            Bind(strWhere);
        }
    }
}
