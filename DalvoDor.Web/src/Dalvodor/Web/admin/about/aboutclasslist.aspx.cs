/*
 * Lists the classes of a channel, 6 by default, as an HTML table with edit, manage and delete
 * links. On the first request Page_Load builds the table. When a request carries Class_ID and
 * action=del, it deletes through Delete_Class and rebuilds the table, and for channel 5 it also
 * deletes that class's products. The delete links in the table point to the class manager page,
 * not to this page.
 */
namespace DalvoDor.Web.admin.about
{
	using System;
	using System.Text;
	using System.Data.SqlClient;
	using System.Data;
	using System.Web.UI.HtmlControls;
	using DalvoDor.TemplateAction;
	using DalvoDor.BLL;//Please add references
	using DalvoDor.DBUtility;//Please add references
	using DalvoDor.Common;
	/// <summary>
	/// aboutclasslist 的摘要说明。
	/// </summary>
	public class aboutclasslist : PageBase
	{
		protected HtmlHead Head1;
		protected HtmlForm form1;

		public string channelID = string.Empty;
		public string allstr = string.Empty;
		public string channelBar = string.Empty;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!string.IsNullOrEmpty(Request["channelID"]))
			{
				channelID = Request["channelID"].ToString();
			}
			else
			{
				// Without a channelID the page shows channel 6.
				channelID = "6";
			}
			if (!Page.IsPostBack)
			{
				try
				{
					InitBindData(channelID);
				}
				catch
				{
				}
				// The delete runs only on a first request and after the initial bind, so a failed
				// delete still leaves a rendered table.
				if (!string.IsNullOrEmpty(Request["Class_ID"]) && Request["action"] == "del")
				{
					bool deleted = false;
					try
					{
						int id = Util.GetStringToInt32(Request["Class_ID"]);
						deleted = this.Delete_Class(Request["Class_ID"]);
						// Rebuilt so the table no longer lists the deleted class.
						InitBindData(channelID);
					}
					catch
					{
					}

					try//删除类别下的产品
					{
						// Products are removed only after the class delete succeeded and only for
						// channel 5.
						if (deleted && Request["channelID"].ToString() == "5")
						{
							SqlHelper.ExecuteNonQuery("delete from MT_Pro where pro_kind=" + Util.GetStringToInt32(Request["Class_ID"]));
						}
					}
					catch { }
				}
			}
		}
		   
		/// <summary>
		/// 绑定分类 
		/// </summary>
		public void InitBindData(string channelId)
		{
			MT_Channel bllChannel = new MT_Channel();
			channelBar = bllChannel.ChannelNavigation(channelId, "class");
			// editstr stays empty here, so the link text and confirm text insert nothing in its
			// place.
			string editstr = string.Empty; //修改名称
			using (SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "SELECT Class_ID,Class_Name,Class_Depth,Class_Path,Parent_ID,Channel_ID FROM Class WHERE Channel_ID=" + Util.GetStringToInt32(channelId) + " ORDER BY Class_Order "))
			{

				StringBuilder str = new StringBuilder();
				str.Append("<table width='100%' border='0' bordercolor='#DEE7F6' class=\"tablebody\" style=' border-collapse:collapse'  cellpadding='0' cellspacing='1' id='classdrag'><tr bgcolor=\"#63B6DE\" align='center' style=\"color: #ffffff;font-weight:bold\" height=\"30\"><td width='60%' height=20>分类</td><td>分类ID号</td><td align='center'>操作</td> </tr> ");

				while (dr.Read())
				{
					str.Append("<tr onmouseover=\"this.style.backgroundColor='#F9F9F9'\" onmouseout=\"this.style.backgroundColor=''\"  id='" + dr[0].ToString() + "'  channelId='" + dr[5].ToString() + "'   name='" + dr[3].ToString() + "' height='25px'  ><td >");
					// Same indentation rule: depth 3 adds two groups of four non-breaking spaces.
					for (int i = 1; i < Convert.ToInt32(dr[2]); i++)
					{
						str.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
					}
					string imgstr = string.Empty;
					if (dr[2].ToString() == "1")
					{
						imgstr = "<img src='../image/more.gif'>";
					}
					else
					{
						imgstr = "<img src='../image/less.gif'>";
					}
					str.Append(imgstr + dr[1].ToString() + "</td><td align='center'>" + dr[0].ToString() + "</td><td align='center'><a href='aboutclass.aspx?id=" + dr[0].ToString() + "' title='修改类别名称和描述'>修改类名</a>");
					// Classes of channel 5 get no management link; all other classes link to
					// abouts.aspx with the class id and channel id.
					if (dr[5].ToString() != "5")
					{
						str.Append("&nbsp;<a href='../about/abouts.aspx?Class_ID=" + dr[0].ToString() + "&classid="+dr[5].ToString()+"'  title='管理属于该类别的信息'>" + editstr + "管理</a>");
					}
					
					// The deletion request goes to Channel_Class_Manage.aspx, which afterwards
					// shows its own page rather than this list.
					str.Append("&nbsp;<a href='../Class/Channel_Class_Manage.aspx?Class_ID=" + dr[0].ToString() + "&action=del&channelID=" + dr[5].ToString() + "'  onclick='javascript:if(confirm(\"确定要删除吗？此操作将删除属于该分类的所有" + editstr + "！此操作不可恢复！\"))return true;else return false;'>");
					str.Append("删除");
					str.Append("</a>");
					str.Append("</td></tr><tr><td height=\"1\" colspan=\"4\" bgcolor=\"#e3e3e3\"></td></tr>");
				}
				str.Append("</table>");
				allstr = str.ToString();
			}
		}

		/// <summary>
		/// 删除类别
		/// </summary>
		/// <param name="ClassId">分类id</param>
		public bool Delete_Class(string ClassId)
		{
			try
			{
				MT_ChannelClass bllChannelClass = new MT_ChannelClass();
				// A nonzero result means failure. A second call chooses the message: 1 gets the
				// has-subclasses text and other values get the generic failure text.
				if (bllChannelClass.DeleteChannelClass(ClassId) != 0)
				{
					if (bllChannelClass.DeleteChannelClass(ClassId) == 1)
					{
						alert.showAndGoClientScript("对不起！该分类下有子分类，不能删除，删除失败！", "aboutclasslist.aspx", Page);
					}
					else
					{
						alert.showAndGoClientScript("出现异常！删除失败！", "aboutclasslist.aspx", Page);
					}
					return false;
				}
				return true;
			}
			catch
			{
				alert.showAndGoClientScript("出现异常！删除失败！", "aboutclasslist.aspx", Page);
			}
			return false;
		}
	}
}
