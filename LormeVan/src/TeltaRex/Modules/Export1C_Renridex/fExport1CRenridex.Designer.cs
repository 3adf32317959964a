namespace LormeVan.TeltaRex.Modules.Export1C_Renridex
{
	partial class fExport1CRenridex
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fExport1CRenridex));
			this.btnStartExport = new System.Windows.Forms.Button();
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.pTop = new System.Windows.Forms.Panel();
			this.labelProductName = new System.Windows.Forms.Label();
			this.pBottom = new System.Windows.Forms.Panel();
			this.btnStartImport = new System.Windows.Forms.Button();
			this.tcMain = new System.Windows.Forms.TabControl();
			this.tpMain = new System.Windows.Forms.TabPage();
			this.pMain = new System.Windows.Forms.Panel();
			this.tbDocNumbers = new System.Windows.Forms.TextBox();
			this.lblDocNumbers = new System.Windows.Forms.Label();
			this.lblPeriodDate = new System.Windows.Forms.Label();
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.dtpEnd = new System.Windows.Forms.DateTimePicker();
			this.btnPartnersGroups = new System.Windows.Forms.Button();
			this.tbPartnersGroups = new System.Windows.Forms.TextBox();
			this.lblPartnersGroups = new System.Windows.Forms.Label();
			this.tpSettings = new System.Windows.Forms.TabPage();
			this.pSettings = new System.Windows.Forms.Panel();
			this.gbImport = new System.Windows.Forms.GroupBox();
			this.chbIsUpdateGood = new System.Windows.Forms.CheckBox();
			this.lblSettImport = new System.Windows.Forms.Label();
			this.cbSettImport = new System.Windows.Forms.ComboBox();
			this.lblPathIn = new System.Windows.Forms.Label();
			this.btnPathIn = new System.Windows.Forms.Button();
			this.tbPathIn = new System.Windows.Forms.TextBox();
			this.gbExport = new System.Windows.Forms.GroupBox();
			this.lblPathOut = new System.Windows.Forms.Label();
			this.tbPathNotFiscal = new System.Windows.Forms.TextBox();
			this.btnPathNotFiscal = new System.Windows.Forms.Button();
			this.tbPathOut = new System.Windows.Forms.TextBox();
			this.chbNotFiscal = new System.Windows.Forms.CheckBox();
			this.btnPathOut = new System.Windows.Forms.Button();
			this.lblOperType = new System.Windows.Forms.Label();
			this.gbData = new System.Windows.Forms.GroupBox();
			this.chbPartners = new System.Windows.Forms.CheckBox();
			this.chbPayments = new System.Windows.Forms.CheckBox();
			this.chbOperations = new System.Windows.Forms.CheckBox();
			this.chbGoods = new System.Windows.Forms.CheckBox();
			this.btnObjects = new System.Windows.Forms.Button();
			this.btnOperType = new System.Windows.Forms.Button();
			this.tbObjects = new System.Windows.Forms.TextBox();
			this.tbOperType = new System.Windows.Forms.TextBox();
			this.lblObjects = new System.Windows.Forms.Label();
			this.fbdOpenDirectory = new System.Windows.Forms.FolderBrowserDialog();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsslInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.tlpMain.SuspendLayout();
			this.pTop.SuspendLayout();
			this.pBottom.SuspendLayout();
			this.tcMain.SuspendLayout();
			this.tpMain.SuspendLayout();
			this.pMain.SuspendLayout();
			this.tpSettings.SuspendLayout();
			this.pSettings.SuspendLayout();
			this.gbImport.SuspendLayout();
			this.gbExport.SuspendLayout();
			this.gbData.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnStartExport
			// 
			this.btnStartExport.BackColor = System.Drawing.Color.DarkOrange;
			this.btnStartExport.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnStartExport.FlatAppearance.BorderSize = 0;
			this.btnStartExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnStartExport.Font = new System.Drawing.Font("Verdana", 9.75F);
			this.btnStartExport.ForeColor = System.Drawing.Color.White;
			this.btnStartExport.Location = new System.Drawing.Point(0, 0);
			this.btnStartExport.Margin = new System.Windows.Forms.Padding(4);
			this.btnStartExport.Name = "btnStartExport";
			this.btnStartExport.Size = new System.Drawing.Size(222, 62);
			this.btnStartExport.TabIndex = 0;
			this.btnStartExport.Text = "Выгрузить";
			this.btnStartExport.UseVisualStyleBackColor = false;
			this.btnStartExport.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 1;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.Controls.Add(this.pTop, 0, 0);
			this.tlpMain.Controls.Add(this.pBottom, 0, 2);
			this.tlpMain.Controls.Add(this.tcMain, 0, 1);
			this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 0);
			this.tlpMain.Margin = new System.Windows.Forms.Padding(4);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 3;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpMain.Size = new System.Drawing.Size(496, 648);
			this.tlpMain.TabIndex = 15;
			// 
			// pTop
			// 
			this.pTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.pTop.Controls.Add(this.labelProductName);
			this.pTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pTop.Location = new System.Drawing.Point(0, 0);
			this.pTop.Margin = new System.Windows.Forms.Padding(0);
			this.pTop.Name = "pTop";
			this.pTop.Size = new System.Drawing.Size(496, 62);
			this.pTop.TabIndex = 30;
			// 
			// labelProductName
			// 
			this.labelProductName.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelProductName.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelProductName.ForeColor = System.Drawing.Color.White;
			this.labelProductName.Location = new System.Drawing.Point(0, 0);
			this.labelProductName.Margin = new System.Windows.Forms.Padding(0);
			this.labelProductName.Name = "labelProductName";
			this.labelProductName.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
			this.labelProductName.Size = new System.Drawing.Size(496, 58);
			this.labelProductName.TabIndex = 26;
			this.labelProductName.Text = "Экспорт в 1С";
			this.labelProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pBottom
			// 
			this.pBottom.BackColor = System.Drawing.Color.White;
			this.pBottom.Controls.Add(this.btnStartImport);
			this.pBottom.Controls.Add(this.btnStartExport);
			this.pBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pBottom.Location = new System.Drawing.Point(0, 586);
			this.pBottom.Margin = new System.Windows.Forms.Padding(0);
			this.pBottom.Name = "pBottom";
			this.pBottom.Size = new System.Drawing.Size(496, 62);
			this.pBottom.TabIndex = 13;
			// 
			// btnStartImport
			// 
			this.btnStartImport.BackColor = System.Drawing.Color.LimeGreen;
			this.btnStartImport.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnStartImport.FlatAppearance.BorderSize = 0;
			this.btnStartImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnStartImport.Font = new System.Drawing.Font("Verdana", 9.75F);
			this.btnStartImport.ForeColor = System.Drawing.Color.White;
			this.btnStartImport.Location = new System.Drawing.Point(272, 0);
			this.btnStartImport.Margin = new System.Windows.Forms.Padding(4);
			this.btnStartImport.Name = "btnStartImport";
			this.btnStartImport.Size = new System.Drawing.Size(224, 62);
			this.btnStartImport.TabIndex = 1;
			this.btnStartImport.Text = "Загрузить";
			this.btnStartImport.UseVisualStyleBackColor = false;
			this.btnStartImport.Click += new System.EventHandler(this.btnStartImport_Click);
			// 
			// tcMain
			// 
			this.tcMain.Controls.Add(this.tpMain);
			this.tcMain.Controls.Add(this.tpSettings);
			this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcMain.Location = new System.Drawing.Point(3, 65);
			this.tcMain.Name = "tcMain";
			this.tcMain.SelectedIndex = 0;
			this.tcMain.Size = new System.Drawing.Size(490, 518);
			this.tcMain.TabIndex = 31;
			// 
			// tpMain
			// 
			this.tpMain.Controls.Add(this.pMain);
			this.tpMain.Location = new System.Drawing.Point(4, 25);
			this.tpMain.Name = "tpMain";
			this.tpMain.Padding = new System.Windows.Forms.Padding(3);
			this.tpMain.Size = new System.Drawing.Size(482, 489);
			this.tpMain.TabIndex = 0;
			this.tpMain.Text = "Выгрузка";
			this.tpMain.UseVisualStyleBackColor = true;
			// 
			// pMain
			// 
			this.pMain.Controls.Add(this.tbDocNumbers);
			this.pMain.Controls.Add(this.lblDocNumbers);
			this.pMain.Controls.Add(this.lblPeriodDate);
			this.pMain.Controls.Add(this.dtpStart);
			this.pMain.Controls.Add(this.dtpEnd);
			this.pMain.Controls.Add(this.btnPartnersGroups);
			this.pMain.Controls.Add(this.tbPartnersGroups);
			this.pMain.Controls.Add(this.lblPartnersGroups);
			this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pMain.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.pMain.Location = new System.Drawing.Point(3, 3);
			this.pMain.Margin = new System.Windows.Forms.Padding(0);
			this.pMain.Name = "pMain";
			this.pMain.Size = new System.Drawing.Size(476, 483);
			this.pMain.TabIndex = 16;
			// 
			// tbDocNumbers
			// 
			this.tbDocNumbers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbDocNumbers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tbDocNumbers.Location = new System.Drawing.Point(7, 135);
			this.tbDocNumbers.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbDocNumbers.Name = "tbDocNumbers";
			this.tbDocNumbers.Size = new System.Drawing.Size(417, 24);
			this.tbDocNumbers.TabIndex = 11;
			// 
			// lblDocNumbers
			// 
			this.lblDocNumbers.AutoSize = true;
			this.lblDocNumbers.Location = new System.Drawing.Point(3, 117);
			this.lblDocNumbers.Name = "lblDocNumbers";
			this.lblDocNumbers.Size = new System.Drawing.Size(158, 17);
			this.lblDocNumbers.TabIndex = 12;
			this.lblDocNumbers.Text = "Номера документов:";
			// 
			// lblPeriodDate
			// 
			this.lblPeriodDate.AutoSize = true;
			this.lblPeriodDate.Location = new System.Drawing.Point(3, 11);
			this.lblPeriodDate.Name = "lblPeriodDate";
			this.lblPeriodDate.Size = new System.Drawing.Size(62, 17);
			this.lblPeriodDate.TabIndex = 3;
			this.lblPeriodDate.Text = "Период";
			// 
			// dtpStart
			// 
			this.dtpStart.Location = new System.Drawing.Point(7, 30);
			this.dtpStart.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Size = new System.Drawing.Size(205, 24);
			this.dtpStart.TabIndex = 1;
			// 
			// dtpEnd
			// 
			this.dtpEnd.Location = new System.Drawing.Point(219, 30);
			this.dtpEnd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Size = new System.Drawing.Size(205, 24);
			this.dtpEnd.TabIndex = 2;
			// 
			// btnPartnersGroups
			// 
			this.btnPartnersGroups.BackColor = System.Drawing.Color.Silver;
			this.btnPartnersGroups.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnPartnersGroups.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPartnersGroups.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnPartnersGroups.ForeColor = System.Drawing.Color.White;
			this.btnPartnersGroups.Location = new System.Drawing.Point(380, 84);
			this.btnPartnersGroups.Margin = new System.Windows.Forms.Padding(4);
			this.btnPartnersGroups.Name = "btnPartnersGroups";
			this.btnPartnersGroups.Size = new System.Drawing.Size(44, 26);
			this.btnPartnersGroups.TabIndex = 10;
			this.btnPartnersGroups.Text = "...";
			this.btnPartnersGroups.UseVisualStyleBackColor = false;
			this.btnPartnersGroups.Click += new System.EventHandler(this.btnPartnersGroups_Click);
			// 
			// tbPartnersGroups
			// 
			this.tbPartnersGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPartnersGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tbPartnersGroups.Location = new System.Drawing.Point(6, 84);
			this.tbPartnersGroups.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbPartnersGroups.Name = "tbPartnersGroups";
			this.tbPartnersGroups.ReadOnly = true;
			this.tbPartnersGroups.Size = new System.Drawing.Size(375, 24);
			this.tbPartnersGroups.TabIndex = 8;
			// 
			// lblPartnersGroups
			// 
			this.lblPartnersGroups.AutoSize = true;
			this.lblPartnersGroups.Location = new System.Drawing.Point(2, 66);
			this.lblPartnersGroups.Name = "lblPartnersGroups";
			this.lblPartnersGroups.Size = new System.Drawing.Size(85, 17);
			this.lblPartnersGroups.TabIndex = 9;
			this.lblPartnersGroups.Text = "Партнеры:";
			// 
			// tpSettings
			// 
			this.tpSettings.Controls.Add(this.pSettings);
			this.tpSettings.Location = new System.Drawing.Point(4, 25);
			this.tpSettings.Name = "tpSettings";
			this.tpSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tpSettings.Size = new System.Drawing.Size(482, 489);
			this.tpSettings.TabIndex = 1;
			this.tpSettings.Text = "Настройки";
			this.tpSettings.UseVisualStyleBackColor = true;
			// 
			// pSettings
			// 
			this.pSettings.Controls.Add(this.gbImport);
			this.pSettings.Controls.Add(this.gbExport);
			this.pSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pSettings.Location = new System.Drawing.Point(3, 3);
			this.pSettings.Name = "pSettings";
			this.pSettings.Size = new System.Drawing.Size(476, 483);
			this.pSettings.TabIndex = 0;
			// 
			// gbImport
			// 
			this.gbImport.Controls.Add(this.chbIsUpdateGood);
			this.gbImport.Controls.Add(this.lblSettImport);
			this.gbImport.Controls.Add(this.cbSettImport);
			this.gbImport.Controls.Add(this.lblPathIn);
			this.gbImport.Controls.Add(this.btnPathIn);
			this.gbImport.Controls.Add(this.tbPathIn);
			this.gbImport.ForeColor = System.Drawing.Color.Blue;
			this.gbImport.Location = new System.Drawing.Point(12, 323);
			this.gbImport.Name = "gbImport";
			this.gbImport.Size = new System.Drawing.Size(456, 128);
			this.gbImport.TabIndex = 29;
			this.gbImport.TabStop = false;
			this.gbImport.Text = "Загрузка данных";
			// 
			// chbIsUpdateGood
			// 
			this.chbIsUpdateGood.AutoSize = true;
			this.chbIsUpdateGood.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chbIsUpdateGood.Location = new System.Drawing.Point(206, 90);
			this.chbIsUpdateGood.Name = "chbIsUpdateGood";
			this.chbIsUpdateGood.Size = new System.Drawing.Size(249, 20);
			this.chbIsUpdateGood.TabIndex = 16;
			this.chbIsUpdateGood.Text = "Не обновлять данные по товарам";
			this.chbIsUpdateGood.UseVisualStyleBackColor = true;
			this.chbIsUpdateGood.CheckedChanged += new System.EventHandler(this.chbIsUpdateGood_CheckedChanged);
			// 
			// lblSettImport
			// 
			this.lblSettImport.AutoSize = true;
			this.lblSettImport.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblSettImport.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblSettImport.Location = new System.Drawing.Point(8, 70);
			this.lblSettImport.Name = "lblSettImport";
			this.lblSettImport.Size = new System.Drawing.Size(149, 17);
			this.lblSettImport.TabIndex = 15;
			this.lblSettImport.Text = "Сравнение товаров";
			// 
			// cbSettImport
			// 
			this.cbSettImport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSettImport.FormattingEnabled = true;
			this.cbSettImport.Items.AddRange(new object[] {
			"Код",
			"Штрихкод",
			"Код+штрихкод"});
			this.cbSettImport.Location = new System.Drawing.Point(10, 90);
			this.cbSettImport.Name = "cbSettImport";
			this.cbSettImport.Size = new System.Drawing.Size(190, 24);
			this.cbSettImport.TabIndex = 14;
			// 
			// lblPathIn
			// 
			this.lblPathIn.AutoSize = true;
			this.lblPathIn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblPathIn.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPathIn.Location = new System.Drawing.Point(6, 18);
			this.lblPathIn.Name = "lblPathIn";
			this.lblPathIn.Size = new System.Drawing.Size(188, 17);
			this.lblPathIn.TabIndex = 12;
			this.lblPathIn.Text = "Папка входящих файлов";
			// 
			// btnPathIn
			// 
			this.btnPathIn.BackColor = System.Drawing.Color.Silver;
			this.btnPathIn.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnPathIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPathIn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnPathIn.ForeColor = System.Drawing.Color.Black;
			this.btnPathIn.Location = new System.Drawing.Point(384, 36);
			this.btnPathIn.Margin = new System.Windows.Forms.Padding(4);
			this.btnPathIn.Name = "btnPathIn";
			this.btnPathIn.Size = new System.Drawing.Size(44, 26);
			this.btnPathIn.TabIndex = 13;
			this.btnPathIn.Text = "...";
			this.btnPathIn.UseVisualStyleBackColor = false;
			this.btnPathIn.Click += new System.EventHandler(this.btnPathIn_Click);
			// 
			// tbPathIn
			// 
			this.tbPathIn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPathIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tbPathIn.Location = new System.Drawing.Point(10, 36);
			this.tbPathIn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbPathIn.Name = "tbPathIn";
			this.tbPathIn.ReadOnly = true;
			this.tbPathIn.Size = new System.Drawing.Size(375, 24);
			this.tbPathIn.TabIndex = 11;
			// 
			// gbExport
			// 
			this.gbExport.Controls.Add(this.lblPathOut);
			this.gbExport.Controls.Add(this.tbPathNotFiscal);
			this.gbExport.Controls.Add(this.btnPathNotFiscal);
			this.gbExport.Controls.Add(this.tbPathOut);
			this.gbExport.Controls.Add(this.chbNotFiscal);
			this.gbExport.Controls.Add(this.btnPathOut);
			this.gbExport.Controls.Add(this.lblOperType);
			this.gbExport.Controls.Add(this.gbData);
			this.gbExport.Controls.Add(this.btnObjects);
			this.gbExport.Controls.Add(this.btnOperType);
			this.gbExport.Controls.Add(this.tbObjects);
			this.gbExport.Controls.Add(this.tbOperType);
			this.gbExport.Controls.Add(this.lblObjects);
			this.gbExport.ForeColor = System.Drawing.Color.Blue;
			this.gbExport.Location = new System.Drawing.Point(12, 4);
			this.gbExport.Name = "gbExport";
			this.gbExport.Size = new System.Drawing.Size(456, 313);
			this.gbExport.TabIndex = 28;
			this.gbExport.TabStop = false;
			this.gbExport.Text = "Выгрузка данных";
			// 
			// lblPathOut
			// 
			this.lblPathOut.AutoSize = true;
			this.lblPathOut.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPathOut.Location = new System.Drawing.Point(6, 18);
			this.lblPathOut.Name = "lblPathOut";
			this.lblPathOut.Size = new System.Drawing.Size(193, 16);
			this.lblPathOut.TabIndex = 15;
			this.lblPathOut.Text = "Папка выгружаемых файлов";
			// 
			// tbPathNotFiscal
			// 
			this.tbPathNotFiscal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPathNotFiscal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tbPathNotFiscal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbPathNotFiscal.Location = new System.Drawing.Point(9, 274);
			this.tbPathNotFiscal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbPathNotFiscal.Name = "tbPathNotFiscal";
			this.tbPathNotFiscal.ReadOnly = true;
			this.tbPathNotFiscal.Size = new System.Drawing.Size(375, 24);
			this.tbPathNotFiscal.TabIndex = 25;
			// 
			// btnPathNotFiscal
			// 
			this.btnPathNotFiscal.BackColor = System.Drawing.Color.Silver;
			this.btnPathNotFiscal.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnPathNotFiscal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPathNotFiscal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnPathNotFiscal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnPathNotFiscal.Location = new System.Drawing.Point(384, 272);
			this.btnPathNotFiscal.Margin = new System.Windows.Forms.Padding(4);
			this.btnPathNotFiscal.Name = "btnPathNotFiscal";
			this.btnPathNotFiscal.Size = new System.Drawing.Size(44, 26);
			this.btnPathNotFiscal.TabIndex = 27;
			this.btnPathNotFiscal.Text = "...";
			this.btnPathNotFiscal.UseVisualStyleBackColor = false;
			this.btnPathNotFiscal.Click += new System.EventHandler(this.btnPathNotFiscal_Click);
			// 
			// tbPathOut
			// 
			this.tbPathOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPathOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tbPathOut.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbPathOut.Location = new System.Drawing.Point(10, 36);
			this.tbPathOut.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbPathOut.Name = "tbPathOut";
			this.tbPathOut.ReadOnly = true;
			this.tbPathOut.Size = new System.Drawing.Size(375, 24);
			this.tbPathOut.TabIndex = 14;
			// 
			// chbNotFiscal
			// 
			this.chbNotFiscal.AutoSize = true;
			this.chbNotFiscal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chbNotFiscal.Location = new System.Drawing.Point(9, 248);
			this.chbNotFiscal.Name = "chbNotFiscal";
			this.chbNotFiscal.Size = new System.Drawing.Size(259, 20);
			this.chbNotFiscal.TabIndex = 24;
			this.chbNotFiscal.Text = "Обрабатывать нефискальные чеки";
			this.chbNotFiscal.UseVisualStyleBackColor = true;
			// 
			// btnPathOut
			// 
			this.btnPathOut.BackColor = System.Drawing.Color.Silver;
			this.btnPathOut.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnPathOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPathOut.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnPathOut.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnPathOut.Location = new System.Drawing.Point(384, 36);
			this.btnPathOut.Margin = new System.Windows.Forms.Padding(4);
			this.btnPathOut.Name = "btnPathOut";
			this.btnPathOut.Size = new System.Drawing.Size(44, 26);
			this.btnPathOut.TabIndex = 16;
			this.btnPathOut.Text = "...";
			this.btnPathOut.UseVisualStyleBackColor = false;
			this.btnPathOut.Click += new System.EventHandler(this.btnPathOut_Click);
			// 
			// lblOperType
			// 
			this.lblOperType.AutoSize = true;
			this.lblOperType.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblOperType.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblOperType.Location = new System.Drawing.Point(7, 62);
			this.lblOperType.Name = "lblOperType";
			this.lblOperType.Size = new System.Drawing.Size(128, 17);
			this.lblOperType.TabIndex = 19;
			this.lblOperType.Text = "Типы операций:";
			// 
			// gbData
			// 
			this.gbData.Controls.Add(this.chbPartners);
			this.gbData.Controls.Add(this.chbPayments);
			this.gbData.Controls.Add(this.chbOperations);
			this.gbData.Controls.Add(this.chbGoods);
			this.gbData.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gbData.Location = new System.Drawing.Point(9, 154);
			this.gbData.Name = "gbData";
			this.gbData.Size = new System.Drawing.Size(249, 89);
			this.gbData.TabIndex = 17;
			this.gbData.TabStop = false;
			this.gbData.Text = "Выгружаемые данные";
			// 
			// chbPartners
			// 
			this.chbPartners.AutoSize = true;
			this.chbPartners.Location = new System.Drawing.Point(126, 48);
			this.chbPartners.Name = "chbPartners";
			this.chbPartners.Size = new System.Drawing.Size(95, 20);
			this.chbPartners.TabIndex = 3;
			this.chbPartners.Text = "Партнеры";
			this.chbPartners.UseVisualStyleBackColor = true;
			// 
			// chbPayments
			// 
			this.chbPayments.AutoSize = true;
			this.chbPayments.Location = new System.Drawing.Point(126, 21);
			this.chbPayments.Name = "chbPayments";
			this.chbPayments.Size = new System.Drawing.Size(79, 20);
			this.chbPayments.TabIndex = 2;
			this.chbPayments.Text = "Оплаты";
			this.chbPayments.UseVisualStyleBackColor = true;
			// 
			// chbOperations
			// 
			this.chbOperations.AutoSize = true;
			this.chbOperations.Location = new System.Drawing.Point(7, 49);
			this.chbOperations.Name = "chbOperations";
			this.chbOperations.Size = new System.Drawing.Size(95, 20);
			this.chbOperations.TabIndex = 1;
			this.chbOperations.Text = "Операции";
			this.chbOperations.UseVisualStyleBackColor = true;
			// 
			// chbGoods
			// 
			this.chbGoods.AutoSize = true;
			this.chbGoods.Location = new System.Drawing.Point(7, 22);
			this.chbGoods.Name = "chbGoods";
			this.chbGoods.Size = new System.Drawing.Size(79, 20);
			this.chbGoods.TabIndex = 0;
			this.chbGoods.Text = "Товары";
			this.chbGoods.UseVisualStyleBackColor = true;
			// 
			// btnObjects
			// 
			this.btnObjects.BackColor = System.Drawing.Color.Silver;
			this.btnObjects.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnObjects.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnObjects.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnObjects.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnObjects.Location = new System.Drawing.Point(385, 125);
			this.btnObjects.Margin = new System.Windows.Forms.Padding(4);
			this.btnObjects.Name = "btnObjects";
			this.btnObjects.Size = new System.Drawing.Size(44, 26);
			this.btnObjects.TabIndex = 23;
			this.btnObjects.Text = "...";
			this.btnObjects.UseVisualStyleBackColor = false;
			this.btnObjects.Click += new System.EventHandler(this.btnObjects_Click);
			// 
			// btnOperType
			// 
			this.btnOperType.BackColor = System.Drawing.Color.Silver;
			this.btnOperType.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnOperType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOperType.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnOperType.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnOperType.Location = new System.Drawing.Point(385, 80);
			this.btnOperType.Margin = new System.Windows.Forms.Padding(4);
			this.btnOperType.Name = "btnOperType";
			this.btnOperType.Size = new System.Drawing.Size(44, 26);
			this.btnOperType.TabIndex = 20;
			this.btnOperType.Text = "...";
			this.btnOperType.UseVisualStyleBackColor = false;
			this.btnOperType.Click += new System.EventHandler(this.btnOperType_Click);
			// 
			// tbObjects
			// 
			this.tbObjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbObjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tbObjects.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbObjects.Location = new System.Drawing.Point(11, 125);
			this.tbObjects.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbObjects.Name = "tbObjects";
			this.tbObjects.ReadOnly = true;
			this.tbObjects.Size = new System.Drawing.Size(375, 24);
			this.tbObjects.TabIndex = 21;
			// 
			// tbOperType
			// 
			this.tbOperType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbOperType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tbOperType.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbOperType.Location = new System.Drawing.Point(11, 80);
			this.tbOperType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbOperType.Name = "tbOperType";
			this.tbOperType.ReadOnly = true;
			this.tbOperType.Size = new System.Drawing.Size(375, 24);
			this.tbOperType.TabIndex = 18;
			// 
			// lblObjects
			// 
			this.lblObjects.AutoSize = true;
			this.lblObjects.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblObjects.Location = new System.Drawing.Point(7, 106);
			this.lblObjects.Name = "lblObjects";
			this.lblObjects.Size = new System.Drawing.Size(68, 16);
			this.lblObjects.TabIndex = 22;
			this.lblObjects.Text = "Объекты:";
			// 
			// statusStrip1
			// 
			this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsslInfo});
			this.statusStrip1.Location = new System.Drawing.Point(0, 648);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(496, 22);
			this.statusStrip1.TabIndex = 16;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsslInfo
			// 
			this.tsslInfo.Name = "tsslInfo";
			this.tsslInfo.Size = new System.Drawing.Size(0, 16);
			// 
			// fExport1CRenridex
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(496, 670);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fExport1CRenridex";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Экспорт в 1С (Renridex)";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fExport1CRenridex_FormClosed);
			this.Load += new System.EventHandler(this.fExport1CRenridex_Load);
			this.tlpMain.ResumeLayout(false);
			this.pTop.ResumeLayout(false);
			this.pBottom.ResumeLayout(false);
			this.tcMain.ResumeLayout(false);
			this.tpMain.ResumeLayout(false);
			this.pMain.ResumeLayout(false);
			this.pMain.PerformLayout();
			this.tpSettings.ResumeLayout(false);
			this.pSettings.ResumeLayout(false);
			this.gbImport.ResumeLayout(false);
			this.gbImport.PerformLayout();
			this.gbExport.ResumeLayout(false);
			this.gbExport.PerformLayout();
			this.gbData.ResumeLayout(false);
			this.gbData.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button btnStartExport;
		private System.Windows.Forms.TableLayoutPanel tlpMain;
		private System.Windows.Forms.Panel pBottom;
		private System.Windows.Forms.Panel pTop;
		private System.Windows.Forms.Label labelProductName;
		private System.Windows.Forms.TabControl tcMain;
		private System.Windows.Forms.TabPage tpMain;
		private System.Windows.Forms.Panel pMain;
		private System.Windows.Forms.Label lblPeriodDate;
		private System.Windows.Forms.DateTimePicker dtpStart;
		private System.Windows.Forms.DateTimePicker dtpEnd;
		private System.Windows.Forms.TextBox tbPartnersGroups;
		private System.Windows.Forms.Label lblPartnersGroups;
		private System.Windows.Forms.TabPage tpSettings;
		private System.Windows.Forms.Panel pSettings;
		private System.Windows.Forms.Label lblPathIn;
		private System.Windows.Forms.Button btnPathOut;
		private System.Windows.Forms.TextBox tbPathIn;
		private System.Windows.Forms.TextBox tbPathOut;
		private System.Windows.Forms.Label lblPathOut;
		private System.Windows.Forms.Button btnPathIn;
		private System.Windows.Forms.GroupBox gbData;
		private System.Windows.Forms.CheckBox chbPartners;
		private System.Windows.Forms.CheckBox chbPayments;
		private System.Windows.Forms.CheckBox chbOperations;
		private System.Windows.Forms.CheckBox chbGoods;
		private System.Windows.Forms.TextBox tbPathNotFiscal;
		private System.Windows.Forms.Button btnPathNotFiscal;
		private System.Windows.Forms.CheckBox chbNotFiscal;
		private System.Windows.Forms.Button btnObjects;
		private System.Windows.Forms.TextBox tbObjects;
		private System.Windows.Forms.Label lblObjects;
		private System.Windows.Forms.Label lblOperType;
		private System.Windows.Forms.TextBox tbOperType;
		private System.Windows.Forms.Button btnOperType;
		private System.Windows.Forms.TextBox tbDocNumbers;
		private System.Windows.Forms.Label lblDocNumbers;
		private System.Windows.Forms.Button btnPartnersGroups;
		private System.Windows.Forms.FolderBrowserDialog fbdOpenDirectory;
		private System.Windows.Forms.Button btnStartImport;
		private System.Windows.Forms.GroupBox gbImport;
		private System.Windows.Forms.Label lblSettImport;
		private System.Windows.Forms.ComboBox cbSettImport;
		private System.Windows.Forms.GroupBox gbExport;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel tsslInfo;
		private System.Windows.Forms.CheckBox chbIsUpdateGood;
	}
}
