using System;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.KUDiR {
    public class fEditBankBalance : LormeVan.UI.Components.ThemeForm {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора — не изменяйте
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            var dataGridViewCellStyle = new DataGridViewCellStyle();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(fEditBankBalance));
            this.dgvBankBalance = new DataGridView();
            this.DateBalance = new DataGridViewTextBoxColumn();
            this.sign = new DataGridViewTextBoxColumn();
            this.CashType = new DataGridViewTextBoxColumn();
            this.CashTypeText = new DataGridViewTextBoxColumn();
            this.SumBalance = new DataGridViewTextBoxColumn();
            this.NumberBalance = new DataGridViewTextBoxColumn();
            this.NoteBalance = new DataGridViewTextBoxColumn();
            this.ComissionBank = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.tlpForm = new TableLayoutPanel();
            this.kgbGrid = new Krypton.Toolkit.KryptonGroupBox();
            this.flpTop = new FlowLayoutPanel();
            this.kbSave = new Krypton.Toolkit.KryptonButton();
            this.kbClose = new Krypton.Toolkit.KryptonButton();
            this.kgbObject = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbObject = new Krypton.Toolkit.KryptonComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBankBalance)).BeginInit();
            this.tlpForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbGrid.Panel)).BeginInit();
            this.kgbGrid.Panel.SuspendLayout();
            this.kgbGrid.SuspendLayout();
            this.flpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbObject.Panel)).BeginInit();
            this.kgbObject.Panel.SuspendLayout();
            this.kgbObject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbObject)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBankBalance
            // 
            this.dgvBankBalance.AllowUserToAddRows = false;
            this.dgvBankBalance.AllowUserToResizeColumns = false;
            this.dgvBankBalance.AllowUserToResizeRows = false;
            dataGridViewCellStyle.BackColor = System.Drawing.Color.Wheat;
            this.dgvBankBalance.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            this.dgvBankBalance.BackgroundColor = System.Drawing.Color.FromArgb(242, 242, 249);
            this.dgvBankBalance.BorderStyle = BorderStyle.None;
            this.dgvBankBalance.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dgvBankBalance.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBankBalance.Columns.AddRange(new DataGridViewColumn[] {
            this.DateBalance,
            this.sign,
            this.CashType,
            this.CashTypeText,
            this.SumBalance,
            this.NumberBalance,
            this.NoteBalance,
            this.ComissionBank});
            this.dgvBankBalance.Dock = DockStyle.Fill;
            this.dgvBankBalance.Location = new System.Drawing.Point(0, 0);
            this.dgvBankBalance.Name = "dgvBankBalance";
            this.dgvBankBalance.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dgvBankBalance.RowHeadersVisible = false;
            this.dgvBankBalance.RowHeadersWidth = 23;
            this.dgvBankBalance.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBankBalance.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvBankBalance.Size = new System.Drawing.Size(584, 245);
            this.dgvBankBalance.TabIndex = 15;
            // 
            // DateBalance
            // 
            this.DateBalance.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.DateBalance.DataPropertyName = "Date";
            this.DateBalance.HeaderText = "Дата";
            this.DateBalance.MinimumWidth = 6;
            this.DateBalance.Name = "DateBalance";
            this.DateBalance.Width = 57;
            // 
            // sign
            // 
            this.sign.DataPropertyName = "sign";
            this.sign.HeaderText = "sign";
            this.sign.MinimumWidth = 6;
            this.sign.Name = "sign";
            this.sign.ReadOnly = true;
            this.sign.Visible = false;
            this.sign.Width = 125;
            // 
            // CashType
            // 
            this.CashType.DataPropertyName = "CashType";
            this.CashType.HeaderText = "CashType";
            this.CashType.MinimumWidth = 6;
            this.CashType.Name = "CashType";
            this.CashType.ReadOnly = true;
            this.CashType.Visible = false;
            this.CashType.Width = 125;
            // 
            // CashTypeText
            // 
            this.CashTypeText.DataPropertyName = "CashTypeText";
            this.CashTypeText.HeaderText = "CashTypeText";
            this.CashTypeText.MinimumWidth = 6;
            this.CashTypeText.Name = "CashTypeText";
            this.CashTypeText.ReadOnly = true;
            this.CashTypeText.Visible = false;
            this.CashTypeText.Width = 125;
            // 
            // SumBalance
            // 
            this.SumBalance.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.SumBalance.DataPropertyName = "Sum";
            this.SumBalance.HeaderText = "Сумма";
            this.SumBalance.MinimumWidth = 6;
            this.SumBalance.Name = "SumBalance";
            this.SumBalance.Width = 70;
            // 
            // NumberBalance
            // 
            this.NumberBalance.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.NumberBalance.DataPropertyName = "Number";
            this.NumberBalance.HeaderText = "Номер";
            this.NumberBalance.MinimumWidth = 6;
            this.NumberBalance.Name = "NumberBalance";
            this.NumberBalance.Width = 70;
            // 
            // NoteBalance
            // 
            this.NoteBalance.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.NoteBalance.DataPropertyName = "Note";
            this.NoteBalance.HeaderText = "Назначение платежа";
            this.NoteBalance.MinimumWidth = 6;
            this.NoteBalance.Name = "NoteBalance";
            // 
            // ComissionBank
            // 
            this.ComissionBank.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ComissionBank.DataPropertyName = "Comission";
            this.ComissionBank.HeaderText = "Комиссия";
            this.ComissionBank.MinimumWidth = 6;
            this.ComissionBank.Name = "ComissionBank";
            this.ComissionBank.Width = 87;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn2.HeaderText = "Имя ценовой группы";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // tlpForm
            // 
            this.tlpForm.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.kgbGrid, 0, 1);
            this.tlpForm.Controls.Add(this.flpTop, 0, 0);
            this.tlpForm.Controls.Add(this.kgbObject, 0, 2);
            this.tlpForm.Dock = DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(3, 0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 3;
            this.tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            this.tlpForm.Size = new System.Drawing.Size(594, 363);
            this.tlpForm.TabIndex = 16;
            // 
            // kgbGrid
            // 
            this.kgbGrid.Dock = DockStyle.Fill;
            this.kgbGrid.Location = new System.Drawing.Point(3, 53);
            // 
            // 
            // 
            this.kgbGrid.Panel.Controls.Add(this.dgvBankBalance);
            this.kgbGrid.Size = new System.Drawing.Size(588, 251);
            this.kgbGrid.TabIndex = 17;
            this.kgbGrid.Values.Heading = "";
            // 
            // flpTop
            // 
            this.flpTop.BackColor = System.Drawing.Color.Transparent;
            this.flpTop.Controls.Add(this.kbSave);
            this.flpTop.Controls.Add(this.kbClose);
            this.flpTop.Dock = DockStyle.Fill;
            this.flpTop.Location = new System.Drawing.Point(0, 0);
            this.flpTop.Margin = new Padding(0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Size = new System.Drawing.Size(594, 50);
            this.flpTop.TabIndex = 53;
            // 
            // kbSave
            // 
            this.kbSave.Cursor = Cursors.Hand;
            this.kbSave.Location = new System.Drawing.Point(3, 3);
            this.kbSave.Name = "kbSave";
            this.kbSave.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbSave.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbSave.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSave.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSave.Size = new System.Drawing.Size(200, 44);
            this.kbSave.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbSave.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbSave.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSave.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSave.StateCommon.Border.Rounding = 20F;
            this.kbSave.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbSave.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSave.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSave.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbSave.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbSave.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSave.StateTracking.Border.Rounding = 20F;
            this.kbSave.TabIndex = 21;
            this.kbSave.Values.DropDownArrowColor = new System.Drawing.Color?(System.Drawing.Color.Empty);
            this.kbSave.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbSave.Values.Image")));
            this.kbSave.Values.Text = "Применить и закрыть";
            this.kbSave.Click += new EventHandler(this.btnOK_Click);
            // 
            // kbClose
            // 
            this.kbClose.Cursor = Cursors.Hand;
            this.kbClose.Location = new System.Drawing.Point(209, 3);
            this.kbClose.Name = "kbClose";
            this.kbClose.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.OverrideDefault.Border.Rounding = 20F;
            this.kbClose.Size = new System.Drawing.Size(94, 44);
            this.kbClose.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateCommon.Border.Rounding = 20F;
            this.kbClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateTracking.Border.Color1 = System.Drawing.Color.Firebrick;
            this.kbClose.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateTracking.Border.Rounding = 20F;
            this.kbClose.TabIndex = 22;
            this.kbClose.Values.DropDownArrowColor = new System.Drawing.Color?(System.Drawing.Color.Empty);
            this.kbClose.Values.Text = "Закрыть";
            this.kbClose.Click += new EventHandler(this.btnCancel_Click);
            // 
            // kgbObject
            // 
            this.kgbObject.Dock = DockStyle.Fill;
            this.kgbObject.Location = new System.Drawing.Point(3, 310);
            // 
            // 
            // 
            this.kgbObject.Panel.Controls.Add(this.kcbObject);
            this.kgbObject.Size = new System.Drawing.Size(588, 50);
            this.kgbObject.TabIndex = 54;
            this.kgbObject.Values.Heading = "Объект";
            // 
            // kcbObject
            // 
            this.kcbObject.Dock = DockStyle.Fill;
            this.kcbObject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.kcbObject.DropDownWidth = 584;
            this.kcbObject.IntegralHeight = false;
            this.kcbObject.Location = new System.Drawing.Point(0, 0);
            this.kcbObject.Name = "kcbObject";
            this.kcbObject.Size = new System.Drawing.Size(584, 26);
            this.kcbObject.StateCommon.ComboBox.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcbObject.StateCommon.ComboBox.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcbObject.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbObject.TabIndex = 15;
            // 
            // fEditBankBalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 249);
            this.ClientSize = new System.Drawing.Size(600, 366);
            this.Controls.Add(this.tlpForm);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2);
            this.Name = "fEditBankBalance";
            this.Padding = new Padding(3, 0, 3, 3);
            this.Text = "Выписка из банка";
            ((System.ComponentModel.ISupportInitialize)(this.dgvBankBalance)).EndInit();
            this.tlpForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbGrid.Panel)).EndInit();
            this.kgbGrid.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbGrid)).EndInit();
            this.kgbGrid.ResumeLayout(false);
            this.flpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbObject.Panel)).EndInit();
            this.kgbObject.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbObject)).EndInit();
            this.kgbObject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbObject)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DataGridView dgvBankBalance;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn DateBalance;
        private DataGridViewTextBoxColumn sign;
        private DataGridViewTextBoxColumn CashType;
        private DataGridViewTextBoxColumn CashTypeText;
        private DataGridViewTextBoxColumn SumBalance;
        private DataGridViewTextBoxColumn NumberBalance;
        private DataGridViewTextBoxColumn NoteBalance;
        private DataGridViewTextBoxColumn ComissionBank;
        private TableLayoutPanel tlpForm;
        private FlowLayoutPanel flpTop;
        private Krypton.Toolkit.KryptonButton kbSave;
        private Krypton.Toolkit.KryptonButton kbClose;
        private Krypton.Toolkit.KryptonGroupBox kgbGrid;
        private Krypton.Toolkit.KryptonGroupBox kgbObject;
        private Krypton.Toolkit.KryptonComboBox kcbObject;
        private System.Windows.Forms.BindingSource BsPlatezka = new BindingSource();
        private System.Collections.Generic.List<Platezka> listPlatezka;
        public fEditBankBalance(ref System.Collections.Generic.List<Platezka> listPlatezka) {
            this.listPlatezka = listPlatezka;
            InitializeComponent();
            BsPlatezka.DataSource = listPlatezka;
            dgvBankBalance.DataSource = BsPlatezka;

            kcbObject.ValueMember = "ID";
            kcbObject.DisplayMember = "DisplayName";
            kcbObject.DataSource = LormeVan.BusinesLogic.TeltaRexData.Objects.ToList();
            kcbObject.SelectedValue = LormeVan.BusinesLogic.CurrentSettings_v2.ActiveUser.ObjectID == 0 ? 1 : LormeVan.BusinesLogic.CurrentSettings_v2.ActiveUser.ObjectID;
            kcbObject.Enabled = LormeVan.BusinesLogic.CurrentSettings_v2.ActiveUser.ObjectID == 0;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            fKUDiR.ObjectID = Convert.ToInt32(kcbObject.SelectedValue);
            fKUDiR.ObjectText = kcbObject.Text;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            base.DialogResult = DialogResult.Cancel;
        }
    }
}
