using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using LormeVan.DeviceManager;
using LormeVan.BusinesLogic.API;

namespace LormeVan.UI
{
    public partial class FOperations : Form
    {
        #region Validators
        private void SelectGood_v2(BindingSource bsOperation, Item item, string textSearch = "", bool isOpenAnalogs = true, bool isAddModifiers = true, bool isShippedChange = false)
        {
            // An item that arrives with an attribute is already a specific variant, so the analog
            // choice is skipped for it.
            if (isOpenAnalogs && item.Attribute == null)
            {
                List<GoodAnalog> analogs = TeltaRexData.Analogs.Where(a => a.GoodID == item.Good.ID).ToList();

                if (analogs is object && analogs.Count > 0)
                {
                    string strEntity = string.Format("ID = {0}", item.Good.ID);

                    foreach (GoodAnalog analog in analogs)
                    {
                        // strEntity is never blank here, because it starts with the good's own ID,
                        // so each analog is appended with OR. For example, good 5 with analogs 7
                        // and 9 gives "ID = 5 OR ID = 7 OR ID = 9".
                        strEntity = string.IsNullOrWhiteSpace(strEntity) ? string.Format("ID = {0}", analog.AnalogID) : string.Format("{0} OR ID = {1}", strEntity, analog.AnalogID);
                    }

                    // The line is not filled here. The user picks from the good and its analogs in
                    // the dictionary, and that choice fills the row instead.
                    OpenDictionaryGoods(bsOperation, 0, string.Empty, strEntity, false);
                    return;
                }
            }

            switch (opData.OperType)
            {
                case ECodeOperationType.Production:
                    {
                        // Only the product grid must hold a recipe. Components added to the sub
                        // grid may be of any type.
                        if (bsOperation == bsCurrentOperation && item.Good.TypeID != (int)EGoodType.Recipe)
                        {
                            AppLogs.MessageLog(string.Format(Lang.ТоварНеДобавленВПроизводствоТакКакНеЯвляетсяРецептом, item.Good.DisplayName), ELogStatus.Warning, false);
                            return;
                        }
                        break;
                    }
                case ECodeOperationType.Cutting:
                    {
                        // In cutting, each list may hold a given good only once. The pending row
                        // is cancelled so the rejected good leaves no empty line.
                        if (bsOperation == bsSubOperation)
                        {
                            if (bsSubOperation.List.OfType<Operation>().ToList().Find(f => f.Good?.ID == item.Good.ID) is Operation)
                            {
                                bsOperation.CancelEdit();
                                AppLogs.MessageLog(Lang.ТоварУжеДобавленКакКомпонентВОперации, ELogStatus.Error, true);
                                return;
                            }
                        }
                        else
                        {
                            if (bsCurrentOperation.List.OfType<Operation>().ToList().Find(f => f.Good?.ID == item.Good.ID) is Operation)
                            {
                                bsOperation.CancelEdit();
                                AppLogs.MessageLog(Lang.ТоварУжеДобавленКакПродуктВОперации, ELogStatus.Error, true);
                                return;
                            }
                        }
                        break;
                    }
            }

            // isGroup is true when the good is merged into an existing line, and then the quantity
            // is added to that line rather than replacing it.
            methodsOperations.GroupRowDisplay(bsOperation, item, out var isGroup, textSearch, isGrouping);

            var op = bsOperation.Current as Operation;

            // When attribute selection takes over, it completes the line itself.
            if (OpenAttributes_v2(bsOperation, item, textSearch))
            {
                return;
            }

            if (!AddMark(item, op))
            {
                return;
            }

            // A row that already held a different good is being replaced. Prices are then taken
            // from the new good instead of keeping the row's entered ones.
            var IsChange = op.Good.ID != 0 && op.Good.ID != item.Good.ID;

            if (IsChange)
            {
                ApplicationLog.AddRecord(string.Format(Lang.ЗаменёнТоварСOpНаВОперации, op.Good.DisplayName, op.Good.ID, item.Good.DisplayName, item.Good.ID, Text), ELogStatus.Warning, "TeltaRex Commerce");
            }
            // int.MaxValue marks a row with no order yet, so it takes its grid position.
            op.Order = op.Order == int.MaxValue ? bsOperation.Position : op.Order;
            op.Good = item.Good;
            op.GoodID = item.Good.ID;
            op.DisplayName = item.Good.DisplayName;
            op.PrintName = item.Good.PrintName;
            op.GroupID = item.Good.GroupID;
            op.Measure = string.IsNullOrWhiteSpace(item.Measure) ? item.Good.MeasureMain : item.Measure;
            // A price already entered on the row is kept unless the good changed or that price is
            // zero.
            op.PriceIn = op.PriceIn > 0 && !IsChange ? op.PriceIn : item.Good.PriceIn;
            op.PriceInNotEdit = item.Good.PriceIn;
            // The minimum is cached on the good. A result of 0 leaves it 0, so the lookup repeats
            // on the next selection.
            if (isLoadMinimalQuantity && op.Good.MinQuantity == 0)
            {
                MinQuantity.GetMinQuantities(out var lstMinQuantity, op.Good.ID);
                // For Move and Inventory, the minimum is read for ObjectTransfer, not Object.
                int tempObjectId = opData.OperType == ECodeOperationType.Transfer || opData.OperType == ECodeOperationType.Inventory ? opData.ObjectTransfer.ID : opData.Object.ID;
                MinQuantity itemMinQuantity = lstMinQuantity.FirstOrDefault(q => q.Object.ID == tempObjectId);
                op.Good.MinQuantity = itemMinQuantity == null ? 0 : itemMinQuantity.Quantity;
            }

            decimal newPriceOut = 0;
            if (item.Attribute is object)
            {
                op.Attribute = item.Attribute;
                op.AttributeID = item.Attribute.ID;
                op.AttributeValue = item.Attribute.Value;
                op.ExpirationDate = item.Attribute.ExpirationDate;

                // The attribute price for the document's price group becomes the sale price.
                // Without one, the attribute's own PriceOut is used. The TRADE group price becomes
                // the purchase price.
                var currentPriceChain = item.Attribute.Prices?.FirstOrDefault(x => x.PriceGroupID == opData.PriceGroupID);

                var defaultPriceChain = item.Attribute.Prices?.FirstOrDefault(x => x.PriceGroupID == (int)EPriceGroup.PriceIn);
                newPriceOut = currentPriceChain == null ? op.Attribute.PriceOut : currentPriceChain.Price;
                op.PriceInNotEdit = defaultPriceChain == null ? op.PriceIn : defaultPriceChain.Price;
                op.PriceIn = defaultPriceChain == null ? op.PriceIn : defaultPriceChain.Price;
            }

            // A newPriceOut of 0 means no attribute price, so the good's price applies.
            op.PriceOutNotEdit = newPriceOut == 0 ? item.Good.PriceOut : newPriceOut;

            var operationPriceOut = op.PriceOut > 0 && !IsChange ? op.PriceOut : item.Good.PriceOut;
            op.PriceOut = newPriceOut == 0 ? operationPriceOut : newPriceOut;
            // A partner with a VAT group overrides the good's inbound VAT.
            op.VatInGroup = opData.Partner == null || opData.Partner.VatGroupID == 0 ? item.Good.VAT : opData.Partner.VAT;
            op.VatOutGroup = item.Good.VAT;
            op.CurrencyID = opData.Currency.ID;
            op.CurrencyName = opData.Currency.CodeISO;
            op.CurrencyValue = opData.Currency.Value;

            if (op.AttributeID > 0)
            {
                GoodAttribute_v3 attribute = TeltaRexData.Attributes.FirstOrDefault(a => a.ID == op.AttributeID);
                op.Barcode = attribute == null ? string.Empty : attribute.Barcode;
            }

            // Barcode precedence is the attribute barcode, then the weight barcode, then the plain
            // barcode.
            if (string.IsNullOrWhiteSpace(op.Barcode))
            {
                op.Barcode = string.IsNullOrWhiteSpace(item.Good.BarcodeWeight) ? item.Good.Barcode : item.Good.BarcodeWeight;
            }

            decimal qwt = CurrentSettings_v2.DefaultQuantity;
            // A zero quantity that was not typed by hand becomes the default quantity. A
            // hand-typed zero is kept.
            qwt = item.Quantity == 0 && !item.IsManualQuantity ? qwt : item.Quantity;

            if (isGroup)
            {
                // A merged line always grows by at least 1. For example, 2 plus a quantity of 0
                // gives 3.
                op.Quantity += qwt == 0 ? 1 : qwt;
            }
            else
            {
                op.Quantity = qwt;
            }

            // This overload keeps the row's previous stock when no store data matches. The remote
            // call below returns 0 instead.
            op.RealQuantity = GetRealQuantity(item.Good.ID, item.Attribute?.ID, op.RealQuantity);
            op.RealRemoteQuantity = GetRealQuantity(item.Good.ID, item.Attribute?.ID, true);

            if(opData.Organization.VatGroupID != 0)
            {
                VAT vat = VAT.Get(opData.Organization.VatGroupID);
                op.VatOutGroup = vat;
            }

            // Shipped and reserve handling applies only to Realization when shipping is not in
            // normal mode.
            if (isShippedChange && CurrentSettings_v2.ShippedWork != (int)EShippedWork.Normal && opData.OperType == ECodeOperationType.Sale)
            {
                bool isShipped = Configuration_v2.GetBool("ShippedWork", true);
                if (!isShipped)
                {
                    op.IsShipped = false;
                }

                if (dgvOperation.Columns["ReserveQuantity"].Visible)
                {
                    op.ReserveQuantity = Operations.GetReserveQuantityBase(op.Good.ID, opData.Object.ID);
                }
            }

            // VAT is computed after the prices are final. The component fills below may replace
            // PriceIn and recompute VatIn.
            op.VatIn = MethodsOperations.CalcVat(op.PriceIn, op.VatInGroup.VatValue);
            op.VatOut = MethodsOperations.CalcVat(op.PriceOut, op.VatOutGroup.VatValue);
            // The discount is set before CalcMargin, which reads it.
            op.Discount = CheckDiscount(op, 0);
            op.GoodMargin = CalcMargin(op);
            GetPriceFirstSupplier(op);
            FillComponents(op);
            FillCuttingComponents(op);
            LockColumns();
            CheckRow();

            if (isAddModifiers)
            {
                switch (opData.OperType)
                {
                    case ECodeOperationType.Sale:
                    case ECodeOperationType.RefundClient:
                    case ECodeOperationType.RequestSupplier:
                        {
                            var goodModifiers = TeltaRexData.Modifiers.Where(m => m.GoodID == item.Good.ID);
                            // Modifiers are added only for sales, returns and orders.
                            if (goodModifiers is object && goodModifiers.Any())
                            {
                                // The current row is totalled before the loop moves the position
                                // to modifier rows.
                                CalcTotalRow();
                                foreach (var goodModifier in goodModifiers)
                                {
                                    if (Good_v3.Get(goodModifier.ModifierID, out Good_v3 Modifier))
                                    {
                                        var modifierItem = new Item(Modifier) { Quantity = goodModifier.Quantity };
                                        // Each modifier takes an empty row if one exists,
                                        // otherwise a new row.
                                        if (!methodsOperations.FindEmptyRow(bsOperation))
                                        {
                                            bsOperation.AddNew();
                                        }
                                        // The recursive call disables analogs and modifiers, so
                                        // nesting stops at one level.
                                        SelectGood_v2(bsOperation, modifierItem, string.Empty, false, false, isShippedChange);
                                        CalcTotalRow();
                                    }
                                }
                            }
                            break;
                        }
                }
            }
        }

