namespace CylaRen
{
    partial class fChestnyZnak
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fChestnyZnak));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pBottom = new System.Windows.Forms.Panel();
            this.btnOtherDocs = new Krypton.Toolkit.KryptonDropButton();
            this.kcmOtherDocs = new Krypton.Toolkit.KryptonContextMenu();
            this.kcmhUnload = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kcmiUnload = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kcmiRejectReceipts = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kcmhOtherDoc = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kcmiOtherDoc = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kcmWithDravalTurnover = new Krypton.Toolkit.KryptonContextMenuItem();
            this.btnExcisesInfo = new System.Windows.Forms.Button();
            this.btnCreateDoc = new System.Windows.Forms.Button();
            this.btnViewDoc = new System.Windows.Forms.Button();
            this.btnSign = new System.Windows.Forms.Button();
            this.khgDocs = new Krypton.Toolkit.KryptonHeaderGroup();
            this.bshgLoadDocuments = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgGetCert = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.tlpDataInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblObject = new System.Windows.Forms.Label();
            this.lblOrganization = new System.Windows.Forms.Label();
            this.dgvDocuments = new System.Windows.Forms.DataGridView();
            this.colCreatedDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEditedDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOperTypeText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ktbObject = new Krypton.Toolkit.KryptonTextBox();
            this.bsaObjectTaxNumber = new Krypton.Toolkit.ButtonSpecAny();
            this.bsaSelectObject = new Krypton.Toolkit.ButtonSpecAny();
            this.ktbOrganization = new Krypton.Toolkit.KryptonTextBox();
            this.bsaIdentityNumber = new Krypton.Toolkit.ButtonSpecAny();
            this.bsaSelectOrganization = new Krypton.Toolkit.ButtonSpecAny();
            this.lblAddressCode = new System.Windows.Forms.Label();
            this.ktbAddressCode = new Krypton.Toolkit.KryptonTextBox();
            this.bsaGetAddressCode = new Krypton.Toolkit.ButtonSpecAny();
            this.kryptonContextMenuItems2 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuCheckButton1 = new Krypton.Toolkit.KryptonContextMenuCheckButton();
            this.kryptonContextMenuCheckButton3 = new Krypton.Toolkit.KryptonContextMenuCheckButton();
            this.kryptonContextMenuRadioButton1 = new Krypton.Toolkit.KryptonContextMenuRadioButton();
            this.kryptonContextMenuCheckButton4 = new Krypton.Toolkit.KryptonContextMenuCheckButton();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpMain.SuspendLayout();
            this.pBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgDocs.Panel)).BeginInit();
            this.khgDocs.Panel.SuspendLayout();
            this.khgDocs.SuspendLayout();
            this.tlpDataInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pBottom, 0, 1);
            this.tlpMain.Controls.Add(this.khgDocs, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(4);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.Size = new System.Drawing.Size(1279, 650);
            this.tlpMain.TabIndex = 0;
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.Color.White;
            this.pBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBottom.Controls.Add(this.btnOtherDocs);
            this.pBottom.Controls.Add(this.btnExcisesInfo);
            this.pBottom.Controls.Add(this.btnCreateDoc);
            this.pBottom.Controls.Add(this.btnViewDoc);
            this.pBottom.Controls.Add(this.btnSign);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottom.Location = new System.Drawing.Point(0, 588);
            this.pBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(1279, 62);
            this.pBottom.TabIndex = 3;
            // 
            // btnOtherDocs
            // 
            this.btnOtherDocs.ButtonStyle = Krypton.Toolkit.ButtonStyle.Custom2;
            this.btnOtherDocs.DropDownOrientation = Krypton.Toolkit.VisualOrientation.Top;
            this.btnOtherDocs.KryptonContextMenu = this.kcmOtherDocs;
            this.btnOtherDocs.Location = new System.Drawing.Point(498, 3);
            this.btnOtherDocs.Name = "btnOtherDocs";
            this.btnOtherDocs.OverrideDefault.Back.Color1 = System.Drawing.Color.DimGray;
            this.btnOtherDocs.OverrideDefault.Back.Color2 = System.Drawing.Color.DimGray;
            this.btnOtherDocs.OverrideDefault.Back.ColorStyle = Krypton.Toolkit.PaletteColorStyle.Solid;
            this.btnOtherDocs.OverrideFocus.Back.Color1 = System.Drawing.Color.DimGray;
            this.btnOtherDocs.OverrideFocus.Back.Color2 = System.Drawing.Color.DimGray;
            this.btnOtherDocs.OverrideFocus.Back.ColorStyle = Krypton.Toolkit.PaletteColorStyle.Solid;
            this.btnOtherDocs.Size = new System.Drawing.Size(240, 54);
            this.btnOtherDocs.Splitter = false;
            this.btnOtherDocs.StateCommon.Back.Color1 = System.Drawing.Color.Goldenrod;
            this.btnOtherDocs.StateCommon.Back.Color2 = System.Drawing.Color.Goldenrod;
            this.btnOtherDocs.StateCommon.Back.ColorStyle = Krypton.Toolkit.PaletteColorStyle.Solid;
            this.btnOtherDocs.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.btnOtherDocs.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
            | Krypton.Toolkit.PaletteDrawBorders.Left)
            | Krypton.Toolkit.PaletteDrawBorders.Right);
            this.btnOtherDocs.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.btnOtherDocs.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOtherDocs.StateNormal.Back.Color1 = System.Drawing.Color.DimGray;
            this.btnOtherDocs.StateNormal.Back.Color2 = System.Drawing.Color.DimGray;
            this.btnOtherDocs.StateNormal.Back.ColorStyle = Krypton.Toolkit.PaletteColorStyle.Solid;
            this.btnOtherDocs.StatePressed.Back.Color1 = System.Drawing.Color.DimGray;
            this.btnOtherDocs.StatePressed.Back.Color2 = System.Drawing.Color.DimGray;
            this.btnOtherDocs.StatePressed.Back.ColorStyle = Krypton.Toolkit.PaletteColorStyle.Solid;
            this.btnOtherDocs.StateTracking.Back.Color1 = System.Drawing.Color.DimGray;
            this.btnOtherDocs.StateTracking.Back.Color2 = System.Drawing.Color.DimGray;
            this.btnOtherDocs.StateTracking.Back.ColorStyle = Krypton.Toolkit.PaletteColorStyle.Solid;
            this.btnOtherDocs.TabIndex = 6;
            this.btnOtherDocs.Values.Text = "Другие документы";
            // 
            // kcmOtherDocs
            // 
            this.kcmOtherDocs.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kcmhUnload,
            this.kcmiUnload,
            this.kcmhOtherDoc,
            this.kcmiOtherDoc});
            // 
            // kcmhUnload
            // 
            this.kcmhUnload.ExtraText = "";
            this.kcmhUnload.Text = "Выгрузки";
            // 
            // kcmiUnload
            // 
            this.kcmiUnload.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kcmiRejectReceipts});
            // 
            // kcmiRejectReceipts
            // 
            this.kcmiRejectReceipts.Text = "Отклонения по чекам";
            this.kcmiRejectReceipts.Click += new System.EventHandler(this.kcmiRejectReceipts_Click);
            // 
            // kcmhOtherDoc
            // 
            this.kcmhOtherDoc.ExtraText = "";
            this.kcmhOtherDoc.Text = "Другие документы";
            // 
            // kcmiOtherDoc
            // 
            this.kcmiOtherDoc.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kcmWithDravalTurnover});
            // 
            // kcmWithDravalTurnover
            // 
            this.kcmWithDravalTurnover.Text = "Вывод из оборота";
            this.kcmWithDravalTurnover.Click += new System.EventHandler(this.kcmWithDravalTurnover_Click);
            // 
            // btnExcisesInfo
            // 
            this.btnExcisesInfo.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnExcisesInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExcisesInfo.FlatAppearance.BorderSize = 0;
            this.btnExcisesInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcisesInfo.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnExcisesInfo.ForeColor = System.Drawing.Color.White;
            this.btnExcisesInfo.Location = new System.Drawing.Point(251, 2);
            this.btnExcisesInfo.Margin = new System.Windows.Forms.Padding(4);
            this.btnExcisesInfo.Name = "btnExcisesInfo";
            this.btnExcisesInfo.Size = new System.Drawing.Size(240, 54);
            this.btnExcisesInfo.TabIndex = 5;
            this.btnExcisesInfo.Text = "Проверка кодов маркировки";
            this.btnExcisesInfo.UseVisualStyleBackColor = false;
            this.btnExcisesInfo.Click += new System.EventHandler(this.btnExcisesInfo_Click);
            // 
            // btnCreateDoc
            // 
            this.btnCreateDoc.BackColor = System.Drawing.Color.ForestGreen;
            this.btnCreateDoc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCreateDoc.FlatAppearance.BorderSize = 0;
            this.btnCreateDoc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateDoc.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCreateDoc.ForeColor = System.Drawing.Color.White;
            this.btnCreateDoc.Location = new System.Drawing.Point(3, 2);
            this.btnCreateDoc.Margin = new System.Windows.Forms.Padding(4);
            this.btnCreateDoc.Name = "btnCreateDoc";
            this.btnCreateDoc.Size = new System.Drawing.Size(240, 54);
            this.btnCreateDoc.TabIndex = 4;
            this.btnCreateDoc.Text = "Создать постановку на кран";
            this.btnCreateDoc.UseVisualStyleBackColor = false;
            this.btnCreateDoc.Click += new System.EventHandler(this.btnCreateDoc_Click);
            // 
            // btnViewDoc
            // 
            this.btnViewDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewDoc.BackColor = System.Drawing.Color.Gray;
            this.btnViewDoc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewDoc.FlatAppearance.BorderSize = 0;
            this.btnViewDoc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewDoc.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnViewDoc.ForeColor = System.Drawing.Color.White;
            this.btnViewDoc.Location = new System.Drawing.Point(1034, 2);
            this.btnViewDoc.Margin = new System.Windows.Forms.Padding(4);
            this.btnViewDoc.Name = "btnViewDoc";
            this.btnViewDoc.Size = new System.Drawing.Size(240, 54);
            this.btnViewDoc.TabIndex = 1;
            this.btnViewDoc.Text = "Просмотреть";
            this.btnViewDoc.UseVisualStyleBackColor = false;
            this.btnViewDoc.Click += new System.EventHandler(this.btnViewDoc_Click);
            // 
            // btnSign
            // 
            this.btnSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSign.BackColor = System.Drawing.Color.DarkOrange;
            this.btnSign.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSign.FlatAppearance.BorderSize = 0;
            this.btnSign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSign.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSign.ForeColor = System.Drawing.Color.White;
            this.btnSign.Location = new System.Drawing.Point(786, 2);
            this.btnSign.Margin = new System.Windows.Forms.Padding(4);
            this.btnSign.Name = "btnSign";
            this.btnSign.Size = new System.Drawing.Size(240, 54);
            this.btnSign.TabIndex = 0;
            this.btnSign.Text = "Отправить";
            this.btnSign.UseVisualStyleBackColor = false;
            this.btnSign.Click += new System.EventHandler(this.btnSign_Click);
            // 
            // khgDocs
            // 
            this.khgDocs.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.bshgLoadDocuments,
            this.bshgGetCert});
            this.khgDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgDocs.Location = new System.Drawing.Point(0, 0);
            this.khgDocs.Margin = new System.Windows.Forms.Padding(0);
            this.khgDocs.Name = "khgDocs";
            this.khgDocs.PaletteMode = Krypton.Toolkit.PaletteMode.Microsoft365White;
            // 
            // khgDocs.Panel
            // 
            this.khgDocs.Panel.Controls.Add(this.tlpDataInfo);
            this.khgDocs.Size = new System.Drawing.Size(1279, 588);
            this.khgDocs.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgDocs.TabIndex = 9;
            this.khgDocs.ValuesPrimary.Heading = "Документы";
            this.khgDocs.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("khgDocs.ValuesPrimary.Image")));
            this.khgDocs.ValuesSecondary.Heading = "Токен не получен";
            // 
            // bshgLoadDocuments
            // 
            this.bshgLoadDocuments.Image = ((System.Drawing.Image)(resources.GetObject("bshgLoadDocuments.Image")));
            this.bshgLoadDocuments.Text = "Загрузить документы";
            this.bshgLoadDocuments.UniqueName = "08c692d62db242b283d955cd22f1fe2f";
            this.bshgLoadDocuments.Click += new System.EventHandler(this.btnSelectDoc_Click);
            // 
            // bshgGetCert
            // 
            this.bshgGetCert.HeaderLocation = Krypton.Toolkit.HeaderLocation.Secondary;
            this.bshgGetCert.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgGetCert.Text = "Запросить токен";
            this.bshgGetCert.UniqueName = "0db90f33ccda4f5bb9c7bcb459ebd33d";
            this.bshgGetCert.Click += new System.EventHandler(this.lblCert_Click);
            // 
            // tlpDataInfo
            // 
            this.tlpDataInfo.ColumnCount = 4;
            this.tlpDataInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDataInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDataInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDataInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDataInfo.Controls.Add(this.lblObject, 2, 0);
            this.tlpDataInfo.Controls.Add(this.lblOrganization, 0, 0);
            this.tlpDataInfo.Controls.Add(this.dgvDocuments, 0, 2);
            this.tlpDataInfo.Controls.Add(this.ktbObject, 2, 1);
            this.tlpDataInfo.Controls.Add(this.ktbOrganization, 0, 1);
            this.tlpDataInfo.Controls.Add(this.lblAddressCode, 3, 0);
            this.tlpDataInfo.Controls.Add(this.ktbAddressCode, 3, 1);
            this.tlpDataInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDataInfo.Location = new System.Drawing.Point(0, 0);
            this.tlpDataInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDataInfo.Name = "tlpDataInfo";
            this.tlpDataInfo.RowCount = 3;
            this.tlpDataInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpDataInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDataInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDataInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpDataInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpDataInfo.Size = new System.Drawing.Size(1277, 516);
            this.tlpDataInfo.TabIndex = 0;
            // 
            // lblObject
            // 
            this.lblObject.BackColor = System.Drawing.Color.Transparent;
            this.lblObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObject.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObject.ForeColor = System.Drawing.Color.Black;
            this.lblObject.Location = new System.Drawing.Point(645, 0);
            this.lblObject.Margin = new System.Windows.Forms.Padding(7, 0, 4, 0);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(308, 25);
            this.lblObject.TabIndex = 2;
            this.lblObject.Text = "Объект";
            this.lblObject.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblOrganization
            // 
            this.tlpDataInfo.SetColumnSpan(this.lblOrganization, 2);
            this.lblOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrganization.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOrganization.ForeColor = System.Drawing.Color.Black;
            this.lblOrganization.Location = new System.Drawing.Point(7, 0);
            this.lblOrganization.Margin = new System.Windows.Forms.Padding(7, 0, 4, 0);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(627, 25);
            this.lblOrganization.TabIndex = 2;
            this.lblOrganization.Text = "Организация";
            this.lblOrganization.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // dgvDocuments
            // 
            this.dgvDocuments.AllowUserToAddRows = false;
            this.dgvDocuments.AllowUserToDeleteRows = false;
            this.dgvDocuments.AllowUserToResizeRows = false;
            this.dgvDocuments.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvDocuments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCreatedDate,
            this.colEditedDate,
            this.colOperTypeText,
            this.colStatus,
            this.colID});
            this.tlpDataInfo.SetColumnSpan(this.dgvDocuments, 4);
            this.dgvDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDocuments.Location = new System.Drawing.Point(0, 65);
            this.dgvDocuments.Margin = new System.Windows.Forms.Padding(0);
            this.dgvDocuments.Name = "dgvDocuments";
            this.dgvDocuments.ReadOnly = true;
            this.dgvDocuments.RowHeadersVisible = false;
            this.dgvDocuments.RowHeadersWidth = 51;
            this.dgvDocuments.RowTemplate.Height = 24;
            this.dgvDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocuments.Size = new System.Drawing.Size(1277, 451);
            this.dgvDocuments.TabIndex = 9;
            this.dgvDocuments.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvDocuments_MouseDown);
            // 
            // colCreatedDate
            // 
            this.colCreatedDate.DataPropertyName = "CreatedDate";
            dataGridViewCellStyle1.Format = "g";
            dataGridViewCellStyle1.NullValue = null;
            this.colCreatedDate.DefaultCellStyle = dataGridViewCellStyle1;
            this.colCreatedDate.HeaderText = "Дата создания";
            this.colCreatedDate.MinimumWidth = 6;
            this.colCreatedDate.Name = "colCreatedDate";
            this.colCreatedDate.ReadOnly = true;
            this.colCreatedDate.Visible = false;
            this.colCreatedDate.Width = 125;
            // 
            // colEditedDate
            // 
            this.colEditedDate.DataPropertyName = "EditedDate";
            dataGridViewCellStyle2.Format = "g";
            dataGridViewCellStyle2.NullValue = null;
            this.colEditedDate.DefaultCellStyle = dataGridViewCellStyle2;
            this.colEditedDate.HeaderText = "Дата изменения";
            this.colEditedDate.MinimumWidth = 6;
            this.colEditedDate.Name = "colEditedDate";
            this.colEditedDate.ReadOnly = true;
            this.colEditedDate.Width = 125;
            // 
            // colOperTypeText
            // 
            this.colOperTypeText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colOperTypeText.DataPropertyName = "OperTypeText";
            this.colOperTypeText.HeaderText = "Операция. Номер документа";
            this.colOperTypeText.MinimumWidth = 6;
            this.colOperTypeText.Name = "colOperTypeText";
            this.colOperTypeText.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "StatusText";
            this.colStatus.HeaderText = "Статус";
            this.colStatus.MinimumWidth = 6;
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 125;
            // 
            // colID
            // 
            this.colID.DataPropertyName = "ID";
            this.colID.HeaderText = "ID";
            this.colID.MinimumWidth = 6;
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            this.colID.Visible = false;
            this.colID.Width = 125;
            // 
            // ktbObject
            // 
            this.ktbObject.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaObjectTaxNumber,
            this.bsaSelectObject});
            this.ktbObject.CueHint.Color1 = System.Drawing.Color.DarkGray;
            this.ktbObject.CueHint.CueHintText = "";
            this.ktbObject.CueHint.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbObject.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbObject.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbObject.Location = new System.Drawing.Point(642, 29);
            this.ktbObject.Margin = new System.Windows.Forms.Padding(4);
            this.ktbObject.Name = "ktbObject";
            this.ktbObject.ReadOnly = true;
            this.ktbObject.Size = new System.Drawing.Size(311, 32);
            this.ktbObject.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.ktbObject.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
            | Krypton.Toolkit.PaletteDrawBorders.Left)
            | Krypton.Toolkit.PaletteDrawBorders.Right);
            this.ktbObject.StateCommon.Border.Rounding = 4F;
            this.ktbObject.TabIndex = 10;
            this.ktbObject.WordWrap = false;
            // 
            // bsaObjectTaxNumber
            // 
            this.bsaObjectTaxNumber.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bsaObjectTaxNumber.Text = "КПП";
            this.bsaObjectTaxNumber.UniqueName = "990e3e1effac4e91811122dfe8205824";
            this.bsaObjectTaxNumber.Click += new System.EventHandler(this.lblObjeText_Click);
            // 
            // bsaSelectObject
            // 
            this.bsaSelectObject.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bsaSelectObject.Text = "...";
            this.bsaSelectObject.UniqueName = "5d352905464f49b189965a5b4eb8bc88";
            this.bsaSelectObject.Click += new System.EventHandler(this.lblObjeText_Click);
            // 
            // ktbOrganization
            // 
            this.ktbOrganization.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaIdentityNumber,
            this.bsaSelectOrganization});
            this.tlpDataInfo.SetColumnSpan(this.ktbOrganization, 2);
            this.ktbOrganization.CueHint.Color1 = System.Drawing.Color.DarkGray;
            this.ktbOrganization.CueHint.CueHintText = "";
            this.ktbOrganization.CueHint.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbOrganization.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbOrganization.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbOrganization.Location = new System.Drawing.Point(4, 29);
            this.ktbOrganization.Margin = new System.Windows.Forms.Padding(4);
            this.ktbOrganization.Name = "ktbOrganization";
            this.ktbOrganization.ReadOnly = true;
            this.ktbOrganization.Size = new System.Drawing.Size(630, 32);
            this.ktbOrganization.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.ktbOrganization.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
            | Krypton.Toolkit.PaletteDrawBorders.Left)
            | Krypton.Toolkit.PaletteDrawBorders.Right);
            this.ktbOrganization.StateCommon.Border.Rounding = 4F;
            this.ktbOrganization.TabIndex = 11;
            this.ktbOrganization.WordWrap = false;
            // 
            // bsaIdentityNumber
            // 
            this.bsaIdentityNumber.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Far;
            this.bsaIdentityNumber.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bsaIdentityNumber.Text = "ИНН";
            this.bsaIdentityNumber.UniqueName = "b68b980cd56a4d03a08dc88c4e57632b";
            this.bsaIdentityNumber.Click += new System.EventHandler(this.lblOrgTxt_Click);
            // 
            // bsaSelectOrganization
            // 
            this.bsaSelectOrganization.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bsaSelectOrganization.Text = "...";
            this.bsaSelectOrganization.UniqueName = "5d352905464f49b189965a5b4eb8bc88";
            this.bsaSelectOrganization.Click += new System.EventHandler(this.lblOrgTxt_Click);
            // 
            // lblAddressCode
            // 
            this.lblAddressCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddressCode.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAddressCode.Location = new System.Drawing.Point(964, 0);
            this.lblAddressCode.Margin = new System.Windows.Forms.Padding(7, 0, 4, 0);
            this.lblAddressCode.Name = "lblAddressCode";
            this.lblAddressCode.Size = new System.Drawing.Size(309, 25);
            this.lblAddressCode.TabIndex = 5;
            this.lblAddressCode.Text = "ФИАС";
            this.lblAddressCode.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ktbAddressCode
            // 
            this.ktbAddressCode.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaGetAddressCode});
            this.ktbAddressCode.CueHint.Color1 = System.Drawing.Color.DarkGray;
            this.ktbAddressCode.CueHint.CueHintText = "";
            this.ktbAddressCode.CueHint.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbAddressCode.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbAddressCode.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbAddressCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbAddressCode.Location = new System.Drawing.Point(961, 29);
            this.ktbAddressCode.Margin = new System.Windows.Forms.Padding(4);
            this.ktbAddressCode.Name = "ktbAddressCode";
            this.ktbAddressCode.ReadOnly = true;
            this.ktbAddressCode.Size = new System.Drawing.Size(312, 29);
            this.ktbAddressCode.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.ktbAddressCode.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
            | Krypton.Toolkit.PaletteDrawBorders.Left)
            | Krypton.Toolkit.PaletteDrawBorders.Right);
            this.ktbAddressCode.StateCommon.Border.Rounding = 4F;
            this.ktbAddressCode.TabIndex = 12;
            this.ktbAddressCode.WordWrap = false;
            // 
            // bsaGetAddressCode
            // 
            this.bsaGetAddressCode.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bsaGetAddressCode.Text = "...";
            this.bsaGetAddressCode.UniqueName = "5d352905464f49b189965a5b4eb8bc88";
            this.bsaGetAddressCode.Visible = false;
            this.bsaGetAddressCode.Click += new System.EventHandler(this.lblObjFIAS_Click);
            // 
            // kryptonContextMenuItems2
            // 
            this.kryptonContextMenuItems2.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuCheckButton1,
            this.kryptonContextMenuCheckButton3,
            this.kryptonContextMenuRadioButton1,
            this.kryptonContextMenuCheckButton4});
            // 
            // kryptonContextMenuCheckButton1
            // 
            this.kryptonContextMenuCheckButton1.Text = "CheckButton";
            // 
            // kryptonContextMenuCheckButton3
            // 
            this.kryptonContextMenuCheckButton3.Text = "CheckButton";
            // 
            // kryptonContextMenuRadioButton1
            // 
            this.kryptonContextMenuRadioButton1.ExtraText = "";
            // 
            // kryptonContextMenuCheckButton4
            // 
            this.kryptonContextMenuCheckButton4.Text = "CheckButton";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "CreatedDate";
            dataGridViewCellStyle3.Format = "g";
            dataGridViewCellStyle3.NullValue = null;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn1.HeaderText = "Дата создания";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "EditedDate";
            dataGridViewCellStyle4.Format = "g";
            dataGridViewCellStyle4.NullValue = null;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn2.HeaderText = "Дата изменения";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 125;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "OperTypeText";
            this.dataGridViewTextBoxColumn3.HeaderText = "Операция. Номер документа";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "StatusText";
            this.dataGridViewTextBoxColumn4.HeaderText = "Статус";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 125;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn5.HeaderText = "ID";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Visible = false;
            this.dataGridViewTextBoxColumn5.Width = 125;
            // 
            // fChestnyZnak
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1279, 650);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "fChestnyZnak";
            this.Text = "Честный знак";
            this.tlpMain.ResumeLayout(false);
            this.pBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgDocs.Panel)).EndInit();
            this.khgDocs.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgDocs)).EndInit();
            this.khgDocs.ResumeLayout(false);
            this.tlpDataInfo.ResumeLayout(false);
            this.tlpDataInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnCreateDoc;
        private System.Windows.Forms.Button btnViewDoc;
        private System.Windows.Forms.Button btnSign;
        private System.Windows.Forms.Label lblOrganization;
        private System.Windows.Forms.Label lblObject;
        private System.Windows.Forms.Label lblAddressCode;
        private System.Windows.Forms.DataGridView dgvDocuments;
        private System.Windows.Forms.Button btnExcisesInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCreatedDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEditedDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOperTypeText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colID;
        private Krypton.Toolkit.KryptonHeaderGroup khgDocs;
        private Krypton.Toolkit.ButtonSpecHeaderGroup bshgLoadDocuments;
        private System.Windows.Forms.TableLayoutPanel tlpDataInfo;
        private Krypton.Toolkit.KryptonTextBox ktbObject;
        private Krypton.Toolkit.ButtonSpecAny bsaSelectObject;
        private Krypton.Toolkit.KryptonTextBox ktbOrganization;
        private Krypton.Toolkit.ButtonSpecAny bsaSelectOrganization;
        private Krypton.Toolkit.KryptonTextBox ktbAddressCode;
        private Krypton.Toolkit.ButtonSpecAny bsaGetAddressCode;
        private Krypton.Toolkit.ButtonSpecAny bsaIdentityNumber;
        private Krypton.Toolkit.ButtonSpecAny bsaObjectTaxNumber;
        private Krypton.Toolkit.ButtonSpecHeaderGroup bshgGetCert;
        private Krypton.Toolkit.KryptonDropButton btnOtherDocs;
        private Krypton.Toolkit.KryptonContextMenu kcmOtherDocs;
        private Krypton.Toolkit.KryptonContextMenuItems kcmiUnload;
        private Krypton.Toolkit.KryptonContextMenuItem kcmiRejectReceipts;
        private Krypton.Toolkit.KryptonContextMenuHeading kcmhUnload;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private Krypton.Toolkit.KryptonContextMenuCheckButton kryptonContextMenuCheckButton1;
        private Krypton.Toolkit.KryptonContextMenuItems kcmiOtherDoc;
        private Krypton.Toolkit.KryptonContextMenuItem kcmWithDravalTurnover;
        private Krypton.Toolkit.KryptonContextMenuCheckButton kryptonContextMenuCheckButton3;
        private Krypton.Toolkit.KryptonContextMenuRadioButton kryptonContextMenuRadioButton1;
        private Krypton.Toolkit.KryptonContextMenuCheckButton kryptonContextMenuCheckButton4;
        private Krypton.Toolkit.KryptonContextMenuHeading kcmhOtherDoc;
    }
}
