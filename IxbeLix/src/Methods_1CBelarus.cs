/*
 * Moves partners, goods, payments and operations between the TeltaRex business layer and
 * fixed-name XML exchange files, and writes non-fiscal goods to an Excel workbook. ExportData sets
 * the shared isGoods and isPartnes flags and file paths, calls LoadData to fill the TeltaRexData
 * lists, then serializes each selected section into its own file in one folder. ImportData reads
 * the same file names back in the order partners, goods, operations, payments. It matches records
 * by code against the loaded lists and inserts or updates them through the business classes.
 * Progress messages go out through the ChangeRestSum event via newTxtLabel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using ClosedXML.Excel;
using ClosedXML;

namespace IxbeLix
{
    /// <summary>
    /// Each ExportData or ImportData call overwrites the paths and flags held in the instance
    /// fields, and the private helpers read them from there.
    /// </summary>
    public class Methods_1CBelarus
    {
        #region Переменные
        /// <summary>
        /// Cache of goods groups that ImportGoods loads from DictionaryGroups.GetGroupsList. It
        /// adds every group it creates, so later goods with the same group name reuse the new ID
        /// instead of creating the group again.
        /// </summary>
        List<DictionaryGroups> listGoodGroup = new List<DictionaryGroups>();
        List<DictionaryGroups> listPartnerGroup = new List<DictionaryGroups>();

        /// <summary>
        /// Full paths of the exchange files, rebuilt on each call as the folder plus a backslash
        /// and a fixed name. FileOperationsE first holds the non-fiscal folder and later gets the
        /// workbook name appended.
        /// </summary>
        string FileGoods;
        string FilePayments;
        string FileOperations;
        string FilePartners;
        string FileOperationsE;

        /// <summary>
        /// Binding sources serve as enumerable, filterable views over the DataTables returned by
        /// GetsDataBase. ExportData walks BsOperationGoodsNotFiscal row by row, and
        /// GetListOperationItem sets a row filter on the source it is given.
        /// </summary>
        BindingSource BsPayments = new BindingSource();
        BindingSource BsOperations = new BindingSource();
        BindingSource BsOperationGoods = new BindingSource();
        BindingSource BsOperationsNotFiscal = new BindingSource();
        BindingSource BsOperationGoodsNotFiscal = new BindingSource();
        BindingSource BsUsers = new BindingSource();
        BindingSource BsObjects = new BindingSource();
        BindingSource BsPartners = new BindingSource();
        #endregion

        #region Интерфейс
        /// <summary>
        /// Handlers receive each progress message wrapped in ExportEventArgs.
        /// </summary>
        public delegate void С1EventArgsHandler(object sender, ExportEventArgs e);
        public event С1EventArgsHandler ChangeRestSum;
        /// <summary>
        /// LoadData reads these to decide which reference data to fetch. ExportData copies them
        /// from its arguments, and ImportData forces both to true.
        /// </summary>
        bool isGoods;
        bool isPartnes;

        /// <summary>
        /// Raises ChangeRestSum with the text. With no subscribers nothing happens, so the import
        /// and export run the same whether or not a form listens.
        /// </summary>
        public void newTxtLabel(string text)
        {
            if (ChangeRestSum != null)
            {
                ChangeRestSum(this, new ExportEventArgs(text));
            }
        }

        /// <summary>
        /// Экспорт данных о партнерах, товарах и операциях
        /// </summary>
        /// <param name="Path">Путь сохранения данных</param>
        /// <param name="DateStart">Дата начала</param>
        /// <param name="DateEnd">Дата конца</param>
        /// <param name="isGoods">Выгружать товары</param>
        /// <param name="isOperations">Выгружать операции</param>
        /// <param name="isPayments">Выгружать оплаты</param>
        /// <param name="isPartnes">Выгружать партнеров</param>
        /// <param name="isNotFiscal">Выгружать НЕфискальные</param>
        public void ExportData(out int countGoods, out int countOperations, out int countPartners, out int countPayments, string Path, string PathNotFiscal,
            DateTime DateStart, DateTime DateEnd, bool isGoods, bool isOperations, bool isPayments, bool isPartnes, bool isNotFiscal,
            string Objects = "", string Partners = "", string OperType = "", string DocNumbers = "")
        {
            // The out counts start at zero, so a section that is switched off reports 0. Objects,
            // Partners, OperType and DocNumbers go unchanged to the GetsDataBase queries.
            countGoods = 0;
            countPartners = 0;
            countPayments = 0;
            countOperations = 0;
            // The flags must be stored before LoadData runs, because LoadData reads the fields and
            // takes no flag arguments.
            this.isGoods = isGoods;
            this.isPartnes = isPartnes;
            #region Создание файлов
            if (!Directory.Exists(Path))
            {
                Directory.CreateDirectory(Path);
            }
            // These names match the ones ImportData looks for, so a folder written here can be
            // read back by ImportData.
            FileGoods = Path + @"\goods.xml";
            FilePayments = Path + @"\payments.xml";
            FileOperations = Path + @"\operations.xml";
            FilePartners = Path + @"\Partners.xml";
            // A trailing backslash is added so the workbook name appended later lands inside the
            // folder. For example, Out becomes Out\ and then Out\Выгрузка_....xlsx.
            if (!PathNotFiscal.EndsWith(@"\"))
            {
                PathNotFiscal += @"\";
            }
            FileOperationsE = PathNotFiscal ?? "";
            #endregion

            newTxtLabel("Началась выгрузка информации");
            // This must run before GetPartnersList and GetGoodsList, which read
            // TeltaRexData.Partners and TeltaRexData.Goods.
            LoadData(DateEnd);
            //!!    Выгрузка партнеров
            if (isPartnes)
            {
                newTxtLabel("Выгрузка информации о партнерах");
                Partners partnersExp = new Partners();
                partnersExp.Partner = GetPartnersList();
                // Every XML section follows the same steps. It serializes into a MemoryStream and
                // rewinds to position 0 so the reader starts at the beginning. It then reads the
                // stream back as a UTF-8 string and writes that string over any existing file.
                XmlSerializer xmlS = new XmlSerializer(typeof(Partners));
                string xmlS1;
                using (MemoryStream xmlMemoryStream = new MemoryStream())
                {
                    xmlS.Serialize(xmlMemoryStream, partnersExp);
                    xmlMemoryStream.Position = 0;
                    xmlS1 = new StreamReader(xmlMemoryStream, Encoding.UTF8).ReadToEnd();
                }
                // The count comes from the list that was actually serialized, so it equals the
                // number of entries written to the file.
                countPartners = partnersExp.Partner.Count();
                File.WriteAllText(FilePartners, xmlS1);

            }
            //!!    выгрузка товаров
            if (isGoods)
            {
                newTxtLabel("Выгрузка информации о товарах");
                Goods2 Goodss = new Goods2();
                Goodss.good = GetGoodsList();
                XmlSerializer xmlS = new XmlSerializer(typeof(Goods2));
                string xmlS1;
                using (MemoryStream xmlMemoryStream = new MemoryStream())
                {
                    xmlS.Serialize(xmlMemoryStream, Goodss);
                    xmlMemoryStream.Position = 0;
                    xmlS1 = new StreamReader(xmlMemoryStream, Encoding.UTF8).ReadToEnd();
                }
                countGoods = Goodss.good.Count();
                File.WriteAllText(FileGoods, xmlS1);

            }
            //!!    выгрузка оплат
            if (isPayments)
            {
                newTxtLabel("Получение данных об оплатах");
                List<ExportPayments> listPayment;
                // Payments and operations come straight from the database, filtered by the date
                // range and the optional filters. They do not come from the TeltaRexData lists
                // that LoadData fills.
                GetsDataBase.GetPaymentsBase(DateStart, DateEnd, Objects, Partners, OperType, DocNumbers, out listPayment);
                newTxtLabel("Выгрузка информации об оплатах");
                PaymentsExp ListPayments = new PaymentsExp();
                ListPayments.PaymentExp = listPayment;
                XmlSerializer xmlS = new XmlSerializer(typeof(PaymentsExp));
                string xmlS1;
                using (MemoryStream xmlMemoryStream = new MemoryStream())
                {
                    xmlS.Serialize(xmlMemoryStream, ListPayments);
                    xmlMemoryStream.Position = 0;
                    xmlS1 = new StreamReader(xmlMemoryStream, Encoding.UTF8).ReadToEnd();
                }
                countPayments = ListPayments.PaymentExp.Count();
                File.WriteAllText(FilePayments, xmlS1);
            }
            //!!    выгрузка операций
            if (isOperations)
            {
                newTxtLabel("Выгрузка информации об операциях");
                List<ExportOperations> listOperations;
                GetsDataBase.GetOperationsBase(DateStart, DateEnd, Objects, Partners, OperType, DocNumbers, out listOperations);
                newTxtLabel("Получение данных об операциях");
                OperationsExp ListOperationsExp = new OperationsExp();
                ListOperationsExp.OperationExp = listOperations;
                XmlSerializer xmlS = new XmlSerializer(typeof(OperationsExp));
                string xmlS1;
                using (MemoryStream xmlMemoryStream = new MemoryStream())
                {
                    xmlS.Serialize(xmlMemoryStream, ListOperationsExp);
                    xmlMemoryStream.Position = 0;
                    xmlS1 = new StreamReader(xmlMemoryStream, Encoding.UTF8).ReadToEnd();
                }
                countOperations = ListOperationsExp.OperationExp.Count();

                File.WriteAllText(FileOperations, xmlS1);
            }

            //!!    Выгрузка НЕфискальных операций
            if (isNotFiscal)
            {
                newTxtLabel("Получение данных о нефискальных операциях");
                BsOperationGoods.DataSource = GetsDataBase.GetOperationsGoodsBase(DateStart, DateEnd, Objects, Partners, OperType, DocNumbers);
                // Only this non-fiscal result is written to the sheet. Its query takes dates,
                // objects and partners but not OperType or DocNumbers.
                BsOperationGoodsNotFiscal.DataSource = GetsDataBase.GetOperationsGoodsBaseNotFiscal(DateStart, DateEnd, Objects, Partners);
                newTxtLabel("Выгрузка информации о нефискальных операциях");
                // Row 1 holds six bold headers in columns A to F, and data rows start at row 2.
                XLWorkbook wb = new XLWorkbook();
                wb.AddWorksheet("Выгрузка");
                IXLWorksheet ws = wb.Worksheet("Выгрузка");
                ws.Cell("A1").Value = "Код";
                ws.Cell("B1").Value = "Товар";
                ws.Cell("C1").Value = "Ед. изм.";
                ws.Cell("D1").Value = "Количество";
                ws.Cell("E1").Value = "Цена";
                ws.Cell("F1").Value = "Сумма";
                // With no rows, a workbook holding only the header is still saved, and the XML
                // export folder given as Path is opened through the shell. The return here skips
                // the final progress message and DeleteNotFiscal.
                if (BsOperationGoodsNotFiscal.Count == 0)
                {
                    AppLogs.MessageLog("Операций за период не найдено. В Excel пустой файл", ELogStatus.Information);
                    System.Diagnostics.Process.Start(Path);
                    FileOperationsE += "Выгрузка_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xlsx";
                    wb.SaveAs(FileOperationsE);
                    return;
                }
                // i is the next free row. After the loop it points one past the last data row.
                int i = 2;
                foreach (DataRowView row in BsOperationGoodsNotFiscal)
                {
                    ws.Cell("A" + i).Value = row["Good_Code"];
                    ws.Cell("B" + i).Value = row["GName"];
                    ws.Cell("C" + i).Value = row["MeasureMain"];
                    ws.Cell("D" + i).Value = row["Quantity"];
                    ws.Cell("E" + i).Value = row["PriceOut"];
                    ws.Cell("F" + i).Value = row["SumPrice"];
                    i++;
                }
                // Worked example: three data rows fill rows 2 to 4 and i ends at 5. Borders then
                // cover A1:F4, and row 5 gets Итого: in E5 and =SUM(F2:F4) in F5.
                ws.Range(string.Format("A1:F{0}", (i - 1))).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                ws.Range(string.Format("A1:F{0}", (i - 1))).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
                ws.Range("A1:F1").Style.Font.Bold = true;
                ws.Cell("E" + i).Value = "Итого:";
                ws.Cell("F" + i).FormulaA1 = "=SUM(F2:F" + (i - 1) + ")";
                ws.Cell("E" + i).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                ws.Cell("F" + i).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                // The timestamp, down to the second, gives each run its own file name, so earlier
                // workbooks in the folder are not overwritten.
                FileOperationsE += "Выгрузка_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xlsx";
                wb.SaveAs(FileOperationsE);
                // This runs only after SaveAs has returned, with the same dates, objects and
                // partners used for the query. If saving throws, it is not reached.
                GetsDataBase.DeleteNotFiscal(DateStart, DateEnd, Objects, Partners);
            }
            newTxtLabel("Готово");
        }

        /// <summary>
        /// What is fetched depends only on the isGoods and isPartnes fields, so callers set those
        /// first. The goods and partner loads are independent of each other.
        /// </summary>
        private void LoadData(DateTime dtEnd)
        {
            if (isGoods)
            {
                newTxtLabel("Получение данных о товарах");
                GoodStore.GetQuantities_v2();
                TeltaRexData.LoadGoods();

            }
            if (isPartnes)
            {
                newTxtLabel("Получение данных о партнерах");
                Partner_v3.GetAll();
            }
        }

        /// <summary>
        /// Импорт данных
        /// </summary>
        /// <param name="T">Вызывающая форма</param>
        /// <param name="Path">Путь данных</param>
        /// <param name="countGoodsIns">Кол-во товары добавленных</param>
        /// <param name="countGoodsUpd">Кол-во товары обновленных</param>
        /// <param name="countOperations">Кол-во операций</param>
        /// <param name="countPartners">Кол-во партнеров</param>
        /// <param name="countPayments">Кол-во оплат</param>
        /// <param name="isUpdateGoods">Обновлять имеющиеся</param>
        public void ImportData(Form T, string Path,
            out int countGoodsIns, out int countGoodsUpd,
            out int countOperations, out int countPartners,
            out int countPayments, bool isCode, bool isBarcode, bool isCodeBarcode, bool isUpdateGoods = false)
        {
            // Both flags are forced on because the import steps look up partners and goods by code
            // in the loaded lists, whichever files are present.
            isGoods = true;
            isPartnes = true;
            LoadData(DateTime.Now);
            FileGoods = Path + @"\goods.xml";
            FilePayments = Path + @"\payments.xml";
            FileOperations = Path + @"\operations.xml";
            FilePartners = Path + @"\Partners.xml";
            countGoodsIns = 0;
            countGoodsUpd = 0;
            countOperations = 0;
            countPartners = 0;
            countPayments = 0;
            // Order matters: partners and goods go in before operations and payments, which look
            // up partners, objects and goods by code and skip records whose references are
            // missing. Each file is optional. A missing file is logged as an error and the
            // remaining steps still run.
            if (File.Exists(FilePartners))
            {
                ImportPartners(T, FilePartners, ref countPartners);
            }
            else
            {
                AppLogs.MessageLog("Загрузка партнеров невозможна. Файл не существует.", ELogStatus.Error);
            }
            if (File.Exists(FileGoods))
            {
                ImportGoods(FileGoods, ref countGoodsIns, ref countGoodsUpd, isCode, isBarcode, isCodeBarcode, isUpdateGoods);

            }
            else
            {
                AppLogs.MessageLog("Загрузка товаров невозможна. Файл не существует.", ELogStatus.Error);
            }

            if (File.Exists(FileOperations))
            {
                ImportOperations(FileOperations, ref countOperations);
            }
            else
            {
                AppLogs.MessageLog("Загрузка операций невозможна. Файл не существует.", ELogStatus.Error);
            }
            if (File.Exists(FilePayments))
            {
                ImportPayments(FilePayments, ref countPayments);
            }
            else
            {
                AppLogs.MessageLog("Загрузка оплат невозможна. Файл не существует.", ELogStatus.Error);
            }
            newTxtLabel("Готово");
        }
        #endregion

        #region Импорт
        /// <summary>
        /// Reads payments.xml, resolves each payment's partner and object by code, and inserts it
        /// through Payments.InsertPayment. Payments with an unknown partner or object are logged
        /// and skipped.
        /// </summary>
        private void ImportPayments(string File, ref int countPayments)
        {
            countPayments = 0;
            Payments Payment = new Payments();
            XmlDocument xDoc = new XmlDocument();
            // The file is loaded into an XmlDocument and then re-read from its InnerXml, so
            // malformed XML fails at Load before deserialization starts.
            xDoc.Load(File);
            using (XmlReader reader = XmlReader.Create(new StringReader(xDoc.InnerXml)))
            {
                Payment = (Payments)new XmlSerializer(typeof(Payments)).Deserialize(reader);
            }

            // i feeds the "n of total" progress text and countPayments feeds the result. Both
            // advance only for payments that reach the insert.
            int i = 1;
            int CountPay = Payment.Payment.Count;
            foreach (Payment paym in Payment.Payment)
            {
                newTxtLabel(string.Format("Загрузка информации об оплатах {0} из {1}", i, CountPay));
                ApplicationLog.AddRecord(string.Format("Запись оплаты Opertype: [{0}] Документ № [{1}]", paym.OperType, paym.Acct), ELogStatus.Information, "Экспорт Импорт 1С");
                Partner_v3 partn = TeltaRexData.Partners.FirstOrDefault(p => p.Code == paym.Partner_Code);
                if (partn == null)
                {
                    AppLogs.MessageLog("Партнер с кодом " + paym.Partner_Code + " не найден. оплата № " + paym.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                    continue;
                }
                Object_v3 object1 = TeltaRexData.Objects.FirstOrDefault(o => o.Code == paym.Object_Code);
                if (object1 == null)
                {
                    AppLogs.MessageLog("Объект с кодом " + paym.Object_Code + " не найден. Операция № " + paym.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                    continue;
                }

                int PayPartnerID = partn.ID;
                int ObjectID = object1.ID;

                i++;
                countPayments++;
                // Acct must be numeric, since Convert.ToInt32 throws on other text. Date must
                // parse with Convert.ToDateTime under the current culture. Either failure ends the
                // whole import at this payment.
                LormeVan.BusinesLogic.Payments.InsertPayment(paym.OperType, string.Empty, Convert.ToInt32(paym.Acct), PayPartnerID, ObjectID, paym.qtty,
                                paym.Type, paym.Sign, paym.TransactionNumber, "", "", Convert.ToDateTime(paym.Date));
            }
        }

        /// <summary>
        /// For each operation it builds one DataTable, adds a row for each item whose good is found
        /// through MethodsOperations.AddRowTableOperations, and saves the table with
        /// Operations.NewOperation.
        /// </summary>
        private void ImportOperations(string File, ref int countOperations)
        {
            Operations Operation = new Operations();
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(File);
            using (XmlReader reader = XmlReader.Create(new StringReader(xDoc.InnerXml)))
            {
                Operation = (Operations)new XmlSerializer(typeof(Operations)).Deserialize(reader);
            }

            int i = 1;
            int CountOp = Operation.Operation.Count;
            foreach (Operation oper in Operation.Operation)
            {
                // Each operation gets a fresh table and MethodsOperations instance, prepared by
                // GetDataTableOperations, so items of different documents never share a table.
                DataTable operTable = new DataTable();
                MethodsOperations mo = new MethodsOperations();
                mo.GetDataTableOperations(ref operTable);
                LormeVan.BusinesLogic.Operation Oper = new LormeVan.BusinesLogic.Operation();
                // Partner_v3.GetAll is called again for every operation. LoadData makes the same
                // call before partner lookups.
                Partner_v3.GetAll();
                OperationData operData = new OperationData();
                operData.DocInDate = DateTime.Now;
                operData.DocInNote = string.Empty;

                newTxtLabel(string.Format("Загрузка информации об операциях {0} из {1}", i, CountOp));
                Partner_v3 partn1 = TeltaRexData.Partners.FirstOrDefault(p => p.Code == oper.Partner_Code);
                if (partn1 == null)
                {
                    AppLogs.MessageLog("Партнер с кодом " + oper.Partner_Code + " не найден. Операция № " + oper.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                    continue;
                }
                Object_v3 object1 = TeltaRexData.Objects.FirstOrDefault(o => o.Code == oper.Object_Code);
                operData.Object = object1;
                if (object1 == null)
                {
                    AppLogs.MessageLog("Объект с кодом " + oper.Object_Code + " не найден. Операция № " + oper.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                    continue;
                }
                User_v3 user = TeltaRexData.Users.FirstOrDefault(p => p.Code == oper.User_Code);
                if (partn1 == null)
                {
                    AppLogs.MessageLog("Пользователь с кодом " + oper.User_Code + " не найден. Операция № " + oper.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                    continue;
                }
                operData.BaseOperType = oper.OperType;
                int DocNumber;
                // If Acct is blank, not a whole number or "0", TryParse leaves 0. The number then
                // comes from Operations.MaxDocNumber for that object and operation type.
                int.TryParse(oper.Acct, out DocNumber);
                if (DocNumber == 0)
                {
                    DocNumber = LormeVan.BusinesLogic.Operations.MaxDocNumber(object1.ID, oper.OperType);
                }
                operData.BaseDocNumber = DocNumber;
                operData.Partner = partn1;
                // Items whose good code is not in TeltaRexData.Goods are logged and skipped, but
                // the rest of the document still goes in. This is the "imported partially" case
                // named in the log text.
                foreach (OperationItem opItem in oper.OperationItems.OperationItem)
                {
                    ApplicationLog.AddRecord(string.Format("Запись операции Opertype: [{0}] Документ № [{1}] Товар код: [{2}]", oper.OperType, oper.Acct, opItem.Good_Code), ELogStatus.Information, "Экспорт Импорт 1С");
                    Good_v3 good = TeltaRexData.Goods.FirstOrDefault(x => x.Code == opItem.Good_Code);
                    if (good == null)
                    {
                        AppLogs.MessageLog("Товар с кодом " + opItem.Good_Code + " не найден. Операция № " + oper.Acct + " не импортирована или импортирована частично", ELogStatus.Information);
                        continue;
                    }
                    // One Operation instance is reused for every item, and each field is
                    // overwritten before AddRowTableOperations reads it.
                    Oper.Good = good;
                    Oper.Quantity = opItem.Qtty;
                    Oper.Sign = oper.Sign;
                    Oper.VatIn = opItem.PriceIn - opItem.VatIn;
                    Oper.PriceIn = opItem.PriceIn;
                    Oper.VatOut = opItem.PriceOut - opItem.VatOUT;
                    Oper.PriceOut = opItem.PriceOut;
                    Oper.PriceInNotEdit = opItem.PriceOut;
                    Oper.Discount = opItem.Discount;
                    operData.CurrentDocDate = Convert.ToDateTime(oper.Date);
                    operData.DocInDate = Convert.ToDateTime(oper.Date);
                    Oper.Note = "Операция создана в модуле импорта из 1С";
                    Oper.Status = 1;
                    decimal GoodTotal = 0;
                    // Types 1 and 39 are totalled at the incoming price and all others at the
                    // outgoing price. Example: PriceIn 2.50, PriceOut 3.00 and Qtty 4 give 10.00
                    // for type 1 and 12.00 for other types.
                    if (oper.OperType == 1 || oper.OperType == 39)
                    {
                        GoodTotal = opItem.PriceIn * opItem.Qtty;
                    }
                    else
                    {
                        GoodTotal = opItem.PriceOut * opItem.Qtty;
                    }
                    Oper.GoodTotal = GoodTotal;
                    decimal Total = 0;
                    // Total is a new local for each item, so whatever AddRowTableOperations
                    // accumulates into it is not kept.
                    mo.AddRowTableOperations(operTable, ref Total, operData, Oper, operData.BaseDocNumber, Oper.Quantity, 0, "");
                }
                i++;
                countOperations++;
                // This runs for each operation that passed the partner and object checks, even
                // when every item was skipped and the table has no rows.
                LormeVan.BusinesLogic.Operations.NewOperation(operTable);
            }
        }

        /// <summary>
        /// Works in two passes. The first maps each imported group name to an existing or newly
        /// created group ID and writes it into gg.Group.Code. The second matches each good, then
        /// inserts it or, when isUpdateGoods is set, updates it.
        /// </summary>
        private void ImportGoods(string File, ref int countGoodsIns, ref int countGoodsUpd, bool isCode, bool isBarcode, bool isCodeBarcode, bool isUpdateGoods = false)
        {
            countGoodsIns = 0;
            countGoodsUpd = 0;
            Goods Goodd = new Goods();
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(File);
            using (XmlReader reader = XmlReader.Create(new StringReader(xDoc.InnerXml)))
            {
                Goodd = (Goods)new XmlSerializer(typeof(Goods)).Deserialize(reader);
            }
            int i = 1;
            int CountOp = Goodd.good.Count;


            listGoodGroup = DictionaryGroups.GetGroupsList(ECodeDataType.Goods, 0, "");
            foreach (good gg in Goodd.good)
            {
                // Groups are matched by name, not by the code in the file. The file code is then
                // replaced with the local ID, which the second pass converts with Convert.ToInt32.
                DictionaryGroups temp = listGoodGroup.FirstOrDefault(x => x.Name == gg.Group.Name);
                if (temp == null)
                {
                    // A new group is created only when the file gives a non-blank code. Otherwise
                    // the code stays blank and the good later falls back to group 1.
                    if (!string.IsNullOrWhiteSpace(gg.Group.Code))
                    {
                        int id = DictionaryGroups.CreateGroup(ECodeDataType.Goods, gg.Group.Name, 0);
                        gg.Group.Code = id.ToString();
                        listGoodGroup.Add(new DictionaryGroups
                        {
                            ID = id,
                            Name = gg.Group.Name,
                        });
                    }
                }
                else
                {
                    gg.Group.Code = temp.ID.ToString();
                }
            }

            foreach (good G in Goodd.good)
            {
                newTxtLabel(string.Format("Загрузка информации о товарах {0} из {1}", i, CountOp));
                Good_v3 goodV3 = null;
                // The match flags are checked in turn, and each later one replaces the earlier
                // result. With isCode and isCodeBarcode both set, the code-and-barcode match wins.
                // With no flag set, goodV3 stays null and every good is inserted as new.
                if (isCode)
                {
                    goodV3 = TeltaRexData.Goods.FirstOrDefault(x => x.Code == G.Code);
                }
                if (isBarcode)
                {
                    goodV3 = TeltaRexData.Goods.FirstOrDefault(x => x.Barcode == G.BarCode1);
                }
                if (isCodeBarcode)
                {
                    goodV3 = TeltaRexData.Goods.FirstOrDefault(x => x.Code == G.Code && x.Barcode == G.BarCode1);
                }

                if (goodV3 == null)
                {
                    goodV3 = new Good_v3();
                }

                // Fields are copied onto the matched object before the insert or update choice. So
                // with isUpdateGoods false, an existing object in TeltaRexData.Goods still carries
                // the file's values in memory, though nothing is saved.
                goodV3.Code = G.Code;
                goodV3.Barcode = G.BarCode1;
                goodV3.DisplayName = G.Name;
                goodV3.PrintName = G.Name2;
                goodV3.MeasureMain = G.Measure1;
                goodV3.MeasureAdv = G.Measure2;
                goodV3.Ratio = G.Ratio;
                goodV3.PriceIn = Convert.ToDecimal(G.PriceIn);
                goodV3.PriceOut = Convert.ToDecimal(G.PriceOut2);
                goodV3.Description = G.Description;
                // Type 0 becomes 1 and other values pass through, so 0 gives 1 and 2 gives 2.
                // Deleted -1 gives status 0, and any other value gives status 1.
                goodV3.TypeID = G.Type == 0 ? Convert.ToInt32(G.Type + 1) : Convert.ToInt32(G.Type);
                goodV3.Status = G.Deleted == -1 ? 0 : 1;
                goodV3.IsWeight = true;
                goodV3.VatGroupID = GetVatID(G.VAT);
                // A blank group code falls back to group 1. Otherwise this is the local ID written
                // by the first pass.
                goodV3.GroupID = string.IsNullOrWhiteSpace(G.Group.Code) ? 1 : Convert.ToInt32(G.Group.Code);
                // An ID of 0 means no existing good matched, so this is an insert. Add must assign
                // an ID, because the price calls below use goodV3.ID.
                if (goodV3.ID == 0)
                {
                    goodV3.Add("TeltaRex. Экспорт Импорт 1С");
                    ApplicationLog.AddRecord(string.Format("Добавлен товар ID: [{0}] Имя: [{1}] Код: [{2}]", goodV3.ID, goodV3.DisplayName, goodV3.Code), ELogStatus.Information, "Экспорт Импорт 1С");
                    i++;
                    countGoodsIns++;
                    // Price types 1 and 2 receive PriceIn and PriceOut2 from the file, only after
                    // Add has given the good its ID.
                    Price_v3.ChangePrice(goodV3.ID, G.PriceIn, 1, -1, "", 0);
                    Price_v3.ChangePrice(goodV3.ID, G.PriceOut2, 2, -1, "", 0);
                }
                else if (isUpdateGoods)
                {
                    if (string.IsNullOrWhiteSpace(goodV3.GroupID.ToString()) || goodV3.GroupID == 0)
                    {
                        goodV3.GroupID = Convert.ToInt32(G.Group.Code);
                    }
                    if (string.IsNullOrWhiteSpace(goodV3.Barcode))
                    {
                        goodV3.Barcode = G.BarCode1;
                    }
                    // BeginEdit and EndEdit wrap the save. If Update returns false, CancelEdit
                    // runs before EndEdit. Prices are still changed and the good is still counted
                    // as updated.
                    goodV3.BeginEdit();
                    if (!goodV3.Update("TeltaRex. Экспорт Импорт 1С"))
                        goodV3.CancelEdit();
                    goodV3.EndEdit();
                    Price_v3.ChangePrice(goodV3.ID, G.PriceIn, 1, -1, "", 0);
                    Price_v3.ChangePrice(goodV3.ID, G.PriceOut2, 2, -1, "", 0);
                    i++;
                    countGoodsUpd++;
                    ApplicationLog.AddRecord(string.Format("Редакция товара ID: [{0}] Имя: [{1}] Код: [{2}]", goodV3.ID, goodV3.DisplayName, goodV3.Code), ELogStatus.Information, "Экспорт Импорт 1С");
                }
            }
        }

        /// <summary>
        /// Builds a new Partner_v3 from every partner in Partners.xml. If the code already exists,
        /// it is saved as an update under the existing ID. Otherwise it is added.
        /// </summary>
        private void ImportPartners(Form T, string File, ref int countPartners)
        {
            newTxtLabel("Получение данных о партнерах");
            countPartners = 0;
            Partners Operation = new Partners();
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(File);
            using (XmlReader reader = XmlReader.Create(new StringReader(xDoc.InnerXml)))
            {
                Operation = (Partners)new XmlSerializer(typeof(Partners)).Deserialize(reader);
            }
            int CountOp = Operation.Partner.Count;
            int i = 1;
            foreach (Partner P in Operation.Partner)
            {
                newTxtLabel(string.Format("загрузка информации о партнерах {0} из {1}", i, CountOp));
                Partner_v3 partn2 = new Partner_v3();
                partn2.Code = P.Code;
                partn2.DisplayName = P.DisplayName;
                partn2.PrintName = P.PrintName;
                partn2.Address = P.Address;
                partn2.AddressBusiness = P.AddressBusiness;
                partn2.IdentityNumber = P.IdentityNumber;
                partn2.TaxNumber = P.TaxNumber;
                partn2.RegistrationNumber = P.RegistrationNumber;
                partn2.UniqueCode = P.UniqueCode;
                partn2.ResponsiblePerson = P.ResponsiblePerson;
                partn2.Director = P.Director;
                partn2.Accountant = P.Accountant;
                partn2.Phone = P.Phone;
                partn2.Email = P.Email;
                partn2.CardNumber = P.CardNumber;
                partn2.BankName = P.BankName;
                partn2.BankCode = P.BankCode;
                partn2.BankSWIFT = P.BankSWIFT;
                partn2.BankAccount = P.BankAccount;
                partn2.BankAccount2 = P.BankAccount2;
                partn2.ClassifierCode = P.ClassifierCode;
                partn2.PublicCode = P.PublicCode;
                partn2.Discount = P.Discount;
                partn2.TypeID = P.TypeID;
                partn2.PriceGroupID = P.PriceGroupID;
                partn2.Note = P.Note;
                // Convert.ToInt32 gives 0 for a null code and throws on non-numeric text, which
                // stops the partner import.
                partn2.GroupID = Convert.ToInt32(P.Group.Code);
                partn2.Birthday = P.Birthday;
                partn2.Status = P.Status;
                Partner_v3 partn1 = TeltaRexData.Partners.FirstOrDefault(p => p.Code == P.Code);

                // Only added partners increase countPartners. Updated ones advance the progress
                // counter but are not counted.
                if (partn1 == null)
                {
                    partn2.Add("IxbeLix");
                    i++;
                    countPartners++;
                    continue;
                }
                partn2.ID = partn1.ID;
                partn2.BeginEdit();
                // If Update returns false, the edit is cancelled and the loop continues with the
                // next partner.
                if (!partn2.Update("IxbeLix"))
                    partn2.CancelEdit();
                partn2.EndEdit();
                i++;
            }
        }

        /// <summary>
        /// Maps the file's VAT code to a local VAT ID by matching VAT.Code. Non-numeric text parses
        /// to 0, and an unmatched code returns ID 1. Example: code "20" returns the ID of the VAT
        /// whose Code is 20.
        /// </summary>
        private int GetVatID(VAT vat)
        {
            int tempVatCode = 0;
            int.TryParse(vat.Code, out tempVatCode);
            LormeVan.BusinesLogic.VAT tempVAT = TeltaRexData.VATs.FirstOrDefault(x => x.Code == tempVatCode);
            if (tempVAT != null)
                return tempVAT.ID;
            else
                return 1;
        }
        #endregion

        #region Метод выгрузок

        /// <summary>
        /// Wraps each partner from TeltaRexData.Partners through the Partner_V3 property so it can
        /// be serialized. The result is only as current as the last LoadData.
        /// </summary>
        public List<Partner> GetPartnersList()
        {
            int i = 1;
            List<Partner> listPartners = new List<Partner>();

            foreach (Partner_v3 p in TeltaRexData.Partners)
            {
                newTxtLabel(string.Format("Выгрузка информации об партнерах {0} из {1}", i, TeltaRexData.Partners.Count));
                Partner partner = new Partner { Partner_V3 = p };
                listPartners.Add(partner);
                i++;
            }
            return listPartners;
        }

        /// <summary>
        /// Wraps each good from TeltaRexData.Goods in a good2 for serialization, in list order,
        /// reporting progress for each.
        /// </summary>
        public List<good2> GetGoodsList()
        {
            List<good2> listGoods = new List<good2>();
            int i = 1;
            foreach (Good_v3 g in TeltaRexData.Goods)
            {
                newTxtLabel(string.Format("Выгрузка информации о товарах {0} из {1}", i, TeltaRexData.Goods.Count));
                good2 good = new good2 { Good_v3 = g };
                listGoods.Add(good);
                i++;
            }
            return listGoods;
        }

        /// <summary>
        /// Returns the items of one document. It filters the source by object, operation type and
        /// document number, then turns each visible row into an OperationItem. DocNumber goes into
        /// the filter without quotes, so it must be a numeric literal. The filter stays set on
        /// BsOpGoods after the method returns.
        /// </summary>
        List<OperationItem> GetListOperationItem(string DocNumber, int Opertype, int ObjectID, BindingSource BsOpGoods)
        {
            List<OperationItem> OpItem = new List<OperationItem>();
            BsOpGoods.RemoveFilter();
            BsOpGoods.Filter = string.Format("ObjectID = {0} AND Opertype = {1} AND DocNumber = {2}", ObjectID, Opertype, DocNumber);
            foreach (DataRowView row in BsOpGoods)
            {
                OperationItem itm = new OperationItem();
                itm.Good_Code = row["Good_Code"].ToString();
                // The named columns must exist in the source table. A DBNull value makes
                // Convert.ToDecimal throw.
                itm.Qtty = Convert.ToDecimal(row["quantity"]);
                itm.PriceIn = Convert.ToDecimal(row["PriceIn"]);
                itm.PriceOut = Convert.ToDecimal(row["PriceOut"]);
                itm.Discount = Convert.ToDecimal(row["Discount"]);
                itm.VatIn = Convert.ToDecimal(row["VatIn"]);
                itm.VatOUT = Convert.ToDecimal(row["VatOUT"]);
                OpItem.Add(itm);
            }
            return OpItem;
        }
        #endregion
    }
}
