namespace LormeVan.UI.Components
{
    partial class TeltaRexButtonRound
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
            this.lblMain = new System.Windows.Forms.Label();
            this.kbAction = new Krypton.Toolkit.KryptonButton();
            this.tlpPanel = new System.Windows.Forms.TableLayoutPanel();
            this.kgMain = new Krypton.Toolkit.KryptonGroup();
            this.tlpPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgMain.Panel)).BeginInit();
            this.kgMain.Panel.SuspendLayout();
            this.kgMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMain
            // 
            this.lblMain.BackColor = System.Drawing.Color.Transparent;
            this.lblMain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMain.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMain.Location = new System.Drawing.Point(1, 0);
            this.lblMain.Margin = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.lblMain.Name = "lblMain";
            this.lblMain.Size = new System.Drawing.Size(132, 89);
            this.lblMain.TabIndex = 2;
            this.lblMain.Text = "Просто текст";
            this.lblMain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblMain.Click += new System.EventHandler(this.btnTeltaRex_Click);
            this.lblMain.MouseLeave += new System.EventHandler(this.kgbMain_MouseLeave);
            this.lblMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.kgbMain_MouseMove);
            // 
            // kbAction
            // 
            this.kbAction.ButtonStyle = Krypton.Toolkit.ButtonStyle.Alternate;
            this.kbAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kbAction.Location = new System.Drawing.Point(0, 90);
            this.kbAction.Margin = new System.Windows.Forms.Padding(0);
            this.kbAction.Name = "kbAction";
            this.kbAction.Size = new System.Drawing.Size(134, 44);
            this.kbAction.StateCommon.Back.Color1 = System.Drawing.Color.DarkOrange;
            this.kbAction.StateCommon.Back.Color2 = System.Drawing.Color.DarkOrange;
            this.kbAction.StateCommon.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbAction.StateCommon.Border.Color2 = System.Drawing.Color.DarkOrange;
            this.kbAction.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.True;
            this.kbAction.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbAction.StateCommon.Border.Rounding = 50F;
            this.kbAction.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.kbAction.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbAction.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.True;
            this.kbAction.StateCommon.Content.ShortText.MultiLineH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbAction.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbAction.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbAction.StateTracking.Back.Color1 = System.Drawing.Color.DarkOrange;
            this.kbAction.StateTracking.Back.Color2 = System.Drawing.Color.DarkOrange;
            this.kbAction.StateTracking.Border.Color1 = System.Drawing.Color.Snow;
            this.kbAction.StateTracking.Border.Color2 = System.Drawing.Color.Snow;
            this.kbAction.StateTracking.Border.Draw = Krypton.Toolkit.InheritBool.True;
            this.kbAction.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbAction.StateTracking.Border.Rounding = 50F;
            this.kbAction.StateTracking.Border.Width = 1;
            this.kbAction.StateTracking.Content.ShortText.Color1 = System.Drawing.Color.WhiteSmoke;
            this.kbAction.TabIndex = 3;
            this.kbAction.Values.Text = "В корзину\r\n";
            this.kbAction.Click += new System.EventHandler(this.btnTeltaRex_Click);
            this.kbAction.MouseLeave += new System.EventHandler(this.kgbMain_MouseLeave);
            this.kbAction.MouseMove += new System.Windows.Forms.MouseEventHandler(this.kgbMain_MouseMove);
            // 
            // tlpPanel
            // 
            this.tlpPanel.ColumnCount = 1;
            this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPanel.Controls.Add(this.kbAction, 0, 1);
            this.tlpPanel.Controls.Add(this.lblMain, 0, 0);
            this.tlpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPanel.Location = new System.Drawing.Point(0, 0);
            this.tlpPanel.Name = "tlpPanel";
            this.tlpPanel.RowCount = 2;
            this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPanel.Size = new System.Drawing.Size(134, 134);
            this.tlpPanel.TabIndex = 4;
            this.tlpPanel.MouseLeave += new System.EventHandler(this.kgbMain_MouseLeave);
            this.tlpPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.kgbMain_MouseMove);
            // 
            // kgMain
            // 
            this.kgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgMain.Location = new System.Drawing.Point(1, 1);
            this.kgMain.Name = "kgMain";
            this.kgMain.Panel.Controls.Add(this.tlpPanel);
            this.kgMain.Size = new System.Drawing.Size(148, 148);
            this.kgMain.StateCommon.Back.Color1 = System.Drawing.Color.Snow;
            this.kgMain.StateCommon.Back.Color2 = System.Drawing.Color.Snow;
            this.kgMain.StateCommon.Back.ImageAlign = Krypton.Toolkit.PaletteRectangleAlign.Control;
            this.kgMain.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.TileFlipXY;
            this.kgMain.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kgMain.StateCommon.Border.Rounding = 20F;
            this.kgMain.TabIndex = 5;
            this.kgMain.MouseLeave += new System.EventHandler(this.kgbMain_MouseLeave);
            this.kgMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.kgbMain_MouseMove);
            // 
            // TeltaRexButtonRound
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.kgMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "TeltaRexButtonRound";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Load += new System.EventHandler(this.TeltaRexButton_Load);
            this.Click += new System.EventHandler(this.btnTeltaRex_Click);
            this.tlpPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgMain.Panel)).EndInit();
            this.kgMain.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgMain)).EndInit();
            this.kgMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblMain;
        private Krypton.Toolkit.KryptonButton kbAction;
        private System.Windows.Forms.TableLayoutPanel tlpPanel;
        private Krypton.Toolkit.KryptonGroup kgMain;
    }
}
