/*
 * Admin list page class combining search text boxes, date inputs, hidden values, two link buttons
 * and a Repeater, with public strings that start empty and a one-time InFNetAsiaECS.Startup call.
 */
namespace Dalvodor.Web.administrationserver.tuangou
{
    using Dalvodor.Common;
    using Dalvodor.DataBase;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class infolist : AdminAuthentication
    {
        protected LinkButton delsbtn;
        protected LinkButton passsbtn;
        protected TextBox enddate;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label getcount;
        /// <summary>
        /// Public so page expressions can read them; each stays an empty string until assigned,
        /// which renders as no text.
        /// </summary>
        public string gettgclasslist = string.Empty;
        public string isshowstyle = string.Empty;
        public string pagertext = string.Empty;
        public string shengfenoptions = string.Empty;
        /// <summary>
        /// Hidden fields carry values across postbacks through the client; HiddenField.Value is a
        /// string and is empty when never set.
        /// </summary>
        protected HiddenField cityidval;
        protected HiddenField pagesizeval;
        protected HiddenField providval;
        protected Repeater msglist;
        protected TextBox searchkey;
        protected TextBox searchuname;
        protected TextBox startdate;

        static infolist()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
