namespace Console
{
    partial class fConsole_v2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fConsole_v2));
            this.kdmMain = new Krypton.Docking.KryptonDockingManager();
            this.kwMain = new Krypton.Workspace.KryptonWorkspace();
            this.kpConnection = new Krypton.Navigator.KryptonPage();
            this.tlpConnection = new System.Windows.Forms.TableLayoutPanel();
            this.chbIsWinUser = new System.Windows.Forms.CheckBox();
            this.btnSettApp = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbSQLVersText = new System.Windows.Forms.TextBox();
            this.cbDatabaseName = new System.Windows.Forms.ComboBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.tbSrv = new System.Windows.Forms.TextBox();
            this.lblBase = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.tbPass = new System.Windows.Forms.TextBox();
            this.tbUsr = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.bSave = new System.Windows.Forms.Button();
            this.chbIsLocalDB = new System.Windows.Forms.CheckBox();
            this.kwcOptions = new Krypton.Workspace.KryptonWorkspaceCell();
            this.kpTreeBase = new Krypton.Navigator.KryptonPage();
            this.tvTables = new Krypton.Toolkit.KryptonTreeView();
            this.kwcQuery = new Krypton.Workspace.KryptonWorkspaceCell();
            this.btnsnAddTab = new Krypton.Navigator.ButtonSpecNavigator();
            this.kryptonContextMenuMonthCalendar1 = new Krypton.Toolkit.KryptonContextMenuMonthCalendar();
            this.kryptonPage1 = new Krypton.Navigator.KryptonPage();
            this.kryptonPage2 = new Krypton.Navigator.KryptonPage();
            this.kryptonPage3 = new Krypton.Navigator.KryptonPage();
            this.kryptonWorkspaceCell1 = new Krypton.Workspace.KryptonWorkspaceCell();
            this.kryptonPage4 = new Krypton.Navigator.KryptonPage();
            this.kryptonPage5 = new Krypton.Navigator.KryptonPage();
            this.kryptonContextMenuItem2 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem1 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItems1 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.buttonSpecAppMenu1 = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.buttonSpecAppMenu2 = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.buttonSpecAppMenu3 = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.buttonSpecAppMenu4 = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.buttonSpecAppMenu5 = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.buttonSpecAppMenu6 = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.buttonSpecAppMenu7 = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.buttonSpecAppMenu8 = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.krbMain = new Krypton.Ribbon.KryptonRibbon();
            this.kryptonContextMenuHeading2 = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kcmiShowConnect = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kcmiShowBDTree = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuHeading3 = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kcmiReadConfig = new Krypton.Toolkit.KryptonContextMenuItem();
            this.bsamHelp = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.bsamExit = new Krypton.Ribbon.ButtonSpecAppMenu();
            this.krtAction = new Krypton.Ribbon.KryptonRibbonTab();
            this.kryptonRibbonGroup1 = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple1 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.krgbStart = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krgbAddTab = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krgbDelTab = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krbQueries = new Krypton.Ribbon.KryptonRibbonTab();
            this.kryptonRibbonGroup2 = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple3 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.btnBackUp = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.btnRestoreDB = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.btnAttachDB = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroup4 = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple4 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.btnRepairBD = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupLines1 = new Krypton.Ribbon.KryptonRibbonGroupLines();
            this.kryptonRibbonGroup3 = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple2 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.btnServerReplName = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.btnRenameServer = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.btnUpdSysMerge = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.krtbAutoRepairDB = new Krypton.Ribbon.KryptonRibbonTab();
            this.kryptonRibbonGroup5 = new Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple7 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.krgbAnalizDB = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupSeparator1 = new Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupTriple6 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.krgbNomenclature = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kcmNomenclature = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems3 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.cmsGoodsCode = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsPartnersCode = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsGoodWeightBarcode = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsGoodNoGroup = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsGoodNoOperation = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsGoodStatus = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsGoodVatGroup = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsGoodMeasure = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsDoubleGoods = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsDoublePartners = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsDoubleRecipes = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsRecipesNoIngredients = new Krypton.Toolkit.KryptonContextMenuItem();
            this.cmsGoodOtherFix = new Krypton.Toolkit.KryptonContextMenuItem();
            this.krgbOperation = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kcmOperations = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems4 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem6 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem7 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.krgbSystem = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kcmSystem = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems5 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem8 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem9 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem10 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonRibbonGroupTriple8 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.krgbDataBase = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kcmOther = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems6 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem11 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem12 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem13 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem14 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.krgbBackUp = new Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupSeparator2 = new Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.ofdFileName = new System.Windows.Forms.OpenFileDialog();
            this.cmsDBTables = new System.Windows.Forms.ContextMenuStrip();
            this.stmiSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.nfiTrayCons = new System.Windows.Forms.NotifyIcon();
            this.cmsClosed = new System.Windows.Forms.ContextMenuStrip();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.kryptonContextMenuCheckButton1 = new Krypton.Toolkit.KryptonContextMenuCheckButton();
            this.kryptonContextMenuRadioButton1 = new Krypton.Toolkit.KryptonContextMenuRadioButton();
            this.kssInfo = new System.Windows.Forms.ToolStrip();
            this.tsslCurRow = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslAllRow = new System.Windows.Forms.ToolStripLabel();
            this.kryptonRibbonGroupComboBox1 = new Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.kryptonRibbonGroupComboBox2 = new Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.kryptonRibbonGroupComboBox3 = new Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.kryptonRibbonGroupTriple5 = new Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.kryptonRibbonGroupCheckBox1 = new Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.kryptonContextMenuItems2 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem3 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuColorColumns1 = new Krypton.Toolkit.KryptonContextMenuColorColumns();
            this.kryptonContextMenuImageSelect1 = new Krypton.Toolkit.KryptonContextMenuImageSelect();
            this.kryptonContextMenuItem5 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem4 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonRibbonGroupSeparator3 = new Krypton.Ribbon.KryptonRibbonGroupSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.kwMain)).BeginInit();
            this.kwMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpConnection)).BeginInit();
            this.kpConnection.SuspendLayout();
            this.tlpConnection.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kwcOptions)).BeginInit();
            this.kwcOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpTreeBase)).BeginInit();
            this.kpTreeBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kwcQuery)).BeginInit();
            this.kwcQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell1)).BeginInit();
            this.kryptonWorkspaceCell1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.krbMain)).BeginInit();
            this.cmsDBTables.SuspendLayout();
            this.cmsClosed.SuspendLayout();
            this.kssInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // kwMain
            // 
            this.kwMain.ActivePage = this.kpConnection;
            this.kwMain.CompactFlags = default(Krypton.Workspace.CompactFlags);
            this.kwMain.ContextMenus.ShortcutClose = System.Windows.Forms.Keys.None;
            this.kwMain.ContextMenus.ShortcutCloseAllButThis = System.Windows.Forms.Keys.None;
            this.kwMain.ContextMenus.ShortcutMaximizeRestore = System.Windows.Forms.Keys.None;
            this.kwMain.ContextMenus.ShortcutMoveNext = System.Windows.Forms.Keys.None;
            this.kwMain.ContextMenus.ShortcutMovePrevious = System.Windows.Forms.Keys.None;
            this.kwMain.ContextMenus.ShortcutRebalance = System.Windows.Forms.Keys.None;
            this.kwMain.ContextMenus.ShortcutSplitHorizontal = System.Windows.Forms.Keys.None;
            this.kwMain.ContextMenus.ShortcutSplitVertical = System.Windows.Forms.Keys.None;
            this.kwMain.ContextMenus.ShowContextMenu = false;
            this.kwMain.ContextMenus.TextClose = "";
            this.kwMain.ContextMenus.TextCloseAllButThis = "";
            this.kwMain.ContextMenus.TextMaximize = "";
            this.kwMain.ContextMenus.TextMoveNext = "";
            this.kwMain.ContextMenus.TextMovePrevious = "";
            this.kwMain.ContextMenus.TextRebalance = "";
            this.kwMain.ContextMenus.TextRestore = "";
            this.kwMain.ContextMenus.TextSplitHorizontal = "";
            this.kwMain.ContextMenus.TextSplitVertical = "";
            this.kwMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kwMain.Location = new System.Drawing.Point(0, 135);
            this.kwMain.Margin = new System.Windows.Forms.Padding(4);
            this.kwMain.Name = "kwMain";
            this.kwMain.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSystemExplorerStyle;
            this.kwMain.Root.Children.AddRange(new System.ComponentModel.Component[] {
            this.kwcOptions,
            this.kwcQuery});
            this.kwMain.Root.UniqueName = "9589a5d08ae44ed59af5aa14b4219e93";
            this.kwMain.Root.WorkspaceControl = this.kwMain;
            this.kwMain.ShowMaximizeButton = false;
            this.kwMain.Size = new System.Drawing.Size(1037, 567);
            this.kwMain.TabIndex = 2;
            this.kwMain.TabStop = true;
            // 
            // kpConnection
            // 
            this.kpConnection.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpConnection.Controls.Add(this.tlpConnection);
            this.kpConnection.Flags = 65534;
            this.kpConnection.LastVisibleSet = true;
            this.kpConnection.MaximumSize = new System.Drawing.Size(242, 0);
            this.kpConnection.MinimumSize = new System.Drawing.Size(242, 0);
            this.kpConnection.Name = "kpConnection";
            this.kpConnection.Size = new System.Drawing.Size(242, 532);
            this.kpConnection.Text = "Подключение";
            this.kpConnection.ToolTipTitle = "Page ToolTip";
            this.kpConnection.UniqueName = "4f24f68a43614cef8e3707681788516c";
            // 
            // tlpConnection
            // 
            this.tlpConnection.ColumnCount = 1;
            this.tlpConnection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConnection.Controls.Add(this.chbIsWinUser, 0, 2);
            this.tlpConnection.Controls.Add(this.btnSettApp, 0, 11);
            this.tlpConnection.Controls.Add(this.panel1, 0, 12);
            this.tlpConnection.Controls.Add(this.cbDatabaseName, 0, 8);
            this.tlpConnection.Controls.Add(this.lblServer, 0, 0);
            this.tlpConnection.Controls.Add(this.tbSrv, 0, 1);
            this.tlpConnection.Controls.Add(this.lblBase, 0, 7);
            this.tlpConnection.Controls.Add(this.lblUser, 0, 3);
            this.tlpConnection.Controls.Add(this.tbPass, 0, 6);
            this.tlpConnection.Controls.Add(this.tbUsr, 0, 4);
            this.tlpConnection.Controls.Add(this.lblPassword, 0, 5);
            this.tlpConnection.Controls.Add(this.bSave, 0, 10);
            this.tlpConnection.Controls.Add(this.chbIsLocalDB, 0, 9);
            this.tlpConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpConnection.Location = new System.Drawing.Point(0, 0);
            this.tlpConnection.Margin = new System.Windows.Forms.Padding(0);
            this.tlpConnection.Name = "tlpConnection";
            this.tlpConnection.RowCount = 13;
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConnection.Size = new System.Drawing.Size(242, 532);
            this.tlpConnection.TabIndex = 5;
            // 
            // chbIsWinUser
            // 
            this.chbIsWinUser.AutoSize = true;
            this.chbIsWinUser.Location = new System.Drawing.Point(3, 65);
            this.chbIsWinUser.Name = "chbIsWinUser";
            this.chbIsWinUser.Size = new System.Drawing.Size(212, 20);
            this.chbIsWinUser.TabIndex = 21;
            this.chbIsWinUser.Text = "Проверка подлинности SQL";
            this.chbIsWinUser.UseVisualStyleBackColor = true;
            this.chbIsWinUser.CheckedChanged += new System.EventHandler(this.chbIsWinUser_CheckedChanged);
            // 
            // btnSettApp
            // 
            this.btnSettApp.BackColor = System.Drawing.Color.LimeGreen;
            this.btnSettApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSettApp.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnSettApp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSettApp.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSettApp.ForeColor = System.Drawing.Color.White;
            this.btnSettApp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSettApp.Location = new System.Drawing.Point(3, 378);
            this.btnSettApp.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.btnSettApp.Name = "btnSettApp";
            this.btnSettApp.Size = new System.Drawing.Size(236, 56);
            this.btnSettApp.TabIndex = 20;
            this.btnSettApp.Text = "Настройки из конфига TeltaRex";
            this.btnSettApp.UseVisualStyleBackColor = false;
            this.btnSettApp.Click += new System.EventHandler(this.btnSettApp_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbSQLVersText);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 437);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(236, 92);
            this.panel1.TabIndex = 18;
            // 
            // tbSQLVersText
            // 
            this.tbSQLVersText.BackColor = System.Drawing.SystemColors.Control;
            this.tbSQLVersText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbSQLVersText.Location = new System.Drawing.Point(0, 0);
            this.tbSQLVersText.Multiline = true;
            this.tbSQLVersText.Name = "tbSQLVersText";
            this.tbSQLVersText.ReadOnly = true;
            this.tbSQLVersText.Size = new System.Drawing.Size(236, 92);
            this.tbSQLVersText.TabIndex = 0;
            // 
            // cbDatabaseName
            // 
            this.cbDatabaseName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDatabaseName.FormattingEnabled = true;
            this.cbDatabaseName.Location = new System.Drawing.Point(3, 250);
            this.cbDatabaseName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbDatabaseName.Name = "cbDatabaseName";
            this.cbDatabaseName.Size = new System.Drawing.Size(236, 24);
            this.cbDatabaseName.TabIndex = 16;
            this.cbDatabaseName.DropDown += new System.EventHandler(this.cbDatabaseName_DropDown);
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblServer.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblServer.Location = new System.Drawing.Point(3, 0);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(236, 31);
            this.lblServer.TabIndex = 1;
            this.lblServer.Text = "Сервер";
            this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbSrv
            // 
            this.tbSrv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSrv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbSrv.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbSrv.Location = new System.Drawing.Point(3, 33);
            this.tbSrv.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbSrv.Name = "tbSrv";
            this.tbSrv.Size = new System.Drawing.Size(236, 26);
            this.tbSrv.TabIndex = 2;
            // 
            // lblBase
            // 
            this.lblBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBase.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblBase.Location = new System.Drawing.Point(3, 217);
            this.lblBase.Name = "lblBase";
            this.lblBase.Size = new System.Drawing.Size(236, 31);
            this.lblBase.TabIndex = 7;
            this.lblBase.Text = "Имя базы данных";
            this.lblBase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUser
            // 
            this.lblUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUser.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblUser.Location = new System.Drawing.Point(3, 93);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(236, 31);
            this.lblUser.TabIndex = 3;
            this.lblUser.Text = "Пользователь";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbPass
            // 
            this.tbPass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPass.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbPass.Location = new System.Drawing.Point(3, 188);
            this.tbPass.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbPass.Name = "tbPass";
            this.tbPass.PasswordChar = '*';
            this.tbPass.Size = new System.Drawing.Size(236, 26);
            this.tbPass.TabIndex = 6;
            // 
            // tbUsr
            // 
            this.tbUsr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUsr.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbUsr.Location = new System.Drawing.Point(3, 126);
            this.tbUsr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUsr.Name = "tbUsr";
            this.tbUsr.Size = new System.Drawing.Size(236, 26);
            this.tbUsr.TabIndex = 4;
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassword.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPassword.Location = new System.Drawing.Point(3, 155);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(236, 31);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Пароль";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bSave
            // 
            this.bSave.BackColor = System.Drawing.Color.DarkOrange;
            this.bSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bSave.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSave.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bSave.ForeColor = System.Drawing.Color.White;
            this.bSave.Location = new System.Drawing.Point(3, 316);
            this.bSave.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(236, 56);
            this.bSave.TabIndex = 9;
            this.bSave.Text = "Сохранить/тест подключения";
            this.bSave.UseVisualStyleBackColor = false;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // chbIsLocalDB
            // 
            this.chbIsLocalDB.AutoSize = true;
            this.chbIsLocalDB.Location = new System.Drawing.Point(3, 282);
            this.chbIsLocalDB.Name = "chbIsLocalDB";
            this.chbIsLocalDB.Size = new System.Drawing.Size(81, 20);
            this.chbIsLocalDB.TabIndex = 19;
            this.chbIsLocalDB.Text = "LocalDB";
            this.chbIsLocalDB.UseVisualStyleBackColor = true;
            // 
            // kwcOptions
            // 
            this.kwcOptions.AllowDroppingPages = false;
            this.kwcOptions.AllowPageDrag = true;
            this.kwcOptions.AllowPageReorder = false;
            this.kwcOptions.AllowResizing = false;
            this.kwcOptions.AllowTabFocus = false;
            this.kwcOptions.Button.CloseButton.AllowInheritExtraText = false;
            this.kwcOptions.Button.CloseButton.AllowInheritImage = false;
            this.kwcOptions.Button.CloseButton.AllowInheritText = false;
            this.kwcOptions.Button.CloseButton.AllowInheritToolTipTitle = false;
            this.kwcOptions.Button.CloseButton.UniqueName = "e29ad404d758446ea91e4cb35f50d5ac";
            this.kwcOptions.Button.CloseButtonShortcut = System.Windows.Forms.Keys.None;
            this.kwcOptions.MaximumSize = new System.Drawing.Size(242, 0);
            this.kwcOptions.MinimumSize = new System.Drawing.Size(242, 0);
            this.kwcOptions.Name = "kwcOptions";
            this.kwcOptions.NavigatorMode = Krypton.Navigator.NavigatorMode.HeaderBarCheckButtonGroup;
            this.kwcOptions.Pages.AddRange(new Krypton.Navigator.KryptonPage[] {
            this.kpTreeBase,
            this.kpConnection});
            this.kwcOptions.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSystemExplorerStyle;
            this.kwcOptions.SelectedIndex = 1;
            this.kwcOptions.UniqueName = "kwcOptions";
            // 
            // kpTreeBase
            // 
            this.kpTreeBase.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpTreeBase.Controls.Add(this.tvTables);
            this.kpTreeBase.Flags = 65534;
            this.kpTreeBase.LastVisibleSet = true;
            this.kpTreeBase.MaximumSize = new System.Drawing.Size(242, 0);
            this.kpTreeBase.MinimumSize = new System.Drawing.Size(242, 0);
            this.kpTreeBase.Name = "kpTreeBase";
            this.kpTreeBase.Size = new System.Drawing.Size(242, 0);
            this.kpTreeBase.Text = "Структура";
            this.kpTreeBase.ToolTipTitle = "Page ToolTip";
            this.kpTreeBase.UniqueName = "eb180bcfec8b4d0abb72ce12dd2bd65a";
            // 
            // tvTables
            // 
            this.tvTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvTables.Location = new System.Drawing.Point(0, 0);
            this.tvTables.Name = "tvTables";
            this.tvTables.Size = new System.Drawing.Size(242, 0);
            this.tvTables.TabIndex = 0;
            this.tvTables.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTables_NodeMouseClick);
            this.tvTables.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTables_NodeMouseDoubleClick);
            // 
            // kwcQuery
            // 
            this.kwcQuery.AllowPageDrag = true;
            this.kwcQuery.AllowTabFocus = false;
            this.kwcQuery.Button.ButtonSpecs.AddRange(new Krypton.Navigator.ButtonSpecNavigator[] {
            this.btnsnAddTab});
            this.kwcQuery.Button.CloseButton.AllowInheritExtraText = false;
            this.kwcQuery.Button.CloseButton.AllowInheritImage = false;
            this.kwcQuery.Button.CloseButton.AllowInheritText = false;
            this.kwcQuery.Button.CloseButton.AllowInheritToolTipTitle = false;
            this.kwcQuery.Button.CloseButton.Orientation = Krypton.Toolkit.PaletteButtonOrientation.FixedLeft;
            this.kwcQuery.Button.CloseButton.UniqueName = "8cbdc025cf7d43a39073b9988491a59a";
            this.kwcQuery.Button.CloseButtonAction = Krypton.Navigator.CloseButtonAction.None;
            this.kwcQuery.Button.CloseButtonShortcut = System.Windows.Forms.Keys.None;
            this.kwcQuery.Button.ContextButtonShortcut = System.Windows.Forms.Keys.None;
            this.kwcQuery.Button.NextButtonShortcut = System.Windows.Forms.Keys.None;
            this.kwcQuery.Button.PreviousButtonShortcut = System.Windows.Forms.Keys.None;
            this.kwcQuery.DisposeOnRemove = false;
            this.kwcQuery.Name = "kwcQuery";
            this.kwcQuery.NavigatorMode = Krypton.Navigator.NavigatorMode.BarRibbonTabGroup;
            this.kwcQuery.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSystemExplorerStyle;
            this.kwcQuery.UniqueName = "kwcQuery";
            // 
            // btnsnAddTab
            // 
            this.btnsnAddTab.Image = Console.Properties.Resources.Plus16;
            this.btnsnAddTab.Orientation = Krypton.Toolkit.PaletteButtonOrientation.FixedLeft;
            this.btnsnAddTab.ToolTipTitle = "ДобавитьВкладку";
            this.btnsnAddTab.UniqueName = "4f9fd70409294923a55857aa2e58aaa5";
            this.btnsnAddTab.Click += new System.EventHandler(this.buttonSpecNavigator1_Click);
            // 
            // kryptonContextMenuMonthCalendar1
            // 
            this.kryptonContextMenuMonthCalendar1.SelectionEnd = new System.DateTime(2021, 11, 20, 0, 0, 0, 0);
            this.kryptonContextMenuMonthCalendar1.SelectionStart = new System.DateTime(2021, 11, 20, 0, 0, 0, 0);
            this.kryptonContextMenuMonthCalendar1.TodayDate = new System.DateTime(2021, 11, 20, 0, 0, 0, 0);
            // 
            // kryptonPage1
            // 
            this.kryptonPage1.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage1.Flags = 65534;
            this.kryptonPage1.LastVisibleSet = true;
            this.kryptonPage1.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage1.Name = "kryptonPage1";
            this.kryptonPage1.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage1.Text = "kryptonPage1";
            this.kryptonPage1.ToolTipTitle = "Page ToolTip";
            this.kryptonPage1.UniqueName = "558ab5a84b5748ea906772bad1017572";
            // 
            // kryptonPage2
            // 
            this.kryptonPage2.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage2.Flags = 65534;
            this.kryptonPage2.LastVisibleSet = true;
            this.kryptonPage2.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage2.Name = "kryptonPage2";
            this.kryptonPage2.Size = new System.Drawing.Size(248, 119);
            this.kryptonPage2.Text = "kryptonPage2";
            this.kryptonPage2.ToolTipTitle = "Page ToolTip";
            this.kryptonPage2.UniqueName = "d585cd3b92a143fd9e579aa76a5cab57";
            // 
            // kryptonPage3
            // 
            this.kryptonPage3.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage3.Flags = 65534;
            this.kryptonPage3.LastVisibleSet = true;
            this.kryptonPage3.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage3.Name = "kryptonPage3";
            this.kryptonPage3.Size = new System.Drawing.Size(1035, 531);
            this.kryptonPage3.Text = "kryptonPage3";
            this.kryptonPage3.ToolTipTitle = "Page ToolTip";
            this.kryptonPage3.UniqueName = "3329bf8d62a84ada81c694e9db1820ed";
            // 
            // kryptonWorkspaceCell1
            // 
            this.kryptonWorkspaceCell1.AllowPageDrag = true;
            this.kryptonWorkspaceCell1.AllowTabFocus = false;
            this.kryptonWorkspaceCell1.Name = "kryptonWorkspaceCell1";
            this.kryptonWorkspaceCell1.Pages.AddRange(new Krypton.Navigator.KryptonPage[] {
            this.kryptonPage4,
            this.kryptonPage5});
            this.kryptonWorkspaceCell1.SelectedIndex = 0;
            this.kryptonWorkspaceCell1.UniqueName = "1c1201ba24d04d64914273dd720852c5";
            // 
            // kryptonPage4
            // 
            this.kryptonPage4.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage4.Flags = 65534;
            this.kryptonPage4.LastVisibleSet = true;
            this.kryptonPage4.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage4.Name = "kryptonPage4";
            this.kryptonPage4.Size = new System.Drawing.Size(248, 119);
            this.kryptonPage4.Text = "kryptonPage4";
            this.kryptonPage4.ToolTipTitle = "Page ToolTip";
            this.kryptonPage4.UniqueName = "ec8928e2f5d049dbaeb2ccfe0d748b41";
            // 
            // kryptonPage5
            // 
            this.kryptonPage5.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage5.Flags = 65534;
            this.kryptonPage5.LastVisibleSet = true;
            this.kryptonPage5.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage5.Name = "kryptonPage5";
            this.kryptonPage5.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage5.Text = "kryptonPage5";
            this.kryptonPage5.ToolTipTitle = "Page ToolTip";
            this.kryptonPage5.UniqueName = "d45c9906674248cfa238747916cd30ee";
            // 
            // kryptonContextMenuItem2
            // 
            this.kryptonContextMenuItem2.Text = "Menu Item";
            // 
            // kryptonContextMenuItem1
            // 
            this.kryptonContextMenuItem1.Text = "Menu Item";
            // 
            // buttonSpecAppMenu1..8
            // 
            this.buttonSpecAppMenu1.UniqueName = "bdba49e4aa5542c789a692b494df18e2";
            this.buttonSpecAppMenu2.UniqueName = "0336483392304f398b924cb2b52102cb";
            this.buttonSpecAppMenu3.UniqueName = "5a977e6b4338438ba9a9ee5cf03e7373";
            this.buttonSpecAppMenu4.UniqueName = "cef2476b6c10413191ddf9cca31cc570";
            this.buttonSpecAppMenu5.UniqueName = "d623efc833df4ec3aae790de69f73c6f";
            this.buttonSpecAppMenu6.UniqueName = "c6e2a9a7742640ed95003df4f44e19d2";
            this.buttonSpecAppMenu7.UniqueName = "f6d1229df95d4e459793798a6f41bae2";
            this.buttonSpecAppMenu8.UniqueName = "2b57bc2abf1d4362a6d083a05590dcb4";
            // 
            // krbMain
            // 
            this.krbMain.InDesignHelperMode = false;
            this.krbMain.Name = "krbMain";
            this.krbMain.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSunkenOffice2007;
            this.krbMain.QATLocation = Krypton.Ribbon.QATLocation.Hidden;
            this.krbMain.RibbonAppButton.AppButtonImage = null;
            this.krbMain.RibbonAppButton.AppButtonMenuItems.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuHeading2,
            this.kcmiShowConnect,
            this.kcmiShowBDTree,
            this.kryptonContextMenuHeading3,
            this.kcmiReadConfig});
            this.krbMain.RibbonAppButton.AppButtonSpecs.AddRange(new Krypton.Ribbon.ButtonSpecAppMenu[] {
            this.bsamHelp,
            this.bsamExit});
            this.krbMain.RibbonAppButton.AppButtonText = "Меню";
            this.krbMain.RibbonAppButton.AppButtonTextColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.krbMain.RibbonAppButton.AppButtonToolTipStyle = Krypton.Toolkit.LabelStyle.NormalPanel;
            this.krbMain.RibbonShortcuts.ToggleKeyboardAccess1 = System.Windows.Forms.Keys.None;
            this.krbMain.RibbonShortcuts.ToggleKeyboardAccess2 = System.Windows.Forms.Keys.None;
            this.krbMain.RibbonShortcuts.ToggleMinimizeMode = System.Windows.Forms.Keys.None;
            this.krbMain.RibbonStyles.BackStyle = Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.krbMain.RibbonTabs.AddRange(new Krypton.Ribbon.KryptonRibbonTab[] {
            this.krtAction,
            this.krbQueries,
            this.krtbAutoRepairDB});
            this.krbMain.SelectedContext = null;
            this.krbMain.SelectedTab = this.krtAction;
            this.krbMain.ShowMinimizeButton = false;
            this.krbMain.Size = new System.Drawing.Size(1037, 135);
            this.krbMain.TabIndex = 5;
            // 
            // kryptonContextMenuHeading2
            // 
            this.kryptonContextMenuHeading2.ExtraText = "";
            this.kryptonContextMenuHeading2.Text = "Опции";
            // 
            // kcmiShowConnect
            // 
            this.kcmiShowConnect.Checked = true;
            this.kcmiShowConnect.CheckOnClick = true;
            this.kcmiShowConnect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.kcmiShowConnect.Image = Console.Properties.Resources.btnTest;
            this.kcmiShowConnect.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.kcmiShowConnect.Text = "Подключение к БД";
            this.kcmiShowConnect.CheckedChanged += new System.EventHandler(this.kcmiShowConnect_CheckedChanged);
            // 
            // kcmiShowBDTree
            // 
            this.kcmiShowBDTree.Checked = true;
            this.kcmiShowBDTree.CheckOnClick = true;
            this.kcmiShowBDTree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.kcmiShowBDTree.Image = Console.Properties.Resources.DatabaseOpen32;
            this.kcmiShowBDTree.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.kcmiShowBDTree.Text = "Структура базы данных";
            this.kcmiShowBDTree.Click += new System.EventHandler(this.kcmiShowBDTree_Click);
            // 
            // kryptonContextMenuHeading3
            // 
            this.kryptonContextMenuHeading3.ExtraText = "";
            this.kryptonContextMenuHeading3.Text = "Дополнительно";
            // 
            // kcmiReadConfig
            // 
            this.kcmiReadConfig.Image = Console.Properties.Resources.HotKeys24;
            this.kcmiReadConfig.Text = "Прочитать конфиг TeltaRex";
            this.kcmiReadConfig.Click += new System.EventHandler(this.kcmiReadConfig_Click);
            // 
            // bsamHelp
            // 
            this.bsamHelp.Image = Console.Properties.Resources.Help32;
            this.bsamHelp.Text = "О программе";
            this.bsamHelp.ToolTipImage = Console.Properties.Resources.Help32;
            this.bsamHelp.UniqueName = "751b8a4dbd344f28985766ffb78a83a7";
            this.bsamHelp.Click += new System.EventHandler(this.bsamHelp_Click);
            // 
            // bsamExit
            // 
            this.bsamExit.Image = Console.Properties.Resources.Exit;
            this.bsamExit.Text = "Выход";
            this.bsamExit.UniqueName = "ea718acc9cd046c283a8bea9e6b84892";
            this.bsamExit.Click += new System.EventHandler(this.bsamExit_Click);
            // 
            // krtAction
            // 
            this.krtAction.Groups.AddRange(new Krypton.Ribbon.KryptonRibbonGroup[] {
            this.kryptonRibbonGroup1});
            this.krtAction.Text = "Действия";
            // 
            // kryptonRibbonGroup1
            // 
            this.kryptonRibbonGroup1.AllowCollapsed = false;
            this.kryptonRibbonGroup1.DialogBoxLauncher = false;
            this.kryptonRibbonGroup1.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple1});
            this.kryptonRibbonGroup1.TextLine1 = "Быстрые действия";
            // 
            // kryptonRibbonGroupTriple1
            // 
            this.kryptonRibbonGroupTriple1.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.krgbStart,
            this.krgbAddTab,
            this.krgbDelTab});
            // 
            // krgbStart
            // 
            this.krgbStart.ImageLarge = Console.Properties.Resources.Play32;
            this.krgbStart.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.krgbStart.TextLine1 = "Выполнить";
            this.krgbStart.Click += new System.EventHandler(this.krgbStart_Click);
            // 
            // krgbAddTab
            // 
            this.krgbAddTab.ImageLarge = Console.Properties.Resources.Plus32;
            this.krgbAddTab.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.N)));
            this.krgbAddTab.TextLine1 = "Добавить";
            this.krgbAddTab.TextLine2 = "Вкладку";
            this.krgbAddTab.Click += new System.EventHandler(this.krgbAddTab_Click);
            // 
            // krgbDelTab
            // 
            this.krgbDelTab.ImageLarge = Console.Properties.Resources.Minus32;
            this.krgbDelTab.TextLine1 = "Удалить";
            this.krgbDelTab.TextLine2 = "Вкладку";
            this.krgbDelTab.Click += new System.EventHandler(this.krgbDelTab_Click);
            // 
            // krbQueries
            // 
            this.krbQueries.Groups.AddRange(new Krypton.Ribbon.KryptonRibbonGroup[] {
            this.kryptonRibbonGroup2,
            this.kryptonRibbonGroup4,
            this.kryptonRibbonGroup3});
            this.krbQueries.Text = "Запросы";
            // 
            // kryptonRibbonGroup2
            // 
            this.kryptonRibbonGroup2.AllowCollapsed = false;
            this.kryptonRibbonGroup2.DialogBoxLauncher = false;
            this.kryptonRibbonGroup2.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple3});
            this.kryptonRibbonGroup2.TextLine1 = "Бекап";
            this.kryptonRibbonGroup2.TextLine2 = "и восстановление";
            // 
            // kryptonRibbonGroupTriple3
            // 
            this.kryptonRibbonGroupTriple3.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.btnBackUp,
            this.btnRestoreDB,
            this.btnAttachDB});
            // 
            // btnBackUp
            // 
            this.btnBackUp.TextLine1 = "Бекап";
            this.btnBackUp.Click += new System.EventHandler(this.btnBackUp_Click);
            // 
            // btnRestoreDB
            // 
            this.btnRestoreDB.TextLine1 = "Восстановить";
            this.btnRestoreDB.TextLine2 = "БД";
            this.btnRestoreDB.Click += new System.EventHandler(this.btnRestoreBD_Click);
            // 
            // btnAttachDB
            // 
            this.btnAttachDB.TextLine1 = "Присоединить";
            this.btnAttachDB.TextLine2 = "БД";
            this.btnAttachDB.Click += new System.EventHandler(this.btnAttachBD_Click);
            // 
            // kryptonRibbonGroup4
            // 
            this.kryptonRibbonGroup4.AllowCollapsed = false;
            this.kryptonRibbonGroup4.DialogBoxLauncher = false;
            this.kryptonRibbonGroup4.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple4,
            this.kryptonRibbonGroupLines1});
            // 
            // kryptonRibbonGroupTriple4
            // 
            this.kryptonRibbonGroupTriple4.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.btnRepairBD});
            // 
            // btnRepairBD
            // 
            this.btnRepairBD.TextLine1 = "Исправление БД";
            this.btnRepairBD.TextLine2 = "(Suspect)";
            this.btnRepairBD.Click += new System.EventHandler(this.btnRepairDB_Click);
            // 
            // kryptonRibbonGroup3
            // 
            this.kryptonRibbonGroup3.AllowCollapsed = false;
            this.kryptonRibbonGroup3.DialogBoxLauncher = false;
            this.kryptonRibbonGroup3.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple2});
            this.kryptonRibbonGroup3.TextLine1 = "Полезные";
            this.kryptonRibbonGroup3.TextLine2 = "запросы";
            // 
            // kryptonRibbonGroupTriple2
            // 
            this.kryptonRibbonGroupTriple2.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.btnServerReplName,
            this.btnRenameServer,
            this.btnUpdSysMerge});
            // 
            // btnServerReplName
            // 
            this.btnServerReplName.TextLine1 = "Проверка";
            this.btnServerReplName.TextLine2 = "имени сервера";
            this.btnServerReplName.Click += new System.EventHandler(this.btnServerReplName_Click);
            // 
            // btnRenameServer
            // 
            this.btnRenameServer.TextLine1 = "Изменение";
            this.btnRenameServer.TextLine2 = "имени сервера";
            this.btnRenameServer.Click += new System.EventHandler(this.btnRenameServer_Click);
            // 
            // btnUpdSysMerge
            // 
            this.btnUpdSysMerge.TextLine1 = "Расширение";
            this.btnUpdSysMerge.TextLine2 = "диапазона";
            this.btnUpdSysMerge.Click += new System.EventHandler(this.btnUpdSysMerge_Click);
            // 
            // krtbAutoRepairDB
            // 
            this.krtbAutoRepairDB.Groups.AddRange(new Krypton.Ribbon.KryptonRibbonGroup[] {
            this.kryptonRibbonGroup5});
            this.krtbAutoRepairDB.Text = "Сервис базы данных";
            // 
            // kryptonRibbonGroup5
            // 
            this.kryptonRibbonGroup5.AllowCollapsed = false;
            this.kryptonRibbonGroup5.DialogBoxLauncher = false;
            this.kryptonRibbonGroup5.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple7,
            this.kryptonRibbonGroupSeparator1,
            this.kryptonRibbonGroupTriple6,
            this.kryptonRibbonGroupTriple8});
            // 
            // kryptonRibbonGroupTriple7
            // 
            this.kryptonRibbonGroupTriple7.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.krgbAnalizDB});
            // 
            // krgbAnalizDB
            // 
            this.krgbAnalizDB.TextLine1 = "Анализ";
            this.krgbAnalizDB.TextLine2 = "базы данных";
            this.krgbAnalizDB.Click += new System.EventHandler(this.krgbAnalizDB_Click);
            // 
            // kryptonRibbonGroupTriple6
            // 
            this.kryptonRibbonGroupTriple6.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.krgbNomenclature,
            this.krgbOperation,
            this.krgbSystem});
            // 
            // krgbNomenclature
            // 
            this.krgbNomenclature.ButtonType = Krypton.Ribbon.GroupButtonType.DropDown;
            this.krgbNomenclature.KryptonContextMenu = this.kcmNomenclature;
            this.krgbNomenclature.TextLine1 = "Номенклатура";
            // 
            // kcmNomenclature
            // 
            this.kcmNomenclature.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems3});
            this.kcmNomenclature.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSunkenOffice2007;
            // 
            // kryptonContextMenuItems3
            // 
            this.kryptonContextMenuItems3.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.cmsGoodsCode,
            this.cmsPartnersCode,
            this.cmsGoodWeightBarcode,
            this.cmsGoodNoGroup,
            this.cmsGoodNoOperation,
            this.cmsGoodStatus,
            this.cmsGoodVatGroup,
            this.cmsGoodMeasure,
            this.cmsDoubleGoods,
            this.cmsDoublePartners,
            this.cmsDoubleRecipes,
            this.cmsRecipesNoIngredients,
            this.cmsGoodOtherFix});
            // 
            // cmsGoodsCode
            // 
            this.cmsGoodsCode.Tag = "cmsGoodsCode";
            this.cmsGoodsCode.Text = "Коды товаров";
            this.cmsGoodsCode.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsPartnersCode
            // 
            this.cmsPartnersCode.Tag = "cmsPartnersCode";
            this.cmsPartnersCode.Text = "Коды партнеров";
            this.cmsPartnersCode.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsGoodWeightBarcode
            // 
            this.cmsGoodWeightBarcode.Tag = "cmsGoodWeightBarcode";
            this.cmsGoodWeightBarcode.Text = "Весовой штрихкод";
            this.cmsGoodWeightBarcode.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsGoodNoGroup
            // 
            this.cmsGoodNoGroup.Tag = "cmsGoodNoGroup";
            this.cmsGoodNoGroup.Text = "Товары без групп";
            this.cmsGoodNoGroup.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsGoodNoOperation
            // 
            this.cmsGoodNoOperation.Tag = "cmsGoodNoOperation";
            this.cmsGoodNoOperation.Text = "Товары без операций";
            this.cmsGoodNoOperation.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsGoodStatus
            // 
            this.cmsGoodStatus.Tag = "cmsGoodStatus";
            this.cmsGoodStatus.Text = "Состояние товара";
            this.cmsGoodStatus.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsGoodVatGroup
            // 
            this.cmsGoodVatGroup.Tag = "cmsGoodVatGroup";
            this.cmsGoodVatGroup.Text = "НДС товаров";
            this.cmsGoodVatGroup.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsGoodMeasure
            // 
            this.cmsGoodMeasure.Tag = "cmsGoodMeasure";
            this.cmsGoodMeasure.Text = "Единица измерения";
            this.cmsGoodMeasure.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsDoubleGoods
            // 
            this.cmsDoubleGoods.Tag = "cmsDoubleGoods";
            this.cmsDoubleGoods.Text = "Дублирующиеся товары";
            this.cmsDoubleGoods.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsDoublePartners
            // 
            this.cmsDoublePartners.Tag = "cmsDoublePartners";
            this.cmsDoublePartners.Text = "Дублирующиеся партнеры";
            this.cmsDoublePartners.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsDoubleRecipes
            // 
            this.cmsDoubleRecipes.Tag = "cmsDoubleRecipes";
            this.cmsDoubleRecipes.Text = "Дублирующиеся партнеры";
            this.cmsDoubleRecipes.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsRecipesNoIngredients
            // 
            this.cmsRecipesNoIngredients.Tag = "cmsRecipesNoIngredients";
            this.cmsRecipesNoIngredients.Text = "Рецепты без ингредиентов";
            this.cmsRecipesNoIngredients.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // cmsGoodOtherFix
            // 
            this.cmsGoodOtherFix.Tag = "cmsGoodOtherFix";
            this.cmsGoodOtherFix.Text = "Прочие исправления товаров";
            this.cmsGoodOtherFix.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // krgbOperation
            // 
            this.krgbOperation.ButtonType = Krypton.Ribbon.GroupButtonType.DropDown;
            this.krgbOperation.KryptonContextMenu = this.kcmOperations;
            this.krgbOperation.TextLine1 = "Операции";
            // 
            // kcmOperations
            // 
            this.kcmOperations.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems4});
            this.kcmOperations.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSunkenOffice2007;
            // 
            // kryptonContextMenuItems4
            // 
            this.kryptonContextMenuItems4.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItem6,
            this.kryptonContextMenuItem7});
            // 
            // kryptonContextMenuItem6
            // 
            this.kryptonContextMenuItem6.Tag = "cmsDateOperations";
            this.kryptonContextMenuItem6.Text = "Дата в операциях";
            this.kryptonContextMenuItem6.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // kryptonContextMenuItem7
            // 
            this.kryptonContextMenuItem7.Tag = "cmsPartnerOperations";
            this.kryptonContextMenuItem7.Text = "Партнер в операциях";
            this.kryptonContextMenuItem7.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // krgbSystem
            // 
            this.krgbSystem.ButtonType = Krypton.Ribbon.GroupButtonType.DropDown;
            this.krgbSystem.KryptonContextMenu = this.kcmSystem;
            this.krgbSystem.TextLine1 = "Система";
            // 
            // kcmSystem
            // 
            this.kcmSystem.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems5});
            this.kcmSystem.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSunkenOffice2007;
            // 
            // kryptonContextMenuItems5
            // 
            this.kryptonContextMenuItems5.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItem8,
            this.kryptonContextMenuItem9,
            this.kryptonContextMenuItem10});
            // 
            // kryptonContextMenuItem8
            // 
            this.kryptonContextMenuItem8.Tag = "cmsSeparatorWin";
            this.kryptonContextMenuItem8.Text = "Разделитель в ОС";
            this.kryptonContextMenuItem8.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // kryptonContextMenuItem9
            // 
            this.kryptonContextMenuItem9.Tag = "cmsLocalizationSQL";
            this.kryptonContextMenuItem9.Text = "Локализация MSSQL";
            this.kryptonContextMenuItem9.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // kryptonContextMenuItem10
            // 
            this.kryptonContextMenuItem10.Tag = "cmsRootFolder";
            this.kryptonContextMenuItem10.Text = "Права доступа на папки МИ";
            this.kryptonContextMenuItem10.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // kryptonRibbonGroupTriple8
            // 
            this.kryptonRibbonGroupTriple8.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.krgbDataBase,
            this.krgbBackUp});
            // 
            // krgbDataBase
            // 
            this.krgbDataBase.ButtonType = Krypton.Ribbon.GroupButtonType.DropDown;
            this.krgbDataBase.KryptonContextMenu = this.kcmOther;
            this.krgbDataBase.TextLine1 = "База данных";
            // 
            // kcmOther
            // 
            this.kcmOther.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems6});
            this.kcmOther.PaletteMode = Krypton.Toolkit.PaletteMode.ProfessionalSunkenOffice2007;
            // 
            // kryptonContextMenuItems6
            // 
            this.kryptonContextMenuItems6.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItem11,
            this.kryptonContextMenuItem12,
            this.kryptonContextMenuItem13,
            this.kryptonContextMenuItem14});
            // 
            // kryptonContextMenuItem11
            // 
            this.kryptonContextMenuItem11.Tag = "cmsDoubleConfig";
            this.kryptonContextMenuItem11.Text = "Дубли в настройках";
            this.kryptonContextMenuItem11.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // kryptonContextMenuItem12
            // 
            this.kryptonContextMenuItem12.Tag = "cmsDoubleVatGroup";
            this.kryptonContextMenuItem12.Text = "Дубли в НДС";
            this.kryptonContextMenuItem12.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // kryptonContextMenuItem13
            // 
            this.kryptonContextMenuItem13.Tag = "cmsClearDataBase";
            this.kryptonContextMenuItem13.Text = "Очистить базу данных";
            this.kryptonContextMenuItem13.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // kryptonContextMenuItem14
            // 
            this.kryptonContextMenuItem14.Tag = "cmsResetPassword";
            this.kryptonContextMenuItem14.Text = "Сбросить пароль";
            this.kryptonContextMenuItem14.Click += new System.EventHandler(this.cmsRepairFixDB_Click);
            // 
            // krgbBackUp
            // 
            this.krgbBackUp.ButtonType = Krypton.Ribbon.GroupButtonType.Check;
            this.krgbBackUp.Checked = true;
            this.krgbBackUp.TextLine1 = "Сделать Бекап БД";
            this.krgbBackUp.Click += new System.EventHandler(this.krgbBackUp_Click);
            this.krgbBackUp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.krgbBackUp_PropertyChanged);
            // 
            // ofdFileName
            // 
            this.ofdFileName.Tag = "ofdFileName";
            // 
            // cmsDBTables
            // 
            this.cmsDBTables.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsDBTables.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsDBTables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stmiSelect,
            this.tsmiUpdate,
            this.tsmiInsert,
            this.tsmiDelete});
            this.cmsDBTables.Name = "cmsBDTables";
            this.cmsDBTables.Size = new System.Drawing.Size(128, 100);
            // 
            // stmiSelect
            // 
            this.stmiSelect.Name = "stmiSelect";
            this.stmiSelect.Size = new System.Drawing.Size(127, 24);
            this.stmiSelect.Text = "Select";
            this.stmiSelect.Click += new System.EventHandler(this.stmiSelect_Click);
            // 
            // tsmiUpdate
            // 
            this.tsmiUpdate.Name = "tsmiUpdate";
            this.tsmiUpdate.Size = new System.Drawing.Size(127, 24);
            this.tsmiUpdate.Text = "Update";
            this.tsmiUpdate.Click += new System.EventHandler(this.tsmiUpdate_Click);
            // 
            // tsmiInsert
            // 
            this.tsmiInsert.Name = "tsmiInsert";
            this.tsmiInsert.Size = new System.Drawing.Size(127, 24);
            this.tsmiInsert.Text = "Insert";
            this.tsmiInsert.Click += new System.EventHandler(this.tsmiInsert_Click);
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.Size = new System.Drawing.Size(127, 24);
            this.tsmiDelete.Text = "Delete";
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            // 
            // nfiTrayCons
            // 
            this.nfiTrayCons.ContextMenuStrip = this.cmsClosed;
            this.nfiTrayCons.Icon = ((System.Drawing.Icon)(resources.GetObject("nfiTrayCons.Icon")));
            this.nfiTrayCons.Text = "TeltaRex. Console";
            this.nfiTrayCons.Visible = true;
            this.nfiTrayCons.MouseClick += new System.Windows.Forms.MouseEventHandler(this.nfiTrayCons_MouseClick);
            this.nfiTrayCons.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.nfiTrayCons_MouseDoubleClick);
            // 
            // cmsClosed
            // 
            this.cmsClosed.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsClosed.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsClosed.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExit});
            this.cmsClosed.Name = "cmsClosed";
            this.cmsClosed.Size = new System.Drawing.Size(127, 30);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Image = Console.Properties.Resources.Exit;
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(126, 26);
            this.tsmiExit.Text = "Выход";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // kryptonContextMenuCheckButton1
            // 
            this.kryptonContextMenuCheckButton1.Text = "CheckButton";
            // 
            // kryptonContextMenuRadioButton1
            // 
            this.kryptonContextMenuRadioButton1.ExtraText = "";
            // 
            // kssInfo
            // 
            this.kssInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kssInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.kssInfo.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.kssInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslCurRow,
            this.tsslAllRow});
            this.kssInfo.Location = new System.Drawing.Point(0, 702);
            this.kssInfo.Name = "kssInfo";
            this.kssInfo.Size = new System.Drawing.Size(1037, 25);
            this.kssInfo.TabIndex = 0;
            // 
            // tsslCurRow
            // 
            this.tsslCurRow.Name = "tsslCurRow";
            this.tsslCurRow.Size = new System.Drawing.Size(0, 19);
            // 
            // tsslAllRow
            // 
            this.tsslAllRow.Name = "tsslAllRow";
            this.tsslAllRow.Size = new System.Drawing.Size(0, 22);
            // 
            // kryptonRibbonGroupComboBox1
            // 
            this.kryptonRibbonGroupComboBox1.DropDownWidth = 121;
            this.kryptonRibbonGroupComboBox1.FormattingEnabled = false;
            this.kryptonRibbonGroupComboBox1.ItemHeight = 19;
            this.kryptonRibbonGroupComboBox1.Text = "";
            // 
            // kryptonRibbonGroupComboBox2
            // 
            this.kryptonRibbonGroupComboBox2.DropDownWidth = 121;
            this.kryptonRibbonGroupComboBox2.FormattingEnabled = false;
            this.kryptonRibbonGroupComboBox2.ItemHeight = 19;
            this.kryptonRibbonGroupComboBox2.Text = "Операции";
            // 
            // kryptonRibbonGroupComboBox3
            // 
            this.kryptonRibbonGroupComboBox3.DropDownWidth = 121;
            this.kryptonRibbonGroupComboBox3.FormattingEnabled = false;
            this.kryptonRibbonGroupComboBox3.ItemHeight = 19;
            this.kryptonRibbonGroupComboBox3.Text = "Система";
            // 
            // kryptonRibbonGroupTriple5
            // 
            this.kryptonRibbonGroupTriple5.Items.AddRange(new Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.kryptonRibbonGroupComboBox1,
            this.kryptonRibbonGroupComboBox2,
            this.kryptonRibbonGroupComboBox3});
            // 
            // kryptonRibbonGroupCheckBox1
            // 
            this.kryptonRibbonGroupCheckBox1.TextLine1 = "Сделать бекап";
            this.kryptonRibbonGroupCheckBox1.TextLine2 = "базы данных";
            // 
            // kryptonContextMenuItems2
            // 
            this.kryptonContextMenuItems2.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItem3});
            // 
            // kryptonContextMenuItem3
            // 
            this.kryptonContextMenuItem3.Text = "Menu Item";
            // 
            // kryptonContextMenuItem5
            // 
            this.kryptonContextMenuItem5.Text = "Menu Item";
            // 
            // kryptonContextMenuItem4
            // 
            this.kryptonContextMenuItem4.Text = "Menu Item";
            // 
            // fConsole_v2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1037, 727);
            this.Controls.Add(this.kwMain);
            this.Controls.Add(this.krbMain);
            this.Controls.Add(this.kssInfo);
            this.CustomCaptionArea = new System.Drawing.Rectangle(440, 0, 597, 30);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fConsole_v2";
            this.Text = "fConsole_v2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fConsole_v2_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fConsole_v2_FormClosed);
            this.Load += new System.EventHandler(this.fConsole_v2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kwMain)).EndInit();
            this.kwMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kpConnection)).EndInit();
            this.kpConnection.ResumeLayout(false);
            this.tlpConnection.ResumeLayout(false);
            this.tlpConnection.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kwcOptions)).EndInit();
            this.kwcOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kpTreeBase)).EndInit();
            this.kpTreeBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kwcQuery)).EndInit();
            this.kwcQuery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell1)).EndInit();
            this.kryptonWorkspaceCell1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.krbMain)).EndInit();
            this.cmsDBTables.ResumeLayout(false);
            this.cmsClosed.ResumeLayout(false);
            this.kssInfo.ResumeLayout(false);
            this.kssInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Krypton.Docking.KryptonDockingManager kdmMain;
        private Krypton.Workspace.KryptonWorkspace kwMain;
        private Krypton.Toolkit.KryptonContextMenuMonthCalendar kryptonContextMenuMonthCalendar1;
        private Krypton.Workspace.KryptonWorkspaceCell kwcQuery;
        private Krypton.Navigator.KryptonPage kryptonPage1;
        private Krypton.Navigator.KryptonPage kryptonPage2;
        private Krypton.Navigator.KryptonPage kryptonPage3;
        private Krypton.Workspace.KryptonWorkspaceCell kwcOptions;
        private Krypton.Navigator.KryptonPage kpTreeBase;
        private Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell1;
        private Krypton.Navigator.KryptonPage kryptonPage4;
        private Krypton.Navigator.KryptonPage kryptonPage5;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem2;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem1;
        private Krypton.Navigator.KryptonPage kpConnection;
        private Krypton.Ribbon.ButtonSpecAppMenu buttonSpecAppMenu1;
        private Krypton.Ribbon.ButtonSpecAppMenu buttonSpecAppMenu2;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems1;
        private Krypton.Ribbon.ButtonSpecAppMenu buttonSpecAppMenu3;
        private Krypton.Ribbon.ButtonSpecAppMenu buttonSpecAppMenu4;
        private Krypton.Ribbon.ButtonSpecAppMenu buttonSpecAppMenu5;
        private Krypton.Ribbon.ButtonSpecAppMenu buttonSpecAppMenu6;
        private Krypton.Ribbon.ButtonSpecAppMenu buttonSpecAppMenu7;
        private Krypton.Ribbon.ButtonSpecAppMenu buttonSpecAppMenu8;
        private Krypton.Ribbon.KryptonRibbon krbMain;
        private Krypton.Toolkit.KryptonContextMenuHeading kryptonContextMenuHeading2;
        private Krypton.Toolkit.KryptonContextMenuItem kcmiShowConnect;
        private Krypton.Toolkit.KryptonContextMenuItem kcmiShowBDTree;
        private Krypton.Navigator.ButtonSpecNavigator btnsnAddTab;
        private Krypton.Ribbon.KryptonRibbonTab krtAction;
        private Krypton.Ribbon.KryptonRibbonGroup kryptonRibbonGroup1;
        private Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple1;
        private Krypton.Ribbon.KryptonRibbonGroupButton krgbStart;
        private Krypton.Ribbon.KryptonRibbonGroupButton krgbAddTab;
        private Krypton.Ribbon.KryptonRibbonGroupButton krgbDelTab;
        private Krypton.Toolkit.KryptonTreeView tvTables;
        private System.Windows.Forms.TableLayoutPanel tlpConnection;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbDatabaseName;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox tbSrv;
        private System.Windows.Forms.Label lblBase;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox tbPass;
        private System.Windows.Forms.TextBox tbUsr;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.CheckBox chbIsLocalDB;
        private Krypton.Toolkit.KryptonContextMenuHeading kryptonContextMenuHeading3;
        private Krypton.Toolkit.KryptonContextMenuItem kcmiReadConfig;
        private System.Windows.Forms.OpenFileDialog ofdFileName;
        private System.Windows.Forms.Button btnSettApp;
        private System.Windows.Forms.TextBox tbSQLVersText;
        private System.Windows.Forms.ContextMenuStrip cmsDBTables;
        private System.Windows.Forms.ToolStripMenuItem stmiSelect;
        private System.Windows.Forms.ToolStripMenuItem tsmiUpdate;
        private System.Windows.Forms.ToolStripMenuItem tsmiInsert;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.NotifyIcon nfiTrayCons;
        private System.Windows.Forms.ContextMenuStrip cmsClosed;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private Krypton.Toolkit.KryptonContextMenuCheckButton kryptonContextMenuCheckButton1;
        private Krypton.Toolkit.KryptonContextMenuRadioButton kryptonContextMenuRadioButton1;
        private Krypton.Ribbon.ButtonSpecAppMenu bsamExit;
        private System.Windows.Forms.ToolStrip kssInfo;
        private System.Windows.Forms.ToolStripStatusLabel tsslCurRow;
        private System.Windows.Forms.ToolStripLabel tsslAllRow;
        private Krypton.Ribbon.KryptonRibbonTab krbQueries;
        private Krypton.Ribbon.KryptonRibbonGroup kryptonRibbonGroup2;
        private Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple3;
        private Krypton.Ribbon.KryptonRibbonGroupButton btnBackUp;
        private Krypton.Ribbon.KryptonRibbonGroupButton btnRestoreDB;
        private Krypton.Ribbon.KryptonRibbonGroupButton btnAttachDB;
        private Krypton.Ribbon.KryptonRibbonGroup kryptonRibbonGroup3;
        private Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple2;
        private Krypton.Ribbon.KryptonRibbonGroupButton btnServerReplName;
        private Krypton.Ribbon.KryptonRibbonGroupButton btnRenameServer;
        private Krypton.Ribbon.KryptonRibbonGroupButton btnUpdSysMerge;
        private Krypton.Ribbon.KryptonRibbonGroup kryptonRibbonGroup4;
        private Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple4;
        private Krypton.Ribbon.KryptonRibbonGroupButton btnRepairBD;
        private Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines1;
        private Krypton.Ribbon.KryptonRibbonTab krtbAutoRepairDB;
        private Krypton.Ribbon.KryptonRibbonGroup kryptonRibbonGroup5;
        private Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple7;
        private Krypton.Ribbon.KryptonRibbonGroupButton krgbAnalizDB;
        private Krypton.Ribbon.KryptonRibbonGroupComboBox kryptonRibbonGroupComboBox1;
        private Krypton.Ribbon.KryptonRibbonGroupComboBox kryptonRibbonGroupComboBox2;
        private Krypton.Ribbon.KryptonRibbonGroupComboBox kryptonRibbonGroupComboBox3;
        private Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple5;
        private Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple6;
        private Krypton.Ribbon.KryptonRibbonGroupButton krgbNomenclature;
        private Krypton.Ribbon.KryptonRibbonGroupButton krgbOperation;
        private Krypton.Ribbon.KryptonRibbonGroupButton krgbSystem;
        private Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple8;
        private Krypton.Ribbon.KryptonRibbonGroupButton krgbDataBase;
        private Krypton.Ribbon.KryptonRibbonGroupButton krgbBackUp;
        private Krypton.Ribbon.KryptonRibbonGroupCheckBox kryptonRibbonGroupCheckBox1;
        private Krypton.Toolkit.KryptonContextMenu kcmNomenclature;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems3;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems2;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem3;
        private Krypton.Toolkit.KryptonContextMenuColorColumns kryptonContextMenuColorColumns1;
        private Krypton.Toolkit.KryptonContextMenuImageSelect kryptonContextMenuImageSelect1;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem5;
        private Krypton.Toolkit.KryptonContextMenuItem cmsGoodsCode;
        private Krypton.Toolkit.KryptonContextMenuItem cmsGoodWeightBarcode;
        private Krypton.Toolkit.KryptonContextMenuItem cmsGoodOtherFix;
        private Krypton.Toolkit.KryptonContextMenuItem cmsGoodNoGroup;
        private Krypton.Toolkit.KryptonContextMenuItem cmsGoodNoOperation;
        private Krypton.Toolkit.KryptonContextMenuItem cmsGoodStatus;
        private Krypton.Toolkit.KryptonContextMenuItem cmsGoodVatGroup;
        private Krypton.Toolkit.KryptonContextMenuItem cmsGoodMeasure;
        private Krypton.Toolkit.KryptonContextMenuItem cmsDoubleGoods;
        private Krypton.Toolkit.KryptonContextMenuItem cmsDoublePartners;
        private Krypton.Toolkit.KryptonContextMenuItem cmsPartnersCode;
        private Krypton.Toolkit.KryptonContextMenuItem cmsDoubleRecipes;
        private Krypton.Toolkit.KryptonContextMenuItem cmsRecipesNoIngredients;
        private Krypton.Toolkit.KryptonContextMenu kcmOperations;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems4;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem6;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem7;
        private Krypton.Toolkit.KryptonContextMenu kcmSystem;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems5;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem8;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem9;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem10;
        private Krypton.Toolkit.KryptonContextMenu kcmOther;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems6;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem11;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem12;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem13;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem4;
        private Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator1;
        private Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator2;
        private Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator3;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem14;
        private Krypton.Ribbon.ButtonSpecAppMenu bsamHelp;
        private System.Windows.Forms.CheckBox chbIsWinUser;
    }
}
