/*
 * Builds a grid row that joins a registry 1 stock position (St1) with a matching local good (Good)
 * and the list of EgaisGood entries booked against it. Whenever Good is set, it supplies the ID,
 * code, names, unit and prices. Without it, the row falls back to a stored name, then to St1's
 * product, then to zero or empty values. Quantity and QuantityRegBase are totals over EgaisGood
 * rather than stored values. Most setters discard their value, so these columns act as read-only
 * views.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    public class QuantityR1 : ICloneable
    {
        private string fullName;
        public StockPositionType1 St1 { get; set; }
        public Good_v3 Good { get; set; }
        public int ID
        {
            get
            {
                if (this.Good != null)
                {
                    return this.Good.ID;
                }
                return 0;
            }
            set
            {
            }
        }
        public string Code
        {
            get
            {
                if (this.Good != null)
                {
                    return this.Good.Code;
                }
                return string.Empty;
            }
            set
            {
            }
        }
        /// <summary>
        /// FullName and ShortName share the fullName field, so setting either one changes what both
        /// return; the stored text is used only while Good is null, and is ignored if it is empty
        /// or whitespace.
        /// </summary>
        public string FullName
        {
            get
            {
                if (this.Good == null)
                {
                    if (string.IsNullOrWhiteSpace(this.fullName))
                    {
                        if (this.St1 != null)
                        {
                            return this.St1.Product.FullName;
                        }
                        return string.Empty;
                    }
                    return this.fullName;
                }
                return this.Good.DisplayName;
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
                if (this.Good == null)
                {
                    if (string.IsNullOrWhiteSpace(this.fullName))
                    {
                        if (this.St1 != null)
                        {
                            return this.St1.Product.ShortName;
                        }
                        return string.Empty;
                    }
                    return this.fullName;
                }
                return this.Good.DisplayName;
            }
            set
            {
                this.fullName = value;
            }
        }
        /// <summary>
        /// Without Good, a Packed product is counted in pieces and any other unit type in
        /// decalitres; with neither Good nor St1, the unit defaults to pieces.
        /// </summary>
        public string Measure
        {
            get
            {
                if (this.Good == null)
                {
                    if (this.St1 != null)
                    {
                        if (this.St1.Product.UnitType == WbUnitType1.Packed)
                        {
                            return "шт";
                        }
                        return "дал";
                    }
                    return "шт";
                }
                return this.Good.MeasureMain;
            }
            set
            {                
            }
        }
        public decimal CurPriceIN
        {
            get
            {
                if (this.Good != null)
                {
                    return this.Good.PriceIn;
                }
                return 0;
            }
            set
            {
                
            }
        }
        public decimal PriceOut
        {
            get
            {
                if (this.Good != null)
                {
                    return this.Good.PriceOut;
                }
                return 0;
            }
            set
            {

            }
        }
        /// <summary>
        /// Adds up Quantity over all EgaisGood entries, so entries of 2 and 3 give 5; an empty list
        /// gives 0, and a missing list also returns 0.
        /// </summary>
        public decimal Quantity
        {
            get
            {
                if (this.EgaisGood == null)
                {
                    return 0;
                }
                return this.EgaisGood.Sum(x => x.Quantity);
            }
            set
            {
            }
        }
        public decimal QuantityBase
        {
            get
            {
                if (this.Good != null)
                {
                    return this.Good.Quantity;
                }
                return 0;
            }
            set
            {
            }
        }
        /// <summary>
        /// Totals each entry's QuantityRegBase in the same way, so it follows whatever per-entry
        /// value EgaisGood provides.
        /// </summary>
        public decimal QuantityRegBase
        {
            get
            {
                if (this.EgaisGood == null)
                {
                    return 0;
                }
                return this.EgaisGood.Sum(x => x.QuantityRegBase);
            }
            set
            {
            }
        }
        /// <summary>
        /// Shallow copy: the clone shares St1, Good and the EgaisGood list with the original, so
        /// changing entries in that list changes both rows' totals.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        /// <summary>
        /// Same beer check as on FormsAB; it reads St1.Product directly, so St1 must be set.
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
                return result.Contains(this.St1.Product.ProductVCode);
            }            
        }

        public TeltaRexBindingList<EgaisGood> EgaisGood { get; set; }
    }
}
