/*
 * Builds a receipt as a list of ESC/POS command byte arrays from a template and the receipt data,
 * then sends it in one write to a printer on a serial port or the network. Print opens the
 * connection, which also creates the command emitter, then selects the PC866 Cyrillic code page.
 * It then calls PrintString for the header, once for each selected detail row, and for the footer,
 * and every call appends to the same list. PrintString turns bracketed tags in template lines into
 * alignment, style, barcode, QR, image and cut commands, and fills data fields through
 * Scripts.GetDataRow. An error while building the list is logged and rethrown, and Print turns it
 * into a false result after disposing the printer.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using ESCPOS_NET;
using ESCPOS_NET.Emitters;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// One instance holds one device, template and data set, all given at construction. Each Print
    /// call creates a new emitter and printer connection and builds the whole receipt again.
    /// </summary>
    public class EpsonEscPos : FiscalPrintBase
    {
        #region Objects
        /// <summary>
        /// Template whose Header, Detail and Footer lines drive PrintString. When it is null,
        /// PrintString appends nothing, so Print sends only the code page command.
        /// </summary>
        private TemplateReceipt template;
        /// <summary>
        /// Used in Print to copy each detail row into data before the Details lines are rendered.
        /// </summary>
        private readonly MethodsFiscalPrint methodsFiscal;
        /// <summary>
        /// Read only by Connection. ConnectType chooses serial or network, and COM with BaudRate or
        /// IPPort supply the target.
        /// </summary>
        private Devices_v2 device;
        /// <summary>
        /// Receipt values used for field substitution. FillDataRow receives it by ref for each
        /// detail row, and Print writes a message into Response when printing fails.
        /// </summary>
        private Scripts.DataTemplate data;
        #endregion

        private readonly int paperWidth;
        /// <summary>
        /// Builds command byte arrays only and does not talk to the device. It is replaced on every
        /// Connection call, so PrintString must not run before Connection.
        /// </summary>
        private ESCPOS_NET.Emitters.EPSON epson;
        /// <summary>
        /// Holds either a SerialPrinter or a NetworkPrinter, so Write and Dispose in Print are
        /// bound at run time. It stays null until the first Connection call has assigned it.
        /// </summary>
        private dynamic printer;
        /// <summary>
        /// Makes the body of Dispose(bool) run once, however many times Dispose is called.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Принтер из контекста: подключение (COM или адрес IP:Port) берётся из настроек устройства.
        /// </summary>
        public EpsonEscPos(IFiscalPrinterContext context)
            : this(new Devices_v2 { Name = context.Device.Name, ConnectType = context.Device.ConnectType, COM = context.Device.COM, BaudRate = context.Device.BaudRate, IPPort = context.Device.Address },
                   context.Data, context.Template, context.PaperWidth, context)
        {
        }

        /// <summary>
        /// Used without a context, so the base class receives null.
        /// </summary>
        public EpsonEscPos(Devices_v2 device, Scripts.DataTemplate data, TemplateReceipt template, int paperWidth) : this(device, data, template, paperWidth, null)
        {
        }

        /// <summary>
        /// Shared target of both public constructors. It only stores its arguments, and no
        /// connection is opened until Print runs.
        /// </summary>
        private EpsonEscPos(Devices_v2 device, Scripts.DataTemplate data, TemplateReceipt template, int paperWidth, IFiscalPrinterContext context) : base(context)
        {
            this.device = device;
            this.data = data;
            this.template = template;

            // A new helper is created per printer instance and reused for every detail row.
            methodsFiscal = new MethodsFiscalPrint();
            this.paperWidth = paperWidth;
        }

        //Попытка установить связь с устройством
        private bool Connection()
        {
            // A new emitter is created on every connection attempt, so each Print starts from
            // fresh emitter state.
            epson = new ESCPOS_NET.Emitters.EPSON();

            // ConnectType 0 selects a serial port. Any other value selects a network printer
            // addressed by the IPPort text.
            if (device.ConnectType == 0)
            {
                printer = new ESCPOS_NET.SerialPrinter(device.COM, device.BaudRate);
            }
            else
            {
                // The host is the text before the first colon and the port is the text after it.
                // For example, "host:9100" gives host "host" and port 9100, while "host" alone
                // gives one part and falls back to port 9000.
                string[] IPPort = device.IPPort.Split(':');
                // If the second part is missing or not an integer, as in "host:abc", TryParse
                // leaves _port at 0 and the fallback sets it to 9000. For "host:1:2" only the "1"
                // is used.
                if (IPPort.Length < 2 || !int.TryParse(IPPort[1].ToString(), out int _port)) _port = 9000;
                printer = new ESCPOS_NET.NetworkPrinter(IPPort[0], _port, true);
            }

            // Either branch assigns a new object. An exception from a printer constructor
            // propagates to the catch in Print rather than producing false here.
            return printer != null;
        }

        /// <summary>
        /// Returns true once the commands have been handed to Write. No printer status is read
        /// back. It returns false when the connection cannot be made or any step throws, and in the
        /// throw case data.Response carries the error text.
        /// </summary>
        public override bool Print()
        {
            try
            {
                // Must come first, because PrintString uses the emitter that Connection creates.
                if (!Connection())
                {
                    AppLogs.MessageLog("Не удалось установить соединение", ELogStatus.Error);
                    return false;
                }

                // The whole receipt is collected in memory before anything is sent. A failure in
                // any template part therefore leaves the printer without a partial receipt.
                List<byte[]> printData = new List<byte[]>();
                // The code page command goes first so that the CP866 bytes produced later by
                // ChangeCodePage are printed with the matching character table.
                printData.Add(epson.CodePage(ESCPOS_NET.Emitters.CodePage.PC866_CYRILLIC2)); // Прямое обращение к перечисляемому типу.

                // Печать шапки чека
                PrintString(EPartTemplate.Header, printData);

                // Печать позиций в чеке
                if (data.dsDetails != null)
                {
                    // Rows come from the "Details" table, filtered by the DataTable.Select
                    // expression in data.PrintGroups. If no row matches, only the header and
                    // footer are printed, and a missing table throws into the catch below.
                    foreach (DataRow d_row in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                    {
                        // The row's values are copied into data before the Details lines are
                        // rendered, so each pass of the Details template sees the current row.
                        methodsFiscal.FillDataRow(d_row, ref data);
                        // Square brackets in the goods name become parentheses before rendering.
                        // For example, "Tea [green]" prints as "Tea (green)".
                        data.GoodName = data.GoodName.Replace("[", "(").Replace("]", ")");
                        PrintString(EPartTemplate.Details, printData);
                    }
                }

                // Печать футера чека
                PrintString(EPartTemplate.Footer, printData);

                // "Write"-метод динамически разрешается во время выполнения. Отключаем статическую проверку типов.
                printer.Write(printData.ToArray());
                // On an exception the catch disposes the printer instead.
                printer.Dispose();
                // Reached only after Write and Dispose have both returned without throwing.
                return true;
            }
            catch (Exception ex)
            {
                // The null-conditional call covers an exception thrown before the first Connection
                // has assigned the printer.
                printer?.Dispose();
                // The message is left in data for the caller, and the exception is logged with it.
                data.Response = "Ошибка печати на Epson ESC/POS принтер.";
                AppLogs.MessageLog(ex, data.Response, ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Converts the string from UTF-16 to CP866 bytes, one byte per character. For example,
        /// "Итого" becomes five bytes. Characters that CP866 cannot represent are replaced by the
        /// encoding's default fallback character.
        /// </summary>
        private byte[] ChangeCodePage(string text)
        {
            // Если в шаблоне используются русские символы, то для корректной печати на EPSON принтерах нужно менять кодировку текста.
            var codePage = Encoding.GetEncoding("CP866");
            // Encoding.Unicode is UTF-16 little-endian. The text is first turned into those bytes
            // so that Encoding.Convert can re-encode them into the code page.
            var unicodeString = Encoding.Unicode;
            return Encoding.Convert(unicodeString, codePage, unicodeString.GetBytes(text));
        }

        /// <summary>
        /// Appends the ESC/POS commands for one template part to printData. Errors are logged and
        /// thrown on, so Print fails the receipt and sends nothing.
        /// </summary>
        private void PrintString(EPartTemplate ePart, List<byte[]> printData)
        {
            // Appends commands for one part only and never sends anything. The caller decides when
            // the collected list goes to the printer.
            try
            {
                string line;
                // The cut flags describe the current template line only and are reset at the start
                // of each line. Each cut tag clears the other three flags, so at most one cut is
                // emitted per line. When several cut tags appear, the one checked last wins:
                // [Cut], then [CutFeed], then [CutPartial], then [CutFeedPartial]. For example, a
                // line with [Cut] and [CutPartial] gets a partial cut.
                bool Cut = false, CutFeed = false, CutPartial = false, CutFeedPartial = false;

                // Returns before any template member is read, so a missing template prints nothing
                // for any part.
                if (template == null) return;

                // Слип банка печатается построчно целиком из первой строки шапки
                if (template.Name.Contains("Слип банка"))
                {
                    // In slip mode the whole slip comes from the first header line after field
                    // substitution. The Details and Footer calls return at once, so detail rows
                    // and footer lines are not printed for this template.
                    if (ePart != EPartTemplate.Header) return;
                    string slip = Scripts.GetDataRow(template.Header[0].Line, data);
                    // Splitting on both '\r' and '\n' with RemoveEmptyEntries handles either line
                    // ending but also drops blank lines. For example, "A\r\n\r\nB" gives two
                    // lines, "A" and "B".
                    string[] slipLines = slip.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string slipLine in slipLines)
                    {
                        // A slip line that contains "~S", or any character with code 18 or 1, is
                        // not printed as text. It becomes a full cut after a feed of 3 instead.
                        if (slipLine.Contains("~S") || slipLine.Any(c => c == 18 || c == 1))
                        {
                            printData.Add(epson.FullCutAfterFeed(3));
                        }
                        else
                        {
                            // Slip lines are printed as plain text with no tag processing, each
                            // followed by a line feed.
                            printData.Add(ChangeCodePage(slipLine));
                            printData.Add(epson.PrintLine());
                        }
                    }
                    return;
                }

                // The three branches use the same per-line rules, and the footer branch adds
                // [PayTypeSum]. Any change to tag handling has to be made in every branch to keep
                // the parts consistent.
                switch (ePart)
                {
                    #region Хэдэр чека
                    case EPartTemplate.Header:
                        // Tags are always detected on the raw template text in sr.Line, never on
                        // substituted data. A tag that only appears inside a data value is
                        // therefore printed as text. The special tags are checked in the order
                        // EAN, EAN8, Code128, QR, Image, and the first match takes the whole line.
                        // "[EAN8]" does not contain "[EAN]", so the two never collide.
                        foreach (var sr in template.Header.ToArray())
                        {
                            line = sr.Line;
                            Cut = false;
                            CutFeed = false;
                            CutPartial = false;
                            CutFeedPartial = false;

                            if (sr.Line.Contains("[EAN]"))
                            {
                                // The [EAN] tag is not stripped here. The text returned by
                                // GetDataRow for the whole line is used unchanged as the barcode
                                // data.
                                line = Scripts.GetDataRow(line, data);
                                // The barcode is centred and alignment is set back to left
                                // afterwards, so the following lines start left-aligned.
                                printData.Add(epson.CenterAlign());
                                printData.Add(epson.PrintBarcode(BarcodeType.JAN13_EAN13, line, BarcodeCode.CODE_B));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[EAN8]"))
                            {
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(epson.CenterAlign());
                                printData.Add(epson.PrintBarcode(BarcodeType.JAN8_EAN8, line, BarcodeCode.CODE_B));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[Code128]"))
                            {
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(epson.CenterAlign());
                                printData.Add(epson.PrintBarcode(BarcodeType.CODE128, line, BarcodeCode.CODE_B));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[QR]"))
                            {
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(epson.CenterAlign());
                                // Prints a model 2 QR code at normal size with the 7% correction
                                // level, centred in the same way as the barcodes.
                                printData.Add(epson.PrintQRCode(line, ESCPOS_NET.Emitters.TwoDimensionCodeType.QRCODE_MODEL2, ESCPOS_NET.Emitters.Size2DCode.NORMAL, ESCPOS_NET.Emitters.CorrectionLevel2DCode.PERCENT_7));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[Image]"))
                            {
                                // The tag and all double quotes are removed and the rest is used
                                // as a file path, with no field substitution. For example,
                                // [Image]"logo.png" reads logo.png, which is resolved against the
                                // current directory.
                                line = line.Replace("[Image]", string.Empty).Replace("\"", "");
                                // A missing or unreadable file throws here and ends the whole part
                                // through this method's catch.
                                var image = File.ReadAllBytes(line);
                                if (image == null)
                                {
                                    AppLogs.MessageLog("Не удалось получить изображение по пути [" + line + "]", ELogStatus.Warning);
                                }
                                else
                                {
                                    printData.Add(epson.CenterAlign());
                                    // A read error on the image throws out of this method through
                                    // its catch, which fails the whole receipt.
                                    printData.Add(epson.PrintImage(image, true, false, -1, 1));
                                    printData.Add(epson.PrintLine());
                                    printData.Add(epson.LeftAlign());
                                    line = string.Empty;
                                }
                            }
                            else
                            {
                                // Each style tag is removed from the text and emits its own
                                // SetStyles command. The commands go out in the fixed order Bold,
                                // Small, TH, TW, Underline, whatever order the tags have in the
                                // line.
                                if (sr.Line.Contains("[Bold]"))
                                {
                                    line = line.Replace("[Bold]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.Bold));
                                }
                                if (sr.Line.Contains("[Small]"))
                                {
                                    line = line.Replace("[Small]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.FontB));
                                }
                                if (sr.Line.Contains("[TH]"))
                                {
                                    line = line.Replace("[TH]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.DoubleHeight));
                                }
                                if (sr.Line.Contains("[TW]"))
                                {
                                    line = line.Replace("[TW]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.DoubleWidth));
                                }
                                if (sr.Line.Contains("[Underline]"))
                                {
                                    line = line.Replace("[Underline]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.Underline));
                                }
                                // Alignment commands are emitted in the order C, R, L. If a line
                                // has more than one alignment tag, the last command emitted is the
                                // one in force when the text prints.
                                if (sr.Line.Contains("[C]"))
                                {
                                    line = line.Replace("[C]", string.Empty);
                                    printData.Add(epson.CenterAlign());
                                }
                                if (sr.Line.Contains("[R]"))
                                {
                                    line = line.Replace("[R]", string.Empty);
                                    printData.Add(epson.RightAlign());
                                }
                                if (sr.Line.Contains("[L]"))
                                {
                                    line = line.Replace("[L]", string.Empty);
                                    printData.Add(epson.LeftAlign());
                                }
                                if (sr.Line.Contains("[Cut]"))
                                {
                                    line = line.Replace("[Cut]", string.Empty);
                                    Cut = true; CutFeed = false; CutPartial = false; CutFeedPartial = false;
                                }
                                if (sr.Line.Contains("[CutFeed]"))
                                {
                                    line = line.Replace("[CutFeed]", string.Empty);
                                    Cut = false; CutFeed = true; CutPartial = false; CutFeedPartial = false;
                                }
                                if (sr.Line.Contains("[CutPartial]"))
                                {
                                    line = line.Replace("[CutPartial]", string.Empty);
                                    Cut = false; CutFeed = false; CutPartial = true; CutFeedPartial = false;
                                }
                                if (sr.Line.Contains("[CutFeedPartial]"))
                                {
                                    line = line.Replace("[CutFeedPartial]", string.Empty);
                                    Cut = false; CutFeed = false; CutPartial = false; CutFeedPartial = true;
                                }

                                // Fields are substituted only after every tag has been stripped.
                                // The result is then converted to CP866 for printing.
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(ChangeCodePage(line));
                                printData.Add(epson.PrintLine());
                                // Style and alignment are reset after every text line, so
                                // formatting never carries over into the next template line.
                                printData.Add(epson.SetStyles(PrintStyle.None));
                                printData.Add(epson.LeftAlign());

                                // Отчет закрывается только после вывода на печать всей информации
                                if (Cut) printData.Add(epson.FullCut());
                                else if (CutFeed) printData.Add(epson.FullCutAfterFeed(3));
                                else if (CutPartial) printData.Add(epson.PartialCut());
                                else if (CutFeedPartial) printData.Add(epson.PartialCutAfterFeed(3));

                                line = string.Empty;
                            }
                        }
                        break;
                    #endregion

                    // Печать строки в теле чека
                    case EPartTemplate.Details:
                        // Called once per detail row from Print, so all Detail lines repeat for
                        // each row, each time with data holding that row's values. The tag rules
                        // are the same as in the header.
                        foreach (var sr in template.Detail.ToArray())
                        {
                            line = sr.Line;
                            Cut = false;
                            CutFeed = false;
                            CutPartial = false;
                            CutFeedPartial = false;

                            // The barcode branches behave as in the header: the unstripped line
                            // after substitution is the barcode data, centred and then set back to
                            // left alignment.
                            if (sr.Line.Contains("[EAN]"))
                            {
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(epson.CenterAlign());
                                printData.Add(epson.PrintBarcode(BarcodeType.JAN13_EAN13, line, BarcodeCode.CODE_B));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[EAN8]"))
                            {
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(epson.CenterAlign());
                                printData.Add(epson.PrintBarcode(BarcodeType.JAN8_EAN8, line, BarcodeCode.CODE_B));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[Code128]"))
                            {
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(epson.CenterAlign());
                                printData.Add(epson.PrintBarcode(BarcodeType.CODE128, line, BarcodeCode.CODE_B));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[QR]"))
                            {
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(epson.CenterAlign());
                                printData.Add(epson.PrintQRCode(line, ESCPOS_NET.Emitters.TwoDimensionCodeType.QRCODE_MODEL2, ESCPOS_NET.Emitters.Size2DCode.NORMAL, ESCPOS_NET.Emitters.CorrectionLevel2DCode.PERCENT_7));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[Image]"))
                            {
                                // Strips the tag and the quotes, then reads the rest of the line
                                // as a file path, exactly as in the header.
                                line = line.Replace("[Image]", string.Empty).Replace("\"", "");
                                var image = File.ReadAllBytes(line);
                                if (image == null)
                                {
                                    AppLogs.MessageLog("Не удалось получить изображение по пути [" + line + "]", ELogStatus.Warning);
                                }
                                else
                                {
                                    printData.Add(epson.CenterAlign());
                                    printData.Add(epson.PrintImage(image, true, false, -1, 1));
                                    printData.Add(epson.PrintLine());
                                    printData.Add(epson.LeftAlign());
                                    line = string.Empty;
                                }
                            }
                            else
                            {
                                // Style tags are handled in the same fixed order as in the header,
                                // each with its own SetStyles command.
                                if (sr.Line.Contains("[Bold]"))
                                {
                                    line = line.Replace("[Bold]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.Bold));
                                }
                                if (sr.Line.Contains("[Small]"))
                                {
                                    line = line.Replace("[Small]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.FontB));
                                }
                                if (sr.Line.Contains("[TH]"))
                                {
                                    line = line.Replace("[TH]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.DoubleHeight));
                                }
                                if (sr.Line.Contains("[TW]"))
                                {
                                    line = line.Replace("[TW]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.DoubleWidth));
                                }
                                if (sr.Line.Contains("[Underline]"))
                                {
                                    line = line.Replace("[Underline]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.Underline));
                                }
                                if (sr.Line.Contains("[C]"))
                                {
                                    line = line.Replace("[C]", string.Empty);
                                    printData.Add(epson.CenterAlign());
                                }
                                if (sr.Line.Contains("[R]"))
                                {
                                    line = line.Replace("[R]", string.Empty);
                                    printData.Add(epson.RightAlign());
                                }
                                if (sr.Line.Contains("[L]"))
                                {
                                    line = line.Replace("[L]", string.Empty);
                                    printData.Add(epson.LeftAlign());
                                }
                                // Cut tags follow the same last-checked-wins rule as in the
                                // header, and the chosen cut is emitted after the line's text.
                                if (sr.Line.Contains("[Cut]"))
                                {
                                    line = line.Replace("[Cut]", string.Empty);
                                    Cut = true; CutFeed = false; CutPartial = false; CutFeedPartial = false;
                                }
                                if (sr.Line.Contains("[CutFeed]"))
                                {
                                    line = line.Replace("[CutFeed]", string.Empty);
                                    Cut = false; CutFeed = true; CutPartial = false; CutFeedPartial = false;
                                }
                                if (sr.Line.Contains("[CutPartial]"))
                                {
                                    line = line.Replace("[CutPartial]", string.Empty);
                                    Cut = false; CutFeed = false; CutPartial = true; CutFeedPartial = false;
                                }
                                if (sr.Line.Contains("[CutFeedPartial]"))
                                {
                                    line = line.Replace("[CutFeedPartial]", string.Empty);
                                    Cut = false; CutFeed = false; CutPartial = false; CutFeedPartial = true;
                                }

                                // The text is substituted and printed, then style and alignment
                                // are reset, as in the header.
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(ChangeCodePage(line));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.SetStyles(PrintStyle.None));
                                printData.Add(epson.LeftAlign());

                                // Отчет закрывается только после вывода на печать всей информации от чекопечатающего устройства.
                                if (Cut) printData.Add(epson.FullCut());
                                else if (CutFeed) printData.Add(epson.FullCutAfterFeed(3));
                                else if (CutPartial) printData.Add(epson.PartialCut());
                                else if (CutFeedPartial) printData.Add(epson.PartialCutAfterFeed(3));

                                line = string.Empty;
                            }
                        }
                        break;
                    #region Футер чека
                    case EPartTemplate.Footer:
                        // Footer lines use the header rules, plus [PayTypeSum], which expands into
                        // one line per payment type.
                        foreach (var sr in template.Footer.ToArray())
                        {
                            line = sr.Line;

                            // Reset for each footer line, so a cut requested on one line is not
                            // repeated on the next.
                            Cut = false;
                            CutFeed = false;
                            CutPartial = false;
                            CutFeedPartial = false;

                            // The barcode and QR branches match the header: the substituted line
                            // is the code data, centred and then set back to left alignment.
                            if (sr.Line.Contains("[EAN]"))
                            {
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(epson.CenterAlign());
                                printData.Add(epson.PrintBarcode(BarcodeType.JAN13_EAN13, line, BarcodeCode.CODE_B));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[EAN8]"))
                            {
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(epson.CenterAlign());
                                printData.Add(epson.PrintBarcode(BarcodeType.JAN8_EAN8, line, BarcodeCode.CODE_B));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[Code128]"))
                            {
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(epson.CenterAlign());
                                printData.Add(epson.PrintBarcode(BarcodeType.CODE128, line, BarcodeCode.CODE_B));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[QR]"))
                            {
                                line = Scripts.GetDataRow(line, data);
                                printData.Add(epson.CenterAlign());
                                printData.Add(epson.PrintQRCode(line, ESCPOS_NET.Emitters.TwoDimensionCodeType.QRCODE_MODEL2, ESCPOS_NET.Emitters.Size2DCode.NORMAL, ESCPOS_NET.Emitters.CorrectionLevel2DCode.PERCENT_7));
                                printData.Add(epson.PrintLine());
                                printData.Add(epson.LeftAlign());
                                line = string.Empty;
                            }
                            else if (sr.Line.Contains("[Image]"))
                            {
                                // The image path is taken from the line after removing the tag and
                                // quotes, with no field substitution.
                                line = line.Replace("[Image]", string.Empty).Replace("\"", "");
                                var image = File.ReadAllBytes(line);
                                if (image == null)
                                {
                                    AppLogs.MessageLog("Не удалось получить изображение по пути [" + line + "]", ELogStatus.Warning);
                                }
                                else
                                {
                                    printData.Add(epson.CenterAlign());
                                    printData.Add(epson.PrintImage(image, true, false, -1, 1));
                                    printData.Add(epson.PrintLine());
                                    printData.Add(epson.LeftAlign());
                                    line = string.Empty;
                                }
                            }
                            else
                            {
                                // Style tag handling matches the header and details branches.
                                if (sr.Line.Contains("[Bold]"))
                                {
                                    line = line.Replace("[Bold]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.Bold));
                                }
                                if (sr.Line.Contains("[Small]"))
                                {
                                    line = line.Replace("[Small]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.FontB));
                                }
                                if (sr.Line.Contains("[TH]"))
                                {
                                    line = line.Replace("[TH]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.DoubleHeight));
                                }
                                if (sr.Line.Contains("[TW]"))
                                {
                                    line = line.Replace("[TW]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.DoubleWidth));
                                }
                                if (sr.Line.Contains("[Underline]"))
                                {
                                    line = line.Replace("[Underline]", string.Empty);
                                    printData.Add(epson.SetStyles(PrintStyle.Underline));
                                }
                                if (sr.Line.Contains("[C]"))
                                {
                                    line = line.Replace("[C]", string.Empty);
                                    printData.Add(epson.CenterAlign());
                                }
                                if (sr.Line.Contains("[R]"))
                                {
                                    line = line.Replace("[R]", string.Empty);
                                    printData.Add(epson.RightAlign());
                                }
                                if (sr.Line.Contains("[L]"))
                                {
                                    line = line.Replace("[L]", string.Empty);
                                    printData.Add(epson.LeftAlign());
                                }
                                // The cut tag rules match the other parts. The chosen cut is
                                // emitted after the payment lines or after the text line,
                                // depending on the branch below.
                                if (sr.Line.Contains("[Cut]"))
                                {
                                    line = line.Replace("[Cut]", string.Empty);
                                    Cut = true; CutFeed = false; CutPartial = false; CutFeedPartial = false;
                                }
                                if (sr.Line.Contains("[CutFeed]"))
                                {
                                    line = line.Replace("[CutFeed]", string.Empty);
                                    Cut = false; CutFeed = true; CutPartial = false; CutFeedPartial = false;
                                }
                                if (sr.Line.Contains("[CutPartial]"))
                                {
                                    line = line.Replace("[CutPartial]", string.Empty);
                                    Cut = false; CutFeed = false; CutPartial = true; CutFeedPartial = false;
                                }
                                if (sr.Line.Contains("[CutFeedPartial]"))
                                {
                                    line = line.Replace("[CutFeedPartial]", string.Empty);
                                    Cut = false; CutFeed = false; CutPartial = false; CutFeedPartial = true;
                                }

                                // The line's own text is not printed for [PayTypeSum]. Instead,
                                // one line is printed per payment row in data.dtPayClientSum.
                                // Because style is reset after each printed line, style tags on
                                // this template line affect only the first payment line printed.
                                if (sr.Line.Contains("[PayTypeSum]"))
                                {
                                    foreach (DataRow paySum in data.dtPayClientSum.Rows)
                                    {
                                        if (paySum["Sum"] != null && paySum["Sum"] != DBNull.Value && Convert.ToDouble(paySum["Sum"]) > 0)
                                        {
                                            // The sum is formatted with two decimals using the
                                            // current culture. For example, Name "Cash" with Sum
                                            // 150.5 prints as "Cash: 150.50", and the separator
                                            // follows the culture.
                                            printData.Add(ChangeCodePage(string.Format("{0}: {1:0.00}", paySum["Name"], paySum["Sum"])));
                                            printData.Add(epson.PrintLine());
                                            printData.Add(epson.SetStyles(PrintStyle.None));
                                            printData.Add(epson.LeftAlign());
                                        }
                                    }
                                    // Отчет закрывается только после вывода на печать всей информации от чекопечатающего устройства.
                                    if (Cut) printData.Add(epson.FullCut());
                                    else if (CutFeed) printData.Add(epson.FullCutAfterFeed(3));
                                    else if (CutPartial) printData.Add(epson.PartialCut());
                                    else if (CutFeedPartial) printData.Add(epson.PartialCutAfterFeed(3));
                                }
                                else
                                {
                                    // Ordinary footer lines are substituted, printed and reset as
                                    // in the header.
                                    line = Scripts.GetDataRow(line, data);
                                    printData.Add(ChangeCodePage(line));
                                    printData.Add(epson.PrintLine());
                                    printData.Add(epson.SetStyles(PrintStyle.None));
                                    printData.Add(epson.LeftAlign());

                                    // Отчет закрывается только после вывода на печать всей информации от чекопечатающего устройства.
                                    if (Cut) printData.Add(epson.FullCut());
                                    else if (CutFeed) printData.Add(epson.FullCutAfterFeed(3));
                                    else if (CutPartial) printData.Add(epson.PartialCut());
                                    else if (CutFeedPartial) printData.Add(epson.PartialCutAfterFeed(3));

                                }
                                line = string.Empty;
                            }
                        }
                        break;
                        #endregion
                }
            }
            catch (Exception ex)
            {
                // Rethrown, so Print's catch disposes the printer and reports the failure instead
                // of printing a cut-short receipt.
                AppLogs.MessageLog(ex, "Метод [EpsonEscPos.PrintString]", ELogStatus.Error, false, true);
                // The bare throw keeps the original stack trace for the log entry written by
                // Print's catch.
                throw;
            }
        }

        /// <summary>Печать шаблона; вид печати у принтера ESC/POS один</summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode) => Print();

        #region Dispose Object
        /// <summary>
        /// The printer connection is disposed inside Print, not here. This pair only marks the
        /// instance as disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Removes the finalizer from the queue, so Dispose(false) does not run again after an
            // explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false when called from the finalizer.
        /// Both paths only set the flag, and the flag prevents a second run.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Runs only when Dispose() was never called, because Dispose suppresses finalization.
        /// </summary>
        ~EpsonEscPos()
        {
            Dispose(false);
        }
        #endregion
    }
}
