/*
 * Declares ComData, a class with no members in this namespace.
 */
using System.Data.SqlClient;
using System.Web.Hosting;
using Dalvodor.Common;
using Dalvodor.Data;
using Dalvodor.Identity;

namespace Dalvodor.AnalysisTemplate
{
	public class ComData
	{
	}
}
