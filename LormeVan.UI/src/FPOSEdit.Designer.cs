namespace LormeVan.UI
{
    partial class FPOSEdit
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
            this.tbSerialNumber = new System.Windows.Forms.TextBox();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.tbCodeISO = new System.Windows.Forms.TextBox();
            this.lblCodeISO = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.cbTypeDevice = new System.Windows.Forms.ComboBox();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpReport = new System.Windows.Forms.TabPage();
            this.btnControlPrintX_Click = new System.Windows.Forms.Button();
            this.btnControlReport = new System.Windows.Forms.Button();
            this.btnReportZ = new System.Windows.Forms.Button();
            this.chbControlReport = new System.Windows.Forms.CheckBox();
            this.pBottomButtons.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = System.Drawing.Color.White;
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottomButtons.Location = new System.Drawing.Point(0, 156);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new System.Drawing.Size(465, 50);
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
            this.btnCancel.Location = new System.Drawing.Point(261, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(201, 44);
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
            this.btnSave.Size = new System.Drawing.Size(201, 44);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGeneral.Controls.Add(this.chbControlReport);
            this.tpGeneral.Controls.Add(this.tbSerialNumber);
            this.tpGeneral.Controls.Add(this.lblSerialNumber);
            this.tpGeneral.Controls.Add(this.tbCodeISO);
            this.tpGeneral.Controls.Add(this.lblCodeISO);
            this.tpGeneral.Controls.Add(this.lblType);
            this.tpGeneral.Controls.Add(this.cbTypeDevice);
            this.tpGeneral.Controls.Add(this.tbDisplayName);
            this.tpGeneral.Controls.Add(this.lblDisplayName);
            this.tpGeneral.Controls.Add(this.lblWarning);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(457, 130);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Основная";
            // 
            // tbSerialNumber
            // 
            this.tbSerialNumber.AutoCompleteCustomSource.AddRange(new string[] {
            "RUB",
            "EUR",
            "USD",
            "CNY"});
            this.tbSerialNumber.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbSerialNumber.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbSerialNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSerialNumber.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbSerialNumber.Location = new System.Drawing.Point(9, 63);
            this.tbSerialNumber.MaxLength = 255;
            this.tbSerialNumber.Name = "tbSerialNumber";
            this.tbSerialNumber.Size = new System.Drawing.Size(358, 21);
            this.tbSerialNumber.TabIndex = 52;
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSerialNumber.Location = new System.Drawing.Point(6, 47);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(199, 13);
            this.lblSerialNumber.TabIndex = 51;
            this.lblSerialNumber.Text = "Серийный номер (ID терминала)";
            // 
            // tbCodeISO
            // 
            this.tbCodeISO.AutoCompleteCustomSource.AddRange(new string[] {
            "RUB",
            "EUR",
            "USD",
            "CNY"});
            this.tbCodeISO.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbCodeISO.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbCodeISO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCodeISO.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbCodeISO.Location = new System.Drawing.Point(373, 63);
            this.tbCodeISO.MaxLength = 3;
            this.tbCodeISO.Name = "tbCodeISO";
            this.tbCodeISO.Size = new System.Drawing.Size(78, 21);
            this.tbCodeISO.TabIndex = 50;
            // 
            // lblCodeISO
            // 
            this.lblCodeISO.AutoSize = true;
            this.lblCodeISO.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCodeISO.Location = new System.Drawing.Point(370, 47);
            this.lblCodeISO.Name = "lblCodeISO";
            this.lblCodeISO.Size = new System.Drawing.Size(79, 13);
            this.lblCodeISO.TabIndex = 49;
            this.lblCodeISO.Text = "Код валюты";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(203, 6);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(63, 13);
            this.lblType.TabIndex = 39;
            this.lblType.Text = "Терминал";
            // 
            // cbTypeDevice
            // 
            this.cbTypeDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeDevice.FormattingEnabled = true;
            this.cbTypeDevice.Items.AddRange(new object[] {
            "АТОЛ ДТО 8"});
            this.cbTypeDevice.Location = new System.Drawing.Point(206, 22);
            this.cbTypeDevice.Name = "cbTypeDevice";
            this.cbTypeDevice.Size = new System.Drawing.Size(245, 21);
            this.cbTypeDevice.TabIndex = 38;
            this.cbTypeDevice.SelectionChangeCommitted += new System.EventHandler(this.cbTypeDevice_SelectionChangeCommitted);
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDisplayName.Location = new System.Drawing.Point(8, 23);
            this.tbDisplayName.MaxLength = 255;
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new System.Drawing.Size(192, 21);
            this.tbDisplayName.TabIndex = 2;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(6, 7);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(97, 13);
            this.lblDisplayName.TabIndex = 2;
            this.lblDisplayName.Text = "Имя устройства";
            // 
            // lblWarning
            // 
            this.lblWarning.BackColor = System.Drawing.Color.Red;
            this.lblWarning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblWarning.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblWarning.ForeColor = System.Drawing.Color.White;
            this.lblWarning.Location = new System.Drawing.Point(324, 2);
            this.lblWarning.Margin = new System.Windows.Forms.Padding(0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(127, 21);
            this.lblWarning.TabIndex = 53;
            this.lblWarning.Text = "Не тестировался";
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWarning.Visible = false;
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpGeneral);
            this.tcMain.Controls.Add(this.tpReport);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(465, 156);
            this.tcMain.TabIndex = 4;
            // 
            // tpReport
            // 
            this.tpReport.Controls.Add(this.btnControlPrintX_Click);
            this.tpReport.Controls.Add(this.btnControlReport);
            this.tpReport.Controls.Add(this.btnReportZ);
            this.tpReport.Location = new System.Drawing.Point(4, 22);
            this.tpReport.Name = "tpReport";
            this.tpReport.Padding = new System.Windows.Forms.Padding(3);
            this.tpReport.Size = new System.Drawing.Size(457, 130);
            this.tpReport.TabIndex = 1;
            this.tpReport.Text = "Управление";
            this.tpReport.UseVisualStyleBackColor = true;
            // 
            // btnControlPrintX_Click
            // 
            this.btnControlPrintX_Click.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnControlPrintX_Click.BackColor = System.Drawing.Color.Gray;
            this.btnControlPrintX_Click.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnControlPrintX_Click.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnControlPrintX_Click.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnControlPrintX_Click.ForeColor = System.Drawing.Color.White;
            this.btnControlPrintX_Click.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnControlPrintX_Click.Location = new System.Drawing.Point(257, 6);
            this.btnControlPrintX_Click.Name = "btnControlPrintX_Click";
            this.btnControlPrintX_Click.Size = new System.Drawing.Size(94, 44);
            this.btnControlPrintX_Click.TabIndex = 44;
            this.btnControlPrintX_Click.Text = "Краткий отчет";
            this.btnControlPrintX_Click.UseVisualStyleBackColor = false;
            this.btnControlPrintX_Click.Click += new System.EventHandler(this.btnControlPrintX_Click_Click);
            // 
            // btnControlReport
            // 
            this.btnControlReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnControlReport.BackColor = System.Drawing.Color.Gray;
            this.btnControlReport.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnControlReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnControlReport.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnControlReport.ForeColor = System.Drawing.Color.White;
            this.btnControlReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnControlReport.Location = new System.Drawing.Point(357, 6);
            this.btnControlReport.Name = "btnControlReport";
            this.btnControlReport.Size = new System.Drawing.Size(94, 44);
            this.btnControlReport.TabIndex = 43;
            this.btnControlReport.Text = "Полный отчет";
            this.btnControlReport.UseVisualStyleBackColor = false;
            this.btnControlReport.Click += new System.EventHandler(this.btnControlPrint_Click);
            // 
            // btnReportZ
            // 
            this.btnReportZ.BackColor = System.Drawing.Color.Gray;
            this.btnReportZ.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnReportZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReportZ.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnReportZ.ForeColor = System.Drawing.Color.White;
            this.btnReportZ.Image = global::LormeVan.UI.Properties.Resources.POSTerminal32;
            this.btnReportZ.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReportZ.Location = new System.Drawing.Point(6, 6);
            this.btnReportZ.Name = "btnReportZ";
            this.btnReportZ.Size = new System.Drawing.Size(194, 44);
            this.btnReportZ.TabIndex = 42;
            this.btnReportZ.Text = "Сверка итогов";
            this.btnReportZ.UseVisualStyleBackColor = false;
            this.btnReportZ.Click += new System.EventHandler(this.btnReportZ_Click);
            // 
            // chbControlReport
            // 
            this.chbControlReport.Checked = true;
            this.chbControlReport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbControlReport.Location = new System.Drawing.Point(9, 90);
            this.chbControlReport.Name = "chbControlReport";
            this.chbControlReport.Size = new System.Drawing.Size(442, 34);
            this.chbControlReport.TabIndex = 54;
            this.chbControlReport.Text = "Запись полного отчёта в лог перед снятием сверки итогов для POS Сбербанка";
            this.chbControlReport.UseVisualStyleBackColor = true;
            // 
            // FPOSEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 206);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.pBottomButtons);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FPOSEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "POS Терминал";
            this.Load += new System.EventHandler(this.FDevicesEdit_Load);
            this.pBottomButtons.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.tpReport.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BindingSource bsDSpecial;
        private System.Windows.Forms.Panel pBottomButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TextBox tbDisplayName;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cbTypeDevice;
        private System.Windows.Forms.TabPage tpReport;
        private System.Windows.Forms.Button btnReportZ;
        private System.Windows.Forms.Button btnControlReport;
        private System.Windows.Forms.Button btnControlPrintX_Click;
        private System.Windows.Forms.TextBox tbCodeISO;
        private System.Windows.Forms.Label lblCodeISO;
        private System.Windows.Forms.TextBox tbSerialNumber;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.CheckBox chbControlReport;
    }
}
