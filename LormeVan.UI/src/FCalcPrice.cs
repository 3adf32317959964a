using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Расчёт продажной цены от цены прихода с наценкой в процентах: для строк операции
    /// (PriceOut строк) или для товаров справочника (цена группы цен записывается в базу).
    /// </summary>
    public class FCalcPrice : Form
    {
        private readonly BindingSource bsRows;
        private readonly int priceGroupID;
        private readonly bool isDictionary;
        private readonly NumericUpDown nudMargin = new NumericUpDown { DecimalPlaces = 2, Minimum = -100, Maximum = 100000, Dock = DockStyle.Top };

        public FCalcPrice(BindingSource bsDictionary, int priceGroupID) : this(priceGroupID, bsDictionary)
        {
            isDictionary = true;
        }

        public FCalcPrice(int priceGroupID, int typeOperation, BindingSource bsCurrentOperation) : this(priceGroupID, bsCurrentOperation)
        {
        }

        private FCalcPrice(int priceGroupID, BindingSource bsRows)
        {
            this.priceGroupID = priceGroupID;
            this.bsRows = bsRows;
            Text = "Наценка, %";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 80);

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += BtnOK_Click;
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(nudMargin);
            Controls.Add(flpButtons);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            decimal margin = nudMargin.Value;
            if (isDictionary)
            {
                foreach (DataRowView row in bsRows)
                {
                    decimal priceOut = Convert.ToDecimal(row["PriceIn"]).GetTotalWithMargin(margin, 1);
                    Price_v3.ChangePrice(Convert.ToInt32(row["ID"]), priceOut, priceGroupID, -1);
                }
            }
            else
            {
                foreach (Operation op in bsRows)
                {
                    if (op.Good == null || op.Good.ID == 0) continue;
                    op.PriceOut = op.PriceIn.GetTotalWithMargin(margin, 1);
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
