/*
 * Gives the UserInfo page an empty username as its starting value.
 */
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;
using System.Web.UI;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User.Info
{
	public partial class UserInfo : PageBases
	{
		public UserInfo()
		{
			this.username = string.Empty;
		}
	}
}