        private void GetPriceFirstSupplier(Operation op)
        {
            // The supplier price lookup is skipped while its column is hidden.
            if (!dgvOperation.Columns["PriceFirstSupplier"].Visible) return;

            switch (opData.OperType)
            {
                case ECodeOperationType.Purchase:
                case ECodeOperationType.Sale:
                    {
                        op.PriceFirstSupplier = Operations.GetPriceFirstSupplier(opData, op);
                        break;
                    }
            }

        }

        private void FillCuttingComponents(Operation op)
        {
            if (opData.TypeOperation != (int)ECodeOperationType.Cutting) return;

            // Only template goods are cut into percentage components.
            if (op.Good?.ID == 0 || !op.Good.Property.Template) return;

            op.Good.FillComponents();

            decimal currentTotalGood;
            currentTotalGood = default;
            foreach (Recipe component in op.Good.Components)
            {
                Operation foundComponent = bsSubOperation.List.OfType<Operation>().ToList().Find(f => f.Good?.ID == component.ID);
                decimal percentQuantity = component.Quantity;

                if (foundComponent == null)
                {
                    // The component quantity is a percentage of the product quantity. For example,
                    // 10 of the product at 25% gives 2.5, and GoodTotal is 2.5 × PriceIn.
                    Operation item = new Operation
                    {
                        Good = (Good_v3)component,
                        DisplayName = component.DisplayName,
                        Measure = component.MeasureMain,
                        Quantity = op.Quantity * (percentQuantity / 100),
                        PriceIn = component.PriceIn,
                        GoodTotal = op.Quantity * (percentQuantity / 100) * component.PriceIn
                    };
                    bsSubOperation.Add(item);
                }
                else
                {
                    int index = bsSubOperation.IndexOf(foundComponent);
                    // The position is moved so that Current refers to the matched row. This also
                    // moves the sub grid selection.
                    bsSubOperation.Position = index;
                    (bsSubOperation.Current as Operation).Quantity = op.Quantity * (percentQuantity / 100);
                    (bsSubOperation.Current as Operation).GoodTotal = op.Quantity * (percentQuantity / 100) * component.PriceIn;
                }

                currentTotalGood += (percentQuantity / 100) * component.PriceIn;
            }

            op.PriceIn = currentTotalGood;
            op.VatIn = MethodsOperations.CalcVat(op.PriceIn, op.VatInGroup.VatValue);
        }

