using System;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Окно ввода значения (количество товара). OK возвращает введённое значение в NewValue;
    /// границы minValue/maxValue действуют, если заданы (не 0).
    /// </summary>
    public partial class FCheckPrice : Form
    {
        private readonly NumericUpDown nudValue = new NumericUpDown { DecimalPlaces = 3, Maximum = 1000000000, Dock = DockStyle.Top };

        /// <summary>
        /// Введённое значение
        /// </summary>
        public decimal NewValue { get; set; }

        public FCheckPrice(ETypeEnterValue typeEnterValue, bool isFront = false, string goodName = "", Good_v3 good = null, decimal minValue = 0, decimal maxValue = 0)
        {
            Text = "Количество";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 100);
            if (minValue != 0) nudValue.Minimum = minValue;
            if (maxValue != 0) nudValue.Maximum = maxValue;
            nudValue.Value = Math.Max(nudValue.Minimum, Math.Min(nudValue.Maximum, (decimal)CurrentSettings_v2.DefaultQuantity));

            Label lblGood = new Label { Text = string.IsNullOrWhiteSpace(goodName) ? good?.DisplayName : goodName, Dock = DockStyle.Top, Height = 24 };
            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) =>
            {
                NewValue = nudValue.Value;
                DialogResult = DialogResult.OK;
            };
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(nudValue);
            Controls.Add(lblGood);
            Controls.Add(flpButtons);
            Shown += (s, e) => nudValue.Select(0, nudValue.Text.Length);
        }
    }
}
