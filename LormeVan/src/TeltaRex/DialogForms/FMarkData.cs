/*
 * A modal dialog that asks for a document number and date for an item and whether the document is
 * a Рецепт or a Требование. The constructor takes the starting date from the caller's ItemMark
 * into a local docDate, and the arrow and date buttons change only that local copy and its label.
 * The Рецепт and Требование buttons write the type, number and date into the same ItemMark and
 * close with OK. Cancel closes the dialog without writing anything, so the caller should read the
 * item only after an OK result.
 */
using LormeVan.BusinesLogic;
using LormeVan.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using Krypton.Toolkit;
using LormeVan.UI.Components;

namespace LormeVan.TeltaRex.DialogForms
{
    /// <summary>
    /// Ввод данных для рецепта/требования.
    /// </summary>
    public class FMarkData : Form
    {
        #region Поля and Свойства
        /// <summary>
        /// Данные об позиции и документе.
        /// </summary>
        private ItemMark itemMark;

        /// <summary>
        /// Дата документа рецепта/требования.
        /// </summary>
        private DateTime docDate;
        #endregion

        #region Конструктор формы
        /// <summary>
        /// Ввод данных для рецепта/требования.
        /// </summary>
        /// <param name="itemMark">Данные об позиции и документе.</param>
        public FMarkData(ItemMark itemMark)
        {
            // The form keeps a reference to the caller's item. Only the Рецепт and Требование
            // handlers write to it, so the number, type and date reach the item only through those
            // buttons.
            this.itemMark = itemMark;

            // InitializeComponent must run first: it creates btnToday, which is still null before
            // this call.
            InitializeComponent();

            // Дата документа по умолчанию.
            docDate = itemMark.DocDate;
            // This replaces the placeholder text set in the designer. The "MMMM" month name
            // follows the current culture.
            btnToday.Text = docDate.ToString("dd MMMM yyyy");
        }
        #endregion

