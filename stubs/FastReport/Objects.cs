// Stand-in for the FastReport reporting library: the report objects that the program builds in
// code (a page with a report title band holding text objects), and the namespaces it imports.
using System.Collections.ObjectModel;
using System.Drawing;

namespace FastReport
{
    public enum HorzAlign { Left, Center, Right, Justify }

    public class Base
    {
        public string Name { get; set; } = "";
    }

    public class ObjectCollection : Collection<Base>
    {
    }

    public class ReportComponentBase : Base
    {
        /// <summary>
        /// Only stores the rectangle here; in FastReport, Bounds reads and sets the component's
        /// Left, Top, Width and Height.
        /// </summary>
        public RectangleF Bounds { get; set; }
        public bool CanGrow { get; set; }
        public bool CanShrink { get; set; }
    }

    public class BandBase : ReportComponentBase
    {
        public ObjectCollection Objects { get; } = new ObjectCollection();
    }

    public class ReportTitleBand : BandBase
    {
    }

    public class TextObject : ReportComponentBase
    {
        public string Text { get; set; } = "";
        public HorzAlign HorzAlign { get; set; }
        public Font Font { get; set; } = new Font("Arial", 10f);
    }

    public class ReportPage : Base
    {
        public float PaperWidth { get; set; } = 210f;
        public float PaperHeight { get; set; } = 297f;
        public float LeftMargin { get; set; } = 10f;
        public float TopMargin { get; set; } = 10f;
        public float RightMargin { get; set; } = 10f;
        public float BottomMargin { get; set; } = 10f;
        public bool UnlimitedHeight { get; set; }
        public bool PrintOnRollPaper { get; set; }
        public ReportTitleBand ReportTitle { get; set; }
    }
}

namespace FastReport.Barcode
{
    public class BarcodeObject : FastReport.ReportComponentBase
    {
    }
}

namespace FastReport.Table
{
    public class TableObject : FastReport.ReportComponentBase
    {
    }
}

namespace FastReport.Export
{
    /// <summary>
    /// Empty in this stub, whereas the real FastReport exporters carry export settings and methods
    /// that write a prepared report out.
    /// </summary>
    public class ExportBase
    {
    }
}

namespace FastReport.Export.Pdf
{
    public class PDFExport : FastReport.Export.ExportBase
    {
    }
}

namespace FastReport.Export.Html
{
    public class HTMLExport : FastReport.Export.ExportBase
    {
    }
}

namespace FastReport.Export.Image
{
    public class ImageExport : FastReport.Export.ExportBase
    {
    }
}

namespace FastReport.Utils
{
    public enum UIStyle { VisualStudio2005, VisualStudio2012Light }

    public static class Units
    {
        /// <summary>Report units (screen pixels, 96 per inch) in one millimetre.</summary>
        public const float Millimeters = 96f / 25.4f;
    }
}
