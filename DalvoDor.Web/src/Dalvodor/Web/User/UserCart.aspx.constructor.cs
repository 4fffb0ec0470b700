using System.Web.UI.WebControls;   
using DalvoDor.Common;
using DalvoDor.BLL;
using System.Web;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User
{
	public partial class UserCart : PageBases
	{
		/// <summary>
		/// Constructor starts the cart text empty and temp at 0.
		/// </summary>
		public UserCart()
		{
			this.myCart = string.Empty;
			this.username = string.Empty;
			this.temp = 0;
		}
	}
}
