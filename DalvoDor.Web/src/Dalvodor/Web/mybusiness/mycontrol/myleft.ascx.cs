/*
 * User control that the member pages hold as myleft1, with an empty Page_Load and a one-time
 * InFNetAsiaECS.Startup call.
 */
namespace Dalvodor.Web.mybusiness.mycontrol
{
    using Dalvodor.Common;
    using Dalvodor.Identity;
    using System;
    using System.Web;
    using System.Web.UI;

    public class myleft : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        static myleft()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
