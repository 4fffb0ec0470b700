/*
 * Holds one Area record in private fields that are written only through setter properties.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类Area 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Area
	{
		#region 构造函数

		public Area() {}

		/// <summary>
		/// Routes each argument through its property setter; Istj is not a parameter, so an object
		/// built here keeps Istj at 0 until it is set.
		/// </summary>
		public Area(int _id, string _areaname, int _pid, int _arealevel)
		{
			Id = _id;
			Areaname = _areaname;
			Pid = _pid;
			Arealevel = _arealevel;
		}

		#endregion

		private int id;

		private string areaname;

		private int pid;

		private int arealevel;

		private int _istj;

		public int Id
		{
			set { id = value; }
		}

		public string Areaname
		{
			set { areaname = value; }
		}

		public int Pid
		{
			set { pid = value; }
		}

		public int Arealevel
		{
			set { arealevel = value; }
		}

		public int Istj
		{
			set { _istj = value; }
		}
	}
}
