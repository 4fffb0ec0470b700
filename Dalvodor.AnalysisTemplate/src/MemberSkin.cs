/*
 * Adds to the partial MemberSkin class a three-argument GetUserPageData that forwards to the
 * four-argument one.
 */
using System.Text;
using System.Web.Hosting;
using Dalvodor.Common;
using Dalvodor.Data;
using Dalvodor.Entity;
using Dalvodor.Identity;

namespace Dalvodor.AnalysisTemplate
{
	public sealed partial class MemberSkin
	{
		public static void GetUserPageData(string NPUSERXML, string NPTEMPDATAXML, StringBuilder stb)
		{
			// 0 fills the extra third argument, and the builder is passed through.
			MemberSkin.GetUserPageData(NPUSERXML, NPTEMPDATAXML, 0, stb);
		}
	}
}
