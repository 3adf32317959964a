using System.Collections.Generic;

namespace CylaRen.Models.by_SchemsDoc
{
    /// <summary>
    /// One invoice table row. Quantities and amounts are strings, so no arithmetic or rounding
    /// happens here; amountWithVat must already equal amountWithoutVat plus amountVat when set, for
    /// example 100.00 plus 20.00 gives 120.00.
    /// </summary>
    public class EinvoiceItemList
    {
        /// <summary>
        /// Номер строки таблицы
        /// </summary>
        public int position { get; set; }
        /// <summary>
        /// Наименование товара
        /// </summary>
        public string fullName { get; set; }
        /// <summary>
        /// Единица измерения товара
        /// </summary>
        public Uom uom { get; set; }
        /// <summary>
        /// Количество товара
        /// </summary>
        public string quantity { get; set; }
        /// <summary>
        /// Цена товара без НДС (данное поле обязательное, если поле "Количество" (quantity) имеется в таблице. Данное поле необязательное, если поле "Количество" отсутствует)
        /// </summary>
        public string priceNet { get; set; }
        /// <summary>
        /// Cтоимость (суммарная стоимость) товара без учета НДС
        /// </summary>
        public string amountWithoutVat { get; set; }
        /// <summary>
        /// Cуммы НДС
        /// </summary>
        public string amountVat { get; set; }
        /// <summary>
        /// Ставки НДС
        /// </summary>
        public string vatRate { get; set; }
        /// <summary>
        /// Cтоимость (суммарная стоимость) товара с учетом НДС
        ///Сумма полей таблицы amountWithoutVat, amountVat
        /// </summary>
        public string amountWithVat { get; set; }
        /// <summary>
        /// Код товара
        /// </summary>
        public string codeByBuyer { get; set; }
        /// <summary>
        /// Код товара у поставщика
        /// </summary>
        public string codeBySupplier { get; set; }
        /// <summary>
        /// Typed as a list of object, so any element shape serializes; ExtraFieldList below matches
        /// the name, code and value structure of an extra field.
        /// </summary>
        public List<object> einvoiceItemExtraFieldList { get; set; }
    }

    /// <summary>
    /// Name, code and value of one extra field attached to an item row.
    /// </summary>
    public class ExtraFieldList
    {
        /// <summary>
        /// Наименование дополнительного поля
        /// </summary>
        public string fieldName { get; set; }
        /// <summary>
        /// Код дополнительного поля
        /// </summary>
        public string fieldCode { get; set; }
        /// <summary>
        /// Данные дополнительного поля
        /// </summary>
        public string fieldValue { get; set; }
    }
}
