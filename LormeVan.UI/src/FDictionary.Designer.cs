namespace LormeVan.UI
{
    partial class FDictionary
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDictionary));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsDictionary = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmiCopyRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFastCreateTables = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLineCreate = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFastCreateGoods = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbRemove = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiVisibleGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHidePosition = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImagePreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTypesPartners = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartnersUniversal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartnersClient = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartnersSupplier = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartnersProducer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSearchWithGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDictionaries = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPricesGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVatsGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPropertiesTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalcPrice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLine = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiUserAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLoadGoodsScale = new System.Windows.Forms.ToolStripMenuItem();
            this.tsdbPrint = new System.Windows.Forms.ToolStripDropDownButton();
            this.прайсЛистToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.номенклатуруToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintPriceTagDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintLabelDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.scDictionary = new System.Windows.Forms.SplitContainer();
            this.tvDictionary = new LormeVan.UI.Components.TreeViewDrawMode();
            this.cmsGroups = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCreateGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCreateSubGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRenameGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProperiesGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPreviewOptionsGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGroupLine2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRemoveGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.dgwDictionary = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.kbcGroups = new Krypton.Toolkit.KryptonBreadCrumb();
            this.cmsDictionary = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopyRecord_cms = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLine0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiBonuses = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSendSMS = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFavourites = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLine2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiStatusRecords = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusVisible = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusInvisible = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.ssDictionary = new System.Windows.Forms.StatusStrip();
            this.tsslPriceGroup = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pTop = new System.Windows.Forms.Panel();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.chbHideNotQuantity = new System.Windows.Forms.CheckBox();
            this.btnClearSearch = new LormeVan.UI.Components.ButtonNotFocus();
            this.lblObject = new System.Windows.Forms.Label();
            this.cbObject = new System.Windows.Forms.ComboBox();
            this.btnSearch = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnSearchOptions = new System.Windows.Forms.Button();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.tsDictionary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scDictionary)).BeginInit();
            this.scDictionary.Panel1.SuspendLayout();
            this.scDictionary.Panel2.SuspendLayout();
            this.scDictionary.SuspendLayout();
            this.cmsGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgwDictionary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kbcGroups)).BeginInit();
            this.cmsDictionary.SuspendLayout();
            this.ssDictionary.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.pTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsDictionary
            // 
            this.tsDictionary.AllowMerge = false;
            this.tsDictionary.AutoSize = false;
            this.tsDictionary.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsDictionary.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsDictionary.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.tsDictionary.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDictionary.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsDictionary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbRemove,
            this.tsbEdit,
            this.toolStripSeparator2,
            this.tsddOptions,
            this.tsdbPrint});
            this.tsDictionary.Location = new System.Drawing.Point(0, 0);
            this.tsDictionary.Name = "tsDictionary";
            this.tsDictionary.Padding = new System.Windows.Forms.Padding(0);
            this.tsDictionary.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsDictionary.Size = new System.Drawing.Size(684, 32);
            this.tsDictionary.TabIndex = 1;
            // 
            // tsbAdd
            // 
            this.tsbAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopyRecord,
            this.tsmiFastCreateTables,
            this.tsmiLineCreate,
            this.tsmiFastCreateGoods});
            this.tsbAdd.Image = global::LormeVan.UI.Properties.Resources.Plus24;
            this.tsbAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(90, 29);
            this.tsbAdd.Text = "Создать";
            this.tsbAdd.ButtonClick += new System.EventHandler(this.tsbAdd_ButtonClick);
            // 
            // tsmiCopyRecord
            // 
            this.tsmiCopyRecord.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCopyRecord.Image")));
            this.tsmiCopyRecord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiCopyRecord.Name = "tsmiCopyRecord";
            this.tsmiCopyRecord.Size = new System.Drawing.Size(182, 30);
            this.tsmiCopyRecord.Text = "Копировать";
            this.tsmiCopyRecord.Click += new System.EventHandler(this.tsmiCopyRecord_Click);
            // 
            // tsmiFastCreateTables
            // 
            this.tsmiFastCreateTables.Image = global::LormeVan.UI.Properties.Resources.Table32;
            this.tsmiFastCreateTables.Name = "tsmiFastCreateTables";
            this.tsmiFastCreateTables.Size = new System.Drawing.Size(182, 30);
            this.tsmiFastCreateTables.Text = "Создать 10 столов";
            this.tsmiFastCreateTables.Visible = false;
            this.tsmiFastCreateTables.Click += new System.EventHandler(this.tsmiFastCreateTables_Click);
            // 
            // tsmiLineCreate
            // 
            this.tsmiLineCreate.Name = "tsmiLineCreate";
            this.tsmiLineCreate.Size = new System.Drawing.Size(179, 6);
            this.tsmiLineCreate.Visible = false;
            // 
            // tsmiFastCreateGoods
            // 
            this.tsmiFastCreateGoods.Image = global::LormeVan.UI.Properties.Resources.FastGoodsCreate24;
            this.tsmiFastCreateGoods.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiFastCreateGoods.Name = "tsmiFastCreateGoods";
            this.tsmiFastCreateGoods.Size = new System.Drawing.Size(182, 30);
            this.tsmiFastCreateGoods.Text = "Быстрое создание";
            this.tsmiFastCreateGoods.Visible = false;
            this.tsmiFastCreateGoods.Click += new System.EventHandler(this.tsmiFastCreateGoods_Click);
            // 
            // tsbRemove
            // 
            this.tsbRemove.Image = global::LormeVan.UI.Properties.Resources.Remove24;
            this.tsbRemove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Size = new System.Drawing.Size(79, 29);
            this.tsbRemove.Text = "Удалить";
            this.tsbRemove.Click += new System.EventHandler(this.tsbRemove_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Image = global::LormeVan.UI.Properties.Resources.Edit32;
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(89, 29);
            this.tsbEdit.Text = "Изменить";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 32);
            this.toolStripSeparator2.Visible = false;
            // 
            // tsddOptions
            // 
            this.tsddOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVisibleGroups,
            this.tsmiHidePosition,
            this.tsmiImagePreview,
            this.tsmiTypesPartners,
            this.tsmiSearchWithGroups,
            this.tsmiDictionaries,
            this.tsmiCalcPrice,
            this.tsmiLine,
            this.tsmiUserAccess,
            this.tsmiLoadGoodsScale});
            this.tsddOptions.Image = global::LormeVan.UI.Properties.Resources.Options;
            this.tsddOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddOptions.Name = "tsddOptions";
            this.tsddOptions.Size = new System.Drawing.Size(81, 29);
            this.tsddOptions.Text = "Опции";
            this.tsddOptions.DropDownOpening += new System.EventHandler(this.tsddOptions_DropDownOpening);
            // 
            // tsmiVisibleGroups
            // 
            this.tsmiVisibleGroups.Checked = true;
            this.tsmiVisibleGroups.CheckOnClick = true;
            this.tsmiVisibleGroups.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVisibleGroups.Name = "tsmiVisibleGroups";
            this.tsmiVisibleGroups.Size = new System.Drawing.Size(227, 30);
            this.tsmiVisibleGroups.Text = " Группы";
            this.tsmiVisibleGroups.CheckedChanged += new System.EventHandler(this.FilterCheck_Click);
            // 
            // tsmiHidePosition
            // 
            this.tsmiHidePosition.CheckOnClick = true;
            this.tsmiHidePosition.Name = "tsmiHidePosition";
            this.tsmiHidePosition.Size = new System.Drawing.Size(227, 30);
            this.tsmiHidePosition.Text = "Скрытые";
            this.tsmiHidePosition.CheckedChanged += new System.EventHandler(this.FilterCheck_Click);
            // 
            // tsmiImagePreview
            // 
            this.tsmiImagePreview.Checked = true;
            this.tsmiImagePreview.CheckOnClick = true;
            this.tsmiImagePreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiImagePreview.Name = "tsmiImagePreview";
            this.tsmiImagePreview.Size = new System.Drawing.Size(227, 30);
            this.tsmiImagePreview.Text = "Изображение";
            this.tsmiImagePreview.Visible = false;
            this.tsmiImagePreview.CheckedChanged += new System.EventHandler(this.tsmiImagePreview_CheckedChanged);
            // 
            // tsmiTypesPartners
            // 
            this.tsmiTypesPartners.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPartnersUniversal,
            this.tsmiPartnersClient,
            this.tsmiPartnersSupplier,
            this.tsmiPartnersProducer});
            this.tsmiTypesPartners.Name = "tsmiTypesPartners";
            this.tsmiTypesPartners.Size = new System.Drawing.Size(227, 30);
            this.tsmiTypesPartners.Text = "Тип";
            this.tsmiTypesPartners.Visible = false;
            // 
            // tsmiPartnersUniversal
            // 
            this.tsmiPartnersUniversal.Checked = true;
            this.tsmiPartnersUniversal.CheckOnClick = true;
            this.tsmiPartnersUniversal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPartnersUniversal.Name = "tsmiPartnersUniversal";
            this.tsmiPartnersUniversal.Size = new System.Drawing.Size(162, 22);
            this.tsmiPartnersUniversal.Text = "Универсальный";
            this.tsmiPartnersUniversal.CheckedChanged += new System.EventHandler(this.FilterCheck_Click);
            // 
            // tsmiPartnersClient
            // 
            this.tsmiPartnersClient.Checked = true;
            this.tsmiPartnersClient.CheckOnClick = true;
            this.tsmiPartnersClient.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPartnersClient.Name = "tsmiPartnersClient";
            this.tsmiPartnersClient.Size = new System.Drawing.Size(162, 22);
            this.tsmiPartnersClient.Text = "Клиент";
            this.tsmiPartnersClient.CheckedChanged += new System.EventHandler(this.FilterCheck_Click);
            // 
            // tsmiPartnersSupplier
            // 
            this.tsmiPartnersSupplier.Checked = true;
            this.tsmiPartnersSupplier.CheckOnClick = true;
            this.tsmiPartnersSupplier.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPartnersSupplier.Name = "tsmiPartnersSupplier";
            this.tsmiPartnersSupplier.Size = new System.Drawing.Size(162, 22);
            this.tsmiPartnersSupplier.Text = "Поставщик";
            this.tsmiPartnersSupplier.CheckedChanged += new System.EventHandler(this.FilterCheck_Click);
            // 
            // tsmiPartnersProducer
            // 
            this.tsmiPartnersProducer.Checked = true;
            this.tsmiPartnersProducer.CheckOnClick = true;
            this.tsmiPartnersProducer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPartnersProducer.Name = "tsmiPartnersProducer";
            this.tsmiPartnersProducer.Size = new System.Drawing.Size(162, 22);
            this.tsmiPartnersProducer.Text = "Производитель";
            this.tsmiPartnersProducer.CheckedChanged += new System.EventHandler(this.FilterCheck_Click);
            // 
            // tsmiSearchWithGroups
            // 
            this.tsmiSearchWithGroups.CheckOnClick = true;
            this.tsmiSearchWithGroups.Name = "tsmiSearchWithGroups";
            this.tsmiSearchWithGroups.Size = new System.Drawing.Size(227, 30);
            this.tsmiSearchWithGroups.Text = "Поиск без учета групп";
            this.tsmiSearchWithGroups.Click += new System.EventHandler(this.TsmiSearchWithGroups_Click);
            // 
            // tsmiDictionaries
            // 
            this.tsmiDictionaries.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPricesGroups,
            this.tsmiVatsGroups,
            this.tsmiPropertiesTypes});
            this.tsmiDictionaries.Image = global::LormeVan.UI.Properties.Resources.Editing;
            this.tsmiDictionaries.Name = "tsmiDictionaries";
            this.tsmiDictionaries.Size = new System.Drawing.Size(227, 30);
            this.tsmiDictionaries.Text = "Другие справочники";
            this.tsmiDictionaries.Visible = false;
            // 
            // tsmiPricesGroups
            // 
            this.tsmiPricesGroups.Name = "tsmiPricesGroups";
            this.tsmiPricesGroups.Size = new System.Drawing.Size(168, 22);
            this.tsmiPricesGroups.Text = "Ценовые группы";
            this.tsmiPricesGroups.Click += new System.EventHandler(this.tsmiPricesGroups_Click);
            // 
            // tsmiVatsGroups
            // 
            this.tsmiVatsGroups.Name = "tsmiVatsGroups";
            this.tsmiVatsGroups.Size = new System.Drawing.Size(168, 22);
            this.tsmiVatsGroups.Text = "Группы НДС";
            this.tsmiVatsGroups.Click += new System.EventHandler(this.tsmiVatsGroups_Click);
            // 
            // tsmiPropertiesTypes
            // 
            this.tsmiPropertiesTypes.Name = "tsmiPropertiesTypes";
            this.tsmiPropertiesTypes.Size = new System.Drawing.Size(168, 22);
            this.tsmiPropertiesTypes.Text = "Типы свойств";
            this.tsmiPropertiesTypes.Click += new System.EventHandler(this.tsmiPropertiesTypes_Click);
            // 
            // tsmiCalcPrice
            // 
            this.tsmiCalcPrice.Image = global::LormeVan.UI.Properties.Resources.GoodsQuantity;
            this.tsmiCalcPrice.Name = "tsmiCalcPrice";
            this.tsmiCalcPrice.Size = new System.Drawing.Size(227, 30);
            this.tsmiCalcPrice.Text = "Групповое изменение цен";
            this.tsmiCalcPrice.Visible = false;
            this.tsmiCalcPrice.Click += new System.EventHandler(this.tsmiCalcPrice_Click);
            // 
            // tsmiLine
            // 
            this.tsmiLine.Name = "tsmiLine";
            this.tsmiLine.Size = new System.Drawing.Size(224, 6);
            this.tsmiLine.Visible = false;
            // 
            // tsmiUserAccess
            // 
            this.tsmiUserAccess.Image = ((System.Drawing.Image)(resources.GetObject("tsmiUserAccess.Image")));
            this.tsmiUserAccess.Name = "tsmiUserAccess";
            this.tsmiUserAccess.Size = new System.Drawing.Size(227, 30);
            this.tsmiUserAccess.Text = "Права доступа";
            this.tsmiUserAccess.Visible = false;
            this.tsmiUserAccess.Click += new System.EventHandler(this.tsmiUserAccess_Click);
            // 
            // tsmiLoadGoodsScale
            // 
            this.tsmiLoadGoodsScale.Image = global::LormeVan.UI.Properties.Resources.Scales;
            this.tsmiLoadGoodsScale.Name = "tsmiLoadGoodsScale";
            this.tsmiLoadGoodsScale.Size = new System.Drawing.Size(227, 30);
            this.tsmiLoadGoodsScale.Text = "Загрузить товары в весы";
            this.tsmiLoadGoodsScale.Visible = false;
            this.tsmiLoadGoodsScale.Click += new System.EventHandler(this.tsmiLoadGoodsScale_Click);
            // 
            // tsdbPrint
            // 
            this.tsdbPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.прайсЛистToolStripMenuItem,
            this.номенклатуруToolStripMenuItem,
            this.tsmiPrintPriceTagDefault,
            this.tsmiPrintLabelDefault,
            this.toolStripMenuItem2,
            this.tsmiPreview});
            this.tsdbPrint.Image = global::LormeVan.UI.Properties.Resources.LabelManager32;
            this.tsdbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdbPrint.Name = "tsdbPrint";
            this.tsdbPrint.Size = new System.Drawing.Size(83, 29);
            this.tsdbPrint.Text = "Печать";
            this.tsdbPrint.Visible = false;
            this.tsdbPrint.DropDownOpening += new System.EventHandler(this.tsdbPrint_DropDownOpening);
            // 
            // прайсЛистToolStripMenuItem
            // 
            this.прайсЛистToolStripMenuItem.Name = "прайсЛистToolStripMenuItem";
            this.прайсЛистToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.прайсЛистToolStripMenuItem.Text = "Прайс лист";
            this.прайсЛистToolStripMenuItem.Visible = false;
            // 
            // номенклатуруToolStripMenuItem
            // 
            this.номенклатуруToolStripMenuItem.Name = "номенклатуруToolStripMenuItem";
            this.номенклатуруToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.номенклатуруToolStripMenuItem.Text = "Номенклатуры";
            this.номенклатуруToolStripMenuItem.Visible = false;
            // 
            // tsmiPrintPriceTagDefault
            // 
            this.tsmiPrintPriceTagDefault.Name = "tsmiPrintPriceTagDefault";
            this.tsmiPrintPriceTagDefault.Size = new System.Drawing.Size(158, 22);
            this.tsmiPrintPriceTagDefault.Text = "Ценник";
            this.tsmiPrintPriceTagDefault.Click += new System.EventHandler(this.tsmiPrintLabel_Click);
            // 
            // tsmiPrintLabelDefault
            // 
            this.tsmiPrintLabelDefault.Name = "tsmiPrintLabelDefault";
            this.tsmiPrintLabelDefault.Size = new System.Drawing.Size(158, 22);
            this.tsmiPrintLabelDefault.Text = "Этикетка";
            this.tsmiPrintLabelDefault.Click += new System.EventHandler(this.tsmiPrintLabelDefault_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(155, 6);
            // 
            // tsmiPreview
            // 
            this.tsmiPreview.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiPreview.Name = "tsmiPreview";
            this.tsmiPreview.Size = new System.Drawing.Size(158, 22);
            this.tsmiPreview.Text = "Предпросмотр";
            // 
            // scDictionary
            // 
            this.scDictionary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scDictionary.Location = new System.Drawing.Point(0, 31);
            this.scDictionary.Margin = new System.Windows.Forms.Padding(0);
            this.scDictionary.Name = "scDictionary";
            // 
            // scDictionary.Panel1
            // 
            this.scDictionary.Panel1.Controls.Add(this.tvDictionary);
            this.scDictionary.Panel1.Controls.Add(this.pbPreview);
            // 
            // scDictionary.Panel2
            // 
            this.scDictionary.Panel2.Controls.Add(this.dgwDictionary);
            this.scDictionary.Panel2.Controls.Add(this.kbcGroups);
            this.scDictionary.Size = new System.Drawing.Size(684, 276);
            this.scDictionary.SplitterDistance = 159;
            this.scDictionary.TabIndex = 99;
            this.scDictionary.TabStop = false;
            // 
            // tvDictionary
            // 
            this.tvDictionary.AllowDrop = true;
            this.tvDictionary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvDictionary.ContextMenuStrip = this.cmsGroups;
            this.tvDictionary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDictionary.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tvDictionary.FullRowSelect = true;
            this.tvDictionary.HideSelection = false;
            this.tvDictionary.HotTracking = true;
            this.tvDictionary.LabelEdit = true;
            this.tvDictionary.Location = new System.Drawing.Point(0, 0);
            this.tvDictionary.Name = "tvDictionary";
            this.tvDictionary.ShowNodeToolTips = true;
            this.tvDictionary.Size = new System.Drawing.Size(159, 146);
            this.tvDictionary.TabIndex = 0;
            this.tvDictionary.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvDictionary_AfterLabelEdit);
            this.tvDictionary.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvDictionary_ItemDrag);
            this.tvDictionary.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDictionary_AfterSelect);
            this.tvDictionary.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvDictionary_NodeMouseClick);
            this.tvDictionary.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvDictionary_DragDrop);
            this.tvDictionary.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvDictionary_DragEnter);
            this.tvDictionary.DragOver += new System.Windows.Forms.DragEventHandler(this.tvDictionary_DragOver);
            this.tvDictionary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvDictionary_KeyDown);
            this.tvDictionary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tvDictionary_KeyPress);
            // 
            // cmsGroups
            // 
            this.cmsGroups.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsGroups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCreateGroup,
            this.tsmiCreateSubGroup,
            this.tsmiRenameGroup,
            this.toolStripMenuItem1,
            this.tsmiProperiesGroup,
            this.tsmiPreviewOptionsGroups,
            this.tsmiGroupLine2,
            this.tsmiRemoveGroup});
            this.cmsGroups.Name = "cmsGroups";
            this.cmsGroups.Size = new System.Drawing.Size(183, 172);
            this.cmsGroups.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGroups_Opening);
            // 
            // tsmiCreateGroup
            // 
            this.tsmiCreateGroup.Image = global::LormeVan.UI.Properties.Resources.Add24;
            this.tsmiCreateGroup.Name = "tsmiCreateGroup";
            this.tsmiCreateGroup.Size = new System.Drawing.Size(182, 26);
            this.tsmiCreateGroup.Text = "Создать группу";
            this.tsmiCreateGroup.Click += new System.EventHandler(this.tsmiCreateGroup_Click);
            // 
            // tsmiCreateSubGroup
            // 
            this.tsmiCreateSubGroup.Name = "tsmiCreateSubGroup";
            this.tsmiCreateSubGroup.Size = new System.Drawing.Size(182, 26);
            this.tsmiCreateSubGroup.Text = "Создать подгруппу";
            this.tsmiCreateSubGroup.Click += new System.EventHandler(this.tsmiCreateSubGroup_Click);
            // 
            // tsmiRenameGroup
            // 
            this.tsmiRenameGroup.Name = "tsmiRenameGroup";
            this.tsmiRenameGroup.Size = new System.Drawing.Size(182, 26);
            this.tsmiRenameGroup.Text = "Переименовать";
            this.tsmiRenameGroup.Click += new System.EventHandler(this.tsmiRenameGroup_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(179, 6);
            // 
            // tsmiProperiesGroup
            // 
            this.tsmiProperiesGroup.Name = "tsmiProperiesGroup";
            this.tsmiProperiesGroup.Size = new System.Drawing.Size(182, 26);
            this.tsmiProperiesGroup.Text = "Свойства";
            this.tsmiProperiesGroup.Click += new System.EventHandler(this.tsmiProperiesGroup_Click);
            // 
            // tsmiPreviewOptionsGroups
            // 
            this.tsmiPreviewOptionsGroups.Name = "tsmiPreviewOptionsGroups";
            this.tsmiPreviewOptionsGroups.Size = new System.Drawing.Size(182, 26);
            this.tsmiPreviewOptionsGroups.Text = "Просмотр всех";
            this.tsmiPreviewOptionsGroups.Click += new System.EventHandler(this.tsmiPreviewOptionsGroups_Click);
            // 
            // tsmiGroupLine2
            // 
            this.tsmiGroupLine2.Name = "tsmiGroupLine2";
            this.tsmiGroupLine2.Size = new System.Drawing.Size(179, 6);
            // 
            // tsmiRemoveGroup
            // 
            this.tsmiRemoveGroup.Image = global::LormeVan.UI.Properties.Resources.Remove24;
            this.tsmiRemoveGroup.Name = "tsmiRemoveGroup";
            this.tsmiRemoveGroup.Size = new System.Drawing.Size(182, 26);
            this.tsmiRemoveGroup.Text = "Удалить";
            this.tsmiRemoveGroup.Click += new System.EventHandler(this.tsmiRemoveGroup_Click);
            // 
            // pbPreview
            // 
            this.pbPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbPreview.Location = new System.Drawing.Point(0, 146);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(159, 130);
            this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPreview.TabIndex = 1;
            this.pbPreview.TabStop = false;
            this.pbPreview.Tag = "0";
            this.pbPreview.Click += new System.EventHandler(this.pbPreview_Click);
            // 
            // dgwDictionary
            // 
            this.dgwDictionary.AllowUserToAddRows = false;
            this.dgwDictionary.AllowUserToDeleteRows = false;
            this.dgwDictionary.AllowUserToOrderColumns = true;
            this.dgwDictionary.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Wheat;
            this.dgwDictionary.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgwDictionary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgwDictionary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgwDictionary.Location = new System.Drawing.Point(0, 31);
            this.dgwDictionary.Name = "dgwDictionary";
            this.dgwDictionary.ReadOnly = true;
            this.dgwDictionary.RowHeadersVisible = false;
            this.dgwDictionary.RowHeadersWidth = 51;
            this.dgwDictionary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgwDictionary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgwDictionary.Size = new System.Drawing.Size(521, 245);
            this.dgwDictionary.TabIndex = 1;
            this.dgwDictionary.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgwDictionary_CellMouseClick);
            this.dgwDictionary.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgwDictionary_CellMouseDoubleClick);
            this.dgwDictionary.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgwDictionary_CellMouseDown);
            this.dgwDictionary.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgwDictionary_ColumnHeaderMouseClick);
            this.dgwDictionary.CurrentCellChanged += new System.EventHandler(this.DgwDictionary_CurrentCellChanged);
            this.dgwDictionary.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgwDictionary_DataBindingComplete);
            this.dgwDictionary.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgwDictionary_DataError);
            this.dgwDictionary.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DgwDictionary_RowPrePaint);
            this.dgwDictionary.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgwDictionary_RowValidating);
            this.dgwDictionary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgwDictionary_KeyDown);
            this.dgwDictionary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DgwDictionary_KeyPress);
            // 
            // kbcGroups
            // 
            this.kbcGroups.AutoSize = false;
            this.kbcGroups.ControlBackStyle = Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.kbcGroups.Dock = System.Windows.Forms.DockStyle.Top;
            this.kbcGroups.Location = new System.Drawing.Point(0, 0);
            this.kbcGroups.Margin = new System.Windows.Forms.Padding(0);
            this.kbcGroups.Name = "kbcGroups";
            this.kbcGroups.RootItem.ShortText = "Root";
            this.kbcGroups.SelectedItem = this.kbcGroups.RootItem;
            this.kbcGroups.Size = new System.Drawing.Size(521, 31);
            this.kbcGroups.TabIndex = 101;
            this.kbcGroups.SelectedItemChanged += new System.EventHandler(this.kbcGroups_SelectedItemChanged);
            // 
            // cmsDictionary
            // 
            this.cmsDictionary.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsDictionary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddRecord,
            this.tsmiEditRecord,
            this.tsmiCopyRecord_cms,
            this.tsmiLine0,
            this.tsmiBonuses,
            this.tsmiSendSMS,
            this.tsmiLine1,
            this.tsmiFavourites,
            this.tsmiLine2,
            this.tsmiStatusRecords,
            this.tsmiRemoveRecord});
            this.cmsDictionary.Name = "cmsDictionary";
            this.cmsDictionary.Size = new System.Drawing.Size(193, 230);
            this.cmsDictionary.Opening += new System.ComponentModel.CancelEventHandler(this.cmsDictionary_Opening);
            // 
            // tsmiAddRecord
            // 
            this.tsmiAddRecord.Image = global::LormeVan.UI.Properties.Resources.Add24;
            this.tsmiAddRecord.Name = "tsmiAddRecord";
            this.tsmiAddRecord.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.tsmiAddRecord.Size = new System.Drawing.Size(192, 26);
            this.tsmiAddRecord.Text = "Создать";
            this.tsmiAddRecord.Click += new System.EventHandler(this.tsmiAddRecord_Click);
            // 
            // tsmiEditRecord
            // 
            this.tsmiEditRecord.Image = global::LormeVan.UI.Properties.Resources.DocumentEdit;
            this.tsmiEditRecord.Name = "tsmiEditRecord";
            this.tsmiEditRecord.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.tsmiEditRecord.Size = new System.Drawing.Size(192, 26);
            this.tsmiEditRecord.Text = "Редактировать";
            this.tsmiEditRecord.Click += new System.EventHandler(this.tsmiEditRecord_Click);
            // 
            // tsmiCopyRecord_cms
            // 
            this.tsmiCopyRecord_cms.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCopyRecord_cms.Image")));
            this.tsmiCopyRecord_cms.Name = "tsmiCopyRecord_cms";
            this.tsmiCopyRecord_cms.Size = new System.Drawing.Size(192, 26);
            this.tsmiCopyRecord_cms.Text = "Копировать";
            this.tsmiCopyRecord_cms.Click += new System.EventHandler(this.tsmiCopyRecord_cms_Click);
            // 
            // tsmiLine0
            // 
            this.tsmiLine0.Name = "tsmiLine0";
            this.tsmiLine0.Size = new System.Drawing.Size(189, 6);
            this.tsmiLine0.Visible = false;
            // 
            // tsmiBonuses
            // 
            this.tsmiBonuses.Image = ((System.Drawing.Image)(resources.GetObject("tsmiBonuses.Image")));
            this.tsmiBonuses.Name = "tsmiBonuses";
            this.tsmiBonuses.Size = new System.Drawing.Size(192, 26);
            this.tsmiBonuses.Text = "Бонусы";
            this.tsmiBonuses.Visible = false;
            this.tsmiBonuses.Click += new System.EventHandler(this.tsmiBonuses_Click);
            // 
            // tsmiSendSMS
            // 
            this.tsmiSendSMS.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSendSMS.Image")));
            this.tsmiSendSMS.Name = "tsmiSendSMS";
            this.tsmiSendSMS.Size = new System.Drawing.Size(192, 26);
            this.tsmiSendSMS.Text = "Отправить SMS";
            this.tsmiSendSMS.Visible = false;
            this.tsmiSendSMS.Click += new System.EventHandler(this.tsmiSendSMS_Click);
            // 
            // tsmiLine1
            // 
            this.tsmiLine1.Name = "tsmiLine1";
            this.tsmiLine1.Size = new System.Drawing.Size(189, 6);
            this.tsmiLine1.Visible = false;
            // 
            // tsmiFavourites
            // 
            this.tsmiFavourites.Image = ((System.Drawing.Image)(resources.GetObject("tsmiFavourites.Image")));
            this.tsmiFavourites.Name = "tsmiFavourites";
            this.tsmiFavourites.Size = new System.Drawing.Size(192, 26);
            this.tsmiFavourites.Text = "В избранное";
            this.tsmiFavourites.Visible = false;
            this.tsmiFavourites.Click += new System.EventHandler(this.tsmiFavourites_Click);
            // 
            // tsmiLine2
            // 
            this.tsmiLine2.Name = "tsmiLine2";
            this.tsmiLine2.Size = new System.Drawing.Size(189, 6);
            // 
            // tsmiStatusRecords
            // 
            this.tsmiStatusRecords.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStatusVisible,
            this.tsmiStatusInvisible});
            this.tsmiStatusRecords.Name = "tsmiStatusRecords";
            this.tsmiStatusRecords.Size = new System.Drawing.Size(192, 26);
            this.tsmiStatusRecords.Text = "Изменить состояние";
            // 
            // tsmiStatusVisible
            // 
            this.tsmiStatusVisible.Name = "tsmiStatusVisible";
            this.tsmiStatusVisible.Size = new System.Drawing.Size(142, 22);
            this.tsmiStatusVisible.Tag = "1";
            this.tsmiStatusVisible.Text = "На доступен";
            this.tsmiStatusVisible.Click += new System.EventHandler(this.ChangeStatusVisible_Click);
            // 
            // tsmiStatusInvisible
            // 
            this.tsmiStatusInvisible.Name = "tsmiStatusInvisible";
            this.tsmiStatusInvisible.Size = new System.Drawing.Size(142, 22);
            this.tsmiStatusInvisible.Tag = "0";
            this.tsmiStatusInvisible.Text = "На скрытый";
            this.tsmiStatusInvisible.Click += new System.EventHandler(this.ChangeStatusVisible_Click);
            // 
            // tsmiRemoveRecord
            // 
            this.tsmiRemoveRecord.Image = global::LormeVan.UI.Properties.Resources.Remove24;
            this.tsmiRemoveRecord.Name = "tsmiRemoveRecord";
            this.tsmiRemoveRecord.ShortcutKeyDisplayString = "";
            this.tsmiRemoveRecord.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.tsmiRemoveRecord.Size = new System.Drawing.Size(192, 26);
            this.tsmiRemoveRecord.Text = "Удалить";
            this.tsmiRemoveRecord.Click += new System.EventHandler(this.tsmiRemoveRecord_Click);
            // 
            // ssDictionary
            // 
            this.ssDictionary.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssDictionary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslPriceGroup});
            this.ssDictionary.Location = new System.Drawing.Point(0, 339);
            this.ssDictionary.Name = "ssDictionary";
            this.ssDictionary.Size = new System.Drawing.Size(684, 22);
            this.ssDictionary.TabIndex = 100;
            this.ssDictionary.Text = "statusStrip1";
            // 
            // tsslPriceGroup
            // 
            this.tsslPriceGroup.Name = "tsslPriceGroup";
            this.tsslPriceGroup.Size = new System.Drawing.Size(25, 17);
            this.tsslPriceGroup.Text = "ЦГ:";
            this.tsslPriceGroup.Visible = false;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.scDictionary, 0, 1);
            this.tlpMain.Controls.Add(this.pTop, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 32);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(684, 307);
            this.tlpMain.TabIndex = 101;
            // 
            // pTop
            // 
            this.pTop.Controls.Add(this.lblSearch);
            this.pTop.Controls.Add(this.tbSearch);
            this.pTop.Controls.Add(this.chbHideNotQuantity);
            this.pTop.Controls.Add(this.btnClearSearch);
            this.pTop.Controls.Add(this.lblObject);
            this.pTop.Controls.Add(this.cbObject);
            this.pTop.Controls.Add(this.btnSearch);
            this.pTop.Controls.Add(this.btnSearchOptions);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Margin = new System.Windows.Forms.Padding(0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(684, 31);
            this.pTop.TabIndex = 100;
            // 
            // lblSearch
            // 
            this.lblSearch.BackColor = System.Drawing.Color.Gainsboro;
            this.lblSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSearch.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSearch.Location = new System.Drawing.Point(412, 0);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(52, 31);
            this.lblSearch.TabIndex = 103;
            this.lblSearch.Text = "Поиск:";
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSearch
            // 
            this.tbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSearch.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbSearch.Location = new System.Drawing.Point(463, 0);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(145, 31);
            this.tbSearch.TabIndex = 102;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            // 
            // chbHideNotQuantity
            // 
            this.chbHideNotQuantity.AutoSize = true;
            this.chbHideNotQuantity.Location = new System.Drawing.Point(231, 7);
            this.chbHideNotQuantity.Name = "chbHideNotQuantity";
            this.chbHideNotQuantity.Size = new System.Drawing.Size(148, 17);
            this.chbHideNotQuantity.TabIndex = 105;
            this.chbHideNotQuantity.Text = "Без учета количеств";
            this.chbHideNotQuantity.UseVisualStyleBackColor = true;
            this.chbHideNotQuantity.Visible = false;
            this.chbHideNotQuantity.CheckedChanged += new System.EventHandler(this.chbHideNotQuantity_CheckedChanged);
            this.chbHideNotQuantity.Click += new System.EventHandler(this.chbHideNotQuantity_Click);
            // 
            // btnClearSearch
            // 
            this.btnClearSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnClearSearch.BackgroundImage = global::LormeVan.UI.Properties.Resources.ClearTable;
            this.btnClearSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClearSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClearSearch.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnClearSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearSearch.Location = new System.Drawing.Point(607, 0);
            this.btnClearSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnClearSearch.Name = "btnClearSearch";
            this.btnClearSearch.Size = new System.Drawing.Size(31, 31);
            this.btnClearSearch.TabIndex = 104;
            this.ttMain.SetToolTip(this.btnClearSearch, "Очистить поле поиска");
            this.btnClearSearch.UseVisualStyleBackColor = false;
            this.btnClearSearch.Click += new System.EventHandler(this.btnClearSearch_Click);
            // 
            // lblObject
            // 
            this.lblObject.AutoSize = true;
            this.lblObject.Location = new System.Drawing.Point(3, 9);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(55, 13);
            this.lblObject.TabIndex = 101;
            this.lblObject.Text = "Объект:";
            this.lblObject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblObject.Visible = false;
            // 
            // cbObject
            // 
            this.cbObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbObject.FormattingEnabled = true;
            this.cbObject.Location = new System.Drawing.Point(64, 5);
            this.cbObject.Name = "cbObject";
            this.cbObject.Size = new System.Drawing.Size(161, 21);
            this.cbObject.TabIndex = 100;
            this.cbObject.Visible = false;
            this.cbObject.SelectionChangeCommitted += new System.EventHandler(this.cbObject_SelectionChangeCommitted);
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.BackgroundImage = global::LormeVan.UI.Properties.Resources.Search32;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSearch.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(638, 0);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(31, 31);
            this.btnSearch.TabIndex = 106;
            this.ttMain.SetToolTip(this.btnSearch, "Выполнить поиск");
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnSearchOptions
            // 
            this.btnSearchOptions.BackColor = System.Drawing.Color.DarkGray;
            this.btnSearchOptions.BackgroundImage = global::LormeVan.UI.Properties.Resources.DownWhite16;
            this.btnSearchOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSearchOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearchOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSearchOptions.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnSearchOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchOptions.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSearchOptions.ForeColor = System.Drawing.Color.White;
            this.btnSearchOptions.Location = new System.Drawing.Point(669, 0);
            this.btnSearchOptions.Name = "btnSearchOptions";
            this.btnSearchOptions.Size = new System.Drawing.Size(15, 31);
            this.btnSearchOptions.TabIndex = 107;
            this.ttMain.SetToolTip(this.btnSearchOptions, "Поиск по определённом полю");
            this.btnSearchOptions.UseVisualStyleBackColor = false;
            this.btnSearchOptions.Click += new System.EventHandler(this.btnSearchOptions_Click);
            // 
            // FDictionary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 361);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.ssDictionary);
            this.Controls.Add(this.tsDictionary);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FDictionary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FDictionary";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FDictionary_FormClosing);
            this.Load += new System.EventHandler(this.FDictionary_Load);
            this.tsDictionary.ResumeLayout(false);
            this.tsDictionary.PerformLayout();
            this.scDictionary.Panel1.ResumeLayout(false);
            this.scDictionary.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scDictionary)).EndInit();
            this.scDictionary.ResumeLayout(false);
            this.cmsGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgwDictionary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kbcGroups)).EndInit();
            this.cmsDictionary.ResumeLayout(false);
            this.ssDictionary.ResumeLayout(false);
            this.ssDictionary.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.pTop.ResumeLayout(false);
            this.pTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsDictionary;
        private System.Windows.Forms.ToolStripButton tsbRemove;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripDropDownButton tsddOptions;
        private System.Windows.Forms.ToolStripMenuItem tsmiVisibleGroups;
        private System.Windows.Forms.ToolStripMenuItem tsmiHidePosition;
        private System.Windows.Forms.SplitContainer scDictionary;
        private LormeVan.UI.Components.TreeViewDrawMode tvDictionary;
        private LormeVan.UI.Components.TeltaRexDataGridView dgwDictionary;
        private System.Windows.Forms.ContextMenuStrip cmsDictionary;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddRecord;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditRecord;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyRecord_cms;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveRecord;
        private System.Windows.Forms.ToolStripSplitButton tsbAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyRecord;
        private System.Windows.Forms.ContextMenuStrip cmsGroups;
        private System.Windows.Forms.ToolStripMenuItem tsmiCreateGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmiRenameGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmiCreateSubGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmiTypesPartners;
        private System.Windows.Forms.ToolStripMenuItem tsmiPartnersUniversal;
        private System.Windows.Forms.ToolStripMenuItem tsmiPartnersClient;
        private System.Windows.Forms.ToolStripMenuItem tsmiPartnersSupplier;
        private System.Windows.Forms.ToolStripMenuItem tsmiPartnersProducer;
        private System.Windows.Forms.ToolStripSeparator tsmiLine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton tsdbPrint;
        private System.Windows.Forms.ToolStripMenuItem прайсЛистToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem номенклатуруToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrintPriceTagDefault;
        private System.Windows.Forms.PictureBox pbPreview;
        private System.Windows.Forms.ToolStripMenuItem tsmiImagePreview;
        private System.Windows.Forms.ToolStripSeparator tsmiLine2;
        private System.Windows.Forms.ToolStripMenuItem tsmiStatusRecords;
        private System.Windows.Forms.ToolStripMenuItem tsmiStatusVisible;
        private System.Windows.Forms.ToolStripMenuItem tsmiStatusInvisible;
        private System.Windows.Forms.StatusStrip ssDictionary;
        private System.Windows.Forms.ToolStripStatusLabel tsslPriceGroup;
        private System.Windows.Forms.ToolStripSeparator tsmiLine1;
        private System.Windows.Forms.ToolStripMenuItem tsmiFavourites;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmiProperiesGroup;
        private System.Windows.Forms.ToolStripSeparator tsmiGroupLine2;
        private System.Windows.Forms.ToolStripMenuItem tsmiUserAccess;
        private System.Windows.Forms.ToolStripMenuItem tsmiSearchWithGroups;
        private System.Windows.Forms.ToolStripSeparator tsmiLine0;
        private System.Windows.Forms.ToolStripMenuItem tsmiBonuses;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.ComboBox cbObject;
        private System.Windows.Forms.Panel pTop;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Label lblObject;
        private LormeVan.UI.Components.ButtonNotFocus btnClearSearch;
        private System.Windows.Forms.ToolStripMenuItem tsmiSendSMS;
        private System.Windows.Forms.ToolStripMenuItem tsmiLoadGoodsScale;
        private System.Windows.Forms.CheckBox chbHideNotQuantity;
        private System.Windows.Forms.ToolStripSeparator tsmiLineCreate;
        private System.Windows.Forms.ToolStripMenuItem tsmiFastCreateGoods;
        private System.Windows.Forms.ToolStripMenuItem tsmiDictionaries;
        private System.Windows.Forms.ToolStripMenuItem tsmiPricesGroups;
        private System.Windows.Forms.ToolStripMenuItem tsmiVatsGroups;
        private System.Windows.Forms.ToolStripMenuItem tsmiPropertiesTypes;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrintLabelDefault;
        private System.Windows.Forms.ToolStripMenuItem tsmiCalcPrice;
        private LormeVan.UI.Components.ButtonNotFocus btnSearch;
        private System.Windows.Forms.Button btnSearchOptions;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiFastCreateTables;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tsmiPreview;
        private System.Windows.Forms.ToolStripMenuItem tsmiPreviewOptionsGroups;
        private Krypton.Toolkit.KryptonBreadCrumb kbcGroups;
    }
}
