/*
 * Holds three values, Fileindex, Filename and Des, each written through a setter-only property; no
 * constructor is declared.
 */
namespace Dalvodor.Entity
{
	public class FileData
	{
		private int fileindex;

		private string filename;

		private string _des;

		public int Fileindex
		{
			set { fileindex = value; }
		}

		public string Filename
		{
			set { filename = value; }
		}

		public string Des
		{
			set { _des = value; }
		}
	}
}
