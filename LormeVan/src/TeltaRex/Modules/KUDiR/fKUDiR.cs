/*
 * Shows cash book records for a chosen period in a grid and narrows them with combo box filters
 * for cash type, operation sign, payment type, creating user and site. The constructor loads the
 * lookup lists and prepends an "Все" item with ID 0 to most of them. It then builds the grid
 * columns, restores saved filters and column visibility from a JSON file named after the form, and
 * loads records for the restored period and site. BsCashRecordsFilter turns the combo box values
 * into a filter expression over the loaded records. Moving the current row fills the note,
 * identity document and payer labels, and Serializing writes the filter state and column layout
 * back to the JSON file.
 */
using LormeVan.UI.Components;
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using Krypton.Toolkit;
using AppLogs = LormeVan.BusinesLogic.AppLogs;
using Paths = LormeVan.BusinesLogic.Paths;
using Serializing_v2 = LormeVan.BusinesLogic.Serializing_v2;

namespace LormeVan.TeltaRex.Modules.KUDiR
{
    public partial class fKUDiR : ThemeForm
    {
        /// <summary>
        /// Binding source for the cash type lookup; kcbType is bound to it directly, so no "Все"
        /// row is added to this list in the constructor.
        /// </summary>
        private BindingSource BsCashTypes = new BindingSource();
        /// <summary>
        /// Grid data source holding the records loaded in the constructor; BsCashRecordsFilter
        /// narrows them by setting Filter, and a null DataSource is what isNormalLoad reports as a
        /// failed load.
        /// </summary>
        private BindingSource BsCashRecords = new BindingSource();
        /// <summary>
        /// Holds the payment type DataTable returned by PaymentsTypes.GetTypes; the constructor
        /// casts its DataSource to DataTable, so it must stay a DataTable.
        /// </summary>
        private BindingSource BsPayTypes = new BindingSource();
        /// <summary>
        /// Selected partner; while null, the constructor passes partner ID 0 to
        /// CashBook.GetCashRecords.
        /// </summary>
        private Partner_v3 currentPartner = null;
        /// <summary>
        /// Column visibility menu; it is created in the constructor before InitializeComponent and
        /// PreparingGrid, because PreparingGrid adds one item per grid column to it.
        /// </summary>
        private ContextMenuStrip cmsVisibleColumnDataGridView = null;
        /// <summary>
        /// Print name of the active user, taken from CurrentSettings_v2 in the constructor.
        /// </summary>
        private string UserName = string.Empty; 
        
        /// <summary>
        /// Тип кассовой операии
        /// </summary>
        public static int CashType;
        /// <summary>
        /// Тип кассовой операции в тексте
        /// </summary>
        public static string CashTypeText;
        /// <summary>
        /// Дата кассового документа
        /// </summary>
        public static DateTime DateDoc;
        /// <summary>
        /// Тип знака операции
        /// </summary>
        public static int sign;
        /// <summary>
        /// Тип знака операции в тексте
        /// </summary>
        public static string signText;
        /// <summary>
        /// Сумма Прихода/Расхода
        /// </summary>
        public static decimal PaySum;
        /// <summary>
        /// Примечание к кассовому документу
        /// </summary>
        public static string Note;
        /// <summary>
        /// Тип оплаты
        /// </summary>
        public static int PayType;
        /// <summary>
        /// Тип оплаты в тексте
        /// </summary>
        public static string PayTypeText;
        /// <summary>
        /// ID объекта для которго будет проводиться кассовая операция
        /// </summary>
        public static int ObjectID;
        /// <summary>
        /// Наименование объекта для которго будет проводиться кассовая операция
        /// </summary>
        public static string ObjectText;
        /// <summary>
        /// Получили от кого
        /// </summary>
        public static string Poluchatel;
        /// <summary>
        /// Документ удостоверения почему
        /// </summary>
        public static string DocUdost;
        /// <summary>
        /// ID сотрудника выдающий/получакящий
        /// </summary>
        public static int UserOffer;
        /// <summary>
        /// Наименование сотрудника выдающий/получакящий
        /// </summary>
        public static string UserOfferText;
        /// <summary>
        /// ID партнёра выдающий/получакящий
        /// </summary>
        public static int partnerOffer;
        /// <summary>
        /// Наименованеие партнёра выдающий/получакящий 
        /// </summary>
        public static string partnerOfferText;
        /// <summary>
        /// ID пользователя для расчёта 
        /// </summary>
        private int UserID;

