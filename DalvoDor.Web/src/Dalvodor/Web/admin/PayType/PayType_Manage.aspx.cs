/*
 * Lists the online payment types from MT_PayOnLine in a grid and lets a query string switch one
 * type's pay_IsOpen value before listing. A first GET that carries both payid and actionFlag
 * writes the flag through User_Flag and sends the browser back to the referring page; every other
 * first load just binds the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
namespace DalvoDor.Web.admin.PayType
{
    public class PayType_Manage : PageBase
    {
        protected HtmlForm form1;
        protected GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //支付类型启用处理
                if (!string.IsNullOrEmpty(Request["payid"]) && !string.IsNullOrEmpty(Request["actionFlag"]))
                {
                    try
                    {
                        // The update runs before the redirect, so the referring list reloads
                        // showing the new state; if there is no referrer, the exception is caught
                        // and the page falls through to binding its own grid.
                        User_Flag(Request["payid"], Request["actionFlag"]);
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch
                    { }
                }
                BindData();
            }
        }
        /// <summary>
        /// 支付类型启用（是否禁止使用）
        /// </summary>
        /// <param name="_id">ID</param>
        /// <param name="_flag">启用</param>
        public void User_Flag(string _id, string _flag)
        {
            if (!string.IsNullOrEmpty(_id))
            {
                // Both values pass through Util.GetStringToInt32 before they are placed in the SQL
                // text; an empty id skips the update entirely.
                SqlHelper.ExecuteNonQuery("update MT_PayOnLine set pay_IsOpen=" + Util.GetStringToInt32(_flag) + "  where pay_ID=" + Util.GetStringToInt32(_id) + "");
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>   
        public void BindData()
        {
            try
            {
                string sql = "select pay_ID,pay_Name,pay_JieKou,pay_ZhangHao,pay_PrentID,pay_Email,pay_ZhiChiHB, pay_IsOpen from MT_PayOnLine ";
                // Errors here are caught and ignored, which leaves the grid unbound.
                GridView1.DataSource = SqlHelper.ExecuteDataSet(sql);
                GridView1.DataBind();
            }
            catch
            {

            }
        }
    }
}
