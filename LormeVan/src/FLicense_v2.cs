/*
 * A Windows Forms dialog that shows the license status and offers several ways to get a license:
 * generating a hardware device id (also copied to the clipboard), asking for a demo license,
 * online activation after a login, or loading a key from the clipboard or a file. The device id
 * shown in lblDeviceId is the value later sent to the demo and online activation calls. After each
 * license action, PreparingInfo redraws the status from LicenseInfo.Name. On every close, the
 * token is cleared and the license is checked again; a failed check exits the whole application
 * instead of returning to the caller.
 */
namespace LormeVan
{
    using LormeVan.BusinesLogic;
    using LormeVan.BusinesLogic.API;
    using LormeVan.TeltaRex.Licensing;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    public class FLicense_v2 : Form
    {
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private Button btnLogin;
        private Label lblProductName;
        private Label lblVersion;
        private GroupBox gbDeviceId;
        private Button btnGetDeviceId;
        private Label lblDeviceId;
        private TableLayoutPanel tlpInfo;
        private Label lblLicenseInfo;
        private Panel pBottomButtons;
        private Button btnSpecial;
        private Button btnDemoLicense;
        private Button btnFileOrBufferLicence;
        private Button btnOnlineActivation;
        private OpenFileDialog ofdLic;
        private Button btnOpenFolder;

        /// <summary>
        /// Generates the device id with isMessage false, unlike the button path, then fills the
        /// labels; the status label reflects LicenseInfo.Name as it is when the form opens.
        /// </summary>
        public FLicense_v2(bool isCheckLicense = false)
        {
            this.InitializeComponent();
            this.lblVersion.Text = CurrentSettings_v2.SoftwareVersion;
            GetDeviceId(false);
            lblProductName.Text = this.AssemblyProduct;

            PreparingInfo();
        }

        #region Methods

        private string AssemblyVersion
        {
            get
            {
                var version = Assembly.GetExecutingAssembly().GetName().Version;

                return version.ToString();
            }
        }

        /// <summary>
        /// Returns an empty string when the assembly has no AssemblyProductAttribute, leaving the
        /// product label blank.
        /// </summary>
        private string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }

                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        /// <summary>
        /// Falls back to the "not received" text when Name is null, empty or whitespace; called
        /// after each license attempt, whether it succeeded or not.
        /// </summary>
        private void PreparingInfo()
        {
            lblLicenseInfo.Text = string.IsNullOrWhiteSpace(LicenseInfo.Name) ? "Лицензия не получена!" : LicenseInfo.Name;
        }

        /// <summary>
        /// Both failure paths reset the label, so the demo and online activation handlers then send
        /// that fixed string rather than an earlier id.
        /// </summary>
        private void GetDeviceId(bool isMessage = true)
        {
            try
            {
                if (!HardwareInfo.GetDeviceId())
                {
                    lblDeviceId.Text = "0000000000000000000000000000000000000000";
                    AppLogs.MessageLog("Не удалось сгенерировать код оборудования. Попробуйте ещё раз выполнить генерацию.", ELogStatus.Error, isMessage);

                    return;
                }

                lblDeviceId.Text = HardwareInfo.deviceId;

                // Clipboard.SetText can throw when another process holds the clipboard; catching
                // it here keeps the generated id on the label and reports only the copy failure.
                try
                {
                    Clipboard.SetText(HardwareInfo.deviceId);
                }
                catch
                {
                    AppLogs.MessageLog("Не удалось скопиировать код оборудования в буфер обмена. Попробуйте ещё раз выполнить генерацию.", ELogStatus.Error, isMessage);
                }
            }
            catch (Exception ex)
            {
                lblDeviceId.Text = "0000000000000000000000000000000000000000";
                AppLogs.MessageLog("Не удалось сгенерировать код оборудования. Попробуйте ещё раз выполнить генерацию.", ELogStatus.Error, isMessage);
                AppLogs.MessageLog(ex, "", ELogStatus.Error, false, true);

                return;
            }
        }

