/*
 * Builds a roll-paper receipt as a FastReport report and sends it to a Windows printer chosen by
 * name, with no print dialog. Print and PrintReport each create a new title band and render the
 * template's Header rows. They then render the Detail rows once per details row, after filling the
 * shared data object from that row, then the Footer rows, and print. GetStyleText parses each
 * template row for markers, and TextObject places the resulting text at the running vertical
 * offset Line. The constructor must run first, because it sets up the printer and the page that
 * every later call adds to.
 */
using LormeVan.BusinesLogic;
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Derives from FiscalPrintBase but prints on an ordinary Windows printer through FastReport,
    /// not on a fiscal device.
    /// </summary>
    public class StandartPrinter : FiscalPrintBase
    {
        /// <summary>
        /// Supplies the Header, Detail and Footer rows; when it is null, PrintString adds nothing
        /// and an empty page is printed.
        /// </summary>
        private TemplateReceipt Template;
        private FastReport.Report receipt;
        private FastReport.ReportPage receiptPage;
        /// <summary>
        /// Paper width in millimetres, used both for the page width and for the width of every text
        /// object.
        /// </summary>
        private readonly int PaperWidth;
        /// <summary>
        /// Shared with the filling methods: each details row overwrites its fields before the
        /// Details rows render, and a print failure writes its message to Response.
        /// </summary>
        Scripts.DataTemplate data;

        private MethodsFiscalPrint methodsFiscal;

        private int NameNumber { get; set; }
        /// <summary>
        /// Top position for the next text object in report units, increased by TextObject after
        /// each object.
        /// </summary>
        private float Line { get; set; } // Счет печатаемых строк 

        /// <summary>
        /// Принтер Windows из контекста: имя принтера хранится в адресе устройства.
        /// </summary>
        public StandartPrinter(IFiscalPrinterContext context) : this(context.Data, context.Device.Address, context.Template, context.PaperWidth, context)
        {
        }

        /// <summary>
        /// Builds the printer without a context and passes null on to the base class.
        /// </summary>
        public StandartPrinter(Scripts.DataTemplate data, string PrinterName, TemplateReceipt Template, int PaperWidth) : this(data, PrinterName, Template, PaperWidth, null)
        {
        }

        private StandartPrinter(Scripts.DataTemplate data, string PrinterName, TemplateReceipt Template, int PaperWidth, IFiscalPrinterContext context) : base(context)
        {
            this.data = data;
            this.Template = Template;
            methodsFiscal = new MethodsFiscalPrint();

            this.PaperWidth = PaperWidth;
            NameNumber = 1;
            Line = 0;
            receipt = new FastReport.Report();
            // With ShowDialog off, receipt.Print goes straight to the named printer.
            receipt.PrintSettings.Printer = PrinterName;
            receipt.PrintSettings.ShowDialog = false;
            receiptPage = new FastReport.ReportPage();
            receiptPage.Name = "Page1";
            // Converts the millimetre width into FastReport units.
            receiptPage.PaperWidth = FastReport.Utils.Units.Millimeters * PaperWidth;
            receiptPage.LeftMargin = 3;
            receiptPage.TopMargin = 1;
            receiptPage.RightMargin = 1;
            receiptPage.BottomMargin = 1;
            // Unlimited height together with roll-paper printing lets the page grow to fit the
            // content.
            receiptPage.UnlimitedHeight = true;
            receiptPage.PrintOnRollPaper = true;
            receipt.Pages.Add(receiptPage);
        }

        private void TextObject(string Text, FontStyle fontStyle = FontStyle.Regular, FastReport.HorzAlign horzAlign = FastReport.HorzAlign.Left, float fontSize = 8.25f)
        {
            // Estimates wrapped lines at 30 characters each: 61 characters gives ceil(2.03) = 3.
            // Empty text gives 0, so the object has zero height and Line does not move.
            int StringCount = (Convert.ToInt32(Math.Ceiling(Convert.ToDouble(Text.Length) / 30)));
            FastReport.TextObject text = new FastReport.TextObject();
            text.Name = "Text" + NameNumber;
            // Each line is fontSize/2.5 mm high: at 8.25 pt that is 3.3 mm, so 3 lines take 9.9
            // mm.
            text.Bounds = new RectangleF(0, Line, FastReport.Utils.Units.Millimeters * PaperWidth, FastReport.Utils.Units.Millimeters * (fontSize / 2.5f) * StringCount);
            text.Text = Text;
            text.HorzAlign = horzAlign;
            // A monospaced font, which the fixed characters-per-line estimate above relies on.
            text.Font = new Font("Courier New", fontSize, fontStyle);
            receiptPage.ReportTitle.Objects.Add(text);
            // Advances by the same height used for the bounds, so the next object starts right
            // below this one.
            Line = Line + FastReport.Utils.Units.Millimeters * (fontSize / 2.5f) * StringCount;
        }

        /// <summary>
        /// Renders every row of the Details table through FillDataRowReport. Any exception,
        /// including a missing Details table, is logged and returns false with data.Response set.
        /// </summary>
        public bool PrintReport()
        {
            try
            {
                // A new band replaces the text objects left by an earlier call on this instance.
                receiptPage.ReportTitle = new FastReport.ReportTitleBand();
                receiptPage.ReportTitle.Name = "Header";
                receiptPage.ReportTitle.CanGrow = true;
                receiptPage.ReportTitle.CanShrink = true;

                PrintString(EPartTemplate.Header);

                if (data.dsDetails != null)
                {
                    foreach (DataRow row in data.dsDetails.Tables["Details"].Rows)
                    {
                        methodsFiscal.FillDataRowReport(row, data);
                        data.GoodName = data.GoodName.Replace("[", "(").Replace("]", ")");
                        PrintString(EPartTemplate.Details);
                    }
                }

                PrintString(EPartTemplate.Footer);

                receipt.Print();

                return true;
            }
            catch (Exception ex)
            {
                data.Response = "Ошибка печати на стандартный принтер";
                AppLogs.MessageLog(ex, data.Response);
                return false;
            }
        }

        /// <summary>
        /// Differs from PrintReport only in the rows and the filling call: rows come from
        /// DataTable.Select with data.PrintGroups as the filter, and FillDataRow takes data by ref.
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            try
            {

                receiptPage.ReportTitle = new FastReport.ReportTitleBand();
                receiptPage.ReportTitle.Name = "Header";
                receiptPage.ReportTitle.CanGrow = true;
                receiptPage.ReportTitle.CanShrink = true;

                PrintString(EPartTemplate.Header);

                if (data.dsDetails != null)
                {
                    foreach (DataRow row in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                    {
                        methodsFiscal.FillDataRow(row, ref data);
                        data.GoodName = data.GoodName.Replace("[", "(").Replace("]", ")");
                        PrintString(EPartTemplate.Details);
                    }
                }

                PrintString(EPartTemplate.Footer);

                receipt.Print();

                return true;
            }
            catch (Exception ex)
            {
                data.Response = "Ошибка печати на стандартный принтер";
                AppLogs.MessageLog(ex, data.Response);
                return false;
            }
        }

        /// <summary>
        /// Removes markup from one template row, turns some markers into font style, alignment and
        /// size, then emits one text object, or one per payment line for the payment-sum markers.
        /// </summary>
        private void GetStyleText(TemplateRow templateRow)
        {
            FontStyle fontStyle = FontStyle.Regular;
            FastReport.HorzAlign horzAlign = FastReport.HorzAlign.Left;
            float tFontSize = 8.25f;

            string txtStyle = templateRow.Line;
            // Markers are tested on the original line and removed from txtStyle. Styles replace
            // rather than combine: a row with [Bold] and [Italic] prints italic only, and
            // [Underline] overrides both.
            if (templateRow.Line.Contains("[Bold]"))
            {
                txtStyle = txtStyle.Replace("[Bold]", string.Empty);
                fontStyle = FontStyle.Bold;
            }
            if (templateRow.Line.Contains("[Italic]"))
            {
                txtStyle = txtStyle.Replace("[Italic]", string.Empty);
                fontStyle = FontStyle.Italic;
            }
            if (templateRow.Line.Contains("[Underline]"))
            {
                txtStyle = txtStyle.Replace("[Underline]", string.Empty);
                fontStyle = FontStyle.Underline;
            }
            // These markers are only stripped and have no effect on output here.
            if (templateRow.Line.Contains("[TH]"))
            {
                txtStyle = txtStyle.Replace("[TH]", string.Empty);
            }
            if (templateRow.Line.Contains("[TW]"))
            {
                txtStyle = txtStyle.Replace("[TW]", string.Empty);
            }
            if (templateRow.Line.Contains("[Small]"))
            {
                txtStyle = txtStyle.Replace("[Small]", string.Empty);
            }
            if (templateRow.Line.Contains("[Cute]"))
            {
                txtStyle = txtStyle.Replace("[Cute]", string.Empty);
            }
            if (templateRow.Line.Contains("[Image]"))
            {
                txtStyle = txtStyle.Replace("[Image]", string.Empty);
            }
            // Alignment is decided by the last test that matches: a row with both [C] and [R] is
            // right-aligned.
            if (templateRow.Line.Contains("[C]"))
            {
                txtStyle = txtStyle.Replace("[C]", string.Empty);
                horzAlign = FastReport.HorzAlign.Center;
            }
            if (templateRow.Line.Contains("[L]"))
            {
                txtStyle = txtStyle.Replace("[L]", string.Empty);
                horzAlign = FastReport.HorzAlign.Left;
            }
            if (templateRow.Line.Contains("[R]"))
            {
                txtStyle = txtStyle.Replace("[R]", string.Empty);
                horzAlign = FastReport.HorzAlign.Right;
            }

            if (templateRow.Line.Contains("[FS:"))
            {
                // The first [FS:...] marker supplies the font size, for example [FS:12] gives 12
                // pt. If the value does not parse, the 8.25 default is kept.
                string fontSizeText = Regex.Match(txtStyle, @"\[FS:([^\]]+)\]").Groups[1].Value;
                // The whole matched marker, e.g. "[FS:12]", which is then removed so it does not
                // print.
                string regex = Regex.Match(txtStyle, @"\[FS:([^\]]+)\]").ToString();
                // Tries the current culture first and then invariant culture, so "10.5" can still
                // parse where the culture uses a comma separator.
                if (!float.TryParse(fontSizeText, out tFontSize) && !float.TryParse(fontSizeText, NumberStyles.Float, CultureInfo.InvariantCulture, out tFontSize))
                    tFontSize = 8.25f;
                txtStyle = txtStyle.Replace(regex, string.Empty);
            }

            // Emits one line per payment row whose Sum is positive, e.g. "Cash: 150.00", and
            // ignores the rest of the template text. Rows with neither payment marker go through
            // Scripts.GetDataRow with data and become a single text object.
            if (templateRow.Line.Contains("[PayTypeSum]"))
            {
                foreach (DataRow item in data.dtPayClientSum.Rows)
                {
                    if (item["Sum"] != null && item["Sum"] != DBNull.Value && Convert.ToDouble(item["Sum"]) > 0)
                        TextObject($"{item["Name"]}: {item["Sum"]:0.00}", fontStyle, horzAlign, tFontSize);
                }
            }
            else if (templateRow.Line.Contains("[DocPayTypeSum]"))
            {
                // Same as above but uses SumDefault; dtPayClientSum must not be null for either
                // branch.
                foreach (DataRow item in data.dtPayClientSum.Rows)
                {
                    if (item["SumDefault"] != null && item["SumDefault"] != DBNull.Value && Convert.ToDouble(item["SumDefault"]) > 0)
                        TextObject($"{item["Name"]}: {item["SumDefault"]:0.00}", fontStyle, horzAlign, tFontSize);
                }
            }
            else
                TextObject(Scripts.GetDataRow(txtStyle, data), fontStyle, horzAlign, tFontSize);
        }

        /// <summary>
        /// Renders the rows of one template section in order, so Header, Details and Footer stack
        /// downward in the order they are called.
        /// </summary>
        private void PrintString(EPartTemplate ePart)
        {
            if (Template == null)
                return;

            switch (ePart)
            {
                case EPartTemplate.Header:
                    foreach (var item in Template.Header.ToArray())
                        GetStyleText(item);
                    break;
                case EPartTemplate.Details:
                    foreach (var item in Template.Detail.ToArray())
                        GetStyleText(item);
                    break;
                case EPartTemplate.Footer:
                    foreach (var item in Template.Footer.ToArray())
                        GetStyleText(item);
                    break;
            }
        }
    }
}
