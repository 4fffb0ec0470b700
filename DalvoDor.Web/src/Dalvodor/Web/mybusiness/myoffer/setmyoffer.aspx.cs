/*
 * Holds the controls of a member form for one offer. It has a category DropDownList, attribute and
 * brand panels, name and content inputs, paired price and pf radio buttons with their text boxes,
 * an expiry choice, and hidden fields that pass data back on postback. Three public strings start
 * empty and an int starts at 0.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;
using Dalvodor.Web.mybusiness.mycontrol;
using Dalvodor.Identity;

namespace Dalvodor.Web.mybusiness.myoffer
{
    public class setmyoffer : Dalvodor.Identity.MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected myhead myhead1;
        protected myleft myleft1;
        protected Label getcount;
        protected Label selproclassname;
        protected HiddenField oldproclass;
        protected DropDownList infocusclassid;
        protected Panel proattrPanel;
        protected Panel probrandPanel;
        protected DropDownList probrandlist;
        protected TextBox infoname;
        protected RadioButtonList selllabel;
        protected Label propicnum;
        protected HtmlTextArea content;
        /// <summary>
        /// noprice and yesprice are separate RadioButtons, not a RadioButtonList. They only exclude
        /// each other in the browser when they share a GroupName, and server code has to check each
        /// Checked flag on its own. nopf and yespf work the same way.
        /// </summary>
        protected RadioButton noprice;
        protected RadioButton yesprice;
        protected TextBox price;
        protected TextBox infoper;
        protected TextBox infopronum;
        protected RadioButton nopf;
        protected RadioButton yespf;
        protected TextBox pfcontent;
        protected TextBox yfcontent;
        protected TextBox servicedes;
        protected RadioButtonList infoexdays;
        /// <summary>
        /// rootid through getmyprocategory are HiddenFields. A value placed in one by the server,
        /// or changed by browser script, is sent back with the next postback.
        /// </summary>
        protected HiddenField rootid;
        protected HiddenField myselid;
        protected HiddenField getproattrlist;
        protected HiddenField getmyprocategory;
        protected Label msg;
        protected Button actionbtn;
        protected HtmlGenericControl loading;
        public string seccategory = string.Empty;
        public string getproductattr = string.Empty;
        public string getproductbrand = string.Empty;
        /// <summary>
        /// issetpfval is an int starting at 0, unlike the string fields above, which start empty.
        /// </summary>
        public int issetpfval = 0;
    }
}
