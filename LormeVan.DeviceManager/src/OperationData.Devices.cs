using System.Collections.Generic;
using LormeVan.DeviceManager;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Члены OperationData, которые читает и заполняет печать на устройствах (038).
    /// </summary>
    public partial class OperationData
    {
        /// <summary>Строки документа для печати</summary>
        public List<ReceiptPrintItem> PrintItems { get; set; } = new List<ReceiptPrintItem>();

        /// <summary>Заказы, оплату которых сверяет касса SmartX_v2</summary>
        public List<Order> orders { get; set; } = new List<Order>();

        /// <summary>Номер транзакции (RRN) эквайринга</summary>
        public long TransactionNumber { get; set; }

        /// <summary>Данные разрешительного режима по маркам (система налогообложения -> параметры запроса)</summary>
        public Dictionary<int, string> ReqData { get; set; } = new Dictionary<int, string>();

        /// <summary>Остаток округления суммы</summary>
        public decimal RemainRoundSum { get; set; }

        /// <summary>Данные чека возврата и чека коррекции</summary>
        public ReceiptRefund ReceiptRefund { get; set; }
        public ReceiptCorrection ReceiptCorrection { get; set; }

        /// <summary>Наименование типа операции</summary>
        public string OperTypeName => Resources.Translate_v2.Get(OperType.ToString());

        /// <summary>Тип шаблона чека операции</summary>
        public EReceiptTemplateType TemplateType { get; set; }
    }
}
