/*
 * Runs the sale grid of the front-office shop form: it takes text from the search box, adds goods
 * picked from a dictionary as rows, attaches marks and modifiers, recomputes totals and applies a
 * discount to the whole receipt. SearchData offers each entry in turn to the subscription,
 * receipt-discount, partner and user handlers, and only treats it as a good search when none of
 * them claims it. CheckRow walks the bound operations and fills TotalSaleSum, BonusesSum and the
 * two TotalAvailableDiscount fields. DiscountReceipt reads those fields to convert a sum into a
 * percentage, rewrites the positions, then calls CheckRow again. Order status changes drive
 * printing, controller switching and the colour of the status button.
 */
#pragma warning disable CA1416
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.UI;
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.UI.Components;
using LormeVan.Resources;
using LormeVan.DeviceManager;
using LormeVan.Plugins;
using Krypton.Toolkit;
using LormeVan.Modules.FrontOffice;
using LormeVan.Modules.FrontOffice.Models;
using Newtonsoft.Json;

// ReSharper disable NonLocalizedString

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        /// <summary>
        /// Обработка кодов маркировки. Из кодов, принадлежащих товару, достаются общие коды маркировки для операции
        /// </summary>
        private void PreparingMarksInOperation(Item item, Operation op, out decimal quantityMarkBox)
        {
            // The out value stays 0 unless the operation ratio is above 1, so a caller can always
            // read it, even when the item has no mark.
            quantityMarkBox = 0;
            // An item without a mark returns before op.Marks is created, so the operation's list
            // can still be null after this call.
            if(item.Mark == null) return;
            op.Marks ??= new List<ItemMark>();

            // For these subtypes, and for the third subtype below only when TypeID is 4, the
            // operation keeps just the first mark it receives. Later items add nothing to the
            // list. For every other good, each call appends the item's mark.
            if (op.Good.Property.GoodSubType == EGoodSubType.ПродажаПоМариновке || op.Good.Property.GoodSubType == EGoodSubType.Усладка)
            {
                if(!op.Marks.Any()) op.Marks.Add(item.Mark);
            }
            else if (op.Good.Property.GoodSubType == EGoodSubType.СуллоПродажаоПоVIP && op.Good.TypeID == 4)
            {
                if (!op.Marks.Any()) op.Marks.Add(item.Mark);
            }
            else op.Marks.Add(item.Mark);

            // When the ratio is above 1, the count is carried as a box quantity instead of the
            // item quantity. For example, a ratio of 6 returns quantityMarkBox = 6 and sets
            // item.Quantity to 0.
            if (op.Ratio > 1)
            {
                quantityMarkBox = op.Ratio;
                item.Quantity = 0;
            }
        }

        /// <summary>
        /// Выбор модификаторов у товара
        /// </summary>
        /// <param name="op">Операция</param>
        /// <param name="item">Товар</param>
        private void SelectModifiers(Operation op, Item item)
        {
            // Модификаторы, закрепленные за данным товаром
            var goodModifiers = TeltaRexData.Modifiers.Where(m => m.GoodID == item.Good.ID);
            
            // Если модификаторы есть, то проверяется включенность режима "Ручного выбора модификаторов"
            if(goodModifiers == null || !goodModifiers.Any())
                return;
            
            // goodModifiers is a lazy query over TeltaRexData.Modifiers, so each enumeration below
            // reads the current data. In manual mode the user may narrow it to a chosen subset.
            if (CurrentSettings_v2.ToSetting("ManualSelectionModifiers", null))
            {
                GetDarkPanel();
                List<int> goodModifierIds = goodModifiers.Select(m => m.ModifierID).ToList();
                // The dialog receives the IDs of every modifier linked to the good and returns the
                // user's choice in its modifiers field. The dark panel is hidden after either
                // outcome.
                using (var fSelectModifiers = new FSelectButton(opData, goodModifierIds))
                {
                    if (fSelectModifiers.ShowDialog(this) != DialogResult.OK)
                    {
                        // Если пользователь выходит из окна выбора, список id модификаторов чистится, операция отменяется
                        goodModifierIds.Clear();
                        // Setting the list to null discards any modifiers already on the operation
                        // and makes the loop below return on its first pass, so nothing is added.
                        op.Modifiers = null;
                    }
                    else
                    {
                        // Добавление выбранных пользователем модификаторов в список goodModifiers
                       goodModifiers =
                           TeltaRexData.Modifiers.Where(m => m.GoodID == item.Good.ID
                               && fSelectModifiers.modifiers.Any(s => s == m.ModifierID));
                    }

                    HideDarkPanel();
                }
            }

            // Modifiers are added only to an existing op.Modifiers list. This method never creates
            // one, so a caller that wants modifiers must set up the list first.
            foreach (var modifier in goodModifiers)
            {
                if(op.Modifiers == null) return;

                // A modifier whose good cannot be loaded is skipped silently, and the rest are
                // still added.
                if (Good_v3.Get(modifier.ModifierID, out var good))
                {
                    var itemModifier = new Item(good) { Quantity = modifier.Quantity, PriceOut = good.PriceOut };
                    // A fixed quantity of 0 means the cashier must enter one. CheckQuantity asks
                    // for it within the modifier's MinQuantity and MaxQuantity range.
                    if (modifier.Quantity == 0)
                    {
                        CheckQuantity(out var quantity, Lang.Модификатор + ": " + good.DisplayName, good, modifier.MinQuantity, modifier.MaxQuantity);
                        itemModifier.Quantity = quantity;
                        itemModifier.PriceOut = good.PriceOut;
                    }
                    op.Modifiers.Add(itemModifier);
                }
            }
        }

        private void Order_ChangeStatus(object sender, OrderEventArgs e)
        {
            // The sender is always cast to Order, so this handler must only be subscribed to Order
            // events.
            Order order = (Order)sender;
            // Any change away from BillDelivery or Deferred returns here and skips the printing
            // and colour update below. Only a move to PaidDelivery does work: it switches off the
            // table's controller device and reloads the current order. Deferred also writes the
            // new and previous status to the order first.
            switch (e.BeforeOrderStatus)
            {
                case EOrderStatus.BillDelivery:
                    {
                        if (e.AfterOrderStatus == EOrderStatus.PaidDelivery)
                        {
                            LormeVan.DeviceManager.ControllerService.OnOff(order.Table.Code, false, devices);
                            GetCurrentOrder();
                        }
                        return;
                    }
                case EOrderStatus.Deferred:
                    {
                        if (e.AfterOrderStatus == EOrderStatus.PaidDelivery)
                        {
                            order.UpdateStatusOrder((int)EOrderStatus.PaidDelivery, (int)e.BeforeOrderStatus);
                            LormeVan.DeviceManager.ControllerService.OnOff(order.Table.Code, false, devices);
                            GetCurrentOrder();
                        }
                        return;
                    }
            }

            // Reactions depend on the new status. Opened prints the preparation template and
            // empties cacheGoodPrint, Bill prints the pre-receipt, and Paid may send the receipt.
            switch (e.AfterOrderStatus)
            {
                // Открыт
                case EOrderStatus.Opened:
                    {
                        FastPrintAsync(EPrintingReason.PrintOrder, EReceiptTemplateType.Prepare);
                        cacheGoodPrint.Clear();
                        break;
                    }
                case EOrderStatus.Bill:
                    {
                        PrintPreReceipt();

                        break;
                    }
                case EOrderStatus.Paid:
                    {
                        if (CurrentSettings_v2.IsRemotePayDelivery)
                        {
                            // When Table is null, the null-conditional comparison is false, so the
                            // receipt is sent only for an order whose table ID is exactly 0 while
                            // remote delivery payment is on.
                            if (order.Table?.ID == 0)
                            {
                                SendReceipt();
                            }
                        }
                        break;

                    }
            }

            // Reached for every transition that did not leave through the first switch.
            ChangeColorOrderStatusButton(order);
        }

        private void AddRowOperation(bool isHaveGood, Operation op = null)
        {
            // When the good is already in the grid, no row is added and the current position does
            // not change.
            if (isHaveGood)
                return;

            var addOp = op ?? new Operation();
            // Off the UI thread, the row is added later through BeginInvoke, so it may not exist
            // yet when this method returns.
            if (dgvOperation.InvokeRequired)
            {
                dgvOperation.BeginInvoke(new Action(() =>
                {
                    // Only a new empty operation (op == null) obeys AddFirstRow and is inserted at
                    // the top. A passed-in operation is always appended. The new row becomes the
                    // current one in both cases.
                    if (CurrentSettings_v2.AddFirstRow && op == null)
                    {
                        bsCurrentOperation.Insert(0, addOp);
                        bsCurrentOperation.Position = 0;
                    }
                    else
                        bsCurrentOperation.Position = bsCurrentOperation.Add(addOp);
                }));
            }
            else
            {
                if (CurrentSettings_v2.AddFirstRow && op == null)
                {
                    bsCurrentOperation.Insert(0, addOp);
                    bsCurrentOperation.Position = 0;
                }
                else
                    bsCurrentOperation.Position = bsCurrentOperation.Add(addOp);
            }
        }

        bool OpenDictionaryGoods_v2(string filter = "", bool isFilterQuantity = false, string specialFilter = "", bool isOpenAnalogs = true)
        {
            // The current row's good is preselected in the dictionary only when no filter was
            // given. With a filter, selection starts at 0.
            int selectedRecordId = 0;
            if (string.IsNullOrWhiteSpace(specialFilter) && string.IsNullOrWhiteSpace(filter))
                selectedRecordId = bsCurrentOperation.Current == null ? 0 : ((Operation)bsCurrentOperation.Current).Good.ID;

            // Focus has to leave the search box before the modal opens, as the comment in
            // ReleaseSearchFocusForModal explains.
            ReleaseSearchFocusForModal();

            using (FDictionary fdic = new FDictionary(filter, specialFilter, true)
            {
                TypeData = (int)ECodeDataType.Goods
                ,
                PriceGroupID = opData.PriceGroupID
                ,
                TypeChange = (int)ETypeChange.Приход
                ,
                ObjectID = opData.Object.ID
                ,
                TypeOperation = opData.TypeOperation
                ,
                IsFilterQuantity = isFilterQuantity
                ,
                selectedRecordId = selectedRecordId,
                isOpenFront = true
            })
            {
                fdic.TopMost = true;
                // The barcode delivery scope lasts only while the dialog is shown. SearchData
                // checks HasDeliveryScope and ignores input while a scope is open.
                using (LormeVan.DeviceManager.BarcodeInput_v2.BarcodeInput_v2.EnterDeliveryScope(fdic))
                {
                    if (fdic.ShowDialog(this) != DialogResult.OK)
                        return false;
                }

                // The dictionary returns its result in one of two forms. bsSelect holds items that
                // already carry a quantity and are added directly. selectedItems holds bare goods,
                // and each needs a quantity from EnterQuantity; a good is skipped when
                // EnterQuantity returns false.
                if (fdic.bsSelect.Count > 0)
                {
                    foreach (Item item in fdic.bsSelect)
                    {
                        SelectGood_v2(item, filter, isOpenAnalogs);
                    }
                }
                else
                {
                    // A dialog closed with OK but with nothing selected counts as a failure. The
                    // method returns true once anything was offered, even if every quantity entry
                    // was declined.
                    if (fdic.selectedItems == null || fdic.selectedItems.Count == 0)
                        return false;

                    foreach (var selectedItem in fdic.selectedItems)
                    {
                        var item = new Item((Good_v3)selectedItem);
                        if (EnterQuantity(item, ""))
                        {
                            SelectGood_v2(item, filter, isOpenAnalogs);
                        }
                    }
                }
            }

            // Commits any pending edit on the current row, so the grid shows the rows added above.
            bsCurrentOperation.EndEdit();
            return true;
        }

        private void ReleaseSearchFocusForModal()
        {
            if (tbSearch == null || tbSearch.IsDisposed)
                return;

            // Во время модального выбора карты/товара поле поиска больше не может держать фокус,
            // иначе следующий скан Enter попадает обратно в SearchData и окно выбора закрывается без выбора.
            tbSearch.Clear();
            // Clearing the text is always done. Focus moves only if the search box held it: it
            // goes to the grid when the grid can take focus, and otherwise to the next control in
            // tab order.
            if (ActiveControl == tbSearch || tbSearch.Focused || tbSearch.ContainsFocus)
            {
                ActiveControl = null;
                if (dgvOperation != null && dgvOperation.CanFocus)
                    dgvOperation.Focus();
                else
                    SelectNextControl(tbSearch, true, true, true, true);
            }
        }

        private bool HasBlockingModalOverShop()
        {
            try
            {
                // Another active form counts as blocking. So does any visible form that is modal
                // or owned by the shop form.
                var activeForm = Form.ActiveForm;
                if (activeForm != null && activeForm != this)
                    return true;

                // Closed, hidden and disposed forms are skipped, so a dialog that is still being
                // torn down does not block.
                foreach (Form form in Application.OpenForms)
                {
                    if (form == null || form == this || form.IsDisposed || !form.Visible)
                        continue;

                    if (form.Modal || form.Owner == this)
                        return true;
                }
            }
            catch
            {
            }

            // Any exception while reading the form list is swallowed and treated as "no blocking
            // modal", so the search goes ahead.
            return false;
        }

        void CheckRow(BindingSource bsOperations = null, bool IsCalcDiscount = false)
        {
            // Without an argument the current sale is used. Another binding source can be totalled
            // the same way, but the results are always written to this form's total fields and
            // labels.
            bsOperations = bsOperations == null ? bsCurrentOperation : bsOperations;
            decimal totalQuantity = 0,
                    buySum = 0,
                    vatIn = 0,
                    vatOut = 0,
                    totalSaleSumNotEdit = 0; // сумма товаров по продажной цене без редактирования

            // The two available-discount totals cover only positions whose group allows price
            // changes. The first uses the undiscounted price and the second the discounted price;
            // DiscountReceipt reads both.
            TotalAvailableDiscount = 0;
            TotalAvailableDiscountWith = 0;

            TotalSaleSum = 0;
            BonusesSum = 0;
            int emptyCount = 0;
            // emptyCount is incremented on every path through the loop, so at each row it equals
            // that row's index. It is passed to CheckQuantityMinus as the grid row to recolour.
            foreach (Operation op in bsOperations)
            {
                // Если позиция не подходит - пустая строка Грида, количество = 0
                if (op.Good?.ID == 0 || op.Quantity == 0)
                {
                    emptyCount++;
                    continue;
                }

                // Recomputing the discount is optional; without it, the discount already on the
                // row is kept.
                if (IsCalcDiscount)
                    op.Discount = CheckDiscount(op, null, op.Discount);

                op.GoodTotal = GlobalCommon.GetTotalWithDiscount(op.PriceOut, op.Discount, op.Quantity);

                // Добавление стоимости модификаторов к стоимости позиции
                if (op.Modifiers != null && op.Modifiers.Count > 0)
                {
                    // Each modifier price is rounded to 2 decimals before multiplying. For
                    // example, 10.005 × 3 gives 30.03. The modifier sum is added before the
                    // zero-price check below, so a zero-priced position still adds its priced
                    // modifiers to the totals.
                    var modifierPriceSum = op.Modifiers.Sum(m => Math.Round(m.PriceOut, 2, MidpointRounding.AwayFromZero) * m.Quantity);
                    op.GoodTotal += modifierPriceSum;
                    TotalSaleSum += modifierPriceSum;
                    totalSaleSumNotEdit += modifierPriceSum;
                }

                CheckQuantityMinus(op, emptyCount);

                // Quantity is counted before the zero-price check, so free positions still count
                // toward the total quantity and enable payment.
                totalQuantity += op.Quantity;
                // если товар пустой - количество = 0
                if (op.PriceOut == 0)
                {
                    emptyCount++;
                    continue;
                }

                // Bonuses, VAT, purchase sum and sale totals come only from positions with a
                // non-zero price.
                CalcBonuses(op);
                vatIn += op.VatIn * op.Quantity;
                vatOut += GlobalCommon.GetTotalWithDiscount(op.VatOut, op.Discount, op.Quantity);
                buySum += op.PriceIn * op.Quantity;

                TotalSaleSum += GlobalCommon.GetTotalWithDiscount(op.PriceOut, op.Discount, op.Quantity);
                totalSaleSumNotEdit += GlobalCommon.GetTotalWithDiscount(op.PriceOutNotEdit, 0, op.Quantity);

                bool isNotAllowedChangePriceForGoodGroup = false;
                // The group lock comes either from the shared goods-group flag or from a
                // comma-separated ID list. With the list "3,7,12", a position in group 7 is
                // excluded. Entries are compared as exact strings, so the list must hold plain
                // numbers with no spaces.
                if (CurrentSettings_v2.IsCommonGoodsGroupSettings)
                {
                    isNotAllowedChangePriceForGoodGroup = goodsGroups.Any(g => g.ID == op.GroupID
                                                                               && g.IsNotAllowedChangePrice);
                }
                else
                {
                    var goodsGroupsArray = CurrentSettings_v2.GoodsGroupsChangePrice.Split(',');
                    foreach (var item in goodsGroupsArray)
                    {
                        if (item == op.GroupID.ToString())
                        {
                            isNotAllowedChangePriceForGoodGroup = true;
                            break;
                        }
                    }
                }
                // Locked positions add nothing here, so a receipt-wide discount computed from
                // these sums spreads only over positions whose price may change.
                TotalAvailableDiscount += !isNotAllowedChangePriceForGoodGroup
                    ? GlobalCommon.GetTotalWithDiscount(op.PriceOut, 0, op.Quantity)
                    : 0;
                TotalAvailableDiscountWith += !isNotAllowedChangePriceForGoodGroup
                    ? GlobalCommon.GetTotalWithDiscount(op.PriceOut, op.Discount, op.Quantity)
                    : 0;

                emptyCount++;
            }
            // The optional setting rounds the bonus total to a whole number using the default
            // banker's rounding.
            if (Configuration_v2.GetBool("RoundBonuses", false))
                BonusesSum = Math.Round(BonusesSum);

            tlpPaymentType.Enabled = totalQuantity > 0;
            // The label shows the total quantity, the unedited total and their difference. An
            // unedited sum of 1000 against a sale total of 850 shows a discount of 150.
            lblTotaQuantity.Text = string.Format(Lang.ВсегоКолВоБезСкидкиСкидка, totalQuantity, totalSaleSumNotEdit, (totalSaleSumNotEdit - TotalSaleSum));
            opData.Total(TotalSaleSum);
        }

        /// <summary>
        /// Проверяет остаток на складе товара
        /// </summary>
        /// <param name="op">Операция</param>
        /// <param name="index">Index строки</param>
        private void CheckQuantityMinus(Operation op, int index)
        {
            try
            {
                // Recolouring happens only when RecolorGrid is on. Goods of type 3 or 7 are never
                // checked.
                if (!CurrentSettings_v2.RecolorGrid) return;
                // Если товар услуга, то для услуги не нужно проверять количество на складе. Перекрашивать в красный
                if (op.Good.TypeID == 3 || op.Good.TypeID == 7) return;

                // Stock is read for the operation's good and attribute in the current store. An
                // index beyond the grid's rows leaves the colours unchanged.
                var q = GoodStore.GetQuantity(opData.store, op.Good.ID, op.AttributeID);
                if (dgvOperation.Rows.Count <= index) return;

                // Red marks a quantity above stock, and black is restored otherwise, so a row
                // turns black again once the quantity is lowered.
                if (op.Quantity > q)
                {
                    dgvOperation.Rows[index].Cells["Quantity"].Style.ForeColor = Color.Red;
                    dgvOperation.Rows[index].Cells["Quantity"].Style.SelectionForeColor = Color.Red;
                }
                else
                {
                    dgvOperation.Rows[index].Cells["Quantity"].Style.ForeColor = Color.Black;
                    dgvOperation.Rows[index].Cells["Quantity"].Style.SelectionForeColor = Color.Black;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FShopStatic.CheckQuantityMinus]");
            }
        }

        private void DesignLabelTotalRest(object sender, EventArgs e)
        {
            // The sender must be a Label. Longer texts get smaller fonts: 8 characters or fewer
            // use 30 pt, 9 to 12 characters step down to 18 pt, and 13 or more use 15.75 pt.
            int length = (sender as System.Windows.Forms.Label).Text.Length;
            if (length >= 13)
            {
                (sender as System.Windows.Forms.Label).Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            }
            else if (length == 12)
            {
                (sender as System.Windows.Forms.Label).Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            }
            else if (length == 11)
            {
                (sender as System.Windows.Forms.Label).Font = new System.Drawing.Font("Century Gothic", 18.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            }
            else if (length == 10)
            {
                (sender as System.Windows.Forms.Label).Font = new System.Drawing.Font("Century Gothic", 21F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            }
            else if (length == 9)
            {
                (sender as System.Windows.Forms.Label).Font = new System.Drawing.Font("Century Gothic", 23F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            }
            else if (length == 8)
            {
                (sender as System.Windows.Forms.Label).Font = new System.Drawing.Font("Century Gothic", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            }
            else
            {
                (sender as System.Windows.Forms.Label).Font = new System.Drawing.Font("Century Gothic", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            }
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        private async void SearchData()
        {
            // Search is ignored while the form is disabled, while a blocking dialog is open, or
            // while a barcode delivery scope is held by a modal picker. This keeps a scanner's
            // Enter from adding goods behind that dialog.
            if (!Enabled || HasBlockingModalOverShop() || LormeVan.DeviceManager.BarcodeInput_v2.BarcodeInput_v2.HasDeliveryScope)
                return;

            // The order matters: each handler that claims the text clears it and ends the search.
            // For example, "10%" is taken as a receipt discount before it could be read as a good
            // name.
            if (GetSubscription(tbSearch.Text))
            {
                tbSearch.Clear();
                return;
            }

            // Если произвели обработку введеного значения в поле поиска, как критерий скидки на весь чек, то как только он прошел последующие обработки,
            // необходимо выходить из метода, так как код правлее, в любом случае, не верен
            if (DiscountReceipt(tbSearch.Text))
            {
                tbSearch.Clear();
                return;
            }

            if (GetPartner(tbSearch.Text))
            {
                tbSearch.Clear();
                return;
            }

            if (SearchUser(tbSearch.Text))
            {
                tbSearch.Clear();
                return;
            }

            switch ((EFrontMode)CurrentSettings_v2.FrontMode)
            {
                case EFrontMode.Salon:
                    {
                        // Each front mode must pass its own order-status check before a good may
                        // be added. In Salon mode the check runs only when an order exists.
                        if (opData.Order != null && !CheckOrderStatus())
                            return;

                        break;
                    }
                case EFrontMode.Cafe:
                    {
                        if (bsOrders.Current == null)
                        {
                            // In Cafe mode an order is created on the fly when none is selected.
                            // The search stops if it cannot be created.
                            if (!AddOrderCommon(null))
                                return;
                        }

                        if (!CheckOrderStatus())
                        {
                            return;
                        }

                        break;
                    }
                case EFrontMode.Kiosk:
                    {
                        if (!CheckOrderStatus())
                        {
                            return;
                        }

                        break;
                    }
                case EFrontMode.OrderingFood_v2:
                    {
                        if (!CheckOrderStatus(true))
                        {
                            return;
                        }

                        break;
                    }
            }

            // The search box is cleared and autocomplete is restored only after the good search
            // finishes.
            await SearchGood_v2(tbSearch.Text);
            tbSearch.Clear();
            tbSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter is excluded, so only a plain Enter starts a search.
            if (e.KeyCode == Keys.Return && !e.Control)
            {
                SearchData();
            }
        }

        bool DiscountReceipt(string textSearch, bool IsClickButton = false)
        {
            // Returns true when the text was taken as a receipt discount, including when it was
            // refused with a message. Returns false when the caller should treat the text as an
            // ordinary search.
            if (string.IsNullOrWhiteSpace(textSearch))
                return false;

            bool discountReceiptIsPercent;
            // From the button, text without "%" is taken as a sum. From the search box, only text
            // containing "%" counts as a discount.
            if (IsClickButton)
            {
                discountReceiptIsPercent = textSearch.Contains("%");
            }
            else
            {
                if (!textSearch.Contains("%"))
                    return false;

                discountReceiptIsPercent = true;
            }

            textSearch = ConvertString.ChangeSeparator(textSearch);

            // The separator is normalised before parsing. Text that still is not a number falls
            // back to a normal search.
            if (!decimal.TryParse(textSearch.Replace("%", ""), out var FRDiscount))
                return false;

            // Если у текущего пользователя нет разрешения на скидку на весь чек - сообщить об отсутствии прав на данное действие и выйти из метода
            if (!Configuration_v2.GetBool("DiscountReceipt", false, -1))
            {
                MessageFront.Show(Lang.ДляВашегоПользователяЗапрещенаСкидкаНаВесьЧек, "", "", "Понятно");
                return true;
            }

            // Если установлен % скидки и указанная величина равна или больше 100% - нужно обработать как ввод наименования товара, значит выходим из метода,
            // вернув пользователя в обработку ввода текста
            if (FRDiscount >= 100)
            {
                // A percentage of 100 or more is not taken as a discount and goes back to the good
                // search. A sum of that size is still accepted.
                if (discountReceiptIsPercent)
                    return false;
            }

            // Если установлен % скидки и указанная величина больше максимально допустимой у пользователя величины скидки - информировать пользователя и выйти из метода
            if (FRDiscount > Configuration_v2.GetDecimal("UserMaxDiscount", -1))
            {
                // The user's maximum limits only percentage discounts. Sums are not compared with
                // it.
                if (discountReceiptIsPercent)
                {
                    MessageFront.Show(Lang.СкидкаПревышаетМаксимальноДопустимуюДляВашегоПользователя, "", "", "Понятно");
                    return true;
                }
            }

            // Спросить о сбросе данных
            if (FRDiscount == 0)
            {
                // A zero value resets discounts and must be confirmed in this dialog before any
                // position is changed.
                if (!MessageFront.ShowProof(Lang.ВыДействительноХотитеСброситьУстановленныеСкидки, "", "Сбросить", "", "Отмена"))
                {
                    ApplicationLog.AddRecord(Lang.ПодтверждёнСбросСкидкиНаВесьЧек, ELogStatus.Warning, "TeltaRex Commerce");
                    return true;
                }
            }

            // Если для операции не установлена причина скидки - выйти из метода предварительно сообщив о необходимости указания причины
            if (!OpenNote(ENoteType.РазрешитьСкидку))
            {
                MessageFront.Show(Lang.УказаниеПричиныИзмененияСкидкиИлиЦеныОбязательно, "", "", "Понятно");
                return true;
            }

            var goodsGroupsArray = CurrentSettings_v2.GoodsGroupsChangePrice.Split(',');

            var sumDiscount = FRDiscount;

            // Если процентная скидка - рассчитать разницу процентов предыдущей и новой скидки 
            decimal discount = 0;
            // For methods above 1, the requested sum is converted into a percentage of the
            // undiscounted eligible total. With TotalAvailableDiscount 1000,
            // TotalAvailableDiscountWith 900 and an input of 50, the result is (1000 − 850) × 100
            // / 1000 = 15%. The positions then total 850.
            if (CurrentSettings_v2.MethodDiscountReceipt > 1)
            {
                if (TotalAvailableDiscount > 0)
                    discount = Math.Round(((TotalAvailableDiscount - (TotalAvailableDiscountWith - FRDiscount)) * 100) / TotalAvailableDiscount, 4, MidpointRounding.AwayFromZero);
            }

            // Цикл по всем позицям операции: 
            foreach (Operation op in bsCurrentOperation)
            {
                // Empty rows and rows from groups whose price may not change are skipped, using
                // the same rules as CheckRow.
                if (op.Good?.ID == 0 || op.Quantity == 0)
                    continue;

                if (CurrentSettings_v2.IsCommonGoodsGroupSettings)
                {
                    if (goodsGroups.Any(g => g.ID == op.GroupID && g.IsNotAllowedChangePrice))
                        continue;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(Array.Find(goodsGroupsArray, i => i == op.GroupID.ToString())))
                        continue;
                }

                // Если процентная скидка - установить величину скидки в позиции
                if (discountReceiptIsPercent)
                    op.Discount = FRDiscount;
                else
                {
                    // Если величина скидки=0 - установить цену позиции = цене позиции без редактирования
                    if (FRDiscount == 0)
                    {
                        // A zero sum restores the unedited price and goes on to the next row
                        // without updating the order or recalculating the row total.
                        op.PriceOut = op.PriceOutNotEdit;
                        continue;
                    }
                    // Если сумма
                    else
                    {
                        // Если скидка суммой
                        if (CurrentSettings_v2.MethodDiscountReceipt == 1)
                        {
                            // Если у текущего пользователя нет разрешения на Возможность установки /изменения цены в операции - сообщить об отсутствии прав на данное действие и выйти из метода
                            if (!Configuration_v2.GetBool("ChangePrice", false, -1))
                            {
                                MessageFront.Show(Lang.ДляВашегоПользователяЗапрещеноМенятьПродажнуюЦенуВОперации, "", "", "Понятно");
                                return true;
                            }

                            // With method 1, the sum is used up row by row in grid order. With an
                            // input of 150 and a first row totalling 100, that row's price becomes
                            // 0 and 50 remains. A second row totalling 200 then loses 50 /
                            // quantity from its unit price, and every later row is left unchanged.
                            if (sumDiscount == 0)
                                break;

                            // Если скидка больше товара - расчитать новую скидку
                            if (FRDiscount > op.GoodTotal)
                            {
                                // The remaining sum is carried in both variables, so the next row
                                // is compared with what is left rather than with the original
                                // input.
                                sumDiscount = sumDiscount - op.GoodTotal;
                                FRDiscount = sumDiscount;

                                op.PriceOut = 0;
                                op.VatOut = op.PriceOut;
                            }
                            else if (FRDiscount < op.GoodTotal)
                            {
                                // The cut is spread over the unit price, and VAT is recalculated
                                // from the new price using the row's VAT group.
                                op.PriceOut = op.PriceOut - (FRDiscount / op.Quantity);
                                op.VatOut = MethodsOperations.CalcVat(op.PriceOut, op.VatOutGroup.VatValue);
                                sumDiscount = 0;
                            }
                            else if (FRDiscount == op.GoodTotal)
                            {
                                op.PriceOut = 0;
                                op.VatOut = op.PriceOut;
                                sumDiscount = 0;
                            }
                        }
                        // Если процентная скидка - установить величину скидки в позиции
                        else if (CurrentSettings_v2.MethodDiscountReceipt == 2)
                            op.Discount = discount;
                        // если через %
                        else if (CurrentSettings_v2.MethodDiscountReceipt == 3)
                        {
                            // Если у текущего пользователя нет разрешения на Возможность установки /изменения цены в операции - сообщить об отсутствии прав на данное действие и выйти из метода
                            if (!Configuration_v2.GetBool("ChangePrice", false, -1))
                            {
                                MessageFront.Show(Lang.ДляВашегоПользователяЗапрещеноМенятьПродажнуюЦенуВОперации, "", "", "Понятно");
                                return true;
                            }

                            // Method 3 moves the computed percentage into the price itself and
                            // clears the row discount. For example, at 15% a price of 200 becomes
                            // 170.00, with VAT recalculated.
                            op.Discount = 0;

                            // Цена товара = остаток от разницы в процентном соотношении
                            var goodPrice = Math.Round(op.PriceOut - (op.PriceOut / 100) * discount, 2, MidpointRounding.AwayFromZero);
                            op.PriceOut = goodPrice;
                            op.VatOut = MethodsOperations.CalcVat(op.PriceOut, op.VatOutGroup.VatValue);
                        }
                    }
                }

                // Every changed row is saved to the current order. If one save fails, the method
                // stops with false, and rows already changed keep their new values.
                if (!Order.AddUpdatePosition((Order)bsOrders.Current, op, false))
                    return false;

                // The row total is refreshed at once, so the next row's method 1 comparison uses
                // the current totals.
                op.GoodTotal = GlobalCommon.GetTotalWithDiscount(op.PriceOut, op.Discount, op.Quantity);
            }
            // The refresh makes the grid show the rewritten prices and discounts before the totals
            // are recomputed.
            bsCurrentOperation.CurrencyManager.Refresh();

            // Выставить лог о установке скидки согласно типу
            if (discountReceiptIsPercent)
            {
                ApplicationLog.Add(Lang.УстановленаПроцентнаяСкидкаНаВесьЧека, textSearch);
            }
            else
            {
                ApplicationLog.Add(Lang.УстановленаСуммоваяСкидкаНаВесьЧека, textSearch);
            }

            // CheckRow recomputes the receipt totals and the available-discount fields from the
            // new values.
            CheckRow();

            // The deferred receipt is saved with the discounted rows after the totals are updated.
            DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);

            return true;
        }
    }
}
