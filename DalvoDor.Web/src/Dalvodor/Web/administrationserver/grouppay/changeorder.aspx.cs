/*
 * Declares an admin page type with no members, so all of its behaviour comes from
 * AdminAuthentication.
 */
using System.Web;
using System.Web.UI;
using Dalvodor.Data;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;

namespace Dalvodor.Web.administrationserver.grouppay
{
    public class changeorder : Dalvodor.Identity.AdminAuthentication
    {
    }
}
