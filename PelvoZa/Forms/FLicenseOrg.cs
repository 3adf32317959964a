using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelvoZa
{
    /// <summary>
    /// Лицензия организации: серия, номер, кем выдана и срок действия. Данные записываются в организацию по кнопке OK.
    /// </summary>
    public class FLicenseOrg : Form
    {
        private readonly OrganizationAlco organization;
        private TextBox tbSeries;
        private TextBox tbNumber;
        private TextBox tbVydana;
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;

        public FLicenseOrg(OrganizationAlco organization)
        {
            this.organization = organization;
            InitializeComponent();

            tbSeries.Text = organization.Series == "Пусто" ? string.Empty : organization.Series;
            tbNumber.Text = organization.Number == "Пусто" ? string.Empty : organization.Number;
            tbVydana.Text = organization.Vydana;
            dtpStart.Value = organization.DTStart;
            dtpEnd.Value = organization.DTEnd;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            organization.Series = tbSeries.Text.Trim();
            organization.Number = tbNumber.Text.Trim();
            organization.Vydana = tbVydana.Text.Trim();
            organization.DTStart = dtpStart.Value.Date;
            organization.DTEnd = dtpEnd.Value.Date;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            tbSeries = new TextBox { Dock = DockStyle.Fill };
            tbNumber = new TextBox { Dock = DockStyle.Fill };
            tbVydana = new TextBox { Dock = DockStyle.Fill };
            dtpStart = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Short };
            dtpEnd = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Short };
            Button btnOk = new Button { Text = "OK", Anchor = AnchorStyles.Right };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right };
            btnOk.Click += btnOk_Click;

            TableLayoutPanel tlp = DialogLayout.Table(
                ("Серия", tbSeries), ("Номер", tbNumber), ("Кем выдана", tbVydana),
                ("Дата начала", dtpStart), ("Дата окончания", dtpEnd));
            DialogLayout.Buttons(tlp, btnOk, btnCancel);
            Controls.Add(tlp);

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(420, tlp.PreferredSize.Height);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Лицензия организации";
        }
    }
}
