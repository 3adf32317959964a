using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// One line of a document. Setters raise PropertyChanged so bound grids refresh, but only for
    /// properties with a backing field. The auto-properties and computed ones do not notify.
    /// </summary>
    [Serializable]
    public partial class Operation : System.ComponentModel.INotifyPropertyChanged, ICloneable
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // ID документа.
        public int ID { get; set; }

        // товар.
        private Good_v3 good;
        /// <summary>
        /// Never returns null: the first read creates an empty Good_v3. After that, Code and
        /// MinQuantity always go through Good, and order writes use Good.ID and Good.AttributeID. A
        /// line loaded from the database carries only GoodID and AttributeID, and its Good.ID stays
        /// 0 until it is set.
        /// </summary>
        public Good_v3 Good
        {
            get
            {
                if (good == null)
                    good = new Good_v3();
                return good;
            }
            set
            {
                good = value;
            }
        }
                

        /// <summary>
        /// ID товара
        /// </summary>
        private int goodID;
        public int GoodID
        {
            get
            {
                return goodID;
            }
            set
            {
                goodID = value;
                RaisePropertyChanged("GoodID");
            }
        }

        /// <summary>
        /// Reads the field, not the Good property, so it does not create a Good; a line with no
        /// good counts as type 1.
        /// </summary>
        public int TypeID
        {
            get
            {
                if (good == null)
                    return 1;
                return good.TypeID;
            }
        }
        /// <summary>
        /// Falls back to 1 when either the good or its property data is missing.
        /// </summary>
        public int TypeGoodFPID
        {
            get
            {
                if (good == null)
                    return 1;
                if (good.Property == null)
                    return 1;

                return good.Property.GoodFPID;
            }
        }

        // ID атрибута (характеристики) товара.
        private int attributeID;
        public int AttributeID
        {
            get
            {
                return attributeID;
            }
            set
            {
                attributeID = value;
                RaisePropertyChanged("AttributeID");
            }
        }
        
        /// <summary>
        /// ID группы товаров
        /// </summary>
        public int GroupID { get; set; }

        // Наименование атрибута (характеристики) товара, например, размер обуви.
        private string attributeValue;
        public string AttributeValue
        {
            get
            {
                return attributeValue;
            }
            set
            {
                attributeValue = value;
                RaisePropertyChanged("AttributeValue");
            }
        }

        /// <summary>
        /// Изменить дату срока годности продукции.
        /// </summary>
        private DateTime expirationDate;
        public DateTime ExpirationDate
        {
            get
            {
                return expirationDate;
            }
            set
            {
                expirationDate = value;
                RaisePropertyChanged("ExpirationDate");
            }
        }
  
        /// <summary>
        /// Код товара.
        /// </summary>
        public string Code
        {
            get
            {
                return Good == null ? string.Empty : Good.Code;
            }
        }

        /// <summary>
        /// Штрихкод.
        /// </summary>
        public string Barcode { get; set; }
        /// <summary>
        /// Наименование товара.
        /// </summary>
        private string displayName;
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
                RaisePropertyChanged("DisplayName");
            }
        }

        /// <summary>
        /// Короткое наименование товара.
        /// </summary>
        private string printName;
        public string PrintName
        {
            get
            {
                return printName;
            }
            set
            {
                printName = value;
                RaisePropertyChanged("PrintName");
            }
        }
               
        /// <summary>
        /// Единица измерения товара.
        /// </summary>
        public string Measure { get; set; }
        
        /// <summary>
        /// Минимальное значение, которое может указывать пользователь в вводимом документе.
        /// </summary>
        public decimal MinQuantity
        {
            get
            {
                return Good == null ? decimal.Zero : Good.MinQuantity;
            }
        }

        /// <summary>
        /// Количество товара.
        /// </summary>
        private decimal quantity;
        public decimal Quantity
        {
            get
            {
                return quantity;
            }
            set
            {
                quantity = value;
                RaisePropertyChanged("Quantity");
            }
        }

        /// <summary>
        /// Количество выбыло со склада.
        /// </summary>
        public decimal RealQuantity { get; set; }
        
        /// <summary>
        /// НДС учетной цены реализации = наличие в цене.
        /// </summary>
        public decimal VatIn { get; set; }

        /// <summary>
        /// Учетная цена товара.
        /// </summary>
        private decimal priceIn;
        public decimal PriceIn
        {
            get
            {
                return priceIn;
            }
            set
            {
                priceIn = value;
                RaisePropertyChanged("PriceIn");
            }
        }

        /// <summary>
        /// последняя учетная цена товара.
        /// </summary>
        public decimal GoodLastPriceIn { get; set; }

        /// <summary>
        /// цена реализации товара.
        /// </summary>
        private decimal priceOut;
        public decimal PriceOut
        {
            get
            {
                return priceOut;
            }
            set
            {
                priceOut = value;
                RaisePropertyChanged("PriceOut");
            }
        }

        /// <summary>
        /// цена реализации товара.
        /// </summary>
        public decimal PriceOutNotEdit { get; set; }

        /// <summary>
        /// скидка на товар.
        /// </summary>
        private decimal discount;
        public decimal Discount
        {
            get
            {
                return discount;
            }
            set
            {
                discount = value;
                RaisePropertyChanged("Discount");
            }
        }
        /// <summary>
        ///  НДС в документе продажи.
        /// </summary>
        public decimal VatOut { get; set; }

        /// <summary>
        /// код группы НДС для реализации.
        /// </summary>
        public string VatGroupCode { get; set; }
        
        /// <summary>
        /// процент НДС.
        /// </summary>
        public decimal VatValue { get; set; }

        // ID валюты
        private int currencyID = 1;
        /// <summary>
        /// ID валюты
        /// </summary>
        public int CurrencyID
        {
            get
            {
                return currencyID;
            }
            set
            {
                currencyID = value;
                RaisePropertyChanged("CurrencyID");
            }
        }

        // Наименование валюты.
        private string currencyName;
        public string CurrencyName
        {
            get
            {
                return currencyName;
            }
            set
            {
                currencyName = value;
                RaisePropertyChanged("CurrencyName");
            }
        }

        // Курс валюты.
        private decimal currencyValue;
        public decimal CurrencyValue
        {
            get
            {
                return currencyValue;
            }
            set
            {
                currencyValue = value;
                RaisePropertyChanged("CurrencyValue");
            }
        }

        // Примечание.
        private string note = string.Empty;
        public string Note
        {
            get
            {
                return note;
            }
            set
            {
                note = value;
                RaisePropertyChanged("Note");
            }
        }

        /// <summary>
        /// Контрагент.
        /// </summary>
        public Partner_v2 Partner { get; set; }

        /// <summary>
        /// Маркировка товара.
        /// </summary>
        public List<ItemMark> Marks { get; set; }
        /// <summary>
        /// One marking code of a good. An Operation holding Marks is saved as one row per code, and
        /// its Quantity equals the number of codes.
        /// </summary>
        public class MarksGood
    	{
            /// <summary>
            /// ID товара.
            /// </summary>
            public int GoodID { get; set; }
            
            /// <summary>
            /// Марка товара.
            /// </summary>
            public string Mark { get; set; }

            public EMarkCodeType MarkCodeType { get; set; } = EMarkCodeType.None;
        }

        //////////////////////////////////////////////////////////////////
        /// 
        /// Расчётные значения позаиции документа.
        /// 
        //////////////////////////////////////////////////////////////////

        /// <summary>
        /// наценка на товар в процентах.
        /// </summary>
        public decimal GoodMargin { get; set; }

        /// <summary>
        /// сумма НДС с другой стоимостью
        /// </summary>
        public decimal GoodAnotherTotal { get; set; }

        /// <summary>
        /// сумма НДС.
        /// </summary>
        public decimal GoodVatTotal { get; set; }

        /// <summary>
        /// полная сумма по позиции.
        /// </summary>
        private decimal goodTotal;
        public decimal GoodTotal
        {
            get
            {
                return goodTotal;
            }
            set
            {
                goodTotal = value;
                RaisePropertyChanged("GoodTotal");
            }
        }

        /// <summary>
        /// Shallow copy: Good, Partner and the Marks list are shared with the original line. Event
        /// subscribers on PropertyChanged are copied too.
        /// </summary>
        public object Clone()
        {
            Operation op = (Operation)MemberwiseClone();
            return op;
        }
    }
}
