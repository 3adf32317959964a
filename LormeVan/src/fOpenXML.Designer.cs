namespace LormeVan
{
    partial class fOpenXML
    {
        private System.ComponentModel.IContainer components = null;
        private System.Data.DataSet Ds = new System.Data.DataSet();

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fOpenXML));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlInfoSupplier = new System.Windows.Forms.Panel();
            this.lblAddressSupl = new System.Windows.Forms.Label();
            this.lblINNKPPSupl = new System.Windows.Forms.Label();
            this.lblNameSupl = new System.Windows.Forms.Label();
            this.pBtns = new System.Windows.Forms.Panel();
            this.btnGTINtoBarcode = new System.Windows.Forms.Button();
            this.btnGenBarcode = new System.Windows.Forms.Button();
            this.btnCheckExcise = new System.Windows.Forms.Button();
            this.btnApprove = new System.Windows.Forms.Button();
            this.btnReject = new System.Windows.Forms.Button();
            this.splcAllInfoGoods = new System.Windows.Forms.SplitContainer();
            this.dgvGoods = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.splcExcise = new System.Windows.Forms.SplitContainer();
            this.dgvMarksTTN = new System.Windows.Forms.DataGridView();
            this.dgvMarksDop = new System.Windows.Forms.DataGridView();
            this.pnlOpt = new System.Windows.Forms.Panel();
            this.lblInfoText = new System.Windows.Forms.Label();
            this.lblErrorText = new System.Windows.Forms.Label();
            this.chbViewMarksTTN = new System.Windows.Forms.CheckBox();
            this.chbDopMarksCode = new System.Windows.Forms.CheckBox();
            this.gbTotalDoc = new System.Windows.Forms.GroupBox();
            this.lblQtty = new System.Windows.Forms.Label();
            this.lblSumDocNDS = new System.Windows.Forms.Label();
            this.lblSumDoc = new System.Windows.Forms.Label();
            this.tlpMain.SuspendLayout();
            this.pnlInfoSupplier.SuspendLayout();
            this.pBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splcAllInfoGoods)).BeginInit();
            this.splcAllInfoGoods.Panel1.SuspendLayout();
            this.splcAllInfoGoods.Panel2.SuspendLayout();
            this.splcAllInfoGoods.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splcExcise)).BeginInit();
            this.splcExcise.Panel1.SuspendLayout();
            this.splcExcise.Panel2.SuspendLayout();
            this.splcExcise.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarksTTN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarksDop)).BeginInit();
            this.pnlOpt.SuspendLayout();
            this.gbTotalDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.pnlInfoSupplier, 0, 0);
            this.tlpMain.Controls.Add(this.pBtns, 0, 3);
            this.tlpMain.Controls.Add(this.splcAllInfoGoods, 0, 1);
            this.tlpMain.Controls.Add(this.pnlOpt, 0, 2);
            this.tlpMain.Controls.Add(this.gbTotalDoc, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.Size = new System.Drawing.Size(1019, 618);
            this.tlpMain.TabIndex = 1;
            // 
            // pnlInfoSupplier
            // 
            this.pnlInfoSupplier.Controls.Add(this.lblAddressSupl);
            this.pnlInfoSupplier.Controls.Add(this.lblINNKPPSupl);
            this.pnlInfoSupplier.Controls.Add(this.lblNameSupl);
            this.pnlInfoSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfoSupplier.Location = new System.Drawing.Point(4, 2);
            this.pnlInfoSupplier.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.pnlInfoSupplier.Name = "pnlInfoSupplier";
            this.pnlInfoSupplier.Size = new System.Drawing.Size(501, 97);
            this.pnlInfoSupplier.TabIndex = 2;
            // 
            // lblAddressSupl
            // 
            this.lblAddressSupl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddressSupl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAddressSupl.Location = new System.Drawing.Point(0, 59);
            this.lblAddressSupl.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.lblAddressSupl.Name = "lblAddressSupl";
            this.lblAddressSupl.Size = new System.Drawing.Size(501, 38);
            this.lblAddressSupl.TabIndex = 2;
            this.lblAddressSupl.Text = "Адрес:";
            // 
            // lblINNKPPSupl
            // 
            this.lblINNKPPSupl.AutoSize = true;
            this.lblINNKPPSupl.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblINNKPPSupl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblINNKPPSupl.Location = new System.Drawing.Point(0, 41);
            this.lblINNKPPSupl.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.lblINNKPPSupl.Name = "lblINNKPPSupl";
            this.lblINNKPPSupl.Size = new System.Drawing.Size(92, 18);
            this.lblINNKPPSupl.TabIndex = 1;
            this.lblINNKPPSupl.Text = "ИНН: КПП:";
            // 
            // lblNameSupl
            // 
            this.lblNameSupl.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNameSupl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNameSupl.Location = new System.Drawing.Point(0, 0);
            this.lblNameSupl.Name = "lblNameSupl";
            this.lblNameSupl.Size = new System.Drawing.Size(501, 41);
            this.lblNameSupl.TabIndex = 0;
            this.lblNameSupl.Text = "Поставщик";
            // 
            // pBtns
            // 
            this.tlpMain.SetColumnSpan(this.pBtns, 2);
            this.pBtns.Controls.Add(this.btnGTINtoBarcode);
            this.pBtns.Controls.Add(this.btnGenBarcode);
            this.pBtns.Controls.Add(this.btnCheckExcise);
            this.pBtns.Controls.Add(this.btnApprove);
            this.pBtns.Controls.Add(this.btnReject);
            this.pBtns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBtns.Location = new System.Drawing.Point(0, 556);
            this.pBtns.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.pBtns.Name = "pBtns";
            this.pBtns.Size = new System.Drawing.Size(1019, 62);
            this.pBtns.TabIndex = 3;
            // 
            // btnGTINtoBarcode
            // 
            this.btnGTINtoBarcode.BackColor = System.Drawing.Color.Chocolate;
            this.btnGTINtoBarcode.FlatAppearance.BorderSize = 0;
            this.btnGTINtoBarcode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGTINtoBarcode.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnGTINtoBarcode.ForeColor = System.Drawing.Color.White;
            this.btnGTINtoBarcode.Location = new System.Drawing.Point(417, 2);
            this.btnGTINtoBarcode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnGTINtoBarcode.Name = "btnGTINtoBarcode";
            this.btnGTINtoBarcode.Size = new System.Drawing.Size(243, 54);
            this.btnGTINtoBarcode.TabIndex = 10;
            this.btnGTINtoBarcode.Text = "Применить штрихкода из GTIN";
            this.btnGTINtoBarcode.UseVisualStyleBackColor = false;
            this.btnGTINtoBarcode.Click += new System.EventHandler(this.btnGTINtoBarcode_Click);
            // 
            // btnGenBarcode
            // 
            this.btnGenBarcode.BackColor = System.Drawing.Color.Chocolate;
            this.btnGenBarcode.FlatAppearance.BorderSize = 0;
            this.btnGenBarcode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGenBarcode.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnGenBarcode.ForeColor = System.Drawing.Color.White;
            this.btnGenBarcode.Location = new System.Drawing.Point(218, 2);
            this.btnGenBarcode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnGenBarcode.Name = "btnGenBarcode";
            this.btnGenBarcode.Size = new System.Drawing.Size(193, 54);
            this.btnGenBarcode.TabIndex = 9;
            this.btnGenBarcode.Text = "Генерация штрихкодов";
            this.btnGenBarcode.UseVisualStyleBackColor = false;
            this.btnGenBarcode.Click += new System.EventHandler(this.btnGenBarcode_Click);
            // 
            // btnCheckExcise
            // 
            this.btnCheckExcise.BackColor = System.Drawing.Color.DarkOrange;
            this.btnCheckExcise.FlatAppearance.BorderSize = 0;
            this.btnCheckExcise.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckExcise.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnCheckExcise.ForeColor = System.Drawing.Color.White;
            this.btnCheckExcise.Location = new System.Drawing.Point(685, 2);
            this.btnCheckExcise.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCheckExcise.Name = "btnCheckExcise";
            this.btnCheckExcise.Size = new System.Drawing.Size(112, 54);
            this.btnCheckExcise.TabIndex = 8;
            this.btnCheckExcise.Text = "Проверка марок";
            this.btnCheckExcise.UseVisualStyleBackColor = false;
            this.btnCheckExcise.Visible = false;
            this.btnCheckExcise.Click += new System.EventHandler(this.btnCheckExcise_Click);
            // 
            // btnApprove
            // 
            this.btnApprove.BackColor = System.Drawing.Color.ForestGreen;
            this.btnApprove.FlatAppearance.BorderSize = 0;
            this.btnApprove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApprove.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnApprove.ForeColor = System.Drawing.Color.White;
            this.btnApprove.Location = new System.Drawing.Point(7, 2);
            this.btnApprove.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.Size = new System.Drawing.Size(205, 54);
            this.btnApprove.TabIndex = 6;
            this.btnApprove.Text = "Одобрить";
            this.btnApprove.UseVisualStyleBackColor = false;
            this.btnApprove.Click += new System.EventHandler(this.BtnApprove_Click);
            // 
            // btnReject
            // 
            this.btnReject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReject.BackColor = System.Drawing.Color.Gray;
            this.btnReject.FlatAppearance.BorderSize = 0;
            this.btnReject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReject.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnReject.ForeColor = System.Drawing.Color.White;
            this.btnReject.Location = new System.Drawing.Point(760, 2);
            this.btnReject.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnReject.Name = "btnReject";
            this.btnReject.Size = new System.Drawing.Size(252, 54);
            this.btnReject.TabIndex = 7;
            this.btnReject.Text = "Отклонить";
            this.btnReject.UseVisualStyleBackColor = false;
            this.btnReject.Click += new System.EventHandler(this.BtnReject_Click);
            // 
            // splcAllInfoGoods
            // 
            this.tlpMain.SetColumnSpan(this.splcAllInfoGoods, 2);
            this.splcAllInfoGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splcAllInfoGoods.Location = new System.Drawing.Point(3, 103);
            this.splcAllInfoGoods.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splcAllInfoGoods.Name = "splcAllInfoGoods";
            // 
            // splcAllInfoGoods.Panel1
            // 
            this.splcAllInfoGoods.Panel1.Controls.Add(this.dgvGoods);
            // 
            // splcAllInfoGoods.Panel2
            // 
            this.splcAllInfoGoods.Panel2.Controls.Add(this.splcExcise);
            this.splcAllInfoGoods.Size = new System.Drawing.Size(1013, 373);
            this.splcAllInfoGoods.SplitterDistance = 501;
            this.splcAllInfoGoods.TabIndex = 4;
            // 
            // dgvGoods
            // 
            this.dgvGoods.AllowUserToAddRows = false;
            this.dgvGoods.AllowUserToDeleteRows = false;
            this.dgvGoods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGoods.Location = new System.Drawing.Point(0, 0);
            this.dgvGoods.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgvGoods.Name = "dgvGoods";
            this.dgvGoods.RowHeadersVisible = false;
            this.dgvGoods.RowHeadersWidth = 51;
            this.dgvGoods.RowTemplate.Height = 24;
            this.dgvGoods.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoods.Size = new System.Drawing.Size(501, 373);
            this.dgvGoods.TabIndex = 2;
            this.dgvGoods.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGoods_CellDoubleClick);
            this.dgvGoods.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvGoods_CellEndEdit);
            this.dgvGoods.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvGoods_CellValidating);
            this.dgvGoods.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvGoods_DataError);
            this.dgvGoods.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvGoods_EditingControlShowing);
            this.dgvGoods.SelectionChanged += new System.EventHandler(this.DgvGoods_SelectionChanged);
            // 
            // splcExcise
            // 
            this.splcExcise.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splcExcise.Location = new System.Drawing.Point(0, 0);
            this.splcExcise.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splcExcise.Name = "splcExcise";
            // 
            // splcExcise.Panel1
            // 
            this.splcExcise.Panel1.Controls.Add(this.dgvMarksTTN);
            // 
            // splcExcise.Panel2
            // 
            this.splcExcise.Panel2.Controls.Add(this.dgvMarksDop);
            this.splcExcise.Size = new System.Drawing.Size(508, 373);
            this.splcExcise.SplitterDistance = 289;
            this.splcExcise.TabIndex = 0;
            // 
            // dgvMarksTTN
            // 
            this.dgvMarksTTN.AllowUserToAddRows = false;
            this.dgvMarksTTN.AllowUserToDeleteRows = false;
            this.dgvMarksTTN.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMarksTTN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMarksTTN.Location = new System.Drawing.Point(0, 0);
            this.dgvMarksTTN.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgvMarksTTN.Name = "dgvMarksTTN";
            this.dgvMarksTTN.ReadOnly = true;
            this.dgvMarksTTN.RowHeadersWidth = 51;
            this.dgvMarksTTN.RowTemplate.Height = 24;
            this.dgvMarksTTN.Size = new System.Drawing.Size(289, 373);
            this.dgvMarksTTN.TabIndex = 4;
            // 
            // dgvMarksDop
            // 
            this.dgvMarksDop.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMarksDop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMarksDop.Location = new System.Drawing.Point(0, 0);
            this.dgvMarksDop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgvMarksDop.Name = "dgvMarksDop";
            this.dgvMarksDop.RowHeadersWidth = 51;
            this.dgvMarksDop.RowTemplate.Height = 24;
            this.dgvMarksDop.Size = new System.Drawing.Size(215, 373);
            this.dgvMarksDop.TabIndex = 0;
            // 
            // pnlOpt
            // 
            this.tlpMain.SetColumnSpan(this.pnlOpt, 2);
            this.pnlOpt.Controls.Add(this.lblInfoText);
            this.pnlOpt.Controls.Add(this.lblErrorText);
            this.pnlOpt.Controls.Add(this.chbViewMarksTTN);
            this.pnlOpt.Controls.Add(this.chbDopMarksCode);
            this.pnlOpt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOpt.Location = new System.Drawing.Point(3, 480);
            this.pnlOpt.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlOpt.Name = "pnlOpt";
            this.pnlOpt.Size = new System.Drawing.Size(1013, 74);
            this.pnlOpt.TabIndex = 5;
            // 
            // lblInfoText
            // 
            this.lblInfoText.AutoSize = true;
            this.lblInfoText.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfoText.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblInfoText.Location = new System.Drawing.Point(3, 57);
            this.lblInfoText.Name = "lblInfoText";
            this.lblInfoText.Size = new System.Drawing.Size(643, 16);
            this.lblInfoText.TabIndex = 3;
            this.lblInfoText.Text = "При необходимости выбрать товар из справочника - кликните дважды на имя товара";
            // 
            // lblErrorText
            // 
            this.lblErrorText.AutoSize = true;
            this.lblErrorText.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblErrorText.ForeColor = System.Drawing.Color.Red;
            this.lblErrorText.Location = new System.Drawing.Point(3, 32);
            this.lblErrorText.Name = "lblErrorText";
            this.lblErrorText.Size = new System.Drawing.Size(342, 16);
            this.lblErrorText.TabIndex = 2;
            this.lblErrorText.Text = "Полученная накладная не совсем корректна";
            this.lblErrorText.Visible = false;
            // 
            // chbViewMarksTTN
            // 
            this.chbViewMarksTTN.AutoSize = true;
            this.chbViewMarksTTN.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbViewMarksTTN.Location = new System.Drawing.Point(5, 6);
            this.chbViewMarksTTN.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbViewMarksTTN.Name = "chbViewMarksTTN";
            this.chbViewMarksTTN.Size = new System.Drawing.Size(273, 24);
            this.chbViewMarksTTN.TabIndex = 0;
            this.chbViewMarksTTN.Text = "Показать коды маркировки";
            this.chbViewMarksTTN.UseVisualStyleBackColor = true;
            this.chbViewMarksTTN.CheckedChanged += new System.EventHandler(this.ChbViewMarksTTN_CheckedChanged);
            // 
            // chbDopMarksCode
            // 
            this.chbDopMarksCode.AutoSize = true;
            this.chbDopMarksCode.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbDopMarksCode.Location = new System.Drawing.Point(295, 6);
            this.chbDopMarksCode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbDopMarksCode.Name = "chbDopMarksCode";
            this.chbDopMarksCode.Size = new System.Drawing.Size(407, 24);
            this.chbDopMarksCode.TabIndex = 1;
            this.chbDopMarksCode.Text = "Показать коды маркировки (подробности)";
            this.chbDopMarksCode.UseVisualStyleBackColor = true;
            this.chbDopMarksCode.CheckedChanged += new System.EventHandler(this.ChbDopMarksCode_CheckedChanged);
            // 
            // gbTotalDoc
            // 
            this.gbTotalDoc.Controls.Add(this.lblQtty);
            this.gbTotalDoc.Controls.Add(this.lblSumDocNDS);
            this.gbTotalDoc.Controls.Add(this.lblSumDoc);
            this.gbTotalDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbTotalDoc.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gbTotalDoc.Location = new System.Drawing.Point(513, 2);
            this.gbTotalDoc.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.gbTotalDoc.Name = "gbTotalDoc";
            this.gbTotalDoc.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.gbTotalDoc.Size = new System.Drawing.Size(502, 97);
            this.gbTotalDoc.TabIndex = 6;
            this.gbTotalDoc.TabStop = false;
            this.gbTotalDoc.Text = "Сумма по документу";
            // 
            // lblQtty
            // 
            this.lblQtty.AutoSize = true;
            this.lblQtty.Location = new System.Drawing.Point(7, 74);
            this.lblQtty.Name = "lblQtty";
            this.lblQtty.Size = new System.Drawing.Size(370, 17);
            this.lblQtty.TabIndex = 5;
            this.lblQtty.Text = "ПОКА УБРАНА. Количество товара по документу:";
            this.lblQtty.Visible = false;
            // 
            // lblSumDocNDS
            // 
            this.lblSumDocNDS.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSumDocNDS.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSumDocNDS.Location = new System.Drawing.Point(4, 49);
            this.lblSumDocNDS.Name = "lblSumDocNDS";
            this.lblSumDocNDS.Size = new System.Drawing.Size(494, 30);
            this.lblSumDocNDS.TabIndex = 4;
            this.lblSumDocNDS.Text = "НДС: 0.00 РУБ.";
            this.lblSumDocNDS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSumDoc
            // 
            this.lblSumDoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSumDoc.Font = new System.Drawing.Font("Verdana", 14.25F);
            this.lblSumDoc.Location = new System.Drawing.Point(4, 19);
            this.lblSumDoc.Name = "lblSumDoc";
            this.lblSumDoc.Size = new System.Drawing.Size(494, 30);
            this.lblSumDoc.TabIndex = 3;
            this.lblSumDoc.Text = "Сумма: 0.00 РУБ.";
            this.lblSumDoc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fOpenXML
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1019, 618);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(1034, 651);
            this.Name = "fOpenXML";
            this.Text = "Просмотр документа";
            this.Load += new System.EventHandler(this.FOpenXML_Load);
            this.tlpMain.ResumeLayout(false);
            this.pnlInfoSupplier.ResumeLayout(false);
            this.pnlInfoSupplier.PerformLayout();
            this.pBtns.ResumeLayout(false);
            this.splcAllInfoGoods.Panel1.ResumeLayout(false);
            this.splcAllInfoGoods.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splcAllInfoGoods)).EndInit();
            this.splcAllInfoGoods.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).EndInit();
            this.splcExcise.Panel1.ResumeLayout(false);
            this.splcExcise.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splcExcise)).EndInit();
            this.splcExcise.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarksTTN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarksDop)).EndInit();
            this.pnlOpt.ResumeLayout(false);
            this.pnlOpt.PerformLayout();
            this.gbTotalDoc.ResumeLayout(false);
            this.gbTotalDoc.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pnlInfoSupplier;
        private System.Windows.Forms.Label lblAddressSupl;
        private System.Windows.Forms.Label lblINNKPPSupl;
        private System.Windows.Forms.Label lblNameSupl;
        private System.Windows.Forms.Label lblSumDoc;
        private System.Windows.Forms.Label lblQtty;
        private System.Windows.Forms.Label lblSumDocNDS;
        private System.Windows.Forms.Panel pnlOpt;
        private System.Windows.Forms.CheckBox chbDopMarksCode;
        private System.Windows.Forms.CheckBox chbViewMarksTTN;
        private System.Windows.Forms.Panel pBtns;
        private System.Windows.Forms.Button btnApprove;
        private System.Windows.Forms.Button btnReject;
        private System.Windows.Forms.GroupBox gbTotalDoc;
        private System.Windows.Forms.Button btnCheckExcise;
        private System.Windows.Forms.Button btnGenBarcode;
        private System.Windows.Forms.Label lblErrorText;
        private System.Windows.Forms.Label lblInfoText;
        private System.Windows.Forms.Button btnGTINtoBarcode;
        private System.Windows.Forms.SplitContainer splcAllInfoGoods;
        private UI.Components.TeltaRexDataGridView dgvGoods;
        private System.Windows.Forms.SplitContainer splcExcise;
        private System.Windows.Forms.DataGridView dgvMarksTTN;
        private System.Windows.Forms.DataGridView dgvMarksDop;
    }
}
