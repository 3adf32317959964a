/*
 * Holds the shop front form's timer, refresh and UI event handlers. The tMain tick drives most of
 * it: it counts ticks in autoRefreshInterval, handles idle log-off or price refresh, updates the
 * clock, and queues the fiscal-printer, date and cash-drawer checks through _taskManager before
 * polling the barcode scanner and the scale. Directory reload runs on the thread pool in
 * RefreshDataAsync and hands the button rebuild back to the UI thread with Invoke; both rebuild
 * methods dispose the current good buttons and beer taps before creating new ones. Closing goes
 * through FormClosing, which holds the first close, asks for confirmation and then closes again
 * with IsDialogResultCloseForm set. The other handlers keep labels, focus and keyboard input in
 * step with opData.
 */
using Newtonsoft.Json;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Modules.FrontOffice;
using LormeVan.Modules.FrontOffice.Models;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using LormeVan.UI.DialogForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Linq;

// ReSharper disable CheckNamespace
namespace LormeVan.TeltaRex.FrontOffice;

//FShopStatic
public partial class FShopStatic : TeltaRexFormFront
{
    #region Events

    /// <summary>
    /// Periodic handler. The idle branch runs only after more than 60000 ms without input and while
    /// isIdleStart is set. Auto log-off is checked first and ends the tick, so the price refresh
    /// and every later step wait for the next tick.
    /// </summary>
    private void tMain_Tick(object sender, EventArgs e)
    {
        // Counts every tick, idle or not. It is reset only when the price refresh fires, so time
        // spent before going idle also counts toward the interval.
        autoRefreshInterval++;
        //Блокировка по таймауту
        if (IdleMilliseconds > 60000 && isIdleStart)
        {
            if (CurrentSettings_v2.AutoLogOff == 1)
            {
                ApplicationLog.AddRecord(Lang.АвтоматическийВыходПользователяПриБездействии, ELogStatus.Information);
                // Clearing isIdleStart stops the idle branch from firing again on the next tick
                // until the flag is set again.
                isIdleStart = false;

                // An open order view is left through its own click handler before the user
                // changes, so its usual back-to-orders steps run first.
                if (btnBackToOrders.Visible)
                {
                    btnBackToOrders_Click(null, null);
                }

                ChangeUser();
                return;
            }

            // The interval setting is multiplied by 60 and compared with the tick counter. With
            // AutoRefreshPricesInterval = 10, the refresh fires once the counter reaches 600 and
            // the user has been idle for over a minute.
            if (CurrentSettings_v2.AutoRefreshPrices == 2 && autoRefreshInterval >= CurrentSettings_v2.AutoRefreshPricesInterval * 60)
            {
                // Both the counter and the idle flag are reset, so each idle period triggers at
                // most one refresh.
                autoRefreshInterval = 0;
                isIdleStart = false;
                AutoRefreshPrices();
            }
        }

        //Обновление времени на форме
        opData.CommonDateTime = DateTime.Now;
        // Two-digit day, month and year with a 24-hour time; seconds are not shown.
        lblTime.Text = opData.CommonDateTime.ToString("dd.MM.yy HH:mm");
        // The fiscal-printer check is requested on every tick and run by the task manager under
        // the name "CheckFPAsync".
        _taskManager.RequestRun(new TaskDefinition("CheckFPAsync" , () => CheckFPAsync()));

        //Проверка неправильной даты на ФР ККМ если не получилось при старте
        if (isLastStartAccepted)
        {
            // The printer date check is requested only while isLastStartAccepted is set.
            _taskManager.RequestRun(new TaskDefinition("CheckDateTimeFPAsync", () => CheckDateTimeFPAsync()));
        }

        _taskManager.RequestRun(new TaskDefinition("CheckDrawer", () => CheckDrawer(), false, false));

        //Обновление информационного поля с играми
        if (CurrentSettings_v2.FrontMode == 4 && dgvOperation.Visible)
        {
            // In front mode 4, with the operation grid visible, the label shows the current
            // order's table, partner and game time. It is empty when there is no order.
            lblDocInfo.Text = opData.Order == null ? string.Empty : string.Format(Lang.ИграВремяИгры, opData.Order.Table.DisplayName, opData.Order.Partner.DisplayName, opData.Order.GameTime);
        }

        // The null-conditional call skips the check when no scanner instance exists.
        BarcodeScanner.Work?.CheckConnection();
        AutoRefreshWeight();
    }

