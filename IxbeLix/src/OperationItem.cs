/*
 * Maps one <OperationItem> line for XmlSerializer, with a good code and decimal quantity, price,
 * discount and VAT values. Element names come from the attributes, including the mixed-case
 * VatOUT, so renaming a property leaves the XML unchanged.
 */
using System;
using System.Xml.Serialization;

namespace IxbeLix
{
    [XmlRoot(ElementName = "OperationItem")]
    public class OperationItem
    {
        [XmlElement(ElementName = "Good_Code")]
        public string Good_Code { get; set; }
        [XmlElement(ElementName = "Qtty")]
        public Decimal Qtty { get; set; }
        [XmlElement(ElementName = "PriceIn")]
        public Decimal PriceIn { get; set; }
        [XmlElement(ElementName = "PriceOut")]
        public Decimal PriceOut { get; set; }
        [XmlElement(ElementName = "Discount")]
        public Decimal Discount { get; set; }
        [XmlElement(ElementName = "VatIn")]
        public Decimal VatIn { get; set; }
        [XmlElement(ElementName = "VatOUT")]
        public Decimal VatOUT { get; set; }
    }
}
