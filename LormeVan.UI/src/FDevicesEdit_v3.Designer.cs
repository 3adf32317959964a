namespace LormeVan.UI
{
    partial class FDevicesEdit_v3
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDevicesEdit_v3));
            this.pBottomButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.khgTemplateDetails = new Krypton.Toolkit.KryptonHeaderGroup();
            this.tbDetails = new System.Windows.Forms.TextBox();
            this.cmsTemplate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tbHeader = new System.Windows.Forms.TextBox();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tlpAdv = new System.Windows.Forms.TableLayoutPanel();
            this.bshgPosOptions = new Krypton.Toolkit.KryptonHeaderGroup();
            this.tbPosTerminalID = new Krypton.Toolkit.KryptonTextBox();
            this.bsaHelpSerialNumberPos = new Krypton.Toolkit.ButtonSpecAny();
            this.lblTerminalID = new System.Windows.Forms.Label();
            this.lblDepartmentPOS = new System.Windows.Forms.Label();
            this.nudDepartmentPOS = new System.Windows.Forms.NumericUpDown();
            this.khgConnection = new Krypton.Toolkit.KryptonHeaderGroup();
            this.bshgTest = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgConnection = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgDownloadDriver = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgIsUnloadDriver = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.cbCodePage = new System.Windows.Forms.ComboBox();
            this.lblCodePage = new System.Windows.Forms.Label();
            this.lblPrinterName = new System.Windows.Forms.Label();
            this.cbPrinterName = new System.Windows.Forms.ComboBox();
            this.pbLogoDevice = new System.Windows.Forms.PictureBox();
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.ktbOrganization = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSelectOrganization = new Krypton.Toolkit.ButtonSpecAny();
            this.bsaClearOrganization = new Krypton.Toolkit.ButtonSpecAny();
            this.lblPrintType = new System.Windows.Forms.Label();
            this.chbElectronicReceipt = new System.Windows.Forms.CheckBox();
            this.chbNotFiscalPrint = new System.Windows.Forms.CheckBox();
            this.cbPrintType = new System.Windows.Forms.ComboBox();
            this.lblTaxSystem = new System.Windows.Forms.Label();
            this.cbTaxSystem = new System.Windows.Forms.ComboBox();
            this.lblOrganization = new System.Windows.Forms.Label();
            this.lblAskPrint = new System.Windows.Forms.Label();
            this.cbAskPrint = new System.Windows.Forms.ComboBox();
            this.chbIsPrintReports = new System.Windows.Forms.CheckBox();
            this.cbTypeDevice = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.tbSerialNumber = new System.Windows.Forms.TextBox();
            this.nudPriority = new System.Windows.Forms.NumericUpDown();
            this.lblPriority = new System.Windows.Forms.Label();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpReport = new System.Windows.Forms.TabPage();
            this.btnXReport = new System.Windows.Forms.Button();
            this.btnOpenDrawer = new System.Windows.Forms.Button();
            this.btnReportZ = new System.Windows.Forms.Button();
            this.gbMoneyInOut = new System.Windows.Forms.GroupBox();
            this.ktbSumMoneyInOut = new Krypton.Toolkit.KryptonTextBox();
            this.bsaMoneyIn = new Krypton.Toolkit.ButtonSpecAny();
            this.bsaMoneyOut = new Krypton.Toolkit.ButtonSpecAny();
            this.tpTemplate = new System.Windows.Forms.TabPage();
            this.tlpTemplate = new System.Windows.Forms.TableLayoutPanel();
            this.khgTemplateRight = new Krypton.Toolkit.KryptonHeaderGroup();
            this.bshgNewTemplate = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgOpenFolder = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgTestTemplate = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgEditTemplate = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgHelp = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.tlpTemplateRight = new System.Windows.Forms.TableLayoutPanel();
            this.lblForReceipt = new System.Windows.Forms.Label();
            this.cbReceiptTemplateType = new System.Windows.Forms.ComboBox();
            this.dgvTemplates = new System.Windows.Forms.DataGridView();
            this.colGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpDesign = new System.Windows.Forms.TableLayoutPanel();
            this.khgTemplateFooter = new Krypton.Toolkit.KryptonHeaderGroup();
            this.tbFooter = new System.Windows.Forms.TextBox();
            this.khgTemplateHeader = new Krypton.Toolkit.KryptonHeaderGroup();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnFont = new System.Windows.Forms.Button();
            this.lblFont = new System.Windows.Forms.Label();
            this.tpPrintGroups = new System.Windows.Forms.TabPage();
            this.tlpPrintGroups = new System.Windows.Forms.TableLayoutPanel();
            this.chbAllPrintGroups = new System.Windows.Forms.CheckBox();
            this.tvGoodsGroups = new System.Windows.Forms.TreeView();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCheckedAllGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNotCheckedAllGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tpOther = new System.Windows.Forms.TabPage();
            this.tlpOthers = new System.Windows.Forms.TableLayoutPanel();
            this.pnlRepSettingsInfo = new System.Windows.Forms.Panel();
            this.lblWidthPaperInfo = new System.Windows.Forms.Label();
            this.pnlRepSettings = new System.Windows.Forms.Panel();
            this.nudRightMargin = new System.Windows.Forms.NumericUpDown();
            this.nudLeftMargin = new System.Windows.Forms.NumericUpDown();
            this.lblRightMargin = new System.Windows.Forms.Label();
            this.lblLeftMargin = new System.Windows.Forms.Label();
            this.lblWidthPaper = new System.Windows.Forms.Label();
            this.cbWidthPaper = new System.Windows.Forms.ComboBox();
            this.chbIsCut = new System.Windows.Forms.CheckBox();
            this.pLinkedDevice = new System.Windows.Forms.Panel();
            this.cbLinkedDevice = new System.Windows.Forms.ComboBox();
            this.lblLinkedDevice = new System.Windows.Forms.Label();
            this.lblInfoOptions = new System.Windows.Forms.Label();
            this.pUserInfo = new System.Windows.Forms.Panel();
            this.tbUniqueCode = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblUserUniqueCode = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.pPayType = new System.Windows.Forms.Panel();
            this.cbPayType = new System.Windows.Forms.ComboBox();
            this.lblPayType = new System.Windows.Forms.Label();
            this.lblInfoPayType = new System.Windows.Forms.Label();
            this.pVersionFFD = new System.Windows.Forms.Panel();
            this.lblHelpVersionFFD = new System.Windows.Forms.Label();
            this.lblVersionFFD = new System.Windows.Forms.Label();
            this.cbVersionFFD = new System.Windows.Forms.ComboBox();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.tlpCommon = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pBottomButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateDetails.Panel)).BeginInit();
            this.khgTemplateDetails.Panel.SuspendLayout();
            this.khgTemplateDetails.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tlpAdv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bshgPosOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bshgPosOptions.Panel)).BeginInit();
            this.bshgPosOptions.Panel.SuspendLayout();
            this.bshgPosOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDepartmentPOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgConnection.Panel)).BeginInit();
            this.khgConnection.Panel.SuspendLayout();
            this.khgConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoDevice)).BeginInit();
            this.tlpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPriority)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tpReport.SuspendLayout();
            this.gbMoneyInOut.SuspendLayout();
            this.tpTemplate.SuspendLayout();
            this.tlpTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateRight.Panel)).BeginInit();
            this.khgTemplateRight.Panel.SuspendLayout();
            this.khgTemplateRight.SuspendLayout();
            this.tlpTemplateRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplates)).BeginInit();
            this.tlpDesign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateFooter.Panel)).BeginInit();
            this.khgTemplateFooter.Panel.SuspendLayout();
            this.khgTemplateFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateHeader.Panel)).BeginInit();
            this.khgTemplateHeader.Panel.SuspendLayout();
            this.khgTemplateHeader.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tpPrintGroups.SuspendLayout();
            this.tlpPrintGroups.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.tpOther.SuspendLayout();
            this.tlpOthers.SuspendLayout();
            this.pnlRepSettingsInfo.SuspendLayout();
            this.pnlRepSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftMargin)).BeginInit();
            this.pLinkedDevice.SuspendLayout();
            this.pUserInfo.SuspendLayout();
            this.pPayType.SuspendLayout();
            this.pVersionFFD.SuspendLayout();
            this.tlpCommon.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = System.Drawing.Color.White;
            this.tlpCommon.SetColumnSpan(this.pBottomButtons, 4);
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottomButtons.Location = new System.Drawing.Point(0, 423);
            this.pBottomButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new System.Drawing.Size(664, 50);
            this.pBottomButtons.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(495, 3);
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
            this.btnSave.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(198, 44);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // khgTemplateDetails
            // 
            this.khgTemplateDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgTemplateDetails.HeaderPositionPrimary = Krypton.Toolkit.VisualOrientation.Left;
            this.khgTemplateDetails.HeaderPositionSecondary = Krypton.Toolkit.VisualOrientation.Left;
            this.khgTemplateDetails.Location = new System.Drawing.Point(0, 135);
            this.khgTemplateDetails.Margin = new System.Windows.Forms.Padding(0);
            this.khgTemplateDetails.Name = "khgTemplateDetails";
            this.khgTemplateDetails.PaletteMode = Krypton.Toolkit.PaletteMode.Office2013DarkMode;
            // 
            // khgTemplateDetails.Panel
            // 
            this.khgTemplateDetails.Panel.Controls.Add(this.tbDetails);
            this.khgTemplateDetails.Size = new System.Drawing.Size(418, 100);
            this.khgTemplateDetails.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgTemplateDetails.StateCommon.HeaderPrimary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.khgTemplateDetails.StateCommon.HeaderSecondary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.khgTemplateDetails.TabIndex = 15;
            this.khgTemplateDetails.ValuesPrimary.Heading = "Детали";
            this.khgTemplateDetails.ValuesPrimary.Image = null;
            this.khgTemplateDetails.ValuesSecondary.Heading = "";
            // 
            // tbDetails
            // 
            this.tbDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDetails.ContextMenuStrip = this.cmsTemplate;
            this.tbDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDetails.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbDetails.Location = new System.Drawing.Point(0, 0);
            this.tbDetails.Margin = new System.Windows.Forms.Padding(0);
            this.tbDetails.Multiline = true;
            this.tbDetails.Name = "tbDetails";
            this.tbDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbDetails.Size = new System.Drawing.Size(395, 98);
            this.tbDetails.TabIndex = 3;
            this.tbDetails.WordWrap = false;
            this.tbDetails.TextChanged += new System.EventHandler(this.tbTemplateLine_TextChanged);
            // 
            // cmsTemplate
            // 
            this.cmsTemplate.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsTemplate.Name = "cmsTemplate";
            this.cmsTemplate.Size = new System.Drawing.Size(61, 4);
            // 
            // tbHeader
            // 
            this.tbHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbHeader.ContextMenuStrip = this.cmsTemplate;
            this.tbHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbHeader.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbHeader.Location = new System.Drawing.Point(0, 0);
            this.tbHeader.Margin = new System.Windows.Forms.Padding(0);
            this.tbHeader.Multiline = true;
            this.tbHeader.Name = "tbHeader";
            this.tbHeader.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbHeader.Size = new System.Drawing.Size(395, 98);
            this.tbHeader.TabIndex = 1;
            this.tbHeader.WordWrap = false;
            this.tbHeader.TextChanged += new System.EventHandler(this.tbTemplateLine_TextChanged);
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGeneral.Controls.Add(this.tlpAdv);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(650, 344);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Основные";
            // 
            // tlpAdv
            // 
            this.tlpAdv.BackColor = System.Drawing.Color.White;
            this.tlpAdv.ColumnCount = 1;
            this.tlpAdv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAdv.Controls.Add(this.bshgPosOptions, 0, 2);
            this.tlpAdv.Controls.Add(this.khgConnection, 0, 0);
            this.tlpAdv.Controls.Add(this.tlpOptions, 0, 1);
            this.tlpAdv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAdv.Location = new System.Drawing.Point(0, 0);
            this.tlpAdv.Name = "tlpAdv";
            this.tlpAdv.RowCount = 3;
            this.tlpAdv.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 136F));
            this.tlpAdv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAdv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAdv.Size = new System.Drawing.Size(650, 344);
            this.tlpAdv.TabIndex = 66;
            // 
            // bshgPosOptions
            // 
            this.bshgPosOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bshgPosOptions.HeaderVisibleSecondary = false;
            this.bshgPosOptions.Location = new System.Drawing.Point(0, 256);
            this.bshgPosOptions.Margin = new System.Windows.Forms.Padding(0);
            this.bshgPosOptions.Name = "bshgPosOptions";
            this.bshgPosOptions.PaletteMode = Krypton.Toolkit.PaletteMode.Office2013LightMode;
            // 
            // bshgPosOptions.Panel
            // 
            this.bshgPosOptions.Panel.Controls.Add(this.tbPosTerminalID);
            this.bshgPosOptions.Panel.Controls.Add(this.lblTerminalID);
            this.bshgPosOptions.Panel.Controls.Add(this.lblDepartmentPOS);
            this.bshgPosOptions.Panel.Controls.Add(this.nudDepartmentPOS);
            this.bshgPosOptions.Size = new System.Drawing.Size(650, 88);
            this.bshgPosOptions.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bshgPosOptions.TabIndex = 65;
            this.bshgPosOptions.ValuesPrimary.Heading = "Связь с POS терминалом";
            this.bshgPosOptions.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("bshgPosOptions.ValuesPrimary.Image")));
            // 
            // tbPosTerminalID
            // 
            this.tbPosTerminalID.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaHelpSerialNumberPos});
            this.tbPosTerminalID.Location = new System.Drawing.Point(110, 19);
            this.tbPosTerminalID.Name = "tbPosTerminalID";
            this.tbPosTerminalID.Size = new System.Drawing.Size(279, 26);
            this.tbPosTerminalID.TabIndex = 67;
            // 
            // bsaHelpSerialNumberPos
            // 
            this.bsaHelpSerialNumberPos.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bsaHelpSerialNumberPos.Text = "?";
            this.bsaHelpSerialNumberPos.UniqueName = "c7009ac8be444853b56e831faa9ed77f";
            this.bsaHelpSerialNumberPos.Click += new System.EventHandler(this.bsaHelpSerialNumberPos_Click);
            // 
            // lblTerminalID
            // 
            this.lblTerminalID.AutoSize = true;
            this.lblTerminalID.BackColor = System.Drawing.Color.Transparent;
            this.lblTerminalID.Location = new System.Drawing.Point(107, 3);
            this.lblTerminalID.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTerminalID.Name = "lblTerminalID";
            this.lblTerminalID.Size = new System.Drawing.Size(106, 13);
            this.lblTerminalID.TabIndex = 8;
            this.lblTerminalID.Text = "Серийный номер";
            // 
            // lblDepartmentPOS
            // 
            this.lblDepartmentPOS.AutoSize = true;
            this.lblDepartmentPOS.BackColor = System.Drawing.Color.Transparent;
            this.lblDepartmentPOS.Location = new System.Drawing.Point(4, 3);
            this.lblDepartmentPOS.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblDepartmentPOS.Name = "lblDepartmentPOS";
            this.lblDepartmentPOS.Size = new System.Drawing.Size(65, 13);
            this.lblDepartmentPOS.TabIndex = 60;
            this.lblDepartmentPOS.Text = "№ отдела";
            this.ttMain.SetToolTip(this.lblDepartmentPOS, "Номер отдела для передачи в банковский терминал");
            // 
            // nudDepartmentPOS
            // 
            this.nudDepartmentPOS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudDepartmentPOS.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nudDepartmentPOS.Location = new System.Drawing.Point(4, 19);
            this.nudDepartmentPOS.Maximum = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.nudDepartmentPOS.Name = "nudDepartmentPOS";
            this.nudDepartmentPOS.Size = new System.Drawing.Size(100, 26);
            this.nudDepartmentPOS.TabIndex = 59;
            this.ttMain.SetToolTip(this.nudDepartmentPOS, "Номер отдела для передачи в банковский терминал");
            // 
            // khgConnection
            // 
            this.khgConnection.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.bshgTest,
            this.bshgConnection,
            this.bshgDownloadDriver,
            this.bshgIsUnloadDriver});
            this.khgConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgConnection.Location = new System.Drawing.Point(0, 0);
            this.khgConnection.Margin = new System.Windows.Forms.Padding(0);
            this.khgConnection.Name = "khgConnection";
            this.khgConnection.PaletteMode = Krypton.Toolkit.PaletteMode.Office2013LightMode;
            // 
            // khgConnection.Panel
            // 
            this.khgConnection.Panel.Controls.Add(this.cbCodePage);
            this.khgConnection.Panel.Controls.Add(this.lblCodePage);
            this.khgConnection.Panel.Controls.Add(this.lblPrinterName);
            this.khgConnection.Panel.Controls.Add(this.cbPrinterName);
            this.khgConnection.Panel.Controls.Add(this.pbLogoDevice);
            this.khgConnection.Size = new System.Drawing.Size(650, 120);
            this.khgConnection.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgConnection.TabIndex = 63;
            this.khgConnection.ValuesPrimary.Heading = "Подключение";
            this.khgConnection.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("khgConnection.ValuesPrimary.Image")));
            this.khgConnection.ValuesSecondary.Heading = "";
            // 
            // bshgTest
            // 
            this.bshgTest.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgTest.Text = "Тест";
            this.bshgTest.UniqueName = "c7acb61240744279a7c9824b63c33eb0";
            this.bshgTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // bshgConnection
            // 
            this.bshgConnection.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgConnection.Text = "Настроить";
            this.bshgConnection.UniqueName = "7c126e4a8ef249fdbcf8dd8c3fc99fe4";
            this.bshgConnection.Click += new System.EventHandler(this.btnOpenProperty_Click);
            // 
            // bshgDownloadDriver
            // 
            this.bshgDownloadDriver.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgDownloadDriver.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgDownloadDriver.Text = "Скачать драйвер";
            this.bshgDownloadDriver.UniqueName = "c38ef7434b604f8ba069f3c28d6b3fee";
            this.bshgDownloadDriver.Click += new System.EventHandler(this.bshgDownloadDriver_Click);
            // 
            // bshgIsUnloadDriver
            // 
            this.bshgIsUnloadDriver.Checked = Krypton.Toolkit.ButtonCheckState.Checked;
            this.bshgIsUnloadDriver.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgIsUnloadDriver.Image = ((System.Drawing.Image)(resources.GetObject("bshgIsUnloadDriver.Image")));
            this.bshgIsUnloadDriver.ImageStates.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bshgIsUnloadDriver.ImageStates.ImageCheckedNormal")));
            this.bshgIsUnloadDriver.ImageStates.ImageCheckedTracking = ((System.Drawing.Image)(resources.GetObject("bshgIsUnloadDriver.ImageStates.ImageCheckedTracking")));
            this.bshgIsUnloadDriver.Text = "Выгружать драйвер";
            this.bshgIsUnloadDriver.UniqueName = "b8c583f8e89d4a7abf60e979512f54ba";
            // 
            // cbCodePage
            // 
            this.cbCodePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCodePage.FormattingEnabled = true;
            this.cbCodePage.Location = new System.Drawing.Point(395, 24);
            this.cbCodePage.Name = "cbCodePage";
            this.cbCodePage.Size = new System.Drawing.Size(249, 21);
            this.cbCodePage.TabIndex = 65;
            this.cbCodePage.Visible = false;
            // 
            // lblCodePage
            // 
            this.lblCodePage.AutoSize = true;
            this.lblCodePage.BackColor = System.Drawing.Color.Transparent;
            this.lblCodePage.Location = new System.Drawing.Point(395, 8);
            this.lblCodePage.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblCodePage.Name = "lblCodePage";
            this.lblCodePage.Size = new System.Drawing.Size(116, 13);
            this.lblCodePage.TabIndex = 66;
            this.lblCodePage.Text = "Кодовая страница";
            this.lblCodePage.Visible = false;
            // 
            // lblPrinterName
            // 
            this.lblPrinterName.AutoSize = true;
            this.lblPrinterName.BackColor = System.Drawing.Color.Transparent;
            this.lblPrinterName.Location = new System.Drawing.Point(159, 8);
            this.lblPrinterName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblPrinterName.Name = "lblPrinterName";
            this.lblPrinterName.Size = new System.Drawing.Size(55, 13);
            this.lblPrinterName.TabIndex = 62;
            this.lblPrinterName.Text = "Принтер";
            this.lblPrinterName.Visible = false;
            // 
            // cbPrinterName
            // 
            this.cbPrinterName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinterName.FormattingEnabled = true;
            this.cbPrinterName.Items.AddRange(new object[] {
            "Принтер не выбран"});
            this.cbPrinterName.Location = new System.Drawing.Point(162, 24);
            this.cbPrinterName.Name = "cbPrinterName";
            this.cbPrinterName.Size = new System.Drawing.Size(227, 21);
            this.cbPrinterName.TabIndex = 61;
            this.cbPrinterName.Visible = false;
            this.cbPrinterName.SelectionChangeCommitted += new System.EventHandler(this.cbPrinterName_SelectionChangeCommitted);
            // 
            // pbLogoDevice
            // 
            this.pbLogoDevice.BackColor = System.Drawing.Color.White;
            this.pbLogoDevice.BackgroundImage = global::LormeVan.UI.Properties.Resources.port_logo;
            this.pbLogoDevice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLogoDevice.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbLogoDevice.Location = new System.Drawing.Point(0, 0);
            this.pbLogoDevice.Name = "pbLogoDevice";
            this.pbLogoDevice.Size = new System.Drawing.Size(156, 54);
            this.pbLogoDevice.TabIndex = 40;
            this.pbLogoDevice.TabStop = false;
            // 
            // tlpOptions
            // 
            this.tlpOptions.ColumnCount = 3;
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 203F));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 186F));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOptions.Controls.Add(this.ktbOrganization, 2, 1);
            this.tlpOptions.Controls.Add(this.lblPrintType, 0, 0);
            this.tlpOptions.Controls.Add(this.chbElectronicReceipt, 0, 4);
            this.tlpOptions.Controls.Add(this.chbNotFiscalPrint, 1, 2);
            this.tlpOptions.Controls.Add(this.cbPrintType, 0, 1);
            this.tlpOptions.Controls.Add(this.lblTaxSystem, 1, 0);
            this.tlpOptions.Controls.Add(this.cbTaxSystem, 1, 1);
            this.tlpOptions.Controls.Add(this.lblOrganization, 2, 0);
            this.tlpOptions.Controls.Add(this.lblAskPrint, 0, 2);
            this.tlpOptions.Controls.Add(this.cbAskPrint, 0, 3);
            this.tlpOptions.Controls.Add(this.chbIsPrintReports, 1, 3);
            this.tlpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOptions.Location = new System.Drawing.Point(0, 120);
            this.tlpOptions.Margin = new System.Windows.Forms.Padding(0);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 6;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOptions.Size = new System.Drawing.Size(650, 136);
            this.tlpOptions.TabIndex = 66;
            // 
            // ktbOrganization
            // 
            this.ktbOrganization.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ktbOrganization.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.ktbOrganization.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaSelectOrganization,
            this.bsaClearOrganization});
            this.ktbOrganization.CueHint.Color1 = System.Drawing.Color.DarkGray;
            this.ktbOrganization.CueHint.CueHintText = "Организация не выбрана";
            this.ktbOrganization.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbOrganization.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbOrganization.Location = new System.Drawing.Point(392, 23);
            this.ktbOrganization.Name = "ktbOrganization";
            this.ktbOrganization.ReadOnly = true;
            this.ktbOrganization.Size = new System.Drawing.Size(255, 24);
            this.ktbOrganization.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbOrganization.TabIndex = 49;
            this.ktbOrganization.WordWrap = false;
            // 
            // bsaSelectOrganization
            // 
            this.bsaSelectOrganization.Text = "...";
            this.bsaSelectOrganization.UniqueName = "a96feb0be3cf40c3bf16912ed2392356";
            this.bsaSelectOrganization.Click += new System.EventHandler(this.bsaSelectOrganization_Click);
            // 
            // bsaClearOrganization
            // 
            this.bsaClearOrganization.Text = "X";
            this.bsaClearOrganization.UniqueName = "14f6b9bb5cc74a30a150ad2698702394";
            this.bsaClearOrganization.Click += new System.EventHandler(this.bsaClearOrganization_Click);
            // 
            // lblPrintType
            // 
            this.lblPrintType.BackColor = System.Drawing.Color.Transparent;
            this.lblPrintType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrintType.Location = new System.Drawing.Point(3, 3);
            this.lblPrintType.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblPrintType.Name = "lblPrintType";
            this.lblPrintType.Size = new System.Drawing.Size(197, 17);
            this.lblPrintType.TabIndex = 47;
            this.lblPrintType.Text = "Тип";
            this.lblPrintType.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // chbElectronicReceipt
            // 
            this.chbElectronicReceipt.BackColor = System.Drawing.Color.Transparent;
            this.tlpOptions.SetColumnSpan(this.chbElectronicReceipt, 3);
            this.chbElectronicReceipt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbElectronicReceipt.Location = new System.Drawing.Point(3, 98);
            this.chbElectronicReceipt.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chbElectronicReceipt.Name = "chbElectronicReceipt";
            this.chbElectronicReceipt.Size = new System.Drawing.Size(644, 22);
            this.chbElectronicReceipt.TabIndex = 62;
            this.chbElectronicReceipt.Text = "Только электронный чек";
            this.ttMain.SetToolTip(this.chbElectronicReceipt, "Без печати чека, только электронный чек при наличии email или номера телефона");
            this.chbElectronicReceipt.UseVisualStyleBackColor = false;
            // 
            // chbNotFiscalPrint
            // 
            this.chbNotFiscalPrint.BackColor = System.Drawing.Color.Transparent;
            this.tlpOptions.SetColumnSpan(this.chbNotFiscalPrint, 2);
            this.chbNotFiscalPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbNotFiscalPrint.Location = new System.Drawing.Point(206, 50);
            this.chbNotFiscalPrint.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chbNotFiscalPrint.Name = "chbNotFiscalPrint";
            this.chbNotFiscalPrint.Size = new System.Drawing.Size(441, 22);
            this.chbNotFiscalPrint.TabIndex = 53;
            this.chbNotFiscalPrint.Text = "Только для нефискальной печати";
            this.chbNotFiscalPrint.UseVisualStyleBackColor = false;
            this.chbNotFiscalPrint.CheckedChanged += new System.EventHandler(this.chbNotFiscalPrint_CheckedChanged);
            // 
            // cbPrintType
            // 
            this.cbPrintType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbPrintType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrintType.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbPrintType.FormattingEnabled = true;
            this.cbPrintType.Location = new System.Drawing.Point(3, 23);
            this.cbPrintType.Name = "cbPrintType";
            this.cbPrintType.Size = new System.Drawing.Size(197, 24);
            this.cbPrintType.TabIndex = 48;
            // 
            // lblTaxSystem
            // 
            this.lblTaxSystem.AutoSize = true;
            this.lblTaxSystem.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxSystem.Location = new System.Drawing.Point(206, 3);
            this.lblTaxSystem.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTaxSystem.Name = "lblTaxSystem";
            this.lblTaxSystem.Size = new System.Drawing.Size(180, 17);
            this.lblTaxSystem.TabIndex = 57;
            this.lblTaxSystem.Text = "СНО";
            this.ttMain.SetToolTip(this.lblTaxSystem, "Система налогооблажения");
            // 
            // cbTaxSystem
            // 
            this.cbTaxSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTaxSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTaxSystem.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbTaxSystem.FormattingEnabled = true;
            this.cbTaxSystem.Location = new System.Drawing.Point(206, 23);
            this.cbTaxSystem.Name = "cbTaxSystem";
            this.cbTaxSystem.Size = new System.Drawing.Size(180, 24);
            this.cbTaxSystem.TabIndex = 58;
            // 
            // lblOrganization
            // 
            this.lblOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrganization.Location = new System.Drawing.Point(392, 0);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(255, 20);
            this.lblOrganization.TabIndex = 65;
            this.lblOrganization.Text = "Организация";
            this.lblOrganization.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAskPrint
            // 
            this.lblAskPrint.AutoSize = true;
            this.lblAskPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAskPrint.Location = new System.Drawing.Point(3, 50);
            this.lblAskPrint.Name = "lblAskPrint";
            this.lblAskPrint.Size = new System.Drawing.Size(197, 22);
            this.lblAskPrint.TabIndex = 66;
            this.lblAskPrint.Text = "Выводить запрос печати чека";
            this.lblAskPrint.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cbAskPrint
            // 
            this.cbAskPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAskPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAskPrint.FormattingEnabled = true;
            this.cbAskPrint.Location = new System.Drawing.Point(3, 75);
            this.cbAskPrint.Name = "cbAskPrint";
            this.cbAskPrint.Size = new System.Drawing.Size(197, 21);
            this.cbAskPrint.TabIndex = 67;
            // 
            // chbIsPrintReports
            // 
            this.chbIsPrintReports.BackColor = System.Drawing.Color.Transparent;
            this.tlpOptions.SetColumnSpan(this.chbIsPrintReports, 2);
            this.chbIsPrintReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbIsPrintReports.Location = new System.Drawing.Point(206, 72);
            this.chbIsPrintReports.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chbIsPrintReports.Name = "chbIsPrintReports";
            this.chbIsPrintReports.Size = new System.Drawing.Size(441, 26);
            this.chbIsPrintReports.TabIndex = 62;
            this.chbIsPrintReports.Text = "Для печати отчётов";
            this.ttMain.SetToolTip(this.chbIsPrintReports, "Устройство будет использоваться для печати отчётов из фронта");
            this.chbIsPrintReports.UseVisualStyleBackColor = false;
            // 
            // cbTypeDevice
            // 
            this.cbTypeDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTypeDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeDevice.FormattingEnabled = true;
            this.cbTypeDevice.Items.AddRange(new object[] {
            "АТОЛ ДТО 8"});
            this.cbTypeDevice.Location = new System.Drawing.Point(3, 23);
            this.cbTypeDevice.Name = "cbTypeDevice";
            this.cbTypeDevice.Size = new System.Drawing.Size(190, 21);
            this.cbTypeDevice.TabIndex = 8;
            this.cbTypeDevice.SelectionChangeCommitted += new System.EventHandler(this.cbTypeDevice_SelectionChangeCommitted);
            // 
            // lblType
            // 
            this.lblType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblType.Location = new System.Drawing.Point(3, 0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(190, 20);
            this.lblType.TabIndex = 37;
            this.lblType.Text = "Фискальный регистратор";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDisplayName.Location = new System.Drawing.Point(199, 23);
            this.tbDisplayName.MaxLength = 255;
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new System.Drawing.Size(190, 21);
            this.tbDisplayName.TabIndex = 2;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayName.Location = new System.Drawing.Point(199, 0);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(190, 20);
            this.lblDisplayName.TabIndex = 2;
            this.lblDisplayName.Text = "Имя устройства";
            this.lblDisplayName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSerialNumber.Location = new System.Drawing.Point(395, 0);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(162, 20);
            this.lblSerialNumber.TabIndex = 50;
            this.lblSerialNumber.Text = "Серийный № ФР/ФН";
            this.lblSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ttMain.SetToolTip(this.lblSerialNumber, "Используется при передаче в УТМ (для ЕГАИС)");
            // 
            // tbSerialNumber
            // 
            this.tbSerialNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSerialNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbSerialNumber.Location = new System.Drawing.Point(395, 23);
            this.tbSerialNumber.MaxLength = 255;
            this.tbSerialNumber.Name = "tbSerialNumber";
            this.tbSerialNumber.Size = new System.Drawing.Size(162, 21);
            this.tbSerialNumber.TabIndex = 49;
            // 
            // nudPriority
            // 
            this.nudPriority.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudPriority.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudPriority.Location = new System.Drawing.Point(563, 23);
            this.nudPriority.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudPriority.Name = "nudPriority";
            this.nudPriority.Size = new System.Drawing.Size(98, 21);
            this.nudPriority.TabIndex = 43;
            // 
            // lblPriority
            // 
            this.lblPriority.AutoSize = true;
            this.lblPriority.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPriority.Location = new System.Drawing.Point(563, 0);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(98, 20);
            this.lblPriority.TabIndex = 42;
            this.lblPriority.Text = "Приоритет";
            this.lblPriority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tcMain
            // 
            this.tlpCommon.SetColumnSpan(this.tcMain, 4);
            this.tcMain.Controls.Add(this.tpGeneral);
            this.tcMain.Controls.Add(this.tpReport);
            this.tcMain.Controls.Add(this.tpTemplate);
            this.tcMain.Controls.Add(this.tpPrintGroups);
            this.tcMain.Controls.Add(this.tpOther);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(3, 50);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(658, 370);
            this.tcMain.TabIndex = 4;
            this.tcMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcMain_Selecting);
            // 
            // tpReport
            // 
            this.tpReport.Controls.Add(this.btnXReport);
            this.tpReport.Controls.Add(this.btnOpenDrawer);
            this.tpReport.Controls.Add(this.btnReportZ);
            this.tpReport.Controls.Add(this.gbMoneyInOut);
            this.tpReport.Location = new System.Drawing.Point(4, 22);
            this.tpReport.Name = "tpReport";
            this.tpReport.Padding = new System.Windows.Forms.Padding(3);
            this.tpReport.Size = new System.Drawing.Size(650, 344);
            this.tpReport.TabIndex = 1;
            this.tpReport.Text = "Управление";
            this.tpReport.UseVisualStyleBackColor = true;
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
            this.btnXReport.Location = new System.Drawing.Point(6, 6);
            this.btnXReport.Name = "btnXReport";
            this.btnXReport.Size = new System.Drawing.Size(104, 64);
            this.btnXReport.TabIndex = 40;
            this.btnXReport.Text = "X отчет";
            this.btnXReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnXReport.UseVisualStyleBackColor = false;
            this.btnXReport.Click += new System.EventHandler(this.btnXReport_Click);
            // 
            // btnOpenDrawer
            // 
            this.btnOpenDrawer.BackColor = System.Drawing.Color.Gray;
            this.btnOpenDrawer.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnOpenDrawer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenDrawer.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOpenDrawer.ForeColor = System.Drawing.Color.White;
            this.btnOpenDrawer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenDrawer.Location = new System.Drawing.Point(225, 6);
            this.btnOpenDrawer.Name = "btnOpenDrawer";
            this.btnOpenDrawer.Size = new System.Drawing.Size(116, 64);
            this.btnOpenDrawer.TabIndex = 44;
            this.btnOpenDrawer.Text = "Открыть ДЯ";
            this.ttMain.SetToolTip(this.btnOpenDrawer, "Открыть денежный ящик");
            this.btnOpenDrawer.UseVisualStyleBackColor = false;
            this.btnOpenDrawer.Click += new System.EventHandler(this.btnOpenDriwer_Click);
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
            this.btnReportZ.Location = new System.Drawing.Point(116, 6);
            this.btnReportZ.Name = "btnReportZ";
            this.btnReportZ.Size = new System.Drawing.Size(103, 64);
            this.btnReportZ.TabIndex = 41;
            this.btnReportZ.Text = "Z отчет";
            this.btnReportZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReportZ.UseVisualStyleBackColor = false;
            this.btnReportZ.Click += new System.EventHandler(this.btnReportZ_Click);
            // 
            // gbMoneyInOut
            // 
            this.gbMoneyInOut.BackColor = System.Drawing.Color.Transparent;
            this.gbMoneyInOut.Controls.Add(this.ktbSumMoneyInOut);
            this.gbMoneyInOut.Location = new System.Drawing.Point(347, 6);
            this.gbMoneyInOut.Name = "gbMoneyInOut";
            this.gbMoneyInOut.Size = new System.Drawing.Size(297, 65);
            this.gbMoneyInOut.TabIndex = 42;
            this.gbMoneyInOut.TabStop = false;
            this.gbMoneyInOut.Text = "Внесение\\выплата";
            // 
            // ktbSumMoneyInOut
            // 
            this.ktbSumMoneyInOut.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaMoneyIn,
            this.bsaMoneyOut});
            this.ktbSumMoneyInOut.CueHint.Color1 = System.Drawing.Color.DarkGray;
            this.ktbSumMoneyInOut.CueHint.CueHintText = "0.00";
            this.ktbSumMoneyInOut.CueHint.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSumMoneyInOut.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbSumMoneyInOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbSumMoneyInOut.Location = new System.Drawing.Point(3, 17);
            this.ktbSumMoneyInOut.Name = "ktbSumMoneyInOut";
            this.ktbSumMoneyInOut.Size = new System.Drawing.Size(291, 38);
            this.ktbSumMoneyInOut.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSumMoneyInOut.TabIndex = 45;
            this.ktbSumMoneyInOut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSumMoneyInOut_KeyPress);
            // 
            // bsaMoneyIn
            // 
            this.bsaMoneyIn.Image = global::LormeVan.UI.Properties.Resources.Plus32;
            this.bsaMoneyIn.Text = "Внесение";
            this.bsaMoneyIn.UniqueName = "5ea6413656b34e50a9f79a0932256548";
            this.bsaMoneyIn.Click += new System.EventHandler(this.btnMoneyIn_Click);
            // 
            // bsaMoneyOut
            // 
            this.bsaMoneyOut.Image = global::LormeVan.UI.Properties.Resources.Minus32;
            this.bsaMoneyOut.Text = "Выплата";
            this.bsaMoneyOut.UniqueName = "453b0785f0bf4a569758316501a35e24";
            this.bsaMoneyOut.Click += new System.EventHandler(this.btnMoneyOut_Click);
            // 
            // tpTemplate
            // 
            this.tpTemplate.Controls.Add(this.tlpTemplate);
            this.tpTemplate.Location = new System.Drawing.Point(4, 22);
            this.tpTemplate.Name = "tpTemplate";
            this.tpTemplate.Padding = new System.Windows.Forms.Padding(3);
            this.tpTemplate.Size = new System.Drawing.Size(650, 344);
            this.tpTemplate.TabIndex = 2;
            this.tpTemplate.Text = "Шаблон";
            this.tpTemplate.UseVisualStyleBackColor = true;
            // 
            // tlpTemplate
            // 
            this.tlpTemplate.ColumnCount = 2;
            this.tlpTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tlpTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpTemplate.Controls.Add(this.khgTemplateRight, 1, 0);
            this.tlpTemplate.Controls.Add(this.tlpDesign, 0, 0);
            this.tlpTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTemplate.Location = new System.Drawing.Point(3, 3);
            this.tlpTemplate.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTemplate.Name = "tlpTemplate";
            this.tlpTemplate.RowCount = 1;
            this.tlpTemplate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemplate.Size = new System.Drawing.Size(644, 338);
            this.tlpTemplate.TabIndex = 0;
            // 
            // khgTemplateRight
            // 
            this.khgTemplateRight.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.bshgNewTemplate,
            this.bshgOpenFolder,
            this.bshgTestTemplate,
            this.bshgEditTemplate,
            this.bshgHelp});
            this.khgTemplateRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgTemplateRight.Location = new System.Drawing.Point(421, 0);
            this.khgTemplateRight.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.khgTemplateRight.Name = "khgTemplateRight";
            this.khgTemplateRight.PaletteMode = Krypton.Toolkit.PaletteMode.Office2013LightMode;
            // 
            // khgTemplateRight.Panel
            // 
            this.khgTemplateRight.Panel.Controls.Add(this.tlpTemplateRight);
            this.khgTemplateRight.Size = new System.Drawing.Size(223, 338);
            this.khgTemplateRight.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgTemplateRight.TabIndex = 48;
            this.khgTemplateRight.ValuesPrimary.Heading = "Шаблоны";
            this.khgTemplateRight.ValuesPrimary.Image = null;
            this.khgTemplateRight.ValuesSecondary.Heading = "";
            // 
            // bshgNewTemplate
            // 
            this.bshgNewTemplate.Image = ((System.Drawing.Image)(resources.GetObject("bshgNewTemplate.Image")));
            this.bshgNewTemplate.UniqueName = "c1fe3c84535e43da8c476baa83448c1f";
            this.bshgNewTemplate.Click += new System.EventHandler(this.btnNewTemplate_Click);
            // 
            // bshgOpenFolder
            // 
            this.bshgOpenFolder.Image = ((System.Drawing.Image)(resources.GetObject("bshgOpenFolder.Image")));
            this.bshgOpenFolder.UniqueName = "c93606fe355243ad8fa787c4fb1cc230";
            this.bshgOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // bshgTestTemplate
            // 
            this.bshgTestTemplate.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgTestTemplate.Image = ((System.Drawing.Image)(resources.GetObject("bshgTestTemplate.Image")));
            this.bshgTestTemplate.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgTestTemplate.Text = "Тест";
            this.bshgTestTemplate.UniqueName = "4e0dd0d6f8864c629a04516c93d0e9ee";
            this.bshgTestTemplate.Click += new System.EventHandler(this.bshgTestTemplate_Click);
            // 
            // bshgEditTemplate
            // 
            this.bshgEditTemplate.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgEditTemplate.Image = global::LormeVan.UI.Properties.Resources.btnSave;
            this.bshgEditTemplate.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgEditTemplate.Text = "Сохранить";
            this.bshgEditTemplate.UniqueName = "adbe6b4dfb504dffaaef350ac932ec1c";
            this.bshgEditTemplate.Click += new System.EventHandler(this.bshgEditTemplate_Click);
            // 
            // bshgHelp
            // 
            this.bshgHelp.Image = global::LormeVan.UI.Properties.Resources.Help32;
            this.bshgHelp.UniqueName = "2b00d5531a234e4abdf8af67dcac818f";
            this.bshgHelp.Visible = false;
            this.bshgHelp.Click += new System.EventHandler(this.bshgHelp_Click);
            // 
            // tlpTemplateRight
            // 
            this.tlpTemplateRight.BackColor = System.Drawing.Color.Transparent;
            this.tlpTemplateRight.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpTemplateRight.ColumnCount = 1;
            this.tlpTemplateRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemplateRight.Controls.Add(this.lblForReceipt, 0, 0);
            this.tlpTemplateRight.Controls.Add(this.cbReceiptTemplateType, 0, 1);
            this.tlpTemplateRight.Controls.Add(this.dgvTemplates, 0, 2);
            this.tlpTemplateRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTemplateRight.Location = new System.Drawing.Point(0, 0);
            this.tlpTemplateRight.Name = "tlpTemplateRight";
            this.tlpTemplateRight.RowCount = 3;
            this.tlpTemplateRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTemplateRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTemplateRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemplateRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTemplateRight.Size = new System.Drawing.Size(221, 266);
            this.tlpTemplateRight.TabIndex = 48;
            // 
            // lblForReceipt
            // 
            this.lblForReceipt.BackColor = System.Drawing.Color.Transparent;
            this.lblForReceipt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblForReceipt.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblForReceipt.Location = new System.Drawing.Point(4, 1);
            this.lblForReceipt.Name = "lblForReceipt";
            this.lblForReceipt.Size = new System.Drawing.Size(213, 20);
            this.lblForReceipt.TabIndex = 45;
            this.lblForReceipt.Text = "Для чека";
            this.lblForReceipt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbReceiptTemplateType
            // 
            this.cbReceiptTemplateType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbReceiptTemplateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReceiptTemplateType.FormattingEnabled = true;
            this.cbReceiptTemplateType.Location = new System.Drawing.Point(4, 25);
            this.cbReceiptTemplateType.Name = "cbReceiptTemplateType";
            this.cbReceiptTemplateType.Size = new System.Drawing.Size(213, 21);
            this.cbReceiptTemplateType.TabIndex = 1;
            this.cbReceiptTemplateType.SelectionChangeCommitted += new System.EventHandler(this.cbReceiptTemplateType_SelectionChangeCommitted);
            // 
            // dgvTemplates
            // 
            this.dgvTemplates.AllowUserToAddRows = false;
            this.dgvTemplates.AllowUserToDeleteRows = false;
            this.dgvTemplates.AllowUserToResizeColumns = false;
            this.dgvTemplates.AllowUserToResizeRows = false;
            this.dgvTemplates.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.dgvTemplates.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTemplates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTemplates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colGuid,
            this.colFilePath,
            this.colName});
            this.dgvTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTemplates.Location = new System.Drawing.Point(1, 50);
            this.dgvTemplates.Margin = new System.Windows.Forms.Padding(0);
            this.dgvTemplates.MultiSelect = false;
            this.dgvTemplates.Name = "dgvTemplates";
            this.dgvTemplates.ReadOnly = true;
            this.dgvTemplates.RowHeadersVisible = false;
            this.dgvTemplates.RowHeadersWidth = 51;
            this.dgvTemplates.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvTemplates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTemplates.Size = new System.Drawing.Size(219, 215);
            this.dgvTemplates.TabIndex = 14;
            this.dgvTemplates.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTemplates_CellClick);
            this.dgvTemplates.VisibleChanged += new System.EventHandler(this.dgvTemplates_VisibleChanged);
            this.dgvTemplates.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTemplates_KeyDown);
            // 
            // colGuid
            // 
            this.colGuid.DataPropertyName = "Guid";
            this.colGuid.HeaderText = "Guid";
            this.colGuid.MinimumWidth = 6;
            this.colGuid.Name = "colGuid";
            this.colGuid.ReadOnly = true;
            this.colGuid.Visible = false;
            this.colGuid.Width = 125;
            // 
            // colFilePath
            // 
            this.colFilePath.DataPropertyName = "FilePath";
            this.colFilePath.HeaderText = "FilePath";
            this.colFilePath.MinimumWidth = 6;
            this.colFilePath.Name = "colFilePath";
            this.colFilePath.ReadOnly = true;
            this.colFilePath.Visible = false;
            this.colFilePath.Width = 125;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Шаблон";
            this.colName.MinimumWidth = 6;
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // tlpDesign
            // 
            this.tlpDesign.ColumnCount = 1;
            this.tlpDesign.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDesign.Controls.Add(this.khgTemplateFooter, 0, 3);
            this.tlpDesign.Controls.Add(this.khgTemplateDetails, 0, 2);
            this.tlpDesign.Controls.Add(this.khgTemplateHeader, 0, 1);
            this.tlpDesign.Controls.Add(this.panel1, 0, 0);
            this.tlpDesign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDesign.Location = new System.Drawing.Point(0, 0);
            this.tlpDesign.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDesign.Name = "tlpDesign";
            this.tlpDesign.RowCount = 4;
            this.tlpDesign.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpDesign.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpDesign.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpDesign.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpDesign.Size = new System.Drawing.Size(418, 338);
            this.tlpDesign.TabIndex = 0;
            // 
            // khgTemplateFooter
            // 
            this.khgTemplateFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgTemplateFooter.HeaderPositionPrimary = Krypton.Toolkit.VisualOrientation.Left;
            this.khgTemplateFooter.HeaderPositionSecondary = Krypton.Toolkit.VisualOrientation.Left;
            this.khgTemplateFooter.Location = new System.Drawing.Point(0, 235);
            this.khgTemplateFooter.Margin = new System.Windows.Forms.Padding(0);
            this.khgTemplateFooter.Name = "khgTemplateFooter";
            this.khgTemplateFooter.PaletteMode = Krypton.Toolkit.PaletteMode.Office2013DarkMode;
            // 
            // khgTemplateFooter.Panel
            // 
            this.khgTemplateFooter.Panel.Controls.Add(this.tbFooter);
            this.khgTemplateFooter.Size = new System.Drawing.Size(418, 103);
            this.khgTemplateFooter.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgTemplateFooter.StateCommon.HeaderPrimary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.khgTemplateFooter.StateCommon.HeaderSecondary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.khgTemplateFooter.TabIndex = 16;
            this.khgTemplateFooter.ValuesPrimary.Heading = "Подвал";
            this.khgTemplateFooter.ValuesPrimary.Image = null;
            this.khgTemplateFooter.ValuesSecondary.Heading = "";
            // 
            // tbFooter
            // 
            this.tbFooter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFooter.ContextMenuStrip = this.cmsTemplate;
            this.tbFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFooter.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbFooter.Location = new System.Drawing.Point(0, 0);
            this.tbFooter.Margin = new System.Windows.Forms.Padding(0);
            this.tbFooter.Multiline = true;
            this.tbFooter.Name = "tbFooter";
            this.tbFooter.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbFooter.Size = new System.Drawing.Size(395, 101);
            this.tbFooter.TabIndex = 4;
            this.tbFooter.WordWrap = false;
            this.tbFooter.TextChanged += new System.EventHandler(this.tbTemplateLine_TextChanged);
            // 
            // khgTemplateHeader
            // 
            this.khgTemplateHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgTemplateHeader.HeaderPositionPrimary = Krypton.Toolkit.VisualOrientation.Left;
            this.khgTemplateHeader.HeaderPositionSecondary = Krypton.Toolkit.VisualOrientation.Left;
            this.khgTemplateHeader.Location = new System.Drawing.Point(0, 35);
            this.khgTemplateHeader.Margin = new System.Windows.Forms.Padding(0);
            this.khgTemplateHeader.Name = "khgTemplateHeader";
            this.khgTemplateHeader.PaletteMode = Krypton.Toolkit.PaletteMode.Office2013DarkMode;
            // 
            // khgTemplateHeader.Panel
            // 
            this.khgTemplateHeader.Panel.Controls.Add(this.tbHeader);
            this.khgTemplateHeader.Size = new System.Drawing.Size(418, 100);
            this.khgTemplateHeader.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgTemplateHeader.StateCommon.HeaderPrimary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.khgTemplateHeader.StateCommon.HeaderSecondary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.khgTemplateHeader.TabIndex = 14;
            this.khgTemplateHeader.ValuesPrimary.Heading = "Заголовок";
            this.khgTemplateHeader.ValuesPrimary.Image = null;
            this.khgTemplateHeader.ValuesSecondary.Heading = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnFont);
            this.panel1.Controls.Add(this.lblFont);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(418, 35);
            this.panel1.TabIndex = 17;
            // 
            // btnFont
            // 
            this.btnFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFont.BackColor = System.Drawing.Color.DarkOrange;
            this.btnFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFont.ForeColor = System.Drawing.Color.White;
            this.btnFont.Location = new System.Drawing.Point(210, 1);
            this.btnFont.Margin = new System.Windows.Forms.Padding(0);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(207, 34);
            this.btnFont.TabIndex = 1;
            this.btnFont.Text = "Нажми меня";
            this.btnFont.UseVisualStyleBackColor = false;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.Location = new System.Drawing.Point(0, 10);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(160, 13);
            this.lblFont.TabIndex = 0;
            this.lblFont.Text = "Основной шрифт шаблона";
            // 
            // tpPrintGroups
            // 
            this.tpPrintGroups.Controls.Add(this.tlpPrintGroups);
            this.tpPrintGroups.Location = new System.Drawing.Point(4, 22);
            this.tpPrintGroups.Name = "tpPrintGroups";
            this.tpPrintGroups.Size = new System.Drawing.Size(650, 344);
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
            this.tlpPrintGroups.Size = new System.Drawing.Size(650, 344);
            this.tlpPrintGroups.TabIndex = 44;
            // 
            // chbAllPrintGroups
            // 
            this.chbAllPrintGroups.BackColor = System.Drawing.Color.Transparent;
            this.chbAllPrintGroups.Checked = true;
            this.chbAllPrintGroups.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAllPrintGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbAllPrintGroups.FlatAppearance.BorderSize = 0;
            this.chbAllPrintGroups.Location = new System.Drawing.Point(3, 3);
            this.chbAllPrintGroups.Name = "chbAllPrintGroups";
            this.chbAllPrintGroups.Size = new System.Drawing.Size(644, 19);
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
            this.tvGoodsGroups.Size = new System.Drawing.Size(644, 313);
            this.tvGoodsGroups.TabIndex = 1;
            this.tvGoodsGroups.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvGoodsGroups_AfterCheck);
            // 
            // cmsMain
            // 
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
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
            this.tpOther.Size = new System.Drawing.Size(650, 344);
            this.tpOther.TabIndex = 4;
            this.tpOther.Text = "Разное";
            this.tpOther.UseVisualStyleBackColor = true;
            // 
            // tlpOthers
            // 
            this.tlpOthers.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpOthers.ColumnCount = 2;
            this.tlpOthers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOthers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOthers.Controls.Add(this.pnlRepSettingsInfo, 1, 3);
            this.tlpOthers.Controls.Add(this.pnlRepSettings, 0, 3);
            this.tlpOthers.Controls.Add(this.chbIsCut, 0, 2);
            this.tlpOthers.Controls.Add(this.pLinkedDevice, 0, 1);
            this.tlpOthers.Controls.Add(this.lblInfoOptions, 1, 0);
            this.tlpOthers.Controls.Add(this.pUserInfo, 0, 0);
            this.tlpOthers.Controls.Add(this.pPayType, 0, 4);
            this.tlpOthers.Controls.Add(this.lblInfoPayType, 1, 4);
            this.tlpOthers.Controls.Add(this.pVersionFFD, 1, 1);
            this.tlpOthers.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpOthers.Location = new System.Drawing.Point(3, 3);
            this.tlpOthers.Name = "tlpOthers";
            this.tlpOthers.RowCount = 5;
            this.tlpOthers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpOthers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tlpOthers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpOthers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tlpOthers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOthers.Size = new System.Drawing.Size(644, 337);
            this.tlpOthers.TabIndex = 63;
            // 
            // pnlRepSettingsInfo
            // 
            this.pnlRepSettingsInfo.BackColor = System.Drawing.Color.AntiqueWhite;
            this.pnlRepSettingsInfo.Controls.Add(this.lblWidthPaperInfo);
            this.pnlRepSettingsInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRepSettingsInfo.Location = new System.Drawing.Point(322, 165);
            this.pnlRepSettingsInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRepSettingsInfo.Name = "pnlRepSettingsInfo";
            this.pnlRepSettingsInfo.Size = new System.Drawing.Size(321, 96);
            this.pnlRepSettingsInfo.TabIndex = 71;
            // 
            // lblWidthPaperInfo
            // 
            this.lblWidthPaperInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWidthPaperInfo.Location = new System.Drawing.Point(0, 0);
            this.lblWidthPaperInfo.Name = "lblWidthPaperInfo";
            this.lblWidthPaperInfo.Size = new System.Drawing.Size(321, 96);
            this.lblWidthPaperInfo.TabIndex = 3;
            this.lblWidthPaperInfo.Text = "Используется для печати отчётов";
            this.lblWidthPaperInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlRepSettings
            // 
            this.pnlRepSettings.BackColor = System.Drawing.Color.AntiqueWhite;
            this.pnlRepSettings.Controls.Add(this.nudRightMargin);
            this.pnlRepSettings.Controls.Add(this.nudLeftMargin);
            this.pnlRepSettings.Controls.Add(this.lblRightMargin);
            this.pnlRepSettings.Controls.Add(this.lblLeftMargin);
            this.pnlRepSettings.Controls.Add(this.lblWidthPaper);
            this.pnlRepSettings.Controls.Add(this.cbWidthPaper);
            this.pnlRepSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRepSettings.Location = new System.Drawing.Point(1, 165);
            this.pnlRepSettings.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRepSettings.Name = "pnlRepSettings";
            this.pnlRepSettings.Size = new System.Drawing.Size(320, 96);
            this.pnlRepSettings.TabIndex = 70;
            // 
            // nudRightMargin
            // 
            this.nudRightMargin.Location = new System.Drawing.Point(179, 67);
            this.nudRightMargin.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudRightMargin.Name = "nudRightMargin";
            this.nudRightMargin.Size = new System.Drawing.Size(120, 21);
            this.nudRightMargin.TabIndex = 5;
            this.nudRightMargin.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // nudLeftMargin
            // 
            this.nudLeftMargin.Location = new System.Drawing.Point(6, 67);
            this.nudLeftMargin.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudLeftMargin.Name = "nudLeftMargin";
            this.nudLeftMargin.Size = new System.Drawing.Size(120, 21);
            this.nudLeftMargin.TabIndex = 4;
            this.nudLeftMargin.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblRightMargin
            // 
            this.lblRightMargin.AutoSize = true;
            this.lblRightMargin.Location = new System.Drawing.Point(176, 48);
            this.lblRightMargin.Name = "lblRightMargin";
            this.lblRightMargin.Size = new System.Drawing.Size(110, 13);
            this.lblRightMargin.TabIndex = 3;
            this.lblRightMargin.Text = "Правое поле (мм)";
            // 
            // lblLeftMargin
            // 
            this.lblLeftMargin.AutoSize = true;
            this.lblLeftMargin.Location = new System.Drawing.Point(3, 48);
            this.lblLeftMargin.Name = "lblLeftMargin";
            this.lblLeftMargin.Size = new System.Drawing.Size(103, 13);
            this.lblLeftMargin.TabIndex = 2;
            this.lblLeftMargin.Text = "Левое поле (мм)";
            // 
            // lblWidthPaper
            // 
            this.lblWidthPaper.AutoSize = true;
            this.lblWidthPaper.Location = new System.Drawing.Point(3, 6);
            this.lblWidthPaper.Name = "lblWidthPaper";
            this.lblWidthPaper.Size = new System.Drawing.Size(92, 13);
            this.lblWidthPaper.TabIndex = 1;
            this.lblWidthPaper.Text = "Ширина ленты";
            // 
            // cbWidthPaper
            // 
            this.cbWidthPaper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWidthPaper.FormattingEnabled = true;
            this.cbWidthPaper.Items.AddRange(new object[] {
            "57",
            "80"});
            this.cbWidthPaper.Location = new System.Drawing.Point(3, 22);
            this.cbWidthPaper.Name = "cbWidthPaper";
            this.cbWidthPaper.Size = new System.Drawing.Size(121, 21);
            this.cbWidthPaper.TabIndex = 0;
            // 
            // chbIsCut
            // 
            this.chbIsCut.BackColor = System.Drawing.Color.White;
            this.tlpOthers.SetColumnSpan(this.chbIsCut, 2);
            this.chbIsCut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbIsCut.Location = new System.Drawing.Point(4, 141);
            this.chbIsCut.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbIsCut.Name = "chbIsCut";
            this.chbIsCut.Size = new System.Drawing.Size(639, 23);
            this.chbIsCut.TabIndex = 64;
            this.chbIsCut.Text = "Отрезка чека для слипов (поддерживается не для всех устройств)";
            this.chbIsCut.UseVisualStyleBackColor = false;
            // 
            // pLinkedDevice
            // 
            this.pLinkedDevice.Controls.Add(this.cbLinkedDevice);
            this.pLinkedDevice.Controls.Add(this.lblLinkedDevice);
            this.pLinkedDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pLinkedDevice.Location = new System.Drawing.Point(1, 92);
            this.pLinkedDevice.Margin = new System.Windows.Forms.Padding(0);
            this.pLinkedDevice.Name = "pLinkedDevice";
            this.pLinkedDevice.Size = new System.Drawing.Size(320, 48);
            this.pLinkedDevice.TabIndex = 66;
            this.pLinkedDevice.Visible = false;
            // 
            // cbLinkedDevice
            // 
            this.cbLinkedDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLinkedDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLinkedDevice.FormattingEnabled = true;
            this.cbLinkedDevice.Location = new System.Drawing.Point(3, 22);
            this.cbLinkedDevice.Name = "cbLinkedDevice";
            this.cbLinkedDevice.Size = new System.Drawing.Size(314, 21);
            this.cbLinkedDevice.TabIndex = 9;
            // 
            // lblLinkedDevice
            // 
            this.lblLinkedDevice.AutoSize = true;
            this.lblLinkedDevice.Location = new System.Drawing.Point(3, 6);
            this.lblLinkedDevice.Name = "lblLinkedDevice";
            this.lblLinkedDevice.Size = new System.Drawing.Size(140, 13);
            this.lblLinkedDevice.TabIndex = 8;
            this.lblLinkedDevice.Text = "Связать с устройством";
            // 
            // lblInfoOptions
            // 
            this.lblInfoOptions.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblInfoOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoOptions.Location = new System.Drawing.Point(322, 1);
            this.lblInfoOptions.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfoOptions.Name = "lblInfoOptions";
            this.lblInfoOptions.Size = new System.Drawing.Size(321, 90);
            this.lblInfoOptions.TabIndex = 7;
            this.lblInfoOptions.Text = "Если данные заполнены, программа не будет получать информацию из карточки пользователя для передачи в ФР, а будет использовать введенные данные.";
            this.lblInfoOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.pUserInfo.Size = new System.Drawing.Size(320, 90);
            this.pUserInfo.TabIndex = 7;
            // 
            // tbUniqueCode
            // 
            this.tbUniqueCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbUniqueCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbUniqueCode.Location = new System.Drawing.Point(3, 59);
            this.tbUniqueCode.MaxLength = 12;
            this.tbUniqueCode.Name = "tbUniqueCode";
            this.tbUniqueCode.Size = new System.Drawing.Size(314, 21);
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
            this.tbUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbUserName.Location = new System.Drawing.Point(3, 19);
            this.tbUserName.MaxLength = 255;
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(314, 21);
            this.tbUserName.TabIndex = 3;
            // 
            // pPayType
            // 
            this.pPayType.BackColor = System.Drawing.Color.AntiqueWhite;
            this.pPayType.Controls.Add(this.cbPayType);
            this.pPayType.Controls.Add(this.lblPayType);
            this.pPayType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPayType.Location = new System.Drawing.Point(1, 262);
            this.pPayType.Margin = new System.Windows.Forms.Padding(0);
            this.pPayType.Name = "pPayType";
            this.pPayType.Size = new System.Drawing.Size(320, 74);
            this.pPayType.TabIndex = 68;
            // 
            // cbPayType
            // 
            this.cbPayType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPayType.FormattingEnabled = true;
            this.cbPayType.Location = new System.Drawing.Point(3, 24);
            this.cbPayType.Name = "cbPayType";
            this.cbPayType.Size = new System.Drawing.Size(314, 21);
            this.cbPayType.TabIndex = 11;
            // 
            // lblPayType
            // 
            this.lblPayType.AutoSize = true;
            this.lblPayType.Location = new System.Drawing.Point(3, 8);
            this.lblPayType.Name = "lblPayType";
            this.lblPayType.Size = new System.Drawing.Size(74, 13);
            this.lblPayType.TabIndex = 10;
            this.lblPayType.Text = "Тип оплаты";
            // 
            // lblInfoPayType
            // 
            this.lblInfoPayType.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblInfoPayType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoPayType.Location = new System.Drawing.Point(322, 262);
            this.lblInfoPayType.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfoPayType.Name = "lblInfoPayType";
            this.lblInfoPayType.Size = new System.Drawing.Size(321, 74);
            this.lblInfoPayType.TabIndex = 69;
            this.lblInfoPayType.Text = "Для распределения по типу оплаты. \r\nИмеются ограничения:\r\n- Только для одной СНО.\r\n" +
    "- Без распределения по группам.\r\n- Без комбо оплаты.";
            this.lblInfoPayType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pVersionFFD
            // 
            this.pVersionFFD.BackColor = System.Drawing.Color.AntiqueWhite;
            this.pVersionFFD.Controls.Add(this.lblHelpVersionFFD);
            this.pVersionFFD.Controls.Add(this.lblVersionFFD);
            this.pVersionFFD.Controls.Add(this.cbVersionFFD);
            this.pVersionFFD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pVersionFFD.Location = new System.Drawing.Point(322, 92);
            this.pVersionFFD.Margin = new System.Windows.Forms.Padding(0);
            this.pVersionFFD.Name = "pVersionFFD";
            this.pVersionFFD.Size = new System.Drawing.Size(321, 48);
            this.pVersionFFD.TabIndex = 67;
            // 
            // lblHelpVersionFFD
            // 
            this.lblHelpVersionFFD.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblHelpVersionFFD.Location = new System.Drawing.Point(171, 0);
            this.lblHelpVersionFFD.Name = "lblHelpVersionFFD";
            this.lblHelpVersionFFD.Size = new System.Drawing.Size(150, 48);
            this.lblHelpVersionFFD.TabIndex = 2;
            this.lblHelpVersionFFD.Text = "Только для ФР ВикиПринт";
            this.lblHelpVersionFFD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVersionFFD
            // 
            this.lblVersionFFD.AutoSize = true;
            this.lblVersionFFD.Location = new System.Drawing.Point(3, 6);
            this.lblVersionFFD.Name = "lblVersionFFD";
            this.lblVersionFFD.Size = new System.Drawing.Size(79, 13);
            this.lblVersionFFD.TabIndex = 1;
            this.lblVersionFFD.Text = "Версия ФФД";
            // 
            // cbVersionFFD
            // 
            this.cbVersionFFD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVersionFFD.FormattingEnabled = true;
            this.cbVersionFFD.Items.AddRange(new object[] {
            "1.05",
            "1.2"});
            this.cbVersionFFD.Location = new System.Drawing.Point(3, 22);
            this.cbVersionFFD.Name = "cbVersionFFD";
            this.cbVersionFFD.Size = new System.Drawing.Size(121, 21);
            this.cbVersionFFD.TabIndex = 0;
            // 
            // tlpCommon
            // 
            this.tlpCommon.ColumnCount = 4;
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tlpCommon.Controls.Add(this.tbSerialNumber, 2, 1);
            this.tlpCommon.Controls.Add(this.lblSerialNumber, 2, 0);
            this.tlpCommon.Controls.Add(this.tbDisplayName, 1, 1);
            this.tlpCommon.Controls.Add(this.nudPriority, 3, 1);
            this.tlpCommon.Controls.Add(this.cbTypeDevice, 0, 1);
            this.tlpCommon.Controls.Add(this.lblDisplayName, 1, 0);
            this.tlpCommon.Controls.Add(this.lblPriority, 3, 0);
            this.tlpCommon.Controls.Add(this.pBottomButtons, 0, 3);
            this.tlpCommon.Controls.Add(this.lblType, 0, 0);
            this.tlpCommon.Controls.Add(this.tcMain, 0, 2);
            this.tlpCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCommon.Location = new System.Drawing.Point(0, 0);
            this.tlpCommon.Name = "tlpCommon";
            this.tlpCommon.RowCount = 4;
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpCommon.Size = new System.Drawing.Size(664, 473);
            this.tlpCommon.TabIndex = 12;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Guid";
            this.dataGridViewTextBoxColumn1.HeaderText = "Guid";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "FilePath";
            this.dataGridViewTextBoxColumn2.HeaderText = "FilePath";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Visible = false;
            this.dataGridViewTextBoxColumn2.Width = 125;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn3.HeaderText = "Шаблон";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // FDevicesEdit_v3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(664, 473);
            this.Controls.Add(this.tlpCommon);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FDevicesEdit_v3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Фискальный регистратор";
            this.Load += new System.EventHandler(this.FDevicesEdit_Load);
            this.pBottomButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateDetails.Panel)).EndInit();
            this.khgTemplateDetails.Panel.ResumeLayout(false);
            this.khgTemplateDetails.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateDetails)).EndInit();
            this.khgTemplateDetails.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tlpAdv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bshgPosOptions.Panel)).EndInit();
            this.bshgPosOptions.Panel.ResumeLayout(false);
            this.bshgPosOptions.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bshgPosOptions)).EndInit();
            this.bshgPosOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudDepartmentPOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgConnection.Panel)).EndInit();
            this.khgConnection.Panel.ResumeLayout(false);
            this.khgConnection.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgConnection)).EndInit();
            this.khgConnection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoDevice)).EndInit();
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPriority)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpReport.ResumeLayout(false);
            this.gbMoneyInOut.ResumeLayout(false);
            this.gbMoneyInOut.PerformLayout();
            this.tpTemplate.ResumeLayout(false);
            this.tlpTemplate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateRight.Panel)).EndInit();
            this.khgTemplateRight.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateRight)).EndInit();
            this.khgTemplateRight.ResumeLayout(false);
            this.tlpTemplateRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTemplates)).EndInit();
            this.tlpDesign.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateFooter.Panel)).EndInit();
            this.khgTemplateFooter.Panel.ResumeLayout(false);
            this.khgTemplateFooter.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateFooter)).EndInit();
            this.khgTemplateFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateHeader.Panel)).EndInit();
            this.khgTemplateHeader.Panel.ResumeLayout(false);
            this.khgTemplateHeader.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgTemplateHeader)).EndInit();
            this.khgTemplateHeader.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tpPrintGroups.ResumeLayout(false);
            this.tlpPrintGroups.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            this.tpOther.ResumeLayout(false);
            this.tlpOthers.ResumeLayout(false);
            this.pnlRepSettingsInfo.ResumeLayout(false);
            this.pnlRepSettings.ResumeLayout(false);
            this.pnlRepSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftMargin)).EndInit();
            this.pLinkedDevice.ResumeLayout(false);
            this.pLinkedDevice.PerformLayout();
            this.pUserInfo.ResumeLayout(false);
            this.pUserInfo.PerformLayout();
            this.pPayType.ResumeLayout(false);
            this.pPayType.PerformLayout();
            this.pVersionFFD.ResumeLayout(false);
            this.pVersionFFD.PerformLayout();
            this.tlpCommon.ResumeLayout(false);
            this.tlpCommon.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
