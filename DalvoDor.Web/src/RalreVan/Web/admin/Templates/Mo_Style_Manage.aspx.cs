/*
 * Admin page that lists the MT_Css rows and deletes one on request. On a non-postback request with
 * action del, Css_ID and cssName, it removes the database row and the matching .css file under
 * ~/Skins/Css. Binding happens after the delete, so the removed row no longer appears. ShowTP
 * looks up a TP_Name for a TP_ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;

namespace RalreVan.Web.admin.Templates
{
    public class Mo_Style_Manage : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlForm form1;
        protected Repeater Css_List;

        protected void Page_Load(object sender, EventArgs e)
        {

            // The delete only runs on a non-postback request, and always before the list is bound.
            if (!IsPostBack)
            {
                if (!String.IsNullOrEmpty(Request["Css_ID"]) && !String.IsNullOrEmpty(Request["cssName"]) && Request["action"] == "del")
                {
                    DelAction(Request["Css_ID"], Request["cssName"]);
                }
                BindData();
            }
        }
        public void DelAction(string _id, string _cssName)
        {
             try
             {
                 // The file delete runs after the row delete. An exception in either one is
                 // swallowed, so a failed row delete also skips the file delete.
                 SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction,CommandType.Text,"delete from MT_Css where Css_ID="+DalvoDor.TemplateAction.Util.GetStringToInt32(_id), null);
                 DalvoDor.Common.FileAccessHelper fh = new DalvoDor.Common.FileAccessHelper();
                 // GetFileName keeps only the last path segment of cssName, so a value like ../x
                 // maps to ~/Skins/Css/x.css.
                 fh.Delete(Server.MapPath("~/Skins/Css/" + System.IO.Path.GetFileName(_cssName) + ".css"));
             }
             catch{}
        }
        public void BindData()
        {
            try
            {
                string sql = "select * from MT_Css";
                Css_List.DataSource = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, null);
                Css_List.DataBind();
            }
            catch
            {
            }
        }
        public string ShowTP(string _id)
        {
            string strReturn = string.Empty;
            if (!String.IsNullOrEmpty(_id))
            {
                try
                {
                    // When no row matches, ExecuteScalar gives null and null is returned. A DBNull
                    // name fails the cast, and the catch leaves the result empty.
                    strReturn =(string)SqlHelper.ExecuteScalar("select TP_Name from MT_TemplateProgramme where TP_ID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(_id));
                }
                catch
                {
                }
            }
            return strReturn;
        }
    }
}
