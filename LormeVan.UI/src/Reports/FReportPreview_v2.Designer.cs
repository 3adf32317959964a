namespace LormeVan.UI.Reports
{
    partial class FReportPreview_v2
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FReportPreview_v2));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.ktbSelectedText = new Krypton.Toolkit.KryptonTextBox();
            this.baYandexSearch = new Krypton.Toolkit.ButtonSpecAny();
            this.khgDiagram = new Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup2 = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.pnlDiagram = new System.Windows.Forms.Panel();
            this.khgSelectFilter = new Krypton.Toolkit.KryptonHeaderGroup();
            this.btnFilterShow = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSelectFilter = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ktbSearch = new Krypton.Toolkit.KryptonTextBox();
            this.khgFilter = new Krypton.Toolkit.KryptonHeaderGroup();
            this.btnApply = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.btnClear = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgTypeReport = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.cmsTypeReport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnShow = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.btnEditTemplate = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.btnShowFile = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.tlpFilters = new System.Windows.Forms.TableLayoutPanel();
            this.khgInfo = new Krypton.Toolkit.KryptonHeaderGroup();
            this.btnInfoShow = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.pFilter = new System.Windows.Forms.Panel();
            this.tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.pTotal = new System.Windows.Forms.Panel();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.khgReport = new Krypton.Toolkit.KryptonHeaderGroup();
            this.bshgOptions = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.cmsOptionsGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOptionsGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAlternativeRowColor = new System.Windows.Forms.ToolStripMenuItem();
            this.bshgPrint = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.cmsPrint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiLabelPricePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLabelPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTablePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.bshgExport = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.cmsExport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiExportXML = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.ttComboText = new System.Windows.Forms.ToolTip(this.components);
            this.kcmColumnProp = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuHeading1 = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kcmBackColor = new Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.kryptonContextMenuHeading2 = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kcmFontColor = new Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOpenGood = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenAttribute = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenPartner = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenOrganizations = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenUser = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOpenOperation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCreateDocCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCreateOperations = new System.Windows.Forms.ToolStripMenuItem();
            this.sfdExport = new System.Windows.Forms.SaveFileDialog();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgDiagram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgDiagram.Panel)).BeginInit();
            this.khgDiagram.Panel.SuspendLayout();
            this.khgDiagram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgSelectFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgSelectFilter.Panel)).BeginInit();
            this.khgSelectFilter.Panel.SuspendLayout();
            this.khgSelectFilter.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgFilter.Panel)).BeginInit();
            this.khgFilter.Panel.SuspendLayout();
            this.khgFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgInfo.Panel)).BeginInit();
            this.khgInfo.Panel.SuspendLayout();
            this.khgInfo.SuspendLayout();
            this.pFilter.SuspendLayout();
            this.tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgReport.Panel)).BeginInit();
            this.khgReport.SuspendLayout();
            this.cmsOptionsGrid.SuspendLayout();
            this.cmsPrint.SuspendLayout();
            this.cmsExport.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 308F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpMain.Controls.Add(this.ktbSelectedText, 1, 2);
            this.tlpMain.Controls.Add(this.khgDiagram, 0, 1);
            this.tlpMain.Controls.Add(this.khgSelectFilter, 3, 0);
            this.tlpMain.Controls.Add(this.ktbSearch, 1, 3);
            this.tlpMain.Controls.Add(this.khgFilter, 0, 0);
            this.tlpMain.Controls.Add(this.khgInfo, 2, 0);
            this.tlpMain.Controls.Add(this.khgReport, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(2);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tlpMain.Size = new System.Drawing.Size(812, 448);
            this.tlpMain.TabIndex = 0;
            // 
            // ktbSelectedText
            // 
            this.ktbSelectedText.AlwaysActive = false;
            this.ktbSelectedText.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.baYandexSearch});
            this.ktbSelectedText.CueHint.Color1 = System.Drawing.Color.Gainsboro;
            this.ktbSelectedText.CueHint.CueHintText = "";
            this.ktbSelectedText.CueHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSelectedText.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbSelectedText.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.ktbSelectedText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbSelectedText.HideSelection = false;
            this.ktbSelectedText.Location = new System.Drawing.Point(310, 386);
            this.ktbSelectedText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 3);
            this.ktbSelectedText.MaxLength = 25;
            this.ktbSelectedText.Multiline = true;
            this.ktbSelectedText.Name = "ktbSelectedText";
            this.ktbSelectedText.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.ktbSelectedText.ReadOnly = true;
            this.ktbSelectedText.Size = new System.Drawing.Size(140, 17);
            this.ktbSelectedText.StateCommon.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.ktbSelectedText.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Bottom | Krypton.Toolkit.PaletteDrawBorders.Left | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.ktbSelectedText.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSelectedText.TabIndex = 9;
            this.ktbSelectedText.ToolTipValues.Description = "";
            this.ktbSelectedText.ToolTipValues.Heading = "";
            this.ktbSelectedText.ToolTipValues.Image = null;
            // 
            // baYandexSearch
            // 
            this.baYandexSearch.Image = ((System.Drawing.Image)(resources.GetObject("baYandexSearch.Image")));
            this.baYandexSearch.Text = "Найдётся всё";
            this.baYandexSearch.UniqueName = "ddabbd580db940c8b88a75b5eb5723ab";
            this.baYandexSearch.Click += new System.EventHandler(this.baYandexSearch_Click);
            // 
            // khgDiagram
            // 
            this.khgDiagram.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup2});
            this.khgDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgDiagram.HeaderVisibleSecondary = false;
            this.khgDiagram.Location = new System.Drawing.Point(310, 195);
            this.khgDiagram.Margin = new System.Windows.Forms.Padding(2);
            this.khgDiagram.Name = "khgDiagram";
            this.khgDiagram.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            // 
            // khgDiagram.Panel
            // 
            this.khgDiagram.Panel.Controls.Add(this.pnlDiagram);
            this.khgDiagram.Size = new System.Drawing.Size(140, 189);
            this.khgDiagram.StateNormal.HeaderPrimary.Content.LongText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgDiagram.StateNormal.HeaderPrimary.Content.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.khgDiagram.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.khgDiagram.TabIndex = 8;
            this.khgDiagram.ValuesPrimary.Heading = "Диаграмма";
            this.khgDiagram.ValuesPrimary.Image = null;
            this.khgDiagram.CollapsedChanged += new System.EventHandler(this.khgDiagram_CollapsedChanged);
            this.khgDiagram.DoubleClick += new System.EventHandler(this.khgDiagram_DoubleClick);
            // 
            // buttonSpecHeaderGroup2
            // 
            this.buttonSpecHeaderGroup2.Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown;
            this.buttonSpecHeaderGroup2.UniqueName = "btnInfoShow";
            // 
            // pnlDiagram
            // 
            this.pnlDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDiagram.Location = new System.Drawing.Point(0, 0);
            this.pnlDiagram.Margin = new System.Windows.Forms.Padding(2);
            this.pnlDiagram.Name = "pnlDiagram";
            this.pnlDiagram.Size = new System.Drawing.Size(138, 151);
            this.pnlDiagram.TabIndex = 0;
            // 
            // khgSelectFilter
            // 
            this.khgSelectFilter.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnFilterShow});
            this.khgSelectFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgSelectFilter.HeaderVisibleSecondary = false;
            this.khgSelectFilter.Location = new System.Drawing.Point(634, 2);
            this.khgSelectFilter.Margin = new System.Windows.Forms.Padding(2);
            this.khgSelectFilter.Name = "khgSelectFilter";
            this.khgSelectFilter.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            // 
            // khgSelectFilter.Panel
            // 
            this.khgSelectFilter.Panel.Controls.Add(this.panel1);
            this.tlpMain.SetRowSpan(this.khgSelectFilter, 3);
            this.khgSelectFilter.Size = new System.Drawing.Size(176, 402);
            this.khgSelectFilter.StateCommon.HeaderPrimary.Content.LongText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgSelectFilter.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 85.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgSelectFilter.StateCommon.HeaderPrimary.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.False;
            this.khgSelectFilter.StateCommon.HeaderPrimary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.khgSelectFilter.StateCommon.HeaderPrimary.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.khgSelectFilter.StateNormal.HeaderPrimary.Content.LongText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgSelectFilter.StateNormal.HeaderPrimary.Content.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.khgSelectFilter.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.khgSelectFilter.TabIndex = 7;
            this.khgSelectFilter.ValuesPrimary.Description = "Примененные фильтры";
            this.khgSelectFilter.ValuesPrimary.Heading = "";
            this.khgSelectFilter.ValuesPrimary.Image = null;
            this.khgSelectFilter.CollapsedChanged += new System.EventHandler(this.khgSelectFilter_CollapsedChanged);
            this.khgSelectFilter.DoubleClick += new System.EventHandler(this.khgSelectFilter_DoubleClick);
            // 
            // btnFilterShow
            // 
            this.btnFilterShow.Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowRight;
            this.btnFilterShow.UniqueName = "btnFilterShow";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(174, 364);
            this.panel1.TabIndex = 6;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.OldLace;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlSelectFilter, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(174, 364);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // pnlSelectFilter
            // 
            this.pnlSelectFilter.AllowDrop = true;
            this.pnlSelectFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlSelectFilter.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSelectFilter.Name = "pnlSelectFilter";
            this.pnlSelectFilter.Size = new System.Drawing.Size(174, 364);
            this.pnlSelectFilter.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 364);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(174, 1);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ktbSearch
            // 
            this.ktbSearch.AlwaysActive = false;
            this.tlpMain.SetColumnSpan(this.ktbSearch, 3);
            this.ktbSearch.CueHint.Color1 = System.Drawing.Color.Silver;
            this.ktbSearch.CueHint.CueHintText = "Поиск";
            this.ktbSearch.CueHint.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSearch.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbSearch.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbSearch.HideSelection = false;
            this.ktbSearch.Location = new System.Drawing.Point(310, 408);
            this.ktbSearch.Margin = new System.Windows.Forms.Padding(2);
            this.ktbSearch.MaxLength = 25;
            this.ktbSearch.Name = "ktbSearch";
            this.ktbSearch.Size = new System.Drawing.Size(500, 38);
            this.ktbSearch.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSearch.StateCommon.Content.Padding = new System.Windows.Forms.Padding(8);
            this.ktbSearch.TabIndex = 6;
            this.ktbSearch.ToolTipValues.Description = "";
            this.ktbSearch.ToolTipValues.Heading = "";
            this.ktbSearch.ToolTipValues.Image = null;
            this.ktbSearch.TextChanged += new System.EventHandler(this.ktbSearch_TextChanged);
            // 
            // khgFilter
            // 
            this.khgFilter.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnApply,
            this.btnClear,
            this.bshgTypeReport,
            this.btnShow,
            this.btnEditTemplate,
            this.btnShowFile});
            this.khgFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgFilter.Location = new System.Drawing.Point(0, 0);
            this.khgFilter.Margin = new System.Windows.Forms.Padding(0);
            this.khgFilter.Name = "khgFilter";
            this.khgFilter.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            // 
            // khgFilter.Panel
            // 
            this.khgFilter.Panel.AutoScroll = true;
            this.khgFilter.Panel.Controls.Add(this.tlpFilters);
            this.tlpMain.SetRowSpan(this.khgFilter, 4);
            this.khgFilter.Size = new System.Drawing.Size(308, 448);
            this.khgFilter.TabIndex = 1;
            this.khgFilter.ValuesPrimary.Heading = "";
            this.khgFilter.ValuesPrimary.Image = null;
            this.khgFilter.ValuesSecondary.Heading = "";
            this.khgFilter.CollapsedChanged += new System.EventHandler(this.khgFilter_CollapsedChanged);
            // 
            // btnApply
            // 
            this.btnApply.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.btnApply.Image = ((System.Drawing.Image)(resources.GetObject("btnApply.Image")));
            this.btnApply.Text = "Сформировать";
            this.btnApply.UniqueName = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnClear
            // 
            this.btnClear.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.btnClear.Image = global::LormeVan.UI.Properties.Resources.ClearTable;
            this.btnClear.Text = "Сброс";
            this.btnClear.UniqueName = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // bshgTypeReport
            // 
            this.bshgTypeReport.ContextMenuStrip = this.cmsTypeReport;
            this.bshgTypeReport.Text = "Вид";
            this.bshgTypeReport.UniqueName = "6f0946a1eff2418e98bd973c5d8b78f8";
            this.bshgTypeReport.Visible = false;
            // 
            // cmsTypeReport
            // 
            this.cmsTypeReport.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsTypeReport.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsTypeReport.Name = "cmsTypeReport";
            this.cmsTypeReport.Size = new System.Drawing.Size(61, 4);
            this.cmsTypeReport.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsmiTypeReport_DropDownItemClicked);
            // 
            // btnShow
            // 
            this.btnShow.Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowLeft;
            this.btnShow.UniqueName = "btnShow";
            // 
            // btnEditTemplate
            // 
            this.btnEditTemplate.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.btnEditTemplate.Image = global::LormeVan.UI.Properties.Resources.DocumentEdit;
            this.btnEditTemplate.UniqueName = "3f3f73d058bd461888ea1f009975fd69";
            this.btnEditTemplate.Visible = false;
            this.btnEditTemplate.Click += new System.EventHandler(this.btnEditTemplate_Click);
            // 
            // btnShowFile
            // 
            this.btnShowFile.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.btnShowFile.Image = global::LormeVan.UI.Properties.Resources.Properties32;
            this.btnShowFile.UniqueName = "0aa9e542e3f44cfb84e09bb7d179d082";
            this.btnShowFile.Click += new System.EventHandler(this.btnShowFile_Click);
            // 
            // tlpFilters
            // 
            this.tlpFilters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpFilters.BackColor = System.Drawing.Color.Transparent;
            this.tlpFilters.ColumnCount = 2;
            this.tlpFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFilters.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tlpFilters.Location = new System.Drawing.Point(0, 0);
            this.tlpFilters.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFilters.Name = "tlpFilters";
            this.tlpFilters.RowCount = 1;
            this.tlpFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 410F));
            this.tlpFilters.Size = new System.Drawing.Size(306, 368);
            this.tlpFilters.TabIndex = 4;
            // 
            // khgInfo
            // 
            this.khgInfo.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnInfoShow});
            this.khgInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgInfo.HeaderVisibleSecondary = false;
            this.khgInfo.Location = new System.Drawing.Point(454, 2);
            this.khgInfo.Margin = new System.Windows.Forms.Padding(2);
            this.khgInfo.Name = "khgInfo";
            this.khgInfo.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            // 
            // khgInfo.Panel
            // 
            this.khgInfo.Panel.Controls.Add(this.pFilter);
            this.tlpMain.SetRowSpan(this.khgInfo, 3);
            this.khgInfo.Size = new System.Drawing.Size(176, 402);
            this.khgInfo.StateNormal.HeaderPrimary.Content.LongText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgInfo.StateNormal.HeaderPrimary.Content.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.khgInfo.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.khgInfo.TabIndex = 2;
            this.khgInfo.ValuesPrimary.Heading = "Информация";
            this.khgInfo.ValuesPrimary.Image = null;
            this.khgInfo.CollapsedChanged += new System.EventHandler(this.khgInfo_CollapsedChanged);
            // 
            // btnInfoShow
            // 
            this.btnInfoShow.Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowRight;
            this.btnInfoShow.UniqueName = "btnInfoShow";
            // 
            // pFilter
            // 
            this.pFilter.Controls.Add(this.tlpRight);
            this.pFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pFilter.Location = new System.Drawing.Point(0, 0);
            this.pFilter.Margin = new System.Windows.Forms.Padding(2);
            this.pFilter.Name = "pFilter";
            this.pFilter.Size = new System.Drawing.Size(174, 364);
            this.pFilter.TabIndex = 6;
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
            this.tlpRight.Size = new System.Drawing.Size(174, 364);
            this.tlpRight.TabIndex = 5;
            // 
            // pTotal
            // 
            this.pTotal.AllowDrop = true;
            this.pTotal.AutoScroll = true;
            this.pTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pTotal.Location = new System.Drawing.Point(0, 0);
            this.pTotal.Margin = new System.Windows.Forms.Padding(0);
            this.pTotal.Name = "pTotal";
            this.pTotal.Size = new System.Drawing.Size(174, 364);
            this.pTotal.TabIndex = 3;
            // 
            // pbPreview
            // 
            this.pbPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbPreview.Location = new System.Drawing.Point(0, 364);
            this.pbPreview.Margin = new System.Windows.Forms.Padding(0);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(174, 1);
            this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPreview.TabIndex = 0;
            this.pbPreview.TabStop = false;
            this.pbPreview.Click += new System.EventHandler(this.pbPreview_Click);
            // 
            // khgReport
            // 
            this.khgReport.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.bshgOptions,
            this.bshgPrint,
            this.bshgExport});
            this.khgReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgReport.HeaderStyleSecondary = Krypton.Toolkit.HeaderStyle.Form;
            this.khgReport.Location = new System.Drawing.Point(310, 2);
            this.khgReport.Margin = new System.Windows.Forms.Padding(2);
            this.khgReport.Name = "khgReport";
            this.khgReport.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.khgReport.Size = new System.Drawing.Size(140, 189);
            this.khgReport.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgReport.StateCommon.HeaderSecondary.Border.Color1 = System.Drawing.Color.Silver;
            this.khgReport.StateCommon.HeaderSecondary.Border.Draw = Krypton.Toolkit.InheritBool.True;
            this.khgReport.StateCommon.HeaderSecondary.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom | Krypton.Toolkit.PaletteDrawBorders.Left | Krypton.Toolkit.PaletteDrawBorders.Right;
            this.khgReport.TabIndex = 3;
            this.khgReport.ValuesPrimary.Heading = "Отчет";
            this.khgReport.ValuesPrimary.Image = null;
            // 
            // bshgOptions
            // 
            this.bshgOptions.ContextMenuStrip = this.cmsOptionsGrid;
            this.bshgOptions.Image = ((System.Drawing.Image)(resources.GetObject("bshgOptions.Image")));
            this.bshgOptions.UniqueName = "506e71dbf7d644f6a5c2e030012d44cc";
            // 
            // cmsOptionsGrid
            // 
            this.cmsOptionsGrid.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsOptionsGrid.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsOptionsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOptionsGrid,
            this.tsmiAlternativeRowColor});
            this.cmsOptionsGrid.Name = "cmsOptionsGrid";
            this.cmsOptionsGrid.Size = new System.Drawing.Size(205, 48);
            this.cmsOptionsGrid.Opening += new System.ComponentModel.CancelEventHandler(this.cmsOptionsGrid_Opening);
            // 
            // tsmiOptionsGrid
            // 
            this.tsmiOptionsGrid.Name = "tsmiOptionsGrid";
            this.tsmiOptionsGrid.Size = new System.Drawing.Size(204, 22);
            this.tsmiOptionsGrid.Text = "Настройки";
            this.tsmiOptionsGrid.Click += new System.EventHandler(this.tsmiOptionsGrid_Click);
            // 
            // tsmiAlternativeRowColor
            // 
            this.tsmiAlternativeRowColor.Checked = true;
            this.tsmiAlternativeRowColor.CheckOnClick = true;
            this.tsmiAlternativeRowColor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAlternativeRowColor.Name = "tsmiAlternativeRowColor";
            this.tsmiAlternativeRowColor.Size = new System.Drawing.Size(204, 22);
            this.tsmiAlternativeRowColor.Text = "Чередовать цвета строк";
            this.tsmiAlternativeRowColor.CheckedChanged += new System.EventHandler(this.kcmchbEnableAlternStyle_CheckedChanged);
            // 
            // bshgPrint
            // 
            this.bshgPrint.ContextMenuStrip = this.cmsPrint;
            this.bshgPrint.Image = ((System.Drawing.Image)(resources.GetObject("bshgPrint.Image")));
            this.bshgPrint.UniqueName = "ed3e9a1f331b471e8111ecc47d24b383";
            // 
            // cmsPrint
            // 
            this.cmsPrint.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsPrint.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsPrint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLabelPricePrint,
            this.tsmiLabelPrint,
            this.tsmiTablePrint,
            this.tsmiShowPreview});
            this.cmsPrint.Name = "cmsOptionsGrid";
            this.cmsPrint.Size = new System.Drawing.Size(158, 92);
            // 
            // tsmiLabelPricePrint
            // 
            this.tsmiLabelPricePrint.Name = "tsmiLabelPricePrint";
            this.tsmiLabelPricePrint.Size = new System.Drawing.Size(157, 22);
            this.tsmiLabelPricePrint.Text = "Ценник";
            this.tsmiLabelPricePrint.Click += new System.EventHandler(this.tsmiLabelPricePrint_Click);
            // 
            // tsmiLabelPrint
            // 
            this.tsmiLabelPrint.Name = "tsmiLabelPrint";
            this.tsmiLabelPrint.Size = new System.Drawing.Size(157, 22);
            this.tsmiLabelPrint.Text = "Этикетка";
            this.tsmiLabelPrint.Click += new System.EventHandler(this.tsmiLabelPrint_Click);
            // 
            // tsmiTablePrint
            // 
            this.tsmiTablePrint.Name = "tsmiTablePrint";
            this.tsmiTablePrint.Size = new System.Drawing.Size(157, 22);
            this.tsmiTablePrint.Text = "Таблица";
            this.tsmiTablePrint.Click += new System.EventHandler(this.tsmiTablePrint_Click);
            // 
            // tsmiShowPreview
            // 
            this.tsmiShowPreview.CheckOnClick = true;
            this.tsmiShowPreview.Name = "tsmiShowPreview";
            this.tsmiShowPreview.Size = new System.Drawing.Size(157, 22);
            this.tsmiShowPreview.Text = "Предпросмотр";
            // 
            // bshgExport
            // 
            this.bshgExport.ContextMenuStrip = this.cmsExport;
            this.bshgExport.Image = ((System.Drawing.Image)(resources.GetObject("bshgExport.Image")));
            this.bshgExport.UniqueName = "459341a180024fa0899b6fd9ddf1fb43";
            // 
            // cmsExport
            // 
            this.cmsExport.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsExport.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsExport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExportXML,
            this.tsmiExportCSV,
            this.tsmiExportExcel});
            this.cmsExport.Name = "cmsOptionsGrid";
            this.cmsExport.Size = new System.Drawing.Size(102, 70);
            // 
            // tsmiExportXML
            // 
            this.tsmiExportXML.Name = "tsmiExportXML";
            this.tsmiExportXML.Size = new System.Drawing.Size(101, 22);
            this.tsmiExportXML.Text = "XML";
            this.tsmiExportXML.Click += new System.EventHandler(this.tsmiExportXML_Click);
            // 
            // tsmiExportCSV
            // 
            this.tsmiExportCSV.Name = "tsmiExportCSV";
            this.tsmiExportCSV.Size = new System.Drawing.Size(101, 22);
            this.tsmiExportCSV.Text = "CSV";
            this.tsmiExportCSV.Click += new System.EventHandler(this.tsmiExportCSV_Click);
            // 
            // tsmiExportExcel
            // 
            this.tsmiExportExcel.Name = "tsmiExportExcel";
            this.tsmiExportExcel.Size = new System.Drawing.Size(101, 22);
            this.tsmiExportExcel.Text = "Excel";
            this.tsmiExportExcel.Click += new System.EventHandler(this.tsmiExportExcel_Click);
            // 
            // ttMain
            // 
            this.ttMain.AutoPopDelay = 5000;
            this.ttMain.InitialDelay = 0;
            this.ttMain.ReshowDelay = 100;
            this.ttMain.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // kcmColumnProp
            // 
            this.kcmColumnProp.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuHeading1,
            this.kcmBackColor,
            this.kryptonContextMenuHeading2,
            this.kcmFontColor});
            this.kcmColumnProp.Opening += new System.ComponentModel.CancelEventHandler(this.kcmColumnProp_Opening);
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
            // cmsMain
            // 
            this.cmsMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenGood,
            this.tsmiOpenAttribute,
            this.tsmiOpenPartner,
            this.tsmiOpenObjects,
            this.tsmiOpenOrganizations,
            this.tsmiOpenUser,
            this.tsmiLine1,
            this.tsmiOpenOperation,
            this.tsmiCreateDocCopy,
            this.tsmiCreateOperations});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(218, 244);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // tsmiOpenGood
            // 
            this.tsmiOpenGood.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenGood.Image")));
            this.tsmiOpenGood.Name = "tsmiOpenGood";
            this.tsmiOpenGood.Size = new System.Drawing.Size(217, 26);
            this.tsmiOpenGood.Text = "Показать товар";
            this.tsmiOpenGood.Click += new System.EventHandler(this.tsmiOpenGood_Click);
            // 
            // tsmiOpenAttribute
            // 
            this.tsmiOpenAttribute.Name = "tsmiOpenAttribute";
            this.tsmiOpenAttribute.Size = new System.Drawing.Size(217, 26);
            this.tsmiOpenAttribute.Text = "Показать характеристику";
            this.tsmiOpenAttribute.Click += new System.EventHandler(this.tsmiOpenAttribute_Click);
            // 
            // tsmiOpenPartner
            // 
            this.tsmiOpenPartner.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenPartner.Image")));
            this.tsmiOpenPartner.Name = "tsmiOpenPartner";
            this.tsmiOpenPartner.Size = new System.Drawing.Size(217, 26);
            this.tsmiOpenPartner.Text = "Показать партнёра";
            this.tsmiOpenPartner.Click += new System.EventHandler(this.tsmiOpenPartner_Click);
            // 
            // tsmiOpenObjects
            // 
            this.tsmiOpenObjects.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenObjects.Image")));
            this.tsmiOpenObjects.Name = "tsmiOpenObjects";
            this.tsmiOpenObjects.Size = new System.Drawing.Size(217, 26);
            this.tsmiOpenObjects.Text = "Показать объект";
            this.tsmiOpenObjects.Click += new System.EventHandler(this.tsmiOpenObjects_Click);
            // 
            // tsmiOpenOrganizations
            // 
            this.tsmiOpenOrganizations.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenOrganizations.Image")));
            this.tsmiOpenOrganizations.Name = "tsmiOpenOrganizations";
            this.tsmiOpenOrganizations.Size = new System.Drawing.Size(217, 26);
            this.tsmiOpenOrganizations.Text = "Показать организацию";
            this.tsmiOpenOrganizations.Click += new System.EventHandler(this.tsmiOpenOrganizations_Click);
            // 
            // tsmiOpenUser
            // 
            this.tsmiOpenUser.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenUser.Image")));
            this.tsmiOpenUser.Name = "tsmiOpenUser";
            this.tsmiOpenUser.Size = new System.Drawing.Size(217, 26);
            this.tsmiOpenUser.Text = "Показать пользователя";
            this.tsmiOpenUser.Click += new System.EventHandler(this.tsmiOpenUser_Click);
            // 
            // tsmiLine1
            // 
            this.tsmiLine1.Name = "tsmiLine1";
            this.tsmiLine1.Size = new System.Drawing.Size(214, 6);
            // 
            // tsmiOpenOperation
            // 
            this.tsmiOpenOperation.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpenOperation.Image")));
            this.tsmiOpenOperation.Name = "tsmiOpenOperation";
            this.tsmiOpenOperation.Size = new System.Drawing.Size(217, 26);
            this.tsmiOpenOperation.Text = "Показать операцию";
            this.tsmiOpenOperation.Click += new System.EventHandler(this.tsmiOpenOperation_Click);
            // 
            // tsmiCreateDocCopy
            // 
            this.tsmiCreateDocCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCreateDocCopy.Image")));
            this.tsmiCreateDocCopy.Name = "tsmiCreateDocCopy";
            this.tsmiCreateDocCopy.Size = new System.Drawing.Size(217, 26);
            this.tsmiCreateDocCopy.Text = "Создать на основании";
            this.tsmiCreateDocCopy.Click += new System.EventHandler(this.tsmiCreateDocCopy_Click);
            // 
            // tsmiCreateOperations
            // 
            this.tsmiCreateOperations.Name = "tsmiCreateOperations";
            this.tsmiCreateOperations.Size = new System.Drawing.Size(217, 26);
            this.tsmiCreateOperations.Text = "Создать операцию";
            this.tsmiCreateOperations.Click += new System.EventHandler(this.tsmiCreateOperations_Click);
            // 
            // sfdExport
            // 
            this.sfdExport.Filter = "XML|*.xml|CSV|*.csv|Excel|*.xlsx|Все файлы|*.*";
            // 
            // FReportPreview_v2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 448);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FReportPreview_v2";
            this.Text = "FReportPreview_v2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FReportPreview_v2_FormClosing);
            this.Load += new System.EventHandler(this.FReportPreview_v2_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FReportPreview_v2_KeyDown);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgDiagram.Panel)).EndInit();
            this.khgDiagram.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgDiagram)).EndInit();
            this.khgDiagram.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgSelectFilter.Panel)).EndInit();
            this.khgSelectFilter.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgSelectFilter)).EndInit();
            this.khgSelectFilter.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgFilter.Panel)).EndInit();
            this.khgFilter.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgFilter)).EndInit();
            this.khgFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgInfo.Panel)).EndInit();
            this.khgInfo.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgInfo)).EndInit();
            this.khgInfo.ResumeLayout(false);
            this.pFilter.ResumeLayout(false);
            this.pFilter.PerformLayout();
            this.tlpRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgReport.Panel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgReport)).EndInit();
            this.khgReport.ResumeLayout(false);
            this.cmsOptionsGrid.ResumeLayout(false);
            this.cmsPrint.ResumeLayout(false);
            this.cmsExport.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
