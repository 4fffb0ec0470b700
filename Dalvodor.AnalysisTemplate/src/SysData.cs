using System.Web.Hosting;
using Dalvodor.Common;
namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 系统数据
    /// </summary>
    public class SysData
    {
    }
}
