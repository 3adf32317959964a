using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Вход пользователя: выбор из списка пользователей и пароль.
    /// isRequestAccess = true - только проверка прав другого пользователя (AccessUserID, AccessRoleID), активный пользователь не меняется.
    /// </summary>
    public class FAuthorization : Form
    {
        private readonly bool isRequestAccess;
        private readonly ComboBox cbUsers = new ComboBox();
        private readonly TextBox tbPassword = new TextBox();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();

        public int AccessUserID { get; private set; }

        public int AccessRoleID { get; private set; }

        public FAuthorization(bool isRequestAccess = false)
        {
            this.isRequestAccess = isRequestAccess;

            Text = isRequestAccess ? "Подтверждение прав доступа" : "Вход в программу";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(320, 130);

            var lblUser = new Label { Text = "Пользователь", Left = 10, Top = 15, Width = 100 };
            cbUsers.SetBounds(115, 12, 195, 24);
            cbUsers.DropDownStyle = ComboBoxStyle.DropDownList;
            var lblPassword = new Label { Text = "Пароль", Left = 10, Top = 50, Width = 100 };
            tbPassword.SetBounds(115, 47, 195, 24);
            tbPassword.UseSystemPasswordChar = true;
            btnOk.SetBounds(115, 90, 95, 28);
            btnOk.Text = "Войти";
            btnOk.Click += btnOk_Click;
            btnCancel.SetBounds(215, 90, 95, 28);
            btnCancel.Text = "Отмена";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblUser, cbUsers, lblPassword, tbPassword, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            Load += FAuthorization_Load;
        }

        public FAuthorization(DataSet dsGlobalData, bool isRequestAccess = false) : this(isRequestAccess)
        {
        }

        private void FAuthorization_Load(object sender, EventArgs e)
        {
            if (TeltaRexData.Users.Count == 0)
                User_v3.GetUsers();

            cbUsers.DisplayMember = nameof(User_v3.DisplayName);
            cbUsers.DataSource = TeltaRexData.Users.Where(u => u.Status > 0).ToList();
            tbPassword.Select();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!(cbUsers.SelectedItem is User_v3 user))
                return;

            string password = Crypto.Decrypt(user.Password, "<PASSPHRASE>", "<SALT>", "SHA1", 2, "<INIT_VECTOR16B>");
            if (password != tbPassword.Text)
            {
                AppLogs.MessageLog("Неверный пароль.", ELogStatus.Warning, true, false);
                tbPassword.SelectAll();
                return;
            }

            AccessUserID = user.ID;
            AccessRoleID = user.RoleID;

            if (!isRequestAccess)
            {
                CurrentSettings_v2.ActiveUser = user;
                CurrentSettings_v2.ActiveUserID = user.ID;
                ApplicationLog.AddRecord("Вход пользователя: " + user.DisplayName, ELogStatus.Information);
            }

            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Вход пользователя на фронте (кассе)
    /// </summary>
    public class FAuthorizationBig : FAuthorization
    {
        public FAuthorizationBig() : base(false)
        {
            Font = new System.Drawing.Font(Font.FontFamily, 12F);
        }
    }
}
