/*
 * Keeps one good's fields in memory and moves them between SQL Server tables and an in-memory
 * catalogue held in a BindingSource. Static loaders fill or return DataTables (goods with prices
 * and stock, barcodes, recipes, properties, quantities); GetFind and FindDictionary position the
 * shared bsDictionary on a catalogue row, and GetGood copies that row into the properties. AddGood
 * and UpdateGood first write the Goods row to get or confirm ID, then assign each related table to
 * its property, whose setter turns the rows' Added, Modified and Deleted states into SQL. They
 * then store properties, minimum stock, image and recipe info and copy the result back into
 * bsDictionary. ID and bsDictionary are shared state: most queries use the current ID, so it must
 * be set first, and every catalogue method needs bsDictionary assigned; each private method that
 * talks to SQL Server opens its own connection, logs a SqlException and returns false, null or a
 * fallback value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static LormeVan.BusinesLogic.Excises;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Общий класс для работы с товарами (новая версия)
    /// </summary>
    public partial class Good_v2 : Dictionarу
    {
        /// <summary>
        /// Имя таблицы в SQL (Goods)
        /// </summary>
        private const string TableName = "Goods";

        /// <summary>
        /// Last table handed to the Prices setter. The setter stores it here and then walks its row
        /// states; the Prices getter ignores this field and queries GoodsPrices again on every
        /// read.
        /// </summary>
        private DataTable prices;
        /// <summary>
        /// Last table handed to the Barcodes setter; after the setter finishes, its changes have
        /// been accepted, so it holds only the surviving rows.
        /// </summary>
        private DataTable barcodes;
        /// <summary>
        /// Last table handed to the Analogs setter; like barcodes, it is accepted after the writes
        /// so its rows end as Unchanged.
        /// </summary>
        private DataTable analogs;
        /// <summary>
        /// Last table handed to the Attributes setter; the Attributes getter reads through
        /// GoodAttribute.GetData instead of this field.
        /// </summary>
        private DataTable attributes;
        /// <summary>
        /// Last table handed to the Recipe setter; the getter re-reads the Recipes rows for this ID
        /// instead.
        /// </summary>
        private DataTable recipe;
        /// <summary>
        /// Last table handed to the PropertiesTypes setter; reads go to GetPropertiesTypesBase.
        /// </summary>
        private DataTable propertiesTypes;
        /// <summary>
        /// Last table handed to the Measures setter, of which only Added rows are written.
        /// </summary>
        private DataTable measures;
        /// <summary>
        /// Last table handed to the Properties setter; the getter returns one row per property type
        /// from GetPropertiesBase.
        /// </summary>
        private DataTable properties;
        /// <summary>
        /// Last table handed to the Modifiers setter; accepted after the writes like barcodes and
        /// analogs.
        /// </summary>
        private DataTable modifiers;

        /// <summary>
        /// Кэш данных
        /// </summary>
        public DataTable CacheData;

        /// <summary>
        /// Справочник товаров
        /// </summary>
        public BindingSource bsDictionary;

        /// <summary>
        /// Snapshot of the RecipesInfo description as last loaded by GetRecipeInfo.
        /// AddUpdateRecipeInfo compares the public RecipeDescription against it and writes only
        /// when they differ; for a good never loaded it stays empty, so any non-empty description
        /// then counts as a change.
        /// </summary>
        private string recipeDescription = String.Empty;
        /// <summary>
        /// Snapshot of the preparation text, kept and compared the same way as the description
        /// snapshot.
        /// </summary>
        private string recipePreparation = String.Empty;

        #region Общие свойства товара (дополнение к родительскому классу)

        /// <summary>
        /// Описание товара
        /// </summary>
        public string Description
        {
            get { return description; }
            // A null assignment is stored as an empty string, so Description never returns null to
            // the catalogue row or to the Goods insert and update parameters.
            set { description = value ?? String.Empty; }
        }
        /// <summary>
        /// Backing field for Description; starts empty rather than null.
        /// </summary>
        private string description = String.Empty;

        /// <summary>
        /// Штриход EAN13 из поля [Goods][Barcode]
        /// </summary>
        public string Barcode { get; set; } = String.Empty;

        /// <summary>
        /// Единица измерения из поля [Goods][MeasureMain]
        /// </summary>
        public string MeasureMain { get; set; } = "шт";

        /// <summary>
        /// Дополнительная единица измерения из поля [Goods][MeasureAdv]
        /// </summary>
        public string MeasureAdv { get; set; } = "шт";

        /// <summary>
        /// Процент надбавки [Goods][Ratio]
        /// </summary>
        public decimal Ratio { get; set; } = 1;

        /// <summary>
        /// Является веещественным числом [Goods][IsWeight]
        /// </summary>
        public bool IsWeight { get; set; } = true;

        /// <summary>
        /// ID ставки НДС [Goods][VatGroupID]
        /// </summary>
        public int VatGroupID { get; set; } = 4;

        /// <summary>
        /// Код ставки НДС согласно таблице из поля [VatsGroups][Code]
        /// </summary>
        public string VatGroupCode { get; set; } = String.Empty;

        /// <summary>
        /// Значение ставки НДС согласно таблице из поля [VatsGroups][VatValue]
        /// </summary>
        public decimal VatValue { get; set; }

        /// <summary>
        /// Тип бланка система налогооблажения
        /// 1 - ОСН
        /// 2 - УСН доход
        /// 3 - УСН доход-расход
        /// 4 - ЕНВД
        /// 5 - ЕСН
        /// 6 - Патент
        /// </summary>
        public int TaxSystem { get; set; } = 6;

        /// <summary>
        /// Тип товара
        /// 1 - Обычный товар (Простой элемент)
        /// 2 - Товар c характеристиками (имеет характеристиакик)
        /// 3 - Услуга (Только для справки)
        /// 4 - Рецепт (Может состоять из разных элементов)
        /// </summary>
        public EGoodType EType
        {
            // Plain cast of TypeID with no range check; a TypeID with no matching EGoodType member
            // gives an unnamed enum value rather than an error.
            get => (EGoodType)TypeID;
        }

        /// <summary>
        /// Группировка в отчетах
        /// </summary>
        public string GroupReference { get; set; } = String.Empty;

        /// <summary>
        /// Цена прихода [PriceGroup][1][Price]
        /// </summary>
        public decimal PriceIn { get; set; }

        /// <summary>
        /// Цена продажи в зависимости от настроек типа товара [PriceGroup][2 или 3][Price]
        /// </summary>
        public decimal PriceOut { get; set; }

        /// <summary>
        /// ID типа товара [Goods][TypeID]
        /// 1 товар
        /// 2 товар с характеристиками
        /// 3 услуга
        /// 4 рецепт
        /// </summary> 
        public int TypeID { get; set; } = 1;

        /// <summary>
        /// Привязывает товар к определённой цене из списка [PricesGroups][ID]
        /// Указывает на каку прайс-группу ориентироваться, если не задано по умолчанию [2]
        /// Поможет отобразить цену товара в различных видах документов согласно роли
        /// </summary>
        public int PriceGroupID { get; set; } = 2;

        /// <summary>
        /// ID атрибута товара [GoodsAttributes][ID]
        /// </summary>
        public int AttributeID { get; set; }

        /// <summary>
        /// ID атрибута товара [GoodsAttributes][TypeID]
        /// </summary>
        public int AttributeTypeID { get; set; }

        /// <summary>
        /// Цена атрибута товара [GoodsAttributes][Price]
        /// </summary>
        public decimal AttributePrice { get; set; }

        /// <summary>
        /// ID атрибута товара [GoodsAttributes][Value]
        /// </summary>
        public string AttributeValue { get; set; } = String.Empty;

        /// <summary>
        /// Срок действия атрибута товара [GoodsAttributes][ExpirationDate]
        /// </summary>
        public DateTime AttributeExpirationDate { get; set; }

        /// <summary>
        /// Объект товара
        /// </summary>
        public int ObjectID { get; set; }

        /// <summary>
        /// Тип бланка товара при обработке интегралом
        /// </summary>
        public int TypeGoodFPID { get; set; } = 1;

        /// <summary>
        /// Свойства товара
        /// </summary>
        public GoodProperty GoodProperty { get; set; }

        /// <summary>
        /// Проверяет был ли товар когда либо участвовал в операции
        /// </summary>
        public bool IsExistOperations
        {
            // Runs a COUNT query on every read, narrowed to AttributeID when it is non-zero. On a
            // SQL error the answer is true, so the good is then treated as already having
            // operations.
            get { return GetGoodOperationBase(); }
        }

        /// <summary>
        /// Минимальный остаток [GoodsQuantityControl][Quantity]
        /// </summary>
        public decimal MinQuantity { get; set; }

        /// <summary>
        /// Реальное количество остатка
        /// </summary>
        public decimal RealQuantity { get; set; }

        /// <summary>
        /// Данные изображения превью [GoodsImages][ImageData]
        /// </summary>
        public byte[] ImageData { get; set; }

        /// <summary>
        /// Сроки и условия хранения, [RecipesInfo][Description]
        /// </summary>
        public string RecipeDescription { get; set; } = String.Empty;

        /// <summary>
        /// Перечень рекомендаций к применению при хранении продукта, [RecipesInfo][Preparation]
        /// </summary>
        public string RecipePreparation { get; set; } = String.Empty;

        /// <summary>
        /// ID рецепта в таблице [Recipes][RecipeID]
        /// </summary>
        public int RecipeID { get; set; }

        /// <summary>
        /// Вес весового товара
        /// </summary>
        public decimal Weight { get; set; }

        /// <summary>
        /// Группа для доступа в меню, не обязательно должна совпадать с группой товара 
        /// </summary>
        public int MenuGroupID { get; set; }

        /// <summary>
        /// Данные на компонент
        /// </summary>
        public List<Recipe> Components { get; set; }

        /// <summary>
        /// Данные марки товара акцизного
        /// </summary>
        public Operation.MarksGood Mark { get; set; }

        /// <summary>
        /// Комментарии в цены
        /// </summary>
        public string comment = string.Empty;

        /// <summary>
        /// Есть или нет изображение [GoodsImages]
        /// </summary>
        public bool IsImage { get; set; }

        /// <summary>
        /// Есть ли модификатор [GoodsModifiers]
        /// </summary>
        public bool IsModifiers { get; set; }

        /// <summary>
        /// Все ID модификаторов, согласованные с товаром [GoodsModifiers]
        /// </summary>
        public List<int> ModifiersID
        {
            // Queries GoodsModifiers on every read and returns a new list; the list is empty when
            // there are no modifiers and null when the query fails.
            get { return GetModifiersIdBase(); }
        }

        /// <summary>
        /// Есть ли аналог [GoodsAnalogs]
        /// </summary>
        public bool IsAnalogs { get; set; }

        /// <summary>
        /// Все ID аналогов, согласованные с товаром [GoodsAnalogs]
        /// </summary>
        public List<int> AnalogsID
        {
            // Queries GoodsAnalogs on every read; only the forward links stored under this good's
            // ID are returned, empty when none and null on a SQL error.
            get { return GetAnalogsIdBase(); }
        }

        /// <summary>
        /// Требуется ли аккцизная маркировка
        /// </summary>
        public bool IsRequiredMark
        {
            // Decides from the country setting and the good's properties whether a sale needs an
            // excise mark; every path returns a value, falling back to false for sub-types not
            // listed below.
            get
            {
                // Outside the Россия country setting no mark is ever required, whatever the
                // properties say.
                if (CurrentSettings_v2.Country != (int)COUNTRY.Россия) // только для национальных онлайн касс
                    return false;

                // Without loaded properties there is nothing to decide from; GetGood sets
                // GoodProperty, so this case means the good was not loaded through GetGood.
                if (GoodProperty == null)
                    return false;

                // GoodType is stored as text; TryParse leaves 0 when it is not a number, and any
                // value matching none of the cases below ends at the final return false.
                Int32.TryParse(GoodProperty.GoodType, out Int32 goodSubType);
                switch ((EGoodSubType)goodSubType)
                {
                    // ТТН ВЭТИС 261 Готовая алкогольная продукция
                    case EGoodSubType.Alcohol:
                        // An alcohol good with a missing or non-numeric CodeAP is treated as
                        // requiring a mark.
                        if (!Int32.TryParse(GoodProperty.CodeAP, out Int32 _codeAP))
                            return true;

                        switch (_codeAP)
                        {
                            // The six listed CodeAP values opt out of marking and any other
                            // numeric code requires it. Example: a CodeAP equal to
                            // ECodeAP.AccordingToVeritis_500 returns false, while a code not in
                            // the list returns true.
                            case (int)ECodeAP.AccordingToVeritis_261:
                            case (int)ECodeAP.AccordingToVeritis_262:
                            case (int)ECodeAP.AccordingToVeritis_263:
                            case (int)ECodeAP.AccordingToVeritis_500:
                            case (int)ECodeAP.AccordingToVeritis_510:
                            case (int)ECodeAP.AccordingToVeritis_520: return false;
                            default: return true;
                        }

                    // Common, tobacco and shoe sub-types always need a mark; hand-milked milk
                    // never does.
                    case EGoodSubType.Common: return true;      // Общий
                    case EGoodSubType.Tabacco: return true;     // Табак
                    case EGoodSubType.Shoes: return true;       // Обувь
                    case EGoodSubType.MilkByHand: return false; // Молоко ручной дойки
                }

                // Reached for sub-types not handled above, including an unparsed GoodType.
                return false;
            }
        }

        /// <summary>
        /// Прайс-группы товара
        /// </summary>
        public DataTable Prices
        {
            // Each read queries GetPricesBase, one row per price group for the current ID, so the
            // getter returns a fresh table and never the one last assigned.
            get { return GetPricesBase(); }
            // Assigning a table replays its pending row changes into GoodsPrices and, when the
            // PriceChangeOperation setting is on, records them as one price-change document. Only
            // Added and Modified rows are handled; Deleted and Unchanged rows are ignored, so a
            // table freshly read from the getter writes nothing.
            set
            {
                prices = value;

                // The operation object supplies the document header values copied into every
                // logged row: users, times, employee, status and machine. Its object and partner
                // come from newly constructed Object_v2 and Partner_v2 instances.
                Operation_v2 op = new Operation_v2()
                {
                    CurrentObject = new Object_v2(),
                    Partner = new Partner_v2(),
                    TypeOperation = ECodeOperationType.PriceChange,
                };

                // The document number is computed once before the loop, so all price rows changed
                // by one assignment share a single number. Example: with MaxDocNumber 57 every
                // logged row gets DocNumber 58.
                op.DocNumber = op.MaxDocNumber + 1;
                // Creates the empty operations table whose columns the loop fills; nothing is sent
                // to the database until after the loop.
                op.CreateTableOperations(out DataTable dtOperationChange);

                // Rows are processed in table order; each one that changes a price is written
                // immediately on its own connection, while the log rows are collected.
                foreach (DataRow rowPrice in prices.Rows)
                {
                    switch (rowPrice.RowState)
                    {
                        case DataRowState.Added:
                        case DataRowState.Modified:
                            // Rows from GetPricesBase for a group where the good has no price
                            // carry a NULL GoodID; TryParse fails on it and the current good's ID
                            // is used instead.
                            if (!Int32.TryParse(rowPrice["GoodID"].ToString(), out int goodID))
                                goodID = this.ID;

                            // ID 0 marks a price group with no stored row, because GetPricesBase
                            // turns a missing GoodsPrices ID into 0, so the price is inserted
                            // rather than updated.
                            if ((int)rowPrice["ID"] == 0)
                            {
                                // A zero price in a group that has no row yet is neither stored
                                // nor logged.
                                if (Convert.ToDecimal(rowPrice["Price"]) == 0)
                                    continue;

                                AddPriceBase(Convert.ToDecimal(rowPrice["Price"]), (int)rowPrice["PriceGroupID"], goodID);
                            }
                            else
                            {
                                // An existing price whose value equals its original version is
                                // skipped, so editing a row back to its old value writes and logs
                                // nothing. Example: original 100.00 and current 100.00 is skipped;
                                // current 120.00 goes on to the update.
                                if (rowPrice.HasVersion(DataRowVersion.Original) && Convert.ToDecimal(rowPrice["Price"]) == Convert.ToDecimal(rowPrice["Price", DataRowVersion.Original]))
                                    continue;

                                // Updates by good and price group, not by the row's ID, so the
                                // row's ID column only serves to tell insert from update.
                                UpdatePriceBase(Convert.ToDecimal(rowPrice["Price"]), (int)rowPrice["PriceGroupID"], goodID);
                            }

                            // With the setting off, prices are still written above but no
                            // price-change rows are built.
                            if (!CurrentSettings_v2.PriceChangeOperation)
                                continue;

                            // From here each written price gets one operation row; the literal
                            // prefix, quantities and zeros below are the same for every row.
                            var opPriceChange = dtOperationChange.NewRow();
                            opPriceChange["OperType"] = op.TypeOperation;
                            opPriceChange["ParentDoc"] = op.ParentDoc;
                            opPriceChange["DocPrefix"] = "101";
                            opPriceChange["DocNumber"] = op.DocNumber;
                            opPriceChange["PartnerID"] = op.Partner.ID;
                            opPriceChange["GoodID"] = goodID;
                            opPriceChange["ReferenceID"] = 0;
                            opPriceChange["PrintName"] = this.PrintName;
                            opPriceChange["AttributeID"] = 0;
                            opPriceChange["ObjectID"] = op.CurrentObject.ID;
                            // Quantity and Sign are 0, so these rows add nothing to a
                            // Quantity*Sign stock sum such as the one GetQuantityBase(DateTime,
                            // int) computes.
                            opPriceChange["Quantity"] = 0;
                            opPriceChange["Sign"] = 0;

                            // Price group 1 is the purchase price, the same group the goods
                            // loaders read as PriceIn, so it goes into PriceIn; every other group
                            // goes into PriceOut.
                            if ((int)rowPrice["PriceGroupID"] == 1)
                            {
                                opPriceChange["VatIn"] = 0;
                                opPriceChange["PriceIn"] = Convert.ToDecimal(rowPrice["Price"]);
                                opPriceChange["VatOut"] = 0;
                                opPriceChange["PriceOut"] = 0;
                            }
                            else
                            {
                                opPriceChange["VatIn"] = 0;
                                opPriceChange["PriceIn"] = 0;
                                opPriceChange["VatOut"] = 0;
                                opPriceChange["PriceOut"] = Convert.ToDecimal(rowPrice["Price"]);
                            }
                            // PriceOutNotEdit keeps the value before the edit, or 0 for a newly
                            // added row; for group 1 the previous purchase price also lands here.
                            // Example: original 100, new 120 gives PriceOut 120 and
                            // PriceOutNotEdit 100.
                            opPriceChange["PriceOutNotEdit"] = rowPrice.HasVersion(DataRowVersion.Original) ? Convert.ToDecimal(rowPrice["Price", DataRowVersion.Original]) : 0;

                            opPriceChange["RoundSum"] = 0;
                            opPriceChange["Discount"] = 0;
                            opPriceChange["CurrencyID"] = 0;
                            opPriceChange["CurrencyValue"] = 0;

                            opPriceChange["CreatedUserID"] = op.CreatedUserID;
                            opPriceChange["CreatedDateTime"] = op.CreatedDateTime;
                            opPriceChange["EditedUserID"] = op.EditedUserID;
                            opPriceChange["EditedDateTime"] = op.EditedDateTime;

                            opPriceChange["EmployeeID"] = op.EmployeeID;

                            opPriceChange["DocInNote"] = op.DocInNote;
                            opPriceChange["DocInDate"] = op.DocInDate;
                            // Note records the price group, prefixed by the public comment field
                            // when it is not blank. Example: comment "акция" and group 3 give
                            // "акция, ЦГ:3"; a blank comment gives just "3".
                            opPriceChange["Note"] = String.IsNullOrWhiteSpace(comment) ? rowPrice["PriceGroupID"].ToString() : string.Format("{0}, ЦГ:{1}", comment, rowPrice["PriceGroupID"]);

                            opPriceChange["GUID"] = String.Empty;
                            opPriceChange["MachineName"] = op.MachineName;
                            opPriceChange["Status"] = op.Status;

                            // Only rows that were actually inserted or updated reach this point,
                            // so the log mirrors the writes.
                            dtOperationChange.Rows.Add(opPriceChange);
                            break;
                    }
                }

                // All collected rows go to NewOperation in one call; when nothing changed no
                // document is created and the reserved number is not used.
                if (dtOperationChange.Rows.Count > 0)
                    op.NewOperation(dtOperationChange);
            }
        }

        /// <summary>
        /// Штрихкоды товара
        /// </summary>
        public DataTable Barcodes
        {
            // Reads GoodsBarcodes for the current ID on every access; the table holds only extra
            // barcodes, not the Barcode column of Goods.
            get { return GetBarcodesBase(); }
            // Replays row states against GoodsBarcodes, matching rows by good ID and barcode text
            // (the original text for updates and deletes), not by the row's ID.
            set
            {
                barcodes = value;
                foreach (DataRow rowBarcode in barcodes.Rows)
                {
                    switch (rowBarcode.RowState)
                    {
                        case DataRowState.Added:
                            // A new row is inserted under the current good ID with the text as
                            // typed.
                            InsertBarcodeBase(rowBarcode["Barcode"].ToString());
                            break;
                        case DataRowState.Modified:
                            // Clearing an existing barcode counts as deleting it: the original
                            // value is removed from the database and the row is marked deleted, so
                            // AcceptChanges below drops it from the table.
                            if (string.IsNullOrWhiteSpace(rowBarcode["Barcode"].ToString()))
                            {
                                RemoveBarcode(rowBarcode["Barcode", DataRowVersion.Original].ToString());
                                rowBarcode.Delete();
                            }
                            else
                                UpdateBarcodeBase(rowBarcode["Barcode"].ToString(), rowBarcode["Barcode", DataRowVersion.Original].ToString());
                            break;
                        case DataRowState.Deleted:
                            // A deleted row only exposes its original version, so the barcode to
                            // remove is read from there.
                            RemoveBarcode(rowBarcode["Barcode", DataRowVersion.Original].ToString());
                            rowBarcode.Delete();
                            break;
                    }
                }
                // Accepting changes resets every row to Unchanged and discards deleted rows, so
                // assigning the same table again replays nothing.
                barcodes.AcceptChanges();
            }
        }

        /// <summary>
        /// Модификаторы
        /// </summary>
        public DataTable Modifiers
        {
            // Reads GoodsModifiers joined to Goods for each modifier's code, name, unit and
            // quantity, for the current ID.
            get { return GetModifiersBase(); }
            // Same replay scheme as Barcodes, keyed by the modifier good's ID and carrying a
            // quantity. ModifierID and Quantity must hold text convertible to int and decimal, or
            // Convert throws out of the setter.
            set
            {
                modifiers = value;
                foreach (DataRow rowModifier in modifiers.Rows)
                {
                    switch (rowModifier.RowState)
                    {
                        case DataRowState.Added:
                            InsertModifierBase(Convert.ToInt32(rowModifier["ModifierID"].ToString()), Convert.ToDecimal(rowModifier["Quantity"].ToString()));
                            break;

                        case DataRowState.Modified:
                            // A ModifierID cleared to blank means the link is removed using the
                            // original ID, and the row is marked deleted so AcceptChanges drops
                            // it.
                            if (string.IsNullOrWhiteSpace(rowModifier["ModifierID"].ToString()))
                            {
                                RemoveModifier(Convert.ToInt32(rowModifier["ModifierID", DataRowVersion.Original].ToString()));
                                rowModifier.Delete();
                            }
                            else
                                UpdateModifierBase(Convert.ToInt32(rowModifier["ModifierID"].ToString()), Convert.ToInt32(rowModifier["ModifierID", DataRowVersion.Original].ToString()), Convert.ToDecimal(rowModifier["Quantity"].ToString()));
                            break;

                        case DataRowState.Deleted:
                            // A deleted row's modifier ID is read from its original version, the
                            // only one a deleted row has.
                            RemoveModifier(Convert.ToInt32(rowModifier["ModifierID", DataRowVersion.Original].ToString()));
                            rowModifier.Delete();
                            break;
                    }
                }
                // Resets all rows to Unchanged so a repeated assignment does not write again.
                modifiers.AcceptChanges();
            }
        }

        /// <summary>
        /// Аналоги
        /// </summary>
        public DataTable Analogs
        {
            // Reads this good's analog links joined to Goods for code, name and unit.
            get { return GetAnalogsBase(); }
            // Analog links are kept in both directions: adding A to good G writes G to A and, if
            // missing, A to G; deleting removes both. Editing the analog ID only rewrites the G
            // link from the old analog to the new one and leaves the reverse link as it was.
            set
            {
                analogs = value;
                foreach (DataRow rowAnalog in analogs.Rows)
                {
                    switch (rowAnalog.RowState)
                    {
                        case DataRowState.Added:
                            // The forward link goes first; the reverse insert in
                            // InsetUpdateAnalogBase selects from GoodsAnalogs and so inserts
                            // nothing while that table is empty, which this insert rules out.
                            InsertAnalogBase(Convert.ToInt32(rowAnalog["AnalogID"].ToString()));
                            // Arguments are swapped here: the analog becomes the good and this
                            // good the analog, and nothing is inserted when that pair already
                            // exists.
                            InsetUpdateAnalogBase(Convert.ToInt32(rowAnalog["AnalogID"].ToString()), this.ID);

                            break;
                        case DataRowState.Modified:
                            if (string.IsNullOrWhiteSpace(rowAnalog["AnalogID"].ToString()))
                            {
                                // A cleared analog removes both directions, each with its own
                                // statement and connection, then marks the row deleted.
                                RemoveAnalog(this.ID, Convert.ToInt32(rowAnalog["AnalogID", DataRowVersion.Original].ToString()));
                                RemoveAnalog(Convert.ToInt32(rowAnalog["AnalogID", DataRowVersion.Original].ToString()), this.ID);
                                rowAnalog.Delete();
                            }
                            else
                                UpdateAnalogBase(Convert.ToInt32(rowAnalog["AnalogID"].ToString()), Convert.ToInt32(rowAnalog["AnalogID", DataRowVersion.Original].ToString()));
                            break;
                        case DataRowState.Deleted:
                            // Same two-way removal for a deleted row, using the original analog
                            // ID.
                            RemoveAnalog(this.ID, Convert.ToInt32(rowAnalog["AnalogID", DataRowVersion.Original].ToString()));
                            RemoveAnalog(Convert.ToInt32(rowAnalog["AnalogID", DataRowVersion.Original].ToString()), this.ID);
                            rowAnalog.Delete();
                            break;
                    }
                }
                // Resets all rows to Unchanged so the same table can be assigned again without
                // repeating the writes.
                analogs.AcceptChanges();
            }
        }

        /// <summary>
        /// Атрибуты
        /// </summary>
        public DataTable Attributes
        {
            // Delegates to GoodAttribute.GetData with the good's ID and ObjectID; the setter below
            // expects that table back with the user's edits.
            get { return GoodAttribute.GetData(this.ID, this.ObjectID); }
            // Each Added row becomes a new GoodAttribute, each Modified row an update and/or image
            // write, each Deleted row a removal by original ID. New and updated attributes take
            // their TypeID from this good's AttributeTypeID, not from the row.
            set
            {
                attributes = value;
                foreach (DataRow rowAttribute in attributes.Rows)
                {
                    if (rowAttribute.RowState == DataRowState.Added)
                    {
                        GoodAttribute attribute = new GoodAttribute()
                        {
                            GoodID = this.ID,
                            Value = rowAttribute["Value"].ToString(),
                            Barcode = rowAttribute["Barcode"].ToString(),
                            ExpirationDate = Convert.ToDateTime(rowAttribute["ExpirationDate"]),
                            Grouping = rowAttribute["Grouping"].ToString(),
                            PriceOut = Convert.ToDecimal(rowAttribute["Price"]),
                            TypeID = AttributeTypeID,
                        };

                        // PriceIn is optional in the row: blank or non-numeric text gives 0.
                        Decimal.TryParse(rowAttribute["PriceIn"].ToString(), out decimal priceIn);
                        attribute.PriceIn = priceIn;
                        attribute.Add();

                        // The image is stored only when Add produced a non-zero ID and the
                        // ImageData cell is not blank; it is keyed by the new attribute's ID.
                        if (attribute.ID != 0 && !string.IsNullOrWhiteSpace(rowAttribute["ImageData"].ToString()))
                            AddUpdateImageBase((byte[])rowAttribute["ImageData"], attribute.ID);
                    }
                    else if (rowAttribute.RowState == DataRowState.Modified)
                    {
                        bool isNewImage = false;
                        bool isUpdateRow = false;

                        // Compares every column's original and current value to choose between a
                        // field update and an image write. Example: changing only Price sets
                        // isUpdateRow; replacing only the picture sets isNewImage.
                        foreach (DataColumn col in attributes.Columns)
                        {
                            // Object.Equals compares the boxed values, so a DBNull that stays
                            // DBNull counts as unchanged.
                            if (rowAttribute[col, DataRowVersion.Original].Equals(rowAttribute[col, DataRowVersion.Current]))
                                continue;

                            if (col.ColumnName == "ImageData")
                            {
                                // Clearing the image is ignored: a blank new ImageData neither
                                // deletes the stored image nor marks the row for update.
                                if (string.IsNullOrWhiteSpace(rowAttribute[col, DataRowVersion.Current].ToString()))
                                    continue;

                                isNewImage = true;
                                break;
                            }

                            isUpdateRow = true;
                        }

                        // The update rebuilds the whole attribute from the row's current values
                        // under its existing ID, with PriceIn parsed as in the Added branch.
                        if (isUpdateRow)
                        {
                            GoodAttribute attribute = new GoodAttribute()
                            {
                                ID = (int)rowAttribute["ID"],
                                GoodID = this.ID,
                                Value = rowAttribute["Value"].ToString(),
                                Barcode = rowAttribute["Barcode"].ToString(),
                                ExpirationDate = Convert.ToDateTime(rowAttribute["ExpirationDate"]),
                                Grouping = rowAttribute["Grouping"].ToString(),
                                PriceOut = Convert.ToDecimal(rowAttribute["Price"]),
                                TypeID = AttributeTypeID
                            };

                            Decimal.TryParse(rowAttribute["PriceIn"].ToString(), out decimal priceIn);
                            attribute.PriceIn = priceIn;
                            attribute.Update();
                        }

                        // The image write is keyed by the row's attribute ID, so it replaces that
                        // attribute's picture.
                        if (!string.IsNullOrWhiteSpace(rowAttribute["ImageData"].ToString()) && isNewImage)
                            AddUpdateImageBase((byte[])rowAttribute["ImageData"], (int)rowAttribute["ID"]);
                    }
                    else if (rowAttribute.RowState == DataRowState.Deleted)
                    {
                        // A deleted row is identified only by its original ID; no other field is
                        // needed for the removal.
                        GoodAttribute attribute = new GoodAttribute()
                        {
                            ID = (int)rowAttribute["ID", DataRowVersion.Original]
                        };
                        attribute.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Рецепт
        /// </summary>
        public DataTable Recipe
        {
            // Components of this good's recipe with each component's name, unit and purchase price
            // (group 1), read with the good's ID as RecipeID.
            get { return GetRecipeBase(); }
            // Rows are keyed by RecipeID (this ID) and ComponentID; an edit that changes the
            // component moves the stored row from the old component ID to the new one.
            set
            {
                recipe = value;
                foreach (DataRow rowRecipe in recipe.Rows)
                {
                    switch (rowRecipe.RowState)
                    {
                        case DataRowState.Added:
                            // A row with no component picked yet (ComponentID 0) is skipped rather
                            // than inserted.
                            if ((int)rowRecipe["ComponentID"] == 0)
                                continue;

                            InsertComponentBase((int)rowRecipe["ComponentID"], Convert.ToDecimal(rowRecipe["Quantity"]), Convert.ToDecimal(rowRecipe["Proteins"]), Convert.ToDecimal(rowRecipe["Fats"]), Convert.ToDecimal(rowRecipe["Carbohydrates"]), Convert.ToDecimal(rowRecipe["Calories"]), Convert.ToDecimal(rowRecipe["ColdLoss"]), Convert.ToDecimal(rowRecipe["HotLoss"]));
                            break;

                        case DataRowState.Modified:
                            // The original component ID locates the stored row, so a component
                            // swap is a single UPDATE.
                            int oldComponentID = Convert.ToInt32(rowRecipe["ComponentID", DataRowVersion.Original]);
                            int newComponentID = (int)rowRecipe["ComponentID"];
                            // Setting the component back to 0 leaves the stored row as it was.
                            if (newComponentID == 0)
                                continue;

                            UpdateComponentBase(newComponentID, oldComponentID, Convert.ToDecimal(rowRecipe["Quantity"]), Convert.ToDecimal(rowRecipe["Proteins"]), Convert.ToDecimal(rowRecipe["Fats"]), Convert.ToDecimal(rowRecipe["Carbohydrates"]), Convert.ToDecimal(rowRecipe["Calories"]), Convert.ToDecimal(rowRecipe["ColdLoss"]), Convert.ToDecimal(rowRecipe["HotLoss"]));
                            break;

                        case DataRowState.Deleted:
                            // A deleted row's component comes from its original version; the row
                            // is removed by recipe and component.
                            int _oldComponentID = Convert.ToInt32(rowRecipe["ComponentID", DataRowVersion.Original]);
                            RemoveComponentBase(_oldComponentID);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Список типов свойств товара
        /// </summary>
        public DataTable PropertiesTypes
        {
            // Reads every property type ordered by ID.
            get { return GetPropertiesTypesBase(); }
            // Adds, renames or deletes property types; added types get their ID computed in SQL,
            // so the ID cell of an added row is not used.
            set
            {
                propertiesTypes = value;
                foreach (DataRow row in propertiesTypes.Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            AddPropertyTypeBase(row["Name"].ToString());
                            break;
                        case DataRowState.Modified:
                            // Renames go by ID and only change the row when the name differs.
                            UpdatePropertyTypeBase(Convert.ToInt32(row["ID"]), row["Name"].ToString());
                            break;
                        case DataRowState.Deleted:
                            RemovePropertyTypeBase(Convert.ToInt32(row["ID", DataRowVersion.Original]));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Свойства товара
        /// </summary>
        public DataTable Properties
        {
            // Returns one row per property type, including types this good has no value for (ID 0,
            // empty Value); the setter relies on that ID 0.
            get { return GetPropertiesBase(); }
            // Added rows are inserted; Modified rows are inserted or updated depending on ID;
            // Deleted rows are not handled.
            set
            {
                properties = value;
                foreach (DataRow row in properties.Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // An added row inserts the trimmed value under its TypePropertyID for
                            // the current good.
                            AddPropertyBase(row["Value"].ToString().Trim(), (int)row["TypePropertyID"]);
                            break;

                        case DataRowState.Modified:
                            // ID 0 means the type had no stored value for this good, so an edited
                            // row becomes an insert; blank values are skipped so untouched empty
                            // types create no rows.
                            if ((int)row["ID"] == 0)
                            {
                                // Here the value must parse to a non-zero integer. Example: "0" or
                                // "abc" is skipped, "12" is inserted.
                                if ((int)row["TypePropertyID"] == 20 /*Размер выкладки */)
                                {
                                    Int32.TryParse(row["Value"].ToString().Trim(), out Int32 shelfCapacity);
                                    if (shelfCapacity == 0)
                                        continue;
                                }

                                if (string.IsNullOrWhiteSpace(row["Value"].ToString().Trim()))
                                    continue;

                                AddPropertyBase(row["Value"].ToString().Trim(), (int)row["TypePropertyID"]);
                            }
                            else
                            {
                                // Existing values are updated by type and good; a cleared value is
                                // written as an empty string rather than deleted.
                                UpdatePropertyBase(row["Value"].ToString().Trim(), (int)row["TypePropertyID"]);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Единицы измерения
        /// </summary>
        public DataTable Measures
        {
            // Reads all units of measure.
            get { return GetMeasuresBase(); }
            // Only Added rows are written, each as a new GoodsMeasure row whose Name and ShortName
            // both take the ShortName cell; edits and deletions in the table are ignored.
            set
            {
                measures = value;
                foreach (DataRow row in measures.Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            AddMeasureBase(row["ShortName"].ToString());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Фальш коллекция типов атрибутов
        /// [GoodsAttributes][TypeID]
        /// </summary>
        public List<GoodType> AttibuteTypes
        {
            // Builds a new list on each read; IDs 0 to 6 are the values stored in
            // GoodsAttributes.TypeID, with 0 named "Без характеристик".
            get
            {
                List<GoodType> types = new List<GoodType> {
                    new GoodType { ID = 0, Name = "Без характеристик"},
                    new GoodType { ID = 1, Name = "Размер"},
                    new GoodType { ID = 2, Name = "Весовой"},
                    new GoodType { ID = 3, Name = "Подарочный"},
                    new GoodType { ID = 4, Name = "ГТД"},
                    new GoodType { ID = 5, Name = "Общий"},
                    new GoodType { ID = 6, Name = "Сроки годности"},
                };
                return types;
            }
        }

        /// <summary>
        /// Фальш коллекция типов товаров
        /// [Goods][TypeID]
        /// </summary>
        public List<GoodType> GoodTypes
        {
            // Builds a new list on each read; IDs 1 to 4 are the Goods.TypeID codes, and
            // FillComponents treats 4 as a recipe.
            get
            {
                List<GoodType> types = new List<GoodType>
                {
                    new GoodType { ID = 1, Name = "Товар"},
                    new GoodType { ID = 2, Name = "Товар c характеристиками"},
                    new GoodType { ID = 3, Name = "Услуга"},
                    new GoodType { ID = 4, Name = "Рецепт"},
                };
                return types;
            }
        }

        /// <summary>
        /// Фальш коллекция типов мар товаров
        /// [ValuesProperties][Value]
        /// </summary>
        public DataTable MarkProductionTypes
        {
            // A new table on each read; each row fills ID and Name, and the empty-ID row stands
            // for "Не используется".
            get
            {
                DataTable MProdTypes = new DataTable("MarkProductionTypes");
                MProdTypes.Columns.Add("ID");
                MProdTypes.Columns.Add("Name");
                MProdTypes.Columns.Add("Value");

                MProdTypes.Rows.Add("", "Не используется");
                MProdTypes.Rows.Add("1", "Алкоголь");
                MProdTypes.Rows.Add("5", "Табак");
                MProdTypes.Rows.Add("1520", "Обувь");
                MProdTypes.Rows.Add("3", "Общий (одежда, лекарства, ...)");
                return MProdTypes;
            }
        }

        /// <summary>
        /// Фальш коллекция типов система налогооблажения
        /// </summary>
        public static DataTable TaxSystemTypes
        {
            // Static and rebuilt on each read; IDs follow the TaxSystem numbering listed on the
            // TaxSystem property, and each Value is a distinct two-digit code.
            get
            {
                DataTable TaxSystems = new DataTable("TaxSystems");

                TaxSystems.Columns.Add("ID", typeof(int));
                TaxSystems.Columns.Add("Name");
                TaxSystems.Columns.Add("Value");

                TaxSystems.Rows.Add(1, "ОСН", "01");
                TaxSystems.Rows.Add(2, "УСН доход", "02");
                TaxSystems.Rows.Add(3, "УСН доход-расход", "04");
                TaxSystems.Rows.Add(4, "ЕНВД", "08");
                TaxSystems.Rows.Add(5, "ЕСН", "16");
                TaxSystems.Rows.Add(6, "Патент", "32");

                return TaxSystems;
            }
        }

        /// <summary>
        /// Фальш коллекция типов товаров
        /// [Goods][FPID]
        /// </summary>
        public List<GoodType> GoodFPTypes
        {
            // A new list on each read; IDs run from 1 to 15 without 13, and Value holds a short
            // letter code per type.
            get
            {
                List<GoodType> types = new List<GoodType>() {
                    new GoodType { ID = 1, Name = "Товар", Value = "Т"},
                    new GoodType { ID = 2, Name = "Подакцизный товар", Value = "АТ"},
                    new GoodType { ID = 3, Name = "Работа", Value = "Р"},
                    new GoodType { ID = 4, Name = "Услуга", Value = "У"},
                    new GoodType { ID = 5, Name = "Ставка азартной игры", Value = "СА"},
                    new GoodType { ID = 6, Name = "Выигрыш азартной игры", Value = "ВА"},
                    new GoodType { ID = 7, Name = "Лотерейный билет", Value = "СЛ"},
                    new GoodType { ID = 8, Name = "Выигрыш лотереи", Value = "ВЛ"},
                    new GoodType { ID = 9, Name = "Предоставление РИД", Value = "РИД"},
                    new GoodType { ID = 10, Name = "Платеж", Value = "П"},
                    new GoodType { ID = 11, Name = "Выплата", Value = "В"},
                    new GoodType { ID = 12, Name = "Агентское вознаграждение", Value = "АВ"},
                    new GoodType { ID = 14, Name = "Составной предмет расчета", Value = "СПР"},
                    new GoodType { ID = 15, Name = "Иной предмет расчета", Value = "ИПР"},
                };
                return types;
            }
        }

        #endregion

        /// <summary>
        /// Получение данных на список компонентов ресурсов в связке с default(BindingSource) - this.bsDictionary
        /// </summary>
        /// <param name="bsGoodsRecipes">Данные компонент BindingSource</param>
        /// <param name="dtProperties">Свойст товара</param>
        public void FillComponents(BindingSource bsGoodsRecipes, DataTable dtProperties = null)
        {
            // Only recipes (TypeID 4) have components; for any other type the binding source
            // filter is left as it was.
            if (TypeID != 4)
                return;

            // The filter stays applied after the method returns, so the binding source then shows
            // this recipe's rows.
            bsGoodsRecipes.Filter = String.Format("RecipeID = {0}", this.ID);
            // Components are built once; a second call only re-applies the filter and keeps the
            // existing list, even if the recipe rows changed since.
            if (this.Components != null)
                return;

            this.Components = new List<Recipe>();
            foreach (DataRowView row in bsGoodsRecipes)
            {
                // Each component is resolved through the shared catalogue binding source, so its
                // fields come from the catalogue row with the component's ID, and the catalogue
                // position moves as a side effect.
                Recipe comp = new Recipe()
                {
                    RecipeID = this.ID,
                    ID = (int)row["ComponentID"],
                    bsDictionary = this.bsDictionary
                };
                // Passing true clears the catalogue filter before the ID search, so components
                // hidden by a filter are still found.
                comp.FindDictionary(true);
                // Minimum stock is not loaded for components.
                comp.GetGood(dtProperties, false, false);
                comp.Quantity = Convert.ToDecimal(row["Quantity"]);
                this.Components.Add(comp);

                // Each component is asked to fill its own components from the same recipe binding
                // source and property table.
                comp.FillComponents(bsGoodsRecipes, dtProperties);
            }
        }

        /// <summary>
        /// Вычисление следующего кода
        /// </summary>
        /// <returns>Значение кода</returns>
        public string GetMaxCode()
        {
            // Passes the Goods table name to the base class implementation.
            return GetMaxCode(TableName);
        }

        /// <summary>
        /// Вычисление следующего кода
        /// </summary>
        /// <returns>Значение кода</returns>
        public string GetMaxCodeSpecial(int GroupID = 0)
        {
            // Passes the Goods table name and group to the base class implementation.
            return GetMaxCodeSpecial(TableName, GroupID);
        }

        /// <summary>
        /// Вычисление максимального кода на весовые товары
        /// </summary>
        /// <returns>Возвращает максимальное значение кода согласно логу штриходов весовых товаров</returns>
        public string GetMaxCodeIsWeight()
        {
            // See GetMaxCodeIsWeightBase for how the next weight code is derived.
            return GetMaxCodeIsWeightBase();
        }

        /// <summary>
        /// Loads RecipesInfo for this ID into both the public properties and the snapshots; on a
        /// SQL error nothing changes, and without a RecipesInfo row both become empty strings.
        /// </summary>
        public void GetRecipeInfo()
        {
            if (!GetRecipeInfoBase(out String Description, out String Preparation))
                return;

            this.RecipeDescription = Description;
            this.RecipePreparation = Preparation;

            this.recipeDescription = Description;
            this.recipePreparation = Preparation;
        }

        /// <summary>
        /// Non-recipe goods report success without a write. A recipe is written only when a public
        /// value differs from its snapshot; e.g. after GetRecipeInfo loads "A" and the text is
        /// edited to "B" the upsert runs, while unchanged text returns true with no query.
        /// </summary>
        public bool AddUpdateRecipeInfo()
        {
            if (TypeID != (int)EGoodType.Recipe)
                return true;

            if (recipeDescription != RecipeDescription || recipePreparation != RecipePreparation)
                return InsertUpdateRecipeInfoBase();

            return true;
        }

        /// <summary>
        /// Данные по всем ценам
        /// </summary>
        /// <returns>Ценовые пары (цены) всех товаров всех товаров</returns>
        public static DataTable GetAllPrices()
        {
            // A throwaway instance with ID 0 exists only to reach the instance query method; this
            // query does not use the ID.
            return new Good_v2().GetAllPricesBase();
        }

        /// <summary>
        /// Данные по свойствам товаров без учета типов
        /// </summary>
        /// <returns>Свойства товаров без учета типов</returns>
        public static DataTable GetAllProperties()
        {
            // Same throwaway-instance pattern; the result carries every property of every good.
            return new Good_v2().GetAllPropertiesBase();
        }

        /// <summary>
        /// Остаток товара по объектам
        /// </summary>
        /// <param name="GoodID">Товар</param>
        /// <param name="AttributeID">Аттрибут товара</param>
        /// <returns>Данные по остаткам товара на объектах</returns>
        public static DataTable GetQuantity(int GoodID, int AttributeID)
        {
            // Stock of one good and attribute, one row per object, 0 where Store has none.
            return new Good_v2().GetQuantityBase(GoodID, AttributeID);
        }

        /// <summary>
        /// Остаток товара на выбранную дату
        /// </summary>
        /// <param name="Before">Дата окончания периода</param>
        /// <param name="ObjectID">Объект</param>
        /// <returns>Данные по остаткам товара</returns>
        public static DataTable GetQuantity(DateTime Before, int ObjectID = 0)
        {
            // Stock as of a date, derived from operations rather than Store; ObjectID 0 returns
            // every object.
            return new Good_v2().GetQuantityBase(Before, ObjectID);
        }

        /// <summary>
        /// Получить данные на список компонентов ресурсов
        /// </summary>
        /// <param name="dsGlobalData">Набор данных</param>
        public static bool GetRecipes(DataSet dsGlobalData)
        {
            // Fills, or clears and refills, the Recipes table of the DataSet with every recipe
            // component.
            return new Good_v2().GetRecipesBase(dsGlobalData);
        }

        /// <summary>
        /// Обновление статуса товара
        /// </summary>
        /// <param name="GroupID">
        /// Базовое состояние 0
        ///  - Обновление статуса конкретного товара согласно this.Status
        ///  - Обновления группы товара согласно this.Status и this.GroupID
        ///  - Обновления всех товаров согласно this.Status
        /// </param>
        /// <returns>true = 1-обновлены, false = 0-остались без изменения</returns>
        public bool UpdateStatus(int GroupID = 0, Boolean IsOneRecorde = true)
        {
            // Passes the Goods table name to the base class implementation, which decides the
            // scope from GroupID and IsOneRecorde.
            return UpdateStatus(TableName, GroupID, IsOneRecorde);
        }

        /// <summary>
        /// Удаление товара
        /// </summary>
        public bool RemoveGood()
        {
            // The delete only succeeds when the good has no operations and is not a recipe
            // component; then the current catalogue row is removed, so bsDictionary must already
            // be positioned on this good (FindDictionary or GetFind do that).
            bool IsEdited = this.RemoveGoodBase();
            if (IsEdited && bsDictionary != null)
                bsDictionary.RemoveCurrent();

            // Only a successful removal is logged, with name, ID and code.
            if (IsEdited)
                ApplicationLog.AddRecord(string.Format("Товар [{0}] [ID:{1}] [Code:{2}] удалён!", this.DisplayName, this.ID, this.Code), ELogStatus.Information, "TeltaRex Commerce");

            return IsEdited;
        }

        /// <summary>
        /// Обновление информации о записи связанном с текущим объектом 
        /// </summary>
        /// <param name="CurrentRow">Связанная строка в таблице</param>
        private void UpdateDataDictionary(DataRowView CurrentRow)
        {
            // Copies the good's fields into the catalogue row so the in-memory list matches what
            // was saved, without reloading from SQL.
            CurrentRow["ID"] = this.ID;
            CurrentRow["Code"] = this.Code;
            CurrentRow["DisplayName"] = this.DisplayName;
            CurrentRow["PrintName"] = this.PrintName;
            CurrentRow["Description"] = this.Description;
            CurrentRow["Barcode"] = this.Barcode;
            CurrentRow["MeasureMain"] = this.MeasureMain;
            CurrentRow["MeasureAdv"] = this.MeasureAdv;
            CurrentRow["PriceIn"] = this.PriceIn;
            CurrentRow["PriceOut"] = this.PriceOut;
            // The row's existing Quantity is kept; a DBNull or non-numeric value becomes 0 because
            // TryParse leaves 0 on failure.
            Decimal.TryParse(CurrentRow["Quantity"].ToString(), out decimal quantity);
            CurrentRow["Quantity"] = quantity != 0 ? quantity : 0;
            CurrentRow["Ratio"] = this.Ratio;
            CurrentRow["IsWeight"] = this.IsWeight;
            CurrentRow["VatGroupID"] = this.VatGroupID;
            // VAT code, name and rate are looked up from the VAT groups by VatGroupID on each
            // call; if the ID is not found those three columns keep their previous values, or stay
            // empty on a new row.
            var bsVatGoods = new BindingSource { DataSource = VATGood.GetVATGroups() };
            int findVatGoodIndex = bsVatGoods.Find("ID", this.VatGroupID);

            if (findVatGoodIndex != -1)
            {
                bsVatGoods.Position = findVatGoodIndex;

                CurrentRow["VatGroupCode"] = ((DataRowView)bsVatGoods.Current)["Code"];
                CurrentRow["VatGroupName"] = ((DataRowView)bsVatGoods.Current)["DisplayName"];
                CurrentRow["VatValue"] = ((DataRowView)bsVatGoods.Current)["VatValue"];
            }
            CurrentRow["TypeID"] = this.TypeID;
            CurrentRow["TypeGoodFPID"] = this.TypeGoodFPID;
            CurrentRow["GroupID"] = this.GroupID;
            CurrentRow["PriceOut"] = this.PriceOut;
            CurrentRow["GroupReference"] = this.GroupReference;
            CurrentRow["Status"] = this.Status;

            // EndEdit on the binding source commits the pending edit, including the row just
            // created by AddNew in AddGood.
            bsDictionary.EndEdit();
        }

        /// <summary>
        /// Получение всех неудалённых позиций товаров в выбранном DataSet
        /// </summary>
        /// <param name="dsGlobalData">Выбранный DataSet</param>
        public static bool GetGoods(DataSet dsGlobalData, int ObjectID, int PriceGroupID = 2)
        {
            // ObjectID 0 sums stock over all objects, any other ID shows that object only; the
            // DataSet's Goods table is cleared first, or created if missing.
            return new Good_v2().GetGoodsBase(dsGlobalData, ObjectID, PriceGroupID);
        }

        /// <summary>
        /// Получение всех неудалённых позиций товаров в выбранном DataSet
        /// </summary>
        /// <param name="dsGlobalData">Выбранный DataSet</param>
        public static bool GetAlkoGoods(DataSet dsGlobalData, int ObjectID, int PriceGroupID = 2)
        {
            // Fills the same Goods table of the DataSet as GetGoods, replacing its rows.
            return new Good_v2().GetAlkoGoodsBase(dsGlobalData, ObjectID, PriceGroupID);
        }

        /// <summary>
        /// Загрузка данных о товарах для печати
        /// </summary>
        public static DataTable GetDataForLabels(string Filter)
        {
            // Filter is a comma-separated list of good IDs; blank loads every good. Prices use
            // group 2 and stock object 1.
            return new Good_v2().GetDataForLabelsBase(Filter);
        }

        /// <summary>
        /// Загрузка данных о свойствах товаров для печати
        /// </summary>
        public static DataTable GetPropertiesForLabels(string Filter)
        {
            // Same comma-separated ID filter; blank returns properties of all goods.
            return new Good_v2().GetPropertiesForLabelsBase(Filter);
        }

        /// <summary>
        /// Загрузка данных о ценах товаров для печати
        /// </summary>
        public static DataTable GetPricesForLabels(string Filter)
        {
            // Same comma-separated ID filter over GoodsPrices; blank returns every price of every
            // good.
            return new Good_v2().GetPricesForLabelsBase(Filter);
        }

        /// <summary>
        /// Выбор атрибута по штриходу
        /// </summary>
        /// <param name="Barcode">Штриход</param>
        public static DataTable GetAttributeWithBarcode(string Barcode)
        {
            // Matches the exact attribute barcode; several attributes sharing a barcode all
            // appear.
            return new Good_v2().GetAttributeWithBarcodeBase(Barcode);
        }

        public static DataTable GetTestGoods()
        {
            // Returns the five highest IDs in group 1.
            return new Good_v2().GetTestGoodsBase();
        }

        /// <summary>
        /// Получение данных в DataTable (без учета статуса)
        /// </summary>
        /// <returns>Данные всех товаров DataTable</returns>
        public static DataTable GetGoods(int ObjectID, int PriceGroupID = 2)
        {
            // Uses a private DataSet and returns its Goods table; since the table is created
            // before the query runs, a failed load returns an empty table rather than null.
            DataSet dsGoods = new DataSet();
            bool isGetGoods = new Good_v2().GetGoodsBase(dsGoods, ObjectID, PriceGroupID);
            return dsGoods.Tables[TableName];
        }

        /// <summary>
        /// Поиск и выбор товара согласно ID определённого при помощи родительского класса 
        /// </summary>
        public bool FindDictionary(Boolean IsResetFilter = false)
        {
            // Needs bsDictionary set. Without the reset, Find searches only the rows the current
            // filter shows, so a good hidden by the filter gives false and the position does not
            // move.
            if (IsResetFilter)
                bsDictionary.RemoveFilter();

            // Find returns the index within the current view, which is then used as the position.
            int findGoodIndex = bsDictionary.Find("ID", this.ID);
            if (findGoodIndex == -1)
                return false;
            else
            {
                bsDictionary.Position = findGoodIndex;
                return true;
            }
        }

        /// <summary>
        /// Поиск товара по ID в справочнике
        /// </summary>
        /// <param name="isLoadMinimalQuantity">Загружать минимальный остаток</param>
        public bool GetFind(BindingSource bsDictionary, DataTable dtProperties, int goodID, bool isLoadMinimalQuantity = false)
        {
            // Replaces the instance's catalogue source and clears its filter, so the search covers
            // every row regardless of status.
            this.bsDictionary = bsDictionary;

            this.bsDictionary.RemoveFilter();

            int findGoodIndex = this.bsDictionary.Find("ID", goodID);
            if (findGoodIndex == -1)
            {
                // A missing ID is logged as a warning and the object's fields stay as they were.
                AppLogs.MessageLog(string.Format("Не удалось найти товар с [ID:{0}] в справочнике", goodID), ELogStatus.Warning);
                return false;
            }
            else
            {
                this.bsDictionary.Position = findGoodIndex;
                // Properties come from the given table; minimum stock only when asked.
                GetGood(dtProperties, false, isLoadMinimalQuantity);

                return true;
            }
        }

        /// <summary>
        /// Првоерят тест символ на соответствие штриходу или другим базовым объектам
        /// </summary>
        public bool GetFind(OperationData opData, string textSearch, bool isLoadMinimalQuantity = false)
        {
            // Tries, in order: a manual price, an excise mark, a weight barcode, then Code, the
            // barcode table and DisplayName. True means the text was handled even if ID ends as 0
            // (declined or unknown mark, good missing from the catalogue); false means nothing
            // matched or an exception was logged.
            try
            {
                // Данные по товарам и штриходам
                this.bsDictionary = opData.bsGoods;

                // Множество базовых вариантов для поиска
                string[] searchKeys = new string[] { "[Code]", "[Barcode]", "[DisplayName]" };

                // Text starting with "=" plus at least one character is a manual price for the
                // good with Code "1". Example: "=150", after ConvertString.ChangeSeparator, parses
                // 150, selects that good and sets PriceOut to 150; "=abc" returns false.
                if (textSearch.StartsWith("=") && textSearch.Length >= 2)
                {
                    textSearch = ConvertString.ChangeSeparator(textSearch);
                    if (!Decimal.TryParse(textSearch.Substring(1), out decimal manualPrice))
                        return false;

                    // The filter is cleared so the Code "1" good is found whatever the previous
                    // search left applied.
                    bsDictionary.RemoveFilter();

                    int findIndex = bsDictionary.Find("Code", "1");
                    if (findIndex == -1)
                        return false;

                    bsDictionary.Position = findIndex;

                    // Loads the Code "1" good's catalogue fields before its price is replaced.
                    GetGood((DataTable)opData.bsGoodProperty.DataSource, false, isLoadMinimalQuantity);
                    // PriceOut is overwritten after GetGood, which had loaded the catalogue price.
                    PriceOut = manualPrice;
                    return true;
                }

                // Excise marks are tried before any barcode lookup; a mark that matches no good
                // returns false from CheckMarkExise and lets the search continue.
                if (CheckMarkExise(opData, textSearch))
                    return true;

                // Проверка поиск весового товара и выбор из справочника
                if (Validations.IsWeightPrefix(textSearch))
                {
                    // Weight barcodes in the catalogue carry "w" after their first seven
                    // characters, the pattern UpdateBarcodeMainBase writes, so the first seven
                    // scanned characters plus "w%" select the good; only statuses 1 and 2 qualify.
                    bsDictionary.Filter = $"Status IN (1,2) AND Barcode LIKE '{textSearch.Substring(0, 7).Replace("'", "''")}w%'";
                    int wUpperCount = textSearch.Length - 8; // 7 - длина префикса, 1 - длина сепаратора который обрезаем
                    // The weight digits are the characters after the seven-character prefix, minus
                    // the final one. Example: "2200123005005" gives Substring(7, 5) = "00500", so
                    // Weight is 500; unparseable digits leave 0.
                    Decimal.TryParse(textSearch.Substring(7, wUpperCount), out decimal weight);
                    // When no weight good matches, the same text falls through to the ordinary
                    // keys.
                    if (bsDictionary.Count != 0)
                    {
                        //присваиваем положение таблице отвечающей за отображение
                        bsDictionary.Position = 1;
                        // Catalogue fields are loaded first and Weight is set afterwards, since
                        // GetGood does not touch Weight.
                        GetGood((DataTable)opData.bsGoodProperty.DataSource, false, isLoadMinimalQuantity);
                        this.Weight = weight;
                        return true;
                    }
                }

                // Если не найден весовой товар, то начинаем искать по кодам в справочнике или в таблице штриходов
                foreach (string col in searchKeys)
                {
                    // Выбор условия отбора по текущему типу товара (сравнить первый по наименованию и коду)
                    // Первый вариант поиска в таблице Товаров
                    bsDictionary.RemoveFilter();
                    // Key order matters: Code first, then the barcode table, then DisplayName; the
                    // first key with a hit decides the result.
                    switch (col)
                    {
                        case "[Code]":
                        case "[DisplayName]": // добавлен status, для работы F7
                            // Code and name must match exactly among goods with status 1 or 2;
                            // quotes in the text are doubled for the filter expression.
                            bsDictionary.Filter = "Status IN (1,2) AND " + col + " = '" + textSearch.Replace("'", "''") + "'";
                            if (bsDictionary.Count == 0)
                                continue;

                            // Several goods with the same code or name return true without loading
                            // any of them, leaving ID unchanged and the filtered list for the
                            // caller.
                            if (bsDictionary.Count > 1)
                                return true;

                            bsDictionary.Position = 1;

                            // Exactly one match: its catalogue fields are loaded and the search
                            // ends.
                            GetGood((DataTable)opData.bsGoodProperty.DataSource, false, isLoadMinimalQuantity);
                            return true;

                        // Barcode hits are looked up in the combined barcode table built by
                        // GetAllBarcodesBase (main, extra and attribute barcodes), also limited to
                        // statuses 1 and 2.
                        case "[Barcode]":
                            // Второй вариант поиска в таблице Штриходов
                            opData.bsGoodsBarcodes.Filter = "Status IN (1,2) AND [Barcode] = '" + textSearch.Replace("'", "''") + "'";
                            if (opData.bsGoodsBarcodes.Count == 0)
                                continue;

                            // A barcode hit leaves the switch and is handled below; Code and
                            // DisplayName never reach that code.
                            break;
                        default:
                            continue;
                    }

                    // Если поиск не соответствует штрихкоду, то продолжаем перебор
                    if (opData.bsGoodsBarcodes.Count > 1)
                    {
                        int GoodID;
                        // When several barcode rows all belong to one good, for example its main
                        // barcode also stored as an attribute barcode, that good is loaded here.
                        if (IsUniqueGoodID(opData.bsGoodsBarcodes, out GoodID))
                        {
                            // The unique good's ID must be set before FindDictionary, which
                            // searches by ID.
                            this.ID = GoodID;
                            // Устанвливаем положение базового справочника
                            if (!FindDictionary())
                            {
                                // A good missing from the catalogue view ends the search as
                                // handled with ID 0.
                                this.ID = 0;
                                return true;
                            }

                            // Loads the unique good; attribute data is not taken from the barcode
                            // rows on this path.
                            GetGood((DataTable)opData.bsGoodProperty.DataSource, false, isLoadMinimalQuantity);
                        }

                        // With FirstSelectGood off, an ambiguous barcode stops here returning
                        // true; with it on, the first barcode row is taken below and its good
                        // replaces any loaded above.
                        if (CurrentSettings_v2.FirstSelectGood == false)
                            return true;
                    }

                    // Устанавливаем положение на первую найденную строчку
                    opData.bsGoodsBarcodes.Position = 0;
                    // The first matching barcode row decides the good and supplies the attribute
                    // data.
                    DataRowView RowFindBarcode = (DataRowView)opData.bsGoodsBarcodes.Current;

                    // Присваиваем первый найденный товар
                    this.ID = Convert.ToInt32(RowFindBarcode["GoodID"]);

                    // Устанвливаем положение базового справочника
                    if (!FindDictionary())
                    {
                        // A barcode whose good is missing from the catalogue view ends the search
                        // as handled with ID 0.
                        this.ID = 0;
                        return true;
                    }
                    // Catalogue fields are loaded before the barcode row's attribute values
                    // overlay them.
                    GetGood((DataTable)opData.bsGoodProperty.DataSource, false, isLoadMinimalQuantity);

                    // Attribute barcodes may carry their own purchase price; 0 keeps the catalogue
                    // PriceIn. AttributePrice takes the row's PriceOut, which is 0 for
                    // non-attribute barcodes.
                    PriceIn = Convert.ToDecimal(RowFindBarcode["PriceIn"]) == 0 ? PriceIn : Convert.ToDecimal(RowFindBarcode["PriceIn"]);
                    // Non-attribute barcodes give AttributeID 0 and an empty AttributeValue.
                    AttributeID = Convert.ToInt32(RowFindBarcode["AttributeID"]);
                    AttributeValue = RowFindBarcode["Value"].ToString();
                    AttributePrice = Convert.ToDecimal(RowFindBarcode["PriceOut"]);
                    // Rows from Goods and GoodsBarcodes carry an empty expiration text, which
                    // fails to parse and leaves DateTime.MinValue.
                    DateTime.TryParse(RowFindBarcode["AttributeExpirationDate"].ToString(), out DateTime AttributeExpirationDate);
                    this.AttributeExpirationDate = AttributeExpirationDate;
                    return true;
                }
                // No key matched the text.
                return false;
            }
            catch (Exception ex)
            {
                // Any exception during the search is logged at information level and reported as
                // not found.
                AppLogs.MessageLog(ex, "Метод [Good_v2.GetFind]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// True when every row in the view has the same GoodID, which is returned. Example: rows 5,
        /// 5 give true and 5; rows 5, 7 give false at the second row. An empty view returns true
        /// with GoodID 0, and a row with GoodID 0 lets the next row's ID take its place.
        /// </summary>
        public static bool IsUniqueGoodID(BindingSource bsGoodsBarcodes, out int GoodID)
        {
            GoodID = 0;
            foreach (DataRowView row in bsGoodsBarcodes)
            {
                if (GoodID == 0)
                    GoodID = Convert.ToInt32(row["GoodID"]);

                if (GoodID == Convert.ToInt32(row["GoodID"]))
                    continue;

                return false;
            }
            return true;
        }

        /// <summary>
        /// Поиск по коду, наименованию и штрихкоду
        /// </summary>
        /// <param name="textSearch">По чему искать?</param>
        /// <returns>Состояние поиска</returns>
        public bool GetFind(string textSearch, DataTable dtProperties)
        {
            // Uses the bsDictionary already set on the instance and leaves its filter applied.
            // Unlike the OperationData overload, the filters ignore status and Barcode means only
            // the Goods column; with several matches GetGood loads the current row of the filtered
            // view.
            if (string.IsNullOrWhiteSpace(textSearch))
                return false;

            // Множество базовых вариантов для поиска
            string[] searchKeys = new string[] { "[Code]", "[Barcode]", "[DisplayName]" };

            // Выбор условия отбора по текущему типу товара (сравнить первый по наименованию и коду)
            foreach (string col in searchKeys)
            {
                // Первый вариант поиска в таблице Товаров
                bsDictionary.Filter = col + " = '" + textSearch.Replace("'", "''") + "'";
                if (bsDictionary.Count == 0)
                    continue;

                // Loads the row the binding source points at after the filter, without minimum
                // stock.
                GetGood(dtProperties, false, false);
                return true;
            }

            // Данные не найдены
            return false;
        }

        private bool CheckMarkExise(OperationData opData, string textSearch)
        {
            // Marks are only recognised under the Россия country setting.
            if (CurrentSettings_v2.Country != (int)COUNTRY.Россия) // только для национальных онлайн касс
                return false;

            if (string.IsNullOrWhiteSpace(textSearch))
                return false;

            // Spaces are removed and the text passed through ConvertString.TranslateKey before it
            // is classified.
            textSearch = ConvertString.TranslateKey(textSearch.Replace(" ", ""), true);
            EMarkCodeType eMarkCodeType = MarkProduction.GetCodeType(textSearch);

            // Для регионального варианта нет \u001D разделителя групп
            switch (eMarkCodeType)
            {
                case EMarkCodeType.MarkShoesNotSymbol:
                    textSearch = textSearch.Insert(31, "\u001D");
                    textSearch = textSearch.Insert(38, "\u001D");
                    eMarkCodeType = EMarkCodeType.MarkShoes;
                    break;

                // Box marks get separators at 25 and 36, leaving ten original characters between
                // them.
                case EMarkCodeType.MarkBoxNotSymbol:
                    textSearch = textSearch.Insert(25, "\u001D");
                    textSearch = textSearch.Insert(36, "\u001D");
                    eMarkCodeType = EMarkCodeType.MarkBox;
                    break;

                // Text that is not a recognised mark leaves the method without touching ID.
                case EMarkCodeType.None:
                    return false;
            }

            // The good is identified from the mark by GetGoodID, which also leaves the property
            // binding source filtered to TypeID=6.
            this.ID = GetGoodID(opData.bsGoodProperty, textSearch, eMarkCodeType);
            // An unknown mark is shown to the operator and logged, and false lets GetFind keep
            // searching the same text as a code or barcode.
            if (this.ID == 0)
            {
                string notify = "Товар с аккцизной маркой [" + textSearch + "] не найден в базе.";
                opData.SetResponse(notify, (int)EResponseType.Warning);
                ApplicationLog.AddRecord(notify, ELogStatus.Warning, "TeltaRex Commerce");
                return false;
            }

            // A mark already used in operations needs confirmation; declining sets ID 0 and
            // returns true, so the text is consumed without adding a good.
            if (Excises.CheckExcise(textSearch))
            {
                bool Answer = opData.SetResponse("Данная марка(акциз) уже участвовала в операциях. Желаете добавить в операцию?", (int)EResponseType.Confirm);
                if (Answer == false)
                {
                    this.ID = 0;
                    return true;
                }
                // Confirmed reuse is logged with the mark text.
                ApplicationLog.AddRecord("Пользователь подтвердил добавление марки " + textSearch + " в операцию.", ELogStatus.Warning, "TeltaRex Commerce");
            }

            // The catalogue filter is reset before locating the good; a good absent from the
            // catalogue also ends with ID 0 and true.
            if (!FindDictionary(true))
            {
                this.ID = 0;
                return true;
            }

            GetGood((DataTable)opData.bsGoodProperty.DataSource, false, false);
            // The normalised mark, with any inserted separators, is kept with its type for the
            // operation.
            Mark = new Operation.MarksGood() { GoodID = this.ID, MarkCodeType = eMarkCodeType, Mark = textSearch };

            return true;
        }

        /// <summary>
        /// Searches the whole property table, any type, for the first exact Value match, then
        /// positions the catalogue on its good without clearing the catalogue filter; loading the
        /// good's fields is left to the caller.
        /// </summary>
        public bool GetGoodByProperty(DataTable dtProperties, string findValue)
        {
            var bsProperties = new BindingSource { DataSource = dtProperties };
            bsProperties.RemoveFilter();

            int findGoodIndex = bsProperties.Find("Value", findValue);
            if (findGoodIndex == -1)
            {
                AppLogs.MessageLog("Не удалось найти товар с значением в свойстве: " + findValue, ELogStatus.Warning);
                return false;
            }
            else
            {
                bsProperties.Position = findGoodIndex;
                // The found property row supplies the good ID used for the catalogue search.
                this.ID = (int)((DataRowView)bsProperties.Current)["GoodID"];

                return FindDictionary();
            }
        }
        /// <summary>
        /// Returns 0 when no good matches or the mark type is not handled.
        /// </summary>
        public static int GetGoodID(BindingSource bsGoodProperty, string Code, EMarkCodeType eMarkCodeType)
        {
            int findIndex;
            int GoodID = 0;

            // The filter stays on the binding source after the method returns.
            bsGoodProperty.Filter = "TypeID=6"; // работа выполняется со свойством [GTIN]

            switch (eMarkCodeType)
            {
                case EMarkCodeType.Mark:
                case EMarkCodeType.MarkBoxNotSymbol:
                case EMarkCodeType.MarkBox:
                case EMarkCodeType.Common:
                case EMarkCodeType.MarkShoesNotSymbol:
                case EMarkCodeType.MarkShoes:
                    // The GTIN is extracted as a number; the first lookup compares against the
                    // long value, the second against it zero-padded to 14 digits. Example:
                    // 4601234567890 is retried as "04601234567890".
                    long gtin = MarkProduction.GetGTIN(Code);
                    findIndex = bsGoodProperty.Find("Value", gtin);

                    // Попытка поиска с длиной штриход 0 - больше 13 до 13
                    if (findIndex == -1)
                    {
                        findIndex = bsGoodProperty.Find("Value", gtin.ToString("D14"));
                        if (findIndex == -1)
                            return GoodID;
                    }
                    break;

                case EMarkCodeType.ExciseOld:
                    // Older excise marks are matched through the alcohol code extracted by
                    // MarkProduction.
                    findIndex = bsGoodProperty.Find("Value", MarkProduction.GetAlcoholCode(Code));
                    if (findIndex == -1)
                        return GoodID;

                    break;

                case EMarkCodeType.Excise:
                    // Newer excise marks bypass the property table; Excises resolves the good ID
                    // directly.
                    GoodID = Excises.GetGoodIDByExcise(Code);
                    return GoodID;


                default:
                    return GoodID;
            }
            // Any found index is read back as the property row's GoodID.
            bsGoodProperty.Position = findIndex;
            GoodID = (int)((DataRowView)bsGoodProperty.Current)["GoodID"];
            return GoodID;
        }

        /// <summary>
        /// Получение данных о товаре из текущей строки выбранного BingingSource
        /// </summary>
        /// <param name="IsCopyData">Копировашь данные из текущей строки?</param>
        public void GetGood(DataTable dtProperty = null, Boolean IsCopyData = false, Boolean isLoadMinimalQuantity = true)
        {
            // Reads the catalogue's current row, so bsDictionary must be set and positioned first
            // (FindDictionary or GetFind).
            DataRowView CurrenRow = (DataRowView)bsDictionary.Current;
            // With IsCopyData true, ID, Code and Barcode keep this object's values while every
            // other field comes from the current row, so the row's data can be taken over under a
            // different identity.
            this.ID = IsCopyData ? ID : (int)CurrenRow["ID"];
            this.Code = IsCopyData ? Code : CurrenRow["Code"].ToString();
            this.DisplayName = CurrenRow["DisplayName"].ToString();
            this.PrintName = CurrenRow["PrintName"].ToString();
            this.Description = CurrenRow["Description"].ToString();
            this.Barcode = IsCopyData ? Barcode : CurrenRow["Barcode"].ToString();
            this.MeasureMain = CurrenRow["MeasureMain"].ToString();
            this.MeasureAdv = CurrenRow["MeasureAdv"].ToString();
            this.PriceIn = Convert.ToDecimal(CurrenRow["PriceIn"]);
            this.PriceOut = Convert.ToDecimal(CurrenRow["PriceOut"]);
            this.Ratio = Convert.ToDecimal(CurrenRow["Ratio"]);
            // IsWeight is parsed as an integer; any non-zero value gives true, and a value that is
            // not an integer gives false.
            Int32.TryParse(CurrenRow["IsWeight"].ToString(), out int IsWeight);
            this.IsWeight = Convert.ToBoolean(IsWeight);
            this.VatGroupID = (int)CurrenRow["VatGroupID"];
            this.VatGroupCode = CurrenRow["VatGroupCode"].ToString();
            this.VatValue = Convert.ToDecimal(CurrenRow["VatValue"]);
            this.TypeID = (int)CurrenRow["TypeID"];
            this.TypeGoodFPID = Convert.ToInt32(CurrenRow["TypeGoodFPID"]);

            // Minimum stock costs one extra query per call and is skipped for an unsaved good (ID
            // 0).
            if (isLoadMinimalQuantity)
                this.MinQuantity = ID == 0 ? 0 : GetMinQuantityBase();

            // Quantity comes from the loader's Store sum, which depends on the object chosen when
            // the catalogue was loaded.
            this.RealQuantity = Convert.ToDecimal(CurrenRow["Quantity"]);

            this.GroupID = (int)CurrenRow["GroupID"];

            // The three SQL counts become flags: any count above 0 sets the flag.
            Int32.TryParse(CurrenRow["IsAnalogs"].ToString(), out int IsAnalogs);
            this.IsAnalogs = IsAnalogs > 0 ? true : false;
            Int32.TryParse(CurrenRow["IsModifiers"].ToString(), out int IsModifiers);
            this.IsModifiers = IsModifiers > 0 ? true : false;
            Int32.TryParse(CurrenRow["CountImage"].ToString(), out int CountImage);
            this.IsImage = CountImage > 0 ? true : false;

            this.Status = (int)CurrenRow["Status"];

            // Without a supplied property table this good's own properties are queried; passing a
            // shared table, such as the one from GetAllProperties, avoids one query per good.
            if (dtProperty == null)
                dtProperty = Properties;

            // GoodProperty is rebuilt on every call from this good and the property table.
            this.GoodProperty = new GoodProperty(this, dtProperty);
        }

        private void CommonAddUpdateGood(DataTable dtProperties)
        {
            // Without a property table, each field of GoodProperty is upserted on its own; with a
            // table, GoodProperty values are written into the table and the Properties setter
            // stores them.
            if (this.GoodProperty != null && dtProperties == null)
            {
                AddUpdatePropertyBase(ID, this.GoodProperty.TaxSystem.ToString(), (int)EPropertyType.TaxSystem);
                AddUpdatePropertyBase(ID, this.GoodProperty.CodeUnique, (int)EPropertyType.CodeUnique);
                AddUpdatePropertyBase(ID, this.GoodProperty.GoodType, (int)EPropertyType.GoodType);
                AddUpdatePropertyBase(ID, this.GoodProperty.GoodFPID.ToString(), (int)EPropertyType.GoodFPID);
                AddUpdatePropertyBase(ID, this.GoodProperty.NotPrintGood.ToString(), (int)EPropertyType.NotPrintGood);
                AddUpdatePropertyBase(ID, this.GoodProperty.AlcVolume, (int)EPropertyType.AlcoVolume);
                AddUpdatePropertyBase(ID, this.GoodProperty.Producer, (int)EPropertyType.Producer);
                AddUpdatePropertyBase(ID, this.GoodProperty.Capacity, (int)EPropertyType.Capacity);
                AddUpdatePropertyBase(ID, this.GoodProperty.CodeAP, (int)EPropertyType.CodeAP);
                AddUpdatePropertyBase(ID, this.GoodProperty.GUID, (int)EPropertyType.GUID);

                // Importer is only written when it has text, so an empty importer neither creates
                // nor clears a row.
                if (!String.IsNullOrWhiteSpace(this.GoodProperty.Importer))
                    AddUpdatePropertyBase(ID, this.GoodProperty.Importer, (int)EPropertyType.Importer);
            }
            else if (dtProperties != null)
            {
                // Only the listed property types are overwritten from GoodProperty; other rows
                // keep what the caller put in them. Writing a cell turns an Unchanged row into
                // Modified, so the setter will store it.
                foreach (DataRow row in dtProperties.Rows)
                {
                    Int32.TryParse(row["TypePropertyID"].ToString(), out Int32 typePropertyID);
                    switch ((EPropertyType)typePropertyID)
                    {
                        case EPropertyType.GoodFPID:
                            row["Value"] = this.GoodProperty.GoodFPID;
                            break;
                        case EPropertyType.NotPrintGood:
                            row["Value"] = this.GoodProperty.NotPrintGood;
                            break;
                        case EPropertyType.TaxSystem:
                            row["Value"] = this.GoodProperty.TaxSystem;
                            break;
                        case EPropertyType.ButtonColor:
                            // Colours are stored as their ARGB integer and the font as
                            // FontConverter text.
                            row["Value"] = this.GoodProperty.ButtonColor.ToArgb();
                            break;

                        case EPropertyType.ButtonFont:
                            FontConverter converter = new FontConverter();
                            row["Value"] = converter.ConvertToString(this.GoodProperty.ButtonFont);
                            break;

                        case EPropertyType.ButtonFontColor:
                            row["Value"] = this.GoodProperty.ButtonFontColor.ToArgb();
                            break;

                        case EPropertyType.Organization:
                            row["Value"] = this.GoodProperty.Organization;
                            break;

                        case EPropertyType.AttachFile:
                            row["Value"] = this.GoodProperty.AttachFile;
                            break;

                        case EPropertyType.GoodType:
                            row["Value"] = this.GoodProperty.GoodType;
                            break;
                    }
                }
                // Assigning the table runs the Properties setter, which inserts or updates each
                // Added or Modified row.
                this.Properties = dtProperties;
            }

            // These three run on both paths: minimum stock for object 0, the image (skipped when
            // ImageData is null) and recipe info (only for recipes whose text changed).
            AddUpdateQuantityBase(this.ID, this.MinQuantity);
            AddUpdateImageBase(this.ImageData);
            AddUpdateRecipeInfo();
        }

        /// <summary>
        /// Добавление нового товара с данными по умолчанию
        /// </summary>
        /// <param name="IsChangePrice">Добавлять ценовую информацию (PriceIn, PriceOut)?</param>
        public Good_v2 AddGood(Boolean IsChangePrice)
        {
            // All tables null: each related table is re-read and assigned back, which writes
            // nothing for unchanged rows.
            return AddGood(null, null, null, null, null, null, null, null, IsChangePrice);
        }

        /// <summary>
        /// Обновление товара с данными по умолчанию
        /// </summary>
        /// <param name="IsChangePrice">Добавлять ценовую информацию (PriceIn, PriceOut)?</param>
        public Good_v2 UpdateGood(Boolean IsChangePrice)
        {
            // Same defaults as AddGood(bool), applied to an existing good.
            return UpdateGood(null, null, null, null, null, null, null, null, IsChangePrice);
        }

        /// <summary>
        /// Добавление нового товара с данными по умолчанию
        /// </summary>
        public Good_v2 AddGood(DataTable dtPrices = null, DataTable dtProperties = null, DataTable dtAttributes = null, DataTable dtBarcodes = null, DataTable dtRecipe = null, DataTable dtMeasures = null, DataTable dtAnalogs = null, DataTable dtModifiers = null, bool IsChangePrice = false)
        {
            // Добавление нового товара, получение ID по новому товару
            bool IsAddedGood = InsertGoodBase();
            // Every later write depends on the ID set by InsertGoodBase, so a failed insert stops
            // here with null.
            if (!IsAddedGood)
                return null;


            // A null argument assigns back the table just read from the database; for the tables
            // this class reads itself, Fill leaves the rows Unchanged, so the setter writes
            // nothing. A supplied table has its Added, Modified and Deleted rows written under the
            // new ID.
            Attributes = dtAttributes == null ? Attributes : dtAttributes;
            Barcodes = dtBarcodes == null ? Barcodes : dtBarcodes;
            Recipe = dtRecipe == null ? Recipe : dtRecipe;
            Measures = dtMeasures == null ? Measures : dtMeasures;
            Analogs = dtAnalogs == null ? Analogs : dtAnalogs;
            Modifiers = dtModifiers == null ? Modifiers : dtModifiers;

            // Вариант запроса для обновления только по входящей и исходящей цене
            if (IsChangePrice)
            {
                // In price-only mode prices are inserted directly and only when positive: PriceIn
                // under group 1, PriceOut under the good's PriceGroupID. No price-change operation
                // is recorded on this path.
                if (PriceIn > 0)
                    AddPriceBase(PriceIn, 1);

                if (PriceOut > 0)
                    AddPriceBase(PriceOut, PriceGroupID);
            }
            else
            {
                // Otherwise the Prices setter writes the table, logging a price-change document
                // when enabled.
                Prices = dtPrices == null ? Prices : dtPrices;

                // Prices is read again from the database, so PriceIn and PriceOut reflect what was
                // stored. Example: rows (group 1, 80) and (group 2, 120) with PriceGroupID 2 give
                // PriceIn 80 and PriceOut 120; other groups are ignored.
                foreach (DataRow row in Prices.Rows)
                {
                    int priceGroupID = Convert.ToInt32(row["PriceGroupID"]);
                    if (priceGroupID == 1)
                        PriceIn = Convert.ToDecimal(row["Price"]);
                    else if (priceGroupID == this.PriceGroupID)
                        PriceOut = Convert.ToDecimal(row["Price"]);
                }
            }

            // Properties, minimum stock, image and recipe info are written after the prices.
            CommonAddUpdateGood(dtProperties);

            // Если данная функция была вызвана из Наименований, то он будет активным
            if (IsAddedGood && bsDictionary != null)
            {
                // A new row is added to the catalogue binding source and filled from this object,
                // then committed by EndEdit inside UpdateDataDictionary.
                DataRowView CurrentRow = (DataRowView)bsDictionary.AddNew();
                UpdateDataDictionary(CurrentRow);
            }

            return IsAddedGood ? this : null;
        }

        /// <summary>
        /// Обновление товара с данными по умолчанию
        /// </summary>
        public Good_v2 UpdateGood(DataTable dtPrices = null, DataTable dtProperties = null, DataTable dtAttributes = null, DataTable dtBarcodes = null, DataTable dtRecipe = null, DataTable dtMeasures = null, DataTable dtAnalogs = null, DataTable dtModifiers = null, bool IsChangePrice = false)
        {
            // Обновление товара
            bool IsEdited = UpdateGoodBase();
            // Nothing else is written unless UpdateGoodBase reports affected rows.
            if (!IsEdited)
                return null;

            Attributes = dtAttributes == null ? Attributes : dtAttributes;
            Barcodes = dtBarcodes == null ? Barcodes : dtBarcodes;
            Recipe = dtRecipe == null ? Recipe : dtRecipe;
            Measures = dtMeasures == null ? Measures : dtMeasures;
            Analogs = dtAnalogs == null ? Analogs : dtAnalogs;
            Modifiers = dtModifiers == null ? Modifiers : dtModifiers;

            // Вариант запроса для обновления только по входящей и исходящей цене
            if (IsChangePrice)
            {
                // UpdateInsertPrice uses this.PriceGroupID, so it is switched to 1 for the
                // purchase price and restored before the sale price is written. Both calls insert
                // when the group has no row yet, even for a price of 0.
                int tempPrice = PriceGroupID;
                PriceGroupID = 1;
                UpdateInsertPrice(PriceIn);
                PriceGroupID = tempPrice;

                UpdateInsertPrice(PriceOut);
            }
            else
            {
                Prices = dtPrices == null ? Prices : dtPrices;

                // As in AddGood, the prices are read back from the database after the setter has
                // written them.
                foreach (DataRow row in Prices.Rows)
                {
                    int priceGroupID = Convert.ToInt32(row["PriceGroupID"]);
                    if (priceGroupID == 1)
                        PriceIn = Convert.ToDecimal(row["Price"]);
                    else if (priceGroupID == this.PriceGroupID)
                        PriceOut = Convert.ToDecimal(row["Price"]);
                }
            }

            // Properties, minimum stock, image and recipe info follow the prices.
            CommonAddUpdateGood(dtProperties);

            // Если данная функция была вызвана из Наименований, то он будет активным
            if (IsEdited && bsDictionary != null)
            {
                // Repositions the catalogue on this good's row, within the current filter, before
                // copying the saved values into it.
                FindDictionary();
                DataRowView CurrentRow = (DataRowView)bsDictionary.Current;
                UpdateDataDictionary(CurrentRow);
            }
            return IsEdited ? this : null;
        }

        public static bool GetAllBarcodes(DataSet dsGlobalData)
        {
            // Fills the GoodsBarcodes table of the DataSet that the OperationData search filters.
            return new Good_v2().GetAllBarcodesBase(dsGlobalData);
        }

        public static int UniqueNumber
        {
            get
            {
                // Next free number for generated barcodes; see GetUniqueNumberBase for how it is
                // derived.
                return new Good_v2().GetUniqueNumberBase();
            }
        }

        public static int UniqueNumberAttribute
        {
            get
            {
                // Next free number for generated attribute barcodes; see
                // GetUniqueNumberAttributeBase.
                return new Good_v2().GetUniqueNumberAttributeBase();
            }
        }

        public static DataTable GetImages()
        {
            // Only GoodID and AttributeID pairs are returned, without image data.
            return new Good_v2().GetImagesBase();
        }

        /// <summary>
        /// Добавление/Обновление изображения
        /// </summary>
        /// <returns>Состояние базового запроса: true - добавлен, false - не добавлен</returns>
        public bool AddUpdateImage(int AttributeID = 0)
        {
            // Writes ImageData for this good under the given attribute (0 for the good's own
            // image); a null ImageData returns true without a query.
            return AddUpdateImageBase(this.ImageData, AttributeID);
        }

        /// <summary>
        /// Получение изображения для выбранного товара
        /// </summary>
        /// <returns>Изображение упакованное в Bitmap</returns>
        public System.Drawing.Bitmap ReadImage()
        {
            // Returns null when there is no image or it cannot be read.
            ReadImageBase(out System.Drawing.Bitmap GoodImage);
            return GoodImage;
        }

        /// <summary>
        /// Удаление изображения
        /// </summary>
        /// <returns>Состояние базового запроса: true - удалён, false - не удалён или не существует</returns>
        public bool RemoveImage()
        {
            // An unsaved good has no image to delete.
            if (this.ID == 0)
                return false;

            return RemoveImageBase();
        }

        /// <summary>
        /// Добавление штриходов для всех товаров у которых формат кода walww.wwww, при этом код состоит из одного числа длину которого можно
        /// выразить 5-ю разрядами
        /// </summary>
        public bool UpdateBarcodeMain(int GroupID = 0)
        {
            // Fills empty barcodes of numeric-coded goods; see UpdateBarcodeMainBase for the
            // format.
            return UpdateBarcodeMainBase(GroupID);
        }

        /// <summary>
        /// Обновление единиц измерения
        /// </summary>
        /// <param name="Measure">Новая ед. изм.</param>
        /// <param name="GroupID">Для групповой операции задаётся (по умолчанию 0)</param>
        /// <param name="IsMeasureAdv">Выбор добовления основной или дополнительной ед. изм. (по умолчанию false: основной ед. изм.)</param>
        /// <returns>true - удачное изменении, false - ошибка изменения</returns>
        public bool UpdateMeasure(string Measure, int GroupID = 0, bool IsMeasureAdv = false)
        {
            // Changes MeasureMain, or MeasureAdv when IsMeasureAdv, for a group or, with GroupID
            // 0, for every good.
            return UpdateMeasureBase(Measure, GroupID, IsMeasureAdv);
        }

        /// <summary>
        /// Обновление свойст товара
        /// </summary>
        /// <param name="ValueProperty">Новое значение свойства</param>
        /// <param name="TypeID">ID типа свойства</param>
        /// <param name="GroupID">Для групповой операции задаётся (по умолчанию 0)</param>
        /// <returns>true - удачное изменении, false - ошибка изменения</returns>
        public bool UpdateProperty(int GoodID, string ValueProperty, int TypeID, int GroupID = 0)
        {

            // See UpdatePropertyBase(int, string, int, int) for how GoodID and GroupID choose
            // between one good, a group and all goods.
            return UpdatePropertyBase(GoodID, ValueProperty, TypeID, GroupID);
        }

        public bool UpdateVatGroup(int VatGroupID, int GroupID = 0)
        {
            // VatGroupID is set for a whole group or, with GroupID 0, for every good; the current
            // good's ID is not used.
            return UpdateVatGroupBase(VatGroupID, GroupID);
        }

        public bool UpdateGoodType(EGoodType eGoodType)
        {
            // Changes only the current good's TypeID.
            return UpdateGoodTypeBase(eGoodType);
        }
        #region Базовые методы
        /// <summary>
        /// Приводит строку идентификаторов через запятую к списку целых чисел для SQL
        /// </summary>
        private static string ToIdList(string Filter)
        {
            // Keeps only comma-separated parts that parse as integers and re-renders them, so the
            // SQL gets digits and commas only. Example: "12, 7,x,30" gives "12,7,30"; if nothing
            // parses, "NULL" is returned and IN (NULL) matches no row.
            List<string> ids = new List<string>();
            foreach (string part in Filter.Split(','))
            {
                if (Int32.TryParse(part.Trim(), out int id))
                    ids.Add(id.ToString());
            }
            return ids.Count == 0 ? "NULL" : String.Join(",", ids);
        }

        /// <summary>
        /// Получение всех неудалённых товаров из базы данных SQL (с учетом модификаторов/аналогов/бланков/изображений/цен/объектов)
        /// </summary>
        /// <param name="dsGlobalData">Набор данных DataSet</param>
        /// <param name="PriceGroupID">groupID прайсов</param>
        private bool GetGoodsBase(DataSet dsGlobalData, Int32 objectID, Int32 PriceGroupID)
        {
            try
            {
                // Reusing an existing table keeps the same DataTable instance, so anything bound
                // to it sees the new rows.
                if (dsGlobalData.Tables.Contains(TableName))
                    dsGlobalData.Tables[TableName].Clear();
                else
                    dsGlobalData.Tables.Add(TableName);

                // Запрос для получения статуса товара
                string query =
                    "SELECT G.[ID], G.[Code], G.[DisplayName], G.[PrintName], G.[Description], G.[Barcode], G.[MeasureMain],            " +
                    "G.[MeasureAdv], G.[Ratio], ISNULL(G.[IsWeight], 1) AS [IsWeight], ISNULL(PrcIn.Price, 0) AS [PriceIn], ISNULL(PrcOut.Price, 0) AS [PriceOut],     " +
                    "G.[VatGroupID], G.[VatGroupCode], G.[VatGroupName], G.[VatValue], G.[GroupID], GG.[Name] AS [GroupName], G.[GroupReference],     " +
                    "G.[TypeID], ISNULL(FPID.Value, 0) AS [TypeGoodFPID],                                                                " +
                    "ISNULL((CASE @ObjectID WHEN 0 THEN 0 ELSE S.Quantity END), 0) AS [Quantity],                                                            " +
                    "(SELECT COUNT(GI.GoodID) FROM [GoodsImages] GI WHERE G.[ID] = GI.GoodID) AS [CountImage],                             " +
                    "(SELECT COUNT(GA.GoodID) FROM [GoodsAnalogs] GA WHERE G.[ID] = GA.GoodID) AS [IsAnalogs],                             " +
                    "(SELECT COUNT(GM.GoodID) FROM [GoodsModifiers] GM WHERE G.[ID] = GM.GoodID) AS [IsModifiers],                         " +
                    "G.[Status]                                                                                                          " +
                    "FROM                                                                                                                " +
                    "(SELECT [Goods].[ID], [Goods].[Code], [Goods].[DisplayName], [PrintName], [Description], [Barcode], [MeasureMain],  " +
                    "[MeasureAdv], [Ratio], [IsWeight], [VatGroupID], [VatsGroups].[Code] AS [VatGroupCode], [VatsGroups].[DisplayName]  " +
                    "AS [VatGroupName], [VatsGroups].[VatValue] AS [VatValue], [GroupID], [GroupReference], [TypeID] , [Status] FROM       " +
                    "[Goods], [VatsGroups] WHERE [Goods].[VatGroupID]=[VatsGroups].[ID]) AS G                                                         " +

                    "LEFT JOIN(SELECT[GoodID], [Value] FROM [GoodsProperties] WHERE [TypeID]= 13) AS FPID ON FPID.GoodID=G.ID                        " +
                    "LEFT JOIN (SELECT [ID], [Name] FROM [GoodsGroups]) AS GG ON GG.ID = G.GroupID                                           " +
                    "LEFT JOIN (SELECT [GoodID], [Price] FROM [GoodsPrices] WHERE [PriceGroupID]= 1) AS PrcIn ON PrcIn.GoodID = G.ID        " +
                    "LEFT JOIN (SELECT [GoodID], [Price] FROM [GoodsPrices] WHERE [PriceGroupID]= @PriceGroupID) AS PrcOut ON PrcOut.GoodID = G.ID    " +
                    "LEFT JOIN (SELECT [GoodID], SUM([Quantity]) AS [Quantity] " +
                    "FROM Store WHERE ObjectID = @ObjectID" +
                    " GROUP BY [GoodID]) AS S ON S.GoodID=G.ID" +
                    " ORDER BY [ID]";

                // Запрос если текущий объект выбран "Все объекты" - Остаток будет показывать общее кол-во во всех объектах
                if (objectID == 0)
                {
                    // With ObjectID 0 the stock subquery sums Store over all objects instead of
                    // one; the other columns are the same.
                    query =
                        "SELECT G.[ID], G.[Code], G.[DisplayName], G.[PrintName], G.[Description], G.[Barcode], G.[MeasureMain],            " +
                        "G.[MeasureAdv], G.[Ratio], ISNULL(G.[IsWeight], 1) AS [IsWeight], ISNULL(PrcIn.Price, 0) AS [PriceIn], ISNULL(PrcOut.Price, 0) AS [PriceOut],     " +
                        "G.[VatGroupID], G.[VatGroupCode], G.[VatGroupName], G.[VatValue], G.[GroupID], GG.[Name] AS [GroupName], G.[GroupReference],     " +
                        "G.[TypeID], ISNULL(FPID.Value, 0) AS [TypeGoodFPID],                                                                " +
                        "ISNULL(S.Quantity, 0) AS [Quantity],                                                            " +
                        "(SELECT COUNT(GI.GoodID) FROM [GoodsImages] GI WHERE G.[ID] = GI.GoodID) AS [CountImage],                             " +
                        "(SELECT COUNT(GA.GoodID) FROM [GoodsAnalogs] GA WHERE G.[ID] = GA.GoodID) AS [IsAnalogs],                             " +
                        "(SELECT COUNT(GM.GoodID) FROM [GoodsModifiers] GM WHERE G.[ID] = GM.GoodID) AS [IsModifiers],                         " +
                        "G.[Status]                                                                                                          " +
                        "FROM                                                                                                                " +
                        "(SELECT [Goods].[ID], [Goods].[Code], [Goods].[DisplayName], [PrintName], [Description], [Barcode], [MeasureMain],  " +
                        "[MeasureAdv], [Ratio], [IsWeight], [VatGroupID], [VatsGroups].[Code] AS [VatGroupCode], [VatsGroups].[DisplayName]  " +
                        "AS [VatGroupName], [VatsGroups].[VatValue] AS [VatValue], [GroupID], [GroupReference], [TypeID], [Status] FROM       " +
                        "[Goods], [VatsGroups] WHERE [Goods].[VatGroupID]=[VatsGroups].[ID]) AS G                                                         " +

                        "LEFT JOIN(SELECT[GoodID], [Value] FROM [GoodsProperties] WHERE [TypeID]= 13) AS FPID ON FPID.GoodID=G.ID                        " +
                        "LEFT JOIN (SELECT [ID], [Name] FROM [GoodsGroups]) AS GG ON GG.ID = G.GroupID                                           " +
                        "LEFT JOIN (SELECT [GoodID], [Price] FROM [GoodsPrices] WHERE [PriceGroupID]= 1) AS PrcIn ON PrcIn.GoodID = G.ID        " +
                        "LEFT JOIN (SELECT [GoodID], [Price] FROM [GoodsPrices] WHERE [PriceGroupID]= @PriceGroupID) AS PrcOut ON PrcOut.GoodID = G.ID    " +
                        "LEFT JOIN (SELECT [GoodID], SUM([Quantity]) AS [Quantity] FROM Store GROUP BY [GoodID]) AS S ON S.GoodID=G.ID" +
                        " ORDER BY [ID]";
                }

                // Each row holds the good with its VAT data, group name, purchase price (group 1),
                // sale price (@PriceGroupID), property type 13 as TypeGoodFPID, summed Store
                // quantity and counts of images, analogs and modifiers; missing prices and stock
                // become 0.
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();

                    SqlDataAdapter da = new SqlDataAdapter(query, myConnect);
                    // A timeout of 0 lets the load run without a time limit.
                    da.SelectCommand.CommandTimeout = 0;
                    da.SelectCommand.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    da.SelectCommand.Parameters.AddWithValue("@ObjectID", objectID);
                    // Fill adds the query's columns to the table on first use; later loads reuse
                    // them.
                    da.Fill(dsGlobalData.Tables[TableName]);

                    return true;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Получение алкогольных товаров из базы данных SQL (с учетом модификаторов/аналогов/бланков/изображений/цен/объектов)
        /// </summary>
        /// <param name="dsGlobalData">Набор данных DataSet</param>
        /// <param name="PriceGroupID">groupID прайсов</param>
        private bool GetAlkoGoodsBase(DataSet dsGlobalData, Int32 ObjectID, Int32 PriceGroupID)
        {
            // Builds the same two query variants as GetGoodsBase and fills the same Goods table,
            // replacing whatever is there.
            try
            {
                if (dsGlobalData.Tables.Contains(TableName))
                    dsGlobalData.Tables[TableName].Clear();
                else
                    dsGlobalData.Tables.Add(TableName);

                // Запрос для получения статуса товара
                string query =
                    "SELECT G.[ID], G.[Code], G.[DisplayName], G.[PrintName], G.[Description], G.[Barcode], G.[MeasureMain],            " +
                    "G.[MeasureAdv], G.[Ratio], ISNULL(G.[IsWeight], 1) AS [IsWeight], ISNULL(PrcIn.Price, 0) AS [PriceIn], ISNULL(PrcOut.Price, 0) AS [PriceOut],     " +
                    "G.[VatGroupID], G.[VatGroupCode], G.[VatGroupName], G.[VatValue], G.[GroupID], GG.[Name] AS [GroupName], G.[GroupReference],     " +
                    "G.[TypeID], ISNULL(FPID.Value, 0) AS [TypeGoodFPID],                                                                " +
                    "ISNULL((CASE @ObjectID WHEN 0 THEN 0 ELSE S.Quantity END), 0) AS [Quantity],                                                            " +
                    "(SELECT COUNT(GI.GoodID) FROM [GoodsImages] GI WHERE G.[ID] = GI.GoodID) AS [CountImage],                             " +
                    "(SELECT COUNT(GA.GoodID) FROM [GoodsAnalogs] GA WHERE G.[ID] = GA.GoodID) AS [IsAnalogs],                             " +
                    "(SELECT COUNT(GM.GoodID) FROM [GoodsModifiers] GM WHERE G.[ID] = GM.GoodID) AS [IsModifiers],                         " +
                    "G.[Status]                                                                                                          " +
                    "FROM                                                                                                                " +
                    "(SELECT [Goods].[ID], [Goods].[Code], [Goods].[DisplayName], [PrintName], [Description], [Barcode], [MeasureMain],  " +
                    "[MeasureAdv], [Ratio], [IsWeight], [VatGroupID], [VatsGroups].[Code] AS [VatGroupCode], [VatsGroups].[DisplayName]  " +
                    "AS [VatGroupName], [VatsGroups].[VatValue] AS [VatValue], [GroupID], [GroupReference], [TypeID] , [Status] FROM       " +
                    "[Goods], [VatsGroups] WHERE [Goods].[VatGroupID]=[VatsGroups].[ID]) AS G                                                         " +

                    "LEFT JOIN(SELECT[GoodID], [Value] FROM [GoodsProperties] WHERE [TypeID]= 13) AS FPID ON FPID.GoodID=G.ID                        " +
                    "LEFT JOIN (SELECT [ID], [Name] FROM [GoodsGroups]) AS GG ON GG.ID = G.GroupID                                           " +
                    "LEFT JOIN (SELECT [GoodID], [Price] FROM [GoodsPrices] WHERE [PriceGroupID]= 1) AS PrcIn ON PrcIn.GoodID = G.ID        " +
                    "LEFT JOIN (SELECT [GoodID], [Price] FROM [GoodsPrices] WHERE [PriceGroupID]= @PriceGroupID) AS PrcOut ON PrcOut.GoodID = G.ID    " +
                    "LEFT JOIN (SELECT [GoodID], SUM([Quantity]) AS [Quantity] " +
                    "FROM Store WHERE ObjectID = @ObjectID" +
                    " GROUP BY [GoodID]) AS S ON S.GoodID=G.ID" +
                    " ORDER BY [ID]";

                // Запрос если текущий объект выбран "Все объекты" - Остаток будет показывать общее кол-во во всех объектах
                if (ObjectID == 0)
                {
                    query =
                        "SELECT G.[ID], G.[Code], G.[DisplayName], G.[PrintName], G.[Description], G.[Barcode], G.[MeasureMain],            " +
                        "G.[MeasureAdv], G.[Ratio], ISNULL(G.[IsWeight], 1) AS [IsWeight], ISNULL(PrcIn.Price, 0) AS [PriceIn], ISNULL(PrcOut.Price, 0) AS [PriceOut],     " +
                        "G.[VatGroupID], G.[VatGroupCode], G.[VatGroupName], G.[VatValue], G.[GroupID], GG.[Name] AS [GroupName], G.[GroupReference],     " +
                        "G.[TypeID], ISNULL(FPID.Value, 0) AS [TypeGoodFPID],                                                                " +
                        "ISNULL(S.Quantity, 0) AS [Quantity],                                                            " +
                        "(SELECT COUNT(GI.GoodID) FROM [GoodsImages] GI WHERE G.[ID] = GI.GoodID) AS [CountImage],                             " +
                        "(SELECT COUNT(GA.GoodID) FROM [GoodsAnalogs] GA WHERE G.[ID] = GA.GoodID) AS [IsAnalogs],                             " +
                        "(SELECT COUNT(GM.GoodID) FROM [GoodsModifiers] GM WHERE G.[ID] = GM.GoodID) AS [IsModifiers],                         " +
                        "G.[Status]                                                                                                          " +
                        "FROM                                                                                                                " +
                        "(SELECT [Goods].[ID], [Goods].[Code], [Goods].[DisplayName], [PrintName], [Description], [Barcode], [MeasureMain],  " +
                        "[MeasureAdv], [Ratio], [IsWeight], [VatGroupID], [VatsGroups].[Code] AS [VatGroupCode], [VatsGroups].[DisplayName]  " +
                        "AS [VatGroupName], [VatsGroups].[VatValue] AS [VatValue], [GroupID], [GroupReference], [TypeID], [Status] FROM       " +
                        "[Goods], [VatsGroups] WHERE [Goods].[VatGroupID]=[VatsGroups].[ID]) AS G                                                         " +

                        "LEFT JOIN(SELECT[GoodID], [Value] FROM [GoodsProperties] WHERE [TypeID]= 13) AS FPID ON FPID.GoodID=G.ID                        " +
                        "LEFT JOIN (SELECT [ID], [Name] FROM [GoodsGroups]) AS GG ON GG.ID = G.GroupID                                           " +
                        "LEFT JOIN (SELECT [GoodID], [Price] FROM [GoodsPrices] WHERE [PriceGroupID]= 1) AS PrcIn ON PrcIn.GoodID = G.ID        " +
                        "LEFT JOIN (SELECT [GoodID], [Price] FROM [GoodsPrices] WHERE [PriceGroupID]= @PriceGroupID) AS PrcOut ON PrcOut.GoodID = G.ID    " +
                        "LEFT JOIN (SELECT [GoodID], SUM([Quantity]) AS [Quantity] FROM Store GROUP BY [GoodID]) AS S ON S.GoodID=G.ID" +

                        " ORDER BY [ID]";
                }

                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();

                    SqlDataAdapter da = new SqlDataAdapter(query, myConnect);
                    da.SelectCommand.CommandTimeout = 0;
                    da.SelectCommand.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    da.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    da.Fill(dsGlobalData.Tables[TableName]);

                    return true;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Загрузка данных о товарах для печати
        /// </summary>
        private DataTable GetDataForLabelsBase(string Filter, int PriceGroupID = 2)
        {
            try
            {
                StringBuilder query = new StringBuilder();

                query.Append("SELECT G.[ID], G.[Code], G.[DisplayName], G.[PrintName], G.[Description], G.[Barcode], G.[MeasureMain], " +
                    "G.[MeasureAdv], G.[Ratio], ISNULL(PrcIn.Price, 0) AS [PriceIn], ISNULL(PrcOut.Price, 0) AS [PriceOut], " +
                    "G.[VatGroupID], G.[VatGroupCode], G.[VatGroupName], G.[VatValue], G.[GroupID], G.[GroupReference], " +
                    "G.[TypeID], ISNULL(FPID.Value, 0) AS [TypeGoodFPID], " +
                    "ISNULL((CASE @ObjectID WHEN 0 THEN 0 ELSE S.Quantity END), 0) AS [Quantity], G.[Status] FROM " +
                    "(SELECT [Goods].[ID], [Goods].[Code], [Goods].[DisplayName], [PrintName], [Description], [Barcode], [MeasureMain], " +
                    "[MeasureAdv], [Ratio], [VatGroupID], [VatsGroups].[Code] AS [VatGroupCode], [VatsGroups].[DisplayName] " +
                    "AS [VatGroupName], [VatsGroups].[VatValue] AS [VatValue], [GroupID], [GroupReference], [TypeID], [Status] FROM " +
                    "[Goods], [VatsGroups] WHERE [Goods].[VatGroupID]=[VatsGroups].[ID]");
                // The ID filter sits inside the inner selection of goods, so only listed goods are
                // joined with prices and stock.
                if (!String.IsNullOrWhiteSpace(Filter))
                    query.AppendFormat(" AND [Goods].[ID] IN ({0})", ToIdList(Filter));

                query.Append(") AS G " +
                    "LEFT JOIN(SELECT[GoodID], [Value] FROM [GoodsProperties] WHERE [TypeID]= 13) AS FPID ON FPID.GoodID=G.ID " +
                    "LEFT JOIN (SELECT [GoodID], [Price] FROM [GoodsPrices] WHERE [PriceGroupID]= 1) AS PrcIn ON PrcIn.GoodID = G.ID " +
                    "LEFT JOIN (SELECT [GoodID], [Price] FROM [GoodsPrices] WHERE [PriceGroupID]= @PriceGroupID) AS PrcOut ON PrcOut.GoodID = G.ID " +
                    "LEFT JOIN (SELECT [GoodID], SUM([Quantity]) AS [Quantity] " +
                    "FROM Store WHERE ObjectID = @ObjectID" +
                    " GROUP BY [GoodID]) AS S ON S.GoodID=G.ID" +
                    " ORDER BY [ID]");

                // A new table on every call; null signals a SQL error.
                DataTable dtData = new DataTable(TableName);

                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlDataAdapter da = new SqlDataAdapter(query.ToString(), myConnect);
                    da.SelectCommand.CommandTimeout = 0;
                    da.SelectCommand.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    // Stock is always taken for object 1 here.
                    da.SelectCommand.Parameters.AddWithValue("@ObjectID", 1);
                    da.Fill(dtData);

                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Загрузка данных о свойствах товаров для печати
        /// </summary>
        private DataTable GetPropertiesForLabelsBase(string Filter)
        {
            try
            {
                DataTable dtData = new DataTable("Properties");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    StringBuilder query = new StringBuilder();
                    query.Append("SELECT GP.[GoodID] AS [GoodID], GP.[Value] AS [Value], GP.[TypeID] AS [TypeID], PT.Name AS [TypePropertyName] "
                        + "FROM GoodsProperties GP, PropertiesTypes PT WHERE GP.TypeID=PT.ID");
                    // A blank filter returns properties of every good.
                    if (!String.IsNullOrWhiteSpace(Filter))
                        query.AppendFormat(" AND GP.[GoodID] IN ({0})", ToIdList(Filter));

                    SqlDataAdapter da = new SqlDataAdapter(query.ToString(), myConnect);
                    myConnect.Open();
                    da.Fill(dtData);
                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Загрузка данных о ценах товаров для печати
        /// </summary>
        private DataTable GetPricesForLabelsBase(string Filter)
        {
            try
            {
                DataTable dtData = new DataTable("Prices");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    StringBuilder query = new StringBuilder();
                    query.Append("SELECT [ID], [GoodID], [Price], [PriceGroupID] "
                        + "FROM [GoodsPrices]");
                    // A blank filter returns every price row.
                    if (!String.IsNullOrWhiteSpace(Filter))
                        query.AppendFormat(" WHERE [GoodID] IN ({0})", ToIdList(Filter));
                    SqlDataAdapter da = new SqlDataAdapter(query.ToString(), myConnect);
                    myConnect.Open();
                    da.Fill(dtData);
                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Выбор атрибута по штриходу
        /// </summary>
        /// <param name="Barcode">Штриход</param>
        private DataTable GetAttributeWithBarcodeBase(string Barcode)
        {
            try
            {
                DataTable dtData = new DataTable("GoodsAttributes");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // A NULL expiration date comes back as the current server date and a NULL
                    // Grouping as an empty string.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [GA].[ID], [GA].[GoodID], [G].[DisplayName], [GA].[Value], ISNULL(GA.[ExpirationDate], " +
                        "GETDATE()) AS [ExpirationDate], [GA].[Barcode], [GA].[Price], ISNULL([GA].[Grouping], '') AS [Grouping], [GA].[TypeID] " +
                        "FROM [GoodsAttributes] AS[GA], [Goods] AS[G] WHERE[GA].[GoodID] = [G].[ID] AND[GA].[Barcode] = @Barcode", myConnect);
                    da.SelectCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    myConnect.Open();
                    da.Fill(dtData);
                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Добавление нового товара в базу данных
        /// </summary>
        /// <returns>Возвращает ID</returns>
        private bool InsertGoodBase()
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();

                    // The stored procedure's first result column is read by ExecuteScalar as the
                    // new ID; the call may take up to 120 seconds.
                    SqlCommand myCommand = new SqlCommand("sp_AddNewGood", myConnect)
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandTimeout = 120
                    };

                    myCommand.Parameters.AddWithValue("@Code", this.Code);
                    myCommand.Parameters.AddWithValue("@DisplayName", this.DisplayName);
                    myCommand.Parameters.AddWithValue("@PrintName", this.PrintName);
                    myCommand.Parameters.AddWithValue("@Description", this.Description);
                    myCommand.Parameters.AddWithValue("@Barcode", this.Barcode);
                    myCommand.Parameters.AddWithValue("@MeasureMain", this.MeasureMain);
                    myCommand.Parameters.AddWithValue("@MeasureAdv", this.MeasureAdv);
                    myCommand.Parameters.AddWithValue("@Ratio", this.Ratio);
                    myCommand.Parameters.AddWithValue("@IsWeight", this.IsWeight);
                    myCommand.Parameters.AddWithValue("@VatGroupID", this.VatGroupID);
                    myCommand.Parameters.AddWithValue("@GroupID", this.GroupID);
                    myCommand.Parameters.AddWithValue("@GroupReference", this.GroupReference);
                    myCommand.Parameters.AddWithValue("@TypeID", this.TypeID);
                    myCommand.Parameters.AddWithValue("@Status", this.Status);

                    // Sets the base-class ID; a result of 0 or less means no good was created.
                    base.ID = Convert.ToInt32(myCommand.ExecuteScalar());
                    return this.ID > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Обновление товара
        /// </summary>
        /// <returns>Состояние базового запроса: true - обновлён, false - не обновлён</returns>
        private bool UpdateGoodBase()
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();

                    SqlCommand myCommand = new SqlCommand("sp_UpdateGood", myConnect)
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandTimeout = 120
                    };

                    myCommand.Parameters.AddWithValue("@ID", this.ID);
                    myCommand.Parameters.AddWithValue("@Code", this.Code);
                    myCommand.Parameters.AddWithValue("@DisplayName", this.DisplayName);
                    myCommand.Parameters.AddWithValue("@PrintName", this.PrintName);
                    myCommand.Parameters.AddWithValue("@Description", this.Description);
                    myCommand.Parameters.AddWithValue("@Barcode", this.Barcode);
                    myCommand.Parameters.AddWithValue("@MeasureMain", this.MeasureMain);
                    myCommand.Parameters.AddWithValue("@MeasureAdv", this.MeasureAdv);
                    myCommand.Parameters.AddWithValue("@Ratio", this.Ratio);
                    myCommand.Parameters.AddWithValue("@IsWeight", this.IsWeight);
                    myCommand.Parameters.AddWithValue("@VatGroupID", this.VatGroupID);
                    myCommand.Parameters.AddWithValue("@GroupID", this.GroupID);
                    myCommand.Parameters.AddWithValue("@GroupReference", this.GroupReference);
                    myCommand.Parameters.AddWithValue("@TypeID", this.TypeID);
                    myCommand.Parameters.AddWithValue("@Status", this.Status);

                    // Success depends on the affected-row count the procedure reports.
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Удаление выбранного товара
        /// </summary>
        /// <returns>Состояние базового запроса: true - удалён, false - не удалён</returns>
        private bool RemoveGoodBase()
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();

                    // The good is deleted only when no operation references it and no recipe uses
                    // it as a component; otherwise 0 rows are affected and false is returned.
                    SqlCommand myCommand = new SqlCommand(@"DELETE FROM [Goods] WHERE [ID] = @GoodID AND [ID] NOT IN (SELECT DISTINCT [GoodID] FROM [Operations] WHERE [GoodID] = @GoodID) 
                        AND [ID] NOT IN (SELECT DISTINCT [ComponentID] FROM [Recipes] WHERE [ComponentID] = @GoodID)", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Получение единиц измерения товаров
        /// </summary>
        /// <returns>Загружает таблицу с единицами измерения</returns>
        private DataTable GetMeasuresBase()
        {
            try
            {
                DataTable dtData = new DataTable("GoodsMeasure");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [ID], [Code], [CodeWorld], [Name], [ShortName] FROM [GoodsMeasure]", myConnect);
                    myConnect.Open();
                    da.Fill(dtData);

                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Добавление единицы измерения для товаров
        /// </summary>
        /// <param name="Measure">Новая ед. изм.</param>
        /// <returns>Состояние базового запроса: true - добавлен, false - не добавлен</returns>
        private bool AddMeasureBase(string Measure)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Code 0 and an empty CodeWorld are filled in; the same text becomes Name and
                    // ShortName.
                    SqlCommand myCommand = new SqlCommand("INSERT INTO [GoodsMeasure] ([Code], [CodeWorld], [Name], [ShortName]) VALUES (0,'', @Measure, @Measure)", myConnect);
                    myCommand.Parameters.AddWithValue("@Measure", Measure);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Добавление штриходов для всех товаров у которых формат кода walww.wwww, при этом код состоит из одного числа длину которого можно
        /// выразить 5-ю разрядами
        /// </summary>
        /// <param name="GroupID">Если задан, обновление идет по группе, иначе по всем товарам</param>
        private bool UpdateBarcodeMainBase(int GroupID)
        {
            try
            {
                // For goods with a purely numeric code of at most five digits and a blank barcode,
                // the barcode becomes the prefix setting followed by "00000" as a number plus the
                // code, then "ww.wwwc". Example: a prefix rendering as 22 and code "123" give
                // 2200000 + 123 = 2200123, stored as "2200123ww.wwwc".
                StringBuilder query = new StringBuilder(
                    @"UPDATE [Goods] SET [Barcode] = CAST(" + CurrentSettings_v2.PrefixWeightMain + @"00000 + Code AS NVARCHAR) + 'ww.wwwc' " +
                    @"WHERE IsNumeric([Code])=1 AND LEN([Code]) <= 5 AND [Code] NOT LIKE '%[^0-9]%' AND LTRIM(RTRIM([Barcode])) = ''");

                // A positive GroupID limits the update to that group; otherwise every qualifying
                // good is updated.
                if (GroupID > 0)
                    query.Append($" AND [GroupID] = {GroupID}");

                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = new SqlCommand(query.ToString(), myConnect);
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private bool UpdateMeasureBase(string Measure, int GroupID, bool IsMeasureAdv)
        {
            try
            {
                // MeasureMain is the default column; IsMeasureAdv switches to MeasureAdv.
                string updateColumn = "UPDATE [Goods] SET [MeasureMain] = @Measure";
                if (IsMeasureAdv)
                    updateColumn = "UPDATE [Goods] SET [MeasureAdv] = @Measure";

                // Without a positive GroupID there is no WHERE clause and every good changes.
                if (GroupID > 0)
                    updateColumn += " WHERE [GroupID] = " + GroupID.ToString();

                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = new SqlCommand(updateColumn, myConnect);
                    myCommand.Parameters.AddWithValue("@Measure", Measure);
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private bool UpdateVatGroupBase(int VatGroupID, int GroupID)
        {
            string connectionString = CurrentSettings_v2.ConnectionString;
            try
            {
                string updateColumn = "UPDATE [Goods] SET [VatGroupID] = @VatGroupID";

                // Without a positive GroupID every good gets the new VAT group.
                if (GroupID > 0)
                    updateColumn += " WHERE [GroupID] = " + GroupID.ToString();

                using (SqlConnection myConnect = new SqlConnection(connectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = new SqlCommand(updateColumn, myConnect);
                    myCommand.Parameters.AddWithValue("@VatGroupID", VatGroupID);
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private bool UpdateGoodTypeBase(EGoodType eGoodType)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = new SqlCommand("UPDATE [Goods] SET TypeID = @TypeID WHERE ID = @GoodID", myConnect);
                    myCommand.Parameters.AddWithValue("@TypeID", (int)eGoodType);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Получение штриходов по товару
        /// </summary>
        /// <returns>Возвращает таблицу со штриходами (выбранного товара)</returns>
        private DataTable GetBarcodesBase()
        {
            try
            {
                DataTable dtData = new DataTable("GoodsBarcodes");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Only the extra barcodes stored in GoodsBarcodes for the current ID.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [ID], [GoodID], [Barcode] FROM [GoodsBarcodes] WHERE [GoodID] = @GoodID", myConnect);
                    da.SelectCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myConnect.Open();
                    da.Fill(dtData);

                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }
        /// <summary>
        /// Вставка штрихода по товару
        /// </summary>
        /// <param name="Barcode">Новый штрихкод</param>
        /// <returns>Состояние базового запроса: true - добавлен, false - не добавлен</returns>
        private bool InsertBarcodeBase(string Barcode)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = new SqlCommand("INSERT INTO [GoodsBarcodes] ([GoodID], [Barcode]) VALUES (@GoodID, @Barcode)", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Обновление штрихода выбранного товара
        /// </summary>
        /// <param name="Barcode">Новый штрихкод</param>
        /// <param name="OldBarcode">Текущий штрихкод</param>
        /// <returns>Состояние базового запроса: true - обновлён, false - не обновлён</returns>
        private bool UpdateBarcodeBase(string Barcode, string OldBarcode)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // The old barcode text identifies the row; if no row matches, nothing changes
                    // and false is returned.
                    SqlCommand myCommand = new SqlCommand("UPDATE [GoodsBarcodes] SET [Barcode] = @Barcode WHERE [GoodID] = @GoodID AND [Barcode] = @OldBarcode", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    myCommand.Parameters.AddWithValue("@OldBarcode", OldBarcode);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Удаление штрихкода выбранного товара
        /// </summary>
        /// <param name="Barcode">Удаляемый штрихкод</param>
        /// <returns>Состояние базового запроса: true - удалён, false - не удалён</returns>
        private bool RemoveBarcode(string Barcode)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand =
                        new SqlCommand("DELETE FROM [GoodsBarcodes] WHERE [Barcode] = @Barcode AND [GoodID] = @GoodID", myConnect);
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Получение всех неудалённых штрихов позиций товаров в выбранном DataSet
        /// </summary>
        /// <param name="dsGlobalData">Выбранный DataSet</param>
        private bool GetAllBarcodesBase(DataSet dsGlobalData)
        {
            try
            {
                if (dsGlobalData.Tables.Contains("GoodsBarcodes"))
                    dsGlobalData.Tables["GoodsBarcodes"].Clear();
                else
                    dsGlobalData.Tables.Add("GoodsBarcodes");
                // Combines three sources: each good's main Barcode (ID 0), its extra barcodes (ID
                // of that row) and attribute barcodes with attribute ID, value, expiry and prices.
                // Non-attribute rows carry AttributeID 0, empty value and expiry, and zero prices;
                // rows are ordered by GoodID, the second column.
                string query =
                    "SELECT 0 AS [ID], [ID] AS [GoodID], 0 AS [AttributeID], '' AS [Value], " +
                    "'' AS [AttributeExpirationDate], 0 AS [PriceIn], 0 AS [PriceOut], [Barcode], [GroupID], [Status] FROM [Goods] " +
                        "WHERE LEN([Barcode]) > 0 " +
                    "UNION ALL " +
                    "SELECT GB.[ID] AS [ID], G.[ID] AS [GoodID], 0 AS [AttributeID], '' AS [Value], " +
                    "'' AS [AttributeExpirationDate], 0 AS [PriceIn], 0 AS [PriceOut], GB.[Barcode], G.[GroupID], G.[Status] FROM [GoodsBarcodes] GB, [Goods] G " +
                        "WHERE GB.[GoodID] = G.[ID] " +
                    "UNION ALL " +
                    "SELECT 0 AS [ID], G.ID AS [GoodID], GA.ID AS [AttributeID], GA.[Value] AS [Value], " +
                    "ISNULL(GA.[ExpirationDate], GETDATE()) AS [AttributeExpirationDate], ISNULL(GA.[PriceIn], 0) AS [PriceIn], " +
                    "GA.[Price] AS [PriceOut], GA.[Barcode], G.[GroupID], G.[Status] FROM [GoodsAttributes] GA, [Goods] G " +
                        "WHERE GA.GoodID = G.ID AND LEN(GA.[Barcode]) > 0 " +
                    "ORDER BY 2";



                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter da = new SqlDataAdapter(query, myConnect);
                    // Allows up to 300 seconds for the union.
                    da.SelectCommand.CommandTimeout = 300;
                    myConnect.Open();
                    da.Fill(dsGlobalData.Tables["GoodsBarcodes"]);
                    return true;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Получение уникальных штриходов (используется при распечатки штриходов)
        /// </summary>
        /// <returns>Уникальный номер</returns>
        private int GetUniqueNumberBase()
        {
            try
            {
                // автоматом можно генерировать код только для 9-разрядных чисел
                int unNumber = 1;
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Takes numeric barcodes whose first two characters equal the barcode prefix;
                    // for goods the number is 9 characters from position 4, for attributes 5
                    // characters from position 4. Example: "2200000001234" gives "000000123" =
                    // 123, so 124 is returned; with no matching barcodes the result is 1.
                    SqlCommand myCommand = new SqlCommand(
                        @"SELECT ISNULL(MAX(CAST(UniqueBarcode.BCode AS INT))+1,1) FROM " +
                        @"(SELECT DISTINCT SUBSTRING([Barcode], 4, 9) AS [BCode] FROM Goods WHERE LEFT([Barcode],2) = @Prefix AND [Barcode] <> '' AND ISNUMERIC([Barcode])= 1 " +
                        @"UNION ALL " +
                        @"SELECT DISTINCT SUBSTRING([Barcode], 4, 5) AS [BCode] FROM GoodsAttributes WHERE LEFT([Barcode],2) = @Prefix AND [Barcode] <> '' AND ISNUMERIC([Barcode])= 1) " +
                        @"AS UniqueBarcode", myConnect);
                    myCommand.Parameters.AddWithValue("Prefix", CurrentSettings_v2.PrefixBarcode.ToString());
                    unNumber = (int)myCommand.ExecuteScalar();
                    return unNumber;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                // A SQL error also yields 1.
                return 1;
            }
        }

        /// <summary>
        /// Получение уникальных штриходов для аттрибута (используется при распечатки штриходов)
        /// </summary>
        /// <returns>Уникальный номер</returns>
        private int GetUniqueNumberAttributeBase()
        {
            try
            {
                // автоматом можно генерировать код только для 9-разрядных чисел
                int unNumber = 1;
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Attributes only, 8 characters from position 5. Example: "2200000012345"
                    // gives "00001234" = 1234, so 1235 is returned.
                    SqlCommand myCommand = new SqlCommand(
                        @"SELECT ISNULL(MAX(CAST(UniqueBarcode.BCode AS INT))+1,1) FROM " +
                        @"(SELECT DISTINCT SUBSTRING([Barcode], 5, 8) AS [BCode] FROM GoodsAttributes WHERE LEFT([Barcode], 2) = @Prefix AND [Barcode] <> '' AND ISNUMERIC([Barcode])= 1) " +
                        @"AS UniqueBarcode", myConnect);
                    myCommand.Parameters.AddWithValue("Prefix", CurrentSettings_v2.PrefixBarcode.ToString());
                    unNumber = (int)myCommand.ExecuteScalar();
                    return unNumber;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                // Errors here return -1, unlike GetUniqueNumberBase.
                return -1;
            }
        }

        /// <summary>
        /// Получение свойств выбранного товара
        /// </summary>
        /// <returns>Таблицу с свойствами товара</returns>
        private DataTable GetPropertiesBase()
        {
            try
            {
                DataTable dtData = new DataTable("GoodsProrerties");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Left-joins every property type to this good's values, so there is one row
                    // per type; types without a value get ID 0, empty Value and a NULL GoodID. The
                    // Properties setter treats ID 0 as an insert when edited.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT ISNULL(GP.[ID], 0) AS [ID], GP.[GoodID] AS [GoodID], "
                        + "[PropertiesTypes].[ID] AS [TypePropertyID], ISNULL(GP.[Value], '') AS [Value], [PropertiesTypes].[Name] AS [TypePropertyName] "
                        + "FROM [PropertiesTypes] LEFT JOIN (SELECT [ID], [GoodID], [Value], [TypeID] FROM [GoodsProperties] WHERE [GoodID] = @GoodID) "
                        + "AS GP ON GP.TypeID = [PropertiesTypes].[ID]", myConnect);
                    da.SelectCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myConnect.Open();
                    da.Fill(dtData);

                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Выбор всех свойств без учета типа
        /// </summary>
        private DataTable GetAllPropertiesBase()
        {
            try
            {
                DataTable dtData = new DataTable("Prorerties");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Every stored property of every good, with the type name, but without rows
                    // for types a good lacks.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT GP.[GoodID] AS [GoodID], GP.[Value] AS [Value], GP.[TypeID] AS [TypeID], PT.Name AS [TypePropertyName] "
                        + "FROM GoodsProperties GP, PropertiesTypes PT WHERE GP.TypeID = PT.ID", myConnect);
                    myConnect.Open();
                    da.Fill(dtData);
                    // GetGood(dtProperty) reads a property's type under the name Properties gives it
                    dtData.Columns.Add("TypePropertyID", typeof(int), "TypeID");
                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Добавление нового свойства
        /// </summary>
        /// <param name="ValueProperty">Значение свойства</param>
        /// <param name="TypeID">ID типа свойства</param>
        /// <returns>Состояние базового запроса: true - добавлен, false - не добавлен</returns>
        private bool AddPropertyBase(string ValueProperty, int TypeID)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Inserts without checking for an existing value of the same type.
                    SqlCommand myCommand = new SqlCommand("INSERT INTO [GoodsProperties] ([GoodID], [Value], [TypeID]) VALUES (@GoodID, @ValueProperty, @TypeID)", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@ValueProperty", ValueProperty);
                    myCommand.Parameters.AddWithValue("@TypeID", TypeID);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Обновление информации о свойстве выбранного товара
        /// </summary>
        /// <param name="ValueProperty">Новое значение свойства</param>
        /// <param name="TypeID">ID типа свойства</param>
        /// <returns>Состояние базового запроса: true - обновлено, false - не обновлено</returns>
        private bool UpdatePropertyBase(string ValueProperty, int TypeID)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Updates by type and good; when the good has no row of that type nothing
                    // changes and false is returned.
                    SqlCommand myCommand = new SqlCommand("UPDATE [GoodsProperties] SET [Value] = @ValueProperty WHERE [TypeID] = @TypeID AND [GoodID] = @GoodID", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@ValueProperty", ValueProperty);
                    myCommand.Parameters.AddWithValue("@TypeID", TypeID);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private bool UpdatePropertyBase(int GoodID, string ValueProperty, int TypeID, int GroupID)
        {
            try
            {
                // In bulk mode the insert first creates the missing property rows with the new
                // value for goods lacking this type, so the update only changes existing differing
                // values.
                string insertProperty = "INSERT INTO [GoodsProperties] ([GoodID], [Value], [TypeID]) "
                    + "SELECT [ID], @ValueProperty, @TypeID FROM [Goods] WHERE [ID] NOT IN "
                    + "(SELECT [GoodID] FROM [GoodsProperties] WHERE [TypeID] = @TypeID)";

                if (GoodID > 0)
                    insertProperty = insertProperty = insertProperty + " AND [GoodID] = " + GoodID;

                // Single-good form: changes the value only when it differs from the stored one.
                string updateProperty = "UPDATE [GoodsProperties] SET [Value] = @ValueProperty, [TypeID] = @TypeID WHERE [GoodID] = @GoodID AND [TypeID] = @TypeID AND ([Value] != @ValueProperty OR [TypeID] != @TypeID)";

                if (GroupID > 0)
                {
                    insertProperty = insertProperty + " AND [GroupID] = " + GroupID.ToString();
                    // With a group, the update covers every good of that group whose value
                    // differs.
                    updateProperty = "UPDATE [GoodsProperties] SET [Value] = @ValueProperty "
                        + "WHERE [TypeID] = @TypeID AND NOT [Value] = @ValueProperty AND GoodID IN (SELECT ID FROM Goods WHERE GroupID = " + GroupID.ToString() + ")";
                }

                //Если [GoodID] = 0 и [GroupID] = 0, то выбирается вариант на весь список товаров
                if (GoodID == 0 && GroupID == 0)
                    updateProperty = "UPDATE [GoodsProperties] SET [Value] = @ValueProperty WHERE [TypeID] = @TypeID AND NOT [Value] = @ValueProperty";

                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // The insert step runs only when no single good is given.
                    if (GoodID == 0)
                    {
                        SqlCommand myCommandInsert = new SqlCommand(insertProperty, myConnect);
                        myCommandInsert.Parameters.AddWithValue("@ValueProperty", ValueProperty);
                        myCommandInsert.Parameters.AddWithValue("@TypeID", TypeID);
                        myCommandInsert.ExecuteNonQuery();
                    }

                    SqlCommand myCommandUpdate = new SqlCommand(updateProperty, myConnect);

                    myCommandUpdate.Parameters.AddWithValue("@GoodID", GoodID);
                    myCommandUpdate.Parameters.AddWithValue("@ValueProperty", ValueProperty);
                    myCommandUpdate.Parameters.AddWithValue("@TypeID", TypeID);

                    // The result reflects only the update; rows created by the insert are not
                    // counted.
                    int delta = myCommandUpdate.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Upsert of one property; an existing row changes only when its value differs, so saving
        /// an unchanged value returns false.
        /// </summary>
        private bool AddUpdatePropertyBase(int GoodID, string ValueProperty, int TypeID)
        {
            try
            {
                string connectionString = CurrentSettings_v2.ConnectionString;
                using (SqlConnection myConnect = new SqlConnection(connectionString))
                {
                    myConnect.Open();
                    SqlCommand command = null;
                    SqlCommand mySelectCommand = new SqlCommand("SELECT [GoodID] FROM [GoodsProperties] WHERE [GoodID] = @GoodID AND [TypeID] = @TypeID", myConnect);
                    mySelectCommand.Parameters.AddWithValue("@GoodID", GoodID);
                    mySelectCommand.Parameters.AddWithValue("@TypeID", TypeID);

                    // ExecuteScalar returns null when the good has no row of this type.
                    object myRes = mySelectCommand.ExecuteScalar();
                    if (myRes == null)
                    {
                        command = new SqlCommand("INSERT INTO [GoodsProperties] ([GoodID], [Value], [TypeID]) VALUES (@GoodID, @ValueProperty, @TypeID)", myConnect);
                        command.Parameters.AddWithValue("@GoodID", GoodID);
                        command.Parameters.AddWithValue("@ValueProperty", ValueProperty);
                        command.Parameters.AddWithValue("@TypeID", TypeID);
                    }
                    else
                    {
                        command = new SqlCommand("UPDATE [GoodsProperties] SET [Value] = @ValueProperty WHERE [GoodID] = @GoodID AND [TypeID] = @TypeID AND NOT [Value] = @ValueProperty", myConnect);
                        command.Parameters.AddWithValue("@GoodID", GoodID);
                        command.Parameters.AddWithValue("@ValueProperty", ValueProperty);
                        command.Parameters.AddWithValue("@TypeID", TypeID);
                    }

                    int delta = command.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private DataTable GetModifiersBase()
        {
            try
            {
                DataTable dtData = new DataTable("GoodsModifiers");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Joined to Goods on ModifierID, so the code and name shown are the
                    // modifier's, not this good's.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT GM.[GoodID], GM.[ModifierID], G.[Code], G.[DisplayName], G.[MeasureMain], GM.[Quantity] "
                        + "FROM [GoodsModifiers] GM, [Goods] G WHERE GM.[ModifierID] = G.[ID] AND GM.[GoodID] = @GoodID", myConnect);
                    da.SelectCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myConnect.Open();
                    da.Fill(dtData);
                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL, "Метод [GetModifiersBase]");
                return null;
            }
        }

        private bool InsertModifierBase(int modifierID, decimal quantity)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Inserts a link from the current good to the modifier with its quantity.
                    SqlCommand myCommand = new SqlCommand("INSERT INTO [GoodsModifiers] ([GoodID], [ModifierID], [Quantity]) VALUES (@GoodID, @AnalogID, @Quantity)", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@AnalogID", modifierID);
                    myCommand.Parameters.AddWithValue("@Quantity", quantity);
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL, "Метод [InsertModifierBase]");
                return false;
            }
        }

        private bool UpdateModifierBase(int modifierID, int oldModifierID, decimal quantity)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // The old modifier ID locates the row, so the link can move to another
                    // modifier and take a new quantity in one statement.
                    SqlCommand myCommand = new SqlCommand("UPDATE [GoodsModifiers] SET [ModifierID] = @ModifierID, [Quantity] = @Quantity WHERE [GoodID] = @GoodID AND [ModifierID] = @OldModifierID", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@ModifierID", modifierID);
                    myCommand.Parameters.AddWithValue("@OldModifierID", oldModifierID);
                    myCommand.Parameters.AddWithValue("@Quantity", quantity);
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL, "Метод [UpdateModifierBase]");
                return false;
            }
        }

        private bool RemoveModifier(int modifierID)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Deletes one link of the current good.
                    SqlCommand myCommand = new SqlCommand("DELETE FROM [GoodsModifiers] WHERE [ModifierID] = @ModifierID AND [GoodID] = @GoodID", myConnect);
                    myCommand.Parameters.AddWithValue("@ModifierID", modifierID);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL, "Метод [RemoveModifier]");
                return false;
            }
        }

        private List<int> GetModifiersIdBase()
        {
            try
            {
                List<int> modifiersID = new List<int>();
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT [ModifierID] FROM [GoodsModifiers] WHERE [GoodID] = @GoodID", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    // Returns an empty list when there are no links.
                    SqlDataReader drModifiers = myCommand.ExecuteReader();

                    if (drModifiers.HasRows)
                    {
                        while (drModifiers.Read())
                        {
                            modifiersID.Add(drModifiers.GetInt32(0));
                        }
                    }

                    return modifiersID;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL, "Метод [Good_v2.GetModifiersIdBase]");
                return null;
            }
        }

        private DataTable GetAnalogsBase()
        {
            try
            {
                DataTable dtData = new DataTable("GoodsAnalogs");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Joined to Goods on AnalogID, so the code and name shown are the analog's.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT GA.[GoodID], GA.[AnalogID], G.[Code], G.[DisplayName], G.[MeasureMain] "
                        + "FROM [GoodsAnalogs] GA, [Goods] G WHERE GA.[AnalogID] = G.[ID] AND GA.[GoodID] = @GoodID", myConnect);
                    da.SelectCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myConnect.Open();
                    da.Fill(dtData);
                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        private List<int> GetAnalogsIdBase()
        {
            try
            {
                List<int> analogsID = new List<int>();
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Only links stored under this good's ID; reverse links are not read.
                    SqlCommand myCommand = new SqlCommand("SELECT [AnalogID] FROM [GoodsAnalogs] WHERE [GoodID] = @GoodID", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    SqlDataReader drAnalogs = myCommand.ExecuteReader();

                    if (drAnalogs.HasRows)
                    {
                        while (drAnalogs.Read())
                        {
                            analogsID.Add(drAnalogs.GetInt32(0));
                        }
                    }

                    return analogsID;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL, "Метод [Good_v2.GetCountAnalogsBase]");
                return null;
            }
        }

        /// <summary>
        /// Добавление обратной связки аналога, если её ещё нет
        /// </summary>
        /// <param name="goodID">ID товара</param>
        /// <param name="analogID">ID аналога</param>
		private bool InsetUpdateAnalogBase(int goodID, int analogID)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // обновление/добавление аналогов автоматом заносит связку [AnalogID] - [GoodID]
                    SqlCommand myCommand = new SqlCommand("INSERT INTO [GoodsAnalogs] ([GoodID], [AnalogID]) "
                        + "(SELECT TOP 1 @GoodID, @AnalogID FROM [GoodsAnalogs] WHERE "
                        + "(SELECT COUNT([GoodID]) FROM [GoodsAnalogs] WHERE [GoodID] = @GoodID AND [AnalogID] = @AnalogID) = 0)", myConnect);

                    // INSERT…SELECT TOP 1 FROM GoodsAnalogs yields one row only when the pair is
                    // absent and GoodsAnalogs has at least one row. Example: goodID 7 and analogID
                    // 3 with no 7-3 row inserts it once; a second call inserts nothing and returns
                    // false.
                    myCommand.Parameters.AddWithValue("@GoodID", goodID);
                    myCommand.Parameters.AddWithValue("@AnalogID", analogID);
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL, "Метод [Good_v2.InsetUpdateAnalogBase]");
                return false;
            }
        }

        private bool InsertAnalogBase(int analogID)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Forward link from the current good to the analog.
                    SqlCommand myCommand = new SqlCommand("INSERT INTO [GoodsAnalogs] ([GoodID], [AnalogID]) VALUES (@GoodID, @AnalogID)", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@AnalogID", analogID);
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private bool UpdateAnalogBase(int analogID, int oldAnalogID)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Only the forward link moves; the reverse link keeps the old analog.
                    SqlCommand myCommand = new SqlCommand("UPDATE [GoodsAnalogs] SET [AnalogID] = @AnalogID WHERE [GoodID] = @GoodID AND [AnalogID] = @OldAnalogID", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@AnalogID", analogID);
                    myCommand.Parameters.AddWithValue("@OldAnalogID", oldAnalogID);
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private bool RemoveAnalog(int goodID, int analogID)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Deletes a single direction; callers remove both by calling twice with
                    // swapped arguments.
                    SqlCommand myCommand = new SqlCommand("DELETE FROM [GoodsAnalogs] WHERE [AnalogID] = @AnalogID AND [GoodID] = @GoodID", myConnect);
                    myCommand.Parameters.AddWithValue("@AnalogID", analogID);
                    myCommand.Parameters.AddWithValue("@GoodID", goodID);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Получение типов свойств
        /// </summary>
        /// <returns>Таблица с типами свойств</returns>
        private DataTable GetPropertiesTypesBase()
        {
            try
            {
                DataTable dtData = new DataTable("PropertiesTypes");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [ID], [Name] FROM [PropertiesTypes] ORDER BY [ID]", myConnect);
                    myConnect.Open();
                    da.Fill(dtData);

                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Добавление новой категории свойств товаров
        /// </summary>
        /// <param name="Name">Новое имя категории</param>
        /// <returns>Состояние базового запроса: true - добавлен, false - не добавлен</returns>
        private bool AddPropertyTypeBase(string Name)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // The new type ID is the current maximum plus one, computed in the same
                    // statement.
                    SqlCommand myCommand = new SqlCommand("INSERT INTO [PropertiesTypes] ([ID], [Name]) (SELECT MAX([ID])+1, @Name FROM [PropertiesTypes])", myConnect);
                    myCommand.Parameters.AddWithValue("Name", Name);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Обновление имени категории выбранного свойства товара
        /// </summary>
        /// <param name="TypeID">ID обновляемой категории свойства</param>
        /// <param name="Name">Новое имя категории свойства</param>
        /// <returns>Состояние базового запроса: true - обновлён, false - не обновлён</returns>
        private bool UpdatePropertyTypeBase(int TypeID, string Name)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // An unchanged name is not written and returns false.
                    SqlCommand myCommand = new SqlCommand("UPDATE [PropertiesTypes] SET [Name] = @Name WHERE [ID] = @TypeID AND NOT [Name] = @Name", myConnect);
                    myCommand.Parameters.AddWithValue("TypeID", TypeID);
                    myCommand.Parameters.AddWithValue("Name", Name);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Удаление выбранной категории свойств товара
        /// </summary>
        /// <param name="TypeID">ID удаляемой категории свойства</param>
        /// <returns>Состояние базового запроса: true - удалён, false - не удалён</returns>
        private bool RemovePropertyTypeBase(int TypeID)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Deletes the type row by ID.
                    SqlCommand myCommand = new SqlCommand("DELETE FROM [PropertiesTypes] WHERE [ID] = @TypeID", myConnect);
                    myCommand.Parameters.AddWithValue("TypeID", TypeID);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private DataTable GetImagesBase()
        {
            try
            {
                DataTable dtData = new DataTable("GoodsImages");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [GoodID], [AttributeID] FROM [GoodsImages]", myConnect);
                    // A timeout of 0 lets the load run without a time limit.
                    da.SelectCommand.CommandTimeout = 0;
                    myConnect.Open();
                    da.Fill(dtData);
                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Получение изображения выбранного товара
        /// </summary>
        /// <param name="GoodImage">Возвращает по ссылке полученное изображение в формате Bitmap</param>
        /// <returns>Состояние базового запроса: true - есть изображение, false - нет изображения</returns>
        private bool ReadImageBase(out System.Drawing.Bitmap GoodImage)
        {
            GoodImage = null;
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT [ImageData] FROM [GoodsImages] WHERE [GoodID]=@GoodID AND [AttributeID]=@AttributeID", myConnect)
                    {
                        CommandTimeout = 120
                    };
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@AttributeID", this.AttributeID);
                    // No stored row gives null and false.
                    byte[] imageData = (byte[])myCommand.ExecuteScalar();

                    if (imageData == null)
                        return false;

                    // Упаковываем в MemoryStream, после чего в Bitmap и только потом отсылаем
                    MemoryStream ms = new MemoryStream(imageData);
                    // The MemoryStream stays open because a Bitmap built from a stream needs that
                    // stream for its lifetime.
                    GoodImage = new System.Drawing.Bitmap(ms);

                    return true;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
            catch (Exception ex)
            {
                // Errors other than SQL ones, such as data the image decoder rejects, are logged
                // and give false.
                AppLogs.MessageLog(ex, "Метод [ReadImageBase]");
                return false;
            }
        }

        /// <summary>
        /// Добавление/Обновление изображения
        /// </summary>
        /// <returns>Состояние базового запроса: true - добавлен, false - не добавлен</returns>
        private bool AddUpdateImageBase(byte[] ImageData, int AttributeID = 0, string FileName = "")
        {
            try
            {
                // A null image counts as nothing to save and returns true without a query, which
                // CommonAddUpdateGood relies on for goods without a picture.
                if (ImageData == null)
                    return true;

                // Without a given name, a new GUID plus ".jpg" is stored as the file name.
                FileName = String.IsNullOrWhiteSpace(FileName) ? Guid.NewGuid().ToString() + ".jpg" : FileName;
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = null;

                    SqlCommand myCommandSelect = new SqlCommand("SELECT ID FROM [GoodsImages] WHERE [GoodID]=@GoodID AND [AttributeID]=@AttributeID", myConnect);
                    myCommandSelect.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommandSelect.Parameters.AddWithValue("@AttributeID", AttributeID);
                    // One image per GoodID and AttributeID pair: an existing row is updated,
                    // otherwise a row is inserted.
                    if (myCommandSelect.ExecuteScalar() != null)
                    {
                        myCommand = new SqlCommand("UPDATE [GoodsImages] SET [FileName]=@FileName, [ImageData]=@ImageData WHERE [GoodID]=@GoodID AND [AttributeID]=@AttributeID", myConnect);
                        myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                        myCommand.Parameters.AddWithValue("@FileName", FileName);
                        myCommand.Parameters.AddWithValue("@ImageData", ImageData);
                        myCommand.Parameters.AddWithValue("@AttributeID", AttributeID);
                    }
                    else
                    {
                        myCommand = new SqlCommand("INSERT INTO [GoodsImages] ([GoodID], [AttributeID], [FileName], [ImageData]) VALUES (@GoodID, @AttributeID, @FileName, @ImageData)", myConnect);
                        myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                        myCommand.Parameters.AddWithValue("@FileName", FileName);
                        myCommand.Parameters.AddWithValue("@ImageData", ImageData);
                        myCommand.Parameters.AddWithValue("@AttributeID", AttributeID);
                    }

                    myCommand.CommandTimeout = 120;
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Удаление изображения
        /// </summary>
        /// <returns>Состояние базового запроса: true - удалён, false - не удалён или не существует</returns>
        private bool RemoveImageBase()
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Deletes the image of the current good under its current AttributeID.
                    SqlCommand myCommand = new SqlCommand("DELETE FROM [GoodsImages] WHERE [GoodID] = @GoodID AND [AttributeID] = @AttributeID", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@AttributeID", this.AttributeID);
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Проверяет был ли выполнен выбранный товар
        /// </summary>
        /// <returns>Состояние базового запроса: true - был выполнен хотя бы один раз, false - более одного раза не выполнился</returns>
        private bool GetGoodOperationBase()
        {
            try
            {
                string query = "SELECT ISNULL(COUNT([GoodID]), 0) FROM [dbo].[Operations] WHERE [GoodID] = @GoodID";

                // AttributeID 0 counts the good's operations in any attribute; a non-zero
                // AttributeID counts only that attribute.
                if (AttributeID != 0)
                    query += " AND [AttributeID] = @AttributeID";

                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();

                    SqlCommand myCommand = new SqlCommand(query, myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@AttributeID", this.AttributeID);

                    int countOperations = (int)myCommand.ExecuteScalar();

                    return countOperations > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                // A SQL error reports true, so the good is treated as used.
                return true;
            }
        }

        /// <summary>
        /// Получение минимального остатка у текущего выбранного товара
        /// </summary>
        /// <returns>Минимальный остаток</returns>
        private decimal GetMinQuantityBase()
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();

                    // Minimum stock is stored per object; this reads the object 0 row, the one
                    // CommonAddUpdateGood writes.
                    SqlCommand myCommand = new SqlCommand("SELECT [Quantity] FROM [GoodsQuantityControl] WHERE [GoodID] = @GoodID AND [ObjectID] = @ObjectID", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@ObjectID", 0);

                    var exScalar = myCommand.ExecuteScalar();
                    // No row means no minimum, returned as 0.
                    return exScalar == null ? 0 : Convert.ToDecimal(myCommand.ExecuteScalar());
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return 0;
            }
        }

        /// <summary>
        /// Добавление/Обновление минимального остатка
        /// </summary>
        /// <param name="GoodID">Товар</param>
        /// <param name="Quantity">Существующий остаток на добавление или добавляемый, в зависимости от выбранных параметров (аргументом базового метода)</param>
        /// <param name="ObjectID">ID объекта</param>
        /// <returns>Состояние базового запроса: true - успешная операция, false - ошибка операции</returns>
        private bool AddUpdateQuantityBase(int GoodID, decimal Quantity, int ObjectID = 0)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = null;

                    SqlCommand myCommandSelect = new SqlCommand("SELECT [GoodID] FROM [GoodsQuantityControl] WHERE [GoodID] = @GoodID AND [ObjectID] = @ObjectID", myConnect);
                    myCommandSelect.Parameters.AddWithValue("@GoodID", GoodID);
                    myCommandSelect.Parameters.AddWithValue("@ObjectID", ObjectID);
                    // Four outcomes. Example: no row and 0 gives true with no write; no row and 5
                    // inserts 5; a row and 8 updates to 8; a row and 0 or less deletes the row.
                    if (myCommandSelect.ExecuteScalar() == null)
                    {
                        if (Quantity == 0)
                            return true;

                        myCommand = new SqlCommand("INSERT INTO [GoodsQuantityControl] ([GoodID], [ObjectID], [Quantity]) VALUES (@GoodID, @ObjectID, @Quantity)", myConnect);
                        myCommand.Parameters.AddWithValue("@GoodID", GoodID);
                        myCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                        myCommand.Parameters.AddWithValue("@Quantity", Quantity);
                    }
                    else
                    {
                        if (Quantity > 0)
                        {
                            myCommand = new SqlCommand("UPDATE [GoodsQuantityControl] SET [Quantity] = @Quantity WHERE [GoodID] = @GoodID AND [ObjectID] = @ObjectID", myConnect);
                            myCommand.Parameters.AddWithValue("@GoodID", GoodID);
                            myCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                            myCommand.Parameters.AddWithValue("@Quantity", Quantity);
                        }
                        else
                        {
                            myCommand = new SqlCommand("DELETE FROM [GoodsQuantityControl] WHERE [GoodID] = @GoodID AND [ObjectID] = @ObjectID", myConnect);
                            myCommand.Parameters.AddWithValue("@GoodID", GoodID);
                            myCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                        }
                    }

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// GoodID 0 falls back to the current good's ID.
        /// </summary>
        private bool AddPriceBase(decimal Price, int PriceGroupID, int GoodID = 0)
        {
            try
            {
                // Доработка, возможно есть случаи, когда типа вызван не из метода AddGood
                GoodID = GoodID == 0 ? this.ID : GoodID;

                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Plain insert of one price row for the given group.
                    SqlCommand myCommand = new SqlCommand("INSERT INTO [GoodsPrices] ([GoodID], [Price], [PriceGroupID]) VALUES (@GoodID, @Price, @PriceGroupID)", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", GoodID);
                    myCommand.Parameters.AddWithValue("@Price", Price);
                    myCommand.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private bool UpdatePriceBase(decimal Price, int PriceGroupID, int GoodID = 0)
        {
            try
            {
                // GoodID 0 falls back to the current good's ID, as in AddPriceBase.
                GoodID = GoodID == 0 ? this.ID : GoodID;

                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = new SqlCommand("UPDATE [GoodsPrices] SET [Price] = @Price WHERE [PriceGroupID] = @PriceGroupID AND [GoodID] = @GoodID", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", GoodID);
                    myCommand.Parameters.AddWithValue("@Price", Price);
                    myCommand.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Обновление или добавление новых цен для выбранных товаров
        /// </summary>
        /// <param name="price">Устанавливаемая цена</param>
        /// <returns>true - обновление успешно, false - ошибка</returns>
        public bool UpdateInsertPrice(decimal price)
        {
            return UpdateInsertPriceBase(price);
        }

        /// <summary>
        /// Обновление или вставка 
        /// </summary>
        /// <param name="Price">Новая цена</param>
        /// <returns>true - обновление успешно, false - ошибка</returns>
        private bool UpdateInsertPriceBase(decimal Price)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Tries an update first; when the group has no row (0 rows affected) the price
                    // is inserted, so it is stored either way.
                    SqlCommand myCommand = new SqlCommand("UPDATE [GoodsPrices] SET [Price] = @Price WHERE [GoodID] = @GoodID AND [PriceGroupID] = @PriceGroupID", myConnect);
                    myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myCommand.Parameters.AddWithValue("@Price", Price);
                    myCommand.Parameters.AddWithValue("@PriceGroupID", this.PriceGroupID);

                    int delta = myCommand.ExecuteNonQuery();
                    if (delta == 0)
                    {
                        myCommand = new SqlCommand("INSERT [GoodsPrices]([GoodID], [Price], [PriceGroupID]) VALUES (@GoodID, @Price, @PriceGroupID)", myConnect);
                        myCommand.Parameters.AddWithValue("@GoodID", this.ID);
                        myCommand.Parameters.AddWithValue("@Price", Price);
                        myCommand.Parameters.AddWithValue("@PriceGroupID", this.PriceGroupID);

                        delta = myCommand.ExecuteNonQuery();
                    }
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Получение цен по выбранному товару
        /// </summary>
        /// <returns>Ценовая пара выбранного товара</returns>
        private DataTable GetPricesBase()
        {
            try
            {
                DataTable dtData = new DataTable("GoodsPrices");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // One row per price group; where the good has no price the row has ID 0, Price
                    // 0 and a NULL GoodID, which the Prices setter uses to choose insert over
                    // update.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT ISNULL(GP.ID, 0) AS [ID], GP.[GoodID] AS [GoodID], [PricesGroups].ID AS [PriceGroupID], ISNULL(GP.Price, 0) AS [Price], [PricesGroups].[Name] AS [PriceGroupName] "
                        + "FROM [PricesGroups] LEFT JOIN (SELECT [ID], [GoodID], [Price], [PriceGroupID] FROM [GoodsPrices] WHERE [GoodID] = @GoodID) "
                        + "AS GP ON GP.PriceGroupID = [PricesGroups].ID", myConnect);
                    da.SelectCommand.Parameters.AddWithValue("@GoodID", this.ID);
                    myConnect.Open();
                    da.Fill(dtData);

                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Выбор всех цен товаров
        /// </summary>
        private DataTable GetAllPricesBase()
        {
            try
            {
                DataTable dtData = new DataTable("Prices");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Every price row of every good, without group names.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [ID], [GoodID], [Price], [PriceGroupID] "
                        + "FROM [GoodsPrices]", myConnect);
                    myConnect.Open();
                    da.Fill(dtData);

                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Остаток товара по объектам
        /// </summary>
        /// <param name="GoodID">Товар</param>
        /// <param name="AttributeID">Аттрибут товара</param>
        /// <returns>Данные по остаткам товара на объектах</returns>
        private DataTable GetQuantityBase(int GoodID, int AttributeID)
        {
            try
            {
                DataTable dtData = new DataTable("GoodsQuantity");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // One row per object with its name and the Store quantity of this good and
                    // attribute, 0 where Store has none.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [DisplayName], " +
                        "ISNULL((SELECT [Quantity] FROM [Store] WHERE [ObjectID] = [Objects].[ID] AND [GoodID] = @GoodID AND [AttributeID] = @AttributeID), 0) AS [Quantity] " +
                        "FROM [Objects]", myConnect);
                    da.SelectCommand.CommandTimeout = 0;
                    da.SelectCommand.Parameters.AddWithValue("@GoodID", GoodID);
                    da.SelectCommand.Parameters.AddWithValue("@AttributeID", AttributeID);
                    myConnect.Open();
                    da.Fill(dtData);

                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Остаток товара на выбранную дату
        /// </summary>
        /// <param name="Before">Дата окончания периода</param>
        /// <param name="ObjectID">Объект</param>
        /// <returns>Данные по остаткам товара</returns>
        private DataTable GetQuantityBase(DateTime Before, int ObjectID)
        {
            try
            {
                // Every good is paired with every object and expanded by its attributes
                // (AttributeID 0 when it has none); stock sums Quantity times Sign over operations
                // with Status 1 created up to @Before. Example: operations (10, 1) and (3, -1)
                // give 7.
                string queryStr = "SELECT AllGoods.ObjectID, AllGoods.GoodID, ISNULL(GA.ID, 0) AS [AttributeID], ISNULL(S.Quantity, 0) AS [Quantity] FROM "
                    + "(SELECT G.ID AS [GoodID], Ob.ID AS [ObjectID] FROM Goods G, Objects Ob) AS AllGoods "
                    + "LEFT JOIN GoodsAttributes GA ON GA.GoodID = AllGoods.GoodID "
                    + "LEFT JOIN (SELECT[GoodID], [AttributeID], [ObjectID], SUM([Quantity] *[Sign]) AS [Quantity] FROM [Operations] WHERE CreatedDateTime<= @Before AND [Status] = 1 "
                    + "GROUP BY [GoodID], [AttributeID], [ObjectID]) AS S ON S.GoodID = AllGoods.GoodID AND S.AttributeID = ISNULL(GA.ID, 0) AND S.ObjectID = AllGoods.ObjectID "
                    + "WHERE AllGoods.ObjectID = @ObjectID ORDER BY 2, 3";

                // ObjectID 0 drops the object condition and returns every object; rows are ordered
                // by GoodID, then AttributeID.
                if (ObjectID == 0)
                    queryStr = "SELECT AllGoods.ObjectID, AllGoods.GoodID, ISNULL(GA.ID, 0) AS [AttributeID], ISNULL(S.Quantity, 0) AS [Quantity] FROM "
                    + "(SELECT G.ID AS [GoodID], Ob.ID AS [ObjectID] FROM Goods G, Objects Ob) AS AllGoods "
                    + "LEFT JOIN GoodsAttributes GA ON GA.GoodID = AllGoods.GoodID "
                    + "LEFT JOIN (SELECT[GoodID], [AttributeID], [ObjectID], SUM([Quantity] *[Sign]) AS [Quantity] FROM [Operations] WHERE CreatedDateTime <= @Before AND [Status] = 1 "
                    + "GROUP BY [GoodID], [AttributeID], [ObjectID]) AS S ON S.GoodID = AllGoods.GoodID AND S.AttributeID = ISNULL(GA.ID, 0) AND S.ObjectID = AllGoods.ObjectID ORDER BY 2, 3";

                DataTable dtData = new DataTable("QuantityOnObject");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();

                    SqlDataAdapter da = new SqlDataAdapter(queryStr, myConnect);
                    da.SelectCommand.CommandTimeout = 0;
                    da.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    da.SelectCommand.Parameters.AddWithValue("@Before", Before);
                    da.Fill(dtData);

                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Получение всех рецептов
        /// </summary>
        /// <param name="dsGlobalData">Набор данных</param>
        private bool GetRecipesBase(DataSet dsGlobalData)
        {
            try
            {
                // Existing Recipes table is cleared and refilled, or created when missing.
                if (dsGlobalData.Tables.Contains("Recipes"))
                    dsGlobalData.Tables["Recipes"].Clear();
                else
                    dsGlobalData.Tables.Add("Recipes");

                // Every recipe component row with the component's name, unit and purchase price
                // (group 1, 0 if none).
                string query = "SELECT GR.[RecipeID], GR.[ComponentID], G.[DisplayName], G.[MeasureMain], GR.[Quantity], " +
                    "ISNULL(GP.[Price], 0) AS [PriceIn], GR.[Proteins], GR.[Fats], GR.[Carbohydrates], GR.[Calories], " +
                    "GR.[ColdLoss], GR.[HotLoss] FROM " +
                    "[Recipes] GR, [Goods] G LEFT JOIN [GoodsPrices] GP ON GP.GoodID = G.ID AND GP.PriceGroupID = 1 " +
                    "WHERE GR.[ComponentID] = G.[ID]";

                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter da = new SqlDataAdapter(query, myConnect);
                    myConnect.Open();
                    da.Fill(dsGlobalData.Tables["Recipes"]);
                    return true;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Получение рецепта текущего товара
        /// </summary>
        private DataTable GetRecipeBase()
        {
            try
            {
                DataTable dtData = new DataTable("Recipes");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter da = new SqlDataAdapter("SELECT GR.[RecipeID], GR.[ComponentID], G.[DisplayName], G.[MeasureMain], " +
                        "ISNULL(GP.[Price], 0) AS [PriceIn], GR.[Quantity], GR.[Proteins], GR.[Fats], GR.[Carbohydrates], GR.[Calories], " +
                        "GR.[ColdLoss], GR.[HotLoss] FROM " +
                        "[Recipes] GR, [Goods] G LEFT JOIN [GoodsPrices] GP ON GP.GoodID = G.ID AND GP.PriceGroupID = 1 " +
                        "WHERE G.[ID] = GR.[ComponentID] AND GR.[RecipeID] = @RecipeID", myConnect);
                    // The current good's ID is the recipe ID.
                    da.SelectCommand.Parameters.AddWithValue("@RecipeID", this.ID);
                    myConnect.Open();
                    da.Fill(dtData);
                    return dtData;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Получение описания и способа приготовления/хранения рецепта
        /// </summary>
        /// <param name="Description">Что исползует для хранения?</param>
        /// <param name="Preparation">Как исползует, приготавливает?</param>
        private bool GetRecipeInfoBase(out string Description, out string Preparation)
        {
            // Outputs start empty, so a recipe without a RecipesInfo row gets empty texts while
            // the method still returns true.
            Description = String.Empty;
            Preparation = String.Empty;
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT [Description], [Preparation] FROM [RecipesInfo] WHERE [RecipeID] = @RecipeID", myConnect);
                    myCommand.Parameters.AddWithValue("@RecipeID", this.ID);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    if (myReader.HasRows)
                    {
                        // If several rows exist for the recipe, the last one read wins.
                        while (myReader.Read())
                        {
                            Description = myReader.GetValue(0).ToString();
                            Preparation = myReader.GetValue(1).ToString();
                        }
                    }
                    return true;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Upsert keyed by this ID as RecipeID, writing the public RecipeDescription and
        /// RecipePreparation.
        /// </summary>
        private bool InsertUpdateRecipeInfoBase()
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();

                    SqlCommand myCommand = null;
                    SqlCommand myCommandSelect = new SqlCommand("SELECT [RecipeID] FROM [RecipesInfo] WHERE [RecipeID] = @RecipeID", myConnect);
                    myCommandSelect.Parameters.AddWithValue("@RecipeID", this.ID);
                    if (myCommandSelect.ExecuteScalar() != null)
                    {
                        myCommand = new SqlCommand("UPDATE [RecipesInfo] SET [Description] = @Description, [Preparation] = @Preparation " +
                            "WHERE [RecipeID]=@RecipeID", myConnect);
                        myCommand.Parameters.AddWithValue("@RecipeID", this.ID);
                        myCommand.Parameters.AddWithValue("@Description", this.RecipeDescription);
                        myCommand.Parameters.AddWithValue("@Preparation", this.RecipePreparation);
                    }
                    else
                    {
                        myCommand = new SqlCommand("INSERT INTO [RecipesInfo] ([RecipeID], [Description], [Preparation]) VALUES (@RecipeID, @Description, @Preparation)", myConnect);
                        myCommand.Parameters.AddWithValue("@RecipeID", this.ID);
                        myCommand.Parameters.AddWithValue("@Description", this.RecipeDescription);
                        myCommand.Parameters.AddWithValue("@Preparation", this.RecipePreparation);
                    }

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        /// <summary>
        /// Добавление компонентов к выбранному рецепту
        /// </summary>
        /// <param name="ComponentID">ID компонента (составляющей) рецепта</param>
        /// <param name="Quantity">Количество компонента в рецепте</param>
        /// <param name="Proteins">Кол-во белков в компоненте рецепта</param>
        /// <param name="Fats">Кол-во жиров в компоненте рецепта</param>
        /// <param name="Carbohydrates">Кол-во углеводов в компоненте рецепта</param>
        /// <param name="Calories">Кол-во калорий в компоненте рецепта</param>
        /// <param name="ColdLoss">Кол-во потерь от холода</param>
        /// <param name="HotLoss">Кол-во потерь от жара</param>
        private bool InsertComponentBase(int ComponentID, decimal Quantity, decimal Proteins, decimal Fats, decimal Carbohydrates, decimal Calories, decimal ColdLoss, decimal HotLoss)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = new SqlCommand("INSERT INTO [Recipes] ([RecipeID], [ComponentID], [Quantity], [Proteins], [Fats], [Carbohydrates], [Calories], [ColdLoss], [HotLoss]) " +
                        "VALUES (@RecipeID, @ComponentID, @Quantity, @Proteins, @Fats, @Carbohydrates, @Calories, @ColdLoss, @HotLoss)", myConnect);
                    // The current good's ID is the recipe the component joins.
                    myCommand.Parameters.AddWithValue("@RecipeID", this.ID);
                    myCommand.Parameters.AddWithValue("@ComponentID", ComponentID);
                    myCommand.Parameters.AddWithValue("@Quantity", Quantity);
                    myCommand.Parameters.AddWithValue("@Proteins", Proteins);
                    myCommand.Parameters.AddWithValue("@Fats", Fats);
                    myCommand.Parameters.AddWithValue("@Carbohydrates", Carbohydrates);
                    myCommand.Parameters.AddWithValue("@Calories", Calories);
                    myCommand.Parameters.AddWithValue("@ColdLoss", ColdLoss);
                    myCommand.Parameters.AddWithValue("@HotLoss", HotLoss);
                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private bool UpdateComponentBase(int NewComponentID, int OldComponentID, decimal Quantity, decimal Proteins, decimal Fats, decimal Carbohydrates, decimal Calories, decimal ColdLoss, decimal HotLoss)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    SqlCommand myCommand = new SqlCommand("UPDATE [Recipes] SET [ComponentID] = @NewComponentID, [Quantity] = @Quantity, " +
                        "[Proteins] = @Proteins, [Fats] = @Fats, [Carbohydrates] = @Carbohydrates, [Calories] = @Calories, " +
                        "[ColdLoss] = @ColdLoss, [HotLoss] = @HotLoss WHERE [RecipeID] = @RecipeID AND [ComponentID] = @OldComponentID", myConnect);
                    // The row is found by recipe and old component ID; the new ID and all
                    // nutrition values replace the stored ones.
                    myCommand.Parameters.AddWithValue("@RecipeID", this.ID);
                    myCommand.Parameters.AddWithValue("@NewComponentID", NewComponentID);
                    myCommand.Parameters.AddWithValue("@OldComponentID", OldComponentID);
                    myCommand.Parameters.AddWithValue("@Quantity", Quantity);
                    myCommand.Parameters.AddWithValue("@Proteins", Proteins);
                    myCommand.Parameters.AddWithValue("@Fats", Fats);
                    myCommand.Parameters.AddWithValue("@Carbohydrates", Carbohydrates);
                    myCommand.Parameters.AddWithValue("@Calories", Calories);
                    myCommand.Parameters.AddWithValue("@ColdLoss", ColdLoss);
                    myCommand.Parameters.AddWithValue("@HotLoss", HotLoss);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private bool RemoveComponentBase(int ComponentID)
        {
            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();
                    // Removes one component from this recipe.
                    SqlCommand myCommand = new SqlCommand("DELETE FROM [Recipes] WHERE [RecipeID] = @RecipeID AND [ComponentID] = @ComponentID", myConnect);
                    myCommand.Parameters.AddWithValue("@RecipeID", this.ID);
                    myCommand.Parameters.AddWithValue("@ComponentID", ComponentID);

                    int delta = myCommand.ExecuteNonQuery();
                    return delta > 0;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return false;
            }
        }

        private DataTable GetTestGoodsBase()
        {
            try
            {
                DataTable dtTestGoods = new DataTable("TestGoods");
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();

                    // The five highest IDs in group 1, newest first.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT TOP 5 ID FROM Goods WHERE GroupID = 1 ORDER BY ID DESC", myConnect);
                    da.Fill(dtTestGoods);

                    return dtTestGoods;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                return null;
            }
        }

        /// <summary>
        /// Получение кода для весового товара
        /// </summary>
        /// <returns>Код в формате строки</returns>
        private string GetMaxCodeIsWeightBase()
        {
            string code = "1";

            try
            {
                using (SqlConnection myConnect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    myConnect.Open();

                    // Considers goods whose barcode contains "w" and whose code is all digits and
                    // shorter than ten characters, and returns the largest such code plus one.
                    // Example: codes "7" and "12" give "13"; no such goods give "1".
                    string query = "SELECT ISNULL(MAX(CAST([Code] AS INT)) + 1, 1) FROM [Goods] WHERE [Barcode] LIKE '%w%' AND "
                        + "IsNumeric([Code])=1 AND LEN([Code]) < 10 AND [Code] NOT LIKE '%[^0-9]%'";

                    SqlCommand myCommand = new SqlCommand(query, myConnect);
                    code = myCommand.ExecuteScalar().ToString();
                    return code;
                }
            }
            catch (SqlException exSQL)
            {
                AppLogs.MessageLog(exSQL);
                // A SQL error returns "1".
                return code;
            }
        }
        #endregion
    }
}