        private void FillComponents(Operation op)
        {
            if (op.Good?.ID == 0) return;

            op.Good.FillComponents();

            // Components are loaded on the good for every type, but the grid is filled only for
            // manufacture.
            if (opData.TypeOperation != (int)ECodeOperationType.Production) return;

            dgvSubOperation.Enabled = true;
            // After the clear, a match is found only when the recipe lists a component twice. The
            // later entry then overwrites the earlier quantity.
            bsSubOperation.Clear();

            decimal currentTotalGood;
            currentTotalGood = default;
            foreach (Recipe component in op.Good.Components)
            {
                Operation foundComponent = bsSubOperation.List.OfType<Operation>().ToList().Find(f => f.Good?.ID == component.ID);
                if (foundComponent == null)
                {
                    Operation item = new Operation
                    {
                        Good = (Good_v3)component,
                        DisplayName = component.DisplayName,
                        Measure = component.MeasureMain,
                        Quantity = op.Quantity * component.Quantity,
                        PriceIn = component.PriceIn,
                        GoodTotal = op.Quantity * component.Quantity * component.PriceIn
                    };
                    bsSubOperation.Add(item);
                }
                else
                {
                    int index = bsSubOperation.IndexOf(foundComponent);
                    bsSubOperation.Position = index;
                    (bsSubOperation.Current as Operation).Quantity = op.Quantity * component.Quantity;
                    (bsSubOperation.Current as Operation).GoodTotal = op.Quantity * component.Quantity * component.PriceIn;
                }

                // PriceIn becomes the cost of one unit of the recipe. For example, 0.2 at 50 plus
                // 2 at 3 gives 16.
                currentTotalGood += component.Quantity * component.PriceIn;
            }

            op.PriceIn = currentTotalGood;
            op.VatIn = MethodsOperations.CalcVat(op.PriceIn, op.VatInGroup.VatValue);
        }

