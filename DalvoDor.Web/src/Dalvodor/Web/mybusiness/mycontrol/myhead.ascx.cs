/*
 * User control that the member pages hold as myhead1. Its Page_Load is empty, and its static
 * constructor calls InFNetAsiaECS.Startup once.
 */
namespace Dalvodor.Web.mybusiness.mycontrol
{
    using Dalvodor.Common;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System;
    using System.Web;
    using System.Web.UI;

    public class myhead : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        static myhead()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
