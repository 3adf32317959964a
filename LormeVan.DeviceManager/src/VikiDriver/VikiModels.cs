using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.VikiDriver
{
    /// <summary>
    /// Запрос значений принтера по их именам (/values).
    /// </summary>
    public class VikiCommonRequest
    {
        public List<string> Values { get; set; }
    }

    /// <summary>
    /// Ответ принтера: код ошибки (0 - успешно), её текст и данные выполненной команды.
    /// </summary>
    public class VikiResponse
    {
        public int Error { get; set; }

        public string Message { get; set; }

        [JsonProperty("printer_state")]
        public VikiPrinterState PrinterState { get; set; }

        public int DocumentNumber { get; set; }

        public VikiFiscalData FiscalData { get; set; }

        public VikiCheckMarkStatus CheckMarkStatus { get; set; }
    }

    /// <summary>
    /// Ответ на запрос значений (/values) с именами значений запроса.
    /// </summary>
    public class VikiResponseProperty : VikiResponse
    {
        [JsonProperty("printer_firmware_version")]
        public string PrinterFirmwareVersion { get; set; }

        [JsonProperty("plant_number")]
        public string PlantNumber { get; set; }

        [JsonProperty("fs_software_params")]
        public VikiSoftwareParams SoftwareParams { get; set; }

        [JsonProperty("date_of_fs_finished")]
        public DateTime DateOfFsFinished { get; set; }

        [JsonProperty("ofd_state")]
        public VikiOfdState OfdState { get; set; }

        [JsonProperty("current_shift")]
        public int CurrentShift { get; set; }

        [JsonProperty("next_receipt_num")]
        public int NextReceiptNumber { get; set; }
    }

    public class VikiSoftwareParams
    {
        public string SoftwareVer { get; set; }
    }

    public class VikiOfdState
    {
        /// <summary>
        /// Число не отправленных в ОФД документов.
        /// </summary>
        public int AvailableDocs { get; set; }

        /// <summary>
        /// Дата первого не отправленного документа.
        /// </summary>
        public string AvailableDocDate { get; set; }
    }

    public class VikiPrinterState
    {
        public VikiCurrentState CurrentState { get; set; }
    }

    public class VikiCurrentState
    {
        public bool IsShiftOpened { get; set; }

        public bool IsShiftMore24h { get; set; }
    }

    public class VikiFiscalData
    {
        /// <summary>
        /// Номер фискального документа.
        /// </summary>
        public int FD { get; set; }
    }

    public class VikiCheckMarkStatus
    {
        public int RequestResult { get; set; }
    }

    public class VikiRequestText
    {
        public string Text { get; set; }
    }

    public class Cashier
    {
        public string Name { get; set; }
    }

    public class Buyer
    {
        public string Name { get; set; }

        public string INN { get; set; }
    }

    /// <summary>
    /// Команда от имени кассира (открытие смены, X и Z отчёты).
    /// </summary>
    public class VikiRequestBase
    {
        public Cashier Cashier { get; set; }
    }

    /// <summary>
    /// Чек: тип (SALE, REFUND, OUTFLOW), позиции, оплаты и скидка.
    /// </summary>
    public class VikiOperationRequest : VikiRequestBase
    {
        public string Type { get; set; }

        public string SNO { get; set; }

        public Buyer Buyer { get; set; }

        public string PhoneEmail { get; set; }

        public List<VikiPosition> Positions { get; set; } = new List<VikiPosition>();

        public List<VikiPayment> Payments { get; set; } = new List<VikiPayment>();

        public Discount Discount { get; set; }
    }

    public class VikiPosition
    {
        public string Name { get; set; }

        public decimal Quantity { get; set; }

        public decimal UnitPrice { get; set; }

        public string NDS { get; set; }

        public string ClcType { get; set; }

        public string GoodType { get; set; }

        public string Measure { get; set; }

        public string CodeMark { get; set; }

        public VikiIndustryProps IndustryProps { get; set; }
    }

    /// <summary>
    /// Отраслевой реквизит предмета расчёта: ФОИВ, дата и номер документа-основания, значение.
    /// </summary>
    public class VikiIndustryProps
    {
        public VikiIndustryProps(string foivId, string documentDate, string documentNumber, string value)
        {
            FoivId = foivId;
            DocumentDate = documentDate;
            DocumentNumber = documentNumber;
            Value = value;
        }

        public string FoivId { get; set; }

        public string DocumentDate { get; set; }

        public string DocumentNumber { get; set; }

        public string Value { get; set; }
    }

    public class VikiPayment
    {
        public string Type { get; set; }

        public decimal Sum { get; set; }
    }

    public class Discount
    {
        public string Name { get; set; }

        public decimal Sum { get; set; }
    }

    public class VikiPositionCheckMark
    {
        public string CodeMark { get; set; }

        public string Measure { get; set; }

        public string DocumentType { get; set; }

        public decimal Quantity { get; set; }
    }

    /// <summary>
    /// Внесение (INSERTION) или выплата (RESERVE).
    /// </summary>
    public class VikiMoneyInOutRequest : VikiRequestBase
    {
        public string Type { get; set; }

        public decimal Amount { get; set; }
    }
}
