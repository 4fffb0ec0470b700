/*
 * Starts userScore on page one with empty paging text and username; its filter fragment matches
 * ids above zero.
 */
using System.Web.UI;
using DalvoDor.Common;
using DalvoDor.TemplateAction;
using System.Web.UI.WebControls;

namespace DalvoDor.Web.User.Score
{
	public partial class userScore : PageBases
	{
		public userScore()
		{
			this.strWhere = " id>0 ";
			this.pageIndexNow = 1;
			this.ShowPageText = string.Empty;
			this.username = string.Empty;
		}
	}
}