        private decimal CalcMargin(Operation op)
        {
            switch ((ECodeOperationType)opData.TypeOperation)
            {
                case ECodeOperationType.Purchase:
                case ECodeOperationType.ReceiptOrder:
                    {
                        // Receipt margins ignore the discount.
                        return (op.PriceOut * op.Quantity) - (op.PriceIn * op.Quantity);
                    }
                default:
                    {

                        // For example, PriceOut 200, Discount 10%, Quantity 3 and PriceIn 150 give
                        // (200 − 20) × 3 − 450 = 90.
                        return op.Discount == 0
                            ? (op.PriceOut * op.Quantity) - (op.PriceIn * op.Quantity)
                            : ((op.PriceOut - ((op.PriceOut * op.Discount) / 100)) * op.Quantity) - (op.PriceIn * op.Quantity);
                    }
            }
        }

        private decimal GetRealQuantity(int goodID, int? attributeID, decimal currentRealQuantity)
        {
            // A missing attribute matches stock rows stored with AttributeID 0.
            attributeID = !attributeID.HasValue ? 0 : attributeID;

            if (opData.store == null) return currentRealQuantity;

            GoodStore storeResult = opData.store.FirstOrDefault(s => s.GoodID == goodID && s.AttributeID == attributeID);
            if (storeResult == null) return currentRealQuantity;

            return storeResult.Quantity;
        }

