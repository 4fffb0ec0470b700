/*
 * Holds one NetLink record of seven fields written through setter-only properties.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类NetLink 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class NetLink
	{
		public NetLink() {}

		/// <summary>
		/// Sets only Linktype, Linkwebname and Linkwebhttp; Linkid, Linkshowtype and Orderid stay
		/// 0, and Linkweblogo stays null.
		/// </summary>
		public NetLink(int _linktype, string _linkwebname, string _linkwebhttp)
		{
			Linktype = _linktype;
			Linkwebname = _linkwebname;
			Linkwebhttp = _linkwebhttp;
		}
		private int linkid;

		private int linktype;

		private string linkwebname;

		private string linkwebhttp;

		private string linkweblogo;

		private int linkshowtype;

		private int orderid;

		public int Linkid
		{
			set { linkid = value; }
		}

		public int Linktype
		{
			set { linktype = value; }
		}

		public string Linkwebname
		{
			set { linkwebname = value; }
		}

		/// <summary>
		/// The string is stored unchanged; no URL format is checked.
		/// </summary>
		public string Linkwebhttp
		{
			set { linkwebhttp = value; }
		}

		public string Linkweblogo
		{
			set { linkweblogo = value; }
		}

		public int Linkshowtype
		{
			set { linkshowtype = value; }
		}

		public int Orderid
		{
			set { orderid = value; }
		}
	}
}
