/*
 * Holds one SysMsg record of six fields set through setter-only properties.
 */
namespace Dalvodor.Entity
{
	using System;

	/// <summary>
	/// 实体类SysMsg 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class SysMsg
	{
		public SysMsg() {}

		/// <summary>
		/// Sets Title, Content and Uid; Msgid and Isread stay 0, and Addtime stays
		/// DateTime.MinValue because DateTime is a value type.
		/// </summary>
		public SysMsg(string _title, string _content, int _uid)
		{
			Title = _title;
			Content = _content;
			Uid = _uid;
		}

		private int msgid;

		private string title;

		private string content;

		private int uid;

		private int isread;

		private DateTime addtime;

		public int Msgid
		{
			set { msgid = value; }
		}

		public string Title
		{
			set { title = value; }
		}

		public string Content
		{
			set { content = value; }
		}

		public int Uid
		{
			set { uid = value; }
		}

		public int Isread
		{
			set { isread = value; }
		}

		public DateTime Addtime
		{
			set { addtime = value; }
		}
	}
}