        #endregion

        #region Events

        #region Buttons

        private void btnGetDeviceId_Click(object sender, EventArgs e)
        {
            GetDeviceId();
        }

        private void btnDemoLicense_Click(object sender, EventArgs e)
        {
            // The result of CheckLicense is ignored; the label is refreshed only when the demo
            // request returns true.
            if (LicenseAPI.GetDemoLicense(lblDeviceId.Text, this.AssemblyVersion))
            {
                LicenseAPI.CheckLicense();
                PreparingInfo();
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            using (FLogin f = new FLogin())
            {
                // Cancelling the login hides the online activation button again, even if an
                // earlier login had shown it.
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    btnOnlineActivation.Visible = false;

                    return;
                }

                btnOnlineActivation.Visible = true;
            }
        }

        private void btnSpecial_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs for every close path, including btnSpecial and the window's close box, so
        /// DialogResult always ends up as OK or Cancel from this check.
        /// </summary>
        private void FLicense_v2_FormClosing(object sender, FormClosingEventArgs e)
            {
            LicenseAPI.ClearToken();

            if (!LicenseAPI.CheckLicense())
            {
                this.DialogResult = DialogResult.Cancel;
                // Application.Exit closes this form again: the check is not run a second time.
                FormClosing -= FLicense_v2_FormClosing;
                Application.Exit();
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        private void btnOnlineActivation_Click(object sender, EventArgs e)
        {
            // The online activation dialog gets the device id as shown on the label; the license
            // is rechecked and the label refreshed only when it returns OK.
            using (FLicenseClient f = new FLicenseClient(lblDeviceId.Text))
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    LicenseAPI.CheckLicense();
                    PreparingInfo();
                    return;
                }
            }
        }

