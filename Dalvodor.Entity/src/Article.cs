/*
 * Holds one Article record in fifteen private fields, each filled only by its matching setter
 * property. With only the implicit parameterless constructor, the ints start at 0, Hits at 0.0 and
 * the strings at null.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类Article 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Article
	{
		private int artid;

		private int artclassid;

		private string arttitle;

		private string artfrom;

		private string artpicpath;

		private string artcon;

		private string artcontent;

		private int flag;

		/// <summary>
		/// Hits is a double rather than an int, so it takes fractional values; whole numbers stay
		/// exact only up to 2^53 (9,007,199,254,740,992).
		/// </summary>
		private double hits;

		private string keyword;

		private int newsweight;

		private string adminname;

		private int adminid;

		private int isimgcontent;

		private string idno;

		public int Artid
		{
			set { artid = value; }
		}

		public int Artclassid
		{
			set { artclassid = value; }
		}

		public string Arttitle
		{
			set { arttitle = value; }
		}

		public string Artfrom
		{
			set { artfrom = value; }
		}

		public string Artpicpath
		{
			set { artpicpath = value; }
		}

		public string Artcon
		{
			set { artcon = value; }
		}

		public string Artcontent
		{
			set { artcontent = value; }
		}

		public int Flag
		{
			set { flag = value; }
		}

		/// <summary>
		/// The value is not checked, so a negative or NaN value is stored as given.
		/// </summary>
		public double Hits
		{
			set { hits = value; }
		}

		public string Keyword
		{
			set { keyword = value; }
		}

		public int Newsweight
		{
			set { newsweight = value; }
		}

		public string Adminname
		{
			set { adminname = value; }
		}

		public int Adminid
		{
			set { adminid = value; }
		}

		public int Isimgcontent
		{
			set { isimgcontent = value; }
		}

		public string Idno
		{
			set { idno = value; }
		}
	}
}
