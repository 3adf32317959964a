using ClosedXML;
using DataGridViewAutoFilter;
using FastColoredTextBoxNS;
using FastReport;
using Krypton.Navigator;
using Krypton.Toolkit;
using ZalvaLio;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Ookii.Dialogs.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Linq.Dynamic.Core;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using Image = System.Drawing.Image;
using Timer = System.Windows.Forms.Timer;

namespace LormeVan.UI
{
    public partial class FOperations : Form
    {
        #region Constructors

        public FOperations()
        {
            // Control fields stay null until this call assigns them.
            InitializeComponent();
        }

        #endregion Constructors

        /// <summary>
        /// Builds all controls and wires their handlers. Both grids and both save buttons start
        /// disabled, the sub-operation pane starts collapsed, and the auto-save timer ticks every
        /// 60000 ms (one minute) but is not started here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOperations));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ssOperations = new System.Windows.Forms.StatusStrip();
            this.tsddbPriceGroup = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMarksInventory = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.chbViewPricesRules = new System.Windows.Forms.CheckBox();
            this.lblTotalNotVat = new System.Windows.Forms.Label();
            this.lblTotalVat = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.llDebtSupplier = new System.Windows.Forms.LinkLabel();
            this.lblDocInDate = new System.Windows.Forms.Label();
            this.lblDocInNote = new System.Windows.Forms.Label();
            this.lblTransferObject = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.dgvOperation = new System.Windows.Forms.DataGridView();
            this.colOpen = new System.Windows.Forms.DataGridViewButtonColumn();
            this.pBottomInfo = new System.Windows.Forms.Panel();
            this.ktbNote = new Krypton.Toolkit.KryptonTextBox();
            this.dtpDateOperation = new System.Windows.Forms.DateTimePicker();
            this.kdbRefresh = new Krypton.Toolkit.KryptonDropButton();
            this.kcmMain = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuHeading1 = new Krypton.Toolkit.KryptonContextMenuHeading();
            this.kryptonContextMenuItems1 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kcmiRefresh = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kcmiRefreshCurrencies = new Krypton.Toolkit.KryptonContextMenuItem();
            this.ofdImportFile = new System.Windows.Forms.OpenFileDialog();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.khgCommon = new Krypton.Toolkit.KryptonHeaderGroup();
            this.bshgGroupsInventory = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgCalcPrice = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgDocFile = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgCommonArrow = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgReceiptEmailSMS = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgSelectAttribute = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgChangePrepay = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgEnterQuantity = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgPrintDocs = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgAutoSave = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgSave = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgSaveApply = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.tlpCommon = new System.Windows.Forms.TableLayoutPanel();
            this.tlpAdvData = new System.Windows.Forms.TableLayoutPanel();
            this.ktbUser = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSelectUser = new Krypton.Toolkit.ButtonSpecAny();
            this.ktbDocInNote = new Krypton.Toolkit.KryptonTextBox();
            this.bsaClearNoteTTN = new Krypton.Toolkit.ButtonSpecAny();
            this.kdtpDocInDate = new Krypton.Toolkit.KryptonDateTimePicker();
            this.tlpCommonData = new System.Windows.Forms.TableLayoutPanel();
            this.ktbTransferObject = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSelectTransferObject = new Krypton.Toolkit.ButtonSpecAny();
            this.ktbPartner = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSelectPartner = new Krypton.Toolkit.ButtonSpecAny();
            this.chbPartner = new System.Windows.Forms.CheckBox();
            this.tcObjectOrganization = new System.Windows.Forms.TabControl();
            this.tpObject = new System.Windows.Forms.TabPage();
            this.ktbObject = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSelectObject = new Krypton.Toolkit.ButtonSpecAny();
            this.tpOrganization = new System.Windows.Forms.TabPage();
            this.ktbOrganization = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSelectOrganization = new Krypton.Toolkit.ButtonSpecAny();
            this.flpOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.lblInventoryOptions = new System.Windows.Forms.Label();
            this.chbFullInventory = new System.Windows.Forms.CheckBox();
            this.chbMarksInventory = new System.Windows.Forms.CheckBox();
            this.chbChangePrice = new System.Windows.Forms.CheckBox();
            this.chbFastCreateGood = new System.Windows.Forms.CheckBox();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.khgGridOperations = new Krypton.Toolkit.KryptonHeaderGroup();
            this.bshgOpTotalMargin = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgOpTotalPriceOut = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgOpTotalPriceIn = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgOpQuantity = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgOpRowCount = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCreateAttribute = new System.Windows.Forms.ToolStripMenuItem();
            this.добавитьТоварыToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFillGoodsFromGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFillGoodsWithMinQuantity = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiGroupingPositions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReCalcPriceCurrency = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChaneVatGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSelectedGoodsInFile = new System.Windows.Forms.ToolStripMenuItem();
            this.khgGridSubOperations = new Krypton.Toolkit.KryptonHeaderGroup();
            this.bshgSubOpTotalMargin = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgSubOpTotalPriceOut = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgSubOpTotalPriceIn = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgSubOpQuantity = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgSubOpRowCount = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.dgvSubOperation = new System.Windows.Forms.DataGridView();
            this.colSubOpen = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tAutoSave = new System.Windows.Forms.Timer(this.components);
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewButtonColumn2 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tsslSpecialText = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssOperations.SuspendLayout();
            this.tlpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOperation)).BeginInit();
            this.pBottomInfo.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgCommon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgCommon.Panel)).BeginInit();
            this.khgCommon.Panel.SuspendLayout();
            this.khgCommon.SuspendLayout();
            this.tlpCommon.SuspendLayout();
            this.tlpAdvData.SuspendLayout();
            this.tlpCommonData.SuspendLayout();
            this.tcObjectOrganization.SuspendLayout();
            this.tpObject.SuspendLayout();
            this.tpOrganization.SuspendLayout();
            this.flpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgGridOperations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgGridOperations.Panel)).BeginInit();
            this.khgGridOperations.Panel.SuspendLayout();
            this.khgGridOperations.SuspendLayout();
            this.cmsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgGridSubOperations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgGridSubOperations.Panel)).BeginInit();
            this.khgGridSubOperations.Panel.SuspendLayout();
            this.khgGridSubOperations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubOperation)).BeginInit();
            this.SuspendLayout();
            // 
            // ssOperations
            // 
            this.ssOperations.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssOperations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddbPriceGroup,
            this.tsslStatus,
            this.tsslMarksInventory,
            this.tsslSpecialText});
            this.ssOperations.Location = new System.Drawing.Point(0, 349);
            this.ssOperations.Name = "ssOperations";
            this.ssOperations.Size = new System.Drawing.Size(864, 24);
            this.ssOperations.TabIndex = 4;
            this.ssOperations.Text = "statusStrip1";
            // 
            // tsddbPriceGroup
            // 
            this.tsddbPriceGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddbPriceGroup.Enabled = false;
            this.tsddbPriceGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbPriceGroup.Name = "tsddbPriceGroup";
            this.tsddbPriceGroup.Size = new System.Drawing.Size(38, 22);
            this.tsddbPriceGroup.Text = "ЦГ:";
            this.tsddbPriceGroup.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsddbPriceGroup_DropDownItemClicked);
            // 
            // tsslStatus
            // 
            this.tsslStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.tsslStatus.ForeColor = System.Drawing.Color.White;
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Size = new System.Drawing.Size(4, 19);
            // 
            // tsslMarksInventory
            // 
            this.tsslMarksInventory.BackColor = System.Drawing.Color.DarkOrange;
            this.tsslMarksInventory.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslMarksInventory.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.tsslMarksInventory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsslMarksInventory.ForeColor = System.Drawing.Color.White;
            this.tsslMarksInventory.Name = "tsslMarksInventory";
            this.tsslMarksInventory.Size = new System.Drawing.Size(126, 19);
            this.tsslMarksInventory.Text = "Переучёт по маркам";
            this.tsslMarksInventory.Visible = false;
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 1;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.Controls.Add(this.chbViewPricesRules, 0, 4);
            this.tlpTop.Controls.Add(this.lblTotalNotVat, 0, 1);
            this.tlpTop.Controls.Add(this.lblTotalVat, 0, 2);
            this.tlpTop.Controls.Add(this.lblTotal, 0, 3);
            this.tlpTop.Controls.Add(this.llDebtSupplier, 0, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.Location = new System.Drawing.Point(550, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 5;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(312, 115);
            this.tlpTop.TabIndex = 42;
            // 
            // chbViewPricesRules
            // 
            this.chbViewPricesRules.AutoCheck = false;
            this.chbViewPricesRules.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chbViewPricesRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbViewPricesRules.Enabled = false;
            this.chbViewPricesRules.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbViewPricesRules.Location = new System.Drawing.Point(3, 95);
            this.chbViewPricesRules.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.chbViewPricesRules.Name = "chbViewPricesRules";
            this.chbViewPricesRules.Size = new System.Drawing.Size(303, 20);
            this.chbViewPricesRules.TabIndex = 0;
            this.chbViewPricesRules.Text = "Применить правила";
            this.chbViewPricesRules.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ttMain.SetToolTip(this.chbViewPricesRules, "Применение правил системы лояльности для просмотра результата");
            this.chbViewPricesRules.UseVisualStyleBackColor = true;
            this.chbViewPricesRules.Click += new System.EventHandler(this.tsbViewPricesRules_Click);
            // 
            // lblTotalNotVat
            // 
            this.lblTotalNotVat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalNotVat.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTotalNotVat.ForeColor = System.Drawing.Color.DimGray;
            this.lblTotalNotVat.Location = new System.Drawing.Point(0, 20);
            this.lblTotalNotVat.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotalNotVat.Name = "lblTotalNotVat";
            this.lblTotalNotVat.Size = new System.Drawing.Size(312, 25);
            this.lblTotalNotVat.TabIndex = 0;
            this.lblTotalNotVat.Text = "Сумма: 0.00";
            this.lblTotalNotVat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalVat
            // 
            this.lblTotalVat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalVat.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTotalVat.ForeColor = System.Drawing.Color.DimGray;
            this.lblTotalVat.Location = new System.Drawing.Point(0, 45);
            this.lblTotalVat.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotalVat.Name = "lblTotalVat";
            this.lblTotalVat.Size = new System.Drawing.Size(312, 25);
            this.lblTotalVat.TabIndex = 1;
            this.lblTotalVat.Text = "НДС: 0.00";
            this.lblTotalVat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotal
            // 
            this.lblTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotal.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTotal.ForeColor = System.Drawing.Color.Black;
            this.lblTotal.Location = new System.Drawing.Point(0, 70);
            this.lblTotal.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(312, 25);
            this.lblTotal.TabIndex = 2;
            this.lblTotal.Text = "Итого: 0.00";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // llDebtSupplier
            // 
            this.llDebtSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llDebtSupplier.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.llDebtSupplier.LinkColor = System.Drawing.Color.DarkRed;
            this.llDebtSupplier.Location = new System.Drawing.Point(3, 0);
            this.llDebtSupplier.Name = "llDebtSupplier";
            this.llDebtSupplier.Size = new System.Drawing.Size(306, 20);
            this.llDebtSupplier.TabIndex = 3;
            this.llDebtSupplier.TabStop = true;
            this.llDebtSupplier.Text = "Задолженность перед партнёром:";
            this.llDebtSupplier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.llDebtSupplier.Visible = false;
            // 
            // lblDocInDate
            // 
            this.lblDocInDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocInDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDocInDate.Location = new System.Drawing.Point(80, 47);
            this.lblDocInDate.Name = "lblDocInDate";
            this.lblDocInDate.Size = new System.Drawing.Size(72, 20);
            this.lblDocInDate.TabIndex = 36;
            this.lblDocInDate.Text = "Дата ТТН входящая";
            this.lblDocInDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ttMain.SetToolTip(this.lblDocInDate, "Дата ТТН входящая");
            // 
            // lblDocInNote
            // 
            this.lblDocInNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocInNote.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDocInNote.Location = new System.Drawing.Point(3, 47);
            this.lblDocInNote.Name = "lblDocInNote";
            this.lblDocInNote.Size = new System.Drawing.Size(71, 20);
            this.lblDocInNote.TabIndex = 33;
            this.lblDocInNote.Text = "№ ТТН входящий";
            this.lblDocInNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ttMain.SetToolTip(this.lblDocInNote, "№ ТТН входящий");
            // 
            // lblTransferObject
            // 
            this.lblTransferObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTransferObject.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTransferObject.Location = new System.Drawing.Point(3, 93);
            this.lblTransferObject.Name = "lblTransferObject";
            this.lblTransferObject.Size = new System.Drawing.Size(149, 20);
            this.lblTransferObject.TabIndex = 38;
            this.lblTransferObject.Text = "В объект";
            this.lblTransferObject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTransferObject.Visible = false;
            // 
            // lblUser
            // 
            this.tlpAdvData.SetColumnSpan(this.lblUser, 2);
            this.lblUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUser.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblUser.Location = new System.Drawing.Point(3, 0);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(149, 20);
            this.lblUser.TabIndex = 27;
            this.lblUser.Text = "Консультант";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvOperation
            // 
            this.dgvOperation.AllowDrop = true;
            this.dgvOperation.AllowUserToAddRows = false;
            this.dgvOperation.AllowUserToOrderColumns = true;
            this.dgvOperation.AllowUserToResizeRows = false;
            this.dgvOperation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvOperation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOperation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOpen});
            this.dgvOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOperation.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvOperation.Enabled = false;
            this.dgvOperation.Location = new System.Drawing.Point(0, 0);
            this.dgvOperation.Margin = new System.Windows.Forms.Padding(0);
            this.dgvOperation.Name = "dgvOperation";
            this.dgvOperation.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvOperation.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvOperation.Size = new System.Drawing.Size(862, 124);
            this.dgvOperation.TabIndex = 6;
            this.dgvOperation.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOperation_CellClick);
            this.dgvOperation.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellContentClick);
            this.dgvOperation.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOperation_CellEndEdit);
            this.dgvOperation.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOperation_CellMouseDoubleClick);
            this.dgvOperation.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOperation_CellMouseDown);
            this.dgvOperation.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvCurrent_CellValidating);
            this.dgvOperation.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOperation_ColumnHeaderMouseClick);
            this.dgvOperation.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCurrent_DataError);
            this.dgvOperation.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvCurrent_EditingControlShowing);
            this.dgvOperation.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOperation_RowHeaderMouseClick);
            this.dgvOperation.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DataGridView_RowPrePaint);
            this.dgvOperation.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvCurrent_UserDeletingRow);
            this.dgvOperation.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvOperation_DragDrop);
            this.dgvOperation.DragOver += new System.Windows.Forms.DragEventHandler(this.dgvOperation_DragOver);
            this.dgvOperation.Layout += new System.Windows.Forms.LayoutEventHandler(this.dgvOperation_Layout);
            this.dgvOperation.Leave += new System.EventHandler(this.dgvOperation_Leave);
            this.dgvOperation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvOperation_MouseClick);
            // 
            // colOpen
            // 
            this.colOpen.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.DarkOrange;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.NullValue = "...";
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.DarkOrange;
            this.colOpen.DefaultCellStyle = dataGridViewCellStyle1;
            this.colOpen.FillWeight = 20F;
            this.colOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colOpen.HeaderText = "";
            this.colOpen.MinimumWidth = 20;
            this.colOpen.Name = "colOpen";
            this.colOpen.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colOpen.Text = "";
            this.colOpen.Width = 20;
            // 
            // pBottomInfo
            // 
            this.pBottomInfo.Controls.Add(this.ktbNote);
            this.pBottomInfo.Controls.Add(this.dtpDateOperation);
            this.pBottomInfo.Controls.Add(this.kdbRefresh);
            this.pBottomInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottomInfo.Location = new System.Drawing.Point(0, 328);
            this.pBottomInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pBottomInfo.Name = "pBottomInfo";
            this.pBottomInfo.Size = new System.Drawing.Size(864, 21);
            this.pBottomInfo.TabIndex = 7;
            // 
            // ktbNote
            // 
            this.ktbNote.CueHint.Color1 = System.Drawing.Color.DarkGray;
            this.ktbNote.CueHint.CueHintText = "Примечание не указано";
            this.ktbNote.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbNote.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbNote.Location = new System.Drawing.Point(112, 0);
            this.ktbNote.MaxLength = 255;
            this.ktbNote.MinimumSize = new System.Drawing.Size(0, 21);
            this.ktbNote.Name = "ktbNote";
            this.ktbNote.Size = new System.Drawing.Size(554, 21);
            this.ktbNote.StateCommon.Back.Color1 = System.Drawing.Color.LemonChiffon;
            this.ktbNote.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbNote.TabIndex = 44;
            // 
            // dtpDateOperation
            // 
            this.dtpDateOperation.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.dtpDateOperation.Dock = System.Windows.Forms.DockStyle.Right;
            this.dtpDateOperation.Enabled = false;
            this.dtpDateOperation.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateOperation.Location = new System.Drawing.Point(666, 0);
            this.dtpDateOperation.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.dtpDateOperation.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpDateOperation.Name = "dtpDateOperation";
            this.dtpDateOperation.Size = new System.Drawing.Size(198, 21);
            this.dtpDateOperation.TabIndex = 29;
            this.dtpDateOperation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpDateOperation_KeyDown);
            this.dtpDateOperation.Leave += new System.EventHandler(this.dtpDateOperation_Leave);
            // 
            // kdbRefresh
            // 
            this.kdbRefresh.Dock = System.Windows.Forms.DockStyle.Left;
            this.kdbRefresh.KryptonContextMenu = this.kcmMain;
            this.kdbRefresh.Location = new System.Drawing.Point(0, 0);
            this.kdbRefresh.Name = "kdbRefresh";
            this.kdbRefresh.PaletteMode = ((Krypton.Toolkit.PaletteMode)(31));
            this.kdbRefresh.Size = new System.Drawing.Size(112, 21);
            this.kdbRefresh.TabIndex = 7;
            this.kdbRefresh.Values.Text = "Обновить";
            this.kdbRefresh.Click += new System.EventHandler(this.kdbRefresh_Click);
            // 
            // kcmMain
            // 
            this.kcmMain.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuHeading1,
            this.kryptonContextMenuItems1});
            this.kcmMain.PaletteMode = ((Krypton.Toolkit.PaletteMode)(31));
            // 
            // kryptonContextMenuHeading1
            // 
            this.kryptonContextMenuHeading1.ExtraText = "";
            this.kryptonContextMenuHeading1.Text = "Обновление";
            // 
            // kryptonContextMenuItems1
            // 
            this.kryptonContextMenuItems1.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kcmiRefresh,
            this.kcmiRefreshCurrencies});
            // 
            // kcmiRefresh
            // 
            this.kcmiRefresh.Image = ((System.Drawing.Image)(resources.GetObject("kcmiRefresh.Image")));
            this.kcmiRefresh.Text = "Справочника товаров";
            // 
            // kcmiRefreshCurrencies
            // 
            this.kcmiRefreshCurrencies.Image = global::LormeVan.UI.Properties.Resources.Currency32;
            this.kcmiRefreshCurrencies.Text = "Курса валют";
            // 
            // ofdImportFile
            // 
            this.ofdImportFile.Filter = "CSV файл|*.csv|Все файлы|*.*";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.khgCommon, 0, 0);
            this.tlpMain.Controls.Add(this.pBottomInfo, 0, 2);
            this.tlpMain.Controls.Add(this.scMain, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tlpMain.Size = new System.Drawing.Size(864, 349);
            this.tlpMain.TabIndex = 8;
            // 
            // khgCommon
            // 
            this.khgCommon.AllowButtonSpecToolTipPriority = true;
            this.khgCommon.AllowButtonSpecToolTips = true;
            this.khgCommon.AutoCollapseArrow = false;
            this.khgCommon.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.bshgGroupsInventory,
            this.bshgCalcPrice,
            this.bshgDocFile,
            this.bshgCommonArrow,
            this.bshgReceiptEmailSMS,
            this.bshgSelectAttribute,
            this.bshgChangePrepay,
            this.bshgEnterQuantity,
            this.bshgPrintDocs,
            this.bshgAutoSave,
            this.bshgSave,
            this.bshgSaveApply});
            this.khgCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgCommon.Location = new System.Drawing.Point(0, 0);
            this.khgCommon.Margin = new System.Windows.Forms.Padding(0);
            this.khgCommon.Name = "khgCommon";
            this.khgCommon.PaletteMode = ((Krypton.Toolkit.PaletteMode)(31));
            // 
            // khgCommon.Panel
            // 
            this.khgCommon.Panel.Controls.Add(this.tlpCommon);
            this.khgCommon.Size = new System.Drawing.Size(864, 175);
            this.khgCommon.StateCommon.HeaderPrimary.ButtonPadding = new System.Windows.Forms.Padding(0);
            this.khgCommon.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgCommon.StateCommon.HeaderPrimary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.khgCommon.StateCommon.HeaderSecondary.Content.LongText.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgCommon.StateCommon.HeaderSecondary.Content.Padding = new System.Windows.Forms.Padding(-1, -1, 0, -1);
            this.khgCommon.StateCommon.HeaderSecondary.Content.ShortText.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgCommon.StateCommon.HeaderSecondary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.khgCommon.TabIndex = 0;
            this.khgCommon.ValuesPrimary.Heading = "Приход";
            this.khgCommon.ValuesPrimary.Image = null;
            this.khgCommon.ValuesSecondary.Heading = "";
            // 
            // bshgGroupsInventory
            // 
            this.bshgGroupsInventory.Enabled = ((Krypton.Toolkit.ButtonEnabled)(2));
            this.bshgGroupsInventory.Image = global::LormeVan.UI.Properties.Resources.Goods;
            this.bshgGroupsInventory.Text = "Группы переучёта";
            this.bshgGroupsInventory.ToolTipBody = "Полный переучёт будет проведён только в рамках выбранных групп.\r\nДля сброса ранее выбранных групп нажмите кнопку ещё раз туже кнопку.\r\nОпция доступна только для полного переучёта.";
            this.bshgGroupsInventory.ToolTipImage = global::LormeVan.UI.Properties.Resources.Goods;
            this.bshgGroupsInventory.ToolTipStyle = ((Krypton.Toolkit.LabelStyle)(10));
            this.bshgGroupsInventory.ToolTipTitle = "Группы для переучёта";
            this.bshgGroupsInventory.UniqueName = "9374c665c4fa4e0d8d7cd2ecef5f82da";
            this.bshgGroupsInventory.Visible = false;
            this.bshgGroupsInventory.Click += new System.EventHandler(this.tsmiGroupsInventory_Click);
            // 
            // bshgCalcPrice
            // 
            this.bshgCalcPrice.Enabled = ((Krypton.Toolkit.ButtonEnabled)(2));
            this.bshgCalcPrice.Image = global::LormeVan.UI.Properties.Resources.GoodsQuantity;
            this.bshgCalcPrice.Text = "Изменение цен";
            this.bshgCalcPrice.ToolTipBody = "Позволяет изменить цены товарам в операции по определённым условиям.\r\nОпция доступа, если в операции присутствуют строки с товарами.";
            this.bshgCalcPrice.ToolTipImage = global::LormeVan.UI.Properties.Resources.GoodsQuantity;
            this.bshgCalcPrice.ToolTipStyle = ((Krypton.Toolkit.LabelStyle)(10));
            this.bshgCalcPrice.ToolTipTitle = "Изменение цен";
            this.bshgCalcPrice.UniqueName = "077f51c5746b406983804fc305e58320";
            this.bshgCalcPrice.Click += new System.EventHandler(this.tsmiCalcPrice_Click);
            // 
            // bshgDocFile
            // 
            this.bshgDocFile.Image = global::LormeVan.UI.Properties.Resources.Operations;
            this.bshgDocFile.Text = "Файл";
            this.bshgDocFile.ToolTipBody = "Опция позволяет прикрепить, какой-либо документ к операции.\r\nОбратите внимание, что хранится только путь до файла,  сам файл не сохраняется в базе данных.";
            this.bshgDocFile.ToolTipImage = global::LormeVan.UI.Properties.Resources.Operations;
            this.bshgDocFile.ToolTipStyle = ((Krypton.Toolkit.LabelStyle)(10));
            this.bshgDocFile.ToolTipTitle = "Файл к операции";
            this.bshgDocFile.UniqueName = "374418ae24e14e7c88b269c16a6a78cb";
            this.bshgDocFile.Click += new System.EventHandler(this.bshgDocFile_Click);
            // 
            // bshgCommonArrow
            // 
            this.bshgCommonArrow.ToolTipTitle = "Свернуть\\развернуть панель";
            this.bshgCommonArrow.Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.bshgCommonArrow.UniqueName = "4bbeb835bc954e22a8ec9e9aa7840803";
            this.bshgCommonArrow.Click += new System.EventHandler(this.bshgCommonArrow_Click);
            // 
            // bshgReceiptEmailSMS
            // 
            this.bshgReceiptEmailSMS.Checked = Krypton.Toolkit.ButtonCheckState.Checked;
            this.bshgReceiptEmailSMS.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgReceiptEmailSMS.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgReceiptEmailSMS.Image = ((System.Drawing.Image)(resources.GetObject("bshgReceiptEmailSMS.Image")));
            this.bshgReceiptEmailSMS.ImageStates.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bshgReceiptEmailSMS.ImageStates.ImageCheckedNormal")));
            this.bshgReceiptEmailSMS.ImageStates.ImageCheckedTracking = ((System.Drawing.Image)(resources.GetObject("bshgReceiptEmailSMS.ImageStates.ImageCheckedTracking")));
            this.bshgReceiptEmailSMS.Text = "Электронный чек";
            this.bshgReceiptEmailSMS.ToolTipBody = "При установленной опции, при сохранении операции будет открыто окно для ввода email или телефона клиента для отправки электронного чека.";
            this.bshgReceiptEmailSMS.ToolTipStyle = ((Krypton.Toolkit.LabelStyle)(10));
            this.bshgReceiptEmailSMS.ToolTipTitle = "Электронный чек";
            this.bshgReceiptEmailSMS.UniqueName = "38239ffe1b1f43c5952148a50ed4ca0e";
            this.bshgReceiptEmailSMS.Visible = false;
            // 
            // bshgSelectAttribute
            // 
            this.bshgSelectAttribute.Checked = Krypton.Toolkit.ButtonCheckState.Checked;
            this.bshgSelectAttribute.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgSelectAttribute.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgSelectAttribute.Image = ((System.Drawing.Image)(resources.GetObject("bshgSelectAttribute.Image")));
            this.bshgSelectAttribute.ImageStates.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bshgSelectAttribute.ImageStates.ImageCheckedNormal")));
            this.bshgSelectAttribute.ImageStates.ImageCheckedTracking = ((System.Drawing.Image)(resources.GetObject("bshgSelectAttribute.ImageStates.ImageCheckedTracking")));
            this.bshgSelectAttribute.Text = "Выбор характеристик";
            this.bshgSelectAttribute.ToolTipBody = "Опция отмечена:\r\nБудет доступен выбор характеристики товара при его добавлении.\r\nОпция не отмечена:\r\nПосле выбора товара, характеристики для него будет создана автоматически.";
            this.bshgSelectAttribute.ToolTipStyle = ((Krypton.Toolkit.LabelStyle)(10));
            this.bshgSelectAttribute.ToolTipTitle = "Ручной выбор характеристики";
            this.bshgSelectAttribute.UniqueName = "1c53b1b7888f4e63a6848d683b539ac5";
            this.bshgSelectAttribute.Visible = false;
            // 
            // bshgChangePrepay
            // 
            this.bshgChangePrepay.Checked = Krypton.Toolkit.ButtonCheckState.Checked;
            this.bshgChangePrepay.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgChangePrepay.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgChangePrepay.Image = ((System.Drawing.Image)(resources.GetObject("bshgChangePrepay.Image")));
            this.bshgChangePrepay.ImageStates.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bshgChangePrepay.ImageStates.ImageCheckedNormal")));
            this.bshgChangePrepay.ImageStates.ImageCheckedTracking = ((System.Drawing.Image)(resources.GetObject("bshgChangePrepay.ImageStates.ImageCheckedTracking")));
            this.bshgChangePrepay.Text = "Изменить предоплату";
            this.bshgChangePrepay.UniqueName = "15d1e95e1838498e978ae90650bb5c90";
            this.bshgChangePrepay.Visible = false;
            // 
            // bshgEnterQuantity
            // 
            this.bshgEnterQuantity.Checked = Krypton.Toolkit.ButtonCheckState.Checked;
            this.bshgEnterQuantity.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgEnterQuantity.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgEnterQuantity.Image = ((System.Drawing.Image)(resources.GetObject("bshgEnterQuantity.Image")));
            this.bshgEnterQuantity.ImageStates.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bshgEnterQuantity.ImageStates.ImageCheckedNormal")));
            this.bshgEnterQuantity.ImageStates.ImageCheckedTracking = ((System.Drawing.Image)(resources.GetObject("bshgEnterQuantity.ImageStates.ImageCheckedTracking")));
            this.bshgEnterQuantity.Text = "Кол-во после штрихкода";
            this.bshgEnterQuantity.ToolTipBody = "При установленной опции после сканирования штрихкода и добавления товара в операцию будет открыто окно для ввода количества.";
            this.bshgEnterQuantity.ToolTipStyle = ((Krypton.Toolkit.LabelStyle)(10));
            this.bshgEnterQuantity.ToolTipTitle = "Ввод количества после штрихкода";
            this.bshgEnterQuantity.UniqueName = "45051e0851aa4b8898a119177aa9f0fb";
            // 
            // bshgPrintDocs
            // 
            this.bshgPrintDocs.Checked = Krypton.Toolkit.ButtonCheckState.Unchecked;
            this.bshgPrintDocs.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgPrintDocs.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgPrintDocs.Image = ((System.Drawing.Image)(resources.GetObject("bshgPrintDocs.Image")));
            this.bshgPrintDocs.ImageStates.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bshgPrintDocs.ImageStates.ImageCheckedNormal")));
            this.bshgPrintDocs.ImageStates.ImageCheckedTracking = ((System.Drawing.Image)(resources.GetObject("bshgPrintDocs.ImageStates.ImageCheckedTracking")));
            this.bshgPrintDocs.Text = "Печать документов";
            this.bshgPrintDocs.ToolTipBody = "При сохранении операции будут подготовлены печатные формы документов по текущей операции.";
            this.bshgPrintDocs.ToolTipStyle = ((Krypton.Toolkit.LabelStyle)(10));
            this.bshgPrintDocs.ToolTipTitle = "Печать документов";
            this.bshgPrintDocs.UniqueName = "2d08ea35f9a6493c8ff1fd8d538249c9";
            // 
            // bshgAutoSave
            // 
            this.bshgAutoSave.Checked = Krypton.Toolkit.ButtonCheckState.Checked;
            this.bshgAutoSave.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgAutoSave.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgAutoSave.Image = ((System.Drawing.Image)(resources.GetObject("bshgAutoSave.Image")));
            this.bshgAutoSave.ImageStates.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bshgAutoSave.ImageStates.ImageCheckedNormal")));
            this.bshgAutoSave.ImageStates.ImageCheckedTracking = ((System.Drawing.Image)(resources.GetObject("bshgAutoSave.ImageStates.ImageCheckedTracking")));
            this.bshgAutoSave.Text = "Автосохранение";
            this.bshgAutoSave.ToolTipBody = "При установленной опции выполняется автоматическое сохранение операции, как черновика, через определённый интервал времени";
            this.bshgAutoSave.ToolTipStyle = ((Krypton.Toolkit.LabelStyle)(10));
            this.bshgAutoSave.ToolTipTitle = "Автоматическое сохранение";
            this.bshgAutoSave.UniqueName = "e9960468637c44f389576836b6651b14";
            // 
            // bshgSave
            // 
            this.bshgSave.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgSave.Enabled = ((Krypton.Toolkit.ButtonEnabled)(2));
            this.bshgSave.Image = global::LormeVan.UI.Properties.Resources.btnSave;
            this.bshgSave.Text = "Сохранить";
            this.bshgSave.ToolTipBody = "Операция будет сохранена, как черновик и не будет участвовать в расчётах количеств если тип операции это подразумевал.";
            this.bshgSave.ToolTipImage = global::LormeVan.UI.Properties.Resources.btnSave;
            this.bshgSave.ToolTipStyle = ((Krypton.Toolkit.LabelStyle)(10));
            this.bshgSave.ToolTipTitle = "Сохранить в черновик";
            this.bshgSave.UniqueName = "778747556d1b49bdb5d84fad92f72f18";
            this.bshgSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // bshgSaveApply
            // 
            this.bshgSaveApply.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgSaveApply.Enabled = ((Krypton.Toolkit.ButtonEnabled)(2));
            this.bshgSaveApply.Image = global::LormeVan.UI.Properties.Resources.btnSaveOK;
            this.bshgSaveApply.Text = "Сохранить и провести";
            this.bshgSaveApply.ToolTipBody = "Сохраняет документ в базе данных.\r\n[F9]";
            this.bshgSaveApply.ToolTipImage = global::LormeVan.UI.Properties.Resources.btnSaveOK;
            this.bshgSaveApply.ToolTipStyle = ((Krypton.Toolkit.LabelStyle)(10));
            this.bshgSaveApply.ToolTipTitle = "Сохранить и провести";
            this.bshgSaveApply.UniqueName = "d78af09e840c477dac9b68a6546118da";
            this.bshgSaveApply.Click += new System.EventHandler(this.tsbSaveApply_Click);
            // 
            // tlpCommon
            // 
            this.tlpCommon.BackColor = System.Drawing.Color.Transparent;
            this.tlpCommon.ColumnCount = 4;
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tlpCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCommon.Controls.Add(this.tlpTop, 3, 0);
            this.tlpCommon.Controls.Add(this.tlpAdvData, 1, 0);
            this.tlpCommon.Controls.Add(this.tlpCommonData, 0, 0);
            this.tlpCommon.Controls.Add(this.flpOptions, 2, 0);
            this.tlpCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCommon.Location = new System.Drawing.Point(0, 0);
            this.tlpCommon.Name = "tlpCommon";
            this.tlpCommon.RowCount = 1;
            this.tlpCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommon.Size = new System.Drawing.Size(862, 115);
            this.tlpCommon.TabIndex = 23;
            // 
            // tlpAdvData
            // 
            this.tlpAdvData.ColumnCount = 2;
            this.tlpAdvData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAdvData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAdvData.Controls.Add(this.ktbUser, 0, 1);
            this.tlpAdvData.Controls.Add(this.lblUser, 0, 0);
            this.tlpAdvData.Controls.Add(this.lblDocInNote, 0, 2);
            this.tlpAdvData.Controls.Add(this.ktbDocInNote, 0, 3);
            this.tlpAdvData.Controls.Add(this.lblDocInDate, 1, 2);
            this.tlpAdvData.Controls.Add(this.kdtpDocInDate, 1, 3);
            this.tlpAdvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAdvData.Location = new System.Drawing.Point(155, 0);
            this.tlpAdvData.Margin = new System.Windows.Forms.Padding(0);
            this.tlpAdvData.Name = "tlpAdvData";
            this.tlpAdvData.RowCount = 7;
            this.tlpAdvData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAdvData.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAdvData.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAdvData.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAdvData.Size = new System.Drawing.Size(155, 115);
            this.tlpAdvData.TabIndex = 24;
            // 
            // ktbUser
            // 
            this.ktbUser.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaSelectUser});
            this.tlpAdvData.SetColumnSpan(this.ktbUser, 2);
            this.ktbUser.CueHint.Color1 = System.Drawing.Color.DarkGray;
            this.ktbUser.CueHint.CueHintText = "Консультант не выбран";
            this.ktbUser.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbUser.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbUser.Location = new System.Drawing.Point(3, 20);
            this.ktbUser.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ktbUser.Name = "ktbUser";
            this.ktbUser.Size = new System.Drawing.Size(149, 24);
            this.ktbUser.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbUser.TabIndex = 4;
            this.ktbUser.Click += new System.EventHandler(this.TextBox_Click);
            this.ktbUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbUser_KeyDown);
            // 
            // bsaSelectUser
            // 
            this.bsaSelectUser.Text = "...";
            this.bsaSelectUser.UniqueName = "8b04d360e94648c09521e1a7cd6a47fc";
            this.bsaSelectUser.Click += new System.EventHandler(this.bsaSelectUser_Click);
            // 
            // ktbDocInNote
            // 
            this.ktbDocInNote.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaClearNoteTTN});
            this.ktbDocInNote.CueHint.CueHintText = "";
            this.ktbDocInNote.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbDocInNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbDocInNote.Location = new System.Drawing.Point(3, 67);
            this.ktbDocInNote.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ktbDocInNote.MaxLength = 50;
            this.ktbDocInNote.MinimumSize = new System.Drawing.Size(0, 24);
            this.ktbDocInNote.Name = "ktbDocInNote";
            this.ktbDocInNote.Size = new System.Drawing.Size(71, 24);
            this.ktbDocInNote.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbDocInNote.TabIndex = 46;
            this.ktbDocInNote.WordWrap = false;
            // 
            // bsaClearNoteTTN
            // 
            this.bsaClearNoteTTN.Image = ((System.Drawing.Image)(resources.GetObject("bsaClearNoteTTN.Image")));
            this.bsaClearNoteTTN.UniqueName = "b25baae5e82e43678d4b0ceeea987762";
            this.bsaClearNoteTTN.Click += new System.EventHandler(this.bsaClearNoteTTN_Click);
            // 
            // kdtpDocInDate
            // 
            this.kdtpDocInDate.CalendarTodayDate = new System.DateTime(2025, 1, 22, 0, 0, 0, 0);
            this.kdtpDocInDate.CalendarTodayText = "Сегодня:";
            this.kdtpDocInDate.CustomFormat = "dd.MM.yyyy";
            this.kdtpDocInDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kdtpDocInDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.kdtpDocInDate.Location = new System.Drawing.Point(80, 67);
            this.kdtpDocInDate.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.kdtpDocInDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.kdtpDocInDate.MinimumSize = new System.Drawing.Size(0, 24);
            this.kdtpDocInDate.Name = "kdtpDocInDate";
            this.kdtpDocInDate.Size = new System.Drawing.Size(72, 24);
            this.kdtpDocInDate.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kdtpDocInDate.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 9F);
            this.kdtpDocInDate.TabIndex = 45;
            // 
            // tlpCommonData
            // 
            this.tlpCommonData.BackColor = System.Drawing.Color.Transparent;
            this.tlpCommonData.ColumnCount = 1;
            this.tlpCommonData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommonData.Controls.Add(this.ktbTransferObject, 0, 5);
            this.tlpCommonData.Controls.Add(this.ktbPartner, 0, 1);
            this.tlpCommonData.Controls.Add(this.lblTransferObject, 0, 4);
            this.tlpCommonData.Controls.Add(this.chbPartner, 0, 0);
            this.tlpCommonData.Controls.Add(this.tcObjectOrganization, 0, 2);
            this.tlpCommonData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCommonData.Location = new System.Drawing.Point(0, 0);
            this.tlpCommonData.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCommonData.Name = "tlpCommonData";
            this.tlpCommonData.RowCount = 7;
            this.tlpCommonData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCommonData.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommonData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCommonData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpCommonData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCommonData.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommonData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommonData.Size = new System.Drawing.Size(155, 115);
            this.tlpCommonData.TabIndex = 22;
            // 
            // ktbTransferObject
            // 
            this.ktbTransferObject.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ktbTransferObject.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.ktbTransferObject.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaSelectTransferObject});
            this.ktbTransferObject.CueHint.Color1 = System.Drawing.Color.Silver;
            this.ktbTransferObject.CueHint.CueHintText = "Объект не выбран";
            this.ktbTransferObject.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbTransferObject.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbTransferObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbTransferObject.Location = new System.Drawing.Point(3, 113);
            this.ktbTransferObject.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ktbTransferObject.Name = "ktbTransferObject";
            this.ktbTransferObject.Size = new System.Drawing.Size(149, 24);
            this.ktbTransferObject.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbTransferObject.TabIndex = 3;
            this.ktbTransferObject.Visible = false;
            this.ktbTransferObject.WordWrap = false;
            this.ktbTransferObject.Click += new System.EventHandler(this.TextBox_Click);
            this.ktbTransferObject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectedObject_KeyDown);
            // 
            // bsaSelectTransferObject
            // 
            this.bsaSelectTransferObject.Text = "...";
            this.bsaSelectTransferObject.UniqueName = "a879d70c87f4497b9e0cdf2867954708";
            this.bsaSelectTransferObject.Click += new System.EventHandler(this.btnSelectTransferObject_Click);
            // 
            // ktbPartner
            // 
            this.ktbPartner.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ktbPartner.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.ktbPartner.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaSelectPartner});
            this.ktbPartner.CueHint.Color1 = System.Drawing.Color.DarkGray;
            this.ktbPartner.CueHint.CueHintText = "Партнёр не выбран";
            this.ktbPartner.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbPartner.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbPartner.Location = new System.Drawing.Point(3, 20);
            this.ktbPartner.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ktbPartner.Name = "ktbPartner";
            this.ktbPartner.Size = new System.Drawing.Size(149, 24);
            this.ktbPartner.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbPartner.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbPartner.TabIndex = 1;
            this.ktbPartner.WordWrap = false;
            this.ktbPartner.Click += new System.EventHandler(this.TextBox_Click);
            this.ktbPartner.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPartner_KeyDown);
            // 
            // bsaSelectPartner
            // 
            this.bsaSelectPartner.Text = "...";
            this.bsaSelectPartner.UniqueName = "e553a2177fbb4ce0813cd6570925407e";
            this.bsaSelectPartner.Click += new System.EventHandler(this.btnSelectPartner_Click);
            // 
            // chbPartner
            // 
            this.chbPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbPartner.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbPartner.Location = new System.Drawing.Point(3, 0);
            this.chbPartner.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chbPartner.Name = "chbPartner";
            this.chbPartner.Size = new System.Drawing.Size(149, 20);
            this.chbPartner.TabIndex = 4;
            this.chbPartner.Text = "Партнёр";
            this.ttMain.SetToolTip(this.chbPartner, "Если опция отмечена и партнёр не найден будет открыт диалог выбора действия.");
            this.chbPartner.UseVisualStyleBackColor = true;
            this.chbPartner.Click += new System.EventHandler(this.chbPartner_Click);
            // 
            // tcObjectOrganization
            // 
            this.tcObjectOrganization.Controls.Add(this.tpObject);
            this.tcObjectOrganization.Controls.Add(this.tpOrganization);
            this.tcObjectOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcObjectOrganization.ItemSize = new System.Drawing.Size(55, 18);
            this.tcObjectOrganization.Location = new System.Drawing.Point(3, 47);
            this.tcObjectOrganization.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            this.tcObjectOrganization.Name = "tcObjectOrganization";
            this.tcObjectOrganization.Padding = new System.Drawing.Point(0, 0);
            this.tlpCommonData.SetRowSpan(this.tcObjectOrganization, 2);
            this.tcObjectOrganization.SelectedIndex = 0;
            this.tcObjectOrganization.Size = new System.Drawing.Size(150, 46);
            this.tcObjectOrganization.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tcObjectOrganization.TabIndex = 8;
            // 
            // tpObject
            // 
            this.tpObject.Controls.Add(this.ktbObject);
            this.tpObject.Location = new System.Drawing.Point(4, 22);
            this.tpObject.Margin = new System.Windows.Forms.Padding(0);
            this.tpObject.Name = "tpObject";
            this.tpObject.Size = new System.Drawing.Size(142, 20);
            this.tpObject.TabIndex = 0;
            this.tpObject.Text = "Объект";
            this.tpObject.UseVisualStyleBackColor = true;
            // 
            // ktbObject
            // 
            this.ktbObject.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ktbObject.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.ktbObject.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaSelectObject});
            this.ktbObject.CueHint.Color1 = System.Drawing.Color.DarkGray;
            this.ktbObject.CueHint.CueHintText = "Объект не выбран";
            this.ktbObject.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbObject.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbObject.Location = new System.Drawing.Point(0, 0);
            this.ktbObject.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ktbObject.Name = "ktbObject";
            this.ktbObject.Size = new System.Drawing.Size(142, 22);
            this.ktbObject.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.None;
            this.ktbObject.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbObject.TabIndex = 2;
            this.ktbObject.WordWrap = false;
            this.ktbObject.Click += new System.EventHandler(this.TextBox_Click);
            this.ktbObject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectedObject_KeyDown);
            // 
            // bsaSelectObject
            // 
            this.bsaSelectObject.Text = "...";
            this.bsaSelectObject.UniqueName = "a96feb0be3cf40c3bf16912ed2392356";
            this.bsaSelectObject.Click += new System.EventHandler(this.btnSelectObject_Click);
            // 
            // tpOrganization
            // 
            this.tpOrganization.Controls.Add(this.ktbOrganization);
            this.tpOrganization.Location = new System.Drawing.Point(4, 22);
            this.tpOrganization.Margin = new System.Windows.Forms.Padding(0);
            this.tpOrganization.Name = "tpOrganization";
            this.tpOrganization.Size = new System.Drawing.Size(142, 20);
            this.tpOrganization.TabIndex = 1;
            this.tpOrganization.Text = "Организация";
            this.tpOrganization.UseVisualStyleBackColor = true;
            // 
            // ktbOrganization
            // 
            this.ktbOrganization.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ktbOrganization.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.ktbOrganization.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaSelectOrganization});
            this.ktbOrganization.CueHint.Color1 = System.Drawing.Color.DarkGray;
            this.ktbOrganization.CueHint.CueHintText = "Организация не выбрана";
            this.ktbOrganization.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbOrganization.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbOrganization.Location = new System.Drawing.Point(0, 0);
            this.ktbOrganization.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ktbOrganization.Name = "ktbOrganization";
            this.ktbOrganization.Size = new System.Drawing.Size(142, 22);
            this.ktbOrganization.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.None;
            this.ktbOrganization.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbOrganization.TabIndex = 48;
            this.ktbOrganization.WordWrap = false;
            this.ktbOrganization.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ktbOrganization_KeyDown);
            // 
            // bsaSelectOrganization
            // 
            this.bsaSelectOrganization.Text = "...";
            this.bsaSelectOrganization.UniqueName = "a96feb0be3cf40c3bf16912ed2392356";
            this.bsaSelectOrganization.Click += new System.EventHandler(this.bsaSelectOrganization_Click);
            // 
            // flpOptions
            // 
            this.flpOptions.Controls.Add(this.lblInventoryOptions);
            this.flpOptions.Controls.Add(this.chbFullInventory);
            this.flpOptions.Controls.Add(this.chbMarksInventory);
            this.flpOptions.Controls.Add(this.chbChangePrice);
            this.flpOptions.Controls.Add(this.chbFastCreateGood);
            this.flpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpOptions.Location = new System.Drawing.Point(310, 0);
            this.flpOptions.Margin = new System.Windows.Forms.Padding(0);
            this.flpOptions.Name = "flpOptions";
            this.flpOptions.Size = new System.Drawing.Size(240, 115);
            this.flpOptions.TabIndex = 43;
            // 
            // lblInventoryOptions
            // 
            this.lblInventoryOptions.BackColor = System.Drawing.Color.Transparent;
            this.lblInventoryOptions.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInventoryOptions.ForeColor = System.Drawing.Color.Black;
            this.lblInventoryOptions.Location = new System.Drawing.Point(0, 0);
            this.lblInventoryOptions.Margin = new System.Windows.Forms.Padding(0);
            this.lblInventoryOptions.Name = "lblInventoryOptions";
            this.lblInventoryOptions.Size = new System.Drawing.Size(111, 19);
            this.lblInventoryOptions.TabIndex = 45;
            this.lblInventoryOptions.Text = "Опции:";
            this.lblInventoryOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbFullInventory
            // 
            this.chbFullInventory.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbFullInventory.Location = new System.Drawing.Point(3, 19);
            this.chbFullInventory.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbFullInventory.Name = "chbFullInventory";
            this.chbFullInventory.Size = new System.Drawing.Size(205, 22);
            this.chbFullInventory.TabIndex = 0;
            this.chbFullInventory.Text = "Полный переучёт";
            this.ttMain.SetToolTip(this.chbFullInventory, "При сохранении операции будет выполнено полный переучёт. Все товары которые не попали в переучёт будет установлено нулевое количество.");
            this.chbFullInventory.UseVisualStyleBackColor = true;
            this.chbFullInventory.Click += new System.EventHandler(this.tsmiFullInventory_Click);
            // 
            // chbMarksInventory
            // 
            this.chbMarksInventory.AutoCheck = false;
            this.chbMarksInventory.Enabled = false;
            this.chbMarksInventory.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbMarksInventory.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chbMarksInventory.Location = new System.Drawing.Point(3, 41);
            this.chbMarksInventory.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbMarksInventory.Name = "chbMarksInventory";
            this.chbMarksInventory.Size = new System.Drawing.Size(182, 22);
            this.chbMarksInventory.TabIndex = 44;
            this.chbMarksInventory.Text = "По маркам ЕГАИС";
            this.ttMain.SetToolTip(this.chbMarksInventory, "Переучёт будет выполняться по акцизным маркам ЕГАИС");
            this.chbMarksInventory.UseVisualStyleBackColor = true;
            this.chbMarksInventory.Click += new System.EventHandler(this.tsmiMarksInventory_Click);
            // 
            // chbChangePrice
            // 
            this.chbChangePrice.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbChangePrice.Location = new System.Drawing.Point(3, 63);
            this.chbChangePrice.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbChangePrice.Name = "chbChangePrice";
            this.chbChangePrice.Size = new System.Drawing.Size(237, 22);
            this.chbChangePrice.TabIndex = 46;
            this.chbChangePrice.Text = "Изменять цены при сохранении";
            this.ttMain.SetToolTip(this.chbChangePrice, "При сохранении операции цены у товаров будут изменены сосгласно операции");
            this.chbChangePrice.UseVisualStyleBackColor = true;
            this.chbChangePrice.Click += new System.EventHandler(this.tsmiChangePrice_Click);
            // 
            // chbFastCreateGood
            // 
            this.chbFastCreateGood.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbFastCreateGood.Location = new System.Drawing.Point(3, 85);
            this.chbFastCreateGood.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbFastCreateGood.Name = "chbFastCreateGood";
            this.chbFastCreateGood.Size = new System.Drawing.Size(237, 22);
            this.chbFastCreateGood.TabIndex = 47;
            this.chbFastCreateGood.Text = "Быстрое создание товаров";
            this.chbFastCreateGood.UseVisualStyleBackColor = true;
            this.chbFastCreateGood.Click += new System.EventHandler(this.tsmiFastCreateGood_Click);
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 175);
            this.scMain.Margin = new System.Windows.Forms.Padding(0);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.khgGridOperations);
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.khgGridSubOperations);
            this.scMain.Panel2Collapsed = true;
            this.scMain.Size = new System.Drawing.Size(864, 153);
            this.scMain.SplitterDistance = 56;
            this.scMain.SplitterWidth = 1;
            this.scMain.TabIndex = 8;
            // 
            // khgGridOperations
            // 
            this.khgGridOperations.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.bshgOpTotalMargin,
            this.bshgOpTotalPriceOut,
            this.bshgOpTotalPriceIn,
            this.bshgOpQuantity,
            this.bshgOpRowCount});
            this.khgGridOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgGridOperations.HeaderVisiblePrimary = false;
            this.khgGridOperations.Location = new System.Drawing.Point(0, 0);
            this.khgGridOperations.Name = "khgGridOperations";
            this.khgGridOperations.PaletteMode = ((Krypton.Toolkit.PaletteMode)(31));
            // 
            // khgGridOperations.Panel
            // 
            this.khgGridOperations.Panel.Controls.Add(this.dgvOperation);
            this.khgGridOperations.Size = new System.Drawing.Size(864, 153);
            this.khgGridOperations.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgGridOperations.StateCommon.HeaderPrimary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.khgGridOperations.TabIndex = 9;
            this.khgGridOperations.ValuesPrimary.Heading = "Состовляющие и рецепты";
            this.khgGridOperations.ValuesPrimary.Image = null;
            this.khgGridOperations.ValuesSecondary.Heading = "";
            // 
            // bshgOpTotalMargin
            // 
            this.bshgOpTotalMargin.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgOpTotalMargin.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgOpTotalMargin.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgOpTotalMargin.Text = "Маржа: 0.00";
            this.bshgOpTotalMargin.UniqueName = "f88f2577cc924bc8b2af286162b303aa";
            // 
            // bshgOpTotalPriceOut
            // 
            this.bshgOpTotalPriceOut.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgOpTotalPriceOut.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgOpTotalPriceOut.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgOpTotalPriceOut.Text = "Сумма (розничные): 0.00";
            this.bshgOpTotalPriceOut.UniqueName = "6cd85284fba14f41bae63e1177cfda9b";
            // 
            // bshgOpTotalPriceIn
            // 
            this.bshgOpTotalPriceIn.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgOpTotalPriceIn.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgOpTotalPriceIn.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgOpTotalPriceIn.Text = "Сумма (приходные): 0.00";
            this.bshgOpTotalPriceIn.UniqueName = "ce90b703df2548838b3aaa874aa338f5";
            // 
            // bshgOpQuantity
            // 
            this.bshgOpQuantity.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgOpQuantity.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgOpQuantity.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgOpQuantity.Text = "Кол-во: 0.000";
            this.bshgOpQuantity.UniqueName = "2a4d2ddb35444d63bcbb7f26de8e238d";
            // 
            // bshgOpRowCount
            // 
            this.bshgOpRowCount.ContextMenuStrip = this.cmsMain;
            this.bshgOpRowCount.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgOpRowCount.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgOpRowCount.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgOpRowCount.Text = "Строк: 0";
            this.bshgOpRowCount.UniqueName = "4f87d7968c704f9fb9f16784e229784c";
            // 
            // cmsMain
            // 
            this.cmsMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCreateAttribute,
            this.добавитьТоварыToolStripMenuItem,
            this.toolStripMenuItem3,
            this.tsmiGroupingPositions,
            this.tsmiReCalcPriceCurrency,
            this.tsmiChaneVatGroup,
            this.toolStripMenuItem4,
            this.tsmiSelectedGoodsInFile});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(296, 172);
            // 
            // tsmiCreateAttribute
            // 
            this.tsmiCreateAttribute.Image = global::LormeVan.UI.Properties.Resources.Plus32;
            this.tsmiCreateAttribute.Name = "tsmiCreateAttribute";
            this.tsmiCreateAttribute.Size = new System.Drawing.Size(295, 26);
            this.tsmiCreateAttribute.Text = "Создать характеристику";
            this.tsmiCreateAttribute.Visible = false;
            this.tsmiCreateAttribute.Click += new System.EventHandler(this.btnCreateAttribute_Click);
            // 
            // добавитьТоварыToolStripMenuItem
            // 
            this.добавитьТоварыToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFillGoodsFromGroups,
            this.tsmiFillGoodsWithMinQuantity});
            this.добавитьТоварыToolStripMenuItem.Image = global::LormeVan.UI.Properties.Resources.Goods;
            this.добавитьТоварыToolStripMenuItem.Name = "добавитьТоварыToolStripMenuItem";
            this.добавитьТоварыToolStripMenuItem.Size = new System.Drawing.Size(295, 26);
            this.добавитьТоварыToolStripMenuItem.Text = "Добавить товары";
            // 
            // tsmiFillGoodsFromGroups
            // 
            this.tsmiFillGoodsFromGroups.Image = global::LormeVan.UI.Properties.Resources.Goods;
            this.tsmiFillGoodsFromGroups.Name = "tsmiFillGoodsFromGroups";
            this.tsmiFillGoodsFromGroups.Size = new System.Drawing.Size(250, 26);
            this.tsmiFillGoodsFromGroups.Text = "Из групп";
            this.tsmiFillGoodsFromGroups.Click += new System.EventHandler(this.tsmiFillGoodsFromGroups_Click);
            // 
            // tsmiFillGoodsWithMinQuantity
            // 
            this.tsmiFillGoodsWithMinQuantity.Image = global::LormeVan.UI.Properties.Resources.GoodsQuantity;
            this.tsmiFillGoodsWithMinQuantity.Name = "tsmiFillGoodsWithMinQuantity";
            this.tsmiFillGoodsWithMinQuantity.Size = new System.Drawing.Size(250, 26);
            this.tsmiFillGoodsWithMinQuantity.Text = "По минимальному количеству";
            this.tsmiFillGoodsWithMinQuantity.Click += new System.EventHandler(this.tsmiFillGoodsWithMinQuantity_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(292, 6);
            // 
            // tsmiGroupingPositions
            // 
            this.tsmiGroupingPositions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiGroupingPositions.Image")));
            this.tsmiGroupingPositions.Name = "tsmiGroupingPositions";
            this.tsmiGroupingPositions.ShortcutKeyDisplayString = "Ctrl + F12";
            this.tsmiGroupingPositions.Size = new System.Drawing.Size(295, 26);
            this.tsmiGroupingPositions.Text = "Сгруппировать позиции";
            this.tsmiGroupingPositions.Click += new System.EventHandler(this.tsmiGroupingPositions_Click);
            // 
            // tsmiReCalcPriceCurrency
            // 
            this.tsmiReCalcPriceCurrency.Image = global::LormeVan.UI.Properties.Resources.Currency32;
            this.tsmiReCalcPriceCurrency.Name = "tsmiReCalcPriceCurrency";
            this.tsmiReCalcPriceCurrency.Size = new System.Drawing.Size(295, 26);
            this.tsmiReCalcPriceCurrency.Text = "Пересчитать цены в другой валюте";
            // 
            // tsmiChaneVatGroup
            // 
            this.tsmiChaneVatGroup.Image = ((System.Drawing.Image)(resources.GetObject("tsmiChaneVatGroup.Image")));
            this.tsmiChaneVatGroup.Name = "tsmiChaneVatGroup";
            this.tsmiChaneVatGroup.Size = new System.Drawing.Size(295, 26);
            this.tsmiChaneVatGroup.Text = "Изменить НДС для товаров в операции";
            this.tsmiChaneVatGroup.Click += new System.EventHandler(this.tsmiChaneVatGroup_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(292, 6);
            // 
            // tsmiSelectedGoodsInFile
            // 
            this.tsmiSelectedGoodsInFile.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSelectedGoodsInFile.Image")));
            this.tsmiSelectedGoodsInFile.Name = "tsmiSelectedGoodsInFile";
            this.tsmiSelectedGoodsInFile.Size = new System.Drawing.Size(295, 26);
            this.tsmiSelectedGoodsInFile.Text = "Заполнить из файла";
            this.tsmiSelectedGoodsInFile.Click += new System.EventHandler(this.tsmiSelectedGoodsInFile_Click);
            // 
            // khgGridSubOperations
            // 
            this.khgGridSubOperations.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.bshgSubOpTotalMargin,
            this.bshgSubOpTotalPriceOut,
            this.bshgSubOpTotalPriceIn,
            this.bshgSubOpQuantity,
            this.bshgSubOpRowCount});
            this.khgGridSubOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgGridSubOperations.Location = new System.Drawing.Point(0, 0);
            this.khgGridSubOperations.Name = "khgGridSubOperations";
            this.khgGridSubOperations.PaletteMode = ((Krypton.Toolkit.PaletteMode)(31));
            // 
            // khgGridSubOperations.Panel
            // 
            this.khgGridSubOperations.Panel.Controls.Add(this.dgvSubOperation);
            this.khgGridSubOperations.Size = new System.Drawing.Size(150, 46);
            this.khgGridSubOperations.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.khgGridSubOperations.StateCommon.HeaderPrimary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.khgGridSubOperations.TabIndex = 102;
            this.khgGridSubOperations.ValuesPrimary.Heading = "Результат или ингредиенты";
            this.khgGridSubOperations.ValuesPrimary.Image = null;
            this.khgGridSubOperations.ValuesSecondary.Heading = "";
            // 
            // bshgSubOpTotalMargin
            // 
            this.bshgSubOpTotalMargin.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgSubOpTotalMargin.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgSubOpTotalMargin.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgSubOpTotalMargin.Text = "Маржа: 0.00";
            this.bshgSubOpTotalMargin.UniqueName = "b8316ef8b38c458584cc5751398e11b5";
            // 
            // bshgSubOpTotalPriceOut
            // 
            this.bshgSubOpTotalPriceOut.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgSubOpTotalPriceOut.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgSubOpTotalPriceOut.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgSubOpTotalPriceOut.Text = "Сумма (розничные): 0.00";
            this.bshgSubOpTotalPriceOut.UniqueName = "4d910a3b33fe4d5ba2861efee6a0e49e";
            // 
            // bshgSubOpTotalPriceIn
            // 
            this.bshgSubOpTotalPriceIn.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgSubOpTotalPriceIn.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgSubOpTotalPriceIn.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgSubOpTotalPriceIn.Text = "Сумма (приходные): 0.00";
            this.bshgSubOpTotalPriceIn.UniqueName = "af4c1f7d79364dee9bd7e3a81466f4c8";
            // 
            // bshgSubOpQuantity
            // 
            this.bshgSubOpQuantity.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgSubOpQuantity.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgSubOpQuantity.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgSubOpQuantity.Text = "Кол-во: 0.000";
            this.bshgSubOpQuantity.UniqueName = "e8112121c53a47b3b0bbef8fb05a19e6";
            // 
            // bshgSubOpRowCount
            // 
            this.bshgSubOpRowCount.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.bshgSubOpRowCount.HeaderLocation = Krypton.Toolkit.HeaderLocation.SecondaryHeader;
            this.bshgSubOpRowCount.Style = Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.bshgSubOpRowCount.Text = "Строк: 0";
            this.bshgSubOpRowCount.UniqueName = "430767359f6a43ecb156acea95f0186d";
            // 
            // dgvSubOperation
            // 
            this.dgvSubOperation.AllowUserToAddRows = false;
            this.dgvSubOperation.AllowUserToDeleteRows = false;
            this.dgvSubOperation.AllowUserToOrderColumns = true;
            this.dgvSubOperation.AllowUserToResizeRows = false;
            this.dgvSubOperation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSubOperation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSubOperation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSubOpen});
            this.dgvSubOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSubOperation.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvSubOperation.Enabled = false;
            this.dgvSubOperation.Location = new System.Drawing.Point(0, 0);
            this.dgvSubOperation.Margin = new System.Windows.Forms.Padding(0);
            this.dgvSubOperation.Name = "dgvSubOperation";
            this.dgvSubOperation.ReadOnly = true;
            this.dgvSubOperation.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvSubOperation.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvSubOperation.Size = new System.Drawing.Size(148, 0);
            this.dgvSubOperation.TabIndex = 100;
            this.dgvSubOperation.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOperation_CellClick);
            this.dgvSubOperation.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellContentClick);
            this.dgvSubOperation.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSubOperation_CellEndEdit);
            this.dgvSubOperation.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvCurrent_CellValidating);
            this.dgvSubOperation.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSubOperation_ColumnHeaderMouseClick);
            this.dgvSubOperation.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCurrent_DataError);
            this.dgvSubOperation.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvCurrent_EditingControlShowing);
            this.dgvSubOperation.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOperation_RowHeaderMouseClick);
            this.dgvSubOperation.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DataGridView_RowPrePaint);
            this.dgvSubOperation.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvCurrent_UserDeletingRow);
            // 
            // colSubOpen
            // 
            this.colSubOpen.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.DarkOrange;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.NullValue = "...";
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DarkOrange;
            this.colSubOpen.DefaultCellStyle = dataGridViewCellStyle2;
            this.colSubOpen.FillWeight = 20F;
            this.colSubOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colSubOpen.HeaderText = "...";
            this.colSubOpen.MinimumWidth = 20;
            this.colSubOpen.Name = "colSubOpen";
            this.colSubOpen.ReadOnly = true;
            this.colSubOpen.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSubOpen.Width = 20;
            // 
            // tAutoSave
            // 
            this.tAutoSave.Interval = 60000;
            this.tAutoSave.Tick += new System.EventHandler(this.tAutoSave_Tick);
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.DarkOrange;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.NullValue = "...";
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.DarkOrange;
            this.dataGridViewButtonColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewButtonColumn1.FillWeight = 20F;
            this.dataGridViewButtonColumn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewButtonColumn1.HeaderText = "";
            this.dataGridViewButtonColumn1.MinimumWidth = 20;
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn1.Text = "";
            this.dataGridViewButtonColumn1.Width = 20;
            // 
            // dataGridViewButtonColumn2
            // 
            this.dataGridViewButtonColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.DarkOrange;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Verdana", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.NullValue = "...";
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.DarkOrange;
            this.dataGridViewButtonColumn2.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewButtonColumn2.FillWeight = 20F;
            this.dataGridViewButtonColumn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewButtonColumn2.HeaderText = "...";
            this.dataGridViewButtonColumn2.MinimumWidth = 20;
            this.dataGridViewButtonColumn2.Name = "dataGridViewButtonColumn2";
            this.dataGridViewButtonColumn2.ReadOnly = true;
            this.dataGridViewButtonColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn2.Width = 20;
            // 
            // tsslSpecialText
            // 
            this.tsslSpecialText.Name = "tsslSpecialText";
            this.tsslSpecialText.Size = new System.Drawing.Size(0, 19);
            // 
            // FOperations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 373);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.ssOperations);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FOperations";
            this.ShowInTaskbar = false;
            this.Text = "FOperations";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FOperations_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FOperations_FormClosed);
            this.Load += new System.EventHandler(this.FOperations_Load);
            this.Shown += new System.EventHandler(this.FOperations_Shown);
            this.ssOperations.ResumeLayout(false);
            this.ssOperations.PerformLayout();
            this.tlpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOperation)).EndInit();
            this.pBottomInfo.ResumeLayout(false);
            this.pBottomInfo.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgCommon.Panel)).EndInit();
            this.khgCommon.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgCommon)).EndInit();
            this.khgCommon.ResumeLayout(false);
            this.tlpCommon.ResumeLayout(false);
            this.tlpAdvData.ResumeLayout(false);
            this.tlpAdvData.PerformLayout();
            this.tlpCommonData.ResumeLayout(false);
            this.tlpCommonData.PerformLayout();
            this.tcObjectOrganization.ResumeLayout(false);
            this.tpObject.ResumeLayout(false);
            this.tpObject.PerformLayout();
            this.tpOrganization.ResumeLayout(false);
            this.tpOrganization.PerformLayout();
            this.flpOptions.ResumeLayout(false);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgGridOperations.Panel)).EndInit();
            this.khgGridOperations.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgGridOperations)).EndInit();
            this.khgGridOperations.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgGridSubOperations.Panel)).EndInit();
            this.khgGridSubOperations.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgGridSubOperations)).EndInit();
            this.khgGridSubOperations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubOperation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
