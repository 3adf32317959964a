/*
 * Edits one device's settings object in a tabbed dialog. The constructor fills the fixed lists and
 * the goods-group tree. The Load handler binds most controls to properties of the device object,
 * and LoadDeviceOptions_v2 then shows, hides and resizes the connection controls for the chosen
 * model. LoadDeviceOptions_v2 runs again whenever the model or the connection type changes.
 * Several handlers also write to the device object directly, and btnSave_Click validates and
 * persists that object with AddUpdateDevice. Receipt templates are JSON files in the template
 * folder; the list is read the first time the Template tab opens, each template is edited as three
 * text blocks, and it is tied to the device by its Guid.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using TemplateReceipt = LormeVan.DeviceManager.TemplateReceipt;
using TemplateRow = LormeVan.DeviceManager.TemplateRow;
using static LormeVan.DeviceManager.Scripts;
using ATOLWEBServer = LormeVan.DeviceManager.ATOLWEBServer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Форма редактирования и добавления новых устройств
    /// </summary>
    public partial class FDevicesEdit_v2 : Form
    {
        #region Variables.

        /// <summary>
        /// Режим работы формы
        /// </summary>
        private readonly TypesChanges TypeChanges;

        /// <summary>
        /// Объект настроек устройства
        /// </summary>
        private Devices_v2 device;

        /// <summary>
        /// Признак фискального режима устройства
        /// </summary>
        public bool IsNotFiscalPrint { get; set; }

        /// <summary>
        /// Система налогообложения устройства
        /// </summary>
        public int DeviceTaxSystem { get; set; }

        /// <summary>
        /// Поставщик данных для списка моделей ФР
        /// </summary>
        private readonly BindingSource bsDevices = new BindingSource();

        /// <summary>
        /// Поставщик данных для шаблонов документов ФР
        /// </summary>
        private readonly BindingSource bsTemplates = new BindingSource();

        /// <summary>
        /// Таблица данных для шаблонов документов ФР
        /// </summary>
        private readonly DataTable dtTemplates = new DataTable();

        /// <summary>
        /// Объект для организации работы шаблона документа ФР
        /// </summary>
        private TemplateReceipt receipt = null;

        /// <summary>
        /// Json объекта для организации работы шаблона документа ФР
        /// </summary>
        private string json = "";
        #endregion Variables.

        /// <summary>
        /// Конструктор формы редактирования и добавления новых устройств
        /// </summary>
        /// <param name="device">Объект устройства</param>
        /// <param name="typesChanges">Вид изменения</param>
        public FDevicesEdit_v2(Devices_v2 device, TypesChanges typesChanges)
        {
            // The device must be stored before FillTreeView runs, because FillTreeView reads
            // device.PrintGroups to decide which group nodes start ticked.
            this.device = device;
            TypeChanges = typesChanges;
            InitializeComponent();
            // Builds the whole goods-group tree once, starting from the groups whose ParentID is
            // 0. Tree events are wired inside InitializeComponent, which has already run.
            FillTreeView(tvGoodsGroups, DictionaryGroups.GetGroups(ECodeDataType.Goods, 0));
            //загружаем перечень поддерживаемых устройств в поставщик данных
            bsDevices.DataSource = device.ModelFP;
            // Devices of the non-fiscal printer group get a filtered model list and a window title
            // of their own. Every other device sees the full ModelFP list.
            if (device.GroupID == EDeviceType.NotFiscalPrinter)
            {
                // The filter keeps only the three listed model IDs in the model combo for this
                // group.
                bsDevices.Filter = "ID IN (8,13,14)";
                // A stored model of Port is swapped for Standart_57 here, before the Load handler
                // binds the combo's SelectedValue to Model; any other model is left as it is.
                device.Model = device.Model == (int)EModelDevice.Port ? (int)EModelDevice.Standart_57 : device.Model;
                Text = "Принтеры";
            }
            // Installed printers are appended after the designer's placeholder item, which stays
            // first. LoadDeviceOptions_v2 falls back to that placeholder text when IPPort names no
            // listed printer.
            foreach (string printer in PrinterSettings.InstalledPrinters) cbPrinterName.Items.Add(printer);
            //обозначаем, что в формируемом контроле хранятся данные
            cbTypeDevice.DataSource = bsDevices;
            //значение каждого элемента списка (выбранное в контроле)
            cbTypeDevice.ValueMember = "ID";
            //текст, который будет отображаться в контроле для данного элемента 
            cbTypeDevice.DisplayMember = "Name";
            //заполняем список COM-портов
            string[] ports = SerialPort.GetPortNames();
            // The port list is the names the system reports followed by the fixed USB entries.
            // btnSave_Click rejects any entry containing "USB" for most models, so these entries
            // pass only where a model's save branch allows them.
            cbCOMNumber.Items.Clear();
            cbCOMNumber.Items.AddRange(ports);
            cbCOMNumber.Items.Add("USB");
            cbCOMNumber.Items.Add("USB1");
            cbCOMNumber.Items.Add("USB2");
            cbCOMNumber.Items.Add("USB3");
            cbCOMNumber.Items.Add("USB4");
            cbCOMNumber.Items.Add("USB5");
            //заполняем список доступных скоростей передачи данных
            string[] baudRates = { "1200", "2400", "4800", "9600", "14400", "19200", "38400", "56000", "57600", "115200" };
            // The baud rates are plain text items. The Load handler binds the combo's Text to
            // BaudRate, so the value travels as text.
            cbBaudRate.Items.Clear();
            cbBaudRate.Items.AddRange(baudRates);
            // cbPrintType is bound by SelectedIndex to PrintType, so positions 0 and 1 of this
            // list are the values 0 and 1 that chbNotFiscalPrint_CheckedChanged writes. The
            // FilePrinter branch appends a third item at index 2.
            string[] printType = { "Фискальный", "Служебный" };
            cbPrintType.Items.Clear();
            cbPrintType.Items.AddRange(printType);
            //заполняем список доступных систем налогообложения
            DataTable dtTypes = Good_v2.TaxSystemTypes;
            // An extra row with ID 0 is added to the tax-system table before binding. cbTaxSystem
            // is bound by SelectedValue to TaxSystem, so a TaxSystem of 0 selects this
            // single-system entry.
            dtTypes.Rows.Add(0, "Работа с одной СНО", "-1");
            cbTaxSystem.DataSource = dtTypes;
            cbTaxSystem.ValueMember = "ID";
            cbTaxSystem.DisplayMember = "Name";
            // The three columns carry exactly the DataPropertyName values of colGuid, colFilePath
            // and colName, so the grid fills them once it is bound to bsTemplates. Guid is also
            // the key that tcMain_Selecting looks up with Find.
            dtTemplates.TableName = "Templates";
            dtTemplates.Columns.Add("Guid");
            dtTemplates.Columns.Add("FilePath");
            dtTemplates.Columns.Add("Name");
            bsTemplates.DataSource = dtTemplates;

            // Runs after cbTaxSystem is set up and can hide it together with its label.
            RegionalOptions();
        }

        /// <summary>
        /// Проверяем региональные настройки учета
        /// </summary>
        private void RegionalOptions()
        {
            //если страна региона Беларусь
            switch (CurrentSettings_v2.Country)
            {
                // Only this one country has a case. For every other value the tax-system controls
                // keep their designer visibility.
                case (int)COUNTRY.Беларусь:
                    cbTaxSystem.Visible = false;
                    lblTaxSystem.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Закрытие без сохранения изменений
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form. This handler does not undo values the
            // bindings have already written into the device object.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Дополнительная обработка кнопок
        /// </summary>
        /// <param name="e">Дополнительные данные</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is on for the form, so these keys arrive here even while a child control
            // has focus. Escape cancels exactly like btnCancel, and Ctrl+B reveals the hidden
            // button handled by btnSpecialTest_Click.
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (e.Control && e.KeyCode == Keys.B)
            {
                btnSpecialTest.Visible = true;
            }
        }

        /// <summary>
        /// Изменился индекс в списке устройств
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void cbTypeDevice_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Writes the new model straight into the device and clears IPPort. Model branches that
            // use an IsNullOrWhiteSpace default then start from their own default address instead
            // of the previous model's value.
            device.Model = (int)cbTypeDevice.SelectedValue;
            device.IPPort = string.Empty;
            LoadDeviceOptions_v2();
        }

        /// <summary>
        /// Загружаем параметры типа устройства
        /// </summary>
        private void LoadDeviceOptions_v2()
        {
            //скрываем все справочную информацию по устройствам
            //srv
            lblDeviceID.Visible = false;
            // Resets the controls that only some models show, then applies one case per model.
            // Each case sets the logo, the link target and usually ConnectType, calls
            // ConnectionCotrolsChange, and then applies its overrides. The overrides must come
            // after that call, because it rewrites the same Visible flags and tlpMain row heights.
            tbDeviceID.Visible = false;
            btnTest.Visible = false;
            btnOpenProperty.Text = "Свойства драйвера";
            chbUnloadDriver.Visible = false;
            lblPortForever.Visible = false;
            nudTimeOut.Visible = false;
            //добавляем 40px группы запроса информации для драйвера
            tlpMain.RowStyles[1].Height = 50;
            // The FilePrinter-only item is removed on every run, and only the FilePrinter case
            // adds it back, so it appears at most once. Remove does nothing when the item is
            // absent.
            cbPrintType.Items.Remove("Фискальная сумма");
            switch ((EModelDevice)device.Model)
            {
                case EModelDevice.AS7_KKL:
                    //Загружаем информацию о Multisoft
                    pbLogoDevice.BackgroundImage = Properties.Resources.multisoft_logo;
                    lblDownloadLink.Tag = "https://multisoft.ru";
                    lblDownloadLink.Text = "Сайт multisoft.ru";
                    // ConnectType is forced to 0 and the combo is synced to it, so
                    // ConnectionCotrolsChange shows the COM port and baud rate. The timeout it
                    // also shows is hidden again, and row 1 (the connection-type panel) is
                    // collapsed.
                    device.ConnectType = 0;
                    cbConnectType.SelectedIndex = 0;
                    //elm
                    ConnectionCotrolsChange();
                    lblTimeOut.Visible = false;
                    nudTimeOut.Visible = false;
                    //удаляем 40px группы запроса информации для драйвера
                    tlpMain.RowStyles[1].Height = 0;
                    break;

                // The driver layout hides row 2 and every port field, leaving only the driver
                // button. The test button is shown because btnTest_Click has a case for this
                // model.
                case EModelDevice.ATOL_DTO_10:
                    //Загружаем информацию о АТОЛ DTO 10
                    pbLogoDevice.BackgroundImage = Properties.Resources.atol_logo;
                    lblDownloadLink.Tag = "http://fs.atol.ru";
                    lblDownloadLink.Text = "Скачать драйвера";
                    device.ConnectType = 0;
                    cbConnectType.SelectedIndex = 0;
                    //СС
                    ConnectionCotrolsChange(true);
                    btnTest.Visible = true;
                    break;

                // Same driver layout as the previous model but with no test button; btnTest_Click
                // has no case for this model.
                case EModelDevice.ATOL_DTO_8:
                    //Загружаем информацию о АТОЛ DTO 8
                    pbLogoDevice.BackgroundImage = Properties.Resources.atol_logo;
                    lblDownloadLink.Tag = "http://fs.atol.ru";
                    lblDownloadLink.Text = "Скачать драйвера";
                    device.ConnectType = 0;
                    cbConnectType.SelectedIndex = 0;
                    //СС
                    ConnectionCotrolsChange(true);
                    break;

                case EModelDevice.ATOL_Web_Server:
                    //Загружаем информацию о АТОЛ WEB
                    pbLogoDevice.BackgroundImage = Properties.Resources.atol_logo;
                    lblDownloadLink.Tag = "http://fs.atol.ru";
                    lblDownloadLink.Text = "Скачать драйвера";
                    // ConnectType 1 gives the address layout. Login, password and the
                    // connection-type selector are then hidden, leaving the address box and the
                    // driver button. That button is relabelled here, and btnOpenProperty_Click
                    // opens the server page in a browser for this model.
                    device.ConnectType = 1;
                    cbConnectType.SelectedIndex = 1;
                    //elm
                    ConnectionCotrolsChange();
                    btnOpenProperty.Visible = true;
                    cbConnectType.Visible = false;
                    lblConnectType.Visible = false;
                    lblLogin.Visible = false;
                    tbLogin.Visible = false;
                    lblPassword.Visible = false;
                    tbPassword.Visible = false;
                    // The default address is applied only when IPPort is blank, for example right
                    // after cbTypeDevice_SelectionChangeCommitted cleared it. A saved address is
                    // kept.
                    device.IPPort = string.IsNullOrWhiteSpace(device.IPPort) ? "127.0.0.1:16732" : device.IPPort;
                    btnOpenProperty.Text = "WEB-сервер";
                    //srv
                    btnTest.Visible = true;
                    // Shows the device ID box, which is bound to device.ID. btnTest_Click passes
                    // that ID, together with IPPort, to the info request for this model.
                    lblDeviceID.Visible = true;
                    tbDeviceID.Visible = true;
                    break;

                case EModelDevice.Shtrih_Light:
                    //Загружаем информацию о ШТРИХ-М
                    pbLogoDevice.BackgroundImage = Properties.Resources.shtrihm_logo;
                    lblDownloadLink.Tag = "https://exam.shtrih-m-partners.ru/base/";
                    lblDownloadLink.Text = "Скачать драйвера";
                    // Uses the COM setting and the driver layout, then adds the unload-driver
                    // option and the test button.
                    device.ConnectType = 0;
                    cbConnectType.SelectedIndex = 0;
                    //СС
                    ConnectionCotrolsChange(true);
                    //srv
                    chbUnloadDriver.Visible = true;
                    btnTest.Visible = true;
                    break;

                case EModelDevice.Port:
                    //Загружаем информацию о КНКОМП
                    pbLogoDevice.BackgroundImage = Properties.Resources.port_logo;
                    lblDownloadLink.Tag = "https://kkmport.ru/";
                    lblDownloadLink.Text = "Cайт kkmport.ru";
                    // This case does not set ConnectType, so the user's choice in cbConnectType
                    // decides whether the COM or the address fields appear. Timeout, login and
                    // password are hidden in either layout, and a blank IPPort gets this model's
                    // default.
                    ConnectionCotrolsChange();
                    //srv
                    lblPortForever.Visible = true;
                    //eml
                    lblTimeOut.Visible = false;
                    nudTimeOut.Visible = false;
                    lblLogin.Visible = false;
                    tbLogin.Visible = false;
                    lblPassword.Visible = false;
                    tbPassword.Visible = false;
                    //srv
                    chbUnloadDriver.Visible = true;
                    device.IPPort = string.IsNullOrWhiteSpace(device.IPPort) ? "192.168.0.1:3999" : device.IPPort;
                    break;

                // Two models share this branch: COM layout, no timeout, and the connection-type
                // row collapsed.
                case EModelDevice.Incotex:
                case EModelDevice.TP18KD:
                    //Загружаем информацию о Инкотекс
                    pbLogoDevice.BackgroundImage = Properties.Resources.incotex_logo;
                    lblDownloadLink.Tag = "https://incotexkkm.ru";
                    lblDownloadLink.Text = "Cайт incotexkkm.ru";
                    device.ConnectType = 0;
                    cbConnectType.SelectedIndex = 0;
                    //СС
                    ConnectionCotrolsChange();
                    //eml
                    lblTimeOut.Visible = false;
                    nudTimeOut.Visible = false;
                    //удаляем 40px группы запроса информации для драйвера
                    tlpMain.RowStyles[1].Height = 0;
                    break;

                case EModelDevice.Standart_57:
                case EModelDevice.Standart_80:
                    //Загружаем информацию об ESC-POS
                    pbLogoDevice.BackgroundImage = Properties.Resources.NoImage;
                    lblDownloadLink.Tag = string.Empty;
                    lblDownloadLink.Text = string.Empty;
                    //СС
                    ConnectionCotrolsChange(true);
                    //удаляем 40px группы запроса информации для драйвера
                    tlpMain.RowStyles[1].Height = 0;
                    //добавляем 40px группы выбора принтера
                    tlpMain.RowStyles[2].Height = 50;
                    lblPrinterName.Visible = true;
                    cbPrinterName.Visible = true;
                    // For these models IPPort holds a printer name. It is kept only if
                    // cbPrinterName lists it; otherwise it becomes the placeholder item's text.
                    device.IPPort = cbPrinterName.Items.Contains(device.IPPort) ? device.IPPort : "Принтер не выбран";
                    // For the non-fiscal printer group, print type is fixed at 1, the
                    // fiscal-options row is collapsed, and two tabs are detached by clearing
                    // Parent. This removes them from tcMain for the rest of the form's life.
                    if (device.GroupID == EDeviceType.NotFiscalPrinter)
                    {
                        device.PrintType = 1;
                        cbPrintType.Enabled = false;
                        chbNotFiscalPrint.Enabled = false;
                        //удаляем 40px группы выбора нефискальной печати
                        tlpMain.RowStyles[3].Height = 0;
                        tpReport.Parent = null;
                        tpOther.Parent = null;
                    }
                    break;

                case EModelDevice.FilePrinter:
                    //Загружаем информацию о ВикиПринт
                    pbLogoDevice.BackgroundImage = Properties.Resources.NoImage;
                    lblDownloadLink.Tag = string.Empty;
                    lblDownloadLink.Text = string.Empty;
                    //СС
                    device.ConnectType = 1;
                    cbConnectType.SelectedIndex = 1;
                    ConnectionCotrolsChange();
                    //eml
                    lblTimeOut.Visible = true;
                    nudTimeOut.Visible = true;
                    device.IPPort = string.IsNullOrWhiteSpace(device.IPPort) ? "localhost" : device.IPPort;
                    cbPrintType.Items.Add("Фискальная сумма");
                    //удаляем 40px группы выбора принтера
                    tlpMain.RowStyles[1].Height = 0;
                    break;

                case EModelDevice.Scheme:
                    //Загружаем информацию о Щетмаш
                    pbLogoDevice.BackgroundImage = Properties.Resources.schetmash_logo;
                    lblDownloadLink.Tag = "https://schetmash.com";
                    lblDownloadLink.Text = "Cайт schetmash.com";
                    device.ConnectType = 0;
                    // COM layout with the connection-type row collapsed.
                    cbConnectType.SelectedIndex = 0;
                    //СС
                    ConnectionCotrolsChange();
                    // A TimeOut of 0 becomes 5000, which is inside nudTimeOut's 0–10000 range; any
                    // nonzero value is kept.
                    device.TimeOut = device.TimeOut == 0 ? 5000 : device.TimeOut;
                    //удаляем 40px группы запроса информации для драйвера
                    tlpMain.RowStyles[1].Height = 0;
                    break;

                case EModelDevice.Viki_Print_57_ENG:
                    //Загружаем информацию о Dreamkas
                    pbLogoDevice.BackgroundImage = Properties.Resources.dreamkas_logo;
                    lblDownloadLink.Tag = "https://dreamkas.ru";
                    lblDownloadLink.Text = "Cайт Dreamkas.ru";
                    // COM layout with the timeout hidden and row 1 collapsed. The test button
                    // shows because btnTest_Click has a case for this model.
                    device.ConnectType = 0;
                    cbConnectType.SelectedIndex = 0;
                    //elm
                    ConnectionCotrolsChange();
                    lblTimeOut.Visible = false;
                    nudTimeOut.Visible = false;
                    //удаляем 40px группы запроса информации для драйвера
                    tlpMain.RowStyles[1].Height = 0;
                    btnTest.Visible = true;
                    break;

                case EModelDevice.Viki_Mini_FZ:
                    //Загружаем информацию о ShtrihMKKT
                    pbLogoDevice.BackgroundImage = null;
                    lblDownloadLink.Tag = string.Empty;
                    lblDownloadLink.Text = string.Empty;
                    // Like Port, this case leaves ConnectType to the user, hides timeout, login
                    // and password, shows the unload option and supplies a default address only
                    // when IPPort is blank.
                    ConnectionCotrolsChange();
                    lblTimeOut.Visible = false;
                    nudTimeOut.Visible = false;
                    lblLogin.Visible = false;
                    tbLogin.Visible = false;
                    lblPassword.Visible = false;
                    tbPassword.Visible = false;
                    //srv
                    chbUnloadDriver.Visible = true;
                    device.IPPort = string.IsNullOrWhiteSpace(device.IPPort) ? "192.168.0.1:9000" : device.IPPort;
                    break;

                case EModelDevice.Epson_ESCPOS:
                    //Загружаем информацию об ESC-POS
                    pbLogoDevice.BackgroundImage = null;
                    lblDownloadLink.Tag = string.Empty;
                    lblDownloadLink.Text = string.Empty;
                    //СС
                    ConnectionCotrolsChange(true);
                    lblTimeOut.Visible = false;
                    nudTimeOut.Visible = false;
                    lblLogin.Visible = false;
                    tbLogin.Visible = false;
                    lblPassword.Visible = false;
                    tbPassword.Visible = false;
                    chbUnloadDriver.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Выбор типов подключений, комфигурирование вида формы
        /// </summary>
        /// <param name="IsDriver">Через драйвер, напрямую</param>
        private void ConnectionCotrolsChange(bool IsDriver = false)
        {
            // Non-fiscal devices keep cbPrintType disabled whatever the layout. The printer picker
            // is always hidden here, so only the Standart cases, which run after this call, show
            // it.
            if (device.IsNotFiscalPrint) cbPrintType.Enabled = false;
            lblPrinterName.Visible = false;
            cbPrinterName.Visible = false;
            // Driver mode collapses row 2, shows the driver button in place of the connection-type
            // selector, and hides every port, address and timeout field. It returns early, so
            // ConnectType plays no part.
            if (IsDriver)
            {
                //удаляем 40px группы выбора типа подключения
                tlpMain.RowStyles[2].Height = 0;
                btnOpenProperty.Visible = true;
                lblConnectType.Visible = false;
                cbConnectType.Visible = false;
                lblConnectionInfo.Text = "При подключении используются настройки драйвера, для их указания нажмите кнопку \"Свойства драйвера\"";

                lblCOMNumber.Visible = false;
                cbCOMNumber.Visible = false;
                lblBaudRate.Visible = false;
                cbBaudRate.Visible = false;

                lblIPPort.Visible = false;
                tbIPPort.Visible = false;
                lblLogin.Visible = false;
                tbLogin.Visible = false;
                lblPassword.Visible = false;
                tbPassword.Visible = false;

                lblTimeOut.Visible = false;
                nudTimeOut.Visible = false;
                return;
            }
            //добавляем 40px группы выбора типа подключения
            tlpMain.RowStyles[2].Height = 50;
            // Direct mode restores row 2 and the selector. The fields that appear then depend only
            // on device.ConnectType.
            btnOpenProperty.Visible = false;
            cbConnectType.Visible = true;
            lblConnectType.Visible = true;
            lblConnectionInfo.Text = "Для подключения к устройству выберите тип подключения и укажите порт, скорость, IP адрес в зависимости от подключения";
            // ConnectType 0, the first cbConnectType item, shows COM port, baud rate and timeout.
            // Any other value, such as 1 from the second item, shows address, login and password
            // and hides the timeout.
            if (device.ConnectType == 0)
            {
                lblCOMNumber.Visible = true;
                cbCOMNumber.Visible = true;
                lblBaudRate.Visible = true;
                cbBaudRate.Visible = true;

                lblIPPort.Visible = false;
                tbIPPort.Visible = false;
                lblLogin.Visible = false;
                tbLogin.Visible = false;
                lblPassword.Visible = false;
                tbPassword.Visible = false;

                lblTimeOut.Visible = true;
                nudTimeOut.Visible = true;
            }
            else
            {
                lblCOMNumber.Visible = false;
                cbCOMNumber.Visible = false;
                lblBaudRate.Visible = false;
                cbBaudRate.Visible = false;

                lblIPPort.Visible = true;
                tbIPPort.Visible = true;
                lblLogin.Visible = true;
                tbLogin.Visible = true;
                lblPassword.Visible = true;
                tbPassword.Visible = true;

                lblTimeOut.Visible = false;
                nudTimeOut.Visible = false;
            }
        }

        /// <summary>
        /// Вызываем окно драйвера устройства для его настройки
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void btnOpenProperty_Click(object sender, EventArgs e)
        {
            // Switches on the combo's SelectedValue, which the Load handler binds to device.Model.
            switch ((EModelDevice)cbTypeDevice.SelectedValue)
            {
                case EModelDevice.ATOL_Web_Server:
                    // Opens the device's IPPort, with an http prefix, in the default browser;
                    // device.ID is left unchanged.
                    System.Diagnostics.Process.Start(@"http://" + device.IPPort);
                    break;

                case EModelDevice.ATOL_DTO_10:
                    // The driver's properties dialog returns a number, which replaces device.ID
                    // and is shown in the label after the switch.
                    device.ID = ATOLDTO10.ShowProperties();
                    break;

                case EModelDevice.ATOL_DTO_8:
                    device.ID = ATOLDTO8.ShowProperties();
                    break;

                case EModelDevice.Shtrih_Light:
                    // The warning is shown before the driver window opens. The driver object
                    // receives a null DataTemplate by ref and is disposed by the using block once
                    // ShowProperties has returned the new ID.
                    AppLogs.MessageLog("Для записи настроек может потребоваться запуск программы или драйвера штриха от имени администратора.\nДрайвер использует запись настроек логических устройств в реестр.", ELogStatus.Warning, true);
                    DataTemplate data = null;
                    using (var shm = new ShtrihM(null, ref data, device.ID, true))
                    {
                        device.ID = shm.ShowProperties();
                        data = null;
                    }
                    break;

                default:
                    // Models without a driver window return here, so the ID label is not touched.
                    AppLogs.MessageLog("Для данного устройства нет настроек драйвера. Да и такое бывает.", ELogStatus.Warning, true);
                    return;
            }
            lblDeviceNumberValue.Text = device.ID.ToString();
        }

        /// <summary>
        /// Обработчик нажатия на кнопку X-отчет
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void btnXReport_Click(object sender, EventArgs e)
        {
            // User name and code come from the Other tab when filled, otherwise from the active
            // user. ReportCashSum starts at zero and is passed by ref so the device call can fill
            // it.
            DataTemplate data = new DataTemplate
            {
                User = string.IsNullOrWhiteSpace(tbUserName.Text) ? CurrentSettings_v2.ActiveUser.PrintName : tbUserName.Text,
                UserUCode = string.IsNullOrWhiteSpace(tbUniqueCode.Text) ? CurrentSettings_v2.ActiveUser.UniqueCode : tbUniqueCode.Text,
                ReportCashSum = decimal.Zero
            };
            bool IsSuccess = Devices.PrintDeviceX(ref data, device);
            // Only a successful report is logged, with receipt type 7, the model's display text
            // and the cash sum the device returned.
            if (IsSuccess) BusinesLogic.Receipts.InsertReceipt(ECodeOperationType.Sale, 0, 0, 7, cbTypeDevice.Text, data.ReportCashSum, "");
        }

        /// <summary>
        /// Обработчик нажатия на кнопку Z-отчет
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void btnReportZ_Click(object sender, EventArgs e)
        {
            // Same user fallback as the X report. After a successful Z report, the receipt number
            // and cash sum come back through data and are logged with receipt type 6.
            DataTemplate data = new DataTemplate
            {
                User = string.IsNullOrWhiteSpace(tbUserName.Text) ? CurrentSettings_v2.ActiveUser.PrintName : tbUserName.Text,
                UserUCode = string.IsNullOrWhiteSpace(tbUniqueCode.Text) ? CurrentSettings_v2.ActiveUser.UniqueCode : tbUniqueCode.Text,
            };
            bool IsSuccess = Devices.PrintDeviceZ(ref data, device);
            if (IsSuccess) BusinesLogic.Receipts.InsertReceipt(ECodeOperationType.Sale, 0, data.ReceiptNumber, 6, cbTypeDevice.Text, data.ReportCashSum, "");
        }

        #region Otherwise.

        /// <summary>
        /// Проверяем корректность адреса
        /// </summary>
        /// <returns></returns>
        private bool CheckAddress()
        {
            // A hidden address box means the current layout uses no address, so the check passes
            // without looking at IPPort.
            if (tbIPPort.Visible == false) return true;

            // The scheme is prefixed so that a bare host:port string parses as an absolute Uri.
            var uriString = string.Format("http://{0}", device.IPPort);
            System.Uri uri;
            System.Net.IPAddress address;
            // Success needs the host to be an IP literal. IPPort is then rewritten as host:port,
            // so an address typed without a port gains 80, the http default.
            if (System.Uri.TryCreate(uriString, System.UriKind.Absolute, out uri) && System.Net.IPAddress.TryParse(uri.Host, out address))
            {
                device.IPPort = uri.Host + ":" + uri.Port;
                return true;
            }
            // A string that does not parse returns false and leaves IPPort unchanged. A parsed
            // host name is still rewritten to host:port but reports false, which btnSave_Click
            // only turns into a notice.
            if (uri == null) return false;
            device.IPPort = uri.Host + ":" + uri.Port;
            return false;
        }

        /// <summary>
        /// Сохранение информации об устройстве
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //Проверяем корректность адреса
            if (!CheckAddress())
            {
                // Informational only; saving carries on after the message.
                AppLogs.MessageLog("Указанный адрес может быть не корректен, для подключения используется маска IP:PORT.\nЕсли вы настраиваете подключение по доменному имени, данное сообщение можно проигнорировать.", ELogStatus.Information, true);
            }
            // A filled cashier INN must pass IsValidINN. On failure the Other tab is opened, the
            // box is focused and nothing is saved; an empty box is not checked.
            if (!string.IsNullOrWhiteSpace(tbUniqueCode.Text) && !Validations.IsValidINN(tbUniqueCode.Text, out string message, true))
            {
                AppLogs.MessageLog(message, ELogStatus.Information, true);
                tcMain.SelectedTab = tpOther;
                tbUniqueCode.Focus();
                return;
            }
            // Per-model checks on the port combo. A model that fails returns before anything is
            // written.
            switch ((EModelDevice)cbTypeDevice.SelectedValue)
            {
                case EModelDevice.ATOL_DTO_10:
                    // This model's driver settings are saved before the device record.
                    ATOLDTO10.SaveSettings();
                    break;

                case EModelDevice.ATOL_DTO_8:
                case EModelDevice.Shtrih_Light:
                case EModelDevice.ATOL_Web_Server:
                case EModelDevice.FilePrinter:
                case EModelDevice.Standart_57:
                case EModelDevice.Standart_80:
                case EModelDevice.Epson_ESCPOS:
                    //Сохраняем не проверяем
                    break;

                case EModelDevice.Incotex:
                    // This model needs some port entry, but unlike the default branch it accepts
                    // the USB entries.
                    if (string.IsNullOrEmpty(cbCOMNumber.Text))
                    {
                        AppLogs.MessageLog("Сохранение не возможно, нет доступных COM портов!", ELogStatus.Information, true);
                        return;
                    }
                    break;

                case EModelDevice.Port:
                    // With a network connection the port checks are skipped.
                    if (device.ConnectType == 1) break;
                    if (string.IsNullOrEmpty(cbCOMNumber.Text))
                    {
                        AppLogs.MessageLog("Сохранение не возможно, нет доступных COM портов!", ELogStatus.Information, true);
                        return;
                    }
                    if (cbCOMNumber.Text.Contains("USB"))
                    {
                        AppLogs.MessageLog("Сохранение не возможно, данное устройство не поддерживает соединение по USB!", ELogStatus.Information, true);
                        return;
                    }
                    break;

                case EModelDevice.Viki_Mini_FZ:
                    //Сохраняем с проверкой по COM
                    if (device.ConnectType == 1) break;
                    if (string.IsNullOrEmpty(cbCOMNumber.Text))
                    {
                        AppLogs.MessageLog("Сохранение не возможно, нет доступных COM портов!", ELogStatus.Information, true);
                        return;
                    }
                    if (cbCOMNumber.Text.Contains("USB"))
                    {
                        AppLogs.MessageLog("Сохранение не возможно, данное устройство не поддерживает соединение по USB!", ELogStatus.Information, true);
                        return;
                    }
                    // For example, "COM12" becomes "12" and is refused because 12 > 8, while
                    // "COM3" passes. Text that does not parse leaves comport at 0 and passes.
                    string temp = cbCOMNumber.Text.Replace("COM", "");
                    int.TryParse(temp, out int comport);
                    if (comport > 8)
                    {
                        AppLogs.MessageLog("Номер COM порта не должен быть больше 8 для данного типа устройства", ELogStatus.Information, true);
                        return;
                    }
                    break;

                default:
                    // The models with no case of their own land here: a port is required and USB
                    // entries are refused.
                    if (string.IsNullOrEmpty(cbCOMNumber.Text))
                    {
                        AppLogs.MessageLog("Сохранение не возможно, нет доступных COM портов!", ELogStatus.Information, true);
                        return;
                    }
                    if (cbCOMNumber.Text.Contains("USB"))
                    {
                        AppLogs.MessageLog("Сохранение не возможно, данное устройство не поддерживает соединение по USB!", ELogStatus.Information, true);
                        return;
                    }
                    break;
            }
            //Сохраняем данные, если выбраны все группы товаров
            if (chbAllPrintGroups.Checked)
            {
                // "0" is the marker that FDevicesEdit_Load reads back to tick the all-groups box
                // and disable the tree.
                device.PrintGroups = "0";
            }
            else
            {
                // Otherwise the list is rebuilt from the ticked nodes. If nothing is ticked it
                // ends up empty, and FillTreeView ticks every node when a blank list is loaded
                // again.
                CallRecursive(tvGoodsGroups);
            }
            // A blank display name falls back to the model's text in the combo.
            device.Name = string.IsNullOrWhiteSpace(device.Name) ? cbTypeDevice.Text : device.Name;
            // bsTemplates only has rows after the Template tab has been opened, so if it never
            // was, device.Template keeps its earlier value.
            if (bsTemplates.Current != null)
            {
                device.Template = ((DataRowView)bsTemplates.Current).Row["Guid"].ToString();
            }
            foreach (DataRow row in DeviceTemplate.RecordJson.Rows)
            {
                // json holds the text last read or written on the Template tab, and is empty if
                // that tab was never used. It goes into the in-memory record whose Guid equals
                // device.Template.
                if (device.Template == row["Guid"].ToString()) row["Json"] = json;
            }
            // Passes whether the form was opened for editing or for adding, so AddUpdateDevice can
            // update or insert.
            device.AddUpdateDevice(TypeChanges == TypesChanges.Edit);
            // Reached only after every check above has passed; it closes the dialog with OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Загружаем и показываем данные формы
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void FDevicesEdit_Load(object sender, EventArgs e)
        {
            // Builds the template context menu before anything else, then binds the template grid
            // to its data.
            CreateMenuTemplateScripts();
            dgvTemplates.DataSource = bsTemplates;
            // Each binding ties a control to one device property. The SelectedIndex bindings make
            // the order of the print-type and connection-type lists significant.
            cbTypeDevice.DataBindings.Add("SelectedValue", device, "Model");
            tbDisplayName.DataBindings.Add(new Binding("Text", device, "Name"));
            tbSerialNumber.DataBindings.Add(new Binding("Text", device, "SerialNumber"));
            cbPrintType.DataBindings.Add("SelectedIndex", device, "PrintType");
            cbConnectType.DataBindings.Add("SelectedIndex", device, "ConnectType");
            chbNotFiscalPrint.DataBindings.Add("Checked", device, "IsNotFiscalPrint");
            cbTaxSystem.DataBindings.Add("SelectedValue", device, "TaxSystem");
            // IPPort is bound to both the printer combo and the address box. It is a printer name
            // for the Standart models and an address for the others, and only one of the two
            // controls is visible at a time.
            cbPrinterName.DataBindings.Add("Text", device, "IPPort");
            tbIPPort.DataBindings.Add(new Binding("Text", device, "IPPort"));
            tbLogin.DataBindings.Add(new Binding("Text", device, "Login"));
            tbPassword.DataBindings.Add(new Binding("Text", device, "Password"));
            nudPriority.DataBindings.Add("Value", device, "Priority");
            cbCOMNumber.DataBindings.Add("Text", device, "COM");
            cbBaudRate.DataBindings.Add("Text", device, "BaudRate");
            nudTimeOut.DataBindings.Add("Value", device, "TimeOut");
            nudDepartmentPOS.DataBindings.Add("Value", device, "DepartmentPOS");
            tbUserName.DataBindings.Add("Text", device, "UserName");
            tbUniqueCode.DataBindings.Add("Text", device, "UserUniqueCode");
            chbUnloadDriver.DataBindings.Add("Checked", device, "IsUnloadDriver");
            chbElectronicReceipt.DataBindings.Add("Checked", device, "IsElectronicReceipt");
            // device.ID is bound to both the info label and the device ID box, so typing in the
            // box changes the number shown.
            lblDeviceNumberValue.DataBindings.Add("Text", device, "ID");
            tbDeviceID.DataBindings.Add(new Binding("Text", device, "ID"));
            tbPosTerminalID.DataBindings.Add(new Binding("Text", device, "PosTerminalID"));

            //Выставляем режим работы с группами товаров
            if (device.PrintGroups == "0")
            {
                // Setting the box's Checked raises chbAllPrintGroups_CheckedChanged, which sets
                // the tree's Enabled state the same way.
                tvGoodsGroups.Enabled = false;
                chbAllPrintGroups.Checked = true;
            }
            else
            {
                tvGoodsGroups.Enabled = true;
                chbAllPrintGroups.Checked = false;
            }
            // Runs last, once the bound Model and ConnectType values are in place, so the layout
            // matches the loaded device.
            this.LoadDeviceOptions_v2();
        }

        #endregion Otherwise.

        #region Работа с шаблонами чеков.

        #region Events.
        /// <summary>
        /// Сохранение шаблона чека
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            // A name is required because it also becomes the file name of the template.
            if (string.IsNullOrWhiteSpace(tbNameTemplate.Text))
            {
                AppLogs.MessageLog("Имя шаблона чека обязательно для указания", ELogStatus.Information, true);
                return;
            }
            //Создаем экземпляр объекта шаблона документа проверяем на null
            if (receipt == null) receipt = new TemplateReceipt();
            // Line numbers restart at 0 for each of the three sections.
            int Number = 0;
            //Записываем в поля объекта значения формы
            receipt.Name = tbNameTemplate.Text;
            // A new Guid is made only when the new-template box is ticked. Otherwise the receipt
            // keeps the Guid of the template last loaded, and the file is written under the
            // current name, so a renamed template yields a second file with the same Guid.
            if (chbNewTemplate.Checked) receipt.Guid = Guid.NewGuid().ToString();
            receipt.Header = new List<TemplateRow>();
            // Empty lines are dropped and the rest are numbered without gaps. For example, header
            // lines "A", "", "B" become rows 0 "A" and 1 "B".
            foreach (string line in tbHeader.Lines)
            {
                if (line == string.Empty)
                {
                    continue;
                }
                receipt.Header.Add(new TemplateRow
                {
                    Number = Number,
                    Line = line
                });
                Number++;
            }
            Number = 0;
            receipt.Detail = new List<TemplateRow>();
            foreach (string line in tbDetails.Lines)
            {
                if (line == string.Empty)
                {
                    continue;
                }
                receipt.Detail.Add(new TemplateRow
                {
                    Number = Number,
                    Line = line
                });
                Number++;
            }
            Number = 0;
            receipt.Footer = new List<TemplateRow>();
            foreach (string line in tbFooter.Lines)
            {
                if (line == string.Empty)
                {
                    continue;
                }
                receipt.Footer.Add(new TemplateRow
                {
                    Number = Number,
                    Line = line
                });
                Number++;
            }

            // The json field keeps this text, and btnSave_Click later copies it into the device's
            // template record.
            json = JsonConvert.SerializeObject(receipt, Formatting.Indented);
            //Сохраняем
            File.WriteAllText(Paths.GetPathTemplateReceipt + tbNameTemplate.Text + ".json", json);
            if (chbNewTemplate.Checked)
            {
                // A new row is appended and made current, so btnSave_Click takes its Guid.
                // Unticking the box afterwards makes the name read-only again through
                // chbNewTemplate_CheckedChanged.
                bsTemplates.AddNew();
                ((DataRowView)bsTemplates.Current).Row["Guid"] = receipt.Guid;
                ((DataRowView)bsTemplates.Current).Row["FilePath"] = Paths.GetPathTemplateReceipt + tbNameTemplate.Text + ".json";
                ((DataRowView)bsTemplates.Current).Row["Name"] = receipt.Name;
                bsTemplates.EndEdit();
                dgvTemplates.Refresh();
                chbNewTemplate.Checked = false;
            }
        }

        /// <summary>
        /// Загружаем список шаблонов из каталога приложения при открытии вкладки шаблонов
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void tcMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Acts only when the Template tab is being selected and the list is still empty, so
            // the folder is read once per form. Templates saved later are appended by
            // btnSaveTemplate_Click instead.
            if (e.TabPage.Name != tpTemplate.Name) return;
            if (bsTemplates.Count > 0) return;
            string path = Paths.GetPathTemplateReceipt;
            // Every file in the folder is parsed as a template. Each pass overwrites the json and
            // receipt fields, so until LoadTemplate runs they hold the last file read.
            string[] files = Directory.GetFiles(path);
            foreach (string file in files)
            {
                json = File.ReadAllText(file);
                receipt = JsonConvert.DeserializeObject<TemplateReceipt>(json);
                bsTemplates.AddNew();
                ((DataRowView)bsTemplates.Current).Row["Guid"] = receipt.Guid;
                ((DataRowView)bsTemplates.Current).Row["FilePath"] = file;
                ((DataRowView)bsTemplates.Current).Row["Name"] = receipt.Name;
                bsTemplates.EndEdit();
            }
            // When device.GUID is set, the row whose Guid equals device.Template is selected and
            // loaded, and if none matches nothing is loaded. When device.GUID is blank, the first
            // template is loaded.
            if (!string.IsNullOrWhiteSpace(device.GUID))
            {
                int index = bsTemplates.Find("Guid", device.Template);
                if (index != -1)
                {
                    bsTemplates.Position = index;
                    dgvTemplates.CurrentCell = dgvTemplates["colName", index];
                    LoadTemplate();
                }
            }   
            else
            {
                if(bsTemplates.Count > 0)
                {
                    bsTemplates.Position = 0;
                    LoadTemplate();
                }
            }
            // The Guid column is hidden again after binding, keeping only the name visible in the
            // grid.
            dgvTemplates.Columns["colGuid"].Visible = false;
        }

        /// <summary>
        /// Загрузка и отображение шаблона на форме
        /// </summary>
        private void LoadTemplate()
        {
            // Reads the file named in the current row's FilePath, so bsTemplates must already
            // point at the wanted row.
            json = File.ReadAllText(((DataRowView)bsTemplates.Current).Row["FilePath"].ToString());
            receipt = JsonConvert.DeserializeObject<TemplateReceipt>(json);
            tbNameTemplate.Text = receipt.Name;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            tbHeader.Clear();
            tbDetails.Clear();
            tbFooter.Clear();
            // Each row becomes one line through AppendLine, which leaves a trailing empty line in
            // every box; btnSaveTemplate_Click skips it. Assigning Text raises
            // tbTemplateLine_TextChanged and refreshes the section labels.
            foreach (TemplateRow row in receipt.Header.ToArray())
            {
                builder.AppendLine(row.Line);
            }
            tbHeader.Text = builder.ToString();
            builder.Clear();
            foreach (TemplateRow row in receipt.Detail.ToArray())
            {
                builder.AppendLine(row.Line);
            }
            tbDetails.Text = builder.ToString();
            builder.Clear();
            foreach (TemplateRow row in receipt.Footer.ToArray())
            {
                builder.AppendLine(row.Line);
            }
            tbFooter.Text = builder.ToString();
            // Unticks the new-template box, which makes the name read-only, so the next save keeps
            // this template's Guid.
            chbNewTemplate.Checked = false;
        }

        /// <summary>
        /// Загружаем шаблон в форму
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void dgvTemplates_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row. Clicking a data row moves bsTemplates.Current, which
            // LoadTemplate reads.
            if (e.RowIndex == -1) return;
            LoadTemplate();
        }

        /// <summary>
        /// Создание шаблона - выставление новых режимов
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void chbNewTemplate_CheckedChanged(object sender, EventArgs e)
        {
            // The name can be edited only while a new template is being created.
            if ((sender as CheckBox).Checked)
            {
                tbNameTemplate.ReadOnly = false;
                tbNameTemplate.Select();
            }
            else
            {
                tbNameTemplate.ReadOnly = true;
            }
        }
        #endregion Events.

        #endregion Работа с шаблонами чеков.
        /// <summary>
        /// Внесение средств в кассу
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void btnMoneyIn_Click(object sender, EventArgs e)
        {
            DataTemplate data = new DataTemplate
            {
                User = string.IsNullOrWhiteSpace(tbUserName.Text) ? CurrentSettings_v2.ActiveUser.PrintName : tbUserName.Text,
                UserUCode = string.IsNullOrWhiteSpace(tbUniqueCode.Text) ? CurrentSettings_v2.ActiveUser.UniqueCode : tbUniqueCode.Text
            };
            // An amount that does not parse returns silently; the KeyPress filter keeps the box to
            // digits and one separator.
            if (!decimal.TryParse(tbSumMoneyInOut.Text, out decimal sumMoneyInOut))
            {
                return;
            }
            data.SumMoneyInOut = sumMoneyInOut;
            // A zero amount is refused with a warning, for example the zero that
            // tbSumMoneyInOut_Validating puts into an emptied box.
            if(sumMoneyInOut == decimal.Zero)
            {
                AppLogs.MessageLog("Не возможно сделать внесение нулевой суммы", ELogStatus.Warning, true);
                return;
            }
            bool IsSuccess = Devices.MoneyInOut(device, ref data);
            // Only a successful operation is logged, with the positive amount and the MoneyIn
            // receipt type.
            if (IsSuccess) BusinesLogic.Receipts.InsertReceipt(ECodeOperationType.Sale, 0, 0, (int)BusinesLogic.EReceiptType.MoneyIn, cbTypeDevice.Text, sumMoneyInOut, "");
        }

        /// <summary>
        /// Выплата средств из кассы
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void btnMoneyOut_Click(object sender, EventArgs e)
        {
            DataTemplate data = new DataTemplate
            {
                User = string.IsNullOrWhiteSpace(tbUserName.Text) ? CurrentSettings_v2.ActiveUser.PrintName : tbUserName.Text,
                UserUCode = string.IsNullOrWhiteSpace(tbUniqueCode.Text) ? CurrentSettings_v2.ActiveUser.UniqueCode : tbUniqueCode.Text
            };
            if (!decimal.TryParse(tbSumMoneyInOut.Text, out decimal sumMoneyInOut))
            {
                return;
            }
            // The device receives the negated amount, so 150 is sent as -150. The log below
            // records the positive 150 under the MoneyOut type.
            data.SumMoneyInOut = -sumMoneyInOut;
            if (sumMoneyInOut == decimal.Zero)
            {
                AppLogs.MessageLog("Не возможно сделать внесение нулевой суммы", ELogStatus.Warning, true);
                return;
            }
            bool IsSuccess = Devices.MoneyInOut(device, ref data);
            if (IsSuccess) BusinesLogic.Receipts.InsertReceipt(ECodeOperationType.Sale, 0, 0, (int)BusinesLogic.EReceiptType.MoneyOut, cbTypeDevice.Text, sumMoneyInOut, "");
        }

        #region group printing
        /// <summary>
        /// Вывести на печать все отмеченные группы товаров
        /// </summary>
        /// <param name="treeNode">Корень дерева</param>
        private void PrintRecursive(TreeNode treeNode)
        {
            // Depth-first, it appends the Tag of every ticked child. For example, root 1 (ticked)
            // with child 5 (ticked) and root 2 (unticked) with child 9 (ticked) gives "1", then
            // "1,5", then "1,5,9"; an unticked parent does not stop its children from being added.
            foreach (TreeNode tn in treeNode.Nodes)
            {
                if (tn.Checked)
                {
                    device.PrintGroups = (string.IsNullOrWhiteSpace(device.PrintGroups)) ? tn.Tag.ToString() : string.Format("{0},{1}", device.PrintGroups, tn.Tag);
                }
                PrintRecursive(tn);
            }
        }

        /// <summary>
        /// Вызываем рекурсивный обход дерева
        /// </summary>
        /// <param name="treeView">Дерево</param>
        private void CallRecursive(TreeView treeView)
        {
            TreeNodeCollection nodes = treeView.Nodes;
            // Starts from an empty list so the result reflects only the current ticks. It then
            // adds each ticked root and walks its subtree through PrintRecursive.
            device.PrintGroups = string.Empty;

            foreach (TreeNode n in nodes)
            {
                if (n.Checked)
                {
                    device.PrintGroups = (string.IsNullOrWhiteSpace(device.PrintGroups)) ? n.Tag.ToString() : string.Format("{0},{1}", device.PrintGroups, n.Tag);
                }
                PrintRecursive(n);
            }
        }

        /// <summary>
        /// Загружаем типы групп в контрол с проставлением галок в зависимости от характеристики устройства
        /// </summary>
        /// <param name="treeView">Контроль</param>
        /// <param name="dt">Таблица групп</param>
        private void FillTreeView(TreeView treeView, DataTable dt)
        {
            treeView.Nodes.Clear();
            // Roots are the rows with ParentID 0. Each node's Tag holds the row ID, which is what
            // PrintGroups stores and what FillNode filters children by.
            DataRow[] rows = dt.Select("ParentID = 0");
            foreach (DataRow dr in rows)
            {
                TreeNode tr = new TreeNode(dr["Name"].ToString())
                {
                    Tag = dr["ID"]
                };
                //Это значит что выбрана опция печати всех групп товаров, устанавливаем галки
                if (string.IsNullOrWhiteSpace(device.PrintGroups))
                {
                    // A blank PrintGroups ticks every node.
                    tr.Checked = true;
                }
                else
                {
                    // Each comma part is compared as text with the node's ID, so "3,7" ticks the
                    // groups with IDs 3 and 7.
                    foreach (string printGroupId in device.PrintGroups.Split(','))
                        if (printGroupId == tr.Tag.ToString()) tr.Checked = true;
                }
                // The node is added before its children are loaded under it.
                treeView.Nodes.Add(tr);
                FillNode(tr, dt);
            }
        }
        #endregion

        /// <summary>
        /// Рекурсивная загрузка групп в контрол с проставлением галок в зависимости от характеристики устройства
        /// </summary>
        /// <param name="parentNode">Родительский узел</param>
        /// <param name="dt">Таблица групп</param>
        private void FillNode(TreeNode parentNode, DataTable dt)
        {
            // The filter is built from the parent's Tag, so a parent with ID 7 selects "ParentID =
            // 7". The recursion stops at groups with no children.
            DataRow[] rows = dt.Select($"ParentID = {parentNode.Tag}");
            foreach (DataRow dr in rows)
            {
                TreeNode tr = new TreeNode(dr["Name"].ToString())
                {
                    Tag = dr["ID"]
                };
                if (string.IsNullOrWhiteSpace(device.PrintGroups))
                {
                    tr.Checked = true;
                }
                else
                {
                    foreach (string printGroupId in device.PrintGroups.Split(','))
                        if (printGroupId == tr.Tag.ToString()) tr.Checked = true;
                }
                parentNode.Nodes.Add(tr);
                FillNode(tr, dt);
            }
        }

        /// <summary>
        /// Проверка ввода суммы внесения и выплаты
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void tbSumMoneyInOut_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An emptied amount box gets zero formatted with two decimals in the current culture.
            if (string.IsNullOrEmpty((sender as TextBox).Text))
            {
                (sender as TextBox).Text = $"{0:0.00}";
            }
        }

        /// <summary>
        /// Проверка вводимых символов в сумму для внесения и выплаты
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void tbSumMoneyInOut_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                // Both '.' and ',' become the current culture's decimal separator. A second
                // separator is refused, so with "12,5" in the box another comma is swallowed.
                e.KeyChar = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                e.Handled = (sender as TextBox)?.Text?.Contains(e.KeyChar) ?? false;
            }
            else e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
        }

        /// <summary>
        /// Обработчик события изменения выбора chbAllPrintGroups
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void chbAllPrintGroups_CheckedChanged(object sender, EventArgs e)
        {
            // The tree is usable only while the all-groups option is off. Toggling the option does
            // not change any node's tick.
            tvGoodsGroups.Enabled = (sender as CheckBox).Checked ? false : true;
        }

        /// <summary>
        /// Открыть денежный ящик
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void btnOpenDriwer_Click(object sender, EventArgs e)
        {
            // Acts on the device at once with the current, possibly unsaved, settings.
            Devices.OpenDrawer(device);
        }

        #region Создание и тестирование шаблонов
        /// <summary>
        /// Создание меню шаблонов
        /// </summary>
        private void CreateMenuTemplateScripts()
        {
            // The nine headings are added in a fixed order because each macro's Item1 picks its
            // heading by position. Reordering these lines would file macros under other headings.
            cmsTemplate.Items.Add("Специальные");
            cmsTemplate.Items.Add("Партнёр");
            cmsTemplate.Items.Add("Пользователь");
            cmsTemplate.Items.Add("Организация");
            cmsTemplate.Items.Add("Товары");
            cmsTemplate.Items.Add("Итоги\\оплаты");
            cmsTemplate.Items.Add("Дизайн");
            cmsTemplate.Items.Add("Разное");
            cmsTemplate.Items.Add("Стол");
            // Each macro's Item2 is the text to insert and is kept in Tag. Item3 is the menu
            // caption, falling back to Item2 when blank.
            var macros = LormeVan.DeviceManager.Scripts.GetMacros();
            foreach (var macro in macros)
            {
                var tsmi = new ToolStripMenuItem();
                tsmi.Click += new EventHandler(Tsmi_Click);
                tsmi.Tag = macro.Item2;
                tsmi.Text = string.IsNullOrWhiteSpace(macro.Item3) ? macro.Item2 : macro.Item3;
                ((ToolStripMenuItem)cmsTemplate.Items[macro.Item1]).DropDownItems.Add(tsmi);
            }
        }

        /// <summary>
        /// Вставляем макрос в строку по указанию курсора
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void Tsmi_Click(object sender, EventArgs e)
        {
            // All three template boxes share this menu, and SourceControl is the box that opened
            // it. The macro text is inserted at that box's caret.
            var txt = (TextBox)cmsTemplate.SourceControl;
            txt.Text = txt.Text.Insert(txt.SelectionStart, ((ToolStripMenuItem)sender).Tag.ToString());
        }

        /// <summary>
        /// Тестирование шаблонов
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void btnSpecialTest_Click(object sender, EventArgs e)
        {
            // Wraps the full device list in a binding source, tags the data with this device's
            // GUID, and sends the header box's text as BankSlip through the "Bank" service
            // document.
            BindingSource bs = new BindingSource();
            bs.DataSource = Devices.GetDevices;
            DataTemplate data = new DataTemplate();
            data.DeviceGUID = device.GUID;
            data.BankSlip = tbHeader.Text;
            Devices.PrintDeviceServiceDoc(bs, ref data, "Bank");
        }
        #endregion

        #region Выбор галок в дереве групп
        /// <summary>
        /// Обработчик события нажатия галки группы товаров
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void tvGoodsGroups_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting a child's Checked raises AfterCheck for that child too, so the tick cascades
            // through the whole subtree. Unticking a parent unticks all of its descendants.
            foreach (TreeNode child in e.Node.Nodes)
                child.Checked = e.Node.Checked;
        }

        /// <summary>
        /// Контекстное меню для выбора галок всех групп
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void tsmiChecked_Click(object sender, EventArgs e)
        {
            // Both menu items share this handler, and the item's Name decides tick or untick. Only
            // roots are set here; AfterCheck carries the change down.
            foreach (TreeNode node in tvGoodsGroups.Nodes)
                node.Checked = (sender as ToolStripMenuItem).Name == "tsmiCheckedAllGroups";
        }
        #endregion

        /// <summary>
        /// Для подсчета строк
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void tbTemplateLine_TextChanged(object sender, EventArgs e)
        {
            // Reports the caret's line, that line's length and the line count in the section's
            // label. For example, a caret on the second line "TOTAL" of a three-line header shows
            // ТС:2|ДС:5|С:3, and an empty box shows zeros except ТС:1.
            TextBox tb = (TextBox)sender;
            // Get the isolated line
            int lineNumber = tb.GetLineFromCharIndex(tb.SelectionStart);
            int lineLength = tb.Lines.Length == 0 ? 0 : tb.Lines[lineNumber].Length;
            int countAllLine = tb.Lines.Length;
            switch (tb.Name)
            {
                case "tbHeader":
                    lblHeader.Text = $"Верхняя часть чека (Header)      ТС:{lineNumber + 1}|ДС:{lineLength}|С:{countAllLine}";
                    break;

                case "tbDetails":
                    lblDetails.Text = $"Средняя часть (Details)          ТС:{lineNumber + 1}|ДС:{lineLength}|С:{countAllLine}";
                    break;

                case "tbFooter":
                    lblFooter.Text = $"Нижняя часть (Footer)            ТС:{lineNumber + 1}|ДС:{lineLength}|С:{countAllLine}";
                    break;
            }
        }

        /// <summary>
        /// Разрешаем только число в текстовом поле ИНН пользователя
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void tbUniqueCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the three listed character codes, codes 48–57 (the ASCII digits) and 8 get
            // through; every other key is swallowed. Together with MaxLength 12 this keeps the INN
            // box numeric, and btnSave_Click still checks it with IsValidINN.
            if (e.KeyChar == 22 || e.KeyChar == 3 || e.KeyChar == 24)
            {
                e.Handled = false;
            }
            else if (e.KeyChar > 47 && e.KeyChar < 58 || e.KeyChar == 8) e.Handled = false;
            else e.Handled = true;
        }

        /// <summary>
        /// Изменился тип подключения устройства
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void cbConnectType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Stores the chosen index and reruns the layout. Model cases that assign ConnectType
            // themselves override this choice, so it lasts only for Port, Viki_Mini_FZ and the
            // driver-layout models.
            device.ConnectType = cbConnectType.SelectedIndex;
            LoadDeviceOptions_v2();
        }

        /// <summary>
        /// Изменился режим - Фискальный или Нефискальный
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void chbNotFiscalPrint_CheckedChanged(object sender, EventArgs e)
        {
            // Runs whenever Checked changes, including changes made by the binding. Ticked forces
            // PrintType 1 (the second print-type item) and locks the combo; unticked resets it to
            // 0 and unlocks it.
            device.IsNotFiscalPrint = ((CheckBox)sender).Checked;
            if (((CheckBox)sender).Checked)
            {
                device.PrintType = 1;
                cbPrintType.Enabled = false;
            }
            else
            {
                device.PrintType = 0;
                cbPrintType.Enabled = true;
            }
        }

        /// <summary>
        /// Ссылки на драйвера оборудования
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void lblDownloadLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Tag is set per model by LoadDeviceOptions_v2 and opened with the system's default
            // handler.
            System.Diagnostics.Process.Start(((LinkLabel)sender).Tag.ToString());
        }

        /// <summary>
        /// Проверка соединения с устройством
        /// </summary>
        /// <param name="sender">Объект</param>
        /// <param name="e">Данные события</param>
        private void btnTest_Click(object sender, EventArgs e)
        {
            ATOLWEBServer.ATOLWEBCommon common = null;
            DataTemplate data = new DataTemplate();
            // Only the four models that LoadDeviceOptions_v2 gives a visible test button have a
            // case; for any other model nothing happens.
            switch ((EModelDevice)device.Model)
            {
                case EModelDevice.ATOL_Web_Server:
                    // Queries the server at IPPort for the device with this ID. A null reply or
                    // missing DeviceInfo stops with a "no connection" message.
                    common = ATOLWEB.GetInfo(device.IPPort, device.ID);
                    if(common == null || common.DeviceInfo == null)
                    {
                        AppLogs.MessageLog("Нет связи с устройством", ELogStatus.Information, true);
                        return;
                    }
                    lblInfo.Text = $"Модель: {common.DeviceInfo?.ModelName} | Прошивка: {common.DeviceInfo?.FirmwareVersion} | ФФД ККТ: {common.DeviceInfo?.FFDVersion}";
                    // The reported serial is copied only into an empty serial box, so a serial
                    // typed by the user is kept. The same rule applies in each case below.
                    tbSerialNumber.Text = string.IsNullOrWhiteSpace(tbSerialNumber.Text) ? common.DeviceInfo?.Serial : tbSerialNumber.Text;
                    break;

                case EModelDevice.ATOL_DTO_10:
                    // This driver call takes an empty DataTemplate and no address; the connection
                    // comes from the driver's own settings.
                    common = ATOLDTO10.GetInfo(data);
                    if (common == null || common.DeviceInfo == null)
                    {
                        AppLogs.MessageLog("Нет связи с устройством", ELogStatus.Information, true);
                        return;
                    }
                    lblInfo.Text = $"Модель: {common.DeviceInfo?.ModelName} | Прошивка: {common.DeviceInfo?.FirmwareVersion} | ФФД ККТ: {common.DeviceInfo?.FFDVersion}";
                    tbSerialNumber.Text = string.IsNullOrWhiteSpace(tbSerialNumber.Text) ? common.DeviceInfo?.Serial : tbSerialNumber.Text;
                    break;

                case EModelDevice.Shtrih_Light:
                    // Uses the logical device number held in device.ID.
                    common = ShtrihM.GetInfo(device.ID, data);
                    if (common == null || common.DeviceInfo == null)
                    {
                        AppLogs.MessageLog("Нет связи с устройством", ELogStatus.Information, true);
                        return;
                    }
                    lblInfo.Text = $"Модель: {common.DeviceInfo?.ModelName} | Прошивка: {common.DeviceInfo?.FirmwareVersion} | ФФД ККТ: {common.DeviceInfo?.FFDVersion}";
                    tbSerialNumber.Text = string.IsNullOrWhiteSpace(tbSerialNumber.Text) ? common.DeviceInfo?.Serial : tbSerialNumber.Text;
                    break;

                case EModelDevice.Viki_Print_57_ENG:
                    // Passes the whole device object, so its COM settings are used for the
                    // request.
                    common = VikiPrint_v2.GetInfo(device);
                    if (common == null || common.DeviceInfo == null)
                    {
                        AppLogs.MessageLog("Нет связи с устройством", ELogStatus.Information, true);
                        return;
                    }
                    lblInfo.Text = $"Модель: {common.DeviceInfo?.ModelName} | Прошивка: {common.DeviceInfo?.FirmwareVersion} | ФФД ККТ: {common.DeviceInfo?.FFDVersion}";
                    tbSerialNumber.Text = string.IsNullOrWhiteSpace(tbSerialNumber.Text) ? common.DeviceInfo?.Serial : tbSerialNumber.Text;
                    break;
            }
        }
    }
}
