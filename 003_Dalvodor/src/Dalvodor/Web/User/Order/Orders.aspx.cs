using System;
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;
using System.Web.UI;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User.Order
{
	public partial class Orders : PageBases
	{
		/// <summary>
		/// Handler has an empty body, so clicking the search button leaves strWhere at its default
		/// filter.
		/// </summary>
		protected void searchBtn_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Constructor starts the order list with the cart_ID&gt;0 filter and paging on page 1.
		/// </summary>
		public Orders()
		{
			this.strWhere = " cart_ID>0";
			this.pageIndexNow = 1;
			this.username = string.Empty;
			this.ShowPageText = string.Empty;
		}
	}
}
