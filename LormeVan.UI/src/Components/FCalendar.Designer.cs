namespace LormeVan.UI.Components
{
    partial class FCalendar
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
            this.mdcCalendar = new TeltaRexCalendar();
            this.SuspendLayout();
            // 
            // mdcCalendar
            // 
            this.mdcCalendar.Day_Color = System.Drawing.Color.Gray;
            this.mdcCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mdcCalendar.Location = new System.Drawing.Point(0, 0);
            this.mdcCalendar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.mdcCalendar.Name = "mdcCalendar";
            this.mdcCalendar.NextMonthDay_Color = System.Drawing.Color.Silver;
            this.mdcCalendar.PreviewMonthDay_Color = System.Drawing.Color.Silver;
            this.mdcCalendar.Size = new System.Drawing.Size(762, 620);
            this.mdcCalendar.TabIndex = 0;
            this.mdcCalendar.TypeCalendar = TeltaRexCalendar.ETypeCalendar.Calendar;
            // 
            // FCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 620);
            this.Controls.Add(this.mdcCalendar);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(639, 478);
            this.Name = "FCalendar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Календарь";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FTeltarexCalendar_FormClosed);
            this.Load += new System.EventHandler(this.FTeltarexCalendar_Load);
            this.ResumeLayout(false);
        }

        private TeltaRexCalendar mdcCalendar;
    }
}
