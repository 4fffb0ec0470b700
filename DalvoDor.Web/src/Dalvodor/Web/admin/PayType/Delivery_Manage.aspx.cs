/*
 * Lists delivery methods from MT_Delivery and handles two query-string actions: deleting a row and
 * setting its flag column. Each action ends by redirecting to the referring page. The list is
 * bound only on the first load, but the action checks run on every request, so an action link both
 * binds the list and then leaves the page.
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
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.admin.PayType
{
    public class Delivery_Manage : TemplateAction.PageBase
    {
        protected HtmlForm form1;
        protected Repeater dlist;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindData();
               
            }
            // Reached through the delete link that getvides builds, which carries delid and
            // action=del.
            if (!string.IsNullOrEmpty(Request["delid"]) && Request["action"] == "del")
            {
                DelAction(Request["delid"]);
                Response.Redirect(Request.UrlReferrer.ToString());//调用Url跳转方法把页面重定向自己。
            }

            //处理请求，用户修改
            if (!string.IsNullOrEmpty(Request["did"]) && !string.IsNullOrEmpty(Request["actionFlag"]))
            {
                try
                {
                    int did = TemplateAction.Util.GetStringToInt32(Request["did"]);
                    User_Flag(Request["did"], Request["actionFlag"]);
                    Response.Redirect(Request.UrlReferrer.ToString());
                }
                catch { }
            }
           
        }

        //用户审核状态
        public void User_Flag(string _id, string _flag)
        {
            // Only the id is checked for emptiness; the flag text goes straight to integer
            // conversion.
            if (!string.IsNullOrEmpty(_id))
            {
                SqlHelper.ExecuteNonQuery("update MT_Delivery set flag=" + TemplateAction.Util.GetStringToInt32(_flag) + "  where id=" + TemplateAction.Util.GetStringToInt32(_id));
             
            }
        }
        public void BindData()
        {
            try
            {
                // Loads every delivery row with no paging; failures leave the repeater unbound.
                dlist.DataSource = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select * from MT_Delivery", null);
                dlist.DataBind();
            }
            catch { }
        }
        /// <summary>
        /// Returns an HTML cell with edit and delete links for a positive id, and an empty string
        /// otherwise. The delete link leads back to the delid branch of Page_Load, and its confirm
        /// dialog cancels the navigation when the user declines.
        /// </summary>
        public string getvides(string id)
        {
            string value = string.Empty;
            if (TemplateAction.Util.GetStringToInt32(id) > 0)
            {
                value = "<td id='tdst' runat='server' >  <a href='Delivery_Modi.aspx?id=" + TemplateAction.Util.GetStringToInt32(id) + "'>修改</a>&nbsp;&nbsp;<a href='Delivery_Manage.aspx?delid=" + TemplateAction.Util.GetStringToInt32(id) + "&action=del' onclick=\"return confirm('你确定要删除吗？');\">删除</a></td>";
            }
            else
            {
                value = string.Empty;
            }
            return value ;
        }

        /// <summary>
        /// Database errors are ignored, and Page_Load still redirects afterwards.
        /// </summary>
        public void DelAction(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "delete from MT_Delivery where id=" + TemplateAction.Util.GetStringToInt32(id), null);
                }
                catch { }
            }
        }
    }
}
