using System;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;

namespace LormeVan.UI
{
    /// <summary>
    /// Editor of the TSPIOT service (mark checks before sale), opened from the device list. Tspiot picks the driver by
    /// the provider (Driver, v2 Model) and Esp calls the address (Connection); Save writes the fields into the device
    /// passed in, Check asks the service with the unsaved input.
    /// </summary>
    public class FTspiotEdit : Form
    {
        private readonly Devices_v2 device;
        private TextBox tbName;
        private ComboBox cbProvider;
        private TextBox tbIpPort;
        private TextBox tbLogin;
        private TextBox tbPassword;
        private Button btnCheck;
        private Button btnSave;
        private Button btnCancel;

        public FTspiotEdit(Devices_v2 device)
        {
            this.device = device;
            InitializeComponent();
            cbProvider.DisplayMember = "Name";
            cbProvider.ValueMember = "ID";
            cbProvider.DataSource = Tspiot.Providers;
            Load += (s, e) =>
            {
                tbName.Text = device.Name;
                // A new device (Model keeps the printers' default) starts on the first provider.
                cbProvider.SelectedValue = device.Model;
                if (cbProvider.SelectedIndex < 0) cbProvider.SelectedIndex = 0;
                tbIpPort.Text = device.IPPort;
                tbLogin.Text = device.Login;
                tbPassword.Text = device.Password;
            };
        }

        /// <summary>The service as typed, so the saved device stays as it is until Save.</summary>
        private Devices_v2 GetInput() => new Devices_v2
        {
            GroupID = EDeviceType.TSPIOT,
            Name = string.IsNullOrWhiteSpace(tbName.Text) ? "ТСПИоТ" : tbName.Text,
            Model = (int)cbProvider.SelectedValue,
            IPPort = tbIpPort.Text,
            Login = tbLogin.Text,
            Password = tbPassword.Text
        };

        private void btnSave_Click(object sender, EventArgs e)
        {
            var input = GetInput();
            device.Name = input.Name;
            device.Model = input.Model;
            device.IPPort = input.IPPort;
            device.Login = input.Login;
            device.Password = input.Password;
            DialogResult = DialogResult.OK;
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            var service = GetInput();
            var reply = Tspiot.CheckConnect(DeviceMapper_v3.ToV3(service) as TspiotDevice);
            if (!reply.IsResult)
            {
                MessageExtra.ShowWarning(this, service.Name, "Нет связи с сервисом ТСПИоТ", reply.Description);
                return;
            }
            MessageExtra.Show(this, service.Name, "Связь с сервисом ТСПИоТ есть", reply.Description, "");
        }

        private void InitializeComponent()
        {
            tbName = new TextBox { Name = "tbName" };
            cbProvider = new ComboBox { Name = "cbProvider", DropDownStyle = ComboBoxStyle.DropDownList };
            tbIpPort = new TextBox { Name = "tbIpPort" };
            tbLogin = new TextBox { Name = "tbLogin" };
            tbPassword = new TextBox { Name = "tbPassword", UseSystemPasswordChar = true };
            btnCheck = new Button { Name = "btnCheck", Text = "Проверить связь" };
            btnSave = new Button { Name = "btnSave" };
            btnCancel = new Button { Name = "btnCancel", DialogResult = DialogResult.Cancel };
            DeviceEditLayout.Build(this, "ТСПИоТ", btnSave, btnCancel,
                ("Имя устройства", tbName), ("Провайдер", cbProvider), ("Адрес (https://IP:Port)", tbIpPort),
                ("Логин", tbLogin), ("Пароль", tbPassword), ("", btnCheck));
            btnCheck.Click += btnCheck_Click;
            btnSave.Click += btnSave_Click;
        }
    }
}
