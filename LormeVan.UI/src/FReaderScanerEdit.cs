using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Editor of a new barcode scanner or data terminal of the legacy device table, opened by FDictionarySpecial's Add.
    /// It only gathers the fields; the dictionary adds the row from its properties after OK.
    /// </summary>
    public class FReaderScanerEdit : Form
    {
        private readonly BindingSource bsDSpecial;
        private TextBox tbName;
        private NumericUpDown nudType;
        private TextBox tbDeviceID;
        private NumericUpDown nudPrintType;
        private NumericUpDown nudPriority;
        private TextBox tbIPPort;
        private TextBox tbLogin;
        private TextBox tbPassword;
        private ComboBox cbCOMNumber;
        private ComboBox cbBaudRate;
        private NumericUpDown nudTimeOut;
        private Button btnSave;
        private Button btnCancel;

        public string DeviceName => tbName.Text;
        public int DeviceType => (int)nudType.Value;
        public string DeviceID => tbDeviceID.Text;
        public int DevicePrintType => (int)nudPrintType.Value;
        public int DevicePriority => (int)nudPriority.Value;
        public string DeviceIPPort => tbIPPort.Text;
        public string DeviceLogin => tbLogin.Text;
        public string DevicePassword => tbPassword.Text;
        public string DeviceCOM => cbCOMNumber.Text;
        public int DeviceBaudRate => Convert.ToInt32(cbBaudRate.Text);
        public int DeviceTimeOut => (int)nudTimeOut.Value;

        /// <param name="bs">The dictionary's device rows (the priority of a new scanner follows their count).</param>
        public FReaderScanerEdit(BindingSource bs)
        {
            bsDSpecial = bs;
            InitializeComponent();
            cbCOMNumber.Items.AddRange(SerialPort.GetPortNames());
            if (cbCOMNumber.Items.Count > 0) cbCOMNumber.SelectedIndex = 0;
            cbBaudRate.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            cbBaudRate.Text = "9600";
            nudPriority.Value = Math.Min(nudPriority.Maximum, bsDSpecial.Count);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbName.Text)) tbName.Text = "Сканер " + cbCOMNumber.Text;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            tbName = new TextBox { Name = "tbName" };
            nudType = new NumericUpDown { Name = "nudType", Maximum = 99 };
            tbDeviceID = new TextBox { Name = "tbDeviceID" };
            nudPrintType = new NumericUpDown { Name = "nudPrintType", Maximum = 99 };
            nudPriority = new NumericUpDown { Name = "nudPriority", Maximum = 999 };
            tbIPPort = new TextBox { Name = "tbIPPort" };
            tbLogin = new TextBox { Name = "tbLogin" };
            tbPassword = new TextBox { Name = "tbPassword", UseSystemPasswordChar = true };
            cbCOMNumber = new ComboBox { Name = "cbCOMNumber" };
            cbBaudRate = new ComboBox { Name = "cbBaudRate", DropDownStyle = ComboBoxStyle.DropDownList };
            nudTimeOut = new NumericUpDown { Name = "nudTimeOut", Maximum = 60000, Value = 100 };
            btnSave = new Button { Name = "btnSave" };
            btnCancel = new Button { Name = "btnCancel", DialogResult = DialogResult.Cancel };
            DeviceEditLayout.Build(this, "Сканер / ТСД", btnSave, btnCancel,
                ("Имя устройства", tbName), ("Тип устройства", nudType), ("ID устройства", tbDeviceID),
                ("Тип печати", nudPrintType), ("Приоритет", nudPriority), ("IP:Port", tbIPPort), ("Логин", tbLogin),
                ("Пароль", tbPassword), ("COM порт", cbCOMNumber), ("Скорость", cbBaudRate), ("Тайм-аут, мс", nudTimeOut));
            btnSave.Click += btnSave_Click;
        }
    }
}