        private void btnFileOrBufferLicence_Click(object sender, EventArgs e)
        {
            try
            {
                string sKeyLic = string.Empty;

                // Clipboard text takes priority over the file dialog, and the clipboard is cleared
                // once read, so the same key is not picked up on the next click.
                if (Clipboard.ContainsText())
                {
                    sKeyLic = Clipboard.GetText();
                    Clipboard.Clear();
                }

                if (string.IsNullOrWhiteSpace(sKeyLic))
                {
                    if (ofdLic.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {
                        sKeyLic = File.ReadAllText(ofdLic.FileName);
                    }
                }

                // The key is saved only after CheckLicense accepts it; a rejected key refreshes
                // the label and is not written.
                if (!LicenseAPI.CheckLicense(sKeyLic))
                {
                    PreparingInfo();
                    return;
                }

                // Plain concatenation: PathDataApp must end with a directory separator, or the
                // file name is joined onto the folder name.
                File.WriteAllText(Paths.PathDataApp + "uno.lic", sKeyLic, Encoding.UTF8);
                PreparingInfo();
            }
            catch (Exception ex)
            {
                // Any failure, including a file read error, clears the clipboard and logs the
                // exception with a user-facing message.
                Clipboard.Clear();
                AppLogs.MessageLog(ex, "Возникла неопознанная ошибка при проверке лицензии.", ELogStatus.Error, true, true);
            }
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            // Tells the user which of the two file names is current before the data folder is
            // opened in the shell.
            MessageBox.Show("✅ Актуальный файл лицензии: uno.lic\n⚠\uFE0F Устаревший файл лицензии: License.lic", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);

            System.Diagnostics.Process.Start(Paths.PathDataApp);
        }

        #endregion

        #endregion

        #region FormControls

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base Form.Dispose also disposes the child controls in Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FLicense_v2));
            this.tlpMain = new TableLayoutPanel();
            this.btnOnlineActivation = new Button();
            this.pBottomButtons = new Panel();
            this.btnSpecial = new Button();
            this.gbDeviceId = new GroupBox();
            this.btnGetDeviceId = new Button();
            this.lblDeviceId = new Label();
            this.tlpInfo = new TableLayoutPanel();
            this.lblVersion = new Label();
            this.btnLogin = new Button();
            this.lblProductName = new Label();
            this.lblLicenseInfo = new Label();
            this.btnDemoLicense = new Button();
            this.btnFileOrBufferLicence = new Button();
            this.ofdLic = new OpenFileDialog();
            this.btnOpenFolder = new Button();
            this.tlpMain.SuspendLayout();
            this.pBottomButtons.SuspendLayout();
            this.gbDeviceId.SuspendLayout();
            this.tlpInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.btnOnlineActivation, 0, 3);
            this.tlpMain.Controls.Add(this.pBottomButtons, 0, 4);
            this.tlpMain.Controls.Add(this.gbDeviceId, 0, 1);
            this.tlpMain.Controls.Add(this.tlpInfo, 0, 0);
            this.tlpMain.Controls.Add(this.btnDemoLicense, 0, 2);
            this.tlpMain.Controls.Add(this.btnFileOrBufferLicence, 1, 2);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 75F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlpMain.Size = new Size(499, 321);
            this.tlpMain.TabIndex = 0;
            // 
            // btnOnlineActivation
            // 
            this.btnOnlineActivation.BackColor = Color.DarkOrange;
            this.tlpMain.SetColumnSpan(this.btnOnlineActivation, 2);
            this.btnOnlineActivation.Cursor = Cursors.Hand;
            this.btnOnlineActivation.Dock = DockStyle.Fill;
            this.btnOnlineActivation.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnOnlineActivation.ForeColor = Color.White;
            this.btnOnlineActivation.Location = new Point(3, 214);
            this.btnOnlineActivation.Name = "btnOnlineActivation";
            this.btnOnlineActivation.Size = new Size(493, 54);
            this.btnOnlineActivation.TabIndex = 38;
            this.btnOnlineActivation.Text = "Онлай активация";
            this.btnOnlineActivation.UseVisualStyleBackColor = false;
            this.btnOnlineActivation.Visible = false;
            this.btnOnlineActivation.Click += new System.EventHandler(this.btnOnlineActivation_Click);
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = Color.White;
            this.tlpMain.SetColumnSpan(this.pBottomButtons, 2);
            this.pBottomButtons.Controls.Add(this.btnSpecial);
            this.pBottomButtons.Dock = DockStyle.Fill;
            this.pBottomButtons.Location = new Point(0, 271);
            this.pBottomButtons.Margin = new Padding(0);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new Size(499, 50);
            this.pBottomButtons.TabIndex = 35;
            // 
            // btnSpecial
            // 
            this.btnSpecial.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnSpecial.BackColor = Color.Firebrick;
            this.btnSpecial.Cursor = Cursors.Hand;
            this.btnSpecial.FlatAppearance.BorderSize = 0;
            this.btnSpecial.FlatStyle = FlatStyle.Flat;
            this.btnSpecial.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSpecial.ForeColor = Color.White;
            this.btnSpecial.Location = new Point(3, 3);
            this.btnSpecial.Name = "btnSpecial";
            this.btnSpecial.Size = new Size(493, 44);
            this.btnSpecial.TabIndex = 12;
            this.btnSpecial.Text = "Закрыть";
            this.btnSpecial.UseVisualStyleBackColor = false;
            this.btnSpecial.Click += new System.EventHandler(this.btnSpecial_Click);
            // 
            // gbDeviceId
            // 
            this.gbDeviceId.BackColor = Color.WhiteSmoke;
            this.tlpMain.SetColumnSpan(this.gbDeviceId, 2);
            this.gbDeviceId.Controls.Add(this.btnGetDeviceId);
            this.gbDeviceId.Controls.Add(this.lblDeviceId);
            this.gbDeviceId.Dock = DockStyle.Fill;
            this.gbDeviceId.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.gbDeviceId.Location = new Point(3, 78);
            this.gbDeviceId.Name = "gbDeviceId";
            this.gbDeviceId.Size = new Size(493, 70);
            this.gbDeviceId.TabIndex = 31;
            this.gbDeviceId.TabStop = false;
            this.gbDeviceId.Text = "Код оборудования";
            // 
            // btnGetDeviceId
            // 
            this.btnGetDeviceId.BackColor = Color.DarkOrange;
            this.btnGetDeviceId.Cursor = Cursors.Hand;
            this.btnGetDeviceId.Dock = DockStyle.Right;
            this.btnGetDeviceId.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnGetDeviceId.ForeColor = Color.White;
            this.btnGetDeviceId.Location = new Point(249, 17);
            this.btnGetDeviceId.Name = "btnGetDeviceId";
            this.btnGetDeviceId.Size = new Size(241, 50);
            this.btnGetDeviceId.TabIndex = 1;
            this.btnGetDeviceId.Text = "Генерация";
            this.btnGetDeviceId.UseVisualStyleBackColor = false;
            this.btnGetDeviceId.Click += new System.EventHandler(this.btnGetDeviceId_Click);
            // 
            // lblDeviceId
            // 
            this.lblDeviceId.Dock = DockStyle.Left;
            this.lblDeviceId.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblDeviceId.Location = new Point(3, 17);
            this.lblDeviceId.Name = "lblDeviceId";
            this.lblDeviceId.Size = new Size(235, 50);
            this.lblDeviceId.TabIndex = 0;
            this.lblDeviceId.Text = "0000000000000000000000000000000000000000";
            this.lblDeviceId.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tlpInfo
            // 
            this.tlpInfo.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tlpInfo.ColumnCount = 3;
            this.tlpMain.SetColumnSpan(this.tlpInfo, 2);
            this.tlpInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tlpInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tlpInfo.Controls.Add(this.lblVersion, 0, 2);
            this.tlpInfo.Controls.Add(this.btnLogin, 2, 0);
            this.tlpInfo.Controls.Add(this.lblProductName, 0, 1);
            this.tlpInfo.Controls.Add(this.lblLicenseInfo, 0, 3);
            this.tlpInfo.Controls.Add(this.btnOpenFolder, 1, 0);
            this.tlpInfo.Dock = DockStyle.Fill;
            this.tlpInfo.Location = new Point(0, 0);
            this.tlpInfo.Margin = new Padding(0);
            this.tlpInfo.Name = "tlpInfo";
            this.tlpInfo.RowCount = 5;
            this.tlpInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
            this.tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
            this.tlpInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpInfo.Size = new Size(499, 75);
            this.tlpInfo.TabIndex = 32;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Dock = DockStyle.Fill;
            this.lblVersion.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblVersion.ForeColor = Color.White;
            this.lblVersion.Location = new Point(0, 37);
            this.lblVersion.Margin = new Padding(0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Padding = new Padding(10, 0, 0, 0);
            this.lblVersion.Size = new Size(399, 15);
            this.lblVersion.TabIndex = 28;
            this.lblVersion.Text = "0.24.07.01";
            this.lblVersion.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnLogin.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnLogin.Cursor = Cursors.Hand;
            this.btnLogin.Dock = DockStyle.Fill;
            this.btnLogin.FlatAppearance.BorderColor = Color.White;
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatStyle = FlatStyle.Flat;
            this.btnLogin.Image = ((Image)(resources.GetObject("btnLogin.Image")));
            this.btnLogin.Location = new Point(452, 3);
            this.btnLogin.Name = "btnLogin";
            this.tlpInfo.SetRowSpan(this.btnLogin, 5);
            this.btnLogin.Size = new Size(44, 69);
            this.btnLogin.TabIndex = 27;
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lblProductName
            // 
            this.lblProductName.Dock = DockStyle.Fill;
            this.lblProductName.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblProductName.ForeColor = Color.White;
            this.lblProductName.Location = new Point(0, 7);
            this.lblProductName.Margin = new Padding(0);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Padding = new Padding(10, 0, 0, 0);
            this.lblProductName.Size = new Size(399, 30);
            this.lblProductName.TabIndex = 26;
            this.lblProductName.Text = "Название продукта";
            this.lblProductName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblLicenseInfo
            // 
            this.lblLicenseInfo.Dock = DockStyle.Fill;
            this.lblLicenseInfo.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblLicenseInfo.ForeColor = Color.DarkOrange;
            this.lblLicenseInfo.Location = new Point(0, 52);
            this.lblLicenseInfo.Margin = new Padding(0);
            this.lblLicenseInfo.Name = "lblLicenseInfo";
            this.lblLicenseInfo.Padding = new Padding(10, 0, 0, 0);
            this.lblLicenseInfo.Size = new Size(399, 15);
            this.lblLicenseInfo.TabIndex = 29;
            this.lblLicenseInfo.Text = "Лицензия не получена!";
            this.lblLicenseInfo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnDemoLicense
            // 
            this.btnDemoLicense.BackColor = Color.OliveDrab;
            this.btnDemoLicense.Cursor = Cursors.Hand;
            this.btnDemoLicense.Dock = DockStyle.Fill;
            this.btnDemoLicense.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnDemoLicense.ForeColor = Color.White;
            this.btnDemoLicense.Location = new Point(3, 154);
            this.btnDemoLicense.Name = "btnDemoLicense";
            this.btnDemoLicense.Size = new Size(243, 54);
            this.btnDemoLicense.TabIndex = 36;
            this.btnDemoLicense.Text = "Получить демо или восстановить лицензию";
            this.btnDemoLicense.UseVisualStyleBackColor = false;
            this.btnDemoLicense.Click += new System.EventHandler(this.btnDemoLicense_Click);
            // 
            // btnFileOrBufferLicence
            // 
            this.btnFileOrBufferLicence.BackColor = Color.DimGray;
            this.btnFileOrBufferLicence.Cursor = Cursors.Hand;
            this.btnFileOrBufferLicence.Dock = DockStyle.Fill;
            this.btnFileOrBufferLicence.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnFileOrBufferLicence.ForeColor = Color.White;
            this.btnFileOrBufferLicence.Location = new Point(252, 154);
            this.btnFileOrBufferLicence.Name = "btnFileOrBufferLicence";
            this.btnFileOrBufferLicence.Size = new Size(244, 54);
            this.btnFileOrBufferLicence.TabIndex = 37;
            this.btnFileOrBufferLicence.Text = "Загрузить лицензию с \r\nфайла или буфера обмена";
            this.btnFileOrBufferLicence.UseVisualStyleBackColor = false;
            this.btnFileOrBufferLicence.Click += new System.EventHandler(this.btnFileOrBufferLicence_Click);
            //
            // ofdLic
            //
            this.ofdLic.DefaultExt = "lic";
            this.ofdLic.FileName = "uno.lic";
            this.ofdLic.Filter = "Файл лицензии|*.lic";
            this.btnOpenFolder.Cursor = Cursors.Hand;
            this.btnOpenFolder.Dock = DockStyle.Fill;
            this.btnOpenFolder.FlatAppearance.BorderSize = 0;
            this.btnOpenFolder.FlatStyle = FlatStyle.Flat;
            this.btnOpenFolder.Image = ((Image)(resources.GetObject("btnOpenFolder.Image")));
            this.btnOpenFolder.Location = new Point(402, 3);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.tlpInfo.SetRowSpan(this.btnOpenFolder, 5);
            this.btnOpenFolder.Size = new Size(44, 69);
            this.btnOpenFolder.TabIndex = 30;
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // FLicense_v2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(499, 321);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FLicense_v2";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Лицензирование";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FLicense_v2_FormClosing);
            this.tlpMain.ResumeLayout(false);
            this.pBottomButtons.ResumeLayout(false);
            this.gbDeviceId.ResumeLayout(false);
            this.tlpInfo.ResumeLayout(false);
            this.tlpInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
