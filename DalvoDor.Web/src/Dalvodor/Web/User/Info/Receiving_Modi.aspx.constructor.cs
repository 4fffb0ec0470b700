/*
 * Starts the Receiving_Modi page with an empty username and with both dreID and deesflag at zero.
 */
using System.Web.UI; 
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.TemplateAction;  

namespace DalvoDor.Web.User.Info
{
	public partial class Receiving_Modi : PageBases
	{
		public Receiving_Modi()
		{
			this.username = string.Empty;
			this.dreID = 0;
			this.deesflag = 0;
		}
	}
}
