/*
 * Sets up and runs the editing window for one operation document. The constructor loads the shared
 * reference lists, creates two binding sources over Operation rows and binds them to the two
 * grids, then builds the controls and overwrites their captions with localized text. It finishes
 * by setting the operation type, the auto-save timer and a currency menu. Order matters here:
 * reference data must be loaded before the autocomplete lists are filled, and TypeOperation must
 * be set before the currency menu is built. When the operation type allows it, choosing a currency
 * in that menu changes opData.Currency and rewrites the currency fields on every row of the main
 * grid.
 */
using Dadata.Model;
using DataGridViewAutoFilter;
using Krypton.Navigator;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Resources;
using Ookii.Dialogs.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FOperations : Form
    {
        /// <summary>
        /// Shared DataSet passed in by the caller. The same instance goes to Currency.GetCurrencies
        /// and MethodsRules, and its "Currencies" member is the source behind bsCurrencies.
        /// </summary>
        private DataSet dsGlobalData;
        private BindingSource bsOpWithRules;
        /// <summary>
        /// Rows of the main grid, held in a SortableBindingList&lt;Operation&gt;. The constructor
        /// starts it with one blank row, and the currency handler walks every item in it.
        /// </summary>
        private readonly BindingSource bsCurrentOperation  = new BindingSource();
        /// <summary>
        /// Rows of the second grid. It starts as an empty SortableBindingList&lt;Operation&gt;.
        /// </summary>
        private readonly BindingSource bsSubOperation = new BindingSource();
        private DataTable dtOperations;

        /// <summary>
        /// Document-level state: the operation type and the selected currency. The constructor adds
        /// this same object to printData.opData.
        /// </summary>
        public OperationData opData = new OperationData();

        /// <summary>
        /// Its data source is set to a nested BindingSource over the "Currencies" table, so
        /// enumerating it yields DataRowView items. Its Count decides whether any currency menus
        /// are shown.
        /// </summary>
        private BindingSource bsCurrencies = new BindingSource();

        private MethodsOperations methodsOperations;
        private MethodsRules methodsRules;

        List<GoodStore> allStore;

        DataTemplate data;

        public bool isClose = true;

        AutoCompleteStringCollection ListDisplayName;

        public string machineName;

        private bool isGrouping = true;

        private bool isDialogPartner = true;

        private bool IsAutoSave = true;

        public decimal DraftDocPaySum { get; set; }

        bool IsNewOperation;

        private int lastPayType = 1;

        private readonly PrintData printData = new PrintData();

        public int DocStatus { get; set; } = 0;

        private bool isCreatePartner;
        private bool isFirstStart = true;
        public bool IsDocСopy = false;
        private bool isSaveClick = true;
        private bool isSaveApplyClick = true;
        private ContextMenuStrip cmsVisibleColumnDataGridView;
        private bool isLoadMinimalQuantity = false;

        private List<ReceiptDetail> receiptDetails;
        /// <summary>
        /// Callers can read this after construction. It is set to true late in the constructor, and
        /// the catch block resets it to false if any step throws.
        /// </summary>
        public bool IsCheckStart { get; set; } = false;

        private int lastSelectedGoodId = 0;
        private readonly Form mainForm;

        /// <summary>
        /// Designer-created controls. They exist only after InitializeComponent runs, so code that
        /// touches them must come after that call.
        /// </summary>
        private IContainer components;
        private StatusStrip ssOperations;
        private DataGridView dgvOperation;
        private Label lblUser;
        private Panel pBottomInfo;
        private DateTimePicker dtpDateOperation;
        private Label lblTotalNotVat;
        private Label lblTotalVat;
        private DataGridViewButtonColumn colOpen;
        private Label lblTotal;
        private Label lblDocInDate;
        private Label lblDocInNote;
        private Label lblTransferObject;
        private ToolStripStatusLabel tsslStatus;
        private OpenFileDialog ofdImportFile;
        private TableLayoutPanel tlpMain;
        private System.Windows.Forms.Timer tAutoSave;
        private SplitContainer scMain;
        private DataGridView dgvSubOperation;
        private TableLayoutPanel tlpTop;
        private LinkLabel llDebtSupplier;
        private ToolTip ttMain;
        private ToolStripStatusLabel tsslMarksInventory;
        private DataGridViewButtonColumn colSubOpen;
        private ContextMenuStrip cmsMain;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsmiGroupingPositions;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tsmiSelectedGoodsInFile;
        private KryptonHeaderGroup khgCommon;
        private ButtonSpecHeaderGroup bshgDocFile;
        private KryptonTextBox ktbPartner;
        private ButtonSpecAny bsaSelectPartner;
        private TableLayoutPanel tlpCommonData;
        private KryptonTextBox ktbObject;
        private ButtonSpecAny bsaSelectObject;
        private KryptonTextBox ktbTransferObject;
        private ButtonSpecAny bsaSelectTransferObject;
        private KryptonTextBox ktbUser;
        private ButtonSpecAny bsaSelectUser;
        private TableLayoutPanel tlpCommon;
        private TableLayoutPanel tlpAdvData;
        private KryptonTextBox ktbDocInNote;
        private KryptonDateTimePicker kdtpDocInDate;
        private ButtonSpecAny bsaClearNoteTTN;
        private ButtonSpecHeaderGroup bshgCommonArrow;
        private ButtonSpecHeaderGroup bshgAutoSave;
        private ButtonSpecHeaderGroup bshgPrintDocs;
        private ButtonSpecHeaderGroup bshgCalcPrice;
        private CheckBox chbPartner;
        private ButtonSpecHeaderGroup bshgEnterQuantity;
        private CheckBox chbMarksInventory;
        private CheckBox chbFullInventory;
        private Label lblInventoryOptions;
        private CheckBox chbChangePrice;
        private CheckBox chbFastCreateGood;
        private ButtonSpecHeaderGroup bshgGroupsInventory;
        private ButtonSpecHeaderGroup bshgReceiptEmailSMS;
        private ButtonSpecHeaderGroup bshgChangePrepay;
        private ButtonSpecHeaderGroup bshgSaveApply;
        private ButtonSpecHeaderGroup bshgSave;
        private KryptonTextBox ktbNote;
        private CheckBox chbViewPricesRules;
        private KryptonDropButton kdbRefresh;
        private KryptonContextMenu kcmMain;
        private KryptonContextMenuItems kryptonContextMenuItems1;
        private KryptonContextMenuItem kcmiRefresh;
        private KryptonContextMenuItem kcmiRefreshCurrencies;
        private KryptonContextMenuHeading kryptonContextMenuHeading1;
        private ToolStripMenuItem tsmiReCalcPriceCurrency;
        private ToolStripMenuItem tsmiCreateAttribute;
        private ToolStripMenuItem добавитьТоварыToolStripMenuItem;
        private ToolStripMenuItem tsmiFillGoodsFromGroups;
        private ToolStripMenuItem tsmiFillGoodsWithMinQuantity;
        private ToolStripDropDownButton tsddbPriceGroup;
        private KryptonTextBox ktbOrganization;
        private ButtonSpecAny bsaSelectOrganization;
        private TabControl tcObjectOrganization;
        private TabPage tpObject;
        private TabPage tpOrganization;
        private ButtonSpecHeaderGroup bshgSelectAttribute;
        private FlowLayoutPanel flpOptions;
        private DataGridViewButtonColumn dataGridViewButtonColumn1;
        private DataGridViewButtonColumn dataGridViewButtonColumn2;
        private KryptonHeaderGroup khgGridOperations;
        private ButtonSpecHeaderGroup bshgOpQuantity;
        private ButtonSpecHeaderGroup bshgOpRowCount;
        private ButtonSpecHeaderGroup bshgOpTotalPriceIn;
        private ButtonSpecHeaderGroup bshgOpTotalPriceOut;
        private ButtonSpecHeaderGroup bshgOpTotalMargin;
        private KryptonHeaderGroup khgGridSubOperations;
        private ButtonSpecHeaderGroup bshgSubOpRowCount;
        private ButtonSpecHeaderGroup bshgSubOpQuantity;
        private ButtonSpecHeaderGroup bshgSubOpTotalPriceOut;
        private ButtonSpecHeaderGroup bshgSubOpTotalPriceIn;
        private ButtonSpecHeaderGroup bshgSubOpTotalMargin;
        private ToolStripMenuItem tsmiChaneVatGroup;
        private ToolStripStatusLabel tsslSpecialText;

        /// <summary>
        /// Builds the whole window. Any exception in the body is caught and only clears
        /// IsCheckStart, so a caller must check that flag and not assume the form is fully set up.
        /// TypeOperation is later cast to ECodeOperationType to choose the currency menu behaviour.
        /// receiptDetails and mainForm may be null and are only stored here.
        /// </summary>
        public FOperations(DataSet dsGlobalData, int TypeOperation, List<ReceiptDetail> receiptDetails = null, Form mainForm = null)
        {
            try
            {
                this.mainForm = mainForm;
                this.dsGlobalData = dsGlobalData;

                this.receiptDetails = receiptDetails;

                methodsOperations = new MethodsOperations();

                // This copy is taken after the GetAll call, so printData gets
                // TeltaRexData.PriceGroups as they stand at this point.
                PriceGroup.GetAll();
                printData.PriceGroups.AddRange(TeltaRexData.PriceGroups);

                // The list is created first and then given one new Operation through AddNew, so
                // the main grid opens with one empty row ready for input.
                bsCurrentOperation.DataSource = new SortableBindingList<Operation>();
                (bsCurrentOperation.List as SortableBindingList<Operation>).AddNew();
                // The sub-operation grid gets an empty list and no starter row.
                bsSubOperation.DataSource = new SortableBindingList<Operation>();

                // These reference lists are loaded before the controls are built. The autocomplete
                // sources below read TeltaRexData.Partners and TeltaRexData.Objects.
                Partner_v3.GetAll();
                // These loaders fill shared lists in TeltaRexData and other reference data used
                // later in the window.
                Object_v3.GetObjects();
                User_v3.GetUsers();
                Organization_v3.GetOrganizations();
                VAT.GetAll();
                // Runs before the next line binds to the "Currencies" member of the same DataSet.
                Currency.GetCurrencies(dsGlobalData);
                bsCurrencies.DataSource = new BindingSource(dsGlobalData, "Currencies");

                // The menu and its handlers are created before InitializeComponent, so they are
                // ready when the grids are built.
                cmsVisibleColumnDataGridView = new ContextMenuStrip();
                cmsVisibleColumnDataGridView.Opening += cmsVisibleColumnDataGridView_Opening;
                cmsVisibleColumnDataGridView.ItemClicked += CmsVisibleColumnDataGridView_ItemClicked;

                // Creates every designer control. All of the ktb, dgv, bshg and ts fields are null
                // until this returns.
                InitializeComponent();
                // Replaces designer captions with values from Lang. It has to run after
                // InitializeComponent.
                TranslateUI();
                printData.opData.Add(opData);

                var nameUsers = new AutoCompleteStringCollection();
                // OfType<string>() drops null display names. For example, partners named "A", null
                // and "B" give an autocomplete list of just "A" and "B".
                nameUsers.AddRange(TeltaRexData.Partners.Select(u => u.DisplayName).OfType<string>().ToArray());

                ktbPartner.AutoCompleteCustomSource = nameUsers;

                var listObjects = new AutoCompleteStringCollection();
                listObjects.AddRange(TeltaRexData.Objects.Select(u => u.DisplayName).OfType<string>().ToArray());

                ktbObject.AutoCompleteCustomSource = listObjects;

                dgvOperation.DataSource = bsCurrentOperation;
                (bsCurrentOperation).EndEdit();
                // These handlers are attached only after binding and EndEdit, so those setup steps
                // do not reach them.
                bsCurrentOperation.CurrentItemChanged += BsCurrentOperation_CurrentItemChanged;
                bsCurrentOperation.PositionChanged += BsCurrentOperation_PositionChanged;
                dgvSubOperation.DataSource = bsSubOperation;

                // Uses the same shared DataSet as the rest of the form.
                methodsRules = new MethodsRules(dsGlobalData);

                kdtpDocInDate.Value = DateTime.Now;

                // This is set before the timer and menu setup. If those steps throw, the catch
                // block turns it back to false.
                IsCheckStart = true;
                // Must be set before CreateContextMenuCurrenncies, which switches on this value.
                opData.TypeOperation = TypeOperation;

                // The setting is in minutes and the timer wants milliseconds. For example, 5
                // becomes 5 * 60 * 1000 = 300000. The WinForms Timer rejects values below 1, and
                // that exception would end up in the catch block.
                tAutoSave.Interval = CurrentSettings_v2.IntervalAutoSave * 60 * 1000;
                tAutoSave.Enabled = true;

                chbViewPricesRules.Visible = CurrentSettings_v2.UsePricesRules;

                // Needs both the loaded bsCurrencies and the TypeOperation set above.
                CreateContextMenuCurrenncies();

                kcmiRefresh.Click += kdbRefresh_Click;
                kcmiRefreshCurrencies.Click += KcmiRefreshCurrencies_Click;
                // With zero or one currency, both currency menu entries stay hidden. This matches
                // the early return in CreateContextMenuCurrenncies.
                kcmiRefreshCurrencies.Visible = bsCurrencies.Count > 1;
                tsmiReCalcPriceCurrency.Visible = bsCurrencies.Count > 1;
            }
            catch
            {
                // Reached on any failure above. Fields assigned before the failure keep their
                // values.
                IsCheckStart = false;
                return;
            }
        }

        /// <summary>
        /// Sets every caption, tooltip and cue hint from the Lang resources. The totals on the
        /// headers start at zero until real values are written.
        /// </summary>
        private void TranslateUI()
        {
            // Each Lang entry is used as a format string with 0 as its argument.
            bshgOpRowCount.Text = String.Format(Lang.СтрокКолВо, 0);
            bshgOpQuantity.Text = String.Format(Lang.КоличествЗначение, 0);
            bshgOpTotalPriceIn.Text = String.Format(Lang.СуммаПриходныеЗначение, 0);
            bshgOpTotalPriceOut.Text = String.Format(Lang.СуммаПродажныеЗначение, 0);
            bshgOpTotalMargin.Text = Lang.Маржа + ": 0.00";

            // The second grid's header counters copy the starting texts of the first grid, so both
            // headers begin identical.
            bshgSubOpRowCount.Text = bshgOpRowCount.Text;
            bshgSubOpQuantity.Text = bshgOpQuantity.Text;
            bshgSubOpTotalPriceIn.Text = bshgOpTotalPriceIn.Text;
            bshgSubOpTotalPriceOut.Text = bshgOpTotalPriceOut.Text;
            bshgSubOpTotalMargin.Text = bshgOpTotalMargin.Text;

            tsddbPriceGroup.Text = Lang.ЦГ + ":";

            tsslMarksInventory.Text = Lang.ПереучётПоМаркам;

            chbViewPricesRules.Text = Lang.ПрименитьПравила;
            ttMain.SetToolTip(chbViewPricesRules, Lang.ПрименениеПравилСистемыЛояльностиДляПросмотраРезультата);

            lblTotalNotVat.Text = Lang.Сумма + ": 0.00";
            lblTotalVat.Text = Lang.НДС + ": 0.00";
            lblTotal.Text = Lang.Итого + ": 0.00";
            llDebtSupplier.Text = Lang.ЗадолженностьПередПартнёром;

            lblDocInDate.Text = Lang.ДатаТТНВходящая;
            ttMain.SetToolTip(lblDocInDate, Lang.ДатаТТНВходящая);
            lblDocInNote.Text = Lang.НомерТТНВходящий;
            ttMain.SetToolTip(lblDocInNote, Lang.НомерТТНВходящий);
            lblTransferObject.Text = Lang.ВОбъект;
            lblUser.Text = Lang.Консультант;

            kdbRefresh.Values.Text = Lang.Обновить;
            kryptonContextMenuHeading1.Text = Lang.Обновление;
            kcmiRefresh.Text = Lang.СправочникаТоваров;
            kcmiRefreshCurrencies.Text = Lang.КурсаВалют;

            // The filter pairs a label with a pattern, separated by "|". This gives two choices:
            // CSV files (*.csv) and all files (*.*).
            ofdImportFile.Filter = "CSV " + Lang.Файл + @"|*.csv|" + Lang.ВсеФайлы + "|*.*";

            khgCommon.ValuesPrimary.Heading = Lang.Purchase;

            bshgGroupsInventory.Text = Lang.ГруппыПереучёта;
            bshgGroupsInventory.ToolTipBody = Lang.ПолныйПереучётБудетПроведёнТолькоВРамкахВыбранныхГруппДляСбросаРанееВыбранныхГруппНажмитеКнопкуЕщёРазТужеКнопкуОпцияДоступнаТолькоДляПолногоПереучёта;
            bshgGroupsInventory.ToolTipTitle = Lang.ГруппыДляПереучёта;

            bshgCalcPrice.Text = Lang.ИзменениеЦен;
            bshgCalcPrice.ToolTipBody = Lang.ПозволяетИзменитьЦеныТоварамВОперацииПоОпределённымУсловиямОпцияДоступаЕслиВОперацииПрисутствуютСтрокиСТоварами;
            bshgCalcPrice.ToolTipTitle = Lang.ИзменениеЦен;

            bshgDocFile.Text = Lang.Файл;
            bshgDocFile.ToolTipBody = Lang.ОпцияПозволяетПрикрепиитьКакойЛибоДокументКОперацииОбратитеВниманиеЧтоХранитсяТолькоПутьДоФайлаСамФайлНеСохраняетсяВБазеДанных;
            bshgDocFile.ToolTipTitle = Lang.ФайлКОперации;

            bshgCommonArrow.ToolTipTitle = Lang.СвернутьРазвернутьПанель;

            bshgReceiptEmailSMS.Text = Lang.ЭлектронныйЧек;
            bshgReceiptEmailSMS.ToolTipBody = Lang.ПриУстановленнойОпцииПриСохраненииОперацииБудетОткрытоОкноДляВводаEmailИлиТелефонаКлиентаДляОтправкиЭлектронногоЧека;
            bshgReceiptEmailSMS.ToolTipTitle = Lang.ЭлектронныйЧек;

            bshgChangePrepay.Text = Lang.ИзменитьПредоплату;

            bshgEnterQuantity.Text = Lang.КолВоПослеШтрихкода;
            bshgEnterQuantity.ToolTipBody = Lang.ПриУстановленнойОпцииПослеСканированияШтрихкодаИДобавленияТовараВОперациюБудетОткрытоОкноДляВводаКоличества;
            bshgEnterQuantity.ToolTipTitle = Lang.ВводКоличестваПослеШтрихкода;

            bshgPrintDocs.Text = Lang.ПечатьДокументов;
            bshgPrintDocs.ToolTipBody = Lang.ПриСохраненииОперацииБудутПодготовленыПечатныеФормыДокументовПоТекущейОперации;
            bshgPrintDocs.ToolTipTitle = Lang.ПечатьДокументов;

            bshgAutoSave.Text = Lang.Автосохранение;
            bshgAutoSave.ToolTipBody = Lang.ПриУстановленнойОпцииВыполняетсяАвтоматическоеСохранениеОперацииКакЧерновикаЧерезОпределённыйИнтервалВремени;
            bshgAutoSave.ToolTipTitle = Lang.АвтоматическоеСохранение;

            bshgSave.Text = Lang.Save;
            bshgSave.ToolTipBody = Lang.ОперацияБудетСохраненаКакЧерновикИНеБудетУчаствоватьВРасчётахКоличествЕслиТипОперацииЭтоПодразумевал;
            bshgSave.ToolTipTitle = Lang.СохранитьВЧерновик;

            bshgSaveApply.Text = Lang.СохранитьИПровести;
            bshgSaveApply.ToolTipTitle = Lang.СохранитьИПровести;

            ktbUser.CueHint.CueHintText = Lang.КонсультантНеВыбран;
            ktbPartner.CueHint.CueHintText = Lang.ПартнёрНеВыбран;

            chbPartner.Text = Lang.Partner;
            ttMain.SetToolTip(chbPartner, Lang.ЕслиОпцияОтмеченаИПартнёрНеНайденБудетОткрытДиалогВыбораДействия);

            chbMarksInventory.Text = Lang.ПоМаркамЕГАИС;
            ttMain.SetToolTip(chbMarksInventory, Lang.ПереучётБудетВыполнятьсяПоАкцизнымМаркамЕГАИС);

            chbFullInventory.Text = Lang.ПолныйПереучёт;
            ttMain.SetToolTip(chbFullInventory, Lang.ПриСохраненииОперацииБудетВыполненоПолныйПереучётВсеТоварыКоторыеНеПопалиВПереучётБудетУстановленоНулевоеКоличество);

            lblInventoryOptions.Text = Lang.Опции + ":";

            chbChangePrice.Text = Lang.ИзменятьЦеныПриСохранении;
            ttMain.SetToolTip(chbChangePrice, Lang.ПриСохраненииОперацииЦеныУТоваровБудутИзмененыСосгласноОперации);

            chbFastCreateGood.Text = Lang.БыстроеСозданиеТоваров;

            khgGridOperations.ValuesPrimary.Heading = Lang.СоставляющиеИлиРецепты;
            khgGridSubOperations.ValuesPrimary.Heading = Lang.РезультатИлиИнгредиенты;

            tsmiCreateAttribute.Text = Lang.СоздатьХарактеристику;
            добавитьТоварыToolStripMenuItem.Text = Lang.ДобавитьТовары;
            tsmiFillGoodsFromGroups.Text = Lang.ИзГрупп;
            tsmiFillGoodsWithMinQuantity.Text = Lang.ПоМинимальномуКоличеству;
            tsmiGroupingPositions.Text = Lang.СгруппироватьПозиции;
            tsmiReCalcPriceCurrency.Text = Lang.ПересчитатьЦеныВДругойВалюте;
            tsmiSelectedGoodsInFile.Text = Lang.ЗаполнитьИзФайла;

            tpObject.Text = Lang.Object;
            tpOrganization.Text = Lang.Organization;
        }

        /// <summary>
        /// Always sets opData.Currency to the currency with ID 1 first. Menu items are added only
        /// when there is more than one currency and the operation type is one of the three listed
        /// cases. Each item carries the currency ID in Tag, and the item matching the current
        /// currency starts checked.
        /// </summary>
        private void CreateContextMenuCurrenncies()
        {
            // ID 1 is the default currency whether or not the menu gets built.
            opData.Currency = Currency.FindCurrency(bsCurrencies, 1);

            // Returns early with zero or one currency, so single-currency setups get no menu items
            // and no click handler.
            if (bsCurrencies.Count <= 1)
            {
                return;
            }

            switch ((ECodeOperationType)opData.TypeOperation)
            {
                case ECodeOperationType.RequestSupplier:
                case ECodeOperationType.PriceChange:
                case ECodeOperationType.CostsByCurrency:
                    // bsCurrencies wraps a BindingSource over a DataTable, so each element is a
                    // DataRowView.
                    foreach (DataRowView item in bsCurrencies)
                    {
                        // Text shows the CodeISO value. Tag stores the numeric ID, which the click
                        // handler compares.
                        ToolStripMenuItem menuItem = new ToolStripMenuItem()
                        {
                            Text = item["CodeISO"].ToString(),
                            Tag = Convert.ToInt32(item["ID"])
                        };

                        // For example, with the current currency ID 1 and rows with IDs 1 and 2,
                        // only the item for ID 1 starts checked.
                        if (Convert.ToInt32(item["ID"]) == opData.Currency.ID)
                        {
                            menuItem.Checked = true;
                        }

                        // CheckOnClick toggles the clicked item. The click handler then unchecks
                        // the others so that only one item stays checked.
                        menuItem.CheckOnClick = true;

                        tsmiReCalcPriceCurrency.DropDownItems.Add(menuItem);
                    }

                    // The handler is attached once per call, after all items have been added.
                    tsmiReCalcPriceCurrency.DropDownItemClicked += TsmiReCalcPriceCurrency_DropDownItemClicked;

                    break;
                // Any other operation type gets no currency items.
                default:
                    break;
            }
        }

        /// <summary>
        /// Switches the document currency to the clicked item. It looks the currency up by the ID
        /// in Tag, writes a warning to the application log, unchecks the other items, and then sets
        /// CurrencyID, CurrencyName and CurrencyValue on each row whose currency differs. No other
        /// row fields are assigned here. Errors are logged and not rethrown.
        /// </summary>
        private void TsmiReCalcPriceCurrency_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Tag holds the ID set in CreateContextMenuCurrenncies. Convert.ToInt32 turns the
                // boxed value back into an int.
                opData.Currency = Currency.FindCurrency(bsCurrencies, Convert.ToInt32(e.ClickedItem.Tag));

                // The log entry joins the resource text with the new CodeISO value.
                ApplicationLog.AddRecord(Lang.ИзмененаВалютаОперацииНа + opData.Currency.CodeISO, ELogStatus.Warning, "TeltaRex Commerce");

                // Every item added to this dropdown in CreateContextMenuCurrenncies is a
                // ToolStripMenuItem, so this cast holds for those items.
                foreach (ToolStripMenuItem menuItem in tsmiReCalcPriceCurrency.DropDownItems)
                {
                    // Items are compared by their ID in Tag, not by their text.
                    if (Convert.ToInt32(menuItem.Tag) != Convert.ToInt32(e.ClickedItem.Tag))
                    {
                        menuItem.Checked = false;
                    }
                }

                // Only rows whose currency differs are rewritten. For example, if the rows have
                // CurrencyID 1 and 2 and the user switches to 2, only the first row changes.
                foreach (Operation item in bsCurrentOperation)
                {
                    if (item.CurrencyID != opData.Currency.ID)
                    {
                        item.CurrencyID = opData.Currency.ID;
                        item.CurrencyName = opData.Currency.CodeISO;
                        item.CurrencyValue = opData.Currency.Value;
                    }
                }
            }
            catch (Exception exception)
            {
                // The failure is logged together with the method name, and the handler ends
                // without rethrowing.
                AppLogs.MessageLog(exception, "Метод: TsmiReCalcPriceCurrency", ELogStatus.Warning, false, true);
                return;
            }
        }
    }
}
