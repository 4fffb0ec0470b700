/*
 * Lists the signed-in user's favourites and lets the user delete one. Page_Load reads the page
 * number, handles a delete request by removing the row and redirecting back, then builds the uid
 * filter from the userid cookie. On first load it binds the repeater through BindData.
 * ShowPageText carries either the pager links or an empty-list message to the markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.User.Favourite
{
    public partial class MyFavourite : PageBases
    {
        protected HtmlForm Form1;
        protected userhead head;
        protected userLift lefts;
        protected Repeater orderlist;
        protected DalvoDor.Web.controls.allBottom allBottom1;

        public string strWhere = string.Empty;
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;
        public string username = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or non-numeric page value falls back to page 1. A zero or negative number
            // is passed on unchanged.
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    pageIndexNow = Convert.ToInt32(Request.QueryString["page"]);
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
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
            }
            //删除
            if (!String.IsNullOrEmpty(Request["id"]) && Request["action"] == "del")
            {
                DelAction(Request["id"]);
                // Response.Redirect ends this request, so the list is rebuilt on the next request
                // to the referring page or to MyFavourite.aspx.
                Response.Redirect(Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : "MyFavourite.aspx");
            }
            // The filter uses the userid cookie parsed as an integer, so only that user's rows are
            // listed.
            strWhere = " uid=" + Util.GetStringToInt32(Util.GetCookie("userid"));
            if (!Page.IsPostBack)
            {
                BindData(strWhere);
            }

        }
        public void BindData(string Where)
        {
            // Any failure leaves the repeater unbound and ShowPageText unchanged, because the
            // catch is empty.
            try
            {
                Pager p = new Pager();
                DataSet ds = new DataSet();
                // Fetches the current page of MT_Fav rows matching Where.
                ds = p.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Fav", "*", "id", 15, pageIndexNow, 1, Where);
                orderlist.DataSource = ds;
                orderlist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = p.PageText("MyFavourite.aspx");
                    // The pager links are cleared when all rows fit on one page.
                    if (!(p.PageCount > 1))
                    {
                        ShowPageText = string.Empty;
                    }
                }
                else
                {
                    ShowPageText = "<font style='font-size:14px;'>你还未收藏任何商品</font>";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the product link for a list row. A null or empty id gives an empty string.
        /// </summary>
        public string GetPath(string id)
        {
            string url = string.Empty;
            if (!String.IsNullOrEmpty(id))
            {
                url = "/Product/ProInfo.aspx?id=" + id;
            }
            return url;
        }
        /// <summary>
        /// The delete matches on both the cookie's user id and the parsed row id, so an id that
        /// belongs to another user removes nothing. Errors are caught and ignored.
        /// </summary>
        public void DelAction(string _id)
        {
            if (!String.IsNullOrEmpty(_id))
            {
                userid = Util.GetStringToInt32(Util.GetCookie("userid"));
                try
                {
                     SqlHelper.ExecuteNonQuery("delete from MT_Fav where uid="+userid+" and id="+Util.GetStringToInt32(_id));

                }
                catch
                {
                }
            }
        }
    }
}
