/*
 * Starts the password page with an empty username.
 */
using System.Web.UI;
using DalvoDor.Common;
using DalvoDor.BLL;   
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User.Info
{
	public partial class Pwd_Modi : PageBases
	{
		public Pwd_Modi()
		{
			this.username = string.Empty;
		}
	}
}
