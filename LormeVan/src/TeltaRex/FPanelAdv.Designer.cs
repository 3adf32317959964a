namespace LormeVan.TeltaRex
{
    partial class FPanelAdv
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblReports = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblOperations = new System.Windows.Forms.Label();
            this.flpOperations = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClearOperation = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnNote = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnOpenBottle = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnGoodsStopList = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnEmployee = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnGoodReceipt = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnDeleteRow = new LormeVan.UI.Components.ButtonNotFocus();
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblOthers = new System.Windows.Forms.Label();
            this.flpOthers = new System.Windows.Forms.FlowLayoutPanel();
            this.btnHelpMe = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnRefresh = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnChangeUser = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnExit = new LormeVan.UI.Components.ButtonNotFocus();
            this.flpCommon = new System.Windows.Forms.FlowLayoutPanel();
            this.btnDocuments = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnDeferReceipts = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnDeviceManager = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnBonusesInOut = new LormeVan.UI.Components.ButtonNotFocus();
            this.btnRefundClient = new LormeVan.UI.Components.ButtonNotFocus();
            this.flpReports = new System.Windows.Forms.FlowLayoutPanel();
            this.tlpMain.SuspendLayout();
            this.flpOperations.SuspendLayout();
            this.flpOthers.SuspendLayout();
            this.flpCommon.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = "Отмена";
            this.btnCancel.BackColor = System.Drawing.Color.Silver;
            this.tlpMain.SetColumnSpan(this.btnCancel, 4);
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Image = global::LormeVan.Properties.Resources.Remove48;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(0, 470);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(735, 56);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Закрыть";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Gainsboro;
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 194F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 194F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.lblReports, 3, 1);
            this.tlpMain.Controls.Add(this.label1, 1, 1);
            this.tlpMain.Controls.Add(this.lblOperations, 0, 1);
            this.tlpMain.Controls.Add(this.flpOperations, 0, 2);
            this.tlpMain.Controls.Add(this.btnCancel, 0, 3);
            this.tlpMain.Controls.Add(this.lblCaption, 0, 0);
            this.tlpMain.Controls.Add(this.lblOthers, 2, 1);
            this.tlpMain.Controls.Add(this.flpOthers, 2, 2);
            this.tlpMain.Controls.Add(this.flpCommon, 1, 2);
            this.tlpMain.Controls.Add(this.flpReports, 3, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(735, 526);
            this.tlpMain.TabIndex = 8;
            // 
            // lblReports
            // 
            this.lblReports.AutoSize = true;
            this.lblReports.BackColor = System.Drawing.Color.LimeGreen;
            this.lblReports.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReports.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblReports.ForeColor = System.Drawing.Color.White;
            this.lblReports.Location = new System.Drawing.Point(486, 56);
            this.lblReports.Margin = new System.Windows.Forms.Padding(0);
            this.lblReports.Name = "lblReports";
            this.lblReports.Size = new System.Drawing.Size(249, 28);
            this.lblReports.TabIndex = 16;
            this.lblReports.Text = "Отчёты";
            this.lblReports.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.DarkOrange;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(194, 56);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(194, 28);
            this.label1.TabIndex = 13;
            this.label1.Text = "Общие";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOperations
            // 
            this.lblOperations.AutoSize = true;
            this.lblOperations.BackColor = System.Drawing.Color.DarkOrange;
            this.lblOperations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOperations.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOperations.ForeColor = System.Drawing.Color.White;
            this.lblOperations.Location = new System.Drawing.Point(0, 56);
            this.lblOperations.Margin = new System.Windows.Forms.Padding(0);
            this.lblOperations.Name = "lblOperations";
            this.lblOperations.Size = new System.Drawing.Size(194, 28);
            this.lblOperations.TabIndex = 12;
            this.lblOperations.Text = "Операция";
            this.lblOperations.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // flpOperations
            // 
            this.flpOperations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpOperations.Controls.Add(this.btnClearOperation);
            this.flpOperations.Controls.Add(this.btnNote);
            this.flpOperations.Controls.Add(this.btnOpenBottle);
            this.flpOperations.Controls.Add(this.btnGoodsStopList);
            this.flpOperations.Controls.Add(this.btnEmployee);
            this.flpOperations.Controls.Add(this.btnGoodReceipt);
            this.flpOperations.Controls.Add(this.btnDeleteRow);
            this.flpOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpOperations.Location = new System.Drawing.Point(0, 84);
            this.flpOperations.Margin = new System.Windows.Forms.Padding(0);
            this.flpOperations.Name = "flpOperations";
            this.flpOperations.Size = new System.Drawing.Size(194, 386);
            this.flpOperations.TabIndex = 1;
            // 
            // btnClearOperation
            // 
            this.btnClearOperation.BackColor = System.Drawing.Color.LightGray;
            this.btnClearOperation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearOperation.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnClearOperation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearOperation.Image = global::LormeVan.UI.Properties.Resources.ClearTable48;
            this.btnClearOperation.Location = new System.Drawing.Point(0, 0);
            this.btnClearOperation.Margin = new System.Windows.Forms.Padding(0);
            this.btnClearOperation.Name = "btnClearOperation";
            this.btnClearOperation.Size = new System.Drawing.Size(96, 96);
            this.btnClearOperation.TabIndex = 0;
            this.btnClearOperation.Tag = "6";
            this.btnClearOperation.Text = "Очистка операции";
            this.btnClearOperation.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClearOperation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClearOperation.UseVisualStyleBackColor = false;
            this.btnClearOperation.Visible = false;
            this.btnClearOperation.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnNote
            // 
            this.btnNote.BackColor = System.Drawing.Color.LightGray;
            this.btnNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNote.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNote.Image = global::LormeVan.Properties.Resources.Note48;
            this.btnNote.Location = new System.Drawing.Point(96, 0);
            this.btnNote.Margin = new System.Windows.Forms.Padding(0);
            this.btnNote.Name = "btnNote";
            this.btnNote.Size = new System.Drawing.Size(96, 96);
            this.btnNote.TabIndex = 1;
            this.btnNote.Tag = "10";
            this.btnNote.Text = "Примечание";
            this.btnNote.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNote.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNote.UseVisualStyleBackColor = false;
            this.btnNote.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnOpenBottle
            // 
            this.btnOpenBottle.BackColor = System.Drawing.Color.LightGray;
            this.btnOpenBottle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenBottle.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnOpenBottle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenBottle.Image = global::LormeVan.Properties.Resources.EGAIS;
            this.btnOpenBottle.Location = new System.Drawing.Point(0, 96);
            this.btnOpenBottle.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenBottle.Name = "btnOpenBottle";
            this.btnOpenBottle.Size = new System.Drawing.Size(96, 96);
            this.btnOpenBottle.TabIndex = 2;
            this.btnOpenBottle.Tag = "7";
            this.btnOpenBottle.Text = "Вскрытие тары";
            this.btnOpenBottle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOpenBottle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenBottle.UseVisualStyleBackColor = false;
            this.btnOpenBottle.Visible = false;
            this.btnOpenBottle.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnGoodsStopList
            // 
            this.btnGoodsStopList.BackColor = System.Drawing.Color.LightGray;
            this.btnGoodsStopList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGoodsStopList.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnGoodsStopList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGoodsStopList.Image = global::LormeVan.Properties.Resources.GoodsStopList48;
            this.btnGoodsStopList.Location = new System.Drawing.Point(96, 96);
            this.btnGoodsStopList.Margin = new System.Windows.Forms.Padding(0);
            this.btnGoodsStopList.Name = "btnGoodsStopList";
            this.btnGoodsStopList.Size = new System.Drawing.Size(96, 96);
            this.btnGoodsStopList.TabIndex = 3;
            this.btnGoodsStopList.Tag = "8";
            this.btnGoodsStopList.Text = "Стоп лист";
            this.btnGoodsStopList.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGoodsStopList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnGoodsStopList.UseVisualStyleBackColor = false;
            this.btnGoodsStopList.Visible = false;
            this.btnGoodsStopList.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnEmployee
            // 
            this.btnEmployee.BackColor = System.Drawing.Color.LightGray;
            this.btnEmployee.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEmployee.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnEmployee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEmployee.Image = global::LormeVan.Properties.Resources.Users;
            this.btnEmployee.Location = new System.Drawing.Point(0, 192);
            this.btnEmployee.Margin = new System.Windows.Forms.Padding(0);
            this.btnEmployee.Name = "btnEmployee";
            this.btnEmployee.Size = new System.Drawing.Size(96, 96);
            this.btnEmployee.TabIndex = 4;
            this.btnEmployee.Tag = "1";
            this.btnEmployee.Text = "Консультант";
            this.btnEmployee.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEmployee.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEmployee.UseVisualStyleBackColor = false;
            this.btnEmployee.Visible = false;
            this.btnEmployee.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnGoodReceipt
            // 
            this.btnGoodReceipt.BackColor = System.Drawing.Color.LightGray;
            this.btnGoodReceipt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGoodReceipt.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnGoodReceipt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGoodReceipt.Image = global::LormeVan.Properties.Resources.GoodReceipt48;
            this.btnGoodReceipt.Location = new System.Drawing.Point(96, 192);
            this.btnGoodReceipt.Margin = new System.Windows.Forms.Padding(0);
            this.btnGoodReceipt.Name = "btnGoodReceipt";
            this.btnGoodReceipt.Size = new System.Drawing.Size(96, 96);
            this.btnGoodReceipt.TabIndex = 5;
            this.btnGoodReceipt.Tag = "11";
            this.btnGoodReceipt.Text = "Товарный чек";
            this.btnGoodReceipt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGoodReceipt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnGoodReceipt.UseVisualStyleBackColor = false;
            this.btnGoodReceipt.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnDeleteRow
            // 
            this.btnDeleteRow.BackColor = System.Drawing.Color.LightGray;
            this.btnDeleteRow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteRow.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDeleteRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteRow.Image = global::LormeVan.Properties.Resources.DeleteRow48;
            this.btnDeleteRow.Location = new System.Drawing.Point(0, 288);
            this.btnDeleteRow.Margin = new System.Windows.Forms.Padding(0);
            this.btnDeleteRow.Name = "btnDeleteRow";
            this.btnDeleteRow.Size = new System.Drawing.Size(96, 96);
            this.btnDeleteRow.TabIndex = 6;
            this.btnDeleteRow.Tag = "12";
            this.btnDeleteRow.Text = "Удалить строку";
            this.btnDeleteRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDeleteRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDeleteRow.UseVisualStyleBackColor = false;
            this.btnDeleteRow.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tlpMain.SetColumnSpan(this.lblCaption, 4);
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(0, 0);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(735, 56);
            this.lblCaption.TabIndex = 8;
            this.lblCaption.Text = "ДОП";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOthers
            // 
            this.lblOthers.AutoSize = true;
            this.lblOthers.BackColor = System.Drawing.Color.DarkOrange;
            this.lblOthers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOthers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOthers.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOthers.ForeColor = System.Drawing.Color.White;
            this.lblOthers.Location = new System.Drawing.Point(388, 56);
            this.lblOthers.Margin = new System.Windows.Forms.Padding(0);
            this.lblOthers.Name = "lblOthers";
            this.lblOthers.Size = new System.Drawing.Size(98, 28);
            this.lblOthers.TabIndex = 9;
            this.lblOthers.Text = "Другие";
            this.lblOthers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // flpOthers
            // 
            this.flpOthers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpOthers.Controls.Add(this.btnHelpMe);
            this.flpOthers.Controls.Add(this.btnRefresh);
            this.flpOthers.Controls.Add(this.btnChangeUser);
            this.flpOthers.Controls.Add(this.btnExit);
            this.flpOthers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpOthers.Location = new System.Drawing.Point(388, 84);
            this.flpOthers.Margin = new System.Windows.Forms.Padding(0);
            this.flpOthers.Name = "flpOthers";
            this.flpOthers.Size = new System.Drawing.Size(98, 386);
            this.flpOthers.TabIndex = 11;
            // 
            // btnHelpMe
            // 
            this.btnHelpMe.BackColor = System.Drawing.Color.LightGray;
            this.btnHelpMe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpMe.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnHelpMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpMe.Image = global::LormeVan.Properties.Resources.HelpMe48;
            this.btnHelpMe.Location = new System.Drawing.Point(0, 0);
            this.btnHelpMe.Margin = new System.Windows.Forms.Padding(0);
            this.btnHelpMe.Name = "btnHelpMe";
            this.btnHelpMe.Size = new System.Drawing.Size(96, 96);
            this.btnHelpMe.TabIndex = 10;
            this.btnHelpMe.Text = "Удалённая помощь";
            this.btnHelpMe.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnHelpMe.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnHelpMe.UseVisualStyleBackColor = false;
            this.btnHelpMe.Visible = false;
            this.btnHelpMe.Click += new System.EventHandler(this.btnHelpMe_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.LightGray;
            this.btnRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefresh.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Image = global::LormeVan.Properties.Resources.Refresh32;
            this.btnRefresh.Location = new System.Drawing.Point(0, 96);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(96, 96);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Tag = "3";
            this.btnRefresh.Text = "Обновление данных";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnChangeUser
            // 
            this.btnChangeUser.BackColor = System.Drawing.Color.LightGray;
            this.btnChangeUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChangeUser.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnChangeUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChangeUser.Image = global::LormeVan.Properties.Resources.Login48;
            this.btnChangeUser.Location = new System.Drawing.Point(0, 192);
            this.btnChangeUser.Margin = new System.Windows.Forms.Padding(0);
            this.btnChangeUser.Name = "btnChangeUser";
            this.btnChangeUser.Size = new System.Drawing.Size(96, 96);
            this.btnChangeUser.TabIndex = 12;
            this.btnChangeUser.Tag = "13";
            this.btnChangeUser.Text = "Смена пользователя";
            this.btnChangeUser.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnChangeUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnChangeUser.UseVisualStyleBackColor = false;
            this.btnChangeUser.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.LightGray;
            this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExit.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Image = global::LormeVan.Properties.Resources.Exit48;
            this.btnExit.Location = new System.Drawing.Point(0, 288);
            this.btnExit.Margin = new System.Windows.Forms.Padding(0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(96, 96);
            this.btnExit.TabIndex = 11;
            this.btnExit.Tag = "0";
            this.btnExit.Text = "Выход из программы";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // flpCommon
            // 
            this.flpCommon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpCommon.Controls.Add(this.btnDocuments);
            this.flpCommon.Controls.Add(this.btnDeferReceipts);
            this.flpCommon.Controls.Add(this.btnDeviceManager);
            this.flpCommon.Controls.Add(this.btnBonusesInOut);
            this.flpCommon.Controls.Add(this.btnRefundClient);
            this.flpCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpCommon.Location = new System.Drawing.Point(194, 84);
            this.flpCommon.Margin = new System.Windows.Forms.Padding(0);
            this.flpCommon.Name = "flpCommon";
            this.flpCommon.Size = new System.Drawing.Size(194, 386);
            this.flpCommon.TabIndex = 14;
            // 
            // btnDocuments
            // 
            this.btnDocuments.BackColor = System.Drawing.Color.LightGray;
            this.btnDocuments.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDocuments.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDocuments.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDocuments.Image = global::LormeVan.Properties.Resources.Documents;
            this.btnDocuments.Location = new System.Drawing.Point(0, 0);
            this.btnDocuments.Margin = new System.Windows.Forms.Padding(0);
            this.btnDocuments.Name = "btnDocuments";
            this.btnDocuments.Size = new System.Drawing.Size(96, 96);
            this.btnDocuments.TabIndex = 17;
            this.btnDocuments.Tag = "5";
            this.btnDocuments.Text = "Менеджер документов";
            this.btnDocuments.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDocuments.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDocuments.UseVisualStyleBackColor = false;
            this.btnDocuments.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnDeferReceipts
            // 
            this.btnDeferReceipts.BackColor = System.Drawing.Color.LightGray;
            this.btnDeferReceipts.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeferReceipts.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDeferReceipts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeferReceipts.Image = global::LormeVan.Properties.Resources.DeferReceipts48;
            this.btnDeferReceipts.Location = new System.Drawing.Point(96, 0);
            this.btnDeferReceipts.Margin = new System.Windows.Forms.Padding(0);
            this.btnDeferReceipts.Name = "btnDeferReceipts";
            this.btnDeferReceipts.Size = new System.Drawing.Size(96, 96);
            this.btnDeferReceipts.TabIndex = 14;
            this.btnDeferReceipts.Tag = "4";
            this.btnDeferReceipts.Text = "Отложенные чеки";
            this.btnDeferReceipts.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDeferReceipts.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDeferReceipts.UseVisualStyleBackColor = false;
            this.btnDeferReceipts.Visible = false;
            this.btnDeferReceipts.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnDeviceManager
            // 
            this.btnDeviceManager.BackColor = System.Drawing.Color.LightGray;
            this.btnDeviceManager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeviceManager.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDeviceManager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeviceManager.Image = global::LormeVan.Properties.Resources.POSTerminal32;
            this.btnDeviceManager.Location = new System.Drawing.Point(0, 96);
            this.btnDeviceManager.Margin = new System.Windows.Forms.Padding(0);
            this.btnDeviceManager.Name = "btnDeviceManager";
            this.btnDeviceManager.Size = new System.Drawing.Size(96, 96);
            this.btnDeviceManager.TabIndex = 15;
            this.btnDeviceManager.Tag = "2";
            this.btnDeviceManager.Text = "Панель управления";
            this.btnDeviceManager.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDeviceManager.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDeviceManager.UseVisualStyleBackColor = false;
            this.btnDeviceManager.Visible = false;
            this.btnDeviceManager.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnBonusesInOut
            // 
            this.btnBonusesInOut.BackColor = System.Drawing.Color.LightGray;
            this.btnBonusesInOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBonusesInOut.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnBonusesInOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBonusesInOut.Image = global::LormeVan.Properties.Resources.Bonuses48;
            this.btnBonusesInOut.Location = new System.Drawing.Point(96, 96);
            this.btnBonusesInOut.Margin = new System.Windows.Forms.Padding(0);
            this.btnBonusesInOut.Name = "btnBonusesInOut";
            this.btnBonusesInOut.Size = new System.Drawing.Size(96, 96);
            this.btnBonusesInOut.TabIndex = 16;
            this.btnBonusesInOut.Tag = "9";
            this.btnBonusesInOut.Text = "Бонусы";
            this.btnBonusesInOut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBonusesInOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBonusesInOut.UseVisualStyleBackColor = false;
            this.btnBonusesInOut.Visible = false;
            this.btnBonusesInOut.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnRefundClient
            // 
            this.btnRefundClient.BackColor = System.Drawing.Color.LightGray;
            this.btnRefundClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefundClient.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnRefundClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefundClient.Image = global::LormeVan.Properties.Resources.RefundClient48;
            this.btnRefundClient.Location = new System.Drawing.Point(0, 192);
            this.btnRefundClient.Margin = new System.Windows.Forms.Padding(0);
            this.btnRefundClient.Name = "btnRefundClient";
            this.btnRefundClient.Size = new System.Drawing.Size(96, 96);
            this.btnRefundClient.TabIndex = 18;
            this.btnRefundClient.Tag = "14";
            this.btnRefundClient.Text = "Возврат";
            this.btnRefundClient.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRefundClient.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRefundClient.UseVisualStyleBackColor = false;
            this.btnRefundClient.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // flpReports
            // 
            this.flpReports.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpReports.Location = new System.Drawing.Point(486, 84);
            this.flpReports.Margin = new System.Windows.Forms.Padding(0);
            this.flpReports.Name = "flpReports";
            this.flpReports.Size = new System.Drawing.Size(249, 386);
            this.flpReports.TabIndex = 15;
            // 
            // FPanelAdv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(735, 526);
            this.Controls.Add(this.tlpMain);
            this.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FPanelAdv";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Выбор стола";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.flpOperations.ResumeLayout(false);
            this.flpOthers.ResumeLayout(false);
            this.flpCommon.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.FlowLayoutPanel flpOperations;
        private System.Windows.Forms.Label lblOthers;
        private System.Windows.Forms.FlowLayoutPanel flpOthers;
        private System.Windows.Forms.Label lblOperations;
        private UI.Components.ButtonNotFocus btnNote;
        private UI.Components.ButtonNotFocus btnOpenBottle;
        private UI.Components.ButtonNotFocus btnGoodsStopList;
        private UI.Components.ButtonNotFocus btnDeferReceipts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flpCommon;
        private UI.Components.ButtonNotFocus btnDeviceManager;
        private UI.Components.ButtonNotFocus btnEmployee;
        private UI.Components.ButtonNotFocus btnBonusesInOut;
        private UI.Components.ButtonNotFocus btnDocuments;
        private UI.Components.ButtonNotFocus btnClearOperation;
        private UI.Components.ButtonNotFocus btnRefresh;
        private UI.Components.ButtonNotFocus btnHelpMe;
        private UI.Components.ButtonNotFocus btnExit;
        private UI.Components.ButtonNotFocus btnGoodReceipt;
        private UI.Components.ButtonNotFocus btnDeleteRow;
        private UI.Components.ButtonNotFocus btnChangeUser;
        private UI.Components.ButtonNotFocus btnRefundClient;
        private System.Windows.Forms.Label lblReports;
        private System.Windows.Forms.FlowLayoutPanel flpReports;
    }
}
