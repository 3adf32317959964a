namespace LormeVan.UI
{
    partial class FUsersEdit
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
            this.components = new System.ComponentModel.Container();
            this.pBottomButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chbAutoCode = new System.Windows.Forms.CheckBox();
            this.pbCheck = new System.Windows.Forms.PictureBox();
            this.lblObject = new System.Windows.Forms.Label();
            this.cbObjects = new System.Windows.Forms.ComboBox();
            this.btnGeneratePassword = new System.Windows.Forms.Button();
            this.cmsAdvanced = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiGenCodeType1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGenCodeType2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPasswordRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGenerateCardNumber = new System.Windows.Forms.Button();
            this.lblRole = new System.Windows.Forms.Label();
            this.cbRoles = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.tbCardNumber = new System.Windows.Forms.TextBox();
            this.lblUniqueCode = new System.Windows.Forms.Label();
            this.tbUniqueCode = new System.Windows.Forms.TextBox();
            this.chbShowPassword = new System.Windows.Forms.CheckBox();
            this.mtbPassword = new System.Windows.Forms.MaskedTextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPrintName = new System.Windows.Forms.TextBox();
            this.lblPrintName = new System.Windows.Forms.Label();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.tbPassport = new System.Windows.Forms.TextBox();
            this.lblPassport = new System.Windows.Forms.Label();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblBirthday = new System.Windows.Forms.Label();
            this.dtpBirthday = new System.Windows.Forms.DateTimePicker();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.tbPhone = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.tbPosition = new System.Windows.Forms.TextBox();
            this.lblPosition = new System.Windows.Forms.Label();
            this.ttUsersEdit = new System.Windows.Forms.ToolTip(this.components);
            this.pBottomButtons.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheck)).BeginInit();
            this.cmsAdvanced.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = System.Drawing.Color.White;
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottomButtons.Location = new System.Drawing.Point(0, 276);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new System.Drawing.Size(442, 50);
            this.pBottomButtons.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(226, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(213, 44);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.ForestGreen;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(217, 44);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpGeneral);
            this.tcMain.Controls.Add(this.tpAdvanced);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(442, 276);
            this.tcMain.TabIndex = 4;
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGeneral.Controls.Add(this.chbAutoCode);
            this.tpGeneral.Controls.Add(this.pbCheck);
            this.tpGeneral.Controls.Add(this.lblObject);
            this.tpGeneral.Controls.Add(this.cbObjects);
            this.tpGeneral.Controls.Add(this.btnGeneratePassword);
            this.tpGeneral.Controls.Add(this.btnGenerateCardNumber);
            this.tpGeneral.Controls.Add(this.lblRole);
            this.tpGeneral.Controls.Add(this.cbRoles);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.cbStatus);
            this.tpGeneral.Controls.Add(this.lblCardNumber);
            this.tpGeneral.Controls.Add(this.tbCardNumber);
            this.tpGeneral.Controls.Add(this.lblUniqueCode);
            this.tpGeneral.Controls.Add(this.tbUniqueCode);
            this.tpGeneral.Controls.Add(this.chbShowPassword);
            this.tpGeneral.Controls.Add(this.mtbPassword);
            this.tpGeneral.Controls.Add(this.lblPassword);
            this.tpGeneral.Controls.Add(this.tbPrintName);
            this.tpGeneral.Controls.Add(this.lblPrintName);
            this.tpGeneral.Controls.Add(this.tbDisplayName);
            this.tpGeneral.Controls.Add(this.lblDisplayName);
            this.tpGeneral.Controls.Add(this.tbCode);
            this.tpGeneral.Controls.Add(this.lblCode);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(434, 250);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Основная";
            // 
            // chbAutoCode
            // 
            this.chbAutoCode.AutoSize = true;
            this.chbAutoCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chbAutoCode.Location = new System.Drawing.Point(193, 23);
            this.chbAutoCode.Name = "chbAutoCode";
            this.chbAutoCode.Size = new System.Drawing.Size(15, 14);
            this.chbAutoCode.TabIndex = 10;
            this.ttUsersEdit.SetToolTip(this.chbAutoCode, "Автоматическая генерация кода");
            this.chbAutoCode.UseVisualStyleBackColor = true;
            this.chbAutoCode.CheckedChanged += new System.EventHandler(this.chbAutoCode_CheckedChanged);
            // 
            // pbCheck
            // 
            this.pbCheck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCheck.Location = new System.Drawing.Point(183, 19);
            this.pbCheck.Name = "pbCheck";
            this.pbCheck.Size = new System.Drawing.Size(33, 21);
            this.pbCheck.TabIndex = 41;
            this.pbCheck.TabStop = false;
            this.ttUsersEdit.SetToolTip(this.pbCheck, "Автоматическая генерация кода");
            this.pbCheck.Click += new System.EventHandler(this.pbCheck_Click);
            // 
            // lblObject
            // 
            this.lblObject.AutoSize = true;
            this.lblObject.Location = new System.Drawing.Point(7, 164);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(50, 13);
            this.lblObject.TabIndex = 22;
            this.lblObject.Text = "Объект";
            // 
            // cbObjects
            // 
            this.cbObjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbObjects.FormattingEnabled = true;
            this.cbObjects.Location = new System.Drawing.Point(10, 179);
            this.cbObjects.Name = "cbObjects";
            this.cbObjects.Size = new System.Drawing.Size(206, 21);
            this.cbObjects.TabIndex = 21;
            // 
            // btnGeneratePassword
            // 
            this.btnGeneratePassword.BackColor = System.Drawing.Color.DarkOrange;
            this.btnGeneratePassword.ContextMenuStrip = this.cmsAdvanced;
            this.btnGeneratePassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGeneratePassword.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnGeneratePassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGeneratePassword.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnGeneratePassword.ForeColor = System.Drawing.Color.White;
            this.btnGeneratePassword.Image = global::LormeVan.UI.Properties.Resources.RefreshWhite16;
            this.btnGeneratePassword.Location = new System.Drawing.Point(183, 99);
            this.btnGeneratePassword.Margin = new System.Windows.Forms.Padding(0);
            this.btnGeneratePassword.Name = "btnGeneratePassword";
            this.btnGeneratePassword.Size = new System.Drawing.Size(33, 21);
            this.btnGeneratePassword.TabIndex = 20;
            this.ttUsersEdit.SetToolTip(this.btnGeneratePassword, "Случайный пароль");
            this.btnGeneratePassword.UseVisualStyleBackColor = false;
            this.btnGeneratePassword.Click += new System.EventHandler(this.btnGeneratePassword_Click);
            // 
            // cmsAdvanced
            // 
            this.cmsAdvanced.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGenCodeType1,
            this.tsmiGenCodeType2,
            this.toolStripMenuItem1,
            this.tsmiPasswordRandom});
            this.cmsAdvanced.Name = "cmsAdvanced";
            this.cmsAdvanced.Size = new System.Drawing.Size(194, 76);
            // 
            // tsmiGenCodeType1
            // 
            this.tsmiGenCodeType1.Name = "tsmiGenCodeType1";
            this.tsmiGenCodeType1.Size = new System.Drawing.Size(193, 22);
            this.tsmiGenCodeType1.Text = "Код+Год+Код";
            this.tsmiGenCodeType1.Click += new System.EventHandler(this.tsmiGenCodeType1_Click);
            // 
            // tsmiGenCodeType2
            // 
            this.tsmiGenCodeType2.Name = "tsmiGenCodeType2";
            this.tsmiGenCodeType2.Size = new System.Drawing.Size(193, 22);
            this.tsmiGenCodeType2.Text = "Код + День рождения";
            this.tsmiGenCodeType2.Click += new System.EventHandler(this.tsmiGenCodeType2_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(190, 6);
            // 
            // tsmiPasswordRandom
            // 
            this.tsmiPasswordRandom.Name = "tsmiPasswordRandom";
            this.tsmiPasswordRandom.Size = new System.Drawing.Size(193, 22);
            this.tsmiPasswordRandom.Text = "Случайный";
            this.tsmiPasswordRandom.Click += new System.EventHandler(this.tsmiPasswordRandom_Click);
            // 
            // btnGenerateCardNumber
            // 
            this.btnGenerateCardNumber.BackColor = System.Drawing.Color.DarkOrange;
            this.btnGenerateCardNumber.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGenerateCardNumber.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnGenerateCardNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGenerateCardNumber.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnGenerateCardNumber.ForeColor = System.Drawing.Color.White;
            this.btnGenerateCardNumber.Image = global::LormeVan.UI.Properties.Resources.RefreshWhite16;
            this.btnGenerateCardNumber.Location = new System.Drawing.Point(393, 139);
            this.btnGenerateCardNumber.Margin = new System.Windows.Forms.Padding(0);
            this.btnGenerateCardNumber.Name = "btnGenerateCardNumber";
            this.btnGenerateCardNumber.Size = new System.Drawing.Size(33, 21);
            this.btnGenerateCardNumber.TabIndex = 19;
            this.btnGenerateCardNumber.UseVisualStyleBackColor = false;
            this.btnGenerateCardNumber.Click += new System.EventHandler(this.btnGenerateCardNumber_Click);
            // 
            // lblRole
            // 
            this.lblRole.AutoSize = true;
            this.lblRole.Location = new System.Drawing.Point(219, 207);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new System.Drawing.Size(94, 13);
            this.lblRole.TabIndex = 18;
            this.lblRole.Text = "Права доступа";
            // 
            // cbRoles
            // 
            this.cbRoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRoles.FormattingEnabled = true;
            this.cbRoles.Location = new System.Drawing.Point(222, 223);
            this.cbRoles.Name = "cbRoles";
            this.cbRoles.Size = new System.Drawing.Size(203, 21);
            this.cbRoles.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 207);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Состояние";
            // 
            // cbStatus
            // 
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.Items.AddRange(new object[] {
            "Скрытый",
            "Доступен"});
            this.cbStatus.Location = new System.Drawing.Point(10, 223);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(206, 21);
            this.cbStatus.TabIndex = 15;
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.AutoSize = true;
            this.lblCardNumber.Location = new System.Drawing.Point(220, 123);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new System.Drawing.Size(82, 13);
            this.lblCardNumber.TabIndex = 14;
            this.lblCardNumber.Text = "Номер карты";
            // 
            // tbCardNumber
            // 
            this.tbCardNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCardNumber.Location = new System.Drawing.Point(222, 139);
            this.tbCardNumber.MaxLength = 50;
            this.tbCardNumber.Name = "tbCardNumber";
            this.tbCardNumber.Size = new System.Drawing.Size(172, 21);
            this.tbCardNumber.TabIndex = 13;
            this.tbCardNumber.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblUniqueCode
            // 
            this.lblUniqueCode.AutoSize = true;
            this.lblUniqueCode.Location = new System.Drawing.Point(7, 123);
            this.lblUniqueCode.Name = "lblUniqueCode";
            this.lblUniqueCode.Size = new System.Drawing.Size(143, 13);
            this.lblUniqueCode.TabIndex = 12;
            this.lblUniqueCode.Text = "ИНН (уникальный код)";
            // 
            // tbUniqueCode
            // 
            this.tbUniqueCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbUniqueCode.Location = new System.Drawing.Point(10, 139);
            this.tbUniqueCode.MaxLength = 50;
            this.tbUniqueCode.Name = "tbUniqueCode";
            this.tbUniqueCode.Size = new System.Drawing.Size(206, 21);
            this.tbUniqueCode.TabIndex = 11;
            this.tbUniqueCode.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbUniqueCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbUniqueCode_KeyDown);
            this.tbUniqueCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnlyNumber_KeyPress);
            // 
            // chbShowPassword
            // 
            this.chbShowPassword.AutoSize = true;
            this.chbShowPassword.Location = new System.Drawing.Point(223, 101);
            this.chbShowPassword.Name = "chbShowPassword";
            this.chbShowPassword.Size = new System.Drawing.Size(80, 17);
            this.chbShowPassword.TabIndex = 9;
            this.chbShowPassword.Text = "Показать";
            this.chbShowPassword.UseVisualStyleBackColor = true;
            this.chbShowPassword.CheckedChanged += new System.EventHandler(this.chbShowPassword_CheckedChanged);
            // 
            // mtbPassword
            // 
            this.mtbPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mtbPassword.Location = new System.Drawing.Point(10, 99);
            this.mtbPassword.Name = "mtbPassword";
            this.mtbPassword.Size = new System.Drawing.Size(174, 21);
            this.mtbPassword.TabIndex = 8;
            this.mtbPassword.UseSystemPasswordChar = true;
            this.mtbPassword.TextChanged += new System.EventHandler(this.mtbPassword_TextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(7, 83);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(50, 13);
            this.lblPassword.TabIndex = 7;
            this.lblPassword.Text = "Пароль";
            // 
            // tbPrintName
            // 
            this.tbPrintName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPrintName.Location = new System.Drawing.Point(222, 59);
            this.tbPrintName.MaxLength = 255;
            this.tbPrintName.Name = "tbPrintName";
            this.tbPrintName.Size = new System.Drawing.Size(204, 21);
            this.tbPrintName.TabIndex = 5;
            this.tbPrintName.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblPrintName
            // 
            this.lblPrintName.AutoSize = true;
            this.lblPrintName.Location = new System.Drawing.Point(220, 43);
            this.lblPrintName.Name = "lblPrintName";
            this.lblPrintName.Size = new System.Drawing.Size(99, 13);
            this.lblPrintName.TabIndex = 4;
            this.lblPrintName.Text = "Имя для печати";
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDisplayName.Location = new System.Drawing.Point(10, 59);
            this.tbDisplayName.MaxLength = 255;
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new System.Drawing.Size(206, 21);
            this.tbDisplayName.TabIndex = 3;
            this.tbDisplayName.TextChanged += new System.EventHandler(this.tbDisplayName_TextChanged);
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(7, 43);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(89, 13);
            this.lblDisplayName.TabIndex = 2;
            this.lblDisplayName.Text = "Пользователь";
            // 
            // tbCode
            // 
            this.tbCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCode.Location = new System.Drawing.Point(10, 19);
            this.tbCode.MaxLength = 50;
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(174, 21);
            this.tbCode.TabIndex = 1;
            this.tbCode.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(7, 3);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(30, 13);
            this.lblCode.TabIndex = 0;
            this.lblCode.Text = "Код";
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpAdvanced.Controls.Add(this.tbPassport);
            this.tpAdvanced.Controls.Add(this.lblPassport);
            this.tpAdvanced.Controls.Add(this.tbNote);
            this.tpAdvanced.Controls.Add(this.lblNote);
            this.tpAdvanced.Controls.Add(this.lblBirthday);
            this.tpAdvanced.Controls.Add(this.dtpBirthday);
            this.tpAdvanced.Controls.Add(this.tbAddress);
            this.tpAdvanced.Controls.Add(this.lblAddress);
            this.tpAdvanced.Controls.Add(this.tbEmail);
            this.tpAdvanced.Controls.Add(this.lblEmail);
            this.tpAdvanced.Controls.Add(this.tbPhone);
            this.tpAdvanced.Controls.Add(this.lblPhone);
            this.tpAdvanced.Controls.Add(this.tbPosition);
            this.tpAdvanced.Controls.Add(this.lblPosition);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(434, 250);
            this.tpAdvanced.TabIndex = 1;
            this.tpAdvanced.Text = "Расширенная";
            // 
            // tbPassport
            // 
            this.tbPassport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPassport.Location = new System.Drawing.Point(6, 99);
            this.tbPassport.Name = "tbPassport";
            this.tbPassport.Size = new System.Drawing.Size(416, 21);
            this.tbPassport.TabIndex = 20;
            // 
            // lblPassport
            // 
            this.lblPassport.AutoSize = true;
            this.lblPassport.Location = new System.Drawing.Point(8, 83);
            this.lblPassport.Name = "lblPassport";
            this.lblPassport.Size = new System.Drawing.Size(109, 13);
            this.lblPassport.TabIndex = 19;
            this.lblPassport.Text = "Данные паспорта";
            // 
            // tbNote
            // 
            this.tbNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbNote.Location = new System.Drawing.Point(6, 200);
            this.tbNote.MaxLength = 255;
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new System.Drawing.Size(416, 42);
            this.tbNote.TabIndex = 18;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(8, 184);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(78, 13);
            this.lblNote.TabIndex = 17;
            this.lblNote.Text = "Примечание";
            // 
            // lblBirthday
            // 
            this.lblBirthday.AutoSize = true;
            this.lblBirthday.Location = new System.Drawing.Point(214, 3);
            this.lblBirthday.Name = "lblBirthday";
            this.lblBirthday.Size = new System.Drawing.Size(97, 13);
            this.lblBirthday.TabIndex = 13;
            this.lblBirthday.Text = "Дата рождения";
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.Location = new System.Drawing.Point(217, 19);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.Size = new System.Drawing.Size(205, 21);
            this.dtpBirthday.TabIndex = 12;
            // 
            // tbAddress
            // 
            this.tbAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAddress.Location = new System.Drawing.Point(6, 139);
            this.tbAddress.MaxLength = 255;
            this.tbAddress.Multiline = true;
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(416, 42);
            this.tbAddress.TabIndex = 11;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(8, 123);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(43, 13);
            this.lblAddress.TabIndex = 10;
            this.lblAddress.Text = "Адрес";
            // 
            // tbEmail
            // 
            this.tbEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbEmail.Location = new System.Drawing.Point(217, 59);
            this.tbEmail.MaxLength = 50;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(205, 21);
            this.tbEmail.TabIndex = 9;
            this.tbEmail.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(214, 43);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(38, 13);
            this.lblEmail.TabIndex = 8;
            this.lblEmail.Text = "Email";
            // 
            // tbPhone
            // 
            this.tbPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPhone.Location = new System.Drawing.Point(6, 59);
            this.tbPhone.MaxLength = 50;
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.Size = new System.Drawing.Size(205, 21);
            this.tbPhone.TabIndex = 7;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(8, 43);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(58, 13);
            this.lblPhone.TabIndex = 6;
            this.lblPhone.Text = "Телефон";
            // 
            // tbPosition
            // 
            this.tbPosition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPosition.Location = new System.Drawing.Point(6, 19);
            this.tbPosition.MaxLength = 255;
            this.tbPosition.Name = "tbPosition";
            this.tbPosition.Size = new System.Drawing.Size(205, 21);
            this.tbPosition.TabIndex = 5;
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(8, 3);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(70, 13);
            this.lblPosition.TabIndex = 4;
            this.lblPosition.Text = "Должность";
            // 
            // ttUsersEdit
            // 
            this.ttUsersEdit.AutoPopDelay = 5000;
            this.ttUsersEdit.InitialDelay = 0;
            this.ttUsersEdit.ReshowDelay = 100;
            // 
            // FUsersEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 326);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.pBottomButtons);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FUsersEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Пользователь";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FUsersEdit_FormClosing);
            this.Load += new System.EventHandler(this.FUsersEdit_Load);
            this.pBottomButtons.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheck)).EndInit();
            this.cmsAdvanced.ResumeLayout(false);
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pBottomButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TextBox tbPrintName;
        private System.Windows.Forms.Label lblPrintName;
        private System.Windows.Forms.TextBox tbDisplayName;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.TextBox tbCode;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.CheckBox chbAutoCode;
        private System.Windows.Forms.CheckBox chbShowPassword;
        private System.Windows.Forms.MaskedTextBox mtbPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUniqueCode;
        private System.Windows.Forms.TextBox tbUniqueCode;
        private System.Windows.Forms.Label lblCardNumber;
        private System.Windows.Forms.TextBox tbCardNumber;
        private System.Windows.Forms.Label lblBirthday;
        private System.Windows.Forms.DateTimePicker dtpBirthday;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox tbPhone;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.TextBox tbPosition;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbStatus;
        private System.Windows.Forms.Label lblRole;
        private System.Windows.Forms.ComboBox cbRoles;
        private System.Windows.Forms.Button btnGenerateCardNumber;
        private System.Windows.Forms.Button btnGeneratePassword;
        private System.Windows.Forms.Label lblObject;
        private System.Windows.Forms.ComboBox cbObjects;
        private System.Windows.Forms.PictureBox pbCheck;
        private System.Windows.Forms.ToolTip ttUsersEdit;
        private System.Windows.Forms.ContextMenuStrip cmsAdvanced;
        private System.Windows.Forms.ToolStripMenuItem tsmiGenCodeType1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmiPasswordRandom;
        private System.Windows.Forms.ToolStripMenuItem tsmiGenCodeType2;
        private System.Windows.Forms.TextBox tbPassport;
        private System.Windows.Forms.Label lblPassport;
    }
}
