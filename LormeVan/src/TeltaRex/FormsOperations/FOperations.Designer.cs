namespace LormeVan.TeltaRex.FormsOperations {
    partial class FOperations {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOperations));
            this.tsDictionary = new System.Windows.Forms.ToolStrip();
            this.tsbSaveApply = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAutoSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintDocs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDialogQuestion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartner = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGood = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFullInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGroupsInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMarksInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiChangePrice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFastCreateGood = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalcPrice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReceiptEmailSMS = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangePrepay = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEnterQuantity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReCalcPriceCurrency = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRefreshCurrencies = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRefreshData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbViewPricesRules = new System.Windows.Forms.ToolStripButton();
            this.ssOperations = new System.Windows.Forms.StatusStrip();
            this.tsslRows = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslQuantity = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslTotalPurchaceSum = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslTotalSaleSum = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslTotalMargin = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslPriceGroup = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMarksInventory = new System.Windows.Forms.ToolStripStatusLabel();
            this.pTopInfo = new System.Windows.Forms.Panel();
            this.btnCreateAttribute = new System.Windows.Forms.Button();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.lblTotalNotVat = new System.Windows.Forms.Label();
            this.lblTotalVat = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.llDebtSupplier = new System.Windows.Forms.LinkLabel();
            this.btnSelectTransferObject = new System.Windows.Forms.Button();
            this.lblTransferObject = new System.Windows.Forms.Label();
            this.tbTransferObject = new System.Windows.Forms.TextBox();
            this.btnSelectObject = new System.Windows.Forms.Button();
            this.lblDocInDate = new System.Windows.Forms.Label();
            this.dtpDocInDate = new System.Windows.Forms.DateTimePicker();
            this.tbDocInNote = new System.Windows.Forms.TextBox();
            this.lblDocInNote = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnSelectUser = new System.Windows.Forms.Button();
            this.lblUser = new System.Windows.Forms.Label();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.lblObject = new System.Windows.Forms.Label();
            this.tbObject = new System.Windows.Forms.TextBox();
            this.btnSelectPartner = new System.Windows.Forms.Button();
            this.lblPartner = new System.Windows.Forms.Label();
            this.tbPartner = new System.Windows.Forms.TextBox();
            this.lblGroupsInventory = new System.Windows.Forms.Label();
            this.llDocFile = new System.Windows.Forms.LinkLabel();
            this.dgvOperation = new System.Windows.Forms.DataGridView();
            this.colOpen = new System.Windows.Forms.DataGridViewButtonColumn();
            this.pBottomInfo = new System.Windows.Forms.Panel();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.dtpDateOperation = new System.Windows.Forms.DateTimePicker();
            this.ofdImportFile = new System.Windows.Forms.OpenFileDialog();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.dgvSubOperation = new System.Windows.Forms.DataGridView();
            this.colSubOpen = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tAutoSave = new System.Windows.Forms.Timer(this.components);
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiFillGoodsFromGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiGroupingPositions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSelectedGoodsInFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDictionary.SuspendLayout();
            this.ssOperations.SuspendLayout();
            this.pTopInfo.SuspendLayout();
            this.tlpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOperation)).BeginInit();
            this.pBottomInfo.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubOperation)).BeginInit();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsDictionary
            // 
            this.tsDictionary.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsDictionary.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDictionary.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsDictionary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSaveApply,
            this.tsbSave,
            this.toolStripSeparator1,
            this.tsddOptions,
            this.toolStripSeparator2,
            this.tsbViewPricesRules});
            this.tsDictionary.Location = new System.Drawing.Point(0, 0);
            this.tsDictionary.Name = "tsDictionary";
            this.tsDictionary.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsDictionary.Size = new System.Drawing.Size(784, 27);
            this.tsDictionary.TabIndex = 2;
            this.tsDictionary.Text = "toolStrip1";
            // 
            // tsbSaveApply
            // 
            this.tsbSaveApply.Enabled = false;
            this.tsbSaveApply.Image = ((System.Drawing.Image)(Properties.Resources.btnSaveOK));
            this.tsbSaveApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveApply.Name = "tsbSaveApply";
            this.tsbSaveApply.Size = new System.Drawing.Size(154, 24);
            this.tsbSaveApply.Text = "Сохранить и провести";
            this.tsbSaveApply.Click += new System.EventHandler(this.tsbSaveApply_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Enabled = false;
            this.tsbSave.Image = ((System.Drawing.Image)(Properties.Resources.btnSave));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(90, 24);
            this.tsbSave.Text = "Сохранить";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // tsddOptions
            // 
            this.tsddOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAutoSave,
            this.tsmiPrintDocs,
            this.tsmiDialogQuestion,
            this.tsmiInventory,
            this.tsmiCalcPrice,
            this.tsmiReceiptEmailSMS,
            this.tsmiChangePrepay,
            this.tsmiEnterQuantity,
            this.tsmiReCalcPriceCurrency,
            this.tsmiRefreshCurrencies,
            this.toolStripMenuItem1,
            this.tsmiRefreshData});
            this.tsddOptions.Image = ((System.Drawing.Image)(Properties.Resources.Options));
            this.tsddOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddOptions.Name = "tsddOptions";
            this.tsddOptions.Size = new System.Drawing.Size(77, 24);
            this.tsddOptions.Text = "Опции";
            this.tsddOptions.DropDownOpening += new System.EventHandler(this.tsddOptions_DropDownOpening);
            // 
            // tsmiAutoSave
            // 
            this.tsmiAutoSave.CheckOnClick = true;
            this.tsmiAutoSave.Name = "tsmiAutoSave";
            this.tsmiAutoSave.Size = new System.Drawing.Size(273, 26);
            this.tsmiAutoSave.Text = "Автоматическое сохранение";
            // 
            // tsmiPrintDocs
            // 
            this.tsmiPrintDocs.Checked = true;
            this.tsmiPrintDocs.CheckOnClick = true;
            this.tsmiPrintDocs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPrintDocs.Name = "tsmiPrintDocs";
            this.tsmiPrintDocs.Size = new System.Drawing.Size(273, 26);
            this.tsmiPrintDocs.Text = "Печать документов";
            // 
            // tsmiDialogQuestion
            // 
            this.tsmiDialogQuestion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPartner,
            this.tsmiGood});
            this.tsmiDialogQuestion.Name = "tsmiDialogQuestion";
            this.tsmiDialogQuestion.Size = new System.Drawing.Size(273, 26);
            this.tsmiDialogQuestion.Text = "Диалог выбора";
            // 
            // tsmiPartner
            // 
            this.tsmiPartner.Checked = true;
            this.tsmiPartner.CheckOnClick = true;
            this.tsmiPartner.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPartner.Name = "tsmiPartner";
            this.tsmiPartner.Size = new System.Drawing.Size(121, 22);
            this.tsmiPartner.Text = "Партнер";
            this.tsmiPartner.Click += new System.EventHandler(this.tsmiPartner_Click);
            // 
            // tsmiGood
            // 
            this.tsmiGood.Checked = true;
            this.tsmiGood.CheckOnClick = true;
            this.tsmiGood.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiGood.Name = "tsmiGood";
            this.tsmiGood.Size = new System.Drawing.Size(121, 22);
            this.tsmiGood.Text = "Товар";
            this.tsmiGood.Visible = false;
            this.tsmiGood.Click += new System.EventHandler(this.tsmiGood_Click);
            // 
            // tsmiInventory
            // 
            this.tsmiInventory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFullInventory,
            this.tsmiGroupsInventory,
            this.tsmiMarksInventory,
            this.toolStripMenuItem2,
            this.tsmiChangePrice,
            this.tsmiFastCreateGood});
            this.tsmiInventory.Image = Properties.Resources.Inventory;
            this.tsmiInventory.Name = "tsmiInventory";
            this.tsmiInventory.Size = new System.Drawing.Size(273, 26);
            this.tsmiInventory.Text = "Переучёт";
            this.tsmiInventory.Visible = false;
            // 
            // tsmiFullInventory
            // 
            this.tsmiFullInventory.CheckOnClick = true;
            this.tsmiFullInventory.Name = "tsmiFullInventory";
            this.tsmiFullInventory.Size = new System.Drawing.Size(256, 26);
            this.tsmiFullInventory.Text = "Полный переучёт";
            this.tsmiFullInventory.Click += new System.EventHandler(this.tsmiFullInventory_Click);
            // 
            // tsmiGroupsInventory
            // 
            this.tsmiGroupsInventory.Name = "tsmiGroupsInventory";
            this.tsmiGroupsInventory.Size = new System.Drawing.Size(256, 26);
            this.tsmiGroupsInventory.Text = "Группы для переучёта";
            this.tsmiGroupsInventory.Click += new System.EventHandler(this.tsmiGroupsInventory_Click);
            // 
            // tsmiMarksInventory
            // 
            this.tsmiMarksInventory.Image = Properties.Resources.EGAIS;
            this.tsmiMarksInventory.Name = "tsmiMarksInventory";
            this.tsmiMarksInventory.Size = new System.Drawing.Size(256, 26);
            this.tsmiMarksInventory.Text = "По акцизным маркам ЕГАИС";
            this.tsmiMarksInventory.Click += new System.EventHandler(this.tsmiMarksInventory_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(253, 6);
            // 
            // tsmiChangePrice
            // 
            this.tsmiChangePrice.CheckOnClick = true;
            this.tsmiChangePrice.Name = "tsmiChangePrice";
            this.tsmiChangePrice.Size = new System.Drawing.Size(256, 26);
            this.tsmiChangePrice.Text = "Изменять цены при сохранении";
            this.tsmiChangePrice.Click += new System.EventHandler(this.tsmiChangePrice_Click);
            // 
            // tsmiFastCreateGood
            // 
            this.tsmiFastCreateGood.CheckOnClick = true;
            this.tsmiFastCreateGood.Name = "tsmiFastCreateGood";
            this.tsmiFastCreateGood.Size = new System.Drawing.Size(256, 26);
            this.tsmiFastCreateGood.Text = "Быстрое создание товара";
            this.tsmiFastCreateGood.Click += new System.EventHandler(this.tsmiFastCreateGood_Click);
            // 
            // tsmiCalcPrice
            // 
            this.tsmiCalcPrice.Enabled = false;
            this.tsmiCalcPrice.Image = Properties.Resources.GoodsQuantity;
            this.tsmiCalcPrice.Name = "tsmiCalcPrice";
            this.tsmiCalcPrice.Size = new System.Drawing.Size(273, 26);
            this.tsmiCalcPrice.Text = "Групповое изменение цен";
            this.tsmiCalcPrice.Click += new System.EventHandler(this.tsmiCalcPrice_Click);
            // 
            // tsmiReceiptEmailSMS
            // 
            this.tsmiReceiptEmailSMS.CheckOnClick = true;
            this.tsmiReceiptEmailSMS.Image = Properties.Resources.EmailSMS;
            this.tsmiReceiptEmailSMS.Name = "tsmiReceiptEmailSMS";
            this.tsmiReceiptEmailSMS.Size = new System.Drawing.Size(273, 26);
            this.tsmiReceiptEmailSMS.Text = "Электронный чек";
            this.tsmiReceiptEmailSMS.Visible = false;
            // 
            // tsmiChangePrepay
            // 
            this.tsmiChangePrepay.CheckOnClick = true;
            this.tsmiChangePrepay.Name = "tsmiChangePrepay";
            this.tsmiChangePrepay.Size = new System.Drawing.Size(273, 26);
            this.tsmiChangePrepay.Text = "Изменить предоплату";
            this.tsmiChangePrepay.Visible = false;
            // 
            // tsmiEnterQuantity
            // 
            this.tsmiEnterQuantity.CheckOnClick = true;
            this.tsmiEnterQuantity.Name = "tsmiEnterQuantity";
            this.tsmiEnterQuantity.Size = new System.Drawing.Size(273, 26);
            this.tsmiEnterQuantity.Text = "Ввод количества после штрихкода";
            // 
            // tsmiReCalcPriceCurrency
            // 
            this.tsmiReCalcPriceCurrency.Name = "tsmiReCalcPriceCurrency";
            this.tsmiReCalcPriceCurrency.Size = new System.Drawing.Size(273, 26);
            this.tsmiReCalcPriceCurrency.Text = "Пересчитать цены в другой валюте";
            this.tsmiReCalcPriceCurrency.Visible = false;
            // 
            // tsmiRefreshCurrencies
            // 
            this.tsmiRefreshCurrencies.Image = Properties.Resources.Currency32;
            this.tsmiRefreshCurrencies.Name = "tsmiRefreshCurrencies";
            this.tsmiRefreshCurrencies.Size = new System.Drawing.Size(273, 26);
            this.tsmiRefreshCurrencies.Text = "Обновить курс валют";
            this.tsmiRefreshCurrencies.Visible = false;
            this.tsmiRefreshCurrencies.Click += new System.EventHandler(this.tsmiRefreshCurrencies_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(270, 6);
            // 
            // tsmiRefreshData
            // 
            this.tsmiRefreshData.Image = Properties.Resources.Refresh32;
            this.tsmiRefreshData.Name = "tsmiRefreshData";
            this.tsmiRefreshData.ShortcutKeyDisplayString = "Ctrl + F5";
            this.tsmiRefreshData.Size = new System.Drawing.Size(273, 26);
            this.tsmiRefreshData.Text = "Обновить";
            this.tsmiRefreshData.Click += new System.EventHandler(this.tsmiRefreshData_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // tsbViewPricesRules
            // 
            this.tsbViewPricesRules.Enabled = false;
            this.tsbViewPricesRules.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsbViewPricesRules.Image = ((System.Drawing.Image)(Properties.Resources.PriceRules));
            this.tsbViewPricesRules.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbViewPricesRules.Name = "tsbViewPricesRules";
            this.tsbViewPricesRules.Size = new System.Drawing.Size(143, 24);
            this.tsbViewPricesRules.Text = "Применить правила";
            this.tsbViewPricesRules.ToolTipText = "Применить ценовые правила";
            this.tsbViewPricesRules.Click += new System.EventHandler(this.tsbViewPricesRules_Click);
            // 
            // ssOperations
            // 
            this.ssOperations.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssOperations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslRows,
            this.tsslQuantity,
            this.tsslTotalPurchaceSum,
            this.tsslTotalSaleSum,
            this.tsslTotalMargin,
            this.tsslPriceGroup,
            this.tsslStatus,
            this.tsslMarksInventory});
            this.ssOperations.Location = new System.Drawing.Point(0, 349);
            this.ssOperations.Name = "ssOperations";
            this.ssOperations.Size = new System.Drawing.Size(784, 24);
            this.ssOperations.TabIndex = 4;
            this.ssOperations.Text = "statusStrip1";
            // 
            // tsslRows
            // 
            this.tsslRows.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslRows.Name = "tsslRows";
            this.tsslRows.Size = new System.Drawing.Size(56, 19);
            this.tsslRows.Text = "Строк: 0";
            // 
            // tsslQuantity
            // 
            this.tsslQuantity.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslQuantity.Name = "tsslQuantity";
            this.tsslQuantity.Size = new System.Drawing.Size(102, 19);
            this.tsslQuantity.Text = "Количеств: 0.000";
            // 
            // tsslTotalPurchaceSum
            // 
            this.tsslTotalPurchaceSum.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslTotalPurchaceSum.Name = "tsslTotalPurchaceSum";
            this.tsslTotalPurchaceSum.Size = new System.Drawing.Size(149, 19);
            this.tsslTotalPurchaceSum.Text = "Сумма (приходные): 0.00";
            // 
            // tsslTotalSaleSum
            // 
            this.tsslTotalSaleSum.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslTotalSaleSum.Name = "tsslTotalSaleSum";
            this.tsslTotalSaleSum.Size = new System.Drawing.Size(149, 19);
            this.tsslTotalSaleSum.Text = "Сумма (розничные): 0.00";
            // 
            // tsslTotalMargin
            // 
            this.tsslTotalMargin.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslTotalMargin.Name = "tsslTotalMargin";
            this.tsslTotalMargin.Size = new System.Drawing.Size(77, 19);
            this.tsslTotalMargin.Text = "Маржа: 0.00";
            // 
            // tsslPriceGroup
            // 
            this.tsslPriceGroup.Name = "tsslPriceGroup";
            this.tsslPriceGroup.Size = new System.Drawing.Size(28, 19);
            this.tsslPriceGroup.Text = "ЦГ: ";
            // 
            // tsslStatus
            // 
            this.tsslStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.tsslStatus.ForeColor = System.Drawing.Color.White;
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Size = new System.Drawing.Size(4, 19);
            // 
            // tsslMarksInventory
            // 
            this.tsslMarksInventory.BackColor = System.Drawing.Color.DarkOrange;
            this.tsslMarksInventory.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsslMarksInventory.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.tsslMarksInventory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsslMarksInventory.ForeColor = System.Drawing.Color.White;
            this.tsslMarksInventory.Name = "tsslMarksInventory";
            this.tsslMarksInventory.Size = new System.Drawing.Size(126, 19);
            this.tsslMarksInventory.Text = "Переучёт по маркам";
            this.tsslMarksInventory.Visible = false;
            // 
            // pTopInfo
            // 
            this.pTopInfo.Controls.Add(this.btnCreateAttribute);
            this.pTopInfo.Controls.Add(this.tlpTop);
            this.pTopInfo.Controls.Add(this.btnSelectTransferObject);
            this.pTopInfo.Controls.Add(this.lblTransferObject);
            this.pTopInfo.Controls.Add(this.tbTransferObject);
            this.pTopInfo.Controls.Add(this.btnSelectObject);
            this.pTopInfo.Controls.Add(this.lblDocInDate);
            this.pTopInfo.Controls.Add(this.dtpDocInDate);
            this.pTopInfo.Controls.Add(this.tbDocInNote);
            this.pTopInfo.Controls.Add(this.lblDocInNote);
            this.pTopInfo.Controls.Add(this.pictureBox1);
            this.pTopInfo.Controls.Add(this.btnSelectUser);
            this.pTopInfo.Controls.Add(this.lblUser);
            this.pTopInfo.Controls.Add(this.tbUser);
            this.pTopInfo.Controls.Add(this.lblObject);
            this.pTopInfo.Controls.Add(this.tbObject);
            this.pTopInfo.Controls.Add(this.btnSelectPartner);
            this.pTopInfo.Controls.Add(this.lblPartner);
            this.pTopInfo.Controls.Add(this.tbPartner);
            this.pTopInfo.Controls.Add(this.lblGroupsInventory);
            this.pTopInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pTopInfo.Location = new System.Drawing.Point(0, 0);
            this.pTopInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pTopInfo.Name = "pTopInfo";
            this.pTopInfo.Size = new System.Drawing.Size(784, 129);
            this.pTopInfo.TabIndex = 5;
            // 
            // btnCreateAttribute
            // 
            this.btnCreateAttribute.BackColor = System.Drawing.Color.Gainsboro;
            this.btnCreateAttribute.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnCreateAttribute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateAttribute.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCreateAttribute.ForeColor = System.Drawing.Color.Black;
            this.btnCreateAttribute.Image = Properties.Resources.Plus32;
            this.btnCreateAttribute.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateAttribute.Location = new System.Drawing.Point(230, 86);
            this.btnCreateAttribute.Name = "btnCreateAttribute";
            this.btnCreateAttribute.Size = new System.Drawing.Size(204, 37);
            this.btnCreateAttribute.TabIndex = 44;
            this.btnCreateAttribute.Text = "Создать \r\nхарактеристику";
            this.btnCreateAttribute.UseVisualStyleBackColor = false;
            this.btnCreateAttribute.Visible = false;
            this.btnCreateAttribute.Click += new System.EventHandler(this.btnCreateAttribute_Click);
            // 
            // tlpTop
            // 
            this.tlpTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpTop.ColumnCount = 1;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Controls.Add(this.lblTotalNotVat, 0, 1);
            this.tlpTop.Controls.Add(this.lblTotalVat, 0, 2);
            this.tlpTop.Controls.Add(this.lblTotal, 0, 3);
            this.tlpTop.Controls.Add(this.llDebtSupplier, 0, 0);
            this.tlpTop.Location = new System.Drawing.Point(440, 0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 5;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(344, 136);
            this.tlpTop.TabIndex = 42;
            // 
            // lblTotalNotVat
            // 
            this.lblTotalNotVat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalNotVat.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTotalNotVat.ForeColor = System.Drawing.Color.Black;
            this.lblTotalNotVat.Location = new System.Drawing.Point(3, 15);
            this.lblTotalNotVat.Name = "lblTotalNotVat";
            this.lblTotalNotVat.Size = new System.Drawing.Size(338, 25);
            this.lblTotalNotVat.TabIndex = 0;
            this.lblTotalNotVat.Text = "Сумма: 0.00";
            this.lblTotalNotVat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalVat
            // 
            this.lblTotalVat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalVat.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTotalVat.ForeColor = System.Drawing.Color.Black;
            this.lblTotalVat.Location = new System.Drawing.Point(3, 40);
            this.lblTotalVat.Name = "lblTotalVat";
            this.lblTotalVat.Size = new System.Drawing.Size(338, 25);
            this.lblTotalVat.TabIndex = 1;
            this.lblTotalVat.Text = "НДС: 0.00";
            this.lblTotalVat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotal
            // 
            this.lblTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotal.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTotal.ForeColor = System.Drawing.Color.Black;
            this.lblTotal.Location = new System.Drawing.Point(3, 65);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(338, 25);
            this.lblTotal.TabIndex = 2;
            this.lblTotal.Text = "Итого: 0.00";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // llDebtSupplier
            // 
            this.llDebtSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llDebtSupplier.LinkColor = System.Drawing.Color.DarkRed;
            this.llDebtSupplier.Location = new System.Drawing.Point(3, 0);
            this.llDebtSupplier.Name = "llDebtSupplier";
            this.llDebtSupplier.Size = new System.Drawing.Size(338, 15);
            this.llDebtSupplier.TabIndex = 3;
            this.llDebtSupplier.TabStop = true;
            this.llDebtSupplier.Text = "Задолженность перед партнёром:";
            this.llDebtSupplier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.llDebtSupplier.Visible = false;
            // 
            // btnSelectTransferObject
            // 
            this.btnSelectTransferObject.BackColor = System.Drawing.Color.Silver;
            this.btnSelectTransferObject.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnSelectTransferObject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectTransferObject.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectTransferObject.ForeColor = System.Drawing.Color.White;
            this.btnSelectTransferObject.Location = new System.Drawing.Point(183, 102);
            this.btnSelectTransferObject.Name = "btnSelectTransferObject";
            this.btnSelectTransferObject.Size = new System.Drawing.Size(33, 21);
            this.btnSelectTransferObject.TabIndex = 39;
            this.btnSelectTransferObject.Text = "...";
            this.btnSelectTransferObject.UseVisualStyleBackColor = false;
            this.btnSelectTransferObject.Visible = false;
            this.btnSelectTransferObject.Click += new System.EventHandler(this.btnSelectTransferObject_Click);
            // 
            // lblTransferObject
            // 
            this.lblTransferObject.AutoSize = true;
            this.lblTransferObject.Location = new System.Drawing.Point(10, 86);
            this.lblTransferObject.Name = "lblTransferObject";
            this.lblTransferObject.Size = new System.Drawing.Size(60, 13);
            this.lblTransferObject.TabIndex = 38;
            this.lblTransferObject.Text = "В объект";
            this.lblTransferObject.Visible = false;
            // 
            // tbTransferObject
            // 
            this.tbTransferObject.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbTransferObject.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbTransferObject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTransferObject.Location = new System.Drawing.Point(12, 102);
            this.tbTransferObject.Name = "tbTransferObject";
            this.tbTransferObject.Size = new System.Drawing.Size(172, 21);
            this.tbTransferObject.TabIndex = 37;
            this.tbTransferObject.Visible = false;
            this.tbTransferObject.Click += new System.EventHandler(this.TextBox_Click);
            this.tbTransferObject.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tbTransferObject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectedObject_KeyDown);
            this.tbTransferObject.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // btnSelectObject
            // 
            this.btnSelectObject.BackColor = System.Drawing.Color.Silver;
            this.btnSelectObject.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnSelectObject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectObject.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectObject.ForeColor = System.Drawing.Color.White;
            this.btnSelectObject.Location = new System.Drawing.Point(183, 61);
            this.btnSelectObject.Name = "btnSelectObject";
            this.btnSelectObject.Size = new System.Drawing.Size(33, 21);
            this.btnSelectObject.TabIndex = 25;
            this.btnSelectObject.Text = "...";
            this.btnSelectObject.UseVisualStyleBackColor = false;
            this.btnSelectObject.Click += new System.EventHandler(this.btnSelectObject_Click);
            // 
            // lblDocInDate
            // 
            this.lblDocInDate.AutoSize = true;
            this.lblDocInDate.Location = new System.Drawing.Point(336, 45);
            this.lblDocInDate.Name = "lblDocInDate";
            this.lblDocInDate.Size = new System.Drawing.Size(83, 13);
            this.lblDocInDate.TabIndex = 36;
            this.lblDocInDate.Text = "Вх. дата ТТН";
            // 
            // dtpDocInDate
            // 
            this.dtpDocInDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDocInDate.Location = new System.Drawing.Point(339, 61);
            this.dtpDocInDate.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.dtpDocInDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpDocInDate.Name = "dtpDocInDate";
            this.dtpDocInDate.Size = new System.Drawing.Size(95, 21);
            this.dtpDocInDate.TabIndex = 35;
            this.dtpDocInDate.Value = new System.DateTime(2019, 4, 20, 16, 15, 0, 0);
            // 
            // tbDocInNote
            // 
            this.tbDocInNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDocInNote.Location = new System.Drawing.Point(230, 61);
            this.tbDocInNote.MaxLength = 50;
            this.tbDocInNote.Name = "tbDocInNote";
            this.tbDocInNote.Size = new System.Drawing.Size(103, 21);
            this.tbDocInNote.TabIndex = 34;
            // 
            // lblDocInNote
            // 
            this.lblDocInNote.AutoSize = true;
            this.lblDocInNote.Location = new System.Drawing.Point(230, 45);
            this.lblDocInNote.Name = "lblDocInNote";
            this.lblDocInNote.Size = new System.Drawing.Size(73, 13);
            this.lblDocInNote.TabIndex = 33;
            this.lblDocInNote.Text = "Вх. №  ТТН";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Silver;
            this.pictureBox1.Location = new System.Drawing.Point(223, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1, 125);
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            // 
            // btnSelectUser
            // 
            this.btnSelectUser.BackColor = System.Drawing.Color.Silver;
            this.btnSelectUser.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnSelectUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectUser.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectUser.ForeColor = System.Drawing.Color.White;
            this.btnSelectUser.Location = new System.Drawing.Point(401, 21);
            this.btnSelectUser.Name = "btnSelectUser";
            this.btnSelectUser.Size = new System.Drawing.Size(33, 21);
            this.btnSelectUser.TabIndex = 28;
            this.btnSelectUser.Text = "...";
            this.btnSelectUser.UseVisualStyleBackColor = false;
            this.btnSelectUser.Click += new System.EventHandler(this.btnSelectUser_Click);
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(228, 5);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(80, 13);
            this.lblUser.TabIndex = 27;
            this.lblUser.Text = "Консультант";
            // 
            // tbUser
            // 
            this.tbUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbUser.Location = new System.Drawing.Point(230, 21);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(172, 21);
            this.tbUser.TabIndex = 26;
            this.tbUser.Click += new System.EventHandler(this.TextBox_Click);
            this.tbUser.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tbUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbUser_KeyDown);
            this.tbUser.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblObject
            // 
            this.lblObject.AutoSize = true;
            this.lblObject.Location = new System.Drawing.Point(10, 45);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(50, 13);
            this.lblObject.TabIndex = 24;
            this.lblObject.Text = "Объект";
            // 
            // tbObject
            // 
            this.tbObject.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbObject.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbObject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbObject.Location = new System.Drawing.Point(12, 61);
            this.tbObject.Name = "tbObject";
            this.tbObject.Size = new System.Drawing.Size(172, 21);
            this.tbObject.TabIndex = 23;
            this.tbObject.Click += new System.EventHandler(this.TextBox_Click);
            this.tbObject.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tbObject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectedObject_KeyDown);
            this.tbObject.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // btnSelectPartner
            // 
            this.btnSelectPartner.BackColor = System.Drawing.Color.Silver;
            this.btnSelectPartner.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnSelectPartner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectPartner.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectPartner.ForeColor = System.Drawing.Color.White;
            this.btnSelectPartner.Location = new System.Drawing.Point(183, 21);
            this.btnSelectPartner.Name = "btnSelectPartner";
            this.btnSelectPartner.Size = new System.Drawing.Size(33, 21);
            this.btnSelectPartner.TabIndex = 22;
            this.btnSelectPartner.Text = "...";
            this.btnSelectPartner.UseVisualStyleBackColor = false;
            this.btnSelectPartner.Click += new System.EventHandler(this.btnSelectPartner_Click);
            // 
            // lblPartner
            // 
            this.lblPartner.AutoSize = true;
            this.lblPartner.Location = new System.Drawing.Point(10, 5);
            this.lblPartner.Name = "lblPartner";
            this.lblPartner.Size = new System.Drawing.Size(55, 13);
            this.lblPartner.TabIndex = 21;
            this.lblPartner.Text = "Партнер";
            // 
            // tbPartner
            // 
            this.tbPartner.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbPartner.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPartner.Location = new System.Drawing.Point(12, 21);
            this.tbPartner.Name = "tbPartner";
            this.tbPartner.Size = new System.Drawing.Size(172, 21);
            this.tbPartner.TabIndex = 20;
            this.tbPartner.Click += new System.EventHandler(this.TextBox_Click);
            this.tbPartner.Enter += new System.EventHandler(this.TextBox_Enter);
            this.tbPartner.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPartner_KeyDown);
            this.tbPartner.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblGroupsInventory
            // 
            this.lblGroupsInventory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGroupsInventory.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblGroupsInventory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGroupsInventory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGroupsInventory.Location = new System.Drawing.Point(230, 5);
            this.lblGroupsInventory.Name = "lblGroupsInventory";
            this.lblGroupsInventory.Size = new System.Drawing.Size(207, 124);
            this.lblGroupsInventory.TabIndex = 43;
            this.lblGroupsInventory.Text = "Группы для переучёта";
            this.lblGroupsInventory.Visible = false;
            this.lblGroupsInventory.Click += new System.EventHandler(this.lblGroupsInventory_Click);
            // 
            // llDocFile
            // 
            this.llDocFile.AutoSize = true;
            this.llDocFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llDocFile.LinkColor = System.Drawing.Color.DarkOrange;
            this.llDocFile.Location = new System.Drawing.Point(3, 129);
            this.llDocFile.Name = "llDocFile";
            this.llDocFile.Size = new System.Drawing.Size(778, 20);
            this.llDocFile.TabIndex = 3;
            this.llDocFile.TabStop = true;
            this.llDocFile.Text = "Прикрепить файл к документу";
            this.llDocFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.llDocFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llDocFile_LinkClicked);
            // 
            // dgvOperation
            // 
            this.dgvOperation.AllowUserToAddRows = false;
            this.dgvOperation.AllowUserToOrderColumns = true;
            this.dgvOperation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOperation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOpen});
            this.dgvOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOperation.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvOperation.Enabled = false;
            this.dgvOperation.Location = new System.Drawing.Point(0, 0);
            this.dgvOperation.Margin = new System.Windows.Forms.Padding(0);
            this.dgvOperation.MultiSelect = false;
            this.dgvOperation.Name = "dgvOperation";
            this.dgvOperation.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvOperation.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvOperation.Size = new System.Drawing.Size(784, 152);
            this.dgvOperation.TabIndex = 6;
            this.dgvOperation.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOperation_CellClick);
            this.dgvOperation.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellContentClick);
            this.dgvOperation.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOperation_CellEndEdit);
            this.dgvOperation.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOperation_CellMouseDoubleClick);
            this.dgvOperation.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvCurrent_CellValidating);
            this.dgvOperation.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOperation_ColumnHeaderMouseClick);
            this.dgvOperation.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCurrent_DataError);
            this.dgvOperation.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvCurrent_EditingControlShowing);
            this.dgvOperation.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOperation_RowHeaderMouseClick);
            this.dgvOperation.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DataGridView_RowPrePaint);
            this.dgvOperation.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvCurrent_UserDeletingRow);
            this.dgvOperation.Leave += new System.EventHandler(this.dgvOperation_Leave);
            this.dgvOperation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvOperation_MouseClick);
            // 
            // colOpen
            // 
            this.colOpen.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.DarkOrange;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.NullValue = "...";
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.DarkOrange;
            this.colOpen.DefaultCellStyle = dataGridViewCellStyle1;
            this.colOpen.FillWeight = 20F;
            this.colOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colOpen.HeaderText = "";
            this.colOpen.MinimumWidth = 20;
            this.colOpen.Name = "colOpen";
            this.colOpen.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colOpen.Text = "";
            this.colOpen.Width = 20;
            // 
            // pBottomInfo
            // 
            this.pBottomInfo.Controls.Add(this.tbNote);
            this.pBottomInfo.Controls.Add(this.lblNote);
            this.pBottomInfo.Controls.Add(this.dtpDateOperation);
            this.pBottomInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottomInfo.Location = new System.Drawing.Point(0, 301);
            this.pBottomInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pBottomInfo.Name = "pBottomInfo";
            this.pBottomInfo.Size = new System.Drawing.Size(784, 21);
            this.pBottomInfo.TabIndex = 7;
            // 
            // tbNote
            // 
            this.tbNote.BackColor = System.Drawing.Color.LemonChiffon;
            this.tbNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbNote.Location = new System.Drawing.Point(93, 0);
            this.tbNote.MaxLength = 255;
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new System.Drawing.Size(493, 21);
            this.tbNote.TabIndex = 27;
            // 
            // lblNote
            // 
            this.lblNote.BackColor = System.Drawing.Color.Gainsboro;
            this.lblNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNote.Location = new System.Drawing.Point(0, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(93, 21);
            this.lblNote.TabIndex = 43;
            this.lblNote.Text = "Примечание";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtpDateOperation
            // 
            this.dtpDateOperation.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.dtpDateOperation.Dock = System.Windows.Forms.DockStyle.Right;
            this.dtpDateOperation.Enabled = false;
            this.dtpDateOperation.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateOperation.Location = new System.Drawing.Point(586, 0);
            this.dtpDateOperation.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.dtpDateOperation.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpDateOperation.Name = "dtpDateOperation";
            this.dtpDateOperation.Size = new System.Drawing.Size(198, 21);
            this.dtpDateOperation.TabIndex = 29;
            this.dtpDateOperation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpDateOperation_KeyDown);
            this.dtpDateOperation.Leave += new System.EventHandler(this.dtpDateOperation_Leave);
            // 
            // ofdImportFile
            // 
            this.ofdImportFile.Filter = "CSV файл|*.csv|Все файлы|*.*";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pTopInfo, 0, 0);
            this.tlpMain.Controls.Add(this.pBottomInfo, 0, 3);
            this.tlpMain.Controls.Add(this.scMain, 0, 2);
            this.tlpMain.Controls.Add(this.llDocFile, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 27);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 129F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tlpMain.Size = new System.Drawing.Size(784, 322);
            this.tlpMain.TabIndex = 8;
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 149);
            this.scMain.Margin = new System.Windows.Forms.Padding(0);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.dgvOperation);
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.dgvSubOperation);
            this.scMain.Panel2Collapsed = true;
            this.scMain.Size = new System.Drawing.Size(784, 152);
            this.scMain.SplitterDistance = 114;
            this.scMain.SplitterWidth = 1;
            this.scMain.TabIndex = 8;
            // 
            // dgvSubOperation
            // 
            this.dgvSubOperation.AllowUserToAddRows = false;
            this.dgvSubOperation.AllowUserToDeleteRows = false;
            this.dgvSubOperation.AllowUserToOrderColumns = true;
            this.dgvSubOperation.AllowUserToResizeRows = false;
            this.dgvSubOperation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSubOperation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSubOpen});
            this.dgvSubOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSubOperation.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvSubOperation.Enabled = false;
            this.dgvSubOperation.Location = new System.Drawing.Point(0, 0);
            this.dgvSubOperation.Margin = new System.Windows.Forms.Padding(0);
            this.dgvSubOperation.MultiSelect = false;
            this.dgvSubOperation.Name = "dgvSubOperation";
            this.dgvSubOperation.ReadOnly = true;
            this.dgvSubOperation.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvSubOperation.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvSubOperation.Size = new System.Drawing.Size(150, 46);
            this.dgvSubOperation.TabIndex = 100;
            this.dgvSubOperation.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellContentClick);
            this.dgvSubOperation.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSubOperation_CellEndEdit);
            this.dgvSubOperation.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvCurrent_CellValidating);
            this.dgvSubOperation.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCurrent_DataError);
            this.dgvSubOperation.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvCurrent_EditingControlShowing);
            this.dgvSubOperation.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DataGridView_RowPrePaint);
            this.dgvSubOperation.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvCurrent_UserDeletingRow);
            // 
            // colSubOpen
            // 
            this.colSubOpen.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.DarkOrange;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.NullValue = "...";
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DarkOrange;
            this.colSubOpen.DefaultCellStyle = dataGridViewCellStyle2;
            this.colSubOpen.FillWeight = 20F;
            this.colSubOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colSubOpen.HeaderText = "...";
            this.colSubOpen.MinimumWidth = 20;
            this.colSubOpen.Name = "colSubOpen";
            this.colSubOpen.ReadOnly = true;
            this.colSubOpen.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSubOpen.Width = 20;
            // 
            // tAutoSave
            // 
            this.tAutoSave.Interval = 60000;
            this.tAutoSave.Tick += new System.EventHandler(this.tAutoSave_Tick);
            // 
            // cmsMain
            // 
            this.cmsMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFillGoodsFromGroups,
            this.toolStripMenuItem3,
            this.tsmiGroupingPositions,
            this.toolStripMenuItem4,
            this.tsmiSelectedGoodsInFile});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(271, 94);
            // 
            // tsmiFillGoodsFromGroups
            // 
            this.tsmiFillGoodsFromGroups.Image = Properties.Resources.Goods;
            this.tsmiFillGoodsFromGroups.Name = "tsmiFillGoodsFromGroups";
            this.tsmiFillGoodsFromGroups.Size = new System.Drawing.Size(270, 26);
            this.tsmiFillGoodsFromGroups.Text = "Добавить товары из групп";
            this.tsmiFillGoodsFromGroups.Click += new System.EventHandler(this.tsmiFillGoodsFromGroups_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(267, 6);
            // 
            // tsmiGroupingPositions
            // 
            this.tsmiGroupingPositions.Image = Properties.Resources.ReportManager32;
            this.tsmiGroupingPositions.Name = "tsmiGroupingPositions";
            this.tsmiGroupingPositions.ShortcutKeyDisplayString = "Ctrl + F12";
            this.tsmiGroupingPositions.Size = new System.Drawing.Size(270, 26);
            this.tsmiGroupingPositions.Text = "Сгруппировать позиции";
            this.tsmiGroupingPositions.Click += new System.EventHandler(this.tsmiGroupingPositions_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(267, 6);
            // 
            // tsmiSelectedGoodsInFile
            // 
            this.tsmiSelectedGoodsInFile.Image = Properties.Resources.Services;
            this.tsmiSelectedGoodsInFile.Name = "tsmiSelectedGoodsInFile";
            this.tsmiSelectedGoodsInFile.Size = new System.Drawing.Size(270, 26);
            this.tsmiSelectedGoodsInFile.Text = "Заполнить из файла";
            this.tsmiSelectedGoodsInFile.Click += new System.EventHandler(this.tsmiSelectedGoodsInFile_Click);
            // 
            // FOperations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 373);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.ssOperations);
            this.Controls.Add(this.tsDictionary);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FOperations";
            this.ShowInTaskbar = false;
            this.Text = "FOperations";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FOperations_FormClosing);
            this.Load += new System.EventHandler(this.FOperations_Load);
            this.tsDictionary.ResumeLayout(false);
            this.tsDictionary.PerformLayout();
            this.ssOperations.ResumeLayout(false);
            this.ssOperations.PerformLayout();
            this.pTopInfo.ResumeLayout(false);
            this.pTopInfo.PerformLayout();
            this.tlpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOperation)).EndInit();
            this.pBottomInfo.ResumeLayout(false);
            this.pBottomInfo.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubOperation)).EndInit();
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
