/*
 * Shows a control panel listing active fiscal printers, non-SBP POS terminals and, outside back
 * office, scales, and runs device operations on the selected row. The constructor filters
 * Devices_v2.AllDevices into bsDeviceTemp, and its current-item handler shows only the buttons
 * that fit the selected device group. Each operation, started by a button or by a hot key found in
 * the HotKeys table, checks access and the device group, hooks the device's ChangeResponse through
 * CheckEvent, disables the form, shows an FPanelBox and awaits the device call. The form is
 * re-enabled only from Device_ChangeResponse. Fiscal reports and cash movements are then recorded
 * through a Receipt, while terminal reports print a service document on the first active fiscal
 * printer.
 */
using AForge.Video.DirectShow;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.UI;
using LormeVan.UI.Components;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.TeltaRex.Settings;



namespace LormeVan.Modules.FrontOffice
{
    public partial class FDeviceManager : Form
    {
        /// <summary>
        /// Holds the filtered device list; the grid binds to it, and every operation takes its
        /// Current as the target device, so the selected row decides what is acted on.
        /// </summary>
        BindingSource bsDeviceTemp = new BindingSource();
        /// <summary>
        /// Bound to the HotKeys table of the global data set; FDeviceManager_KeyDown searches its
        /// Value column and reads Action from the matching row.
        /// </summary>
        BindingSource bsKeys;
        /// <summary>
        /// Passed into each fiscal DataTemplate; its Object.ID is used when a Receipt record is
        /// written after a successful operation.
        /// </summary>
        OperationData opData;

        /// <summary>
        /// With isBackOffice true, scales are left out of the list and the form becomes a centered
        /// fixed dialog instead of the designer's borderless, manually placed form.
        /// </summary>
        public FDeviceManager(OperationData opData, bool isBackOffice = false)
        {
            this.opData = opData;
            bsKeys = new BindingSource(CurrentSettings_v2.dsGlobalData, "HotKeys");
            // TranslateUI must run after InitializeComponent because it writes to controls created
            // there.
            InitializeComponent();
            TranslateUI();
            // Only devices with Status true are listed, and POS devices flagged IsSBP are dropped
            // in both modes. For example, one fiscal printer, one SBP terminal and one scale give
            // one row in back office and two otherwise.
            var FiscalRegisters = isBackOffice ? Devices_v2.AllDevices.Where(d => d.Status && (d.GroupID == EDeviceType.FiscalPrinter || d.GroupID == EDeviceType.Pos && !d.IsSBP)).ToList() : Devices_v2.AllDevices.Where(d => d.Status && (d.GroupID == EDeviceType.FiscalPrinter || (d.GroupID == EDeviceType.Pos && !d.IsSBP) || d.GroupID == EDeviceType.Scale)).ToList();
            // Subscribed before the list is assigned, so any current-item change raised while
            // binding already reaches the visibility handler.
            bsDeviceTemp.CurrentItemChanged += BsDeviceTemp_CurrentItemChanged;
            bsDeviceTemp.DataSource = FiscalRegisters;
            // Without this the grid would add a column per device property; only the designer's
            // two columns, bound to Name and GroupName, should appear.
            dgvDeviceManager.AutoGenerateColumns = false;
            dgvDeviceManager.DataSource = bsDeviceTemp;
            bsDeviceTemp.Position = 0;
            if (isBackOffice)
            {
                StartPosition = FormStartPosition.CenterParent;
                FormBorderStyle = FormBorderStyle.FixedDialog;
            }
        }

        /// <summary>
        /// Overwrites the designer's fixed captions with Resources.Lang strings, so a new control
        /// caption needs a line here as well.
        /// </summary>
        void TranslateUI()
        {
            btnCancel.AccessibleDescription = Resources.Lang.Cancel;
            btnCancel.Text = Resources.Lang.Cancel;
            lblCaption.Text = Resources.Lang.ПанельУправления;
            colName.HeaderText = Resources.Lang.Имя;
            colGroupName.HeaderText = Resources.Lang.Группа;
            btnMoneyIn.Text = Resources.Lang.MoneyIn;
            btnMoneyOut.Text = Resources.Lang.MoneyOut;
            lblSum.Text = Resources.Lang.Сумма;
            btnLoadScale.Text = Resources.Lang.LoadScale;
            btnReportX.Text = Resources.Lang.ReportX;
            btnReportZ.Text = Resources.Lang.ReportZ;
            btnTerminalReportZ.Text = Resources.Lang.СверкаИтогов;
            btnTerminalReportX.Text = Resources.Lang.КраткийОтчёт;
            btnTerminalControlReport.Text = Resources.Lang.ПолныйОтчет;
        }

