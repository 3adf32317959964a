// Stand-in for the FastReport reporting library (namespace FastReport): no report renderer. The
// report keeps its .frx template as an XDocument (load and save), keeps the registered data and
// parameters, and "prepares" a plain page of text: the report name and the rows of its enabled
// data sources, or the text objects of pages built in code. Show, ShowPrepared and Design open
// plain windows; Print sends the plain pages to the printer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using FastReport.Data;
using FastReport.Design;
using FastReport.Design.StandardDesigner;
using FastReport.Preview;

namespace FastReport
{
    public class ReportInfo
    {
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
        public string Author { get; set; } = "";
    }

    public class PrintSettings
    {
        public string Printer { get; set; } = "";
        public bool ShowDialog { get; set; } = true;
    }

    public class EmailSettings
    {
        public string Subject { get; set; } = "";
        public string Message { get; set; } = "";
        public string[] Recipients { get; set; } = new string[0];
    }

    /// <summary>The report's data: registered data sources and parameters.</summary>
    public class Dictionary
    {
        public List<DataSourceBase> DataSources { get; } = new List<DataSourceBase>();
        public List<Parameter> Parameters { get; } = new List<Parameter>();

        public DataSourceBase FindByAlias(string alias) =>
            DataSources.FirstOrDefault(d => d.Alias == alias) ?? DataSources.FirstOrDefault(d => d.Name == alias);

        internal void Add(DataSourceBase source)
        {
            DataSources.RemoveAll(d => d.Name == source.Name);
            DataSources.Add(source);
        }
    }

    public class PageCollection : Collection<ReportPage>
    {
    }

    public class Report : Component
    {
        private XDocument template;
        private readonly List<PreparedPage> preparedPages = new List<PreparedPage>();

        public Report()
        {
            Clear();
        }

        public string FileName { get; set; } = "";
        public ReportInfo ReportInfo { get; private set; } = new ReportInfo();
        public Dictionary Dictionary { get; private set; } = new Dictionary();
        public PageCollection Pages { get; private set; } = new PageCollection();
        public PrintSettings PrintSettings { get; } = new PrintSettings();
        public EmailSettings EmailSettings { get; } = new EmailSettings();
        public PreviewControl Preview { get; set; }
        public Designer Designer { get; set; }

        /// <summary>The template as XML.</summary>
        public XDocument Template => template;

        internal IReadOnlyList<PreparedPage> PreparedPages => preparedPages;

        /// <summary>Forgets the template, the pages and the data.</summary>
        public void Clear()
        {
            template = new XDocument(new XElement("Report"));
            ReportInfo = new ReportInfo();
            Pages = new PageCollection();
            Dictionary = new Dictionary();
            preparedPages.Clear();
            FileName = "";
        }

        public void Load(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                Load(stream);
            FileName = fileName;
        }

        public void Load(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            SetTemplate(XDocument.Load(stream));
        }

        internal void SetTemplate(XDocument document)
        {
            template = document;
            XElement root = document.Root;
            ReportInfo = new ReportInfo
            {
                Name = (string)root?.Attribute("ReportInfo.Name") ?? "",
                Description = (string)root?.Attribute("ReportInfo.Description") ?? "",
                Author = (string)root?.Attribute("ReportInfo.Author") ?? "",
            };
        }

        public void Save(string fileName)
        {
            using (var stream = File.Create(fileName))
                Save(stream);
            FileName = fileName;
        }