        private IContainer components;
        private TableLayoutPanel tlpFilters;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        /// <summary>
        /// Grid of cash records; its columns are built in code by PreparingGrid rather than
        /// generated from the data.
        /// </summary>
        private TeltaRexDataGridView dgvDocuments;
        private OpenFileDialog ofdBankBalance;
        private TableLayoutPanel tlpBottom;
        private Label lblNote;
        private Label lblDocUdost;
        private Label lblPrihodCard;
        private Label lblPrihodNal;
        private Label lblRashodCard;
        private Label lblRashodNal;
        private ContextMenuStrip cmsDeleteRow;
        private ToolStripMenuItem tsmiDeleteRow;
        private Label lblBankComission;
        private KryptonTextBox ktbPartner;
        private ButtonSpecAny bsaSelectPartner;
        private ButtonSpecAny bsaRemovePartner;
        private Label lbl1kv;
        private Label lbl2kv;
        private Label lbl3kv;
        private Label lbl4kv;
        private TableLayoutPanel tlpForm;
        private TableLayoutPanel tlpTop;
        private FlowLayoutPanel flpSpecial;
        private KryptonDropButton kdbPrint;
        private Panel pSearch;
        private KryptonTextBox ktbSearch;
        private ButtonSpecAny bsaClear;
        private FlowLayoutPanel flpTop;
        private KryptonButton kbEditDoc;
        private KryptonContextMenu kcmPrint;
        private KryptonContextMenuItems kryptonContextMenuItems1;
        private KryptonContextMenuItem kcmiPrintCashOrder;
        private KryptonButton kbRefresh;
        private KryptonContextMenuItem kcmiPrintKUDIR;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator1;
        private KryptonDropButton kdbAdd;
        private KryptonContextMenu kcmAdd;
        private KryptonContextMenuItems kryptonContextMenuItems2;
        private KryptonContextMenuItem kcmiReadBankBalance;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator2;
        private KryptonContextMenuItem kcmiAddPaymentType;
        private TableLayoutPanel tlpCommon;
        private KryptonGroupBox kgbGrid;
        private KryptonButton kbClear;
        private KryptonButton kbFilter;
        private KryptonGroupBox kgbOperType;
        private KryptonComboBox kcbOperType;
        private KryptonGroupBox kgbObject;
        private KryptonComboBox kcbObject;
        private KryptonGroupBox kgbUser;
        private KryptonComboBox kcbUser;
        private KryptonContextMenuCheckBox kchbPrintPeriod;
        private KryptonContextMenuCheckBox kryptonContextMenuCheckBox1;
        private KryptonGroupBox kgbPeriod;
        private TableLayoutPanel tlpRange;
        private TableLayoutPanel tlpRangeTop;
        private LinkLabel llOthers;
        private LinkLabel llYesterday;
        private LinkLabel llWeek;
        private LinkLabel llToday;
        private DateTimePicker dtpRangeMax;
        private Label lblRangeMax;
        private DateTimePicker dtpRangeMin;
        private Label lblRangeMin;
        private KryptonGroupBox kgbFilters;
        private KryptonGroupBox kgbSummary;
        private KryptonGroupBox kgbPlus;
        private KryptonGroupBox kgbMinus;
        private KryptonGroupBox kgb1kv;
        private TableLayoutPanel tlpPlus;
        private KryptonGroupBox kgb2kv;
        private KryptonGroupBox kgb3kv;
        private KryptonGroupBox kgb4kv;
        private KryptonGroupBox kgbNote;
        private KryptonGroupBox kgbPersonDocument;
        private KryptonGroupBox kgbPayType;
        private KryptonComboBox kcbPayType;
        private KryptonGroupBox kgbType;
        private KryptonComboBox kcbType;
        private KryptonGroupBox kgbPartner;
        private KryptonButton kbRemove;
        private ContextMenuStrip cmsRange;
        private ToolStripMenuItem tsmi1Range;
        private ToolStripMenuItem tsmi2Range;
        private ToolStripMenuItem tsmi3Range;
        private ToolStripMenuItem tsmi4Range;
        private KryptonContextMenuCheckBox kchbDesigner;

