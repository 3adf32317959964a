using System.Collections.Generic;
using System.Xml.Serialization;

namespace LormeVan.DeviceManager.Alpha
{
    // XML документов, которые драйверы АЛЬФА-ТК получают от программы (формат обмена с фискальным
    // устройством: InputParameters, CheckPackage, Document). Только поля, которые заполняет программа.

    /// <summary>Параметры операции без чека (отчёты, внесение/выплата)</summary>
    [XmlRoot("InputParameters")]
    public class InputParameters
    {
        [XmlElement("Parameters")]
        public Parameters Parameters { get; set; }
    }

    /// <summary>Параметры чека и кассира</summary>
    public class Parameters
    {
        [XmlAttribute] public string CashierName { get; set; }
        [XmlAttribute] public string CashierVATIN { get; set; }
        /// <summary>Тип расчёта: 1 - приход, 2 - возврат прихода</summary>
        [XmlAttribute] public int PaymentType { get; set; }
        /// <summary>Система налогообложения</summary>
        [XmlAttribute] public long TaxVariant { get; set; }
        [XmlAttribute] public string CustomerEmail { get; set; }
        [XmlAttribute] public string CustomerPhone { get; set; }
        [XmlElement("PurveyorData")]
        public PurveyorData PurveyorData { get; set; }

        // Параметры ККТ, которые возвращает устройство
        [XmlAttribute] public string FirmwareVersion { get; set; }
        [XmlAttribute] public string FNSerialNumber { get; set; }
        [XmlAttribute] public string FFDVersionKKT { get; set; }
    }

    /// <summary>Данные поставщика</summary>
    public class PurveyorData
    {
        [XmlAttribute] public string PurveyorName { get; set; }
        [XmlAttribute] public string PurveyorVATIN { get; set; }
    }

    /// <summary>Данные агента</summary>
    public class AgentData
    {
        [XmlAttribute] public string PayingAgentOperation { get; set; }
        [XmlAttribute] public string MoneyTransferOperatorName { get; set; }
        [XmlAttribute] public string MoneyTransferOperatorPhone { get; set; }
        [XmlAttribute] public string MoneyTransferOperatorVATIN { get; set; }
    }

    /// <summary>Фискальный чек</summary>
    [XmlRoot("CheckPackage")]
    public class CheckPackage
    {
        [XmlElement("Parameters")] public Parameters Parameters { get; set; }
        [XmlElement("Positions")] public Positions Positions { get; set; }
        [XmlElement("Payments")] public Payments Payments { get; set; }
    }

    /// <summary>Нефискальный документ (текст)</summary>
    [XmlRoot("Document")]
    public class Document
    {
        [XmlElement("Positions")] public Positions Positions { get; set; }
    }

    /// <summary>Строки документа: фискальные строки и текст</summary>
    public class Positions
    {
        [XmlElement("FiscalString")] public List<FiscalString> FiscalString { get; set; } = new List<FiscalString>();
        [XmlElement("TextString")] public List<TextString> TextString { get; set; } = new List<TextString>();
    }

    /// <summary>Позиция чека</summary>
    public class FiscalString
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public double Quantity { get; set; }
        [XmlAttribute] public double PriceWithDiscount { get; set; }
        [XmlAttribute] public double SumWithDiscount { get; set; }
        /// <summary>Ставка НДС</summary>
        [XmlAttribute] public string Tax { get; set; }
        /// <summary>Признак способа расчёта (тег 1214)</summary>
        [XmlAttribute] public int SignMethodCalculation { get; set; }
        /// <summary>Признак предмета расчёта (тег 1212)</summary>
        [XmlAttribute] public int SignCalculationObject { get; set; }
        /// <summary>Признак агента по предмету расчёта (тег 1222)</summary>
        [XmlAttribute] public long SignSubjectCalculationAgent { get; set; }
        [XmlAttribute] public string ItemCode { get; set; }
        [XmlElement("AgentData")] public AgentData AgentData { get; set; }
        [XmlElement("PurveyorData")] public PurveyorData PurveyorData { get; set; }
    }

    /// <summary>Текстовая строка</summary>
    public class TextString
    {
        [XmlAttribute] public string Text { get; set; }
    }

    /// <summary>Оплаты чека</summary>
    public class Payments
    {
        [XmlAttribute] public decimal Cash { get; set; }
        [XmlAttribute] public decimal ElectronicPayment { get; set; }
        [XmlAttribute] public decimal AdvancePayment { get; set; }
        [XmlAttribute] public decimal Credit { get; set; }
    }
}
