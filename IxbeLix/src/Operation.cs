/*
 * Maps one <Operation> XML element for XmlSerializer: each public property reads or writes the
 * child element named in its attribute, and line items arrive through the nested OperationItems
 * wrapper. OperType, VATIncluded and Sign must hold text that parses as int or decimal, or
 * deserialization fails. Date stays a string, so no date format is checked here.
 */
using System.Xml.Serialization;

namespace IxbeLix
{
    [XmlRoot(ElementName = "Operation")]
    public class Operation
    {
        [XmlElement(ElementName = "OperType")]
        public int OperType { get; set; }
        [XmlElement(ElementName = "OperTypeDescription")]
        public string OperTypeDescription { get; set; }
        [XmlElement(ElementName = "Acct")]
        public string Acct { get; set; }
        [XmlElement(ElementName = "Partner_Code")]
        public string Partner_Code { get; set; }
        [XmlElement(ElementName = "Object_Code")]
        public string Object_Code { get; set; }
        [XmlElement(ElementName = "Operator_Code")]
        public string Operator_Code { get; set; }
        [XmlElement(ElementName = "Operator_Name")]
        public string Operator_Name { get; set; }
        [XmlElement(ElementName = "Date")]
        public string Date { get; set; }
        [XmlElement(ElementName = "Note")]
        public string Note { get; set; }
        [XmlElement(ElementName = "User_Code")]
        public string User_Code { get; set; }
        [XmlElement(ElementName = "User_Name")]
        public string User_Name { get; set; }
        [XmlElement(ElementName = "VATIncluded")]
        public decimal VATIncluded { get; set; }
        [XmlElement(ElementName = "Sign")]
        public int Sign { get; set; }
        /// <summary>
        /// Holds the nested &lt;OperationItems&gt; element. It stays null when that element is
        /// absent from the input.
        /// </summary>
        [XmlElement(ElementName = "OperationItems")]
        public OperationItems OperationItems { get; set; }
    }
}
