using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Часть выражения C# для правила цен, которую PricesRules вставляет в скрипт: для количества -
    /// окончание сравнения (">= 3"), для цены и скидки - новое значение (литерал decimal).
    /// </summary>
    public class FActionOptions : Form
    {
        private readonly EPriceRule rule;
        private readonly ComboBox cbOperator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
        private readonly NumericUpDown nudValue = new NumericUpDown { DecimalPlaces = 2, Maximum = 1000000000, Width = 140 };

        public string Action { get; private set; } = string.Empty;

        public FActionOptions(EPriceRule rule)
        {
            this.rule = rule;
            Text = rule == EPriceRule.Quantity ? "Количество" : rule == EPriceRule.ChangePrice ? "Новая цена" : "Новая скидка, %";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 100);
            if (rule == EPriceRule.ChangeDiscont) nudValue.Maximum = 100;

            FlowLayoutPanel flpValues = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40, Padding = new Padding(8) };
            if (rule == EPriceRule.Quantity)
            {
                cbOperator.Items.AddRange(new object[] { ">=", ">", "<=", "<", "==" });
                cbOperator.SelectedIndex = 0;
                flpValues.Controls.Add(cbOperator);
            }
            flpValues.Controls.Add(nudValue);

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += BtnOK_Click;
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(flpValues);
            Controls.Add(flpButtons);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            string value = nudValue.Value.ToString(CultureInfo.InvariantCulture) + "m";
            Action = rule == EPriceRule.Quantity ? cbOperator.Text + " " + value : value;
            DialogResult = DialogResult.OK;
        }
    }
}
