/*
 * Footer user control that fills the bottomStr label with the custom label content from
 * TemplateDo.GetCusLabels(2). A fixed powered-by notice is appended only when the text read from
 * config/myweb.config equals "0".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Data.OleDb;
using DalvoDor.DBUtility;//Please add references
using DalvoDor.TemplateAction;
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;

namespace DalvoDor.Web.controls
{
    public partial class allBottom : System.Web.UI.UserControl
    {
        System.Text.Encoding defaultEncoding = System.Text.Encoding.Default;
        protected void Page_Load(object sender, EventArgs e)
        {
            bottomStr.Text = BindData();
        }
        public string BindData()
        {
            string liceStr = string.Empty;

            // For any other text read from the file, liceStr stays empty and only the custom
            // labels are shown.
            if (Util.ReadFileText(Server.MapPath("~/config/myweb.config")) == "0")
            {

                liceStr = "<center style='color:#666666'>Powered By <a href='http://www.product-site.example' target='_blank' style='font-size:11px;color:#666666'>CXNET!B2C 2.5.0</a><br><a href='http://www.vendor-home.example' target='_blank' style='font-size:10px;color:#666666'>2011 Sample Dalvodor Inc</a></center><br>";
            }
            return TemplateDo.GetCusLabels(2) + liceStr;
        }
    }
}
