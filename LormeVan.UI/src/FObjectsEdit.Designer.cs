using System;
using System.Windows.Forms;
using System.Drawing;

namespace LormeVan.UI
{
    partial class FObjectsEdit
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pBottomButtons;
        private Button btnCancel;
        private Button btnSave;
        private TabControl tcMain;
        private TabPage tpGeneral;
        private TextBox tbPrintName;
        private Label lblPrintName;
        private TextBox tbDisplayName;
        private Label lblDisplayName;
        private TextBox tbCode;
        private Label lblCode;
        private TabPage tpAdvanced;
        private CheckBox chbAutoCode;
        private Label lblUniqueCode;
        private TextBox tbUniqueCode;
        private TextBox tbAddress;
        private Label lblAddress;
        private TextBox tbNote;
        private Label lblNote;
        private Label label1;
        private ComboBox cbStatus;
        private Label lblPriceGroup;
        private ComboBox cbPriceGroup;
        private Label lblOrganization;
        private ComboBox cbOrganization;
        private PictureBox pbCheck;
        private ToolTip ttObjectsEdit;
        private Label lblDocPrefix;
        private TextBox tbDocPrefix;
        private TextBox tbTaxNumber;
        private Label lblTaxNumber;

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
            this.pBottomButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tbTaxNumber = new System.Windows.Forms.TextBox();
            this.lblTaxNumber = new System.Windows.Forms.Label();
            this.lblDocPrefix = new System.Windows.Forms.Label();
            this.tbDocPrefix = new System.Windows.Forms.TextBox();
            this.chbAutoCode = new System.Windows.Forms.CheckBox();
            this.pbCheck = new System.Windows.Forms.PictureBox();
            this.lblOrganization = new System.Windows.Forms.Label();
            this.cbOrganization = new System.Windows.Forms.ComboBox();
            this.lblPriceGroup = new System.Windows.Forms.Label();
            this.cbPriceGroup = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.tbPrintName = new System.Windows.Forms.TextBox();
            this.lblPrintName = new System.Windows.Forms.Label();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.tbUniqueCode = new System.Windows.Forms.TextBox();
            this.lblUniqueCode = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.ttObjectsEdit = new System.Windows.Forms.ToolTip(this.components);
            this.pBottomButtons.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheck)).BeginInit();
            this.tpAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = System.Drawing.Color.White;
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottomButtons.Location = new System.Drawing.Point(0, 198);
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
            this.btnSave.BackColor = System.Drawing.Color.DarkOrange;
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
            this.tcMain.Size = new System.Drawing.Size(442, 198);
            this.tcMain.TabIndex = 4;
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGeneral.Controls.Add(this.tbTaxNumber);
            this.tpGeneral.Controls.Add(this.lblTaxNumber);
            this.tpGeneral.Controls.Add(this.lblDocPrefix);
            this.tpGeneral.Controls.Add(this.tbDocPrefix);
            this.tpGeneral.Controls.Add(this.chbAutoCode);
            this.tpGeneral.Controls.Add(this.pbCheck);
            this.tpGeneral.Controls.Add(this.lblOrganization);
            this.tpGeneral.Controls.Add(this.cbOrganization);
            this.tpGeneral.Controls.Add(this.lblPriceGroup);
            this.tpGeneral.Controls.Add(this.cbPriceGroup);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.cbStatus);
            this.tpGeneral.Controls.Add(this.tbPrintName);
            this.tpGeneral.Controls.Add(this.lblPrintName);
            this.tpGeneral.Controls.Add(this.tbDisplayName);
            this.tpGeneral.Controls.Add(this.lblDisplayName);
            this.tpGeneral.Controls.Add(this.tbCode);
            this.tpGeneral.Controls.Add(this.lblCode);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(434, 172);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Основная";
            // 
            // tbTaxNumber
            // 
            this.tbTaxNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTaxNumber.Location = new System.Drawing.Point(222, 100);
            this.tbTaxNumber.MaxLength = 255;
            this.tbTaxNumber.Name = "tbTaxNumber";
            this.tbTaxNumber.Size = new System.Drawing.Size(204, 21);
            this.tbTaxNumber.TabIndex = 46;
            // 
            // lblTaxNumber
            // 
            this.lblTaxNumber.AutoSize = true;
            this.lblTaxNumber.Location = new System.Drawing.Point(220, 84);
            this.lblTaxNumber.Name = "lblTaxNumber";
            this.lblTaxNumber.Size = new System.Drawing.Size(31, 13);
            this.lblTaxNumber.TabIndex = 45;
            this.lblTaxNumber.Text = "КПП";
            // 
            // lblDocPrefix
            // 
            this.lblDocPrefix.AutoSize = true;
            this.lblDocPrefix.Location = new System.Drawing.Point(223, 3);
            this.lblDocPrefix.Name = "lblDocPrefix";
            this.lblDocPrefix.Size = new System.Drawing.Size(124, 13);
            this.lblDocPrefix.TabIndex = 44;
            this.lblDocPrefix.Text = "Префикс документа";
            // 
            // tbDocPrefix
            // 
            this.tbDocPrefix.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDocPrefix.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDocPrefix.Location = new System.Drawing.Point(222, 19);
            this.tbDocPrefix.MaxLength = 3;
            this.tbDocPrefix.Name = "tbDocPrefix";
            this.tbDocPrefix.Size = new System.Drawing.Size(204, 21);
            this.tbDocPrefix.TabIndex = 43;
            // 
            // chbAutoCode
            // 
            this.chbAutoCode.AutoSize = true;
            this.chbAutoCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chbAutoCode.Location = new System.Drawing.Point(193, 23);
            this.chbAutoCode.Name = "chbAutoCode";
            this.chbAutoCode.Size = new System.Drawing.Size(15, 14);
            this.chbAutoCode.TabIndex = 10;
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
            this.pbCheck.TabIndex = 42;
            this.pbCheck.TabStop = false;
            this.pbCheck.Click += new System.EventHandler(this.pbCheck_Click);
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSize = true;
            this.lblOrganization.Location = new System.Drawing.Point(7, 84);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(84, 13);
            this.lblOrganization.TabIndex = 22;
            this.lblOrganization.Text = "Организация";
            // 
            // cbOrganization
            // 
            this.cbOrganization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrganization.FormattingEnabled = true;
            this.cbOrganization.Items.AddRange(new object[] {
            "Скрытый",
            "Доступен"});
            this.cbOrganization.Location = new System.Drawing.Point(10, 100);
            this.cbOrganization.Name = "cbOrganization";
            this.cbOrganization.Size = new System.Drawing.Size(206, 21);
            this.cbOrganization.TabIndex = 21;
            // 
            // lblPriceGroup
            // 
            this.lblPriceGroup.AutoSize = true;
            this.lblPriceGroup.Location = new System.Drawing.Point(220, 127);
            this.lblPriceGroup.Name = "lblPriceGroup";
            this.lblPriceGroup.Size = new System.Drawing.Size(102, 13);
            this.lblPriceGroup.TabIndex = 18;
            this.lblPriceGroup.Text = "Ценовая группа";
            // 
            // cbPriceGroup
            // 
            this.cbPriceGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPriceGroup.FormattingEnabled = true;
            this.cbPriceGroup.Location = new System.Drawing.Point(222, 143);
            this.cbPriceGroup.Name = "cbPriceGroup";
            this.cbPriceGroup.Size = new System.Drawing.Size(203, 21);
            this.cbPriceGroup.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 127);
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
            this.cbStatus.Location = new System.Drawing.Point(10, 143);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(206, 21);
            this.cbStatus.TabIndex = 15;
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
            this.tbDisplayName.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(7, 43);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(50, 13);
            this.lblDisplayName.TabIndex = 2;
            this.lblDisplayName.Text = "Объект";
            // 
            // tbCode
            // 
            this.tbCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCode.Location = new System.Drawing.Point(10, 19);
            this.tbCode.MaxLength = 50;
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(174, 21);
            this.tbCode.TabIndex = 1;
            this.tbCode.TextChanged += new System.EventHandler(this.tbCode_TextChanged);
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
            this.tpAdvanced.Controls.Add(this.tbNote);
            this.tpAdvanced.Controls.Add(this.lblNote);
            this.tpAdvanced.Controls.Add(this.tbUniqueCode);
            this.tpAdvanced.Controls.Add(this.lblUniqueCode);
            this.tpAdvanced.Controls.Add(this.tbAddress);
            this.tpAdvanced.Controls.Add(this.lblAddress);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(434, 172);
            this.tpAdvanced.TabIndex = 1;
            this.tpAdvanced.Text = "Расширенная";
            // 
            // tbNote
            // 
            this.tbNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbNote.Location = new System.Drawing.Point(8, 120);
            this.tbNote.MaxLength = 255;
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new System.Drawing.Size(418, 46);
            this.tbNote.TabIndex = 18;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(8, 104);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(78, 13);
            this.lblNote.TabIndex = 17;
            this.lblNote.Text = "Примечание";
            // 
            // tbUniqueCode
            // 
            this.tbUniqueCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbUniqueCode.Location = new System.Drawing.Point(8, 19);
            this.tbUniqueCode.MaxLength = 50;
            this.tbUniqueCode.Name = "tbUniqueCode";
            this.tbUniqueCode.Size = new System.Drawing.Size(204, 21);
            this.tbUniqueCode.TabIndex = 11;
            this.tbUniqueCode.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblUniqueCode
            // 
            this.lblUniqueCode.AutoSize = true;
            this.lblUniqueCode.Location = new System.Drawing.Point(8, 3);
            this.lblUniqueCode.Name = "lblUniqueCode";
            this.lblUniqueCode.Size = new System.Drawing.Size(106, 13);
            this.lblUniqueCode.TabIndex = 12;
            this.lblUniqueCode.Text = "Уникальный код";
            // 
            // tbAddress
            // 
            this.tbAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAddress.Location = new System.Drawing.Point(8, 59);
            this.tbAddress.MaxLength = 255;
            this.tbAddress.Multiline = true;
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(418, 42);
            this.tbAddress.TabIndex = 11;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(8, 43);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(43, 13);
            this.lblAddress.TabIndex = 10;
            this.lblAddress.Text = "Адрес";
            // 
            // ttObjectsEdit
            // 
            this.ttObjectsEdit.AutoPopDelay = 5000;
            this.ttObjectsEdit.InitialDelay = 0;
            this.ttObjectsEdit.ReshowDelay = 100;
            // 
            // FObjectsEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 248);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.pBottomButtons);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FObjectsEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Объект";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FObjectsEdit_FormClosing);
            this.Load += new System.EventHandler(this.FObjectsEdit_Load);
            this.pBottomButtons.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheck)).EndInit();
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
