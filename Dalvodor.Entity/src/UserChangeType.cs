/*
 * Holds one UserChangeType record in eight private fields written by setter-only properties; no
 * constructor is declared.
 */
namespace Dalvodor.Entity
{
	using System;

	/// <summary>
	/// 实体类UserChangeType 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class UserChangeType
	{

		private int _id;

		private int _uid;

		private string _uname;

		private string _realname;

		private string _mobile;

		private string _des;

		/// <summary>
		/// _adddate is a DateTime, so it holds DateTime.MinValue until assigned, unlike the
		/// string-typed times in User.
		/// </summary>
		private DateTime _adddate;

		private int _flag;

		public int Id
		{
			set { _id = value; }
		}

		public int Uid
		{
			set { _uid = value; }
		}

		public string Uname
		{
			set { _uname = value; }
		}

		public string Realname
		{
			set { _realname = value; }
		}

		public string Mobile
		{
			set { _mobile = value; }
		}

		public string Des
		{
			set { _des = value; }
		}

		public DateTime Adddate
		{
			set { _adddate = value; }
		}

		public int Flag
		{
			set { _flag = value; }
		}
	}
}
