/*
 * Computes order and user statistics for an optional date range. The range comes from the dataUp
 * and datadow query values. getpricecall adds matching SQL conditions to two MT_Cart aggregates,
 * one over all carts and one over carts with isfa=2 and cart_IsPay=1. It also reads user and
 * cart-user counts and turns them into percentage and per-user figures. The search button writes
 * the text box dates back into the query string, so the figures are computed on a fresh,
 * non-postback load.
 */
namespace DalvoDor.Web.admin.Counter
{
	using System;

	using System.Collections.Generic;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DalvoDor.TemplateAction;
	using System.Data.SqlClient;
	using DalvoDor.DBUtility;
	///<summary>
	///统计信息
	///</summary>
	public class statiall : PageBase
	{
		protected HtmlForm form1;
		protected TextBox createDate;
		protected TextBox createDate_text;
		protected Button addArtBtn;

		/// <summary>
		/// Totals are kept as strings that start as "0"; the ratio code compares them with "0" to
		/// avoid dividing by zero.
		/// </summary>
		public string priceall = "0";
		public string numberall = "0";//销售总量
		public string userall = string.Empty;//注册总量
		public string userall1 = string.Empty;//下单总量
		public string price = "0";
		public string number = "0";
		public string doub = string.Empty;
		public string doubs = string.Empty;
		public string doubs1 = string.Empty;
		public string doubs2 = string.Empty;


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!this.IsPostBack)
			{
				createDate.Attributes.Add("onblur", "checkDateTime(this)");
				createDate_text.Attributes.Add("onblur", "checkDateTime(this)");
				getpricecall();
			}
		}
		#region 统计
		/// <summary>
		/// 统计所有信息
		/// </summary>
		public  void getpricecall()
		{
			// Both boxes default to today, and any date supplied in the query overwrites them.
			createDate_text.Text = System.DateTime.Now.ToShortDateString();
			createDate.Text = System.DateTime.Now.ToShortDateString();
			string wei = string.Empty;
			if (!string.IsNullOrEmpty(Request["dataUp"]))
			{
				wei += " and (cart_AddDate>@dataUp or Dateadd(day,Datediff(day,0, cart_AddDate),0)=@dataUp)";
				createDate.Text = Request["dataUp"];
			}
			if (!string.IsNullOrEmpty(Request["datadow"]))
			{
				// Truncation includes the whole end day: for a datadow of day D, a cart at 15:00
				// on D is not before D's midnight, but its truncated date equals D, so it is
				// counted.
				wei += " and (cart_AddDate<@datadow or Dateadd(day,Datediff(day,0, cart_AddDate),0)=@datadow)";
				createDate_text.Text = Request["datadow"];
			}
			// wei and GetDateParameters test the same request keys, so every parameter named in
			// the conditions is supplied; each query gets its own array from a fresh call.
			SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select sum(cart_Amount) as pricall, count(cart_ID) as nums from MT_Cart where cart_ID>0 " + wei + "", GetDateParameters());
			try
			{
				while (dr.Read())
				{
					// SUM returns NULL when no cart matches; that reads here as an empty string
					// and is stored as 0.
					if (!string.IsNullOrEmpty(dr[0].ToString()))
					{
						priceall = dr[0].ToString();

					}
					else
					{
						priceall = "0";
					}

					numberall = dr[1].ToString();
				}
			}
			finally
			{
				dr.Close();
			}
			userall = SqlHelper.ExecuteScalar("select count(u_ID) from MT_User").ToString();
			userall1 = SqlHelper.ExecuteScalar("SELECT count(cart_UID) FROM systemcartuse").ToString();


			SqlDataReader dr2 = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select sum(cart_Amount) as pricall, count(cart_ID) as nums from MT_Cart where isfa=2 and cart_IsPay=1" + wei + "", GetDateParameters());
			try
			{
				while (dr2.Read())
				{
					if (!string.IsNullOrEmpty(dr2[0].ToString()))
					{
						price = dr2[0].ToString();

					}
					else
					{
						price = "0";
					}
					number = dr2[1].ToString();
				}
			}
			finally
			{
				dr2.Close();
			}
			if (userall == "0")
			{
				doubs = "0.00%";
			}
			else
			{
				// Carts per registered user: 30 carts and 200 users give 15.00%.
				doubs = (System.Convert.ToDouble(numberall) / System.Convert.ToDouble(userall) * 100).ToString("0.00") + "%";
			}
			if (numberall == "0")
			{
				doub = "0.00%";
			}
			else
			{
				// Share of carts that are paid: 12 of 30 gives 40.00%.
				doub = (System.Convert.ToDouble(number) / System.Convert.ToDouble(numberall) * 100).ToString("0.00") + "%";
			}
			if (userall == "0")
			{
				doubs1 = "0.00%";
			}
			else
			{
				doubs1 = (System.Convert.ToDouble(userall1) / System.Convert.ToDouble(userall) * 100).ToString("0.00") + "%";
			}
			if (userall == "0")
			{
				doubs2 = "0";
			}
			else
			{
				// Paid total per registered user, without a percent sign: 5000 over 200 users
				// gives 25.00.
				doubs2 = (System.Convert.ToDouble(price) / System.Convert.ToDouble(userall)).ToString("0.00");
			}


		}

		/// <summary>
		/// 日期条件参数
		/// </summary>
		private SqlParameter[] GetDateParameters()
		{
			List<SqlParameter> parms = new List<SqlParameter>();
			if (!string.IsNullOrEmpty(Request["dataUp"]))
			{
				parms.Add(new SqlParameter("@dataUp", Util.ClearUnSafeString(Request["dataUp"])));
			}
			if (!string.IsNullOrEmpty(Request["datadow"]))
			{
				parms.Add(new SqlParameter("@datadow", Util.ClearUnSafeString(Request["datadow"])));
			}
			return parms.ToArray();
		}
		#endregion

		protected void addArtBtn_Click(object sender, System.EventArgs e)
		{
			string tstr = string.Empty;
			if (!string.IsNullOrEmpty(createDate.Text))
			{

				tstr += "&dataUp=" + createDate.Text;
			}
			if (!string.IsNullOrEmpty(createDate_text.Text))
			{

				tstr += "&datadow=" + createDate_text.Text;
			}
			// Reloads the page with the dates in the query; with no dates the query string is
			// empty and all carts are counted.
			Response.Redirect("statiall.aspx?" + tstr);
		}
	}
}
