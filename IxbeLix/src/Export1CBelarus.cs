/*
 * Defines the shapes that XmlSerializer writes for an export: an Operations root holding Operation
 * elements, each with nested items, and a Payments root holding Payment elements. Date values are
 * exposed as day.month.year strings through getter-only logic with empty setters, so they are
 * written but ignored when read back. ExportEventArgs carries a single text value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxbeLix
{
    public class ExportEventArgs
    {
        public string Text { get; }
        public ExportEventArgs(string text)
        {
            Text = text;
        }
    }

    [XmlRoot(ElementName = "Operations")]
    public class OperationsExp
    {
        /// <summary>
        /// Without a wrapper attribute, each list entry becomes a repeated Operation element
        /// directly under the Operations root.
        /// </summary>
        [XmlElement(ElementName = "Operation")]
        public List<ExportOperations> OperationExp { get; set; }
    }

    public class ExportOperations
    {
        public int OperType { get; set; }
        public string OperTypeDescription { get; set; }
        public string Acct { get; set; }
        public string Partner_Code { get; set; }
        public string Object_Code { get; set; }
        public string Operator_Code { get; set; }
        public string Operator_Name { get; set; }
        /// <summary>
        /// Ignored, so the only date in the XML is the formatted Date element built from it.
        /// </summary>
        [XmlIgnore]
        public DateTime CreatedDateTime { get; set; }
        [XmlElement(ElementName = "Date")]
        public string DateStr
        {
            get { return CreatedDateTime.ToString("dd.MM.yyyy"); }
            // XmlSerializer skips properties without a public setter, so this empty setter keeps
            // Date in the output; any incoming value is discarded.
            set { }
        }
        public string Note { get; set; }
        public string User_Code { get; set; }
        public string User_Name { get; set; }
        public decimal VATIncluded { get; set; }
        public int Sign { get; set; }
        [XmlIgnore]
        public int ObjectID { get; set; }

        /// <summary>
        /// Nests the items as OperationItems/OperationItem rather than placing them directly inside
        /// Operation.
        /// </summary>
        [XmlElement(ElementName = "OperationItems")]
        public OperationItemsList Goods { get; set; }
    }

    [XmlRoot(ElementName = "OperationItems")]
    public class OperationItemsList
    {
        [XmlElement(ElementName = "OperationItem")]
        public List<OperationItem> ExportOpGoods { get; set; }
    }


    [XmlRoot(ElementName = "Payments")]
    public class PaymentsExp
    {
        [XmlElement(ElementName = "Payment")]
        public List<ExportPayments> PaymentExp { get; set; }
    }

    public class ExportPayments
    {
        public int OperType { get; set; }
        public string OperTypeDescription { get; set; }
        public string Acct { get; set; }
        public string Partner_Code { get; set; }
        public decimal qtty { get; set; }
        public int Sign { get; set; }
        public string Date
        {
            get { return UserRealTime.ToString("dd.MM.yyyy"); }
            set { }
        }
        public string User_Code { get; set; }
        public string User_Name { get; set; }
        public string Object_Code { get; set; }
        /// <summary>
        /// Not ignored, so it is written in full; Date and EndDate both derive from it and always
        /// match.
        /// </summary>
        public DateTime UserRealTime { get; set; }
        public int Type { get; set; }
        public string TypeDescription { get; set; }
        public string TransactionNumber { get; set; }
        public string EndDate
        {
            get { return UserRealTime.ToString("dd.MM.yyyy"); }
            set { }
        }
        /// <summary>
        /// Each payment starts with Mode 1 unless a caller sets another value.
        /// </summary>
        public int Mode { get; set; } = 1;
    }
}
