using System;

namespace LormeVan.TeltaRex.Modules.ImportExcel
{
    partial class FImportExcel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FImportExcel));
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpStartSettings = new System.Windows.Forms.TabPage();
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.kryptonHeaderGroup1 = new Krypton.Toolkit.KryptonHeaderGroup();
            this.tlpSelectImportOptions = new System.Windows.Forms.TableLayoutPanel();
            this.chbIsChangePriceGood = new System.Windows.Forms.CheckBox();
            this.lblObjects = new System.Windows.Forms.Label();
            this.tbObjects = new Krypton.Toolkit.KryptonTextBox();
            this.btnObjects = new Krypton.Toolkit.ButtonSpecAny();
            this.lblPartner = new System.Windows.Forms.Label();
            this.tbOperType = new Krypton.Toolkit.KryptonTextBox();
            this.btnOperType = new Krypton.Toolkit.ButtonSpecAny();
            this.tbPartners = new Krypton.Toolkit.KryptonTextBox();
            this.btnPartners = new Krypton.Toolkit.ButtonSpecAny();
            this.lblOperType = new System.Windows.Forms.Label();
            this.chbDraft = new System.Windows.Forms.CheckBox();
            this.khgSelectImportData = new Krypton.Toolkit.KryptonHeaderGroup();
            this.tlpSelectImportData = new System.Windows.Forms.TableLayoutPanel();
            this.rbGoods = new System.Windows.Forms.RadioButton();
            this.rbPartners = new System.Windows.Forms.RadioButton();
            this.rbOperationsShorts = new System.Windows.Forms.RadioButton();
            this.rbPartnerOborot = new System.Windows.Forms.RadioButton();
            this.rbOperations = new System.Windows.Forms.RadioButton();
            this.rbAttributes = new System.Windows.Forms.RadioButton();
            this.rbPartnerBonuses = new System.Windows.Forms.RadioButton();
            this.rbAlcoGoods = new System.Windows.Forms.RadioButton();
            this.rbExcise = new System.Windows.Forms.RadioButton();
            this.tbSelectFile = new Krypton.Toolkit.KryptonTextBox();
            this.bSelectFile = new Krypton.Toolkit.ButtonSpecAny();
            this.tpViewSettingsGoods = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTxtRejim = new System.Windows.Forms.Label();
            this.cbRejim = new System.Windows.Forms.ComboBox();
            this.dgvGoods = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTextInfo = new System.Windows.Forms.Label();
            this.gbMethod = new System.Windows.Forms.GroupBox();
            this.chbGoodBarcode = new System.Windows.Forms.CheckBox();
            this.chbGoodName = new System.Windows.Forms.CheckBox();
            this.chbGoodCode = new System.Windows.Forms.CheckBox();
            this.tpViewData = new System.Windows.Forms.TabPage();
            this.dgvViewData = new System.Windows.Forms.DataGridView();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.lblServiceMode = new System.Windows.Forms.Label();
            this.ofdImportFile = new System.Windows.Forms.OpenFileDialog();
            this.buttonSpecAny1 = new Krypton.Toolkit.ButtonSpecAny();
            this.buttonSpecAny2 = new Krypton.Toolkit.ButtonSpecAny();
            this.tsGoods = new System.Windows.Forms.ToolStrip();
            this.tsbCreateTemplate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExportAllGoods = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSetSetting = new System.Windows.Forms.ToolStripButton();
            this.tsbQuantityObjects = new System.Windows.Forms.ToolStripButton();
            this.tlpCommon = new System.Windows.Forms.TableLayoutPanel();
            this.btnshgHelp = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tcMain.SuspendLayout();
            this.tpStartSettings.SuspendLayout();
            this.tlpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1.Panel)).BeginInit();
            this.kryptonHeaderGroup1.Panel.SuspendLayout();
            this.kryptonHeaderGroup1.SuspendLayout();
            this.tlpSelectImportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgSelectImportData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgSelectImportData.Panel)).BeginInit();
            this.khgSelectImportData.Panel.SuspendLayout();
            this.khgSelectImportData.SuspendLayout();
            this.tlpSelectImportData.SuspendLayout();
            this.tpViewSettingsGoods.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).BeginInit();
            this.gbMethod.SuspendLayout();
            this.tpViewData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvViewData)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.tsGoods.SuspendLayout();
            this.tlpCommon.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcMain
            // 
            this.tcMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tcMain.Controls.Add(this.tpStartSettings);
            this.tcMain.Controls.Add(this.tpViewSettingsGoods);
            this.tcMain.Controls.Add(this.tpViewData);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tcMain.ItemSize = new System.Drawing.Size(0, 1);
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Margin = new System.Windows.Forms.Padding(0);
            this.tcMain.Name = "tcMain";
            this.tcMain.Padding = new System.Drawing.Point(0, 0);
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(773, 592);
            this.tcMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tcMain.TabIndex = 11;
            this.tcMain.TabStop = false;
            this.tcMain.SelectedIndexChanged += new System.EventHandler(this.tcMain_SelectedIndexChanged);
            this.tcMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tcMain_Selected);
            // 
            // tpStartSettings
            // 
            this.tpStartSettings.BackColor = System.Drawing.Color.Transparent;
            this.tpStartSettings.Controls.Add(this.tlpOptions);
            this.tpStartSettings.Location = new System.Drawing.Point(4, 5);
            this.tpStartSettings.Margin = new System.Windows.Forms.Padding(0);
            this.tpStartSettings.Name = "tpStartSettings";
            this.tpStartSettings.Size = new System.Drawing.Size(765, 583);
            this.tpStartSettings.TabIndex = 0;
            this.tpStartSettings.Text = "tpStartSettings";
            // 
            // tlpOptions
            // 
            this.tlpOptions.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tlpOptions.ColumnCount = 2;
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpOptions.Controls.Add(this.kryptonHeaderGroup1, 1, 1);
            this.tlpOptions.Controls.Add(this.khgSelectImportData, 0, 1);
            this.tlpOptions.Controls.Add(this.tbSelectFile, 0, 0);
            this.tlpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOptions.Location = new System.Drawing.Point(0, 0);
            this.tlpOptions.Margin = new System.Windows.Forms.Padding(4);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 2;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOptions.Size = new System.Drawing.Size(765, 583);
            this.tlpOptions.TabIndex = 15;
            // 
            // kryptonHeaderGroup1
            // 
            this.kryptonHeaderGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonHeaderGroup1.HeaderVisibleSecondary = false;
            this.kryptonHeaderGroup1.Location = new System.Drawing.Point(382, 38);
            this.kryptonHeaderGroup1.Margin = new System.Windows.Forms.Padding(0);
            this.kryptonHeaderGroup1.Name = "kryptonHeaderGroup1";
            this.kryptonHeaderGroup1.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            // 
            // kryptonHeaderGroup1.Panel
            // 
            this.kryptonHeaderGroup1.Panel.Controls.Add(this.tlpSelectImportOptions);
            this.kryptonHeaderGroup1.Size = new System.Drawing.Size(383, 545);
            this.kryptonHeaderGroup1.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kryptonHeaderGroup1.StateCommon.HeaderPrimary.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kryptonHeaderGroup1.StateCommon.HeaderPrimary.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kryptonHeaderGroup1.TabIndex = 13;
            this.kryptonHeaderGroup1.ValuesPrimary.Heading = "Опции";
            this.kryptonHeaderGroup1.ValuesPrimary.Image = global::LormeVan.Properties.Resources.btnOptions;
            // 
            // tlpSelectImportOptions
            // 
            this.tlpSelectImportOptions.BackColor = System.Drawing.Color.Transparent;
            this.tlpSelectImportOptions.ColumnCount = 1;
            this.tlpSelectImportOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelectImportOptions.Controls.Add(this.chbIsChangePriceGood, 0, 7);
            this.tlpSelectImportOptions.Controls.Add(this.lblObjects, 0, 0);
            this.tlpSelectImportOptions.Controls.Add(this.tbObjects, 0, 1);
            this.tlpSelectImportOptions.Controls.Add(this.lblPartner, 0, 2);
            this.tlpSelectImportOptions.Controls.Add(this.tbOperType, 0, 5);
            this.tlpSelectImportOptions.Controls.Add(this.tbPartners, 0, 3);
            this.tlpSelectImportOptions.Controls.Add(this.lblOperType, 0, 4);
            this.tlpSelectImportOptions.Controls.Add(this.chbDraft, 0, 6);
            this.tlpSelectImportOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSelectImportOptions.Location = new System.Drawing.Point(0, 0);
            this.tlpSelectImportOptions.Margin = new System.Windows.Forms.Padding(4);
            this.tlpSelectImportOptions.Name = "tlpSelectImportOptions";
            this.tlpSelectImportOptions.RowCount = 9;
            this.tlpSelectImportOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpSelectImportOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSelectImportOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpSelectImportOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSelectImportOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpSelectImportOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSelectImportOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpSelectImportOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpSelectImportOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelectImportOptions.Size = new System.Drawing.Size(381, 508);
            this.tlpSelectImportOptions.TabIndex = 0;
            // 
            // chbIsChangePriceGood
            // 
            this.chbIsChangePriceGood.AutoSize = true;
            this.chbIsChangePriceGood.Checked = true;
            this.chbIsChangePriceGood.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbIsChangePriceGood.Location = new System.Drawing.Point(3, 211);
            this.chbIsChangePriceGood.Name = "chbIsChangePriceGood";
            this.chbIsChangePriceGood.Size = new System.Drawing.Size(278, 19);
            this.chbIsChangePriceGood.TabIndex = 30;
            this.chbIsChangePriceGood.Text = "Изменять цены в карточке товара";
            this.chbIsChangePriceGood.UseVisualStyleBackColor = true;
            // 
            // lblObjects
            // 
            this.lblObjects.BackColor = System.Drawing.Color.Transparent;
            this.lblObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjects.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjects.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblObjects.Location = new System.Drawing.Point(4, 0);
            this.lblObjects.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblObjects.Name = "lblObjects";
            this.lblObjects.Size = new System.Drawing.Size(373, 25);
            this.lblObjects.TabIndex = 25;
            this.lblObjects.Text = "Объект:";
            this.lblObjects.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbObjects
            // 
            this.tbObjects.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.btnObjects});
            this.tbObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjects.Location = new System.Drawing.Point(4, 29);
            this.tbObjects.Margin = new System.Windows.Forms.Padding(4);
            this.tbObjects.Name = "tbObjects";
            this.tbObjects.ReadOnly = true;
            this.tbObjects.Size = new System.Drawing.Size(373, 28);
            this.tbObjects.TabIndex = 27;
            // 
            // btnObjects
            // 
            this.btnObjects.Enabled = Krypton.Toolkit.ButtonEnabled.True;
            this.btnObjects.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.btnObjects.Text = "...";
            this.btnObjects.ToolTipStyle = Krypton.Toolkit.LabelStyle.RibbonStyle;
            this.btnObjects.Type = Krypton.Toolkit.PaletteButtonSpecStyle.Generic;
            this.btnObjects.UniqueName = "1fd0f17b2f884c3393f88646cdbf5699";
            this.btnObjects.Click += new System.EventHandler(this.btnObjects_Click);
            // 
            // lblPartner
            // 
            this.lblPartner.BackColor = System.Drawing.Color.Transparent;
            this.lblPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPartner.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPartner.Location = new System.Drawing.Point(4, 61);
            this.lblPartner.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPartner.Name = "lblPartner";
            this.lblPartner.Size = new System.Drawing.Size(373, 25);
            this.lblPartner.TabIndex = 13;
            this.lblPartner.Text = "Партнер:";
            this.lblPartner.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbOperType
            // 
            this.tbOperType.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.btnOperType});
            this.tbOperType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbOperType.Location = new System.Drawing.Point(4, 151);
            this.tbOperType.Margin = new System.Windows.Forms.Padding(4);
            this.tbOperType.Name = "tbOperType";
            this.tbOperType.ReadOnly = true;
            this.tbOperType.Size = new System.Drawing.Size(373, 28);
            this.tbOperType.TabIndex = 28;
            // 
            // btnOperType
            // 
            this.btnOperType.Enabled = Krypton.Toolkit.ButtonEnabled.True;
            this.btnOperType.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.btnOperType.Text = "...";
            this.btnOperType.ToolTipStyle = Krypton.Toolkit.LabelStyle.RibbonStyle;
            this.btnOperType.Type = Krypton.Toolkit.PaletteButtonSpecStyle.Generic;
            this.btnOperType.UniqueName = "1fd0f17b2f884c3393f88646cdbf5699";
            this.btnOperType.Click += new System.EventHandler(this.btnOperType_Click);
            // 
            // tbPartners
            // 
            this.tbPartners.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.btnPartners});
            this.tbPartners.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPartners.Location = new System.Drawing.Point(4, 90);
            this.tbPartners.Margin = new System.Windows.Forms.Padding(4);
            this.tbPartners.Name = "tbPartners";
            this.tbPartners.ReadOnly = true;
            this.tbPartners.Size = new System.Drawing.Size(373, 28);
            this.tbPartners.TabIndex = 12;
            // 
            // btnPartners
            // 
            this.btnPartners.Enabled = Krypton.Toolkit.ButtonEnabled.True;
            this.btnPartners.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.btnPartners.Text = "...";
            this.btnPartners.ToolTipStyle = Krypton.Toolkit.LabelStyle.RibbonStyle;
            this.btnPartners.Type = Krypton.Toolkit.PaletteButtonSpecStyle.Generic;
            this.btnPartners.UniqueName = "1fd0f17b2f884c3393f88646cdbf5699";
            this.btnPartners.Click += new System.EventHandler(this.btnPartnersGroups_Click);
            // 
            // lblOperType
            // 
            this.lblOperType.BackColor = System.Drawing.Color.Transparent;
            this.lblOperType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOperType.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOperType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOperType.Location = new System.Drawing.Point(4, 122);
            this.lblOperType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOperType.Name = "lblOperType";
            this.lblOperType.Size = new System.Drawing.Size(373, 25);
            this.lblOperType.TabIndex = 22;
            this.lblOperType.Text = "Типы операций:";
            this.lblOperType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbDraft
            // 
            this.chbDraft.AutoSize = true;
            this.chbDraft.Location = new System.Drawing.Point(3, 186);
            this.chbDraft.Name = "chbDraft";
            this.chbDraft.Size = new System.Drawing.Size(237, 19);
            this.chbDraft.TabIndex = 29;
            this.chbDraft.Text = "Создать черновик операции";
            this.chbDraft.UseVisualStyleBackColor = true;
            // 
            // khgSelectImportData
            // 
            this.khgSelectImportData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgSelectImportData.HeaderVisibleSecondary = false;
            this.khgSelectImportData.Location = new System.Drawing.Point(0, 38);
            this.khgSelectImportData.Margin = new System.Windows.Forms.Padding(0);
            this.khgSelectImportData.Name = "khgSelectImportData";
            this.khgSelectImportData.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            // 
            // khgSelectImportData.Panel
            // 
            this.khgSelectImportData.Panel.Controls.Add(this.tlpSelectImportData);
            this.khgSelectImportData.Size = new System.Drawing.Size(382, 545);
            this.khgSelectImportData.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgSelectImportData.StateCommon.HeaderPrimary.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.khgSelectImportData.StateCommon.HeaderPrimary.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.khgSelectImportData.TabIndex = 14;
            this.khgSelectImportData.ValuesPrimary.Heading = "Данные для импорта";
            this.khgSelectImportData.ValuesPrimary.Image = global::LormeVan.Properties.Resources.Editing;
            // 
            // tlpSelectImportData
            // 
            this.tlpSelectImportData.BackColor = System.Drawing.Color.Transparent;
            this.tlpSelectImportData.ColumnCount = 2;
            this.tlpSelectImportData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelectImportData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 189F));
            this.tlpSelectImportData.Controls.Add(this.rbGoods, 0, 0);
            this.tlpSelectImportData.Controls.Add(this.rbPartners, 0, 2);
            this.tlpSelectImportData.Controls.Add(this.rbOperationsShorts, 1, 4);
            this.tlpSelectImportData.Controls.Add(this.rbPartnerOborot, 1, 3);
            this.tlpSelectImportData.Controls.Add(this.rbOperations, 0, 4);
            this.tlpSelectImportData.Controls.Add(this.rbAttributes, 1, 0);
            this.tlpSelectImportData.Controls.Add(this.rbPartnerBonuses, 1, 2);
            this.tlpSelectImportData.Controls.Add(this.rbAlcoGoods, 0, 1);
            this.tlpSelectImportData.Controls.Add(this.rbExcise, 1, 1);
            this.tlpSelectImportData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSelectImportData.Location = new System.Drawing.Point(0, 0);
            this.tlpSelectImportData.Margin = new System.Windows.Forms.Padding(4);
            this.tlpSelectImportData.Name = "tlpSelectImportData";
            this.tlpSelectImportData.RowCount = 6;
            this.tlpSelectImportData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpSelectImportData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.tlpSelectImportData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpSelectImportData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpSelectImportData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpSelectImportData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelectImportData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpSelectImportData.Size = new System.Drawing.Size(380, 507);
            this.tlpSelectImportData.TabIndex = 0;
            // 
            // rbGoods
            // 
            this.rbGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbGoods.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbGoods.Location = new System.Drawing.Point(4, 2);
            this.rbGoods.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.rbGoods.Name = "rbGoods";
            this.rbGoods.Size = new System.Drawing.Size(183, 21);
            this.rbGoods.TabIndex = 7;
            this.rbGoods.Text = "Товары";
            this.rbGoods.UseVisualStyleBackColor = true;
            this.rbGoods.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbPartners
            // 
            this.rbPartners.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbPartners.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbPartners.Location = new System.Drawing.Point(4, 76);
            this.rbPartners.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.rbPartners.Name = "rbPartners";
            this.tlpSelectImportData.SetRowSpan(this.rbPartners, 2);
            this.rbPartners.Size = new System.Drawing.Size(183, 46);
            this.rbPartners.TabIndex = 9;
            this.rbPartners.Text = "Партнеры";
            this.rbPartners.UseVisualStyleBackColor = true;
            this.rbPartners.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbOperationsShorts
            // 
            this.rbOperationsShorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbOperationsShorts.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbOperationsShorts.Location = new System.Drawing.Point(195, 126);
            this.rbOperationsShorts.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.rbOperationsShorts.Name = "rbOperationsShorts";
            this.rbOperationsShorts.Size = new System.Drawing.Size(181, 21);
            this.rbOperationsShorts.TabIndex = 32;
            this.rbOperationsShorts.Text = "Сокращённо";
            this.rbOperationsShorts.UseVisualStyleBackColor = true;
            this.rbOperationsShorts.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbPartnerOborot
            // 
            this.rbPartnerOborot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbPartnerOborot.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbPartnerOborot.Location = new System.Drawing.Point(195, 101);
            this.rbPartnerOborot.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.rbPartnerOborot.Name = "rbPartnerOborot";
            this.rbPartnerOborot.Size = new System.Drawing.Size(181, 21);
            this.rbPartnerOborot.TabIndex = 12;
            this.rbPartnerOborot.Text = "Оборот";
            this.rbPartnerOborot.UseVisualStyleBackColor = true;
            this.rbPartnerOborot.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbOperations
            // 
            this.rbOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbOperations.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbOperations.Location = new System.Drawing.Point(4, 126);
            this.rbOperations.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.rbOperations.Name = "rbOperations";
            this.rbOperations.Size = new System.Drawing.Size(183, 21);
            this.rbOperations.TabIndex = 10;
            this.rbOperations.Text = "Операции";
            this.rbOperations.UseVisualStyleBackColor = true;
            this.rbOperations.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbAttributes
            // 
            this.rbAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbAttributes.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbAttributes.Location = new System.Drawing.Point(195, 2);
            this.rbAttributes.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.rbAttributes.Name = "rbAttributes";
            this.rbAttributes.Size = new System.Drawing.Size(181, 21);
            this.rbAttributes.TabIndex = 8;
            this.rbAttributes.Text = "Характеристики";
            this.rbAttributes.UseVisualStyleBackColor = true;
            this.rbAttributes.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbPartnerBonuses
            // 
            this.rbPartnerBonuses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbPartnerBonuses.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbPartnerBonuses.Location = new System.Drawing.Point(195, 76);
            this.rbPartnerBonuses.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.rbPartnerBonuses.Name = "rbPartnerBonuses";
            this.rbPartnerBonuses.Size = new System.Drawing.Size(181, 21);
            this.rbPartnerBonuses.TabIndex = 11;
            this.rbPartnerBonuses.Text = "Бонусы";
            this.rbPartnerBonuses.UseVisualStyleBackColor = true;
            this.rbPartnerBonuses.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbAlcoGoods
            // 
            this.rbAlcoGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbAlcoGoods.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbAlcoGoods.Location = new System.Drawing.Point(4, 27);
            this.rbAlcoGoods.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.rbAlcoGoods.Name = "rbAlcoGoods";
            this.rbAlcoGoods.Size = new System.Drawing.Size(183, 45);
            this.rbAlcoGoods.TabIndex = 33;
            this.rbAlcoGoods.Text = "Алкогольные товары";
            this.rbAlcoGoods.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbExcise
            // 
            this.rbExcise.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbExcise.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbExcise.Location = new System.Drawing.Point(195, 27);
            this.rbExcise.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.rbExcise.Name = "rbExcise";
            this.rbExcise.Size = new System.Drawing.Size(181, 45);
            this.rbExcise.TabIndex = 0;
            this.rbExcise.Text = "Акцизные марки";
            this.rbExcise.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // tbSelectFile
            // 
            this.tbSelectFile.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bSelectFile});
            this.tlpOptions.SetColumnSpan(this.tbSelectFile, 2);
            this.tbSelectFile.CueHint.CueHintText = "Выберите Excel файл";
            this.tbSelectFile.CueHint.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbSelectFile.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.tbSelectFile.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.tbSelectFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbSelectFile.Location = new System.Drawing.Point(4, 4);
            this.tbSelectFile.Margin = new System.Windows.Forms.Padding(4);
            this.tbSelectFile.Name = "tbSelectFile";
            this.tbSelectFile.Size = new System.Drawing.Size(757, 30);
            this.tbSelectFile.StateCommon.Content.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbSelectFile.TabIndex = 31;
            this.tbSelectFile.WordWrap = false;
            // 
            // bSelectFile
            // 
            this.bSelectFile.Style = Krypton.Toolkit.PaletteButtonStyle.ButtonSpec;
            this.bSelectFile.Text = "Выбрать файл";
            this.bSelectFile.ToolTipStyle = Krypton.Toolkit.LabelStyle.RibbonStyle;
            this.bSelectFile.Type = Krypton.Toolkit.PaletteButtonSpecStyle.FormDelete;
            this.bSelectFile.UniqueName = "1fd0f17b2f884c3393f88646cdbf5699";
            this.bSelectFile.Click += new System.EventHandler(this.BSelectFile_Click);
            // 
            // tpViewSettingsGoods
            // 
            this.tpViewSettingsGoods.Controls.Add(this.tableLayoutPanel1);
            this.tpViewSettingsGoods.Location = new System.Drawing.Point(4, 5);
            this.tpViewSettingsGoods.Margin = new System.Windows.Forms.Padding(0);
            this.tpViewSettingsGoods.Name = "tpViewSettingsGoods";
            this.tpViewSettingsGoods.Size = new System.Drawing.Size(765, 583);
            this.tpViewSettingsGoods.TabIndex = 1;
            this.tpViewSettingsGoods.Text = "tpViewSettingsGoods";
            this.tpViewSettingsGoods.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 283F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblTxtRejim, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbRejim, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dgvGoods, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTextInfo, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.gbMethod, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 79F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(765, 583);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblTxtRejim
            // 
            this.lblTxtRejim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTxtRejim.Location = new System.Drawing.Point(4, 398);
            this.lblTxtRejim.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTxtRejim.Name = "lblTxtRejim";
            this.lblTxtRejim.Size = new System.Drawing.Size(275, 32);
            this.lblTxtRejim.TabIndex = 1;
            this.lblTxtRejim.Text = "Режим импортирования";
            this.lblTxtRejim.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbRejim
            // 
            this.cbRejim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbRejim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRejim.FormattingEnabled = true;
            this.cbRejim.Location = new System.Drawing.Point(287, 402);
            this.cbRejim.Margin = new System.Windows.Forms.Padding(4);
            this.cbRejim.Name = "cbRejim";
            this.cbRejim.Size = new System.Drawing.Size(474, 25);
            this.cbRejim.TabIndex = 2;
            this.cbRejim.SelectedIndexChanged += new System.EventHandler(this.cbRejim_SelectedIndexChanged);
            this.cbRejim.SelectionChangeCommitted += new System.EventHandler(this.cbRejim_SelectionChangeCommitted);
            // 
            // dgvGoods
            // 
            this.dgvGoods.AllowUserToAddRows = false;
            this.dgvGoods.AllowUserToDeleteRows = false;
            this.dgvGoods.AllowUserToResizeRows = false;
            this.dgvGoods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGoods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colText,
            this.colValue});
            this.tableLayoutPanel1.SetColumnSpan(this.dgvGoods, 2);
            this.dgvGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGoods.Location = new System.Drawing.Point(4, 2);
            this.dgvGoods.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.dgvGoods.Name = "dgvGoods";
            this.dgvGoods.RowHeadersVisible = false;
            this.dgvGoods.RowHeadersWidth = 51;
            this.dgvGoods.RowTemplate.Height = 24;
            this.dgvGoods.Size = new System.Drawing.Size(757, 394);
            this.dgvGoods.TabIndex = 1;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Name";
            this.colName.MinimumWidth = 6;
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Visible = false;
            this.colName.Width = 125;
            // 
            // colText
            // 
            this.colText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colText.DataPropertyName = "Text";
            this.colText.HeaderText = "Параметры";
            this.colText.MinimumWidth = 6;
            this.colText.Name = "colText";
            this.colText.ReadOnly = true;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.DataPropertyName = "Value";
            this.colValue.HeaderText = "Значение";
            this.colValue.MinimumWidth = 6;
            this.colValue.Name = "colValue";
            // 
            // lblTextInfo
            // 
            this.lblTextInfo.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblTextInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.lblTextInfo, 2);
            this.lblTextInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTextInfo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTextInfo.Location = new System.Drawing.Point(0, 504);
            this.lblTextInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblTextInfo.Name = "lblTextInfo";
            this.lblTextInfo.Size = new System.Drawing.Size(765, 79);
            this.lblTextInfo.TabIndex = 6;
            this.lblTextInfo.Text = "Выбран режим [Не заменять существующие товары]. Товары, найденные по выбранным пар" +
    "аметрам, изменены не будут . Остальные товары будут добавлены.";
            this.lblTextInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbMethod
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.gbMethod, 2);
            this.gbMethod.Controls.Add(this.chbGoodBarcode);
            this.gbMethod.Controls.Add(this.chbGoodName);
            this.gbMethod.Controls.Add(this.chbGoodCode);
            this.gbMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMethod.Location = new System.Drawing.Point(0, 430);
            this.gbMethod.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.gbMethod.Name = "gbMethod";
            this.gbMethod.Padding = new System.Windows.Forms.Padding(5);
            this.gbMethod.Size = new System.Drawing.Size(765, 72);
            this.gbMethod.TabIndex = 7;
            this.gbMethod.TabStop = false;
            this.gbMethod.Text = "Поля, по которым будет происходить сравнение";
            // 
            // chbGoodBarcode
            // 
            this.chbGoodBarcode.AutoSize = true;
            this.chbGoodBarcode.Location = new System.Drawing.Point(352, 30);
            this.chbGoodBarcode.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.chbGoodBarcode.Name = "chbGoodBarcode";
            this.chbGoodBarcode.Size = new System.Drawing.Size(232, 21);
            this.chbGoodBarcode.TabIndex = 4;
            this.chbGoodBarcode.Text = "Основной штрихкод товара";
            this.chbGoodBarcode.UseVisualStyleBackColor = true;
            // 
            // chbGoodName
            // 
            this.chbGoodName.AutoSize = true;
            this.chbGoodName.Location = new System.Drawing.Point(9, 30);
            this.chbGoodName.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.chbGoodName.Name = "chbGoodName";
            this.chbGoodName.Size = new System.Drawing.Size(113, 21);
            this.chbGoodName.TabIndex = 5;
            this.chbGoodName.Text = "Имя товара";
            this.chbGoodName.UseVisualStyleBackColor = true;
            // 
            // chbGoodCode
            // 
            this.chbGoodCode.AutoSize = true;
            this.chbGoodCode.Location = new System.Drawing.Point(180, 30);
            this.chbGoodCode.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.chbGoodCode.Name = "chbGoodCode";
            this.chbGoodCode.Size = new System.Drawing.Size(112, 21);
            this.chbGoodCode.TabIndex = 2;
            this.chbGoodCode.Text = "Код товара";
            this.chbGoodCode.UseVisualStyleBackColor = true;
            // 
            // tpViewData
            // 
            this.tpViewData.Controls.Add(this.dgvViewData);
            this.tpViewData.Location = new System.Drawing.Point(4, 5);
            this.tpViewData.Margin = new System.Windows.Forms.Padding(0);
            this.tpViewData.Name = "tpViewData";
            this.tpViewData.Size = new System.Drawing.Size(765, 583);
            this.tpViewData.TabIndex = 2;
            this.tpViewData.Text = "tpViewData";
            this.tpViewData.UseVisualStyleBackColor = true;
            // 
            // dgvViewData
            // 
            this.dgvViewData.AllowUserToAddRows = false;
            this.dgvViewData.AllowUserToDeleteRows = false;
            this.dgvViewData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvViewData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvViewData.Location = new System.Drawing.Point(0, 0);
            this.dgvViewData.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.dgvViewData.Name = "dgvViewData";
            this.dgvViewData.ReadOnly = true;
            this.dgvViewData.RowHeadersWidth = 51;
            this.dgvViewData.RowTemplate.Height = 24;
            this.dgvViewData.Size = new System.Drawing.Size(765, 583);
            this.dgvViewData.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnBack);
            this.pnlButtons.Controls.Add(this.btnStart);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(0, 592);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(773, 62);
            this.pnlButtons.TabIndex = 32;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Firebrick;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(571, 2);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(197, 55);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Закрыть";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBack.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.btnBack.Enabled = false;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(3, 2);
            this.btnBack.Margin = new System.Windows.Forms.Padding(4);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(184, 55);
            this.btnBack.TabIndex = 13;
            this.btnBack.Text = "Назад";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStart.BackColor = System.Drawing.Color.ForestGreen;
            this.btnStart.FlatAppearance.BorderSize = 0;
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStart.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnStart.ForeColor = System.Drawing.Color.White;
            this.btnStart.Location = new System.Drawing.Point(189, 2);
            this.btnStart.Margin = new System.Windows.Forms.Padding(4);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(184, 55);
            this.btnStart.TabIndex = 12;
            this.btnStart.Text = "Далее";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.BtnStart_Click);
            // 
            // lblServiceMode
            // 
            this.lblServiceMode.AutoSize = true;
            this.lblServiceMode.BackColor = System.Drawing.Color.Red;
            this.lblServiceMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblServiceMode.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblServiceMode.ForeColor = System.Drawing.Color.White;
            this.lblServiceMode.Location = new System.Drawing.Point(0, 654);
            this.lblServiceMode.Margin = new System.Windows.Forms.Padding(0);
            this.lblServiceMode.Name = "lblServiceMode";
            this.lblServiceMode.Size = new System.Drawing.Size(773, 25);
            this.lblServiceMode.TabIndex = 33;
            this.lblServiceMode.Text = "Активирован режим настройки";
            this.lblServiceMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblServiceMode.Visible = false;
            // 
            // ofdImportFile
            // 
            this.ofdImportFile.Filter = "xlsx|*.xlsx|Все файлы|*.*";
            this.ofdImportFile.RestoreDirectory = true;
            this.ofdImportFile.Title = "Выберите файл для импортирования";
            // 
            // buttonSpecAny1
            // 
            this.buttonSpecAny1.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.buttonSpecAny1.ToolTipStyle = Krypton.Toolkit.LabelStyle.RibbonStyle;
            this.buttonSpecAny1.Type = Krypton.Toolkit.PaletteButtonSpecStyle.Generic;
            this.buttonSpecAny1.UniqueName = "a36782d1677545c9b36dda587db12e08";
            // 
            // buttonSpecAny2
            // 
            this.buttonSpecAny2.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.buttonSpecAny2.Text = "...";
            this.buttonSpecAny2.ToolTipStyle = Krypton.Toolkit.LabelStyle.RibbonStyle;
            this.buttonSpecAny2.Type = Krypton.Toolkit.PaletteButtonSpecStyle.Generic;
            this.buttonSpecAny2.UniqueName = "c8639d912fac42db8311a2c4195d3721";
            // 
            // tsGoods
            // 
            this.tsGoods.BackColor = System.Drawing.Color.White;
            this.tsGoods.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsGoods.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsGoods.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsGoods.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCreateTemplate,
            this.toolStripSeparator1,
            this.tsbExportAllGoods,
            this.toolStripSeparator2,
            this.tsbSetSetting,
            this.tsbQuantityObjects});
            this.tsGoods.Location = new System.Drawing.Point(0, 0);
            this.tsGoods.Name = "tsGoods";
            this.tsGoods.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsGoods.Size = new System.Drawing.Size(773, 31);
            this.tsGoods.TabIndex = 14;
            this.tsGoods.Text = "toolStrip1";
            // 
            // tsbCreateTemplate
            // 
            this.tsbCreateTemplate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsbCreateTemplate.Image = global::LormeVan.Properties.Resources.TelraTixReports32;
            this.tsbCreateTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCreateTemplate.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.tsbCreateTemplate.Name = "tsbCreateTemplate";
            this.tsbCreateTemplate.Size = new System.Drawing.Size(137, 28);
            this.tsbCreateTemplate.Text = "Создать шаблон";
            this.tsbCreateTemplate.Click += new System.EventHandler(this.BCreateTemp_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbExportAllGoods
            // 
            this.tsbExportAllGoods.Image = ((System.Drawing.Image)(resources.GetObject("tsbExportAllGoods.Image")));
            this.tsbExportAllGoods.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExportAllGoods.Name = "tsbExportAllGoods";
            this.tsbExportAllGoods.Size = new System.Drawing.Size(184, 28);
            this.tsbExportAllGoods.Text = "Экспорт всех товаров";
            this.tsbExportAllGoods.ToolTipText = "Сохранить товар без закрытия окна";
            this.tsbExportAllGoods.Click += new System.EventHandler(this.btnExportGoods_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbSetSetting
            // 
            this.tsbSetSetting.Image = global::LormeVan.Properties.Resources.btnOptions;
            this.tsbSetSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSetSetting.Name = "tsbSetSetting";
            this.tsbSetSetting.Size = new System.Drawing.Size(156, 28);
            this.tsbSetSetting.Text = "Задать настройки";
            this.tsbSetSetting.Click += new System.EventHandler(this.btnshgSetSettings_Click);
            // 
            // tsbQuantityObjects
            // 
            this.tsbQuantityObjects.Image = global::LormeVan.Properties.Resources.Help32;
            this.tsbQuantityObjects.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbQuantityObjects.Name = "tsbQuantityObjects";
            this.tsbQuantityObjects.Size = new System.Drawing.Size(105, 28);
            this.tsbQuantityObjects.Text = "Подсказка";
            this.tsbQuantityObjects.ToolTipText = "Количество по всем объектам";
            this.tsbQuantityObjects.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // tlpCommon
            // 
            this.tlpCommon.ColumnCount = 1;
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommon.Controls.Add(this.tcMain, 0, 0);
            this.tlpCommon.Controls.Add(this.pnlButtons, 0, 1);
            this.tlpCommon.Controls.Add(this.lblServiceMode, 0, 2);
            this.tlpCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCommon.Location = new System.Drawing.Point(0, 31);
            this.tlpCommon.Margin = new System.Windows.Forms.Padding(4);
            this.tlpCommon.Name = "tlpCommon";
            this.tlpCommon.RowCount = 3;
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCommon.Size = new System.Drawing.Size(773, 679);
            this.tlpCommon.TabIndex = 15;
            // 
            // btnshgHelp
            // 
            this.btnshgHelp.ExtraText = "Подсказка";
            this.btnshgHelp.Image = global::LormeVan.Properties.Resources.Help32;
            this.btnshgHelp.Style = Krypton.Toolkit.PaletteButtonStyle.ButtonListItem;
            this.btnshgHelp.ToolTipStyle = Krypton.Toolkit.LabelStyle.RibbonStyle;
            this.btnshgHelp.Type = Krypton.Toolkit.PaletteButtonSpecStyle.Generic;
            this.btnshgHelp.UniqueName = "0508ef51fa704f59b5a2ca5b6c6f0991";
            this.btnshgHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Text";
            this.dataGridViewTextBoxColumn2.HeaderText = "Параметры";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Value";
            this.dataGridViewTextBoxColumn3.HeaderText = "Значение";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn4.HeaderText = "Name";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Visible = false;
            this.dataGridViewTextBoxColumn4.Width = 125;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Text";
            this.dataGridViewTextBoxColumn5.HeaderText = "Параметры";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Value";
            this.dataGridViewTextBoxColumn6.HeaderText = "Значение";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Visible = false;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn7.HeaderText = "Name";
            this.dataGridViewTextBoxColumn7.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Visible = false;
            this.dataGridViewTextBoxColumn7.Width = 125;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn8.DataPropertyName = "Text";
            this.dataGridViewTextBoxColumn8.HeaderText = "Параметры";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn9.DataPropertyName = "Value";
            this.dataGridViewTextBoxColumn9.HeaderText = "Значение";
            this.dataGridViewTextBoxColumn9.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Visible = false;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn10.HeaderText = "Name";
            this.dataGridViewTextBoxColumn10.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Visible = false;
            this.dataGridViewTextBoxColumn10.Width = 125;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn11.DataPropertyName = "Text";
            this.dataGridViewTextBoxColumn11.HeaderText = "Параметры";
            this.dataGridViewTextBoxColumn11.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn12.DataPropertyName = "Value";
            this.dataGridViewTextBoxColumn12.HeaderText = "Значение";
            this.dataGridViewTextBoxColumn12.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.Visible = false;
            // 
            // FImportExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(773, 710);
            this.Controls.Add(this.tlpCommon);
            this.Controls.Add(this.tsGoods);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.MinimumSize = new System.Drawing.Size(634, 656);
            this.Name = "FImportExcel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Импорт из Excel";
            this.Load += new System.EventHandler(this.FImportExcel_Load);
            this.tcMain.ResumeLayout(false);
            this.tpStartSettings.ResumeLayout(false);
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1.Panel)).EndInit();
            this.kryptonHeaderGroup1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).EndInit();
            this.kryptonHeaderGroup1.ResumeLayout(false);
            this.tlpSelectImportOptions.ResumeLayout(false);
            this.tlpSelectImportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgSelectImportData.Panel)).EndInit();
            this.khgSelectImportData.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgSelectImportData)).EndInit();
            this.khgSelectImportData.ResumeLayout(false);
            this.tlpSelectImportData.ResumeLayout(false);
            this.tpViewSettingsGoods.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).EndInit();
            this.gbMethod.ResumeLayout(false);
            this.gbMethod.PerformLayout();
            this.tpViewData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvViewData)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.tsGoods.ResumeLayout(false);
            this.tsGoods.PerformLayout();
            this.tlpCommon.ResumeLayout(false);
            this.tlpCommon.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        

        #endregion

        private System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpStartSettings;
        private System.Windows.Forms.TabPage tpViewData;
        private System.Windows.Forms.RadioButton rbOperations;
        private System.Windows.Forms.RadioButton rbPartners;
        private System.Windows.Forms.RadioButton rbAttributes;
        private System.Windows.Forms.RadioButton rbGoods;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.OpenFileDialog ofdImportFile;

        private System.Windows.Forms.DataGridView dgvViewData;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.TabPage tpViewSettingsGoods;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridView dgvGoods;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.CheckBox chbGoodBarcode;
        private System.Windows.Forms.CheckBox chbGoodCode;
        private System.Windows.Forms.CheckBox chbGoodName;
        private System.Windows.Forms.Label lblTextInfo;
        private System.Windows.Forms.Label lblPartner;
        private System.Windows.Forms.Label lblOperType;
        private System.Windows.Forms.Label lblObjects;
        private System.Windows.Forms.RadioButton rbExcise;
        private System.Windows.Forms.ComboBox cbRejim;
        private System.Windows.Forms.Label lblTxtRejim;
        private System.Windows.Forms.GroupBox gbMethod;
        private System.Windows.Forms.RadioButton rbPartnerOborot;
        private System.Windows.Forms.RadioButton rbPartnerBonuses;
        private System.Windows.Forms.TableLayoutPanel tlpOptions;
        private Krypton.Toolkit.KryptonTextBox tbPartners;
        private Krypton.Toolkit.ButtonSpecAny buttonSpecAny1;
        private Krypton.Toolkit.ButtonSpecAny buttonSpecAny2;
        private Krypton.Toolkit.KryptonTextBox tbOperType;
        private Krypton.Toolkit.ButtonSpecAny btnOperType;
        private Krypton.Toolkit.KryptonTextBox tbObjects;
        private Krypton.Toolkit.ButtonSpecAny btnObjects;
        private Krypton.Toolkit.ButtonSpecAny btnPartners;
        private Krypton.Toolkit.KryptonTextBox tbSelectFile;
        private Krypton.Toolkit.ButtonSpecAny bSelectFile;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.RadioButton rbAlcoGoods;
        private System.Windows.Forms.RadioButton rbOperationsShorts;
        private System.Windows.Forms.Label lblServiceMode;
        private Krypton.Toolkit.KryptonHeaderGroup khgSelectImportData;
        private System.Windows.Forms.TableLayoutPanel tlpSelectImportData;
        private Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup1;
        private System.Windows.Forms.TableLayoutPanel tlpSelectImportOptions;
        private System.Windows.Forms.ToolStrip tsGoods;
        private System.Windows.Forms.ToolStripButton tsbCreateTemplate;
        private System.Windows.Forms.ToolStripButton tsbExportAllGoods;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbQuantityObjects;
        private System.Windows.Forms.ToolStripButton tsbSetSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TableLayoutPanel tlpCommon;
        private Krypton.Toolkit.ButtonSpecHeaderGroup btnshgHelp;
        private System.Windows.Forms.CheckBox chbDraft;
        private System.Windows.Forms.CheckBox chbIsChangePriceGood;
    }
}