        private decimal GetRealQuantity(int goodID, int? attributeID, bool isRemoteStore = false)
        {
            attributeID = !attributeID.HasValue ? 0 : attributeID;
            List<GoodStore> stores = isRemoteStore ? opData.remoteStore : opData.store;
            if (stores == null) return decimal.Zero;

            GoodStore storeResult = stores.FirstOrDefault(s => s.GoodID == goodID && s.AttributeID == attributeID);
            if (storeResult == null) return 0;

            return storeResult.Quantity;
        }
        #endregion

        private bool GetDataGood(Good_v3 good, string barcode, int country)
        {
            try
            {
                BarcodeService barcodeService = BarcodeService.Get(barcode, false);

                // No result means the name is unknown, and the caller then asks the user for it.
                if (!barcodeService.IsResult) return false;

                good.DisplayName = barcodeService.Name;
                good.PrintName = barcodeService.Name;

                return true;
            }
            catch (Exception ex)
            {
                // A service failure is treated like an unknown name, so manual entry follows.
                AppLogs.MessageLog(ex, Lang.НеУдаетсяПолучитьИнформацияОтВебСервиса, ELogStatus.Warning, false, debugDisplay: true);
                return false;
            }
        }

        private bool FastCreateGood(out Good_v3 good, string textSearch)
        {
            // The good is assigned first, so the out value is never null even on early return.
            good = new Good_v3();
            if (!chbFastCreateGood.Checked) return false;

            // Only text that parses as a long creates a good. The parsed value is stored, so
            // leading zeros are lost, for example 00123 becomes 123.
            if (!long.TryParse(textSearch, out long barcode)) return false;

            if (!GetDataGood(good, barcode.ToString(), CurrentSettings_v2.Language))
            {
                using (var frmChangeText = new FChangeText(string.Empty, false))
                {
                    if (frmChangeText.ShowDialog(this) != DialogResult.OK) return false;

                    good.DisplayName = frmChangeText.CurrentText;
                    good.PrintName = frmChangeText.CurrentText;
                }
            }

            good.Barcode = barcode.ToString();
            if (!good.Add(Text)) return false;

            var goodBarcode = new GoodBarcode { GoodID = good.ID, Barcode = good.Barcode };
            // The new barcode is added to the cache so the next scan finds the good.
            TeltaRexData.Barcodes.Add(goodBarcode);

            return true;
        }

