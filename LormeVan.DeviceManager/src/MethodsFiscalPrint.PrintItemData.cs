using System;
using System.Collections.Generic;
using System.Linq;
using LormeVan.BusinesLogic;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    public partial class MethodsFiscalPrint
    {
        private readonly DataTemplate data;

        public MethodsFiscalPrint()
        {
        }

        /// <summary>Методы печати для данных чека data</summary>
        public MethodsFiscalPrint(DataTemplate data)
        {
            this.data = data;
        }

        /// <summary>
        /// Заполнить данные позиции чека из строки печати (как FillDataRow для строки DataRow).
        /// </summary>
        public void FillDataRow(ReceiptPrintItem item, DataTemplate data)
        {
            data.CountPositions++;
            data.GoodCode = item.Good?.Code ?? item.Operation?.Code ?? string.Empty;
            data.GoodName = item.PrintName;
            data.Quantity = item.ItemMark != null ? 1 : item.Quantity;
            data.PriceOut = item.PriceOut;
            data.PriceOutNotEdit = item.Operation?.PriceOutNotEdit ?? item.PriceOut;
            data.Discount = item.Operation?.Discount ?? 0;
            data.TotalDiscountSum += (data.PriceOutNotEdit - data.PriceOut) * data.Quantity;
            data.TotalNotDiscountSum += data.PriceOutNotEdit * data.Quantity;
            data.TotalSum += item.PriceOut * item.Quantity;
            data.PositionNote = item.Operation?.Note ?? string.Empty;
            data.GoodBarcode = item.Operation?.Barcode ?? string.Empty;
            data.GoodDescription = string.Empty;
        }

        /// <summary>
        /// Окончание открытой смены по GUID фискального устройства (кэш состояния смены).
        /// </summary>
        public static Dictionary<string, DateTime> ShiftStatus { get; set; } = new Dictionary<string, DateTime>();

        /// <summary>
        /// Признак способа расчёта (тег 1214) по оплатам документа: 4 - полный расчёт; 6 - передача в кредит
        /// (всё в кредит); 5 - частичный расчёт и кредит; при оплате только предоплатой (зачёт аванса) -
        /// 1 (полная предоплата) для товара, 3 (аванс) иначе.
        /// </summary>
        public static int GetPaymentTypeSign(List<Payment_v2> payments, OperationData opData, bool isGood = true)
        {
            var paid = payments?.Where(p => p.PaySum != 0).ToList() ?? new List<Payment_v2>();
            if (paid.Count == 0) return 4;
            if (paid.All(p => p.PayType == (int)ECodeTypePay.Credit)) return 6;
            if (paid.Any(p => p.PayType == (int)ECodeTypePay.Credit)) return 5;
            if (paid.All(p => p.PayType == (int)ECodeTypePay.Prepay)) return isGood ? 1 : 3;
            return 4;
        }
    }
}
