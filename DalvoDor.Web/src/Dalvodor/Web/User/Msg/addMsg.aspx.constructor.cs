/*
 * Starts the addMsg page with username, typename and types all as empty strings.
 */
using System.Web.UI;   
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;  
using DalvoDor.TemplateAction; 

namespace DalvoDor.Web.User.Msg
{
	public partial class addMsg : PageBases
	{
		public addMsg()
		{
			this.username = string.Empty;
			this.typename = string.Empty;
			this.types = string.Empty;
		}
	}


}
