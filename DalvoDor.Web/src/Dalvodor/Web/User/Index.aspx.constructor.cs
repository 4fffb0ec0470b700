/*
 * Gives the user index page's fields their starting values: blank text, a fixed placeholder name,
 * zero counters and page one.
 */
using System;
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;
using System.Web.UI.WebControls;
using DalvoDor.TemplateAction;  

namespace DalvoDor.Web.User
{
	public partial class Index : PageBases
	{
		public Index()
		{
			this.username = string.Empty;
			this.name = "未填";
			this.sex = string.Empty;   
			this.date = string.Empty;  
			this.Longin = "0";
			this.carlist = string.Empty;
			this.no = 0;
			this.num = 0;
			// Filter fragment with a leading space that matches rows whose cart_ID is above zero.
			this.strWhere = " cart_ID>0";
			this.ShowPageText = string.Empty;
			this.pageIndexNow = 1;
		}
	}
}
