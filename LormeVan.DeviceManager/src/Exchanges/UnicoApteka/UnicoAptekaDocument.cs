using System;

namespace LormeVan.DeviceManager.Exchanges.UnicoApteka
{
    /// <summary>
    /// Строка документа поставки из файла аптечной программы
    /// </summary>
    public class UnicoAptekaDocument
    {
        public string DocNumber { get; set; }

        public DateTime DocDate { get; set; }

        public string GoodCode { get; set; }

        public string GoodName { get; set; }

        public string Barcode { get; set; }

        public decimal Quantity { get; set; }

        public decimal PriceIn { get; set; }
    }
}
