/*
 * Holds the controls of an admin list page. It has inputs for a date range, a flag, a keyword and
 * a user name. It has a Repeater with bulk delete and pass LinkButtons, and a Panel with a content
 * box for sending a message about one entry. Four public strings start empty.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;

namespace Dalvodor.Web.administrationserver.businessinfo
{
    public class buyinfos : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label getcount;
        protected TextBox startdate;
        protected TextBox enddate;
        protected DropDownList isflag;
        protected TextBox searchkey;
        protected TextBox searchuname;
        protected Panel sendmsgpanel;
        protected LinkButton closemsgbtn;
        /// <summary>
        /// msgid is a HiddenField, so a value written to it while one request is handled comes back
        /// with the next postback. This lets a later click know which entry the message panel was
        /// opened for.
        /// </summary>
        protected HiddenField msgid;
        protected TextBox fbcontent;
        protected Label sendmsg;
        protected LinkButton retbtn;
        protected Button actionbtn;
        protected Repeater msglist;
        protected LinkButton delsbtn;
        protected LinkButton passsbtn;
        /// <summary>
        /// pagesizeval is also a HiddenField, so its value comes back with each form post and does
        /// not have to be kept in a visible control.
        /// </summary>
        protected HiddenField pagesizeval;
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;
        public string getClassList = string.Empty;
        public string getrootclasslist = string.Empty;
    }
}
