/*
 * Sets up a Windows Forms screen for entering one operation, with a main grid and a sub-grid of
 * Operation rows. The constructor loads shared reference data and builds binding sources for rows,
 * devices and currencies. It wires the grids and the partner and object autocomplete lists, then
 * starts the auto-save timer and builds the currency menu. opData carries the operation type and
 * currency; the same instance is handed to Devices_v2 and added to printData. The currency menu
 * handler switches opData.Currency and rewrites the currency fields of existing rows.
 * PreparingPanelOperation shows, hides and moves the header controls to suit the operation type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.TeltaRex.FormsOperations
{
    public partial class FOperations : Form
    {
        public decimal DraftDocPaySum { get; set; }

        /// <summary>
        /// bsCurrentOperation drives dgvOperation and raises the current-item and position events
        /// the constructor subscribes to; bsSubOperation drives dgvSubOperation.
        /// </summary>
        BindingSource bsCurrentOperation = new BindingSource();
        BindingSource bsSubOperation = new BindingSource();
        /// <summary>
        /// bsDevices is passed to Devices_v2, and bsCurrencies wraps the Currencies table of
        /// dsGlobalData; the currency menu reads its rows and looks up the selected currency in it.
        /// </summary>
        BindingSource bsDevices = new BindingSource();
        BindingSource bsCurrencies = new BindingSource();
        /// <summary>
        /// Besides this form, opData is given to Devices_v2 and added to printData.opData during
        /// construction. TypeOperation and Currency are set on it later, after those hand-offs.
        /// </summary>
        public OperationData opData = new OperationData();
        private decimal TotalSum { get; set; }
        private DataSet dsGlobalData;
        private BindingSource bsOpWithRules;
        private DataTable dtOperations;
        private MethodsOperations methodsOperations;
        private MethodsRules methodsRules;
        private Devices_v2 devices;
        private DataTemplate data;
        private AutoCompleteStringCollection ListDisplayName;
        private bool isGrouping = true;
        private bool isDialogPartner = true;
        private bool isDialogGood = true;
        private bool IsNewOperation;
        private bool isCreatePartner = false;
        private bool IsAutoSave = true;
        public bool IsDocСopy;
        int lastPayType = 1;
        private ContextMenuStrip cmsVisibleColumnDataGridView;
        private PrintData printData = new PrintData();
        private bool isLoadMinimalQuantity = false;
        private List<ReceiptDetail> receiptDetails;
        private Form mainForm;
        public int DocStatus { get; set; }
        public bool IsCheckStart { get; set; }
        public bool isClose = true;

        private IContainer components;
        private ToolStrip tsDictionary;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripDropDownButton tsddOptions;
        private ToolStripButton tsbSave;
        private StatusStrip ssOperations;
        private ToolStripStatusLabel tsslRows;
        private ToolStripStatusLabel tsslQuantity;
        private Panel pTopInfo;
        private DataGridView dgvOperation;
        private Button btnSelectPartner;
        private Label lblPartner;
        private TextBox tbPartner;
        private Button btnSelectUser;
        private Label lblUser;
        private TextBox tbUser;
        private Button btnSelectObject;
        private Label lblObject;
        private TextBox tbObject;
        private ToolStripButton tsbSaveApply;
        private ToolStripMenuItem tsmiAutoSave;
        private Panel pBottomInfo;
        private TextBox tbNote;
        private DateTimePicker dtpDateOperation;
        private ToolStripStatusLabel tsslTotalPurchaceSum;
        private ToolStripStatusLabel tsslTotalSaleSum;
        private Label lblTotalNotVat;
        private Label lblTotalVat;
        private ToolStripMenuItem tsmiDialogQuestion;
        private ToolStripMenuItem tsmiPartner;
        private ToolStripMenuItem tsmiGood;
        private DataGridViewButtonColumn colOpen;
        private Label lblTotal;
        private Label lblDocInDate;
        private DateTimePicker dtpDocInDate;
        private TextBox tbDocInNote;
        private PictureBox pictureBox1;
        private Label lblDocInNote;
        private ToolStripStatusLabel tsslPriceGroup;
        private Label lblNote;
        private ToolStripMenuItem tsmiReceiptEmailSMS;
        private Button btnSelectTransferObject;
        private Label lblTransferObject;
        private TextBox tbTransferObject;
        private ToolStripMenuItem tsmiPrintDocs;
        private ToolStripStatusLabel tsslStatus;
        private OpenFileDialog ofdImportFile;
        private ToolStripButton tsbViewPricesRules;
        private TableLayoutPanel tlpMain;
        private ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer tAutoSave;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmiRefreshData;
        private SplitContainer scMain;
        private DataGridView dgvSubOperation;
        private ToolStripMenuItem tsmiRefreshCurrencies;
        private ToolStripMenuItem tsmiReCalcPriceCurrency;
        private TableLayoutPanel tlpTop;
        private LinkLabel llDocFile;
        private LinkLabel llDebtSupplier;
        private ToolStripMenuItem tsmiCalcPrice;
        private ToolStripMenuItem tsmiInventory;
        private ToolStripMenuItem tsmiFullInventory;
        private ToolStripMenuItem tsmiGroupsInventory;
        private Label lblGroupsInventory;
        private ToolTip ttMain;
        private ToolStripMenuItem tsmiMarksInventory;
        private ToolStripStatusLabel tsslMarksInventory;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmiChangePrice;
        private DataGridViewButtonColumn colSubOpen;
        private ToolStripMenuItem tsmiEnterQuantity;
        private ToolStripMenuItem tsmiFastCreateGood;
        private ContextMenuStrip cmsMain;
        private ToolStripMenuItem tsmiFillGoodsFromGroups;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsmiGroupingPositions;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tsmiSelectedGoodsInFile;
        private Button btnCreateAttribute;
        private ToolStripMenuItem tsmiChangePrepay;
        private ToolStripStatusLabel tsslTotalMargin;

        /// <summary>
        /// If anything in the try block throws, the remaining setup is skipped and IsCheckStart
        /// ends up false, even if it was already set to true. Callers can read IsCheckStart to
        /// learn whether the form finished initialising.
        /// </summary>
        public FOperations(DataSet dsGlobalData, int TypeOperation, List<ReceiptDetail> receiptDetails = null, Form mainForm = null)
        {
             try
            {
                this.mainForm = mainForm;
                this.dsGlobalData = dsGlobalData;
                this.receiptDetails = receiptDetails;
                methodsOperations = new MethodsOperations();

                // The price groups must be loaded before being copied into printData on the next
                // line, otherwise the print data starts with whatever list TeltaRexData held
                // before.
                PriceGroup.GetAll();
                printData.PriceGroups.AddRange(TeltaRexData.PriceGroups);
                bsDevices.DataSource = Devices.GetDevices;

                SortableBindingList<Operation> currenOperations = new SortableBindingList<Operation>();
                bsCurrentOperation.DataSource = currenOperations;
                // AddNew puts one blank Operation into the empty list, so the main grid opens with
                // an editable row.
                currenOperations.AddNew();

                SortableBindingList<Operation> subOperations = new SortableBindingList<Operation>();
                bsSubOperation.DataSource = subOperations;

                // These loads come before the autocomplete setup below, which reads
                // TeltaRexData.Partners and TeltaRexData.Objects.
                Partner_v3.GetAll();
                Object_v3.GetObjects();
                User_v3.GetUsers();
                Organization_v3.GetOrganizations();
                VAT.GetAll();

                Currency.GetCurrencies(dsGlobalData);
                // Currency.GetCurrencies receives the same DataSet first, and bsCurrencies then
                // binds through an inner BindingSource to its Currencies table.
                bsCurrencies.DataSource = new BindingSource(dsGlobalData, "Currencies");

                cmsVisibleColumnDataGridView = new ContextMenuStrip();
                cmsVisibleColumnDataGridView.Opening += cmsVisibleColumnDataGridView_Opening;

                // Devices_v2 is built before InitializeComponent, using the bsDevices source
                // already filled from Devices.GetDevices.
                devices = new Devices_v2(bsDevices, opData);
                InitializeComponent();
                printData.opData.Add(opData);

                AutoCompleteStringCollection ListLocalDisplayNamePartners = new AutoCompleteStringCollection();
                // OfType<string>() filters out null display names before they reach the
                // autocomplete collection.
                ListLocalDisplayNamePartners.AddRange(TeltaRexData.Partners.Select(u => u.DisplayName).OfType<string>().ToArray());
                tbPartner.AutoCompleteCustomSource = ListLocalDisplayNamePartners;

                AutoCompleteStringCollection ListLocalDisplayNameObjects = new AutoCompleteStringCollection();
                ListLocalDisplayNameObjects.AddRange(TeltaRexData.Objects.Select(u => u.DisplayName).OfType<string>().ToArray());
                tbObject.AutoCompleteCustomSource = ListLocalDisplayNameObjects;

                dgvOperation.DataSource = bsCurrentOperation;
                // EndEdit commits the pending row created by AddNew. The CurrentItemChanged and
                // PositionChanged handlers are attached only after this commit.
                bsCurrentOperation.EndEdit();
                bsCurrentOperation.CurrentItemChanged += BsCurrentOperation_CurrentItemChanged;
                bsCurrentOperation.PositionChanged += BsCurrentOperation_PositionChanged;
                dgvSubOperation.DataSource = bsSubOperation;

                methodsRules = new MethodsRules(dsGlobalData);

                dtpDocInDate.Value = DateTime.Now;
                // IsCheckStart becomes true only once binding and reference data are in place; a
                // later exception in this block still resets it in the catch.
                IsCheckStart = true;

                opData.TypeOperation = TypeOperation;

                // The setting is in minutes and the timer wants milliseconds, so for an interval
                // of 5 the timer gets 5 * 60 * 1000 = 300000.
                tAutoSave.Interval = (CurrentSettings_v2.IntervalAutoSave * 60) * 1000;
                tAutoSave.Enabled = true;

                tsbViewPricesRules.Visible = CurrentSettings_v2.UsePricesRules;
                
                // This must run after opData.TypeOperation is assigned, because the menu is built
                // only for certain operation types.
                CreateContextMenuCurrenncies();
            }
            catch
            {
                // The exception itself is dropped; only the flag records the failure.
                IsCheckStart = false;
            }
        }
        /// <summary>
       /// Заполняем контексное меню курсом валют
       /// </summary>
        private void CreateContextMenuCurrenncies()
        {
            opData.Currency = Currency.FindCurrency(bsCurrencies, 1);
            if (bsCurrencies.Count <= 1)
            {
                return;
            }

            switch ((ECodeOperationType)opData.TypeOperation)
            {
                case ECodeOperationType.EnterPartner:
                case ECodeOperationType.Invoice:
                case ECodeOperationType.Sale:
                    foreach (DataRowView item in bsCurrencies)
                    {
                        // Each item shows the ISO code, and its Tag holds the row ID so the click
                        // handler can find the currency again.
                        var cms = new ToolStripMenuItem()
                        {
                            Text = item["CodeISO"].ToString(),
                            Tag = Convert.ToInt32(item["ID"])
                        };

                        // Only the item whose ID matches the current opData currency starts
                        // checked, which after the default above is the currency with ID 1.
                        if (Convert.ToInt32(item["ID"]) == opData.Currency.ID)
                        {
                            cms.Checked = true;
                        }
                        // CheckOnClick lets WinForms toggle the clicked item itself. The click
                        // handler then clears every other item, so the menu behaves like a single
                        // choice.
                        cms.CheckOnClick = true;
                        tsmiReCalcPriceCurrency.DropDownItems.Add(cms);
                    }
                    tsmiReCalcPriceCurrency.DropDownItemClicked += TsmiReCalcPriceCurrency_DropDownItemClicked;
                    break;
            }
        }
        /// <summary>
        /// Делаем текущей выбранную валюту и уставляем в строке операции текущей валюту другую валюту
        /// </summary>
        private void TsmiReCalcPriceCurrency_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                opData.Currency = Currency.FindCurrency(bsCurrencies, Convert.ToInt32(e.ClickedItem.Tag));
                ApplicationLog.AddRecord($"Изменена валюта операции на {opData.Currency.CodeISO}", ELogStatus.Information, "TeltaRex Commerce");
               
                //переключаем чекбоксы
                foreach (ToolStripMenuItem item in tsmiReCalcPriceCurrency.DropDownItems)
                {
                    // Items are matched by Tag ID, not by reference. The clicked item's checked
                    // state is left to CheckOnClick.
                    if (Convert.ToInt32(item.Tag) != Convert.ToInt32(e.ClickedItem.Tag))
                    {
                        item.Checked = false;
                    }
                }

                // Only rows whose CurrencyID differs from the new currency are touched. For
                // example, switching from ID 1 to 2 gives each row with ID 1 the ID, ISO code and
                // rate of currency 2. Rows already in currency 2 keep their values.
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
            catch (Exception ex)
            {
                // Any failure, such as an item whose Tag does not convert to an integer, is logged
                // here and not rethrown, so the menu click never crashes the form.
                AppLogs.MessageLog(ex, "Метод: TsmiReCalcPriceCurrency", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Подготавливаем панель операции в зависимости от типа операции
        /// </summary>
        private void PreparingPanelOperation()
        {
            switch ((ECodeOperationType)opData.TypeOperation)
            {
                //расходная все что требут выбирать объект с той стороны
                case ECodeOperationType.SaleOutlet:
                case ECodeOperationType.Inventory:
                case ECodeOperationType.Retail:
                case ECodeOperationType.Sale:
                    {
                        lblPartner.Visible = false;
                        // With the partner selector hidden, the object label, box and button move
                        // up to the first row at y 5 and 21.
                        lblObject.Location = new System.Drawing.Point(10, 5);

                        tbPartner.Visible = false;
                        tbObject.Location = new System.Drawing.Point(12, 21);

                        btnSelectPartner.Visible = false;
                        btnSelectObject.Location = new System.Drawing.Point(183, 21);

                        lblDocInNote.Visible = false;
                        lblDocInDate.Visible = false;
                        tbDocInNote.Visible = false;
                        dtpDocInDate.Visible = false;

                        lblUser.Visible = false;
                        tbUser.Visible = false;
                        btnSelectUser.Visible = false;

                        // The switch uses TypeOperation, but this test uses OperType. Under that
                        // test the sub-operation panel stays open only for Retail and Inventory
                        // and collapses for Sale and SaleOutlet.
                        scMain.Panel2Collapsed = opData.OperType != ECodeOperationType.Retail && opData.OperType != ECodeOperationType.Inventory;
                        // Retail uses row-header selection in the sub-grid, so single cells can be
                        // picked; every other type in this group selects whole rows.
                        dgvSubOperation.SelectionMode = opData.OperType == ECodeOperationType.Retail ? DataGridViewSelectionMode.RowHeaderSelect : DataGridViewSelectionMode.FullRowSelect;
                        break;
                    }

                //перемещение пользователь выбирае 2 объекта
                case ECodeOperationType.MoveToUser:
                case ECodeOperationType.Transfer:
                    {
                        lblPartner.Visible = false;
                        lblObject.Location = new System.Drawing.Point(10, 5);

                        tbPartner.Visible = false;
                        tbObject.Location = new System.Drawing.Point(12, 21);

                        btnSelectPartner.Visible = false;
                        btnSelectObject.Location = new System.Drawing.Point(183, 21);

                        // Transfers need a second object, so the transfer selector is shown on a
                        // second row at y 45 and 61, below the source object.
                        lblTransferObject.Visible = true;
                        lblTransferObject.Location = new System.Drawing.Point(10, 45);

                        tbTransferObject.Visible = true;
                        tbTransferObject.Location = new System.Drawing.Point(12, 61);

                        btnSelectTransferObject.Visible = true;
                        btnSelectTransferObject.Location = new System.Drawing.Point(183, 61);

                        lblDocInNote.Visible = false;
                        lblDocInDate.Visible = false;
                        tbDocInNote.Visible = false;
                        dtpDocInDate.Visible = false;

                        lblUser.Visible = false;
                        tbUser.Visible = false;
                        btnSelectUser.Visible = false;
                        break;
                    }
                //закупочная
                case ECodeOperationType.EnterPartner:
                    // Purchases from a partner show the supplier document number and date beside
                    // the partner fields. The attribute button is shown below them, while the user
                    // selector is hidden.
                    lblDocInNote.Visible = true;
                    lblDocInNote.Location = new System.Drawing.Point(228, 5);

                    lblDocInDate.Visible = true;
                    lblDocInDate.Location = new System.Drawing.Point(337, 5);

                    tbDocInNote.Visible = true;
                    tbDocInNote.Location = new System.Drawing.Point(230, 21);

                    dtpDocInDate.Visible = true;
                    dtpDocInDate.Location = new System.Drawing.Point(339, 21);

                    btnCreateAttribute.Location = new System.Drawing.Point(230, 45);
                    btnCreateAttribute.Visible = true;

                    lblUser.Visible = false;
                    tbUser.Visible = false;
                    btnSelectUser.Visible = false;
                    break;
                //КОМИССИОННАЯ СПИСАНИЕ
                case ECodeOperationType.RefundSupplier:
                case ECodeOperationType.SaleComitent:
                case ECodeOperationType.ReturnComitent:
                case ECodeOperationType.Invoice:
                    // These types keep the partner and object selectors as designed and only hide
                    // the incoming-document fields and the user selector.
                    lblDocInNote.Visible = false;
                    lblDocInDate.Visible = false;
                    tbDocInNote.Visible = false;
                    dtpDocInDate.Visible = false;

                    lblUser.Visible = false;
                    tbUser.Visible = false;
                    btnSelectUser.Visible = false;
                    break;
                
                //Закупка для розницы и прочие
                default:
                    // Any type not listed above hides only the incoming-document fields; the user
                    // selector keeps its designer visibility.
                    lblDocInNote.Visible = false;
                    lblDocInDate.Visible = false;
                    tbDocInNote.Visible = false;
                    dtpDocInDate.Visible = false;
                    break;
            }

        }
    }
}
