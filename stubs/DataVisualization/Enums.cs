// Stand-in for the WinForms Chart control (System.Windows.Forms.DataVisualization): the enumerations
// the program names. SeriesChartType lists its members in the order of ReportEditor's
// SeriesChartTypeTeltaRex, whose combo box values are cast to it member by member.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Point,
        FastPoint,
        Bubble,
        Line,
        Spline,
        StepLine,
        FastLine,
        Bar,
        StackedBar,
        StackedBar100,
        Column,
        StackedColumn,
        StackedColumn100,
        Area,
        SplineArea,
        StackedArea,
        StackedArea100,
        Pie,
        Doughnut,
        Stock,
        Candlestick,
        Range,
        SplineRange,
        RangeBar,
        RangeColumn,
        Radar,
        Polar,
        ErrorBar,
        BoxPlot,
        Renko,
        ThreeLineBreak,
        Kagi,
        PointAndFigure,
        Funnel,
        Pyramid
    }

    /// <summary>Colour set of a series' points: None keeps the chart's own colours.</summary>
    public enum ChartColorPalette
    {
        None,
        Pastel
    }

    public enum ChartValueType
    {
        Auto,
        Date
    }

    public enum DateTimeIntervalType
    {
        Auto
    }

    public enum BorderSkinStyle
    {
        None,
        Emboss
    }

    public enum TextAntiAliasingQuality
    {
        Normal
    }
}
