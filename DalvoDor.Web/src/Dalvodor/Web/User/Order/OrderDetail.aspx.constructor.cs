/*
 * Gives the OrderDetail page an empty username as its starting value.
 */
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;   
using System.Web.UI.WebControls;
using DalvoDor.TemplateAction;   

namespace DalvoDor.Web.User.Order
{
	public partial class OrderDetail : PageBases
	{
		public OrderDetail()
		{
			this.username = string.Empty;
		}
	}
}
