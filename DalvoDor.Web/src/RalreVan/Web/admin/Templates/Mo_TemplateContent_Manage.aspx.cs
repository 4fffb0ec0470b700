/*
 * Admin list of template contents in MT_Templates, 20 per page, filtered by the TP_ID, Channel_ID,
 * Type_ID and IsDefault query values. Page_Load reads the page number on every request. It binds
 * on the first load only, and only when TP_ID is given. The copy and delete buttons act on the row
 * ID in the button's CommandArgument and then rebind with the same query filters. Their click
 * handlers run after Page_Load, so they reuse the page number already read.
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
using System.Data.SqlClient;

namespace RalreVan.Web.admin.Templates
{
    public class Mo_TemplateContent_Manage : PageBase
    {
        protected HtmlForm form1;
        protected Repeater Templates_List;
        //分页索引
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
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
            #region 模板列表绑定
            if (!IsPostBack)
            {
                // Without TP_ID the repeater is never bound, so the list is empty.
                if (!string.IsNullOrEmpty(Request["TP_ID"]))
                    this.BindData(Request["TP_ID"], Request["Channel_ID"], Request["Type_ID"], Request["IsDefault"]);
            }
            #endregion
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        /// <param name="_tp_Id"></param>
        /// <param name="_channelId"></param>
        /// <param name="_type"></param>
        /// <param name="_isDefault"></param>
        public void BindData(string _tp_Id, string _channelId, string _type, string _isDefault)
        {
            // Starts with a condition that every positive ID meets, so each filter can be added
            // with a leading "and". For example, _tp_Id "2" and _channelId "5" give " Mo_ID>0 and
            // Mo_Tp=2 and Mo_Channel=5", ordered by Mo_Type.
            string sql = " Mo_ID>0 ";
            string sqlorder = string.Empty;
            if(!string.IsNullOrEmpty(_tp_Id))
            {
                sql += "  and   Mo_Tp=" + Util.GetStringToInt32(_tp_Id);
                // Sorting is by channel when only a package is given. A channel filter overrides
                // this to sort by type. With neither filter, sqlorder stays empty.
                sqlorder = "Mo_Channel";
            }
            if (!string.IsNullOrEmpty(_channelId))
            {
                sql += "  and   Mo_Channel=" + Util.GetStringToInt32(_channelId);
                sqlorder = "Mo_Type";
            }
            
            if (!string.IsNullOrEmpty(_type))
            {
                // The type is the only quoted value, so any single quotes left after
                // ClearUnSafeString are doubled inside the literal.
                sql += "  and   Mo_Type='" + Util.ClearUnSafeString(_type).Replace("'", "''") + "'";
            }
            // Only the exact value "1" adds the filter; any other IsDefault value lists both
            // kinds.
            if (_isDefault == "1")
                sql += "  and   Mo_IsDefault=1";

            DataSelect paging = new DataSelect();
            try
            {
                // Selects the listed columns of MT_Templates keyed by Mo_ID, 20 rows for the
                // current page, with the built condition and sort.
                Templates_List.DataSource = paging.GetData("MT_Templates", pageIndexNow, 20, "Mo_ID,Mo_Name,Mo_Tp,Mo_Channel,Mo_Type,Mo_Content,Mo_IsDefault", "Mo_ID", sql, sqlorder);
                Templates_List.DataBind();
                // The page links carry the four raw query values, so moving between pages keeps
                // the same filters.
                ShowPageText = paging.PageText("?TP_ID=" + Request["TP_ID"] + "&Channel_ID=" + Request["Channel_ID"] + "&Type_ID=" +Request["Type_ID"] + "&IsDefault=" + Request["IsDefault"]);
            }
            catch { }
        }

        #region 模板复制、删除
        protected void copyBTN_OnClick(object sender, EventArgs e)
        {
            // CommandArgument holds the template's Mo_ID, converted to an integer before use.
            string sendId = ((LinkButton)sender).CommandArgument;
            TemplateDo.CopyTemplateContent(Util.GetStringToInt32(sendId));
            // Rebinding with the current filters makes the copied row appear without a new
            // request.
            BindData(Request["TP_ID"], Request["Channel_ID"], Request["Type_ID"], Request["IsDefault"]);
        }
        protected void delBtn_OnClick(object sender, EventArgs e)
        {
            string sendId = ((LinkButton)sender).CommandArgument;
            // Unlike the copy handler's caller chain, no exception is caught here either, so a
            // failing delete surfaces as a page error.
            TemplateDo.DelTemplateContent(Util.GetStringToInt32(sendId));
            BindData(Request["TP_ID"], Request["Channel_ID"], Request["Type_ID"], Request["IsDefault"]);
        } 
        #endregion
    }
}
