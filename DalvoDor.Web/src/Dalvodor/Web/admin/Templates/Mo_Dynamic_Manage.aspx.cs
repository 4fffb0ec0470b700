/*
 * Admin list of MT_DynamicPage rows, 20 per page, with two actions driven by the query string on
 * the first load. Giving dyID with delaction=del deletes a page. Giving flg with action writes
 * action's numeric value into that page's flag column and redirects back to the referring page.
 * Both actions run before BindData, so the list shown already reflects the change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.Templates
{
    public class Mo_Dynamic_Manage : PageBase
    {
        protected HtmlForm form1;
        protected Repeater DynamicPage_List;
        /// <summary>
        /// 分页索引
        /// </summary>
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                #region 删除页面
                if (!string.IsNullOrEmpty(Request["dyID"]) && Request["delaction"] == "del")
                {
                    try
                    {
                        // Delete errors are swallowed, and the list is bound as usual.
                        TemplateDo.DelDynamicPage(Request["dyID"]);
                    }
                    catch { }
                }
                #endregion
                #region 设置页面类型
                if (!string.IsNullOrEmpty (Request["flg"]) &&  !string.IsNullOrEmpty(Request["action"]))
                {
                    try
                    {
                        int dyid = Util.GetStringToInt32(Request["flg"]);
                        Pro_Hot(Request["flg"]);
                        // With no referrer, UrlReferrer is null, and the exception is swallowed.
                        // The page then falls through to binding the list.
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
                #endregion
                this.BindData();
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData()
        {
            #region 绑定页数
            if (Request.QueryString["page"] != null)
            {
                // A page value that throws on conversion falls back to page 1.
                try { pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]); }
                catch { pageIndexNow = 1; }
            }
            else
            { pageIndexNow = 1; }
            #endregion
            try
            {
                Pager paging = new Pager();
                // Reads all columns of MT_DynamicPage keyed by DynamicPage_ID, 20 rows for page
                // pageIndexNow.
                DynamicPage_List.DataSource = paging.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_DynamicPage", "*", "DynamicPage_ID", 20, pageIndexNow, 1, "");
                DynamicPage_List.DataBind();
                // The page links point back to this same page.
                ShowPageText = paging.PageText("Mo_Dynamic_Manage.aspx");
            }
            catch { }
        }
        /// <summary>
        /// 是推荐与若推荐
        /// </summary>
        public void Pro_Hot(string _id)
        {
            try
            {
                if (!string.IsNullOrEmpty(_id))
                {
                    // Both values pass through Util.GetStringToInt32, so only integers reach the
                    // SQL text. The flag comes from Request["action"] directly, not from a
                    // parameter.
                    SqlHelper.ExecuteNonQuery("update MT_DynamicPage set  flag=" + Util.GetStringToInt32(Request["action"]) + "where DynamicPage_ID=" + Util.GetStringToInt32(_id));
                }
            }
            catch { }
        }
    }
}
