/*
 * Holds one MemberGroup record and has three constructors with growing argument lists, each
 * assigning through the setters.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类MemberGroup 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class MemberGroup
	{

		// 构造函数

		public MemberGroup() {}

		/// <summary>
		/// Leaves Groupid, Orderid and Isreg at 0, Spacesize at 0.0 and Groupmoney at 0m.
		/// </summary>
		public MemberGroup(string _groupname, string _groupdes)
		{
			Groupname = _groupname;
			Groupdes = _groupdes;
		}

		/// <summary>
		/// 创建类进行赋值
		/// </summary>
		public MemberGroup(int _groupid, string _groupname, string _groupdes)
		{
			Groupid = _groupid;
			Groupname = _groupname;
			Groupdes = _groupdes;
		}

		private int groupid;

		private string groupname;

		private string groupdes;

		private int orderid;

		private double spacesize;

		/// <summary>
		/// Groupmoney is decimal, so base-10 values such as 0.1 stay exact, while Spacesize beside
		/// it is a double.
		/// </summary>
		private decimal groupmoney;

		private int isreg;

		public int Groupid
		{
			set { groupid = value; }
		}

		public string Groupname
		{
			set { groupname = value; }
		}

		public string Groupdes
		{
			set { groupdes = value; }
		}

		public int Orderid
		{
			set { orderid = value; }
		}

		public double Spacesize
		{
			set { spacesize = value; }
		}

		public decimal Groupmoney
		{
			set { groupmoney = value; }
		}

		public int Isreg
		{
			set { isreg = value; }
		}
	}
}
