using LormeVan.BusinesLogic;
using LormeVan.UI.Components;

namespace LormeVan
{
	partial class FReportPreview
	{
		/// <summary>
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip msMain;
		private System.Windows.Forms.ToolStripTextBox tstbSearch;
		private System.Windows.Forms.ToolStripMenuItem lblSearch;
		private System.Windows.Forms.TableLayoutPanel tlpFilter;
		private TeltaRexDataGridView dgvReport;
		private System.Windows.Forms.ToolStripMenuItem tsmiOpenFilter;
		private System.Windows.Forms.ToolStripMenuItem tsmiExport;
		private System.Windows.Forms.ToolStripMenuItem tsmiExportXML;
		private System.Windows.Forms.SaveFileDialog sfdExport;
		private System.Windows.Forms.ToolStripMenuItem tsmiExportCSV;
		private System.Windows.Forms.ToolStripMenuItem tsmiPrint;
		private System.Windows.Forms.ToolStripMenuItem tsmiPrintPriceTagDefault;
		private System.Windows.Forms.ContextMenuStrip cmsMain;
		private System.Windows.Forms.ToolStripMenuItem tsmiOpenGood;
		private System.Windows.Forms.ToolStripMenuItem tsmiOpenPartner;
		private System.Windows.Forms.ToolStripMenuItem tsmiOpenOperation;
		private System.Windows.Forms.ToolStripMenuItem tsmiExportExcel;
		private System.Windows.Forms.ToolStripMenuItem tsmiOpenObjects;
		private System.Windows.Forms.ToolStripMenuItem tsmiOpenOrganizations;
		private System.Windows.Forms.ToolStripMenuItem tsmiOpenUser;
		private System.Windows.Forms.ToolStripMenuItem tsmiPrintTable;
		private System.Windows.Forms.ToolStripMenuItem tsmiPrintLabelDefault;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator tsmiLine1;
		private System.Windows.Forms.ToolStripMenuItem tsmiCreateDocCopy;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem tsmiPreview;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
		private System.Windows.Forms.ToolStripMenuItem tsmiOther;
		private System.Windows.Forms.ToolStripMenuItem tsmiTotalPanel;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem tsmiRefresh;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel tsslRemoveFilter;
		private System.Windows.Forms.Panel pFilter;
		private System.Windows.Forms.TableLayoutPanel tlpRight;
		private System.Windows.Forms.Panel pTotal;
		private System.Windows.Forms.PictureBox pbPreview;
		private Krypton.Toolkit.KryptonContextMenu kcmColumnProp;
		private Krypton.Toolkit.KryptonContextMenuColorColumns kcmBackColor;
		private Krypton.Toolkit.KryptonContextMenuColorColumns kcmFontColor;
		private Krypton.Toolkit.KryptonContextMenuColorColumns kryptonContextMenuColorColumns1;
		private Krypton.Toolkit.KryptonContextMenuImageSelect kryptonContextMenuImageSelect1;
		private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems2;
		private Krypton.Toolkit.KryptonContextMenuItem krcmiColumnProp;
		private Krypton.Toolkit.KryptonContextMenuHeading kryptonContextMenuHeading1;
		private Krypton.Toolkit.KryptonContextMenuHeading kryptonContextMenuHeading2;
		private Krypton.Toolkit.KryptonContextMenuCheckButton kryptonContextMenuCheckButton1;
		private Krypton.Toolkit.KryptonContextMenuSeparator kryptonContextMenuSeparator1;
		private Krypton.Toolkit.KryptonContextMenuRadioButton kryptonContextMenuRadioButton1;
		private Krypton.Toolkit.KryptonContextMenuSeparator kryptonContextMenuSeparator2;
		private Krypton.Toolkit.KryptonContextMenuCheckBox kcmchbEnableAlternStyle;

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
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FReportPreview));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.tstbSearch = new System.Windows.Forms.ToolStripTextBox();
            this.lblSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportXML = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintPriceTagDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintLabelDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPrintTable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOther = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTotalPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpFilter = new System.Windows.Forms.TableLayoutPanel();
            this.dgvReport = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.pFilter = new System.Windows.Forms.Panel();
            this.tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.pTotal = new System.Windows.Forms.Panel();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslRemoveFilter = new System.Windows.Forms.ToolStripStatusLabel();
            this.sfdExport = new System.Windows.Forms.SaveFileDialog();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOpenGood = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenPartner = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenOrganizations = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenUser = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOpenOperation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCreateDocCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.kcmColumnProp = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems2 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.krcmiColumnProp = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator2 = new Krypton.Toolkit.KryptonContextMenuSeparator();
            this.kcmchbEnableAlternStyle = new Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.kryptonContextMenuSeparator1 = new Krypton.Toolkit.KryptonContextMenuSeparator();
            this.kryptonContextMenuHeading1 = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kcmBackColor = new Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.kryptonContextMenuHeading2 = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kcmFontColor = new Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.kryptonContextMenuColorColumns1 = new Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.kryptonContextMenuImageSelect1 = new Krypton.Toolkit.KryptonContextMenuImageSelect();
            this.kryptonContextMenuCheckButton1 = new Krypton.Toolkit.KryptonContextMenuCheckButton();
            this.kryptonContextMenuRadioButton1 = new Krypton.Toolkit.KryptonContextMenuRadioButton();
            this.msMain.SuspendLayout();
            this.tlpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.pFilter.SuspendLayout();
            this.tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.AllowMerge = false;
            this.msMain.BackColor = System.Drawing.SystemColors.Control;
            this.msMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.msMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tstbSearch,
            this.lblSearch,
            this.tsmiOpenFilter,
            this.tsmiExport,
            this.tsmiPrint,
            this.tsmiOther});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.msMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.msMain.Size = new System.Drawing.Size(1233, 31);
            this.msMain.TabIndex = 1;
            // 
            // tstbSearch
            // 
            this.tstbSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tstbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstbSearch.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tstbSearch.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            this.tstbSearch.Name = "tstbSearch";
            this.tstbSearch.Size = new System.Drawing.Size(231, 27);
            this.tstbSearch.TextChanged += new System.EventHandler(this.tstbSearch_TextChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblSearch.Enabled = false;
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.ShowShortcutKeys = false;
            this.lblSearch.Size = new System.Drawing.Size(66, 27);
            this.lblSearch.Text = "Поиск";
            // 
            // tsmiOpenFilter
            // 
            this.tsmiOpenFilter.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenFilter.Image")));
            this.tsmiOpenFilter.Name = "tsmiOpenFilter";
            this.tsmiOpenFilter.Size = new System.Drawing.Size(155, 27);
            this.tsmiOpenFilter.Text = "Открыть фильтр";
            this.tsmiOpenFilter.Click += new System.EventHandler(this.tsmiOpenFilter_Click);
            // 
            // tsmiExport
            // 
            this.tsmiExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExportXML,
            this.tsmiExportCSV,
            this.tsmiExportExcel});
            this.tsmiExport.Image = ((System.Drawing.Image)(resources.GetObject("tsmiExport.Image")));
            this.tsmiExport.Name = "tsmiExport";
            this.tsmiExport.Size = new System.Drawing.Size(99, 27);
            this.tsmiExport.Text = "Экспорт";
            // 
            // tsmiExportXML
            // 
            this.tsmiExportXML.Name = "tsmiExportXML";
            this.tsmiExportXML.Size = new System.Drawing.Size(126, 26);
            this.tsmiExportXML.Text = "XML";
            this.tsmiExportXML.Click += new System.EventHandler(this.tsmiExportXML_Click);
            // 
            // tsmiExportCSV
            // 
            this.tsmiExportCSV.Name = "tsmiExportCSV";
            this.tsmiExportCSV.Size = new System.Drawing.Size(126, 26);
            this.tsmiExportCSV.Text = "CSV";
            this.tsmiExportCSV.Click += new System.EventHandler(this.tsmiExportCSV_Click);
            // 
            // tsmiExportExcel
            // 
            this.tsmiExportExcel.Name = "tsmiExportExcel";
            this.tsmiExportExcel.Size = new System.Drawing.Size(126, 26);
            this.tsmiExportExcel.Text = "Excel";
            this.tsmiExportExcel.Click += new System.EventHandler(this.tsmiExportExcel_Click);
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPrintPriceTagDefault,
            this.tsmiPrintLabelDefault,
            this.toolStripMenuItem1,
            this.tsmiPrintTable,
            this.toolStripMenuItem2,
            this.tsmiPreview});
            this.tsmiPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPrint.Image")));
            this.tsmiPrint.Name = "tsmiPrint";
            this.tsmiPrint.Size = new System.Drawing.Size(92, 27);
            this.tsmiPrint.Text = "Печать";
            // 
            // tsmiPrintPriceTagDefault
            // 
            this.tsmiPrintPriceTagDefault.Name = "tsmiPrintPriceTagDefault";
            this.tsmiPrintPriceTagDefault.Size = new System.Drawing.Size(224, 26);
            this.tsmiPrintPriceTagDefault.Text = "Ценник";
            this.tsmiPrintPriceTagDefault.Click += new System.EventHandler(this.tsmiPrintLabel_Click);
            // 
            // tsmiPrintLabelDefault
            // 
            this.tsmiPrintLabelDefault.Name = "tsmiPrintLabelDefault";
            this.tsmiPrintLabelDefault.Size = new System.Drawing.Size(224, 26);
            this.tsmiPrintLabelDefault.Text = "Этикетка";
            this.tsmiPrintLabelDefault.Click += new System.EventHandler(this.tsmiPrintLabelDefault_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(221, 6);
            // 
            // tsmiPrintTable
            // 
            this.tsmiPrintTable.Name = "tsmiPrintTable";
            this.tsmiPrintTable.Size = new System.Drawing.Size(224, 26);
            this.tsmiPrintTable.Text = "Таблица";
            this.tsmiPrintTable.Click += new System.EventHandler(this.tsmiPrintTable_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(221, 6);
            // 
            // tsmiPreview
            // 
            this.tsmiPreview.CheckOnClick = true;
            this.tsmiPreview.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiPreview.Name = "tsmiPreview";
            this.tsmiPreview.Size = new System.Drawing.Size(224, 26);
            this.tsmiPreview.Text = "Предпросмотр";
            this.tsmiPreview.Click += new System.EventHandler(this.tsmiPreview_Click);
            // 
            // tsmiOther
            // 
            this.tsmiOther.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTotalPanel,
            this.toolStripMenuItem3,
            this.tsmiRefresh});
            this.tsmiOther.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOther.Image")));
            this.tsmiOther.Name = "tsmiOther";
            this.tsmiOther.Size = new System.Drawing.Size(92, 27);
            this.tsmiOther.Text = "Разное";
            // 
            // tsmiTotalPanel
            // 
            this.tsmiTotalPanel.Checked = true;
            this.tsmiTotalPanel.CheckOnClick = true;
            this.tsmiTotalPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTotalPanel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiTotalPanel.Name = "tsmiTotalPanel";
            this.tsmiTotalPanel.Size = new System.Drawing.Size(195, 26);
            this.tsmiTotalPanel.Text = "Панель итогов";
            this.tsmiTotalPanel.Click += new System.EventHandler(this.tsmiTotalPanel_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(192, 6);
            // 
            // tsmiRefresh
            // 
            this.tsmiRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsmiRefresh.Image")));
            this.tsmiRefresh.Name = "tsmiRefresh";
            this.tsmiRefresh.Size = new System.Drawing.Size(195, 26);
            this.tsmiRefresh.Text = "Обновить";
            this.tsmiRefresh.Click += new System.EventHandler(this.tsmiRefresh_Click);
            // 
            // tlpFilter
            // 
            this.tlpFilter.ColumnCount = 2;
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tlpFilter.Controls.Add(this.dgvReport, 0, 0);
            this.tlpFilter.Controls.Add(this.panel1, 0, 1);
            this.tlpFilter.Controls.Add(this.pFilter, 1, 0);
            this.tlpFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFilter.Location = new System.Drawing.Point(0, 31);
            this.tlpFilter.Margin = new System.Windows.Forms.Padding(4);
            this.tlpFilter.Name = "tlpFilter";
            this.tlpFilter.RowCount = 2;
            this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFilter.Size = new System.Drawing.Size(1233, 515);
            this.tlpFilter.TabIndex = 4;
            // 
            // dgvReport
            // 
            this.dgvReport.AllowUserToAddRows = false;
            this.dgvReport.AllowUserToDeleteRows = false;
            this.dgvReport.AllowUserToOrderColumns = true;
            this.dgvReport.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Wheat;
            this.dgvReport.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvReport.Location = new System.Drawing.Point(4, 4);
            this.dgvReport.Margin = new System.Windows.Forms.Padding(4);
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.ReadOnly = true;
            this.dgvReport.RowHeadersVisible = false;
            this.dgvReport.RowHeadersWidth = 51;
            this.dgvReport.RowTemplate.DefaultCellStyle.Format = "G";
            this.dgvReport.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgvReport.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReport.ShowCellErrors = false;
            this.dgvReport.ShowEditingIcon = false;
            this.dgvReport.ShowRowErrors = false;
            this.dgvReport.Size = new System.Drawing.Size(985, 249);
            this.dgvReport.TabIndex = 2;
            this.dgvReport.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvReport_CellMouseClick);
            this.dgvReport.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvReport_ColumnHeaderMouseClick);
            this.dgvReport.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvReport_DataBindingComplete);
            this.dgvReport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvReport_KeyDown);
            // 
            // panel1
            // 
            this.tlpFilter.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.chart1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 259);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1227, 254);
            this.panel1.TabIndex = 4;
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(1227, 254);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            // 
            // pFilter
            // 
            this.pFilter.Controls.Add(this.tlpRight);
            this.pFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pFilter.Location = new System.Drawing.Point(996, 3);
            this.pFilter.Name = "pFilter";
            this.pFilter.Size = new System.Drawing.Size(234, 251);
            this.pFilter.TabIndex = 5;
            // 
            // tlpRight
            // 
            this.tlpRight.AutoSize = true;
            this.tlpRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpRight.BackColor = System.Drawing.Color.OldLace;
            this.tlpRight.ColumnCount = 1;
            this.tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRight.Controls.Add(this.pTotal, 0, 0);
            this.tlpRight.Controls.Add(this.pbPreview, 0, 1);
            this.tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRight.Location = new System.Drawing.Point(0, 0);
            this.tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.tlpRight.Name = "tlpRight";
            this.tlpRight.RowCount = 2;
            this.tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpRight.Size = new System.Drawing.Size(234, 251);
            this.tlpRight.TabIndex = 5;
            // 
            // pTotal
            // 
            this.pTotal.AllowDrop = true;
            this.pTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pTotal.Location = new System.Drawing.Point(0, 0);
            this.pTotal.Margin = new System.Windows.Forms.Padding(0);
            this.pTotal.Name = "pTotal";
            this.pTotal.Size = new System.Drawing.Size(234, 251);
            this.pTotal.TabIndex = 3;
            this.pTotal.DragDrop += new System.Windows.Forms.DragEventHandler(this.pTotal_DragDrop);
            this.pTotal.DragEnter += new System.Windows.Forms.DragEventHandler(this.pTotal_DragEnter);
            // 
            // pbPreview
            // 
            this.pbPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbPreview.Location = new System.Drawing.Point(0, 251);
            this.pbPreview.Margin = new System.Windows.Forms.Padding(0);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(234, 1);
            this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPreview.TabIndex = 0;
            this.pbPreview.TabStop = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslRemoveFilter});
            this.statusStrip1.Location = new System.Drawing.Point(0, 546);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1233, 26);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslRemoveFilter
            // 
            this.tsslRemoveFilter.Image = global::LormeVan.Properties.Resources.DeleteRow;
            this.tsslRemoveFilter.LinkColor = System.Drawing.Color.Black;
            this.tsslRemoveFilter.Name = "tsslRemoveFilter";
            this.tsslRemoveFilter.Size = new System.Drawing.Size(400, 20);
            this.tsslRemoveFilter.Text = "Есть отфильтрованные столбцы. (Сбросить фильтры)";
            this.tsslRemoveFilter.Click += new System.EventHandler(this.tsslRemoveFilter_Click);
            // 
            // sfdExport
            // 
            this.sfdExport.Filter = "XML|*.xml|CSV|*.csv|Excel|*.xlsx|Все файлы|*.*";
            // 
            // cmsMain
            // 
            this.cmsMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenGood,
            this.tsmiOpenPartner,
            this.tsmiOpenObjects,
            this.tsmiOpenOrganizations,
            this.tsmiOpenUser,
            this.tsmiLine1,
            this.tsmiOpenOperation,
            this.tsmiCreateDocCopy});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(247, 192);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // tsmiOpenGood
            // 
            this.tsmiOpenGood.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenGood.Image")));
            this.tsmiOpenGood.Name = "tsmiOpenGood";
            this.tsmiOpenGood.Size = new System.Drawing.Size(246, 26);
            this.tsmiOpenGood.Text = "Показать товар";
            this.tsmiOpenGood.Click += new System.EventHandler(this.tsmiOpenGood_Click);
            // 
            // tsmiOpenPartner
            // 
            this.tsmiOpenPartner.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenPartner.Image")));
            this.tsmiOpenPartner.Name = "tsmiOpenPartner";
            this.tsmiOpenPartner.Size = new System.Drawing.Size(246, 26);
            this.tsmiOpenPartner.Text = "Показать партнёра";
            this.tsmiOpenPartner.Click += new System.EventHandler(this.tsmiOpenPartner_Click);
            // 
            // tsmiOpenObjects
            // 
            this.tsmiOpenObjects.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenObjects.Image")));
            this.tsmiOpenObjects.Name = "tsmiOpenObjects";
            this.tsmiOpenObjects.Size = new System.Drawing.Size(246, 26);
            this.tsmiOpenObjects.Text = "Показать объект";
            this.tsmiOpenObjects.Click += new System.EventHandler(this.tsmiOpenObjects_Click);
            // 
            // tsmiOpenOrganizations
            // 
            this.tsmiOpenOrganizations.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenOrganizations.Image")));
            this.tsmiOpenOrganizations.Name = "tsmiOpenOrganizations";
            this.tsmiOpenOrganizations.Size = new System.Drawing.Size(246, 26);
            this.tsmiOpenOrganizations.Text = "Показать организацию";
            this.tsmiOpenOrganizations.Click += new System.EventHandler(this.tsmiOpenOrganizations_Click);
            // 
            // tsmiOpenUser
            // 
            this.tsmiOpenUser.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenUser.Image")));
            this.tsmiOpenUser.Name = "tsmiOpenUser";
            this.tsmiOpenUser.Size = new System.Drawing.Size(246, 26);
            this.tsmiOpenUser.Text = "Показать пользователя";
            this.tsmiOpenUser.Click += new System.EventHandler(this.tsmiOpenUser_Click);
            // 
            // tsmiLine1
            // 
            this.tsmiLine1.Name = "tsmiLine1";
            this.tsmiLine1.Size = new System.Drawing.Size(243, 6);
            // 
            // tsmiOpenOperation
            // 
            this.tsmiOpenOperation.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenOperation.Image")));
            this.tsmiOpenOperation.Name = "tsmiOpenOperation";
            this.tsmiOpenOperation.Size = new System.Drawing.Size(246, 26);
            this.tsmiOpenOperation.Text = "Показать операцию";
            this.tsmiOpenOperation.Click += new System.EventHandler(this.tsmiOpenOperation_Click);
            // 
            // tsmiCreateDocCopy
            // 
            this.tsmiCreateDocCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCreateDocCopy.Image")));
            this.tsmiCreateDocCopy.Name = "tsmiCreateDocCopy";
            this.tsmiCreateDocCopy.Size = new System.Drawing.Size(246, 26);
            this.tsmiCreateDocCopy.Text = "Создать на основании";
            this.tsmiCreateDocCopy.Click += new System.EventHandler(this.tsmiCreateDocCopy_Click);
            // 
            // kcmColumnProp
            // 
            this.kcmColumnProp.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems2,
            this.kryptonContextMenuSeparator2,
            this.kcmchbEnableAlternStyle,
            this.kryptonContextMenuSeparator1,
            this.kryptonContextMenuHeading1,
            this.kcmBackColor,
            this.kryptonContextMenuHeading2,
            this.kcmFontColor});
            this.kcmColumnProp.Opening += new System.ComponentModel.CancelEventHandler(this.kcmColumnProp_Opening);
            // 
            // kryptonContextMenuItems2
            // 
            this.kryptonContextMenuItems2.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.krcmiColumnProp});
            // 
            // krcmiColumnProp
            // 
            this.krcmiColumnProp.Text = "Настройки";
            this.krcmiColumnProp.Click += new System.EventHandler(this.krcmiColumnProp_Click);
            // 
            // kcmchbEnableAlternStyle
            // 
            this.kcmchbEnableAlternStyle.AutoClose = true;
            this.kcmchbEnableAlternStyle.Checked = true;
            this.kcmchbEnableAlternStyle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.kcmchbEnableAlternStyle.ExtraText = "";
            this.kcmchbEnableAlternStyle.LabelStyle = Krypton.Toolkit.LabelStyle.NormalControl;
            this.kcmchbEnableAlternStyle.Text = "Чередовать цвета строк";
            this.kcmchbEnableAlternStyle.CheckedChanged += new System.EventHandler(this.kcmchbEnableAlternStyle_CheckedChanged);
            // 
            // kryptonContextMenuHeading1
            // 
            this.kryptonContextMenuHeading1.ExtraText = "";
            this.kryptonContextMenuHeading1.Tag = "";
            this.kryptonContextMenuHeading1.Text = "Цвет столбца";
            // 
            // kcmBackColor
            // 
            this.kcmBackColor.SelectedColorChanged += new System.EventHandler<Krypton.Toolkit.ColorEventArgs>(this.kcmBackColor_SelectedColorChanged);
            // 
            // kryptonContextMenuHeading2
            // 
            this.kryptonContextMenuHeading2.ExtraText = "";
            this.kryptonContextMenuHeading2.Tag = "";
            this.kryptonContextMenuHeading2.Text = "Цвет текста";
            // 
            // kcmFontColor
            // 
            this.kcmFontColor.SelectedColorChanged += new System.EventHandler<Krypton.Toolkit.ColorEventArgs>(this.kcmFontColor_SelectedColorChanged);
            // 
            // kryptonContextMenuImageSelect1
            // 
            this.kryptonContextMenuImageSelect1.ButtonStyle = Krypton.Toolkit.ButtonStyle.LowProfile;
            // 
            // kryptonContextMenuCheckButton1
            // 
            this.kryptonContextMenuCheckButton1.ButtonStyle = Krypton.Toolkit.ButtonStyle.Standalone;
            this.kryptonContextMenuCheckButton1.Text = "CheckButton";
            // 
            // kryptonContextMenuRadioButton1
            // 
            this.kryptonContextMenuRadioButton1.ExtraText = "";
            this.kryptonContextMenuRadioButton1.LabelStyle = Krypton.Toolkit.LabelStyle.NormalControl;
            // 
            // FReportPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1233, 572);
            this.Controls.Add(this.tlpFilter);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.msMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.msMain;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FReportPreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FReportPreview";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FReportPreview_FormClosing);
            this.Load += new System.EventHandler(this.FReportPreview_Load);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.tlpFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.pFilter.ResumeLayout(false);
            this.pFilter.PerformLayout();
            this.tlpRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
