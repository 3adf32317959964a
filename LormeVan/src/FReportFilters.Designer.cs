namespace LormeVan
{
    partial class FReportFilters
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FReportFilters));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbExecute = new System.Windows.Forms.ToolStripButton();
            this.tsmiTypeReport = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbClearFilters = new System.Windows.Forms.ToolStripButton();
            this.tsbAbout = new System.Windows.Forms.ToolStripButton();
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.tsslReportName = new System.Windows.Forms.ToolStripStatusLabel();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.ttComboText = new System.Windows.Forms.ToolTip(this.components);
            this.tsMain.SuspendLayout();
            this.ssMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            this.tlpMain.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tlpMain.Location = new System.Drawing.Point(0, 27);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 406F));
            this.tlpMain.Size = new System.Drawing.Size(513, 10);
            this.tlpMain.TabIndex = 1;
            // 
            // tsMain
            // 
            this.tsMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExecute,
            this.tsmiTypeReport,
            this.tsbClearFilters,
            this.tsbAbout});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsMain.Size = new System.Drawing.Size(513, 27);
            this.tsMain.TabIndex = 2;
            // 
            // tsbExecute
            // 
            this.tsbExecute.Image = global::LormeVan.Properties.Resources.btnLayout;
            this.tsbExecute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExecute.Name = "tsbExecute";
            this.tsbExecute.Size = new System.Drawing.Size(138, 24);
            this.tsbExecute.Text = "Сформировать";
            this.tsbExecute.Click += new System.EventHandler(this.tsbExecute_Click);
            // 
            // tsmiTypeReport
            // 
            this.tsmiTypeReport.Image = ((System.Drawing.Image)(resources.GetObject("tsmiTypeReport.Image")));
            this.tsmiTypeReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmiTypeReport.Name = "tsmiTypeReport";
            this.tsmiTypeReport.Size = new System.Drawing.Size(69, 24);
            this.tsmiTypeReport.Text = "Вид";
            this.tsmiTypeReport.ToolTipText = "Вид отчета";
            this.tsmiTypeReport.Visible = false;
            this.tsmiTypeReport.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsmiTypeReport_DropDownItemClicked);
            // 
            // tsbClearFilters
            // 
            this.tsbClearFilters.Image = ((System.Drawing.Image)(resources.GetObject("tsbClearFilters.Image")));
            this.tsbClearFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClearFilters.Name = "tsbClearFilters";
            this.tsbClearFilters.Size = new System.Drawing.Size(76, 24);
            this.tsbClearFilters.Text = "Сброс";
            this.tsbClearFilters.ToolTipText = "Очистить фильтры";
            this.tsbClearFilters.Click += new System.EventHandler(this.TsbClearFilters_Click);
            // 
            // tsbAbout
            // 
            this.tsbAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAbout.Image = global::LormeVan.Properties.Resources.btnAbout;
            this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAbout.Name = "tsbAbout";
            this.tsbAbout.Size = new System.Drawing.Size(29, 24);
            this.tsbAbout.Text = "Описание";
            this.tsbAbout.ToolTipText = "Описание отчета";
            this.tsbAbout.Click += new System.EventHandler(this.tsbAbout_Click);
            // 
            // ssMain
            // 
            this.ssMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslReportName});
            this.ssMain.Location = new System.Drawing.Point(0, 37);
            this.ssMain.Name = "ssMain";
            this.ssMain.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.ssMain.Size = new System.Drawing.Size(513, 22);
            this.ssMain.SizingGrip = false;
            this.ssMain.TabIndex = 3;
            // 
            // tsslReportName
            // 
            this.tsslReportName.Name = "tsslReportName";
            this.tsslReportName.Size = new System.Drawing.Size(0, 16);
            // 
            // ttMain
            // 
            this.ttMain.AutoPopDelay = 5000;
            this.ttMain.InitialDelay = 0;
            this.ttMain.ReshowDelay = 100;
            this.ttMain.UseAnimation = false;
            // 
            // FReportFilters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 59);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.tsMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FReportFilters";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Отчёт:";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FReportFilters_FormClosing);
            this.Load += new System.EventHandler(this.FReportFilters_Load);
            this.SizeChanged += new System.EventHandler(this.FReportFilters_SizeChanged);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbExecute;
        private System.Windows.Forms.ToolStripDropDownButton tsmiTypeReport;
        private System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.ToolStripStatusLabel tsslReportName;
        private System.Windows.Forms.ToolStripButton tsbAbout;
        private System.Windows.Forms.ToolStripButton tsbClearFilters;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.ToolTip ttComboText;
    }
}
