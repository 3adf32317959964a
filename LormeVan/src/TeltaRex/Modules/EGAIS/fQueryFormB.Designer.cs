namespace LormeVan.TeltaRex.Modules.EGAIS
{
	partial class fQueryFormB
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fQueryFormB));
			this.tbTicket = new System.Windows.Forms.TextBox();
			this.dgvGoods = new System.Windows.Forms.DataGridView();
			this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.GoodCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.GoodName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FormB = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FormA = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cmsAutoFill = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiAllR1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiNoBD = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiQttyR1BD = new System.Windows.Forms.ToolStripMenuItem();
			this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
			this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
			this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
			this.kbSaveAndClose = new Krypton.Toolkit.KryptonButton();
			this.kbRemove = new Krypton.Toolkit.KryptonButton();
			this.flpSpecial = new System.Windows.Forms.FlowLayoutPanel();
			this.kdbAutoFill = new Krypton.Toolkit.KryptonDropButton();
			this.kgbMain = new Krypton.Toolkit.KryptonGroupBox();
			this.kgbTicket = new Krypton.Toolkit.KryptonGroupBox();
			((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).BeginInit();
			this.cmsAutoFill.SuspendLayout();
			this.tlpForm.SuspendLayout();
			this.tlpTop.SuspendLayout();
			this.flpTop.SuspendLayout();
			this.flpSpecial.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kgbMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).BeginInit();
			this.kgbMain.Panel.SuspendLayout();
			this.kgbMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kgbTicket)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kgbTicket.Panel)).BeginInit();
			this.kgbTicket.Panel.SuspendLayout();
			this.kgbTicket.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbTicket
			// 
			this.tbTicket.BackColor = System.Drawing.Color.White;
			this.tbTicket.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbTicket.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTicket.Font = new System.Drawing.Font("Segoe UI Variable Display", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tbTicket.Location = new System.Drawing.Point(0, 0);
			this.tbTicket.Margin = new System.Windows.Forms.Padding(2);
			this.tbTicket.Multiline = true;
			this.tbTicket.Name = "tbTicket";
			this.tbTicket.ReadOnly = true;
			this.tbTicket.Size = new System.Drawing.Size(628, 30);
			this.tbTicket.TabIndex = 24;
			// 
			// dgvGoods
			// 
			this.dgvGoods.AllowUserToAddRows = false;
			this.dgvGoods.AllowUserToDeleteRows = false;
			this.dgvGoods.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.Wheat;
			this.dgvGoods.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvGoods.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvGoods.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
			this.dgvGoods.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgvGoods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvGoods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Data,
			this.GoodCode,
			this.GoodName,
			this.FormB,
			this.FormA,
			this.Status});
			this.dgvGoods.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvGoods.Location = new System.Drawing.Point(0, 0);
			this.dgvGoods.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
			this.dgvGoods.Name = "dgvGoods";
			this.dgvGoods.ReadOnly = true;
			this.dgvGoods.RowHeadersVisible = false;
			this.dgvGoods.RowHeadersWidth = 51;
			this.dgvGoods.RowTemplate.Height = 24;
			this.dgvGoods.Size = new System.Drawing.Size(628, 293);
			this.dgvGoods.TabIndex = 0;
			this.dgvGoods.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvGoods_DataError);
			// 
			// Data
			// 
			this.Data.DataPropertyName = "Data";
			this.Data.HeaderText = "Дата отправки";
			this.Data.MinimumWidth = 6;
			this.Data.Name = "Data";
			this.Data.ReadOnly = true;
			// 
			// GoodCode
			// 
			this.GoodCode.DataPropertyName = "GoodCode";
			this.GoodCode.HeaderText = "Код";
			this.GoodCode.MinimumWidth = 6;
			this.GoodCode.Name = "GoodCode";
			this.GoodCode.ReadOnly = true;
			// 
			// GoodName
			// 
			this.GoodName.DataPropertyName = "GoodName";
			this.GoodName.HeaderText = "Товар";
			this.GoodName.MinimumWidth = 6;
			this.GoodName.Name = "GoodName";
			this.GoodName.ReadOnly = true;
			// 
			// FormB
			// 
			this.FormB.DataPropertyName = "FormB";
			this.FormB.HeaderText = "Справка Б";
			this.FormB.MinimumWidth = 6;
			this.FormB.Name = "FormB";
			this.FormB.ReadOnly = true;
			// 
			// FormA
			// 
			this.FormA.DataPropertyName = "FormA";
			this.FormA.HeaderText = "Справка А";
			this.FormA.MinimumWidth = 6;
			this.FormA.Name = "FormA";
			this.FormA.ReadOnly = true;
			// 
			// Status
			// 
			this.Status.DataPropertyName = "Status";
			this.Status.HeaderText = "Статус";
			this.Status.MinimumWidth = 6;
			this.Status.Name = "Status";
			this.Status.ReadOnly = true;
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
			// cmsAutoFill
			// 
			this.cmsAutoFill.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.cmsAutoFill.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.cmsAutoFill.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiAllR1,
			this.tsmiNoBD,
			this.tsmiQttyR1BD});
			this.cmsAutoFill.Name = "cmsAutoFill";
			this.cmsAutoFill.Size = new System.Drawing.Size(528, 76);
			// 
			// tsmiAllR1
			// 
			this.tsmiAllR1.Name = "tsmiAllR1";
			this.tsmiAllR1.Size = new System.Drawing.Size(527, 24);
			this.tsmiAllR1.Text = "Заполнить все с р1";
			this.tsmiAllR1.Click += new System.EventHandler(this.tsmiAllR1_Click);
			// 
			// tsmiNoBD
			// 
			this.tsmiNoBD.Name = "tsmiNoBD";
			this.tsmiNoBD.Size = new System.Drawing.Size(527, 24);
			this.tsmiNoBD.Text = "Заполнить только справки, отсутствующие в БД";
			this.tsmiNoBD.Click += new System.EventHandler(this.tsmiNoBD_Click);
			// 
			// tsmiQttyR1BD
			// 
			this.tsmiQttyR1BD.Name = "tsmiQttyR1BD";
			this.tsmiQttyR1BD.Size = new System.Drawing.Size(527, 24);
			this.tsmiQttyR1BD.Text = "Заполнить только справки, с разницей в количестве марок в БД";
			this.tsmiQttyR1BD.Click += new System.EventHandler(this.tsmiQttyR1BD_Click);
			// 
			// tlpForm
			// 
			this.tlpForm.ColumnCount = 1;
			this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpForm.Controls.Add(this.tlpTop, 0, 0);
			this.tlpForm.Controls.Add(this.kgbMain, 0, 1);
			this.tlpForm.Controls.Add(this.kgbTicket, 0, 2);
			this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpForm.Location = new System.Drawing.Point(3, 0);
			this.tlpForm.Name = "tlpForm";
			this.tlpForm.RowCount = 3;
			this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
			this.tlpForm.Size = new System.Drawing.Size(638, 419);
			this.tlpForm.TabIndex = 17;
			// 
			// tlpTop
			// 
			this.tlpTop.ColumnCount = 2;
			this.tlpForm.SetColumnSpan(this.tlpTop, 2);
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 298F));
			this.tlpTop.Controls.Add(this.flpTop, 0, 0);
			this.tlpTop.Controls.Add(this.flpSpecial, 1, 0);
			this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpTop.Location = new System.Drawing.Point(0, 0);
			this.tlpTop.Margin = new System.Windows.Forms.Padding(0);
			this.tlpTop.Name = "tlpTop";
			this.tlpTop.RowCount = 1;
			this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTop.Size = new System.Drawing.Size(638, 50);
			this.tlpTop.TabIndex = 105;
			// 
			// flpTop
			// 
			this.flpTop.BackColor = System.Drawing.Color.Transparent;
			this.flpTop.Controls.Add(this.kbSaveAndClose);
			this.flpTop.Controls.Add(this.kbRemove);
			this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flpTop.Location = new System.Drawing.Point(3, 0);
			this.flpTop.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.flpTop.Name = "flpTop";
			this.flpTop.Size = new System.Drawing.Size(337, 50);
			this.flpTop.TabIndex = 104;
			// 
			// kbSaveAndClose
			// 
			this.kbSaveAndClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.kbSaveAndClose.Location = new System.Drawing.Point(3, 3);
			this.kbSaveAndClose.Name = "kbSaveAndClose";
			this.kbSaveAndClose.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
			this.kbSaveAndClose.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
			this.kbSaveAndClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
			this.kbSaveAndClose.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
			| Krypton.Toolkit.PaletteDrawBorders.Left) 
			| Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.kbSaveAndClose.Size = new System.Drawing.Size(186, 44);
			this.kbSaveAndClose.StateCommon.Back.Color1 = System.Drawing.Color.White;
			this.kbSaveAndClose.StateCommon.Back.Color2 = System.Drawing.Color.White;
			this.kbSaveAndClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
			this.kbSaveAndClose.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
			| Krypton.Toolkit.PaletteDrawBorders.Left) 
			| Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.kbSaveAndClose.StateCommon.Border.Rounding = 20F;
			this.kbSaveAndClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.kbSaveAndClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.kbSaveAndClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.kbSaveAndClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
			this.kbSaveAndClose.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
			this.kbSaveAndClose.StateTracking.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
			| Krypton.Toolkit.PaletteDrawBorders.Left) 
			| Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.kbSaveAndClose.StateTracking.Border.Rounding = 20F;
			this.kbSaveAndClose.TabIndex = 23;
			this.kbSaveAndClose.Tag = "";
			this.kbSaveAndClose.Values.DropDownArrowColor = System.Drawing.Color.Empty;
			this.kbSaveAndClose.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbSaveAndClose.Values.Image")));
			this.kbSaveAndClose.Values.Text = "Сохранить и закрыть";
			this.kbSaveAndClose.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// kbRemove
			// 
			this.kbRemove.Cursor = System.Windows.Forms.Cursors.Hand;
			this.kbRemove.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.kbRemove.Location = new System.Drawing.Point(195, 3);
			this.kbRemove.Name = "kbRemove";
			this.kbRemove.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
			this.kbRemove.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
			this.kbRemove.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
			this.kbRemove.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
			| Krypton.Toolkit.PaletteDrawBorders.Left) 
			| Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.kbRemove.OverrideDefault.Border.Rounding = 20F;
			this.kbRemove.Size = new System.Drawing.Size(104, 44);
			this.kbRemove.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
			this.kbRemove.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
			this.kbRemove.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
			this.kbRemove.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
			| Krypton.Toolkit.PaletteDrawBorders.Left) 
			| Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.kbRemove.StateCommon.Border.Rounding = 20F;
			this.kbRemove.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.kbRemove.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.kbRemove.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.kbRemove.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
			this.kbRemove.StateTracking.Border.Color1 = System.Drawing.Color.Firebrick;
			this.kbRemove.StateTracking.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
			| Krypton.Toolkit.PaletteDrawBorders.Left) 
			| Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.kbRemove.StateTracking.Border.Rounding = 20F;
			this.kbRemove.TabIndex = 22;
			this.kbRemove.Tag = "";
			this.kbRemove.Values.DropDownArrowColor = System.Drawing.Color.Empty;
			this.kbRemove.Values.Text = "Закрыть";
			// 
			// flpSpecial
			// 
			this.flpSpecial.Controls.Add(this.kdbAutoFill);
			this.flpSpecial.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flpSpecial.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flpSpecial.Location = new System.Drawing.Point(340, 0);
			this.flpSpecial.Margin = new System.Windows.Forms.Padding(0);
			this.flpSpecial.Name = "flpSpecial";
			this.flpSpecial.Size = new System.Drawing.Size(298, 50);
			this.flpSpecial.TabIndex = 106;
			// 
			// kdbAutoFill
			// 
			this.kdbAutoFill.ContextMenuStrip = this.cmsAutoFill;
			this.kdbAutoFill.Cursor = System.Windows.Forms.Cursors.Hand;
			this.kdbAutoFill.Location = new System.Drawing.Point(130, 3);
			this.kdbAutoFill.Name = "kdbAutoFill";
			this.kdbAutoFill.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
			this.kdbAutoFill.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
			this.kdbAutoFill.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
			this.kdbAutoFill.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
			| Krypton.Toolkit.PaletteDrawBorders.Left) 
			| Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.kdbAutoFill.Size = new System.Drawing.Size(165, 44);
			this.kdbAutoFill.Splitter = false;
			this.kdbAutoFill.StateCommon.Back.Color1 = System.Drawing.Color.White;
			this.kdbAutoFill.StateCommon.Back.Color2 = System.Drawing.Color.White;
			this.kdbAutoFill.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
			this.kdbAutoFill.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
			| Krypton.Toolkit.PaletteDrawBorders.Left) 
			| Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.kdbAutoFill.StateCommon.Border.Rounding = 20F;
			this.kdbAutoFill.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F);
			this.kdbAutoFill.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
			this.kdbAutoFill.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
			this.kdbAutoFill.StateTracking.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
			| Krypton.Toolkit.PaletteDrawBorders.Left) 
			| Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.kdbAutoFill.TabIndex = 107;
			this.kdbAutoFill.Values.DropDownArrowColor = System.Drawing.Color.Empty;
			this.kdbAutoFill.Values.Image = ((System.Drawing.Image)(resources.GetObject("kdbAutoFill.Values.Image")));
			this.kdbAutoFill.Values.Text = "Автозаполнение";
			this.kdbAutoFill.Click += new System.EventHandler(this.btnAutoFill_Click);
			// 
			// kgbMain
			// 
			this.kgbMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kgbMain.Location = new System.Drawing.Point(3, 53);
			// 
			// kgbMain.Panel
			// 
			this.kgbMain.Panel.Controls.Add(this.dgvGoods);
			this.kgbMain.Size = new System.Drawing.Size(632, 299);
			this.kgbMain.StateCommon.Back.Color1 = System.Drawing.Color.White;
			this.kgbMain.TabIndex = 106;
			this.kgbMain.Values.Heading = "";
			// 
			// kgbTicket
			// 
			this.kgbTicket.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kgbTicket.Location = new System.Drawing.Point(3, 358);
			// 
			// kgbTicket.Panel
			// 
			this.kgbTicket.Panel.Controls.Add(this.tbTicket);
			this.kgbTicket.Size = new System.Drawing.Size(632, 58);
			this.kgbTicket.StateCommon.Back.Color1 = System.Drawing.Color.White;
			this.kgbTicket.TabIndex = 107;
			this.kgbTicket.Values.Description = "Примерное время отправки";
			this.kgbTicket.Values.Heading = "Всего товаров: 0";
			// 
			// fQueryFormB
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(644, 422);
			this.Controls.Add(this.tlpForm);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "fQueryFormB";
			this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Запрос марок по справке Б";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FTransferRegister_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fQueryFormB_FormClosed);
			this.Load += new System.EventHandler(this.fQueryFormB_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvGoods)).EndInit();
			this.cmsAutoFill.ResumeLayout(false);
			this.tlpForm.ResumeLayout(false);
			this.tlpTop.ResumeLayout(false);
			this.flpTop.ResumeLayout(false);
			this.flpSpecial.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).EndInit();
			this.kgbMain.Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kgbMain)).EndInit();
			this.kgbMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kgbTicket.Panel)).EndInit();
			this.kgbTicket.Panel.ResumeLayout(false);
			this.kgbTicket.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kgbTicket)).EndInit();
			this.kgbTicket.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
		private System.Windows.Forms.TextBox tbTicket;
		public System.Windows.Forms.DataGridView dgvGoods;
		private System.Windows.Forms.ContextMenuStrip cmsAutoFill;
		private System.Windows.Forms.ToolStripMenuItem tsmiAllR1;
		private System.Windows.Forms.ToolStripMenuItem tsmiNoBD;
		private System.Windows.Forms.ToolStripMenuItem tsmiQttyR1BD;
		private System.Windows.Forms.DataGridViewTextBoxColumn Data;
		private System.Windows.Forms.DataGridViewTextBoxColumn GoodCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn GoodName;
		private System.Windows.Forms.DataGridViewTextBoxColumn FormB;
		private System.Windows.Forms.DataGridViewTextBoxColumn FormA;
		private System.Windows.Forms.DataGridViewTextBoxColumn Status;
		private System.Windows.Forms.TableLayoutPanel tlpForm;
		private System.Windows.Forms.TableLayoutPanel tlpTop;
		private System.Windows.Forms.FlowLayoutPanel flpTop;
		private Krypton.Toolkit.KryptonButton kbSaveAndClose;
		private Krypton.Toolkit.KryptonButton kbRemove;
		private System.Windows.Forms.FlowLayoutPanel flpSpecial;
		private Krypton.Toolkit.KryptonDropButton kdbAutoFill;
		private Krypton.Toolkit.KryptonGroupBox kgbMain;
		private Krypton.Toolkit.KryptonGroupBox kgbTicket;
	}
}
