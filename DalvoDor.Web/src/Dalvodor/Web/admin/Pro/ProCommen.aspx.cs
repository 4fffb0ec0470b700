/*
 * Lists product comments from MT_ProCommen page by page through Pager, toggles a comment's flag
 * between 0 and 1, and deletes comments by id. The page number comes from the "page" query value,
 * defaults to 1, and is held in pageIndexNow for BindData. Deletion is driven by the delid and
 * action=del query values and ends with a redirect back to the referring page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using DalvoDor.BLL;
namespace DalvoDor.Web.admin.Pro
{
    public class ProCommen : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Repeater dlist;

        /// <summary>
        /// Filter passed to the pager; "id&gt;0" keeps every row with a positive id.
        /// </summary>
        public string strWhere = " id>0 ";

        public int pageIndexNow = 1;

        /// <summary>
        /// Holds either the paging HTML or a no-records message, set by BindData for the markup to
        /// output.
        /// </summary>
        public string ShowPageText = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]);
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
            if (!IsPostBack)
            {
                BindData(strWhere);
            }
            // This check runs after the first-load bind, so the list just bound is discarded by
            // the redirect, which reloads the referring page without the deleted row.
            if (!string.IsNullOrEmpty(Request["delid"]) && Request["action"] == "del")
            {
                DelAction(Request["delid"]);
                Response.Redirect(Request.UrlReferrer.ToString());
            }

        }
        public void BindData(string Where)
        {
            try
            {
                Pager pg = new Pager();
                DataSet ds = new DataSet();
                // Requests page pageIndexNow of MT_ProCommen, keyed on id, with all columns and
                // the given filter.
                ds = pg.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_ProCommen",
                    "*", "id", 10, pageIndexNow, 1, Where);
                dlist.DataSource = ds;
                dlist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = pg.PageText("ProCommen.aspx");
                    // A single page needs no pager links, so the text is cleared.
                    if (pg.PageCount <= 1)
                    {
                        ShowPageText = string.Empty;
                    }
                }
                else
                {
                    ShowPageText = "<font style='font-size:14px;'>未找到相关记录</font>";
                }
            }
            catch
            {

            }
        }

        protected void tjbtn_Click(object sender, EventArgs e)
        {
            string strCommandvalue = ((LinkButton)sender).CommandArgument;
            // int.Parse is reached only after Util.IsNumeric accepts the argument; the sender must
            // be a LinkButton whose CommandArgument carries the comment id.
            if (!string.IsNullOrEmpty(strCommandvalue) && Util.IsNumeric(strCommandvalue))
            {
                // The CASE has no ELSE, so a flag that is neither 0 nor 1 becomes NULL.
                SqlHelper.ExecuteNonQuery("update MT_ProCommen set flag=case when flag=0 then 1 when flag=1 then 0 end where  id=" + int.Parse(strCommandvalue) + "");
            }
            // Rebinding after the update lets the list show the new flag in the same postback.
            BindData(strWhere);
        }

        public void DelAction(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "delete from MT_ProCommen where id=" + Util.GetStringToInt32(id), null);
                }
                catch
                { }
            }

        }
    }
}
