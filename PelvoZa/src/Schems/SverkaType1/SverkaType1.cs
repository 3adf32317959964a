/*
 * Maps an XML file with root Файл for XmlSerializer. Файл holds one Документ, which holds a list
 * of Оборот; each Оборот holds a list of СведПроизвИмпорт, and each of those holds a list of
 * Продукция. Scalar values are XML attributes named exactly as the properties, and lists map to
 * repeated child elements with no wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PelvoZa.Schems.SverkaType1
{
    [XmlRoot(ElementName = "Продукция")]
    public class Продукция
    {
        [XmlAttribute(AttributeName = "П200000000013")]
        public string П200000000013 { get; set; }
        [XmlAttribute(AttributeName = "П200000000014")]
        public string П200000000014 { get; set; }
        [XmlAttribute(AttributeName = "П200000000015")]
        public string П200000000015 { get; set; }
        /// <summary>
        /// Read as xsd:decimal, so the attribute text must use a dot as the decimal separator
        /// regardless of the current culture, or deserialization throws.
        /// </summary>
        [XmlAttribute(AttributeName = "П200000000016")]
        public decimal П200000000016 { get; set; }
    }

    [XmlRoot(ElementName = "СведПроизвИмпорт")]
    public class СведПроизвИмпорт
    {
        [XmlElement(ElementName = "Продукция")]
        public List<Продукция> Продукция { get; set; }
        [XmlAttribute(AttributeName = "NameOrg")]
        public string NameOrg { get; set; }
        [XmlAttribute(AttributeName = "INN")]
        public string INN { get; set; }
        [XmlAttribute(AttributeName = "KPP")]
        public string KPP { get; set; }
    }

    [XmlRoot(ElementName = "Оборот")]
    public class Оборот
    {
        [XmlElement(ElementName = "СведПроизвИмпорт")]
        public List<СведПроизвИмпорт> СведПроизвИмпорт { get; set; }
        /// <summary>
        /// An int attribute: a missing ПN deserializes as 0, and non-integer text makes
        /// deserialization fail.
        /// </summary>
        [XmlAttribute(AttributeName = "ПN")]
        public int ПN { get; set; }
        [XmlAttribute(AttributeName = "П000000000003")]
        public string П000000000003 { get; set; }
    }

    [XmlRoot(ElementName = "Документ")]
    public class Документ
    {
        [XmlElement(ElementName = "Оборот")]
        public List<Оборот> Оборот { get; set; }
    }

    [Serializable()]
    [XmlRoot(ElementName = "Файл")]
    [XmlInclude(typeof(SverkaType1))]
    public class SverkaType1
    {
        [XmlElement(ElementName = "Документ")]
        public Документ Документ { get; set; }
        [XmlAttribute(AttributeName = "ДатаДок")]
        public string ДатаДок { get; set; }
        [XmlAttribute(AttributeName = "ВерсФорм")]
        public string ВерсФорм { get; set; }
        [XmlAttribute(AttributeName = "НаимПрог")]
        public string НаимПрог { get; set; }
    }
}
