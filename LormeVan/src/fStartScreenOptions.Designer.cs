namespace LormeVan {
    partial class fStartScreenOptions {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label           lblObject;
        private System.Windows.Forms.ComboBox        cbObjects;
        private System.Windows.Forms.Label           lblOther;
        private System.Windows.Forms.ComboBox        cbNumberOfDecimal;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private Krypton.Toolkit.KryptonButton     kbSave;
        private Krypton.Toolkit.KryptonButton     kbClose;
        private System.Windows.Forms.TableLayoutPanel  tlpForm;
        private Krypton.Toolkit.KryptonGroup           kgMain;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fStartScreenOptions));
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            cbNumberOfDecimal = new System.Windows.Forms.ComboBox();
            lblOther = new System.Windows.Forms.Label();
            cbObjects = new System.Windows.Forms.ComboBox();
            lblObject = new System.Windows.Forms.Label();
            flpTop = new System.Windows.Forms.FlowLayoutPanel();
            kbSave = new Krypton.Toolkit.KryptonButton();
            kbClose = new Krypton.Toolkit.KryptonButton();
            tlpForm = new System.Windows.Forms.TableLayoutPanel();
            kgMain = new Krypton.Toolkit.KryptonGroup();
            tlpMain.SuspendLayout();
            flpTop.SuspendLayout();
            tlpForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kgMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kgMain.Panel).BeginInit();
            kgMain.Panel.SuspendLayout();
            kgMain.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.BackColor = System.Drawing.Color.Transparent;
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Controls.Add(cbNumberOfDecimal, 0, 3);
            tlpMain.Controls.Add(lblOther, 0, 2);
            tlpMain.Controls.Add(cbObjects, 0, 1);
            tlpMain.Controls.Add(lblObject, 0, 0);
            tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMain.Location = new System.Drawing.Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 5;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpMain.Size = new System.Drawing.Size(302, 85);
            tlpMain.TabIndex = 15;
            // 
            // cbNumberOfDecimal
            // 
            cbNumberOfDecimal.Dock = System.Windows.Forms.DockStyle.Fill;
            cbNumberOfDecimal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbNumberOfDecimal.FormattingEnabled = true;
            cbNumberOfDecimal.Location = new System.Drawing.Point(3, 59);
            cbNumberOfDecimal.Name = "cbNumberOfDecimal";
            cbNumberOfDecimal.Size = new System.Drawing.Size(296, 23);
            cbNumberOfDecimal.TabIndex = 16;
            // 
            // lblOther
            // 
            lblOther.Dock = System.Windows.Forms.DockStyle.Fill;
            lblOther.Location = new System.Drawing.Point(3, 42);
            lblOther.Name = "lblOther";
            lblOther.Size = new System.Drawing.Size(296, 14);
            lblOther.TabIndex = 17;
            lblOther.Text = "Количество знаков после запятой";
            lblOther.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cbObjects
            // 
            cbObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            cbObjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbObjects.FormattingEnabled = true;
            cbObjects.Location = new System.Drawing.Point(3, 17);
            cbObjects.Name = "cbObjects";
            cbObjects.Size = new System.Drawing.Size(296, 23);
            cbObjects.TabIndex = 0;
            // 
            // lblObject
            // 
            lblObject.Dock = System.Windows.Forms.DockStyle.Fill;
            lblObject.Location = new System.Drawing.Point(3, 0);
            lblObject.Name = "lblObject";
            lblObject.Size = new System.Drawing.Size(296, 14);
            lblObject.TabIndex = 15;
            lblObject.Text = "Объект";
            lblObject.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // flpTop
            // 
            flpTop.BackColor = System.Drawing.Color.Transparent;
            flpTop.Controls.Add(kbSave);
            flpTop.Controls.Add(kbClose);
            flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            flpTop.Location = new System.Drawing.Point(0, 0);
            flpTop.Margin = new System.Windows.Forms.Padding(0);
            flpTop.Name = "flpTop";
            flpTop.Size = new System.Drawing.Size(312, 50);
            flpTop.TabIndex = 78;
            // 
            // kbSave
            // 
            kbSave.Cursor = System.Windows.Forms.Cursors.Hand;
            kbSave.Location = new System.Drawing.Point(3, 3);
            kbSave.Name = "kbSave";
            kbSave.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            kbSave.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            kbSave.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            kbSave.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbSave.Size = new System.Drawing.Size(202, 44);
            kbSave.StateCommon.Back.Color1 = System.Drawing.Color.White;
            kbSave.StateCommon.Back.Color2 = System.Drawing.Color.White;
            kbSave.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            kbSave.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbSave.StateCommon.Border.Rounding = 20F;
            kbSave.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            kbSave.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            kbSave.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            kbSave.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            kbSave.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            kbSave.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbSave.StateTracking.Border.Rounding = 20F;
            kbSave.TabIndex = 21;
            kbSave.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            kbSave.Values.Image = (System.Drawing.Image)resources.GetObject("kbSave.Values.Image");
            kbSave.Values.Text = "Сохранить и закрыть";
            kbSave.Click += btnOK_Click;
            // 
            // kbClose
            // 
            kbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            kbClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            kbClose.Location = new System.Drawing.Point(211, 3);
            kbClose.Name = "kbClose";
            kbClose.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
            kbClose.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
            kbClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            kbClose.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbClose.OverrideDefault.Border.Rounding = 20F;
            kbClose.Size = new System.Drawing.Size(94, 44);
            kbClose.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
            kbClose.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
            kbClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            kbClose.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbClose.StateCommon.Border.Rounding = 20F;
            kbClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            kbClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            kbClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            kbClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            kbClose.StateTracking.Border.Color1 = System.Drawing.Color.Firebrick;
            kbClose.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kbClose.StateTracking.Border.Rounding = 20F;
            kbClose.TabIndex = 22;
            kbClose.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            kbClose.Values.Text = "Закрыть";
            // 
            // tlpForm
            // 
            tlpForm.BackColor = System.Drawing.Color.Transparent;
            tlpForm.ColumnCount = 1;
            tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpForm.Controls.Add(flpTop, 0, 0);
            tlpForm.Controls.Add(kgMain, 0, 1);
            tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpForm.Location = new System.Drawing.Point(3, 0);
            tlpForm.Name = "tlpForm";
            tlpForm.RowCount = 2;
            tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpForm.Size = new System.Drawing.Size(312, 145);
            tlpForm.TabIndex = 79;
            // 
            // kgMain
            // 
            kgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            kgMain.Location = new System.Drawing.Point(3, 53);
            // 
            // kgMain.Panel
            // 
            kgMain.Panel.Controls.Add(tlpMain);
            kgMain.Size = new System.Drawing.Size(306, 89);
            kgMain.StateCommon.Border.Rounding = 4F;
            kgMain.TabIndex = 79;
            // 
            // fStartScreenOptions
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(318, 148);
            Controls.Add(tlpForm);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "fStartScreenOptions";
            Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Настройки быстрых отчетов";
            Load += fStartScreenOptions_Load;
            tlpMain.ResumeLayout(false);
            flpTop.ResumeLayout(false);
            tlpForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgMain.Panel).EndInit();
            kgMain.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgMain).EndInit();
            kgMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
