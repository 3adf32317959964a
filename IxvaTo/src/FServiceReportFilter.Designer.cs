namespace IxvaTo
{
    partial class FServiceReportFilter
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FServiceReportFilter));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.kcbSource = new Krypton.Toolkit.KryptonComboBox();
            this.lblMachineName = new System.Windows.Forms.Label();
            this.pBottom = new System.Windows.Forms.Panel();
            this.btnApply = new System.Windows.Forms.Button();
            this.kcbMachineName = new Krypton.Toolkit.KryptonComboBox();
            this.ktbMessage = new Krypton.Toolkit.KryptonTextBox();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.dtpDateStart = new System.Windows.Forms.DateTimePicker();
            this.kdgvReport = new System.Windows.Forms.DataGridView();
            this.colCreatedDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMessageSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMachineName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtpDateEnd = new System.Windows.Forms.DateTimePicker();
            this.lblStatus = new System.Windows.Forms.Label();
            this.kcbStatus = new Krypton.Toolkit.KryptonDropButton();
            this.kcmStatus = new Krypton.Toolkit.KryptonContextMenu();
            this.kcmMenuStatus = new Krypton.Toolkit.KryptonContextMenuItems();
            this.ktbUserName = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSelectUser = new Krypton.Toolkit.ButtonSpecAny();
            this.bsaUserClear = new Krypton.Toolkit.ButtonSpecAny();
            this.lblSource = new System.Windows.Forms.Label();
            this.kryptonContextMenuItems1 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItems2 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuMonthCalendar1 = new Krypton.Toolkit.KryptonContextMenuMonthCalendar();
            this.kryptonContextMenuItems3 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem1 = new Krypton.Toolkit.KryptonContextMenuItem();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbSource)).BeginInit();
            this.pBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbMachineName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kdgvReport)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.kcbSource, 1, 6);
            this.tlpMain.Controls.Add(this.lblMachineName, 2, 0);
            this.tlpMain.Controls.Add(this.pBottom, 0, 4);
            this.tlpMain.Controls.Add(this.kcbMachineName, 3, 0);
            this.tlpMain.Controls.Add(this.ktbMessage, 1, 3);
            this.tlpMain.Controls.Add(this.lblStartDate, 0, 0);
            this.tlpMain.Controls.Add(this.lblMessage, 0, 3);
            this.tlpMain.Controls.Add(this.dtpDateStart, 1, 0);
            this.tlpMain.Controls.Add(this.kdgvReport, 0, 5);
            this.tlpMain.Controls.Add(this.lblEndDate, 0, 1);
            this.tlpMain.Controls.Add(this.dtpDateEnd, 1, 1);
            this.tlpMain.Controls.Add(this.lblStatus, 2, 1);
            this.tlpMain.Controls.Add(this.kcbStatus, 3, 1);
            this.tlpMain.Controls.Add(this.ktbUserName, 0, 2);
            this.tlpMain.Controls.Add(this.lblSource, 0, 6);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 7;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.Size = new System.Drawing.Size(871, 450);
            this.tlpMain.TabIndex = 0;
            // 
            // kcbSource
            // 
            this.tlpMain.SetColumnSpan(this.kcbSource, 3);
            this.kcbSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.kcbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbSource.DropDownWidth = 194;
            this.kcbSource.IntegralHeight = false;
            this.kcbSource.Location = new System.Drawing.Point(133, 419);
            this.kcbSource.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.kcbSource.Name = "kcbSource";
            this.kcbSource.PaletteMode = Krypton.Toolkit.PaletteMode.Microsoft365Blue;
            this.kcbSource.Size = new System.Drawing.Size(733, 25);
            this.kcbSource.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbSource.TabIndex = 11;
            this.kcbSource.SelectedIndexChanged += new System.EventHandler(this.kcbSource_SelectedIndexChanged);
            // 
            // lblMachineName
            // 
            this.lblMachineName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMachineName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMachineName.Location = new System.Drawing.Point(439, 1);
            this.lblMachineName.Name = "lblMachineName";
            this.lblMachineName.Size = new System.Drawing.Size(121, 34);
            this.lblMachineName.TabIndex = 2;
            this.lblMachineName.Text = "Имя ПК";
            this.lblMachineName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.Color.White;
            this.pBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.pBottom, 4);
            this.pBottom.Controls.Add(this.btnApply);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottom.Location = new System.Drawing.Point(1, 146);
            this.pBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(869, 52);
            this.pBottom.TabIndex = 14;
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.Color.DarkOrange;
            this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApply.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.Location = new System.Drawing.Point(0, 0);
            this.btnApply.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(867, 50);
            this.btnApply.TabIndex = 12;
            this.btnApply.Text = "Применить";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // kcbMachineName
            // 
            this.kcbMachineName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbMachineName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.kcbMachineName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbMachineName.DropDownWidth = 194;
            this.kcbMachineName.IntegralHeight = false;
            this.kcbMachineName.Location = new System.Drawing.Point(568, 5);
            this.kcbMachineName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.kcbMachineName.Name = "kcbMachineName";
            this.kcbMachineName.PaletteMode = Krypton.Toolkit.PaletteMode.Microsoft365Blue;
            this.kcbMachineName.Size = new System.Drawing.Size(298, 25);
            this.kcbMachineName.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbMachineName.TabIndex = 9;
            this.kcbMachineName.SelectionChangeCommitted += new System.EventHandler(this.kcbMachineName_SelectionChangeCommitted);
            // 
            // ktbMessage
            // 
            this.tlpMain.SetColumnSpan(this.ktbMessage, 3);
            this.ktbMessage.CueHint.CueHintText = "Для частичного совпадения поставьте символ % в начале или конце строки";
            this.ktbMessage.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbMessage.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbMessage.Location = new System.Drawing.Point(133, 115);
            this.ktbMessage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ktbMessage.Name = "ktbMessage";
            this.ktbMessage.PaletteMode = Krypton.Toolkit.PaletteMode.Microsoft365Blue;
            this.ktbMessage.Size = new System.Drawing.Size(733, 27);
            this.ktbMessage.TabIndex = 13;
            this.ktbMessage.WordWrap = false;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStartDate.Location = new System.Drawing.Point(4, 1);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(121, 34);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "От даты";
            this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMessage.Location = new System.Drawing.Point(4, 111);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(121, 34);
            this.lblMessage.TabIndex = 6;
            this.lblMessage.Text = "Сообщение";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpDateStart
            // 
            this.dtpDateStart.CustomFormat = "dd MMMM yyyy HH:mm";
            this.dtpDateStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpDateStart.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dtpDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateStart.Location = new System.Drawing.Point(133, 5);
            this.dtpDateStart.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dtpDateStart.Name = "dtpDateStart";
            this.dtpDateStart.ShowCheckBox = true;
            this.dtpDateStart.Size = new System.Drawing.Size(298, 26);
            this.dtpDateStart.TabIndex = 7;
            this.dtpDateStart.ValueChanged += new System.EventHandler(this.dtpDateStart_ValueChanged);
            // 
            // kdgvReport
            // 
            this.kdgvReport.AllowUserToAddRows = false;
            this.kdgvReport.AllowUserToDeleteRows = false;
            this.kdgvReport.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Wheat;
            this.kdgvReport.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.kdgvReport.ColumnHeadersHeight = 36;
            this.kdgvReport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCreatedDateTime,
            this.colStatus,
            this.colMessageSource,
            this.colDisplayName,
            this.colMachineName,
            this.colMessage});
            this.tlpMain.SetColumnSpan(this.kdgvReport, 4);
            this.kdgvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kdgvReport.Location = new System.Drawing.Point(4, 201);
            this.kdgvReport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.kdgvReport.Name = "kdgvReport";
            this.kdgvReport.RowHeadersVisible = false;
            this.kdgvReport.RowHeadersWidth = 51;
            this.kdgvReport.RowTemplate.Height = 24;
            this.kdgvReport.Size = new System.Drawing.Size(863, 211);
            this.kdgvReport.TabIndex = 16;
            // 
            // colCreatedDateTime
            // 
            this.colCreatedDateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colCreatedDateTime.DataPropertyName = "CreatedDateTime";
            dataGridViewCellStyle2.Format = "G";
            dataGridViewCellStyle2.NullValue = null;
            this.colCreatedDateTime.DefaultCellStyle = dataGridViewCellStyle2;
            this.colCreatedDateTime.HeaderText = "Дата/время";
            this.colCreatedDateTime.MinimumWidth = 6;
            this.colCreatedDateTime.Name = "colCreatedDateTime";
            this.colCreatedDateTime.ReadOnly = true;
            this.colCreatedDateTime.Width = 115;
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.HeaderText = "Статус";
            this.colStatus.MinimumWidth = 6;
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 82;
            // 
            // colMessageSource
            // 
            this.colMessageSource.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colMessageSource.DataPropertyName = "MessageSource";
            this.colMessageSource.HeaderText = "Источник";
            this.colMessageSource.MinimumWidth = 6;
            this.colMessageSource.Name = "colMessageSource";
            this.colMessageSource.ReadOnly = true;
            // 
            // colDisplayName
            // 
            this.colDisplayName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colDisplayName.DataPropertyName = "DisplayName";
            this.colDisplayName.HeaderText = "Пользователь";
            this.colDisplayName.MinimumWidth = 6;
            this.colDisplayName.Name = "colDisplayName";
            this.colDisplayName.ReadOnly = true;
            this.colDisplayName.Width = 130;
            // 
            // colMachineName
            // 
            this.colMachineName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colMachineName.DataPropertyName = "MachineName";
            this.colMachineName.HeaderText = "Имя ПК";
            this.colMachineName.MinimumWidth = 6;
            this.colMachineName.Name = "colMachineName";
            this.colMachineName.ReadOnly = true;
            this.colMachineName.Width = 87;
            // 
            // colMessage
            // 
            this.colMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colMessage.DataPropertyName = "Message";
            this.colMessage.HeaderText = "Сообщение";
            this.colMessage.MinimumWidth = 6;
            this.colMessage.Name = "colMessage";
            this.colMessage.ReadOnly = true;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEndDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEndDate.Location = new System.Drawing.Point(4, 36);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(121, 34);
            this.lblEndDate.TabIndex = 1;
            this.lblEndDate.Text = "До даты";
            this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpDateEnd
            // 
            this.dtpDateEnd.CustomFormat = "dd MMMM yyyy HH:mm";
            this.dtpDateEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpDateEnd.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dtpDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateEnd.Location = new System.Drawing.Point(133, 40);
            this.dtpDateEnd.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dtpDateEnd.Name = "dtpDateEnd";
            this.dtpDateEnd.ShowCheckBox = true;
            this.dtpDateEnd.Size = new System.Drawing.Size(298, 26);
            this.dtpDateEnd.TabIndex = 8;
            this.dtpDateEnd.ValueChanged += new System.EventHandler(this.dtpEnd_ValueChanged);
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStatus.Location = new System.Drawing.Point(439, 36);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(121, 34);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "Статус";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kcbStatus
            // 
            this.kcbStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbStatus.KryptonContextMenu = this.kcmStatus;
            this.kcbStatus.Location = new System.Drawing.Point(568, 40);
            this.kcbStatus.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.kcbStatus.Name = "kcbStatus";
            this.kcbStatus.PaletteMode = Krypton.Toolkit.PaletteMode.Microsoft365Blue;
            this.kcbStatus.Size = new System.Drawing.Size(298, 26);
            this.kcbStatus.Splitter = false;
            this.kcbStatus.TabIndex = 15;
            this.kcbStatus.Values.Text = "";
            // 
            // kcmStatus
            // 
            this.kcmStatus.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kcmMenuStatus});
            this.kcmStatus.PaletteMode = Krypton.Toolkit.PaletteMode.Microsoft365Blue;
            this.kcmStatus.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.kcmStatus_Closed);
            // 
            // ktbUserName
            // 
            this.ktbUserName.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaSelectUser,
            this.bsaUserClear});
            this.tlpMain.SetColumnSpan(this.ktbUserName, 4);
            this.ktbUserName.CueHint.CueHintText = "Выберите пользователя";
            this.ktbUserName.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbUserName.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbUserName.Location = new System.Drawing.Point(5, 75);
            this.ktbUserName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ktbUserName.Name = "ktbUserName";
            this.ktbUserName.PaletteMode = Krypton.Toolkit.PaletteMode.Microsoft365Blue;
            this.ktbUserName.ReadOnly = true;
            this.ktbUserName.Size = new System.Drawing.Size(861, 30);
            this.ktbUserName.TabIndex = 10;
            this.ktbUserName.WordWrap = false;
            // 
            // bsaSelectUser
            // 
            this.bsaSelectUser.Style = Krypton.Toolkit.PaletteButtonStyle.Alternate;
            this.bsaSelectUser.Text = "...";
            this.bsaSelectUser.ToolTipStyle = Krypton.Toolkit.LabelStyle.ToolTip;
            this.bsaSelectUser.Type = Krypton.Toolkit.PaletteButtonSpecStyle.Generic;
            this.bsaSelectUser.UniqueName = "12898032c3c14b61ab1207788191ac3f";
            this.bsaSelectUser.Click += new System.EventHandler(this.bsaSelectUser_Click);
            // 
            // bsaUserClear
            // 
            this.bsaUserClear.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bsaUserClear.Text = "X";
            this.bsaUserClear.ToolTipStyle = Krypton.Toolkit.LabelStyle.ToolTip;
            this.bsaUserClear.Type = Krypton.Toolkit.PaletteButtonSpecStyle.Generic;
            this.bsaUserClear.UniqueName = "996570cd300c4ac48df10e2644052a17";
            this.bsaUserClear.Click += new System.EventHandler(this.bsaUserClear_Click);
            // 
            // lblSource
            // 
            this.lblSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSource.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSource.Location = new System.Drawing.Point(4, 415);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(121, 34);
            this.lblSource.TabIndex = 4;
            this.lblSource.Text = "Источник";
            this.lblSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kryptonContextMenuMonthCalendar1
            // 
            this.kryptonContextMenuMonthCalendar1.DayOfWeekStyle = Krypton.Toolkit.ButtonStyle.Command;
            this.kryptonContextMenuMonthCalendar1.DayStyle = Krypton.Toolkit.ButtonStyle.Command;
            this.kryptonContextMenuMonthCalendar1.HeaderStyle = Krypton.Toolkit.HeaderStyle.Calendar;
            // 
            // kryptonContextMenuItems3
            // 
            this.kryptonContextMenuItems3.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItem1});
            // 
            // kryptonContextMenuItem1
            // 
            this.kryptonContextMenuItem1.Text = "Menu Item";
            // 
            // FServiceReportFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(871, 450);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "FServiceReportFilter";
            this.Text = "Служебный отчет";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbSource)).EndInit();
            this.pBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbMachineName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kdgvReport)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label lblMachineName;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.DateTimePicker dtpDateStart;
        private System.Windows.Forms.DateTimePicker dtpDateEnd;
        private Krypton.Toolkit.KryptonTextBox ktbMessage;
        private Krypton.Toolkit.KryptonComboBox kcbSource;
        private Krypton.Toolkit.KryptonComboBox kcbMachineName;
        private Krypton.Toolkit.KryptonTextBox ktbUserName;
        private Krypton.Toolkit.ButtonSpecAny bsaSelectUser;
        private Krypton.Toolkit.ButtonSpecAny bsaUserClear;
        private Krypton.Toolkit.KryptonDropButton kcbStatus;
        private Krypton.Toolkit.KryptonContextMenu kcmStatus;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems1;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems2;
        private Krypton.Toolkit.KryptonContextMenuMonthCalendar kryptonContextMenuMonthCalendar1;
        private Krypton.Toolkit.KryptonContextMenuItems kcmMenuStatus;
        private Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems3;
        private Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem1;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.DataGridView kdgvReport;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCreatedDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessageSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMachineName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessage;
    }
}
