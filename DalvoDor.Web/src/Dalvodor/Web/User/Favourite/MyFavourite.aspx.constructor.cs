/*
 * Constructor part of the favourites page that gives its filter, paging text, username and current
 * page their starting values.
 */
using System.Web.UI;   
using DalvoDor.Common;
using DalvoDor.BLL;
using System.Web.UI.WebControls; 
using DalvoDor.TemplateAction;  

namespace DalvoDor.Web.User.Favourite
{
	public partial class MyFavourite : PageBases
	{
		public MyFavourite()
		{
			this.strWhere = string.Empty;
			this.pageIndexNow = 1;
			this.ShowPageText = string.Empty;
			this.username = string.Empty;
		}
	}
}
