/*
 * Holds one UserAddress record of seven fields written through setter-only properties.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 实体类UserAddress 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class UserAddress
	{
		public UserAddress() {}

		/// <summary>
		/// Takes the five string values; Id and Uid are not parameters and stay 0, so they must be
		/// set through their setters when needed.
		/// </summary>
		public UserAddress(string _username, string _useraddr, string _usertel, string _usermobile, string _userpost)
		{
			Username = _username;
			Useraddr = _useraddr;
			Usertel = _usertel;
			Usermobile = _usermobile;
			Userpost = _userpost;
		}

		private int id;

		private string username;

		private string useraddr;

		private string usertel;

		private string usermobile;

		/// <summary>
		/// Userpost is a string, so any leading zeros in the value are kept.
		/// </summary>
		private string userpost;

		private int uid;

		public int Id
		{
			set { id = value; }
		}

		public string Username
		{
			set { username = value; }
		}

		public string Useraddr
		{
			set { useraddr = value; }
		}

		public string Usertel
		{
			set { usertel = value; }
		}

		public string Usermobile
		{
			set { usermobile = value; }
		}

		public string Userpost
		{
			set { userpost = value; }
		}

		public int Uid
		{
			set { uid = value; }
		}
	}
}
