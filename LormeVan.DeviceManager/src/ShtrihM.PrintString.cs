/*
 * Prints one part of the current receipt template on the FPC printer, expanding each row with
 * Scripts.GetDataRow against the shared data object. Templates whose name contains "Слип банка"
 * take a separate path: only their header is used. Its first row is expanded and split into lines,
 * and marker lines call CutCheck and set IsCutCheck instead of printing. For other templates, each
 * row of the chosen part prints as a barcode, a wide string, a plain string, or a list of payment
 * sums.
 */
using LormeVan.BusinesLogic;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihM : IDisposable
    {

        #region Методы 

        /// <summary>
        /// With no Template loaded, nothing is printed.
        /// </summary>
        private void PrintString(EPartTemplate ePart)
        {
            string strText;
            int iBold;

            if (Template == null)
                return;

            // For bank slips, the Details and Footer calls print nothing. Only the first header
            // row is read; later header rows are ignored.
            if (Template.Name.Contains("Слип банка"))
            {
                if (ePart == EPartTemplate.Header)
                {
                    string strData = Scripts.GetDataRow(Template.Header[0].Line, data);
                    // Blank lines are dropped. For example, "A\r\n\r\nB" yields two printed lines,
                    // "A" and "B".
                    string[] arrData = strData.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (var item in arrData)
                    {
                        // A line containing "~S", or either control character 0x12 or 0x01, is not
                        // printed at all. It calls CutCheck(3) and sets IsCutCheck instead.
                        if (item.Contains("~S") || item.Any(c => c == 0x12 || c == 0x01))
                        {
                            CutCheck(3);
                            IsCutCheck = true;
                        }
                        else
                        {
                            // The password is set again before every print call.
                            FPC.Password = DEFAULT_PASSWORD;
                            FPC.StringForPrinting = item;

                            FPC.PrintString();
                        }
                    }
                    return;
                }
                return;
            }

            switch (ePart)
            {
                case EPartTemplate.Header:
                    // Rows are printed in template order.
                    foreach (TemplateRow row in Template.Header.ToArray())
                    {
                        FPC.Password = DEFAULT_PASSWORD;
                        strText = row.Line;
                        iBold = 0;

                        // An [EAN] row prints its whole expanded text as a barcode and skips the
                        // rest of the loop, so a [Bold] marker on the same row has no effect.
                        if (row.Line.Contains("[EAN]"))
                        {
                            strText = Scripts.GetDataRow(strText, data);
                            FPC.BarCode = strText;
                            FPC.PrintBarCode();
                            strText = string.Empty;
                            continue;
                        }

                        // The marker is stripped before substitution so it never reaches the
                        // printer. The row is then printed with PrintWideString.
                        if (row.Line.Contains("[Bold]"))
                        {
                            strText = strText.Replace("[Bold]", string.Empty);
                            iBold = 1;
                        }

                        FPC.StringForPrinting = Scripts.GetDataRow(strText, data);

                        if (iBold == 0)
                            FPC.PrintString();
                        else
                            FPC.PrintWideString();

                        strText = string.Empty;
                    }
                    break;
                case EPartTemplate.Details:
                    // Detail rows follow the same barcode, bold and plain rules as header rows.
                    foreach (TemplateRow row in Template.Detail.ToArray())
                    {
                        FPC.Password = DEFAULT_PASSWORD;
                        strText = row.Line;
                        iBold = 0;

                        if (row.Line.Contains("[EAN]"))
                        {
                            strText = Scripts.GetDataRow(strText, data);
                            FPC.BarCode = strText;
                            FPC.PrintBarCode();
                            strText = string.Empty;
                            continue;
                        }

                        if (row.Line.Contains("[Bold]"))
                        {
                            strText = strText.Replace("[Bold]", string.Empty);
                            iBold = 1;
                        }
                        FPC.StringForPrinting = Scripts.GetDataRow(strText, data);

                        if (iBold == 0)
                            FPC.PrintString();
                        else
                            FPC.PrintWideString();

                        strText = string.Empty;
                    }
                    break;
                case EPartTemplate.Footer:
                    foreach (TemplateRow row in Template.Footer.ToArray())
                    {
                        FPC.Password = DEFAULT_PASSWORD;
                        strText = row.Line;
                        iBold = 0;

                        if (row.Line.Contains("[EAN]"))
                        {
                            strText = Scripts.GetDataRow(strText, data);
                            FPC.BarCode = strText;
                            FPC.PrintBarCode();
                            strText = string.Empty;
                            continue;
                        }

                        if (row.Line.Contains("[Bold]"))
                        {
                            strText = strText.Replace("[Bold]", string.Empty);
                            iBold = 1;
                        }
                        // Any other text on a [PayTypeSum] row is discarded. The row is replaced
                        // by one line per payment type from dtPayClientSum, printed in the row's
                        // bold or plain style.
                        if (row.Line.Contains("[PayTypeSum]"))
                        {
                            decimal decSum = default(decimal);

                            foreach (DataRow rowPayType in data.dtPayClientSum.Rows)
                            {
                                // Rows with a null, DBNull, zero or negative Sum are skipped. For
                                // example, Sums of 100.5 and 0 print only the first row, leaving
                                // decSum at 100.5.
                                if (rowPayType["Sum"] == null || Convert.IsDBNull(rowPayType["Sum"]) || Convert.ToDouble(rowPayType["Sum"]) <= 0) continue;
                                decSum += Convert.ToDecimal(rowPayType["Sum"]);
                                // Prints as "Name: sum", with the sum formatted to two decimal
                                // places in the current culture.
                                FPC.StringForPrinting = string.Format("{0}: {1:0.00}", rowPayType["Name"], rowPayType["Sum"]);

                                if (iBold == 0)
                                    FPC.PrintString();
                                else
                                    FPC.PrintWideString();
                            }

                            // Prints "БЕЗ ОПЛАТЫ" when no positive sum was found, including when
                            // the table has no rows.
                            if (decSum == 0)
                            {
                                FPC.StringForPrinting = "БЕЗ ОПЛАТЫ";

                                if (iBold == 0)
                                    FPC.PrintString();
                                else
                                    FPC.PrintWideString();
                            }

                            // Skips the generic print below, so the template line itself is never
                            // printed.
                            continue;
                        }

                        FPC.StringForPrinting = Scripts.GetDataRow(strText, data);

                        if (iBold == 0)
                            FPC.PrintString();
                        else
                            FPC.PrintWideString();

                        strText = string.Empty;
                    }
                    break;
                // Any other part value prints nothing.
                default:
                    break;
            }
        }
        #endregion
    }
}
