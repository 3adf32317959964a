namespace NortaDor
{
    partial class FMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpSelectTypeconvert = new System.Windows.Forms.TabPage();
            this.btnMidMid = new System.Windows.Forms.Button();
            this.btnMicMid = new System.Windows.Forms.Button();
            this.tpConnection = new System.Windows.Forms.TabPage();
            this.gbMiDaysDatabase = new System.Windows.Forms.GroupBox();
            this.chbIsLocalDbIn = new System.Windows.Forms.CheckBox();
            this.chbIsWinAuthIn = new System.Windows.Forms.CheckBox();
            this.btnCreateDatabase = new System.Windows.Forms.Button();
            this.bTestMd = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.cbMdDbName = new System.Windows.Forms.ComboBox();
            this.tbSrvMdName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lblDatabaseMiDays = new System.Windows.Forms.Label();
            this.tbPswMd = new System.Windows.Forms.TextBox();
            this.tbUsrMdName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.gbMicroinvestDatabase = new System.Windows.Forms.GroupBox();
            this.chbIsLocalDbOut = new System.Windows.Forms.CheckBox();
            this.chbIsWinAuthOut = new System.Windows.Forms.CheckBox();
            this.bTestMi = new System.Windows.Forms.Button();
            this.chbOneSrv = new System.Windows.Forms.CheckBox();
            this.cbMiDbName = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbSrvMiName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbPswMi = new System.Windows.Forms.TextBox();
            this.tbUsrMiName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tpOptionsMic = new System.Windows.Forms.TabPage();
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.gbOperations = new System.Windows.Forms.GroupBox();
            this.chbOpType12 = new System.Windows.Forms.CheckBox();
            this.chbOpType19 = new System.Windows.Forms.CheckBox();
            this.chbOpType13 = new System.Windows.Forms.CheckBox();
            this.chbOpType78 = new System.Windows.Forms.CheckBox();
            this.chbOpType4 = new System.Windows.Forms.CheckBox();
            this.chbOpType56 = new System.Windows.Forms.CheckBox();
            this.chbOpType2021 = new System.Windows.Forms.CheckBox();
            this.chbOpType34 = new System.Windows.Forms.CheckBox();
            this.chbOpType38 = new System.Windows.Forms.CheckBox();
            this.chbOpType3 = new System.Windows.Forms.CheckBox();
            this.chbOpType11 = new System.Windows.Forms.CheckBox();
            this.chbOpType2 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chbOpType1 = new System.Windows.Forms.CheckBox();
            this.chbOpTypeALL = new System.Windows.Forms.CheckBox();
            this.chbAllIn = new System.Windows.Forms.CheckBox();
            this.gbGoods = new System.Windows.Forms.GroupBox();
            this.chbAllInOp = new System.Windows.Forms.CheckBox();
            this.chbAllGoods = new System.Windows.Forms.CheckBox();
            this.tpOptionsMid = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chbAllInMid = new System.Windows.Forms.CheckBox();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.chbStore = new System.Windows.Forms.CheckBox();
            this.chbNomenclMid = new System.Windows.Forms.CheckBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.ssInfo = new System.Windows.Forms.StatusStrip();
            this.tsslProgress = new System.Windows.Forms.ToolStripStatusLabel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.chbIsCheckDB = new System.Windows.Forms.CheckBox();
            this.tlpMain.SuspendLayout();
            this.pBottom.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpSelectTypeconvert.SuspendLayout();
            this.tpConnection.SuspendLayout();
            this.gbMiDaysDatabase.SuspendLayout();
            this.gbMicroinvestDatabase.SuspendLayout();
            this.tpOptionsMic.SuspendLayout();
            this.tlpOptions.SuspendLayout();
            this.gbOperations.SuspendLayout();
            this.gbGoods.SuspendLayout();
            this.tpOptionsMid.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.ssInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pBottom, 0, 1);
            this.tlpMain.Controls.Add(this.tcMain, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.Size = new System.Drawing.Size(331, 545);
            this.tlpMain.TabIndex = 0;
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.Color.White;
            this.pBottom.Controls.Add(this.btnCancel);
            this.pBottom.Controls.Add(this.btnStart);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottom.Location = new System.Drawing.Point(0, 483);
            this.pBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(331, 62);
            this.pBottom.TabIndex = 14;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(4, 4);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(141, 54);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Выход";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.BackColor = System.Drawing.Color.ForestGreen;
            this.btnStart.FlatAppearance.BorderSize = 0;
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStart.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnStart.ForeColor = System.Drawing.Color.White;
            this.btnStart.Location = new System.Drawing.Point(147, 4);
            this.btnStart.Margin = new System.Windows.Forms.Padding(4);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(180, 54);
            this.btnStart.TabIndex = 12;
            this.btnStart.Text = "Далее";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // tcMain
            // 
            this.tcMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tcMain.Controls.Add(this.tpSelectTypeconvert);
            this.tcMain.Controls.Add(this.tpConnection);
            this.tcMain.Controls.Add(this.tpOptionsMic);
            this.tcMain.Controls.Add(this.tpOptionsMid);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tcMain.ItemSize = new System.Drawing.Size(0, 1);
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Margin = new System.Windows.Forms.Padding(0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(331, 483);
            this.tcMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tcMain.TabIndex = 11;
            this.tcMain.TabStop = false;
            this.tcMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcMain_Selecting);
            // 
            // tpSelectTypeconvert
            // 
            this.tpSelectTypeconvert.Controls.Add(this.btnMidMid);
            this.tpSelectTypeconvert.Controls.Add(this.btnMicMid);
            this.tpSelectTypeconvert.Location = new System.Drawing.Point(4, 5);
            this.tpSelectTypeconvert.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpSelectTypeconvert.Name = "tpSelectTypeconvert";
            this.tpSelectTypeconvert.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpSelectTypeconvert.Size = new System.Drawing.Size(323, 474);
            this.tpSelectTypeconvert.TabIndex = 2;
            this.tpSelectTypeconvert.Text = "Тип конвертации";
            this.tpSelectTypeconvert.UseVisualStyleBackColor = true;
            // 
            // btnMidMid
            // 
            this.btnMidMid.BackColor = System.Drawing.Color.DarkGray;
            this.btnMidMid.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnMidMid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMidMid.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMidMid.ForeColor = System.Drawing.Color.Black;
            this.btnMidMid.Location = new System.Drawing.Point(7, 119);
            this.btnMidMid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMidMid.Name = "btnMidMid";
            this.btnMidMid.Size = new System.Drawing.Size(316, 121);
            this.btnMidMid.TabIndex = 1;
            this.btnMidMid.Tag = "true";
            this.btnMidMid.Text = "MiDays -> MiDays";
            this.btnMidMid.UseVisualStyleBackColor = false;
            this.btnMidMid.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnMicMid
            // 
            this.btnMicMid.BackColor = System.Drawing.Color.Silver;
            this.btnMicMid.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnMicMid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMicMid.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMicMid.Location = new System.Drawing.Point(7, 7);
            this.btnMicMid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMicMid.Name = "btnMicMid";
            this.btnMicMid.Size = new System.Drawing.Size(316, 105);
            this.btnMicMid.TabIndex = 0;
            this.btnMicMid.Tag = "false";
            this.btnMicMid.Text = "Microinvest -> MiDays";
            this.btnMicMid.UseVisualStyleBackColor = false;
            this.btnMicMid.Click += new System.EventHandler(this.btn_Click);
            // 
            // tpConnection
            // 
            this.tpConnection.Controls.Add(this.gbMiDaysDatabase);
            this.tpConnection.Controls.Add(this.gbMicroinvestDatabase);
            this.tpConnection.Location = new System.Drawing.Point(4, 5);
            this.tpConnection.Margin = new System.Windows.Forms.Padding(4);
            this.tpConnection.Name = "tpConnection";
            this.tpConnection.Size = new System.Drawing.Size(323, 474);
            this.tpConnection.TabIndex = 0;
            this.tpConnection.Text = "tpConnection";
            this.tpConnection.UseVisualStyleBackColor = true;
            // 
            // gbMiDaysDatabase
            // 
            this.gbMiDaysDatabase.Controls.Add(this.chbIsLocalDbIn);
            this.gbMiDaysDatabase.Controls.Add(this.chbIsWinAuthIn);
            this.gbMiDaysDatabase.Controls.Add(this.btnCreateDatabase);
            this.gbMiDaysDatabase.Controls.Add(this.bTestMd);
            this.gbMiDaysDatabase.Controls.Add(this.label10);
            this.gbMiDaysDatabase.Controls.Add(this.cbMdDbName);
            this.gbMiDaysDatabase.Controls.Add(this.tbSrvMdName);
            this.gbMiDaysDatabase.Controls.Add(this.label9);
            this.gbMiDaysDatabase.Controls.Add(this.lblDatabaseMiDays);
            this.gbMiDaysDatabase.Controls.Add(this.tbPswMd);
            this.gbMiDaysDatabase.Controls.Add(this.tbUsrMdName);
            this.gbMiDaysDatabase.Controls.Add(this.label8);
            this.gbMiDaysDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbMiDaysDatabase.Location = new System.Drawing.Point(0, 240);
            this.gbMiDaysDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.gbMiDaysDatabase.Name = "gbMiDaysDatabase";
            this.gbMiDaysDatabase.Padding = new System.Windows.Forms.Padding(4);
            this.gbMiDaysDatabase.Size = new System.Drawing.Size(323, 234);
            this.gbMiDaysDatabase.TabIndex = 1;
            this.gbMiDaysDatabase.TabStop = false;
            this.gbMiDaysDatabase.Text = "Данные для связи с БД MiDays";
            // 
            // chbIsLocalDbIn
            // 
            this.chbIsLocalDbIn.AutoSize = true;
            this.chbIsLocalDbIn.Location = new System.Drawing.Point(230, 162);
            this.chbIsLocalDbIn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbIsLocalDbIn.Name = "chbIsLocalDbIn";
            this.chbIsLocalDbIn.Size = new System.Drawing.Size(86, 21);
            this.chbIsLocalDbIn.TabIndex = 18;
            this.chbIsLocalDbIn.Text = "LocalDB";
            this.chbIsLocalDbIn.UseVisualStyleBackColor = true;
            // 
            // chbIsWinAuthIn
            // 
            this.chbIsWinAuthIn.AutoSize = true;
            this.chbIsWinAuthIn.Location = new System.Drawing.Point(10, 162);
            this.chbIsWinAuthIn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbIsWinAuthIn.Name = "chbIsWinAuthIn";
            this.chbIsWinAuthIn.Size = new System.Drawing.Size(157, 21);
            this.chbIsWinAuthIn.TabIndex = 17;
            this.chbIsWinAuthIn.Text = "Аккаунт Windows";
            this.chbIsWinAuthIn.UseVisualStyleBackColor = true;
            // 
            // btnCreateDatabase
            // 
            this.btnCreateDatabase.BackColor = System.Drawing.Color.Gainsboro;
            this.btnCreateDatabase.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnCreateDatabase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateDatabase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateDatabase.Location = new System.Drawing.Point(117, 183);
            this.btnCreateDatabase.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCreateDatabase.Name = "btnCreateDatabase";
            this.btnCreateDatabase.Size = new System.Drawing.Size(199, 43);
            this.btnCreateDatabase.TabIndex = 16;
            this.btnCreateDatabase.Text = "Создать новую базу";
            this.ttMain.SetToolTip(this.btnCreateDatabase, "Создание базы данных MiDays с указанным значением в поле \"Имя БД\"");
            this.btnCreateDatabase.UseVisualStyleBackColor = false;
            this.btnCreateDatabase.Click += new System.EventHandler(this.btnCreateDatabase_Click);
            // 
            // bTestMd
            // 
            this.bTestMd.BackColor = System.Drawing.Color.Gainsboro;
            this.bTestMd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.bTestMd.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.bTestMd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bTestMd.Image = global::NortaDor.Properties.Resources.btnTest;
            this.bTestMd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bTestMd.Location = new System.Drawing.Point(9, 183);
            this.bTestMd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.bTestMd.Name = "bTestMd";
            this.bTestMd.Size = new System.Drawing.Size(103, 43);
            this.bTestMd.TabIndex = 10;
            this.bTestMd.Text = "Тест";
            this.bTestMd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ttMain.SetToolTip(this.bTestMd, "Тест соединения с базой MiDays");
            this.bTestMd.UseVisualStyleBackColor = false;
            this.bTestMd.Click += new System.EventHandler(this.bTestMd_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 17);
            this.label10.TabIndex = 9;
            this.label10.Text = "Сервер";
            // 
            // cbMdDbName
            // 
            this.cbMdDbName.Enabled = false;
            this.cbMdDbName.FormattingEnabled = true;
            this.cbMdDbName.Location = new System.Drawing.Point(11, 133);
            this.cbMdDbName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbMdDbName.Name = "cbMdDbName";
            this.cbMdDbName.Size = new System.Drawing.Size(305, 25);
            this.cbMdDbName.TabIndex = 9;
            // 
            // tbSrvMdName
            // 
            this.tbSrvMdName.Location = new System.Drawing.Point(11, 39);
            this.tbSrvMdName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbSrvMdName.Name = "tbSrvMdName";
            this.tbSrvMdName.Size = new System.Drawing.Size(305, 24);
            this.tbSrvMdName.TabIndex = 13;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 68);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(108, 17);
            this.label9.TabIndex = 10;
            this.label9.Text = "Пользователь";
            // 
            // lblDatabaseMiDays
            // 
            this.lblDatabaseMiDays.AutoSize = true;
            this.lblDatabaseMiDays.Location = new System.Drawing.Point(9, 114);
            this.lblDatabaseMiDays.Name = "lblDatabaseMiDays";
            this.lblDatabaseMiDays.Size = new System.Drawing.Size(62, 17);
            this.lblDatabaseMiDays.TabIndex = 12;
            this.lblDatabaseMiDays.Text = "Имя БД";
            // 
            // tbPswMd
            // 
            this.tbPswMd.Location = new System.Drawing.Point(167, 86);
            this.tbPswMd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbPswMd.Name = "tbPswMd";
            this.tbPswMd.Size = new System.Drawing.Size(149, 24);
            this.tbPswMd.TabIndex = 15;
            // 
            // tbUsrMdName
            // 
            this.tbUsrMdName.Location = new System.Drawing.Point(11, 86);
            this.tbUsrMdName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUsrMdName.Name = "tbUsrMdName";
            this.tbUsrMdName.Size = new System.Drawing.Size(149, 24);
            this.tbUsrMdName.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(163, 68);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 17);
            this.label8.TabIndex = 11;
            this.label8.Text = "Пароль";
            // 
            // gbMicroinvestDatabase
            // 
            this.gbMicroinvestDatabase.Controls.Add(this.chbIsLocalDbOut);
            this.gbMicroinvestDatabase.Controls.Add(this.chbIsWinAuthOut);
            this.gbMicroinvestDatabase.Controls.Add(this.bTestMi);
            this.gbMicroinvestDatabase.Controls.Add(this.chbOneSrv);
            this.gbMicroinvestDatabase.Controls.Add(this.cbMiDbName);
            this.gbMicroinvestDatabase.Controls.Add(this.label3);
            this.gbMicroinvestDatabase.Controls.Add(this.label6);
            this.gbMicroinvestDatabase.Controls.Add(this.tbSrvMiName);
            this.gbMicroinvestDatabase.Controls.Add(this.label4);
            this.gbMicroinvestDatabase.Controls.Add(this.tbPswMi);
            this.gbMicroinvestDatabase.Controls.Add(this.tbUsrMiName);
            this.gbMicroinvestDatabase.Controls.Add(this.label5);
            this.gbMicroinvestDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbMicroinvestDatabase.Location = new System.Drawing.Point(0, 0);
            this.gbMicroinvestDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.gbMicroinvestDatabase.Name = "gbMicroinvestDatabase";
            this.gbMicroinvestDatabase.Padding = new System.Windows.Forms.Padding(4);
            this.gbMicroinvestDatabase.Size = new System.Drawing.Size(323, 240);
            this.gbMicroinvestDatabase.TabIndex = 0;
            this.gbMicroinvestDatabase.TabStop = false;
            this.gbMicroinvestDatabase.Text = "Данные для связи с БД Microinvest";
            // 
            // chbIsLocalDbOut
            // 
            this.chbIsLocalDbOut.AutoSize = true;
            this.chbIsLocalDbOut.Location = new System.Drawing.Point(121, 212);
            this.chbIsLocalDbOut.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbIsLocalDbOut.Name = "chbIsLocalDbOut";
            this.chbIsLocalDbOut.Size = new System.Drawing.Size(86, 21);
            this.chbIsLocalDbOut.TabIndex = 12;
            this.chbIsLocalDbOut.Text = "LocalDB";
            this.chbIsLocalDbOut.UseVisualStyleBackColor = true;
            // 
            // chbIsWinAuthOut
            // 
            this.chbIsWinAuthOut.AutoSize = true;
            this.chbIsWinAuthOut.Location = new System.Drawing.Point(121, 191);
            this.chbIsWinAuthOut.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbIsWinAuthOut.Name = "chbIsWinAuthOut";
            this.chbIsWinAuthOut.Size = new System.Drawing.Size(157, 21);
            this.chbIsWinAuthOut.TabIndex = 11;
            this.chbIsWinAuthOut.Text = "Аккаунт Windows";
            this.chbIsWinAuthOut.UseVisualStyleBackColor = true;
            // 
            // bTestMi
            // 
            this.bTestMi.BackColor = System.Drawing.Color.Gainsboro;
            this.bTestMi.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.bTestMi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bTestMi.Image = global::NortaDor.Properties.Resources.btnTest;
            this.bTestMi.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bTestMi.Location = new System.Drawing.Point(11, 191);
            this.bTestMi.Margin = new System.Windows.Forms.Padding(4);
            this.bTestMi.Name = "bTestMi";
            this.bTestMi.Size = new System.Drawing.Size(103, 42);
            this.bTestMi.TabIndex = 9;
            this.bTestMi.Text = "Тест";
            this.bTestMi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ttMain.SetToolTip(this.bTestMi, "Тест соединения с базой Microinvest");
            this.bTestMi.UseVisualStyleBackColor = false;
            this.bTestMi.Click += new System.EventHandler(this.bTestMi_Click);
            // 
            // chbOneSrv
            // 
            this.chbOneSrv.AutoSize = true;
            this.chbOneSrv.Location = new System.Drawing.Point(11, 117);
            this.chbOneSrv.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOneSrv.Name = "chbOneSrv";
            this.chbOneSrv.Size = new System.Drawing.Size(123, 21);
            this.chbOneSrv.TabIndex = 10;
            this.chbOneSrv.Text = "Один сервер";
            this.chbOneSrv.UseVisualStyleBackColor = true;
            this.chbOneSrv.CheckedChanged += new System.EventHandler(this.chbOneSrv_CheckedChanged);
            // 
            // cbMiDbName
            // 
            this.cbMiDbName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMiDbName.Enabled = false;
            this.cbMiDbName.FormattingEnabled = true;
            this.cbMiDbName.Location = new System.Drawing.Point(11, 159);
            this.cbMiDbName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbMiDbName.Name = "cbMiDbName";
            this.cbMiDbName.Size = new System.Drawing.Size(305, 25);
            this.cbMiDbName.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = "Сервер";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 140);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 17);
            this.label6.TabIndex = 4;
            this.label6.Text = "Имя БД";
            // 
            // tbSrvMiName
            // 
            this.tbSrvMiName.Location = new System.Drawing.Point(11, 39);
            this.tbSrvMiName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbSrvMiName.Name = "tbSrvMiName";
            this.tbSrvMiName.Size = new System.Drawing.Size(305, 24);
            this.tbSrvMiName.TabIndex = 5;
            this.tbSrvMiName.Text = "localhost";
            this.tbSrvMiName.TextChanged += new System.EventHandler(this.tbSrvMiName_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(108, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "Пользователь";
            // 
            // tbPswMi
            // 
            this.tbPswMi.Location = new System.Drawing.Point(167, 86);
            this.tbPswMi.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbPswMi.Name = "tbPswMi";
            this.tbPswMi.Size = new System.Drawing.Size(149, 24);
            this.tbPswMi.TabIndex = 7;
            this.tbPswMi.TextChanged += new System.EventHandler(this.tbPswMi_TextChanged);
            // 
            // tbUsrMiName
            // 
            this.tbUsrMiName.Location = new System.Drawing.Point(11, 86);
            this.tbUsrMiName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUsrMiName.Name = "tbUsrMiName";
            this.tbUsrMiName.Size = new System.Drawing.Size(149, 24);
            this.tbUsrMiName.TabIndex = 6;
            this.tbUsrMiName.TextChanged += new System.EventHandler(this.tbUsrMiName_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(163, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "Пароль";
            // 
            // tpOptionsMic
            // 
            this.tpOptionsMic.Controls.Add(this.tlpOptions);
            this.tpOptionsMic.Location = new System.Drawing.Point(4, 5);
            this.tpOptionsMic.Margin = new System.Windows.Forms.Padding(4);
            this.tpOptionsMic.Name = "tpOptionsMic";
            this.tpOptionsMic.Size = new System.Drawing.Size(323, 474);
            this.tpOptionsMic.TabIndex = 1;
            this.tpOptionsMic.Text = "tpOptionsMic";
            this.tpOptionsMic.UseVisualStyleBackColor = true;
            // 
            // tlpOptions
            // 
            this.tlpOptions.ColumnCount = 1;
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOptions.Controls.Add(this.chbIsCheckDB, 0, 0);
            this.tlpOptions.Controls.Add(this.gbOperations, 0, 3);
            this.tlpOptions.Controls.Add(this.chbAllIn, 0, 1);
            this.tlpOptions.Controls.Add(this.gbGoods, 0, 2);
            this.tlpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOptions.Location = new System.Drawing.Point(0, 0);
            this.tlpOptions.Margin = new System.Windows.Forms.Padding(4);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 4;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.58824F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 69.41176F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOptions.Size = new System.Drawing.Size(323, 474);
            this.tlpOptions.TabIndex = 0;
            // 
            // gbOperations
            // 
            this.gbOperations.Controls.Add(this.chbOpType12);
            this.gbOperations.Controls.Add(this.chbOpType19);
            this.gbOperations.Controls.Add(this.chbOpType13);
            this.gbOperations.Controls.Add(this.chbOpType78);
            this.gbOperations.Controls.Add(this.chbOpType4);
            this.gbOperations.Controls.Add(this.chbOpType56);
            this.gbOperations.Controls.Add(this.chbOpType2021);
            this.gbOperations.Controls.Add(this.chbOpType34);
            this.gbOperations.Controls.Add(this.chbOpType38);
            this.gbOperations.Controls.Add(this.chbOpType3);
            this.gbOperations.Controls.Add(this.chbOpType11);
            this.gbOperations.Controls.Add(this.chbOpType2);
            this.gbOperations.Controls.Add(this.label1);
            this.gbOperations.Controls.Add(this.chbOpType1);
            this.gbOperations.Controls.Add(this.chbOpTypeALL);
            this.gbOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOperations.Location = new System.Drawing.Point(3, 190);
            this.gbOperations.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbOperations.Name = "gbOperations";
            this.gbOperations.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbOperations.Size = new System.Drawing.Size(317, 282);
            this.gbOperations.TabIndex = 10;
            this.gbOperations.TabStop = false;
            this.gbOperations.Text = "Операции";
            // 
            // chbOpType12
            // 
            this.chbOpType12.AutoSize = true;
            this.chbOpType12.Location = new System.Drawing.Point(120, 73);
            this.chbOpType12.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType12.Name = "chbOpType12";
            this.chbOpType12.Size = new System.Drawing.Size(161, 21);
            this.chbOpType12.TabIndex = 16;
            this.chbOpType12.Tag = "12";
            this.chbOpType12.Text = "Заказ поставщику";
            this.chbOpType12.UseVisualStyleBackColor = true;
            // 
            // chbOpType19
            // 
            this.chbOpType19.AutoSize = true;
            this.chbOpType19.Location = new System.Drawing.Point(120, 48);
            this.chbOpType19.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType19.Name = "chbOpType19";
            this.chbOpType19.Size = new System.Drawing.Size(159, 21);
            this.chbOpType19.TabIndex = 15;
            this.chbOpType19.Tag = "19";
            this.chbOpType19.Text = "Клиентский заказ";
            this.chbOpType19.UseVisualStyleBackColor = true;
            // 
            // chbOpType13
            // 
            this.chbOpType13.AutoSize = true;
            this.chbOpType13.Location = new System.Drawing.Point(121, 22);
            this.chbOpType13.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType13.Name = "chbOpType13";
            this.chbOpType13.Size = new System.Drawing.Size(140, 21);
            this.chbOpType13.TabIndex = 14;
            this.chbOpType13.Tag = "13";
            this.chbOpType13.Text = "Счет на оплату";
            this.chbOpType13.UseVisualStyleBackColor = true;
            // 
            // chbOpType78
            // 
            this.chbOpType78.AutoSize = true;
            this.chbOpType78.Location = new System.Drawing.Point(5, 226);
            this.chbOpType78.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType78.Name = "chbOpType78";
            this.chbOpType78.Size = new System.Drawing.Size(129, 21);
            this.chbOpType78.TabIndex = 12;
            this.chbOpType78.Tag = "7,8";
            this.chbOpType78.Text = "Перемещения";
            this.chbOpType78.UseVisualStyleBackColor = true;
            // 
            // chbOpType4
            // 
            this.chbOpType4.AutoSize = true;
            this.chbOpType4.Location = new System.Drawing.Point(4, 201);
            this.chbOpType4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType4.Name = "chbOpType4";
            this.chbOpType4.Size = new System.Drawing.Size(96, 21);
            this.chbOpType4.TabIndex = 11;
            this.chbOpType4.Tag = "4";
            this.chbOpType4.Text = "Переучет";
            this.chbOpType4.UseVisualStyleBackColor = true;
            // 
            // chbOpType56
            // 
            this.chbOpType56.AutoSize = true;
            this.chbOpType56.Location = new System.Drawing.Point(176, 226);
            this.chbOpType56.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType56.Name = "chbOpType56";
            this.chbOpType56.Size = new System.Drawing.Size(132, 21);
            this.chbOpType56.TabIndex = 10;
            this.chbOpType56.Text = "Производство";
            this.chbOpType56.UseVisualStyleBackColor = true;
            this.chbOpType56.CheckedChanged += new System.EventHandler(this.chbOpType_CheckedChanged);
            // 
            // chbOpType2021
            // 
            this.chbOpType2021.AutoSize = true;
            this.chbOpType2021.Location = new System.Drawing.Point(176, 251);
            this.chbOpType2021.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType2021.Name = "chbOpType2021";
            this.chbOpType2021.Size = new System.Drawing.Size(91, 21);
            this.chbOpType2021.TabIndex = 9;
            this.chbOpType2021.Text = "Рецепты";
            this.chbOpType2021.UseVisualStyleBackColor = true;
            this.chbOpType2021.CheckedChanged += new System.EventHandler(this.chbOpType_CheckedChanged);
            // 
            // chbOpType34
            // 
            this.chbOpType34.AutoSize = true;
            this.chbOpType34.Location = new System.Drawing.Point(5, 176);
            this.chbOpType34.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType34.Name = "chbOpType34";
            this.chbOpType34.Size = new System.Drawing.Size(197, 21);
            this.chbOpType34.TabIndex = 8;
            this.chbOpType34.Tag = "34";
            this.chbOpType34.Text = "Возврат от покупателя";
            this.chbOpType34.UseVisualStyleBackColor = true;
            this.chbOpType34.CheckedChanged += new System.EventHandler(this.chbOpType_CheckedChanged);
            // 
            // chbOpType38
            // 
            this.chbOpType38.AutoSize = true;
            this.chbOpType38.Location = new System.Drawing.Point(5, 151);
            this.chbOpType38.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType38.Name = "chbOpType38";
            this.chbOpType38.Size = new System.Drawing.Size(179, 21);
            this.chbOpType38.TabIndex = 7;
            this.chbOpType38.Tag = "38";
            this.chbOpType38.Text = "Возврат поставщику";
            this.chbOpType38.UseVisualStyleBackColor = true;
            this.chbOpType38.CheckedChanged += new System.EventHandler(this.chbOpType_CheckedChanged);
            // 
            // chbOpType3
            // 
            this.chbOpType3.AutoSize = true;
            this.chbOpType3.Location = new System.Drawing.Point(5, 123);
            this.chbOpType3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType3.Name = "chbOpType3";
            this.chbOpType3.Size = new System.Drawing.Size(65, 21);
            this.chbOpType3.TabIndex = 6;
            this.chbOpType3.Tag = "3";
            this.chbOpType3.Text = "Брак";
            this.chbOpType3.UseVisualStyleBackColor = true;
            this.chbOpType3.CheckedChanged += new System.EventHandler(this.chbOpType_CheckedChanged);
            // 
            // chbOpType11
            // 
            this.chbOpType11.AutoSize = true;
            this.chbOpType11.Location = new System.Drawing.Point(5, 98);
            this.chbOpType11.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType11.Name = "chbOpType11";
            this.chbOpType11.Size = new System.Drawing.Size(100, 21);
            this.chbOpType11.TabIndex = 5;
            this.chbOpType11.Tag = "11";
            this.chbOpType11.Text = "Списания";
            this.chbOpType11.UseVisualStyleBackColor = true;
            this.chbOpType11.CheckedChanged += new System.EventHandler(this.chbOpType_CheckedChanged);
            // 
            // chbOpType2
            // 
            this.chbOpType2.AutoSize = true;
            this.chbOpType2.Location = new System.Drawing.Point(5, 73);
            this.chbOpType2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType2.Name = "chbOpType2";
            this.chbOpType2.Size = new System.Drawing.Size(95, 21);
            this.chbOpType2.TabIndex = 4;
            this.chbOpType2.Tag = "2";
            this.chbOpType2.Text = "Продажи";
            this.chbOpType2.UseVisualStyleBackColor = true;
            this.chbOpType2.CheckedChanged += new System.EventHandler(this.chbOpType_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(-3, 338);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(311, 81);
            this.label1.TabIndex = 3;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chbOpType1
            // 
            this.chbOpType1.AutoSize = true;
            this.chbOpType1.Location = new System.Drawing.Point(5, 48);
            this.chbOpType1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpType1.Name = "chbOpType1";
            this.chbOpType1.Size = new System.Drawing.Size(96, 21);
            this.chbOpType1.TabIndex = 2;
            this.chbOpType1.Tag = "1";
            this.chbOpType1.Text = "Приходы";
            this.chbOpType1.UseVisualStyleBackColor = true;
            this.chbOpType1.CheckedChanged += new System.EventHandler(this.chbOpType_CheckedChanged);
            // 
            // chbOpTypeALL
            // 
            this.chbOpTypeALL.AutoSize = true;
            this.helpProvider1.SetHelpKeyword(this.chbOpTypeALL, "");
            this.chbOpTypeALL.Location = new System.Drawing.Point(5, 22);
            this.chbOpTypeALL.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbOpTypeALL.Name = "chbOpTypeALL";
            this.helpProvider1.SetShowHelp(this.chbOpTypeALL, true);
            this.chbOpTypeALL.Size = new System.Drawing.Size(56, 21);
            this.chbOpTypeALL.TabIndex = 0;
            this.chbOpTypeALL.Text = "Все";
            this.chbOpTypeALL.UseVisualStyleBackColor = true;
            this.chbOpTypeALL.CheckedChanged += new System.EventHandler(this.chbOpTypeALL_CheckedChanged);
            // 
            // chbAllIn
            // 
            this.chbAllIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbAllIn.Location = new System.Drawing.Point(4, 35);
            this.chbAllIn.Margin = new System.Windows.Forms.Padding(4);
            this.chbAllIn.Name = "chbAllIn";
            this.chbAllIn.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.chbAllIn.Size = new System.Drawing.Size(315, 23);
            this.chbAllIn.TabIndex = 9;
            this.chbAllIn.Text = "Без выбора";
            this.chbAllIn.UseVisualStyleBackColor = true;
            this.chbAllIn.CheckedChanged += new System.EventHandler(this.chbAllIn_CheckedChanged);
            // 
            // gbGoods
            // 
            this.gbGoods.Controls.Add(this.chbAllInOp);
            this.gbGoods.Controls.Add(this.chbAllGoods);
            this.gbGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGoods.Location = new System.Drawing.Point(3, 64);
            this.gbGoods.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbGoods.Name = "gbGoods";
            this.gbGoods.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbGoods.Size = new System.Drawing.Size(317, 122);
            this.gbGoods.TabIndex = 4;
            this.gbGoods.TabStop = false;
            this.gbGoods.Text = "Товары";
            // 
            // chbAllInOp
            // 
            this.chbAllInOp.AutoSize = true;
            this.chbAllInOp.Location = new System.Drawing.Point(5, 48);
            this.chbAllInOp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbAllInOp.Name = "chbAllInOp";
            this.chbAllInOp.Size = new System.Drawing.Size(236, 21);
            this.chbAllInOp.TabIndex = 2;
            this.chbAllInOp.Text = "Только товары из операций";
            this.chbAllInOp.UseVisualStyleBackColor = true;
            this.chbAllInOp.Visible = false;
            this.chbAllInOp.CheckedChanged += new System.EventHandler(this.chbAllInOp_CheckedChanged);
            // 
            // chbAllGoods
            // 
            this.chbAllGoods.AutoCheck = false;
            this.chbAllGoods.AutoSize = true;
            this.helpProvider1.SetHelpKeyword(this.chbAllGoods, "");
            this.chbAllGoods.Location = new System.Drawing.Point(5, 22);
            this.chbAllGoods.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbAllGoods.Name = "chbAllGoods";
            this.helpProvider1.SetShowHelp(this.chbAllGoods, true);
            this.chbAllGoods.Size = new System.Drawing.Size(113, 21);
            this.chbAllGoods.TabIndex = 0;
            this.chbAllGoods.Text = "Все товары";
            this.chbAllGoods.UseVisualStyleBackColor = true;
            // 
            // tpOptionsMid
            // 
            this.tpOptionsMid.Controls.Add(this.tableLayoutPanel1);
            this.tpOptionsMid.Location = new System.Drawing.Point(4, 5);
            this.tpOptionsMid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpOptionsMid.Name = "tpOptionsMid";
            this.tpOptionsMid.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpOptionsMid.Size = new System.Drawing.Size(323, 474);
            this.tpOptionsMid.TabIndex = 3;
            this.tpOptionsMid.Text = "tpOptionsMid";
            this.tpOptionsMid.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.chbAllInMid, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbOptions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblInfo, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.58824F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 69.41177F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(317, 470);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // chbAllInMid
            // 
            this.chbAllInMid.Checked = true;
            this.chbAllInMid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAllInMid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbAllInMid.Location = new System.Drawing.Point(4, 4);
            this.chbAllInMid.Margin = new System.Windows.Forms.Padding(4);
            this.chbAllInMid.Name = "chbAllInMid";
            this.chbAllInMid.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.chbAllInMid.Size = new System.Drawing.Size(309, 23);
            this.chbAllInMid.TabIndex = 9;
            this.chbAllInMid.Text = "Без выбора";
            this.chbAllInMid.UseVisualStyleBackColor = true;
            this.chbAllInMid.CheckedChanged += new System.EventHandler(this.chbAllInMid_CheckedChanged);
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.chbStore);
            this.gbOptions.Controls.Add(this.chbNomenclMid);
            this.gbOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOptions.Location = new System.Drawing.Point(3, 33);
            this.gbOptions.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gbOptions.Size = new System.Drawing.Size(311, 130);
            this.gbOptions.TabIndex = 4;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Опции";
            // 
            // chbStore
            // 
            this.chbStore.AutoSize = true;
            this.chbStore.Enabled = false;
            this.chbStore.Location = new System.Drawing.Point(5, 48);
            this.chbStore.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbStore.Name = "chbStore";
            this.chbStore.Size = new System.Drawing.Size(88, 21);
            this.chbStore.TabIndex = 2;
            this.chbStore.Text = "Остатки";
            this.chbStore.UseVisualStyleBackColor = true;
            this.chbStore.CheckedChanged += new System.EventHandler(this.chbStore_CheckedChanged);
            // 
            // chbNomenclMid
            // 
            this.chbNomenclMid.AutoSize = true;
            this.chbNomenclMid.Enabled = false;
            this.helpProvider1.SetHelpKeyword(this.chbNomenclMid, "");
            this.chbNomenclMid.Location = new System.Drawing.Point(5, 22);
            this.chbNomenclMid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbNomenclMid.Name = "chbNomenclMid";
            this.helpProvider1.SetShowHelp(this.chbNomenclMid, true);
            this.chbNomenclMid.Size = new System.Drawing.Size(133, 21);
            this.chbNomenclMid.TabIndex = 0;
            this.chbNomenclMid.Text = "Номенклатура";
            this.chbNomenclMid.UseVisualStyleBackColor = true;
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Location = new System.Drawing.Point(3, 165);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(311, 305);
            this.lblInfo.TabIndex = 10;
            this.lblInfo.Text = "Обратите внимание. При отмеченном пункте \"Без выбора\" База будет перенесена \"Как есть\". ";
            // 
            // ssInfo
            // 
            this.ssInfo.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslProgress});
            this.ssInfo.Location = new System.Drawing.Point(0, 545);
            this.ssInfo.Name = "ssInfo";
            this.ssInfo.Padding = new System.Windows.Forms.Padding(1, 0, 13, 0);
            this.ssInfo.Size = new System.Drawing.Size(331, 22);
            this.ssInfo.TabIndex = 10;
            this.ssInfo.Text = "statusStrip1";
            // 
            // tsslProgress
            // 
            this.tsslProgress.Name = "tsslProgress";
            this.tsslProgress.Size = new System.Drawing.Size(0, 16);
            // 
            // chbIsCheckDB
            // 
            this.chbIsCheckDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbIsCheckDB.Location = new System.Drawing.Point(4, 4);
            this.chbIsCheckDB.Margin = new System.Windows.Forms.Padding(4);
            this.chbIsCheckDB.Name = "chbIsCheckDB";
            this.chbIsCheckDB.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.chbIsCheckDB.Size = new System.Drawing.Size(315, 23);
            this.chbIsCheckDB.TabIndex = 11;
            this.chbIsCheckDB.Text = "Предварительная проверка данных";
            this.chbIsCheckDB.UseVisualStyleBackColor = true;
            // 
            // FMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 567);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.ssInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "FMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Конвертер";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tlpMain.ResumeLayout(false);
            this.pBottom.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.tpSelectTypeconvert.ResumeLayout(false);
            this.tpConnection.ResumeLayout(false);
            this.gbMiDaysDatabase.ResumeLayout(false);
            this.gbMiDaysDatabase.PerformLayout();
            this.gbMicroinvestDatabase.ResumeLayout(false);
            this.gbMicroinvestDatabase.PerformLayout();
            this.tpOptionsMic.ResumeLayout(false);
            this.tlpOptions.ResumeLayout(false);
            this.gbOperations.ResumeLayout(false);
            this.gbOperations.PerformLayout();
            this.gbGoods.ResumeLayout(false);
            this.gbGoods.PerformLayout();
            this.tpOptionsMid.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.ssInfo.ResumeLayout(false);
            this.ssInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TextBox tbPswMi;
        private System.Windows.Forms.TextBox tbUsrMiName;
        private System.Windows.Forms.TextBox tbSrvMiName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbPswMd;
        private System.Windows.Forms.TextBox tbSrvMdName;
        private System.Windows.Forms.TextBox tbUsrMdName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblDatabaseMiDays;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbMiDbName;
        private System.Windows.Forms.ComboBox cbMdDbName;
        private System.Windows.Forms.GroupBox gbGoods;
        private System.Windows.Forms.Button bTestMi;
        private System.Windows.Forms.Button bTestMd;
        private System.Windows.Forms.CheckBox chbOneSrv;
        private System.Windows.Forms.CheckBox chbAllInOp;
        private System.Windows.Forms.CheckBox chbAllGoods;
        private System.Windows.Forms.CheckBox chbAllIn;
        private System.Windows.Forms.StatusStrip ssInfo;
        private System.Windows.Forms.ToolStripStatusLabel tsslProgress;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpConnection;
        private System.Windows.Forms.GroupBox gbMiDaysDatabase;
        private System.Windows.Forms.GroupBox gbMicroinvestDatabase;
        private System.Windows.Forms.TabPage tpOptionsMic;
        private System.Windows.Forms.TableLayoutPanel tlpOptions;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.GroupBox gbOperations;
        private System.Windows.Forms.CheckBox chbOpType12;
        private System.Windows.Forms.CheckBox chbOpType19;
        private System.Windows.Forms.CheckBox chbOpType13;
        private System.Windows.Forms.CheckBox chbOpType78;
        private System.Windows.Forms.CheckBox chbOpType4;
        private System.Windows.Forms.CheckBox chbOpType56;
        private System.Windows.Forms.CheckBox chbOpType2021;
        private System.Windows.Forms.CheckBox chbOpType34;
        private System.Windows.Forms.CheckBox chbOpType38;
        private System.Windows.Forms.CheckBox chbOpType3;
        private System.Windows.Forms.CheckBox chbOpType11;
        private System.Windows.Forms.CheckBox chbOpType2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chbOpType1;
        private System.Windows.Forms.CheckBox chbOpTypeALL;
        private System.Windows.Forms.TabPage tpSelectTypeconvert;
        private System.Windows.Forms.Button btnMidMid;
        private System.Windows.Forms.Button btnMicMid;
        private System.Windows.Forms.TabPage tpOptionsMid;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox chbAllInMid;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.CheckBox chbStore;
        private System.Windows.Forms.CheckBox chbNomenclMid;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnCreateDatabase;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.CheckBox chbIsLocalDbOut;
        private System.Windows.Forms.CheckBox chbIsWinAuthOut;
        private System.Windows.Forms.CheckBox chbIsLocalDbIn;
        private System.Windows.Forms.CheckBox chbIsWinAuthIn;
        private System.Windows.Forms.CheckBox chbIsCheckDB;
    }
}