        /// <summary>
        /// Hides every action control first, then shows only the set for the device's GroupID, so a
        /// group not in the switch leaves them all hidden. A null Current returns before hiding
        /// anything, which keeps the previous layout.
        /// </summary>
        void BsDeviceTemp_CurrentItemChanged(object sender, EventArgs e)
        {
            Devices_v2 device = (Devices_v2)((BindingSource)sender).Current;
            if (device == null) return;
            btnTerminalControlReport.Visible = false;
            btnTerminalReportX.Visible = false;
            btnTerminalReportZ.Visible = false;
            btnLoadScale.Visible = false;
            pMoneyInOut.Visible = false;
            btnReportX.Visible = false;
            btnReportZ.Visible = false;
            switch (device.GroupID)
            {
                case EDeviceType.FiscalPrinter:
                    pMoneyInOut.Visible = true;
                    btnReportX.Visible = true;
                    btnReportZ.Visible = true;
                    // Focus goes to the amount box so a cash sum can be typed at once after
                    // picking a fiscal printer.
                    tbSum.Focus();
                    break;
                case EDeviceType.Pos:
                    btnTerminalControlReport.Visible = true;
                    btnTerminalReportX.Visible = true;
                    btnTerminalReportZ.Visible = true;
                    break;
                case EDeviceType.Scale:
                    btnLoadScale.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Adds the WS_EX_COMPOSITED extended style, which makes Windows paint the form and its
        /// child controls double-buffered and so reduces flicker when button visibility changes.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var handleparam = base.CreateParams;
                handleparam.ExStyle |= 0x02000000;
                return handleparam;
            }
        }

