using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FDevicesEdit_v3 : Form
    {
        void LoadDeviceOptions_v2()
        {
            // This method runs again on every model change, so every control a case may switch on
            // is first reset here. Each case below then only turns on what its model needs, and
            // nothing is left over from the model chosen before.
            pLinkedDevice.Visible = false;
            bshgConnection.Visible = true;
            bshgConnection.Text = Resources.Lang.Настроить;
            bshgIsUnloadDriver.Visible = false;
            bshgIsUnloadDriver.Text = Resources.Lang.ВыгружатьДрайвер;
            // Both print types are removed before any case can add one back, so switching models
            // never adds the same entry twice. Remove does nothing if the item is not in the list.
            cbPrintType.Items.Remove(Resources.Lang.ФискальнаяСумма);
            cbPrintType.Items.Remove(Resources.Lang.БезПередачиИмениТовара);
            lblCodePage.Visible = false;
            cbCodePage.Visible = false;
            bshgDownloadDriver.Tag = string.Empty;
            bshgDownloadDriver.Text = string.Empty;
            bshgIsUnloadDriver.Visible = false;
            khgConnection.HeaderVisibleSecondary = true;
            bshgTest.Visible = true;

            // One model sets a grey background behind its logo, so the colour is reset for every
            // other model.
            pbLogoDevice.BackColor = System.Drawing.Color.Transparent;

            // Devices of this group have no fiscal options. Setting a row height to 0 collapses
            // that row of the table layout, and setting a tab page's Parent to null removes the
            // tab from the control. The print type is fixed to value 1 before its combo box is
            // hidden.
            if (device.GroupID == EDeviceType.NotFiscalPrinter)
            {
                tlpOptions.RowStyles[0].Height = 0F;
                lblPrintType.Visible = false;
                cbPrintType.SelectedValue = 1;
                cbPrintType.Visible = false;
                lblTaxSystem.Visible = false;
                cbTaxSystem.Visible = false;
                lblOrganization.Visible = false;
                ktbOrganization.Visible = false;
                tlpOptions.RowStyles[2].Height = 0F;
                chbNotFiscalPrint.Visible = false;
                // The removed tabs are not restored anywhere in this method.
                tpReport.Parent = null;
                tpOther.Parent = null;
                tlpOptions.RowStyles[4].Height = 0F;
                chbElectronicReceipt.Visible = false;
                bshgPosOptions.Visible = false;
            }

            // SelectedValue must hold a boxed int here. An empty selection makes the unboxing
            // throw.
            switch (((EModelDevice)(int)cbTypeDevice.SelectedValue))
            {
                case EModelDevice.OnlineKassa4ek_Atol:
                    pbLogoDevice.BackgroundImage = Properties.Resources.OnlineKassa4ek_logo;
                    bshgDownloadDriver.Tag = "https://www.4ek.by";
                    bshgDownloadDriver.Text = Resources.Lang.Сайт + " www.4ek.by";
                    device.Connection.ConnectType = (int)EConnectType.TCP;
                    ConnectionCotrolsChange();
                    // Each default connection value below is written only when the stored one is
                    // blank or whitespace, so a value the user entered is never replaced.
                    device.IPPort = string.IsNullOrWhiteSpace(device.IPPort) ? "localhost:8080" : device.IPPort;
                    cbPrintType.Items.Add(Resources.Lang.БезПередачиИмениТовара);
                    pLinkedDevice.Visible = true;
                    break;

                case EModelDevice.OnlineKassa4ek_Shtrih:
                    pbLogoDevice.BackgroundImage = Properties.Resources.OnlineKassa4ek_logo;
                    bshgDownloadDriver.Tag = "https://www.4ek.by";
                    bshgDownloadDriver.Text = Resources.Lang.Сайт + " www.4ek.by";
                    device.Connection.ConnectType = (int)EConnectType.TCP;
                    ConnectionCotrolsChange();
                    device.IPPort = string.IsNullOrWhiteSpace(device.IPPort) ? "localhost:18081" : device.IPPort;
                    cbPrintType.Items.Add(Resources.Lang.БезПередачиИмениТовара);
                    pLinkedDevice.Visible = true;
                    break;

                // An empty case falls through, so this model shares the settings of the next case.
                case EModelDevice.AS7_KKL:

                case EModelDevice.AS8_KKL_TIII:
                    pbLogoDevice.BackgroundImage = Properties.Resources.multisoft_logo;
                    bshgDownloadDriver.Tag = "https://multisoft.ru";
                    bshgDownloadDriver.Text = Resources.Lang.Сайт + " multisoft.ru";
                    device.Connection.ConnectType = (int)EConnectType.COM;
                    ConnectionCotrolsChange();
                    break;

                case EModelDevice.NEVA_03F:
                    pbLogoDevice.BackgroundImage = Properties.Resources.mertrade_logo;
                    bshgDownloadDriver.Tag = "https://docs.kkt-neva.ru/releases/index.html";
                    bshgDownloadDriver.Text = Resources.Lang.СкачатьДрайвера;
                    device.Connection.ConnectType = (int)EConnectType.COM;
                    ConnectionCotrolsChange(true);
                    // The button text is set after ConnectionCotrolsChange. The reset at the top
                    // of the method restores the shared text for the next model.
                    bshgConnection.Text = "Открыть утилиту";
                    break;

                case EModelDevice.ATOL_DTO_8:
                    pbLogoDevice.BackgroundImage = Properties.Resources.atol_logo;
                    bshgDownloadDriver.Tag = "http://fs.atol.ru";
                    bshgDownloadDriver.Text = Resources.Lang.СкачатьДрайвера;
                    device.Connection.ConnectType = (int)EConnectType.COM;
                    ConnectionCotrolsChange(true);
                    bshgConnection.Text = Resources.Lang.СвойстваДрайвера;
                    break;

                case EModelDevice.ATOL_DTO_10:
                    pbLogoDevice.BackgroundImage = Properties.Resources.atol_logo;
                    bshgDownloadDriver.Tag = "http://fs.atol.ru";
                    bshgDownloadDriver.Text = Resources.Lang.СкачатьДрайвера;
                    device.Connection.ConnectType = (int)EConnectType.COM;
                    ConnectionCotrolsChange(true);
                    bshgConnection.Text = Resources.Lang.СвойстваДрайвера;
                    break;

                case EModelDevice.ATOL_Web_Server:
                    pbLogoDevice.BackgroundImage = Properties.Resources.atol_logo;
                    bshgDownloadDriver.Tag = "http://fs.atol.ru";
                    bshgDownloadDriver.Text = Resources.Lang.СкачатьДрайвера;
                    device.Connection.ConnectType = (int)EConnectType.TCP;

                    // A timeout of 0 is taken as unset and gets this model's default. Any other
                    // value is kept.
                    if (device.Connection.TimeOut == 0)
                        device.Connection.TimeOut = 1000;

                    if (string.IsNullOrWhiteSpace(device.Connection.IPPort))
                        device.Connection.IPPort = "127.0.0.1:16732";

                    ConnectionCotrolsChange();
                    break;

                case EModelDevice.FPrintVirtual:
                    pbLogoDevice.BackgroundImage = null;
                    device.Connection.ConnectType = (int)EConnectType.TCP;
                    ConnectionCotrolsChange();
                    if (device.Connection.TimeOut == 0)
                        device.Connection.TimeOut = 500;
                    bshgTest.Visible = false;
                    khgConnection.HeaderVisibleSecondary = false;
                    break;

                case EModelDevice.Shtrih_Light:
                case EModelDevice.vchs201:
                case EModelDevice.Shtrih_SmartPOS:
                    pbLogoDevice.BackgroundImage = Properties.Resources.shtrihm_logo;
                    bshgDownloadDriver.Tag = "https://doc.shtrih-m.ru/";
                    bshgDownloadDriver.Text = Resources.Lang.СкачатьДрайвера;
                    device.Connection.ConnectType = (int)EConnectType.COM;
                    ConnectionCotrolsChange(true);
                    // The unload-driver option is shown only for the models that turn it on in
                    // their case.
                    bshgIsUnloadDriver.Visible = true;
                    bshgConnection.Text = Resources.Lang.СвойстваДрайвера;
                    break;

                case EModelDevice.РР_Электро:
                    pbLogoDevice.BackColor = System.Drawing.Color.DimGray;
                    pbLogoDevice.BackgroundImage = Properties.Resources.rrElectro_logo;
                    bshgDownloadDriver.Tag = "https://knowledge-base.rr-electro.com/";
                    bshgDownloadDriver.Text = Resources.Lang.СкачатьДрайвера;
                    device.Connection.ConnectType = (int)EConnectType.COM;
                    ConnectionCotrolsChange(true);
                    bshgIsUnloadDriver.Visible = true;
                    bshgConnection.Text = Resources.Lang.СвойстваДрайвера;
                    break;

                case EModelDevice.PortShtrihM_fz54:
                case EModelDevice.PortShtrih_fz57:
                    pbLogoDevice.BackgroundImage = Properties.Resources.port_logo;
                    bshgDownloadDriver.Tag = "https://kkmport.ru/";
                    bshgDownloadDriver.Text = Resources.Lang.Cайт + " kkmport.ru";
                    ConnectionCotrolsChange();
                    bshgIsUnloadDriver.Visible = true;
                    // These models do not set ConnectType, so the stored connection type is kept.
                    device.Connection.IPPort = string.IsNullOrWhiteSpace(device.Connection.IPPort) ? "192.168.0.1:3999" : device.Connection.IPPort;
                    break;

                case EModelDevice.Felix_R4F:
                    pbLogoDevice.BackgroundImage = Properties.Resources.incotex_logo;
                    bshgDownloadDriver.Tag = "https://incotexkkm.ru";
                    bshgDownloadDriver.Text = Resources.Lang.Cайт + " incotexkkm.ru";
                    device.Connection.IPPort = string.IsNullOrWhiteSpace(device.Connection.IPPort) ? "127.0.0.1:49152" : device.Connection.IPPort;
                    device.Connection.Login = string.IsNullOrWhiteSpace(device.Connection.Login) ? "admin" : device.Connection.Login;
                    device.Connection.Password = string.IsNullOrWhiteSpace(device.Connection.Password) ? "22" : device.Connection.Password;
                    ConnectionCotrolsChange();
                    break;

                case EModelDevice.Feliks_RMF:
                    pbLogoDevice.BackgroundImage = Properties.Resources.incotex_logo;
                    bshgDownloadDriver.Tag = "https://incotexkkm.ru";
                    bshgDownloadDriver.Text = Resources.Lang.Cайт + " incotexkkm.ru";
                    device.Connection.ConnectType = (int)EConnectType.COM;
                    ConnectionCotrolsChange();
                    break;

                case EModelDevice.Standart_57:
                case EModelDevice.Standart_80:
                    pbLogoDevice.BackgroundImage = Properties.Resources.NoImage;
                    ConnectionCotrolsChange(true);
                    // This must come after the ConnectionCotrolsChange call above, which would
                    // hide these controls again.
                    lblPrinterName.Visible = true;
                    cbPrinterName.Visible = true;

                    // For these models IPPort holds the chosen printer name, not an address. A
                    // stored name is kept only if it is still in the list. Otherwise the
                    // placeholder text is shown instead of an empty selection.
                    device.Connection.IPPort = cbPrinterName.Items.Contains(device.Connection.IPPort) ? device.Connection.IPPort : Resources.Lang.ПринтерНеВыбран;
                    bshgConnection.Visible = false;
                    khgConnection.HeaderVisibleSecondary = false;
                    bshgTest.Visible = false;
                    break;

                case EModelDevice.FilePrinter:
                    pbLogoDevice.BackgroundImage = Properties.Resources.NoImage;
                    device.Connection.ConnectType = (int)EConnectType.TCP;
                    ConnectionCotrolsChange();
                    device.Connection.IPPort = string.IsNullOrWhiteSpace(device.Connection.IPPort) ? "localhost" : device.Connection.IPPort;
                    cbPrintType.Items.Add(Resources.Lang.ФискальнаяСумма);
                    bshgTest.Visible = false;
                    khgConnection.HeaderVisibleSecondary = false;
                    break;

                case EModelDevice.M:

                case EModelDevice.XReport:
                    pbLogoDevice.BackgroundImage = Properties.Resources.ikassa_logo;
                    device.Connection.ConnectType = (int)EConnectType.TCP;
                    ConnectionCotrolsChange();
                    device.Connection.IPPort = string.IsNullOrWhiteSpace(device.Connection.IPPort) ? "localhost:1828" : device.Connection.IPPort;
                    cbPrintType.Items.Add(Resources.Lang.БезПередачиИмениТовара);
                    pLinkedDevice.Visible = true;
                    bshgTest.Visible = false;
                    khgConnection.HeaderVisibleSecondary = false;
                    break;

                case EModelDevice.InfoKassa:

                case EModelDevice.InfoKassa2:
                    pbLogoDevice.BackgroundImage = Properties.Resources.ikassa_logo;
                    device.Connection.ConnectType = (int)EConnectType.TCP;
                    ConnectionCotrolsChange();
                    device.Connection.IPPort = string.IsNullOrWhiteSpace(device.Connection.IPPort) ? "192.168.1.2:37015" : device.Connection.IPPort;
                    cbPrintType.Items.Add(Resources.Lang.БезПередачиИмениТовара);
                    pLinkedDevice.Visible = true;
                    bshgTest.Visible = false;
                    khgConnection.HeaderVisibleSecondary = false;
                    break;

                case EModelDevice.Scheme:
                    pbLogoDevice.BackgroundImage = Properties.Resources.schetmash_logo;
                    bshgDownloadDriver.Tag = "https://schetmash.com";
                    bshgDownloadDriver.Text = Resources.Lang.Cайт + " schetmash.com";
                    device.Connection.ConnectType = (int)EConnectType.COM;
                    ConnectionCotrolsChange();
                    if (device.Connection.TimeOut == 0)
                        device.Connection.TimeOut = 5000;
                    bshgTest.Visible = false;
                    break;

                case EModelDevice.Viki_Print_57_ENG:
                    pbLogoDevice.BackgroundImage = Properties.Resources.dreamkas_logo;
                    bshgDownloadDriver.Tag = "https://dreamkas.ru";
                    bshgDownloadDriver.Text = Resources.Lang.Cайт + " Dreamkas.ru";
                    device.Connection.ConnectType = (int)EConnectType.COM;
                    ConnectionCotrolsChange();
                    break;

                case EModelDevice.Viki_Mini_FZ:
                    pbLogoDevice.BackgroundImage = null;
                    ConnectionCotrolsChange();
                    bshgIsUnloadDriver.Visible = true;
                    lblCodePage.Visible = true;
                    cbCodePage.Visible = true;
                    device.Connection.IPPort = string.IsNullOrWhiteSpace(device.Connection.IPPort) ? "192.168.0.1:9000" : device.Connection.IPPort;
                    khgConnection.HeaderVisibleSecondary = false;
                    bshgTest.Visible = false;
                    break;

                case EModelDevice.Viki_Skaner:
                    pbLogoDevice.BackgroundImage = null;
                    ConnectionCotrolsChange(true);
                    bshgIsUnloadDriver.Visible = true;
                    bshgIsUnloadDriver.Text = Resources.Lang.ЭмуляторФР;
                    pLinkedDevice.Visible = true;
                    bshgConnection.Visible = false;
                    bshgTest.Visible = false;
                    break;

                case EModelDevice.MKassa1_scaner:
                    pbLogoDevice.BackgroundImage = null;
                    ConnectionCotrolsChange(true);
                    bshgIsUnloadDriver.Visible = true;
                    bshgIsUnloadDriver.Text = Resources.Lang.ЭмуляторФР;
                    pLinkedDevice.Visible = true;
                    // For this model the connection button opens a folder of receipts (see
                    // btnOpenProperty_Click).
                    bshgConnection.Text = "Папка с чеками";
                    bshgTest.Visible = false;
                    khgConnection.HeaderVisibleSecondary = false;
                    break;

                case EModelDevice.Vega:
                    pbLogoDevice.BackgroundImage = Properties.Resources.dreamkas_logo;
                    bshgDownloadDriver.Tag = "https://dreamkas.ru/vikidriver-updates/";
                    bshgDownloadDriver.Text = Resources.Lang.СкачатьДрайвера;
                    device.Connection.ConnectType = (int)EConnectType.TCP;
                    device.Connection.IPPort = string.IsNullOrWhiteSpace(device.Connection.IPPort) ? "127.0.0.1:8088" : device.Connection.IPPort;
                    ConnectionCotrolsChange();
                    break;

                case EModelDevice.iKassa_KassaCloud:
                    pbLogoDevice.BackgroundImage = Properties.Resources.ikassa_logo;
                    device.Connection.ConnectType = (int)EConnectType.TCP;
                    ConnectionCotrolsChange();
                    device.Connection.IPPort = string.IsNullOrWhiteSpace(device.Connection.IPPort) ? "https://accounts.dev.imlab.by" : device.Connection.IPPort;
                    pLinkedDevice.Visible = true;
                    // InfoKassa3 keeps the test button visible but hides the secondary header.
                    bshgTest.Visible = true;
                    khgConnection.HeaderVisibleSecondary = false;
                    break;

                case EModelDevice.OnlineKassa:
                    device.Connection.ConnectType = (int)EConnectType.COM;
                    ConnectionCotrolsChange();
                    break;

                case EModelDevice.EPOS:
                    pbLogoDevice.BackgroundImage = Properties.Resources.epos_logo;
                    bshgDownloadDriver.Tag = "https://epos.uz";
                    bshgDownloadDriver.Text = Resources.Lang.Cайт + " epos.uz";
                    pLinkedDevice.Visible = true;
                    device.Connection.ConnectType = (int)EConnectType.TCP;
                    device.Connection.IPPort = string.IsNullOrWhiteSpace(device.Connection.IPPort) ? "localhost:8347" : device.Connection.IPPort;
                    ConnectionCotrolsChange();
                    break;
            }
        }

        /// <summary>
        /// Called by every model case in LoadDeviceOptions_v2. While non-fiscal printing is
        /// checked, the print type cannot be changed.
        /// </summary>
        void ConnectionCotrolsChange(bool IsDriver = false)
        {
            if (chbNotFiscalPrint.Checked)
                cbPrintType.Enabled = false;

            // Any case that needs the printer name controls must make them visible after calling
            // this method, because this method hides them.
            lblPrinterName.Visible = false;
            cbPrinterName.Visible = false;
        }

        private void btnOpenProperty_Click(object sender, EventArgs e)
        {
            try
            {
                // This device is a local copy built by GetDevice. The default branch below edits
                // this.device.Connection instead.
                GetDevice(out DeviceManager.Devices_v2 device);

                switch ((EModelDevice)device.Model)
                {
                    case EModelDevice.NEVA_03F:
                        deviceId = DeviceManager.NEVA.ShowProperties(device);
                        break;

                    case EModelDevice.ATOL_DTO_10:
                        deviceId = DeviceManager.ATOLDTO10.ShowProperties(device);
                        break;

                    case EModelDevice.ATOL_DTO_8:
                        deviceId = DeviceManager.ATOLDTO8.ShowProperties();
                        break;

                    case EModelDevice.Shtrih_Light:

                    case EModelDevice.vchs201:
                        AppLogs.MessageLog(Resources.Lang.ДляЗаписиНастроекМожетПотребоватьсяЗапускПрограммыИлиДрайвераШтрихаОтИмениАдминистратораДрайверИспользуетЗаписьНастроекЛогическихУстройствВРеестр);
                        // The using block disposes the driver wrapper as soon as its properties
                        // dialog returns.
                        using (var shtrihDriver = new DeviceManager.ShtrihM(new DeviceManager.FiscalPrinterContext(null, new DeviceManager.Scripts.DataTemplate(), DeviceManager.Models.Devices_v3.DeviceMapper_v3.ToV3(device) as DeviceManager.Models.Devices_v3.PrinterDevice)))
                            deviceId = shtrihDriver.ShowProperties();
                        break;

                    case EModelDevice.Shtrih_SmartPOS:
                        AppLogs.MessageLog(Resources.Lang.ДляЗаписиНастроекМожетПотребоватьсяЗапускПрограммыИлиДрайвераШтрихаОтИмениАдминистратораДрайверИспользуетЗаписьНастроекЛогическихУстройствВРеестр);
                        using (var shtrihDriver = new DeviceManager.ShtrihSmartpos(new DeviceManager.FiscalPrinterContext(null, new DeviceManager.Scripts.DataTemplate(), DeviceManager.Models.Devices_v3.DeviceMapper_v3.ToV3(device) as DeviceManager.Models.Devices_v3.PrinterDevice)))
                            deviceId = shtrihDriver.ShowProperties();
                        break;

                    case EModelDevice.РР_Электро:
                        AppLogs.MessageLog(Resources.Lang.ДляЗаписиНастроекМожетПотребоватьсяЗапускПрограммыИлиДрайвераШтрихаОтИмениАдминистратораДрайверИспользуетЗаписьНастроекЛогическихУстройствВРеестр);
                        using (var r2ElectroDriver = new DeviceManager.R2Electro(new DeviceManager.FiscalPrinterContext(null, new DeviceManager.Scripts.DataTemplate(), DeviceManager.Models.Devices_v3.DeviceMapper_v3.ToV3(device) as DeviceManager.Models.Devices_v3.PrinterDevice)))
                            deviceId = r2ElectroDriver.ShowProperties();
                        break;

                    case EModelDevice.MKassa1_scaner:
                        // Process.Start with a plain path uses the shell, so the path opens in its
                        // default handler.
                        System.Diagnostics.Process.Start(Paths.GetPathPrintReceipt);
                        break;

                    default:

                        // The dialog edits this.device.Connection in place. The second argument is
                        // true only when the model value is 12.
                        using (var f = new UI.Dictionaries.DevicesEdit.FConnectionDevice(this.device.Connection, device.Model == 12))
                        {
                            // On cancel the method returns here, and deviceId keeps its previous
                            // value.
                            if (f.ShowDialog(this) != DialogResult.OK)
                                return;
                        }

                        deviceId = this.device.Connection.DeviceID;
                        break;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не удаётся открыть свойства драйвера", showMessage: true, writeLogFile: false);
                return;
            }
        }

        private void btnXReport_Click(object sender, EventArgs e)
        {
            // Blank or whitespace entries in the name and code boxes fall back to the active
            // user's print name and unique code.
            var dataPrint = new DeviceManager.Scripts.DataTemplate
            {
                opData = new OperationData(),
                User = string.IsNullOrWhiteSpace(tbUserName.Text) ? CurrentSettings_v2.ActiveUser.PrintName : tbUserName.Text,
                UserUCode = string.IsNullOrWhiteSpace(tbUniqueCode.Text) ? CurrentSettings_v2.ActiveUser.UniqueCode : tbUniqueCode.Text,
                ReportCashSum = 0
            };

            // Empty object and organization instances are passed in, not null, because the X
            // report is not tied to a sale.
            dataPrint.opData.Object = new Object_v3();
            dataPrint.opData.Organization = new Organization_v3();

            GetDevice(out DeviceManager.Devices_v2 device);

            // The receipt record is created only after the device reports success. A failed print
            // leaves nothing behind.
            if (!device.PrintDeviceX(dataPrint))
                return;

            // ReportCashSum and ReceiptNumber are read back from dataPrint after printing, not
            // taken from the form.
            var report = new Receipt(dataPrint.ReportCashSum, device.Name);
            report.ReportX(dataPrint.ReceiptNumber);
        }

        private void btnReportZ_Click(object sender, EventArgs e)
        {
            // Unlike the X report, ReportCashSum is not set here and starts at the default value
            // of its type.
            var dataPrint = new DeviceManager.Scripts.DataTemplate
            {
                opData = new OperationData(),
                User = string.IsNullOrWhiteSpace(tbUserName.Text) ? CurrentSettings_v2.ActiveUser.PrintName : tbUserName.Text,
                UserUCode = string.IsNullOrWhiteSpace(tbUniqueCode.Text) ? CurrentSettings_v2.ActiveUser.UniqueCode : tbUniqueCode.Text
            };

            dataPrint.opData.Object = new Object_v3();
            dataPrint.opData.Organization = new Organization_v3();

            GetDevice(out DeviceManager.Devices_v2 device);

            // When the Z report fails, no receipt record is created.
            if (!device.PrintDeviceZ(dataPrint))
                return;

            var report = new Receipt(dataPrint.ReportCashSum, device.Name);
            report.ReportZ(dataPrint.ReceiptNumber);
        }
    }
}
