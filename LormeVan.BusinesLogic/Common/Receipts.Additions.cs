using System;
using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Итоги смены, которые драйверы кассы заполняют из X/Z-отчёта (FShiftInfo их показывает)
    /// </summary>
    public partial class Receipts
    {
        public DateTime ShiftOpen { get; set; }
        public DateTime ShiftClose { get; set; }
        public int FirstReceiptNumber { get; set; }
        public int LastReceiptNumber { get; set; }
        public int CountSales { get; set; }
        public int CountRefunds { get; set; }
        public int CountMoneyIn { get; set; }
        public int CountMoneyOut { get; set; }
        /// <summary>Сумма продаж за смену</summary>
        public decimal TotalSale { get; set; }
        /// <summary>Сумма возвратов за смену</summary>
        public decimal TotalRefund { get; set; }
        /// <summary>Сумма внесений за смену</summary>
        public decimal TotalMoneyIn { get; set; }
        /// <summary>Сумма выплат за смену</summary>
        public decimal TotalMoneyOut { get; set; }
        /// <summary>Продажи по видам оплаты (PayType, PaySum)</summary>
        public List<Payment_v2> TotalSalePayments { get; set; } = new List<Payment_v2>();
        /// <summary>Возвраты по видам оплаты (PayType, PaySum)</summary>
        public List<Payment_v2> TotalRefundPayments { get; set; } = new List<Payment_v2>();
    }
}
