/*
 * Edits the single after-sales text stored in the aftersales column of the MT_Config row with id
 * 1. The first GET loads that text into the FCKeditor1 text area, and Button1_Click writes the
 * edited text back, shows a message, then reloads this page.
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
using DalvoDor.Common;
using DalvoDor.TemplateAction;
using System.Data.SqlClient;
namespace DalvoDor.Web.admin.Order
{
    public partial class buysales : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only on the first GET stops a postback from overwriting the edited text with
            // the stored value before Button1_Click reads it.
            if (!this.IsPostBack)
            {
                BindData();
            }
        }
        /// <summary>
        /// /绑定数据
        /// </summary>
        public void BindData()
        {
            try
            {
                // A failed query, or a result that is not a string such as a database null, is
                // swallowed and the editor keeps its markup default.
                FCKeditor1.Value = (string)DalvoDor.DBUtility.SqlHelper.ExecuteScalar("select aftersales from MT_Config where id=1");
            }
            catch { }
        }
        /// <summary>
        /// /修改售后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // An empty editor saves nothing and shows no message.
            if (!string.IsNullOrEmpty(FCKeditor1.Value))
            {
                // The text is sent as an NText parameter, so quotes and long content need no
                // handling here.
                System.Data.SqlClient.SqlParameter pagesalse = new System.Data.SqlClient.SqlParameter("@sales", System.Data.SqlDbType.NText);
                pagesalse.Value = FCKeditor1.Value;
                int result = DalvoDor.DBUtility.SqlHelper.ExecuteNonQuery(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "update MT_Config set aftersales=@sales where id=1", pagesalse);
                // Any non-negative count counts as success, including zero rows changed.
                if (result > -1)
                {
                    alert.showAndGoClientScript("修改成功！", "buysales.aspx", Page);
                }
                else
                {
                    alert.showAndGoClientScript("修改失败！", "buysales.aspx", Page);
                }
            }
        }
    }
}
