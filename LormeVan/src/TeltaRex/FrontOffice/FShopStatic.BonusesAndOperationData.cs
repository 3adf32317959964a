/*
 * Handles the work around completing a front-office check: it colours the order-status button,
 * marks restaurant orders paid, changes bonus balances and folds bonus payments into receipt
 * prices. It also collects operation rows and print data, adjusts stock and prints a goods
 * receipt. The methods share the form's opData, printData, data and dtOperations.
 * OperationDataCollection must run before UpdateStoreQuantity. It takes one stock snapshot per
 * good and attribute pair into opData.StoreForChange and adjusts it for each line.
 * UpdateStoreQuantity later writes those totals into the store records and the cached goods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.Plugins;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;
using EReceiptType = LormeVan.BusinesLogic.EReceiptType;
using System.Linq.Expressions;
using LormeVan.UI;
using LormeVan.UI.Components;
using LormeVan.Resources;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        #region Обработчики событий формы

        /// <summary>
        /// Sets the text, Tag and back colour of btnChangeStatus from the order's status. Most
        /// colours reuse the checked colour of the matching order-filter checkbox, so the button
        /// and the filter look the same. Text is blanked when the button's width equals
        /// ButtonGroupHeight, but Tag always keeps the status text.
        /// </summary>
        private void ChangeColorOrderStatusButton(LormeVan.BusinesLogic.Order order)
        {
            // With no order selected, the button falls back to the generic status caption on a dim
            // gray background.
            if (order == null)
            {
                btnChangeStatus.Text = btnChangeStatus.Width != ButtonGroupHeight ? LormeVan.Resources.Lang.Status : string.Empty;
                btnChangeStatus.Tag = Lang.Status;
                btnChangeStatus.BackColor = Color.DimGray;
                return;
            }
            var status = string.Empty;

            // Some statuses take their caption from the order, some from the filter checkbox and
            // some from fixed strings. Two pairs of statuses share one look: the two play-station
            // statuses, and Delivery with Produced. Any status not listed gets the same dim gray
            // fallback as a null order.
            switch ((EOrderStatus)order.Status)
            {
                case EOrderStatus.New:
                    status = order.StatusName;
                    btnChangeStatus.BackColor = chbOrdersNew.FlatAppearance.CheckedBackColor;
                    break;
                case EOrderStatus.Finish:
                    status = order.StatusName;
                    btnChangeStatus.BackColor = chbOrdersFinish.FlatAppearance.CheckedBackColor;
                    break;
                case EOrderStatus.Used:
                    status = chbOrdersUsed.Text;
                    btnChangeStatus.BackColor = chbOrdersUsed.FlatAppearance.CheckedBackColor;
                    break;
                case EOrderStatus.UsedOnPlayStation:
                case EOrderStatus.UsedOnPlayStationClose:
                    status = chbOrdersUsedPlay.Text;
                    btnChangeStatus.BackColor = chbOrdersUsedPlay.FlatAppearance.CheckedBackColor;
                    break;
                case EOrderStatus.Cooking:
                    status = "Готовится";
                    btnChangeStatus.BackColor = Color.ForestGreen;
                    break;
                case EOrderStatus.Cooked:
                    status = "Приготовлен";
                    btnChangeStatus.BackColor = Color.SeaGreen;
                    break;
                case EOrderStatus.Delivery:
                case EOrderStatus.Produced:
                    status = "В пути";
                    btnChangeStatus.BackColor = chbOrdersDelivery.FlatAppearance.CheckedBackColor;
                    break;
                case EOrderStatus.Cleaning:
                    status = "Уборка";
                    btnChangeStatus.BackColor = chbOrdersCleaning.FlatAppearance.CheckedBackColor;
                    break;
                case EOrderStatus.Cancel:
                    status = order.StatusName;
                    btnChangeStatus.BackColor = chbOrdersCancel.FlatAppearance.CheckedBackColor;
                    break;
                default:
                    status = Lang.Status;
                    btnChangeStatus.BackColor = Color.DimGray;
                    break;
            }

            // Same width rule as the null branch: the caption is hidden when the width equals
            // ButtonGroupHeight, and Tag still gets the status.
            btnChangeStatus.Text = btnChangeStatus.Width != ButtonGroupHeight ? status : string.Empty;
            btnChangeStatus.Tag = status;
        }

        /// <summary>
        /// Устанавливает признак оплаченный для ресторана после проведения чека
        /// </summary>
        private void ChangeStatusOrderRestaurant()
        {
            if (CurrentSettings_v2.FrontMode != (byte)EFrontMode.Restaurant)
                return;

            if (opData.Order == null)
                return;

            if (opData.IsBlockRefresh)// выйти если изменения из другого окна
                return;

            // IsPaid is set before the status update so it is saved together with it. If the
            // update fails, the flag is put back so the in-memory order matches what was stored.
            opData.Order.IsPaid = true;
            if (opData.Order.UpdateStatusOrder(CurrentSettings_v2.StatusOrderAfterPay) == false) // Заказ не обновлен
            {
                opData.Order.IsPaid = false;
                return;
            }

            // When the status after payment is anything other than Closed, the paid order is
            // removed from the order list. The position-changed handler is then called by hand to
            // refresh the UI for whatever order is now current.
            if (CurrentSettings_v2.StatusOrderAfterPay != (byte) EOrderStatus.Closed && CurrentSettings_v2.FrontMode == (byte) EFrontMode.Restaurant)
            {
                bsOrders.Remove(opData.Order);
                BsOrders_PositionChanged(null, null);
            }
        }

        /// <summary>
        /// Applies an automatic bonus balance change through MethodsBonuses.AddBalance. A bonus
        /// payment (IsPayBonuse) is only handled here when TypePay is 5, and all other bonus
        /// payments return early. Normal accruals go ahead for any TypePay.
        /// </summary>
        private void ChangeBonuseAuto(decimal currentSum, int TypePay = 0, bool IsPayBonuse = false)
        {
            if (!CurrentSettings_v2.UseBonuses)
                return;
            // СОС Предоплату (5) списываем с начала, а оплату  как сколько осталось
            if (TypePay != 5 && IsPayBonuse)
                return;

            // A bonus payment is a write-off, so the sum becomes negative. For a
            // partner-commission operation it is turned positive again so the bonuses are
            // returned. Example: 150 paid with bonuses becomes -150 on a sale and +150 on that
            // operation type.
            currentSum = IsPayBonuse ? -currentSum : currentSum;
            if (IsPayBonuse && opData.TypeOperation == (byte) ECodeOperationType.CommissionsPartnerPayment)
            {
                currentSum = Math.Abs(currentSum); // Вернуть бонусы - со знаком плюс
            }

            new MethodsBonuses().AddBalance(opData, currentSum, TotalSaleSum);
        }
        #endregion

        #region Методы

        /// <summary>
        /// Writes stock changes once a check has been carried out. First it walks the current
        /// operations for side effects by good type: subscriptions, certificates, sets and alcohol.
        /// Then it writes the opData.StoreForChange totals into the store records and the cached
        /// goods.
        /// </summary>
        private void UpdateStoreQuantity()
        {
            foreach (Operation opers in bsCurrentOperation)
            {
                switch ((EGoodType)opers.Good.TypeID)
                {
                    case EGoodType.Subscription:
                        {
                            // Each subscription line skips the store logic, because every path in
                            // this case ends in continue. Only a subscription still at status 0 is
                            // moved to status 1 and saved.
                            if (opers.Subscription.Status != 0) continue;
                            opers.Subscription.Status = 1;
                            opers.Subscription.UpdateStatus(); continue;
                        }
                    case EGoodType.Certificate:
                        // Certificates and sets leave the switch with break, so their store
                        // quantity is still adjusted below, just like ordinary goods. Cards and
                        // services skip it.
                        new Certificate(opers.Good.ID, opers.Note, opers.PriceOut, 1).Add(); break;
                    case EGoodType.GoodsSets:
                        opers.Set.InStock -= opers.Quantity;
                        opers.Set.UpdateQuantity(); break;
                    case EGoodType.Card:
                    case EGoodType.GoodService:
                        continue;
                }
                OperationAlcohol.UpdateAlcoholQuantity(opData, opers);

                // Only pairs not already snapshotted in StoreForChange by OperationDataCollection
                // are adjusted here. This keeps a line from being counted twice.
                if (!opData.StoreForChange.ContainsKey((opers.Good.ID, opers.AttributeID)))
                {
                    var goodStore = GoodStore.GetGoodStore(opData.store, opers.Good.ID, opers.AttributeID);
                    if (goodStore != null)
                    {
                        var quantity = goodStore.Quantity;
                        // Partially marked lines are held in the good's units, so the stock
                        // quantity is divided by Ratio and rounded to three places. Example:
                        // quantity 5 with Ratio 20 gives 0.25.
                        var stockQuantity = opers.IsPartialMark ? Math.Round(opers.Quantity / opers.Good.Ratio, 3, MidpointRounding.AwayFromZero) : opers.Quantity;

                        // In prepayment mode stock is not moved. A sale subtracts from stock and
                        // every other operation type adds back.
                        if (opData.SettlementMode != ESettlementMode.Prepayment)
                        {
                            if (opData.TypeOperation == (byte)ECodeOperationType.Sale)
                            {
                                goodStore.Quantity = quantity - stockQuantity;
                            }
                            else
                            {
                                goodStore.Quantity = quantity + stockQuantity;
                            }

                            if (Good_v3.Get(goodStore.GoodID, out Good_v3 good))
                            {
                                good.Quantity = goodStore.Quantity;
                            }
                        }
                    }
                }
            }

            // StoreForChange holds absolute target quantities, not deltas. They are assigned
            // directly to both the store record and the cached good.
            foreach (var goodStoreChangePair in opData.StoreForChange)
            {
                var goodStore = GoodStore.GetGoodStore(opData.store, goodStoreChangePair.Key.goodId, goodStoreChangePair.Key.attributeId);
                if (goodStore != null)
                    goodStore.Quantity = goodStoreChangePair.Value;

                if (Good_v3.Get(goodStoreChangePair.Key.goodId, out Good_v3 good))
                {
                    good.Quantity = goodStoreChangePair.Value;
                }
            }
        }

        /// <summary>
        /// Spreads a bonus payment over the receipt lines by lowering their PriceOut, so the fiscal
        /// receipt shows reduced prices instead of a bonus payment. It then works out the bonuses
        /// earned by this sale and adds them to the partner's balance.
        /// </summary>
        private void ApplyBonusesToPrice()
        {
            if (!CurrentSettings_v2.UseBonuses)
                return;
            // Only the first bonus payment with a non-zero sum is used.
            var paymentBonuses = opData.Payments.FirstOrDefault(p => p.PayType == (int) EPaymentType.BonusesPayment && p.PaySum != decimal.Zero);

            if (paymentBonuses != null)
            {
                var paySumBonuses = paymentBonuses.PaySum;

                // In Belarus a price may not fall below 0.01, so fully covered lines are set to
                // 0.01 and the rest of the bonus moves to the next line. Example: price 10,
                // quantity 2 and bonus 25 give a price of 0.01 and leave 25 - 9.99*2 = 5.02.
                if (CurrentSettings_v2.Country == (byte) ECountry.Belarus)
                {
                    foreach (var printItem in opData.PrintItems)
                    {
                        var priceOut = printItem.PriceOut;
                        var quantityOperation = printItem.Quantity;

                        if (paySumBonuses > priceOut * quantityOperation)
                        {
                            printItem.PriceOut = 0.01M; // Цена не может быть меньше чем 0.01
                            paySumBonuses -= (priceOut - 0.01M) * quantityOperation;
                        }
                        else if (paySumBonuses < priceOut * quantityOperation)
                        {
                            printItem.PriceOut = printItem.PriceOut - paySumBonuses / quantityOperation;
                            paySumBonuses = decimal.Zero;
                        }
                        else if (paySumBonuses == priceOut * quantityOperation)
                        {
                            printItem.PriceOut = 0.01M;
                            // When a line is covered exactly, 0.01 of bonus is left over rather
                            // than zero, and it carries on to the next line.
                            paySumBonuses = 0.01M; // 1 тиын оставляем, т.к. сумма должно быть больше (по РБ)
                        }
                    }
                }
                else
                {
                    foreach (var printItem in opData.PrintItems)
                    {
                        // In Russia, marked goods keep their price and receive no part of the
                        // bonus.
                        if (CurrentSettings_v2.Country == (byte) ECountry.Russia
                            && (printItem.GoodSubType == EGoodSubType.MarkedGood || printItem.GoodSubType == EGoodSubType.MarkedGoodFractional))
                        {
                            continue;
                        }

                        var priceOut = printItem.PriceOut;
                        var quantityOperation = printItem.Quantity;

                        if (paySumBonuses > priceOut * quantityOperation)
                        {
                            printItem.PriceOut = 0; // Цена может быть быть в РФ=0 ,в РБ=0.01
                            paySumBonuses -= priceOut * quantityOperation;
                        }
                        else if (paySumBonuses < priceOut * quantityOperation)
                        {
                            // A partly covered line loses bonus/quantity per unit, rounded to two
                            // places. Example: price 10, quantity 3 and bonus 5 give 10 - 1.666… =
                            // 8.33.
                            printItem.PriceOut = Math.Round(printItem.PriceOut - paySumBonuses / quantityOperation, 2, MidpointRounding.AwayFromZero);
                            paySumBonuses = decimal.Zero;
                        }
                        else if (paySumBonuses == priceOut * quantityOperation)
                        {
                            printItem.PriceOut = 0;
                            paySumBonuses = decimal.Zero;
                        }
                    }

                    // Проверка есть ли расхождение (копейки) между общей суммой продажи и суммой позиций в чеке
                    var sumForCheck = opData.PrintItems.Sum(i => i.Quantity * i.PriceOut);
                    // Rounding per line can leave the line total off from TotalSum minus the
                    // bonus. Example: 30 - 5 = 25 against 3*8.33 = 24.99. The absolute gap of 0.01
                    // is added to RemainRoundSum, and the special rounding flag is set.
                    if(opData.TotalSum - paymentBonuses.PaySum != sumForCheck)
                    {
                        opData.RemainRoundSum += Math.Abs(opData.TotalSum - paymentBonuses.PaySum - sumForCheck);
                        data.IsSpecialRoundSum = true;
                    }
                }

                data.BonusPaySum = paymentBonuses.PaySum;

                // The bonus is now inside the line prices, so the payment's own sum is zeroed.
                // This stops it from being deducted a second time. data.BonusPaySum keeps the
                // original amount, and it keeps its earlier value when no bonus payment exists.
                paymentBonuses.PaySum = decimal.Zero; // POS 105
            }

            // An explicit BonusesToChange on the partner takes priority. Otherwise the
            // MethodBonuses setting chooses the base. When it is 1, the sale total minus the bonus
            // paid is used, so 1000 - 200 at 5% gives 40. Any other value uses BonusesSum times
            // the percentage.
            var initialBeforeAccrual = opData.Partner.BonusesToChange;
            var bonusesAmount = initialBeforeAccrual == decimal.Zero
                ? Configuration_v2.GetInt("MethodBonuses", 0) == 1
                    ? (TotalSaleSum - data.BonusPaySum) * PercentBonusGood / 100
                    : BonusesSum * PercentBonusGood / 100
                : initialBeforeAccrual;

            // Math.Round with no mode rounds midpoints to even, so 40.5 becomes 40.
            if (Configuration_v2.GetBool(keyName: "RoundBonuses", isDefault: false))
                bonusesAmount = Math.Round(bonusesAmount, 0);

            // The partner's previous bonuses plus the earned amount are added onto BonusesAfter.
            opData.Partner.BonusesAfter += opData.Partner.Bonuses + bonusesAmount;
            data.BonusAmountReceived = bonusesAmount;
        }

        #region Печать товарного чека, накладной

        /// <summary>
        /// Prints a goods receipt, only for sales and only when isPrint is set. GoodPrint 2 sends
        /// it to the document preview, and any other value prints it on fiscal printers. The note
        /// from NoteCache is shown only while printing and is cleared on each exit path. The
        /// finally block always closes the info message.
        /// </summary>
        private async void PrintGoodReceipt(bool isPrint = true)
        {
            try
            {
                if (opData.TypeOperation != (byte)ECodeOperationType.Sale)
                    return;

               if(!isPrint)
                    return;

                if (CurrentSettings_v2.GoodPrint == 2) // Direct
                {
                    if (printData.Operations.Count == 0)
                    {
                        MessageFront.Show(Lang.НетДанныхДляПечатиТоварногоЧека);
                        return;
                    }
                    printData.opData.Clear();
                    opData.Note = opData.NoteCache;
                    printData.opData.Add(opData);
                    // Picks the document templates for this operation type that belong to all
                    // users (ID 0) or to the active user.
                    var printDocuments = new BindingSource
                    {
                        DataSource = PrintManager.GetPrintDocuments,
                        Filter = $"Opertype = {opData.TypeOperation} AND (ID = 0 OR ID = {CurrentSettings_v2.ActiveUser.ID})"
                    };
                    var isTorgTicket = false;
                    // Rows with an empty ActionType are skipped. The selection dialog is only
                    // shown if at least one goods-receipt template is among the documents.
                    foreach (DataRowView row in printDocuments)
                    {
                        if (string.IsNullOrWhiteSpace(row["ActionType"].ToString()))
                            continue;

                        if ((int)row["ActionType"] == (int)EReceiptType.GoodsReceipt)
                        {
                            isTorgTicket = true;
                            break;
                        }
                    }
                    if (isTorgTicket)
                    {
                        using (var frm = new FSelectPrintDocument(printDocuments))
                        {
                            // Cancelling the dialog aborts the print and clears the note.
                            if (frm.ShowDialog(this) != DialogResult.OK)
                            {
                                opData.Note = string.Empty;
                                return;
                            }
                        }
                    }

                    printData.IsExistServiceGoods = false;
                    Reporting.PreviewDocumens_v2(printDocuments, printData);
                    opData.Note = string.Empty;
                    return;
                }

                if (opData.PrintItems.Count == 0)
                {
                    MessageFront.Show(Lang.НетДанныхДляПечатиТоварногоЧека);
                    return;
                }

                // Есть ли виртуальные принтеры
                var virtualPrinters = PrinterService.ActiveFiscalPrinters().Where(d => d.PrintType == (int)ReceiptType.Virtual).ToList();
                // Virtual fiscal printers are used when there are any. Otherwise the receipt goes
                // to every active fiscal printer.
                List<PrinterDevice> printers = virtualPrinters.Any() ? virtualPrinters : PrinterService.ActiveFiscalPrinters().ToList();

                if (printers == null || !printers.Any()) return;

                opData.Note = opData.NoteCache;
                
                foreach (var printer in printers)
                {
                    data.Response = string.Format(Lang.ВыполняетсяПечатьТоварногоЧекаНа, printer.Name);
                    MessageFront.ShowInfo(data.Response, opData, printer.Name);

                    // A printer that fails the tax-system check is skipped, and the loop tries the
                    // next one.
                    if (PrinterService.CheckTaxSystem(printer, data) == false) continue; // Проход по всем Принтерам

                    // After a successful print the loop moves to the next printer, so the receipt
                    // is printed on each suitable printer. The first failure shows data.Response
                    // and stops the loop.
                    if (  await PrinterService.PrintServiceDocAsync(printer, data, EReceiptTemplateType.GoodReceipt) )
                        continue;

                    opData.Note = string.Empty;
                    MessageFront.CloseInfo(opData);
                    MessageFront.Show(data.Response, printer.Name);

                    return;
                }

                opData.Note = string.Empty;
            }
            finally
            {
                MessageFront.CloseInfo(opData);
            }
        }
        #endregion

        /// <summary>
        /// Builds receipt print items and operation rows for a print that does not create a new
        /// document. MaxDocNumber is always 0 here. The reason decides which quantity each line
        /// gets: cached locked details for a sale, or negated quantities for a refund or reprint.
        /// </summary>
        private void OperationDataCollectionSimple(out int MaxDocNumber, EPrintingReason reason)
        {
            opData.IsNotPrintGood = false;
            // RemainRoundSum is a local copy, so changes made by the helper through ref are not
            // written back to opData.
            var RemainRoundSum = opData.RemainRoundSum;
            MaxDocNumber = 0;
            opData.CurrentDocDate = DateTime.Now;

            var operationHelper = new OperationHelper(dtOperations).Init(opData.OperType, opData);

            foreach (Operation op in bsOpWithRules)
            {
                if (op.Good?.ID == 0 || op.Quantity == decimal.Zero)
                    continue;// для поиска можно работать и с пустой строкой

                // Looks up the locked print detail for this good and this position ID.
                var resourcepart = cacheGoodPrint.Find(g => g.GoodID == op.Good.ID && g.PositionID == op.ID);
                // A sale prints only lines that have a locked detail. A refund without one uses
                // the negated line quantity. A reprint always uses the negated quantity, even when
                // a locked detail exists.
                if (reason == EPrintingReason.Sale && resourcepart == null)
                    continue;//только для оплаты нам важно было залоченные данные получить, для повтора и возврата нам это не нужно, поэтому для неё позволим проводить
                if (reason == EPrintingReason.Refund && resourcepart == null)//если снимаем кассовый чек то только те позиции, что залочены и будут возвращены;
                    resourcepart = new ReceiptDetail() {Quantity = -op.Quantity};
                else if (reason == EPrintingReason.Reprint) // банковский возврат, чек потерян.
                resourcepart = new ReceiptDetail() { Quantity = -op.Quantity };

                // A null quantity is passed only for a refund line that has a locked detail… no: a
                // sale or refund line with a locked detail passes that detail's quantity, and the
                // other cases pass the negated quantity built above.
                ReceiptPrintItem.Add(opData, op, ref opData.IsNotPrintGood, resourcepart?.Quantity);

                switch (opData.OperType)
                {
                    case ECodeOperationType.Sale:
                        operationHelper.AddRowSale(op, ref RemainRoundSum, opData.Note);
                        break;
                    case ECodeOperationType.CommissionsPartnerPayment:
                        operationHelper.AddRowRefundClient(op, ref RemainRoundSum, opData.Note);
                        break;
                }

                // Each good is added to printData.Goods only once, matched by ID.
                printData.Operations.Add(op);

                if (printData.Goods.FirstOrDefault(g => g.ID == op.Good.ID) == null)
                {
                    printData.Goods.Add(op.Good);
                }
            }

            // Adds the partner, object, organization, users and VATs so the print templates can
            // resolve references.
            printData.Partners.Add(opData.Partner);
            printData.Objects.Add(opData.Object);
            printData.Organizations.Add((Organization_v3)opData.Organization);
            printData.Users.AddRange(TeltaRexData.Users.ToList());
            printData.VATs.AddRange(TeltaRexData.VATs.ToList());
        }

        /// <summary>
        /// Swaps all receipt lines for one "Предоплата" line when the money prepaid is less than
        /// the total. Bonus payments, PrepaymentOfReport payments and non-positive payments are not
        /// counted.
        /// </summary>
        private static void ReplacePartialPrepaymentItems(OperationData opData)
        {
            if (opData?.PrintItems == null || opData.PrintItems.Count == 0)
                return;

            decimal cashSum = 0;
            if (opData.Payments != null)
            {
                foreach (var payment in opData.Payments)
                {
                    if (payment.PaySum <= 0)
                        continue;

                    if (payment.PayType == (int)EPaymentType.BonusesPayment || payment.PayType == (int)EPaymentType.PrepaymentOfReport)
                        continue;

                    cashSum += payment.PaySum;
                }
            }

            // A gap smaller than 0.01 counts as a full prepayment, and the lines are then left
            // unchanged. Example: total 100 and cash 99.995 give 100.004 ≥ 100, so the method
            // returns. Cash of 60 replaces the lines with one line of 60.
            if (cashSum <= 0 || cashSum + 0.009m >= opData.TotalSum)
                return; // равновесие - полная предоплата

            var taxSystem = 0;
            var groupId = 0;
            // The tax system and group come from the first line with a non-zero tax system. If no
            // line has one, both stay 0.
            foreach (var item in opData.PrintItems)
            {
                if (item.TaxSystem != 0)
                {
                    taxSystem = item.TaxSystem;
                    groupId = item.Good == null ? 0 : item.Good.GroupID;
                    break;
                }
            }

            opData.PrintItems.Clear();
            opData.PrintItems.Add(ReceiptPrintItem.PaymentLine("Предоплата", cashSum, taxSystem, groupId));
        }

        /// <summary>
        /// Builds the operation rows and print data for a new document. It returns false, with
        /// nothing collected, when the helper gives no document number. It also fills
        /// opData.StoreForChange with the stock quantities that UpdateStoreQuantity writes later.
        /// </summary>
        private bool OperationDataCollection(out int maxDocNumber, bool isProduction = true)
        {
            opData.IsNotPrintGood = false;
            // StoreForChange must start empty, because each pair's base quantity is taken only on
            // its first line.
            opData.StoreForChange.Clear();

            opData.CurrentDocDate = DateTime.Now;

            var operationHelper = new OperationHelper(dtOperations).Init(opData.OperType, opData);
            maxDocNumber = operationHelper.DocNumber;

            if (maxDocNumber == 0)
                return false;

            // The parent-order link is set before the line rows are added.
            operationHelper.SetParentDocOrder(opData);

            opData.CurrentDoc = maxDocNumber;

            decimal RemainRoundSum = opData.RemainRoundSum;
            foreach (Operation op in bsOpWithRules)
            {
                if (op.Good?.ID == 0 || op.Quantity == decimal.Zero)
                    continue;// для поиска можно работать и с пустой строкой


                ReceiptPrintItem.Add(opData, op, ref opData.IsNotPrintGood, null);

                if (isProduction)
                {
                    methodsOperations.AddRowProduction(opData, dtOperations, op.Good, op, maxDocNumber, printData, false);
                }
                // Partially marked quantity is converted into stock units as in
                // UpdateStoreQuantity. Example: 5 with Ratio 20 gives 0.25.
                var stockQuantity = op.IsPartialMark ? Math.Round(op.Quantity / op.Good.Ratio, 3, MidpointRounding.AwayFromZero) : op.Quantity;

                (int goodId, int attributeId) = (op.Good.ID, op.AttributeID);
                // The first line for a good and attribute pair records the current stock. A store
                // record with quantity 0 is created and added when none exists. Later lines for
                // the same pair build on this same entry, so quantities of 2 and 3 on a stock of
                // 10 end at 5.
                if (!opData.StoreForChange.ContainsKey((goodId, attributeId)))
                {
                    var goodStore = GoodStore.GetGoodStore(opData.store, op.Good.ID, op.AttributeID);
                    if (goodStore == null)
                    {
                        goodStore = new GoodStore
                        {
                            ObjectID = opData.Object.ID,
                            GoodID = op.Good.ID,
                            AttributeID = op.AttributeID,
                            Quantity = 0
                        };
                        opData.store.Add(goodStore);
                    }

                    opData.StoreForChange.Add((op.Good.ID, op.AttributeID), goodStore.Quantity);
                }

                switch (opData.OperType)
                {
                    case ECodeOperationType.Sale:
                        operationHelper.AddRowSale(op, ref RemainRoundSum, opData.Note);
                        if (opData.SettlementMode != ESettlementMode.Prepayment)
                        {
                            // A sale lowers the target stock except in prepayment mode. A
                            // partner-commission operation always raises it.
                            opData.StoreForChange[(goodId, attributeId)] -= stockQuantity;
                        }
                        break;
                    case ECodeOperationType.CommissionsPartnerPayment:
                        operationHelper.AddRowRefundClient(op, ref RemainRoundSum, opData.Note);
                        opData.StoreForChange[(goodId, attributeId)] += stockQuantity;
                        break;
                }

                printData.Operations.Add(op);

                // Each modifier gets its own operation row, and its good is added to the print
                // goods once.
                if (op.Modifiers != null && op.Modifiers.Count > 0)
                {
                    foreach (var modifier in op.Modifiers)
                    {
                        operationHelper.AddRowModifier(op, ref RemainRoundSum, modifier, opData.Note);
                        if (printData.Goods.FirstOrDefault(g => g.ID == modifier.Good.ID) == null)
                        {
                            printData.Goods.Add(modifier.Good);
                        }
                    }
                }

                if (printData.Goods.FirstOrDefault(g => g.ID == op.Good.ID) == null)
                {
                    printData.Goods.Add(op.Good);
                }
            }

            // In prepayment mode every row is written with Sign 0 and as not shipped. The receipt
            // lines may then be collapsed into one prepayment line.
            if (opData.SettlementMode == ESettlementMode.Prepayment)
            {
                foreach (DataRow dc in dtOperations.Rows)
                {
                    dc["Sign"] = 0;
                    dc["IsShipped"] = false;
                }

                ReplacePartialPrepaymentItems(opData);
            }

            printData.Partners.Add(opData.Partner);
            printData.Objects.Add(opData.Object);
            printData.Organizations.Add((Organization_v3)opData.Organization);
            printData.Users.AddRange(TeltaRexData.Users.ToList());
            printData.VATs.AddRange(TeltaRexData.VATs.ToList());
            return true;
        }
        #endregion
    }
}
