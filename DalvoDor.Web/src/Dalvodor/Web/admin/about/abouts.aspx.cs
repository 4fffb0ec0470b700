/*
 * Lists MT_about entries fifteen per page, optionally narrowed to one class through the Class_ID
 * query value, with edit and delete buttons on each row. The filter is built in setwhere during
 * the first load. PageHelper reads the page number from the "page" query value and produces the
 * pagertext links. Deleting runs on a postback and rebinds with setwhere as it stands at that
 * point.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.TemplateAction;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.Model;
using DalvoDor.BLL;
using System.Data.SqlClient;
namespace DalvoDor.Web.admin.about
{
    public partial class abouts : DalvoDor.TemplateAction.PageBase
    {
        //分页文本
        public string pagertext = string.Empty;
        /// <summary>
        /// Base filter. A positive Class_ID appends a class condition, so Class_ID=4 gives "
        /// id&gt;0 and classID=4".
        /// </summary>
        private string setwhere = " id>0";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            { if (Util.GetStringToInt32(Request["Class_ID"]) > 0) { setwhere += " and classID=" + Util.GetStringToInt32(Request["Class_ID"]); }
                Bind(setwhere); 
            
            }
        }

       public void Bind(string where) {
           // PageHelper is keyed on id, shows 15 rows per page, and takes the raw page value from
           // the request.
           PageHelper helper = new PageHelper("id", 15, Request["page"]);
           msglist.DataSource = helper.PagerByKey("MT_about", "*", 1, where);//获取数据源
           msglist.DataBind();
           pagertext = helper.PageHref("abouts.aspx");
       
       }
       public string getclassname(string id)
       {
           // Called by the markup for each row. Convert.ToString turns a missing class, null or
           // DBNull, into an empty string.
           return Convert.ToString(DalvoDor.DBUtility.SqlHelper.ExecuteScalar(" select top 1 Class_Name from Class where Class_ID=" + Util.GetStringToInt32(id)));
       }
       protected void editbtn_Click(object sender, EventArgs e)
       {
           string id = ((LinkButton)sender).CommandArgument;
           // Only numeric ids lead to the edit page; any other argument makes the click do
           // nothing.
           if (!string.IsNullOrEmpty(id) && Util.IsNumeric(id))
           {
               Response.Redirect("addabout.aspx?id=" + id);
           }
       }
       protected void delbtn_Click(object sender, EventArgs e)
       {
           string id = ((LinkButton)sender).CommandArgument;
           if (!string.IsNullOrEmpty(id) && Util.IsNumeric(id))
           { DalvoDor.DBUtility.SqlHelper.ExecuteNonQuery("delete from MT_about where id=" + int.Parse(id)); }
           // On a postback the class condition is not appended, so this rebind filters only on "
           // id>0".
           Bind(setwhere);
       
       }
    }
}
