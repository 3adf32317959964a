using System;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI.DialogForms
{
    /// <summary>
    /// Продажная цена строки операции от её цены прихода с наценкой в процентах (или введённая вручную).
    /// </summary>
    public class FCalcPriceOutSpecial : Form
    {
        private readonly Operation operation;
        private readonly NumericUpDown nudMargin = new NumericUpDown { DecimalPlaces = 2, Minimum = -100, Maximum = 100000 };
        private readonly NumericUpDown nudPriceOut = new NumericUpDown { DecimalPlaces = 2, Maximum = 1000000000 };

        public FCalcPriceOutSpecial(OperationData opData, Operation operation)
        {
            this.operation = operation;
            Text = "Цена продажи: " + operation.Good.DisplayName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(340, 130);

            nudPriceOut.Value = Math.Max(0, operation.PriceOut);
            nudMargin.ValueChanged += (s, e) => nudPriceOut.Value = Math.Max(0, operation.PriceIn.GetTotalWithMargin(nudMargin.Value, 1));

            TableLayoutPanel tlpMain = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            tlpMain.Controls.Add(new Label { Text = "Цена прихода: " + operation.PriceIn.ToString("N2"), AutoSize = true });
            tlpMain.SetColumnSpan(tlpMain.Controls[0], 2);
            tlpMain.Controls.Add(new Label { Text = "Наценка, %", AutoSize = true, Anchor = AnchorStyles.Left });
            tlpMain.Controls.Add(nudMargin);
            tlpMain.Controls.Add(new Label { Text = "Цена продажи", AutoSize = true, Anchor = AnchorStyles.Left });
            tlpMain.Controls.Add(nudPriceOut);

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) =>
            {
                this.operation.PriceOut = nudPriceOut.Value;
                DialogResult = DialogResult.OK;
            };
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(tlpMain);
            Controls.Add(flpButtons);
        }
    }
}
