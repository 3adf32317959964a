/*
 * Completes a front-office sale. SaveApplyOperation builds the document, takes any QR payment,
 * prints the fiscal receipt, writes the operation through SaveOperationDB, and then resets the
 * screen or returns to the order list. PayQRAsync and CreateOrderInShop run before printing.
 * SaveOperationDB writes rows, payments, bonuses and order statuses inside one transaction scope,
 * and ChangeStatusOrderDelivery is one of its steps. When fiscal printing fails and several fiscal
 * printers are active, SaveOperationWithErrorPayCardAsync calls SaveApplyOperation again for only
 * the printed rows. All methods share the form's data, opData, dtOperations, bsCurrentOperation
 * and bsOpWithRules, so the clearing at each save's start affects every caller.
 */
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Modules.TelraTix;
using LormeVan.UI;
using LormeVan.UI.Components;
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Threading;
using Krypton.Ribbon;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        /// <summary>
        /// Charges the QR-code share of the payment through the first active SBP terminal. It
        /// returns true when there is nothing to charge, so the caller can go on to printing. It
        /// returns false when no terminal is active, the terminal call fails, or an exception is
        /// thrown.
        /// </summary>
        private async Task<bool> PayQRAsync()
        {
            try
            {
                // Only the first QR-code payment row counts; a missing row or a zero sum skips the
                // terminal altogether.
                var payment = opData.Payments.FirstOrDefault(p => p.PayType == (int)ECodeTypePay.QRCode);
                if (payment == null || payment.PaySum == 0) { return true; }

                // With no active SBP terminal but a non-zero QR sum, the sale is refused; no
                // message is shown on this path.
                PosDevice pos = PosService.ActiveSbpTerminals().FirstOrDefault();
                if (pos == null) { return false; }

                // Cancel always sets IsCancellationRequested, so the check below always succeeds.
                // Any earlier token, including one still held by a running payment, is cancelled,
                // and this payment gets a new, uncancelled source.
                if (ctsPayQR == null) { ctsPayQR = new CancellationTokenSource(); }
                ctsPayQR.Cancel(true);
                if (ctsPayQR.Token.IsCancellationRequested)
                {
                    ctsPayQR.Dispose();
                    ctsPayQR = new CancellationTokenSource();
                }

                MessageFront.ShowInfo(Lang.ПередачаДанныхВСБП, opData);
                // The info panel stays open during the await and is closed on both the success
                // path and the catch path.
                var res = await PosService.PayQrAsync(pos, data, ctsPayQR.Token);
                MessageFront.CloseInfo(opData);
                // On a failed terminal call the message is shown here, and the false result makes
                // SaveApplyOperation abort the save.
                if (!res) { MessageFront.Show(Lang.НеУдалосьСоздатьОперациюВСБП); }
                opData.SetResponse("The Show Must Go On");
                return res;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FShopStatic.PayQRAsync]", ELogStatus.Information);
                MessageFront.CloseInfo(opData);
                MessageFront.Show(Lang.НеУдалосьСоздатьОперациюВСБП);
                return false;
            }
        }

        /// <summary>
        /// Partial save after a fiscal print failure. It keeps only the rows whose good printed,
        /// sets the cash payment to their total and saves them with printing turned off. It then
        /// leaves only the unprinted goods in the cart. It returns false when nothing or everything
        /// printed, when the save fails, or on any exception, which is swallowed.
        /// </summary>
        private async Task<bool> SaveOperationWithErrorPayCardAsync()
        {
            try
            {
                // data is the DataTemplate of the save that just failed; its Response text is
                // quoted in the warning below.
                if (data == null) { return false; }

                // Items not printed (failed, or never reached a register); their goods are the
                // ones dropped from the partial save below.
                var failPrintItems = opData.PrintItems.Where(p => p.Status != EStatusPrintItem.PositionPrintedSuccessfully).ToList();
                // A partial save needs both kinds of item: at least one failed and at least one
                // printed. If every item printed, or none did, there is nothing to split.
                if (!failPrintItems.Any()) { return false; }
                if (!opData.PrintItems.Where(p => p.Status == EStatusPrintItem.PositionPrintedSuccessfully).ToList().Any()) { return false; }

                var msg = "Возникла проблема при печати чека. " + data.Response + "\nВыполняется попытка частичного сохранения операции.";
                ApplicationLog.AddRecord(msg, ELogStatus.Warning, "TeltaRex Commerce");
                MessageFront.ShowInfo(AppLogs.MessageLog(msg, ELogStatus.Warning, false), opData);
                // Without price rules, bsOpWithRules is rebuilt from clones of the cart rows.
                // Removals below then touch only the copies, and bsCurrentOperation keeps every
                // row for the second pass.
                if (!CurrentSettings_v2.UsePricesRules)
                {
                    bsOpWithRules = new BindingSource();
                    bsOpWithRules.Clear();
                    foreach (Operation op in bsCurrentOperation) { bsOpWithRules.Add(op.Clone()); }
                    bsOpWithRules.EndEdit();
                }

                // ToList snapshots the rows, so RemoveAt on the binding source does not disturb
                // the enumeration.
                foreach (Operation op in bsOpWithRules.List.OfType<Operation>().ToList())
                {
                    // Matching is by good ID, so every row of a good that did not print is
                    // removed, even if it appears in several rows.
                    var printItem = failPrintItems.Where(p => p.Good.ID == op.Good.ID).FirstOrDefault();
                    if (printItem == null) { continue; }

                    var index = bsOpWithRules.IndexOf(op);
                    bsOpWithRules.RemoveAt(index);
                }

                // Example: printed rows 100×1 and 50×2 give sum 200, while an unprinted row at 30
                // is left out.
                var sum = bsOpWithRules.List.OfType<Operation>().Sum(op => op.PriceOut * op.Quantity);
                // Only the first cash row with a positive paid or default sum is rewritten to the
                // new total. Non-cash rows keep their amounts.
                var paymentOpNal = data.opData.Payments.FirstOrDefault(p => p.PayType == (int)ECodeTypePay.Cash && (p.PaySum > 0 || p.SumDefault > 0));
                if (paymentOpNal != null)
                {
                    paymentOpNal.SumDefault = sum;
                    paymentOpNal.PaySum = sum;
                }

                // Turning IsPrintFP off makes the nested SaveApplyOperation skip the fiscal-print
                // block, so the printed positions are not printed again.
                opData.IsPrintFP = false;
                opData.Total(sum);
                // This is the nested save. It clears opData.PrintItems, but failPrintItems was
                // materialised with ToList earlier, so the matching below still works. isClear
                // false is passed on to ClearOperation.
                if (!await SaveApplyOperation(false)) { return false; }

                // After the save the cart keeps only rows whose good did not print; the saved
                // ones are removed from the list.
                foreach (Operation op in bsCurrentOperation.List.OfType<Operation>().ToList())
                {
                    // This pass is the reverse of the first: rows whose good printed, and so are
                    // now saved, are removed, and only the failed goods stay in the cart.
                    var printItem = failPrintItems.Where(p => p.Good.ID == op.Good.ID).FirstOrDefault();
                    if (printItem != null) { continue; }

                    var index = bsCurrentOperation.IndexOf(op);
                    bsCurrentOperation.RemoveAt(index);
                }

                // After the cart changes, CheckRow runs and the cached sale total is refreshed
                // from TotalSaleSum.
                CheckRow();

                TotalSaleSumCache = TotalSaleSum;
                MessageFront.CloseInfo(opData);
                MessageFront.Show(AppLogs.MessageLog("Операция сохранена частично.\nПроведённые позиции убраны списка.", ELogStatus.Warning, false));
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Full save of the current sale. The order is: collect data and document number, bonuses,
        /// optional shop order, receipt data, QR payment, fiscal print, restaurant virtual print,
        /// database save, then post-save steps. isFinish is set only after the database save and
        /// screen reset. Every earlier exit, including exceptions, runs the rollback in the finally
        /// block.
        /// </summary>
        private async Task<bool> SaveApplyOperation(bool isClear = true)
        {
            bool isFinish = false;
            string warningMessage = string.Empty;
            string panelMessage = string.Empty;
            try
            {
                // Tables from a previous attempt are emptied first, so a retried or nested save
                // starts from fresh rows and print items.
                dtOperations.Rows.Clear();
                opData.PrintItems.Clear();
                printData.Clear();
                // OperationDataCollection fills the operation rows and returns the next document
                // number. That number is used for the receipt, the database rows, the payments and
                // the log messages.
                if (!OperationDataCollection(out int MaxDocNumber))
                {
                    warningMessage = Lang.НеУдалосьПолучитьНомерДокументаВозможнаПроблемаДоступаКБазеДанных;
                    return false;
                }

                data = null;
                data = new DataTemplate();
                data.SelectedDevicePrint = selectedDevicePrint;

                ApplyBonusesToPrice();

                // CreateOrderInShop returns true whenever no order is needed, so only a failed
                // order insert stops the save here.
                if (opData.IsCreateOrder && !CreateOrderInShop())
                {
                    warningMessage = Lang.НеУдалосьСоздатьЗаказВозможноПроблемаДоступаКБазеДанных;
                    return false;
                }

                Devices_v2.ReceiptDataCollection(data, opData, MaxDocNumber, opData.TotalSum);

                // When the QR payment fails, this cleanup runs here, and the finally block runs
                // the same steps again because isFinish is still false.
                if (!await PayQRAsync())
                {
                    CancelPricesRules();
                    dtOperations.Rows.Clear();
                    opData.PrintItems.Clear();
                    BusinesLogic.PlaySound.GetErrorSound();
                    return false;
                }

                // IsPrintFP is false during the nested partial save, so that call goes straight to
                // the database save.
                if (opData.IsPrintFP)
                {
                    MessageFront.ShowInfo(Lang.ВыполняетсяПечатьЧека, opData);
                    if (!PrinterService.FiscalPrint(data, devices))
                    {
                        var fiscalPrntersCount = PrinterService.ActiveFiscalPrinters().Count();
                        // A partial save is tried only when the setting allows it and more than
                        // one fiscal printer is active. In every other case the printer's response
                        // becomes the panel message.
                        if (CurrentSettings_v2.IsPartialSaveOperation && fiscalPrntersCount > 1)
                        {
                            // Whether or not the partial save succeeds, this call returns false.
                            // The outer finally then cancels price rules and plays the error sound
                            // again; when the partial save succeeded, panelMessage stays empty and
                            // no second message appears.
                            if (!await SaveOperationWithErrorPayCardAsync())
                            {
                                ApplicationLog.AddWarning(Lang.ВозниклаПроблемаПриПечатиЧека + data.Response);
                                panelMessage = data.Response;
                            }
                            else
                            {
                                dtOperations.Rows.Clear();
                                opData.PrintItems.Clear();
                                BusinesLogic.PlaySound.GetErrorSound();
                            }
                        }
                        else
                        {
                            ApplicationLog.AddWarning(Lang.ВозниклаПроблемаПриПечатиЧека + data.Response);
                            panelMessage = data.Response;
                        }
                        return false;
                    }
                }

                // Only in restaurant mode is the receipt also sent to the virtual-print template
                // after fiscal printing.
                if (CurrentSettings_v2.FrontMode == (int)EFrontMode.Restaurant)
                {
                    await PrinterService.RequestPrinter(data, EReceiptTemplateType.virtualPrint);
                }

                MessageFront.ShowInfo(string.Format(Lang.НачатаПроцедураСохраненияОперацииВБазуДанных, MaxDocNumber), opData, Lang.Сохранение);
                ApplicationLog.AddRecord(AppLogs.MessageLog(string.Format(Lang.НачатаПроцедураСохраненияОперацииВБазуДанных, MaxDocNumber), ELogStatus.Information), ELogStatus.Information, "TeltaRex Commerce");
                // A failed database save, after the retries offered inside SaveOperationDB, leaves
                // the receipt printed but the operation unsaved. The panel message reports this.
                if (!SaveOperationDB(MaxDocNumber))
                {
                    panelMessage = Lang.ВозниклаПроблемаССохранениемОперацииВБазуДанных;
                    return false;
                }

                PrintGoodReceipt(opData.IsGoodDocPrint);
                SetCatchReceipt();
                OpenNote(ENoteType.PollClient);
                // The total is read before ClearOperation and written back with opData.Total
                // afterwards, so the finished sale's sum stays set once the operation is cleared.
                var totalSum = opData.TotalSum;
                ClearOperation(MaxDocNumber.ToString(), isClear, 0);
                opData.Total(totalSum);
                isFinish = true;
                BusinesLogic.PlaySound.GetFinishSound();
                ApplicationLog.AddRecord(AppLogs.MessageLog(string.Format(Lang.ОперацияЗавершенаУспешно, MaxDocNumber), ELogStatus.Information), ELogStatus.Information, "TeltaRex Commerce");

                AutoRefreshPrices();

                // Each branch runs after isFinish is set, so the finally block does no rollback.
                // The restaurant and supermarket-cash-lend branches return false to the caller
                // even though the operation is saved.
                if (opData.Order != null && !opData.IsBlockRefresh)
                {
                    switch (CurrentSettings_v2.FrontMode)
                    {
                        case (int)EFrontMode.Restaurant:
                            BackToOrders(true);
                            return false;
                        case (int)EFrontMode.SuperMarketCashLend:
                            BackToOrders(false);
                            btnOrdersStatusFilter_Click(null, null);
                            return false;
                        // The delivery case breaks out instead of returning. Because
                        // IsBlockRefresh is false here, the block below also runs, calling
                        // BackToOrders and the filter click a second time.
                        case (int)EFrontMode.Delivery:
                            BackToOrders(false);
                            btnOrdersStatusFilter_Click(null, null);
                            break;
                    }
                }

                // A delivery-mode sale without an order also returns to the order list.
                if (CurrentSettings_v2.FrontMode == (int)EFrontMode.Delivery && !opData.IsBlockRefresh)
                {
                    BackToOrders(false);
                    btnOrdersStatusFilter_Click(null, null);
                    return true;
                }

                return true;
            }
            finally
            {
                // Rollback for every unfinished path: price rules are cancelled, and rows and
                // print items are cleared. warningMessage is shown for failures before printing.
                // panelMessage carries printer or database errors. Store quantities are reloaded
                // for the current object.
                if (!isFinish)
                {
                    CancelPricesRules();
                    dtOperations.Rows.Clear();
                    opData.PrintItems.Clear();
                    BusinesLogic.PlaySound.GetErrorSound();
                    if (!string.IsNullOrWhiteSpace(warningMessage))
                    {
                        MessageFront.Show(warningMessage);
                    }
                    if (!string.IsNullOrWhiteSpace(panelMessage))
                    {
                        AppLogs.Warning(panelMessage);
                        MessageFront.CloseInfo(opData);
                        MessageFront.Show(panelMessage);
                    }
                    opData.store = GoodStore.GetQuantities(opData.Object.ID);

                }
            }
        }

        /// <summary>
        /// A zero AutoRefreshPrices setting turns this off; any other value reloads all prices
        /// after each completed sale and sets isIdleStart.
        /// </summary>
        private void AutoRefreshPrices()
        {
            if (CurrentSettings_v2.AutoRefreshPrices == 0) { return; }
            MessageFront.ShowInfo(Lang.ПожалуйстаЖдитеВыполняетсяОбновлениеЦен, opData);
            Price_v3.GetAll();
            MessageFront.CloseInfo(opData);
            isIdleStart = true;
        }

        /// <summary>
        /// Writes the operation rows, payments, cash-book and certificate or prepayment records,
        /// bonuses, stock and order statuses inside one scope. Partner bonus and prepayment logging
        /// follows after the scope. Failures ask the cashier and, on agreement, call this method
        /// again with the same document number.
        /// </summary>
        private bool SaveOperationDB(int MaxDocNumber)
        {
            try
            {
                decimal sum = opData.TotalSum;
                decimal payment = 0;
                // Only scope.Complete, the last step inside the using, finishes the scope.
                // Returning false from inside the using, or an exception, leaves it uncompleted.
                using (var scope = TransactionBuilder.CreateReadUncommitted())
                {
                    // NewOperation inserts the dtOperations rows prepared by
                    // OperationDataCollection.
                    if (!Operations.NewOperation(dtOperations))
                    {
                        if (MessageFront.ShowBool("Возникла проблема с сохранением операции в базу данных. Попробовать сохранить ещё раз?", "Повторить попытку сохранения?", Lang.Save, "", "Отмена"))
                        {
                            // Retry recurses after asking the cashier and repeats the whole save
                            // with the same document number; the failed attempt's scope is disposed
                            // first, so the retry commits in its own scope, and each further refusal
                            // adds another level.
                            scope.Dispose();
                            return SaveOperationDB(MaxDocNumber);
                        }
                        return false;
                    }

                    // sum starts at the operation total and is reduced as payments are recorded,
                    // so the remainder is what later payment types are compared against.
                    opData.CurrentDoc = MaxDocNumber;
                    methodsOperations.UpdateStatusExsice(opData, bsCurrentOperation);
                    // First pass: only the first cash row that is not fiscal-only is recorded, and
                    // non-cash rows are skipped. A zero cash amount ends the pass without
                    // recording anything. Example: total 1000 with cash 400 leaves sum 600.
                    foreach (Payment_v2 pays in opData.Payments)
                    {
                        if (pays.IsFiscalOnly) { continue; }
                        payment = pays.SumDefault;
                        if (pays.PayType == (int)ECodeTypePay.Cash)
                        {
                            if (payment == 0) { break; }
                            PercentBonusGood = CurrentSettings_v2.IsSecondHand && CurrentSettings_v2.UseBonuses ? (decimal)TelraTix.TelraTixCardBonusPercent : PercentBonusGood;
                            Payments.AddPayment(opData, MaxDocNumber, payment, pays.PayType);
                            sum -= payment;
                            break;
                        }
                    }

                    // Second pass over the non-cash rows, against the remaining sum. Rows skipped
                    // with continue (cash, SBP, QR code, certificate and game-coin) also skip the
                    // ChangeBonuseAuto call at the end of the loop body.
                    foreach (Payment_v2 pays in opData.Payments)
                    {
                        if (pays.IsFiscalOnly) { continue; }
                        payment = pays.SumDefault;
                        switch ((ECodeTypePay)pays.PayType)
                        {
                            case ECodeTypePay.Cash:
                                continue;
                            // Deferred payment is capped at the remainder. Example: remaining 600
                            // with a deferred 800 records 600. A deferred 200 records 200 and
                            // leaves 400. CalcBonuses still receives the full payment.
                            case ECodeTypePay.deferOperation:
                                if (payment == 0) { break; }
                                PercentBonusGood = CurrentSettings_v2.IsSecondHand && CurrentSettings_v2.UseBonuses ? (decimal)TelraTix.TelraTixMultiBonusPercent : PercentBonusGood;
                                if (sum - payment <= 0)
                                {
                                    Payments.AddPayment(opData, MaxDocNumber, sum, pays.PayType);
                                }
                                else
                                {
                                    Payments.AddPayment(opData, MaxDocNumber, payment, pays.PayType);
                                    sum -= payment;
                                }
                                CalcBonuses(null, payment);
                                break;
                            // Other types are split by comparing the payment with the remaining
                            // sum. If they are equal, the remainder minus RestSum is recorded. If
                            // the payment exceeds it, the payment minus RestSum is recorded.
                            // Otherwise the whole payment is recorded and the remainder is
                            // reduced. Only the last case lowers sum.
                            default:
                                if (payment == 0) { break; }
                                PercentBonusGood = CurrentSettings_v2.IsSecondHand && CurrentSettings_v2.UseBonuses ? (decimal)TelraTix.TelraTixMultiBonusPercent : PercentBonusGood;

                                if (sum - payment == 0)
                                {
                                    if (pays.PayType == (int)ECodeTypePay.SBP || pays.PayType == (int)ECodeTypePay.QRCode)
                                    {
                                        // SBP and QR-code payments are recorded with an extra 0
                                        // argument and get no cash-book record.
                                        Payments.AddPayment(opData, MaxDocNumber, sum - opData.RestSum, pays.PayType, 0);
                                        continue;
                                    }
                                    if (pays.PayType == (int)ECodeTypePay.Certificate)
                                    {
                                        Payments.AddPayment(opData, MaxDocNumber, sum - opData.RestSum, pays.PayType, pays.Note);
                                        // The certificate note is split on ';'. Its first part is
                                        // converted to an int and its second part is passed as a
                                        // string, and the certificate is added with the recorded
                                        // amount and -1.
                                        string[] ar = pays.Note.Split(new char[] { ';' });
                                        var cert = new Certificate(ConvertString.ToInt(ar[0]), ar[1], sum - opData.RestSum, -1);
                                        cert.Add();
                                        continue;
                                    }
                                    if (pays.PayType == (int)ECodeTypePay.GameCoin)
                                    {
                                        Payments.AddPayment(opData, MaxDocNumber, sum, pays.PayType);
                                        // Game-coin payment adds a prepayment with a negative sum
                                        // for the partner, so the amount is taken off their
                                        // prepayment balance.
                                        var prepayment = new Prepayment
                                        {
                                            DocNumber = MaxDocNumber,
                                            ObjectID = opData.Object.ID,
                                            PartnerID = opData.Partner.ID,
                                            OperType = opData.TypeOperation,
                                            Sum = -sum,
                                            Transaction = Lang.ОплатаПредоплатойВФронте
                                        };
                                        prepayment.Add();
                                        continue;
                                    }
                                    Payments.AddPayment(opData, MaxDocNumber, sum - opData.RestSum, pays.PayType);
                                    if (pays.PayType != (int)ECodeTypePay.Cash)
                                    {
                                        // Every other non-cash type also gets a cash-book record,
                                        // with its sign taken from the operation type.
                                        CashBook ccb = new CashBook
                                        {
                                            CashType = opData.TypeOperation,
                                            DocNumber = MaxDocNumber,
                                            ObjectID = opData.Object.ID,
                                            PaySum = sum - opData.RestSum,
                                            PayType = pays.PayType,
                                            Sign = GetSign.SignPay(opData.TypeOperation),
                                            PartnerOffer = opData.Partner.ID
                                        };
                                        ccb.AddCashRecord(false);
                                    }
                                }
                                else if (sum - payment < 0)
                                {
                                    // Here the payment exceeds the remainder. The recorded amount
                                    // is the payment minus RestSum. Example: remaining 600, card
                                    // 700, RestSum 100 records 600.
                                    if (pays.PayType == (int)ECodeTypePay.SBP || pays.PayType == (int)ECodeTypePay.QRCode)
                                    {
                                        Payments.AddPayment(opData, MaxDocNumber, payment - opData.RestSum, pays.PayType, 0);
                                        continue;
                                    }
                                    if (pays.PayType == (int)ECodeTypePay.Certificate)
                                    {
                                        Payments.AddPayment(opData, MaxDocNumber, payment - opData.RestSum, pays.PayType, pays.Note);
                                        string[] ar = pays.Note.Split(new char[] { ';' });
                                        var cert = new Certificate(ConvertString.ToInt(ar[0]), ar[1], payment - opData.RestSum, -1);
                                        cert.Add();
                                        continue;
                                    }
                                    if (pays.PayType == (int)ECodeTypePay.GameCoin)
                                    {
                                        Payments.AddPayment(opData, MaxDocNumber, payment - opData.RestSum, pays.PayType);
                                        var prepayment = new Prepayment
                                        {
                                            DocNumber = MaxDocNumber,
                                            ObjectID = opData.Object.ID,
                                            PartnerID = opData.Partner.ID,
                                            OperType = opData.TypeOperation,
                                            Sum = -(payment - opData.RestSum),
                                            Transaction = Lang.ОплатаПредоплатойВФронте
                                        };
                                        prepayment.Add();
                                        continue;
                                    }
                                    Payments.AddPayment(opData, MaxDocNumber, payment - opData.RestSum, pays.PayType);
                                    CashBook ccb = new CashBook
                                    {
                                        CashType = opData.TypeOperation,
                                        DocNumber = MaxDocNumber,
                                        ObjectID = opData.Object.ID,
                                        PaySum = payment - opData.RestSum,
                                        PayType = pays.PayType,
                                        Sign = GetSign.SignPay(opData.TypeOperation),
                                        PartnerOffer = opData.Partner.ID
                                    };
                                    ccb.AddCashRecord(false);
                                }
                                else
                                {
                                    // Here the payment is below the remainder. The full payment is
                                    // recorded and subtracted. Example: remaining 600, card 500
                                    // records 500 and leaves 100 for later rows.
                                    if (pays.PayType == (int)ECodeTypePay.SBP || pays.PayType == (int)ECodeTypePay.QRCode)
                                    {
                                        Payments.AddPayment(opData, MaxDocNumber, payment, pays.PayType, 0);
                                        sum -= payment;
                                        continue;
                                    }
                                    if (pays.PayType == (int)ECodeTypePay.Certificate)
                                    {
                                        Payments.AddPayment(opData, MaxDocNumber, payment, pays.PayType, pays.Note);
                                        string[] ar = pays.Note.Split(new char[] { ';' });
                                        var cert = new Certificate(ConvertString.ToInt(ar[0]), ar[1], payment, -1);
                                        cert.Add();
                                        sum -= payment;
                                        continue;
                                    }
                                    if (pays.PayType == (int)ECodeTypePay.GameCoin)
                                    {
                                        Payments.AddPayment(opData, MaxDocNumber, payment, pays.PayType);
                                        sum -= payment;
                                        var prepayment = new Prepayment
                                        {
                                            DocNumber = MaxDocNumber,
                                            ObjectID = opData.Object.ID,
                                            PartnerID = opData.Partner.ID,
                                            OperType = opData.TypeOperation,
                                            Sum = -payment,
                                            Transaction = Lang.ОплатаПредоплатойВФронте
                                        };
                                        prepayment.Add();
                                        continue;
                                    }
                                    Payments.AddPayment(opData, MaxDocNumber, payment, pays.PayType);
                                    CashBook ccb = new CashBook
                                    {
                                        CashType = opData.TypeOperation,
                                        DocNumber = MaxDocNumber,
                                        ObjectID = opData.Object.ID,
                                        PaySum = payment,
                                        PayType = pays.PayType,
                                        Sign = GetSign.SignPay(opData.TypeOperation),
                                        PartnerOffer = opData.Partner.ID
                                    };
                                    ccb.AddCashRecord(false);
                                    sum -= payment;
                                }
                                break;
                        }
                        // Runs for deferred and other types, and for zero payments that break out
                        // of the switch, with the operation's bonus payment sum and this row's pay
                        // type.
                        using (TransactionBuilder.TransactionSuppress())
                        {
                            ChangeBonuseAuto(data.BonusPaySum, pays.PayType, true);
                        }
                    }
                    // After all payments, bonuses are recalculated and written. Then stock
                    // quantities and the restaurant, delivery and game order statuses are updated
                    // within the same scope.
                    CalcBonuses(null, 0, true);
                    Bonuses.ChangeBonuses(opData);

                    ChangeBonuseAuto(BonusesSum);
                    UpdateStoreQuantity();
                    ChangeStatusOrderRestaurant();
                    ChangeStatusOrderDelivery();
                    ChangeStatusOrderAtGame();
                    scope.Complete();
                }

                // These partner updates run after the scope closes, tagged with the document
                // prefix and number.
                opData.Partner.ChangeBonuses($"Doc:[{opData.Object.DocPrefix}:{MaxDocNumber}]", 0);
                opData.Partner.ChangePrepayments($"Doc:[{opData.Object.DocPrefix}:{MaxDocNumber}]");
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, string.Empty, ELogStatus.Information);
                // The exception has already left the using block, so the scope is disposed before
                // the cashier is asked. Agreeing repeats the whole save with the same document
                // number.
                if (MessageFront.ShowBool("Возникла проблема с сохранением операции в базу данных. Попробовать сохранить ещё раз?", "Повторить попытку сохранения?", Lang.Save, "", "Отмена"))
                {
                    return SaveOperationDB(MaxDocNumber);
                }
                return false;
            }
        }

        /// <summary>
        /// Creates a paid order only in restaurant mode, when the setting asks for it and the sale
        /// has no order yet. Every other case returns true, so the save can proceed.
        /// </summary>
        private bool CreateOrderInShop()
        {
            if (CurrentSettings_v2.FrontMode != (int)EFrontMode.Restaurant) { return true; }

            if (!CurrentSettings_v2.IsCreateOrderAfterPayInShop) { return true; }

            if (opData.Order != null) { return true; }

            // The order gets status 2, a new empty Table and IsPaid true, and is linked to the
            // sale's partner and object and the active user.
            var order = new Order
            {
                Partner = opData.Partner,
                Object = new Object_v2 { ID = opData.Object.ID },
                User = CurrentSettings_v2.ActiveUser,
                Table = new Table(),
                Status = 2,
                IsPaid = true
            };
            if (!order.AddOrder())
            {
                return false;
            }

            // Positions come from bsOpWithRules, not from the raw cart.
            foreach (Operation op in bsOpWithRules)
            {
                Order.AddUpdatePosition(order, op, false);
            }

            // After this, opData.Order is set, so SaveApplyOperation takes its restaurant branch
            // back to the order list after saving.
            opData.Order = order;
            return true;
        }

        /// <summary>
        /// Marks the sale's order as paid and moves it to the next status. It is called inside the
        /// SaveOperationDB scope.
        /// </summary>
        private void ChangeStatusOrderDelivery()
        {
            // This returns early in delivery and supermarket-cash-lend modes, when there is no
            // order, or when IsBlockRefresh is set.
            if (CurrentSettings_v2.FrontMode == (int)EFrontMode.Delivery || CurrentSettings_v2.FrontMode == (int)EFrontMode.SuperMarketCashLend) { return; }
            if (opData.Order == null) { return; }
            if (opData.IsBlockRefresh) { return; }

            var oldValue = opData.Order.IsPaid;
            // A READY order becomes ISSUED; any other status becomes the configured
            // StatusOrderAfterPay.
            int? statusOrder = opData.Order.Status == (int)EMobileAppOrderStatus.READY ? (int)EMobileAppOrderStatus.ISSUED : CurrentSettings_v2.StatusOrderAfterPay;
            // IsPaid is set before the update and restored to its old value if UpdateStatusOrder
            // fails, so the object matches what was stored.
            opData.Order.IsPaid = true;
            if (!opData.Order.UpdateStatusOrder((int)statusOrder))
            {
                opData.Order.IsPaid = oldValue; return;
            }

            if (CurrentSettings_v2.StatusOrderAfterPay != (int)EMobileAppOrderStatus.ASSEMBLE && CurrentSettings_v2.FrontMode == (int)EFrontMode.Delivery)
            {
                bsOrders.Remove(opData.Order);
                BsOrders_PositionChanged(null, null);
            }

            // The label shows the order number, status name, partner and address, or is emptied
            // when no order remains.
            lblDocInfo.Text = opData.Order == null
                ? string.Empty
                : $"Заказ: №{opData.Order.DocNumber} [{opData.Order.StatusName}] - {opData.Order.Partner.DisplayName}\nАдрес: {opData.Order.Address}";
        }
    }
}
