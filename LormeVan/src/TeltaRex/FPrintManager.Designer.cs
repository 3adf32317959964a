namespace LormeVan.TeltaRex
{
    partial class FPrintManager
    {
        /// <summary>
        /// Требуется переменная конструктора.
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
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Операции");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("КУДИР");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Документы");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Меню");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Товары");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Рецепты");
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPrintManager));
            this.kcmDocDefault = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems3 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kcmiByOperations = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kcmiByAll = new Krypton.Toolkit.KryptonContextMenuItem();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.kgbOperTypes = new Krypton.Toolkit.KryptonGroupBox();
            this.tvPrintManger = new LormeVan.UI.Components.TreeViewDrawMode();
            this.kgbTemplates = new Krypton.Toolkit.KryptonGroupBox();
            this.dgvDocuments = new System.Windows.Forms.DataGridView();
            this.kgbDescription = new Krypton.Toolkit.KryptonGroupBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.ofdDocument = new System.Windows.Forms.OpenFileDialog();
            this.kryptonContextMenuItems1 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItems2 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem1 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.kbSaveAndClose = new Krypton.Toolkit.KryptonButton();
            this.kbClose = new Krypton.Toolkit.KryptonButton();
            this.flpSpecial = new System.Windows.Forms.FlowLayoutPanel();
            this.kdbOptions = new Krypton.Toolkit.KryptonDropButton();
            this.kbEdit = new Krypton.Toolkit.KryptonButton();
            this.kbAdd = new Krypton.Toolkit.KryptonButton();
            this.colDocName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDocUser = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colDocActionType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperTypes.Panel)).BeginInit();
            this.kgbOperTypes.Panel.SuspendLayout();
            this.kgbOperTypes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbTemplates.Panel)).BeginInit();
            this.kgbTemplates.Panel.SuspendLayout();
            this.kgbTemplates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbDescription.Panel)).BeginInit();
            this.kgbDescription.Panel.SuspendLayout();
            this.kgbDescription.SuspendLayout();
            this.tlpForm.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flpSpecial.SuspendLayout();
            this.SuspendLayout();
            // 
            // kcmDocDefault
            // 
            this.kcmDocDefault.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems3});
            // 
            // 
            // 
            this.kcmDocDefault.StateCommon.ControlInner.Back.Color1 = System.Drawing.Color.White;
            this.kcmDocDefault.StateCommon.ControlInner.Back.Color2 = System.Drawing.Color.White;
            this.kcmDocDefault.StateCommon.ControlInner.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kcmDocDefault.StateCommon.ControlOuter.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kcmDocDefault.StateCommon.ControlOuter.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kcmDocDefault.StateCommon.ControlOuter.Border.Rounding = 4F;
            this.kcmDocDefault.StateCommon.ItemImageColumn.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcmDocDefault.StateCommon.ItemImageColumn.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.Inherit;
            this.kcmDocDefault.StateCommon.ItemImageColumn.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            // 
            // kryptonContextMenuItems3
            // 
            this.kryptonContextMenuItems3.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kcmiByOperations,
            this.kcmiByAll});
            // 
            // kcmiByOperations
            // 
            this.kcmiByOperations.Text = "Для выбранной операции";
            this.kcmiByOperations.Click += new System.EventHandler(this.kcmiByOperations_Click);
            // 
            // kcmiByAll
            // 
            this.kcmiByAll.Text = "Все документы";
            this.kcmiByAll.Click += new System.EventHandler(this.kcmiByAll_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.kgbOperTypes, 0, 0);
            this.tlpMain.Controls.Add(this.kgbTemplates, 1, 0);
            this.tlpMain.Controls.Add(this.kgbDescription, 1, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(3, 53);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMain.Size = new System.Drawing.Size(724, 322);
            this.tlpMain.TabIndex = 14;
            // 
            // kgbOperTypes
            // 
            this.kgbOperTypes.CaptionStyle = Krypton.Toolkit.LabelStyle.GroupBoxCaption;
            this.kgbOperTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbOperTypes.GroupBackStyle = Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.kgbOperTypes.GroupBorderStyle = Krypton.Toolkit.PaletteBorderStyle.ControlClient;
            this.kgbOperTypes.Location = new System.Drawing.Point(3, 3);
            this.kgbOperTypes.Name = "kgbOperTypes";
            // 
            // kgbOperTypes.Panel
            // 
            this.kgbOperTypes.Panel.Controls.Add(this.tvPrintManger);
            this.tlpMain.SetRowSpan(this.kgbOperTypes, 2);
            this.kgbOperTypes.Size = new System.Drawing.Size(184, 316);
            // 
            // 
            // 
            this.kgbOperTypes.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbOperTypes.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbOperTypes.TabIndex = 2;
            this.kgbOperTypes.Values.Heading = "Виды операций";
            // 
            // tvPrintManger
            // 
            this.tvPrintManger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvPrintManger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvPrintManger.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tvPrintManger.Font = new System.Drawing.Font("Segoe UI Variable Display", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvPrintManger.Location = new System.Drawing.Point(0, 0);
            this.tvPrintManger.Margin = new System.Windows.Forms.Padding(2);
            this.tvPrintManger.Name = "tvPrintManger";
            treeNode10.Name = "tnOperations";
            treeNode10.Text = "Операции";
            treeNode11.Name = "tnKudir";
            treeNode11.Text = "КУДИР";
            treeNode12.Name = "tnDocuments";
            treeNode12.Text = "Документы";
            treeNode13.Name = "tnMenu";
            treeNode13.Text = "Меню";
            treeNode14.Name = "tnGoods";
            treeNode14.Text = "Товары";
            treeNode15.Name = "tnRecipes";
            treeNode15.Text = "Рецепты";
            this.tvPrintManger.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15});
            this.tvPrintManger.ShowRootLines = false;
            this.tvPrintManger.Size = new System.Drawing.Size(180, 292);
            this.tvPrintManger.TabIndex = 1;
            this.tvPrintManger.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvPrintManger_AfterSelect);
            // 
            // kgbTemplates
            // 
            this.kgbTemplates.CaptionStyle = Krypton.Toolkit.LabelStyle.GroupBoxCaption;
            this.kgbTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbTemplates.GroupBackStyle = Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.kgbTemplates.GroupBorderStyle = Krypton.Toolkit.PaletteBorderStyle.ControlClient;
            this.kgbTemplates.Location = new System.Drawing.Point(193, 3);
            this.kgbTemplates.Name = "kgbTemplates";
            // 
            // kgbTemplates.Panel
            // 
            this.kgbTemplates.Panel.Controls.Add(this.dgvDocuments);
            this.kgbTemplates.Size = new System.Drawing.Size(528, 216);
            // 
            // 
            // 
            this.kgbTemplates.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbTemplates.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbTemplates.TabIndex = 3;
            this.kgbTemplates.Values.Heading = "Шаблоны";
            // 
            // dgvDocuments
            // 
            this.dgvDocuments.AllowUserToAddRows = false;
            this.dgvDocuments.AllowUserToResizeRows = false;
            this.dgvDocuments.BackgroundColor = System.Drawing.Color.White;
            this.dgvDocuments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDocuments.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDocName,
            this.colDocUser,
            this.colDocActionType});
            this.dgvDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDocuments.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvDocuments.Location = new System.Drawing.Point(0, 0);
            this.dgvDocuments.Name = "dgvDocuments";
            this.dgvDocuments.RowHeadersVisible = false;
            this.dgvDocuments.RowHeadersWidth = 51;
            this.dgvDocuments.Size = new System.Drawing.Size(524, 192);
            this.dgvDocuments.TabIndex = 0;
            this.dgvDocuments.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocuments_CellDoubleClick);
            this.dgvDocuments.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvDocuments_KeyDown);
            // 
            // kgbDescription
            // 
            this.kgbDescription.CaptionStyle = Krypton.Toolkit.LabelStyle.GroupBoxCaption;
            this.kgbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbDescription.GroupBackStyle = Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.kgbDescription.GroupBorderStyle = Krypton.Toolkit.PaletteBorderStyle.ControlClient;
            this.kgbDescription.Location = new System.Drawing.Point(193, 225);
            this.kgbDescription.Name = "kgbDescription";
            // 
            // kgbDescription.Panel
            // 
            this.kgbDescription.Panel.Controls.Add(this.lblDescription);
            this.kgbDescription.Size = new System.Drawing.Size(528, 94);
            // 
            // 
            // 
            this.kgbDescription.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbDescription.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbDescription.TabIndex = 4;
            this.kgbDescription.Values.Heading = "Описание";
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDescription.Location = new System.Drawing.Point(0, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(524, 70);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ofdDocument
            // 
            this.ofdDocument.Filter = "FastReport|*.frx|Все файлы|*.*";
            this.ofdDocument.RestoreDirectory = true;
            // 
            // kryptonContextMenuItem1
            // 
            this.kryptonContextMenuItem1.Text = "Menu Item";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn2.HeaderText = "Name";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "LanguageID";
            this.dataGridViewTextBoxColumn3.HeaderText = "LanguageID";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.DataPropertyName = "DocFileName";
            this.dataGridViewTextBoxColumn4.HeaderText = "FileName";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "DocFilePath";
            this.dataGridViewTextBoxColumn5.HeaderText = "FilePath";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Visible = false;
            this.dataGridViewTextBoxColumn5.Width = 125;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Priority";
            this.dataGridViewTextBoxColumn6.HeaderText = "Priority";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Visible = false;
            this.dataGridViewTextBoxColumn6.Width = 125;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Country";
            this.dataGridViewTextBoxColumn7.HeaderText = "Country";
            this.dataGridViewTextBoxColumn7.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Visible = false;
            this.dataGridViewTextBoxColumn7.Width = 125;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "Language";
            this.dataGridViewTextBoxColumn8.HeaderText = "Language";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Visible = false;
            this.dataGridViewTextBoxColumn8.Width = 125;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn9.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn9.HeaderText = "ID";
            this.dataGridViewTextBoxColumn9.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Visible = false;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn10.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn10.HeaderText = "Name";
            this.dataGridViewTextBoxColumn10.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Visible = false;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "LanguageID";
            this.dataGridViewTextBoxColumn11.HeaderText = "LanguageID";
            this.dataGridViewTextBoxColumn11.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Visible = false;
            this.dataGridViewTextBoxColumn11.Width = 125;
            // 
            // tlpForm
            // 
            this.tlpForm.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.tlpTop, 0, 0);
            this.tlpForm.Controls.Add(this.tlpMain, 0, 1);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(3, 0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 2;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Size = new System.Drawing.Size(730, 378);
            this.tlpForm.TabIndex = 15;
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 2;
            this.tlpForm.SetColumnSpan(this.tlpTop, 2);
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 334F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tlpTop.Controls.Add(this.flpSpecial, 1, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(730, 50);
            this.tlpTop.TabIndex = 105;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.kbSaveAndClose);
            this.flowLayoutPanel1.Controls.Add(this.kbClose);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(334, 50);
            this.flowLayoutPanel1.TabIndex = 104;
            // 
            // kbSaveAndClose
            // 
            this.kbSaveAndClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbSaveAndClose.Location = new System.Drawing.Point(3, 3);
            this.kbSaveAndClose.Name = "kbSaveAndClose";
            // 
            // 
            // 
            this.kbSaveAndClose.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbSaveAndClose.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbSaveAndClose.OverrideDefault.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbSaveAndClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSaveAndClose.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbSaveAndClose.OverrideDefault.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbSaveAndClose.Size = new System.Drawing.Size(202, 44);
            // 
            // 
            // 
            this.kbSaveAndClose.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbSaveAndClose.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbSaveAndClose.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbSaveAndClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSaveAndClose.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbSaveAndClose.StateCommon.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbSaveAndClose.StateCommon.Border.Rounding = 20F;
            this.kbSaveAndClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbSaveAndClose.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbSaveAndClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSaveAndClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSaveAndClose.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kbSaveAndClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbSaveAndClose.StateTracking.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbSaveAndClose.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbSaveAndClose.StateTracking.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbSaveAndClose.StateTracking.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbSaveAndClose.StateTracking.Border.Rounding = 20F;
            this.kbSaveAndClose.TabIndex = 24;
            this.kbSaveAndClose.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbSaveAndClose.Values.Image")));
            this.kbSaveAndClose.Values.Text = "Сохранить и закрыть";
            this.kbSaveAndClose.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // kbClose
            // 
            this.kbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbClose.Location = new System.Drawing.Point(211, 3);
            this.kbClose.Name = "kbClose";
            // 
            // 
            // 
            this.kbClose.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbClose.OverrideDefault.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.OverrideDefault.Border.Rounding = 20F;
            this.kbClose.Size = new System.Drawing.Size(94, 44);
            // 
            // 
            // 
            this.kbClose.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbClose.StateCommon.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.StateCommon.Border.Rounding = 20F;
            this.kbClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbClose.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kbClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateTracking.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.StateTracking.Border.Color1 = System.Drawing.Color.Firebrick;
            this.kbClose.StateTracking.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbClose.StateTracking.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.StateTracking.Border.Rounding = 20F;
            this.kbClose.TabIndex = 26;
            this.kbClose.Values.Text = "Закрыть";
            this.kbClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // flpSpecial
            // 
            this.flpSpecial.Controls.Add(this.kdbOptions);
            this.flpSpecial.Controls.Add(this.kbEdit);
            this.flpSpecial.Controls.Add(this.kbAdd);
            this.flpSpecial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpSpecial.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpSpecial.Location = new System.Drawing.Point(334, 0);
            this.flpSpecial.Margin = new System.Windows.Forms.Padding(0);
            this.flpSpecial.Name = "flpSpecial";
            this.flpSpecial.Size = new System.Drawing.Size(396, 50);
            this.flpSpecial.TabIndex = 106;
            // 
            // kdbOptions
            // 
            this.kdbOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kdbOptions.KryptonContextMenu = this.kcmDocDefault;
            this.kdbOptions.Location = new System.Drawing.Point(230, 3);
            this.kdbOptions.Name = "kdbOptions";
            // 
            // 
            // 
            this.kdbOptions.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kdbOptions.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kdbOptions.OverrideDefault.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kdbOptions.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kdbOptions.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kdbOptions.OverrideDefault.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kdbOptions.Size = new System.Drawing.Size(163, 44);
            this.kdbOptions.Splitter = false;
            // 
            // 
            // 
            this.kdbOptions.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kdbOptions.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kdbOptions.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kdbOptions.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kdbOptions.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kdbOptions.StateCommon.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kdbOptions.StateCommon.Border.Rounding = 20F;
            this.kdbOptions.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F);
            this.kdbOptions.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kdbOptions.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kdbOptions.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kdbOptions.StateTracking.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kdbOptions.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kdbOptions.StateTracking.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kdbOptions.StateTracking.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kdbOptions.TabIndex = 107;
            this.kdbOptions.Values.Image = ((System.Drawing.Image)(resources.GetObject("kdbOptions.Values.Image")));
            this.kdbOptions.Values.Text = "По умолчанию";
            // 
            // kbEdit
            // 
            this.kbEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbEdit.Location = new System.Drawing.Point(180, 3);
            this.kbEdit.Name = "kbEdit";
            // 
            // 
            // 
            this.kbEdit.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbEdit.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbEdit.OverrideDefault.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbEdit.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbEdit.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbEdit.OverrideDefault.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbEdit.Size = new System.Drawing.Size(44, 44);
            // 
            // 
            // 
            this.kbEdit.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbEdit.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbEdit.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbEdit.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbEdit.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbEdit.StateCommon.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbEdit.StateCommon.Border.Rounding = 20F;
            this.kbEdit.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbEdit.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbEdit.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbEdit.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbEdit.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kbEdit.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbEdit.StateTracking.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbEdit.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbEdit.StateTracking.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbEdit.StateTracking.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbEdit.StateTracking.Border.Rounding = 20F;
            this.kbEdit.TabIndex = 110;
            this.kbEdit.Tag = "Изменить";
            this.kbEdit.ToolTipValues.Description = "Для редакциии шаблона будет запущено приложение FastReport";
            this.kbEdit.ToolTipValues.EnableToolTips = true;
            this.kbEdit.ToolTipValues.Heading = "Редактировать шаблон";
            this.kbEdit.ToolTipValues.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            this.kbEdit.ToolTipValues.ToolTipStyle = Krypton.Toolkit.LabelStyle.SuperTip;
            this.kbEdit.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbEdit.Values.Image")));
            this.kbEdit.Values.Text = "";
            this.kbEdit.Click += new System.EventHandler(this.btnEditTemplate_Click);
            // 
            // kbAdd
            // 
            this.kbAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbAdd.Location = new System.Drawing.Point(62, 3);
            this.kbAdd.Name = "kbAdd";
            // 
            // 
            // 
            this.kbAdd.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbAdd.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbAdd.OverrideDefault.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbAdd.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbAdd.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbAdd.OverrideDefault.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbAdd.Size = new System.Drawing.Size(112, 44);
            // 
            // 
            // 
            this.kbAdd.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbAdd.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbAdd.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbAdd.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbAdd.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbAdd.StateCommon.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbAdd.StateCommon.Border.Rounding = 20F;
            this.kbAdd.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbAdd.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbAdd.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbAdd.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbAdd.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kbAdd.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbAdd.StateTracking.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbAdd.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbAdd.StateTracking.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbAdd.StateTracking.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbAdd.StateTracking.Border.Rounding = 20F;
            this.kbAdd.TabIndex = 109;
            this.kbAdd.Tag = "";
            this.kbAdd.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbAdd.Values.Image")));
            this.kbAdd.Values.Text = "Добавить";
            this.kbAdd.Click += new System.EventHandler(this.btnAddDock_Click);
            // 
            // colDocName
            // 
            this.colDocName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDocName.DataPropertyName = "DocName";
            this.colDocName.HeaderText = "Документ";
            this.colDocName.MinimumWidth = 6;
            this.colDocName.Name = "colDocName";
            this.colDocName.ReadOnly = true;
            // 
            // colDocUser
            // 
            this.colDocUser.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colDocUser.DataPropertyName = "ID";
            this.colDocUser.HeaderText = "Пользователь";
            this.colDocUser.MinimumWidth = 150;
            this.colDocUser.Name = "colDocUser";
            this.colDocUser.Width = 150;
            // 
            // colDocActionType
            // 
            this.colDocActionType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colDocActionType.DataPropertyName = "ActionType";
            this.colDocActionType.HeaderText = "Действие";
            this.colDocActionType.MinimumWidth = 6;
            this.colDocActionType.Name = "colDocActionType";
            this.colDocActionType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDocActionType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colDocActionType.Width = 91;
            // 
            // FPrintManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 381);
            this.Controls.Add(this.tlpForm);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FPrintManager";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Диспетчер печати";
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperTypes.Panel)).EndInit();
            this.kgbOperTypes.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperTypes)).EndInit();
            this.kgbOperTypes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbTemplates.Panel)).EndInit();
            this.kgbTemplates.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbTemplates)).EndInit();
            this.kgbTemplates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbDescription.Panel)).EndInit();
            this.kgbDescription.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbDescription)).EndInit();
            this.kgbDescription.ResumeLayout(false);
            this.tlpForm.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flpSpecial.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.OpenFileDialog ofdDocument;
        private System.Windows.Forms.Label lblDescription;
        private UI.Components.TreeViewDrawMode tvPrintManger;
        private Krypton.Toolkit.KryptonContextMenu kcmDocDefault;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems3;
        private Krypton.Toolkit.KryptonContextMenuItem kcmiByOperations;
        private Krypton.Toolkit.KryptonContextMenuItem kcmiByAll;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems1;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems2;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem1;
        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flpSpecial;
        private Krypton.Toolkit.KryptonDropButton kdbOptions;
        private Krypton.Toolkit.KryptonButton kbAdd;
        private Krypton.Toolkit.KryptonButton kbSaveAndClose;
        private Krypton.Toolkit.KryptonButton kbClose;
        private Krypton.Toolkit.KryptonButton kbEdit;
        private System.Windows.Forms.BindingSource bsDocTypes = new System.Windows.Forms.BindingSource();
        private System.Windows.Forms.BindingSource bsUsers = new System.Windows.Forms.BindingSource();
        private Krypton.Toolkit.KryptonGroupBox kgbOperTypes;
        private System.Data.DataTable dtActionsTypes = new System.Data.DataTable();
        private System.Windows.Forms.BindingSource bsDocs = new System.Windows.Forms.BindingSource();
        private System.Windows.Forms.DataGridView dgvDocuments;
        private Krypton.Toolkit.KryptonGroupBox kgbTemplates;
        private BusinesLogic.TeltaRexPrint md = new BusinesLogic.TeltaRexPrint();
        private Krypton.Toolkit.KryptonGroupBox kgbDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDocName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDocUser;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDocActionType;
    }
}
