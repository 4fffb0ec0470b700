/*
 * Starts scorelist on page one with empty paging text and username; its filter fragment matches
 * any id that is not zero.
 */
using System.Web.UI;
using DalvoDor.Common;
using DalvoDor.TemplateAction;
using System.Web.UI.WebControls;

namespace DalvoDor.Web.User.Score
{
	public partial class scorelist : PageBases
	{
		public scorelist()
		{
			this.strWhere = " id<>0 ";
			this.pageIndexNow = 1;
			this.ShowPageText = string.Empty;
			this.username = string.Empty;
		}
	}
}
