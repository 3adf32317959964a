/*
 * Shows an incoming electronic invoice XML in a review form and turns an approved one into an
 * incoming goods document. The constructor loads the goods, barcode, property and partner caches,
 * builds the goods and marks tables and binds them to the grids. FOpenXML_Load chooses a parser by
 * DocType. SerializeUPD fills the supplier labels, the partner object and one goods row per
 * invoice line, then matches rows to catalogue goods by GTIN or barcode. The user then edits
 * barcodes, quantities and prices. BtnApprove_Click creates or updates goods and the partner,
 * writes operation rows and opens the new draft, while fEDO.newStatusInt carries the outcome back
 * to the caller.
 */
using FastReport.Utils;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EDO_Platforma;
using LormeVan.UI;
using LormeVan.UI.Components;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace LormeVan
{
    public partial class fOpenXML : TeltaRexForm
    {
        #region Переменные
        /// <summary>
        /// Gets its schema from MethodsOperations.GetDataTableOperations in BtnApprove_Click. It is
        /// cleared there and then receives one row per goods line before being passed to
        /// Operations.NewOperation.
        /// </summary>
        DataTable dtOperations;
        MethodsOperations mOperations;
        /// <summary>
        /// Connects DTGoods to dgvGoods. The approve, barcode and GTIN handlers walk this binding
        /// source, so they see rows in the grid's order and read the values the user has edited.
        /// </summary>
        BindingSource BsGoods = new BindingSource();
        /// <summary>
        /// Connects DTExcise to dgvMarksTTN. DgvGoods_SelectionChanged sets its Filter so that the
        /// marks grid lists only the marks of the selected goods line.
        /// </summary>
        BindingSource BsExcise = new BindingSource();
        /// <summary>
        /// Holds one row per mark string read from the invoice. The NumStr value ties each mark to
        /// its goods row in DTGoods.
        /// </summary>
        DataTable DTExcise = new DataTable();

        /// <summary>
        /// Holds one row per goods line of the invoice. Its columns are defined in the constructor,
        /// and SerializeUPD fills it before the matching step edits it through BsGoods.
        /// </summary>
        DataTable DTGoods = new DataTable();
        /// <summary>
        /// SerializeUPD adds one row per seller entry but writes only to Rows[0].
        /// </summary>
        DataTable DTSupplier = new DataTable();
        /// <summary>
        /// Base folder for EDO files. Copies of documents that cannot be read are saved in its
        /// ErrXML subfolder, which FOpenXML_Load creates when it is missing.
        /// </summary>
        private string Folder = TeltaRex.Settings.CurrentSettings.GetPathEdo;

        /// <summary>
        /// Глобальные настройки
        /// </summary>
        public DataSet dsGlobalData { get; set; }
        public static Boolean isClose;
        /// <summary>
        /// The received document. Its InnerXml is what the parsers read, and the same object is
        /// saved under ErrXML when parsing fails or the type is not recognised.
        /// </summary>
        private XmlDocument xml = new XmlDocument();
        /// <summary>
        /// Filled with the seller's name, INN, KPP and address by SerializeUPD. BtnApprove_Click
        /// looks it up in TeltaRexData.Partners by INN and KPP, or adds it as a new supplier when
        /// no match is found.
        /// </summary>
        private Partner_v3 partner;
        private bool isVisibleError;
        private List<string> NumbersRows;
        /// <summary>
        /// When it is not null, BtnApprove_Click casts it to FMain_v2 and shows the created
        /// operations form inside it as a page.
        /// </summary>
        private Form mainForm;

        /// <summary>
        /// Passed on to every operation row as the document prefix.
        /// </summary>
        private string ObjectDocPrefix;
        /// <summary>
        /// The store object the document belongs to. It is used for the document number, for every
        /// operation row, for the operation form and for the goods picker.
        /// </summary>
        public int ObjectID;
        public string ObjectName;
        /// <summary>
        /// BtnApprove_Click saves to the database only when this is 0 or 2. Any other value just
        /// closes the form with status 1.
        /// </summary>
        public int StatusDoc;
        /// <summary>
        /// DocID and DocNumber go into the note of each operation row as "ЭДО\DocID\DocNumber".
        /// DocNumber also appears in the log records.
        /// </summary>
        public int DocID;
        public string DocNumber;
        /// <summary>
        /// FOpenXML_Load switches on this value: "ON_NSCHFDOPPR" goes to SerializeUPD,
        /// "ON_KORSCHFDOPPR" goes to SerializeUKD, and any other value closes the form.
        /// </summary>
        private string DocType;
        #endregion
        /// <summary>
        /// Stores the caller's context, loads the catalogue caches, then creates the two tables and
        /// binds them. Parsing the XML is left to the Load handler, so that handler can still close
        /// the form.
        /// </summary>
        public fOpenXML(XmlDocument xml, string DocType, DataSet dsGlobalData, int ObjectID, string ObjectDocPrefix, Form mainForm, string ObjectName, int StatusDoc, int DocID, string DocNumber)
        {
            ShowWaitForm(string.Empty, 0);

            this.mainForm = mainForm;
            this.dsGlobalData = dsGlobalData;
            this.ObjectDocPrefix = ObjectDocPrefix;
            this.ObjectID = ObjectID;
            this.DocType = DocType;

            this.ObjectName = ObjectName;
            this.StatusDoc = StatusDoc;

            partner = new Partner_v3();

            this.DocID = DocID;
            this.DocNumber = DocNumber;

            this.xml = xml;
            // The designer controls are always built. The Load handler then closes the form at
            // once when xml is null.
            InitializeComponent();

            // These calls fill TeltaRexData.Goods, Barcodes, GoodProperties and Partners. The
            // matching in SerializeUPD and the saving in BtnApprove_Click both read from these
            // caches.
            TeltaRexData.LoadGoods(2, null);
            Partner_v3.GetAll();

            // Only NumStr and GoodID (int) and PriceOut (decimal) are given a type. All other
            // columns are string columns, so the quantities, ratios and prices that SerializeUPD
            // writes are kept as text and read back with Convert.ToDecimal.
            DTGoods.Columns.Add("NumStr", typeof(int));
            DTGoods.Columns.Add("GoodID", typeof(int));
            DTGoods.Columns.Add("GoodCode");
            DTGoods.Columns.Add("GoodBarcode");
            DTGoods.Columns.Add("GoodName");
            DTGoods.Columns.Add("Measure");
            DTGoods.Columns.Add("GoodRatio");
            // GoodQtty is the quantity in base units. For marked goods it can be the invoice
            // quantity multiplied by GoodRatio, as worked out in SerializeUPD.
            DTGoods.Columns.Add("GoodQtty");
            DTGoods.Columns.Add("VATValue");
            DTGoods.Columns.Add("PriceIn");
            DTGoods.Columns.Add("SumPriceInNDS");
            // PriceOut is the only decimal column. Because of this, CheckKey filters keystrokes in
            // this column alone, and dgvGoods_CellValidating checks it for very large prices.
            DTGoods.Columns.Add("PriceOut", typeof(decimal));
            // Hidden copy of the catalogue sale price as it was before any user edits. It becomes
            // operation.PriceOutNotEdit on approve.
            DTGoods.Columns.Add("PriceOutNotEdit");
            // GTIN is taken from the first mark string of a line. Barcode is the invoice's own
            // "штрихкод" value. GoodBarcode is the internal barcode, which the user can edit and
            // which must be filled for every row before approval.
            DTGoods.Columns.Add("GTIN");
            DTGoods.Columns.Add("Barcode");

            // One row per mark string. NumStr matches the goods row so that the filter in
            // DgvGoods_SelectionChanged can select a line's marks.
            DTExcise.Columns.Add("NumStr", typeof(int));
            DTExcise.Columns.Add("GoodName");
            DTExcise.Columns.Add("GoodExcise");

            BsGoods.DataSource = DTGoods;
            BsExcise.DataSource = DTExcise;

            dgvGoods.DataSource = BsGoods;
            dgvMarksTTN.DataSource = BsExcise;
            // Mono finds a grid column by its exact name: the name DgvDesigne spells
            dgvGoods.Columns["GoodBarcode"].Name = "GoodBarCode";
            // This must run after DataSource is set, because the grid columns are generated from
            // DTGoods columns only when binding happens.
            DgvDesigne();
        }

        /// <summary>
        /// Sets headers, visibility and read-only flags on the generated columns. GoodBarCode,
        /// GoodQtty, GoodRatio and PriceOut stay editable, and the other goods columns are
        /// read-only.
        /// </summary>
        private void DgvDesigne()
        {
            dgvGoods.Columns["GoodID"].Visible = false;
            dgvGoods.Columns["GoodID"].ReadOnly = true;

            dgvGoods.Columns["GoodCode"].HeaderText = "Код товара";
            dgvGoods.Columns["GoodCode"].ReadOnly = true;

            dgvGoods.Columns["GoodBarCode"].HeaderText = "ШтрихКод товара (внутр)";
            // Editable so the user can scan or type the internal barcode that approval requires.
            dgvGoods.Columns["GoodBarCode"].ReadOnly = false;

            dgvGoods.Columns["NumStr"].HeaderText = "#";
            dgvGoods.Columns["NumStr"].ReadOnly = true;

            dgvGoods.Columns["GoodName"].HeaderText = "Товар";
            dgvGoods.Columns["GoodName"].ReadOnly = true;

            dgvGoods.Columns["Measure"].HeaderText = "Ед.изм.";
            dgvGoods.Columns["Measure"].ReadOnly = true;
            dgvGoods.Columns["Measure"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            dgvGoods.Columns["GoodName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            dgvGoods.Columns["GoodQtty"].HeaderText = "Количество";
            // After an edit here, DgvGoods_CellEndEdit works out PriceIn again from the line sum.
            dgvGoods.Columns["GoodQtty"].ReadOnly = false;
            dgvGoods.Columns["GoodQtty"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            dgvGoods.Columns["GoodRatio"].HeaderText = "Коэффициент";
            // Editable because BtnApprove_Click turns a ratio other than 1 into the good's extra
            // unit and Ratio.
            dgvGoods.Columns["GoodRatio"].ReadOnly = false;
            dgvGoods.Columns["GoodRatio"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            dgvGoods.Columns["PriceIn"].HeaderText = "Прих. цена";
            dgvGoods.Columns["PriceIn"].ReadOnly = true;

            dgvGoods.Columns["SumPriceInNDS"].HeaderText = " Ст-ть прих";
            dgvGoods.Columns["SumPriceInNDS"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvGoods.Columns["SumPriceInNDS"].ReadOnly = true;

            dgvGoods.Columns["VATValue"].HeaderText = "НДС";
            dgvGoods.Columns["VATValue"].ReadOnly = true;

            dgvGoods.Columns["GTIN"].HeaderText = "GTIN";
            dgvGoods.Columns["GTIN"].ReadOnly = true;

            dgvGoods.Columns["Barcode"].HeaderText = "Штрихкод (ТТН)";
            dgvGoods.Columns["Barcode"].ReadOnly = true;

            dgvGoods.Columns["PriceOut"].HeaderText = "Прод. цена";
            dgvGoods.Columns["PriceOut"].ReadOnly = false;

            dgvGoods.Columns["PriceOutNotEdit"].HeaderText = "Прод. цена до редактирования";
            // Hidden because it only carries the original catalogue price through to the operation
            // row.
            dgvGoods.Columns["PriceOutNotEdit"].Visible = false;

           // The decimal ValueType turns on the key filter in CheckKey. With the N2 format, a
           // value of 12.5 is shown with two decimals, and an empty cell shows the NullValue of 0.
           dgvGoods.Columns["PriceOut"].ValueType = typeof(decimal);
           dgvGoods.Columns["PriceOut"].DefaultCellStyle = new DataGridViewCellStyle { Format = "N2", NullValue = 0d };

            // NumStr stays in the marks grid even though it is hidden, because the BsExcise filter
            // works on it.
            dgvMarksTTN.Columns["NumStr"].Visible = false;
            dgvMarksTTN.Columns["GoodExcise"].HeaderText = "Марка";
            dgvMarksTTN.Columns["GoodExcise"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvMarksTTN.RowHeadersVisible = false;
        }

        /// <summary>
        /// Prepares the view, makes sure the ErrXML folder exists, and closes with Cancel when
        /// there is no XML or the XML is empty. It then sends the text to the parser for DocType,
        /// and afterwards shows the error label when isVisibleError is set.
        /// </summary>
        private void FOpenXML_Load(object sender, EventArgs e)
        {
            try
            {
                // Both mark panes start collapsed. chbViewMarksTTN opens the first pane, and
                // chbDopMarksCode, which is hidden here, controls the second.
                splcAllInfoGoods.Panel2Collapsed = true;
                splcExcise.Panel2Collapsed = true;
                chbDopMarksCode.Checked = false;
                chbDopMarksCode.Visible = false;
                string folder = Folder + @"ErrXML\";

                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);

                // A null document closes the form at once. Setting DialogResult to Cancel first
                // tells the caller nothing was accepted.
                if (xml == null)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                string xmlstr = xml.InnerXml;
                // Whitespace-only XML is treated like a missing document, but the user also gets
                // an error message.
                if (string.IsNullOrWhiteSpace(xmlstr))
                {
                    AppLogs.MessageLog($"ТТН невозможно открыть. Обратитесь к специалисту.", ELogStatus.Error, true);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                switch (DocType)
                {
                    case "ON_NSCHFDOPPR":
                        SerializeUPD(xmlstr);
                        break;
                    case "ON_KORSCHFDOPPR":
                        SerializeUKD(xmlstr);
                        break;
                    default:

                        // A GUID file name makes each saved copy unique, so repeated failures do
                        // not overwrite earlier copies.
                        string errFileName = folder + $"{Guid.NewGuid()}.xml";
                        xml.Save(errFileName);
                        AppLogs.MessageLog($"Данный тип документа невозможно открыть.\nНераспознанный файл сохранен.\n\n{errFileName}", ELogStatus.Information, true);
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return;
                }

                ApplicationLog.AddRecord($"Модуль ЭДО. Открыта ТТН № {DocNumber} для просмотра или редактирования", ELogStatus.Information, $"LormeVan ЭДО");

                // The row numbers are joined with commas, for example "3,7", and added to the
                // label text. A copy of the XML is then saved under ErrXML and its path is logged.
                if (isVisibleError)
                {
                    lblErrorText.Visible = true;
                    string TxtNumbers = "Полученная накладная не совсем корректна! Номера строк: " + string.Join(",", NumbersRows.ToArray());
                    lblErrorText.Text = TxtNumbers;
                    string errFileName = Folder + $@"ErrXML\{Guid.NewGuid()}.xml";
                    xml.Save(errFileName);
                    AppLogs.MessageLog(TxtNumbers + $" \nФайл сохранен{errFileName}", ELogStatus.Information, false);
                }
                else lblErrorText.Visible = false;
            }
            catch (Exception ex)
            {
                // Errors during loading are reported, but this handler does not call Close, so the
                // form stays open with whatever was filled before the error.
                AppLogs.MessageLog($"ТТН невозможно открыть. Обратитесь к специалисту. \n{ex.Message}", ELogStatus.Error, true);                
            }
        }

        /// <summary>
        /// Reads a correction document, which uses the unqualified Файл type rather than
        /// ON_NSCHFDOPPR.Файл. It takes the number, the referenced invoice and the totals. A zero
        /// total after correction can be accepted, which sets status 1 and closes with OK. Any
        /// non-zero total shows a message and closes with Cancel.
        /// </summary>
        private void SerializeUKD(string doc)
        {
            XmlSerializer xmlSerializer;
            xmlSerializer = new XmlSerializer(typeof(Файл));
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(doc)))
                {
                    Файл файл = (Файл)xmlSerializer.Deserialize(reader);
                    // Unlike SerializeUPD, this overwrites the DocNumber passed to the
                    // constructor; an empty or missing correction number becomes an empty string.
                    DocNumber = string.IsNullOrWhiteSpace(файл.Документ.СвКСчФ.НомерКСчФ) ? string.Empty : файл.Документ.СвКСчФ.НомерКСчФ;

                    decimal SumAll = default;
                    // The decrease total is shown as the negative amount in the question below. It
                    // is zero when the document has no decrease block.
                    decimal SumOld = файл.Документ.ТаблКСчФ.ВсегоУм == null ? decimal.Zero : файл.Документ.ТаблКСчФ.ВсегоУм.СтТовУчНалВсего;

                    string DateUPD = string.Empty;
                    string NameUPD = string.Empty;

                    // When several invoices are referenced, the loop keeps the date and number of
                    // the last one, and only that invoice is named in the question.
                    foreach (ФайлДокументСвКСчФСчФ items in файл.Документ.СвКСчФ.СчФ)
                    {
                        DateUPD = items.ДатаСчФ;
                        NameUPD = items.НомерСчФ;
                    }

                    // SumAll adds up quantity-after times price-after. For example, 2 × 50 + 0 ×
                    // 30 gives 100, which is not zero, so the form goes to the unsupported branch.
                    foreach (ФайлДокументТаблКСчФСведТов items in файл.Документ.ТаблКСчФ.СведТов)
                    {
                        SumAll += items.КолТовПосле * items.ЦенаТовПосле;
                    }

                    // If the user answers No, nothing is set, the form stays open, and the grids
                    // stay empty because no goods rows were built.
                    if (SumAll == decimal.Zero)
                    {
                        if (MessageBox.Show($"Документ корректирует УПД от {DateUPD} № {NameUPD} на сумму -{SumOld}. Итоговая сумма документ 0. \nВы хотите подписать документ?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Uses the same status value as a normal approval.
                            fEDO.newStatusInt = 1;
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show($"Пожалуйста, обратитесь к своему автоматизатору. Данный метод не реализован.");
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads a UPD invoice. It fills the supplier labels and the partner from the seller
        /// entries, builds one DTGoods row and its DTExcise mark rows for each invoice line, and
        /// then, when EDODefinitionGoodGTIN is on, links rows to catalogue goods. Any exception
        /// saves a copy of the XML and closes the form with Cancel.
        /// </summary>
        private void SerializeUPD(string doc)
        {
            // The columns are added on each call, so this method is meant to run once per form.
            // FOpenXML_Load calls it once.
            DTSupplier.Columns.Add("INN");
            DTSupplier.Columns.Add("KPP");
            DTSupplier.Columns.Add("Address");

            XmlSerializer serializer = new XmlSerializer(typeof(ON_NSCHFDOPPR.Файл));
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(doc)))
                {
                    ON_NSCHFDOPPR.Файл onNSCHFDOPPRФайл = (ON_NSCHFDOPPR.Файл)serializer.Deserialize(reader);

                    // A DocNumber passed by the caller is kept. The invoice's own number is used
                    // only when none was given.
                    if (string.IsNullOrWhiteSpace(DocNumber))
                    {
                        DocNumber = string.IsNullOrWhiteSpace(onNSCHFDOPPRФайл.Документ.СвСчФакт.НомерСчФ) ? string.Empty : onNSCHFDOPPRФайл.Документ.СвСчФакт.НомерСчФ;
                    }

                    // Each seller entry adds a DTSupplier row and overwrites the labels and
                    // partner fields. With several sellers, the values of the last one remain.
                    foreach (ON_NSCHFDOPPR.УчастникТип items in onNSCHFDOPPRФайл.Документ.СвСчФакт.СвПрод)
                    {
                        DTSupplier.Rows.Add();
                        // ИдСв.Item holds one of several identity types. The as-cast returns null
                        // for the other types, so only the matching block below runs.
                        ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч yr = items.ИдСв.Item as ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч;

                        if (yr != null)
                        {
                            lblNameSupl.Text = $"Поставщик: {yr.НаимОрг}";
                            lblINNKPPSupl.Text = $"ИНН: {yr.ИННЮЛ}, КПП: {yr.КПП}";

                            partner.DisplayName = yr.НаимОрг;
                            partner.PrintName = yr.НаимОрг;
                            partner.IdentityNumber = yr.ИННЮЛ;
                            // A missing KPP becomes an empty string so that the INN and KPP
                            // comparison in BtnApprove_Click matches stored partners that have an
                            // empty tax number.
                            partner.TaxNumber = yr.КПП ?? string.Empty;
                        }
                        // Адрес?. lets a seller without an address through. In that case the
                        // address label keeps its designer text.
                        ON_NSCHFDOPPR.АдрРФТип adrOrg = items.Адрес?.Item as ON_NSCHFDOPPR.АдрРФТип;
                        if (adrOrg != null)
                        {
                            // IsNullString turns null or whitespace parts into empty text, so a
                            // missing district shows as "Район: ," and not as null.
                            lblAddressSupl.Text = $"Адрес. Индекс: {IsNullString(adrOrg.Индекс)}, Код региона: {IsNullString(adrOrg.КодРегион)}, Район: {IsNullString(adrOrg.Район)}, Город: {IsNullString(adrOrg.Город)}, Улица: {IsNullString(adrOrg.Улица)}, Дом: {IsNullString(adrOrg.Дом)}, Корпус: {IsNullString(adrOrg.Корпус)}";

                            DTSupplier.Rows[0]["Address"] = lblAddressSupl.Text;

                            partner.Address = lblAddressSupl.Text;
                            partner.AddressBusiness = lblAddressSupl.Text;
                        }

                        ON_NSCHFDOPPR.СвИПТип yr2 = items.ИдСв.Item as ON_NSCHFDOPPR.СвИПТип;
                        if (yr2 != null)
                        {
                            lblNameSupl.Text = $"Поставщик: {yr2.ФИО.Фамилия} {yr2.ФИО.Имя} {yr2.ФИО.Отчество}";
                            lblINNKPPSupl.Text = $"ИНН: {yr2.ИННФЛ}";
                            DTSupplier.Rows[0]["INN"] = yr2.ИННФЛ;

                            partner.IdentityNumber = yr2.ИННФЛ;
                            partner.TaxNumber = string.Empty;
                            // The partner's name is the label text without its prefix, which is
                            // the surname, first name and patronymic joined by spaces.
                            partner.DisplayName = lblNameSupl.Text.Replace("Поставщик: ", "");
                            partner.PrintName = lblNameSupl.Text.Replace("Поставщик: ", "");
                        }

                        ON_NSCHFDOPPR.АдрИнфТип adrOrg2 = items.Адрес?.Item as ON_NSCHFDOPPR.АдрИнфТип;
                        if (adrOrg2 != null)
                        {
                            lblAddressSupl.Text = adrOrg2.АдрТекст;

                            partner.Address = lblAddressSupl.Text;
                            partner.AddressBusiness = lblAddressSupl.Text;
                        }
                    }

                    lblSumDoc.Text = $"Итого по документу: {onNSCHFDOPPRФайл.Документ.ТаблСчФакт.ВсегоОпл.СтТовУчНалВсего}";
                    // СумНалВсего.Item is a choice element and is printed through its string
                    // conversion.
                    lblSumDocNDS.Text = $"в т.ч. НДС: {onNSCHFDOPPRФайл.Документ.ТаблСчФакт.ВсегоОпл.СумНалВсего.Item}";

                    DataRow DrGood = null;
                    DataRow DrExcise;

                    // Line numbers start at 1. They are shown in the "#" column and link goods
                    // rows to their mark rows.
                    int NumStr = 1;
                    NumbersRows = new List<string>();

                    foreach (ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТов items in onNSCHFDOPPRФайл.Документ.ТаблСчФакт.СведТов)
                    {
                        DrGood = DTGoods.NewRow();
                        DrGood["NumStr"] = NumStr;
                        DrGood["GoodName"] = items.НаимТов;
                        // Stores the tax rate as the XML attribute text of the enum value, not as
                        // the enum name.
                        DrGood["VATValue"] = ON_NSCHFDOPPR.Methods.GetXmlEnumAttributeValueFromEnum(items.НалСт);
                        // The line cost including tax. PriceIn is later worked out from it by
                        // dividing by the final quantity.
                        DrGood["SumPriceInNDS"] = items.СтТовУчНал;

                        // Quantity and ratio are set in one of three ways. If the line has marks,
                        // they come from the mark counts. If it has extra info, it can have a
                        // nesting multiplier. Otherwise the invoice quantity is used with ratio 1.
                        if (items.ДопСведТов != null)
                        {
                            if (!string.IsNullOrWhiteSpace(items.ДопСведТов.НаимЕдИзм))
                            {
                                DrGood["Measure"] = items.ДопСведТов.НаимЕдИзм;
                            }

                            // КС-26-т7 Сведения о марках
                            if (items.ДопСведТов.НомСредИдентТов != null)
                            {
                                // These counters grow only in the EDOMarkProductionType "5"
                                // branch. In the other branch they stay 0 when the ratio formula
                                // below runs.
                                int CountMarksUPD = 0;
                                int CountMarksUKD = 0;
                                foreach (ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовДопСведТовНомСредИдентТов item in items.ДопСведТов.НомСредИдентТов)
                                {
                                    // The first string of each entry is the GTIN source. Bracketed
                                    // GS1 identifiers are replaced by bare digits, so "(01)"
                                    // followed by 14 digits becomes "01" followed by the same
                                    // digits, and Substring(2, 14) then takes exactly those
                                    // digits.
                                    string GTIN = item.Items[0];
                                    if (GTIN.Contains("(01)"))
                                    {
                                        GTIN = GTIN.Replace("(01)", "01");
                                    }
                                    if (GTIN.Contains("(21)"))
                                    {
                                        GTIN = GTIN.Replace("(21)", "21");
                                    }
                                    if (GTIN.Contains("(8005)"))
                                    {
                                        GTIN = GTIN.Replace("(8005)", "8005");
                                    }
                                    // Every string in the entry becomes a mark row, HTML-decoded
                                    // before storing, so "&amp;" is stored as "&".
                                    foreach (string str in item.Items) // эта хрень содержит КМ марку
                                    {
                                        DrExcise = DTExcise.NewRow();
                                        DrExcise["NumStr"] = NumStr;
                                        DrExcise["GoodName"] = items.НаимТов;
                                        DrExcise["GoodExcise"] = WebUtility.HtmlDecode(str);
                                        DTExcise.Rows.Add(DrExcise);

                                        // For types other than "5", the GTIN is the 14 digits
                                        // after "01", and PriceOut comes from
                                        // MarkProduction.GetMRC. The quantity and ratio set here
                                        // are replaced after the loop. With both counters 0 and a
                                        // positive quantity, the ratio there works out to 1 and
                                        // the quantity stays the invoice quantity.
                                        if (CurrentSettings_v2.EDOMarkProductionType != "5")
                                        {
                                            DrGood["GTIN"] = string.IsNullOrWhiteSpace(GTIN) ? string.Empty : GTIN.Substring(2, 14);
                                            DrGood["GoodQtty"] = items.КолТов;
                                            DrGood["PriceOut"] = MarkProduction.GetMRC(GTIN);
                                            DrGood["GoodRatio"] = 1;
                                        }
                                        else
                                        {
                                            // The mark is normalised the same way as the GTIN. A
                                            // mark that starts with "01" and contains "21" counts
                                            // toward CountMarksUPD, and any other mark counts
                                            // toward CountMarksUKD.
                                            string strCopy = str;
                                            if (str.Contains("(01)"))
                                            {
                                                strCopy = strCopy.Replace("(01)", "01");
                                            }
                                            if (str.Contains("(21)"))
                                            {
                                                strCopy = strCopy.Replace("(21)", "21");
                                            }
                                            if (str.Contains("(8005)"))
                                            {
                                                strCopy = strCopy.Replace("(8005)", "8005");
                                            }

                                            if (strCopy.Substring(0, 2) == "01" && strCopy.Contains("21"))
                                            {
                                                CountMarksUPD += 1;
                                            }

                                            if (!(strCopy.Substring(0, 2) == "01" && strCopy.Contains("21")))
                                            {
                                                CountMarksUKD += 1;
                                            }

                                            // A GTIN that starts with "01" and contains "21" gives
                                            // the 14 digits after "01". Any other GTIN gives its
                                            // first 14 characters. Both lose their leading zeros,
                                            // so "01" followed by "04600000000000" becomes
                                            // "4600000000000".
                                            DrGood["GTIN"] = string.IsNullOrWhiteSpace(GTIN) ? string.Empty : GTIN.Substring(0, 2) == "01" && GTIN.Contains("21") ? GTIN.Substring(2, 14).TrimStart('0') : GTIN.Substring(0, 14).TrimStart('0');
                                            DrGood["PriceOut"] = MarkProduction.GetMRC(GTIN);
                                        }
                                    }
                                }

                                // Worked ratios: quantity 20 with 2 "01…21" marks and none of the
                                // other kind gives (20 − 0) / 2 = 10. Quantity 25 with 2 such
                                // marks and 5 other marks gives (25 − 5) / 2 = 10. Quantity 2 with
                                // 2 marks gives 10, and quantity 1 with 2 marks gives 1.
                                DrGood["GoodRatio"] = items.КолТов > CountMarksUPD && CountMarksUPD != 0 ? (items.КолТов - CountMarksUKD) / CountMarksUPD : items.КолТов == CountMarksUPD ? 10 : 1;
                                // Continuing those cases: quantity 20 or 25 is above the mark
                                // count and is kept. Quantity 2 with 2 marks becomes 2 × 10 = 20,
                                // and quantity 1 with 2 marks becomes 2 × 1 = 2.
                                DrGood["GoodQtty"] = items.КолТов > CountMarksUPD ? items.КолТов : CountMarksUPD * Convert.ToDecimal(DrGood["GoodRatio"]);
                            }
                            else if (items.ИнфПолФХЖ2 != null)
                            {
                                // Starts from the invoice quantity, which the nesting entry below
                                // may multiply.
                                DrGood["GoodQtty"] = items.КолТов;
                                foreach (ON_NSCHFDOPPR.ТекстИнфТип items3 in items.ИнфПолФХЖ2)
                                {
                                    // For lines without marks, an extra-info entry named
                                    // "вложенность" multiplies the quantity by its value. For
                                    // example, 3 × 12 gives 36. If there are several such
                                    // entries, the last one decides the result.
                                    if (items3.Идентиф == "вложенность") DrGood["GoodQtty"] = items.КолТов * Convert.ToDecimal(items3.Значен);
                                    DrGood["GoodRatio"] = 1;
                                }
                            }
                            else
                            {
                                DrGood["GoodQtty"] = items.КолТов;
                                DrGood["GoodRatio"] = 1;
                            }
                        }
                        else
                        {
                            DrGood["GoodQtty"] = items.КолТов;
                            DrGood["GoodRatio"] = 1;
                        }

                        // For example, a line sum of 1200 and a quantity of 20 give a PriceIn of
                        // 60. When the invoice quantity is zero, the whole sum is used as the
                        // price.
                        DrGood["PriceIn"] = items.КолТов != decimal.Zero ? Convert.ToDecimal(DrGood["SumPriceInNDS"]) / Convert.ToDecimal(DrGood["GoodQtty"]) : Convert.ToDecimal(DrGood["SumPriceInNDS"]);

                        // The document's own barcode comes from the extra-info entries named
                        // "штрихкод". If there are several, the last one is kept.
                        if (items.ИнфПолФХЖ2 != null)
                        {
                            foreach (ON_NSCHFDOPPR.ТекстИнфТип items2 in items.ИнфПолФХЖ2)
                            {
                                if (items2.Идентиф == "штрихкод")
                                {
                                    DrGood["Barcode"] = items2.Значен;
                                }
                            }
                        }

                        // 0 marks a row that is not yet linked to a catalogue good.
                        // BtnApprove_Click creates a new good for such rows.
                        DrGood["GoodID"] = 0;
                        DTGoods.Rows.Add(DrGood);
                        NumStr += 1;
                    }

                    // This matching step runs only when the setting is on. Without it, rows keep
                    // GoodID 0 and an empty GoodBarCode until the user picks a good or fills the
                    // barcode.
                    if (CurrentSettings_v2.EDODefinitionGoodGTIN != false)
                    {
                        foreach (DataRowView Dr in BsGoods)
                        {
                            if (!string.IsNullOrWhiteSpace(Dr["GTIN"].ToString()))
                            {
                                // Property type 6 holds the GTIN, the same value BtnApprove_Click
                                // stores. Leading zeros are trimmed on both sides, so "04600…"
                                // matches "4600…".
                                IEnumerable<GoodProperty_v3> goodProperties = TeltaRexData.GoodProperties.Where(x => x.Value.TrimStart('0') == Dr["GTIN"].ToString().TrimStart('0') && x.TypeID == 6);
                                if (!goodProperties.Any())
                                {
                                    // Without a GTIN property, the row falls back to the invoice
                                    // barcode. If there is no invoice barcode, the row stays
                                    // unlinked.
                                    if (string.IsNullOrWhiteSpace(Dr["Barcode"].ToString())) continue;
                                    Dr["GoodBarCode"] = Dr["Barcode"];

                                    GoodBarcode goodBarcode = TeltaRexData.Barcodes.FirstOrDefault(x => x.Barcode == Dr["Barcode"].ToString());
                                    if (goodBarcode == null) continue;

                                    int TempGoodID = goodBarcode.GoodID;
                                    GoodProperty_v3 goodProperty = TeltaRexData.GoodProperties.FirstOrDefault(x => x.GoodID == TempGoodID);
                                    // The barcode link is used only when the found good has no
                                    // property or has an empty CodeUnique. A good that already
                                    // carries a unique code is not linked through the barcode.
                                    if (goodProperty == null || string.IsNullOrWhiteSpace(goodProperty.CodeUnique))
                                    {
                                        Good_v3 Good = TeltaRexData.Goods.FirstOrDefault(x => x.ID == TempGoodID);
                                        if (Good == null) continue;

                                        // The catalogue barcode is preferred. If the good has
                                        // none, the invoice barcode copied above is kept.
                                        Dr["GoodBarCode"] = string.IsNullOrWhiteSpace(Good.Barcode) ? Dr["GoodBarcode"].ToString() : Good.Barcode;
                                        Dr["GoodCode"] = Good.Code;
                                        Dr["PriceOut"] = Good.PriceOut;
                                        Dr["PriceOutNotEdit"] = Good.PriceOut;
                                        Dr["GoodID"] = TempGoodID;
                                        continue;
                                    }
                                }
                                else
                                {
                                    foreach (GoodProperty_v3 GP in goodProperties)
                                    {
                                        // Only goods with a positive Status are taken. When
                                        // several goods share the GTIN, the last match in the loop
                                        // decides the row's values.
                                        Good_v3 good = TeltaRexData.Goods.FirstOrDefault(x => x.ID == GP.GoodID && x.Status > 0);
                                        if (good != null)
                                        {
                                            Dr["GoodID"] = good.ID;
                                            Dr["GoodCode"] = good.Code;
                                            Dr["PriceOut"] = good.PriceOut;
                                            Dr["PriceOutNotEdit"] = good.PriceOut;
                                            Dr["GoodBarCode"] = string.IsNullOrWhiteSpace(good.Barcode) ? Dr["GoodBarcode"].ToString() : good.Barcode;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Rows without a GTIN first take the invoice barcode and a sale
                                // price of 0. The price stays 0 if no catalogue good is found.
                                Dr["GoodBarCode"] = Dr["Barcode"];
                                Dr["PriceOut"] = 0d;

                                if (string.IsNullOrWhiteSpace(Dr["Barcode"].ToString())) continue;

                                GoodBarcode goodBarcode = TeltaRexData.Barcodes.FirstOrDefault(x => x.Barcode == Dr["Barcode"].ToString());
                                if (goodBarcode == null) continue;

                                Dr["GoodID"] = goodBarcode.GoodID;
                                Good_v3 good = TeltaRexData.Goods.FirstOrDefault(x => x.ID == goodBarcode.GoodID);
                                if (good == null) continue;

                                Dr["GoodCode"] = good.Code;
                                Dr["PriceOut"] = good.PriceOut;
                                Dr["PriceOutNotEdit"] = good.PriceOut;
                                Dr["GoodBarCode"] = string.IsNullOrWhiteSpace(good.Barcode) ? Dr["GoodBarcode"].ToString() : good.Barcode;
                                continue;
                            }

                            // This is reached only by GTIN rows that were not settled by a
                            // continue. An empty price becomes 0 before the edit is committed.
                            if (string.IsNullOrWhiteSpace(Dr["PriceOut"].ToString()))
                            {
                                Dr["PriceOut"] = 0;
                            }
                            BsGoods.EndEdit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error while reading or matching saves the XML under a new GUID name in
                // ErrXML, logs the path with the error text, and closes the form with Cancel.
                string errFileName = Folder + $@"ErrXML\{Guid.NewGuid()}.xml";
                xml.Save(errFileName);
                AppLogs.MessageLog($"Документ не был десериализован. Рекомендуется обратиться к специалисту. ", ELogStatus.Information, true);
                AppLogs.MessageLog($"Нераспознанный файл сохранен. {errFileName} \n{ex.Message}", ELogStatus.Information, false);
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private ON_NSCHFDOPPR.ФайлДокументПодписант[] Podpisant(ON_NSCHFDOPPR.Файл ON_NSCHFDOPPRФайл)
        {
            List<ON_NSCHFDOPPR.ФайлДокументПодписант> result = new List<ON_NSCHFDOPPR.ФайлДокументПодписант>();
            foreach (ON_NSCHFDOPPR.ФайлДокументПодписант item in ON_NSCHFDOPPRФайл.Документ.Подписант)
            {
                result.Add(item);
            }

            return result.ToArray();
        }

        private ON_NSCHFDOPPR.УчастникТип[] SvProd(ON_NSCHFDOPPR.Файл ON_NSCHFDOPPRФайл)
        {
            List<ON_NSCHFDOPPR.УчастникТип> result = new List<ON_NSCHFDOPPR.УчастникТип>();
            foreach (ON_NSCHFDOPPR.УчастникТип item in ON_NSCHFDOPPRФайл.Документ.СвСчФакт.СвПрод)
            {
                result.Add(item);
            }
            return result.ToArray();
        }

        private ON_NSCHFDOPPR.ФайлДокументСвСчФактИспрСчФ IsprSchF(ON_NSCHFDOPPR.Файл ON_NSCHFDOPPRФайл)
        {
            ON_NSCHFDOPPR.ФайлДокументСвСчФактИспрСчФ result = new ON_NSCHFDOPPR.ФайлДокументСвСчФактИспрСчФ();

            if (ON_NSCHFDOPPRФайл.Документ.СвСчФакт.ИспрСчФ != null)
            {
                result.НомИспрСчФ = ON_NSCHFDOPPRФайл.Документ.СвСчФакт.ИспрСчФ.НомИспрСчФ;
                result.ДатаИспрСчФ = ON_NSCHFDOPPRФайл.Документ.СвСчФакт.ИспрСчФ.ДатаИспрСчФ;
                result.ДефДатаИспрСчФ = ON_NSCHFDOPPRФайл.Документ.СвСчФакт.ИспрСчФ.ДефДатаИспрСчФ;
                result.ДефДатаИспрСчФSpecified = ON_NSCHFDOPPRФайл.Документ.СвСчФакт.ИспрСчФ.ДефДатаИспрСчФSpecified;
                result.ДефНомИспрСчФ = ON_NSCHFDOPPRФайл.Документ.СвСчФакт.ИспрСчФ.ДефНомИспрСчФ;
                result.ДефНомИспрСчФSpecified = ON_NSCHFDOPPRФайл.Документ.СвСчФакт.ИспрСчФ.ДефНомИспрСчФSpecified;
            }

            return result;
        }
        /// <summary>
        /// Returns the text unchanged, or an empty string for null or whitespace, so "  " becomes
        /// "".
        /// </summary>
        private string IsNullString(string Text)
        {

            if (!string.IsNullOrWhiteSpace(Text))
            {
                return Text;
            }
            else
            {
                return string.Empty;
            }
        }

        private void DgvGoods_SelectionChanged(object sender, EventArgs e)
        {
            // For a selected row with NumStr 3, the filter becomes "NumStr = 3" and the marks grid
            // shows only that line's marks.
            BsExcise.Filter = $@"NumStr = {((DataRowView)BsGoods.Current)["NumStr"]}";
        }

        private void ChbViewMarksTTN_CheckedChanged(object sender, EventArgs e)
        {
            // When the box is checked, the right pane with the marks grid is shown. When it is
            // cleared, the goods grid takes the full width.
            splcAllInfoGoods.Panel2Collapsed = chbViewMarksTTN.Checked ? false : true;
        }

        private void ChbDopMarksCode_CheckedChanged(object sender, EventArgs e)
        {
            splcExcise.Panel2Collapsed = chbDopMarksCode.Checked ? false : true;
        }

        /// <summary>
        /// After the user confirms, sets status 2 for the caller. For a form shown with ShowDialog,
        /// setting DialogResult also closes it.
        /// </summary>
        private void BtnReject_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Вы действительно хотите отклонить документ", "Внимание!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return;
            AppLogs.MessageLog("Нажата кнопка отклонения документа", ELogStatus.Information, false);
            DialogResult = DialogResult.OK;
            fEDO.newStatusInt = 2;
        }

        private bool UpdateGoodsBarcodes(int GoodID, string Barcode)
        {
            try
            {
                using (SqlConnection DataBase = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    DataBase.Open();

                    SqlCommand slqComand = new SqlCommand
                    {
                        CommandText = "Insert Into GoodsBarcodes (GoodID, Barcode) Values (@GoodID, @Barcode)",
                        Connection = DataBase
                    };
                    slqComand.Parameters.AddWithValue("GoodID", GoodID);
                    slqComand.Parameters.AddWithValue("Barcode", Barcode);
                    slqComand.ExecuteNonQuery();
                }
                return true;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Runs in a fixed order. It checks the status and the barcodes, creates or updates a good
        /// for each row, finds or adds the supplier, builds the operation rows, and saves them.
        /// Each step can stop the handler with return, and nothing that was already saved is
        /// undone.
        /// </summary>
        private void BtnApprove_Click(object sender, EventArgs e)
        {
            // For documents in other statuses, nothing is written. The form closes with OK and
            // status 1.
            if (StatusDoc != 0 && StatusDoc != 2)
            {
                AppLogs.MessageLog($"Окно просмотра УПД закрыто. Текущий статус не позволяет сохранить в базу данных.", ELogStatus.Information, false);

                DialogResult = DialogResult.OK;
                fEDO.newStatusInt = 1;
                return;
            }

            AppLogs.MessageLog($"Модуль ЭДО. Начато сохранение в базу данных", ELogStatus.Information, false);

            bool checkMarks = false;
            int RowNum = 0;

            // Grid rows follow the binding source order, so RowNum picks the grid row that matches
            // each data row. Rows without an internal barcode turn red and block saving.
            foreach (DataRowView Dr in BsGoods)
            {
                if (string.IsNullOrWhiteSpace(Dr["GoodBarcode"].ToString()))
                {
                    checkMarks = true;
                    dgvGoods.Rows[RowNum].DefaultCellStyle.ForeColor = Color.Red;
                }
                RowNum += 1;
            }

            if (checkMarks)
            {
                AppLogs.MessageLog($"Не все товары распознаны, считайте ШК пожалуйста", ELogStatus.Information, true);
                return;
            }

            #region Обработка товаров

            foreach (DataRowView Dr in BsGoods)
            {
                Good_v3 good = new Good_v3();

                // A row with an empty or zero GoodID becomes a new catalogue good, built from the
                // invoice name, the internal barcode and the EDO settings.
                if (string.IsNullOrWhiteSpace(Dr["GoodID"].ToString()) || Convert.ToInt32(Dr["GoodID"]) == 0)
                {
                    good.Code = good.GetMaxCode();
                    good.DisplayName = Dr["GoodName"].ToString();
                    good.PrintName = Dr["GoodName"].ToString();
                    good.Barcode = Dr["GoodBarcode"].ToString();
                    good.VatGroupID = CurrentSettings_v2.EDOVatGroup;
                    // Rows with a GTIN go to the marked-goods group, and the others go to the
                    // ordinary EDO group.
                    good.GroupID = !string.IsNullOrWhiteSpace(Dr["GTIN"].ToString()) ? CurrentSettings_v2.EDOMarkGoodGroup : CurrentSettings_v2.EDOGoodGroup;

                    // A ratio that cannot be parsed, or is 0, counts as 1. For example, measure
                    // "шт" with ratio 10 gives MeasureAdv "Блк" and Ratio 10, while ratio 1 leaves
                    // the extra unit unset.
                    decimal GoodRatio = default;
                    decimal.TryParse(Dr["GoodRatio"].ToString(), out GoodRatio);
                    GoodRatio = GoodRatio == decimal.Zero ? decimal.One : GoodRatio;

                    if (GoodRatio != decimal.One)
                    {
                        good.MeasureAdv = Dr["Measure"].ToString().Contains("шт") ? "Блк" : Dr["Measure"].ToString();
                        good.Ratio = Convert.ToDecimal(Dr["GoodRatio"]);
                    }
                    good.MeasureMain = Dr["Measure"].ToString();

                    good.Properties = new List<GoodProperty_v3>();

                    // Property type 10 gets the marking type from EDOMarkProductionType, or "3"
                    // when that setting is empty, but only for rows with a GTIN. Rows without a
                    // GTIN get an empty value.
                    GoodProperty_v3 goodProperty = new GoodProperty_v3
                    {
                        TypeID = 10,
                        Value = !string.IsNullOrWhiteSpace(Dr["GTIN"].ToString()) ? string.IsNullOrWhiteSpace(CurrentSettings_v2.EDOMarkProductionType) ? "3" : CurrentSettings_v2.EDOMarkProductionType : string.Empty
                    };
                    good.Properties.Add(goodProperty);
                    good.Property.GoodType = !string.IsNullOrWhiteSpace(Dr["GTIN"].ToString()) ? string.IsNullOrWhiteSpace(CurrentSettings_v2.EDOMarkProductionType) ? "3" : CurrentSettings_v2.EDOMarkProductionType : string.Empty;

                    goodProperty = new GoodProperty_v3
                    {
                        TypeID = 15,
                        Value = CurrentSettings_v2.EDOTaxSystem.ToString()
                    };
                    good.Properties.Add(goodProperty);

                    // Stores the GTIN as property type 6, which is what SerializeUPD searches on
                    // when the next invoice arrives.
                    goodProperty = new GoodProperty_v3
                    {
                        TypeID = 6,
                        Value = Dr["GTIN"].ToString()
                    };
                    good.Properties.Add(goodProperty);

                    // Property type 13 is added only for marked goods: 2 for type "5", and 1 for
                    // any other type.
                    if (!string.IsNullOrWhiteSpace(good.Property.GoodType))
                    {
                        good.Property.GoodFPID = good.Property.GoodType == "5" ? 2 : 1;

                        goodProperty = new GoodProperty_v3
                        {
                            TypeID = 13,
                            Value = good.Property.GoodFPID.ToString(),
                        };
                        good.Properties.Add(goodProperty);
                    }

                    // The invoice barcode is stored as an extra barcode of the new good, next to
                    // the internal barcode in good.Barcode.
                    if (!string.IsNullOrWhiteSpace(Dr["Barcode"].ToString()))
                    {
                        GoodBarcode goodBarcode = new GoodBarcode
                        {
                            Barcode = Dr["Barcode"].ToString()
                        };

                        good.Barcodes = new List<GoodBarcode>();
                        good.Barcodes.Add(goodBarcode);
                    }

                    good.Add("TeltaRex. ЭДО");
                    // The new ID is written back so that the operations loop below can find the
                    // good in TeltaRexData.Goods.
                    Dr["GoodID"] = good.ID;
                    Dr["GoodCode"] = good.Code;
                }
                else
                {
                    // Rows that are already linked take the cached good and update its units,
                    // barcode and properties.
                    good = TeltaRexData.Goods.FirstOrDefault(x => x.ID == Convert.ToInt32(Dr["GoodID"]));

                    decimal GoodRatio = default;
                    decimal.TryParse(Dr["GoodRatio"].ToString(), out GoodRatio);
                    GoodRatio = GoodRatio == decimal.Zero ? decimal.One : GoodRatio;

                    // Here a ratio other than 1 always sets the extra unit to "Блк", whatever the
                    // main measure is.
                    if (GoodRatio != decimal.One)
                    {
                        good.MeasureAdv = "Блк";
                        good.Ratio = Convert.ToDecimal(Dr["GoodRatio"]);
                    }

                    good.MeasureMain = Dr["Measure"].ToString();

                    // If the good had no main barcode, the row's barcode is simply set. Otherwise,
                    // with main barcode "A" and row barcode "B", "A" is added to the good's cached
                    // barcodes when it is not already there, and "B" becomes the main barcode.
                    if (good.Barcode != Dr["GoodBarcode"].ToString())
                    {
                        if (string.IsNullOrWhiteSpace(good.Barcode))
                        {
                            good.Barcode = Dr["GoodBarcode"].ToString();
                        }
                        else
                        {
                            string NewBarcode = Dr["GoodBarcode"].ToString();
                            string oldBarcde = good.Barcode;

                            if (TeltaRexData.Barcodes.FirstOrDefault(x => x.GoodID == good.ID && x.Barcode == oldBarcde) == null)
                            {
                                GoodBarcode goodBarcode = new GoodBarcode
                                {
                                    GoodID = good.ID,
                                    Barcode = oldBarcde
                                };

                                good.Barcodes = TeltaRexData.Barcodes.Where(x => x.GoodID == good.ID).ToList();
                                if (good.Barcodes == null)
                                {
                                    good.Barcodes = new List<GoodBarcode>();
                                }
                                good.Barcodes.Add(goodBarcode);
                            }

                            good.Barcode = NewBarcode;
                        }
                    }

                    if (good.Properties == null)
                    {
                        good.Properties = new List<GoodProperty_v3>();
                    }

                    good.VatGroupID = CurrentSettings_v2.EDOVatGroup;
                    // Properties is replaced by a new list holding only the properties built
                    // below. They mirror the new-good branch, and GoodID is set on each property.
                    good.Properties = new List<GoodProperty_v3>();
                    GoodProperty_v3 goodProperty;

                    goodProperty = new GoodProperty_v3()
                    {
                        GoodID = good.ID,
                        TypeID = 10,
                        Value = !string.IsNullOrWhiteSpace(Dr["GTIN"].ToString()) ? string.IsNullOrWhiteSpace(CurrentSettings_v2.EDOMarkProductionType) ? "3" : CurrentSettings_v2.EDOMarkProductionType : string.Empty
                    };
                    good.Properties.Add(goodProperty);
                    good.Property.GoodType = !string.IsNullOrWhiteSpace(Dr["GTIN"].ToString()) ? string.IsNullOrWhiteSpace(CurrentSettings_v2.EDOMarkProductionType) ? "3" : CurrentSettings_v2.EDOMarkProductionType : string.Empty;

                    goodProperty = new GoodProperty_v3()
                    {
                        GoodID = good.ID,
                        TypeID = 15,
                        Value = CurrentSettings_v2.EDOTaxSystem.ToString()
                    };
                    good.Property.TaxSystem = CurrentSettings_v2.EDOTaxSystem;
                    good.Properties.Add(goodProperty);

                    goodProperty = new GoodProperty_v3()
                    {
                        GoodID = good.ID,
                        TypeID = 6,
                        Value = Dr["GTIN"].ToString()
                    };
                    good.Properties.Add(goodProperty);
                    // CodeUnique gets the GTIN. This is the field SerializeUPD checks before
                    // linking a good through a barcode.
                    good.Property.CodeUnique = Dr["GTIN"].ToString();

                    if (!string.IsNullOrWhiteSpace(good.Property.GoodType))
                    {
                        good.Property.GoodFPID = good.Property.GoodType == "5" ? 2 : 1;

                        goodProperty = new GoodProperty_v3()
                        {
                            GoodID = good.ID,
                            TypeID = 13,
                            Value = good.Property.GoodFPID.ToString(),
                            GoodFPID = good.Property.GoodFPID
                        };
                        good.Properties.Add(goodProperty);
                    }

                    good.Update("TeltaRex. ЭДО");
                }
            }
            #endregion

            // Partners are matched on both INN and tax number. Sole traders carry an empty tax
            // number, set in SerializeUPD.
            Partner_v3 foundPartner = TeltaRexData.Partners.FirstOrDefault(p => p.IdentityNumber == partner.IdentityNumber && p.TaxNumber == partner.TaxNumber);
            if (foundPartner == null)
            {
                // A new supplier gets a code, type 2 and the "ЭДО" partner group. If Add fails,
                // saving stops before any operation rows are written.
                partner.Code = partner.GetMaxCode();
                partner.TypeID = 2; // Поставщик
                partner.GroupID = DataBaseEdoManager.GetGroupID("PartnersGroups", "ЭДО"); // Общая группа в TeltaRex
                // Names and addresses are cut to 255 characters, so a 300-character name keeps its
                // first 255 characters and a shorter one is kept whole.
                partner.DisplayName = partner.DisplayName.Length >= 255 ? partner.DisplayName.Substring(0, 255) : partner.DisplayName;
                partner.PrintName = partner.PrintName.Length >= 255 ? partner.PrintName.Substring(0, 255) : partner.PrintName;
                partner.Address = partner.Address.Length >= 255 ? partner.Address.Substring(0, 255) : partner.Address;
                partner.AddressBusiness = partner.AddressBusiness.Length >= 255 ? partner.AddressBusiness.Substring(0, 255) : partner.AddressBusiness;
                if (!partner.Add("TeltaRex ЭДО")) return;
            }
            else
            {
                partner.ID = foundPartner.ID;
            }

            // A partner ID of 0 stops saving without closing the form.
            if (partner.ID == 0) return;

            // Every row of this document shares one document number. The 1 passed here is the same
            // operation type later set on the operation form.
            int BaseDocNumber = Operations.MaxDocNumber(ObjectID, 1);
            mOperations = new MethodsOperations();
            // The table gets its schema and is then emptied, so only rows added in the loop below
            // are saved.
            mOperations.GetDataTableOperations(ref dtOperations);
            // The same Operation instance is filled again for each row before
            // AddRowTableOperations is called.
            Operation operation = new Operation();
            decimal nds = default;

            dtOperations.Rows.Clear();

            foreach (DataRowView Drr in BsGoods)
            {
                decimal VatValue = default;
                // The tax rate comes from the EDOVatGroup setting and is the same for every row.
                // It is 0 when that group is not in the cache.
                VAT vat = TeltaRexData.VATs.FirstOrDefault(x => x.ID == CurrentSettings_v2.EDOVatGroup);
                if (vat != null)
                    VatValue = vat.VatValue;

                // New goods are found here because their ID was written back into the row after
                // good.Add.
                operation.Good = TeltaRexData.Goods.FirstOrDefault(u => u.ID == Convert.ToInt32(Drr["GoodID"]));
                if (string.IsNullOrWhiteSpace(Drr["PriceOutNotEdit"].ToString()))
                {
                    Drr["PriceOutNotEdit"] = 0d;
                }
                if (string.IsNullOrWhiteSpace(Drr["PriceOut"].ToString()))
                {
                    Drr["PriceOut"] = 0d;
                }
                operation.AttributeID = 0;
                operation.AttributeValue = "";
                operation.CurrencyID = 1;
                operation.CurrencyName = "";
                operation.DisplayName = "";
                operation.PriceInNotEdit = 0;
                operation.GoodMargin = 0;
                operation.GoodTotal = 0;
                operation.GoodVatTotal = 0;
                operation.GroupID = 0;
                operation.PriceIn = Convert.ToDecimal(Drr["PriceIn"]);
                operation.PriceOut = string.IsNullOrWhiteSpace(Drr["PriceOut"].ToString()) ? 0 : Convert.ToDecimal(Drr["PriceOut"]);
                // Markup in percent: PriceIn 60 and PriceOut 90 give (90 − 60) × 100 / 60 = 50. A
                // zero PriceIn gives 0.
                operation.Discount = operation.PriceIn > 0 ? (operation.PriceOut - operation.PriceIn) * 100 / operation.PriceIn : 0;
                operation.PriceOutNotEdit = string.IsNullOrWhiteSpace(Drr["PriceOutNotEdit"].ToString()) ? 0 : Convert.ToDecimal(Drr["PriceOutNotEdit"]);
                operation.Quantity = Convert.ToDecimal(Drr["GoodQtty"]);
                // Takes the tax out of a tax-inclusive price: 120 at 20% gives 120 − 120 / 120 ×
                // 20 = 100.
                operation.VatIn = Convert.ToDecimal(Drr["PriceIn"]) - Convert.ToDecimal(Drr["PriceIn"]) / (100 + VatValue) * VatValue;
                operation.VatOut = Convert.ToDecimal(Drr["PriceOut"]) - Convert.ToDecimal(Drr["PriceOut"]) / (100 + VatValue) * VatValue;
                // The note "ЭДО\DocID\DocNumber" ties each operation row back to the electronic
                // document, and the current time is used as the row's date.
                mOperations.AddRowTableOperations(dtOperations, ref nds, operation, BaseDocNumber, 1, ObjectID, operation.Quantity, ObjectDocPrefix, partner.ID, DateTime.Now, 0, 0, 0, 0, $"ЭДО\\{DocID}\\{DocNumber}", null, false, 2);
            }

            // If saving fails, the form stays open and no status is reported.
            if (Operations.NewOperation(dtOperations) != true) return;

            DialogResult = DialogResult.OK;
            fEDO.newStatusInt = 1;
            fEDO.BaseDocNumber = BaseDocNumber;
            // The tag joins the type, the document number and the object as text. For example,
            // document 57 of object 3 gives "1573".
            string OperId = $@"{1}{BaseDocNumber}{ObjectID}";
            FOperations fOpData = new FOperations(dsGlobalData, 1, null, mainForm)
            {
                Tag = OperId,
                Text = $"Редакция документа №{BaseDocNumber} (Прихода)",
                DocStatus = 2
            };
            fOpData.opData.CurrentDoc = BaseDocNumber;
            fOpData.opData.TypeOperation = 1;
            fOpData.opData.Object = new Object_v3 { ID = ObjectID };

            // When the operations form reports that it could not start, the user is told and the
            // form is disposed. The rows are already saved and the status is already set at this
            // point.
            if (!fOpData.IsCheckStart)
            {
                AppLogs.MessageLog("Не удаётся загрузить данные. Проверьте соединение с базой данных.", ELogStatus.Information, true);
                fOpData.Dispose();
                return;
            }

            // The form is shown as a page of the main window, which needs it as a borderless child
            // control filling the page.
            if (mainForm != null)
            {
                fOpData.TopLevel = false;
                fOpData.FormBorderStyle = FormBorderStyle.None;
                fOpData.Dock = DockStyle.Fill;
                fOpData.Visible = true;
                (mainForm as FMain_v2).ShowPage(fOpData);
            }

            ApplicationLog.AddRecord($"Черновик документа прихода № {BaseDocNumber} был создан и открыт для просмотра или сохранения. Номер документа ЭДО: {DocNumber}", ELogStatus.Information, $"LormeVan ЭДО");
            AppLogs.MessageLog($"Черновик документа прихода № {BaseDocNumber} был создан и открыт для просмотра или сохранения.", ELogStatus.Information, false);
        }

        /// <summary>
        /// After the quantity is edited, PriceIn is worked out again from the line sum. A sum of
        /// 1200 and a new quantity of 24 give 50. A quantity of 0 uses the whole sum.
        /// </summary>
        private void DgvGoods_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvGoods.CurrentCell == dgvGoods.CurrentRow.Cells["GoodQtty"])
            {
                DataRowView Dr = (DataRowView)BsGoods.Current;
                decimal goodQTTY = Convert.ToDecimal(dgvGoods.CurrentRow.Cells["GoodQtty"].Value);
                decimal priceIn = goodQTTY != decimal.Zero ? Convert.ToDecimal(Dr["SumPriceInNDS"]) / goodQTTY : Convert.ToDecimal(Dr["SumPriceInNDS"]);
                Dr["PriceIn"] = priceIn;
            }
        }

        /// <summary>
        /// Filters keys for decimal columns, which in this grid means PriceOut. Digits and control
        /// keys pass through. A dot or comma becomes the culture's decimal separator and is dropped
        /// when the text already has one.
        /// </summary>
        private void CheckKey(object sender, KeyPressEventArgs e)
        {
            DataGridViewTextBoxEditingControl tb = sender as DataGridViewTextBoxEditingControl;

            if (dgvGoods.Columns[dgvGoods.CurrentCell.ColumnIndex].ValueType == typeof(decimal))
            {
                // checks to make sure only 1 decimal is allowed
                if (tb != null)
                {
                    if (e.KeyChar == '.' || e.KeyChar == ',')
                    {
                        string decsep = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        // This lets either key type the local separator. In a culture using ",",
                        // typing "12.5" gives "12,5".
                        e.KeyChar = decsep[0];
                        e.Handled = tb.Text.Contains(e.KeyChar);
                        return;
                    }
                }
                
                // Letters, spaces and the minus sign are rejected, so a negative price cannot be
                // typed.
                e.Handled = !(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar));
            }
        }

        /// <summary>
        /// Attaches CheckKey to the text box the grid shows for editing, but only when the cell
        /// being edited is in a decimal column.
        /// </summary>
        private void dgvGoods_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int col = dgvGoods.CurrentCell.ColumnIndex;
            if (dgvGoods.Columns[col].ValueType == typeof(decimal))
            {
                e.Control.KeyPress += new KeyPressEventHandler(CheckKey);
            }
        }

        /// <summary>
        /// Copies every mark into a checklist, with the marks-grid filter removed, and opens
        /// fCheckMarks. The result decides whether approval is enabled. The designer hides this
        /// button.
        /// </summary>
        private void btnCheckExcise_Click(object sender, EventArgs e)
        {
            AppLogs.MessageLog($"Открыто окно для проверки марок", ELogStatus.Information, false);

            BindingSource BsCheckmarks = new BindingSource();

            DataTable dt = new DataTable();
            dt.Columns.Add("Check", typeof(Boolean));
            dt.Columns.Add("NumStr");
            dt.Columns.Add("GoodName");
            dt.Columns.Add("GoodExcise");
            BsCheckmarks.DataSource = dt;

            // Removing the filter makes the loop see every line's marks. The marks grid stays
            // unfiltered until the goods selection changes.
            BsExcise.RemoveFilter();
            foreach (DataRowView item in BsExcise)
            {
                BsCheckmarks.AddNew();
                DataRowView DrCheck = (DataRowView)BsCheckmarks.Current;
                // The check column is Boolean, so 0 is stored as false and every mark starts
                // unchecked.
                DrCheck["Check"] = 0;
                DrCheck["NumStr"] = item["NumStr"];
                DrCheck["GoodName"] = item["GoodName"];
                DrCheck["GoodExcise"] = item["GoodExcise"];
                BsCheckmarks.EndEdit();
            }

            fCheckMarks fCheckMarks = new fCheckMarks(BsCheckmarks);
            if (fCheckMarks.ShowDialog() != DialogResult.OK)
            {
                // If the dialog is closed without OK, the reject button stays visible and approval
                // is not allowed.
                btnReject.Visible = true;
                btnApprove.Visible = true;
                btnApprove.Enabled = false;
                return;
            }

            // When the dialog returns OK with Reject false, the user is warned and approval stays
            // disabled.
            if (!fCheckMarks.Reject)
            {
                MessageBox.Show("Не все марки были считаны/распознаны. Подписание документа невозможно. Свяжитесь с поставщиком.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            btnApprove.Enabled = fCheckMarks.Reject;
        }

        /// <summary>
        /// Because this handler is attached, the grid does not show its default error dialog for
        /// values it cannot convert.
        /// </summary>
        private void dgvGoods_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Commits pending edits, then for PriceOut asks the user to confirm any value of 99999 or
        /// more. For example, "120000" prompts and "99998" does not. Text that cannot be parsed
        /// counts as 0 and does not prompt.
        /// </summary>
        private void dgvGoods_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            BsGoods.EndEdit();

            if (dgvGoods.CurrentCell == dgvGoods.CurrentRow.Cells["PriceOut"])
            {
                decimal PriceOut = default;
                decimal.TryParse(dgvGoods[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out PriceOut);

                if (PriceOut >= 99999)
                {
                    if (MessageBox.Show("Указана большая цена, она правильная?", "Внимание!", MessageBoxButtons.YesNo,  MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Answering No drops the edit in both the grid and the binding source, so
                        // the previous price comes back.
                        dgvGoods.CancelEdit();
                        BsGoods.CancelEdit();
                    }
                    else
                    {
                        ApplicationLog.AddRecord($"Пользователь подтвердил ввод в цену знаничения: {PriceOut}", ELogStatus.Information, $"TeltaRex Commerce");
                    }
                }
            }
        }

        /// <summary>
        /// Fills empty internal barcodes with generated 13-digit codes: a two-digit prefix, the
        /// digit 1, a nine-digit number and a check digit. With prefix 7 and number 123, the first
        /// 12 digits are "071000000123".
        /// </summary>
        private void btnGenBarcode_Click(object sender, EventArgs e)
        {
            int NewGoodsUniqueNumber = 0;
            string NewBarcode = string.Empty;

            int maxGoodsUniqueNumber = Good_v3.GetUniqueNumber() + NewGoodsUniqueNumber;

            foreach (DataRowView item in BsGoods)
            {
                if (string.IsNullOrWhiteSpace(item["GoodBarcode"].ToString()))
                {
                    // The step grows with each generated code. Starting from N, the numbers used
                    // are N, N + 1, N + 3, N + 6, and so on.
                    maxGoodsUniqueNumber += NewGoodsUniqueNumber;

                    int CheckSumDigit = GeneratedBarcode.CalculateCheckSumDigit(string.Format("{0:d2}1{1:d9}", CurrentSettings_v2.PrefixBarcode, maxGoodsUniqueNumber));
                    NewBarcode = string.Format("{0:d2}1{1:d9}{2}", CurrentSettings_v2.PrefixBarcode, maxGoodsUniqueNumber, CheckSumDigit);
                    item["GoodBarcode"] = NewBarcode;

                    // Refreshing makes the grid show the barcode written into the row.
                    BsGoods.CurrencyManager.Refresh();
                    ++NewGoodsUniqueNumber;
                }
            }

            ApplicationLog.AddRecord($"Пользователь сгенерировал штрихкода для товаров", ELogStatus.Information, $"LormeVan ЭДО");
        }

        /// <summary>
        /// A double-click on the name cell opens the goods picker. An already linked row first
        /// needs a confirmation. The chosen good's ID, code and barcode replace the row's values.
        /// </summary>
        private void dgvGoods_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvGoods.CurrentRow.Cells["GoodName"].ColumnIndex)
            {
                if (dgvGoods.CurrentRow.Cells["GoodID"].Value != null && Convert.ToInt32(dgvGoods.CurrentRow.Cells["GoodID"].Value) != 0)
                {
                    if (MessageBox.Show("Товар был определен по GTIN. Вы действительно хотите выбрать другой?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                    {
                        return;
                    }

                    ApplicationLog.AddRecord($"Пользователь согласился на перевыбор товара. Строка № {dgvGoods.CurrentRow.Cells["NumStr"].Value} ID заменяемого товара {dgvGoods.CurrentRow.Cells["GoodID"].Value}", ELogStatus.Information, $"TeltaRex Commerce");
                }

                DataRowView currentr = (DataRowView)BsGoods.Current;
                if (currentr == null) return;

                using (FDictionary fDictionary = new FDictionary("", "", false))
                {
                    fDictionary.TypeData = 2;
                    fDictionary.TypeChange = 5;
                    fDictionary.ObjectID = ObjectID;

                    if (fDictionary.ShowDialog() == DialogResult.OK)
                    {
                        // The first selected item is taken as the row's good.
                        Good_v3 good = (Good_v3)(object)fDictionary.selectedItems[0];
                        currentr["GoodID"] = good.ID;
                        currentr["GoodCode"] = good.Code;
                        currentr["GoodBarcode"] = good.Barcode;

                        if (!string.IsNullOrWhiteSpace(currentr["GoodBarcode"].ToString()))
                        {
                            // This clears the red colour set by BtnApprove_Click once the row has
                            // a barcode.
                            dgvGoods.CurrentRow.DefaultCellStyle.ForeColor = Color.Black;
                        }

                        ApplicationLog.AddRecord($"Пользователь Выбрал товар. Строка № {dgvGoods.CurrentRow.Cells["NumStr"].Value} ID товара {currentr["GoodID"]}", ELogStatus.Information, $"TeltaRex. ЭДО");
                    }
                }
            }
        }

        /// <summary>
        /// For each unlinked row that has a GTIN but no internal barcode, uses the GTIN without
        /// leading zeros as the barcode, so "00012345678905" becomes "12345678905". Skipped rows
        /// are gathered into two messages.
        /// </summary>
        private void btnGTINtoBarcode_Click(object sender, EventArgs e)
        {
            string TxtNotiive = string.Empty;
            string TxtMaySkip = string.Empty;

            foreach (DataRowView item in BsGoods)
            {
                // GoodID is an int column, so its text parses back to the same number.
                int GoodID = Convert.ToInt32(item["GoodID"].ToString());

                if (string.IsNullOrWhiteSpace(item["GTIN"].ToString()))
                {
                    TxtNotiive += $"Строка [{item["NumStr"]}]. Товар [{item["GoodName"]}] был пропущен, т.к. пришел без марки. Считайте его штрихкод самостоятельно\n\n";
                }
                else if (string.IsNullOrWhiteSpace(item["GoodBarcode"].ToString()) && GoodID == 0)
                {
                    string NewBarcode = item["GTIN"].ToString().TrimStart('0');

                    item["GoodBarcode"] = NewBarcode;
                    BsGoods.CurrencyManager.Refresh();
                }
                else if (GoodID != 0)
                {
                    TxtMaySkip += $"Строка [{item["NumStr"]}]. Товар [{item["GoodName"]}] был пропущен, т.к. уже существует в базе данных\n\n";
                }
                else if (!string.IsNullOrWhiteSpace(item["GoodBarcode"].ToString()))
                {
                    TxtMaySkip += $"Строка [{item["NumStr"]}]. Товар [{item["GoodName"]}] был пропущен, т.к. уже имеет считанный штрихкод\n\n";
                }
            }

            // Rows without a GTIN still need a scanned barcode, so they are reported apart from
            // rows skipped because they are linked or already have a barcode.
            if (!string.IsNullOrWhiteSpace(TxtNotiive))
            {
                AppLogs.MessageLog($"Не всем товарам были применены штрихкода из GTIN.\n\n{TxtNotiive}", ELogStatus.Information, true);
            }
            if (!string.IsNullOrWhiteSpace(TxtMaySkip))
            {
                AppLogs.MessageLog($"Не всем товарам были применены штрихкода из GTIN.\n\n{TxtMaySkip}", ELogStatus.Information, false);
            }

            ApplicationLog.AddRecord($"Пользователь применил штрихкода для товаров из GTIN", ELogStatus.Information, $"LormeVan ЭДО");
        }
    }
}
