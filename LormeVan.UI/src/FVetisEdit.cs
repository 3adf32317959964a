using System;
using System.Windows.Forms;
using LormeVan.DeviceManager;

namespace LormeVan.UI
{
    /// <summary>
    /// Editor of the VETIS (Mercury) service account, opened from the device list. The fields are the ones VetisDevice
    /// carries (DeviceMapper_v3.MapVetis): token (v2 ID), login and password, the VETIS user (UserName), the issuer id
    /// (UserUniqueCode) and the company GUID (SerialNumber). Save writes them into the device passed in.
    /// </summary>
    public class FVetisEdit : Form
    {
        private readonly Devices_v2 device;
        private TextBox tbName;
        private TextBox tbToken;
        private TextBox tbLogin;
        private TextBox tbPassword;
        private TextBox tbVetisLogin;
        private TextBox tbIssuerId;
        private TextBox tbCompanyGuid;
        private Button btnSave;
        private Button btnCancel;

        public FVetisEdit(Devices_v2 device)
        {
            this.device = device;
            InitializeComponent();
            tbName.Text = device.Name;
            tbToken.Text = device.ID;
            tbLogin.Text = device.Login;
            tbPassword.Text = device.Password;
            tbVetisLogin.Text = device.UserName;
            tbIssuerId.Text = device.UserUniqueCode;
            tbCompanyGuid.Text = device.SerialNumber;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            device.Name = string.IsNullOrWhiteSpace(tbName.Text) ? "ВЕТИС" : tbName.Text;
            device.ID = tbToken.Text.Trim();
            device.Login = tbLogin.Text.Trim();
            device.Password = tbPassword.Text;
            device.UserName = tbVetisLogin.Text.Trim();
            device.UserUniqueCode = tbIssuerId.Text.Trim();
            device.SerialNumber = tbCompanyGuid.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            tbName = new TextBox { Name = "tbName" };
            tbToken = new TextBox { Name = "tbToken" };
            tbLogin = new TextBox { Name = "tbLogin" };
            tbPassword = new TextBox { Name = "tbPassword", UseSystemPasswordChar = true };
            tbVetisLogin = new TextBox { Name = "tbVetisLogin" };
            tbIssuerId = new TextBox { Name = "tbIssuerId" };
            tbCompanyGuid = new TextBox { Name = "tbCompanyGuid" };
            btnSave = new Button { Name = "btnSave" };
            btnCancel = new Button { Name = "btnCancel", DialogResult = DialogResult.Cancel };
            DeviceEditLayout.Build(this, "ВЕТИС", btnSave, btnCancel,
                ("Имя", tbName), ("Ключ API (токен)", tbToken), ("Логин API", tbLogin), ("Пароль API", tbPassword),
                ("Логин пользователя ВЕТИС", tbVetisLogin), ("ИД выпустившего (IssuerId)", tbIssuerId),
                ("GUID предприятия", tbCompanyGuid));
            btnSave.Click += btnSave_Click;
        }
    }
}
