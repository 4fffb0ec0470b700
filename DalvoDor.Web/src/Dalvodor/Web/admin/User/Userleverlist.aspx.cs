/*
 * Lists MT_grade rows twenty per page, with edit and delete links per row. Delete refuses the
 * grade flagged gradedefault=1. Otherwise it removes the grade and moves that grade's users to the
 * default grade, then rebinds the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using System.Data.SqlClient;

namespace DalvoDor.Web.admin.User
{
    public class Userleverlist : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Repeater msglist;

        public string pagertext = string.Empty;
        /// <summary>
        /// Base filter that matches every grade with a positive id.
        /// </summary>
        private string setwhere = " id>0";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Bind(setwhere);
            }
        }

        public void Bind(string where)
        {
            PageHelper ph = new PageHelper("id", 20, Request["page"]);
            msglist.DataSource = ph.PagerByKey("MT_grade", "*", 1, where);
            msglist.DataBind();
            pagertext = ph.PageHref("?");
        }

        protected void editbtn_Click(object sender, EventArgs e)
        {
            string gid = ((LinkButton)sender).CommandArgument;
            // Only ids accepted by Util.IsNumeric are passed on to the edit page.
            if (!string.IsNullOrEmpty(gid)&&DalvoDor.TemplateAction.Util.IsNumeric(gid))
            {
                Response.Redirect("userlever_modi.aspx?gid=" + gid);
            }
        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            string gid = ((LinkButton)sender).CommandArgument;
            if (!string.IsNullOrEmpty(gid) && DalvoDor.TemplateAction.Util.IsNumeric(gid))
            {
                // count(id) returns an int, so the cast holds. A count above 0 means this id is
                // the default grade, and the handler returns before anything is deleted.
                if ((int)SqlHelper.ExecuteScalar("select count(id) from MT_grade where gradedefault=1 and id=" + int.Parse(gid)) > 0)
                {
                    DalvoDor.Common.alert.showAndGoClientScript("提示！默认等级不能删除！", "Userleverlist.aspx", Page);
                    return;
                }
                SqlHelper.ExecuteNonQuery("delete from MT_grade where id="+int.Parse(gid));
                // Users on the removed grade move to the first grade with gradedefault=1. If none
                // exists, the subquery yields NULL and u_grade becomes NULL. Running after the
                // delete does not affect the subquery, since the removed grade was checked not to
                // be the default.
                SqlHelper.ExecuteNonQuery("update MT_User set u_grade=(select top 1 id from MT_grade where gradedefault=1)  where u_grade=" + int.Parse(gid));
            }
            Bind(setwhere);
        }
    }
}
