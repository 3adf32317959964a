using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Вид условия или действия правила цен, которое задают FConditionOptions и FActionOptions.
    /// </summary>
    public enum EPriceRule
    {
        /// <summary>Оборот партнёра</summary>
        Turnover,
        /// <summary>Диапазон дат</summary>
        DateRange,
        /// <summary>Диапазон времени</summary>
        TimeRange,
        /// <summary>Количество</summary>
        Quantity,
        /// <summary>Изменение цены</summary>
        ChangePrice,
        /// <summary>Изменение скидки</summary>
        ChangeDiscont
    }

    /// <summary>
    /// Условие правила цен в виде выражения C#, которое PricesRules вставляет в скрипт правила:
    /// оборот - сравнение с {0} на месте суммы оборота ("{0} >= 1000"), диапазоны дат и времени -
    /// логическое выражение над DateTime.Now.
    /// </summary>
    public class FConditionOptions : Form
    {
        private readonly EPriceRule rule;
        private readonly ComboBox cbOperator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
        private readonly NumericUpDown nudValue = new NumericUpDown { DecimalPlaces = 2, Maximum = 1000000000, Width = 140 };
        private readonly DateTimePicker dtpFrom = new DateTimePicker { Width = 140 };
        private readonly DateTimePicker dtpTo = new DateTimePicker { Width = 140 };

        public string Condition { get; private set; } = string.Empty;

        public FConditionOptions(EPriceRule rule)
        {
            this.rule = rule;
            Text = "Условие";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 110);

            FlowLayoutPanel flpValues = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40, Padding = new Padding(8) };
            if (rule == EPriceRule.Turnover)
            {
                cbOperator.Items.AddRange(new object[] { ">=", ">", "<=", "<", "==" });
                cbOperator.SelectedIndex = 0;
                flpValues.Controls.Add(new Label { Text = "Оборот", AutoSize = true, Margin = new Padding(0, 6, 6, 0) });
                flpValues.Controls.Add(cbOperator);
                flpValues.Controls.Add(nudValue);
            }
            else
            {
                if (rule == EPriceRule.TimeRange)
                {
                    dtpFrom.Format = dtpTo.Format = DateTimePickerFormat.Time;
                    dtpFrom.ShowUpDown = dtpTo.ShowUpDown = true;
                }
                else
                {
                    dtpFrom.Format = dtpTo.Format = DateTimePickerFormat.Short;
                }
                flpValues.Controls.Add(new Label { Text = "с", AutoSize = true, Margin = new Padding(0, 6, 6, 0) });
                flpValues.Controls.Add(dtpFrom);
                flpValues.Controls.Add(new Label { Text = "по", AutoSize = true, Margin = new Padding(6, 6, 6, 0) });
                flpValues.Controls.Add(dtpTo);
            }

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
            switch (rule)
            {
                case EPriceRule.Turnover:
                    Condition = "{0} " + cbOperator.Text + " " + nudValue.Value.ToString(CultureInfo.InvariantCulture) + "m";
                    break;
                case EPriceRule.DateRange:
                    Condition = $"DateTime.Now.Date >= new DateTime({dtpFrom.Value.Year}, {dtpFrom.Value.Month}, {dtpFrom.Value.Day}) && " +
                        $"DateTime.Now.Date <= new DateTime({dtpTo.Value.Year}, {dtpTo.Value.Month}, {dtpTo.Value.Day})";
                    break;
                case EPriceRule.TimeRange:
                    Condition = $"DateTime.Now.TimeOfDay >= new TimeSpan({dtpFrom.Value.Hour}, {dtpFrom.Value.Minute}, 0) && " +
                        $"DateTime.Now.TimeOfDay <= new TimeSpan({dtpTo.Value.Hour}, {dtpTo.Value.Minute}, 0)";
                    break;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
