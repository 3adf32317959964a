/*
 * Checks marking codes on receipt items against ОИСМ through the FPC driver. The check runs only
 * when the fiscal storage reports format "1.2" and at least one item's mark asks for it. The
 * driver's marking buffer is cleared first. For each item, the driver's properties are set,
 * including a hex TLV payload for fractional statuses. FNCheckItemBarcode is then called,
 * KMServerCheckingStatus is read, and the code is accepted. The method returns false on a driver
 * error, or on a failed status unless AllowUncheckedMarks is set, and true otherwise, including
 * when nothing needed checking.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Драйвер ККТ для программного продукта OPOS R2Electro
    /// </summary>
    public partial class R2Electro : FiscalPrintBase
    {
        private bool CheckMarksFfd120()
        {
            // ffdVersion is a class field, so the version read here stays set for other members.
            // Any other value skips the whole check and counts as success.
            ffdVersion = FNGetVersion();
            if (ffdVersion != "1.2")
                return true;

            // Items with a null ItemMark, or with IsCheckOISM false, are filtered out, so only
            // marks that request the check are sent to the driver.
            var items = _context.Data.GetReceiptPrintItems(true).Where(i => i.ItemMark != null && i.ItemMark.IsCheckOISM).ToList();

            if (items.Count == 0)
                return true;

            AppLogs.Info(Lang._0ЗапущенаПроверкаМарокВОИСМ, _context.Device.Name);

            //Отменяем незавершенные варианты проверки кода маркировки ОИСМ
            FPC.FNMarkingClearBuffer();

            foreach (var item in items)
            {
                var mark = item.ItemMark.SafeMark;
                // Status 1 is used for a sale and 3 for any other operation type. UsePartMark
                // raises these to 2 and 4, so a return with a partial mark ends up as 4.
                item.ItemMark.Tag2110 = _context.Data.opData.OperType == ECodeOperationType.Sale ? 1 : 3;

                // если есть необработанный фрагмент КМ передаем TAG 2110 2 или 4 или дополняем их до полной КМ
                // формируем TLV-структуру фрагмента методом FNBeginSTLVTag, она будет содержать TAG 1293 и 1294
                if (item.UsePartMark)
                    item.ItemMark.Tag2110 = _context.Data.opData.OperType == ECodeOperationType.Sale ? 2 : 4;

                // The driver keeps its properties between calls, so every input is set again for
                // each item. TLVDataHex is cleared so statuses 1 and 3 never send the payload left
                // from the previous item.
                FPC.Password = DEFAULT_PASSWORD;
                FPC.Barcode = mark;
                FPC.ItemStatus = item.ItemMark.Tag2110;
                FPC.CheckItemMode = 0;
                FPC.MarkingType = 17485;
                FPC.DivisionalQuantity = false;
                FPC.TLVDataHex = string.Empty;

                // Each GetTagAsTLV call overwrites TLVDataHex, so each result is copied to a local
                // before the next tag is built. The final payload joins them in the order 2108,
                // 1023, then the optional 1291 block.
                if (item.ItemMark.Tag2110 == 2 || item.ItemMark.Tag2110 == 4)
                {
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.TagNumber = 2108;
                    FPC.TagType = 0;
                    FPC.TagValueInt = item.MeasureUnit;
                    FPC.GetTagAsTLV();

                    var barcodeTLVData = FPC.TLVDataHex;

                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.TagNumber = 1023;
                    FPC.TagType = 4;
                    // Tag type 4 takes a floating value, hence the conversion of the item quantity
                    // to double.
                    FPC.TagValueFVLN = Convert.ToDouble(item.Quantity);
                    FPC.GetTagAsTLV();

                    var quantityTLVData = FPC.TLVDataHex;

                    if (item.Operation.IsPartialMark)
                    {
                        //временный варинт
                        int markQuantity = Convert.ToInt32(item.ItemMark.Quantity);
                        int ratio = Convert.ToInt32(item.Good.Ratio);

                        //Блок связанных тегов вводимого остатка, шаг 1
                        //Тегом начала блока тегов для вводимого остатка является тег, задающий вид блока
                        //Формируем STLV-тег со значением вида блока тегов 8 (Вводимый остаток)
                        FPC.Password = DEFAULT_PASSWORD;
                        // markQuantity comes from Convert.ToInt32, which rounds to the nearest
                        // integer with ties to even, so 2.5 becomes 2. The same string is written
                        // to both child tags below.
                        FPC.TagNumber = 1291;
                        FPC.TagType = 8; //блок связанных тегов вводимого остатка
                        FPC.FNBeginSTLVTag();

                        //Шаг 2.  Формирование дочернего тега (1293) - идентификатор обработки вводимого остатка
                        //идентификатор обработки вводимого остатка
                        //тип реквизита строковый
                        //допустимые значения: 1 - сгенерирован самой ККТ,
                        //                     2 - получен от кассового  ПО,
                        //                     3 - идентификатор получен от кассового ПО, сигнализирует о наличии последней транзакции реализации

                        FPC.TagNumber = 1293;
                        FPC.TagType = 3;
                        FPC.TagValueVLN = markQuantity.ToString();
                        FPC.FNAddTag();

                        //Шаг 3. Формирование дочернего тега (1294) - порядковый номер обработки марки
                        FPC.TagNumber = 1294;
                        FPC.TagType = 3;
                        FPC.TagValueVLN = markQuantity.ToString();
                        FPC.FNAddTag();

                        //Шаг 4. Получение окончательного результата - STLV-структуры блока тегов 1291
                        FPC.TagNumber = 1291;
                        FPC.TagType = 8;
                        // Requesting tag 1291 after FNBeginSTLVTag and the two FNAddTag calls
                        // returns the assembled block with its children as hex.
                        FPC.GetTagAsTLV();

                        var partTLVData = FPC.TLVDataHex;

                        FPC.TLVDataHex = barcodeTLVData + quantityTLVData + partTLVData;
                    }
                    else
                        FPC.TLVDataHex = barcodeTLVData + quantityTLVData;
                }

                // When CheckError reports a failure, the method returns at once. Later items are
                // not checked, and this code is not accepted.
                ResultCode = FPC.FNCheckItemBarcode();
                if (!CheckError(EventType.Standart))
                    return false;

                var status = FPC.KMServerCheckingStatus;

                // Statuses 0, 3, 16, 19 and 15 are only logged. Statuses 1, 5, 7, 17 and any
                // unlisted value fail the check unless AllowUncheckedMarks lets the mark through.
                switch (status)
                {
                    case 0:
                    case 3:
                    case 16:
                    case 19:
                        AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки в ОИСМ [{mark}]: {status}[M]", ELogStatus.Information);
                        break;
                    case 15:
                        AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки в ОИСМ [{mark}]: {status}[M+]", ELogStatus.Information);
                        break;
                    case 1:
                    case 5:
                    case 7:
                    case 17:
                        AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки в ОИСМ [{mark}]: {status}[M-]", ELogStatus.Information);
                        if (CurrentSettings_v2.AllowUncheckedMarks)
                            AppLogs.MessageLog($"{_context.Device.Name}. Проверка кодов марок в ОИСМ для товара [{item.PrintName}] не пройдена, но марка будет передана.", ELogStatus.Information);
                        else
                        {
                            // Response carries the reason to the caller. Returning here skips
                            // FNAcceptMarkingCode for this item and every item after it.
                            _context.Data.Response = $"Проверка кодов марок в ОИСМ для товара [{item.PrintName}] не пройдена.";
                            return false;
                        }
                        break;
                    default:
                        AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки в ОИСМ [{mark}]: {status}[M?]", ELogStatus.Information);
                        if (CurrentSettings_v2.AllowUncheckedMarks)
                            AppLogs.MessageLog($"{_context.Device.Name}. Проверка кодов марок для в ОИСМ товара [{item.PrintName}] не пройдена, но марка будет передана.", ELogStatus.Information);
                        else
                        {
                            _context.Data.Response = $"Проверка кодов марок в ОИСМ для товара [{item.PrintName}] не пройдена.";
                            return false;
                        }
                        break;
                }

                // Reached only for passed or allowed statuses, and confirms the code in the driver
                // before the next item's check begins.
                ResultCode = FPC.FNAcceptMarkingCode();//Подтверждение
            }

            // Logged only after every selected item has been checked and accepted.
            AppLogs.Info(Lang._0ПроверкаМарокВОИСМЗавершена, _context.Device.Name);
            return true;
        }
    }
}
