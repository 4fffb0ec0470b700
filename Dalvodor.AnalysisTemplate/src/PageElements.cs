using System.Web.Hosting;
using Dalvodor.Common;
using Dalvodor.Entity;
namespace Dalvodor.AnalysisTemplate
{
	/// <summary>
	/// 页面元素
	/// </summary>
	public class PageElements
	{
	}
}
