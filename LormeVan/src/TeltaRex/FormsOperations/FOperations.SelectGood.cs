/*
 * Puts a chosen good into a row of an operation document and fills that row's prices, VAT,
 * quantity, discount and margin. SearchGood_v2 is the entry point: it resolves the typed text or
 * barcode to an Item, can create a good from a barcode, refuses goods whose type the operation
 * does not accept, and passes the Item to SelectGood_v2. SelectGood_v2 can stop early to show a
 * dictionary of analogs or an attribute window; otherwise it writes into bsOperation.Current and,
 * for production, rebuilds the component rows in bsSubOperation. The methods share opData, the
 * form's binding sources and the TeltaRexData caches. Modifier goods are added by calling
 * SelectGood_v2 again with analogs and modifiers switched off, so this recursion goes only one
 * level deep.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.SpecialMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FormsOperations
{
	public partial class FOperations : Form
	{
        #region Операции с Товаром


        /// <summary>
        /// Fills the current row of bsOperation from item. The analog, duplicate, attribute and
        /// mark checks each run before any field is written, so an early return leaves the row as
        /// it was.
        /// </summary>
        private void SelectGood_v2(BindingSource bsOperation, Item item, string textSearch = "",  bool isOpenAnalogs = true, bool isAddModifiers = true)
        {
            // The analog dictionary is offered only when no attribute is chosen yet. If the good
            // has analogs, the dictionary opens filtered to them and this call fills nothing.
            if (isOpenAnalogs && item.Attribute == null)
            {
                List<GoodAnalog> analogsGen = TeltaRexData.Analogs.Where(a => a.GoodID == item.Good.ID).ToList();

                if (analogsGen != null && analogsGen.Count > 0)
                {
                    // The filter lists the good itself and then every analog. For example, good 5
                    // with analogs 7 and 9 gives "ID = 5 OR ID = 7 OR ID = 9".
                    string filterSearch = $"ID = {item.Good.ID}";
                    foreach (var analog in analogsGen)
                    {
                        filterSearch = string.IsNullOrWhiteSpace(filterSearch) ? $"ID = {analog.AnalogID}" : $"{filterSearch} OR ID = {analog.AnalogID}";
                    }
                    OpenDictionaryGoods(bsOperation, textFilter: string.Empty, filterSearch: filterSearch, isSearch_v2:false);
                    return;
                }
            }
            #region Проверка, добавлен ли уже товар
            // In cutting, a good must not be both the product (main grid) and a component (sub
            // grid). Each grid is checked against the other, and CancelEdit discards the pending
            // row.
            if (opData.OperType == ECodeOperationType.Cutting)
            {
                if (bsOperation == bsSubOperation)
                {
                    if (bsCurrentOperation.List.OfType<Operation>().ToList().Find(f => f.GoodID == item.Good.ID) != null)
                    {
                        bsOperation.CancelEdit();
                        AppLogs.MessageLog(@"Товар уже добавлен, как компонент в операции.", ELogStatus.Warning, showMessage: true);
                        return;
                    }
                }
                else
                {
                    if (bsSubOperation.List.OfType<Operation>().ToList().Find(f => f.GoodID == item.Good.ID) != null)
                    {
                        bsOperation.CancelEdit();
                        AppLogs.MessageLog(@"Товар уже добавлен, как продукт в операции.", ELogStatus.Warning, showMessage: true);
                        return;
                    }
                }
            }
            #endregion

            #region Группировка операций
            // Changed is read further down: when it is true, the picked quantity is added to the
            // row instead of replacing it. op is taken from Current only after this call.
            methodsOperations.GroupRowDisplay(bsOperation, item, out bool Changed, textSearch, isGrouping);
            #endregion

            var op = (Operation)bsOperation.Current;

            //Поиск атрибута с открытием окна при его наличии
            if (OpenAttributes_v2(bsOperation, item, textSearch))
            {
                return;
            }

            //Добавление марки
            if (!AddMark(item, op))
            {
                return;
            }

            // isReplace is true when the row already held a different good. In that case any
            // prices already in the row give way to the new good's prices.
            bool isReplace = op.Good.ID != item.Good.ID;

            if (isReplace)
            {
                ApplicationLog.AddRecord($"Заменён товар с [{op.Good.DisplayName} (ID:{op.Good.ID})] на [{item.Good.DisplayName} (ID:{item.Good.ID})] в операции [{Text}]", ELogStatus.Information, "TeltaRex Commerce");
            }

            #region Заполнение полей
            op.Good = item.Good;
            op.DisplayName = item.Good.DisplayName;
            op.PrintName = item.Good.PrintName;
            op.GroupID = item.Good.GroupID;
            op.Measure = item.Good.MeasureMain;
            // A purchase price already in the row is kept only if the good is unchanged. With
            // PriceIn 10 and the same good, it stays 10; with a new good, or with 0, the good's
            // PriceIn is used.
            op.PriceIn = (op.PriceIn > 0 && !isReplace) ? op.PriceIn : item.Good.PriceIn;
            op.GoodLastPriceIn = item.Good.PriceIn;

            var AttributePriceOut = 0M;
            if (item.Attribute != null)
            {
                op.AttributeID = item.Attribute.ID;
                op.AttributeValue = item.Attribute.Value;
                op.ExpirationDate = item.Attribute.ExpirationDate;
                AttributePriceOut = item.Attribute.PriceOut;
            }

            // A nonzero attribute price always wins, even over a sale price already in the row.
            // With attribute price 0, the row's PriceOut of 120 for the same good stays 120; with
            // attribute price 150, PriceOut becomes 150.
            op.PriceOutNotEdit = AttributePriceOut == 0 ? item.Good.PriceOut : AttributePriceOut;
            var tPrice = (op.PriceOut > 0 && !isReplace) ? op.PriceOut : item.Good.PriceOut;
            op.PriceOut = AttributePriceOut == 0 ? tPrice : AttributePriceOut;

            // The good's VAT applies by default. It is replaced further down when the organization
            // has its own VAT group.
            op.VatGroupCode = item.Good.VAT.Code;
            op.VatValue = item.Good.VAT.VatValue;

            op.CurrencyID = opData.Currency.ID;
            op.CurrencyName = opData.Currency.CodeISO;
            op.CurrencyValue = opData.Currency.Value;

            // The barcode comes from the attribute record when one is found, otherwise it is
            // empty. An empty barcode then falls back to the good's weight barcode if it has one,
            // and to its regular barcode if not.
            if (op.AttributeID > 0)
            {
                var tAttribute = TeltaRexData.Attributes.FirstOrDefault(a => a.ID == op.AttributeID);
                op.Barcode = tAttribute == null ? string.Empty : tAttribute.Barcode;
            }
            if (string.IsNullOrWhiteSpace(op.Barcode))
            {
                op.Barcode = string.IsNullOrWhiteSpace(item.Good.BarcodeWeight) ? item.Good.Barcode : item.Good.BarcodeWeight;
            }

            // The quantity is computed from the weight, the barcode and the devices list, but a
            // nonzero item.Quantity overrides it. With item.Quantity 3, the row gets 3 whatever
            // the weight is.
            var quantity = GetWeight.Quantity(item.Weight, op.Barcode, bsDevices);
            quantity = item.Quantity == 0 ? quantity : item.Quantity;
            #endregion

            // When grouping merged into an existing row, the quantities add up: a row holding 2
            // that receives 1 ends at 3.
            if (Changed)
            {
                op.Quantity = op.Quantity + quantity;
            }
            else
            {
                op.Quantity = quantity;
            }

            // The two calls pick different overloads. Passing a decimal keeps the row's current
            // value when the local store has no entry. Passing true reads the remote store, and a
            // missing entry or list gives 0.
            op.RealQuantity = GetRealQuantity(item.Good.ID, item.Attribute?.ID, op.RealQuantity);
            op.RealRemoteQuantity = GetRealQuantity(item.Good.ID, item.Attribute?.ID, true);

            // A nonzero organization VAT group replaces the good's VAT. The group ID is expected
            // to be present in TeltaRexData.VATs.
            if (opData.Organization.VatGroupID != 0)
            {
                VAT vat = TeltaRexData.VATs.FirstOrDefault(v => v.ID == opData.Organization.VatGroupID);
                op.VatGroupCode = vat.Code;
                op.VatValue = vat.VatValue;
            }
            // VAT amounts are computed only after the prices and the VAT rate are final. The
            // discount is set before the margin because CalcMargin reads op.Discount.
            op.VatIn = methodsOperations.CalcVat(op.PriceIn, op.VatValue);
            op.VatOut = methodsOperations.CalcVat(op.PriceOut, op.VatValue);

            op.Discount = CheckDiscount(op);
            op.GoodMargin = CalcMargin(op);

            // For production, this replaces PriceIn and VatIn with the cost of the components.
            FillComponents(op);

            LockColumns();

            CheckRow(null);

            #region Добавление модификаций
            // Modifiers are added only for expense and refund operations. Each modifier goes into
            // an empty row, or a new one if none is empty, so the list has no gaps; the row totals
            // are recalculated before and after each one.
            if ((opData.OperType == ECodeOperationType.Expense || opData.OperType == ECodeOperationType.RefundSupplier || opData.OperType == ECodeOperationType.RefundClient) && isAddModifiers)
            {
                var modifiers = TeltaRexData.Modifiers.Where(m => m.GoodID == item.Good.ID).Select(m => m.ModifierID).ToList();
                if (modifiers != null && modifiers.Count > 0)
                {
                    CalcTotalRow(null, null);
                    foreach (var modifierId in modifiers)
                    {
                        #region Если ячейка пустая - переходим, иначе пробелы в списке модификаторов
                        if (!methodsOperations.FindEmptyRow(bsOperation))
                        {
                            bsOperation.AddNew();
                        }
                        #endregion
                        var modifier = TeltaRexData.Goods.FirstOrDefault(g => g.ID == modifierId);
                        SelectGood_v2(bsOperation, new Item(modifier), isOpenAnalogs: false, isAddModifiers: false);
                        CalcTotalRow(null, null);
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// Loads the good's components. Only production goes on to rebuild the sub grid from those
        /// components and to set PriceIn to their cost for one unit of product.
        /// </summary>
        private void FillComponents(Operation op)
        {
            if (op.Good?.ID == 0)
            {
                return;
            }

            op.Good.FillComponents();

            if (opData.TypeOperation != (int)ECodeOperationType.Production)
            {
                return;
            }
            dgvSubOperation.Enabled = true;
            // The sub grid is cleared before the loop. The Find below can therefore only match a
            // component ID added earlier in this same loop; that row's quantity and total are then
            // overwritten with this entry's values.
            bsSubOperation.Clear();

            var SumComponents = 0M;
            foreach (var component in op.Good.Components)
            {
                var operationFind = bsSubOperation.List.OfType<Operation>().ToList().Find(f => f.GoodID == component.ID);

                if (operationFind == null)
                {
                    // Sub-row amounts scale with the product quantity. With op.Quantity 4, a
                    // component needing 2 at price 5 gives quantity 8 and total 40.
                    var NewSubOperation = new Operation
                    {
                        Good = component,

                        DisplayName = component.DisplayName,
                        Measure = component.MeasureMain,
                        Quantity = op.Quantity * component.Quantity,
                        PriceIn = component.PriceIn,
                        GoodTotal = op.Quantity * component.Quantity * component.PriceIn
                    };
                    bsSubOperation.Add(NewSubOperation);
                }
                else
                {
                    var position = bsSubOperation.IndexOf(operationFind);
                    bsSubOperation.Position = position;
                    ((Operation)bsSubOperation.Current).Quantity = op.Quantity * component.Quantity;
                    ((Operation)bsSubOperation.Current).GoodTotal = op.Quantity * component.Quantity * component.PriceIn;
                }
                // SumComponents is the cost of one unit of product. Components 2×5 and 1×3 give
                // 13, which becomes PriceIn.
                SumComponents = SumComponents + (component.Quantity * component.PriceIn);
            }

            op.PriceIn = SumComponents;
            op.VatIn = methodsOperations.CalcVat(op.PriceIn, op.VatValue);
        }

        /// <summary>
        /// Purchase and Оприходование ignore the discount. Other types first reduce PriceOut by
        /// Discount percent: PriceOut 200, discount 10, PriceIn 150 and quantity 2 give (200−20)×2
        /// − 300 = 60.
        /// </summary>
        private decimal CalcMargin(Operation op)
        {
            decimal calcMargin;

            if (opData.TypeOperation == (int) ECodeOperationType.Purchase || opData.TypeOperation == (int) ECodeOperationType.Оприходование)
            {
                calcMargin = (op.PriceOut * op.Quantity) - (op.PriceIn * op.Quantity);
            }
            else
            {
                calcMargin = op.Discount == 0
                    ? (op.PriceOut * op.Quantity) - (op.PriceIn * op.Quantity)
                    : ((op.PriceOut - ((op.PriceOut * op.Discount) / 100M)) * op.Quantity) -
                      (op.PriceIn * op.Quantity);
            }
            return calcMargin;
        }


        /// <summary>
        /// Returns the local store quantity for the good and attribute, with a null attribute read
        /// as 0. If the store has no entry, the caller's current value is returned.
        /// </summary>
        private decimal GetRealQuantity(int goodID, int? attributeID, decimal currentRealQuantity)
        {
            attributeID = attributeID == null ? 0 : attributeID;
            var store = opData.store.FirstOrDefault(s => s.GoodID == goodID && s.AttributeID == attributeID);

            if (store == null)
            {
                return currentRealQuantity;
            }

            return store.Quantity;
        }

        /// <summary>
        /// Reads the remote store when isRemoteStore is true and the local store otherwise. A null
        /// list or a missing entry gives 0.
        /// </summary>
        private decimal GetRealQuantity(int goodID, int? attributeID, bool isRemoteStore = false)
        {
            attributeID = attributeID == null ? 0 : attributeID;
            var remoteStore = isRemoteStore ? opData.remoteStore : opData.store;
            if (remoteStore == null)
            {
                return 0;
            }

            var store = remoteStore.FirstOrDefault(s => s.GoodID == goodID && s.AttributeID == attributeID);

            if (store == null)
            {
                return 0;
            }

            return store.Quantity;
        }
        /// <summary>
        /// Looks up a name for the barcode with API.Barcodes first. It tries Olegon_api only when
        /// that setting is filled in. On success, both the display name and the print name get the
        /// result; an exception is logged and gives false.
        /// </summary>
        private bool GetDataGood(Good_v3 good, string barcode, int country)
        {
            try
            {
                var goodName = API.Barcodes.Get(barcode);

                if (String.IsNullOrWhiteSpace(goodName))
                {
                    if (!String.IsNullOrEmpty(CurrentSettings_v2.OlegonAPI))
                    {
                        goodName = API.Olegon_api.GetGoodName(barcode);

                        if (String.IsNullOrWhiteSpace(goodName))
                        {
                            return false;
                        }

                        good.DisplayName = goodName;
                        good.PrintName = goodName;
                        return true;
                    }

                    return false;
                }

                good.DisplayName = goodName;
                good.PrintName = goodName;
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не удается получить информация от веб-сервиса.", ELogStatus.Warning);
                return false;
            }
        }

        /// <summary>
        /// Creates and saves a new good from a numeric search text, but only when the fast-create
        /// menu item is checked. good is always a new instance, even when false is returned.
        /// </summary>
        private bool FastCreateGood(out Good_v3 good, string textSearch)
        {
            good = new Good_v3();
            if (!tsmiFastCreateGood.Checked)
            {
                return false;
            }

            // Parsing as long and calling ToString again normalizes the barcode, so "00123" is
            // stored as "123".
            var numTextSearch = long.TryParse(textSearch, out var fullTextSearch);

            if (!numTextSearch)
            {
                return false;
            }

            if (!GetDataGood(good, fullTextSearch.ToString(), CurrentSettings_v2.Language))
            {
                // If no name is found online, the user types one. Cancelling the dialog stops
                // creation before anything is saved.
                using (var fChangeText = new FChangeText(String.Empty, false))
                {
                    if (fChangeText.ShowDialog(this) != DialogResult.OK)
                    {
                        return false;
                    }
                    good.DisplayName = fChangeText.CurrentText;
                    good.PrintName = fChangeText.CurrentText;
                }
            }
            good.Barcode = fullTextSearch.ToString();
            if (!good.Add())
            {
                return false;
            }

            // After a successful save, the new barcode is also added to the local cache, so later
            // searches can find it.
            var goodBarcode = new GoodBarcode() { GoodID = good.ID, Barcode = good.Barcode };
            TeltaRexData.Barcodes.Add(goodBarcode);
            return true;
        }

        /// <summary>
        /// Resolves the text to a good and adds it to the row. It returns true when a good with a
        /// positive ID was selected, or whatever OpenDictionaryGoods returns when the dictionary is
        /// shown.
        /// </summary>
        private bool SearchGood_v2(string textSearch, BindingSource bsOperation = null,
            bool IsGoodsInFile = false)
        {
            if (bsOperation == null)
            {
                bsOperation = bsCurrentOperation;
            }

            // An empty text opens the full dictionary, except when loading goods from a file.
            if (String.IsNullOrWhiteSpace(textSearch) && !IsGoodsInFile)
            {
                return OpenDictionaryGoods(bsOperation);
            }

            // When the good is not found, file loading fails silently. A MessageNotFindGood
            // setting of 1 or more shows an error; otherwise fast creation is tried, and the
            // dictionary opens if that fails.
            if (!Good_v3.Find(opData, out var item, textSearch))
            {
                if (IsGoodsInFile)
                {
                    return false;
                }

                if (CurrentSettings_v2.MessageNotFindGood >= 1)
                {
                    PlaySound.GetErrorSound();
                    AppLogs.MessageLog(@"Товар не найден", ELogStatus.Warning, showMessage: true);
                    return false;
                }

                if (!FastCreateGood(out var good, textSearch))
                {
                    return OpenDictionaryGoods(bsOperation);
                }
                item.Good = good;
            }

            // The search result can ask for the dictionary, pre-filtered with the typed text.
            if (item.IsOpenDictionary)
            {
                return OpenDictionaryGoods(bsOperation, textFilter: textSearch);
            }

            // Goods of type 3 or 6 are refused for the listed operation types, and the dictionary
            // opens instead.
            if (item.Good.TypeID == 3 || item.Good.TypeID == 6)
            {
                switch (opData.OperType)
                {
                    case ECodeOperationType.Purchase:
                    case ECodeOperationType.WriteOff:
                    case ECodeOperationType.Production:
                    case ECodeOperationType.Transfer:
                    case ECodeOperationType.TransferIn:
                    case ECodeOperationType.Cutting:
                        AppLogs.MessageLog(@"Найденный товар - тип услуга или абонемент. Не может быть участвовать в приходе, переучёте, производстве или перемещении.", ELogStatus.Information, true);
                        return OpenDictionaryGoods(bsOperation);
                    default:
                        break;
                }
            }

            // Production accepts only goods of type 4.
            if (opData.OperType == ECodeOperationType.Production && item.Good.TypeID != 4)
            {
                AppLogs.MessageLog(@"Найденный товар - не является рецептом и не может участвовать в производстве.", ELogStatus.Information, true);
                return OpenDictionaryGoods(bsOperation);
            }
            #region Добавление найденного товара в строку
            SelectGood_v2(bsOperation, item, textSearch: textSearch);
            #endregion
            return item.Good.ID > 0;
        }

        #endregion

        #region Методы и функции
        /// <summary>
        /// Turns the save-apply button and the price tools on or off together. With the default
        /// arguments they are turned off.
        /// </summary>
        private void ChangeStatusMenu(string ToolTipText, bool IsActive = false)
        {
            tsbSaveApply.Enabled = IsActive;
            tsbSaveApply.ToolTipText = ToolTipText;

            tsbViewPricesRules.Enabled = IsActive;
            tsmiCalcPrice.Enabled = IsActive;
        }

        /// <summary>
        /// Acts only when focus is inside the sub grid and not the main grid, and the sub grid has
        /// rows. It then makes Measure, GoodTotal and PriceIn read-only and never unlocks them.
        /// </summary>
        private void LockColumns()
        {
            if (dgvOperation.ContainsFocus)
            {
                return;
            }

            if (!dgvSubOperation.ContainsFocus)
            {
                return;
            }

            var dgv = dgvSubOperation;
            if (dgv.Rows.Count == 0)
            {
                return;
            }
            dgv.Columns["Measure"].ReadOnly = true;
            dgv.Columns["GoodTotal"].ReadOnly = true;
            dgv.Columns["PriceIn"].ReadOnly = true;
        }

        /// <summary>
        /// Returns whether a column should be read-only for the current operation type. isStatus is
        /// the fallback. For example, Purchase with "PriceIn" gives false, while Purchase with
        /// "Discount" gives isStatus. Production and cutting lock every column, and inventory locks
        /// none.
        /// </summary>
        private bool GetStatusColumnReadOnly(string columnName, bool isStatus)
        {
            var ecode = (ECodeOperationType)opData.TypeOperation;

            switch (ecode)
            {
                case ECodeOperationType.Purchase:
                case ECodeOperationType.Оприходование:
                case ECodeOperationType.ВозвратТары:
                    if (columnName == "GoodTotal" || columnName == "GoodVatTotal" || columnName == "VatIn" ||
                    columnName == "PriceIn")
                    {
                        return false;
                    }

                    return isStatus;
                case ECodeOperationType.WriteOff:
                    if (columnName == "VatIn" || columnName == "PriceIn")
                    {
                        return false;
                    }

                    return isStatus;
                case ECodeOperationType.Production:
                case ECodeOperationType.Cutting:
                    return true;
                case ECodeOperationType.Inventory:
                case ECodeOperationType.РанжированиеНаСпи:
                    return false;
                case ECodeOperationType.Expense:
                case ECodeOperationType.RefundClient:
                    if (columnName == "Discount")
                    {
                        return false;
                    }

                    return isStatus;
                default:
                    return isStatus;
            }
        }
        #endregion
    }
}
