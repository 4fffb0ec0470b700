/*
 * Previews a stored custom label. On the first request with a LabelID, it loads that label's
 * content, runs it through GetStringData.GetResultStr and keeps the result in msg for the markup.
 * The LabelName parameter is shown as msgName.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.Templates
{
	public partial class Mo_ViewCusLabel : PageBase
    {
        public string msg=string.Empty;
        public string msgName=string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["LabelID"]))
                {
                    msgName = Request["LabelName"];
                    try
                    {
                      // Any failure, including a label id with no row, leaves msg empty while
                      // msgName is still shown.
                      string cuslabelContent = CusLabelDo.GetCusLabel(Request["LabelID"]).Tables[0].Rows[0]["CusLabel_Content"].ToString();
                      GetStringData getStringData = new GetStringData();
                      msg = getStringData.GetResultStr(cuslabelContent);                       
                    }
                    catch
                    {
                    }
                }
            }
        }
        
	}
}
