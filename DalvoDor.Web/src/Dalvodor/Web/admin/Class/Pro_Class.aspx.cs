/*
 * Lists product categories from MT_Proclass as an HTML table held in allstr, and deletes a
 * category when requested with action=del and Class_ID. On the first request it builds the table,
 * then tries Delete_Class and rebuilds the table so the removed row disappears. When the delete
 * succeeded, it also removes products whose pro_kind equals that class id. Delete_Class reports
 * refusals through an alert and redirect back to this page. Postbacks do nothing.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.BLL;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.Class
{
    public class Pro_Class : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        /// <summary>
        /// Holds the finished table markup that the page writes out.
        /// </summary>
        public string allstr = string.Empty;
        public string channelBar = "商品分类" ;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The table is built before any delete and rebuilt after it at the InitBindData
                // call inside the try.
                InitBindData();

                if (!string.IsNullOrEmpty(Request["Class_ID"]) && Request["action"] == "del")
                {
                    bool deleted = false;
                    try
                    {
                        int spclass_id = Util.GetStringToInt32(Request["Class_ID"]);

                      
                        // The raw query string goes to Delete_Class, while the product delete
                        // below converts the same value to an integer.
                        deleted = Delete_Class(Request["Class_ID"]);

                        InitBindData();

                    }
                    catch { }

                    // This is a separate try, so if the table rebuild throws after the class was
                    // deleted, the products of that class are still removed.
                    try
                    {
                        if (deleted)
                        {
                            SqlHelper.ExecuteNonQuery("delete from MT_Pro where pro_kind=" + Util.GetStringToInt32(Request["Class_ID"]));
                        }

                    }
                    catch { }
                }
 
            }
        }

        /// <summary>
        /// 初始化商品分类
        /// </summary>
        public void InitBindData()
        {
            string deltext = "分类";

            // Rows come back in Class_Order order; Class_Depth then drives the indentation of each
            // name.
            string strsql = "SELECT Class_ID,Class_Name,Class_Depth,Class_Path,Parent_ID,mt_order,Class_typeid FROM MT_Proclass  ORDER BY Class_Order ";

            using (SqlDataReader dr = SqlHelper.ExecuteReader(strsql))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append("<table width='100%' border='0' bordercolor='#DEE7F6' class=\"tablebody\" style=' border-collapse:collapse'  cellpadding='0' cellspacing='1' id='classdrag'><tr bgcolor=\"#63B6DE\" align='center' style=\"color: #ffffff;font-weight:bold\" height=\"30\"><td width='50%'   >" + channelBar + "</td><td align='center'>类型</td><td>分类ID号</td><td align='center'>操作</td><td></td></tr>");

                while (dr.Read())
                {
                    // Each row carries the class id as its id attribute and Class_Path as its name
                    // attribute.
                    sb.Append("<tr onmouseover=\"this.style.backgroundColor='#F9F9F9'\" onmouseout=\"this.style.backgroundColor='#ffffff'\"  style='background-color:#ffffff;' id='" + dr[0].ToString() + "'  name='" + dr["Class_Path"].ToString() + "'  height='25px' ><td >");

                    // The loop adds one block of four spaces per level beyond the first. Depth 3
                    // runs for i = 1 and 2, giving two blocks; depth 1 adds none.
                    for (int i = 1; i < Convert.ToInt32(dr["Class_Depth"]); i++)
                    {
                        sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
                    }

                    string imgStr = string.Empty;
                    // Depth "1" rows get more.gif and every deeper row gets less.gif.
                    if (dr["Class_Depth"].ToString() == "1")
                    {
                        imgStr = "<img src='../image/more.gif'>";
                    }
                    else
                        imgStr = "<img src='../image/less.gif'>";

                    sb.Append(imgStr + dr[1].ToString());
                    // Column 6 (Class_typeid) is turned into a display name by GettypeName.
                    sb.Append("</td><td  align='center'>" + UsuWebData.GettypeName(Convert.ToString(dr[6])) + "</td><td align='center'>" + dr[0].ToString() + "</td>");
                    sb.Append("<td align='center'><a href='Channel_Class_Modify.aspx?Class_ID=" + dr[0].ToString() + "' title='修改类别名称和描述'>修改分类</a> ");
                    // The delete link points back to this page with action=del. The onclick
                    // confirm returns false to cancel navigation.
                    sb.Append("&nbsp;<a href='Pro_Class.aspx?Class_ID=" + dr[0].ToString() + "&action=del'  onclick='javascript:if(confirm(\"确定要删除吗？此操作将删除属于该分类的所有" + deltext + "！此操作不可恢复！\"))return true;else return false;'>");
                    sb.Append("删除");
                    sb.Append("</a>");
                    sb.Append("</td></tr>");
                    sb.Append("<tr><td height=\"1\" colspan=\"4\" bgcolor=\"#e3e3e3\"></td></tr>");
                }

                sb.Append("</tbody></table>");


                allstr = sb.ToString();

            }

        }

        /// <summary>
        /// 删除类别同时删除和此类别相关的连接
        /// </summary>
        /// <param name="ClassId">类别的ID</param>
        public bool Delete_Class(string ClassId)
        {
            // Returns true only when DeleteProClass returns 0. Otherwise it calls DeleteProClass a
            // second time to choose the message: 1 gives the "has child categories" alert, any
            // other value gives the generic failure alert.
            try
            {
                MT_ChannelClass cc = new MT_ChannelClass();
                if (cc.DeleteProClass(ClassId) != 0)
                {
                    if (cc.DeleteProClass(ClassId) == 1)
                    {
                        alert.showAndGoClientScript("对不起！该分类下有子分类，不能删除，删除失败！", "Pro_Class.aspx", this.Page);
                    }
                    else
                    {
                        alert.showAndGoClientScript("出现异常！删除失败！", "Pro_Class.aspx", this.Page);
                    }
                    return false;
                }

                return true;
            }
            catch { alert.showAndGoClientScript("出现异常！删除失败！", "Pro_Class.aspx", this.Page); }
            // Reached only after an exception, which has already shown the failure alert.
            return false;
        }
    }
}
