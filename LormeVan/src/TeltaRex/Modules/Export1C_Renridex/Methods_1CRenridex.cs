/*
 * Exports goods, partners, payments and operations from the database to XML exchange files, and
 * imports the same XML shapes back into the database. It can also write non-fiscal goods lines to
 * an Excel workbook. Export runs through ExportData: LoadData fills the shared caches, filtered
 * rows are fetched into BindingSource fields, and the Get*List builders map them to serializable
 * classes. Import runs through ImportData, which reads whichever files exist in a fixed order
 * (partners, goods, operations, payments) so that later steps can resolve codes saved by earlier
 * ones. Both directions report progress as text through the ChangeRestSum event.
 */
using ClosedXML.Excel;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.Export1C_Renridex
{
    public class Methods_1CRenridex
    {
        #region ОБЪЯВЛЕНИЕ ПЕРЕМЕННЫХ
        /// <summary>
        /// Goods groups are loaded by LoadData during export. ImportGoods reloads this list and adds
        /// any groups it creates.
        /// </summary>
        private List<DictionaryGroups> listGoodGroup = new List<DictionaryGroups>();
        /// <summary>
        /// Partner groups loaded by LoadData. GetPartnersList reads them to give each exported
        /// partner a group code and name.
        /// </summary>
        private List<DictionaryGroups> listPartnerGroup = new List<DictionaryGroups>();

        /// <summary>
        /// Filled by ExportData with the payment rows for the requested period and filters.
        /// GetPaymentsList walks it once.
        /// </summary>
        private BindingSource BsPayments = new BindingSource();
        /// <summary>
        /// Operation header rows. GetOperationsList turns each row into one Operation.
        /// </summary>
        private BindingSource BsOperations = new BindingSource();
        /// <summary>
        /// Goods lines of every operation in the range. GetListOperationItem sets a new Filter on
        /// it for each header, so its visible rows change while operations are exported.
        /// </summary>
        private BindingSource BsOperationGoods = new BindingSource();
        private BindingSource BsOperationsNotFiscal = new BindingSource();
        /// <summary>
        /// Non-fiscal goods lines that ExportData writes row by row to the Excel sheet.
        /// </summary>
        private BindingSource BsOperationGoodsNotFiscal = new BindingSource();
        /// <summary>
        /// ImportData fills BsUsers and BsObjects from the database before operations and payments
        /// look their users and objects up by code.
        /// </summary>
        private BindingSource BsUsers = new BindingSource();
        private BindingSource BsObjects = new BindingSource();
        /// <summary>
        /// Set only by ImportPartners and reloaded after every insert. GetPartnerID searches it, so
        /// operations and payments resolve partners imported earlier in the same run.
        /// </summary>
        private BindingSource BsPartners = new BindingSource();

        /// <summary>
        /// Full paths of the four XML files. ExportData and ImportData both rebuild them as the
        /// folder, a backslash and a fixed file name, so they reflect the last call made.
        /// </summary>
        private string FileGoods;
        private string FilePayments;
        private string FileOperations;
        private string FilePartners;
        /// <summary>
        /// Holds the non-fiscal folder, which always ends in a backslash. ExportData appends the
        /// workbook file name to it just before saving.
        /// </summary>
        private string FileOperationsE;
        #endregion


        public delegate void С1EventArgsHandler(object sender, С1EventArgs e);
        /// <summary>
        /// Raised with a progress text at each loading step and, inside the loops, for each record.
        /// </summary>
        public event С1EventArgsHandler ChangeRestSum;

        /// <summary>
        /// Every progress message goes through here. The null-conditional call does nothing when no
        /// handler is attached.
        /// </summary>
        public void newTxtLabel(string text)
        {
            ChangeRestSum?.Invoke(this, new С1EventArgs(text));
        }

        #region ЭКСПОРТ В 1С
        /// <summary>
        /// All four counts start at 0 and stay 0 for any set whose flag is false. The queries run
        /// before any flag is checked, so data is fetched even for unchecked sets. Objects,
        /// Partners, OperType and DocNumbers pass unchanged to the GetsDataBase queries. The
        /// non-fiscal query receives only Objects and Partners.
        /// </summary>
        public void ExportData(out int countGoods, out int countOperations, out int countPartners, out int countPayments, string Path, string PathNotFiscal, DateTime DateStart, DateTime DateEnd, bool isGoods, bool isOperations, bool isPayments, bool isPartnes, bool isNotFiscal, string Objects = "", string Partners = "", string OperType = "", string DocNumbers = "")
        {
            countGoods = 0;
            countPartners = 0;
            countPayments = 0;
            countOperations = 0;
            // Only the XML folder is created here. PathNotFiscal is used as given.
            if (!Directory.Exists(Path))
            {
                Directory.CreateDirectory(Path);
            }

            FileGoods = Path + "\\goods.xml";
            FilePayments = Path + "\\payments.xml";
            FileOperations = Path + "\\operations.xml";
            FilePartners = Path + "\\Partners.xml";
            // A trailing backslash is needed because the workbook name is later appended as plain
            // text. For example, "Reports" becomes "Reports\" and the file lands inside that
            // folder, rather than its name being glued onto the folder name.
            if (!PathNotFiscal.EndsWith("\\"))
            {
                PathNotFiscal += "\\";
            }

            FileOperationsE = PathNotFiscal;
            newTxtLabel("Началась выгрузка информации");

            // This must run before the Get*List builders. They read TeltaRexData.Goods, Partners,
            // VATs, Store and the group lists that this call fills.
            LoadData();
            newTxtLabel("Получение данных об оплатах");
            // Payments, operation headers and operation goods are fetched with the same date range
            // and filters, so the goods lines cover the headers that GetOperationsList later
            // matches them to.
            BsPayments.DataSource = GetsDataBase.GetPaymentsBase(DateStart, DateEnd, Objects, Partners, OperType, DocNumbers);
            newTxtLabel("Получение данных об операциях");
            BsOperations.DataSource = GetsDataBase.GetOperationsBase(DateStart, DateEnd, Objects, Partners, OperType, DocNumbers);
            newTxtLabel("Получение данных о нефискальных операциях");
            BsOperationGoods.DataSource = GetsDataBase.GetOperationsGoodsBase(DateStart, DateEnd, Objects, Partners, OperType, DocNumbers);
            BsOperationGoodsNotFiscal.DataSource = GetsDataBase.GetOperationsGoodsBaseNotFiscal(DateStart, DateEnd, Objects, Partners);
            if (isPartnes)
            {
                newTxtLabel("Выгрузка информации о партнерах");
                // Each export block serializes into a MemoryStream, sets Position back to 0, reads
                // the bytes as UTF-8 text and writes that text to the file. Without the rewind,
                // the reader would start at the end of the stream and return an empty string.
                var t2 = new Partners { Partner = GetPartnersList() };
                var serializer2 = new XmlSerializer(typeof(Partners));
                string xml2;
                using (var ms = new MemoryStream())
                {
                    serializer2.Serialize(ms, t2);
                    ms.Position = 0;
                    xml2 = new StreamReader(ms, System.Text.Encoding.UTF8).ReadToEnd();
                }

                // Equals the number of partners in TeltaRexData.Partners, because GetPartnersList
                // maps each cached partner once.
                countPartners = t2.Partner.Count();
                File.WriteAllText(FilePartners, xml2);
            }

            if (isGoods)
            {
                newTxtLabel("Выгрузка информации о товарах");
                // GetGoodsList reads the goods, VAT, goods group and stock caches that LoadData
                // filled above.
                var t = new Goods2 { good = GetGoodsList() };
                var serializer = new XmlSerializer(typeof(Goods2));
                string xml;
                using (var ms = new MemoryStream())
                {
                    serializer.Serialize(ms, t);
                    ms.Position = 0;
                    xml = new StreamReader(ms, System.Text.Encoding.UTF8).ReadToEnd();
                }

                countGoods = t.good.Count();
                File.WriteAllText(FileGoods, xml);
            }

            if (isPayments)
            {
                newTxtLabel("Выгрузка информации об оплатах");
                var t = new Payments { Payment = GetPaymentsList() };
                var serializer = new XmlSerializer(typeof(Payments));
                string xml;
                using (var ms = new MemoryStream())
                {
                    serializer.Serialize(ms, t);
                    ms.Position = 0;
                    xml = new StreamReader(ms, System.Text.Encoding.UTF8).ReadToEnd();
                }

                countPayments = t.Payment.Count();
                File.WriteAllText(FilePayments, xml);
            }

            if (isOperations)
            {
                newTxtLabel("Выгрузка информации об операциях");
                // The header and goods sources are passed in as arguments. BsOperationGoods is
                // left filtered to the last header afterwards.
                var t = new Operations { Operation = GetOperationsList(BsOperations, BsOperationGoods) };
                var serializer = new XmlSerializer(typeof(Operations));
                string xml;
                using (var ms = new MemoryStream())
                {
                    serializer.Serialize(ms, t);
                    ms.Position = 0;
                    xml = new StreamReader(ms, System.Text.Encoding.UTF8).ReadToEnd();
                }

                countOperations = t.Operation.Count();
                File.WriteAllText(FileOperations, xml);
            }

            if (isNotFiscal)
            {
                newTxtLabel("Выгрузка информации о нефискальных операциях");

                var workbook = new XLWorkbook();
                workbook.AddWorksheet("Выгрузка");

                IXLWorksheet worksheet = workbook.Worksheet("Выгрузка");

                worksheet.Cell("A1").Value = "Код";
                worksheet.Cell("B1").Value = "Товар";
                worksheet.Cell("C1").Value = "Ед. изм.";
                worksheet.Cell("D1").Value = "Количество";
                worksheet.Cell("E1").Value = "Цена";
                worksheet.Cell("F1").Value = "Сумма";

                // With no non-fiscal rows, a workbook holding only headers is saved and the XML
                // folder is opened with Process.Start. The method then returns at once, so
                // DeleteNotFiscal is not called and the final "Готово" message is not sent.
                if (BsOperationGoodsNotFiscal.Count == 0)
                {
                    AppLogs.MessageLog("Операций за период не найдено. В Excel пустой файл", ELogStatus.Information);
                    Process.Start(Path);
                    FileOperationsE += "Выгрузка_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xlsx";
                    workbook.SaveAs(FileOperationsE);
                    return;
                }

                // Row 1 holds the headers, so data starts on row 2, and after the loop i is one
                // past the last data row. For example, three rows fill rows 2 to 4, i ends at 5,
                // the borders cover A1:F4, and row 5 gets "Итого:" with =SUM(F2:F4).
                int i = 2;
                foreach (DataRowView row in BsOperationGoodsNotFiscal)
                {
                    worksheet.Cell("A" + i.ToString()).Value = row["Good_Code"];
                    worksheet.Cell("B" + i.ToString()).Value = row["GName"];
                    worksheet.Cell("C" + i.ToString()).Value = row["MeasureMain"];
                    worksheet.Cell("D" + i.ToString()).Value = row["Quantity"];
                    worksheet.Cell("E" + i.ToString()).Value = row["PriceOut"];
                    worksheet.Cell("F" + i.ToString()).Value = row["SumPrice"];
                    i++;
                }

                worksheet.Range(string.Format("A1:F{0}", i - 1)).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                worksheet.Range(string.Format("A1:F{0}", i - 1)).Style.Border.InsideBorder = XLBorderStyleValues.Thin;

                worksheet.Range("A1:F1").Style.Font.Bold = true;

                worksheet.Cell("E" + i.ToString()).Value = "Итого:";
                // A formula rather than a computed number, so the total follows any later edits to
                // column F in Excel.
                worksheet.Cell("F" + i.ToString()).FormulaA1 = "=SUM(F2:F" + (i - 1).ToString() + ")";

                worksheet.Cell("E" + i.ToString()).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                worksheet.Cell("F" + i.ToString()).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;

                // The name carries the local time to the second in
                // day-month-year_hour-minute-second form.
                FileOperationsE += "Выгрузка_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xlsx";
                workbook.SaveAs(FileOperationsE);

                // Runs only after SaveAs returns, using the same date range and the same Objects
                // and Partners filters that selected the exported rows.
                GetsDataBase.DeleteNotFiscal(DateStart, DateEnd, Objects, Partners);
            }
            newTxtLabel("Готово");
        }

        /// <summary>
        /// Only the two group lists are kept in fields of this class. The other calls load data
        /// held outside it, which GetGoodsList, GetPartnersList, GetVAT, GetVatID and GetStore read
        /// back through TeltaRexData. Each step sends its progress message before loading.
        /// </summary>
        private void LoadData()
        {
            newTxtLabel("Получение данных о товарах");
            TeltaRexData.LoadGoods();
            newTxtLabel("Получение данных о партнерах");
            Partner_v3.GetAll();
            newTxtLabel("Получение данных о группах НДС");
            VATGood.GetVATGroups();
            newTxtLabel("Получение данных о группах товаров");
            listGoodGroup = DictionaryGroups.GetGroupsList(ECodeDataType.Goods, 0);
            newTxtLabel("Получение данных о группах партнеров");
            listPartnerGroup = DictionaryGroups.GetGroupsList(ECodeDataType.Partners, 0);
            newTxtLabel("Получение данных о количествах");
            GoodStore.GetQuantities_v2(0);
            newTxtLabel("Получение данных о пользователях");
            User_v3.GetUsers();
            newTxtLabel("Получение данных об объектах");
            Object_v3.GetObjects();
        }
        #endregion ЭКСПОРТ В 1С

        #region ИМПОРТ 1С→ПРОГРАММА
        /// <summary>
        /// The import order matters. ImportPartners fills BsPartners, which GetPartnerID uses for
        /// operations and payments. Goods are saved before operations look goods up by code. A
        /// missing file only logs a warning and skips that step, leaving its counter at 0. The
        /// three match flags and isUpdateGoods go to ImportGoods unchanged.
        /// </summary>
        public void ImportData(Form T, string Path, out int countGoodsIns, out int countGoodsUpd, out int countOperations, out int countPartners, out int countPayments, bool isCode, bool isBarcode, bool isCodeBarcode, bool isUpdateGoods = false)
        {
            FileGoods = Path + "\\goods.xml";
            FilePayments = Path + "\\payments.xml";
            FileOperations = Path + "\\operations.xml";
            FilePartners = Path + "\\Partners.xml";

            countGoodsIns = 0;
            countGoodsUpd = 0;
            countOperations = 0;
            countPartners = 0;
            countPayments = 0;
            BsUsers.DataSource = GetsDataBase.GetUsers();
            BsObjects.DataSource = GetsDataBase.GetObjects();

            if (File.Exists(FilePartners))
            {
                ImportPartners(T, FilePartners, ref countPartners);
            }
            else
            {
                AppLogs.MessageLog("Загрузка партнеров невозможна. Файл не существует.", ELogStatus.Warning);
            }

            if (File.Exists(FileGoods))
            {
                ImportGoods(FileGoods, ref countGoodsIns, ref countGoodsUpd, isCode, isBarcode, isCodeBarcode, isUpdateGoods);
            }
            else
            {
                AppLogs.MessageLog("Загрузка товаров невозможна. Файл не существует.", ELogStatus.Warning);
            }

            if (File.Exists(FileOperations))
            {
                ImportOperations(FileOperations, ref countOperations);
            }
            else
            {
                AppLogs.MessageLog("Загрузка операций невозможна. Файл не существует.", ELogStatus.Warning);
            }

            if (File.Exists(FilePayments))
            {
                ImportPayments(FilePayments, ref countPayments);
            }
            else
            {
                AppLogs.MessageLog("Загрузка оплат невозможна. Файл не существует.", ELogStatus.Warning);
            }

            newTxtLabel("Готово");
        }

        /// <summary>
        /// RemoveFilter comes first so Find searches every row and not just a filtered view. A
        /// missing code returns 0, which every caller treats as "not found". A match moves the
        /// shared Position to that row and reads its ID column.
        /// </summary>
        private int GetUserID(string Code)
        {
            BsUsers.RemoveFilter();
            int position = BsUsers.Find("Code", Code);
            if (position == -1)
            {
                return 0;
            }

            BsUsers.Position = position;
            return Convert.ToInt32(((DataRowView)BsUsers.Current)["ID"]);
        }

        /// <summary>
        /// Same lookup pattern as GetUserID, over the partner table loaded by ImportPartners.
        /// </summary>
        private int GetPartnerID(string Code)
        {
            BsPartners.RemoveFilter();
            int position = BsPartners.Find("Code", Code);
            if (position == -1)
            {
                return 0;
            }

            BsPartners.Position = position;
            return Convert.ToInt32(((DataRowView)BsPartners.Current)["ID"]);
        }

        /// <summary>
        /// Same lookup pattern as GetUserID, over the objects loaded by ImportData.
        /// </summary>
        private int GetObjectID(string Code)
        {
            BsObjects.RemoveFilter();
            int position = BsObjects.Find("Code", Code);
            if (position == -1)
            {
                return 0;
            }

            BsObjects.Position = position;
            return Convert.ToInt32(((DataRowView)BsObjects.Current)["ID"]);
        }

        /// <summary>
        /// Each payment needs a partner, an object and a user code that all resolve to non-zero
        /// IDs; the first one missing logs a message and skips the payment. countPayments counts
        /// only inserted payments. Acct goes through Convert.ToInt32 and Date through
        /// Convert.ToDateTime with the current culture. A value that does not convert throws, which
        /// ends the import with the earlier payments already inserted.
        /// </summary>
        private void ImportPayments(string File, ref int countPayments)
        {
            countPayments = 0;
            var t = new Payments();

            // A malformed file fails in XmlDocument.Load, before any payment is read. The parsed
            // InnerXml is then deserialized through a StringReader.
            var xDocument = new System.Xml.XmlDocument();
            xDocument.Load(File);
            using (var sr = new StringReader(xDocument.InnerXml))
            using (var xr = System.Xml.XmlReader.Create(sr))
            {
                t = (Payments)new XmlSerializer(typeof(Payments)).Deserialize(xr);
            }

            var i = 1;
            var tot = t.Payment.Count;
            foreach (Payment payment1 in t.Payment)
            {
                newTxtLabel(string.Format("Загрузка информации об оплатах {0} из {1}", i, tot));
                ApplicationLog.AddRecord(string.Format("Запись оплаты Opertype: [{0}] Документ № [{1}]",
                   payment1.OperType, payment1.Acct), ELogStatus.Information, "Экспорт Импорт 1С");

                var PartnerID = GetPartnerID(payment1.Partner_Code);
                if (PartnerID == 0)
                {
                    AppLogs.MessageLog("Партнер с кодом " + payment1.Partner_Code + " не найден. оплата № " + payment1.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                    continue;
                }

                var ObjectID = GetObjectID(payment1.Object_Code);
                if (ObjectID == 0)
                {
                    AppLogs.MessageLog("Объект с кодом " + payment1.Object_Code + " не найден. Операция № " + payment1.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                    continue;
                }

                // The user lookup passes User_Code, which the log line below also reports.
                var userID = GetUserID(payment1.User_Code);
                if (userID == 0)
                {
                    AppLogs.MessageLog("Объект с кодом " + payment1.User_Code + " не найден. Операция № " + payment1.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                    continue;
                }

                countPayments++;
                // The three empty strings and Type, Sign and TransactionNumber are passed exactly
                // as read. Only Acct and Date are converted.
                BusinesLogic.Payments.InsertPayment(payment1.OperType, string.Empty, Convert.ToInt32(payment1.Acct), PartnerID, ObjectID, payment1.qtty, payment1.Type, payment1.Sign, payment1.TransactionNumber, string.Empty, string.Empty, string.Empty, Convert.ToDateTime(payment1.Date));
            }
        }

        /// <summary>
        /// Builds one DataTable row per goods line and sends all rows to NewOperation in a single
        /// call at the end, so nothing is saved if the loop throws first. A failed lookup skips
        /// only that line, so an operation can be saved in part. countOperations counts every
        /// operation read from the file, including one whose lines were all skipped.
        /// </summary>
        private void ImportOperations(string File, ref int countOperations)
        {
            var oOp = new Operation_v2();
            oOp.CreateTableOperations(out DataTable table);
            var t = new Operations();

            var xDocument = new System.Xml.XmlDocument();
            xDocument.Load(File);
            using (var sr = new StringReader(xDocument.InnerXml))
            using (var xr = System.Xml.XmlReader.Create(sr))
            {
                t = (Operations)new XmlSerializer(typeof(Operations)).Deserialize(xr);
            }

            var i = 1;
            var tot = t.Operation.Count;
            foreach (Operation operation in t.Operation)
            {
                newTxtLabel(string.Format("Загрузка информации об операциях {0} из {1}", i, tot));
                // Partner, object and user belong to the header but are looked up again for each
                // line, and a failure skips just that line.
                foreach (OperationItem item in operation.OperationItems.OperationItem)
                {
                    OperationItem opitem = item;
                    ApplicationLog.AddRecord(string.Format("Запись операции Opertype: [{0}] Документ № [{1}] Товар код: [{2}]", operation.OperType, operation.Acct, opitem.Good_Code), ELogStatus.Information, "Экспорт Импорт 1С");
                    DataRow row = table.NewRow();
                    row["OperType"] = operation.OperType;
                    row["ParentDoc"] = string.Empty;
                    row["DocPrefix"] = string.Empty;
                    row["DocNumber"] = operation.Acct;

                    var PartnerID = GetPartnerID(operation.Partner_Code);
                    if (PartnerID == 0)
                    {
                        AppLogs.MessageLog("Партнер с кодом " + operation.Partner_Code + " не найден. Операция № " + operation.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                        continue;
                    }
                    row["PartnerID"] = PartnerID;

                    // Goods are matched by Code against the TeltaRexData.Goods cache. Goods added
                    // earlier in this run appear there only if Good.Add updates that cache.
                    var GoodID = TeltaRexData.Goods.FirstOrDefault(x => x.Code == opitem.Good_Code)?.ID ?? 0;
                    if (GoodID == 0)
                    {
                        AppLogs.MessageLog("Товар с кодом " + opitem.Good_Code + " не найден. Операция № " + operation.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                        continue;
                    }
                    row["GoodID"] = GoodID;
                    row["ReferenceID"] = 0;
                    row["AttributeID"] = 0;

                    var ObjectID = GetObjectID(operation.Object_Code);
                    if (ObjectID == 0)
                    {
                        AppLogs.MessageLog("Объект с кодом " + operation.Object_Code + " не найден. Операция № " + operation.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                        continue;
                    }
                    row["ObjectID"] = ObjectID;

                    row["Quantity"] = opitem.Qtty;
                    row["Sign"] = operation.Sign;
                    // The file carries VAT amounts, while these two columns receive price minus
                    // VAT. For example, PriceIn 120 with VatIn 20 stores 100 in VatIn next to
                    // PriceIn 120. VatOut is derived the same way from PriceOut.
                    row["VatIn"] = opitem.PriceIn - opitem.VatIn;
                    row["PriceIn"] = opitem.PriceIn;
                    row["VatOut"] = opitem.PriceOut - opitem.VatOUT;
                    row["PriceOut"] = opitem.PriceOut;
                    row["PriceOutNotEdit"] = opitem.PriceOut;
                    // Rounding, currency and employee values are fixed at 0, and PriceOutNotEdit
                    // copies PriceOut.
                    row["RoundSum"] = 0;
                    row["Discount"] = opitem.Discount;
                    row["CurrencyID"] = 0;
                    row["CurrencyValue"] = 0;

                    // The user code is resolved through GetUserID, which looks it up in
                    // BsUsers.
                    var userID = GetUserID(operation.User_Code);
                    if (userID == 0)
                    {
                        AppLogs.MessageLog("Пользователь с кодом " + operation.User_Code + " не найден. Операция № " + operation.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                        continue;
                    }

                    row["CreatedUserID"] = userID;
                    // Export writes Date as dd.MM.yyyy, and here it is parsed back with
                    // Convert.ToDateTime under the current culture. The same value fills the
                    // created, edited and document dates.
                    row["CreatedDateTime"] = Convert.ToDateTime(operation.Date);
                    row["EditedUserID"] = userID;
                    row["EditedDateTime"] = Convert.ToDateTime(operation.Date);
                    row["EmployeeID"] = 0;
                    row["DocInNote"] = string.Empty;
                    row["DocInDate"] = Convert.ToDateTime(operation.Date);

                    row["Note"] = "Операция создана в модуле импорта из 1С";
                    row["MachineName"] = Environment.MachineName;
                    // The fixed Note, the machine name and Status 1 are the same on every imported
                    // row.
                    row["Status"] = 1;
                    table.Rows.Add(row);
                }
                i++;
                countOperations++;
            }

            // Called once, even when every line was skipped and the table is empty.
            oOp.NewOperation(table);
        }

        /// <summary>
        /// Works in two passes. The first replaces each good's group code with a local group ID.
        /// The second matches each good to a cached one, then inserts it or, when isUpdateGoods is
        /// set, updates it. countGoodsIns counts goods added and countGoodsUpd counts goods sent to
        /// Update.
        /// </summary>
        private void ImportGoods(string File, ref int countGoodsIns, ref int countGoodsUpd, bool isCode, bool isBarcode, bool isCodeBarcode, bool isUpdateGoods = false)
        {
            countGoodsIns = 0;
            countGoodsUpd = 0;

            var t = new Goods();

            var xDocument = new System.Xml.XmlDocument();
            xDocument.Load(File);
            using (var sr = new StringReader(xDocument.InnerXml))
            using (var xr = System.Xml.XmlReader.Create(sr))
            {
                t = (Goods)new XmlSerializer(typeof(Goods)).Deserialize(xr);
            }

            var i = 1;
            var tot = t.good.Count;
            // Reloaded so the match sees the current groups. Groups created in this pass are
            // appended, so a later good with the same group name reuses the new ID instead of
            // creating a second group.
            listGoodGroup = DictionaryGroups.GetGroupsList(ECodeDataType.Goods, 0);
            foreach (good G in t.good)
            {
                // Groups are matched by Name, and the incoming Code only decides whether a missing
                // group is created. For example, a group "Напитки" with code "7" that is not found
                // is created, and its Code becomes the new ID as text. The same group with a blank
                // code keeps the blank code and later gets GroupID 1.
                var GFind = listGoodGroup.FirstOrDefault(x => x.Name == G.Group.Name);
                if (GFind == null)
                {
                    if (!string.IsNullOrWhiteSpace(G.Group.Code))
                    {
                        var group = DictionaryGroups.CreateGroup(ECodeDataType.Goods, G.Group.Name, 0);
                        G.Group.Code = group.ToString();
                        listGoodGroup.Add(new DictionaryGroups { ID = group, Name = G.Group.Name });
                    }
                }
                else
                {
                    G.Group.Code = GFind.ID.ToString();
                }
            }

            foreach (good G in t.good)
            {
                newTxtLabel(string.Format("Загрузка информации о товарах {0} из {1}", i, tot));
                Good_v3 Good = null;
                // The three flags are checked in turn, and each later true flag replaces the
                // earlier result, so when several are set the last one decides. With none set,
                // Good stays null and every good is added as new.
                if (isCode)
                {
                    Good = TeltaRexData.Goods.FirstOrDefault(x => x.Code == G.Code);
                }

                if (isBarcode)
                {
                    Good = TeltaRexData.Goods.FirstOrDefault(x => x.Barcode == G.BarCode1);
                }

                if (isCodeBarcode)
                {
                    Good = TeltaRexData.Goods.FirstOrDefault(x => x.Code == G.Code && x.Barcode == G.BarCode1);
                }

                // An unmatched good becomes a new Good_v3 with ID 0, which selects the insert
                // branch below.
                if (Good == null)
                {
                    Good = new Good_v3();
                }

                Good.Code = G.Code;
                Good.Barcode = G.BarCode1;
                Good.DisplayName = G.Name;
                Good.PrintName = G.Name2;
                Good.MeasureMain = G.Measure1;
                Good.MeasureAdv = G.Measure2;
                Good.Ratio = G.Ratio;
                Good.PriceIn = Convert.ToDecimal(G.PriceIn);
                Good.PriceOut = Convert.ToDecimal(G.PriceOut2);
                Good.Description = G.Description;
                // Type 0 becomes TypeID 1, and any other type is kept, so 3 stays 3. Deleted -1
                // gives Status 0 and any other value gives 1, mirroring the Deleted flag that
                // GetGoodsList writes. IsWeight is set to true for every imported good.
                Good.TypeID = G.Type == 0 ? Convert.ToInt32(G.Type + 1) : Convert.ToInt32(G.Type);
                Good.Status = G.Deleted == -1 ? 0 : 1;
                Good.IsWeight = true;
                Good.VatGroupID = GetVatID(G.VAT);
                // A blank group code gives group 1. Otherwise the code holds the local ID written
                // by the first pass.
                Good.GroupID = string.IsNullOrWhiteSpace(G.Group.Code) ? 1 : Convert.ToInt32(G.Group.Code);

                // New goods get a property with NotPrintGood false, GoodFPID 1 and TaxSystem 6
                // before Add. Matched goods change in the database only through the update branch.
                if (Good.ID == 0)
                {
                    Good.Property = new GoodProperty_v3
                    {
                        NotPrintGood = false,
                        GoodFPID = 1,
                        TaxSystem = 6
                    };
                    Good.Add("TeltaRex. Экспорт Импорт 1С");
                    ApplicationLog.AddRecord(string.Format("Добавлен товар ID: [{0}] Имя: [{1}] Код: [{2}]", Good.ID, Good.DisplayName, Good.Code), ELogStatus.Information, "Экспорт Импорт 1С");
                    i++;
                    countGoodsIns++;
                }
                else if (isUpdateGoods)
                {
                    // GroupID and Barcode were already set from the file above, so these fallbacks
                    // act only when that produced 0 or a blank barcode.
                    if (string.IsNullOrWhiteSpace(Good.GroupID.ToString()) || Good.GroupID == 0)
                    {
                        Good.GroupID = Convert.ToInt32(G.Group.Code);
                    }

                    if (string.IsNullOrWhiteSpace(Good.Barcode))
                    {
                        Good.Barcode = G.BarCode1;
                    }

                    // The replacement property sets only NotPrintGood, so its other members keep
                    // their defaults for this update.
                    Good.Property = new GoodProperty_v3
                    {
                        NotPrintGood = false
                    };

                    // BeginEdit opens the edit. A failed Update calls CancelEdit, and EndEdit then
                    // runs either way, as does the log record.
                    Good.BeginEdit();
                    if (!Good.Update("TeltaRex. Экспорт Импорт 1С"))
                    {
                        Good.CancelEdit();
                    }

                    Good.EndEdit();

                    i++;
                    countGoodsUpd++;
                    ApplicationLog.AddRecord(string.Format("Редакция товара ID: [{0}] Имя: [{1}] Код: [{2}]", Good.ID, Good.DisplayName, Good.Code), ELogStatus.Information, "Экспорт Импорт 1С");
                }
            }
        }

        /// <summary>
        /// Returns with countPartners 0 when the partner query gives no data source. Each file
        /// partner becomes a new Partner_v3 and is inserted when its Code is absent from
        /// BsPartners, or otherwise updated under the found row's ID. Only inserts are counted.
        /// </summary>
        private void ImportPartners(Form T, string File, ref int countPartners)
        {
            countPartners = 0;
            BsPartners.DataSource = GetsDataBase.GetPartners();
            if (BsPartners.DataSource == null)
            {
                return;
            }

            var t = new Partners();

            var xDocument = new System.Xml.XmlDocument();
            xDocument.Load(File);
            using (var sr = new StringReader(xDocument.InnerXml))
            using (var xr = System.Xml.XmlReader.Create(sr))
            {
                t = (Partners)new XmlSerializer(typeof(Partners)).Deserialize(xr);
            }

            var tot = t.Partner.Count;
            var j = 1;
            foreach (Partner P in t.Partner)
            {
                newTxtLabel(string.Format("загрузка информации о партнерах {0} из {1}", j, tot));
                // GroupID takes P.Group.Code directly as a local group ID, unlike goods, whose
                // groups are matched by name. Convert.ToInt32 gives 0 for a null code and throws
                // on non-numeric text such as an empty string, which ends the import.
                Partner_v3 partner = new Partner_v3
                {
                    Code = P.Code,
                    DisplayName = P.DisplayName,
                    PrintName = P.PrintName,
                    Address = P.Address,
                    AddressBusiness = P.AddressBusiness,
                    IdentityNumber = P.IdentityNumber,
                    TaxNumber = P.TaxNumber,
                    RegistrationNumber = P.RegistrationNumber,
                    UniqueCode = P.UniqueCode,
                    ResponsiblePerson = P.ResponsiblePerson,
                    Director = P.Director,
                    Accountant = P.Accountant,
                    Phone = P.Phone,
                    Email = P.Email,
                    CardNumber = P.CardNumber,
                    BankName = P.BankName,
                    BankCode = P.BankCode,
                    BankSWIFT = P.BankSWIFT,
                    BankAccount = P.BankAccount,
                    BankAccount2 = P.BankAccount2,
                    ClassifierCode = P.ClassifierCode,
                    PublicCode = P.PublicCode,

                    Discount = P.Discount,
                    TypeID = P.TypeID,
                    PriceGroupID = P.PriceGroupID,
                    Note = P.Note,
                    GroupID = Convert.ToInt32(P.Group.Code),
                    Birthday = P.Birthday,
                    Status = P.Status
                };

                // Partners are matched by Code only. BsPartners is reloaded after each Add, so a
                // later duplicate code in the file updates the partner just inserted.
                int RowInd = BsPartners.Find("Code", P.Code);
                if (RowInd == -1)
                {
                    // Four text fields are cut to 255 characters on insert only. A null value
                    // is stored as empty text, and updates send these fields at full length.
                    partner.DisplayName = partner.DisplayName?.Length >= 255 ? partner.DisplayName.Substring(0, 255) : partner.DisplayName ?? string.Empty;
                    partner.PrintName = partner.PrintName?.Length >= 255 ? partner.PrintName.Substring(0, 255) : partner.PrintName ?? string.Empty;
                    partner.Address = partner.Address?.Length >= 255 ? partner.Address.Substring(0, 255) : partner.Address ?? string.Empty;
                    partner.AddressBusiness = partner.AddressBusiness?.Length >= 255 ? partner.AddressBusiness.Substring(0, 255) : partner.AddressBusiness ?? string.Empty;
                    partner.Add();
                    BsPartners.DataSource = GetsDataBase.GetPartners();
                    ApplicationLog.AddRecord(string.Format("Добавлен партнер ID: [{0}] Имя: [{1}] Код: [{2}]", partner.ID, partner.DisplayName, partner.Code), ELogStatus.Information, "Экспорт Импорт 1С");
                    j++;
                    countPartners++;
                    continue;
                }
                else
                {
                    // Copying the found row's ID makes Update target the existing record. A failed
                    // Update is cancelled, and EndEdit and the log record follow in both cases.
                    partner.BeginEdit();
                    BsPartners.Position = RowInd;
                    DataRowView row = (DataRowView)BsPartners.Current;
                    partner.ID = Convert.ToInt32(row["ID"]);
                    if (!partner.Update())
                    { partner.CancelEdit(); }
                    partner.EndEdit();
                    ApplicationLog.AddRecord(string.Format("Редакция партнера ID: [{0}] Имя: [{1}] Код: [{2}]", partner.ID, partner.DisplayName, partner.Code), ELogStatus.Information, "Экспорт Импорт 1С");
                    j++;
                }
            }
        }

        /// <summary>
        /// Shows the group dialog modally and disposes it afterwards. Both out values stay empty
        /// unless the user confirms with OK.
        /// </summary>
        public void DictionaryGroupOpen(ECodeDataType CodeDatatype, out string GroupsID, out string GroupName)
        {
            GroupsID = string.Empty;
            GroupName = string.Empty;
            using (var F = new FDictionaryGroups(CodeDatatype, string.Empty, false))
            {
                if (F.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                GroupsID = F.GroupsID;
                GroupName = F.GroupsName;
            }
        }
        #endregion ИМПОРТ 1С→ПРОГРАММА

        #region КОНВЕРТАЦИЯ ДАННЫХ ДЛЯ ВЫГРУЗКИ В 1С
        /// <summary>
        /// The VAT code text is parsed to an int, and text that does not parse is looked up as 0. A
        /// code with no matching VAT group returns ID 1.
        /// </summary>
        private int GetVatID(VAT vat)
        {
            var tempVatCode = 0;
            int.TryParse(vat.Code, out tempVatCode);
            var temp = TeltaRexData.VATs.FirstOrDefault(x => x.Code == tempVatCode);
            if (temp != null)
            {
                return temp.ID;
            }

            return 1;
        }

        /// <summary>
        /// Reverse of GetVatID: finds the VAT group by ID. When it is absent, the code "1", the
        /// main group name and a rate of 20 are exported.
        /// </summary>
        private VAT2 GetVAT(int VatGroupID)
        {
            var t = new VAT2();
            var temp = TeltaRexData.VATs.FirstOrDefault(x => x.ID == VatGroupID);
            if (temp == null)
            {
                t.Code = "1";
                t.Name = "Основная группа НДС";
                t.Vatvalue = 20;
            }
            else
            {
                t.Code = temp.Code.ToString();
                t.Name = temp.DisplayName;
                t.Vatvalue = temp.VatValue;
            }

            return t;
        }

        /// <summary>
        /// Exports the local group ID as the code, falling back to "1" and "Товары" for an unknown
        /// ID. ImportGoods matches groups by name, so this code is not what links the group back on
        /// import.
        /// </summary>
        private Group GetGroup(int GroupID)
        {
            var t = new Group();

            var temp = listGoodGroup.FirstOrDefault(x => x.ID == GroupID);
            if (temp == null)
            {
                t.Code = "1";
                t.Name = "Товары";
            }
            else
            {
                t.Code = temp.ID.ToString();
                t.Name = temp.Name;
            }

            return t;
        }

        /// <summary>
        /// Returns one entry per stock row of the good, with the object ID as StoreCode.
        /// </summary>
        private List<StoreQuantity2> GetStore(int GoodID)
        {
            var t = new List<StoreQuantity2>();
            var st = new StoreQuantity2();
            var temp = TeltaRexData.Store.Where(x => x.GoodID == GoodID);
            if (temp == null)
            {
                st.StoreCode = 0;
                st.ItemQuantity = decimal.Zero;
                t.Add(st);
            }
            else
            {
                foreach (GoodStore g in temp)
                {
                    st = new StoreQuantity2();
                    st.StoreCode = g.ObjectID;
                    st.ItemQuantity = g.Quantity;
                    t.Add(st);
                }
            }

            return t;
        }

        /// <summary>
        /// Maps every cached partner. The group comes from listPartnerGroup, falling back to "1"
        /// and "Партнеры". The code is the local group ID as text, which ImportPartners converts
        /// straight back into GroupID.
        /// </summary>
        public List<Partner> GetPartnersList()
        {
            var j = 1;
            var dbPartners = new List<Partner>();

            foreach (Partner_v3 prt in TeltaRexData.Partners)
            {
                newTxtLabel(string.Format("Выгрузка информации об операциях {0} из {1}", j, BsPartners.Count));

                Partner partner = new Partner
                {
                    Code = prt.Code,
                    DisplayName = prt.DisplayName,
                    PrintName = prt.PrintName,
                    Address = prt.Address,
                    AddressBusiness = prt.AddressBusiness,
                    IdentityNumber = prt.IdentityNumber,
                    TaxNumber = prt.TaxNumber,
                    RegistrationNumber = prt.RegistrationNumber,
                    UniqueCode = prt.UniqueCode,
                    ResponsiblePerson = prt.ResponsiblePerson,
                    Director = prt.Director,
                    Accountant = prt.Accountant,
                    Phone = prt.Phone,
                    Email = prt.Email,
                    CardNumber = prt.CardNumber,
                    BankName = prt.BankName,
                    BankCode = prt.BankCode,
                    BankSWIFT = prt.BankSWIFT,
                    BankAccount = prt.BankAccount,
                    BankAccount2 = prt.BankAccount2,
                    ClassifierCode = prt.ClassifierCode,
                    PublicCode = prt.PublicCode,

                    Discount = prt.Discount,
                    TypeID = prt.TypeID,
                    PriceGroupID = prt.PriceGroupID,
                    Note = prt.Note,

                    Birthday = prt.Birthday,
                    Status = prt.Status
                };

                var temp = listPartnerGroup.FirstOrDefault(x => x.ID == prt.GroupID);

                partner.Group = new PartnerGroup
                {
                    Code = temp == null ? "1" : temp.ID.ToString(),
                    Name = temp == null ? "Партнеры" : temp.Name
                };
                dbPartners.Add(partner);
                j++;
            }

            return dbPartners;
        }

        /// <summary>
        /// The sale price goes only into PriceOut2, the slot ImportGoods reads back, and the other
        /// price slots are zero. IsRecipe is -1 for TypeID 4, and Deleted is -1 for Status 0,
        /// otherwise both are 0.
        /// </summary>
        public List<good2> GetGoodsList()
        {
            var dbGoods = new List<good2>();

            var i = 1;
            foreach (Good_v3 good in TeltaRexData.Goods)
            {
                newTxtLabel(string.Format("Выгрузка информации о товарах {0} из {1}", i, TeltaRexData.Goods.Count));
                good2 temp_Good = new good2
                {
                    Code = good.Code,
                    BarCode1 = good.Barcode,
                    BarCode2 = string.Empty,
                    BarCode3 = string.Empty,
                    Catalog1 = string.Empty,
                    Catalog2 = string.Empty,
                    Catalog3 = string.Empty,
                    Name = good.DisplayName,
                    Name2 = good.PrintName,
                    Measure1 = good.MeasureMain,
                    Measure2 = good.MeasureAdv,
                    Ratio = good.Ratio,
                    PriceIn = good.PriceIn,
                    PriceOut1 = decimal.Zero,
                    PriceOut2 = good.PriceOut,
                    PriceOut3 = decimal.Zero,
                    PriceOut4 = decimal.Zero,
                    PriceOut5 = decimal.Zero,
                    PriceOut6 = decimal.Zero,
                    PriceOut7 = decimal.Zero,
                    PriceOut8 = decimal.Zero,
                    PriceOut9 = decimal.Zero,
                    PriceOut10 = decimal.Zero,
                    MinQtty = good.MinQuantity,
                    NormalQtty = decimal.Zero,
                    Description = good.Description,
                    Type = good.TypeID,
                    IsRecipe = good.TypeID == 4 ? -1 : 0,
                    Deleted = good.Status == 0 ? -1 : 0,
                    IsVeryUsed = 0,
                    VAT = GetVAT(good.VatGroupID),
                    Group = GetGroup(good.GroupID),
                    StoreQuantities = GetStore(good.ID)
                };

                dbGoods.Add(temp_Good);
                i++;
            }

            return dbGoods;
        }

        /// <summary>
        /// Dates are written as dd.MM.yyyy, dropping the time. Each header's goods lines are
        /// selected by its DocNumber, OperType and ObjectID.
        /// </summary>
        public List<Operation> GetOperationsList(BindingSource BsOperations, BindingSource BsOperationGoods)
        {
            int i = 1;
            var dbOperations = new List<Operation>();
            foreach (DataRowView row in BsOperations)
            {
                newTxtLabel(string.Format("Выгрузка информации об операциях {0} из {1}", i, BsOperations.Count));
                Operation TEMP_Operation = new Operation
                {
                    OperType = Convert.ToInt32(row["OperType"]),
                    OperTypeDescription = row["OperTypeDescription"].ToString(),
                    Acct = row["DocNumber"].ToString(),
                    Partner_Code = row["Partner_Code"].ToString(),
                    Object_Code = row["Object_Code"].ToString(),
                    Operator_Code = row["Operator_Code"].ToString(),
                    Operator_Name = row["Operator_Name"].ToString(),
                    Date = Convert.ToDateTime(row["CreatedDateTime"]).ToString("dd.MM.yyyy"),
                    Note = row["Note"].ToString(),
                    User_Code = row["User_Code"].ToString(),
                    User_Name = row["User_Name"].ToString(),
                    VATIncluded = Convert.ToDecimal(row["VATIncluded"]),
                    Sign = Convert.ToInt32(row["sign"]),
                    OperationItems = GetOperationItems(row["DocNumber"].ToString(), Convert.ToInt32(row["OperType"]), Convert.ToInt32(row["ObjectID"]), BsOperationGoods)
                };
                dbOperations.Add(TEMP_Operation);
                i++;
            }

            return dbOperations;
        }

        private OperationItems GetOperationItems(string DocNumber, int Opertype, int ObjectID, BindingSource BsOpGoods)
        {
            return new OperationItems
            {
                OperationItem = GetListOperationItem(DocNumber, Opertype, ObjectID, BsOpGoods)
            };
        }

        /// <summary>
        /// The three values are inserted into the filter text as-is, without quotes. The filter
        /// stays applied after return, and the next call replaces it.
        /// </summary>
        private List<OperationItem> GetListOperationItem(string DocNumber, int Opertype, int ObjectID, BindingSource BsOpGoods)
        {
            var ListOperationItem = new List<OperationItem>();
            BsOpGoods.RemoveFilter();
            BsOpGoods.Filter = string.Format("ObjectID = {0} AND Opertype = {1} AND DocNumber = {2}", ObjectID, Opertype, DocNumber);
            foreach (DataRowView row in BsOpGoods)
            {
                OperationItem offer = new OperationItem
                {
                    Good_Code = row["Good_Code"].ToString(),
                    Qtty = Convert.ToDecimal(row["quantity"]),
                    PriceIn = Convert.ToDecimal(row["PriceIn"]),
                    PriceOut = Convert.ToDecimal(row["PriceOut"]),
                    Discount = Convert.ToDecimal(row["Discount"]),
                    VatIn = Convert.ToDecimal(row["VatIn"]),
                    VatOUT = Convert.ToDecimal(row["VatOUT"]),
                };
                ListOperationItem.Add(offer);
            }

            return ListOperationItem;
        }

        /// <summary>
        /// Mode is always 1. CreatedDate fills Date and EndDate as dd.MM.yyyy text, and fills
        /// UserRealTime with the full date and time.
        /// </summary>
        public List<Payment> GetPaymentsList()
        {
            int i = 1;
            var dbOperations = new List<Payment>();
            foreach (DataRowView row in BsPayments)
            {
                newTxtLabel(string.Format("Выгрузка информации об оплатах {0} из {1}", i, BsPayments.Count));
                Payment TEMP_Payment = new Payment
                {
                    OperType = Convert.ToInt32(row["OperType"]),
                    OperTypeDescription = row["OperTypeDescription"].ToString(),
                    Acct = row["DocNumber"].ToString(),
                    Partner_Code = row["Partner_Code"].ToString(),
                    qtty = Convert.ToDecimal(row["PaySum"]),
                    Mode = 1,
                    Sign = Convert.ToInt32(row["Sign"]),
                    Date = Convert.ToDateTime(row["CreatedDate"]).ToString("dd.MM.yyyy"),
                    User_Code = row["User_Code"].ToString(),
                    User_Name = row["User_Name"].ToString(),
                    Object_Code = row["Object_Code"].ToString(),

                    UserRealTime = Convert.ToDateTime(row["CreatedDate"]),
                    Type = Convert.ToInt32(row["PayType"]),
                    TypeDescription = row["PayTypeDescription"].ToString(),
                    TransactionNumber = row["paytransaction"].ToString(),
                    EndDate = Convert.ToDateTime(row["CreatedDate"]).ToString("dd.MM.yyyy"),
                };
                dbOperations.Add(TEMP_Payment);
                i++;
            }

            return dbOperations;
        }
        #endregion КОНВЕРТАЦИЯ ДАННЫХ ДЛЯ ВЫГРУЗКИ В 1С
    }
}
