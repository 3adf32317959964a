namespace LormeVan.UI
{
    partial class FControllerEdit
    {
        /// <summary>
        /// Field declarations.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tpReport;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cbTypeDevice;
        private System.Windows.Forms.TextBox tbDisplayName;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pBottomButtons;
        private System.Windows.Forms.Button btnTestOn;
        private System.Windows.Forms.TableLayoutPanel tlpPrintGroups;
        private System.Windows.Forms.CheckBox chbAllGroups;
        private System.Windows.Forms.TreeView tvGroups;
        private System.Windows.Forms.TextBox tbIPPort;
        private System.Windows.Forms.Label lblIPPort;
        private System.Windows.Forms.Button btnTestOff;
        private System.Windows.Forms.TableLayoutPanel tlpCommon;
        private System.Windows.Forms.ComboBox cbConnectionType;
        private System.Windows.Forms.Label lblConnectionType;
        private System.Windows.Forms.Panel pEthernet;
        private System.Windows.Forms.Panel pCOM;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cbCOMNumber;
        private System.Windows.Forms.Label lblCOMNumber;
        private System.Windows.Forms.Panel pConnectionType;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            tpReport = new System.Windows.Forms.TabPage();
            tlpPrintGroups = new System.Windows.Forms.TableLayoutPanel();
            chbAllGroups = new System.Windows.Forms.CheckBox();
            tvGroups = new System.Windows.Forms.TreeView();
            tcMain = new System.Windows.Forms.TabControl();
            tpGeneral = new System.Windows.Forms.TabPage();
            tlpCommon = new System.Windows.Forms.TableLayoutPanel();
            btnTestOn = new System.Windows.Forms.Button();
            btnTestOff = new System.Windows.Forms.Button();
            lblType = new System.Windows.Forms.Label();
            lblDisplayName = new System.Windows.Forms.Label();
            cbTypeDevice = new System.Windows.Forms.ComboBox();
            tbDisplayName = new System.Windows.Forms.TextBox();
            pEthernet = new System.Windows.Forms.Panel();
            tbIPPort = new System.Windows.Forms.TextBox();
            lblIPPort = new System.Windows.Forms.Label();
            pCOM = new System.Windows.Forms.Panel();
            cbBaudRate = new System.Windows.Forms.ComboBox();
            lblBaudRate = new System.Windows.Forms.Label();
            cbCOMNumber = new System.Windows.Forms.ComboBox();
            lblCOMNumber = new System.Windows.Forms.Label();
            cbConnectionType = new System.Windows.Forms.ComboBox();
            lblConnectionType = new System.Windows.Forms.Label();
            btnCancel = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            pBottomButtons = new System.Windows.Forms.Panel();
            pConnectionType = new System.Windows.Forms.Panel();
            tpReport.SuspendLayout();
            tlpPrintGroups.SuspendLayout();
            tcMain.SuspendLayout();
            tpGeneral.SuspendLayout();
            tlpCommon.SuspendLayout();
            pEthernet.SuspendLayout();
            pCOM.SuspendLayout();
            pBottomButtons.SuspendLayout();
            pConnectionType.SuspendLayout();
            SuspendLayout();
            // 
            // tpReport
            // 
            tpReport.Controls.Add(tlpPrintGroups);
            tpReport.Location = new System.Drawing.Point(4, 22);
            tpReport.Name = "tpReport";
            tpReport.Size = new System.Drawing.Size(405, 274);
            tpReport.TabIndex = 1;
            tpReport.Text = "Группы";
            tpReport.UseVisualStyleBackColor = true;
            // 
            // tlpPrintGroups
            // 
            tlpPrintGroups.ColumnCount = 1;
            tlpPrintGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpPrintGroups.Controls.Add(chbAllGroups, 0, 0);
            tlpPrintGroups.Controls.Add(tvGroups, 0, 1);
            tlpPrintGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpPrintGroups.Location = new System.Drawing.Point(0, 0);
            tlpPrintGroups.Margin = new System.Windows.Forms.Padding(0);
            tlpPrintGroups.Name = "tlpPrintGroups";
            tlpPrintGroups.RowCount = 2;
            tlpPrintGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tlpPrintGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpPrintGroups.Size = new System.Drawing.Size(405, 274);
            tlpPrintGroups.TabIndex = 46;
            // 
            // chbAllGroups
            // 
            chbAllGroups.BackColor = System.Drawing.Color.Transparent;
            chbAllGroups.Checked = true;
            chbAllGroups.CheckState = System.Windows.Forms.CheckState.Checked;
            chbAllGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            chbAllGroups.FlatAppearance.BorderSize = 0;
            chbAllGroups.Location = new System.Drawing.Point(3, 3);
            chbAllGroups.Name = "chbAllGroups";
            chbAllGroups.Size = new System.Drawing.Size(399, 19);
            chbAllGroups.TabIndex = 43;
            chbAllGroups.Text = "Все группы столов";
            chbAllGroups.UseVisualStyleBackColor = false;
            chbAllGroups.CheckedChanged += this.chbAllGroups_CheckedChanged;
            // 
            // tvGroups
            // 
            tvGroups.AllowDrop = true;
            tvGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tvGroups.CheckBoxes = true;
            tvGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            tvGroups.Enabled = false;
            tvGroups.FullRowSelect = true;
            tvGroups.HideSelection = false;
            tvGroups.HotTracking = true;
            tvGroups.LabelEdit = true;
            tvGroups.Location = new System.Drawing.Point(3, 28);
            tvGroups.Name = "tvGroups";
            tvGroups.ShowNodeToolTips = true;
            tvGroups.Size = new System.Drawing.Size(399, 243);
            tvGroups.TabIndex = 1;
            // 
            // tcMain
            // 
            tcMain.Controls.Add(tpGeneral);
            tcMain.Controls.Add(tpReport);
            tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tcMain.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            tcMain.Location = new System.Drawing.Point(0, 0);
            tcMain.Name = "tcMain";
            tcMain.SelectedIndex = 0;
            tcMain.Size = new System.Drawing.Size(413, 300);
            tcMain.TabIndex = 12;
            // 
            // tpGeneral
            // 
            tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            tpGeneral.Controls.Add(tlpCommon);
            tpGeneral.Location = new System.Drawing.Point(4, 22);
            tpGeneral.Name = "tpGeneral";
            tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            tpGeneral.Size = new System.Drawing.Size(405, 274);
            tpGeneral.TabIndex = 0;
            tpGeneral.Text = "Основная";
            // 
            // tlpCommon
            // 
            tlpCommon.ColumnCount = 2;
            tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpCommon.Controls.Add(pConnectionType, 0, 2);
            tlpCommon.Controls.Add(btnTestOn, 0, 5);
            tlpCommon.Controls.Add(btnTestOff, 1, 5);
            tlpCommon.Controls.Add(lblType, 0, 0);
            tlpCommon.Controls.Add(lblDisplayName, 1, 0);
            tlpCommon.Controls.Add(cbTypeDevice, 0, 1);
            tlpCommon.Controls.Add(tbDisplayName, 1, 1);
            tlpCommon.Controls.Add(pEthernet, 0, 3);
            tlpCommon.Controls.Add(pCOM, 0, 4);
            tlpCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpCommon.Location = new System.Drawing.Point(3, 3);
            tlpCommon.Margin = new System.Windows.Forms.Padding(0);
            tlpCommon.Name = "tlpCommon";
            tlpCommon.RowCount = 6;
            tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpCommon.Size = new System.Drawing.Size(399, 268);
            tlpCommon.TabIndex = 44;
            // 
            // btnTestOn
            // 
            btnTestOn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnTestOn.BackColor = System.Drawing.Color.OliveDrab;
            btnTestOn.FlatAppearance.BorderSize = 0;
            btnTestOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnTestOn.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnTestOn.ForeColor = System.Drawing.Color.White;
            btnTestOn.Location = new System.Drawing.Point(3, 188);
            btnTestOn.Name = "btnTestOn";
            btnTestOn.Size = new System.Drawing.Size(193, 43);
            btnTestOn.TabIndex = 40;
            btnTestOn.Tag = "1";
            btnTestOn.Text = "Включить столы \r\n(тест)";
            btnTestOn.UseVisualStyleBackColor = false;
            btnTestOn.Click += this.btnTest_Click;
            // 
            // btnTestOff
            // 
            btnTestOff.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnTestOff.BackColor = System.Drawing.Color.Tomato;
            btnTestOff.FlatAppearance.BorderSize = 0;
            btnTestOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnTestOff.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnTestOff.ForeColor = System.Drawing.Color.White;
            btnTestOff.Location = new System.Drawing.Point(202, 188);
            btnTestOff.Name = "btnTestOff";
            btnTestOff.Size = new System.Drawing.Size(194, 43);
            btnTestOff.TabIndex = 43;
            btnTestOff.Tag = "0";
            btnTestOff.Text = "Отключить столы \r\n(тест)";
            btnTestOff.UseVisualStyleBackColor = false;
            btnTestOff.Click += this.btnTest_Click;
            // 
            // lblType
            // 
            lblType.Dock = System.Windows.Forms.DockStyle.Fill;
            lblType.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblType.Location = new System.Drawing.Point(3, 0);
            lblType.Name = "lblType";
            lblType.Size = new System.Drawing.Size(193, 20);
            lblType.TabIndex = 39;
            lblType.Text = "Контроллер";
            // 
            // lblDisplayName
            // 
            lblDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDisplayName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblDisplayName.Location = new System.Drawing.Point(202, 0);
            lblDisplayName.Name = "lblDisplayName";
            lblDisplayName.Size = new System.Drawing.Size(194, 20);
            lblDisplayName.TabIndex = 2;
            lblDisplayName.Text = "Имя устройства";
            // 
            // cbTypeDevice
            // 
            cbTypeDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            cbTypeDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbTypeDevice.FormattingEnabled = true;
            cbTypeDevice.Items.AddRange(new object[] { "АТОЛ ДТО 8" });
            cbTypeDevice.Location = new System.Drawing.Point(3, 23);
            cbTypeDevice.Name = "cbTypeDevice";
            cbTypeDevice.Size = new System.Drawing.Size(193, 21);
            cbTypeDevice.TabIndex = 38;
            cbTypeDevice.SelectionChangeCommitted += this.cbTypeDevice_SelectionChangeCommitted;
            // 
            // tbDisplayName
            // 
            tbDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbDisplayName.Location = new System.Drawing.Point(202, 23);
            tbDisplayName.MaxLength = 255;
            tbDisplayName.Name = "tbDisplayName";
            tbDisplayName.Size = new System.Drawing.Size(194, 21);
            tbDisplayName.TabIndex = 2;
            // 
            // pEthernet
            // 
            tlpCommon.SetColumnSpan(pEthernet, 2);
            pEthernet.Controls.Add(tbIPPort);
            pEthernet.Controls.Add(lblIPPort);
            pEthernet.Dock = System.Windows.Forms.DockStyle.Fill;
            pEthernet.Location = new System.Drawing.Point(0, 93);
            pEthernet.Margin = new System.Windows.Forms.Padding(0);
            pEthernet.Name = "pEthernet";
            pEthernet.Size = new System.Drawing.Size(399, 46);
            pEthernet.TabIndex = 46;
            pEthernet.Visible = false;
            // 
            // tbIPPort
            // 
            tbIPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbIPPort.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            tbIPPort.Location = new System.Drawing.Point(3, 20);
            tbIPPort.MaxLength = 255;
            tbIPPort.Name = "tbIPPort";
            tbIPPort.Size = new System.Drawing.Size(193, 21);
            tbIPPort.TabIndex = 41;
            tbIPPort.Text = "192.168.0.254";
            // 
            // lblIPPort
            // 
            lblIPPort.AutoSize = true;
            lblIPPort.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblIPPort.Location = new System.Drawing.Point(3, 3);
            lblIPPort.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            lblIPPort.Name = "lblIPPort";
            lblIPPort.Size = new System.Drawing.Size(51, 14);
            lblIPPort.TabIndex = 42;
            lblIPPort.Text = "IP:Port";
            // 
            // pCOM
            // 
            tlpCommon.SetColumnSpan(pCOM, 2);
            pCOM.Controls.Add(cbBaudRate);
            pCOM.Controls.Add(lblBaudRate);
            pCOM.Controls.Add(cbCOMNumber);
            pCOM.Controls.Add(lblCOMNumber);
            pCOM.Dock = System.Windows.Forms.DockStyle.Fill;
            pCOM.Location = new System.Drawing.Point(0, 139);
            pCOM.Margin = new System.Windows.Forms.Padding(0);
            pCOM.Name = "pCOM";
            pCOM.Size = new System.Drawing.Size(399, 46);
            pCOM.TabIndex = 47;
            pCOM.Visible = false;
            // 
            // cbBaudRate
            // 
            cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbBaudRate.FormattingEnabled = true;
            cbBaudRate.Location = new System.Drawing.Point(94, 19);
            cbBaudRate.Name = "cbBaudRate";
            cbBaudRate.Size = new System.Drawing.Size(102, 21);
            cbBaudRate.TabIndex = 45;
            // 
            // lblBaudRate
            // 
            lblBaudRate.AutoSize = true;
            lblBaudRate.Location = new System.Drawing.Point(91, 3);
            lblBaudRate.Name = "lblBaudRate";
            lblBaudRate.Size = new System.Drawing.Size(62, 13);
            lblBaudRate.TabIndex = 43;
            lblBaudRate.Text = "Скорость";
            // 
            // cbCOMNumber
            // 
            cbCOMNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbCOMNumber.FormattingEnabled = true;
            cbCOMNumber.Location = new System.Drawing.Point(3, 19);
            cbCOMNumber.Name = "cbCOMNumber";
            cbCOMNumber.Size = new System.Drawing.Size(85, 21);
            cbCOMNumber.TabIndex = 44;
            // 
            // lblCOMNumber
            // 
            lblCOMNumber.AutoSize = true;
            lblCOMNumber.Location = new System.Drawing.Point(3, 3);
            lblCOMNumber.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            lblCOMNumber.Name = "lblCOMNumber";
            lblCOMNumber.Size = new System.Drawing.Size(34, 13);
            lblCOMNumber.TabIndex = 42;
            lblCOMNumber.Text = "COM";
            // 
            // cbConnectionType
            // 
            cbConnectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbConnectionType.FormattingEnabled = true;
            cbConnectionType.Items.AddRange(new object[] { "COM (RS232\\USBtoCOM)", "Ethernet (LAN)" });
            cbConnectionType.Location = new System.Drawing.Point(3, 18);
            cbConnectionType.Name = "cbConnectionType";
            cbConnectionType.Size = new System.Drawing.Size(193, 21);
            cbConnectionType.TabIndex = 45;
            cbConnectionType.SelectionChangeCommitted += this.cbConnectionType_SelectionChangeCommitted;
            // 
            // lblConnectionType
            // 
            lblConnectionType.AutoSize = true;
            lblConnectionType.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblConnectionType.Location = new System.Drawing.Point(3, 3);
            lblConnectionType.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            lblConnectionType.Name = "lblConnectionType";
            lblConnectionType.Size = new System.Drawing.Size(122, 14);
            lblConnectionType.TabIndex = 45;
            lblConnectionType.Text = "Тип подключения";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.BackColor = System.Drawing.Color.Gray;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(208, 2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(201, 44);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += this.btnCancel_Click;
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.Color.DarkOrange;
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSave.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnSave.ForeColor = System.Drawing.Color.White;
            btnSave.Location = new System.Drawing.Point(2, 2);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(201, 44);
            btnSave.TabIndex = 12;
            btnSave.Text = "Сохранить";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += this.btnSave_Click;
            // 
            // pBottomButtons
            // 
            pBottomButtons.BackColor = System.Drawing.Color.White;
            pBottomButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pBottomButtons.Controls.Add(btnCancel);
            pBottomButtons.Controls.Add(btnSave);
            pBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            pBottomButtons.Location = new System.Drawing.Point(0, 300);
            pBottomButtons.Name = "pBottomButtons";
            pBottomButtons.Size = new System.Drawing.Size(413, 50);
            pBottomButtons.TabIndex = 13;
            // 
            // pConnectionType
            // 
            tlpCommon.SetColumnSpan(pConnectionType, 2);
            pConnectionType.Controls.Add(cbConnectionType);
            pConnectionType.Controls.Add(lblConnectionType);
            pConnectionType.Dock = System.Windows.Forms.DockStyle.Fill;
            pConnectionType.Location = new System.Drawing.Point(0, 47);
            pConnectionType.Margin = new System.Windows.Forms.Padding(0);
            pConnectionType.Name = "pConnectionType";
            pConnectionType.Size = new System.Drawing.Size(399, 46);
            pConnectionType.TabIndex = 13;
            // 
            // FControllerEdit
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(413, 350);
            Controls.Add(tcMain);
            Controls.Add(pBottomButtons);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FControllerEdit";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Контроллер";
            Load += this.FControllerEdit_Load;
            tpReport.ResumeLayout(false);
            tlpPrintGroups.ResumeLayout(false);
            tcMain.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            tlpCommon.ResumeLayout(false);
            tlpCommon.PerformLayout();
            pEthernet.ResumeLayout(false);
            pEthernet.PerformLayout();
            pCOM.ResumeLayout(false);
            pCOM.PerformLayout();
            pBottomButtons.ResumeLayout(false);
            pConnectionType.ResumeLayout(false);
            pConnectionType.PerformLayout();
            ResumeLayout(false);

        }
    }
}
