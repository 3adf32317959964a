/*
 * Describes one product row that can come from either a registry 1 stock position (St1) or a
 * registry 2 shop position (St). Each derived property checks St1 first, falls back to St, and
 * returns an empty or zero value when neither is set. Registr defaults to R1 and is stored
 * separately, so it does not follow which source is filled. Prices, producer details and the base
 * quantities are plain stored values set by the caller. Alcohol code, names, volume, unit and
 * registered quantity are read from the positions. Clone gives a shallow copy.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    public class QuantityR1R2 : ICloneable
    {
        #region Fields
        private string fullName;
        private string _measure;
        #endregion
        #region Prop
        public StockPositionType1 St1 { get; set; }
        public ShopPositionType St { get; set; }
        public int ShipperID { get; set; }
        public string TTNNumber { get; set; }
        public int ID { get; set; }        
        public string AlkoCode
        {
            get
            {
                if (this.St1 == null)
                {
                    if (this.St != null)
                    {
                        return this.St.Product.AlcCode;
                    }
                    return string.Empty;
                }
                return this.St1.Product.AlcCode;
            }
            set
            {
            }
        }        
        /// <summary>
        /// A stored non-blank fullName overrides both positions; only FullName uses it, while
        /// ShortName always reads the positions and drops assigned values.
        /// </summary>
        public string FullName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.fullName))
                {
                    if (this.St1 == null)
                    {
                        if (this.St != null)
                        {
                            return this.St.Product.FullName;
                        }
                        return string.Empty;
                    }
                    return this.St1.Product.FullName;
                }
                return this.fullName;
            }
            set
            {
                this.fullName = value;
            }
        }
        public string ShortName
        {
            get
            {
                if (this.St1 == null)
                {
                    if (this.St != null)
                    {
                        return this.St.Product.ShortName;
                    }
                    return string.Empty;
                }
                return this.St1.Product.ShortName;
            }
            set
            {
            }
        }
        public string Code { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to R1 for every new row and changes only by assignment, even when the row is
        /// built from St.
        /// </summary>
        public string Registr { get; set; } = "R1";
        /// <summary>
        /// Form A and Form B IDs exist only on St1, so rows built from St show empty text in both
        /// columns.
        /// </summary>
        public string FormaA
        {
            get
            {
                if (this.St1 == null)
                {
                    return string.Empty;
                }
                return this.St1.InformF1RegId;
            }
            set
            {
            }
        }
        public string FormaB
        {
            get
            {
                if (this.St1 == null)
                {
                    return string.Empty;
                }
                return this.St1.InformF2RegId;
            }
            set
            {
            }
        }
        /// <summary>
        /// Comes from St1's product when set, otherwise from St's product, otherwise empty text;
        /// IsBeer relies on this order.
        /// </summary>
        public string ProductVCode
        {
            get
            {
                if (this.St1 == null)
                {
                    if (this.St != null)
                    {
                        return this.St?.Product.ProductVCode;
                    }
                    return string.Empty;
                }
                return this.St1.Product.ProductVCode;
            }
            set
            {
            }
        }
        public decimal Capacity
        {
            get
            {
                if (this.St1 == null)
                {
                    if (this.St != null)
                    {
                        return this.St.Product.Capacity;
                    }
                    return 0;
                }
                return this.St1.Product.Capacity;
            }
            set
            {
            }
        }
        /// <summary>
        /// With no position at all, the unit type defaults to Packed, which matches the pieces unit
        /// that Measure gives in that case.
        /// </summary>
        public WbUnitType1 WbUnitType1
        {
            get
            {
                if (this.St1 == null)
                {
                    if (this.St != null)
                    {
                        return this.St.Product.UnitType;
                    }
                    return WbUnitType1.Packed;
                }
                return this.St1.Product.UnitType;
            }
            set
            {
            }
        }
        public decimal AlcVolume
        {
            get
            {
                if (this.St1 == null)
                {
                    if (this.St != null)
                    {
                        return this.St.Product.AlcVolume;
                    }
                    return 0;
                }
                return this.St1.Product.AlcVolume;
            }
            set
            {
            }
        }
        /// <summary>
        /// A non-null assigned unit wins over the derived one, so assigning null restores the
        /// derived unit. The derivation differs by source: for St1, only Unpacked gives decalitres
        /// and any other type gives pieces, while for St, only Packed gives pieces and any other
        /// type gives decalitres.
        /// </summary>
        public string Measure
        {
            get
            {
                if (_measure != null)
                {
                    return _measure;
                }
                else
                {
                    if (this.St1 == null)
                    {
                        if (this.St != null)
                        {
                            if (this.St.Product.UnitType == WbUnitType1.Packed)
                            {
                                return "шт";
                            }
                            return "дал";
                        }
                        return "шт";
                    }
                    else
                    {
                        if (this.St1.Product.UnitType == WbUnitType1.Unpacked)
                        {
                            return "дал";
                        }
                        return "шт";
                    }
                }
            }
            set
            {
                _measure = value;
            }
        }
        public decimal TTNPriceIN { get; set; }
        public decimal CurPriceIN { get; set; }
        public decimal PriceOut { get; set; }
        public OrgInfo_v2 ProducerOrg { get; set; }
        public int ProducerID { get; set; }
        public string ProducerFullName { get; set; }
        public string ProducerShortName { get; set; }
        public string ProducerINN { get; set; }
        public string ProducerKPP { get; set; }
        public string ProducerClientRegID { get; set; }
        public string ProducerDescription { get; set; }
        public string ProducerRegionCode { get; set; }
        public string ProducerCountry { get; set; }
        /// <summary>
        /// Takes the quantity from St1, else from St, with no empty fallback: at least one of them
        /// must be set before this is read.
        /// </summary>
        public decimal QuantityReg
        {
            get
            {
                if (this.St1 == null)
                {
                    return this.St.Quantity;
                }
                return this.St1.Quantity;
            }
            set
            {
            }
        }
        /// <summary>
        /// QuantityBase and QuantityRegBase are stored as given, unlike the computed totals on
        /// QuantityR1 and QuantityR2.
        /// </summary>
        public decimal QuantityBase { get; set; }
        public decimal QuantityRegBase { get; set; }
        /// <summary>
        /// Excise marks for the row; the list is shared with any clone.
        /// </summary>
        public List<string> Excise { get; set; }
        public decimal QuantityExcise { get; set; }
        #endregion
        /// <summary>
        /// MemberwiseClone copies references, so a clone shares St1, St, ProducerOrg and the Excise
        /// list with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        /// <summary>
        /// Checks ProductVCode against the integer text of every CodeAP_Beer value; going through
        /// that property lets it work for both St1 and St rows without reading either position
        /// directly.
        /// </summary>
        public bool IsBeer
        {
            get
            {
                List<string> result = new List<string>();
                foreach (var empValue in Enum.GetValues(typeof(CodeAP_Beer)))
                {
                    result.Add(((int)empValue).ToString());
                }
                return result.Contains(this.ProductVCode);
            }
            
        }
    }
}
