using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Выбор сертификата (ключа) из списка: строки таблицы - сертификаты, идентификатор - столбец Thumbprint или PubKeyID
    /// (иначе первый). С паролем (ispassword) спрашивает и пароль ключа; без него выбранный сертификат становится
    /// сертификатом ЭДО (CurrentSettings_v2.EDOCertificate).
    /// </summary>
    public class FSelectUTM : Form
    {
        private readonly DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, MultiSelect = false };
        private readonly TextBox tbPassword = new TextBox { Dock = DockStyle.Bottom, UseSystemPasswordChar = true };
        private readonly CheckBox chbRegUser = new CheckBox { Dock = DockStyle.Bottom, Text = "Зарегистрировать пользователя у оператора ЭДО", Height = 28 };
        private readonly bool ispassword;

        public string certificate;
        public string password;
        public bool isRegUser;

        public FSelectUTM(DataTable dtCertificates, bool ispassword = false)
        {
            this.ispassword = ispassword;
            Text = "Выбор сертификата";
            StartPosition = FormStartPosition.CenterParent;
            Width = 700;
            Height = 420;
            dgv.DataSource = dtCertificates;
            dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Accept(); };
            var btnOK = new Button { Text = "Выбрать", Width = 120 };
            var btnCancel = new Button { Text = "Отмена", Width = 120, DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) => Accept();
            var flp = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 38, FlowDirection = FlowDirection.RightToLeft };
            flp.Controls.Add(btnCancel);
            flp.Controls.Add(btnOK);
            Controls.Add(dgv);
            if (ispassword)
            {
                Controls.Add(tbPassword);
                Controls.Add(new Label { Dock = DockStyle.Bottom, Text = "Пароль ключа", Height = 20 });
            }
            else
                Controls.Add(chbRegUser);
            Controls.Add(flp);
            CancelButton = btnCancel;
        }

        private void Accept()
        {
            var row = (dgv.CurrentRow?.DataBoundItem as DataRowView)?.Row;
            if (row == null)
                return;
            var columns = row.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            string idColumn = columns.FirstOrDefault(c => c == "Thumbprint" || c == "PubKeyID") ?? columns[0];
            certificate = row[idColumn]?.ToString();
            password = tbPassword.Text;
            isRegUser = chbRegUser.Checked;
            if (!ispassword)
                CurrentSettings_v2.EDOCertificate = certificate;
            DialogResult = DialogResult.OK;
        }
    }
}
