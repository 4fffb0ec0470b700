/*
 * Admin view of the MT_loginlog table, fifteen rows per page. Rows are deleted one at a time
 * through the ID query value, and a button empties the whole table. On a first GET the page number
 * is read and the list is bound; a requested delete then runs and binds again, so a delete request
 * queries the list twice. The clear button is hidden when the bound page has no rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.admin.Loginlog
{
    public class LoginLog : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlForm form1;
        protected Repeater jobList;
        protected Button clearnBtn;

        public int pageIndexNow = 1;
        /// <summary>
        /// 分页导航
        /// </summary>
        public string ShowPageText = "";

        /// <summary>
        /// Filter passed to the pager; nothing in this class assigns it, so it stays null.
        /// </summary>
        public string where;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["page"] != null)
                {
                    try
                    {
                        pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]);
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
                BindData();
                // The delete happens after the first bind, and DelAction binds again so the
                // removed row drops off the shown page.
                if (Request.QueryString["ID"] != "" && Request.QueryString["ID"] != null)
                {
                    DelAction(Util.GetStringToInt32(Request.QueryString["ID"]));
                }
            }
        }

        public void DelAction(int _id)
        {
            BLL.MT_loginLog bll = new BLL.MT_loginLog();
            bll.Delete(_id);
            BindData();
        }
        public void BindData()
        {
            DalvoDor.DBUtility.Pager pa = new Pager();
            jobList.DataSource = pa.PageSelect(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, "MT_loginlog", "*", "ID", 15, pageIndexNow, 1, where);
            jobList.DataBind();
           
            ShowPageText = pa.PageText("loginLog.aspx");
            // Items.Count covers only the current page's rows, not the whole table.
            if (jobList.Items.Count <= 0)
            {
                clearnBtn.Visible = false;
            }
        }
        protected void clearnBtn_Click(object sender, EventArgs e)
        {
            // TRUNCATE removes every log row at once, not just the shown page; BindData then finds
            // no rows and hides the button.
            SqlHelper.ExecuteNonQuery("truncate table  MT_loginlog");
            BindData();
        }
    }
}