        private bool SearchGood_v2(string textSearch, BindingSource bsOperation = null, bool IsGoodsInFile = false)
        {
            if (bsOperation == null) bsOperation = bsCurrentOperation;

            // An empty search opens the dictionary at the last selected good, except during file
            // import.
            if (string.IsNullOrWhiteSpace(textSearch) && !IsGoodsInFile) return OpenDictionaryGoods(bsOperation, lastSelectedGoodId);

            if (!Good_v3.Find(opData, out Item item, textSearch))
            {
                // During file import, a missing good is reported only through the return value.
                if (IsGoodsInFile) return false;
                ApplicationLog.Add(Lang.ТоварНеНайденПоЗначению0, textSearch);

                // Alert and WindowOpen end the search here. Any other setting goes on to fast
                // creation.
                switch ((EOptionForNotFindGood)CurrentSettings_v2.MessageNotFindGood)
                {
                    case EOptionForNotFindGood.Alert:
                        {
                            PlaySound.GetErrorSound();
                            AppLogs.MessageLog(Lang.ТоварНеНайден, ELogStatus.Error, true);
                            return false;
                        }
                    case EOptionForNotFindGood.WindowOpen:
                        {
                            return OpenDictionaryGoods(bsOperation);
                        }
                }

                if (!FastCreateGood(out Good_v3 newGood, textSearch)) return OpenDictionaryGoods(bsOperation);
                item.Good = newGood;
            }

            if (item.IsOpenDictionary)
            {
                return OpenDictionaryGoods(bsOperation, 0, textSearch);
            }

            switch ((EGoodType)item.Good.TypeID)
            {
                // Services, discounts and certificates are refused in stock-moving and production
                // documents.
                case EGoodType.GoodService:
                case EGoodType.Discount:
                case EGoodType.Certificate:
                    {
                        switch (opData.OperType)
                        {
                            case ECodeOperationType.Purchase:
                            case ECodeOperationType.Pruffing:
                            case ECodeOperationType.Production:
                            case ECodeOperationType.Transfer:
                            case ECodeOperationType.Inventory:
                            case ECodeOperationType.Cutting:
                                {
                                    AppLogs.MessageLog(string.Format(Lang.НайденныйТоварТипНеМожетУчаствоватьВПриходеПереучётеПроизводствеИлиПеремещении, Translate_v2.Get(((EGoodType)item.Good.TypeID).ToString())), ELogStatus.Warning, true);
                                    return OpenDictionaryGoods(bsOperation);
                                }

                        }
                        break;
                    }
            }

            if (opData.OperType == ECodeOperationType.Production && item.Good.TypeID != (int)EGoodType.Recipe)
            {
                AppLogs.MessageLog(Lang.НайденныйТоварНеЯвляетсяРецептомИНеМожетУчаствоватьВПроизводстве, ELogStatus.Warning, true);
                return OpenDictionaryGoods(bsOperation, lastSelectedGoodId);
            }

            if (item.Good.IsMeasureWeight && !item.IsManualQuantity)
            {
                item.Quantity = Devices_v2.GetWeight();
                if (item.Quantity == decimal.Zero && CurrentSettings_v2.EnterQuantityBack)
                {
                    FCheckPrice frm = new FCheckPrice(ETypeEnterValue.Quantity, false, string.Empty, item.Good, 0);
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        item.Quantity = frm.NewValue;
                    }
                }
            }

            SelectGood_v2(bsOperation, item, textSearch, isShippedChange: true);

            return item.Good.ID > 0;
        }
    }
}
