/*
 * Holds three strings, DirName, ModifyTime and ParentDir, set either by the three-argument
 * constructor or by the setters.
 */
namespace Dalvodor.Entity
{
	/// <summary>
	/// 会员皮肤目录
	/// </summary>
	public class MemberSkinDir
	{
		public MemberSkinDir() {}

		public MemberSkinDir(string _dirname, string _modifytime, string _parentdir)
		{
			DirName = _dirname;
			ModifyTime = _modifytime;
			ParentDir = _parentdir;
		}

		private string dirname;

		/// <summary>
		/// ModifyTime is a string, so its format is whatever the caller passes; nothing here parses
		/// it.
		/// </summary>
		private string modifytime;

		private string parentdir;

		public string DirName
		{
			set { dirname = value; }
		}

		public string ModifyTime
		{
			set { modifytime = value; }
		}

		public string ParentDir
		{
			set { parentdir = value; }
		}
	}
}