        /// <summary>
        /// Модульная касса
        /// </summary>
        public fKUDiR()
        {
            // Lookups are loaded before InitializeComponent; the combo boxes are bound to them
            // only after the designer controls exist.
            BsCashTypes.DataSource = CashBook.GetCashTypes();
            Organization_v3.GetOrganizations();
            var users = TeltaRexData.Users.ToList();
            // ID 0 is the "Все" entry; BsCashRecordsFilter treats 0 as no restriction on the
            // creating user.
            users.Insert(0, new User_v3 { ID = 0, DisplayName = "Все" });
            UserID = CurrentSettings_v2.ActiveUser.ID;
            UserName = CurrentSettings_v2.ActiveUser.PrintName;
            BsPayTypes.DataSource = PaymentsTypes.GetTypes();
            // The menu must exist before PreparingGrid runs, otherwise adding items to it would
            // fail on a null field.
            this.cmsVisibleColumnDataGridView = new System.Windows.Forms.ContextMenuStrip();
            this.cmsVisibleColumnDataGridView.Opening += new System.ComponentModel.CancelEventHandler(this.cmsVisibleColumnDataGridView_Opening);
            InitializeComponent();
            PreparingGrid();
            var signTypes = ItemType.GetSignPay();
            signTypes.Insert(0, new ItemType(0, "Все"));
            kcbOperType.ValueMember = "ID";
            kcbOperType.DisplayMember = "Name";
            kcbOperType.DataSource = signTypes;
            Partner_v3.GetAll();
           Object_v3.GetObjects();
            // Only sites with Status above 0 are offered in the site filter.
            var objects = TeltaRexData.Objects.Where(o => o.Status > 0).ToList();
            objects.Insert(0, new Object_v3 { ID = 0, DisplayName = "Все" });
            kcbObject.ValueMember = "ID";
            kcbObject.DisplayMember = "DisplayName";
            kcbObject.DataSource = objects;
            kcbUser.ValueMember = "ID";
            kcbUser.DisplayMember = "DisplayName";
            kcbUser.DataSource = users;
            // The "Все" row is added to a copy of the table, so the DataTable held by BsPayTypes
            // keeps only real payment types.
            var payTypesCopy = ((DataTable) BsPayTypes.DataSource).Copy();
            var payTypesView = payTypesCopy.DefaultView;
            // AddNew on the DataView adds a row to the copied table, and EndEdit commits it;
            // without EndEdit the row would stay pending and could be dropped.
            var row = payTypesView.AddNew();
            row["ID"] = 0;
            row["Name"] = "Все";
            row.EndEdit();
            kcbPayType.DataSource = payTypesView;
            kcbPayType.ValueMember = "ID";
            kcbPayType.DisplayMember = "Name";
            kcbType.DataSource = BsCashTypes;
            kcbType.ValueMember = "ID";
            kcbType.DisplayMember = "Name";
            // The designer check box is shown only to users with the Администратор role.
            kchbDesigner.Visible = CurrentSettings_v2.ActiveUser.Role == ERoleName.Администратор;
            // Restores the period and filters before records are loaded, because the next lines
            // read dtpRangeMin, dtpRangeMax and the static ObjectID that Deserializing sets.
            Deserializing();
            var idpartner = currentPartner == null ? 0 : currentPartner.ID;
            // Records are fetched only for the restored date range, site and partner; the combo
            // box filters are applied later over this set.
            BsCashRecords.DataSource = CashBook.GetCashRecords(dtpRangeMin.Value, dtpRangeMax.Value, ObjectID, idpartner);
            dgvDocuments.DataSource = BsCashRecords;
            // Subscribed after the grid is bound, so the labels follow every change of the current
            // row from then on.
            BsCashRecords.PositionChanged += new System.EventHandler(bschangepos);
            kcmiPrintKUDIR.Click += tsmiPrintKUDIR_Click;
            kcmiPrintCashOrder.Click += tsmiPrintCashOrder_Click;
            kcmiReadBankBalance.Click += tsmiReadBankBalance_Click;
            kcmiAddPaymentType.Click += tsmiPaymentType_Click;
        }

