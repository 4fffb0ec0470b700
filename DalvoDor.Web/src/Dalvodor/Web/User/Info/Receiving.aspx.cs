/*
 * Lists the signed-in user's saved shipping addresses from the escdress table, 15 per page, and
 * deletes one when asked through the query string. Page_Load reads the page number and handles a
 * delete request by calling DelAction and redirecting back to the referrer. It then builds a uid
 * filter from the userid cookie, which BindData passes to Pager on first load.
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
using DalvoDor;
using System.Data.SqlClient;
namespace DalvoDor.Web.User.Info
{
    public partial class Receiving : DalvoDor.TemplateAction.PageBases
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
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    // A non-numeric page value falls back to 1; zero or negative numbers are kept
                    // as parsed.
                    pageIndexNow = System.Convert.ToInt32(Request.QueryString["page"]);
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
            if (DalvoDor.TemplateAction.Util.GetStringToInt32(DalvoDor.TemplateAction.Util.GetCookie("userid")) > 0)
            {
                username = DalvoDor.TemplateAction.Util.ClearUnSafeString(DalvoDor.TemplateAction.Util.GetDecryptString(DalvoDor.TemplateAction.Util.GetCookie("username")));
            }
            //删除记录
            if (!string.IsNullOrEmpty(Request["dsid"]) && Request["action"] == "del")
            {
                DelAction(Request["dsid"]);
                // Response.Redirect ends the response here, so the listing below is not built on a
                // delete request.
                Response.Redirect(Request.UrlReferrer.ToString());
            }
            strWhere = " uid=" + DalvoDor.TemplateAction.Util.GetStringToInt32(DalvoDor.TemplateAction.Util.GetCookie("userid")) + "";
            if (!Page.IsPostBack)
            {
                BindData(strWhere);
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData(string Where)
        {
            // Any failure in paging or binding is swallowed, leaving ShowPageText empty.
            try
            {
                Pager Pager = new Pager();
                DataSet ds = new DataSet();
                // The arguments are the table, the columns, the key column, a page size of 15, the
                // current page, a flag of 1, and the uid filter built in Page_Load.
                ds = Pager.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "escdress", "*", "id", 15, pageIndexNow, 1, Where);
                orderlist.DataSource = ds;
                orderlist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = Pager.PageText("Receiving.aspx");
                    // With one page or fewer the pager links are hidden.
                    if (Pager.PageCount <= 1)
                    {
                        ShowPageText = string.Empty;
                    }
                }
                else
                {

                    // When no rows come back, the page shows a message that no shipping address
                    // has been added yet.
                    ShowPageText = "您还没有添加收货地址";
                }
            }
            catch
            { }
        }

        //删除方法
        public void DelAction(string _id)
        {
            // The delete matches both the cookie uid and the id, so it only removes a row
            // belonging to the current user. An empty id does nothing, and database errors are
            // swallowed.
            if (!string.IsNullOrEmpty(_id))
            {
                try
                {
                    //执行操作
                    SqlHelper.ExecuteNonQuery("delete from escdress where uid=" +
                        DalvoDor.TemplateAction.Util.GetStringToInt32(DalvoDor.TemplateAction.Util.GetCookie("userid"))
                        + " and id=" + DalvoDor.TemplateAction.Util.GetStringToInt32(_id) + "");
                }
                catch
                {
                }
            }
        }
    }
}
