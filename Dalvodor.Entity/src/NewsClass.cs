/*
 * Holds one NewsClass record of eight fields; its filling constructor takes all eight, so an
 * object built with it needs no further setter calls.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类NewsClass 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class NewsClass

	{
		// 构造函数
		public NewsClass() {}

		/// <summary>
		/// The parameter order (id, classname, pid, classlevel, istj, isend, orderno, idno) differs
		/// from the order the fields are declared in, so match arguments by parameter name, not by
		/// field position.
		/// </summary>
		public NewsClass(int _id, string _classname, int _pid, int _classlevel, int _istj, int _isend, int _orderno, string _idno)
		{
			Id = _id;
			Classname = _classname;
			Pid = _pid;
			Classlevel = _classlevel;
			Istj = _istj;
			Isend = _isend;
			Orderno = _orderno;
			Idno = _idno;
		}

		private string idno;

		private int orderno;

		private int isend;

		private int id;

		private int istj;

		private string classname;

		private int pid;

		private int classlevel;

		public string Idno
		{
			set { idno = value; }
		}

		public int Orderno
		{
			set { orderno = value; }
		}

		public int Isend
		{
			set { isend = value; }
		}

		public int Id
		{
			set { id = value; }
		}

		public int Istj
		{
			set { istj = value; }
		}

		public string Classname
		{
			set { classname = value; }
		}

		public int Pid
		{
			set { pid = value; }
		}

		public int Classlevel
		{
			set { classlevel = value; }
		}
	}
}
