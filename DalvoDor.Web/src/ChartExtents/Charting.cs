/*
 * Carries a chart's settings as properties and copies them onto a dotnetCHARTING Chart in
 * CreateStatisticPic, so every property should be set before that call. The series come from
 * DataSource: any series without a name takes SeriesName, and the chart's earlier series are
 * dropped first.
 */
using dotnetCHARTING;

namespace DalvoDor.ChartExtents
{
    /// <summary>
    /// 统计图：把标题、坐标轴标题、图片大小与路径、图形类型和数据交给图表控件。
    /// </summary>
    public class Charting
    {
        public string Title { get; set; }

        public string XTitle { get; set; }

        public string YTitle { get; set; }

        /// <summary>图片高度（像素）</summary>
        public int PicHight { get; set; }

        /// <summary>图片宽度（像素）</summary>
        public int PicWidth { get; set; }

        /// <summary>没有名称的数据组所用的名称</summary>
        public string SeriesName { get; set; }

        /// <summary>图片所在的虚拟目录，如 "/temp/"</summary>
        public string PhaysicalImagePath { get; set; }

        /// <summary>图片文件名（不含扩展名）</summary>
        public string FileName { get; set; }

        public SeriesType Type { get; set; }

        public bool Use3D { get; set; }

        public SeriesCollection DataSource { get; set; }

        /// <summary>
        /// 设置图表控件并加入数据，控件输出时生成图片。
        /// </summary>
        public void CreateStatisticPic(Chart chart)
        {
            chart.Title = Title;
            chart.XAxisTitle = XTitle;
            chart.YAxisTitle = YTitle;
            chart.Width = System.Web.UI.WebControls.Unit.Pixel(PicWidth);
            chart.Height = System.Web.UI.WebControls.Unit.Pixel(PicHight);
            chart.TempDirectory = PhaysicalImagePath;
            chart.FileName = FileName;
            chart.DefaultSeriesType = Type;
            chart.Use3D = Use3D;
            // Cleared first so that calling this again on the same chart replaces its series
            // instead of adding to them.
            chart.SeriesCollection.Clear();
            // A null DataSource leaves the chart with no series at all.
            if (DataSource != null)
            {
                foreach (Series series in DataSource)
                {
                    // Renames the Series object itself, so the caller's collection sees the new
                    // name too; null and empty names both count as missing.
                    if (string.IsNullOrEmpty(series.Name))
                    {
                        series.Name = SeriesName;
                    }
                    chart.SeriesCollection.Add(series);
                }
            }
        }
    }
}
