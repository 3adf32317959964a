using System;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Карточка валюты: код, код ISO, наименование и курс. OK записывает валюту в базу
    /// (AddCurrency при создании, UpdateCurrency при изменении) и в таблицу справочника.
    /// </summary>
    public class FCurrenciesEdit : Form
    {
        private readonly Currency currency;
        private readonly TextBox tbCode = new TextBox();
        private readonly TextBox tbCodeISO = new TextBox();
        private readonly TextBox tbDisplayName = new TextBox();
        private readonly NumericUpDown nudValue = new NumericUpDown { DecimalPlaces = 4, Maximum = 1000000, Minimum = 0 };

        public TypesChanges TypesChanges { get; set; } = TypesChanges.New;

        public FCurrenciesEdit(Currency currency)
        {
            this.currency = currency;
            Text = "Валюта";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 190);

            TableLayoutPanel tlpMain = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            AddRow(tlpMain, "Код", tbCode);
            AddRow(tlpMain, "Код ISO", tbCodeISO);
            AddRow(tlpMain, "Наименование", tbDisplayName);
            AddRow(tlpMain, "Курс", nudValue);

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += BtnOK_Click;
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(tlpMain);
            Controls.Add(flpButtons);

            Load += (s, e) =>
            {
                tbCode.Text = TypesChanges == TypesChanges.New ? currency.GetMaxCode("Currencies") : currency.Code;
                tbCodeISO.Text = currency.CodeISO;
                tbDisplayName.Text = currency.DisplayName;
                nudValue.Value = TypesChanges == TypesChanges.New ? decimal.One : currency.Value;
            };
        }

        private static void AddRow(TableLayoutPanel tlp, string caption, Control control)
        {
            control.Dock = DockStyle.Fill;
            tlp.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            tlp.Controls.Add(control);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            currency.Code = tbCode.Text;
            currency.CodeISO = tbCodeISO.Text;
            currency.DisplayName = tbDisplayName.Text;
            currency.Value = nudValue.Value;
            Currency result = TypesChanges == TypesChanges.New ? currency.AddCurrency() : currency.UpdateCurrency();
            if (result == null)
            {
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
