/*
 * Starts the Receiving page with an empty filter, paging text and username, and with page one
 * current.
 */
using System.Web.UI;   
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.TemplateAction;
namespace DalvoDor.Web.User.Info
{
	public partial class Receiving : PageBases
	{
		public Receiving()
		{
			this.strWhere = string.Empty;
			this.pageIndexNow = 1;
			this.ShowPageText = string.Empty;
			this.username = string.Empty;
		}
	}
}
