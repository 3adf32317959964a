/*
 * Edits one POS terminal row in a device BindingSource and runs terminal service reports. The
 * constructor fills the model list, and Load either binds the fields to the current row (Update)
 * or preselects a model. Save either appends a filled row (Add) or writes only the checkbox
 * (Update), then publishes the table to Devices.GetDevices. Each report button calls a terminal
 * operation through Devices_v2, then prints a service document through the first row whose GroupID
 * is 1.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using static LormeVan.DeviceManager.Scripts;
using System;
using System.Data;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FPOSEdit : Form
    {
        /// <summary>
        /// Set by the caller or by the device constructor before the form loads. Load treats only
        /// TypesChanges.Update specially, and Save writes row fields only for Add or Update.
        /// </summary>
        public int TypeChange = 0;
        /// <summary>
        /// Written into every row that Save adds; the report handlers separately look for rows with
        /// GroupID 1 when printing.
        /// </summary>
        public int GroupID = 3;

        /// <summary>
        /// Инициализация формы с добавлением периферийного устройства
        /// </summary>
        public FPOSEdit(BindingSource bs)
        {
            // bsDSpecial is declared in the designer part but InitializeComponent never creates
            // it, so it holds exactly the caller's source.
            bsDSpecial = bs;

            InitializeComponent();

            // Setting DataSource after InitializeComponent replaces the designer's fixed item;
            // ValueMember "ID" makes SelectedValue the model ID that Save stores as DeviceType.
            cbTypeDevice.DataSource = Devices.GetModelPOS;
            cbTypeDevice.ValueMember = "ID";
            cbTypeDevice.DisplayMember = "Name";
        }

        /// <summary>
        /// Правка устройства из справочника оборудования (FDictionaryDevices): его строка в таблице устройств
        /// (новая, если её там нет); после сохранения поля строки переносятся в устройство.
        /// </summary>
        public FPOSEdit(Devices_v2 device) : this(new BindingSource())
        {
            // The chained constructor has already run, so the mode is decided here, before Load
            // chooses between binding and preselecting.
            TypeChange = (int)(device.FindLegacyRow() ? TypesChanges.Update : TypesChanges.Add);
            // Replaces the empty BindingSource passed to the chained constructor, so Load and Save
            // work on the device's own source.
            bsDSpecial = device.bsDevices;
            // The device is refreshed from the row only when the dialog closes with OK, which only
            // Save sets.
            FormClosed += (s, e) => { if (DialogResult == DialogResult.OK) device.GetDevice(); };
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // In Update mode the text boxes are bound to the current row, so this discards edits
            // that were already pushed into it.
            bsDSpecial.CancelEdit();
            DialogResult = DialogResult.Cancel;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is true, so Escape arrives here even while a child control has focus.
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Escape)
            {
                bsDSpecial.CancelEdit();
                DialogResult = DialogResult.Cancel;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            //Сохранение периферийного устройства                    

            switch (TypeChange)
            {
                case (int)TypesChanges.Add:
                    // AddNew appends a row and makes it Current, so the writes below fill that new
                    // row; EndEdit commits them.
                    bsDSpecial.AddNew();
                    ((DataRowView)bsDSpecial.Current)["GUID"] = Guid.NewGuid().ToString();
                    ((DataRowView)bsDSpecial.Current)["Name"] = tbDisplayName.Text;
                    ((DataRowView)bsDSpecial.Current)["DeviceType"] = (int)cbTypeDevice.SelectedValue;
                    ((DataRowView)bsDSpecial.Current)["GroupID"] = GroupID;
                    ((DataRowView)bsDSpecial.Current)["SerialNumber"] = tbSerialNumber.Text;
                    ((DataRowView)bsDSpecial.Current)["CurrencyCode"] = tbCodeISO.Text;
                    ((DataRowView)bsDSpecial.Current)["Status"] = true;
                    ((DataRowView)bsDSpecial.Current)["IsControlReport"] = chbControlReport.Checked;

                    bsDSpecial.EndEdit();
                    break;
                // Name, serial number, currency and type already reach the row through Load's
                // bindings; only the unbound checkbox is written here.
                case (int)TypesChanges.Update:
                    ((DataRowView)bsDSpecial.Current)["IsControlReport"] = chbControlReport.Checked;
                    bsDSpecial.EndEdit();
                    break;
            }

            // обновление данных по девайсам в памяти
            DataRow row = ((DataRowView)bsDSpecial.Current).Row;
            // Only a row that is new or changed since the last AcceptChanges republishes the
            // table; this cast expects the source's DataSource to be a DataTable.
            if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
            {
                Devices.GetDevices = (DataTable)bsDSpecial.DataSource;
            }

            DialogResult = DialogResult.OK;
        }

        private void FDevicesEdit_Load(object sender, EventArgs e)
        {
            switch (TypeChange)
            {
                // обновление выбранной периферии
                case (int)TypesChanges.Update:
                    // Bindings target the current DataRowView, so typing edits that row directly
                    // until EndEdit or CancelEdit.
                    tbDisplayName.DataBindings.Add("Text", bsDSpecial.Current, "Name");
                    tbSerialNumber.DataBindings.Add("Text", bsDSpecial.Current, "SerialNumber");
                    tbCodeISO.DataBindings.Add("Text", bsDSpecial.Current, "CurrencyCode");
                    cbTypeDevice.DataBindings.Add("SelectedValue", bsDSpecial.Current, "DeviceType");

                    // The flag is read through ToString, so a null cell or unparsable text gives
                    // false and leaves the box unchecked.
                    Boolean.TryParse(((DataRowView)bsDSpecial.Current)["IsControlReport"].ToString(), out bool isControlReport);
                    chbControlReport.Checked = isControlReport;
                    break;

                // добавление выбранной периферии
                default:
                    // Add mode preselects the model whose ID is 1.
                    cbTypeDevice.SelectedValue = 1;
                    break;
            }
        }

        private void btnReportZ_Click(object sender, EventArgs e)
        {
            // Сверка итогов (отчет без гашения)
            Devices_v2 _Devices = new Devices_v2(bsDSpecial);
            DataTemplate result = new DataTemplate();

            // On failure the operation's message in result.Response is logged and nothing is
            // printed or recorded.
            if (!(_Devices.TerminalReportZ(result)))
            {
                AppLogs.MessageLog(result.Response, ELogStatus.Error);
            }
            else
            {
                // The filter is cleared so that the search sees every row; it stays cleared after
                // this handler returns.
                bsDSpecial.RemoveFilter();

                foreach (DataRowView row in bsDSpecial)
                {
                    if (Convert.ToInt32(row["GroupID"]) == 1)
                    {
                        result.DeviceGUID = row["GUID"].ToString();
                        // The log call's return value becomes result.Response before the service
                        // document is printed.
                        result.Response = AppLogs.MessageLog("Начата процедура печати сверки итогов по терминалу");

                        if (!Devices.PrintDeviceServiceDoc(bsDSpecial, ref result, "Bank"))
                        {
                            AppLogs.MessageLog(result.Response, ELogStatus.Error);
                        }

                        break;
                    }
                }

                // The receipt is recorded once the report succeeds, whether or not a GroupID 1 row
                // was found or printing failed.
                Receipts.InsertReceipt(ECodeOperationType.DeviceService, 0, 0, (int)EDeviceServices.CheckTotalsBank, cbTypeDevice.Text, 0, string.Empty);
            }
        }

        private void btnControlPrintX_Click_Click(object sender, EventArgs e)
        {
            // Краткий отчет
            Devices_v2 _Devices = new Devices_v2(bsDSpecial);
            DataTemplate result = new DataTemplate();

            // Follows the same flow as the reconciliation handler, using the short report
            // operation.
            if (!(_Devices.TerminalReportX(result)))
            {
                AppLogs.MessageLog(result.Response, ELogStatus.Error);
            }
            else
            {
                bsDSpecial.RemoveFilter();

                foreach (DataRowView row in bsDSpecial)
                {
                    if (Convert.ToInt32(row["GroupID"]) == 1)
                    {
                        result.DeviceGUID = row["GUID"].ToString();
                        result.Response = AppLogs.MessageLog("Начата процедура печати краткого отчета по терминалу");

                        if (!Devices.PrintDeviceServiceDoc(bsDSpecial, ref result, "Bank"))
                        {
                            AppLogs.MessageLog(result.Response, ELogStatus.Error);
                        }

                        break;
                    }
                }

                Receipts.InsertReceipt(ECodeOperationType.DeviceService, 0, 0, (int)EDeviceServices.CheckTotalsBank, cbTypeDevice.Text, 0, string.Empty);
            }
        }

        private void btnControlPrint_Click(object sender, EventArgs e)
        {
            // Контрольная лента (полный отчет)
            Devices_v2 _Devices = new Devices_v2(bsDSpecial);
            DataTemplate result = new DataTemplate();

            // Same flow as the other report handlers, except that no receipt is recorded
            // afterwards.
            if (!(_Devices.TerminalControlReport(result)))
            {
                AppLogs.MessageLog(result.Response, ELogStatus.Error);
            }
            else
            {
                bsDSpecial.RemoveFilter();

                foreach (DataRowView row in bsDSpecial)
                {
                    if (Convert.ToInt32(row["GroupID"]) == 1)
                    {
                        result.DeviceGUID = row["GUID"].ToString();
                        result.Response = AppLogs.MessageLog("Начата процедура печати полного отчета по терминалу");

                        if (!Devices.PrintDeviceServiceDoc(bsDSpecial, ref result, "Bank"))
                        {
                            AppLogs.MessageLog(result.Response, ELogStatus.Error);
                        }

                        break;
                    }
                }    
            }
        }

        private void cbTypeDevice_SelectionChangeCommitted(object sender, EventArgs e)
        {
            
        }

      
    }
}
