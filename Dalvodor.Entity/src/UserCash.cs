namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类UserCash 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class UserCash
	{
		/// <summary>
		/// 用户ID
		/// </summary>
		private int uid;

		/// <summary>
		/// 用户名
		/// </summary>
		private string uname;

		/// <summary>
		/// 订单号
		/// </summary>
		private string cashno;

		/// <summary>
		/// 申请总额
		/// </summary>
		private decimal totalmoney;

		/// <summary>
		/// 申请金额
		/// </summary>
		private decimal cashmoney;

		/// <summary>
		/// 比率
		/// </summary>
		private decimal cashper;

		/// <summary>
		/// 银行名称也
		/// </summary>
		private string bankname;

		/// <summary>
		/// 账号
		/// </summary>
		private string cardno;

		/// <summary>
		/// 姓名
		/// </summary>
		private string username;

		/// <summary>
		/// 分行名称
		/// </summary>
		private string addr;

		/// <summary>
		/// 用户ID
		/// </summary>
		public int Uid
		{
			set { uid = value; }
		}

		/// <summary>
		/// 用户名
		/// </summary>
		public string Uname
		{
			set { uname = value; }
		}

		/// <summary>
		/// 订单号
		/// </summary>
		public string Cashno
		{
			set { cashno = value; }
		}

		/// <summary>
		/// 申请总额
		/// </summary>
		public decimal Totalmoney
		{
			set { totalmoney = value; }
		}

		/// <summary>
		/// 申请金额
		/// </summary>
		public decimal Cashmoney
		{
			set { cashmoney = value; }
		}

		/// <summary>
		/// 比率
		/// </summary>
		public decimal Cashper
		{
			set { cashper = value; }
		}

		/// <summary>
		/// 银行名称也
		/// </summary>
		public string Bankname
		{
			set { bankname = value; }
		}

		/// <summary>
		/// 账号
		/// </summary>
		public string Cardno
		{
			set { cardno = value; }
		}

		/// <summary>
		/// 姓名
		/// </summary>
		public string Username
		{
			set { username = value; }
		}

		/// <summary>
		/// 分行名称
		/// </summary>
		public string Addr
		{
			set { addr = value; }
		}
	}
}
