/*
 * Shows one reference list, chosen by TypeData (users, objects, organizations, partners, goods,
 * tables or beer taps), in a grid beside a tree and a breadcrumb bar of its groups. Rows come from
 * the table of the shared DataSet named after the list type and reach the grid through
 * bsDictionary. The search box, the tree and the filter menus feed FilterBuilder, which composes
 * the Filter string of bsDictionary. Add, edit and copy dialogs receive bsDictionary and a copy of
 * the table, and TextBoxSearch refilters after them. TypeChange 5, set by the caller before Load,
 * turns the form into a picker; the layout is saved on close and restored in Load.
 */
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.Database;
using LormeVan.DeviceManager;
using LormeVan.UI.Components;
using LormeVan.UI.DialogForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FDictionary : TeltaRexForm
    {
        /// <summary>
        /// The data set every list is read from and reloaded into. Tables are looked up by the
        /// ECodeDataType name of the list, plus "Configuration" and "GoodsBarcodes", so a loader
        /// that fills a differently named table leaves the grid unbound.
        /// </summary>
        DataSet dsGlobalData;

        /// <summary>
        /// Kept only to be handed on to FUserAccess.
        /// </summary>
        object msMain;

        /// <summary>
        /// Reads configuration keys such as HideGoodPriceIn, ChangeGood and ChangePartner through
        /// bsConfiguration, so it sees only the rows that binding source's filter lets through.
        /// </summary>
        BusinesLogic.MethodsConfiguration mConfig;

        /// <summary>
        /// Set by SelectedRecords from the current grid row when the form is a picker; the caller
        /// reads it after DialogResult OK.
        /// </summary>
        public int RecordID { get; set; }
        public string RecordDisplayName { get; set; }
        /// <summary>
        /// The site whose goods, prices and quantities are loaded. 0 stands for the "Все" entry of
        /// cbObject; a nonzero site in the settings replaces the caller's value in Load.
        /// </summary>
        public int ObjectID;
        /// <summary>
        /// For goods this is the price group the list is loaded with; after a pick of an object or
        /// partner it holds that row's PriceGroupID for the caller.
        /// </summary>
        public int PriceGroupID { get; set; }
        /// <summary>
        /// Filled from the DocPrefix column only when an object is picked.
        /// </summary>
        public string ObjectDocPrefix { get; set; }
        /// <summary>
        /// Group name taken at the start of a record drag and shown in the confirmation when the
        /// drop lands on another group.
        /// </summary>
        public string SelectedGroupName { get; set; }
        /// <summary>
        /// The data rows behind all grid rows selected at the moment of the pick, in the order of
        /// SelectedRows, so a caller can take several records at once.
        /// </summary>
        public DataRow[] DictRows;

        /// <summary>
        /// Text the caller passes as Filter. Load puts it into the search box for partners and
        /// goods, and while it is not empty FilterBuilder adds no group clause; a click on a tree
        /// node empties it.
        /// </summary>
        private string DuplicateGoodsFilter { get; set; }
        /// <summary>
        /// Group id of the last clicked node; tsmiProperiesGroup_Click passes it to
        /// FGoodsGroupEdit.
        /// </summary>
        private int CurrentNode { get; set; }
        /// <summary>
        /// Group of the record preselected through SelectedRecordID; Deserializing prefers it over
        /// the saved group when choosing the tree node.
        /// </summary>
        private int SelectedGroupID { get; set; }
        /// <summary>
        /// Id of a record the caller wants current when the form opens; 0 or less means none.
        /// </summary>
        public int SelectedRecordID { get; set; }

        /// <summary>
        /// Bound to the GoodsBarcodes table only in the goods branch of Load. The barcode search,
        /// the good delete and the goods dialogs all share this one source.
        /// </summary>
        BindingSource bsGoodsBarcodes = new BindingSource();
        BindingSource bsConfiguration = new BindingSource();
        /// <summary>
        /// Created only in the goods branch of Load, so PrintLabel and
        /// cbObject_SelectionChangeCommitted, which call Find on it, expect a goods list.
        /// </summary>
        BindingSource bsObjects;
        /// <summary>
        /// The grid's data source. Its Filter is where every filter of this form ends up, and its
        /// Current row is the record the actions work on.
        /// </summary>
        BindingSource bsDictionary = new BindingSource();

        ContextMenuStrip cmsSpecialSearch;
        ContextMenuStrip cmsVisibleColumnDataGridView;
        
        /// <summary>
        /// Result slot of CallRecursive and PrintRecursive: true when another tree node already
        /// carries the searched name.
        /// </summary>
        bool isExistNodeName = false;
        /// <summary>
        /// TypeData is an ECodeDataType value. TypeChange 5 means picker mode; the record editors
        /// are given 1 for add, 2 for edit and 3 for copy.
        /// </summary>
        public int TypeData = 0, TypeChange = 0;
        /// <summary>
        /// An ECodeOperationType value; in picker mode it limits which goods types FilterBuilder
        /// lets through and unchecks partner types for a sale.
        /// </summary>
        public int TypeOperation = 0;
        /// <summary>
        /// Starts true and is overwritten only for goods and partners by LockElementMenu; add,
        /// edit, remove and group editing all check it.
        /// </summary>
        bool IsChangeDictionary = true;
        /// <summary>
        /// When true, FilterBuilder keeps only goods with Quantity above 0; the caller may preset
        /// it and chbHideNotQuantity changes it.
        /// </summary>
        public bool IsFilterQuantity = false;
        /// <summary>
        /// False while a typed search waits out its 500 ms delay, so that OnKeyDown can tell a
        /// pending search from a finished one.
        /// </summary>
        bool IsFinishFilter { get; set; } = true;
        /// <summary>
        /// A ready row filter clause from the caller. While set, TextBoxSearch ignores the typed
        /// text and uses this clause; the clear button empties it for the rest of the form's life.
        /// </summary>
        string specialFilter;

        /// <summary>
        /// Filter starts the form with a preset search (the duplicate goods filter); specialFilter
        /// replaces the typed search entirely and retitles the window. A null dsGlobalData means the
        /// program's global data set (CurrentSettings_v2.dsGlobalData).
        /// </summary>
        public FDictionary(string Filter = "", DataSet dsGlobalData = null, object msMain = null, string specialFilter = "")
        {
            // The wait form is shown before any data access.
            ShowWaitForm(string.Empty);

            // The parameter itself is replaced before being stored, so the binding set up below
            // and the field always point at the same data set.
            dsGlobalData = dsGlobalData ?? CurrentSettings_v2.dsGlobalData;
            this.dsGlobalData = dsGlobalData;
            this.msMain = msMain;
            this.specialFilter = specialFilter;

            // Settings are read through a sorted, filtered view of the configuration table rather
            // than the table itself.
            bsConfiguration.DataSource = dsGlobalData.Tables["Configuration"];
            bsConfiguration.Sort = "KeyName";
            // Keeps the global settings (UserID 0) together with those of the active user.
            bsConfiguration.Filter = String.Format("UserID=0 OR UserID={0}", CurrentSettings_v2.ActiveUserID);
            // Built after the filter is set, so key lookups only see global rows and those of the
            // active user.
            mConfig = new MethodsConfiguration(bsConfiguration);

            // Both menus start empty; the column loop in Load adds one item per column, and the
            // Opening handler keeps the check marks in step with column visibility.
            cmsVisibleColumnDataGridView = new ContextMenuStrip();
            cmsVisibleColumnDataGridView.Opening += new System.ComponentModel.CancelEventHandler(cmsVisibleColumnDataGridView_Opening);

            cmsSpecialSearch = new ContextMenuStrip();
            cmsSpecialSearch.ItemClicked += new ToolStripItemClickedEventHandler(CmsSpecialSearch_ItemClicked);

            // Only stored here; Load moves it into the search box for partners and goods.
            DuplicateGoodsFilter = Filter;

            // The context menus must already exist here because the column loop in Load fills
            // them.
            InitializeComponent();

            // Lets OnKeyDown see Ctrl+F, Enter and Escape before the focused control handles them.
            this.KeyPreview = true;

            // The Good branch of Load subscribes this handler a second time, so for goods it runs
            // twice per position change.
            bsDictionary.PositionChanged += BsDictionary_PositionChanged;
        }

        /// <summary>
        /// Loads the list for the chosen data type, configures the columns, and then restores the
        /// saved layout and selection. TypeChange 5 is selection mode: the caller's already loaded
        /// table is reused instead of being reloaded.
        /// </summary>
        private void FDictionary_Load(object sender, EventArgs e)
        {
            // Assigns the form a copy of its own icon.
            this.Icon = (System.Drawing.Icon)Icon.Clone();
            // The title is the translated name of the list type (translated with the Kazakhstan
            // setting), or a fixed title when a special filter is active.
            this.Text = string.IsNullOrWhiteSpace(specialFilter) ? Translate.GetString(((ECodeDataType)TypeData).ToString(), COUNTRY.Казахстан) : "Выбор аналога товара";

            // The tree must be filled before any filtering, because FilterBuilder reads the
            // selected node's Tag.
            DictionaryGroups.FillTreeView(this.tvDictionary, DictionaryGroups.GetGroupsList((ECodeDataType)TypeData, 0));

            // Each branch binds bsDictionary to the table named after the list type. Outside
            // picker mode the table is reloaded from the database first; in picker mode the table
            // already in the data set is reused, with type-specific checks for when it must still
            // be loaded.
            switch ((ECodeDataType)TypeData)
            {
                // Users in picker mode reuse the table without checking whether it holds any rows.
                case ECodeDataType.Users:
                    //Получаем список пользователей и по нему заполняем dgwDictionary
                    if (TypeChange == 5)
                        bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
                    else
                    {
                        // Reloads the users table inside dsGlobalData, so every other form bound
                        // to that table sees the fresh rows too.
                        User_v2.GetUsers(dsGlobalData);
                        bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
                    }

                    dgwDictionary.DataSource = bsDictionary;

                    pbPreview.Visible = false;
                    break;
                // Objects in picker mode reuse the table only if it already has rows; an empty
                // table is loaded.
                case ECodeDataType.Objects:
                    //Получаем список объектов и по нему заполняем dgwDictionary
                    if (TypeChange == 5 && dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()].Rows.Count > 0)
                        bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
                    else
                    {
                        // Refreshes the shared objects table, which the goods branch later also
                        // reads for cbObject.
                        Object_v2.GetObjects(dsGlobalData);
                        bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
                    }

                    dgwDictionary.DataSource = bsDictionary;

                    pbPreview.Visible = false;
                    break;
                // Organizations behave like users: picker mode reuses the table as it is.
                case ECodeDataType.Organizations:
                    if (TypeChange == 5)
                        bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
                    else
                    {
                        Organization_v2.GetOrganizations(dsGlobalData);
                        bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
                    }

                    dgwDictionary.DataSource = bsDictionary;

                    pbPreview.Visible = false;
                    break;
                case ECodeDataType.Partners:
                    // Runs before binding so that IsChangeDictionary is already set from
                    // ChangePartner when the buttons are first checked.
                    LockElementMenu((ECodeDataType)TypeData);

                    if (TypeChange == 5)
                    {
                        // In selection mode partners are loaded only if the table is still empty
                        // or has no columns.
                        if (dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()].Columns.Count == 0
                            || dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()].Rows.Count == 0)
                            Partner_v2.GetPartners(dsGlobalData);
                    }
                    else
                    {
                        // Outside picker mode the partner list is always reloaded.
                        Partner_v2.GetPartners(dsGlobalData);
                    }

                    // Both paths bind to the same table, whether it was reloaded or reused.
                    bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];

                    // These partner-only menu items are hidden by default and shown here.
                    tsmiLine0.Visible = true;
                    tsmiBonuses.Visible = true;
                    tsmiSendSMS.Visible = true;
                    dgwDictionary.DataSource = bsDictionary;

                    pbPreview.Visible = false;

                    // Puts the caller's preset text into the search box.
                    tbSearch.Text = DuplicateGoodsFilter;
                    break;
                case ECodeDataType.Goods:
                    // Reads ChangeGood into IsChangeDictionary before any button state is
                    // computed.
                    LockElementMenu((ECodeDataType)TypeData);
                    chbHideNotQuantity.Visible = true;
                    // Shows the caller's IsFilterQuantity in the checkbox, so the quantity filter
                    // starts in the state the caller asked for.
                    chbHideNotQuantity.Checked = IsFilterQuantity;
                    tsslPriceGroup.Visible = true;
                    tsdbPrint.Visible = true;
                    tsmiVatsGroups.Visible = true;

                    // A fixed site in the settings overrides whatever ObjectID the caller set.
                    ObjectID = (CurrentSettings_v2.ObjectID != 0) ? CurrentSettings_v2.ObjectID : ObjectID;
                    // The site picker is shown only for goods.
                    lblObject.Visible = true;
                    cbObject.Visible = true;
                    cbObject.ValueMember = "ID";
                    cbObject.DisplayMember = "DisplayName";
                    // The site list is read from the shared objects table, which must be loaded
                    // before goods are opened.
                    bsObjects = new BindingSource { DataSource = dsGlobalData.Tables[ECodeDataType.Objects.ToString()] };
                    // The "Все" row with ID 0 is added to a copy, so the shared objects table
                    // never contains it.
                    DataView dv = ((DataTable)bsObjects.DataSource).Copy().DefaultView;
                    // AddNew on the copy's view adds the "Все" row; EndEdit commits it to the
                    // copy.
                    DataRowView drv = dv.AddNew();
                    drv["ID"] = 0; drv["DisplayName"] = "Все"; drv["Status"] = 1;
                    drv.EndEdit();
                    // Hidden sites are left out of the combo, while the added row (Status 1) stays
                    // in.
                    dv.RowFilter = "Status > 0";
                    // The combo is bound to the filtered view of the copy, so hidden sites do not
                    // show while "Все" does.
                    cbObject.DataSource = dv;
                    // If ObjectID is 0 the "Все" row is selected; a site that is hidden or missing
                    // leaves no matching entry.
                    cbObject.SelectedValue = ObjectID;

                    // The site is locked when the settings fix it, or in selection mode, so the
                    // goods prices stay tied to the caller's context.
                    if (CurrentSettings_v2.ObjectID != 0 || TypeChange == 5) cbObject.Enabled = false;

                    // Price group order of precedence: the caller's value, then the settings, then
                    // 2 as the fallback.
                    int priceGroupSettings = CurrentSettings_v2.PriceGroupID;
                    // Example: caller 0 and settings 5 gives 5; caller 0 and settings 0 gives 2
                    // below; caller 7 stays 7 whatever the settings say.
                    if (priceGroupSettings != 0 && PriceGroupID == 0)
                    {
                        PriceGroupID = priceGroupSettings;
                    }
                    // 2 is the fallback price group when neither the caller nor the settings give
                    // one.
                    PriceGroupID = PriceGroupID == 0 ? 2 : PriceGroupID;

                    // In picker mode goods are loaded only if the goods table is empty or has no
                    // columns; otherwise the caller's already loaded list, with its site and price
                    // group, is shown.
                    if (TypeChange == 5)
                    {
                        if (dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()].Columns.Count == 0
                            || dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()].Rows.Count == 0)
                        {
                            // Goods are loaded for the chosen site and price group, which decide
                            // the shown prices and quantities.
                            Good_v2.GetGoods(dsGlobalData, ObjectID, PriceGroupID);
                            // Barcodes are loaded with the goods because the barcode search and
                            // delete depend on them.
                            Good_v2.GetAllBarcodes(dsGlobalData);
                        }

                        // Both sources are rebound even when the tables were reused.
                        bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
                        bsGoodsBarcodes.DataSource = dsGlobalData.Tables["GoodsBarcodes"];
                    }
                    else
                    {
                        // Outside picker mode goods and barcodes are always reloaded for the
                        // current site and price group.
                        Good_v2.GetGoods(dsGlobalData, ObjectID, PriceGroupID);
                        bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
                        Good_v2.GetAllBarcodes(dsGlobalData);
                        bsGoodsBarcodes.DataSource = dsGlobalData.Tables["GoodsBarcodes"];
                    }
                    bsDictionary.PositionChanged += BsDictionary_PositionChanged;

                    dgwDictionary.DataSource = bsDictionary;
                    // The status bar shows which price group the prices come from.
                    tsslPriceGroup.Text = "ЦГ: " + PricesGroups.GetPriceGroupName(PriceGroupID, dsGlobalData);

                    // Only goods have a preview image; the other branches hide it.
                    pbPreview.Visible = true;

                    // As with partners, the preset search text goes into the search box.
                    tbSearch.Text = DuplicateGoodsFilter;
                    tsmiLine1.Visible = true;
                    tsmiFavourites.Visible = true;

                    tsmiLineCreate.Visible = true;
                    tsmiFastCreateGoods.Visible = true;

                    // Resets the breadcrumb to its root before a node is selected.
                    kbcGroups.SelectedItem = kbcGroups.RootItem;
                    break;
                // Tables follow the same pattern as users and organizations, and add a menu item
                // for creating many tables at once.
                case ECodeDataType.Tables:

                    if (TypeChange == 5)
                        bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
                    else
                    {
                        // Reloads the tables list into the shared data set.
                        Table.GetTables(dsGlobalData);
                        bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
                    }

                    dgwDictionary.DataSource = bsDictionary;

                    pbPreview.Visible = false;

                    tsmiFastCreateTables.Visible = true;
                    break;
                case ECodeDataType.BeerTaps:
                    // The taps saved through Контроль кранов (Equipment rows), as BeerTap reads them.
                    BeerTap.GetAll();
                    // Bound to a list held by TeltaRexData rather than a DataTable, which is why
                    // RemoveGroup checks the taps list separately from the table branch.
                    bsDictionary.DataSource = TeltaRexData.BeerTaps;
                    dgwDictionary.DataSource = bsDictionary;
                    pbPreview.Visible = false;
                    break;
                // Any other type leaves bsDictionary without a source, so the grid stays empty.
                default:
                    break;
            }

            //Перебираем столбцы dgView
            foreach (DataGridViewColumn Column in dgwDictionary.Columns)
            {
                // Headers come from the translation key "str" plus the column name, for example
                // "strCode" for the Code column.
                Column.HeaderText = Translate.GetString("str" + Column.Name);
                //Делаем не видимыми не нужные столбцы
                switch (Column.Name)
                {
                    // The ID column is hidden but keeps its entry in the show/hide menu;
                    // PreparingMenuSpecialSearch leaves it out of the search menu.
                    case "ID":
                        Column.DisplayIndex = 0;
                        Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        Column.Visible = false;
                        break;

                    // Code is placed first among the visible columns, with a fixed width of 60
                    // pixels.
                    case "Code":
                        Column.DisplayIndex = 1;
                        Column.Width = 60;
                        break;

                    // PrintName is hidden by default but can be switched on from the header menu.
                    case "PrintName":
                        Column.DisplayIndex = 3;
                        Column.Visible = false;
                        break;

                    // DisplayName takes the width left over by the other columns.
                    case "DisplayName":
                        Column.DisplayIndex = 2;
                        Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        break;

                    case "MeasureMain":
                        Column.DisplayIndex = 4;
                        Column.Visible = true;
                        Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        break;

                    case "MeasureAdv":
                        Column.DisplayIndex = 5;
                        Column.Visible = false;
                        Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        break;

                    // TaxNumber and IdentityNumber only occur in some lists; each takes its place
                    // when that list has the column.
                    case "TaxNumber":
                        Column.DisplayIndex = 5;
                        Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        break;

                    case "Ratio":
                        Column.DisplayIndex = 6;
                        Column.Visible = false;
                        break;

                    // Purchase price, shown with two decimals.
                    case "PriceIn":
                        Column.DisplayIndex = 7;
                        Column.DefaultCellStyle.Format = "N2";
                        // NullValue null shows DBNull cells blank rather than formatted.
                        Column.DefaultCellStyle.NullValue = null;
                        // The HideGoodPriceIn key decides both visibility and whether the column
                        // gets menu entries.
                        var HideGoodPriceIn = Convert.ToBoolean(mConfig.GetKeyValue("HideGoodPriceIn"));
                        Column.Visible = (HideGoodPriceIn ? false : true);

                        // When purchase prices are hidden, the column gets no show/hide menu item
                        // and cannot be searched, so users cannot reveal it.
                        if (HideGoodPriceIn)
                            continue;

                        break;
                    // Sale price, shown with two decimals and blank when the cell is DBNull.
                    case "PriceOut":
                        Column.DisplayIndex = 8;
                        Column.DefaultCellStyle.Format = "N2";
                        Column.DefaultCellStyle.NullValue = null;
                        break;

                    // Quantity is shown with three decimals so fractional amounts stay visible.
                    case "Quantity":
                        Column.DisplayIndex = 9;
                        Column.DefaultCellStyle.Format = "N3";
                        Column.DefaultCellStyle.NullValue = null;
                        break;

                    case "TypeGoodFPID":
                        // The fiscal type column is kept only for Kazakhstan; elsewhere it gets no
                        // menu entries.
                        if ((COUNTRY)CurrentSettings_v2.Country != COUNTRY.Казахстан)
                            continue;
                        // In Kazakhstan the fiscal type column exists but starts hidden, and it
                        // can be shown from the header menu.
                        Column.DisplayIndex = 10;
                        Column.Visible = false;
                        break;

                    // PriceGroupName is a display column that the add, edit and copy methods fill
                    // for objects after the dialog closes.
                    case "PriceGroupName":
                        Column.DisplayIndex = 6;
                        Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        break;

                    case "IdentityNumber":
                        Column.DisplayIndex = 4;
                        Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        break;

                    // These id and key columns are hidden but still get show/hide entries; the
                    // search menu and the text search skip them by name.
                    case "OrganizationID":
                    case "GroupID":
                    case "RoleID":
                    case "TypeID":
                    case "Status":
                    case "ObjectID":
                    case "Password":
                    case "VatGroupID":
                    case "VatGroupName":
                    case "VatValue":
                    case "PriceGroupID":
                        Column.Visible = false;
                        break;

                    // Technical flags stay hidden and are also kept out of both menus.
                    case "CountImage":
                    case "IsAnalogs":
                    case "IsWeight":
                    case "IsModifiers":
                    case "IsUsed":
                    case "GroupReference":
                        Column.Visible = false;
                        continue;

                    // Any column not named above is hidden by default, though it still gets both
                    // menu entries unless its name is on the skip lists.
                    default:
                        Column.Visible = false;
                        break;
                }

                //Добавляем названия столбцов в контекстное меню
                cmsVisibleColumnDataGridView.Items.Add(Column.Name).Name = Column.Name;
                // The menu item is named after the column, which is how the click and Opening
                // handlers find the column again; its text is then replaced by the translated
                // header.
                cmsVisibleColumnDataGridView.Items[Column.Name].Click += new EventHandler(cmsVisibleColumnDataGridView_Click);
                cmsVisibleColumnDataGridView.Items[Column.Name].Text = Column.HeaderText;

                //Добавляем меню спец поиска
                PreparingMenuSpecialSearch(Column.Name, Column.HeaderText);
            }

            // Sets the record buttons from the row count before the first filter is applied.
            CheckButtons();
            // Focusing the tree first makes the selection of the root node below take effect as a
            // user-visible selection.
            tvDictionary.Select();
            // Selecting the root node triggers AfterSelect, which applies the first filter.
            tvDictionary.SelectedNode = tvDictionary.Nodes[0];

            // Partner-type defaults for a sale pick are set after the tree and before the saved
            // layout is restored.
            if (TypeData == (int)ECodeDataType.Partners)
            {
                // When picking a partner for a sale, clients and producers are unchecked first;
                // the saved menu state restored below can change that again.
                if (TypeChange == 5 & TypeOperation == (int)ECodeOperationType.Sale)
                {
                    // In a sale pick these two partner types are unchecked, so FilterBuilder omits
                    // their TypeID values from the IN list.
                    tsmiPartnersClient.Checked = false;
                    tsmiPartnersProducer.Checked = false;
                }
            }

            if (SelectedRecordID > 0)
            {
                // The filter is removed so that a preselected record outside the current group can
                // still be found.
                bsDictionary.RemoveFilter();
                // Find searches the unfiltered list by ID and returns -1 when the record does not
                // exist at all.
                int Idx = bsDictionary.Find("ID", SelectedRecordID);
                if (Idx != -1)
                {
                    bsDictionary.Position = Idx;
                    // The record's group is remembered so that Deserializing and the code below
                    // can select its node.
                    SelectedGroupID = (int)((DataRowView)bsDictionary.Current)["GroupID"];
                }
            }

            // The saved layout is restored after the columns exist, because it addresses them by
            // name.
            Deserializing();
            // Gives the grid the keyboard focus, so typing goes to DgwDictionary_KeyPress and into
            // the search box.
            dgwDictionary.Select();

            // Applies the search, special filter or plain group filter once the tree selection has
            // been restored, replacing the filter removed above.
            TextBoxSearch(string.Empty);
            // Shows the image of whatever row is current after the filtering.
            GetGoodImage();

            // Once the layout has been restored, the tree is moved to the preselected record's
            // group and the record is found again, since refiltering resets the position.
            if (SelectedRecordID > 0)
            {
                // Selecting the node raises AfterSelect, which refilters by that group only while
                // the search box is empty; the explicit FilterBuilder call covers the case where
                // it is not.
                CallGroupRecursive(tvDictionary, SelectedGroupID);
                FilterBuilder(SelectedGroupID, string.Empty);

                // Without this second Find the position would be whatever the last refilter left.
                int Idx = bsDictionary.Find("ID", SelectedRecordID);
                if (Idx != -1)
                    bsDictionary.Position = Idx;
            }
        }

        /// <summary>
        /// Adds a special-search menu item for every column except the id, key and password
        /// columns.
        /// </summary>
        private void PreparingMenuSpecialSearch(string NameColumn, string HeaderText)
        {
            // Returns without adding an item for these columns, matching the skip list in
            // TextBoxSearch.
            switch (NameColumn)
            {
                case "RoleID":
                case "GroupID":
                case "Status":
                case "ObjectID":
                case "OrganizationID":
                case "PriceGroupID":
                case "VatGroupID":
                case "TypeID":
                case "Ratio":
                case "VatGroupName":
                case "VatValue":
                case "ID":
                case "Password":
                case "TypeGoodFPID":
                    return;
                default:
                    break;
            }

            // The item is named after the column so that the click handler can pass the name
            // straight to TextBoxSearch.
            cmsSpecialSearch.Items.Add(NameColumn).Name = NameColumn;
            cmsSpecialSearch.Items[NameColumn].Text = HeaderText;
        }

        private void CmsSpecialSearch_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Searches the typed text in the clicked column only, instead of all columns.
            TextBoxSearch(e.ClickedItem.Name);
        }

        /// <summary>
        /// Shows the current good's image. It is skipped when the preview is off or the row has not
        /// changed, since the Tag holds the last shown ID (it starts as "0").
        /// </summary>
        private void GetGoodImage()
        {
            // Images exist only for goods.
            if (TypeData != (int)ECodeDataType.Goods) return;
            // With preview off nothing is loaded, and the Tag keeps the last shown ID, so
            // switching preview back on may skip the row still shown.
            if (!tsmiImagePreview.Checked) return;
            // No current row yet: Mono's BindingSource raises PositionChanged at -1 while it binds a list that has rows, and its Current throws there.
            if (bsDictionary.Position == -1) return;

            // The current row is a DataRowView because goods are bound to a DataTable.
            DataRowView drvGood = (DataRowView)bsDictionary.Current;
            if (drvGood == null) return;

            int ID = 0;
            // An ID that does not parse as an integer, such as DBNull on a new row, leaves the old
            // image.
            if (!int.TryParse(drvGood["ID"].ToString(), out ID))
                return;

            // The same good as last time needs no new read.
            if (ID == Convert.ToInt32(pbPreview.Tag))
                return;

            Good_v2 good = new Good_v2 { ID = (int)drvGood["ID"] };
            int coundImage = 0;
            // A missing or unparsable CountImage counts as no image.
            int.TryParse(drvGood["CountImage"].ToString(), out coundImage);
            // The Tag is set before the read, so a row without images is not queried again.
            pbPreview.Tag = good.ID;
            if (coundImage == 0)
            {
                pbPreview.Image = null;
                return;
            }
            // The good reads its own image; the result is cast to Image for the picture box.
            pbPreview.Image = (Image)good.ReadImage();
        }

        private void BsDictionary_PositionChanged(object sender, EventArgs e)
        {
            // Button state and preview both follow the current row.
            CheckButtons();
            GetGoodImage();
        }

        /// <summary>
        /// Goods and partners are editable only when the matching configuration key allows it; the
        /// result also gates group editing. The other types keep the record actions enabled, with
        /// IsChangeDictionary left untouched.
        /// </summary>
        private void LockElementMenu(ECodeDataType codeDataType)
        {
            switch (codeDataType)
            {
                case ECodeDataType.Goods:
                    // Goods and partners take their edit rights from configuration, read as a
                    // boolean.
                    IsChangeDictionary = Convert.ToBoolean(mConfig.GetKeyValue("ChangeGood"));
                    break;
                case ECodeDataType.Partners:
                    IsChangeDictionary = Convert.ToBoolean(mConfig.GetKeyValue("ChangePartner"));
                    break;
                default:
                    // The other types enable the record actions directly and return, so tsbAdd,
                    // the group menu and tree label editing keep their designer state.
                    tsbEdit.Enabled = true;
                    tsbRemove.Enabled = true;
                    tsmiCopyRecord.Enabled = true;
                    tsmiBonuses.Enabled = true;
                    tsmiFavourites.Enabled = true;
                    return;
            }

            // Add, copy and quick create depend only on the rights, not on the row count.
            tsbAdd.Enabled = IsChangeDictionary;
            tsmiCopyRecord.Enabled = IsChangeDictionary;
            tsmiFastCreateGoods.Enabled = IsChangeDictionary;

            // These are also changed by CheckButtons, which turns them off for an empty list or
            // several selected rows and otherwise calls back into this method.
            tsbEdit.Enabled = IsChangeDictionary;
            tsbRemove.Enabled = IsChangeDictionary;
            tsmiFavourites.Enabled = IsChangeDictionary;
            tsmiStatusRecords.Enabled = IsChangeDictionary;

            // Without rights the group context menu and label editing are turned off as well, so
            // groups cannot be created, renamed or removed from the menu.
            cmsGroups.Enabled = IsChangeDictionary;
            tvDictionary.LabelEdit = IsChangeDictionary;
        }

        private void dgwDictionary_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+F2 adds and Ctrl+F3 edits; Delete removes the current record with no modifier
            // needed.
            switch (e.KeyCode)
            {
                case Keys.F2:
                    if (e.Control)
                        AddRecordDictoinary();
                    break;
                case Keys.F3:
                    if (e.Control)
                        EditRecordDictoinary();
                    break;
                case Keys.Delete:
                    RemoveRecordDictionary();
                    break;
            }
        }

        private void tvDictionary_KeyDown(object sender, KeyEventArgs e)
        {
            // F4 creates a root group, F2 renames the selected group and Delete removes it,
            // mirroring the grid keys for records.
            if (e.KeyCode == Keys.F4)
            {
                CreateGroup();
            }
            else if (e.KeyCode == Keys.F2)
            {
                // Edits whatever node is selected; the AfterLabelEdit handler then saves the new
                // name.
                tvDictionary.SelectedNode.BeginEdit();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                RemoveGroup();
            }
        }

        private void dgwDictionary_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click first moves the current cell to the clicked row, so the menu actions
            // work on that row; a click on the header row only opens the menu.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.RowIndex != -1)
                {
                    dgwDictionary.CurrentCell = dgwDictionary[e.ColumnIndex, e.RowIndex];
                }
                cmsDictionary.Show(Control.MousePosition);
            }
        }

        /// <summary>
        /// Rebuilds the breadcrumb path from the root down to the node; falls back to the root item
        /// when no crumb matches.
        /// </summary>
        private void FillMenuNavigation(TreeNode node)
        {
            // The breadcrumb's root item is the starting point; FillCrumbItems rebuilds the crumb
            // levels below it.
            KryptonBreadCrumbItem kbcStart = kbcGroups.RootItem;
            KryptonBreadCrumbItem kbcSelect = null;

            // kbcSelect comes back as the crumb that stands for the node, or null when none
            // matches.
            FillCrumbItems(node, ref kbcStart, ref kbcSelect);

            if (kbcSelect != null)
            {
                kbcGroups.SelectedItem = kbcSelect;
            }
            else
            {
                kbcGroups.SelectedItem = kbcGroups.RootItem;
            }
        }

        /// <summary>
        /// Recurses up to the root first, then adds each level's children on the way down. Crumbs
        /// are matched by the integer group id in the node Tag, so every node Tag must convert to
        /// int.
        /// </summary>
        private void FillCrumbItems(TreeNode node, ref KryptonBreadCrumbItem kbcStart, ref KryptonBreadCrumbItem kbcSelect)
        {
            // Example: tree A (Tag 1) > B (Tag 5) > C (Tag 9), called for C. The parent chain is
            // handled by FillCrumbChildItems, which leaves kbcSelect on the crumb for C, and C's
            // own children are then added under it.
            if (node.Parent != null)
            {
                FillCrumbChildItems(node.Parent, ref kbcStart, ref kbcSelect, node);

                if (kbcSelect != null)
                {
                    foreach (TreeNode item in node.Nodes)
                    {
                        kbcSelect.Items.Add(new KryptonBreadCrumbItem { ShortText = item.Text, Tag = item });
                    }
                }
            }
            else
            {
                // For a top-level node the root crumb shows that node and its children become the
                // first crumb level.
                kbcGroups.RootItem.ShortText = node.Text;
                kbcGroups.RootItem.Tag = node;

                foreach (TreeNode item in node.Nodes)
                {
                    kbcStart.Items.Add(new KryptonBreadCrumbItem { ShortText = item.Text, Tag = item });
                }

                // Looks for a child crumb with the node's own Tag, which matches only if a child
                // carries the same id; otherwise kbcSelect stays null and the root crumb is
                // selected.
                kbcSelect = kbcStart.Items.FirstOrDefault(t => Convert.ToInt32(((TreeNode)t.Tag).Tag) == Convert.ToInt32(node.Tag));
            }
        }

        private void FillCrumbChildItems(TreeNode node, ref KryptonBreadCrumbItem kbcStart, ref KryptonBreadCrumbItem kbcSelect, TreeNode nodeTemp = null)
        {
            // Recurses to the top-level ancestor first, so crumb levels are built from the root
            // downward.
            if (node.Parent != null)
            {
                FillCrumbChildItems(node.Parent, ref kbcStart, ref kbcSelect, node);

                if (kbcSelect != null)
                {
                    // After the recursion kbcSelect is the crumb for this node; its children are
                    // added as the next level.
                    foreach (TreeNode item in node.Nodes)
                    {
                        kbcSelect.Items.Add(new KryptonBreadCrumbItem { ShortText = item.Text, Tag = item });
                    }

                    // Moves kbcSelect one level down to the crumb of nodeTemp, the child on the
                    // path toward the node being shown. In the A > B > C example, at B it moves
                    // from B's crumb to C's.
                    kbcSelect = kbcSelect.Items.FirstOrDefault(t => Convert.ToInt32(((TreeNode)t.Tag).Tag) == Convert.ToInt32(nodeTemp.Tag));
                }
            }
            else
            {
                // At the top-level ancestor the root crumb takes that node's text and Tag; in the
                // example the root crumb becomes A.
                kbcGroups.RootItem.ShortText = node.Text;
                kbcGroups.RootItem.Tag = node;

                foreach (TreeNode item in node.Nodes)
                {
                    kbcStart.Items.Add(new KryptonBreadCrumbItem { ShortText = item.Text, Tag = item });
                }

                // Selects the crumb of the child on the path, B in the example, as the starting
                // point for the next level down.
                kbcSelect = kbcStart.Items.FirstOrDefault(t => Convert.ToInt32(((TreeNode)t.Tag).Tag) == Convert.ToInt32(nodeTemp.Tag));
            }
        }

        /// <summary>
        /// A tree selection refilters only while the search box is empty, so typed search results
        /// are kept.
        /// </summary>
        private void tvDictionary_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A node without a Tag is a new group not yet saved, so it changes nothing in the
            // grid.
            if (e.Node.Tag != null && tbSearch.TextLength == 0)
            {
                FilterBuilder((int)e.Node.Tag, string.Empty);
            }

            // Old crumbs are cleared before the path is rebuilt, otherwise each selection would
            // add another copy of the levels.
            kbcGroups.RootItem.Items.Clear();
            FillMenuNavigation(e.Node);
        }

        /// <summary>
        /// Edit, remove, copy, bonuses and favourites are turned off when the list is empty or more
        /// than one row is selected.
        /// </summary>
        private void CheckButtons()
        {
            // Several selected rows would make edit, remove and copy ambiguous, because they act
            // on one current row.
            if (bsDictionary.Count == 0 || dgwDictionary.SelectedRows.Count > 1)
            {
                tsbEdit.Enabled = false;
                tsbRemove.Enabled = false;
                tsmiCopyRecord.Enabled = false;
                tsmiBonuses.Enabled = false;
                tsmiFavourites.Enabled = false;
            }
            else
            {
                // Otherwise the type rules decide; this is where the buttons come back on after
                // the list fills again.
                LockElementMenu((ECodeDataType)TypeData);
            }
        }

        private void dgwDictionary_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click on a column header opens the show/hide menu at the mouse position.
                cmsVisibleColumnDataGridView.Show(Control.MousePosition);
            }
        }

        private void cmsVisibleColumnDataGridView_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (ToolStripMenuItem menuItem in cmsVisibleColumnDataGridView.Items)
            {
                // Each item is checked when its column is visible, so the menu shows the current
                // layout even after a restore.
                menuItem.Checked = dgwDictionary.Columns[menuItem.Name].Visible;
            }
        }

        private void cmsVisibleColumnDataGridView_Click(object sender, EventArgs e)
        {
            // Toggles the column named by the clicked item.
            if (!dgwDictionary.Columns[(sender as ToolStripMenuItem).Name].Visible)
            {
                dgwDictionary.Columns[(sender as ToolStripMenuItem).Name].Visible = true;
            }
            else
            {
                dgwDictionary.Columns[(sender as ToolStripMenuItem).Name].Visible = false;
            }
        }

        private void tsmiHidePosition_Click(object sender, EventArgs e)
        {
            // Reapplies the filter with the tree's group and no search clause, so FilterBuilder
            // reads the current check of tsmiHidePosition.
            FilterBuilder(0, string.Empty);
        }

        /// <summary>
        /// Builds the search expression from the text box and hands it to FilterBuilder. An empty
        /// ColumnName searches all searchable columns; a name restricts it to that one column.
        /// </summary>
        private void TextBoxSearch(string ColumnName = "")
        {
            try
            {
                // Starts empty; when the typed text is blank, the empty string passed to
                // FilterBuilder means no search clause.
                string filter = "";

                // A special filter passed in at construction takes priority over whatever is
                // typed, until the clear button resets it.
                if (!string.IsNullOrWhiteSpace(specialFilter))
                {
                    // The special filter is used as the whole search clause.
                    FilterBuilder(0, specialFilter);
                    return;
                }

                if (string.IsNullOrWhiteSpace(tbSearch.Text))
                {
                    // With nothing typed only the status, group and type rules apply.
                    FilterBuilder(0, filter);
                    return;
                }

                // Escapes the text for a DataColumn LIKE expression: a quote is doubled, and [, %
                // and * are bracketed so they match literally. For example, 50% becomes 50[%].
                string searchText = this.tbSearch.Text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
                // An empty ColumnName searches every column except the skip list below.
                if (string.IsNullOrWhiteSpace(ColumnName))
                {
                    foreach (DataGridViewColumn dgvColumn in dgwDictionary.Columns)
                    {
                        // Id, key and password columns are never matched against the text; this
                        // list must stay in step with the one in PreparingMenuSpecialSearch.
                        switch (dgvColumn.Name)
                        {
                            case "RoleID":
                            case "GroupID":
                            case "Status":
                            case "ObjectID":
                            case "OrganizationID":
                            case "PriceGroupID":
                            case "VatGroupID":
                            case "TypeID":
                            case "Ratio":
                            case "VatGroupName":
                            case "VatValue":
                            case "ID":
                            case "Password":
                            case "TypeGoodFPID":
                                continue;
                            default:
                                break;
                        }

                        // Each column is converted to a string so numeric and date columns can be
                        // matched with LIKE as well. For columns Code and DisplayName and the text
                        // ab this gives "Convert([Code], System.String) LIKE '%ab%' OR
                        // Convert([DisplayName], ...) LIKE '%ab%'".
                        filter = string.IsNullOrWhiteSpace(filter) ? string.Format("Convert([{0}], System.String) LIKE '%{1}%'", dgvColumn.Name, searchText) :
                            string.Format("{0} OR Convert([{1}], System.String) LIKE '%{2}%'", filter, dgvColumn.Name, searchText);
                    }
                }
                else
                {
                    // This branch is reached only when filter is still empty, so the first form is
                    // always used and the clause covers the one column.
                    filter = string.IsNullOrWhiteSpace(filter) ? "Convert([" + ColumnName + "], System.String) LIKE '%" + searchText + "%'" :
                    filter + " OR Convert([" + ColumnName + "], System.String) LIKE '%" + searchText + "%'";
                }

                // Goods are also found by exact barcode. Matching goods ids are added as "ID IN
                // (...)" with duplicates skipped, so several barcodes of one good add a single id.
                if (TypeData == (int)ECodeDataType.Goods)
                {
                    // Ids of goods whose barcode equals the search text, collected without
                    // duplicates.
                    List<int> listGoodId = new List<int>();
                    // Clears any barcode filter left by a delete so that every barcode is scanned.
                    bsGoodsBarcodes.RemoveFilter();
                    // Walks every barcode row; the barcode table is not narrowed by site or group.
                    foreach (DataRowView drvGoodsBarcodes in bsGoodsBarcodes)
                    {
                        // Compares against the escaped text, so a barcode that contains escaped
                        // characters will not match.
                        if (drvGoodsBarcodes.Row["Barcode"].ToString() != searchText)
                            continue;

                        // A good with several barcodes equal to the text adds its id once.
                        if (listGoodId.IndexOf(Convert.ToInt32(drvGoodsBarcodes.Row["GoodID"])) >= 0)
                            continue;

                        listGoodId.Add(Convert.ToInt32(drvGoodsBarcodes.Row["GoodID"]));
                    }

                    if (listGoodId.Count > 0)
                    {
                        // Example: text matching barcodes of goods 12 and 40 adds "OR ID IN
                        // (12,40)" to the column clauses, so a good is found by barcode even if no
                        // column contains the text.
                        filter = string.IsNullOrWhiteSpace(filter) ? string.Format("ID IN ({0})", string.Join(",", listGoodId.ToArray())) :
                            string.Format("{0} OR ID IN ({1})", filter, string.Join(",", listGoodId.ToArray()));
                    }
                }

                // The finished clause is handed over with group 0, so the group, when
                // FilterBuilder uses one, comes from the tree's selected node.
                FilterBuilder(0, filter);
            }
            catch (Exception ex)
            {
                // An error, such as an expression DataView cannot parse, is logged and the method
                // ends without a new filter.
                BusinesLogic.AppLogs.MessageLog(ex, "Исключение при фильтрации в справочнике", ELogStatus.Information, false, true);
            }
        }

        private void tsbEdit_Click(object sender, EventArgs e)
        {
            EditRecordDictoinary();
        }

        private void dgwDictionary_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // In picker mode a left double click returns the record; every other double click
            // opens the editor.
            if (e.Button == MouseButtons.Left && TypeChange == 5)
            {
                SelectedRecords();
            }
            else
            {
                EditRecordDictoinary();
            }
        }

        // Действия при выборе записи из справочника
        void SelectedRecords()
        {
            // Without a current row there is nothing to return.
            if (dgwDictionary.SelectedRows == null || dgwDictionary.CurrentRow == null) return;

            // Outside picker mode Enter and double click do nothing here.
            if (TypeChange == 5)
            {
                // ID and DisplayName are read from the grid row, so the columns must exist in the
                // list even if hidden.
                RecordID = (int)dgwDictionary["ID", dgwDictionary.CurrentRow.Index].Value;
                RecordDisplayName = dgwDictionary["DisplayName", dgwDictionary.CurrentRow.Index].Value.ToString();

                switch ((ECodeDataType)TypeData)
                {
                    case ECodeDataType.Objects:
                        // Objects also return their price group and document prefix, which the
                        // caller uses for prices and numbering.
                        PriceGroupID = (int)dgwDictionary["PriceGroupID", dgwDictionary.CurrentRow.Index].Value;
                        ObjectDocPrefix = dgwDictionary["DocPrefix", dgwDictionary.CurrentRow.Index].Value.ToString();
                        break;
                    case ECodeDataType.Partners:
                        // A picked partner returns its own price group.
                        PriceGroupID = (int)dgwDictionary["PriceGroupID", dgwDictionary.CurrentRow.Index].Value;
                        break;
                }

                // The array is sized to the selection, and each entry is the data row behind a
                // selected grid row.
                DictRows = new DataRow[dgwDictionary.SelectedRows.Count];
                int i = 0;
                foreach (DataGridViewRow row in dgwDictionary.SelectedRows)
                {
                    DictRows[i] = ((DataRowView)row.DataBoundItem).Row;
                    i++;
                }

                // Setting DialogResult on a form shown with ShowDialog closes it and hands OK back
                // to the caller.
                DialogResult = DialogResult.OK;
            }
        }

        private void tsbRemove_Click(object sender, EventArgs e)
        {
            RemoveRecordDictionary();
        }

        private void tsbAdd_ButtonClick(object sender, EventArgs e)
        {
            AddRecordDictoinary();
        }

        private void tsmiCopyRecord_Click(object sender, EventArgs e)
        {
            CopyRecordDictoinary();
        }

        private void tsmiCreateGroup_Click(object sender, EventArgs e)
        {
            CreateGroup();
        }

        private void CreateGroup()
        {
            // The new group is added at the root without a Tag; it gets its id when the label edit
            // ends.
            int NewNodeIndex = tvDictionary.Nodes.Add("Новая группа").Index;
            // BeginEdit puts the node into label editing before it is selected, and AfterLabelEdit
            // saves it once the edit ends.
            tvDictionary.Nodes[NewNodeIndex].BeginEdit();
            // Selecting the new node raises AfterSelect, which does not filter because the node
            // has no Tag yet.
            tvDictionary.SelectedNode = tvDictionary.Nodes[NewNodeIndex];
        }

        /// <summary>
        /// Returns the group id. NodeTag null means a new node, which is created under
        /// NodeParentTag (0 at the root); otherwise the existing group is renamed and its id is
        /// returned.
        /// </summary>
        public int CreateUpdateGroup(string NodeLabel, object NodeTag, object NodeParentTag)
        {
            // Holds the id that is returned: the new group's id, or the id of the group that was
            // renamed.
            int NodeIndex = 0;
            int Parent, GroupID;
            bool isUpdateFlag = false;

            // A null or empty label is saved as "Новая группа".
            NodeLabel = NodeLabel == null || NodeLabel == "" ? "Новая группа" : NodeLabel;
            // isUpdateFlag is true when the node has no Tag yet, and that path creates a group.
            // Example: NodeTag null and NodeParentTag 5 creates a group under 5; NodeTag 9 renames
            // group 9 whatever the parent.
            if (NodeParentTag == null)
                if (NodeTag == null)
                {
                    isUpdateFlag = true;
                    Parent = 0;
                }
                else
                {
                    isUpdateFlag = false;
                    // For an existing group, Parent carries the group's own id, which UpdateGroup
                    // receives.
                    Parent = (int)NodeTag;
                }
            else if (NodeTag == null)
            {
                isUpdateFlag = true;
                Parent = (int)NodeParentTag;
            }
            else
            {
                isUpdateFlag = false;
                Parent = (int)NodeTag;
            }

            if (isUpdateFlag)
            {
                // The created group's id comes back from DictionaryGroups and becomes the node's
                // Tag.
                NodeIndex = DictionaryGroups.CreateGroup((ECodeDataType)TypeData, NodeLabel, Parent);
            }
            else
            {
                DictionaryGroups.UpdateGroup((ECodeDataType)TypeData, NodeLabel, Parent);
                // Renaming keeps the id, so the node's Tag stays the same.
                NodeIndex = Parent;
            }
            return NodeIndex;
        }

        private void tsmiCreateSubGroup_Click(object sender, EventArgs e)
        {
            // The new child is added under the selected group, expanded into view and selected
            // before editing begins; the edit handler later creates it under its parent's Tag.
            int Index = tvDictionary.SelectedNode.Nodes.Add("Новая группа").Index;
            tvDictionary.SelectedNode.Expand();
            tvDictionary.SelectedNode = tvDictionary.SelectedNode.Nodes[Index];
            tvDictionary.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// An empty label cancels the edit; a node still without a Tag is then saved as "Новая
        /// группа". CallRecursive only sets isExistNodeName for the warning, it does not block the
        /// rename.
        /// </summary>
        private void tvDictionary_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node.Level == 0)
            {
                // An empty label on a root node keeps the old text; the duplicate check runs
                // against the default name.
                if (e.Label == null || e.Label == "")
                {
                    CallRecursive(tvDictionary, "Новая группа", e.Node.Index);
                    e.CancelEdit = true;
                }
                else
                {
                    // The duplicate check runs before saving, but the save happens either way.
                    CallRecursive(tvDictionary, e.Label, e.Node.Index);
                    e.Node.Tag = CreateUpdateGroup(e.Label, e.Node.Tag, null);
                }
                // A new root node whose edit was cancelled or left empty still needs an id, so it
                // is saved under the default name.
                if (e.Node.Tag == null)
                {
                    CallRecursive(tvDictionary, "Новая группа", e.Node.Index);
                    e.Node.Tag = CreateUpdateGroup("Новая группа", e.Node.Tag, null);
                }
            }
            else
            {
                // Nested nodes follow the same rules, with the parent's Tag as the place for a new
                // group.
                if (e.Label == null || e.Label == "")
                {
                    CallRecursive(tvDictionary, "Новая группа", e.Node.Index);
                    e.CancelEdit = true;
                }
                else
                {
                    CallRecursive(tvDictionary, e.Label, e.Node.Index);
                    // The parent's Tag decides where a new subgroup is created.
                    e.Node.Tag = CreateUpdateGroup(e.Label, e.Node.Tag, e.Node.Parent.Tag);
                }
                // A new subgroup saved without a typed name still gets an id under its parent.
                if (e.Node.Tag == null)
                {
                    CallRecursive(tvDictionary, "Новая группа", e.Node.Index);
                    e.Node.Tag = CreateUpdateGroup("Новая группа", e.Node.Tag, e.Node.Parent.Tag);
                }
            }

            // A duplicate name is only reported; the group has already been saved by then.
            if (isExistNodeName)
            {
                // The warning only reports a duplicate name; it does not roll back the save.
                BusinesLogic.AppLogs.MessageLog("Группа с указанны именем уже существует!", ELogStatus.Information, true);
            }
            // The grid switches to the group that was just created or renamed.
            FilterBuilder((int)e.Node.Tag, string.Empty);
        }

        private void tsmiRenameGroup_Click(object sender, EventArgs e)
        {
            // Starts label editing on the selected group; AfterLabelEdit saves the result.
            tvDictionary.SelectedNode.BeginEdit();
        }

        private void tvDictionary_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A click on a node throws away both the typed search and the preset duplicate filter
            // before filtering by the clicked group.
            CurrentNode = (int)e.Node.Tag;
            tvDictionary.SelectedNode = e.Node;
            DuplicateGoodsFilter = string.Empty;
            tbSearch.Clear();
            // Filters by the clicked group even when it is already the selected node, which
            // AfterSelect alone would not do.
            FilterBuilder((int)e.Node.Tag, string.Empty);
        }

        /// <summary>
        /// Deletion is refused for the service group (Tag 1), and for groups that hold records or
        /// subgroups.
        /// </summary>
        private void RemoveGroup()
        {
            // Holds the check state of "Скрытые" as it was before this method.
            bool isCheckedhidePositions = tsmiHidePosition.Checked;
            // Group 1 is the service group and is never deleted.
            if ((int)tvDictionary.SelectedNode.Tag == 1)
            {
                BusinesLogic.AppLogs.MessageLog("Невозможно удалить служебную группу!", ELogStatus.Warning, true);
                return;
            }

            // The confirmation comes before the content checks, so the user may confirm and still
            // be refused.
            if (MessageBox.Show("Вы действительно хотите удалить группу?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            int childCount = 0;
            // Counts all descendants, not only direct children.
            childCount = tvDictionary.SelectedNode.GetNodeCount(true);

            // Hidden records are switched on first so that hidden entries also count as content.
            if (!isCheckedhidePositions)
            {
                // The hidden-records menu is left checked after the method ends, so hidden records
                // stay shown.
                tsmiHidePosition.Checked = true;
                FilterBuilder(0, string.Empty);
            }

            // The rows of the whole table (or of the taps list) are counted by the selected node's
            // group id, so neither the search text nor the other filters affect the record count.
            if (bsDictionary.DataSource is DataTable table
                ? table.Select(string.Format("GroupId = {0}", tvDictionary.SelectedNode.Tag)).Length > 0
                : TeltaRexData.BeerTaps.OriginalList.Any(t => t.GroupID == (int)tvDictionary.SelectedNode.Tag))
            {
                // A group that holds any record, hidden or visible, is refused.
                BusinesLogic.AppLogs.MessageLog("Невозможно удалить текущую группу если в ней есть записи!", ELogStatus.Warning, true);
                return;
            }
            else if (childCount > 0)
            {
                // A group with subgroups is refused even when it has no records of its own.
                BusinesLogic.AppLogs.MessageLog("Невозможно удалить текущую группу если в ней есть вложенные группы!", ELogStatus.Warning, true);
                return;
            }

            // The deleted group's id is removed from each comma-separated group list in the
            // settings. For "3,7,9" with group 7 the result is "3,9".
            string newGroupsVisible = string.Empty;
            // Splitting on commas and rejoining without the deleted id; an empty setting splits
            // into one empty item and stays empty.
            foreach (string item in CurrentSettings_v2.GoodsGroupsVisible.Split(','))
            {
                if (item != tvDictionary.SelectedNode.Tag.ToString())
                {
                    if (newGroupsVisible == string.Empty)
                    {
                        newGroupsVisible = item;
                    }
                    else
                    {
                        newGroupsVisible = string.Format("{0},{1}", newGroupsVisible, item);
                    }
                }
            }

            // The cleaned list replaces the in-memory setting and is then written to the app
            // settings so it outlasts the session.
            CurrentSettings_v2.GoodsGroupsVisible = newGroupsVisible;
            AppSettings.AddUpdateAppSettings("GoodsGroupsVisible", CurrentSettings_v2.GoodsGroupsVisible);

            newGroupsVisible = string.Empty;
            // The same removal runs on the goods search group list.
            foreach (string item in CurrentSettings_v2.GoodsGroupsSearch.Split(','))
            {
                if (item != tvDictionary.SelectedNode.Tag.ToString())
                {
                    if (newGroupsVisible == string.Empty)
                    {
                        newGroupsVisible = item;
                    }
                    else
                    {
                        newGroupsVisible = string.Format("{0},{1}", newGroupsVisible, item);
                    }
                }
            }

            CurrentSettings_v2.GoodsGroupsSearch = newGroupsVisible;
            AppSettings.AddUpdateAppSettings("GoodsGroupsSearch", CurrentSettings_v2.GoodsGroupsSearch);

            newGroupsVisible = string.Empty;
            // And on the list of groups whose prices may be changed.
            foreach (string item in CurrentSettings_v2.GoodsGroupsChangePrice.Split(','))
            {
                if (item != tvDictionary.SelectedNode.Tag.ToString())
                {
                    if (newGroupsVisible == string.Empty)
                    {
                        newGroupsVisible = item;
                    }
                    else
                    {
                        newGroupsVisible = string.Format("{0},{1}", newGroupsVisible, item);
                    }
                }
            }

            CurrentSettings_v2.GoodsGroupsChangePrice = newGroupsVisible;
            AppSettings.AddUpdateAppSettings("GoodsGroupsChangePrice", CurrentSettings_v2.GoodsGroupsChangePrice);

            newGroupsVisible = string.Empty;
            // And on the list of groups whose prices must not be zero.
            foreach (string item in CurrentSettings_v2.GoodsGroupsPriceNotZero.Split(','))
            {
                if (item != tvDictionary.SelectedNode.Tag.ToString())
                {
                    if (newGroupsVisible == string.Empty)
                    {
                        newGroupsVisible = item;
                    }
                    else
                    {
                        newGroupsVisible = string.Format("{0},{1}", newGroupsVisible, item);
                    }
                }
            }

            CurrentSettings_v2.GoodsGroupsPriceNotZero = newGroupsVisible;
            AppSettings.AddUpdateAppSettings("GoodsGroupsPriceNotZero", CurrentSettings_v2.GoodsGroupsPriceNotZero);

            newGroupsVisible = string.Empty;
            // And on the list of groups without quantity control.
            foreach (string item in CurrentSettings_v2.GoodsGroupsNotQuantity.Split(','))
            {
                if (item != tvDictionary.SelectedNode.Tag.ToString())
                {
                    if (newGroupsVisible == string.Empty)
                    {
                        newGroupsVisible = item;
                    }
                    else
                    {
                        newGroupsVisible = string.Format("{0},{1}", newGroupsVisible, item);
                    }
                }
            }

            CurrentSettings_v2.GoodsGroupsNotQuantity = newGroupsVisible;
            AppSettings.AddUpdateAppSettings("GoodsGroupsNotQuantity", CurrentSettings_v2.GoodsGroupsNotQuantity);

            // The log entry uses the group name while the node still exists.
            BusinesLogic.AppLogs.MessageLog(string.Format("Удалена группа: {0}", tvDictionary.SelectedNode.Text), ELogStatus.Information, false);
            // The node is taken out of the tree only after the database delete, while SelectedNode
            // still points to it.
            DictionaryGroups.RemoveGroup((ECodeDataType)TypeData, (int)tvDictionary.SelectedNode.Tag);
            // Removing the node selects another one, whose AfterSelect refilters the grid.
            tvDictionary.SelectedNode.Remove();
        }

        private void tsmiRemoveGroup_Click(object sender, EventArgs e)
        {
            RemoveGroup();
        }

        private void tsmiRemoveRecord_Click(object sender, EventArgs e)
        {
            RemoveRecordDictionary();
        }

        private void tsmiCopyRecord_cms_Click(object sender, EventArgs e)
        {
            CopyRecordDictoinary();
        }

        private void tsmiEditRecord_Click(object sender, EventArgs e)
        {
            EditRecordDictoinary();
        }

        private void tsmiAddRecord_Click(object sender, EventArgs e)
        {
            AddRecordDictoinary();
        }

        /// <summary>
        /// Builds the one row filter for the grid from the menu state, the group and an optional
        /// search clause. Order matters: status first, then group, then type rules, then the search
        /// text as a final AND group, so the OR terms of a search never widen past status, group or
        /// type.
        /// </summary>
        public void FilterBuilder(int GroupID, string SearchText)
        {
            try
            {
                string filter = "";
                // Unchecking "visible groups" collapses the tree panel, and the group clause below
                // is then left out.
                scDictionary.Panel1Collapsed = !tsmiVisibleGroups.Checked;
                // With "Скрытые" checked, hidden rows (Status 0) are shown as well; otherwise only
                // Status above zero, which still keeps favourites (Status 2).
                filter = tsmiHidePosition.Checked ? "Status >= 0" : "Status > 0";

                // The group is ignored while text is typed unless "search with groups" is on; with
                // it on, the search runs inside the selected group only.
                if (!tsmiSearchWithGroups.Checked && tbSearch.TextLength == 0)
                {
                    // A duplicate-goods filter passed in from outside drops the group restriction
                    // so the matches from every group stay visible.
                    if (tsmiVisibleGroups.Checked && string.IsNullOrWhiteSpace(DuplicateGoodsFilter))
                    {
                        // GroupID 0 means "use the tree's current node", so callers that pass 0
                        // depend on a node being selected.
                        if (GroupID == 0)
                        {
                            // Example: "Status > 0 AND GroupId = 5" for the selected node with Tag
                            // 5.
                            filter = string.Format("{0} AND GroupId = {1}", filter, tvDictionary.SelectedNode.Tag);
                        }
                        else
                        {
                            filter = string.Format("{0} AND GroupId = {1}", filter, GroupID);
                        }
                    }
                    else
                    {
                        // No group: with visible groups off or a duplicate filter preset, only the
                        // status clause remains here.
                        filter = string.Format("{0}", filter);
                    }
                }
                else if (tsmiSearchWithGroups.Checked)
                {
                    // With "search with groups" on, the group applies even while text is typed, so
                    // results stay inside the selected group.
                    if (tsmiVisibleGroups.Checked && string.IsNullOrWhiteSpace(DuplicateGoodsFilter))
                    {
                        if (GroupID == 0)
                        {
                            filter = string.Format("{0} AND GroupId = {1}", filter, tvDictionary.SelectedNode.Tag);
                        }
                        else
                        {
                            filter = string.Format("{0} AND GroupId = {1}", filter, GroupID);
                        }
                    }
                    else
                    {
                        filter = string.Format("{0}", filter);
                    }
                }

                switch ((ECodeDataType)TypeData)
                {
                    case ECodeDataType.Partners:
                        // The partner type menu items are read by position: the first item is
                        // TypeID 0, the second 1, and so on. Reordering those menu items changes
                        // which types are shown.
                        int CountTypesMenu = 0;
                        string partners = "";
                        // Example: three type items with the first and third checked give "TypeID
                        // IN (0, 2)".
                        foreach (ToolStripMenuItem item in tsmiTypesPartners.DropDownItems)
                        {
                            if (item.Checked)
                            {
                                partners = (partners == "" ? CountTypesMenu.ToString() : string.Format("{0}, {1}", partners, CountTypesMenu.ToString()));
                            }
                            CountTypesMenu++;
                        }
                        // With no type checked, "TypeID = -1" is used so the grid ends up empty
                        // rather than showing everything.
                        filter = string.IsNullOrEmpty(partners) ? string.Format("{0} AND TypeID = -1", filter) : string.Format("{0} AND TypeID IN ({1})", filter, partners);
                        break;
                    case ECodeDataType.Goods:
                        // In selection mode (TypeChange 5) the operation decides which goods may
                        // be picked: production offers only recipes (составные, the goods it takes),
                        // several operations offer all types, and the rest exclude services.
                        if (TypeChange == 5)
                        {
                            // Example in picker mode for a sale: "Status > 0 AND GroupId = 5 AND
                            // TypeID <> s", with s the service type, then " AND Quantity > 0" when
                            // the quantity filter is on, then the search clause in brackets.
                            switch ((ECodeOperationType)TypeOperation)
                            {
                                case ECodeOperationType.Service:
                                case ECodeOperationType.WriteOff:
                                case ECodeOperationType.Inventory:
                                    break;
                                case ECodeOperationType.Production:
                                    // Production offers only recipe goods.
                                    filter = string.Format("{0} AND TypeID = {1}", filter, (int)EGoodType.Recipe);
                                    break;
                                default:
                                    // All other operations hide services.
                                    filter = string.Format("{0} AND TypeID <> {1}", filter, (int)EGoodType.GoodService);
                                    break;
                            }
                        }

                        // Applied after the type rules, so the quantity filter stacks on top of
                        // them.
                        filter = IsFilterQuantity ? string.Format("{0} AND Quantity > 0", filter) : filter;
                        break;
                }

                // The search clause is wrapped in brackets because it is a chain of OR terms.
                filter = (string.IsNullOrWhiteSpace(SearchText)) ? string.Format("{0}", filter) : string.Format("{0} AND ({1})", filter, SearchText);
                // DataView applies the expression to the table; a bad expression throws and the
                // catch below logs it.
                bsDictionary.Filter = filter;
            }
            catch (Exception ex)
            {
                // Logged as information without interrupting the user.
                BusinesLogic.AppLogs.MessageLog(ex, "Фильтрация в справочнике", ELogStatus.Information, false, true);
            }
        }

        private void PrintRecursive(TreeNode treeNode, string Search, int IndexNode)
        {
            // Searches the descendants depth first; the break ends only this level, so other
            // branches are still searched.
            foreach (TreeNode tn in treeNode.Nodes)
            {
                // Index is the position among its own siblings, so the excluded node is recognised
                // by position, not by identity.
                if (tn.Text == Search && tn.Index != IndexNode)
                {
                    isExistNodeName = true;
                    break;
                }
                PrintRecursive(tn, Search, IndexNode);
            }
        }

        /// <summary>
        /// Sets isExistNodeName when another node anywhere in the tree has the same text. Nodes are
        /// compared by Index within their own parent, so a node at the same index under another
        /// parent counts as the node itself.
        /// </summary>
        private void CallRecursive(TreeView treeView, string Search, int IndexNode)
        {
            // Reset before each search so an old result does not carry over.
            isExistNodeName = false;
            TreeNodeCollection nodes = treeView.Nodes;
            // Top-level nodes are compared directly; their descendants are searched by
            // PrintRecursive.
            foreach (TreeNode n in nodes)
            {
                if (n.Text == Search && n.Index != IndexNode)
                {
                    isExistNodeName = true;
                    break;
                }
                PrintRecursive(n, Search, IndexNode);
            }
        }

        private void GroupChildRecursive(TreeNode treeNode, int GroupID)
        {
            // Depth-first search of the descendants; the break ends only the current level, so
            // outer levels keep going.
            foreach (TreeNode tn in treeNode.Nodes)
            {
                if ((int)tn.Tag == GroupID)
                {
                    // Setting SelectedNode raises AfterSelect, which refilters when the search box
                    // is empty and rebuilds the crumbs.
                    tvDictionary.SelectedNode = tn;
                    break;
                }
                GroupChildRecursive(tn, GroupID);
            }
        }

        /// <summary>
        /// Selects the tree node whose Tag equals GroupID. Every node Tag must be an int, or the
        /// cast throws.
        /// </summary>
        private void CallGroupRecursive(TreeView treeView, int GroupID)
        {
            // Checks top-level nodes first, and for each one that does not match searches its
            // descendants.
            TreeNodeCollection nodes = treeView.Nodes;
            foreach (TreeNode n in nodes)
            {
                if ((int)n.Tag == GroupID)
                {
                    tvDictionary.SelectedNode = n;
                    break;
                }
                GroupChildRecursive(n, GroupID);
            }
        }

        /// <summary>
        /// The order of checks is connection, edit rights, role access, then a selected group; the
        /// new record goes into that group.
        /// </summary>
        private void AddRecordDictoinary()
        {
            try
            {
                // Without a database connection nothing is opened.
                if (!DatabaseManager.TestConnection()) return;
                // Lists locked by configuration cannot get new records, even through the keyboard
                // shortcut.
                if (!IsChangeDictionary) return;

                // The third argument is the action code: 1 for add here, 2 for edit, 3 for copy
                // and 4 for remove.
                if (!AccessValidating.CheckAccess(CurrentSettings_v2.RoleID, this.TypeData, 1, 0)) return;

                // A group that has not been saved yet has no id to put the record into.
                if (tvDictionary.SelectedNode.Tag == null) return;

                // The new record goes into the selected group, whatever filter the grid shows.
                int GroupID = (int)tvDictionary.SelectedNode.Tag;

                switch ((ECodeDataType)TypeData)
                {
                    // Users are created in the selected group with a copy of the current table and
                    // the live binding source.
                    case ECodeDataType.Users:
                        // Each editor receives a copy of the table as CacheData and the live
                        // binding source through which it changes the list.
                        User_v2 user = new User_v2 { GroupID = GroupID, CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        using (FUsersEdit fUsersEdit = new FUsersEdit(user))
                        {
                            fUsersEdit.TypeChange = 1;
                            if (fUsersEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    case ECodeDataType.Objects:
                        Object_v2 objectDictionary = new Object_v2 { GroupID = GroupID, CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        // After OK the PriceGroupName of the row that is current when the dialog
                        // closes is recomputed from its PriceGroupID.
                        using (FObjectsEdit fObjectsEdit = new FObjectsEdit(objectDictionary))
                        {
                            fObjectsEdit.TypeChange = 1;
                            if (fObjectsEdit.ShowDialog() != DialogResult.OK) return;
                            ((DataRowView)bsDictionary.Current)["PriceGroupName"] = PricesGroups.GetPriceGroupName((int)((DataRowView)bsDictionary.Current)["PriceGroupID"], dsGlobalData);
                        }
                        break;
                    case ECodeDataType.Organizations:
                        // Organizations follow the same add pattern without extra fields.
                        Organization_v2 organization = new Organization_v2 { GroupID = GroupID, CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        using (FOrganizationsEdit fOrganizationsEdit = new FOrganizationsEdit(organization))
                        {
                            fOrganizationsEdit.TypeChange = 1;
                            if (fOrganizationsEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    case ECodeDataType.Partners:
                        // Partners as well; their type and price group are set in the dialog.
                        Partner_v2 partner = new Partner_v2 { GroupID = GroupID, CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        using (FPartnersEdit fPartnersEdit = new FPartnersEdit(partner))
                        {
                            fPartnersEdit.TypeChange = 1;
                            if (fPartnersEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    case ECodeDataType.Goods:
                        // Goods also carry the site and price group, so prices are entered for the
                        // list being shown.
                        Good_v2 goodProperties = new Good_v2 { GroupID = GroupID, CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary, ObjectID = ObjectID, PriceGroupID = PriceGroupID };
                        // The properties table is read first and then wrapped in a GoodProperty
                        // object for the dialog.
                        DataTable properties = goodProperties.Properties;
                        goodProperties.GoodProperty = new GoodProperty(goodProperties, properties);

                        // The dialog receives the shared barcode source and data set, so new
                        // barcodes are visible to the barcode search straight away.
                        using (FGoodsEdit fGoodsEdit = new FGoodsEdit(goodProperties, bsGoodsBarcodes, dsGlobalData))
                        {
                            fGoodsEdit.TypeChange = 1;
                            if (fGoodsEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        // Moves to the new good so it stays current after the refilter.
                        if (goodProperties.ID > 0)
                        {
                            // Find returns -1 if the new good is not in the list, for example when
                            // another site is selected.
                            int inx = bsDictionary.Find("ID", goodProperties.ID);
                            if (inx != -1)
                            {
                                bsDictionary.Position = inx;
                            }
                        }
                        break;
                    case ECodeDataType.Tables:
                        // Tables follow the same add pattern.
                        Table table = new Table { GroupID = GroupID, CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        using (FTablesEdit fTablesEdit = new FTablesEdit(table))
                        {
                            fTablesEdit.TypeChange = 1;
                            if (fTablesEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    default:
                        break;
                }

                // The refilter runs only after a confirmed dialog; a cancel returns earlier and
                // leaves the grid untouched.
                TextBoxSearch(string.Empty);
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "Метод [AddRecordDictoinary]", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Users are checked against the edited user's own role and id, which allows the access
        /// rule for editing oneself.
        /// </summary>
        private void EditRecordDictoinary()
        {
            try
            {
                if (!DatabaseManager.TestConnection()) return;
                if (!IsChangeDictionary) return;

                // Throws if no row is current; the exception is only logged.
                DataRowView drv = (DataRowView)dgwDictionary.CurrentRow.DataBoundItem;
                DataRow drow = drv.Row;

                // For TypeData 1 the check uses the edited row's RoleID and ID; for other lists
                // the current user's role and user id 0.
                int RoleID = TypeData == 1 ? (int)drow["RoleID"] : CurrentSettings_v2.RoleID;
                int UserID = TypeData == 1 ? (int)drow["ID"] : 0;

                // A denied edit ends here without opening any dialog.
                if (!AccessValidating.CheckAccess(RoleID, this.TypeData, 2, UserID)) return;

                switch ((ECodeDataType)TypeData)
                {
                    case ECodeDataType.Users:
                        // The user object gets no ID; it is given only the binding source and a
                        // table copy before GetUser runs.
                        User_v2 user = new User_v2 { CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        user.GetUser();
                        using (FUsersEdit fUsersEdit = new FUsersEdit(user))
                        {
                            fUsersEdit.TypeChange = 2;
                            if (fUsersEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    case ECodeDataType.Objects:
                        Object_v2 objectDictionary = new Object_v2 { CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        // Objects load the same way; after OK the price group name of the edited
                        // row is refreshed.
                        objectDictionary.GetObject();
                        using (FObjectsEdit fObjectsEdit = new FObjectsEdit(objectDictionary))
                        {
                            fObjectsEdit.TypeChange = 2;
                            if (fObjectsEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        // Writes into drv, the row captured before the dialog, so the refreshed
                        // name lands on the edited record.
                        drv["PriceGroupName"] = PricesGroups.GetPriceGroupName((int)drv["PriceGroupID"], dsGlobalData);
                        break;
                    case ECodeDataType.Organizations:
                        Organization_v2 organization = new Organization_v2 { CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        // Organizations load themselves and are then edited.
                        organization.GetOrganization();
                        using (FOrganizationsEdit fOrganizationsEdit = new FOrganizationsEdit(organization))
                        {
                            fOrganizationsEdit.TypeChange = 2;
                            if (fOrganizationsEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    case ECodeDataType.Partners:
                        Partner_v2 partner = new Partner_v2 { CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        // Partners load the same way.
                        partner.GetPartner();
                        using (FPartnersEdit fPartnersEdit = new FPartnersEdit(partner))
                        {
                            fPartnersEdit.TypeChange = 2;
                            if (fPartnersEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    case ECodeDataType.Goods:
                        // Goods carry the current site and price group, and a fresh GoodProperty
                        // holder, before GetGood fills them.
                        Good_v2 good = new Good_v2 { bsDictionary = bsDictionary, CacheData = ((DataTable)bsDictionary.DataSource).Copy(), ObjectID = ObjectID, PriceGroupID = PriceGroupID, GoodProperty = new GoodProperty() };
                        good.GetGood();
                        using (FGoodsEdit fGoodsEdit = new FGoodsEdit(good, bsGoodsBarcodes, dsGlobalData))
                        {
                            fGoodsEdit.TypeChange = 2;
                            if (fGoodsEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    case ECodeDataType.Tables:
                        Table table = new Table { CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        // Tables load the same way.
                        table.GetTable();
                        using (FTablesEdit fTablesEdit = new FTablesEdit(table))
                        {
                            fTablesEdit.TypeChange = 2;
                            if (fTablesEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    default:
                        break;
                }
                // Commits any pending edit of the current row before the refilter.
                bsDictionary.EndEdit();
                // Refiltering keeps the current search, so an edited record may leave the list if
                // it no longer matches.
                TextBoxSearch(string.Empty);
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "Метод [EditRecordDictoinary]", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Unlike add and edit, copying does not check IsChangeDictionary.
        /// </summary>
        private void CopyRecordDictoinary()
        {
            try
            {
                if (!DatabaseManager.TestConnection()) return;

                // For lists other than TypeData 1 the role comes from
                // CurrentSettings_v2.ActiveUser, where edit and remove read
                // CurrentSettings_v2.RoleID.
                int RoleID = TypeData == 1 ? (int)((DataRowView)bsDictionary.Current)["RoleID"] : CurrentSettings_v2.ActiveUser.RoleID;
                int UserID = TypeData == 1 ? (int)((DataRowView)bsDictionary.Current)["ID"] : 0;

                // Copy is access code 3.
                if (!AccessValidating.CheckAccess(RoleID, this.TypeData, 3, UserID)) return;

                switch ((ECodeDataType)TypeData)
                {
                    case ECodeDataType.Users:
                        User_v2 user = new User_v2 { CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        // The true argument is passed to every Get method in this method, where
                        // the edit method calls them without it.
                        user.GetUser(true);
                        using (FUsersEdit fUsersEdit = new FUsersEdit(user))
                        {
                            fUsersEdit.TypeChange = 3;
                            if (fUsersEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    case ECodeDataType.Objects:
                        Object_v2 objectDictionary = new Object_v2 { CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        // Objects copy the same way, and after OK the price group name of the row
                        // current at that point is refreshed.
                        objectDictionary.GetObject(true);
                        using (FObjectsEdit fObjectsEdit = new FObjectsEdit(objectDictionary))
                        {
                            fObjectsEdit.TypeChange = 3;
                            if (fObjectsEdit.ShowDialog() != DialogResult.OK) return;
                            ((DataRowView)bsDictionary.Current)["PriceGroupName"] = PricesGroups.GetPriceGroupName((int)((DataRowView)bsDictionary.Current)["PriceGroupID"], dsGlobalData);
                        }
                        break;
                    case ECodeDataType.Organizations:
                        Organization_v2 organization = new Organization_v2 { CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        // Organizations are copied with the same call pattern.
                        organization.GetOrganization(true);
                        using (FOrganizationsEdit fOrganizationsEdit = new FOrganizationsEdit(organization))
                        {
                            fOrganizationsEdit.TypeChange = 3;
                            if (fOrganizationsEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    case ECodeDataType.Partners:
                        Partner_v2 partner = new Partner_v2 { CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        // Partners are copied the same way.
                        partner.GetPartner(true);
                        using (FPartnersEdit fPartnersEdit = new FPartnersEdit(partner))
                        {
                            fPartnersEdit.TypeChange = 3;
                            if (fPartnersEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    case ECodeDataType.Goods:
                        // The source good is read first, only to get its properties table.
                        Good_v2 goodGet = new Good_v2 { bsDictionary = bsDictionary, GoodProperty = new GoodProperty() };
                        goodGet.GetGood();
                        // Property rows are reset to ID 0 and GoodID 0 so they are saved as new
                        // rows for the copy.
                        DataTable properties = goodGet.Properties.Copy();
                        // Rows with a saved ID are turned into new rows; rows with ID 0 or less
                        // are left as they are.
                        foreach (DataRow drRow in properties.Rows)
                        {
                            if (Convert.ToInt32(drRow["ID"]) > 0)
                            {
                                drRow["ID"] = 0;
                                drRow["GoodID"] = 0;
                            }
                            else
                                drRow.CancelEdit();
                        }

                        Good_v2 goodProperties = new Good_v2 { CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary, ObjectID = ObjectID, PriceGroupID = PriceGroupID };
                        // The second good is built from the reset properties with the copy flag,
                        // so the dialog saves it as a new good with the current site and price
                        // group.
                        goodProperties.GetGood(properties, true);

                        using (FGoodsEdit fGoodsEdit = new FGoodsEdit(goodProperties, bsGoodsBarcodes, dsGlobalData))
                        {
                            fGoodsEdit.TypeChange = 3;
                            if (fGoodsEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        // A copied good that was saved becomes the current row, as after add.
                        if (goodProperties.ID > 0)
                        {
                            int inx = bsDictionary.Find("ID", goodProperties.ID);
                            if (inx != -1)
                            {
                                bsDictionary.Position = inx;
                            }
                        }
                        break;
                    case ECodeDataType.Tables:
                        Table table = new Table { CacheData = ((DataTable)bsDictionary.DataSource).Copy(), bsDictionary = bsDictionary };
                        // Tables copy the same way.
                        table.GetTable(true);
                        using (FTablesEdit fTablesEdit = new FTablesEdit(table))
                        {
                            fTablesEdit.TypeChange = 3;
                            if (fTablesEdit.ShowDialog() != DialogResult.OK) return;
                        }
                        break;
                    default:
                        break;
                }
                // After a confirmed copy the search and filter are applied again.
                TextBoxSearch(string.Empty);
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "Метод [CopyRecordDictoinary]", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Removes the current record after checks specific to its type and a confirmation.
        /// </summary>
        private void RemoveRecordDictionary()
        {
            try
            {
                if (!DatabaseManager.TestConnection()) return;
                // Removal follows the same edit rights as the edit button.
                if (!IsChangeDictionary) return;


                // Without a current row there is nothing to delete.
                if (dgwDictionary.CurrentRow == null) return;

                // For TypeData 1 the role is read from the grid row's RoleID cell.
                int RoleID = TypeData == 1 ? (int)dgwDictionary.CurrentRow.Cells["RoleID"].Value : CurrentSettings_v2.RoleID;
                int SelectedID = (int)((DataRowView)bsDictionary.Current)["ID"];

                // Remove is access code 4, always with user id 0.
                if (!AccessValidating.CheckAccess(RoleID, this.TypeData, 4, 0)) return;

                switch ((ECodeDataType)TypeData)
                {
                    case ECodeDataType.Users:
                        // Only ID and DisplayName are taken from the row; DisplayName is used for
                        // the log entry.
                        User_v2 user = new User_v2 { ID = (int)((DataRowView)bsDictionary.Current)["ID"], DisplayName = ((DataRowView)bsDictionary.Current)["DisplayName"].ToString(), bsDictionary = bsDictionary };
                        // Record ID 1 is a service entry and is never deleted for users, objects
                        // and organizations.
                        if (user.ID == 1)
                        {
                            BusinesLogic.AppLogs.MessageLog("Нельзя удалить служебного пользователя!", ELogStatus.Information, true);
                            return;
                        }

                        // The user who is logged in cannot delete themselves.
                        if (CurrentSettings_v2.ActiveUserID == user.ID)
                        {
                            BusinesLogic.AppLogs.MessageLog("Нельзя удалить активного пользователя!", ELogStatus.Information, true);
                            return;
                        }

                        if (MessageBox.Show("Вы действительно хотите удалить пользователя?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
                        // A false result means the user is still referenced, and nothing is
                        // removed from the list.
                        if (!user.RemoveUser())
                        {
                            BusinesLogic.AppLogs.MessageLog("Нельзя удалить текущего пользователя, так как она привязан к организации или участвует в операциях.", ELogStatus.Warning, true);
                            return;
                        }

                        // The application log records the deletion by name.
                        BusinesLogic.ApplicationLog.AddRecord($"Пользователь [{user.DisplayName}] удалён!", ELogStatus.Information, "TeltaRex Commerce");
                        break;
                    case ECodeDataType.Objects:
                        Object_v2 objectDictionary = new Object_v2 { ID = (int)((DataRowView)bsDictionary.Current)["ID"], DisplayName = ((DataRowView)bsDictionary.Current)["DisplayName"].ToString(), bsDictionary = bsDictionary };
                        // Object 1 is the service object.
                        if (objectDictionary.ID == 1)
                        {
                            BusinesLogic.AppLogs.MessageLog("Нельзя удалить служебный объект!", ELogStatus.Information, true);
                            return;
                        }

                        if (MessageBox.Show("Вы действительно хотите удалить объект?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
                        // A false result means the site is still in use.
                        if (!objectDictionary.RemoveObject())
                        {
                            BusinesLogic.AppLogs.MessageLog("Нельзя удалить объект, так как он привязан к пользователю или по нему есть операции.", ELogStatus.Warning, true);
                            return;
                        }

                        BusinesLogic.ApplicationLog.AddRecord($"Объект [{objectDictionary.DisplayName}] удалён!", ELogStatus.Information, "TeltaRex Commerce");
                        break;
                    case ECodeDataType.Organizations:
                        Organization_v2 organization = new Organization_v2 { ID = (int)((DataRowView)bsDictionary.Current)["ID"], DisplayName = ((DataRowView)bsDictionary.Current)["DisplayName"].ToString(), bsDictionary = bsDictionary };
                        // Organization 1 is the service organization.
                        if (organization.ID == 1)
                        {
                            BusinesLogic.AppLogs.MessageLog("Нельзя удалить служебную организацию!", ELogStatus.Information, true);
                            return;
                        }

                        if (MessageBox.Show("Вы действительно хотите удалить организацию?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
                        // A false result means an object still points at the organization.
                        if (!organization.RemoveOrganization())
                        {
                            BusinesLogic.AppLogs.MessageLog("Нельзя удалить текущую огранизацию, так как она привязана к объекту. Для удаления измените привязку в объектах.", ELogStatus.Warning, true);
                            return;
                        }

                        BusinesLogic.ApplicationLog.AddRecord($"Организация [{organization.DisplayName}] удалена!", ELogStatus.Information, "TeltaRex Commerce");
                        break;
                    case ECodeDataType.Partners:
                        Partner_v2 partner = new Partner_v2 { ID = (int)((DataRowView)bsDictionary.Current)["ID"], DisplayName = ((DataRowView)bsDictionary.Current)["DisplayName"].ToString(), bsDictionary = bsDictionary };
                        // Partners mark service entries with IsService rather than by ID.
                        if (partner.IsService)
                        {
                            BusinesLogic.AppLogs.MessageLog("Нельзя удалить служебного партнёра!", ELogStatus.Information, true);
                            return;
                        }

                        // The partner set as default client in the configuration cannot be
                        // deleted; 0 is used when the key is missing.
                        if (Convert.ToInt32(Configuration.GetRecord("DefaultClient", 0)) == partner.ID)
                        {
                            BusinesLogic.AppLogs.MessageLog("Нельзя удалить партнёра отмеченного, как \"Клиент по умолчанию\"!", ELogStatus.Information, true);
                            return;
                        }

                        if (MessageBox.Show("Вы действительно хотите удалить партнёра?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
                        // A false result means the partner has operations.
                        if (!partner.RemovePartner())
                        {
                            BusinesLogic.AppLogs.MessageLog("Партнёр участвует в операциях удаление не возможно!", ELogStatus.Warning, true);
                            return;
                        }

                        BusinesLogic.ApplicationLog.AddRecord($"Партнёр [{partner.DisplayName}] удалён!", ELogStatus.Information, "TeltaRex Commerce");
                        break;
                    case ECodeDataType.Goods:
                        Good_v2 good = new Good_v2 { ID = (int)((DataRowView)bsDictionary.Current)["ID"], DisplayName = ((DataRowView)bsDictionary.Current)["DisplayName"].ToString(), bsDictionary = bsDictionary };
                        // Goods have no service entry check, only the confirmation.
                        if (MessageBox.Show("Вы действительно хотите удалить данный товар?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
                        // A false result means the good is used in operations or recipes.
                        if (!good.RemoveGood())
                        {
                            BusinesLogic.AppLogs.MessageLog("Товар участвует в операциях или является ингредиентом рецепта удаление не возможно!", ELogStatus.Warning, true);
                            return;
                        }

                        // The good's barcodes are dropped from the local table with AcceptChanges,
                        // so the rows are only removed locally and not marked as pending deletes.
                        bsGoodsBarcodes.Filter = string.Format("GoodID = {0}", good.ID);
                        // Each barcode row of the deleted good is deleted through the filtered
                        // view.
                        foreach (DataRowView drvGoodsBarcodes in bsGoodsBarcodes)
                            drvGoodsBarcodes.Delete();
                        // The filter is dropped again so the barcode search sees every row.
                        bsGoodsBarcodes.RemoveFilter();
                        bsGoodsBarcodes.EndEdit();
                        ((DataTable)bsGoodsBarcodes.DataSource).AcceptChanges();
                        break;
                    case ECodeDataType.Tables:
                        // Tables have no service check either.
                        Table table = new Table { ID = (int)((DataRowView)bsDictionary.Current)["ID"], DisplayName = ((DataRowView)bsDictionary.Current)["DisplayName"].ToString(), bsDictionary = bsDictionary };
                        if (MessageBox.Show("Вы действительно хотите удалить выбранный стол?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
                        // A false result means the table has orders.
                        if (!table.RemoveTable())
                        {
                            BusinesLogic.AppLogs.MessageLog("Выбранный стол участвует в заказах удаление не возможно!", ELogStatus.Warning, true);
                            return;
                        }

                        BusinesLogic.ApplicationLog.AddRecord("Стол [" + table.DisplayName + "] удалён!", ELogStatus.Information, "TeltaRex Commerce");
                        break;
                    default:
                        break;
                }

                // Reselects the row at the new position before refiltering.
                if (bsDictionary.Position != -1) dgwDictionary.Rows[bsDictionary.Position].Selected = true;
                // The filter is applied again with the tree's group, but without the search
                // clause.
                FilterBuilder(0, string.Empty);
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "Метод [RemoveRecordDictionary]", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Enter selects the current record, or is swallowed once while a debounced search is still
        /// pending; Escape closes the form only in selection mode.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base call runs first, so KeyDown subscribers see the key before the checks
            // below.
            base.OnKeyDown(e);

            // Ctrl+F jumps to the search box from anywhere in the form.
            if (e.KeyCode == Keys.F && e.Control)
            {
                tbSearch.Focus();
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter while the search is pending clears the flag only; a second Enter then
                // picks the record.
                if (!IsFinishFilter) { IsFinishFilter = true; }
                else
                    SelectedRecords();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Outside picker mode Escape is ignored.
                if (TypeChange == 5)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
        }

        private void tvDictionary_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering the tree is offered as a move; DragOver narrows it per node.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// A single left press on a row starts dragging the selected ids as "1, 5, 9" text; the
        /// tree's drop handler moves them to another group.
        /// </summary>
        private void dgwDictionary_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells do not start a drag.
            if (e.RowIndex == -1) return;

            // A second click is left to the double-click handler, so a double click does not start
            // a drag.
            if (e.Button == MouseButtons.Left && e.Clicks != 2)
            {
                string selRows = "";
                // The source group name is remembered for the confirmation text shown on drop.
                SelectedGroupName = tvDictionary.SelectedNode.Text;
                foreach (DataGridViewRow row in dgwDictionary.SelectedRows)
                {
                    if (selRows == "")
                    {
                        // The ID cell must hold a value in every selected row, because ToString is
                        // called on it.
                        selRows = row.Cells["ID"].Value.ToString();
                    }
                    else
                    {
                        selRows = string.Format("{0}, {1}", selRows, row.Cells["ID"].Value.ToString());
                    }
                }

                // DoDragDrop returns only after the drop or cancel, and the payload is plain text.
                dgwDictionary.DoDragDrop(selRows, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// A TreeNode payload moves a group; anything else is record ids moving into the selected
        /// group. The tree is changed only after the database update reports rows changed.
        /// </summary>
        private void tvDictionary_DragDrop(object sender, DragEventArgs e)
        {
            // A TreeNode in the payload comes from tvDictionary_ItemDrag, a group drag.
            if (e.Data.GetData(typeof(TreeNode)) is TreeNode)
            {
                // DragOver sets None for role 4 and for invalid targets, which stops the drop
                // here.
                if (e.Effect != DragDropEffects.Move) return;

                TreeNode newNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                if (newNode == null) return;

                int nodeTag;
                // A Tag that does not parse leaves nodeTag 0.
                int.TryParse(newNode.Tag.ToString(), out nodeTag);
                if (nodeTag == 1)
                {
                    BusinesLogic.AppLogs.MessageLog("Не возможно переместить служебную группу", ELogStatus.Warning, true);
                    return;
                }

                if (MessageBox.Show("Действительно хотите изменить расположение группы [" + newNode.Text + "]?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
                // The node under the drop point; null means the drop was on empty space.
                TreeNode destinationNode = GetHoveringNode(e.X, e.Y);

                if (destinationNode == null)
                {
                    // Dropped on empty space: the group becomes top level and is inserted at index
                    // 1, after the first root node.
                    if (DictionaryGroups.UpdateGroupPosition(((ECodeDataType)TypeData).ToString(), nodeTag, 0) == 0) return;

                    // The node is removed from its old place before being inserted at the top
                    // level.
                    newNode.Remove();
                    tvDictionary.Nodes.Insert(1, newNode);

                    // Successful moves are written to the application log.
                    BusinesLogic.ApplicationLog.AddRecord("Изменено расположение группы [" + newNode.Text + "]", ELogStatus.Information, "TeltaRex Commerce");
                }
                else
                {
                    int destinationTag;
                    // A destination Tag that does not parse is taken as 0.
                    int.TryParse(destinationNode.Tag.ToString(), out destinationTag);

                    // A group dropped on a node at its own level or deeper becomes a child of that
                    // node.
                    if (newNode.Level <= destinationNode.Level)
                    {
                        // The database is updated first; only a changed row leads to the tree
                        // being changed.
                        if (DictionaryGroups.UpdateGroupPosition(((ECodeDataType)TypeData).ToString(), nodeTag, destinationTag) == 0) return;
                        newNode.Remove();
                        // The moved group goes into the destination's children at the
                        // destination's own index plus one.
                        destinationNode.Nodes.Insert(destinationNode.Index + 1, newNode);
                    }
                    if (newNode.Level > destinationNode.Level)
                    {
                        // A group dropped on a node above its level is inserted first among that
                        // node's children.
                        if (DictionaryGroups.UpdateGroupPosition(((ECodeDataType)TypeData).ToString(), nodeTag, destinationTag) == 0) return;
                        newNode.Remove();
                        destinationNode.Nodes.Insert(0, newNode);
                    }

                    // The log entry names the moved group.
                    BusinesLogic.ApplicationLog.AddRecord("Изменено расположение группы [" + newNode.Text + "]", ELogStatus.Information, "TeltaRex Commerce");
                }
            }
            else
            {
                // Record drops go to the group selected while hovering, which DragOver set.
                int nodeTag = (int)tvDictionary.SelectedNode.Tag;
                string nameSelNode = tvDictionary.SelectedNode.Text;
                // The text payload is the comma-separated id list built in
                // dgwDictionary_CellMouseDown.
                string selRows = (string)e.Data.GetData(DataFormats.Text);
                if (MessageBox.Show("Действительно хотите перенести данные из группы [" + SelectedGroupName + "] в группу [" + nameSelNode + "]?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                // The string of ids goes directly to the database update.
                if (DictionaryGroups.UpdateGroupsRecords(((ECodeDataType)TypeData).ToString(), nodeTag, selRows) == 0) return;

                // The move is logged with both group names and the list title.
                BusinesLogic.ApplicationLog.AddRecord(string.Format("Было выполнено перемещение из группы [{0}] в группу [{1}] для справочника [{2}].", SelectedGroupName, nameSelNode, this.Text), ELogStatus.Information, "TeltaRex Commerce");

                // The list is reloaded from the database so the moved records show their new
                // group; tables and taps are not reloaded here.
                switch ((ECodeDataType)TypeData)
                {
                    case ECodeDataType.Users:
                        User_v2.GetUsers(dsGlobalData);
                        break;
                    case ECodeDataType.Objects:
                        Object_v2.GetObjects(dsGlobalData);
                        break;
                    case ECodeDataType.Organizations:
                        Organization_v2.GetOrganizations(dsGlobalData);
                        break;
                    case ECodeDataType.Partners:
                        Partner_v2.GetPartners(dsGlobalData);
                        break;
                    case ECodeDataType.Goods:
                        Good_v2.GetGoods(dsGlobalData, ObjectID, PriceGroupID);
                        break;
                    default:
                        break;
                }
                // After the reload the table is rebound and the filter applied again.
                bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
                // The filter runs before the grid is rebound to the source.
                FilterBuilder(0, string.Empty);
                dgwDictionary.DataSource = bsDictionary;
            }
        }

        /// <summary>
        /// A group drag and a record drag are told apart by whether the payload holds a TreeNode.
        /// </summary>
        private void tvDictionary_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(typeof(TreeNode)) is TreeNode)
            {
                // Role 4 may not move groups.
                if (CurrentSettings_v2.RoleID == 4)
                {
                    // Role 4 may not move groups.
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    TreeNode destinationNode = GetHoveringNode(e.X, e.Y);
                    // The dragged node is read from the payload to compare it with the target.
                    TreeNode newNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                    // A group cannot be dropped on itself or on its current parent.
                    if (destinationNode != null && destinationNode != newNode && destinationNode != newNode.Parent)
                    {
                        // Selecting the hovered node shows the user where the group would go.
                        e.Effect = DragDropEffects.Move;
                        (destinationNode.TreeView).SelectedNode = destinationNode;
                    }
                    else if (destinationNode == null && newNode != null)
                    {
                        // Empty space is a valid target, and dropping there makes the group top
                        // level.
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        // Hovering the node itself or its parent shows the no-drop cursor.
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
            else
            {
                // For record drags the hovered node is selected and expanded, and AfterSelect then
                // refilters the grid whenever the search box is empty.
                Point pt = tvDictionary.PointToClient(new Point(e.X, e.Y));
                TreeNode destinationNode = tvDictionary.GetNodeAt(pt);
                if (destinationNode != null)
                {
                    tvDictionary.SelectedNode = destinationNode;
                    destinationNode.Expand();
                }
            }
        }

        private void tsddOptions_DropDownOpening(object sender, EventArgs e)
        {
            // Type-specific options are only ever made visible here, never hidden again.
            switch ((ECodeDataType)TypeData)
            {
                case ECodeDataType.Partners:
                    tsmiTypesPartners.Visible = true;
                    break;
                case ECodeDataType.Goods:
                    tsmiLine.Visible = true;
                    // The dictionary sub-menu follows the goods edit rights.
                    tsmiDictionaries.Visible = IsChangeDictionary;
                    tsmiImagePreview.Visible = true;
                    tsmiLoadGoodsScale.Visible = true;
                    tsmiCalcPrice.Visible = true;
                    break;
                case ECodeDataType.Users:
                    // Only roles up to 3 see the user access item.
                    if (CurrentSettings_v2.RoleID <= 3)
                        tsmiUserAccess.Visible = true;
                    break;
                default:
                    break;
            }
        }

        private void FilterCheck_Click(object sender, EventArgs e)
        {
            // Any filter menu item refilters by the selected group, dropping the search clause.
            FilterBuilder(0, string.Empty);
        }

        private void pbPreview_Click(object sender, EventArgs e)
        {
            // Opens the current preview image in its own window.
            FImageShow fImageShow = new FImageShow(pbPreview.Image);
            fImageShow.ShowDialog();
        }

        /// <summary>
        /// The menu Tag holds the new status: 1 visible, 0 hidden. A row whose database update
        /// fails keeps its old status.
        /// </summary>
        private void ChangeStatusVisible_Click(object sender, EventArgs e)
        {
            // The menu item's Tag is converted to int and then to the status value.
            EDictionaryStatus status = (EDictionaryStatus)Convert.ToInt32((sender as ToolStripMenuItem).Tag);
            string Question;

            if (status == EDictionaryStatus.Available)
                Question = "Вы действительно хотите сделать записи доступными?";
            else
                Question = "Вы действительно хотите скрыть записи?";

            // The question is written to the application log before the user answers.
            ApplicationLog.AddRecord(AppLogs.MessageLog(Question, ELogStatus.Information), ELogStatus.Information, "TeltaRex Commerce");

            if (MessageBox.Show(Question, "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // Each selected row is updated on its own; a failed update skips that row.
            foreach (DataGridViewRow row in dgwDictionary.SelectedRows)
            {
                DataRowView drv = (DataRowView)row.DataBoundItem;

                switch ((ECodeDataType)TypeData)
                {
                    case ECodeDataType.Users:
                        User_v2 user = new User_v2 { ID = (int)drv["ID"], Status = (int)status };
                        if (!user.UpdateStatus()) continue;
                        break;
                    case ECodeDataType.Objects:
                        Object_v2 objectDictionary = new Object_v2 { ID = (int)drv["ID"], Status = (int)status };
                        if (!objectDictionary.UpdateStatus()) continue;
                        break;
                    case ECodeDataType.Organizations:
                        Organization_v2 organization = new Organization_v2 { ID = (int)drv["ID"], Status = (int)status };
                        if (!organization.UpdateStatus()) continue;
                        break;
                    case ECodeDataType.Partners:
                        Partner_v2 partner = new Partner_v2 { ID = (int)drv["ID"], Status = (int)status };
                        if (!partner.UpdateStatus()) continue;
                        break;
                    case ECodeDataType.Goods:
                        Good_v2 good = new Good_v2 { ID = (int)drv["ID"], Status = (int)status };
                        if (!good.UpdateStatus()) continue;
                        break;
                    default:
                        break;
                }
                // The row's status changes only after its update succeeded; for types without a
                // case here the row is changed without a database call.
                drv["Status"] = status;
            }

            // Commits the edited rows to the bound table.
            bsDictionary.EndEdit();
            // The confirmation is logged after the loop, whatever the result per row.
            ApplicationLog.AddRecord(AppLogs.MessageLog("Пользователь подтвердил действие.", ELogStatus.Information), ELogStatus.Information, "TeltaRex Commerce");
        }

        private void tsmiVatsGroups_Click(object sender, EventArgs e)
        {
            if (!DatabaseManager.TestConnection()) return;
            // Opens the VAT group list as a separate dictionary and waits until it is closed.
            using (FDictionarySpecial fDictionarySpecial = new FDictionarySpecial())
            {
                fDictionarySpecial.Text = "Группы НДС";
                fDictionarySpecial.TypeData = ECodeDataType.VatsGroups;
                fDictionarySpecial.ShowDialog();
            }
        }

        /// <summary>
        /// Toggles favourite status: 2 becomes 1 and any other value becomes 2, so a hidden (0)
        /// good becomes visible as a favourite.
        /// </summary>
        private void tsmiFavourites_Click(object sender, EventArgs e)
        {
            // Works on the binding source's current row; with none, nothing happens.
            DataRowView drv = (DataRowView)bsDictionary.Current;
            if (drv == null) return;

            // Example: 2 becomes 1, while 1 and 0 both become 2.
            int newStatus = (int)drv["Status"] != 2 ? 2 : 1;
            Good_v2 good = new Good_v2 { ID = (int)drv["ID"], Status = newStatus };
            // The row changes only if the database update succeeded.
            if (!good.UpdateStatus()) return;
            drv["Status"] = newStatus;
            bsDictionary.EndEdit();
        }

        private void tsmiPricesGroups_Click(object sender, EventArgs e)
        {
            if (!DatabaseManager.TestConnection()) return;
            // After the price group list closes, the cached price groups are reloaded.
            using (FDataList fDataList = new FDataList(ECodeDataType.PricesGroups))
            {
                fDataList.ShowDialog();
            }
            PricesGroups.FillPricesGroups();
        }

        private void cmsGroups_Opening(object sender, CancelEventArgs e)
        {
            // Group properties and preview options exist only for goods groups.
            if (TypeData != (int)ECodeDataType.Goods)
            {
                tsmiProperiesGroup.Visible = false;
                tsmiGroupLine2.Visible = false;
                tsmiPreviewOptionsGroups.Visible = false;
            }
            else
            {
                // Preview options are offered only to roles up to 2.
                tsmiPreviewOptionsGroups.Visible = CurrentSettings_v2.ActiveUser.RoleID <= 2;
            }
        }

        private void tsmiProperiesGroup_Click(object sender, EventArgs e)
        {
            // The group id is taken from the selected node, which must already be saved.
            CurrentNode = (int)tvDictionary.SelectedNode.Tag;

            using (FGoodsGroupEdit fGoodsGroupEdit = new FGoodsGroupEdit(CurrentNode, tvDictionary.SelectedNode.Text, false))
            {
                fGoodsGroupEdit.ShowDialog();
            }
        }

        private void tsmiUserAccess_Click(object sender, EventArgs e)
        {
            if (!DatabaseManager.TestConnection()) return;

            // With an empty list there are no users to set rights for.
            if (bsDictionary.Count == 0)
            {
                BusinesLogic.AppLogs.MessageLog("В данной группе нет доступных пользователей для настройки прав доступа.", ELogStatus.Information, true);
                return;
            }

            // Configuration is reloaded into the shared data set before the access dialog reads
            // it.
            Configuration.GetAllRecords(dsGlobalData);
            using (FUserAccess fUserAccess = new FUserAccess(dsGlobalData, msMain))
            {
                fUserAccess.ShowDialog();
            }
        }

        private void FDictionary_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The layout is saved on every close, whether the form returns OK or not.
            Serializing();
        }

        private void tsmiImagePreview_CheckedChanged(object sender, EventArgs e)
        {
            // Only the picture box visibility follows the menu; GetGoodImage checks the same menu
            // before reading images.
            pbPreview.Visible = tsmiImagePreview.Checked;
        }

        /// <summary>
        /// Saves the menu check states, column visibility and order, expanded nodes and the last
        /// selected group to a JSON file named by form and data type. The window size and position
        /// are saved only in selection mode, and a negative position is never saved.
        /// </summary>
        private void Serializing()
        {
            try
            {
                // The file holds one FormDictionary block with the saved menus, columns, tree and
                // size.
                SerializationData serializationData = new SerializationData { FormDictionary = new FormDictionary() };
                List<DictMenu> dictMenu = new List<DictMenu>();
                List<DictMenu> gridHeaderMenu = new List<DictMenu>();
                List<int> treeView = new List<int>();

                // Walks the options drop-down; each menu item and all its sub-items are saved by
                // name and check state.
                foreach (ToolStripItem item in tsddOptions.DropDownItems)
                {
                    if (item is ToolStripMenuItem)
                    {
                        dictMenu.Add(new DictMenu { Name = item.Name, Checked = ((ToolStripMenuItem)item).Checked });
                        GetChildMenu((ToolStripMenuItem)item, dictMenu);
                    }
                }

                // Each column's visibility and display index are saved by name.
                foreach (DataGridViewColumn column in dgwDictionary.Columns)
                {
                    gridHeaderMenu.Add(new DictMenu { Name = column.Name, Checked = column.Visible, DisplayIndex = column.DisplayIndex });
                }

                // Ids of expanded nodes are collected from the top level and all descendants.
                foreach (TreeNode item in tvDictionary.Nodes)
                {
                    if (item.IsExpanded)
                        treeView.Add(Convert.ToInt32(item.Tag));
                    GetChildTreeView(item, treeView);
                }

                // Only the picker has its size and position saved.
                if (TypeChange == 5)
                {
                    serializationData.FormDictionary.Width = this.Width;
                    serializationData.FormDictionary.Height = this.Height;

                    if (Location.X >= 0 && Location.Y >= 0)
                    {
                        serializationData.FormDictionary.LocationX = Location.X; serializationData.FormDictionary.LocationY = Location.Y;
                    }
                }

                // A null Tag, an unsaved group, leaves the last selected group out of the file.
                if (tvDictionary.SelectedNode.Tag != null)
                    serializationData.FormDictionary.LastSelectedTreeView = (int)tvDictionary.SelectedNode.Tag;
                serializationData.FormDictionary.DictMenu = dictMenu;
                serializationData.FormDictionary.GridHeaderMenu = gridHeaderMenu;
                serializationData.FormDictionary.DictTreeView = treeView;

                string json = JsonConvert.SerializeObject(serializationData, Formatting.Indented);
                // The file name is the path, the form's Name and the list type, so each list has
                // its own layout file.
                File.WriteAllText(Paths.GetPathSerialization + this.Name + ((ECodeDataType)TypeData).ToString() + ".json", json);
            }
            catch (Exception ex)
            {
                // A failed save is logged only and does not stop the form from closing.
                BusinesLogic.AppLogs.MessageLog(ex, "Ошибка сериализации справочника.", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Restores the layout saved by Serializing. A missing file leaves the defaults; bad
        /// content is only logged.
        /// </summary>
        private void Deserializing()
        {
            try
            {
                // Built the same way as in Serializing, so the file matches the list type.
                string fileLocation = Paths.GetPathSerialization + this.Name + ((ECodeDataType)TypeData).ToString() + ".json";
                FileInfo fileInfo = new FileInfo(fileLocation);
                if (!fileInfo.Exists) return;
                string recoverFromFile = File.ReadAllText(fileLocation);
                // The whole file is parsed before anything is applied.
                SerializationData serializationData = JsonConvert.DeserializeObject<SerializationData>(recoverFromFile);

                // Saved names are matched against every item of the tool strip and its drop-downs.
                foreach (DictMenu item in serializationData.FormDictionary.DictMenu)
                {
                    foreach (ToolStripItem menuItem in tsDictionary.Items)
                    {
                        // Assumes that every saved top-level name belongs to a ToolStripMenuItem;
                        // a mismatch throws and stops the rest of the restore.
                        if (menuItem.Name == item.Name)
                            ((ToolStripMenuItem)menuItem).Checked = item.Checked;
                        if (menuItem is ToolStripDropDownButton || menuItem is ToolStripMenuItem)
                        {
                            // Drop-down buttons and menu items are searched recursively for the
                            // saved name.
                            GetChildMenu(menuItem, item);
                        }
                    }
                }

                // Columns are addressed by name, so a saved column missing from this list throws
                // and ends the restore.
                foreach (DictMenu item in serializationData.FormDictionary.GridHeaderMenu)
                {
                    // Saved visibility never overrides the country rule or the HideGoodPriceIn
                    // setting.
                    if ((item.Name == "TypeGoodFPID") && (COUNTRY)CurrentSettings_v2.Country != COUNTRY.Казахстан)
                    {
                        // Outside Kazakhstan the fiscal type column stays hidden whatever was
                        // saved.
                        dgwDictionary.Columns[item.Name].Visible = false;
                        continue;
                    }

                    switch (item.Name)
                    {
                        case "PriceIn":
                            // The setting is read again here, so a change since the last save
                            // takes effect.
                            var HideGoodPriceIn = Convert.ToBoolean(mConfig.GetKeyValue("HideGoodPriceIn"));
                            
                            if (HideGoodPriceIn)
                            {
                                dgwDictionary.Columns[item.Name].Visible = false;
                                continue;
                            }
                            dgwDictionary.Columns[item.Name].Visible = item.Checked;
                            break;
                        default:
                            // Every other column gets its saved visibility.
                            dgwDictionary.Columns[item.Name].Visible = item.Checked;
                            break;
                    }
                    
                    // Display index 0 is skipped, so a column saved at position 0 keeps its
                    // default position.
                    if (item.DisplayIndex > 0)
                        dgwDictionary.Columns[item.Name].DisplayIndex = item.DisplayIndex;
                }

                // For each saved expanded id, the top level is checked directly and the
                // descendants by GetChildTreeView.
                foreach (int item in serializationData.FormDictionary.DictTreeView)
                {
                    foreach (TreeNode itemNode in tvDictionary.Nodes)
                    {
                        if ((int)itemNode.Tag == item) itemNode.Expand();
                        // A preselected record's group takes precedence over the last saved group.
                        if ((int)itemNode.Tag == (SelectedGroupID == 0 ? serializationData.FormDictionary.LastSelectedTreeView : SelectedGroupID)) tvDictionary.SelectedNode = itemNode;
                        GetChildTreeView(itemNode, item, serializationData.FormDictionary.LastSelectedTreeView);
                    }
                }

                // With no saved expanded nodes the loop above runs zero times, so the selected
                // group is restored here instead.
                if (serializationData.FormDictionary.DictTreeView.Count == 0)
                {
                    foreach (TreeNode itemNode in tvDictionary.Nodes)
                    {
                        if ((int)itemNode.Tag == (SelectedGroupID == 0 ? serializationData.FormDictionary.LastSelectedTreeView : SelectedGroupID)) tvDictionary.SelectedNode = itemNode;
                        GetChildTreeView(itemNode, serializationData.FormDictionary.LastSelectedTreeView);
                    }
                }

                // Size and position are restored only in picker mode, matching what was saved.
                if (TypeChange == 5)
                {
                    // The restored size is clamped to at least 700 by 400.
                    this.Width = serializationData.FormDictionary.Width < 700 ? 700 : serializationData.FormDictionary.Width;
                    this.Height = serializationData.FormDictionary.Height < 400 ? 400 : serializationData.FormDictionary.Height;

                    // The position is taken from the file as saved.
                    Location = new Point(serializationData.FormDictionary.LocationX, serializationData.FormDictionary.LocationY);
                }
            }
            catch (Exception ex)
            {
                // A file that cannot be read or parsed is logged, and the rest of the layout keeps
                // its defaults.
                BusinesLogic.AppLogs.MessageLog(ex, "Ошибка десериализации справочника.", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Applies one saved entry to every nested item with that name; a non-menu item with the
        /// name makes the cast throw, which is caught and logged for this level.
        /// </summary>
        private void GetChildMenu(ToolStripItem item, DictMenu dictMenu)
        {
            try
            {
                // Drop-down buttons and menu items hold their children in different properties, so
                // each is cast separately.
                if (item is ToolStripDropDownButton)
                {
                    foreach (ToolStripItem menuItem in ((ToolStripDropDownButton)item).DropDownItems)
                    {
                        if (menuItem.Name == dictMenu.Name)
                            ((ToolStripMenuItem)menuItem).Checked = dictMenu.Checked;
                        if (menuItem is ToolStripDropDownButton || menuItem is ToolStripMenuItem)
                        {
                            GetChildMenu(menuItem, dictMenu);
                        }
                    }
                }
                else if (item is ToolStripMenuItem)
                {
                    foreach (ToolStripItem menuItem in ((ToolStripMenuItem)item).DropDownItems)
                    {
                        if (menuItem.Name == dictMenu.Name)
                            ((ToolStripMenuItem)menuItem).Checked = dictMenu.Checked;
                        if (menuItem is ToolStripDropDownButton || menuItem is ToolStripMenuItem)
                        {
                            GetChildMenu(menuItem, dictMenu);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Adds every child with its check state, recursing into sub-menus; a child that is not a
        /// ToolStripMenuItem throws the cast, which is logged and ends that level.
        /// </summary>
        private void GetChildMenu(ToolStripMenuItem item, List<DictMenu> dictMenu)
        {
            try
            {
                foreach (ToolStripItem menuItem in item.DropDownItems)
                {
                    dictMenu.Add(new DictMenu { Name = menuItem.Name, Checked = ((ToolStripMenuItem)menuItem).Checked });
                    GetChildMenu(((ToolStripMenuItem)menuItem), dictMenu);
                }
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Collects the ids of all expanded descendants, depth first.
        /// </summary>
        private void GetChildTreeView(TreeNode parentNode, List<int> dictTreeView)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                if (childNode.IsExpanded)
                    dictTreeView.Add(Convert.ToInt32(childNode.Tag));

                GetChildTreeView(childNode, dictTreeView);
            }
        }

        /// <summary>
        /// Expands the node with Tag i (-1 means none) and selects the node with Tag LastSelected
        /// anywhere below parentNode.
        /// </summary>
        private void GetChildTreeView(TreeNode parentNode, int i = -1, int LastSelected = 0)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                if ((int)childNode.Tag == i && i != -1) childNode.Expand();
                if ((int)childNode.Tag == LastSelected) tvDictionary.SelectedNode = childNode;
                GetChildTreeView(childNode, i, LastSelected);
            }
        }

        private void DgwDictionary_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }

        /// <summary>
        /// While searching, the tree follows the current row's group so the user can see where the
        /// row belongs.
        /// </summary>
        private void DgwDictionary_CurrentCellChanged(object sender, EventArgs e)
        {
            // Without a current row there is no group to follow.
            if (dgwDictionary.CurrentRow == null) return;
            // Example: with text typed, moving onto a row of group 7 selects node 7 in the tree;
            // the grid is not refiltered by it because AfterSelect refilters only while the search
            // box is empty.
            if ((!tsmiSearchWithGroups.Checked && tbSearch.Focused) || tbSearch.TextLength > 0)
            {
                int groupID;
                // A GroupID that does not parse leaves the tree as it is.
                if (int.TryParse(dgwDictionary.CurrentRow.Cells["GroupID"].Value.ToString(), out groupID))
                    CallGroupRecursive(tvDictionary, groupID);
            }
        }

        /// <summary>
        /// Typing in the grid goes into the search box, and Backspace (8) removes the last
        /// character.
        /// </summary>
        private void DgwDictionary_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter counts as white space, so it is excluded explicitly and left to OnKeyDown.
            if (Char.IsLetterOrDigit(e.KeyChar) || Char.IsSeparator(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar))
            {
                if (e.KeyChar == '\r') return;
                // Adding to the text raises TextChanged, which starts the debounced search when
                // auto-search is on.
                tbSearch.Text += e.KeyChar;
            }
            else if (e.KeyChar == 8 && tbSearch.Text.Length > 0)
            {
                // Backspace removes the last character from the search box.
                tbSearch.Text = tbSearch.Text.Substring(0, tbSearch.Text.Length - 1);
            }
        }

        private void TsmiSearchWithGroups_Click(object sender, EventArgs e)
        {
            // The text names the state the item is now in.
            if (tsmiSearchWithGroups.Checked)
                tsmiSearchWithGroups.Text = "Поиск с учетом групп";
            else
                tsmiSearchWithGroups.Text = "Поиск без учета групп";
        }

        private void cmsDictionary_Opening(object sender, CancelEventArgs e)
        {
            // The context menu items copy the enabled state of the toolbar buttons, so both follow
            // the same rights and row checks.
            tsmiAddRecord.Enabled = tsbAdd.Enabled;
            tsmiCopyRecord_cms.Enabled = tsmiCopyRecord.Enabled;
            tsmiEditRecord.Enabled = tsbEdit.Enabled;
            tsmiRemoveRecord.Enabled = tsbRemove.Enabled;
        }

        private void tsmiPrintLabel_Click(object sender, EventArgs e)
        {
            // Prints with the default price tag template from the settings.
            PrintLabel(CurrentSettings_v2.PriceTagDefault);
        }

        /// <summary>
        /// Prints labels for all selected rows, using the comma-joined ids and the organization of
        /// the site chosen in the combo (0 for "Все" or not found).
        /// </summary>
        private void PrintLabel(string NameLabel)
        {
            string tags = string.Empty;
            foreach (DataGridViewRow row in dgwDictionary.SelectedRows)
            {
                // Example: selected rows 12 and 15 give "12,15".
                tags = string.IsNullOrWhiteSpace(tags) ? row.Cells["ID"].Value.ToString() : string.Format("{0},{1}", tags, row.Cells["ID"].Value.ToString());
            }

            if (string.IsNullOrWhiteSpace(tags))
            {
                BusinesLogic.AppLogs.MessageLog("Нет выбранных данных для печати этикетки\\ценника", ELogStatus.Information, true);
                return;
            }

            int OrganizationID = 0;
            // The "Все" row exists only in the combo's copy, so Find returns -1 for it and the
            // organization stays 0.
            int Idx = bsObjects.Find("ID", (int)cbObject.SelectedValue);
            if (Idx != -1)
            {
                bsObjects.Position = Idx;
                OrganizationID = (int)((DataRowView)bsObjects.Current)["OrganizationID"];
            }
            // The last argument is true when the preview menu is unchecked.
            Reporting.PrintCurrentLabel(dsGlobalData, OrganizationID, tags, NameLabel, !tsmiPreview.Checked);
        }

        private void tsdbPrint_DropDownOpening(object sender, EventArgs e)
        {
            // The default price tag needs a current row.
            if (bsDictionary.Position == -1)
                tsmiPrintPriceTagDefault.Enabled = false;
            else
                tsmiPrintPriceTagDefault.Enabled = true;
        }

        private void tsmiBonuses_Click(object sender, EventArgs e)
        {
            // The bonus dialog receives the whole binding source, not only one row.
            using (FPay fPay = new FPay(bsDictionary))
            {
                fPay.ShowDialog();
            }
        }

        /// <summary>
        /// Debounced search: each keystroke waits 500 ms and only the last one, whose text is still
        /// current, runs the search.
        /// </summary>
        private async void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // With auto-search off, searching happens only on Enter or the search button.
            if (!CurrentSettings_v2.AutoSearchDictionary)
                return;

            // While a search is pending, the first Enter in OnKeyDown only clears this flag and
            // does not select a record, so Enter does not pick a row from a stale result.
            IsFinishFilter = false;
            // The text at this keystroke is kept to compare after the delay.
            var txt = (sender as TextBox).Text;
            await Task.Delay(500);
            // An earlier keystroke's continuation exits here when newer text has been typed.
            if (txt != (sender as TextBox).Text) return;
            // Only the last keystroke in a 500 ms pause gets here and runs the search.
            TextBoxSearch();
            IsFinishFilter = true;
        }

        private void btnClearSearch_Click(object sender, EventArgs e)
        {
            // The special filter cannot come back once cleared.
            specialFilter = string.Empty;
            tbSearch.Clear();
            
            // Clearing shows the plain group filter again.
            TextBoxSearch();
        }

        /// <summary>
        /// Changing the site reloads goods with that site's price group; "Все" (0) falls back to
        /// price group 2.
        /// </summary>
        private void cbObject_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The combo's value is the site ID, 0 for "Все".
            ObjectID = (int)cbObject.SelectedValue;
            if (ObjectID != 0)
            {
                // A site missing from the objects table keeps the previous price group.
                int Idx = bsObjects.Find("ID", ObjectID);
                if (Idx != -1)
                {
                    bsObjects.Position = Idx;
                    PriceGroupID = (int)((DataRowView)bsObjects.Current)["PriceGroupID"];
                }
            }
            else
            {
                PriceGroupID = 2;
            }

            // The status bar is updated before the reload.
            tsslPriceGroup.Text = "ЦГ: " + PricesGroups.GetPriceGroupName(PriceGroupID, dsGlobalData);

            // Goods are reloaded for the new site and price group, and the grid is rebound to the
            // refreshed table.
            Good_v2.GetGoods(dsGlobalData, ObjectID, PriceGroupID);
            bsDictionary.DataSource = dsGlobalData.Tables[((ECodeDataType)TypeData).ToString()];
        }

        private void tsmiSendSMS_Click(object sender, EventArgs e)
        {
            using(FSendSMS fSendSMS = new FSendSMS(bsDictionary))
            {
                fSendSMS.ShowDialog();
            }
        }

        private void tsmiLoadGoodsScale_Click(object sender, EventArgs e)
        {
            BindingSource bsDevices = new BindingSource();
            // The scales get the device list and the current goods list.
            bsDevices.DataSource = Devices.GetDevices;
            Devices.ProgrammingAllScales(bsDictionary, bsDevices, null, true);
        }

        private void chbHideNotQuantity_CheckedChanged(object sender, EventArgs e)
        {
            // The flag changes here and the label names the new state; the refilter happens in the
            // Click handler.
            IsFilterQuantity = chbHideNotQuantity.Checked;
            chbHideNotQuantity.Text = IsFilterQuantity ? "Товары в наличии" : "Без учета количеств";
        }

        private void chbHideNotQuantity_Click(object sender, EventArgs e)
        {
            // Click fires after CheckedChanged, so IsFilterQuantity is already up to date when the
            // search runs.
            TextBoxSearch();
        }

        private void tsmiFastCreateGoods_Click(object sender, EventArgs e)
        {
            // New goods are created in the selected group.
            int GroupID = (int)tvDictionary.SelectedNode.Tag;
            using (FFastCreateGoods fFastCreateGoods = new FFastCreateGoods(bsGoodsBarcodes, GroupID))
            {
                if (fFastCreateGoods.ShowDialog() != DialogResult.OK) return;
            }

            // The grid is not reloaded here; the message asks the user to reopen the list.
            BusinesLogic.AppLogs.MessageLog("Для обновления данных закройте и снова откройте справочник товаров", ELogStatus.Information, true);
        }

        private void tsmiPropertiesTypes_Click(object sender, EventArgs e)
        {
            if (!DatabaseManager.TestConnection()) return;
            // Opens the property type list and waits until it is closed.
            using (FDataList fDataList = new FDataList(ECodeDataType.PropertiesTypes))
            {
                fDataList.ShowDialog();
            }
        }

        private void tvDictionary_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing in the tree also goes into the search box, as in the grid.
            if (Char.IsLetterOrDigit(e.KeyChar) || Char.IsSeparator(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar))
            {
                if (e.KeyChar == '\r') return;
                tbSearch.Text += e.KeyChar;
            }
            else if (e.KeyChar == 8 && tbSearch.Text.Length > 0)
            {
                tbSearch.Text = tbSearch.Text.Substring(0, tbSearch.Text.Length - 1);
            }
        }

        private void dgwDictionary_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
        }

        /// <summary>
        /// When RecolorGrid is on, hidden rows are shown silver, favourites (Status 2) bold orange,
        /// and complex goods underlined.
        /// </summary>
        private void dgwDictionary_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // With recoloring off, rows keep the default style.
                if (!CurrentSettings_v2.RecolorGrid) return;
                if (bsDictionary.Current == null) return;
                if (dgwDictionary.Rows == null) return;

                foreach (DataGridViewRow dgwRow in dgwDictionary.Rows)
                {
                    Color textColor = Color.Black;
                    System.Drawing.FontStyle styleText = System.Drawing.FontStyle.Regular;
                    int Status;
                    // Rows whose Status does not parse keep their style.
                    if (!int.TryParse(dgwRow.Cells["Status"].Value.ToString(), out Status))
                        continue;

                    switch (Status)
                    {
                        case 0:
                            textColor = Color.Silver;
                            break;
                        case 2:
                            textColor = Color.DarkOrange;
                            styleText = System.Drawing.FontStyle.Bold;
                            break;
                        default:
                            break;
                    }

                    // Complex (recipe) goods are underlined, and a favourite recipe is both bold
                    // and underlined.
                    if ((ECodeDataType)TypeData == ECodeDataType.Goods && (int)dgwRow.Cells["TypeID"].Value == (int)EGoodType.Recipe)
                    {
                        styleText = styleText == System.Drawing.FontStyle.Bold ? (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline) : System.Drawing.FontStyle.Underline;
                    }

                    if (dgwRow.DefaultCellStyle == null)
                        dgwRow.DefaultCellStyle = new DataGridViewCellStyle();

                    dgwRow.DefaultCellStyle.ForeColor = textColor;
                    // Each row gets its own font built from the chosen style.
                    dgwRow.DefaultCellStyle.Font = new System.Drawing.Font("Verdana", 8.25F, styleText);
                }
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "Метод [dgwDictionary_DataBindingComplete]", ELogStatus.Information, false, true);
            }
        }

        private void tsmiCalcPrice_Click(object sender, EventArgs e)
        {
            if (!DatabaseManager.TestConnection()) return;
            // After a confirmed price calculation the grid is not reloaded; the message asks for a
            // restart.
            using (FCalcPrice fCalcPrice = new FCalcPrice(bsDictionary, PriceGroupID))
            {
                if (fCalcPrice.ShowDialog() != DialogResult.OK) return;
            }
            BusinesLogic.AppLogs.MessageLog("Для обновления информации перезапустите справочник товаров", ELogStatus.Information, true);
        }

        private void tsmiPrintLabelDefault_Click(object sender, EventArgs e)
        {
            // Prints with the default label template from the settings.
            PrintLabel(CurrentSettings_v2.LabelDefault);
        }

        #region Событие при начале перетаскивания
        private TreeNode GetHoveringNode(int screen_x, int screen_y)
        {
            // Drag events give screen coordinates, so they are converted to the tree's client area
            // first.
            Point pt = tvDictionary.PointToClient(new Point(screen_x, screen_y));

            TreeViewHitTestInfo info = tvDictionary.HitTest(pt);
            // Null when the point is not over a node.
            return info.Node;
        }

        private void tvDictionary_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The node itself is the payload, which DragOver and DragDrop recognise by type.
            tvDictionary.DoDragDrop(e.Item, DragDropEffects.All);
        }
        #endregion

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled; the other keys just type.
            if (e.KeyCode != Keys.Return)
                return;

            // With auto-search on, the typing already searches; KeyPreview also passes this Enter
            // to OnKeyDown first.
            if (!CurrentSettings_v2.AutoSearchDictionary)
            {
                TextBoxSearch();
            }
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Searches all searchable columns with the current text.
            TextBoxSearch();
        }

        private void btnSearchOptions_Click(object sender, EventArgs e)
        {
            // Opens the per-column search menu at the mouse.
            cmsSpecialSearch.Show(Control.MousePosition);
        }

        private void dgwDictionary_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void tsmiFastCreateTables_Click(object sender, EventArgs e)
        {
            // With no group Tag, tables are created in group 1.
            int GroupID = tvDictionary.SelectedNode.Tag == null? 1 : (int)tvDictionary.SelectedNode.Tag;
            // Creates many tables in that group through the binding source; a false result is
            // reported as a warning.
            if (!Table.FastCreateTables(GroupID, bsDictionary))
            {
                BusinesLogic.AppLogs.MessageLog("Не удалось создать несколько столов", ELogStatus.Warning, true);
            }
            else
                BusinesLogic.AppLogs.MessageLog("Выполнено массовое создание столов. Справочник будет обновлен.", ELogStatus.Information, false);
        }

        private void tsmiPreviewOptionsGroups_Click(object sender, EventArgs e)
        {
            using(DialogForms.FPreviewOptionsGroups fPreviewOptionsGroups = new DialogForms.FPreviewOptionsGroups())
            {
                // The options dialog is owned by this form.
                fPreviewOptionsGroups.ShowDialog(this);
            }
        }

        private void kbcGroups_SelectedItemChanged(object sender, EventArgs e)
        {
            // Nothing selected in the breadcrumb leaves the tree as it is.
            if (kbcGroups.SelectedItem == null) return;
            // Each crumb's Tag is its tree node, so choosing a crumb selects that node and
            // AfterSelect filters by it.
            tvDictionary.SelectedNode = (TreeNode)kbcGroups.SelectedItem.Tag;
        }
    }
}
