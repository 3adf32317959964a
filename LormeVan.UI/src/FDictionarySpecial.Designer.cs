namespace LormeVan.UI
{
    partial class FDictionarySpecial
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDictionarySpecial));
            this.tsDictionarySpecial = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbRemove = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.pTopInfo = new System.Windows.Forms.Panel();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.scDictionary = new System.Windows.Forms.SplitContainer();
            this.tvDictionary = new System.Windows.Forms.TreeView();
            this.dgvDictionarySpecial = new System.Windows.Forms.DataGridView();
            this.cmsDictionarySpecial = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRemoveRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDictionarySpecial.SuspendLayout();
            this.pTopInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scDictionary)).BeginInit();
            this.scDictionary.Panel1.SuspendLayout();
            this.scDictionary.Panel2.SuspendLayout();
            this.scDictionary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDictionarySpecial)).BeginInit();
            this.cmsDictionarySpecial.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsDictionarySpecial
            // 
            this.tsDictionarySpecial.AutoSize = false;
            this.tsDictionarySpecial.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsDictionarySpecial.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.tsDictionarySpecial.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDictionarySpecial.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsDictionarySpecial.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbRemove,
            this.tsbEdit});
            this.tsDictionarySpecial.Location = new System.Drawing.Point(0, 0);
            this.tsDictionarySpecial.Name = "tsDictionarySpecial";
            this.tsDictionarySpecial.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsDictionarySpecial.Size = new System.Drawing.Size(584, 32);
            this.tsDictionarySpecial.TabIndex = 1;
            this.tsDictionarySpecial.Text = "toolStrip1";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = global::LormeVan.UI.Properties.Resources.Plus24;
            this.tsbAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(78, 29);
            this.tsbAdd.Text = "Создать";
            this.tsbAdd.Click += new System.EventHandler(this.AddRecord_Click);
            // 
            // tsbRemove
            // 
            this.tsbRemove.Image = global::LormeVan.UI.Properties.Resources.Remove24;
            this.tsbRemove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Size = new System.Drawing.Size(79, 29);
            this.tsbRemove.Text = "Удалить";
            this.tsbRemove.Click += new System.EventHandler(this.Remove_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Image = global::LormeVan.UI.Properties.Resources.Edit32;
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(89, 29);
            this.tsbEdit.Text = "Изменить";
            this.tsbEdit.Click += new System.EventHandler(this.Edit_Click);
            // 
            // pTopInfo
            // 
            this.pTopInfo.Controls.Add(this.lblSearch);
            this.pTopInfo.Controls.Add(this.tbSearch);
            this.pTopInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTopInfo.Location = new System.Drawing.Point(0, 32);
            this.pTopInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pTopInfo.Name = "pTopInfo";
            this.pTopInfo.Size = new System.Drawing.Size(584, 30);
            this.pTopInfo.TabIndex = 2;
            this.pTopInfo.Visible = false;
            // 
            // lblSearch
            // 
            this.lblSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(345, 8);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(42, 13);
            this.lblSearch.TabIndex = 1;
            this.lblSearch.Text = "Поиск";
            // 
            // tbSearch
            // 
            this.tbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSearch.Location = new System.Drawing.Point(393, 5);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(179, 21);
            this.tbSearch.TabIndex = 0;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // scDictionary
            // 
            this.scDictionary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scDictionary.Location = new System.Drawing.Point(0, 62);
            this.scDictionary.Name = "scDictionary";
            // 
            // scDictionary.Panel1
            // 
            this.scDictionary.Panel1.Controls.Add(this.tvDictionary);
            // 
            // scDictionary.Panel2
            // 
            this.scDictionary.Panel2.Controls.Add(this.dgvDictionarySpecial);
            this.scDictionary.Size = new System.Drawing.Size(584, 299);
            this.scDictionary.SplitterDistance = 190;
            this.scDictionary.TabIndex = 99;
            this.scDictionary.TabStop = false;
            // 
            // tvDictionary
            // 
            this.tvDictionary.AllowDrop = true;
            this.tvDictionary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvDictionary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDictionary.FullRowSelect = true;
            this.tvDictionary.HideSelection = false;
            this.tvDictionary.HotTracking = true;
            this.tvDictionary.Location = new System.Drawing.Point(0, 0);
            this.tvDictionary.Name = "tvDictionary";
            this.tvDictionary.ShowNodeToolTips = true;
            this.tvDictionary.Size = new System.Drawing.Size(190, 299);
            this.tvDictionary.TabIndex = 0;
            this.tvDictionary.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDictionary_AfterSelect);
            // 
            // dgvDictionarySpecial
            // 
            this.dgvDictionarySpecial.AllowUserToAddRows = false;
            this.dgvDictionarySpecial.AllowUserToDeleteRows = false;
            this.dgvDictionarySpecial.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Wheat;
            this.dgvDictionarySpecial.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDictionarySpecial.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDictionarySpecial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDictionarySpecial.Location = new System.Drawing.Point(0, 0);
            this.dgvDictionarySpecial.MultiSelect = false;
            this.dgvDictionarySpecial.Name = "dgvDictionarySpecial";
            this.dgvDictionarySpecial.ReadOnly = true;
            this.dgvDictionarySpecial.RowHeadersVisible = false;
            this.dgvDictionarySpecial.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDictionarySpecial.Size = new System.Drawing.Size(390, 299);
            this.dgvDictionarySpecial.TabIndex = 1;
            this.dgvDictionarySpecial.DataSourceChanged += new System.EventHandler(this.dgvDictionarySpecial_DataSourceChanged);
            this.dgvDictionarySpecial.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgwDictionary_CellMouseClick);
            this.dgvDictionarySpecial.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDictionarySpecial_CellMouseDoubleClick);
            this.dgvDictionarySpecial.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvDictionarySpecial_RowStateChanged);
            // 
            // cmsDictionarySpecial
            // 
            this.cmsDictionarySpecial.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddRecord,
            this.tsmiEditRecord,
            this.toolStripMenuItem2,
            this.tsmiStatus,
            this.toolStripMenuItem1,
            this.tsmiRemoveRecord});
            this.cmsDictionarySpecial.Name = "cmsDictionary";
            this.cmsDictionarySpecial.Size = new System.Drawing.Size(174, 104);
            this.cmsDictionarySpecial.Opening += new System.ComponentModel.CancelEventHandler(this.cmsDictionarySpecial_Opening);
            // 
            // tsmiAddRecord
            // 
            this.tsmiAddRecord.Image = global::LormeVan.UI.Properties.Resources.Add24;
            this.tsmiAddRecord.Name = "tsmiAddRecord";
            this.tsmiAddRecord.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.tsmiAddRecord.Size = new System.Drawing.Size(173, 22);
            this.tsmiAddRecord.Text = "Создать";
            this.tsmiAddRecord.Click += new System.EventHandler(this.AddRecord_Click);
            // 
            // tsmiEditRecord
            // 
            this.tsmiEditRecord.Image = global::LormeVan.UI.Properties.Resources.DocumentEdit;
            this.tsmiEditRecord.Name = "tsmiEditRecord";
            this.tsmiEditRecord.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.tsmiEditRecord.Size = new System.Drawing.Size(173, 22);
            this.tsmiEditRecord.Text = "Редактировать";
            this.tsmiEditRecord.Click += new System.EventHandler(this.Edit_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(170, 6);
            // 
            // tsmiStatus
            // 
            this.tsmiStatus.Checked = true;
            this.tsmiStatus.CheckOnClick = true;
            this.tsmiStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiStatus.Name = "tsmiStatus";
            this.tsmiStatus.Size = new System.Drawing.Size(173, 22);
            this.tsmiStatus.Text = "Включен";
            this.tsmiStatus.Click += new System.EventHandler(this.tsmiStatus_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(170, 6);
            // 
            // tsmiRemoveRecord
            // 
            this.tsmiRemoveRecord.Image = global::LormeVan.UI.Properties.Resources.Remove24;
            this.tsmiRemoveRecord.Name = "tsmiRemoveRecord";
            this.tsmiRemoveRecord.ShortcutKeyDisplayString = "";
            this.tsmiRemoveRecord.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.tsmiRemoveRecord.Size = new System.Drawing.Size(173, 22);
            this.tsmiRemoveRecord.Text = "Удалить";
            this.tsmiRemoveRecord.Click += new System.EventHandler(this.Remove_Click);
            // 
            // FDictionarySpecial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.scDictionary);
            this.Controls.Add(this.pTopInfo);
            this.Controls.Add(this.tsDictionarySpecial);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FDictionarySpecial";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FDictionary";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FDictionarySpecial_FormClosing);
            this.Load += new System.EventHandler(this.FDictionary_Load);
            this.tsDictionarySpecial.ResumeLayout(false);
            this.tsDictionarySpecial.PerformLayout();
            this.pTopInfo.ResumeLayout(false);
            this.pTopInfo.PerformLayout();
            this.scDictionary.Panel1.ResumeLayout(false);
            this.scDictionary.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scDictionary)).EndInit();
            this.scDictionary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDictionarySpecial)).EndInit();
            this.cmsDictionarySpecial.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsDictionarySpecial;
        private System.Windows.Forms.Panel pTopInfo;
        private System.Windows.Forms.ToolStripButton tsbRemove;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.SplitContainer scDictionary;
        private System.Windows.Forms.TreeView tvDictionary;
        private System.Windows.Forms.DataGridView dgvDictionarySpecial;
        private System.Windows.Forms.ContextMenuStrip cmsDictionarySpecial;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddRecord;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditRecord;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveRecord;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tsmiStatus;
        private System.Windows.Forms.ToolStripButton tsbAdd;
    }
}
