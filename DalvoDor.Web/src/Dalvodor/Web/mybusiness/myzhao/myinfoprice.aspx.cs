/*
 * Page class with three Panels, two input text boxes, a button, many labels and hidden values, and
 * the shared myhead and myleft controls. It calls InFNetAsiaECS.Startup once per application
 * domain.
 */
namespace Dalvodor.Web.mybusiness.myzhao
{
    using Dalvodor.Common;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.Parameter;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Derives from Page directly rather than from MemberAuthentication.
    /// </summary>
    public class myinfoprice : Page
    {
        protected Button dopricebtn;
        protected TextBox adddaynum;
        protected TextBox nowprice;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label endtime;
        protected Label errmsg;
        protected Label hasnum;
        protected Label hasdaynum2;
        protected Label outdate;
        protected Label infoname;
        protected Label starttime;
        protected Label editpricemsg;
        protected Label paymoneymsg;
        protected Label preprice;
        protected Label newprice;
        protected Label shownum;
        protected Label showprice;
        protected Label unflag;
        protected Label usenum;
        protected Label useddaymsg;
        protected Label adddaynum2;
        protected Label nowenddate;
        /// <summary>
        /// Hidden values travel through the client on each postback, so the browser can alter them;
        /// each Value is a string and is empty when never set.
        /// </summary>
        protected HiddenField showid;
        protected HiddenField infoid;
        protected HiddenField oldhasnum;
        protected HiddenField oldusenum;
        protected HiddenField setprice;
        protected HiddenField setnum;
        protected HiddenField olduseprice;
        protected HiddenField retvm;
        protected HiddenField uptype;
        protected HiddenField payvm;
        protected HiddenField userm;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;
        /// <summary>
        /// Each Panel hides all of its children when its Visible is false.
        /// </summary>
        protected Panel unPanel;
        protected Panel doPanel;
        protected Panel surePanel;
        protected Label usermshow;

        static myinfoprice()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
