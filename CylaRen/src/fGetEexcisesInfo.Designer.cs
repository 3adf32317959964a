namespace CylaRen
{
    partial class fGetEexcisesInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fGetEexcisesInfo));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pBottom = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.krhgExcises = new Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup1 = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.dgvMarksTTN = new System.Windows.Forms.DataGridView();
            this.colExcise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaxRetailPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExpirationDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatusGrouptext = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.khgExcises = new Krypton.Toolkit.KryptonHeaderGroup();
            this.bshgStartCheck = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.tlpDataInfo = new System.Windows.Forms.TableLayoutPanel();
            this.dgvExcises = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.NumStr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsAkciz = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colGoodType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRatio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMRC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOtherBarcodes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pBottom.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.krhgExcises)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.krhgExcises.Panel)).BeginInit();
            this.krhgExcises.Panel.SuspendLayout();
            this.krhgExcises.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarksTTN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgExcises)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgExcises.Panel)).BeginInit();
            this.khgExcises.Panel.SuspendLayout();
            this.khgExcises.SuspendLayout();
            this.tlpDataInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExcises)).BeginInit();
            this.SuspendLayout();
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.Color.White;
            this.pBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBottom.Controls.Add(this.btnClose);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottom.Location = new System.Drawing.Point(0, 388);
            this.pBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(770, 62);
            this.pBottom.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.ForestGreen;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(3, 2);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(240, 54);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.Controls.Add(this.krhgExcises, 1, 0);
            this.tlpMain.Controls.Add(this.pBottom, 0, 1);
            this.tlpMain.Controls.Add(this.khgExcises, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(4);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.Size = new System.Drawing.Size(800, 450);
            this.tlpMain.TabIndex = 1;
            // 
            // krhgExcises
            // 
            this.krhgExcises.AutoCollapseArrow = false;
            this.krhgExcises.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup1});
            this.krhgExcises.Collapsed = true;
            this.krhgExcises.Dock = System.Windows.Forms.DockStyle.Fill;
            this.krhgExcises.HeaderPositionPrimary = Krypton.Toolkit.VisualOrientation.Right;
            this.krhgExcises.Location = new System.Drawing.Point(770, 0);
            this.krhgExcises.Margin = new System.Windows.Forms.Padding(0);
            this.krhgExcises.Name = "krhgExcises";
            this.krhgExcises.PaletteMode = (Krypton.Toolkit.PaletteMode)31;
            // 
            // krhgExcises.Panel
            // 
            this.krhgExcises.Panel.Controls.Add(this.dgvMarksTTN);
            this.tlpMain.SetRowSpan(this.krhgExcises, 2);
            this.krhgExcises.Size = new System.Drawing.Size(30, 450);
            this.krhgExcises.StateCommon.HeaderPrimary.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krhgExcises.StateCommon.HeaderPrimary.Content.LongText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.krhgExcises.StateCommon.HeaderPrimary.Content.LongText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.krhgExcises.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krhgExcises.StateCommon.HeaderPrimary.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.krhgExcises.StateCommon.HeaderPrimary.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.krhgExcises.TabIndex = 26;
            this.krhgExcises.ValuesPrimary.Heading = "Просмотреть марки";
            this.krhgExcises.ValuesPrimary.Image = null;
            this.krhgExcises.ValuesSecondary.Heading = "";
            this.krhgExcises.Click += new System.EventHandler(this.krhgExcises_Click);
            // 
            // buttonSpecHeaderGroup1
            // 
            this.buttonSpecHeaderGroup1.Style = Krypton.Toolkit.PaletteButtonStyle.Inherit;
            this.buttonSpecHeaderGroup1.ToolTipStyle = Krypton.Toolkit.LabelStyle.ToolTip;
            this.buttonSpecHeaderGroup1.Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowLeft;
            this.buttonSpecHeaderGroup1.UniqueName = "05d282ca398a47b0af2d1c203c2ee817";
            // 
            // dgvMarksTTN
            // 
            this.dgvMarksTTN.AllowUserToAddRows = false;
            this.dgvMarksTTN.AllowUserToDeleteRows = false;
            this.dgvMarksTTN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMarksTTN.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMarksTTN.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colExcise,
            this.colMaxRetailPrice,
            this.colExpirationDate,
            this.colStatus,
            this.colStatusGrouptext});
            this.dgvMarksTTN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMarksTTN.Location = new System.Drawing.Point(0, 0);
            this.dgvMarksTTN.Margin = new System.Windows.Forms.Padding(0);
            this.dgvMarksTTN.Name = "dgvMarksTTN";
            this.dgvMarksTTN.ReadOnly = true;
            this.dgvMarksTTN.RowHeadersVisible = false;
            this.dgvMarksTTN.RowHeadersWidth = 51;
            this.dgvMarksTTN.RowTemplate.Height = 24;
            this.dgvMarksTTN.Size = new System.Drawing.Size(0, 445);
            this.dgvMarksTTN.TabIndex = 6;
            this.dgvMarksTTN.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMarksTTN_CellFormatting);
            this.dgvMarksTTN.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvMarksTTN_RowPrePaint);
            // 
            // colExcise
            // 
            this.colExcise.DataPropertyName = "Excise";
            this.colExcise.HeaderText = "Марка";
            this.colExcise.MinimumWidth = 6;
            this.colExcise.Name = "colExcise";
            this.colExcise.ReadOnly = true;
            this.colExcise.Width = 6;
            // 
            // colMaxRetailPrice
            // 
            this.colMaxRetailPrice.DataPropertyName = "MaxRetailPrice";
            this.colMaxRetailPrice.HeaderText = "МРЦ";
            this.colMaxRetailPrice.MinimumWidth = 6;
            this.colMaxRetailPrice.Name = "colMaxRetailPrice";
            this.colMaxRetailPrice.ReadOnly = true;
            this.colMaxRetailPrice.Width = 125;
            // 
            // colExpirationDate
            // 
            this.colExpirationDate.DataPropertyName = "ExpirationDate";
            this.colExpirationDate.HeaderText = "Срок годности";
            this.colExpirationDate.MinimumWidth = 6;
            this.colExpirationDate.Name = "colExpirationDate";
            this.colExpirationDate.ReadOnly = true;
            this.colExpirationDate.Width = 125;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.HeaderText = "Статус";
            this.colStatus.MinimumWidth = 6;
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 125;
            // 
            // colStatusGrouptext
            // 
            this.colStatusGrouptext.DataPropertyName = "StatusGroupText";
            this.colStatusGrouptext.HeaderText = "Группа статуса РД";
            this.colStatusGrouptext.MinimumWidth = 6;
            this.colStatusGrouptext.Name = "colStatusGrouptext";
            this.colStatusGrouptext.ReadOnly = true;
            this.colStatusGrouptext.Width = 125;
            // 
            // khgExcises
            // 
            this.khgExcises.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.bshgStartCheck});
            this.khgExcises.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgExcises.HeaderVisibleSecondary = false;
            this.khgExcises.Location = new System.Drawing.Point(0, 0);
            this.khgExcises.Margin = new System.Windows.Forms.Padding(0);
            this.khgExcises.Name = "khgExcises";
            this.khgExcises.PaletteMode = (Krypton.Toolkit.PaletteMode)31;
            // 
            // khgExcises.Panel
            // 
            this.khgExcises.Panel.Controls.Add(this.tlpDataInfo);
            this.khgExcises.Size = new System.Drawing.Size(770, 388);
            this.khgExcises.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgExcises.StateCommon.HeaderPrimary.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.khgExcises.StateCommon.HeaderPrimary.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.khgExcises.TabIndex = 9;
            this.khgExcises.ValuesPrimary.Heading = "Проверка марок";
            this.khgExcises.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("khgExcises.ValuesPrimary.Image")));
            this.khgExcises.ValuesSecondary.Heading = "Токен не получен";
            // 
            // bshgStartCheck
            // 
            this.bshgStartCheck.Style = Krypton.Toolkit.PaletteButtonStyle.Inherit;
            this.bshgStartCheck.Text = "Запустить проверку";
            this.bshgStartCheck.ToolTipStyle = Krypton.Toolkit.LabelStyle.ToolTip;
            this.bshgStartCheck.Type = Krypton.Toolkit.PaletteButtonSpecStyle.Generic;
            this.bshgStartCheck.UniqueName = "bshgStartCheck";
            this.bshgStartCheck.Click += new System.EventHandler(this.bshgStartCheck_Click);
            // 
            // tlpDataInfo
            // 
            this.tlpDataInfo.ColumnCount = 4;
            this.tlpDataInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDataInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDataInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDataInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDataInfo.Controls.Add(this.dgvExcises, 0, 0);
            this.tlpDataInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDataInfo.Location = new System.Drawing.Point(0, 0);
            this.tlpDataInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDataInfo.Name = "tlpDataInfo";
            this.tlpDataInfo.RowCount = 1;
            this.tlpDataInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDataInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDataInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDataInfo.Size = new System.Drawing.Size(768, 350);
            this.tlpDataInfo.TabIndex = 0;
            // 
            // dgvExcises
            // 
            this.dgvExcises.AllowUserToAddRows = false;
            this.dgvExcises.AllowUserToDeleteRows = false;
            this.dgvExcises.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Wheat;
            this.dgvExcises.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvExcises.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExcises.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NumStr,
            this.colIsAkciz,
            this.colGoodType,
            this.colDisplayName,
            this.colQuantity,
            this.colRatio,
            this.colMRC,
            this.colOtherBarcodes});
            this.tlpDataInfo.SetColumnSpan(this.dgvExcises, 4);
            this.dgvExcises.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvExcises.Location = new System.Drawing.Point(0, 0);
            this.dgvExcises.Margin = new System.Windows.Forms.Padding(0);
            this.dgvExcises.MultiSelect = false;
            this.dgvExcises.Name = "dgvExcises";
            this.dgvExcises.RowHeadersVisible = false;
            this.dgvExcises.RowHeadersWidth = 51;
            this.dgvExcises.RowTemplate.Height = 24;
            this.dgvExcises.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvExcises.Size = new System.Drawing.Size(768, 350);
            this.dgvExcises.TabIndex = 25;
            // 
            // NumStr
            // 
            this.NumStr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.NumStr.DataPropertyName = "NumStr";
            this.NumStr.HeaderText = "#";
            this.NumStr.MinimumWidth = 6;
            this.NumStr.Name = "NumStr";
            this.NumStr.Width = 43;
            // 
            // colIsAkciz
            // 
            this.colIsAkciz.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colIsAkciz.DataPropertyName = "boolFPType";
            this.colIsAkciz.HeaderText = "Подакциз";
            this.colIsAkciz.MinimumWidth = 6;
            this.colIsAkciz.Name = "colIsAkciz";
            this.colIsAkciz.ToolTipText = "Подакциз";
            this.colIsAkciz.Width = 78;
            // 
            // colGoodType
            // 
            this.colGoodType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colGoodType.DataPropertyName = "GoodType";
            this.colGoodType.HeaderText = "Тип маркировки";
            this.colGoodType.MinimumWidth = 6;
            this.colGoodType.Name = "colGoodType";
            this.colGoodType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colGoodType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGoodType.Width = 120;
            // 
            // colDisplayName
            // 
            this.colDisplayName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDisplayName.DataPropertyName = "DisplayName";
            this.colDisplayName.HeaderText = "Наименование";
            this.colDisplayName.MinimumWidth = 30;
            this.colDisplayName.Name = "colDisplayName";
            // 
            // colQuantity
            // 
            this.colQuantity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colQuantity.DataPropertyName = "Quantity";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N3";
            this.colQuantity.DefaultCellStyle = dataGridViewCellStyle2;
            this.colQuantity.HeaderText = "Кол-во";
            this.colQuantity.MinimumWidth = 6;
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.Width = 80;
            // 
            // colRatio
            // 
            this.colRatio.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colRatio.DataPropertyName = "Ratio";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "N0";
            this.colRatio.DefaultCellStyle = dataGridViewCellStyle3;
            this.colRatio.HeaderText = "Коэффициент";
            this.colRatio.MinimumWidth = 6;
            this.colRatio.Name = "colRatio";
            this.colRatio.Visible = false;
            this.colRatio.Width = 125;
            // 
            // colMRC
            // 
            this.colMRC.DataPropertyName = "MRC";
            this.colMRC.HeaderText = "МРЦ";
            this.colMRC.MinimumWidth = 6;
            this.colMRC.Name = "colMRC";
            this.colMRC.Width = 125;
            // 
            // colOtherBarcodes
            // 
            this.colOtherBarcodes.DataPropertyName = "OtherBrcodes";
            this.colOtherBarcodes.HeaderText = "Доп. штрихкода";
            this.colOtherBarcodes.MinimumWidth = 6;
            this.colOtherBarcodes.Name = "colOtherBarcodes";
            this.colOtherBarcodes.Visible = false;
            this.colOtherBarcodes.Width = 125;
            // 
            // fGetEexcisesInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fGetEexcisesInfo";
            this.Text = "Проверка марок";
            this.Load += new System.EventHandler(this.fGetEexcisesInfo_Load);
            this.pBottom.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.krhgExcises.Panel)).EndInit();
            this.krhgExcises.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.krhgExcises)).EndInit();
            this.krhgExcises.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarksTTN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgExcises.Panel)).EndInit();
            this.khgExcises.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgExcises)).EndInit();
            this.khgExcises.ResumeLayout(false);
            this.tlpDataInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvExcises)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private Krypton.Toolkit.KryptonHeaderGroup khgExcises;
        private Krypton.Toolkit.ButtonSpecHeaderGroup bshgStartCheck;
        private System.Windows.Forms.TableLayoutPanel tlpDataInfo;
        private Krypton.Toolkit.KryptonHeaderGroup krhgExcises;
        private Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup1;
        private System.Windows.Forms.DataGridView dgvMarksTTN;
        private LormeVan.UI.Components.TeltaRexDataGridView dgvExcises;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumStr;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colIsAkciz;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGoodType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRatio;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMRC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOtherBarcodes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExcise;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaxRetailPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExpirationDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatusGrouptext;
    }
}
