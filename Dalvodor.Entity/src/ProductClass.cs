/*
 * Holds one ProductClass record of seven fields, and its filling constructor assigns all of them
 * through the setters.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类ProductClass 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class ProductClass
	{
		// 构造函数
		public ProductClass() {}

		/// <summary>
		/// Takes istj last, while the NewsClass constructor takes it fifth; since the neighbouring
		/// arguments are all ints, a call copied between the two would shift values without a type
		/// error.
		/// </summary>
		public ProductClass(int _id, string _classname, int _pid, int _classlevel, int _isend, int _orderno, int _istj)
		{
			Id = _id;
			Classname = _classname;
			Pid = _pid;
			Classlevel = _classlevel;
			Isend = _isend;
			Orderno = _orderno;
			Istj = _istj;
		}
		private int istj;

		private int orderno;

		private int isend;

		private int id;

		private string classname;

		private int pid;

		private int classlevel;

		public int Istj
		{
			set { istj = value; }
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
