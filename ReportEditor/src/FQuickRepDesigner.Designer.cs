using System.Windows.Forms;
using FastColoredTextBoxNS;

namespace ReportEditor
{
	partial class FQuickRepDesigner
	{
		private System.ComponentModel.IContainer components = null;
		ToolStrip tsMain;
		ToolStripButton tsbOpenRep;
		ToolStripButton tsbSaveRep;
		StatusStrip ssMain;
		ToolStripStatusLabel tsslTitleGUID;
		ToolStripStatusLabel tsslGUID;
		ToolStripDropDownButton tsbCreateRep;
		ToolStripMenuItem tsmiDiagram;
		ToolStripMenuItem tsmiText;
		TableLayoutPanel tlpMain;
		TabControl tcMain;
		TabPage tpFileContent;
		FastColoredTextBoxNS.FastColoredTextBox fctbFileRep;
		TabPage tpSQL;
		FastColoredTextBoxNS.FastColoredTextBox fctbSQL;
		System.Windows.Forms.Label label5;
		System.Windows.Forms.TextBox tbValueY;
		System.Windows.Forms.Label label3;
		System.Windows.Forms.TextBox tbValueX;
		System.Windows.Forms.Label label1;
		System.Windows.Forms.ComboBox cbPalette;
		System.Windows.Forms.CheckBox chbEnable3D;
		Krypton.Toolkit.KryptonColorButton btnChartBackColor;
		Krypton.Toolkit.KryptonColorButton btnBackColor;
		System.Windows.Forms.Label lblTypeDiagramm;
		System.Windows.Forms.ComboBox cbTypeChart;
		System.Windows.Forms.Label lblReportName;
		System.Windows.Forms.TextBox tbName;
		System.Windows.Forms.Label lblGroup;
		System.Windows.Forms.TextBox tbDisplayName;
		System.Windows.Forms.Button btnApply;
		System.Windows.Forms.TabPage tpGrid;
		LormeVan.UI.Components.TeltaRexDataGridView mdgvData;
		System.Windows.Forms.Button btnQueryApply;
		System.Windows.Forms.GroupBox gbCommon;
		System.Windows.Forms.GroupBox gbDiagram;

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

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FQuickRepDesigner));
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.tsbCreateRep = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmiDiagram = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiText = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbOpenRep = new System.Windows.Forms.ToolStripButton();
			this.tsbSaveRep = new System.Windows.Forms.ToolStripButton();
			this.ssMain = new System.Windows.Forms.StatusStrip();
			this.tsslTitleGUID = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsslGUID = new System.Windows.Forms.ToolStripStatusLabel();
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.tcMain = new System.Windows.Forms.TabControl();
			this.tpFileContent = new System.Windows.Forms.TabPage();
			this.fctbFileRep = new FastColoredTextBoxNS.FastColoredTextBox();
			this.tpSQL = new System.Windows.Forms.TabPage();
			this.fctbSQL = new FastColoredTextBoxNS.FastColoredTextBox();
			this.tpGrid = new System.Windows.Forms.TabPage();
			this.mdgvData = new LormeVan.UI.Components.TeltaRexDataGridView();
			this.gbCommon = new System.Windows.Forms.GroupBox();
			this.btnQueryApply = new System.Windows.Forms.Button();
			this.tbName = new System.Windows.Forms.TextBox();
			this.btnApply = new System.Windows.Forms.Button();
			this.tbDisplayName = new System.Windows.Forms.TextBox();
			this.lblReportName = new System.Windows.Forms.Label();
			this.lblGroup = new System.Windows.Forms.Label();
			this.gbDiagram = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lblTypeDiagramm = new System.Windows.Forms.Label();
			this.tbValueY = new System.Windows.Forms.TextBox();
			this.cbTypeChart = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbValueX = new System.Windows.Forms.TextBox();
			this.btnBackColor = new Krypton.Toolkit.KryptonColorButton();
			this.btnChartBackColor = new Krypton.Toolkit.KryptonColorButton();
			this.chbEnable3D = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbPalette = new System.Windows.Forms.ComboBox();
			this.tsMain.SuspendLayout();
			this.ssMain.SuspendLayout();
			this.tlpMain.SuspendLayout();
			this.tcMain.SuspendLayout();
			this.tpFileContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fctbFileRep)).BeginInit();
			this.tpSQL.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fctbSQL)).BeginInit();
			this.tpGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mdgvData)).BeginInit();
			this.gbCommon.SuspendLayout();
			this.gbDiagram.SuspendLayout();
			this.SuspendLayout();
			// 
			// tsMain
			// 
			this.tsMain.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.tsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCreateRep,
            this.tsbOpenRep,
            this.tsbSaveRep});
			this.tsMain.Location = new System.Drawing.Point(0, 0);
			this.tsMain.Name = "tsMain";
			this.tsMain.Size = new System.Drawing.Size(1077, 31);
			this.tsMain.TabIndex = 59;
			this.tsMain.Text = "toolStrip1";
			// 
			// tsbCreateRep
			// 
			this.tsbCreateRep.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDiagram,
            this.tsmiText});
			this.tsbCreateRep.Image = global::ReportEditor.Properties.Resources.Add24;
			this.tsbCreateRep.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCreateRep.Name = "tsbCreateRep";
			this.tsbCreateRep.Size = new System.Drawing.Size(98, 28);
			this.tsbCreateRep.Text = "Создать";
			// 
			// tsmiDiagram
			// 
			this.tsmiDiagram.Name = "tsmiDiagram";
			this.tsmiDiagram.Size = new System.Drawing.Size(193, 26);
			this.tsmiDiagram.Text = "С диаграммой";
			this.tsmiDiagram.Click += new System.EventHandler(this.tsmiDiagram_Click);
			// 
			// tsmiText
			// 
			this.tsmiText.Name = "tsmiText";
			this.tsmiText.Size = new System.Drawing.Size(193, 26);
			this.tsmiText.Text = "Текст";
			this.tsmiText.Click += new System.EventHandler(this.tsmiText_Click);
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
			// ssMain
			// 
			this.ssMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslTitleGUID,
            this.tsslGUID});
			this.ssMain.Location = new System.Drawing.Point(0, 576);
			this.ssMain.Name = "ssMain";
			this.ssMain.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
			this.ssMain.Size = new System.Drawing.Size(1077, 30);
			this.ssMain.TabIndex = 60;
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
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 3;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.98756F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.01244F));
			this.tlpMain.Controls.Add(this.tcMain, 0, 1);
			this.tlpMain.Controls.Add(this.gbCommon, 0, 0);
			this.tlpMain.Controls.Add(this.gbDiagram, 1, 0);
			this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 31);
			this.tlpMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 2;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 223F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpMain.Size = new System.Drawing.Size(1077, 545);
			this.tlpMain.TabIndex = 61;
			// 
			// tcMain
			// 
			this.tlpMain.SetColumnSpan(this.tcMain, 3);
			this.tcMain.Controls.Add(this.tpFileContent);
			this.tcMain.Controls.Add(this.tpSQL);
			this.tcMain.Controls.Add(this.tpGrid);
			this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcMain.Location = new System.Drawing.Point(4, 227);
			this.tcMain.Margin = new System.Windows.Forms.Padding(4);
			this.tcMain.Name = "tcMain";
			this.tcMain.SelectedIndex = 0;
			this.tcMain.Size = new System.Drawing.Size(1069, 314);
			this.tcMain.TabIndex = 29;
			// 
			// tpFileContent
			// 
			this.tpFileContent.Controls.Add(this.fctbFileRep);
			this.tpFileContent.Location = new System.Drawing.Point(4, 25);
			this.tpFileContent.Margin = new System.Windows.Forms.Padding(4);
			this.tpFileContent.Name = "tpFileContent";
			this.tpFileContent.Size = new System.Drawing.Size(1061, 285);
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
			this.fctbFileRep.Font = new System.Drawing.Font("Courier New", 9.75F);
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
			this.fctbFileRep.Size = new System.Drawing.Size(1061, 285);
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
			this.tpSQL.Size = new System.Drawing.Size(1061, 289);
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
			this.fctbSQL.Font = new System.Drawing.Font("Courier New", 9.75F);
			this.fctbSQL.IsReplaceMode = false;
			this.fctbSQL.Language = FastColoredTextBoxNS.Language.SQL;
			this.fctbSQL.LeftBracket = '(';
			this.fctbSQL.Location = new System.Drawing.Point(0, 0);
			this.fctbSQL.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.fctbSQL.Name = "fctbSQL";
			this.fctbSQL.Paddings = new System.Windows.Forms.Padding(0);
			this.fctbSQL.RightBracket = ')';
			this.fctbSQL.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.fctbSQL.ServiceColors = ((FastColoredTextBoxNS.ServiceColors)(resources.GetObject("fctbSQL.ServiceColors")));
			this.fctbSQL.Size = new System.Drawing.Size(1061, 289);
			this.fctbSQL.TabIndex = 15;
			this.fctbSQL.WordWrap = true;
			this.fctbSQL.Zoom = 100;
			// 
			// tpGrid
			// 
			this.tpGrid.Controls.Add(this.mdgvData);
			this.tpGrid.Location = new System.Drawing.Point(4, 25);
			this.tpGrid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tpGrid.Name = "tpGrid";
			this.tpGrid.Size = new System.Drawing.Size(1061, 289);
			this.tpGrid.TabIndex = 2;
			this.tpGrid.Text = "Таблица данных";
			this.tpGrid.UseVisualStyleBackColor = true;
			// 
			// mdgvData
			// 
			this.mdgvData.AllowUserToAddRows = false;
			this.mdgvData.AllowUserToDeleteRows = false;
			this.mdgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.mdgvData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mdgvData.Location = new System.Drawing.Point(0, 0);
			this.mdgvData.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.mdgvData.Name = "mdgvData";
			this.mdgvData.ReadOnly = true;
			this.mdgvData.RowHeadersVisible = false;
			this.mdgvData.RowHeadersWidth = 51;
			this.mdgvData.RowTemplate.Height = 24;
			this.mdgvData.Size = new System.Drawing.Size(1061, 289);
			this.mdgvData.TabIndex = 0;
			// 
			// gbCommon
			// 
			this.gbCommon.Controls.Add(this.btnQueryApply);
			this.gbCommon.Controls.Add(this.tbName);
			this.gbCommon.Controls.Add(this.btnApply);
			this.gbCommon.Controls.Add(this.tbDisplayName);
			this.gbCommon.Controls.Add(this.lblReportName);
			this.gbCommon.Controls.Add(this.lblGroup);
			this.gbCommon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbCommon.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.gbCommon.Location = new System.Drawing.Point(4, 4);
			this.gbCommon.Margin = new System.Windows.Forms.Padding(4);
			this.gbCommon.Name = "gbCommon";
			this.gbCommon.Padding = new System.Windows.Forms.Padding(4);
			this.gbCommon.Size = new System.Drawing.Size(212, 215);
			this.gbCommon.TabIndex = 31;
			this.gbCommon.TabStop = false;
			this.gbCommon.Text = "Основные";
			this.gbCommon.Visible = false;
			// 
			// btnQueryApply
			// 
			this.btnQueryApply.BackColor = System.Drawing.Color.YellowGreen;
			this.btnQueryApply.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnQueryApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnQueryApply.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnQueryApply.ForeColor = System.Drawing.Color.White;
			this.btnQueryApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnQueryApply.Location = new System.Drawing.Point(7, 167);
			this.btnQueryApply.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnQueryApply.Name = "btnQueryApply";
			this.btnQueryApply.Size = new System.Drawing.Size(200, 46);
			this.btnQueryApply.TabIndex = 37;
			this.btnQueryApply.Text = "Выполнить запрос";
			this.btnQueryApply.UseVisualStyleBackColor = false;
			this.btnQueryApply.Click += new System.EventHandler(this.btnQueryApply_Click);
			// 
			// tbName
			// 
			this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbName.Location = new System.Drawing.Point(7, 39);
			this.tbName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbName.MaxLength = 128;
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(199, 24);
			this.tbName.TabIndex = 33;
			// 
			// btnApply
			// 
			this.btnApply.BackColor = System.Drawing.Color.DarkOrange;
			this.btnApply.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnApply.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnApply.ForeColor = System.Drawing.Color.White;
			this.btnApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnApply.Location = new System.Drawing.Point(7, 117);
			this.btnApply.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(200, 46);
			this.btnApply.TabIndex = 36;
			this.btnApply.Text = "Применить";
			this.btnApply.UseVisualStyleBackColor = false;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// tbDisplayName
			// 
			this.tbDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbDisplayName.Location = new System.Drawing.Point(7, 86);
			this.tbDisplayName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbDisplayName.Name = "tbDisplayName";
			this.tbDisplayName.Size = new System.Drawing.Size(199, 24);
			this.tbDisplayName.TabIndex = 35;
			// 
			// lblReportName
			// 
			this.lblReportName.AutoSize = true;
			this.lblReportName.Location = new System.Drawing.Point(7, 21);
			this.lblReportName.Name = "lblReportName";
			this.lblReportName.Size = new System.Drawing.Size(37, 17);
			this.lblReportName.TabIndex = 32;
			this.lblReportName.Text = "Имя";
			this.lblReportName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblGroup
			// 
			this.lblGroup.AutoSize = true;
			this.lblGroup.Location = new System.Drawing.Point(7, 68);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size(114, 17);
			this.lblGroup.TabIndex = 34;
			this.lblGroup.Text = "Имя на экране";
			this.lblGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gbDiagram
			// 
			this.gbDiagram.Controls.Add(this.label5);
			this.gbDiagram.Controls.Add(this.lblTypeDiagramm);
			this.gbDiagram.Controls.Add(this.tbValueY);
			this.gbDiagram.Controls.Add(this.cbTypeChart);
			this.gbDiagram.Controls.Add(this.label3);
			this.gbDiagram.Controls.Add(this.tbValueX);
			this.gbDiagram.Controls.Add(this.btnBackColor);
			this.gbDiagram.Controls.Add(this.btnChartBackColor);
			this.gbDiagram.Controls.Add(this.chbEnable3D);
			this.gbDiagram.Controls.Add(this.label1);
			this.gbDiagram.Controls.Add(this.cbPalette);
			this.gbDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbDiagram.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.gbDiagram.Location = new System.Drawing.Point(224, 4);
			this.gbDiagram.Margin = new System.Windows.Forms.Padding(4);
			this.gbDiagram.Name = "gbDiagram";
			this.gbDiagram.Padding = new System.Windows.Forms.Padding(4);
			this.gbDiagram.Size = new System.Drawing.Size(471, 215);
			this.gbDiagram.TabIndex = 32;
			this.gbDiagram.TabStop = false;
			this.gbDiagram.Text = "Диаграмма";
			this.gbDiagram.Visible = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(271, 118);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(144, 17);
			this.label5.TabIndex = 18;
			this.label5.Text = "Значение по оси Y";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTypeDiagramm
			// 
			this.lblTypeDiagramm.AutoSize = true;
			this.lblTypeDiagramm.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblTypeDiagramm.Location = new System.Drawing.Point(7, 21);
			this.lblTypeDiagramm.Name = "lblTypeDiagramm";
			this.lblTypeDiagramm.Size = new System.Drawing.Size(35, 17);
			this.lblTypeDiagramm.TabIndex = 6;
			this.lblTypeDiagramm.Text = "Тип";
			// 
			// tbValueY
			// 
			this.tbValueY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbValueY.Location = new System.Drawing.Point(269, 137);
			this.tbValueY.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbValueY.MaxLength = 128;
			this.tbValueY.Name = "tbValueY";
			this.tbValueY.Size = new System.Drawing.Size(193, 24);
			this.tbValueY.TabIndex = 19;
			// 
			// cbTypeChart
			// 
			this.cbTypeChart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTypeChart.FormattingEnabled = true;
			this.cbTypeChart.Location = new System.Drawing.Point(7, 39);
			this.cbTypeChart.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cbTypeChart.Name = "cbTypeChart";
			this.cbTypeChart.Size = new System.Drawing.Size(256, 25);
			this.cbTypeChart.TabIndex = 5;
			this.cbTypeChart.SelectedIndexChanged += new System.EventHandler(this.cbTypeChart_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(271, 70);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(145, 17);
			this.label3.TabIndex = 16;
			this.label3.Text = "Значение по оси Х";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbValueX
			// 
			this.tbValueX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbValueX.Location = new System.Drawing.Point(269, 90);
			this.tbValueX.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tbValueX.MaxLength = 128;
			this.tbValueX.Name = "tbValueX";
			this.tbValueX.Size = new System.Drawing.Size(193, 24);
			this.tbValueX.TabIndex = 17;
			// 
			// btnBackColor
			// 
			this.btnBackColor.BackColor = System.Drawing.Color.YellowGreen;
			this.btnBackColor.ForeColor = System.Drawing.Color.White;
			this.btnBackColor.Location = new System.Drawing.Point(7, 70);
			this.btnBackColor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnBackColor.Name = "btnBackColor";
			this.btnBackColor.Size = new System.Drawing.Size(256, 40);
			this.btnBackColor.Strings.MoreColors = "Другие цвета";
			this.btnBackColor.Strings.NoColor = "Без цвета";
			this.btnBackColor.Strings.RecentColors = "";
			this.btnBackColor.Strings.StandardColors = "Стандартные цвета";
			this.btnBackColor.Strings.ThemeColors = "Основные цвета";
			this.btnBackColor.TabIndex = 7;
			this.btnBackColor.Values.Text = "Цвет фона";
			this.btnBackColor.SelectedColorChanged += new System.EventHandler<Krypton.Toolkit.ColorEventArgs>(this.btnBackColor_SelectedColorChanged);
			// 
			// btnChartBackColor
			// 
			this.btnChartBackColor.BackColor = System.Drawing.Color.YellowGreen;
			this.btnChartBackColor.ForeColor = System.Drawing.Color.White;
			this.btnChartBackColor.Location = new System.Drawing.Point(7, 117);
			this.btnChartBackColor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnChartBackColor.Name = "btnChartBackColor";
			this.btnChartBackColor.Size = new System.Drawing.Size(256, 44);
			this.btnChartBackColor.Strings.MoreColors = "Другие цвета";
			this.btnChartBackColor.Strings.NoColor = "Без цвета";
			this.btnChartBackColor.Strings.RecentColors = "";
			this.btnChartBackColor.Strings.StandardColors = "Стандартные цвета";
			this.btnChartBackColor.Strings.ThemeColors = "Основные цвета";
			this.btnChartBackColor.TabIndex = 8;
			this.btnChartBackColor.Values.Text = "Цвет фона диаграммы";
			this.btnChartBackColor.SelectedColorChanged += new System.EventHandler<Krypton.Toolkit.ColorEventArgs>(this.btnChartBackColor_SelectedColorChanged);
			// 
			// chbEnable3D
			// 
			this.chbEnable3D.AutoSize = true;
			this.chbEnable3D.Location = new System.Drawing.Point(273, 42);
			this.chbEnable3D.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.chbEnable3D.Name = "chbEnable3D";
			this.chbEnable3D.Size = new System.Drawing.Size(83, 21);
			this.chbEnable3D.TabIndex = 9;
			this.chbEnable3D.Text = "Вид 3D";
			this.chbEnable3D.UseVisualStyleBackColor = true;
			this.chbEnable3D.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label1.Location = new System.Drawing.Point(7, 167);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(139, 17);
			this.label1.TabIndex = 11;
			this.label1.Text = "Цветовая палитра";
			// 
			// cbPalette
			// 
			this.cbPalette.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPalette.FormattingEnabled = true;
			this.cbPalette.Location = new System.Drawing.Point(7, 186);
			this.cbPalette.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cbPalette.Name = "cbPalette";
			this.cbPalette.Size = new System.Drawing.Size(256, 25);
			this.cbPalette.TabIndex = 10;
			this.cbPalette.SelectedIndexChanged += new System.EventHandler(this.cbPalette_SelectedIndexChanged);
			// 
			// FQuickRepDesigner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1077, 606);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.tsMain);
			this.Controls.Add(this.ssMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "FQuickRepDesigner";
			this.Text = "Редактор быстрых отчетов";
			this.Load += new System.EventHandler(this.FQuickRepDesigner_Load);
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.ssMain.ResumeLayout(false);
			this.ssMain.PerformLayout();
			this.tlpMain.ResumeLayout(false);
			this.tcMain.ResumeLayout(false);
			this.tpFileContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fctbFileRep)).EndInit();
			this.tpSQL.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fctbSQL)).EndInit();
			this.tpGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mdgvData)).EndInit();
			this.gbCommon.ResumeLayout(false);
			this.gbCommon.PerformLayout();
			this.gbDiagram.ResumeLayout(false);
			this.gbDiagram.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
