namespace LormeVan.UI
{
    partial class FSendHelp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSendHelp));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lbSendFile = new System.Windows.Forms.ListBox();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.tbTelegramLogin = new System.Windows.Forms.TextBox();
            this.kchbIsLabel = new Krypton.Toolkit.KryptonCheckButton();
            this.kchbIsTemplateReceipt = new Krypton.Toolkit.KryptonCheckButton();
            this.pBottom = new System.Windows.Forms.Panel();
            this.btnKeyboard = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblInfoFile = new System.Windows.Forms.Label();
            this.kchbIsDevice = new Krypton.Toolkit.KryptonCheckButton();
            this.tbPatnerName = new System.Windows.Forms.TextBox();
            this.lblProblem = new System.Windows.Forms.Label();
            this.lblNameUser = new System.Windows.Forms.Label();
            this.lblTelegramLogin = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnAddFile = new System.Windows.Forms.Button();
            this.btnAddFolder = new System.Windows.Forms.Button();
            this.mdKeyboard = new LormeVan.UI.Components.TeltaRexKeyboard();
            this.tlpMain.SuspendLayout();
            this.pBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpMain.Controls.Add(this.lbSendFile, 0, 9);
            this.tlpMain.Controls.Add(this.tbMessage, 0, 5);
            this.tlpMain.Controls.Add(this.tbTelegramLogin, 2, 3);
            this.tlpMain.Controls.Add(this.kchbIsLabel, 2, 1);
            this.tlpMain.Controls.Add(this.kchbIsTemplateReceipt, 1, 1);
            this.tlpMain.Controls.Add(this.pBottom, 0, 11);
            this.tlpMain.Controls.Add(this.lblInfo, 0, 10);
            this.tlpMain.Controls.Add(this.lblInfoFile, 0, 8);
            this.tlpMain.Controls.Add(this.kchbIsDevice, 0, 1);
            this.tlpMain.Controls.Add(this.tbPatnerName, 0, 3);
            this.tlpMain.Controls.Add(this.lblProblem, 0, 0);
            this.tlpMain.Controls.Add(this.lblNameUser, 0, 2);
            this.tlpMain.Controls.Add(this.lblTelegramLogin, 2, 2);
            this.tlpMain.Controls.Add(this.lblNote, 0, 4);
            this.tlpMain.Controls.Add(this.btnAddFile, 0, 7);
            this.tlpMain.Controls.Add(this.btnAddFolder, 2, 7);
            this.tlpMain.Controls.Add(this.mdKeyboard, 0, 6);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 12;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.Size = new System.Drawing.Size(656, 626);
            this.tlpMain.TabIndex = 15;
            // 
            // lbSendFile
            // 
            this.lbSendFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.lbSendFile, 3);
            this.lbSendFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSendFile.FormattingEnabled = true;
            this.lbSendFile.ItemHeight = 16;
            this.lbSendFile.Location = new System.Drawing.Point(4, 437);
            this.lbSendFile.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lbSendFile.Name = "lbSendFile";
            this.lbSendFile.Size = new System.Drawing.Size(648, 60);
            this.lbSendFile.TabIndex = 0;
            this.lbSendFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbSendFile_KeyDown);
            // 
            // tbMessage
            // 
            this.tbMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.tbMessage, 3);
            this.tbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMessage.Location = new System.Drawing.Point(4, 171);
            this.tbMessage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbMessage.MaxLength = 900;
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Size = new System.Drawing.Size(648, 196);
            this.tbMessage.TabIndex = 28;
            this.tbMessage.TextChanged += new System.EventHandler(this.tbMessage_TextChanged);
            // 
            // tbTelegramLogin
            // 
            this.tbTelegramLogin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTelegramLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbTelegramLogin.Location = new System.Drawing.Point(440, 116);
            this.tbTelegramLogin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbTelegramLogin.MaxLength = 20;
            this.tbTelegramLogin.Name = "tbTelegramLogin";
            this.tbTelegramLogin.Size = new System.Drawing.Size(212, 22);
            this.tbTelegramLogin.TabIndex = 26;
            // 
            // kchbIsLabel
            // 
            this.kchbIsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kchbIsLabel.Location = new System.Drawing.Point(436, 25);
            this.kchbIsLabel.Margin = new System.Windows.Forms.Padding(0);
            this.kchbIsLabel.Name = "kchbIsLabel";
            this.kchbIsLabel.PaletteMode = Krypton.Toolkit.PaletteMode.Microsoft365White;
            this.kchbIsLabel.Size = new System.Drawing.Size(220, 62);
            this.kchbIsLabel.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kchbIsLabel.TabIndex = 20;
            this.kchbIsLabel.Values.Text = "Печатью этикетки";
            this.kchbIsLabel.Click += new System.EventHandler(this.kchbIsLabel_Click);
            // 
            // kchbIsTemplateReceipt
            // 
            this.kchbIsTemplateReceipt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kchbIsTemplateReceipt.Location = new System.Drawing.Point(218, 25);
            this.kchbIsTemplateReceipt.Margin = new System.Windows.Forms.Padding(0);
            this.kchbIsTemplateReceipt.Name = "kchbIsTemplateReceipt";
            this.kchbIsTemplateReceipt.PaletteMode = Krypton.Toolkit.PaletteMode.Microsoft365White;
            this.kchbIsTemplateReceipt.Size = new System.Drawing.Size(218, 62);
            this.kchbIsTemplateReceipt.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kchbIsTemplateReceipt.TabIndex = 19;
            this.kchbIsTemplateReceipt.Values.Text = "Шаблоном чека";
            this.kchbIsTemplateReceipt.Click += new System.EventHandler(this.kchbIsTemplateReceipt_Click);
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.Color.White;
            this.pBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.pBottom, 3);
            this.pBottom.Controls.Add(this.btnKeyboard);
            this.pBottom.Controls.Add(this.btnCancel);
            this.pBottom.Controls.Add(this.btnApply);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottom.Location = new System.Drawing.Point(0, 563);
            this.pBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(656, 63);
            this.pBottom.TabIndex = 13;
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKeyboard.BackColor = System.Drawing.Color.LightGray;
            this.btnKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnKeyboard.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnKeyboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKeyboard.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnKeyboard.ForeColor = System.Drawing.Color.White;
            this.btnKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("btnKeyboard.Image")));
            this.btnKeyboard.Location = new System.Drawing.Point(296, 2);
            this.btnKeyboard.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Size = new System.Drawing.Size(176, 54);
            this.btnKeyboard.TabIndex = 13;
            this.btnKeyboard.UseVisualStyleBackColor = false;
            this.btnKeyboard.Click += new System.EventHandler(this.btnKeyboard_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(476, 2);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(176, 54);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.Color.DarkOrange;
            this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApply.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.Location = new System.Drawing.Point(3, 2);
            this.btnApply.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(180, 54);
            this.btnApply.TabIndex = 12;
            this.btnApply.Text = "Отправить";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.lblInfo, 3);
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfo.Image = ((System.Drawing.Image)(resources.GetObject("lblInfo.Image")));
            this.lblInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfo.Location = new System.Drawing.Point(0, 501);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(656, 62);
            this.lblInfo.TabIndex = 16;
            this.lblInfo.Text = "Опишите Вашу проблему и отправьте в нашу службу техподдержки. \r\nПоля отмеченные * обязательные.";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInfoFile
            // 
            this.lblInfoFile.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lblInfoFile, 3);
            this.lblInfoFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoFile.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfoFile.Location = new System.Drawing.Point(3, 408);
            this.lblInfoFile.Name = "lblInfoFile";
            this.lblInfoFile.Size = new System.Drawing.Size(650, 25);
            this.lblInfoFile.TabIndex = 17;
            this.lblInfoFile.Text = "Будут отправлены следующие файлы/папки:";
            this.lblInfoFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kchbIsDevice
            // 
            this.kchbIsDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kchbIsDevice.Location = new System.Drawing.Point(0, 25);
            this.kchbIsDevice.Margin = new System.Windows.Forms.Padding(0);
            this.kchbIsDevice.Name = "kchbIsDevice";
            this.kchbIsDevice.PaletteMode = Krypton.Toolkit.PaletteMode.Microsoft365White;
            this.kchbIsDevice.Size = new System.Drawing.Size(218, 62);
            this.kchbIsDevice.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kchbIsDevice.TabIndex = 18;
            this.kchbIsDevice.Values.Text = "Оборудованием";
            this.kchbIsDevice.Click += new System.EventHandler(this.kchbIsDevice_Click);
            // 
            // tbPatnerName
            // 
            this.tbPatnerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.tbPatnerName, 2);
            this.tbPatnerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPatnerName.Location = new System.Drawing.Point(4, 116);
            this.tbPatnerName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbPatnerName.MaxLength = 20;
            this.tbPatnerName.Name = "tbPatnerName";
            this.tbPatnerName.Size = new System.Drawing.Size(428, 22);
            this.tbPatnerName.TabIndex = 24;
            // 
            // lblProblem
            // 
            this.lblProblem.AutoSize = true;
            this.lblProblem.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tlpMain.SetColumnSpan(this.lblProblem, 3);
            this.lblProblem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProblem.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblProblem.Location = new System.Drawing.Point(4, 0);
            this.lblProblem.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProblem.Name = "lblProblem";
            this.lblProblem.Size = new System.Drawing.Size(648, 25);
            this.lblProblem.TabIndex = 29;
            this.lblProblem.Text = "Моя проблема связана с:";
            this.lblProblem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNameUser
            // 
            this.lblNameUser.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lblNameUser, 2);
            this.lblNameUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNameUser.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNameUser.Location = new System.Drawing.Point(3, 87);
            this.lblNameUser.Name = "lblNameUser";
            this.lblNameUser.Size = new System.Drawing.Size(430, 25);
            this.lblNameUser.TabIndex = 23;
            this.lblNameUser.Text = "Представьтесь*";
            this.lblNameUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTelegramLogin
            // 
            this.lblTelegramLogin.AutoSize = true;
            this.lblTelegramLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTelegramLogin.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTelegramLogin.Location = new System.Drawing.Point(439, 87);
            this.lblTelegramLogin.Name = "lblTelegramLogin";
            this.lblTelegramLogin.Size = new System.Drawing.Size(214, 25);
            this.lblTelegramLogin.TabIndex = 25;
            this.lblTelegramLogin.Text = "Логин в Telegram";
            this.lblTelegramLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lblNote, 3);
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNote.Location = new System.Drawing.Point(3, 142);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(650, 25);
            this.lblNote.TabIndex = 27;
            this.lblNote.Text = "Введите описание возникшей ситуации в произвольной форме (0/900)*";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAddFile
            // 
            this.btnAddFile.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAddFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddFile.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnAddFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddFile.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAddFile.Location = new System.Drawing.Point(4, 371);
            this.btnAddFile.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new System.Drawing.Size(210, 33);
            this.btnAddFile.TabIndex = 30;
            this.btnAddFile.Text = "Добавить файл";
            this.btnAddFile.UseVisualStyleBackColor = false;
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAddFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddFolder.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnAddFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddFolder.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAddFolder.Location = new System.Drawing.Point(440, 371);
            this.btnAddFolder.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(212, 33);
            this.btnAddFolder.TabIndex = 31;
            this.btnAddFolder.Text = "Добавить папку";
            this.btnAddFolder.UseVisualStyleBackColor = false;
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // mdKeyboard
            // 
            this.tlpMain.SetColumnSpan(this.mdKeyboard, 3);
            this.mdKeyboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mdKeyboard.Location = new System.Drawing.Point(4, 371);
            this.mdKeyboard.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.mdKeyboard.Name = "mdKeyboard";
            this.mdKeyboard.Size = new System.Drawing.Size(648, 1);
            this.mdKeyboard.TabIndex = 32;
            this.mdKeyboard.TypeKeyboard = LormeVan.UI.Components.TeltaRexKeyboard.ETypeKeyboard.Minimal;
            this.mdKeyboard.Visible = false;
            // 
            // FSendHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 626);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FSendHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Сообщение для техподдержки";
            this.Load += new System.EventHandler(this.FSendHelp_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.ListBox lbSendFile;
        private System.Windows.Forms.Label lblInfoFile;
        private Krypton.Toolkit.KryptonCheckButton kchbIsLabel;
        private Krypton.Toolkit.KryptonCheckButton kchbIsTemplateReceipt;
        private Krypton.Toolkit.KryptonCheckButton kchbIsDevice;
        private System.Windows.Forms.TextBox tbMessage;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblTelegramLogin;
        private System.Windows.Forms.TextBox tbTelegramLogin;
        private System.Windows.Forms.Label lblNameUser;
        private System.Windows.Forms.TextBox tbPatnerName;
        private System.Windows.Forms.Label lblProblem;
        private System.Windows.Forms.Button btnAddFile;
        private System.Windows.Forms.Button btnAddFolder;
        private System.Windows.Forms.Button btnKeyboard;
        private LormeVan.UI.Components.TeltaRexKeyboard mdKeyboard;
    }
}
