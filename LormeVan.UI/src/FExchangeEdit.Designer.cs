namespace LormeVan.UI
{
    partial class FExchangeEdit
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FExchangeEdit));
            this.pBottomButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tlpCommon = new System.Windows.Forms.TableLayoutPanel();
            this.pPeriod = new System.Windows.Forms.Panel();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.dtpPeriodEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpPeriodStart = new System.Windows.Forms.DateTimePicker();
            this.pObjects = new System.Windows.Forms.Panel();
            this.btnSelectPartner = new System.Windows.Forms.Button();
            this.lblPartner = new System.Windows.Forms.Label();
            this.tbPartner = new System.Windows.Forms.TextBox();
            this.cbObjects = new System.Windows.Forms.ComboBox();
            this.lblObject = new System.Windows.Forms.Label();
            this.pApiKey = new System.Windows.Forms.Panel();
            this.lblAPIKey = new System.Windows.Forms.Label();
            this.tbApiKey = new System.Windows.Forms.TextBox();
            this.pPathExchange = new System.Windows.Forms.Panel();
            this.btnOpenPathExchange = new System.Windows.Forms.Button();
            this.tbPathExchange = new System.Windows.Forms.TextBox();
            this.lblPathExchange = new System.Windows.Forms.Label();
            this.pMainInfo = new System.Windows.Forms.Panel();
            this.cbTypeExchangeDevices = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.pUrl = new System.Windows.Forms.Panel();
            this.lblUrl = new System.Windows.Forms.Label();
            this.tbUrl = new System.Windows.Forms.TextBox();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpGroups = new System.Windows.Forms.TabPage();
            this.tlpPrintGroups = new System.Windows.Forms.TableLayoutPanel();
            this.chbAllGroups = new System.Windows.Forms.CheckBox();
            this.tvGoodsGroups = new System.Windows.Forms.TreeView();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCheckedAllGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNotCheckedAllGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tpAction = new System.Windows.Forms.TabPage();
            this.btnFirstExport = new System.Windows.Forms.Button();
            this.fbdDirectory = new System.Windows.Forms.FolderBrowserDialog();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pInfo = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.tsslExchangeStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pbLoadSpinner = new System.Windows.Forms.PictureBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.pbLogoDevice = new System.Windows.Forms.PictureBox();
            this.pBottomButtons.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tlpCommon.SuspendLayout();
            this.pPeriod.SuspendLayout();
            this.pObjects.SuspendLayout();
            this.pApiKey.SuspendLayout();
            this.pPathExchange.SuspendLayout();
            this.pMainInfo.SuspendLayout();
            this.pUrl.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpGroups.SuspendLayout();
            this.tlpPrintGroups.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.tpAction.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.pInfo.SuspendLayout();
            this.ssMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadSpinner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = System.Drawing.Color.White;
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottomButtons.Location = new System.Drawing.Point(0, 347);
            this.pBottomButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new System.Drawing.Size(431, 50);
            this.pBottomButtons.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(260, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(168, 44);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.DarkOrange;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(168, 44);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tpGeneral
            // 
            this.tpGeneral.AutoScroll = true;
            this.tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGeneral.Controls.Add(this.tlpCommon);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(423, 256);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Основные";
            // 
            // tlpCommon
            // 
            this.tlpCommon.AutoSize = true;
            this.tlpCommon.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpCommon.ColumnCount = 1;
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommon.Controls.Add(this.pPeriod, 0, 3);
            this.tlpCommon.Controls.Add(this.pObjects, 0, 4);
            this.tlpCommon.Controls.Add(this.pApiKey, 0, 2);
            this.tlpCommon.Controls.Add(this.pPathExchange, 0, 1);
            this.tlpCommon.Controls.Add(this.pMainInfo, 0, 0);
            this.tlpCommon.Controls.Add(this.pUrl, 0, 5);
            this.tlpCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpCommon.Location = new System.Drawing.Point(3, 3);
            this.tlpCommon.Name = "tlpCommon";
            this.tlpCommon.RowCount = 7;
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommon.Size = new System.Drawing.Size(400, 300);
            this.tlpCommon.TabIndex = 61;
            // 
            // pPeriod
            // 
            this.pPeriod.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pPeriod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pPeriod.Controls.Add(this.lblPeriod);
            this.pPeriod.Controls.Add(this.dtpPeriodEnd);
            this.pPeriod.Controls.Add(this.dtpPeriodStart);
            this.pPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPeriod.Location = new System.Drawing.Point(0, 150);
            this.pPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.pPeriod.Name = "pPeriod";
            this.pPeriod.Size = new System.Drawing.Size(400, 50);
            this.pPeriod.TabIndex = 66;
            // 
            // lblPeriod
            // 
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPeriod.Location = new System.Drawing.Point(6, 2);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(51, 13);
            this.lblPeriod.TabIndex = 59;
            this.lblPeriod.Text = "Период";
            // 
            // dtpPeriodEnd
            // 
            this.dtpPeriodEnd.Location = new System.Drawing.Point(205, 18);
            this.dtpPeriodEnd.Name = "dtpPeriodEnd";
            this.dtpPeriodEnd.Size = new System.Drawing.Size(189, 21);
            this.dtpPeriodEnd.TabIndex = 1;
            this.dtpPeriodEnd.ValueChanged += new System.EventHandler(this.dtpPeriod_ValueChanged);
            // 
            // dtpPeriodStart
            // 
            this.dtpPeriodStart.Location = new System.Drawing.Point(9, 18);
            this.dtpPeriodStart.Name = "dtpPeriodStart";
            this.dtpPeriodStart.Size = new System.Drawing.Size(190, 21);
            this.dtpPeriodStart.TabIndex = 0;
            this.dtpPeriodStart.ValueChanged += new System.EventHandler(this.dtpPeriod_ValueChanged);
            // 
            // pObjects
            // 
            this.pObjects.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pObjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pObjects.Controls.Add(this.btnSelectPartner);
            this.pObjects.Controls.Add(this.lblPartner);
            this.pObjects.Controls.Add(this.tbPartner);
            this.pObjects.Controls.Add(this.cbObjects);
            this.pObjects.Controls.Add(this.lblObject);
            this.pObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pObjects.Location = new System.Drawing.Point(0, 200);
            this.pObjects.Margin = new System.Windows.Forms.Padding(0);
            this.pObjects.Name = "pObjects";
            this.pObjects.Size = new System.Drawing.Size(400, 50);
            this.pObjects.TabIndex = 65;
            // 
            // btnSelectPartner
            // 
            this.btnSelectPartner.BackColor = System.Drawing.Color.Silver;
            this.btnSelectPartner.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnSelectPartner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectPartner.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectPartner.ForeColor = System.Drawing.Color.White;
            this.btnSelectPartner.Location = new System.Drawing.Point(361, 21);
            this.btnSelectPartner.Name = "btnSelectPartner";
            this.btnSelectPartner.Size = new System.Drawing.Size(33, 21);
            this.btnSelectPartner.TabIndex = 57;
            this.btnSelectPartner.Text = "...";
            this.btnSelectPartner.UseVisualStyleBackColor = false;
            this.btnSelectPartner.Click += new System.EventHandler(this.btnSelectPartner_Click);
            // 
            // lblPartner
            // 
            this.lblPartner.AutoSize = true;
            this.lblPartner.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPartner.Location = new System.Drawing.Point(205, 5);
            this.lblPartner.Name = "lblPartner";
            this.lblPartner.Size = new System.Drawing.Size(55, 13);
            this.lblPartner.TabIndex = 56;
            this.lblPartner.Text = "Партнёр";
            // 
            // tbPartner
            // 
            this.tbPartner.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbPartner.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPartner.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbPartner.Location = new System.Drawing.Point(205, 21);
            this.tbPartner.Name = "tbPartner";
            this.tbPartner.Size = new System.Drawing.Size(157, 21);
            this.tbPartner.TabIndex = 55;
            this.tbPartner.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPartner_KeyDown);
            // 
            // cbObjects
            // 
            this.cbObjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbObjects.FormattingEnabled = true;
            this.cbObjects.Location = new System.Drawing.Point(9, 21);
            this.cbObjects.Name = "cbObjects";
            this.cbObjects.Size = new System.Drawing.Size(190, 21);
            this.cbObjects.TabIndex = 53;
            // 
            // lblObject
            // 
            this.lblObject.AutoSize = true;
            this.lblObject.Location = new System.Drawing.Point(6, 5);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(50, 13);
            this.lblObject.TabIndex = 54;
            this.lblObject.Text = "Объект";
            // 
            // pApiKey
            // 
            this.pApiKey.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pApiKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pApiKey.Controls.Add(this.lblAPIKey);
            this.pApiKey.Controls.Add(this.tbApiKey);
            this.pApiKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pApiKey.Location = new System.Drawing.Point(0, 100);
            this.pApiKey.Margin = new System.Windows.Forms.Padding(0);
            this.pApiKey.Name = "pApiKey";
            this.pApiKey.Size = new System.Drawing.Size(400, 50);
            this.pApiKey.TabIndex = 64;
            // 
            // lblAPIKey
            // 
            this.lblAPIKey.AutoSize = true;
            this.lblAPIKey.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAPIKey.Location = new System.Drawing.Point(6, 4);
            this.lblAPIKey.Name = "lblAPIKey";
            this.lblAPIKey.Size = new System.Drawing.Size(63, 13);
            this.lblAPIKey.TabIndex = 58;
            this.lblAPIKey.Text = "API Ключ";
            // 
            // tbApiKey
            // 
            this.tbApiKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbApiKey.Location = new System.Drawing.Point(9, 20);
            this.tbApiKey.Name = "tbApiKey";
            this.tbApiKey.Size = new System.Drawing.Size(386, 21);
            this.tbApiKey.TabIndex = 57;
            // 
            // pPathExchange
            // 
            this.pPathExchange.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pPathExchange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pPathExchange.Controls.Add(this.btnOpenPathExchange);
            this.pPathExchange.Controls.Add(this.tbPathExchange);
            this.pPathExchange.Controls.Add(this.lblPathExchange);
            this.pPathExchange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPathExchange.Location = new System.Drawing.Point(0, 50);
            this.pPathExchange.Margin = new System.Windows.Forms.Padding(0);
            this.pPathExchange.Name = "pPathExchange";
            this.pPathExchange.Size = new System.Drawing.Size(400, 50);
            this.pPathExchange.TabIndex = 63;
            // 
            // btnOpenPathExchange
            // 
            this.btnOpenPathExchange.BackColor = System.Drawing.Color.DarkOrange;
            this.btnOpenPathExchange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenPathExchange.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnOpenPathExchange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenPathExchange.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOpenPathExchange.ForeColor = System.Drawing.Color.White;
            this.btnOpenPathExchange.Location = new System.Drawing.Point(362, 20);
            this.btnOpenPathExchange.Name = "btnOpenPathExchange";
            this.btnOpenPathExchange.Size = new System.Drawing.Size(33, 21);
            this.btnOpenPathExchange.TabIndex = 52;
            this.btnOpenPathExchange.Text = "...";
            this.btnOpenPathExchange.UseVisualStyleBackColor = false;
            this.btnOpenPathExchange.Click += new System.EventHandler(this.btnOpenPathExport_Click);
            // 
            // tbPathExchange
            // 
            this.tbPathExchange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPathExchange.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbPathExchange.Location = new System.Drawing.Point(9, 20);
            this.tbPathExchange.MaxLength = 255;
            this.tbPathExchange.Name = "tbPathExchange";
            this.tbPathExchange.Size = new System.Drawing.Size(354, 21);
            this.tbPathExchange.TabIndex = 51;
            // 
            // lblPathExchange
            // 
            this.lblPathExchange.AutoSize = true;
            this.lblPathExchange.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPathExchange.Location = new System.Drawing.Point(6, 4);
            this.lblPathExchange.Name = "lblPathExchange";
            this.lblPathExchange.Size = new System.Drawing.Size(99, 13);
            this.lblPathExchange.TabIndex = 50;
            this.lblPathExchange.Text = "Каталог обмена";
            // 
            // pMainInfo
            // 
            this.pMainInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pMainInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pMainInfo.Controls.Add(this.cbTypeExchangeDevices);
            this.pMainInfo.Controls.Add(this.lblType);
            this.pMainInfo.Controls.Add(this.tbDisplayName);
            this.pMainInfo.Controls.Add(this.lblDisplayName);
            this.pMainInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMainInfo.Location = new System.Drawing.Point(0, 0);
            this.pMainInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pMainInfo.Name = "pMainInfo";
            this.pMainInfo.Size = new System.Drawing.Size(400, 50);
            this.pMainInfo.TabIndex = 62;
            // 
            // cbTypeExchangeDevices
            // 
            this.cbTypeExchangeDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeExchangeDevices.FormattingEnabled = true;
            this.cbTypeExchangeDevices.Location = new System.Drawing.Point(9, 20);
            this.cbTypeExchangeDevices.Name = "cbTypeExchangeDevices";
            this.cbTypeExchangeDevices.Size = new System.Drawing.Size(190, 21);
            this.cbTypeExchangeDevices.TabIndex = 51;
            this.cbTypeExchangeDevices.SelectionChangeCommitted += new System.EventHandler(this.cbTypeExchangeDevices_SelectionChangeCommitted);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(6, 4);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(28, 13);
            this.lblType.TabIndex = 52;
            this.lblType.Text = "Тип";
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDisplayName.Location = new System.Drawing.Point(205, 20);
            this.tbDisplayName.MaxLength = 255;
            this.tbDisplayName.Multiline = true;
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new System.Drawing.Size(190, 21);
            this.tbDisplayName.TabIndex = 2;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(202, 4);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(75, 13);
            this.lblDisplayName.TabIndex = 2;
            this.lblDisplayName.Text = "Имя обмена";
            // 
            // pUrl
            // 
            this.pUrl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pUrl.Controls.Add(this.lblUrl);
            this.pUrl.Controls.Add(this.tbUrl);
            this.pUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pUrl.Location = new System.Drawing.Point(0, 250);
            this.pUrl.Margin = new System.Windows.Forms.Padding(0);
            this.pUrl.Name = "pUrl";
            this.pUrl.Size = new System.Drawing.Size(400, 50);
            this.pUrl.TabIndex = 67;
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblUrl.Location = new System.Drawing.Point(6, 4);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(79, 13);
            this.lblUrl.TabIndex = 58;
            this.lblUrl.Text = "Адрес (URL)";
            // 
            // tbUrl
            // 
            this.tbUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbUrl.Location = new System.Drawing.Point(9, 20);
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.Size = new System.Drawing.Size(386, 21);
            this.tbUrl.TabIndex = 57;
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpGeneral);
            this.tcMain.Controls.Add(this.tpGroups);
            this.tcMain.Controls.Add(this.tpAction);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Margin = new System.Windows.Forms.Padding(0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(431, 282);
            this.tcMain.TabIndex = 4;
            // 
            // tpGroups
            // 
            this.tpGroups.Controls.Add(this.tlpPrintGroups);
            this.tpGroups.Location = new System.Drawing.Point(4, 22);
            this.tpGroups.Name = "tpGroups";
            this.tpGroups.Size = new System.Drawing.Size(423, 256);
            this.tpGroups.TabIndex = 1;
            this.tpGroups.Text = "Группы";
            this.tpGroups.UseVisualStyleBackColor = true;
            // 
            // tlpPrintGroups
            // 
            this.tlpPrintGroups.ColumnCount = 1;
            this.tlpPrintGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPrintGroups.Controls.Add(this.chbAllGroups, 0, 0);
            this.tlpPrintGroups.Controls.Add(this.tvGoodsGroups, 0, 1);
            this.tlpPrintGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPrintGroups.Location = new System.Drawing.Point(0, 0);
            this.tlpPrintGroups.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPrintGroups.Name = "tlpPrintGroups";
            this.tlpPrintGroups.RowCount = 2;
            this.tlpPrintGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPrintGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPrintGroups.Size = new System.Drawing.Size(423, 256);
            this.tlpPrintGroups.TabIndex = 45;
            // 
            // chbAllGroups
            // 
            this.chbAllGroups.BackColor = System.Drawing.Color.Transparent;
            this.chbAllGroups.Checked = true;
            this.chbAllGroups.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAllGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbAllGroups.FlatAppearance.BorderSize = 0;
            this.chbAllGroups.Location = new System.Drawing.Point(3, 3);
            this.chbAllGroups.Name = "chbAllGroups";
            this.chbAllGroups.Size = new System.Drawing.Size(417, 19);
            this.chbAllGroups.TabIndex = 43;
            this.chbAllGroups.Text = "Все группы товаров";
            this.chbAllGroups.UseVisualStyleBackColor = false;
            this.chbAllGroups.CheckedChanged += new System.EventHandler(this.chbAllGroups_CheckedChanged);
            // 
            // tvGoodsGroups
            // 
            this.tvGoodsGroups.AllowDrop = true;
            this.tvGoodsGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvGoodsGroups.CheckBoxes = true;
            this.tvGoodsGroups.ContextMenuStrip = this.cmsMain;
            this.tvGoodsGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGoodsGroups.Enabled = false;
            this.tvGoodsGroups.FullRowSelect = true;
            this.tvGoodsGroups.HideSelection = false;
            this.tvGoodsGroups.HotTracking = true;
            this.tvGoodsGroups.LabelEdit = true;
            this.tvGoodsGroups.Location = new System.Drawing.Point(3, 28);
            this.tvGoodsGroups.Name = "tvGoodsGroups";
            this.tvGoodsGroups.ShowNodeToolTips = true;
            this.tvGoodsGroups.Size = new System.Drawing.Size(417, 225);
            this.tvGoodsGroups.TabIndex = 1;
            this.tvGoodsGroups.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvGoodsGroups_AfterCheck);
            // 
            // cmsMain
            // 
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCheckedAllGroups,
            this.tsmiNotCheckedAllGroups});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(233, 48);
            // 
            // tsmiCheckedAllGroups
            // 
            this.tsmiCheckedAllGroups.Name = "tsmiCheckedAllGroups";
            this.tsmiCheckedAllGroups.Size = new System.Drawing.Size(232, 22);
            this.tsmiCheckedAllGroups.Text = "Отметить все группы";
            this.tsmiCheckedAllGroups.Click += new System.EventHandler(this.tsmiChecked_Click);
            // 
            // tsmiNotCheckedAllGroups
            // 
            this.tsmiNotCheckedAllGroups.Name = "tsmiNotCheckedAllGroups";
            this.tsmiNotCheckedAllGroups.Size = new System.Drawing.Size(232, 22);
            this.tsmiNotCheckedAllGroups.Text = "Снять отметки со всех групп";
            this.tsmiNotCheckedAllGroups.Click += new System.EventHandler(this.tsmiChecked_Click);
            // 
            // tpAction
            // 
            this.tpAction.Controls.Add(this.btnFirstExport);
            this.tpAction.Controls.Add(this.pbLoadSpinner);
            this.tpAction.Controls.Add(this.btnImport);
            this.tpAction.Controls.Add(this.btnExport);
            this.tpAction.Location = new System.Drawing.Point(4, 22);
            this.tpAction.Name = "tpAction";
            this.tpAction.Padding = new System.Windows.Forms.Padding(3);
            this.tpAction.Size = new System.Drawing.Size(423, 256);
            this.tpAction.TabIndex = 2;
            this.tpAction.Text = "Действие";
            this.tpAction.UseVisualStyleBackColor = true;
            // 
            // btnFirstExport
            // 
            this.btnFirstExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFirstExport.BackColor = System.Drawing.Color.Tomato;
            this.btnFirstExport.FlatAppearance.BorderSize = 0;
            this.btnFirstExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFirstExport.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnFirstExport.ForeColor = System.Drawing.Color.White;
            this.btnFirstExport.Location = new System.Drawing.Point(3, 210);
            this.btnFirstExport.Name = "btnFirstExport";
            this.btnFirstExport.Size = new System.Drawing.Size(417, 44);
            this.btnFirstExport.TabIndex = 15;
            this.btnFirstExport.Text = "Первая выгрузка \r\n(создание магазинов, пользователей, товаров в базе)";
            this.btnFirstExport.UseVisualStyleBackColor = false;
            this.btnFirstExport.Click += new System.EventHandler(this.btnFirstExport_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pBottomButtons, 0, 2);
            this.tlpMain.Controls.Add(this.tcMain, 0, 0);
            this.tlpMain.Controls.Add(this.pInfo, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(431, 397);
            this.tlpMain.TabIndex = 12;
            // 
            // pInfo
            // 
            this.pInfo.Controls.Add(this.lblInfo);
            this.pInfo.Controls.Add(this.pbLogoDevice);
            this.pInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pInfo.Location = new System.Drawing.Point(0, 282);
            this.pInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pInfo.Name = "pInfo";
            this.pInfo.Size = new System.Drawing.Size(431, 65);
            this.pInfo.TabIndex = 12;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInfo.Location = new System.Drawing.Point(4, 1);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(257, 62);
            this.lblInfo.TabIndex = 42;
            this.lblInfo.Text = "Позволяет выгрузить товары в сервис, а так же получить документы и товары от серв" +
    "иса.";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ssMain
            // 
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslExchangeStatus});
            this.ssMain.Location = new System.Drawing.Point(0, 397);
            this.ssMain.Name = "ssMain";
            this.ssMain.Size = new System.Drawing.Size(431, 22);
            this.ssMain.SizingGrip = false;
            this.ssMain.TabIndex = 13;
            this.ssMain.Text = "statusStrip1";
            // 
            // tsslExchangeStatus
            // 
            this.tsslExchangeStatus.Name = "tsslExchangeStatus";
            this.tsslExchangeStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // pbLoadSpinner
            // 
            this.pbLoadSpinner.BackColor = System.Drawing.Color.Transparent;
            this.pbLoadSpinner.Image = ((System.Drawing.Image)(resources.GetObject("pbLoadSpinner.Image")));
            this.pbLoadSpinner.Location = new System.Drawing.Point(169, 111);
            this.pbLoadSpinner.Name = "pbLoadSpinner";
            this.pbLoadSpinner.Size = new System.Drawing.Size(88, 88);
            this.pbLoadSpinner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLoadSpinner.TabIndex = 16;
            this.pbLoadSpinner.TabStop = false;
            this.pbLoadSpinner.Visible = false;
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.BackColor = System.Drawing.Color.DimGray;
            this.btnImport.FlatAppearance.BorderSize = 0;
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImport.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnImport.ForeColor = System.Drawing.Color.White;
            this.btnImport.Image = global::LormeVan.UI.Properties.Resources.Operations;
            this.btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImport.Location = new System.Drawing.Point(3, 3);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(417, 44);
            this.btnImport.TabIndex = 14;
            this.btnImport.Text = "Импорт (документов)";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.BackColor = System.Drawing.Color.DimGray;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnExport.ForeColor = System.Drawing.Color.White;
            this.btnExport.Image = global::LormeVan.UI.Properties.Resources.Goods;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.Location = new System.Drawing.Point(3, 53);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(417, 45);
            this.btnExport.TabIndex = 13;
            this.btnExport.Text = "Экспорт (товаров)";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // pbLogoDevice
            // 
            this.pbLogoDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLogoDevice.BackColor = System.Drawing.Color.White;
            this.pbLogoDevice.BackgroundImage = global::LormeVan.UI.Properties.Resources.cleverence_logo;
            this.pbLogoDevice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLogoDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbLogoDevice.Location = new System.Drawing.Point(260, 1);
            this.pbLogoDevice.Name = "pbLogoDevice";
            this.pbLogoDevice.Size = new System.Drawing.Size(168, 62);
            this.pbLogoDevice.TabIndex = 41;
            this.pbLogoDevice.TabStop = false;
            // 
            // FExchangeEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 419);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.ssMain);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FExchangeEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Обмены";
            this.Load += new System.EventHandler(this.FDevicesEdit_Load);
            this.pBottomButtons.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tlpCommon.ResumeLayout(false);
            this.pPeriod.ResumeLayout(false);
            this.pPeriod.PerformLayout();
            this.pObjects.ResumeLayout(false);
            this.pObjects.PerformLayout();
            this.pApiKey.ResumeLayout(false);
            this.pApiKey.PerformLayout();
            this.pPathExchange.ResumeLayout(false);
            this.pPathExchange.PerformLayout();
            this.pMainInfo.ResumeLayout(false);
            this.pMainInfo.PerformLayout();
            this.pUrl.ResumeLayout(false);
            this.pUrl.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.tpGroups.ResumeLayout(false);
            this.tlpPrintGroups.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            this.tpAction.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.pInfo.ResumeLayout(false);
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadSpinner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoDevice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private System.Windows.Forms.Panel pBottomButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TextBox tbDisplayName;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cbTypeExchangeDevices;
        private System.Windows.Forms.Label lblAPIKey;
        private System.Windows.Forms.TextBox tbApiKey;
       
        private System.Windows.Forms.TabPage tpGroups;
        private System.Windows.Forms.TableLayoutPanel tlpPrintGroups;
        private System.Windows.Forms.CheckBox chbAllGroups;
        private System.Windows.Forms.TreeView tvGoodsGroups;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiCheckedAllGroups;
        private System.Windows.Forms.ToolStripMenuItem tsmiNotCheckedAllGroups;
        private System.Windows.Forms.TableLayoutPanel tlpCommon;
        private System.Windows.Forms.Panel pMainInfo;
        private System.Windows.Forms.Panel pPathExchange;
        private System.Windows.Forms.Button btnOpenPathExchange;
        private System.Windows.Forms.TextBox tbPathExchange;
        private System.Windows.Forms.Label lblPathExchange;
        private System.Windows.Forms.FolderBrowserDialog fbdDirectory;
        private System.Windows.Forms.Panel pApiKey;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TabPage tpAction;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Panel pObjects;
        private System.Windows.Forms.ComboBox cbObjects;
        private System.Windows.Forms.Label lblObject;
        private System.Windows.Forms.Button btnFirstExport;
        private System.Windows.Forms.Panel pInfo;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.PictureBox pbLogoDevice;
        private System.Windows.Forms.Panel pPeriod;
        private System.Windows.Forms.DateTimePicker dtpPeriodEnd;
        private System.Windows.Forms.DateTimePicker dtpPeriodStart;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.ToolStripStatusLabel tsslExchangeStatus;
        private System.Windows.Forms.PictureBox pbLoadSpinner;
        private System.Windows.Forms.Button btnSelectPartner;
        private System.Windows.Forms.Label lblPartner;
        private System.Windows.Forms.TextBox tbPartner;
        private System.Windows.Forms.Panel pUrl;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.TextBox tbUrl;
    }
}
