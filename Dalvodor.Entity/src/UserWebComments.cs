/*
 * Holds one UserWebComments record in twenty-one private fields, each written only by a setter
 * property. Only the implicit parameterless constructor exists, so every field starts at 0 or
 * null.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类UserWebComments 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class UserWebComments
	{
		private int uid;

		private string uname;

		private int lyuid;

		private string lyuname;

		private string lyrealname;

		private string lycomname;

		private string lyip;

		/// <summary>
		/// Lydate and Hfdate are strings rather than DateTime, so no parsing happens and an unset
		/// value is null.
		/// </summary>
		private string lydate;

		private string hfdate;

		private string lycontent;

		private int flag;

		private int lytype;

		private int isback;

		/// <summary>
		/// The field and its property are spelled Hfconetent; binding by name must use that exact
		/// spelling.
		/// </summary>
		private string hfconetent;

		/// <summary>
		/// Realname is a separate field from Lyrealname; setting one leaves the other unchanged.
		/// </summary>
		private string realname;

		/// <summary>
		/// Lyobjid, Lyobjtype and Lyobjdes are independent fields; nothing here checks that they
		/// agree.
		/// </summary>
		private int lyobjid;

		private int lyobjtype;

		private string lyobjdes;

		private string qq;

		private string lytel;

		private string lyemail;

		public int Uid
		{
			set { uid = value; }
		}

		public string Uname
		{
			set { uname = value; }
		}

		public int Lyuid
		{
			set { lyuid = value; }
		}

		public string Lyuname
		{
			set { lyuname = value; }
		}

		public string Lyrealname
		{
			set { lyrealname = value; }
		}

		public string Lycomname
		{
			set { lycomname = value; }
		}

		public string Lyip
		{
			set { lyip = value; }
		}

		public string Lydate
		{
			set { lydate = value; }
		}

		public string Hfdate
		{
			set { hfdate = value; }
		}

		public string Lycontent
		{
			set { lycontent = value; }
		}

		public int Flag
		{
			set { flag = value; }
		}

		public int Lytype
		{
			set { lytype = value; }
		}

		public int Isback
		{
			set { isback = value; }
		}

		public string Hfconetent
		{
			set { hfconetent = value; }
		}

		public string Realname
		{
			set { realname = value; }
		}

		public int Lyobjid
		{
			set { lyobjid = value; }
		}

		public int Lyobjtype
		{
			set { lyobjtype = value; }
		}

		public string Lyobjdes
		{
			set { lyobjdes = value; }
		}

		public string Qq
		{
			set { qq = value; }
		}

		public string Lytel
		{
			set { lytel = value; }
		}

		public string Lyemail
		{
			set { lyemail = value; }
		}
	}
}