        public void Save(Stream stream)
        {
            XElement root = template.Root ?? new XElement("Report");
            SetAttribute(root, "ReportInfo.Name", ReportInfo.Name);
            SetAttribute(root, "ReportInfo.Description", ReportInfo.Description);
            SetAttribute(root, "ReportInfo.Author", ReportInfo.Author);
            SetAttribute(root, "ReportInfo.Modified", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
            template.Save(stream);
        }

        private static void SetAttribute(XElement element, string name, string value)
        {
            if (!string.IsNullOrEmpty(value) || element.Attribute(name) != null)
                element.SetAttributeValue(name, value);
        }

        // ---- data ----

        public void RegisterData(DataSet data, string name, bool enableAllTables)
        {
            foreach (DataTable table in data.Tables)
                Dictionary.Add(new TableDataSource(table) { Enabled = enableAllTables });
        }

        public void RegisterData(IEnumerable data, string name)
        {
            Dictionary.Add(new BusinessObjectDataSource(data, name) { Enabled = true });
        }

        public DataSourceBase GetDataSource(string alias) => Dictionary.FindByAlias(alias);

        public void SetParameterValue(string complexName, object value)
        {
            Parameter p = Dictionary.Parameters.FirstOrDefault(x => x.Name == complexName);
            if (p == null)
                Dictionary.Parameters.Add(p = new Parameter(complexName));
            p.Value = value;
        }

        // ---- prepare, show, design, print ----

        public bool Prepare() => Prepare(false);

        /// <summary>Makes the plain pages; with append they are added after the pages already prepared.</summary>
        public bool Prepare(bool append)
        {
            if (!append)
                preparedPages.Clear();
            if (Pages.Count > 0)
            {
                foreach (ReportPage page in Pages)
                    preparedPages.Add(PreparedPage.FromPage(page));
            }
            else
            {
                preparedPages.Add(PreparedPage.FromData(this));
            }
            return true;
        }

        public void Show() => Show(true, null);

        public void Show(bool modal) => Show(modal, null);

        public void Show(bool modal, IWin32Window owner)
        {
            if (Prepare())
                ShowPrepared(modal, owner);
        }

        public void ShowPrepared() => ShowPrepared(true, null);

        public void ShowPrepared(bool modal) => ShowPrepared(modal, null);

        /// <summary>Shows the prepared pages in the bound preview control, or else in a window of its own.</summary>
        public void ShowPrepared(bool modal, IWin32Window owner)
        {
            if (Preview != null)
            {
                Preview.ShowReport(this);
                return;
            }
            var form = new Form
            {
                Text = string.IsNullOrEmpty(ReportInfo.Name) ? Path.GetFileNameWithoutExtension(FileName) : ReportInfo.Name,
                Size = new Size(800, 600),
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = EnvironmentSettings.Preview.ShowInTaskbar,
            };
            var preview = new PreviewControl { Dock = DockStyle.Fill };
            form.Controls.Add(preview);
            preview.ShowReport(this);
            if (modal)
            {
                using (form)
                    form.ShowDialog(owner);
            }
            else
            {
                form.Show(owner);
            }
        }

        /// <summary>Opens the template in the bound designer, or else in a designer window of its own.</summary>
        public bool Design() => Design(true);

        public bool Design(bool modal)
        {
            if (Designer != null)
            {
                Designer.Report = this;
                return true;
            }
            var form = new Form
            {
                Text = string.IsNullOrEmpty(FileName) ? "Report" : FileName,
                Size = new Size(900, 650),
                StartPosition = FormStartPosition.CenterScreen,
            };
            var designer = new DesignerControl { Dock = DockStyle.Fill, Report = this };
            form.Controls.Add(designer);
            form.FormClosing += (s, e) => e.Cancel = !designer.CloseAll();
            Designer = designer;
            try
            {
                if (modal)
                    form.ShowDialog();
                else
                    form.Show();
            }
            finally
            {
                if (modal)
                {
                    Designer = null;
                    form.Dispose();
                }
            }
            return true;
        }

        public void Print()
        {
            if (Prepare())
                PrintPrepared();
        }

        /// <summary>Prints the plain pages to PrintSettings.Printer (the default printer when empty).</summary>
        public void PrintPrepared()
        {
            using (var document = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(PrintSettings.Printer))
                    document.PrinterSettings.PrinterName = PrintSettings.Printer;
                document.DocumentName = string.IsNullOrEmpty(ReportInfo.Name) ? "Report" : ReportInfo.Name;
                if (PrintSettings.ShowDialog)
                {
                    using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
                    {
                        if (dialog.ShowDialog() != DialogResult.OK)
                            return;
                    }
                }
                int index = 0;
                document.PrintPage += (s, e) =>
                {
                    preparedPages[index].Draw(e.Graphics, e.MarginBounds);
                    index++;
                    e.HasMorePages = index < preparedPages.Count;
                };
                if (preparedPages.Count > 0)
                    document.Print();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                preparedPages.Clear();
            base.Dispose(disposing);
        }
    }

    /// <summary>One plain page: text items at their places (pixels, 96 per inch).</summary>
    internal class PreparedPage
    {
        internal readonly List<TextObject> Items = new List<TextObject>();

        internal static PreparedPage FromPage(ReportPage page)
        {
            var result = new PreparedPage();
            if (page.ReportTitle != null)
                result.Items.AddRange(page.ReportTitle.Objects.OfType<TextObject>());
            return result;
        }

        internal static PreparedPage FromData(Report report)
        {
            var result = new PreparedPage();
            var font = new Font("Courier New", 9f);
            float y = 0;
            void Line(string text, FontStyle style = FontStyle.Regular)
            {
                result.Items.Add(new TextObject { Text = text, Font = new Font(font, style), Bounds = new RectangleF(0, y, 2000, 16) });
                y += 16;
            }

            Line(string.IsNullOrEmpty(report.ReportInfo.Name) ? Path.GetFileNameWithoutExtension(report.FileName) : report.ReportInfo.Name, FontStyle.Bold);
            foreach (Parameter p in report.Dictionary.Parameters)
                Line(p.Name + ": " + p.Value);
            foreach (DataSourceBase source in report.Dictionary.DataSources.Where(d => d.Enabled))
            {
                Line("");
                Line(source.Alias, FontStyle.Bold);
                foreach (string row in source.RowTexts())
                    Line(row);
            }
            return result;
        }

        internal string Text => string.Join(Environment.NewLine, Items.Select(i => i.Text));

        internal void Draw(Graphics g, Rectangle margins)
        {
            GraphicsUnit keep = g.PageUnit;
            g.PageUnit = GraphicsUnit.Pixel;
            float scale = g.DpiX / 96f;
            foreach (TextObject item in Items)
            {
                var r = new RectangleF(margins.Left * g.DpiX / 100f + item.Bounds.X * scale, margins.Top * g.DpiY / 100f + item.Bounds.Y * scale,
                    item.Bounds.Width * scale, Math.Max(item.Bounds.Height, 1) * scale);
                using (var format = new StringFormat { Alignment = item.HorzAlign == HorzAlign.Center ? StringAlignment.Center : item.HorzAlign == HorzAlign.Right ? StringAlignment.Far : StringAlignment.Near })
                    g.DrawString(item.Text ?? "", item.Font, Brushes.Black, r, format);
            }
            g.PageUnit = keep;
        }
    }
}
