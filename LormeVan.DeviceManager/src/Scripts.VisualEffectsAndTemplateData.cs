using System;
using System.Collections.Generic;
using System.Linq;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;

namespace LormeVan.DeviceManager
{
    public static partial class Scripts
    {
        /// <summary>Теги оформления строки и признак VisualEffect, который они задают (длинные теги раньше коротких)</summary>
        private static readonly (string Tag, Action<VisualEffect> Set)[] EffectTags =
        {
            ("[CutFeedPartial]", v => v.IsCutFeedPartial = true),
            ("[CutPartial]", v => v.IsCutPartial = true),
            ("[CutFeed]", v => v.IsCutFeed = true),
            ("[Cut]", v => v.IsCut = true),
            ("[C]", v => v.IsCenter = true),
            ("[L]", v => v.IsLeft = true),
            ("[R]", v => v.IsRight = true),
            ("[TH]", v => v.IsTwoHeight = true),
            ("[TW]", v => v.IsTwoWidth = true),
            ("[Bold]", v => v.IsBold = true),
            ("[Small]", v => v.IsSmall = true),
            ("[Italic]", v => v.IsItalic = true),
            ("[Underline]", v => v.IsUnderline = true),
            ("[Image]", v => v.IsImage = true),
            ("[QR]", v => v.IsQR = true),
            ("[EAN8]", v => v.IsEAN8 = true),
            ("[Code128]", v => v.IsCode128 = true),
            ("[EAN]", v => v.IsEAN = true),
        };

        /// <summary>
        /// Строка шаблона с данными чека: теги оформления убираются из строки и возвращаются в visualEffect;
        /// для строки позиции (printItem) данные товара берутся из неё.
        /// </summary>
        public static string GetDataRow(string Text, DataTemplate data, out VisualEffect visualEffect, ReceiptPrintItem printItem = null)
        {
            visualEffect = new VisualEffect();
            if (printItem != null)
            {
                data.GoodCode = printItem.Good?.Code ?? printItem.Operation?.Code ?? string.Empty;
                data.GoodName = printItem.PrintName;
                data.GoodBarcode = printItem.Operation?.Barcode ?? string.Empty;
                data.Quantity = printItem.Quantity;
                data.PriceOut = printItem.PriceOut;
                data.PriceOutNotEdit = printItem.Operation?.PriceOutNotEdit ?? printItem.PriceOut;
                data.Discount = printItem.Operation?.Discount ?? 0;
                data.PositionNote = printItem.Operation?.Note ?? string.Empty;
            }

            string text = GetDataRow(Text ?? string.Empty, data);
            foreach (var (tag, set) in EffectTags)
            {
                if (!text.Contains(tag)) continue;
                set(visualEffect);
                text = text.Replace(tag, string.Empty);
            }
            return text;
        }

        public partial class DataTemplate
        {
            /// <summary>Сумма чека при оплате бонусами округлена особым образом (остаток округления - opData.RemainRoundSum)</summary>
            public bool IsSpecialRoundSum { get; set; }

            /// <summary>Колонки таблицы оплат клиента (dtPayClientSum)</summary>
            public static class ClientSum
            {
                public const string IDClassifier = "ID";
                public const string Sum = "Sum";
            }

            /// <summary>Имя таблицы строк документа в dsDetails</summary>
            public const string TableDetails = "Details";

            /// <summary>Колонки таблицы строк документа (dsDetails "Details")</summary>
            public static class DeclarationDetails
            {
                public const string IsNotPrint = "NotPrint";
                public const string PriceOut = "PriceOut";
                public const string PrintName = "PrintName";
                public const string Quantity = "Quantity";
            }

            /// <summary>Данные операции (документ, оплаты, строки печати)</summary>
            public OperationData opData { get; set; }

            /// <summary>Наименование устройства, на котором выполняется печать</summary>
            public string DeviceName { get; set; } = string.Empty;

            /// <summary>Фактическое фискальное время документа из ответа устройства</summary>
            public DateTime? FiscalDateTime { get; set; }

            /// <summary>Выбранный для печати фискальный регистратор</summary>
            public PrinterDevice SelectedDevicePrint { get; set; }

            /// <summary>Выбранная система налогообложения (0 - по товарам)</summary>
            public int SelectedTaxSystem { get; set; }

            /// <summary>Итоги по чекам смены (для отчётов)</summary>
            public Receipts Receipts { get; set; }

            /// <summary>Отчёт из фронта: наименование и строки</summary>
            public string ReportFrontName { get; set; }
            public List<string> ReportFrontText { get; set; } = new List<string>();

            /// <summary>Сведения о чеке (ответ устройства)</summary>
            public object ReceiptInfo { get; set; }

            /// <summary>
            /// Строки чека для печати. isFilter - только строки групп товаров (PrintGroups)
            /// и системы налогообложения (TaxSystem) текущего устройства.
            /// </summary>
            public List<ReceiptPrintItem> GetReceiptPrintItems(bool isFilter = false)
            {
                var items = (opData?.PrintItems ?? Enumerable.Empty<ReceiptPrintItem>()).OfType<ReceiptPrintItem>();
                if (isFilter)
                {
                    if (!string.IsNullOrWhiteSpace(PrintGroups) && PrintGroups != "0")
                    {
                        var groups = PrintGroups.Split(',').Select(g => g.Trim()).ToList();
                        items = items.Where(i => groups.Contains((i.Good?.GroupID ?? i.Operation?.GroupID ?? 0).ToString()));
                    }
                    if (TaxSystem != 0)
                        items = items.Where(i => i.TaxSystem == 0 || i.TaxSystem == TaxSystem);
                }
                return items.ToList();
            }
        }
    }
}
