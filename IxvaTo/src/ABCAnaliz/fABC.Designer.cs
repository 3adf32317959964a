namespace IxvaTo.ABCAnaliz
{
    partial class fABC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend4 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fABC));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.chartTotal = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btnApply = new System.Windows.Forms.Button();
            this.ktbObject = new Krypton.Toolkit.KryptonTextBox();
            this.bsaObject = new Krypton.Toolkit.ButtonSpecAny();
            this.bsaRemoveObjects = new Krypton.Toolkit.ButtonSpecAny();
            this.ktbGoodsGroups = new Krypton.Toolkit.KryptonTextBox();
            this.bsaGoodsGroups = new Krypton.Toolkit.ButtonSpecAny();
            this.bsaRemoveGoodsGroups = new Krypton.Toolkit.ButtonSpecAny();
            this.lblGoodsGroups = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dtpDateStart = new System.Windows.Forms.DateTimePicker();
            this.dgvReport = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtpDateEnd = new System.Windows.Forms.DateTimePicker();
            this.lblObject = new System.Windows.Forms.Label();
            this.chartQuantity = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.cbRealQuantity = new System.Windows.Forms.ComboBox();
            this.kryptonToolStrip1 = new Krypton.Toolkit.KryptonToolStrip();
            this.tsbImportExcel = new System.Windows.Forms.ToolStripButton();
            this.GoodCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GoodName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRealQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PercentFromSalesQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AbcQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesPriceOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PercentFromSalesPriceOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AbcSalesPriceOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartQuantity)).BeginInit();
            this.kryptonToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 161F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.chartTotal, 3, 5);
            this.tlpMain.Controls.Add(this.btnApply, 0, 3);
            this.tlpMain.Controls.Add(this.ktbObject, 3, 1);
            this.tlpMain.Controls.Add(this.ktbGoodsGroups, 3, 0);
            this.tlpMain.Controls.Add(this.lblGoodsGroups, 2, 0);
            this.tlpMain.Controls.Add(this.lblStartDate, 0, 0);
            this.tlpMain.Controls.Add(this.dtpDateStart, 1, 0);
            this.tlpMain.Controls.Add(this.dgvReport, 0, 4);
            this.tlpMain.Controls.Add(this.lblEndDate, 0, 1);
            this.tlpMain.Controls.Add(this.dtpDateEnd, 1, 1);
            this.tlpMain.Controls.Add(this.lblObject, 2, 1);
            this.tlpMain.Controls.Add(this.chartQuantity, 3, 4);
            this.tlpMain.Controls.Add(this.cbRealQuantity, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 6;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Size = new System.Drawing.Size(1043, 567);
            this.tlpMain.TabIndex = 1;
            // 
            // chartTotal
            // 
            chartArea3.Name = "ChartArea1";
            this.chartTotal.ChartAreas.Add(chartArea3);
            this.chartTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            legend3.Name = "Legend1";
            this.chartTotal.Legends.Add(legend3);
            this.chartTotal.Location = new System.Drawing.Point(670, 366);
            this.chartTotal.Name = "chartTotal";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            this.chartTotal.Series.Add(series3);
            this.chartTotal.Size = new System.Drawing.Size(369, 197);
            this.chartTotal.TabIndex = 21;
            this.chartTotal.Text = "ABC анализ по сумме";
            this.chartTotal.TextAntiAliasingQuality = System.Windows.Forms.DataVisualization.Charting.TextAntiAliasingQuality.Normal;
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.Color.DarkOrange;
            this.tlpMain.SetColumnSpan(this.btnApply, 4);
            this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApply.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.Location = new System.Drawing.Point(1, 106);
            this.btnApply.Margin = new System.Windows.Forms.Padding(0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(1041, 52);
            this.btnApply.TabIndex = 19;
            this.btnApply.Text = "Сформировать";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // ktbObject
            // 
            this.ktbObject.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaObject,
            this.bsaRemoveObjects});
            // 
            // 
            // 
            this.ktbObject.CueHint.CueHintText = "Выберите объект";
            this.ktbObject.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbObject.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbObject.Location = new System.Drawing.Point(672, 40);
            this.ktbObject.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.ktbObject.Name = "ktbObject";
            this.ktbObject.PaletteMode = Krypton.Toolkit.PaletteMode.Office2010BlueMouseOver;
            this.ktbObject.ReadOnly = true;
            this.ktbObject.Size = new System.Drawing.Size(365, 30);
            this.ktbObject.TabIndex = 18;
            this.ktbObject.WordWrap = false;
            // 
            // bsaObject
            // 
            this.bsaObject.Style = Krypton.Toolkit.PaletteButtonStyle.Alternate;
            this.bsaObject.Text = "...";
            this.bsaObject.UniqueName = "12898032c3c14b61ab1207788191ac3f";
            this.bsaObject.Click += new System.EventHandler(this.bsaObject_Click);
            // 
            // bsaRemoveObjects
            // 
            this.bsaRemoveObjects.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bsaRemoveObjects.Text = "X";
            this.bsaRemoveObjects.UniqueName = "996570cd300c4ac48df10e2644052a17";
            this.bsaRemoveObjects.Click += new System.EventHandler(this.bsaRemoveObjects_Click);
            // 
            // ktbGoodsGroups
            // 
            this.ktbGoodsGroups.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaGoodsGroups,
            this.bsaRemoveGoodsGroups});
            // 
            // 
            // 
            this.ktbGoodsGroups.CueHint.CueHintText = "Выберите группы товаров";
            this.ktbGoodsGroups.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbGoodsGroups.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbGoodsGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbGoodsGroups.Location = new System.Drawing.Point(672, 5);
            this.ktbGoodsGroups.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.ktbGoodsGroups.Name = "ktbGoodsGroups";
            this.ktbGoodsGroups.PaletteMode = Krypton.Toolkit.PaletteMode.Office2010BlueMouseOver;
            this.ktbGoodsGroups.ReadOnly = true;
            this.ktbGoodsGroups.Size = new System.Drawing.Size(365, 30);
            this.ktbGoodsGroups.TabIndex = 17;
            this.ktbGoodsGroups.WordWrap = false;
            // 
            // bsaGoodsGroups
            // 
            this.bsaGoodsGroups.Style = Krypton.Toolkit.PaletteButtonStyle.Alternate;
            this.bsaGoodsGroups.Text = "...";
            this.bsaGoodsGroups.UniqueName = "12898032c3c14b61ab1207788191ac3f";
            this.bsaGoodsGroups.Click += new System.EventHandler(this.bsaGoodsGroups_Click);
            // 
            // bsaRemoveGoodsGroups
            // 
            this.bsaRemoveGoodsGroups.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bsaRemoveGoodsGroups.Text = "X";
            this.bsaRemoveGoodsGroups.UniqueName = "996570cd300c4ac48df10e2644052a17";
            this.bsaRemoveGoodsGroups.Click += new System.EventHandler(this.bsaRemoveGoodsGroups_Click);
            // 
            // lblGoodsGroups
            // 
            this.lblGoodsGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGoodsGroups.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblGoodsGroups.Location = new System.Drawing.Point(508, 1);
            this.lblGoodsGroups.Name = "lblGoodsGroups";
            this.lblGoodsGroups.Size = new System.Drawing.Size(155, 34);
            this.lblGoodsGroups.TabIndex = 2;
            this.lblGoodsGroups.Text = "Группы товаров";
            this.lblGoodsGroups.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStartDate.Location = new System.Drawing.Point(4, 1);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(121, 34);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "От даты";
            this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpDateStart
            // 
            this.dtpDateStart.CustomFormat = "dd MMMM yyyy HH:mm";
            this.dtpDateStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpDateStart.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dtpDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateStart.Location = new System.Drawing.Point(134, 5);
            this.dtpDateStart.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.dtpDateStart.Name = "dtpDateStart";
            this.dtpDateStart.ShowCheckBox = true;
            this.dtpDateStart.Size = new System.Drawing.Size(365, 26);
            this.dtpDateStart.TabIndex = 7;
            // 
            // dgvReport
            // 
            this.dgvReport.AllowUserToAddRows = false;
            this.dgvReport.AllowUserToDeleteRows = false;
            this.dgvReport.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Wheat;
            this.dgvReport.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvReport.ColumnHeadersHeight = 36;
            this.dgvReport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GoodCode,
            this.GoodName,
            this.colRealQuantity,
            this.SalesQuantity,
            this.PercentFromSalesQuantity,
            this.AbcQuantity,
            this.SalesPriceOut,
            this.PercentFromSalesPriceOut,
            this.AbcSalesPriceOut});
            this.tlpMain.SetColumnSpan(this.dgvReport, 3);
            this.dgvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvReport.Location = new System.Drawing.Point(4, 161);
            this.dgvReport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.ReadOnly = true;
            this.dgvReport.RowHeadersVisible = false;
            this.dgvReport.RowHeadersWidth = 51;
            this.tlpMain.SetRowSpan(this.dgvReport, 2);
            this.dgvReport.RowTemplate.Height = 24;
            this.dgvReport.Size = new System.Drawing.Size(659, 403);
            this.dgvReport.TabIndex = 16;
            this.dgvReport.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvReport_RowPostPaint);
            // 
            // lblEndDate
            // 
            this.lblEndDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEndDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEndDate.Location = new System.Drawing.Point(4, 36);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(121, 34);
            this.lblEndDate.TabIndex = 1;
            this.lblEndDate.Text = "До даты";
            this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpDateEnd
            // 
            this.dtpDateEnd.CustomFormat = "dd MMMM yyyy HH:mm";
            this.dtpDateEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpDateEnd.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dtpDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateEnd.Location = new System.Drawing.Point(134, 40);
            this.dtpDateEnd.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.dtpDateEnd.Name = "dtpDateEnd";
            this.dtpDateEnd.ShowCheckBox = true;
            this.dtpDateEnd.Size = new System.Drawing.Size(365, 26);
            this.dtpDateEnd.TabIndex = 8;
            // 
            // lblObject
            // 
            this.lblObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObject.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObject.Location = new System.Drawing.Point(508, 36);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(155, 34);
            this.lblObject.TabIndex = 5;
            this.lblObject.Text = "Объект";
            this.lblObject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chartQuantity
            // 
            chartArea4.Name = "ChartArea1";
            this.chartQuantity.ChartAreas.Add(chartArea4);
            this.chartQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            legend4.Name = "Legend1";
            this.chartQuantity.Legends.Add(legend4);
            this.chartQuantity.Location = new System.Drawing.Point(670, 162);
            this.chartQuantity.Name = "chartQuantity";
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series4.Legend = "Legend1";
            series4.Name = "Series1";
            this.chartQuantity.Series.Add(series4);
            this.chartQuantity.Size = new System.Drawing.Size(369, 197);
            this.chartQuantity.TabIndex = 20;
            this.chartQuantity.Text = "ABC анализ по количеству";
            // 
            // cbRealQuantity
            // 
            this.tlpMain.SetColumnSpan(this.cbRealQuantity, 2);
            this.cbRealQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbRealQuantity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRealQuantity.FormattingEnabled = true;
            this.cbRealQuantity.Items.AddRange(new object[] {
            "Не отображать текущие количества.",
            "Остатки на конец периода.",
            "Остатки на сегодня."});
            this.cbRealQuantity.Location = new System.Drawing.Point(4, 74);
            this.cbRealQuantity.Name = "cbRealQuantity";
            this.cbRealQuantity.Size = new System.Drawing.Size(497, 25);
            this.cbRealQuantity.TabIndex = 22;
            // 
            // kryptonToolStrip1
            // 
            this.kryptonToolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonToolStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.kryptonToolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.kryptonToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbImportExcel});
            this.kryptonToolStrip1.Location = new System.Drawing.Point(0, 540);
            this.kryptonToolStrip1.Name = "kryptonToolStrip1";
            this.kryptonToolStrip1.Size = new System.Drawing.Size(1043, 27);
            this.kryptonToolStrip1.TabIndex = 2;
            this.kryptonToolStrip1.Text = "kryptonToolStrip1";
            // 
            // tsbImportExcel
            // 
            this.tsbImportExcel.BackColor = System.Drawing.Color.DarkOrange;
            this.tsbImportExcel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsbImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("tsbImportExcel.Image")));
            this.tsbImportExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbImportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImportExcel.Name = "tsbImportExcel";
            this.tsbImportExcel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsbImportExcel.Size = new System.Drawing.Size(182, 24);
            this.tsbImportExcel.Text = "Сохранить в MS Excel";
            this.tsbImportExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbImportExcel.Click += new System.EventHandler(this.tsbImportExcel_Click);
            // 
            // GoodCode
            // 
            this.GoodCode.DataPropertyName = "GoodCode";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.GoodCode.DefaultCellStyle = dataGridViewCellStyle2;
            this.GoodCode.HeaderText = "Код";
            this.GoodCode.MinimumWidth = 6;
            this.GoodCode.Name = "GoodCode";
            this.GoodCode.ReadOnly = true;
            this.GoodCode.Width = 125;
            // 
            // GoodName
            // 
            this.GoodName.DataPropertyName = "GoodName";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.GoodName.DefaultCellStyle = dataGridViewCellStyle3;
            this.GoodName.HeaderText = "Наименование";
            this.GoodName.MinimumWidth = 125;
            this.GoodName.Name = "GoodName";
            this.GoodName.ReadOnly = true;
            this.GoodName.Width = 125;
            // 
            // colRealQuantity
            // 
            this.colRealQuantity.DataPropertyName = "RealQuantity";
            this.colRealQuantity.HeaderText = "Количество на дату";
            this.colRealQuantity.MinimumWidth = 6;
            this.colRealQuantity.Name = "colRealQuantity";
            this.colRealQuantity.ReadOnly = true;
            this.colRealQuantity.Visible = false;
            this.colRealQuantity.Width = 125;
            // 
            // SalesQuantity
            // 
            this.SalesQuantity.DataPropertyName = "SalesQuantity";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N3";
            this.SalesQuantity.DefaultCellStyle = dataGridViewCellStyle4;
            this.SalesQuantity.HeaderText = "Количество";
            this.SalesQuantity.MinimumWidth = 6;
            this.SalesQuantity.Name = "SalesQuantity";
            this.SalesQuantity.ReadOnly = true;
            this.SalesQuantity.Width = 125;
            // 
            // PercentFromSalesQuantity
            // 
            this.PercentFromSalesQuantity.DataPropertyName = "PercentFromSalesQuantity";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "P2";
            this.PercentFromSalesQuantity.DefaultCellStyle = dataGridViewCellStyle5;
            this.PercentFromSalesQuantity.HeaderText = "Процент от общего объема продаж";
            this.PercentFromSalesQuantity.MinimumWidth = 6;
            this.PercentFromSalesQuantity.Name = "PercentFromSalesQuantity";
            this.PercentFromSalesQuantity.ReadOnly = true;
            this.PercentFromSalesQuantity.Width = 125;
            // 
            // AbcQuantity
            // 
            this.AbcQuantity.DataPropertyName = "AbcQuantity";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.White;
            this.AbcQuantity.DefaultCellStyle = dataGridViewCellStyle6;
            this.AbcQuantity.HeaderText = "Группа по количеству";
            this.AbcQuantity.MinimumWidth = 6;
            this.AbcQuantity.Name = "AbcQuantity";
            this.AbcQuantity.ReadOnly = true;
            this.AbcQuantity.Width = 125;
            // 
            // SalesPriceOut
            // 
            this.SalesPriceOut.DataPropertyName = "SalesPriceOut";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.SalesPriceOut.DefaultCellStyle = dataGridViewCellStyle7;
            this.SalesPriceOut.HeaderText = "Сумма выручки";
            this.SalesPriceOut.MinimumWidth = 6;
            this.SalesPriceOut.Name = "SalesPriceOut";
            this.SalesPriceOut.ReadOnly = true;
            this.SalesPriceOut.Width = 125;
            // 
            // PercentFromSalesPriceOut
            // 
            this.PercentFromSalesPriceOut.DataPropertyName = "PercentFromSalesPriceOut";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "P2";
            this.PercentFromSalesPriceOut.DefaultCellStyle = dataGridViewCellStyle8;
            this.PercentFromSalesPriceOut.HeaderText = "Процент от общего объёма выручки";
            this.PercentFromSalesPriceOut.MinimumWidth = 6;
            this.PercentFromSalesPriceOut.Name = "PercentFromSalesPriceOut";
            this.PercentFromSalesPriceOut.ReadOnly = true;
            this.PercentFromSalesPriceOut.Width = 125;
            // 
            // AbcSalesPriceOut
            // 
            this.AbcSalesPriceOut.DataPropertyName = "AbcSalesPriceOut";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.White;
            this.AbcSalesPriceOut.DefaultCellStyle = dataGridViewCellStyle9;
            this.AbcSalesPriceOut.HeaderText = "Группа по выручке";
            this.AbcSalesPriceOut.MinimumWidth = 6;
            this.AbcSalesPriceOut.Name = "AbcSalesPriceOut";
            this.AbcSalesPriceOut.ReadOnly = true;
            this.AbcSalesPriceOut.Width = 125;
            // 
            // fABC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1043, 567);
            this.Controls.Add(this.kryptonToolStrip1);
            this.Controls.Add(this.tlpMain);
            this.Name = "fABC";
            this.Text = "ABC анализ";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartQuantity)).EndInit();
            this.kryptonToolStrip1.ResumeLayout(false);
            this.kryptonToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblGoodsGroups;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.DateTimePicker dtpDateStart;
        private LormeVan.UI.Components.TeltaRexDataGridView dgvReport;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.DateTimePicker dtpDateEnd;
        private System.Windows.Forms.Label lblObject;
        private Krypton.Toolkit.KryptonTextBox ktbGoodsGroups;
        private Krypton.Toolkit.ButtonSpecAny bsaGoodsGroups;
        private Krypton.Toolkit.ButtonSpecAny bsaRemoveGoodsGroups;
        private Krypton.Toolkit.KryptonTextBox ktbObject;
        private Krypton.Toolkit.ButtonSpecAny bsaObject;
        private Krypton.Toolkit.ButtonSpecAny bsaRemoveObjects;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartQuantity;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartTotal;
        private Krypton.Toolkit.KryptonToolStrip kryptonToolStrip1;
        private System.Windows.Forms.ToolStripButton tsbImportExcel;
        private System.Windows.Forms.ComboBox cbRealQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn GoodCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn GoodName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRealQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentFromSalesQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn AbcQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesPriceOut;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentFromSalesPriceOut;
        private System.Windows.Forms.DataGridViewTextBoxColumn AbcSalesPriceOut;
    }
}