    /// <summary>
    /// Works in two states. While tlpMain is enabled, it polls the drawer and shows a message if
    /// the drawer is open. While tlpMain is disabled, it polls again only if the last poll found
    /// the drawer open, and closes the message once the drawer reads closed.
    /// </summary>
    private void CheckDrawer()
    {
        if (!CurrentSettings_v2.IsCheckDrawerOpen)
        {
            return;
        }

        // Skips the check while another form, such as a dialog, is active.
        if (ActiveForm != this)
        {
            return;
        }

        if (tlpMain.Enabled)
        {
            isOpenDrawer = PrinterService.CheckDrawerOpen();
            if (isOpenDrawer)
            {
                MessageFront.ShowInfo("Открыт денежный ящик. Закройте для продолжения работы.", opData);
            }
        }
        else
        {
            // isOpenDrawer remembers the previous poll, so a disabled panel with no drawer open is
            // left alone.
            if (isOpenDrawer)
            {
                isOpenDrawer = PrinterService.CheckDrawerOpen();
                if (isOpenDrawer)
                    return;
                MessageFront.CloseInfo(opData);
            }
        }
    }

    ///<summary>
    ///Отображение заголовка с информацией о состоянии ФР в трее формы
    ///</summary>
    private async Task CheckFPAsync()
    {
        // Shows a wait message, runs the printer check off the UI thread, and then chooses what to
        // show. Any reply text other than the wait text wins. Otherwise FCheckFP opens only when
        // the check failed and returned printer info.
        if (!CurrentSettings_v2.CheckFP)
            return;

        // The wait text is kept so the reply can be compared with it after CheckFP has had a
        // chance to overwrite data.Response.
        var waitMessage = Lang.ПроверкаФискальногоРегистратораПожалуйстаПодождите;
        DataTemplate data = new DataTemplate
        {
            opData = opData,
            Response = waitMessage
        };

        MessageFront.ShowInfo(data.Response, opData);

        bool responseResult = true;
        FiscalPrintInfo fpInfo = null;

        try
        {
            // An out parameter cannot leave the lambda, so the result and fpInfo come back as a
            // tuple. ConfigureAwait(true) resumes on the UI thread, which the dialogs below need.
            var t = await Task.Run(() => (PrinterService.CheckFP(data, out var fpInfoTask), fpInfoTask)).ConfigureAwait(true);
            responseResult = t.Item1;
            fpInfo = t.Item2;
        }
        finally
        {
            // The info message closes even when CheckFP throws. The exception still propagates to
            // the caller.
            MessageFront.CloseInfo(opData);
        }

        // A non-empty reply that differs from the wait text is shown as is, and the FCheckFP
        // dialog is not opened.
        if (!string.IsNullOrEmpty(data.Response) && !string.Equals(data.Response, waitMessage, StringComparison.Ordinal))
        {
            MessageFront.Show(data.Response, "", "", "Понятно");
            return;
        }

        if (responseResult || fpInfo == null)
        {
            return;
        }

        using FCheckFP fCheckFP = new FCheckFP(fpInfo);
        fCheckFP.ShowDialog(this);
    }

    /// <summary>
    /// Works only in front mode 1 with weight refresh enabled. The label is rewritten only when the
    /// scale reading differs from opData.WeightDisplay; a reading of 1.25 displays as "1.250" with
    /// the current culture's separator.
    /// </summary>
    private void AutoRefreshWeight()
    {
        if (CurrentSettings_v2.FrontMode != 1)
        {
            return;
        }
        if (!CurrentSettings_v2.IsRefreshWeight)
        {
            return;
        }

        lblWeight.Visible = true;
        decimal weight = ScaleService.GetWeight();

        if (opData.WeightDisplay == weight)
        {
            return;
        }

        opData.SetWeightDisplay(weight);
        lblWeight.Text = $"{weight:F3}";
    }

