/*
 * Holds one Notice record; the field behind NoticeID is an int and the other five are strings, all
 * assigned through the setters.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类Notice 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Notice
	{
		public Notice() {}

		/// <summary>
		/// Sets title, content, title colour and Isuser; NoticeID stays 0 and Addtime stays null.
		/// </summary>
		public Notice(string _title, string _content, string _titlecolor, string _isuser)
		{
			Title = _title;
			Content = _content;
			Titlecolor = _titlecolor;
			Isuser = _isuser;
		}

		public Notice(int _noticeid) {}

		private int _noticeid;

		private string _title;

		private string _content;

		private string _titlecolor;

		private string _addtime;

		/// <summary>
		/// Isuser is typed as a string, not an int or bool, so any text is accepted.
		/// </summary>
		private string _isuser;

		public int NoticeID
		{
			set { _noticeid = value; }
		}

		public string Title
		{
			set { _title = value; }
		}

		public string Content
		{
			set { _content = value; }
		}

		public string Titlecolor
		{
			set { _titlecolor = value; }
		}

		public string Addtime
		{
			set { _addtime = value; }
		}

		public string Isuser
		{
			set { _isuser = value; }
		}
	}
}
