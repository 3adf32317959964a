/*
 * Shows a fixed, always-on-top dialog summarising a shift's money from one Receipts object. The
 * constructor stores the receipt and builds the controls. The Load handler then reads the totals,
 * splits sale and refund payments into cash, card and other, and works out the overall and cash
 * balances. Escape or the bottom button closes the dialog.
 */
using LormeVan.BusinesLogic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    public class FShiftInfo : Form
    {
        /// <summary>
        /// Only read in the Load handler, so it must be non-null before the form is shown.
        /// </summary>
        Receipts receipt;

        private IContainer components;
        private TableLayoutPanel tlpMain;
        private Panel pBottomButtons;
        private Button btnApply;
        private TableLayoutPanel tlpCenter;
        private Label lblTotalMoneyOut;
        private Label lblTitleMoneyOut;
        private Label lblTotalMoneyIn;
        private Label lblTitleMoneyIn;
        private Label lblTotalRefund;
        private Label lblTitleRefund;
        private Label lblTotalSale;
        private Label lblTitleSale;
        private Label lblTotal;
        private Label lblTitleTotal;
        private Label lblTitleCash;
        private Label lblTitleCard;
        private Label lblTitleOther;
        private Label lblTitlePayTypes;
        private Label lblRefundCash;
        private Label lblRefundCard;
        private Label lblRefundOther;
        private Label lblSaleCash;
        private Label lblSaleCard;
        private Label lblSaleOther;
        private Label lblTotalCash;
        private Label lblTitleTotalCash;

        public FShiftInfo(Receipts receipt)
        {
            this.receipt = receipt;
            InitializeComponent();
        }

        /// <summary>
        /// This fires even while a child control has focus, because InitializeComponent sets
        /// KeyPreview to true.
        /// </summary>
        private void FShiftInfo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// C2 formats amounts as currency in the current culture, while F2 shows the per-pay-type
        /// cells as plain two-decimal numbers.
        /// </summary>
        private void FShiftInfo_Load(object sender, EventArgs e)
        {
            lblTotalSale.Text = string.Format("{0:C2}", receipt.TotalSale);
            lblTotalRefund.Text = string.Format("{0:C2}", receipt.TotalRefund);
            lblTotalMoneyIn.Text = string.Format("{0:C2}", receipt.TotalMoneyIn);
            lblTotalMoneyOut.Text = string.Format("{0:C2}", receipt.TotalMoneyOut);

            // Pay type 1 fills the cash cells and 3 the card cells. Only the first matching entry
            // is used, and a missing one gives 0.
            var saleCash = receipt.TotalSalePayments.FirstOrDefault(c => c.PayType == 1);
            var saleCashValue = saleCash == null ? 0.00M : saleCash.PaySum;
            var saleCard = receipt.TotalSalePayments.FirstOrDefault(c => c.PayType == 3);
            var saleCardValue = saleCard == null ? 0.00M : saleCard.PaySum;
            // Every entry that is neither type 1 nor 3 is summed into the other cells, so an empty
            // sequence shows 0.00.
            var saleOther = receipt.TotalSalePayments.Where(c => c.PayType != 1 && c.PayType != 3);
            var saleOtherVlaue = saleOther == null ? 0.00M : saleOther.Sum(p => p.PaySum);

            lblSaleCash.Text = string.Format("{0:F2}", saleCashValue);
            lblSaleCard.Text = string.Format("{0:F2}", saleCardValue);
            lblSaleOther.Text = string.Format("{0:F2}", saleOtherVlaue);

            var refundCash = receipt.TotalRefundPayments.FirstOrDefault(c => c.PayType == 1);
            var refundCashValue = refundCash == null ? 0.00M : refundCash.PaySum;
            var refundCard = receipt.TotalRefundPayments.FirstOrDefault(c => c.PayType == 3);
            var refundCardValue = refundCard == null ? 0.00M : refundCard.PaySum;
            var refundOther = receipt.TotalRefundPayments.Where(c => c.PayType != 1 && c.PayType != 3);
            var refundOtherVlaue = refundOther == null ? 0.00M : refundOther.Sum(p => p.PaySum);

            lblRefundCash.Text = string.Format("{0:F2}", refundCashValue);
            lblRefundCard.Text = string.Format("{0:F2}", refundCardValue);
            lblRefundOther.Text = string.Format("{0:F2}", refundOtherVlaue);

            // For example, sale 1000 + in 200 − (refund 100 + out 300) = 800, shown in green. Zero
            // or a negative result is shown in Tomato.
            var total = (receipt.TotalSale + receipt.TotalMoneyIn) - (receipt.TotalRefund + receipt.TotalMoneyOut);
            lblTotal.Text = string.Format("{0:C2}", total);
            lblTotal.ForeColor = total > 0 ? Color.YellowGreen : Color.Tomato;

            // This uses only the type 1 amounts. For example, cash sale 600 + in 200 − (cash
            // refund 50 + out 300) = 450.
            var cashInCash = saleCashValue + receipt.TotalMoneyIn - (refundCashValue + receipt.TotalMoneyOut);
            lblTotalCash.Text = string.Format("{0:C2}", cashInCash);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button row is 50px, and the center grid has 8 rows and 5 columns. The button's
        /// DialogResult OK closes the dialog when it is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            pBottomButtons = new Panel();
            btnApply = new Button();
            tlpCenter = new TableLayoutPanel();
            lblTitleMoneyIn = new Label();
            lblTotal = new Label();
            lblTotalMoneyIn = new Label();
            lblTitleTotal = new Label();
            lblTotalMoneyOut = new Label();
            lblTitleMoneyOut = new Label();
            lblTotalSale = new Label();
            lblTitleSale = new Label();
            lblTitleCash = new Label();
            lblTitleCard = new Label();
            lblTitleOther = new Label();
            lblTitlePayTypes = new Label();
            lblTitleRefund = new Label();
            lblTotalRefund = new Label();
            lblRefundCash = new Label();
            lblRefundCard = new Label();
            lblRefundOther = new Label();
            lblSaleCash = new Label();
            lblSaleCard = new Label();
            lblSaleOther = new Label();
            lblTitleTotalCash = new Label();
            lblTotalCash = new Label();
            tlpMain.SuspendLayout();
            pBottomButtons.SuspendLayout();
            tlpCenter.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(pBottomButtons, 0, 1);
            tlpMain.Controls.Add(tlpCenter, 0, 0);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.Size = new Size(657, 290);
            tlpMain.TabIndex = 57;
            // 
            // pBottomButtons
            // 
            pBottomButtons.BackColor = Color.White;
            pBottomButtons.BorderStyle = BorderStyle.FixedSingle;
            pBottomButtons.Controls.Add(btnApply);
            pBottomButtons.Dock = DockStyle.Fill;
            pBottomButtons.Location = new Point(0, 240);
            pBottomButtons.Margin = new Padding(0);
            pBottomButtons.Name = "pBottomButtons";
            pBottomButtons.Size = new Size(657, 50);
            pBottomButtons.TabIndex = 54;
            // 
            // btnApply
            // 
            btnApply.AccessibleDescription = "Применить";
            btnApply.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnApply.BackColor = Color.DarkOrange;
            btnApply.Cursor = Cursors.Hand;
            btnApply.DialogResult = DialogResult.OK;
            btnApply.FlatAppearance.BorderSize = 0;
            btnApply.FlatStyle = FlatStyle.Flat;
            btnApply.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnApply.ForeColor = Color.White;
            btnApply.Location = new Point(2, 2);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(651, 44);
            btnApply.TabIndex = 3;
            btnApply.TabStop = false;
            btnApply.Text = "Закрыть";
            btnApply.UseVisualStyleBackColor = false;
            // 
            // tlpCenter
            // 
            tlpCenter.BackColor = Color.WhiteSmoke;
            tlpCenter.ColumnCount = 5;
            tlpCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tlpCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            tlpCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            tlpCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            tlpCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            tlpCenter.Controls.Add(lblTotalCash, 0, 7);
            tlpCenter.Controls.Add(lblTitleTotalCash, 0, 6);
            tlpCenter.Controls.Add(lblTitleMoneyIn, 0, 4);
            tlpCenter.Controls.Add(lblTotal, 3, 7);
            tlpCenter.Controls.Add(lblTotalMoneyIn, 0, 5);
            tlpCenter.Controls.Add(lblTitleTotal, 3, 6);
            tlpCenter.Controls.Add(lblTotalMoneyOut, 3, 5);
            tlpCenter.Controls.Add(lblTitleMoneyOut, 3, 4);
            tlpCenter.Controls.Add(lblTotalSale, 2, 1);
            tlpCenter.Controls.Add(lblTitleSale, 1, 0);
            tlpCenter.Controls.Add(lblTitleCash, 0, 1);
            tlpCenter.Controls.Add(lblTitleCard, 0, 2);
            tlpCenter.Controls.Add(lblTitleOther, 0, 3);
            tlpCenter.Controls.Add(lblTitlePayTypes, 0, 0);
            tlpCenter.Controls.Add(lblTitleRefund, 3, 0);
            tlpCenter.Controls.Add(lblTotalRefund, 4, 1);
            tlpCenter.Controls.Add(lblRefundCash, 3, 1);
            tlpCenter.Controls.Add(lblRefundCard, 3, 2);
            tlpCenter.Controls.Add(lblRefundOther, 3, 3);
            tlpCenter.Controls.Add(lblSaleCash, 1, 1);
            tlpCenter.Controls.Add(lblSaleCard, 1, 2);
            tlpCenter.Controls.Add(lblSaleOther, 1, 3);
            tlpCenter.Dock = DockStyle.Fill;
            tlpCenter.Location = new Point(0, 0);
            tlpCenter.Margin = new Padding(0);
            tlpCenter.Name = "tlpCenter";
            tlpCenter.RowCount = 8;
            tlpCenter.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpCenter.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpCenter.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpCenter.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpCenter.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpCenter.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tlpCenter.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpCenter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpCenter.Size = new Size(657, 240);
            tlpCenter.TabIndex = 55;
            // 
            // lblTitleMoneyIn
            // 
            lblTitleMoneyIn.AutoSize = true;
            lblTitleMoneyIn.BackColor = Color.DimGray;
            tlpCenter.SetColumnSpan(lblTitleMoneyIn, 3);
            lblTitleMoneyIn.Dock = DockStyle.Fill;
            lblTitleMoneyIn.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblTitleMoneyIn.ForeColor = Color.White;
            lblTitleMoneyIn.Location = new Point(0, 80);
            lblTitleMoneyIn.Margin = new Padding(0);
            lblTitleMoneyIn.Name = "lblTitleMoneyIn";
            lblTitleMoneyIn.Size = new Size(373, 20);
            lblTitleMoneyIn.TabIndex = 4;
            lblTitleMoneyIn.Text = "Внесения";
            lblTitleMoneyIn.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTotal
            // 
            lblTotal.AutoSize = true;
            lblTotal.BackColor = Color.Transparent;
            lblTotal.BorderStyle = BorderStyle.FixedSingle;
            tlpCenter.SetColumnSpan(lblTotal, 2);
            lblTotal.Dock = DockStyle.Fill;
            lblTotal.Font = new Font("Century Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblTotal.ForeColor = Color.YellowGreen;
            lblTotal.Location = new Point(374, 180);
            lblTotal.Margin = new Padding(1, 0, 0, 0);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new Size(283, 60);
            lblTotal.TabIndex = 9;
            lblTotal.Text = "0.00";
            lblTotal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTotalMoneyIn
            // 
            lblTotalMoneyIn.AutoSize = true;
            lblTotalMoneyIn.BackColor = Color.Transparent;
            lblTotalMoneyIn.BorderStyle = BorderStyle.FixedSingle;
            tlpCenter.SetColumnSpan(lblTotalMoneyIn, 3);
            lblTotalMoneyIn.Dock = DockStyle.Fill;
            lblTotalMoneyIn.Font = new Font("Century Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblTotalMoneyIn.ForeColor = Color.YellowGreen;
            lblTotalMoneyIn.Location = new Point(0, 100);
            lblTotalMoneyIn.Margin = new Padding(0);
            lblTotalMoneyIn.Name = "lblTotalMoneyIn";
            lblTotalMoneyIn.Size = new Size(373, 60);
            lblTotalMoneyIn.TabIndex = 5;
            lblTotalMoneyIn.Text = "0.00";
            lblTotalMoneyIn.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTitleTotal
            // 
            lblTitleTotal.AutoSize = true;
            lblTitleTotal.BackColor = Color.DimGray;
            tlpCenter.SetColumnSpan(lblTitleTotal, 2);
            lblTitleTotal.Dock = DockStyle.Fill;
            lblTitleTotal.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblTitleTotal.ForeColor = Color.White;
            lblTitleTotal.Location = new Point(374, 160);
            lblTitleTotal.Margin = new Padding(1, 0, 0, 0);
            lblTitleTotal.Name = "lblTitleTotal";
            lblTitleTotal.Size = new Size(283, 20);
            lblTitleTotal.TabIndex = 8;
            lblTitleTotal.Text = "Итого";
            lblTitleTotal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTotalMoneyOut
            // 
            lblTotalMoneyOut.AutoSize = true;
            lblTotalMoneyOut.BackColor = Color.Transparent;
            lblTotalMoneyOut.BorderStyle = BorderStyle.FixedSingle;
            tlpCenter.SetColumnSpan(lblTotalMoneyOut, 2);
            lblTotalMoneyOut.Dock = DockStyle.Fill;
            lblTotalMoneyOut.Font = new Font("Century Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblTotalMoneyOut.ForeColor = Color.Tomato;
            lblTotalMoneyOut.Location = new Point(374, 100);
            lblTotalMoneyOut.Margin = new Padding(1, 0, 0, 0);
            lblTotalMoneyOut.Name = "lblTotalMoneyOut";
            lblTotalMoneyOut.Size = new Size(283, 60);
            lblTotalMoneyOut.TabIndex = 7;
            lblTotalMoneyOut.Text = "0.00";
            lblTotalMoneyOut.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTitleMoneyOut
            // 
            lblTitleMoneyOut.AutoSize = true;
            lblTitleMoneyOut.BackColor = Color.DimGray;
            tlpCenter.SetColumnSpan(lblTitleMoneyOut, 2);
            lblTitleMoneyOut.Dock = DockStyle.Fill;
            lblTitleMoneyOut.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblTitleMoneyOut.ForeColor = Color.White;
            lblTitleMoneyOut.Location = new Point(374, 80);
            lblTitleMoneyOut.Margin = new Padding(1, 0, 0, 0);
            lblTitleMoneyOut.Name = "lblTitleMoneyOut";
            lblTitleMoneyOut.Size = new Size(283, 20);
            lblTitleMoneyOut.TabIndex = 6;
            lblTitleMoneyOut.Text = "Выплаты";
            lblTitleMoneyOut.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTotalSale
            // 
            lblTotalSale.AutoSize = true;
            lblTotalSale.BackColor = Color.Transparent;
            lblTotalSale.BorderStyle = BorderStyle.FixedSingle;
            lblTotalSale.Dock = DockStyle.Fill;
            lblTotalSale.Font = new Font("Century Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblTotalSale.ForeColor = Color.YellowGreen;
            lblTotalSale.Location = new Point(203, 20);
            lblTotalSale.Margin = new Padding(0);
            lblTotalSale.Name = "lblTotalSale";
            tlpCenter.SetRowSpan(lblTotalSale, 3);
            lblTotalSale.Size = new Size(170, 60);
            lblTotalSale.TabIndex = 1;
            lblTotalSale.Text = "0.00";
            lblTotalSale.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTitleSale
            // 
            lblTitleSale.AutoSize = true;
            lblTitleSale.BackColor = Color.DimGray;
            tlpCenter.SetColumnSpan(lblTitleSale, 2);
            lblTitleSale.Dock = DockStyle.Fill;
            lblTitleSale.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblTitleSale.ForeColor = Color.White;
            lblTitleSale.Location = new Point(91, 0);
            lblTitleSale.Margin = new Padding(1, 0, 0, 0);
            lblTitleSale.Name = "lblTitleSale";
            lblTitleSale.Size = new Size(282, 20);
            lblTitleSale.TabIndex = 0;
            lblTitleSale.Text = "Продажи";
            lblTitleSale.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTitleCash
            // 
            lblTitleCash.AutoSize = true;
            lblTitleCash.BorderStyle = BorderStyle.FixedSingle;
            lblTitleCash.Dock = DockStyle.Fill;
            lblTitleCash.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblTitleCash.Location = new Point(0, 20);
            lblTitleCash.Margin = new Padding(0);
            lblTitleCash.Name = "lblTitleCash";
            lblTitleCash.Size = new Size(90, 20);
            lblTitleCash.TabIndex = 10;
            lblTitleCash.Text = "Наличными";
            lblTitleCash.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTitleCard
            // 
            lblTitleCard.AutoSize = true;
            lblTitleCard.BorderStyle = BorderStyle.FixedSingle;
            lblTitleCard.Dock = DockStyle.Fill;
            lblTitleCard.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblTitleCard.Location = new Point(0, 40);
            lblTitleCard.Margin = new Padding(0);
            lblTitleCard.Name = "lblTitleCard";
            lblTitleCard.Size = new Size(90, 20);
            lblTitleCard.TabIndex = 11;
            lblTitleCard.Text = "Картой";
            lblTitleCard.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTitleOther
            // 
            lblTitleOther.AutoSize = true;
            lblTitleOther.BorderStyle = BorderStyle.FixedSingle;
            lblTitleOther.Dock = DockStyle.Fill;
            lblTitleOther.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblTitleOther.Location = new Point(0, 60);
            lblTitleOther.Margin = new Padding(0);
            lblTitleOther.Name = "lblTitleOther";
            lblTitleOther.Size = new Size(90, 20);
            lblTitleOther.TabIndex = 12;
            lblTitleOther.Text = "Другие";
            lblTitleOther.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTitlePayTypes
            // 
            lblTitlePayTypes.AutoSize = true;
            lblTitlePayTypes.BackColor = Color.DimGray;
            lblTitlePayTypes.Dock = DockStyle.Fill;
            lblTitlePayTypes.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblTitlePayTypes.ForeColor = Color.White;
            lblTitlePayTypes.Location = new Point(0, 0);
            lblTitlePayTypes.Margin = new Padding(0);
            lblTitlePayTypes.Name = "lblTitlePayTypes";
            lblTitlePayTypes.Size = new Size(90, 20);
            lblTitlePayTypes.TabIndex = 13;
            lblTitlePayTypes.Text = "Тип оплаты";
            lblTitlePayTypes.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTitleRefund
            // 
            lblTitleRefund.AutoSize = true;
            lblTitleRefund.BackColor = Color.DimGray;
            tlpCenter.SetColumnSpan(lblTitleRefund, 2);
            lblTitleRefund.Dock = DockStyle.Fill;
            lblTitleRefund.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblTitleRefund.ForeColor = Color.White;
            lblTitleRefund.Location = new Point(374, 0);
            lblTitleRefund.Margin = new Padding(1, 0, 0, 0);
            lblTitleRefund.Name = "lblTitleRefund";
            lblTitleRefund.Size = new Size(283, 20);
            lblTitleRefund.TabIndex = 2;
            lblTitleRefund.Text = "Возвраты";
            lblTitleRefund.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTotalRefund
            // 
            lblTotalRefund.AutoSize = true;
            lblTotalRefund.BackColor = Color.Transparent;
            lblTotalRefund.BorderStyle = BorderStyle.FixedSingle;
            lblTotalRefund.Dock = DockStyle.Fill;
            lblTotalRefund.Font = new Font("Century Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblTotalRefund.ForeColor = Color.Tomato;
            lblTotalRefund.Location = new Point(486, 20);
            lblTotalRefund.Margin = new Padding(0);
            lblTotalRefund.Name = "lblTotalRefund";
            tlpCenter.SetRowSpan(lblTotalRefund, 3);
            lblTotalRefund.Size = new Size(171, 60);
            lblTotalRefund.TabIndex = 3;
            lblTotalRefund.Text = "0.00";
            lblTotalRefund.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblRefundCash
            // 
            lblRefundCash.AutoSize = true;
            lblRefundCash.BorderStyle = BorderStyle.FixedSingle;
            lblRefundCash.Dock = DockStyle.Fill;
            lblRefundCash.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblRefundCash.ForeColor = Color.Black;
            lblRefundCash.Location = new Point(374, 20);
            lblRefundCash.Margin = new Padding(1, 0, 0, 0);
            lblRefundCash.Name = "lblRefundCash";
            lblRefundCash.Size = new Size(112, 20);
            lblRefundCash.TabIndex = 14;
            lblRefundCash.Text = "0.00";
            lblRefundCash.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblRefundCard
            // 
            lblRefundCard.AutoSize = true;
            lblRefundCard.BorderStyle = BorderStyle.FixedSingle;
            lblRefundCard.Dock = DockStyle.Fill;
            lblRefundCard.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblRefundCard.ForeColor = Color.Black;
            lblRefundCard.Location = new Point(374, 40);
            lblRefundCard.Margin = new Padding(1, 0, 0, 0);
            lblRefundCard.Name = "lblRefundCard";
            lblRefundCard.Size = new Size(112, 20);
            lblRefundCard.TabIndex = 15;
            lblRefundCard.Text = "0.00";
            lblRefundCard.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblRefundOther
            // 
            lblRefundOther.AutoSize = true;
            lblRefundOther.BorderStyle = BorderStyle.FixedSingle;
            lblRefundOther.Dock = DockStyle.Fill;
            lblRefundOther.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblRefundOther.ForeColor = Color.Black;
            lblRefundOther.Location = new Point(374, 60);
            lblRefundOther.Margin = new Padding(1, 0, 0, 0);
            lblRefundOther.Name = "lblRefundOther";
            lblRefundOther.Size = new Size(112, 20);
            lblRefundOther.TabIndex = 16;
            lblRefundOther.Text = "0.00";
            lblRefundOther.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblSaleCash
            // 
            lblSaleCash.AutoSize = true;
            lblSaleCash.BorderStyle = BorderStyle.FixedSingle;
            lblSaleCash.Dock = DockStyle.Fill;
            lblSaleCash.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblSaleCash.ForeColor = Color.Black;
            lblSaleCash.Location = new Point(90, 20);
            lblSaleCash.Margin = new Padding(0);
            lblSaleCash.Name = "lblSaleCash";
            lblSaleCash.Size = new Size(113, 20);
            lblSaleCash.TabIndex = 17;
            lblSaleCash.Text = "0.00";
            lblSaleCash.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblSaleCard
            // 
            lblSaleCard.AutoSize = true;
            lblSaleCard.BorderStyle = BorderStyle.FixedSingle;
            lblSaleCard.Dock = DockStyle.Fill;
            lblSaleCard.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblSaleCard.ForeColor = Color.Black;
            lblSaleCard.Location = new Point(90, 40);
            lblSaleCard.Margin = new Padding(0);
            lblSaleCard.Name = "lblSaleCard";
            lblSaleCard.Size = new Size(113, 20);
            lblSaleCard.TabIndex = 18;
            lblSaleCard.Text = "0.00";
            lblSaleCard.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblSaleOther
            // 
            lblSaleOther.AutoSize = true;
            lblSaleOther.BorderStyle = BorderStyle.FixedSingle;
            lblSaleOther.Dock = DockStyle.Fill;
            lblSaleOther.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblSaleOther.ForeColor = Color.Black;
            lblSaleOther.Location = new Point(90, 60);
            lblSaleOther.Margin = new Padding(0);
            lblSaleOther.Name = "lblSaleOther";
            lblSaleOther.Size = new Size(113, 20);
            lblSaleOther.TabIndex = 19;
            lblSaleOther.Text = "0.00";
            lblSaleOther.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTitleTotalCash
            // 
            lblTitleTotalCash.AutoSize = true;
            lblTitleTotalCash.BackColor = Color.DimGray;
            tlpCenter.SetColumnSpan(lblTitleTotalCash, 3);
            lblTitleTotalCash.Dock = DockStyle.Fill;
            lblTitleTotalCash.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblTitleTotalCash.ForeColor = Color.White;
            lblTitleTotalCash.Location = new Point(0, 160);
            lblTitleTotalCash.Margin = new Padding(0);
            lblTitleTotalCash.Name = "lblTitleTotalCash";
            lblTitleTotalCash.Size = new Size(373, 20);
            lblTitleTotalCash.TabIndex = 20;
            lblTitleTotalCash.Text = "Итого наличных";
            lblTitleTotalCash.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTotalCash
            // 
            lblTotalCash.AutoSize = true;
            lblTotalCash.BackColor = Color.Transparent;
            lblTotalCash.BorderStyle = BorderStyle.FixedSingle;
            tlpCenter.SetColumnSpan(lblTotalCash, 3);
            lblTotalCash.Dock = DockStyle.Fill;
            lblTotalCash.Font = new Font("Century Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblTotalCash.ForeColor = Color.YellowGreen;
            lblTotalCash.Location = new Point(0, 180);
            lblTotalCash.Margin = new Padding(0);
            lblTotalCash.Name = "lblTotalCash";
            lblTotalCash.Size = new Size(373, 60);
            lblTotalCash.TabIndex = 21;
            lblTotalCash.Text = "0.00";
            lblTotalCash.TextAlign = ContentAlignment.MiddleRight;
            // 
            // FShiftInfo
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(657, 290);
            Controls.Add(tlpMain);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FShiftInfo";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Данные за текущую смену";
            TopMost = true;
            Load += new EventHandler(FShiftInfo_Load);
            KeyDown += new KeyEventHandler(FShiftInfo_KeyDown);
            tlpMain.ResumeLayout(false);
            pBottomButtons.ResumeLayout(false);
            tlpCenter.ResumeLayout(false);
            tlpCenter.PerformLayout();
            ResumeLayout(false);
        }
    }
}
