/*
 * Holds one FeedBack record in private fields set through setter-only properties, mixing ints,
 * strings and one DateTime.
 */
namespace Dalvodor.Entity
{
	using System;

	/// <summary>
	/// 实体类FeedBack 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class FeedBack
	{
		private int msgid;

		private string rname;

		private string content;

		private int msgtype;

		/// <summary>
		/// Stored as a plain string; no address format is checked.
		/// </summary>
		private string rip;

		/// <summary>
		/// A DateTime field is a value type, so when Adddate is never assigned it holds
		/// DateTime.MinValue, not null.
		/// </summary>
		private DateTime adddate;

		private int flag;

		private int isback;

		private int _uid;

		public int Msgid
		{
			set { msgid = value; }
		}

		public string Rname
		{
			set { rname = value; }
		}

		public string Content
		{
			set { content = value; }
		}

		public int Msgtype
		{
			set { msgtype = value; }
		}

		public string Rip
		{
			set { rip = value; }
		}

		public DateTime Adddate
		{
			set { adddate = value; }
		}

		public int Flag
		{
			set { flag = value; }
		}

		public int Isback
		{
			set { isback = value; }
		}

		public int Uid
		{
			set { _uid = value; }
		}
	}
}
