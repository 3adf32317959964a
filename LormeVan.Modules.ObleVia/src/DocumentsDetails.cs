/*
 * Models one bindable line of a document: a good, its quantity, a unit price and a percent
 * discount, from which it derives the line total and a multi-line summary text. The Quantity,
 * PriceOut and Discount setters raise change notifications for themselves and for TotalSpecial, so
 * a bound view can refresh the summary. PriceOut falls back to the linked Good's price until one
 * is assigned, so Good must be set before prices, totals or names are read.
 */
using LormeVan.BusinesLogic;
using System;
using System.ComponentModel;

namespace LormeVan.Modules.ObleVia
{
    public class DocumentsDetails : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public int ID { get; set; } = 0;
        public int DocumentID { get; set; }

        /// <summary>
        /// Derived from Good and 0 while Good is null; assigned values are discarded.
        /// </summary>
        public int GoodID { get => Good?.ID ?? 0; set { } }
        public string Note { get; set; } = "";

        public int AttributeID { get; set; } = 0;

        decimal _quantity = 1;
        public decimal Quantity
        {
            get => _quantity;
            set
            {
                if (_quantity != value)
                {
                    _quantity = value;
                    RaisePropertyChanged(nameof(Quantity));
                    RaisePropertyChanged(nameof(TotalSpecial));
                }
            }
        }

        #region PriceOut, Discount, Total
        /// <summary>
        /// Null means no override, so the getter reads Good.PriceOut instead.
        /// </summary>
        decimal? _priceOut = null;
        public decimal PriceOut
        {
            get => _priceOut ?? Good.PriceOut;
            set
            {
                // While no override is stored, any assignment is kept, even one equal to Good's
                // price, because null never equals a value.
                if (_priceOut != value)
                {
                    _priceOut = value;

                    RaisePropertyChanged(nameof(PriceOut));
                    RaisePropertyChanged(nameof(TotalSpecial));
                }
            }
        }

        public decimal VatOut { get; set; }

        decimal _discount = 0;
        public decimal Discount
        {
            get => _discount;
            set
            {
                if (_discount != value)
                {
                    _discount = value;
                    RaisePropertyChanged(nameof(Discount));
                    RaisePropertyChanged(nameof(TotalSpecial));
                }
            }
        }

        public decimal Total
        {
            get
            {
                // The discounted unit price is rounded before multiplying: price 99.99 at 15%
                // gives 84.9915, rounded to 84.99, so quantity 2 yields 169.98.
                var PriceOut = Math.Round(this.PriceOut - (this.PriceOut * this.Discount / 100), 2, MidpointRounding.AwayFromZero);
                return Quantity * PriceOut;
            }
            // Assignments are ignored; the total is always computed.
            set
            {

            }
        }
        #endregion

        public Good_v3 Good { get; set; } = null;
        public string NameWithNote
        {
            get
            {
                // A note goes on a second line after a tag marker.
                if (string.IsNullOrWhiteSpace(Note)) return Good.DisplayName;

                return Good.DisplayName + "\n🏷 " + Note;
            }
        }

        public string TotalSpecial
        {
            get
            {
                // Returns an empty string only when quantity and price are both zero.
                if ((Quantity == 0) && (this.PriceOut == 0)) return string.Empty;

                var PriceOut = Math.Round(this.PriceOut - (this.PriceOut * this.Discount / 100), 2, MidpointRounding.AwayFromZero);
                var Total = Quantity * PriceOut;
                // With a discount, a percent line comes first; quantity has three decimals and
                // prices use the current culture's currency format.
                if (Discount != 0)
                    return string.Format("Скидка: {0:f0}%\n", Discount) +
                          string.Format("{0:f3} x {1:C2}\n", Quantity, PriceOut) +
                          string.Format("= {0:C2}", Total);
                else
                    return string.Format("{0:f3} x {1:C2}\n= {2:C2}", Quantity, PriceOut, Total);
            }
        }
    }
}