        /// <summary>
        /// Проверка на успешное открытие формы
        /// </summary>
        /// <returns></returns>
        public bool isNormalLoad()
        {
            // A null DataSource means CashBook.GetCashRecords returned nothing usable; the caller
            // should not show the form when this returns false.
            if (BsCashRecords.DataSource == null)
            {
                System.Windows.Forms.MessageBox.Show("Возникла ошибка при загрузке. Открытие модуля невозможно", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        #region Serializing/Deserializing region

        /// <summary>
        /// Сериализация
        /// </summary>
        private void Serializing()
        {
            try
            {
                // The file name is the form's Name plus ".json" under the serialization folder,
                // the same path Deserializing reads.
                string path = Paths.GetPathSerialization + Name + ".json";
                var sd = new SerializationData();
                List<DictMenu> listHeader = new List<DictMenu>();
                // The (int) casts require each SelectedValue to be a boxed int, so a null
                // selection throws here and is logged by the catch below.
                sd.FormKUDiR = new FormKUDiR 
                { 
                    StartDateTime = dtpRangeMin.Value,
                    EndDateTime = dtpRangeMax.Value,
                    ObjectID = (int)kcbObject.SelectedValue,
                    UserID = (int)kcbUser.SelectedValue,
                    PayType = (int)kcbPayType.SelectedValue,
                    TypeOperation = (int)kcbOperType.SelectedValue,
                    CashType = (int)kcbType.SelectedValue
                };
                // Saves name, visibility and display order for every grid column.
                foreach (DataGridViewColumn item in dgvDocuments.Columns)
                {
                    listHeader.Add(new DictMenu { Name = item.Name, Checked = item.Visible, DisplayIndex = item.DisplayIndex });
                }

                sd.FormKUDiR.GridHeaderMenu = listHeader;
                string json = Serializing_v2.ToSerializeJson(sd, Newtonsoft.Json.Formatting.Indented);
                System.IO.File.WriteAllText(path, json);
            }

            catch (Exception ex)
            {
                // Failures are only logged, so a missing folder or a bad selection leaves the
                // previous file unchanged and does not stop the form.
                AppLogs.MessageLog(ex, "Ошибка сериализации формы КУДиР", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Десериализация
        /// </summary>
        private void Deserializing()
        {
            try
            {
                // Must match the path built in Serializing, or saved settings are never found.
                var path = Paths.GetPathSerialization + Name + ".json";
                var file = new System.IO.FileInfo(path);
                // Without a saved file the period is today to today and every filter is set to
                // "Все" (ID 0), except the site of a user bound to a site.
                if (!file.Exists)
                {
                    // Without a saved file, the period is today to today.
                    dtpRangeMin.Value = DateTime.Now;
                    dtpRangeMax.Value = DateTime.Now;
                    kcbOperType.SelectedValue = 0;
                    ObjectID = CurrentSettings_v2.ActiveUser.ObjectID;
                    kcbObject.SelectedValue = ObjectID;
                    // Setting SelectedValue to an ID that is not in the bound list leaves
                    // SelectedIndex at -1, so this falls back to "Все" (ID 0); for example, a user
                    // bound to a hidden site with Status 0 gets "Все".
                    kcbObject.SelectedValue = kcbObject.SelectedIndex == -1 ? 0 : kcbObject.SelectedValue;
                    kcbUser.SelectedValue = 0;
                    kcbType.SelectedValue = 0;
                    kcbPayType.SelectedValue = 0;
                    return;
                }

                string json = System.IO.File.ReadAllText(path);
                var sd = Serializing_v2.ToDeSerializeJson<SerializationData>(json);
                dtpRangeMin.Value = sd.FormKUDiR.StartDateTime;
                dtpRangeMax.Value = sd.FormKUDiR.EndDateTime;
                ObjectID = sd.FormKUDiR.ObjectID;
                // A saved -1 is read as 0, meaning no site restriction.
                ObjectID = ObjectID == -1 ? 0 : ObjectID;
                // A user bound to a site always gets that site, whatever was saved; for example,
                // saved 5 with user site 0 gives 5, while saved 5 with user site 3 gives 3.
                ObjectID = CurrentSettings_v2.ActiveUser.ObjectID == 0 ? ObjectID : CurrentSettings_v2.ActiveUser.ObjectID;
                kcbObject.SelectedValue = ObjectID;
                kcbObject.SelectedValue = kcbObject.SelectedIndex == -1 ? 0 : kcbObject.SelectedValue;
                kcbOperType.SelectedValue = sd.FormKUDiR.TypeOperation;
                kcbType.SelectedValue = sd.FormKUDiR.CashType;
                kcbPayType.SelectedValue = sd.FormKUDiR.PayType;
                kcbUser.SelectedValue = sd.FormKUDiR.UserID;
                // Any restored value that is no longer in its list leaves SelectedIndex at -1 and
                // is reset to 0, "Все".
                kcbOperType.SelectedValue = kcbOperType.SelectedIndex == -1 ? 0 : kcbOperType.SelectedValue;
                kcbType.SelectedValue = kcbType.SelectedIndex == -1 ? 0 : kcbType.SelectedValue;
                kcbPayType.SelectedValue = kcbPayType.SelectedIndex == -1 ? 0 : kcbPayType.SelectedValue;
                kcbUser.SelectedValue = kcbUser.SelectedIndex == -1 ? 0 : kcbUser.SelectedValue;
                // Only the saved Visible flag is applied; saved names with no matching grid column
                // are skipped.
                foreach (DictMenu group in sd.FormKUDiR.GridHeaderMenu)
                {

                    if (dgvDocuments.Columns.Contains(group.Name))
                    {
                        dgvDocuments.Columns[group.Name].Visible = group.Checked;
                    }


                }
                RefreshDocks();
            }
            catch (Exception ex)
            {
                // Any read or parse error is logged; the controls keep whatever values were
                // already set before the failure.
                AppLogs.MessageLog(ex, "Ошибка десериализации формы КУДиР", ELogStatus.Error, false, true);
            }
        }

        #endregion

        /// <summary>
        /// Изменение видимости колонок
        /// </summary>
        private void cmsVisibleColumnDataGridView_Opening(object sender, CancelEventArgs e)
        {
            // Each menu item is named after its grid column, which lets the check mark be looked
            // up by column name.
            foreach (var item in cmsVisibleColumnDataGridView.Items)
            {
                ((ToolStripMenuItem) item).Checked = dgvDocuments.Columns[((ToolStripMenuItem) item).Name].Visible;
            }
        }

        private void cmsVisibleColumnDataGridView_Click(object sender, EventArgs e)
        {
            // Toggles visibility of the column whose Name equals the clicked item's Name.
            if (dgvDocuments.Columns[((ToolStripMenuItem) sender).Name].Visible == false)
                dgvDocuments.Columns[((ToolStripMenuItem) sender).Name].Visible = true;
            else
                dgvDocuments.Columns[((ToolStripMenuItem) sender).Name].Visible = false;
        }

        /// <summary>
        /// Смена строки
        /// </summary>
        private void bschangepos(object sender, EventArgs e)
        {
            // Current is null when the binding source has no rows, for example after a filter
            // matches nothing.
            var dr = (DataRowView)BsCashRecords.Current;
            if (dr == null)
            {
                lblNote.Text = string.Empty;
                kgbSummary.Values.Description = string.Empty;
                lblDocUdost.Text = string.Empty;
                return;
            }
            // Note packs up to three parts separated by '^'; for example, "Оплата^^Паспорт" splits
            // into three parts, giving note "Оплата" and document "Паспорт".
            var test = dr["Note"].ToString().Split('^');
            if (test == null)
            {
                lblNote.Text = string.Empty;
                kgbSummary.Values.Description = string.Empty;
                lblDocUdost.Text = string.Empty;
                return;
            }
            // With three parts the second part is not shown; with two parts the second part is the
            // document.
            if (test.Length == 3)
            {
                lblNote.Text = test[0];
                lblDocUdost.Text = test[2];
            }
            else if (test.Length == 2)
            {
                lblNote.Text = test[0];
                lblDocUdost.Text = test[1];
            }
            else if (test.Length == 1)
            {
                lblNote.Text = test[0];
                lblDocUdost.Text = string.Empty;
            }
            // Shows the employee who gave or received the money, or the partner when the employee
            // text is blank.
            kgbSummary.Values.Description = string.IsNullOrWhiteSpace(dr["UserOfferText"].ToString()) ? "Выдано/Получено от: " + dr["PartnerOfferText"].ToString() : "Выдано/Получено от: " + dr["UserOfferText"].ToString();
        }

        /// <summary>
        /// Подготовка списка 
        /// </summary>
        private void PreparingGrid()
        {
            // Turned off so that only the columns defined below appear; each DataPropertyName must
            // match a column name in the records returned by CashBook.
            dgvDocuments.AutoGenerateColumns = false;

            var colCashTypeText = new DataGridViewTextBoxColumn();
            colCashTypeText.Name = "colCashTypeText";
            colCashTypeText.DataPropertyName = "CashTypeText";
            colCashTypeText.HeaderText = Lang.Тип;
            colCashTypeText.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvDocuments.Columns.Add(colCashTypeText);

            var colDateDoc = new DataGridViewTextBoxColumn();
            colDateDoc.Name = "colDateDoc";
            colDateDoc.DataPropertyName = "DateDoc";
            colDateDoc.HeaderText = "Дата документа";
            dgvDocuments.Columns.Add(colDateDoc);

            var colDocNumber = new DataGridViewTextBoxColumn();
            colDocNumber.Name = "colDocNumber";
            colDocNumber.DataPropertyName = "DocNumber";
            colDocNumber.HeaderText = "№ документа";
            dgvDocuments.Columns.Add(colDocNumber);

            var colSignText = new DataGridViewTextBoxColumn();
            colSignText.Name = "colSignText";
            colSignText.DataPropertyName = "SignText";
            colSignText.HeaderText = "Тип операции";
            dgvDocuments.Columns.Add(colSignText);

            var colPaySum = new DataGridViewTextBoxColumn();
            colPaySum.Name = "colPaySum";
            colPaySum.DataPropertyName = "PaySum";
            colPaySum.HeaderText = "Сумма оплаты";
            dgvDocuments.Columns.Add(colPaySum);

            // Note is hidden by default because its parts are shown in the labels under the grid.
            var colNote = new DataGridViewTextBoxColumn();
            colNote.Name = "colNote";
            colNote.DataPropertyName = "Note";
            colNote.HeaderText = Lang.Note;
            colNote.Visible = false;
            dgvDocuments.Columns.Add(colNote);

            var colPayTypeText = new DataGridViewTextBoxColumn();
            colPayTypeText.Name = "colPayTypeText";
            colPayTypeText.DataPropertyName = "PayTypeText";
            colPayTypeText.HeaderText = Lang.ТипОплаты;
            colPayTypeText.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvDocuments.Columns.Add(colPayTypeText);

            var colCreatedUserText = new DataGridViewTextBoxColumn();
            colCreatedUserText.Name = "colCreatedUserText";
            colCreatedUserText.DataPropertyName = "CreatedUserText";
            colCreatedUserText.HeaderText = "Создал";
            colCreatedUserText.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvDocuments.Columns.Add(colCreatedUserText);

            var colUserOfferText = new DataGridViewTextBoxColumn();
            colUserOfferText.Name = "colUserOfferText";
            colUserOfferText.DataPropertyName = "UserOfferText";
            colUserOfferText.HeaderText = "Принято от сотрудника";
            dgvDocuments.Columns.Add(colUserOfferText);

            var colPartnerOfferText = new DataGridViewTextBoxColumn();
            colPartnerOfferText.Name = "colPartnerOfferText";
            colPartnerOfferText.DataPropertyName = "PartnerOfferText";
            colPartnerOfferText.HeaderText = "Принято от партнёра";
            dgvDocuments.Columns.Add(colPartnerOfferText);

            var colObjectText = new DataGridViewTextBoxColumn();
            colObjectText.Name = "colObjectText";
            colObjectText.DataPropertyName = "ObjectText";
            colObjectText.HeaderText = Lang.Объект;
            colObjectText.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvDocuments.Columns.Add(colObjectText);

            // Fill makes the last column take the grid's remaining width.
            var colCreatedDateTime = new DataGridViewTextBoxColumn();
            colCreatedDateTime.Name = "colCreatedDateTime";
            colCreatedDateTime.DataPropertyName = "CreatedDateTime";
            colCreatedDateTime.HeaderText = "Дата создания операции";
            colCreatedDateTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvDocuments.Columns.Add(colCreatedDateTime);

            // Adds one menu item per column whose Name equals the column Name, which the Opening
            // and Click handlers rely on, and whose Text is the column header.
            foreach (var item in dgvDocuments.Columns)
            {
                cmsVisibleColumnDataGridView.Items.Add(((DataGridViewColumn) item).Name).Name = ((DataGridViewColumn) item).Name;
                cmsVisibleColumnDataGridView.Items[((DataGridViewColumn) item).Name].Click += cmsVisibleColumnDataGridView_Click;
                cmsVisibleColumnDataGridView.Items[((DataGridViewColumn)item).Name].Text = ((DataGridViewColumn) item).HeaderText;
            }
        }

        private void fKUDiR_Load(object sender, EventArgs e)
        {
            // Cloning gives this form its own Icon instance.
            Icon = (Icon)Icon.Clone();
            // The site filter can be changed only by users not bound to a site (ObjectID 0),
            // matching the forced site in Deserializing.
            kgbObject.Enabled = CurrentSettings_v2.ActiveUser.ObjectID == 0;
            // Applies the restored combo box values to the records loaded in the constructor.
            BsCashRecordsFilter();
        }

        /// <summary>
        /// Фильтр для баснсинг сурса
        /// </summary>
        private void BsCashRecordsFilter()
        {
            // Any combo box without a selection stops the method, leaving the previous filter
            // unchanged.
            if (kcbType.SelectedValue == null) return;
            if (kcbOperType.SelectedValue == null) return;
            if (kcbPayType.SelectedValue == null) return;
            if (kcbUser.SelectedValue == null) return;
            if (kcbObject.SelectedValue == null) return;

            // The cash type falls back to 0, "Все", when the selected value does not parse as an
            // int.
            var CashType = int.TryParse(kcbType.SelectedValue.ToString(), out int i) ? Convert.ToInt32(kcbType.SelectedValue) : 0;
            var Sign = Convert.ToInt32(kcbOperType.SelectedValue);
            var PayType = Convert.ToInt32(kcbPayType.SelectedValue);
            var Created = Convert.ToInt32(kcbUser.SelectedValue);
            var Object = Convert.ToInt32(kcbObject.SelectedValue);
            // The start is taken at the beginning of its day and the end at the last second of its
            // day, so both end days are included whatever time the pickers hold.
            string dtpStart = dtpRangeMin.Value.ToString("yyyy-MM-ddT00:00:00");
            string dtpEnd = dtpRangeMax.Value.ToString("yyyy-MM-ddT23:59:59");
            // Each filter whose value is 0 becomes the neutral term "1 = 1"; for example, cash
            // type 2 with all other filters at 0 gives "CashType = 2 AND 1 = 1 AND 1 = 1 AND 1 = 1
            // AND 1 = 1" followed by the two date terms.
            var filter = string.Join(" AND ",
                CashType == 0 ? "1 = 1" : string.Format("CashType = {0}", CashType), //Тип операции
                Sign == 0 ? "1 = 1" : string.Format("sign = {0}", Sign),
                PayType == 0 ? "1 = 1" : string.Format("PayType = {0}", PayType),
                Created == 0 ? "1 = 1" : string.Format("CreatedUserID = {0}", Created),
                Object == 0 ? "1 = 1" : string.Format("ObjectID = {0}", Object),
                "DateDoc> = '" + dtpStart + "'",
                "DateDoc< = '" + dtpEnd + "'"
            );
            // Filter narrows the rows already held by the binding source; it does not reload
            // records from the cash book.
            BsCashRecords.Filter = filter;
        }
    }
}
