/*
 * Collects an email or phone and an organisation name in a modal dialog, then requests a standard
 * licence for the device code passed to the constructor. The search button inside the email box
 * fills in the name from the licence service. The request button confirms suspicious names, sends
 * the request and closes with OK only on success. Cancel closes the dialog through its preset
 * DialogResult.
 */
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using LormeVan.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Licensing
{
    /// <summary>
    /// Modal dialog; OK means a licence was requested for deviceId.
    /// </summary>
    public class FLicenseClient : Form
    {
        /// <summary>
        /// код устройства, с которого идёт запрос
        /// </summary>
        private string deviceId;

        private IContainer components;
        private TableLayoutPanel tlpMain;
        private Panel pBottomButtons;
        private Button btnGetLicense;
        private Button btnCancel;
        private Label lblNameHelp;
        private KryptonTextBox ktbEmail;
        private ButtonSpecAny bsaSearch;
        private KryptonGroupBox kgbEmail;
        /// <summary>
        /// Has no click handler; it only shows an image beside the email field.
        /// </summary>
        private ButtonSpecAny buttonSpecAny1;
        private Label lblEmailHelp;
        private TableLayoutPanel tlpEmail;
        private Label lblEmailHelp2;
        private KryptonGroupBox kgbName;
        private KryptonTextBox ktbName;
        private Label lblCommonHelp;
        private ButtonSpecAny bsaNameIcon;

        /// <summary>
        /// The device code is stored without checks and is read only when the request is sent, so
        /// an empty or null code is passed on unchanged.
        /// </summary>
        public FLicenseClient(string deviceId)
        {
            this.deviceId = deviceId;
            InitializeComponent();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The name field is overwritten only when the lookup succeeds; otherwise the user's
            // text is kept.
            if (LicenseAPI.GetClient(ktbEmail.Text, out string name))
            {
                ktbName.Text = name;
            }
        }

        private void btnGetLicense_Click(object sender, EventArgs e)
        {
            // Each check returns before anything is sent unless the user answers Yes; a name with
            // "@" suggests the email was typed into the name field.
            if (ktbName.Text.Contains("@") && MessageBox.Show(this, "Название организации содержит символ @, данные точно указаны правильно?", "Внимание", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // Only a value that parses above zero asks again, so "0" or a negative number passes
            // without a prompt.
            if (ConvertString.ToInt(ktbName.Text) > 0 && MessageBox.Show(this, "Название организации содержит только числовое значение, данные точно указаны правильно?", "Внимание", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // On failure the dialog stays open with the entered data, and nothing is logged.
            if (!LicenseAPI.GetStandartLicense(deviceId, ktbName.Text, ktbEmail.Text))
            {
                return;
            }

            ApplicationLog.AddWithSource(CurrentSettings_v2.DeviceInfo, "TeltaRex License");
            // Setting DialogResult closes the modal dialog; the log entry above is written only
            // after a successful request.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Releases the component container when disposing from code, then lets the base form free
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a one-column table: the email group (133 px), the name group (126 px), the help
        /// label in the remaining height and the button panel (50 px). Layout stays suspended until
        /// every property is set, so it is computed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FLicenseClient));
            tlpMain = new TableLayoutPanel();
            pBottomButtons = new Panel();
            btnGetLicense = new Button();
            btnCancel = new Button();
            lblNameHelp = new Label();
            kgbEmail = new KryptonGroupBox();
            tlpEmail = new TableLayoutPanel();
            lblEmailHelp2 = new Label();
            ktbEmail = new KryptonTextBox();
            bsaSearch = new ButtonSpecAny();
            buttonSpecAny1 = new ButtonSpecAny();
            lblEmailHelp = new Label();
            kgbName = new KryptonGroupBox();
            ktbName = new KryptonTextBox();
            lblCommonHelp = new Label();
            bsaNameIcon = new ButtonSpecAny();
            tlpMain.SuspendLayout();
            pBottomButtons.SuspendLayout();
            ((ISupportInitialize)kgbEmail).BeginInit();
            ((ISupportInitialize)kgbEmail.Panel).BeginInit();
            kgbEmail.Panel.SuspendLayout();
            kgbEmail.SuspendLayout();
            tlpEmail.SuspendLayout();
            ((ISupportInitialize)kgbName).BeginInit();
            ((ISupportInitialize)kgbName.Panel).BeginInit();
            kgbName.Panel.SuspendLayout();
            kgbName.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(pBottomButtons, 0, 3);
            tlpMain.Controls.Add(kgbEmail, 0, 0);
            tlpMain.Controls.Add(kgbName, 0, 1);
            tlpMain.Controls.Add(lblCommonHelp, 0, 2);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.Padding = new Padding(3, 0, 3, 3);
            tlpMain.RowCount = 4;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 133F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 126F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpMain.Size = new Size(379, 373);
            tlpMain.TabIndex = 0;
            // 
            // pBottomButtons
            // 
            pBottomButtons.BackColor = Color.Transparent;
            pBottomButtons.Controls.Add(btnGetLicense);
            pBottomButtons.Controls.Add(btnCancel);
            pBottomButtons.Dock = DockStyle.Fill;
            pBottomButtons.Location = new Point(3, 320);
            pBottomButtons.Margin = new Padding(0);
            pBottomButtons.Name = "pBottomButtons";
            pBottomButtons.Size = new Size(373, 50);
            pBottomButtons.TabIndex = 37;
            // 
            // btnGetLicense
            // 
            btnGetLicense.BackColor = Color.DarkOrange;
            btnGetLicense.Cursor = Cursors.Hand;
            btnGetLicense.FlatAppearance.BorderSize = 0;
            btnGetLicense.FlatStyle = FlatStyle.Flat;
            btnGetLicense.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnGetLicense.ForeColor = Color.White;
            btnGetLicense.Location = new Point(3, 3);
            btnGetLicense.Name = "btnGetLicense";
            btnGetLicense.Size = new Size(140, 44);
            btnGetLicense.TabIndex = 13;
            btnGetLicense.Text = "Запрос лицензии";
            btnGetLicense.UseVisualStyleBackColor = false;
            btnGetLicense.Click += new EventHandler(btnGetLicense_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.BackColor = Color.Firebrick;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(230, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(140, 44);
            btnCancel.TabIndex = 12;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // lblNameHelp
            // 
            lblNameHelp.BackColor = Color.Transparent;
            lblNameHelp.Dock = DockStyle.Fill;
            lblNameHelp.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblNameHelp.ForeColor = Color.DimGray;
            lblNameHelp.Location = new Point(3, 27);
            lblNameHelp.Margin = new Padding(3);
            lblNameHelp.Name = "lblNameHelp";
            lblNameHelp.Size = new Size(357, 69);
            lblNameHelp.TabIndex = 43;
            lblNameHelp.Text = "Указывайте понятное наименование организации (клиента), например: \r\n- ИП Горбунков Семён Семёнович;\r\n- ООО \"Афоня\";";
            // 
            // kgbEmail
            // 
            kgbEmail.CaptionStyle = LabelStyle.GroupBoxCaption;
            kgbEmail.Dock = DockStyle.Fill;
            kgbEmail.GroupBackStyle = PaletteBackStyle.ControlGroupBox;
            kgbEmail.GroupBorderStyle = PaletteBorderStyle.ControlGroupBox;
            kgbEmail.Location = new Point(6, 3);
            kgbEmail.Name = "kgbEmail";
            kgbEmail.PaletteMode = PaletteMode.Global;
            kgbEmail.Panel.Controls.Add(tlpEmail);
            kgbEmail.Panel.Padding = new Padding(3, 0, 3, 0);
            kgbEmail.Size = new Size(367, 127);
            kgbEmail.TabIndex = 45;
            kgbEmail.Values.Heading = "Email или телефон";
            // 
            // tlpEmail
            // 
            tlpEmail.BackColor = Color.Transparent;
            tlpEmail.ColumnCount = 1;
            tlpEmail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpEmail.Controls.Add(lblEmailHelp2, 0, 2);
            tlpEmail.Controls.Add(ktbEmail, 0, 0);
            tlpEmail.Controls.Add(lblEmailHelp, 0, 1);
            tlpEmail.Dock = DockStyle.Fill;
            tlpEmail.Location = new Point(3, 0);
            tlpEmail.Name = "tlpEmail";
            tlpEmail.RowCount = 3;
            tlpEmail.RowStyles.Add(new RowStyle());
            tlpEmail.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            tlpEmail.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpEmail.Size = new Size(357, 103);
            tlpEmail.TabIndex = 46;
            // 
            // lblEmailHelp2
            // 
            lblEmailHelp2.BackColor = Color.Transparent;
            lblEmailHelp2.Dock = DockStyle.Fill;
            lblEmailHelp2.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblEmailHelp2.ForeColor = Color.Firebrick;
            lblEmailHelp2.Location = new Point(3, 66);
            lblEmailHelp2.Name = "lblEmailHelp2";
            lblEmailHelp2.Size = new Size(351, 37);
            lblEmailHelp2.TabIndex = 46;
            lblEmailHelp2.Text = "❗\uFE0F Для вашего удобства указывайте данные клиента, а не своей компании.";
            // 
            // ktbEmail
            // 
            ktbEmail.ButtonSpecs.AddRange(new ButtonSpecAny[] { bsaSearch, buttonSpecAny1 });
            ktbEmail.Dock = DockStyle.Fill;
            ktbEmail.Location = new Point(3, 3);
            ktbEmail.Name = "ktbEmail";
            ktbEmail.Size = new Size(351, 24);
            ktbEmail.TabIndex = 44;
            // 
            // bsaSearch
            // 
            bsaSearch.Image = Properties.Resources.Search16;
            bsaSearch.Style = PaletteButtonStyle.Inherit;
            bsaSearch.Text = "Поиск";
            bsaSearch.ToolTipStyle = LabelStyle.ToolTip;
            bsaSearch.Type = PaletteButtonSpecStyle.Generic;
            bsaSearch.UniqueName = "121309e7860e456a9920369c1d71e93a";
            bsaSearch.Click += new EventHandler(btnSearch_Click);
            // 
            // buttonSpecAny1
            // 
            buttonSpecAny1.Edge = PaletteRelativeEdgeAlign.Inherit;
            buttonSpecAny1.Enabled = ButtonEnabled.Container;
            buttonSpecAny1.Image = (Image)resources.GetObject("buttonSpecAny1.Image");
            buttonSpecAny1.Style = PaletteButtonStyle.Inherit;
            buttonSpecAny1.ToolTipStyle = LabelStyle.ToolTip;
            buttonSpecAny1.Type = PaletteButtonSpecStyle.Generic;
            buttonSpecAny1.UniqueName = "130cb87e2c664cf0a334f69c73ad899f";
            // 
            // lblEmailHelp
            // 
            lblEmailHelp.BackColor = Color.Transparent;
            lblEmailHelp.Dock = DockStyle.Fill;
            lblEmailHelp.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblEmailHelp.ForeColor = Color.DimGray;
            lblEmailHelp.Location = new Point(3, 30);
            lblEmailHelp.Name = "lblEmailHelp";
            lblEmailHelp.Size = new Size(351, 36);
            lblEmailHelp.TabIndex = 45;
            lblEmailHelp.Text = "Лицензия выдаётся по коду оборудования и закрепляется за указанным email (телефоном).";
            lblEmailHelp.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // kgbName
            // 
            kgbName.CaptionStyle = LabelStyle.GroupBoxCaption;
            kgbName.Dock = DockStyle.Fill;
            kgbName.GroupBackStyle = PaletteBackStyle.ControlGroupBox;
            kgbName.GroupBorderStyle = PaletteBorderStyle.ControlGroupBox;
            kgbName.Location = new Point(6, 136);
            kgbName.Name = "kgbName";
            kgbName.PaletteMode = PaletteMode.Global;
            kgbName.Panel.Controls.Add(lblNameHelp);
            kgbName.Panel.Controls.Add(ktbName);
            kgbName.Panel.Padding = new Padding(3, 3, 3, 0);
            kgbName.Size = new Size(367, 120);
            kgbName.TabIndex = 46;
            kgbName.Values.Heading = "Название организации";
            // 
            // ktbName
            // 
            ktbName.ButtonSpecs.AddRange(new ButtonSpecAny[] { bsaNameIcon });
            ktbName.Dock = DockStyle.Top;
            ktbName.Location = new Point(3, 3);
            ktbName.Name = "ktbName";
            ktbName.Size = new Size(357, 24);
            ktbName.StateCommon.Content.Padding = new Padding(3);
            ktbName.TabIndex = 0;
            ktbName.Tag = "";
            // 
            // lblCommonHelp
            // 
            lblCommonHelp.Dock = DockStyle.Fill;
            lblCommonHelp.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblCommonHelp.ForeColor = Color.Black;
            lblCommonHelp.Location = new Point(6, 259);
            lblCommonHelp.Name = "lblCommonHelp";
            lblCommonHelp.Size = new Size(367, 61);
            lblCommonHelp.TabIndex = 47;
            lblCommonHelp.Text = "Выданные лицензии и другую информацию вы можете найти в личном кабинете:\r\ncabinet.example";
            lblCommonHelp.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bsaNameIcon
            // 
            bsaNameIcon.Edge = PaletteRelativeEdgeAlign.Inherit;
            bsaNameIcon.Enabled = ButtonEnabled.Container;
            bsaNameIcon.Image = (Image)resources.GetObject("bsaNameIcon.Image");
            bsaNameIcon.Style = PaletteButtonStyle.Inherit;
            bsaNameIcon.ToolTipStyle = LabelStyle.ToolTip;
            bsaNameIcon.Type = PaletteButtonSpecStyle.Generic;
            bsaNameIcon.UniqueName = "db0521d87f93436eb4eb609596ac13ac";
            // 
            // FLicenseClient
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(249, 241, 236);
            ClientSize = new Size(379, 373);
            Controls.Add(tlpMain);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FLicenseClient";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Клиент";
            tlpMain.ResumeLayout(false);
            pBottomButtons.ResumeLayout(false);
            ((ISupportInitialize)kgbEmail.Panel).EndInit();
            kgbEmail.Panel.ResumeLayout(false);
            ((ISupportInitialize)kgbEmail).EndInit();
            kgbEmail.ResumeLayout(false);
            tlpEmail.ResumeLayout(false);
            tlpEmail.PerformLayout();
            ((ISupportInitialize)kgbName.Panel).EndInit();
            kgbName.Panel.ResumeLayout(false);
            kgbName.Panel.PerformLayout();
            ((ISupportInitialize)kgbName).EndInit();
            kgbName.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
