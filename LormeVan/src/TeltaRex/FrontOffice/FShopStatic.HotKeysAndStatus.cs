/*
 * Routes keyboard input on the front-office sales form to actions, and changes the status of the
 * currently loaded order. FShop_KeyDown works in stages. It first sets IsUseHotkey and builds the
 * exact modifier combination. Fixed bindings for that combination run next, and many of them
 * return at once. Keys that are not consumed are turned into a hotkey string and looked up as a
 * goods hotkey, then as a configured action hotkey. UpdateStatus covers the dark panel while
 * FChangeStatus is open, then either saves the order or updates its status, and finally refreshes
 * the order caption.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.TeltaRex;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.TeltaRex.Settings;
using LormeVan.Modules;
using LormeVan.Modules.FrontOffice;
using LormeVan.Modules.FrontOffice.Models;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using Message = LormeVan.UI.MessageFront;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        /// <summary>
        /// Handles key presses on the sales form. IsUseHotkey is set true on entry and set back to
        /// false on paths where the key ends up unused: a blocking FPanelBox form, a disabled main
        /// panel, or an unknown or unbound hotkey. Branches that break out of the fixed switches,
        /// or finish without returning, continue into the goods and action hotkey lookup below.
        /// </summary>
        private async void FShop_KeyDown(object sender, KeyEventArgs e)
        {
            // When any open form is named FPanelBox, the press is ignored completely. Neither the
            // fixed bindings nor the hotkey lookup run.
            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FPanelBox"))
            {
                IsUseHotkey = false;
            }
            else
            {
                IsUseHotkey = true;

                // Combines the pressed modifiers into one flags value. The branches below compare
                // it for equality, so Ctrl+Shift matches neither the Control branch nor the
                // Ctrl+Alt branch. It falls to the final else, as do Shift alone and no modifiers
                // at all.
                HotKeyModifiers key = ((e.Control) ? HotKeyModifiers.Control : HotKeyModifiers.None) 
                                      | ((e.Alt) ? HotKeyModifiers.Alt : HotKeyModifiers.None) 
                                      | ((e.Shift) ? HotKeyModifiers.Shift : HotKeyModifiers.None);

                if (key == HotKeyModifiers.Control)
                {
                    switch (e.KeyCode)
                    {
                        // With Ctrl held, these keys only leave the switch. They can then still
                        // match a configured hotkey further down.
                        case Keys.Select:
                        case Keys.Execute:
                        case Keys.Print:
                        case Keys.Snapshot:
                        case Keys.Insert:
                        case Keys.Help:
                        case Keys.Delete:
                            break;
                        case Keys.D0:
                            // Ctrl+0 steps back out of the current goods group. It only acts while
                            // the group panel is shown and the main layout is enabled, but it
                            // returns either way.
                            if (flpGoodsGroups.Visible && tlpMain.Enabled)
                            {
                                this.ReturnGroup();
                            }
                            return;
                        case Keys.D1:
                        case Keys.D2:
                        case Keys.D3:
                        case Keys.D4:
                        case Keys.D5:
                        case Keys.D6:
                        case Keys.D7:
                        case Keys.D8:
                        case Keys.D9:
                            if (flpGoodsGroups.Visible && tlpMain.Enabled)
                            {
                                // Gets the digit from the key name, for example "D3" becomes "3",
                                // which parses to 3.
                                if (!int.TryParse(e.KeyCode.ToString().Replace("D", ""), out var number))
                                    return;
                                // Ctrl+3 with only two group buttons returns without action.
                                // Otherwise the third child, at index 2, is clicked as a group
                                // button. Every child is cast to Button.
                                if (flpGoodsGroups.Controls.Count < number) return;
                                var button = (Button)flpGoodsGroups.Controls[number - 1];
                                this.btnGoodGroup_Click(button, null);
                            }

                            return;
                        case Keys.Left:
                        case Keys.Right:
                        case Keys.Up:
                        case Keys.Down:
                            // Ctrl+arrow moves the keyboard focus among goods buttons. The break
                            // still lets the same chord match a hotkey below.
                            ChangeFocusButtonGood(e.KeyCode);
                            break;
                        case Keys.Return:
                        {
                            // focusButtonGood is a nullable point. The control found at that point
                            // is clicked as a good, searched in the fast-search results when that
                            // panel is visible and in the goods panel otherwise. No focus, or no
                            // visible control at the point, means nothing happens.
                            if (focusButtonGood == null) return;
                            Control selectedControl;
                            if (fastPanelSearch != null && fastPanelSearch.Visible)
                            {
                                var flpSearchData = fastPanelSearch.Controls["flpSearchData"] as FlowLayoutPanel;

                                selectedControl = flpSearchData.GetChildAtPoint(focusButtonGood.Value, GetChildAtPointSkip.Invisible);
                            }
                            else
                            {
                                selectedControl = flpGoods.GetChildAtPoint(focusButtonGood.Value, GetChildAtPointSkip.Invisible);
                            }

                            if (selectedControl == null) return;
                            btnGood_Click(selectedControl, null);
                            return;
                        }
                        case Keys.Q:
                            // Ctrl+Q shows the receipt total on the customer display, formatted
                            // with two decimals.
                            DeviceDisplay.RequestDisplayClient($"Итого: {opData.TotalSum:F2}");

                            return;
                    }
                }
                else if (key == HotKeyModifiers.Alt)
                {
                    switch (e.KeyCode)
                    {
                        // Alt with the numpad plus or minus key changes the current line's
                        // quantity by one. Other Alt keys go on to the hotkey lookup.
                        case Keys.Add:
                            ChangeQuantity("+1");
                            return;
                        case Keys.Subtract:
                            ChangeQuantity("-1");
                            return;
                    }
                }
                else if (key == (HotKeyModifiers.Control | HotKeyModifiers.Alt | HotKeyModifiers.Shift))
                {
                    if (e.KeyCode == Keys.Q)
                    {
                        // Ctrl+Alt+Shift+Q needs the Поддержка role. After FGodMode closes,
                        // execution continues into the hotkey lookup below.
                        if (!CheckAccess(ERoleName.Поддержка))
                            return;
                        new FGodMode().ShowDialog(this);
                    }
                }
                else if (key == (HotKeyModifiers.Control | HotKeyModifiers.Alt))
                {
                    if (e.KeyCode == Keys.R)
                    {
                        if (!CheckAccess(ERoleName.Администратор))
                            return;
                        using (var fDictionaryLoyalityRules = new FDictionaryLoyalityRules())
                        {
                            fDictionaryLoyalityRules.ShowDialog(this);
                            // After the loyalty rules dialog closes, LoyaltySystem.GetAll is
                            // called so that the rules are read again.
                            LoyaltySystem.GetAll();
                        }
                    }
                    else if (e.KeyCode == Keys.T)
                    {
                        if (!CheckAccess(ERoleName.Администратор))
                            return;
                        using (var fDictionaryDevices = new FDictionaryDevices())
                        {
                            fDictionaryDevices.ShowDialog(this);
                            // After the device dictionary closes, PreparingAuthKeysForChZ runs
                            // again.
                            PreparingAuthKeysForChZ();
                        }
                    }
                    else if (e.KeyCode == Keys.S)
                    {
                        if (!CheckAccess(ERoleName.Поддержка))
                            return;

                        Message.Show(Lang.ВниманиеНеВсеНастройкиМогутБытьПримененыБезПерезапускаФронта, "", "", "Понятно");
                        if (Front.IsEditInterface)
                        {
                            // Removing the handler before adding it keeps
                            // CurrentSettings_v2_ApplySettings subscribed once, even if this
                            // shortcut has been used before.
                            CurrentSettings_v2.ApplySettings -=
                                new CurrentSettings_v2.CommonEventHandler(CurrentSettings_v2_ApplySettings);
                            CurrentSettings_v2.ApplySettings +=
                                new CurrentSettings_v2.CommonEventHandler(CurrentSettings_v2_ApplySettings);
                        }

                        using (FOptions fOptions = new FOptions(Front.IsEditInterface))
                        {
                            // On any result other than OK the method returns here. This is before
                            // the handler is removed and before ChangeInterface runs.
                            if (fOptions.ShowDialog(this) != DialogResult.OK) return;
                            if (Front.IsEditInterface)
                            {
                                // After OK the handler is detached and ChangeInterface applies the
                                // new settings to the form.
                                CurrentSettings_v2.ApplySettings -=
                                    new CurrentSettings_v2.CommonEventHandler(CurrentSettings_v2_ApplySettings);
                            }

                            ChangeInterface();
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.L)
                    {
                        // Ctrl+Alt+L opens the log viewer without a role check, unlike the other
                        // Ctrl+Alt dialogs.
                        using (FLogViewer fLogViewer = new FLogViewer())
                        {
                            fLogViewer.ShowDialog(this);
                        }
                    }
                    else if (e.KeyCode == Keys.Q)
                    {
                        if (!CheckAccess(ERoleName.Поддержка))
                            return;
                        using (FSendHelp fSendHelp = new FSendHelp())
                        {
                            fSendHelp.ShowDialog(this);
                        }
                    }
                }
                else
                {
                    switch (e.KeyCode)
                    {
                        // This branch covers every modifier combination not matched above. Enter,
                        // the arrows and PageUp/PageDown always return from it, so they never
                        // reach the hotkey lookup. Other keys fall through.
                        case Keys.Return:
                        {
                            // When FastSearchGoodFront is 2 or 4, Enter picks the selected row of
                            // the search grid. Handled is set only when a row is actually picked.
                            if (CurrentSettings_v2.FastSearchGoodFront == 2 ||
                                CurrentSettings_v2.FastSearchGoodFront == 4)
                            {
                                if (fastPanelSearch != null)
                                {
                                    var dgvSearchData = fastPanelSearch.Controls["dgvSearchData"] as DataGridView;
                                    if (dgvSearchData.Visible && dgvSearchData.SelectedRows.Count > 0)
                                    {
                                        e.Handled = true;
                                        LbSearchData_Click(dgvSearchData, null);
                                    }
                                }
                            }
                        }
                            return;
                        case Keys.Up:
                        {
                            // While the search panel is visible in those modes, Up moves the
                            // grid's binding source. It returns even when the grid itself is
                            // hidden, so the receipt lines do not move. Otherwise Up moves to the
                            // previous receipt line, but only while the left panel is enabled.
                            if (CurrentSettings_v2.FastSearchGoodFront == 2 ||
                                CurrentSettings_v2.FastSearchGoodFront == 4)
                            {
                                if (fastPanelSearch != null && fastPanelSearch.Visible)
                                {
                                    var dgvSearchData = fastPanelSearch.Controls["dgvSearchData"] as DataGridView;
                                    if (dgvSearchData.Visible)
                                    {
                                        e.Handled = true;
                                        ((BindingSource)dgvSearchData.DataSource).MovePrevious();
                                    }

                                    return;
                                }
                            }
                            if (tlpLeftPanel.Enabled)
                                bsCurrentOperation.MovePrevious();
                            return;
                        }
                        case Keys.Down:
                        {
                            if (CurrentSettings_v2.FastSearchGoodFront == 2 ||
                                CurrentSettings_v2.FastSearchGoodFront == 4)
                            {
                                if (fastPanelSearch != null && fastPanelSearch.Visible)
                                {
                                    var dgvSearchData = fastPanelSearch.Controls["dgvSearchData"] as DataGridView;
                                    if (dgvSearchData.Visible)
                                    {
                                        e.Handled = true;
                                        // When no row is selected yet, the first Down selects row
                                        // 0 instead of moving. That way the first result can be
                                        // chosen before stepping.
                                        if (dgvSearchData.SelectedRows.Count > 0)
                                        {
                                            ((BindingSource)dgvSearchData.DataSource).MoveNext();
                                        }
                                        else if(dgvSearchData.Rows.Count > 0)
                                        {
                                            dgvSearchData.Rows[0].Selected = true;
                                        }
                                    }

                                    return;
                                }
                            }
                            
                            if (tlpLeftPanel.Enabled)
                                bsCurrentOperation.MoveNext();
                            return;
                        }

                        
                        case Keys.PageUp:
                            // PageUp and PageDown jump to the first and last receipt line while
                            // the left panel is enabled.
                            if (tlpLeftPanel.Enabled) bsCurrentOperation.MoveFirst();
                            return;
                        case Keys.PageDown:
                            if (tlpLeftPanel.Enabled) bsCurrentOperation.MoveLast();
                            return;
                    }
                }

                // Turns the key and modifiers into the string form stored for hotkeys. A goods
                // hotkey is checked first, so it takes precedence over an action hotkey bound to
                // the same string.
                var hotKey = HotKeyConverter.Keys2String(e.KeyCode, key);
                var good = GoodHotKeyHelper.FindGoodByHotKey(hotKey);
                if (good != null)
                {
                    // A goods hotkey pressed while the main layout is disabled is treated as
                    // unused and does nothing.
                    if (!tlpMain.Enabled)
                    {
                        this.IsUseHotkey = false;
                        return;
                    }

                    // The good travels in the Tag of a new Control passed as the sender, as if a
                    // good button had been clicked.
                    btnGood_Click(new Control() {Tag = good}, null);
                    e.Handled = true;
                    return;
                }

                // A string that matches neither a good nor an action leaves the key unused.
                var hotKeyItem = HotKeysManager.FindByValue(hotKey);
                if (hotKeyItem == null)
                {
                    this.IsUseHotkey = false;
                    return;
                }

                // The search box text is captured once. The discount, price and quantity actions
                // use it as their input value.
                string searchText = tbSearch.Text;

                switch (hotKeyItem.Action)
                {
                    case "Discount":
                        Discount(tbSearch.Text);
                        break;
                    case "DiscountReceipt":
                    {
                        // With an empty search box, a numeric entry dialog asks for the value.
                        // Cancelling clears the search box and applies nothing.
                        if (string.IsNullOrWhiteSpace(searchText))
                        {
                            using FCheckPrice fOperation = new FCheckPrice(ETypeEnterValue.Numeric,
                                true, "");
                            if (fOperation.ShowDialog() != DialogResult.OK)
                            {
                                tbSearch.Text = string.Empty;
                                break;
                            }

                            searchText = fOperation.NewValueSpecial;
                        }

                        // The receipt discount is applied from either the typed text or the dialog
                        // value. The search box is then cleared and the key is counted as unused.
                        DiscountReceipt(searchText, true);
                        tbSearch.Text = string.Empty;
                        this.IsUseHotkey = false;
                        break;
                    }
                    case "ChangePrice":
                        ChangePrice(tbSearch.Text);
                        break;
                    case "ChangeQuantity":
                    {
                        // With an empty search box, the quantity dialog opens for the good on the
                        // current receipt line, or with no good when there is no current line.
                        if (string.IsNullOrWhiteSpace(searchText))
                        {
                            using FCheckPrice fOperation =
                                new FCheckPrice(ETypeEnterValue.Quantity, true, "", ((Operation)bsCurrentOperation.Current)?.Good);
                            if (fOperation.ShowDialog() != DialogResult.OK)
                                break;
                            decimal fOperationResult = fOperation.NewValue;
                            // decimal.ToString uses the current culture, so 1.5 can become "1,5".
                            // ChangeQuantity then receives that culture-formatted text.
                            searchText = fOperationResult.ToString();
                        }

                        ChangeQuantity(searchText);
                        break;
                    }
                    case "ClearOperation":
                        ActionClearOperation();
                        break;
                    case "GetCatchReceipt":
                        GetCatchReceipt();
                        break;
                    case "NotFiscalPrint":
                    {
                        // Non-fiscal printing runs only when the NotFiscalPrint option is on and
                        // the payment buttons are enabled. It opens the pay panel with type 1 and
                        // the non-fiscal flag set.
                        if (!Configuration_v2.GetBool("NotFiscalPrint")) break;
                        if (!tlpPaymentType.Enabled) break;
                        OpenPayPanel_v2(1, true);
                        break;
                    }
                    case "OpenFavourites":
                        OpenFavourites();
                        break;
                    case "OpenDrawer":
                        ActionOpenDrawer();
                        break;
                    case "OpenImage":
                        ActionOpenImage();
                        break;
                    case "OpenDeviceManager":
                        if (Front.CheckAccessClient(this, "AccessDeviceManager")) OpenDeviceManager_v2();
                        break;
                    case "OpenDocuments":
                        OpenDocuments("");
                        break;
                    case "SelectObject":
                        SelectObject();
                        break;
                    case "OpenNote":
                        OpenNote();
                        break;
                    case "SelectPartner":
                        btnSelectPartner_Click(null, null);
                        break;
                    case "TerminalReportZ":
                        // The terminal reconciliation needs AccessReportZ and a confirmation
                        // before it is awaited.
                        if (!Front.CheckAccessClient(this, "AccessReportZ")) break;
                        if (!Message.ShowBool(
                                Lang.ВыДействительноХотитеВыполнитьСверкуПоТерминалу,
                                "", "Сверка итогов")) break;
                        await ActionTerminalReportZAsync();
                        break;
                    case "ChangeUser":
                        // The hotkey action name is written to the application log before the user
                        // is changed.
                        ApplicationLog.AddRecord(
                            AppLogs.MessageLog(string.Format(Lang.СочетаниеКлавишДля, hotKeyItem.Action),
                                ELogStatus.Information), ELogStatus.Information, "TeltaRex Commerce");
                        ChangeUser();
                        break;
                    case "GetScaleWeight":
                        ScaleWeightButton();
                        break;
                    case "ReportX":
                        if (!Front.CheckAccessClient(this, "AccessReportX")) break;
                        ActionReportXAsync();
                        break;
                    case "ReportZ":
                    {
                        // Stores the current receipt as deferred before any checks. The
                        // deferred-receipt check below then includes it.
                        DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);

                        // With CheckDeferReceipts at 2 or 3, existing deferred receipts require a
                        // confirmation before the shift closes.
                        if (CurrentSettings_v2.CheckDeferReceipts == 2 ||
                            CurrentSettings_v2.CheckDeferReceipts == 3)
                        {
                            if (DeferReceipt.HasDeferReceipts() &&
                                !Message.ShowBool(
                                    Lang.ЕстьОтложенныеЧекиЖелаетеПродолжить, "", "Продолжить"))
                                break;
                        }

                        // When TerminalZPrint is on and at least one card or SBP terminal is
                        // active, a terminal reconciliation must succeed first. A false result
                        // from ActionTerminalReportZAsync stops the shift closing.
                        if (CurrentSettings_v2.TerminalZPrint &&
                            (PosService.ActiveCardTerminals().Concat(PosService.ActiveSbpTerminals()))
                            .ToList().Any())
                        {
                            if (!Front.CheckAccessClient(this, "AccessReportZ")) break;
                            if (!Message.ShowBool(
                                    Lang.ВыДействительноХотитеВыполнитьСверкуПоТерминалу,
                                    "", "Сверка итогов")) break;
                            if (!await ActionTerminalReportZAsync()) break;
                        }

                        // The access check runs again here because the terminal branch is skipped
                        // when no terminals are active. ShowProof is used for the final
                        // confirmation instead of ShowBool.
                        if (!Front.CheckAccessClient(this, "AccessReportZ")) break;
                        if (!Message.ShowProof(
                                Lang.БудетВыполненоЗакрытиеСменыПоКассовомуАппаратуЖелаетеПродолжить,
                                "", "Закрыть смену")) break;

                        ActionReportZAsync();
                        break;
                    }
                    case "CloseShop":
                        // The close is logged with the hotkey action name before the form is
                        // closed.
                        ApplicationLog.AddRecord(
                            AppLogs.MessageLog(string.Format(Lang.СочетаниеКлавишДля, hotKeyItem.Action),
                                ELogStatus.Information), ELogStatus.Information, "TeltaRex Commerce");
                        Close();
                        break;
                    case "RefundClient":
                        RefundClient();
                        break;
                    case "OpenAndNewDeferReceipt":
                        OpenDeferReceipts_v2();
                        break;
                    case "ViewPriceRules":
                        // Price rules are not shown while isOpenOrders is set.
                        if (isOpenOrders)
                            break;
                        ViewLoyalitySystem();
                        break;
                    case "ChangeGoodName":
                        ChangeGoodName();
                        break;
                    case "RefreshData":
                        RefreshDataAsync();
                        break;
                    case "CashPay":
                        // Each payment hotkey works only while the payment buttons are enabled.
                        // Cash passes 1 and card passes 3, while BonusesPay and MultiPay both pass
                        // 0.
                        if (tlpPaymentType.Enabled) OpenPayPanel_v2(1, false);
                        break;
                    case "CreditCartPay":
                        if (tlpPaymentType.Enabled) OpenPayPanel_v2(3, false);
                        break;
                    case "BonusesPay":
                        if (tlpPaymentType.Enabled) OpenPayPanel_v2(0, false);
                        break;
                    case "MultiPay":
                        if (tlpPaymentType.Enabled) OpenPayPanel_v2(0, false);
                        break;
                    case "DeletePosition":
                        DeletePosition();
                        break;
                    case "OpenDictionaryGoods":
                        if (tlpLeftPanel.Enabled) OpenDictionaryGoods_v2("", false, "", true);
                        break;
                    case "OpenBottle":
                    {
                        // The bottle dialog runs only when the OpenBottle option is on. A barcode
                        // delivery scope is opened for it and disposed before the dialog itself.
                        if (!Configuration_v2.GetBool("OpenBottle")) break;

                        using (FOpenBottle openBottle = new FOpenBottle(opData))
                        using (LormeVan.DeviceManager.BarcodeInput_v2.BarcodeInput_v2.EnterDeliveryScope(openBottle))
                            openBottle.ShowDialog(this);
                        break;
                    }
                    case "LoadScale":
                        LoadScaleAsync();
                        break;
                    case "ShutdownPC":
                        ShutdownPC();
                        break;
                    case "OpenAdvPanel":
                        OpenAdvPanel();
                        break;
                    case "OpenInformation":
                        OpenInformation();
                        break;
                    case "ChangeMeasureQuantity":
                        ChangeMeasureQuantity();
                        break;
                    default:
                        // Any action name not listed here leaves the key marked unused.
                        this.IsUseHotkey = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Lets the user pick a new status for the current order in FChangeStatus while the dark
        /// panel covers the form. It first awaits CheckFastPrint and stops when no order is loaded.
        /// </summary>
        private async void UpdateStatus(object sender, EventArgs e)
        {
            await CheckFastPrint(null, default);
            if (opData.Order == null) return;
            GetDarkPanel();
            using (FChangeStatus f = new FChangeStatus(opData))
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    HideDarkPanel();
                    return;
                }

                switch (f.eOrderStatus)
                {
                    // Done opens the order splitting flow. After that the caption is refreshed.
                    case EOrderStatus.Done:
                        OpenSplittingOrder();
                        break;
                    
                    case EOrderStatus.New:
                        if (opData.Order == null) return;
                        // An ID of 0 marks an order that has not been saved yet. It gets the
                        // creation time and the New status before AddOrder inserts it.
                        if (opData.Order.ID == 0)
                        {
                            opData.Order.CreatedDateTime = DateTime.Now;
                            opData.Order.Status = (int)EOrderStatus.New;
                            // If saving fails, the status is set back to 1, an error is shown, and
                            // the method hides the dark panel and returns.
                            if (!opData.Order.AddOrder())
                            {
                                opData.Order.Status = 1;
                                Message.Show(Lang.НеУдалосьОбновитьСостояние, "", "", "Понятно");
                                HideDarkPanel();
                                return;
                            }

                            // Once the new order is saved, the table's controller is switched on
                            // through this.devices.
                            ControllerService.OnOff(opData.Order.Table.Code, true, this.devices);
                        }
                        else
                        {
                            // An already saved order is updated with status 5 instead. Its table
                            // controller is then switched off and the order list is refreshed by
                            // re-running the status filter. This path returns before the caption
                            // is rebuilt.
                            if (!opData.Order.UpdateStatusOrder(5))
                            {
                                Message.Show(Lang.НеУдалосьОбновитьСостояние, "", "", "Понятно");
                                HideDarkPanel();
                                return;
                            }

                            ControllerService.OnOff(opData.Order.Table.Code, false, this.devices);

                            HideDarkPanel();
                            btnOrdersStatusFilter_Click(null, null);
                            return;
                        }

                        break;

                    default:
                        break;
                }
            }

            // Unless FrontMode is 4, the caption is rebuilt. A table ID of 0 selects the format
            // with the partner and address, and any other table, or none, selects the format with
            // the table name.
            if (CurrentSettings_v2.FrontMode != 4)
                lblDocInfo.Text = opData.Order != null && opData.Order?.Table?.ID == 0
                    ? string.Format(Lang.ЗаказАдрес,
                        opData.Order.DocNumber, opData.Order.StatusName,
                        opData.Order.Partner.DisplayName, opData.Order.Address)
                    : string.Format(Lang.ИнформацияОЗаказеВРесторане,
                        opData.Order?.DocNumber, opData.Order?.StatusName,
                        opData.Order?.Partner?.DisplayName, opData.Order?.Table?.DisplayName);

            // Removes the dark panel after the Done path, the new-order path, or any other status
            // choice.
            HideDarkPanel();
        }
    }
}
