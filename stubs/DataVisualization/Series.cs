// Stand-in for the WinForms Chart control (System.Windows.Forms.DataVisualization): a series, its
// points, and the texts drawn for them (labels and legend texts with the #VALX/#VALY/#VAL keywords).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(Chart owner) : base(owner) { }

        public Series Add(string name)
        {
            var series = new Series(name);
            Add(series);
            return series;
        }
    }

    public class Series : ChartElement
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();
        private SeriesChartType chartType = SeriesChartType.Column;
        private ChartColorPalette palette;
        private bool isVisibleInLegend = true;
        private string legendText = string.Empty;
        private string xValueMember = string.Empty;
        private string yValueMembers = string.Empty;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        /// <summary>Name of the chart area that shows the series.</summary>
        public string ChartArea { get; set; } = string.Empty;

        /// <summary>Name of the legend that lists the series.</summary>
        public string Legend { get; set; } = string.Empty;

        public SeriesChartType ChartType { get => chartType; set { chartType = value; Repaint(); } }

        public ChartColorPalette Palette { get => palette; set { palette = value; Repaint(); } }

        public bool IsVisibleInLegend { get => isVisibleInLegend; set { isVisibleInLegend = value; Repaint(); } }

        public string LegendText { get => legendText; set { legendText = value ?? string.Empty; Repaint(); } }

        public string Label { get; set; } = string.Empty;

        public string ToolTip { get; set; } = string.Empty;

        /// <summary>Column of the chart's data source that gives each point's X value.</summary>
        public string XValueMember { get => xValueMember; set { xValueMember = value ?? string.Empty; Owner?.RebindLater(); } }

        /// <summary>Comma-separated columns of the chart's data source that give each point's Y values.</summary>
        public string YValueMembers { get => yValueMembers; set { yValueMembers = value ?? string.Empty; Owner?.RebindLater(); } }

        public ChartValueType XValueType { get; set; }

        public int YValuesPerPoint { get; set; } = 1;

        public DataPointCollection Points { get; }

        /// <summary>Named drawing attributes (e.g. "PieLabelStyle"); null when not set.</summary>
        public string this[string name]
        {
            get => customProperties.TryGetValue(name, out var value) ? value : null;
            set { customProperties[name] = value; Repaint(); }
        }

        internal bool IsCircular => chartType == SeriesChartType.Pie || chartType == SeriesChartType.Doughnut
            || chartType == SeriesChartType.Funnel || chartType == SeriesChartType.Pyramid;

        /// <summary>The point's X value as text: its category name, date or number.</summary>
        internal string XText(DataPoint point)
        {
            if (point.XLabel != null)
                return point.XLabel;
            if (XValueType == ChartValueType.Date)
                return DateTime.FromOADate(point.XValue).ToShortDateString();
            return point.XValue.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>Puts the point's values in place of the keywords #VALX, #VALY and #VAL.</summary>
        internal string Expand(string text, DataPoint point)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            string y = point.YValues.Length > 0 ? point.YValues[0].ToString(CultureInfo.CurrentCulture) : string.Empty;
            return text.Replace("#VALX", XText(point)).Replace("#VALY", y).Replace("#VAL", y);
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series) => this.series = series;

        /// <summary>
        /// Adds a point: a string X becomes the point's category name, a date its day, a number
        /// its X value. Empty values (null, DBNull) count as 0. Returns the point's index.
        /// </summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint { YValues = yValue.Select(ToDouble).ToArray() };
            switch (xValue)
            {
                case null:
                case DBNull _:
                    point.XValue = Count + 1;
                    break;
                case string s:
                    point.XLabel = s;
                    break;
                case DateTime d:
                    point.XValue = d.ToOADate();
                    if (series.XValueType != ChartValueType.Date)
                        point.XLabel = d.ToString(CultureInfo.CurrentCulture);
                    break;
                default:
                    point.XValue = ToDouble(xValue);
                    break;
            }
            Add(point);
            return Count - 1;
        }

        private static double ToDouble(object value)
        {
            if (value == null || value is DBNull)
                return 0;
            if (value is DateTime d)
                return d.ToOADate();
            return Convert.ToDouble(value, CultureInfo.CurrentCulture);
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.Repaint();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Repaint();
        }
    }

    public class DataPoint
    {
        public DataPoint()
        {
        }

        /// <summary>A point at xValue whose Y values are given as comma-separated numbers ("1,0" is 1 and 0).</summary>
        public DataPoint(double xValue, string yValues)
        {
            XValue = xValue;
            YValues = yValues.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        }

        public double XValue { get; set; }

        public double[] YValues { get; set; } = new double[0];

        public string Label { get; set; } = string.Empty;

        public string LegendText { get; set; } = string.Empty;

        public Color Color { get; set; } = Color.Empty;

        /// <summary>The category name of a point added with a text X value.</summary>
        internal string XLabel { get; set; }
    }
}
