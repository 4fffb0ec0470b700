/*
 * Lists keyword rows from MT_prokey, 15 per page, with a keyword search carried in the query
 * string, a single delete through "delid" and a batch delete of the ids in a hidden comma list.
 * The search button only redirects with the keyword URL-encoded, and Page_Load turns that value
 * into a LIKE filter on prokey.
 */
using System; using System.Collections;
using System.Configuration; using System.Data; using System.Linq;
using System.Web; using System.Web.Security; using System.Web.UI; using System.Web.UI.HtmlControls; using System.Web.UI.WebControls; using System.Web.UI.WebControls.WebParts; using System.Xml.Linq; using System.Text;
using System.Data.SqlClient;
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.admin.Score
{
    public class prokeylist : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox keyword;
        protected Button searchBtn;
        protected Repeater prolist;
        protected HtmlInputHidden valuelist;
        protected Button delBtn;

        public string strWhere=" id>0";
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                try { pageIndexNow = TemplateAction.Util.GetStringToInt32(Request.QueryString["page"]); }
                catch { pageIndexNow = 1; }
            }
            else {
                pageIndexNow = 1; }
            // The keyword is decoded and passed through ClearUnSafeString. Any remaining single
            // quote is then doubled so that it stays inside the N'...' literal, turning ab'c into
            // ab''c.
            string skey = TemplateAction.Util.ClearUnSafeString(Server.UrlDecode(Request["keyword"]));
            if (!String.IsNullOrEmpty(skey)) {
                strWhere += " and  prokey like N'%" + skey.Replace("'", "''") +"%' "; }
            // This bind runs on every request, including postbacks. On first load it is repeated
            // after any delete, so the list shown reflects the deletion.
            BindData(strWhere);
            if (!Page.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["delid"]))
                {
                    // The id text is converted to an integer inside Pro_Del, and any failure is
                    // ignored.
                    try { string delid = TemplateAction.Util.ClearUnSafeString(Request["delid"]);
                    Pro_Del(delid); }catch { }
                }
                BindData(strWhere);
            }
        }

        public void Pro_Del(string _id)
        {
            try
            {
                if (!string.IsNullOrEmpty(_id))
                {
                    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "delete from MT_prokey where id=" + TemplateAction.Util.GetStringToInt32(_id), null);
                }
            }
            catch
            {
            }
        }

        //批量删除商品
        public void delBtn_OnClick(object sender, EventArgs e)
        {
            try
            {
                string valuearr = valuelist.Value;
                string valuestr = valuearr.TrimEnd(',');
                string[] strarr = valuestr.Split(',');
                foreach (string str in strarr)
                {
                    // Deletes one row per id in the hidden list; the redirect to the referrer
                    // reloads the list with the same keyword.
                    SqlHelper.ExecuteNonQuery("delete from MT_prokey where id=" + TemplateAction.Util.GetStringToInt32(str));
                }
                Response.Redirect(Request.UrlReferrer.ToString());
            }
            catch { }
        }

        protected void searchBtn_Click(object sender, EventArgs e)
        {
            
            // The keyword is URL-encoded so that spaces and symbols survive the trip back into
            // Page_Load.
            string url = "prokeylist.aspx?keyword=" + Server.UrlEncode(keyword.Text);
            Response.Redirect(url);
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="Where"></param>
        public void BindData(string Where)
        {
            try
            {
                DBUtility.Pager pager = new DBUtility.Pager();
                DataSet ds = new DataSet();
                // Pages the rows that match Where, 15 per page, with Number passed as the key
                // column.
                ds = pager.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_prokey", "*", "Number", 15, pageIndexNow, 1, Where);
                prolist.DataSource = ds;
                prolist.DataBind();
                int recordCount = Convert.ToInt32(SqlHelper.ExecuteScalar("select count(id) from MT_prokey where "+Where));
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Pager links carry the keyword, so the search stays applied across pages; the
                    // text is cleared when there is only one page.
                    ShowPageText = pager.PageText("prokeylist.aspx?keyword=" + Server.UrlEncode(Request["keyword"]));
                    if (pager.PageCount <= 1)
                    {
                        ShowPageText = string.Empty;
                    }
                }
                else
                {
                    // Shown when the current page has no matching keywords.
                    ShowPageText = "提示，未找到相应的关键词";
                }
            }
            catch { }
        }
    }
}
