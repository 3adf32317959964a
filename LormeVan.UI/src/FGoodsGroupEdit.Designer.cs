namespace LormeVan.UI
{
    partial class FGoodsGroupEdit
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
            this.components = new System.ComponentModel.Container();
            this.pBottomButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.cbSaveDatabase = new System.Windows.Forms.CheckBox();
            this.ttGoodsGroup = new System.Windows.Forms.ToolTip(this.components);
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.btnOpenImage = new System.Windows.Forms.Button();
            this.btnPhoto = new System.Windows.Forms.Button();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.gbPreviewGoodButton = new System.Windows.Forms.GroupBox();
            this.btnGroupColorButton = new System.Windows.Forms.Button();
            this.cmsAdvanced = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiPasteImageBuffer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangeColorButton = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangeFontButton = new System.Windows.Forms.ToolStripMenuItem();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.chbGoodsGroupsPriceNotZero = new System.Windows.Forms.CheckBox();
            this.chbGoodsGroupsNotQuantity = new System.Windows.Forms.CheckBox();
            this.chbGoodsGroupsVisible = new System.Windows.Forms.CheckBox();
            this.chbGoodsGroupsChangePrice = new System.Windows.Forms.CheckBox();
            this.chbGoodsGroupsSearch = new System.Windows.Forms.CheckBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.lblCamera = new System.Windows.Forms.Label();
            this.vspGroup = new AForge.Controls.VideoSourcePlayer();
            this.cbVideoDevice = new System.Windows.Forms.ComboBox();
            this.ofdImage = new System.Windows.Forms.OpenFileDialog();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.pRight = new System.Windows.Forms.Panel();
            this.pbAdvGood = new System.Windows.Forms.PictureBox();
            this.cdGroupButton = new System.Windows.Forms.ColorDialog();
            this.fdGroupButton = new System.Windows.Forms.FontDialog();
            this.pBottomButtons.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.gbPreviewGoodButton.SuspendLayout();
            this.cmsAdvanced.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.pRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvGood)).BeginInit();
            this.SuspendLayout();
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = System.Drawing.Color.White;
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottomButtons.Location = new System.Drawing.Point(0, 392);
            this.pBottomButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new System.Drawing.Size(515, 50);
            this.pBottomButtons.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(272, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(240, 44);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Отмена";
            this.ttGoodsGroup.SetToolTip(this.btnCancel, "Закрыть окно без изменений");
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.ForestGreen;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(182, 44);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cbSaveDatabase
            // 
            this.cbSaveDatabase.AutoSize = true;
            this.cbSaveDatabase.BackColor = System.Drawing.Color.Transparent;
            this.cbSaveDatabase.Checked = true;
            this.cbSaveDatabase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSaveDatabase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbSaveDatabase.Enabled = false;
            this.cbSaveDatabase.FlatAppearance.BorderSize = 0;
            this.cbSaveDatabase.Location = new System.Drawing.Point(6, 282);
            this.cbSaveDatabase.Name = "cbSaveDatabase";
            this.cbSaveDatabase.Size = new System.Drawing.Size(165, 17);
            this.cbSaveDatabase.TabIndex = 22;
            this.cbSaveDatabase.Text = "Хранить в базе данных";
            this.ttGoodsGroup.SetToolTip(this.cbSaveDatabase, "При установке опции сгенерирует автоматически код товара");
            this.cbSaveDatabase.UseVisualStyleBackColor = false;
            this.cbSaveDatabase.Visible = false;
            // 
            // ttGoodsGroup
            // 
            this.ttGoodsGroup.AutoPopDelay = 5000;
            this.ttGoodsGroup.InitialDelay = 0;
            this.ttGoodsGroup.ReshowDelay = 100;
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDisplayName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbDisplayName.Location = new System.Drawing.Point(6, 24);
            this.tbDisplayName.MaxLength = 255;
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.ReadOnly = true;
            this.tbDisplayName.Size = new System.Drawing.Size(249, 21);
            this.tbDisplayName.TabIndex = 2;
            this.ttGoodsGroup.SetToolTip(this.tbDisplayName, "Имя которое будет использоваться внутри программы");
            // 
            // btnOpenImage
            // 
            this.btnOpenImage.BackColor = System.Drawing.Color.Gray;
            this.btnOpenImage.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnOpenImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenImage.ForeColor = System.Drawing.Color.White;
            this.btnOpenImage.Image = global::LormeVan.UI.Properties.Resources.FileImage;
            this.btnOpenImage.Location = new System.Drawing.Point(4, 226);
            this.btnOpenImage.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenImage.Name = "btnOpenImage";
            this.btnOpenImage.Size = new System.Drawing.Size(121, 38);
            this.btnOpenImage.TabIndex = 20;
            this.ttGoodsGroup.SetToolTip(this.btnOpenImage, "Выбрать изображение");
            this.btnOpenImage.UseVisualStyleBackColor = false;
            this.btnOpenImage.Click += new System.EventHandler(this.btnOpenImage_Click);
            // 
            // btnPhoto
            // 
            this.btnPhoto.BackColor = System.Drawing.Color.Gray;
            this.btnPhoto.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnPhoto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPhoto.ForeColor = System.Drawing.Color.White;
            this.btnPhoto.Image = global::LormeVan.UI.Properties.Resources.WebCamImage;
            this.btnPhoto.Location = new System.Drawing.Point(124, 226);
            this.btnPhoto.Margin = new System.Windows.Forms.Padding(0);
            this.btnPhoto.Name = "btnPhoto";
            this.btnPhoto.Size = new System.Drawing.Size(120, 38);
            this.btnPhoto.TabIndex = 23;
            this.ttGoodsGroup.SetToolTip(this.btnPhoto, "Сделать снимок");
            this.btnPhoto.UseVisualStyleBackColor = false;
            this.btnPhoto.Click += new System.EventHandler(this.btnPhoto_Click);
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGeneral.Controls.Add(this.gbPreviewGoodButton);
            this.tpGeneral.Controls.Add(this.gbOptions);
            this.tpGeneral.Controls.Add(this.lblInfo);
            this.tpGeneral.Controls.Add(this.tbDisplayName);
            this.tpGeneral.Controls.Add(this.lblDisplayName);
            this.tpGeneral.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(260, 366);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Основная";
            // 
            // gbPreviewGoodButton
            // 
            this.gbPreviewGoodButton.Controls.Add(this.btnGroupColorButton);
            this.gbPreviewGoodButton.Location = new System.Drawing.Point(6, 51);
            this.gbPreviewGoodButton.Name = "gbPreviewGoodButton";
            this.gbPreviewGoodButton.Size = new System.Drawing.Size(249, 87);
            this.gbPreviewGoodButton.TabIndex = 65;
            this.gbPreviewGoodButton.TabStop = false;
            this.gbPreviewGoodButton.Text = "Внешний вид кнопки группы";
            // 
            // btnGroupColorButton
            // 
            this.btnGroupColorButton.BackColor = System.Drawing.Color.Silver;
            this.btnGroupColorButton.ContextMenuStrip = this.cmsAdvanced;
            this.btnGroupColorButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnGroupColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGroupColorButton.Location = new System.Drawing.Point(66, 20);
            this.btnGroupColorButton.Name = "btnGroupColorButton";
            this.btnGroupColorButton.Size = new System.Drawing.Size(115, 56);
            this.btnGroupColorButton.TabIndex = 60;
            this.btnGroupColorButton.Text = "Тестовая группа";
            this.btnGroupColorButton.UseVisualStyleBackColor = false;
            this.btnGroupColorButton.Click += new System.EventHandler(this.btnGroupColorButton_Click);
            // 
            // cmsAdvanced
            // 
            this.cmsAdvanced.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPasteImageBuffer,
            this.tsmiRemoveImage,
            this.tsmiChangeColorButton,
            this.tsmiChangeFontButton});
            this.cmsAdvanced.Name = "cmsAdvanced";
            this.cmsAdvanced.Size = new System.Drawing.Size(259, 92);
            this.cmsAdvanced.Opening += new System.ComponentModel.CancelEventHandler(this.cmsAdvanced_Opening);
            // 
            // tsmiPasteImageBuffer
            // 
            this.tsmiPasteImageBuffer.Image = global::LormeVan.UI.Properties.Resources.FileImage;
            this.tsmiPasteImageBuffer.Name = "tsmiPasteImageBuffer";
            this.tsmiPasteImageBuffer.Size = new System.Drawing.Size(258, 22);
            this.tsmiPasteImageBuffer.Text = "Вставить изображение из буфера";
            this.tsmiPasteImageBuffer.Visible = false;
            this.tsmiPasteImageBuffer.Click += new System.EventHandler(this.tsmiPasteImageBuffer_Click);
            // 
            // tsmiRemoveImage
            // 
            this.tsmiRemoveImage.Image = global::LormeVan.UI.Properties.Resources.ClearTable;
            this.tsmiRemoveImage.Name = "tsmiRemoveImage";
            this.tsmiRemoveImage.Size = new System.Drawing.Size(258, 22);
            this.tsmiRemoveImage.Text = "Удалить изображение";
            this.tsmiRemoveImage.Click += new System.EventHandler(this.tsmiRemoveImage_Click);
            // 
            // tsmiChangeColorButton
            // 
            this.tsmiChangeColorButton.Name = "tsmiChangeColorButton";
            this.tsmiChangeColorButton.Size = new System.Drawing.Size(258, 22);
            this.tsmiChangeColorButton.Text = "Изменить цвет кнопки";
            this.tsmiChangeColorButton.Click += new System.EventHandler(this.tsmiChangeColorButton_Click);
            // 
            // tsmiChangeFontButton
            // 
            this.tsmiChangeFontButton.Name = "tsmiChangeFontButton";
            this.tsmiChangeFontButton.Size = new System.Drawing.Size(258, 22);
            this.tsmiChangeFontButton.Text = "Изменить шрифт кнопки";
            this.tsmiChangeFontButton.Click += new System.EventHandler(this.tsmiChangeFontButton_Click);
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.chbGoodsGroupsPriceNotZero);
            this.gbOptions.Controls.Add(this.chbGoodsGroupsNotQuantity);
            this.gbOptions.Controls.Add(this.chbGoodsGroupsVisible);
            this.gbOptions.Controls.Add(this.chbGoodsGroupsChangePrice);
            this.gbOptions.Controls.Add(this.chbGoodsGroupsSearch);
            this.gbOptions.Location = new System.Drawing.Point(6, 144);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(249, 172);
            this.gbOptions.TabIndex = 26;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Локальные настройки групп";
            // 
            // chbGoodsGroupsPriceNotZero
            // 
            this.chbGoodsGroupsPriceNotZero.BackColor = System.Drawing.Color.Transparent;
            this.chbGoodsGroupsPriceNotZero.Checked = true;
            this.chbGoodsGroupsPriceNotZero.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbGoodsGroupsPriceNotZero.Cursor = System.Windows.Forms.Cursors.Default;
            this.chbGoodsGroupsPriceNotZero.FlatAppearance.BorderSize = 0;
            this.chbGoodsGroupsPriceNotZero.Location = new System.Drawing.Point(6, 66);
            this.chbGoodsGroupsPriceNotZero.Name = "chbGoodsGroupsPriceNotZero";
            this.chbGoodsGroupsPriceNotZero.Size = new System.Drawing.Size(240, 30);
            this.chbGoodsGroupsPriceNotZero.TabIndex = 28;
            this.chbGoodsGroupsPriceNotZero.Text = "Разрешена продажа с нулевой ценой";
            this.chbGoodsGroupsPriceNotZero.UseVisualStyleBackColor = false;
            this.chbGoodsGroupsPriceNotZero.Click += new System.EventHandler(this.chbOptions_Click);
            // 
            // chbGoodsGroupsNotQuantity
            // 
            this.chbGoodsGroupsNotQuantity.BackColor = System.Drawing.Color.Transparent;
            this.chbGoodsGroupsNotQuantity.Cursor = System.Windows.Forms.Cursors.Default;
            this.chbGoodsGroupsNotQuantity.FlatAppearance.BorderSize = 0;
            this.chbGoodsGroupsNotQuantity.Location = new System.Drawing.Point(6, 102);
            this.chbGoodsGroupsNotQuantity.Name = "chbGoodsGroupsNotQuantity";
            this.chbGoodsGroupsNotQuantity.Size = new System.Drawing.Size(240, 30);
            this.chbGoodsGroupsNotQuantity.TabIndex = 27;
            this.chbGoodsGroupsNotQuantity.Text = "Скрывать товары с нулевым количеством";
            this.chbGoodsGroupsNotQuantity.UseVisualStyleBackColor = false;
            this.chbGoodsGroupsNotQuantity.Click += new System.EventHandler(this.chbOptions_Click);
            // 
            // chbGoodsGroupsVisible
            // 
            this.chbGoodsGroupsVisible.AutoSize = true;
            this.chbGoodsGroupsVisible.BackColor = System.Drawing.Color.Transparent;
            this.chbGoodsGroupsVisible.Checked = true;
            this.chbGoodsGroupsVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbGoodsGroupsVisible.Cursor = System.Windows.Forms.Cursors.Default;
            this.chbGoodsGroupsVisible.FlatAppearance.BorderSize = 0;
            this.chbGoodsGroupsVisible.Location = new System.Drawing.Point(6, 20);
            this.chbGoodsGroupsVisible.Name = "chbGoodsGroupsVisible";
            this.chbGoodsGroupsVisible.Size = new System.Drawing.Size(208, 17);
            this.chbGoodsGroupsVisible.TabIndex = 23;
            this.chbGoodsGroupsVisible.Text = "Отображать группу в магазине";
            this.chbGoodsGroupsVisible.UseVisualStyleBackColor = false;
            this.chbGoodsGroupsVisible.CheckedChanged += new System.EventHandler(this.chbGoodsGroupsVisible_CheckedChanged);
            this.chbGoodsGroupsVisible.Click += new System.EventHandler(this.chbOptions_Click);
            // 
            // chbGoodsGroupsChangePrice
            // 
            this.chbGoodsGroupsChangePrice.BackColor = System.Drawing.Color.Transparent;
            this.chbGoodsGroupsChangePrice.Cursor = System.Windows.Forms.Cursors.Default;
            this.chbGoodsGroupsChangePrice.FlatAppearance.BorderSize = 0;
            this.chbGoodsGroupsChangePrice.Location = new System.Drawing.Point(6, 138);
            this.chbGoodsGroupsChangePrice.Name = "chbGoodsGroupsChangePrice";
            this.chbGoodsGroupsChangePrice.Size = new System.Drawing.Size(240, 30);
            this.chbGoodsGroupsChangePrice.TabIndex = 25;
            this.chbGoodsGroupsChangePrice.Text = "Запрещено менять продажную цену при продаже";
            this.chbGoodsGroupsChangePrice.UseVisualStyleBackColor = false;
            this.chbGoodsGroupsChangePrice.Click += new System.EventHandler(this.chbOptions_Click);
            // 
            // chbGoodsGroupsSearch
            // 
            this.chbGoodsGroupsSearch.AutoSize = true;
            this.chbGoodsGroupsSearch.BackColor = System.Drawing.Color.Transparent;
            this.chbGoodsGroupsSearch.Checked = true;
            this.chbGoodsGroupsSearch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbGoodsGroupsSearch.Cursor = System.Windows.Forms.Cursors.Default;
            this.chbGoodsGroupsSearch.FlatAppearance.BorderSize = 0;
            this.chbGoodsGroupsSearch.Location = new System.Drawing.Point(6, 43);
            this.chbGoodsGroupsSearch.Name = "chbGoodsGroupsSearch";
            this.chbGoodsGroupsSearch.Size = new System.Drawing.Size(240, 17);
            this.chbGoodsGroupsSearch.TabIndex = 24;
            this.chbGoodsGroupsSearch.Text = "Разрешен поиск товаров в магазине";
            this.chbGoodsGroupsSearch.UseVisualStyleBackColor = false;
            this.chbGoodsGroupsSearch.Click += new System.EventHandler(this.chbOptions_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInfo.Location = new System.Drawing.Point(5, 319);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(249, 44);
            this.lblInfo.TabIndex = 26;
            this.lblInfo.Text = "Данные настройки хранятся только на текущем рабочем месте";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDisplayName.Location = new System.Drawing.Point(4, 8);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(48, 13);
            this.lblDisplayName.TabIndex = 2;
            this.lblDisplayName.Text = "Группа";
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpGeneral);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Margin = new System.Windows.Forms.Padding(0);
            this.tcMain.Multiline = true;
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(268, 392);
            this.tcMain.TabIndex = 4;
            // 
            // lblCamera
            // 
            this.lblCamera.AutoSize = true;
            this.lblCamera.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCamera.Location = new System.Drawing.Point(3, 3);
            this.lblCamera.Name = "lblCamera";
            this.lblCamera.Size = new System.Drawing.Size(77, 13);
            this.lblCamera.TabIndex = 25;
            this.lblCamera.Text = "Web камера";
            this.lblCamera.Visible = false;
            // 
            // vspGroup
            // 
            this.vspGroup.Location = new System.Drawing.Point(4, 46);
            this.vspGroup.Name = "vspGroup";
            this.vspGroup.Size = new System.Drawing.Size(240, 180);
            this.vspGroup.TabIndex = 24;
            this.vspGroup.VideoSource = null;
            this.vspGroup.Visible = false;
            // 
            // cbVideoDevice
            // 
            this.cbVideoDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVideoDevice.FormattingEnabled = true;
            this.cbVideoDevice.Location = new System.Drawing.Point(4, 19);
            this.cbVideoDevice.Name = "cbVideoDevice";
            this.cbVideoDevice.Size = new System.Drawing.Size(240, 21);
            this.cbVideoDevice.TabIndex = 23;
            this.cbVideoDevice.Visible = false;
            this.cbVideoDevice.SelectedIndexChanged += new System.EventHandler(this.cbVideoDevice_SelectedIndexChanged);
            // 
            // ofdImage
            // 
            this.ofdImage.Filter = "Изображения|*.jpg; *.jpeg; *.png|Все файлы|*.*";
            this.ofdImage.Title = "Выберите изображение";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pBottomButtons, 0, 1);
            this.tlpMain.Controls.Add(this.tlpTop, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.Size = new System.Drawing.Size(515, 442);
            this.tlpMain.TabIndex = 12;
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 2;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 268F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Controls.Add(this.tcMain, 0, 0);
            this.tlpTop.Controls.Add(this.pRight, 1, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(515, 392);
            this.tlpTop.TabIndex = 12;
            // 
            // pRight
            // 
            this.pRight.Controls.Add(this.cbVideoDevice);
            this.pRight.Controls.Add(this.cbSaveDatabase);
            this.pRight.Controls.Add(this.lblCamera);
            this.pRight.Controls.Add(this.vspGroup);
            this.pRight.Controls.Add(this.pbAdvGood);
            this.pRight.Controls.Add(this.btnPhoto);
            this.pRight.Controls.Add(this.btnOpenImage);
            this.pRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pRight.Location = new System.Drawing.Point(268, 0);
            this.pRight.Margin = new System.Windows.Forms.Padding(0);
            this.pRight.Name = "pRight";
            this.pRight.Size = new System.Drawing.Size(247, 392);
            this.pRight.TabIndex = 5;
            // 
            // pbAdvGood
            // 
            this.pbAdvGood.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAdvGood.ContextMenuStrip = this.cmsAdvanced;
            this.pbAdvGood.Location = new System.Drawing.Point(4, 46);
            this.pbAdvGood.Name = "pbAdvGood";
            this.pbAdvGood.Size = new System.Drawing.Size(240, 180);
            this.pbAdvGood.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbAdvGood.TabIndex = 26;
            this.pbAdvGood.TabStop = false;
            // 
            // cdGroupButton
            // 
            this.cdGroupButton.AnyColor = true;
            this.cdGroupButton.Color = System.Drawing.Color.Silver;
            // 
            // fdGroupButton
            // 
            this.fdGroupButton.ShowColor = true;
            // 
            // FGoodsGroupEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 442);
            this.Controls.Add(this.tlpMain);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FGoodsGroupEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Группа товаров";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FGoodsEdit_FormClosing);
            this.Load += new System.EventHandler(this.FOrganizationsEdit_Load);
            this.pBottomButtons.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.gbPreviewGoodButton.ResumeLayout(false);
            this.cmsAdvanced.ResumeLayout(false);
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            this.pRight.ResumeLayout(false);
            this.pRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvGood)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pBottomButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ToolTip ttGoodsGroup;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TextBox tbDisplayName;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.OpenFileDialog ofdImage;
        private System.Windows.Forms.Button btnOpenImage;
        private System.Windows.Forms.CheckBox cbSaveDatabase;
        private System.Windows.Forms.ComboBox cbVideoDevice;
        private AForge.Controls.VideoSourcePlayer vspGroup;
        private System.Windows.Forms.Label lblCamera;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private System.Windows.Forms.Panel pRight;
        private System.Windows.Forms.PictureBox pbAdvGood;
        private System.Windows.Forms.Button btnPhoto;
        private System.Windows.Forms.ContextMenuStrip cmsAdvanced;
        private System.Windows.Forms.CheckBox chbGoodsGroupsVisible;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.CheckBox chbGoodsGroupsChangePrice;
        private System.Windows.Forms.CheckBox chbGoodsGroupsSearch;
        private System.Windows.Forms.CheckBox chbGoodsGroupsNotQuantity;
        private System.Windows.Forms.CheckBox chbGoodsGroupsPriceNotZero;
        private System.Windows.Forms.Button btnGroupColorButton;
        private System.Windows.Forms.ColorDialog cdGroupButton;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveImage;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangeColorButton;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangeFontButton;
        private System.Windows.Forms.FontDialog fdGroupButton;
        private System.Windows.Forms.GroupBox gbPreviewGoodButton;
        private System.Windows.Forms.ToolStripMenuItem tsmiPasteImageBuffer;
    }
}
