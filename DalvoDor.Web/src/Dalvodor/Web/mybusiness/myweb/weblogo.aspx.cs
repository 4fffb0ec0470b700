/*
 * Member form class holding five parallel banner groups, each made of a FileUpload, a hidden
 * value, an upload button, a delete link and a label that share a numeric suffix. It also holds a
 * face-picture upload and the shared myhead and myleft controls, and its static constructor calls
 * InFNetAsiaECS.Startup.
 */
namespace Dalvodor.Web.mybusiness.myweb
{
    using Dalvodor.Common;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class weblogo : MemberAuthentication
    {
        protected Button actionbtn;
        /// <summary>
        /// The suffixes run none, 1, 2, 4 and 5, with no 3. Each field name must still equal its
        /// control's ID for the page framework to assign it.
        /// </summary>
        protected HiddenField banneroldval;
        protected HiddenField banneroldval1;
        protected HiddenField banneroldval2;
        protected HiddenField banneroldval4;
        protected HiddenField banneroldval5;
        protected Button bannberactionbtn;
        protected Button bannberactionbtn1;
        protected Button bannberactionbtn2;
        protected Button bannberactionbtn4;
        protected Button bannberactionbtn5;
        protected LinkButton delbannerbtn;
        protected LinkButton delbannerbtn1;
        protected LinkButton delbannerbtn2;
        protected LinkButton delbannerbtn4;
        protected LinkButton delbannerbtn5;
        protected LinkButton delcomface;
        protected HiddenField facepicval;
        /// <summary>
        /// A FileUpload holds the file only on the postback that sent it; HasFile is false on every
        /// other request.
        /// </summary>
        protected FileUpload facepicupload;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected HtmlGenericControl loading;
        protected HtmlGenericControl loadingb;
        protected Label msg;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;
        protected Label nowbanner;
        protected Label nowbanner1;
        protected Label nowbanner2;
        protected Label nowbanner4;
        protected Label nowbanner5;
        protected Label nowface;
        protected Label picmax;
        protected Label uppicsize;
        protected FileUpload upbanner;
        protected FileUpload upbanner1;
        protected FileUpload upbanner2;
        protected FileUpload upbanner4;
        protected FileUpload upbanner5;

        static weblogo()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
