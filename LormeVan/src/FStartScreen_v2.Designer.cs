namespace LormeVan
{
    partial class FStartScreen_v2
    {
        System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FStartScreen_v2));
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            knMain = new Krypton.Navigator.KryptonNavigator();
            kpMain = new Krypton.Navigator.KryptonPage();
            flpInformation = new System.Windows.Forms.FlowLayoutPanel();
            tlpTop = new System.Windows.Forms.TableLayoutPanel();
            flpTop = new System.Windows.Forms.FlowLayoutPanel();
            btnTelraTix = new System.Windows.Forms.Button();
            pbLogo = new System.Windows.Forms.PictureBox();
            pTitle = new System.Windows.Forms.Panel();
            lblName = new System.Windows.Forms.Label();
            khgNews = new Krypton.Toolkit.KryptonHeaderGroup();
            bshgToTelegram = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            bshgHideNews = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            flpRSS = new System.Windows.Forms.FlowLayoutPanel();
            tStartScreen = new System.Windows.Forms.Timer(components);
            tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(knMain)).BeginInit();
            knMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(kpMain)).BeginInit();
            kpMain.SuspendLayout();
            tlpTop.SuspendLayout();
            flpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pbLogo)).BeginInit();
            pTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(khgNews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(khgNews.Panel)).BeginInit();
            khgNews.Panel.SuspendLayout();
            khgNews.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.BackColor = System.Drawing.Color.Transparent;
            tlpMain.ColumnCount = 2;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            tlpMain.Controls.Add(knMain, 0, 1);
            tlpMain.Controls.Add(tlpTop, 0, 0);
            tlpMain.Controls.Add(khgNews, 1, 1);
            tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMain.Location = new System.Drawing.Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Size = new System.Drawing.Size(1115, 539);
            tlpMain.TabIndex = 3;
            // 
            // knMain
            // 
            knMain.Bar.BarMapExtraText = Krypton.Navigator.MapKryptonPageText.None;
            knMain.Bar.BarMapImage = Krypton.Navigator.MapKryptonPageImage.Small;
            knMain.Bar.BarMapText = Krypton.Navigator.MapKryptonPageText.TextTitle;
            knMain.Bar.BarMultiline = Krypton.Navigator.BarMultiline.Singleline;
            knMain.Bar.BarOrientation = Krypton.Toolkit.VisualOrientation.Left;
            knMain.Bar.CheckButtonStyle = Krypton.Toolkit.ButtonStyle.Standalone;
            knMain.Bar.ItemAlignment = Krypton.Toolkit.RelativePositionAlign.Near;
            knMain.Bar.ItemMaximumSize = new System.Drawing.Size(200, 200);
            knMain.Bar.ItemMinimumSize = new System.Drawing.Size(20, 20);
            knMain.Bar.ItemOrientation = Krypton.Toolkit.ButtonOrientation.Auto;
            knMain.Bar.ItemSizing = Krypton.Navigator.BarItemSizing.SameHeight;
            knMain.Bar.TabBorderStyle = Krypton.Toolkit.TabBorderStyle.OneNote;
            knMain.Bar.TabStyle = Krypton.Toolkit.TabStyle.OneNote;
            knMain.Button.ButtonDisplayLogic = Krypton.Navigator.ButtonDisplayLogic.None;
            knMain.Button.CloseButtonAction = Krypton.Navigator.CloseButtonAction.RemovePageAndDispose;
            knMain.Button.CloseButtonDisplay = Krypton.Navigator.ButtonDisplay.Hide;
            knMain.Button.ContextButtonAction = Krypton.Navigator.ContextButtonAction.SelectPage;
            knMain.Button.ContextButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            knMain.Button.ContextMenuMapImage = Krypton.Navigator.MapKryptonPageImage.Small;
            knMain.Button.ContextMenuMapText = Krypton.Navigator.MapKryptonPageText.TextTitle;
            knMain.Button.NextButtonAction = Krypton.Navigator.DirectionButtonAction.ModeAppropriateAction;
            knMain.Button.NextButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            knMain.Button.PreviousButtonAction = Krypton.Navigator.DirectionButtonAction.ModeAppropriateAction;
            knMain.Button.PreviousButtonDisplay = Krypton.Navigator.ButtonDisplay.Logic;
            knMain.ControlKryptonFormFeatures = false;
            knMain.Dock = System.Windows.Forms.DockStyle.Fill;
            knMain.Location = new System.Drawing.Point(0, 69);
            knMain.Margin = new System.Windows.Forms.Padding(0, 7, 0, 3);
            knMain.NavigatorMode = Krypton.Navigator.NavigatorMode.BarTabGroup;
            knMain.Owner = null;
            knMain.PageBackStyle = Krypton.Toolkit.PaletteBackStyle.ControlClient;
            knMain.Pages.AddRange(new Krypton.Navigator.KryptonPage[] {
            kpMain});
            knMain.SelectedIndex = 0;
            knMain.Size = new System.Drawing.Size(815, 467);
            knMain.StateCommon.HeaderGroup.Border.Rounding = 4F;
            knMain.StateCommon.Page.Color1 = System.Drawing.Color.White;
            knMain.StateCommon.Panel.Color1 = System.Drawing.Color.Transparent;
            knMain.StateCommon.Tab.Content.ShortText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            knMain.TabIndex = 8;
            knMain.Selected += new System.EventHandler<Krypton.Navigator.KryptonPageEventArgs>(knMain_Selected);
            // 
            // kpMain
            // 
            kpMain.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            kpMain.Controls.Add(flpInformation);
            kpMain.Flags = 65534;
            kpMain.LastVisibleSet = true;
            kpMain.MinimumSize = new System.Drawing.Size(50, 50);
            kpMain.Name = "kpMain";
            kpMain.Size = new System.Drawing.Size(785, 463);
            kpMain.Text = "Сводка";
            kpMain.ToolTipTitle = "Page ToolTip";
            kpMain.UniqueName = "58820759ec54421c9272fcda38e0f1b1";
            // 
            // flpInformation
            // 
            flpInformation.AutoScroll = true;
            flpInformation.BackColor = System.Drawing.Color.Transparent;
            flpInformation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            flpInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            flpInformation.Location = new System.Drawing.Point(0, 0);
            flpInformation.Margin = new System.Windows.Forms.Padding(0);
            flpInformation.Name = "flpInformation";
            flpInformation.Size = new System.Drawing.Size(785, 463);
            flpInformation.TabIndex = 3;
            // 
            // tlpTop
            // 
            tlpTop.BackColor = System.Drawing.Color.Transparent;
            tlpTop.ColumnCount = 3;
            tlpMain.SetColumnSpan(tlpTop, 2);
            tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 142F));
            tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64.68717F));
            tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.31283F));
            tlpTop.Controls.Add(flpTop, 2, 0);
            tlpTop.Controls.Add(pbLogo, 0, 0);
            tlpTop.Controls.Add(pTitle, 1, 0);
            tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpTop.Location = new System.Drawing.Point(0, 0);
            tlpTop.Margin = new System.Windows.Forms.Padding(0);
            tlpTop.Name = "tlpTop";
            tlpTop.RowCount = 1;
            tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpTop.Size = new System.Drawing.Size(1115, 62);
            tlpTop.TabIndex = 5;
            // 
            // flpTop
            // 
            flpTop.BackColor = System.Drawing.Color.Transparent;
            flpTop.Controls.Add(btnTelraTix);
            flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            flpTop.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            flpTop.Location = new System.Drawing.Point(771, 0);
            flpTop.Margin = new System.Windows.Forms.Padding(0);
            flpTop.Name = "flpTop";
            flpTop.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            flpTop.Size = new System.Drawing.Size(344, 62);
            flpTop.TabIndex = 5;
            // 
            // btnTelraTix
            // 
            btnTelraTix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnTelraTix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            btnTelraTix.Cursor = System.Windows.Forms.Cursors.Hand;
            btnTelraTix.FlatAppearance.BorderSize = 0;
            btnTelraTix.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnTelraTix.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            btnTelraTix.ForeColor = System.Drawing.Color.White;
            btnTelraTix.Image = ((System.Drawing.Image)(resources.GetObject("btnTelraTix.Image")));
            btnTelraTix.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnTelraTix.Location = new System.Drawing.Point(179, 10);
            btnTelraTix.Name = "btnTelraTix";
            btnTelraTix.Size = new System.Drawing.Size(162, 44);
            btnTelraTix.TabIndex = 4;
            btnTelraTix.Text = "Приемка";
            btnTelraTix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnTelraTix.UseVisualStyleBackColor = false;
            btnTelraTix.Visible = false;
            btnTelraTix.Click += new System.EventHandler(btnTelraTix_Click);
            // 
            // pbLogo
            // 
            pbLogo.BackColor = System.Drawing.Color.Transparent;
            pbLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            pbLogo.Location = new System.Drawing.Point(0, 0);
            pbLogo.Margin = new System.Windows.Forms.Padding(0);
            pbLogo.Name = "pbLogo";
            pbLogo.Size = new System.Drawing.Size(142, 62);
            pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pbLogo.TabIndex = 6;
            pbLogo.TabStop = false;
            pbLogo.Click += new System.EventHandler(pbLogo_Click);
            // 
            // pTitle
            // 
            pTitle.BackColor = System.Drawing.Color.Transparent;
            pTitle.Controls.Add(lblName);
            pTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            pTitle.Location = new System.Drawing.Point(142, 0);
            pTitle.Margin = new System.Windows.Forms.Padding(0);
            pTitle.Name = "pTitle";
            pTitle.Size = new System.Drawing.Size(629, 62);
            pTitle.TabIndex = 7;
            // 
            // lblName
            // 
            lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblName.Font = new System.Drawing.Font("Montserrat ExtraBold", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            lblName.Location = new System.Drawing.Point(-11, -5);
            lblName.Margin = new System.Windows.Forms.Padding(0);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(640, 62);
            lblName.TabIndex = 7;
            lblName.Text = "Название";
            // 
            // khgNews
            // 
            khgNews.AutoCollapseArrow = false;
            khgNews.ButtonSpecs.Add(bshgToTelegram);
            khgNews.ButtonSpecs.Add(bshgHideNews);
            khgNews.Dock = System.Windows.Forms.DockStyle.Fill;
            khgNews.Location = new System.Drawing.Point(818, 68);
            khgNews.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // khgNews.Panel
            // 
            khgNews.Panel.Controls.Add(flpRSS);
            khgNews.Size = new System.Drawing.Size(294, 468);
            khgNews.StateCommon.Border.Rounding = 4F;
            khgNews.StateCommon.HeaderPrimary.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.TopLeftRight;
            khgNews.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            khgNews.StateCommon.OverlayHeaders = Krypton.Toolkit.InheritBool.False;
            khgNews.TabIndex = 9;
            khgNews.ValuesPrimary.Heading = "Новости";
            khgNews.ValuesPrimary.Image = LormeVan.Properties.Resources.News24;
            khgNews.ValuesSecondary.Heading = "";
            // 
            // bshgToTelegram
            // 
            bshgToTelegram.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            bshgToTelegram.Image = ((System.Drawing.Image)(resources.GetObject("bshgToTelegram.Image")));
            bshgToTelegram.Text = "Читать все";
            bshgToTelegram.UniqueName = "3b6af4792e6e4e41973fcd2855694294";
            bshgToTelegram.Click += new System.EventHandler(bshgToTelegram_Click);
            // 
            // bshgHideNews
            // 
            bshgHideNews.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Far;
            bshgHideNews.Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowRight;
            bshgHideNews.UniqueName = "0432248827294c5691857f8e6ac4d6fb";
            bshgHideNews.Click += new System.EventHandler(bshgHideNews_Click);
            // 
            // flpRSS
            // 
            flpRSS.AutoScroll = true;
            flpRSS.AutoScrollMargin = new System.Drawing.Size(1, 1);
            flpRSS.BackColor = System.Drawing.Color.Transparent;
            flpRSS.Dock = System.Windows.Forms.DockStyle.Fill;
            flpRSS.Location = new System.Drawing.Point(0, 0);
            flpRSS.Margin = new System.Windows.Forms.Padding(0);
            flpRSS.Name = "flpRSS";
            flpRSS.Size = new System.Drawing.Size(292, 409);
            flpRSS.TabIndex = 3;
            // 
            // tStartScreen
            // 
            tStartScreen.Interval = 5000;
            tStartScreen.Tick += new System.EventHandler(tStartScreen_Tick);
            // 
            // FStartScreen_v2
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1115, 539);
            ControlBox = false;
            Controls.Add(tlpMain);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FStartScreen_v2";
            Text = "FStartScreen_v2";
            Load += new System.EventHandler(FStartScreen_v2_Load);
            tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(knMain)).EndInit();
            knMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(kpMain)).EndInit();
            kpMain.ResumeLayout(false);
            tlpTop.ResumeLayout(false);
            flpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pbLogo)).EndInit();
            pTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(khgNews.Panel)).EndInit();
            khgNews.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(khgNews)).EndInit();
            khgNews.ResumeLayout(false);
            ResumeLayout(false);
        }

        System.Windows.Forms.TableLayoutPanel tlpMain;
        System.Windows.Forms.TableLayoutPanel tlpTop;
        System.Windows.Forms.FlowLayoutPanel flpTop;
        System.Windows.Forms.Button btnTelraTix;
        System.Windows.Forms.PictureBox pbLogo;
        System.Windows.Forms.Panel pTitle;
        System.Windows.Forms.Label lblName;
        Krypton.Navigator.KryptonNavigator knMain;
        Krypton.Navigator.KryptonPage kpMain;
        System.Windows.Forms.FlowLayoutPanel flpRSS;
        System.Windows.Forms.FlowLayoutPanel flpInformation;
        System.Windows.Forms.Timer tStartScreen;
        Krypton.Toolkit.KryptonHeaderGroup khgNews;
        Krypton.Toolkit.ButtonSpecHeaderGroup bshgToTelegram;
        Krypton.Toolkit.ButtonSpecHeaderGroup bshgHideNews;
    }
}
