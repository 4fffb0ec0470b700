/*
 * Admin page that shows two visitor totals from the MT_Counter table: the row count, labelled as
 * the number of visiting IPs, and the sum of the counts column, labelled as total visits. Both are
 * computed once on first load by BindData. Each query has its own try block, so one query failing
 * still leaves the other label filled.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
namespace DalvoDor.Web.admin.Counter
{
    public partial class CouterIPOrTimes : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();
            }
        }

        public void BindData()
        {
            //CountAllIP
            try
            {
                // COUNT(*) comes back as an int, so it is unboxed as int and widened to long. On
                // any exception the ipsum label is left unchanged.
                long ipsumnum = (int)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select count(*) from MT_Counter ", null);
                ipsum.Text = "一共有<font color='red'>" + ipsumnum.ToString() + "</font>个访问IP";
            }
            catch { }


            //SumAllTimes
            try
            {
                // When the table has no rows, SUM returns a database null and the unboxing cast
                // throws. The empty catch then leaves visitedsum unchanged.
                long visitedsumnum = (long)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select sum(counts) as counter from MT_Counter ", null);
                visitedsum.Text = "一共有<font color='red'>" + visitedsumnum.ToString() + "</font>次访问";
            }
            catch { }
          
        }
    }
}
