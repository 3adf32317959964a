using System;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    partial class FViewDocsUTM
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FViewDocsUTM));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnDelDocsUTM = new System.Windows.Forms.Button();
            this.tcDocsUTM = new System.Windows.Forms.TabControl();
            this.tpDocsOut = new System.Windows.Forms.TabPage();
            this.dgvDocsOut = new System.Windows.Forms.DataGridView();
            this.tpDocsIn = new System.Windows.Forms.TabPage();
            this.dgvDocsIn = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tcDocsUTM.SuspendLayout();
            this.tpDocsOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocsOut)).BeginInit();
            this.tpDocsIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocsIn)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tcDocsUTM, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 564F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(718, 622);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.btnDelDocsUTM);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(712, 52);
            this.panel1.TabIndex = 0;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(467, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(242, 46);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Обновить";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnDelDocsUTM
            // 
            this.btnDelDocsUTM.Location = new System.Drawing.Point(4, 3);
            this.btnDelDocsUTM.Name = "btnDelDocsUTM";
            this.btnDelDocsUTM.Size = new System.Drawing.Size(235, 46);
            this.btnDelDocsUTM.TabIndex = 0;
            this.btnDelDocsUTM.Text = "Удалить выбранные элементы";
            this.btnDelDocsUTM.UseVisualStyleBackColor = true;
            this.btnDelDocsUTM.Click += new System.EventHandler(this.btnDelDocsUTM_Click);
            // 
            // tcDocsUTM
            // 
            this.tcDocsUTM.Controls.Add(this.tpDocsOut);
            this.tcDocsUTM.Controls.Add(this.tpDocsIn);
            this.tcDocsUTM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcDocsUTM.Location = new System.Drawing.Point(3, 61);
            this.tcDocsUTM.Name = "tcDocsUTM";
            this.tcDocsUTM.SelectedIndex = 0;
            this.tcDocsUTM.Size = new System.Drawing.Size(712, 558);
            this.tcDocsUTM.TabIndex = 1;
            // 
            // tpDocsOut
            // 
            this.tpDocsOut.Controls.Add(this.dgvDocsOut);
            this.tpDocsOut.Location = new System.Drawing.Point(4, 25);
            this.tpDocsOut.Name = "tpDocsOut";
            this.tpDocsOut.Padding = new System.Windows.Forms.Padding(3);
            this.tpDocsOut.Size = new System.Drawing.Size(704, 529);
            this.tpDocsOut.TabIndex = 0;
            this.tpDocsOut.Text = "Входящие";
            this.tpDocsOut.UseVisualStyleBackColor = true;
            // 
            // dgvDocsOut
            // 
            this.dgvDocsOut.AllowUserToAddRows = false;
            this.dgvDocsOut.AllowUserToDeleteRows = false;
            this.dgvDocsOut.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocsOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDocsOut.Location = new System.Drawing.Point(3, 3);
            this.dgvDocsOut.Name = "dgvDocsOut";
            this.dgvDocsOut.ReadOnly = true;
            this.dgvDocsOut.RowHeadersVisible = false;
            this.dgvDocsOut.RowHeadersWidth = 51;
            this.dgvDocsOut.RowTemplate.Height = 24;
            this.dgvDocsOut.Size = new System.Drawing.Size(698, 523);
            this.dgvDocsOut.TabIndex = 0;
            this.dgvDocsOut.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocsOut_CellContentClick);
            // 
            // tpDocsIn
            // 
            this.tpDocsIn.Controls.Add(this.dgvDocsIn);
            this.tpDocsIn.Location = new System.Drawing.Point(4, 25);
            this.tpDocsIn.Name = "tpDocsIn";
            this.tpDocsIn.Padding = new System.Windows.Forms.Padding(3);
            this.tpDocsIn.Size = new System.Drawing.Size(704, 529);
            this.tpDocsIn.TabIndex = 1;
            this.tpDocsIn.Text = "Исходящие";
            this.tpDocsIn.UseVisualStyleBackColor = true;
            // 
            // dgvDocsIn
            // 
            this.dgvDocsIn.AllowUserToAddRows = false;
            this.dgvDocsIn.AllowUserToDeleteRows = false;
            this.dgvDocsIn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocsIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDocsIn.Location = new System.Drawing.Point(3, 3);
            this.dgvDocsIn.Name = "dgvDocsIn";
            this.dgvDocsIn.ReadOnly = true;
            this.dgvDocsIn.RowHeadersVisible = false;
            this.dgvDocsIn.RowHeadersWidth = 51;
            this.dgvDocsIn.RowTemplate.Height = 24;
            this.dgvDocsIn.Size = new System.Drawing.Size(698, 523);
            this.dgvDocsIn.TabIndex = 0;
            this.dgvDocsIn.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocsIn_CellContentClick);
            // 
            // FViewDocsUTM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(718, 622);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FViewDocsUTM";
            this.Text = "Просмотр и удаление документов из УТМ";
            this.Load += new System.EventHandler(this.FViewDocsUTM_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tcDocsUTM.ResumeLayout(false);
            this.tpDocsOut.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocsOut)).EndInit();
            this.tpDocsIn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocsIn)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnDelDocsUTM;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.TabControl tcDocsUTM;
        private System.Windows.Forms.TabPage tpDocsOut;
        private System.Windows.Forms.DataGridView dgvDocsOut;
        private System.Windows.Forms.TabPage tpDocsIn;
        private System.Windows.Forms.DataGridView dgvDocsIn;
    }
}
