namespace LormeVan.TeltaRex.Modules.EGAIS
{
    partial class FTransferRegister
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTransferRegister));
            this.dgvGoods = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlkoCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FormaA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FormaB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantityRegBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantityReg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantityBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantityTransfer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsDeleteRow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.pSearch = new System.Windows.Forms.Panel();
            this.ktbSearch = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSearch = new Krypton.Toolkit.ButtonSpecAny();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.kbSaveAndClose = new Krypton.Toolkit.KryptonButton();
            this.kbClose = new Krypton.Toolkit.KryptonButton();
            this.kgbMain = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbRegister = new Krypton.Toolkit.KryptonComboBox();
            this.kgbRegister = new Krypton.Toolkit.KryptonGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).BeginInit();
            this.cmsDeleteRow.SuspendLayout();
            this.tlpForm.SuspendLayout();
            this.pSearch.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.flpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).BeginInit();
            this.kgbMain.Panel.SuspendLayout();
            this.kgbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbRegister)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbRegister)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbRegister.Panel)).BeginInit();
            this.kgbRegister.Panel.SuspendLayout();
            this.kgbRegister.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvGoods
            // 
            this.dgvGoods.AllowUserToAddRows = false;
            this.dgvGoods.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Wheat;
            this.dgvGoods.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGoods.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvGoods.BackgroundColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.dgvGoods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoods.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGoods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGoods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.Code,
            this.goodName,
            this.AlkoCode,
            this.FormaA,
            this.FormaB,
            this.QuantityRegBase,
            this.QuantityReg,
            this.QuantityBase,
            this.QuantityTransfer});
            this.dgvGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGoods.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvGoods.Location = new System.Drawing.Point(0, 0);
            this.dgvGoods.Name = "dgvGoods";
            this.dgvGoods.RowHeadersVisible = false;
            this.dgvGoods.RowHeadersWidth = 51;
            this.dgvGoods.RowTemplate.Height = 24;
            this.dgvGoods.Size = new System.Drawing.Size(584, 341);
            this.dgvGoods.TabIndex = 0;
            this.dgvGoods.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGoods_CellMouseClick);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.MinimumWidth = 6;
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // Code
            // 
            this.Code.DataPropertyName = "Code";
            this.Code.HeaderText = "Код товара";
            this.Code.MinimumWidth = 6;
            this.Code.Name = "Code";
            this.Code.ReadOnly = true;
            // 
            // goodName
            // 
            this.goodName.DataPropertyName = "Name";
            this.goodName.HeaderText = "Имя товара";
            this.goodName.MinimumWidth = 6;
            this.goodName.Name = "goodName";
            this.goodName.ReadOnly = true;
            // 
            // AlkoCode
            // 
            this.AlkoCode.DataPropertyName = "AlkoCode";
            this.AlkoCode.HeaderText = "Алкокод";
            this.AlkoCode.MinimumWidth = 6;
            this.AlkoCode.Name = "AlkoCode";
            this.AlkoCode.ReadOnly = true;
            // 
            // FormaA
            // 
            this.FormaA.DataPropertyName = "FormaA";
            this.FormaA.HeaderText = "Справка А";
            this.FormaA.MinimumWidth = 6;
            this.FormaA.Name = "FormaA";
            // 
            // FormaB
            // 
            this.FormaB.DataPropertyName = "FormaB";
            this.FormaB.HeaderText = "Справка Б";
            this.FormaB.MinimumWidth = 6;
            this.FormaB.Name = "FormaB";
            // 
            // QuantityRegBase
            // 
            this.QuantityRegBase.DataPropertyName = "QuantityRegBase";
            this.QuantityRegBase.HeaderText = "Количество на регистре";
            this.QuantityRegBase.MinimumWidth = 6;
            this.QuantityRegBase.Name = "QuantityRegBase";
            this.QuantityRegBase.ReadOnly = true;
            // 
            // QuantityReg
            // 
            this.QuantityReg.DataPropertyName = "QuantityReg";
            this.QuantityReg.HeaderText = "QuantityReg";
            this.QuantityReg.MinimumWidth = 6;
            this.QuantityReg.Name = "QuantityReg";
            this.QuantityReg.ReadOnly = true;
            this.QuantityReg.Visible = false;
            // 
            // QuantityBase
            // 
            this.QuantityBase.DataPropertyName = "QuantityBase";
            this.QuantityBase.HeaderText = "Количество в БД";
            this.QuantityBase.MinimumWidth = 6;
            this.QuantityBase.Name = "QuantityBase";
            this.QuantityBase.ReadOnly = true;
            // 
            // QuantityTransfer
            // 
            this.QuantityTransfer.DataPropertyName = "QuantityTransfer";
            this.QuantityTransfer.HeaderText = "Кол-во для перемещения";
            this.QuantityTransfer.MinimumWidth = 6;
            this.QuantityTransfer.Name = "QuantityTransfer";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Код";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 132;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Имя товара";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 132;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Справка А";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 131;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Справка Б";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 132;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Ед. изм.";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 132;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "QuantityReg";
            this.dataGridViewTextBoxColumn7.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Visible = false;
            this.dataGridViewTextBoxColumn7.Width = 125;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "Количество на регистре";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 132;
            // 
            // cmsDeleteRow
            // 
            this.cmsDeleteRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsDeleteRow.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsDeleteRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDeleteRow});
            this.cmsDeleteRow.Name = "cmsDeleteRow";
            this.cmsDeleteRow.Size = new System.Drawing.Size(159, 26);
            // 
            // tsmiDeleteRow
            // 
            this.tsmiDeleteRow.Name = "tsmiDeleteRow";
            this.tsmiDeleteRow.Size = new System.Drawing.Size(158, 22);
            this.tsmiDeleteRow.Text = "Удалить строку";
            this.tsmiDeleteRow.Click += new System.EventHandler(this.tsmiDeleteRow_Click);
            // 
            // tlpForm
            // 
            this.tlpForm.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.pSearch, 0, 1);
            this.tlpForm.Controls.Add(this.tlpTop, 0, 0);
            this.tlpForm.Controls.Add(this.kgbMain, 0, 2);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(3, 0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 3;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Size = new System.Drawing.Size(594, 453);
            this.tlpForm.TabIndex = 17;
            // 
            // pSearch
            // 
            this.pSearch.BackColor = System.Drawing.Color.Transparent;
            this.pSearch.Controls.Add(this.ktbSearch);
            this.pSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pSearch.Location = new System.Drawing.Point(0, 50);
            this.pSearch.Margin = new System.Windows.Forms.Padding(0);
            this.pSearch.Name = "pSearch";
            this.pSearch.Size = new System.Drawing.Size(594, 50);
            this.pSearch.TabIndex = 107;
            // 
            // ktbSearch
            // 
            this.ktbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ktbSearch.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaSearch});
            this.ktbSearch.CueHint.Color1 = System.Drawing.Color.DimGray;
            this.ktbSearch.CueHint.CueHintText = "Введите код товара";
            this.ktbSearch.CueHint.Font = new System.Drawing.Font("Segoe UI Variable Display", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSearch.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbSearch.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbSearch.Location = new System.Drawing.Point(6, 10);
            this.ktbSearch.Name = "ktbSearch";
            this.ktbSearch.Size = new System.Drawing.Size(580, 31);
            this.ktbSearch.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbSearch.StateCommon.Border.Rounding = 4F;
            this.ktbSearch.StateCommon.Content.Font = new System.Drawing.Font("Segoe UI Variable Display", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSearch.StateNormal.Back.Color1 = System.Drawing.Color.FromArgb(242, 242, 249);
            this.ktbSearch.TabIndex = 0;
            this.ktbSearch.WordWrap = false;
            this.ktbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ktbSearch_KeyDown);
            // 
            // bsaSearch
            // 
            this.bsaSearch.Image = ((System.Drawing.Image)(resources.GetObject("bsaSearch.Image")));
            this.bsaSearch.Text = "Найти и добавить";
            this.bsaSearch.UniqueName = "e8eb0f7c29144b70985f6976070c97bd";
            this.bsaSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tlpTop
            // 
            this.tlpTop.BackColor = System.Drawing.Color.Transparent;
            this.tlpTop.ColumnCount = 2;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 169F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.Controls.Add(this.kgbRegister, 1, 0);
            this.tlpTop.Controls.Add(this.flpTop, 0, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(594, 50);
            this.tlpTop.TabIndex = 21;
            // 
            // flpTop
            // 
            this.flpTop.BackColor = System.Drawing.Color.Transparent;
            this.flpTop.Controls.Add(this.kbSaveAndClose);
            this.flpTop.Controls.Add(this.kbClose);
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTop.Location = new System.Drawing.Point(0, 0);
            this.flpTop.Margin = new System.Windows.Forms.Padding(0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Size = new System.Drawing.Size(425, 50);
            this.flpTop.TabIndex = 61;
            // 
            // kbSaveAndClose
            // 
            this.kbSaveAndClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbSaveAndClose.Location = new System.Drawing.Point(3, 3);
            this.kbSaveAndClose.Name = "kbSaveAndClose";
            this.kbSaveAndClose.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbSaveAndClose.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbSaveAndClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSaveAndClose.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSaveAndClose.Size = new System.Drawing.Size(183, 44);
            this.kbSaveAndClose.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbSaveAndClose.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbSaveAndClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSaveAndClose.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSaveAndClose.StateCommon.Border.Rounding = 20F;
            this.kbSaveAndClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbSaveAndClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSaveAndClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSaveAndClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbSaveAndClose.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbSaveAndClose.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSaveAndClose.StateTracking.Border.Rounding = 20F;
            this.kbSaveAndClose.TabIndex = 30;
            this.kbSaveAndClose.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbSaveAndClose.Values.Image")));
            this.kbSaveAndClose.Values.Text = "Сохранить и закрыть";
            this.kbSaveAndClose.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // kbClose
            // 
            this.kbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbClose.Location = new System.Drawing.Point(192, 3);
            this.kbClose.Name = "kbClose";
            this.kbClose.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.OverrideDefault.Border.Rounding = 20F;
            this.kbClose.Size = new System.Drawing.Size(94, 44);
            this.kbClose.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateCommon.Border.Rounding = 20F;
            this.kbClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateTracking.Border.Color1 = System.Drawing.Color.Firebrick;
            this.kbClose.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateTracking.Border.Rounding = 20F;
            this.kbClose.TabIndex = 28;
            this.kbClose.Values.Text = "Закрыть";
            this.kbClose.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // kgbMain
            // 
            this.kgbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbMain.Location = new System.Drawing.Point(3, 103);
            this.kgbMain.Name = "kgbMain";
            this.kgbMain.Panel.Controls.Add(this.dgvGoods);
            this.kgbMain.Size = new System.Drawing.Size(588, 347);
            this.kgbMain.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbMain.TabIndex = 108;
            this.kgbMain.Values.Heading = "";
            this.kgbMain.Paint += new System.Windows.Forms.PaintEventHandler(this.kryptonGroupBox1_Paint);
            // 
            // kcbRegister
            // 
            this.kcbRegister.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbRegister.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.kcbRegister.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbRegister.DropDownWidth = 159;
            this.kcbRegister.IntegralHeight = false;
            this.kcbRegister.Items.AddRange(new object[] {
            "На регистр 1",
            "На регистр 2"});
            this.kcbRegister.Location = new System.Drawing.Point(0, 0);
            this.kcbRegister.Name = "kcbRegister";
            this.kcbRegister.Size = new System.Drawing.Size(159, 21);
            this.kcbRegister.StateCommon.ComboBox.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcbRegister.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbRegister.TabIndex = 1;
            // 
            // kgbRegister
            // 
            this.kgbRegister.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbRegister.Location = new System.Drawing.Point(428, 3);
            this.kgbRegister.Name = "kgbRegister";
            this.kgbRegister.Panel.Controls.Add(this.kcbRegister);
            this.kgbRegister.Size = new System.Drawing.Size(163, 44);
            this.kgbRegister.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbRegister.TabIndex = 2;
            this.kgbRegister.Values.Heading = "Регистр";
            // 
            // FTransferRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 456);
            this.Controls.Add(this.tlpForm);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(604, 495);
            this.Name = "FTransferRegister";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Перемещения между регистрами";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FTransferRegister_FormClosing);
            this.Load += new System.EventHandler(this.FTransferRegister_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FTransferRegister_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).EndInit();
            this.cmsDeleteRow.ResumeLayout(false);
            this.tlpForm.ResumeLayout(false);
            this.pSearch.ResumeLayout(false);
            this.pSearch.PerformLayout();
            this.tlpTop.ResumeLayout(false);
            this.flpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).EndInit();
            this.kgbMain.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain)).EndInit();
            this.kgbMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbRegister)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbRegister.Panel)).EndInit();
            this.kgbRegister.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbRegister)).EndInit();
            this.kgbRegister.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LormeVan.UI.Components.TeltaRexDataGridView dgvGoods;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.ContextMenuStrip cmsDeleteRow;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn goodName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlkoCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn FormaA;
        private System.Windows.Forms.DataGridViewTextBoxColumn FormaB;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantityRegBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantityReg;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantityBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantityTransfer;
        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private Krypton.Toolkit.KryptonButton kbSaveAndClose;
        private Krypton.Toolkit.KryptonButton kbClose;
        private System.Windows.Forms.Panel pSearch;
        private Krypton.Toolkit.KryptonTextBox ktbSearch;
        private Krypton.Toolkit.ButtonSpecAny bsaSearch;
        private Krypton.Toolkit.KryptonGroupBox kgbMain;
        private Krypton.Toolkit.KryptonGroupBox kgbRegister;
        private Krypton.Toolkit.KryptonComboBox kcbRegister;
    }
}
