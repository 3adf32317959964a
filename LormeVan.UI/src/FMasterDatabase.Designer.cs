namespace LormeVan.UI
{
    partial class FMasterDatabase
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMasterDatabase));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pTop = new System.Windows.Forms.Panel();
            this.cbSelectCountry = new System.Windows.Forms.ComboBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.cbSelectLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.tlpConnection = new System.Windows.Forms.TableLayoutPanel();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.chbLocalDB = new System.Windows.Forms.CheckBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.btnTestDatabase = new System.Windows.Forms.Button();
            this.lblHelpConnection = new System.Windows.Forms.Label();
            this.chbAuthWindowUser = new System.Windows.Forms.CheckBox();
            this.pBottom = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpStart = new System.Windows.Forms.TabPage();
            this.kbSqlBackup = new Krypton.Toolkit.KryptonButton();
            this.kbCreateDatabase = new Krypton.Toolkit.KryptonButton();
            this.kbSelectDatabase = new Krypton.Toolkit.KryptonButton();
            this.kbFirstInstall = new Krypton.Toolkit.KryptonButton();
            this.tpDownLoad = new System.Windows.Forms.TabPage();
            this.tlpDownload = new System.Windows.Forms.TableLayoutPanel();
            this.btnHelpBackup = new System.Windows.Forms.Button();
            this.btnHelpLocalDB = new System.Windows.Forms.Button();
            this.btnDownloadLocalDB = new System.Windows.Forms.Button();
            this.btnSQLAndFTP = new System.Windows.Forms.Button();
            this.btnDownLoad = new System.Windows.Forms.Button();
            this.pnlDownLoad = new System.Windows.Forms.Panel();
            this.tlpProgressDownload = new System.Windows.Forms.TableLayoutPanel();
            this.labelX3 = new System.Windows.Forms.Label();
            this.labelX2 = new System.Windows.Forms.Label();
            this.labelX1 = new System.Windows.Forms.Label();
            this.progressBarX1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.btnHelpMSSQL = new System.Windows.Forms.Button();
            this.tpSelectDB = new System.Windows.Forms.TabPage();
            this.lbDatabases = new System.Windows.Forms.ListBox();
            this.lblSelectDatabase = new System.Windows.Forms.Label();
            this.tpCreateDB = new System.Windows.Forms.TabPage();
            this.tlpCreateDB = new System.Windows.Forms.TableLayoutPanel();
            this.btnCreateDBAndStepMaster = new System.Windows.Forms.Button();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.krbOrganization = new Krypton.Toolkit.KryptonButton();
            this.krbObjects = new Krypton.Toolkit.KryptonButton();
            this.krbPartners = new Krypton.Toolkit.KryptonButton();
            this.krbUser = new Krypton.Toolkit.KryptonButton();
            this.tbNameBase = new System.Windows.Forms.TextBox();
            this.lblDatabaseName = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlInterface = new System.Windows.Forms.Panel();
            this.btnTables = new Krypton.Toolkit.KryptonButton();
            this.lblFrontInterface = new System.Windows.Forms.Label();
            this.cbInterface = new System.Windows.Forms.ComboBox();
            this.btnCreate = new System.Windows.Forms.Button();
            this.chbIsFrontPC = new System.Windows.Forms.CheckBox();
            this.chbOpenMasterDatabase = new System.Windows.Forms.CheckBox();
            this.tlpMain.SuspendLayout();
            this.pTop.SuspendLayout();
            this.tlpConnection.SuspendLayout();
            this.pBottom.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpStart.SuspendLayout();
            this.tpDownLoad.SuspendLayout();
            this.tlpDownload.SuspendLayout();
            this.pnlDownLoad.SuspendLayout();
            this.tlpProgressDownload.SuspendLayout();
            this.tpSelectDB.SuspendLayout();
            this.tpCreateDB.SuspendLayout();
            this.tlpCreateDB.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.pnlInterface.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.Controls.Add(this.pTop, 0, 0);
            this.tlpMain.Controls.Add(this.tlpConnection, 0, 1);
            this.tlpMain.Controls.Add(this.pBottom, 0, 4);
            this.tlpMain.Controls.Add(this.tcMain, 0, 2);
            this.tlpMain.Controls.Add(this.chbOpenMasterDatabase, 0, 3);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.Size = new System.Drawing.Size(951, 583);
            this.tlpMain.TabIndex = 0;
            // 
            // pTop
            // 
            this.pTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tlpMain.SetColumnSpan(this.pTop, 4);
            this.pTop.Controls.Add(this.cbSelectCountry);
            this.pTop.Controls.Add(this.lblCountry);
            this.pTop.Controls.Add(this.cbSelectLanguage);
            this.pTop.Controls.Add(this.lblLanguage);
            this.pTop.Controls.Add(this.lblProductName);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Margin = new System.Windows.Forms.Padding(0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(951, 62);
            this.pTop.TabIndex = 31;
            // 
            // cbSelectCountry
            // 
            this.cbSelectCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectCountry.FormattingEnabled = true;
            this.cbSelectCountry.Location = new System.Drawing.Point(785, 28);
            this.cbSelectCountry.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbSelectCountry.Name = "cbSelectCountry";
            this.cbSelectCountry.Size = new System.Drawing.Size(160, 24);
            this.cbSelectCountry.TabIndex = 35;
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCountry.ForeColor = System.Drawing.Color.White;
            this.lblCountry.Location = new System.Drawing.Point(785, 10);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(59, 17);
            this.lblCountry.TabIndex = 36;
            this.lblCountry.Text = "Страна";
            this.lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbSelectLanguage
            // 
            this.cbSelectLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectLanguage.FormattingEnabled = true;
            this.cbSelectLanguage.Location = new System.Drawing.Point(617, 28);
            this.cbSelectLanguage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbSelectLanguage.Name = "cbSelectLanguage";
            this.cbSelectLanguage.Size = new System.Drawing.Size(161, 24);
            this.cbSelectLanguage.TabIndex = 34;
            this.cbSelectLanguage.SelectionChangeCommitted += new System.EventHandler(this.cbSelectLanguage_SelectionChangeCommitted);
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblLanguage.ForeColor = System.Drawing.Color.White;
            this.lblLanguage.Location = new System.Drawing.Point(613, 10);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(44, 17);
            this.lblLanguage.TabIndex = 33;
            this.lblLanguage.Text = "Язык";
            this.lblLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProductName
            // 
            this.lblProductName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblProductName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProductName.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblProductName.ForeColor = System.Drawing.Color.White;
            this.lblProductName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProductName.Location = new System.Drawing.Point(0, 0);
            this.lblProductName.Margin = new System.Windows.Forms.Padding(0);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.lblProductName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblProductName.Size = new System.Drawing.Size(951, 62);
            this.lblProductName.TabIndex = 26;
            this.lblProductName.Text = "Мастер настройки базы данных";
            this.lblProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpConnection
            // 
            this.tlpConnection.BackColor = System.Drawing.Color.Gainsboro;
            this.tlpConnection.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpConnection.ColumnCount = 6;
            this.tlpMain.SetColumnSpan(this.tlpConnection, 4);
            this.tlpConnection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 149F));
            this.tlpConnection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpConnection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tlpConnection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpConnection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpConnection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 194F));
            this.tlpConnection.Controls.Add(this.lblPassword, 4, 1);
            this.tlpConnection.Controls.Add(this.tbPassword, 4, 2);
            this.tlpConnection.Controls.Add(this.tbUser, 3, 2);
            this.tlpConnection.Controls.Add(this.tbServer, 1, 2);
            this.tlpConnection.Controls.Add(this.lblUser, 3, 1);
            this.tlpConnection.Controls.Add(this.chbLocalDB, 0, 1);
            this.tlpConnection.Controls.Add(this.lblServer, 1, 1);
            this.tlpConnection.Controls.Add(this.btnTestDatabase, 5, 1);
            this.tlpConnection.Controls.Add(this.lblHelpConnection, 0, 0);
            this.tlpConnection.Controls.Add(this.chbAuthWindowUser, 2, 1);
            this.tlpConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpConnection.Location = new System.Drawing.Point(3, 64);
            this.tlpConnection.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlpConnection.Name = "tlpConnection";
            this.tlpConnection.RowCount = 3;
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpConnection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConnection.Size = new System.Drawing.Size(945, 82);
            this.tlpConnection.TabIndex = 8;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassword.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPassword.Location = new System.Drawing.Point(595, 27);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(149, 22);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "Пароль";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbPassword
            // 
            this.tbPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPassword.Location = new System.Drawing.Point(595, 52);
            this.tbPassword.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(149, 22);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.Text = "PASSWORD_PLACEHOLDER";
            // 
            // tbUser
            // 
            this.tbUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUser.Location = new System.Drawing.Point(439, 52);
            this.tbUser.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(149, 22);
            this.tbUser.TabIndex = 1;
            this.tbUser.Text = "sa";
            // 
            // tbServer
            // 
            this.tbServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbServer.Location = new System.Drawing.Point(154, 52);
            this.tbServer.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(149, 22);
            this.tbServer.TabIndex = 1;
            this.tbServer.Text = "localhost";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUser.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblUser.Location = new System.Drawing.Point(439, 27);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(149, 22);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "Пользователь";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbLocalDB
            // 
            this.chbLocalDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbLocalDB.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbLocalDB.Location = new System.Drawing.Point(1, 27);
            this.chbLocalDB.Margin = new System.Windows.Forms.Padding(0);
            this.chbLocalDB.Name = "chbLocalDB";
            this.chbLocalDB.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tlpConnection.SetRowSpan(this.chbLocalDB, 2);
            this.chbLocalDB.Size = new System.Drawing.Size(149, 54);
            this.chbLocalDB.TabIndex = 13;
            this.chbLocalDB.Text = "Использовать LocalDB";
            this.chbLocalDB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbLocalDB.UseVisualStyleBackColor = true;
            this.chbLocalDB.CheckedChanged += new System.EventHandler(this.chbLocalDB_CheckedChanged);
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblServer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblServer.Location = new System.Drawing.Point(154, 27);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(149, 22);
            this.lblServer.TabIndex = 0;
            this.lblServer.Text = "Сервер";
            this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnTestDatabase
            // 
            this.btnTestDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTestDatabase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTestDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTestDatabase.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnTestDatabase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestDatabase.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTestDatabase.ForeColor = System.Drawing.Color.Black;
            this.btnTestDatabase.Image = ((System.Drawing.Image)(resources.GetObject("btnTestDatabase.Image")));
            this.btnTestDatabase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTestDatabase.Location = new System.Drawing.Point(751, 29);
            this.btnTestDatabase.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnTestDatabase.Name = "btnTestDatabase";
            this.tlpConnection.SetRowSpan(this.btnTestDatabase, 2);
            this.btnTestDatabase.Size = new System.Drawing.Size(190, 50);
            this.btnTestDatabase.TabIndex = 11;
            this.btnTestDatabase.Text = "Тест";
            this.btnTestDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTestDatabase.UseVisualStyleBackColor = false;
            this.btnTestDatabase.Click += new System.EventHandler(this.btnTestDatabase_Click);
            // 
            // lblHelpConnection
            // 
            this.lblHelpConnection.BackColor = System.Drawing.Color.Silver;
            this.tlpConnection.SetColumnSpan(this.lblHelpConnection, 6);
            this.lblHelpConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHelpConnection.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHelpConnection.Location = new System.Drawing.Point(1, 1);
            this.lblHelpConnection.Margin = new System.Windows.Forms.Padding(0);
            this.lblHelpConnection.Name = "lblHelpConnection";
            this.lblHelpConnection.Size = new System.Drawing.Size(943, 25);
            this.lblHelpConnection.TabIndex = 14;
            this.lblHelpConnection.Text = "Укажите настройки соединения и нажмите кнопку тест";
            this.lblHelpConnection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbAuthWindowUser
            // 
            this.chbAuthWindowUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbAuthWindowUser.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbAuthWindowUser.Location = new System.Drawing.Point(307, 27);
            this.chbAuthWindowUser.Margin = new System.Windows.Forms.Padding(0);
            this.chbAuthWindowUser.Name = "chbAuthWindowUser";
            this.chbAuthWindowUser.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tlpConnection.SetRowSpan(this.chbAuthWindowUser, 2);
            this.chbAuthWindowUser.Size = new System.Drawing.Size(128, 54);
            this.chbAuthWindowUser.TabIndex = 15;
            this.chbAuthWindowUser.Text = "Аккаунт Windows";
            this.chbAuthWindowUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbAuthWindowUser.UseVisualStyleBackColor = true;
            this.chbAuthWindowUser.CheckedChanged += new System.EventHandler(this.chbAuthWindowUser_CheckedChanged);
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.Color.White;
            this.pBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.pBottom, 4);
            this.pBottom.Controls.Add(this.btnSave);
            this.pBottom.Controls.Add(this.btnBack);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottom.Location = new System.Drawing.Point(0, 521);
            this.pBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(951, 62);
            this.pBottom.TabIndex = 9;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.DarkOrange;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(681, 1);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(267, 57);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.DarkGray;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(1, 1);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(267, 57);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "Закрыть";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // tcMain
            // 
            this.tcMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tlpMain.SetColumnSpan(this.tcMain, 4);
            this.tcMain.Controls.Add(this.tpStart);
            this.tcMain.Controls.Add(this.tpDownLoad);
            this.tcMain.Controls.Add(this.tpSelectDB);
            this.tcMain.Controls.Add(this.tpCreateDB);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.ItemSize = new System.Drawing.Size(0, 1);
            this.tcMain.Location = new System.Drawing.Point(0, 148);
            this.tcMain.Margin = new System.Windows.Forms.Padding(0);
            this.tcMain.Name = "tcMain";
            this.tcMain.Padding = new System.Drawing.Point(0, 0);
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(951, 348);
            this.tcMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tcMain.TabIndex = 0;
            // 
            // tpStart
            // 
            this.tpStart.BackColor = System.Drawing.Color.Transparent;
            this.tpStart.Controls.Add(this.kbSqlBackup);
            this.tpStart.Controls.Add(this.kbCreateDatabase);
            this.tpStart.Controls.Add(this.kbSelectDatabase);
            this.tpStart.Controls.Add(this.kbFirstInstall);
            this.tpStart.Location = new System.Drawing.Point(4, 5);
            this.tpStart.Margin = new System.Windows.Forms.Padding(4);
            this.tpStart.Name = "tpStart";
            this.tpStart.Size = new System.Drawing.Size(943, 339);
            this.tpStart.TabIndex = 3;
            this.tpStart.Text = "tabPage1";
            // 
            // kbSqlBackup
            // 
            this.kbSqlBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbSqlBackup.Location = new System.Drawing.Point(4, 229);
            this.kbSqlBackup.Margin = new System.Windows.Forms.Padding(4);
            this.kbSqlBackup.Name = "kbSqlBackup";
            this.kbSqlBackup.OverrideDefault.Back.Color1 = System.Drawing.Color.SlateGray;
            this.kbSqlBackup.OverrideDefault.Back.Color2 = System.Drawing.Color.SlateGray;
            this.kbSqlBackup.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSqlBackup.OverrideDefault.Border.Rounding = 6F;
            this.kbSqlBackup.Size = new System.Drawing.Size(928, 68);
            this.kbSqlBackup.StateCommon.Back.Color1 = System.Drawing.Color.SlateGray;
            this.kbSqlBackup.StateCommon.Back.Color2 = System.Drawing.Color.SlateGray;
            this.kbSqlBackup.StateCommon.Border.ColorAngle = 1F;
            this.kbSqlBackup.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSqlBackup.StateCommon.Border.Rounding = 6F;
            this.kbSqlBackup.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbSqlBackup.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbSqlBackup.StateCommon.Content.LongText.Color1 = System.Drawing.Color.White;
            this.kbSqlBackup.StateCommon.Content.LongText.Color2 = System.Drawing.Color.White;
            this.kbSqlBackup.StateCommon.Content.LongText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbSqlBackup.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbSqlBackup.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.kbSqlBackup.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.kbSqlBackup.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.kbSqlBackup.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbSqlBackup.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.True;
            this.kbSqlBackup.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbSqlBackup.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbSqlBackup.TabIndex = 17;
            this.kbSqlBackup.Tag = "1";
            this.kbSqlBackup.Values.ExtraText = "Скачивание и установка утилиты \"SQL Backup and FTP\" для резервного копирования базы данных";
            this.kbSqlBackup.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbSqlBackup.Values.Image")));
            this.kbSqlBackup.Values.Text = "Установка архиватора баз даных";
            this.kbSqlBackup.Click += new System.EventHandler(this.kbSqlBackup_Click);
            // 
            // kbCreateDatabase
            // 
            this.kbCreateDatabase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbCreateDatabase.Location = new System.Drawing.Point(4, 154);
            this.kbCreateDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.kbCreateDatabase.Name = "kbCreateDatabase";
            this.kbCreateDatabase.OverrideDefault.Back.Color1 = System.Drawing.Color.ForestGreen;
            this.kbCreateDatabase.OverrideDefault.Back.Color2 = System.Drawing.Color.ForestGreen;
            this.kbCreateDatabase.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbCreateDatabase.OverrideDefault.Border.Rounding = 6F;
            this.kbCreateDatabase.Size = new System.Drawing.Size(928, 68);
            this.kbCreateDatabase.StateCommon.Back.Color1 = System.Drawing.Color.ForestGreen;
            this.kbCreateDatabase.StateCommon.Back.Color2 = System.Drawing.Color.ForestGreen;
            this.kbCreateDatabase.StateCommon.Border.ColorAngle = 1F;
            this.kbCreateDatabase.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbCreateDatabase.StateCommon.Border.Rounding = 6F;
            this.kbCreateDatabase.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbCreateDatabase.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbCreateDatabase.StateCommon.Content.LongText.Color1 = System.Drawing.Color.White;
            this.kbCreateDatabase.StateCommon.Content.LongText.Color2 = System.Drawing.Color.White;
            this.kbCreateDatabase.StateCommon.Content.LongText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbCreateDatabase.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbCreateDatabase.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.kbCreateDatabase.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.kbCreateDatabase.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.kbCreateDatabase.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbCreateDatabase.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.True;
            this.kbCreateDatabase.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbCreateDatabase.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbCreateDatabase.TabIndex = 16;
            this.kbCreateDatabase.Tag = "1";
            this.kbCreateDatabase.Values.ExtraText = "Создание новой базы данных и первичная настройка";
            this.kbCreateDatabase.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbCreateDatabase.Values.Image")));
            this.kbCreateDatabase.Values.Text = "Создание новой базы данных";
            this.kbCreateDatabase.Click += new System.EventHandler(this.kbCreateDatabase_Click);
            // 
            // kbSelectDatabase
            // 
            this.kbSelectDatabase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbSelectDatabase.Location = new System.Drawing.Point(4, 79);
            this.kbSelectDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.kbSelectDatabase.Name = "kbSelectDatabase";
            this.kbSelectDatabase.OverrideDefault.Back.Color1 = System.Drawing.Color.YellowGreen;
            this.kbSelectDatabase.OverrideDefault.Back.Color2 = System.Drawing.Color.YellowGreen;
            this.kbSelectDatabase.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSelectDatabase.OverrideDefault.Border.Rounding = 6F;
            this.kbSelectDatabase.Size = new System.Drawing.Size(928, 68);
            this.kbSelectDatabase.StateCommon.Back.Color1 = System.Drawing.Color.YellowGreen;
            this.kbSelectDatabase.StateCommon.Back.Color2 = System.Drawing.Color.YellowGreen;
            this.kbSelectDatabase.StateCommon.Border.ColorAngle = 1F;
            this.kbSelectDatabase.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSelectDatabase.StateCommon.Border.Rounding = 6F;
            this.kbSelectDatabase.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbSelectDatabase.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbSelectDatabase.StateCommon.Content.LongText.Color1 = System.Drawing.Color.White;
            this.kbSelectDatabase.StateCommon.Content.LongText.Color2 = System.Drawing.Color.White;
            this.kbSelectDatabase.StateCommon.Content.LongText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbSelectDatabase.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbSelectDatabase.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.kbSelectDatabase.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.kbSelectDatabase.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.kbSelectDatabase.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbSelectDatabase.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.True;
            this.kbSelectDatabase.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbSelectDatabase.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbSelectDatabase.TabIndex = 15;
            this.kbSelectDatabase.Tag = "1";
            this.kbSelectDatabase.Values.ExtraText = "Настройка подключения к существующему MSSQL Server и базе данных";
            this.kbSelectDatabase.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbSelectDatabase.Values.Image")));
            this.kbSelectDatabase.Values.Text = "Подключение к существующей базе данных";
            this.kbSelectDatabase.Click += new System.EventHandler(this.kbSelectDatabase_Click);
            // 
            // kbFirstInstall
            // 
            this.kbFirstInstall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbFirstInstall.Location = new System.Drawing.Point(4, 4);
            this.kbFirstInstall.Margin = new System.Windows.Forms.Padding(4);
            this.kbFirstInstall.Name = "kbFirstInstall";
            this.kbFirstInstall.OverrideDefault.Back.Color1 = System.Drawing.Color.SlateBlue;
            this.kbFirstInstall.OverrideDefault.Back.Color2 = System.Drawing.Color.SlateBlue;
            this.kbFirstInstall.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbFirstInstall.OverrideDefault.Border.Rounding = 6F;
            this.kbFirstInstall.Size = new System.Drawing.Size(928, 68);
            this.kbFirstInstall.StateCommon.Back.Color1 = System.Drawing.Color.SlateBlue;
            this.kbFirstInstall.StateCommon.Back.Color2 = System.Drawing.Color.SlateBlue;
            this.kbFirstInstall.StateCommon.Border.ColorAngle = 1F;
            this.kbFirstInstall.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbFirstInstall.StateCommon.Border.Rounding = 6F;
            this.kbFirstInstall.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbFirstInstall.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbFirstInstall.StateCommon.Content.LongText.Color1 = System.Drawing.Color.White;
            this.kbFirstInstall.StateCommon.Content.LongText.Color2 = System.Drawing.Color.White;
            this.kbFirstInstall.StateCommon.Content.LongText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbFirstInstall.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbFirstInstall.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.kbFirstInstall.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.kbFirstInstall.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.kbFirstInstall.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbFirstInstall.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.True;
            this.kbFirstInstall.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbFirstInstall.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kbFirstInstall.TabIndex = 14;
            this.kbFirstInstall.Tag = "1";
            this.kbFirstInstall.Values.ExtraText = "Скачивание и установка MSSQL Server, настройка подключения к серверу и создание базы данных";
            this.kbFirstInstall.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbFirstInstall.Values.Image")));
            this.kbFirstInstall.Values.Text = "Первая установка сервера базы данных";
            this.kbFirstInstall.Click += new System.EventHandler(this.kbFirstInstall_Click);
            // 
            // tpDownLoad
            // 
            this.tpDownLoad.Controls.Add(this.tlpDownload);
            this.tpDownLoad.Location = new System.Drawing.Point(4, 5);
            this.tpDownLoad.Margin = new System.Windows.Forms.Padding(0);
            this.tpDownLoad.Name = "tpDownLoad";
            this.tpDownLoad.Size = new System.Drawing.Size(943, 339);
            this.tpDownLoad.TabIndex = 0;
            this.tpDownLoad.Text = "Скачивание и установка";
            this.tpDownLoad.UseVisualStyleBackColor = true;
            // 
            // tlpDownload
            // 
            this.tlpDownload.ColumnCount = 3;
            this.tlpDownload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDownload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDownload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpDownload.Controls.Add(this.btnHelpBackup, 2, 2);
            this.tlpDownload.Controls.Add(this.btnHelpLocalDB, 2, 1);
            this.tlpDownload.Controls.Add(this.btnDownloadLocalDB, 0, 1);
            this.tlpDownload.Controls.Add(this.btnSQLAndFTP, 0, 2);
            this.tlpDownload.Controls.Add(this.btnDownLoad, 0, 0);
            this.tlpDownload.Controls.Add(this.pnlDownLoad, 0, 3);
            this.tlpDownload.Controls.Add(this.btnHelpMSSQL, 2, 0);
            this.tlpDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDownload.Location = new System.Drawing.Point(0, 0);
            this.tlpDownload.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDownload.Name = "tlpDownload";
            this.tlpDownload.RowCount = 5;
            this.tlpDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.tlpDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDownload.Size = new System.Drawing.Size(943, 339);
            this.tlpDownload.TabIndex = 7;
            // 
            // btnHelpBackup
            // 
            this.btnHelpBackup.BackColor = System.Drawing.Color.YellowGreen;
            this.btnHelpBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpBackup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnHelpBackup.FlatAppearance.BorderSize = 0;
            this.btnHelpBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpBackup.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnHelpBackup.ForeColor = System.Drawing.Color.White;
            this.btnHelpBackup.Location = new System.Drawing.Point(904, 80);
            this.btnHelpBackup.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.btnHelpBackup.Name = "btnHelpBackup";
            this.btnHelpBackup.Size = new System.Drawing.Size(39, 35);
            this.btnHelpBackup.TabIndex = 17;
            this.btnHelpBackup.Text = "?";
            this.btnHelpBackup.UseVisualStyleBackColor = false;
            this.btnHelpBackup.Visible = false;
            this.btnHelpBackup.Click += new System.EventHandler(this.btnHelpBackup_Click);
            // 
            // btnHelpLocalDB
            // 
            this.btnHelpLocalDB.BackColor = System.Drawing.Color.SteelBlue;
            this.btnHelpLocalDB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpLocalDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnHelpLocalDB.FlatAppearance.BorderSize = 0;
            this.btnHelpLocalDB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpLocalDB.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnHelpLocalDB.ForeColor = System.Drawing.Color.White;
            this.btnHelpLocalDB.Location = new System.Drawing.Point(904, 41);
            this.btnHelpLocalDB.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.btnHelpLocalDB.Name = "btnHelpLocalDB";
            this.btnHelpLocalDB.Size = new System.Drawing.Size(39, 35);
            this.btnHelpLocalDB.TabIndex = 16;
            this.btnHelpLocalDB.Text = "?";
            this.btnHelpLocalDB.UseVisualStyleBackColor = false;
            this.btnHelpLocalDB.Visible = false;
            this.btnHelpLocalDB.Click += new System.EventHandler(this.btnHelpLocalDB_Click);
            // 
            // btnDownloadLocalDB
            // 
            this.btnDownloadLocalDB.BackColor = System.Drawing.Color.SteelBlue;
            this.tlpDownload.SetColumnSpan(this.btnDownloadLocalDB, 2);
            this.btnDownloadLocalDB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownloadLocalDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDownloadLocalDB.FlatAppearance.BorderSize = 0;
            this.btnDownloadLocalDB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownloadLocalDB.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDownloadLocalDB.ForeColor = System.Drawing.Color.White;
            this.btnDownloadLocalDB.Location = new System.Drawing.Point(3, 41);
            this.btnDownloadLocalDB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnDownloadLocalDB.Name = "btnDownloadLocalDB";
            this.btnDownloadLocalDB.Size = new System.Drawing.Size(898, 35);
            this.btnDownloadLocalDB.TabIndex = 13;
            this.btnDownloadLocalDB.Text = "Скачать и установить MSSQL LocalDB 2014 (не для работы по сети)";
            this.btnDownloadLocalDB.UseVisualStyleBackColor = false;
            this.btnDownloadLocalDB.Visible = false;
            this.btnDownloadLocalDB.Click += new System.EventHandler(this.btnDownloadLocalDB_Click);
            // 
            // btnSQLAndFTP
            // 
            this.btnSQLAndFTP.BackColor = System.Drawing.Color.YellowGreen;
            this.tlpDownload.SetColumnSpan(this.btnSQLAndFTP, 2);
            this.btnSQLAndFTP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSQLAndFTP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSQLAndFTP.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnSQLAndFTP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQLAndFTP.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSQLAndFTP.ForeColor = System.Drawing.Color.White;
            this.btnSQLAndFTP.Location = new System.Drawing.Point(3, 80);
            this.btnSQLAndFTP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSQLAndFTP.Name = "btnSQLAndFTP";
            this.btnSQLAndFTP.Size = new System.Drawing.Size(898, 35);
            this.btnSQLAndFTP.TabIndex = 14;
            this.btnSQLAndFTP.Text = "Скачать и установить архиватор баз даных SqlBackupAndFTP";
            this.btnSQLAndFTP.UseVisualStyleBackColor = false;
            this.btnSQLAndFTP.Visible = false;
            this.btnSQLAndFTP.Click += new System.EventHandler(this.btnSQLAndFTP_Click);
            // 
            // btnDownLoad
            // 
            this.btnDownLoad.BackColor = System.Drawing.Color.DarkOrange;
            this.tlpDownload.SetColumnSpan(this.btnDownLoad, 2);
            this.btnDownLoad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDownLoad.FlatAppearance.BorderSize = 0;
            this.btnDownLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownLoad.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDownLoad.ForeColor = System.Drawing.Color.White;
            this.btnDownLoad.Location = new System.Drawing.Point(3, 2);
            this.btnDownLoad.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnDownLoad.Name = "btnDownLoad";
            this.btnDownLoad.Size = new System.Drawing.Size(898, 35);
            this.btnDownLoad.TabIndex = 12;
            this.btnDownLoad.Text = "Скачать и установить MSSQL Server 2014 Express";
            this.btnDownLoad.UseVisualStyleBackColor = false;
            this.btnDownLoad.Visible = false;
            this.btnDownLoad.Click += new System.EventHandler(this.btnDownLoad_Click);
            // 
            // pnlDownLoad
            // 
            this.tlpDownload.SetColumnSpan(this.pnlDownLoad, 3);
            this.pnlDownLoad.Controls.Add(this.tlpProgressDownload);
            this.pnlDownLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDownLoad.Location = new System.Drawing.Point(0, 117);
            this.pnlDownLoad.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDownLoad.Name = "pnlDownLoad";
            this.pnlDownLoad.Size = new System.Drawing.Size(943, 145);
            this.pnlDownLoad.TabIndex = 13;
            this.pnlDownLoad.Visible = false;
            // 
            // tlpProgressDownload
            // 
            this.tlpProgressDownload.ColumnCount = 2;
            this.tlpProgressDownload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpProgressDownload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpProgressDownload.Controls.Add(this.labelX3, 0, 2);
            this.tlpProgressDownload.Controls.Add(this.labelX2, 0, 1);
            this.tlpProgressDownload.Controls.Add(this.labelX1, 1, 3);
            this.tlpProgressDownload.Controls.Add(this.progressBarX1, 0, 3);
            this.tlpProgressDownload.Controls.Add(this.label1, 0, 0);
            this.tlpProgressDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpProgressDownload.Location = new System.Drawing.Point(0, 0);
            this.tlpProgressDownload.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlpProgressDownload.Name = "tlpProgressDownload";
            this.tlpProgressDownload.RowCount = 4;
            this.tlpProgressDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpProgressDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpProgressDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpProgressDownload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpProgressDownload.Size = new System.Drawing.Size(943, 145);
            this.tlpProgressDownload.TabIndex = 17;
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelX3.Location = new System.Drawing.Point(3, 59);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(877, 20);
            this.labelX3.TabIndex = 18;
            this.labelX3.Text = "Размер";
            this.labelX3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelX2.Location = new System.Drawing.Point(3, 39);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(877, 20);
            this.labelX2.TabIndex = 17;
            this.labelX2.Text = "Скорость";
            this.labelX2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelX1.Location = new System.Drawing.Point(883, 79);
            this.labelX1.Margin = new System.Windows.Forms.Padding(0);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(60, 66);
            this.labelX1.TabIndex = 16;
            this.labelX1.Text = "Прогресс";
            this.labelX1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBarX1
            // 
            this.progressBarX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarX1.Location = new System.Drawing.Point(3, 81);
            this.progressBarX1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(877, 62);
            this.progressBarX1.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tlpProgressDownload.SetColumnSpan(this.label1, 2);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(937, 39);
            this.label1.TabIndex = 15;
            this.label1.Text = "После завершения загрузки установка начнется автоматически";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnHelpMSSQL
            // 
            this.btnHelpMSSQL.BackColor = System.Drawing.Color.DarkOrange;
            this.btnHelpMSSQL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpMSSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnHelpMSSQL.FlatAppearance.BorderSize = 0;
            this.btnHelpMSSQL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpMSSQL.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnHelpMSSQL.ForeColor = System.Drawing.Color.White;
            this.btnHelpMSSQL.Location = new System.Drawing.Point(904, 2);
            this.btnHelpMSSQL.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.btnHelpMSSQL.Name = "btnHelpMSSQL";
            this.btnHelpMSSQL.Size = new System.Drawing.Size(39, 35);
            this.btnHelpMSSQL.TabIndex = 15;
            this.btnHelpMSSQL.Text = "?";
            this.btnHelpMSSQL.UseVisualStyleBackColor = false;
            this.btnHelpMSSQL.Visible = false;
            this.btnHelpMSSQL.Click += new System.EventHandler(this.btnHelpMSSQL_Click);
            // 
            // tpSelectDB
            // 
            this.tpSelectDB.Controls.Add(this.lbDatabases);
            this.tpSelectDB.Controls.Add(this.lblSelectDatabase);
            this.tpSelectDB.Location = new System.Drawing.Point(4, 5);
            this.tpSelectDB.Margin = new System.Windows.Forms.Padding(0);
            this.tpSelectDB.Name = "tpSelectDB";
            this.tpSelectDB.Size = new System.Drawing.Size(943, 339);
            this.tpSelectDB.TabIndex = 1;
            this.tpSelectDB.Text = "Выбрать базу данных";
            this.tpSelectDB.UseVisualStyleBackColor = true;
            // 
            // lbDatabases
            // 
            this.lbDatabases.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDatabases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbDatabases.FormattingEnabled = true;
            this.lbDatabases.ItemHeight = 16;
            this.lbDatabases.Location = new System.Drawing.Point(0, 21);
            this.lbDatabases.Margin = new System.Windows.Forms.Padding(4);
            this.lbDatabases.Name = "lbDatabases";
            this.lbDatabases.Size = new System.Drawing.Size(943, 318);
            this.lbDatabases.TabIndex = 2;
            this.lbDatabases.SelectedValueChanged += new System.EventHandler(this.lbDatabases_SelectedValueChanged);
            // 
            // lblSelectDatabase
            // 
            this.lblSelectDatabase.AutoSize = true;
            this.lblSelectDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSelectDatabase.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSelectDatabase.Location = new System.Drawing.Point(0, 0);
            this.lblSelectDatabase.Name = "lblSelectDatabase";
            this.lblSelectDatabase.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblSelectDatabase.Size = new System.Drawing.Size(176, 21);
            this.lblSelectDatabase.TabIndex = 1;
            this.lblSelectDatabase.Text = "Выберите базу данных";
            // 
            // tpCreateDB
            // 
            this.tpCreateDB.Controls.Add(this.tlpCreateDB);
            this.tpCreateDB.Location = new System.Drawing.Point(4, 5);
            this.tpCreateDB.Margin = new System.Windows.Forms.Padding(0);
            this.tpCreateDB.Name = "tpCreateDB";
            this.tpCreateDB.Size = new System.Drawing.Size(943, 339);
            this.tpCreateDB.TabIndex = 2;
            this.tpCreateDB.Text = "Создать базу данных";
            this.tpCreateDB.UseVisualStyleBackColor = true;
            // 
            // tlpCreateDB
            // 
            this.tlpCreateDB.ColumnCount = 3;
            this.tlpCreateDB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCreateDB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpCreateDB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 203F));
            this.tlpCreateDB.Controls.Add(this.btnCreateDBAndStepMaster, 1, 1);
            this.tlpCreateDB.Controls.Add(this.flpButtons, 0, 3);
            this.tlpCreateDB.Controls.Add(this.tbNameBase, 0, 1);
            this.tlpCreateDB.Controls.Add(this.lblDatabaseName, 0, 0);
            this.tlpCreateDB.Controls.Add(this.lblInfo, 0, 2);
            this.tlpCreateDB.Controls.Add(this.pnlInterface, 0, 5);
            this.tlpCreateDB.Controls.Add(this.btnCreate, 1, 0);
            this.tlpCreateDB.Controls.Add(this.chbIsFrontPC, 0, 4);
            this.tlpCreateDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCreateDB.Location = new System.Drawing.Point(0, 0);
            this.tlpCreateDB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlpCreateDB.Name = "tlpCreateDB";
            this.tlpCreateDB.RowCount = 7;
            this.tlpCreateDB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpCreateDB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpCreateDB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tlpCreateDB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tlpCreateDB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpCreateDB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.tlpCreateDB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCreateDB.Size = new System.Drawing.Size(943, 339);
            this.tlpCreateDB.TabIndex = 0;
            // 
            // btnCreateDBAndStepMaster
            // 
            this.btnCreateDBAndStepMaster.BackColor = System.Drawing.Color.ForestGreen;
            this.tlpCreateDB.SetColumnSpan(this.btnCreateDBAndStepMaster, 2);
            this.btnCreateDBAndStepMaster.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCreateDBAndStepMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCreateDBAndStepMaster.FlatAppearance.BorderSize = 0;
            this.btnCreateDBAndStepMaster.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateDBAndStepMaster.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCreateDBAndStepMaster.ForeColor = System.Drawing.Color.White;
            this.btnCreateDBAndStepMaster.Location = new System.Drawing.Point(543, 41);
            this.btnCreateDBAndStepMaster.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCreateDBAndStepMaster.Name = "btnCreateDBAndStepMaster";
            this.btnCreateDBAndStepMaster.Size = new System.Drawing.Size(397, 35);
            this.btnCreateDBAndStepMaster.TabIndex = 19;
            this.btnCreateDBAndStepMaster.Text = "Создать и настроить";
            this.btnCreateDBAndStepMaster.UseVisualStyleBackColor = false;
            this.btnCreateDBAndStepMaster.Click += new System.EventHandler(this.btnCreateDBAndStepMaster_Click);
            // 
            // flpButtons
            // 
            this.tlpCreateDB.SetColumnSpan(this.flpButtons, 3);
            this.flpButtons.Controls.Add(this.krbOrganization);
            this.flpButtons.Controls.Add(this.krbObjects);
            this.flpButtons.Controls.Add(this.krbPartners);
            this.flpButtons.Controls.Add(this.krbUser);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpButtons.Location = new System.Drawing.Point(4, 111);
            this.flpButtons.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(939, 66);
            this.flpButtons.TabIndex = 0;
            this.flpButtons.Visible = false;
            // 
            // krbOrganization
            // 
            this.krbOrganization.Cursor = System.Windows.Forms.Cursors.Hand;
            this.krbOrganization.Location = new System.Drawing.Point(0, 0);
            this.krbOrganization.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.krbOrganization.Name = "krbOrganization";
            this.krbOrganization.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbOrganization.OverrideDefault.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbOrganization.Size = new System.Drawing.Size(229, 65);
            this.krbOrganization.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbOrganization.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbOrganization.StateCommon.Border.ColorAngle = 1F;
            this.krbOrganization.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.krbOrganization.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbOrganization.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbOrganization.StateCommon.Content.LongText.Color1 = System.Drawing.Color.White;
            this.krbOrganization.StateCommon.Content.LongText.Color2 = System.Drawing.Color.White;
            this.krbOrganization.StateCommon.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbOrganization.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbOrganization.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.krbOrganization.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.krbOrganization.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.krbOrganization.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbOrganization.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.True;
            this.krbOrganization.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbOrganization.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbOrganization.TabIndex = 13;
            this.krbOrganization.Tag = "1";
            this.krbOrganization.Values.ExtraText = "Изменение организации";
            this.krbOrganization.Values.Image = ((System.Drawing.Image)(resources.GetObject("krbOrganization.Values.Image")));
            this.krbOrganization.Values.Text = "Организация";
            this.krbOrganization.Click += new System.EventHandler(this.krb_Click);
            // 
            // krbObjects
            // 
            this.krbObjects.Cursor = System.Windows.Forms.Cursors.Hand;
            this.krbObjects.Location = new System.Drawing.Point(232, 0);
            this.krbObjects.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.krbObjects.Name = "krbObjects";
            this.krbObjects.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbObjects.OverrideDefault.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbObjects.Size = new System.Drawing.Size(231, 65);
            this.krbObjects.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbObjects.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbObjects.StateCommon.Border.ColorAngle = 1F;
            this.krbObjects.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.krbObjects.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbObjects.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbObjects.StateCommon.Content.LongText.Color1 = System.Drawing.Color.White;
            this.krbObjects.StateCommon.Content.LongText.Color2 = System.Drawing.Color.White;
            this.krbObjects.StateCommon.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbObjects.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbObjects.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.krbObjects.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.krbObjects.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.krbObjects.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbObjects.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.True;
            this.krbObjects.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbObjects.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbObjects.TabIndex = 14;
            this.krbObjects.Tag = "2";
            this.krbObjects.Values.ExtraText = "Изменение объекта";
            this.krbObjects.Values.Image = ((System.Drawing.Image)(resources.GetObject("krbObjects.Values.Image")));
            this.krbObjects.Values.Text = "Объект";
            this.krbObjects.Click += new System.EventHandler(this.krb_Click);
            // 
            // krbPartners
            // 
            this.krbPartners.Cursor = System.Windows.Forms.Cursors.Hand;
            this.krbPartners.Location = new System.Drawing.Point(466, 0);
            this.krbPartners.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.krbPartners.Name = "krbPartners";
            this.krbPartners.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbPartners.OverrideDefault.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbPartners.Size = new System.Drawing.Size(231, 65);
            this.krbPartners.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbPartners.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbPartners.StateCommon.Border.ColorAngle = 1F;
            this.krbPartners.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.krbPartners.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbPartners.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbPartners.StateCommon.Content.LongText.Color1 = System.Drawing.Color.White;
            this.krbPartners.StateCommon.Content.LongText.Color2 = System.Drawing.Color.White;
            this.krbPartners.StateCommon.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbPartners.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbPartners.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.krbPartners.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.krbPartners.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.krbPartners.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbPartners.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.True;
            this.krbPartners.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbPartners.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbPartners.TabIndex = 15;
            this.krbPartners.Tag = "3";
            this.krbPartners.Values.ExtraText = "Изменение партнёра";
            this.krbPartners.Values.Image = ((System.Drawing.Image)(resources.GetObject("krbPartners.Values.Image")));
            this.krbPartners.Values.Text = "Партнёр";
            this.krbPartners.Click += new System.EventHandler(this.krb_Click);
            // 
            // krbUser
            // 
            this.krbUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.krbUser.Location = new System.Drawing.Point(700, 0);
            this.krbUser.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.krbUser.Name = "krbUser";
            this.krbUser.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbUser.OverrideDefault.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbUser.Size = new System.Drawing.Size(231, 65);
            this.krbUser.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbUser.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbUser.StateCommon.Border.ColorAngle = 1F;
            this.krbUser.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.krbUser.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbUser.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbUser.StateCommon.Content.LongText.Color1 = System.Drawing.Color.White;
            this.krbUser.StateCommon.Content.LongText.Color2 = System.Drawing.Color.White;
            this.krbUser.StateCommon.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbUser.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbUser.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.krbUser.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.krbUser.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.krbUser.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbUser.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.True;
            this.krbUser.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbUser.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbUser.TabIndex = 16;
            this.krbUser.Tag = "4";
            this.krbUser.Values.ExtraText = "Изменение пользователя";
            this.krbUser.Values.Image = ((System.Drawing.Image)(resources.GetObject("krbUser.Values.Image")));
            this.krbUser.Values.Text = "Пользователь";
            this.krbUser.Click += new System.EventHandler(this.krb_Click);
            // 
            // tbNameBase
            // 
            this.tbNameBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbNameBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbNameBase.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbNameBase.Location = new System.Drawing.Point(3, 41);
            this.tbNameBase.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbNameBase.Name = "tbNameBase";
            this.tbNameBase.Size = new System.Drawing.Size(534, 32);
            this.tbNameBase.TabIndex = 1;
            // 
            // lblDatabaseName
            // 
            this.lblDatabaseName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDatabaseName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDatabaseName.Location = new System.Drawing.Point(4, 4);
            this.lblDatabaseName.Margin = new System.Windows.Forms.Padding(4);
            this.lblDatabaseName.Name = "lblDatabaseName";
            this.lblDatabaseName.Size = new System.Drawing.Size(532, 31);
            this.lblDatabaseName.TabIndex = 0;
            this.lblDatabaseName.Text = "Введите имя базы данных и нажмите кнопку создать";
            this.lblDatabaseName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInfo
            // 
            this.tlpCreateDB.SetColumnSpan(this.lblInfo, 3);
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfo.Location = new System.Drawing.Point(3, 78);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(937, 33);
            this.lblInfo.TabIndex = 15;
            this.lblInfo.Text = "Заполните первоначальные данные ниже. Все эти настройки вы сможете сделать позднее из интерфейса программы";
            this.lblInfo.Visible = false;
            // 
            // pnlInterface
            // 
            this.tlpCreateDB.SetColumnSpan(this.pnlInterface, 3);
            this.pnlInterface.Controls.Add(this.btnTables);
            this.pnlInterface.Controls.Add(this.lblFrontInterface);
            this.pnlInterface.Controls.Add(this.cbInterface);
            this.pnlInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInterface.Location = new System.Drawing.Point(0, 209);
            this.pnlInterface.Margin = new System.Windows.Forms.Padding(0);
            this.pnlInterface.Name = "pnlInterface";
            this.pnlInterface.Size = new System.Drawing.Size(943, 127);
            this.pnlInterface.TabIndex = 16;
            this.pnlInterface.Visible = false;
            // 
            // btnTables
            // 
            this.btnTables.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTables.Location = new System.Drawing.Point(236, 0);
            this.btnTables.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.btnTables.Name = "btnTables";
            this.btnTables.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkGray;
            this.btnTables.OverrideDefault.Back.Color2 = System.Drawing.Color.DarkGray;
            this.btnTables.Size = new System.Drawing.Size(231, 63);
            this.btnTables.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.btnTables.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
            this.btnTables.StateCommon.Border.ColorAngle = 1F;
            this.btnTables.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.btnTables.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.btnTables.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.btnTables.StateCommon.Content.LongText.Color1 = System.Drawing.Color.White;
            this.btnTables.StateCommon.Content.LongText.Color2 = System.Drawing.Color.White;
            this.btnTables.StateCommon.Content.LongText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTables.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.btnTables.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.btnTables.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.btnTables.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.btnTables.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTables.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.True;
            this.btnTables.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.btnTables.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.btnTables.TabIndex = 17;
            this.btnTables.Tag = "4";
            this.btnTables.Values.ExtraText = "Добавление столов";
            this.btnTables.Values.Image = global::LormeVan.UI.Properties.Resources.Table32;
            this.btnTables.Values.Text = "Столы";
            this.btnTables.Visible = false;
            this.btnTables.Click += new System.EventHandler(this.btnTables_Click);
            // 
            // lblFrontInterface
            // 
            this.lblFrontInterface.AutoSize = true;
            this.lblFrontInterface.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFrontInterface.Location = new System.Drawing.Point(3, 15);
            this.lblFrontInterface.Margin = new System.Windows.Forms.Padding(4);
            this.lblFrontInterface.Name = "lblFrontInterface";
            this.lblFrontInterface.Size = new System.Drawing.Size(146, 17);
            this.lblFrontInterface.TabIndex = 3;
            this.lblFrontInterface.Text = "Интерфейс фронта";
            // 
            // cbInterface
            // 
            this.cbInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInterface.FormattingEnabled = true;
            this.cbInterface.Location = new System.Drawing.Point(3, 37);
            this.cbInterface.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbInterface.Name = "cbInterface";
            this.cbInterface.Size = new System.Drawing.Size(229, 24);
            this.cbInterface.TabIndex = 2;
            this.cbInterface.SelectionChangeCommitted += new System.EventHandler(this.cbInterface_SelectionChangeCommitted);
            // 
            // btnCreate
            // 
            this.btnCreate.BackColor = System.Drawing.Color.DarkOrange;
            this.tlpCreateDB.SetColumnSpan(this.btnCreate, 2);
            this.btnCreate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCreate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCreate.FlatAppearance.BorderSize = 0;
            this.btnCreate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreate.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCreate.ForeColor = System.Drawing.Color.White;
            this.btnCreate.Location = new System.Drawing.Point(543, 2);
            this.btnCreate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(397, 35);
            this.btnCreate.TabIndex = 12;
            this.btnCreate.Text = "Создать";
            this.btnCreate.UseVisualStyleBackColor = false;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // chbIsFrontPC
            // 
            this.chbIsFrontPC.AutoSize = true;
            this.chbIsFrontPC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbIsFrontPC.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbIsFrontPC.Location = new System.Drawing.Point(4, 177);
            this.chbIsFrontPC.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.chbIsFrontPC.Name = "chbIsFrontPC";
            this.chbIsFrontPC.Size = new System.Drawing.Size(536, 32);
            this.chbIsFrontPC.TabIndex = 5;
            this.chbIsFrontPC.Text = "Фронт часть на этом ПК";
            this.chbIsFrontPC.UseVisualStyleBackColor = true;
            this.chbIsFrontPC.Visible = false;
            this.chbIsFrontPC.CheckedChanged += new System.EventHandler(this.chbIsFrontPC_CheckedChanged);
            // 
            // chbOpenMasterDatabase
            // 
            this.chbOpenMasterDatabase.Checked = true;
            this.chbOpenMasterDatabase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tlpMain.SetColumnSpan(this.chbOpenMasterDatabase, 4);
            this.chbOpenMasterDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbOpenMasterDatabase.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbOpenMasterDatabase.Location = new System.Drawing.Point(4, 496);
            this.chbOpenMasterDatabase.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.chbOpenMasterDatabase.Name = "chbOpenMasterDatabase";
            this.chbOpenMasterDatabase.Size = new System.Drawing.Size(947, 25);
            this.chbOpenMasterDatabase.TabIndex = 32;
            this.chbOpenMasterDatabase.Text = "Открывать мастер настройки базы данных при потери связи";
            this.chbOpenMasterDatabase.UseVisualStyleBackColor = true;
            // 
            // FMasterDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(951, 583);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FMasterDatabase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Мастер настройки базы данных";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FMasterDataBase_FormClosed);
            this.Load += new System.EventHandler(this.FMasterDataBase_Load);
            this.tlpMain.ResumeLayout(false);
            this.pTop.ResumeLayout(false);
            this.pTop.PerformLayout();
            this.tlpConnection.ResumeLayout(false);
            this.tlpConnection.PerformLayout();
            this.pBottom.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.tpStart.ResumeLayout(false);
            this.tpDownLoad.ResumeLayout(false);
            this.tlpDownload.ResumeLayout(false);
            this.pnlDownLoad.ResumeLayout(false);
            this.tlpProgressDownload.ResumeLayout(false);
            this.tlpProgressDownload.PerformLayout();
            this.tpSelectDB.ResumeLayout(false);
            this.tpSelectDB.PerformLayout();
            this.tpCreateDB.ResumeLayout(false);
            this.tlpCreateDB.ResumeLayout(false);
            this.tlpCreateDB.PerformLayout();
            this.flpButtons.ResumeLayout(false);
            this.pnlInterface.ResumeLayout(false);
            this.pnlInterface.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpDownLoad;
        private System.Windows.Forms.TableLayoutPanel tlpDownload;
        private System.Windows.Forms.Button btnDownLoad;
        private System.Windows.Forms.Panel pnlDownLoad;
        private System.Windows.Forms.TableLayoutPanel tlpProgressDownload;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.ProgressBar progressBarX1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tpSelectDB;
        private System.Windows.Forms.TableLayoutPanel tlpConnection;
        private System.Windows.Forms.TextBox tbUser;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Button btnTestDatabase;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbServer;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.CheckBox chbLocalDB;
        private System.Windows.Forms.TabPage tpCreateDB;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label lblSelectDatabase;
        private System.Windows.Forms.TableLayoutPanel tlpCreateDB;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.TextBox tbNameBase;
        private System.Windows.Forms.Label lblDatabaseName;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Panel pnlInterface;
        private System.Windows.Forms.Label lblFrontInterface;
        private System.Windows.Forms.ComboBox cbInterface;
        private System.Windows.Forms.CheckBox chbIsFrontPC;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private Krypton.Toolkit.KryptonButton krbOrganization;
        private Krypton.Toolkit.KryptonButton krbObjects;
        private Krypton.Toolkit.KryptonButton krbPartners;
        private Krypton.Toolkit.KryptonButton krbUser;
        private Krypton.Toolkit.KryptonButton btnTables;
        private System.Windows.Forms.Button btnSQLAndFTP;
        private System.Windows.Forms.TabPage tpStart;
        private Krypton.Toolkit.KryptonButton kbCreateDatabase;
        private Krypton.Toolkit.KryptonButton kbSelectDatabase;
        private Krypton.Toolkit.KryptonButton kbFirstInstall;
        private Krypton.Toolkit.KryptonButton kbSqlBackup;
        private System.Windows.Forms.Panel pTop;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.ListBox lbDatabases;
        private System.Windows.Forms.Label lblHelpConnection;
        private System.Windows.Forms.CheckBox chbOpenMasterDatabase;
        private System.Windows.Forms.CheckBox chbAuthWindowUser;
        private System.Windows.Forms.Button btnDownloadLocalDB;
        private System.Windows.Forms.Button btnHelpBackup;
        private System.Windows.Forms.Button btnHelpLocalDB;
        private System.Windows.Forms.Button btnHelpMSSQL;
        private System.Windows.Forms.Button btnCreateDBAndStepMaster;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cbSelectLanguage;
        private System.Windows.Forms.ComboBox cbSelectCountry;
        private System.Windows.Forms.Label lblCountry;
    }
}
