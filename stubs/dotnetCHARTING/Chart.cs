// A small working replacement for the dotnetCHARTING chart control, which no package registry serves:
// the chart control and the series types that admin/Order/ordercart (through DalvoDor.ChartExtents.Charting)
// uses. The control draws the bars of the series it is given to a PNG file with System.Drawing and shows it
// as an <img>.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace dotnetCHARTING
{
    /// <summary>How a series is drawn.</summary>
    public enum SeriesType
    {
        Bar
    }

    /// <summary>One value of a series: Name is its label on the X axis, YValue its height.</summary>
    public class Element
    {
        public string Name { get; set; }

        public double YValue { get; set; }

        /// <summary>Accepted; the bars of this replacement always start at the axis.</summary>
        public double YValueStart { get; set; }
    }

    public class ElementCollection : Collection<Element>
    {
    }

    /// <summary>A named row of values; its name is shown in the legend.</summary>
    public class Series
    {
        private readonly ElementCollection elements = new ElementCollection();

        public string Name { get; set; }

        public ElementCollection Elements
        {
            get { return elements; }
        }
    }

    public class SeriesCollection : Collection<Series>
    {
    }

    /// <summary>
    /// The chart control: on rendering it draws SeriesCollection to TempDirectory/FileName.png (a virtual
    /// path, "/temp/" by default) at the control's Width and Height in pixels, and writes an &lt;img&gt; of it.
    /// </summary>
    public class Chart : WebControl
    {
        private static readonly Color[] Colors = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.DarkOrange };
        private readonly SeriesCollection seriesCollection = new SeriesCollection();

        public Chart()
            : base(HtmlTextWriterTag.Img)
        {
            TempDirectory = "/temp/";
            FileName = "chart";
            Width = Unit.Pixel(600);
            Height = Unit.Pixel(300);
        }

        public string Title { get; set; }

        public string XAxisTitle { get; set; }

        public string YAxisTitle { get; set; }

        public string TempDirectory { get; set; }

        /// <summary>The image's file name, without ".png".</summary>
        public string FileName { get; set; }

        public SeriesType DefaultSeriesType { get; set; }

        /// <summary>Draws the bars with depth.</summary>
        public bool Use3D { get; set; }

        public SeriesCollection SeriesCollection
        {
            get { return seriesCollection; }
        }

        /// <summary>The virtual path of the image.</summary>
        public string ImageUrl
        {
            get { return TempDirectory.TrimEnd('/') + "/" + FileName + ".png"; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            int width = Pixels(Width, 600), height = Pixels(Height, 300);
            byte[] png = Draw(width, height);
            try
            {
                File.WriteAllBytes(HttpContext.Current.Server.MapPath(ImageUrl), png);
            }
            catch (IOException)
            {
                // another request is writing the same picture
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveUrl(ImageUrl) + "?" + DateTime.Now.Ticks);
            writer.AddAttribute(HtmlTextWriterAttribute.Width, width.ToString(CultureInfo.InvariantCulture));
            writer.AddAttribute(HtmlTextWriterAttribute.Height, height.ToString(CultureInfo.InvariantCulture));
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, Title ?? string.Empty);
        }

        private static int Pixels(Unit unit, int fallback)
        {
            return unit.Type == UnitType.Pixel && unit.Value > 0 ? (int)unit.Value : fallback;
        }

        /// <summary>The chart as a PNG: title, legend, Y axis with grid lines, one group of bars per element.</summary>
        public byte[] Draw(int width, int height)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            using (Font titleFont = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);
                Rectangle plot = new Rectangle(55, 45, Math.Max(width - 75, 10), Math.Max(height - 95, 10));
                StringFormat center = new StringFormat { Alignment = StringAlignment.Center };

                g.DrawString(Title ?? string.Empty, titleFont, Brushes.Black, new RectangleF(0, 8, width, 20), center);
                g.DrawString(YAxisTitle ?? string.Empty, font, Brushes.Black, 5, 28);
                g.DrawString(XAxisTitle ?? string.Empty, font, Brushes.Black, new RectangleF(plot.Left, height - 22, plot.Width, 16), center);

                double max = 0;
                int slots = 0;
                foreach (Series s in seriesCollection)
                {
                    slots = Math.Max(slots, s.Elements.Count);
                    foreach (Element e in s.Elements)
                    {
                        max = Math.Max(max, e.YValue);
                    }
                }
                double step = NiceStep(max * 1.1 / 5);
                double top = Math.Max(step * Math.Ceiling(max * 1.1 / step), step);

                for (double v = 0; v <= top + step / 2; v += step)
                {
                    float y = plot.Bottom - (float)(plot.Height * v / top);
                    g.DrawLine(Pens.Gainsboro, plot.Left, y, plot.Right, y);
                    g.DrawString(v.ToString("0.##", CultureInfo.InvariantCulture), font, Brushes.Black,
                        new RectangleF(0, y - 7, plot.Left - 4, 14), new StringFormat { Alignment = StringAlignment.Far });
                }
                g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
                g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);

                if (slots > 0)
                {
                    float slot = (float)plot.Width / slots;
                    float bar = slot * 0.7f / seriesCollection.Count;
                    float depth = Use3D ? Math.Min(bar / 3, 8) : 0;
                    for (int k = 0; k < seriesCollection.Count; k++)
                    {
                        Series s = seriesCollection[k];
                        Color color = Colors[k % Colors.Length];
                        using (Brush brush = new SolidBrush(color))
                        using (Brush dark = new SolidBrush(Color.FromArgb(color.R * 2 / 3, color.G * 2 / 3, color.B * 2 / 3)))
                        {
                            for (int i = 0; i < s.Elements.Count; i++)
                            {
                                Element e = s.Elements[i];
                                float h = (float)(plot.Height * Math.Max(e.YValue, 0) / top);
                                float x = plot.Left + i * slot + slot * 0.15f + k * bar;
                                float y = plot.Bottom - h;
                                if (depth > 0)
                                {
                                    g.FillPolygon(dark, new[] { new PointF(x + bar, y), new PointF(x + bar + depth, y - depth), new PointF(x + bar + depth, plot.Bottom - depth), new PointF(x + bar, plot.Bottom) });
                                    g.FillPolygon(dark, new[] { new PointF(x, y), new PointF(x + depth, y - depth), new PointF(x + bar + depth, y - depth), new PointF(x + bar, y) });
                                }
                                g.FillRectangle(brush, x, y, bar, h);
                                g.DrawString(e.YValue.ToString("0.##", CultureInfo.InvariantCulture), font, Brushes.Black,
                                    new RectangleF(x - 10, y - depth - 14, bar + 20, 14), center);
                                if (k == 0)
                                {
                                    g.DrawString(e.Name ?? string.Empty, font, Brushes.Black, new RectangleF(plot.Left + i * slot, plot.Bottom + 3, slot, 14), center);
                                }
                            }
                        }
                        using (Brush legend = new SolidBrush(color))
                        {
                            g.FillRectangle(legend, plot.Right - 120, 28 + 14 * k, 10, 10);
                        }
                        g.DrawString(s.Name ?? string.Empty, font, Brushes.Black, plot.Right - 106, 26 + 14 * k);
                    }
                }

                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
            }
        }

        /// <summary>1, 2 or 5 times a power of ten, at least raw (and at least 1).</summary>
        private static double NiceStep(double raw)
        {
            if (raw <= 1)
            {
                return 1;
            }
            double p = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            foreach (double m in new[] { 1.0, 2.0, 5.0, 10.0 })
            {
                if (m * p >= raw)
                {
                    return m * p;
                }
            }
            return 10 * p;
        }
    }
}
