namespace LormeVan.UI
{
    partial class FDevicesEdit_v2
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

        /// <summary>
        /// Требуемый метод для поддержки конструктора.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pBottomButtons = new System.Windows.Forms.Panel();
            this.btnSpecialTest = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveTemplate = new System.Windows.Forms.Button();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pMainInfo = new System.Windows.Forms.Panel();
            this.cbTypeDevice = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.tbSerialNumber = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblConnectionInfo = new System.Windows.Forms.Label();
            this.lblConnectType = new System.Windows.Forms.Label();
            this.cbConnectType = new System.Windows.Forms.ComboBox();
            this.btnOpenProperty = new System.Windows.Forms.Button();
            this.pConnection = new System.Windows.Forms.Panel();
            this.lblDeviceID = new System.Windows.Forms.Label();
            this.tbDeviceID = new System.Windows.Forms.TextBox();
            this.lblPrinterName = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.lblTimeOut = new System.Windows.Forms.Label();
            this.tbLogin = new System.Windows.Forms.TextBox();
            this.nudTimeOut = new System.Windows.Forms.NumericUpDown();
            this.cbCOMNumber = new System.Windows.Forms.ComboBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.lblCOMNumber = new System.Windows.Forms.Label();
            this.lblIPPort = new System.Windows.Forms.Label();
            this.tbIPPort = new System.Windows.Forms.TextBox();
            this.cbPrinterName = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chbUnloadDriver = new System.Windows.Forms.CheckBox();
            this.cbPrintType = new System.Windows.Forms.ComboBox();
            this.lblDepartmentPOS = new System.Windows.Forms.Label();
            this.nudPriority = new System.Windows.Forms.NumericUpDown();
            this.lblPrintType = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.chbNotFiscalPrint = new System.Windows.Forms.CheckBox();
            this.pbNotFiscalPrint = new System.Windows.Forms.PictureBox();
            this.nudDepartmentPOS = new System.Windows.Forms.NumericUpDown();
            this.cbTaxSystem = new System.Windows.Forms.ComboBox();
            this.lblTaxSystem = new System.Windows.Forms.Label();
            this.pInfo = new System.Windows.Forms.Panel();
            this.btnTest = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblDeviceNumber = new System.Windows.Forms.Label();
            this.lblDeviceNumberValue = new System.Windows.Forms.Label();
            this.lblDownloadLink = new System.Windows.Forms.LinkLabel();
            this.pbLogoDevice = new System.Windows.Forms.PictureBox();
            this.lblPortForever = new System.Windows.Forms.Label();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpReport = new System.Windows.Forms.TabPage();
            this.btnOpenDrawer = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnXReport = new System.Windows.Forms.Button();
            this.btnReportZ = new System.Windows.Forms.Button();
            this.gbMoneyInOut = new System.Windows.Forms.GroupBox();
            this.tbSumMoneyInOut = new System.Windows.Forms.TextBox();
            this.btnMoneyOut = new System.Windows.Forms.Button();
            this.btnMoneyIn = new System.Windows.Forms.Button();
            this.lblMoneyInOut = new System.Windows.Forms.Label();
            this.tpTemplate = new System.Windows.Forms.TabPage();
            this.tlpTemplate = new System.Windows.Forms.TableLayoutPanel();
            this.tlpDesign = new System.Windows.Forms.TableLayoutPanel();
            this.tbDetails = new System.Windows.Forms.TextBox();
            this.cmsTemplate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lblHeader = new System.Windows.Forms.Label();
            this.tbHeader = new System.Windows.Forms.TextBox();
            this.lblDetails = new System.Windows.Forms.Label();
            this.tbFooter = new System.Windows.Forms.TextBox();
            this.lblFooter = new System.Windows.Forms.Label();
            this.pListTemplate = new System.Windows.Forms.Panel();
            this.lblNameTemplate = new System.Windows.Forms.Label();
            this.chbNewTemplate = new System.Windows.Forms.CheckBox();
            this.pbCheck = new System.Windows.Forms.PictureBox();
            this.tbNameTemplate = new System.Windows.Forms.TextBox();
            this.dgvTemplates = new System.Windows.Forms.DataGridView();
            this.colGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpPrintGroups = new System.Windows.Forms.TabPage();
            this.tlpPrintGroups = new System.Windows.Forms.TableLayoutPanel();
            this.chbAllPrintGroups = new System.Windows.Forms.CheckBox();
            this.tvGoodsGroups = new System.Windows.Forms.TreeView();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCheckedAllGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNotCheckedAllGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tpOther = new System.Windows.Forms.TabPage();
            this.tlpOthers = new System.Windows.Forms.TableLayoutPanel();
            this.lblHelpLinkPOS = new System.Windows.Forms.Label();
            this.pLinkPOS = new System.Windows.Forms.Panel();
            this.tbPosTerminalID = new System.Windows.Forms.TextBox();
            this.lblTerminalID = new System.Windows.Forms.Label();
            this.lblInfoOptions = new System.Windows.Forms.Label();
            this.chbElectronicReceipt = new System.Windows.Forms.CheckBox();
            this.pUserInfo = new System.Windows.Forms.Panel();
            this.tbUniqueCode = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblUserUniqueCode = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pBottomButtons.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.pMainInfo.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeOut)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNotFiscalPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDepartmentPOS)).BeginInit();
            this.pInfo.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoDevice)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tpReport.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbMoneyInOut.SuspendLayout();
            this.tpTemplate.SuspendLayout();
            this.tlpTemplate.SuspendLayout();
            this.tlpDesign.SuspendLayout();
            this.pListTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplates)).BeginInit();
            this.tpPrintGroups.SuspendLayout();
            this.tlpPrintGroups.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.tpOther.SuspendLayout();
            this.tlpOthers.SuspendLayout();
            this.pLinkPOS.SuspendLayout();
            this.pUserInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = System.Drawing.Color.White;
            this.pBottomButtons.Controls.Add(this.btnSpecialTest);
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottomButtons.Location = new System.Drawing.Point(0, 367);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new System.Drawing.Size(577, 50);
            this.pBottomButtons.TabIndex = 11;
            // 
            // btnSpecialTest
            // 
            this.btnSpecialTest.Location = new System.Drawing.Point(207, 3);
            this.btnSpecialTest.Name = "btnSpecialTest";
            this.btnSpecialTest.Size = new System.Drawing.Size(195, 44);
            this.btnSpecialTest.TabIndex = 13;
            this.btnSpecialTest.Text = "СССР";
            this.btnSpecialTest.UseVisualStyleBackColor = true;
            this.btnSpecialTest.Visible = false;
            this.btnSpecialTest.Click += new System.EventHandler(this.btnSpecialTest_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(408, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(165, 44);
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
            this.btnSave.Size = new System.Drawing.Size(198, 44);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveTemplate
            // 
            this.btnSaveTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveTemplate.BackColor = System.Drawing.Color.Gray;
            this.btnSaveTemplate.FlatAppearance.BorderSize = 0;
            this.btnSaveTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveTemplate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSaveTemplate.ForeColor = System.Drawing.Color.White;
            this.btnSaveTemplate.Image = global::LormeVan.UI.Properties.Resources.btnSave;
            this.btnSaveTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveTemplate.Location = new System.Drawing.Point(3, 46);
            this.btnSaveTemplate.Name = "btnSaveTemplate";
            this.btnSaveTemplate.Size = new System.Drawing.Size(189, 44);
            this.btnSaveTemplate.TabIndex = 13;
            this.btnSaveTemplate.Text = "Записать шаблон";
            this.btnSaveTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveTemplate.UseVisualStyleBackColor = false;
            this.btnSaveTemplate.Click += new System.EventHandler(this.btnSaveTemplate_Click);
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGeneral.Controls.Add(this.tlpMain);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(569, 341);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Основная";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pMainInfo, 0, 0);
            this.tlpMain.Controls.Add(this.panel2, 0, 1);
            this.tlpMain.Controls.Add(this.pConnection, 0, 2);
            this.tlpMain.Controls.Add(this.panel3, 0, 3);
            this.tlpMain.Controls.Add(this.pInfo, 0, 4);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(3, 3);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(563, 335);
            this.tlpMain.TabIndex = 62;
            // 
            // pMainInfo
            // 
            this.pMainInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pMainInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pMainInfo.Controls.Add(this.cbTypeDevice);
            this.pMainInfo.Controls.Add(this.lblType);
            this.pMainInfo.Controls.Add(this.tbDisplayName);
            this.pMainInfo.Controls.Add(this.lblDisplayName);
            this.pMainInfo.Controls.Add(this.lblSerialNumber);
            this.pMainInfo.Controls.Add(this.tbSerialNumber);
            this.pMainInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMainInfo.Location = new System.Drawing.Point(0, 0);
            this.pMainInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pMainInfo.Name = "pMainInfo";
            this.pMainInfo.Size = new System.Drawing.Size(563, 50);
            this.pMainInfo.TabIndex = 0;
            // 
            // cbTypeDevice
            // 
            this.cbTypeDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeDevice.FormattingEnabled = true;
            this.cbTypeDevice.Items.AddRange(new object[] {
            "АТОЛ ДТО 8"});
            this.cbTypeDevice.Location = new System.Drawing.Point(3, 20);
            this.cbTypeDevice.Name = "cbTypeDevice";
            this.cbTypeDevice.Size = new System.Drawing.Size(210, 21);
            this.cbTypeDevice.TabIndex = 8;
            this.cbTypeDevice.SelectionChangeCommitted += new System.EventHandler(this.cbTypeDevice_SelectionChangeCommitted);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(3, 4);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(154, 13);
            this.lblType.TabIndex = 37;
            this.lblType.Text = "Фискальный регистратор";
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDisplayName.Location = new System.Drawing.Point(219, 20);
            this.tbDisplayName.MaxLength = 255;
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new System.Drawing.Size(175, 21);
            this.tbDisplayName.TabIndex = 2;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(216, 4);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(97, 13);
            this.lblDisplayName.TabIndex = 2;
            this.lblDisplayName.Text = "Имя устройства";
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Location = new System.Drawing.Point(397, 4);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(150, 13);
            this.lblSerialNumber.TabIndex = 50;
            this.lblSerialNumber.Text = "Серийный № ФР или ФН";
            this.ttMain.SetToolTip(this.lblSerialNumber, "Используется при передаче в УТМ (для ЕГАИС)");
            // 
            // tbSerialNumber
            // 
            this.tbSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSerialNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSerialNumber.Location = new System.Drawing.Point(400, 20);
            this.tbSerialNumber.MaxLength = 255;
            this.tbSerialNumber.Name = "tbSerialNumber";
            this.tbSerialNumber.Size = new System.Drawing.Size(158, 21);
            this.tbSerialNumber.TabIndex = 49;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lblConnectionInfo);
            this.panel2.Controls.Add(this.lblConnectType);
            this.panel2.Controls.Add(this.cbConnectType);
            this.panel2.Controls.Add(this.btnOpenProperty);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 50);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(563, 50);
            this.panel2.TabIndex = 1;
            // 
            // lblConnectionInfo
            // 
            this.lblConnectionInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblConnectionInfo.Location = new System.Drawing.Point(220, 0);
            this.lblConnectionInfo.Name = "lblConnectionInfo";
            this.lblConnectionInfo.Size = new System.Drawing.Size(341, 48);
            this.lblConnectionInfo.TabIndex = 62;
            this.lblConnectionInfo.Text = "При подключении используются настройки драйвера, для их указания нажмите кнопку \"Свойства драйвера\"";
            this.lblConnectionInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConnectType
            // 
            this.lblConnectType.AutoSize = true;
            this.lblConnectType.Location = new System.Drawing.Point(4, 5);
            this.lblConnectType.Name = "lblConnectType";
            this.lblConnectType.Size = new System.Drawing.Size(113, 13);
            this.lblConnectType.TabIndex = 52;
            this.lblConnectType.Text = "Тип подключения";
            // 
            // cbConnectType
            // 
            this.cbConnectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConnectType.FormattingEnabled = true;
            this.cbConnectType.Items.AddRange(new object[] {
            "COM (RS232\\USBtoCOM)",
            "Ethernet (LAN)"});
            this.cbConnectType.Location = new System.Drawing.Point(3, 21);
            this.cbConnectType.Name = "cbConnectType";
            this.cbConnectType.Size = new System.Drawing.Size(210, 21);
            this.cbConnectType.TabIndex = 51;
            this.cbConnectType.SelectionChangeCommitted += new System.EventHandler(this.cbConnectType_SelectionChangeCommitted);
            // 
            // btnOpenProperty
            // 
            this.btnOpenProperty.BackColor = System.Drawing.Color.Gray;
            this.btnOpenProperty.FlatAppearance.BorderSize = 0;
            this.btnOpenProperty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenProperty.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOpenProperty.ForeColor = System.Drawing.Color.White;
            this.btnOpenProperty.Location = new System.Drawing.Point(3, 5);
            this.btnOpenProperty.Name = "btnOpenProperty";
            this.btnOpenProperty.Size = new System.Drawing.Size(210, 37);
            this.btnOpenProperty.TabIndex = 39;
            this.btnOpenProperty.Text = "Свойства драйвера";
            this.btnOpenProperty.UseVisualStyleBackColor = false;
            this.btnOpenProperty.Visible = false;
            this.btnOpenProperty.Click += new System.EventHandler(this.btnOpenProperty_Click);
            // 
            // pConnection
            // 
            this.pConnection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pConnection.Controls.Add(this.lblDeviceID);
            this.pConnection.Controls.Add(this.tbDeviceID);
            this.pConnection.Controls.Add(this.lblPrinterName);
            this.pConnection.Controls.Add(this.tbPassword);
            this.pConnection.Controls.Add(this.cbBaudRate);
            this.pConnection.Controls.Add(this.lblPassword);
            this.pConnection.Controls.Add(this.lblBaudRate);
            this.pConnection.Controls.Add(this.lblTimeOut);
            this.pConnection.Controls.Add(this.tbLogin);
            this.pConnection.Controls.Add(this.nudTimeOut);
            this.pConnection.Controls.Add(this.cbCOMNumber);
            this.pConnection.Controls.Add(this.lblLogin);
            this.pConnection.Controls.Add(this.lblCOMNumber);
            this.pConnection.Controls.Add(this.lblIPPort);
            this.pConnection.Controls.Add(this.tbIPPort);
            this.pConnection.Controls.Add(this.cbPrinterName);
            this.pConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pConnection.Location = new System.Drawing.Point(0, 100);
            this.pConnection.Margin = new System.Windows.Forms.Padding(0);
            this.pConnection.Name = "pConnection";
            this.pConnection.Size = new System.Drawing.Size(563, 50);
            this.pConnection.TabIndex = 2;
            // 
            // lblDeviceID
            // 
            this.lblDeviceID.AutoSize = true;
            this.lblDeviceID.Location = new System.Drawing.Point(216, 6);
            this.lblDeviceID.Name = "lblDeviceID";
            this.lblDeviceID.Size = new System.Drawing.Size(125, 13);
            this.lblDeviceID.TabIndex = 64;
            this.lblDeviceID.Text = "Идентификатор ККТ";
            this.lblDeviceID.Visible = false;
            // 
            // tbDeviceID
            // 
            this.tbDeviceID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDeviceID.Location = new System.Drawing.Point(219, 22);
            this.tbDeviceID.MaxLength = 255;
            this.tbDeviceID.Name = "tbDeviceID";
            this.tbDeviceID.Size = new System.Drawing.Size(175, 21);
            this.tbDeviceID.TabIndex = 63;
            this.tbDeviceID.Visible = false;
            // 
            // lblPrinterName
            // 
            this.lblPrinterName.AutoSize = true;
            this.lblPrinterName.Location = new System.Drawing.Point(3, 6);
            this.lblPrinterName.Name = "lblPrinterName";
            this.lblPrinterName.Size = new System.Drawing.Size(55, 13);
            this.lblPrinterName.TabIndex = 62;
            this.lblPrinterName.Text = "Принтер";
            this.lblPrinterName.Visible = false;
            // 
            // tbPassword
            // 
            this.tbPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPassword.Location = new System.Drawing.Point(320, 22);
            this.tbPassword.MaxLength = 255;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(74, 21);
            this.tbPassword.TabIndex = 8;
            this.tbPassword.Text = "1";
            this.tbPassword.Visible = false;
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Location = new System.Drawing.Point(112, 22);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(101, 21);
            this.cbBaudRate.TabIndex = 41;
            this.cbBaudRate.Visible = false;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(317, 6);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(50, 13);
            this.lblPassword.TabIndex = 7;
            this.lblPassword.Text = "Пароль";
            this.lblPassword.Visible = false;
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(109, 6);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(62, 13);
            this.lblBaudRate.TabIndex = 5;
            this.lblBaudRate.Text = "Скорость";
            this.lblBaudRate.Visible = false;
            // 
            // lblTimeOut
            // 
            this.lblTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTimeOut.AutoSize = true;
            this.lblTimeOut.Location = new System.Drawing.Point(493, 6);
            this.lblTimeOut.Name = "lblTimeOut";
            this.lblTimeOut.Size = new System.Drawing.Size(54, 13);
            this.lblTimeOut.TabIndex = 45;
            this.lblTimeOut.Text = "Таймаут";
            this.lblTimeOut.Visible = false;
            // 
            // tbLogin
            // 
            this.tbLogin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLogin.Location = new System.Drawing.Point(219, 22);
            this.tbLogin.MaxLength = 255;
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.Size = new System.Drawing.Size(95, 21);
            this.tbLogin.TabIndex = 6;
            this.tbLogin.Text = "1";
            this.tbLogin.Visible = false;
            // 
            // nudTimeOut
            // 
            this.nudTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudTimeOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudTimeOut.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudTimeOut.Location = new System.Drawing.Point(493, 22);
            this.nudTimeOut.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudTimeOut.Name = "nudTimeOut";
            this.nudTimeOut.Size = new System.Drawing.Size(65, 21);
            this.nudTimeOut.TabIndex = 44;
            this.nudTimeOut.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudTimeOut.Visible = false;
            // 
            // cbCOMNumber
            // 
            this.cbCOMNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMNumber.FormattingEnabled = true;
            this.cbCOMNumber.Location = new System.Drawing.Point(4, 22);
            this.cbCOMNumber.Name = "cbCOMNumber";
            this.cbCOMNumber.Size = new System.Drawing.Size(102, 21);
            this.cbCOMNumber.TabIndex = 40;
            this.cbCOMNumber.Visible = false;
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Location = new System.Drawing.Point(220, 6);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(89, 13);
            this.lblLogin.TabIndex = 5;
            this.lblLogin.Text = "Пользователь";
            this.lblLogin.Visible = false;
            // 
            // lblCOMNumber
            // 
            this.lblCOMNumber.AutoSize = true;
            this.lblCOMNumber.Location = new System.Drawing.Point(5, 6);
            this.lblCOMNumber.Name = "lblCOMNumber";
            this.lblCOMNumber.Size = new System.Drawing.Size(34, 13);
            this.lblCOMNumber.TabIndex = 4;
            this.lblCOMNumber.Text = "Порт";
            this.lblCOMNumber.Visible = false;
            // 
            // lblIPPort
            // 
            this.lblIPPort.AutoSize = true;
            this.lblIPPort.Location = new System.Drawing.Point(4, 6);
            this.lblIPPort.Name = "lblIPPort";
            this.lblIPPort.Size = new System.Drawing.Size(47, 13);
            this.lblIPPort.TabIndex = 4;
            this.lblIPPort.Text = "IP:Port";
            this.lblIPPort.Visible = false;
            // 
            // tbIPPort
            // 
            this.tbIPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbIPPort.Location = new System.Drawing.Point(4, 22);
            this.tbIPPort.MaxLength = 255;
            this.tbIPPort.Name = "tbIPPort";
            this.tbIPPort.Size = new System.Drawing.Size(210, 21);
            this.tbIPPort.TabIndex = 3;
            this.tbIPPort.Text = "localhost";
            this.tbIPPort.Visible = false;
            this.tbIPPort.WordWrap = false;
            // 
            // cbPrinterName
            // 
            this.cbPrinterName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinterName.FormattingEnabled = true;
            this.cbPrinterName.Items.AddRange(new object[] {
            "Принтер не выбран"});
            this.cbPrinterName.Location = new System.Drawing.Point(4, 22);
            this.cbPrinterName.Name = "cbPrinterName";
            this.cbPrinterName.Size = new System.Drawing.Size(210, 21);
            this.cbPrinterName.TabIndex = 61;
            this.cbPrinterName.Visible = false;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.chbUnloadDriver);
            this.panel3.Controls.Add(this.cbPrintType);
            this.panel3.Controls.Add(this.lblDepartmentPOS);
            this.panel3.Controls.Add(this.nudPriority);
            this.panel3.Controls.Add(this.lblPrintType);
            this.panel3.Controls.Add(this.lblPriority);
            this.panel3.Controls.Add(this.chbNotFiscalPrint);
            this.panel3.Controls.Add(this.pbNotFiscalPrint);
            this.panel3.Controls.Add(this.nudDepartmentPOS);
            this.panel3.Controls.Add(this.cbTaxSystem);
            this.panel3.Controls.Add(this.lblTaxSystem);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 150);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(563, 78);
            this.panel3.TabIndex = 3;
            // 
            // chbUnloadDriver
            // 
            this.chbUnloadDriver.AutoSize = true;
            this.chbUnloadDriver.BackColor = System.Drawing.Color.Transparent;
            this.chbUnloadDriver.Location = new System.Drawing.Point(400, 52);
            this.chbUnloadDriver.Name = "chbUnloadDriver";
            this.chbUnloadDriver.Size = new System.Drawing.Size(144, 17);
            this.chbUnloadDriver.TabIndex = 61;
            this.chbUnloadDriver.Text = "Выгружать драйвер";
            this.ttMain.SetToolTip(this.chbUnloadDriver, "Если опция неактивна, драйвер будет загружен постоянно, для печати чека будет требоваться меньше времени.");
            this.chbUnloadDriver.UseVisualStyleBackColor = false;
            this.chbUnloadDriver.Visible = false;
            // 
            // cbPrintType
            // 
            this.cbPrintType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrintType.FormattingEnabled = true;
            this.cbPrintType.Location = new System.Drawing.Point(3, 20);
            this.cbPrintType.Name = "cbPrintType";
            this.cbPrintType.Size = new System.Drawing.Size(210, 21);
            this.cbPrintType.TabIndex = 48;
            // 
            // lblDepartmentPOS
            // 
            this.lblDepartmentPOS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDepartmentPOS.AutoSize = true;
            this.lblDepartmentPOS.Location = new System.Drawing.Point(397, 4);
            this.lblDepartmentPOS.Name = "lblDepartmentPOS";
            this.lblDepartmentPOS.Size = new System.Drawing.Size(81, 13);
            this.lblDepartmentPOS.TabIndex = 60;
            this.lblDepartmentPOS.Text = "Отдел (POS)";
            this.ttMain.SetToolTip(this.lblDepartmentPOS, "Номер отдела для передачи в банковский терминал");
            // 
            // nudPriority
            // 
            this.nudPriority.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudPriority.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudPriority.Location = new System.Drawing.Point(493, 20);
            this.nudPriority.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudPriority.Name = "nudPriority";
            this.nudPriority.Size = new System.Drawing.Size(65, 21);
            this.nudPriority.TabIndex = 43;
            this.nudPriority.Visible = false;
            // 
            // lblPrintType
            // 
            this.lblPrintType.AutoSize = true;
            this.lblPrintType.Location = new System.Drawing.Point(5, 4);
            this.lblPrintType.Name = "lblPrintType";
            this.lblPrintType.Size = new System.Drawing.Size(60, 13);
            this.lblPrintType.TabIndex = 47;
            this.lblPrintType.Text = "Тип чека";
            // 
            // lblPriority
            // 
            this.lblPriority.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(490, 4);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(67, 13);
            this.lblPriority.TabIndex = 42;
            this.lblPriority.Text = "Приоритет";
            this.lblPriority.Visible = false;
            // 
            // chbNotFiscalPrint
            // 
            this.chbNotFiscalPrint.AutoSize = true;
            this.chbNotFiscalPrint.BackColor = System.Drawing.Color.Gainsboro;
            this.chbNotFiscalPrint.Location = new System.Drawing.Point(8, 52);
            this.chbNotFiscalPrint.Name = "chbNotFiscalPrint";
            this.chbNotFiscalPrint.Size = new System.Drawing.Size(310, 17);
            this.chbNotFiscalPrint.TabIndex = 53;
            this.chbNotFiscalPrint.Text = "Использовать только для нефискальной печати";
            this.chbNotFiscalPrint.UseVisualStyleBackColor = false;
            this.chbNotFiscalPrint.CheckedChanged += new System.EventHandler(this.chbNotFiscalPrint_CheckedChanged);
            // 
            // pbNotFiscalPrint
            // 
            this.pbNotFiscalPrint.BackColor = System.Drawing.Color.Gainsboro;
            this.pbNotFiscalPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbNotFiscalPrint.Location = new System.Drawing.Point(3, 47);
            this.pbNotFiscalPrint.Name = "pbNotFiscalPrint";
            this.pbNotFiscalPrint.Size = new System.Drawing.Size(391, 25);
            this.pbNotFiscalPrint.TabIndex = 53;
            this.pbNotFiscalPrint.TabStop = false;
            // 
            // nudDepartmentPOS
            // 
            this.nudDepartmentPOS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudDepartmentPOS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudDepartmentPOS.Location = new System.Drawing.Point(400, 20);
            this.nudDepartmentPOS.Maximum = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.nudDepartmentPOS.Name = "nudDepartmentPOS";
            this.nudDepartmentPOS.Size = new System.Drawing.Size(88, 21);
            this.nudDepartmentPOS.TabIndex = 59;
            this.ttMain.SetToolTip(this.nudDepartmentPOS, "Номер отдела для передачи в банковский терминал");
            // 
            // cbTaxSystem
            // 
            this.cbTaxSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTaxSystem.FormattingEnabled = true;
            this.cbTaxSystem.Location = new System.Drawing.Point(219, 20);
            this.cbTaxSystem.Name = "cbTaxSystem";
            this.cbTaxSystem.Size = new System.Drawing.Size(175, 21);
            this.cbTaxSystem.TabIndex = 58;
            // 
            // lblTaxSystem
            // 
            this.lblTaxSystem.AutoSize = true;
            this.lblTaxSystem.Location = new System.Drawing.Point(216, 4);
            this.lblTaxSystem.Name = "lblTaxSystem";
            this.lblTaxSystem.Size = new System.Drawing.Size(33, 13);
            this.lblTaxSystem.TabIndex = 57;
            this.lblTaxSystem.Text = "СНО";
            this.ttMain.SetToolTip(this.lblTaxSystem, "Система налогооблажения");
            // 
            // pInfo
            // 
            this.pInfo.Controls.Add(this.btnTest);
            this.pInfo.Controls.Add(this.groupBox2);
            this.pInfo.Controls.Add(this.lblDownloadLink);
            this.pInfo.Controls.Add(this.pbLogoDevice);
            this.pInfo.Controls.Add(this.lblPortForever);
            this.pInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pInfo.Location = new System.Drawing.Point(0, 228);
            this.pInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pInfo.Name = "pInfo";
            this.pInfo.Size = new System.Drawing.Size(563, 107);
            this.pInfo.TabIndex = 4;
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTest.BackColor = System.Drawing.Color.Gainsboro;
            this.btnTest.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.Image = global::LormeVan.UI.Properties.Resources.btnTest;
            this.btnTest.Location = new System.Drawing.Point(348, 10);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(47, 94);
            this.btnTest.TabIndex = 40;
            this.ttMain.SetToolTip(this.btnTest, "Тест соединения");
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.lblInfo);
            this.groupBox2.Controls.Add(this.lblDeviceNumber);
            this.groupBox2.Controls.Add(this.lblDeviceNumberValue);
            this.groupBox2.Location = new System.Drawing.Point(0, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(395, 102);
            this.groupBox2.TabIndex = 43;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Информация";
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInfo.Location = new System.Drawing.Point(6, 33);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(332, 66);
            this.lblInfo.TabIndex = 40;
            // 
            // lblDeviceNumber
            // 
            this.lblDeviceNumber.AutoSize = true;
            this.lblDeviceNumber.Location = new System.Drawing.Point(6, 17);
            this.lblDeviceNumber.Name = "lblDeviceNumber";
            this.lblDeviceNumber.Size = new System.Drawing.Size(68, 13);
            this.lblDeviceNumber.TabIndex = 38;
            this.lblDeviceNumber.Text = "Номер ЛУ:";
            // 
            // lblDeviceNumberValue
            // 
            this.lblDeviceNumberValue.AutoSize = true;
            this.lblDeviceNumberValue.Location = new System.Drawing.Point(80, 17);
            this.lblDeviceNumberValue.Name = "lblDeviceNumberValue";
            this.lblDeviceNumberValue.Size = new System.Drawing.Size(14, 13);
            this.lblDeviceNumberValue.TabIndex = 39;
            this.lblDeviceNumberValue.Text = "0";
            // 
            // lblDownloadLink
            // 
            this.lblDownloadLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDownloadLink.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDownloadLink.Location = new System.Drawing.Point(401, 87);
            this.lblDownloadLink.Name = "lblDownloadLink";
            this.lblDownloadLink.Size = new System.Drawing.Size(158, 17);
            this.lblDownloadLink.TabIndex = 41;
            this.lblDownloadLink.TabStop = true;
            this.lblDownloadLink.Text = "Скачать драйвера";
            this.lblDownloadLink.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblDownloadLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDownloadLink_LinkClicked);
            // 
            // pbLogoDevice
            // 
            this.pbLogoDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLogoDevice.BackColor = System.Drawing.Color.White;
            this.pbLogoDevice.BackgroundImage = global::LormeVan.UI.Properties.Resources.port_logo;
            this.pbLogoDevice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLogoDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbLogoDevice.Location = new System.Drawing.Point(401, 26);
            this.pbLogoDevice.Name = "pbLogoDevice";
            this.pbLogoDevice.Size = new System.Drawing.Size(158, 62);
            this.pbLogoDevice.TabIndex = 40;
            this.pbLogoDevice.TabStop = false;
            // 
            // lblPortForever
            // 
            this.lblPortForever.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPortForever.BackColor = System.Drawing.Color.DarkOrange;
            this.lblPortForever.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPortForever.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPortForever.ForeColor = System.Drawing.Color.White;
            this.lblPortForever.Location = new System.Drawing.Point(401, 10);
            this.lblPortForever.Name = "lblPortForever";
            this.lblPortForever.Size = new System.Drawing.Size(158, 17);
            this.lblPortForever.TabIndex = 42;
            this.lblPortForever.Text = "Наш выбор!";
            this.lblPortForever.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPortForever.Visible = false;
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpGeneral);
            this.tcMain.Controls.Add(this.tpReport);
            this.tcMain.Controls.Add(this.tpTemplate);
            this.tcMain.Controls.Add(this.tpPrintGroups);
            this.tcMain.Controls.Add(this.tpOther);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(577, 367);
            this.tcMain.TabIndex = 4;
            this.tcMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcMain_Selecting);
            // 
            // tpReport
            // 
            this.tpReport.Controls.Add(this.btnOpenDrawer);
            this.tpReport.Controls.Add(this.groupBox1);
            this.tpReport.Controls.Add(this.gbMoneyInOut);
            this.tpReport.Location = new System.Drawing.Point(4, 22);
            this.tpReport.Name = "tpReport";
            this.tpReport.Padding = new System.Windows.Forms.Padding(3);
            this.tpReport.Size = new System.Drawing.Size(569, 341);
            this.tpReport.TabIndex = 1;
            this.tpReport.Text = "Управление";
            this.tpReport.UseVisualStyleBackColor = true;
            // 
            // btnOpenDrawer
            // 
            this.btnOpenDrawer.BackColor = System.Drawing.Color.Gray;
            this.btnOpenDrawer.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnOpenDrawer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenDrawer.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOpenDrawer.ForeColor = System.Drawing.Color.White;
            this.btnOpenDrawer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenDrawer.Location = new System.Drawing.Point(12, 156);
            this.btnOpenDrawer.Name = "btnOpenDrawer";
            this.btnOpenDrawer.Size = new System.Drawing.Size(152, 44);
            this.btnOpenDrawer.TabIndex = 44;
            this.btnOpenDrawer.Text = "Открыть ДЯ";
            this.ttMain.SetToolTip(this.btnOpenDrawer, "Открыть денежный ящик");
            this.btnOpenDrawer.UseVisualStyleBackColor = false;
            this.btnOpenDrawer.Click += new System.EventHandler(this.btnOpenDriwer_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnXReport);
            this.groupBox1.Controls.Add(this.btnReportZ);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 144);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Отчеты";
            // 
            // btnXReport
            // 
            this.btnXReport.BackColor = System.Drawing.Color.Gray;
            this.btnXReport.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnXReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXReport.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnXReport.ForeColor = System.Drawing.Color.White;
            this.btnXReport.Image = global::LormeVan.UI.Properties.Resources.ReportX;
            this.btnXReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnXReport.Location = new System.Drawing.Point(6, 20);
            this.btnXReport.Name = "btnXReport";
            this.btnXReport.Size = new System.Drawing.Size(152, 44);
            this.btnXReport.TabIndex = 40;
            this.btnXReport.Text = "X отчет";
            this.btnXReport.UseVisualStyleBackColor = false;
            this.btnXReport.Click += new System.EventHandler(this.btnXReport_Click);
            // 
            // btnReportZ
            // 
            this.btnReportZ.BackColor = System.Drawing.Color.Gray;
            this.btnReportZ.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnReportZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReportZ.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnReportZ.ForeColor = System.Drawing.Color.White;
            this.btnReportZ.Image = global::LormeVan.UI.Properties.Resources.ReportZ;
            this.btnReportZ.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReportZ.Location = new System.Drawing.Point(164, 20);
            this.btnReportZ.Name = "btnReportZ";
            this.btnReportZ.Size = new System.Drawing.Size(152, 44);
            this.btnReportZ.TabIndex = 41;
            this.btnReportZ.Text = "Z отчет";
            this.btnReportZ.UseVisualStyleBackColor = false;
            this.btnReportZ.Click += new System.EventHandler(this.btnReportZ_Click);
            // 
            // gbMoneyInOut
            // 
            this.gbMoneyInOut.Controls.Add(this.tbSumMoneyInOut);
            this.gbMoneyInOut.Controls.Add(this.btnMoneyOut);
            this.gbMoneyInOut.Controls.Add(this.btnMoneyIn);
            this.gbMoneyInOut.Controls.Add(this.lblMoneyInOut);
            this.gbMoneyInOut.Location = new System.Drawing.Point(412, 6);
            this.gbMoneyInOut.Name = "gbMoneyInOut";
            this.gbMoneyInOut.Size = new System.Drawing.Size(151, 144);
            this.gbMoneyInOut.TabIndex = 42;
            this.gbMoneyInOut.TabStop = false;
            this.gbMoneyInOut.Text = "Внесение\\выплата";
            // 
            // tbSumMoneyInOut
            // 
            this.tbSumMoneyInOut.BackColor = System.Drawing.Color.White;
            this.tbSumMoneyInOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSumMoneyInOut.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbSumMoneyInOut.Location = new System.Drawing.Point(9, 43);
            this.tbSumMoneyInOut.MaxLength = 11;
            this.tbSumMoneyInOut.Name = "tbSumMoneyInOut";
            this.tbSumMoneyInOut.Size = new System.Drawing.Size(136, 21);
            this.tbSumMoneyInOut.TabIndex = 52;
            this.tbSumMoneyInOut.Text = "0";
            this.tbSumMoneyInOut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSumMoneyInOut_KeyPress);
            this.tbSumMoneyInOut.Validating += new System.ComponentModel.CancelEventHandler(this.tbSumMoneyInOut_Validating);
            // 
            // btnMoneyOut
            // 
            this.btnMoneyOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnMoneyOut.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnMoneyOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoneyOut.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMoneyOut.ForeColor = System.Drawing.Color.White;
            this.btnMoneyOut.Image = global::LormeVan.UI.Properties.Resources.Minus32;
            this.btnMoneyOut.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMoneyOut.Location = new System.Drawing.Point(9, 105);
            this.btnMoneyOut.Name = "btnMoneyOut";
            this.btnMoneyOut.Size = new System.Drawing.Size(136, 32);
            this.btnMoneyOut.TabIndex = 47;
            this.btnMoneyOut.Text = "Выплата";
            this.btnMoneyOut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMoneyOut.UseVisualStyleBackColor = false;
            this.btnMoneyOut.Click += new System.EventHandler(this.btnMoneyOut_Click);
            // 
            // btnMoneyIn
            // 
            this.btnMoneyIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnMoneyIn.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnMoneyIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoneyIn.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMoneyIn.ForeColor = System.Drawing.Color.White;
            this.btnMoneyIn.Image = global::LormeVan.UI.Properties.Resources.Plus32;
            this.btnMoneyIn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMoneyIn.Location = new System.Drawing.Point(9, 70);
            this.btnMoneyIn.Name = "btnMoneyIn";
            this.btnMoneyIn.Size = new System.Drawing.Size(136, 32);
            this.btnMoneyIn.TabIndex = 46;
            this.btnMoneyIn.Text = "Внесение";
            this.btnMoneyIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMoneyIn.UseVisualStyleBackColor = false;
            this.btnMoneyIn.Click += new System.EventHandler(this.btnMoneyIn_Click);
            // 
            // lblMoneyInOut
            // 
            this.lblMoneyInOut.AutoSize = true;
            this.lblMoneyInOut.Location = new System.Drawing.Point(6, 27);
            this.lblMoneyInOut.Name = "lblMoneyInOut";
            this.lblMoneyInOut.Size = new System.Drawing.Size(44, 13);
            this.lblMoneyInOut.TabIndex = 44;
            this.lblMoneyInOut.Text = "Сумма";
            // 
            // tpTemplate
            // 
            this.tpTemplate.Controls.Add(this.tlpTemplate);
            this.tpTemplate.Location = new System.Drawing.Point(4, 22);
            this.tpTemplate.Name = "tpTemplate";
            this.tpTemplate.Padding = new System.Windows.Forms.Padding(3);
            this.tpTemplate.Size = new System.Drawing.Size(569, 341);
            this.tpTemplate.TabIndex = 2;
            this.tpTemplate.Text = "Шаблон";
            this.tpTemplate.UseVisualStyleBackColor = true;
            // 
            // tlpTemplate
            // 
            this.tlpTemplate.ColumnCount = 2;
            this.tlpTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tlpTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpTemplate.Controls.Add(this.tlpDesign, 0, 0);
            this.tlpTemplate.Controls.Add(this.pListTemplate, 1, 0);
            this.tlpTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTemplate.Location = new System.Drawing.Point(3, 3);
            this.tlpTemplate.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTemplate.Name = "tlpTemplate";
            this.tlpTemplate.RowCount = 1;
            this.tlpTemplate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemplate.Size = new System.Drawing.Size(563, 335);
            this.tlpTemplate.TabIndex = 0;
            // 
            // tlpDesign
            // 
            this.tlpDesign.ColumnCount = 1;
            this.tlpDesign.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDesign.Controls.Add(this.tbDetails, 0, 3);
            this.tlpDesign.Controls.Add(this.lblHeader, 0, 0);
            this.tlpDesign.Controls.Add(this.tbHeader, 0, 1);
            this.tlpDesign.Controls.Add(this.lblDetails, 0, 2);
            this.tlpDesign.Controls.Add(this.tbFooter, 0, 5);
            this.tlpDesign.Controls.Add(this.lblFooter, 0, 4);
            this.tlpDesign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDesign.Location = new System.Drawing.Point(0, 0);
            this.tlpDesign.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDesign.Name = "tlpDesign";
            this.tlpDesign.RowCount = 6;
            this.tlpDesign.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDesign.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpDesign.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDesign.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpDesign.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDesign.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpDesign.Size = new System.Drawing.Size(365, 335);
            this.tlpDesign.TabIndex = 0;
            // 
            // tbDetails
            // 
            this.tbDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDetails.ContextMenuStrip = this.cmsTemplate;
            this.tbDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDetails.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbDetails.Location = new System.Drawing.Point(0, 131);
            this.tbDetails.Margin = new System.Windows.Forms.Padding(0);
            this.tbDetails.Multiline = true;
            this.tbDetails.Name = "tbDetails";
            this.tbDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbDetails.Size = new System.Drawing.Size(365, 91);
            this.tbDetails.TabIndex = 3;
            this.tbDetails.WordWrap = false;
            this.tbDetails.TextChanged += new System.EventHandler(this.tbTemplateLine_TextChanged);
            // 
            // cmsTemplate
            // 
            this.cmsTemplate.Name = "cmsTemplate";
            this.cmsTemplate.Size = new System.Drawing.Size(61, 4);
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Gainsboro;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(365, 20);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Верхняя часть чека (Header)";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbHeader
            // 
            this.tbHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbHeader.ContextMenuStrip = this.cmsTemplate;
            this.tbHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbHeader.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbHeader.Location = new System.Drawing.Point(0, 20);
            this.tbHeader.Margin = new System.Windows.Forms.Padding(0);
            this.tbHeader.Multiline = true;
            this.tbHeader.Name = "tbHeader";
            this.tbHeader.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbHeader.Size = new System.Drawing.Size(365, 91);
            this.tbHeader.TabIndex = 1;
            this.tbHeader.WordWrap = false;
            this.tbHeader.TextChanged += new System.EventHandler(this.tbTemplateLine_TextChanged);
            // 
            // lblDetails
            // 
            this.lblDetails.BackColor = System.Drawing.Color.Gainsboro;
            this.lblDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDetails.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDetails.Location = new System.Drawing.Point(0, 111);
            this.lblDetails.Margin = new System.Windows.Forms.Padding(0);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(365, 20);
            this.lblDetails.TabIndex = 2;
            this.lblDetails.Text = "Средняя часть (Details)";
            this.lblDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbFooter
            // 
            this.tbFooter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFooter.ContextMenuStrip = this.cmsTemplate;
            this.tbFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFooter.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbFooter.Location = new System.Drawing.Point(0, 242);
            this.tbFooter.Margin = new System.Windows.Forms.Padding(0);
            this.tbFooter.Multiline = true;
            this.tbFooter.Name = "tbFooter";
            this.tbFooter.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbFooter.Size = new System.Drawing.Size(365, 93);
            this.tbFooter.TabIndex = 4;
            this.tbFooter.WordWrap = false;
            this.tbFooter.TextChanged += new System.EventHandler(this.tbTemplateLine_TextChanged);
            // 
            // lblFooter
            // 
            this.lblFooter.BackColor = System.Drawing.Color.Gainsboro;
            this.lblFooter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFooter.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFooter.Location = new System.Drawing.Point(0, 222);
            this.lblFooter.Margin = new System.Windows.Forms.Padding(0);
            this.lblFooter.Name = "lblFooter";
            this.lblFooter.Size = new System.Drawing.Size(365, 20);
            this.lblFooter.TabIndex = 5;
            this.lblFooter.Text = "Нижняя часть (Footer)";
            this.lblFooter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pListTemplate
            // 
            this.pListTemplate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pListTemplate.Controls.Add(this.lblNameTemplate);
            this.pListTemplate.Controls.Add(this.chbNewTemplate);
            this.pListTemplate.Controls.Add(this.pbCheck);
            this.pListTemplate.Controls.Add(this.tbNameTemplate);
            this.pListTemplate.Controls.Add(this.dgvTemplates);
            this.pListTemplate.Controls.Add(this.btnSaveTemplate);
            this.pListTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pListTemplate.Location = new System.Drawing.Point(365, 0);
            this.pListTemplate.Margin = new System.Windows.Forms.Padding(0);
            this.pListTemplate.Name = "pListTemplate";
            this.pListTemplate.Size = new System.Drawing.Size(198, 335);
            this.pListTemplate.TabIndex = 1;
            // 
            // lblNameTemplate
            // 
            this.lblNameTemplate.AutoSize = true;
            this.lblNameTemplate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNameTemplate.Location = new System.Drawing.Point(3, 3);
            this.lblNameTemplate.Name = "lblNameTemplate";
            this.lblNameTemplate.Size = new System.Drawing.Size(84, 13);
            this.lblNameTemplate.TabIndex = 44;
            this.lblNameTemplate.Text = "Имя шаблона";
            // 
            // chbNewTemplate
            // 
            this.chbNewTemplate.AutoSize = true;
            this.chbNewTemplate.BackColor = System.Drawing.Color.Transparent;
            this.chbNewTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chbNewTemplate.FlatAppearance.BorderSize = 0;
            this.chbNewTemplate.Location = new System.Drawing.Point(169, 23);
            this.chbNewTemplate.Name = "chbNewTemplate";
            this.chbNewTemplate.Size = new System.Drawing.Size(15, 14);
            this.chbNewTemplate.TabIndex = 42;
            this.ttMain.SetToolTip(this.chbNewTemplate, "Создать новый шаблон с указанным именем");
            this.chbNewTemplate.UseVisualStyleBackColor = false;
            this.chbNewTemplate.CheckedChanged += new System.EventHandler(this.chbNewTemplate_CheckedChanged);
            // 
            // pbCheck
            // 
            this.pbCheck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCheck.Location = new System.Drawing.Point(159, 19);
            this.pbCheck.Name = "pbCheck";
            this.pbCheck.Size = new System.Drawing.Size(33, 21);
            this.pbCheck.TabIndex = 43;
            this.pbCheck.TabStop = false;
            this.ttMain.SetToolTip(this.pbCheck, "Создать новый шаблон с указанным именем");
            // 
            // tbNameTemplate
            // 
            this.tbNameTemplate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbNameTemplate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbNameTemplate.Location = new System.Drawing.Point(3, 19);
            this.tbNameTemplate.MaxLength = 50;
            this.tbNameTemplate.Name = "tbNameTemplate";
            this.tbNameTemplate.ReadOnly = true;
            this.tbNameTemplate.Size = new System.Drawing.Size(157, 21);
            this.tbNameTemplate.TabIndex = 41;
            // 
            // dgvTemplates
            // 
            this.dgvTemplates.AllowUserToAddRows = false;
            this.dgvTemplates.AllowUserToDeleteRows = false;
            this.dgvTemplates.AllowUserToResizeColumns = false;
            this.dgvTemplates.AllowUserToResizeRows = false;
            this.dgvTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTemplates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTemplates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colGuid,
            this.colFilePath,
            this.colName});
            this.dgvTemplates.Location = new System.Drawing.Point(3, 96);
            this.dgvTemplates.Name = "dgvTemplates";
            this.dgvTemplates.ReadOnly = true;
            this.dgvTemplates.RowHeadersVisible = false;
            this.dgvTemplates.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvTemplates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTemplates.Size = new System.Drawing.Size(189, 231);
            this.dgvTemplates.TabIndex = 14;
            this.dgvTemplates.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTemplates_CellClick);
            // 
            // colGuid
            // 
            this.colGuid.DataPropertyName = "Guid";
            this.colGuid.HeaderText = "Guid";
            this.colGuid.Name = "colGuid";
            this.colGuid.ReadOnly = true;
            this.colGuid.Visible = false;
            // 
            // colFilePath
            // 
            this.colFilePath.DataPropertyName = "FilePath";
            this.colFilePath.HeaderText = "FilePath";
            this.colFilePath.Name = "colFilePath";
            this.colFilePath.ReadOnly = true;
            this.colFilePath.Visible = false;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Шаблон";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // tpPrintGroups
            // 
            this.tpPrintGroups.Controls.Add(this.tlpPrintGroups);
            this.tpPrintGroups.Location = new System.Drawing.Point(4, 22);
            this.tpPrintGroups.Name = "tpPrintGroups";
            this.tpPrintGroups.Size = new System.Drawing.Size(569, 341);
            this.tpPrintGroups.TabIndex = 3;
            this.tpPrintGroups.Text = "Группы товаров";
            this.tpPrintGroups.UseVisualStyleBackColor = true;
            // 
            // tlpPrintGroups
            // 
            this.tlpPrintGroups.ColumnCount = 1;
            this.tlpPrintGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPrintGroups.Controls.Add(this.chbAllPrintGroups, 0, 0);
            this.tlpPrintGroups.Controls.Add(this.tvGoodsGroups, 0, 1);
            this.tlpPrintGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPrintGroups.Location = new System.Drawing.Point(0, 0);
            this.tlpPrintGroups.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPrintGroups.Name = "tlpPrintGroups";
            this.tlpPrintGroups.RowCount = 2;
            this.tlpPrintGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPrintGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPrintGroups.Size = new System.Drawing.Size(569, 341);
            this.tlpPrintGroups.TabIndex = 44;
            // 
            // chbAllPrintGroups
            // 
            this.chbAllPrintGroups.BackColor = System.Drawing.Color.Transparent;
            this.chbAllPrintGroups.Checked = true;
            this.chbAllPrintGroups.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAllPrintGroups.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chbAllPrintGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbAllPrintGroups.FlatAppearance.BorderSize = 0;
            this.chbAllPrintGroups.Location = new System.Drawing.Point(3, 3);
            this.chbAllPrintGroups.Name = "chbAllPrintGroups";
            this.chbAllPrintGroups.Size = new System.Drawing.Size(563, 19);
            this.chbAllPrintGroups.TabIndex = 43;
            this.chbAllPrintGroups.Text = "Все группы товаров передаются на печать";
            this.ttMain.SetToolTip(this.chbAllPrintGroups, "Все группы товаров передаются на печать");
            this.chbAllPrintGroups.UseVisualStyleBackColor = false;
            this.chbAllPrintGroups.CheckedChanged += new System.EventHandler(this.chbAllPrintGroups_CheckedChanged);
            // 
            // tvGoodsGroups
            // 
            this.tvGoodsGroups.AllowDrop = true;
            this.tvGoodsGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvGoodsGroups.CheckBoxes = true;
            this.tvGoodsGroups.ContextMenuStrip = this.cmsMain;
            this.tvGoodsGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGoodsGroups.Enabled = false;
            this.tvGoodsGroups.FullRowSelect = true;
            this.tvGoodsGroups.HideSelection = false;
            this.tvGoodsGroups.HotTracking = true;
            this.tvGoodsGroups.LabelEdit = true;
            this.tvGoodsGroups.Location = new System.Drawing.Point(3, 28);
            this.tvGoodsGroups.Name = "tvGoodsGroups";
            this.tvGoodsGroups.ShowNodeToolTips = true;
            this.tvGoodsGroups.Size = new System.Drawing.Size(563, 310);
            this.tvGoodsGroups.TabIndex = 1;
            this.tvGoodsGroups.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvGoodsGroups_AfterCheck);
            // 
            // cmsMain
            // 
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCheckedAllGroups,
            this.tsmiNotCheckedAllGroups});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(233, 48);
            // 
            // tsmiCheckedAllGroups
            // 
            this.tsmiCheckedAllGroups.Name = "tsmiCheckedAllGroups";
            this.tsmiCheckedAllGroups.Size = new System.Drawing.Size(232, 22);
            this.tsmiCheckedAllGroups.Text = "Отметить все группы";
            this.tsmiCheckedAllGroups.Click += new System.EventHandler(this.tsmiChecked_Click);
            // 
            // tsmiNotCheckedAllGroups
            // 
            this.tsmiNotCheckedAllGroups.Name = "tsmiNotCheckedAllGroups";
            this.tsmiNotCheckedAllGroups.Size = new System.Drawing.Size(232, 22);
            this.tsmiNotCheckedAllGroups.Text = "Снять отметки со всех групп";
            this.tsmiNotCheckedAllGroups.Click += new System.EventHandler(this.tsmiChecked_Click);
            // 
            // tpOther
            // 
            this.tpOther.Controls.Add(this.tlpOthers);
            this.tpOther.Location = new System.Drawing.Point(4, 22);
            this.tpOther.Name = "tpOther";
            this.tpOther.Padding = new System.Windows.Forms.Padding(3);
            this.tpOther.Size = new System.Drawing.Size(569, 341);
            this.tpOther.TabIndex = 4;
            this.tpOther.Text = "Разное";
            this.tpOther.UseVisualStyleBackColor = true;
            // 
            // tlpOthers
            // 
            this.tlpOthers.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpOthers.ColumnCount = 2;
            this.tlpOthers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48.39857F));
            this.tlpOthers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 51.60143F));
            this.tlpOthers.Controls.Add(this.lblHelpLinkPOS, 1, 1);
            this.tlpOthers.Controls.Add(this.pLinkPOS, 0, 1);
            this.tlpOthers.Controls.Add(this.lblInfoOptions, 1, 0);
            this.tlpOthers.Controls.Add(this.chbElectronicReceipt, 0, 2);
            this.tlpOthers.Controls.Add(this.pUserInfo, 0, 0);
            this.tlpOthers.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpOthers.Location = new System.Drawing.Point(3, 3);
            this.tlpOthers.Name = "tlpOthers";
            this.tlpOthers.RowCount = 3;
            this.tlpOthers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpOthers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tlpOthers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOthers.Size = new System.Drawing.Size(563, 199);
            this.tlpOthers.TabIndex = 63;
            // 
            // lblHelpLinkPOS
            // 
            this.lblHelpLinkPOS.BackColor = System.Drawing.Color.Transparent;
            this.lblHelpLinkPOS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHelpLinkPOS.Location = new System.Drawing.Point(273, 92);
            this.lblHelpLinkPOS.Margin = new System.Windows.Forms.Padding(0);
            this.lblHelpLinkPOS.Name = "lblHelpLinkPOS";
            this.lblHelpLinkPOS.Size = new System.Drawing.Size(289, 52);
            this.lblHelpLinkPOS.TabIndex = 66;
            this.lblHelpLinkPOS.Text = "Позволяет сопоставить ФР с банковским терминалом. Укажите серийный номер настроенного терминала для связи.";
            this.lblHelpLinkPOS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pLinkPOS
            // 
            this.pLinkPOS.Controls.Add(this.tbPosTerminalID);
            this.pLinkPOS.Controls.Add(this.lblTerminalID);
            this.pLinkPOS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pLinkPOS.Location = new System.Drawing.Point(1, 92);
            this.pLinkPOS.Margin = new System.Windows.Forms.Padding(0);
            this.pLinkPOS.Name = "pLinkPOS";
            this.pLinkPOS.Size = new System.Drawing.Size(271, 52);
            this.pLinkPOS.TabIndex = 65;
            // 
            // tbPosTerminalID
            // 
            this.tbPosTerminalID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPosTerminalID.Location = new System.Drawing.Point(3, 22);
            this.tbPosTerminalID.MaxLength = 30;
            this.tbPosTerminalID.Name = "tbPosTerminalID";
            this.tbPosTerminalID.Size = new System.Drawing.Size(259, 21);
            this.tbPosTerminalID.TabIndex = 7;
            // 
            // lblTerminalID
            // 
            this.lblTerminalID.AutoSize = true;
            this.lblTerminalID.Location = new System.Drawing.Point(6, 6);
            this.lblTerminalID.Name = "lblTerminalID";
            this.lblTerminalID.Size = new System.Drawing.Size(114, 13);
            this.lblTerminalID.TabIndex = 8;
            this.lblTerminalID.Text = "ID POS терминала";
            // 
            // lblInfoOptions
            // 
            this.lblInfoOptions.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblInfoOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoOptions.Location = new System.Drawing.Point(273, 1);
            this.lblInfoOptions.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfoOptions.Name = "lblInfoOptions";
            this.lblInfoOptions.Size = new System.Drawing.Size(289, 90);
            this.lblInfoOptions.TabIndex = 7;
            this.lblInfoOptions.Text = "Если данные заполнены, программа не будет получать информацию из карточки пользователя для передачи в ФР, а будет использовать введенные данные.";
            this.lblInfoOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chbElectronicReceipt
            // 
            this.chbElectronicReceipt.BackColor = System.Drawing.Color.Transparent;
            this.chbElectronicReceipt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbElectronicReceipt.Location = new System.Drawing.Point(3, 145);
            this.chbElectronicReceipt.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.chbElectronicReceipt.Name = "chbElectronicReceipt";
            this.chbElectronicReceipt.Size = new System.Drawing.Size(269, 53);
            this.chbElectronicReceipt.TabIndex = 62;
            this.chbElectronicReceipt.Text = "Без печати чека, только электронный чек при наличии email или номера телефона";
            this.chbElectronicReceipt.UseVisualStyleBackColor = false;
            // 
            // pUserInfo
            // 
            this.pUserInfo.BackColor = System.Drawing.Color.AntiqueWhite;
            this.pUserInfo.Controls.Add(this.tbUniqueCode);
            this.pUserInfo.Controls.Add(this.lblUserName);
            this.pUserInfo.Controls.Add(this.lblUserUniqueCode);
            this.pUserInfo.Controls.Add(this.tbUserName);
            this.pUserInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pUserInfo.Location = new System.Drawing.Point(1, 1);
            this.pUserInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pUserInfo.Name = "pUserInfo";
            this.pUserInfo.Size = new System.Drawing.Size(271, 90);
            this.pUserInfo.TabIndex = 7;
            // 
            // tbUniqueCode
            // 
            this.tbUniqueCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbUniqueCode.Location = new System.Drawing.Point(3, 59);
            this.tbUniqueCode.MaxLength = 12;
            this.tbUniqueCode.Name = "tbUniqueCode";
            this.tbUniqueCode.Size = new System.Drawing.Size(259, 21);
            this.tbUniqueCode.TabIndex = 5;
            this.tbUniqueCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUniqueCode_KeyPress);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(3, 3);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(84, 13);
            this.lblUserName.TabIndex = 4;
            this.lblUserName.Text = "ФИО кассира";
            // 
            // lblUserUniqueCode
            // 
            this.lblUserUniqueCode.AutoSize = true;
            this.lblUserUniqueCode.Location = new System.Drawing.Point(3, 43);
            this.lblUserUniqueCode.Name = "lblUserUniqueCode";
            this.lblUserUniqueCode.Size = new System.Drawing.Size(82, 13);
            this.lblUserUniqueCode.TabIndex = 6;
            this.lblUserUniqueCode.Text = "ИНН кассира";
            // 
            // tbUserName
            // 
            this.tbUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbUserName.Location = new System.Drawing.Point(3, 19);
            this.tbUserName.MaxLength = 255;
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(259, 21);
            this.tbUserName.TabIndex = 3;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "GUID";
            this.dataGridViewTextBoxColumn1.HeaderText = "GUID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn2.HeaderText = "Шаблон";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn3.HeaderText = "Шаблон";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // FDevicesEdit_v2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 417);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.pBottomButtons);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FDevicesEdit_v2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Фискальный регистратор";
            this.Load += new System.EventHandler(this.FDevicesEdit_Load);
            this.pBottomButtons.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.pMainInfo.ResumeLayout(false);
            this.pMainInfo.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pConnection.ResumeLayout(false);
            this.pConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeOut)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNotFiscalPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDepartmentPOS)).EndInit();
            this.pInfo.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoDevice)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpReport.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gbMoneyInOut.ResumeLayout(false);
            this.gbMoneyInOut.PerformLayout();
            this.tpTemplate.ResumeLayout(false);
            this.tlpTemplate.ResumeLayout(false);
            this.tlpDesign.ResumeLayout(false);
            this.tlpDesign.PerformLayout();
            this.pListTemplate.ResumeLayout(false);
            this.pListTemplate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplates)).EndInit();
            this.tpPrintGroups.ResumeLayout(false);
            this.tlpPrintGroups.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            this.tpOther.ResumeLayout(false);
            this.tlpOthers.ResumeLayout(false);
            this.pLinkPOS.ResumeLayout(false);
            this.pLinkPOS.PerformLayout();
            this.pUserInfo.ResumeLayout(false);
            this.pUserInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pBottomButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cbTypeDevice;
        private System.Windows.Forms.TextBox tbDisplayName;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.Button btnOpenProperty;
        private System.Windows.Forms.Label lblDeviceNumber;
        private System.Windows.Forms.TabPage tpReport;
        private System.Windows.Forms.Button btnXReport;
        private System.Windows.Forms.Button btnReportZ;
        private System.Windows.Forms.NumericUpDown nudPriority;
        private System.Windows.Forms.Label lblPriority;
        private System.Windows.Forms.Label lblDeviceNumberValue;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbLogin;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.Label lblIPPort;
        private System.Windows.Forms.TextBox tbIPPort;
        private System.Windows.Forms.Label lblTimeOut;
        private System.Windows.Forms.NumericUpDown nudTimeOut;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.ComboBox cbCOMNumber;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label lblCOMNumber;
        private System.Windows.Forms.ComboBox cbPrintType;
        private System.Windows.Forms.Label lblPrintType;
        private System.Windows.Forms.TabPage tpTemplate;
        private System.Windows.Forms.TableLayoutPanel tlpTemplate;
        private System.Windows.Forms.TableLayoutPanel tlpDesign;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox tbHeader;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.TextBox tbDetails;
        private System.Windows.Forms.TextBox tbFooter;
        private System.Windows.Forms.Label lblFooter;
        private System.Windows.Forms.Button btnSaveTemplate;
        private System.Windows.Forms.Panel pListTemplate;
        private System.Windows.Forms.DataGridView dgvTemplates;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGuid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFilePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.CheckBox chbNewTemplate;
        private System.Windows.Forms.PictureBox pbCheck;
        private System.Windows.Forms.TextBox tbNameTemplate;
        private System.Windows.Forms.Label lblNameTemplate;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.ContextMenuStrip cmsTemplate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gbMoneyInOut;
        private System.Windows.Forms.Button btnMoneyOut;
        private System.Windows.Forms.Button btnMoneyIn;
        private System.Windows.Forms.Label lblMoneyInOut;
        private System.Windows.Forms.TabPage tpPrintGroups;
        private System.Windows.Forms.TreeView tvGoodsGroups;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.TextBox tbSerialNumber;
        private System.Windows.Forms.Label lblConnectType;
        private System.Windows.Forms.ComboBox cbConnectType;
        private System.Windows.Forms.TextBox tbSumMoneyInOut;
        private System.Windows.Forms.TableLayoutPanel tlpPrintGroups;
        private System.Windows.Forms.CheckBox chbAllPrintGroups;
        private System.Windows.Forms.Button btnOpenDrawer;
        private System.Windows.Forms.CheckBox chbNotFiscalPrint;
        private System.Windows.Forms.PictureBox pbNotFiscalPrint;
        private System.Windows.Forms.ComboBox cbTaxSystem;
        private System.Windows.Forms.Label lblTaxSystem;
        private System.Windows.Forms.Button btnSpecialTest;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiCheckedAllGroups;
        private System.Windows.Forms.ToolStripMenuItem tsmiNotCheckedAllGroups;
        private System.Windows.Forms.Label lblDepartmentPOS;
        private System.Windows.Forms.NumericUpDown nudDepartmentPOS;
        private System.Windows.Forms.ComboBox cbPrinterName;
        private System.Windows.Forms.TabPage tpOther;
        private System.Windows.Forms.Panel pUserInfo;
        private System.Windows.Forms.Label lblInfoOptions;
        private System.Windows.Forms.TextBox tbUniqueCode;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblUserUniqueCode;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pMainInfo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblConnectionInfo;
        private System.Windows.Forms.Panel pConnection;
        private System.Windows.Forms.PictureBox pbLogoDevice;
        private System.Windows.Forms.LinkLabel lblDownloadLink;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblPortForever;
        private System.Windows.Forms.Panel pInfo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblPrinterName;
        private System.Windows.Forms.CheckBox chbUnloadDriver;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblDeviceID;
        private System.Windows.Forms.TextBox tbDeviceID;
        private System.Windows.Forms.CheckBox chbElectronicReceipt;
        private System.Windows.Forms.TableLayoutPanel tlpOthers;
        private System.Windows.Forms.Label lblHelpLinkPOS;
        private System.Windows.Forms.Panel pLinkPOS;
        private System.Windows.Forms.TextBox tbPosTerminalID;
        private System.Windows.Forms.Label lblTerminalID;
    }
}
