/*
 * Prints one part of a receipt template (header, details or footer) on the fiscal printer by
 * setting properties on the FPC driver object and then calling its print methods. It reads the
 * template, receipt data and device settings from the shared _context, and it sets the isCutCheck
 * flag when a cut marker appears. If the template type is ReportFromString, the whole report is
 * printed during the Header call: the first header line is rendered and printed line by line.
 * Otherwise, each line of the chosen part is rendered by Scripts.GetDataRow, and the returned
 * flags decide how it is printed: as an EAN barcode, a QR code, split symbol strings, modifier
 * lines, a payment breakdown, or plain or wide text.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using LormeVan.DeviceManager.SpecialMethods;
using Payment_v2 = LormeVan.BusinesLogic.Payment_v2;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        /// <summary>
        /// Of the per-line GetDataRow calls, only the Details rows pass printItem. Header and
        /// footer lines are rendered without the current item.
        /// </summary>
        private void PrintString(EPartTemplate ePart, ReceiptPrintItem printItem = null)
        {
            // With no template, nothing is printed for any part.
            if (_context.Template == null)
                return;

            if (_context.Template.Type == EReceiptTemplateType.ReportFromString)
            {
                // Details and Footer calls return at once for this template type, so the report is
                // printed only once per receipt.
                if (ePart != EPartTemplate.Header)
                    return;
                
                // Only the first header line is rendered. The result is split on both CR and LF
                // with empty entries removed, so "A\r\n\r\nB" gives two lines, A and B, and blank
                // lines never reach the printer.
                var strList = Scripts.GetDataRow(_context.Template.Header[0].Line, _context.Data, out _, null)
                    .Split(new[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
                foreach (var s in strList)
                {
                    // A cut marker is never printed as text. The paper is cut only if the device
                    // supports it, but isCutCheck is set either way.
                    if (Validations.IsCutSymbol(s))
                    {
                        if (_context.Device.IsCut)
                            CutCheck(3);
                        isCutCheck = true;
                        continue;
                    }
                    // The password is set before every print command, and every branch below does
                    // the same.
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.StringForPrinting = s;
                    FPC.PrintString();
                }

                return;
            }
            
            switch (ePart)
            {
                case EPartTemplate.Header:
                    foreach (var tr in _context.Template.Header.ToArray())
                    {
                        FPC.Password = DEFAULT_PASSWORD;
                        // The flags in ve are checked in a fixed order: EAN, then QR, then the
                        // special cases, then plain text. A line that carries several flags takes
                        // the first one that matches.
                        var result = Scripts.GetDataRow(tr.Line, _context.Data, out var ve);
                        var IsBold = 0;

                        if (ve.IsEAN)
                        {
                            // The rendered text is sent as the barcode data as it is.
                            FPC.BarCode = result;
                            FPC.PrintBarCode();
                        }
                        else if (ve.IsQR)
                        {
                            // The QR payload is converted to hex and loaded into printer memory in
                            // blocks of 128 hex characters. For example, 300 hex characters give
                            // (300+127)/128 = 3 blocks of 128, 128 and 44 characters.
                            result = ConvertString.ToHexString(result);
                            byte blockSize = 128;
                            int countBlocks = (result.Length + blockSize - 1) / blockSize;
                            for (var i = 0; i < countBlocks; i++)
                            {
                                FPC.BlockType = 0;
                                FPC.BlockNumber = i;
                                // SafeSubstring is used so that the last, shorter block does not
                                // run past the end of the string.
                                FPC.BlockDataHex = ConvertString.SafeSubstring(result, i * blockSize, blockSize);
                                FPC.LoadBlockData();
                            }

                            FPC.BarcodeType = 3;
                            // Each byte takes two hex characters, so 300 hex characters give a
                            // data length of 150 bytes.
                            FPC.BarcodeDataLength = result.Length / 2;
                            // Printing starts from block 0, which is the first block the loop
                            // above loaded.
                            FPC.BarcodeStartBlockNumber = 0;
                            FPC.BarcodeParameter1 = 0;
                            FPC.BarcodeParameter2 = 0;
                            FPC.BarcodeParameter3 = 6;
                            FPC.BarcodeParameter4 = 0;
                            FPC.BarcodeParameter5 = 0;
                            FPC.Print2DBarcode();
                        }
                        else if (ve.IsStringSymbol)
                        {
                            // This case exists only in the header. GetStringSymbols splits the
                            // rendered text using "#", and each resulting piece is printed as its
                            // own line without the bold check.
                            var lines = PrintstringSymbol.GetStringSymbols(result, "#");
                            foreach (var s in lines)
                            {
                                FPC.StringForPrinting = s;
                                FPC.PrintString();
                            }
                        }
                        else
                        {
                            // Bold applies only when the line is not marked default. Bold lines
                            // are printed through PrintWideString instead of PrintString.
                            if (!ve.IsDefault && ve.IsBold)
                                IsBold = 1;

                            FPC.StringForPrinting = result;
                            if (IsBold == 0)
                                FPC.PrintString();
                            else
                                FPC.PrintWideString();
                        }
                    }

                    break;

                case EPartTemplate.Details:
                    foreach (var tr in _context.Template.Detail.ToArray())
                    {
                        FPC.Password = DEFAULT_PASSWORD;
                        // Passing printItem lets the detail template lines show fields of the item
                        // currently being printed.
                        var result = Scripts.GetDataRow(tr.Line, _context.Data, out var ve, printItem);
                        var IsBold = 0;

                        if (ve.IsEAN)
                        {
                            FPC.BarCode = result;
                            FPC.PrintBarCode();
                        }
                        else if (ve.IsQR)
                        {
                            result = ConvertString.ToHexString(result);
                            byte blockSize = 128;
                            int countBlocks = (result.Length + blockSize - 1) / blockSize;
                            for (var i = 0; i < countBlocks; i++)
                            {
                                FPC.BlockType = 0;
                                FPC.BlockNumber = i;
                                FPC.BlockDataHex = ConvertString.SafeSubstring(result, i * blockSize, blockSize);
                                FPC.LoadBlockData();
                            }

                            FPC.BarcodeType = 3;
                            FPC.BarcodeDataLength = result.Length / 2;
                            FPC.BarcodeStartBlockNumber = 0;
                            FPC.BarcodeParameter1 = 0;
                            FPC.BarcodeParameter2 = 0;
                            FPC.BarcodeParameter3 = 6;
                            FPC.BarcodeParameter4 = 0;
                            FPC.BarcodeParameter5 = 0;
                            FPC.Print2DBarcode();
                        }
                        else
                        {
                            if (!ve.IsDefault && ve.IsBold)
                                IsBold = 1;
                            
                            if (ve.IsModifiers)
                            {
                                // The text is split on '\n' only and empty pieces are kept, so
                                // blank lines between modifiers are printed. The continue below
                                // skips the single-line print that follows.
                                var stringList = result.Split(new char[]{'\n'});
                                foreach (var item in stringList)
                                {
                                    FPC.StringForPrinting = item;
                                    if (IsBold == 0)
                                        FPC.PrintString();
                                    else
                                        FPC.PrintWideString();
                                }
                                continue;
                            }
                            
                            FPC.StringForPrinting = result;
                            if (IsBold == 0)
                                FPC.PrintString();
                            else
                                FPC.PrintWideString();
                        }
                    }

                    break;

                case EPartTemplate.Footer:
                    // The footer uses the same EAN and QR handling as the header and details, and
                    // adds a payment-sum case.
                    foreach (var tr in _context.Template.Footer.ToArray())
                    {
                        FPC.Password = DEFAULT_PASSWORD;
                        var result = Scripts.GetDataRow(tr.Line, _context.Data, out var ve);
                        var IsBold = 0;

                        if (ve.IsEAN)
                        {
                            FPC.BarCode = result;
                            FPC.PrintBarCode();
                        }
                        else if (ve.IsQR)
                        {
                            result = ConvertString.ToHexString(result);
                            byte blockSize = 128;
                            int countBlocks = (result.Length + blockSize - 1) / blockSize;
                            for (var i = 0; i < countBlocks; i++)
                            {
                                FPC.BlockType = 0;
                                FPC.BlockNumber = i;
                                FPC.BlockDataHex = ConvertString.SafeSubstring(result, i * blockSize, blockSize);
                                FPC.LoadBlockData();
                            }

                            FPC.BarcodeType = 3;
                            FPC.BarcodeDataLength = result.Length / 2;
                            FPC.BarcodeStartBlockNumber = 0;
                            FPC.BarcodeParameter1 = 0;
                            FPC.BarcodeParameter2 = 0;
                            FPC.BarcodeParameter3 = 6;
                            FPC.BarcodeParameter4 = 0;
                            FPC.BarcodeParameter5 = 0;
                            FPC.Print2DBarcode();
                        }
                        else
                        {
                            if (!ve.IsDefault && ve.IsBold)
                                IsBold = 1;

                            // The rendered text is ignored here. Instead, one line is printed for
                            // each payment, with the amount in two-decimal format; for example, a
                            // payment named Cash with 150.5 prints "Cash: 150.50".
                            if (ve.IsPayTypeSum)
                            {
                                decimal sum = 0;
                                foreach (Payment_v2 payment in _context.Data.opData.Payments)
                                {
                                    // Zero payments are neither printed nor added to the total.
                                    if (payment.PaySum == 0)
                                        continue;
                                    
                                    sum += payment.PaySum;
                                    var data = $"{payment.Name}: {payment.PaySum:0.00}";
                                    FPC.StringForPrinting = data;
                                    if (IsBold == 0)
                                        FPC.PrintString();
                                    else
                                        FPC.PrintWideString();
                                }
                                
                                // When the total is zero, including when there are no payments at
                                // all, one fixed no-payment line is printed in their place.
                                if (sum == 0)
                                {
                                    FPC.StringForPrinting = "БЕЗ ОПЛАТЫ";
                                    if (IsBold == 0)
                                        FPC.PrintString();
                                    else
                                        FPC.PrintWideString();
                                }
                                
                                // The continue skips the generic print of the result, so the
                                // payment-sum line itself never appears as text.
                                continue;
                            }
                            
                            FPC.StringForPrinting = result;
                            if (IsBold == 0)
                                FPC.PrintString();
                            else
                                FPC.PrintWideString();
                        }
                    }

                    // Any other ePart value matches no case and prints nothing.
                    break;
            }
        }
    }
}
