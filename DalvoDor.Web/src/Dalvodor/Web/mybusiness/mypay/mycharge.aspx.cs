/*
 * Holds the viewpay page class, which derives directly from System.Web.UI.Page. It has myhead and
 * myleft, labels for a user name and an amount, and a pagertext string that starts empty.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;
using Dalvodor.Web.mybusiness.mycontrol;
using Dalvodor.Web.payservice.pay;

namespace Dalvodor.Web.mybusiness.mypay
{
    public class viewpay : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected myhead myhead1;
        protected myleft myleft1;
        protected Label uname;
        protected Label umoney;
        public string pagertext = string.Empty;
    }
}
