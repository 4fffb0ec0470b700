/*
 * Renders a product's picture thumbnails as HTML list items. Page_Load reads the pid request value
 * into pid. GetPic rereads that value URL-decoded and queries MT_Propic for the product's picture
 * URLs. It then builds one linked 74x74 image item per row, or a single default image item when
 * the product has no rows.
 */
namespace DalvoDor.Web.Product
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DalvoDor.BLL;
	using DalvoDor.DBUtility;

	using System.Data.SqlClient;

	using System.Text;

	using DalvoDor.TemplateAction;//Please add references
	using DalvoDor.Model;

	/// <summary>
	/// SProduct 的摘要说明。
	/// </summary>
	public class SProduct : System.Web.UI.Page
	 
	{
		protected HtmlHead Head1;

		/// <summary>
		/// Product id parsed from the pid request value; it stays 0 when the value is absent or
		/// empty.
		/// </summary>
		public int pid = 0;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!string.IsNullOrEmpty(Request["pid"]))
			{
				pid = Util.GetStringToInt32(Request["pid"]);
			}
		}

		public string GetPic()
		{
			StringBuilder tstr= new StringBuilder ();
			if (!string.IsNullOrEmpty(Request["pid"]))
			{
				// Counts the rows read so the default image can stand in when the product has no
				// pictures; with no pid at all the method returns an empty string.
				int i = 0;
				pid = Util.GetStringToInt32(Server.UrlDecode(Request["pid"]));
				using (SqlDataReader dr = SqlHelper.ExecuteReader("select propicUrl from MT_Propic where proid=" + pid))
				{
					while (dr.Read())
					{
						i++;
						tstr.Append("<li><a href='" + dr[0].ToString() + "'><img height='74' width='74' src='" + dr[0].ToString() + "'></a></li>");
					}
				}
				if (i == 0)
				{
					tstr.Remove(0, tstr.Length);
					tstr.Append("<li><a href='/Skins/image/47-47.jpg'><img height='74' width='74' src='/Skins/image/47-47.jpg'></a></li>");
				}
			}

			   
			return tstr.ToString();
		}

   
  }
}
