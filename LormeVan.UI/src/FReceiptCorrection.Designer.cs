using System;

namespace LormeVan.UI
{
    partial class FReceiptCorrection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FReceiptCorrection));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.kbPay = new Krypton.Toolkit.KryptonButton();
            this.kbClose = new Krypton.Toolkit.KryptonButton();
            this.kgbPositions = new Krypton.Toolkit.KryptonGroupBox();
            this.dgvPositions = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMeasure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kgbOperationData = new Krypton.Toolkit.KryptonGroupBox();
            this.tlpOperationData = new System.Windows.Forms.TableLayoutPanel();
            this.kgbOrganization = new Krypton.Toolkit.KryptonGroupBox();
            this.lblTaxSystem = new System.Windows.Forms.Label();
            this.kgbFiscalSign = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbFiscalSign = new Krypton.Toolkit.KryptonTextBox();
            this.lblPayments = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kgbCorrectionType = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbCorrectionType = new Krypton.Toolkit.KryptonComboBox();
            this.kgbCorrectionNumber = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbCorrectionNumer = new Krypton.Toolkit.KryptonTextBox();
            this.kgbCorrectionDate = new Krypton.Toolkit.KryptonGroupBox();
            this.kdtpCorrectionDate = new Krypton.Toolkit.KryptonDateTimePicker();
            this.tlpForm.SuspendLayout();
            this.flpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPositions.Panel)).BeginInit();
            this.kgbPositions.Panel.SuspendLayout();
            this.kgbPositions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperationData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperationData.Panel)).BeginInit();
            this.kgbOperationData.Panel.SuspendLayout();
            this.kgbOperationData.SuspendLayout();
            this.tlpOperationData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOrganization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOrganization.Panel)).BeginInit();
            this.kgbOrganization.Panel.SuspendLayout();
            this.kgbOrganization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbFiscalSign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbFiscalSign.Panel)).BeginInit();
            this.kgbFiscalSign.Panel.SuspendLayout();
            this.kgbFiscalSign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionType.Panel)).BeginInit();
            this.kgbCorrectionType.Panel.SuspendLayout();
            this.kgbCorrectionType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbCorrectionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionNumber.Panel)).BeginInit();
            this.kgbCorrectionNumber.Panel.SuspendLayout();
            this.kgbCorrectionNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionDate.Panel)).BeginInit();
            this.kgbCorrectionDate.Panel.SuspendLayout();
            this.kgbCorrectionDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpForm
            // 
            this.tlpForm.ColumnCount = 2;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.55334F));
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.44666F));
            this.tlpForm.Controls.Add(this.flpTop, 0, 0);
            this.tlpForm.Controls.Add(this.kgbPositions, 1, 2);
            this.tlpForm.Controls.Add(this.kgbOperationData, 0, 2);
            this.tlpForm.Controls.Add(this.lblHeader, 0, 1);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(3, 0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 3;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpForm.Size = new System.Drawing.Size(778, 558);
            this.tlpForm.TabIndex = 0;
            // 
            // flpTop
            // 
            this.flpTop.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.SetColumnSpan(this.flpTop, 2);
            this.flpTop.Controls.Add(this.kbPay);
            this.flpTop.Controls.Add(this.kbClose);
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTop.Location = new System.Drawing.Point(0, 0);
            this.flpTop.Margin = new System.Windows.Forms.Padding(0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Size = new System.Drawing.Size(778, 50);
            this.flpTop.TabIndex = 23;
            // 
            // kbPay
            // 
            this.kbPay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbPay.Location = new System.Drawing.Point(3, 3);
            this.kbPay.Name = "kbPay";
            this.kbPay.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbPay.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbPay.OverrideDefault.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbPay.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbPay.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | Krypton.Toolkit.PaletteDrawBorders.Left)
                        | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbPay.OverrideDefault.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbPay.Size = new System.Drawing.Size(159, 44);
            this.kbPay.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbPay.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbPay.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbPay.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbPay.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | Krypton.Toolkit.PaletteDrawBorders.Left)
                        | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbPay.StateCommon.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbPay.StateCommon.Border.Rounding = 20F;
            this.kbPay.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbPay.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbPay.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbPay.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbPay.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kbPay.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbPay.StateTracking.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbPay.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbPay.StateTracking.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | Krypton.Toolkit.PaletteDrawBorders.Left)
                        | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbPay.StateTracking.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbPay.StateTracking.Border.Rounding = 20F;
            this.kbPay.TabIndex = 23;
            this.kbPay.Tag = "1";
            this.kbPay.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbPay.Values.Image")));
            this.kbPay.Values.Text = "Печать чека";
            this.kbPay.Click += new System.EventHandler(this.kbCashPay_Click);
            // 
            // kbClose
            // 
            this.kbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbClose.Location = new System.Drawing.Point(168, 3);
            this.kbClose.Name = "kbClose";
            this.kbClose.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.OverrideDefault.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | Krypton.Toolkit.PaletteDrawBorders.Left)
                        | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbClose.OverrideDefault.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.OverrideDefault.Border.Rounding = 20F;
            this.kbClose.Size = new System.Drawing.Size(94, 44);
            this.kbClose.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | Krypton.Toolkit.PaletteDrawBorders.Left)
                        | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbClose.StateCommon.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.StateCommon.Border.Rounding = 20F;
            this.kbClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbClose.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kbClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateTracking.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.StateTracking.Border.Color1 = System.Drawing.Color.Firebrick;
            this.kbClose.StateTracking.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | Krypton.Toolkit.PaletteDrawBorders.Left)
                        | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbClose.StateTracking.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kbClose.StateTracking.Border.Rounding = 20F;
            this.kbClose.TabIndex = 22;
            this.kbClose.Values.Text = "Закрыть";
            // 
            // kgbPositions
            // 
            this.kgbPositions.CaptionStyle = Krypton.Toolkit.LabelStyle.TitleControl;
            this.kgbPositions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbPositions.GroupBackStyle = Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.kgbPositions.GroupBorderStyle = Krypton.Toolkit.PaletteBorderStyle.GridBackgroundList;
            this.kgbPositions.Location = new System.Drawing.Point(295, 83);
            this.kgbPositions.Name = "kgbPositions";
            // 
            // kgbPositions.Panel
            // 
            this.kgbPositions.Panel.Controls.Add(this.dgvPositions);
            this.kgbPositions.Size = new System.Drawing.Size(480, 472);
            this.kgbPositions.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbPositions.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbPositions.StateCommon.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbPositions.StateCommon.Content.LongText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbPositions.StateCommon.Content.LongText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kgbPositions.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbPositions.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbPositions.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kgbPositions.TabIndex = 24;
            this.kgbPositions.Values.Heading = "Чек";
            // 
            // dgvPositions
            // 
            this.dgvPositions.AllowUserToAddRows = false;
            this.dgvPositions.AllowUserToDeleteRows = false;
            this.dgvPositions.AllowUserToResizeColumns = false;
            this.dgvPositions.AllowUserToResizeRows = false;
            this.dgvPositions.BackgroundColor = System.Drawing.Color.White;
            this.dgvPositions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPositions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.dgvPositions.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPositions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPositions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPositions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colQuantity,
            this.colMeasure,
            this.colPrice});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPositions.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPositions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPositions.Location = new System.Drawing.Point(0, 0);
            this.dgvPositions.Name = "dgvPositions";
            this.dgvPositions.ReadOnly = true;
            this.dgvPositions.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvPositions.RowHeadersVisible = false;
            this.dgvPositions.RowTemplate.Height = 44;
            this.dgvPositions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPositions.Size = new System.Drawing.Size(476, 451);
            this.dgvPositions.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "DisplayName";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colName.DefaultCellStyle = dataGridViewCellStyle3;
            this.colName.HeaderText = "Наименование";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colQuantity
            // 
            this.colQuantity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colQuantity.DataPropertyName = "Quantity";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N3";
            dataGridViewCellStyle4.NullValue = null;
            this.colQuantity.DefaultCellStyle = dataGridViewCellStyle4;
            this.colQuantity.HeaderText = "Кол-во";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.ReadOnly = true;
            this.colQuantity.Width = 76;
            // 
            // colMeasure
            // 
            this.colMeasure.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colMeasure.DataPropertyName = "Measure";
            this.colMeasure.HeaderText = "Ед.изм.";
            this.colMeasure.Name = "colMeasure";
            this.colMeasure.ReadOnly = true;
            this.colMeasure.Width = 81;
            // 
            // colPrice
            // 
            this.colPrice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colPrice.DataPropertyName = "PriceOut";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.colPrice.DefaultCellStyle = dataGridViewCellStyle5;
            this.colPrice.HeaderText = "Цена";
            this.colPrice.Name = "colPrice";
            this.colPrice.ReadOnly = true;
            this.colPrice.Width = 67;
            // 
            // kgbOperationData
            // 
            this.kgbOperationData.CaptionStyle = Krypton.Toolkit.LabelStyle.TitleControl;
            this.kgbOperationData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbOperationData.GroupBackStyle = Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.kgbOperationData.GroupBorderStyle = Krypton.Toolkit.PaletteBorderStyle.GridBackgroundList;
            this.kgbOperationData.Location = new System.Drawing.Point(3, 83);
            this.kgbOperationData.Name = "kgbOperationData";
            // 
            // kgbOperationData.Panel
            // 
            this.kgbOperationData.Panel.Controls.Add(this.tlpOperationData);
            this.kgbOperationData.Size = new System.Drawing.Size(286, 472);
            this.kgbOperationData.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbOperationData.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbOperationData.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbOperationData.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbOperationData.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kgbOperationData.TabIndex = 25;
            this.kgbOperationData.Values.Heading = "Данные операции";
            // 
            // tlpOperationData
            // 
            this.tlpOperationData.BackColor = System.Drawing.Color.Transparent;
            this.tlpOperationData.ColumnCount = 1;
            this.tlpOperationData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOperationData.Controls.Add(this.kgbCorrectionDate, 0, 3);
            this.tlpOperationData.Controls.Add(this.kgbCorrectionNumber, 0, 2);
            this.tlpOperationData.Controls.Add(this.kgbCorrectionType, 0, 1);
            this.tlpOperationData.Controls.Add(this.kgbOrganization, 0, 4);
            this.tlpOperationData.Controls.Add(this.kgbFiscalSign, 0, 0);
            this.tlpOperationData.Controls.Add(this.lblPayments, 0, 5);
            this.tlpOperationData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOperationData.Location = new System.Drawing.Point(0, 0);
            this.tlpOperationData.Name = "tlpOperationData";
            this.tlpOperationData.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlpOperationData.RowCount = 6;
            this.tlpOperationData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpOperationData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpOperationData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpOperationData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpOperationData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpOperationData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOperationData.Size = new System.Drawing.Size(282, 451);
            this.tlpOperationData.TabIndex = 1;
            // 
            // kgbOrganization
            // 
            this.kgbOrganization.CaptionStyle = Krypton.Toolkit.LabelStyle.TitleControl;
            this.kgbOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbOrganization.GroupBackStyle = Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.kgbOrganization.GroupBorderStyle = Krypton.Toolkit.PaletteBorderStyle.GridBackgroundList;
            this.kgbOrganization.Location = new System.Drawing.Point(6, 203);
            this.kgbOrganization.Name = "kgbOrganization";
            // 
            // kgbOrganization.Panel
            // 
            this.kgbOrganization.Panel.Controls.Add(this.lblTaxSystem);
            this.kgbOrganization.Size = new System.Drawing.Size(270, 44);
            this.kgbOrganization.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbOrganization.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbOrganization.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbOrganization.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbOrganization.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kgbOrganization.TabIndex = 1;
            this.kgbOrganization.Values.Heading = "СНО организации";
            // 
            // lblTaxSystem
            // 
            this.lblTaxSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxSystem.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTaxSystem.Location = new System.Drawing.Point(0, 0);
            this.lblTaxSystem.Name = "lblTaxSystem";
            this.lblTaxSystem.Size = new System.Drawing.Size(266, 23);
            this.lblTaxSystem.TabIndex = 1;
            this.lblTaxSystem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kgbFiscalSign
            // 
            this.kgbFiscalSign.CaptionStyle = Krypton.Toolkit.LabelStyle.TitleControl;
            this.kgbFiscalSign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbFiscalSign.GroupBackStyle = Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.kgbFiscalSign.GroupBorderStyle = Krypton.Toolkit.PaletteBorderStyle.GridBackgroundList;
            this.kgbFiscalSign.Location = new System.Drawing.Point(6, 3);
            this.kgbFiscalSign.Name = "kgbFiscalSign";
            // 
            // kgbFiscalSign.Panel
            // 
            this.kgbFiscalSign.Panel.Controls.Add(this.ktbFiscalSign);
            this.kgbFiscalSign.Size = new System.Drawing.Size(270, 44);
            this.kgbFiscalSign.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbFiscalSign.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbFiscalSign.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbFiscalSign.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbFiscalSign.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kgbFiscalSign.TabIndex = 1;
            this.kgbFiscalSign.Values.Heading = "Фискальный признак";
            // 
            // ktbFiscalSign
            // 
            this.ktbFiscalSign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbFiscalSign.Location = new System.Drawing.Point(0, 0);
            this.ktbFiscalSign.Name = "ktbFiscalSign";
            this.ktbFiscalSign.Size = new System.Drawing.Size(266, 23);
            this.ktbFiscalSign.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbFiscalSign.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | Krypton.Toolkit.PaletteDrawBorders.Left)
                        | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.ktbFiscalSign.StateCommon.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.ktbFiscalSign.TabIndex = 1;
            // 
            // lblPayments
            // 
            this.lblPayments.AutoSize = true;
            this.lblPayments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPayments.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPayments.Location = new System.Drawing.Point(6, 250);
            this.lblPayments.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblPayments.Name = "lblPayments";
            this.lblPayments.Size = new System.Drawing.Size(270, 198);
            this.lblPayments.TabIndex = 2;
            this.lblPayments.Text = "Проведённые оплаты:";
            this.lblPayments.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.tlpForm.SetColumnSpan(this.lblHeader, 2);
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHeader.Location = new System.Drawing.Point(3, 50);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(772, 30);
            this.lblHeader.TabIndex = 27;
            this.lblHeader.Text = "Чек коррекции прихода";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Наименование";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Кол-во";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Ед.изм.";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Цена";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // kgbCorrectionType
            // 
            this.kgbCorrectionType.CaptionStyle = Krypton.Toolkit.LabelStyle.TitleControl;
            this.kgbCorrectionType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbCorrectionType.GroupBackStyle = Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.kgbCorrectionType.GroupBorderStyle = Krypton.Toolkit.PaletteBorderStyle.GridBackgroundList;
            this.kgbCorrectionType.Location = new System.Drawing.Point(6, 53);
            this.kgbCorrectionType.Name = "kgbCorrectionType";
            // 
            // kgbCorrectionType.Panel
            // 
            this.kgbCorrectionType.Panel.Controls.Add(this.kcbCorrectionType);
            this.kgbCorrectionType.Size = new System.Drawing.Size(270, 44);
            this.kgbCorrectionType.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbCorrectionType.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbCorrectionType.TabIndex = 1;
            this.kgbCorrectionType.Values.Heading = "Тип коррекции";
            // 
            // kcbCorrectionType
            // 
            this.kcbCorrectionType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbCorrectionType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.kcbCorrectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbCorrectionType.DropDownWidth = 266;
            this.kcbCorrectionType.IntegralHeight = false;
            this.kcbCorrectionType.Items.AddRange(new object[] {
            "Самостоятельно",
            "По предписанию"});
            this.kcbCorrectionType.Location = new System.Drawing.Point(0, 0);
            this.kcbCorrectionType.Name = "kcbCorrectionType";
            this.kcbCorrectionType.Size = new System.Drawing.Size(266, 21);
            this.kcbCorrectionType.StateCommon.ComboBox.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcbCorrectionType.StateCommon.ComboBox.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | Krypton.Toolkit.PaletteDrawBorders.Left)
                        | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kcbCorrectionType.StateCommon.ComboBox.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kcbCorrectionType.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbCorrectionType.TabIndex = 1;
            this.kcbCorrectionType.SelectedIndexChanged += new System.EventHandler(this.kcbCorrectionType_SelectedIndexChanged);
            // 
            // kgbCorrectionNumber
            // 
            this.kgbCorrectionNumber.CaptionStyle = Krypton.Toolkit.LabelStyle.TitleControl;
            this.kgbCorrectionNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbCorrectionNumber.GroupBackStyle = Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.kgbCorrectionNumber.GroupBorderStyle = Krypton.Toolkit.PaletteBorderStyle.GridBackgroundList;
            this.kgbCorrectionNumber.Location = new System.Drawing.Point(6, 103);
            this.kgbCorrectionNumber.Name = "kgbCorrectionNumber";
            // 
            // kgbCorrectionNumber.Panel
            // 
            this.kgbCorrectionNumber.Panel.Controls.Add(this.ktbCorrectionNumer);
            this.kgbCorrectionNumber.Size = new System.Drawing.Size(270, 44);
            this.kgbCorrectionNumber.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbCorrectionNumber.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbCorrectionNumber.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbCorrectionNumber.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbCorrectionNumber.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kgbCorrectionNumber.TabIndex = 1;
            this.kgbCorrectionNumber.Values.Heading = "Номер предписания";
            // 
            // ktbCorrectionNumer
            // 
            this.ktbCorrectionNumer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbCorrectionNumer.Location = new System.Drawing.Point(0, 0);
            this.ktbCorrectionNumer.Name = "ktbCorrectionNumer";
            this.ktbCorrectionNumer.Size = new System.Drawing.Size(266, 23);
            this.ktbCorrectionNumer.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbCorrectionNumer.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | Krypton.Toolkit.PaletteDrawBorders.Left)
                        | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.ktbCorrectionNumer.StateCommon.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.ktbCorrectionNumer.StateDisabled.Back.Color1 = System.Drawing.Color.White;
            this.ktbCorrectionNumer.TabIndex = 1;
            // 
            // kgbCorrectionDate
            // 
            this.kgbCorrectionDate.CaptionStyle = Krypton.Toolkit.LabelStyle.TitleControl;
            this.kgbCorrectionDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbCorrectionDate.GroupBackStyle = Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.kgbCorrectionDate.GroupBorderStyle = Krypton.Toolkit.PaletteBorderStyle.GridBackgroundList;
            this.kgbCorrectionDate.Location = new System.Drawing.Point(6, 153);
            this.kgbCorrectionDate.Name = "kgbCorrectionDate";
            // 
            // kgbCorrectionDate.Panel
            // 
            this.kgbCorrectionDate.Panel.Controls.Add(this.kdtpCorrectionDate);
            this.kgbCorrectionDate.Size = new System.Drawing.Size(270, 44);
            this.kgbCorrectionDate.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbCorrectionDate.StateCommon.Back.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbCorrectionDate.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kgbCorrectionDate.StateCommon.Content.ShortText.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kgbCorrectionDate.StateCommon.Content.ShortText.Trim = Krypton.Toolkit.PaletteTextTrim.Inherit;
            this.kgbCorrectionDate.TabIndex = 1;
            this.kgbCorrectionDate.Values.Heading = "Дата коррекции";
            // 
            // kdtpCorrectionDate
            // 
            this.kdtpCorrectionDate.CalendarTodayText = "Сегодня:";
            this.kdtpCorrectionDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kdtpCorrectionDate.Location = new System.Drawing.Point(0, 0);
            this.kdtpCorrectionDate.Name = "kdtpCorrectionDate";
            this.kdtpCorrectionDate.PaletteMode = Krypton.Toolkit.PaletteMode.Global;
            this.kdtpCorrectionDate.Size = new System.Drawing.Size(266, 23);
            this.kdtpCorrectionDate.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kdtpCorrectionDate.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom)
                        | Krypton.Toolkit.PaletteDrawBorders.Left)
                        | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kdtpCorrectionDate.StateCommon.Border.ImageStyle = Krypton.Toolkit.PaletteImageStyle.Inherit;
            this.kdtpCorrectionDate.StateCommon.Content.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kdtpCorrectionDate.TabIndex = 1;
            // 
            // FReceiptCorrection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.tlpForm);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FReceiptCorrection";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Чек коррекции";
            this.tlpForm.ResumeLayout(false);
            this.tlpForm.PerformLayout();
            this.flpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbPositions.Panel)).EndInit();
            this.kgbPositions.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbPositions)).EndInit();
            this.kgbPositions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperationData.Panel)).EndInit();
            this.kgbOperationData.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperationData)).EndInit();
            this.kgbOperationData.ResumeLayout(false);
            this.tlpOperationData.ResumeLayout(false);
            this.tlpOperationData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOrganization.Panel)).EndInit();
            this.kgbOrganization.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbOrganization)).EndInit();
            this.kgbOrganization.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbFiscalSign.Panel)).EndInit();
            this.kgbFiscalSign.Panel.ResumeLayout(false);
            this.kgbFiscalSign.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbFiscalSign)).EndInit();
            this.kgbFiscalSign.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionType.Panel)).EndInit();
            this.kgbCorrectionType.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionType)).EndInit();
            this.kgbCorrectionType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbCorrectionType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionNumber.Panel)).EndInit();
            this.kgbCorrectionNumber.Panel.ResumeLayout(false);
            this.kgbCorrectionNumber.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionNumber)).EndInit();
            this.kgbCorrectionNumber.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionDate.Panel)).EndInit();
            this.kgbCorrectionDate.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbCorrectionDate)).EndInit();
            this.kgbCorrectionDate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private Krypton.Toolkit.KryptonButton kbPay;
        private Krypton.Toolkit.KryptonButton kbClose;
        private Krypton.Toolkit.KryptonGroupBox kgbPositions;
        private Krypton.Toolkit.KryptonGroupBox kgbOperationData;
        private System.Windows.Forms.DataGridView dgvPositions;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TableLayoutPanel tlpOperationData;
        private System.Windows.Forms.BindingSource bsCurrentOperation = new System.Windows.Forms.BindingSource();
        private BusinesLogic.MethodsOperations methodsOperations = new BusinesLogic.MethodsOperations();
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Krypton.Toolkit.KryptonGroupBox kgbFiscalSign;
        private Krypton.Toolkit.KryptonTextBox ktbFiscalSign;
        private System.Windows.Forms.Label lblPayments;
        private Krypton.Toolkit.KryptonGroupBox kgbOrganization;
        private System.Windows.Forms.Label lblTaxSystem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMeasure;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private Krypton.Toolkit.KryptonGroupBox kgbCorrectionType;
        private Krypton.Toolkit.KryptonComboBox kcbCorrectionType;
        private Krypton.Toolkit.KryptonGroupBox kgbCorrectionNumber;
        private Krypton.Toolkit.KryptonTextBox ktbCorrectionNumer;
        private Krypton.Toolkit.KryptonGroupBox kgbCorrectionDate;
        private Krypton.Toolkit.KryptonDateTimePicker kdtpCorrectionDate;
    }
}
