/*
 * Starts the addReceiving page with deesflag at zero and an empty username.
 */
using System.Web.UI;   
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.TemplateAction;      

namespace DalvoDor.Web.User.Info
{
	public partial class addReceiving : PageBases
	{
		public addReceiving()
		{
			this.deesflag = 0;
			this.username = string.Empty;
		}
	}
}
