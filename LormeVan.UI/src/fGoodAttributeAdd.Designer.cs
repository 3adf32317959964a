namespace LormeVan.UI
{
    partial class fGoodAttributeAdd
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fGoodAttributeAdd));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pBottomButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.dgvPrices = new System.Windows.Forms.DataGridView();
            this.colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPriceGroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            this.chbImagePanel = new System.Windows.Forms.CheckBox();
            this.cbMeasureMain = new System.Windows.Forms.ComboBox();
            this.lblMeasureMain = new System.Windows.Forms.Label();
            this.tbWeight = new System.Windows.Forms.TextBox();
            this.dtpPublicDate = new System.Windows.Forms.DateTimePicker();
            this.lblPublicDate = new System.Windows.Forms.Label();
            this.tbGrouping = new System.Windows.Forms.TextBox();
            this.lblWeight = new System.Windows.Forms.Label();
            this.lblGrouping = new System.Windows.Forms.Label();
            this.btnGetWeight = new System.Windows.Forms.Button();
            this.tbBarcode = new System.Windows.Forms.TextBox();
            this.btnGetBarcode = new System.Windows.Forms.Button();
            this.lblBarcode = new System.Windows.Forms.Label();
            this.pImage = new System.Windows.Forms.Panel();
            this.cbVideoDevice = new System.Windows.Forms.ComboBox();
            this.lblCamera = new System.Windows.Forms.Label();
            this.vspGood = new AForge.Controls.VideoSourcePlayer();
            this.pbAdvGood = new System.Windows.Forms.PictureBox();
            this.btnPhoto = new System.Windows.Forms.Button();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCompressImage = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpenImage = new System.Windows.Forms.Button();
            this.mdNumPad = new LormeVan.UI.Components.TeltaRexNumPad();
            this.pTop = new System.Windows.Forms.Panel();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.btnNumPad = new System.Windows.Forms.Button();
            this.ofdImage = new System.Windows.Forms.OpenFileDialog();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.tlpMain.SuspendLayout();
            this.pBottomButtons.SuspendLayout();
            this.tlpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrices)).BeginInit();
            this.tlpLeft.SuspendLayout();
            this.pImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvGood)).BeginInit();
            this.cmsMain.SuspendLayout();
            this.pTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pBottomButtons, 0, 2);
            this.tlpMain.Controls.Add(this.tlpTop, 0, 1);
            this.tlpMain.Controls.Add(this.pTop, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.Size = new System.Drawing.Size(836, 510);
            this.tlpMain.TabIndex = 13;
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = System.Drawing.Color.White;
            this.pBottomButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottomButtons.Location = new System.Drawing.Point(0, 448);
            this.pBottomButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new System.Drawing.Size(836, 62);
            this.pBottomButtons.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(555, 2);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(276, 54);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Отмена";
            this.ttMain.SetToolTip(this.btnCancel, "Отмена (ESC)");
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.DarkOrange;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(2, 2);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(264, 54);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Сохранить";
            this.ttMain.SetToolTip(this.btnSave, "Сохранить (F9)");
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 4;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 267F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 280F));
            this.tlpTop.Controls.Add(this.dgvPrices, 2, 0);
            this.tlpTop.Controls.Add(this.tlpLeft, 0, 0);
            this.tlpTop.Controls.Add(this.pImage, 1, 0);
            this.tlpTop.Controls.Add(this.mdNumPad, 3, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.Location = new System.Drawing.Point(0, 54);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(836, 394);
            this.tlpTop.TabIndex = 12;
            // 
            // dgvPrices
            // 
            this.dgvPrices.AllowUserToAddRows = false;
            this.dgvPrices.AllowUserToDeleteRows = false;
            this.dgvPrices.AllowUserToResizeRows = false;
            this.dgvPrices.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPrices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPrice,
            this.colPriceGroupName});
            this.dgvPrices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPrices.Location = new System.Drawing.Point(271, 4);
            this.dgvPrices.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgvPrices.MultiSelect = false;
            this.dgvPrices.Name = "dgvPrices";
            this.dgvPrices.RowHeadersVisible = false;
            this.dgvPrices.RowHeadersWidth = 25;
            this.dgvPrices.Size = new System.Drawing.Size(281, 386);
            this.dgvPrices.TabIndex = 6;
            this.dgvPrices.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvPrices_EditingControlShowing);
            // 
            // colPrice
            // 
            this.colPrice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPrice.DataPropertyName = "Price";
            dataGridViewCellStyle2.Format = "C2";
            dataGridViewCellStyle2.NullValue = null;
            this.colPrice.DefaultCellStyle = dataGridViewCellStyle2;
            this.colPrice.HeaderText = "Цена";
            this.colPrice.MaxInputLength = 255;
            this.colPrice.MinimumWidth = 6;
            this.colPrice.Name = "colPrice";
            // 
            // colPriceGroupName
            // 
            this.colPriceGroupName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colPriceGroupName.DataPropertyName = "Name";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colPriceGroupName.DefaultCellStyle = dataGridViewCellStyle3;
            this.colPriceGroupName.HeaderText = "Тип";
            this.colPriceGroupName.MinimumWidth = 6;
            this.colPriceGroupName.Name = "colPriceGroupName";
            this.colPriceGroupName.ReadOnly = true;
            this.colPriceGroupName.Width = 61;
            // 
            // tlpLeft
            // 
            this.tlpLeft.ColumnCount = 2;
            this.tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tlpLeft.Controls.Add(this.chbImagePanel, 0, 10);
            this.tlpLeft.Controls.Add(this.cbMeasureMain, 0, 9);
            this.tlpLeft.Controls.Add(this.lblMeasureMain, 0, 8);
            this.tlpLeft.Controls.Add(this.tbWeight, 0, 1);
            this.tlpLeft.Controls.Add(this.dtpPublicDate, 0, 7);
            this.tlpLeft.Controls.Add(this.lblPublicDate, 0, 6);
            this.tlpLeft.Controls.Add(this.tbGrouping, 0, 5);
            this.tlpLeft.Controls.Add(this.lblWeight, 0, 0);
            this.tlpLeft.Controls.Add(this.lblGrouping, 0, 4);
            this.tlpLeft.Controls.Add(this.btnGetWeight, 1, 1);
            this.tlpLeft.Controls.Add(this.tbBarcode, 0, 3);
            this.tlpLeft.Controls.Add(this.btnGetBarcode, 1, 3);
            this.tlpLeft.Controls.Add(this.lblBarcode, 0, 2);
            this.tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLeft.Location = new System.Drawing.Point(4, 0);
            this.tlpLeft.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tlpLeft.Name = "tlpLeft";
            this.tlpLeft.RowCount = 12;
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeft.Size = new System.Drawing.Size(263, 394);
            this.tlpLeft.TabIndex = 27;
            // 
            // chbImagePanel
            // 
            this.chbImagePanel.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbImagePanel.AutoSize = true;
            this.chbImagePanel.BackColor = System.Drawing.Color.DimGray;
            this.tlpLeft.SetColumnSpan(this.chbImagePanel, 2);
            this.chbImagePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chbImagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbImagePanel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chbImagePanel.FlatAppearance.CheckedBackColor = System.Drawing.Color.DarkOrange;
            this.chbImagePanel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.chbImagePanel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.chbImagePanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbImagePanel.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbImagePanel.ForeColor = System.Drawing.Color.White;
            this.chbImagePanel.Location = new System.Drawing.Point(1, 303);
            this.chbImagePanel.Margin = new System.Windows.Forms.Padding(1, 4, 1, 1);
            this.chbImagePanel.Name = "chbImagePanel";
            this.chbImagePanel.Size = new System.Drawing.Size(261, 41);
            this.chbImagePanel.TabIndex = 55;
            this.chbImagePanel.Text = "Изображение";
            this.chbImagePanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbImagePanel.UseVisualStyleBackColor = false;
            this.chbImagePanel.Click += new System.EventHandler(this.chbImagePanel_Click);
            // 
            // cbMeasureMain
            // 
            this.tlpLeft.SetColumnSpan(this.cbMeasureMain, 2);
            this.cbMeasureMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbMeasureMain.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbMeasureMain.FormattingEnabled = true;
            this.cbMeasureMain.Location = new System.Drawing.Point(0, 266);
            this.cbMeasureMain.Margin = new System.Windows.Forms.Padding(0);
            this.cbMeasureMain.Name = "cbMeasureMain";
            this.cbMeasureMain.Size = new System.Drawing.Size(263, 33);
            this.cbMeasureMain.TabIndex = 65;
            this.cbMeasureMain.MouseLeave += new System.EventHandler(this.cbMeasureMain_MouseLeave);
            // 
            // lblMeasureMain
            // 
            this.lblMeasureMain.BackColor = System.Drawing.Color.Transparent;
            this.tlpLeft.SetColumnSpan(this.lblMeasureMain, 2);
            this.lblMeasureMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMeasureMain.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMeasureMain.Location = new System.Drawing.Point(0, 241);
            this.lblMeasureMain.Margin = new System.Windows.Forms.Padding(0);
            this.lblMeasureMain.Name = "lblMeasureMain";
            this.lblMeasureMain.Size = new System.Drawing.Size(263, 25);
            this.lblMeasureMain.TabIndex = 66;
            this.lblMeasureMain.Text = "Ед.изм.";
            this.lblMeasureMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbWeight
            // 
            this.tbWeight.BackColor = System.Drawing.Color.White;
            this.tbWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbWeight.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbWeight.Location = new System.Drawing.Point(0, 25);
            this.tbWeight.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.tbWeight.MaxLength = 50;
            this.tbWeight.Name = "tbWeight";
            this.tbWeight.Size = new System.Drawing.Size(205, 39);
            this.tbWeight.TabIndex = 1;
            // 
            // dtpPublicDate
            // 
            this.tlpLeft.SetColumnSpan(this.dtpPublicDate, 2);
            this.dtpPublicDate.CustomFormat = "";
            this.dtpPublicDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpPublicDate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dtpPublicDate.Location = new System.Drawing.Point(0, 214);
            this.dtpPublicDate.Margin = new System.Windows.Forms.Padding(0);
            this.dtpPublicDate.Name = "dtpPublicDate";
            this.dtpPublicDate.Size = new System.Drawing.Size(263, 27);
            this.dtpPublicDate.TabIndex = 6;
            // 
            // lblPublicDate
            // 
            this.lblPublicDate.BackColor = System.Drawing.Color.Transparent;
            this.tlpLeft.SetColumnSpan(this.lblPublicDate, 2);
            this.lblPublicDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPublicDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPublicDate.Location = new System.Drawing.Point(0, 189);
            this.lblPublicDate.Margin = new System.Windows.Forms.Padding(0);
            this.lblPublicDate.Name = "lblPublicDate";
            this.lblPublicDate.Size = new System.Drawing.Size(263, 25);
            this.lblPublicDate.TabIndex = 59;
            this.lblPublicDate.Text = "Срок годности";
            this.lblPublicDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbGrouping
            // 
            this.tbGrouping.BackColor = System.Drawing.Color.White;
            this.tbGrouping.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpLeft.SetColumnSpan(this.tbGrouping, 2);
            this.tbGrouping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGrouping.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGrouping.Location = new System.Drawing.Point(0, 157);
            this.tbGrouping.Margin = new System.Windows.Forms.Padding(0);
            this.tbGrouping.MaxLength = 50;
            this.tbGrouping.Name = "tbGrouping";
            this.tbGrouping.Size = new System.Drawing.Size(263, 32);
            this.tbGrouping.TabIndex = 62;
            // 
            // lblWeight
            // 
            this.lblWeight.BackColor = System.Drawing.Color.Transparent;
            this.tlpLeft.SetColumnSpan(this.lblWeight, 2);
            this.lblWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeight.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWeight.Location = new System.Drawing.Point(0, 0);
            this.lblWeight.Margin = new System.Windows.Forms.Padding(0);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(263, 25);
            this.lblWeight.TabIndex = 45;
            this.lblWeight.Text = "Значение";
            this.lblWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGrouping
            // 
            this.lblGrouping.BackColor = System.Drawing.Color.Transparent;
            this.tlpLeft.SetColumnSpan(this.lblGrouping, 2);
            this.lblGrouping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGrouping.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblGrouping.Location = new System.Drawing.Point(0, 132);
            this.lblGrouping.Margin = new System.Windows.Forms.Padding(0);
            this.lblGrouping.Name = "lblGrouping";
            this.lblGrouping.Size = new System.Drawing.Size(263, 25);
            this.lblGrouping.TabIndex = 64;
            this.lblGrouping.Text = "Группировка";
            this.lblGrouping.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnGetWeight
            // 
            this.btnGetWeight.BackColor = System.Drawing.Color.DimGray;
            this.btnGetWeight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGetWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGetWeight.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.btnGetWeight.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.btnGetWeight.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.btnGetWeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGetWeight.Font = new System.Drawing.Font("Verdana", 6.25F);
            this.btnGetWeight.ForeColor = System.Drawing.Color.White;
            this.btnGetWeight.Image = global::LormeVan.UI.Properties.Resources.ScaleWhite32;
            this.btnGetWeight.Location = new System.Drawing.Point(206, 25);
            this.btnGetWeight.Margin = new System.Windows.Forms.Padding(0);
            this.btnGetWeight.Name = "btnGetWeight";
            this.btnGetWeight.Size = new System.Drawing.Size(57, 41);
            this.btnGetWeight.TabIndex = 22;
            this.ttMain.SetToolTip(this.btnGetWeight, "Запрос веса (Ctrl + W)");
            this.btnGetWeight.UseVisualStyleBackColor = false;
            this.btnGetWeight.Click += new System.EventHandler(this.BtnGetWeight_Click);
            // 
            // tbBarcode
            // 
            this.tbBarcode.BackColor = System.Drawing.Color.White;
            this.tbBarcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbBarcode.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbBarcode.Location = new System.Drawing.Point(0, 91);
            this.tbBarcode.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.tbBarcode.MaxLength = 50;
            this.tbBarcode.Name = "tbBarcode";
            this.tbBarcode.Size = new System.Drawing.Size(205, 39);
            this.tbBarcode.TabIndex = 2;
            // 
            // btnGetBarcode
            // 
            this.btnGetBarcode.BackColor = System.Drawing.Color.DimGray;
            this.btnGetBarcode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGetBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGetBarcode.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnGetBarcode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGetBarcode.Font = new System.Drawing.Font("Verdana", 6.25F);
            this.btnGetBarcode.ForeColor = System.Drawing.Color.White;
            this.btnGetBarcode.Image = ((System.Drawing.Image)(resources.GetObject("btnGetBarcode.Image")));
            this.btnGetBarcode.Location = new System.Drawing.Point(206, 91);
            this.btnGetBarcode.Margin = new System.Windows.Forms.Padding(0);
            this.btnGetBarcode.Name = "btnGetBarcode";
            this.btnGetBarcode.Size = new System.Drawing.Size(57, 41);
            this.btnGetBarcode.TabIndex = 52;
            this.ttMain.SetToolTip(this.btnGetBarcode, "Генерация штрихкода");
            this.btnGetBarcode.UseVisualStyleBackColor = false;
            this.btnGetBarcode.Click += new System.EventHandler(this.BtnGetBarcode_Click);
            // 
            // lblBarcode
            // 
            this.lblBarcode.BackColor = System.Drawing.Color.Transparent;
            this.tlpLeft.SetColumnSpan(this.lblBarcode, 2);
            this.lblBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBarcode.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblBarcode.Location = new System.Drawing.Point(0, 66);
            this.lblBarcode.Margin = new System.Windows.Forms.Padding(0);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(263, 25);
            this.lblBarcode.TabIndex = 51;
            this.lblBarcode.Text = "Штрихкод";
            this.lblBarcode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pImage
            // 
            this.pImage.Controls.Add(this.cbVideoDevice);
            this.pImage.Controls.Add(this.lblCamera);
            this.pImage.Controls.Add(this.vspGood);
            this.pImage.Controls.Add(this.pbAdvGood);
            this.pImage.Controls.Add(this.btnPhoto);
            this.pImage.Controls.Add(this.btnOpenImage);
            this.pImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pImage.Location = new System.Drawing.Point(267, 0);
            this.pImage.Margin = new System.Windows.Forms.Padding(0);
            this.pImage.Name = "pImage";
            this.pImage.Size = new System.Drawing.Size(1, 394);
            this.pImage.TabIndex = 5;
            this.pImage.Visible = false;
            // 
            // cbVideoDevice
            // 
            this.cbVideoDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVideoDevice.FormattingEnabled = true;
            this.cbVideoDevice.Location = new System.Drawing.Point(5, 23);
            this.cbVideoDevice.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbVideoDevice.Name = "cbVideoDevice";
            this.cbVideoDevice.Size = new System.Drawing.Size(279, 24);
            this.cbVideoDevice.TabIndex = 3;
            this.cbVideoDevice.SelectedIndexChanged += new System.EventHandler(this.CbVideoDevice_SelectedIndexChanged);
            // 
            // lblCamera
            // 
            this.lblCamera.AutoSize = true;
            this.lblCamera.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCamera.Location = new System.Drawing.Point(4, 4);
            this.lblCamera.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCamera.Name = "lblCamera";
            this.lblCamera.Size = new System.Drawing.Size(95, 17);
            this.lblCamera.TabIndex = 25;
            this.lblCamera.Text = "Web камера";
            // 
            // vspGood
            // 
            this.vspGood.Location = new System.Drawing.Point(5, 57);
            this.vspGood.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.vspGood.Name = "vspGood";
            this.vspGood.Size = new System.Drawing.Size(280, 222);
            this.vspGood.TabIndex = 24;
            this.vspGood.VideoSource = null;
            this.vspGood.Visible = false;
            // 
            // pbAdvGood
            // 
            this.pbAdvGood.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAdvGood.Location = new System.Drawing.Point(5, 57);
            this.pbAdvGood.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pbAdvGood.Name = "pbAdvGood";
            this.pbAdvGood.Size = new System.Drawing.Size(280, 221);
            this.pbAdvGood.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbAdvGood.TabIndex = 26;
            this.pbAdvGood.TabStop = false;
            // 
            // btnPhoto
            // 
            this.btnPhoto.BackColor = System.Drawing.Color.DimGray;
            this.btnPhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPhoto.ContextMenuStrip = this.cmsMain;
            this.btnPhoto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPhoto.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnPhoto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPhoto.ForeColor = System.Drawing.Color.White;
            this.btnPhoto.Image = global::LormeVan.UI.Properties.Resources.WebCamImage;
            this.btnPhoto.Location = new System.Drawing.Point(145, 278);
            this.btnPhoto.Margin = new System.Windows.Forms.Padding(0);
            this.btnPhoto.Name = "btnPhoto";
            this.btnPhoto.Size = new System.Drawing.Size(140, 47);
            this.btnPhoto.TabIndex = 23;
            this.ttMain.SetToolTip(this.btnPhoto, "Снимок с камеры (f5)");
            this.btnPhoto.UseVisualStyleBackColor = false;
            this.btnPhoto.Click += new System.EventHandler(this.BtnPhoto_Click);
            // 
            // cmsMain
            // 
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCompressImage});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(241, 30);
            // 
            // tsmiCompressImage
            // 
            this.tsmiCompressImage.Checked = true;
            this.tsmiCompressImage.CheckOnClick = true;
            this.tsmiCompressImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCompressImage.Name = "tsmiCompressImage";
            this.tsmiCompressImage.Size = new System.Drawing.Size(240, 26);
            this.tsmiCompressImage.Text = "Сжимать изображение";
            // 
            // btnOpenImage
            // 
            this.btnOpenImage.BackColor = System.Drawing.Color.DimGray;
            this.btnOpenImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnOpenImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenImage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnOpenImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenImage.ForeColor = System.Drawing.Color.White;
            this.btnOpenImage.Image = global::LormeVan.UI.Properties.Resources.FileImage;
            this.btnOpenImage.Location = new System.Drawing.Point(5, 278);
            this.btnOpenImage.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenImage.Name = "btnOpenImage";
            this.btnOpenImage.Size = new System.Drawing.Size(141, 47);
            this.btnOpenImage.TabIndex = 20;
            this.btnOpenImage.UseVisualStyleBackColor = false;
            this.btnOpenImage.Click += new System.EventHandler(this.BtnOpenImage_Click);
            // 
            // mdNumPad
            // 
            this.mdNumPad.AdvButton = null;
            this.mdNumPad.AdvNumButtons = "0.25;0.75;0.33;1.25;0.4;1.5;0.5;1.75";
            this.mdNumPad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mdNumPad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mdNumPad.IsBanknotes = false;
            this.mdNumPad.IsEnabledAdvButton = true;
            this.mdNumPad.IsFiveSubtract = false;
            this.mdNumPad.Location = new System.Drawing.Point(556, 0);
            this.mdNumPad.Margin = new System.Windows.Forms.Padding(0);
            this.mdNumPad.Name = "mdNumPad";
            this.mdNumPad.Size = new System.Drawing.Size(280, 394);
            this.mdNumPad.SizeButtons = 80;
            this.mdNumPad.TabIndex = 7;
            this.mdNumPad.TypeNumPad = LormeVan.UI.Components.TeltaRexNumPad.ETypeNumPad.Numeric;
            // 
            // pTop
            // 
            this.pTop.Controls.Add(this.lblDisplayName);
            this.pTop.Controls.Add(this.btnNumPad);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(836, 53);
            this.pTop.TabIndex = 13;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.BackColor = System.Drawing.Color.White;
            this.lblDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayName.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDisplayName.Location = new System.Drawing.Point(0, 0);
            this.lblDisplayName.Margin = new System.Windows.Forms.Padding(0);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(745, 53);
            this.lblDisplayName.TabIndex = 53;
            this.lblDisplayName.Text = "Наименование товара";
            this.lblDisplayName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNumPad
            // 
            this.btnNumPad.BackColor = System.Drawing.Color.Gainsboro;
            this.btnNumPad.BackgroundImage = global::LormeVan.UI.Properties.Resources.NumPad_Gray64;
            this.btnNumPad.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnNumPad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNumPad.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNumPad.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnNumPad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumPad.Font = new System.Drawing.Font("Verdana", 6.25F);
            this.btnNumPad.ForeColor = System.Drawing.Color.White;
            this.btnNumPad.Location = new System.Drawing.Point(745, 0);
            this.btnNumPad.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnNumPad.Name = "btnNumPad";
            this.btnNumPad.Size = new System.Drawing.Size(91, 53);
            this.btnNumPad.TabIndex = 54;
            this.btnNumPad.UseVisualStyleBackColor = false;
            this.btnNumPad.Visible = false;
            this.btnNumPad.Click += new System.EventHandler(this.BtnNumPad_Click);
            // 
            // ofdImage
            // 
            this.ofdImage.Filter = "Изображения|*.jpg; *.jpeg; *.png|Все файлы|*.*";
            this.ofdImage.Title = "Выберите изображение";
            // 
            // ttMain
            // 
            this.ttMain.AutoPopDelay = 5000;
            this.ttMain.InitialDelay = 0;
            this.ttMain.ReshowDelay = 100;
            this.ttMain.UseAnimation = false;
            // 
            // fGoodAttributeAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 510);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fGoodAttributeAdd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Добавить характеристику";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FAttributeAdd_FormClosing);
            this.Load += new System.EventHandler(this.FAttributeAdd_Load);
            this.tlpMain.ResumeLayout(false);
            this.pBottomButtons.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrices)).EndInit();
            this.tlpLeft.ResumeLayout(false);
            this.tlpLeft.PerformLayout();
            this.pImage.ResumeLayout(false);
            this.pImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvGood)).EndInit();
            this.cmsMain.ResumeLayout(false);
            this.pTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pBottomButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private System.Windows.Forms.Panel pImage;
        private System.Windows.Forms.ComboBox cbVideoDevice;
        private System.Windows.Forms.Label lblCamera;
        private AForge.Controls.VideoSourcePlayer vspGood;
        private System.Windows.Forms.PictureBox pbAdvGood;
        private System.Windows.Forms.Button btnPhoto;
        private System.Windows.Forms.Button btnOpenImage;
        private System.Windows.Forms.Button btnGetWeight;
        private System.Windows.Forms.TextBox tbWeight;
        private System.Windows.Forms.Label lblWeight;
        private System.Windows.Forms.TextBox tbBarcode;
        private System.Windows.Forms.Label lblBarcode;
        private System.Windows.Forms.Button btnGetBarcode;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.OpenFileDialog ofdImage;
        private System.Windows.Forms.Button btnNumPad;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiCompressImage;
        private System.Windows.Forms.Label lblPublicDate;
        private System.Windows.Forms.DateTimePicker dtpPublicDate;
        private System.Windows.Forms.TextBox tbGrouping;
        private System.Windows.Forms.Label lblGrouping;
        private LormeVan.UI.Components.TeltaRexNumPad mdNumPad;
        private System.Windows.Forms.ComboBox cbMeasureMain;
        private System.Windows.Forms.Label lblMeasureMain;
        private System.Windows.Forms.TableLayoutPanel tlpLeft;
        private System.Windows.Forms.CheckBox chbImagePanel;
        private System.Windows.Forms.Panel pTop;
        private System.Windows.Forms.DataGridView dgvPrices;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPriceGroupName;
    }
}
