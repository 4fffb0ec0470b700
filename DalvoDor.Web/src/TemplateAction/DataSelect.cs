using System;
using System.Data;
using System.Text;
using DalvoDor.DBUtility;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// Reads one page of a table's rows and writes the page links for it.
    /// </summary>
    public class DataSelect
    {
        /// <summary>
        /// The last GetData result: Tables[0] the page's rows, Tables[1] one row holding the count of all rows.
        /// </summary>
        public DataSet dsTemp = new DataSet();

        private int pageIndex = 1;
        private int pageCount = 1;
        private int recordCount;

        /// <summary>
        /// Page pageIndex (from 1) of pageSize rows of table, ordered by orderField (when given) then by keyField descending.
        /// </summary>
        public DataSet GetData(string table, int pageIndex, int pageSize, string fields, string keyField, string where, string orderField)
        {
            string whereSql = string.IsNullOrEmpty(where) ? string.Empty : " where " + where;
            string orderSql = " order by " + (string.IsNullOrEmpty(orderField) ? string.Empty : orderField + ",") + keyField + " desc";

            recordCount = Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from " + table + whereSql));
            pageCount = Math.Max(1, (recordCount + pageSize - 1) / pageSize);
            this.pageIndex = Math.Min(Math.Max(1, pageIndex), pageCount);

            dsTemp = SqlHelper.ExecuteDataSet("select top " + (this.pageIndex * pageSize) + " " + fields + " from " + table + whereSql + orderSql);
            DataTable rows = dsTemp.Tables[0];
            int skip = (this.pageIndex - 1) * pageSize;
            for (int i = 0; i < skip && rows.Rows.Count > 0; i++)
            {
                rows.Rows.RemoveAt(0);
            }

            DataTable count = dsTemp.Tables.Add("RecordCount");
            count.Columns.Add("RecordCount", typeof(int));
            count.Rows.Add(recordCount);
            return dsTemp;
        }

        /// <summary>
        /// The page links of the last GetData; url gets page=N added.
        /// </summary>
        public string PageText(string url)
        {
            string link = url + (url.EndsWith("?") || url.EndsWith("&") ? string.Empty : (url.Contains("?") ? "&" : "?")) + "page=";
            StringBuilder text = new StringBuilder();
            text.Append("共" + recordCount + "条记录&nbsp;页次：" + pageIndex + "/" + pageCount + "&nbsp;");
            if (pageIndex > 1)
            {
                text.Append("<a href='" + link + "1'>首页</a>&nbsp;<a href='" + link + (pageIndex - 1) + "'>上一页</a>&nbsp;");
            }
            else
            {
                text.Append("首页&nbsp;上一页&nbsp;");
            }
            if (pageIndex < pageCount)
            {
                text.Append("<a href='" + link + (pageIndex + 1) + "'>下一页</a>&nbsp;<a href='" + link + pageCount + "'>尾页</a>");
            }
            else
            {
                text.Append("下一页&nbsp;尾页");
            }
            return text.ToString();
        }
    }
}
