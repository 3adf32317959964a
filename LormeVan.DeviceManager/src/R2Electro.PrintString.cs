/*
 * Prints one section of a receipt template (header, details or footer) on the fiscal printer
 * through the FPC driver object, reading the template, data and device settings from _context.
 * Gift templates print only their header: the first header row is expanded and split into lines,
 * and cut markers may trigger a paper cut. Other templates expand each row of the chosen section
 * through Scripts.GetDataRow, and the returned VisualEffect decides what is printed. The options
 * are an EAN barcode, a QR code loaded into the printer in hex blocks, plain or wide text, split
 * modifier lines, or one line per payment.
 */
using System;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        /// <summary>
        /// ePart picks the template section to print. printItem is passed to GetDataRow only for
        /// details and footer rows, so header rows are expanded without an item. Nothing is
        /// returned; all output goes straight to the printer.
        /// </summary>
        private void PrintString(EPartTemplate ePart, ReceiptPrintItem printItem = null)
        {
            // Without a template the call prints nothing and does not fail.
            if (_context.Template == null)
            {
                return;
            }
            if (_context.Template.Type == EReceiptTemplateType.Gift)
            {
                // For gift receipts, requests for details or footer are ignored, so only the
                // header call produces output.
                if (ePart != EPartTemplate.Header)
                {
                    return;
                }
                VisualEffect visualEffect;
                // Only the first header row is expanded. Its text is split on CR and LF with empty
                // entries dropped, so "A\r\n\r\nB" prints two lines, A and B.
                foreach (string headerLine in Scripts.GetDataRow(_context.Template.Header[0].Line, _context.Data, out visualEffect).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // A cut marker is never printed as text. The paper is cut only when the device
                    // reports cutting support, but isCutCheck is set either way and the loop moves
                    // on to the next line.
                    if (Validations.IsCutSymbol(headerLine))
                    {
                        if (_context.Device.IsCut)
                        {
                            CutCheck(3);
                        }
                        isCutCheck = true;
                        continue;
                    }
                    // The password is assigned before every printed line in this loop, not once
                    // per receipt.
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.StringForPrinting = headerLine;
                    FPC.PrintString();
                }
            }
            else
            {
                switch (ePart)
                {
                    case EPartTemplate.Header:
                        foreach (TemplateRow templateRow in _context.Template.Header.ToArray())
                        {
                            FPC.Password = DEFAULT_PASSWORD;
                            // GetDataRow returns the expanded text and reports through effect how
                            // the row must be rendered.
                            var line = Scripts.GetDataRow(templateRow.Line, _context.Data, out VisualEffect effect);
                            int boldFlag = 0;
                            // The checks run in a fixed order: an EAN row is never treated as QR,
                            // and a QR row never as a symbol string or plain text.
                            if (effect.IsEAN)
                            {
                                FPC.BarCode = line;
                                FPC.PrintBarCode();
                            }
                            else if (effect.IsQR)
                            {
                                // The QR text is converted to a hex string and uploaded in chunks
                                // of 128 characters, with block numbers counting up from 0. For
                                // 300 hex characters, (300 + 127) / 128 = 3 blocks are sent,
                                // holding 128, 128 and 44 characters.
                                line = line.ToHexString();
                                byte blockSize = 128;
                                int numberBlock = (line.Length + blockSize - 1) / blockSize;
                                for (int j = 0; j < numberBlock; j++)
                                {
                                    FPC.BlockType = 0;
                                    FPC.BlockNumber = j;
                                    FPC.BlockDataHex = line.SafeSubstring(j * blockSize, blockSize);
                                    FPC.LoadBlockData();
                                }
                                FPC.BarcodeType = 3;
                                // The data length is given in bytes, two hex characters per byte,
                                // so 300 hex characters give 150.
                                FPC.BarcodeDataLength = line.Length / 2;
                                // Printing starts from block 0, the first block uploaded by the
                                // loop above, so the QR data must be loaded before Print2DBarcode
                                // runs.
                                FPC.BarcodeStartBlockNumber = 0;
                                FPC.BarcodeParameter1 = 0;
                                FPC.BarcodeParameter2 = 0;
                                FPC.BarcodeParameter3 = 6;
                                FPC.BarcodeParameter4 = 0;
                                FPC.BarcodeParameter5 = 0;
                                FPC.Print2DBarcode();
                            }
                            else if (effect.IsStringSymbol)
                            {
                                // Each string that GetStringSymbols returns for the "#" marker is
                                // printed as a separate line.
                                foreach (string item in SpecialMethods.PrintstringSymbol.GetStringSymbols(line, "#"))
                                {
                                    FPC.StringForPrinting = item;
                                    FPC.PrintString();
                                }
                            }
                            else
                            {
                                // Bold is honoured only when the effect is not the default one,
                                // and bold text is printed with PrintWideString instead of
                                // PrintString.
                                if (!effect.IsDefault && effect.IsBold)
                                {
                                    boldFlag = 1;
                                }
                                FPC.StringForPrinting = line;
                                if (boldFlag == 0)
                                {
                                    FPC.PrintString();
                                }
                                else
                                {
                                    FPC.PrintWideString();
                                }
                            }
                        }
                        // Returning here ends the method after the header, so no other section is
                        // printed in the same call.
                        return;
                    case EPartTemplate.Details:
                        foreach (TemplateRow templateRow2 in this._context.Template.Detail.ToArray())
                        {
                            FPC.Password = DEFAULT_PASSWORD;
                            // Details rows receive printItem, so the expanded text can depend on
                            // the receipt item being printed.
                            var lineText = Scripts.GetDataRow(templateRow2.Line, this._context.Data, out VisualEffect effect2, printItem);
                            int boldFlag = 0;
                            if (effect2.IsEAN)
                            {
                                FPC.BarCode = lineText;
                                FPC.PrintBarCode();
                            }
                            else if (effect2.IsQR)
                            {
                                lineText = lineText.ToHexString();
                                byte blockSize = 128;
                                int numberBlock = (lineText.Length + blockSize - 1) / blockSize;
                                for (int j = 0; j < numberBlock; j++)
                                {
                                    FPC.BlockType = 0;
                                    FPC.BlockNumber = j;
                                    FPC.BlockDataHex = lineText.SafeSubstring(j * blockSize, blockSize);
                                    FPC.LoadBlockData();
                                }
                                FPC.BarcodeType = 3;
                                FPC.BarcodeDataLength = lineText.Length / 2;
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
                                // The details section has no symbol-string case, so such rows are
                                // printed as plain or wide text.
                                if (!effect2.IsDefault && effect2.IsBold)
                                {
                                    boldFlag = 1;
                                }
                                // Rows flagged as modifiers are split on '\n' only, and empty
                                // pieces are kept. A trailing newline therefore prints an empty
                                // line, and every piece uses the row's bold choice.
                                if (!effect2.IsModifiers)
                                {
                                    FPC.StringForPrinting = lineText;
                                    if (boldFlag == 0)
                                    {
                                        FPC.PrintString();
                                    }
                                    else
                                    {
                                        FPC.PrintWideString();
                                    }
                                }
                                else
                                {
                                    string[] modifiers = lineText.Split(new char[] { '\n' });
                                    foreach (var modifier in modifiers)
                                    {
                                        FPC.StringForPrinting = modifier;
                                        if (boldFlag == 0)
                                        {
                                            FPC.PrintString();
                                        }
                                        else
                                        {
                                            FPC.PrintWideString();
                                        }
                                    }
                                }
                            }
                        }
                        return;
                    case EPartTemplate.Footer:
                        foreach (TemplateRow templateRow3 in this._context.Template.Footer.ToArray())
                        {
                            FPC.Password = DEFAULT_PASSWORD;

                            // Footer rows also receive printItem, as details rows do.
                            var lineText = Scripts.GetDataRow(templateRow3.Line, this._context.Data, out VisualEffect effect, printItem);
                            int boldFlag = 0;
                            if (effect.IsEAN)
                            {
                                FPC.BarCode = lineText;
                                FPC.PrintBarCode();
                            }
                            else if (effect.IsQR)
                            {
                                lineText = lineText.ToHexString();
                                byte blockSize = 128;
                                int numberBlock = (lineText.Length + blockSize - 1) / blockSize;
                                for (int j = 0; j < numberBlock; j++)
                                {
                                    FPC.BlockType = 0;
                                    FPC.BlockNumber = j;
                                    FPC.BlockDataHex = lineText.SafeSubstring(j * blockSize, blockSize);
                                    FPC.LoadBlockData();
                                }
                                FPC.BarcodeType = 3;
                                FPC.BarcodeDataLength = lineText.Length / 2;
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
                                if (!effect.IsDefault && effect.IsBold)
                                {
                                    boldFlag = 1;
                                }
                                // A payment-sum row prints its own expanded text only when it is
                                // not flagged as such. A flagged row is replaced by lines built
                                // from _context.Data.opData.Payments.
                                if (!effect.IsPayTypeSum)
                                {
                                    FPC.StringForPrinting = lineText;
                                    if (boldFlag == 0)
                                    {
                                        FPC.PrintString();
                                    }
                                    else
                                    {
                                        FPC.PrintWideString();
                                    }
                                }
                                else
                                {
                                    decimal sum = 0;
                                    // Payments with a zero PaySum are skipped. The others print as
                                    // "Name: amount" with two decimals: Cash 100 and Card 0 print
                                    // only "Cash: 100.00".
                                    foreach (Payment_v2 payment in _context.Data.opData.Payments)
                                    {
                                        if (payment.PaySum == 0)
                                        {
                                            continue;
                                        }
                                        sum += payment.PaySum;

                                        FPC.StringForPrinting = string.Format("{0}: {1:0.00}", payment.Name, payment.PaySum);
                                        if (boldFlag == 0)
                                        {
                                            FPC.PrintString();
                                        }
                                        else
                                        {
                                            FPC.PrintWideString();
                                        }
                                    }
                                    // When no payment adds to the total, as with an empty list or
                                    // all zero sums, one fixed notice line is printed in the row's
                                    // style instead.
                                    if (sum == 0)
                                    {
                                        FPC.StringForPrinting = "БЕЗ ОПЛАТЫ";
                                        if (boldFlag == 0)
                                        {
                                            FPC.PrintString();
                                        }
                                        else
                                        {
                                            FPC.PrintWideString();
                                        }
                                    }
                                }
                            }
                        }
                        return;
                    // Any other section value prints nothing.
                    default:
                        return;
                }
            }
        }
    }
}
