/*
 * Defines XML shapes for exporting goods, built for XmlSerializer. good2 wraps a Good_v3 record
 * and passes most values straight through from it. It also adds VAT, group and per-store stock
 * objects, which are built when each property is read. good, VAT, StoreQuantity and Group are
 * plain holders with matching member names. The XmlType on StoreQuantity2 makes both good classes
 * write stock entries under the same type name. good2 needs its Good_v3 assigned before
 * serialization reads any delegating property.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using LormeVan.BusinesLogic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using System.ComponentModel;
using ClosedXML;
using ClosedXML.Excel;
using LormeVan.UI;

namespace IxbeLix
{
    /// <summary>
    /// Read-through view of one Good_v3 for serialization. Most properties have an empty setter
    /// because XmlSerializer writes only public read/write properties, so any value written into
    /// them is discarded.
    /// </summary>
    public class good2
    {
        /// <summary>
        /// Keeps the wrapped record itself out of the output; only the mapped properties below are
        /// written.
        /// </summary>
        [XmlIgnore]
        public Good_v3 Good_v3 { get; set; }

        public string Code
        {
            get { return Good_v3.Code; }
            set { }
        }

        public string BarCode1
        {
            get { return Good_v3.Barcode; }
            set { }
        }

        /// <summary>
        /// Empty-string defaults make these write as empty elements, since XmlSerializer leaves out
        /// properties whose value is null.
        /// </summary>
        public string BarCode2 { get; set; } = String.Empty;

        public string BarCode3 { get; set; } = String.Empty;

        public string Catalog1 { get; set; } = String.Empty;

        public string Catalog2 {get;set;} = String.Empty;

        public string Catalog3 { get; set; } = String.Empty;

        public string Name
        {
            get { return Good_v3.DisplayName; }
            set { }
        }

        public string Name2
        {
            get { return Good_v3.PrintName; }
            set { }
        }

        public string Measure1
        {
            get { return Good_v3.MeasureMain; }
            set { }
        }

        public string Measure2
        {
            get { return Good_v3.MeasureAdv; }
            set { }
        }

        public decimal Ratio
        {
            get { return Good_v3.Ratio; }
            set { }
        }

        public decimal PriceIn
        {
            get { return Good_v3.PriceIn; }
            set { }
        }

        /// <summary>
        /// PriceOut1 and PriceOut3 to PriceOut10 keep their own values, which are zero unless
        /// assigned. Only PriceOut2 reads from Good_v3.
        /// </summary>
        public decimal PriceOut1 { get; set; }

        /// <summary>
        /// The record's single PriceOut is exported in the second price slot.
        /// </summary>
        public decimal PriceOut2 {
            get { return Good_v3.PriceOut;}
            set { }
        }

        public decimal PriceOut3 { get; set; }

        public decimal PriceOut4 { get; set; }

        public decimal PriceOut5 { get; set; }

        public decimal PriceOut6 { get; set; }

        public decimal PriceOut7 { get; set; }

        public decimal PriceOut8 { get; set; }

        public decimal PriceOut9 { get; set; }

        public decimal PriceOut10 { get; set; }

        public decimal MinQtty
        {
            get { return Good_v3.MinQuantity; }
            set { }
        }

        public decimal NormalQtty { get; set; }

        public string Description
        {
            get { return Good_v3.Description; }
            set { }
        }

        public int Type
        {
            get { return Good_v3.TypeID; }
            set { }
        } 

        /// <summary>
        /// Flag with -1 for true. A TypeID of 4 gives -1, and any other type gives 0.
        /// </summary>
        public int IsRecipe
        {
            get { return Good_v3.TypeID == 4 ? -1 : 0; }
            set { }
        }

        public int IsVeryUsed { get; set; }

        /// <summary>
        /// Same -1/0 flag convention: Status 0 exports as Deleted = -1, and any other status
        /// exports as 0.
        /// </summary>
        public int Deleted { 
            get { return Good_v3.Status == 0 ? -1 : 0; }
            set { }
        }

        /// <summary>
        /// Builds a new VAT2 on every read, turning the numeric VAT code into a string. The "1" and
        /// default-name initializers are always replaced here.
        /// </summary>
        public VAT2 VAT
        {
            get { return new VAT2 { Code = Good_v3.VAT.Code.ToString(), Name = Good_v3.VAT.DisplayName, Vatvalue = Good_v3.VAT.VatValue }; }
            set { }
        }

        /// <summary>
        /// GroupID is written as a string code, for example 12 becomes "12".
        /// </summary>
        public Group Group
        {
            get
            {
                return new Group { Code = Good_v3.GroupID.ToString(), Name = Good_v3.GroupName};
            }
            set { }
        }

        public List<StoreQuantity2> StoreQuantities
        {
            get
            {
                List<StoreQuantity2> lsq = new List<StoreQuantity2>();
                // Store quantities are read from TeltaRexData.Store on every get, so each
                // serialization makes a new list; a good with no store rows gives an empty list,
                // not null.
                foreach (GoodStore gs in TeltaRexData.Store.Where(x => x.GoodID == Good_v3.ID))
                {
                    // The store's ObjectID becomes the StoreCode, and its Quantity is copied
                    // as-is.
                    StoreQuantity2 sq = new StoreQuantity2();
                    sq.StoreCode = gs.ObjectID;
                    sq.ItemQuantity = gs.Quantity;
                    lsq.Add(sq);
                }
                return lsq;
            }
            set { }
        }
    }

    /// <summary>
    /// Plain counterpart of good2 with ordinary auto-properties, so the same member names work for
    /// both writing and reading.
    /// </summary>
    public class good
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

        /// <summary>
        /// These attributes declare zero as each numeric member's default value.
        /// </summary>
        [DefaultValue(0d)]
        public decimal Ratio { get; set; }

        [DefaultValue(0d)]
        public decimal PriceIn { get; set; }

        [DefaultValue(0d)]
        public decimal PriceOut1 { get; set; }

        [DefaultValue(0d)]
        public decimal PriceOut2 { get; set; }

        [DefaultValue(0d)]
        public decimal PriceOut3 { get; set; }

        [DefaultValue(0d)]
        public decimal PriceOut4 { get; set; }

        [DefaultValue(0d)]
        public decimal PriceOut5 { get; set; }

        [DefaultValue(0d)]
        public decimal PriceOut6 { get; set; }

        [DefaultValue(0d)]
        public decimal PriceOut7 { get; set; }

        [DefaultValue(0d)]
        public decimal PriceOut8 { get; set; }

        [DefaultValue(0d)]
        public decimal PriceOut9 { get; set; }

        [DefaultValue(0d)]
        public decimal PriceOut10 { get; set; }

        [DefaultValue(0d)]
        public decimal MinQtty { get; set; }

        [DefaultValue(0d)]
        public decimal NormalQtty { get; set; }

        public string Description { get; set; }

        [DefaultValue(0)]
        public int Type { get; set; }

        [DefaultValue(0)]
        public int IsRecipe { get; set; }

        [DefaultValue(0)]
        public int IsVeryUsed { get; set; }

        [DefaultValue(0)]
        public int Deleted { get; set; }

        public VAT VAT { get; set; }

        public Group Group { get; set; }

        public List<StoreQuantity> StoreQuantities { get; set; }
    }

    /// <summary>
    /// When VAT is created without values, its Code is "1" and its Name is the main VAT group text.
    /// </summary>
    public class VAT
    {
        public string Code { get; set; } = "1";

        public string Name { get; set; } = "Основная группа НДС";

        [DefaultValue(0d)]
        public virtual decimal Vatvalue { get; set; }
    }

    /// <summary>
    /// Same members as VAT but without the DefaultValue attribute.
    /// </summary>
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
        [DefaultValue(0)]
        public int StoreCode { get; set; }

        [DefaultValue(0d)]
        public decimal ItemQuantity { get; set; }
    }

    /// <summary>
    /// Gives the class the XML type name StoreQuantity, matching the stock entries of good.
    /// </summary>
    [XmlTypeAttribute(TypeName = "StoreQuantity")]
    public class StoreQuantity2
    {
        public int StoreCode { get; set; }

        public decimal ItemQuantity { get; set; }
    }
}
