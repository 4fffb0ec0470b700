/*
 * Holds the controls of an admin page with a single action button, a message label and a loading
 * element.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;

namespace Dalvodor.Web.administrationserver.newsclass
{
    public class setnewsclasscache : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label msg;
        protected Button actionbtn;

        /// <summary>
        /// When AutoEventWireup is on, ASP.NET attaches a method with this name and signature to
        /// the page's Load event by name.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
