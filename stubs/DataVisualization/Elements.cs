// Stand-in for the WinForms Chart control (System.Windows.Forms.DataVisualization): the chart's
// named elements and their collections (chart areas with their axes, legends, titles, border skin).
// Look-only members keep their values; the chart draws the rest plainly.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A part of a chart that is found by its name and repaints the chart when it changes.</summary>
    public abstract class ChartElement
    {
        public string Name { get; set; } = string.Empty;

        internal Chart Owner { get; set; }

        internal void Repaint() => Owner?.Invalidate();
    }

    /// <summary>The chart's list of areas, legends, series or titles, indexed by position or name.</summary>
    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly Chart owner;

        internal ChartElementCollection(Chart owner) => this.owner = owner;

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                    if (item.Name == name)
                        return item;
                throw new ArgumentException($"A chart element with the name '{name}' could not be found in the {typeof(T).Name} collection.");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            owner.Invalidate();
        }

        protected override void SetItem(int index, T item)
        {
            item.Owner = owner;
            base.SetItem(index, item);
            owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
                item.Owner = null;
            base.ClearItems();
            owner.Invalidate();
        }
    }

    public class TitleCollection : ChartElementCollection<Title>
    {
        internal TitleCollection(Chart owner) : base(owner) { }

        public Title Add(string text)
        {
            var title = new Title { Text = text };
            Add(title);
            return title;
        }
    }

    public class ChartArea : ChartElement
    {
        private Color backColor = Color.Empty;

        public Color BackColor { get => backColor; set { backColor = value; Repaint(); } }

        public Color BorderColor { get; set; } = Color.Black;

        public Axis AxisX { get; } = new Axis();

        public Axis AxisY { get; } = new Axis();

        public Axis AxisX2 { get; } = new Axis();

        public Axis AxisY2 { get; } = new Axis();

        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
    }

    public class Axis
    {
        public double Interval { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }

        public LabelStyle LabelStyle { get; } = new LabelStyle();

        public bool IsMarginVisible { get; set; } = true;

        public Grid MajorGrid { get; } = new Grid { LineColor = Color.LightGray };

        public Grid MinorGrid { get; } = new Grid { LineColor = Color.LightGray };

        public Color LineColor { get; set; } = Color.Black;

        public int LineWidth { get; set; } = 1;

        public Color TitleForeColor { get; set; } = Color.Black;
    }

    /// <summary>How an axis writes its labels: the angle of the text and its colour.</summary>
    public class LabelStyle
    {
        public int Angle { get; set; }

        public Color ForeColor { get; set; } = Color.Black;
    }

    public class Grid
    {
        public Color LineColor { get; set; }
    }

    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
    }

    public class Legend : ChartElement
    {
    }

    public class Title : ChartElement
    {
        private string text = string.Empty;

        public string Text { get => text; set { text = value; Repaint(); } }

        /// <summary>Null draws the title in the chart's own font.</summary>
        public Font Font { get; set; }

        public Color ForeColor { get; set; } = Color.Black;
    }

    public class BorderSkin
    {
        public BorderSkinStyle SkinStyle { get; set; }
    }
}
