/*
 * List page that shows syswebconfig rows fifteen per page in a GridView and rebinds on every
 * request, postbacks included. It carries the same paging, name-check callback, flag-text helper
 * and row-delete handler as the admin add page. Its delete handler removes the MT_admin row whose
 * id equals the grid row key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.Common;
using DalvoDor.Model;
using DalvoDor.BLL;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using System.Data.SqlClient;
using CBMD5;


namespace DalvoDor.Web.admin.AdminUser
{
    public class webconfiglist : DalvoDor.TemplateAction.PageBase
    {
       protected HtmlForm form1;
       protected GridView GridView1;

       public string strWhere = string.Empty;
       /// <summary>
       /// 1-based page index, reset to 1 when the page query value is missing or fails to convert.
       /// </summary>
       public int pageIndexNow = 1;
       public string ShowPageText = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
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
            // Bind runs on postbacks too, so the grid is rebuilt from the database on each
            // request.
            Bind();
        }
        #region Callback
        protected string ReturnValue;
        public string GetCallbackResult() 
        { 
            return ReturnValue; 
        }
        /// <summary>
        /// Sets ReturnValue to "no" when the name exists and "ok" otherwise; GetCallbackResult
        /// hands it back afterward.
        /// </summary>
        public void RaiseCallbackEvent(string eventArgument) 
        {
            AdminManger BND = new AdminManger();
            if (BND.IsUserNameExists(eventArgument))
            {
                ReturnValue = "no";
            }
            else
            {
                ReturnValue = "ok";
            }
        }
        #endregion Callback

        public void Bind()
        {
            // Errors anywhere in the query or binding are swallowed, leaving the grid unbound and
            // ShowPageText unchanged.
            try
            {
                //列表显示
                DalvoDor.DBUtility.Pager pa = new Pager();
                DataSet ds = new DataSet();
                ds = pa.PageSelect(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, "syswebconfig", "*", "ID", 15, pageIndexNow, 1, strWhere);
                GridView1.DataSource = ds;
                GridView1.DataBind();

                // Links appear only when PageCount exceeds 1; for example, 30 rows give two pages
                // and navigation text.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = pa.PageText("webconfiglist.aspx");
                    if (pa.PageCount <= 1)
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
            {
            }
        }
        public string GetJJ(bool flag)
        {
            if (flag == true)
            {
                return "允许多人登陆";
            }
            else
            {
                return "不允许多人登陆";
            }
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The deleted id is the DataKeys value at the row index; the grid rebinds unless the
            // command returns -1.
            if (SqlHelper.ExecuteNonQuery(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, string.Format("delete MT_admin where id={0}", GridView1.DataKeys[e.RowIndex].Value)) != -1)
            {
                Bind();
            }
        }
    }
}
