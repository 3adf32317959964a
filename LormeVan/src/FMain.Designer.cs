namespace LormeVan
{
    partial class FMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.tsslDatabase = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslActiveUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangeDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiService = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExchangesOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintManager = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiServiceOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHotKeys = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiManagerServices = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSpecial = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClosePeriod = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOperations = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSale = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPurchase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRefundClient = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWriteOff = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRefundSupplier = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProductions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProduction = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCutting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLineProduction = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiGlobalProduction = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPriceChange = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInvoice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOrderClient = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRequestSupplier = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAutoRequest = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGoods = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPartners = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOrganizations = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUsers = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOther = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBonuses = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPricesRules = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTables = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurrencies = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaymentsTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMenuFront = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBooks = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiJournalClients = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditChangeUser = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiModules = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEGAIS = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLabelManager = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTelraTix = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTelraTixLogistReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEDO = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAlcoholDeclaration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExport1CRenridex = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPacking = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTelraTixTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExchanges = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReports = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLogFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAutoUpdateFIX = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAutoUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiHelpMe = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVideoTutorials = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPanelFastButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiWindowCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWindowVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWindowHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.tMain = new System.Windows.Forms.Timer(this.components);
            this.tAdvanced = new System.Windows.Forms.Timer(this.components);
            this.tsPanelFastButton = new System.Windows.Forms.ToolStrip();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiChangeDisplayStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRemoveFastButton = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ssMain.SuspendLayout();
            this.msMain.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ssMain
            // 
            this.ssMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslDatabase,
            this.tsslActiveUser});
            this.ssMain.Location = new System.Drawing.Point(0, 537);
            this.ssMain.Name = "ssMain";
            this.ssMain.Size = new System.Drawing.Size(784, 24);
            this.ssMain.TabIndex = 6;
            this.ssMain.Text = "statusStrip1";
            // 
            // tsslDatabase
            // 
            this.tsslDatabase.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslDatabase.Name = "tsslDatabase";
            this.tsslDatabase.Size = new System.Drawing.Size(85, 19);
            this.tsslDatabase.Text = "База данных: ";
            // 
            // tsslActiveUser
            // 
            this.tsslActiveUser.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslActiveUser.Name = "tsslActiveUser";
            this.tsslActiveUser.Size = new System.Drawing.Size(91, 19);
            this.tsslActiveUser.Text = "Пользователь:";
            // 
            // msMain
            // 
            this.msMain.AllowMerge = false;
            this.msMain.AutoSize = false;
            this.msMain.BackgroundImage = global::LormeVan.Properties.Resources.VerticalLineFastButton;
            this.msMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.msMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.msMain.GripMargin = new System.Windows.Forms.Padding(2);
            this.msMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiOperations,
            this.tsmiEdit,
            this.tsmiModules,
            this.tsmiExchanges,
            this.tsmiReports,
            this.tsmiHelp,
            this.tsmiOpenWindows});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.MdiWindowListItem = this.tsmiOpenWindows;
            this.msMain.Name = "msMain";
            this.msMain.Padding = new System.Windows.Forms.Padding(0);
            this.msMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.msMain.Size = new System.Drawing.Size(784, 36);
            this.msMain.Stretch = false;
            this.msMain.TabIndex = 8;
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiChangeDatabase,
            this.tsmiFileLine1,
            this.tsmiService,
            this.tsmiSpecial,
            this.toolStripMenuItem6,
            this.tsmiFileExit});
            this.tsmiFile.Image = global::LormeVan.Properties.Resources.TeltaRex;
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(90, 36);
            this.tsmiFile.Text = "TeltaRex";
            // 
            // tsmiChangeDatabase
            // 
            this.tsmiChangeDatabase.Image = global::LormeVan.Properties.Resources.DatabaseOpen32;
            this.tsmiChangeDatabase.Name = "tsmiChangeDatabase";
            this.tsmiChangeDatabase.Size = new System.Drawing.Size(165, 38);
            this.tsmiChangeDatabase.Text = "Сменить базу";
            this.tsmiChangeDatabase.Click += new System.EventHandler(this.tsmiChangeDatabase_Click);
            // 
            // tsmiFileLine1
            // 
            this.tsmiFileLine1.Name = "tsmiFileLine1";
            this.tsmiFileLine1.Size = new System.Drawing.Size(162, 6);
            // 
            // tsmiService
            // 
            this.tsmiService.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDevices,
            this.tsmiExchangesOptions,
            this.tsmiPrintManager,
            this.toolStripMenuItem7,
            this.tsmiServiceOptions,
            this.tsmiHotKeys,
            this.toolStripMenuItem13,
            this.tsmiManagerServices});
            this.tsmiService.Image = global::LormeVan.Properties.Resources.Services;
            this.tsmiService.Name = "tsmiService";
            this.tsmiService.Size = new System.Drawing.Size(165, 38);
            this.tsmiService.Text = "Сервис";
            // 
            // tsmiDevices
            // 
            this.tsmiDevices.Image = global::LormeVan.Properties.Resources.POSTerminal32;
            this.tsmiDevices.Name = "tsmiDevices";
            this.tsmiDevices.Size = new System.Drawing.Size(202, 38);
            this.tsmiDevices.Text = "Оборудование";
            this.tsmiDevices.Click += new System.EventHandler(this.tsmiDevices_Click);
            // 
            // tsmiExchangesOptions
            // 
            this.tsmiExchangesOptions.Image = global::LormeVan.Properties.Resources.ExchangeDevices32;
            this.tsmiExchangesOptions.Name = "tsmiExchangesOptions";
            this.tsmiExchangesOptions.Size = new System.Drawing.Size(202, 38);
            this.tsmiExchangesOptions.Text = "Настройка обмена";
            this.tsmiExchangesOptions.Click += new System.EventHandler(this.tsmiExchangesOptions_Click);
            // 
            // tsmiPrintManager
            // 
            this.tsmiPrintManager.Image = global::LormeVan.Properties.Resources.PrintManager32;
            this.tsmiPrintManager.Name = "tsmiPrintManager";
            this.tsmiPrintManager.Size = new System.Drawing.Size(202, 38);
            this.tsmiPrintManager.Text = "Диспетчер печати";
            this.tsmiPrintManager.Click += new System.EventHandler(this.tsmiPrintManager_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(199, 6);
            // 
            // tsmiServiceOptions
            // 
            this.tsmiServiceOptions.Image = global::LormeVan.Properties.Resources.btnOptions;
            this.tsmiServiceOptions.Name = "tsmiServiceOptions";
            this.tsmiServiceOptions.Size = new System.Drawing.Size(202, 38);
            this.tsmiServiceOptions.Text = "Настройки";
            this.tsmiServiceOptions.Click += new System.EventHandler(this.tsmiServiceOptions_Click);
            // 
            // tsmiHotKeys
            // 
            this.tsmiHotKeys.Image = global::LormeVan.Properties.Resources.HotKeys64;
            this.tsmiHotKeys.Name = "tsmiHotKeys";
            this.tsmiHotKeys.Size = new System.Drawing.Size(202, 38);
            this.tsmiHotKeys.Text = "Горячие клавиши";
            this.tsmiHotKeys.Visible = false;
            this.tsmiHotKeys.Click += new System.EventHandler(this.tsmiHotKeys_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(199, 6);
            // 
            // tsmiManagerServices
            // 
            this.tsmiManagerServices.Image = global::LormeVan.Properties.Resources.Services;
            this.tsmiManagerServices.Name = "tsmiManagerServices";
            this.tsmiManagerServices.Size = new System.Drawing.Size(202, 38);
            this.tsmiManagerServices.Text = "Менеджер сервисов";
            this.tsmiManagerServices.Click += new System.EventHandler(this.tsmiServiceAPI_Click);
            // 
            // tsmiSpecial
            // 
            this.tsmiSpecial.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiClosePeriod});
            this.tsmiSpecial.Image = global::LormeVan.Properties.Resources.Options;
            this.tsmiSpecial.Name = "tsmiSpecial";
            this.tsmiSpecial.Size = new System.Drawing.Size(165, 38);
            this.tsmiSpecial.Text = "Служебные";
            // 
            // tsmiClosePeriod
            // 
            this.tsmiClosePeriod.Image = global::LormeVan.Properties.Resources.Remove32;
            this.tsmiClosePeriod.Name = "tsmiClosePeriod";
            this.tsmiClosePeriod.Size = new System.Drawing.Size(179, 38);
            this.tsmiClosePeriod.Text = "Закрыть период";
            this.tsmiClosePeriod.Click += new System.EventHandler(this.tsmiClosePeriod_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(162, 6);
            // 
            // tsmiFileExit
            // 
            this.tsmiFileExit.Image = global::LormeVan.Properties.Resources.Exit;
            this.tsmiFileExit.Name = "tsmiFileExit";
            this.tsmiFileExit.Size = new System.Drawing.Size(165, 38);
            this.tsmiFileExit.Text = "Выход";
            this.tsmiFileExit.Click += new System.EventHandler(this.tsmiFileExit_Click);
            // 
            // tsmiOperations
            // 
            this.tsmiOperations.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSale,
            this.tsmiPurchase,
            this.tsmiRefundClient,
            this.tsmiWriteOff,
            this.tsmiRefundSupplier,
            this.tsmiInventory,
            this.tsmiTransfer,
            this.tsmiProductions,
            this.tsmiPriceChange,
            this.tsmiInvoice,
            this.tsmiWaste,
            this.tsmiOrders});
            this.tsmiOperations.Image = global::LormeVan.Properties.Resources.Operations;
            this.tsmiOperations.Name = "tsmiOperations";
            this.tsmiOperations.Size = new System.Drawing.Size(107, 36);
            this.tsmiOperations.Text = "Операции";
            // 
            // tsmiSale
            // 
            this.tsmiSale.Image = global::LormeVan.Properties.Resources.Sale;
            this.tsmiSale.Name = "tsmiSale";
            this.tsmiSale.ShortcutKeyDisplayString = "F2";
            this.tsmiSale.Size = new System.Drawing.Size(214, 38);
            this.tsmiSale.Tag = "Sale";
            this.tsmiSale.Text = "Продажа";
            this.tsmiSale.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiSale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiPurchase
            // 
            this.tsmiPurchase.Image = global::LormeVan.Properties.Resources.Purchase;
            this.tsmiPurchase.Name = "tsmiPurchase";
            this.tsmiPurchase.ShortcutKeyDisplayString = "F3";
            this.tsmiPurchase.Size = new System.Drawing.Size(214, 38);
            this.tsmiPurchase.Tag = "Purchase";
            this.tsmiPurchase.Text = "Приход";
            this.tsmiPurchase.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiPurchase.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiRefundClient
            // 
            this.tsmiRefundClient.Image = global::LormeVan.Properties.Resources.RefundClient;
            this.tsmiRefundClient.Name = "tsmiRefundClient";
            this.tsmiRefundClient.Size = new System.Drawing.Size(214, 38);
            this.tsmiRefundClient.Tag = "RefundClient";
            this.tsmiRefundClient.Text = "Возврат от покупателя";
            this.tsmiRefundClient.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiRefundClient.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiWriteOff
            // 
            this.tsmiWriteOff.Image = global::LormeVan.Properties.Resources.WriteOff32_2;
            this.tsmiWriteOff.Name = "tsmiWriteOff";
            this.tsmiWriteOff.Size = new System.Drawing.Size(214, 38);
            this.tsmiWriteOff.Tag = "WriteOff";
            this.tsmiWriteOff.Text = "Списание";
            this.tsmiWriteOff.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiWriteOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiRefundSupplier
            // 
            this.tsmiRefundSupplier.Image = global::LormeVan.Properties.Resources.RefundSupplier;
            this.tsmiRefundSupplier.Name = "tsmiRefundSupplier";
            this.tsmiRefundSupplier.Size = new System.Drawing.Size(214, 38);
            this.tsmiRefundSupplier.Tag = "RefundSupplier";
            this.tsmiRefundSupplier.Text = "Возврат поставщику";
            this.tsmiRefundSupplier.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiRefundSupplier.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiInventory
            // 
            this.tsmiInventory.Image = global::LormeVan.Properties.Resources.Inventory;
            this.tsmiInventory.Name = "tsmiInventory";
            this.tsmiInventory.Size = new System.Drawing.Size(214, 38);
            this.tsmiInventory.Tag = "Inventory";
            this.tsmiInventory.Text = "Переучет";
            this.tsmiInventory.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiInventory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiTransfer
            // 
            this.tsmiTransfer.Image = global::LormeVan.Properties.Resources.Transfer;
            this.tsmiTransfer.Name = "tsmiTransfer";
            this.tsmiTransfer.ShortcutKeyDisplayString = "F5";
            this.tsmiTransfer.Size = new System.Drawing.Size(214, 38);
            this.tsmiTransfer.Tag = "Transfer";
            this.tsmiTransfer.Text = "Перемещение";
            this.tsmiTransfer.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiTransfer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiProductions
            // 
            this.tsmiProductions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiProduction,
            this.tsmiCutting,
            this.tsmiLineProduction,
            this.tsmiGlobalProduction});
            this.tsmiProductions.Image = global::LormeVan.Properties.Resources.Production32;
            this.tsmiProductions.Name = "tsmiProductions";
            this.tsmiProductions.Size = new System.Drawing.Size(214, 38);
            this.tsmiProductions.Tag = "";
            this.tsmiProductions.Text = "Производство";
            // 
            // tsmiProduction
            // 
            this.tsmiProduction.Image = global::LormeVan.Properties.Resources.Production32;
            this.tsmiProduction.Name = "tsmiProduction";
            this.tsmiProduction.Size = new System.Drawing.Size(224, 38);
            this.tsmiProduction.Tag = "Production";
            this.tsmiProduction.Text = "Производство";
            this.tsmiProduction.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiProduction.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiCutting
            // 
            this.tsmiCutting.Image = global::LormeVan.Properties.Resources.Cutting32;
            this.tsmiCutting.Name = "tsmiCutting";
            this.tsmiCutting.Size = new System.Drawing.Size(224, 38);
            this.tsmiCutting.Tag = "Cutting";
            this.tsmiCutting.Text = "Сборка && разборка";
            this.tsmiCutting.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiCutting.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiLineProduction
            // 
            this.tsmiLineProduction.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsmiLineProduction.Name = "tsmiLineProduction";
            this.tsmiLineProduction.Size = new System.Drawing.Size(221, 6);
            // 
            // tsmiGlobalProduction
            // 
            this.tsmiGlobalProduction.Image = global::LormeVan.Properties.Resources.Services;
            this.tsmiGlobalProduction.Name = "tsmiGlobalProduction";
            this.tsmiGlobalProduction.Size = new System.Drawing.Size(224, 38);
            this.tsmiGlobalProduction.Text = "Массовое производство";
            this.tsmiGlobalProduction.Click += new System.EventHandler(this.tsmiGlobalProduction_Click);
            // 
            // tsmiPriceChange
            // 
            this.tsmiPriceChange.Image = global::LormeVan.Properties.Resources.PriceChange32_2;
            this.tsmiPriceChange.Name = "tsmiPriceChange";
            this.tsmiPriceChange.Size = new System.Drawing.Size(214, 38);
            this.tsmiPriceChange.Tag = "PriceChange";
            this.tsmiPriceChange.Text = "Переоценка";
            this.tsmiPriceChange.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiPriceChange.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiInvoice
            // 
            this.tsmiInvoice.Image = global::LormeVan.Properties.Resources.Invoice32;
            this.tsmiInvoice.Name = "tsmiInvoice";
            this.tsmiInvoice.Size = new System.Drawing.Size(214, 38);
            this.tsmiInvoice.Tag = "Invoice";
            this.tsmiInvoice.Text = "Счёт на оплату";
            this.tsmiInvoice.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiInvoice.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiWaste
            // 
            this.tsmiWaste.Image = ((System.Drawing.Image)(resources.GetObject("tsmiWaste.Image")));
            this.tsmiWaste.Name = "tsmiWaste";
            this.tsmiWaste.Size = new System.Drawing.Size(214, 38);
            this.tsmiWaste.Tag = "Waste";
            this.tsmiWaste.Text = "Брак";
            this.tsmiWaste.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiWaste.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiOrders
            // 
            this.tsmiOrders.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOrderClient,
            this.tsmiRequestSupplier,
            this.toolStripMenuItem10,
            this.tsmiAutoRequest});
            this.tsmiOrders.Image = global::LormeVan.Properties.Resources.Operations;
            this.tsmiOrders.Name = "tsmiOrders";
            this.tsmiOrders.Size = new System.Drawing.Size(214, 38);
            this.tsmiOrders.Text = "Заказы";
            // 
            // tsmiOrderClient
            // 
            this.tsmiOrderClient.Image = global::LormeVan.Properties.Resources.OrderClient;
            this.tsmiOrderClient.Name = "tsmiOrderClient";
            this.tsmiOrderClient.Size = new System.Drawing.Size(190, 38);
            this.tsmiOrderClient.Tag = "OrderClient";
            this.tsmiOrderClient.Text = "Клиентский заказ";
            this.tsmiOrderClient.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiOrderClient.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiRequestSupplier
            // 
            this.tsmiRequestSupplier.Image = global::LormeVan.Properties.Resources.RequestSupplier32;
            this.tsmiRequestSupplier.Name = "tsmiRequestSupplier";
            this.tsmiRequestSupplier.Size = new System.Drawing.Size(190, 38);
            this.tsmiRequestSupplier.Tag = "RequestSupplier";
            this.tsmiRequestSupplier.Text = "Заказ поставщику";
            this.tsmiRequestSupplier.Click += new System.EventHandler(this.NewOperation_Click);
            this.tsmiRequestSupplier.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(187, 6);
            // 
            // tsmiAutoRequest
            // 
            this.tsmiAutoRequest.Image = global::LormeVan.Properties.Resources.Services;
            this.tsmiAutoRequest.Name = "tsmiAutoRequest";
            this.tsmiAutoRequest.Size = new System.Drawing.Size(190, 38);
            this.tsmiAutoRequest.Text = "Автозаказ";
            this.tsmiAutoRequest.Click += new System.EventHandler(this.tsmiAutoRequest_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGoods,
            this.tsmiPartners,
            this.tsmiObjects,
            this.tsmiOrganizations,
            this.tsmiUsers,
            this.tsmiOther,
            this.toolStripMenuItem1,
            this.tsmiDocuments,
            this.tsmiBooks,
            this.tsmiJournalClients,
            this.toolStripMenuItem2,
            this.tsmiEditChangeUser});
            this.tsmiEdit.Image = global::LormeVan.Properties.Resources.Editing;
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(102, 36);
            this.tsmiEdit.Text = "Редакция";
            // 
            // tsmiGoods
            // 
            this.tsmiGoods.Image = global::LormeVan.Properties.Resources.Goods;
            this.tsmiGoods.Name = "tsmiGoods";
            this.tsmiGoods.ShortcutKeyDisplayString = "Ctrl + S";
            this.tsmiGoods.Size = new System.Drawing.Size(264, 38);
            this.tsmiGoods.Tag = "Goods";
            this.tsmiGoods.Text = "Товары";
            this.tsmiGoods.Click += new System.EventHandler(this.OpenDictionary_Click);
            this.tsmiGoods.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiPartners
            // 
            this.tsmiPartners.Image = global::LormeVan.Properties.Resources.Partners;
            this.tsmiPartners.Name = "tsmiPartners";
            this.tsmiPartners.ShortcutKeyDisplayString = "Ctrl + P";
            this.tsmiPartners.Size = new System.Drawing.Size(264, 38);
            this.tsmiPartners.Tag = "Partners";
            this.tsmiPartners.Text = "Партнеры";
            this.tsmiPartners.Click += new System.EventHandler(this.OpenDictionary_Click);
            this.tsmiPartners.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiObjects
            // 
            this.tsmiObjects.Image = global::LormeVan.Properties.Resources.Objects;
            this.tsmiObjects.Name = "tsmiObjects";
            this.tsmiObjects.Size = new System.Drawing.Size(264, 38);
            this.tsmiObjects.Tag = "Objects";
            this.tsmiObjects.Text = "Объекты";
            this.tsmiObjects.Click += new System.EventHandler(this.OpenDictionary_Click);
            // 
            // tsmiOrganizations
            // 
            this.tsmiOrganizations.Image = global::LormeVan.Properties.Resources.Organizations;
            this.tsmiOrganizations.Name = "tsmiOrganizations";
            this.tsmiOrganizations.Size = new System.Drawing.Size(264, 38);
            this.tsmiOrganizations.Tag = "Organizations";
            this.tsmiOrganizations.Text = "Организации";
            this.tsmiOrganizations.Click += new System.EventHandler(this.OpenDictionary_Click);
            // 
            // tsmiUsers
            // 
            this.tsmiUsers.Image = global::LormeVan.Properties.Resources.Users;
            this.tsmiUsers.Name = "tsmiUsers";
            this.tsmiUsers.Size = new System.Drawing.Size(264, 38);
            this.tsmiUsers.Tag = "Users";
            this.tsmiUsers.Text = "Пользователи";
            this.tsmiUsers.Click += new System.EventHandler(this.OpenDictionary_Click);
            // 
            // tsmiOther
            // 
            this.tsmiOther.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBonuses,
            this.tsmiPricesRules,
            this.toolStripMenuItem9,
            this.tsmiTables,
            this.tsmiCurrencies,
            this.tsmiPaymentsTypes,
            this.tsmiMenuFront});
            this.tsmiOther.Image = global::LormeVan.Properties.Resources.Options;
            this.tsmiOther.Name = "tsmiOther";
            this.tsmiOther.Size = new System.Drawing.Size(264, 38);
            this.tsmiOther.Text = "Разное";
            // 
            // tsmiBonuses
            // 
            this.tsmiBonuses.Image = global::LormeVan.Properties.Resources.Bonuses48;
            this.tsmiBonuses.Name = "tsmiBonuses";
            this.tsmiBonuses.Size = new System.Drawing.Size(252, 38);
            this.tsmiBonuses.Text = "Бонусная система";
            this.tsmiBonuses.Click += new System.EventHandler(this.tsmiBonuses_Click);
            // 
            // tsmiPricesRules
            // 
            this.tsmiPricesRules.Image = global::LormeVan.Properties.Resources.PricesRules32;
            this.tsmiPricesRules.Name = "tsmiPricesRules";
            this.tsmiPricesRules.ShortcutKeyDisplayString = "Ctrl + R";
            this.tsmiPricesRules.Size = new System.Drawing.Size(252, 38);
            this.tsmiPricesRules.Tag = "PricesRules";
            this.tsmiPricesRules.Text = "Система лояльности";
            this.tsmiPricesRules.Click += new System.EventHandler(this.tsmiPricesRules_Click);
            this.tsmiPricesRules.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(249, 6);
            // 
            // tsmiTables
            // 
            this.tsmiTables.Image = global::LormeVan.Properties.Resources.Table32;
            this.tsmiTables.Name = "tsmiTables";
            this.tsmiTables.Size = new System.Drawing.Size(252, 38);
            this.tsmiTables.Tag = "Tables";
            this.tsmiTables.Text = "Столы";
            this.tsmiTables.Click += new System.EventHandler(this.OpenDictionary_Click);
            // 
            // tsmiCurrencies
            // 
            this.tsmiCurrencies.Image = global::LormeVan.Properties.Resources.Currency32;
            this.tsmiCurrencies.Name = "tsmiCurrencies";
            this.tsmiCurrencies.Size = new System.Drawing.Size(252, 38);
            this.tsmiCurrencies.Text = "Валюты";
            this.tsmiCurrencies.Click += new System.EventHandler(this.tsmiCurrencies_Click);
            // 
            // tsmiPaymentsTypes
            // 
            this.tsmiPaymentsTypes.Image = global::LormeVan.Properties.Resources.Payments;
            this.tsmiPaymentsTypes.Name = "tsmiPaymentsTypes";
            this.tsmiPaymentsTypes.Size = new System.Drawing.Size(252, 38);
            this.tsmiPaymentsTypes.Text = "Виды оплат";
            this.tsmiPaymentsTypes.Click += new System.EventHandler(this.tsmiPaymentsTypes_Click);
            // 
            // tsmiMenuFront
            // 
            this.tsmiMenuFront.Image = global::LormeVan.Properties.Resources.OrderNote32;
            this.tsmiMenuFront.Name = "tsmiMenuFront";
            this.tsmiMenuFront.Size = new System.Drawing.Size(252, 38);
            this.tsmiMenuFront.Tag = "MenuFront";
            this.tsmiMenuFront.Text = "Своё меню (βета)";
            this.tsmiMenuFront.Click += new System.EventHandler(this.tsmiMenuFront_Click);
            this.tsmiMenuFront.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(261, 6);
            // 
            // tsmiDocuments
            // 
            this.tsmiDocuments.Image = ((System.Drawing.Image)(resources.GetObject("tsmiDocuments.Image")));
            this.tsmiDocuments.Name = "tsmiDocuments";
            this.tsmiDocuments.ShortcutKeyDisplayString = "Ctrl + M";
            this.tsmiDocuments.Size = new System.Drawing.Size(264, 38);
            this.tsmiDocuments.Tag = "Documents";
            this.tsmiDocuments.Text = "Документы";
            this.tsmiDocuments.ToolTipText = "Документы [Ctrl+M]";
            this.tsmiDocuments.Click += new System.EventHandler(this.tsmiDocuments_Click);
            this.tsmiDocuments.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiBooks
            // 
            this.tsmiBooks.Image = global::LormeVan.Properties.Resources.KUDiR32;
            this.tsmiBooks.Name = "tsmiBooks";
            this.tsmiBooks.Size = new System.Drawing.Size(264, 38);
            this.tsmiBooks.Tag = "Books";
            this.tsmiBooks.Text = "КУДиР";
            this.tsmiBooks.Click += new System.EventHandler(this.tsmiBooks_Click);
            this.tsmiBooks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiJournalClients
            // 
            this.tsmiJournalClients.Image = global::LormeVan.Properties.Resources.Scheduler32;
            this.tsmiJournalClients.Name = "tsmiJournalClients";
            this.tsmiJournalClients.Size = new System.Drawing.Size(264, 38);
            this.tsmiJournalClients.Tag = "Scheduler";
            this.tsmiJournalClients.Text = "Планировщик";
            this.tsmiJournalClients.Click += new System.EventHandler(this.tsmiJournalClients_Click);
            this.tsmiJournalClients.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(261, 6);
            // 
            // tsmiEditChangeUser
            // 
            this.tsmiEditChangeUser.Image = global::LormeVan.Properties.Resources.Login;
            this.tsmiEditChangeUser.Name = "tsmiEditChangeUser";
            this.tsmiEditChangeUser.ShortcutKeyDisplayString = "Ctrl + U";
            this.tsmiEditChangeUser.Size = new System.Drawing.Size(264, 38);
            this.tsmiEditChangeUser.Tag = "EditChangeUser";
            this.tsmiEditChangeUser.Text = "Сменить пользователя";
            this.tsmiEditChangeUser.Click += new System.EventHandler(this.tsmiEditChangeUser_Click);
            this.tsmiEditChangeUser.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiModules
            // 
            this.tsmiModules.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShop,
            this.tsmiEGAIS,
            this.tsmiLabelManager,
            this.tsmiTelraTix,
            this.tsmiTelraTixLogistReport,
            this.tsmiTelraTixTransfer,
            this.tsmiImportExcel,
            this.tsmiEDO,
            this.tsmiAlcoholDeclaration,
            this.tsmiExport1CRenridex,
            this.tsmiPacking});
            this.tsmiModules.Image = global::LormeVan.Properties.Resources.Modules32;
            this.tsmiModules.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiModules.Name = "tsmiModules";
            this.tsmiModules.Size = new System.Drawing.Size(95, 36);
            this.tsmiModules.Text = "Модули";
            // 
            // tsmiShop
            // 
            this.tsmiShop.Image = global::LormeVan.Properties.Resources.Sale;
            this.tsmiShop.Name = "tsmiShop";
            this.tsmiShop.Size = new System.Drawing.Size(235, 38);
            this.tsmiShop.Text = "Магазин";
            this.tsmiShop.Click += new System.EventHandler(this.tsmiShop_Click);
            // 
            // tsmiEGAIS
            // 
            this.tsmiEGAIS.Image = global::LormeVan.Properties.Resources.EGAIS;
            this.tsmiEGAIS.Name = "tsmiEGAIS";
            this.tsmiEGAIS.Size = new System.Drawing.Size(235, 38);
            this.tsmiEGAIS.Tag = "Egais";
            this.tsmiEGAIS.Text = "ЕГАИС";
            this.tsmiEGAIS.Click += new System.EventHandler(this.tsmiEGAIS_Click);
            this.tsmiEGAIS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiLabelManager
            // 
            this.tsmiLabelManager.Image = global::LormeVan.Properties.Resources.LabelManager32;
            this.tsmiLabelManager.Name = "tsmiLabelManager";
            this.tsmiLabelManager.Size = new System.Drawing.Size(235, 38);
            this.tsmiLabelManager.Tag = "LabelManager";
            this.tsmiLabelManager.Text = "Печать этикеток";
            this.tsmiLabelManager.Click += new System.EventHandler(this.tsmiLabelManager_Click);
            this.tsmiLabelManager.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiTelraTix
            // 
            this.tsmiTelraTix.Image = global::LormeVan.Properties.Resources.Clothes32;
            this.tsmiTelraTix.Name = "tsmiTelraTix";
            this.tsmiTelraTix.Size = new System.Drawing.Size(235, 38);
            this.tsmiTelraTix.Text = "[MelneRex] Приёмка";
            this.tsmiTelraTix.Visible = false;
            this.tsmiTelraTix.Click += new System.EventHandler(this.TsmiTelraTix_Click);
            // 
            // tsmiTelraTixLogistReport
            // 
            this.tsmiTelraTixLogistReport.Image = global::LormeVan.Properties.Resources.TelraTixReports32;
            this.tsmiTelraTixLogistReport.Name = "tsmiTelraTixLogistReport";
            this.tsmiTelraTixLogistReport.Size = new System.Drawing.Size(235, 38);
            this.tsmiTelraTixLogistReport.Text = "[MelneRex] Отчет логиста";
            this.tsmiTelraTixLogistReport.Click += new System.EventHandler(this.TsmiTelraTixLogistReport_Click);
            // 
            // tsmiImportExcel
            // 
            this.tsmiImportExcel.Image = global::LormeVan.Properties.Resources.ImportExcel32;
            this.tsmiImportExcel.Name = "tsmiImportExcel";
            this.tsmiImportExcel.Size = new System.Drawing.Size(235, 38);
            this.tsmiImportExcel.Tag = "ImportExcel";
            this.tsmiImportExcel.Text = "Импорт из Excel";
            this.tsmiImportExcel.Visible = false;
            this.tsmiImportExcel.Click += new System.EventHandler(this.tsmiImportExcel_Click);
            this.tsmiImportExcel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiEDO
            // 
            this.tsmiEDO.Image = global::LormeVan.Properties.Resources.edo32;
            this.tsmiEDO.Name = "tsmiEDO";
            this.tsmiEDO.Size = new System.Drawing.Size(235, 38);
            this.tsmiEDO.Tag = "EDO";
            this.tsmiEDO.Text = "ЭДО Маркировка";
            this.tsmiEDO.Visible = false;
            this.tsmiEDO.Click += new System.EventHandler(this.tsmiEDO_Click);
            this.tsmiEDO.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiAlcoholDeclaration
            // 
            this.tsmiAlcoholDeclaration.Image = global::LormeVan.Properties.Resources.AlcoholDeclaration32_2;
            this.tsmiAlcoholDeclaration.Name = "tsmiAlcoholDeclaration";
            this.tsmiAlcoholDeclaration.Size = new System.Drawing.Size(235, 38);
            this.tsmiAlcoholDeclaration.Tag = "AlcoDeclaration";
            this.tsmiAlcoholDeclaration.Text = "Алкогольная декларация";
            this.tsmiAlcoholDeclaration.Click += new System.EventHandler(this.tsmiAlcoholDeclaration_Click);
            this.tsmiAlcoholDeclaration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiExport1CRenridex
            // 
            this.tsmiExport1CRenridex.Image = global::LormeVan.Properties.Resources._1cEchange32;
            this.tsmiExport1CRenridex.Name = "tsmiExport1CRenridex";
            this.tsmiExport1CRenridex.Size = new System.Drawing.Size(235, 38);
            this.tsmiExport1CRenridex.Text = "Экспорт в 1С";
            this.tsmiExport1CRenridex.Click += new System.EventHandler(this.tsmiExport1CRenridex_Click);
            // 
            // tsmiPacking
            // 
            this.tsmiPacking.Image = global::LormeVan.Properties.Resources.Packaging32;
            this.tsmiPacking.Name = "tsmiPacking";
            this.tsmiPacking.Size = new System.Drawing.Size(235, 38);
            this.tsmiPacking.Tag = "Packing";
            this.tsmiPacking.Text = "Фасовка";
            this.tsmiPacking.Click += new System.EventHandler(this.tsmiPacking_Click);
            this.tsmiPacking.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripItem_MouseDown);
            // 
            // tsmiTelraTixTransfer
            // 
            this.tsmiTelraTixTransfer.Image = global::LormeVan.Properties.Resources.RequestSupplier32;
            this.tsmiTelraTixTransfer.Name = "tsmiTelraTixTransfer";
            this.tsmiTelraTixTransfer.Size = new System.Drawing.Size(235, 38);
            this.tsmiTelraTixTransfer.Text = "[MelneRex] Перемещение";
            this.tsmiTelraTixTransfer.Click += new System.EventHandler(this.tsmiTelraTixTransfer_Click);
            // 
            // tsmiExchanges
            // 
            this.tsmiExchanges.Image = global::LormeVan.Properties.Resources.ExchangeDevices32;
            this.tsmiExchanges.Name = "tsmiExchanges";
            this.tsmiExchanges.Size = new System.Drawing.Size(98, 36);
            this.tsmiExchanges.Text = "Обмены";
            // 
            // tsmiReports
            // 
            this.tsmiReports.Image = global::LormeVan.Properties.Resources.Reports32;
            this.tsmiReports.Name = "tsmiReports";
            this.tsmiReports.Size = new System.Drawing.Size(92, 36);
            this.tsmiReports.Text = "Отчёты";
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLicense,
            this.tsmiLogFolder,
            this.toolStripMenuItem3,
            this.tsmiAutoUpdateFIX,
            this.tsmiAutoUpdate,
            this.toolStripMenuItem8,
            this.tsmiHelpMe,
            this.tsmiVideoTutorials,
            this.toolStripMenuItem11,
            this.tsmiHelpAbout});
            this.tsmiHelp.Image = global::LormeVan.Properties.Resources.Help32;
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new System.Drawing.Size(44, 36);
            // 
            // tsmiLicense
            // 
            this.tsmiLicense.Image = global::LormeVan.Properties.Resources.Certificate32;
            this.tsmiLicense.Name = "tsmiLicense";
            this.tsmiLicense.Size = new System.Drawing.Size(257, 38);
            this.tsmiLicense.Text = "Лицензирование";
            this.tsmiLicense.Click += new System.EventHandler(this.tsmiLicense_Click);
            // 
            // tsmiLogFolder
            // 
            this.tsmiLogFolder.Image = global::LormeVan.Properties.Resources.EventLog32;
            this.tsmiLogFolder.Name = "tsmiLogFolder";
            this.tsmiLogFolder.Size = new System.Drawing.Size(257, 38);
            this.tsmiLogFolder.Text = "Журнал событий";
            this.tsmiLogFolder.Click += new System.EventHandler(this.tsmiLogFolder_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(254, 6);
            // 
            // tsmiAutoUpdateFIX
            // 
            this.tsmiAutoUpdateFIX.Image = global::LormeVan.Properties.Resources.UpdateFix32;
            this.tsmiAutoUpdateFIX.Name = "tsmiAutoUpdateFIX";
            this.tsmiAutoUpdateFIX.Size = new System.Drawing.Size(257, 38);
            this.tsmiAutoUpdateFIX.Text = "[FIX] Проверить обновление";
            this.tsmiAutoUpdateFIX.Click += new System.EventHandler(this.tsmiAutoUpdateFIX_Click);
            // 
            // tsmiAutoUpdate
            // 
            this.tsmiAutoUpdate.Image = global::LormeVan.Properties.Resources.UpdateNew32;
            this.tsmiAutoUpdate.Name = "tsmiAutoUpdate";
            this.tsmiAutoUpdate.Size = new System.Drawing.Size(257, 38);
            this.tsmiAutoUpdate.Text = "[NEW] Проверить обновление";
            this.tsmiAutoUpdate.Click += new System.EventHandler(this.tsmiAutoUpdate_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(254, 6);
            // 
            // tsmiHelpMe
            // 
            this.tsmiHelpMe.Image = global::LormeVan.Properties.Resources.HelpMe32;
            this.tsmiHelpMe.Name = "tsmiHelpMe";
            this.tsmiHelpMe.Size = new System.Drawing.Size(257, 38);
            this.tsmiHelpMe.Text = "Дистанционная помощь";
            this.tsmiHelpMe.Click += new System.EventHandler(this.tsmiHelpMe_Click);
            // 
            // tsmiVideoTutorials
            // 
            this.tsmiVideoTutorials.Image = global::LormeVan.Properties.Resources.VideoTutorials32;
            this.tsmiVideoTutorials.Name = "tsmiVideoTutorials";
            this.tsmiVideoTutorials.Size = new System.Drawing.Size(257, 38);
            this.tsmiVideoTutorials.Text = "Видеоуроки";
            this.tsmiVideoTutorials.Click += new System.EventHandler(this.tsmiVideoTutorials_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(254, 6);
            // 
            // tsmiHelpAbout
            // 
            this.tsmiHelpAbout.Image = global::LormeVan.Properties.Resources.About32;
            this.tsmiHelpAbout.Name = "tsmiHelpAbout";
            this.tsmiHelpAbout.Size = new System.Drawing.Size(257, 38);
            this.tsmiHelpAbout.Text = "О программе";
            this.tsmiHelpAbout.Click += new System.EventHandler(this.tsmiHelpAbout_Click);
            // 
            // tsmiOpenWindows
            // 
            this.tsmiOpenWindows.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsmiOpenWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPanelFastButton,
            this.toolStripMenuItem5,
            this.tsmiWindowCascade,
            this.tsmiWindowVertical,
            this.tsmiWindowHorizontal});
            this.tsmiOpenWindows.Image = global::LormeVan.Properties.Resources.Window32_2;
            this.tsmiOpenWindows.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiOpenWindows.Name = "tsmiOpenWindows";
            this.tsmiOpenWindows.ShowShortcutKeys = false;
            this.tsmiOpenWindows.Size = new System.Drawing.Size(79, 36);
            this.tsmiOpenWindows.Text = "Окна";
            this.tsmiOpenWindows.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsmiOpenWindows.DropDownOpening += new System.EventHandler(this.tsmiOpenWindows_DropDownOpening);
            // 
            // tsmiPanelFastButton
            // 
            this.tsmiPanelFastButton.Checked = true;
            this.tsmiPanelFastButton.CheckOnClick = true;
            this.tsmiPanelFastButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPanelFastButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiPanelFastButton.Name = "tsmiPanelFastButton";
            this.tsmiPanelFastButton.Size = new System.Drawing.Size(161, 22);
            this.tsmiPanelFastButton.Text = "Панель отчётов";
            this.tsmiPanelFastButton.Click += new System.EventHandler(this.tsmiPanelFastButton_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(158, 6);
            // 
            // tsmiWindowCascade
            // 
            this.tsmiWindowCascade.Name = "tsmiWindowCascade";
            this.tsmiWindowCascade.Size = new System.Drawing.Size(161, 22);
            this.tsmiWindowCascade.Text = "Каскадом";
            this.tsmiWindowCascade.Click += new System.EventHandler(this.tsmiWindowCascade_Click);
            // 
            // tsmiWindowVertical
            // 
            this.tsmiWindowVertical.Name = "tsmiWindowVertical";
            this.tsmiWindowVertical.Size = new System.Drawing.Size(161, 22);
            this.tsmiWindowVertical.Text = "Вертикально";
            this.tsmiWindowVertical.Click += new System.EventHandler(this.tsmiWindowVertical_Click);
            // 
            // tsmiWindowHorizontal
            // 
            this.tsmiWindowHorizontal.Name = "tsmiWindowHorizontal";
            this.tsmiWindowHorizontal.Size = new System.Drawing.Size(161, 22);
            this.tsmiWindowHorizontal.Text = "Горизонтально";
            this.tsmiWindowHorizontal.Click += new System.EventHandler(this.tsmiWindowHorizontal_Click);
            // 
            // tMain
            // 
            this.tMain.Enabled = true;
            this.tMain.Interval = 60000;
            this.tMain.Tick += new System.EventHandler(this.tMain_Tick);
            // 
            // tAdvanced
            // 
            this.tAdvanced.Interval = 900000;
            this.tAdvanced.Tick += new System.EventHandler(this.tAdvanced_Tick);
            // 
            // tsPanelFastButton
            // 
            this.tsPanelFastButton.AllowDrop = true;
            this.tsPanelFastButton.AllowMerge = false;
            this.tsPanelFastButton.AutoSize = false;
            this.tsPanelFastButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tsPanelFastButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tsPanelFastButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsPanelFastButton.GripMargin = new System.Windows.Forms.Padding(0);
            this.tsPanelFastButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsPanelFastButton.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tsPanelFastButton.Location = new System.Drawing.Point(0, 36);
            this.tsPanelFastButton.Name = "tsPanelFastButton";
            this.tsPanelFastButton.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tsPanelFastButton.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsPanelFastButton.Size = new System.Drawing.Size(784, 36);
            this.tsPanelFastButton.TabIndex = 10;
            this.tsPanelFastButton.DragDrop += new System.Windows.Forms.DragEventHandler(this.tsPanelFastButton_DragDrop);
            this.tsPanelFastButton.DragEnter += new System.Windows.Forms.DragEventHandler(this.tsPanelFastButton_DragEnter);
            // 
            // cmsMain
            // 
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiChangeDisplayStyle,
            this.toolStripMenuItem4,
            this.tsmiRemoveFastButton});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(142, 62);
            // 
            // tsmiChangeDisplayStyle
            // 
            this.tsmiChangeDisplayStyle.Image = global::LormeVan.Properties.Resources.Services;
            this.tsmiChangeDisplayStyle.Name = "tsmiChangeDisplayStyle";
            this.tsmiChangeDisplayStyle.Size = new System.Drawing.Size(141, 26);
            this.tsmiChangeDisplayStyle.Text = "Вид кнопки";
            this.tsmiChangeDisplayStyle.Click += new System.EventHandler(this.tsmiChangeDisplayStyle_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(138, 6);
            // 
            // tsmiRemoveFastButton
            // 
            this.tsmiRemoveFastButton.Image = global::LormeVan.Properties.Resources.Remove24;
            this.tsmiRemoveFastButton.Name = "tsmiRemoveFastButton";
            this.tsmiRemoveFastButton.Size = new System.Drawing.Size(141, 26);
            this.tsmiRemoveFastButton.Text = "Удалить";
            this.tsmiRemoveFastButton.Click += new System.EventHandler(this.tsmiRemoveFastButton_Click);
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "colShopName";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.HeaderText = "colShopValue";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.HeaderText = "colShopName";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.HeaderText = "colShopValue";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // FMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.tsPanelFastButton);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.msMain);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.msMain;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TeltaRex Commerce";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FMain_FormClosing);
            this.Load += new System.EventHandler(this.FMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FMain_KeyDown);
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditChangeUser;
        private System.Windows.Forms.ToolStripStatusLabel tsslDatabase;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem tsmiUsers;
        private System.Windows.Forms.Timer tMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiObjects;
        private System.Windows.Forms.ToolStripMenuItem tsmiOrganizations;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmiOperations;
        private System.Windows.Forms.ToolStripMenuItem tsmiPurchase;
        private System.Windows.Forms.ToolStripMenuItem tsmiPartners;
        private System.Windows.Forms.ToolStripMenuItem tsmiGoods;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tsmiDocuments;
        private System.Windows.Forms.ToolStripMenuItem tsmiSale;
        private System.Windows.Forms.ToolStripMenuItem tsmiLogFolder;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefundClient;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefundSupplier;
        public System.Windows.Forms.ToolStripStatusLabel tsslActiveUser;
        public System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiModules;
        private System.Windows.Forms.ToolStripMenuItem tsmiEGAIS;
        private System.Windows.Forms.ToolStripMenuItem tsmiShop;
        private System.Windows.Forms.ToolStripMenuItem tsmiInventory;
        private System.Windows.Forms.ToolStripMenuItem tsmiReports;
        private System.Windows.Forms.ToolStripMenuItem tsmiService;
        private System.Windows.Forms.ToolStripMenuItem tsmiDevices;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrintManager;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem tsmiServiceOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiTransfer;
        private System.Windows.Forms.ToolStripMenuItem tsmiLicense;
        private System.Windows.Forms.ToolStripMenuItem tsmiLabelManager;
        private System.Windows.Forms.ToolStripMenuItem tsmiTelraTix;
        private System.Windows.Forms.ToolStripMenuItem tsmiPriceChange;
        private System.Windows.Forms.ToolStripMenuItem tsmiWriteOff;
        private System.Windows.Forms.ToolStripMenuItem tsmiTelraTixLogistReport;
        private System.Windows.Forms.ToolStripMenuItem tsmiHotKeys;
        private System.Windows.Forms.ToolStripMenuItem tsmiImportExcel;
        private System.Windows.Forms.ToolStripMenuItem tsmiInvoice;
        private System.Windows.Forms.ToolStripMenuItem tsmiWaste;
        private System.Windows.Forms.ToolStripMenuItem tsmiOther;
        private System.Windows.Forms.ToolStripMenuItem tsmiBonuses;
        private System.Windows.Forms.ToolStripMenuItem tsmiPricesRules;
        private System.Windows.Forms.ToolStripMenuItem tsmiEDO;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelpMe;
        private System.Windows.Forms.ToolStripMenuItem tsmiAlcoholDeclaration;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenWindows;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangeDatabase;
        private System.Windows.Forms.ToolStripSeparator tsmiFileLine1;
        private System.Windows.Forms.ToolStripMenuItem tsmiJournalClients;
        private System.Windows.Forms.ToolStripMenuItem tsmiProductions;
        private System.Windows.Forms.ToolStripMenuItem tsmiBooks;
        private System.Windows.Forms.Timer tAdvanced;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveFastButton;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangeDisplayStyle;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        public System.Windows.Forms.ToolStrip tsPanelFastButton;
        public System.Windows.Forms.ToolStripMenuItem tsmiPanelFastButton;
        private System.Windows.Forms.ToolStripMenuItem tsmiExport1CRenridex;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem tsmiWindowCascade;
        private System.Windows.Forms.ToolStripMenuItem tsmiWindowVertical;
        private System.Windows.Forms.ToolStripMenuItem tsmiWindowHorizontal;
        private System.Windows.Forms.ToolStripMenuItem tsmiAutoUpdateFIX;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem tsmiAutoUpdate;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurrencies;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem tsmiTables;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaymentsTypes;
        private System.Windows.Forms.ToolStripMenuItem tsmiExchangesOptions;
        private System.Windows.Forms.ToolStripMenuItem tsmiExchanges;
        private System.Windows.Forms.ToolStripMenuItem tsmiProduction;
        private System.Windows.Forms.ToolStripSeparator tsmiLineProduction;
        private System.Windows.Forms.ToolStripMenuItem tsmiGlobalProduction;
        private System.Windows.Forms.ToolStripMenuItem tsmiOrders;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem tsmiAutoRequest;
        private System.Windows.Forms.ToolStripMenuItem tsmiRequestSupplier;
        private System.Windows.Forms.ToolStripMenuItem tsmiOrderClient;
        private System.Windows.Forms.ToolStripMenuItem tsmiCutting;
        private System.Windows.Forms.ToolStripMenuItem tsmiPacking;
        private System.Windows.Forms.ToolStripMenuItem tsmiVideoTutorials;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem tsmiSpecial;
        private System.Windows.Forms.ToolStripMenuItem tsmiClosePeriod;
        private System.Windows.Forms.ToolStripMenuItem tsmiMenuFront;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem tsmiManagerServices;
        private System.Windows.Forms.ToolStripMenuItem tsmiTelraTixTransfer;
    }
}
