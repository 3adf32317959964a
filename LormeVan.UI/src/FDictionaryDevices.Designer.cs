namespace LormeVan.UI
{
    partial class FDictionaryDevices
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDictionaryDevices));
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle selectCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle editCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle removeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.kryptonHeaderGroup1 = new Krypton.Toolkit.KryptonHeaderGroup();
            this.knTypes = new Krypton.Navigator.KryptonNavigator();
            this.kpDevices = new Krypton.Navigator.KryptonPage();
            this.flpGroups = new System.Windows.Forms.FlowLayoutPanel();
            this.rbFiscalPrint = new System.Windows.Forms.RadioButton();
            this.rbScale = new System.Windows.Forms.RadioButton();
            this.rpPOS = new System.Windows.Forms.RadioButton();
            this.rpPrinter = new System.Windows.Forms.RadioButton();
            this.rbDisplays = new System.Windows.Forms.RadioButton();
            this.rbController = new System.Windows.Forms.RadioButton();
            this.rbLinkedPrinter = new System.Windows.Forms.RadioButton();
            this.kpServices = new Krypton.Navigator.KryptonPage();
            this.flpServices = new System.Windows.Forms.FlowLayoutPanel();
            this.rbUTM = new System.Windows.Forms.RadioButton();
            this.rbEDI = new System.Windows.Forms.RadioButton();
            this.rbLocalChz = new System.Windows.Forms.RadioButton();
            this.rbVETIS = new System.Windows.Forms.RadioButton();
            this.rbDMDK = new System.Windows.Forms.RadioButton();
            this.rbTspiot = new System.Windows.Forms.RadioButton();
            this.khgDevices = new Krypton.Toolkit.KryptonHeaderGroup();
            this.bshgAdd = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgReportX = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgReportZ = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.dgvDevices = new System.Windows.Forms.DataGridView();
            this.colPriority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSelect = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colEdit = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colRemove = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1.Panel)).BeginInit();
            this.kryptonHeaderGroup1.Panel.SuspendLayout();
            this.kryptonHeaderGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.knTypes)).BeginInit();
            this.knTypes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpDevices)).BeginInit();
            this.kpDevices.SuspendLayout();
            this.flpGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpServices)).BeginInit();
            this.kpServices.SuspendLayout();
            this.flpServices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgDevices.Panel)).BeginInit();
            this.khgDevices.Panel.SuspendLayout();
            this.khgDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevices)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 227F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.kryptonHeaderGroup1, 0, 0);
            this.tlpMain.Controls.Add(this.khgDevices, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(685, 347);
            this.tlpMain.TabIndex = 0;
            // 
            // kryptonHeaderGroup1
            // 
            this.kryptonHeaderGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonHeaderGroup1.HeaderVisibleSecondary = false;
            this.kryptonHeaderGroup1.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeaderGroup1.Margin = new System.Windows.Forms.Padding(0);
            this.kryptonHeaderGroup1.Name = "kryptonHeaderGroup1";
            this.kryptonHeaderGroup1.PaletteMode = Krypton.Toolkit.PaletteMode.Office2010White;
            // 
            // kryptonHeaderGroup1.Panel
            // 
            this.kryptonHeaderGroup1.Panel.Controls.Add(this.knTypes);
            this.kryptonHeaderGroup1.Size = new System.Drawing.Size(227, 347);
            this.kryptonHeaderGroup1.StateCommon.HeaderPrimary.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom | Krypton.Toolkit.PaletteDrawBorders.Left | Krypton.Toolkit.PaletteDrawBorders.Right;
            this.kryptonHeaderGroup1.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kryptonHeaderGroup1.TabIndex = 1;
            this.kryptonHeaderGroup1.ValuesPrimary.Heading = "Подключение";
            this.kryptonHeaderGroup1.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroup1.ValuesPrimary.Image")));
            // 
            // knTypes
            // 
            this.knTypes.Bar.BarOrientation = Krypton.Toolkit.VisualOrientation.Left;
            this.knTypes.Bar.TabBorderStyle = Krypton.Toolkit.TabBorderStyle.OneNote;
            this.knTypes.Bar.TabStyle = Krypton.Toolkit.TabStyle.OneNote;
            this.knTypes.Button.CloseButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.knTypes.Button.ContextButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            this.knTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.knTypes.Location = new System.Drawing.Point(0, 0);
            this.knTypes.Margin = new System.Windows.Forms.Padding(0);
            this.knTypes.Name = "knTypes";
            this.knTypes.Pages.AddRange(new Krypton.Navigator.KryptonPage[] {
            this.kpDevices,
            this.kpServices});
            this.knTypes.PaletteMode = Krypton.Toolkit.PaletteMode.Office2010White;
            this.knTypes.SelectedIndex = 1;
            this.knTypes.Size = new System.Drawing.Size(225, 310);
            this.knTypes.TabIndex = 1;
            this.knTypes.Text = "kryptonNavigator1";
            this.knTypes.Selected += new System.EventHandler<Krypton.Navigator.KryptonPageEventArgs>(this.knTypes_Selected);
            // 
            // kpDevices
            // 
            this.kpDevices.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpDevices.Controls.Add(this.flpGroups);
            this.kpDevices.Flags = 65534;
            this.kpDevices.LastVisibleSet = true;
            this.kpDevices.MinimumSize = new System.Drawing.Size(50, 50);
            this.kpDevices.Name = "kpDevices";
            this.kpDevices.Size = new System.Drawing.Size(194, 308);
            this.kpDevices.Text = "Оборудование";
            this.kpDevices.ToolTipTitle = "Page ToolTip";
            this.kpDevices.UniqueName = "dc942f5a6d384b08926b5c62b2ebf315";
            // 
            // flpGroups
            // 
            this.flpGroups.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flpGroups.Controls.Add(this.rbFiscalPrint);
            this.flpGroups.Controls.Add(this.rbScale);
            this.flpGroups.Controls.Add(this.rpPOS);
            this.flpGroups.Controls.Add(this.rpPrinter);
            this.flpGroups.Controls.Add(this.rbDisplays);
            this.flpGroups.Controls.Add(this.rbController);
            this.flpGroups.Controls.Add(this.rbLinkedPrinter);
            this.flpGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpGroups.Location = new System.Drawing.Point(0, 0);
            this.flpGroups.Margin = new System.Windows.Forms.Padding(0);
            this.flpGroups.Name = "flpGroups";
            this.flpGroups.Size = new System.Drawing.Size(194, 308);
            this.flpGroups.TabIndex = 0;
            // 
            // rbFiscalPrint
            // 
            this.rbFiscalPrint.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFiscalPrint.BackColor = System.Drawing.Color.White;
            this.rbFiscalPrint.Checked = true;
            this.rbFiscalPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbFiscalPrint.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rbFiscalPrint.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rbFiscalPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbFiscalPrint.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbFiscalPrint.Image = ((System.Drawing.Image)(resources.GetObject("rbFiscalPrint.Image")));
            this.rbFiscalPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbFiscalPrint.Location = new System.Drawing.Point(0, 0);
            this.rbFiscalPrint.Margin = new System.Windows.Forms.Padding(0);
            this.rbFiscalPrint.Name = "rbFiscalPrint";
            this.rbFiscalPrint.Size = new System.Drawing.Size(194, 44);
            this.rbFiscalPrint.TabIndex = 0;
            this.rbFiscalPrint.TabStop = true;
            this.rbFiscalPrint.Tag = "1";
            this.rbFiscalPrint.Text = "Фискальные\r\nрегистраторы";
            this.rbFiscalPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbFiscalPrint.UseVisualStyleBackColor = false;
            this.rbFiscalPrint.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbScale
            // 
            this.rbScale.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbScale.BackColor = System.Drawing.Color.White;
            this.rbScale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbScale.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rbScale.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rbScale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbScale.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbScale.Image = ((System.Drawing.Image)(resources.GetObject("rbScale.Image")));
            this.rbScale.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbScale.Location = new System.Drawing.Point(0, 44);
            this.rbScale.Margin = new System.Windows.Forms.Padding(0);
            this.rbScale.Name = "rbScale";
            this.rbScale.Size = new System.Drawing.Size(194, 44);
            this.rbScale.TabIndex = 1;
            this.rbScale.Tag = "2";
            this.rbScale.Text = "Весы";
            this.rbScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbScale.UseVisualStyleBackColor = false;
            this.rbScale.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rpPOS
            // 
            this.rpPOS.Appearance = System.Windows.Forms.Appearance.Button;
            this.rpPOS.BackColor = System.Drawing.Color.White;
            this.rpPOS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rpPOS.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rpPOS.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rpPOS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rpPOS.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rpPOS.Image = ((System.Drawing.Image)(resources.GetObject("rpPOS.Image")));
            this.rpPOS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rpPOS.Location = new System.Drawing.Point(0, 88);
            this.rpPOS.Margin = new System.Windows.Forms.Padding(0);
            this.rpPOS.Name = "rpPOS";
            this.rpPOS.Size = new System.Drawing.Size(194, 44);
            this.rpPOS.TabIndex = 2;
            this.rpPOS.Tag = "3";
            this.rpPOS.Text = "POS\r\nтерминалы";
            this.rpPOS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rpPOS.UseVisualStyleBackColor = false;
            this.rpPOS.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rpPrinter
            // 
            this.rpPrinter.Appearance = System.Windows.Forms.Appearance.Button;
            this.rpPrinter.BackColor = System.Drawing.Color.White;
            this.rpPrinter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rpPrinter.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rpPrinter.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rpPrinter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rpPrinter.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rpPrinter.Image = ((System.Drawing.Image)(resources.GetObject("rpPrinter.Image")));
            this.rpPrinter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rpPrinter.Location = new System.Drawing.Point(0, 132);
            this.rpPrinter.Margin = new System.Windows.Forms.Padding(0);
            this.rpPrinter.Name = "rpPrinter";
            this.rpPrinter.Size = new System.Drawing.Size(194, 44);
            this.rpPrinter.TabIndex = 3;
            this.rpPrinter.Tag = "4";
            this.rpPrinter.Text = "Принтеры";
            this.rpPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rpPrinter.UseVisualStyleBackColor = false;
            this.rpPrinter.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbDisplays
            // 
            this.rbDisplays.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbDisplays.BackColor = System.Drawing.Color.White;
            this.rbDisplays.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbDisplays.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rbDisplays.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rbDisplays.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbDisplays.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbDisplays.Image = ((System.Drawing.Image)(resources.GetObject("rbDisplays.Image")));
            this.rbDisplays.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbDisplays.Location = new System.Drawing.Point(0, 176);
            this.rbDisplays.Margin = new System.Windows.Forms.Padding(0);
            this.rbDisplays.Name = "rbDisplays";
            this.rbDisplays.Size = new System.Drawing.Size(194, 44);
            this.rbDisplays.TabIndex = 5;
            this.rbDisplays.Tag = "7";
            this.rbDisplays.Text = "Дисплеи\r\nпокупателя";
            this.rbDisplays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbDisplays.UseVisualStyleBackColor = false;
            this.rbDisplays.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbController
            // 
            this.rbController.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbController.BackColor = System.Drawing.Color.White;
            this.rbController.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbController.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rbController.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rbController.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbController.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbController.Image = ((System.Drawing.Image)(resources.GetObject("rbController.Image")));
            this.rbController.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbController.Location = new System.Drawing.Point(0, 220);
            this.rbController.Margin = new System.Windows.Forms.Padding(0);
            this.rbController.Name = "rbController";
            this.rbController.Size = new System.Drawing.Size(194, 44);
            this.rbController.TabIndex = 6;
            this.rbController.Tag = "9";
            this.rbController.Text = "Контроллеры";
            this.rbController.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbController.UseVisualStyleBackColor = false;
            this.rbController.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbLinkedPrinter
            // 
            this.rbLinkedPrinter.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbLinkedPrinter.BackColor = System.Drawing.Color.White;
            this.rbLinkedPrinter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbLinkedPrinter.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rbLinkedPrinter.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rbLinkedPrinter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbLinkedPrinter.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbLinkedPrinter.Image = ((System.Drawing.Image)(resources.GetObject("rbLinkedPrinter.Image")));
            this.rbLinkedPrinter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbLinkedPrinter.Location = new System.Drawing.Point(0, 264);
            this.rbLinkedPrinter.Margin = new System.Windows.Forms.Padding(0);
            this.rbLinkedPrinter.Name = "rbLinkedPrinter";
            this.rbLinkedPrinter.Size = new System.Drawing.Size(194, 44);
            this.rbLinkedPrinter.TabIndex = 8;
            this.rbLinkedPrinter.Tag = "14";
            this.rbLinkedPrinter.Text = "Принтеры \r\nдля привязки";
            this.rbLinkedPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbLinkedPrinter.UseVisualStyleBackColor = false;
            this.rbLinkedPrinter.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // kpServices
            // 
            this.kpServices.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpServices.Controls.Add(this.flpServices);
            this.kpServices.Flags = 65534;
            this.kpServices.LastVisibleSet = true;
            this.kpServices.MinimumSize = new System.Drawing.Size(50, 50);
            this.kpServices.Name = "kpServices";
            this.kpServices.Size = new System.Drawing.Size(194, 308);
            this.kpServices.Text = "Сервисы";
            this.kpServices.ToolTipTitle = "Page ToolTip";
            this.kpServices.UniqueName = "d737f9041f604d7e8d7986be776c3166";
            // 
            // flpServices
            // 
            this.flpServices.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flpServices.Controls.Add(this.rbUTM);
            this.flpServices.Controls.Add(this.rbEDI);
            this.flpServices.Controls.Add(this.rbLocalChz);
            this.flpServices.Controls.Add(this.rbVETIS);
            this.flpServices.Controls.Add(this.rbDMDK);
            this.flpServices.Controls.Add(this.rbTspiot);
            this.flpServices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpServices.Location = new System.Drawing.Point(0, 0);
            this.flpServices.Margin = new System.Windows.Forms.Padding(0);
            this.flpServices.Name = "flpServices";
            this.flpServices.Size = new System.Drawing.Size(194, 308);
            this.flpServices.TabIndex = 1;
            // 
            // rbUTM
            // 
            this.rbUTM.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbUTM.BackColor = System.Drawing.Color.White;
            this.rbUTM.Checked = true;
            this.rbUTM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbUTM.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rbUTM.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rbUTM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbUTM.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbUTM.Image = ((System.Drawing.Image)(resources.GetObject("rbUTM.Image")));
            this.rbUTM.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbUTM.Location = new System.Drawing.Point(0, 0);
            this.rbUTM.Margin = new System.Windows.Forms.Padding(0);
            this.rbUTM.Name = "rbUTM";
            this.rbUTM.Size = new System.Drawing.Size(194, 44);
            this.rbUTM.TabIndex = 4;
            this.rbUTM.TabStop = true;
            this.rbUTM.Tag = "6";
            this.rbUTM.Text = "УТМ (ЕГАИС)";
            this.rbUTM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbUTM.UseVisualStyleBackColor = false;
            this.rbUTM.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbEDI
            // 
            this.rbEDI.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbEDI.BackColor = System.Drawing.Color.White;
            this.rbEDI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbEDI.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rbEDI.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rbEDI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbEDI.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbEDI.Image = ((System.Drawing.Image)(resources.GetObject("rbEDI.Image")));
            this.rbEDI.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbEDI.Location = new System.Drawing.Point(0, 44);
            this.rbEDI.Margin = new System.Windows.Forms.Padding(0);
            this.rbEDI.Name = "rbEDI";
            this.rbEDI.Size = new System.Drawing.Size(194, 44);
            this.rbEDI.TabIndex = 7;
            this.rbEDI.Tag = "8";
            this.rbEDI.Text = "ЭДО";
            this.rbEDI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbEDI.UseVisualStyleBackColor = false;
            this.rbEDI.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbLocalChz
            // 
            this.rbLocalChz.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbLocalChz.BackColor = System.Drawing.Color.White;
            this.rbLocalChz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbLocalChz.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rbLocalChz.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rbLocalChz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbLocalChz.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbLocalChz.Image = ((System.Drawing.Image)(resources.GetObject("rbLocalChz.Image")));
            this.rbLocalChz.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbLocalChz.Location = new System.Drawing.Point(0, 88);
            this.rbLocalChz.Margin = new System.Windows.Forms.Padding(0);
            this.rbLocalChz.Name = "rbLocalChz";
            this.rbLocalChz.Size = new System.Drawing.Size(194, 44);
            this.rbLocalChz.TabIndex = 10;
            this.rbLocalChz.Tag = "11";
            this.rbLocalChz.Text = "Локальный\r\nмодуль ЧЗ";
            this.rbLocalChz.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbLocalChz.UseVisualStyleBackColor = false;
            this.rbLocalChz.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbVETIS
            // 
            this.rbVETIS.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbVETIS.BackColor = System.Drawing.Color.White;
            this.rbVETIS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbVETIS.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rbVETIS.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rbVETIS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbVETIS.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbVETIS.Image = ((System.Drawing.Image)(resources.GetObject("rbVETIS.Image")));
            this.rbVETIS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbVETIS.Location = new System.Drawing.Point(0, 132);
            this.rbVETIS.Margin = new System.Windows.Forms.Padding(0);
            this.rbVETIS.Name = "rbVETIS";
            this.rbVETIS.Size = new System.Drawing.Size(194, 44);
            this.rbVETIS.TabIndex = 9;
            this.rbVETIS.Tag = "10";
            this.rbVETIS.Text = "ВЕТИС";
            this.rbVETIS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbVETIS.UseVisualStyleBackColor = false;
            this.rbVETIS.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbDMDK
            // 
            this.rbDMDK.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbDMDK.BackColor = System.Drawing.Color.White;
            this.rbDMDK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbDMDK.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rbDMDK.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rbDMDK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbDMDK.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbDMDK.Image = ((System.Drawing.Image)(resources.GetObject("rbDMDK.Image")));
            this.rbDMDK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbDMDK.Location = new System.Drawing.Point(0, 176);
            this.rbDMDK.Margin = new System.Windows.Forms.Padding(0);
            this.rbDMDK.Name = "rbDMDK";
            this.rbDMDK.Size = new System.Drawing.Size(194, 44);
            this.rbDMDK.TabIndex = 11;
            this.rbDMDK.Tag = "12";
            this.rbDMDK.Text = "ТМ (ДМДК)";
            this.rbDMDK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbDMDK.UseVisualStyleBackColor = false;
            this.rbDMDK.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbTspiot
            // 
            this.rbTspiot.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbTspiot.BackColor = System.Drawing.Color.White;
            this.rbTspiot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbTspiot.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.rbTspiot.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.rbTspiot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbTspiot.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbTspiot.Image = ((System.Drawing.Image)(resources.GetObject("rbTspiot.Image")));
            this.rbTspiot.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbTspiot.Location = new System.Drawing.Point(0, 220);
            this.rbTspiot.Margin = new System.Windows.Forms.Padding(0);
            this.rbTspiot.Name = "rbTspiot";
            this.rbTspiot.Size = new System.Drawing.Size(194, 44);
            this.rbTspiot.TabIndex = 12;
            this.rbTspiot.Tag = "15";
            this.rbTspiot.Text = "ТС ПИоТ";
            this.rbTspiot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbTspiot.UseVisualStyleBackColor = false;
            this.rbTspiot.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // khgDevices
            // 
            this.khgDevices.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.bshgAdd,
            this.bshgReportX,
            this.bshgReportZ});
            this.khgDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgDevices.HeaderVisibleSecondary = false;
            this.khgDevices.Location = new System.Drawing.Point(227, 0);
            this.khgDevices.Margin = new System.Windows.Forms.Padding(0);
            this.khgDevices.Name = "khgDevices";
            this.khgDevices.PaletteMode = Krypton.Toolkit.PaletteMode.Office2010White;
            // 
            // khgDevices.Panel
            // 
            this.khgDevices.Panel.Controls.Add(this.dgvDevices);
            this.khgDevices.Size = new System.Drawing.Size(458, 347);
            this.khgDevices.StateCommon.HeaderPrimary.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom | Krypton.Toolkit.PaletteDrawBorders.Left | Krypton.Toolkit.PaletteDrawBorders.Right;
            this.khgDevices.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgDevices.TabIndex = 1;
            this.khgDevices.Tag = "1";
            this.khgDevices.ValuesPrimary.Heading = "Оборудование";
            this.khgDevices.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("khgDevices.ValuesPrimary.Image")));
            // 
            // bshgAdd
            // 
            this.bshgAdd.Image = global::LormeVan.UI.Properties.Resources.Add24;
            this.bshgAdd.Text = "Добавить";
            this.bshgAdd.UniqueName = "037afd11bc6640cdb9d403d894ebcfac";
            this.bshgAdd.Click += new System.EventHandler(this.bshgAdd_Click);
            // 
            // bshgReportX
            // 
            this.bshgReportX.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgReportX.Image = global::LormeVan.UI.Properties.Resources.ReportX;
            this.bshgReportX.Text = "X отчёт";
            this.bshgReportX.UniqueName = "26dc9dd5e72f48eb90e47565c11f4c3d";
            // 
            // bshgReportZ
            // 
            this.bshgReportZ.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgReportZ.Image = global::LormeVan.UI.Properties.Resources.ReportZ;
            this.bshgReportZ.Text = "Z отчёт";
            this.bshgReportZ.UniqueName = "6bc42077a033440382a2eda97b0bc560";
            // 
            // dgvDevices
            // 
            this.dgvDevices.AllowUserToAddRows = false;
            this.dgvDevices.AllowUserToDeleteRows = false;
            this.dgvDevices.AllowUserToResizeColumns = false;
            this.dgvDevices.AllowUserToResizeRows = false;
            this.dgvDevices.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDevices.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPriority,
            this.colName,
            this.colEnabled,
            this.colSelect,
            this.colEdit,
            this.colRemove});
            this.dgvDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDevices.Location = new System.Drawing.Point(0, 0);
            this.dgvDevices.Name = "dgvDevices";
            this.dgvDevices.ReadOnly = true;
            this.dgvDevices.RowHeadersVisible = false;
            this.dgvDevices.RowHeadersWidth = 51;
            this.dgvDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDevices.Size = new System.Drawing.Size(456, 310);
            this.dgvDevices.TabIndex = 0;
            this.dgvDevices.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDevices_CellContentClick);
            this.dgvDevices.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDevices_CellDoubleClick);
            // 
            // colPriority
            // 
            this.colPriority.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colPriority.DataPropertyName = "Priority";
            this.colPriority.HeaderText = "#";
            this.colPriority.MinimumWidth = 6;
            this.colPriority.Name = "colPriority";
            this.colPriority.ReadOnly = true;
            this.colPriority.ToolTipText = "Приоритет";
            this.colPriority.Width = 42;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Название";
            this.colName.MinimumWidth = 6;
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colEnabled
            // 
            this.colEnabled.DataPropertyName = "Status";
            this.colEnabled.HeaderText = "Состояние";
            this.colEnabled.MinimumWidth = 6;
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.ReadOnly = true;
            this.colEnabled.ToolTipText = "Включен или отключен";
            this.colEnabled.Width = 125;
            // 
            // colSelect
            // 
            selectCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            selectCellStyle.BackColor = System.Drawing.Color.DarkOrange;
            selectCellStyle.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            selectCellStyle.ForeColor = System.Drawing.Color.White;
            selectCellStyle.NullValue = "Выбрать";
            selectCellStyle.SelectionBackColor = System.Drawing.Color.DarkOrange;
            selectCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.colSelect.DefaultCellStyle = selectCellStyle;
            this.colSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colSelect.HeaderText = "";
            this.colSelect.MinimumWidth = 6;
            this.colSelect.Name = "colSelect";
            this.colSelect.ReadOnly = true;
            this.colSelect.Visible = false;
            this.colSelect.Width = 125;
            // 
            // colEdit
            // 
            editCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            editCellStyle.BackColor = System.Drawing.Color.DarkOrange;
            editCellStyle.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            editCellStyle.ForeColor = System.Drawing.Color.White;
            editCellStyle.NullValue = "Изменить";
            editCellStyle.SelectionBackColor = System.Drawing.Color.DarkOrange;
            editCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.colEdit.DefaultCellStyle = editCellStyle;
            this.colEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colEdit.HeaderText = "";
            this.colEdit.MinimumWidth = 6;
            this.colEdit.Name = "colEdit";
            this.colEdit.ReadOnly = true;
            this.colEdit.Width = 125;
            // 
            // colRemove
            // 
            this.colRemove.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            removeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            removeCellStyle.BackColor = System.Drawing.Color.Tomato;
            removeCellStyle.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            removeCellStyle.ForeColor = System.Drawing.Color.White;
            removeCellStyle.NullValue = "X";
            removeCellStyle.SelectionBackColor = System.Drawing.Color.Tomato;
            removeCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.colRemove.DefaultCellStyle = removeCellStyle;
            this.colRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colRemove.HeaderText = "";
            this.colRemove.MinimumWidth = 6;
            this.colRemove.Name = "colRemove";
            this.colRemove.ReadOnly = true;
            this.colRemove.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colRemove.Width = 50;
            // 
            // FDictionaryDevices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 347);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FDictionaryDevices";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Оборудование и сервисы";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FDictionaryDevices_FormClosing);
            this.Load += new System.EventHandler(this.FDictionaryDevices_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FDictionaryDevices_KeyDown);
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1.Panel)).EndInit();
            this.kryptonHeaderGroup1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).EndInit();
            this.kryptonHeaderGroup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.knTypes)).EndInit();
            this.knTypes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kpDevices)).EndInit();
            this.kpDevices.ResumeLayout(false);
            this.flpGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kpServices)).EndInit();
            this.kpServices.ResumeLayout(false);
            this.flpServices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgDevices.Panel)).EndInit();
            this.khgDevices.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgDevices)).EndInit();
            this.khgDevices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevices)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.FlowLayoutPanel flpGroups;
        private Krypton.Toolkit.KryptonHeaderGroup khgDevices;
        private Krypton.Toolkit.ButtonSpecHeaderGroup bshgAdd;
        private System.Windows.Forms.RadioButton rbFiscalPrint;
        private System.Windows.Forms.RadioButton rbScale;
        private System.Windows.Forms.RadioButton rpPOS;
        private System.Windows.Forms.RadioButton rpPrinter;
        private System.Windows.Forms.RadioButton rbUTM;
        private System.Windows.Forms.RadioButton rbDisplays;
        private System.Windows.Forms.RadioButton rbController;
        private System.Windows.Forms.RadioButton rbEDI;
        private System.Windows.Forms.RadioButton rbLinkedPrinter;
        private System.Windows.Forms.DataGridView dgvDevices;
        private System.Windows.Forms.RadioButton rbVETIS;
        private Krypton.Toolkit.ButtonSpecHeaderGroup bshgReportX;
        private Krypton.Toolkit.ButtonSpecHeaderGroup bshgReportZ;
        private System.Windows.Forms.RadioButton rbLocalChz;
        private Krypton.Navigator.KryptonNavigator knTypes;
        private Krypton.Navigator.KryptonPage kpDevices;
        private Krypton.Navigator.KryptonPage kpServices;
        private Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup1;
        private System.Windows.Forms.FlowLayoutPanel flpServices;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPriority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnabled;
        private System.Windows.Forms.DataGridViewButtonColumn colSelect;
        private System.Windows.Forms.DataGridViewButtonColumn colEdit;
        private System.Windows.Forms.DataGridViewButtonColumn colRemove;
        private System.Windows.Forms.RadioButton rbDMDK;
        private System.Windows.Forms.RadioButton rbTspiot;
    }
}
