namespace LormeVan
{
    partial class FMain_v2
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain_v2));
            this.kbMain = new Krypton.Ribbon.KryptonRibbon();
            this.bsaCalc = new Krypton.Toolkit.ButtonSpecAny();
            this.chbChangeFavourites = new Krypton.Toolkit.ButtonSpecAny();
            this.tsmiChangeDatabase = new Krypton.Toolkit.KryptonContextMenuItem();
            this.tsmiService = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItems2 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuSeparator3 = new Krypton.Toolkit.KryptonContextMenuSeparator();
            this.kryptonContextMenuItem1 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem10 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator5 = new Krypton.Toolkit.KryptonContextMenuSeparator();
            this.kryptonContextMenuItem12 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator6 = new Krypton.Toolkit.KryptonContextMenuSeparator();
            this.kryptonContextMenuItem13 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem2 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator4 = new Krypton.Toolkit.KryptonContextMenuSeparator();
            this.kryptonContextMenuItem11 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator1 = new Krypton.Toolkit.KryptonContextMenuSeparator();
            this.tsmiEditChangeUser = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator2 = new Krypton.Toolkit.KryptonContextMenuSeparator();
            this.tsmiHelp = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItems3 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem6 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem3 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuHeading1 = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kryptonContextMenuItem7 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem8 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuHeading2 = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kryptonContextMenuItem5 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem4 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem14 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.tsmiExit = new Krypton.Toolkit.KryptonContextMenuItem();
            this.tsmiHelpAbout = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.tsmiServiceOptions = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.tsmiFavourites = new Krypton.Ribbon.KryptonRibbonTab();
            this.krgFavourites = new Krypton.Ribbon.KryptonRibbonGroup();
            this.tsmiCommon = new Krypton.Ribbon.KryptonRibbonTab();
            this.kryptonRibbonGroup2 = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple12 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiDocuments = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiBooks = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiJournalClients = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple23 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiDeviceManager = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroup3 = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple13 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiBonuses = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiPricesRules = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiMenuFront = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple16 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiDashboard = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiMaket = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krgbCookMonitor = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple17 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiNotifications = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiAdvertisingManager = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krgMaxBenefit = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple25 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiMaxBenefit = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroup5 = new Krypton.Ribbon.KryptonRibbonGroup();
            this.tsmiOperations = new Krypton.Ribbon.KryptonRibbonTab();
            this.krgSupplier = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple4 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiPurchase = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiRefundSupplier = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiRequestSupplier = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple15 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiAutoRequest = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krgClient = new Krypton.Ribbon.KryptonRibbonGroup();
            this.krgtOpMain2 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiSale = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiRefundClient = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiOrderClient = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple22 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiBanquet = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krgOpProduction = new Krypton.Ribbon.KryptonRibbonGroup();
            this.krgtOpProduction1 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiProduction = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiCutting = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiGlobalProduction = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krgOperationOther = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple6 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiInventory = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiTransfer = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiInvoice = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupSeparator2 = new Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupTriple8 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiWriteOff = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiWaste = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiPriceChange = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiEdit = new Krypton.Ribbon.KryptonRibbonTab();
            this.krgEditDictionaryMain = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple9 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiGoods = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiPartners = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiUsers = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupSeparator3 = new Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupTriple10 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiObjects = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiOrganizations = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiTables = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krgDictionaryASC = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple19 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiEquipment = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroup1 = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple11 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiCurrencies = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiPaymentsTypes = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiNotes = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple21 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiBeerTaps = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiModules = new Krypton.Ribbon.KryptonRibbonTab();
            this.krgModulesMain = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple2 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiShop = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiLabelManager = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krgTelraTix = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple1 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiTelraTix = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiTelraTixLogistReport = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiTelraTixTransfer = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krgModulesOther = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple3 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiEDO = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiEPD = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiPacking = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple24 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.krgbContract = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiImportExcel = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple20 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiScalesManager = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiVETIS = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiGisMT = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krgAlcoModules = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple5 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiEGAIS = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiBeerTapControl = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiAlcoholSaleBan = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroup4 = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroup6 = new Krypton.Ribbon.KryptonRibbonGroup();
            this.tsmiReports = new Krypton.Ribbon.KryptonRibbonTab();
            this.krgReportsMain = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple7 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiReportManager = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple18 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiServiceReport = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.tsmiABC = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupLines1 = new Krypton.Ribbon.KryptonRibbonGroupLines();
            this.krgReportsOther = new Krypton.Ribbon.KryptonRibbonGroup();
            this.tsmiPlugins = new Krypton.Ribbon.KryptonRibbonTab();
            this.krgPluginsOther = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple14 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.tsmiPluginMarket = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.cmsEDO = new System.Windows.Forms.ContextMenuStrip();
            this.tsmiDocIN = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDocOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTrueAPI = new System.Windows.Forms.ToolStripMenuItem();
            this.kcmEDO = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems4 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem15 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem16 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem17 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuCheckButton1 = new Krypton.Toolkit.KryptonContextMenuCheckButton();
            this.kryptonContextMenuRadioButton1 = new Krypton.Toolkit.KryptonContextMenuRadioButton();
            this.kryptonContextMenuLinkLabel1 = new Krypton.Toolkit.KryptonContextMenuLinkLabel();
            this.kryptonContextMenuColorColumns2 = new Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.kryptonContextMenuImageSelect1 = new Krypton.Toolkit.KryptonContextMenuImageSelect();
            this.kryptonContextMenuMonthCalendar1 = new Krypton.Toolkit.KryptonContextMenuMonthCalendar();
            this.kryptonContextMenuSeparator7 = new Krypton.Toolkit.KryptonContextMenuSeparator();
            this.kryptonContextMenuHeading3 = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kryptonContextMenuItems5 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonGalleryRange1 = new Krypton.Ribbon.KryptonGalleryRange();
            this.kryptonGalleryRange2 = new Krypton.Ribbon.KryptonGalleryRange();
            this.kryptonGalleryRange3 = new Krypton.Ribbon.KryptonGalleryRange();
            this.kdmMain = new Krypton.Docking.KryptonDockingManager();
            this.kryptonPage1 = new Krypton.Navigator.KryptonPage();
            this.kwMain = new Krypton.Workspace.KryptonWorkspace();
            this.kwcMain = new Krypton.Workspace.KryptonWorkspaceCell();
            this.kryptonPage2 = new Krypton.Navigator.KryptonPage();
            this.kryptonPage3 = new Krypton.Navigator.KryptonPage();
            this.kryptonContextMenuColorColumns1 = new Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.kryptonContextMenuItems1 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonGalleryRange4 = new Krypton.Ribbon.KryptonGalleryRange();
            this.krggOpOther = new Krypton.Ribbon.KryptonRibbonGroupGallery();
            this.kryptonContextMenuCheckBox1 = new Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.kssMain = new Krypton.Toolkit.KryptonStatusStrip();
            this.tsslReplicationStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslDatabase = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslActiveUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsddbStyle = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiStyleWhite = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStyleBlack = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStyleBlue = new System.Windows.Forms.ToolStripMenuItem();
            this.tReplicationControl = new System.Windows.Forms.Timer();
            this.tscMain = new System.Windows.Forms.ToolStripContainer();
            ((System.ComponentModel.ISupportInitialize)(this.kbMain)).BeginInit();
            this.cmsEDO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kwMain)).BeginInit();
            this.kwMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kwcMain)).BeginInit();
            this.kwcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage3)).BeginInit();
            this.kssMain.SuspendLayout();
            this.tscMain.BottomToolStripPanel.SuspendLayout();
            this.tscMain.ContentPanel.SuspendLayout();
            this.tscMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // kbMain
            // 
            this.kbMain.AllowButtonSpecToolTipPriority = true;
            this.kbMain.AllowButtonSpecToolTips = true;
            this.kbMain.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaCalc,
            this.chbChangeFavourites});
            this.kbMain.Name = "kbMain";
            this.kbMain.PaletteMode = Krypton.Toolkit.PaletteMode.Office2010Black;
            this.kbMain.QATUserChange = false;
            // 
            // kbMain.RibbonFileAppButton
            // 
            this.kbMain.RibbonFileAppButton.AppButtonImage = ((System.Drawing.Image)(resources.GetObject("kbMain.RibbonFileAppButton.AppButtonImage")));
            this.kbMain.RibbonFileAppButton.AppButtonMenuItems.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.tsmiChangeDatabase,
            this.tsmiService,
            this.kryptonContextMenuSeparator1,
            this.tsmiEditChangeUser,
            this.kryptonContextMenuSeparator2,
            this.tsmiHelp,
            this.tsmiExit});
            this.kbMain.RibbonFileAppButton.AppButtonShowRecentDocs = false;
            this.kbMain.RibbonFileAppButton.AppButtonSpecs.AddRange(new Krypton.Ribbon.ButtonSpecAppMenu[] {
            this.tsmiHelpAbout,
            this.tsmiServiceOptions});
            this.kbMain.RibbonFileAppButton.AppButtonToolTipStyle = Krypton.Toolkit.LabelStyle.BoldControl;
            this.kbMain.RibbonFileAppButton.FormCloseBoxVisible = true;
            this.kbMain.RibbonFileAppButton.IgnoreDoubleClickClose = true;
            this.kbMain.RibbonFileAppTab.FileAppTabText = "TeltaRex";
            this.kbMain.RibbonShortcuts.ToggleKeyboardAccess1 = System.Windows.Forms.Keys.None;
            this.kbMain.RibbonTabs.AddRange(new Krypton.Ribbon.KryptonRibbonTab[] {
            this.tsmiFavourites,
            this.tsmiCommon,
            this.tsmiOperations,
            this.tsmiEdit,
            this.tsmiModules,
            this.tsmiReports,
            this.tsmiPlugins});
            this.kbMain.SelectedTab = this.tsmiModules;
            this.kbMain.Size = new System.Drawing.Size(875, 115);
            this.kbMain.StateCommon.RibbonFileAppTab.RibbonFileAppTabBottomColor = System.Drawing.Color.Goldenrod;
            this.kbMain.StateCommon.RibbonFileAppTab.RibbonFileAppTabTopColor = System.Drawing.Color.DarkOrange;
            this.kbMain.TabIndex = 0;
            this.kbMain.SelectedTabChanged += new System.EventHandler(this.kbMain_SelectedTabChanged);
            // 
            // bsaCalc
            // 
            this.bsaCalc.Image = ((System.Drawing.Image)(resources.GetObject("bsaCalc.Image")));
            this.bsaCalc.ToolTipBody = "Открывает встроенный калькулятор Windows.\r\nЕсли такой не найден будет предложена " +
    "ссылка для скачивания.";
            this.bsaCalc.ToolTipImage = ((System.Drawing.Image)(resources.GetObject("bsaCalc.ToolTipImage")));
            this.bsaCalc.ToolTipStyle = Krypton.Toolkit.LabelStyle.BoldControl;
            this.bsaCalc.ToolTipTitle = "Открыть калькулятор";
            this.bsaCalc.UniqueName = "a011143a8dfb40c881389dd7c621f6c8";
            this.bsaCalc.Click += new System.EventHandler(this.bsaCalc_Click);
            // 
            // chbChangeFavourites
            // 
            this.chbChangeFavourites.Checked = Krypton.Toolkit.ButtonCheckState.Checked;
            this.chbChangeFavourites.Image = global::LormeVan.Properties.Resources.Edit16;
            this.chbChangeFavourites.ToolTipBody = "При включенном режиме позволяет добавлять \r\nили удалять кнопки на вкладку \"Избран" +
    "ное\".";
            this.chbChangeFavourites.ToolTipImage = ((System.Drawing.Image)(resources.GetObject("chbChangeFavourites.ToolTipImage")));
            this.chbChangeFavourites.ToolTipStyle = Krypton.Toolkit.LabelStyle.BoldControl;
            this.chbChangeFavourites.ToolTipTitle = "Режим настройки избранного";
            this.chbChangeFavourites.UniqueName = "a793512160a64e9ca2a3c358e94ef541";
            this.chbChangeFavourites.Click += new System.EventHandler(this.chbChangeFavourites_Click);
            // 
            // tsmiChangeDatabase
            // 
            this.tsmiChangeDatabase.Image = global::LormeVan.Properties.Resources.DatabaseOpen32;
            this.tsmiChangeDatabase.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.tsmiChangeDatabase.Tag = "tsmiChangeDatabase";
            this.tsmiChangeDatabase.Text = "Сменить базу";
            // 
            // tsmiService
            // 
            this.tsmiService.Image = ((System.Drawing.Image)(resources.GetObject("tsmiService.Image")));
            this.tsmiService.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems2});
            this.tsmiService.Tag = "tsmiService";
            this.tsmiService.Text = "Сервис";
            // 
            // kryptonContextMenuItems2
            // 
            this.kryptonContextMenuItems2.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuSeparator3,
            this.kryptonContextMenuItem1,
            this.kryptonContextMenuItem10,
            this.kryptonContextMenuSeparator5,
            this.kryptonContextMenuItem12,
            this.kryptonContextMenuSeparator6,
            this.kryptonContextMenuItem13,
            this.kryptonContextMenuItem2,
            this.kryptonContextMenuSeparator4,
            this.kryptonContextMenuItem11});
            // 
            // kryptonContextMenuItem1
            // 
            this.kryptonContextMenuItem1.Image = global::LormeVan.Properties.Resources.POSTerminal32;
            this.kryptonContextMenuItem1.Tag = "tsmiDevices";
            this.kryptonContextMenuItem1.Text = "Оборудование";
            // 
            // kryptonContextMenuItem10
            // 
            this.kryptonContextMenuItem10.Image = ((System.Drawing.Image)(resources.GetObject("kryptonContextMenuItem10.Image")));
            this.kryptonContextMenuItem10.Tag = "tsmiPrintManager";
            this.kryptonContextMenuItem10.Text = "Диспетчер печати";
            // 
            // kryptonContextMenuItem12
            // 
            this.kryptonContextMenuItem12.Image = global::LormeVan.Properties.Resources.HotKeys24;
            this.kryptonContextMenuItem12.Tag = "tsmiHotKeys";
            this.kryptonContextMenuItem12.Text = "Горячие клавиши";
            // 
            // kryptonContextMenuItem13
            // 
            this.kryptonContextMenuItem13.Image = ((System.Drawing.Image)(resources.GetObject("kryptonContextMenuItem13.Image")));
            this.kryptonContextMenuItem13.Tag = "tsmiManagerServices";
            this.kryptonContextMenuItem13.Text = "Менеджер сервисов";
            // 
            // kryptonContextMenuItem2
            // 
            this.kryptonContextMenuItem2.Image = global::LormeVan.Properties.Resources.Remove32;
            this.kryptonContextMenuItem2.Tag = "tsmiClosePeriod";
            this.kryptonContextMenuItem2.Text = "Закрытие периода";
            // 
            // kryptonContextMenuItem11
            // 
            this.kryptonContextMenuItem11.Image = ((System.Drawing.Image)(resources.GetObject("kryptonContextMenuItem11.Image")));
            this.kryptonContextMenuItem11.Tag = "tsmiManagerDatabase";
            this.kryptonContextMenuItem11.Text = "Мастер настройки базы данных";
            // 
            // tsmiEditChangeUser
            // 
            this.tsmiEditChangeUser.Image = global::LormeVan.Properties.Resources.Login;
            this.tsmiEditChangeUser.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.tsmiEditChangeUser.Tag = "tsmiEditChangeUser";
            this.tsmiEditChangeUser.Text = "Сменить пользователя";
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.Image = global::LormeVan.Properties.Resources.Help32;
            this.tsmiHelp.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems3});
            this.tsmiHelp.Tag = "tsmiHelp";
            this.tsmiHelp.Text = "Справка";
            // 
            // kryptonContextMenuItems3
            // 
            this.kryptonContextMenuItems3.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItem6,
            this.kryptonContextMenuItem3,
            this.kryptonContextMenuHeading1,
            this.kryptonContextMenuItem7,
            this.kryptonContextMenuItem8,
            this.kryptonContextMenuHeading2,
            this.kryptonContextMenuItem5,
            this.kryptonContextMenuItem4,
            this.kryptonContextMenuItem14});
            // 
            // kryptonContextMenuItem6
            // 
            this.kryptonContextMenuItem6.Image = global::LormeVan.Properties.Resources.Certificate32;
            this.kryptonContextMenuItem6.Tag = "tsmiLicense";
            this.kryptonContextMenuItem6.Text = "Лицензирование";
            // 
            // kryptonContextMenuItem3
            // 
            this.kryptonContextMenuItem3.Image = global::LormeVan.Properties.Resources.EventLog32;
            this.kryptonContextMenuItem3.Tag = "tsmiLogFolder";
            this.kryptonContextMenuItem3.Text = "Журнал событий";
            // 
            // kryptonContextMenuHeading1
            // 
            this.kryptonContextMenuHeading1.Text = "Обновления";
            // 
            // kryptonContextMenuItem7
            // 
            this.kryptonContextMenuItem7.Image = global::LormeVan.Properties.Resources.UpdateFix32;
            this.kryptonContextMenuItem7.Tag = "tsmiAutoUpdateFIX";
            this.kryptonContextMenuItem7.Text = "[FIX] проверить обновление";
            // 
            // kryptonContextMenuItem8
            // 
            this.kryptonContextMenuItem8.Image = global::LormeVan.Properties.Resources.UpdateNew32;
            this.kryptonContextMenuItem8.Tag = "tsmiAutoUpdate";
            this.kryptonContextMenuItem8.Text = "[NEW] проверить обновление";
            // 
            // kryptonContextMenuHeading2
            // 
            this.kryptonContextMenuHeading2.Text = "Помощь";
            // 
            // kryptonContextMenuItem5
            // 
            this.kryptonContextMenuItem5.Image = global::LormeVan.Properties.Resources.HelpMe32;
            this.kryptonContextMenuItem5.Tag = "tsmiHelpMe";
            this.kryptonContextMenuItem5.Text = "Дистанционная помощь";
            // 
            // kryptonContextMenuItem4
            // 
            this.kryptonContextMenuItem4.Image = global::LormeVan.Properties.Resources.VideoTutorials32;
            this.kryptonContextMenuItem4.Tag = "tsmiVideoTutorials";
            this.kryptonContextMenuItem4.Text = "Видеоуроки";
            // 
            // kryptonContextMenuItem14
            // 
            this.kryptonContextMenuItem14.Image = ((System.Drawing.Image)(resources.GetObject("kryptonContextMenuItem14.Image")));
            this.kryptonContextMenuItem14.Tag = "tsmiSendHelpMessage";
            this.kryptonContextMenuItem14.Text = "Сообщение в техподдержку";
            // 
            // tsmiExit
            // 
            this.tsmiExit.Image = global::LormeVan.Properties.Resources.Exit;
            this.tsmiExit.Tag = "tsmiExit";
            this.tsmiExit.Text = "Выход";
            // 
            // tsmiHelpAbout
            // 
            this.tsmiHelpAbout.Image = global::LormeVan.Properties.Resources.About32;
            this.tsmiHelpAbout.Style = Krypton.Toolkit.PaletteButtonStyle.StackH;
            this.tsmiHelpAbout.Tag = "tsmiHelpAbout";
            this.tsmiHelpAbout.Text = "О программе";
            this.tsmiHelpAbout.UniqueName = "28fdd3eeb3104040a77dda2eeb6dc929";
            // 
            // tsmiServiceOptions
            // 
            this.tsmiServiceOptions.Image = global::LormeVan.Properties.Resources.btnOptions;
            this.tsmiServiceOptions.Style = Krypton.Toolkit.PaletteButtonStyle.StackH;
            this.tsmiServiceOptions.Tag = "tsmiServiceOptions";
            this.tsmiServiceOptions.Text = "Настройки";
            this.tsmiServiceOptions.UniqueName = "243dc6a4eda9488fb4ce1f6555d3ec84";
            // 
            // tsmiFavourites
            // 
            this.tsmiFavourites.Groups.AddRange(new Krypton.Ribbon.KryptonRibbonGroup[] {
            this.krgFavourites});
            this.tsmiFavourites.KeyTip = "F";
            this.tsmiFavourites.Tag = "tsmiFavourites";
            this.tsmiFavourites.Text = "Избранное";
            // 
            // krgFavourites
            // 
            this.krgFavourites.DialogBoxLauncher = false;
            this.krgFavourites.TextLine1 = " ";
            // 
            // tsmiCommon
            // 
            this.tsmiCommon.Groups.AddRange(new Krypton.Ribbon.KryptonRibbonGroup[] {
            this.kryptonRibbonGroup2,
            this.kryptonRibbonGroup3,
            this.kryptonRibbonGroup5});
            this.tsmiCommon.Tag = "tsmiCommon";
            this.tsmiCommon.Text = "Общие";
            // 
            // kryptonRibbonGroup2
            // 
            this.kryptonRibbonGroup2.DialogBoxLauncher = false;
            this.kryptonRibbonGroup2.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple12,
            this.kryptonRibbonGroupTriple23});
            this.kryptonRibbonGroup2.TextLine1 = " ";
            // 
            // kryptonRibbonGroupTriple12
            // 
            this.kryptonRibbonGroupTriple12.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiDocuments,
            this.tsmiBooks,
            this.tsmiJournalClients});
            // 
            // tsmiDocuments
            // 
            this.tsmiDocuments.ImageLarge = global::LormeVan.Properties.Resources.Documents;
            this.tsmiDocuments.ImageSmall = global::LormeVan.Properties.Resources.Documents;
            this.tsmiDocuments.KeyTip = "М";
            this.tsmiDocuments.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.tsmiDocuments.Tag = "tsmiDocuments";
            this.tsmiDocuments.TextLine1 = "Менеджер";
            this.tsmiDocuments.TextLine2 = "документов";
            this.tsmiDocuments.ToolTipValues.Description = "Список с документами с возможностью фильтрации и печати документов.\r\n[Ctrl + M]";
            this.tsmiDocuments.ToolTipValues.Heading = "Менеджер документов";
            this.tsmiDocuments.ToolTipValues.Image = ((System.Drawing.Image)(resources.GetObject("tsmiDocuments.ToolTipValues.Image")));
            this.tsmiDocuments.Click += new System.EventHandler(this.tsmiDocuments_Click);
            // 
            // tsmiBooks
            // 
            this.tsmiBooks.ImageLarge = global::LormeVan.Properties.Resources.KUDiR32;
            this.tsmiBooks.ImageSmall = global::LormeVan.Properties.Resources.KUDiR32;
            this.tsmiBooks.KeyTip = "К";
            this.tsmiBooks.Tag = "tsmiBooks";
            this.tsmiBooks.TextLine1 = "КУДиР";
            this.tsmiBooks.ToolTipValues.Description = "Книга учета доходов и расходов.\r\n[Ctrl + Q]";
            this.tsmiBooks.ToolTipValues.Heading = "КУДиР";
            this.tsmiBooks.ToolTipValues.Image = ((System.Drawing.Image)(resources.GetObject("tsmiBooks.ToolTipValues.Image")));
            this.tsmiBooks.Click += new System.EventHandler(this.tsmiBooks_Click);
            // 
            // tsmiJournalClients
            // 
            this.tsmiJournalClients.ImageLarge = global::LormeVan.Properties.Resources.Scheduler32;
            this.tsmiJournalClients.ImageSmall = global::LormeVan.Properties.Resources.Scheduler32;
            this.tsmiJournalClients.Tag = "tsmiJournalClients";
            this.tsmiJournalClients.TextLine1 = "Планировщик";
            this.tsmiJournalClients.Click += new System.EventHandler(this.tsmiJournalClients_Click);
            // 
            // kryptonRibbonGroupTriple23
            // 
            this.kryptonRibbonGroupTriple23.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiDeviceManager});
            // 
            // tsmiDeviceManager
            // 
            this.tsmiDeviceManager.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiDeviceManager.ImageLarge")));
            this.tsmiDeviceManager.KeyTip = "D";
            this.tsmiDeviceManager.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.tsmiDeviceManager.Tag = "tsmiDeviceManager";
            this.tsmiDeviceManager.TextLine1 = "Панель";
            this.tsmiDeviceManager.TextLine2 = "управления";
            this.tsmiDeviceManager.ToolTipValues.Description = "Касса: снятие X\\Z отчётов, внесение и выплата.\r\nPOS: сверка итогов, краткий и полны" +
    "й отчёт.\r\n[Ctrl + D]";
            this.tsmiDeviceManager.ToolTipValues.Heading = "Панель управления";
            this.tsmiDeviceManager.ToolTipValues.Image = ((System.Drawing.Image)(resources.GetObject("tsmiDeviceManager.ToolTipValues.Image")));
            this.tsmiDeviceManager.Click += new System.EventHandler(this.tsmiDeviceManager_Click);
            // 
            // kryptonRibbonGroup3
            // 
            this.kryptonRibbonGroup3.DialogBoxLauncher = false;
            this.kryptonRibbonGroup3.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple13,
            this.kryptonRibbonGroupTriple16,
            this.kryptonRibbonGroupTriple17});
            this.kryptonRibbonGroup3.TextLine1 = " ";
            // 
            // kryptonRibbonGroupTriple13
            // 
            this.kryptonRibbonGroupTriple13.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiBonuses,
            this.tsmiPricesRules,
            this.tsmiMenuFront});
            // 
            // tsmiBonuses
            // 
            this.tsmiBonuses.ImageLarge = global::LormeVan.Properties.Resources.Bonuses48;
            this.tsmiBonuses.ImageSmall = global::LormeVan.Properties.Resources.Bonuses48;
            this.tsmiBonuses.Tag = "tsmiBonuses";
            this.tsmiBonuses.TextLine1 = "Бонусы";
            this.tsmiBonuses.Click += new System.EventHandler(this.tsmiBonuses_Click);
            // 
            // tsmiPricesRules
            // 
            this.tsmiPricesRules.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiPricesRules.ImageLarge")));
            this.tsmiPricesRules.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiPricesRules.ImageSmall")));
            this.tsmiPricesRules.KeyTip = "R";
            this.tsmiPricesRules.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.tsmiPricesRules.Tag = "tsmiPricesRules";
            this.tsmiPricesRules.TextLine1 = "Система";
            this.tsmiPricesRules.TextLine2 = "лояльности";
            this.tsmiPricesRules.Click += new System.EventHandler(this.tsmiPricesRules_Click);
            // 
            // tsmiMenuFront
            // 
            this.tsmiMenuFront.ImageLarge = global::LormeVan.Properties.Resources.OrderNote32;
            this.tsmiMenuFront.ImageSmall = global::LormeVan.Properties.Resources.OrderNote32;
            this.tsmiMenuFront.Tag = "tsmiMenuFront";
            this.tsmiMenuFront.TextLine1 = "Своё";
            this.tsmiMenuFront.TextLine2 = "меню";
            this.tsmiMenuFront.Click += new System.EventHandler(this.tsmiMenuFront_Click);
            // 
            // kryptonRibbonGroupTriple16
            // 
            this.kryptonRibbonGroupTriple16.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiDashboard,
            this.tsmiMaket,
            this.krgbCookMonitor});
            // 
            // tsmiDashboard
            // 
            this.tsmiDashboard.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiDashboard.ImageLarge")));
            this.tsmiDashboard.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiDashboard.ImageSmall")));
            this.tsmiDashboard.Tag = "tsmiDashboard";
            this.tsmiDashboard.TextLine1 = "Обзор";
            this.tsmiDashboard.Click += new System.EventHandler(this.tsmiDashboard_Click);
            // 
            // tsmiMaket
            // 
            this.tsmiMaket.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiMaket.ImageLarge")));
            this.tsmiMaket.Tag = "tsmiMaket";
            this.tsmiMaket.TextLine1 = "Схема";
            this.tsmiMaket.TextLine2 = "зала";
            this.tsmiMaket.Click += new System.EventHandler(this.tsmiMaket_Click);
            // 
            // krgbCookMonitor
            // 
            this.krgbCookMonitor.ImageLarge = global::LormeVan.Properties.Resources.OrderReady32;
            this.krgbCookMonitor.ImageSmall = global::LormeVan.Properties.Resources.OrderReady32;
            this.krgbCookMonitor.Tag = "tsmiCookMonitor";
            this.krgbCookMonitor.TextLine1 = "Монитор";
            this.krgbCookMonitor.TextLine2 = "повара";
            this.krgbCookMonitor.Click += new System.EventHandler(this.kryptonRibbonGroupButton1_Click);
            // 
            // kryptonRibbonGroupTriple17
            // 
            this.kryptonRibbonGroupTriple17.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiNotifications,
            this.tsmiAdvertisingManager});
            // 
            // tsmiNotifications
            // 
            this.tsmiNotifications.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiNotifications.ImageLarge")));
            this.tsmiNotifications.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiNotifications.ImageSmall")));
            this.tsmiNotifications.Tag = "tsmiNotifications";
            this.tsmiNotifications.TextLine1 = "Центр";
            this.tsmiNotifications.TextLine2 = "уведомлений";
            this.tsmiNotifications.Click += new System.EventHandler(this.tsmiNotifications_Click);
            // 
            // tsmiAdvertisingManager
            // 
            this.tsmiAdvertisingManager.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiAdvertisingManager.ImageLarge")));
            this.tsmiAdvertisingManager.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiAdvertisingManager.ImageSmall")));
            this.tsmiAdvertisingManager.Tag = "tsmiAdvertisingManager";
            this.tsmiAdvertisingManager.TextLine1 = "Реклама на";
            this.tsmiAdvertisingManager.TextLine2 = "кассе";
            this.tsmiAdvertisingManager.Click += new System.EventHandler(this.tsmiAdvertisingManager_Click);
            // 
            // krgMaxBenefit
            // 
            this.krgMaxBenefit.DialogBoxLauncher = false;
            this.krgMaxBenefit.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple25});
            this.krgMaxBenefit.TextLine1 = "MAX";
            // 
            // kryptonRibbonGroupTriple25
            // 
            this.kryptonRibbonGroupTriple25.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiMaxBenefit});
            // 
            // tsmiMaxBenefit
            // 
            this.tsmiMaxBenefit.ImageLarge = global::LormeVan.Resources.GlobalResources.MAX32;
            this.tsmiMaxBenefit.ImageSmall = global::LormeVan.Resources.GlobalResources.MAX32;
            this.tsmiMaxBenefit.Tag = "tsmiMaxBenefit";
            this.tsmiMaxBenefit.TextLine1 = "Льгота";
            this.tsmiMaxBenefit.TextLine2 = "MAX";
            this.tsmiMaxBenefit.Click += new System.EventHandler(this.tsmiMaxBenefit_Click);
            // 
            // tsmiOperations
            // 
            this.tsmiOperations.Groups.AddRange(new Krypton.Ribbon.KryptonRibbonGroup[] {
            this.krgSupplier,
            this.krgClient,
            this.krgOpProduction,
            this.krgOperationOther});
            this.tsmiOperations.Tag = "tsmiOperations";
            this.tsmiOperations.Text = "Операции";
            // 
            // krgSupplier
            // 
            this.krgSupplier.DialogBoxLauncher = false;
            this.krgSupplier.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple4,
            this.kryptonRibbonGroupTriple15});
            this.krgSupplier.TextLine1 = "Работа с поставщиком";
            // 
            // kryptonRibbonGroupTriple4
            // 
            this.kryptonRibbonGroupTriple4.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiPurchase,
            this.tsmiRefundSupplier,
            this.tsmiRequestSupplier});
            // 
            // tsmiPurchase
            // 
            this.tsmiPurchase.ImageLarge = global::LormeVan.Properties.Resources.Purchase;
            this.tsmiPurchase.ImageSmall = global::LormeVan.Properties.Resources.Purchase;
            this.tsmiPurchase.KeyTip = "Р";
            this.tsmiPurchase.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.tsmiPurchase.Tag = "tsmiPurchase";
            this.tsmiPurchase.TextLine1 = "Приход";
            this.tsmiPurchase.ToolTipValues.Description = "Операция приход для оформления поступления товара.\r\n[F3]";
            this.tsmiPurchase.ToolTipValues.Heading = "Приход";
            this.tsmiPurchase.ToolTipValues.Image = global::LormeVan.Properties.Resources.Purchase;
            this.tsmiPurchase.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // tsmiRefundSupplier
            // 
            this.tsmiRefundSupplier.ImageLarge = global::LormeVan.Properties.Resources.RefundSupplier;
            this.tsmiRefundSupplier.Tag = "tsmiRefundSupplier";
            this.tsmiRefundSupplier.TextLine1 = "Возврат";
            this.tsmiRefundSupplier.TextLine2 = "поставщику";
            this.tsmiRefundSupplier.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // tsmiRequestSupplier
            // 
            this.tsmiRequestSupplier.ImageLarge = global::LormeVan.Properties.Resources.RequestSupplier32;
            this.tsmiRequestSupplier.ImageSmall = global::LormeVan.Properties.Resources.RequestSupplier32;
            this.tsmiRequestSupplier.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.tsmiRequestSupplier.Tag = "tsmiRequestSupplier";
            this.tsmiRequestSupplier.TextLine1 = "Заказ";
            this.tsmiRequestSupplier.TextLine2 = "поставщику";
            this.tsmiRequestSupplier.ToolTipValues.Description = "Операция заказ поставщику позволяет заранее сформировать список товаров для заказ" +
    " поставщику. \r\nОперация не влияет на количество товара на объекте.\r\n[F4]";
            this.tsmiRequestSupplier.ToolTipValues.Heading = "Заказ поставщику";
            this.tsmiRequestSupplier.ToolTipValues.Image = global::LormeVan.Properties.Resources.RequestSupplier32;
            this.tsmiRequestSupplier.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // kryptonRibbonGroupTriple15
            // 
            this.kryptonRibbonGroupTriple15.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiAutoRequest});
            // 
            // tsmiAutoRequest
            // 
            this.tsmiAutoRequest.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiAutoRequest.ImageLarge")));
            this.tsmiAutoRequest.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiAutoRequest.ImageSmall")));
            this.tsmiAutoRequest.Tag = "tsmiAutoRequest";
            this.tsmiAutoRequest.TextLine1 = "Автозаказ";
            this.tsmiAutoRequest.Click += new System.EventHandler(this.tsmiAutoRequest_Click);
            // 
            // krgClient
            // 
            this.krgClient.DialogBoxLauncher = false;
            this.krgClient.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.krgtOpMain2,
            this.kryptonRibbonGroupTriple22});
            this.krgClient.TextLine1 = "Работа с клиентом";
            // 
            // krgtOpMain2
            // 
            this.krgtOpMain2.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiSale,
            this.tsmiRefundClient,
            this.tsmiOrderClient});
            // 
            // tsmiSale
            // 
            this.tsmiSale.ImageLarge = global::LormeVan.Properties.Resources.Sale;
            this.tsmiSale.ImageSmall = global::LormeVan.Properties.Resources.Sale;
            this.tsmiSale.KeyTip = "П";
            this.tsmiSale.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.tsmiSale.Tag = "tsmiSale";
            this.tsmiSale.TextLine1 = "Продажа";
            this.tsmiSale.ToolTipValues.Description = "Операция продажа.\r\n[F2]";
            this.tsmiSale.ToolTipValues.Heading = "Продажа";
            this.tsmiSale.ToolTipValues.Image = global::LormeVan.Properties.Resources.Sale;
            this.tsmiSale.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // tsmiRefundClient
            // 
            this.tsmiRefundClient.ImageLarge = global::LormeVan.Properties.Resources.RefundClient;
            this.tsmiRefundClient.ImageSmall = global::LormeVan.Properties.Resources.RefundClient;
            this.tsmiRefundClient.Tag = "tsmiRefundClient";
            this.tsmiRefundClient.TextLine1 = "Возврат";
            this.tsmiRefundClient.TextLine2 = "от клиента";
            this.tsmiRefundClient.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // tsmiOrderClient
            // 
            this.tsmiOrderClient.ImageLarge = global::LormeVan.Properties.Resources.OrderClient;
            this.tsmiOrderClient.ImageSmall = global::LormeVan.Properties.Resources.OrderClient;
            this.tsmiOrderClient.Tag = "tsmiOrderClient";
            this.tsmiOrderClient.TextLine1 = "Заказ";
            this.tsmiOrderClient.TextLine2 = "клиента";
            this.tsmiOrderClient.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // kryptonRibbonGroupTriple22
            // 
            this.kryptonRibbonGroupTriple22.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiBanquet});
            // 
            // tsmiBanquet
            // 
            this.tsmiBanquet.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiBanquet.ImageLarge")));
            this.tsmiBanquet.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiBanquet.ImageSmall")));
            this.tsmiBanquet.Tag = "tsmiBanquet";
            this.tsmiBanquet.TextLine1 = "Банкет";
            this.tsmiBanquet.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // krgOpProduction
            // 
            this.krgOpProduction.DialogBoxLauncher = false;
            this.krgOpProduction.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.krgtOpProduction1});
            this.krgOpProduction.TextLine1 = "Производство";
            // 
            // krgtOpProduction1
            // 
            this.krgtOpProduction1.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiProduction,
            this.tsmiCutting,
            this.tsmiGlobalProduction});
            // 
            // tsmiProduction
            // 
            this.tsmiProduction.ImageLarge = global::LormeVan.Properties.Resources.Production32;
            this.tsmiProduction.ImageSmall = global::LormeVan.Properties.Resources.Production32;
            this.tsmiProduction.Tag = "tsmiProduction";
            this.tsmiProduction.TextLine1 = "Производство";
            this.tsmiProduction.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // tsmiCutting
            // 
            this.tsmiCutting.ImageLarge = global::LormeVan.Properties.Resources.Cutting32;
            this.tsmiCutting.ImageSmall = global::LormeVan.Properties.Resources.Cutting32;
            this.tsmiCutting.Tag = "tsmiCutting";
            this.tsmiCutting.TextLine1 = "Сборка и";
            this.tsmiCutting.TextLine2 = "разборка";
            this.tsmiCutting.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // tsmiGlobalProduction
            // 
            this.tsmiGlobalProduction.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiGlobalProduction.ImageLarge")));
            this.tsmiGlobalProduction.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiGlobalProduction.ImageSmall")));
            this.tsmiGlobalProduction.Tag = "tsmiGlobalProduction";
            this.tsmiGlobalProduction.TextLine1 = "Массовое";
            this.tsmiGlobalProduction.TextLine2 = "производство";
            this.tsmiGlobalProduction.Click += new System.EventHandler(this.tsmiGlobalProduction_Click);
            // 
            // krgOperationOther
            // 
            this.krgOperationOther.DialogBoxLauncher = false;
            this.krgOperationOther.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple6,
            this.kryptonRibbonGroupSeparator2,
            this.kryptonRibbonGroupTriple8});
            this.krgOperationOther.TextLine1 = "Другие";
            // 
            // kryptonRibbonGroupTriple6
            // 
            this.kryptonRibbonGroupTriple6.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiInventory,
            this.tsmiTransfer,
            this.tsmiInvoice});
            // 
            // tsmiInventory
            // 
            this.tsmiInventory.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiInventory.ImageLarge")));
            this.tsmiInventory.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiInventory.ImageSmall")));
            this.tsmiInventory.KeyTip = "И";
            this.tsmiInventory.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.tsmiInventory.Tag = "tsmiInventory";
            this.tsmiInventory.TextLine1 = "Переучёт";
            this.tsmiInventory.ToolTipValues.Description = "Операция переучёт для сравнения и пересчёта количества товаров в базе с реальными" +
    " количествами на объекте.\r\n[Ctrl + I]";
            this.tsmiInventory.ToolTipValues.Heading = "Переучёт";
            this.tsmiInventory.ToolTipValues.Image = ((System.Drawing.Image)(resources.GetObject("tsmiInventory.ToolTipValues.Image")));
            this.tsmiInventory.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // tsmiTransfer
            // 
            this.tsmiTransfer.ImageLarge = global::LormeVan.Properties.Resources.Transfer;
            this.tsmiTransfer.ImageSmall = global::LormeVan.Properties.Resources.Transfer;
            this.tsmiTransfer.KeyTip = "Т";
            this.tsmiTransfer.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.tsmiTransfer.Tag = "tsmiTransfer";
            this.tsmiTransfer.TextLine1 = "Перемещение";
            this.tsmiTransfer.ToolTipValues.Description = "Операция перемещение служит для передачи товаров с одного объекта на другой.\r\n[F5" +
    "]";
            this.tsmiTransfer.ToolTipValues.Heading = "Перемещение";
            this.tsmiTransfer.ToolTipValues.Image = global::LormeVan.Properties.Resources.Transfer;
            this.tsmiTransfer.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // tsmiInvoice
            // 
            this.tsmiInvoice.ImageLarge = global::LormeVan.Properties.Resources.Invoice32;
            this.tsmiInvoice.ImageSmall = global::LormeVan.Properties.Resources.Invoice32;
            this.tsmiInvoice.Tag = "tsmiInvoice";
            this.tsmiInvoice.TextLine1 = "Счёт на";
            this.tsmiInvoice.TextLine2 = "оплату";
            this.tsmiInvoice.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // kryptonRibbonGroupTriple8
            // 
            this.kryptonRibbonGroupTriple8.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiWriteOff,
            this.tsmiWaste,
            this.tsmiPriceChange});
            // 
            // tsmiWriteOff
            // 
            this.tsmiWriteOff.ImageLarge = global::LormeVan.Properties.Resources.WriteOff32_2;
            this.tsmiWriteOff.ImageSmall = global::LormeVan.Properties.Resources.WriteOff32_2;
            this.tsmiWriteOff.Tag = "tsmiWriteOff";
            this.tsmiWriteOff.TextLine1 = "Списание";
            this.tsmiWriteOff.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // tsmiWaste
            // 
            this.tsmiWaste.ImageLarge = global::LormeVan.Properties.Resources.Waste32;
            this.tsmiWaste.ImageSmall = global::LormeVan.Properties.Resources.Waste32;
            this.tsmiWaste.Tag = "tsmiWaste";
            this.tsmiWaste.TextLine1 = "Брак";
            this.tsmiWaste.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // tsmiPriceChange
            // 
            this.tsmiPriceChange.ImageLarge = global::LormeVan.Properties.Resources.PriceChange32_2;
            this.tsmiPriceChange.ImageSmall = global::LormeVan.Properties.Resources.PriceChange32_2;
            this.tsmiPriceChange.Tag = "tsmiPriceChange";
            this.tsmiPriceChange.TextLine1 = "Переоценка";
            this.tsmiPriceChange.Click += new System.EventHandler(this.tsmiOperation_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Groups.AddRange(new Krypton.Ribbon.KryptonRibbonGroup[] {
            this.krgEditDictionaryMain,
            this.krgDictionaryASC,
            this.kryptonRibbonGroup1});
            this.tsmiEdit.Tag = "tsmiEdit";
            this.tsmiEdit.Text = "Справочники";
            // 
            // krgEditDictionaryMain
            // 
            this.krgEditDictionaryMain.DialogBoxLauncher = false;
            this.krgEditDictionaryMain.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple9,
            this.kryptonRibbonGroupSeparator3,
            this.kryptonRibbonGroupTriple10});
            this.krgEditDictionaryMain.TextLine1 = "Основные";
            // 
            // kryptonRibbonGroupTriple9
            // 
            this.kryptonRibbonGroupTriple9.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiGoods,
            this.tsmiPartners,
            this.tsmiUsers});
            // 
            // tsmiGoods
            // 
            this.tsmiGoods.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiGoods.ImageLarge")));
            this.tsmiGoods.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiGoods.ImageSmall")));
            this.tsmiGoods.KeyTip = "Т";
            this.tsmiGoods.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.tsmiGoods.Tag = "tsmiGoods";
            this.tsmiGoods.TextLine1 = "Товары";
            this.tsmiGoods.ToolTipValues.Description = "Справочник товаров, услуг, рецептов, наборов.\r\n[F6]";
            this.tsmiGoods.ToolTipValues.Heading = "Товары";
            this.tsmiGoods.ToolTipValues.Image = ((System.Drawing.Image)(resources.GetObject("tsmiGoods.ToolTipValues.Image")));
            this.tsmiGoods.Click += new System.EventHandler(this.tsmiDictionary_Click);
            // 
            // tsmiPartners
            // 
            this.tsmiPartners.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiPartners.ImageLarge")));
            this.tsmiPartners.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiPartners.ImageSmall")));
            this.tsmiPartners.KeyTip = "П";
            this.tsmiPartners.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.tsmiPartners.Tag = "tsmiPartners";
            this.tsmiPartners.TextLine1 = "Партнёры";
            this.tsmiPartners.ToolTipValues.Description = "Справочник партнёров (поставщиков, клиентов, производителей) [F7]";
            this.tsmiPartners.ToolTipValues.Heading = "Партнёры";
            this.tsmiPartners.ToolTipValues.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPartners.ToolTipValues.Image")));
            this.tsmiPartners.Click += new System.EventHandler(this.tsmiDictionary_Click);
            // 
            // tsmiUsers
            // 
            this.tsmiUsers.ImageLarge = global::LormeVan.Properties.Resources.Users;
            this.tsmiUsers.ImageSmall = global::LormeVan.Properties.Resources.Users;
            this.tsmiUsers.Tag = "tsmiUsers";
            this.tsmiUsers.TextLine1 = "Пользователи";
            this.tsmiUsers.Click += new System.EventHandler(this.tsmiDictionary_Click);
            // 
            // kryptonRibbonGroupTriple10
            // 
            this.kryptonRibbonGroupTriple10.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiObjects,
            this.tsmiOrganizations,
            this.tsmiTables});
            // 
            // tsmiObjects
            // 
            this.tsmiObjects.ImageLarge = global::LormeVan.Properties.Resources.Objects;
            this.tsmiObjects.ImageSmall = global::LormeVan.Properties.Resources.Objects;
            this.tsmiObjects.Tag = "tsmiObjects";
            this.tsmiObjects.TextLine1 = "Объекты";
            this.tsmiObjects.Click += new System.EventHandler(this.tsmiDictionary_Click);
            // 
            // tsmiOrganizations
            // 
            this.tsmiOrganizations.ImageLarge = global::LormeVan.Properties.Resources.Organizations;
            this.tsmiOrganizations.ImageSmall = global::LormeVan.Properties.Resources.Organizations;
            this.tsmiOrganizations.Tag = "tsmiOrganizations";
            this.tsmiOrganizations.TextLine1 = "Организации";
            this.tsmiOrganizations.Click += new System.EventHandler(this.tsmiDictionary_Click);
            // 
            // tsmiTables
            // 
            this.tsmiTables.ImageLarge = global::LormeVan.Properties.Resources.Table32;
            this.tsmiTables.ImageSmall = global::LormeVan.Properties.Resources.Table32;
            this.tsmiTables.Tag = "tsmiTables";
            this.tsmiTables.TextLine1 = "Столы";
            this.tsmiTables.Click += new System.EventHandler(this.tsmiDictionary_Click);
            // 
            // krgDictionaryASC
            // 
            this.krgDictionaryASC.DialogBoxLauncher = false;
            this.krgDictionaryASC.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple19});
            this.krgDictionaryASC.TextLine1 = "ЦТО (Beta)";
            // 
            // kryptonRibbonGroupTriple19
            // 
            this.kryptonRibbonGroupTriple19.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiEquipment});
            // 
            // tsmiEquipment
            // 
            this.tsmiEquipment.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiEquipment.ImageLarge")));
            this.tsmiEquipment.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiEquipment.ImageSmall")));
            this.tsmiEquipment.Tag = "tsmiEquipment";
            this.tsmiEquipment.TextLine1 = "ККТ";
            this.tsmiEquipment.TextLine2 = "и др.";
            this.tsmiEquipment.Click += new System.EventHandler(this.tsmiDictionary_Click);
            // 
            // kryptonRibbonGroup1
            // 
            this.kryptonRibbonGroup1.DialogBoxLauncher = false;
            this.kryptonRibbonGroup1.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple11,
            this.kryptonRibbonGroupTriple21});
            this.kryptonRibbonGroup1.TextLine1 = "Другие";
            // 
            // kryptonRibbonGroupTriple11
            // 
            this.kryptonRibbonGroupTriple11.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiCurrencies,
            this.tsmiPaymentsTypes,
            this.tsmiNotes});
            // 
            // tsmiCurrencies
            // 
            this.tsmiCurrencies.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiCurrencies.ImageLarge")));
            this.tsmiCurrencies.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiCurrencies.ImageSmall")));
            this.tsmiCurrencies.Tag = "tsmiCurrencies";
            this.tsmiCurrencies.TextLine1 = "Валюты";
            this.tsmiCurrencies.Click += new System.EventHandler(this.tsmiCurrencies_Click);
            // 
            // tsmiPaymentsTypes
            // 
            this.tsmiPaymentsTypes.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiPaymentsTypes.ImageLarge")));
            this.tsmiPaymentsTypes.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiPaymentsTypes.ImageSmall")));
            this.tsmiPaymentsTypes.Tag = "tsmiPaymentsTypes";
            this.tsmiPaymentsTypes.TextLine1 = "Виды";
            this.tsmiPaymentsTypes.TextLine2 = "оплат";
            this.tsmiPaymentsTypes.Click += new System.EventHandler(this.tsmiPaymentsTypes_Click);
            // 
            // tsmiNotes
            // 
            this.tsmiNotes.ImageLarge = global::LormeVan.Properties.Resources.Note;
            this.tsmiNotes.ImageSmall = global::LormeVan.Properties.Resources.Note;
            this.tsmiNotes.Tag = "tsmiNotes";
            this.tsmiNotes.TextLine1 = "Примечания";
            this.tsmiNotes.Click += new System.EventHandler(this.tsmiNotes_Click);
            // 
            // kryptonRibbonGroupTriple21
            // 
            this.kryptonRibbonGroupTriple21.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiBeerTaps});
            // 
            // tsmiBeerTaps
            // 
            this.tsmiBeerTaps.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiBeerTaps.ImageLarge")));
            this.tsmiBeerTaps.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiBeerTaps.ImageSmall")));
            this.tsmiBeerTaps.Tag = "tsmiBeerTaps";
            this.tsmiBeerTaps.TextLine1 = "Краны";
            this.tsmiBeerTaps.Click += new System.EventHandler(this.tsmiDictionary_Click);
            // 
            // tsmiModules
            // 
            this.tsmiModules.Groups.AddRange(new Krypton.Ribbon.KryptonRibbonGroup[] {
            this.krgModulesMain,
            this.krgTelraTix,
            this.krgModulesOther,
            this.krgAlcoModules,
            this.krgMaxBenefit,
            this.kryptonRibbonGroup4,
            this.kryptonRibbonGroup6});
            this.tsmiModules.Tag = "tsmiModules";
            this.tsmiModules.Text = "Модули";
            // 
            // krgModulesMain
            // 
            this.krgModulesMain.DialogBoxLauncher = false;
            this.krgModulesMain.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple2});
            this.krgModulesMain.TextLine1 = "Основные";
            // 
            // kryptonRibbonGroupTriple2
            // 
            this.kryptonRibbonGroupTriple2.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiShop,
            this.tsmiLabelManager});
            // 
            // tsmiShop
            // 
            this.tsmiShop.ImageLarge = global::LormeVan.Properties.Resources.Sale;
            this.tsmiShop.ImageSmall = global::LormeVan.Properties.Resources.Sale;
            this.tsmiShop.Tag = "tsmiShop";
            this.tsmiShop.TextLine1 = "Магазин";
            this.tsmiShop.Click += new System.EventHandler(this.tsmiShop_Click);
            // 
            // tsmiLabelManager
            // 
            this.tsmiLabelManager.ImageLarge = global::LormeVan.Properties.Resources.LabelManager32;
            this.tsmiLabelManager.ImageSmall = global::LormeVan.Properties.Resources.LabelManager32;
            this.tsmiLabelManager.KeyTip = "Э";
            this.tsmiLabelManager.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.tsmiLabelManager.Tag = "tsmiLabelManager";
            this.tsmiLabelManager.TextLine1 = "Печать";
            this.tsmiLabelManager.TextLine2 = "этикеток";
            this.tsmiLabelManager.ToolTipValues.Description = "Модуль для печати ценников и этикеток на товары, и печати карточек партнёров или " +
    "пользователей.\r\n[Ctrl + L]";
            this.tsmiLabelManager.ToolTipValues.Heading = "Печать этикеток";
            this.tsmiLabelManager.ToolTipValues.Image = global::LormeVan.Properties.Resources.LabelManager32;
            this.tsmiLabelManager.Click += new System.EventHandler(this.tsmiLabelManager_Click);
            // 
            // krgTelraTix
            // 
            this.krgTelraTix.DialogBoxLauncher = false;
            this.krgTelraTix.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple1});
            this.krgTelraTix.Tag = "krgTelraTix";
            this.krgTelraTix.TextLine1 = "МегаХенд";
            // 
            // kryptonRibbonGroupTriple1
            // 
            this.kryptonRibbonGroupTriple1.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiTelraTix,
            this.tsmiTelraTixLogistReport,
            this.tsmiTelraTixTransfer});
            // 
            // tsmiTelraTix
            // 
            this.tsmiTelraTix.ImageLarge = global::LormeVan.Properties.Resources.Clothes32;
            this.tsmiTelraTix.ImageSmall = global::LormeVan.Properties.Resources.Clothes32;
            this.tsmiTelraTix.Tag = "tsmiTelraTix";
            this.tsmiTelraTix.TextLine1 = "Приёмка";
            this.tsmiTelraTix.Click += new System.EventHandler(this.tsmiTelraTix_Click);
            // 
            // tsmiTelraTixLogistReport
            // 
            this.tsmiTelraTixLogistReport.ImageLarge = global::LormeVan.Properties.Resources.TelraTixReports32;
            this.tsmiTelraTixLogistReport.Tag = "tsmiTelraTixLogistReport";
            this.tsmiTelraTixLogistReport.TextLine1 = "Отчёт";
            this.tsmiTelraTixLogistReport.TextLine2 = "логиста";
            this.tsmiTelraTixLogistReport.Click += new System.EventHandler(this.tsmiTelraTixLogistReport_Click);
            // 
            // tsmiTelraTixTransfer
            // 
            this.tsmiTelraTixTransfer.ImageLarge = global::LormeVan.Properties.Resources.RequestSupplier32;
            this.tsmiTelraTixTransfer.ImageSmall = global::LormeVan.Properties.Resources.RequestSupplier32;
            this.tsmiTelraTixTransfer.Tag = "tsmiTelraTixTransfer";
            this.tsmiTelraTixTransfer.TextLine1 = "Перемещение";
            this.tsmiTelraTixTransfer.Click += new System.EventHandler(this.tsmiTelraTixTransfer_Click);
            // 
            // krgModulesOther
            // 
            this.krgModulesOther.DialogBoxLauncher = false;
            this.krgModulesOther.Image = null;
            this.krgModulesOther.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple3,
            this.kryptonRibbonGroupTriple24,
            this.kryptonRibbonGroupTriple20});
            this.krgModulesOther.TextLine1 = "Другие";
            // 
            // kryptonRibbonGroupTriple3
            // 
            this.kryptonRibbonGroupTriple3.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiEDO,
            this.tsmiEPD,
            this.tsmiPacking});
            // 
            // tsmiEDO
            // 
            this.tsmiEDO.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiEDO.ImageLarge")));
            this.tsmiEDO.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiEDO.ImageSmall")));
            this.tsmiEDO.Tag = "tsmiEDO";
            this.tsmiEDO.TextLine1 = "ЭДО";
            this.tsmiEDO.Click += new System.EventHandler(this.tsmiEDO_Click);
            // 
            // tsmiEPD
            // 
            this.tsmiEPD.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiEPD.ImageLarge")));
            this.tsmiEPD.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiEPD.ImageSmall")));
            this.tsmiEPD.Tag = "tsmiEPD";
            this.tsmiEPD.TextLine1 = "ЭПД";
            this.tsmiEPD.Click += new System.EventHandler(this.tsmiEPD_Click);
            // 
            // tsmiPacking
            // 
            this.tsmiPacking.ImageLarge = global::LormeVan.Properties.Resources.Packaging32;
            this.tsmiPacking.ImageSmall = global::LormeVan.Properties.Resources.Packaging32;
            this.tsmiPacking.Tag = "tsmiPacking";
            this.tsmiPacking.TextLine1 = "Фасовка";
            this.tsmiPacking.Click += new System.EventHandler(this.tsmiPacking_Click);
            // 
            // kryptonRibbonGroupTriple24
            // 
            this.kryptonRibbonGroupTriple24.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.krgbContract,
            this.tsmiImportExcel});
            // 
            // krgbContract
            // 
            this.krgbContract.ImageLarge = global::LormeVan.Properties.Resources.Contracts32;
            this.krgbContract.ImageSmall = global::LormeVan.Properties.Resources.Contracts32;
            this.krgbContract.Tag = "krgbContract";
            this.krgbContract.TextLine1 = "Договора";
            this.krgbContract.Click += new System.EventHandler(this.krgbContract_Click);
            // 
            // tsmiImportExcel
            // 
            this.tsmiImportExcel.ImageLarge = global::LormeVan.Properties.Resources.ImportExcel32;
            this.tsmiImportExcel.ImageSmall = global::LormeVan.Properties.Resources.ImportExcel32;
            this.tsmiImportExcel.Tag = "tsmiImportExcel";
            this.tsmiImportExcel.TextLine1 = "Импорт из";
            this.tsmiImportExcel.TextLine2 = "Excel";
            this.tsmiImportExcel.ToolTipValues.ShowIntervalDelay = 500;
            this.tsmiImportExcel.Click += new System.EventHandler(this.tsmiImportExcel_Click);
            // 
            // kryptonRibbonGroupTriple20
            // 
            this.kryptonRibbonGroupTriple20.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiScalesManager,
            this.tsmiVETIS,
            this.tsmiGisMT});
            // 
            // tsmiScalesManager
            // 
            this.tsmiScalesManager.ImageLarge = global::LormeVan.Properties.Resources.Scales;
            this.tsmiScalesManager.ImageSmall = global::LormeVan.Properties.Resources.Scales;
            this.tsmiScalesManager.Tag = "tsmiScalesManager";
            this.tsmiScalesManager.TextLine1 = "Загрузка";
            this.tsmiScalesManager.TextLine2 = "весов";
            this.tsmiScalesManager.Click += new System.EventHandler(this.tsmiScalesManager_Click);
            // 
            // tsmiVETIS
            // 
            this.tsmiVETIS.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiVETIS.ImageLarge")));
            this.tsmiVETIS.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiVETIS.ImageSmall")));
            this.tsmiVETIS.Tag = "tsmiVETIS";
            this.tsmiVETIS.TextLine1 = "ВЕТИС";
            this.tsmiVETIS.Click += new System.EventHandler(this.tsmiVETIS_Click);
            // 
            // tsmiGisMT
            // 
            this.tsmiGisMT.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiGisMT.ImageLarge")));
            this.tsmiGisMT.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiGisMT.ImageSmall")));
            this.tsmiGisMT.Tag = "tsmiGisMT";
            this.tsmiGisMT.TextLine1 = "ГИС МТ";
            this.tsmiGisMT.Click += new System.EventHandler(this.kcmGisMT_Click);
            // 
            // krgAlcoModules
            // 
            this.krgAlcoModules.DialogBoxLauncher = false;
            this.krgAlcoModules.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple5});
            this.krgAlcoModules.TextLine1 = "Алкогольные";
            // 
            // kryptonRibbonGroupTriple5
            // 
            this.kryptonRibbonGroupTriple5.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiEGAIS,
            this.tsmiBeerTapControl,
            this.tsmiAlcoholSaleBan});
            // 
            // tsmiEGAIS
            // 
            this.tsmiEGAIS.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiEGAIS.ImageLarge")));
            this.tsmiEGAIS.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiEGAIS.ImageSmall")));
            this.tsmiEGAIS.Tag = "tsmiEGAIS";
            this.tsmiEGAIS.TextLine1 = "ЕГАИС";
            this.tsmiEGAIS.Click += new System.EventHandler(this.tsmiEGAIS_Click);
            // 
            // tsmiBeerTapControl
            // 
            this.tsmiBeerTapControl.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiBeerTapControl.ImageLarge")));
            this.tsmiBeerTapControl.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiBeerTapControl.ImageSmall")));
            this.tsmiBeerTapControl.Tag = "tsmiBeerTapControl";
            this.tsmiBeerTapControl.TextLine1 = "Контроль";
            this.tsmiBeerTapControl.TextLine2 = "кранов";
            this.tsmiBeerTapControl.Click += new System.EventHandler(this.tsmiBeerTapControl_Click);
            // 
            // tsmiAlcoholSaleBan
            // 
            this.tsmiAlcoholSaleBan.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiAlcoholSaleBan.ImageLarge")));
            this.tsmiAlcoholSaleBan.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiAlcoholSaleBan.ImageSmall")));
            this.tsmiAlcoholSaleBan.Tag = "tsmiAlcoholSaleBan";
            this.tsmiAlcoholSaleBan.TextLine1 = "Ограничение";
            this.tsmiAlcoholSaleBan.TextLine2 = "по датам";
            this.tsmiAlcoholSaleBan.Click += new System.EventHandler(this.tsmiAlcoholSaleBan_Click);
            // 
            // tsmiReports
            // 
            this.tsmiReports.Groups.AddRange(new Krypton.Ribbon.KryptonRibbonGroup[] {
            this.krgReportsMain,
            this.krgReportsOther});
            this.tsmiReports.Tag = "tsmiReports";
            this.tsmiReports.Text = "Отчёты";
            // 
            // krgReportsMain
            // 
            this.krgReportsMain.DialogBoxLauncher = false;
            this.krgReportsMain.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple7,
            this.kryptonRibbonGroupTriple18,
            this.kryptonRibbonGroupLines1});
            this.krgReportsMain.TextLine1 = " ";
            // 
            // kryptonRibbonGroupTriple7
            // 
            this.kryptonRibbonGroupTriple7.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiReportManager});
            // 
            // tsmiReportManager
            // 
            this.tsmiReportManager.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiReportManager.ImageLarge")));
            this.tsmiReportManager.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiReportManager.ImageSmall")));
            this.tsmiReportManager.Tag = "tsmiReportManager";
            this.tsmiReportManager.TextLine1 = "Менеджер";
            this.tsmiReportManager.TextLine2 = "отчётов";
            this.tsmiReportManager.Click += new System.EventHandler(this.tsmiReportManager_Click);
            // 
            // kryptonRibbonGroupTriple18
            // 
            this.kryptonRibbonGroupTriple18.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiServiceReport,
            this.tsmiABC});
            // 
            // tsmiServiceReport
            // 
            this.tsmiServiceReport.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiServiceReport.ImageLarge")));
            this.tsmiServiceReport.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiServiceReport.ImageSmall")));
            this.tsmiServiceReport.Tag = "tsmiServiceReport";
            this.tsmiServiceReport.TextLine1 = "Журнал";
            this.tsmiServiceReport.TextLine2 = "действий";
            this.tsmiServiceReport.Click += new System.EventHandler(this.tsmiServiceReport_Click);
            // 
            // tsmiABC
            // 
            this.tsmiABC.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiABC.ImageLarge")));
            this.tsmiABC.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiABC.ImageSmall")));
            this.tsmiABC.Tag = "tsmiABC";
            this.tsmiABC.TextLine1 = "ABC";
            this.tsmiABC.TextLine2 = "Анализ";
            this.tsmiABC.Click += new System.EventHandler(this.tsmiABC_Click);
            // 
            // krgReportsOther
            // 
            this.krgReportsOther.DialogBoxLauncher = false;
            this.krgReportsOther.Tag = "krgReportsOther";
            this.krgReportsOther.TextLine1 = "Все";
            // 
            // tsmiPlugins
            // 
            this.tsmiPlugins.Groups.AddRange(new Krypton.Ribbon.KryptonRibbonGroup[] {
            this.krgPluginsOther});
            this.tsmiPlugins.Tag = "tsmiPlugins";
            this.tsmiPlugins.Text = "Плагины";
            this.tsmiPlugins.Visible = false;
            // 
            // krgPluginsOther
            // 
            this.krgPluginsOther.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple14});
            this.krgPluginsOther.Tag = "krgPluginsOther";
            this.krgPluginsOther.TextLine1 = "Все";
            // 
            // kryptonRibbonGroupTriple14
            // 
            this.kryptonRibbonGroupTriple14.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tsmiPluginMarket});
            this.kryptonRibbonGroupTriple14.ToolTipValues.ShowIntervalDelay = 500;
            // 
            // tsmiPluginMarket
            // 
            this.tsmiPluginMarket.ImageLarge = ((System.Drawing.Image)(resources.GetObject("tsmiPluginMarket.ImageLarge")));
            this.tsmiPluginMarket.ImageSmall = ((System.Drawing.Image)(resources.GetObject("tsmiPluginMarket.ImageSmall")));
            this.tsmiPluginMarket.Tag = "tsmiPluginMarket";
            this.tsmiPluginMarket.TextLine1 = "Центр";
            this.tsmiPluginMarket.TextLine2 = "плагинов";
            this.tsmiPluginMarket.ToolTipValues.ShowIntervalDelay = 500;
            this.tsmiPluginMarket.Click += new System.EventHandler(this.BtnInstallPlugin_Click);
            // 
            // cmsEDO
            // 
            this.cmsEDO.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsEDO.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsEDO.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDocIN,
            this.tsmiDocOut,
            this.tsmiTrueAPI});
            this.cmsEDO.Name = "cmsEDO";
            this.cmsEDO.Size = new System.Drawing.Size(208, 82);
            // 
            // tsmiDocIN
            // 
            this.tsmiDocIN.Image = global::LormeVan.Properties.Resources.DownRed25;
            this.tsmiDocIN.Name = "tsmiDocIN";
            this.tsmiDocIN.Size = new System.Drawing.Size(207, 26);
            this.tsmiDocIN.Text = "Приём документов";
            this.tsmiDocIN.Click += new System.EventHandler(this.tsmiDocIN_Click);
            // 
            // tsmiDocOut
            // 
            this.tsmiDocOut.Image = global::LormeVan.Properties.Resources.UpGreen25;
            this.tsmiDocOut.Name = "tsmiDocOut";
            this.tsmiDocOut.Size = new System.Drawing.Size(207, 26);
            this.tsmiDocOut.Text = "Отправка документов";
            this.tsmiDocOut.Visible = false;
            // 
            // tsmiTrueAPI
            // 
            this.tsmiTrueAPI.Image = ((System.Drawing.Image)(resources.GetObject("tsmiTrueAPI.Image")));
            this.tsmiTrueAPI.Name = "tsmiTrueAPI";
            this.tsmiTrueAPI.Size = new System.Drawing.Size(207, 26);
            this.tsmiTrueAPI.Text = "Ввод/вывод из оборота";
            this.tsmiTrueAPI.Click += new System.EventHandler(this.tsmiTrueAPI_Click);
            // 
            // kcmEDO
            // 
            this.kcmEDO.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems4,
            this.kryptonContextMenuCheckButton1,
            this.kryptonContextMenuRadioButton1,
            this.kryptonContextMenuLinkLabel1,
            this.kryptonContextMenuColorColumns2,
            this.kryptonContextMenuImageSelect1,
            this.kryptonContextMenuMonthCalendar1,
            this.kryptonContextMenuSeparator7,
            this.kryptonContextMenuHeading3,
            this.kryptonContextMenuItems5});
            // 
            // kryptonContextMenuItems4
            // 
            this.kryptonContextMenuItems4.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItem15,
            this.kryptonContextMenuItem16,
            this.kryptonContextMenuItem17});
            // 
            // kryptonContextMenuItem15
            // 
            this.kryptonContextMenuItem15.Text = "Прием документов";
            // 
            // kryptonContextMenuItem16
            // 
            this.kryptonContextMenuItem16.Text = "Вывод из оборотоа";
            // 
            // kryptonContextMenuItem17
            // 
            this.kryptonContextMenuItem17.Text = "Отправка документов";
            // 
            // kryptonContextMenuCheckButton1
            // 
            this.kryptonContextMenuCheckButton1.Text = "CheckButton";
            // 
            // kryptonContextMenuColorColumns2
            // 
            this.kryptonContextMenuColorColumns2.SelectedColor = System.Drawing.Color.Empty;
            // 
            // kdmMain
            // 
            this.kdmMain.Strings.TextAutoHide = "Скрывать автоматически";
            this.kdmMain.Strings.TextClose = "Закрыть";
            this.kdmMain.Strings.TextCloseAllButThis = "Закрыть все кроме этой";
            this.kdmMain.Strings.TextHide = "Скрыть";
            // 
            // kryptonPage1
            // 
            this.kryptonPage1.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage1.Flags = 65534;
            this.kryptonPage1.LastVisibleSet = true;
            this.kryptonPage1.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage1.Name = "kryptonPage1";
            this.kryptonPage1.Size = new System.Drawing.Size(782, 391);
            this.kryptonPage1.Text = "kryptonPage1";
            this.kryptonPage1.ToolTipTitle = "Page ToolTip";
            this.kryptonPage1.UniqueName = "880f88b212d44a61b79bc597ddcc2695";
            // 
            // kwMain
            // 
            this.kwMain.ActivePage = null;
            this.kwMain.CompactFlags = ((Krypton.Workspace.CompactFlags)((((Krypton.Workspace.CompactFlags.RemoveEmptyCells | Krypton.Workspace.CompactFlags.RemoveEmptySequences) 
            | Krypton.Workspace.CompactFlags.PromoteLeafs) 
            | Krypton.Workspace.CompactFlags.AtLeastOneVisibleCell)));
            this.kwMain.ContainerBackStyle = Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.kwMain.ContextMenus.TextClose = "Закрыть";
            this.kwMain.ContextMenus.TextCloseAllButThis = "Закрыть все кроме этой";
            this.kwMain.ContextMenus.TextMoveNext = "Следующая";
            this.kwMain.ContextMenus.TextMovePrevious = "Предыдущая";
            this.kwMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kwMain.Location = new System.Drawing.Point(0, 0);
            this.kwMain.Name = "kwMain";
            // 
            // 
            // 
            this.kwMain.Root.Children.AddRange(new System.ComponentModel.Component[] {
            this.kwcMain});
            this.kwMain.Root.UniqueName = "9589a5d08ae44ed59af5aa14b4219e93";
            this.kwMain.SeparatorStyle = Krypton.Toolkit.SeparatorStyle.LowProfile;
            this.kwMain.Size = new System.Drawing.Size(875, 391);
            this.kwMain.SplitterWidth = 5;
            this.kwMain.TabIndex = 1;
            this.kwMain.TabStop = true;
            this.kwMain.WorkspaceCellAdding += new System.EventHandler<Krypton.Workspace.WorkspaceCellEventArgs>(this.kwMain_WorkspaceCellAdding);
            this.kwMain.WorkspaceCellRemoved += new System.EventHandler<Krypton.Workspace.WorkspaceCellEventArgs>(this.kwMain_WorkspaceCellRemoved);
            // 
            // kwcMain
            // 
            this.kwcMain.AllowPageDrag = true;
            this.kwcMain.AllowTabFocus = false;
            this.kwcMain.Button.ButtonDisplayLogic = Krypton.Navigator.ButtonDisplayLogic.CloseAndContextMenu;
            this.kwcMain.Button.CloseButtonAction = Krypton.Navigator.CloseButtonAction.RemovePageAndDispose;
            this.kwcMain.Button.CloseButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.kwcMain.Button.ContextButtonAction = Krypton.Navigator.ContextButtonAction.Menu;
            this.kwcMain.Button.ContextButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.kwcMain.Button.ContextMenuMapImage = Krypton.Navigator.MapKryptonPageImage.Small;
            this.kwcMain.Button.ContextMenuMapText = Krypton.Navigator.MapKryptonPageText.TextTitle;
            this.kwcMain.Button.NextButtonAction = Krypton.Navigator.DirectionButtonAction.Inherit;
            this.kwcMain.Button.NextButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.kwcMain.Button.PreviousButtonAction = Krypton.Navigator.DirectionButtonAction.Inherit;
            this.kwcMain.Button.PreviousButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.kwcMain.ControlKryptonFormFeatures = false;
            this.kwcMain.NavigatorMode = Krypton.Navigator.NavigatorMode.BarCheckButtonGroupInside;
            this.kwcMain.Owner = null;
            this.kwcMain.PageBackStyle = Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.kwcMain.StateCommon.CheckButton.Border.Color1 = System.Drawing.Color.Silver;
            this.kwcMain.StateCommon.CheckButton.Border.Color2 = System.Drawing.Color.Silver;
            this.kwcMain.StateCommon.CheckButton.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kwcMain.StateCommon.CheckButton.Border.Rounding = 4F;
            this.kwcMain.UniqueName = "da20315e00474e4386c187908d32f29c";
            // 
            // kryptonPage2
            // 
            this.kryptonPage2.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage2.Flags = 65534;
            this.kryptonPage2.LastVisibleSet = true;
            this.kryptonPage2.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage2.Name = "kryptonPage2";
            this.kryptonPage2.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage2.Text = "kryptonPage2";
            this.kryptonPage2.ToolTipTitle = "Page ToolTip";
            this.kryptonPage2.UniqueName = "86aec06eb47a46918e375e97ef857c06";
            // 
            // kryptonPage3
            // 
            this.kryptonPage3.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage3.Flags = 65534;
            this.kryptonPage3.LastVisibleSet = true;
            this.kryptonPage3.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage3.Name = "kryptonPage3";
            this.kryptonPage3.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage3.Text = "kryptonPage3";
            this.kryptonPage3.ToolTipTitle = "Page ToolTip";
            this.kryptonPage3.UniqueName = "892284eaf38e4634988caa866d6a6722";
            // 
            // kryptonContextMenuColorColumns1
            // 
            this.kryptonContextMenuColorColumns1.SelectedColor = System.Drawing.Color.Empty;
            // 
            // krggOpOther
            // 
            this.krggOpOther.DropButtonRanges.AddRange(new Krypton.Ribbon.KryptonGalleryRange[] {
            this.kryptonGalleryRange4});
            this.krggOpOther.ImageList = null;
            // 
            // kssMain
            // 
            this.kssMain.Dock = System.Windows.Forms.DockStyle.None;
            this.kssMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.kssMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.kssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslReplicationStatus,
            this.tsslDatabase,
            this.tsslActiveUser,
            this.tsddbStyle});
            this.kssMain.Location = new System.Drawing.Point(0, 0);
            this.kssMain.Name = "kssMain";
            this.kssMain.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
            this.kssMain.ProgressBars = null;
            this.kssMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.kssMain.Size = new System.Drawing.Size(875, 30);
            this.kssMain.SizingGrip = false;
            this.kssMain.TabIndex = 2;
            // 
            // tsslReplicationStatus
            // 
            this.tsslReplicationStatus.AutoToolTip = true;
            this.tsslReplicationStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslReplicationStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsslReplicationStatus.Image = global::LormeVan.Properties.Resources.LightGreen16;
            this.tsslReplicationStatus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsslReplicationStatus.Name = "tsslReplicationStatus";
            this.tsslReplicationStatus.Size = new System.Drawing.Size(135, 25);
            this.tsslReplicationStatus.Text = "Синхронизировано";
            this.tsslReplicationStatus.Visible = false;
            // 
            // tsslDatabase
            // 
            this.tsslDatabase.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslDatabase.Name = "tsslDatabase";
            this.tsslDatabase.Size = new System.Drawing.Size(82, 25);
            this.tsslDatabase.Text = "База данных:";
            this.tsslDatabase.Click += new System.EventHandler(this.tsslDatabase_Click);
            // 
            // tsslActiveUser
            // 
            this.tsslActiveUser.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslActiveUser.Name = "tsslActiveUser";
            this.tsslActiveUser.Size = new System.Drawing.Size(88, 25);
            this.tsslActiveUser.Text = "Пользователь";
            // 
            // tsddbStyle
            // 
            this.tsddbStyle.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsddbStyle.AutoSize = false;
            this.tsddbStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddbStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStyleWhite,
            this.tsmiStyleBlack,
            this.tsmiStyleBlue});
            this.tsddbStyle.Image = global::LormeVan.Properties.Resources.btnAdvLayout;
            this.tsddbStyle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbStyle.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsddbStyle.Name = "tsddbStyle";
            this.tsddbStyle.Size = new System.Drawing.Size(33, 26);
            this.tsddbStyle.Text = "Тема";
            this.tsddbStyle.ToolTipText = "Тема интерфейса";
            // 
            // tsmiStyleWhite
            // 
            this.tsmiStyleWhite.Name = "tsmiStyleWhite";
            this.tsmiStyleWhite.Size = new System.Drawing.Size(197, 22);
            this.tsmiStyleWhite.Text = "Солнце пустыни";
            this.tsmiStyleWhite.Click += new System.EventHandler(this.tsmiStyleWhite_Click);
            // 
            // tsmiStyleBlack
            // 
            this.tsmiStyleBlack.Name = "tsmiStyleBlack";
            this.tsmiStyleBlack.Size = new System.Drawing.Size(197, 22);
            this.tsmiStyleBlack.Text = "Зарплата в конверте";
            this.tsmiStyleBlack.Click += new System.EventHandler(this.tsmiStyleBlack_Click);
            // 
            // tsmiStyleBlue
            // 
            this.tsmiStyleBlue.Name = "tsmiStyleBlue";
            this.tsmiStyleBlue.Size = new System.Drawing.Size(197, 22);
            this.tsmiStyleBlue.Text = "Вагон бежит, качается";
            this.tsmiStyleBlue.Click += new System.EventHandler(this.tsmiStyleBlue_Click);
            // 
            // tReplicationControl
            // 
            this.tReplicationControl.Interval = 300000;
            this.tReplicationControl.Tick += new System.EventHandler(this.tReplicationControl_Tick);
            // 
            // tscMain.BottomToolStripPanel
            // 
            this.tscMain.BottomToolStripPanel.Controls.Add(this.kssMain);
            // 
            // tscMain.ContentPanel
            // 
            this.tscMain.ContentPanel.Controls.Add(this.kwMain);
            this.tscMain.ContentPanel.Size = new System.Drawing.Size(875, 391);
            this.tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscMain.Location = new System.Drawing.Point(0, 115);
            this.tscMain.Name = "tscMain";
            this.tscMain.Size = new System.Drawing.Size(875, 446);
            this.tscMain.TabIndex = 4;
            this.tscMain.Text = "toolStripContainer1";
            // 
            // FMain_v2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(875, 561);
            this.Controls.Add(this.tscMain);
            this.Controls.Add(this.kbMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FMain_v2";
            this.Text = "TeltaRex UNO";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FMain_v2_FormClosing);
            this.Load += new System.EventHandler(this.FMain_v2_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FMain_v2_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.kbMain)).EndInit();
            this.cmsEDO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kwMain)).EndInit();
            this.kwMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kwcMain)).EndInit();
            this.kwcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage3)).EndInit();
            this.kssMain.ResumeLayout(false);
            this.kssMain.PerformLayout();
            this.tscMain.BottomToolStripPanel.ResumeLayout(false);
            this.tscMain.BottomToolStripPanel.PerformLayout();
            this.tscMain.ContentPanel.ResumeLayout(false);
            this.tscMain.ResumeLayout(false);
            this.tscMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
