namespace LormeVan.TeltaRex
{
    partial class FSelectButton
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pCenter = new System.Windows.Forms.Panel();
            this.flpMain = new System.Windows.Forms.FlowLayoutPanel();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.pButtonsScroll = new System.Windows.Forms.Panel();
            this.btnMultiAction = new global::LormeVan.UI.Components.ButtonNotFocus();
            this.buttonNotFocus4 = new global::LormeVan.UI.Components.ButtonNotFocus();
            this.buttonNotFocus3 = new global::LormeVan.UI.Components.ButtonNotFocus();
            this.tlpMain.SuspendLayout();
            this.pCenter.SuspendLayout();
            this.pButtonsScroll.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = "Отмена";
            this.btnCancel.BackColor = System.Drawing.Color.Silver;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Image = global::LormeVan.Properties.Resources.Remove64;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(0, 461);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(328, 56);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Отмена (ESC)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Gainsboro;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.btnCancel, 0, 4);
            this.tlpMain.Controls.Add(this.lblCaption, 0, 0);
            this.tlpMain.Controls.Add(this.pCenter, 0, 3);
            this.tlpMain.Controls.Add(this.flpTop, 0, 1);
            this.tlpMain.Controls.Add(this.pButtonsScroll, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(2, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpMain.Size = new System.Drawing.Size(328, 517);
            this.tlpMain.TabIndex = 8;
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(0, 0);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(328, 56);
            this.lblCaption.TabIndex = 8;
            this.lblCaption.Text = "Выберите стол";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pCenter
            // 
            this.pCenter.Controls.Add(this.flpMain);
            this.pCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pCenter.Location = new System.Drawing.Point(0, 168);
            this.pCenter.Margin = new System.Windows.Forms.Padding(0);
            this.pCenter.Name = "pCenter";
            this.pCenter.Size = new System.Drawing.Size(328, 293);
            this.pCenter.TabIndex = 9;
            // 
            // flpMain
            // 
            this.flpMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flpMain.AutoScroll = true;
            this.flpMain.Location = new System.Drawing.Point(0, 0);
            this.flpMain.Margin = new System.Windows.Forms.Padding(0);
            this.flpMain.Name = "flpMain";
            this.flpMain.Size = new System.Drawing.Size(352, 293);
            this.flpMain.TabIndex = 0;
            // 
            // flpTop
            // 
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTop.Location = new System.Drawing.Point(0, 56);
            this.flpTop.Margin = new System.Windows.Forms.Padding(0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Size = new System.Drawing.Size(328, 56);
            this.flpTop.TabIndex = 10;
            this.flpTop.WrapContents = false;
            // 
            // pButtonsScroll
            // 
            this.pButtonsScroll.Controls.Add(this.btnMultiAction);
            this.pButtonsScroll.Controls.Add(this.buttonNotFocus4);
            this.pButtonsScroll.Controls.Add(this.buttonNotFocus3);
            this.pButtonsScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pButtonsScroll.Location = new System.Drawing.Point(0, 112);
            this.pButtonsScroll.Margin = new System.Windows.Forms.Padding(0);
            this.pButtonsScroll.Name = "pButtonsScroll";
            this.pButtonsScroll.Size = new System.Drawing.Size(328, 56);
            this.pButtonsScroll.TabIndex = 11;
            // 
            // btnMultiAction
            // 
            this.btnMultiAction.BackColor = System.Drawing.Color.AntiqueWhite;
            this.btnMultiAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMultiAction.Enabled = false;
            this.btnMultiAction.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnMultiAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMultiAction.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMultiAction.ForeColor = System.Drawing.Color.White;
            this.btnMultiAction.Location = new System.Drawing.Point(110, 0);
            this.btnMultiAction.Margin = new System.Windows.Forms.Padding(0);
            this.btnMultiAction.Name = "btnMultiAction";
            this.btnMultiAction.Size = new System.Drawing.Size(108, 56);
            this.btnMultiAction.TabIndex = 14;
            this.btnMultiAction.UseVisualStyleBackColor = false;
            this.btnMultiAction.Click += new System.EventHandler(this.btnMultiAction_Click);
            // 
            // buttonNotFocus4
            // 
            this.buttonNotFocus4.BackColor = System.Drawing.Color.AntiqueWhite;
            this.buttonNotFocus4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonNotFocus4.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonNotFocus4.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonNotFocus4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNotFocus4.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonNotFocus4.ForeColor = System.Drawing.Color.White;
            this.buttonNotFocus4.Image = global::LormeVan.UI.Properties.Resources.btnUpOrange;
            this.buttonNotFocus4.Location = new System.Drawing.Point(0, 0);
            this.buttonNotFocus4.Margin = new System.Windows.Forms.Padding(0);
            this.buttonNotFocus4.Name = "buttonNotFocus4";
            this.buttonNotFocus4.Size = new System.Drawing.Size(110, 56);
            this.buttonNotFocus4.TabIndex = 13;
            this.buttonNotFocus4.UseVisualStyleBackColor = false;
            this.buttonNotFocus4.Click += new System.EventHandler(this.buttonNotFocus4_Click);
            // 
            // buttonNotFocus3
            // 
            this.buttonNotFocus3.BackColor = System.Drawing.Color.AntiqueWhite;
            this.buttonNotFocus3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonNotFocus3.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonNotFocus3.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonNotFocus3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNotFocus3.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonNotFocus3.ForeColor = System.Drawing.Color.White;
            this.buttonNotFocus3.Image = global::LormeVan.UI.Properties.Resources.btnDownOrange;
            this.buttonNotFocus3.Location = new System.Drawing.Point(218, 0);
            this.buttonNotFocus3.Margin = new System.Windows.Forms.Padding(0);
            this.buttonNotFocus3.Name = "buttonNotFocus3";
            this.buttonNotFocus3.Size = new System.Drawing.Size(110, 56);
            this.buttonNotFocus3.TabIndex = 12;
            this.buttonNotFocus3.UseVisualStyleBackColor = false;
            this.buttonNotFocus3.Click += new System.EventHandler(this.buttonNotFocus3_Click);
            // 
            // FSelectButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(332, 517);
            this.Controls.Add(this.tlpMain);
            this.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FSelectButton";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Выбор стола";
            this.tlpMain.ResumeLayout(false);
            this.pCenter.ResumeLayout(false);
            this.pButtonsScroll.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Panel pCenter;
        private System.Windows.Forms.FlowLayoutPanel flpMain;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private System.Windows.Forms.Panel pButtonsScroll;
        private global::LormeVan.UI.Components.ButtonNotFocus buttonNotFocus4;
        private global::LormeVan.UI.Components.ButtonNotFocus buttonNotFocus3;
        private global::LormeVan.UI.Components.ButtonNotFocus btnMultiAction;
    }
}
