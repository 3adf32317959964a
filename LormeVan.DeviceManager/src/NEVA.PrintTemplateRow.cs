/*
 * Prints one receipt template row on the fiscal printer. It first resolves the row's text and its
 * visual effect, then takes exactly one output path. Barcode effects (EAN-13, EAN-8, Code 128, QR)
 * and string-symbol output print and return before any text formatting or cut flags are touched.
 * Every other row gets character wrapping, optional font and alignment settings, and its cut flags
 * stored in the class's fields. It is then printed as split modifier lines, a payment summary, or
 * plain text.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Newtonsoft.Json;
using LormeVan.BusinesLogic;
using LormeVan;
using LormeVan.DeviceManager.SpecialMethods;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {


        // Печать строкового представления печатных реквизитов или графического изображения
        private void PrintString(TemplateRow row, ReceiptPrintItem printItem = null)
        {

            // GetDataRow fills the text from _context.Data and hands back the effect through the
            // out parameter. The checks below run in order, so the first effect that matches
            // decides the output.
            var text = Scripts.GetDataRow(row.Line, _context.Data, out VisualEffect Visualeffect);
            #region HARWARE EFFECTS
            // Each barcode branch sets the data, type, height 30, center alignment and printed
            // caption, then prints and returns, so barcode rows leave the cut fields unchanged.
            if (Visualeffect.IsEAN)
            {
                FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE, text);
                FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE_TYPE, FPC.LIBFPTR_BT_EAN_13);
                FPC.setParam(FPC.LIBFPTR_PARAM_HEIGHT, 30);
                FPC.setParam(FPC.LIBFPTR_PARAM_ALIGNMENT, FPC.LIBFPTR_ALIGNMENT_CENTER);
                FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE_PRINT_TEXT, 1);
                FPC.printBarcode();
                return;
            }
            if (Visualeffect.IsEAN8)
            {
                FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE, text);
                FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE_TYPE, FPC.LIBFPTR_BT_EAN_8);
                FPC.setParam(FPC.LIBFPTR_PARAM_HEIGHT, 30);
                FPC.setParam(FPC.LIBFPTR_PARAM_ALIGNMENT, FPC.LIBFPTR_ALIGNMENT_CENTER);
                FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE_PRINT_TEXT, 1);
                FPC.printBarcode();
                return;
            }
            if (Visualeffect.IsCode128)
            {
                FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE, text);
                FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE_TYPE, FPC.LIBFPTR_BT_CODE_128);
                FPC.setParam(FPC.LIBFPTR_PARAM_HEIGHT, 30);
                FPC.setParam(FPC.LIBFPTR_PARAM_ALIGNMENT, FPC.LIBFPTR_ALIGNMENT_CENTER);
                FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE_PRINT_TEXT, 1);
                FPC.printBarcode();
                return;
            }
            // QR codes use a scale instead of a height, and a QrSize of 0 falls back to scale 6:
            // QrSize 0 gives 6, while QrSize 4 stays 4.
            if (Visualeffect.IsQR)
            {
                FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE, text);
                FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE_TYPE, FPC.LIBFPTR_BT_QR);
                FPC.setParam(FPC.LIBFPTR_PARAM_SCALE, Visualeffect.QrSize == 0 ? 6 : Visualeffect.QrSize);
                FPC.setParam(FPC.LIBFPTR_PARAM_ALIGNMENT, FPC.LIBFPTR_ALIGNMENT_CENTER);
                FPC.printBarcode();
                return;
            }
            // Each item from GetStringSymbols is sent as its own printText call.
            if (Visualeffect.IsStringSymbol)
            {
                foreach (var S in text.GetStringSymbols())
                {
                    FPC.setParam(FPC.LIBFPTR_PARAM_TEXT, S);
                    FPC.printText(); //Печать текста
                }
                return;
            }
            #endregion
            // Character wrapping is set for every path that reaches here, including the plain
            // default print.
            FPC.setParam(FPC.LIBFPTR_PARAM_TEXT_WRAP, FPC.LIBFPTR_TW_CHARS);//печать по ширине соответствует длине строки
            // If several alignment flags are set, the last setParam call wins, so right overrides
            // center and center overrides left.
            if (!Visualeffect.IsDefault)//если не дефолтный параметр печати, то делаем модификации печати
            {
                if (Visualeffect.IsTwoHeight)
                    FPC.setParam(FPC.LIBFPTR_PARAM_FONT_DOUBLE_HEIGHT, 1);
                if (Visualeffect.IsTwoWidth)
                    FPC.setParam(FPC.LIBFPTR_PARAM_FONT_DOUBLE_WIDTH, 1);
                if (Visualeffect.IsLeft)
                    FPC.setParam(FPC.LIBFPTR_PARAM_ALIGNMENT, FPC.LIBFPTR_ALIGNMENT_LEFT);
                if (Visualeffect.IsCenter)
                    FPC.setParam(FPC.LIBFPTR_PARAM_ALIGNMENT, FPC.LIBFPTR_ALIGNMENT_CENTER);
                if (Visualeffect.IsRight)
                    FPC.setParam(FPC.LIBFPTR_PARAM_ALIGNMENT, FPC.LIBFPTR_ALIGNMENT_RIGHT);
            }
            // The cut flags are overwritten on every text row, even with false, so a later row
            // clears a cut that an earlier row asked for.
            isCut = Visualeffect.IsCut;
            isCutFeed = Visualeffect.IsCutFeed;
            isCutPartial = Visualeffect.IsCutPartial;
            isCutFeedPartial = Visualeffect.IsCutFeedPartial;
            //print text string
            if (Visualeffect.IsModifiers)
            {
                // Splitting on newline prints each modifier as a separate line, and an empty text
                // still prints one empty line.
                var lines = text.Split('\n');
                foreach (var line in lines)
                {
                    FPC.setParam(FPC.LIBFPTR_PARAM_TEXT, line);
                    FPC.printText(); //Печать текста
                }
                return;
            }
            if (Visualeffect.IsPayTypeSum)
            {
                decimal Sum = 0;
                // Payments with a zero sum are skipped, and a payment of 150.5 prints as "Name:
                // 150.50".
                foreach (Payment_v2 _pay in _context.Data.opData.Payments)
                {
                    if (_pay.PaySum == 0)
                        continue;
                    Sum += _pay.PaySum;
                    FPC.setParam(FPC.LIBFPTR_PARAM_TEXT, $"{_pay.Name}: {_pay.PaySum:0.00}");//текст для печати
                    FPC.printText(); //Печать текста
                }
                // The fallback line prints when the printed sums total zero, which includes an
                // empty payment list.
                if (Sum == 0)
                {
                    FPC.setParam(FPC.LIBFPTR_PARAM_TEXT, "БЕЗ ОПЛАТЫ");//текст для печати
                    FPC.printText(); //Печать текста
                }
                return;
            }
            // This is the default path: the whole text is printed in one call with the settings
            // above.
            FPC.setParam(FPC.LIBFPTR_PARAM_TEXT, text);//текст для печати
            FPC.printText(); //Печать текста
        }
    }
}
