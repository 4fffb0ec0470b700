/*
 * Manages product types in MT_type: a paged list of 20 per page, a single delete through query
 * values and a batch delete of the ids in a hidden comma list. Each delete also removes the
 * MT_butes rows whose typeid matches the type. The helper methods format names and resolve
 * standard names and attribute names for the bound rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;


namespace DalvoDor.Web.admin.Pro
{
    public class Pro_type : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Repeater articles;
        protected HtmlInputHidden valuelist;
        protected Button delBtn;

        public string channelID = string.Empty;
        public string classID = string.Empty;
        public string channelBar = string.Empty;
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;
        public string action = string.Empty;
        public string caseName = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The page number falls back to 1 when "page" is missing or its conversion throws.
            if (Request.QueryString["page"] != null)
            {
                try { pageIndexNow = TemplateAction.Util.GetStringToInt32(Request.QueryString["page"]); }
                catch { pageIndexNow = 1; }
            }
            else {
                pageIndexNow = 1; }
            if (!Page.IsPostBack)
            {
                // The list is bound before the delete request is handled, so a row deleted on this
                // request still appears in this response; only the alert reports the result.
                InitBindData();
                if (!string.IsNullOrEmpty(Request["articleId"])&&Request["actionDel"] == "del")
                {
                    try
                    {
                        int articleId=TemplateAction.Util.GetStringToInt32(Request["articleId"]);
                        Action_Articles(Request["articleId"]);
                    }
                    catch { }
                }
            }
            
        }
        /// <summary>
        /// For example, "Shirt" and "S" give "Shirt(S)", and an empty second value returns the name
        /// alone.
        /// </summary>
        public string getname(string name,string names)
        {
            if (!string.IsNullOrEmpty(names))
            {
                return name + "(" + names + ")";
            }
            return name;
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public void InitBindData()
        {
            try
            {
                DBUtility.Pager pager = new DBUtility.Pager();
                string where = string.Empty;
                DataSet ds = new DataSet();
                // The where clause is empty, so all types are paged, 20 per page, with id passed
                // as the key column.
                ds = pager.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_type", "*", "id", 20, pageIndexNow, 1, where);
                articles.DataSource = ds;
                articles.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Pager links start with "?", so they stay on the current page.
                    ShowPageText = pager.PageText("?");
                    if (pager.PageCount <= 1)
                    {
                        ShowPageText = string.Empty;
                    }
                }
                else
                {
                    ShowPageText= "<font style='font-size:14px;'>未找到相关记录</font>";
                }
            }
            catch { }
        }

        /// <summary>
        /// Turns a comma list of standard ids into their names. For example, "3, 7" becomes the
        /// integers 3 and 7, the query uses "in (3,7)", and the names are joined with commas in the
        /// order the database returns them. An empty input returns an empty string.
        /// </summary>
        public string SpaceVal(string str)
        {
            string value = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                string[] ids = str.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    // Each piece is trimmed and turned into an integer and back, so only numbers
                    // reach the IN list.
                    ids[i] = Util.GetStringToInt32(ids[i].Trim()).ToString();
                }
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select standardname from MT_standard where id in (" + string.Join(",", ids) + ")"))
                {
                    while (dr.Read())
                    {
                        value += dr[0].ToString() + ",";
                    }
                }
            }
            return value.TrimEnd(',');
        }

        /// <summary>
        /// Joins with commas the names of every MT_butes row whose typeid matches, and returns an
        /// empty string when none exist.
        /// </summary>
        public string Spaceback(string str)
        {
            string value = string.Empty;
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select butesname from MT_butes where typeid=" + Util.GetStringToInt32(str) + ""))
            {
                while (dr.Read())
                {
                    value += dr[0].ToString() + ",";
                }
            }
            // Trimming the trailing comma turns "a,b," into "a,b".
            return value.TrimEnd(',');
        }
        /// <summary>
        /// Builds a link to the news detail page that shows the full text as its tooltip and a
        /// shortened text as the link. "..." is appended even when the text is shorter than the cut
        /// length.
        /// </summary>
        public string CutString(string str, string id)
        {
            string abc = string.Empty;
            abc = "<a style=\"margin-left:10px;\" target='_blank' href='/Channel/news/newsinfo.html?arid=" + Util.GetStringToInt32(id) + "' title='" + str + "'>" + Util.GetSomeString(str, 10) + "...</a>";
            return abc;
        }

        //批量删除动作
        public void delBtn_OnClick(object sender, EventArgs e)
        {
            try
            {
                // The hidden field holds ids such as "4,9,"; the trailing comma is removed before
                // splitting.
                string valuearr = valuelist.Value;
                string valuestr = valuearr.TrimEnd(',');
                string[] strarr = valuestr.Split(',');
                foreach (string str in strarr)
                {
                    // Each type is deleted together with its attribute rows, one pair of
                    // statements per id; the redirect reloads the list.
                    SqlHelper.ExecuteNonQuery("delete from MT_type where id=" + TemplateAction.Util.GetStringToInt32(str));
                    SqlHelper.ExecuteNonQuery("delete from MT_butes where typeid=" + TemplateAction.Util.GetStringToInt32(str));
                }
                Response.Redirect(Request.UrlReferrer.ToString());
            }
            catch { }
        }

        //删除动作
        public void Action_Articles(string articleId)
        {
            try
            {
                if (!string.IsNullOrEmpty(articleId))
                {
                    // Attribute rows are removed only when a type row was actually deleted. Both
                    // alerts register under the same key "dokey", so at most one of them is
                    // emitted.
                    if (SqlHelper.ExecuteNonQuery("delete from MT_type where id=" + TemplateAction.Util.GetStringToInt32(articleId)) > 0)
                    {
                        SqlHelper.ExecuteNonQuery("delete from MT_butes where typeid=" + TemplateAction.Util.GetStringToInt32(articleId));
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('删除成功！ ')</script>");
                    }
                    else
                    {
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('出现异常！删除失败！')</script>");
                    }
                }
            }
            catch
            {
            }
        }
    }
}
