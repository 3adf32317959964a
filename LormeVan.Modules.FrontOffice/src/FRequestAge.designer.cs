namespace LormeVan.Modules.FrontOffice
{
    partial class FRequestAge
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

        #region Код, автоматически созданный конструктором Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRequestAge));
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.kgbStart = new Krypton.Toolkit.KryptonGroupBox();
            this.tlpStartInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblLeftInfo = new System.Windows.Forms.Label();
            this.lblRightInfo = new System.Windows.Forms.Label();
            this.kgbImage = new Krypton.Toolkit.KryptonGroupBox();
            this.kbCancel = new Krypton.Toolkit.KryptonButton();
            this.kgbQR = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbQR = new Krypton.Toolkit.KryptonTextBox();
            this.kbApply = new Krypton.Toolkit.KryptonButton();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.tlpForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbStart.Panel)).BeginInit();
            this.kgbStart.Panel.SuspendLayout();
            this.kgbStart.SuspendLayout();
            this.tlpStartInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbImage.Panel)).BeginInit();
            this.kgbImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbQR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbQR.Panel)).BeginInit();
            this.kgbQR.Panel.SuspendLayout();
            this.kgbQR.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpForm
            // 
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.kgbStart, 0, 1);
            this.tlpForm.Controls.Add(this.lblHeader, 0, 0);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(0, 0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 2;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpForm.Size = new System.Drawing.Size(1024, 768);
            this.tlpForm.TabIndex = 0;
            // 
            // kgbStart
            // 
            this.kgbStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbStart.Location = new System.Drawing.Point(0, 50);
            this.kgbStart.Margin = new System.Windows.Forms.Padding(0);
            this.kgbStart.Name = "kgbStart";
            // 
            // kgbStart.Panel
            // 
            this.kgbStart.Panel.Controls.Add(this.tlpStartInfo);
            this.kgbStart.Size = new System.Drawing.Size(1024, 718);
            this.kgbStart.StateCommon.Back.Color1 = System.Drawing.Color.Gainsboro;
            this.kgbStart.StateCommon.Border.Color1 = System.Drawing.Color.LightGray;
            this.kgbStart.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | (Krypton.Toolkit.PaletteDrawBorders.Left | Krypton.Toolkit.PaletteDrawBorders.Right))));
            this.kgbStart.StateCommon.Border.Rounding = 20F;
            this.kgbStart.TabIndex = 6;
            this.kgbStart.Values.Heading = "";
            // 
            // tlpStartInfo
            // 
            this.tlpStartInfo.BackColor = System.Drawing.Color.Transparent;
            this.tlpStartInfo.ColumnCount = 3;
            this.tlpStartInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpStartInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 320F));
            this.tlpStartInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpStartInfo.Controls.Add(this.lblLeftInfo, 0, 1);
            this.tlpStartInfo.Controls.Add(this.lblRightInfo, 2, 1);
            this.tlpStartInfo.Controls.Add(this.kgbImage, 1, 1);
            this.tlpStartInfo.Controls.Add(this.kbCancel, 2, 5);
            this.tlpStartInfo.Controls.Add(this.kgbQR, 0, 3);
            this.tlpStartInfo.Controls.Add(this.kbApply, 0, 5);
            this.tlpStartInfo.Controls.Add(this.lblWarning, 0, 2);
            this.tlpStartInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpStartInfo.Location = new System.Drawing.Point(0, 0);
            this.tlpStartInfo.Name = "tlpStartInfo";
            this.tlpStartInfo.Padding = new System.Windows.Forms.Padding(10);
            this.tlpStartInfo.RowCount = 6;
            this.tlpStartInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpStartInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 320F));
            this.tlpStartInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tlpStartInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpStartInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpStartInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tlpStartInfo.Size = new System.Drawing.Size(1010, 711);
            this.tlpStartInfo.TabIndex = 5;
            // 
            // lblLeftInfo
            // 
            this.lblLeftInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLeftInfo.Font = new System.Drawing.Font("Century Gothic", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblLeftInfo.Location = new System.Drawing.Point(13, 27);
            this.lblLeftInfo.Name = "lblLeftInfo";
            this.lblLeftInfo.Size = new System.Drawing.Size(329, 320);
            this.lblLeftInfo.TabIndex = 5;
            this.lblLeftInfo.Text = "Подтвердите\r\nвозраст";
            this.lblLeftInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRightInfo
            // 
            this.lblRightInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRightInfo.Font = new System.Drawing.Font("Century Gothic", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblRightInfo.Location = new System.Drawing.Point(668, 27);
            this.lblRightInfo.Name = "lblRightInfo";
            this.lblRightInfo.Size = new System.Drawing.Size(329, 320);
            this.lblRightInfo.TabIndex = 6;
            this.lblRightInfo.Text = "Старше \r\n18 лет?";
            this.lblRightInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kgbImage
            // 
            this.kgbImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbImage.Location = new System.Drawing.Point(348, 30);
            this.kgbImage.Name = "kgbImage";
            this.kgbImage.Size = new System.Drawing.Size(314, 314);
            this.kgbImage.StateCommon.Back.GraphicsHint = Krypton.Toolkit.PaletteGraphicsHint.AntiAlias;
            this.kgbImage.StateCommon.Back.Image = global::LormeVan.Modules.FrontOffice.Properties.Resources.RequestAge;
            this.kgbImage.StateCommon.Back.ImageAlign = Krypton.Toolkit.PaletteRectangleAlign.Control;
            this.kgbImage.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kgbImage.StateCommon.Border.Color1 = System.Drawing.Color.Transparent;
            this.kgbImage.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | (Krypton.Toolkit.PaletteDrawBorders.Left | (Krypton.Toolkit.PaletteDrawBorders.Right | Krypton.Toolkit.PaletteDrawBorders.Bottom)))));
            this.kgbImage.StateCommon.Border.Rounding = 100F;
            this.kgbImage.TabIndex = 4;
            this.kgbImage.Values.Heading = "";
            // 
            // kbCancel
            // 
            this.kbCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kbCancel.Location = new System.Drawing.Point(668, 598);
            this.kbCancel.Name = "kbCancel";
            this.kbCancel.OverrideDefault.Back.Color1 = System.Drawing.Color.Firebrick;
            this.kbCancel.OverrideDefault.Back.Color2 = System.Drawing.Color.Firebrick;
            this.kbCancel.OverrideDefault.Border.Color1 = System.Drawing.Color.Firebrick;
            this.kbCancel.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | (Krypton.Toolkit.PaletteDrawBorders.Left | (Krypton.Toolkit.PaletteDrawBorders.Right | Krypton.Toolkit.PaletteDrawBorders.Bottom)))));
            this.kbCancel.Size = new System.Drawing.Size(329, 100);
            this.kbCancel.StateCommon.Back.Color1 = System.Drawing.Color.Firebrick;
            this.kbCancel.StateCommon.Back.Color2 = System.Drawing.Color.Firebrick;
            this.kbCancel.StateCommon.Border.Color1 = System.Drawing.Color.Firebrick;
            this.kbCancel.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | (Krypton.Toolkit.PaletteDrawBorders.Left | (Krypton.Toolkit.PaletteDrawBorders.Right | Krypton.Toolkit.PaletteDrawBorders.Bottom)))));
            this.kbCancel.StateCommon.Border.Rounding = 100F;
            this.kbCancel.StateCommon.Border.Width = 2;
            this.kbCancel.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.kbCancel.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbCancel.StateCommon.Content.ShortText.Hint = Krypton.Toolkit.PaletteTextHint.AntiAlias;
            this.kbCancel.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbCancel.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbCancel.TabIndex = 8;
            this.kbCancel.Values.Text = "Отмена";
            this.kbCancel.Click += new System.EventHandler(this.kbCancel_Click);
            // 
            // kgbQR
            // 
            this.tlpStartInfo.SetColumnSpan(this.kgbQR, 3);
            this.kgbQR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbQR.Location = new System.Drawing.Point(13, 508);
            this.kgbQR.Name = "kgbQR";
            // 
            // kgbQR.Panel
            // 
            this.kgbQR.Panel.Controls.Add(this.ktbQR);
            this.kgbQR.Size = new System.Drawing.Size(984, 64);
            this.kgbQR.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbQR.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | (Krypton.Toolkit.PaletteDrawBorders.Left | (Krypton.Toolkit.PaletteDrawBorders.Right | Krypton.Toolkit.PaletteDrawBorders.Bottom)))));
            this.kgbQR.StateCommon.Border.Rounding = 10F;
            this.kgbQR.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbQR.TabIndex = 9;
            this.kgbQR.Values.Heading = "Цифровой ID (QR)";
            this.kgbQR.Visible = false;
            // 
            // ktbQR
            // 
            this.ktbQR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbQR.Location = new System.Drawing.Point(0, 0);
            this.ktbQR.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.ktbQR.Multiline = true;
            this.ktbQR.Name = "ktbQR";
            this.ktbQR.Size = new System.Drawing.Size(976, 34);
            this.ktbQR.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbQR.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | (Krypton.Toolkit.PaletteDrawBorders.Left | (Krypton.Toolkit.PaletteDrawBorders.Right | Krypton.Toolkit.PaletteDrawBorders.Bottom)))));
            this.ktbQR.StateCommon.Content.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbQR.TabIndex = 7;
            this.ktbQR.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ktbQR_KeyDown);
            // 
            // kbApply
            // 
            this.tlpStartInfo.SetColumnSpan(this.kbApply, 2);
            this.kbApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbApply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kbApply.Location = new System.Drawing.Point(13, 598);
            this.kbApply.Name = "kbApply";
            this.kbApply.OverrideDefault.Back.Color1 = System.Drawing.Color.YellowGreen;
            this.kbApply.OverrideDefault.Back.Color2 = System.Drawing.Color.YellowGreen;
            this.kbApply.OverrideDefault.Border.Color1 = System.Drawing.Color.YellowGreen;
            this.kbApply.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | (Krypton.Toolkit.PaletteDrawBorders.Left | (Krypton.Toolkit.PaletteDrawBorders.Right | Krypton.Toolkit.PaletteDrawBorders.Bottom)))));
            this.kbApply.Size = new System.Drawing.Size(649, 100);
            this.kbApply.StateCommon.Back.Color1 = System.Drawing.Color.YellowGreen;
            this.kbApply.StateCommon.Back.Color2 = System.Drawing.Color.YellowGreen;
            this.kbApply.StateCommon.Border.Color1 = System.Drawing.Color.YellowGreen;
            this.kbApply.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | (Krypton.Toolkit.PaletteDrawBorders.Left | (Krypton.Toolkit.PaletteDrawBorders.Right | Krypton.Toolkit.PaletteDrawBorders.Bottom)))));
            this.kbApply.StateCommon.Border.Rounding = 100F;
            this.kbApply.StateCommon.Border.Width = 2;
            this.kbApply.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.kbApply.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbApply.StateCommon.Content.ShortText.Hint = Krypton.Toolkit.PaletteTextHint.AntiAlias;
            this.kbApply.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbApply.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbApply.TabIndex = 10;
            this.kbApply.Values.Text = "Подтвердить";
            this.kbApply.Click += new System.EventHandler(this.kbApply_Click);
            // 
            // lblWarning
            // 
            this.tlpStartInfo.SetColumnSpan(this.lblWarning, 3);
            this.lblWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarning.Font = new System.Drawing.Font("Century Gothic", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(13, 347);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(984, 158);
            this.lblWarning.TabIndex = 11;
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Font = new System.Drawing.Font("Century Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHeader.ForeColor = System.Drawing.Color.White;
            this.lblHeader.Location = new System.Drawing.Point(3, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(1018, 50);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Проверка возраста";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FRequestAge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))); ;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.tlpForm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FRequestAge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FRequestAge";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FRequestAge_KeyDown);
            this.tlpForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbStart.Panel)).EndInit();
            this.kgbStart.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbStart)).EndInit();
            this.kgbStart.ResumeLayout(false);
            this.tlpStartInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbImage.Panel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbImage)).EndInit();
            this.kgbImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbQR.Panel)).EndInit();
            this.kgbQR.Panel.ResumeLayout(false);
            this.kgbQR.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbQR)).EndInit();
            this.kgbQR.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.Label lblHeader;
        private Krypton.Toolkit.KryptonGroupBox kgbStart;
        private System.Windows.Forms.TableLayoutPanel tlpStartInfo;
        private Krypton.Toolkit.KryptonGroupBox kgbImage;
        private Krypton.Toolkit.KryptonTextBox ktbQR;
        private Krypton.Toolkit.KryptonButton kbCancel;
        private System.Windows.Forms.Label lblLeftInfo;
        private System.Windows.Forms.Label lblRightInfo;
        private Krypton.Toolkit.KryptonGroupBox kgbQR;
        private Krypton.Toolkit.KryptonButton kbApply;
        private System.Windows.Forms.Label lblWarning;
    }
}
