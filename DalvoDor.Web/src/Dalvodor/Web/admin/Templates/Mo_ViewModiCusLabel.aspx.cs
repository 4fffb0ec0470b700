/*
 * Previews label content that has not been saved: on the first request, the CusLabelContent
 * request value is run through GetStringData.GetResultStr and the result is kept in msg for the
 * markup. Any error leaves msg empty.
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
	public partial class Mo_ViewModiCusLabel :PageBase
    {
        public string msg = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
               
                try
                {
                    GetStringData getStringData = new GetStringData();
                    msg = getStringData.GetResultStr(Request["CusLabelContent"]);
                }
                catch { }
               
            }
        }
	}
}
