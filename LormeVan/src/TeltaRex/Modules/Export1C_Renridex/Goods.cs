/*
 * Defines the classes that XmlSerializer turns into goods XML: a root holding repeated Good
 * elements, each carrying VAT, group and per-store quantity children. The 2-suffixed copies
 * reproduce the element and type names through XmlType and XmlElement, but add fields and drop the
 * DefaultValue attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.Export1C_Renridex
{
    public class Goods
    {
        /// <summary>
        /// XmlElement on the list writes each item as a Good element directly under the root, with
        /// no wrapping list element.
        /// </summary>
        [XmlElement(ElementName = "Good")]
        public List<good> good { get; set; }
    }

    // этот класс добавлен для 1С 8.2
    [XmlType(TypeName = "Goods")]
    public class Goods2
    {
        /// <summary>
        /// XmlType gives this class the type name Goods, so serializing it directly uses the same
        /// root name as Goods.
        /// </summary>
        [XmlElement(ElementName = "Good")]
        public List<good2> good { get; set; }
    }

    // этот класс добавлен для 1С 8.2
    public class good2
    {
        public string Code { get; set; }
        public string BarCode1 { get; set; }
        public string BarCode2 { get; set; }
        public string BarCode3 { get; set; }

        public string Catalog1 { get; set; }
        public string Catalog2 { get; set; }
        public string Catalog3 { get; set; }

        public string Name { get; set; }
        public string Name2 { get; set; }
        public string Measure1 { get; set; }
        public string Measure2 { get; set; }
        public decimal Ratio { get; set; }
        public decimal PriceIn { get; set; }
        public decimal PriceOut1 { get; set; }
        public decimal PriceOut2 { get; set; }
        public decimal PriceOut3 { get; set; }
        public decimal PriceOut4 { get; set; }
        public decimal PriceOut5 { get; set; }
        public decimal PriceOut6 { get; set; }
        public decimal PriceOut7 { get; set; }
        public decimal PriceOut8 { get; set; }
        public decimal PriceOut9 { get; set; }
        public decimal PriceOut10 { get; set; }
        public decimal MinQtty { get; set; }
        public decimal NormalQtty { get; set; }
        public string Description { get; set; }
        public int Type { get; set; }
        public int IsRecipe { get; set; }
        public int IsVeryUsed { get; set; }
        public int Deleted { get; set; }
        public VAT2 VAT { get; set; }
        public Group Group { get; set; }
        /// <summary>
        /// Without XmlElement, this list is written inside a StoreQuantities element, with one
        /// child per item named after the item's XML type, which XmlType on StoreQuantity2 sets to
        /// StoreQuantity.
        /// </summary>
        public List<StoreQuantity2> StoreQuantities { get; set; }
    }


    public class VAT
    {
        /// <summary>
        /// New instances start with code 1 and a fixed group name until these are overwritten.
        /// </summary>
        public string Code { get; set; } = "1";
        public string Name { get; set; } = "Основная группа НДС";
        /// <summary>
        /// DefaultValue tells XmlSerializer that a zero Vatvalue may be left out of the output;
        /// VAT2 has no such attribute.
        /// </summary>
        [DefaultValue(0d)]
        public virtual decimal Vatvalue { get; set; }
    }

    // этот класс добавлен для 1С 8.2
    public class VAT2
    {
        public string Code { get; set; } = "1";
        public string Name { get; set; } = "Основная группа НДС";
        public virtual decimal Vatvalue { get; set; }
    }

    public class Group
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class StoreQuantity
    {
        /// <summary>
        /// Both members mark zero as their default for XmlSerializer, unlike the members of
        /// StoreQuantity2.
        /// </summary>
        [DefaultValue(0)]
        public int StoreCode { get; set; }
        [DefaultValue(0d)]
        public decimal ItemQuantity { get; set; }
    }

    // этот класс добавлен для 1С 8.2
    [XmlType(TypeName = "StoreQuantity")]
    public class StoreQuantity2
    {
        public int StoreCode { get; set; }
        public decimal ItemQuantity { get; set; }
    }
}
