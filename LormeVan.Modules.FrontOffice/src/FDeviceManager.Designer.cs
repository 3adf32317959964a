namespace LormeVan.Modules.FrontOffice
{
    partial class FDeviceManager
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDeviceManager));
            this.btnCancel = new System.Windows.Forms.Button();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.dgvDeviceManager = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pMoneyInOut = new System.Windows.Forms.Panel();
            this.tbSum = new System.Windows.Forms.TextBox();
            this.btnMoneyIn = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnMoneyOut = new LormeVan.UI.Components.ButtonNotFocus();
            this.lblSum = new System.Windows.Forms.Label();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnLoadScale = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnReportX = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnReportZ = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnTerminalReportZ = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnTerminalReportX = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnTerminalControlReport = new LormeVan.UI.Components.ButtonNotFocus();
            this.teltaRexNumPad1 = new LormeVan.UI.Components.TeltaRexNumPad();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceManager)).BeginInit();
            this.pMoneyInOut.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = "Отмена";
            this.btnCancel.BackColor = System.Drawing.Color.Firebrick;
            this.tlpMain.SetColumnSpan(this.btnCancel, 2);
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(0, 447);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(386, 57);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Отмена (ESC)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Gainsboro;
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 194F));
            this.tlpMain.Controls.Add(this.btnCancel, 0, 5);
            this.tlpMain.Controls.Add(this.lblCaption, 0, 0);
            this.tlpMain.Controls.Add(this.dgvDeviceManager, 0, 1);
            this.tlpMain.Controls.Add(this.pMoneyInOut, 0, 3);
            this.tlpMain.Controls.Add(this.flpButtons, 0, 2);
            this.tlpMain.Controls.Add(this.teltaRexNumPad1, 1, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(2, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 6;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 258F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tlpMain.Size = new System.Drawing.Size(386, 504);
            this.tlpMain.TabIndex = 8;
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.tlpMain.SetColumnSpan(this.lblCaption, 2);
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCaption.Location = new System.Drawing.Point(0, 0);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(386, 56);
            this.lblCaption.TabIndex = 8;
            this.lblCaption.Text = "Панель управления";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvDeviceManager
            // 
            this.dgvDeviceManager.AllowUserToAddRows = false;
            this.dgvDeviceManager.AllowUserToDeleteRows = false;
            this.dgvDeviceManager.AllowUserToResizeColumns = false;
            this.dgvDeviceManager.AllowUserToResizeRows = false;
            this.dgvDeviceManager.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvDeviceManager.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeviceManager.ColumnHeadersVisible = false;
            this.dgvDeviceManager.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colGroupName});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Goldenrod;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDeviceManager.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDeviceManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDeviceManager.Location = new System.Drawing.Point(0, 56);
            this.dgvDeviceManager.Margin = new System.Windows.Forms.Padding(0);
            this.dgvDeviceManager.MultiSelect = false;
            this.dgvDeviceManager.Name = "dgvDeviceManager";
            this.dgvDeviceManager.ReadOnly = true;
            this.dgvDeviceManager.RowHeadersVisible = false;
            this.dgvDeviceManager.RowTemplate.Height = 32;
            this.dgvDeviceManager.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDeviceManager.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDeviceManager.Size = new System.Drawing.Size(192, 258);
            this.dgvDeviceManager.TabIndex = 11;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Имя";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colGroupName
            // 
            this.colGroupName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colGroupName.DataPropertyName = "GroupName";
            this.colGroupName.HeaderText = "Группа";
            this.colGroupName.Name = "colGroupName";
            this.colGroupName.ReadOnly = true;
            // 
            // pMoneyInOut
            // 
            this.pMoneyInOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.pMoneyInOut, 2);
            this.pMoneyInOut.Controls.Add(this.tbSum);
            this.pMoneyInOut.Controls.Add(this.btnMoneyIn);
            this.pMoneyInOut.Controls.Add(this.btnMoneyOut);
            this.pMoneyInOut.Controls.Add(this.lblSum);
            this.pMoneyInOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMoneyInOut.Location = new System.Drawing.Point(0, 380);
            this.pMoneyInOut.Margin = new System.Windows.Forms.Padding(0);
            this.pMoneyInOut.Name = "pMoneyInOut";
            this.pMoneyInOut.Size = new System.Drawing.Size(386, 66);
            this.pMoneyInOut.TabIndex = 12;
            // 
            // tbSum
            // 
            this.tbSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSum.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbSum.Location = new System.Drawing.Point(4, 25);
            this.tbSum.MaxLength = 10;
            this.tbSum.Name = "tbSum";
            this.tbSum.Size = new System.Drawing.Size(121, 33);
            this.tbSum.TabIndex = 8;
            this.tbSum.Text = "0.00";
            this.tbSum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSum_KeyPress);
            this.tbSum.Validating += new System.ComponentModel.CancelEventHandler(this.tbSum_Validating);
            // 
            // btnMoneyIn
            // 
            this.btnMoneyIn.BackColor = System.Drawing.Color.DarkOrange;
            this.btnMoneyIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMoneyIn.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnMoneyIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoneyIn.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMoneyIn.ForeColor = System.Drawing.Color.White;
            this.btnMoneyIn.Location = new System.Drawing.Point(128, 0);
            this.btnMoneyIn.Margin = new System.Windows.Forms.Padding(0);
            this.btnMoneyIn.Name = "btnMoneyIn";
            this.btnMoneyIn.Size = new System.Drawing.Size(128, 64);
            this.btnMoneyIn.TabIndex = 6;
            this.btnMoneyIn.Tag = "";
            this.btnMoneyIn.Text = "Внесение";
            this.btnMoneyIn.UseVisualStyleBackColor = false;
            this.btnMoneyIn.Click += new System.EventHandler(this.btnMoneyIn_Click);
            // 
            // btnMoneyOut
            // 
            this.btnMoneyOut.BackColor = System.Drawing.Color.Gray;
            this.btnMoneyOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMoneyOut.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnMoneyOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoneyOut.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMoneyOut.ForeColor = System.Drawing.Color.White;
            this.btnMoneyOut.Location = new System.Drawing.Point(256, 0);
            this.btnMoneyOut.Margin = new System.Windows.Forms.Padding(0);
            this.btnMoneyOut.Name = "btnMoneyOut";
            this.btnMoneyOut.Size = new System.Drawing.Size(128, 64);
            this.btnMoneyOut.TabIndex = 7;
            this.btnMoneyOut.Tag = "";
            this.btnMoneyOut.Text = "Снятие";
            this.btnMoneyOut.UseVisualStyleBackColor = false;
            this.btnMoneyOut.Click += new System.EventHandler(this.btnMoneyOut_Click);
            // 
            // lblSum
            // 
            this.lblSum.AutoSize = true;
            this.lblSum.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSum.Location = new System.Drawing.Point(1, 5);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new System.Drawing.Size(70, 21);
            this.lblSum.TabIndex = 9;
            this.lblSum.Text = "Сумма";
            // 
            // flpButtons
            // 
            this.flpButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.flpButtons, 2);
            this.flpButtons.Controls.Add(this.btnLoadScale);
            this.flpButtons.Controls.Add(this.btnReportX);
            this.flpButtons.Controls.Add(this.btnReportZ);
            this.flpButtons.Controls.Add(this.btnTerminalReportZ);
            this.flpButtons.Controls.Add(this.btnTerminalReportX);
            this.flpButtons.Controls.Add(this.btnTerminalControlReport);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpButtons.Location = new System.Drawing.Point(0, 314);
            this.flpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(386, 66);
            this.flpButtons.TabIndex = 13;
            // 
            // btnLoadScale
            // 
            this.btnLoadScale.BackColor = System.Drawing.Color.Silver;
            this.btnLoadScale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLoadScale.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnLoadScale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoadScale.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnLoadScale.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadScale.Image")));
            this.btnLoadScale.Location = new System.Drawing.Point(0, 0);
            this.btnLoadScale.Margin = new System.Windows.Forms.Padding(0);
            this.btnLoadScale.Name = "btnLoadScale";
            this.btnLoadScale.Size = new System.Drawing.Size(128, 64);
            this.btnLoadScale.TabIndex = 6;
            this.btnLoadScale.Tag = "";
            this.btnLoadScale.Text = "Загрузка весов";
            this.btnLoadScale.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnLoadScale.UseVisualStyleBackColor = false;
            this.btnLoadScale.Click += new System.EventHandler(this.btnLoadScale_Click);
            // 
            // btnReportX
            // 
            this.btnReportX.BackColor = System.Drawing.Color.Silver;
            this.btnReportX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReportX.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnReportX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReportX.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnReportX.Image = ((System.Drawing.Image)(resources.GetObject("btnReportX.Image")));
            this.btnReportX.Location = new System.Drawing.Point(128, 0);
            this.btnReportX.Margin = new System.Windows.Forms.Padding(0);
            this.btnReportX.Name = "btnReportX";
            this.btnReportX.Size = new System.Drawing.Size(128, 64);
            this.btnReportX.TabIndex = 1;
            this.btnReportX.Tag = "";
            this.btnReportX.Text = "X отчёт";
            this.btnReportX.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnReportX.UseVisualStyleBackColor = false;
            this.btnReportX.Click += new System.EventHandler(this.btnReportX_Click);
            // 
            // btnReportZ
            // 
            this.btnReportZ.BackColor = System.Drawing.Color.Silver;
            this.btnReportZ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReportZ.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnReportZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReportZ.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnReportZ.Image = ((System.Drawing.Image)(resources.GetObject("btnReportZ.Image")));
            this.btnReportZ.Location = new System.Drawing.Point(256, 0);
            this.btnReportZ.Margin = new System.Windows.Forms.Padding(0);
            this.btnReportZ.Name = "btnReportZ";
            this.btnReportZ.Size = new System.Drawing.Size(128, 64);
            this.btnReportZ.TabIndex = 2;
            this.btnReportZ.Tag = "";
            this.btnReportZ.Text = "Z отчёт";
            this.btnReportZ.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnReportZ.UseVisualStyleBackColor = false;
            this.btnReportZ.Click += new System.EventHandler(this.btnReportZ_Click);
            // 
            // btnTerminalReportZ
            // 
            this.btnTerminalReportZ.BackColor = System.Drawing.Color.BurlyWood;
            this.btnTerminalReportZ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTerminalReportZ.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTerminalReportZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTerminalReportZ.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTerminalReportZ.Location = new System.Drawing.Point(0, 64);
            this.btnTerminalReportZ.Margin = new System.Windows.Forms.Padding(0);
            this.btnTerminalReportZ.Name = "btnTerminalReportZ";
            this.btnTerminalReportZ.Size = new System.Drawing.Size(128, 64);
            this.btnTerminalReportZ.TabIndex = 3;
            this.btnTerminalReportZ.Tag = "";
            this.btnTerminalReportZ.Text = "Сверка итогов";
            this.btnTerminalReportZ.UseVisualStyleBackColor = false;
            this.btnTerminalReportZ.Click += new System.EventHandler(this.btnTerminalReportZ_Click);
            // 
            // btnTerminalReportX
            // 
            this.btnTerminalReportX.BackColor = System.Drawing.Color.BurlyWood;
            this.btnTerminalReportX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTerminalReportX.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTerminalReportX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTerminalReportX.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTerminalReportX.Location = new System.Drawing.Point(128, 64);
            this.btnTerminalReportX.Margin = new System.Windows.Forms.Padding(0);
            this.btnTerminalReportX.Name = "btnTerminalReportX";
            this.btnTerminalReportX.Size = new System.Drawing.Size(128, 64);
            this.btnTerminalReportX.TabIndex = 4;
            this.btnTerminalReportX.Tag = "";
            this.btnTerminalReportX.Text = "Краткий отчёт";
            this.btnTerminalReportX.UseVisualStyleBackColor = false;
            this.btnTerminalReportX.Click += new System.EventHandler(this.btnTerminalReportX_Click);
            // 
            // btnTerminalControlReport
            // 
            this.btnTerminalControlReport.BackColor = System.Drawing.Color.BurlyWood;
            this.btnTerminalControlReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTerminalControlReport.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTerminalControlReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTerminalControlReport.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTerminalControlReport.Location = new System.Drawing.Point(256, 64);
            this.btnTerminalControlReport.Margin = new System.Windows.Forms.Padding(0);
            this.btnTerminalControlReport.Name = "btnTerminalControlReport";
            this.btnTerminalControlReport.Size = new System.Drawing.Size(128, 64);
            this.btnTerminalControlReport.TabIndex = 5;
            this.btnTerminalControlReport.Tag = "";
            this.btnTerminalControlReport.Text = "Полный отчет";
            this.btnTerminalControlReport.UseVisualStyleBackColor = false;
            this.btnTerminalControlReport.Click += new System.EventHandler(this.btnTerminalControlReport_Click);
            // 
            // teltaRexNumPad1
            // 
            this.teltaRexNumPad1.AdvButton = null;
            this.teltaRexNumPad1.AdvNumButtons = "0.25;0.75;0.33;1.25;0.4;1.5;0.5;1.75";
            this.teltaRexNumPad1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.teltaRexNumPad1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.teltaRexNumPad1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teltaRexNumPad1.IsBanknotes = false;
            this.teltaRexNumPad1.IsEnabledAdvButton = true;
            this.teltaRexNumPad1.IsFiveSubtract = false;
            this.teltaRexNumPad1.Location = new System.Drawing.Point(192, 56);
            this.teltaRexNumPad1.Margin = new System.Windows.Forms.Padding(0);
            this.teltaRexNumPad1.Name = "teltaRexNumPad1";
            this.teltaRexNumPad1.Size = new System.Drawing.Size(194, 258);
            this.teltaRexNumPad1.SizeButtons = 64;
            this.teltaRexNumPad1.TabIndex = 14;
            this.teltaRexNumPad1.TypeNumPad = LormeVan.UI.Components.TeltaRexNumPad.ETypeNumPad.Numeric;
            // 
            // FDeviceManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(390, 504);
            this.Controls.Add(this.tlpMain);
            this.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FDeviceManager";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Панель управления";
            this.Load += new System.EventHandler(this.FDeviceManager_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FDeviceManager_KeyDown);
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceManager)).EndInit();
            this.pMoneyInOut.ResumeLayout(false);
            this.pMoneyInOut.PerformLayout();
            this.flpButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.DataGridView dgvDeviceManager;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGroupName;
        private System.Windows.Forms.Panel pMoneyInOut;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private UI.Components.ButtonNotFocus btnReportX;
        private UI.Components.ButtonNotFocus btnReportZ;
        private UI.Components.ButtonNotFocus btnTerminalReportZ;
        private UI.Components.ButtonNotFocus btnTerminalReportX;
        private UI.Components.ButtonNotFocus btnTerminalControlReport;
        private UI.Components.ButtonNotFocus btnLoadScale;
        private System.Windows.Forms.TextBox tbSum;
        private UI.Components.ButtonNotFocus btnMoneyIn;
        private UI.Components.ButtonNotFocus btnMoneyOut;
        private System.Windows.Forms.Label lblSum;
        private UI.Components.TeltaRexNumPad teltaRexNumPad1;

    }
}