    private void TlpMain_Paint(object sender, PaintEventArgs e)
    {
        // The flag is cleared before the message is shown, so the warning appears once and not on
        // every repaint.
        if (IsRemoveGood)
        {
            IsRemoveGood = false;
            MessageFront.Show(Lang.НеВсеТоварыИзОтложенногоЧекаБылиНайденыВБазеВозможноТоварыБылиУдалены, "", "", "Понятно");
        }
    }

    //tbSearch_KeyPress
    private void tbSearch_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Filtering applies only when the search text already starts with "=". Because KeyPress
        // sees the text before the key is added, the "=" itself is typed freely. Other text passes
        // every key through.
        if (string.IsNullOrWhiteSpace((sender as TextBox)?.Text) || (!(sender as TextBox)?.Text.Substring(0, 1).Contains("=") ?? false))
            return;

        if (e.KeyChar == '.' || e.KeyChar == ',')
        {
            // Both '.' and ',' become the first character of the culture's decimal separator. The
            // key is then rejected if the text already contains one, so "=1,5" cannot take a
            // second separator.
            e.KeyChar = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            e.Handled = ((sender as TextBox)?.Text.Contains(e.KeyChar)) ?? false;
        }
        else
        {
            // Digits and control keys such as Backspace pass; letters and other symbols are
            // rejected.
            e.Handled = (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar));
        }
    }

    ///<summary>
    /// Выравнивание верхних кнопок в зависимости от размера
    /// </summary>
    private void AreaTopButtons()
    {
        // A ServicePrintRestaurant value of 2 hides and disables the kitchen print button. A
        // missing key reads as -1 and leaves the button shown.
        btnKitchenPrint.Visible = Configuration_v2.GetInt("ServicePrintRestaurant", -1) != 2;
        btnKitchenPrint.Enabled = Configuration_v2.GetInt("ServicePrintRestaurant", -1) != 2;
        //Автоматическое сжатие кнопок на панели для размещения на экране
        int countButtons = flpTopButtons.Controls.OfType<ButtonNotFocus>().Where(v => v.Enabled && v.Visible).Count();
        int dateWidth = pDate.Visible ? pDate.Width : 0;
        // With ButtonGoodWidth = 100, six counted buttons and a 150-pixel date panel, the row
        // needs 750 pixels. A narrower panel shrinks the buttons to icon width.
        if (flpTopButtons.Width < countButtons * ButtonGoodWidth + dateWidth)
        {
            btnPreviousOrder.Width = ButtonGroupHeight;
            btnNextOrder.Width = ButtonGroupHeight;
            btnRefreshOrders.Width = ButtonGroupHeight;
            if (flpTopButtons.Width < countButtons * ButtonGoodWidth + dateWidth)
            {
                foreach (Control cnt in flpTopButtons.Controls)
                {
                    if (cnt is not ButtonNotFocus)
                    {
                        continue;
                    }

                    // The caption is saved in Tag only the first time, so a later pass cannot
                    // overwrite it with the empty text set below.
                    cnt.Tag = cnt.Tag == null ? cnt.Text : cnt.Tag;
                    cnt.Text = string.Empty;
                    cnt.Width = ButtonGroupHeight;
                }
            }
        }
        else
        {
            // The three navigation buttons widen only when there is room for three more full-width
            // buttons. With the numbers above, that needs 1050 pixels.
            if (flpTopButtons.Width >= (countButtons + 3) * ButtonGoodWidth + dateWidth)
            {
                btnPreviousOrder.Width = ButtonGoodWidth;
                btnNextOrder.Width = ButtonGoodWidth;
                btnRefreshOrders.Width = ButtonGoodWidth;
            }
            foreach (Control cnt in flpTopButtons.Controls)
            {
                // Disabled buttons are skipped, so they keep whatever width and text they had.
                if (cnt is not ButtonNotFocus || !cnt.Enabled)
                {
                    continue;
                }

                // Restores the caption saved in Tag when the buttons were compressed.
                cnt.Text = cnt.Tag == null ? cnt.Text : cnt.Tag.ToString();
                cnt.Width = ButtonGoodWidth;
            }
        }
    }

    private void FShopStatic_FormClosed(object sender, FormClosedEventArgs e)
    {
        if (fDisplayClient != null && CurrentSettings_v2.SecondMonitor)
        {
            fDisplayClient.Close();
        }
        // Cancels any QR payment still waiting on ctsPayQR.
        ctsPayQR?.Cancel(true);
        ApplicationLog.AddRecord(AppLogs.MessageLog(Lang.ПользовательВышелИзФронта, ELogStatus.Information, false), ELogStatus.Information);
    }

    //FShopStatic_FormClosing
    private async void FShopStatic_FormClosing(object sender, FormClosingEventArgs e)
    {
        // A close caused by a wrong date skips the exit ban and every confirmation.
        if (isCloseByWrongDate)
            return;

        var notClose = Configuration_v2.GetInt("NotClose", -1);
        // Start module 1 combined with NotClose = 1 forbids leaving the program for this user.
        if (CurrentSettings_v2.StartModule == 1 && notClose == 1)
        {
            MessageFront.Show(Lang.ЗапрещёнВыходИзПрограммыДляВашегоПользователя, "", "", "Понятно");
            e.Cancel = true;
            return;
        }

        if (!IsDialogResultCloseForm)
        {
            // async void: e.Cancel is read when the handler first awaits. Everything after this
            // await runs after the close decision has already been made, so the close is held here
            // and started again once the user confirms.
            e.Cancel = true;
            // Fast printing and deferring the current receipt happen before any question is asked.
            await CheckFastPrint(null, EPrintingReason.None);
            DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);

            // ReSharper disable once PossibleNullReferenceException
            if (CurrentSettings_v2.CheckDeferReceipts == 1 || CurrentSettings_v2.CheckDeferReceipts == 3)
            {
                // Deferred receipts are checked only for CheckDeferReceipts values 1 and 3.
                if (DeferReceipt.HasDeferReceipts() && !MessageFront.ShowBool(Lang.ЕстьОтложенныеЧекиЖелаетеПродолжить, "", "Продолжить", "", "Отмена"))
                {
                    e.Cancel = true;
                    return;
                }
            }

            if (MessageFront.ShowProof(Lang.ВыДействительноХотитеЗакрытьФронт, "", "Закрыть", "", "Отмена"))
            {
                Front.IsEditInterface = false;
                // With IsDialogResultCloseForm set, the Close call below passes straight through
                // this handler on re-entry.
                IsDialogResultCloseForm = true;
                isStopTask = true;
                //Убираем клиентский дисплей
                deviceDisplay.CancelRequestDisplayClient();

                //Загрузка ЭД  по РВ кеги
                if (CurrentSettings_v2.IsSendCloseBeerTapChZ)
                {
                    ChZMethods chzMethods = new ChZMethods();
                    // The tap-connection document is sent only when ChZMethods reports a token.
                    if (chzMethods.isToken)
                    {
                        MessageFront.ShowInfo("Попытка отправки документа [Постановка на кран] из фронта", opData);
                        AppLogs.MessageLog("Попытка отправки документа [Постановка на кран] из фронта");
                        chzMethods.SendDocTapConnect(opData.Object);
                        MessageFront.CloseInfo(opData);
                    }
                }

                // NotClose = 2 exits the whole application. Any other value sets isNeedToReopen
                // and closes only this form.
                if (notClose == 2)
                    Application.Exit();
                else
                {
                    isNeedToReopen = true;
                    Close();
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
    }

    //dgvOperation_MouseClick
    private void dgvOperation_MouseClick(object sender, MouseEventArgs e)
    {
        tbSearch.Focus();
    }

    //btnChangeUser_Click
    private void btnChangeUser_Click(object sender, EventArgs e)
    {
        ChangeUser();
    }

    //opData_ChangeRestSum
    private void OpData_ChangeRestSum(object sender, OperationEventArgs e)
    {
        // Sum events may arrive off the UI thread. BeginInvoke posts the update without waiting,
        // and the format gives two decimals, so 12.5 shows as "12.50".
        if (lblRest.InvokeRequired)
        {
            lblRest.BeginInvoke(new Action(() =>
            {
                lblRest.Text = $"{e.Sum:0.00}";
            }));
        }
        else
        {
            lblRest.Text = $"{e.Sum:0.00}";
        }
    }

    //opData_ChangeTotalSum
    private void OpData_ChangeTotalSum(object sender, OperationEventArgs e)
    {
        if (lblTotal.InvokeRequired)
        {
            lblTotal.BeginInvoke(new Action(() =>
            {
                lblTotal.Text = $"{e.Sum:0.00}";
            }));
        }
        else
        {
            lblTotal.Text = $"{e.Sum:0.00}";
        }
    }

    //devices_ChangeResponse
    private void Devices_ChangeResponse(object sender, DevicesEventArgs e)
    {
        // Only response code 2 is a yes/no question. The user's answer is written back into
        // e.IsResult for the code that raised the event.
        if (e.ResponseCode == 2)
        {
            e.IsResult = MessageFront.ShowBool(e.Response, "", Lang.Да, "", Lang.Нет);
        }
    }

    //TotalInfo_Click
    private void TotalInfo_Click(object sender, EventArgs e)
    {
        // Shows the order total with two decimals on the customer display.
        DeviceDisplay.RequestDisplayClient(Lang.Итого + $": {opData.TotalSum:F2}");
    }

    /// <summary>
    /// Runs RefreshData on the thread pool. Because this is started from the UI thread, the finally
    /// block resumes there to close any message and refocus the search box, even if the refresh
    /// throws.
    /// </summary>
    private async void RefreshDataAsync()
    {
        try
        {
            await Task.Run(() => RefreshData());
        }
        finally
        {
            MessageFront.CloseInfo(opData);
            tbSearch.Focus();
        }
    }

    private void RefreshData()
    {
        // No reload happens while the price rules view is visible.
        if (IsVisiblePriceRules)
            return;

        MessageFront.ShowInfo(AppLogs.MessageLog(Lang.ПожалуйстаЖдитеВыполняетсяОбновлениеСправочников), opData);
        // Stock quantities are read first because LoadGoods takes the store that this call fills.
        opData.store = GoodStore.GetQuantities(opData.Object.ID);
        TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);

        Set.GetAll(opData.Object.ID);
        LoadAutoCompleteSource();
        bsMenuPostions.DataSource = MenuTemplate.GetPositions(CurrentSettings_v2.MenuTemplate);
        DictionaryGroups.GetAll(ref goodsGroups, CurrentSettings_v2.MenuTemplate);
        if (goodsGroups.Count > 0)
        {
            foreach (DictionaryGroups @group in goodsGroups)
            {
                // Applies a saved sort position to each group whose ID, as a string, matches a
                // ListValue.Value. Groups without a match keep their current position.
                ListValue match = bsSortGroups.List.OfType<ListValue>().ToList().Find(f => f.Value == @group.ID.ToString());
                if (match != null)
                {
                    @group.Position = ConvertString.ToInt(match.ValueAdv);
                }
            }
        }

        if (btnBeerTap.Visible)
        {
            BeerTap.GetAll();
        }

        MessageFront.CloseInfo(opData);

        // Only visual styles 0 and 4 offer to rebuild the good buttons.
        if (CurrentSettings_v2.VisualStyleFront != 4 && CurrentSettings_v2.VisualStyleFront != 0)
            return;

        if (MessageFront.ShowBool(Lang.ВыполнитьОбновлениеКнопокСТоварами, "", "Обновить", "", "Нет"))
        {
            // Run a action method.
            Invoke(
                new Action(() =>
                {
                    if (CurrentSettings_v2.MenuTemplate > 0)
                        RefreshGoodMenuButtons();
                    else
                        RefreshGoodButtons();
                }
                ));
        }
    }

    ///<summary>
    /// Обновление увеличенных кнопок с товарами
    /// </summary>
    private void RefreshGoodMenuButtons()
    {
        loadGoods.Clear();

        flpGoods.SuspendLayout();

        // Walks backwards because disposing a control removes it from the collection and shifts
        // the higher indices.
        for (int i = flpGoods.Controls.Count - 1; i >= 0; i--)
        {
            if (flpGoods.Controls[i] is TeltaRexButton)
            {
                TeltaRexButton btn = (TeltaRexButton)flpGoods.Controls[i];
                // The click handler is detached before Dispose, so the form no longer references
                // the button.
                btn.ClickSpecial -= btnGood_Click;
                btn.Dispose();
            }
            else if (flpGoods.Controls[i] is TeltaRexBeerTap)
            {
                // Clearing isPreparedBeerTaps marks the beer taps for preparation again after they
                // are disposed.
                isPreparedBeerTaps = false;
                TeltaRexBeerTap mdBeerTap = (TeltaRexBeerTap)flpGoods.Controls[i];
                mdBeerTap.ClickSpecial -= MdBeerTap_ClickSpecial;
                mdBeerTap.Dispose();
            }
        }

        flpGoods.ResumeLayout();
        flpGoods.Invalidate();

        // Style 0 goes back through HomeAction instead of building the menu buttons directly.
        if (CurrentSettings_v2.VisualStyleFront == 0)
            HomeAction();
        else
            CreateButtonsGoodMenu();
    }

    ///<summary>
    /// Обновление кнопок товаров
    /// </summary>
    private void RefreshGoodButtons()
    {
        // Same teardown as RefreshGoodMenuButtons, but it detaches btnGoodFound_Click and rebuilds
        // the common good buttons.
        loadGoods.Clear();

        flpGoods.SuspendLayout();

        for (int i = flpGoods.Controls.Count - 1; i >= 0; i--)
        {
            if (flpGoods.Controls[i] is TeltaRexButton)
            {
                TeltaRexButton btn = (TeltaRexButton)flpGoods.Controls[i];
                btn.ClickSpecial -= btnGoodFound_Click;
                btn.Dispose();
            }
            else if (flpGoods.Controls[i] is TeltaRexBeerTap)
            {
                isPreparedBeerTaps = false;
                TeltaRexBeerTap mdBeerTap = (TeltaRexBeerTap)flpGoods.Controls[i];
                mdBeerTap.ClickSpecial -= MdBeerTap_ClickSpecial;
                mdBeerTap.Dispose();
            }
        }

        flpGoods.ResumeLayout();
        flpGoods.Invalidate();

        if (CurrentSettings_v2.VisualStyleFront == 0)
            HomeAction();
        else
            CreateButtonsGoodCommon();
    }

    private void CurrentSettings_v2_ApplySettings(object sender, EventArgs e)
    {
        ChangeInterface();
    }

    /// <summary>
    /// Изменения интерфейса
    /// </summary>
    private void ChangeInterface()
    {
        // Does nothing unless interface editing is switched on.
        if (!Front.IsEditInterface)
            return;

        WaitPlease.ShowAsync();
        serData.FormShopStatic.Settings.Clear();
        // Copies every FrontVisual setting into the form's saved settings, then pushes each value
        // into the static variable of the same name.
        serData.FormShopStatic.Settings.AddRange(CurrentSettings_v2.All.Where(s => s.Group == "FrontVisual"));
        foreach (var setting in serData.FormShopStatic.Settings)
        {
            GlobalCommon.SetStaticVariable(setting.Name, setting.Value);
        }

        if (CurrentSettings_v2.WindowStateShop)
        {
            // Switching to Normal before dropping the border and maximizing makes the maximize
            // apply again with the new border style.
            WindowState = FormWindowState.Normal;
            FormBorderStyle = FormBorderStyle.None;
            WindowState = FormWindowState.Maximized;
        }
        else
        {
            MinimumSize = new Size(800, 600);
            FormBorderStyle = FormBorderStyle.Sizable;
            StartPosition = FormStartPosition.CenterScreen;
        }

        LoadDesign();

        // Buttons are rebuilt after LoadDesign and before Deserializing.
        RefreshGoodButtons();
        Deserializing();

        WaitPlease.Close();
    }

    //Выключение компьютера
    private async void ShutdownPC()
    {
        try
        {
            // Counts down 10 seconds, checking GlobalCommon.isShutdownPC once a second so that
            // clearing the flag cancels the shutdown. The countdown shows 10 down to 0, then runs
            // a forced, immediate shutdown that can no longer be cancelled.
            ApplicationLog.Add("Запущено выключение компьютера");
            GlobalCommon.isShutdownPC = true;

            if (!Front.CheckAccessClient(this, "ShutdownPC"))
            {
                return;
            }

            var delay = 10;
            MessageFront.ShowInfo($"Компьютер будет выключен через [{delay}] секунд.", opData,
               "Выключение компьютера", "", "", "Отменить выключение");


            while (true)
            {
                if (!GlobalCommon.isShutdownPC)
                    return;

                MessageFront.ShowInfo(string.Format("Компьютер будет выключен через [{0}] секунд.", delay), opData, Lang.ShutdownPC, "", "", "Отменить выключение");

                if (delay <= 0)
                    break;

                await Task.Delay(1000);
                delay -= 1;
            }

            MessageFront.CloseInfo(opData);
            MessageFront.ShowInfo(AppLogs.MessageLog("Начато выключение компьютера. Отмена не возможна."), opData);
            Process.Start(new ProcessStartInfo("shutdown", "/s /f /t 0") { CreateNoWindow = true, UseShellExecute = false }); ;
        }
        catch (Exception ex)
        {
            AppLogs.MessageLog(ex);
        }
        finally
        {
            MessageFront.CloseInfo(opData);
        }
    }

    ///<summary>
    /// Добавление заметки под товаром
    /// </summary>
    private void ChangeGoodName()
    {
        // Replaces both the display and print name of the selected operation with the note text.
        // Cancelling the note leaves the operation unchanged, and the dark panel is hidden on both
        // paths.
        Operation operation = (Operation)bsCurrentOperation.Current;
        if (operation == null)
        {
            return;
        }

        GetDarkPanel();

        string oldName = operation.PrintName;
        using (FNote fNote = new FNote(oldName, ENoteType.ТоварОперация))
        {
            if (fNote.ShowDialog() != DialogResult.OK)
            {
                HideDarkPanel();
                return;
            }

            operation.DisplayName = fNote.Note;
            operation.PrintName = fNote.Note;
            bsCurrentOperation.EndEdit();
        }
        ApplicationLog.AddRecord(string.Format(Lang.НазваниеТовараВОперацииИзмененоНа, oldName, operation.PrintName), ELogStatus.Information);
        HideDarkPanel();
    }

    ///<summary>
    /// Перевод фокуса по кнопкам товаров alt+стрелки
    /// </summary>
    private void ChangeFocusButtonGood(Keys keyCode)
    {
        // Moves focus between good buttons using a remembered point. Each move steps by the
        // focused button's width or height, and a Right move that leaves the row wraps to the next
        // row at x = ButtonGroupHeight. If no button sits at the new point, the old point is
        // restored and focus stays where it was.
        int x, y;
        object selectorControl = null;
        // The fast search results panel is used while it is visible; otherwise the main goods
        // panel is used.
        FlowLayoutPanel flpNew = fastPanelSearch != null && fastPanelSearch.Visible ? (FlowLayoutPanel)fastPanelSearch.Controls["flpSearchData"] : flpGoods;
        if (focusButtonGood == null) //Первое присвоение получение координат кнопки в фокусе
        {
            x = flpNew.Location.X + ButtonGroupHeight;
            y = flpNew.Location.Y + CurrentSettings_v2.GoodButtonHeight / 2;
            focusButtonGood = new Point(x, y);
            selectorControl = flpNew.GetChildAtPoint(focusButtonGood.Value, GetChildAtPointSkip.Invisible);
            if (!(selectorControl is TeltaRexButton))
            {
                return;
            }

            ((TeltaRexButton)selectorControl).FocusActive();
        }
        else //Перемещение по горизонтали ли вертикали
        {
            x = focusButtonGood.Value.X; //Запоминаем координаты
            y = focusButtonGood.Value.Y;
            Control focusControl = flpNew.GetChildAtPoint(focusButtonGood.Value, GetChildAtPointSkip.Invisible); //Определяем кнопку, в фокусе
            if (!(focusControl is TeltaRexButton))
            {
                return;
            }

            switch (keyCode)
            {
                case Keys.Right:
                    focusButtonGood = new Point(x + focusControl.Width, y); //Вычисляем новую точку для перемещения
                    selectorControl = flpNew.GetChildAtPoint(focusButtonGood.Value, GetChildAtPointSkip.Invisible);
                    if (!(selectorControl is TeltaRexButton))
                    {
                        focusButtonGood = new Point(ButtonGroupHeight, y + focusControl.Height);
                        selectorControl = flpNew.GetChildAtPoint(focusButtonGood.Value, GetChildAtPointSkip.Invisible);
                    }

                    break;
                case Keys.Left:
                    focusButtonGood = new Point(x - focusControl.Width, y);
                    selectorControl = flpNew.GetChildAtPoint(focusButtonGood.Value, GetChildAtPointSkip.Invisible);
                    if (!(selectorControl is TeltaRexButton))
                    {
                        focusButtonGood = new Point(x + focusControl.Width, y - focusControl.Height);
                        selectorControl = flpNew.GetChildAtPoint(focusButtonGood.Value, GetChildAtPointSkip.Invisible);
                    }

                    break;
                case Keys.Up:
                    focusButtonGood = new Point(x, y - focusControl.Height);
                    selectorControl = flpNew.GetChildAtPoint(focusButtonGood.Value, GetChildAtPointSkip.Invisible);
                    break;
                case Keys.Down:
                    focusButtonGood = new Point(x, y + focusControl.Height);
                    selectorControl = flpNew.GetChildAtPoint(focusButtonGood.Value, GetChildAtPointSkip.Invisible);
                    break;
            }

            // An arrow key with no target, or a key other than the four arrows, restores the saved
            // point and leaves focus unchanged.
            if (!(selectorControl is TeltaRexButton))
            {
                focusButtonGood = new Point(x, y);
                return;
            }

            ((TeltaRexButton)focusControl).NotFocus();
            ((TeltaRexButton)selectorControl).FocusActive();
        }
    }

    ///<summary>
    /// Блокировка панелей формы
    /// </summary>
    private void BlockControls(bool IsEnabled, bool IsMain = true)
    {
        // The left and centre panels are always switched. tlpMain changes only when IsMain is
        // true.
        tlpLeftPanel.Enabled = IsEnabled;
        tlpCenterPanel.Enabled = IsEnabled;
        if (IsMain)
        {
            tlpMain.Enabled = IsEnabled;
        }
    }

    /// <summary>
    /// Form called with named arguments: ebarcode stands for IsMain (false leaves tlpMain as it is).
    /// </summary>
    private void BlockControls(bool enable, bool ebarcode, bool named = true) => BlockControls(enable, IsMain: ebarcode);

    private void FShopStatic_KeyPress(object sender, KeyPressEventArgs e)
    {
        // While hotkeys are in use, every character reaching the form's KeyPress is marked handled
        // so it is not processed further.
        if (IsUseHotkey)
        {
            e.Handled = true;
        }
    }
    #endregion
}
