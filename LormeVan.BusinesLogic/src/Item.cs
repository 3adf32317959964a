namespace LormeVan.BusinesLogic
{
    #region usings

    using System;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Данные о части товара
    /// </summary>
    public class Item : ICloneable
    {
        #region Construction

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public Item()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="good">Инстанс товара</param>
        public Item(Good_v3 good)
        {
            this.Good = good;
        }

        #endregion

        #region Данные

        /// <summary>
        /// Ид позиции товара
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Empty when no good is attached, so grids can bind to this without a null check.
        /// </summary>
        public string Article { get => Good == null ? string.Empty : Good.Article; }

        /// <summary>
        /// Инстанс товара
        /// </summary>
        public Good_v3 Good { get; set; }

        /// <summary>
        /// Данные о маркируемом товаре
        /// </summary>
        public ItemMark Mark { get; set; }

        /// <summary>
        /// Пивной кран
        /// </summary>
        public BeerTap BeerTap { get; set; }

        /// <summary>
        /// Набор товаров
        /// </summary>
        public Set Set { get; set; }

        /// <summary>
        /// Абонемент
        /// </summary>
        public Subscription Subscription { get; set; }

        /// <summary>
        /// Цена
        /// </summary>
        public decimal PriceOut { get; set; }

        /// <summary>
        /// Количество товара
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Признак ручного редактирования количества
        /// </summary>
        public bool IsManualQuantity { get; set; }

        /// <summary>
        /// Размер скидки
        /// </summary>
        public decimal Discount { get; set; }

        /// <summary>
        /// Тип расчета стоимости цены (1 - штуки, 2 - минуты)
        /// </summary>
        private decimal ratio = 0;
        public decimal Ratio
        {
            get
            {
                // An unset or zero ratio reads back as 1, so a price times Ratio is never zero
                // just because the ratio was never set.
                if (ratio == 0)
                    return 1;
                return ratio;
            }
            set
            {
                ratio = value;
            }
        }

        /// <summary>
        /// Статус состояния заявки
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Замечание
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Атрибут товара
        /// </summary>
        public GoodAttribute_v3 Attribute { get; set; }

        /// <summary>
        /// Обозначение состояния флага блокировки расширенного списка в карточке уточнения
        /// </summary>
        public bool IsOpenDictionary { get; set; }

        /// <summary>
        /// Признак частичного отбора марок по документу
        /// </summary>
        public bool IsPartialMark { get; set; }

        /// <summary>
        /// Признак что этим товаром необходимо торговать с проверкой в ИСМП
        /// </summary>
        public bool IsRequiredMark => MarkProduction.IsRequiredMark(Good);

        /// <summary>
        /// Клон товара
        /// </summary>
        public object Clone()
        {
            // Shallow copy: Good, Mark, Set, Attribute and the Marks list are shared with the
            // original item.
            return (Item)MemberwiseClone();
        }

        public string SpecialName { get; set; } = string.Empty;

        public string Measure { get; set; } = string.Empty;

        public List<ItemMark> Marks { get; set; } = new List<ItemMark>();

        #endregion
    }

    /// <summary>
    /// Марка товара
    /// </summary>
    public class ItemMark
    {
        public int OrderDetailId { get; set; }

        public int GoodID { get; set; }

        public EMarkCodeType MarkCodeType { get; set; }

        public string Value { get; set; }

        public bool IsRecipe { get; set; }

        public string DocNumber { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public string ShortValue { get; set; }

        /// <summary>
        /// Данные об операторе (тег 2108)
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Status { get; set; }
        /// <summary>
        /// Данные о типе учитываемого товара (тег 2110)
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int Tag2110 { get; set; }

        /// <summary>
        /// Данные о проверки ЧЗ
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string StatusChZ { private get; set; }

        /// <summary>
        /// Данные о типе учитываемого товара (тег 1265)
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Tag1265 => string.IsNullOrWhiteSpace(DocNumber) ? StatusChZ : $"tm={(IsRecipe ? "VPR" : "VPT")}&dn={DocNumber}&dd={DocDate:yyMMdd}&{StatusChZ}";

        public decimal Quantity { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public long GTIN => MarkProduction.GetGTIN(Value, MarkCodeType);

        [Newtonsoft.Json.JsonIgnore]
        public string Serial => MarkProduction.GetSerial(Value, MarkCodeType);

        [Newtonsoft.Json.JsonIgnore]
        public string SafeMark => !string.IsNullOrWhiteSpace(ShortValue) ? ShortValue : Value;

        [Newtonsoft.Json.JsonIgnore]
        public string SafeMarkKI
        {
            get
            {
                // Cuts at the first group separator (0x1D); with no separator the whole code is
                // returned.
                var index = SafeMark.IndexOf('\u001d');
                return index < 0 ? SafeMark : SafeMark.Substring(0, index);
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        public bool IsCheckOISM
        {
            get
            {
                // Returns false for an empty code, for jewelry and fur codes, and for codes
                // exactly 150 or 68 characters long; every other code is checked.
                var safeMark = SafeMark;
                if (string.IsNullOrWhiteSpace(safeMark)) return false;

                switch (MarkCodeType)
                {
                    case EMarkCodeType.Jewelry:
                    case EMarkCodeType.Fur:
                        return false;
                }

                switch (safeMark.Length)
                {
                    case 150:
                    case 68:
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Defaults to the time the object is created, which is the date written into Tag1265.
        /// </summary>
        public DateTime DocDate { get; set; } = DateTime.Now;

        #region Construction

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ItemMark()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="goodId">ид товара</param>
        /// <param name="eMarkCodeType">вид сод</param>
        /// <param name="mark">метка</param>
        public ItemMark(int goodId, EMarkCodeType eMarkCodeType, string mark)
        {
            this.GoodID = goodId;
            this.MarkCodeType = eMarkCodeType;
            this.Value = mark;
        }

        public ItemMark(int goodId, string mark)
        {
            GoodID = goodId;
            Value = mark;
        }


        public ItemMark(string mark)
        {
            // A blank string leaves an empty mark: type, value and short value stay at their
            // defaults.
            if (string.IsNullOrWhiteSpace(mark)) return;


            // Type, full value and short value are all taken from the parsed result, not from the
            // raw input.
            var it = MarkProduction.ToMarkType(mark, out _);

            MarkCodeType = it.MarkCodeType;
            Value = it.Value;
            ShortValue = it.ShortValue;
        }

        #endregion
    }

    /// <summary>
    /// Произвольный объект
    /// </summary>
    public class ItemObject
    {
        #region Construction

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ItemObject()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="key">ключ позиции</param>
        /// <param name="data">Значение</param>
        public ItemObject(string key, object data)
        {
            this.Key = key;
            this.Data = data;
        }

        #endregion

        #region Данные

        /// <summary>
        /// Ключ
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Данные
        /// </summary>
        public object Data { get; set; }

        #endregion
    }
}
