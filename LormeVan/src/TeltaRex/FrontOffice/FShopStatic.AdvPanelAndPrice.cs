/*
 * Handles the advanced-action panel and the price-change path of the shop front form. OpenAdvPanel
 * shows a panel dialog, maps the action it returns to the matching handler, and some handlers
 * first check access. Several dialogs are placed over the main table area just below its first
 * row, using the same location and size arithmetic. OpenReceiptExpense prints an expense receipt
 * on the device chosen in its dialog and then writes an outgoing cash-book record. ChangePrice
 * runs a series of guards, then changes the stored price, updates the order line and totals, and
 * saves the deferred receipt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.BarcodeInput_v2;
using LormeVan.DeviceManager.Models;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.Modules.FrontOffice;
using LormeVan.Modules.FrontOffice.Models;
using LormeVan.Plugins;
using LormeVan.Properties;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        /// <summary>
        /// Shows FPanelAdv and then acts on its result. A non-OK result can only refresh button
        /// visibility, while an OK result dispatches on f.eAdvPanelAction. The dialog covers
        /// tlpMain minus its first row: with a first-row height of 80 and a table height of 700, it
        /// opens 80 pixels below the table's top and is 620 pixels tall.
        /// </summary>
        private void OpenAdvPanel()
        {
            // The same screen point is computed twice, once for each coordinate; Convert.ToInt32
            // on the float row height rounds to the nearest integer, with halves going to even, so
            // 80.5 becomes 80.
            var locationX = PointToScreen(tlpMain.Location).X;
            var locationY = PointToScreen(tlpMain.Location).Y;
            using (var f = new FPanelAdv(serData, opData, dgvOrders.Visible)
            {
                Location = new Point(locationX, locationY + Convert.ToInt32(tlpMain.RowStyles[0].Height)),
                Width = tlpMain.Width,
                Height = tlpMain.Height - Convert.ToInt32(tlpMain.RowStyles[0].Height)
            })
            {
                f.UseSettlementImage(Properties.Resources.ReceiptWhite32);
                // Any result other than OK skips the action switch. When the edit interface is on,
                // every toolbar button's Visible is re-applied from the serData.FormShopStatic
                // flags.
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    if (Front.IsEditInterface)
                    {
                        btnDeleteRow.Visible = serData.FormShopStatic.IsDeleteRow;
                        btnChangeUser.Visible = serData.FormShopStatic.IsChangeUser;
                        btnClearOperation.Visible = serData.FormShopStatic.IsClearOperation;
                        btnDocuments.Visible = serData.FormShopStatic.IsDocuments;
                        btnRefundClient.Visible = serData.FormShopStatic.IsRefundClient;
                        btnGoodReceipt.Visible = serData.FormShopStatic.IsPrintGoodReceipt;
                        // Shown only when IsEmployee is set, unless the front is in Restaurant
                        // mode and EmployeeFront equals FIO. In that combination the button stays
                        // hidden even with IsEmployee true.
                        btnEmployee.Visible = serData.FormShopStatic.IsEmployee && (!(CurrentSettings_v2.FrontMode == (int)CurrentSettings_v2.EFrontMode.Restaurant) || !(Configuration_v2.GetInt("EmployeeFront", -1) == (int)Plugins.EEmployeeFront.FIO));
                        btnDeferReceipts.Visible = serData.FormShopStatic.IsDeferReceipt;
                        btnNote.Visible = serData.FormShopStatic.IsNote;
                        btnReports.Visible = serData.FormShopStatic.IsReports;
                        btnOpenDrawer.Visible = serData.FormShopStatic.IsOpenDrawer;
                        btnApplyLoyalitySystem.Visible = serData.FormShopStatic.IsLoyalitySystem;
                        btnKeyboard.Visible = serData.FormShopStatic.IsKeyboard;
                        btnOpenSets.Visible = serData.FormShopStatic.IsOpenSets;
                        // Unlike the other buttons, this one also requires Restaurant front mode
                        // in addition to its flag.
                        btnOpenOrders.Visible = CurrentSettings_v2.FrontMode == (int)CurrentSettings_v2.EFrontMode.Restaurant && serData.FormShopStatic.IsOpenOrders;
                        btnOpenInformation.Visible = serData.FormShopStatic.IsOpenInformation;
                        // btnSettlement is null-checked before use, while the other buttons are
                        // set directly.
                        if (btnSettlement != null)
                        {
                            btnSettlement.Visible = serData.FormShopStatic.IsSettlement;
                        }
                    }

                    return;
                }

                // Each case calls one handler; an action value with no case here does nothing.
                switch (f.eAdvPanelAction)
                {
                    case EAdvPanelAction.Close:
                        Close();
                        break;
                    case EAdvPanelAction.OpenEmployee:
                        btnEmployee_Click(null, null);
                        break;
                    case EAdvPanelAction.DeviceManager:
                        // A denied access check returns at once, so the device manager is never
                        // opened; BonusesInOut and PrintGoodRecipt follow the same pattern with
                        // their own access keys.
                        if (!Front.CheckAccessClient(this, "AccessDeviceManager"))
                        {
                            return;
                        }

                        OpenDeviceManager_v2();
                        break;
                    case EAdvPanelAction.RefreshData:
                        RefreshDataAsync();
                        break;
                    case EAdvPanelAction.OpenDeferReceipts:
                        OpenDeferReceipts_v2();
                        break;
                    case EAdvPanelAction.OpenDocuments:
                        OpenDocuments("");
                        break;
                    case EAdvPanelAction.ClearOperation:
                        ActionClearOperation();
                        // tlpMain is explicitly re-enabled after the clear operation has run.
                        tlpMain.Enabled = true;
                        break;
                    case EAdvPanelAction.OpenBottle:
                        // The barcode delivery scope is created after the form and, by
                        // using-statement order, is disposed before it, so it covers exactly the
                        // time the dialog is shown.
                        using (var frm = new FOpenBottle(opData))
                        using (BarcodeInput_v2.EnterDeliveryScope(frm))
                        {
                            frm.ShowDialog(this);
                        }

                        break;
                    case EAdvPanelAction.OpenStopList:
                        OpenStopList();
                        break;
                    case EAdvPanelAction.BonusesInOut:
                        if (!Front.CheckAccessClient(this, "ChangeBonuses"))
                        {
                            return;
                        }

                        BonusesInOut();
                        break;
                    case EAdvPanelAction.OpenNote:
                        OpenNote(ENoteType.Check);
                        break;
                    case EAdvPanelAction.PrintGoodRecipt:
                        if (!Front.CheckAccessClient(this, "GoodReceiptFront"))
                        {
                            return;
                        }

                        PrintGoodReceipt(true);
                        break;
                    case EAdvPanelAction.DeletePosition:
                        DeletePosition();
                        break;
                    case EAdvPanelAction.ChangeUser:
                        ChangeUser();
                        break;
                    case EAdvPanelAction.RefundClient:
                        RefundClient();
                        break;
                    case EAdvPanelAction.OpenReports:
                        OpenReports();
                        break;
                    case EAdvPanelAction.OpenBooking:
                        OpenBooking();
                        break;
                    case EAdvPanelAction.Order:
                        OpenOrderDone();
                        break;
                    case EAdvPanelAction.ViewLoyalitySystem:
                        ViewLoyalitySystem();
                        break;
                    case EAdvPanelAction.Keyboard:
                        OpenKeyboard();
                        break;
                    case EAdvPanelAction.Shutdown:
                        ShutdownPC();
                        break;
                    case EAdvPanelAction.OpenSets:
                        OpenSets();
                        break;
                    case EAdvPanelAction.OpenOrders:
                        OpenOrdersSpecial();
                        break;
                    case EAdvPanelAction.OpenInformation:
                        OpenInformation();
                        break;
                    case EAdvPanelAction.OpenBeerControl:
                        OpenBeerTapControl();
                        break;
                    case EAdvPanelAction.Banquet:
                        OpenBanquet();
                        break;
                    case EAdvPanelAction.Transfer:
                        Transfer();
                        break;
                    case EAdvPanelAction.ReceiptExpens:
                        OpenReceiptExpense();
                        break;
                    case EAdvPanelAction.OpenDrawer:
                        ActionOpenDrawer();
                        break;
                    case EAdvPanelAction.Settlement:
                        // Invokes the settlement click handler directly, passing btnSettlement as
                        // sender, whether or not that button is visible.
                        btnSettlement_Click(btnSettlement, EventArgs.Empty);
                        break;
                }
            }
        }

        /// <summary>
        /// Prints an expense receipt and records it in the cash book. Cancelling the dialog ends
        /// without printing, and a failed print shows a critical message and writes no cash record.
        /// The finally block detaches the response handler and returns focus to tbSearch on every
        /// exit.
        /// </summary>
        private void OpenReceiptExpense()
        {
            DeviceResponseHost devRespHost = null;
            try
            {
                var locationX = PointToScreen(tlpMain.Location).X;
                var locationY = PointToScreen(tlpMain.Location).Y;
                // A separate OperationData carrying only Object and Organization is handed to the
                // dialog, so anything the dialog sets lands in opParam and not in the form's
                // opData.
                var opParam = new OperationData
                {
                    Object = opData.Object,
                    Organization = opData.Organization
                };
                using (var f = new FReceiptExpense(opParam)
                {
                    Location = new Point(locationX, locationY + Convert.ToInt32(tlpMain.RowStyles[0].Height)),
                    Width = tlpMain.Width,
                    Height = tlpMain.Height - Convert.ToInt32(tlpMain.RowStyles[0].Height)
                })
                {
                    if (f.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    // A zero document number is replaced by the highest cash-book number for
                    // outgoing receipts, and a zero operation type defaults to Receipt; non-zero
                    // values set by the dialog are kept.
                    opParam.CurrentDoc = opParam.CurrentDoc == 0
                        ? CashBook.GetMaxDocNumber((int)EDirectionCash.OutReceipt)
                        : opParam.CurrentDoc;
                    opParam.TypeOperation = opParam.TypeOperation == 0
                        ? (int)ValueKeysCommerce.TypeDocument.Receipt
                        : opParam.TypeOperation;
                    var device = f.device;

                    // The response host forwards progress text to Devices_ChangeResponse; the
                    // subscription is undone in the finally block.
                    devRespHost = new DeviceResponseHost(device?.GUID, device?.Name);
                    devRespHost.ChangeResponse += Devices_ChangeResponse;
                    var dt = new DataTemplate
                    {
                        opData = opParam,
                        TaxSystem = device.TaxSystem
                    };

                    // Fills the template with receipt data before printing; the total passed in is
                    // opParam's TotalSum.
                    Devices_v2.ReceiptDataCollection(dt, dt.opData, opData.CurrentDoc, dt.opData.TotalSum);
                    // Controls are blocked while printing and re-enabled on the print-failure
                    // return as well as after the cash record.
                    BlockControls(false, false);
                    MessageFront.ShowInfo(Lang.ВыполняетсяПечатьЧека, dt.opData);
                    dt.Response = $"{device.Name}. Выполняется печать чека [{"расхода"}].";
                    devRespHost.SetResponse(dt.Response);
                    // On print failure the info message is closed and controls are unblocked
                    // before the critical log message is shown, and the method returns without a
                    // cash record.
                    if (!PrinterService.PrintExpense(device, dt))
                    {
                        MessageFront.CloseInfo(dt.opData);
                        BlockControls(true, false);
                        MessageFront.Show(AppLogs.MessageLog(dt.Response, ELogStatus.Critical, false));
                        return;
                    }

                    // Sign -1 makes this an outgoing cash entry. The pay type comes from the first
                    // payment, PartnerOffer is 0 when no partner is set, and the note is "^"
                    // followed by the first print item's name.
                    new CashBook
                    {
                        CashType = opParam.TypeOperation,
                        ObjectID = dt.opData.Object.ID,
                        PaySum = dt.opData.TotalSum,
                        PayType = dt.opData.Payments.FirstOrDefault().PayType,
                        Sign = -1,
                        PartnerOffer = dt.opData.Partner == null ? 0 : dt.opData.Partner.ID,
                        Note = "^" + dt.opData.PrintItems.FirstOrDefault().PrintName
                    }.AddCashRecord(false);
                    MessageFront.CloseInfo(dt.opData);
                    BlockControls(true, false);
                }
            }
            finally
            {
                // devRespHost is still null when the dialog was cancelled, so there is nothing to
                // detach.
                if (devRespHost != null)
                {
                    devRespHost.ChangeResponse -= Devices_ChangeResponse;
                }

                // Runs on cancel, failure, success or exception alike.
                tbSearch.Focus();
            }
        }

        /// <summary>
        /// Transfers the current operation to another device. The form stays disabled while the
        /// awaited transfer runs, and the finally block re-enables it even if the transfer throws.
        /// </summary>
        private async void Transfer()
        {
            Enabled = false;
            try
            {
                var transferResult = await new ActionOperation(goodsGroups, methodsOperations)
                    .TransferToOtherDevice(opData, bsCurrentOperation, bsOrders);
                // Only a completed transfer resets the USB relay, drops the deferred-order entry
                // keyed by the transferred document, clears the operation and removes the current
                // order row.
                if (transferResult.Complete)
                {
                    UsbRelayController.GetInstance().Reset();
                    dictDeferOrders.Remove(transferResult.CurrDoc);
                    var doc = transferResult.CurrDoc;
                    ClearOperation("", false, EDeferReceiptPath.None);
                    bsOrders.RemoveCurrent();
                    // The setting has the form "mode/text". Mode 0 shows the text, and mode 1
                    // shows it for 3000. The default "0/" is mode 0 with an empty text.
                    var res = Configuration_v2.GetString("MessageTransferenceSuccessful", "0/", -1)
                        .Split(new[] { '/' });
                    // A mode other than "0" or "1" shows no message. For example, "1/Done" shows
                    // "Done" for 3000.
                    switch (res[0])
                    {
                        case "0":
                            MessageFront.ShowSuccess(res[1]);
                            break;
                        case "1":
                            MessageFront.ShowSuccess(res[1], string.Empty, 3000);
                            break;
                    }
                }

                // The operation grid is refreshed whether or not the transfer completed.
                dgvOperation.Refresh();
            }
            finally
            {
                Enabled = true;
            }
        }

        private void OpenBanquet()
        {
            using (var f = new FBanquet(opData))
            {
                f.ShowDialog(this);
            }
        }

        private void OpenBeerTapControl()
        {
            using (var frm = new FBeerTapControl(true, opData.Object))
            using (BarcodeInput_v2.EnterDeliveryScope(frm))
            {
                frm.ShowDialog(this);
            }
        }

        private void OpenInformation()
        {
            using (var frm = new FInformation())
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Toggles orders mode. When the orders grid is visible, it leaves that mode by stopping
        /// the refresh timer, detaching the order, emptying the orders list, clearing the operation
        /// and logging. Otherwise it enters orders mode, loads the orders and switches back to the
        /// orders view.
        /// </summary>
        private void OpenOrdersSpecial()
        {
            if (dgvOrders.Visible)
            {
                tlpOrderButtons.Visible = false;
                tRefreshOrders.Stop();
                tRefreshOrders.Enabled = false;
                opData.Order = null;
                bsOrders.Clear();
                OpenOrder(true);
                ClearOperation("", true, EDeferReceiptPath.None);
                ApplicationLog.AddRecord(Lang.ОчищенаТаблицаВОперации);

                return;
            }

            // The confirmation is asked only when there is no current order and at least one
            // position is entered; declining leaves everything unchanged.
            if (opData.Order == null && bsCurrentOperation.Count >= 1 &&
                !MessageFront.ShowBool(
                    Lang
                        .ПриПереходеКЗаказуТекущийСписокНабранныхПозицийБудетОчищенЖелаетеПродолжить,
                    string.Empty, "Продолжить", string.Empty,
                    "Отмена"))
            {
                return;
            }

            if (CurrentSettings_v2.RefreshOrdersTimeout > 0)
            {
                // The timeout is in minutes and is converted to milliseconds, so 5 gives 300000. A
                // timeout of zero or less leaves the timer as it is.
                tRefreshOrders.Interval = CurrentSettings_v2.RefreshOrdersTimeout * 60000;
                tRefreshOrders.Enabled = true;
                tRefreshOrders.Start();
            }

            tlpOrderButtons.Visible = true;
            LoadOrders(true);
            BackToOrders(true);
        }

        /// <summary>
        /// Adds one unit of a set chosen in the selection dialog. It returns false on cancel or
        /// when stock would be exceeded, and true after the item is passed to SelectGood_v2.
        /// </summary>
        private bool OpenSets()
        {
            Item item;
            using (var f = new FSelectButton((int)EButton.Sets, opData))
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }

                item = new Item
                {
                    Set = f.selectedSet,
                    SpecialName = f.selectedSet.Name,
                    Good = f.selectedSet.Good,
                    PriceOut = f.selectedSet.PriceOut
                };
                // Sums the quantities of lines with the same good and set. With InStock 3 and
                // lines totalling 3, adding one gives 4, which is more than 3, so the set is
                // rejected without adding a line.
                if (bsCurrentOperation.List.OfType<Operation>().ToList()
                        .Where(o => o.Good.ID == item.Good.ID && o.Set.ID == item.Set.ID)
                        .Sum(o => o.Quantity) + 1 > item.Set.InStock)
                {
                    return false;
                }

                item.Quantity = (decimal)1.0;
                SelectGood_v2(item, "", true);

                return true;
            }
        }

        /// <summary>
        /// True only when the set-creation dialog closes with OK.
        /// </summary>
        private bool OpenCreateSet(Item item)
        {
            using (var f = new FCreateSet(opData, goodsGroups, item))
            {
                return f.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// True only when the subscription dialog closes with OK.
        /// </summary>
        private bool OpenCreateSubscription(Item item)
        {
            using (var f = new FAddEditSubscription(opData, item))
            {
                return f.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Opens bookings over the main table area, using the same geometry as the advanced panel.
        /// </summary>
        private void OpenBooking()
        {
            var locationX = PointToScreen(tlpMain.Location).X;
            var locationY = PointToScreen(tlpMain.Location).Y;
            using (var f = new FBookings(opData)
            {
                Location = new Point(locationX, locationY + Convert.ToInt32(tlpMain.RowStyles[0].Height)),
                Width = tlpMain.Width,
                Height = tlpMain.Height - Convert.ToInt32(tlpMain.RowStyles[0].Height)
            })
            {
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens reports for the current partner after an access check. Any exception, including
        /// from reading opData.Partner.ID, is logged instead of being rethrown.
        /// </summary>
        private void OpenReports()
        {
            try
            {
                if (!Front.CheckAccessClient(this, "ReportsFront"))
                {
                    return;
                }

                using (var f = new FReports(partner: opData.Partner.ID))
                {
                    f.ShowDialog(this);
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Метод [FShopStatic.OpenReport]", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Opens the goods stop list over the main table area, using the same geometry as the
        /// advanced panel.
        /// </summary>
        private void OpenStopList()
        {
            var locationX = PointToScreen(tlpMain.Location).X;
            var locationY = PointToScreen(tlpMain.Location).Y;
            using (var f = new FGoodsStopList(opData)
            {
                Location = new Point(locationX, locationY + Convert.ToInt32(tlpMain.RowStyles[0].Height)),
                Width = tlpMain.Width,
                Height = tlpMain.Height - Convert.ToInt32(tlpMain.RowStyles[0].Height)
            })
            {
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Changes the sale price of the selected line. The guards run in order: the ChangePrice
        /// setting, the order status, getting the price text, a selected line, group restrictions,
        /// the certificate type and a required reason note. Only then is the text parsed and the
        /// price applied to storage, the price-change document, the order, the totals, the display
        /// and the deferred receipt.
        /// </summary>
        private void ChangePrice(string textSearch)
        {
            if (!Configuration_v2.GetBool("ChangePrice", false))
            {
                MessageFront.Show(Lang.ДляВашегоПользователяЗапрещеноМенятьПродажнуюЦенуВОперации);
                return;
            }

            if (!CheckOrderStatus(true))
            {
                return;
            }

            // An empty text opens the price entry dialog first, before any check that a line is
            // selected; cancelling it ends the method.
            if (string.IsNullOrWhiteSpace(textSearch))
            {
                using (var f = new FCheckPrice(ETypeEnterValue.Price))
                {
                    if (f.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    textSearch = f.NewValue.ToString();
                }
            }

            if (bsCurrentOperation.Current == null)
            {
                MessageFront.Show(Lang.НевозможноИзменитьЦенуДляНевыбранногоТовара);
                return;
            }

            // With common group settings, the block comes from the group's IsNotAllowedChangePrice
            // flag. Otherwise GoodsGroupsChangePrice is a comma-separated list of blocked group
            // IDs compared as exact strings, so "3,7" blocks group 7.
            if (CurrentSettings_v2.IsCommonGoodsGroupSettings)
            {
                if (goodsGroups.Any(g => g.ID == ((Operation)bsCurrentOperation.Current).GroupID && g.IsNotAllowedChangePrice))
                {
                    tbSearch.Text = string.Empty;
                    MessageFront.Show(Lang.ЗапрещеноУстанавливатьСкидкуИлиМенятьЦенуДляДаннойГруппыТоваров);
                    return;
                }
            }
            else
            {
                var arrGroupIDForChangePrice = CurrentSettings_v2.GoodsGroupsChangePrice
                    .Split(new[] { ',' });
                foreach (var groupID in arrGroupIDForChangePrice)
                {
                    if (groupID != ((Operation)bsCurrentOperation.Current).GroupID.ToString())
                    {
                        continue;
                    }

                    tbSearch.Text = string.Empty;
                    MessageFront.Show(Lang.ЗапрещеноУстанавливатьСкидкуИлиМенятьЦенуДляДаннойГруппыТоваров);
                    return;
                }
            }

            if (((Operation)bsCurrentOperation.Current).Good.TypeID == (int)EGoodType.Certificate)
            {
                MessageFront.Show("Запрещено изменять цену для сертификата");
                return;
            }

            // The reason note is required; if OpenNote returns false, the price is left unchanged.
            if (!OpenNote(ENoteType.ChangedPositionPrice))
            {
                MessageFront.Show(Lang.УказаниеПричиныИзмененияСкидкиИлиЦеныОбязательно);
                return;
            }

            var saveInBase = Configuration_v2.GetInt("SaveChangePriceInBase", -1);
            // The text goes through ChangeSeparator before decimal.TryParse, which uses the
            // current culture; text that does not parse ends the method without a message.
            textSearch = ConvertString.ChangeSeparator(textSearch);

            if (!decimal.TryParse(textSearch, out var newPrice))
            {
                return;
            }

            // The sign is dropped, so "-150" becomes 150. A value at or above MaximumAllowedPrice
            // needs confirmation, and a confirmed value is logged as a warning.
            newPrice = Math.Abs(newPrice);
            if (newPrice >= CurrentSettings_v2.MaximumAllowedPrice)
            {
                if (!MessageFront.ShowProof(Lang.ВведеноБольшоеЗначениеДляЦеныТовараОноПравильное, "", "Правильное", "", "Отмена"))
                {
                    return;
                }

                ApplicationLog.AddWarning(Lang.ПользовательПодтвердилВводВЦенуЗначения + newPrice);
            }

            // The stored price is changed for the current price group, with saveInBase read from
            // settings (default -1). The optional price-change document is then written using
            // PriceOutNotEdit as the old price.
            Price_v3.ChangePrice(((Operation)bsCurrentOperation.Current).Good.ID, newPrice, opData.PriceGroupID, saveInBase);
            PreparingOperationPriceChange(((Operation)bsCurrentOperation.Current).Good.ID, newPrice,
                ((Operation)bsCurrentOperation.Current).PriceOutNotEdit);
            // The clone keeps the previous PriceOut so that it can be restored if the order update
            // fails; only PriceOut is restored.
            var oldOper = (Operation)((Operation)bsCurrentOperation.Current).Clone();
            ((Operation)bsCurrentOperation.Current).PriceOut = newPrice;
            if (!Order.AddUpdatePosition((Order)bsOrders.Current, (Operation)bsCurrentOperation.Current, false))
            {
                ((Operation)bsCurrentOperation.Current).PriceOut = oldOper.PriceOut;
                tbSearch.Text = string.Empty;
                return;
            }

            ((Operation)bsCurrentOperation.Current).VatOut = methodsOperations.CalcVatOutSum(bsCurrentOperation);
            ((Operation)bsCurrentOperation.Current).GoodTotal = methodsOperations.CalcTotalWithDiscount(bsCurrentOperation);
            bsCurrentOperation.EndEdit();
            dgvOperation.Refresh();
            var operation = (Operation)bsCurrentOperation.Current;

            // The customer display shows the line name, then "quantity * price = total" with two
            // decimals, for example "2 * 150 = 300.00".
            DeviceDisplay.RequestDisplayClient($"{operation.DisplayName} {operation.AttributeValue}",
                $"{operation.Quantity} * {operation.PriceOut} = {operation.GoodTotal:F2}");
            CheckRow(null, false);
            ApplicationLog.Add(Lang.ПользовательИзменилЦенуНаДляТовара, newPrice,
                ((Operation)bsCurrentOperation.Current).DisplayName);
            tbSearch.Text = string.Empty;
            // The deferred receipt is saved with the updated list after the search box is cleared.
            DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);
        }

        /// <summary>
        /// Writes a separate price-change document, but only when PriceChangeOperation is on. It
        /// takes the next document number, fills an operations table with one price-change row, and
        /// saves it through Operations.NewOperation. oldPrice defaults to 0.
        /// </summary>
        private void PreparingOperationPriceChange(int goodId, decimal newPrice, decimal oldPrice = 0)
        {
            if (!CurrentSettings_v2.PriceChangeOperation)
            {
                return;
            }

            // This local opData hides the field, so the sale's data is reached through this.opData
            // for the object and the price group.
            var opData = new OperationData
            {
                CurrentDoc = Operations.MaxDocNumber(
                    0, (int)ValueKeysCommerce.TypeDocument.PriceChange),
                TypeOperation = (int)ValueKeysCommerce.TypeDocument.PriceChange,
                CurrentDocDate = DateTime.Now,
                Object = this.opData.Object
            };
            System.Data.DataTable dtOperations = null;
            new MethodsOperations().GetDataTableOperations(ref dtOperations);
            var operationPriceChange = new OperationPriceChange(goodId)
            {
                PriceGroupId = this.opData.PriceGroupID,
                OldPrice = oldPrice,
                NewPrice = newPrice
            };
            OperationPriceChange.Add(dtOperations, opData, operationPriceChange, "Изменено в фронте");
            Operations.NewOperation(dtOperations);
        }

        /// <summary>
        /// The search box text is used as the new price, and an empty box makes ChangePrice prompt
        /// for the value.
        /// </summary>
        private void btnChangePrice_Click(object sender, EventArgs e)
        {
            ChangePrice(tbSearch.Text);
        }
    }
}
