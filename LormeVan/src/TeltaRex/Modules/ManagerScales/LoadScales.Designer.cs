namespace LormeVan.TeltaRex.Modules.ManagerScales
{
    partial class LoadScales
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadScales));
            this.dgvDeviceManager = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbResult = new System.Windows.Forms.TextBox();
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.kdbLoad = new Krypton.Toolkit.KryptonDropButton();
            this.kcmOptions = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems2 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kcmiLoadScales = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kbClose = new Krypton.Toolkit.KryptonButton();
            this.kgbScales = new Krypton.Toolkit.KryptonGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceManager)).BeginInit();
            this.tlpForm.SuspendLayout();
            this.flpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbScales.Panel)).BeginInit();
            this.kgbScales.Panel.SuspendLayout();
            this.kgbScales.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDeviceManager
            // 
            this.dgvDeviceManager.AllowUserToAddRows = false;
            this.dgvDeviceManager.AllowUserToDeleteRows = false;
            this.dgvDeviceManager.AllowUserToResizeColumns = false;
            this.dgvDeviceManager.AllowUserToResizeRows = false;
            this.dgvDeviceManager.BackgroundColor = System.Drawing.Color.White;
            this.dgvDeviceManager.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDeviceManager.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeviceManager.ColumnHeadersVisible = false;
            this.dgvDeviceManager.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.DarkOrange;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDeviceManager.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDeviceManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDeviceManager.Location = new System.Drawing.Point(0, 0);
            this.dgvDeviceManager.Margin = new System.Windows.Forms.Padding(0);
            this.dgvDeviceManager.MultiSelect = false;
            this.dgvDeviceManager.Name = "dgvDeviceManager";
            this.dgvDeviceManager.ReadOnly = true;
            this.dgvDeviceManager.RowHeadersVisible = false;
            this.dgvDeviceManager.RowTemplate.Height = 32;
            this.dgvDeviceManager.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDeviceManager.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDeviceManager.Size = new System.Drawing.Size(305, 254);
            this.dgvDeviceManager.TabIndex = 12;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Имя";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // tbResult
            // 
            this.tbResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbResult.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbResult.Location = new System.Drawing.Point(3, 337);
            this.tbResult.Multiline = true;
            this.tbResult.Name = "tbResult";
            this.tbResult.ReadOnly = true;
            this.tbResult.Size = new System.Drawing.Size(309, 44);
            this.tbResult.TabIndex = 15;
            this.tbResult.Text = "Выберите весы и нажмите Загрузить";
            this.tbResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tlpForm
            // 
            this.tlpForm.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpForm.Controls.Add(this.flpTop, 0, 0);
            this.tlpForm.Controls.Add(this.kgbScales, 0, 1);
            this.tlpForm.Controls.Add(this.tbResult, 0, 2);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(3, 0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 3;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.Size = new System.Drawing.Size(315, 384);
            this.tlpForm.TabIndex = 1;
            // 
            // flpTop
            // 
            this.flpTop.BackColor = System.Drawing.Color.Transparent;
            this.flpTop.Controls.Add(this.kdbLoad);
            this.flpTop.Controls.Add(this.kbClose);
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTop.Location = new System.Drawing.Point(0, 0);
            this.flpTop.Margin = new System.Windows.Forms.Padding(0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Size = new System.Drawing.Size(315, 50);
            this.flpTop.TabIndex = 58;
            // 
            // kdbLoad
            // 
            this.kdbLoad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kdbLoad.KryptonContextMenu = this.kcmOptions;
            this.kdbLoad.Location = new System.Drawing.Point(3, 3);
            this.kdbLoad.Name = "kdbLoad";
            this.kdbLoad.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kdbLoad.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kdbLoad.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kdbLoad.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kdbLoad.Size = new System.Drawing.Size(200, 44);
            this.kdbLoad.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kdbLoad.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kdbLoad.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kdbLoad.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kdbLoad.StateCommon.Border.Rounding = 20F;
            this.kdbLoad.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F);
            this.kdbLoad.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kdbLoad.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kdbLoad.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kdbLoad.TabIndex = 25;
            this.kdbLoad.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kdbLoad.Values.Image = ((System.Drawing.Image)(resources.GetObject("kdbLoad.Values.Image")));
            this.kdbLoad.Values.Text = "Загрузить";
            this.kdbLoad.Click += new System.EventHandler(this.btnLoadScale_Click);
            // 
            // kcmOptions
            // 
            this.kcmOptions.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems2});
            this.kcmOptions.StateCommon.ControlInner.Back.Color1 = System.Drawing.Color.White;
            this.kcmOptions.StateCommon.ControlInner.Back.Color2 = System.Drawing.Color.White;
            this.kcmOptions.StateCommon.ControlOuter.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kcmOptions.StateCommon.ControlOuter.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcmOptions.StateCommon.ControlOuter.Border.Rounding = 4F;
            this.kcmOptions.StateCommon.ItemImageColumn.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcmOptions.StateCommon.ItemImageColumn.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcmOptions.StateCommon.ItemTextStandard.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            // 
            // kryptonContextMenuItems2
            // 
            this.kryptonContextMenuItems2.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kcmiLoadScales});
            // 
            // kcmiLoadScales
            // 
            this.kcmiLoadScales.Image = global::LormeVan.Properties.Resources.Scales;
            this.kcmiLoadScales.Text = "Загрузить все весы";
            // 
            // kbClose
            // 
            this.kbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.kbClose.Location = new System.Drawing.Point(209, 3);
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
            this.kbClose.TabIndex = 23;
            this.kbClose.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kbClose.Values.Text = "Закрыть";
            this.kbClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // kgbScales
            // 
            this.kgbScales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbScales.Location = new System.Drawing.Point(3, 53);
            this.kgbScales.Panel.Controls.Add(this.dgvDeviceManager);
            this.kgbScales.Size = new System.Drawing.Size(309, 278);
            this.kgbScales.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbScales.TabIndex = 2;
            this.kgbScales.Values.Heading = "Весы";
            // 
            // LoadScales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(321, 387);
            this.Controls.Add(this.tlpForm);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadScales";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Весовой терминал";
            this.Load += new System.EventHandler(this.LoadScales_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceManager)).EndInit();
            this.tlpForm.ResumeLayout(false);
            this.tlpForm.PerformLayout();
            this.flpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbScales.Panel)).EndInit();
            this.kgbScales.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbScales)).EndInit();
            this.kgbScales.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvDeviceManager;
        private System.Windows.Forms.TextBox tbResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private Krypton.Toolkit.KryptonGroupBox kgbScales;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private Krypton.Toolkit.KryptonButton kbClose;
        private Krypton.Toolkit.KryptonDropButton kdbLoad;
        private Krypton.Toolkit.KryptonContextMenu kcmOptions;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems2;
        private Krypton.Toolkit.KryptonContextMenuItem kcmiLoadScales;
    }
}
