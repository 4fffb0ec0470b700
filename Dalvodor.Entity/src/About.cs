/*
 * Holds six values for an About record, each assigned through a setter-only property into its
 * private field; the parameterless constructor leaves the ints at 0 and the strings null.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类About 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class About
	{
		public About() {}

		private int _aboutid;

		private string _title;

		private string _filename;

		private int _orderno;

		private string _content;

		private int _flag;

		public int Aboutid
		{
			set { _aboutid = value; }
		}

		public string Title
		{
			set { _title = value; }
		}

		public string Filename
		{
			set { _filename = value; }
		}

		public int Orderno
		{
			set { _orderno = value; }
		}

		public string Content
		{
			set { _content = value; }
		}

		public int Flag
		{
			set { _flag = value; }
		}
	}
}
