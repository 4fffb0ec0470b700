/*
 * Admin form class declaring text inputs, a FileUpload, hidden fields, a radio list, range and
 * required-field validators, and a static constructor that calls InFNetAsiaECS.Startup.
 */
namespace Dalvodor.Web.administrationserver.webadv
{
    using Dalvodor.Common;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class addads_pic : AdminAuthentication
    {
        protected Button actionbtn;
        protected TextBox adheight;
        protected TextBox adlink;
        protected TextBox adname;
        protected TextBox adwidth;
        protected HiddenField adddate;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label msg;
        protected HiddenField picval;
        protected Label picimg;
        protected Label uppicsize;
        /// <summary>
        /// HasFile is true only on the request that carried the upload; the posted file is not kept
        /// for later postbacks.
        /// </summary>
        protected FileUpload picupload;
        protected RadioButtonList isspic;
        protected Label js;
        /// <summary>
        /// A RangeValidator passes empty input, so only a required-field validator rejects a blank
        /// value.
        /// </summary>
        protected RangeValidator RangeValidator1;
        protected RangeValidator RangeValidatoradheight1;
        protected RequiredFieldValidator RequiredFieladheightdValidator2;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RequiredFieldValidator validatecname;

        static addads_pic()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
