/*
 * Pages data in two ways. PageSelect asks SQL Server for one page, counting the matching rows and
 * skipping earlier pages by key with NOT IN, while GetPagedTable cuts one page out of a DataTable
 * already in memory. Both of them, and PageHrefByDataTable, store the record count and pass the
 * requested page through SetPage, which works out the page count and clamps the page. PageText
 * builds the navigation bar from that shared state, so it must run after one of them on the same
 * instance.
 */
using System;
using System.Data;
using System.Text;
using System.Web;

namespace DalvoDor.DBUtility
{
    /// <summary>
    /// 分页：按主键取出一页记录（TOP 与 NOT IN），或从已取出的表中截取一页，并输出分页链接。
    /// </summary>
    public class Pager
    {
        private string key = string.Empty;
        private int pageSize = 10;
        private int pageIndex = 1;
        private int recordCount;
        private int pageCount;

        public Pager()
        {
        }

        /// <summary>
        /// key: 主键列；pageSize: 每页条数；page: 页码（请求中的文本，非数字时为第一页）
        /// </summary>
        public Pager(string key, int pageSize, string page)
        {
            this.key = key;
            this.pageSize = pageSize;
            // A missing, non-numeric, zero or negative page becomes 1; a page past the end is
            // clamped later in SetPage.
            this.pageIndex = ParsePage(page);
        }

        /// <summary>
        /// 总页数（由 PageSelect、GetPagedTable 或 PageHrefByDataTable 算出）
        /// </summary>
        public int PageCount
        {
            get { return pageCount; }
        }

        /// <summary>
        /// 主键列
        /// </summary>
        internal string Key
        {
            get { return key; }
        }

        /// <summary>
        /// 每页条数
        /// </summary>
        internal int PageSize
        {
            get { return pageSize; }
        }

        /// <summary>
        /// 当前页码（按总页数修正后）
        /// </summary>
        internal int PageIndex
        {
            get { return pageIndex; }
        }

        /// <summary>
        /// 取出一页记录。orderType 为 0 时按 key 升序，否则降序；where 为空时不加条件。
        /// </summary>
        public DataSet PageSelect(string connectionString, string table, string fields, string key, int pageSize, int pageIndex, int orderType, string where)
        {
            this.key = key;
            this.pageSize = pageSize;
            // Wrapping the condition in parentheses keeps an OR inside it grouped once " and " is
            // added after it, e.g. "(a=1 or b=2) and ...".
            string filter = string.IsNullOrEmpty(where) || where.Trim().Length == 0 ? string.Empty : "(" + where + ")";
            string whereText = filter.Length == 0 ? string.Empty : " where " + filter;

            recordCount = Convert.ToInt32(SqlHelper.ExecuteScalar(connectionString, CommandType.Text, "select count(*) from " + table + whereText));
            SetPage(pageIndex);

            string order = " order by " + key + (orderType == 0 ? " asc" : " desc");
            string sql;
            // Page 1 needs no exclusion, and it is also the page used when there are no records,
            // since SetPage then leaves pageIndex at 1.
            if (this.pageIndex == 1)
            {
                sql = "select top " + pageSize + " " + fields + " from " + table + whereText + order;
            }
            else
            {
                // Later pages take the first pageSize rows whose keys are not among those of all
                // earlier pages in the same order; e.g. pageSize 20 and page 3 exclude the top 40
                // keys. The key must be unique for this to skip exactly those rows.
                sql = "select top " + pageSize + " " + fields + " from " + table
                    + " where " + (filter.Length == 0 ? string.Empty : filter + " and ")
                    + key + " not in (select top " + (pageSize * (this.pageIndex - 1)) + " " + key + " from " + table + whereText + order + ")"
                    + order;
            }
            return SqlHelper.ExecuteDataSet(connectionString, CommandType.Text, sql);
        }

        /// <summary>
        /// 从整张表中截取第 pageIndex 页（每页 pageSize 条）
        /// </summary>
        public DataTable GetPagedTable(DataTable dt, int pageIndex, int pageSize)
        {
            this.pageSize = pageSize;
            recordCount = dt.Rows.Count;
            SetPage(pageIndex);

            // Clone copies the columns only, and ImportRow then copies each row of the page; e.g.
            // 45 rows, pageSize 20 and page 3 give rows 40 to 44.
            DataTable page = dt.Clone();
            int start = (this.pageIndex - 1) * pageSize;
            int end = Math.Min(start + pageSize, recordCount);
            for (int i = start; i < end; i++)
            {
                page.ImportRow(dt.Rows[i]);
            }
            return page;
        }

        /// <summary>
        /// 按记录总数输出分页链接（页码与每页条数取自 GetPagedTable 或构造函数）
        /// </summary>
        public string PageHrefByDataTable(string url, int recordCount)
        {
            this.recordCount = recordCount;
            // Uses the page index already held, from the constructor or an earlier call, and
            // clamps it against the new count.
            SetPage(pageIndex);
            return PageText(url);
        }

        /// <summary>
        /// 输出首页、上一页、下一页、尾页链接和“第 X/Y 页”，链接为 url 加上 page=页码
        /// </summary>
        public string PageText(string url)
        {
            // No records means no bar at all; this also covers a Pager on which no count has been
            // set yet.
            if (recordCount == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("<span class='pager'>共 " + recordCount + " 条记录&nbsp;&nbsp;第 " + pageIndex + "/" + pageCount + " 页&nbsp;&nbsp;");
            if (pageIndex > 1)
            {
                sb.Append(Link(url, 1, "首页") + "&nbsp;" + Link(url, pageIndex - 1, "上一页") + "&nbsp;");
            }
            else
            {
                sb.Append("首页&nbsp;上一页&nbsp;");
            }
            if (pageIndex < pageCount)
            {
                sb.Append(Link(url, pageIndex + 1, "下一页") + "&nbsp;" + Link(url, pageCount, "尾页"));
            }
            else
            {
                sb.Append("下一页&nbsp;尾页");
            }
            sb.Append("</span>");
            return sb.ToString();
        }

        /// <summary>
        /// 链接 url 的第 page 页：url 无“?”时加“?page=”，以“?”或“&amp;”结尾时加“page=”，否则加“&amp;page=”
        /// </summary>
        internal static string Link(string url, int page, string text)
        {
            string sep;
            if (url.IndexOf('?') == -1)
            {
                sep = "?";
            }
            else if (url.EndsWith("?") || url.EndsWith("&"))
            {
                sep = string.Empty;
            }
            else
            {
                sep = "&";
            }
            // HtmlAttributeEncode turns the '&' between query values into "&amp;" inside the href,
            // e.g. "?id=5" with page 2 gives "?id=5&amp;page=2".
            return "<a href=\"" + HttpUtility.HtmlAttributeEncode(url + sep + "page=" + page) + "\">" + text + "</a>";
        }

        /// <summary>
        /// 按记录总数算出总页数，并把页码限定在 1 到总页数之间
        /// </summary>
        private void SetPage(int page)
        {
            // Rounds up: 45 records at 20 a page give (45 + 19) / 20 = 3 pages. pageSize must be
            // above 0, or this divides by zero.
            pageCount = (recordCount + pageSize - 1) / pageSize;
            if (page > pageCount)
            {
                page = pageCount;
            }
            // With no records pageCount is 0, so any page is first lowered to 0 and then raised to
            // 1.
            pageIndex = page < 1 ? 1 : page;
        }

        private static int ParsePage(string page)
        {
            int n;
            return int.TryParse(page, out n) && n > 0 ? n : 1;
        }
    }
}
