/*
 * Admin page for an admin login log list with count, delete and clear controls. Its clear handler
 * truncates the log through Log and then calls Bind.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Dalvodor.Data;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;

namespace Dalvodor.Web.administrationserver.log
{
    public partial class adminloginlog : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlForm form1;
        protected Label getcount;
        protected Repeater msglist;
        protected LinkButton delsbtn;
        protected LinkButton clearbtn;

        /// <summary>
        /// Has the EventHandler signature, so it can handle a button Click. Bind is called only
        /// after TruncateAdminLoginLog returns, so whatever Bind reads sees the log after
        /// truncation. If the truncate throws, Bind is skipped.
        /// </summary>
        public void clearbtn_Click(object sender, EventArgs e)
        {
            Log.TruncateAdminLoginLog();
            Bind();
        }

        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;
    }
}
