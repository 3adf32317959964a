/*
 * Describes grid rows for a stock position that carries Form A and Form B registration IDs, plus
 * the excise marks attached to it. FormsAB reads the quantity and both form IDs from St1, and
 * falls back to zero or empty text when St1 is not set. Their setters discard any value, so edits
 * made through binding are lost and St1 stays the only source. ExcisesR1 pairs one excise mark
 * with a numeric status and turns that number into display text.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    public class FormsAB
    {
        public StockPositionType1 St1 { get; set; }

        public bool isMeasureLiter { get; set; }        
        public int ShipperID { get; set; }
        public string TTNNumber { get; set; }
        public decimal TTNPriceIN { get; set; }
        public decimal Quantity
        {
            get
            {
                if (this.St1 == null)
                {
                    return 0;
                }
                return this.St1.Quantity;
            }
            set
            {
            }
        }
        /// <summary>
        /// When isMeasureLiter is set, the position quantity is multiplied by 10, so 1.5 becomes
        /// 15; otherwise it is passed through unchanged.
        /// </summary>
        public decimal QuantityRegBase
        {
            get
            {
                if (this.isMeasureLiter)
                {
                    return this.Quantity * 10;
                }
                return this.Quantity;
            }
            set
            {
            }
        }
        public decimal QuantityExcise { get; set; }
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
        /// Collects every CodeAP_Beer value as its integer text and checks whether the product's
        /// ProductVCode is among them; St1 and its Product must be set, since there is no fallback
        /// here.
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
        public TeltaRexBindingList<ExcisesR1> Excises { get; set; }
        public string BottlingDate { get; set; }

    }
    public class ExcisesR1
    {
        public string Excise { get; set; }
        public int StatusInt { get; set; }
        /// <summary>
        /// A value with no matching case, such as an unlisted status number, is shown as the
        /// number's text; Open and OpenAndSell give the same label.
        /// </summary>
        public string Status
        {
            get
            {
                string result;
                switch ((EStatusExcise)this.StatusInt)
                {
                    case EStatusExcise.InInventory:
                        result = "На переучете";
                        break;
                    case EStatusExcise.FindOnIventory:
                        result = "Найдена при переучёте";
                        break;
                    case EStatusExcise.Open:
                        result = "Вскрыта (не списана)";
                        break;
                    case EStatusExcise.Sold:
                        result = "Продана/Списана";
                        break;
                    case EStatusExcise.OnBalance:
                        result = "На балансе";
                        break;
                    case EStatusExcise.OpenAndSell:
                        result = "Вскрыта (не списана)";
                        break;
                    default:
                        result = this.StatusInt.ToString();
                        break;
                }
                return result;
            }
        }
    }
}
