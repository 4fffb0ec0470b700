/*
 * Holds one HelpClass record and offers two filling constructors that set different subsets of its
 * ten fields through the property setters.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类HelpClass 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class HelpClass
	{
		public HelpClass() {}

		/// <summary>
		/// Sets six values including Orderno; Rootid stays 0 and Title, Content and Idno stay null.
		/// </summary>
		public HelpClass(int _id, string _classname, int _classtype, int _pid, int _classlevel, int _orderno)
		{
			Id = _id;
			Classname = _classname;
			Classtype = _classtype;
			Pid = _pid;
			Classlevel = _classlevel;
			Orderno = _orderno;
		}

		/// <summary>
		/// Sets nine values including Rootid, Title, Content and Idno but not Orderno, which stays
		/// 0; a caller needing Orderno must assign it afterwards.
		/// </summary>
		public HelpClass(int _id, string _classname, int _classtype, int _pid, int _rootid, int _classlevel, string _title, string _content, string _idno)
		{
			Id = _id;
			Classname = _classname;
			Classtype = _classtype;
			Pid = _pid;
			Rootid = _rootid;
			Classlevel = _classlevel;
			Title = _title;
			Content = _content;
			Idno = _idno;
		}

		/// <summary>
		/// _id and _classname carry an underscore prefix unlike the other fields; they are written
		/// through Id and Classname.
		/// </summary>
		private int _id;

		private string _classname;

		private int classtype;

		private int pid;

		private int rootid;

		private int classlevel;

		private string title;

		private string content;

		private string idno;

		private int orderno;

		public int Id
		{
			set { _id = value; }
		}

		public string Classname
		{
			set { _classname = value; }
		}

		public int Classtype
		{
			set { classtype = value; }
		}

		public int Pid
		{
			set { pid = value; }
		}

		public int Rootid
		{
			set { rootid = value; }
		}

		public int Classlevel
		{
			set { classlevel = value; }
		}

		public string Title
		{
			set { title = value; }
		}

		public string Content
		{
			set { content = value; }
		}

		public string Idno
		{
			set { idno = value; }
		}

		public int Orderno
		{
			set { orderno = value; }
		}
	}
}
