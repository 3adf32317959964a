namespace LormeVan.TeltaRex.Modules.KUDiR
{
    partial class fKUDiR
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.kdbAdd = new Krypton.Toolkit.KryptonDropButton();
            this.kcmAdd = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems2 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kcmiReadBankBalance = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator2 = new Krypton.Toolkit.KryptonContextMenuSeparator();
            this.kcmiAddPaymentType = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kbEditDoc = new Krypton.Toolkit.KryptonButton();
            this.kbRefresh = new Krypton.Toolkit.KryptonButton();
            this.kdbPrint = new Krypton.Toolkit.KryptonDropButton();
            this.kcmPrint = new Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems1 = new Krypton.Toolkit.KryptonContextMenuItems();
            this.kcmiPrintCashOrder = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kcmiPrintKUDIR = new Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator1 = new Krypton.Toolkit.KryptonContextMenuSeparator();
            this.kchbPrintPeriod = new Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.kchbDesigner = new Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.pSearch = new System.Windows.Forms.Panel();
            this.ktbSearch = new Krypton.Toolkit.KryptonTextBox();
            this.kgbFilters = new Krypton.Toolkit.KryptonGroupBox();
            this.flpSpecial = new System.Windows.Forms.FlowLayoutPanel();
            this.kgbPeriod = new Krypton.Toolkit.KryptonGroupBox();
            this.tlpRange = new System.Windows.Forms.TableLayoutPanel();
            this.lblRangeMin = new System.Windows.Forms.Label();
            this.dtpRangeMin = new System.Windows.Forms.DateTimePicker();
            this.lblRangeMax = new System.Windows.Forms.Label();
            this.dtpRangeMax = new System.Windows.Forms.DateTimePicker();
            this.tlpRangeTop = new System.Windows.Forms.TableLayoutPanel();
            this.llToday = new System.Windows.Forms.LinkLabel();
            this.llYesterday = new System.Windows.Forms.LinkLabel();
            this.llWeek = new System.Windows.Forms.LinkLabel();
            this.llOthers = new System.Windows.Forms.LinkLabel();
            this.kgbType = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbType = new Krypton.Toolkit.KryptonComboBox();
            this.kgbOperType = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbOperType = new Krypton.Toolkit.KryptonComboBox();
            this.kgbPayType = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbPayType = new Krypton.Toolkit.KryptonComboBox();
            this.kgbObject = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbObject = new Krypton.Toolkit.KryptonComboBox();
            this.kgbUser = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbUser = new Krypton.Toolkit.KryptonComboBox();
            this.kgbPartner = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbPartner = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSelectPartner = new Krypton.Toolkit.ButtonSpecAny();
            this.bsaRemovePartner = new Krypton.Toolkit.ButtonSpecAny();
            this.kbFilter = new Krypton.Toolkit.KryptonButton();
            this.kbClear = new Krypton.Toolkit.KryptonButton();
            this.kgbGrid = new Krypton.Toolkit.KryptonGroupBox();
            this.dgvDocuments = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.kgbSummary = new Krypton.Toolkit.KryptonGroupBox();
            this.tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            this.lblPrihodNal = new System.Windows.Forms.Label();
            this.lblPrihodCard = new System.Windows.Forms.Label();
            this.lblRashodNal = new System.Windows.Forms.Label();
            this.lblRashodCard = new System.Windows.Forms.Label();
            this.lblBankComission = new System.Windows.Forms.Label();
            this.lbl1kv = new System.Windows.Forms.Label();
            this.lbl2kv = new System.Windows.Forms.Label();
            this.lbl3kv = new System.Windows.Forms.Label();
            this.lbl4kv = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblDocUdost = new System.Windows.Forms.Label();
            this.cmsDeleteRow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsRange = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi1Range = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi2Range = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi3Range = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi4Range = new System.Windows.Forms.ToolStripMenuItem();
            this.ofdBankBalance = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // tlpForm
            // 
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.RowCount = 4;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpForm.Controls.Add(this.flpTop, 0, 0);
            this.tlpForm.Controls.Add(this.kgbFilters, 0, 1);
            this.tlpForm.Controls.Add(this.kgbGrid, 0, 2);
            this.tlpForm.Controls.Add(this.kgbSummary, 0, 3);
            // 
            // flpTop
            // 
            this.flpTop.Name = "flpTop";
            this.flpTop.AutoSize = true;
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTop.Controls.Add(this.kdbAdd);
            this.flpTop.Controls.Add(this.kbEditDoc);
            this.flpTop.Controls.Add(this.kbRefresh);
            this.flpTop.Controls.Add(this.kdbPrint);
            this.flpTop.Controls.Add(this.pSearch);
            // 
            // kdbAdd
            // 
            this.kdbAdd.Name = "kdbAdd";
            this.kdbAdd.Size = new System.Drawing.Size(130, 32);
            this.kdbAdd.KryptonContextMenu = this.kcmAdd;
            this.kdbAdd.Values.Text = "Добавить";
            this.kdbAdd.Click += new System.EventHandler(this.tsmiAddCashRecord_Click);
            // 
            // kcmAdd
            // 
            this.kcmAdd.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] { this.kryptonContextMenuItems2 });
            this.kryptonContextMenuItems2.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] { this.kcmiReadBankBalance, this.kryptonContextMenuSeparator2, this.kcmiAddPaymentType });
            this.kcmiReadBankBalance.Text = "Загрузить банковскую выписку";
            this.kcmiAddPaymentType.Text = "Виды платежей";
            // 
            // kbEditDoc
            // 
            this.kbEditDoc.Name = "kbEditDoc";
            this.kbEditDoc.Size = new System.Drawing.Size(130, 32);
            this.kbEditDoc.Values.Text = "Изменить";
            this.kbEditDoc.Click += new System.EventHandler(this.tsmiEditCashRecord_Click);
            // 
            // kbRefresh
            // 
            this.kbRefresh.Name = "kbRefresh";
            this.kbRefresh.Size = new System.Drawing.Size(130, 32);
            this.kbRefresh.Values.Text = "Обновить";
            this.kbRefresh.Click += new System.EventHandler(this.tsmiRefresh_Click);
            // 
            // kdbPrint
            // 
            this.kdbPrint.Name = "kdbPrint";
            this.kdbPrint.Size = new System.Drawing.Size(130, 32);
            this.kdbPrint.KryptonContextMenu = this.kcmPrint;
            this.kdbPrint.Values.Text = "Печать";
            // 
            // kcmPrint
            // 
            this.kcmPrint.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] { this.kryptonContextMenuItems1 });
            this.kryptonContextMenuItems1.Items.AddRange(new Krypton.Toolkit.KryptonContextMenuItemBase[] { this.kcmiPrintCashOrder, this.kcmiPrintKUDIR, this.kryptonContextMenuSeparator1, this.kchbPrintPeriod, this.kchbDesigner });
            this.kcmiPrintCashOrder.Text = "Кассовый ордер";
            this.kcmiPrintKUDIR.Text = "Книга учета доходов и расходов";
            this.kchbPrintPeriod.Text = "За выбранный период";
            this.kchbDesigner.Text = "Дизайнер";
            // 
            // pSearch
            // 
            this.pSearch.Name = "pSearch";
            this.pSearch.Size = new System.Drawing.Size(300, 32);
            this.pSearch.Controls.Add(this.ktbSearch);
            // 
            // ktbSearch
            // 
            this.ktbSearch.Name = "ktbSearch";
            this.ktbSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbSearch.CueHint.CueHintText = "Поиск";
            this.ktbSearch.TextChanged += new System.EventHandler(this.tstbSearch_TextChanged);
            // 
            // kgbFilters
            // 
            this.kgbFilters.Name = "kgbFilters";
            this.kgbFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbFilters.Size = new System.Drawing.Size(1000, 150);
            this.kgbFilters.Values.Heading = "Фильтры";
            this.kgbFilters.Panel.Controls.Add(this.flpSpecial);
            // 
            // flpSpecial
            // 
            this.flpSpecial.Name = "flpSpecial";
            this.flpSpecial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpSpecial.AutoScroll = true;
            this.flpSpecial.Controls.Add(this.kgbPeriod);
            this.flpSpecial.Controls.Add(this.kgbType);
            this.flpSpecial.Controls.Add(this.kgbOperType);
            this.flpSpecial.Controls.Add(this.kgbPayType);
            this.flpSpecial.Controls.Add(this.kgbObject);
            this.flpSpecial.Controls.Add(this.kgbUser);
            this.flpSpecial.Controls.Add(this.kgbPartner);
            this.flpSpecial.Controls.Add(this.kbFilter);
            this.flpSpecial.Controls.Add(this.kbClear);
            // 
            // kgbPeriod
            // 
            this.kgbPeriod.Name = "kgbPeriod";
            this.kgbPeriod.Size = new System.Drawing.Size(300, 110);
            this.kgbPeriod.Values.Heading = "Период";
            this.kgbPeriod.Panel.Controls.Add(this.tlpRange);
            // 
            // tlpRange
            // 
            this.tlpRange.Name = "tlpRange";
            this.tlpRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRange.ColumnCount = 2;
            this.tlpRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRange.RowCount = 3;
            this.tlpRange.Controls.Add(this.tlpRangeTop, 0, 0);
            this.tlpRange.SetColumnSpan(this.tlpRangeTop, 2);
            this.tlpRange.Controls.Add(this.lblRangeMin, 0, 1);
            this.tlpRange.Controls.Add(this.dtpRangeMin, 1, 1);
            this.tlpRange.Controls.Add(this.lblRangeMax, 0, 2);
            this.tlpRange.Controls.Add(this.dtpRangeMax, 1, 2);
            // 
            // tlpRangeTop
            // 
            this.tlpRangeTop.Name = "tlpRangeTop";
            this.tlpRangeTop.AutoSize = true;
            this.tlpRangeTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRangeTop.ColumnCount = 4;
            this.tlpRangeTop.RowCount = 1;
            this.tlpRangeTop.Controls.Add(this.llToday, 0, 0);
            this.tlpRangeTop.Controls.Add(this.llYesterday, 1, 0);
            this.tlpRangeTop.Controls.Add(this.llWeek, 2, 0);
            this.tlpRangeTop.Controls.Add(this.llOthers, 3, 0);
            // 
            // llToday
            // 
            this.llToday.Name = "llToday";
            this.llToday.AutoSize = true;
            this.llToday.Tag = "10";
            this.llToday.Text = "Сегодня";
            this.llToday.Click += new System.EventHandler(this.btnkv_Click);
            // 
            // llYesterday
            // 
            this.llYesterday.Name = "llYesterday";
            this.llYesterday.AutoSize = true;
            this.llYesterday.Tag = "11";
            this.llYesterday.Text = "Вчера";
            this.llYesterday.Click += new System.EventHandler(this.btnkv_Click);
            // 
            // llWeek
            // 
            this.llWeek.Name = "llWeek";
            this.llWeek.AutoSize = true;
            this.llWeek.Tag = "12";
            this.llWeek.Text = "Неделя";
            this.llWeek.Click += new System.EventHandler(this.btnkv_Click);
            // 
            // llOthers
            // 
            this.llOthers.Name = "llOthers";
            this.llOthers.AutoSize = true;
            this.llOthers.Text = "Квартал";
            this.llOthers.Click += new System.EventHandler(this.llOthers_Click);
            // 
            // lblRangeMin
            // 
            this.lblRangeMin.Name = "lblRangeMin";
            this.lblRangeMin.AutoSize = true;
            this.lblRangeMin.Text = "с";
            // 
            // dtpRangeMin
            // 
            this.dtpRangeMin.Name = "dtpRangeMin";
            this.dtpRangeMin.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // lblRangeMax
            // 
            this.lblRangeMax.Name = "lblRangeMax";
            this.lblRangeMax.AutoSize = true;
            this.lblRangeMax.Text = "по";
            // 
            // dtpRangeMax
            // 
            this.dtpRangeMax.Name = "dtpRangeMax";
            this.dtpRangeMax.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // kgbType
            // 
            this.kgbType.Name = "kgbType";
            this.kgbType.Size = new System.Drawing.Size(180, 60);
            this.kgbType.Values.Heading = "Вид";
            this.kgbType.Panel.Controls.Add(this.kcbType);
            this.kcbType.Name = "kcbType";
            this.kcbType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // kgbOperType
            // 
            this.kgbOperType.Name = "kgbOperType";
            this.kgbOperType.Size = new System.Drawing.Size(180, 60);
            this.kgbOperType.Values.Heading = "Приход / расход";
            this.kgbOperType.Panel.Controls.Add(this.kcbOperType);
            this.kcbOperType.Name = "kcbOperType";
            this.kcbOperType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbOperType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // kgbPayType
            // 
            this.kgbPayType.Name = "kgbPayType";
            this.kgbPayType.Size = new System.Drawing.Size(180, 60);
            this.kgbPayType.Values.Heading = "Вид оплаты";
            this.kgbPayType.Panel.Controls.Add(this.kcbPayType);
            this.kcbPayType.Name = "kcbPayType";
            this.kcbPayType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // kgbObject
            // 
            this.kgbObject.Name = "kgbObject";
            this.kgbObject.Size = new System.Drawing.Size(180, 60);
            this.kgbObject.Values.Heading = "Объект";
            this.kgbObject.Panel.Controls.Add(this.kcbObject);
            this.kcbObject.Name = "kcbObject";
            this.kcbObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // kgbUser
            // 
            this.kgbUser.Name = "kgbUser";
            this.kgbUser.Size = new System.Drawing.Size(180, 60);
            this.kgbUser.Values.Heading = "Сотрудник";
            this.kgbUser.Panel.Controls.Add(this.kcbUser);
            this.kcbUser.Name = "kcbUser";
            this.kcbUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // kgbPartner
            // 
            this.kgbPartner.Name = "kgbPartner";
            this.kgbPartner.Size = new System.Drawing.Size(220, 60);
            this.kgbPartner.Values.Heading = "Контрагент";
            this.kgbPartner.Panel.Controls.Add(this.ktbPartner);
            // 
            // ktbPartner
            // 
            this.ktbPartner.Name = "ktbPartner";
            this.ktbPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbPartner.ReadOnly = true;
            this.ktbPartner.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] { this.bsaSelectPartner, this.bsaRemovePartner });
            this.bsaSelectPartner.Text = "...";
            this.bsaSelectPartner.Click += new System.EventHandler(this.bsaSelectPartner_Click);
            this.bsaRemovePartner.Text = "X";
            this.bsaRemovePartner.Click += new System.EventHandler(this.bsaRemovePartner_Click);
            // 
            // kbFilter
            // 
            this.kbFilter.Name = "kbFilter";
            this.kbFilter.Size = new System.Drawing.Size(120, 32);
            this.kbFilter.Values.Text = "Применить";
            this.kbFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // kbClear
            // 
            this.kbClear.Name = "kbClear";
            this.kbClear.Size = new System.Drawing.Size(120, 32);
            this.kbClear.Values.Text = "Сбросить";
            this.kbClear.Click += new System.EventHandler(this.tsmiResetFilters_Click);
            // 
            // kgbGrid
            // 
            this.kgbGrid.Name = "kgbGrid";
            this.kgbGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbGrid.Values.Heading = "Документы";
            this.kgbGrid.Panel.Controls.Add(this.dgvDocuments);
            // 
            // dgvDocuments
            // 
            this.dgvDocuments.Name = "dgvDocuments";
            this.dgvDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDocuments.AllowUserToAddRows = false;
            this.dgvDocuments.AllowUserToDeleteRows = false;
            this.dgvDocuments.ReadOnly = true;
            this.dgvDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocuments.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvDocuments_MouseUp);
            // 
            // kgbSummary
            // 
            this.kgbSummary.Name = "kgbSummary";
            this.kgbSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbSummary.Size = new System.Drawing.Size(1000, 110);
            this.kgbSummary.Values.Heading = "Итоги";
            this.kgbSummary.Panel.Controls.Add(this.tlpBottom);
            // 
            // tlpBottom
            // 
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBottom.ColumnCount = 4;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpBottom.RowCount = 3;
            this.tlpBottom.Controls.Add(this.lblPrihodNal, 0, 0);
            this.tlpBottom.Controls.Add(this.lblPrihodCard, 1, 0);
            this.tlpBottom.Controls.Add(this.lblRashodNal, 2, 0);
            this.tlpBottom.Controls.Add(this.lblRashodCard, 3, 0);
            this.tlpBottom.Controls.Add(this.lbl1kv, 0, 1);
            this.tlpBottom.Controls.Add(this.lbl2kv, 1, 1);
            this.tlpBottom.Controls.Add(this.lbl3kv, 2, 1);
            this.tlpBottom.Controls.Add(this.lbl4kv, 3, 1);
            this.tlpBottom.Controls.Add(this.lblBankComission, 0, 2);
            this.tlpBottom.Controls.Add(this.lblNote, 1, 2);
            this.tlpBottom.Controls.Add(this.lblDocUdost, 2, 2);
            this.lblPrihodNal.Name = "lblPrihodNal";
            this.lblPrihodNal.AutoSize = true;
            this.lblPrihodCard.Name = "lblPrihodCard";
            this.lblPrihodCard.AutoSize = true;
            this.lblRashodNal.Name = "lblRashodNal";
            this.lblRashodNal.AutoSize = true;
            this.lblRashodCard.Name = "lblRashodCard";
            this.lblRashodCard.AutoSize = true;
            this.lbl1kv.Name = "lbl1kv";
            this.lbl1kv.AutoSize = true;
            this.lbl2kv.Name = "lbl2kv";
            this.lbl2kv.AutoSize = true;
            this.lbl3kv.Name = "lbl3kv";
            this.lbl3kv.AutoSize = true;
            this.lbl4kv.Name = "lbl4kv";
            this.lbl4kv.AutoSize = true;
            this.lblBankComission.Name = "lblBankComission";
            this.lblBankComission.AutoSize = true;
            this.lblNote.Name = "lblNote";
            this.lblNote.AutoSize = true;
            this.lblDocUdost.Name = "lblDocUdost";
            this.lblDocUdost.AutoSize = true;
            // 
            // cmsDeleteRow
            // 
            this.cmsDeleteRow.Name = "cmsDeleteRow";
            this.cmsDeleteRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmiDeleteRow });
            this.tsmiDeleteRow.Name = "tsmiDeleteRow";
            this.tsmiDeleteRow.Text = "Удалить запись";
            this.tsmiDeleteRow.Click += new System.EventHandler(this.tsmiDeleteRow_Click);
            // 
            // cmsRange
            // 
            this.cmsRange.Name = "cmsRange";
            this.cmsRange.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmi1Range, this.tsmi2Range, this.tsmi3Range, this.tsmi4Range });
            this.tsmi1Range.Name = "tsmi1Range";
            this.tsmi1Range.Tag = "1";
            this.tsmi1Range.Text = "1 квартал";
            this.tsmi1Range.Click += new System.EventHandler(this.btnkv_Click);
            this.tsmi2Range.Name = "tsmi2Range";
            this.tsmi2Range.Tag = "2";
            this.tsmi2Range.Text = "2 квартал";
            this.tsmi2Range.Click += new System.EventHandler(this.btnkv_Click);
            this.tsmi3Range.Name = "tsmi3Range";
            this.tsmi3Range.Tag = "3";
            this.tsmi3Range.Text = "3 квартал";
            this.tsmi3Range.Click += new System.EventHandler(this.btnkv_Click);
            this.tsmi4Range.Name = "tsmi4Range";
            this.tsmi4Range.Tag = "4";
            this.tsmi4Range.Text = "4 квартал";
            this.tsmi4Range.Click += new System.EventHandler(this.btnkv_Click);
            // 
            // fKUDiR
            // 
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.tlpForm);
            this.Name = "fKUDiR";
            this.Text = "Книга учета доходов и расходов";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fKUDiR_FormClosing);
            this.Load += new System.EventHandler(this.fKUDiR_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
