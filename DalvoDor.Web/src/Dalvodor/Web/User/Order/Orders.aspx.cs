/*
 * Lists the signed-in visitor's own MT_Cart rows in a paged Repeater and lets them confirm receipt
 * of a shipped order. Page_Load reads the page number and cookies. A request with action=yes and
 * an oid moves that row's isfa from 1 to 2, then redirects back. Otherwise strWhere is narrowed to
 * the user's cart_UID and BindData runs on the first request only. getorder turns isfa into a
 * shipping-status label.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.DBUtility;
using System.Web.UI;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User.Order
{
	public partial class Orders : PageBases
	{
		protected HtmlForm Form1;
		protected userhead head;
		protected userLift lefts;
		protected Repeater orderlist;
		protected Button searchBtn;
		protected DalvoDor.Web.controls.allBottom allBottom1;

		public string strWhere = " cart_ID>0";
		public int pageIndexNow = 1;
		public string username = string.Empty;
		public string ShowPageText = string.Empty;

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

		protected void Page_Load(object sender, EventArgs e)
		{
			if (Request.QueryString["page"] != null)
			{
				try
				{
					// Text that is not a number, or is out of the Int32 range, throws here and
					// falls back to page 1.
					pageIndexNow = Convert.ToInt32(Request.QueryString["page"]);
				}
				catch
				{
					pageIndexNow = 1;
				}
			}
			else
			{
				pageIndexNow = 1;
			}
			if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
			{
				username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
			}
			//确认收货
			if (Request["action"] == "yes" && !string.IsNullOrEmpty(Request["oid"]))
			{
				// Only a row that is already shipped (isfa=1) and belongs to the cookie's user
				// changes; another user's oid or an unshipped order updates nothing.
				SqlHelper.ExecuteNonQuery("update MT_Cart set isfa=2 where isfa=1 and cart_UID=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and cart_ID=" + Util.GetStringToInt32(Request["oid"]));
				// Redirecting to the bare page drops action and oid from the query string, so a
				// refresh does not resend the update; the call also ends the current response.
				Response.Redirect("Orders.aspx");
			}
			//个人订单
			strWhere = strWhere + " and cart_UID=" + Util.GetStringToInt32(Util.GetCookie("userid"));
			// On postback nothing is rebound, and ShowPageText stays at its empty default.
			if (!Page.IsPostBack)
			{
				BindData(strWhere);
			}
		}

		/// <summary>
		/// 绑定数据
		/// </summary>
		public void BindData(string Where)
		{
			try
			{
				Pager p = new Pager();
				DataSet ds = new DataSet();
				ds = p.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Cart", "*", "cart_ID", 15, pageIndexNow, 1, Where);
				orderlist.DataSource = ds;
				orderlist.DataBind();
				if (ds.Tables[0].Rows.Count > 0)
				{
					ShowPageText = p.PageText("Orders.aspx");
					// A single page of results clears the paging links.
					if (!(p.PageCount > 1))
					{
						ShowPageText = string.Empty;
					}
				}
				else
				{
					ShowPageText = "<font style='font-size:14px;'>暂时没有订单信息</font>";
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 发货状态
		/// </summary>
		public string getorder(string isfa)
		{
			string orderstr = string.Empty;
			// 0 means not shipped, 1 shipped but not received, and 2 received; Page_Load's
			// action=yes is what moves 1 to 2, and other values give an empty label.
			if (Util.GetStringToInt32(isfa) == 0)
			{
				orderstr = "未发货";
			}
			else if (Util.GetStringToInt32(isfa) == 1)
			{
				orderstr = "已发货，未收货";
			}
			else if (Util.GetStringToInt32(isfa) == 2)
			{
				orderstr = "已收货";
			}
			return orderstr;
		}
	}
}
