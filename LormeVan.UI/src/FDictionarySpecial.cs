/*
 * Shows one of several reference lists in a grid, chosen by TypeData: devices, exchanges, VAT
 * groups, price rules or currencies. TypeData must be set before the form loads, because
 * FDictionary_Load uses it to pick the data source, the visible columns and whether the group tree
 * is shown. The add, edit, remove and status actions branch on TypeData again and hand the single
 * BindingSource bsDSpecial, or its current item, to an editor dialog for that type, then write
 * back through the matching business class. Filtering joins the selected tree node's group with
 * the search text through FilterBuilder into bsDSpecial.Filter.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FDictionarySpecial : Form
    {
        /// <summary>
        /// The one binding source behind the grid for every TypeData. The editor dialogs receive
        /// it, and its Current item is the record that remove and the status toggle act on. The
        /// grid, the search box and the tree all filter through it.
        /// </summary>
        BindingSource bsDSpecial = new BindingSource();
        /// <summary>
        /// Supplied by the caller and null when the constructor's default is used. The PricesRules
        /// and Currencies branches of the load read tables from it by name, so those types need a
        /// non-null set. Several editors also receive it.
        /// </summary>
        DataSet dsGlobalData;

        #region Properties
        /// <summary>
        /// Read at load, in every add, edit, remove and status action, when the context menu opens
        /// and on closing, so it has to be set before the form is shown.
        /// </summary>
        public ECodeDataType TypeData { get; set; }
        #endregion

        public FDictionarySpecial(DataSet dsGlobalData = null)
        {
            this.dsGlobalData = dsGlobalData;
            InitializeComponent();
            // KeyPreview lets OnKeyDown see keys before the focused grid, tree or text box does.
            // This is how Ctrl+F, Delete and Escape work from anywhere on the form.
            this.KeyPreview = true;
        }

        private void FDictionary_Load(object sender, EventArgs e)
        {
            // Each branch assigns the data source first and only then touches columns. The grid
            // builds its columns from the bound source, so they do not exist until DataSource is
            // set.
            switch (TypeData)
            {
                case ECodeDataType.Devices:
                    scDictionary.Panel1Collapsed = false;
                    tvDictionary.Nodes.Add("1", "Фискальные регистраторы");
                    tvDictionary.Nodes.Add("2", "Весы");
                    tvDictionary.Nodes.Add("3", "POS терминалы");
                    tvDictionary.Nodes.Add("4", "Принтеры");
                    tvDictionary.Nodes.Add("5", "Сканеры, ТСД");
                    // Node keys are parsed as integers and cast to EDeviceType when adding or
                    // editing, so each key must equal an enum value. Key "6" is added only for
                    // RUS.
                    if ((COUNTRY)CurrentSettings_v2.Country == COUNTRY.Россия) tvDictionary.Nodes.Add("6", "УТМ");
                    tvDictionary.Nodes.Add("7", "Дисплеи покупателя");
                    tvDictionary.Nodes.Add("8", "Другое");

                    // Devices.GetDevices is the table behind every device group. The tree nodes
                    // only narrow it through the GroupId filter.
                    bsDSpecial.DataSource = Devices.GetDevices;
                    dgvDictionarySpecial.DataSource = bsDSpecial;
                    // Only Name and Priority stay visible. Name fills the remaining width, and
                    // every other column the table carries is hidden.
                    foreach (DataGridViewColumn column in dgvDictionarySpecial.Columns)
                    {
                        switch (column.Name)
                        {
                            case "Name":
                                {
                                    column.HeaderText = "Наименование";
                                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                    column.Visible = true;
                                    break;
                                }
                            case "Priority":
                                {
                                    column.HeaderText = "Приоритет";
                                    column.Visible = true;
                                    break;
                                }
                            default:
                                {
                                    column.Visible = false;
                                    break;
                                }
                        }
                    }
                    tvDictionary.Select();
                    // Setting SelectedNode raises AfterSelect, which filters the grid to the first
                    // group. Node "1" gives the filter "GroupId = 1", so the grid opens on that
                    // group rather than on all devices.
                    tvDictionary.SelectedNode = tvDictionary.Nodes[0];
                    dgvDictionarySpecial.ReadOnly = true;
                    break;
                case ECodeDataType.Exchanges:
                    // Save paths later cast bsDSpecial.DataSource to List<ExchangeOptions>. For
                    // that cast to succeed, the source assigned here must be that list type.
                    bsDSpecial.DataSource = DeviceManager.ExchangeCommon.GetExchanges();
                    dgvDictionarySpecial.DataSource = bsDSpecial;
                    foreach (DataGridViewColumn column in dgvDictionarySpecial.Columns)
                    {
                        switch (column.Name)
                        {
                            case "Name":
                                {
                                    column.HeaderText = "Наименование";
                                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                    column.Visible = true;
                                    break;
                                }
                            case "Status":
                                {
                                    column.HeaderText = "Состояние";
                                    column.Visible = true;
                                    break;
                                }
                            default:
                                {
                                    column.Visible = false;
                                    break;
                                }
                        }
                    }
                    scDictionary.Panel1Collapsed = true;
                    dgvDictionarySpecial.ReadOnly = true;
                    break;
                // Columns are looked up by name, so the VAT group source has to carry Code,
                // DisplayName, VatValue and ID columns. A missing name returns no column, and
                // setting its property throws.
                case ECodeDataType.VatsGroups:
                    scDictionary.Panel1Collapsed = true;
                    bsDSpecial.DataSource = VATGood.GetVATGroups();
                    dgvDictionarySpecial.DataSource = bsDSpecial;
                    dgvDictionarySpecial.Columns["Code"].HeaderText = "Код";
                    dgvDictionarySpecial.Columns["DisplayName"].HeaderText = "Наименование";
                    dgvDictionarySpecial.Columns["VatValue"].HeaderText = "Ставка";
                    dgvDictionarySpecial.Columns["ID"].Visible = false;
                    dgvDictionarySpecial.Columns["DisplayName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgvDictionarySpecial.ReadOnly = true;
                    break;
                case ECodeDataType.PricesRules:
                    scDictionary.Panel1Collapsed = true;
                    // The grid is then bound to the dsGlobalData table named by
                    // ECodeDataType.PricesRules.ToString(), which is "PricesRules". A null
                    // dsGlobalData fails on the next line.
                    MethodsPricesRulesDB.GetRecords();
                    bsDSpecial.DataSource = dsGlobalData.Tables[ECodeDataType.PricesRules.ToString()];
                    dgvDictionarySpecial.DataSource = bsDSpecial;
                    // Name and StatusName keep their default visibility and are shown. Scripts,
                    // Action and every unlisted column are hidden, and Scripts and Action still
                    // get Russian headers.
                    foreach (DataGridViewColumn column in dgvDictionarySpecial.Columns)
                    {
                        switch (column.Name)
                        {
                            case "Name":
                                {
                                    column.HeaderText = "Наименование";
                                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                    break;
                                }
                            case "Scripts":
                                {
                                    column.HeaderText = "Скрипт";
                                    column.Visible = false;
                                    break;
                                }
                            case "Action":
                                {
                                    column.HeaderText = "Действие";
                                    column.Visible = false;
                                    break;
                                }
                            case "StatusName":
                                {
                                    column.HeaderText = "Состояние";
                                    break;
                                }
                            default:
                                {
                                    column.Visible = false;
                                    break;
                                }
                        }
                    }
                    dgvDictionarySpecial.ReadOnly = true;
                    break;
                case ECodeDataType.Currencies:
                    scDictionary.Panel1Collapsed = true;
                    // The grid binds to the dsGlobalData table named "Currencies". Code, CodeISO,
                    // DisplayName, Value and ID are indexed by name below and must exist in it.
                    Currency.GetCurrencies(dsGlobalData);
                    bsDSpecial.DataSource = dsGlobalData.Tables[ECodeDataType.Currencies.ToString()];
                    dgvDictionarySpecial.DataSource = bsDSpecial;
                    dgvDictionarySpecial.Columns["Code"].HeaderText = "Код";
                    dgvDictionarySpecial.Columns["CodeISO"].HeaderText = "Код ISO";
                    dgvDictionarySpecial.Columns["DisplayName"].HeaderText = "Наименование";
                    dgvDictionarySpecial.Columns["Value"].HeaderText = "Курс";
                    // The N4 format shows the rate with four decimals. For example, 1.5 is
                    // displayed as 1.5000, using the current culture's separators.
                    dgvDictionarySpecial.Columns["Value"].DefaultCellStyle.Format = "N4";
                    dgvDictionarySpecial.Columns["ID"].Visible = false;
                    dgvDictionarySpecial.Columns["CodeISO"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    dgvDictionarySpecial.Columns["DisplayName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgvDictionarySpecial.Columns["Value"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgvDictionarySpecial.ReadOnly = true;
                    break;
                // Any other TypeData leaves the grid unbound and hides the tree.
                default:
                    scDictionary.Panel1Collapsed = true;
                    break;
            }

            // For Devices this reapplies the selected node's group, giving "GroupId = 1". For the
            // other types no node is selected, so the filter is empty and every row is shown.
            FilterBuilder(0, "");
        }
        void dgwDictionary_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click first moves the current cell to the clicked row, so the context menu
            // acts on that row. RowIndex -1 is the column header, where the current row is left as
            // it was. MousePosition is in screen coordinates, which is what Show expects.
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex != -1)
                {
                    dgvDictionarySpecial.CurrentCell = dgvDictionarySpecial[e.ColumnIndex, e.RowIndex];
                }
                cmsDictionarySpecial.Show(MousePosition);
            }
        }
        private void tvDictionary_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node's Name is the key given to Nodes.Add, such as "5". Convert.ToInt32 turns it
            // into 5, and FilterBuilder builds "GroupId = 5". The search text is not part of this
            // call, so the new filter holds only the group.
            if (e.Node.Name != null)
            {
                FilterBuilder(Convert.ToInt32(e.Node.Name), "");
            }
        }
        private void cmsVisibleColumnDataGridView_Click(object sender, EventArgs e)
        {
            // Shows or hides the column whose Name equals the clicked menu item's Name. The sender
            // must be a ToolStripMenuItem named exactly after a grid column.
            if (dgvDictionarySpecial.Columns[(sender as ToolStripMenuItem).Name].Visible == false)
            {
                dgvDictionarySpecial.Columns[(sender as ToolStripMenuItem).Name].Visible = true;
            }
            else
            {
                dgvDictionarySpecial.Columns[(sender as ToolStripMenuItem).Name].Visible = false;
            }
        }
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // Builds one OR chain of LIKE tests over the grid's columns, hidden ones included,
            // skipping ID, Status and TypeID. Convert to System.String lets numeric columns match
            // text. For example, typing "ab" with columns Name and Priority gives "Convert([Name],
            // System.String) LIKE '%ab%' OR Convert([Priority], System.String) LIKE '%ab%'".
            string filter = "";
            foreach (DataGridViewColumn column in dgvDictionarySpecial.Columns)
            {
                if (column.Name != "ID" && column.Name != "Status" && column.Name != "TypeID")
                {
                    if (tbSearch.Text != "")
                    {
                        if (filter == "")
                        {
                            // Doubling single quotes keeps the typed text inside the filter string
                            // literal. For example, O'Neil becomes '%O''Neil%'.
                            filter = string.Format("Convert([{0}], System.String) LIKE '%{1}%'", column.Name, tbSearch.Text.Replace("'", "''"));
                        }
                        else
                        {
                            filter = string.Format("{0} OR Convert([{1}], System.String) LIKE '%{2}%'", filter, column.Name, tbSearch.Text.Replace("'", "''"));
                        }
                    }
                    else
                    {
                        filter = "";
                    }
                }
            }
            // GroupID 0 makes FilterBuilder take the group from the selected tree node. An empty
            // search therefore falls back to the group-only filter.
            FilterBuilder(0, filter);
        }

        #region FunctionBlock
        /// <summary>
        /// Builds a BindingSource filter. GroupID 0 means "use the selected node". Example: GroupID
        /// 3 with SearchText "X" gives "GroupId = 3 AND (X)". The group part is added only when a
        /// tree node is selected; without it the filter is the search alone.
        /// </summary>
        public void FilterBuilder(int GroupID, string SearchText)
        {
            // An expression naming a column the source lacks, or one with bad syntax, throws when
            // it is assigned to Filter. It is caught here and logged, so typing in the search box
            // does not end the event handler with an exception.
            try
            {
                string filter = "";
                if (tvDictionary.SelectedNode != null)
                {
                    if (GroupID == 0)
                    {
                        // The node's Name text goes into the expression unchanged. Node "3" gives
                        // "GroupId = 3".
                        filter = string.Format("GroupId = {0}", tvDictionary.SelectedNode.Name);
                    }
                    else
                    {
                        filter = string.Format("GroupId = {0}", GroupID);
                    }
                }

                if (SearchText != "")
                {
                    filter = filter == "" ? SearchText : string.Format("{0} AND ({1})", filter, SearchText);
                }
                else
                {
                    // Formatting with "{0}" leaves the filter as it is: either the group part
                    // alone, or an empty string, which clears filtering.
                    filter = string.Format("{0}", filter);
                }

                bsDSpecial.Filter = filter;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
            }
        }
        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base call runs first so that KeyDown subscribers still receive the key. Delete
            // asks for confirmation before removing, with the prompt chosen by type. Escape closes
            // the form, which runs the FormClosing handler.
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.F && e.Control)
            {
                tbSearch.Select();
            }
            else if (e.KeyCode == Keys.Delete)
                this.RemoveRecord();
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void FilterCheck_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A cancelled dialog ends the method (return) or the case (break) without further changes.
        /// Only the branches that build the row here, Scanner and Exchanges, write data themselves.
        /// The other branches hand bsDSpecial or a wrapper object to the editor.
        /// </summary>
        private void AddRecord()
        {
            TypesChanges typeChange = TypesChanges.New;
            switch (TypeData)
            {
                case ECodeDataType.Devices:
                    // The selected node's key is parsed and cast to EDeviceType, so a node must be
                    // selected. The load selects the first one. The filter narrows the binding
                    // source to that group before any editor opens; node "2" gives "GroupID = 2".
                    Devices_v2 device = new Devices_v2(bsDSpecial) { GroupID = (EDeviceType)Convert.ToInt32(tvDictionary.SelectedNode.Name), bsDevices = bsDSpecial };
                    bsDSpecial.Filter = $"GroupID = {(int)device.GroupID}";
                    switch (device.GroupID)
                    {
                        case EDeviceType.FiscalPrinter:
                        case EDeviceType.NotFiscalPrinter:
                            {
                                using (FDevicesEdit_v2 deviceEdit = new FDevicesEdit_v2(device, typeChange))
                                {
                                    if (deviceEdit.ShowDialog() != DialogResult.OK) return;
                                }
                                break;
                            }
                        case EDeviceType.Scale:
                            {
                                // The scale editor gets dsGlobalData through a property after it
                                // is constructed, before ShowDialog.
                                using (FScalesEdit_v2 scalesEdit = new FScalesEdit_v2(device, typeChange))
                                {
                                    scalesEdit.dsGlobalData = dsGlobalData;
                                    if (scalesEdit.ShowDialog() != DialogResult.OK) return;
                                }
                                break;
                            }
                        case EDeviceType.Pos:
                            {
                                using (FPOSEdit posEdit = new FPOSEdit(bsDSpecial))
                                {
                                    posEdit.TypeChange = (int)TypesChanges.New;
                                    if (posEdit.ShowDialog() != DialogResult.OK) return;
                                    dgvDictionarySpecial.Refresh();
                                }
                                break;
                            }
                        case EDeviceType.Scanner:
                            {
                                using (FReaderScanerEdit editReaderScaner = new FReaderScanerEdit(bsDSpecial))
                                {
                                    if (editReaderScaner.ShowDialog() != DialogResult.OK) return;
                                    //Добавление устройства в DataTable
                                    bsDSpecial.AddNew();
                                    DataRowView newItem = bsDSpecial.Current as DataRowView;
                                    newItem["GUID"] = Guid.NewGuid().ToString();
                                    newItem["Name"] = editReaderScaner.DeviceName;
                                    newItem["DeviceType"] = editReaderScaner.DeviceType;
                                    newItem["DeviceID"] = editReaderScaner.DeviceID;
                                    newItem["PrintType"] = editReaderScaner.DevicePrintType;
                                    newItem["Priority"] = editReaderScaner.DevicePriority;
                                    newItem["IPPort"] = editReaderScaner.DeviceIPPort;
                                    newItem["Login"] = editReaderScaner.DeviceLogin;
                                    newItem["Password"] = editReaderScaner.DevicePassword;
                                    newItem["COMNumber"] = editReaderScaner.DeviceCOM;
                                    newItem["BaudRate"] = editReaderScaner.DeviceBaudRate;
                                    newItem["TimeOut"] = editReaderScaner.DeviceTimeOut;
                                    newItem["GroupID"] = tvDictionary.SelectedNode.Name;
                                    newItem["Status"] = true;
                                    bsDSpecial.EndEdit();
                                    dgvDictionarySpecial.Refresh();

                                    // The edited table is assigned back to Devices.GetDevices.
                                    // Removing a device and toggling its status do the same.
                                    Devices.GetDevices = (DataTable)bsDSpecial.DataSource;
                                }
                                break;
                            }
                        case EDeviceType.Utm:
                            {
                                // The same group filter is set again in the form "GroupID=6",
                                // taken from the node text, before the UTM editor receives the
                                // binding source.
                                bsDSpecial.Filter = "GroupID=" + tvDictionary.SelectedNode.Name;
                                using (FUTMEdit utmWindows = new FUTMEdit(bsDSpecial))
                                {
                                    utmWindows.TypeChange = (int)typeChange;
                                    if (utmWindows.ShowDialog() != DialogResult.OK) return;
                                    dgvDictionarySpecial.Refresh();
                                }
                                break;
                            }
                        case EDeviceType.DisplayClient:
                            {
                                using (FDisplayClientEdit displayEdit = new FDisplayClientEdit(bsDSpecial, dsGlobalData))
                                {
                                    displayEdit.TypeChange = (int)TypesChanges.New;
                                    if (displayEdit.ShowDialog() != DialogResult.OK) return;
                                    dgvDictionarySpecial.Refresh();
                                }
                                break;
                            }
                        // A device group with no case here opens no dialog and changes nothing.
                        default:
                            {
                                break;
                            }
                    }
                    break;
                case ECodeDataType.VatsGroups:
                    using (FVatsGroupsEdit vatsGroupsEdit = new FVatsGroupsEdit(bsDSpecial, TypesChanges.New))
                    {
                        // The VAT editor works on bsDSpecial itself. A cancel breaks out, with
                        // nothing else to undo in this method.
                        if (vatsGroupsEdit.ShowDialog() != DialogResult.OK)
                            break;
                    }
                    break;
                case ECodeDataType.PricesRules:
                    using (FPriceRulesEditor priceRuleEditor = new FPriceRulesEditor(dsGlobalData, bsDSpecial, TypesChanges.New))
                    {
                        if (priceRuleEditor.ShowDialog() != DialogResult.OK)
                        {
                            // CancelEdit discards any pending edit on the binding source's current
                            // item after a cancel. OK commits it with EndEdit.
                            bsDSpecial.CancelEdit();
                            break;
                        }
                        
                        bsDSpecial.EndEdit();
                    }
                    break;
                case ECodeDataType.Currencies:
                    // CacheData gets a copy of the bound table's structure and rows, so changes to
                    // the copy leave the grid's table alone. bsDictionary points at the live
                    // binding source.
                    Currency currency = new Currency() { CacheData = ((DataTable)bsDSpecial.DataSource).Copy(), bsDictionary = bsDSpecial };
                    using (FCurrenciesEdit currenciesEdit = new FCurrenciesEdit(currency))
                    {
                        currenciesEdit.TypesChanges = TypesChanges.New;

                        if (currenciesEdit.ShowDialog() != DialogResult.OK)
                        {
                            break;
                        }
                    }
                    break;
                case ECodeDataType.Exchanges:
                    // The new exchange is added to the list and saved only after OK. A cancel
                    // breaks out of the switch before EndEdit, Add and SaveExchanges.
                    ExchangeOptions exchangeOptions = new ExchangeOptions();
                    using (FExchangeEdit exchangeEdit = new FExchangeEdit(exchangeOptions, dsGlobalData, TypesChanges.New))
                    {
                        if (exchangeEdit.ShowDialog() != DialogResult.OK)
                        {
                            break;
                        }
                    }
                    exchangeOptions.EndEdit();
                    // Adding through the binding source appends to the underlying
                    // List<ExchangeOptions>. The whole list is then passed to SaveExchanges.
                    bsDSpecial.Add(exchangeOptions);
                    ExchangeCommon.SaveExchanges((List<ExchangeOptions>)bsDSpecial.DataSource);
                    break;
            }
        }
        /// <summary>
        /// Uses the same dispatch as AddRecord, with TypesChanges.Edit.
        /// </summary>
        private void EditRecord()
        {
            TypesChanges typeChange = TypesChanges.Edit;
            switch (TypeData)
            {
                case ECodeDataType.Devices:
                    Devices_v2 device = new Devices_v2(bsDSpecial) { GroupID = (EDeviceType)Convert.ToInt32(tvDictionary.SelectedNode.Name), bsDevices = bsDSpecial };
                    // GetDevice is called on the prepared device before any editor opens, with
                    // bsDSpecial set as both the constructor argument and bsDevices.
                    device.GetDevice();
                    // Groups with no case here, Scanner among them, open no dialog and go straight
                    // to the refresh.
                    switch (device.GroupID)
                    {
                        case EDeviceType.FiscalPrinter:
                        case EDeviceType.NotFiscalPrinter:
                            {
                                using (FDevicesEdit_v2 deviceEdit = new FDevicesEdit_v2(device, typeChange))
                                {
                                    if (deviceEdit.ShowDialog() != DialogResult.OK) return;
                                }
                                break;
                            }
                        case EDeviceType.Scale:
                            {
                                using (FScalesEdit_v2 scalesEdit = new FScalesEdit_v2(device, typeChange))
                                {
                                    scalesEdit.dsGlobalData = dsGlobalData;
                                    if (scalesEdit.ShowDialog() != DialogResult.OK) return;
                                }
                                break;
                            }
                        case EDeviceType.Pos:
                            {
                                using (FPOSEdit posEdit = new FPOSEdit(bsDSpecial))
                                {
                                    posEdit.TypeChange = (int)typeChange;
                                    if (posEdit.ShowDialog() != DialogResult.OK) return;
                                }
                                break;
                            }
                        case EDeviceType.Utm:
                            {
                                using (FUTMEdit utmWindows = new FUTMEdit(bsDSpecial))
                                {
                                    utmWindows.TypeChange = (int)typeChange;
                                    if (utmWindows.ShowDialog() != DialogResult.OK) return;
                                }
                                break;
                            }
                        case EDeviceType.DisplayClient:
                            {
                                using (FDisplayClientEdit displayEdit = new FDisplayClientEdit(bsDSpecial, dsGlobalData))
                                {
                                    displayEdit.TypeChange = (int)typeChange;
                                    if (displayEdit.ShowDialog() != DialogResult.OK) return;
                                }
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    // Reached after OK or the default case. Every cancel in the device branches
                    // returns before this line.
                    dgvDictionarySpecial.Refresh();
                    break;
                case ECodeDataType.VatsGroups:
                    using (FVatsGroupsEdit vatsGroupsEdit = new FVatsGroupsEdit(bsDSpecial, typeChange))
                    {
                        // The dialog result is not checked. Whatever the VAT editor did to
                        // bsDSpecial stays in place.
                        vatsGroupsEdit.ShowDialog();
                    }
                    break;
                case ECodeDataType.PricesRules:
                    using (FPriceRulesEditor priceRuleEditor = new FPriceRulesEditor(dsGlobalData, bsDSpecial, typeChange))
                    {
                        if (priceRuleEditor.ShowDialog() != DialogResult.OK)
                        {
                            bsDSpecial.CancelEdit();
                            break;
                        }

                        bsDSpecial.EndEdit();
                    }
                    break;
                case ECodeDataType.Currencies:
                    Currency currency = new Currency() { CacheData = ((DataTable)bsDSpecial.DataSource).Copy(), bsDictionary = bsDSpecial };
                    // As in RemoveRecord, GetCurrency is called on the prepared object before the
                    // dialog opens. The object holds a copied table and the live binding source.
                    currency.GetCurrency();
                    using (FCurrenciesEdit currenciesEdit = new FCurrenciesEdit(currency))
                    {
                        currenciesEdit.TypesChanges = TypesChanges.Edit;

                        if (currenciesEdit.ShowDialog() != DialogResult.OK)
                        {
                            break;
                        }
                    }
                    break;
                case ECodeDataType.Exchanges:
                    ExchangeOptions exchangeOptions = (ExchangeOptions)bsDSpecial.Current;
                    // BeginEdit and CancelEdit bracket the dialog's changes to the current
                    // exchange. Only OK reaches EndEdit and the save of the whole list.
                    exchangeOptions.BeginEdit();
                    using (FExchangeEdit exchangeEdit = new FExchangeEdit(exchangeOptions, dsGlobalData, TypesChanges.Edit))
                    {
                        if (exchangeEdit.ShowDialog() != DialogResult.OK)
                        {
                            exchangeOptions.CancelEdit();
                            break;
                        }
                    }
                    exchangeOptions.EndEdit();
                    ExchangeCommon.SaveExchanges((List<ExchangeOptions>)bsDSpecial.DataSource);
                    break;
            }
        }
        private void RemoveRecord()
        {
            // With an empty list there is no current item, and every branch below would fail when
            // casting it.
            if (bsDSpecial.Current == null) return;
            switch (TypeData)
            {
                case ECodeDataType.Devices:
                    if (MessageBox.Show("Вы действительно хотите удалить данное устройство?", "Внимание",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The device is removed only from the bound table, which is then assigned
                        // back to Devices.GetDevices.
                        bsDSpecial.RemoveCurrent();
                        Devices.GetDevices = (DataTable)bsDSpecial.DataSource;
                        dgvDictionarySpecial.Refresh();
                        AppLogs.MessageLog("Устройство удалено!", ELogStatus.Information, false);
                    }
                    break;
                case ECodeDataType.VatsGroups:
                    if (MessageBox.Show("Вы действительно хотите удалить данную группу НДС?", "Внимание",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // ID and DisplayName are read from the current row before removal, because
                        // RemoveCurrent changes which row is current. When RemoveVAT returns
                        // false, the warning says the group is linked to goods and the row stays.
                        VATGood vatGood = new VATGood() { ID = (int)((DataRowView)bsDSpecial.Current).Row["ID"], 
                            DisplayName = ((DataRowView)bsDSpecial.Current).Row["DisplayName"].ToString() };
                        if (!vatGood.RemoveVAT())
                        {
                            AppLogs.MessageLog("Группа НДС привязана к товару, удаление не возможно!", ELogStatus.Warning, true);
                        }
                        else
                        {
                            bsDSpecial.RemoveCurrent();
                            dgvDictionarySpecial.Refresh();
                            ApplicationLog.AddRecord(String.Format("Удалена группа НДС: {0}",vatGood.DisplayName), ELogStatus.Information);
                        }
                    }
                    break;
                case ECodeDataType.PricesRules:
                    if(MessageBox.Show("Вы действительно хотите удалить данное ценовое правило?", "Внимание",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The database removal result decides everything. A non-zero result
                        // removes the grid row and logs it. Zero leaves the row and shows no
                        // message.
                        if (MethodsPricesRulesDB.RemoveRecord((int)((DataRowView)bsDSpecial.Current).Row["ID"]) != 0)
                        {
                            bsDSpecial.RemoveCurrent();
                            dgvDictionarySpecial.Refresh();
                            AppLogs.MessageLog("Ценовое правило удалено!", ELogStatus.Information, false);
                        }
                    }
                    break;
                case ECodeDataType.Currencies:
                    Currency currency = new Currency() { ID = (int)((DataRowView)bsDSpecial.Current)["ID"], bsDictionary = bsDSpecial };
                    currency.GetCurrency();
                    // The currency with ID 1 is refused before any confirmation; the message calls
                    // it the main currency. The check uses ID after GetCurrency has run on the
                    // object.
                    if (currency.ID == 1)
                    {
                        AppLogs.MessageLog("Нельзя удалить основную валюту!", ELogStatus.Information, true);
                        break;
                    }
                    else
                    {
                        if (MessageBox.Show("Вы действительно хотите удалить валюту?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // This branch removes nothing from bsDSpecial itself. It depends on
                            // RemoveCurrency, which holds bsDSpecial as bsDictionary, and only its
                            // false result is reported.
                            if (!currency.RemoveCurrency())
                            {
                                AppLogs.MessageLog("Неудалось удалить текущую валюту", ELogStatus.Warning, true);
                                break;
                            }
                            else
                                ApplicationLog.AddRecord("Валюта [" + currency.DisplayName + "] удалёна!", ELogStatus.Information);
                        }
                    }
                    break;
                case ECodeDataType.Exchanges:
                    if (bsDSpecial.Current == null) return;                    
                    if (MessageBox.Show("Вы действительно хотите удалить обмен?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The name is captured before RemoveCurrent, because afterwards Current
                        // points at a different exchange or at none.
                        string delName = ((ExchangeOptions)bsDSpecial.Current).Name;
                      
                        //---Удаляем обмен     
                        bsDSpecial.RemoveCurrent();
                        ExchangeCommon.SaveExchanges((List<ExchangeOptions>)bsDSpecial.DataSource);
                        ApplicationLog.AddRecord("Обмен [" + delName + "] удалён!", ELogStatus.Information);
                    }
                    break;
                default:
                    break;
            }
        }
        private void Remove_Click(object sender, EventArgs e)
        {
            RemoveRecord();
        }

        private void AddRecord_Click(object sender, EventArgs e)
        {
            AddRecord();
        }

        private void Edit_Click(object sender, EventArgs e)
        {
            EditRecord();
        }

        /// <summary>
        /// Edit and remove, on both the toolbar and the menu, are enabled only while a current row
        /// exists. This handler follows row state changes such as selection.
        /// </summary>
        private void dgvDictionarySpecial_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (bsDSpecial.Current == null)
            {
                tsbEdit.Enabled = false;
                tsbRemove.Enabled = false;
                tsmiEditRecord.Enabled = false;
                tsmiRemoveRecord.Enabled = false;
            }
            else
            {
                tsbEdit.Enabled = true;
                tsbRemove.Enabled = true;
                tsmiEditRecord.Enabled = true;
                tsmiRemoveRecord.Enabled = true;
            }
        }

        /// <summary>
        /// The same rule is applied when the grid is first bound. For example, an empty currency
        /// table leaves edit and remove disabled from the start.
        /// </summary>
        private void dgvDictionarySpecial_DataSourceChanged(object sender, EventArgs e)
        {
            if (bsDSpecial.Current == null)
            {
                tsbEdit.Enabled = false;
                tsbRemove.Enabled = false;
                tsmiEditRecord.Enabled = false;
                tsmiRemoveRecord.Enabled = false;
            }
            else
            {
                tsbEdit.Enabled = true;
                tsbRemove.Enabled = true;
                tsmiEditRecord.Enabled = true;
                tsmiRemoveRecord.Enabled = true;
            }
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked by the time Click fires, so Checked holds the
        /// new state the user chose.
        /// </summary>
        private void tsmiStatus_Click(object sender, EventArgs e)
        {
            switch (TypeData)
            {
                case ECodeDataType.Devices:
                    ((DataRowView)bsDSpecial.Current)["Status"] = tsmiStatus.Checked;
                    bsDSpecial.EndEdit();
                    Devices.GetDevices = (DataTable)bsDSpecial.DataSource;
                    break;
                case ECodeDataType.PricesRules:
                    // For price rules the database update goes first. Only when it returns true
                    // are Status and the translated StatusName written to the row and committed.
                    if(MethodsPricesRulesDB.UpdatePriceRule((int)((DataRowView)bsDSpecial.Current)["ID"], tsmiStatus.Checked))
                    {
                        ((DataRowView)bsDSpecial.Current)["Status"] = tsmiStatus.Checked;
                        ((DataRowView)bsDSpecial.Current)["StatusName"] = tsmiStatus.Checked == true ? Translate.GetString("Enabled", COUNTRY.Россия) : Translate.GetString("Disabled", COUNTRY.Россия);
                        bsDSpecial.EndEdit();
                    }
                    break;
                default:                    
                    break;
            }
        }

        private void cmsDictionarySpecial_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The status item is shown only for Devices and PricesRules, the two types that
            // tsmiStatus_Click handles.
            if(TypeData != ECodeDataType.Devices && TypeData != ECodeDataType.PricesRules)
            {
                tsmiStatus.Visible = false;
            }
            else
            {
                // An empty Status, such as DBNull, would make Convert.ToBoolean throw, so it is
                // shown as disabled instead. With no current row (an empty list) the item is
                // shown disabled and cannot be clicked, as edit and remove are.
                tsmiStatus.Enabled = bsDSpecial.Current != null;
                if (bsDSpecial.Current == null || String.IsNullOrWhiteSpace(((DataRowView)bsDSpecial.Current)["Status"].ToString()))
                {
                    tsmiStatus.Text = "Отключен";
                    tsmiStatus.Checked = false;
                }
                else
                {
                    // The label follows the stored value: true shows "Включен" ("enabled") and
                    // false shows "Отключен" ("disabled"). Checked is set to the same value, so
                    // the next click flips it.
                    if (Convert.ToBoolean(((DataRowView)bsDSpecial.Current)["Status"]))
                    {
                        tsmiStatus.Text = "Включен";
                    }
                    else
                    {
                        tsmiStatus.Text = "Отключен";
                    }

                    tsmiStatus.Checked = Convert.ToBoolean(((DataRowView)bsDSpecial.Current)["Status"]);
                }
            }
        }

        private void FDictionarySpecial_FormClosing(object sender, FormClosingEventArgs e)
        {
            // For devices, DeviceTemplate.LoadDeviceTemlate is called on every close, whether the
            // form was closed with Escape or through the window.
            if(TypeData == ECodeDataType.Devices)
            {
                DeviceTemplate.LoadDeviceTemlate();
            }
        }

        private void dgvDictionarySpecial_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // If isSelect is set and SelectRecord returns true, the double click stops there.
            // Otherwise it opens the same edit flow as F3 and the Edit button.
            if(e.Button == MouseButtons.Left)
            {
                if (isSelect && SelectRecord()) return;
                EditRecord();
            }
        }
    }
}
