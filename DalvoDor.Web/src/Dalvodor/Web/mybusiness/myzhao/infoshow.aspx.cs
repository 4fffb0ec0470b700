/*
 * Declares the controls of the partial class infoshow: the myhead and myleft user controls and the
 * userm hidden field. An empty declaration of the same class in info.aspx.cs merges with this one,
 * and Startup runs once.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Identity;


namespace Dalvodor.Web.mybusiness.myzhao
{
    public partial class infoshow : MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Dalvodor.Web.mybusiness.mycontrol.myhead myhead1;
        protected Dalvodor.Web.mybusiness.mycontrol.myleft myleft1;
        protected HiddenField userm;

        static infoshow()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
