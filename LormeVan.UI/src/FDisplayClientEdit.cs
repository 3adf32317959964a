/*
 * Edits one customer-display device row through a BindingSource and can send a test message to the
 * hardware. The constructor fills the model list and the serial ports. Load binds controls to the
 * current row in edit mode, and LoadDeviceOptions shows or hides controls for the chosen model.
 * Save writes the control values into a new or current row, joining the three text fields into one
 * semicolon-separated Advertising column, then hands the table to Devices.GetDevices. Test opens a
 * port kept in devicesCOM and sends text on a background task tied to the shared cts, and closing
 * the form cancels that task and closes the port.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using System;
using System.Data;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FDisplayClientEdit : Form
    {
        DataSet dsGlobalData;
        /// <summary>
        /// Its Current row is the record being edited; Save ends the edit on it and Cancel or
        /// Escape cancels it.
        /// </summary>
        BindingSource bsDSpecial;
        /// <summary>
        /// Shared by every test send: each new request cancels and replaces it, and FormClosing
        /// cancels and disposes it.
        /// </summary>
        CancellationTokenSource cts;

        public string DeviceName { get; set; }
        public string GoodsGroups { get; set; }
        private string TestMessage { get; set; }
        /// <summary>
        /// Load reads it from the row's DeviceID and the driver property dialog can set it. Save
        /// writes it back to DeviceID, and the client-text test passes it to the device.
        /// </summary>
        private int DeviceNumber { get; set; }

        /// <summary>
        /// Holds at most one open test device, because each test closes and clears the previous one
        /// before adding its own.
        /// </summary>
        private System.Collections.Generic.List<DevicesCOM> devicesCOM = new System.Collections.Generic.List<DevicesCOM>();

        /// <summary>
        /// Compared with TypesChanges values: Add makes Save append a new row, and any other value
        /// edits the current row and binds controls in Load.
        /// </summary>
        public int TypeChange = 0;

        /// <summary>
        /// Written into the GroupID column of newly added rows only.
        /// </summary>
        public int GroupID = 7; //Группа устройства

        public FDisplayClientEdit(BindingSource bs, DataSet dsGlobalData = null)
        {
            bsDSpecial = bs;
            this.dsGlobalData = dsGlobalData;

            InitializeComponent();

            // SelectedValue is the model ID, which the rest of the form casts to
            // EModelDisplayClient to choose behaviour.
            cbTypeDevice.DataSource = Devices.ModelDisplayClient;
            cbTypeDevice.ValueMember = "ID";
            cbTypeDevice.DisplayMember = "Name";

            // Ports are listed once, at construction. If there are none, COM models get a disabled
            // Test button and Save refuses them.
            string[] allPortName = SerialPort.GetPortNames();
            cbCOMNumber.Items.Clear();
            cbCOMNumber.Items.AddRange(allPortName);
        }

        /// <summary>
        /// Правка устройства из справочника оборудования (FDictionaryDevices): его строка в таблице устройств
        /// (новая, если её там нет); после сохранения поля строки переносятся в устройство.
        /// </summary>
        public FDisplayClientEdit(Devices_v2 device) : this(new BindingSource())
        {
            // The row lookup picks the mode: a found row means Edit and a missing one means Add.
            // bsDevices then replaces the empty BindingSource made by the chained constructor.
            TypeChange = (int)(device.FindLegacyRow() ? TypesChanges.Edit : TypesChanges.Add);
            bsDSpecial = device.bsDevices;
            // The device is refreshed from the row only when the dialog closed with OK, so Cancel
            // or Escape leaves it as it was.
            FormClosed += (s, e) => { if (DialogResult == DialogResult.OK) device.GetDevice(); };
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Undoes changes that bound controls pushed into the current row but that were not yet
            // committed.
            bsDSpecial.CancelEdit();
            DialogResult = DialogResult.Cancel;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // KeyPreview is set on the form, so Escape reaches this handler from any control.
            // Like btnCancel, it calls CancelEdit on the binding source.
            if (e.KeyCode == Keys.Escape)
            {
                bsDSpecial.CancelEdit();
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// First resets every model-dependent control to a default, then the switch turns on only
        /// what the selected model needs. Without that reset, controls shown for a previously
        /// chosen model would stay visible. The baud rate also goes back to 9600 on every call.
        /// </summary>
        private void LoadDeviceOptions()
        {
            string[] listSpeedPort = { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" };

            cbBaudRate.Items.Clear();
            cbBaudRate.Items.AddRange(listSpeedPort);
            cbBaudRate.Text = "9600";

            lblTestLine2.Visible = true;
            tbTestLine2.Visible = true;

            gbComCon.Visible = false;
            btnOpenProperty.Visible = false;
            chbLoadFonts.Visible = false;

            lblClosePOS.Visible = true;
            tbClosePOS.Visible = true;

            switch ((EModelDisplayClient)cbTypeDevice.SelectedValue)
            {
                case EModelDisplayClient.ATOL_PD2800_EPSON:
                    chbLoadFonts.Visible = true;
                    gbComCon.Visible = true;
                    chbLoadFonts.Visible = true;

                    // With no serial ports the Test button is disabled for this model.
                    if (cbCOMNumber.Items.Count == 0)
                        btnTest.Enabled = false;
                    break;
                case EModelDisplayClient.MERTECH_QR_PAY:
                    lblTestLine2.Visible = false;
                    tbTestLine2.Visible = false;
                    lblClosePOS.Visible = false;
                    tbClosePOS.Visible = false;
                    // This model uses only the first line, prefilled here with a link; the second
                    // line and the closed-register text are hidden.
                    tbTestLine1.Text = "https://display.example";
                    chbLoadFonts.Visible = false;
                    gbComCon.Visible = true;

                    if (cbCOMNumber.Items.Count == 0)
                        btnTest.Enabled = false;
                    break;
                case EModelDisplayClient.SHTRIH_T_D3:
                    btnOpenProperty.Visible = true;
                    break;
                case EModelDisplayClient.SHTRIH_M_T13_PN_K:
                    btnTest.Enabled = true;
                    break;
            }
        }

        private void cbTypeDevice_SelectionChangeCommitted(object sender, EventArgs e)
        {
            LoadDeviceOptions();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Models that need a COM port cannot be saved without one; the warning and return keep
            // the dialog open with nothing written.
            switch ((EModelDisplayClient)cbTypeDevice.SelectedValue)
            {
                case EModelDisplayClient.ATOL_PD2800_EPSON:
                case EModelDisplayClient.MERTECH_QR_PAY:
                    if (string.IsNullOrEmpty(cbCOMNumber.Text))
                    {
                        AppLogs.MessageLog("Сохранение не возможно, нет доступных COM портов!", ELogStatus.Warning, true);
                        return;
                    }
                    break;
                case EModelDisplayClient.SHTRIH_T_D3:
                    break;
            }

            switch (TypeChange)
            {
                case (int)TypesChanges.Add:
                    // AddNew appends a row and makes it Current, so the following assignments fill
                    // that new row. EndEdit then commits it, and every new row gets TimeOut 100
                    // and Status true.
                    bsDSpecial.AddNew();
                    ((DataRowView)bsDSpecial.Current)["GUID"] = Guid.NewGuid().ToString();
                    ((DataRowView)bsDSpecial.Current)["DeviceID"] = DeviceNumber.ToString();
                    ((DataRowView)bsDSpecial.Current)["DeviceType"] = (int)cbTypeDevice.SelectedValue;
                    ((DataRowView)bsDSpecial.Current)["Name"] = tbDisplayName.Text;
                    ((DataRowView)bsDSpecial.Current)["COMNumber"] = cbCOMNumber.Text;
                    ((DataRowView)bsDSpecial.Current)["BaudRate"] = Convert.ToInt32(cbBaudRate.Text);
                    ((DataRowView)bsDSpecial.Current)["TimeOut"] = 100;
                    ((DataRowView)bsDSpecial.Current)["Advertising"] = $"{tbTestLine1.Text};{tbTestLine2.Text};{tbClosePOS.Text}";
                    ((DataRowView)bsDSpecial.Current)["IsLoadFont"] = chbLoadFonts.Checked;
                    ((DataRowView)bsDSpecial.Current)["GroupID"] = GroupID;
                    ((DataRowView)bsDSpecial.Current)["Status"] = true;
                    bsDSpecial.EndEdit();
                    break;

                // In edit mode the name, port, baud rate and model already reach the row through
                // the bindings made in Load, so only the unbound values are written here.
                default:
                    ((DataRowView)bsDSpecial.Current)["Advertising"] = $"{tbTestLine1.Text};{tbTestLine2.Text};{tbClosePOS.Text}";
                    ((DataRowView)bsDSpecial.Current)["IsLoadFont"] = chbLoadFonts.Checked;
                    ((DataRowView)bsDSpecial.Current)["DeviceID"] = DeviceNumber.ToString();
                    bsDSpecial.EndEdit();
                    break;
            }

            // Devices.GetDevices is replaced only when the row has pending Added or Modified
            // changes; an untouched edit leaves it unchanged.
            if (((DataRowView)bsDSpecial.Current).Row.RowState == DataRowState.Added ||
                ((DataRowView)bsDSpecial.Current).Row.RowState == DataRowState.Modified)
            {
                Devices.GetDevices = (DataTable)bsDSpecial.DataSource;
            }

            DialogResult = DialogResult.OK;
        }

        private void FDevicesEdit_Load(object sender, EventArgs e)
        {
            switch (TypeChange)
            {
                case (int)TypesChanges.Edit:
                    // The model is bound first so LoadDeviceOptions sees the stored model. Port
                    // and baud rate are bound after it, so the stored rate replaces the 9600 that
                    // LoadDeviceOptions sets.
                    cbTypeDevice.DataBindings.Add("Selectedvalue", bsDSpecial.Current, "DeviceType");
                    LoadDeviceOptions();
                    tbDisplayName.DataBindings.Add("Text", bsDSpecial.Current, "Name");
                    cbCOMNumber.DataBindings.Add("Text", bsDSpecial.Current, "COMNumber");
                    cbBaudRate.DataBindings.Add("Text", bsDSpecial.Current, "BaudRate");

                    // TryParse leaves false when the column is DBNull or not a boolean string.
                    bool.TryParse((((DataRowView)bsDSpecial.Current)["IsLoadFont"]).ToString(), out bool isLoadFond);
                    chbLoadFonts.Checked = isLoadFond;

                    // Load splits the text that Save joined with ';'. For example, "Hello;Line
                    // two" gives two parts, so the closed-register field becomes empty, and an
                    // empty column gives one empty first line.
                    string[] advertising = ((DataRowView)bsDSpecial.Current)["Advertising"].ToString().Split(';');

                    tbTestLine1.Text = advertising[0];
                    tbTestLine2.Text = advertising.Length >= 2 ? advertising[1] : string.Empty;
                    tbClosePOS.Text = advertising.Length >= 3 ? advertising[2] : string.Empty;

                    // An empty or non-numeric DeviceID gives 0.
                    int.TryParse((((DataRowView)bsDSpecial.Current)["DeviceID"]).ToString(), out int DeviceID);
                    DeviceNumber = DeviceID;
                    break;
                default:
                    LoadDeviceOptions();
                    break;
            }
        }

        private void RequestDisplayClient(System.Collections.Generic.List<DevicesCOM> devicesCOM, string MessageLine1, string MessageLine2 = "")
        {
            // Cancels any send still running, then replaces the token source and starts a new send
            // with the fresh one. Right after Cancel the token reports a cancellation request, so
            // the new send normally starts.
            if (cts == null)
                cts = new CancellationTokenSource();

            cts.Cancel(true);

            if (cts.Token.IsCancellationRequested)
            {
                cts.Dispose();
                cts = new CancellationTokenSource();
                RequestDisplayClientAsync(devicesCOM, cts, MessageLine1, MessageLine2);
            }
        }

        private void RequestDisplayQR(System.Collections.Generic.List<DevicesCOM> devicesCOM, string message)
        {
            if (cts == null)
                cts = new CancellationTokenSource();

            cts.Cancel(true);

            if (cts.Token.IsCancellationRequested)
            {
                cts.Dispose();
                cts = new CancellationTokenSource();
                RequestDisplayQRAsync(devicesCOM, cts, message);
            }
        }

        /// <summary>
        /// The caller does not await this method. The send runs on a thread-pool task, and any
        /// exception from it, including cancellation, is swallowed, so a failed send shows nothing
        /// to the user.
        /// </summary>
        public async void RequestDisplayClientAsync(System.Collections.Generic.List<DevicesCOM> devicesCOM, CancellationTokenSource cts, string MessageLine1, string MessageLine2 = "")
        {
            try
            {
                await Task.Run(() => Devices.SendTextDisplayClient(devicesCOM, cts.Token, MessageLine1, MessageLine2, true), cts.Token);
            }
            catch (Exception)
            { }
        }

        public async void RequestDisplayQRAsync(System.Collections.Generic.List<DevicesCOM> devicesCOM, CancellationTokenSource cts, string message)
        {
            try
            {
                await Task.Run(() => Devices.SendTextDisplayQR(devicesCOM, cts.Token, message, true), cts.Token);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Stops and closes the previous test device first; the one-second wait follows the
        /// cancellation and comes before the port is closed. It then opens a port with the current
        /// settings, loads fonts, stores the result on the device, and sends both text lines.
        /// </summary>
        private async void TestDisplayClient()
        {
            if (devicesCOM.Count > 0)
            {
                if (cts != null)
                {
                    cts.Cancel(true);
                    Thread.Sleep(1000);
                }

                devicesCOM[0].ClosePort();
                devicesCOM.Clear();
            }

            // The timeout of 100 matches the TimeOut value saved for new rows.
            DevicesCOM itemDevice = new DevicesCOM(cbCOMNumber.Text, Convert.ToInt32(cbBaudRate.Text),
                                                    100, (int)cbTypeDevice.SelectedValue, false, DeviceNumber);

            if (!itemDevice.OpenPortSpecial())
            {
                AppLogs.MessageLog("Не удалось передать текст на дисплей покупателя.", ELogStatus.Warning, true);
                return;
            }

            itemDevice.IsLoadFont = await Devices.LoadFontDisplayClientAsync(itemDevice);
            devicesCOM.Add(itemDevice);

            RequestDisplayClient(devicesCOM, tbTestLine1.Text, tbTestLine2.Text);
        }

        private async void TestDisplayQR()
        {
            if (devicesCOM.Count > 0)
            {
                if (cts != null)
                {
                    cts.Cancel(true);
                    Thread.Sleep(1000);
                }

                devicesCOM[0].ClosePort();
                devicesCOM.Clear();
            }

            // Unlike the client-text test, this device is created with 0 rather than DeviceNumber.
            DevicesCOM itemDevice = new DevicesCOM(cbCOMNumber.Text, Convert.ToInt32(cbBaudRate.Text),
                                                    100, (int)cbTypeDevice.SelectedValue, false, 0);

            if (!itemDevice.OpenPortSpecial())
            {
                AppLogs.MessageLog("Не удалось передать текст на дисплей покупателя.", ELogStatus.Warning, true);
                return;
            }

            devicesCOM.Add(itemDevice);

            RequestDisplayQR(devicesCOM, tbTestLine1.Text);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Models without a test branch only log an informational message.
            switch ((EModelDisplayClient)cbTypeDevice.SelectedValue)
            {
                case EModelDisplayClient.ATOL_PD2800_EPSON:
                case EModelDisplayClient.SHTRIH_T_D3:
                case EModelDisplayClient.SHTRIH_M_T13_PN_K:
                    TestDisplayClient();
                    break;
                case EModelDisplayClient.MERTECH_QR_PAY:
                    TestDisplayQR();
                    break;
                default:
                    AppLogs.MessageLog("Странно, но по какой-то причине для этого дисплея мы не реализовали ни тестирования, ни выгрузки. Пожалуйста сообщите нам об этом.", ELogStatus.Information, false);
                    break;
            }
        }

        private void FDisplayClientEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The send task is asked to stop before its port is closed.
            if (cts != null)
            {
                cts.Cancel(true);
                cts.Dispose();
            }

            if (devicesCOM.Count > 0)
            {
                devicesCOM[0].ClosePort();
                devicesCOM.Clear();
            }
        }

        private void btnOpenProperty_Click(object sender, EventArgs e)
        {
            AppLogs.MessageLog("Для записи настроек может потребоваться запуск программы или драйвера штриха от имени администратора.\n" +
                "Драйвер использует запись настроек логических устройств в реестр.", ELogStatus.Warning, true);

            // The number returned by the driver dialog is kept in DeviceNumber, which Save writes
            // into DeviceID.
            DeviceNumber = SHTRIH_T_D3.ShowProperties();
        }
    }
}
