using System.Linq;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Строка чека для печати на фискальном (или нефискальном) устройстве.
    /// </summary>
    public class ReceiptPrintItem
    {
        public ReceiptPrintItem()
        {
        }

        public ReceiptPrintItem(Operation op)
        {
            Operation = op;
            if (op == null) return;

            PrintName = op.PrintName;
            Quantity = op.Quantity;
            PriceOut = op.PriceOut;
            Total = op.GoodTotal;
            VatGroupCode = ConvertString.ToInt(op.VatGroupCode, false);
            if (op.Good?.Property != null)
            {
                FPID = op.Good.Property.GoodFPID;
                MeasureUnit = op.Good.IsWeight ? 11 : 0;
                IsNotPrint = op.Good.Property.NotPrintGood;
                TaxSystem = op.Good.Property.TaxSystem;
            }
        }

        /// <summary>Строка документа</summary>
        public Operation Operation { get; set; }

        public Good_v3 Good => Operation?.Good;

        public Partner_v2 Partner => Operation?.Partner;

        public string PrintName { get; set; } = string.Empty;

        public decimal Quantity { get; set; }

        public decimal PriceOut { get; set; }

        /// <summary>Сумма строки (со скидкой)</summary>
        public decimal Total { get; set; }

        /// <summary>Код группы НДС</summary>
        public int VatGroupCode { get; set; }

        /// <summary>Признак предмета расчёта (1 - товар, 2 - подакцизный товар, ...)</summary>
        public int FPID { get; set; } = 1;

        /// <summary>Товар не печатается в чеке</summary>
        public bool IsNotPrint { get; set; }

        /// <summary>Система налогообложения строки</summary>
        public int TaxSystem { get; set; }

        /// <summary>Вид товара (маркировка)</summary>
        public EGoodSubType GoodSubType => Good?.Property?.GoodSubType ?? EGoodSubType.Common;

        /// <summary>Мера количества (тег 2108): 0 - штуки, 11 - килограммы для весового товара</summary>
        public int MeasureUnit { get; set; }

        /// <summary>Признак агента (тег 1222), пусто - не агентский товар</summary>
        public string AgentType { get; set; }

        /// <summary>Продажа части маркированной упаковки</summary>
        public bool UsePartMark { get; set; }

        /// <summary>Состояние печати строки</summary>
        public LormeVan.DeviceManager.EStatusPrintItem Status { get; set; }

        /// <summary>Отметить состояние печати строк</summary>
        public static void SetStatus(System.Collections.Generic.IEnumerable<ReceiptPrintItem> items, LormeVan.DeviceManager.EStatusPrintItem status)
        {
            if (items == null) return;
            foreach (var item in items) item.Status = status;
        }

        /// <summary>Марка товара (одна строка чека на марку)</summary>
        public ItemMark ItemMark { get; set; }

        /// <summary>
        /// Добавить строки печати операции в opData.PrintItems: одна строка на каждую марку товара,
        /// иначе одна строка на всё количество. Товар с признаком «не печатать» отмечается в isNotPrintGood.
        /// </summary>
        public static void Add(OperationData opData, Operation op, ref bool isNotPrintGood, decimal? quantity = null)
        {
            if (opData == null || op == null) return;

            var item = new ReceiptPrintItem(op);
            if (quantity.HasValue)
            {
                item.Quantity = quantity.Value;
                item.Total = op.Quantity == 0 ? 0 : op.GoodTotal / op.Quantity * quantity.Value;
            }
            if (item.IsNotPrint) isNotPrintGood = true;

            var marks = op.Marks?.Where(m => m != null).ToList();
            if (marks == null || marks.Count == 0)
            {
                opData.PrintItems.Add(item);
                return;
            }

            foreach (ItemMark mark in marks)
            {
                var markItem = new ReceiptPrintItem(op)
                {
                    ItemMark = mark,
                    Quantity = mark.Quantity != 0 ? mark.Quantity : 1,
                };
                markItem.Total = op.Quantity == 0 ? 0 : op.GoodTotal / op.Quantity * markItem.Quantity;
                opData.PrintItems.Add(markItem);
            }
        }

        /// <summary>
        /// Строка оплаты (предоплата, аванс) без товара.
        /// </summary>
        public static ReceiptPrintItem PaymentLine(string name, decimal sum, int taxSystem, int groupId)
        {
            return new ReceiptPrintItem
            {
                Operation = new Operation { GroupID = groupId },
                PrintName = name,
                Quantity = 1,
                PriceOut = sum,
                Total = sum,
                TaxSystem = taxSystem,
            };
        }
    }
}
