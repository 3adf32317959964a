namespace LormeVan.UI
{
    partial class FDisplayClientEdit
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
            this.pBottomButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.btnOpenProperty = new System.Windows.Forms.Button();
            this.chbLoadFonts = new System.Windows.Forms.CheckBox();
            this.lblTestLine2 = new System.Windows.Forms.Label();
            this.tbTestLine2 = new System.Windows.Forms.TextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.tbTestLine1 = new System.Windows.Forms.TextBox();
            this.lblTest = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.cbTypeDevice = new System.Windows.Forms.ComboBox();
            this.gbComCon = new System.Windows.Forms.GroupBox();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.cbCOMNumber = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.lblCOMNumber = new System.Windows.Forms.Label();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.lblClosePOS = new System.Windows.Forms.Label();
            this.tbClosePOS = new System.Windows.Forms.TextBox();
            this.pBottomButtons.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.gbComCon.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = System.Drawing.Color.White;
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottomButtons.Location = new System.Drawing.Point(0, 232);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new System.Drawing.Size(415, 50);
            this.pBottomButtons.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(228, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(184, 44);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.DarkOrange;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(182, 44);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGeneral.Controls.Add(this.lblClosePOS);
            this.tpGeneral.Controls.Add(this.tbClosePOS);
            this.tpGeneral.Controls.Add(this.btnOpenProperty);
            this.tpGeneral.Controls.Add(this.chbLoadFonts);
            this.tpGeneral.Controls.Add(this.lblTestLine2);
            this.tpGeneral.Controls.Add(this.tbTestLine2);
            this.tpGeneral.Controls.Add(this.btnTest);
            this.tpGeneral.Controls.Add(this.tbTestLine1);
            this.tpGeneral.Controls.Add(this.lblTest);
            this.tpGeneral.Controls.Add(this.lblType);
            this.tpGeneral.Controls.Add(this.cbTypeDevice);
            this.tpGeneral.Controls.Add(this.gbComCon);
            this.tpGeneral.Controls.Add(this.tbDisplayName);
            this.tpGeneral.Controls.Add(this.lblDisplayName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(407, 206);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Основная";
            // 
            // btnOpenProperty
            // 
            this.btnOpenProperty.BackColor = System.Drawing.Color.Gray;
            this.btnOpenProperty.FlatAppearance.BorderSize = 0;
            this.btnOpenProperty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenProperty.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOpenProperty.ForeColor = System.Drawing.Color.White;
            this.btnOpenProperty.Location = new System.Drawing.Point(8, 45);
            this.btnOpenProperty.Name = "btnOpenProperty";
            this.btnOpenProperty.Size = new System.Drawing.Size(205, 37);
            this.btnOpenProperty.TabIndex = 60;
            this.btnOpenProperty.Text = "Свойства драйвера";
            this.btnOpenProperty.UseVisualStyleBackColor = false;
            this.btnOpenProperty.Visible = false;
            this.btnOpenProperty.Click += new System.EventHandler(this.btnOpenProperty_Click);
            // 
            // chbLoadFonts
            // 
            this.chbLoadFonts.AutoSize = true;
            this.chbLoadFonts.Location = new System.Drawing.Point(9, 135);
            this.chbLoadFonts.Name = "chbLoadFonts";
            this.chbLoadFonts.Size = new System.Drawing.Size(137, 17);
            this.chbLoadFonts.TabIndex = 59;
            this.chbLoadFonts.Text = "Загружать шрифты";
            this.chbLoadFonts.UseVisualStyleBackColor = true;
            this.chbLoadFonts.Visible = false;
            // 
            // lblTestLine2
            // 
            this.lblTestLine2.AutoSize = true;
            this.lblTestLine2.Location = new System.Drawing.Point(223, 84);
            this.lblTestLine2.Name = "lblTestLine2";
            this.lblTestLine2.Size = new System.Drawing.Size(120, 13);
            this.lblTestLine2.TabIndex = 58;
            this.lblTestLine2.Text = "Реклама (строка 2)";
            // 
            // tbTestLine2
            // 
            this.tbTestLine2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTestLine2.Location = new System.Drawing.Point(224, 100);
            this.tbTestLine2.MaxLength = 20;
            this.tbTestLine2.Multiline = true;
            this.tbTestLine2.Name = "tbTestLine2";
            this.tbTestLine2.Size = new System.Drawing.Size(175, 21);
            this.tbTestLine2.TabIndex = 57;
            this.tbTestLine2.Text = "www.display.example";
            // 
            // btnTest
            // 
            this.btnTest.BackColor = System.Drawing.Color.Gray;
            this.btnTest.FlatAppearance.BorderSize = 0;
            this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTest.ForeColor = System.Drawing.Color.White;
            this.btnTest.Location = new System.Drawing.Point(224, 167);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(175, 33);
            this.btnTest.TabIndex = 56;
            this.btnTest.Text = "Тест";
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // tbTestLine1
            // 
            this.tbTestLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTestLine1.Location = new System.Drawing.Point(224, 60);
            this.tbTestLine1.MaxLength = 255;
            this.tbTestLine1.Name = "tbTestLine1";
            this.tbTestLine1.Size = new System.Drawing.Size(175, 21);
            this.tbTestLine1.TabIndex = 54;
            this.tbTestLine1.Text = "TeltaRex Commerce приветствует вас";
            // 
            // lblTest
            // 
            this.lblTest.AutoSize = true;
            this.lblTest.Location = new System.Drawing.Point(223, 44);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(120, 13);
            this.lblTest.TabIndex = 55;
            this.lblTest.Text = "Реклама (строка 1)";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(6, 4);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(128, 13);
            this.lblType.TabIndex = 52;
            this.lblType.Text = "Дисплей покупателя";
            // 
            // cbTypeDevice
            // 
            this.cbTypeDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeDevice.FormattingEnabled = true;
            this.cbTypeDevice.Location = new System.Drawing.Point(9, 20);
            this.cbTypeDevice.Name = "cbTypeDevice";
            this.cbTypeDevice.Size = new System.Drawing.Size(204, 21);
            this.cbTypeDevice.TabIndex = 51;
            this.cbTypeDevice.SelectionChangeCommitted += new System.EventHandler(this.cbTypeDevice_SelectionChangeCommitted);
            // 
            // gbComCon
            // 
            this.gbComCon.Controls.Add(this.cbBaudRate);
            this.gbComCon.Controls.Add(this.cbCOMNumber);
            this.gbComCon.Controls.Add(this.lblBaudRate);
            this.gbComCon.Controls.Add(this.lblCOMNumber);
            this.gbComCon.Location = new System.Drawing.Point(9, 47);
            this.gbComCon.Name = "gbComCon";
            this.gbComCon.Size = new System.Drawing.Size(204, 74);
            this.gbComCon.TabIndex = 46;
            this.gbComCon.TabStop = false;
            this.gbComCon.Text = "Соединение";
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Location = new System.Drawing.Point(106, 34);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(92, 21);
            this.cbBaudRate.TabIndex = 41;
            // 
            // cbCOMNumber
            // 
            this.cbCOMNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMNumber.FormattingEnabled = true;
            this.cbCOMNumber.Location = new System.Drawing.Point(6, 34);
            this.cbCOMNumber.Name = "cbCOMNumber";
            this.cbCOMNumber.Size = new System.Drawing.Size(92, 21);
            this.cbCOMNumber.TabIndex = 40;
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(103, 18);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(62, 13);
            this.lblBaudRate.TabIndex = 5;
            this.lblBaudRate.Text = "Скорость";
            // 
            // lblCOMNumber
            // 
            this.lblCOMNumber.AutoSize = true;
            this.lblCOMNumber.Location = new System.Drawing.Point(6, 18);
            this.lblCOMNumber.Name = "lblCOMNumber";
            this.lblCOMNumber.Size = new System.Drawing.Size(34, 13);
            this.lblCOMNumber.TabIndex = 4;
            this.lblCOMNumber.Text = "COM";
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDisplayName.Location = new System.Drawing.Point(224, 20);
            this.tbDisplayName.MaxLength = 255;
            this.tbDisplayName.Multiline = true;
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new System.Drawing.Size(175, 21);
            this.tbDisplayName.TabIndex = 2;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(222, 4);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(97, 13);
            this.lblDisplayName.TabIndex = 2;
            this.lblDisplayName.Text = "Имя устройства";
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpGeneral);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(415, 232);
            this.tcMain.TabIndex = 4;
            // 
            // lblClosePOS
            // 
            this.lblClosePOS.AutoSize = true;
            this.lblClosePOS.Location = new System.Drawing.Point(223, 124);
            this.lblClosePOS.Name = "lblClosePOS";
            this.lblClosePOS.Size = new System.Drawing.Size(163, 13);
            this.lblClosePOS.TabIndex = 62;
            this.lblClosePOS.Text = "Текст для закрытой кассы";
            // 
            // tbClosePOS
            // 
            this.tbClosePOS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbClosePOS.Location = new System.Drawing.Point(224, 140);
            this.tbClosePOS.MaxLength = 20;
            this.tbClosePOS.Multiline = true;
            this.tbClosePOS.Name = "tbClosePOS";
            this.tbClosePOS.Size = new System.Drawing.Size(175, 21);
            this.tbClosePOS.TabIndex = 61;
            this.tbClosePOS.Text = "Касса не работает";
            // 
            // FDisplayClientEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 282);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.pBottomButtons);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FDisplayClientEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Дисплей покупателя";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FDisplayClientEdit_FormClosing);
            this.Load += new System.EventHandler(this.FDevicesEdit_Load);
            this.pBottomButtons.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.gbComCon.ResumeLayout(false);
            this.gbComCon.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pBottomButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TextBox tbDisplayName;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.GroupBox gbComCon;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.ComboBox cbCOMNumber;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label lblCOMNumber;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cbTypeDevice;
        private System.Windows.Forms.TextBox tbTestLine1;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Label lblTestLine2;
        private System.Windows.Forms.TextBox tbTestLine2;
        private System.Windows.Forms.CheckBox chbLoadFonts;
        private System.Windows.Forms.Button btnOpenProperty;
        private System.Windows.Forms.Label lblClosePOS;
        private System.Windows.Forms.TextBox tbClosePOS;
    }
}
