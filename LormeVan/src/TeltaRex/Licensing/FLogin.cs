using System;
using System.Windows.Forms;
using LormeVan.BusinesLogic.API;

namespace LormeVan.TeltaRex.Licensing
{
    /// <summary>
    /// Вход в личный кабинет сервера лицензий
    /// </summary>
    public class FLogin : Form
    {
        private readonly TextBox tbEmail = new TextBox();
        private readonly TextBox tbPassword = new TextBox();

        public FLogin()
        {
            Text = "Вход в личный кабинет";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 130);

            var lblEmail = new Label { Text = "E-mail", Left = 10, Top = 15, Width = 100 };
            tbEmail.SetBounds(115, 12, 195, 24);
            var lblPassword = new Label { Text = "Пароль", Left = 10, Top = 50, Width = 100 };
            tbPassword.SetBounds(115, 47, 195, 24);
            tbPassword.UseSystemPasswordChar = true;
            var btnOk = new Button { Text = "Войти", Left = 115, Top = 90, Width = 95, Height = 28 };
            btnOk.Click += btnOk_Click;
            var btnCancel = new Button { Text = "Отмена", Left = 215, Top = 90, Width = 95, Height = 28, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblEmail, tbEmail, lblPassword, tbPassword, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!LicenseAPI.Login(tbEmail.Text, tbPassword.Text))
            {
                MessageBox.Show(this, "Не удалось выполнить вход.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
