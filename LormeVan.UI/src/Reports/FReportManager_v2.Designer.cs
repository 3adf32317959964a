namespace LormeVan.UI.Reports
{
    partial class FReportManager_v2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FReportManager_v2));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.khgFilter = new Krypton.Toolkit.KryptonHeaderGroup();
            this.pBottom = new System.Windows.Forms.Panel();
            this.chbTree = new System.Windows.Forms.CheckBox();
            this.tvReport = new LormeVan.UI.Components.TreeViewDrawMode();
            this.pSearch = new System.Windows.Forms.Panel();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.btnClearSearch = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnSearch = new LormeVan.UI.Components.ButtonNotFocus();
            this.pnlReport = new System.Windows.Forms.Panel();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgFilter.Panel)).BeginInit();
            this.khgFilter.Panel.SuspendLayout();
            this.khgFilter.SuspendLayout();
            this.pBottom.SuspendLayout();
            this.pSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 262F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.khgFilter, 0, 0);
            this.tlpMain.Controls.Add(this.pnlReport, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(716, 506);
            this.tlpMain.TabIndex = 1;
            // 
            // khgFilter
            // 
            this.khgFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgFilter.HeaderVisibleSecondary = false;
            this.khgFilter.Location = new System.Drawing.Point(0, 0);
            this.khgFilter.Margin = new System.Windows.Forms.Padding(0);
            this.khgFilter.Name = "khgFilter";
            this.khgFilter.PaletteMode = (Krypton.Toolkit.PaletteMode)31;
            // 
            // khgFilter.Panel
            // 
            this.khgFilter.Panel.AutoScroll = true;
            this.khgFilter.Panel.Controls.Add(this.pBottom);
            this.khgFilter.Panel.Controls.Add(this.tvReport);
            this.khgFilter.Panel.Controls.Add(this.pSearch);
            this.khgFilter.Size = new System.Drawing.Size(262, 506);
            this.khgFilter.StateCommon.HeaderPrimary.ButtonPadding = new System.Windows.Forms.Padding(0);
            this.khgFilter.StateCommon.HeaderPrimary.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgFilter.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgFilter.StateCommon.HeaderPrimary.HeaderPadding = new System.Windows.Forms.Padding(0);
            this.khgFilter.TabIndex = 5;
            this.khgFilter.ValuesPrimary.Heading = "Выбор отчета";
            this.khgFilter.ValuesPrimary.Image = null;
            this.khgFilter.ValuesSecondary.Heading = "";
            this.khgFilter.CollapsedChanged += new System.EventHandler(this.khgFilter_CollapsedChanged);
            this.khgFilter.DoubleClick += new System.EventHandler(this.khgFilter_DoubleClick);
            // 
            // pBottom
            // 
            this.pBottom.Controls.Add(this.chbTree);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottom.Location = new System.Drawing.Point(0, 451);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(260, 25);
            this.pBottom.TabIndex = 110;
            // 
            // chbTree
            // 
            this.chbTree.AutoSize = true;
            this.chbTree.Checked = true;
            this.chbTree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbTree.Location = new System.Drawing.Point(11, 4);
            this.chbTree.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.chbTree.Name = "chbTree";
            this.chbTree.Size = new System.Drawing.Size(99, 17);
            this.chbTree.TabIndex = 110;
            this.chbTree.Text = "В виде дерева";
            this.chbTree.UseVisualStyleBackColor = true;
            this.chbTree.CheckedChanged += new System.EventHandler(this.chbTree_CheckedChanged);
            // 
            // tvReport
            // 
            this.tvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvReport.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tvReport.Location = new System.Drawing.Point(0, 31);
            this.tvReport.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tvReport.Name = "tvReport";
            this.tvReport.Size = new System.Drawing.Size(260, 445);
            this.tvReport.TabIndex = 1;
            this.tvReport.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvReport_AfterSelect);
            this.tvReport.DoubleClick += new System.EventHandler(this.tvReport_DoubleClick);
            // 
            // pSearch
            // 
            this.pSearch.Controls.Add(this.tbSearch);
            this.pSearch.Controls.Add(this.lblSearch);
            this.pSearch.Controls.Add(this.btnClearSearch);
            this.pSearch.Controls.Add(this.btnSearch);
            this.pSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pSearch.Location = new System.Drawing.Point(0, 0);
            this.pSearch.Margin = new System.Windows.Forms.Padding(0);
            this.pSearch.Name = "pSearch";
            this.pSearch.Size = new System.Drawing.Size(260, 31);
            this.pSearch.TabIndex = 109;
            // 
            // tbSearch
            // 
            this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbSearch.Font = new System.Drawing.Font("Verdana", 14.25F);
            this.tbSearch.Location = new System.Drawing.Point(52, 0);
            this.tbSearch.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(146, 31);
            this.tbSearch.TabIndex = 109;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.BackColor = System.Drawing.Color.Gainsboro;
            this.lblSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSearch.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSearch.Location = new System.Drawing.Point(0, 0);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(52, 31);
            this.lblSearch.TabIndex = 110;
            this.lblSearch.Text = "Поиск:";
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClearSearch
            // 
            this.btnClearSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnClearSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClearSearch.BackgroundImage")));
            this.btnClearSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClearSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClearSearch.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnClearSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearSearch.Location = new System.Drawing.Point(198, 0);
            this.btnClearSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnClearSearch.Name = "btnClearSearch";
            this.btnClearSearch.Size = new System.Drawing.Size(31, 31);
            this.btnClearSearch.TabIndex = 111;
            this.btnClearSearch.UseVisualStyleBackColor = false;
            this.btnClearSearch.Click += new System.EventHandler(this.btnClearSearch_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.AutoSize = true;
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSearch.BackgroundImage")));
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSearch.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(229, 0);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(31, 31);
            this.btnSearch.TabIndex = 108;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // pnlReport
            // 
            this.pnlReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReport.Location = new System.Drawing.Point(262, 0);
            this.pnlReport.Margin = new System.Windows.Forms.Padding(0);
            this.pnlReport.Name = "pnlReport";
            this.pnlReport.Size = new System.Drawing.Size(454, 506);
            this.pnlReport.TabIndex = 6;
            // 
            // FReportManager_v2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(716, 506);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "FReportManager_v2";
            this.Text = "Подбор отчётов";
            this.Load += new System.EventHandler(this.ReportManager_Load);
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgFilter.Panel)).EndInit();
            this.khgFilter.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgFilter)).EndInit();
            this.khgFilter.ResumeLayout(false);
            this.pBottom.ResumeLayout(false);
            this.pBottom.PerformLayout();
            this.pSearch.ResumeLayout(false);
            this.pSearch.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private Krypton.Toolkit.KryptonHeaderGroup khgFilter;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.CheckBox chbTree;
        private LormeVan.UI.Components.TreeViewDrawMode tvReport;
        private System.Windows.Forms.Panel pSearch;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Label lblSearch;
        private LormeVan.UI.Components.ButtonNotFocus btnClearSearch;
        private LormeVan.UI.Components.ButtonNotFocus btnSearch;
        private System.Windows.Forms.Panel pnlReport;
    }
}
