namespace LormeVan.UI
{
    partial class FReceiptExpense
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FReceiptExpense));
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.kbCashPay = new Krypton.Toolkit.KryptonButton();
            this.kbCardPay = new Krypton.Toolkit.KryptonButton();
            this.kbClose = new Krypton.Toolkit.KryptonButton();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.kgbPartner = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbPartner = new Krypton.Toolkit.KryptonTextBox();
            this.bsaClearPartner = new Krypton.Toolkit.ButtonSpecAny();
            this.kgbDocument = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbDocument = new Krypton.Toolkit.KryptonTextBox();
            this.kbSelectDoc = new Krypton.Toolkit.KryptonButton();
            this.kbSelectPartner = new Krypton.Toolkit.KryptonButton();
            this.kgbNote = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbNote = new Krypton.Toolkit.KryptonTextBox();
            this.kgbVatGroup = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbVatGroup = new Krypton.Toolkit.KryptonComboBox();
            this.kgbTotal = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbTotal = new Krypton.Toolkit.KryptonTextBox();
            this.kgbPrintDevice = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbPrintDevice = new Krypton.Toolkit.KryptonComboBox();
            this.kgKeyboard = new Krypton.Toolkit.KryptonGroup();
            this.teltaRexKeyboard = new LormeVan.UI.Components.TeltaRexKeyboard();
            this.lblHeader = new System.Windows.Forms.Label();
            this.tlpForm.SuspendLayout();
            this.flpTop.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPartner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPartner.Panel)).BeginInit();
            this.kgbPartner.Panel.SuspendLayout();
            this.kgbPartner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbDocument.Panel)).BeginInit();
            this.kgbDocument.Panel.SuspendLayout();
            this.kgbDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbNote.Panel)).BeginInit();
            this.kgbNote.Panel.SuspendLayout();
            this.kgbNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbVatGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbVatGroup.Panel)).BeginInit();
            this.kgbVatGroup.Panel.SuspendLayout();
            this.kgbVatGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbVatGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbTotal.Panel)).BeginInit();
            this.kgbTotal.Panel.SuspendLayout();
            this.kgbTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPrintDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPrintDevice.Panel)).BeginInit();
            this.kgbPrintDevice.Panel.SuspendLayout();
            this.kgbPrintDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbPrintDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgKeyboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgKeyboard.Panel)).BeginInit();
            this.kgKeyboard.Panel.SuspendLayout();
            this.kgKeyboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpForm
            // 
            this.tlpForm.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.flpTop, 0, 0);
            this.tlpForm.Controls.Add(this.tlpMain, 0, 2);
            this.tlpForm.Controls.Add(this.kgKeyboard, 0, 3);
            this.tlpForm.Controls.Add(this.lblHeader, 0, 1);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(3, 0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 4;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34.87738F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65.12261F));
            this.tlpForm.Size = new System.Drawing.Size(794, 447);
            this.tlpForm.TabIndex = 0;
            // 
            // flpTop
            // 
            this.flpTop.BackColor = System.Drawing.Color.Transparent;
            this.flpTop.Controls.Add(this.kbCashPay);
            this.flpTop.Controls.Add(this.kbCardPay);
            this.flpTop.Controls.Add(this.kbClose);
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTop.Location = new System.Drawing.Point(0, 0);
            this.flpTop.Margin = new System.Windows.Forms.Padding(0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Size = new System.Drawing.Size(794, 50);
            this.flpTop.TabIndex = 22;
            // 
            // kbCashPay
            // 
            this.kbCashPay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbCashPay.Location = new System.Drawing.Point(3, 3);
            this.kbCashPay.Name = "kbCashPay";
            this.kbCashPay.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbCashPay.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbCashPay.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbCashPay.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbCashPay.Size = new System.Drawing.Size(159, 44);
            this.kbCashPay.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbCashPay.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbCashPay.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbCashPay.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbCashPay.StateCommon.Border.Rounding = 20F;
            this.kbCashPay.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbCashPay.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbCashPay.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbCashPay.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbCashPay.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbCashPay.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbCashPay.StateTracking.Border.Rounding = 20F;
            this.kbCashPay.TabIndex = 23;
            this.kbCashPay.Tag = "1";
            this.kbCashPay.Values.Text = "Наличными";
            this.kbCashPay.Click += new System.EventHandler(this.kbSave_Click);
            // 
            // kbCardPay
            // 
            this.kbCardPay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbCardPay.Location = new System.Drawing.Point(168, 3);
            this.kbCardPay.Name = "kbCardPay";
            this.kbCardPay.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbCardPay.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbCardPay.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbCardPay.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbCardPay.Size = new System.Drawing.Size(147, 44);
            this.kbCardPay.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbCardPay.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbCardPay.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbCardPay.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbCardPay.StateCommon.Border.Rounding = 20F;
            this.kbCardPay.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbCardPay.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbCardPay.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbCardPay.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbCardPay.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbCardPay.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbCardPay.StateTracking.Border.Rounding = 20F;
            this.kbCardPay.TabIndex = 21;
            this.kbCardPay.Tag = "3";
            this.kbCardPay.Values.Text = "Картой";
            this.kbCardPay.Click += new System.EventHandler(this.kbSave_Click);
            // 
            // kbClose
            // 
            this.kbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbClose.Location = new System.Drawing.Point(321, 3);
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
            this.kbClose.Values.Text = "Отмена";
            this.kbClose.Click += new System.EventHandler(this.kbClose_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            this.tlpMain.ColumnCount = 6;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpMain.Controls.Add(this.kgbPartner, 2, 0);
            this.tlpMain.Controls.Add(this.kgbDocument, 0, 0);
            this.tlpMain.Controls.Add(this.kbSelectDoc, 1, 0);
            this.tlpMain.Controls.Add(this.kbSelectPartner, 4, 0);
            this.tlpMain.Controls.Add(this.kgbNote, 0, 1);
            this.tlpMain.Controls.Add(this.kgbVatGroup, 3, 1);
            this.tlpMain.Controls.Add(this.kgbTotal, 5, 1);
            this.tlpMain.Controls.Add(this.kgbPrintDevice, 5, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 80);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(794, 128);
            this.tlpMain.TabIndex = 0;
            // 
            // kgbPartner
            // 
            this.tlpMain.SetColumnSpan(this.kgbPartner, 2);
            this.kgbPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbPartner.Location = new System.Drawing.Point(225, 3);
            this.kgbPartner.Name = "kgbPartner";
            this.kgbPartner.Panel.Controls.Add(this.ktbPartner);
            this.kgbPartner.Size = new System.Drawing.Size(307, 58);
            this.kgbPartner.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbPartner.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbPartner.TabIndex = 0;
            this.kgbPartner.Values.Heading = "Партнёр";
            // 
            // ktbPartner
            // 
            this.ktbPartner.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaClearPartner});
            this.ktbPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbPartner.Location = new System.Drawing.Point(0, 0);
            this.ktbPartner.Name = "ktbPartner";
            this.ktbPartner.ReadOnly = true;
            this.ktbPartner.Size = new System.Drawing.Size(303, 30);
            this.ktbPartner.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbPartner.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbPartner.StateCommon.Content.Font = new System.Drawing.Font("Century Gothic", 14F);
            this.ktbPartner.TabIndex = 2;
            // 
            // bsaClearPartner
            // 
            this.bsaClearPartner.Image = ((System.Drawing.Image)(resources.GetObject("bsaClearPartner.Image")));
            this.bsaClearPartner.UniqueName = "da6f7c2f928e466bb8e673a962b187b0";
            this.bsaClearPartner.Click += new System.EventHandler(this.bsaClearPartner_Click);
            // 
            // kgbDocument
            // 
            this.kgbDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbDocument.Location = new System.Drawing.Point(3, 3);
            this.kgbDocument.Name = "kgbDocument";
            this.kgbDocument.Panel.Controls.Add(this.ktbDocument);
            this.kgbDocument.Size = new System.Drawing.Size(168, 58);
            this.kgbDocument.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbDocument.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbDocument.TabIndex = 1;
            this.kgbDocument.Values.Heading = "Документ-основание";
            // 
            // ktbDocument
            // 
            this.ktbDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbDocument.Location = new System.Drawing.Point(0, 0);
            this.ktbDocument.Name = "ktbDocument";
            this.ktbDocument.Size = new System.Drawing.Size(164, 30);
            this.ktbDocument.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbDocument.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbDocument.StateCommon.Content.Font = new System.Drawing.Font("Century Gothic", 14F);
            this.ktbDocument.TabIndex = 1;
            // 
            // kbSelectDoc
            // 
            this.kbSelectDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kbSelectDoc.Location = new System.Drawing.Point(174, 12);
            this.kbSelectDoc.Margin = new System.Windows.Forms.Padding(0, 12, 0, 4);
            this.kbSelectDoc.Name = "kbSelectDoc";
            this.kbSelectDoc.Size = new System.Drawing.Size(48, 48);
            this.kbSelectDoc.StateCommon.Back.Color1 = System.Drawing.Color.DarkSlateGray;
            this.kbSelectDoc.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.kbSelectDoc.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSelectDoc.StateCommon.Border.Rounding = 4F;
            this.kbSelectDoc.TabIndex = 2;
            this.kbSelectDoc.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbSelectDoc.Values.Image")));
            this.kbSelectDoc.Values.Text = "";
            this.kbSelectDoc.Click += new System.EventHandler(this.kbSelectDoc_Click);
            // 
            // kbSelectPartner
            // 
            this.kbSelectPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kbSelectPartner.Location = new System.Drawing.Point(535, 12);
            this.kbSelectPartner.Margin = new System.Windows.Forms.Padding(0, 12, 0, 4);
            this.kbSelectPartner.Name = "kbSelectPartner";
            this.kbSelectPartner.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkSlateGray;
            this.kbSelectPartner.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.kbSelectPartner.Size = new System.Drawing.Size(48, 48);
            this.kbSelectPartner.StateCommon.Back.Color1 = System.Drawing.Color.DarkSlateGray;
            this.kbSelectPartner.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.kbSelectPartner.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSelectPartner.StateCommon.Border.Rounding = 4F;
            this.kbSelectPartner.TabIndex = 3;
            this.kbSelectPartner.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbSelectPartner.Values.Image")));
            this.kbSelectPartner.Values.Text = "";
            this.kbSelectPartner.Click += new System.EventHandler(this.kbSelectPartner_Click);
            // 
            // kgbNote
            // 
            this.tlpMain.SetColumnSpan(this.kgbNote, 3);
            this.kgbNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbNote.Location = new System.Drawing.Point(3, 67);
            this.kgbNote.Name = "kgbNote";
            this.kgbNote.Panel.Controls.Add(this.ktbNote);
            this.kgbNote.Size = new System.Drawing.Size(355, 58);
            this.kgbNote.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbNote.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbNote.TabIndex = 4;
            this.kgbNote.Values.Heading = "Основание";
            // 
            // ktbNote
            // 
            this.ktbNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbNote.Location = new System.Drawing.Point(0, 0);
            this.ktbNote.Name = "ktbNote";
            this.ktbNote.Size = new System.Drawing.Size(351, 31);
            this.ktbNote.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbNote.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbNote.StateCommon.Content.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbNote.TabIndex = 3;
            // 
            // kgbVatGroup
            // 
            this.tlpMain.SetColumnSpan(this.kgbVatGroup, 2);
            this.kgbVatGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbVatGroup.Location = new System.Drawing.Point(364, 67);
            this.kgbVatGroup.Name = "kgbVatGroup";
            this.kgbVatGroup.Panel.Controls.Add(this.kcbVatGroup);
            this.kgbVatGroup.Size = new System.Drawing.Size(216, 58);
            this.kgbVatGroup.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbVatGroup.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbVatGroup.TabIndex = 6;
            this.kgbVatGroup.Values.Heading = "Группа НДС";
            // 
            // kcbVatGroup
            // 
            this.kcbVatGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbVatGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.kcbVatGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbVatGroup.DropDownWidth = 213;
            this.kcbVatGroup.IntegralHeight = false;
            this.kcbVatGroup.Location = new System.Drawing.Point(0, 0);
            this.kcbVatGroup.Name = "kcbVatGroup";
            this.kcbVatGroup.Size = new System.Drawing.Size(212, 29);
            this.kcbVatGroup.StateCommon.ComboBox.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcbVatGroup.StateCommon.ComboBox.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcbVatGroup.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kcbVatGroup.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbVatGroup.TabIndex = 0;
            // 
            // kgbTotal
            // 
            this.kgbTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbTotal.Location = new System.Drawing.Point(586, 67);
            this.kgbTotal.Name = "kgbTotal";
            this.kgbTotal.Panel.Controls.Add(this.ktbTotal);
            this.kgbTotal.Size = new System.Drawing.Size(205, 58);
            this.kgbTotal.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbTotal.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbTotal.TabIndex = 5;
            this.kgbTotal.Values.Heading = "Сумма";
            // 
            // ktbTotal
            // 
            this.ktbTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbTotal.Location = new System.Drawing.Point(0, 0);
            this.ktbTotal.Name = "ktbTotal";
            this.ktbTotal.Size = new System.Drawing.Size(201, 31);
            this.ktbTotal.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbTotal.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbTotal.StateCommon.Content.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbTotal.TabIndex = 0;
            this.ktbTotal.Text = "0.00";
            // 
            // kgbPrintDevice
            // 
            this.kgbPrintDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbPrintDevice.Location = new System.Drawing.Point(586, 3);
            this.kgbPrintDevice.Name = "kgbPrintDevice";
            this.kgbPrintDevice.Panel.Controls.Add(this.kcbPrintDevice);
            this.kgbPrintDevice.Size = new System.Drawing.Size(205, 58);
            this.kgbPrintDevice.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbPrintDevice.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbPrintDevice.TabIndex = 7;
            this.kgbPrintDevice.Values.Heading = "Печать чека на";
            // 
            // kcbPrintDevice
            // 
            this.kcbPrintDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbPrintDevice.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.kcbPrintDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbPrintDevice.DropDownWidth = 201;
            this.kcbPrintDevice.IntegralHeight = false;
            this.kcbPrintDevice.Location = new System.Drawing.Point(0, 0);
            this.kcbPrintDevice.Name = "kcbPrintDevice";
            this.kcbPrintDevice.Size = new System.Drawing.Size(201, 29);
            this.kcbPrintDevice.StateCommon.ComboBox.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcbPrintDevice.StateCommon.ComboBox.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcbPrintDevice.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kcbPrintDevice.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbPrintDevice.TabIndex = 0;
            // 
            // kgKeyboard
            // 
            this.kgKeyboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgKeyboard.Location = new System.Drawing.Point(3, 211);
            this.kgKeyboard.Name = "kgKeyboard";
            this.kgKeyboard.Panel.Controls.Add(this.teltaRexKeyboard);
            this.kgKeyboard.Size = new System.Drawing.Size(788, 233);
            this.kgKeyboard.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgKeyboard.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kgKeyboard.StateCommon.Border.Rounding = 4F;
            this.kgKeyboard.TabIndex = 3;
            // 
            // teltaRexKeyboard
            // 
            this.teltaRexKeyboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teltaRexKeyboard.Location = new System.Drawing.Point(0, 0);
            this.teltaRexKeyboard.Margin = new System.Windows.Forms.Padding(0);
            this.teltaRexKeyboard.Name = "teltaRexKeyboard";
            this.teltaRexKeyboard.Size = new System.Drawing.Size(784, 229);
            this.teltaRexKeyboard.TabIndex = 1;
            this.teltaRexKeyboard.TypeKeyboard = LormeVan.UI.Components.TeltaRexKeyboard.ETypeKeyboard.NoKeysFxEsc;
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHeader.Location = new System.Drawing.Point(3, 50);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(788, 30);
            this.lblHeader.TabIndex = 23;
            this.lblHeader.Text = "Чек расхода";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FReceiptExpense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tlpForm);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FReceiptExpense";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FReceiptExpense";
            this.Load += new System.EventHandler(this.FReceiptExpense_Load);
            this.tlpForm.ResumeLayout(false);
            this.flpTop.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbPartner.Panel)).EndInit();
            this.kgbPartner.Panel.ResumeLayout(false);
            this.kgbPartner.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPartner)).EndInit();
            this.kgbPartner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbDocument.Panel)).EndInit();
            this.kgbDocument.Panel.ResumeLayout(false);
            this.kgbDocument.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbDocument)).EndInit();
            this.kgbDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbNote.Panel)).EndInit();
            this.kgbNote.Panel.ResumeLayout(false);
            this.kgbNote.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbNote)).EndInit();
            this.kgbNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbVatGroup.Panel)).EndInit();
            this.kgbVatGroup.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbVatGroup)).EndInit();
            this.kgbVatGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbVatGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbTotal.Panel)).EndInit();
            this.kgbTotal.Panel.ResumeLayout(false);
            this.kgbTotal.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbTotal)).EndInit();
            this.kgbTotal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbPrintDevice.Panel)).EndInit();
            this.kgbPrintDevice.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbPrintDevice)).EndInit();
            this.kgbPrintDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbPrintDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgKeyboard.Panel)).EndInit();
            this.kgKeyboard.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgKeyboard)).EndInit();
            this.kgKeyboard.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private Krypton.Toolkit.KryptonGroupBox kgbPartner;
        private Krypton.Toolkit.KryptonTextBox ktbPartner;
        private Krypton.Toolkit.KryptonGroupBox kgbDocument;
        private Krypton.Toolkit.KryptonTextBox ktbDocument;
        private LormeVan.UI.Components.TeltaRexKeyboard teltaRexKeyboard;
        private Krypton.Toolkit.KryptonButton kbSelectDoc;
        private Krypton.Toolkit.KryptonButton kbSelectPartner;
        private Krypton.Toolkit.KryptonGroupBox kgbNote;
        private Krypton.Toolkit.KryptonTextBox ktbNote;
        private Krypton.Toolkit.KryptonGroup kgKeyboard;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private Krypton.Toolkit.KryptonButton kbCardPay;
        private Krypton.Toolkit.KryptonButton kbClose;
        private System.Windows.Forms.Label lblHeader;
        private Krypton.Toolkit.KryptonGroupBox kgbTotal;
        private Krypton.Toolkit.KryptonTextBox ktbTotal;
        private Krypton.Toolkit.KryptonButton kbCashPay;
        private Krypton.Toolkit.KryptonGroupBox kgbVatGroup;
        private Krypton.Toolkit.KryptonComboBox kcbVatGroup;
        private Krypton.Toolkit.KryptonGroupBox kgbPrintDevice;
        private Krypton.Toolkit.KryptonComboBox kcbPrintDevice;
        private Krypton.Toolkit.ButtonSpecAny bsaClearPartner;
    }
}
