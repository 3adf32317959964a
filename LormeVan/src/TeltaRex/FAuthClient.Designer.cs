namespace LormeVan.TeltaRex
{
    partial class FAuthClient
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tlpCenter = new System.Windows.Forms.TableLayoutPanel();
            this.pLeft = new System.Windows.Forms.Panel();
            this.gbPrice = new System.Windows.Forms.GroupBox();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.gbCurrentPrice = new System.Windows.Forms.GroupBox();
            this.tbPhone = new System.Windows.Forms.TextBox();
            this.lblInfoMessage = new System.Windows.Forms.Label();
            this.mdTeltaRex = new LormeVan.UI.Components.TeltaRexNumPad();
            this.tlpCenter.SuspendLayout();
            this.pLeft.SuspendLayout();
            this.gbPrice.SuspendLayout();
            this.gbCurrentPrice.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpCenter
            // 
            this.tlpCenter.ColumnCount = 2;
            this.tlpCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tlpCenter.Controls.Add(this.pLeft, 0, 0);
            this.tlpCenter.Controls.Add(this.mdTeltaRex, 1, 0);
            this.tlpCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCenter.Location = new System.Drawing.Point(0, 0);
            this.tlpCenter.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCenter.Name = "tlpCenter";
            this.tlpCenter.RowCount = 1;
            this.tlpCenter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCenter.Size = new System.Drawing.Size(522, 400);
            this.tlpCenter.TabIndex = 55;
            // 
            // pLeft
            // 
            this.pLeft.Controls.Add(this.gbPrice);
            this.pLeft.Controls.Add(this.gbCurrentPrice);
            this.pLeft.Controls.Add(this.lblInfoMessage);
            this.pLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pLeft.Location = new System.Drawing.Point(0, 0);
            this.pLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pLeft.Name = "pLeft";
            this.pLeft.Size = new System.Drawing.Size(282, 400);
            this.pLeft.TabIndex = 57;
            // 
            // gbPrice
            // 
            this.gbPrice.Controls.Add(this.tbCode);
            this.gbPrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbPrice.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gbPrice.Location = new System.Drawing.Point(3, 160);
            this.gbPrice.Name = "gbPrice";
            this.gbPrice.Size = new System.Drawing.Size(276, 80);
            this.gbPrice.TabIndex = 60;
            this.gbPrice.TabStop = false;
            this.gbPrice.Text = "Полученный код от клиента";
            // 
            // tbCode
            // 
            this.tbCode.BackColor = System.Drawing.SystemColors.Control;
            this.tbCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCode.Font = new System.Drawing.Font("Verdana", 32.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbCode.ForeColor = System.Drawing.Color.DarkOrange;
            this.tbCode.Location = new System.Drawing.Point(3, 17);
            this.tbCode.MaxLength = 50;
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(270, 53);
            this.tbCode.TabIndex = 1;
            this.tbCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnlyNumber_KeyPress);
            // 
            // gbCurrentPrice
            // 
            this.gbCurrentPrice.Controls.Add(this.tbPhone);
            this.gbCurrentPrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbCurrentPrice.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gbCurrentPrice.Location = new System.Drawing.Point(3, 84);
            this.gbCurrentPrice.Name = "gbCurrentPrice";
            this.gbCurrentPrice.Padding = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.gbCurrentPrice.Size = new System.Drawing.Size(276, 76);
            this.gbCurrentPrice.TabIndex = 59;
            this.gbCurrentPrice.TabStop = false;
            this.gbCurrentPrice.Text = "Телефон";
            // 
            // tbPhone
            // 
            this.tbPhone.BackColor = System.Drawing.SystemColors.Control;
            this.tbPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPhone.Font = new System.Drawing.Font("Verdana", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbPhone.Location = new System.Drawing.Point(3, 23);
            this.tbPhone.MaxLength = 50;
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.ReadOnly = true;
            this.tbPhone.Size = new System.Drawing.Size(270, 36);
            this.tbPhone.TabIndex = 58;
            this.tbPhone.TabStop = false;
            this.tbPhone.Text = "+70000000000";
            this.tbPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblInfoMessage
            // 
            this.lblInfoMessage.BackColor = System.Drawing.Color.NavajoWhite;
            this.lblInfoMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInfoMessage.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfoMessage.Location = new System.Drawing.Point(3, 2);
            this.lblInfoMessage.Name = "lblInfoMessage";
            this.lblInfoMessage.Size = new System.Drawing.Size(276, 79);
            this.lblInfoMessage.TabIndex = 57;
            this.lblInfoMessage.Text = "На указанный телефон в СМС отправлен код";
            this.lblInfoMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mdTeltaRex
            // 
            this.mdTeltaRex.AdvButton = "+";
            this.mdTeltaRex.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mdTeltaRex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mdTeltaRex.IsFiveSubtract = false;
            this.mdTeltaRex.Location = new System.Drawing.Point(282, 0);
            this.mdTeltaRex.Margin = new System.Windows.Forms.Padding(0);
            this.mdTeltaRex.Name = "mdTeltaRex";
            this.mdTeltaRex.Size = new System.Drawing.Size(240, 400);
            this.mdTeltaRex.SizeButtons = 80;
            this.mdTeltaRex.TabIndex = 58;
            this.mdTeltaRex.TypeNumPad = LormeVan.UI.Components.TeltaRexNumPad.ETypeNumPad.Code;
            this.mdTeltaRex.ClickOK += new System.EventHandler(this.mdTeltaRex_ClickOK);
            this.mdTeltaRex.ClickCancel += new System.EventHandler(this.mdTeltaRex_ClickCancel);
            // 
            // FAuthClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 400);
            this.Controls.Add(this.tlpCenter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FAuthClient";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Подтверждение кода клиента";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FReceiptEmailSMS_Load);
            this.tlpCenter.ResumeLayout(false);
            this.pLeft.ResumeLayout(false);
            this.gbPrice.ResumeLayout(false);
            this.gbPrice.PerformLayout();
            this.gbCurrentPrice.ResumeLayout(false);
            this.gbCurrentPrice.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpCenter;
        private System.Windows.Forms.Panel pLeft;
        private System.Windows.Forms.TextBox tbCode;
        private System.Windows.Forms.Label lblInfoMessage;
        private System.Windows.Forms.GroupBox gbPrice;
        private System.Windows.Forms.GroupBox gbCurrentPrice;
        private System.Windows.Forms.TextBox tbPhone;
        private LormeVan.UI.Components.TeltaRexNumPad mdTeltaRex;
    }
}
