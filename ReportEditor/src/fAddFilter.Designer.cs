namespace ReportEditor
{
    partial class fAddFilter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fAddFilter));
            tlpFilter = new System.Windows.Forms.TableLayoutPanel();
            panel2 = new System.Windows.Forms.Panel();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            btnAddFilter = new System.Windows.Forms.Button();
            btnEditFilter = new System.Windows.Forms.Button();
            btnDeleteFilter = new System.Windows.Forms.Button();
            dgvFilter = new System.Windows.Forms.DataGridView();
            filName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            filValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            lblFilterComboQuery = new System.Windows.Forms.Label();
            tbComboQuery = new System.Windows.Forms.TextBox();
            tbCaptionFilter = new System.Windows.Forms.TextBox();
            lblFilterDescription = new System.Windows.Forms.Label();
            lblFilterType = new System.Windows.Forms.Label();
            lblFilterName = new System.Windows.Forms.Label();
            lblFilterWhere = new System.Windows.Forms.Label();
            lblFilterSelect = new System.Windows.Forms.Label();
            lblFilterGroup = new System.Windows.Forms.Label();
            cbFilterType = new System.Windows.Forms.ComboBox();
            tbNameFilter = new System.Windows.Forms.TextBox();
            tbWhere = new System.Windows.Forms.TextBox();
            tbSelect = new System.Windows.Forms.TextBox();
            tbGroupBy = new System.Windows.Forms.TextBox();
            chbIsRequired = new System.Windows.Forms.CheckBox();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tlpFilter.SuspendLayout();
            panel2.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFilter).BeginInit();
            SuspendLayout();
            // 
            // tlpFilter
            // 
            tlpFilter.AutoScroll = true;
            tlpFilter.ColumnCount = 3;
            tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
            tlpFilter.Controls.Add(panel2, 1, 10);
            tlpFilter.Controls.Add(flowLayoutPanel1, 1, 8);
            tlpFilter.Controls.Add(dgvFilter, 1, 9);
            tlpFilter.Controls.Add(lblFilterComboQuery, 1, 7);
            tlpFilter.Controls.Add(tbComboQuery, 2, 7);
            tlpFilter.Controls.Add(tbCaptionFilter, 2, 3);
            tlpFilter.Controls.Add(lblFilterDescription, 1, 3);
            tlpFilter.Controls.Add(lblFilterType, 1, 1);
            tlpFilter.Controls.Add(lblFilterName, 1, 2);
            tlpFilter.Controls.Add(lblFilterWhere, 1, 4);
            tlpFilter.Controls.Add(lblFilterSelect, 1, 5);
            tlpFilter.Controls.Add(lblFilterGroup, 1, 6);
            tlpFilter.Controls.Add(cbFilterType, 2, 1);
            tlpFilter.Controls.Add(tbNameFilter, 2, 2);
            tlpFilter.Controls.Add(tbWhere, 2, 4);
            tlpFilter.Controls.Add(tbSelect, 2, 5);
            tlpFilter.Controls.Add(tbGroupBy, 2, 6);
            tlpFilter.Controls.Add(chbIsRequired, 0, 0);
            tlpFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpFilter.Location = new System.Drawing.Point(0, 0);
            tlpFilter.Margin = new System.Windows.Forms.Padding(0);
            tlpFilter.Name = "tlpFilter";
            tlpFilter.RowCount = 11;
            tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tlpFilter.Size = new System.Drawing.Size(770, 690);
            tlpFilter.TabIndex = 18;
            // 
            // panel2
            // 
            tlpFilter.SetColumnSpan(panel2, 2);
            panel2.Controls.Add(btnOK);
            panel2.Controls.Add(btnCancel);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(26, 643);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(741, 44);
            panel2.TabIndex = 29;
            // 
            // btnOK
            // 
            btnOK.BackColor = System.Drawing.Color.LimeGreen;
            btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnOK.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            btnOK.ForeColor = System.Drawing.Color.White;
            btnOK.Location = new System.Drawing.Point(549, 0);
            btnOK.Margin = new System.Windows.Forms.Padding(0);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(192, 44);
            btnOK.TabIndex = 1;
            btnOK.Text = "Сохранить";
            btnOK.UseVisualStyleBackColor = false;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.Color.DarkGray;
            btnCancel.Dock = System.Windows.Forms.DockStyle.Left;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(0, 0);
            btnCancel.Margin = new System.Windows.Forms.Padding(0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(189, 44);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // flowLayoutPanel1
            // 
            tlpFilter.SetColumnSpan(flowLayoutPanel1, 2);
            flowLayoutPanel1.Controls.Add(btnAddFilter);
            flowLayoutPanel1.Controls.Add(btnEditFilter);
            flowLayoutPanel1.Controls.Add(btnDeleteFilter);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel1.Location = new System.Drawing.Point(26, 423);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(741, 34);
            flowLayoutPanel1.TabIndex = 28;
            // 
            // btnAddFilter
            // 
            btnAddFilter.BackColor = System.Drawing.Color.LimeGreen;
            btnAddFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAddFilter.Dock = System.Windows.Forms.DockStyle.Top;
            btnAddFilter.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            btnAddFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAddFilter.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnAddFilter.ForeColor = System.Drawing.Color.White;
            btnAddFilter.Image = (System.Drawing.Image)resources.GetObject("btnAddFilter.Image");
            btnAddFilter.Location = new System.Drawing.Point(0, 0);
            btnAddFilter.Margin = new System.Windows.Forms.Padding(0);
            btnAddFilter.Name = "btnAddFilter";
            btnAddFilter.Size = new System.Drawing.Size(162, 34);
            btnAddFilter.TabIndex = 59;
            btnAddFilter.Text = "Добавить";
            btnAddFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnAddFilter.UseVisualStyleBackColor = false;
            btnAddFilter.Click += btnAddFilter_Click;
            // 
            // btnEditFilter
            // 
            btnEditFilter.BackColor = System.Drawing.Color.DarkGray;
            btnEditFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            btnEditFilter.Dock = System.Windows.Forms.DockStyle.Top;
            btnEditFilter.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            btnEditFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnEditFilter.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnEditFilter.ForeColor = System.Drawing.Color.White;
            btnEditFilter.Image = (System.Drawing.Image)resources.GetObject("btnEditFilter.Image");
            btnEditFilter.Location = new System.Drawing.Point(162, 0);
            btnEditFilter.Margin = new System.Windows.Forms.Padding(0);
            btnEditFilter.Name = "btnEditFilter";
            btnEditFilter.Size = new System.Drawing.Size(165, 34);
            btnEditFilter.TabIndex = 60;
            btnEditFilter.Text = "Редактировать";
            btnEditFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnEditFilter.UseVisualStyleBackColor = false;
            btnEditFilter.Click += btnEditFilter_Click;
            // 
            // btnDeleteFilter
            // 
            btnDeleteFilter.BackColor = System.Drawing.Color.DarkGray;
            btnDeleteFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            btnDeleteFilter.Dock = System.Windows.Forms.DockStyle.Top;
            btnDeleteFilter.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            btnDeleteFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDeleteFilter.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnDeleteFilter.ForeColor = System.Drawing.Color.White;
            btnDeleteFilter.Image = (System.Drawing.Image)resources.GetObject("btnDeleteFilter.Image");
            btnDeleteFilter.Location = new System.Drawing.Point(327, 0);
            btnDeleteFilter.Margin = new System.Windows.Forms.Padding(0);
            btnDeleteFilter.Name = "btnDeleteFilter";
            btnDeleteFilter.Size = new System.Drawing.Size(166, 34);
            btnDeleteFilter.TabIndex = 61;
            btnDeleteFilter.Text = "Удалить";
            btnDeleteFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnDeleteFilter.UseVisualStyleBackColor = false;
            // 
            // dgvFilter
            // 
            dgvFilter.AllowUserToAddRows = false;
            dgvFilter.AllowUserToDeleteRows = false;
            dgvFilter.AllowUserToResizeRows = false;
            dgvFilter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFilter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { filName, filValue });
            tlpFilter.SetColumnSpan(dgvFilter, 2);
            dgvFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvFilter.Location = new System.Drawing.Point(26, 463);
            dgvFilter.Name = "dgvFilter";
            dgvFilter.ReadOnly = true;
            dgvFilter.RowHeadersVisible = false;
            dgvFilter.RowHeadersWidth = 51;
            dgvFilter.RowTemplate.Height = 24;
            dgvFilter.Size = new System.Drawing.Size(741, 174);
            dgvFilter.TabIndex = 23;
            // 
            // filName
            // 
            filName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            filName.DataPropertyName = "Name";
            filName.HeaderText = "Имя";
            filName.MinimumWidth = 6;
            filName.Name = "filName";
            filName.ReadOnly = true;
            filName.Width = 62;
            // 
            // filValue
            // 
            filValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            filValue.DataPropertyName = "Value";
            filValue.HeaderText = "Значение";
            filValue.MinimumWidth = 6;
            filValue.Name = "filValue";
            filValue.ReadOnly = true;
            // 
            // lblFilterComboQuery
            // 
            lblFilterComboQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFilterComboQuery.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblFilterComboQuery.Location = new System.Drawing.Point(26, 338);
            lblFilterComboQuery.Name = "lblFilterComboQuery";
            lblFilterComboQuery.Size = new System.Drawing.Size(367, 82);
            lblFilterComboQuery.TabIndex = 12;
            lblFilterComboQuery.Text = "Запрос для выпадающего списка";
            // 
            // tbComboQuery
            // 
            tbComboQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            tbComboQuery.Location = new System.Drawing.Point(399, 340);
            tbComboQuery.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            tbComboQuery.Multiline = true;
            tbComboQuery.Name = "tbComboQuery";
            tbComboQuery.Size = new System.Drawing.Size(368, 78);
            tbComboQuery.TabIndex = 13;
            // 
            // tbCaptionFilter
            // 
            tbCaptionFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            tbCaptionFilter.Location = new System.Drawing.Point(399, 95);
            tbCaptionFilter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            tbCaptionFilter.Name = "tbCaptionFilter";
            tbCaptionFilter.Size = new System.Drawing.Size(368, 22);
            tbCaptionFilter.TabIndex = 11;
            // 
            // lblFilterDescription
            // 
            lblFilterDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFilterDescription.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblFilterDescription.Location = new System.Drawing.Point(26, 93);
            lblFilterDescription.Name = "lblFilterDescription";
            lblFilterDescription.Size = new System.Drawing.Size(367, 31);
            lblFilterDescription.TabIndex = 10;
            lblFilterDescription.Text = "Описание (Видит пользователь в окне фильтров)";
            lblFilterDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFilterType
            // 
            lblFilterType.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFilterType.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblFilterType.Location = new System.Drawing.Point(26, 31);
            lblFilterType.Name = "lblFilterType";
            lblFilterType.Size = new System.Drawing.Size(367, 31);
            lblFilterType.TabIndex = 0;
            lblFilterType.Text = "Тип фильтра";
            lblFilterType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFilterName
            // 
            lblFilterName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFilterName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblFilterName.Location = new System.Drawing.Point(26, 62);
            lblFilterName.Name = "lblFilterName";
            lblFilterName.Size = new System.Drawing.Size(367, 31);
            lblFilterName.TabIndex = 1;
            lblFilterName.Text = "Имя (Подставляется со знаком @ в SQL Запрос)";
            lblFilterName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFilterWhere
            // 
            lblFilterWhere.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFilterWhere.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblFilterWhere.Location = new System.Drawing.Point(26, 124);
            lblFilterWhere.Name = "lblFilterWhere";
            lblFilterWhere.Size = new System.Drawing.Size(367, 100);
            lblFilterWhere.TabIndex = 2;
            lblFilterWhere.Text = "Значение, подставляемое в часть WHERE запроса (При конечном формировании запроса)";
            // 
            // lblFilterSelect
            // 
            lblFilterSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFilterSelect.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblFilterSelect.Location = new System.Drawing.Point(26, 224);
            lblFilterSelect.Name = "lblFilterSelect";
            lblFilterSelect.Size = new System.Drawing.Size(367, 57);
            lblFilterSelect.TabIndex = 3;
            lblFilterSelect.Text = "Значение, подставляемое в часть SELECT запроса";
            // 
            // lblFilterGroup
            // 
            lblFilterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFilterGroup.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblFilterGroup.Location = new System.Drawing.Point(26, 281);
            lblFilterGroup.Name = "lblFilterGroup";
            lblFilterGroup.Size = new System.Drawing.Size(367, 57);
            lblFilterGroup.TabIndex = 4;
            lblFilterGroup.Text = "Значение, подставляемое в часть GROUP BY запроса";
            // 
            // cbFilterType
            // 
            cbFilterType.Dock = System.Windows.Forms.DockStyle.Fill;
            cbFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbFilterType.FormattingEnabled = true;
            cbFilterType.Location = new System.Drawing.Point(399, 33);
            cbFilterType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            cbFilterType.Name = "cbFilterType";
            cbFilterType.Size = new System.Drawing.Size(368, 24);
            cbFilterType.TabIndex = 5;
            cbFilterType.SelectedIndexChanged += cbFilterType_SelectedIndexChanged;
            // 
            // tbNameFilter
            // 
            tbNameFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            tbNameFilter.Location = new System.Drawing.Point(399, 64);
            tbNameFilter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            tbNameFilter.Name = "tbNameFilter";
            tbNameFilter.Size = new System.Drawing.Size(368, 22);
            tbNameFilter.TabIndex = 6;
            // 
            // tbWhere
            // 
            tbWhere.Dock = System.Windows.Forms.DockStyle.Fill;
            tbWhere.Location = new System.Drawing.Point(399, 126);
            tbWhere.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            tbWhere.Multiline = true;
            tbWhere.Name = "tbWhere";
            tbWhere.Size = new System.Drawing.Size(368, 96);
            tbWhere.TabIndex = 7;
            // 
            // tbSelect
            // 
            tbSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            tbSelect.Location = new System.Drawing.Point(399, 226);
            tbSelect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            tbSelect.Name = "tbSelect";
            tbSelect.Size = new System.Drawing.Size(368, 22);
            tbSelect.TabIndex = 8;
            // 
            // tbGroupBy
            // 
            tbGroupBy.Dock = System.Windows.Forms.DockStyle.Fill;
            tbGroupBy.Location = new System.Drawing.Point(399, 283);
            tbGroupBy.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            tbGroupBy.Name = "tbGroupBy";
            tbGroupBy.Size = new System.Drawing.Size(368, 22);
            tbGroupBy.TabIndex = 9;
            // 
            // chbIsRequired
            // 
            tlpFilter.SetColumnSpan(chbIsRequired, 3);
            chbIsRequired.Dock = System.Windows.Forms.DockStyle.Fill;
            chbIsRequired.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            chbIsRequired.Location = new System.Drawing.Point(3, 2);
            chbIsRequired.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            chbIsRequired.Name = "chbIsRequired";
            chbIsRequired.Size = new System.Drawing.Size(764, 27);
            chbIsRequired.TabIndex = 21;
            chbIsRequired.Text = "Обязательный параметр";
            chbIsRequired.UseVisualStyleBackColor = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewTextBoxColumn1.DataPropertyName = "Name";
            dataGridViewTextBoxColumn1.HeaderText = "Имя";
            dataGridViewTextBoxColumn1.MinimumWidth = 6;
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn2.DataPropertyName = "Value";
            dataGridViewTextBoxColumn2.HeaderText = "Значение";
            dataGridViewTextBoxColumn2.MinimumWidth = 6;
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // fAddFilter
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(770, 690);
            Controls.Add(tlpFilter);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimumSize = new System.Drawing.Size(788, 737);
            Name = "fAddFilter";
            Text = "Добавить фильтр";
            Load += fAddFilter_Load;
            tlpFilter.ResumeLayout(false);
            tlpFilter.PerformLayout();
            panel2.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvFilter).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpFilter;
        private System.Windows.Forms.Label lblFilterComboQuery;
        private System.Windows.Forms.TextBox tbComboQuery;
        private System.Windows.Forms.TextBox tbCaptionFilter;
        private System.Windows.Forms.Label lblFilterDescription;
        private System.Windows.Forms.Label lblFilterType;
        private System.Windows.Forms.Label lblFilterName;
        private System.Windows.Forms.Label lblFilterWhere;
        private System.Windows.Forms.Label lblFilterSelect;
        private System.Windows.Forms.Label lblFilterGroup;
        private System.Windows.Forms.ComboBox cbFilterType;
        private System.Windows.Forms.TextBox tbNameFilter;
        private System.Windows.Forms.TextBox tbWhere;
        private System.Windows.Forms.TextBox tbSelect;
        private System.Windows.Forms.TextBox tbGroupBy;
        private System.Windows.Forms.CheckBox chbIsRequired;
        private System.Windows.Forms.DataGridView dgvFilter;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnAddFilter;
        private System.Windows.Forms.Button btnEditFilter;
        private System.Windows.Forms.Button btnDeleteFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn filName;
        private System.Windows.Forms.DataGridViewTextBoxColumn filValue;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}
