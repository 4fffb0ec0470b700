/*
 * Holds one User record in private fields, each written by a matching setter-only property that
 * stores the value unchecked. The class is marked [Serializable], so runtime serialization writes
 * every field, private ones included. Deserialization restores those fields directly without
 * calling the setters. Times, money values and counts are mostly kept as strings, while ids, flags
 * and login counts are ints.
 */
namespace Dalvodor.Entity
{
	using System;

	/// <summary>
	/// 实体类User 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class User
	{
		private int _userid;

		private string _accountname;

		private string _accountpwd;

		private int _areaid;

		private int _ecstype;

		private string _email;

		private string _realname;

		private string _sex;

		private string _phone;

		private string _address;

		private string _qq;

		private string _exportarea;

		/// <summary>
		/// Text-typed fields such as _comregmoney, _comworkersum and _exportmoney accept any
		/// string, so any arithmetic on them has to parse the value first.
		/// </summary>
		private string _comregmoney;

		private string _comworkersum;

		private string _comhoster;

		private string _comyeargetmoney;

		private string _comtrade;

		private string _exportmoney;

		/// <summary>
		/// _comregdate is also a string; no date format is enforced here.
		/// </summary>
		private string _comregdate;

		private string _comurl;

		private string _commode;

		private string _comtype;

		private string _mainproservice;

		private string _comregaddr;

		private string _post;

		private string _msn;

		private string _weblogo;

		private string _commap;

		private string _point;

		/// <summary>
		/// _regtime, _lastlogintime and _enddate hold times as strings, so comparing them as
		/// strings orders them as text, which matches time order only if the format sorts that way.
		/// </summary>
		private string _regtime;

		private int _flag;

		private string _regcode;

		/// <summary>
		/// _groupid is an int, the same type as MemberGroup.Groupid.
		/// </summary>
		private int _groupid;

		private string _lastlogintime;

		/// <summary>
		/// _logintimes is an int; in unchecked arithmetic, adding 1 to int.MaxValue wraps to
		/// int.MinValue.
		/// </summary>
		private int _logintimes;

		private string _lastloginip;

		private int _city;

		private string _userjobname;

		private string _mobile;

		private string _fax;

		private string _comname;

		private string _enddate;

		/// <summary>
		/// _spacesize is a double, the same type as MemberGroup.Spacesize.
		/// </summary>
		private double _spacesize;

		private string _regip;

		private string _webskin;

		private int _isserver;

		public int Userid
		{
			set { _userid = value; }
		}

		public string Accountname
		{
			set { _accountname = value; }
		}

		public string Accountpwd
		{
			set { _accountpwd = value; }
		}

		public int Areaid
		{
			set { _areaid = value; }
		}

		public int Ecstype
		{
			set { _ecstype = value; }
		}

		public string Email
		{
			set { _email = value; }
		}

		public string Realname
		{
			set { _realname = value; }
		}

		public string Sex
		{
			set { _sex = value; }
		}

		public string Phone
		{
			set { _phone = value; }
		}

		public string Address
		{
			set { _address = value; }
		}

		public string Qq
		{
			set { _qq = value; }
		}

		public string Exportarea
		{
			set { _exportarea = value; }
		}

		public string Comregmoney
		{
			set { _comregmoney = value; }
		}

		public string Comworkersum
		{
			set { _comworkersum = value; }
		}

		public string Comhoster
		{
			set { _comhoster = value; }
		}

		public string Comyeargetmoney
		{
			set { _comyeargetmoney = value; }
		}

		public string Comtrade
		{
			set { _comtrade = value; }
		}

		public string Exportmoney
		{
			set { _exportmoney = value; }
		}

		public string Comregdate
		{
			set { _comregdate = value; }
		}

		public string Comurl
		{
			set { _comurl = value; }
		}

		public string Commode
		{
			set { _commode = value; }
		}

		public string Comtype
		{
			set { _comtype = value; }
		}

		public string Mainproservice
		{
			set { _mainproservice = value; }
		}

		public string Comregaddr
		{
			set { _comregaddr = value; }
		}

		public string Post
		{
			set { _post = value; }
		}

		public string Msn
		{
			set { _msn = value; }
		}

		public string Weblogo
		{
			set { _weblogo = value; }
		}

		public string Commap
		{
			set { _commap = value; }
		}

		public string Point
		{
			set { _point = value; }
		}

		public string Regtime
		{
			set { _regtime = value; }
		}

		public int Flag
		{
			set { _flag = value; }
		}

		public string Regcode
		{
			set { _regcode = value; }
		}

		public int Groupid
		{
			set { _groupid = value; }
		}

		public string Lastlogintime
		{
			set { _lastlogintime = value; }
		}

		public int Logintimes
		{
			set { _logintimes = value; }
		}

		public string Lastloginip
		{
			set { _lastloginip = value; }
		}

		public int City
		{
			set { _city = value; }
		}

		/// <summary>
		/// This property is capitalised UserjobName, unlike the pattern of the other properties, so
		/// binding or reflection by name must use this exact case.
		/// </summary>
		public string UserjobName
		{
			set { _userjobname = value; }
		}

		public string Mobile
		{
			set { _mobile = value; }
		}

		public string Fax
		{
			set { _fax = value; }
		}

		public string Comname
		{
			set { _comname = value; }
		}

		public string Enddate
		{
			set { _enddate = value; }
		}

		public double Spacesize
		{
			set { _spacesize = value; }
		}

		public string Regip
		{
			set { _regip = value; }
		}

		public string Webskin
		{
			set { _webskin = value; }
		}

		public int Isserver
		{
			set { _isserver = value; }
		}
	}
}
