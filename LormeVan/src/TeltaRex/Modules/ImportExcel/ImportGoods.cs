/*
 * Imports goods from the rows of FImportExcel.DTViewData, where each row either matches an
 * existing good by its "ID" cell or becomes a new Good_v3. Fixed column names fill the good's
 * fields, and columns whose captions carry a "Prop", "OtherBarcode", "PriceGroup", "Price" or
 * "Vat" marker before a '|' drive property, barcode and price writes. InsertGoods and
 * InsertShortOperation also turn each row's quantity into a line of one OperationHelper document
 * and save that document once, after the loop. InsertAlcoGoods only writes goods, properties,
 * prices and alcohol records. All three turn CurrentSettings_v2.PriceChangeOperation off while
 * they run and put the saved value back before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using System.IO;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;


namespace LormeVan.TeltaRex.Modules.ImportExcel
{
    /// <summary>
    /// Has only static methods and keeps no state of its own; input comes from
    /// FImportExcel.DTViewData and the TeltaRexData caches.
    /// </summary>
    class ImportGoods
    {
        /// <summary>
        /// Runs the full import and returns false only when saving the built document fails.
        /// isChange saves field edits on goods that have an ID, isChangePriceGood gates writes to
        /// price groups, and isDraft picks the document status. PartnerID, ObjectID and OperType
        /// set up the document. Rows with a positive quantity become document lines, except when
        /// isSkip and isGoods are both set.
        /// </summary>
        public static bool InsertGoods(bool isChange = false, bool isSkip = false, int PartnerID = 1, int OperType = 19, int ObjectID = 1, bool isGoods = false, bool isDraft = false, bool isChangePriceGood = true)
        {
            // The saved value is written back on each of the three return paths at the end, so any
            // new return added here must do the same.
            bool isPriceChange = CurrentSettings_v2.PriceChangeOperation;
            CurrentSettings_v2.PriceChangeOperation = false;

            long _tempCode;
            // Seeds the counter for goods whose code stays blank. If GetMaxCode returns "120", the
            // first such row gets "120" and the next "121". A result that does not parse leaves
            // the counter at 0.
            long.TryParse(new Good_v3().GetMaxCode(), out _tempCode);

            // These calls run before the lookups below, which read TeltaRexData.Partners and
            // TeltaRexData.Organizations.
            Partner_v3.GetAll();
            Organization_v3.GetOrganizations();
            // Object and Partner come from ID lookups, and an unknown ID leaves them null rather
            // than failing here.
            OperationData opData = new OperationData
            {
                DocInDate = DateTime.Now,
                DocInNote = string.Empty,
                Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == ObjectID),
                TypeOperation = OperType,
                CurrentDocDate = DateTime.Now,
                MachineName = Environment.MachineName,
                Partner = TeltaRexData.Partners.FirstOrDefault(x => x.ID == PartnerID)
            };
            // Reads opData.Object.OrganizationID, so ObjectID must match a loaded object,
            // otherwise this line dereferences null.
            opData.Organization = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == opData.Object.OrganizationID);
            // OperType is cast straight to ECodeOperationType. A draft document gets
            // EDocStatusType.Draft and any other gets Pay.
            OperationHelper OpHelp =  new OperationHelper().Init((ECodeOperationType)OperType, opData, 0, isDraft ? EDocStatusType.Draft : EDocStatusType.Pay);
            // Collects a barcode entry for every row whose good exists or was added; they are sent
            // together after the loop.
            List<TeltaRexBarcode> mdBarcodesToSyncting = new List<TeltaRexBarcode>();
            int rowCount = FImportExcel.DTViewData.Rows.Count;
            int rowNumb = 0;

            foreach (DataRow dataRow in FImportExcel.DTViewData.Rows)
            {
                rowNumb++;
                GlobalEvent.UpdateProgress($"Обработка строки: {rowNumb} из {rowCount}");
                // A fresh Operation for each row. Only the "Количество" column touches it before
                // the good is saved.
                Operation operation = new Operation();
                Good_v3 currentGood = null;
                // Only the "ID" column is read in this pass; if there is none, or no good matches
                // the cell, the row is treated as a new good.
                foreach (DataColumn column in FImportExcel.DTViewData.Columns)
                {
                    if (column.ColumnName == "ID")
                    {
                        // The cell text goes through ToInt and then Good_v3.Get; a null result
                        // falls through to the new-good branch below.
                        currentGood = Good_v3.Get(dataRow[column].ToString().ToInt());
                        break;
                    }
                }
                if (currentGood == null)
                {
                    currentGood = new Good_v3();
                }

                // Columns are applied in table order, so a value one case falls back on must
                // already be set by an earlier column, for example DisplayName for the print name.
                foreach (DataColumn column in FImportExcel.DTViewData.Columns)
                {
                    string Value = dataRow[column].ToString();
                    switch (column.ColumnName)
                    {
                        case "Имя":
                            // Same rule as most text cases below: a blank cell keeps the good's
                            // current value, and a non-blank one replaces it.
                            currentGood.DisplayName = string.IsNullOrWhiteSpace(Value) ? currentGood.DisplayName : Value;
                            break;
                        case "Код":
                            // A good that still has no code after this gets the next counter
                            // value. A row without a "Код" column never reaches this fallback.
                            currentGood.Code = string.IsNullOrWhiteSpace(Value) ? currentGood.Code : Value;
                            if (String.IsNullOrWhiteSpace(currentGood.Code))
                            {
                                currentGood.Code = _tempCode.ToString();
                                _tempCode += 1;
                            }
                            break;
                        case "Группа":
                            // Starts at 0 so that the first path segment is looked up with 0 as
                            // its third argument.
                            int NewGroupID = 0;
                            if (string.IsNullOrWhiteSpace(Value))
                            {
                                // A blank cell keeps the good's current group, and a good with
                                // group 0 (a new one) gets group 1.
                                if (string.IsNullOrWhiteSpace(currentGood.GroupID.ToString()) || currentGood.GroupID == 0)
                                {
                                    NewGroupID = 1;
                                }
                                else
                                {
                                    NewGroupID = currentGood.GroupID;
                                }
                            }
                            else
                            {
                                // The normalised path is also written back into the grid cell, so
                                // the table itself changes during the import.
                                dataRow[column] = dataRow[column].ToString().Replace("/", "\\");
                                string[] groups = dataRow[column].ToString().Split('\\');
                                foreach (string group in groups)
                                {
                                    // Each segment is passed the ID returned for the segment
                                    // before it. "A/B" becomes "A\B", then ["A","B"]: "A" is
                                    // looked up with 0 and "B" with A's result, and the last
                                    // result becomes the group. Empty segments, as in "A//B", are
                                    // passed on too.
                                    NewGroupID = DbManagerImportExcel.GetGroupID(group, "GoodsGroups", NewGroupID);
                                }
                            }
                            currentGood.GroupID = NewGroupID;
                            break;
                        case "Имя для печати":
                            // A blank cell keeps an existing print name, and if there is none it
                            // copies DisplayName as it stands at this point in the column order.
                            currentGood.PrintName = string.IsNullOrWhiteSpace(Value) ? string.IsNullOrWhiteSpace(currentGood.PrintName) ? currentGood.DisplayName : currentGood.PrintName : Value;
                            break;
                        case "Описание":
                            currentGood.Description = string.IsNullOrWhiteSpace(Value) ? currentGood.Description : Value;
                            break;
                        case "Штрихкод":
                            currentGood.Barcode = string.IsNullOrWhiteSpace(Value) ? currentGood.Barcode : Value;
                            break;
                        case "Весовой штрихкод":
                            currentGood.BarcodeWeight = string.IsNullOrWhiteSpace(Value) ? currentGood.BarcodeWeight : Value;
                            break;
                        case "Артикул":
                            currentGood.Article = string.IsNullOrWhiteSpace(Value) ? currentGood.Article : Value;
                            break;
                        case "Тэги":
                            currentGood.Tags = string.IsNullOrWhiteSpace(Value) ? currentGood.Tags : Value;
                            break;
                        case "Единица измерения":
                            currentGood.MeasureMain = string.IsNullOrWhiteSpace(Value) ? currentGood.MeasureMain : Value;
                            break;
                        case "Доп. Единица измерения":
                            currentGood.MeasureAdv = string.IsNullOrWhiteSpace(Value) ? currentGood.MeasureAdv : Value;
                            break;
                        case "Коэф. трансформации":
                            // A cell that does not parse, or holds 0, leaves Ratio unchanged, so
                            // the ratio cannot be set to 0 from the sheet.
                            decimal.TryParse(Value, out decimal _resultRatio);
                            currentGood.Ratio = _resultRatio == 0 ? currentGood.Ratio : _resultRatio;
                            break;
                        case "Группа НДС":
                            // A cell that does not parse gives code 0, which is then looked up
                            // like any other code.
                            int.TryParse(Value, out int tempVatCode);

                            VAT tempVat = TeltaRexData.VATs.FirstOrDefault(x => x.Code == tempVatCode);
                            if (tempVat == null)
                            {
                                // With no VAT matching the code, the first entry of
                                // TeltaRexData.VATs is used; that list must not be empty here.
                                currentGood.VatGroupID = TeltaRexData.VATs.FirstOrDefault().ID;
                                currentGood.VAT = TeltaRexData.VATs.FirstOrDefault();
                            }
                            else
                            {
                                currentGood.VatGroupID = tempVat.ID;
                                currentGood.VAT = tempVat;
                            }


                            break;
                        case "Тип товара":
                            // Both the number and the text label are accepted. Any other value,
                            // including an empty cell, sets the type to GOOD.
                            int goodType = (int)eDocType.GOOD;
                            switch (Value)
                            {
                                case "1":
                                case "Товар":
                                    goodType = (int)eDocType.GOOD;
                                    break;
                                case "2":
                                case "Товар c характеристиками":
                                    goodType = (int)eDocType.GOOD_WITH_VARIANTS;
                                    break;
                                case "3":
                                case "Услуга":
                                    goodType = (int)eDocType.SERVICE;
                                    break;
                                case "4":
                                case "Рецепт":
                                    goodType = (int)eDocType.РЕЦЕПТ;
                                    break;
                            }
                            currentGood.TypeID = goodType;
                            break;
                            
                        case "Количество":
                            // An unparsable or empty quantity becomes 0, which later keeps the row
                            // out of the document.
                            if (!decimal.TryParse(dataRow[column].ToString(), out decimal _resultQem))
                            {
                                _resultQem = (decimal)0;
                            }
                            operation.Quantity = _resultQem;
                            break;
                        case "Статус":
                            // As with the type, any unmatched value sets the status to Actual, so
                            // an empty cell resets a hidden or favourite good.
                            int statusDoc = (int)eStatusType.Actual;
                            switch (Value)
                            {
                                case "1":
                                case "Доступен":
                                    statusDoc = (int)eStatusType.Actual;
                                    break;
                                case "2":
                                case "В избранном":
                                    statusDoc = (int)eStatusType.Favorites;
                                    break;
                                case "3":
                                case "Скрытый":
                                    statusDoc = (int)eStatusType.Hidden;
                                    break;
                            }
                            currentGood.Status = statusDoc;
                            break;
                        // Nothing is done by column name here; extra barcodes are read later from
                        // columns whose caption carries "OtherBarcode".
                        case "Дополнительные штрихкоды":
                            break;
                        case "Изображение (путь до файла)":
                            // Surrounding double quotes are removed from the path. A path to no
                            // existing file sets ImageData to null, which clears any image an
                            // existing good had.
                            Value = Value.Trim('\"');
                            currentGood.ImageData = File.Exists(Value) ? File.ReadAllBytes(Value) : null;
                            break;
                    }
                }

                //Казус. Добавление если товар есть а его нет....
                if (currentGood.ID != 0 || currentGood.Add("TeltaRex. Импорт Excel"))
                {
                    // Reached only when the good already had an ID, or when the new good was
                    // added. A failed Add skips properties, prices, the document line and the
                    // barcode entry for that row.
                    PropertyType.GetAll();
                    foreach (DataColumn column in FImportExcel.DTViewData.Columns)
                    {
                        // Captions have the form "Marker|Name". captions[1] is used as a column
                        // name of the same row, so price captions need the part after '|'.
                        string[] captions = column.Caption.Split('|');
                        string vPropValue = string.Empty;

                        if (captions[0].Contains("Prop"))
                        {
                            // "Prop12" gives Substring(4) = "12". The number must be a loaded
                            // property type ID, because FirstOrDefault returns null otherwise and
                            // reading ID from it throws.
                            int TypeID = TeltaRexData.PropertyTypes.FirstOrDefault(x => x.ID == Convert.ToInt32(captions[0].Substring(4, captions[0].Length - 4))).ID;
                            string Value = dataRow[column].ToString();

                            GoodProperty_v3 prop = new GoodProperty_v3();

                            // Blank cells neither add nor clear a property.
                            if (!string.IsNullOrWhiteSpace(dataRow[column].ToString()))
                            {
                                // Cut to 255 characters before trimming, so a value padded with
                                // spaces can end up shorter than 255.
                                vPropValue = dataRow[column].ToString().SafeSubstring(0, 255);
                                vPropValue = vPropValue.Trim();
                                prop.GoodID = currentGood.ID;
                                prop.TypeID = TypeID;
                                prop.Value = vPropValue;

                                // Chooses Add or Update by looking in the
                                // TeltaRexData.GoodProperties cache for the same good and type.
                                // Only the cache is checked, not the database.
                                if (TeltaRexData.GoodProperties.FirstOrDefault(x => x.GoodID == prop.GoodID && x.TypeID == TypeID) == null)
                                {
                                    prop.Add();
                                }
                                else
                                {
                                    prop.Update();
                                }
                            }
                        }

                        else if (captions[0].Contains("OtherBarcode"))
                        {
                            if (!String.IsNullOrEmpty(dataRow[column].ToString()))
                            {
                                // Cells are split on commas and spaces are removed from each part,
                                // so "12 34,5678" gives "1234" and "5678".
                                var barcodes = dataRow[column].ToString().Split(',');
                                for (int i = 0; i < barcodes.Length; i++)
                                {
                                    string otherBarcode = barcodes[i];
                                    // Each barcode is saved to the database and then added to
                                    // TeltaRexData.Barcodes as a separate object with the same
                                    // values, so the cache stays in step.
                                    new GoodBarcode() { Barcode = otherBarcode.Replace(" ", ""), GoodID = currentGood.ID }.Add();
                                    TeltaRexData.Barcodes.Add(new GoodBarcode() { Barcode = otherBarcode.Replace(" ", ""), GoodID = currentGood.ID });
                                }
                            }
                        }
                        else if (captions[0].Contains("PriceGroup"))
                        {
                            // Both ',' and '.' are replaced with the current culture's decimal
                            // separator, so "12,50" and "12.50" parse the same on any locale.
                            char splitter = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator[0];
                            if (decimal.TryParse(dataRow[captions[1]].ToString().Replace(',', splitter).Replace('.', splitter), out decimal pr))
                            {
                                // "PriceGroup5" gives Substring(10) = "5", so the prefix must be
                                // exactly ten characters.
                                int group = Convert.ToInt32(captions[0].Substring(10, captions[0].Length - 10));
                                // With isChangePriceGood false, the good's price fields below
                                // still change, but no price record is written for the group.
                                if (isChangePriceGood)
                                {
                                    Price_v3.ChangePrice(currentGood.ID, pr, group, -1);
                                }
                                    
                                // The object's own price group sets the good's selling price,
                                // which then feeds the document line.
                                if(opData.Object.PriceGroupID == group)
                                {
                                    currentGood.isOtherPrice = true;
                                    currentGood.PriceOut = pr;
                                }
                                else
                                {
                                    currentGood.isOtherPrice = false;
                                    currentGood.PriceOut = currentGood.PriceOut;
                                }

                                // Group 1 sets the purchase price; a group other than 1 and other
                                // than the object's group leaves both prices as they were.
                                if (group == 1)
                                {
                                    currentGood.isOtherPrice = true;
                                    currentGood.PriceIn = pr;
                                }
                                else
                                {
                                    currentGood.isOtherPrice = false;
                                    currentGood.PriceIn = currentGood.PriceIn;
                                }
                            }
                        }
                    }
                    // Filled from the same property columns by type ID, separately from the
                    // GoodProperty_v3 writes above.
                    GoodAlcohol prop2 = new GoodAlcohol();
                    prop2.GoodID = currentGood.ID;

                    foreach (DataColumn column in FImportExcel.DTViewData.Columns)
                    {
                        string[] captions = column.Caption.Split('|');
                        string vPropValue = string.Empty;
                        if (captions[0].Contains("Prop"))
                        {
                            int TypeID = TeltaRexData.PropertyTypes.FirstOrDefault(x => x.ID == Convert.ToInt32(captions[0].Substring(4, captions[0].Length - 4))).ID;
                            string Value = dataRow[column].ToString();

                            if (!String.IsNullOrEmpty(Value))
                            {
                                // Only these six property type IDs fill alcohol fields; other
                                // types are ignored here.
                                switch (TypeID)
                                {
                                    case 6:
                                        prop2.AlcoCode = Value;
                                        break;
                                    case 7:
                                        // Volume passes through ConvertString.ChangeSeparator
                                        // first, while the cases for 13 and 12 convert the raw
                                        // text with the current culture, and any of the three
                                        // throws on text that does not parse.
                                        prop2.Volume = Convert.ToDecimal(ConvertString.ChangeSeparator(Value));
                                        break;
                                    case 8:
                                        prop2.Importer = Value;
                                        break;
                                    case 9:
                                        prop2.Producer = Value;
                                        break;
                                    case 13:
                                        prop2.Capacity = Convert.ToDecimal(Value);
                                        break;
                                    case 12:
                                        prop2.CodeAP = Convert.ToInt32(Value);
                                        break;
                                }
                            }
                        }
                    }
                    // Records without an alcohol code are dropped. Add is called each time, with
                    // no check for an existing record.
                    if (!string.IsNullOrWhiteSpace(prop2.AlcoCode))
                    {
                        prop2.Add();
                    }

                    // When isChange is false, field edits to the good are not saved through Update
                    // here, though property, barcode and price writes above still happen.
                    if (isChange)
                    {
                        if (!string.IsNullOrWhiteSpace(currentGood.ID.ToString()) && currentGood.ID != 0)
                        {
                            // BeginEdit before Update lets CancelEdit undo the in-memory changes
                            // when Update returns false; EndEdit runs in both cases.
                            currentGood.BeginEdit();
                            if (!currentGood.Update("Import Excel"))
                            {
                                currentGood.CancelEdit();
                            }
                            currentGood.EndEdit();
                        }
                    }

                    // ЦЕПЛЯЕМ К ОПЕРАЦИИ
                    Boolean editGroupGood = true; //изменяется отдеьно товар или только по группе

                    // The line takes its prices from the good after all column and price-group
                    // changes above.
                    operation.Good = currentGood;
                    operation.Sign = GetSign.SignDoc(OperType, 0, (int)EGoodType.GoodBase);
                    operation.PriceIn = currentGood.PriceIn;
                    operation.PriceOut = currentGood.PriceOut;
                    operation.PriceOutNotEdit = (decimal)0;

                    // Only purchases get a markup. PriceIn 80 and PriceOut 100 give 100*100/80 -
                    // 100 = 25, and a zero PriceIn gives 0, which avoids dividing by zero.
                    operation.Discount = (opData.OperType == ECodeOperationType.Purchase
                                                    ? (currentGood.PriceIn == 0 ? 0 : (((currentGood.PriceOut * 100 / currentGood.PriceIn) - 100)))
                                                    : 0);
                    // Takes VatValue percent off the price: VatValue 20 and PriceIn 100 give 100 -
                    // 20 = 80. The good's VAT must be set, or this line throws.
                    operation.VatIn = currentGood.PriceIn - ((currentGood.VAT.VatValue * currentGood.PriceIn) / 100);
                    operation.VatOut = currentGood.PriceOut - ((currentGood.VAT.VatValue * currentGood.PriceOut) / 100);
                    operation.CurrencyID = 1;
                    operation.CurrencyValue = 1;
                    operation.Note = "Операция создана автоматически при импорте из Excel";
                    // Purchases total at the purchase price and other types at the selling price,
                    // for example 3 units at 80 = 240.
                    operation.GoodTotal = (opData.OperType == ECodeOperationType.Purchase ? operation.PriceIn * operation.Quantity : operation.PriceOut * operation.Quantity);
                    bool isAddRow = false;
                    // Zero or negative quantities never add a line, but the good's edits above are
                    // already saved.
                    if (operation.Quantity > 0)
                    {
                        if (isSkip && isGoods)
                        {
                            if (!editGroupGood)
                            {
                                isAddRow = true;
                            }
                        }
                        else
                        {
                            isAddRow = true;
                        }
                    }

                    if (isAddRow)
                    {
                        decimal summ = 0;
                        // The revaluation, price-change, incoming and import types add no line, so
                        // such a run saves no document. Purchase, Sale and RefundClient use their
                        // own helpers, and any other type uses AddRow.
                        switch ((ECodeOperationType)OperType)
                        {
                            case ECodeOperationType.RevaluationItem:
                            case ECodeOperationType.RevaluationPrice:
                            case ECodeOperationType.PriceChange:
                            case ECodeOperationType.IncomingPrihod:
                            case ECodeOperationType.ImprotFromExcel:
                                break;
                            case ECodeOperationType.Purchase:
                                OpHelp.AddRowPurchase(operation);
                                break;
                            case ECodeOperationType.Sale:
                                OpHelp.AddRowSale(operation, ref summ);
                                break;
                            case ECodeOperationType.RefundClient:
                                OpHelp.AddRowRefundClient(operation, ref summ);
                                break;
                            default:
                                OpHelp.AddRow(operation);
                                break;
                        }
                    }

                    // load barcodes async
                    var barcode = new TeltaRexBarcode()
                    {
                        Barcode = currentGood.Barcode,
                        Name = currentGood.DisplayName,
                        Measure = currentGood.MeasureMain
                    };
                    
                    // The entry uses the good's main barcode, name and main unit. Barcodes from
                    // "OtherBarcode" columns are not included.
                    mdBarcodesToSyncting.Add(barcode);
                }
            }

            // One bulk call after the loop, with the list of every row that got past the add
            // check, which may be empty.
            TeltaRexBarcode.AddAsyncBulk(mdBarcodesToSyncting);

            // An empty document is not saved and counts as success.
            if (OpHelp.dtCurrent.Rows.Count == 0)
            {
                CurrentSettings_v2.PriceChangeOperation = isPriceChange;
                return true;
            }

            GlobalEvent.UpdateProgress("Сохранение операции");
            // The return value reflects only the document save; good, property and price writes
            // made for earlier rows remain whatever it returns.
            if (!OpHelp.Save())
            {
                CurrentSettings_v2.PriceChangeOperation = isPriceChange;
                return false;
            }

            CurrentSettings_v2.PriceChangeOperation = isPriceChange;
            return true;
        }

        /// <summary>
        /// A shorter import: goods are always saved, no properties, alcohol or barcodes are
        /// written, and prices and VAT amounts come from "PriceIn", "PriceOut", "VatIn" and
        /// "VatOut" captions. Each row with a positive quantity becomes a document line, and the
        /// document is saved as in InsertGoods.
        /// </summary>
        public static bool InsertShortOperation(int PartnerID = 1, int OperType = 19, int ObjectID = 1,
            bool isDraft = false, bool isChangePriceGood = false)
        {
            // Restored on each of the three return paths below.
            bool isPriceChange = CurrentSettings_v2.PriceChangeOperation;
            CurrentSettings_v2.PriceChangeOperation = false;

            long _tempCode;
            // Same code counter as InsertGoods: blank codes get the parsed maximum, then the
            // following integers.
            long.TryParse(new Good_v3().GetMaxCode(), out _tempCode);

            Partner_v3.GetAll();
            Organization_v3.GetOrganizations();
            OperationData opData = new OperationData
            {
                DocInDate = DateTime.Now,
                DocInNote = string.Empty,
                Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == ObjectID),
                TypeOperation = OperType,
                CurrentDocDate = DateTime.Now,
                MachineName = Environment.MachineName,
                Partner = TeltaRexData.Partners.FirstOrDefault(x => x.ID == PartnerID)
            };
            opData.Organization = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == opData.Object.OrganizationID);
            // Same document setup as InsertGoods; ObjectID must match a loaded object, because its
            // OrganizationID is read above.
            OperationHelper OpHelp = new OperationHelper().Init((ECodeOperationType)OperType, opData, 0, isDraft ? EDocStatusType.Draft : EDocStatusType.Pay);
            int rowCount = FImportExcel.DTViewData.Rows.Count;
            int rowNumb = 0;

            foreach (DataRow dataRow in FImportExcel.DTViewData.Rows)
            {
                rowNumb++;
                GlobalEvent.UpdateProgress($"Обработка строки: {rowNumb} из {rowCount}");
                Operation operation = new Operation();
                Good_v3 currentGood = null;
                foreach (DataColumn column in FImportExcel.DTViewData.Columns)
                {
                    if (column.ColumnName == "ID")
                    {
                        string Value = dataRow[column].ToString();
                        // Looks in the TeltaRexData.Goods cache instead of calling Good_v3.Get.
                        // Convert.ToInt32 runs inside the lambda, so when the cache has goods the
                        // "ID" cell must hold an integer, or the conversion throws.
                        currentGood = TeltaRexData.Goods.FirstOrDefault(x => x.ID == Convert.ToInt32(Value));
                        break;
                    }
                }
                if (currentGood == null)
                {
                    currentGood = new Good_v3();
                }

                // The same field mapping as in InsertGoods, with the same blank-keeps-value and
                // column-order rules.
                foreach (DataColumn column in FImportExcel.DTViewData.Columns)
                {
                    string Value = dataRow[column].ToString();
                    switch (column.ColumnName)
                    {
                        case "Имя":
                            currentGood.DisplayName = string.IsNullOrWhiteSpace(Value) ? currentGood.DisplayName : Value;
                            break;
                        case "Код":
                            currentGood.Code = string.IsNullOrWhiteSpace(Value) ? currentGood.Code : Value;
                            if (String.IsNullOrWhiteSpace(currentGood.Code))
                            {
                                currentGood.Code = _tempCode.ToString();
                                _tempCode += 1;
                            }
                            break;
                        case "Группа":
                            int NewGroupID = 0;
                            if (string.IsNullOrWhiteSpace(Value))
                            {
                                if (string.IsNullOrWhiteSpace(currentGood.GroupID.ToString()) || currentGood.GroupID == 0)
                                {
                                    NewGroupID = 1;
                                }
                                else
                                {
                                    NewGroupID = currentGood.GroupID;
                                }
                            }
                            else
                            {
                                // Writes the normalised path back into the grid, then resolves
                                // segments in a chain as in InsertGoods.
                                dataRow[column] = dataRow[column].ToString().Replace("/", "\\");
                                string[] groups = dataRow[column].ToString().Split('\\');
                                foreach (string group in groups)
                                {
                                    NewGroupID = DbManagerImportExcel.GetGroupID(group, "GoodsGroups", NewGroupID);
                                }
                            }
                            currentGood.GroupID = NewGroupID;
                            break;
                        case "Имя для печати":
                            currentGood.PrintName = string.IsNullOrWhiteSpace(Value) ? string.IsNullOrWhiteSpace(currentGood.PrintName) ? currentGood.DisplayName : currentGood.PrintName : Value;
                            break;
                        case "Описание":
                            currentGood.Description = string.IsNullOrWhiteSpace(Value) ? currentGood.Description : Value;
                            break;
                        case "Штрихкод":
                            currentGood.Barcode = string.IsNullOrWhiteSpace(Value) ? currentGood.Barcode : Value;
                            break;
                        case "Весовой штрихкод":
                            currentGood.BarcodeWeight = string.IsNullOrWhiteSpace(Value) ? currentGood.BarcodeWeight : Value;
                            break;
                        case "Артикул":
                            currentGood.Article = string.IsNullOrWhiteSpace(Value) ? currentGood.Article : Value;
                            break;
                        case "Тэги":
                            currentGood.Tags = string.IsNullOrWhiteSpace(Value) ? currentGood.Tags : Value;
                            break;
                        case "Единица измерения":
                            currentGood.MeasureMain = string.IsNullOrWhiteSpace(Value) ? currentGood.MeasureMain : Value;
                            break;
                        case "Доп. Единица измерения":
                            currentGood.MeasureAdv = string.IsNullOrWhiteSpace(Value) ? currentGood.MeasureAdv : Value;
                            break;
                        case "Коэф. трансформации":
                            // A cell that does not parse, or holds 0, keeps the current ratio.
                            decimal.TryParse(Value, out decimal _resultRatio);
                            currentGood.Ratio = _resultRatio == 0 ? currentGood.Ratio : _resultRatio;
                            break;
                        case "Группа НДС":
                            int.TryParse(Value, out int tempVatCode);

                            VAT tempVat = TeltaRexData.VATs.FirstOrDefault(x => x.Code == tempVatCode);
                            if (tempVat == null)
                            {
                                // Falls back to the first VAT when no VAT has the given code.
                                currentGood.VatGroupID = TeltaRexData.VATs.FirstOrDefault().ID;
                                currentGood.VAT = TeltaRexData.VATs.FirstOrDefault();
                            }
                            else
                            {
                                currentGood.VatGroupID = tempVat.ID;
                                currentGood.VAT = tempVat;
                            }


                            break;
                        case "Тип товара":
                            // Unmatched values give GOOD.
                            int goodType = (int)eDocType.GOOD;
                            switch (Value)
                            {
                                case "1":
                                case "Товар":
                                    goodType = (int)eDocType.GOOD;
                                    break;
                                case "2":
                                case "Товар c характеристиками":
                                    goodType = (int)eDocType.GOOD_WITH_VARIANTS;
                                    break;
                                case "3":
                                case "Услуга":
                                    goodType = (int)eDocType.SERVICE;
                                    break;
                                case "4":
                                case "Рецепт":
                                    goodType = (int)eDocType.РЕЦЕПТ;
                                    break;
                            }
                            currentGood.TypeID = goodType;
                            break;

                        case "Количество":
                            // Unparsable quantities become 0, and such rows are saved as goods but
                            // never become document lines.
                            if (!decimal.TryParse(dataRow[column].ToString(), out decimal _resultQem))
                            {
                                _resultQem = (decimal)0;
                            }
                            operation.Quantity = _resultQem;
                            break;
                        case "Статус":
                            // Unmatched values give Actual.
                            int statusDoc = (int)eStatusType.Actual;
                            switch (Value)
                            {
                                case "1":
                                case "Доступен":
                                    statusDoc = (int)eStatusType.Actual;
                                    break;
                                case "2":
                                case "В избранном":
                                    statusDoc = (int)eStatusType.Favorites;
                                    break;
                                case "3":
                                case "Скрытый":
                                    statusDoc = (int)eStatusType.Hidden;
                                    break;
                            }
                            currentGood.Status = statusDoc;
                            break;
                        case "Дополнительные штрихкоды":
                            break;
                        case "Изображение (путь до файла)":
                            // Quotes are trimmed; a path to no existing file clears ImageData.
                            Value = Value.Trim('\"');
                            currentGood.ImageData = File.Exists(Value) ? File.ReadAllBytes(Value) : null;
                            break;
                    }
                }

                // Contains picks out candidate captions, but only the four exact names below take
                // effect, so a caption such as "PriceGroup1" is parsed and then ignored.
                foreach (DataColumn column in FImportExcel.DTViewData.Columns)
                {
                    string[] captions = column.Caption.Split('|');
                    string vPropValue = string.Empty;
                    if (captions[0].Contains("Price") || captions[0].Contains("Vat"))
                    {
                        char splitter = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator[0];
                        // The number is read from the column named after '|' in the caption, with
                        // ',' and '.' turned into the culture's separator.
                        if (decimal.TryParse(dataRow[captions[1]].ToString().Replace(',', splitter).Replace('.', splitter), out decimal pr))
                        {
                            if (captions[0] == "PriceIn")
                            {
                                currentGood.PriceIn = pr;
                            }

                            if (captions[0] == "PriceOut")
                            {
                                // isOtherPrice is set only when a selling price is given.
                                currentGood.isOtherPrice = true;
                                currentGood.PriceOut = pr;
                            }


                            if (captions[0] == "VatIn")
                            {
                                // VAT-column values go onto the operation, not the good, and are
                                // used below to derive the line prices.
                                operation.VatIn = pr;
                            }

                            if (captions[0] == "VatOut")
                            {
                                operation.VatOut = pr;
                            }

                        }
                    }
                }

                //Казус. Добавление если товар есть а его нет....
                if (currentGood.ID == 0)
                {
                    // A failed Add skips the row entirely, so it gets no document line.
                    if (!currentGood.Add("TeltaRex. Импорт Excel"))
                        continue;
                }
                else
                {
                    // Unlike InsertGoods, existing goods are always updated here; CancelEdit
                    // undoes in-memory changes only when Update fails.
                    currentGood.BeginEdit();
                    if (!currentGood.Update("Import Excel"))
                    { currentGood.CancelEdit(); }
                    currentGood.EndEdit();
                }

                // Called on every saved row, though nothing later in this loop reads property
                // types.
                PropertyType.GetAll();

                operation.Good = currentGood;
                operation.Sign = GetSign.SignDoc(OperType, 0, (int)EGoodType.GoodBase);
                operation.PriceIn = currentGood.PriceIn;
                operation.PriceOut = currentGood.PriceOut;
                operation.PriceOutNotEdit = (decimal)0;

                // Markup as in InsertGoods: PriceIn 80 and PriceOut 100 give 25, and a zero
                // PriceIn gives 0.
                operation.Discount = (opData.OperType == ECodeOperationType.Purchase
                                                ? (currentGood.PriceIn == 0 ? 0 : (((currentGood.PriceOut * 100 / currentGood.PriceIn) - 100)))
                                                : 0);
                // With no "VatIn" column, or a zero value, the amount is derived from the price:
                // PriceIn 100 at VatValue 20 gives 80.
                if (operation.VatIn == 0)
                {
                    operation.VatIn = currentGood.PriceIn - ((currentGood.VAT.VatValue * currentGood.PriceIn) / 100);
                }
                else
                {
                    // A given amount sets the line's purchase price instead: VatIn 80 at VatValue
                    // 20 gives 80*120/100 = 96. The good's own PriceIn stays unchanged.
                    operation.PriceIn = operation.VatIn * (100 + currentGood.VAT.VatValue) / 100;
                }
                // Same rule for the selling side, using the good's PriceOut or the given VatOut.
                if (operation.VatOut == 0)
                {
                    operation.VatOut = currentGood.PriceOut - ((currentGood.VAT.VatValue * currentGood.PriceOut) / 100);
                }
                else
                {
                    operation.PriceOut = operation.VatOut * (100 + currentGood.VAT.VatValue) / 100;
                }

                // Writes the line prices, which may be the derived ones, to price group 1 and to
                // the object's price group.
                if (isChangePriceGood)
                {
                    Price_v3.ChangePrice(currentGood.ID, operation.PriceIn, 1, -1, "", 0);
                    Price_v3.ChangePrice(currentGood.ID, operation.PriceOut, opData.Object.PriceGroupID, -1, "", 0);
                }
                operation.CurrencyID = 1;
                operation.CurrencyValue = 1;
                operation.Note = "Операция создана автоматически при импорте из Excel";
                // 2 for drafts and 1 otherwise, in line with the draft or pay status the document
                // was set up with.
                operation.Status = isDraft ? 2 : 1;
                // Totals use the line prices after derivation: 3 units at a derived 96 give 288
                // for a purchase.
                operation.GoodTotal = (opData.OperType == ECodeOperationType.Purchase ? operation.PriceIn * operation.Quantity : operation.PriceOut * operation.Quantity);


                // The same operation-type routing as InsertGoods, reached only for a positive
                // quantity.
                if (operation.Quantity > 0)
                {
                    decimal summ = 0;
                    switch ((ECodeOperationType)OperType)
                    {
                        case ECodeOperationType.RevaluationItem:
                        case ECodeOperationType.RevaluationPrice:
                        case ECodeOperationType.PriceChange:
                        case ECodeOperationType.IncomingPrihod:
                        case ECodeOperationType.ImprotFromExcel:
                            break;
                        case ECodeOperationType.Purchase:
                            OpHelp.AddRowPurchase(operation);
                            break;
                        case ECodeOperationType.Sale:
                            OpHelp.AddRowSale(operation, ref summ);
                            break;
                        case ECodeOperationType.RefundClient:
                            OpHelp.AddRowRefundClient(operation, ref summ);
                            break;
                        default:
                            OpHelp.AddRow(operation);
                            break;
                    }
                }
            }

            // An empty document is not saved and counts as success.
            if (OpHelp.dtCurrent.Rows.Count == 0)
            {
                CurrentSettings_v2.PriceChangeOperation = isPriceChange;
                return true;
            }

            // Returns false only when the document save fails; goods saved earlier stay saved.
            if (!OpHelp.Save())
            {
                CurrentSettings_v2.PriceChangeOperation = isPriceChange;
                return false;
            }

            CurrentSettings_v2.PriceChangeOperation = isPriceChange;
            return true;
        }

        /// <summary>
        /// Imports goods with a smaller set of named columns, property and price-group captions,
        /// and alcohol fields from named columns. It builds no document, and its single return
        /// gives true.
        /// </summary>
        public static bool InsertAlcoGoods()
        {
            bool isPriceChange = CurrentSettings_v2.PriceChangeOperation;
            // Restored just before the single return at the end.
            CurrentSettings_v2.PriceChangeOperation = false;
            long _tempCode;
            // Blank codes get the parsed maximum, then the following integers, as in the other
            // imports.
            long.TryParse(new Good_v3().GetMaxCode(), out _tempCode);

            // Loads partners, although this method builds no document and reads no partner.
            Partner_v3.GetAll();
            int rowCount = FImportExcel.DTViewData.Rows.Count;
            int rowNumb = 0;



            foreach (DataRow dataRow in FImportExcel.DTViewData.Rows)
            {
                rowNumb++;
                GlobalEvent.UpdateProgress($"Обработка строки: {rowNumb} из {rowCount}");
                Good_v3 currentGood = null;
                foreach (DataColumn column in FImportExcel.DTViewData.Columns)
                {
                    if (column.ColumnName == "ID")
                    {
                        string Value = dataRow[column].ToString();
                        // Cache lookup as in InsertShortOperation; with goods in the cache, the
                        // "ID" cell must parse as an integer.
                        currentGood = TeltaRexData.Goods.FirstOrDefault(x => x.ID == Convert.ToInt32(Value));
                        break;
                    }
                }
                if (currentGood == null)
                {
                    currentGood = new Good_v3();
                }

                // Only these columns set fields here; columns such as "Имя для печати" or "Статус"
                // are ignored by this import.
                foreach (DataColumn column in FImportExcel.DTViewData.Columns)
                {
                    string Value = dataRow[column].ToString();
                    switch (column.ColumnName)
                    {
                        case "Имя":
                            currentGood.DisplayName = string.IsNullOrWhiteSpace(Value) ? currentGood.DisplayName : Value;
                            break;
                        case "Код":
                            currentGood.Code = string.IsNullOrWhiteSpace(Value) ? currentGood.Code : Value;
                            if (String.IsNullOrWhiteSpace(currentGood.Code))
                            {
                                currentGood.Code = _tempCode.ToString();
                                _tempCode += 1;
                            }
                            break;
                        case "Штрихкод":
                            currentGood.Barcode = string.IsNullOrWhiteSpace(Value) ? currentGood.Barcode : Value;
                            break;
                        case "Единица измерения":
                            currentGood.MeasureMain = string.IsNullOrWhiteSpace(Value) ? currentGood.MeasureMain : Value;
                            break;
                        case "Доп. Единица измерения":
                            currentGood.MeasureAdv = string.IsNullOrWhiteSpace(Value) ? currentGood.MeasureAdv : Value;
                            break;
                        case "Коэф. трансформации":
                            decimal.TryParse(Value, out decimal _resultRatio);
                            // A cell that does not parse, or holds 0, keeps the current ratio.
                            currentGood.Ratio = _resultRatio == 0 ? currentGood.Ratio : _resultRatio;
                            break;
                        case "Группа НДС":
                            int.TryParse(Value, out int tempVatCode);

                            VAT tempVat = TeltaRexData.VATs.FirstOrDefault(x => x.Code == tempVatCode);
                            if (tempVat == null)
                            {
                                // Falls back to the first VAT when the code matches none.
                                currentGood.VatGroupID = TeltaRexData.VATs.FirstOrDefault().ID;
                                currentGood.VAT = TeltaRexData.VATs.FirstOrDefault();
                            }
                            else
                            {
                                currentGood.VatGroupID = tempVat.ID;
                                currentGood.VAT = tempVat;
                            }


                            break;
                        case "Группа":
                            int NewGroupID = 0;
                            if (string.IsNullOrWhiteSpace(Value))
                            {
                                if (string.IsNullOrWhiteSpace(currentGood.GroupID.ToString()) || currentGood.GroupID == 0)
                                {
                                    NewGroupID = 1;
                                }
                                else
                                {
                                    NewGroupID = currentGood.GroupID;
                                }
                            }
                            else
                            {
                                // The path is normalised in the grid cell and resolved segment by
                                // segment, each lookup taking the previous ID.
                                dataRow[column] = dataRow[column].ToString().Replace("/", "\\");
                                string[] groups = dataRow[column].ToString().Split('\\');
                                foreach (string group in groups)
                                {
                                    NewGroupID = DbManagerImportExcel.GetGroupID(group, "GoodsGroups", NewGroupID);
                                }
                            }
                            currentGood.GroupID = NewGroupID;
                            break;
                    }
                }

                //Казус. Добавление если товар есть а его нет....
                if (currentGood.ID != 0 || currentGood.Add("TeltaRex. Импорт Excel"))
                {
                    // Reached only for goods that already had an ID, or that were just added.
                    PropertyType.GetAll();
                    foreach (DataColumn column in FImportExcel.DTViewData.Columns)
                    {
                        string[] captions = column.Caption.Split('|');
                        string vPropValue = string.Empty;

                        if (captions[0].Contains("Prop"))
                        {
                            // The caption number after "Prop" must be a loaded property type ID,
                            // or reading ID from the null result throws.
                            int TypeID = TeltaRexData.PropertyTypes.FirstOrDefault(x => x.ID == Convert.ToInt32(captions[0].Substring(4, captions[0].Length - 4))).ID;
                            string Value = dataRow[column].ToString();

                            GoodProperty_v3 prop = new GoodProperty_v3();

                            if (!string.IsNullOrWhiteSpace(dataRow[column].ToString()))
                            {
                                // Same 255-character cut and trim as SafeSubstring does in
                                // InsertGoods, written out with Length and Substring.
                                vPropValue = dataRow[column].ToString().Length > 255 ? dataRow[column].ToString().Substring(0, 255) : dataRow[column].ToString();
                                vPropValue = vPropValue.Trim();
                                prop.GoodID = (int)currentGood.ID;
                                prop.TypeID = TypeID;
                                prop.Value = vPropValue;

                                // Add or Update is chosen by a lookup in the
                                // TeltaRexData.GoodProperties cache.
                                if (TeltaRexData.GoodProperties.FirstOrDefault(x => x.GoodID == prop.GoodID && x.TypeID == TypeID) == null)
                                {
                                    prop.Add();
                                }
                                else
                                {
                                    prop.Update();
                                }
                            }
                        }
                        else if (captions[0].Contains("PriceGroup"))
                        {
                            char splitter = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator[0];
                            // Parsed from the column named after '|', with either separator
                            // accepted.
                            if (decimal.TryParse(dataRow[captions[1]].ToString().Replace(',', splitter).Replace('.', splitter), out decimal pr))
                            {
                                int group = Convert.ToInt32(captions[0].Substring(10, captions[0].Length - 10));
                                // Unlike InsertGoods, every parsed price-group value is written,
                                // with no flag to turn it off.
                                Price_v3.ChangePrice(currentGood.ID, pr, group, -1);
                                // Group 1 sets the purchase price and any other group the selling
                                // price, so with several non-1 groups the last column in table
                                // order wins.
                                currentGood.PriceIn = group == 1 ? pr : currentGood.PriceIn;
                                currentGood.PriceOut = group != 1 ? pr : currentGood.PriceOut;
                            }
                        }
                    }
                    // Alcohol fields come from named columns here, not from property type IDs as
                    // in InsertGoods.
                    GoodAlcohol prop2 = new GoodAlcohol();
                    prop2.GoodID = (int)currentGood.ID;

                    foreach (DataColumn column in FImportExcel.DTViewData.Columns)
                    {
                        string Value2 = dataRow[column].ToString();
                        string ColumnName = column.ColumnName;
                        switch (ColumnName)
                        {
                            case "Алкокод":
                                prop2.AlcoCode = Value2;
                                break;
                            case "Код АП":
                                // Runs even for an empty cell, so when this column exists every
                                // row must hold an integer here, or Convert.ToInt32 throws.
                                prop2.CodeAP = Convert.ToInt32(Value2);
                                break;
                            case "Импортер":
                                prop2.Importer = Value2;
                                break;
                            case "Производитель":
                                prop2.Producer = Value2;
                                break;
                            case "Градусы":
                                // Both decimal columns convert the raw text with the current
                                // culture, so their cells must be numbers in that format.
                                prop2.Volume = Convert.ToDecimal(Value2);
                                break;
                            case "Литраж":
                                prop2.Capacity = Convert.ToDecimal(Value2);
                                break;
                        }
                    }
                    // Saved only when an alcohol code is present, and always through Add.
                    if (!string.IsNullOrWhiteSpace(prop2.AlcoCode))
                    {
                        prop2.Add();
                    }

                    // Existing goods are always updated; the edit is cancelled in memory when
                    // Update fails.
                    if (!string.IsNullOrWhiteSpace(currentGood.ID.ToString()) && currentGood.ID != 0)
                    {
                        currentGood.BeginEdit();
                        if (!currentGood.Update("Import Excel"))
                        {
                            currentGood.CancelEdit();
                        }
                        currentGood.EndEdit();
                    }
                }
            }
            // Success is returned whatever happened to individual rows, since failed adds and
            // updates are skipped without a return value.
            CurrentSettings_v2.PriceChangeOperation = isPriceChange;
            return true;
        }
    }
}
