using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Окно оплаты. Для операции: суммы по видам оплаты (opData.Payments) и печать фискального чека;
    /// для контрагента: сумма предоплаты (EPayFormAction.Prepayment) или, из справочника контрагентов,
    /// сумма изменения бонусов текущего контрагента.
    /// </summary>
    public class FPay : Form
    {
        private readonly OperationData opData;
        private readonly Partner_v3 partner;
        private readonly BindingSource bsPartners;
        private readonly NumericUpDown nudSum = new NumericUpDown { DecimalPlaces = 2, Minimum = -1000000000, Maximum = 1000000000, Dock = DockStyle.Top };
        private readonly DataGridView dgvPayments = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false, RowHeadersVisible = false };
        private readonly Label lblTotal = new Label { Dock = DockStyle.Top, Height = 24 };

        /// <summary>
        /// Печатать фискальный чек
        /// </summary>
        public CheckBox chbPrintFP = new CheckBox { Text = "Печать фискального чека", Dock = DockStyle.Bottom, Checked = true };
        /// <summary>
        /// Сумма к оплате
        /// </summary>
        public decimal TotalSum { get; set; }
        /// <summary>
        /// Уже оплаченная сумма
        /// </summary>
        public decimal PaySum { get; set; }
        /// <summary>
        /// Тип изменения
        /// </summary>
        public int TypeChange { get; set; }

        public FPay(OperationData opData) : this()
        {
            this.opData = opData;
            Text = "Оплата";
            dgvPayments.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Вид оплаты", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgvPayments.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "PaySum", HeaderText = "Сумма", Width = 120 });
            dgvPayments.DataSource = new BindingSource { DataSource = opData.Payments };
            Controls.Add(dgvPayments);
            Controls.Add(lblTotal);
            Controls.Add(chbPrintFP);
            Load += (s, e) => lblTotal.Text = $"К оплате: {TotalSum:N2}   Оплачено: {PaySum:N2}";
        }

        public FPay(Partner_v3 partner, EPayFormAction payFormAction) : this()
        {
            this.partner = partner;
            Text = "Предоплата: " + partner.DisplayName;
            Controls.Add(nudSum);
        }

        public FPay(BindingSource bsPartners) : this()
        {
            this.bsPartners = bsPartners;
            Text = "Изменение бонусов: " + (bsPartners.Current as DataRowView)?["DisplayName"];
            Controls.Add(nudSum);
        }

        private FPay()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 240);

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += BtnOK_Click;
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(flpButtons);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            dgvPayments.EndEdit();
            bool isSaved = true;
            if (opData != null)
            {
                // The entered sum of each pay type is also the sum the fiscal device receives.
                foreach (Payment_v2 payment in opData.Payments) payment.SumDefault = payment.PaySum;
            }
            else if (partner != null)
            {
                partner.PrepaymentsToChange = nudSum.Value;
                isSaved = partner.ChangePrepayments();
            }
            else if (bsPartners != null)
            {
                if (!(bsPartners.Current is DataRowView drv)) return;
                isSaved = new Partner_v3 { ID = Convert.ToInt32(drv["ID"]), BonusesToChange = nudSum.Value }.ChangeBonuses();
            }
            if (!isSaved)
            {
                AppLogs.MessageLog("Запись суммы завершилась не успешно. Возможна проблема с доступом к базе данных.", ELogStatus.Warning, true);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
