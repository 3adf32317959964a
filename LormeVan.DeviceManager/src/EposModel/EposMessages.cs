using System.Collections.Generic;

namespace LormeVan.DeviceManager.EposModel
{
    /// <summary>
    /// Команда E-POS без параметров (getVersion, openZreport, closeZreport).
    /// </summary>
    public class Base
    {
        public Base()
        {
        }

        public Base(string command)
        {
            Command = command;
        }

        public string Command { get; set; }
    }

    /// <summary>
    /// Ответ E-POS: признак ошибки и текст (версия прошивки или описание ошибки).
    /// </summary>
    public class BaseResponse
    {
        public bool Error { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// Чек продажи (sale) или возврата (refund).
    /// </summary>
    public class ReceiptRequest : Base
    {
        public ReceiptRequest(string command) : base(command)
        {
        }

        public string CompanyName { get; set; }

        public string CompanyAddress { get; set; }

        public string CompanyINN { get; set; }

        public string StaffName { get; set; }

        public ReceiptParams Params { get; set; } = new ReceiptParams();

        /// <summary>
        /// Чек продажи, к которому относится возврат.
        /// </summary>
        public Info RefundInfo { get; set; }
    }

    public class ReceiptParams
    {
        public List<Items> Items { get; set; } = new List<Items>();

        /// <summary>
        /// Оплата картой, в сотых.
        /// </summary>
        public int ReceivedCard { get; set; }

        /// <summary>
        /// Оплата наличными, в сотых.
        /// </summary>
        public int ReceivedCash { get; set; }

        public ExtraInfos ExtraInfos { get; set; } = new ExtraInfos();
    }

    public class ExtraInfos
    {
        public string COTY { get; set; }
    }

    /// <summary>
    /// Позиция чека: цена и НДС в сотых, количество в тысячных.
    /// </summary>
    public class Items
    {
        public string Name { get; set; }

        public int Price { get; set; }

        public int Amount { get; set; }

        public int VatPercent { get; set; }

        public int Vat { get; set; }

        public string ClassCode { get; set; }

        public string PackageCode { get; set; }

        public string Label { get; set; }
    }

    /// <summary>
    /// Реквизиты чека.
    /// </summary>
    public class Info
    {
        public string ReceiptSeq { get; set; }

        public string DateTime { get; set; }

        public string FiscalSign { get; set; }

        public string TerminalId { get; set; }

        public string QrCodeURL { get; set; }
    }

    public class ReceiptResponse : BaseResponse
    {
        public Info Info { get; set; }
    }
}
