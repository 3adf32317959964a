/*
 * A borderless dialog collects a new customer's phone, name, email, birth date, gender and note,
 * checks the phone and name, and for the Yagoda bonus service sends them through
 * Yagoda_api.CreateCustomer. Save runs from the Save button or from F9/F11. On success it fills
 * the public partner field and sets DialogResult to OK, which the caller reads once the dialog
 * returns. Escape, the Cancel button and any other bonus service set Cancel and leave partner
 * null. Enter moves focus between fields through one shared KeyDown handler.
 */
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using LormeVan.BusinesLogic.API.Yagoda;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LormeVan.UI
{
    public class FCreatePartner : Form
    {
        /// <summary>Созданный клиент (FNewOrder)</summary>
        public Partner_v3 partner;
        /// <summary>
        /// Set once by the caller; only Yagoda lets Save go past its first check.
        /// </summary>
        private EBonusesService eBonusesService;
        private TableLayoutPanel tlpMain;
        private Label lblCaption;
        private Label lblPhone;
        private Label lblDisplayName;
        private Label lblEmail;
        private TextBox tbDisplayName;
        private TextBox tbEmail;
        private TextBox tbNote;
        private Label lblNote;
        private Label lblBirthDate;
        private DateTimePicker dtpBirthDate;
        private Label lblGender;
        private ComboBox cbGender;
        private Button btnCancel;
        private Button btnSave;
        private MaskedTextBox mtbPhone;
        private System.ComponentModel.IContainer components = null;

        public FCreatePartner(EBonusesService eBonusesService, string phone = "")
        {
            this.eBonusesService = eBonusesService;
            InitializeComponent();
            // Preselects the first gender item so Sex is never sent empty.
            cbGender.SelectedIndex = 0;

            if (!string.IsNullOrWhiteSpace(phone))
            {
                mtbPhone.Text = phone;
                // With the phone already filled, input starts at the name.
                tbDisplayName.Select();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // 0x02000000 is WS_EX_COMPOSITED, which paints the form and its children
                // double-buffered to reduce flicker.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is on, so these keys work whichever control has focus.
            base.OnKeyDown(e);
            // Both F9 and F11 call Save, which alone decides whether DialogResult is set.
            switch (e.KeyCode)
            {
                case Keys.F9:
                case Keys.F11:
                    Save();
                    break;
                case Keys.Escape:
                    // Setting DialogResult closes the form when it was opened with ShowDialog.
                    DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
		{
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The Enter chain runs email to name to birth date to gender to note. tbNote has no
        /// handler, so Enter there does nothing.
        /// </summary>
        private void DataPartner_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            // A TextBox whose name matches no case falls through, and focus stays where it is.
            if (sender is TextBox)
            {
                switch (((TextBox)sender).Name)
                {
                    // No control is named "tbPhone"; the phone field is mtbPhone and has no
                    // KeyDown handler.
                    case "tbPhone":
                        tbEmail.Select();
                        break;
                    case "tbEmail":
                        tbDisplayName.Select();
                        break;
                    case "tbDisplayName":
                        dtpBirthDate.Focus();
                        break;
                }
            }
            else if (sender is DateTimePicker) {
                cbGender.Focus();
            }
            else if (sender is ComboBox) {
                tbNote.Focus();
            }
        }

        /// <summary>
        /// The checks stop at the first failure and put focus on that field. A name must be longer
        /// than two characters, so "Ян" (2) fails and "Анна" (4) passes. A name of only spaces is
        /// caught by the whitespace test.
        /// </summary>
        private bool CheckData()
        {
            // Switching to ExcludePromptAndLiterals makes Text return only typed digits, so a mask
            // left blank reads as empty rather than "+_(___)__ __ ___" and the empty check can
            // fire.
            mtbPhone.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            if (string.IsNullOrWhiteSpace(mtbPhone.Text))
            {
                AppLogs.MessageLog("Не указан номер телефона", ELogStatus.Warning, true);
                mtbPhone.Focus();
                return false;
            }
            else if (string.IsNullOrWhiteSpace(tbDisplayName.Text) || tbDisplayName.Text.Length <= 2)
            {
                AppLogs.MessageLog("Не указано имя клиента", ELogStatus.Warning, true);
                tbDisplayName.Select();
                return false;
            }
            return true;
        }

        private void Save()
		{
			// For any bonus service other than Yagoda the dialog closes as cancelled without
			// validating or sending anything.
			if (eBonusesService != EBonusesService.Yagoda) { DialogResult = DialogResult.Cancel; return; }
			if (!CheckData()) return;

            // Set again so UserTel is sent as bare digits without the mask's brackets and spaces.
            mtbPhone.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // Built only after CheckData passes. Sex sends the combo's shown text, one of its
            // three items, not an index.
            var customer = new Common
            {
                UserTel = mtbPhone.Text,
                Profile = new Profile
                {
                    Name = tbDisplayName.Text,
                    BirthDate = dtpBirthDate.Value.ToString("yyyy-MM-dd"),
                    Sex = cbGender.Text,
                    Comment = tbNote.Text
                }
            };
            // On failure the dialog stays open with the entered data so the operator can retry.
            if (!Yagoda_api.CreateCustomer(customer)) return;
            // Phone is digits only because of the format switch: "+7(912)34 56 789" is stored as
            // "79123456789".
            partner = new Partner_v3 { DisplayName = tbDisplayName.Text, Phone = mtbPhone.Text, Email = tbEmail.Text };
            DialogResult = DialogResult.OK;
        }

        private void btnSave_Click(object sender, EventArgs e)
		{
            Save();
        }

        private void FCreatePartner_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an 11-row, two-column table. Row 0 holds the caption and the last row holds the
        /// buttons. Row 9 has no control and takes all spare height. The phone mask "+9(999)99 99
        /// 999" holds 11 digit slots.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new TableLayoutPanel();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.lblBirthDate = new Label();
            this.tbNote = new TextBox();
            this.lblNote = new Label();
            this.lblEmail = new Label();
            this.lblPhone = new Label();
            this.lblCaption = new Label();
            this.lblDisplayName = new Label();
            this.tbDisplayName = new TextBox();
            this.tbEmail = new TextBox();
            this.dtpBirthDate = new DateTimePicker();
            this.lblGender = new Label();
            this.cbGender = new ComboBox();
            this.mtbPhone = new MaskedTextBox();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = Color.Gainsboro;
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 195F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tlpMain.Controls.Add(this.btnCancel, 1, 10);
            this.tlpMain.Controls.Add(this.btnSave, 0, 10);
            this.tlpMain.Controls.Add(this.lblBirthDate, 0, 5);
            this.tlpMain.Controls.Add(this.tbNote, 0, 8);
            this.tlpMain.Controls.Add(this.lblNote, 0, 7);
            this.tlpMain.Controls.Add(this.lblEmail, 1, 1);
            this.tlpMain.Controls.Add(this.lblPhone, 0, 1);
            this.tlpMain.Controls.Add(this.lblCaption, 0, 0);
            this.tlpMain.Controls.Add(this.lblDisplayName, 0, 3);
            this.tlpMain.Controls.Add(this.tbDisplayName, 0, 4);
            this.tlpMain.Controls.Add(this.tbEmail, 1, 2);
            this.tlpMain.Controls.Add(this.dtpBirthDate, 0, 6);
            this.tlpMain.Controls.Add(this.lblGender, 1, 5);
            this.tlpMain.Controls.Add(this.cbGender, 1, 6);
            this.tlpMain.Controls.Add(this.mtbPhone, 0, 2);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(2, 0);
            this.tlpMain.Margin = new Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 11;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            this.tlpMain.Size = new Size(328, 526);
            this.tlpMain.TabIndex = 8;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = "Отмена";
            this.btnCancel.BackColor = Color.Silver;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.Dock = DockStyle.Fill;
            this.btnCancel.FlatAppearance.BorderColor = Color.White;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = Color.Black;
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new Point(195, 470);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(133, 56);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = "Сохранить";
            this.btnSave.BackColor = Color.DarkOrange;
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.Dock = DockStyle.Fill;
            this.btnSave.FlatAppearance.BorderColor = Color.White;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = Color.White;
            this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSave.Location = new Point(0, 470);
            this.btnSave.Margin = new Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(195, 56);
            this.btnSave.TabIndex = 8;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // lblBirthDate
            // 
            this.lblBirthDate.AutoSize = true;
            this.lblBirthDate.BackColor = Color.Gray;
            this.lblBirthDate.BorderStyle = BorderStyle.FixedSingle;
            this.lblBirthDate.Dock = DockStyle.Fill;
            this.lblBirthDate.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblBirthDate.ForeColor = Color.White;
            this.lblBirthDate.Location = new Point(0, 158);
            this.lblBirthDate.Margin = new Padding(0);
            this.lblBirthDate.Name = "lblBirthDate";
            this.lblBirthDate.Size = new Size(195, 22);
            this.lblBirthDate.TabIndex = 20;
            this.lblBirthDate.Text = "Дата рождения";
            this.lblBirthDate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbNote
            // 
            this.tbNote.BorderStyle = BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.tbNote, 2);
            this.tbNote.Dock = DockStyle.Fill;
            this.tbNote.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbNote.Location = new Point(0, 232);
            this.tbNote.Margin = new Padding(0, 0, 0, 2);
            this.tbNote.MaxLength = 255;
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new Size(328, 27);
            this.tbNote.TabIndex = 19;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = Color.Gray;
            this.lblNote.BorderStyle = BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.lblNote, 2);
            this.lblNote.Dock = DockStyle.Fill;
            this.lblNote.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblNote.ForeColor = Color.White;
            this.lblNote.Location = new Point(0, 210);
            this.lblNote.Margin = new Padding(0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(328, 22);
            this.lblNote.TabIndex = 18;
            this.lblNote.Text = "Примечание";
            this.lblNote.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.BackColor = Color.Gray;
            this.lblEmail.BorderStyle = BorderStyle.FixedSingle;
            this.lblEmail.Dock = DockStyle.Fill;
            this.lblEmail.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblEmail.ForeColor = Color.White;
            this.lblEmail.Location = new Point(197, 56);
            this.lblEmail.Margin = new Padding(2, 0, 0, 0);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(131, 22);
            this.lblEmail.TabIndex = 16;
            this.lblEmail.Text = "Email";
            this.lblEmail.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.BackColor = Color.Gray;
            this.lblPhone.BorderStyle = BorderStyle.FixedSingle;
            this.lblPhone.Dock = DockStyle.Fill;
            this.lblPhone.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblPhone.ForeColor = Color.White;
            this.lblPhone.Location = new Point(0, 56);
            this.lblPhone.Margin = new Padding(0);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new Size(195, 22);
            this.lblPhone.TabIndex = 12;
            this.lblPhone.Text = "Телефон";
            this.lblPhone.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.tlpMain.SetColumnSpan(this.lblCaption, 2);
            this.lblCaption.Dock = DockStyle.Fill;
            this.lblCaption.Font = new Font("Century Gothic", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblCaption.ForeColor = Color.White;
            this.lblCaption.Location = new Point(0, 0);
            this.lblCaption.Margin = new Padding(0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(328, 56);
            this.lblCaption.TabIndex = 8;
            this.lblCaption.Text = "Создание партнёра";
            this.lblCaption.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.BackColor = Color.Gray;
            this.lblDisplayName.BorderStyle = BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.lblDisplayName, 2);
            this.lblDisplayName.Dock = DockStyle.Fill;
            this.lblDisplayName.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblDisplayName.ForeColor = Color.White;
            this.lblDisplayName.Location = new Point(0, 107);
            this.lblDisplayName.Margin = new Padding(0);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new Size(328, 22);
            this.lblDisplayName.TabIndex = 14;
            this.lblDisplayName.Text = "ФИО клиента";
            this.lblDisplayName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.BorderStyle = BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.tbDisplayName, 2);
            this.tbDisplayName.Dock = DockStyle.Fill;
            this.tbDisplayName.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbDisplayName.Location = new Point(0, 129);
            this.tbDisplayName.Margin = new Padding(0, 0, 0, 2);
            this.tbDisplayName.MaxLength = 255;
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new Size(328, 27);
            this.tbDisplayName.TabIndex = 15;
            this.tbDisplayName.KeyDown += new KeyEventHandler(this.DataPartner_KeyDown);
            // 
            // tbEmail
            // 
            this.tbEmail.BorderStyle = BorderStyle.FixedSingle;
            this.tbEmail.Dock = DockStyle.Fill;
            this.tbEmail.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbEmail.Location = new Point(197, 78);
            this.tbEmail.Margin = new Padding(2, 0, 0, 1);
            this.tbEmail.MaxLength = 50;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new Size(131, 27);
            this.tbEmail.TabIndex = 17;
            this.tbEmail.KeyDown += new KeyEventHandler(this.DataPartner_KeyDown);
            // 
            // dtpBirthDate
            // 
            this.dtpBirthDate.Dock = DockStyle.Fill;
            this.dtpBirthDate.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.dtpBirthDate.Location = new Point(0, 180);
            this.dtpBirthDate.Margin = new Padding(0, 0, 0, 3);
            this.dtpBirthDate.Name = "dtpBirthDate";
            this.dtpBirthDate.Size = new Size(195, 27);
            this.dtpBirthDate.TabIndex = 21;
            this.dtpBirthDate.KeyDown += new KeyEventHandler(this.DataPartner_KeyDown);
            // 
            // lblGender
            // 
            this.lblGender.AutoSize = true;
            this.lblGender.BackColor = Color.Gray;
            this.lblGender.BorderStyle = BorderStyle.FixedSingle;
            this.lblGender.Dock = DockStyle.Fill;
            this.lblGender.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblGender.ForeColor = Color.White;
            this.lblGender.Location = new Point(197, 158);
            this.lblGender.Margin = new Padding(2, 0, 0, 0);
            this.lblGender.Name = "lblGender";
            this.lblGender.Size = new Size(131, 22);
            this.lblGender.TabIndex = 22;
            this.lblGender.Text = "Пол";
            this.lblGender.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbGender
            // 
            this.cbGender.Dock = DockStyle.Fill;
            this.cbGender.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbGender.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cbGender.FormattingEnabled = true;
            this.cbGender.Items.AddRange(new object[] {
            "Неизвестно",
            "Женский",
            "Мужской"});
            this.cbGender.Location = new Point(197, 180);
            this.cbGender.Margin = new Padding(2, 0, 0, 0);
            this.cbGender.Name = "cbGender";
            this.cbGender.Size = new Size(131, 26);
            this.cbGender.TabIndex = 23;
            this.cbGender.KeyDown += new KeyEventHandler(this.DataPartner_KeyDown);
            // 
            // mtbPhone
            // 
            this.mtbPhone.BorderStyle = BorderStyle.FixedSingle;
            this.mtbPhone.Dock = DockStyle.Fill;
            this.mtbPhone.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.mtbPhone.Location = new Point(0, 78);
            this.mtbPhone.Margin = new Padding(0, 0, 0, 2);
            this.mtbPhone.Mask = "+9(999)99 99 999";
            this.mtbPhone.Name = "mtbPhone";
            this.mtbPhone.Size = new Size(195, 27);
            this.mtbPhone.TabIndex = 24;
            // 
            // FCreatePartner
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.Gainsboro;
            this.ClientSize = new Size(332, 526);
            this.Controls.Add(this.tlpMain);
            this.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FCreatePartner";
            this.Padding = new Padding(2, 0, 2, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Выбор стола";
            this.Load += new EventHandler(this.FCreatePartner_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
