// Stand-in for the FastReport reporting library (namespace FastReport.Preview): the preview
// control, here a read-only text view of the prepared plain pages with a print button.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FastReport.Utils;

namespace FastReport
{
    [Flags]
    public enum PreviewButtons
    {
        None = 0,
        Print = 1,
        Open = 2,
        Save = 4,
        Email = 8,
        Find = 16,
        Zoom = 32,
        Outline = 64,
        PageSetup = 128,
        Edit = 256,
        Watermark = 512,
        Navigator = 1024,
        Close = 2048,
        Design = 4096,
        CopyPage = 8192,
        DeletePage = 16384,
        About = 32768,
        All = 65535
    }
}

namespace FastReport.Preview
{
    public class PreviewControl : UserControl
    {
        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly ToolStripButton printButton = new ToolStripButton("Печать");
        private readonly TextBox view = new TextBox();
        private PreviewButtons buttons = PreviewButtons.All;

        public PreviewControl()
        {
            view.Multiline = true;
            view.ReadOnly = true;
            view.ScrollBars = ScrollBars.Both;
            view.WordWrap = false;
            view.Dock = DockStyle.Fill;
            view.Font = new Font("Courier New", 9f);
            view.BackColor = Color.White;
            printButton.Click += (s, e) => Report?.PrintPrepared();
            toolStrip.Items.Add(printButton);
            Controls.Add(view);
            Controls.Add(toolStrip);
        }

        /// <summary>The report shown.</summary>
        public Report Report { get; private set; }

        public PreviewButtons Buttons
        {
            get { return buttons; }
            set
            {
                buttons = value;
                printButton.Visible = (value & PreviewButtons.Print) != 0;
            }
        }

        public bool FastScrolling { get; set; }
        public Point PageOffset { get; set; }
        public string SaveInitialDirectory { get; set; }
        public UIStyle UIStyle { get; set; }

        internal void ShowReport(Report report)
        {
            Report = report;
            view.Text = string.Join(Environment.NewLine + new string('-', 40) + Environment.NewLine,
                report.PreparedPages.Select(p => p.Text));
        }
    }
}
