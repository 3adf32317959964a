using LormeVan.BusinesLogic;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelvoZa
{
    /// <summary>
    /// Поставщик или производитель/импортер декларации: наименование, ИНН, КПП. Правит переданного партнера по кнопке OK.
    /// </summary>
    public class FAddSupplierProducer : Form
    {
        public Partner_v3 partner;
        private TextBox tbName;
        private TextBox tbInn;
        private TextBox tbKpp;

        public FAddSupplierProducer(Partner_v3 partner)
        {
            this.partner = partner;
            InitializeComponent();

            tbName.Text = partner.DisplayName;
            tbInn.Text = partner.IdentityNumber;
            tbKpp.Text = partner.TaxNumber;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbName.Text))
            {
                AppLogs.MessageLog("Введите наименование.", ELogStatus.Information, true);
                return;
            }
            partner.DisplayName = tbName.Text.Trim();
            partner.IdentityNumber = tbInn.Text.Trim();
            partner.TaxNumber = tbKpp.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            tbName = new TextBox { Dock = DockStyle.Fill };
            tbInn = new TextBox { Dock = DockStyle.Fill };
            tbKpp = new TextBox { Dock = DockStyle.Fill };
            Button btnOk = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;

            TableLayoutPanel tlp = DialogLayout.Table(("Наименование", tbName), ("ИНН", tbInn), ("КПП", tbKpp));
            DialogLayout.Buttons(tlp, btnOk, btnCancel);
            Controls.Add(tlp);

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(460, tlp.PreferredSize.Height);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Контрагент";
        }
    }
}
