/*
 * Lists a channel's classes as an HTML table for administration and handles deleting a class.
 * Page_Load reads channelID and, on the first request, builds the table through InitBindData. When
 * that request also carries Class_ID with action=del, it deletes through Delete_Class and rebuilds
 * the table, and for channel 5 it also deletes the products of that class. InitBindData fills
 * channelBar and allstr and sets the wording used in the delete confirmations.
 */
namespace DalvoDor.Web.admin.Class
{
	using System;
	using System.Text;
	using System.Data.SqlClient;
	using System.Configuration.Provider;
	using System.Web.UI.HtmlControls;
	using DalvoDor.TemplateAction;
	using DalvoDor.DBUtility;//Please add references
	using DalvoDor.BLL;//Please add references
	using DalvoDor.Common;
	/// <summary>
	/// Channel_Class_Manage 的摘要说明。
	/// </summary>
	public class Channel_Class_Manage : PageBase
	{
		protected HtmlForm form1;

		public string channelID = string.Empty;
		public string allstr = string.Empty;
		public string channelBar = string.Empty;
		/// <summary>
		/// Heading text, set only for channels 3 and 4 and left empty for other channels.
		/// </summary>
		public string classname = string.Empty;
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(Request["channelID"]))
			{
				channelID = Request["channelID"].ToString();
				if (Util.GetStringToInt32(channelID) == 3)
				{
					classname = "新闻"; //分类标题
				}
				else if (Util.GetStringToInt32(channelID) == 4)
				{
					classname = "帮助中心"; //分类标题
				}
			}
			else
			{
				alert.show("提供的频道ID有误！");
			}
			if (!Page.IsPostBack)
			{
				try
				{
					// Built before any delete is attempted, so the page still has a table when the
					// delete branch fails.
					InitBindData(channelID);
				}
				catch
				{
				}
				if (!string.IsNullOrEmpty(Request["Class_ID"]) && Request["action"] == "del")
				{
					bool deleted = false;
					try
					{
						int id= Util.GetStringToInt32(Request["Class_ID"]);
						deleted = this.Delete_Class(Request["Class_ID"]);
						// Rebuilt after the delete so the table no longer lists the removed class.
						InitBindData(channelID);
					}
					catch
					{
					}
					
					try//删除类别下的产品
					{
						// Products are deleted only after a successful class delete and only for
						// channel 5; they are matched by pro_kind equal to the class id.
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
			string editstr = string.Empty; //修改名称
			try
			{
				// A DBNull result fails the string cast and lands in the catch, and a missing row
				// gives null; both fall back to the default word, as does an empty value.
				editstr = (string)SqlHelper.ExecuteScalar("Select bz from MT_InforChannel where MT_ID=" + Util.GetStringToInt32(channelId));

				if (string.IsNullOrEmpty(editstr))
				{
					editstr = "信息";
				}
			}
			catch
			{
				editstr = "信息";
			}


			using (SqlDataReader dr = SqlHelper.ExecuteReader("SELECT Class_ID,Class_Name,Class_Depth,Class_Path,Parent_ID,Channel_ID,mt_order FROM Class WHERE Channel_ID=" + Util.GetStringToInt32(channelId) + "  ORDER BY Class_Order "))
			{

				StringBuilder str = new StringBuilder();
				str.Append("<table width='100%' border='0' bordercolor='#DEE7F6' class=\"tablebody\" style=' border-collapse:collapse'  cellpadding='0' cellspacing='1' id='classdrag'><tr bgcolor=\"#63B6DE\" align='center' style=\"color: #ffffff;font-weight:bold\" height=\"30\"><td width='60%'   >分类名称</td><td>分类ID号</td><td align='center'>操作</td></tr> ");

				while (dr.Read())
				{
					// Each row carries the class id as its id, plus the channel id and the
					// Class_Path as attributes.
					str.Append("<tr onmouseover=\"this.style.backgroundColor='#F9F9F9'\" onmouseout=\"this.style.backgroundColor='#ffffff'\"  id='" + dr[0].ToString() + "' style='background-color:#ffffff;'  channelId='" + dr["Channel_ID"].ToString() +"'   name='" + dr["Class_Path"].ToString() + "'  height='25px' ><td  >");
					// Indents by depth: depth 3 adds two groups of four non-breaking spaces, and
					// depth 1 adds none.
					for (int i = 1; i < Convert.ToInt32(dr["Class_Depth"]); i++)
					{
						str.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
					}
					string imgstr = string.Empty;
					// Top-level classes get the more image and deeper classes get the less image.
					if (dr["Class_Depth"].ToString() == "1")
					{
						imgstr = "<img src='../image/more.gif'>";
					}
					else
					{
						imgstr = "<img src='../image/less.gif'>";
					}
					str.Append(imgstr + dr[1].ToString());
					str.Append(" </td><td align='center'>" + dr[0].ToString());
					str.Append("</td><td  align='center'><a href='Channel_Class_Modify.aspx?Class_ID=" + dr[0].ToString() + "' >修改分类</a>");
					// The delete link returns to this page with action=del, which Page_Load
					// handles; the confirm text uses editstr to name what will be removed.
					str.Append("&nbsp;<a href='Channel_Class_Manage.aspx?Class_ID=" + dr[0].ToString() + "&action=del&channelID=" + dr["Channel_ID"].ToString() + "'  onclick='javascript:if(confirm(\"确定要删除吗？此操作将删除属于该分类的所有" + editstr + "！此操作不可恢复！\"))return true;else return false;'>");
					str.Append("删除");
					str.Append("</a>");
					str.Append("</td></tr>");
					str.Append("</td></tr><tr><td height=\"1\" colspan=\"4\" bgcolor=\"#e3e3e3\"></td></tr>");
				}
				str.Append("</tbody></table>");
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
				// Any nonzero result counts as failure. The result of a second call picks the
				// message: 1 gets the cannot-delete text and other values get the generic text.
				if (bllChannelClass.DeleteChannelClass(ClassId) != 0)
				{
					if (bllChannelClass.DeleteChannelClass(ClassId) == 1)
					{
						alert.showAndGoClientScript("对不起！不能删除，删除失败！", "Channel_Class_Manage.aspx", Page);
					}
					else
					{
						alert.showAndGoClientScript("出现异常！删除失败！", "Channel_Class_Manage.aspx", Page);
					}
					return false;
				}
				// Returns true only on a zero result; Page_Load checks this before deleting
				// products.
				return true;
			}
			catch
			{
				alert.showAndGoClientScript("出现异常！删除失败！", "Channel_Class_Manage.aspx", Page);
			}
			return false;
		}
	}
}
