/*
 * Holds upload state in four fields set by setters; both lengths are ints, so neither can exceed
 * int.MaxValue (2,147,483,647).
 */
namespace Dalvodor.Entity
{
	public class UploadInfo
	{
		private bool isReady;

		private int contentLength;

		private int uploadedLength;

		private string fileName;

		public bool IsReady
		{
			set { isReady = value; }
		}

		public int ContentLength
		{
			set { contentLength = value; }
		}

		public int UploadedLength
		{
			set { uploadedLength = value; }
		}

		public string FileName
		{
			set { fileName = value; }
		}
	}
}
