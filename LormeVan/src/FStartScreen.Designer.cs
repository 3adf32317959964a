namespace LormeVan
{
    partial class FStartScreen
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FStartScreen));
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.btnTelraTix = new System.Windows.Forms.Button();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.flpTutorial = new System.Windows.Forms.FlowLayoutPanel();
            this.pGoods = new System.Windows.Forms.Panel();
            this.lblStep1 = new System.Windows.Forms.Label();
            this.pPurhase = new System.Windows.Forms.Panel();
            this.lblStep2 = new System.Windows.Forms.Label();
            this.pSale = new System.Windows.Forms.Panel();
            this.lblStep3 = new System.Windows.Forms.Label();
            this.pReports = new System.Windows.Forms.Panel();
            this.lblStep4 = new System.Windows.Forms.Label();
            this.pCenter = new System.Windows.Forms.Panel();
            this.flpInformation = new System.Windows.Forms.FlowLayoutPanel();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiChangeImage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDefaultImage = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.tStartScreen = new System.Windows.Forms.Timer(this.components);
            this.ofdMain = new System.Windows.Forms.OpenFileDialog();
            this.llTelegram = new System.Windows.Forms.LinkLabel();
            this.flpTop.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.flpTutorial.SuspendLayout();
            this.pCenter.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.tlpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpTop
            // 
            this.flpTop.BackColor = System.Drawing.Color.White;
            this.flpTop.Controls.Add(this.btnTelraTix);
            this.flpTop.Controls.Add(this.llTelegram);
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTop.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpTop.Location = new System.Drawing.Point(752, 0);
            this.flpTop.Margin = new System.Windows.Forms.Padding(0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.flpTop.Size = new System.Drawing.Size(333, 62);
            this.flpTop.TabIndex = 5;
            // 
            // btnTelraTix
            // 
            this.btnTelraTix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTelraTix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnTelraTix.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTelraTix.FlatAppearance.BorderSize = 0;
            this.btnTelraTix.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTelraTix.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTelraTix.ForeColor = System.Drawing.Color.White;
            this.btnTelraTix.Image = ((System.Drawing.Image)(resources.GetObject("btnTelraTix.Image")));
            this.btnTelraTix.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTelraTix.Location = new System.Drawing.Point(168, 10);
            this.btnTelraTix.Name = "btnTelraTix";
            this.btnTelraTix.Size = new System.Drawing.Size(162, 44);
            this.btnTelraTix.TabIndex = 4;
            this.btnTelraTix.Text = "Приемка";
            this.btnTelraTix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTelraTix.UseVisualStyleBackColor = false;
            this.btnTelraTix.Visible = false;
            this.btnTelraTix.Click += new System.EventHandler(this.btnTelraTix_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.flpTutorial, 0, 1);
            this.tlpMain.Controls.Add(this.pCenter, 0, 2);
            this.tlpMain.Controls.Add(this.tlpTop, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(1085, 561);
            this.tlpMain.TabIndex = 2;
            // 
            // flpTutorial
            // 
            this.flpTutorial.BackColor = System.Drawing.Color.White;
            this.flpTutorial.Controls.Add(this.pGoods);
            this.flpTutorial.Controls.Add(this.lblStep1);
            this.flpTutorial.Controls.Add(this.pPurhase);
            this.flpTutorial.Controls.Add(this.lblStep2);
            this.flpTutorial.Controls.Add(this.pSale);
            this.flpTutorial.Controls.Add(this.lblStep3);
            this.flpTutorial.Controls.Add(this.pReports);
            this.flpTutorial.Controls.Add(this.lblStep4);
            this.flpTutorial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTutorial.Location = new System.Drawing.Point(0, 62);
            this.flpTutorial.Margin = new System.Windows.Forms.Padding(0);
            this.flpTutorial.Name = "flpTutorial";
            this.flpTutorial.Size = new System.Drawing.Size(1085, 62);
            this.flpTutorial.TabIndex = 3;
            this.flpTutorial.WrapContents = false;
            this.flpTutorial.SizeChanged += new System.EventHandler(this.flpTutorial_SizeChanged);
            // 
            // pGoods
            // 
            this.pGoods.BackColor = System.Drawing.Color.Transparent;
            this.pGoods.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pGoods.BackgroundImage")));
            this.pGoods.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pGoods.Location = new System.Drawing.Point(0, 2);
            this.pGoods.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pGoods.Name = "pGoods";
            this.pGoods.Size = new System.Drawing.Size(56, 56);
            this.pGoods.TabIndex = 17;
            // 
            // lblStep1
            // 
            this.lblStep1.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep1.Location = new System.Drawing.Point(57, 2);
            this.lblStep1.Margin = new System.Windows.Forms.Padding(1, 2, 0, 0);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new System.Drawing.Size(178, 56);
            this.lblStep1.TabIndex = 6;
            this.lblStep1.Text = "Начните с создания товаров и услуг, назначьте на них продажные цены.";
            this.lblStep1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pPurhase
            // 
            this.pPurhase.BackColor = System.Drawing.Color.Transparent;
            this.pPurhase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPurhase.BackgroundImage")));
            this.pPurhase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pPurhase.Location = new System.Drawing.Point(235, 2);
            this.pPurhase.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pPurhase.Name = "pPurhase";
            this.pPurhase.Size = new System.Drawing.Size(56, 56);
            this.pPurhase.TabIndex = 16;
            // 
            // lblStep2
            // 
            this.lblStep2.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep2.Location = new System.Drawing.Point(292, 2);
            this.lblStep2.Margin = new System.Windows.Forms.Padding(1, 2, 0, 0);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new System.Drawing.Size(178, 56);
            this.lblStep2.TabIndex = 9;
            this.lblStep2.Text = "Сделайте приход товаров, укажите цены и количества поступившего товара.";
            this.lblStep2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pSale
            // 
            this.pSale.BackColor = System.Drawing.Color.Transparent;
            this.pSale.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pSale.BackgroundImage")));
            this.pSale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pSale.Location = new System.Drawing.Point(470, 2);
            this.pSale.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pSale.Name = "pSale";
            this.pSale.Size = new System.Drawing.Size(56, 56);
            this.pSale.TabIndex = 15;
            // 
            // lblStep3
            // 
            this.lblStep3.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep3.Location = new System.Drawing.Point(527, 2);
            this.lblStep3.Margin = new System.Windows.Forms.Padding(1, 2, 0, 0);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new System.Drawing.Size(175, 56);
            this.lblStep3.TabIndex = 11;
            this.lblStep3.Text = "Оформляйте покупки клиентов просто и быстро в магазине";
            this.lblStep3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pReports
            // 
            this.pReports.BackColor = System.Drawing.Color.Transparent;
            this.pReports.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pReports.BackgroundImage")));
            this.pReports.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pReports.Location = new System.Drawing.Point(702, 2);
            this.pReports.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pReports.Name = "pReports";
            this.pReports.Size = new System.Drawing.Size(56, 56);
            this.pReports.TabIndex = 13;
            // 
            // lblStep4
            // 
            this.lblStep4.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep4.Location = new System.Drawing.Point(759, 2);
            this.lblStep4.Margin = new System.Windows.Forms.Padding(1, 2, 0, 0);
            this.lblStep4.Name = "lblStep4";
            this.lblStep4.Size = new System.Drawing.Size(216, 56);
            this.lblStep4.TabIndex = 14;
            this.lblStep4.Text = "Используйте отчеты (продажи, приходы, количество товаров) для анализа работы.";
            this.lblStep4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pCenter
            // 
            this.pCenter.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pCenter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pCenter.Controls.Add(this.flpInformation);
            this.pCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pCenter.Location = new System.Drawing.Point(0, 124);
            this.pCenter.Margin = new System.Windows.Forms.Padding(0);
            this.pCenter.Name = "pCenter";
            this.pCenter.Size = new System.Drawing.Size(1085, 437);
            this.pCenter.TabIndex = 4;
            // 
            // flpInformation
            // 
            this.flpInformation.AutoScroll = true;
            this.flpInformation.BackColor = System.Drawing.Color.Transparent;
            this.flpInformation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flpInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpInformation.ContextMenuStrip = this.cmsMain;
            this.flpInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpInformation.Location = new System.Drawing.Point(0, 0);
            this.flpInformation.Margin = new System.Windows.Forms.Padding(2);
            this.flpInformation.Name = "flpInformation";
            this.flpInformation.Size = new System.Drawing.Size(1085, 437);
            this.flpInformation.TabIndex = 2;
            // 
            // cmsMain
            // 
            this.cmsMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiChangeImage,
            this.toolStripMenuItem1,
            this.tsmiDefaultImage});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(237, 54);
            // 
            // tsmiChangeImage
            // 
            this.tsmiChangeImage.Image = global::LormeVan.Properties.Resources.FileImage;
            this.tsmiChangeImage.Name = "tsmiChangeImage";
            this.tsmiChangeImage.Size = new System.Drawing.Size(236, 22);
            this.tsmiChangeImage.Text = "Изменить изображение";
            this.tsmiChangeImage.Click += new System.EventHandler(this.tsmiChangeImage_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(233, 6);
            // 
            // tsmiDefaultImage
            // 
            this.tsmiDefaultImage.Name = "tsmiDefaultImage";
            this.tsmiDefaultImage.Size = new System.Drawing.Size(236, 22);
            this.tsmiDefaultImage.Text = "Изображение по умолчанию";
            this.tsmiDefaultImage.Click += new System.EventHandler(this.tsmiDefaultImage_Click);
            // 
            // tlpTop
            // 
            this.tlpTop.BackColor = System.Drawing.Color.White;
            this.tlpTop.ColumnCount = 3;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 142F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64.68717F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.31283F));
            this.tlpTop.Controls.Add(this.flpTop, 2, 0);
            this.tlpTop.Controls.Add(this.pbLogo, 0, 0);
            this.tlpTop.Controls.Add(this.panel1, 1, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(1085, 62);
            this.tlpTop.TabIndex = 5;
            // 
            // pbLogo
            // 
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            this.pbLogo.Location = new System.Drawing.Point(0, 0);
            this.pbLogo.Margin = new System.Windows.Forms.Padding(0);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(142, 62);
            this.pbLogo.TabIndex = 6;
            this.pbLogo.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(142, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(610, 62);
            this.panel1.TabIndex = 7;
            // 
            // lblName
            // 
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblName.Font = new System.Drawing.Font("Montserrat ExtraBold", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblName.Location = new System.Drawing.Point(-11, -5);
            this.lblName.Margin = new System.Windows.Forms.Padding(0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(621, 62);
            this.lblName.TabIndex = 7;
            this.lblName.Text = "Название";
            // 
            // tStartScreen
            // 
            this.tStartScreen.Interval = 5000;
            this.tStartScreen.Tick += new System.EventHandler(this.tStartScreen_Tick);
            // 
            // ofdMain
            // 
            this.ofdMain.Filter = "JPEG|*.jpeg|JPG|*.jpg|PNG|*.png|Все файлы|*.*";
            this.ofdMain.Title = "Выберите изображение";
            // 
            // llTelegram
            // 
            this.llTelegram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llTelegram.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.llTelegram.Image = ((System.Drawing.Image)(resources.GetObject("llTelegram.Image")));
            this.llTelegram.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llTelegram.LinkColor = System.Drawing.Color.DarkOrange;
            this.llTelegram.Location = new System.Drawing.Point(17, 16);
            this.llTelegram.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.llTelegram.Name = "llTelegram";
            this.llTelegram.Size = new System.Drawing.Size(145, 32);
            this.llTelegram.TabIndex = 9;
            this.llTelegram.TabStop = true;
            this.llTelegram.Text = "Мы в Telegram\r\nНовости";
            this.llTelegram.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.llTelegram.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llTelegram_LinkClicked);
            // 
            // FStartScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.ClientSize = new System.Drawing.Size(1085, 561);
            this.ControlBox = false;
            this.Controls.Add(this.tlpMain);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "FStartScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Быстрый доступ";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FStartScreen_FormClosed);
            this.Load += new System.EventHandler(this.FStartScreen_Load);
            this.flpTop.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.flpTutorial.ResumeLayout(false);
            this.pCenter.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.FlowLayoutPanel flpInformation;
        private System.Windows.Forms.Timer tStartScreen;
        private System.Windows.Forms.Label lblStep1;
        private System.Windows.Forms.Label lblStep3;
        private System.Windows.Forms.Label lblStep2;
        private System.Windows.Forms.FlowLayoutPanel flpTutorial;
        private System.Windows.Forms.Panel pReports;
        private System.Windows.Forms.Label lblStep4;
        private System.Windows.Forms.Button btnTelraTix;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private System.Windows.Forms.Panel pCenter;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pSale;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangeImage;
        private System.Windows.Forms.OpenFileDialog ofdMain;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmiDefaultImage;
        private System.Windows.Forms.Panel pGoods;
        private System.Windows.Forms.Panel pPurhase;
        private System.Windows.Forms.LinkLabel llTelegram;
    }
}
