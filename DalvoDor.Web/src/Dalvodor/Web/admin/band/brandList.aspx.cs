/*
 * Admin list for MT_band rows with keyword search, paging, a recommendation toggle, and single or
 * bulk deletion that also deletes each row's image file. Page_Load builds strWhere from the
 * keyword query value and binds 15 rows per page. On first load, a flag value toggles one row
 * through Pro_Action and a delid value deletes one row through Pro_Del, and the list is then bound
 * again so the change shows. searchBtn_Click moves the typed keyword into the query string, and
 * delBtn_OnClick deletes every ID listed in the hidden valuelist field before redirecting back.
 */
using System;
using System.Data;
using DalvoDor.BLL;
using DalvoDor.Model;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
namespace DalvoDor.Web.admin.band
{
    public partial class brandList : PageBase
    {
        public string strWhere = " ID>0 ";
        public string strs = string.Empty;
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;//分页文本
        protected void Page_Load(object sender, EventArgs e)
        {
            //获取分页参数
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]);
                }
                catch { pageIndexNow = 1; }
            }
            else
            {
                pageIndexNow = 1;
            }
            // The keyword comes from the query string that searchBtn_Click builds, so it is
            // URL-decoded before filtering.
            string keywords = Util.ClearUnSafeString(Server.UrlDecode(Request["keyword"]));
            //查询关键字
            if (!string.IsNullOrEmpty(keywords))
            {
                // Single quotes are doubled for the SQL literal, so O'Neil becomes O''Neil. The N
                // prefix makes the LIKE pattern a Unicode string.
                strWhere += " and  bandName like N'%" + keywords.Replace("'", "''") + "%' ";
            }

            // The list is bound before any flag or delid action runs, and bound again afterwards
            // so the action's result is shown.
            BindData(strWhere);
            if (!Page.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["flag"]))
                {
                    try
                    {
                        string Proid = Request["flag"].ToString();
                        Pro_Action(Proid);
                    }
                    catch { }
                }
                if (!string.IsNullOrEmpty(Request["delid"]))
                {
                    try
                    {
                        string Proid = Request["delid"].ToString();
                        Pro_Del(Proid);
                    }
                    catch { }
                }
                BindData(strWhere);

            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Pro_Del(string _id)
        {
            try
            {
                if (!string.IsNullOrEmpty(_id))
                {


                    // The image path is read before the row is deleted, because it cannot be
                    // looked up afterwards. Each stored path is resolved relative to the site
                    // root.
                    using (SqlDataReader dr = SqlHelper.ExecuteReader("select picUrl from MT_band where ID=" + Util.GetStringToInt32(_id)))
                    {
                        while (dr.Read())
                        {
                            Util.DelFile(Server.MapPath("~/" + dr[0].ToString()));
                        }
                    }
                    SqlHelper.ExecuteNonQuery("delete from MT_band where ID=" + Util.GetStringToInt32(_id));

                }
            }
            catch { }
        }
        /// <summary>
        /// 搜索事件
        /// </summary>
        protected void searchBtn_Click(object sender, EventArgs e)
        {

            string sUrl = "brandList.aspx?keyword=" + Server.UrlEncode(keyword.Text);
            Response.Redirect(sUrl);
        }
        public void BindData(string Where)
        {

            try
            {
                Pager page = new Pager();
                DataSet ds = new DataSet();
                // MT_band rows are paged 15 at a time and keyed by ID.
                ds = page.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_band", "*", "ID", 15, pageIndexNow, 1, Where);
                prolist.DataSource = ds;
                prolist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The keyword is put back into the pager links so that moving between pages
                    // keeps the search.
                    ShowPageText = page.PageText("brandList.aspx?keyword=" + Server.UrlEncode(Request["keyword"]));//输出分页html(依次为:页面,跳转页码,参数)
                    if (!(page.PageCount > 1)) ShowPageText = string.Empty;//判断一页时不显示分页文本
                }
                else
                {
                    // The empty-result message goes into strs, not ShowPageText.
                    strs = "<font style='font-size:14px;'>未找到相关记录</font>";
                }
            }
            catch { }
        }
        /// <summary>
        ///推荐
        /// </summary>
        public void Pro_Action(string _id)
        {

            try
            {
                int flag = 0;
                int flag1 = 0;
                if (!string.IsNullOrEmpty(_id))
                {
                    // Convert.ToInt32 turns a missing row's null flag into 0.
                    flag = Convert.ToInt32(SqlHelper.ExecuteScalar("select flag from MT_band where ID=" + Util.GetStringToInt32(_id)));
                    if (flag == 0)
                    {
                        // Flag 0 becomes 1, and any other value becomes 0, so repeated calls
                        // switch the recommendation on and off.
                        flag1 = 1;
                    }
                    else
                    {
                        flag1 = 0;
                    }
                    SqlHelper.ExecuteNonQuery("update MT_band set flag=" + flag1 + "where ID=" + Util.GetStringToInt32(_id));

                }
            }
            catch { }
        }
        public string flagplay(string falg)
        {
            string f = string.Empty;
            // Only a flag of 1 is shown as recommended; any other value, including text that is
            // not a number, is shown as not recommended.
            if (Util.GetStringToInt32(falg) == 1)
            {
                f = "<font style='color:red;font-size:12px'>推荐</font>";
            }
            else
            {
                f = "<font style='font-size:12px'>未推荐</font>";

            }
            return f;
        }
        #region 删除
        /// <summary>
        /// 删除事件
        /// </summary>
        public void delBtn_OnClick(object sender, EventArgs e)
        {
            try
            {
                string td = valuelist.Value;


                string ti;
                SqlDataReader dr;
                // The trailing comma is trimmed before splitting, so "3,7,9," gives the three IDs
                // 3, 7 and 9.
                string[] ids = td.TrimEnd(',').Split(',');

                for (int i = 0; i < ids.Length; i++)
                {
                    ti = ids[i];
                    dr = SqlHelper.ExecuteReader("select picUrl from MT_band where ID=" + Util.GetStringToInt32(ti));
                    try
                    {
                        while (dr.Read())
                        {
                            Util.DelFile(Server.MapPath("~/" + dr[0].ToString()));
                        }
                    }
                    finally
                    {
                        // Each reader is disposed before that row's delete and before the next ID
                        // is read, whether or not reading the path failed.
                        if (dr != null) dr.Dispose();
                    }
                    SqlHelper.ExecuteNonQuery("delete from MT_band where ID=" + Util.GetStringToInt32(ti));


                }
                // After every listed row is removed, the admin returns to the referring page,
                // which binds the list again.
                Response.Redirect(Request.UrlReferrer.ToString());
            }
            catch { }

        }
        #endregion
    }
}
