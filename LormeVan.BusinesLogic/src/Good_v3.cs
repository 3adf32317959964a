/*
 * Holds one product (good) record together with everything the catalogue and till do with it:
 * looking it up in the shared TeltaRexData caches, resolving scanned or typed text into a sale
 * item, and saving it to SQL Server. The scalar columns live in a DictionaryStruct. BeginEdit,
 * CancelEdit and EndEdit copy that struct to snapshot and restore it, and Update later reads the
 * snapshot to decide about images and to log the old values. Add and Update write the Goods row
 * first and then its child rows (prices, properties, barcodes, analogs, modifiers, ingredients,
 * characteristics, alcohol data) inside one transaction, mirroring each write into the in-memory
 * caches. Prices resolve through TeltaRexData.PriceIndex, using a static price group that GetAll
 * sets. The private *Base methods hold the ADO.NET queries, and one Dapper query, that the public
 * wrappers call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Dapper;
using LormeVan.BusinesLogic.Goods;
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Transactions;
using System.IO;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using LormeVan.BusinesLogic.Components;
using LormeVan.Resources;

namespace LormeVan.BusinesLogic
{

    #region --- Класс Товара ---

    /// <summary>
    /// Товар.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public partial class Good_v3 : IDictionary_v2, ICloneable, INotifyPropertyChanged
    {

        #region --- Параметры класса ---

        /// <summary>
        /// Имя таблицы в базе данных.
        /// </summary>
        private const string TableName = "Goods";

        #endregion

        /// <summary>
        /// Raised only through RaisePropertyChanged; the property setters below assign the struct
        /// fields directly and do not raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region --- Закрытые переменные ---

        /// <summary>
        /// Цена товара не зависит от цен групп.
        /// </summary>
        public bool isOtherPrice;
        /// <summary>
        /// Приходная цена.
        /// </summary>
        private decimal priceIn;
        /// <summary>
        /// Продажная цена.
        /// </summary>
        private decimal? priceOut;
        /// <summary>
        /// Свойства.
        /// </summary>
        [Display(Name = "Свойства")]
        private GoodProperty_v3 property;

        /// <summary>
        /// Backing list for Prices. The Prices getter rebuilds and reassigns this field on every
        /// read, and Add and Update save from the field. It therefore stays null, and no prices are
        /// written, until Prices has been read at least once.
        /// </summary>
        private List<Price_v3> prices;
        /// <summary>
        /// Holds every column of the Goods row that the edit snapshot covers. Because it is a
        /// struct, one assignment copies all fields at once, which BeginEdit and CancelEdit rely
        /// on. The imageData array inside is still shared by reference between copies.
        /// </summary>
        struct DictionaryStruct
        {
            internal int id;
            internal string code;
            internal string article;
            internal string displayName;
            internal string printName;
            internal string description;
            internal string barcode;
            internal string barcodeWeight;
            internal string measureMain;
            internal string measureAdv;
            internal decimal ratio;
            internal bool isWeight;
            internal int vatGroupId;
            internal int typeId;
            internal int groupId;
            internal string tags;
            internal decimal margin;
            internal int status;
            internal byte[] imageData;
        }


        /// <summary>
        /// Live values behind the column properties from ID to ImageData; the constructor fills
        /// them with defaults for a new good.
        /// </summary>
        DictionaryStruct currentData;
        /// <summary>
        /// Snapshot taken by BeginEdit and restored by CancelEdit. After saving, Update compares
        /// the image against its imageData and writes its fields to the log as the pre-edit data.
        /// EndEdit resets it to default, and BackupImage overwrites only its imageData.
        /// </summary>
        DictionaryStruct backupData;


        /// <summary>
        /// True between BeginEdit and EndEdit or CancelEdit; while it is true, a second BeginEdit
        /// keeps the first snapshot instead of replacing it.
        /// </summary>
        bool inTxn = false;

        #endregion

        /// <summary>
        /// Database identity of the row. It is 0 for a good not yet inserted, and InsertBase sets
        /// it from SCOPE_IDENTITY. Property, Prices, RemoveImage and the image file names all
        /// branch on it being 0.
        /// </summary>
        public int ID
        {
            get { return currentData.id; }
            set { currentData.id = value; }
        }

        /// <summary>
        /// Код.
        /// </summary>
        [Display(Name = "Код")]
        public string Code
        {
            get { return currentData.code; }
            set { currentData.code = value; }
        }

        /// <summary>
        /// Read-only and computed from Code on every read, so it follows later changes to Code.
        /// </summary>
        public int CodeNumber
        {
            get { return ConvertString.ToInt(Code, true); }
        }

        /// <summary>
        /// Артикул.
        /// </summary>
        [Display(Name = "Артикул")]
        public string Article
        {
            get { return currentData.article; }
            set { currentData.article = value; }
        }

        /// <summary>
        /// Имя.
        /// </summary>
        [Display(Name = "Имя")]
        public virtual string DisplayName
        {
            get => currentData.displayName;
            set
            {
                // The old values are captured before the assignment because the print name follows
                // the display name only while the two were equal or the print name was blank.
                // Example: display and print both 'Milk', set 'Milk 1L' → both become 'Milk 1L'.
                // If print was 'MILK', it stays 'MILK'.
                var displayTemp = currentData.displayName;
                var printTemp = currentData.printName;
                currentData.displayName = value;
                if (displayTemp != printTemp && !string.IsNullOrWhiteSpace(printTemp)) return;
                currentData.printName = value;
            }
        }

        /// <summary>
        /// Имя для печати.
        /// </summary>
        [Display(Name = "Имя для печати")]
        public virtual string PrintName
        {
            get => currentData.printName;
            set => currentData.printName = value;
        }

        /// <summary>
        /// Описание.
        /// </summary>
        [Display(Name = "Описание")]
        public string Description
        {
            get { return currentData.description; }
            set { currentData.description = value; }
        }

        /// <summary>
        /// Штрихкод по умолчанию.
        /// </summary>
        [Display(Name = "Штрихкод")]
        public string Barcode
        {
            get { return currentData.barcode; }
            set { currentData.barcode = value; }
        }

        /// <summary>
        /// Весовой ШК
        /// </summary>
        [Display(Name = "Весовой штрихкод")]
        public string BarcodeWeight
        {
            get { return currentData.barcodeWeight; }
            set { currentData.barcodeWeight = value; }
        }

        /// <summary>
        /// Единица измерения.
        /// </summary>
        [Display(Name = "Основная единица измерения")]
        public virtual string MeasureMain
        {
            get { return currentData.measureMain; }
            set { currentData.measureMain = value; }
        }

        /// <summary>
        /// Единица измерения.
        /// </summary>
        [Display(Name = "Дополнительная единица измерения")]
        public string MeasureAdv
        {
            get { return currentData.measureAdv; }
            set { currentData.measureAdv = value; }
        }

        /// <summary>
        /// Коэффициент.
        /// </summary>
        [Display(Name = "Коэффициент")]
        public decimal Ratio
        {
            get { return currentData.ratio; }
            set { currentData.ratio = value; }
        }

        /// <summary>
        /// Дробная количество.
        /// </summary>
        [Display(Name = "Дробное количество")]
        public bool IsWeight
        {
            get { return currentData.isWeight; }
            set { currentData.isWeight = value; }
        }

        /// <summary>
        /// ID группы.
        /// </summary>
        [Display(Name = "ID группы НДС")]
        public int VatGroupID
        {
            get { return currentData.vatGroupId; }
            set { currentData.vatGroupId = value; }
        }

        /// <summary>
        /// Тип товара.
        /// </summary>
        [Display(Name = "ID типа товара")]
        public int TypeID
        {
            get { return currentData.typeId; }
            set { currentData.typeId = value; }
        }

        /// <summary>
        /// Группа товаров.
        /// </summary>
        [Display(Name = "Группа (ID)")]
        public int GroupID
        {
            get { return currentData.groupId; }
            set { currentData.groupId = value; }
        }

        /// <summary>
        /// Тэги.
        /// </summary>
        [Display(Name = "Теги")]
        public string Tags
        {
            get { return currentData.tags; }
            set { currentData.tags = value; }
        }

        /// <summary>
        /// Наценка.
        /// </summary>
        [Display(Name = "Наценка")]
        public decimal Margin
        {
            get { return currentData.margin; }
            set { currentData.margin = value; }
        }

        /// <summary>
        /// Cтатус.
        /// </summary>
        [Display(Name = "Статус")]
        public int Status
        {
            get { return currentData.status; }
            set { currentData.status = value; }
        }

        /// <summary>
        /// Изображение.
        /// </summary>
        [Display(Name = "Изображение")]
        public byte[] ImageData
        {
            get { return currentData.imageData; }
            set { currentData.imageData = value; }
        }

        /// <summary>
        /// ID рецепта.
        /// </summary>
        public int RecipeID { get; set; }

        /// <summary>
        /// Признак УТ.
        /// </summary>
        public bool IsService => false;

        /// <summary>
        /// Отмечена галочка.
        /// </summary>
        public bool IsChecked { get; set; }

        /// <summary>
        /// Фото в бд есть или нет.
        /// </summary>
        public bool IsImage { get; set; }

        /// <summary>
        /// Количество.
        /// </summary>
        [Display(Name = "Количество")]
        public decimal Quantity { get; set; }

        /// <summary>
        /// Минимальное количество на всех складах.
        /// </summary>
        [Display(Name = " Минимальное количество товара")]
        public decimal MinQuantity { get; set; }

        /// <summary>
        /// Приходная цена.
        /// Цена берется из таблицы цен данного товара (тип цены = 1)
        /// </summary>
        [Display(Name = "Приходная цена")]
        public decimal PriceIn
        {
            get
            {
                // With isOtherPrice set, the good's own stored purchase price wins over any
                // price-group value.
                if (isOtherPrice) return priceIn;

                // For a Recipe, the purchase price is looked up for the ingredient (ComponentID)
                // in price group 1, not for the recipe row itself. The stored priceIn is used when
                // the index has no entry.
                if (this is Recipe rec)
                {
                    if (TeltaRexData.PriceIndex.TryGetValue((rec.ComponentID, 1), out var compPrice))
                    {
                        return compPrice;
                    }

                    return priceIn;
                }

                // Otherwise the good's own entry for price group 1 is used; the stored priceIn is
                // only a fallback when PriceIndex has no such key.
                if (TeltaRexData.PriceIndex.TryGetValue((ID, 1), out var goodPrice))
                {
                    return goodPrice;
                }

                return priceIn;
            }
            set => priceIn = value;
        }

        /// <summary>
        /// Продажная цена в зависимости от ценовой группы.  
        /// </summary>
        [Display(Name = "Продажная цена в зависимости от ценовой группы")]
        public decimal PriceOut
        {
            get
            {
                // A good with its own prices returns its stored sale price, or 0 when none was
                // set.
                if (isOtherPrice)
                    return priceOut ?? default(decimal);

                // The group is the static priceGroupId set by GetAll (2 until GetAll runs), so
                // every instance reads the same group. TryGetValue leaves groupPrice at 0 for a
                // missing key, so a good with no price in that group reports 0 rather than
                // failing.
                TeltaRexData.PriceIndex.TryGetValue((ID, priceGroupId), out var groupPrice);
                return groupPrice;
            }
            // The setter only stores priceOut and does not touch PriceIndex, so while isOtherPrice
            // is false the getter ignores a value set here.
            set => priceOut = value;
        }

        /// <summary>
        /// Свойство.
        /// </summary>
        [XmlIgnore]
        public GoodProperty_v3 Property
        {
            get
            {
                // Created on first read: a new good (ID 0) gets an empty GoodProperty_v3, a saved
                // good one built from its ID. Once created it is kept even if ID changes later,
                // for example after InsertBase assigns the new ID.
                if (property == null)
                {
                    property = ID == 0 ? new GoodProperty_v3() : new GoodProperty_v3(ID);
                    return property;
                }

                return property;
            }
            set => property = value;
        }

        /// <summary>
        /// Цены.
        /// </summary>
        [Display(Name = "Цены")]
        public List<Price_v3> Prices
        {
            get
            {
                // Each read builds a new list and stores it in the prices field, replacing the
                // previous one. Edits made to a list returned earlier are therefore no longer what
                // Add or Update save once Prices has been read again.
                prices = new List<Price_v3>();

                // Only price groups with a non-zero Status get a row, in the order of
                // TeltaRexData.PriceGroups.
                foreach (var pg in TeltaRexData.PriceGroups.Where(pg => pg.Status != 0).ToList())
                {
                    // An unsaved good gets rows carrying only the group name and ID, with no price
                    // set.
                    if (ID == 0)
                    {
                        prices.Add(new Price_v3
                        {
                            Name = pg.Name,
                            PriceGroupID = pg.ID,
                        });
                    }
                    else
                    {
                        // For a saved good the current price is taken from the TeltaRexData.Prices
                        // cache, not the database. When the group has no price row, the entry is
                        // created without an ID or price.
                        var template = TeltaRexData.Prices.FirstOrDefault(p => p.GoodID == ID && p.PriceGroupID == pg.ID);
                        if (template == null)
                        {
                            prices.Add(new Price_v3
                            {
                                GoodID = ID,
                                Name = pg.Name,
                                PriceGroupID = pg.ID,
                            });
                        }
                        else
                        {
                            prices.Add(new Price_v3
                            {
                                ID = template.ID,
                                GoodID = ID,
                                Name = pg.Name,
                                PriceGroupID = pg.ID,
                                Price = template.Price,
                            });
                        }
                    }
                }

                return prices;
            }
        }

        /// <summary>
        /// Свойства в виде коллекции.
        /// </summary>
        [Display(Name = "Свойства (лист)")]
        [XmlIgnore]
        public List<GoodProperty_v3> Properties { get; set; }

        /// <summary>
        /// Штрихкода в виде коллекции.
        /// </summary>
        [Display(Name = "Штрихкода")]
        public List<GoodBarcode> Barcodes { get; set; }

        /// <summary>
        /// Аналоги в виде коллекции.
        /// </summary>
        [Display(Name = "Аналоги")]
        [XmlIgnore]
        public List<GoodAnalog> Analogs { get; set; }

        /// <summary>
        /// Модификаторы(для торговли).
        /// </summary>
        [Display(Name = "Модификаторы")]
        [XmlIgnore]
        public List<GoodModifier> Modifiers { get; set; }

        /// <summary>
        /// Характеристики(для торговли).
        /// </summary>
        [Display(Name = "Характеристики (лист)")]
        [XmlIgnore]
        public List<GoodAttribute_v3> Attributes { get; set; }

        /// <summary>
        /// Минимальные количества по объектам(для торговли).
        /// </summary>
        [Display(Name = "Минимальные количества по объектам")]
        public List<MinQuantity> MinQuantities { get; set; }

        /// <summary>
        /// Состав блюда (для производства).
        /// </summary>
        [Display(Name = "Ингредиенты")]
        public List<Recipe> Components { get; set; }

        /// <summary>
        /// Список алко свойств.
        /// </summary>
        [Display(Name = "Алко свойства")]
        [XmlIgnore]
        public List<GoodAlcohol> Alcohols { get; set; }

        /// <summary>
        /// Список отмеченных идентификоторов из менюграфа.
        /// </summary>
        [Display(Name = "Идентификатор из меню группы")]
        public List<int> MenuGroupID { get; set; } = new List<int>();

        /// <summary>
        /// НДС.
        /// </summary>
        [Display(Name = "НДС")]
        public VAT VAT { get; set; } = new VAT();


        /// <summary>
        /// Информация о рецепте. 
        /// </summary>
        [Display(Name = "Информация о рецепте")]
        public RecipeInfo RecipeInfo { get; set; } = new RecipeInfo();

        /// <summary>
        /// Название группы товара.
        /// </summary>
        [Display(Name = "Название группы")]
        public string GroupName
        {
            get
            {
                // Group 0 means no group, so no lookup is made; an ID missing from the GoodsGroups
                // cache also yields an empty string.
                if (GroupID == 0) return string.Empty;
                var tempDictionary = TeltaRexData.GoodsGroups.FirstOrDefault(g => g.ID == GroupID);
                return tempDictionary == null ? string.Empty : tempDictionary.Name;
            }
        }

        /// <summary>
        /// Признак весовой.
        /// </summary>
        public bool IsMeasureWeight
        {
            get
            {
                if (string.IsNullOrWhiteSpace(MeasureMain)) return false;
                // The unit is lowercased and dots at either end are trimmed before matching, so
                // 'Кг.' becomes 'кг' and counts as a weight unit; a blank unit never does.
                var mMain = MeasureMain.ToLower().Trim('.');
                return mMain == "кг" || mMain == "г" || mMain == "т"
                       || mMain == "грамм" || mMain == "килограмм" || mMain == "тонна";
            }
        }

        /// <summary>
        /// Код для весов
        /// </summary>
        public string CodeWeight
        {
            get
            {
                // BarcodeWeight is preferred; the main Barcode is used only when BarcodeWeight is
                // blank.
                var t = string.IsNullOrWhiteSpace(BarcodeWeight) ? Barcode : BarcodeWeight;
                // Only barcodes that Validations.IsWeightPrefix accepts carry a scale code; for
                // any other barcode the result is an empty string.
                if (!Validations.IsWeightPrefix(t)) return string.Empty;

                // Five characters from index 2 are parsed as a number and printed back, which
                // drops leading zeros: '00042' gives '42'. This is the five-digit block that
                // GetBarcodeWeight writes after the two-character prefix.
                return ConvertString.ToInt(ConvertString.SafeSubstring(t, 2, 5)).ToString();
            }
        }

        /// <summary>
        /// Начать редактирование (сохранить исходные данные).
        /// </summary>
        public void BeginEdit()
        {
            // Nested calls are ignored so that the snapshot from the first call survives.
            if (inTxn) return;
            // Only the clone's currentData is kept. As DictionaryStruct is a value type,
            // backupData does not follow later edits to currentData, except for the shared image
            // array. Lists, prices and Property are not part of the snapshot and are not restored
            // by CancelEdit.
            var good = (Good_v3)Clone();
            backupData = good.currentData;
            inTxn = true;
        }

        /// <summary>
        /// Отменить редактирование (восстановить исходные данные).
        /// </summary>
        public void CancelEdit()
        {
            if (!inTxn) return;
            // Puts the scalar fields back to their values at BeginEdit; without an open edit the
            // method does nothing.
            currentData = backupData;
            inTxn = false;
        }

        /// <summary>
        /// Завершить редактирование.
        /// </summary>
        public void EndEdit()
        {
            if (!inTxn) return;
            // The snapshot is cleared. An Update called after EndEdit therefore sees a null backup
            // image, so any non-null image is rewritten, and it logs default values as the
            // pre-edit data.
            backupData = new DictionaryStruct();
            inTxn = false;
        }

        #region --- Конструкторы класса ---

        /// <summary>
        /// Конструктор без параметров.
        /// </summary>
        public Good_v3()
        {
            // Defaults for a new good: ID 0 marks it unsaved, both units are 'шт.' with ratio 1,
            // type, group and status are all 1, and the VAT group depends on the configured
            // country. Margin is not listed and keeps the decimal default 0.
            currentData = new DictionaryStruct()
            {
                id = 0,
                code = string.Empty,
                article = string.Empty,
                displayName = string.Empty,
                printName = string.Empty,
                description = string.Empty,
                barcode = string.Empty,
                barcodeWeight = string.Empty,
                measureMain = "шт.",
                measureAdv = "шт.",
                ratio = 1,
                isWeight = true,
                vatGroupId = GetDefaultVat(),
                typeId = 1,
                groupId = 1,
                tags = string.Empty,
                status = 1,
                imageData = null
            };
        }

        #endregion

        #region --- Методы интерфейса IDictionary_v2 (только чтение) ---

        /// <summary>
        /// Переопределяем метод.
        /// </summary>
        /// <returns>Вернем имя.</returns>
        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Получить НДС по умолчанию.
        /// </summary>
        /// <returns>Мнемоника НДС.</returns>
        private int GetDefaultVat()
        {
            // Maps the configured country to a VAT group ID: Россия → 4, Казахстан → 3, any other
            // → 1. The constructor calls it, so each new instance reads
            // CurrentSettings_v2.Country.
            switch ((COUNTRY)CurrentSettings_v2.Country)
            {
                case COUNTRY.Россия: return 4;
                case COUNTRY.Казахстан: return 3;
                default: return 1;
            }
        }

        /// <summary>
        /// Wrapper around Get that returns false, with good set to null, when the ID is unknown.
        /// </summary>
        public static bool Get(int goodId, out Good_v3 good)
        {
            good = Get(goodId);
            return good != null;
        }

        public static Good_v3 Get(int goodId)
        {
            // The cache is checked first. Entries are never removed here, so a cached object stays
            // even after GetAll replaces TeltaRexData.Goods.
            if (TeltaRexData.GoodsCache.TryGetValue(goodId, out var good))
            {
                return good;
            }

            // On a cache miss the good is searched linearly in TeltaRexData.Goods. An ID that is
            // not found is not cached, so a later call searches again.
            good = TeltaRexData.Goods.FirstOrDefault(g => g.ID == goodId);
            if (good == null)
            {
                return null;
            }

            TeltaRexData.GoodsCache.Add(goodId, good);

            return good;
        }

        /// <summary>
        /// Получить уникальный номер первых 5 символов штрихкода весового товара.
        /// </summary>
        /// <returns>Уникальное число.</returns>
        public static int GetUniqueNumber_v2()
        {
            // A throwaway instance exists only to run the instance query. Its constructor also
            // reads the country setting for the VAT default.
            return new Good_v3().GetUniqueNumberBase_v2();
        }

        /// <summary>
        /// Получить уникальный номер первых 9 символов штрихкода не весового товара.
        /// </summary>
        /// <returns>Уникальное число.</returns>
        public static int GetUniqueNumber()
        {
            // Same pattern as GetUniqueNumber_v2; GetUniqueNumberBase explains how the number is
            // derived.
            return new Good_v3().GetUniqueNumberBase();
        }

        /// <summary>
        /// Получить уникальный номер первых 8 символов штрихкода гибкой характеристики
        /// </summary>
        /// <returns>Уникальное число.</returns>
        public static int GetUniqueNumberAttribute()
        {
            return new Good_v3().GetUniqueNumberAttributeBase();
        }


        /// <summary>
        /// Получить максимальный код.
        /// </summary>
        /// <returns>Строка, содержащая число.</returns>
        public string GetMaxCode()
        {
            // Passes group 0 to Dictionarу.GetMaxCodeBase_v2, the same call that GetMaxCodeSpecial
            // makes with its default argument.
            return Dictionarу.GetMaxCodeBase_v2(TableName, 0);
        }

        /// <summary>
        /// Получить максимальный код для группы.
        /// </summary>
        /// <returns>Строка, содержащая число.</returns>
        public string GetMaxCodeSpecial(int groupId = 0)
        {
            return Dictionarу.GetMaxCodeBase_v2(TableName, groupId);
        }

        /// <summary>
        /// Получить максимальный код для весового товара.
        /// </summary>
        /// <returns>Строка, содержащая число.</returns>
        public string GetMaxCodeIsWeight()
        {
            return GetMaxCodeIsWeightBase();
        }

        /// <summary>
        /// Resolves text typed or scanned at the till into an Item. The steps run in a fixed order
        /// and the first match wins: '=price' entry, marking or excise code, weight barcode, then
        /// exact Code, Article, Barcode (main, then extra barcodes) and DisplayName, and finally a
        /// substring search in property values when that setting is on. A result of true with
        /// IsOpenDictionary set and no Good means several goods matched, and the caller has to let
        /// the user pick one.
        /// </summary>
        public static bool Find(OperationData opData, out Item item, string textSearch)
        {
            // Collects the text to report; the finally block shows it when it is non-empty, on
            // whichever path the method leaves.
            var message = string.Empty;

            try
            {
                item = new Item();
                // An '=' followed by a number sells the active good with Code '1' at that price.
                // Example: '=150' gives PriceOut 150. A non-numeric rest such as '=abc' returns
                // false with no message, and a missing good with Code '1' returns false with a
                // message.
                if (textSearch.StartsWith("=") && textSearch.Length >= 2)
                {
                    textSearch = ConvertString.ChangeSeparator(textSearch);
                    if (!decimal.TryParse(textSearch.Substring(1), out var extPriceOut)) return false;
                    item.Good = TeltaRexData.Goods.FirstOrDefault(g => g.Code == "1" && g.Status != 0);
                    if (item.Good == null)
                    {
                        message = "Товар не найден.";
                        return false;
                    }

                    item.PriceOut = extPriceOut;
                    return true;
                }

                // Marking and excise codes come next. When FindExcise returns false, the search
                // continues with the same text, but any message it produced stays in message.
                if (FindExcise(opData, textSearch, item, out message))
                {
                    return true;
                }

                if (Validations.IsWeightPrefix(textSearch))
                {
                    // A weight barcode is matched on its first seven characters, the prefix plus
                    // the five-digit scale code. These must appear in a main Barcode followed by a
                    // fixed template character, or anywhere inside BarcodeWeight.
                    item.Good = TeltaRexData.Goods.FirstOrDefault(g => g.Status != 0 && (g.Barcode.Contains(textSearch.Substring(0, 7) + "\u0077")
                                                                                       || g.BarcodeWeight.Contains(textSearch.Substring(0, 7) ?? "")));
                    if (item.Good != null)
                    {
                        // The weight digits run from index 7 up to, but not including, the last
                        // character. Example: a 13-character scan gives weight = 5, so characters
                        // 7 to 11 are parsed and the final digit is skipped. If parsing fails,
                        // weightDecimal stays 0 and that is what GlobalCommon.GetWeightQuantity
                        // receives.
                        var weight = textSearch.Length - 8;
                        decimal.TryParse(textSearch.Substring(7, weight), out var weightDecimal);
                        item.Quantity = GlobalCommon.GetWeightQuantity(item.Good, weightDecimal);
                        item.IsManualQuantity = true;
                        return true;
                    }
                }

                // The names are searched in this order. The Code, Article and Barcode branches
                // each either return or continue, so the DisplayName lookup at the end of the loop
                // body runs only on the DisplayName pass.
                var tempSearchBy = new[] { "Code", "Article", "Barcode", "DisplayName" };

                foreach (var name in tempSearchBy)
                {
                    if (name == "Code")
                    {
                        // Exact, case-insensitive comparison over active goods (Status != 0). One
                        // match fills Good; several set IsOpenDictionary and return true without a
                        // Good. The Article branch below follows the same rule.
                        var dicResult = TeltaRexData.Goods.Where(g => g.Status != 0 && g.Code.ToUpper() == textSearch.ToUpper());
                        if (dicResult == null || dicResult.Count() == 0) continue;
                        if (dicResult.Count() > 1)
                        {
                            item.IsOpenDictionary = true;
                            return true;
                        }

                        item.Good = dicResult.FirstOrDefault();
                        return true;
                    }

                    if (name == "Article")
                    {
                        var dicResult = TeltaRexData.Goods.Where(g => g.Status != 0 && g.Article.ToUpper() == textSearch.ToUpper());
                        if (dicResult == null || dicResult.Count() == 0) continue;
                        if (dicResult.Count() > 1)
                        {
                            item.IsOpenDictionary = true;
                            return true;
                        }

                        item.Good = dicResult.FirstOrDefault();
                        return true;
                    }

                    if (name == "Barcode")
                    {
                        // The main Barcode is compared exactly and case-sensitively. Only when no
                        // active good has it are the extra barcodes in TeltaRexData.Barcodes
                        // searched, case-insensitively, and only those whose good is active count.
                        var dicResult = TeltaRexData.Goods.Where(g => g.Status != 0 && g.Barcode == textSearch);
                        var tempAttributeId = 0;
                        Good_v3 goodFind;
                        if (dicResult == null || dicResult.Count() == 0)
                        {
                            var dicBarcode = TeltaRexData.Barcodes.Where(b => b.Barcode.ToUpper() == textSearch.ToUpper()
                                                                            && TeltaRexData.Goods.Any(g => g.Status != 0 && g.ID == b.GoodID));
                            if (dicBarcode == null || dicBarcode.Count() == 0) continue;

                            // With FirstSelectGood on, several matches do not open the picker; the
                            // first match is taken.
                            if (dicBarcode.Count() > 1 && !CurrentSettings_v2.FirstSelectGood)
                            {
                                item.IsOpenDictionary = true;
                                return true;
                            }

                            var goodId = dicBarcode.FirstOrDefault().GoodID;
                            // A non-zero AttributeID means the barcode belongs to a
                            // characteristic; it is resolved after the good has been chosen.
                            tempAttributeId = dicBarcode.FirstOrDefault().AttributeID;
                            Get(goodId, out goodFind);
                            // An extra barcode carries its own ratio and unit. A ratio of 1
                            // becomes quantity 0, while a pack barcode with ratio 6 sets quantity
                            // 6. The barcode's measure is copied as well.
                            item.Quantity = dicBarcode.FirstOrDefault().Ratio;
                            item.Quantity = item.Quantity == 1 ? 0 : item.Quantity;
                            item.Measure = dicBarcode.FirstOrDefault().Measure;
                        }
                        else
                        {
                            if (dicResult.Count() > 1 && !CurrentSettings_v2.FirstSelectGood)
                            {
                                item.IsOpenDictionary = true;
                                return true;
                            }

                            goodFind = dicResult.FirstOrDefault();
                        }

                        // A good found with status 0 is logged and rejected rather than returned.
                        if (goodFind.Status == 0)
                        {
                            AppLogs.MessageLog("Найденный товар [" + goodFind.DisplayName + "] имеет статус скрытый. Выбор невозможен.",
                                ELogStatus.Information);
                            return false;
                        }

                        item.Good = goodFind;
                        if (tempAttributeId != 0)
                        {
                            // If the characteristic is not in TeltaRexData.Attributes the whole
                            // search fails, even though the good was found and already set on
                            // item.
                            var attribute = TeltaRexData.Attributes.FirstOrDefault(a => a.ID == tempAttributeId);
                            if (attribute == null) return false;
                            item.Attribute = attribute;
                        }

                        return true;
                    }

                    // Last pass: exact, case-insensitive match on DisplayName among active goods.
                    var dicResult1 = TeltaRexData.Goods.Where(g => g.Status != 0 && g.DisplayName.ToUpper() == textSearch.ToUpper());
                    if (dicResult1 != null && dicResult1.Count() != 0)
                    {
                        if (dicResult1.Count() > 1)
                        {
                            item.IsOpenDictionary = true;
                            return true;
                        }

                        item.Good = dicResult1.FirstOrDefault();
                        return true;
                    }
                }

                if (CurrentSettings_v2.SearchByProperties)
                {
                    // Runs only with SearchByProperties on. Any property value containing the text
                    // (case-insensitive substring) counts, limited to active goods. No match ends
                    // the search with the not-found text.
                    var dicResult = TeltaRexData.GoodProperties.Where(b => b.Value.ToUpper().Contains(textSearch.ToUpper())
                                                                         && TeltaRexData.Goods.Any(g => g.Status != 0 && g.ID == b.GoodID));
                    if (dicResult == null || dicResult.Count() == 0)
                    {
                        message = LormeVan.Resources.Lang.ТоварНеНайден;
                        return false;
                    }

                    if (dicResult.Count() > 1 && !CurrentSettings_v2.FirstSelectGood)
                    {
                        item.IsOpenDictionary = true;
                        return true;
                    }

                    // The first matching property decides the good, which is fetched through Get
                    // and so uses the cache.
                    var goodId = dicResult.FirstOrDefault().GoodID;
                    item.Good = Get(goodId);

                    return true;
                }

                // A message left by an earlier step, such as FindExcise, is kept; otherwise the
                // generic not-found text is used.
                message = string.IsNullOrWhiteSpace(message) ? LormeVan.Resources.Lang.ТоварНеНайден : message;
                return false;
            }
            finally
            {
                // Messages are shown only when an OperationData is given and MessageNotFindGood is
                // 1.
                if (!string.IsNullOrWhiteSpace(message) && opData != null)
                {
                    if (CurrentSettings_v2.MessageNotFindGood == 1) opData.SetResponse(message, 1);
                }
            }
        }

        /// <summary>
        /// Tries to read textSearch as a marking or excise code and, on success, fills item.Good
        /// and item.Mark. It returns false both when the text is not such a code and when the good
        /// is not found or the user declines. Only the second kind sets message, which Find then
        /// keeps.
        /// </summary>
        private static bool FindExcise(OperationData opData, string textSearch, Item item, out string message)
        {
            message = string.Empty;
            var check = (COUNTRY)CurrentSettings_v2.Country;
            // Marking codes apply only to countries whose COUNTRY value is 0, 1 or 2, or to
            // Узбекистан; for any other country the text is left to the ordinary search.
            if ((uint)check > 2 && check != COUNTRY.Узбекистан) return false;
            if (opData == null) return false;
            if (string.IsNullOrWhiteSpace(textSearch)) return false;
            // ToMarkType classifies the text and returns the GTIN through gtin. A code type of 0
            // means the text is not a mark, and the method stops without a message.
            var mark = MarkProduction.ToMarkType(textSearch, out var gtin);
            if ((int)mark.MarkCodeType == 0) return false;

            // From here on the normalised mark value replaces the raw text, including in messages,
            // in the duplicate check and in the stored ItemMark.
            textSearch = mark.Value;

            // A scan made while Caps Lock is on is rejected; the keyboard state is read through
            // WinForms at the moment of the call.
            if (Control.IsKeyLocked(Keys.CapsLock))
            {
                message = "Нажата клавиша CAPS LOCK. Считанная марка не корректна.";
                return false;
            }

            switch (mark.MarkCodeType)
            {
                case EMarkCodeType.Mark:
                case EMarkCodeType.MarkBox:
                case EMarkCodeType.Common:
                case EMarkCodeType.MarkShoes:
                case EMarkCodeType.MarkShoesFull:
                    // Marking codes resolve through their GTIN. The GTIN is checked first against
                    // the main Barcode of active goods, then against any extra barcode without a
                    // characteristic (AttributeID 0) that contains it, in which case the owning
                    // good must also be active.
                    item.Good = TeltaRexData.Goods.FirstOrDefault(x => x.Barcode == gtin.ToString() && x.Status != 0);
                    if (item.Good == null)
                    {
                        var barcode = TeltaRexData.Barcodes.FirstOrDefault(b => b.AttributeID == 0 && b.Barcode.Contains(gtin.ToString()));
                        if (barcode != null)
                        {
                            item.Good = TeltaRexData.Goods.FirstOrDefault(g => g.ID == barcode.GoodID && g.Status != 0);
                        }
                    }
                    break;
                case EMarkCodeType.Excise:
                    // Excise stamps map to a good through Excises.GetGoodIDByExcise, and the ID
                    // goes through Get, which returns null for an unknown ID.
                    var goodId = Excises.GetGoodIDByExcise(textSearch);
                    item.Good = Get(goodId);
                    break;
                case EMarkCodeType.ExciseOld:
                    // Old-style excise stamps carry an alcohol code that is looked up in
                    // TeltaRexData.Alcohols to find the good.
                    var tempValue = MarkProduction.GetAlcoholCode(textSearch);
                    var alcohol = TeltaRexData.Alcohols.FirstOrDefault(a => a.AlcoCode.Equals(tempValue));
                    item.Good = alcohol == null ? null : Get(alcohol.GoodID);
                    break;
                case EMarkCodeType.Jewelry:
                    break;
            }

            // A mark whose good is not found is logged as a warning and reported through message.
            if (item.Good == null)
            {
                message = "Товар с аккцизной маркой [" + textSearch + "] не найден в базе.";
                ApplicationLog.AddRecord(message, ELogStatus.Warning, "TeltaRex Commerce");
                return false;
            }

            // A mark already used in an operation needs confirmation. SetResponse asks the user; a
            // refusal makes the whole lookup fail, and an acceptance is logged.
            if (Excises.CheckExcise(textSearch))
            {
                if (!opData.SetResponse("Данная марка(акциз) уже участвовала в операциях. Желаете добавить в операцию?", 3))
                {
                    return false;
                }

                ApplicationLog.AddRecord("Пользователь подтвердил добавление марки " + textSearch + " в операцию.", ELogStatus.Warning, "TeltaRex Commerce");
            }

            // Weight goods get no mark attached unless SendMarkGoodWeightInFP is on, but they are
            // still returned as found.
            if (item.Good.IsMeasureWeight && !CurrentSettings_v2.SendMarkGoodWeightInFP)
            {
                return true;
            }

            // The ratio comes from the good's own extra barcode equal to the GTIN, when one
            // exists.
            var goodBarcode = TeltaRexData.Barcodes.FirstOrDefault(b => b.GoodID == item.Good.ID && b.AttributeID == 0 && b.Barcode.Equals(gtin.ToString()));
            if (goodBarcode != null)
            {
                item.Ratio = goodBarcode.Ratio;
            }

            // A box mark whose ratio is still 1 takes the good's Ratio instead; for example, a box
            // of 10 units then counts as 10.
            if (mark.MarkCodeType == EMarkCodeType.MarkBox && item.Ratio == 1)
            {
                item.Ratio = item.Good.Ratio;
            }

            item.Mark = new ItemMark(item.Good.ID, mark.MarkCodeType, textSearch) { ShortValue = mark.ShortValue };
            return true;
        }

        #endregion

        #region --- Методы интерфейса IDictionary_v2 (запись в БД) ---

        /// <summary>
        /// Копировать элемент в текущего пользователя.
        /// </summary>
        public void Copy()
        {
            // Code is cleared so that Add fills it from GetMaxCode, and Barcode is cleared as
            // well. ID is left unchanged by this method.
            Code = string.Empty;
            Barcode = string.Empty;

            if (TypeID == 4)
            {
                // For recipe goods (TypeID 4), the ingredient rows stored under this good's ID are
                // deep-cloned so the copy does not share them with the cache. Their ID, which
                // holds the owning good, is reset to 0, and Add later sets it to the new good's
                // ID.
                Components = Serializing_v2.GetDeepClone(TeltaRexData.Recipes.Where(r => r.ID == ID).ToList());
                foreach (var t in Components) t.ID = 0;
            }
        }

        public void CopySimple()
        {
            // The ingredients are read before ID is zeroed below, because recipe rows are found by
            // the current ID.
            if (TypeID == 4)
            {
                Components = Serializing_v2.GetDeepClone(TeltaRexData.Recipes.Where(r => r.ID == ID).ToList());
                foreach (var t in Components) t.ID = 0;
            }

            // Breaks every link to the source row. ID 0 makes it a new good, Properties null makes
            // Add skip property rows, a fresh Property replaces the loaded one, and ImageData null
            // makes Add generate a default image.
            ID = 0;
            Code = string.Empty;
            Barcode = string.Empty;
            Properties = null;
            Property = new GoodProperty_v3();
            ImageData = null;
        }

        /// <summary>
        /// Есть ли операции по данному товару или нет.
        /// </summary>
        /// <returns>Ид объекта.</returns>
        public bool IsExistOperations(int attributeId = 0)
        {
            // True when any operation references this good, restricted to the characteristic when
            // attributeId is non-zero. A database error also yields true.
            return GetGoodOperationBase(attributeId);
        }

        /// <summary>
        /// Получить все записи таблицы.
        /// </summary>
        /// <returns>Объект типа DataTable, содержит данные из таблицы.</returns>
        private static int priceGroupId = 2;

        /// <summary>
        /// Loads all goods into TeltaRexData.Goods. The price group is kept in a static field that
        /// PriceOut reads on every instance, so it also changes the prices shown for goods loaded
        /// earlier.
        /// </summary>
        public static bool GetAll(int priceGroupId, List<GoodStore> stores = null)
        {
            Good_v3.priceGroupId = priceGroupId;

            return GetAllBase(stores);
        }

        public bool GetHistoryPrices(out List<HistoryPrices> result, DateTime dateTimeStart, DateTime dateTimeEnd, int objectID,
            bool isDtStart, bool isDtEnd, int priceGroup)
        {
            // result is always created, so callers get an empty list rather than null when the
            // query fails or finds nothing; GetBalance does the same.
            result = new List<HistoryPrices>();
            return GetHistoryPricesBase(result, dateTimeStart, dateTimeEnd, objectID, isDtStart, isDtEnd, priceGroup);
        }

        public bool GetBalance(out List<GoodBalance> result, DateTime dateTimeStart, DateTime dateTimeEnd, int objectID, bool isDtStart, bool isDtEnd, string curObjectName, int operType)
        {
            result = new List<GoodBalance>();
            return GetBalanceBase(result, dateTimeStart, dateTimeEnd, objectID, isDtStart, isDtEnd, curObjectName, operType);
        }

        public decimal GetQuantityDate(DateTime dateTimeEnd, int objectId)
        {
            return GetQuantityDateBase(dateTimeEnd, objectId);
        }

        /// <summary>
        /// Заполнить таблицу ингредиентов
        /// </summary>
        public void FillComponents()
        {
            // Only recipe goods (TypeID 4) have ingredients; for any other type Components is left
            // as it is.
            if (TypeID != 4) return;

            // In recipe rows, ID holds the owning good and ComponentID the ingredient.
            var components = TeltaRexData.Recipes.Where(r => r.ID == ID);
            Components = new List<Recipe>();
            foreach (var component in components)
            {
                Get(component.ComponentID, out var good);
                // The ingredient good is turned into a Recipe by a JSON round trip. This copies
                // its serialised properties into a new object detached from the cache, after which
                // the recipe-specific fields are set from the row.
                var recipe = JsonConvert.DeserializeObject<Recipe>(JsonConvert.SerializeObject(good, Formatting.Indented));
                recipe.RecipeID = ID;
                recipe.ComponentID = component.ComponentID;
                recipe.Quantity = component.Quantity;

                Components.Add(recipe);
                // The recursion fills nested ingredients when the ingredient is itself a recipe,
                // using the ID copied over from the ingredient good.
                recipe.FillComponents();
            }
        }

        /// <summary>
        /// Sets only the snapshot's image. The next Update then sees ImageData at the same length
        /// and does not rewrite it.
        /// </summary>
        public void BackupImage()
        {
            backupData.imageData = ImageData;
        }

        /// <summary>
        /// Прочитать изображение по ключу.
        /// </summary>
        /// <param name="attributeId">Ключ записи.</param>
        /// <returns>Ключ записи.</returns>
        public Bitmap GetImage(int attributeId = 0)
        {
            try
            {
                // When PathDirectoryImages is set and the folder exists, images are kept as files
                // named '{ID}_{attributeId}.png'; good 15 without a characteristic uses
                // '15_0.png'. A blank setting, a missing folder or a missing file falls back to
                // the GoodsImages table.
                string imagePath = CurrentSettings_v2.ToSetting("PathDirectoryImages");
                if (string.IsNullOrWhiteSpace(imagePath))
                {
                    GetImageBase(out var bitmap, attributeId);
                    return bitmap;
                }

                var tempDir = new DirectoryInfo(imagePath);
                if (!tempDir.Exists)
                {
                    GetImageBase(out var bitmap, attributeId);
                    return bitmap;
                }

                var path = $"{imagePath}\\{ID}_{attributeId}.png";
                var file = new FileInfo(path);
                if (!file.Exists)
                {
                    GetImageBase(out var bitmap, attributeId);
                    return bitmap;
                }

                // The file is read fully into memory and decoded from a MemoryStream, so the file
                // handle is released when the using block ends and the Bitmap does not keep the
                // file open.
                using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    var blob = new byte[fileStream.Length];
                    fileStream.Read(blob, 0, blob.Length);
                    return (Bitmap)Image.FromStream(new MemoryStream(blob));
                }

            }
            catch (Exception ex)
            {
                // Any failure, including an unreadable file, returns null after logging.
                AppLogs.MessageLog(ex, "Method [Good_v3.ReadImage]");
                return null;
            }
        }
        public bool AddUpdateImage(int attributeId = 0, byte[] imageData = null)
        {
            // With no data given, the good's own ImageData is saved. Overload choice depends on
            // argument order: (int, byte[]) binds to this method, while (byte[], int) binds to the
            // private one below.
            imageData = imageData == null ? ImageData : imageData;
            return AddUpdateImage(imageData, attributeId);
        }

        /// <summary>
        /// Добавление или обновление изображения в БД.
        /// </summary>
        /// <param name="imageData">Данные изображения.</param>
        /// <param name="attributeId">Ключ характеристики.</param>
        /// <returns>False - при ошибке.</returns>
        private bool AddUpdateImage(byte[] imageData, int attributeId = 0, string fileName = "")
        {
            try
            {
                // No data to store counts as success.
                if (imageData == null) return true;
                string imagePath = CurrentSettings_v2.ToSetting("PathDirectoryImages");
                if (string.IsNullOrWhiteSpace(imagePath))
                {
                    return AddUpdateImageBase(imageData, attributeId, fileName);
                }

                var tempDir = new DirectoryInfo(imagePath);
                if (!tempDir.Exists)
                {
                    return AddUpdateImageBase(imageData, attributeId, fileName);
                }

                // With an image folder, the bytes are decoded and re-encoded as PNG under
                // '{ID}_{attributeId}.png', replacing any existing file. In that case the database
                // is not written and fileName is not used.
                var image = Image.FromStream(new MemoryStream(imageData));
                image.Save($"{imagePath}\\{ID}_{attributeId}.png", ImageFormat.Png);

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Удаление изображения.
        /// </summary>
        /// <param name="attributeId">Ид характеристики.</param>
        /// <returns>False - при ошибке.</returns>
        public bool RemoveImage(int attributeId = 0)
        {
            // An unsaved good has no image row, so the method reports failure.
            if (ID == 0) return false;
            // Only the GoodsImages row is deleted, and false also covers the case where no row
            // existed. A PNG in the image folder is not removed by this method.
            if (!RemoveImageBase(attributeId)) return false;

            if (attributeId != 0)
            {
                ApplicationLog.AddRecord($"Удалено изображение для характеристики с ID:[{attributeId}]",
                    ELogStatus.Information, "TeltaRex Commerce");
            }
            else
            {
                ApplicationLog.AddRecord($"Удалено изображение для товара с ID:[{ID}]",
                    ELogStatus.Information, "TeltaRex Commerce");
            }

            return true;
        }

        /// <summary>
        /// Метод добавляет новую запись в базу данных.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        public bool Add()
        {
            // DisplayName is lowercased and compared with the resource text Lang.ДжекВоробей; on a
            // match it is replaced by Lang.КапитанДжекВоробей.
            DisplayName = DisplayName.ToLower() == LormeVan.Resources.Lang.ДжекВоробей
                ? LormeVan.Resources.Lang.КапитанДжекВоробей
                : DisplayName;

            // A good without a picture gets one generated by GoodImage.GetDefaultImage from its
            // name, so Add(string) always receives image data when called through this overload.
            if (ImageData == null) ImageData = new GoodImage().GetDefaultImage(DisplayName);
            return Add(Lang.Справочник);
        }

        /// <summary>
        /// Метод добавляет новую запись в базу данных.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        public bool Add(string changedFrom)
        {
            // Saves a new good with all its child collections. The Goods row is inserted first
            // because every child row needs the ID it returns. Any failed step returns false
            // before txn.Complete, so the transaction is not completed. Entries already appended
            // to TeltaRexData lists during this call are not removed again here.
            using (var txn = TransactionBuilder.CreateReadUncommitted())
            {
                // A blank code is filled from GetMaxCode; a code that is set is kept as given.
                Code = string.IsNullOrWhiteSpace(Code) ? GetMaxCode() : Code;
                // Line breaks at either end of both names are removed.
                DisplayName = DisplayName.Trim('\n', '\r');
                PrintName = PrintName.Trim('\n', '\r');

                var tempVat = TeltaRexData.VATs.FirstOrDefault(v => v.ID == VatGroupID);
                // An unknown VatGroupID falls back to the first loaded VAT, and VatGroupID is
                // rewritten to match it.
                VAT = tempVat ?? TeltaRexData.VATs.FirstOrDefault();
                VatGroupID = VAT.ID;

                // InsertBase assigns ID, and everything below depends on it.
                if (!InsertBase()) return false;

                // A failed image save aborts the whole add.
                if (ImageData != null && ImageData.Length != 0)
                {
                    if (!AddUpdateImage())
                        return false;
                    IsImage = true;
                }

                // Prices are saved only if Prices has been read; see the prices field.
                if (prices != null)
                {
                    DataTable table = null;
                    OperationData editOpd = null;
                    // With PriceChangeOperation on, the prices are also recorded as a price-change
                    // document (operation type 101) under the next document number. Rows collect
                    // in table and are written once, after the loop.
                    if (CurrentSettings_v2.PriceChangeOperation)
                    {
                        editOpd = new OperationData
                        {
                            CurrentDoc = Operations.MaxDocNumber(0, 101),
                            TypeOperation = 101,
                            CurrentDocDate = DateTime.Now
                        };
                        new MethodsOperations().GetDataTableOperations(ref table);
                    }

                    // Every price, including 0, is passed to Price_v3.ChangePrice; only prices
                    // above 0 also add a document row.
                    foreach (var temp in prices)
                    {
                        // Ценообразование
                        if (temp.Price > 0)
                        {
                            // Each document row records a change from an old price of 0 to the new
                            // price for that group.
                            var addRowOperationPrice = new OperationPriceChange(ID)
                            {
                                PriceGroupId = temp.PriceGroupID,
                                OldPrice = 0,
                                NewPrice = temp.Price,
                            };
                            if (CurrentSettings_v2.PriceChangeOperation)
                                OperationPriceChange.Add(table, editOpd, addRowOperationPrice, string.Empty);
                        }

                        // Змена цены
                        Price_v3.ChangePrice(ID, temp.Price, temp.PriceGroupID, -1, temp.Name);
                    }

                    if (CurrentSettings_v2.PriceChangeOperation)
                        Operations.NewOperation(table);
                }

                if (Properties != null)
                {
                    foreach (var temp in Properties)
                    {
                        // Each property row is stamped with the new ID. The switch fills Value
                        // from the Property object only when it differs from its default: GoodFPID
                        // 1, TaxSystem 6, AntiqueWhite button, Verdana 8.25 font, black font
                        // colour, and Organization and Partner 0. Otherwise the row is saved with
                        // the Value it already had.
                        temp.GoodID = ID;
                        switch ((EPropertyType)temp.TypeID)
                        {
                            case EPropertyType.GoodType:
                                temp.Value = Property.GoodType;
                                break;
                            case EPropertyType.GoodFPID:
                                if (Property.GoodFPID != 1)
                                    temp.Value = Property.GoodFPID.ToString();
                                break;
                            case EPropertyType.NotPrintGood:
                                if (Property.NotPrintGood)
                                    temp.Value = Property.NotPrintGood.ToString();
                                break;
                            case EPropertyType.TaxSystem:
                                if (Property.TaxSystem != 6)
                                    temp.Value = Property.TaxSystem.ToString();
                                break;
                            case EPropertyType.ButtonColor:
                                if (Property.ButtonColor != Color.AntiqueWhite) temp.Value = Property.ButtonColor.ToArgb().ToString();
                                break;
                            case EPropertyType.ButtonFont:
                                // Fonts are compared as FontConverter strings against regular
                                // Verdana 8.25pt with charset 204, so only a different font is
                                // stored.
                                var fontText = new FontConverter().ConvertToString(Property.ButtonFont);
                                var fontDefault = new FontConverter().ConvertToString(new Font("Verdana", 8.25F, FontStyle.Regular,
                                                                                      GraphicsUnit.Point, ((byte)(204))));
                                if (fontText != fontDefault) temp.Value = fontText;
                                break;
                            case EPropertyType.ButtonFontColor:
                                if (Property.ButtonFontColor != Color.Black) temp.Value = Property.ButtonFontColor.ToArgb().ToString();
                                break;
                            case EPropertyType.Organization:
                                if (Property.Organization != 0)
                                    temp.Value = Property.Organization.ToString();
                                break;
                            case EPropertyType.AttachFile:
                                temp.Value = Property.AttachFile;
                                break;
                            case EPropertyType.GUID:
                                // GUID works the other way round: the row's value is copied into
                                // Property.
                                Property.GUID = temp.Value;
                                break;
                            case EPropertyType.Partner:
                                if (Property.PartnerId != 0)
                                    temp.Value = Property.PartnerId.ToString();
                                break;
                            case EPropertyType.RatePrepayment:
                                // For RatePrepayment, Template and AskAge, false means the row is
                                // skipped entirely: continue moves to the next property without
                                // saving it.
                                if (Property.RatePrepayment)
                                    temp.Value = Property.RatePrepayment.ToString();
                                else continue;
                                break;
                            case EPropertyType.Template:
                                if (Property.Template)
                                    temp.Value = Property.Template.ToString();
                                else continue;
                                break;
                            case EPropertyType.AskAge:
                                if (Property.AskAge)
                                    temp.Value = Property.AskAge.ToString();
                                else continue;
                                break;
                            case EPropertyType.CodeUnique:
                                temp.Value = Property.CodeUnique;
                                break;
                        }

                        // The row joins the cache only after its Add succeeded.
                        if (!temp.Add()) return false;
                        TeltaRexData.GoodProperties.Add(temp);
                    }
                }

                if (Barcodes != null)
                {
                    foreach (var temp in Barcodes)
                    {
                        // Blank extra barcodes are dropped.
                        if (string.IsNullOrWhiteSpace(temp.Barcode)) continue;
                        temp.GoodID = ID;
                        if (!temp.Add()) return false;
                        TeltaRexData.Barcodes.Add(temp);
                    }
                }

                if (Analogs != null)
                {
                    foreach (var temp in Analogs)
                    {
                        if (temp.AnalogID == 0) continue;
                        temp.GoodID = ID;
                        if (!temp.Add()) return false;

                        // An analog link is stored in both directions, the given link and its
                        // mirror, and both go into the cache. Adding analog 7 to good 3 writes 3→7
                        // and 7→3.
                        var newTemp = new GoodAnalog(temp.AnalogID, temp.GoodID);
                        if (!newTemp.Add(temp.AnalogID, temp.GoodID)) return false;

                        TeltaRexData.Analogs.Add(temp);
                        TeltaRexData.Analogs.Add(newTemp);
                    }
                }

                if (Modifiers != null)
                {
                    foreach (var temp in Modifiers)
                    {
                        if (temp.ModifierID == 0) continue;
                        temp.GoodID = ID;
                        if (!temp.Add()) return false;

                        TeltaRexData.Modifiers.Add(temp);
                    }
                }

                if (Components != null)
                {
                    foreach (var temp in Components)
                    {
                        // Rows without an ingredient are skipped; saved rows take the new good's
                        // ID as their owner.
                        if (temp.ComponentID == 0) continue;
                        temp.ID = ID;
                        if (!temp.Add()) return false;

                        TeltaRexData.Recipes.Add(temp);
                    }
                }

                // RecipeID is always set, but recipe info is written only for recipe goods.
                RecipeInfo.RecipeID = ID;
                if (TypeID == 4 && !RecipeInfo.AddUpdate()) return false;

                if (Attributes != null)
                {
                    foreach (var temp in Attributes)
                    {
                        temp.GoodID = ID;
                        // Characteristics are added under the new good. Each characteristic's
                        // image is stored under its own ID, and a failed image save does not stop
                        // the add.
                        if (!temp.Add("Справочник")) return false;
                        if (temp.ImageData != null && temp.ImageData.Length != 0)
                            AddUpdateImage(temp.ID, temp.ImageData);

                        TeltaRexData.Attributes.Add(temp);
                    }
                }

                //Минимальные количества по объектам
                if (MinQuantities != null)
                {
                    // Minimum quantities are saved with AddUpdate and, unlike the other
                    // collections here, are not added to a cache.
                    foreach (var temp in MinQuantities)
                    {
                        temp.GoodID = ID;
                        if (!temp.AddUpdate()) return false;
                    }
                }

                //Алко свойства
                if (Alcohols != null)
                {
                    foreach (var temp in Alcohols)
                    {
                        temp.GoodID = ID;
                        if (!temp.Add())
                            return false;

                        TeltaRexData.Alcohols.Add(temp);
                    }

                }

                // Reached only when every step above succeeded.
                txn.Complete();
            }

            // The good enters the shared list only after the transaction block, so a failed add
            // leaves it out of TeltaRexData.Goods.
            TeltaRexData.Goods.Add(this);

            ApplicationLog.AddRecord(string.Format(LormeVan.Resources.Lang.СозданТоварCIDКодИмя, changedFrom, ID, Code, DisplayName),
                            ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// Метод обновляет запись в базе данных.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        public bool Update()
        {
            return Update(Lang.Справочник);
        }

        /// <summary>
        /// Метод обновляет запись в базе данных.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        public bool Update(string changedFrom)
        {
            // Saves an edited good. The row itself is written first, then each child collection is
            // reconciled with the cache: entries that are gone are removed, changed ones updated
            // and new ones added. A collection left null is not touched. As in Add, an early false
            // skips txn.Complete. backupData must still hold the pre-edit values, so call this
            // before EndEdit, for the image check and the change log to be correct.
            using (var txn = TransactionBuilder.CreateReadUncommitted())
            {
                DisplayName = DisplayName.Trim('\n', '\r');
                PrintName = PrintName.Trim('\n', '\r');

                var tempVat = TeltaRexData.VATs.FirstOrDefault(v => v.ID == VatGroupID);
                // Same VAT fallback as Add.
                VAT = tempVat ?? TeltaRexData.VATs.FirstOrDefault();
                VatGroupID = VAT.ID;

                if (!UpdateBase()) return false;

                //Добавление или обновление изображения.
                if (ImageData != null)
                {
                    // A new image is detected by byte length only: it is saved when there was no
                    // image before or the length changed. A replacement image of exactly the same
                    // length is not written.
                    if (backupData.imageData == null || backupData.imageData.Length != ImageData.Length)
                    {
                        if (!AddUpdateImage())
                            return false;

                        ApplicationLog.AddRecord(
                            string.Format(LormeVan.Resources.Lang.ОбновленоДобавленоИзображениеДляТовараID, DisplayName, ID),
                            ELogStatus.Information, "TeltaRex Commerce");

                        IsImage = true;
                    }
                }

                //Ценообразование
                if (prices != null)
                {
                    // With PriceChangeOperation on, changed prices are collected into one
                    // price-change operation saved after the loop; otherwise opHelper is null and
                    // only the prices themselves change.
                    var opHelper = CurrentSettings_v2.PriceChangeOperation ? new OperationHelper().Init(ECodeOperationType.PriceChange) : null;

                    foreach (var temp in prices)
                    {
                        var result = TeltaRexData.Prices.FirstOrDefault(p => p.GoodID == ID && p.PriceGroupID == temp.PriceGroupID);
                        // The old price comes from the cache, and a missing row counts as 0.
                        // Example: cached 100, new 120 → one operation row 100→120 and a
                        // ChangePrice call; 100→100 does nothing.
                        var price = result == null ? 0 : result.Price;
                        if (price != temp.Price)
                        {
                            // The note ends with 'ЦГ:' and the group ID, which is the pattern
                            // GetHistoryPricesBase extracts from operation notes.
                            opHelper?.AddRowPriceChange(new Operation { Good = this }, temp.PriceGroupID, price, temp.Price, null, $"Из товара, ЦГ:{temp.PriceGroupID}");
                            Price_v3.ChangePrice(ID, temp.Price, temp.PriceGroupID, -1, "");
                        }
                    }

                    opHelper?.Save();
                }

                if (Properties != null)
                {
                    foreach (var temp in Properties)
                    {
                        // Only properties that already have a cached row for this good and type
                        // are processed; entries in Properties without such a row are not inserted
                        // by Update.
                        var result = TeltaRexData.GoodProperties.FirstOrDefault(p => p.GoodID == ID && p.TypeID == temp.TypeID);
                        if (result != null)
                        {
                            temp.GoodID = ID;
                            switch ((EPropertyType)temp.TypeID)
                            {
                                case EPropertyType.GoodType:
                                    // Each case skips the row (continue) when the stored and
                                    // current values are equal, or when the stored value is blank
                                    // and the current one is the default; otherwise Value is taken
                                    // from Property. Because && binds tighter than ||, each
                                    // condition reads (blank and default) or equal.
                                    if ((string.IsNullOrWhiteSpace(result.Value) && string.IsNullOrWhiteSpace(Property.GoodType))
                                        || result.Value == Property.GoodType) continue;
                                    temp.Value = Property.GoodType;
                                    break;
                                case EPropertyType.GoodFPID:
                                    if (string.IsNullOrWhiteSpace(result.Value) && Property.GoodFPID == 1 ||
                                        result.Value == Property.GoodFPID.ToString())
                                        continue;
                                    temp.Value = Property.GoodFPID.ToString();
                                    break;
                                case EPropertyType.NotPrintGood:
                                    if (string.IsNullOrWhiteSpace(result.Value) && !Property.NotPrintGood) continue;
                                    if (result.Value == Property.NotPrintGood.ToString()) continue;
                                    temp.Value = Property.NotPrintGood.ToString();
                                    break;
                                case EPropertyType.TaxSystem:
                                    if (string.IsNullOrWhiteSpace(result.Value) && Property.TaxSystem == 6 || result.Value == Property.TaxSystem.ToString()) continue;
                                    temp.Value = Property.TaxSystem.ToString();
                                    break;
                                case EPropertyType.ButtonColor:
                                    if (string.IsNullOrWhiteSpace(result.Value) && Property.ButtonColor == Color.AntiqueWhite
                                        || result.Value == Property.ButtonColor.ToArgb().ToString()) continue;
                                    temp.Value = Property.ButtonColor.ToArgb().ToString();
                                    break;
                                case EPropertyType.ButtonFont:
                                    var fontText = new FontConverter().ConvertToString(Property.ButtonFont);
                                    var fontDefault = new FontConverter().ConvertToString(new Font("Verdana", 8.25F, FontStyle.Regular,
                                        GraphicsUnit.Point, ((byte)(204))));
                                    if (string.IsNullOrWhiteSpace(result.Value) && fontText == fontDefault || result.Value == fontText) continue;
                                    temp.Value = fontText;
                                    break;
                                case EPropertyType.ButtonFontColor:
                                    if (string.IsNullOrWhiteSpace(result.Value) && Property.ButtonFontColor == Color.Black
                                        || result.Value == Property.ButtonFontColor.ToArgb().ToString()) continue;
                                    temp.Value = Property.ButtonFontColor.ToArgb().ToString();
                                    break;
                                case EPropertyType.Organization:
                                    if (string.IsNullOrWhiteSpace(result.Value) && Property.Organization == 0 ||
                                        result.Value == Property.Organization.ToString())
                                        continue;
                                    temp.Value = Property.Organization.ToString();
                                    break;
                                case EPropertyType.AttachFile:
                                    if (string.IsNullOrWhiteSpace(result.Value) && string.IsNullOrWhiteSpace(Property.AttachFile) ||
                                        result.Value == Property.AttachFile.ToString())
                                        continue;
                                    temp.Value = Property.AttachFile;
                                    break;
                                case EPropertyType.GUID:
                                    // GUID and CodeUnique compare the row's own Value with the
                                    // stored one and copy it into Property, the reverse of the
                                    // other cases.
                                    if (string.IsNullOrWhiteSpace(result.Value) && string.IsNullOrWhiteSpace(temp.Value) || result.Value == temp.Value)
                                        continue;
                                    Property.GUID = temp.Value;
                                    break;
                                case EPropertyType.Partner:
                                    if (string.IsNullOrWhiteSpace(result.Value) && Property.PartnerId == 0 || result.Value == Property.PartnerId.ToString()) continue;
                                    temp.Value = Property.PartnerId.ToString();
                                    break;
                                case EPropertyType.RatePrepayment:
                                    if (string.IsNullOrWhiteSpace(result.Value) && !Property.RatePrepayment) continue;
                                    if (result.Value == Property.RatePrepayment.ToString()) continue;
                                    temp.Value = Property.RatePrepayment.ToString();
                                    break;
                                case EPropertyType.Template:
                                    if (string.IsNullOrWhiteSpace(result.Value) && !Property.Template) continue;
                                    if (result.Value == Property.Template.ToString()) continue;
                                    temp.Value = Property.Template.ToString();
                                    break;
                                case EPropertyType.AskAge:
                                    if (string.IsNullOrWhiteSpace(result.Value) && !Property.AskAge) continue;
                                    if (result.Value == Property.AskAge.ToString()) continue;
                                    temp.Value = Property.AskAge.ToString();
                                    break;
                                case EPropertyType.CodeUnique:
                                    if (string.IsNullOrWhiteSpace(result.Value) && string.IsNullOrWhiteSpace(temp.Value) ||
                                        result.Value == temp.Value)
                                        continue;
                                    Property.CodeUnique = temp.Value;
                                    break;
                                // Any other property type is updated from the row's own Value when
                                // that Value differs from the stored one.
                                default:
                                    if (string.IsNullOrWhiteSpace(result.Value) && string.IsNullOrWhiteSpace(temp.Value) || result.Value == temp.Value) continue;
                                    break;
                            }

                            if (!temp.Update()) return false;
                            // After a successful update the old value is logged and the cached row
                            // takes the new value.
                            ApplicationLog.AddRecord(
                                $"Свойство до редакции [{result.TypeID}: {result.Value}] для товара [{DisplayName}(ID: {ID})]",
                                ELogStatus.Information, "TeltaRex Commerce");
                            result.Value = temp.Value;
                        }
                    }
                }

                if (Barcodes != null)
                {
                    // First pass: extra barcodes without a characteristic that are in the cache
                    // but no longer in Barcodes, matched by ID, are deleted from the database and
                    // from the cache.
                    foreach (var original in TeltaRexData.Barcodes.Where(b => b.GoodID == ID && b.AttributeID == 0).ToList())
                    {
                        var result = Barcodes.FirstOrDefault(b => b.ID == original.ID);
                        // ReSharper disable once InvertIf
                        if (result == null)
                        {
                            if (!original.Remove()) return false;
                            TeltaRexData.Barcodes.Remove(original);
                        }
                    }

                    // Second pass: a saved barcode cleared to blank is deleted; a new one (ID 0)
                    // is added unless blank; any other is updated, and its cached copy takes
                    // Barcode, Measure and Ratio.
                    foreach (var temp in Barcodes)
                    {
                        if (temp.ID > 0 && string.IsNullOrWhiteSpace(temp.Barcode))
                        {
                            if (!temp.Remove()) return false;

                            var dBarcode = TeltaRexData.Barcodes.FirstOrDefault(b => b.ID == temp.ID);
                            TeltaRexData.Barcodes.Remove(dBarcode);
                            continue;
                        }

                        if (temp.ID == 0)
                        {
                            if (!string.IsNullOrWhiteSpace(temp.Barcode))
                            {
                                temp.GoodID = ID;
                                if (!temp.Add()) return false;
                                TeltaRexData.Barcodes.Add(temp);
                            }

                            continue;
                        }

                        var result = TeltaRexData.Barcodes.FirstOrDefault(b => b.ID == temp.ID);
                        if (!temp.Update(result)) return false;
                        result.Barcode = temp.Barcode;
                        result.Measure = temp.Measure;
                        result.Ratio = temp.Ratio;
                    }
                }

                if (Analogs != null)
                {
                    foreach (var original in TeltaRexData.Analogs.Where(a => a.GoodID == ID).ToList())
                    {
                        var result = Analogs.FirstOrDefault(b => b.AnalogID == original.AnalogID);
                        if (result == null)
                        {
                            if (!original.Remove(original.GoodID, original.AnalogID)) return false;
                            // An analog removed from the list is deleted together with its mirror
                            // link in the opposite direction, if one exists.
                            var tempAnalog = TeltaRexData.Analogs.FirstOrDefault(a => a.GoodID == original.AnalogID && a.AnalogID == original.GoodID && a != original);
                            if (tempAnalog != null && !tempAnalog.Remove(tempAnalog.GoodID, tempAnalog.AnalogID)) return false;
                            TeltaRexData.Analogs.Remove(original);
                            if (tempAnalog != null) TeltaRexData.Analogs.Remove(tempAnalog);
                        }
                    }

                    foreach (var temp in Analogs)
                    {
                        // New analogs are recognised by GoodID 0 and saved in both directions, as
                        // in Add.
                        if (temp.GoodID == 0 && temp.AnalogID != 0)
                        {
                            temp.GoodID = ID;
                            if (!temp.Add()) return false;

                            var newTemp = new GoodAnalog(temp.AnalogID, temp.GoodID);
                            if (!newTemp.Add(temp.AnalogID, temp.GoodID)) return false;

                            TeltaRexData.Analogs.Add(temp);
                            TeltaRexData.Analogs.Add(newTemp);
                        }
                    }
                }

                if (Modifiers != null)
                {
                    foreach (var original in TeltaRexData.Modifiers.Where(a => a.GoodID == ID).ToList())
                    {
                        // Modifiers present in both lists are updated only when the quantity
                        // changed; those missing from the list are deleted.
                        var result = Modifiers.FirstOrDefault(b => b.ModifierID == original.ModifierID);
                        if (result != null)
                        {
                            if (original.Quantity != result.Quantity)
                            {
                                if (!result.Update()) return false;
                                original.Quantity = result.Quantity;
                            }
                        }
                        else
                        {
                            if (!original.Remove()) return false;
                            TeltaRexData.Modifiers.Remove(original);
                        }
                    }

                    foreach (var temp in Modifiers)
                    {
                        // GoodID 0 marks a modifier that has not been saved yet.
                        if (temp.GoodID == 0 && temp.ModifierID != 0)
                        {
                            temp.GoodID = ID;
                            if (!temp.Add()) return false;

                            TeltaRexData.Modifiers.Add(temp);
                        }
                    }
                }

                if (Components != null)
                {
                    // Ingredients are matched by ComponentID, because Recipe.ID holds the owning
                    // good rather than a row key.
                    var originalList = TeltaRexData.Recipes.Where(a => a.ID == ID).ToList();
                    foreach (var original in originalList)
                    {
                        var result = Components.FirstOrDefault(b => b.ComponentID == original.ComponentID);
                        if (result != null)
                        {
                            // An edited row with ID 0 gets the owner ID back, which also stops the
                            // next loop from adding it again.
                            if (result.ID == 0) result.ID = original.ID;
                            // The row is updated only when quantity, nutrition values or losses
                            // changed, and the cached row then takes the same values.
                            if (original.Quantity != result.Quantity || original.Fats != result.Fats || original.Calories != result.Calories
                                                                     || original.Carbohydrates != result.Carbohydrates
                                                                     || original.ColdLoss != result.ColdLoss
                                                                     || original.HotLoss != result.HotLoss
                                                                     || original.Proteins != result.Proteins)
                            {
                                if (!result.Update()) return false;
                                original.Quantity = result.Quantity;
                                original.Fats = result.Fats;
                                original.Calories = result.Calories;
                                original.Carbohydrates = result.Carbohydrates;
                                original.ColdLoss = result.ColdLoss;
                                original.HotLoss = result.HotLoss;
                                original.Proteins = result.Proteins;
                            }
                        }
                        else
                        {
                            if (!original.Remove()) return false;
                            TeltaRexData.Recipes.Remove(original);
                        }
                    }

                    foreach (var temp in Components)
                    {
                        if (temp.ID == 0 && temp.ComponentID != 0)
                        {
                            // A row with ID 0 is still skipped when its ingredient was already
                            // stored, so each ingredient appears once per recipe.
                            var result = originalList.Any(r => r.ComponentID == temp.ComponentID);
                            if (result) continue;

                            temp.ID = ID;
                            if (!temp.Add()) return false;

                            TeltaRexData.Recipes.Add(temp);
                        }
                    }

                    // Here recipe info is saved only when Components is not null, unlike in Add.
                    RecipeInfo.RecipeID = ID;
                    if (TypeID == 4 && !RecipeInfo.AddUpdate()) return false;
                }

                //Характеристики
                if (Attributes != null)
                {
                    foreach (var original in TeltaRexData.Attributes.Where(a => a.GoodID == ID).ToList())
                    {
                        // Characteristics matched by ID are always updated, without a change
                        // check. Their images are rewritten only when the byte length differs, the
                        // same rule as for the good's own image.
                        var result = Attributes.FirstOrDefault(b => b.ID == original.ID);
                        // ReSharper disable once InvertIf
                        if (result != null)
                        {
                            if (!result.Update()) return false;
                            original.Value = result.Value;
                            original.Measure = result.Measure;
                            original.Barcode = result.Barcode;
                            original.ExpirationDate = result.ExpirationDate;
                            original.Grouping = result.Grouping;

                            if (result.ImageData != null && (original.ImageData == null || original.ImageData.Length != result.ImageData.Length))
                            {
                                AddUpdateImage(result.ID, result.ImageData);
                            }
                        }
                        else
                        {
                            if (!original.Remove()) return false;
                            TeltaRexData.Attributes.Remove(original);
                        }
                    }

                    foreach (var temp in Attributes)
                    {
                        // ID 0 marks a new characteristic.
                        if (temp.ID == 0)
                        {
                            temp.GoodID = ID;
                            if (!temp.Add("Справочник")) return false;
                            if (temp.ImageData != null && temp.ImageData.Length != 0)
                                AddUpdateImage(temp.ID, temp.ImageData);

                            TeltaRexData.Attributes.Add(temp);
                        }
                    }
                }

                //Минимальные количества по объектам
                if (MinQuantities != null)
                {
                    foreach (var temp in MinQuantities)
                    {
                        temp.GoodID = ID;
                        if (!temp.AddUpdate()) return false;
                    }
                }

                //Алко свойства
                if (Alcohols != null)
                {
                    var alcoholsOriginList = TeltaRexData.Alcohols.Where(a => a.GoodID == ID).ToList();
                    foreach (var temp in alcoholsOriginList)
                    {
                        // Alcohol rows are matched by AlcoCode. A row that
                        // GlobalCommon.CompareObjects finds changed is updated and logged with old
                        // and new values; a row no longer listed is deleted.
                        var result = Alcohols.FirstOrDefault(b => b.AlcoCode == temp.AlcoCode);
                        if (result != null)
                        {
                            if (!GlobalCommon.CompareObjects(temp, result))
                            {
                                if (!result.Update())
                                    return false;

                                ApplicationLog.AddRecord(
                                    string.Format(LormeVan.Resources.Lang.ИзмененыДанныеАлкокодаДанныеДоИзменения,
                                        temp.CodeAP, result.CodeAP, temp.Capacity, temp.Volume, temp.Producer, temp.Importer),
                                    ELogStatus.Information, "TeltaRex Commerce");

                                temp.CodeAP = result.CodeAP;
                                temp.Capacity = result.Capacity;
                                temp.Volume = result.Volume;
                                temp.Producer = result.Producer;
                                temp.Importer = result.Importer;
                            }
                        }
                        else
                        {
                            if (!temp.Remove())
                                return false;
                            TeltaRexData.Alcohols.Remove(temp);
                        }
                    }

                    foreach (var temp in Alcohols)
                    {
                        // Only rows with GoodID 0 and a non-blank AlcoCode are added as new.
                        if (temp.GoodID != 0 || string.IsNullOrWhiteSpace(temp.AlcoCode)) continue;

                        temp.GoodID = ID;
                        if (!temp.Add())
                            return false;
                        TeltaRexData.Alcohols.Add(temp);

                    }
                }

                txn.Complete();
            }

            var sb = new System.Text.StringBuilder();
            sb.AppendLine(LormeVan.Resources.Lang.ДанныеДоРедакции);
            // The pre-edit snapshot is logged field by field through reflection over
            // DictionaryStruct, skipping imageData by case-insensitive name. This code follows the
            // transaction block, so it runs only when the update succeeded.
            foreach (var field in backupData.GetType().GetFields(
                BindingFlags.NonPublic |
                BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.Name.ToUpper() == nameof(backupData.imageData).ToUpper()) continue;

                sb.Append(field.Name);
                sb.Append(": \"");
                sb.Append(field.GetValue(backupData));
                sb.AppendLine("\"");
            }

            ApplicationLog.AddRecord(string.Format(LormeVan.Resources.Lang.РедакцияТовараID, changedFrom, ID, DisplayName),
                ELogStatus.Information, "TeltaRex Commerce");
            ApplicationLog.AddRecord(sb.ToString(),
                ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// Метод обновляет статус записи в базе данных.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        public bool UpdateStatus()
        {
            // A call without arguments binds to this overload, because C# prefers a candidate that
            // needs no default arguments.
            return Dictionarу.UpdateStatusBase_v2(TableName, ID, Status);
        }

        /// <summary>
        /// Passes a group and the isOneRecord flag through to Dictionarу.UpdateStatusBase_v2.
        /// </summary>
        public bool UpdateStatus(int groupId = 0, bool isOneRecord = true)
        {
            return Dictionarу.UpdateStatusBase_v2(TableName, ID, Status, groupId, isOneRecord);
        }

        /// <summary>
        /// Bulk operation that fills blank main barcodes from numeric codes; UpdateBarcodeMainBase
        /// shows how.
        /// </summary>
        public bool UpdateBarcodeMain(int groupId = 0)
        {
            return UpdateBarcodeMainBase(groupId);
        }

        /// <summary>
        /// groupId 0 applies the VAT group to every good in the table.
        /// </summary>
        public bool UpdateVatGroup(int vatGroupId, int groupId = 0)
        {
            return UpdateVatGroupBase(vatGroupId, groupId);
        }
        public bool UpdateGoodType(EGoodType eGoodType)
        {
            return UpdateGoodTypeBase(eGoodType);
        }


        /// <summary>
        /// isMeasureAdv selects the additional unit column instead of the main one; groupId 0
        /// updates all goods.
        /// </summary>
        public bool UpdateMeasure(string measure, int groupId = 0, bool isMeasureAdv = false)
        {
            return UpdateMeasureBase(measure, groupId, isMeasureAdv);
        }

        public bool UpdateRatio(decimal ratio, int groupId = 0)
        {
            return UpdateRatioBase(ratio, groupId);
        }

        /// <summary>
        /// Метод удаляет существующую запись из базы данных.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        public bool Remove()
        {
            // The delete succeeds only for goods not referenced by operations, by recipes as an
            // ingredient, or by order details; a database error produces the same warning.
            if (!RemoveBase())
            {
                AppLogs.MessageLog("Товар участвует в операциях или является ингредиентом рецепта удаление не возможно!", ELogStatus.Warning, true);
                return false;
            }

            // RemoveBase deleted only the Goods row; here the good's properties, barcodes and
            // prices are removed from the caches by GoodID.
            TeltaRexData.GoodProperties.RemoveAll(g => g.GoodID == ID);
            TeltaRexData.Barcodes.RemoveAll(g => g.GoodID == ID);
            TeltaRexData.Prices.RemoveAll(g => g.GoodID == ID);

            // The good is removed from both the filtered view and its OriginalList.
            TeltaRexData.Goods.Remove(this);
            TeltaRexData.Goods.OriginalList.Remove(this);
            ApplicationLog.AddRecord("Товар [" + DisplayName + "] удален!", ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// Метод копирует запись в соответствии с реализацией интерфейса ICloneable.
        /// </summary>
        /// <returns>Копию класса в виде объекта типа object.</returns>
        public object Clone()
        {
            // MemberwiseClone copies the struct fields by value but shares lists and arrays with
            // the source; only Property gets its own copy. Reading Property here first creates it
            // if it was not loaded yet.
            var good = (Good_v3)MemberwiseClone();
            good.Property = (GoodProperty_v3)Property.Clone();
            return good;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // Invokes the handlers only when at least one is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region --- Методы интерфейса IDictionary_v2 (Приватные) ---

        /// <summary>
        /// Reloads every good from the Goods table, then enriches the rows in memory with stock
        /// quantity, VAT object and minimum quantity. These steps chain deferred LINQ over the
        /// Dapper result and run when ToList builds the new list.
        /// </summary>
        private static bool GetAllBase(List<GoodStore> stores = null)
        {
            try
            {
                var query = new StringBuilder();
                // IsImage is selected as the number of image rows for the good, and a NULL
                // IsWeight is read as 1.
                query.AppendLine("SELECT G.[ID], G.[Code], G.[Article], G.[DisplayName], G.[PrintName], G.[Description], G.[Barcode], G.[BarcodeWeight]," +
                                 " G.[MeasureMain], G.[MeasureAdv], G.[Ratio], ISNULL(G.[IsWeight], 1) AS [IsWeight], G.[VatGroupID], G.[GroupID], [TypeID], [Status], [Tags], [Margin]," +
                                 " (SELECT COUNT(GI.GoodID) FROM [GoodsImages] GI WHERE G.[ID] = GI.GoodID) AS [IsImage]" +
                                 " FROM [Goods] G" +
                                 " ORDER BY G.[ID]");

                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Both lists are cleared before the query runs, so after a failed load they
                    // remain empty.
                    TeltaRexData.Goods.Clear();
                    TeltaRexData.Goods.OriginalList.Clear();
                    var goods = sqlConnection.Query<Good_v3>(query.ToString());

                    //Наличие
                    var tempStore = stores ?? (TeltaRexData.Store.Count > 0 ? TeltaRexData.Store : null);
                    if (tempStore != null)
                    {
                        // Stock comes from the given stores, or from TeltaRexData.Store when it
                        // has rows. A good without store rows sums nothing and gets 0. Example:
                        // rows of 3 and 2.5 give Quantity 5.5.
                        goods = goods.GroupJoin(tempStore, good => good.ID, store => store.GoodID, (good, storeJoined) =>
                        {
                            good.Quantity = storeJoined.Sum(s => s.Quantity);
                            return good;
                        });
                    }

                    if (TeltaRexData.VATs.Count > 0)
                    {
                        // Join is an inner join, so a good whose VatGroupID matches no loaded VAT
                        // is left out of the result. The step is skipped entirely while no VATs
                        // are loaded.
                        goods = goods.Join(TeltaRexData.VATs, good => good.VatGroupID, vat => vat.ID, (good, vat) =>
                        {
                            good.VAT = vat;
                            return good;
                        });
                    }

                    if (tempStore != null)
                    {
                        // Minimum quantities are read for the ObjectID of the first store row
                        // only, or for 0 when the store list is empty.
                        var storeID = tempStore.Any() ? tempStore.FirstOrDefault().ObjectID : 0;
                        LormeVan.BusinesLogic.MinQuantity.GetAllMinQuantities(out var minQuantities, storeID);
                        if (minQuantities != null)
                        {
                            goods = goods.GroupJoin(minQuantities, good => good.ID, minQuantity => minQuantity.GoodID, (good, minJoined) =>
                            {
                                // A good with no minimum-quantity row gets a minimum of 0.
                                good.MinQuantity = minJoined.FirstOrDefault()?.Quantity ?? 0;
                                return good;
                            });
                        }
                    }

                    // A new list object replaces the one cleared above; code still holding the old
                    // reference sees an empty list.
                    TeltaRexData.Goods = new FilteredBindingList<Good_v3>(goods.ToList());
                    return true;
                }

            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.GetAllBase]");
                return false;
            }
        }

        /// <summary>
        /// Получить максимальный код для весового товара.
        /// </summary>
        /// <returns>Строка, содержащая число.</returns>
        private string GetMaxCodeIsWeightBase()
        {
            var maxCode = "1";
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // Next code for weight goods: the highest purely numeric Code shorter than 10
                    // characters among goods whose Barcode contains 'w', plus 1. It is 1 when
                    // there are none or on error. Example: codes 5, 12 and 'A7' → 13.
                    var sqlQuery = "SELECT ISNULL(MAX(CAST([Code] AS INT)) + 1, 1) FROM [Goods] WHERE [Barcode] LIKE '%w%' AND IsNumeric([Code])=1 AND LEN([Code]) < " + 10 + " AND [Code] NOT LIKE '%[^0-9]%'";
                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        maxCode = sqlCommand.ExecuteScalar().ToString();
                        return maxCode;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.GetMaxCodeIsWeightBase]");
                return maxCode;
            }
        }

        public string GetBarcodeWeight()
        {
            var maxCode = GetBarcodeWeightBase();
            // Builds a weight barcode template from the weight prefix, the next free number padded
            // to five digits, and the fixed tail. A next number of 42 is written as 00042.
            return $"{CurrentSettings_v2.PrefixWeightMain}{maxCode:d5}ww.wwwc";
        }

        private void GetImageBase(out Bitmap goodImage, int attributeId)
        {
            goodImage = null;
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    var sqlCommand = new SqlCommand("SELECT [ImageData] FROM [GoodsImages] WHERE [GoodID]=@GoodID AND [AttributeID]=@AttributeID", sqlConnection);
                    sqlCommand.Parameters.AddWithValue("@GoodID", ID);
                    sqlCommand.Parameters.AddWithValue("@AttributeID", attributeId);
                    sqlCommand.CommandTimeout = 120;

                    //Преобразовавываем данные в объект типа byte[]
                    var blob = (byte[])sqlCommand.ExecuteScalar();

                    // No row gives a null result, and the image stays null. A stored NULL fails
                    // the cast, which is caught and logged, also leaving null. The MemoryStream is
                    // not disposed, because a Bitmap needs its source stream for as long as it
                    // lives.
                    if (blob == null) return;
                    var ms = new MemoryStream(blob);
                    goodImage = new Bitmap(ms);
                }
            }
            catch (Exception exMessage)
            {
                AppLogs.MessageLog(exMessage, "Method [Good_v3.GetImageBase]");
            }
        }

        private bool AddUpdateImageBase(byte[] imageData, int attributeId = 0, string fileName = "")
        {
            try
            {
                if (imageData == null)
                {
                    return true;
                }

                // ReSharper disable once AssignNullToNotNullAttribute
                fileName = string.IsNullOrWhiteSpace(fileName) ? Guid.NewGuid() + ".jpg" : fileName;

                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    SqlCommand sqlCommand = null;
                    var sqlQueryOne = "SELECT ID FROM [GoodsImages] WHERE [GoodID]=@GoodID AND [AttributeID]=@AttributeID";

                    using (var sqlCommandOne = new SqlCommand(sqlQueryOne, sqlConnection))
                    {
                        sqlCommandOne.Parameters.AddWithValue("@GoodID", ID);
                        sqlCommandOne.Parameters.AddWithValue("@AttributeID", attributeId);

                        // An existing row for this good and characteristic is updated; otherwise a
                        // new row is inserted. When no file name is given, a new GUID with '.jpg'
                        // is used.
                        if (sqlCommandOne.ExecuteScalar() != null)
                        {
                            var sqlQueryUpdate = "UPDATE [GoodsImages] SET [FileName]=@FileName, [ImageData]=@ImageData WHERE [GoodID]=@GoodID AND [AttributeID]=@AttributeID";
                            sqlCommand = new SqlCommand(sqlQueryUpdate, sqlConnection);
                            sqlCommand.Parameters.AddWithValue("@GoodID", ID);
                            sqlCommand.Parameters.AddWithValue("@FileName", fileName);
                            sqlCommand.Parameters.AddWithValue("@ImageData", imageData);
                            sqlCommand.Parameters.AddWithValue("@AttributeID", attributeId);
                        }
                        else
                        {
                            var sqlQueryInsert = "INSERT INTO [GoodsImages] ([GoodID], [AttributeID], [FileName], [ImageData]) VALUES (@GoodID, @AttributeID, @FileName, @ImageData)";
                            sqlCommand = new SqlCommand(sqlQueryInsert, sqlConnection);
                            sqlCommand.Parameters.AddWithValue("@GoodID", ID);
                            sqlCommand.Parameters.AddWithValue("@FileName", fileName);
                            sqlCommand.Parameters.AddWithValue("@ImageData", imageData);
                            sqlCommand.Parameters.AddWithValue("@AttributeID", attributeId);
                        }
                        sqlCommand.CommandTimeout = 120;
                        return sqlCommand.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.AddUpdateImageBase]");
                return false;
            }
        }

        private bool RemoveImageBase(int attributeId)
        {
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    var sqlQuery = "DELETE FROM [GoodsImages] WHERE [GoodID] = @GoodID AND [AttributeID] = @AttributeID";

                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@GoodID", ID);
                        sqlCommand.Parameters.AddWithValue("@AttributeID", attributeId);
                        return sqlCommand.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        private bool RemoveBase()
        {
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // All three guards use @GoodID, so the row is deleted only when the good
                    // appears in none of Operations, Recipes (as ComponentID) or OrdersDetails.
                    // Otherwise 0 rows are affected and the method returns false.
                    var sqlQuery = "DELETE FROM [Goods] WHERE [ID] = @GoodID AND [ID] NOT IN (SELECT DISTINCT [GoodID] FROM [Operations] WHERE [GoodID] = @GoodID) AND [ID] NOT IN (SELECT DISTINCT [ComponentID] FROM [Recipes] WHERE [ComponentID] = @GoodID) AND [ID] NOT IN (SELECT DISTINCT [GoodID] FROM [OrdersDetails] WHERE [GoodID] = @GoodID)";

                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@GoodID", ID);
                        return sqlCommand.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.RemoveBase]");
                return false;
            }
        }

        private bool GetGoodOperationBase(int attributeId)
        {
            try
            {
                var sqlQuery = "SELECT ISNULL(COUNT([GoodID]), 0) FROM [dbo].[Operations] WHERE [GoodID] = @GoodID";

                // The characteristic filter is added only for a non-zero attributeId, although the
                // parameter is supplied either way.
                if (attributeId != 0)
                {
                    sqlQuery += " AND [AttributeID] = @AttributeID";
                }

                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@GoodID", ID);
                        sqlCommand.Parameters.AddWithValue("@AttributeID", attributeId);
                        return (int)sqlCommand.ExecuteScalar() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.GetGoodOperationBase]");
                // An error counts as having operations.
                return true;
            }
        }

        private bool GetBalanceBase(List<GoodBalance> result, DateTime dateTimeStart, DateTime dateTimeEnd, int objectID, bool isDtStart, bool isDtEnd, string curObjectName, int operType)
        {
            try
            {
                var appXml = new StringBuilder();
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // Produces one row per day, operation type, document, price and discount.
                    // SumOp is the stored total when that is non-zero. Otherwise it is the
                    // discounted sale price times quantity, or for type 1 the purchase price times
                    // quantity. Example: price 100, discount 10 %, quantity 2 → (100 −
                    // 100/100·10)·2 = 180. QttyOp sums quantity·sign.
                    appXml.AppendLine("select  cast (createddatetime as date) as " +
                                      "DateOp, ot.id as OperType, ot.name as OpName, Docnumber, p.DisplayName as Partner, " +
                                      "case  when total = 0 and opertype <> 1 then  SUM(CAST(o.[PriceOut] - o.[PriceOut] / 100 * o.[Discount] AS DECIMAL(30, 2)) * CAST(o.[Quantity] AS DECIMAL(30, " +
                                      "3)))  when total = 0 and opertype = 1  then  SUM(CAST(o.[PriceIn]  AS DECIMAL(30, 2)) * CAST(o.[Quantity] AS DECIMAL(30, 3)))  when total <> 0  then  total else  " +
                                      "999999  end as SumOp, " +
                                      "case  when opertype<> 1  then[PriceOut]  when opertype = 1  then[PriceIn]  end as Price, " +
                                      "case  when opertype = 7  then  'CurObjectName -> ' +  (select displayname from objects  where id in (select objectid from operations  where opertype = 8 " +
                                      "and objectid" +
                                      " <> o.objectid and goodid = o.goodid and docnumber = o.docnumber and status = 1))  when opertype = 8  then  (select displayname from objects  " +
                                      "where id in (select" +
                                      " objectid from operations  where opertype = 7 and objectid <> o.objectid and goodid = o.goodid and docnumber = o.docnumber and status = 1)) " +
                                      "+' -> CurObjectName' " +
                                      "else  ''  end as ObjectTransfer," +
                                      "case when opertype<> 1then  'Продажная' when opertype = 1then  'Приходная' end as PriceName," +
                                      "CAST( o.[Discount] AS DECIMAL(30, 2) ) as Discount,sum(quantity * sign) as QttyOp " +
                                      "from operations o " +
                                      "left join operationstypes ot on ot.id = o.opertype " +
                                      "left join partners p on p.id = o.partnerid " +
                                      "where " +
                                      "goodid = @goodID " +
                                      "and objectid = @objectID " +
                                      "AND o.Status = 1 ");

                    if (isDtStart)
                        appXml.AppendLine(" and createddatetime >= @dateTimeStart");
                    if (isDtEnd)
                        appXml.AppendLine(" and createddatetime <= @dateTimeEnd");

                    // Operation type filter: a positive value other than 7 selects that type only,
                    // 7 selects both 7 and 8, and -1 excludes price changes (101). 0 or any other
                    // negative value adds no filter.
                    if (operType > 0 && operType != 7)
                    {
                        appXml.Append(" AND [OperType] = @operType ");
                    }

                    else if (operType == -1)
                    {
                        appXml.Append(" AND NOT [OperType] = 101 ");
                    }

                    else if (operType == 7)
                    {
                        appXml.Append(" AND [OperType] in (7,8) ");
                    }

                    appXml.AppendLine("group by cast (createddatetime as date), " +
                                      "ot.name, " +
                                      "docnumber, total, " +
                                      "objectid, " +
                                      "goodid, " +
                                      "opertype, " +
                                      "priceout, pricein, " +
                                      "o.discount ," +
                                      " createddatetime ," +
                                      " ot.id ," +
                                      " p.displayname ORDER BY createddatetime");

                    using (var sqlCommand = new SqlCommand(appXml.ToString(), sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@goodID", ID);
                        sqlCommand.Parameters.AddWithValue("@objectID", objectID);
                        sqlCommand.Parameters.AddWithValue("@dateTimeStart", dateTimeStart);
                        sqlCommand.Parameters.AddWithValue("@dateTimeEnd", dateTimeEnd);
                        sqlCommand.Parameters.AddWithValue("@operType", operType);

                        using (var sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            // No rows gives false with an empty result list.
                            if (!sqlDataReader.HasRows) return false;

                            while (sqlDataReader.Read())
                            {
                                // For types 7 and 8 the SQL returns the other object's name next
                                // to the literal 'CurObjectName', which is replaced here by the
                                // caller's object name. For example, 'CurObjectName -> Shop 2'
                                // becomes '[Main -> Shop 2]' on a new line.
                                var changeObject = string.IsNullOrWhiteSpace(sqlDataReader["ObjectTransfer"].ToString())
                                    ? ""
                                    : $"\n[{sqlDataReader["ObjectTransfer"]}]"
                                      .Replace("CurObjectName", curObjectName);
                                var discount = Convert.ToDecimal(sqlDataReader["Discount"]);
                                // For type 1 the percentage is labelled as a markup, otherwise as
                                // a discount.
                                var discountText = Convert.ToInt32(sqlDataReader["OperType"]) == 1 ? "Наценка: " : "Скидка: ";

                                var textBalance = sqlDataReader["OpName"] +
                                                  $" №{sqlDataReader["DocNumber"]} ({sqlDataReader["Partner"]})" + changeObject +
                                                  "\nЦена: " + sqlDataReader["Price"] +
                                                  "\nСумма: " + sqlDataReader["SumOp"] +
                                                  $"\n{discountText}{discount} %";

                                var goodBalance = new GoodBalance()
                                {
                                    DateOperation = Convert.ToDateTime(sqlDataReader["DateOp"]),
                                    Quantity = Convert.ToDecimal(sqlDataReader["QttyOp"]),
                                    BalanceText = textBalance,
                                    OpName = sqlDataReader["OpName"].ToString(),
                                };

                                result.Add(goodBalance);
                            }

                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.GetBalance]");
                return false;
            }
        }

        private bool GetHistoryPricesBase(List<HistoryPrices> result, DateTime dateTimeStart, DateTime dateTimeEnd, int objectID,
            bool isDtStart, bool isDtEnd, int priceGroup)
        {
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    var appXml = new StringBuilder();
                    // Lists price-change operations (type 101) for the good in the given object or
                    // with object 0. The price group is read from the note: the text starting
                    // three characters after 'ЦГ', with spaces removed, so a note ending in 'ЦГ:2'
                    // gives 2. For group 1 the new price is PriceIn, otherwise PriceOut, and the
                    // old one is priceoutnotedit. Rows where the two are equal are left out.
                    appXml.AppendLine(
                        "SELECT Createddatetime [DateOperation], DocNumber,  pg.Name [PriceGroupName], priceoutnotedit as OldPrice,   case  replace(substring(note, CHARINDEX('ЦГ', note)+3, len(note)-CHARINDEX('ЦГ', note)), ' ','') when 1 then pricein  else priceout  end as NewPrice, Note, '' as [Details] " +
                        " from operations o left join pricesgroups pg on pg.id = replace(substring(note, CHARINDEX('ЦГ', note)+3, len(note)-CHARINDEX('ЦГ', note)), ' ','') where goodid = @goodID and (objectid = @objectID or objectid = 0) and opertype = 101 " +
                        "and case  replace(substring(note, CHARINDEX('ЦГ', note)+3, len(note)-CHARINDEX('ЦГ', note)), ' ','') when 1 then pricein  else priceout  end <> priceoutnotedit ");

                    if (isDtStart)
                        appXml.AppendLine(" and createddatetime >= @dateTimeStart");
                    if (isDtEnd)
                        appXml.AppendLine(" and createddatetime <= @dateTimeEnd");

                    // Limits the result to the requested price group, using the same extraction
                    // from the note as above.
                    appXml.AppendLine(" and replace(substring(note, CHARINDEX('ЦГ', note)+3, len(note)-CHARINDEX('ЦГ', note)), ' ','') = @priceGroup");


                    appXml.AppendLine("ORDER BY createddatetime");

                    using (var sqlCommand = new SqlCommand(appXml.ToString(), sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@goodID", ID);
                        sqlCommand.Parameters.AddWithValue("@objectID", objectID);
                        sqlCommand.Parameters.AddWithValue("@dateTimeStart", dateTimeStart);
                        sqlCommand.Parameters.AddWithValue("@dateTimeEnd", dateTimeEnd);
                        sqlCommand.Parameters.AddWithValue("@priceGroup", priceGroup);

                        using (var sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            if (!sqlDataReader.HasRows) return false;

                            while (sqlDataReader.Read())
                            {
                                var goodBalance = new HistoryPrices()
                                {
                                    DateOperation = Convert.ToDateTime(sqlDataReader["DateOperation"]),
                                    DocNumber = sqlDataReader["DocNumber"].ToString(),
                                    NewPrice = Convert.ToDecimal(sqlDataReader["NewPrice"]),
                                    OldPrice = Convert.ToDecimal(sqlDataReader["OldPrice"]),
                                    Note = sqlDataReader["Note"].ToString(),
                                    PriceGroupName = sqlDataReader["PriceGroupName"].ToString()
                                };
                                result.Add(goodBalance);
                            }

                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.GetHistoryPricesBase]");
                return true;
            }
        }

        private decimal GetQuantityDateBase(DateTime dateTime, int objectId)
        {
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    using (var sqlCommand = new SqlCommand("SELECT sum(quantity*sign) FROM [Operations] " +
                                                           "WHERE Status = 1 and [GoodID] = @goodID AND [ObjectID] = @objectID AND [CreatedDateTime] <= @dateTime", sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@goodID", ID);
                        sqlCommand.Parameters.AddWithValue("@objectID", objectId);
                        sqlCommand.Parameters.AddWithValue("@dateTime", dateTime);
                        // With no matching rows SUM returns NULL, whose string form is empty, so
                        // TryParse fails and 0 is returned.
                        decimal.TryParse(sqlCommand.ExecuteScalar().ToString(), out var quantity);
                        return quantity;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.GetQuantityDateBase]");
                return 0m;
            }
        }

        /// <summary>
        /// Вставка в базу данных записи.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        private bool InsertBase()
        {
            try
            {
                // SCOPE_IDENTITY() returns the identity created by this INSERT in the same batch.
                // GroupReference is always written as an empty string.
                var sqlQuery = "INSERT INTO [dbo].[Goods]([Code], [Article], [DisplayName], [PrintName], [Description], [Barcode], [BarcodeWeight]," +
                               " [MeasureMain], [MeasureAdv], [Ratio], [IsWeight], [VatGroupID], [GroupID], [GroupReference], [TypeID], [Tags], [Margin], [Status])" +
                               " VALUES(@Code, @Article, @DisplayName, @PrintName, @Description, @Barcode, @BarcodeWeight, @MeasureMain, @MeasureAdv, @Ratio," +
                               " @IsWeight, @VatGroupID, @GroupID, @GroupReference, @TypeID, @Tags, @Margin, @Status)" +
                               " SELECT SCOPE_IDENTITY()";

                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    var sqlCommand = new SqlCommand(sqlQuery, sqlConnection)
                    {
                        CommandTimeout = 120
                    };

                    //ID не включаем в запрос потому как он Identity.
                    //При добавлении получаем его с последующим присваиванием значения ID данной записи.
                    sqlCommand.Parameters.AddWithValue("@Code", Code);
                    sqlCommand.Parameters.AddWithValue("Article", Article);
                    sqlCommand.Parameters.AddWithValue("@DisplayName", DisplayName);
                    sqlCommand.Parameters.AddWithValue("@PrintName", PrintName);
                    sqlCommand.Parameters.AddWithValue("@Description", Description);
                    sqlCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    sqlCommand.Parameters.AddWithValue("@BarcodeWeight", BarcodeWeight);
                    sqlCommand.Parameters.AddWithValue("@MeasureMain", MeasureMain);
                    sqlCommand.Parameters.AddWithValue("@MeasureAdv", MeasureAdv);
                    sqlCommand.Parameters.AddWithValue("@Ratio", Ratio);
                    sqlCommand.Parameters.AddWithValue("@IsWeight", IsWeight);
                    sqlCommand.Parameters.AddWithValue("@VatGroupID", VatGroupID);
                    sqlCommand.Parameters.AddWithValue("@GroupID", GroupID);
                    sqlCommand.Parameters.AddWithValue("@GroupReference", string.Empty);
                    sqlCommand.Parameters.AddWithValue("@TypeID", TypeID);
                    sqlCommand.Parameters.AddWithValue("@Tags", Tags);
                    sqlCommand.Parameters.AddWithValue("Margin", Margin);
                    sqlCommand.Parameters.AddWithValue("@Status", Status);
                    // SCOPE_IDENTITY comes back as a numeric value, hence Convert.ToInt32; an ID
                    // of 0 or less counts as failure.
                    ID = Convert.ToInt32(sqlCommand.ExecuteScalar());

                    return ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.InsertBase]");
                return false;
            }
        }

        /// <summary>
        /// Обновление в базе данных записи.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        private bool UpdateBase()
        {
            try
            {
                // Writes every column from the current values, so columns changed elsewhere since
                // loading are overwritten. It returns true when a row with this ID was found.
                var sqlQuery = "UPDATE [dbo].[Goods] SET [Code] = @Code, [Article] = @Article, [DisplayName] = @DisplayName," +
                               " [PrintName] = @PrintName, [Description] = @Description, [Barcode] = @Barcode, [BarcodeWeight] = @BarcodeWeight," +
                               " [MeasureMain] = @MeasureMain, [MeasureAdv] = @MeasureAdv, [Ratio] = @Ratio, [IsWeight] = @IsWeight," +
                               " [VatGroupID] = @VatGroupID, [GroupID] = @GroupID, [GroupReference] = @GroupReference, [TypeID] = @TypeID," +
                               " [Tags] = @Tags, [Margin] = @Margin, [Status] = @Status WHERE [ID] = @ID";

                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    var sqlCommand = new SqlCommand(sqlQuery, sqlConnection)
                    {
                        CommandTimeout = 120
                    };

                    sqlCommand.Parameters.AddWithValue("@ID", ID);
                    sqlCommand.Parameters.AddWithValue("@Code", Code);
                    sqlCommand.Parameters.AddWithValue("Article", Article);
                    sqlCommand.Parameters.AddWithValue("@DisplayName", DisplayName);
                    sqlCommand.Parameters.AddWithValue("@PrintName", PrintName);
                    sqlCommand.Parameters.AddWithValue("@Description", Description);
                    sqlCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    sqlCommand.Parameters.AddWithValue("@BarcodeWeight", BarcodeWeight);
                    sqlCommand.Parameters.AddWithValue("@MeasureMain", MeasureMain);
                    sqlCommand.Parameters.AddWithValue("@MeasureAdv", MeasureAdv);
                    sqlCommand.Parameters.AddWithValue("@Ratio", Ratio);
                    sqlCommand.Parameters.AddWithValue("@IsWeight", IsWeight);
                    sqlCommand.Parameters.AddWithValue("@VatGroupID", VatGroupID);
                    sqlCommand.Parameters.AddWithValue("@GroupID", GroupID);
                    sqlCommand.Parameters.AddWithValue("@GroupReference", string.Empty);
                    sqlCommand.Parameters.AddWithValue("@TypeID", TypeID);
                    sqlCommand.Parameters.AddWithValue("@Tags", Tags);
                    sqlCommand.Parameters.AddWithValue("Margin", Margin);
                    sqlCommand.Parameters.AddWithValue("@Status", Status);
                    return sqlCommand.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.UpdateBase]");
                return false;
            }
        }

        /// <summary>
        /// Обновление в базе данных записи.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        private bool UpdateVatGroupBase(int vatGroupId, int groupId)
        {
            try
            {
                var sqlQuery = "UPDATE [Goods] SET [VatGroupID] = @VatGroupID";

                // Without a positive groupId every row in Goods is updated; the same rule holds in
                // the measure, ratio and value updates below.
                if (groupId > 0)
                {
                    sqlQuery += " WHERE [GroupID] = " + groupId;
                }

                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@VatGroupID", vatGroupId);
                        return sqlCommand.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.UpdateVatGroupBase]");
                return false;
            }
        }

        private bool UpdateGoodTypeBase(EGoodType eGoodType)
        {
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    var sqlQuery = "UPDATE [Goods] SET [TypeID] = @TypeID WHERE [ID] = @GoodID";

                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@TypeID", (int)eGoodType);
                        sqlCommand.Parameters.AddWithValue("@GoodID", ID);
                        return sqlCommand.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.UpdateGoodTypeBase]");
                return false;
            }
        }

        /// <summary>
        /// Обновление в базе данных штрихкода основной.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        private bool UpdateBarcodeMainBase(int groupId)
        {
            try
            {
                // Gives each good with a purely numeric code of at most five digits and a blank
                // Barcode a weight-style barcode. The prefix is placed in the SQL followed by
                // '00000' as one number, and the code is added to it. Example: prefix 21 and Code
                // '42' give 2100000 + 42 = 2100042, so the barcode becomes '2100042ww.wwwc'.
                var sqlQuery = "UPDATE [Goods] SET [Barcode] = CAST(" + CurrentSettings_v2.PrefixWeightMain + "00000 + Code AS NVARCHAR) + 'ww.wwwc' WHERE IsNumeric([Code])=1 AND LEN([Code]) <= 5 AND [Code] NOT LIKE '%[^0-9]%' AND LTRIM(RTRIM([Barcode])) = ''";

                if (groupId > 0)
                {
                    sqlQuery += " AND [GroupID] = " + groupId;
                }

                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                        return sqlCommand.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.UpdateBarcodeMainBase]");
                return false;
            }
        }

        /// <summary>
        /// Обновление в базе данных измерения.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        private bool UpdateMeasureBase(string measure, int groupId, bool isMeasureAdv)
        {
            try
            {
                var sqlQuery = "UPDATE [Goods] SET [MeasureMain] = @Measure";
                if (isMeasureAdv)
                {
                    sqlQuery = "UPDATE [Goods] SET [MeasureAdv] = @Measure";
                }

                if (groupId > 0)
                {
                    sqlQuery = sqlQuery + " WHERE [GroupID] = " + groupId;
                }

                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@Measure", measure);
                        return sqlCommand.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.UpdateMeasureBase]");
                return false;
            }
        }

        /// <summary>
        /// Обновление в базе данных коэффициента.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        private bool UpdateRatioBase(decimal ratio, int groupId)
        {
            try
            {
                var sqlQuery = "UPDATE [Goods] SET [Ratio] = @Ratio";

                if (groupId > 0)
                {
                    sqlQuery = sqlQuery + " WHERE [GroupID] = " + groupId;
                }

                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@Ratio", ratio);
                        return sqlCommand.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.UpdateRatioBase]");
                return false;
            }
        }

        /// <summary>
        /// Обновление в базе данных.
        /// </summary>
        /// <returns>True - в случае успеха, False - в случае ошибки.</returns>
        public bool UpdateValue(string nameValue, bool isValue, int groupId)
        {
            try
            {
                // Brackets around the column name are stripped and any ']' is doubled so the name
                // stays inside the [..] quoting; the value written is always a boolean.
                var columnName = nameValue.Trim('[', ']').Replace("]", "]]");
                var sqlQuery = "UPDATE [Goods] SET [" + columnName + "] = @Value";

                if (groupId > 0)
                {
                    sqlQuery = sqlQuery + " WHERE [GroupID] = " + groupId;
                }

                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("Value", isValue);
                        return sqlCommand.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.UpdateValue]");
                return false;
            }
        }

        private int GetUniqueNumberBase()
        {
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    // Next free number for main barcodes. It takes nine characters starting at
                    // position 4 (1-based) of numeric barcodes whose first two characters equal
                    // PrefixBarcode, from both Goods and GoodsAttributes. The result is the
                    // maximum plus 1, or 1 when none exist; position 3 is not part of the number.
                    var sqlQuery = "SELECT ISNULL(MAX(CAST(UniqueBarcode.BCode AS INT))+1,1) FROM (" +
                                   "SELECT DISTINCT SUBSTRING([Barcode], 4, 9) AS [BCode] FROM Goods WHERE LEFT([Barcode],2) = @Prefix AND [Barcode] <> '' AND ISNUMERIC([Barcode])= 1 UNION ALL " +
                                   "SELECT DISTINCT SUBSTRING([Barcode], 4, 9) AS [BCode] FROM GoodsAttributes WHERE LEFT([Barcode],2) = @Prefix AND [Barcode] <> '' AND ISNUMERIC([Barcode])= 1" +
                                   ") AS UniqueBarcode";

                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("Prefix", CurrentSettings_v2.PrefixBarcode.ToString());
                        return (int)sqlCommand.ExecuteScalar();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.GetUniqueNumberBase]");
                return 1;
            }
        }

        private int GetUniqueNumberBase_v2()
        {
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    // Same scheme over GoodsAttributes only, using five characters from position
                    // 8.
                    var sqlQuery = "SELECT ISNULL(MAX(CAST(UniqueBarcode.BCode AS INT))+1,1) FROM (" +
                                   "SELECT DISTINCT SUBSTRING([Barcode], 8, 5) AS [BCode] FROM GoodsAttributes WHERE LEFT([Barcode],2) = @Prefix AND [Barcode] <> '' AND ISNUMERIC([Barcode])= 1" +
                                   ") AS UniqueBarcode";

                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("Prefix", CurrentSettings_v2.PrefixBarcode.ToString());
                        return (int)sqlCommand.ExecuteScalar();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.GetUniqueNumberBase_v2]");
                return 1;
            }
        }

        private int GetUniqueNumberAttributeBase()
        {
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    // Same scheme over GoodsAttributes only, using eight characters from position
                    // 5.
                    var sqlQuery = "SELECT ISNULL(MAX(CAST(UniqueBarcode.BCode AS INT))+1,1) FROM (" +
                                   "SELECT DISTINCT SUBSTRING([Barcode], 5, 8) AS [BCode] FROM GoodsAttributes WHERE LEFT([Barcode], 2) = @Prefix AND [Barcode] <> '' AND ISNUMERIC([Barcode])= 1) AS UniqueBarcode";

                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("Prefix", CurrentSettings_v2.PrefixBarcode.ToString());
                        return (int)sqlCommand.ExecuteScalar();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Good_v3.GetUniqueNumberAttributeBase");
                // Unlike the other number generators, an error here returns -1, which callers can
                // tell apart from a valid number.
                return -1;
            }
        }

        private int GetBarcodeWeightBase()
        {
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // Reads the five digits after the two-character weight prefix of BarcodeWeight
                    // and returns the highest plus 1, or 1 when none exist. Example: stored 00007
                    // and 00041 → 42.
                    var sqlQuery = "SELECT ISNULL(MAX(CAST(SUBSTRING([BarcodeWeight], 3, 5) AS INT)), 0) + 1 FROM [dbo].[Goods] WHERE LEFT(BarcodeWeight, 2) = @Prefix";
                    using (var sqlCommand = new SqlCommand(sqlQuery, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("Prefix", CurrentSettings_v2.PrefixWeightMain);
                        return (int)sqlCommand.ExecuteScalar();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Good_v3.GetBarcodeWeight]");
                return 1;
            }
        }

        #endregion
    }

    #endregion
}
