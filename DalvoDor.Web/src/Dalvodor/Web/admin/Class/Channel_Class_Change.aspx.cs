/*
 * Lets an administrator move a class to a new parent within a channel. Page_Load takes Class_ID
 * and channelID from the request. On the first request it fills ClassList with a top-level choice
 * plus the channel's classes whose path does not contain the moved class's id. The change button
 * sends the chosen parent to MT_ChannelClass.UpdateChannelClassSimple and returns to the class
 * manager with a result message; the reset button returns there directly.
 */
namespace DalvoDor.Web.admin.Class
{
	using System;
	using System.Data.SqlClient;
	using System.Data;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DalvoDor.BLL;
	using DalvoDor.DBUtility;
	using DalvoDor.Common;
	using DalvoDor.TemplateAction;

	/// <summary>
	/// Channel_Class_Change 的摘要说明。
	/// </summary>
	public class Channel_Class_Change : PageBase
	{
		protected HtmlForm form1;
		protected ListBox ClassList;
		protected Button changeBtn;
		protected Button changeResetBtn;

		/// <summary>
		/// 分类id
		/// </summary>
		private string _classID = string.Empty;
		/// <summary>
		/// 分类id
		/// </summary>
		private string ClassID
		{
			get
			{
				return _classID;
			}
		}
		/// <summary>
		/// 指定的频道id
		/// </summary>
		private string _channelID = string.Empty;
		/// <summary>
		/// 指定的频道id
		/// </summary>
		private string ChannelID
		{
			get
			{
				return _channelID;
			}
		}
		/// <summary>
		/// Navigation markup for the channel, filled by BindChannelClass.
		/// </summary>
		public string channelBar = string.Empty;
     
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!string.IsNullOrEmpty(Request["Class_ID"]) && !string.IsNullOrEmpty(Request["channelID"]))
			{
				// Both ids must be present; otherwise an alert is issued and both ids stay empty
				// for the rest of the request.
				_classID = Request["Class_ID"].ToString();
				_channelID = Request["channelID"].ToString();
			}
			else
			{
				alert.show("发现异常！参数传递错误！");
			}
			// The list is filled only on the first request, because BindChannelClass clears the
			// items and with them the user's selection; on postback the items come back through
			// view state.
			if (!Page.IsPostBack)
			{
				BindChannelClass(ClassID, ChannelID, ClassList);
				//确认转换操作
				changeBtn.Attributes.Add("onclick", "javascript:return confirm('你确认要执行此操作吗？')");
			}
		}

		/// <summary>
		/// 绑定准备要转换的类别
		/// </summary>
		/// <param name="classId">分类id</param>
		/// <param name="channelId">频道id</param>
		/// <param name="listbox">绑定的服务器控件</param>
		public void BindChannelClass(string classId, string channelId, ListBox listbox)
		{
			try
			{
				MT_Channel bllChannel = new MT_Channel();
				listbox.Items.Clear();
				channelBar = bllChannel.ChannelNavigation(channelId, "class");
				string connectionString = SqlHelper.ConnectionStringLocalTransaction;
				SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@classId", WebUtility.InputText(classId, classId.Length)) };
				// The CHARINDEX test drops the class itself and everything whose path runs through
				// it. For classId 7, the path 1|7|12 becomes |1|7|12|, which contains |7|, so that
				// row is excluded. The path 1|17 becomes |1|17| and stays, because wrapping both
				// sides in bars keeps 7 from matching 17.
				using (SqlDataReader dr = SqlHelper.ExecuteReader(connectionString, CommandType.Text, "SELECT  Class_ID,Class_Name,Class_Depth FROM Class WHERE Channel_ID=" + Util.GetStringToInt32(channelId) + " AND CHARINDEX('|'+@classId+'|','|'+Class_Path+'|',0)=0" + "  ORDER BY Class_Order ", parms))
				{
					// Value 0 stands for the top level and is always the first item, ahead of any
					// class rows.
					listbox.Items.Add(new ListItem("→转换成顶级类别", "0"));
					string nameStr = string.Empty;
					string optionStr = string.Empty;
					while (dr.Read())
					{
						nameStr = string.Empty;
						optionStr = string.Empty;
						// Adds one prefix character per level below the top: depth 3 gives two
						// characters and depth 1 gives none.
						for (int i = 1; i < Util.GetStringToInt32(dr[2].ToString()); i++)
						{
							optionStr += "\uE800";
						}
						nameStr = optionStr + "→" + dr[1].ToString();
						listbox.Items.Add(new ListItem(nameStr, dr[0].ToString()));
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 转换类别
		/// </summary>
		/// <param name="Class_ID">分类id</param>
		/// <param name="Parent_ID">父类id</param>
		/// <param name="Channel_ID">频道id</param>
		/// <returns>
		/// int 转换结果状态码，0 为成功。
		/// </returns>
		public int Update_Class(string Class_ID, string Parent_ID, string Channel_ID)
		{
			MT_ChannelClass self = new MT_ChannelClass();
			 return self.UpdateChannelClassSimple(Class_ID, Parent_ID, Channel_ID);

		}
		
		
		protected void changeBtn_Click(object sender, System.EventArgs e)
		{
			if (ClassList.SelectedIndex == -1)
			{
				alert.showAndGoClientScript("请选择一个你所要转换至的类别！", "Channel_Class_Change.aspx.", Page);
			}
			else
			{
				int stateCode = Update_Class(ClassID, ClassList.SelectedValue.ToString(), _channelID);
				// 0 is the success code; every other value leads to the failure message, and both
				// paths return to the manager for the same channel.
				if (stateCode == 0)
				{
					alert.showAndGo("转换成功！", "Channel_Class_Manage.aspx?channelID=" + ChannelID);
				}
				else
				{
					alert.showAndGo("发生异常！转换失败！", "Channel_Class_Manage.aspx?channelID=" + ChannelID);
				}
			}
		}

		protected void changeResetBtn_Click(object sender, System.EventArgs e)
		{
			alert.GoHref("Channel_Class_Manage.aspx?channelID=" + ChannelID + string.Empty);
		}
	}
}
