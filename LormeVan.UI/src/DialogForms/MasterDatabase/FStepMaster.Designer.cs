namespace LormeVan.UI.DialogForms.MasterDatabase
{
    partial class FStepMaster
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FStepMaster));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblProductName = new System.Windows.Forms.Label();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpSettings = new System.Windows.Forms.TabPage();
            this.tlpSettings = new System.Windows.Forms.TableLayoutPanel();
            this.lblStartApp = new System.Windows.Forms.Label();
            this.lblFrontMode = new System.Windows.Forms.Label();
            this.lblSplashScreen = new System.Windows.Forms.Label();
            this.lblFrontFullScreen = new System.Windows.Forms.Label();
            this.cbStartApp = new System.Windows.Forms.ComboBox();
            this.cbFrontMode = new System.Windows.Forms.ComboBox();
            this.cbSplashScreen = new System.Windows.Forms.ComboBox();
            this.chbFrontFullScreen = new System.Windows.Forms.CheckBox();
            this.lblStartAppHelp = new System.Windows.Forms.Label();
            this.tpDictionary = new System.Windows.Forms.TabPage();
            this.pBottomButtons = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.tlpMain.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpSettings.SuspendLayout();
            this.tlpSettings.SuspendLayout();
            this.pBottomButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpMain.Controls.Add(this.lblProductName, 0, 0);
            this.tlpMain.Controls.Add(this.tcMain, 0, 1);
            this.tlpMain.Controls.Add(this.pBottomButtons, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.Size = new System.Drawing.Size(800, 478);
            this.tlpMain.TabIndex = 0;
            // 
            // lblProductName
            // 
            this.lblProductName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tlpMain.SetColumnSpan(this.lblProductName, 2);
            this.lblProductName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProductName.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblProductName.ForeColor = System.Drawing.Color.White;
            this.lblProductName.Image = ((System.Drawing.Image)(resources.GetObject("lblProductName.Image")));
            this.lblProductName.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProductName.Location = new System.Drawing.Point(0, 0);
            this.lblProductName.Margin = new System.Windows.Forms.Padding(0);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.lblProductName.Size = new System.Drawing.Size(800, 60);
            this.lblProductName.TabIndex = 27;
            this.lblProductName.Text = "Мастер настройки базы данных";
            this.lblProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tcMain
            // 
            this.tcMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tlpMain.SetColumnSpan(this.tcMain, 2);
            this.tcMain.Controls.Add(this.tpSettings);
            this.tcMain.Controls.Add(this.tpDictionary);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.ItemSize = new System.Drawing.Size(0, 1);
            this.tcMain.Location = new System.Drawing.Point(0, 60);
            this.tcMain.Margin = new System.Windows.Forms.Padding(0);
            this.tcMain.Name = "tcMain";
            this.tcMain.Padding = new System.Drawing.Point(0, 0);
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(800, 368);
            this.tcMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tcMain.TabIndex = 29;
            // 
            // tpSettings
            // 
            this.tpSettings.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpSettings.Controls.Add(this.tlpSettings);
            this.tpSettings.Location = new System.Drawing.Point(4, 5);
            this.tpSettings.Margin = new System.Windows.Forms.Padding(0);
            this.tpSettings.Name = "tpSettings";
            this.tpSettings.Size = new System.Drawing.Size(792, 359);
            this.tpSettings.TabIndex = 0;
            // 
            // tlpSettings
            // 
            this.tlpSettings.BackColor = System.Drawing.Color.Transparent;
            this.tlpSettings.ColumnCount = 2;
            this.tlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 215F));
            this.tlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSettings.Controls.Add(this.lblStartApp, 0, 0);
            this.tlpSettings.Controls.Add(this.lblFrontMode, 0, 2);
            this.tlpSettings.Controls.Add(this.lblSplashScreen, 0, 4);
            this.tlpSettings.Controls.Add(this.lblFrontFullScreen, 0, 6);
            this.tlpSettings.Controls.Add(this.cbStartApp, 1, 0);
            this.tlpSettings.Controls.Add(this.cbFrontMode, 1, 2);
            this.tlpSettings.Controls.Add(this.cbSplashScreen, 1, 4);
            this.tlpSettings.Controls.Add(this.chbFrontFullScreen, 1, 6);
            this.tlpSettings.Controls.Add(this.lblStartAppHelp, 0, 8);
            this.tlpSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSettings.Location = new System.Drawing.Point(0, 0);
            this.tlpSettings.Name = "tlpSettings";
            this.tlpSettings.RowCount = 9;
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlpSettings.Size = new System.Drawing.Size(792, 359);
            this.tlpSettings.TabIndex = 0;
            // 
            // lblStartApp
            // 
            this.lblStartApp.BackColor = System.Drawing.Color.Gray;
            this.lblStartApp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStartApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartApp.ForeColor = System.Drawing.Color.White;
            this.lblStartApp.Location = new System.Drawing.Point(0, 0);
            this.lblStartApp.Margin = new System.Windows.Forms.Padding(0);
            this.lblStartApp.Name = "lblStartApp";
            this.lblStartApp.Size = new System.Drawing.Size(215, 30);
            this.lblStartApp.TabIndex = 0;
            this.lblStartApp.Text = "Запускать при старте";
            this.lblStartApp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFrontMode
            // 
            this.lblFrontMode.BackColor = System.Drawing.Color.Gray;
            this.lblFrontMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFrontMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFrontMode.ForeColor = System.Drawing.Color.White;
            this.lblFrontMode.Location = new System.Drawing.Point(0, 43);
            this.lblFrontMode.Margin = new System.Windows.Forms.Padding(0);
            this.lblFrontMode.Name = "lblFrontMode";
            this.lblFrontMode.Size = new System.Drawing.Size(215, 30);
            this.lblFrontMode.TabIndex = 1;
            this.lblFrontMode.Text = "Режим работы фронта";
            this.lblFrontMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSplashScreen
            // 
            this.lblSplashScreen.BackColor = System.Drawing.Color.Gray;
            this.lblSplashScreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSplashScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSplashScreen.ForeColor = System.Drawing.Color.White;
            this.lblSplashScreen.Location = new System.Drawing.Point(0, 86);
            this.lblSplashScreen.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplashScreen.Name = "lblSplashScreen";
            this.lblSplashScreen.Size = new System.Drawing.Size(215, 30);
            this.lblSplashScreen.TabIndex = 2;
            this.lblSplashScreen.Text = "Заставка";
            this.lblSplashScreen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFrontFullScreen
            // 
            this.lblFrontFullScreen.BackColor = System.Drawing.Color.Gray;
            this.lblFrontFullScreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFrontFullScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFrontFullScreen.ForeColor = System.Drawing.Color.White;
            this.lblFrontFullScreen.Location = new System.Drawing.Point(0, 129);
            this.lblFrontFullScreen.Margin = new System.Windows.Forms.Padding(0);
            this.lblFrontFullScreen.Name = "lblFrontFullScreen";
            this.lblFrontFullScreen.Size = new System.Drawing.Size(215, 32);
            this.lblFrontFullScreen.TabIndex = 3;
            this.lblFrontFullScreen.Text = "Фронт на весь экран";
            this.lblFrontFullScreen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbStartApp
            // 
            this.cbStartApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbStartApp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartApp.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbStartApp.FormattingEnabled = true;
            this.cbStartApp.Location = new System.Drawing.Point(218, 3);
            this.cbStartApp.Name = "cbStartApp";
            this.cbStartApp.Size = new System.Drawing.Size(571, 25);
            this.cbStartApp.TabIndex = 8;
            // 
            // cbFrontMode
            // 
            this.cbFrontMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbFrontMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontMode.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbFrontMode.FormattingEnabled = true;
            this.cbFrontMode.Location = new System.Drawing.Point(218, 46);
            this.cbFrontMode.Name = "cbFrontMode";
            this.cbFrontMode.Size = new System.Drawing.Size(571, 25);
            this.cbFrontMode.TabIndex = 9;
            // 
            // cbSplashScreen
            // 
            this.cbSplashScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSplashScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSplashScreen.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbSplashScreen.FormattingEnabled = true;
            this.cbSplashScreen.Location = new System.Drawing.Point(218, 89);
            this.cbSplashScreen.Name = "cbSplashScreen";
            this.cbSplashScreen.Size = new System.Drawing.Size(571, 25);
            this.cbSplashScreen.TabIndex = 10;
            // 
            // chbFrontFullScreen
            // 
            this.chbFrontFullScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbFrontFullScreen.Location = new System.Drawing.Point(218, 132);
            this.chbFrontFullScreen.Name = "chbFrontFullScreen";
            this.chbFrontFullScreen.Size = new System.Drawing.Size(571, 26);
            this.chbFrontFullScreen.TabIndex = 11;
            this.chbFrontFullScreen.Text = "Отключено";
            this.chbFrontFullScreen.UseVisualStyleBackColor = true;
            this.chbFrontFullScreen.CheckedChanged += new System.EventHandler(this.chbFrontFullScreen_CheckedChanged);
            // 
            // lblStartAppHelp
            // 
            this.lblStartAppHelp.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblStartAppHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpSettings.SetColumnSpan(this.lblStartAppHelp, 2);
            this.lblStartAppHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartAppHelp.ForeColor = System.Drawing.Color.Black;
            this.lblStartAppHelp.Location = new System.Drawing.Point(3, 307);
            this.lblStartAppHelp.Margin = new System.Windows.Forms.Padding(3);
            this.lblStartAppHelp.Name = "lblStartAppHelp";
            this.lblStartAppHelp.Size = new System.Drawing.Size(786, 49);
            this.lblStartAppHelp.TabIndex = 4;
            this.lblStartAppHelp.Text = "Выбранные настройки действуют только на текущем компьютере";
            this.lblStartAppHelp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpDictionary
            // 
            this.tpDictionary.Location = new System.Drawing.Point(4, 5);
            this.tpDictionary.Margin = new System.Windows.Forms.Padding(0);
            this.tpDictionary.Name = "tpDictionary";
            this.tpDictionary.Size = new System.Drawing.Size(792, 359);
            this.tpDictionary.TabIndex = 1;
            this.tpDictionary.UseVisualStyleBackColor = true;
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = System.Drawing.Color.White;
            this.pBottomButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.pBottomButtons, 3);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottomButtons.Location = new System.Drawing.Point(0, 428);
            this.pBottomButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new System.Drawing.Size(800, 50);
            this.pBottomButtons.TabIndex = 30;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.DarkOrange;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(596, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(200, 44);
            this.btnSave.TabIndex = 28;
            this.btnSave.Text = "Далее";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FStepMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 478);
            this.Controls.Add(this.tlpMain);
            this.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FStepMaster";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Мастер настройки базы данных";
            this.tlpMain.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.tpSettings.ResumeLayout(false);
            this.tlpSettings.ResumeLayout(false);
            this.pBottomButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpSettings;
        private System.Windows.Forms.TabPage tpDictionary;
        private System.Windows.Forms.TableLayoutPanel tlpSettings;
        private System.Windows.Forms.Label lblStartApp;
        private System.Windows.Forms.Label lblFrontMode;
        private System.Windows.Forms.Label lblSplashScreen;
        private System.Windows.Forms.Label lblFrontFullScreen;
        private System.Windows.Forms.Label lblStartAppHelp;
        private System.Windows.Forms.ComboBox cbStartApp;
        private System.Windows.Forms.ComboBox cbFrontMode;
        private System.Windows.Forms.ComboBox cbSplashScreen;
        private System.Windows.Forms.CheckBox chbFrontFullScreen;
        private System.Windows.Forms.Panel pBottomButtons;
    }
}
