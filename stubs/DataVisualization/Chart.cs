// Stand-in for the WinForms Chart control (System.Windows.Forms.DataVisualization.Charting.Chart),
// which Mono does not implement. It keeps its chart areas, legends, series and titles, fills the
// series that name data-source columns from its DataSource, and paints them plainly: titles on top,
// the legend on the right, and in the first chart area either a pie (pie-like types) or columns,
// lines, areas or points on a value axis with grid lines and category labels.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] PlainColors =
        {
            Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Firebrick, Color.MediumPurple,
            Color.Sienna, Color.HotPink, Color.Gray, Color.Olive, Color.DarkCyan
        };

        private static readonly Color[] PastelColors =
        {
            Color.SkyBlue, Color.LightGreen, Color.LightPink, Color.Khaki, Color.Plum,
            Color.LightSalmon, Color.PaleTurquoise, Color.Thistle, Color.Wheat, Color.LightSteelBlue
        };

        private object dataSource;
        private IBindingList boundList;
        private bool rebind;
        private bool initializing;

        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.White;
            ChartAreas = new ChartElementCollection<ChartArea>(this);
            Legends = new ChartElementCollection<Legend>(this);
            Series = new SeriesCollection(this);
            Titles = new TitleCollection(this);
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; }

        public ChartElementCollection<Legend> Legends { get; }

        public SeriesCollection Series { get; }

        public TitleCollection Titles { get; }

        public BorderSkin BorderSkin { get; } = new BorderSkin();

        public TextAntiAliasingQuality TextAntiAliasingQuality { get; set; }

        /// <summary>
        /// Table, view, binding source or list whose rows become the points of every series that
        /// names its columns (XValueMember, YValueMembers). The points are read again whenever the
        /// list reports a change.
        /// </summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                if (boundList != null)
                    boundList.ListChanged -= BoundListChanged;
                dataSource = value;
                boundList = value == null ? null : ListBindingHelper.GetList(value) as IBindingList;
                if (boundList != null)
                    boundList.ListChanged += BoundListChanged;
                RebindLater();
            }
        }

        public void BeginInit() => initializing = true;

        public void EndInit()
        {
            initializing = false;
            Invalidate();
        }

        internal void RebindLater()
        {
            rebind = true;
            Invalidate();
        }

        /// <summary>Fills the bound series' points from the data source now.</summary>
        public void DataBind()
        {
            BindSeries();
            Invalidate();
        }

        private void BoundListChanged(object sender, ListChangedEventArgs e) => RebindLater();

        /// <summary>Refills the bound series' points from the data source.</summary>
        private void BindSeries()
        {
            if (dataSource == null)
            {
                rebind = false;
                return;
            }
            var rows = ListBindingHelper.GetList(dataSource) as IEnumerable;
            var columns = ListBindingHelper.GetListItemProperties(dataSource);
            foreach (var series in Series)
            {
                if (string.IsNullOrEmpty(series.YValueMembers))
                    continue;
                PropertyDescriptor x = string.IsNullOrEmpty(series.XValueMember) ? null : Column(columns, series.XValueMember);
                PropertyDescriptor[] y = series.YValueMembers.Split(',').Select(m => Column(columns, m.Trim())).ToArray();
                series.Points.Clear();
                if (rows == null)
                    continue;
                foreach (object row in rows)
                    series.Points.AddXY(x?.GetValue(row), y.Select(c => c.GetValue(row)).ToArray());
            }
            rebind = false;
        }

        private static PropertyDescriptor Column(PropertyDescriptorCollection columns, string name)
            => columns.Find(name, true) ?? throw new ArgumentException($"Column with name '{name}' was not found.");

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (initializing)
                return;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle bounds = Rectangle.Inflate(ClientRectangle, -4, -4);
            try
            {
                if (rebind)
                    BindSeries();
                bounds = DrawTitles(g, bounds);
                bounds = DrawLegend(g, bounds);
                if (ChartAreas.Count == 0 || bounds.Width < 10 || bounds.Height < 10)
                    return;
                ChartArea area = ChartAreas[0];
                if (!area.BackColor.IsEmpty)
                    using (var brush = new SolidBrush(area.BackColor))
                        g.FillRectangle(brush, bounds);
                var shown = Series.Where(s => s.Points.Count > 0).ToList();
                if (shown.Count == 0)
                    return;
                if (shown[0].IsCircular)
                    DrawPie(g, bounds, shown[0], area);
                else
                    DrawAxes(g, bounds, shown, area);
            }
            catch (Exception ex)
            {
                // A series bound to a missing column or a non-numeric value shows the error in place
                // of the chart.
                TextRenderer.DrawText(g, ex.Message, Font, bounds, Color.DarkRed, TextFormatFlags.WordBreak);
            }
        }

        private Rectangle DrawTitles(Graphics g, Rectangle bounds)
        {
            foreach (var title in Titles)
            {
                if (string.IsNullOrEmpty(title.Text))
                    continue;
                Font font = title.Font ?? Font;
                Size size = TextRenderer.MeasureText(g, title.Text, font);
                var line = new Rectangle(bounds.X, bounds.Y, bounds.Width, size.Height);
                TextRenderer.DrawText(g, title.Text, font, line, title.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                bounds.Y += size.Height + 2;
                bounds.Height -= size.Height + 2;
            }
            return bounds;
        }

        /// <summary>
        /// Lists the series (or, for pie-like series, their points) with their colours on the right;
        /// returns what is left for the chart area.
        /// </summary>
        private Rectangle DrawLegend(Graphics g, Rectangle bounds)
        {
            if (Legends.Count == 0)
                return bounds;
            var entries = new List<KeyValuePair<string, Color>>();
            for (int s = 0; s < Series.Count; s++)
            {
                var series = Series[s];
                if (!series.IsVisibleInLegend)
                    continue;
                if (series.IsCircular)
                    for (int p = 0; p < series.Points.Count; p++)
                    {
                        DataPoint point = series.Points[p];
                        string text = !string.IsNullOrEmpty(point.LegendText) ? series.Expand(point.LegendText, point)
                            : !string.IsNullOrEmpty(series.LegendText) ? series.Expand(series.LegendText, point)
                            : series.XText(point);
                        entries.Add(new KeyValuePair<string, Color>(text, ColorOf(series, s, point, p)));
                    }
                else if (series.Points.Count > 0)
                    entries.Add(new KeyValuePair<string, Color>(string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText,
                        ColorOf(series, s, null, 0)));
            }
            if (entries.Count == 0)
                return bounds;
            int lineHeight = Font.Height + 4;
            int width = Math.Min(entries.Max(en => TextRenderer.MeasureText(g, en.Key, Font).Width) + lineHeight + 8, bounds.Width / 3);
            int y = bounds.Y + Math.Max(0, (bounds.Height - entries.Count * lineHeight) / 2);
            int x = bounds.Right - width;
            foreach (var entry in entries)
            {
                if (y + lineHeight > bounds.Bottom)
                    break;
                using (var brush = new SolidBrush(entry.Value))
                    g.FillRectangle(brush, x, y + 3, lineHeight - 6, lineHeight - 6);
                TextRenderer.DrawText(g, entry.Key, Font, new Rectangle(x + lineHeight, y, width - lineHeight, lineHeight), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                y += lineHeight;
            }
            bounds.Width -= width + 4;
            return bounds;
        }

        /// <summary>A point's own colour, else the series palette's (or the chart's) colour for its place.</summary>
        private static Color ColorOf(Series series, int seriesIndex, DataPoint point, int pointIndex)
        {
            if (point != null && !point.Color.IsEmpty)
                return point.Color;
            Color[] colors = series.Palette == ChartColorPalette.Pastel ? PastelColors : PlainColors;
            return colors[(series.IsCircular ? pointIndex : seriesIndex) % colors.Length];
        }

        /// <summary>Slices of the first series' values (a ring for Doughnut), with the point labels.</summary>
        private void DrawPie(Graphics g, Rectangle bounds, Series series, ChartArea area)
        {
            string labelStyle = series["PieLabelStyle"];
            bool outside = labelStyle == "Outside";
            int diameter = Math.Min(bounds.Width, bounds.Height) * (outside ? 3 : 4) / 5;
            if (diameter < 4)
                return;
            var pie = new Rectangle(bounds.X + (bounds.Width - diameter) / 2, bounds.Y + (bounds.Height - diameter) / 2, diameter, diameter);
            double total = series.Points.Sum(p => Math.Abs(Value(p)));
            if (total <= 0)
                return;
            int index = Series.IndexOf(series);
            float start = -90;
            var labels = new List<KeyValuePair<string, PointF>>();
            for (int p = 0; p < series.Points.Count; p++)
            {
                DataPoint point = series.Points[p];
                float sweep = (float)(Math.Abs(Value(point)) / total * 360);
                using (var brush = new SolidBrush(ColorOf(series, index, point, p)))
                    g.FillPie(brush, pie, start, sweep);
                g.DrawPie(Pens.White, pie, start, sweep);
                string label = series.Expand(string.IsNullOrEmpty(point.Label) ? series.Label : point.Label, point);
                if (labelStyle != "Disabled" && label.Length > 0)
                {
                    double angle = (start + sweep / 2) * Math.PI / 180;
                    double radius = diameter / 2.0 * (outside ? 1.15 : 0.65);
                    labels.Add(new KeyValuePair<string, PointF>(label, new PointF(
                        (float)(pie.X + diameter / 2.0 + radius * Math.Cos(angle)),
                        (float)(pie.Y + diameter / 2.0 + radius * Math.Sin(angle)))));
                }
                start += sweep;
            }
            if (series.ChartType == SeriesChartType.Doughnut)
            {
                Rectangle hole = Rectangle.Inflate(pie, -diameter / 4, -diameter / 4);
                using (var brush = new SolidBrush(area.BackColor.A > 0 ? area.BackColor : BackColor.A > 0 ? BackColor : Color.White))
                    g.FillEllipse(brush, hole);
            }
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                foreach (var label in labels)
                    g.DrawString(label.Key, Font, Brushes.Black, label.Value, format);
        }

        private static double Value(DataPoint point) => point.YValues.Length > 0 ? point.YValues[0] : 0;

        /// <summary>
        /// A value axis (left) with grid lines and a category axis (bottom) with the first series'
        /// X texts; each series is drawn over the categories as lines, areas, points or columns.
        /// </summary>
        private void DrawAxes(Graphics g, Rectangle bounds, List<Series> shown, ChartArea area)
        {
            int count = shown.Max(s => s.Points.Count);
            double min = Math.Min(0, shown.Min(s => s.Points.Min(Value)));
            double max = Math.Max(0, shown.Max(s => s.Points.Max(Value)));
            if (max <= min)
                max = min + 1;
            double step = NiceStep((max - min) / 5);
            min = Math.Floor(min / step) * step;
            max = Math.Ceiling(max / step) * step;

            // Room for the value labels on the left and the category labels at the bottom.
            var valueTexts = new List<KeyValuePair<double, string>>();
            for (double v = min; v <= max + step / 2; v += step)
                valueTexts.Add(new KeyValuePair<double, string>(v, v.ToString("G6", CultureInfo.CurrentCulture)));
            int left = valueTexts.Max(t => TextRenderer.MeasureText(g, t.Value, Font).Width) + 4;
            Series first = shown[0];
            string[] categories = Enumerable.Range(0, count).Select(i => i < first.Points.Count ? first.XText(first.Points[i]) : string.Empty).ToArray();
            int angle = area.AxisX.LabelStyle.Angle;
            int widest = categories.Max(c => TextRenderer.MeasureText(g, c, Font).Width);
            int bottom = Font.Height + 4;
            if (angle != 0)
                bottom = (int)(widest * Math.Abs(Math.Sin(angle * Math.PI / 180))) + Font.Height + 4;
            bottom = Math.Min(bottom, bounds.Height / 2);
            var plot = new Rectangle(bounds.X + left, bounds.Y + Font.Height / 2, bounds.Width - left - 4, bounds.Height - bottom - Font.Height / 2);
            if (plot.Width < 4 || plot.Height < 4)
                return;
            Func<double, float> yOf = v => (float)(plot.Bottom - (v - min) / (max - min) * plot.Height);
            float slot = (float)plot.Width / count;
            Func<int, float> xOf = i => plot.X + slot * (i + 0.5f);

            using (var grid = new Pen(area.AxisY.MajorGrid.LineColor))
                foreach (var t in valueTexts)
                {
                    float y = yOf(t.Key);
                    g.DrawLine(grid, plot.X, y, plot.Right, y);
                    TextRenderer.DrawText(g, t.Value, Font, new Rectangle(bounds.X, (int)y - Font.Height / 2, left - 4, Font.Height),
                        area.AxisY.LabelStyle.ForeColor, TextFormatFlags.Right);
                }
            if (area.AxisY.LineWidth > 0)
                using (var pen = new Pen(area.AxisY.LineColor, area.AxisY.LineWidth))
                    g.DrawLine(pen, plot.X, plot.Y, plot.X, plot.Bottom);
            if (area.AxisX.LineWidth > 0)
                using (var pen = new Pen(area.AxisX.LineColor, area.AxisX.LineWidth))
                    g.DrawLine(pen, plot.X, yOf(0), plot.Right, yOf(0));

            // Category labels, thinned out where they would overlap.
            int every = Math.Max(1, (int)Math.Ceiling((angle == 0 ? widest + 4 : Font.Height) / slot));
            using (var brush = new SolidBrush(area.AxisX.LabelStyle.ForeColor))
                for (int i = 0; i < count; i += every)
                {
                    SizeF size = g.MeasureString(categories[i], Font);
                    GraphicsState state = g.Save();
                    g.TranslateTransform(xOf(i), plot.Bottom + 2);
                    g.RotateTransform(angle);
                    float x = angle == 0 ? -size.Width / 2 : angle < 0 ? -size.Width : 0;
                    g.DrawString(categories[i], Font, brush, x, angle == 0 ? 0 : -size.Height / 2);
                    g.Restore(state);
                }

            var columns = shown.Where(s => DrawnAs(s.ChartType) == 'c').ToList();
            for (int s = 0; s < shown.Count; s++)
            {
                Series series = shown[s];
                int index = Series.IndexOf(series);
                var points = series.Points.Select((p, i) => new PointF(xOf(i), yOf(Value(p)))).ToArray();
                switch (DrawnAs(series.ChartType))
                {
                    case 'l':
                        using (var pen = new Pen(ColorOf(series, index, null, 0), 2))
                            if (points.Length > 1)
                                g.DrawLines(pen, points);
                        break;
                    case 'a':
                        if (points.Length > 1)
                            using (var brush = new SolidBrush(Color.FromArgb(190, ColorOf(series, index, null, 0))))
                                g.FillPolygon(brush, points.Concat(new[] { new PointF(points.Last().X, yOf(0)), new PointF(points[0].X, yOf(0)) }).ToArray());
                        break;
                    case 'p':
                        for (int i = 0; i < points.Length; i++)
                            using (var brush = new SolidBrush(ColorOf(series, index, series.Points[i], 0)))
                                g.FillEllipse(brush, points[i].X - 4, points[i].Y - 4, 8, 8);
                        break;
                    default:
                        float width = slot * 0.8f / columns.Count;
                        float offset = -slot * 0.4f + width * columns.IndexOf(series);
                        for (int i = 0; i < points.Length; i++)
                        {
                            float top = Math.Min(points[i].Y, yOf(0));
                            using (var brush = new SolidBrush(ColorOf(series, index, series.Points[i], 0)))
                                g.FillRectangle(brush, points[i].X + offset, top, Math.Max(1, width - 1), Math.Abs(points[i].Y - yOf(0)));
                        }
                        break;
                }
            }
        }

        /// <summary>How a chart type is drawn here: l(ines), a(rea), p(oints) or c(olumns).</summary>
        private static char DrawnAs(SeriesChartType type)
        {
            switch (type)
            {
                case SeriesChartType.Line:
                case SeriesChartType.Spline:
                case SeriesChartType.StepLine:
                case SeriesChartType.FastLine:
                case SeriesChartType.Radar:
                case SeriesChartType.Polar:
                case SeriesChartType.Kagi:
                case SeriesChartType.ThreeLineBreak:
                    return 'l';
                case SeriesChartType.Area:
                case SeriesChartType.SplineArea:
                case SeriesChartType.StackedArea:
                case SeriesChartType.StackedArea100:
                case SeriesChartType.Range:
                case SeriesChartType.SplineRange:
                    return 'a';
                case SeriesChartType.Point:
                case SeriesChartType.FastPoint:
                case SeriesChartType.Bubble:
                case SeriesChartType.PointAndFigure:
                case SeriesChartType.ErrorBar:
                case SeriesChartType.Stock:
                case SeriesChartType.Candlestick:
                case SeriesChartType.BoxPlot:
                    return 'p';
                default:
                    return 'c';
            }
        }

        /// <summary>The step of 1, 2 or 5 times a power of ten nearest above the rough step.</summary>
        private static double NiceStep(double rough)
        {
            double power = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double norm = rough / power;
            return (norm <= 1 ? 1 : norm <= 2 ? 2 : norm <= 5 ? 5 : 10) * power;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && boundList != null)
                boundList.ListChanged -= BoundListChanged;
            base.Dispose(disposing);
        }
    }
}
