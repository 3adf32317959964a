namespace LormeVan.TeltaRex.FrontOffice
{
    partial class FPanelBox
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPanelBox));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pbLineTop = new System.Windows.Forms.PictureBox();
            this.pbLineBottom = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pSpecial = new System.Windows.Forms.Panel();
            this.pbSpecialImage = new System.Windows.Forms.PictureBox();
            this.tlpMain.SuspendLayout();
            this.pBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLineTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLineBottom)).BeginInit();
            this.pSpecial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpecialImage)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pBottom, 0, 2);
            this.tlpMain.Controls.Add(this.pbLineTop, 0, 0);
            this.tlpMain.Controls.Add(this.pbLineBottom, 0, 3);
            this.tlpMain.Controls.Add(this.lblMessage, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(765, 180);
            this.tlpMain.TabIndex = 0;
            // 
            // pBottom
            // 
            this.pBottom.Controls.Add(this.btnCancel);
            this.pBottom.Controls.Add(this.btnOK);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottom.Location = new System.Drawing.Point(0, 127);
            this.pBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(765, 50);
            this.pBottom.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(580, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(182, 44);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Нет";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.DarkOrange;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(3, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(198, 44);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "Да";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pbLineTop
            // 
            this.pbLineTop.BackColor = System.Drawing.Color.DarkOrange;
            this.pbLineTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbLineTop.Location = new System.Drawing.Point(0, 0);
            this.pbLineTop.Margin = new System.Windows.Forms.Padding(0);
            this.pbLineTop.Name = "pbLineTop";
            this.pbLineTop.Size = new System.Drawing.Size(765, 3);
            this.pbLineTop.TabIndex = 1;
            this.pbLineTop.TabStop = false;
            // 
            // pbLineBottom
            // 
            this.pbLineBottom.BackColor = System.Drawing.Color.Black;
            this.pbLineBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbLineBottom.Location = new System.Drawing.Point(0, 177);
            this.pbLineBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pbLineBottom.Name = "pbLineBottom";
            this.pbLineBottom.Size = new System.Drawing.Size(765, 3);
            this.pbLineBottom.TabIndex = 2;
            this.pbLineBottom.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Font = new System.Drawing.Font("Century Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMessage.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Location = new System.Drawing.Point(3, 3);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(759, 124);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = "Сообщение";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pSpecial
            // 
            this.pSpecial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pSpecial.Controls.Add(this.pbSpecialImage);
            this.pSpecial.Location = new System.Drawing.Point(396, 3);
            this.pSpecial.Name = "pSpecial";
            this.pSpecial.Size = new System.Drawing.Size(367, 174);
            this.pSpecial.TabIndex = 15;
            this.pSpecial.Visible = false;
            // 
            // pbSpecialImage
            // 
            this.pbSpecialImage.Location = new System.Drawing.Point(108, 9);
            this.pbSpecialImage.Name = "pbSpecialImage";
            this.pbSpecialImage.Size = new System.Drawing.Size(156, 156);
            this.pbSpecialImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbSpecialImage.TabIndex = 0;
            this.pbSpecialImage.TabStop = false;
            // 
            // FPanelBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(765, 180);
            this.Controls.Add(this.pSpecial);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FPanelBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.tlpMain.ResumeLayout(false);
            this.pBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLineTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLineBottom)).EndInit();
            this.pSpecial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSpecialImage)).EndInit();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.PictureBox pbLineTop;
        private System.Windows.Forms.PictureBox pbLineBottom;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pSpecial;
        private System.Windows.Forms.PictureBox pbSpecialImage;

        #endregion
    }
}
