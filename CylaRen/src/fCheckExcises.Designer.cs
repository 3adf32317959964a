namespace CylaRen
{
    partial class fCheckExcises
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fCheckExcises));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pBottom = new System.Windows.Forms.Panel();
            this.btnExcisesInfo = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.gbGoodGroup = new System.Windows.Forms.GroupBox();
            this.gbStatuses = new System.Windows.Forms.GroupBox();
            this.mdgvExcises = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.tlpMain.SuspendLayout();
            this.pBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mdgvExcises)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.pBottom, 0, 2);
            this.tlpMain.Controls.Add(this.gbGoodGroup, 0, 1);
            this.tlpMain.Controls.Add(this.gbStatuses, 1, 1);
            this.tlpMain.Controls.Add(this.mdgvExcises, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.Size = new System.Drawing.Size(700, 420);
            this.tlpMain.TabIndex = 0;
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.Color.White;
            this.pBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.pBottom, 2);
            this.pBottom.Controls.Add(this.btnExcisesInfo);
            this.pBottom.Controls.Add(this.btnSave);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottom.Location = new System.Drawing.Point(0, 370);
            this.pBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(700, 50);
            this.pBottom.TabIndex = 4;
            // 
            // btnExcisesInfo
            // 
            this.btnExcisesInfo.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnExcisesInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExcisesInfo.FlatAppearance.BorderSize = 0;
            this.btnExcisesInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcisesInfo.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnExcisesInfo.ForeColor = System.Drawing.Color.White;
            this.btnExcisesInfo.Location = new System.Drawing.Point(2, 2);
            this.btnExcisesInfo.Name = "btnExcisesInfo";
            this.btnExcisesInfo.Size = new System.Drawing.Size(180, 44);
            this.btnExcisesInfo.TabIndex = 5;
            this.btnExcisesInfo.Text = "Запрос кодов маркировки";
            this.btnExcisesInfo.UseVisualStyleBackColor = false;
            this.btnExcisesInfo.Click += new System.EventHandler(this.btnExcisesInfo_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.Gray;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(516, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(180, 44);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            // 
            // gbGoodGroup
            // 
            this.gbGoodGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGoodGroup.Location = new System.Drawing.Point(0, 208);
            this.gbGoodGroup.Margin = new System.Windows.Forms.Padding(0);
            this.gbGoodGroup.Name = "gbGoodGroup";
            this.gbGoodGroup.Padding = new System.Windows.Forms.Padding(0);
            this.gbGoodGroup.Size = new System.Drawing.Size(350, 162);
            this.gbGoodGroup.TabIndex = 5;
            this.gbGoodGroup.TabStop = false;
            this.gbGoodGroup.Text = "Товарные группы";
            // 
            // gbStatuses
            // 
            this.gbStatuses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbStatuses.Location = new System.Drawing.Point(350, 208);
            this.gbStatuses.Margin = new System.Windows.Forms.Padding(0);
            this.gbStatuses.Name = "gbStatuses";
            this.gbStatuses.Padding = new System.Windows.Forms.Padding(0);
            this.gbStatuses.Size = new System.Drawing.Size(350, 162);
            this.gbStatuses.TabIndex = 6;
            this.gbStatuses.TabStop = false;
            this.gbStatuses.Text = "Статусы";
            // 
            // mdgvExcises
            // 
            this.mdgvExcises.AllowUserToAddRows = false;
            this.mdgvExcises.AllowUserToDeleteRows = false;
            this.mdgvExcises.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tlpMain.SetColumnSpan(this.mdgvExcises, 2);
            this.mdgvExcises.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mdgvExcises.Location = new System.Drawing.Point(2, 2);
            this.mdgvExcises.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.mdgvExcises.Name = "mdgvExcises";
            this.mdgvExcises.ReadOnly = true;
            this.mdgvExcises.RowHeadersWidth = 51;
            this.mdgvExcises.RowTemplate.Height = 24;
            this.mdgvExcises.Size = new System.Drawing.Size(696, 204);
            this.mdgvExcises.TabIndex = 7;
            // 
            // fCheckExcises
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 420);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "fCheckExcises";
            this.Text = "Получение списка всех марок";
            this.tlpMain.ResumeLayout(false);
            this.pBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mdgvExcises)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnExcisesInfo;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbGoodGroup;
        private System.Windows.Forms.GroupBox gbStatuses;
        private LormeVan.UI.Components.TeltaRexDataGridView mdgvExcises;
    }
}
