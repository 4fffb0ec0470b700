/*
 * Wraps one Pager built from the key column, page size and requested page, so fetching a page and
 * writing its links use the same page state. PagerByKey lets Pager select the page from the table.
 * PagerBySql loads the whole query result and cuts the page out of it.
 */
using System.Data;
using System.Text;
using DalvoDor.DBUtility;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// 分页帮助：主键、每页条数和页码在构造时给出，取数据与输出分页链接都按它们进行。
    /// </summary>
    public class PageHelper
    {
        private readonly Pager pager;

        /// <summary>
        /// key: 主键列；pageSize: 每页条数；page: 页码（请求中的文本）
        /// </summary>
        public PageHelper(string key, int pageSize, string page)
        {
            pager = new Pager(key, pageSize, page);
        }

        /// <summary>
        /// 按主键取出 table 的当前页；orderType 为 0 时升序，否则降序
        /// </summary>
        public DataTable PagerByKey(string table, string fields, int orderType, string where)
        {
            // The connection string comes from SqlHelper and the key, size and index come from the
            // constructor, and only the first table of the result is returned.
            return pager.PageSelect(SqlHelper.ConnectionStringLocalTransaction, table, fields, pager.Key, pager.PageSize, pager.PageIndex, orderType, where).Tables[0];
        }

        /// <summary>
        /// 执行 sql + order，返回其中的当前页
        /// </summary>
        public DataTable PagerBySql(string sql, string order)
        {
            // order is appended to sql as plain text, so it has to carry its own leading space and
            // order by.
            return pager.GetPagedTable(SqlHelper.ExecuteDataTable(sql + order), pager.PageIndex, pager.PageSize);
        }

        /// <summary>
        /// 首页、上一页、下一页、尾页链接
        /// </summary>
        public string PageHref(string url)
        {
            return pager.PageText(url);
        }

        /// <summary>
        /// 上一页、页码（当前页前后各五页）、下一页链接
        /// </summary>
        public string PageTextNumember(string url)
        {
            int pageIndex = pager.PageIndex;
            int pageCount = pager.PageCount;
            // When there is one page or none, no links are written at all.
            if (pageCount <= 1)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            if (pageIndex > 1)
            {
                sb.Append(Pager.Link(url, pageIndex - 1, "上一页") + " ");
            }
            // The window is clipped at both ends. Page 3 of 20 shows 1 to 8, and page 18 of 20
            // shows 13 to 20, so at most eleven numbers appear.
            int first = pageIndex - 5 < 1 ? 1 : pageIndex - 5;
            int last = pageIndex + 5 > pageCount ? pageCount : pageIndex + 5;
            for (int i = first; i <= last; i++)
            {
                if (i == pageIndex)
                {
                    sb.Append("<span class='current'>" + i + "</span> ");
                }
                else
                {
                    sb.Append(Pager.Link(url, i, i.ToString()) + " ");
                }
            }
            if (pageIndex < pageCount)
            {
                sb.Append(Pager.Link(url, pageIndex + 1, "下一页"));
            }
            return sb.ToString();
        }
    }
}
