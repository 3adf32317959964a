namespace LormeVan.TeltaRex.Modules.EGAIS.Forms
{
    partial class FStart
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FStart));
            this.btnDoubleBarcode = new System.Windows.Forms.Button();
            this.btnDoubleDisplayName = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnDoubleBarcode
            // 
            this.btnDoubleBarcode.BackColor = System.Drawing.Color.DarkOrange;
            this.btnDoubleBarcode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDoubleBarcode.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDoubleBarcode.ForeColor = System.Drawing.Color.White;
            this.btnDoubleBarcode.Location = new System.Drawing.Point(16, 15);
            this.btnDoubleBarcode.Margin = new System.Windows.Forms.Padding(4);
            this.btnDoubleBarcode.Name = "btnDoubleBarcode";
            this.btnDoubleBarcode.Size = new System.Drawing.Size(411, 82);
            this.btnDoubleBarcode.TabIndex = 0;
            this.btnDoubleBarcode.Tag = "1";
            this.btnDoubleBarcode.Text = "Проверка дублирований по штрихкоду";
            this.btnDoubleBarcode.UseVisualStyleBackColor = false;
            this.btnDoubleBarcode.Click += new System.EventHandler(this.btnDouble_Click);
            // 
            // btnDoubleDisplayName
            // 
            this.btnDoubleDisplayName.BackColor = System.Drawing.Color.YellowGreen;
            this.btnDoubleDisplayName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDoubleDisplayName.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDoubleDisplayName.ForeColor = System.Drawing.Color.White;
            this.btnDoubleDisplayName.Location = new System.Drawing.Point(16, 105);
            this.btnDoubleDisplayName.Margin = new System.Windows.Forms.Padding(4);
            this.btnDoubleDisplayName.Name = "btnDoubleDisplayName";
            this.btnDoubleDisplayName.Size = new System.Drawing.Size(411, 82);
            this.btnDoubleDisplayName.TabIndex = 1;
            this.btnDoubleDisplayName.Tag = "2";
            this.btnDoubleDisplayName.Text = "Проверка дублирований по имени";
            this.btnDoubleDisplayName.UseVisualStyleBackColor = false;
            this.btnDoubleDisplayName.Click += new System.EventHandler(this.btnDouble_Click);
            // 
            // FStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(434, 197);
            this.Controls.Add(this.btnDoubleDisplayName);
            this.Controls.Add(this.btnDoubleBarcode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FStart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выберите дизайнер";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDoubleBarcode;
        private System.Windows.Forms.Button btnDoubleDisplayName;
    }
}
