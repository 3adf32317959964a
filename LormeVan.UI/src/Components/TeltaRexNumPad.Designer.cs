namespace LormeVan.UI.Components
{
    partial class TeltaRexNumPad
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flpNumPad = new System.Windows.Forms.FlowLayoutPanel();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // flpNumPad
            // 
            this.flpNumPad.AutoSize = true;
            this.flpNumPad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.flpNumPad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpNumPad.Location = new System.Drawing.Point(0, 0);
            this.flpNumPad.Margin = new System.Windows.Forms.Padding(0);
            this.flpNumPad.Name = "flpNumPad";
            this.flpNumPad.Size = new System.Drawing.Size(56, 56);
            this.flpNumPad.TabIndex = 10;
            // 
            // TeltaRexNumPad
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flpNumPad);
            this.DoubleBuffered = true;
            this.Name = "TeltaRexNumPad";
            this.Size = new System.Drawing.Size(56, 56);
            this.Load += new System.EventHandler(this.TeltaRexNumPad_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpNumPad;
        private System.Windows.Forms.ToolTip ttMain;
    }
}
