/*
 * Declares the page class action, which derives directly from System.Web.UI.Page and has no
 * members of its own.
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

namespace Dalvodor.Web.mybusiness.mytuan
{
    public class action : System.Web.UI.Page
    {
    }
}
