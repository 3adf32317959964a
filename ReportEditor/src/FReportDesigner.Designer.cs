namespace ReportEditor
{
    partial class FReportDesigner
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, "0,0");
			System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(1D, "1,0");
			System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint7 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(2D, "2,0");
			System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint8 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(3D, "3,0");
			System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint9 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(4D, "4,0");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FReportDesigner));
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.gbFilters = new System.Windows.Forms.GroupBox();
			this.btnDeleteFilter = new System.Windows.Forms.Button();
			this.btnEditFilter = new System.Windows.Forms.Button();
			this.btnAddFilter = new System.Windows.Forms.Button();
			this.cbFilters = new System.Windows.Forms.ComboBox();
			this.gbCommon = new System.Windows.Forms.GroupBox();
			this.cbRoleUserID = new System.Windows.Forms.ComboBox();
			this.lblRoleUser = new System.Windows.Forms.Label();
			this.lblReportName = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.lblSpecialModule = new System.Windows.Forms.Label();
			this.TbSpecial = new System.Windows.Forms.TextBox();
			this.lblGroup = new System.Windows.Forms.Label();
			this.tbDescription = new System.Windows.Forms.TextBox();
			this.tbGroup = new System.Windows.Forms.TextBox();
			this.lblDescriptionReport = new System.Windows.Forms.Label();
			this.gbOptions = new System.Windows.Forms.GroupBox();
			this.chbNoFilters = new System.Windows.Forms.CheckBox();
			this.chbNoSorting = new System.Windows.Forms.CheckBox();
			this.chbFastRep = new System.Windows.Forms.CheckBox();
			this.gbType = new System.Windows.Forms.GroupBox();
			this.btnEditVidReport = new System.Windows.Forms.Button();
			this.cbVidReport = new System.Windows.Forms.ComboBox();
			this.btnAddVidReport = new System.Windows.Forms.Button();
			this.scMain = new System.Windows.Forms.SplitContainer();
			this.tlpGlobalFilters = new System.Windows.Forms.TableLayoutPanel();
			this.tlpDiagram = new System.Windows.Forms.TableLayoutPanel();
			this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.pDiagramStyle = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.tbValueY = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbValueX = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbPalette = new System.Windows.Forms.ComboBox();
			this.chbEnable3D = new System.Windows.Forms.CheckBox();
			this.btnChartBackColor = new System.Windows.Forms.Button();
			this.btnBackColor = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.cbTypeChart = new System.Windows.Forms.ComboBox();
			this.tlpFilter = new System.Windows.Forms.TableLayoutPanel();
			this.btnAddCombo = new System.Windows.Forms.Button();
			this.lblFilterTxtValueCombo = new System.Windows.Forms.Label();
			this.lblFilterTxtCombo = new System.Windows.Forms.Label();
			this.lblFilterComboQuery = new System.Windows.Forms.Label();
			this.tbComboQuery = new System.Windows.Forms.TextBox();
			this.tbCaptionFilter = new System.Windows.Forms.TextBox();
			this.lblFilterDescription = new System.Windows.Forms.Label();
			this.lblFilterType = new System.Windows.Forms.Label();
			this.lblFilterName = new System.Windows.Forms.Label();
			this.lblFilterWhere = new System.Windows.Forms.Label();
			this.lblFilterSelect = new System.Windows.Forms.Label();
			this.lblFilterGroup = new System.Windows.Forms.Label();
			this.cbFilterType = new System.Windows.Forms.ComboBox();
			this.tbNameFilter = new System.Windows.Forms.TextBox();
			this.tbWhere = new System.Windows.Forms.TextBox();
			this.tbSelect = new System.Windows.Forms.TextBox();
			this.tbGroupBy = new System.Windows.Forms.TextBox();
			this.chbIsRequired = new System.Windows.Forms.CheckBox();
			this.tcMain = new System.Windows.Forms.TabControl();
			this.tpFileContent = new System.Windows.Forms.TabPage();
			this.fctbFileRep = new FastColoredTextBoxNS.FastColoredTextBox();
			this.tpSQL = new System.Windows.Forms.TabPage();
			this.fctbSQL = new FastColoredTextBoxNS.FastColoredTextBox();
			this.gbOptVid = new System.Windows.Forms.GroupBox();
			this.lblTypeName = new System.Windows.Forms.Label();
			this.tbVidName = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tbFRName = new System.Windows.Forms.TextBox();
			this.tbHideColumn = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.tbRepDescr = new System.Windows.Forms.TextBox();
			this.lblSumColumns = new System.Windows.Forms.Label();
			this.tbSumColumn = new System.Windows.Forms.TextBox();
			this.ofdOpen = new System.Windows.Forms.OpenFileDialog();
			this.sfdCreateReport = new System.Windows.Forms.SaveFileDialog();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbCreateRep = new System.Windows.Forms.ToolStripButton();
			this.tsbOpenRep = new System.Windows.Forms.ToolStripButton();
			this.tsbSaveRep = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.tsbGenerateRep = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ssMain = new System.Windows.Forms.StatusStrip();
			this.tsslTitleGUID = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsslGUID = new System.Windows.Forms.ToolStripStatusLabel();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.cmsAddFilter = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiDiagramma = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.tlpMain.SuspendLayout();
			this.gbFilters.SuspendLayout();
			this.gbCommon.SuspendLayout();
			this.gbOptions.SuspendLayout();
			this.gbType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
			this.scMain.Panel1.SuspendLayout();
			this.scMain.Panel2.SuspendLayout();
			this.scMain.SuspendLayout();
			this.tlpGlobalFilters.SuspendLayout();
			this.tlpDiagram.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
			this.pDiagramStyle.SuspendLayout();
			this.tlpFilter.SuspendLayout();
			this.tcMain.SuspendLayout();
			this.tpFileContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fctbFileRep)).BeginInit();
			this.tpSQL.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fctbSQL)).BeginInit();
			this.gbOptVid.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.ssMain.SuspendLayout();
			this.cmsAddFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 4;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 613F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 227F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 347F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.Controls.Add(this.gbFilters, 1, 1);
			this.tlpMain.Controls.Add(this.gbCommon, 0, 0);
			this.tlpMain.Controls.Add(this.gbOptions, 1, 0);
			this.tlpMain.Controls.Add(this.gbType, 2, 0);
			this.tlpMain.Controls.Add(this.scMain, 0, 3);
			this.tlpMain.Controls.Add(this.gbOptVid, 0, 1);
			this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 31);
			this.tlpMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 4;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 129F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 97F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 201F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpMain.Size = new System.Drawing.Size(1344, 722);
			this.tlpMain.TabIndex = 0;
			// 
			// gbFilters
			//
			this.tlpMain.SetColumnSpan(this.gbFilters, 2);
			this.gbFilters.Controls.Add(this.btnDeleteFilter);
			this.gbFilters.Controls.Add(this.btnEditFilter);
			this.gbFilters.Controls.Add(this.btnAddFilter);
			this.gbFilters.Controls.Add(this.cbFilters);
			this.gbFilters.Enabled = false;
			this.gbFilters.Location = new System.Drawing.Point(616, 131);
			this.gbFilters.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.gbFilters.Name = "gbFilters";
			this.gbFilters.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tlpMain.SetRowSpan(this.gbFilters, 2);
			this.gbFilters.Size = new System.Drawing.Size(568, 121);
			this.gbFilters.TabIndex = 54;
			this.gbFilters.TabStop = false;
			this.gbFilters.Text = "5. Фильтры";
			// 
			// btnDeleteFilter
			// 
			this.btnDeleteFilter.BackColor = System.Drawing.Color.Tomato;
			this.btnDeleteFilter.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDeleteFilter.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnDeleteFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDeleteFilter.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnDeleteFilter.ForeColor = System.Drawing.Color.White;
			this.btnDeleteFilter.Location = new System.Drawing.Point(339, 58);
			this.btnDeleteFilter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnDeleteFilter.Name = "btnDeleteFilter";
			this.btnDeleteFilter.Size = new System.Drawing.Size(160, 46);
			this.btnDeleteFilter.TabIndex = 60;
			this.btnDeleteFilter.Text = "Удалить";
			this.btnDeleteFilter.UseVisualStyleBackColor = false;
			this.btnDeleteFilter.Click += new System.EventHandler(this.btnDeleteFilter_Click);
			// 
			// btnEditFilter
			// 
			this.btnEditFilter.BackColor = System.Drawing.Color.DarkGray;
			this.btnEditFilter.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnEditFilter.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnEditFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEditFilter.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnEditFilter.ForeColor = System.Drawing.Color.White;
			this.btnEditFilter.Location = new System.Drawing.Point(173, 58);
			this.btnEditFilter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnEditFilter.Name = "btnEditFilter";
			this.btnEditFilter.Size = new System.Drawing.Size(160, 46);
			this.btnEditFilter.TabIndex = 59;
			this.btnEditFilter.Text = "Редактировать";
			this.btnEditFilter.UseVisualStyleBackColor = false;
			this.btnEditFilter.Click += new System.EventHandler(this.btnEditFilter_Click);
			// 
			// btnAddFilter
			// 
			this.btnAddFilter.BackColor = System.Drawing.Color.DarkOrange;
			this.btnAddFilter.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAddFilter.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnAddFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddFilter.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnAddFilter.ForeColor = System.Drawing.Color.White;
			this.btnAddFilter.Location = new System.Drawing.Point(8, 58);
			this.btnAddFilter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnAddFilter.Name = "btnAddFilter";
			this.btnAddFilter.Size = new System.Drawing.Size(160, 46);
			this.btnAddFilter.TabIndex = 58;
			this.btnAddFilter.Text = "Добавить";
			this.btnAddFilter.UseVisualStyleBackColor = false;
			this.btnAddFilter.Click += new System.EventHandler(this.btnAddFilter_Click);
			// 
			// cbFilters
			// 
			this.cbFilters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFilters.FormattingEnabled = true;
			this.cbFilters.Location = new System.Drawing.Point(8, 27);
			this.cbFilters.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cbFilters.Name = "cbFilters";
			this.cbFilters.Size = new System.Drawing.Size(324, 24);
			this.cbFilters.TabIndex = 57;
			this.cbFilters.SelectedIndexChanged += new System.EventHandler(this.cbFilters_SelectedIndexChanged);
			this.cbFilters.SelectedValueChanged += new System.EventHandler(this.cbFilters_SelectedValueChanged);
			// 
			// gbCommon
			// 
			this.gbCommon.Controls.Add(this.cbRoleUserID);
			this.gbCommon.Controls.Add(this.lblRoleUser);
			this.gbCommon.Controls.Add(this.lblReportName);
			this.gbCommon.Controls.Add(this.tbName);
			this.gbCommon.Controls.Add(this.lblSpecialModule);
			this.gbCommon.Controls.Add(this.TbSpecial);
			this.gbCommon.Controls.Add(this.lblGroup);
			this.gbCommon.Controls.Add(this.tbDescription);
			this.gbCommon.Controls.Add(this.tbGroup);
			this.gbCommon.Controls.Add(this.lblDescriptionReport);
			this.gbCommon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbCommon.Enabled = false;
			this.gbCommon.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.gbCommon.Location = new System.Drawing.Point(4, 4);
			this.gbCommon.Margin = new System.Windows.Forms.Padding(4);
			this.gbCommon.Name = "gbCommon";
			this.gbCommon.Padding = new System.Windows.Forms.Padding(4);
			this.gbCommon.Size = new System.Drawing.Size(605, 121);
			this.gbCommon.TabIndex = 17;
			this.gbCommon.TabStop = false;
			this.gbCommon.Text = "1. Основные";
			// 
			// cbRoleUserID
			// 
			this.cbRoleUserID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRoleUserID.FormattingEnabled = true;
			this.cbRoleUserID.Location = new System.Drawing.Point(421, 39);
			this.cbRoleUserID.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cbRoleUserID.Name = "cbRoleUserID";
			this.cbRoleUserID.Size = new System.Drawing.Size(179, 25);
			this.cbRoleUserID.TabIndex = 39;
			// 
			// lblRoleUser
			// 
			this.lblRoleUser.AutoSize = true;
			this.lblRoleUser.Location = new System.Drawing.Point(419, 21);
			this.lblRoleUser.Name = "lblRoleUser";
			this.lblRoleUser.Size = new System.Drawing.Size(114, 17);
			this.lblRoleUser.TabIndex = 38;
			this.lblRoleUser.Text = "Права доступа";
			this.lblRoleUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblReportName
			// 
			this.lblReportName.AutoSize = true;
			this.lblReportName.Location = new System.Drawing.Point(11, 21);
			this.lblReportName.Name = "lblReportName";
			this.lblReportName.Size = new System.Drawing.Size(37, 17);
			this.lblReportName.TabIndex = 10;
			this.lblReportName.Text = "Имя";
			this.lblReportName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbName
			// 
			this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbName.Location = new System.Drawing.Point(11, 39);
			this.tbName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbName.MaxLength = 128;
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(199, 24);
			this.tbName.TabIndex = 11;
			this.tbName.TextChanged += new System.EventHandler(this.EditRep_TextChanged);
			// 
			// lblSpecialModule
			// 
			this.lblSpecialModule.AutoSize = true;
			this.lblSpecialModule.Location = new System.Drawing.Point(419, 68);
			this.lblSpecialModule.Name = "lblSpecialModule";
			this.lblSpecialModule.Size = new System.Drawing.Size(108, 17);
			this.lblSpecialModule.TabIndex = 33;
			this.lblSpecialModule.Text = "Спец. модуль";
			this.lblSpecialModule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TbSpecial
			// 
			this.TbSpecial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TbSpecial.Location = new System.Drawing.Point(421, 86);
			this.TbSpecial.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.TbSpecial.Name = "TbSpecial";
			this.TbSpecial.Size = new System.Drawing.Size(179, 24);
			this.TbSpecial.TabIndex = 32;
			this.TbSpecial.TextChanged += new System.EventHandler(this.EditRep_TextChanged);
			// 
			// lblGroup
			// 
			this.lblGroup.AutoSize = true;
			this.lblGroup.Location = new System.Drawing.Point(11, 68);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size(59, 17);
			this.lblGroup.TabIndex = 30;
			this.lblGroup.Text = "Группа";
			this.lblGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbDescription
			// 
			this.tbDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbDescription.Location = new System.Drawing.Point(216, 39);
			this.tbDescription.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbDescription.Multiline = true;
			this.tbDescription.Name = "tbDescription";
			this.tbDescription.Size = new System.Drawing.Size(199, 72);
			this.tbDescription.TabIndex = 29;
			this.tbDescription.TextChanged += new System.EventHandler(this.EditRep_TextChanged);
			// 
			// tbGroup
			// 
			this.tbGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbGroup.Location = new System.Drawing.Point(11, 86);
			this.tbGroup.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbGroup.Name = "tbGroup";
			this.tbGroup.Size = new System.Drawing.Size(199, 24);
			this.tbGroup.TabIndex = 31;
			this.tbGroup.TextChanged += new System.EventHandler(this.EditRep_TextChanged);
			// 
			// lblDescriptionReport
			// 
			this.lblDescriptionReport.AutoSize = true;
			this.lblDescriptionReport.Location = new System.Drawing.Point(212, 21);
			this.lblDescriptionReport.Name = "lblDescriptionReport";
			this.lblDescriptionReport.Size = new System.Drawing.Size(79, 17);
			this.lblDescriptionReport.TabIndex = 28;
			this.lblDescriptionReport.Text = "Описание";
			this.lblDescriptionReport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gbOptions
			// 
			this.gbOptions.Controls.Add(this.chbNoFilters);
			this.gbOptions.Controls.Add(this.chbNoSorting);
			this.gbOptions.Controls.Add(this.chbFastRep);
			this.gbOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbOptions.Enabled = false;
			this.gbOptions.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.gbOptions.Location = new System.Drawing.Point(617, 4);
			this.gbOptions.Margin = new System.Windows.Forms.Padding(4);
			this.gbOptions.Name = "gbOptions";
			this.gbOptions.Padding = new System.Windows.Forms.Padding(4);
			this.gbOptions.Size = new System.Drawing.Size(219, 121);
			this.gbOptions.TabIndex = 18;
			this.gbOptions.TabStop = false;
			this.gbOptions.Text = "2. Опции";
			// 
			// chbNoFilters
			// 
			this.chbNoFilters.AutoSize = true;
			this.chbNoFilters.Location = new System.Drawing.Point(7, 48);
			this.chbNoFilters.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.chbNoFilters.Name = "chbNoFilters";
			this.chbNoFilters.Size = new System.Drawing.Size(130, 21);
			this.chbNoFilters.TabIndex = 36;
			this.chbNoFilters.Text = "Без фильтров";
			this.chbNoFilters.UseVisualStyleBackColor = true;
			// 
			// chbNoSorting
			// 
			this.chbNoSorting.AutoSize = true;
			this.chbNoSorting.Location = new System.Drawing.Point(7, 74);
			this.chbNoSorting.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.chbNoSorting.Name = "chbNoSorting";
			this.chbNoSorting.Size = new System.Drawing.Size(193, 21);
			this.chbNoSorting.TabIndex = 35;
			this.chbNoSorting.Text = "Запретить сортировку";
			this.chbNoSorting.UseVisualStyleBackColor = true;
			// 
			// chbFastRep
			// 
			this.chbFastRep.AutoSize = true;
			this.chbFastRep.Location = new System.Drawing.Point(7, 22);
			this.chbFastRep.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.chbFastRep.Name = "chbFastRep";
			this.chbFastRep.Size = new System.Drawing.Size(120, 21);
			this.chbFastRep.TabIndex = 34;
			this.chbFastRep.Text = "Fast Reports";
			this.chbFastRep.UseVisualStyleBackColor = true;
			// 
			// gbType
			// 
			this.gbType.Controls.Add(this.btnEditVidReport);
			this.gbType.Controls.Add(this.cbVidReport);
			this.gbType.Controls.Add(this.btnAddVidReport);
			this.gbType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbType.Enabled = false;
			this.gbType.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.gbType.Location = new System.Drawing.Point(844, 4);
			this.gbType.Margin = new System.Windows.Forms.Padding(4);
			this.gbType.Name = "gbType";
			this.gbType.Padding = new System.Windows.Forms.Padding(4);
			this.gbType.Size = new System.Drawing.Size(339, 121);
			this.gbType.TabIndex = 19;
			this.gbType.TabStop = false;
			this.gbType.Text = "3. Вид";
			// 
			// btnEditVidReport
			// 
			this.btnEditVidReport.BackColor = System.Drawing.Color.DarkGray;
			this.btnEditVidReport.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnEditVidReport.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnEditVidReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEditVidReport.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnEditVidReport.ForeColor = System.Drawing.Color.White;
			this.btnEditVidReport.Location = new System.Drawing.Point(172, 53);
			this.btnEditVidReport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnEditVidReport.Name = "btnEditVidReport";
			this.btnEditVidReport.Size = new System.Drawing.Size(160, 46);
			this.btnEditVidReport.TabIndex = 34;
			this.btnEditVidReport.Text = "Редактировать";
			this.btnEditVidReport.UseVisualStyleBackColor = false;
			this.btnEditVidReport.Click += new System.EventHandler(this.btnEditVidReport_Click);
			// 
			// cbVidReport
			// 
			this.cbVidReport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbVidReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbVidReport.FormattingEnabled = true;
			this.cbVidReport.Location = new System.Drawing.Point(7, 22);
			this.cbVidReport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cbVidReport.Name = "cbVidReport";
			this.cbVidReport.Size = new System.Drawing.Size(324, 25);
			this.cbVidReport.TabIndex = 33;
			this.cbVidReport.SelectedIndexChanged += new System.EventHandler(this.cbVidReport_SelectedIndexChanged);
			this.cbVidReport.SelectedValueChanged += new System.EventHandler(this.cbVidReport_SelectedValueChanged);
			// 
			// btnAddVidReport
			// 
			this.btnAddVidReport.BackColor = System.Drawing.Color.DarkOrange;
			this.btnAddVidReport.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAddVidReport.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnAddVidReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddVidReport.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnAddVidReport.ForeColor = System.Drawing.Color.White;
			this.btnAddVidReport.Location = new System.Drawing.Point(7, 53);
			this.btnAddVidReport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnAddVidReport.Name = "btnAddVidReport";
			this.btnAddVidReport.Size = new System.Drawing.Size(160, 46);
			this.btnAddVidReport.TabIndex = 0;
			this.btnAddVidReport.Text = "Добавить вид";
			this.btnAddVidReport.UseVisualStyleBackColor = false;
			this.btnAddVidReport.Click += new System.EventHandler(this.btnAddVidReport_Click);
			// 
			// scMain
			// 
			this.tlpMain.SetColumnSpan(this.scMain, 4);
			this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.scMain.Location = new System.Drawing.Point(4, 260);
			this.scMain.Margin = new System.Windows.Forms.Padding(4);
			this.scMain.Name = "scMain";
			// 
			// scMain.Panel1
			// 
			this.scMain.Panel1.Controls.Add(this.tlpGlobalFilters);
			this.scMain.Panel1MinSize = 370;
			// 
			// scMain.Panel2
			// 
			this.scMain.Panel2.Controls.Add(this.tcMain);
			this.scMain.Size = new System.Drawing.Size(1336, 458);
			this.scMain.SplitterDistance = 460;
			this.scMain.SplitterWidth = 5;
			this.scMain.TabIndex = 23;
			// 
			// tlpGlobalFilters
			// 
			this.tlpGlobalFilters.ColumnCount = 1;
			this.tlpGlobalFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpGlobalFilters.Controls.Add(this.tlpDiagram, 0, 0);
			this.tlpGlobalFilters.Controls.Add(this.tlpFilter, 0, 0);
			this.tlpGlobalFilters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpGlobalFilters.Location = new System.Drawing.Point(0, 0);
			this.tlpGlobalFilters.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tlpGlobalFilters.Name = "tlpGlobalFilters";
			this.tlpGlobalFilters.RowCount = 2;
			this.tlpGlobalFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpGlobalFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpGlobalFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 316F));
			this.tlpGlobalFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpGlobalFilters.Size = new System.Drawing.Size(460, 458);
			this.tlpGlobalFilters.TabIndex = 0;
			// 
			// tlpDiagram
			// 
			this.tlpDiagram.ColumnCount = 1;
			this.tlpDiagram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpDiagram.Controls.Add(this.chart1, 0, 1);
			this.tlpDiagram.Controls.Add(this.pDiagramStyle, 0, 0);
			this.tlpDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpDiagram.Enabled = false;
			this.tlpDiagram.Location = new System.Drawing.Point(3, 124);
			this.tlpDiagram.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tlpDiagram.Name = "tlpDiagram";
			this.tlpDiagram.RowCount = 2;
			this.tlpGlobalFilters.SetRowSpan(this.tlpDiagram, 2);
			this.tlpDiagram.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 171F));
			this.tlpDiagram.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpDiagram.Size = new System.Drawing.Size(454, 332);
			this.tlpDiagram.TabIndex = 18;
			this.tlpDiagram.Visible = false;
			// 
			// chart1
			// 
			chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.DarkRed;
			chartArea1.AxisX.LineWidth = 0;
			chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
			chartArea1.AxisX.TitleForeColor = System.Drawing.Color.DarkRed;
			chartArea1.AxisX2.LineColor = System.Drawing.Color.Gainsboro;
			chartArea1.AxisY.LineWidth = 0;
			chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
			chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.Maroon;
			chartArea1.AxisY2.LineColor = System.Drawing.Color.Gainsboro;
			chartArea1.BorderColor = System.Drawing.Color.Gainsboro;
			chartArea1.Name = "ChartArea1";
			this.chart1.ChartAreas.Add(chartArea1);
			this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
			legend1.Name = "Legend1";
			this.chart1.Legends.Add(legend1);
			this.chart1.Location = new System.Drawing.Point(3, 173);
			this.chart1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.chart1.Name = "chart1";
			series2.ChartArea = "ChartArea1";
			series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Bubble;
			series2.Legend = "Legend1";
			series2.LegendText = "#VALX #VAL";
			series2.Name = "Series1";
			series2.Points.Add(dataPoint5);
			series2.Points.Add(dataPoint6);
			series2.Points.Add(dataPoint7);
			series2.Points.Add(dataPoint8);
			series2.Points.Add(dataPoint9);
			series2.YValuesPerPoint = 2;
			this.chart1.Series.Add(series2);
			this.chart1.Size = new System.Drawing.Size(448, 157);
			this.chart1.TabIndex = 9;
			this.chart1.Text = "chart1";
			// 
			// pDiagramStyle
			// 
			this.pDiagramStyle.Controls.Add(this.label5);
			this.pDiagramStyle.Controls.Add(this.tbValueY);
			this.pDiagramStyle.Controls.Add(this.label3);
			this.pDiagramStyle.Controls.Add(this.tbValueX);
			this.pDiagramStyle.Controls.Add(this.label1);
			this.pDiagramStyle.Controls.Add(this.cbPalette);
			this.pDiagramStyle.Controls.Add(this.chbEnable3D);
			this.pDiagramStyle.Controls.Add(this.btnChartBackColor);
			this.pDiagramStyle.Controls.Add(this.btnBackColor);
			this.pDiagramStyle.Controls.Add(this.label2);
			this.pDiagramStyle.Controls.Add(this.cbTypeChart);
			this.pDiagramStyle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pDiagramStyle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.pDiagramStyle.Location = new System.Drawing.Point(0, 0);
			this.pDiagramStyle.Margin = new System.Windows.Forms.Padding(0);
			this.pDiagramStyle.Name = "pDiagramStyle";
			this.pDiagramStyle.Size = new System.Drawing.Size(454, 171);
			this.pDiagramStyle.TabIndex = 0;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(416, 112);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(144, 17);
			this.label5.TabIndex = 14;
			this.label5.Text = "Значение по оси Y";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbValueY
			// 
			this.tbValueY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbValueY.Location = new System.Drawing.Point(419, 129);
			this.tbValueY.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbValueY.MaxLength = 128;
			this.tbValueY.Name = "tbValueY";
			this.tbValueY.Size = new System.Drawing.Size(179, 24);
			this.tbValueY.TabIndex = 15;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(416, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(145, 17);
			this.label3.TabIndex = 12;
			this.label3.Text = "Значение по оси Х";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbValueX
			// 
			this.tbValueX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbValueX.Location = new System.Drawing.Point(419, 82);
			this.tbValueX.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbValueX.MaxLength = 128;
			this.tbValueX.Name = "tbValueX";
			this.tbValueX.Size = new System.Drawing.Size(179, 24);
			this.tbValueX.TabIndex = 13;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label1.Location = new System.Drawing.Point(8, 111);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(131, 17);
			this.label1.TabIndex = 11;
			this.label1.Text = "Цветовая палитра";
			// 
			// cbPalette
			// 
			this.cbPalette.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPalette.FormattingEnabled = true;
			this.cbPalette.Location = new System.Drawing.Point(8, 129);
			this.cbPalette.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cbPalette.Name = "cbPalette";
			this.cbPalette.Size = new System.Drawing.Size(404, 25);
			this.cbPalette.TabIndex = 10;
			this.cbPalette.SelectedIndexChanged += new System.EventHandler(this.cbPalette_SelectedIndexChanged);
			// 
			// chbEnable3D
			// 
			this.chbEnable3D.AutoSize = true;
			this.chbEnable3D.Location = new System.Drawing.Point(419, 30);
			this.chbEnable3D.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.chbEnable3D.Name = "chbEnable3D";
			this.chbEnable3D.Size = new System.Drawing.Size(81, 21);
			this.chbEnable3D.TabIndex = 9;
			this.chbEnable3D.Text = "3D вид";
			this.chbEnable3D.UseVisualStyleBackColor = true;
			this.chbEnable3D.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// btnChartBackColor
			// 
			this.btnChartBackColor.BackColor = System.Drawing.Color.YellowGreen;
			this.btnChartBackColor.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnChartBackColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnChartBackColor.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnChartBackColor.ForeColor = System.Drawing.Color.White;
			this.btnChartBackColor.Location = new System.Drawing.Point(213, 58);
			this.btnChartBackColor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnChartBackColor.Name = "btnChartBackColor";
			this.btnChartBackColor.Size = new System.Drawing.Size(200, 50);
			this.btnChartBackColor.TabIndex = 8;
			this.btnChartBackColor.Text = "Цвет фона \r\nдиаграммы";
			this.btnChartBackColor.UseVisualStyleBackColor = false;
			this.btnChartBackColor.Click += new System.EventHandler(this.btnChartBackColor_Click);
			// 
			// btnBackColor
			// 
			this.btnBackColor.BackColor = System.Drawing.Color.YellowGreen;
			this.btnBackColor.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnBackColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBackColor.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnBackColor.ForeColor = System.Drawing.Color.White;
			this.btnBackColor.Location = new System.Drawing.Point(8, 58);
			this.btnBackColor.Margin = new System.Windows.Forms.Padding(0);
			this.btnBackColor.Name = "btnBackColor";
			this.btnBackColor.Size = new System.Drawing.Size(200, 50);
			this.btnBackColor.TabIndex = 7;
			this.btnBackColor.Text = "Цвет фона";
			this.btnBackColor.UseVisualStyleBackColor = false;
			this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label2.Location = new System.Drawing.Point(8, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 17);
			this.label2.TabIndex = 6;
			this.label2.Text = "Тип диаграммы";
			// 
			// cbTypeChart
			// 
			this.cbTypeChart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTypeChart.FormattingEnabled = true;
			this.cbTypeChart.Location = new System.Drawing.Point(8, 27);
			this.cbTypeChart.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cbTypeChart.Name = "cbTypeChart";
			this.cbTypeChart.Size = new System.Drawing.Size(404, 25);
			this.cbTypeChart.TabIndex = 5;
			this.cbTypeChart.SelectedIndexChanged += new System.EventHandler(this.cbTypeChart_SelectedIndexChanged);
			// 
			// tlpFilter
			// 
			this.tlpFilter.AutoScroll = true;
			this.tlpFilter.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tlpFilter.ColumnCount = 3;
			this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
			this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
			this.tlpFilter.Controls.Add(this.btnAddCombo, 1, 8);
			this.tlpFilter.Controls.Add(this.lblFilterTxtValueCombo, 2, 9);
			this.tlpFilter.Controls.Add(this.lblFilterTxtCombo, 1, 9);
			this.tlpFilter.Controls.Add(this.lblFilterComboQuery, 1, 7);
			this.tlpFilter.Controls.Add(this.tbComboQuery, 2, 7);
			this.tlpFilter.Controls.Add(this.tbCaptionFilter, 2, 3);
			this.tlpFilter.Controls.Add(this.lblFilterDescription, 1, 3);
			this.tlpFilter.Controls.Add(this.lblFilterType, 1, 1);
			this.tlpFilter.Controls.Add(this.lblFilterName, 1, 2);
			this.tlpFilter.Controls.Add(this.lblFilterWhere, 1, 4);
			this.tlpFilter.Controls.Add(this.lblFilterSelect, 1, 5);
			this.tlpFilter.Controls.Add(this.lblFilterGroup, 1, 6);
			this.tlpFilter.Controls.Add(this.cbFilterType, 2, 1);
			this.tlpFilter.Controls.Add(this.tbNameFilter, 2, 2);
			this.tlpFilter.Controls.Add(this.tbWhere, 2, 4);
			this.tlpFilter.Controls.Add(this.tbSelect, 2, 5);
			this.tlpFilter.Controls.Add(this.tbGroupBy, 2, 6);
			this.tlpFilter.Controls.Add(this.chbIsRequired, 0, 0);
			this.tlpFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpFilter.Enabled = false;
			this.tlpFilter.Location = new System.Drawing.Point(0, 0);
			this.tlpFilter.Margin = new System.Windows.Forms.Padding(0);
			this.tlpFilter.Name = "tlpFilter";
			this.tlpFilter.RowCount = 10;
			this.tlpGlobalFilters.SetRowSpan(this.tlpFilter, 2);
			this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
			this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
			this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
			this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
			this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
			this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
			this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
			this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpFilter.Size = new System.Drawing.Size(460, 122);
			this.tlpFilter.TabIndex = 17;
			this.tlpFilter.Visible = false;
			// 
			// btnAddCombo
			// 
			this.btnAddCombo.BackColor = System.Drawing.Color.DarkOrange;
			this.btnAddCombo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAddCombo.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnAddCombo.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnAddCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddCombo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnAddCombo.ForeColor = System.Drawing.Color.White;
			this.btnAddCombo.Location = new System.Drawing.Point(28, 431);
			this.btnAddCombo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnAddCombo.Name = "btnAddCombo";
			this.btnAddCombo.Size = new System.Drawing.Size(107, 27);
			this.btnAddCombo.TabIndex = 22;
			this.btnAddCombo.Text = "Добавить";
			this.btnAddCombo.UseVisualStyleBackColor = false;
			this.btnAddCombo.Click += new System.EventHandler(this.btnAddCombo_Click);
			// 
			// lblFilterTxtValueCombo
			// 
			this.lblFilterTxtValueCombo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFilterTxtValueCombo.Location = new System.Drawing.Point(240, 461);
			this.lblFilterTxtValueCombo.Name = "lblFilterTxtValueCombo";
			this.lblFilterTxtValueCombo.Size = new System.Drawing.Size(206, 16);
			this.lblFilterTxtValueCombo.TabIndex = 20;
			this.lblFilterTxtValueCombo.Text = "Значение в запросе";
			this.lblFilterTxtValueCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFilterTxtCombo
			// 
			this.lblFilterTxtCombo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFilterTxtCombo.Location = new System.Drawing.Point(28, 461);
			this.lblFilterTxtCombo.Name = "lblFilterTxtCombo";
			this.lblFilterTxtCombo.Size = new System.Drawing.Size(205, 16);
			this.lblFilterTxtCombo.TabIndex = 19;
			this.lblFilterTxtCombo.Text = "Текст в списке";
			this.lblFilterTxtCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFilterComboQuery
			// 
			this.lblFilterComboQuery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFilterComboQuery.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblFilterComboQuery.Location = new System.Drawing.Point(28, 346);
			this.lblFilterComboQuery.Name = "lblFilterComboQuery";
			this.lblFilterComboQuery.Size = new System.Drawing.Size(205, 82);
			this.lblFilterComboQuery.TabIndex = 12;
			this.lblFilterComboQuery.Text = "Запрос для выпадающего списка";
			// 
			// tbComboQuery
			// 
			this.tbComboQuery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbComboQuery.Location = new System.Drawing.Point(240, 348);
			this.tbComboQuery.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbComboQuery.Multiline = true;
			this.tbComboQuery.Name = "tbComboQuery";
			this.tbComboQuery.Size = new System.Drawing.Size(206, 78);
			this.tbComboQuery.TabIndex = 13;
			// 
			// tbCaptionFilter
			// 
			this.tbCaptionFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbCaptionFilter.Location = new System.Drawing.Point(240, 99);
			this.tbCaptionFilter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbCaptionFilter.Name = "tbCaptionFilter";
			this.tbCaptionFilter.Size = new System.Drawing.Size(206, 22);
			this.tbCaptionFilter.TabIndex = 11;
			// 
			// lblFilterDescription
			// 
			this.lblFilterDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFilterDescription.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblFilterDescription.Location = new System.Drawing.Point(28, 97);
			this.lblFilterDescription.Name = "lblFilterDescription";
			this.lblFilterDescription.Size = new System.Drawing.Size(205, 31);
			this.lblFilterDescription.TabIndex = 10;
			this.lblFilterDescription.Text = "Описание";
			this.lblFilterDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFilterDescription.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_MouseDown);
			// 
			// lblFilterType
			// 
			this.lblFilterType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFilterType.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblFilterType.Location = new System.Drawing.Point(28, 33);
			this.lblFilterType.Name = "lblFilterType";
			this.lblFilterType.Size = new System.Drawing.Size(205, 31);
			this.lblFilterType.TabIndex = 0;
			this.lblFilterType.Text = "Тип фильтра";
			this.lblFilterType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFilterType.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_MouseDown);
			// 
			// lblFilterName
			// 
			this.lblFilterName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFilterName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblFilterName.Location = new System.Drawing.Point(28, 65);
			this.lblFilterName.Name = "lblFilterName";
			this.lblFilterName.Size = new System.Drawing.Size(205, 31);
			this.lblFilterName.TabIndex = 1;
			this.lblFilterName.Text = "Имя";
			this.lblFilterName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFilterName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_MouseDown);
			// 
			// lblFilterWhere
			// 
            this.lblFilterWhere.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFilterWhere.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblFilterWhere.Location = new System.Drawing.Point(28, 129);
			this.lblFilterWhere.Name = "lblFilterWhere";
			this.lblFilterWhere.Size = new System.Drawing.Size(205, 100);
			this.lblFilterWhere.TabIndex = 2;
			this.lblFilterWhere.Text = "Значение, подставляемое в часть WHERE запроса";
			this.lblFilterWhere.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_MouseDown);
			// 
			// lblFilterSelect
			// 
			this.lblFilterSelect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFilterSelect.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblFilterSelect.Location = new System.Drawing.Point(28, 230);
			this.lblFilterSelect.Name = "lblFilterSelect";
			this.lblFilterSelect.Size = new System.Drawing.Size(205, 57);
			this.lblFilterSelect.TabIndex = 3;
			this.lblFilterSelect.Text = "Значение, подставляемое в часть SELECT запроса";
			this.lblFilterSelect.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_MouseDown);
			// 
			// lblFilterGroup
			// 
			this.lblFilterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFilterGroup.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblFilterGroup.Location = new System.Drawing.Point(28, 288);
			this.lblFilterGroup.Name = "lblFilterGroup";
			this.lblFilterGroup.Size = new System.Drawing.Size(205, 57);
			this.lblFilterGroup.TabIndex = 4;
			this.lblFilterGroup.Text = "Значение, подставляемое в часть GROUP BY запроса";
			this.lblFilterGroup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_MouseDown);
			// 
			// cbFilterType
			// 
			this.cbFilterType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFilterType.FormattingEnabled = true;
			this.cbFilterType.Location = new System.Drawing.Point(240, 35);
			this.cbFilterType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cbFilterType.Name = "cbFilterType";
			this.cbFilterType.Size = new System.Drawing.Size(206, 24);
			this.cbFilterType.TabIndex = 5;
			this.cbFilterType.SelectedIndexChanged += new System.EventHandler(this.cbFilterType_SelectedIndexChanged);
			// 
			// tbNameFilter
			// 
			this.tbNameFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbNameFilter.Location = new System.Drawing.Point(240, 67);
			this.tbNameFilter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbNameFilter.Name = "tbNameFilter";
			this.tbNameFilter.Size = new System.Drawing.Size(206, 22);
			this.tbNameFilter.TabIndex = 6;
			// 
			// tbWhere
			// 
			this.tbWhere.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbWhere.Location = new System.Drawing.Point(240, 131);
			this.tbWhere.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbWhere.Multiline = true;
			this.tbWhere.Name = "tbWhere";
			this.tbWhere.Size = new System.Drawing.Size(206, 96);
			this.tbWhere.TabIndex = 7;
			// 
			// tbSelect
			// 
			this.tbSelect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbSelect.Location = new System.Drawing.Point(240, 232);
			this.tbSelect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbSelect.Name = "tbSelect";
			this.tbSelect.Size = new System.Drawing.Size(206, 22);
			this.tbSelect.TabIndex = 8;
			// 
			// tbGroupBy
			// 
			this.tbGroupBy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbGroupBy.Location = new System.Drawing.Point(240, 290);
			this.tbGroupBy.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbGroupBy.Name = "tbGroupBy";
			this.tbGroupBy.Size = new System.Drawing.Size(206, 22);
			this.tbGroupBy.TabIndex = 9;
			// 
			// chbIsRequired
			// 
			this.tlpFilter.SetColumnSpan(this.chbIsRequired, 3);
			this.chbIsRequired.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chbIsRequired.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.chbIsRequired.Location = new System.Drawing.Point(4, 3);
			this.chbIsRequired.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.chbIsRequired.Name = "chbIsRequired";
			this.chbIsRequired.Size = new System.Drawing.Size(442, 27);
			this.chbIsRequired.TabIndex = 21;
			this.chbIsRequired.Text = "Обязательный параметр";
			this.chbIsRequired.UseVisualStyleBackColor = true;
			// 
			// tcMain
			// 
			this.tcMain.Controls.Add(this.tpFileContent);
			this.tcMain.Controls.Add(this.tpSQL);
			this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcMain.Location = new System.Drawing.Point(0, 0);
			this.tcMain.Margin = new System.Windows.Forms.Padding(4);
			this.tcMain.Name = "tcMain";
			this.tcMain.SelectedIndex = 0;
			this.tcMain.Size = new System.Drawing.Size(871, 458);
			this.tcMain.TabIndex = 22;
			// 
			// tpFileContent
			// 
			this.tpFileContent.Controls.Add(this.fctbFileRep);
			this.tpFileContent.Location = new System.Drawing.Point(4, 25);
			this.tpFileContent.Margin = new System.Windows.Forms.Padding(4);
			this.tpFileContent.Name = "tpFileContent";
			this.tpFileContent.Size = new System.Drawing.Size(863, 429);
			this.tpFileContent.TabIndex = 0;
			this.tpFileContent.Text = "Содержимое файла";
			this.tpFileContent.UseVisualStyleBackColor = true;
			// 
			// fctbFileRep
			// 
			this.fctbFileRep.AutoCompleteBracketsList = new char[] {
        '(',
        ')',
        '{',
        '}',
        '[',
        ']',
        '\"',
        '\"',
        '\'',
        '\''};
			this.fctbFileRep.AutoIndentCharsPatterns = "\r\n^\\s*[\\w\\.]+(\\s\\w+)?\\s*(?<range>=)\\s*(?<range>[^;]+);\r\n";
			this.fctbFileRep.AutoScrollMinSize = new System.Drawing.Size(0, 18);
			this.fctbFileRep.BackBrush = null;
			this.fctbFileRep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fctbFileRep.BracketsHighlightStrategy = FastColoredTextBoxNS.BracketsHighlightStrategy.Strategy2;
			this.fctbFileRep.CharHeight = 18;
			this.fctbFileRep.CharWidth = 10;
			this.fctbFileRep.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.fctbFileRep.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.fctbFileRep.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fctbFileRep.IsReplaceMode = false;
			this.fctbFileRep.Language = FastColoredTextBoxNS.Language.JS;
			this.fctbFileRep.LeftBracket = '(';
			this.fctbFileRep.LeftBracket2 = '{';
			this.fctbFileRep.Location = new System.Drawing.Point(0, 0);
			this.fctbFileRep.Margin = new System.Windows.Forms.Padding(0);
			this.fctbFileRep.Name = "fctbFileRep";
			this.fctbFileRep.Paddings = new System.Windows.Forms.Padding(0);
			this.fctbFileRep.ReadOnly = true;
			this.fctbFileRep.RightBracket = ')';
			this.fctbFileRep.RightBracket2 = '}';
			this.fctbFileRep.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.fctbFileRep.ServiceColors = ((FastColoredTextBoxNS.ServiceColors)(resources.GetObject("fctbFileRep.ServiceColors")));
			this.fctbFileRep.Size = new System.Drawing.Size(863, 429);
			this.fctbFileRep.TabIndex = 12;
			this.fctbFileRep.WordWrap = true;
			this.fctbFileRep.Zoom = 100;
			// 
			// tpSQL
			// 
			this.tpSQL.Controls.Add(this.fctbSQL);
			this.tpSQL.Location = new System.Drawing.Point(4, 25);
			this.tpSQL.Margin = new System.Windows.Forms.Padding(4);
			this.tpSQL.Name = "tpSQL";
			this.tpSQL.Size = new System.Drawing.Size(863, 433);
			this.tpSQL.TabIndex = 1;
			this.tpSQL.Text = "SQL запрос";
			this.tpSQL.UseVisualStyleBackColor = true;
			// 
			// fctbSQL
			// 
			this.fctbSQL.AutoCompleteBracketsList = new char[] {
        '(',
        ')',
        '{',
        '}',
        '[',
        ']',
        '\"',
        '\"',
        '\'',
        '\''};
			this.fctbSQL.AutoIndentCharsPatterns = "";
			this.fctbSQL.AutoScrollMinSize = new System.Drawing.Size(0, 18);
			this.fctbSQL.BackBrush = null;
			this.fctbSQL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fctbSQL.CharHeight = 18;
			this.fctbSQL.CharWidth = 10;
			this.fctbSQL.CommentPrefix = "--";
			this.fctbSQL.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.fctbSQL.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.fctbSQL.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fctbSQL.IsReplaceMode = false;
			this.fctbSQL.Language = FastColoredTextBoxNS.Language.SQL;
			this.fctbSQL.LeftBracket = '(';
			this.fctbSQL.Location = new System.Drawing.Point(0, 0);
			this.fctbSQL.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.fctbSQL.Name = "fctbSQL";
			this.fctbSQL.Paddings = new System.Windows.Forms.Padding(0);
			this.fctbSQL.ReadOnly = true;
			this.fctbSQL.RightBracket = ')';
			this.fctbSQL.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.fctbSQL.ServiceColors = ((FastColoredTextBoxNS.ServiceColors)(resources.GetObject("fctbSQL.ServiceColors")));
			this.fctbSQL.Size = new System.Drawing.Size(863, 433);
			this.fctbSQL.TabIndex = 15;
			this.fctbSQL.WordWrap = true;
			this.fctbSQL.Zoom = 100;
			this.fctbSQL.DragDrop += new System.Windows.Forms.DragEventHandler(this.fctbSQL_DragDrop);
			this.fctbSQL.DragEnter += new System.Windows.Forms.DragEventHandler(this.fctbSQL_DragEnter);
			// 
			// gbOptVid
			// 
            this.gbOptVid.Controls.Add(this.lblTypeName);
            this.gbOptVid.Controls.Add(this.tbVidName);
            this.gbOptVid.Controls.Add(this.label10);
            this.gbOptVid.Controls.Add(this.label4);
            this.gbOptVid.Controls.Add(this.tbFRName);
            this.gbOptVid.Controls.Add(this.tbHideColumn);
            this.gbOptVid.Controls.Add(this.label9);
            this.gbOptVid.Controls.Add(this.tbRepDescr);
            this.gbOptVid.Controls.Add(this.lblSumColumns);
            this.gbOptVid.Controls.Add(this.tbSumColumn);
            this.gbOptVid.Enabled = false;
            this.gbOptVid.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.gbOptVid.Location = new System.Drawing.Point(4, 133);
			this.gbOptVid.Margin = new System.Windows.Forms.Padding(4);
			this.gbOptVid.Name = "gbOptVid";
			this.gbOptVid.Padding = new System.Windows.Forms.Padding(4);
			this.tlpMain.SetRowSpan(this.gbOptVid, 2);
			this.gbOptVid.Size = new System.Drawing.Size(605, 119);
			this.gbOptVid.TabIndex = 22;
			this.gbOptVid.TabStop = false;
			this.gbOptVid.Text = "4. Свойства вида";
			// 
            // lblTypeName
            // 
            this.lblTypeName.AutoSize = true;
            this.lblTypeName.Location = new System.Drawing.Point(11, 21);
            this.lblTypeName.Name = "lblTypeName";
            this.lblTypeName.Size = new System.Drawing.Size(37, 17);
            this.lblTypeName.TabIndex = 50;
            this.lblTypeName.Text = "Имя";
            this.lblTypeName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbVidName
            // 
            this.tbVidName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbVidName.Location = new System.Drawing.Point(11, 39);
            this.tbVidName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbVidName.MaxLength = 128;
            this.tbVidName.Name = "tbVidName";
            this.tbVidName.Size = new System.Drawing.Size(199, 24);
            this.tbVidName.TabIndex = 51;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(419, 68);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(140, 17);
            this.label10.TabIndex = 52;
            this.label10.Text = "Скрытые столбцы";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(212, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 17);
            this.label4.TabIndex = 46;
            this.label4.Text = "Описание";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbFRName
            // 
            this.tbFRName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFRName.Location = new System.Drawing.Point(11, 86);
            this.tbFRName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbFRName.Name = "tbFRName";
            this.tbFRName.Size = new System.Drawing.Size(199, 24);
            this.tbFRName.TabIndex = 42;
            // 
            // tbHideColumn
            // 
            this.tbHideColumn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbHideColumn.Location = new System.Drawing.Point(421, 86);
            this.tbHideColumn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbHideColumn.Name = "tbHideColumn";
            this.tbHideColumn.Size = new System.Drawing.Size(179, 24);
            this.tbHideColumn.TabIndex = 43;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 68);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(119, 17);
            this.label9.TabIndex = 41;
            this.label9.Text = "Имя FastReport";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbRepDescr
            // 
            this.tbRepDescr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbRepDescr.Location = new System.Drawing.Point(216, 39);
            this.tbRepDescr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbRepDescr.Multiline = true;
            this.tbRepDescr.Name = "tbRepDescr";
            this.tbRepDescr.Size = new System.Drawing.Size(199, 72);
            this.tbRepDescr.TabIndex = 47;
            // 
            // lblSumColumns
            // 
            this.lblSumColumns.AutoSize = true;
            this.lblSumColumns.Location = new System.Drawing.Point(419, 21);
            this.lblSumColumns.Name = "lblSumColumns";
            this.lblSumColumns.Size = new System.Drawing.Size(125, 17);
            this.lblSumColumns.TabIndex = 44;
            this.lblSumColumns.Text = "Столбцы суммы";
            this.lblSumColumns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbSumColumn
            // 
            this.tbSumColumn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSumColumn.Location = new System.Drawing.Point(421, 39);
            this.tbSumColumn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbSumColumn.Name = "tbSumColumn";
            this.tbSumColumn.Size = new System.Drawing.Size(179, 24);
            this.tbSumColumn.TabIndex = 45;
            // 
            // ofdOpen
            // 
            this.ofdOpen.Filter = "JSON|*.json";
            // 
            // sfdCreateReport
            // 
            this.sfdCreateReport.DefaultExt = "json";
            this.sfdCreateReport.Filter = "JSON|*.json";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCreateRep,
            this.tsbOpenRep,
            this.tsbSaveRep,
            this.toolStripSeparator,
            this.tsbGenerateRep,
            this.toolStripSeparator1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1344, 31);
			this.toolStrip1.TabIndex = 57;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsbCreateRep
			// 
			this.tsbCreateRep.Image = global::ReportEditor.Properties.Resources.Plus24;
			this.tsbCreateRep.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCreateRep.Name = "tsbCreateRep";
			this.tsbCreateRep.Size = new System.Drawing.Size(88, 28);
			this.tsbCreateRep.Text = "&Создать";
			this.tsbCreateRep.Click += new System.EventHandler(this.tsbCreateRep_Click);
			// 
			// tsbOpenRep
			// 
			this.tsbOpenRep.Image = global::ReportEditor.Properties.Resources.Edit32;
			this.tsbOpenRep.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOpenRep.Name = "tsbOpenRep";
			this.tsbOpenRep.Size = new System.Drawing.Size(91, 28);
			this.tsbOpenRep.Text = "&Открыть";
			this.tsbOpenRep.Click += new System.EventHandler(this.tsbOpenRep_Click);
			// 
			// tsbSaveRep
			// 
			this.tsbSaveRep.Image = global::ReportEditor.Properties.Resources.Save22;
			this.tsbSaveRep.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSaveRep.Name = "tsbSaveRep";
			this.tsbSaveRep.Size = new System.Drawing.Size(107, 28);
			this.tsbSaveRep.Text = "&Сохранить";
			this.tsbSaveRep.Click += new System.EventHandler(this.tsbSaveRep_Click);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 31);
			// 
			// tsbGenerateRep
			// 
			this.tsbGenerateRep.Image = global::ReportEditor.Properties.Resources.Report32;
			this.tsbGenerateRep.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbGenerateRep.Name = "tsbGenerateRep";
			this.tsbGenerateRep.Size = new System.Drawing.Size(179, 28);
			this.tsbGenerateRep.Text = "Сформировать отчет";
			this.tsbGenerateRep.Click += new System.EventHandler(this.tsbGenerateRep_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
			// 
			// ssMain
			// 
			this.ssMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslTitleGUID,
            this.tsslGUID});
			this.ssMain.Location = new System.Drawing.Point(0, 753);
			this.ssMain.Name = "ssMain";
			this.ssMain.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
			this.ssMain.Size = new System.Drawing.Size(1344, 30);
			this.ssMain.TabIndex = 58;
			this.ssMain.Text = "statusStrip1";
			// 
			// tsslTitleGUID
			// 
			this.tsslTitleGUID.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tsslTitleGUID.Name = "tsslTitleGUID";
			this.tsslTitleGUID.Size = new System.Drawing.Size(48, 24);
			this.tsslTitleGUID.Text = "GUID";
			// 
			// tsslGUID
			// 
			this.tsslGUID.Name = "tsslGUID";
			this.tsslGUID.Size = new System.Drawing.Size(0, 24);
			// 
			// cmsAddFilter
			// 
			this.cmsAddFilter.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.cmsAddFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDiagramma,
            this.tsmiFilter});
			this.cmsAddFilter.Name = "cmsAddFilter";
			this.cmsAddFilter.Size = new System.Drawing.Size(159, 52);
			// 
			// tsmiDiagramma
			// 
			this.tsmiDiagramma.Name = "tsmiDiagramma";
			this.tsmiDiagramma.Size = new System.Drawing.Size(158, 24);
			this.tsmiDiagramma.Text = "Диаграмма";
			this.tsmiDiagramma.Click += new System.EventHandler(this.tsmiDiagramma_Click);
			// 
			// tsmiFilter
			// 
			this.tsmiFilter.Name = "tsmiFilter";
			this.tsmiFilter.Size = new System.Drawing.Size(158, 24);
			this.tsmiFilter.Text = "Фильтр";
			this.tsmiFilter.Click += new System.EventHandler(this.tsmiFilter_Click);
			// 
			// FReportDesigner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1344, 783);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.ssMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "FReportDesigner";
			this.Text = "Конструктор отчетов";
			this.Load += new System.EventHandler(this.FReportDesigner_Load);
			this.tlpMain.ResumeLayout(false);
			this.gbFilters.ResumeLayout(false);
			this.gbCommon.ResumeLayout(false);
			this.gbCommon.PerformLayout();
			this.gbOptions.ResumeLayout(false);
			this.gbOptions.PerformLayout();
			this.gbType.ResumeLayout(false);
			this.scMain.Panel1.ResumeLayout(false);
			this.scMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
			this.scMain.ResumeLayout(false);
			this.tlpGlobalFilters.ResumeLayout(false);
			this.tlpDiagram.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			this.pDiagramStyle.ResumeLayout(false);
			this.pDiagramStyle.PerformLayout();
			this.tlpFilter.ResumeLayout(false);
			this.tlpFilter.PerformLayout();
			this.tcMain.ResumeLayout(false);
			this.tpFileContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fctbFileRep)).EndInit();
			this.tpSQL.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fctbSQL)).EndInit();
			this.gbOptVid.ResumeLayout(false);
			this.gbOptVid.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ssMain.ResumeLayout(false);
			this.ssMain.PerformLayout();
			this.cmsAddFilter.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblRoleUser;
        private System.Windows.Forms.ComboBox cbRoleUserID;
        private System.Windows.Forms.CheckBox chbNoFilters;
        private System.Windows.Forms.CheckBox chbNoSorting;
        private System.Windows.Forms.CheckBox chbFastRep;
        private System.Windows.Forms.Label lblSpecialModule;
        private System.Windows.Forms.TextBox TbSpecial;
        private System.Windows.Forms.TextBox tbGroup;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.Label lblDescriptionReport;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lblReportName;
        private FastColoredTextBoxNS.FastColoredTextBox fctbFileRep;
        private FastColoredTextBoxNS.FastColoredTextBox fctbSQL;
        private System.Windows.Forms.Button btnAddVidReport;
        private System.Windows.Forms.Button btnEditVidReport;
        private System.Windows.Forms.ComboBox cbVidReport;
        private System.Windows.Forms.OpenFileDialog ofdOpen;
        private System.Windows.Forms.SaveFileDialog sfdCreateReport;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbGenerateRep;
        private System.Windows.Forms.ToolStripButton tsbCreateRep;
        private System.Windows.Forms.ToolStripButton tsbOpenRep;
        private System.Windows.Forms.ToolStripButton tsbSaveRep;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.GroupBox gbCommon;
        private System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.ToolStripStatusLabel tsslTitleGUID;
        private System.Windows.Forms.ToolStripStatusLabel tsslGUID;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.GroupBox gbType;
        private System.Windows.Forms.SplitContainer scMain;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpFileContent;
        private System.Windows.Forms.TabPage tpSQL;
        private System.Windows.Forms.TableLayoutPanel tlpGlobalFilters;
        private System.Windows.Forms.TableLayoutPanel tlpFilter;
        private System.Windows.Forms.Button btnAddCombo;
        private System.Windows.Forms.Label lblFilterTxtValueCombo;
        private System.Windows.Forms.Label lblFilterTxtCombo;
        private System.Windows.Forms.Label lblFilterComboQuery;
        private System.Windows.Forms.TextBox tbComboQuery;
        private System.Windows.Forms.TextBox tbCaptionFilter;
        private System.Windows.Forms.Label lblFilterDescription;
        private System.Windows.Forms.Label lblFilterType;
        private System.Windows.Forms.Label lblFilterName;
        private System.Windows.Forms.Label lblFilterWhere;
        private System.Windows.Forms.Label lblFilterSelect;
        private System.Windows.Forms.Label lblFilterGroup;
        private System.Windows.Forms.ComboBox cbFilterType;
        private System.Windows.Forms.TextBox tbNameFilter;
        private System.Windows.Forms.TextBox tbWhere;
        private System.Windows.Forms.TextBox tbSelect;
        private System.Windows.Forms.TextBox tbGroupBy;
        private System.Windows.Forms.CheckBox chbIsRequired;
        private System.Windows.Forms.TableLayoutPanel tlpDiagram;
        private System.Windows.Forms.Panel pDiagramStyle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPalette;
        private System.Windows.Forms.CheckBox chbEnable3D;
        private System.Windows.Forms.Button btnChartBackColor;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbTypeChart;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ContextMenuStrip cmsAddFilter;
        private System.Windows.Forms.ToolStripMenuItem tsmiDiagramma;
        private System.Windows.Forms.ToolStripMenuItem tsmiFilter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbValueY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbValueX;
        private System.Windows.Forms.GroupBox gbFilters;
        private System.Windows.Forms.Button btnDeleteFilter;
        private System.Windows.Forms.Button btnEditFilter;
        private System.Windows.Forms.Button btnAddFilter;
        private System.Windows.Forms.ComboBox cbFilters;
        private System.Windows.Forms.GroupBox gbOptVid;
        private System.Windows.Forms.Label lblTypeName;
        private System.Windows.Forms.TextBox tbVidName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbFRName;
        private System.Windows.Forms.TextBox tbHideColumn;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbRepDescr;
        private System.Windows.Forms.Label lblSumColumns;
        private System.Windows.Forms.TextBox tbSumColumn;
    }
}
