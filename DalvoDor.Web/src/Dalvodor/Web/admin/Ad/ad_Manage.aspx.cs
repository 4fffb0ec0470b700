/*
 * Lists MT_Ad rows six per page and deletes one row on request. Page_Load reads ?page and binds
 * the list. When delid is present with action=del, it then calls Ad_Del and binds again. That
 * second BindData replaces the repeater data and ShowPageText from the first, so the page reflects
 * the deletion.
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
namespace DalvoDor.Web.admin.Ad
{
    public class ad_Manage : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlForm form1;
        protected Repeater adlist;
        public string strWhere = "ad_ID>0";
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    // Page number comes from GetStringToInt32 on the raw ?page value.
                    pageIndexNow = DalvoDor.TemplateAction.Util.GetStringToInt32(Request.QueryString["page"]);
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
            if (!Page.IsPostBack)
            {
                // Binding happens before the delete check, so a delete request is bound twice.
                BindData(strWhere);
                //删除记录
                if (!string.IsNullOrEmpty(Request["delid"]) && Request["action"] == "del")
                {
                    try
                    {
                        
                        int id = DalvoDor.TemplateAction.Util.GetStringToInt32(Request["delid"]);
                        Ad_Del(DalvoDor.TemplateAction.Util.GetStringToInt32(Request["delid"]));
                        BindData(strWhere);
                    }
                    catch
                    {
                    }
                }
            }
        }

        //列表绑定
        public void BindData(string Where)
        {
            try
            {
                Pager Pager = new Pager();
                DataSet ds = new DataSet();
                // Six rows per page from MT_Ad, keyed on ad_ID.
                ds = Pager.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Ad", "*", "ad_ID", 6, pageIndexNow, 1, Where);
                adlist.DataSource = ds;
                adlist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Links are kept only when there is more than one page; an empty result gives
                    // a not-found message instead.
                    ShowPageText = Pager.PageText("ad_Manage.aspx");
                    if (Pager.PageCount <= 1)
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
            { }
        }
        public void Ad_Del(int _id)
        {
            try
            {
                // Ids of zero or below run no delete statement.
                if (_id > 0)
                {
                    //删除记录
                    SqlHelper.ExecuteNonQuery("delete from MT_Ad where ad_ID=" + _id + "");
                }
            }
            catch
            {
            }
        }
    }
}
