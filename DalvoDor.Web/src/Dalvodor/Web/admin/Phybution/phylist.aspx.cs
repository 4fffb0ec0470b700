/*
 * Shows every row of MT_phydion in a repeater and deletes one row when asked through a query
 * string such as phylist.aspx?action=Del&delid=3. After a delete the browser is sent back to the
 * referring page. getvides builds the edit-link HTML that the markup places beside each row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using DalvoDor.Common;
namespace DalvoDor.Web.admin.Phybution
{
    public partial class phylist : DalvoDor.TemplateAction.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindData();
                // The action value is compared case-sensitively, so only "Del" triggers a delete.
                // The redirect that follows reloads the page, which replaces the list bound above.
                if (!string.IsNullOrEmpty(Request["delid"]) && Request["action"] == "Del")
                {
                   DelAction(Request["delid"]);
                    Response.Redirect(Request.UrlReferrer.ToString());
                }
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData()
        {
            try
            {
                dlist.DataSource = SqlHelper.ExecuteDataSet("select * from MT_phydion");
                dlist.DataBind();
            }
            catch { }
        }
        /// <summary>
        /// 获取编辑链接
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string getvides(string id)
        {
            string str = string.Empty;
            // Ids that convert to zero or less get an empty string. "12" yields an edit icon
            // linking to phyadd.aspx?id=12.
            if (Util.GetStringToInt32(id) > 0)
            {
                str = " <a href='phyadd.aspx?id=" + Util.GetStringToInt32(id) + "'><img src=\"../images/edit.gif\" title=\"编辑此信息\" alt=\"编辑\" border=\"0\" /></a>&nbsp;&nbsp;";
            }
            else { str = string.Empty; }
            return str;
        }
        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="id"></param>
        public void DelAction(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                   // Errors are swallowed, so Page_Load redirects whether or not a row was
                   // deleted.
                   SqlHelper.ExecuteNonQuery("delete from MT_phydion where id=" + Util.GetStringToInt32(id));
                }
                catch { }
            }
        }
    }
}