        /// <summary>
        /// base.OnKeyDown raises KeyDown first, so FDeviceManager_KeyDown handles hot keys before
        /// this switch. Up and Down move the binding position, which moves the grid selection and
        /// fires the visibility handler. Escape sets DialogResult, which closes the form when it
        /// was opened with ShowDialog.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    break;
                case Keys.Up:
                    bsDeviceTemp.MovePrevious();
                    break;
                case Keys.Down:
                    bsDeviceTemp.MoveNext();
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Logs the closing of the panel before setting DialogResult, which closes the form.
            ApplicationLog.AddRecord(Resources.Lang.ЗакрытаПанельУправления, ELogStatus.Information, "TeltaRex Commerce");
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Both '.' and ',' are rewritten to the first character of CurrentSettings_v2.Separator
        /// and rejected if that separator is already present, so at most one can be typed. Other
        /// keys pass only if they are digits or control characters such as Backspace, so a minus
        /// sign cannot be entered.
        /// </summary>
        private void tbSum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                e.KeyChar = CurrentSettings_v2.Separator[0];
                e.Handled = (sender as TextBox).Text.Contains(e.KeyChar.ToString());
            }
            else
                e.Handled = !Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar);
        }

        /// <summary>
        /// An empty box is refilled with zero formatted as "0.00" under the current culture, so the
        /// decimal mark follows that culture.
        /// </summary>
        private void tbSum_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty((sender as TextBox).Text))
                (sender as TextBox).Text = string.Format("{0:0.00}", 0);
        }

        /// <summary>
        /// Show rather than ShowDialog keeps the panel modeless and owned by this form, so the
        /// calling operation goes on to its await while the panel is visible.
        /// </summary>
        private void MessageBoxShow(string Text, Devices_v2 device)
        {
            AppLogs.MessageLog(Text, ELogStatus.Information);
            FPanelBox f = new FPanelBox(Text, EPanelType.ОжиданиеОтвета, device);
            f.Show(this);
        }


        private async void ReportX()
        {
            // When the access check fails, nothing else runs: no flag change, no prompt and no
            // device call.
            if (!Front.CheckAccessClient(this, "AccessReportX")) return;

            var device = (Devices_v2)bsDeviceTemp.Current;
            if (device == null || device.GroupID != EDeviceType.FiscalPrinter) return;
            // IsFiscalReportPrintResult is a shared setting; it is reset to true here and cleared
            // only when FiscalReportShow is 2 and the user answers no to printing.
            CurrentSettings_v2.IsFiscalReportPrintResult = true;
            if (CurrentSettings_v2.FiscalReportShow == 2 && !Front.MessageBoxShow(this, Resources.Lang.ВывестиНаПечатьXОтчёт, EPanelType.ВопросДаНет, ELogStatus.Information)) CurrentSettings_v2.IsFiscalReportPrintResult = false;
            
            CheckEvent(device);
            DataTemplate data = new DataTemplate { opData = opData, Response = device.Name + ": " + Resources.Lang.ВыполняетсяПечатьXОтчёта };
            // Disabled before the device call; the only place in this class that turns Enabled
            // back on is Device_ChangeResponse.
            this.Enabled = false;
            MessageBoxShow(data.Response, device);
            // On false, the data's Response text is pushed to the device with code 1, and no
            // Receipt is written.
            if (!await device.PrintDeviceXAsync(data))
            {
                device.SetResponse(data.Response, 1);
                return;
            }
            // Code 998 with an empty text is pushed before any shift information is shown.
            device.SetResponse(string.Empty, 998);
            // For this model with IsUnloadDriver set, shift information is shown whenever Receipts
            // came back, whatever FiscalReportShow holds; for other devices it also needs
            // FiscalReportShow to be non-zero.
            if (device.Model == (byte)EModelDevice.КассаЭлвес_MK2_Ф && device.IsUnloadDriver)
            {
                if (data.Receipts != null)
                    using (FShiftInfo f = new FShiftInfo(data.Receipts))
                    {
                        f.ShowDialog(this);
                        data.Receipts = null;
                    }
            }
            else if ((CurrentSettings_v2.FiscalReportShow != 0) && (data.Receipts != null))
                using (FShiftInfo f = new FShiftInfo(data.Receipts))
                {
                    f.ShowDialog(this);
                    data.Receipts = null;
                }
            // Runs only after any FShiftInfo dialog is closed, because ShowDialog blocks until
            // then; it records the report with the object ID, ReportCashSum and the receipt
            // number.
            new LormeVan.BusinesLogic.Receipt(data.opData.Object.ID, data.ReportCashSum, device.Name).ReportX(data.ReceiptNumber);
        }

        private void btnReportX_Click(object sender, EventArgs e)
        {
            ReportX();
        }

        /// <summary>
        /// Every device passed to CheckEvent reports here. Only code 999 re-enables the form; the
        /// codes this class sends itself (1, 2 and 998) do not.
        /// </summary>
        void Device_ChangeResponse(object sender, DevicesEventArgs e)
        {
            if (e.ResponseCode == 999)
                this.Enabled = true;
        }

        /// <summary>
        /// Unlike ReportX, the Z confirmation and the print question come before the device check,
        /// so the user may answer both even when no fiscal printer is selected.
        /// </summary>
        private async void ReportZ()
        {
            if (!Front.CheckAccessClient(this, "AccessReportZ")) return;

            if (!Front.MessageBoxShow(this, Resources.Lang.ВыДействительноХотитеСнятьZОтчёт, EPanelType.ВопросДаНет, ELogStatus.Information)) return;
            
            CurrentSettings_v2.IsFiscalReportPrintResult = true;
            if (CurrentSettings_v2.FiscalReportShow == 2 && !Front.MessageBoxShow(this, Resources.Lang.ВывестиНаПечатьZОтчёт, EPanelType.ВопросДаНет, ELogStatus.Information)) CurrentSettings_v2.IsFiscalReportPrintResult = false;
            
            Devices_v2 device = (Devices_v2)bsDeviceTemp.Current;
            if (device == null || device.GroupID != EDeviceType.FiscalPrinter) return;
            CheckEvent(device);
            DataTemplate data = new DataTemplate { opData = opData, Response = device.Name + ": " + Resources.Lang.ВыполняетсяПечатьZОтчёта };
            this.Enabled = false;
            MessageBoxShow(data.Response, device);
            if (!await device.PrintDeviceZAsync(data))
            {
                device.SetResponse(data.Response, 1);
                return;
            }
            device.SetResponse(string.Empty, 998);
            if (device.Model == (byte)EModelDevice.КассаЭлвес_MK2_Ф && device.IsUnloadDriver)
            {
                if (data.Receipts != null)
                    using (FShiftInfo f = new FShiftInfo(data.Receipts))
                    {
                        f.ShowDialog(this);
                        data.Receipts = null;
                    }
            }
            else
                if ((CurrentSettings_v2.FiscalReportShow != 0) && (data.Receipts != null))
                    using (FShiftInfo f = new FShiftInfo(data.Receipts))
                    {
                        f.ShowDialog(this);
                        data.Receipts = null;
                    }
            // Records the Z report in the same way ReportX does, after any shift dialog has
            // closed.
            new LormeVan.BusinesLogic.Receipt(data.opData.Object.ID, data.ReportCashSum, device.Name).ReportZ(data.ReceiptNumber);
        }

        private void btnReportZ_Click(object sender, EventArgs e)
        {
            ReportZ();
        }

        /// <summary>
        /// MoneyInOut parses tbSum before its first await, so clearing the box right after it
        /// returns does not change the amount already read.
        /// </summary>
        private void btnMoneyIn_Click(object sender, EventArgs e)
        {
            MoneyInOut(true);
            tbSum.Text = string.Format("{0:F2}", 0);
        }

        /// <summary>
        /// The text goes through ConvertString.ChangeSeparator, then decimal.TryParse; text that
        /// does not parse, or zero, returns without touching any device. For example, "150.50"
        /// sends 150.50 for money in and -150.50 for money out. The Receipt always gets the
        /// unsigned amount, and the direction comes from calling MoneyIn or MoneyOut.
        /// </summary>
        private async void MoneyInOut(bool IsMoneyIn = true)
        {
            decimal SumMoneyInOut;
            if (!decimal.TryParse(ConvertString.ChangeSeparator(tbSum.Text), out SumMoneyInOut)) return;
            if (SumMoneyInOut == decimal.Zero) return;
            Devices_v2 device = (Devices_v2)bsDeviceTemp.Current;
            if (device == null || device.GroupID != EDeviceType.FiscalPrinter) return;
            CheckEvent(device);
            DataTemplate data = new DataTemplate { opData = opData, SumMoneyInOut = IsMoneyIn ? SumMoneyInOut : -SumMoneyInOut, Response = device.Name + ": " + Resources.Lang.ВыполняетсяОперацияВнесенияВыплаты };
            this.Enabled = false;
            MessageBoxShow(data.Response, device);
            if (!await device.MoneyInOutAsync(data))
            {
                device.SetResponse(data.Response, 1);
                return;
            }
            device.SetResponse(string.Empty, 998);
            LormeVan.BusinesLogic.Receipt r = new LormeVan.BusinesLogic.Receipt(data.opData.Object.ID, SumMoneyInOut, device.Name);
            if (IsMoneyIn)
                r.MoneyIn(data.ReceiptNumber);
            else
                r.MoneyOut(data.ReceiptNumber);
        }

        private void btnMoneyOut_Click(object sender, EventArgs e)
        {
            MoneyInOut(false);
            tbSum.Text = string.Format("{0:F2}", 0);
        }

        private async void TerminalReportZ()
        {
            if (!Front.CheckAccessClient(this, "AccessReportZ")) return;
            if (!Front.MessageBoxShow(this, Resources.Lang.ВыДействительноХотитеВыполнитьСверкуПоТерминалу, EPanelType.ВопросДаНет, ELogStatus.Information)) return;
            Devices_v2 device = (Devices_v2)bsDeviceTemp.Current;
            if (device == null || device.GroupID != EDeviceType.Pos) return;
            CheckEvent(device);
            // Terminal operations build a DataTemplate without opData and write no Receipt
            // afterwards.
            DataTemplate data = new DataTemplate { Response = Resources.Lang.НачатаПроцедураСнятияСверкиИтоговПоТерминалу + ": " + device.Name };
            this.Enabled = false;
            MessageBoxShow(data.Response, device);
            if (!await device.TerminalReportZAsync(data))
            {
                device.SetResponse(data.Response, 1);
                return;
            }
            device.SetResponse(data.Response, 998);
            // The form is disabled again before the printing step, because the 998 push just above
            // goes through the device's ChangeResponse.
            this.Enabled = false;
            // Looks in Devices_v2.AllDevices rather than the shown list and takes the first active
            // fiscal printer. If there is none, the terminal result is not printed.
            Devices_v2 fiscalPrint = Devices_v2.AllDevices.FirstOrDefault(d => d.Status && d.GroupID == EDeviceType.FiscalPrinter);
            if (fiscalPrint == null) return;
            CheckEvent(fiscalPrint);
            data.Response = AppLogs.MessageLog(Resources.Lang.НачатаПроцедураПечатиСверкиИтоговПоТерминалуНа + fiscalPrint.Name, ELogStatus.Information);
            MessageBoxShow(data.Response, fiscalPrint);
            // Code 2 is pushed with the log text before the print is awaited.
            fiscalPrint.SetResponse(data.Response, 2);
            // The same data object, now holding the terminal's result, is printed with the
            // ВнесениеВыплатаСуммы template.
            if (!await fiscalPrint.PrintServiceDocAsync(data, EReceiptTemplateType.ВнесениеВыплатаСуммы))
            {
                fiscalPrint.SetResponse(data.Response, 1);
                return;
            }
            fiscalPrint.SetResponse(string.Empty, 998);
        }

        private void btnTerminalReportZ_Click(object sender, EventArgs e)
        {
            TerminalReportZ();
        }

        /// <summary>
        /// Removing the handler before adding it keeps at most one subscription of this form per
        /// device, no matter how many operations target that device.
        /// </summary>
        private void CheckEvent(Devices_v2 device)
        {
            device.ChangeResponse -= Device_ChangeResponse;
            device.ChangeResponse += Device_ChangeResponse;
        }

        /// <summary>
        /// Works like TerminalReportZ but asks for no confirmation and checks AccessReportX; it
        /// calls TerminalReportXAsync and then prints on the first active fiscal printer.
        /// </summary>
        private async void btnTerminalReportX_Click(object sender, EventArgs e)
        {
            if (!Front.CheckAccessClient(this, "AccessReportX")) return;
            
            Devices_v2 device = (Devices_v2)bsDeviceTemp.Current;
            if (device == null || device.GroupID != EDeviceType.Pos) return;
            CheckEvent(device);
            DataTemplate data = new DataTemplate { Response = Resources.Lang.НачатаПроцедураСнятияКраткогоОтчётаПоТерминалу + ": " + device.Name };
            this.Enabled = false;
            MessageBoxShow(data.Response, device);
            if (!await device.TerminalReportXAsync(data))
            {
                device.SetResponse(data.Response, 1);
                return;
            }
            device.SetResponse(data.Response, 998);
            this.Enabled = false;
            Devices_v2 fiscalPrint = Devices_v2.AllDevices.FirstOrDefault(d => d.Status && d.GroupID == EDeviceType.FiscalPrinter);
            if (fiscalPrint == null) return;
            CheckEvent(fiscalPrint);
            data.Response = AppLogs.MessageLog(Resources.Lang.НачатаПроцедураПечатиКраткогоОтчётаПоТерминалуНа + fiscalPrint.Name, ELogStatus.Information);
            MessageBoxShow(data.Response, fiscalPrint);
            fiscalPrint.SetResponse(data.Response, 2);
            if (!await fiscalPrint.PrintServiceDocAsync(data, EReceiptTemplateType.ВнесениеВыплатаСуммы))
            {
                fiscalPrint.SetResponse(data.Response, 1);
                return;
            }
            fiscalPrint.SetResponse(string.Empty, 998);
        }

        /// <summary>
        /// Also gated by AccessReportX; it calls TerminalControlReportAsync, then prints the result
        /// the same way as the other terminal reports.
        /// </summary>
        private async void btnTerminalControlReport_Click(object sender, EventArgs e)
        {
            if (!Front.CheckAccessClient(this, "AccessReportX")) return;

            Devices_v2 device = (Devices_v2)bsDeviceTemp.Current;
            if (device == null || device.GroupID != EDeviceType.Pos) return;
            CheckEvent(device);
            DataTemplate data = new DataTemplate { Response = Resources.Lang.НачатаПроцедураСнятияПолногоОтчётаПоТерминалу + ": " + device.Name };
            this.Enabled = false;
            MessageBoxShow(data.Response, device);
            if (!await device.TerminalControlReportAsync(data))
            {
                device.SetResponse(data.Response, 1);
                return;
            }
            device.SetResponse(data.Response, 998);
            this.Enabled = false;
            Devices_v2 fiscalPrint = Devices_v2.AllDevices.FirstOrDefault(d => d.Status && d.GroupID == EDeviceType.FiscalPrinter);
            if (fiscalPrint == null) return;
            CheckEvent(fiscalPrint);
            data.Response = AppLogs.MessageLog(Resources.Lang.НачатаПроцедураПечатиПолногоОтчётаПоТерминалуНа + fiscalPrint.Name, ELogStatus.Information);
            MessageBoxShow(data.Response, fiscalPrint);
            fiscalPrint.SetResponse(data.Response, 2);
            if (!await fiscalPrint.PrintServiceDocAsync(data, EReceiptTemplateType.ВнесениеВыплатаСуммы))
            {
                fiscalPrint.SetResponse(data.Response, 1);
                return;
            }
            fiscalPrint.SetResponse(string.Empty, 998);
        }

        /// <summary>
        /// Has no access check and no follow-up print. Success and failure both push code 1 and
        /// differ only in the message text.
        /// </summary>
        private async void btnLoadScale_Click(object sender, EventArgs e)
        {
            Devices_v2 device = (Devices_v2)bsDeviceTemp.Current;
            if (device == null || device.GroupID != EDeviceType.Scale) return;
            CheckEvent(device);
            DataTemplate data = new DataTemplate { Response = Resources.Lang.НачатаПроцедураЗагрузкиВесов + ": " + device.Name };
            this.Enabled = false;
            MessageBoxShow(data.Response, device);
            if (!await device.ProgrammingScaleAsync(data))
            {
                data.Response = Resources.Lang.НеУдалосьКорректноЗавершитьВыгрузкуТоваровВВесы;
                device.SetResponse(data.Response, 1);
                return;
            }
            data.Response = Resources.Lang.ВыгрузкаТоваровВВесыУспешноЗавершена;
            device.SetResponse(data.Response, 1);
        }

        /// <summary>
        /// Builds modifier flags from Control, Alt and Shift, turns them and the key into a string
        /// with HotKeyConverter, and looks that string up in the Value column. When there is no
        /// match, or the Action is not one listed below, the key is ignored.
        /// </summary>
        private void FDeviceManager_KeyDown(object sender, KeyEventArgs e)
        {
            HotKeyModifiers Modifiers = e.Control ? HotKeyModifiers.Control : HotKeyModifiers.None;
            Modifiers |= e.Alt ? HotKeyModifiers.Alt : HotKeyModifiers.None;
            Modifiers |= e.Shift ? HotKeyModifiers.Shift : HotKeyModifiers.None;
            string HotKey = HotKeyConverter.Keys2String(e.KeyCode, Modifiers);
            int pos = bsKeys.Find("Value", HotKey);
            if (pos == -1) return;
            // Position must be moved because the Action is read from bsKeys.Current.
            bsKeys.Position = pos;
            string KeyAction = (bsKeys.Current as DataRowView)["Action"] as string;
            // Hot keys call the same methods as the buttons, even when those buttons are hidden;
            // each method checks the selected device's group itself, but ReportZ and
            // TerminalReportZ ask their confirmation first.
            switch (KeyAction)
            {
                case "TerminalReportZ":
                    TerminalReportZ();
                    break;
                case "ReportX":
                    ReportX();
                    break;
                case "ReportZ":
                    ReportZ();
                    break;
                case "MoneyIn":
                    MoneyInOut();
                    break;
                case "MoneyOut":
                    MoneyInOut(false);
                    break;
            }
        }

        private void FDeviceManager_Load(object sender, EventArgs e)
        {
            // Starts the amount box at zero formatted under the current culture.
            tbSum.Text = string.Format("{0:0.00}", 0);
        }
    }

}
