/*
 * A page with a form and an empty load handler, so it renders only its markup under the shared
 * PageBase.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace DalvoDor.Web.admin.Templates
{
    public class usualLabel : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
