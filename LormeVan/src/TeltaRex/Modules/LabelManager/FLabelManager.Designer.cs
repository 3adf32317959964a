using System.Windows.Forms;
using Krypton.Toolkit;

namespace LormeVan.TeltaRex.Modules.LabelManager
{
    partial class FLabelManager
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpMethods = new System.Windows.Forms.TabPage();
            this.tlpMethods = new System.Windows.Forms.TableLayoutPanel();
            this.khgMethods = new Krypton.Toolkit.KryptonHeaderGroup();
            this.flpMethods = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSelectedGoods = new System.Windows.Forms.Button();
            this.btnSelectedAttributes = new System.Windows.Forms.Button();
            this.btnGoodsInOperations = new System.Windows.Forms.Button();
            this.btnAllGoods = new System.Windows.Forms.Button();
            this.btnSelectedPartners = new System.Windows.Forms.Button();
            this.btnSelectedUsers = new System.Windows.Forms.Button();
            this.btnAddEditTemplates = new System.Windows.Forms.Button();
            this.pOrganization = new System.Windows.Forms.Panel();
            this.cbOrganization = new System.Windows.Forms.ComboBox();
            this.lblOrganization = new System.Windows.Forms.Label();
            this.tlpIcons = new System.Windows.Forms.TableLayoutPanel();
            this.lblIcons = new System.Windows.Forms.Label();
            this.btnOpenFolderImages = new System.Windows.Forms.Button();
            this.tpSelectedGoods = new System.Windows.Forms.TabPage();
            this.tlpSelectedGoods = new System.Windows.Forms.TableLayoutPanel();
            this.pSearch = new System.Windows.Forms.Panel();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.pOptions = new System.Windows.Forms.Panel();
            this.lblQuantityLabels = new System.Windows.Forms.Label();
            this.cbQuantityLabels = new System.Windows.Forms.ComboBox();
            this.lblPriceGroup = new System.Windows.Forms.Label();
            this.cbPriceGroup = new System.Windows.Forms.ComboBox();
            this.khgGoods = new Krypton.Toolkit.KryptonHeaderGroup();
            this.bshgGroups = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.tlpSelectItems = new System.Windows.Forms.TableLayoutPanel();
            this.dgvDictionary = new System.Windows.Forms.DataGridView();
            this.khgDocLoad = new Krypton.Toolkit.KryptonHeaderGroup();
            this.tlpFilters = new System.Windows.Forms.TableLayoutPanel();
            this.lblTypeOperation = new System.Windows.Forms.Label();
            this.cbTypeOperation = new System.Windows.Forms.ComboBox();
            this.lblObject = new System.Windows.Forms.Label();
            this.cbObjects = new System.Windows.Forms.ComboBox();
            this.lblRange = new System.Windows.Forms.Label();
            this.flpRangeMin = new System.Windows.Forms.FlowLayoutPanel();
            this.lblRangeMin = new System.Windows.Forms.Label();
            this.tbRangeMin = new System.Windows.Forms.TextBox();
            this.flpRangeMax = new System.Windows.Forms.FlowLayoutPanel();
            this.lblRangeMax = new System.Windows.Forms.Label();
            this.tbRangeMax = new System.Windows.Forms.TextBox();
            this.btnLoadGoodsDocuments = new System.Windows.Forms.Button();
            this.tpTemplates = new System.Windows.Forms.TabPage();
            this.tlpTemplates = new System.Windows.Forms.TableLayoutPanel();
            this.khgTemplates = new Krypton.Toolkit.KryptonHeaderGroup();
            this.bshgEditTemplate = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgRefreshTemplates = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.bshgFolderTemplates = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.tlpTemplateItems = new System.Windows.Forms.TableLayoutPanel();
            this.dgvTemplates = new System.Windows.Forms.DataGridView();
            this.colFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblInfoPrint = new System.Windows.Forms.Label();
            this.khgOptions = new Krypton.Toolkit.KryptonHeaderGroup();
            this.lblNewTemplate = new System.Windows.Forms.Label();
            this.cbTemplate = new System.Windows.Forms.ComboBox();
            this.btnCreateTemplate = new System.Windows.Forms.Button();
            this.pBottomButtons = new System.Windows.Forms.Panel();
            this.btnLeftAction = new System.Windows.Forms.Button();
            this.btnRightAction = new System.Windows.Forms.Button();
            this.lblButtonInfo = new System.Windows.Forms.Label();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiEnabledAllPositions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDisabledAllPositions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLine1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiClearSelectedGoods = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsAdvanced = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiPriceTagDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLabelDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAttributePriceTagDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAttributeLabelDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSaveState = new System.Windows.Forms.ToolStripMenuItem();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.Controls.Add(this.tcMain, 0, 0);
            this.tlpMain.Controls.Add(this.pBottomButtons, 0, 1);
            // 
            // tcMain
            // 
            this.tcMain.Name = "tcMain";
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Controls.Add(this.tpMethods);
            this.tcMain.Controls.Add(this.tpSelectedGoods);
            this.tcMain.Controls.Add(this.tpTemplates);
            this.tcMain.Layout += new System.Windows.Forms.LayoutEventHandler(this.tcMain_Layout);
            // 
            // tpMethods
            // 
            this.tpMethods.Name = "tpMethods";
            this.tpMethods.Text = "Данные для печати";
            this.tpMethods.Controls.Add(this.tlpMethods);
            // 
            // tlpMethods
            // 
            this.tlpMethods.Name = "tlpMethods";
            this.tlpMethods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMethods.ColumnCount = 1;
            this.tlpMethods.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMethods.RowCount = 3;
            this.tlpMethods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMethods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMethods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMethods.Controls.Add(this.khgMethods, 0, 0);
            this.tlpMethods.Controls.Add(this.pOrganization, 0, 1);
            this.tlpMethods.Controls.Add(this.tlpIcons, 0, 2);
            // 
            // khgMethods
            // 
            this.khgMethods.Name = "khgMethods";
            this.khgMethods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgMethods.ValuesPrimary.Heading = "Выберите данные для печати";
            this.khgMethods.Panel.Controls.Add(this.flpMethods);
            // 
            // flpMethods
            // 
            this.flpMethods.Name = "flpMethods";
            this.flpMethods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpMethods.AutoScroll = true;
            this.flpMethods.Controls.Add(this.btnSelectedGoods);
            this.flpMethods.Controls.Add(this.btnSelectedAttributes);
            this.flpMethods.Controls.Add(this.btnGoodsInOperations);
            this.flpMethods.Controls.Add(this.btnAllGoods);
            this.flpMethods.Controls.Add(this.btnSelectedPartners);
            this.flpMethods.Controls.Add(this.btnSelectedUsers);
            this.flpMethods.Controls.Add(this.btnAddEditTemplates);
            this.flpMethods.Controls.Add(this.lblButtonInfo);
            // 
            // btnSelectedGoods
            // 
            this.btnSelectedGoods.Name = "btnSelectedGoods";
            this.btnSelectedGoods.Size = new System.Drawing.Size(200, 60);
            this.btnSelectedGoods.Tag = "tpSelectedGoods";
            this.btnSelectedGoods.Text = "Выбранные товары";
            this.btnSelectedGoods.Click += new System.EventHandler(this.btnSelectedGoods_Click);
            this.btnSelectedGoods.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            // 
            // btnSelectedAttributes
            // 
            this.btnSelectedAttributes.Name = "btnSelectedAttributes";
            this.btnSelectedAttributes.Size = new System.Drawing.Size(200, 60);
            this.btnSelectedAttributes.Tag = "tpSelectedGoodsAttributes";
            this.btnSelectedAttributes.Text = "Товары с характеристиками";
            this.btnSelectedAttributes.Click += new System.EventHandler(this.btnSelectedAttributes_Click);
            this.btnSelectedAttributes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            // 
            // btnGoodsInOperations
            // 
            this.btnGoodsInOperations.Name = "btnGoodsInOperations";
            this.btnGoodsInOperations.Size = new System.Drawing.Size(200, 60);
            this.btnGoodsInOperations.Tag = "tpGoodsInOperations";
            this.btnGoodsInOperations.Text = "Товары из документов";
            this.btnGoodsInOperations.Click += new System.EventHandler(this.btnSelectedGoods_Click);
            this.btnGoodsInOperations.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            // 
            // btnAllGoods
            // 
            this.btnAllGoods.Name = "btnAllGoods";
            this.btnAllGoods.Size = new System.Drawing.Size(200, 60);
            this.btnAllGoods.Tag = "tpAllGoods";
            this.btnAllGoods.Text = "Все товары";
            this.btnAllGoods.Click += new System.EventHandler(this.btnSelectedGoods_Click);
            this.btnAllGoods.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            // 
            // btnSelectedPartners
            // 
            this.btnSelectedPartners.Name = "btnSelectedPartners";
            this.btnSelectedPartners.Size = new System.Drawing.Size(200, 60);
            this.btnSelectedPartners.Tag = "tpSelectedPartners";
            this.btnSelectedPartners.Text = "Контрагенты";
            this.btnSelectedPartners.Click += new System.EventHandler(this.btnSelectedPartners_Click);
            this.btnSelectedPartners.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            // 
            // btnSelectedUsers
            // 
            this.btnSelectedUsers.Name = "btnSelectedUsers";
            this.btnSelectedUsers.Size = new System.Drawing.Size(200, 60);
            this.btnSelectedUsers.Tag = "tpSelectedUsers";
            this.btnSelectedUsers.Text = "Пользователи";
            this.btnSelectedUsers.Click += new System.EventHandler(this.btnSelectedUsers_Click);
            this.btnSelectedUsers.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            // 
            // btnAddEditTemplates
            // 
            this.btnAddEditTemplates.Name = "btnAddEditTemplates";
            this.btnAddEditTemplates.Size = new System.Drawing.Size(200, 60);
            this.btnAddEditTemplates.Text = "Редактор шаблонов";
            this.btnAddEditTemplates.Click += new System.EventHandler(this.btnAddEditTemplates_Click);
            this.btnAddEditTemplates.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            // 
            // lblButtonInfo
            // 
            this.lblButtonInfo.Name = "lblButtonInfo";
            this.lblButtonInfo.AutoSize = true;
            this.flpMethods.SetFlowBreak(this.lblButtonInfo, true);
            // 
            // pOrganization
            // 
            this.pOrganization.Name = "pOrganization";
            this.pOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pOrganization.Controls.Add(this.cbOrganization);
            this.pOrganization.Controls.Add(this.lblOrganization);
            // 
            // lblOrganization
            // 
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOrganization.Text = "Организация";
            // 
            // cbOrganization
            // 
            this.cbOrganization.Name = "cbOrganization";
            this.cbOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbOrganization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // tlpIcons
            // 
            this.tlpIcons.Name = "tlpIcons";
            this.tlpIcons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpIcons.ColumnCount = 2;
            this.tlpIcons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpIcons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlpIcons.RowCount = 1;
            this.tlpIcons.Controls.Add(this.lblIcons, 0, 0);
            this.tlpIcons.Controls.Add(this.btnOpenFolderImages, 1, 0);
            // 
            // lblIcons
            // 
            this.lblIcons.Name = "lblIcons";
            this.lblIcons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIcons.Text = "Изображения для этикеток";
            // 
            // btnOpenFolderImages
            // 
            this.btnOpenFolderImages.Name = "btnOpenFolderImages";
            this.btnOpenFolderImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenFolderImages.Text = "Открыть папку";
            this.btnOpenFolderImages.Click += new System.EventHandler(this.btnOpenFolderImages_Click);
            // 
            // tpSelectedGoods
            // 
            this.tpSelectedGoods.Name = "tpSelectedGoods";
            this.tpSelectedGoods.Text = "Выбор позиций";
            this.tpSelectedGoods.Controls.Add(this.tlpSelectedGoods);
            // 
            // tlpSelectedGoods
            // 
            this.tlpSelectedGoods.Name = "tlpSelectedGoods";
            this.tlpSelectedGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSelectedGoods.ColumnCount = 2;
            this.tlpSelectedGoods.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelectedGoods.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpSelectedGoods.RowCount = 3;
            this.tlpSelectedGoods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpSelectedGoods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpSelectedGoods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelectedGoods.Controls.Add(this.pSearch, 0, 0);
            this.tlpSelectedGoods.Controls.Add(this.pOptions, 0, 1);
            this.tlpSelectedGoods.Controls.Add(this.khgGoods, 0, 2);
            this.tlpSelectedGoods.Controls.Add(this.khgDocLoad, 1, 0);
            this.tlpSelectedGoods.SetRowSpan(this.khgDocLoad, 3);
            // 
            // pSearch
            // 
            this.pSearch.Name = "pSearch";
            this.pSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pSearch.Controls.Add(this.tbSearch);
            this.pSearch.Controls.Add(this.btnSearch);
            // 
            // tbSearch
            // 
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSearch.Width = 120;
            this.btnSearch.Text = "Найти";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // pOptions
            // 
            this.pOptions.Name = "pOptions";
            this.pOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pOptions.Controls.Add(this.cbPriceGroup);
            this.pOptions.Controls.Add(this.lblPriceGroup);
            this.pOptions.Controls.Add(this.cbQuantityLabels);
            this.pOptions.Controls.Add(this.lblQuantityLabels);
            // 
            // lblQuantityLabels
            // 
            this.lblQuantityLabels.Name = "lblQuantityLabels";
            this.lblQuantityLabels.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblQuantityLabels.Text = "Количество этикеток";
            // 
            // cbQuantityLabels
            // 
            this.cbQuantityLabels.Name = "cbQuantityLabels";
            this.cbQuantityLabels.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbQuantityLabels.Width = 200;
            this.cbQuantityLabels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbQuantityLabels.SelectionChangeCommitted += new System.EventHandler(this.cbQuantityLabels_SelectionChangeCommitted);
            // 
            // lblPriceGroup
            // 
            this.lblPriceGroup.Name = "lblPriceGroup";
            this.lblPriceGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPriceGroup.Text = "Ценовая группа";
            this.lblPriceGroup.Visible = false;
            // 
            // cbPriceGroup
            // 
            this.cbPriceGroup.Name = "cbPriceGroup";
            this.cbPriceGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbPriceGroup.Width = 200;
            this.cbPriceGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPriceGroup.Visible = false;
            this.cbPriceGroup.SelectionChangeCommitted += new System.EventHandler(this.cbPriceGroup_SelectionChangeCommitted);
            // 
            // khgGoods
            // 
            this.khgGoods.Name = "khgGoods";
            this.khgGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgGoods.ButtonSpecs.Add(this.bshgGroups);
            this.khgGoods.ValuesPrimary.Heading = "Товары";
            this.khgGoods.Panel.Controls.Add(this.tlpSelectItems);
            // 
            // bshgGroups
            // 
            this.bshgGroups.Text = "Группы";
            this.bshgGroups.Click += new System.EventHandler(this.btnGroups_Click);
            // 
            // tlpSelectItems
            // 
            this.tlpSelectItems.Name = "tlpSelectItems";
            this.tlpSelectItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSelectItems.ColumnCount = 1;
            this.tlpSelectItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelectItems.RowCount = 1;
            this.tlpSelectItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSelectItems.Controls.Add(this.dgvDictionary, 0, 0);
            // 
            // dgvDictionary
            // 
            this.dgvDictionary.Name = "dgvDictionary";
            this.dgvDictionary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDictionary.AllowUserToAddRows = false;
            this.dgvDictionary.ContextMenuStrip = this.cmsMain;
            this.dgvDictionary.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvDictionary_EditingControlShowing);
            this.dgvDictionary.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvDictionary_CellValidating);
            this.dgvDictionary.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDictionary_DataError);
            this.dgvDictionary.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDictionary_ColumnHeaderMouseClick);
            // 
            // khgDocLoad
            // 
            this.khgDocLoad.Name = "khgDocLoad";
            this.khgDocLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgDocLoad.ValuesPrimary.Heading = "Документы";
            this.khgDocLoad.Panel.Controls.Add(this.tlpFilters);
            // 
            // tlpFilters
            // 
            this.tlpFilters.Name = "tlpFilters";
            this.tlpFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFilters.ColumnCount = 1;
            this.tlpFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFilters.RowCount = 8;
            this.tlpFilters.Controls.Add(this.lblTypeOperation, 0, 0);
            this.tlpFilters.Controls.Add(this.cbTypeOperation, 0, 1);
            this.tlpFilters.Controls.Add(this.lblObject, 0, 2);
            this.tlpFilters.Controls.Add(this.cbObjects, 0, 3);
            this.tlpFilters.Controls.Add(this.lblRange, 0, 4);
            this.tlpFilters.Controls.Add(this.flpRangeMin, 0, 5);
            this.tlpFilters.Controls.Add(this.flpRangeMax, 0, 6);
            this.tlpFilters.Controls.Add(this.btnLoadGoodsDocuments, 0, 7);
            // 
            // lblTypeOperation
            // 
            this.lblTypeOperation.Name = "lblTypeOperation";
            this.lblTypeOperation.AutoSize = true;
            this.lblTypeOperation.Text = "Тип операции";
            // 
            // cbTypeOperation
            // 
            this.cbTypeOperation.Name = "cbTypeOperation";
            this.cbTypeOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTypeOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeOperation.SelectionChangeCommitted += new System.EventHandler(this.cbTypeOperation_SelectionChangeCommitted);
            // 
            // lblObject
            // 
            this.lblObject.Name = "lblObject";
            this.lblObject.AutoSize = true;
            this.lblObject.Text = "Объект";
            // 
            // cbObjects
            // 
            this.cbObjects.Name = "cbObjects";
            this.cbObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbObjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbObjects.SelectionChangeCommitted += new System.EventHandler(this.cbObjects_SelectionChangeCommitted);
            // 
            // lblRange
            // 
            this.lblRange.Name = "lblRange";
            this.lblRange.AutoSize = true;
            this.lblRange.Text = "Номера документов";
            this.lblRange.Click += new System.EventHandler(this.OpenDocManager_Click);
            // 
            // flpRangeMin
            // 
            this.flpRangeMin.Name = "flpRangeMin";
            this.flpRangeMin.AutoSize = true;
            this.flpRangeMin.Controls.Add(this.lblRangeMin);
            this.flpRangeMin.Controls.Add(this.tbRangeMin);
            // 
            // lblRangeMin
            // 
            this.lblRangeMin.Name = "lblRangeMin";
            this.lblRangeMin.AutoSize = true;
            this.lblRangeMin.Text = "с";
            // 
            // tbRangeMin
            // 
            this.tbRangeMin.Name = "tbRangeMin";
            this.tbRangeMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnlyNumber_KeyPress);
            // 
            // flpRangeMax
            // 
            this.flpRangeMax.Name = "flpRangeMax";
            this.flpRangeMax.AutoSize = true;
            this.flpRangeMax.Controls.Add(this.lblRangeMax);
            this.flpRangeMax.Controls.Add(this.tbRangeMax);
            // 
            // lblRangeMax
            // 
            this.lblRangeMax.Name = "lblRangeMax";
            this.lblRangeMax.AutoSize = true;
            this.lblRangeMax.Text = "по";
            // 
            // tbRangeMax
            // 
            this.tbRangeMax.Name = "tbRangeMax";
            this.tbRangeMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnlyNumber_KeyPress);
            // 
            // btnLoadGoodsDocuments
            // 
            this.btnLoadGoodsDocuments.Name = "btnLoadGoodsDocuments";
            this.btnLoadGoodsDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLoadGoodsDocuments.Text = "Загрузить";
            this.btnLoadGoodsDocuments.Click += new System.EventHandler(this.btnLoadGoodsDocuments_Click);
            // 
            // tpTemplates
            // 
            this.tpTemplates.Name = "tpTemplates";
            this.tpTemplates.Text = "Шаблоны";
            this.tpTemplates.Controls.Add(this.tlpTemplates);
            // 
            // tlpTemplates
            // 
            this.tlpTemplates.Name = "tlpTemplates";
            this.tlpTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTemplates.ColumnCount = 1;
            this.tlpTemplates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemplates.RowCount = 2;
            this.tlpTemplates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemplates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpTemplates.Controls.Add(this.khgTemplates, 0, 0);
            this.tlpTemplates.Controls.Add(this.khgOptions, 0, 1);
            // 
            // khgTemplates
            // 
            this.khgTemplates.Name = "khgTemplates";
            this.khgTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgTemplates.ButtonSpecs.Add(this.bshgEditTemplate);
            this.khgTemplates.ButtonSpecs.Add(this.bshgRefreshTemplates);
            this.khgTemplates.ButtonSpecs.Add(this.bshgFolderTemplates);
            this.khgTemplates.ValuesPrimary.Heading = "Шаблоны";
            this.khgTemplates.Panel.Controls.Add(this.tlpTemplateItems);
            // 
            // bshgEditTemplate
            // 
            this.bshgEditTemplate.Text = "Редактировать";
            this.bshgEditTemplate.Click += new System.EventHandler(this.btnEditTemplate_Click);
            // 
            // bshgRefreshTemplates
            // 
            this.bshgRefreshTemplates.Text = "Обновить";
            this.bshgRefreshTemplates.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // bshgFolderTemplates
            // 
            this.bshgFolderTemplates.Text = "Папка";
            this.bshgFolderTemplates.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // tlpTemplateItems
            // 
            this.tlpTemplateItems.Name = "tlpTemplateItems";
            this.tlpTemplateItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTemplateItems.ColumnCount = 1;
            this.tlpTemplateItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemplateItems.RowCount = 2;
            this.tlpTemplateItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemplateItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpTemplateItems.Controls.Add(this.dgvTemplates, 0, 0);
            this.tlpTemplateItems.Controls.Add(this.lblInfoPrint, 0, 1);
            // 
            // dgvTemplates
            // 
            this.dgvTemplates.Name = "dgvTemplates";
            this.dgvTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTemplates.AllowUserToAddRows = false;
            this.dgvTemplates.AllowUserToDeleteRows = false;
            this.dgvTemplates.AutoGenerateColumns = false;
            this.dgvTemplates.ReadOnly = true;
            this.dgvTemplates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTemplates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colFilePath, this.colName });
            this.dgvTemplates.ContextMenuStrip = this.cmsAdvanced;
            this.dgvTemplates.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTemplates_RowEnter);
            this.dgvTemplates.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTemplates_CellMouseClick);
            this.dgvTemplates.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvTemplates_DataBindingComplete);
            // 
            // colFilePath
            // 
            this.colFilePath.Name = "colFilePath";
            this.colFilePath.DataPropertyName = "FilePath";
            this.colFilePath.HeaderText = "FilePath";
            this.colFilePath.Visible = false;
            // 
            // colName
            // 
            this.colName.Name = "colName";
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Шаблон";
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // lblInfoPrint
            // 
            this.lblInfoPrint.Name = "lblInfoPrint";
            this.lblInfoPrint.AutoSize = true;
            this.lblInfoPrint.Click += new System.EventHandler(this.lblInfoPrint_Click);
            // 
            // khgOptions
            // 
            this.khgOptions.Name = "khgOptions";
            this.khgOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgOptions.ValuesPrimary.Heading = "Новый шаблон";
            this.khgOptions.Panel.Controls.Add(this.cbTemplate);
            this.khgOptions.Panel.Controls.Add(this.btnCreateTemplate);
            this.khgOptions.Panel.Controls.Add(this.lblNewTemplate);
            // 
            // lblNewTemplate
            // 
            this.lblNewTemplate.Name = "lblNewTemplate";
            this.lblNewTemplate.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNewTemplate.Text = "Шаблон для";
            // 
            // cbTemplate
            // 
            this.cbTemplate.Name = "cbTemplate";
            this.cbTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTemplate.Items.AddRange(new object[] { "Товар", "Атрибуты", "Контрагенты", "Пользователи" });
            // 
            // btnCreateTemplate
            // 
            this.btnCreateTemplate.Name = "btnCreateTemplate";
            this.btnCreateTemplate.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCreateTemplate.Width = 120;
            this.btnCreateTemplate.Text = "Создать";
            this.btnCreateTemplate.Click += new System.EventHandler(this.btnCreateTemplate_Click);
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBottomButtons.Controls.Add(this.btnLeftAction);
            this.pBottomButtons.Controls.Add(this.btnRightAction);
            // 
            // btnLeftAction
            // 
            this.btnLeftAction.Name = "btnLeftAction";
            this.btnLeftAction.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnLeftAction.Width = 150;
            this.btnLeftAction.Text = "Закрыть";
            this.btnLeftAction.Visible = false;
            this.btnLeftAction.Click += new System.EventHandler(this.btnLeftAction_Click);
            // 
            // btnRightAction
            // 
            this.btnRightAction.Name = "btnRightAction";
            this.btnRightAction.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRightAction.Width = 150;
            this.btnRightAction.Text = "Редактор шаблонов";
            this.btnRightAction.Click += new System.EventHandler(this.btnRightAction_Click);
            // 
            // cmsMain
            // 
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmiEnabledAllPositions, this.tsmiDisabledAllPositions, this.tsmiLine1, this.tsmiClearSelectedGoods });
            // 
            // tsmiEnabledAllPositions
            // 
            this.tsmiEnabledAllPositions.Name = "tsmiEnabledAllPositions";
            this.tsmiEnabledAllPositions.Text = "Отметить все позиции";
            this.tsmiEnabledAllPositions.Click += new System.EventHandler(this.CheckedPositions_Click);
            // 
            // tsmiDisabledAllPositions
            // 
            this.tsmiDisabledAllPositions.Name = "tsmiDisabledAllPositions";
            this.tsmiDisabledAllPositions.Text = "Снять отметку со всех позиций";
            this.tsmiDisabledAllPositions.Click += new System.EventHandler(this.CheckedPositions_Click);
            // 
            // tsmiLine1
            // 
            this.tsmiLine1.Name = "tsmiLine1";
            // 
            // tsmiClearSelectedGoods
            // 
            this.tsmiClearSelectedGoods.Name = "tsmiClearSelectedGoods";
            this.tsmiClearSelectedGoods.Text = "Очистить список";
            this.tsmiClearSelectedGoods.Click += new System.EventHandler(this.tsmiClearSelectedGoods_Click);
            // 
            // cmsAdvanced
            // 
            this.cmsAdvanced.Name = "cmsAdvanced";
            this.cmsAdvanced.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmiPriceTagDefault, this.tsmiLabelDefault, this.toolStripMenuItem1, this.tsmiAttributePriceTagDefault, this.tsmiAttributeLabelDefault, this.toolStripMenuItem2, this.tsmiSaveState });
            this.cmsAdvanced.Opening += new System.ComponentModel.CancelEventHandler(this.cmsAdvanced_Opening);
            // 
            // tsmiPriceTagDefault
            // 
            this.tsmiPriceTagDefault.Name = "tsmiPriceTagDefault";
            this.tsmiPriceTagDefault.CheckOnClick = true;
            this.tsmiPriceTagDefault.Text = "Ценник по умолчанию";
            this.tsmiPriceTagDefault.Click += new System.EventHandler(this.tsmiDefault_Click);
            // 
            // tsmiLabelDefault
            // 
            this.tsmiLabelDefault.Name = "tsmiLabelDefault";
            this.tsmiLabelDefault.CheckOnClick = true;
            this.tsmiLabelDefault.Text = "Этикетка по умолчанию";
            this.tsmiLabelDefault.Click += new System.EventHandler(this.tsmiDefault_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // tsmiAttributePriceTagDefault
            // 
            this.tsmiAttributePriceTagDefault.Name = "tsmiAttributePriceTagDefault";
            this.tsmiAttributePriceTagDefault.CheckOnClick = true;
            this.tsmiAttributePriceTagDefault.Text = "Ценник характеристик по умолчанию";
            this.tsmiAttributePriceTagDefault.Click += new System.EventHandler(this.tsmiDefault_Click);
            // 
            // tsmiAttributeLabelDefault
            // 
            this.tsmiAttributeLabelDefault.Name = "tsmiAttributeLabelDefault";
            this.tsmiAttributeLabelDefault.CheckOnClick = true;
            this.tsmiAttributeLabelDefault.Text = "Этикетка характеристик по умолчанию";
            this.tsmiAttributeLabelDefault.Click += new System.EventHandler(this.tsmiDefault_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // tsmiSaveState
            // 
            this.tsmiSaveState.Name = "tsmiSaveState";
            this.tsmiSaveState.Text = "Сохранить состояние";
            this.tsmiSaveState.Click += new System.EventHandler(this.tsmiSaveState_Click);
            // 
            // FLabelManager
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tlpMain);
            this.KeyPreview = true;
            this.Name = "FLabelManager";
            this.Text = "Менеджер этикеток";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FLabelManager_FormClosing);
            this.Load += new System.EventHandler(this.FLabelManager_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FLabelManager_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
