namespace LormeVan
{
    partial class FSplashScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSplashScreen));
            this.pbSplashScreen = new System.Windows.Forms.PictureBox();
            this.pbSpecial = new System.Windows.Forms.PictureBox();
            this.lblAdvName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbSplashScreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpecial)).BeginInit();
            this.SuspendLayout();
            // 
            // pbSplashScreen
            // 
            this.pbSplashScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbSplashScreen.Image = global::LormeVan.Properties.Resources.TeltaRexUno;
            this.pbSplashScreen.Location = new System.Drawing.Point(0, 0);
            this.pbSplashScreen.Name = "pbSplashScreen";
            this.pbSplashScreen.Size = new System.Drawing.Size(524, 294);
            this.pbSplashScreen.TabIndex = 0;
            this.pbSplashScreen.TabStop = false;
            this.pbSplashScreen.Layout += new System.Windows.Forms.LayoutEventHandler(this.pbSplashScreen_Layout);
            // 
            // pbSpecial
            // 
            this.pbSpecial.BackColor = System.Drawing.Color.Transparent;
            this.pbSpecial.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbSpecial.Location = new System.Drawing.Point(12, 174);
            this.pbSpecial.Name = "pbSpecial";
            this.pbSpecial.Size = new System.Drawing.Size(108, 108);
            this.pbSpecial.TabIndex = 3;
            this.pbSpecial.TabStop = false;
            // 
            // lblAdvName
            // 
            this.lblAdvName.BackColor = System.Drawing.Color.Transparent;
            this.lblAdvName.Font = new System.Drawing.Font("Montserrat SemiBold", 9.749999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAdvName.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblAdvName.Location = new System.Drawing.Point(0, 88);
            this.lblAdvName.Margin = new System.Windows.Forms.Padding(0);
            this.lblAdvName.Name = "lblAdvName";
            this.lblAdvName.Size = new System.Drawing.Size(524, 49);
            this.lblAdvName.TabIndex = 2;
            this.lblAdvName.Text = "Ресторане";
            this.lblAdvName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FSplashScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(524, 294);
            this.ControlBox = false;
            this.Controls.Add(this.pbSpecial);
            this.Controls.Add(this.lblAdvName);
            this.Controls.Add(this.pbSplashScreen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FSplashScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TeltaRex UNO";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FSplashScreen_FormClosed);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.FSplashScreen_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.pbSplashScreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpecial)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pbSplashScreen;
        private System.Windows.Forms.PictureBox pbSpecial;
        private System.Windows.Forms.Label lblAdvName;
    }
}
