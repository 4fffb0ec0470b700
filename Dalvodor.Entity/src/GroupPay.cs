/*
 * Holds one GroupPay record of seven int fields, each written by a setter-only property.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类GroupPay 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class GroupPay
	{
		private int id;

		private int groupid;

		private int serverdate;

		/// <summary>
		/// Paymoney is an int, so it holds only whole numbers between int.MinValue and
		/// int.MaxValue; fractional amounts can't be stored.
		/// </summary>
		private int paymoney;

		private int giftdate;

		private int flag;

		private int points;

		public int Id
		{
			set { id = value; }
		}

		public int Groupid
		{
			set { groupid = value; }
		}

		public int Serverdate
		{
			set { serverdate = value; }
		}

		public int Paymoney
		{
			set { paymoney = value; }
		}

		public int Giftdate
		{
			set { giftdate = value; }
		}

		public int Flag
		{
			set { flag = value; }
		}

		public int Points
		{
			set { points = value; }
		}
	}
}