        #region Работа с контролами
        /// <summary>
        /// Кнопка "Рецепт".
        /// </summary>
        /// <param name="sender">Кнопка</param>
        /// <param name="e">Клик</param>
        private void btnRecipe_Click(object sender, EventArgs e)
        {
            // Выбран тип - Рецепт.
            itemMark.IsRecipe = true;
            // Заполнение Номера документа.
            itemMark.DocNumber = tbNumber.Text;
            // Заполнение Даты документа.
            itemMark.DocDate = docDate;

            // Закрытие формы.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Кнопка "Требование".
        /// </summary>
        /// <param name="sender">Кнопка</param>
        /// <param name="e">Клик</param>
        private void btnOther_Click(object sender, EventArgs e)
        {
            // Выбран тип - Требование.
            itemMark.IsRecipe = false;
            // Заполнение Номера документа.
            itemMark.DocNumber = tbNumber.Text;
            // Заполнение Даты документа.
            itemMark.DocDate = docDate;

            // Закрытие формы.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Кнопка "&lt;".
        /// </summary>
        /// <param name="sender">Кнопка</param>
        /// <param name="e">Клик</param>
        private void btnPrevDay_Click(object sender, EventArgs e)
        {
            // AddDays keeps the time of day of docDate. It throws ArgumentOutOfRangeException if
            // stepping would go below DateTime.MinValue.
            docDate = docDate.AddDays(-1);
            // The label is refreshed after each step so it always shows docDate in the same format
            // the constructor uses.
            btnToday.Text = docDate.ToString("dd MMMM yyyy");
        }

        /// <summary>
        /// Кнопка "&gt;".
        /// </summary>
        /// <param name="sender">Кнопка</param>
        /// <param name="e">Клик</param>
        private void btnNextDay_Click(object sender, EventArgs e)
        {
            // This throws ArgumentOutOfRangeException past DateTime.MaxValue. The time of day is
            // kept.
            docDate = docDate.AddDays(1);
            // For example, 31 December 2024 steps to 01 January 2025, with month and year rolled
            // over by AddDays.
            btnToday.Text = docDate.ToString("dd MMMM yyyy");
        }

        /// <summary>
        /// Кнопка с датой документа.
        /// </summary>
        /// <param name="sender">Кнопка</param>
        /// <param name="e">Клик</param>
        private void btnToday_Click(object sender, EventArgs e)
        {
            // DateTime.Now carries the current clock time. The button shows only the date, but the
            // stored DocDate includes the time.
            docDate = DateTime.Now;
            // This resets any days stepped with the arrows, but nothing reaches itemMark until a
            // type button is pressed.
            btnToday.Text = docDate.ToString("dd MMMM yyyy");
        }
        #endregion

        #region Inicialization
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// One column and four rows of 70, 87, percent and 50 pixels. No control is placed in row
        /// 2, and 70 + 87 + 50 = 207 equals the client height, so the percent row gets no height at
        /// this size.
        /// </summary>
        private TableLayoutPanel tlpMain;
        private Panel pBottomButtons;
        private ButtonNotFocus btnOther;
        /// <summary>
        /// Its DialogResult is set to Cancel, so a click closes the modal dialog without a handler
        /// and leaves itemMark unchanged.
        /// </summary>
        private ButtonNotFocus btnCancel;
        private ButtonNotFocus btnRecipe;
        private Panel pDate;
        /// <summary>
        /// Docked Fill between the arrow buttons docked left and right, so it takes the 355 pixels
        /// left between the two 56-pixel arrows.
        /// </summary>
        private ButtonNotFocus btnToday;
        private ButtonNotFocus btnNextDay;
        private ButtonNotFocus btnPrevDay;
        private KryptonHeaderGroup khgNumber;
        private ButtonSpecHeaderGroup bshgClearAddress;
        private KryptonHeaderGroup khgDocDate;
        /// <summary>
        /// Its Text is read only when a type button is clicked, and is copied as it stands, so an
        /// empty box gives an empty DocNumber.
        /// </summary>
        private TextBox tbNumber;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless something assigns it, so it is checked before
            // disposing.
            if (disposing && (components != null))
            {
                // Only components registered in the container are released here.
                components.Dispose();
            }
            // The base call disposes the form and its child controls, including the ones declared
            // above.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMarkData));
            tlpMain = new TableLayoutPanel();
            khgDocDate = new KryptonHeaderGroup();
            pDate = new Panel();
            btnToday = new ButtonNotFocus();
            btnNextDay = new ButtonNotFocus();
            btnPrevDay = new ButtonNotFocus();
            khgNumber = new KryptonHeaderGroup();
            bshgClearAddress = new ButtonSpecHeaderGroup();
            tbNumber = new TextBox();
            pBottomButtons = new Panel();
            btnOther = new ButtonNotFocus();
            btnCancel = new ButtonNotFocus();
            btnRecipe = new ButtonNotFocus();
            tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)khgDocDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)khgDocDate.Panel).BeginInit();
            khgDocDate.Panel.SuspendLayout();
            khgDocDate.SuspendLayout();
            pDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)khgNumber).BeginInit();
            ((System.ComponentModel.ISupportInitialize)khgNumber.Panel).BeginInit();
            khgNumber.Panel.SuspendLayout();
            khgNumber.SuspendLayout();
            pBottomButtons.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(khgDocDate, 0, 1);
            tlpMain.Controls.Add(khgNumber, 0, 0);
            tlpMain.Controls.Add(pBottomButtons, 0, 3);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 4;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 87F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpMain.Size = new Size(469, 207);
            tlpMain.TabIndex = 0;
            // 
            // khgDocDate
            // 
            khgDocDate.Dock = DockStyle.Fill;
            khgDocDate.HeaderVisibleSecondary = false;
            khgDocDate.Location = new Point(0, 71);
            khgDocDate.Margin = new Padding(0, 1, 0, 0);
            khgDocDate.Name = "khgDocDate";
            // 
            // khgDocDate.Panel
            // 
            khgDocDate.Panel.Controls.Add(pDate);
            khgDocDate.Size = new Size(469, 86);
            khgDocDate.StateCommon.HeaderPrimary.Back.Color1 = Color.FromArgb(64, 64, 64);
            khgDocDate.StateCommon.HeaderPrimary.Back.Color2 = Color.FromArgb(64, 64, 64);
            khgDocDate.StateCommon.HeaderPrimary.ButtonPadding = new Padding(-1, 1, -1, 1);
            khgDocDate.StateCommon.HeaderPrimary.Content.ShortText.Color1 = Color.White;
            khgDocDate.StateCommon.HeaderPrimary.Content.ShortText.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            khgDocDate.TabIndex = 60;
            khgDocDate.ValuesPrimary.Heading = "Дата";
            khgDocDate.ValuesPrimary.Image = null;
            // 
            // pDate
            // 
            pDate.Controls.Add(btnToday);
            pDate.Controls.Add(btnNextDay);
            pDate.Controls.Add(btnPrevDay);
            pDate.Dock = DockStyle.Fill;
            pDate.Location = new Point(0, 0);
            pDate.Margin = new Padding(0);
            pDate.Name = "pDate";
            pDate.Size = new Size(467, 59);
            pDate.TabIndex = 18;
            // 
            // btnToday
            // 
            btnToday.BackColor = Color.FromArgb(64, 64, 64);
            btnToday.Cursor = Cursors.Hand;
            btnToday.Dock = DockStyle.Fill;
            btnToday.FlatAppearance.BorderColor = Color.White;
            btnToday.FlatStyle = FlatStyle.Flat;
            btnToday.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnToday.ForeColor = Color.White;
            btnToday.Location = new Point(56, 0);
            btnToday.Margin = new Padding(0);
            btnToday.Name = "btnToday";
            btnToday.Size = new Size(355, 59);
            btnToday.TabIndex = 17;
            btnToday.Text = "21 декабря 1987\r\n";
            btnToday.TextImageRelation = TextImageRelation.ImageAboveText;
            btnToday.UseVisualStyleBackColor = false;
            btnToday.Click += btnToday_Click;
            // 
            // btnNextDay
            // 
            btnNextDay.BackColor = Color.FromArgb(64, 64, 64);
            btnNextDay.Cursor = Cursors.Hand;
            btnNextDay.Dock = DockStyle.Right;
            btnNextDay.FlatAppearance.BorderColor = Color.White;
            btnNextDay.FlatStyle = FlatStyle.Flat;
            btnNextDay.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnNextDay.ForeColor = Color.White;
            btnNextDay.Image = Properties.Resources.btnRight48;
            btnNextDay.Location = new Point(411, 0);
            btnNextDay.Margin = new Padding(0);
            btnNextDay.Name = "btnNextDay";
            btnNextDay.Size = new Size(56, 59);
            btnNextDay.TabIndex = 16;
            btnNextDay.TextImageRelation = TextImageRelation.ImageAboveText;
            btnNextDay.UseVisualStyleBackColor = false;
            btnNextDay.Click += btnNextDay_Click;
            // 
            // btnPrevDay
            // 
            btnPrevDay.BackColor = Color.FromArgb(64, 64, 64);
            btnPrevDay.Cursor = Cursors.Hand;
            btnPrevDay.Dock = DockStyle.Left;
            btnPrevDay.FlatAppearance.BorderColor = Color.White;
            btnPrevDay.FlatStyle = FlatStyle.Flat;
            btnPrevDay.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnPrevDay.ForeColor = Color.White;
            btnPrevDay.Image = Properties.Resources.btnLeft48;
            btnPrevDay.Location = new Point(0, 0);
            btnPrevDay.Margin = new Padding(0);
            btnPrevDay.Name = "btnPrevDay";
            btnPrevDay.Size = new Size(56, 59);
            btnPrevDay.TabIndex = 15;
            btnPrevDay.TextImageRelation = TextImageRelation.ImageAboveText;
            btnPrevDay.UseVisualStyleBackColor = false;
            btnPrevDay.Click += btnPrevDay_Click;
            // 
            // khgNumber
            // 
            khgNumber.ButtonSpecs.AddRange(new ButtonSpecHeaderGroup[]{bshgClearAddress});
            khgNumber.Dock = DockStyle.Fill;
            khgNumber.HeaderVisibleSecondary = false;
            khgNumber.Location = new Point(0, 1);
            khgNumber.Margin = new Padding(0, 1, 0, 0);
            khgNumber.Name = "khgNumber";
            // 
            // khgNumber.Panel
            // 
            khgNumber.Panel.Controls.Add(tbNumber);
            khgNumber.Size = new Size(469, 69);
            khgNumber.StateCommon.HeaderPrimary.Back.Color1 = Color.FromArgb(64, 64, 64);
            khgNumber.StateCommon.HeaderPrimary.Back.Color2 = Color.FromArgb(64, 64, 64);
            khgNumber.StateCommon.HeaderPrimary.ButtonPadding = new Padding(-1, 1, -1, 1);
            khgNumber.StateCommon.HeaderPrimary.Content.ShortText.Color1 = Color.White;
            khgNumber.StateCommon.HeaderPrimary.Content.ShortText.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            khgNumber.TabIndex = 59;
            khgNumber.ValuesPrimary.Heading = "Номер";
            khgNumber.ValuesPrimary.Image = null;
            // 
            // bshgClearAddress
            // 
            bshgClearAddress.Image = (Image)resources.GetObject("bshgClearAddress.Image");
            bshgClearAddress.Text = "Сброс";
            bshgClearAddress.UniqueName = "9e72f5b5fa504deab84f09083e4ab49f";
            // 
            // tbNumber
            // 
            tbNumber.BorderStyle = BorderStyle.None;
            tbNumber.Dock = DockStyle.Fill;
            tbNumber.Font = new Font("Verdana", 18F, FontStyle.Regular, GraphicsUnit.Point, 204);
            tbNumber.Location = new Point(0, 0);
            tbNumber.Name = "tbNumber";
            tbNumber.Size = new Size(467, 30);
            tbNumber.TabIndex = 0;
            // 
            // pBottomButtons
            // 
            pBottomButtons.BackColor = Color.White;
            pBottomButtons.BorderStyle = BorderStyle.FixedSingle;
            pBottomButtons.Controls.Add(btnOther);
            pBottomButtons.Controls.Add(btnCancel);
            pBottomButtons.Controls.Add(btnRecipe);
            pBottomButtons.Dock = DockStyle.Fill;
            pBottomButtons.Location = new Point(0, 157);
            pBottomButtons.Margin = new Padding(0);
            pBottomButtons.Name = "pBottomButtons";
            pBottomButtons.Size = new Size(469, 50);
            pBottomButtons.TabIndex = 13;
            // 
            // btnOther
            // 
            btnOther.BackColor = Color.OliveDrab;
            btnOther.Cursor = Cursors.Hand;
            btnOther.FlatAppearance.BorderSize = 0;
            btnOther.FlatStyle = FlatStyle.Flat;
            btnOther.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnOther.ForeColor = Color.White;
            btnOther.Location = new Point(158, 2);
            btnOther.Name = "btnOther";
            btnOther.Size = new Size(150, 44);
            btnOther.TabIndex = 14;
            btnOther.Tag = "0";
            btnOther.Text = "Требование";
            btnOther.UseVisualStyleBackColor = false;
            btnOther.Click += btnOther_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnCancel.BackColor = Color.Firebrick;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnCancel.ForeColor = Color.White;
            btnCancel.Image = (Image)resources.GetObject("btnCancel.Image");
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.Location = new Point(315, 2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(150, 44);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Отмена";
            btnCancel.TextAlign = ContentAlignment.MiddleRight;
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.DialogResult = DialogResult.Cancel;
            // 
            // btnRecipe
            // 
            btnRecipe.BackColor = Color.DarkOrange;
            btnRecipe.Cursor = Cursors.Hand;
            btnRecipe.FlatAppearance.BorderSize = 0;
            btnRecipe.FlatStyle = FlatStyle.Flat;
            btnRecipe.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnRecipe.ForeColor = Color.White;
            btnRecipe.Location = new Point(2, 2);
            btnRecipe.Name = "btnRecipe";
            btnRecipe.Size = new Size(150, 44);
            btnRecipe.TabIndex = 12;
            btnRecipe.Tag = "0";
            btnRecipe.Text = "Рецепт";
            btnRecipe.UseVisualStyleBackColor = false;
            btnRecipe.Click += btnRecipe_Click;
            // 
            // FMarkData
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(469, 207);
            Controls.Add(tlpMain);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FMarkData";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ввод данных для рецепта/требования";
            tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)khgDocDate.Panel).EndInit();
            khgDocDate.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)khgDocDate).EndInit();
            khgDocDate.ResumeLayout(false);
            pDate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)khgNumber.Panel).EndInit();
            khgNumber.Panel.ResumeLayout(false);
            khgNumber.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)khgNumber).EndInit();
            khgNumber.ResumeLayout(false);
            pBottomButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
