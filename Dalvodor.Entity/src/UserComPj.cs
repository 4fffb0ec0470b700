/*
 * Holds one UserComPj record of sixteen fields written through setter-only properties. It carries
 * two parallel sets of identity values, Uid/Uname/Ucomname and Pjuid/Pjuname/Pjucomname. It also
 * holds int codes next to string names: Pjutype beside Pjutypename, and Pjval beside Pjvalname.
 */
namespace Dalvodor.Entity
{
	using System;

	/// <summary>
	/// 实体类UserComPj 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class UserComPj
	{
		private int id;

		private int uid;

		private string uname;

		private string ucomname;

		/// <summary>
		/// Nothing ties Pjutype to Pjutypename; each is set on its own, so the two can disagree.
		/// </summary>
		private int pjutype;

		private string pjutypename;

		private int pjval;

		private string pjvalname;

		private int pjuid;

		private string pjuname;

		private string pjucomname;

		/// <summary>
		/// Pjdate is a DateTime and holds DateTime.MinValue if it is never set.
		/// </summary>
		private DateTime pjdate;

		/// <summary>
		/// Pjscore accepts any int, including negatives; no range is checked.
		/// </summary>
		private int pjscore;

		private int flag;

		private string pjip;

		private string pjcontent;

		public int Id
		{
			set { id = value; }
		}

		public int Uid
		{
			set { uid = value; }
		}

		public string Uname
		{
			set { uname = value; }
		}

		public string Ucomname
		{
			set { ucomname = value; }
		}

		public int Pjutype
		{
			set { pjutype = value; }
		}

		public string Pjutypename
		{
			set { pjutypename = value; }
		}

		public int Pjval
		{
			set { pjval = value; }
		}

		public string Pjvalname
		{
			set { pjvalname = value; }
		}

		public int Pjuid
		{
			set { pjuid = value; }
		}

		public string Pjuname
		{
			set { pjuname = value; }
		}

		public string Pjucomname
		{
			set { pjucomname = value; }
		}

		public DateTime Pjdate
		{
			set { pjdate = value; }
		}

		public int Pjscore
		{
			set { pjscore = value; }
		}

		public int Flag
		{
			set { flag = value; }
		}

		public string Pjip
		{
			set { pjip = value; }
		}

		public string Pjcontent
		{
			set { pjcontent = value; }
		}
	}
}
