namespace LormeVan
{
    partial class FGodMode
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
            this.btnShowGoodsGroups = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRemoveRevokeDocs = new System.Windows.Forms.Button();
            this.btnRemoveImage = new System.Windows.Forms.Button();
            this.btnOpenConsole = new System.Windows.Forms.Button();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblCopySettings = new System.Windows.Forms.Label();
            this.btnCopySettings = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btnOpenConverter = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lblRemoveImage = new System.Windows.Forms.Label();
            this.btnOpenPnlCodeBarcode = new System.Windows.Forms.Button();
            this.pnlCodeBarcode = new System.Windows.Forms.Panel();
            this.chbEan13 = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbNumeration = new System.Windows.Forms.TextBox();
            this.btnCode = new System.Windows.Forms.Button();
            this.btnWeightBarcodeCode = new System.Windows.Forms.Button();
            this.btnCompressImages = new System.Windows.Forms.Button();
            this.lblCompressImages = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnKudir = new System.Windows.Forms.Button();
            this.lblCudir = new System.Windows.Forms.Label();
            this.lblRemoveRevokeDocs = new System.Windows.Forms.Label();
            this.btnDesignerRep = new System.Windows.Forms.Button();
            this.lblDesignerRep = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tlpMain.SuspendLayout();
            this.pnlCodeBarcode.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnShowGoodsGroups
            // 
            this.btnShowGoodsGroups.BackColor = System.Drawing.Color.Gainsboro;
            this.btnShowGoodsGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnShowGoodsGroups.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnShowGoodsGroups.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowGoodsGroups.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnShowGoodsGroups.ForeColor = System.Drawing.Color.DarkOrange;
            this.btnShowGoodsGroups.Location = new System.Drawing.Point(4, 66);
            this.btnShowGoodsGroups.Margin = new System.Windows.Forms.Padding(4, 4, 1, 4);
            this.btnShowGoodsGroups.Name = "btnShowGoodsGroups";
            this.btnShowGoodsGroups.Size = new System.Drawing.Size(194, 65);
            this.btnShowGoodsGroups.TabIndex = 0;
            this.btnShowGoodsGroups.Text = "Выполнить";
            this.btnShowGoodsGroups.UseVisualStyleBackColor = false;
            this.btnShowGoodsGroups.Click += new System.EventHandler(this.btnShowGoodsGroups_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.AntiqueWhite;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.DarkRed;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(984, 65);
            this.label1.TabIndex = 1;
            this.label1.Text = "Данные функции должны выполняться только техническим специалистом, который будет понимать все последствия выполненных им изменений!\r\n";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRemoveRevokeDocs
            // 
            this.btnRemoveRevokeDocs.BackColor = System.Drawing.Color.Gainsboro;
            this.btnRemoveRevokeDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRemoveRevokeDocs.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnRemoveRevokeDocs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveRevokeDocs.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnRemoveRevokeDocs.ForeColor = System.Drawing.Color.DarkOrange;
            this.btnRemoveRevokeDocs.Location = new System.Drawing.Point(4, 139);
            this.btnRemoveRevokeDocs.Margin = new System.Windows.Forms.Padding(4, 4, 1, 4);
            this.btnRemoveRevokeDocs.Name = "btnRemoveRevokeDocs";
            this.btnRemoveRevokeDocs.Size = new System.Drawing.Size(194, 31);
            this.btnRemoveRevokeDocs.TabIndex = 2;
            this.btnRemoveRevokeDocs.Text = "Выполнить";
            this.btnRemoveRevokeDocs.UseVisualStyleBackColor = false;
            this.btnRemoveRevokeDocs.Click += new System.EventHandler(this.btnRemoveRevokeDocs_Click);
            // 
            // btnRemoveImage
            // 
            this.btnRemoveImage.BackColor = System.Drawing.Color.Gainsboro;
            this.btnRemoveImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRemoveImage.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnRemoveImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveImage.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnRemoveImage.ForeColor = System.Drawing.Color.DarkOrange;
            this.btnRemoveImage.Location = new System.Drawing.Point(4, 8);
            this.btnRemoveImage.Margin = new System.Windows.Forms.Padding(4, 4, 1, 4);
            this.btnRemoveImage.Name = "btnRemoveImage";
            this.btnRemoveImage.Size = new System.Drawing.Size(194, 50);
            this.btnRemoveImage.TabIndex = 3;
            this.btnRemoveImage.Text = "Выполнить";
            this.btnRemoveImage.UseVisualStyleBackColor = false;
            this.btnRemoveImage.Click += new System.EventHandler(this.Button1_Click);
            // 
            // btnOpenConsole
            // 
            this.btnOpenConsole.BackColor = System.Drawing.Color.Gainsboro;
            this.btnOpenConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenConsole.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnOpenConsole.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenConsole.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOpenConsole.ForeColor = System.Drawing.Color.Firebrick;
            this.btnOpenConsole.Location = new System.Drawing.Point(496, 227);
            this.btnOpenConsole.Margin = new System.Windows.Forms.Padding(4, 4, 1, 4);
            this.btnOpenConsole.Name = "btnOpenConsole";
            this.btnOpenConsole.Size = new System.Drawing.Size(194, 52);
            this.btnOpenConsole.TabIndex = 4;
            this.btnOpenConsole.Text = "Консоль SQL";
            this.btnOpenConsole.UseVisualStyleBackColor = false;
            this.btnOpenConsole.Click += new System.EventHandler(this.btnOpenConsole_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 199F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 199F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.lblCopySettings, 1, 3);
            this.tlpMain.Controls.Add(this.btnCopySettings, 0, 3);
            this.tlpMain.Controls.Add(this.label6, 1, 5);
            this.tlpMain.Controls.Add(this.btnOpenConverter, 0, 5);
            this.tlpMain.Controls.Add(this.label4, 1, 6);
            this.tlpMain.Controls.Add(this.btnRemoveImage, 0, 0);
            this.tlpMain.Controls.Add(this.lblRemoveImage, 1, 0);
            this.tlpMain.Controls.Add(this.btnOpenPnlCodeBarcode, 0, 6);
            this.tlpMain.Controls.Add(this.pnlCodeBarcode, 0, 7);
            this.tlpMain.Controls.Add(this.btnCompressImages, 2, 0);
            this.tlpMain.Controls.Add(this.lblCompressImages, 3, 0);
            this.tlpMain.Controls.Add(this.btnShowGoodsGroups, 0, 1);
            this.tlpMain.Controls.Add(this.label2, 1, 1);
            this.tlpMain.Controls.Add(this.btnKudir, 2, 1);
            this.tlpMain.Controls.Add(this.lblCudir, 3, 1);
            this.tlpMain.Controls.Add(this.btnRemoveRevokeDocs, 0, 2);
            this.tlpMain.Controls.Add(this.lblRemoveRevokeDocs, 1, 2);
            this.tlpMain.Controls.Add(this.btnDesignerRep, 0, 4);
            this.tlpMain.Controls.Add(this.lblDesignerRep, 1, 4);
            this.tlpMain.Controls.Add(this.btnOpenConsole, 2, 4);
            this.tlpMain.Controls.Add(this.label3, 3, 4);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 65);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(4);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.tlpMain.RowCount = 8;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 73F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpMain.Size = new System.Drawing.Size(984, 557);
            this.tlpMain.TabIndex = 5;
            // 
            // lblCopySettings
            // 
            this.lblCopySettings.AutoSize = true;
            this.lblCopySettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.lblCopySettings, 3);
            this.lblCopySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCopySettings.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCopySettings.Location = new System.Drawing.Point(200, 178);
            this.lblCopySettings.Margin = new System.Windows.Forms.Padding(1, 4, 4, 4);
            this.lblCopySettings.Name = "lblCopySettings";
            this.lblCopySettings.Size = new System.Drawing.Size(780, 41);
            this.lblCopySettings.TabIndex = 20;
            this.lblCopySettings.Text = "Функция создаёт архив с файлом настроек и копирует его в буфер обмена для переноса на другой ПК";
            this.lblCopySettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCopySettings
            // 
            this.btnCopySettings.BackColor = System.Drawing.Color.Gainsboro;
            this.btnCopySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCopySettings.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnCopySettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopySettings.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnCopySettings.ForeColor = System.Drawing.Color.DarkOrange;
            this.btnCopySettings.Location = new System.Drawing.Point(4, 178);
            this.btnCopySettings.Margin = new System.Windows.Forms.Padding(4, 4, 1, 4);
            this.btnCopySettings.Name = "btnCopySettings";
            this.btnCopySettings.Size = new System.Drawing.Size(194, 41);
            this.btnCopySettings.TabIndex = 19;
            this.btnCopySettings.Text = "Выполнить";
            this.btnCopySettings.UseVisualStyleBackColor = false;
            this.btnCopySettings.Click += new System.EventHandler(this.btnCopySettings_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.label6, 3);
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(200, 287);
            this.label6.Margin = new System.Windows.Forms.Padding(1, 4, 4, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(780, 30);
            this.label6.TabIndex = 18;
            this.label6.Text = "Запуск отдельного приложения для конвертерования баз данных";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOpenConverter
            // 
            this.btnOpenConverter.BackColor = System.Drawing.Color.Gainsboro;
            this.btnOpenConverter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenConverter.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnOpenConverter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenConverter.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOpenConverter.ForeColor = System.Drawing.Color.Firebrick;
            this.btnOpenConverter.Location = new System.Drawing.Point(4, 287);
            this.btnOpenConverter.Margin = new System.Windows.Forms.Padding(4, 4, 1, 4);
            this.btnOpenConverter.Name = "btnOpenConverter";
            this.btnOpenConverter.Size = new System.Drawing.Size(194, 30);
            this.btnOpenConverter.TabIndex = 5;
            this.btnOpenConverter.Text = "Конвертер";
            this.btnOpenConverter.UseVisualStyleBackColor = false;
            this.btnOpenConverter.Click += new System.EventHandler(this.btnOpenConverter_Click_1);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.label4, 3);
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(200, 325);
            this.label4.Margin = new System.Windows.Forms.Padding(1, 4, 4, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(780, 51);
            this.label4.TabIndex = 12;
            this.label4.Text = "Открытие панели с настройками перекодирования кодв/штрихкодов с выбором группы товаров";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRemoveImage
            // 
            this.lblRemoveImage.AutoSize = true;
            this.lblRemoveImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRemoveImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemoveImage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblRemoveImage.Location = new System.Drawing.Point(200, 8);
            this.lblRemoveImage.Margin = new System.Windows.Forms.Padding(1, 4, 4, 4);
            this.lblRemoveImage.Name = "lblRemoveImage";
            this.lblRemoveImage.Size = new System.Drawing.Size(288, 50);
            this.lblRemoveImage.TabIndex = 4;
            this.lblRemoveImage.Text = "Функция выполнят удаление картинок для проданных товаров";
            this.lblRemoveImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOpenPnlCodeBarcode
            // 
            this.btnOpenPnlCodeBarcode.BackColor = System.Drawing.Color.Gainsboro;
            this.btnOpenPnlCodeBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenPnlCodeBarcode.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnOpenPnlCodeBarcode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenPnlCodeBarcode.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOpenPnlCodeBarcode.ForeColor = System.Drawing.Color.Firebrick;
            this.btnOpenPnlCodeBarcode.Location = new System.Drawing.Point(4, 325);
            this.btnOpenPnlCodeBarcode.Margin = new System.Windows.Forms.Padding(4, 4, 1, 4);
            this.btnOpenPnlCodeBarcode.Name = "btnOpenPnlCodeBarcode";
            this.btnOpenPnlCodeBarcode.Size = new System.Drawing.Size(194, 51);
            this.btnOpenPnlCodeBarcode.TabIndex = 11;
            this.btnOpenPnlCodeBarcode.Text = "Перенумерация кодов/штрихкодов";
            this.btnOpenPnlCodeBarcode.UseVisualStyleBackColor = false;
            this.btnOpenPnlCodeBarcode.Click += new System.EventHandler(this.btnOpenPnlCodeBarcode_Click);
            // 
            // pnlCodeBarcode
            // 
            this.tlpMain.SetColumnSpan(this.pnlCodeBarcode, 4);
            this.pnlCodeBarcode.Controls.Add(this.chbEan13);
            this.pnlCodeBarcode.Controls.Add(this.label5);
            this.pnlCodeBarcode.Controls.Add(this.tbNumeration);
            this.pnlCodeBarcode.Controls.Add(this.btnCode);
            this.pnlCodeBarcode.Controls.Add(this.btnWeightBarcodeCode);
            this.pnlCodeBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCodeBarcode.Location = new System.Drawing.Point(3, 382);
            this.pnlCodeBarcode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlCodeBarcode.Name = "pnlCodeBarcode";
            this.pnlCodeBarcode.Size = new System.Drawing.Size(978, 173);
            this.pnlCodeBarcode.TabIndex = 13;
            this.pnlCodeBarcode.Visible = false;
            this.pnlCodeBarcode.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCodeBarcode_Paint);
            // 
            // chbEan13
            // 
            this.chbEan13.AutoSize = true;
            this.chbEan13.Location = new System.Drawing.Point(11, 89);
            this.chbEan13.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chbEan13.Name = "chbEan13";
            this.chbEan13.Size = new System.Drawing.Size(570, 20);
            this.chbEan13.TabIndex = 4;
            this.chbEan13.Text = "Назначить штрихкод товарам с пустым ШК (процедура будет выполняться дольше)";
            this.chbEan13.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 119);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(394, 16);
            this.label5.TabIndex = 3;
            this.label5.Text = "Введите начальное значение кода товара (только цифры!)";
            // 
            // tbNumeration
            // 
            this.tbNumeration.Location = new System.Drawing.Point(420, 117);
            this.tbNumeration.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbNumeration.MaxLength = 5;
            this.tbNumeration.Name = "tbNumeration";
            this.tbNumeration.Size = new System.Drawing.Size(177, 22);
            this.tbNumeration.TabIndex = 2;
            this.tbNumeration.Text = "1";
            // 
            // btnCode
            // 
            this.btnCode.Location = new System.Drawing.Point(11, 50);
            this.btnCode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCode.Name = "btnCode";
            this.btnCode.Size = new System.Drawing.Size(588, 33);
            this.btnCode.TabIndex = 1;
            this.btnCode.Text = "Код  (Открытие окна с выбором групп товаров и перенумерация)";
            this.btnCode.UseVisualStyleBackColor = true;
            this.btnCode.Click += new System.EventHandler(this.btnCode_Click);
            // 
            // btnWeightBarcodeCode
            // 
            this.btnWeightBarcodeCode.Location = new System.Drawing.Point(11, 14);
            this.btnWeightBarcodeCode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnWeightBarcodeCode.Name = "btnWeightBarcodeCode";
            this.btnWeightBarcodeCode.Size = new System.Drawing.Size(588, 30);
            this.btnWeightBarcodeCode.TabIndex = 0;
            this.btnWeightBarcodeCode.Text = "Весовой ШК (Открытие окна с выбором групп товаров и перенумерация)";
            this.btnWeightBarcodeCode.UseVisualStyleBackColor = true;
            this.btnWeightBarcodeCode.Click += new System.EventHandler(this.btnWeightBarcodeCode_Click);
            // 
            // btnCompressImages
            // 
            this.btnCompressImages.BackColor = System.Drawing.Color.Gainsboro;
            this.btnCompressImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCompressImages.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnCompressImages.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCompressImages.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnCompressImages.ForeColor = System.Drawing.Color.DarkOrange;
            this.btnCompressImages.Location = new System.Drawing.Point(496, 8);
            this.btnCompressImages.Margin = new System.Windows.Forms.Padding(4, 4, 1, 4);
            this.btnCompressImages.Name = "btnCompressImages";
            this.btnCompressImages.Size = new System.Drawing.Size(194, 50);
            this.btnCompressImages.TabIndex = 9;
            this.btnCompressImages.Text = "Выполнить";
            this.btnCompressImages.UseVisualStyleBackColor = false;
            this.btnCompressImages.Click += new System.EventHandler(this.btnCompressImages_Click);
            // 
            // lblCompressImages
            // 
            this.lblCompressImages.AutoSize = true;
            this.lblCompressImages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCompressImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompressImages.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCompressImages.Location = new System.Drawing.Point(692, 8);
            this.lblCompressImages.Margin = new System.Windows.Forms.Padding(1, 4, 4, 4);
            this.lblCompressImages.Name = "lblCompressImages";
            this.lblCompressImages.Size = new System.Drawing.Size(288, 50);
            this.lblCompressImages.TabIndex = 10;
            this.lblCompressImages.Text = "Функция выполняет сжатие всех изображений в базе";
            this.lblCompressImages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(200, 66);
            this.label2.Margin = new System.Windows.Forms.Padding(1, 4, 4, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(288, 65);
            this.label2.TabIndex = 6;
            this.label2.Text = "Функция отмечает все группы товаров видимыми и доступными для поиска в магазине";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnKudir
            // 
            this.btnKudir.BackColor = System.Drawing.Color.Gainsboro;
            this.btnKudir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnKudir.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnKudir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKudir.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnKudir.ForeColor = System.Drawing.Color.DarkOrange;
            this.btnKudir.Location = new System.Drawing.Point(496, 66);
            this.btnKudir.Margin = new System.Windows.Forms.Padding(4, 4, 1, 4);
            this.btnKudir.Name = "btnKudir";
            this.btnKudir.Size = new System.Drawing.Size(194, 65);
            this.btnKudir.TabIndex = 14;
            this.btnKudir.Text = "Выполнить";
            this.btnKudir.UseVisualStyleBackColor = false;
            this.btnKudir.Click += new System.EventHandler(this.btnKudir_Click);
            // 
            // lblCudir
            // 
            this.lblCudir.AutoSize = true;
            this.lblCudir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCudir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCudir.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCudir.Location = new System.Drawing.Point(692, 66);
            this.lblCudir.Margin = new System.Windows.Forms.Padding(1, 4, 4, 4);
            this.lblCudir.Name = "lblCudir";
            this.lblCudir.Size = new System.Drawing.Size(288, 65);
            this.lblCudir.TabIndex = 15;
            this.lblCudir.Text = "Функция заполняет КУДиР данными по оплатам за весь период работы с базой данных";
            this.lblCudir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRemoveRevokeDocs
            // 
            this.lblRemoveRevokeDocs.AutoSize = true;
            this.lblRemoveRevokeDocs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.lblRemoveRevokeDocs, 3);
            this.lblRemoveRevokeDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemoveRevokeDocs.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblRemoveRevokeDocs.Location = new System.Drawing.Point(200, 139);
            this.lblRemoveRevokeDocs.Margin = new System.Windows.Forms.Padding(1, 4, 4, 4);
            this.lblRemoveRevokeDocs.Name = "lblRemoveRevokeDocs";
            this.lblRemoveRevokeDocs.Size = new System.Drawing.Size(780, 31);
            this.lblRemoveRevokeDocs.TabIndex = 7;
            this.lblRemoveRevokeDocs.Text = "Функция удаляет все документы помеченные для аннулирования";
            this.lblRemoveRevokeDocs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDesignerRep
            // 
            this.btnDesignerRep.BackColor = System.Drawing.Color.Gainsboro;
            this.btnDesignerRep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDesignerRep.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnDesignerRep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesignerRep.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDesignerRep.ForeColor = System.Drawing.Color.Firebrick;
            this.btnDesignerRep.Location = new System.Drawing.Point(4, 227);
            this.btnDesignerRep.Margin = new System.Windows.Forms.Padding(4, 4, 1, 4);
            this.btnDesignerRep.Name = "btnDesignerRep";
            this.btnDesignerRep.Size = new System.Drawing.Size(194, 52);
            this.btnDesignerRep.TabIndex = 16;
            this.btnDesignerRep.Text = "Конструктор отчетов";
            this.btnDesignerRep.UseVisualStyleBackColor = false;
            this.btnDesignerRep.Click += new System.EventHandler(this.btnDesignerRep_Click);
            // 
            // lblDesignerRep
            // 
            this.lblDesignerRep.AutoSize = true;
            this.lblDesignerRep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDesignerRep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesignerRep.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDesignerRep.Location = new System.Drawing.Point(200, 227);
            this.lblDesignerRep.Margin = new System.Windows.Forms.Padding(1, 4, 4, 4);
            this.lblDesignerRep.Name = "lblDesignerRep";
            this.lblDesignerRep.Size = new System.Drawing.Size(288, 52);
            this.lblDesignerRep.TabIndex = 17;
            this.lblDesignerRep.Text = "Запуск отдельного приложения для создания и редактирования отчетов";
            this.lblDesignerRep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(692, 227);
            this.label3.Margin = new System.Windows.Forms.Padding(1, 4, 4, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(288, 52);
            this.label3.TabIndex = 8;
            this.label3.Text = "Запуск отдельного приложения для ввода SQL запросов";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Location = new System.Drawing.Point(0, 622);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // FGodMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 644);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FGodMode";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Режим Гэндальфа";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pnlCodeBarcode.ResumeLayout(false);
            this.pnlCodeBarcode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnShowGoodsGroups;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRemoveRevokeDocs;
        private System.Windows.Forms.Button btnRemoveImage;
        private System.Windows.Forms.Button btnOpenConsole;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblRemoveImage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblRemoveRevokeDocs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCompressImages;
        private System.Windows.Forms.Label lblCompressImages;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnOpenPnlCodeBarcode;
        private System.Windows.Forms.Panel pnlCodeBarcode;
        private System.Windows.Forms.TextBox tbNumeration;
        private System.Windows.Forms.Button btnCode;
        private System.Windows.Forms.Button btnWeightBarcodeCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chbEan13;
        private System.Windows.Forms.Label lblCudir;
        private System.Windows.Forms.Button btnKudir;
        private System.Windows.Forms.Label lblDesignerRep;
        private System.Windows.Forms.Button btnDesignerRep;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnOpenConverter;
        private System.Windows.Forms.Label lblCopySettings;
        private System.Windows.Forms.Button btnCopySettings;
    }
}
