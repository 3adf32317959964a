using System;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.API.DmDk;
using LormeVan.DeviceManager.Models.Devices_v3;

namespace LormeVan.UI
{
    /// <summary>
    /// Editor of the DMDK transport module (precious metals receipts), opened from the device list. TransportModuleDmDk
    /// reads its address, login and password (DmdkDevice.Connection). Save writes the fields into the device passed in;
    /// Status asks the module with the unsaved input.
    /// </summary>
    public class FDMDKEdit : Form
    {
        private readonly Devices_v2 device;
        private TextBox tbName;
        private TextBox tbIpPort;
        private TextBox tbLogin;
        private TextBox tbPassword;
        private Button btnStatus;
        private Button btnSave;
        private Button btnCancel;

        public FDMDKEdit(Devices_v2 device)
        {
            this.device = device;
            InitializeComponent();
            tbName.Text = device.Name;
            tbIpPort.Text = device.IPPort;
            tbLogin.Text = device.Login;
            tbPassword.Text = device.Password;
        }

        /// <summary>The module as typed, so the saved device stays as it is until Save.</summary>
        private Devices_v2 GetInput() => new Devices_v2
        {
            GroupID = EDeviceType.DMDK,
            Name = string.IsNullOrWhiteSpace(tbName.Text) ? "ДМДК" : tbName.Text,
            IPPort = tbIpPort.Text,
            Login = tbLogin.Text,
            Password = tbPassword.Text
        };

        private void btnSave_Click(object sender, EventArgs e)
        {
            var input = GetInput();
            device.Name = input.Name;
            device.IPPort = input.IPPort;
            device.Login = input.Login;
            device.Password = input.Password;
            DialogResult = DialogResult.OK;
        }

        private void btnStatus_Click(object sender, EventArgs e)
        {
            var module = GetInput();
            if (!TransportModuleDmDk.GetStatus(DeviceMapper_v3.ToV3(module) as DmdkDevice, out UniversalResponse reply))
            {
                MessageExtra.ShowWarning(this, module.Name, reply.Header, reply.Description, reply.Note);
                return;
            }
            MessageExtra.Show(this, module.Name, reply.Header, reply.Description, "");
        }

        private void InitializeComponent()
        {
            tbName = new TextBox { Name = "tbName" };
            tbIpPort = new TextBox { Name = "tbIpPort" };
            tbLogin = new TextBox { Name = "tbLogin" };
            tbPassword = new TextBox { Name = "tbPassword", UseSystemPasswordChar = true };
            btnStatus = new Button { Name = "btnStatus", Text = "Получить состояние" };
            btnSave = new Button { Name = "btnSave" };
            btnCancel = new Button { Name = "btnCancel", DialogResult = DialogResult.Cancel };
            DeviceEditLayout.Build(this, "ДМДК", btnSave, btnCancel,
                ("Имя устройства", tbName), ("Адрес (IP:Port)", tbIpPort), ("Логин", tbLogin), ("Пароль", tbPassword), ("", btnStatus));
            btnStatus.Click += btnStatus_Click;
            btnSave.Click += btnSave_Click;
        }
    }
}
