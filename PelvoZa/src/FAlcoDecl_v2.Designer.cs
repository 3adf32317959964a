namespace PelvoZa
{
    public partial class FAlcoDecl_v2
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FAlcoDecl_v2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.flpMenu = new System.Windows.Forms.FlowLayoutPanel();
            this.krbOrganization = new Krypton.Toolkit.KryptonButton();
            this.krbObjects = new Krypton.Toolkit.KryptonButton();
            this.krbSettings = new Krypton.Toolkit.KryptonButton();
            this.krbPartners = new Krypton.Toolkit.KryptonButton();
            this.krpOperations = new Krypton.Toolkit.KryptonButton();
            this.krbCheck = new Krypton.Toolkit.KryptonButton();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbSelectOrganization = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddbOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAddSupplier = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddProducer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAddInFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpOrganization = new System.Windows.Forms.TabPage();
            this.tlpOrg = new System.Windows.Forms.TableLayoutPanel();
            this.tlpOrgInfo = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.tbPhone = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblDirector = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbDirector = new System.Windows.Forms.TextBox();
            this.lblAccountant = new System.Windows.Forms.Label();
            this.tbKPP = new System.Windows.Forms.TextBox();
            this.tbAccountant = new System.Windows.Forms.TextBox();
            this.lblKPP = new System.Windows.Forms.Label();
            this.tbINN = new System.Windows.Forms.TextBox();
            this.lblINN = new System.Windows.Forms.Label();
            this.klbLicense = new Krypton.Toolkit.KryptonLabel();
            this.tlpOrgAddress = new System.Windows.Forms.TableLayoutPanel();
            this.tbApOrg = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbLiteraOrg = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbKorpusOrg = new System.Windows.Forms.TextBox();
            this.tbIndexOrg = new System.Windows.Forms.TextBox();
            this.tbHomeOrg = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbRegionOrg = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbRaionOrg = new System.Windows.Forms.TextBox();
            this.tbStreetOrg = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tbYorkOrg = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbNasPunktOrg = new System.Windows.Forms.TextBox();
            this.tpObjects = new System.Windows.Forms.TabPage();
            this.tlpObjects = new System.Windows.Forms.TableLayoutPanel();
            this.dgvObjects = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.DisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpObjectInfo = new System.Windows.Forms.TableLayoutPanel();
            this.btnSaveObject = new System.Windows.Forms.Button();
            this.tbObjFsrarID = new System.Windows.Forms.TextBox();
            this.lblObjRegion = new System.Windows.Forms.Label();
            this.lblObjFsrarID = new System.Windows.Forms.Label();
            this.cbObjRegion = new System.Windows.Forms.ComboBox();
            this.tbObjKPP = new System.Windows.Forms.TextBox();
            this.lblObjKPP = new System.Windows.Forms.Label();
            this.lblObjIndex = new System.Windows.Forms.Label();
            this.tbObjIndex = new System.Windows.Forms.TextBox();
            this.tbObjKvartira = new System.Windows.Forms.TextBox();
            this.lblObjKvartira = new System.Windows.Forms.Label();
            this.tbObjLitera = new System.Windows.Forms.TextBox();
            this.lblObjLitera = new System.Windows.Forms.Label();
            this.tbObjKorpus = new System.Windows.Forms.TextBox();
            this.lblObjRaion = new System.Windows.Forms.Label();
            this.tbObjDom = new System.Windows.Forms.TextBox();
            this.tbObjRaion = new System.Windows.Forms.TextBox();
            this.lblObjKorpus = new System.Windows.Forms.Label();
            this.lblObjGorod = new System.Windows.Forms.Label();
            this.tbObjGorod = new System.Windows.Forms.TextBox();
            this.lblObjNasPunkt = new System.Windows.Forms.Label();
            this.lblObjDom = new System.Windows.Forms.Label();
            this.tbObjNasPunkt = new System.Windows.Forms.TextBox();
            this.tbObjUlitca = new System.Windows.Forms.TextBox();
            this.lblObjUlitca = new System.Windows.Forms.Label();
            this.tpSettings = new System.Windows.Forms.TabPage();
            this.tlpSettings = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.lblYear = new System.Windows.Forms.Label();
            this.tbCorrectionNumber = new System.Windows.Forms.TextBox();
            this.gbDateExport = new System.Windows.Forms.GroupBox();
            this.lblDateExportInfo = new System.Windows.Forms.Label();
            this.chbEditPeriod = new System.Windows.Forms.CheckBox();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.Label1 = new System.Windows.Forms.Label();
            this.CbDeclarationType = new System.Windows.Forms.ComboBox();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.cbKvartal = new System.Windows.Forms.ComboBox();
            this.cbYear = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chbKorrekt = new System.Windows.Forms.CheckBox();
            this.chbFirstDecl = new System.Windows.Forms.CheckBox();
            this.chbNullDecl = new System.Windows.Forms.CheckBox();
            this.tpPartners = new System.Windows.Forms.TabPage();
            this.tlpPartners = new System.Windows.Forms.TableLayoutPanel();
            this.lblProducers = new System.Windows.Forms.Label();
            this.lblSuppliers = new System.Windows.Forms.Label();
            this.dgvProducers = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.ProducerID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Partner = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProducerINN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProducerKPP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSuppliers = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PartnerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdentityNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaxNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpEditDekl = new System.Windows.Forms.TabPage();
            this.splcRedact = new System.Windows.Forms.SplitContainer();
            this.tlpOperations = new System.Windows.Forms.TableLayoutPanel();
            this.btnPlusOpProducer = new System.Windows.Forms.Button();
            this.lblOperationsText = new System.Windows.Forms.Label();
            this.dgvOperations = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.ObIDOper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObFSRSRID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Producer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.INN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KPP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodeAPOper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrevDALEGAIS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrevDALDekl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrevDAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.op1DAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.op2DAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.op3DAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.op4DAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.op34DAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.op39DAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.op7DAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.op8DAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PostDAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PostDALEGAIS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Object = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpPurchase = new System.Windows.Forms.TableLayoutPanel();
            this.btnPlusOpSupplier = new System.Windows.Forms.Button();
            this.dgvPurchase = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.ObID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OperType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProdID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProdName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProdINN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProdKPP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodeAP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchINN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchKPP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantitySverka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurcDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchNumb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DocNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.purchLicID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OperTypeText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblPurchaseText = new System.Windows.Forms.Label();
            this.tpValidateXML = new System.Windows.Forms.TabPage();
            this.tlpValidate = new System.Windows.Forms.TableLayoutPanel();
            this.lblErrCurrent = new System.Windows.Forms.Label();
            this.lblErrFSRAR = new System.Windows.Forms.Label();
            this.fctbXML = new FastColoredTextBoxNS.FastColoredTextBox();
            this.dgvErrors = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.ErrNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RowNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ErrorText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbErrorText = new System.Windows.Forms.TextBox();
            this.pBottom = new System.Windows.Forms.Panel();
            this.btnHandMade = new System.Windows.Forms.Button();
            this.lblInfoMsg = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiFilterProducer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFilterObject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFilterCodeAP = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRecolor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNullQuantityPrev = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNullMinusQuantityPrev = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNullQuantityPost = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNullMinusQuantityPost = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLoadPrevQuantity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIsPrevQuantity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLoadSverka = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLoadDeclOtherObject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSendUtm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenUtm = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpMain.SuspendLayout();
            this.flpMenu.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpOrganization.SuspendLayout();
            this.tlpOrg.SuspendLayout();
            this.tlpOrgInfo.SuspendLayout();
            this.tlpOrgAddress.SuspendLayout();
            this.tpObjects.SuspendLayout();
            this.tlpObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvObjects)).BeginInit();
            this.tlpObjectInfo.SuspendLayout();
            this.tpSettings.SuspendLayout();
            this.tlpSettings.SuspendLayout();
            this.gbDateExport.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tpPartners.SuspendLayout();
            this.tlpPartners.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuppliers)).BeginInit();
            this.tpEditDekl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splcRedact)).BeginInit();
            this.splcRedact.Panel1.SuspendLayout();
            this.splcRedact.Panel2.SuspendLayout();
            this.splcRedact.SuspendLayout();
            this.tlpOperations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOperations)).BeginInit();
            this.tlpPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurchase)).BeginInit();
            this.tpValidateXML.SuspendLayout();
            this.tlpValidate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fctbXML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).BeginInit();
            this.pBottom.SuspendLayout();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 194F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.flpMenu, 0, 0);
            this.tlpMain.Controls.Add(this.tsMain, 1, 0);
            this.tlpMain.Controls.Add(this.tcMain, 1, 1);
            this.tlpMain.Controls.Add(this.pBottom, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(782, 553);
            this.tlpMain.TabIndex = 0;
            // 
            // flpMenu
            // 
            this.flpMenu.AutoScroll = true;
            this.flpMenu.Controls.Add(this.krbOrganization);
            this.flpMenu.Controls.Add(this.krbObjects);
            this.flpMenu.Controls.Add(this.krbSettings);
            this.flpMenu.Controls.Add(this.krbPartners);
            this.tlpMain.SetRowSpan(this.flpMenu, 2);
            this.flpMenu.Controls.Add(this.krpOperations);
            this.flpMenu.Controls.Add(this.krbCheck);
            this.flpMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpMenu.Location = new System.Drawing.Point(0, 0);
            this.flpMenu.Margin = new System.Windows.Forms.Padding(0);
            this.flpMenu.Name = "flpMenu";
            this.flpMenu.Size = new System.Drawing.Size(194, 503);
            this.flpMenu.TabIndex = 1;
            // 
            // krbOrganization
            // 
            this.krbOrganization.Cursor = System.Windows.Forms.Cursors.Hand;
            this.krbOrganization.Location = new System.Drawing.Point(0, 3);
            this.krbOrganization.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.krbOrganization.Name = "krbOrganization";
            this.krbOrganization.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbOrganization.OverrideDefault.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbOrganization.Size = new System.Drawing.Size(190, 60);
            this.krbOrganization.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbOrganization.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbOrganization.StateCommon.Border.ColorAngle = 1F;
            this.krbOrganization.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Left)| Krypton.Toolkit.PaletteDrawBorders.Right)| Krypton.Toolkit.PaletteDrawBorders.Bottom);
            this.krbOrganization.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbOrganization.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbOrganization.StateCommon.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbOrganization.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbOrganization.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.krbOrganization.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.krbOrganization.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.krbOrganization.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbOrganization.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.False;
            this.krbOrganization.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbOrganization.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbOrganization.StateDisabled.Back.Color1 = System.Drawing.Color.LightGray;
            this.krbOrganization.StateDisabled.Back.Color2 = System.Drawing.Color.LightGray;
            this.krbOrganization.StateDisabled.Content.Image.Effect = Krypton.Toolkit.PaletteImageEffect.Disabled;
            this.krbOrganization.StateDisabled.Content.LongText.Color1 = System.Drawing.Color.DimGray;
            this.krbOrganization.StateDisabled.Content.LongText.Color2 = System.Drawing.Color.DimGray;
            this.krbOrganization.StateDisabled.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbOrganization.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.DimGray;
            this.krbOrganization.StateDisabled.Content.ShortText.Color2 = System.Drawing.Color.DimGray;
            this.krbOrganization.StateDisabled.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbOrganization.TabIndex = 8;
            this.krbOrganization.Tag = "1";
            this.krbOrganization.Values.Image = ((System.Drawing.Image)(resources.GetObject("krbOrganization.Values.Image")));
            this.krbOrganization.Values.Text = "Организация";
            this.krbOrganization.Click += new System.EventHandler(this.krb_Click);
            // 
            // krbObjects
            // 
            this.krbObjects.Cursor = System.Windows.Forms.Cursors.Hand;
            this.krbObjects.Enabled = false;
            this.krbObjects.Location = new System.Drawing.Point(0, 64);
            this.krbObjects.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.krbObjects.Name = "krbObjects";
            this.krbObjects.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbObjects.OverrideDefault.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbObjects.Size = new System.Drawing.Size(190, 49);
            this.krbObjects.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbObjects.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbObjects.StateCommon.Border.ColorAngle = 1F;
            this.krbObjects.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Left)| Krypton.Toolkit.PaletteDrawBorders.Right)| Krypton.Toolkit.PaletteDrawBorders.Bottom);
            this.krbObjects.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbObjects.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbObjects.StateCommon.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbObjects.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbObjects.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.krbObjects.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.krbObjects.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.krbObjects.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbObjects.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.False;
            this.krbObjects.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbObjects.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbObjects.StateDisabled.Back.Color1 = System.Drawing.Color.LightGray;
            this.krbObjects.StateDisabled.Back.Color2 = System.Drawing.Color.LightGray;
            this.krbObjects.StateDisabled.Content.Image.Effect = Krypton.Toolkit.PaletteImageEffect.Disabled;
            this.krbObjects.StateDisabled.Content.LongText.Color1 = System.Drawing.Color.DimGray;
            this.krbObjects.StateDisabled.Content.LongText.Color2 = System.Drawing.Color.DimGray;
            this.krbObjects.StateDisabled.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbObjects.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.DimGray;
            this.krbObjects.StateDisabled.Content.ShortText.Color2 = System.Drawing.Color.DimGray;
            this.krbObjects.StateDisabled.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbObjects.TabIndex = 3;
            this.krbObjects.Tag = "2";
            this.krbObjects.Values.Image = ((System.Drawing.Image)(resources.GetObject("krbObjects.Values.Image")));
            this.krbObjects.Values.Text = "Объект";
            this.krbObjects.Click += new System.EventHandler(this.krb_Click);
            // 
            // krbSettings
            // 
            this.krbSettings.Enabled = false;
            this.krbSettings.Location = new System.Drawing.Point(0, 114);
            this.krbSettings.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.krbSettings.Name = "krbSettings";
            this.krbSettings.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbSettings.OverrideDefault.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbSettings.Size = new System.Drawing.Size(190, 60);
            this.krbSettings.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbSettings.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbSettings.StateCommon.Border.ColorAngle = 1F;
            this.krbSettings.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Left)| Krypton.Toolkit.PaletteDrawBorders.Right)| Krypton.Toolkit.PaletteDrawBorders.Bottom);
            this.krbSettings.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbSettings.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbSettings.StateCommon.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbSettings.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbSettings.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.krbSettings.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.krbSettings.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.krbSettings.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbSettings.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.False;
            this.krbSettings.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbSettings.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbSettings.StateDisabled.Back.Color1 = System.Drawing.Color.LightGray;
            this.krbSettings.StateDisabled.Back.Color2 = System.Drawing.Color.LightGray;
            this.krbSettings.StateDisabled.Content.Image.Effect = Krypton.Toolkit.PaletteImageEffect.Disabled;
            this.krbSettings.StateDisabled.Content.LongText.Color1 = System.Drawing.Color.DimGray;
            this.krbSettings.StateDisabled.Content.LongText.Color2 = System.Drawing.Color.DimGray;
            this.krbSettings.StateDisabled.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbSettings.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.DimGray;
            this.krbSettings.StateDisabled.Content.ShortText.Color2 = System.Drawing.Color.DimGray;
            this.krbSettings.StateDisabled.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbSettings.TabIndex = 4;
            this.krbSettings.Tag = "3";
            this.krbSettings.Values.Image = ((System.Drawing.Image)(resources.GetObject("krbSettings.Values.Image")));
            this.krbSettings.Values.Text = "Настройки";
            this.krbSettings.Click += new System.EventHandler(this.krb_Click);
            // 
            // krbPartners
            // 
            this.krbPartners.Enabled = false;
            this.krbPartners.Location = new System.Drawing.Point(0, 175);
            this.krbPartners.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.krbPartners.Name = "krbPartners";
            this.krbPartners.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbPartners.OverrideDefault.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbPartners.Size = new System.Drawing.Size(190, 60);
            this.krbPartners.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbPartners.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbPartners.StateCommon.Border.ColorAngle = 1F;
            this.krbPartners.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Left)| Krypton.Toolkit.PaletteDrawBorders.Right)| Krypton.Toolkit.PaletteDrawBorders.Bottom);
            this.krbPartners.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbPartners.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbPartners.StateCommon.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbPartners.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbPartners.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.krbPartners.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.krbPartners.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.krbPartners.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbPartners.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.False;
            this.krbPartners.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbPartners.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbPartners.StateDisabled.Back.Color1 = System.Drawing.Color.LightGray;
            this.krbPartners.StateDisabled.Back.Color2 = System.Drawing.Color.LightGray;
            this.krbPartners.StateDisabled.Content.Image.Effect = Krypton.Toolkit.PaletteImageEffect.Disabled;
            this.krbPartners.StateDisabled.Content.LongText.Color1 = System.Drawing.Color.DimGray;
            this.krbPartners.StateDisabled.Content.LongText.Color2 = System.Drawing.Color.DimGray;
            this.krbPartners.StateDisabled.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbPartners.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.DimGray;
            this.krbPartners.StateDisabled.Content.ShortText.Color2 = System.Drawing.Color.DimGray;
            this.krbPartners.StateDisabled.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbPartners.TabIndex = 5;
            this.krbPartners.Tag = "4";
            this.krbPartners.Values.Image = ((System.Drawing.Image)(resources.GetObject("krbPartners.Values.Image")));
            this.krbPartners.Values.Text = "Партнеры";
            this.krbPartners.Click += new System.EventHandler(this.krb_Click);
            // 
            // krpOperations
            // 
            this.krpOperations.Enabled = false;
            this.krpOperations.Location = new System.Drawing.Point(0, 236);
            this.krpOperations.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.krpOperations.Name = "krpOperations";
            this.krpOperations.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krpOperations.OverrideDefault.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krpOperations.Size = new System.Drawing.Size(190, 60);
            this.krpOperations.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krpOperations.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krpOperations.StateCommon.Border.ColorAngle = 1F;
            this.krpOperations.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Left)| Krypton.Toolkit.PaletteDrawBorders.Right)| Krypton.Toolkit.PaletteDrawBorders.Bottom);
            this.krpOperations.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krpOperations.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krpOperations.StateCommon.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krpOperations.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krpOperations.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.krpOperations.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.krpOperations.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.krpOperations.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krpOperations.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.False;
            this.krpOperations.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krpOperations.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krpOperations.StateDisabled.Back.Color1 = System.Drawing.Color.LightGray;
            this.krpOperations.StateDisabled.Back.Color2 = System.Drawing.Color.LightGray;
            this.krpOperations.StateDisabled.Content.Image.Effect = Krypton.Toolkit.PaletteImageEffect.Disabled;
            this.krpOperations.StateDisabled.Content.LongText.Color1 = System.Drawing.Color.DimGray;
            this.krpOperations.StateDisabled.Content.LongText.Color2 = System.Drawing.Color.DimGray;
            this.krpOperations.StateDisabled.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krpOperations.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.DimGray;
            this.krpOperations.StateDisabled.Content.ShortText.Color2 = System.Drawing.Color.DimGray;
            this.krpOperations.StateDisabled.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krpOperations.TabIndex = 6;
            this.krpOperations.Tag = "5";
            this.krpOperations.Values.Image = ((System.Drawing.Image)(resources.GetObject("krpOperations.Values.Image")));
            this.krpOperations.Values.Text = "Операции";
            this.krpOperations.Click += new System.EventHandler(this.krb_Click);
            this.krpOperations.MouseDown += new System.Windows.Forms.MouseEventHandler(this.krpOperations_MouseDown);
            // 
            // krbCheck
            // 
            this.krbCheck.Enabled = false;
            this.krbCheck.Location = new System.Drawing.Point(0, 297);
            this.krbCheck.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.krbCheck.Name = "krbCheck";
            this.krbCheck.OverrideDefault.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbCheck.OverrideDefault.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbCheck.Size = new System.Drawing.Size(190, 60);
            this.krbCheck.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.krbCheck.StateCommon.Back.Color2 = System.Drawing.Color.DarkGray;
            this.krbCheck.StateCommon.Border.ColorAngle = 1F;
            this.krbCheck.StateCommon.Border.DrawBorders = ((Krypton.Toolkit.PaletteDrawBorders)((Krypton.Toolkit.PaletteDrawBorders.Top | Krypton.Toolkit.PaletteDrawBorders.Left)| Krypton.Toolkit.PaletteDrawBorders.Right)| Krypton.Toolkit.PaletteDrawBorders.Bottom);
            this.krbCheck.StateCommon.Content.Image.ImageH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbCheck.StateCommon.Content.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbCheck.StateCommon.Content.LongText.Color1 = System.Drawing.Color.White;
            this.krbCheck.StateCommon.Content.LongText.Color2 = System.Drawing.Color.White;
            this.krbCheck.StateCommon.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbCheck.StateCommon.Content.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbCheck.StateCommon.Content.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.krbCheck.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.krbCheck.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            this.krbCheck.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbCheck.StateCommon.Content.ShortText.MultiLine = Krypton.Toolkit.InheritBool.True;
            this.krbCheck.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbCheck.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.krbCheck.StateDisabled.Back.Color1 = System.Drawing.Color.LightGray;
            this.krbCheck.StateDisabled.Back.Color2 = System.Drawing.Color.LightGray;
            this.krbCheck.StateDisabled.Content.Image.Effect = Krypton.Toolkit.PaletteImageEffect.Disabled;
            this.krbCheck.StateDisabled.Content.LongText.Color1 = System.Drawing.Color.DimGray;
            this.krbCheck.StateDisabled.Content.LongText.Color2 = System.Drawing.Color.DimGray;
            this.krbCheck.StateDisabled.Content.LongText.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbCheck.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.DimGray;
            this.krbCheck.StateDisabled.Content.ShortText.Color2 = System.Drawing.Color.DimGray;
            this.krbCheck.StateDisabled.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.krbCheck.TabIndex = 9;
            this.krbCheck.Tag = "0";
            this.krbCheck.Values.Image = ((System.Drawing.Image)(resources.GetObject("krbCheck.Values.Image")));
            this.krbCheck.Values.Text = "Проверка XML";
            this.krbCheck.Click += new System.EventHandler(this.krbCheck_Click);
            this.krbCheck.MouseDown += new System.Windows.Forms.MouseEventHandler(this.krbCheck_MouseDown);
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsMain.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSelectOrganization,
            this.tsSeparator1,
            this.tsbAdd,
            this.tsbEdit,
            this.tsbRemove,
            this.toolStripSeparator1,
            this.tsddbOptions});
            this.tsMain.Location = new System.Drawing.Point(194, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsMain.Size = new System.Drawing.Size(588, 39);
            this.tsMain.TabIndex = 5;
            // 
            // tsbSelectOrganization
            // 
            this.tsbSelectOrganization.Image = ((System.Drawing.Image)(resources.GetObject("tsbSelectOrganization.Image")));
            this.tsbSelectOrganization.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelectOrganization.Name = "tsbSelectOrganization";
            this.tsbSelectOrganization.Size = new System.Drawing.Size(97, 36);
            this.tsbSelectOrganization.Text = "Выбрать";
            this.tsbSelectOrganization.Click += new System.EventHandler(this.tsbSelectOrganization_Click);
            // 
            // tsSeparator1
            // 
            this.tsSeparator1.Name = "tsSeparator1";
            this.tsSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdd.Image")));
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(104, 36);
            this.tsbAdd.Text = "Добавить";
            this.tsbAdd.Visible = false;
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsbEdit.Image")));
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(139, 36);
            this.tsbEdit.Text = "Редактировать";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // tsbRemove
            // 
            this.tsbRemove.Image = ((System.Drawing.Image)(resources.GetObject("tsbRemove.Image")));
            this.tsbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Size = new System.Drawing.Size(93, 36);
            this.tsbRemove.Text = "Удалить";
            this.tsbRemove.Visible = false;
            this.tsbRemove.Click += new System.EventHandler(this.tsbRemove_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // tsddbOptions
            // 
            this.tsddbOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddSupplier,
            this.tsmiAddProducer,
            this.toolStripMenuItem1,
            this.tsmiAddInFile});
            this.tsddbOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsddbOptions.Image")));
            this.tsddbOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsddbOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbOptions.Name = "tsddbOptions";
            this.tsddbOptions.Size = new System.Drawing.Size(94, 36);
            this.tsddbOptions.Text = "Опции";
            this.tsddbOptions.Visible = false;
            // 
            // tsmiAddSupplier
            // 
            this.tsmiAddSupplier.Image = ((System.Drawing.Image)(resources.GetObject("tsmiAddSupplier.Image")));
            this.tsmiAddSupplier.Name = "tsmiAddSupplier";
            this.tsmiAddSupplier.Size = new System.Drawing.Size(274, 30);
            this.tsmiAddSupplier.Text = "Добавить поставщика";
            this.tsmiAddSupplier.Click += new System.EventHandler(this.tsmiAddSupplier_Click);
            // 
            // tsmiAddProducer
            // 
            this.tsmiAddProducer.Image = ((System.Drawing.Image)(resources.GetObject("tsmiAddProducer.Image")));
            this.tsmiAddProducer.Name = "tsmiAddProducer";
            this.tsmiAddProducer.Size = new System.Drawing.Size(274, 30);
            this.tsmiAddProducer.Text = "Добавить производителя";
            this.tsmiAddProducer.Click += new System.EventHandler(this.tsmiAddProducer_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(271, 6);
            // 
            // tsmiAddInFile
            // 
            this.tsmiAddInFile.Image = ((System.Drawing.Image)(resources.GetObject("tsmiAddInFile.Image")));
            this.tsmiAddInFile.Name = "tsmiAddInFile";
            this.tsmiAddInFile.Size = new System.Drawing.Size(274, 30);
            this.tsmiAddInFile.Text = "Добавить из файла";
            this.tsmiAddInFile.Click += new System.EventHandler(this.tsmiAddInFile_Click);
            // 
            // tcMain
            // 
            this.tcMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tcMain.Controls.Add(this.tpOrganization);
            this.tcMain.Controls.Add(this.tpObjects);
            this.tcMain.Controls.Add(this.tpSettings);
            this.tcMain.Controls.Add(this.tpPartners);
            this.tcMain.Controls.Add(this.tpEditDekl);
            this.tcMain.Controls.Add(this.tpValidateXML);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.ItemSize = new System.Drawing.Size(0, 1);
            this.tcMain.Location = new System.Drawing.Point(194, 40);
            this.tcMain.Margin = new System.Windows.Forms.Padding(0);
            this.tcMain.Name = "tcMain";
            this.tcMain.Padding = new System.Drawing.Point(0, 0);
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(588, 463);
            this.tcMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tcMain.TabIndex = 3;
            this.tcMain.TabStop = false;
            this.tcMain.SelectedIndexChanged += new System.EventHandler(this.tcMain_SelectedIndexChanged);
            // 
            // tpOrganization
            // 
            this.tpOrganization.AutoScroll = true;
            this.tpOrganization.Controls.Add(this.tlpOrg);
            this.tpOrganization.Location = new System.Drawing.Point(4, 5);
            this.tpOrganization.Margin = new System.Windows.Forms.Padding(4);
            this.tpOrganization.Name = "tpOrganization";
            this.tpOrganization.Size = new System.Drawing.Size(580, 454);
            this.tpOrganization.TabIndex = 0;
            this.tpOrganization.Tag = "1";
            this.tpOrganization.Text = "Организация";
            this.tpOrganization.UseVisualStyleBackColor = true;
            // 
            // tlpOrg
            // 
            this.tlpOrg.ColumnCount = 2;
            this.tlpOrg.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOrg.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOrg.Controls.Add(this.tlpOrgInfo, 0, 0);
            this.tlpOrg.Controls.Add(this.tlpOrgAddress, 1, 0);
            this.tlpOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOrg.Location = new System.Drawing.Point(0, 0);
            this.tlpOrg.Name = "tlpOrg";
            this.tlpOrg.RowCount = 1;
            this.tlpOrg.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOrg.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 462F));
            this.tlpOrg.Size = new System.Drawing.Size(580, 454);
            this.tlpOrg.TabIndex = 1;
            // 
            // tlpOrgInfo
            // 
            this.tlpOrgInfo.AutoScroll = true;
            this.tlpOrgInfo.ColumnCount = 4;
            this.tlpOrgInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpOrgInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpOrgInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOrgInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.tlpOrgInfo.Controls.Add(this.label4, 3, 3);
            this.tlpOrgInfo.Controls.Add(this.tbEmail, 1, 7);
            this.tlpOrgInfo.Controls.Add(this.tbPhone, 0, 7);
            this.tlpOrgInfo.Controls.Add(this.lblEmail, 1, 6);
            this.tlpOrgInfo.Controls.Add(this.lblDirector, 0, 0);
            this.tlpOrgInfo.Controls.Add(this.lblPhone, 0, 6);
            this.tlpOrgInfo.Controls.Add(this.label3, 3, 1);
            this.tlpOrgInfo.Controls.Add(this.tbDirector, 0, 1);
            this.tlpOrgInfo.Controls.Add(this.lblAccountant, 0, 2);
            this.tlpOrgInfo.Controls.Add(this.tbKPP, 1, 5);
            this.tlpOrgInfo.Controls.Add(this.tbAccountant, 0, 3);
            this.tlpOrgInfo.Controls.Add(this.lblKPP, 1, 4);
            this.tlpOrgInfo.Controls.Add(this.tbINN, 0, 5);
            this.tlpOrgInfo.Controls.Add(this.lblINN, 0, 4);
            this.tlpOrgInfo.Controls.Add(this.klbLicense, 2, 4);
            this.tlpOrgInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOrgInfo.Location = new System.Drawing.Point(0, 0);
            this.tlpOrgInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tlpOrgInfo.Name = "tlpOrgInfo";
            this.tlpOrgInfo.RowCount = 9;
            this.tlpOrgInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrgInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpOrgInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrgInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpOrgInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrgInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpOrgInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrgInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpOrgInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOrgInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrgInfo.Size = new System.Drawing.Size(290, 454);
            this.tlpOrgInfo.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Salmon;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(172, 71);
            this.label4.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 22);
            this.label4.TabIndex = 17;
            this.label4.Text = "ФИО полностью";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbEmail
            // 
            this.tbEmail.BackColor = System.Drawing.SystemColors.Window;
            this.tbEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbEmail.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbEmail.Location = new System.Drawing.Point(73, 168);
            this.tbEmail.Margin = new System.Windows.Forms.Padding(4);
            this.tbEmail.MaxLength = 45;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(61, 26);
            this.tbEmail.TabIndex = 6;
            // 
            // tbPhone
            // 
            this.tbPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPhone.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbPhone.Location = new System.Drawing.Point(4, 168);
            this.tbPhone.Margin = new System.Windows.Forms.Padding(4);
            this.tbPhone.MaxLength = 20;
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.Size = new System.Drawing.Size(61, 26);
            this.tbPhone.TabIndex = 15;
            // 
            // lblEmail
            // 
            this.lblEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmail.Font = new System.Drawing.Font("Verdana", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEmail.Location = new System.Drawing.Point(72, 144);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(63, 20);
            this.lblEmail.TabIndex = 12;
            this.lblEmail.Text = "(*) E-mail:";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDirector
            // 
            this.tlpOrgInfo.SetColumnSpan(this.lblDirector, 4);
            this.lblDirector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDirector.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDirector.Location = new System.Drawing.Point(4, 0);
            this.lblDirector.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDirector.Name = "lblDirector";
            this.lblDirector.Size = new System.Drawing.Size(282, 20);
            this.lblDirector.TabIndex = 0;
            this.lblDirector.Text = "(*) Руководитель:";
            this.lblDirector.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPhone
            // 
            this.lblPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPhone.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPhone.Location = new System.Drawing.Point(3, 144);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(63, 20);
            this.lblPhone.TabIndex = 14;
            this.lblPhone.Text = "(*) Тел.:";
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Salmon;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(172, 23);
            this.label3.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 22);
            this.label3.TabIndex = 16;
            this.label3.Text = "ФИО полностью";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbDirector
            // 
            this.tbDirector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpOrgInfo.SetColumnSpan(this.tbDirector, 3);
            this.tbDirector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDirector.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbDirector.Location = new System.Drawing.Point(3, 23);
            this.tbDirector.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tbDirector.MaxLength = 100;
            this.tbDirector.Name = "tbDirector";
            this.tbDirector.Size = new System.Drawing.Size(169, 26);
            this.tbDirector.TabIndex = 2;
            // 
            // lblAccountant
            // 
            this.tlpOrgInfo.SetColumnSpan(this.lblAccountant, 3);
            this.lblAccountant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccountant.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAccountant.Location = new System.Drawing.Point(3, 48);
            this.lblAccountant.Name = "lblAccountant";
            this.lblAccountant.Size = new System.Drawing.Size(166, 20);
            this.lblAccountant.TabIndex = 1;
            this.lblAccountant.Text = "(*) Главный бухгалтер:";
            this.lblAccountant.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbKPP
            // 
            this.tbKPP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbKPP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbKPP.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbKPP.Location = new System.Drawing.Point(72, 119);
            this.tbKPP.MaxLength = 9;
            this.tbKPP.Name = "tbKPP";
            this.tbKPP.Size = new System.Drawing.Size(63, 26);
            this.tbKPP.TabIndex = 5;
            // 
            // tbAccountant
            // 
            this.tbAccountant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpOrgInfo.SetColumnSpan(this.tbAccountant, 3);
            this.tbAccountant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbAccountant.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbAccountant.Location = new System.Drawing.Point(3, 71);
            this.tbAccountant.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tbAccountant.MaxLength = 100;
            this.tbAccountant.Name = "tbAccountant";
            this.tbAccountant.Size = new System.Drawing.Size(169, 26);
            this.tbAccountant.TabIndex = 3;
            // 
            // lblKPP
            // 
            this.lblKPP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKPP.Font = new System.Drawing.Font("Verdana", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblKPP.Location = new System.Drawing.Point(72, 96);
            this.lblKPP.Name = "lblKPP";
            this.lblKPP.Size = new System.Drawing.Size(63, 20);
            this.lblKPP.TabIndex = 10;
            this.lblKPP.Text = "КПП:";
            this.lblKPP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbINN
            // 
            this.tbINN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbINN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbINN.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbINN.Location = new System.Drawing.Point(3, 119);
            this.tbINN.MaxLength = 12;
            this.tbINN.Name = "tbINN";
            this.tbINN.Size = new System.Drawing.Size(63, 26);
            this.tbINN.TabIndex = 4;
            // 
            // lblINN
            // 
            this.lblINN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblINN.Font = new System.Drawing.Font("Verdana", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblINN.Location = new System.Drawing.Point(3, 96);
            this.lblINN.Name = "lblINN";
            this.lblINN.Size = new System.Drawing.Size(63, 20);
            this.lblINN.TabIndex = 8;
            this.lblINN.Text = "(*) ИНН:";
            this.lblINN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // klbLicense
            // 
            this.tlpOrgInfo.SetColumnSpan(this.klbLicense, 2);
            this.klbLicense.Cursor = System.Windows.Forms.Cursors.Hand;
            this.klbLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.klbLicense.Location = new System.Drawing.Point(141, 99);
            this.klbLicense.Name = "klbLicense";
            this.tlpOrgInfo.SetRowSpan(this.klbLicense, 4);
            this.klbLicense.Size = new System.Drawing.Size(146, 90);
            this.klbLicense.StateCommon.Image.ImageV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.klbLicense.StateCommon.LongText.Color1 = System.Drawing.Color.DarkGray;
            this.klbLicense.StateCommon.LongText.Color2 = System.Drawing.Color.DarkGray;
            this.klbLicense.StateCommon.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.klbLicense.StateCommon.LongText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.klbLicense.StateCommon.ShortText.Color1 = System.Drawing.Color.Tomato;
            this.klbLicense.StateCommon.ShortText.Font = new System.Drawing.Font("Verdana", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klbLicense.StateCommon.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.klbLicense.StateCommon.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.klbLicense.TabIndex = 18;
            this.klbLicense.Values.ExtraText = "нет введенных лицензий";
            this.klbLicense.Values.Image = ((System.Drawing.Image)(resources.GetObject("klbLicense.Values.Image")));
            this.klbLicense.Values.Text = "Лицензия";
            this.klbLicense.Click += new System.EventHandler(this.klbLicense_Click);
            // 
            // tlpOrgAddress
            // 
            this.tlpOrgAddress.AutoScroll = true;
            this.tlpOrgAddress.ColumnCount = 4;
            this.tlpOrgAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpOrgAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpOrgAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpOrgAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpOrgAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrgAddress.Controls.Add(this.tbApOrg, 3, 9);
            this.tlpOrgAddress.Controls.Add(this.label6, 3, 8);
            this.tlpOrgAddress.Controls.Add(this.tbLiteraOrg, 2, 9);
            this.tlpOrgAddress.Controls.Add(this.label2, 2, 8);
            this.tlpOrgAddress.Controls.Add(this.tbKorpusOrg, 1, 9);
            this.tlpOrgAddress.Controls.Add(this.tbIndexOrg, 0, 3);
            this.tlpOrgAddress.Controls.Add(this.tbHomeOrg, 0, 9);
            this.tlpOrgAddress.Controls.Add(this.label13, 0, 0);
            this.tlpOrgAddress.Controls.Add(this.label7, 1, 8);
            this.tlpOrgAddress.Controls.Add(this.cbRegionOrg, 0, 1);
            this.tlpOrgAddress.Controls.Add(this.label14, 0, 2);
            this.tlpOrgAddress.Controls.Add(this.label12, 1, 2);
            this.tlpOrgAddress.Controls.Add(this.label8, 0, 8);
            this.tlpOrgAddress.Controls.Add(this.tbRaionOrg, 1, 3);
            this.tlpOrgAddress.Controls.Add(this.tbStreetOrg, 0, 7);
            this.tlpOrgAddress.Controls.Add(this.label9, 0, 6);
            this.tlpOrgAddress.Controls.Add(this.label11, 0, 4);
            this.tlpOrgAddress.Controls.Add(this.tbYorkOrg, 0, 5);
            this.tlpOrgAddress.Controls.Add(this.label10, 2, 4);
            this.tlpOrgAddress.Controls.Add(this.tbNasPunktOrg, 2, 5);
            this.tlpOrgAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOrgAddress.Location = new System.Drawing.Point(290, 0);
            this.tlpOrgAddress.Margin = new System.Windows.Forms.Padding(0);
            this.tlpOrgAddress.Name = "tlpOrgAddress";
            this.tlpOrgAddress.RowCount = 11;
            this.tlpOrgAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrgAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpOrgAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrgAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpOrgAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrgAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpOrgAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrgAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpOrgAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrgAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpOrgAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOrgAddress.Size = new System.Drawing.Size(290, 454);
            this.tlpOrgAddress.TabIndex = 1;
            // 
            // tbApOrg
            // 
            this.tbApOrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbApOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbApOrg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbApOrg.Location = new System.Drawing.Point(219, 215);
            this.tbApOrg.Name = "tbApOrg";
            this.tbApOrg.Size = new System.Drawing.Size(68, 26);
            this.tbApOrg.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(219, 192);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 20);
            this.label6.TabIndex = 19;
            this.label6.Text = "Квартира:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbLiteraOrg
            // 
            this.tbLiteraOrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLiteraOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLiteraOrg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbLiteraOrg.Location = new System.Drawing.Point(147, 215);
            this.tbLiteraOrg.Name = "tbLiteraOrg";
            this.tbLiteraOrg.Size = new System.Drawing.Size(66, 26);
            this.tbLiteraOrg.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(147, 192);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 20);
            this.label2.TabIndex = 20;
            this.label2.Text = "Литера:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbKorpusOrg
            // 
            this.tbKorpusOrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbKorpusOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbKorpusOrg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbKorpusOrg.Location = new System.Drawing.Point(75, 215);
            this.tbKorpusOrg.Name = "tbKorpusOrg";
            this.tbKorpusOrg.Size = new System.Drawing.Size(66, 26);
            this.tbKorpusOrg.TabIndex = 13;
            // 
            // tbIndexOrg
            // 
            this.tbIndexOrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbIndexOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbIndexOrg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbIndexOrg.Location = new System.Drawing.Point(3, 71);
            this.tbIndexOrg.Name = "tbIndexOrg";
            this.tbIndexOrg.Size = new System.Drawing.Size(66, 26);
            this.tbIndexOrg.TabIndex = 7;
            // 
            // tbHomeOrg
            // 
            this.tbHomeOrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbHomeOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbHomeOrg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbHomeOrg.Location = new System.Drawing.Point(3, 215);
            this.tbHomeOrg.Name = "tbHomeOrg";
            this.tbHomeOrg.Size = new System.Drawing.Size(66, 26);
            this.tbHomeOrg.TabIndex = 12;
            // 
            // label13
            // 
            this.tlpOrgAddress.SetColumnSpan(this.label13, 4);
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Font = new System.Drawing.Font("Verdana", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.Location = new System.Drawing.Point(3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(284, 20);
            this.label13.TabIndex = 9;
            this.label13.Text = "(*) Регион:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(75, 192);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 20);
            this.label7.TabIndex = 18;
            this.label7.Text = "Корпус:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbRegionOrg
            // 
            this.tlpOrgAddress.SetColumnSpan(this.cbRegionOrg, 4);
            this.cbRegionOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbRegionOrg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRegionOrg.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbRegionOrg.FormattingEnabled = true;
            this.cbRegionOrg.Location = new System.Drawing.Point(3, 23);
            this.cbRegionOrg.MaxDropDownItems = 28;
            this.cbRegionOrg.Name = "cbRegionOrg";
            this.cbRegionOrg.Size = new System.Drawing.Size(284, 25);
            this.cbRegionOrg.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label14.Location = new System.Drawing.Point(3, 48);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(66, 20);
            this.label14.TabIndex = 8;
            this.label14.Text = "Индекс:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.tlpOrgAddress.SetColumnSpan(this.label12, 3);
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label12.Location = new System.Drawing.Point(75, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(212, 20);
            this.label12.TabIndex = 13;
            this.label12.Text = "Район:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(3, 192);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 20);
            this.label8.TabIndex = 17;
            this.label8.Text = "Дом:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbRaionOrg
            // 
            this.tbRaionOrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpOrgAddress.SetColumnSpan(this.tbRaionOrg, 3);
            this.tbRaionOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbRaionOrg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbRaionOrg.Location = new System.Drawing.Point(75, 71);
            this.tbRaionOrg.Name = "tbRaionOrg";
            this.tbRaionOrg.Size = new System.Drawing.Size(212, 26);
            this.tbRaionOrg.TabIndex = 8;
            // 
            // tbStreetOrg
            // 
            this.tbStreetOrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpOrgAddress.SetColumnSpan(this.tbStreetOrg, 4);
            this.tbStreetOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbStreetOrg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbStreetOrg.Location = new System.Drawing.Point(3, 167);
            this.tbStreetOrg.Name = "tbStreetOrg";
            this.tbStreetOrg.Size = new System.Drawing.Size(284, 26);
            this.tbStreetOrg.TabIndex = 11;
            // 
            // label9
            // 
            this.tlpOrgAddress.SetColumnSpan(this.label9, 4);
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.Location = new System.Drawing.Point(3, 144);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(284, 20);
            this.label9.TabIndex = 16;
            this.label9.Text = "Улица:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.tlpOrgAddress.SetColumnSpan(this.label11, 2);
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label11.Location = new System.Drawing.Point(3, 96);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(138, 20);
            this.label11.TabIndex = 14;
            this.label11.Text = "Город:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbYorkOrg
            // 
            this.tbYorkOrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpOrgAddress.SetColumnSpan(this.tbYorkOrg, 2);
            this.tbYorkOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbYorkOrg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbYorkOrg.Location = new System.Drawing.Point(3, 119);
            this.tbYorkOrg.Name = "tbYorkOrg";
            this.tbYorkOrg.Size = new System.Drawing.Size(138, 26);
            this.tbYorkOrg.TabIndex = 9;
            // 
            // label10
            // 
            this.tlpOrgAddress.SetColumnSpan(this.label10, 2);
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.Location = new System.Drawing.Point(147, 96);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(140, 20);
            this.label10.TabIndex = 15;
            this.label10.Text = "Населенный пункт:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbNasPunktOrg
            // 
            this.tbNasPunktOrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpOrgAddress.SetColumnSpan(this.tbNasPunktOrg, 2);
            this.tbNasPunktOrg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbNasPunktOrg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbNasPunktOrg.Location = new System.Drawing.Point(147, 119);
            this.tbNasPunktOrg.Name = "tbNasPunktOrg";
            this.tbNasPunktOrg.Size = new System.Drawing.Size(140, 26);
            this.tbNasPunktOrg.TabIndex = 10;
            // 
            // tpObjects
            // 
            this.tpObjects.AutoScroll = true;
            this.tpObjects.Controls.Add(this.tlpObjects);
            this.tpObjects.Location = new System.Drawing.Point(4, 5);
            this.tpObjects.Name = "tpObjects";
            this.tpObjects.Size = new System.Drawing.Size(582, 462);
            this.tpObjects.TabIndex = 1;
            this.tpObjects.Tag = "2";
            this.tpObjects.Text = "Объекты";
            this.tpObjects.UseVisualStyleBackColor = true;
            // 
            // tlpObjects
            // 
            this.tlpObjects.ColumnCount = 2;
            this.tlpObjects.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpObjects.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tlpObjects.Controls.Add(this.dgvObjects, 0, 0);
            this.tlpObjects.Controls.Add(this.tlpObjectInfo, 1, 0);
            this.tlpObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpObjects.Location = new System.Drawing.Point(0, 0);
            this.tlpObjects.Margin = new System.Windows.Forms.Padding(0);
            this.tlpObjects.Name = "tlpObjects";
            this.tlpObjects.RowCount = 1;
            this.tlpObjects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpObjects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 462F));
            this.tlpObjects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 462F));
            this.tlpObjects.Size = new System.Drawing.Size(582, 462);
            this.tlpObjects.TabIndex = 1;
            // 
            // dgvObjects
            // 
            this.dgvObjects.AllowUserToAddRows = false;
            this.dgvObjects.AllowUserToDeleteRows = false;
            this.dgvObjects.AllowUserToResizeColumns = false;
            this.dgvObjects.AllowUserToResizeRows = false;
            this.dgvObjects.BackgroundColor = System.Drawing.Color.White;
            this.dgvObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvObjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DisplayName});
            this.dgvObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvObjects.Location = new System.Drawing.Point(0, 0);
            this.dgvObjects.Margin = new System.Windows.Forms.Padding(0);
            this.dgvObjects.Name = "dgvObjects";
            this.dgvObjects.ReadOnly = true;
            this.dgvObjects.RowHeadersVisible = false;
            this.dgvObjects.RowHeadersWidth = 51;
            this.dgvObjects.RowTemplate.Height = 24;
            this.dgvObjects.Size = new System.Drawing.Size(145, 462);
            this.dgvObjects.TabIndex = 36;
            // 
            // DisplayName
            // 
            this.DisplayName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DisplayName.DataPropertyName = "DisplayName";
            this.DisplayName.HeaderText = "Объект";
            this.DisplayName.MinimumWidth = 6;
            this.DisplayName.Name = "DisplayName";
            this.DisplayName.ReadOnly = true;
            this.DisplayName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tlpObjectInfo
            // 
            this.tlpObjectInfo.ColumnCount = 4;
            this.tlpObjectInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpObjectInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpObjectInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpObjectInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpObjectInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpObjectInfo.Controls.Add(this.btnSaveObject, 3, 0);
            this.tlpObjectInfo.Controls.Add(this.tbObjFsrarID, 1, 11);
            this.tlpObjectInfo.Controls.Add(this.lblObjRegion, 0, 0);
            this.tlpObjectInfo.Controls.Add(this.lblObjFsrarID, 1, 10);
            this.tlpObjectInfo.Controls.Add(this.cbObjRegion, 0, 1);
            this.tlpObjectInfo.Controls.Add(this.tbObjKPP, 0, 11);
            this.tlpObjectInfo.Controls.Add(this.lblObjKPP, 0, 10);
            this.tlpObjectInfo.Controls.Add(this.lblObjIndex, 0, 2);
            this.tlpObjectInfo.Controls.Add(this.tbObjIndex, 0, 3);
            this.tlpObjectInfo.Controls.Add(this.tbObjKvartira, 3, 9);
            this.tlpObjectInfo.Controls.Add(this.lblObjKvartira, 3, 8);
            this.tlpObjectInfo.Controls.Add(this.tbObjLitera, 2, 9);
            this.tlpObjectInfo.Controls.Add(this.lblObjLitera, 2, 8);
            this.tlpObjectInfo.Controls.Add(this.tbObjKorpus, 1, 9);
            this.tlpObjectInfo.Controls.Add(this.lblObjRaion, 1, 2);
            this.tlpObjectInfo.Controls.Add(this.tbObjDom, 0, 9);
            this.tlpObjectInfo.Controls.Add(this.tbObjRaion, 1, 3);
            this.tlpObjectInfo.Controls.Add(this.lblObjKorpus, 1, 8);
            this.tlpObjectInfo.Controls.Add(this.lblObjGorod, 0, 4);
            this.tlpObjectInfo.Controls.Add(this.tbObjGorod, 0, 5);
            this.tlpObjectInfo.Controls.Add(this.lblObjNasPunkt, 2, 4);
            this.tlpObjectInfo.Controls.Add(this.lblObjDom, 0, 8);
            this.tlpObjectInfo.Controls.Add(this.tbObjNasPunkt, 2, 5);
            this.tlpObjectInfo.Controls.Add(this.tbObjUlitca, 0, 7);
            this.tlpObjectInfo.Controls.Add(this.lblObjUlitca, 0, 6);
            this.tlpObjectInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpObjectInfo.Location = new System.Drawing.Point(145, 0);
            this.tlpObjectInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tlpObjectInfo.Name = "tlpObjectInfo";
            this.tlpObjectInfo.RowCount = 13;
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpObjectInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpObjectInfo.Size = new System.Drawing.Size(437, 462);
            this.tlpObjectInfo.TabIndex = 39;
            // 
            // btnSaveObject
            // 
            this.btnSaveObject.BackColor = System.Drawing.Color.DarkOrange;
            this.btnSaveObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaveObject.FlatAppearance.BorderSize = 0;
            this.btnSaveObject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveObject.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSaveObject.ForeColor = System.Drawing.Color.White;
            this.btnSaveObject.Location = new System.Drawing.Point(330, 3);
            this.btnSaveObject.Name = "btnSaveObject";
            this.tlpObjectInfo.SetRowSpan(this.btnSaveObject, 2);
            this.btnSaveObject.Size = new System.Drawing.Size(104, 42);
            this.btnSaveObject.TabIndex = 38;
            this.btnSaveObject.Text = "Записать объект";
            this.btnSaveObject.UseVisualStyleBackColor = false;
            this.btnSaveObject.Click += new System.EventHandler(this.btnSaveObject_Click);
            // 
            // tbObjFsrarID
            // 
            this.tbObjFsrarID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjFsrarID.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbObjFsrarID.Location = new System.Drawing.Point(112, 263);
            this.tbObjFsrarID.Name = "tbObjFsrarID";
            this.tbObjFsrarID.Size = new System.Drawing.Size(103, 26);
            this.tbObjFsrarID.TabIndex = 22;
            this.tbObjFsrarID.Visible = false;
            // 
            // lblObjRegion
            // 
            this.tlpObjectInfo.SetColumnSpan(this.lblObjRegion, 3);
            this.lblObjRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjRegion.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjRegion.Location = new System.Drawing.Point(4, 0);
            this.lblObjRegion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblObjRegion.Name = "lblObjRegion";
            this.lblObjRegion.Size = new System.Drawing.Size(319, 20);
            this.lblObjRegion.TabIndex = 9;
            this.lblObjRegion.Text = "Регион:";
            this.lblObjRegion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblObjFsrarID
            // 
            this.lblObjFsrarID.AutoSize = true;
            this.lblObjFsrarID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjFsrarID.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjFsrarID.Location = new System.Drawing.Point(112, 240);
            this.lblObjFsrarID.Name = "lblObjFsrarID";
            this.lblObjFsrarID.Size = new System.Drawing.Size(103, 20);
            this.lblObjFsrarID.TabIndex = 24;
            this.lblObjFsrarID.Text = "ФСРАР ИД";
            this.lblObjFsrarID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblObjFsrarID.Visible = false;
            // 
            // cbObjRegion
            // 
            this.tlpObjectInfo.SetColumnSpan(this.cbObjRegion, 3);
            this.cbObjRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbObjRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbObjRegion.FormattingEnabled = true;
            this.cbObjRegion.Location = new System.Drawing.Point(3, 23);
            this.cbObjRegion.MaxDropDownItems = 28;
            this.cbObjRegion.Name = "cbObjRegion";
            this.cbObjRegion.Size = new System.Drawing.Size(321, 24);
            this.cbObjRegion.TabIndex = 0;
            // 
            // tbObjKPP
            // 
            this.tbObjKPP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjKPP.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbObjKPP.Location = new System.Drawing.Point(3, 263);
            this.tbObjKPP.Name = "tbObjKPP";
            this.tbObjKPP.Size = new System.Drawing.Size(103, 26);
            this.tbObjKPP.TabIndex = 21;
            // 
            // lblObjKPP
            // 
            this.lblObjKPP.AutoSize = true;
            this.lblObjKPP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjKPP.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjKPP.Location = new System.Drawing.Point(3, 240);
            this.lblObjKPP.Name = "lblObjKPP";
            this.lblObjKPP.Size = new System.Drawing.Size(103, 20);
            this.lblObjKPP.TabIndex = 23;
            this.lblObjKPP.Text = "КПП:";
            this.lblObjKPP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblObjIndex
            // 
            this.lblObjIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjIndex.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjIndex.Location = new System.Drawing.Point(3, 48);
            this.lblObjIndex.Name = "lblObjIndex";
            this.lblObjIndex.Size = new System.Drawing.Size(103, 20);
            this.lblObjIndex.TabIndex = 8;
            this.lblObjIndex.Text = "Индекс:";
            this.lblObjIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbObjIndex
            // 
            this.tbObjIndex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbObjIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjIndex.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbObjIndex.Location = new System.Drawing.Point(3, 71);
            this.tbObjIndex.Name = "tbObjIndex";
            this.tbObjIndex.Size = new System.Drawing.Size(103, 26);
            this.tbObjIndex.TabIndex = 7;
            // 
            // tbObjKvartira
            // 
            this.tbObjKvartira.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbObjKvartira.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjKvartira.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbObjKvartira.Location = new System.Drawing.Point(330, 215);
            this.tbObjKvartira.Name = "tbObjKvartira";
            this.tbObjKvartira.Size = new System.Drawing.Size(104, 26);
            this.tbObjKvartira.TabIndex = 14;
            // 
            // lblObjKvartira
            // 
            this.lblObjKvartira.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjKvartira.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjKvartira.Location = new System.Drawing.Point(330, 192);
            this.lblObjKvartira.Name = "lblObjKvartira";
            this.lblObjKvartira.Size = new System.Drawing.Size(104, 20);
            this.lblObjKvartira.TabIndex = 19;
            this.lblObjKvartira.Text = "Квартира:";
            this.lblObjKvartira.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbObjLitera
            // 
            this.tbObjLitera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbObjLitera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjLitera.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbObjLitera.Location = new System.Drawing.Point(221, 215);
            this.tbObjLitera.Name = "tbObjLitera";
            this.tbObjLitera.Size = new System.Drawing.Size(103, 26);
            this.tbObjLitera.TabIndex = 15;
            // 
            // lblObjLitera
            // 
            this.lblObjLitera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjLitera.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjLitera.Location = new System.Drawing.Point(221, 192);
            this.lblObjLitera.Name = "lblObjLitera";
            this.lblObjLitera.Size = new System.Drawing.Size(103, 20);
            this.lblObjLitera.TabIndex = 20;
            this.lblObjLitera.Text = "Литера:";
            this.lblObjLitera.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbObjKorpus
            // 
            this.tbObjKorpus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbObjKorpus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjKorpus.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbObjKorpus.Location = new System.Drawing.Point(112, 215);
            this.tbObjKorpus.Name = "tbObjKorpus";
            this.tbObjKorpus.Size = new System.Drawing.Size(103, 26);
            this.tbObjKorpus.TabIndex = 13;
            // 
            // lblObjRaion
            // 
            this.tlpObjectInfo.SetColumnSpan(this.lblObjRaion, 3);
            this.lblObjRaion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjRaion.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjRaion.Location = new System.Drawing.Point(112, 48);
            this.lblObjRaion.Name = "lblObjRaion";
            this.lblObjRaion.Size = new System.Drawing.Size(322, 20);
            this.lblObjRaion.TabIndex = 13;
            this.lblObjRaion.Text = "Район:";
            this.lblObjRaion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbObjDom
            // 
            this.tbObjDom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbObjDom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjDom.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbObjDom.Location = new System.Drawing.Point(3, 215);
            this.tbObjDom.Name = "tbObjDom";
            this.tbObjDom.Size = new System.Drawing.Size(103, 26);
            this.tbObjDom.TabIndex = 12;
            // 
            // tbObjRaion
            // 
            this.tbObjRaion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpObjectInfo.SetColumnSpan(this.tbObjRaion, 3);
            this.tbObjRaion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjRaion.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbObjRaion.Location = new System.Drawing.Point(112, 71);
            this.tbObjRaion.Name = "tbObjRaion";
            this.tbObjRaion.Size = new System.Drawing.Size(322, 26);
            this.tbObjRaion.TabIndex = 8;
            // 
            // lblObjKorpus
            // 
            this.lblObjKorpus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjKorpus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjKorpus.Location = new System.Drawing.Point(112, 192);
            this.lblObjKorpus.Name = "lblObjKorpus";
            this.lblObjKorpus.Size = new System.Drawing.Size(103, 20);
            this.lblObjKorpus.TabIndex = 18;
            this.lblObjKorpus.Text = "Корпус:";
            this.lblObjKorpus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblObjGorod
            // 
            this.tlpObjectInfo.SetColumnSpan(this.lblObjGorod, 2);
            this.lblObjGorod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjGorod.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjGorod.Location = new System.Drawing.Point(3, 96);
            this.lblObjGorod.Name = "lblObjGorod";
            this.lblObjGorod.Size = new System.Drawing.Size(212, 20);
            this.lblObjGorod.TabIndex = 14;
            this.lblObjGorod.Text = "Город:";
            this.lblObjGorod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbObjGorod
            // 
            this.tbObjGorod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpObjectInfo.SetColumnSpan(this.tbObjGorod, 2);
            this.tbObjGorod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjGorod.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbObjGorod.Location = new System.Drawing.Point(3, 119);
            this.tbObjGorod.Name = "tbObjGorod";
            this.tbObjGorod.Size = new System.Drawing.Size(212, 26);
            this.tbObjGorod.TabIndex = 9;
            // 
            // lblObjNasPunkt
            // 
            this.tlpObjectInfo.SetColumnSpan(this.lblObjNasPunkt, 2);
            this.lblObjNasPunkt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjNasPunkt.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjNasPunkt.Location = new System.Drawing.Point(221, 96);
            this.lblObjNasPunkt.Name = "lblObjNasPunkt";
            this.lblObjNasPunkt.Size = new System.Drawing.Size(213, 20);
            this.lblObjNasPunkt.TabIndex = 15;
            this.lblObjNasPunkt.Text = "Населенный пункт:";
            this.lblObjNasPunkt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblObjDom
            // 
            this.lblObjDom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjDom.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjDom.Location = new System.Drawing.Point(3, 192);
            this.lblObjDom.Name = "lblObjDom";
            this.lblObjDom.Size = new System.Drawing.Size(103, 20);
            this.lblObjDom.TabIndex = 17;
            this.lblObjDom.Text = "Дом:";
            this.lblObjDom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbObjNasPunkt
            // 
            this.tbObjNasPunkt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpObjectInfo.SetColumnSpan(this.tbObjNasPunkt, 2);
            this.tbObjNasPunkt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjNasPunkt.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbObjNasPunkt.Location = new System.Drawing.Point(221, 119);
            this.tbObjNasPunkt.Name = "tbObjNasPunkt";
            this.tbObjNasPunkt.Size = new System.Drawing.Size(213, 26);
            this.tbObjNasPunkt.TabIndex = 10;
            // 
            // tbObjUlitca
            // 
            this.tbObjUlitca.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpObjectInfo.SetColumnSpan(this.tbObjUlitca, 4);
            this.tbObjUlitca.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbObjUlitca.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbObjUlitca.Location = new System.Drawing.Point(3, 167);
            this.tbObjUlitca.Name = "tbObjUlitca";
            this.tbObjUlitca.Size = new System.Drawing.Size(431, 26);
            this.tbObjUlitca.TabIndex = 11;
            // 
            // lblObjUlitca
            // 
            this.tlpObjectInfo.SetColumnSpan(this.lblObjUlitca, 4);
            this.lblObjUlitca.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObjUlitca.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblObjUlitca.Location = new System.Drawing.Point(3, 144);
            this.lblObjUlitca.Name = "lblObjUlitca";
            this.lblObjUlitca.Size = new System.Drawing.Size(431, 20);
            this.lblObjUlitca.TabIndex = 16;
            this.lblObjUlitca.Text = "Улица:";
            this.lblObjUlitca.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpSettings
            // 
            this.tpSettings.Controls.Add(this.tlpSettings);
            this.tpSettings.Location = new System.Drawing.Point(4, 5);
            this.tpSettings.Name = "tpSettings";
            this.tpSettings.Size = new System.Drawing.Size(582, 462);
            this.tpSettings.TabIndex = 2;
            this.tpSettings.Tag = "3";
            this.tpSettings.Text = "Настройки";
            this.tpSettings.UseVisualStyleBackColor = true;
            // 
            // tlpSettings
            // 
            this.tlpSettings.ColumnCount = 5;
            this.tlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSettings.Controls.Add(this.label5, 2, 2);
            this.tlpSettings.Controls.Add(this.lblYear, 1, 2);
            this.tlpSettings.Controls.Add(this.tbCorrectionNumber, 3, 3);
            this.tlpSettings.Controls.Add(this.gbDateExport, 0, 4);
            this.tlpSettings.Controls.Add(this.Label1, 0, 0);
            this.tlpSettings.Controls.Add(this.CbDeclarationType, 0, 1);
            this.tlpSettings.Controls.Add(this.lblPeriod, 0, 2);
            this.tlpSettings.Controls.Add(this.cbKvartal, 0, 3);
            this.tlpSettings.Controls.Add(this.cbYear, 1, 3);
            this.tlpSettings.Controls.Add(this.panel1, 2, 3);
            this.tlpSettings.Controls.Add(this.chbFirstDecl, 0, 5);
            this.tlpSettings.Controls.Add(this.chbNullDecl, 1, 5);
            this.tlpSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSettings.Location = new System.Drawing.Point(0, 0);
            this.tlpSettings.Name = "tlpSettings";
            this.tlpSettings.RowCount = 7;
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSettings.Size = new System.Drawing.Size(582, 462);
            this.tlpSettings.TabIndex = 57;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.tlpSettings.SetColumnSpan(this.label5, 3);
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.ForeColor = System.Drawing.SystemColors.MenuText;
            this.label5.Location = new System.Drawing.Point(324, 50);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(254, 20);
            this.label5.TabIndex = 57;
            this.label5.Text = "Корректирующая №";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblYear.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblYear.ForeColor = System.Drawing.SystemColors.MenuText;
            this.lblYear.Location = new System.Drawing.Point(164, 50);
            this.lblYear.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(152, 20);
            this.lblYear.TabIndex = 58;
            this.lblYear.Text = "Год:";
            this.lblYear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCorrectionNumber
            // 
            this.tbCorrectionNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpSettings.SetColumnSpan(this.tbCorrectionNumber, 2);
            this.tbCorrectionNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCorrectionNumber.Enabled = false;
            this.tbCorrectionNumber.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbCorrectionNumber.Location = new System.Drawing.Point(360, 73);
            this.tbCorrectionNumber.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tbCorrectionNumber.MaxLength = 3;
            this.tbCorrectionNumber.Name = "tbCorrectionNumber";
            this.tbCorrectionNumber.Size = new System.Drawing.Size(219, 26);
            this.tbCorrectionNumber.TabIndex = 46;
            this.tbCorrectionNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // gbDateExport
            // 
            this.tlpSettings.SetColumnSpan(this.gbDateExport, 5);
            this.gbDateExport.Controls.Add(this.lblDateExportInfo);
            this.gbDateExport.Controls.Add(this.chbEditPeriod);
            this.gbDateExport.Controls.Add(this.dtpStartDate);
            this.gbDateExport.Controls.Add(this.dtpEndDate);
            this.gbDateExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDateExport.Location = new System.Drawing.Point(3, 105);
            this.gbDateExport.Name = "gbDateExport";
            this.gbDateExport.Size = new System.Drawing.Size(576, 68);
            this.gbDateExport.TabIndex = 63;
            this.gbDateExport.TabStop = false;
            this.gbDateExport.Text = "Выгрузка за определённый период";
            // 
            // lblDateExportInfo
            // 
            this.lblDateExportInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDateExportInfo.Location = new System.Drawing.Point(332, 19);
            this.lblDateExportInfo.Name = "lblDateExportInfo";
            this.lblDateExportInfo.Size = new System.Drawing.Size(241, 46);
            this.lblDateExportInfo.TabIndex = 63;
            this.lblDateExportInfo.Text = "Для выгрузки за период, указание квартала и года так же является обязательным.";
            this.lblDateExportInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chbEditPeriod
            // 
            this.chbEditPeriod.AutoSize = true;
            this.chbEditPeriod.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbEditPeriod.ForeColor = System.Drawing.SystemColors.MenuText;
            this.chbEditPeriod.Location = new System.Drawing.Point(6, 20);
            this.chbEditPeriod.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chbEditPeriod.Name = "chbEditPeriod";
            this.chbEditPeriod.Size = new System.Drawing.Size(215, 21);
            this.chbEditPeriod.TabIndex = 60;
            this.chbEditPeriod.Text = "Указать период выгрузки";
            this.chbEditPeriod.UseVisualStyleBackColor = true;
            this.chbEditPeriod.CheckedChanged += new System.EventHandler(this.chbEditPeriod_CheckedChanged);
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Enabled = false;
            this.dtpStartDate.Location = new System.Drawing.Point(6, 40);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(154, 23);
            this.dtpStartDate.TabIndex = 61;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Enabled = false;
            this.dtpEndDate.Location = new System.Drawing.Point(166, 40);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(154, 23);
            this.dtpEndDate.TabIndex = 62;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.tlpSettings.SetColumnSpan(this.Label1, 5);
            this.Label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Label1.ForeColor = System.Drawing.SystemColors.MenuText;
            this.Label1.Location = new System.Drawing.Point(4, 0);
            this.Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(574, 20);
            this.Label1.TabIndex = 49;
            this.Label1.Text = "Тип:";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CbDeclarationType
            // 
            this.CbDeclarationType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.CbDeclarationType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.tlpSettings.SetColumnSpan(this.CbDeclarationType, 5);
            this.CbDeclarationType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CbDeclarationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbDeclarationType.FormattingEnabled = true;
            this.CbDeclarationType.Items.AddRange(new object[] {
            "№ 07. Декларация об объеме розничной продажи алкогольной (за исключением пива и п" +
                "ивных напитков, сидра, пуаре и медовухи) и спиртосодержащей продукции",
            "№ 08. Декларация об объеме розничной продажи пива и пивных напитков, сидра, пуаре" +
                " и медовухи",
            "№ 02. Декларация об объеме оборота этилового спирта, алкогольной и спиртосодержащ" +
                "ей продукции",
            "№ 03. Декларация об объеме поставки этилового спирта, алкогольной и спиртосодержа" +
                "щей продукции ",
            "№ 04. Декларация об объеме закупки этилового спирта, алкогольной и спиртосодержащ" +
                "ей продукции"});
            this.CbDeclarationType.Location = new System.Drawing.Point(3, 23);
            this.CbDeclarationType.Name = "CbDeclarationType";
            this.CbDeclarationType.Size = new System.Drawing.Size(576, 24);
            this.CbDeclarationType.TabIndex = 48;
            this.CbDeclarationType.SelectedIndexChanged += new System.EventHandler(this.CbDeclarationType_SelectedIndexChanged);
            // 
            // lblPeriod
            // 
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPeriod.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPeriod.ForeColor = System.Drawing.SystemColors.MenuText;
            this.lblPeriod.Location = new System.Drawing.Point(4, 50);
            this.lblPeriod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(152, 20);
            this.lblPeriod.TabIndex = 47;
            this.lblPeriod.Text = "Квартал:";
            this.lblPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbKvartal
            // 
            this.cbKvartal.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbKvartal.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbKvartal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbKvartal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKvartal.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbKvartal.FormattingEnabled = true;
            this.cbKvartal.Items.AddRange(new object[] {
            "1 квартал",
            "2 квартал",
            "3 квартал",
            "4 квартал"});
            this.cbKvartal.Location = new System.Drawing.Point(3, 73);
            this.cbKvartal.Name = "cbKvartal";
            this.cbKvartal.Size = new System.Drawing.Size(154, 26);
            this.cbKvartal.TabIndex = 54;
            // 
            // cbYear
            // 
            this.cbYear.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbYear.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYear.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbYear.FormattingEnabled = true;
            this.cbYear.Location = new System.Drawing.Point(163, 73);
            this.cbYear.Name = "cbYear";
            this.cbYear.Size = new System.Drawing.Size(154, 26);
            this.cbYear.TabIndex = 55;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.chbKorrekt);
            this.panel1.Location = new System.Drawing.Point(323, 73);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(37, 22);
            this.panel1.TabIndex = 59;
            // 
            // chbKorrekt
            // 
            this.chbKorrekt.AutoSize = true;
            this.chbKorrekt.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbKorrekt.ForeColor = System.Drawing.SystemColors.MenuText;
            this.chbKorrekt.Location = new System.Drawing.Point(11, 4);
            this.chbKorrekt.Margin = new System.Windows.Forms.Padding(4);
            this.chbKorrekt.Name = "chbKorrekt";
            this.chbKorrekt.Size = new System.Drawing.Size(18, 17);
            this.chbKorrekt.TabIndex = 44;
            this.chbKorrekt.UseVisualStyleBackColor = true;
            this.chbKorrekt.CheckedChanged += new System.EventHandler(this.chbKorrekt_CheckedChanged);
            // 
            // chbFirstDecl
            // 
            this.chbFirstDecl.Checked = true;
            this.chbFirstDecl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFirstDecl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbFirstDecl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbFirstDecl.ForeColor = System.Drawing.SystemColors.MenuText;
            this.chbFirstDecl.Location = new System.Drawing.Point(3, 176);
            this.chbFirstDecl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chbFirstDecl.Name = "chbFirstDecl";
            this.chbFirstDecl.Size = new System.Drawing.Size(154, 20);
            this.chbFirstDecl.TabIndex = 43;
            this.chbFirstDecl.Text = "Первичная";
            this.chbFirstDecl.UseVisualStyleBackColor = true;
            this.chbFirstDecl.CheckedChanged += new System.EventHandler(this.chbFirstDecl_CheckedChanged);
            // 
            // chbNullDecl
            // 
            this.chbNullDecl.AutoSize = true;
            this.chbNullDecl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbNullDecl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbNullDecl.ForeColor = System.Drawing.SystemColors.MenuText;
            this.chbNullDecl.Location = new System.Drawing.Point(163, 176);
            this.chbNullDecl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chbNullDecl.Name = "chbNullDecl";
            this.chbNullDecl.Size = new System.Drawing.Size(154, 20);
            this.chbNullDecl.TabIndex = 53;
            this.chbNullDecl.Text = "Нулевая";
            this.chbNullDecl.UseVisualStyleBackColor = true;
            this.chbNullDecl.CheckedChanged += new System.EventHandler(this.chbNullDecl_CheckedChanged);
            // 
            // tpPartners
            // 
            this.tpPartners.Controls.Add(this.tlpPartners);
            this.tpPartners.Location = new System.Drawing.Point(4, 5);
            this.tpPartners.Margin = new System.Windows.Forms.Padding(0);
            this.tpPartners.Name = "tpPartners";
            this.tpPartners.Size = new System.Drawing.Size(582, 462);
            this.tpPartners.TabIndex = 3;
            this.tpPartners.Tag = "4";
            this.tpPartners.Text = "Производители/поставщики";
            this.tpPartners.UseVisualStyleBackColor = true;
            // 
            // tlpPartners
            // 
            this.tlpPartners.ColumnCount = 2;
            this.tlpPartners.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPartners.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPartners.Controls.Add(this.lblProducers, 1, 0);
            this.tlpPartners.Controls.Add(this.lblSuppliers, 0, 0);
            this.tlpPartners.Controls.Add(this.dgvProducers, 1, 1);
            this.tlpPartners.Controls.Add(this.dgvSuppliers, 0, 1);
            this.tlpPartners.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPartners.Location = new System.Drawing.Point(0, 0);
            this.tlpPartners.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPartners.Name = "tlpPartners";
            this.tlpPartners.RowCount = 2;
            this.tlpPartners.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpPartners.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPartners.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPartners.Size = new System.Drawing.Size(582, 462);
            this.tlpPartners.TabIndex = 0;
            // 
            // lblProducers
            // 
            this.lblProducers.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblProducers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProducers.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblProducers.ForeColor = System.Drawing.Color.White;
            this.lblProducers.Location = new System.Drawing.Point(292, 0);
            this.lblProducers.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblProducers.Name = "lblProducers";
            this.lblProducers.Size = new System.Drawing.Size(290, 40);
            this.lblProducers.TabIndex = 3;
            this.lblProducers.Text = "Производители";
            this.lblProducers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSuppliers
            // 
            this.lblSuppliers.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblSuppliers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSuppliers.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSuppliers.ForeColor = System.Drawing.Color.White;
            this.lblSuppliers.Location = new System.Drawing.Point(0, 0);
            this.lblSuppliers.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.lblSuppliers.Name = "lblSuppliers";
            this.lblSuppliers.Size = new System.Drawing.Size(290, 40);
            this.lblSuppliers.TabIndex = 1;
            this.lblSuppliers.Text = "Поставщики";
            this.lblSuppliers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvProducers
            // 
            this.dgvProducers.AllowUserToAddRows = false;
            this.dgvProducers.AllowUserToDeleteRows = false;
            this.dgvProducers.AllowUserToResizeColumns = false;
            this.dgvProducers.AllowUserToResizeRows = false;
            this.dgvProducers.ColumnHeadersHeight = 29;
            this.dgvProducers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProducerID,
            this.Partner,
            this.ProducerINN,
            this.ProducerKPP});
            this.dgvProducers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProducers.Location = new System.Drawing.Point(292, 40);
            this.dgvProducers.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.dgvProducers.Name = "dgvProducers";
            this.dgvProducers.ReadOnly = true;
            this.dgvProducers.RowHeadersVisible = false;
            this.dgvProducers.RowHeadersWidth = 51;
            this.dgvProducers.RowTemplate.Height = 24;
            this.dgvProducers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProducers.Size = new System.Drawing.Size(290, 422);
            this.dgvProducers.TabIndex = 4;
            this.dgvProducers.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducers_CellDoubleClick);
            this.dgvProducers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProducers_KeyDown);
            // 
            // ProducerID
            // 
            this.ProducerID.DataPropertyName = "ID";
            this.ProducerID.Frozen = true;
            this.ProducerID.HeaderText = "ID";
            this.ProducerID.MinimumWidth = 6;
            this.ProducerID.Name = "ProducerID";
            this.ProducerID.ReadOnly = true;
            this.ProducerID.Visible = false;
            this.ProducerID.Width = 125;
            // 
            // Partner
            // 
            this.Partner.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Partner.DataPropertyName = "DisplayName";
            this.Partner.HeaderText = "Производитель";
            this.Partner.MinimumWidth = 6;
            this.Partner.Name = "Partner";
            this.Partner.ReadOnly = true;
            // 
            // ProducerINN
            // 
            this.ProducerINN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ProducerINN.DataPropertyName = "IdentityNumber";
            this.ProducerINN.HeaderText = "ИНН";
            this.ProducerINN.MinimumWidth = 6;
            this.ProducerINN.Name = "ProducerINN";
            this.ProducerINN.ReadOnly = true;
            this.ProducerINN.Width = 63;
            // 
            // ProducerKPP
            // 
            this.ProducerKPP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ProducerKPP.DataPropertyName = "TaxNumber";
            this.ProducerKPP.HeaderText = "КПП";
            this.ProducerKPP.MinimumWidth = 6;
            this.ProducerKPP.Name = "ProducerKPP";
            this.ProducerKPP.ReadOnly = true;
            this.ProducerKPP.Width = 62;
            // 
            // dgvSuppliers
            // 
            this.dgvSuppliers.AllowUserToAddRows = false;
            this.dgvSuppliers.AllowUserToDeleteRows = false;
            this.dgvSuppliers.AllowUserToResizeColumns = false;
            this.dgvSuppliers.AllowUserToResizeRows = false;
            this.dgvSuppliers.ColumnHeadersHeight = 29;
            this.dgvSuppliers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.PartnerName,
            this.IdentityNumber,
            this.TaxNumber});
            this.dgvSuppliers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSuppliers.Location = new System.Drawing.Point(0, 40);
            this.dgvSuppliers.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.dgvSuppliers.Name = "dgvSuppliers";
            this.dgvSuppliers.ReadOnly = true;
            this.dgvSuppliers.RowHeadersVisible = false;
            this.dgvSuppliers.RowHeadersWidth = 51;
            this.dgvSuppliers.RowTemplate.Height = 24;
            this.dgvSuppliers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSuppliers.Size = new System.Drawing.Size(290, 422);
            this.dgvSuppliers.TabIndex = 3;
            this.dgvSuppliers.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSuppliers_CellDoubleClick);
            this.dgvSuppliers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSuppliers_KeyDown);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.MinimumWidth = 6;
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            this.ID.Width = 125;
            // 
            // PartnerName
            // 
            this.PartnerName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PartnerName.DataPropertyName = "DisplayName";
            this.PartnerName.HeaderText = "Поставщик";
            this.PartnerName.MinimumWidth = 6;
            this.PartnerName.Name = "PartnerName";
            this.PartnerName.ReadOnly = true;
            // 
            // IdentityNumber
            // 
            this.IdentityNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.IdentityNumber.DataPropertyName = "IdentityNumber";
            this.IdentityNumber.HeaderText = "ИНН";
            this.IdentityNumber.MaxInputLength = 12;
            this.IdentityNumber.MinimumWidth = 55;
            this.IdentityNumber.Name = "IdentityNumber";
            this.IdentityNumber.ReadOnly = true;
            this.IdentityNumber.Width = 63;
            // 
            // TaxNumber
            // 
            this.TaxNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.TaxNumber.DataPropertyName = "TaxNumber";
            this.TaxNumber.HeaderText = "КПП";
            this.TaxNumber.MaxInputLength = 9;
            this.TaxNumber.MinimumWidth = 55;
            this.TaxNumber.Name = "TaxNumber";
            this.TaxNumber.ReadOnly = true;
            this.TaxNumber.Width = 62;
            // 
            // tpEditDekl
            // 
            this.tpEditDekl.Controls.Add(this.splcRedact);
            this.tpEditDekl.Location = new System.Drawing.Point(4, 5);
            this.tpEditDekl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpEditDekl.Name = "tpEditDekl";
            this.tpEditDekl.Size = new System.Drawing.Size(582, 462);
            this.tpEditDekl.TabIndex = 4;
            this.tpEditDekl.Tag = "5";
            this.tpEditDekl.Text = "Редакция";
            this.tpEditDekl.UseVisualStyleBackColor = true;
            // 
            // splcRedact
            // 
            this.splcRedact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splcRedact.Location = new System.Drawing.Point(0, 0);
            this.splcRedact.Margin = new System.Windows.Forms.Padding(0);
            this.splcRedact.Name = "splcRedact";
            this.splcRedact.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splcRedact.Panel1
            // 
            this.splcRedact.Panel1.Controls.Add(this.tlpOperations);
            // 
            // splcRedact.Panel2
            // 
            this.splcRedact.Panel2.Controls.Add(this.tlpPurchase);
            this.splcRedact.Size = new System.Drawing.Size(582, 462);
            this.splcRedact.SplitterDistance = 231;
            this.splcRedact.TabIndex = 0;
            // 
            // tlpOperations
            // 
            this.tlpOperations.ColumnCount = 2;
            this.tlpOperations.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOperations.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpOperations.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOperations.Controls.Add(this.btnPlusOpProducer, 1, 0);
            this.tlpOperations.Controls.Add(this.lblOperationsText, 0, 0);
            this.tlpOperations.Controls.Add(this.dgvOperations, 0, 1);
            this.tlpOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOperations.Location = new System.Drawing.Point(0, 0);
            this.tlpOperations.Margin = new System.Windows.Forms.Padding(0);
            this.tlpOperations.Name = "tlpOperations";
            this.tlpOperations.RowCount = 2;
            this.tlpOperations.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpOperations.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOperations.Size = new System.Drawing.Size(582, 231);
            this.tlpOperations.TabIndex = 0;
            // 
            // btnPlusOpProducer
            // 
            this.btnPlusOpProducer.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnPlusOpProducer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlusOpProducer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPlusOpProducer.FlatAppearance.BorderSize = 0;
            this.btnPlusOpProducer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlusOpProducer.Font = new System.Drawing.Font("Century Gothic", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnPlusOpProducer.ForeColor = System.Drawing.Color.White;
            this.btnPlusOpProducer.Image = ((System.Drawing.Image)(resources.GetObject("btnPlusOpProducer.Image")));
            this.btnPlusOpProducer.Location = new System.Drawing.Point(542, 0);
            this.btnPlusOpProducer.Margin = new System.Windows.Forms.Padding(0);
            this.btnPlusOpProducer.Name = "btnPlusOpProducer";
            this.btnPlusOpProducer.Size = new System.Drawing.Size(40, 39);
            this.btnPlusOpProducer.TabIndex = 8;
            this.btnPlusOpProducer.UseVisualStyleBackColor = false;
            this.btnPlusOpProducer.Click += new System.EventHandler(this.btnPlusOpProducer_Click);
            // 
            // lblOperationsText
            // 
            this.lblOperationsText.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblOperationsText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOperationsText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOperationsText.ForeColor = System.Drawing.Color.White;
            this.lblOperationsText.Location = new System.Drawing.Point(0, 0);
            this.lblOperationsText.Margin = new System.Windows.Forms.Padding(0);
            this.lblOperationsText.Name = "lblOperationsText";
            this.lblOperationsText.Size = new System.Drawing.Size(542, 39);
            this.lblOperationsText.TabIndex = 0;
            this.lblOperationsText.Text = "Операции по производителям";
            this.lblOperationsText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvOperations
            // 
            this.dgvOperations.AllowUserToAddRows = false;
            this.dgvOperations.AllowUserToDeleteRows = false;
            this.dgvOperations.AllowUserToResizeRows = false;
            this.dgvOperations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOperations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ObIDOper,
            this.ObFSRSRID,
            this.PID,
            this.Producer,
            this.INN,
            this.KPP,
            this.CodeAPOper,
            this.PrevDALEGAIS,
            this.PrevDALDekl,
            this.PrevDAL,
            this.op1DAL,
            this.op2DAL,
            this.op3DAL,
            this.op4DAL,
            this.op34DAL,
            this.op39DAL,
            this.op7DAL,
            this.op8DAL,
            this.PostDAL,
            this.PostDALEGAIS,
            this.Object});
            this.tlpOperations.SetColumnSpan(this.dgvOperations, 2);
            this.dgvOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOperations.Location = new System.Drawing.Point(0, 39);
            this.dgvOperations.Margin = new System.Windows.Forms.Padding(0);
            this.dgvOperations.MultiSelect = false;
            this.dgvOperations.Name = "dgvOperations";
            this.dgvOperations.RowHeadersVisible = false;
            this.dgvOperations.RowHeadersWidth = 51;
            this.dgvOperations.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.dgvOperations.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvOperations.RowTemplate.Height = 24;
            this.dgvOperations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOperations.Size = new System.Drawing.Size(582, 192);
            this.dgvOperations.TabIndex = 1;
            this.dgvOperations.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOperations_CellDoubleClick);
            this.dgvOperations.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOperations_CellEndEdit);
            this.dgvOperations.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOperations_CellMouseDown);
            this.dgvOperations.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvOperations_DataError);
            this.dgvOperations.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvCurrent_EditingControlShowing);
            this.dgvOperations.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvOperations_KeyDown);
            // 
            // ObIDOper
            // 
            this.ObIDOper.DataPropertyName = "ObID";
            this.ObIDOper.HeaderText = "ObID";
            this.ObIDOper.MinimumWidth = 6;
            this.ObIDOper.Name = "ObIDOper";
            this.ObIDOper.Visible = false;
            this.ObIDOper.Width = 125;
            // 
            // ObFSRSRID
            // 
            this.ObFSRSRID.DataPropertyName = "ObFSRSRID";
            this.ObFSRSRID.HeaderText = "ObFSRSRID";
            this.ObFSRSRID.MinimumWidth = 6;
            this.ObFSRSRID.Name = "ObFSRSRID";
            this.ObFSRSRID.Visible = false;
            this.ObFSRSRID.Width = 125;
            // 
            // PID
            // 
            this.PID.DataPropertyName = "PID";
            this.PID.HeaderText = "PID";
            this.PID.MinimumWidth = 6;
            this.PID.Name = "PID";
            this.PID.Visible = false;
            this.PID.Width = 125;
            // 
            // Producer
            // 
            this.Producer.DataPropertyName = "Producer";
            this.Producer.HeaderText = "Производитель";
            this.Producer.MinimumWidth = 6;
            this.Producer.Name = "Producer";
            this.Producer.ReadOnly = true;
            this.Producer.Width = 125;
            // 
            // INN
            // 
            this.INN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.INN.DataPropertyName = "INN";
            this.INN.HeaderText = "ИНН";
            this.INN.MinimumWidth = 6;
            this.INN.Name = "INN";
            this.INN.ReadOnly = true;
            this.INN.Width = 63;
            // 
            // KPP
            // 
            this.KPP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.KPP.DataPropertyName = "KPP";
            this.KPP.HeaderText = "КПП";
            this.KPP.MinimumWidth = 6;
            this.KPP.Name = "KPP";
            this.KPP.ReadOnly = true;
            this.KPP.Width = 62;
            // 
            // CodeAPOper
            // 
            this.CodeAPOper.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.CodeAPOper.DataPropertyName = "CodeAP";
            this.CodeAPOper.HeaderText = "Код АП";
            this.CodeAPOper.MinimumWidth = 6;
            this.CodeAPOper.Name = "CodeAPOper";
            this.CodeAPOper.ReadOnly = true;
            this.CodeAPOper.Width = 61;
            // 
            // PrevDALEGAIS
            // 
            this.PrevDALEGAIS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PrevDALEGAIS.DataPropertyName = "PrevDALEGAIS";
            dataGridViewCellStyle1.Format = "N4";
            dataGridViewCellStyle1.NullValue = "0.0000";
            this.PrevDALEGAIS.DefaultCellStyle = dataGridViewCellStyle1;
            this.PrevDALEGAIS.HeaderText = "Кол-во на начало ЕГАИС";
            this.PrevDALEGAIS.MinimumWidth = 6;
            this.PrevDALEGAIS.Name = "PrevDALEGAIS";
            this.PrevDALEGAIS.ReadOnly = true;
            this.PrevDALEGAIS.Visible = false;
            this.PrevDALEGAIS.Width = 125;
            // 
            // PrevDALDekl
            // 
            this.PrevDALDekl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PrevDALDekl.DataPropertyName = "PrevDALDekl";
            dataGridViewCellStyle2.Format = "N4";
            dataGridViewCellStyle2.NullValue = "0.0000";
            this.PrevDALDekl.DefaultCellStyle = dataGridViewCellStyle2;
            this.PrevDALDekl.HeaderText = "Количество на начало (из предыдущей декларации)";
            this.PrevDALDekl.MinimumWidth = 6;
            this.PrevDALDekl.Name = "PrevDALDekl";
            this.PrevDALDekl.ReadOnly = true;
            this.PrevDALDekl.Visible = false;
            this.PrevDALDekl.Width = 125;
            // 
            // PrevDAL
            // 
            this.PrevDAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PrevDAL.DataPropertyName = "PrevDAL";
            dataGridViewCellStyle3.Format = "N4";
            dataGridViewCellStyle3.NullValue = "0.0000";
            this.PrevDAL.DefaultCellStyle = dataGridViewCellStyle3;
            this.PrevDAL.HeaderText = "Кол-во на начало периода";
            this.PrevDAL.MinimumWidth = 6;
            this.PrevDAL.Name = "PrevDAL";
            this.PrevDAL.Width = 148;
            // 
            // op1DAL
            // 
            this.op1DAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.op1DAL.DataPropertyName = "op1DAL";
            dataGridViewCellStyle4.Format = "N4";
            dataGridViewCellStyle4.NullValue = "0.0000";
            this.op1DAL.DefaultCellStyle = dataGridViewCellStyle4;
            this.op1DAL.HeaderText = "Закуплено";
            this.op1DAL.MinimumWidth = 6;
            this.op1DAL.Name = "op1DAL";
            this.op1DAL.ReadOnly = true;
            this.op1DAL.Width = 108;
            // 
            // op2DAL
            // 
            this.op2DAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.op2DAL.DataPropertyName = "op2DAL";
            dataGridViewCellStyle5.Format = "N4";
            dataGridViewCellStyle5.NullValue = "0.0000";
            this.op2DAL.DefaultCellStyle = dataGridViewCellStyle5;
            this.op2DAL.HeaderText = "Продажи";
            this.op2DAL.MinimumWidth = 6;
            this.op2DAL.Name = "op2DAL";
            this.op2DAL.Width = 96;
            // 
            // op3DAL
            // 
            this.op3DAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.op3DAL.DataPropertyName = "op3DAL";
            dataGridViewCellStyle6.Format = "N4";
            dataGridViewCellStyle6.NullValue = "0.0000";
            this.op3DAL.DefaultCellStyle = dataGridViewCellStyle6;
            this.op3DAL.HeaderText = "Списание/Брак";
            this.op3DAL.MinimumWidth = 6;
            this.op3DAL.Name = "op3DAL";
            this.op3DAL.Width = 139;
            // 
            // op4DAL
            // 
            this.op4DAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.op4DAL.DataPropertyName = "op4DAL";
            dataGridViewCellStyle7.Format = "N4";
            dataGridViewCellStyle7.NullValue = "0.0000";
            this.op4DAL.DefaultCellStyle = dataGridViewCellStyle7;
            this.op4DAL.HeaderText = "Переучет";
            this.op4DAL.MinimumWidth = 6;
            this.op4DAL.Name = "op4DAL";
            // 
            // op34DAL
            // 
            this.op34DAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.op34DAL.DataPropertyName = "op34DAL";
            dataGridViewCellStyle8.Format = "N4";
            dataGridViewCellStyle8.NullValue = "0.0000";
            this.op34DAL.DefaultCellStyle = dataGridViewCellStyle8;
            this.op34DAL.HeaderText = "Возврат от покупателя";
            this.op34DAL.MinimumWidth = 6;
            this.op34DAL.Name = "op34DAL";
            this.op34DAL.Width = 177;
            // 
            // op39DAL
            // 
            this.op39DAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.op39DAL.DataPropertyName = "op39DAL";
            dataGridViewCellStyle9.Format = "N4";
            dataGridViewCellStyle9.NullValue = "0.0000";
            this.op39DAL.DefaultCellStyle = dataGridViewCellStyle9;
            this.op39DAL.HeaderText = "Возврат поставщику";
            this.op39DAL.MinimumWidth = 6;
            this.op39DAL.Name = "op39DAL";
            this.op39DAL.Width = 163;
            // 
            // op7DAL
            // 
            this.op7DAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.op7DAL.DataPropertyName = "op7DAL";
            dataGridViewCellStyle10.Format = "N4";
            dataGridViewCellStyle10.NullValue = "0.0000";
            this.op7DAL.DefaultCellStyle = dataGridViewCellStyle10;
            this.op7DAL.HeaderText = "Перемещение расход";
            this.op7DAL.MinimumWidth = 6;
            this.op7DAL.Name = "op7DAL";
            this.op7DAL.ReadOnly = true;
            this.op7DAL.Width = 166;
            // 
            // op8DAL
            // 
            this.op8DAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.op8DAL.DataPropertyName = "op8DAL";
            dataGridViewCellStyle11.Format = "N4";
            dataGridViewCellStyle11.NullValue = "0.0000";
            this.op8DAL.DefaultCellStyle = dataGridViewCellStyle11;
            this.op8DAL.HeaderText = "Перемещение приход";
            this.op8DAL.MinimumWidth = 6;
            this.op8DAL.Name = "op8DAL";
            this.op8DAL.ReadOnly = true;
            this.op8DAL.Width = 166;
            // 
            // PostDAL
            // 
            this.PostDAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PostDAL.DataPropertyName = "PostDAL";
            dataGridViewCellStyle12.Format = "N4";
            dataGridViewCellStyle12.NullValue = "0.0000";
            this.PostDAL.DefaultCellStyle = dataGridViewCellStyle12;
            this.PostDAL.HeaderText = "Кол-во на конец периода";
            this.PostDAL.MinimumWidth = 6;
            this.PostDAL.Name = "PostDAL";
            this.PostDAL.Width = 142;
            // 
            // PostDALEGAIS
            // 
            this.PostDALEGAIS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PostDALEGAIS.DataPropertyName = "PostDALEGAIS";
            dataGridViewCellStyle13.Format = "N4";
            dataGridViewCellStyle13.NullValue = "0.0000";
            this.PostDALEGAIS.DefaultCellStyle = dataGridViewCellStyle13;
            this.PostDALEGAIS.HeaderText = "Кол-во на конец периода ЕГАИС";
            this.PostDALEGAIS.MinimumWidth = 6;
            this.PostDALEGAIS.Name = "PostDALEGAIS";
            this.PostDALEGAIS.ReadOnly = true;
            this.PostDALEGAIS.Visible = false;
            this.PostDALEGAIS.Width = 125;
            // 
            // Object
            // 
            this.Object.DataPropertyName = "Object";
            this.Object.HeaderText = "Объект";
            this.Object.MinimumWidth = 6;
            this.Object.Name = "Object";
            this.Object.ReadOnly = true;
            this.Object.Width = 125;
            // 
            // tlpPurchase
            // 
            this.tlpPurchase.ColumnCount = 2;
            this.tlpPurchase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPurchase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpPurchase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPurchase.Controls.Add(this.btnPlusOpSupplier, 1, 0);
            this.tlpPurchase.Controls.Add(this.dgvPurchase, 0, 1);
            this.tlpPurchase.Controls.Add(this.lblPurchaseText, 0, 0);
            this.tlpPurchase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPurchase.Location = new System.Drawing.Point(0, 0);
            this.tlpPurchase.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPurchase.Name = "tlpPurchase";
            this.tlpPurchase.RowCount = 2;
            this.tlpPurchase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpPurchase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPurchase.Size = new System.Drawing.Size(582, 227);
            this.tlpPurchase.TabIndex = 1;
            // 
            // btnPlusOpSupplier
            // 
            this.btnPlusOpSupplier.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnPlusOpSupplier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlusOpSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPlusOpSupplier.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnPlusOpSupplier.FlatAppearance.BorderSize = 0;
            this.btnPlusOpSupplier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlusOpSupplier.Font = new System.Drawing.Font("Century Gothic", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnPlusOpSupplier.ForeColor = System.Drawing.Color.White;
            this.btnPlusOpSupplier.Image = ((System.Drawing.Image)(resources.GetObject("btnPlusOpSupplier.Image")));
            this.btnPlusOpSupplier.Location = new System.Drawing.Point(542, 0);
            this.btnPlusOpSupplier.Margin = new System.Windows.Forms.Padding(0);
            this.btnPlusOpSupplier.Name = "btnPlusOpSupplier";
            this.btnPlusOpSupplier.Size = new System.Drawing.Size(40, 40);
            this.btnPlusOpSupplier.TabIndex = 9;
            this.btnPlusOpSupplier.UseVisualStyleBackColor = false;
            this.btnPlusOpSupplier.Click += new System.EventHandler(this.btnPlusOpSupplier_Click);
            // 
            // dgvPurchase
            // 
            this.dgvPurchase.AllowUserToAddRows = false;
            this.dgvPurchase.AllowUserToDeleteRows = false;
            this.dgvPurchase.AllowUserToResizeRows = false;
            this.dgvPurchase.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPurchase.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ObID,
            this.OperType,
            this.ProdID,
            this.ProdName,
            this.ProdINN,
            this.ProdKPP,
            this.CodeAP,
            this.PurchID,
            this.PurchName,
            this.PurchINN,
            this.PurchKPP,
            this.Quantity,
            this.QuantitySverka,
            this.PurcDate,
            this.PurchNumb,
            this.DocNumber,
            this.ObDisplayName,
            this.purchLicID,
            this.OperTypeText});
            this.tlpPurchase.SetColumnSpan(this.dgvPurchase, 2);
            this.dgvPurchase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPurchase.Location = new System.Drawing.Point(0, 40);
            this.dgvPurchase.Margin = new System.Windows.Forms.Padding(0);
            this.dgvPurchase.MultiSelect = false;
            this.dgvPurchase.Name = "dgvPurchase";
            this.dgvPurchase.RowHeadersVisible = false;
            this.dgvPurchase.RowHeadersWidth = 51;
            this.dgvPurchase.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.dgvPurchase.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvPurchase.RowTemplate.Height = 24;
            this.dgvPurchase.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPurchase.Size = new System.Drawing.Size(582, 187);
            this.dgvPurchase.TabIndex = 2;
            this.dgvPurchase.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPurchase_CellDoubleClick);
            this.dgvPurchase.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPurchase_CellEndEdit);
            this.dgvPurchase.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPurchase_CellMouseDown);
            this.dgvPurchase.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvPurchase_DataError);
            this.dgvPurchase.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPurchase_KeyDown);
            // 
            // ObID
            // 
            this.ObID.DataPropertyName = "ObID";
            this.ObID.HeaderText = "ObID";
            this.ObID.MinimumWidth = 6;
            this.ObID.Name = "ObID";
            this.ObID.Visible = false;
            this.ObID.Width = 125;
            // 
            // OperType
            // 
            this.OperType.DataPropertyName = "OperType";
            this.OperType.HeaderText = "OperType";
            this.OperType.MinimumWidth = 6;
            this.OperType.Name = "OperType";
            this.OperType.ReadOnly = true;
            this.OperType.Visible = false;
            this.OperType.Width = 125;
            // 
            // ProdID
            // 
            this.ProdID.DataPropertyName = "ProdID";
            this.ProdID.HeaderText = "ProdID";
            this.ProdID.MinimumWidth = 6;
            this.ProdID.Name = "ProdID";
            this.ProdID.Visible = false;
            this.ProdID.Width = 125;
            // 
            // ProdName
            // 
            this.ProdName.DataPropertyName = "ProdName";
            this.ProdName.HeaderText = "Производитель";
            this.ProdName.MinimumWidth = 6;
            this.ProdName.Name = "ProdName";
            this.ProdName.ReadOnly = true;
            this.ProdName.Width = 125;
            // 
            // ProdINN
            // 
            this.ProdINN.DataPropertyName = "ProdINN";
            this.ProdINN.HeaderText = "ИНН";
            this.ProdINN.MinimumWidth = 6;
            this.ProdINN.Name = "ProdINN";
            this.ProdINN.ReadOnly = true;
            this.ProdINN.Width = 125;
            // 
            // ProdKPP
            // 
            this.ProdKPP.DataPropertyName = "ProdKPP";
            this.ProdKPP.HeaderText = "КПП";
            this.ProdKPP.MinimumWidth = 6;
            this.ProdKPP.Name = "ProdKPP";
            this.ProdKPP.ReadOnly = true;
            this.ProdKPP.Width = 125;
            // 
            // CodeAP
            // 
            this.CodeAP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CodeAP.DataPropertyName = "CodeAP";
            this.CodeAP.HeaderText = "Код АП";
            this.CodeAP.MinimumWidth = 6;
            this.CodeAP.Name = "CodeAP";
            this.CodeAP.ReadOnly = true;
            this.CodeAP.Width = 83;
            // 
            // PurchID
            // 
            this.PurchID.DataPropertyName = "PurchID";
            this.PurchID.HeaderText = "PurchID";
            this.PurchID.MinimumWidth = 6;
            this.PurchID.Name = "PurchID";
            this.PurchID.ReadOnly = true;
            this.PurchID.Visible = false;
            this.PurchID.Width = 125;
            // 
            // PurchName
            // 
            this.PurchName.DataPropertyName = "PurchName";
            this.PurchName.HeaderText = "Поставщик";
            this.PurchName.MinimumWidth = 6;
            this.PurchName.Name = "PurchName";
            this.PurchName.ReadOnly = true;
            this.PurchName.Width = 125;
            // 
            // PurchINN
            // 
            this.PurchINN.DataPropertyName = "PurchINN";
            this.PurchINN.HeaderText = "ИНН";
            this.PurchINN.MinimumWidth = 6;
            this.PurchINN.Name = "PurchINN";
            this.PurchINN.ReadOnly = true;
            this.PurchINN.Width = 125;
            // 
            // PurchKPP
            // 
            this.PurchKPP.DataPropertyName = "PurchKPP";
            this.PurchKPP.HeaderText = "КПП";
            this.PurchKPP.MinimumWidth = 6;
            this.PurchKPP.Name = "PurchKPP";
            this.PurchKPP.ReadOnly = true;
            this.PurchKPP.Width = 125;
            // 
            // Quantity
            // 
            this.Quantity.DataPropertyName = "Quantity";
            dataGridViewCellStyle14.Format = "N4";
            dataGridViewCellStyle14.NullValue = "0";
            this.Quantity.DefaultCellStyle = dataGridViewCellStyle14;
            this.Quantity.HeaderText = "Кол-во";
            this.Quantity.MinimumWidth = 6;
            this.Quantity.Name = "Quantity";
            this.Quantity.ReadOnly = true;
            this.Quantity.Width = 125;
            // 
            // QuantitySverka
            // 
            this.QuantitySverka.DataPropertyName = "QuantitySverka";
            dataGridViewCellStyle15.Format = "N4";
            dataGridViewCellStyle15.NullValue = null;
            this.QuantitySverka.DefaultCellStyle = dataGridViewCellStyle15;
            this.QuantitySverka.HeaderText = "Кол-во в сверке";
            this.QuantitySverka.MinimumWidth = 6;
            this.QuantitySverka.Name = "QuantitySverka";
            this.QuantitySverka.ReadOnly = true;
            this.QuantitySverka.Visible = false;
            this.QuantitySverka.Width = 125;
            // 
            // PurcDate
            // 
            this.PurcDate.DataPropertyName = "PurcDate";
            dataGridViewCellStyle16.Format = "d";
            dataGridViewCellStyle16.NullValue = null;
            this.PurcDate.DefaultCellStyle = dataGridViewCellStyle16;
            this.PurcDate.HeaderText = "Дата по ТТН";
            this.PurcDate.MinimumWidth = 6;
            this.PurcDate.Name = "PurcDate";
            this.PurcDate.Width = 125;
            // 
            // PurchNumb
            // 
            this.PurchNumb.DataPropertyName = "PurchNumb";
            this.PurchNumb.HeaderText = "Номер ТТН";
            this.PurchNumb.MinimumWidth = 6;
            this.PurchNumb.Name = "PurchNumb";
            this.PurchNumb.Width = 125;
            // 
            // DocNumber
            // 
            this.DocNumber.DataPropertyName = "DocNumber";
            this.DocNumber.HeaderText = "Документ №";
            this.DocNumber.MinimumWidth = 6;
            this.DocNumber.Name = "DocNumber";
            this.DocNumber.ReadOnly = true;
            this.DocNumber.Visible = false;
            this.DocNumber.Width = 125;
            // 
            // ObDisplayName
            // 
            this.ObDisplayName.DataPropertyName = "ObDisplayName";
            this.ObDisplayName.HeaderText = "Объект";
            this.ObDisplayName.MinimumWidth = 6;
            this.ObDisplayName.Name = "ObDisplayName";
            this.ObDisplayName.ReadOnly = true;
            this.ObDisplayName.Width = 125;
            // 
            // purchLicID
            // 
            this.purchLicID.DataPropertyName = "LicID";
            this.purchLicID.HeaderText = "purchLicID";
            this.purchLicID.MinimumWidth = 6;
            this.purchLicID.Name = "purchLicID";
            this.purchLicID.ReadOnly = true;
            this.purchLicID.Visible = false;
            this.purchLicID.Width = 125;
            // 
            // OperTypeText
            // 
            this.OperTypeText.DataPropertyName = "OperTypeText";
            this.OperTypeText.HeaderText = "Операция";
            this.OperTypeText.MinimumWidth = 6;
            this.OperTypeText.Name = "OperTypeText";
            this.OperTypeText.ReadOnly = true;
            this.OperTypeText.Width = 125;
            // 
            // lblPurchaseText
            // 
            this.lblPurchaseText.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblPurchaseText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPurchaseText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPurchaseText.ForeColor = System.Drawing.Color.White;
            this.lblPurchaseText.Location = new System.Drawing.Point(0, 0);
            this.lblPurchaseText.Margin = new System.Windows.Forms.Padding(0);
            this.lblPurchaseText.Name = "lblPurchaseText";
            this.lblPurchaseText.Size = new System.Drawing.Size(542, 40);
            this.lblPurchaseText.TabIndex = 1;
            this.lblPurchaseText.Text = "Приходы по поставщикам";
            this.lblPurchaseText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpValidateXML
            // 
            this.tpValidateXML.Controls.Add(this.tlpValidate);
            this.tpValidateXML.Location = new System.Drawing.Point(4, 5);
            this.tpValidateXML.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpValidateXML.Name = "tpValidateXML";
            this.tpValidateXML.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tpValidateXML.Size = new System.Drawing.Size(582, 462);
            this.tpValidateXML.TabIndex = 5;
            this.tpValidateXML.Tag = "0";
            this.tpValidateXML.Text = "tabPage1";
            this.tpValidateXML.UseVisualStyleBackColor = true;
            // 
            // tlpValidate
            // 
            this.tlpValidate.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpValidate.ColumnCount = 2;
            this.tlpValidate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tlpValidate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpValidate.Controls.Add(this.lblErrCurrent, 1, 1);
            this.tlpValidate.Controls.Add(this.lblErrFSRAR, 0, 1);
            this.tlpValidate.Controls.Add(this.fctbXML, 0, 0);
            this.tlpValidate.Controls.Add(this.dgvErrors, 0, 2);
            this.tlpValidate.Controls.Add(this.tbErrorText, 1, 2);
            this.tlpValidate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpValidate.Location = new System.Drawing.Point(3, 2);
            this.tlpValidate.Margin = new System.Windows.Forms.Padding(0);
            this.tlpValidate.Name = "tlpValidate";
            this.tlpValidate.RowCount = 3;
            this.tlpValidate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
            this.tlpValidate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpValidate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpValidate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpValidate.Size = new System.Drawing.Size(576, 458);
            this.tlpValidate.TabIndex = 0;
            // 
            // lblErrCurrent
            // 
            this.lblErrCurrent.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblErrCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblErrCurrent.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblErrCurrent.ForeColor = System.Drawing.Color.White;
            this.lblErrCurrent.Location = new System.Drawing.Point(403, 278);
            this.lblErrCurrent.Margin = new System.Windows.Forms.Padding(0);
            this.lblErrCurrent.Name = "lblErrCurrent";
            this.lblErrCurrent.Size = new System.Drawing.Size(172, 39);
            this.lblErrCurrent.TabIndex = 0;
            this.lblErrCurrent.Text = "Описание выбранной ошибки";
            this.lblErrCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblErrFSRAR
            // 
            this.lblErrFSRAR.BackColor = System.Drawing.Color.Firebrick;
            this.lblErrFSRAR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblErrFSRAR.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblErrFSRAR.ForeColor = System.Drawing.Color.White;
            this.lblErrFSRAR.Location = new System.Drawing.Point(1, 278);
            this.lblErrFSRAR.Margin = new System.Windows.Forms.Padding(0);
            this.lblErrFSRAR.Name = "lblErrFSRAR";
            this.lblErrFSRAR.Size = new System.Drawing.Size(401, 39);
            this.lblErrFSRAR.TabIndex = 0;
            this.lblErrFSRAR.Text = "Описание ошибок в формате ФСРАР";
            this.lblErrFSRAR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fctbXML
            // 
            this.fctbXML.AutoCompleteBracketsList = new char[] {
        '(',
        ')',
        '{',
        '}',
        '[',
        ']',
        '\"',
        '\"',
        '\'',
        '\''};
            this.fctbXML.AutoIndentCharsPatterns = "";
            this.fctbXML.AutoScrollMinSize = new System.Drawing.Size(0, 18);
            this.fctbXML.BackBrush = null;
            this.fctbXML.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fctbXML.CharHeight = 18;
            this.fctbXML.CharWidth = 10;
            this.tlpValidate.SetColumnSpan(this.fctbXML, 2);
            this.fctbXML.CommentPrefix = null;
            this.fctbXML.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.fctbXML.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.fctbXML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fctbXML.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.fctbXML.IsReplaceMode = false;
            this.fctbXML.Language = FastColoredTextBoxNS.Language.XML;
            this.fctbXML.LeftBracket = '<';
            this.fctbXML.LeftBracket2 = '(';
            this.fctbXML.Location = new System.Drawing.Point(1, 1);
            this.fctbXML.Margin = new System.Windows.Forms.Padding(0);
            this.fctbXML.Name = "fctbXML";
            this.fctbXML.Paddings = new System.Windows.Forms.Padding(0);
            this.fctbXML.ReadOnly = true;
            this.fctbXML.RightBracket = '>';
            this.fctbXML.RightBracket2 = ')';
            this.fctbXML.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.fctbXML.ServiceColors = ((FastColoredTextBoxNS.ServiceColors)(resources.GetObject("fctbXML.ServiceColors")));
            this.fctbXML.Size = new System.Drawing.Size(574, 276);
            this.fctbXML.TabIndex = 5;
            this.fctbXML.WordWrap = true;
            this.fctbXML.Zoom = 100;
            // 
            // dgvErrors
            // 
            this.dgvErrors.AllowUserToAddRows = false;
            this.dgvErrors.AllowUserToDeleteRows = false;
            this.dgvErrors.AllowUserToResizeRows = false;
            this.dgvErrors.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvErrors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvErrors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ErrNumber,
            this.RowNumber,
            this.ErrorText});
            this.dgvErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvErrors.Location = new System.Drawing.Point(1, 318);
            this.dgvErrors.Margin = new System.Windows.Forms.Padding(0);
            this.dgvErrors.Name = "dgvErrors";
            this.dgvErrors.ReadOnly = true;
            this.dgvErrors.RowHeadersVisible = false;
            this.dgvErrors.RowHeadersWidth = 51;
            this.dgvErrors.RowTemplate.Height = 24;
            this.dgvErrors.Size = new System.Drawing.Size(401, 139);
            this.dgvErrors.TabIndex = 8;
            // 
            // ErrNumber
            // 
            this.ErrNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ErrNumber.DataPropertyName = "ErrNumber";
            this.ErrNumber.HeaderText = "#";
            this.ErrNumber.MinimumWidth = 6;
            this.ErrNumber.Name = "ErrNumber";
            this.ErrNumber.ReadOnly = true;
            this.ErrNumber.Width = 46;
            // 
            // RowNumber
            // 
            this.RowNumber.DataPropertyName = "RowNumber";
            this.RowNumber.HeaderText = "Строка";
            this.RowNumber.MinimumWidth = 6;
            this.RowNumber.Name = "RowNumber";
            this.RowNumber.ReadOnly = true;
            this.RowNumber.Visible = false;
            this.RowNumber.Width = 125;
            // 
            // ErrorText
            // 
            this.ErrorText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ErrorText.DataPropertyName = "Error";
            this.ErrorText.HeaderText = "Ошибка";
            this.ErrorText.MinimumWidth = 6;
            this.ErrorText.Name = "ErrorText";
            this.ErrorText.ReadOnly = true;
            // 
            // tbErrorText
            // 
            this.tbErrorText.BackColor = System.Drawing.Color.White;
            this.tbErrorText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbErrorText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbErrorText.Location = new System.Drawing.Point(403, 318);
            this.tbErrorText.Margin = new System.Windows.Forms.Padding(0);
            this.tbErrorText.Multiline = true;
            this.tbErrorText.Name = "tbErrorText";
            this.tbErrorText.Size = new System.Drawing.Size(172, 139);
            this.tbErrorText.TabIndex = 10;
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.Color.White;
            this.pBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.pBottom, 2);
            this.pBottom.Controls.Add(this.btnHandMade);
            this.pBottom.Controls.Add(this.lblInfoMsg);
            this.pBottom.Controls.Add(this.btnNext);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottom.Location = new System.Drawing.Point(0, 503);
            this.pBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(782, 50);
            this.pBottom.TabIndex = 6;
            // 
            // btnHandMade
            // 
            this.btnHandMade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHandMade.BackColor = System.Drawing.Color.OrangeRed;
            this.btnHandMade.FlatAppearance.BorderSize = 0;
            this.btnHandMade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHandMade.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnHandMade.ForeColor = System.Drawing.Color.White;
            this.btnHandMade.Location = new System.Drawing.Point(363, 2);
            this.btnHandMade.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnHandMade.Name = "btnHandMade";
            this.btnHandMade.Size = new System.Drawing.Size(207, 43);
            this.btnHandMade.TabIndex = 6;
            this.btnHandMade.Text = "Ручное заполнение";
            this.btnHandMade.UseVisualStyleBackColor = false;
            this.btnHandMade.Click += new System.EventHandler(this.btnHandMade_Click);
            // 
            // lblInfoMsg
            // 
            this.lblInfoMsg.AutoSize = true;
            this.lblInfoMsg.Location = new System.Drawing.Point(11, 2);
            this.lblInfoMsg.Name = "lblInfoMsg";
            this.lblInfoMsg.Size = new System.Drawing.Size(140, 16);
            this.lblInfoMsg.TabIndex = 5;
            this.lblInfoMsg.Text = "По производителю:";
            this.lblInfoMsg.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.DarkOrange;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.Location = new System.Drawing.Point(571, 2);
            this.btnNext.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(208, 44);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "Продолжить";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // cmsMenu
            // 
            this.cmsMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFilterProducer,
            this.tsmiFilterObject,
            this.tsmiFilterCodeAP,
            this.tsmiRemoveFilter,
            this.tsmiRecolor,
            this.tsmiNullQuantityPrev,
            this.tsmiNullMinusQuantityPrev,
            this.tsmiNullQuantityPost,
            this.tsmiNullMinusQuantityPost,
            this.tsmiLoadPrevQuantity,
            this.tsmiIsPrevQuantity,
            this.tsmiLoadSverka,
            this.tsmiLoadDeclOtherObject,
            this.tsmiSendUtm,
            this.tsmiOpenUtm});
            this.cmsMenu.Name = "contextMenuStrip1";
            this.cmsMenu.Size = new System.Drawing.Size(502, 364);
            // 
            // tsmiFilterProducer
            // 
            this.tsmiFilterProducer.Name = "tsmiFilterProducer";
            this.tsmiFilterProducer.Size = new System.Drawing.Size(501, 24);
            this.tsmiFilterProducer.Text = "Фильтр по производителю";
            this.tsmiFilterProducer.Click += new System.EventHandler(this.tsmiFilterProducer_Click);
            // 
            // tsmiFilterObject
            // 
            this.tsmiFilterObject.Name = "tsmiFilterObject";
            this.tsmiFilterObject.Size = new System.Drawing.Size(501, 24);
            this.tsmiFilterObject.Text = "Фильтр по объекту";
            this.tsmiFilterObject.Click += new System.EventHandler(this.tsmiFilterObject_Click);
            // 
            // tsmiFilterCodeAP
            // 
            this.tsmiFilterCodeAP.Name = "tsmiFilterCodeAP";
            this.tsmiFilterCodeAP.Size = new System.Drawing.Size(501, 24);
            this.tsmiFilterCodeAP.Text = "Фильтр по коду АП";
            this.tsmiFilterCodeAP.Click += new System.EventHandler(this.tsmiFilterCodeAP_Click);
            // 
            // tsmiRemoveFilter
            // 
            this.tsmiRemoveFilter.Name = "tsmiRemoveFilter";
            this.tsmiRemoveFilter.Size = new System.Drawing.Size(501, 24);
            this.tsmiRemoveFilter.Text = "Сбросить фильтры";
            this.tsmiRemoveFilter.Click += new System.EventHandler(this.tsmiRemoveFilter_Click);
            // 
            // tsmiRecolor
            // 
            this.tsmiRecolor.Name = "tsmiRecolor";
            this.tsmiRecolor.Size = new System.Drawing.Size(501, 24);
            this.tsmiRecolor.Text = "Подсветить поля с неверными значениями";
            this.tsmiRecolor.Click += new System.EventHandler(this.tsmiRecolor_Click);
            // 
            // tsmiNullQuantityPrev
            // 
            this.tsmiNullQuantityPrev.Name = "tsmiNullQuantityPrev";
            this.tsmiNullQuantityPrev.Size = new System.Drawing.Size(501, 24);
            this.tsmiNullQuantityPrev.Text = "Обнулить остатки на начало";
            this.tsmiNullQuantityPrev.Click += new System.EventHandler(this.tsmiNullQuantityPrev_Click);
            // 
            // tsmiNullMinusQuantityPrev
            // 
            this.tsmiNullMinusQuantityPrev.Name = "tsmiNullMinusQuantityPrev";
            this.tsmiNullMinusQuantityPrev.Size = new System.Drawing.Size(501, 24);
            this.tsmiNullMinusQuantityPrev.Text = "Обнулить отрицательные остатки на начало";
            this.tsmiNullMinusQuantityPrev.Click += new System.EventHandler(this.tsmiNullMinusQuantityPrev_Click);
            // 
            // tsmiNullQuantityPost
            // 
            this.tsmiNullQuantityPost.Name = "tsmiNullQuantityPost";
            this.tsmiNullQuantityPost.Size = new System.Drawing.Size(501, 24);
            this.tsmiNullQuantityPost.Text = "Обнулить остатки на конец";
            this.tsmiNullQuantityPost.Click += new System.EventHandler(this.tsmiNullQuantityPost_Click);
            // 
            // tsmiNullMinusQuantityPost
            // 
            this.tsmiNullMinusQuantityPost.Name = "tsmiNullMinusQuantityPost";
            this.tsmiNullMinusQuantityPost.Size = new System.Drawing.Size(501, 24);
            this.tsmiNullMinusQuantityPost.Text = "Обнулить отрицательные остатки на конец";
            this.tsmiNullMinusQuantityPost.Click += new System.EventHandler(this.tsmiNullMinusQuantityPost_Click);
            // 
            // tsmiLoadPrevQuantity
            // 
            this.tsmiLoadPrevQuantity.Name = "tsmiLoadPrevQuantity";
            this.tsmiLoadPrevQuantity.Size = new System.Drawing.Size(501, 24);
            this.tsmiLoadPrevQuantity.Text = "Подгрузить остатки на начало (декларация)";
            this.tsmiLoadPrevQuantity.Click += new System.EventHandler(this.tsmiLoadPrevQuantity_Click);
            // 
            // tsmiIsPrevQuantity
            // 
            this.tsmiIsPrevQuantity.Name = "tsmiIsPrevQuantity";
            this.tsmiIsPrevQuantity.Size = new System.Drawing.Size(501, 24);
            this.tsmiIsPrevQuantity.Text = "Приравнять остатки на начало по предыдущим";
            this.tsmiIsPrevQuantity.Click += new System.EventHandler(this.tsmiIsPrevQuantity_Click);
            // 
            // tsmiLoadSverka
            // 
            this.tsmiLoadSverka.Name = "tsmiLoadSverka";
            this.tsmiLoadSverka.Size = new System.Drawing.Size(501, 24);
            this.tsmiLoadSverka.Text = "Подгрузить сверку с выбранным поставщиком (только XML)";
            this.tsmiLoadSverka.Click += new System.EventHandler(this.tsmiLoadSverka_Click);
            // 
            // tsmiLoadDeclOtherObject
            // 
            this.tsmiLoadDeclOtherObject.Name = "tsmiLoadDeclOtherObject";
            this.tsmiLoadDeclOtherObject.Size = new System.Drawing.Size(501, 24);
            this.tsmiLoadDeclOtherObject.Text = "Подгрузить декларацию другого объекта";
            this.tsmiLoadDeclOtherObject.Click += new System.EventHandler(this.tsmiLoadDeclOtherObject_Click);
            // 
            // tsmiSendUtm
            // 
            this.tsmiSendUtm.Name = "tsmiSendUtm";
            this.tsmiSendUtm.Size = new System.Drawing.Size(501, 24);
            this.tsmiSendUtm.Text = "Отправить в УТМ";
            this.tsmiSendUtm.Click += new System.EventHandler(this.tsmiSendUtm_Click);
            // 
            // tsmiOpenUtm
            // 
            this.tsmiOpenUtm.Name = "tsmiOpenUtm";
            this.tsmiOpenUtm.Size = new System.Drawing.Size(501, 24);
            this.tsmiOpenUtm.Text = "Открыть УТМ";
            this.tsmiOpenUtm.Click += new System.EventHandler(this.tsmiOpenUtm_Click);
            // 
            // FAlcoDecl_v2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 553);
            this.Controls.Add(this.tlpMain);
            this.Font = new System.Drawing.Font("Verdana", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FAlcoDecl_v2";
            this.Text = "MiDays: Алкогольные декларации";
            this.tlpMain.ResumeLayout(false);
            this.flpMenu.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.tpOrganization.ResumeLayout(false);
            this.tlpOrg.ResumeLayout(false);
            this.tlpOrgInfo.ResumeLayout(false);
            this.tlpOrgInfo.PerformLayout();
            this.tlpOrgAddress.ResumeLayout(false);
            this.tlpOrgAddress.PerformLayout();
            this.tpObjects.ResumeLayout(false);
            this.tlpObjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvObjects)).EndInit();
            this.tlpObjectInfo.ResumeLayout(false);
            this.tlpObjectInfo.PerformLayout();
            this.tpSettings.ResumeLayout(false);
            this.tlpSettings.ResumeLayout(false);
            this.tlpSettings.PerformLayout();
            this.gbDateExport.ResumeLayout(false);
            this.gbDateExport.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tpPartners.ResumeLayout(false);
            this.tlpPartners.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuppliers)).EndInit();
            this.tpEditDekl.ResumeLayout(false);
            this.splcRedact.Panel1.ResumeLayout(false);
            this.splcRedact.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splcRedact)).EndInit();
            this.splcRedact.ResumeLayout(false);
            this.tlpOperations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOperations)).EndInit();
            this.tlpPurchase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurchase)).EndInit();
            this.tpValidateXML.ResumeLayout(false);
            this.tlpValidate.ResumeLayout(false);
            this.tlpValidate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fctbXML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).EndInit();
            this.pBottom.ResumeLayout(false);
            this.pBottom.PerformLayout();
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
