namespace LormeVan.UI.Dictionaries.FormsEdit
{
    partial class FBeerTapEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FBeerTapEdit));
            this.tsGoods = new System.Windows.Forms.ToolStrip();
            this.tsbSaveApply = new System.Windows.Forms.ToolStripButton();
            this.kryptonNavigator1 = new Krypton.Navigator.KryptonNavigator();
            this.kpMain = new Krypton.Navigator.KryptonPage();
            this.tlpCommon = new System.Windows.Forms.TableLayoutPanel();
            this.ktbExpirationDate = new Krypton.Toolkit.KryptonTextBox();
            this.buttonSpecAny2 = new Krypton.Toolkit.ButtonSpecAny();
            this.ktbMark = new Krypton.Toolkit.KryptonTextBox();
            this.buttonSpecAny1 = new Krypton.Toolkit.ButtonSpecAny();
            this.ktbObject = new Krypton.Toolkit.KryptonTextBox();
            this.bsaOpenObjects = new Krypton.Toolkit.ButtonSpecAny();
            this.ktbGood = new Krypton.Toolkit.KryptonTextBox();
            this.bsaOpenGoods = new Krypton.Toolkit.ButtonSpecAny();
            this.lblName = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.lblGood = new System.Windows.Forms.Label();
            this.ktbName = new Krypton.Toolkit.KryptonTextBox();
            this.ktbNote = new Krypton.Toolkit.KryptonTextBox();
            this.lblObject = new System.Windows.Forms.Label();
            this.lblMark = new System.Windows.Forms.Label();
            this.lblExpirationDate = new System.Windows.Forms.Label();
            this.lblOpenDate = new System.Windows.Forms.Label();
            this.ktbOpenDate = new Krypton.Toolkit.KryptonTextBox();
            this.buttonSpecAny3 = new Krypton.Toolkit.ButtonSpecAny();
            this.kpHistory = new Krypton.Navigator.KryptonPage();
            this.tsGoods.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonNavigator1)).BeginInit();
            this.kryptonNavigator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpMain)).BeginInit();
            this.kpMain.SuspendLayout();
            this.tlpCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // tsGoods
            // 
            this.tsGoods.BackColor = System.Drawing.Color.White;
            this.tsGoods.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsGoods.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsGoods.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsGoods.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSaveApply});
            this.tsGoods.Location = new System.Drawing.Point(0, 0);
            this.tsGoods.Name = "tsGoods";
            this.tsGoods.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsGoods.Size = new System.Drawing.Size(604, 27);
            this.tsGoods.TabIndex = 17;
            this.tsGoods.Text = "toolStrip1";
            // 
            // tsbSaveApply
            // 
            this.tsbSaveApply.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsbSaveApply.Image = global::LormeVan.UI.Properties.Resources.btnSaveOK;
            this.tsbSaveApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveApply.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.tsbSaveApply.Name = "tsbSaveApply";
            this.tsbSaveApply.Size = new System.Drawing.Size(144, 24);
            this.tsbSaveApply.Text = "Сохранить и закрыть";
            this.tsbSaveApply.Click += new System.EventHandler(this.tsbSaveApply_Click);
            // 
            // kryptonNavigator1
            // 
            this.kryptonNavigator1.Bar.TabBorderStyle = Krypton.Toolkit.TabBorderStyle.DockEqual;
            this.kryptonNavigator1.Bar.TabStyle = Krypton.Toolkit.TabStyle.OneNote;
            this.kryptonNavigator1.Button.CloseButtonDisplay = Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonNavigator1.Button.ContextButtonDisplay = Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonNavigator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonNavigator1.Location = new System.Drawing.Point(0, 27);
            this.kryptonNavigator1.Margin = new System.Windows.Forms.Padding(0);
            this.kryptonNavigator1.Name = "kryptonNavigator1";
            this.kryptonNavigator1.Pages.AddRange(new Krypton.Navigator.KryptonPage[] {
            this.kpMain,
            this.kpHistory});
            this.kryptonNavigator1.PaletteMode = (Krypton.Toolkit.PaletteMode)31;
            this.kryptonNavigator1.SelectedIndex = 0;
            this.kryptonNavigator1.Size = new System.Drawing.Size(604, 291);
            this.kryptonNavigator1.TabIndex = 5;
            this.kryptonNavigator1.Text = "kryptonNavigator1";
            // 
            // kpMain
            // 
            this.kpMain.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpMain.Controls.Add(this.tlpCommon);
            this.kpMain.Flags = 65534;
            this.kpMain.LastVisibleSet = true;
            this.kpMain.MinimumSize = new System.Drawing.Size(50, 50);
            this.kpMain.Name = "kpMain";
            this.kpMain.Size = new System.Drawing.Size(602, 260);
            this.kpMain.Text = "Основная";
            this.kpMain.ToolTipTitle = "Page ToolTip";
            this.kpMain.UniqueName = "33eea5e7ef7949928c51e3ce9ae8e642";
            // 
            // tlpCommon
            // 
            this.tlpCommon.BackColor = System.Drawing.Color.Transparent;
            this.tlpCommon.ColumnCount = 2;
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCommon.Controls.Add(this.ktbExpirationDate, 0, 9);
            this.tlpCommon.Controls.Add(this.ktbMark, 0, 7);
            this.tlpCommon.Controls.Add(this.ktbObject, 1, 3);
            this.tlpCommon.Controls.Add(this.ktbGood, 1, 1);
            this.tlpCommon.Controls.Add(this.lblName, 0, 0);
            this.tlpCommon.Controls.Add(this.lblNote, 0, 4);
            this.tlpCommon.Controls.Add(this.lblStatus, 0, 2);
            this.tlpCommon.Controls.Add(this.cbStatus, 0, 3);
            this.tlpCommon.Controls.Add(this.lblGood, 1, 0);
            this.tlpCommon.Controls.Add(this.ktbName, 0, 1);
            this.tlpCommon.Controls.Add(this.ktbNote, 0, 5);
            this.tlpCommon.Controls.Add(this.lblObject, 1, 2);
            this.tlpCommon.Controls.Add(this.lblMark, 0, 6);
            this.tlpCommon.Controls.Add(this.lblExpirationDate, 0, 8);
            this.tlpCommon.Controls.Add(this.lblOpenDate, 1, 8);
            this.tlpCommon.Controls.Add(this.ktbOpenDate, 1, 9);
            this.tlpCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCommon.Location = new System.Drawing.Point(0, 0);
            this.tlpCommon.Name = "tlpCommon";
            this.tlpCommon.RowCount = 10;
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommon.Size = new System.Drawing.Size(602, 260);
            this.tlpCommon.TabIndex = 0;
            // 
            // ktbExpirationDate
            // 
            this.ktbExpirationDate.AllowButtonSpecToolTips = true;
            this.ktbExpirationDate.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.buttonSpecAny2});
            this.ktbExpirationDate.CueHint.Color1 = System.Drawing.Color.Black;
            this.ktbExpirationDate.CueHint.CueHintText = "";
            this.ktbExpirationDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbExpirationDate.Location = new System.Drawing.Point(3, 231);
            this.ktbExpirationDate.Name = "ktbExpirationDate";
            this.ktbExpirationDate.ReadOnly = true;
            this.ktbExpirationDate.Size = new System.Drawing.Size(295, 26);
            this.ktbExpirationDate.StateCommon.Back.Color1 = System.Drawing.Color.Silver;
            this.ktbExpirationDate.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.ktbExpirationDate.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.ktbExpirationDate.StateCommon.Content.Color1 = System.Drawing.Color.DimGray;
            this.ktbExpirationDate.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbExpirationDate.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.ktbExpirationDate.TabIndex = 80;
            this.ktbExpirationDate.WordWrap = false;
            // 
            // buttonSpecAny2
            // 
            this.buttonSpecAny2.Enabled = Krypton.Toolkit.ButtonEnabled.False;
            this.buttonSpecAny2.Image = ((System.Drawing.Image)(resources.GetObject("buttonSpecAny2.Image")));
            this.buttonSpecAny2.UniqueName = "d9c0abcc9731436d9232b9630681f55a";
            // 
            // ktbMark
            // 
            this.ktbMark.AllowButtonSpecToolTips = true;
            this.ktbMark.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.buttonSpecAny1});
            this.tlpCommon.SetColumnSpan(this.ktbMark, 2);
            this.ktbMark.CueHint.Color1 = System.Drawing.Color.Black;
            this.ktbMark.CueHint.CueHintText = "";
            this.ktbMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbMark.Location = new System.Drawing.Point(3, 179);
            this.ktbMark.Name = "ktbMark";
            this.ktbMark.ReadOnly = true;
            this.ktbMark.Size = new System.Drawing.Size(596, 26);
            this.ktbMark.StateCommon.Back.Color1 = System.Drawing.Color.Silver;
            this.ktbMark.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.ktbMark.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.ktbMark.StateCommon.Content.Color1 = System.Drawing.Color.DimGray;
            this.ktbMark.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbMark.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.ktbMark.TabIndex = 78;
            this.ktbMark.WordWrap = false;
            // 
            // buttonSpecAny1
            // 
            this.buttonSpecAny1.Enabled = Krypton.Toolkit.ButtonEnabled.False;
            this.buttonSpecAny1.Image = ((System.Drawing.Image)(resources.GetObject("buttonSpecAny1.Image")));
            this.buttonSpecAny1.UniqueName = "d9c0abcc9731436d9232b9630681f55a";
            // 
            // ktbObject
            // 
            this.ktbObject.AllowButtonSpecToolTips = true;
            this.ktbObject.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaOpenObjects});
            this.ktbObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbObject.Location = new System.Drawing.Point(304, 75);
            this.ktbObject.Name = "ktbObject";
            this.ktbObject.ReadOnly = true;
            this.ktbObject.Size = new System.Drawing.Size(295, 26);
            this.ktbObject.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.ktbObject.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.ktbObject.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbObject.TabIndex = 75;
            this.ktbObject.WordWrap = false;
            // 
            // bsaOpenObjects
            // 
            this.bsaOpenObjects.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bsaOpenObjects.Text = "...";
            this.bsaOpenObjects.ToolTipTitle = "Выбор партнёра из справочника";
            this.bsaOpenObjects.UniqueName = "543240a82c034aa0b42800c884716fd9";
            this.bsaOpenObjects.Click += new System.EventHandler(this.bsaOpenObjects_Click);
            // 
            // ktbGood
            // 
            this.ktbGood.AllowButtonSpecToolTips = true;
            this.ktbGood.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaOpenGoods});
            this.ktbGood.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbGood.Location = new System.Drawing.Point(304, 23);
            this.ktbGood.Name = "ktbGood";
            this.ktbGood.ReadOnly = true;
            this.ktbGood.Size = new System.Drawing.Size(295, 26);
            this.ktbGood.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.ktbGood.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.ktbGood.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbGood.TabIndex = 72;
            this.ktbGood.WordWrap = false;
            // 
            // bsaOpenGoods
            // 
            this.bsaOpenGoods.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bsaOpenGoods.Text = "...";
            this.bsaOpenGoods.ToolTipTitle = "Выбор партнёра из справочника";
            this.bsaOpenGoods.UniqueName = "543240a82c034aa0b42800c884716fd9";
            this.bsaOpenGoods.Click += new System.EventHandler(this.bsaOpenGoods_Click);
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblName.Location = new System.Drawing.Point(3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(295, 20);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Название";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblNote
            // 
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNote.Location = new System.Drawing.Point(3, 104);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(295, 20);
            this.lblNote.TabIndex = 2;
            this.lblNote.Text = "Примечание";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStatus.Location = new System.Drawing.Point(3, 52);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(295, 20);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Состояние";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cbStatus
            // 
            this.cbStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.Location = new System.Drawing.Point(3, 75);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(295, 26);
            this.cbStatus.TabIndex = 5;
            // 
            // lblGood
            // 
            this.lblGood.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGood.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblGood.Location = new System.Drawing.Point(304, 0);
            this.lblGood.Name = "lblGood";
            this.lblGood.Size = new System.Drawing.Size(295, 20);
            this.lblGood.TabIndex = 6;
            this.lblGood.Text = "Товар";
            this.lblGood.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ktbName
            // 
            this.ktbName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbName.Location = new System.Drawing.Point(3, 23);
            this.ktbName.Margin = new System.Windows.Forms.Padding(3, 3, 2, 3);
            this.ktbName.MaxLength = 50;
            this.ktbName.Name = "ktbName";
            this.ktbName.Size = new System.Drawing.Size(296, 26);
            this.ktbName.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.ktbName.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.ktbName.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbName.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.ktbName.StateNormal.Content.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbName.TabIndex = 73;
            // 
            // ktbNote
            // 
            this.tlpCommon.SetColumnSpan(this.ktbNote, 2);
            this.ktbNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbNote.Location = new System.Drawing.Point(3, 127);
            this.ktbNote.MaxLength = 255;
            this.ktbNote.Name = "ktbNote";
            this.ktbNote.Size = new System.Drawing.Size(596, 26);
            this.ktbNote.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.ktbNote.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.ktbNote.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbNote.TabIndex = 74;
            // 
            // lblObject
            // 
            this.lblObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObject.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObject.Location = new System.Drawing.Point(304, 52);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(295, 20);
            this.lblObject.TabIndex = 76;
            this.lblObject.Text = "Объект";
            this.lblObject.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblMark
            // 
            this.lblMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMark.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMark.Location = new System.Drawing.Point(3, 156);
            this.lblMark.Name = "lblMark";
            this.lblMark.Size = new System.Drawing.Size(295, 20);
            this.lblMark.TabIndex = 77;
            this.lblMark.Text = "Активная марка";
            this.lblMark.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpirationDate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblExpirationDate.Location = new System.Drawing.Point(3, 208);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Size = new System.Drawing.Size(295, 20);
            this.lblExpirationDate.TabIndex = 79;
            this.lblExpirationDate.Text = "Срок годности";
            this.lblExpirationDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblOpenDate
            // 
            this.lblOpenDate.AutoSize = true;
            this.lblOpenDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOpenDate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOpenDate.Location = new System.Drawing.Point(304, 208);
            this.lblOpenDate.Name = "lblOpenDate";
            this.lblOpenDate.Size = new System.Drawing.Size(295, 20);
            this.lblOpenDate.TabIndex = 81;
            this.lblOpenDate.Text = "Дата подключения";
            this.lblOpenDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ktbOpenDate
            // 
            this.ktbOpenDate.AllowButtonSpecToolTips = true;
            this.ktbOpenDate.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.buttonSpecAny3});
            this.ktbOpenDate.CueHint.Color1 = System.Drawing.Color.Black;
            this.ktbOpenDate.CueHint.CueHintText = "";
            this.ktbOpenDate.Location = new System.Drawing.Point(304, 231);
            this.ktbOpenDate.Name = "ktbOpenDate";
            this.ktbOpenDate.ReadOnly = true;
            this.ktbOpenDate.Size = new System.Drawing.Size(295, 26);
            this.ktbOpenDate.StateCommon.Back.Color1 = System.Drawing.Color.Silver;
            this.ktbOpenDate.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.ktbOpenDate.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | Krypton.Toolkit.PaletteDrawBorders.Left) 
            | Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.ktbOpenDate.StateCommon.Content.Color1 = System.Drawing.Color.DimGray;
            this.ktbOpenDate.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbOpenDate.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.ktbOpenDate.TabIndex = 82;
            this.ktbOpenDate.WordWrap = false;
            // 
            // buttonSpecAny3
            // 
            this.buttonSpecAny3.Enabled = Krypton.Toolkit.ButtonEnabled.False;
            this.buttonSpecAny3.Image = ((System.Drawing.Image)(resources.GetObject("buttonSpecAny3.Image")));
            this.buttonSpecAny3.UniqueName = "d9c0abcc9731436d9232b9630681f55a";
            // 
            // kpHistory
            // 
            this.kpHistory.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpHistory.Flags = 65534;
            this.kpHistory.LastVisibleSet = true;
            this.kpHistory.MinimumSize = new System.Drawing.Size(50, 50);
            this.kpHistory.Name = "kpHistory";
            this.kpHistory.Size = new System.Drawing.Size(602, 279);
            this.kpHistory.Text = "История";
            this.kpHistory.ToolTipTitle = "Page ToolTip";
            this.kpHistory.UniqueName = "7c8ec6a6c71c46668f9899d4d9a2f17d";
            this.kpHistory.Visible = false;
            // 
            // FBeerTapEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 318);
            this.Controls.Add(this.kryptonNavigator1);
            this.Controls.Add(this.tsGoods);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FBeerTapEdit";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Кран";
            this.Load += new System.EventHandler(this.FBeerTapEdit_Load);
            this.tsGoods.ResumeLayout(false);
            this.tsGoods.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonNavigator1)).EndInit();
            this.kryptonNavigator1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kpMain)).EndInit();
            this.kpMain.ResumeLayout(false);
            this.tlpCommon.ResumeLayout(false);
            this.tlpCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpHistory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip tsGoods;
        private System.Windows.Forms.ToolStripButton tsbSaveApply;
        private Krypton.Navigator.KryptonNavigator kryptonNavigator1;
        private Krypton.Navigator.KryptonPage kpMain;
        private Krypton.Navigator.KryptonPage kpHistory;
        private System.Windows.Forms.TableLayoutPanel tlpCommon;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ComboBox cbStatus;
        private System.Windows.Forms.Label lblGood;
        private Krypton.Toolkit.KryptonTextBox ktbGood;
        private Krypton.Toolkit.ButtonSpecAny bsaOpenGoods;
        private Krypton.Toolkit.KryptonTextBox ktbName;
        private Krypton.Toolkit.KryptonTextBox ktbNote;
        private Krypton.Toolkit.KryptonTextBox ktbObject;
        private Krypton.Toolkit.ButtonSpecAny bsaOpenObjects;
        private System.Windows.Forms.Label lblObject;
        private System.Windows.Forms.Label lblMark;
        private Krypton.Toolkit.KryptonTextBox ktbMark;
        private Krypton.Toolkit.ButtonSpecAny buttonSpecAny1;
        private Krypton.Toolkit.KryptonTextBox ktbExpirationDate;
        private Krypton.Toolkit.ButtonSpecAny buttonSpecAny2;
        private System.Windows.Forms.Label lblExpirationDate;
        private System.Windows.Forms.Label lblOpenDate;
        private Krypton.Toolkit.KryptonTextBox ktbOpenDate;
        private Krypton.Toolkit.ButtonSpecAny buttonSpecAny3;
    }
}
