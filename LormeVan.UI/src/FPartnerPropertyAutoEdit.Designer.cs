using System.Windows.Forms;

namespace LormeVan.UI
{
    partial class FPartnerPropertyAutoEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPartnerPropertyAutoEdit));
            tlpForm = new TableLayoutPanel();
            pBottomButtons = new Panel();
            btnCancel = new Button();
            btnSave = new Button();
            kgbNumber = new Krypton.Toolkit.KryptonGroupBox();
            ktbCarNumber = new Krypton.Toolkit.KryptonTextBox();
            kgbCommon = new Krypton.Toolkit.KryptonGroupBox();
            tlpCommon = new TableLayoutPanel();
            kgbBrand = new Krypton.Toolkit.KryptonGroupBox();
            ktbBrand = new Krypton.Toolkit.KryptonTextBox();
            kgbBodyNumber = new Krypton.Toolkit.KryptonGroupBox();
            ktbBodyNumber = new Krypton.Toolkit.KryptonTextBox();
            kgbEngineNumber = new Krypton.Toolkit.KryptonGroupBox();
            ktbEngineNumber = new Krypton.Toolkit.KryptonTextBox();
            kgbChassis = new Krypton.Toolkit.KryptonGroupBox();
            ktbChassis = new Krypton.Toolkit.KryptonTextBox();
            kgbKm = new Krypton.Toolkit.KryptonGroupBox();
            knudKm = new Krypton.Toolkit.KryptonNumericUpDown();
            kgbCreateYear = new Krypton.Toolkit.KryptonGroupBox();
            kdtpCreateYear = new Krypton.Toolkit.KryptonDateTimePicker();
            kgbVIN = new Krypton.Toolkit.KryptonGroupBox();
            ktbVIN = new Krypton.Toolkit.KryptonTextBox();
            bsaGetInfoVIN = new Krypton.Toolkit.ButtonSpecAny();
            tlpForm.SuspendLayout();
            pBottomButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kgbNumber).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kgbNumber.Panel).BeginInit();
            kgbNumber.Panel.SuspendLayout();
            kgbNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kgbCommon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kgbCommon.Panel).BeginInit();
            kgbCommon.Panel.SuspendLayout();
            kgbCommon.SuspendLayout();
            tlpCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kgbBrand).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kgbBrand.Panel).BeginInit();
            kgbBrand.Panel.SuspendLayout();
            kgbBrand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kgbBodyNumber).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kgbBodyNumber.Panel).BeginInit();
            kgbBodyNumber.Panel.SuspendLayout();
            kgbBodyNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kgbEngineNumber).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kgbEngineNumber.Panel).BeginInit();
            kgbEngineNumber.Panel.SuspendLayout();
            kgbEngineNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kgbChassis).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kgbChassis.Panel).BeginInit();
            kgbChassis.Panel.SuspendLayout();
            kgbChassis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kgbKm).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kgbKm.Panel).BeginInit();
            kgbKm.Panel.SuspendLayout();
            kgbKm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kgbCreateYear).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kgbCreateYear.Panel).BeginInit();
            kgbCreateYear.Panel.SuspendLayout();
            kgbCreateYear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)kgbVIN).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kgbVIN.Panel).BeginInit();
            kgbVIN.Panel.SuspendLayout();
            kgbVIN.SuspendLayout();
            SuspendLayout();
            // 
            // tlpForm
            // 
            tlpForm.ColumnCount = 2;
            tlpForm.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 187F));
            tlpForm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpForm.Controls.Add(pBottomButtons, 0, 2);
            tlpForm.Controls.Add(kgbNumber, 0, 0);
            tlpForm.Controls.Add(kgbCommon, 0, 1);
            tlpForm.Controls.Add(kgbVIN, 1, 0);
            tlpForm.Dock = DockStyle.Fill;
            tlpForm.Location = new System.Drawing.Point(0, 0);
            tlpForm.Margin = new Padding(4, 4, 4, 4);
            tlpForm.Name = "tlpForm";
            tlpForm.RowCount = 3;
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 62F));
            tlpForm.Size = new System.Drawing.Size(616, 356);
            tlpForm.TabIndex = 0;
            // 
            // pBottomButtons
            // 
            pBottomButtons.BackColor = System.Drawing.Color.White;
            pBottomButtons.BorderStyle = BorderStyle.FixedSingle;
            tlpForm.SetColumnSpan(pBottomButtons, 2);
            pBottomButtons.Controls.Add(btnCancel);
            pBottomButtons.Controls.Add(btnSave);
            pBottomButtons.Dock = DockStyle.Fill;
            pBottomButtons.Location = new System.Drawing.Point(0, 294);
            pBottomButtons.Margin = new Padding(0, 0, 0, 0);
            pBottomButtons.Name = "pBottomButtons";
            pBottomButtons.Size = new System.Drawing.Size(616, 62);
            pBottomButtons.TabIndex = 13;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.BackColor = System.Drawing.Color.Gray;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(453, 2);
            btnCancel.Margin = new Padding(4, 4, 4, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(160, 54);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.Color.DarkOrange;
            btnSave.Cursor = Cursors.Hand;
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnSave.ForeColor = System.Drawing.Color.White;
            btnSave.Location = new System.Drawing.Point(3, 2);
            btnSave.Margin = new Padding(4, 4, 4, 4);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(160, 54);
            btnSave.TabIndex = 4;
            btnSave.Text = "Сохранить";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // kgbNumber
            // 
            kgbNumber.Dock = DockStyle.Fill;
            kgbNumber.Location = new System.Drawing.Point(4, 4);
            kgbNumber.Margin = new Padding(4, 4, 4, 4);
            kgbNumber.Name = "kgbNumber";
            // 
            // kgbNumber.Panel
            // 
            kgbNumber.Panel.Controls.Add(ktbCarNumber);
            kgbNumber.Size = new System.Drawing.Size(179, 56);
            kgbNumber.StateCommon.Back.Color1 = System.Drawing.Color.White;
            kgbNumber.TabIndex = 1;
            kgbNumber.Values.Heading = "Номер";
            // 
            // ktbCarNumber
            // 
            ktbCarNumber.Dock = DockStyle.Fill;
            ktbCarNumber.Location = new System.Drawing.Point(0, 0);
            ktbCarNumber.Margin = new Padding(4, 4, 4, 4);
            ktbCarNumber.MaxLength = 15;
            ktbCarNumber.Name = "ktbCarNumber";
            ktbCarNumber.Size = new System.Drawing.Size(175, 27);
            ktbCarNumber.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbCarNumber.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbCarNumber.TabIndex = 0;
            // 
            // kgbCommon
            // 
            tlpForm.SetColumnSpan(kgbCommon, 2);
            kgbCommon.Dock = DockStyle.Fill;
            kgbCommon.Location = new System.Drawing.Point(4, 68);
            kgbCommon.Margin = new Padding(4, 4, 4, 4);
            kgbCommon.Name = "kgbCommon";
            // 
            // kgbCommon.Panel
            // 
            kgbCommon.Panel.Controls.Add(tlpCommon);
            kgbCommon.Size = new System.Drawing.Size(608, 222);
            kgbCommon.StateCommon.Back.Color1 = System.Drawing.Color.White;
            kgbCommon.TabIndex = 14;
            kgbCommon.Values.Heading = "Дополнительно";
            // 
            // tlpCommon
            // 
            tlpCommon.BackColor = System.Drawing.Color.Transparent;
            tlpCommon.ColumnCount = 4;
            tlpCommon.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpCommon.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpCommon.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpCommon.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpCommon.Controls.Add(kgbBrand, 0, 0);
            tlpCommon.Controls.Add(kgbBodyNumber, 0, 1);
            tlpCommon.Controls.Add(kgbEngineNumber, 2, 1);
            tlpCommon.Controls.Add(kgbChassis, 0, 2);
            tlpCommon.Controls.Add(kgbKm, 2, 2);
            tlpCommon.Controls.Add(kgbCreateYear, 3, 2);
            tlpCommon.Dock = DockStyle.Fill;
            tlpCommon.Location = new System.Drawing.Point(0, 0);
            tlpCommon.Margin = new Padding(0, 0, 0, 0);
            tlpCommon.Name = "tlpCommon";
            tlpCommon.RowCount = 4;
            tlpCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            tlpCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            tlpCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            tlpCommon.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpCommon.Size = new System.Drawing.Size(604, 194);
            tlpCommon.TabIndex = 14;
            // 
            // kgbBrand
            // 
            tlpCommon.SetColumnSpan(kgbBrand, 4);
            kgbBrand.Dock = DockStyle.Fill;
            kgbBrand.Location = new System.Drawing.Point(4, 4);
            kgbBrand.Margin = new Padding(4, 4, 4, 4);
            kgbBrand.Name = "kgbBrand";
            // 
            // kgbBrand.Panel
            // 
            kgbBrand.Panel.Controls.Add(ktbBrand);
            kgbBrand.Size = new System.Drawing.Size(596, 56);
            kgbBrand.StateCommon.Back.Color1 = System.Drawing.Color.White;
            kgbBrand.TabIndex = 0;
            kgbBrand.Values.Heading = "Марка";
            // 
            // ktbBrand
            // 
            ktbBrand.Dock = DockStyle.Fill;
            ktbBrand.Location = new System.Drawing.Point(0, 0);
            ktbBrand.Margin = new Padding(4, 4, 4, 4);
            ktbBrand.MaxLength = 45;
            ktbBrand.Name = "ktbBrand";
            ktbBrand.Size = new System.Drawing.Size(592, 27);
            ktbBrand.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbBrand.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbBrand.TabIndex = 1;
            // 
            // kgbBodyNumber
            // 
            tlpCommon.SetColumnSpan(kgbBodyNumber, 2);
            kgbBodyNumber.Dock = DockStyle.Fill;
            kgbBodyNumber.Location = new System.Drawing.Point(4, 68);
            kgbBodyNumber.Margin = new Padding(4, 4, 4, 4);
            kgbBodyNumber.Name = "kgbBodyNumber";
            // 
            // kgbBodyNumber.Panel
            // 
            kgbBodyNumber.Panel.Controls.Add(ktbBodyNumber);
            kgbBodyNumber.Size = new System.Drawing.Size(294, 56);
            kgbBodyNumber.StateCommon.Back.Color1 = System.Drawing.Color.White;
            kgbBodyNumber.TabIndex = 0;
            kgbBodyNumber.Values.Heading = "Номер кузова";
            // 
            // ktbBodyNumber
            // 
            ktbBodyNumber.Dock = DockStyle.Fill;
            ktbBodyNumber.Location = new System.Drawing.Point(0, 0);
            ktbBodyNumber.Margin = new Padding(4, 4, 4, 4);
            ktbBodyNumber.MaxLength = 17;
            ktbBodyNumber.Name = "ktbBodyNumber";
            ktbBodyNumber.Size = new System.Drawing.Size(290, 27);
            ktbBodyNumber.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbBodyNumber.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbBodyNumber.TabIndex = 1;
            // 
            // kgbEngineNumber
            // 
            tlpCommon.SetColumnSpan(kgbEngineNumber, 2);
            kgbEngineNumber.Dock = DockStyle.Fill;
            kgbEngineNumber.Location = new System.Drawing.Point(306, 68);
            kgbEngineNumber.Margin = new Padding(4, 4, 4, 4);
            kgbEngineNumber.Name = "kgbEngineNumber";
            // 
            // kgbEngineNumber.Panel
            // 
            kgbEngineNumber.Panel.Controls.Add(ktbEngineNumber);
            kgbEngineNumber.Size = new System.Drawing.Size(294, 56);
            kgbEngineNumber.StateCommon.Back.Color1 = System.Drawing.Color.White;
            kgbEngineNumber.TabIndex = 1;
            kgbEngineNumber.Values.Heading = "Номер двигателя";
            // 
            // ktbEngineNumber
            // 
            ktbEngineNumber.Dock = DockStyle.Fill;
            ktbEngineNumber.Location = new System.Drawing.Point(0, 0);
            ktbEngineNumber.Margin = new Padding(4, 4, 4, 4);
            ktbEngineNumber.MaxLength = 25;
            ktbEngineNumber.Name = "ktbEngineNumber";
            ktbEngineNumber.Size = new System.Drawing.Size(290, 27);
            ktbEngineNumber.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbEngineNumber.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbEngineNumber.TabIndex = 0;
            // 
            // kgbChassis
            // 
            tlpCommon.SetColumnSpan(kgbChassis, 2);
            kgbChassis.Dock = DockStyle.Fill;
            kgbChassis.Location = new System.Drawing.Point(4, 132);
            kgbChassis.Margin = new Padding(4, 4, 4, 4);
            kgbChassis.Name = "kgbChassis";
            // 
            // kgbChassis.Panel
            // 
            kgbChassis.Panel.Controls.Add(ktbChassis);
            kgbChassis.Size = new System.Drawing.Size(294, 56);
            kgbChassis.StateCommon.Back.Color1 = System.Drawing.Color.White;
            kgbChassis.TabIndex = 2;
            kgbChassis.Values.Heading = "Номер шасси";
            // 
            // ktbChassis
            // 
            ktbChassis.Dock = DockStyle.Fill;
            ktbChassis.Location = new System.Drawing.Point(0, 0);
            ktbChassis.Margin = new Padding(4, 4, 4, 4);
            ktbChassis.MaxLength = 17;
            ktbChassis.Name = "ktbChassis";
            ktbChassis.Size = new System.Drawing.Size(290, 27);
            ktbChassis.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbChassis.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbChassis.TabIndex = 0;
            // 
            // kgbKm
            // 
            kgbKm.Dock = DockStyle.Fill;
            kgbKm.Location = new System.Drawing.Point(306, 132);
            kgbKm.Margin = new Padding(4, 4, 4, 4);
            kgbKm.Name = "kgbKm";
            // 
            // kgbKm.Panel
            // 
            kgbKm.Panel.Controls.Add(knudKm);
            kgbKm.Size = new System.Drawing.Size(143, 56);
            kgbKm.StateCommon.Back.Color1 = System.Drawing.Color.White;
            kgbKm.TabIndex = 3;
            kgbKm.Values.Heading = "Пробег (км)";
            // 
            // knudKm
            // 
            knudKm.Dock = DockStyle.Fill;
            knudKm.Location = new System.Drawing.Point(0, 0);
            knudKm.Margin = new Padding(4, 4, 4, 4);
            knudKm.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            knudKm.Name = "knudKm";
            knudKm.Size = new System.Drawing.Size(139, 26);
            knudKm.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            knudKm.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            knudKm.StateCommon.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            knudKm.TabIndex = 0;
            // 
            // kgbCreateYear
            // 
            kgbCreateYear.Dock = DockStyle.Fill;
            kgbCreateYear.Location = new System.Drawing.Point(457, 132);
            kgbCreateYear.Margin = new Padding(4, 4, 4, 4);
            kgbCreateYear.Name = "kgbCreateYear";
            // 
            // kgbCreateYear.Panel
            // 
            kgbCreateYear.Panel.Controls.Add(kdtpCreateYear);
            kgbCreateYear.Size = new System.Drawing.Size(143, 56);
            kgbCreateYear.StateCommon.Back.Color1 = System.Drawing.Color.White;
            kgbCreateYear.TabIndex = 4;
            kgbCreateYear.Values.Heading = "Год выпуска";
            // 
            // kdtpCreateYear
            // 
            kdtpCreateYear.CalendarTodayDate = new System.DateTime(2025, 12, 25, 0, 0, 0, 0);
            kdtpCreateYear.CalendarTodayText = "Сегодня:";
            kdtpCreateYear.CustomFormat = "yyyy";
            kdtpCreateYear.Dock = DockStyle.Fill;
            kdtpCreateYear.Format = DateTimePickerFormat.Custom;
            kdtpCreateYear.Location = new System.Drawing.Point(0, 0);
            kdtpCreateYear.Margin = new Padding(4, 4, 4, 4);
            kdtpCreateYear.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            kdtpCreateYear.Name = "kdtpCreateYear";
            kdtpCreateYear.ShowUpDown = true;
            kdtpCreateYear.Size = new System.Drawing.Size(139, 25);
            kdtpCreateYear.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            kdtpCreateYear.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            kdtpCreateYear.TabIndex = 0;
            // 
            // kgbVIN
            // 
            kgbVIN.Dock = DockStyle.Fill;
            kgbVIN.Location = new System.Drawing.Point(191, 4);
            kgbVIN.Margin = new Padding(4, 4, 4, 4);
            kgbVIN.Name = "kgbVIN";
            // 
            // kgbVIN.Panel
            // 
            kgbVIN.Panel.Controls.Add(ktbVIN);
            kgbVIN.Size = new System.Drawing.Size(421, 56);
            kgbVIN.StateCommon.Back.Color1 = System.Drawing.Color.White;
            kgbVIN.TabIndex = 15;
            kgbVIN.Values.Heading = "VIN";
            // 
            // ktbVIN
            // 
            ktbVIN.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] { bsaGetInfoVIN });
            ktbVIN.Dock = DockStyle.Fill;
            ktbVIN.Location = new System.Drawing.Point(0, 0);
            ktbVIN.Margin = new Padding(4, 4, 4, 4);
            ktbVIN.MaxLength = 17;
            ktbVIN.Name = "ktbVIN";
            ktbVIN.Size = new System.Drawing.Size(417, 27);
            ktbVIN.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            ktbVIN.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            ktbVIN.TabIndex = 0;
            ktbVIN.KeyDown += ktbVIN_KeyDown;
            // 
            // bsaGetInfoVIN
            // 
            bsaGetInfoVIN.Image = (System.Drawing.Image)resources.GetObject("bsaGetInfoVIN.Image");
            bsaGetInfoVIN.UniqueName = "e572b35665564c17a0f416aea42e95d2";
            bsaGetInfoVIN.Click += bsaGetInfoVIN_Click;
            // 
            // FPartnerPropertyAutoEdit
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(616, 356);
            Controls.Add(tlpForm);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            Margin = new Padding(4, 4, 4, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FPartnerPropertyAutoEdit";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Автомобиль";
            KeyDown += FPartnerPropertyAutoEdit_KeyDown;
            tlpForm.ResumeLayout(false);
            pBottomButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbNumber.Panel).EndInit();
            kgbNumber.Panel.ResumeLayout(false);
            kgbNumber.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)kgbNumber).EndInit();
            kgbNumber.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbCommon.Panel).EndInit();
            kgbCommon.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbCommon).EndInit();
            kgbCommon.ResumeLayout(false);
            tlpCommon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbBrand.Panel).EndInit();
            kgbBrand.Panel.ResumeLayout(false);
            kgbBrand.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)kgbBrand).EndInit();
            kgbBrand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbBodyNumber.Panel).EndInit();
            kgbBodyNumber.Panel.ResumeLayout(false);
            kgbBodyNumber.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)kgbBodyNumber).EndInit();
            kgbBodyNumber.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbEngineNumber.Panel).EndInit();
            kgbEngineNumber.Panel.ResumeLayout(false);
            kgbEngineNumber.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)kgbEngineNumber).EndInit();
            kgbEngineNumber.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbChassis.Panel).EndInit();
            kgbChassis.Panel.ResumeLayout(false);
            kgbChassis.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)kgbChassis).EndInit();
            kgbChassis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbKm.Panel).EndInit();
            kgbKm.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbKm).EndInit();
            kgbKm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbCreateYear.Panel).EndInit();
            kgbCreateYear.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbCreateYear).EndInit();
            kgbCreateYear.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)kgbVIN.Panel).EndInit();
            kgbVIN.Panel.ResumeLayout(false);
            kgbVIN.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)kgbVIN).EndInit();
            kgbVIN.ResumeLayout(false);
            ResumeLayout(false);
        }

        private TableLayoutPanel tlpForm;
        private Panel pBottomButtons;
        private Button btnCancel;
        private Button btnSave;
        private TableLayoutPanel tlpCommon;
        private Krypton.Toolkit.KryptonGroupBox kgbBrand;
        private Krypton.Toolkit.KryptonTextBox ktbBrand;
        private Krypton.Toolkit.KryptonGroupBox kgbNumber;
        private Krypton.Toolkit.KryptonTextBox ktbCarNumber;
        private Krypton.Toolkit.KryptonGroupBox kgbBodyNumber;
        private Krypton.Toolkit.KryptonTextBox ktbBodyNumber;
        private Krypton.Toolkit.KryptonGroupBox kgbCommon;
        private Krypton.Toolkit.KryptonGroupBox kgbEngineNumber;
        private Krypton.Toolkit.KryptonTextBox ktbEngineNumber;
        private Krypton.Toolkit.KryptonGroupBox kgbVIN;
        private Krypton.Toolkit.KryptonTextBox ktbVIN;
        private Krypton.Toolkit.ButtonSpecAny bsaGetInfoVIN;
        private Krypton.Toolkit.KryptonGroupBox kgbChassis;
        private Krypton.Toolkit.KryptonTextBox ktbChassis;
        private Krypton.Toolkit.KryptonGroupBox kgbKm;
        private Krypton.Toolkit.KryptonNumericUpDown knudKm;
        private Krypton.Toolkit.KryptonGroupBox kgbCreateYear;
        private Krypton.Toolkit.KryptonDateTimePicker kdtpCreateYear;
    }
}
