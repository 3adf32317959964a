/*
 * Exchanges goods and sales data with Excel workbooks through ClosedXML. ImportData scans the
 * exchange folder for xlsx files; for each one ReadFile fills the shared dtSource table with code,
 * quantity and price rows, InsertOperations matches the codes against the Goods table of
 * dsGlobalData and saves them as one set of operations, and MoveFile then moves the file into a
 * Backup subfolder. ExportGoods goes the other way and writes every row of the Goods table to a
 * new workbook under a fixed 18-column header, using bsGoodProperty to choose a per-good marker
 * value. CreateTable must run before ReadFile, because ReadFile and InsertOperations both bind to
 * dtSource.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using ClosedXML.Excel;

using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Keeps the exchange settings and the caller's DataSet for its whole lifetime; the save dialog
    /// and the property binding are built once in the constructor and reused by every export.
    /// </summary>
    public class ExchangeAtolExcel : IDisposable
    {
        #region Свойства, Поля

        /// <summary>
        /// PathExchange is both the folder that ImportData scans and, when it is set, the target
        /// folder of ExportGoods; ObjectID is the fallback object ID for imports.
        /// </summary>
        private readonly ExchangeOptions exchangeOptions;
        private SaveFileDialog sfdExportAtol;
        /// <summary>
        /// Tables are read by name: Goods for the import lookups and the export rows, Objects for
        /// the document prefix.
        /// </summary>
        private DataSet dsGlobalData;
        /// <summary>
        /// Bound to all goods properties; ExportGoods refilters it for each good, so after an
        /// export its Filter still holds the last good's condition.
        /// </summary>
        private BindingSource bsGoodProperty;
        /// <summary>
        /// Staging table for the rows of the current workbook; it stays null until CreateTable
        /// runs, so ReadFile and InsertOperations are only usable through ImportData.
        /// </summary>
        private DataTable dtSource;

        /// Flag: Has Dispose already been called?
        private bool disposed;

        /// <summary>
        /// Only stores references and builds helpers; no exchange folder is touched until
        /// ImportData or ExportGoods is called.
        /// </summary>
        public ExchangeAtolExcel(ExchangeOptions exchangeOptions, DataSet dsGlobalData)
        {
            this.exchangeOptions = exchangeOptions;
            this.dsGlobalData = dsGlobalData;

            sfdExportAtol = new SaveFileDialog();
            // DefaultExt is appended when the user types a name without an extension, and
            // FilterIndex 1 preselects the Excel pair, the first one in Filter.
            sfdExportAtol.DefaultExt = "xlsx";
            sfdExportAtol.Filter = "Excel|*.xlsx|Все файлы|*.*";
            sfdExportAtol.FilterIndex = 1;

            bsGoodProperty = new BindingSource();
            // Loaded once here; ExportGoods filters this same list for each good instead of
            // loading it again.
            bsGoodProperty.DataSource = Good_v2.GetAllProperties();
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Создаём таблицу источник
        /// </summary>
        /// <returns></returns>
        private void CreateTable()
        {
            // The three columns are created without a type and so hold strings: ReadFile's
            // decimals are stored as text, and InsertOperations turns them back into numbers with
            // Convert.ToDecimal.
            dtSource = new DataTable("ImportData");
            dtSource.Columns.Add("Code");
            dtSource.Columns.Add("Quantity");
            dtSource.Columns.Add("Price");
        }

        /// <summary>
        /// Импорт файлов Excel от АТОЛ
        /// </summary>
        /// <returns></returns>
        public bool ImportData()
        {
            // A missing folder ends the run with false before anything is read; an existing but
            // empty folder returns true instead and logs that no file was processed.
            if (!Directory.Exists(exchangeOptions.PathExchange))
            {
                AppLogs.MessageLog("Указанный путь [" + exchangeOptions.PathExchange + "] для импорта файлов не найден", ELogStatus.Warning, true);
                return false;
            }
            else
            {
                // dtSource is created once per run and cleared before each file is read.
                CreateTable();
                // Counts the files that were saved and moved; it is used only for the final log
                // message.
                int IndexSuccess = 0;

                string[] FileNames = Directory.GetFiles(exchangeOptions.PathExchange);
                foreach (var FullFileName in FileNames)
                {
                    FileInfo FileNewJer = new FileInfo(FullFileName);

                    // The match is a case-sensitive substring test, so .xlsx passes and .XLSX is
                    // skipped.
                    if (!FileNewJer.Extension.Contains("xlsx"))
                    {
                        continue;
                    }
                    dtSource.Clear();
                    // A file with no data rows, or one that failed to read, is skipped and left in
                    // the folder, so the next run sees it again.
                    if (ReadFile(FullFileName) == 0)
                    {
                        continue;
                    }


                    // The duplicate check uses the file name without extension, the same string
                    // that InsertOperations later hands to AddRowTableOperations for each row.
                    if (Operations.GetExistNote(Path.GetFileNameWithoutExtension(FileNewJer.Name)))
                    {
                        // Declining leaves the file in place, so the question comes up again on
                        // the next run; confirming only logs a warning, and the normal import
                        // follows.
                        if (MessageBox.Show("Указанный файл [" + FileNewJer.Name + "] уже участвовал в операциях. Желаете его импортировать?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            continue;
                        }
                        else
                        {
                            ApplicationLog.AddRecord(AppLogs.MessageLog("Пользователь подтвердил импорт файла [" + FileNewJer.Name + "], который уже участвовал в операциях", ELogStatus.Warning, false), ELogStatus.Warning, "TeltaRex Commerce");
                        }
                    }

                    // A failed save ends the whole run with false: the remaining files are not
                    // processed, this file is not moved, and files already handled in this run
                    // stay imported and moved.
                    if (!InsertOperations(FileNewJer.Name)) return false;

                    // The move comes only after a successful save, so files that were not imported
                    // stay in the exchange folder.
                    MoveFile(FileNewJer.Name, FullFileName, FileNewJer.DirectoryName);
                    IndexSuccess++;
                }

                if (IndexSuccess > 0)
                    AppLogs.MessageLog(string.Format("Выполнен импорт операций [{0}] из файла от АТОЛ(ньюджер)", IndexSuccess), ELogStatus.Success, true);
                else
                    AppLogs.MessageLog("Нет успешно обработанных файлов", ELogStatus.Success, true);
                return true;
            }
        }

        /// <summary>
        /// Перемещаем обработанный файл
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="FilePath"></param>
        public void MoveFile(string FileName, string FilePath, string PathDirectory)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(FilePath);

                // A file that is already gone is ignored without a log entry.
                if (!fileInfo.Exists) return;

                // Backup sits under the file's own directory and FileName is appended unchanged;
                // if a backup of the same name already exists, MoveTo throws, the error is logged
                // and the file stays where it was.
                string mainBackupDir = PathDirectory + "\\Backup\\";

                DirectoryInfo dirInfo = new DirectoryInfo(mainBackupDir);

                if (!dirInfo.Exists) dirInfo.Create();

                if (fileInfo.Exists) fileInfo.MoveTo(mainBackupDir + FileName);

            }
            catch (Exception ex)
            {
                // Errors are only logged and nothing is returned, so ImportData still counts the
                // file as imported even when the move failed.
                AppLogs.MessageLog(ex, string.Empty, ELogStatus.Success, false, true);
            }
        }

        /// <summary>
        /// Выполняет добавление операции
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        private bool InsertOperations(string FileName)
        {
            // Определяем объект учета
            int ObjectID = CurrentSettings_v2.ObjectID;
            // A zero or negative ObjectID in the options becomes 0.
            int ObjectIDExchennge = exchangeOptions.ObjectID > 0 ? exchangeOptions.ObjectID : 0;
            string strDocPrefix = string.Empty;

            // A non-zero ObjectID in CurrentSettings_v2 takes priority over the exchange option
            // and supplies the prefix directly; otherwise the prefix is looked up in the Objects
            // table and stays empty when no row has that ID.
            if (ObjectID != 0)
            {
                ObjectIDExchennge = ObjectID;
                strDocPrefix = CurrentSettings_v2.ObjectDocPrefix;
            }
            else
            {
                BindingSource bSource = new BindingSource();
                bSource.DataSource = dsGlobalData.Tables["Objects"];
                int positionObj = bSource.Find("ID", ObjectIDExchennge);
                if (positionObj != -1)
                {
                    bSource.Position = positionObj;
                    strDocPrefix = ((DataRowView)bSource.Current)["DocPrefix"].ToString();
                }
            }

            MethodsOperations methodsOp = new MethodsOperations();
            DataTable dtOperations = null;
            // GetDataTableOperations fills dtOperations by reference; AddRowTableOperations
            // appends to it in the loop, and Operations.NewOperation saves it afterwards.
            methodsOp.GetDataTableOperations(ref dtOperations);

            BindingSource bsSource = new BindingSource();
            bsSource.DataSource = dtSource;

            BindingSource bsGoodSource = new BindingSource();
            bsGoodSource.DataSource = dsGlobalData.Tables["Goods"];

            // One document number is fetched before the loop and shared by every row, so all rows
            // of the file are added with the same number.
            int intMaxDocNumber = Operations.MaxDocNumber(ObjectIDExchennge, 1);
            // Running total passed by ref to AddRowTableOperations; this method does not read it
            // afterwards.
            decimal decimalSum = 0;
            // A non-numeric DefaultClient value makes Convert.ToInt32 throw, and neither this
            // method nor ImportData catches it.
            int ClientID = Convert.ToInt32(Configuration.GetRecord("DefaultClient"));

            foreach (DataRowView rowView in bsSource)
            {
                Operation pNewLine = new Operation();

                // Rows whose Code has no match in Goods are dropped without notice; if none match,
                // dtOperations reaches NewOperation with no rows added by this loop.
                int position = bsGoodSource.Find("Code", rowView["Code"].ToString());
                if (position == -1)
                {
                    continue;
                }
                bsGoodSource.Position = position;
                pNewLine.GoodID = Convert.ToInt32(((DataRowView)bsGoodSource.Current)["ID"]);
                // Quantity and Price come back from the string columns; ReadFile wrote them with
                // the current culture, and Convert.ToDecimal reads them with the same culture.
                pNewLine.Quantity = Convert.ToDecimal(rowView["Quantity"]);
                pNewLine.PriceOut = Convert.ToDecimal(rowView["Price"]);

                // The quantity is passed both inside pNewLine and as a separate argument, and the
                // client comes from the DefaultClient setting, not from the file.
                methodsOp.AddRowTableOperations(dtOperations
                    , ref decimalSum
                    , pNewLine
                    , intMaxDocNumber
                    , 2
                    , ObjectIDExchennge
                    , pNewLine.Quantity
                    , strDocPrefix
                    , ClientID
                    , DateTime.Now
                    , 0
                    , 0
                    , 0
                    , 0
                    , Path.GetFileNameWithoutExtension(FileName)
                    , null
                    , false
                    , 2);
            }
            // A false result here makes ImportData stop the whole run.
            if (!Operations.NewOperation(dtOperations)) return false;

            ApplicationLog.AddRecord("Выполнен импорт операции из файла от АТОЛ(ньюджер)", ELogStatus.Success, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// Читаем указанный файл
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns>Возвращает кол-во успешных строк</returns>
        private int ReadFile(string FilePath)
        {
            int Success = 0;
            try
            {
                // The BindingSource is used only to append rows to dtSource through AddNew; the
                // EndEdit after the loop commits the last pending row.
                BindingSource bsGoods = new BindingSource();
                bsGoods.DataSource = dtSource;

                using (XLWorkbook Wb = new XLWorkbook(FilePath))
                {
                    // Only the first worksheet is read; any other sheets are ignored.
                    IXLWorksheet Xlst = Wb.Worksheets.Worksheet(1);

                    foreach (IXLRow RowNI in Xlst.Rows())
                    {
                        // Every row whose first cell contains the header text is skipped, not only
                        // the top row.
                        if (RowNI.Cell(1).Value.ToString().Contains("Код товара"))
                        {
                            continue;
                        }

                        // The first row with a blank first cell ends the reading, so any data
                        // below a blank row is ignored.
                        if (string.IsNullOrWhiteSpace(RowNI.Cell(1).Value.ToString()))
                        {
                            break;
                        }

                        DataRowView row = (DataRowView)bsGoods.AddNew();
                        row["Code"] = RowNI.Cell(1).Value.ToString();

                        decimal wQuantity = 0;
                        // A quantity or price cell that cannot be parsed becomes 0 rather than
                        // failing the row; for example, a text cell gives quantity 0.
                        decimal.TryParse(RowNI.Cell(4).Value.ToString(), out wQuantity);
                        row["Quantity"] = wQuantity;

                        decimal wPrice = 0;
                        decimal.TryParse(RowNI.Cell(5).Value.ToString(), out wPrice);
                        row["Price"] = wPrice;
                        // Every appended row is counted, including rows with zero quantity or
                        // price; ImportData only checks that the count is non-zero.
                        Success++;
                    }
                    bsGoods.EndEdit();
                    return Success;
                }
            }
            catch (Exception ex)
            {
                // On an error the rows are dropped and 0 is returned, so a partly read file is
                // left in place and not imported.
                AppLogs.MessageLog(ex, string.Empty, ELogStatus.Success, false, true);
                dtSource.Clear();
                return 0;
            }
        }

        /// <summary>
        /// Экспорт товаров в Excel для модуля АТОЛ.менеджер
        /// </summary>
        /// <returns></returns>
        public bool ExportGoods()
        {
            try
            {
                string fileName = string.Empty;

                //  Задаём имя файла
                if (string.IsNullOrWhiteSpace(exchangeOptions.PathExchange))
                {
                    if (sfdExportAtol.ShowDialog() != DialogResult.OK) return false;
                    fileName = sfdExportAtol.FileName;
                }
                else
                {
                    // hh is the 12-hour form, so hour 14 is written as 02, and a morning and an
                    // afternoon export at the same clock time produce the same name.
                    fileName = string.Format("{0}\\Goods_{1:yyMMddhhmmss}.xlsx", exchangeOptions.PathExchange, DateTime.Now);
                }

                using (XLWorkbook wb = new XLWorkbook())
                {
                    // One sheet named Goods: row 1 holds the 18 headers, and the goods follow from
                    // row 2 in the order of the Goods table.
                    IXLWorksheet ws = wb.Worksheets.Add("Goods");

                    ws.Cell(1, 1).Value = "Код товара";
                    ws.Cell(1, 2).Value = "Наименование товара";
                    ws.Cell(1, 3).Value = "Цена";
                    ws.Cell(1, 4).Value = "Ставка НДС";
                    ws.Cell(1, 5).Value = "Изменение цены";
                    ws.Cell(1, 6).Value = "Весовой товар";
                    ws.Cell(1, 7).Value = "Признак маркированного товара";
                    ws.Cell(1, 8).Value = "Система налогообложения";
                    ws.Cell(1, 9).Value = "Способ предмета расчета";
                    ws.Cell(1, 10).Value = "Признак предмета расчета";
                    ws.Cell(1, 11).Value = "Штрихкод";
                    ws.Cell(1, 12).Value = "Секция";
                    ws.Cell(1, 13).Value = "ID единицы измерения";
                    ws.Cell(1, 14).Value = "Единица измерения";
                    ws.Cell(1, 15).Value = "ID поставщика";
                    ws.Cell(1, 16).Value = "Наименование поставщика";
                    ws.Cell(1, 17).Value = "ИНН поставщика";
                    ws.Cell(1, 18).Value = "Телефон поставщика";


                    int indexRow = 2;
                    for (int i = 0; i <= dsGlobalData.Tables["Goods"].Rows.Count - 1; i++)
                    {
                        int GoodID = Convert.ToInt32(dsGlobalData.Tables["Goods"].Rows[i]["ID"]);
                        string markedSign = "0";
                        string printName = dsGlobalData.Tables["Goods"].Rows[i]["PrintName"].ToString();
                        // A name longer than 128 characters is cut to its first 127; a name of
                        // exactly 128 passes unchanged.
                        printName = printName.Length > 128 ? printName.Substring(0, 127) : printName;

                        ws.Cell(indexRow, 1).Value = dsGlobalData.Tables["Goods"].Rows[i]["Code"];
                        ws.Cell(indexRow, 2).Value = printName;
                        ws.Cell(indexRow, 3).Value = dsGlobalData.Tables["Goods"].Rows[i]["PriceOut"];
                        // VatGroupCode must convert to int; DBNull makes Convert.ToInt32 throw,
                        // and the export ends in the catch without writing a file.
                        ws.Cell(indexRow, 4).Value = GetVatGroup(Convert.ToInt32(dsGlobalData.Tables["Goods"].Rows[i]["VatGroupCode"]));
                        ws.Cell(indexRow, 5).Value = "1";
                        // Column 6 is "16" when the barcode contains the substring wc
                        // (case-sensitive) and "0" otherwise.
                        ws.Cell(indexRow, 6).Value = dsGlobalData.Tables["Goods"].Rows[i]["Barcode"].ToString().Contains("wc") ? "16" : "0";

                        // Looks up this good's TypeID 10 property; the value is used only when
                        // exactly one row matches, so zero or several matches leave markedSign at
                        // "0".
                        bsGoodProperty.Filter = string.Format("GoodID = {0} AND TypeID = 10", GoodID);
                        if (bsGoodProperty.Count == 1)
                        {
                            int prop;
                            // A non-numeric Value is ignored; the three weight subtypes give "5",
                            // and every other subtype keeps "0".
                            if (int.TryParse(((DataRowView)bsGoodProperty.Current)["Value"].ToString(), out prop))
                            {
                                switch (prop)
                                {
                                    case (int)EGoodSubType.Weight:
                                    case (int)EGoodSubType.WeightBarcode:
                                    case (int)EGoodSubType.WeightnMarked:
                                        {
                                            markedSign = "5";
                                            break;
                                        }
                                    default:
                                        break;
                                }
                            }
                        }
                        ws.Cell(indexRow, 7).Value = markedSign;
                        ws.Cell(indexRow, 8).Value = "0";
                        ws.Cell(indexRow, 9).Value = "4";
                        ws.Cell(indexRow, 10).Value = dsGlobalData.Tables["Goods"].Rows[i]["TypeGoodFPID"];
                        ws.Cell(indexRow, 11).Value = dsGlobalData.Tables["Goods"].Rows[i]["Barcode"];
                        ws.Cell(indexRow, 12).Value = string.Empty;
                        ws.Cell(indexRow, 13).Value = "1";
                        ws.Cell(indexRow, 14).Value = dsGlobalData.Tables["Goods"].Rows[i]["MeasureMain"];
                        ws.Cell(indexRow, 15).Value = string.Empty;
                        ws.Cell(indexRow, 16).Value = string.Empty;
                        ws.Cell(indexRow, 17).Value = string.Empty;
                        ws.Cell(indexRow, 18).Value = string.Empty;

                        indexRow++;
                    }
                    // The workbook is written only after every row is filled, so an exception on
                    // any row leaves no file behind.
                    wb.SaveAs(fileName);
                    AppLogs.MessageLog("Данные успешно экспортированы.", ELogStatus.Success, true);
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Возникла проблема при экспорте товаров. Обратитесь к специалисту.", ELogStatus.Success, false, true);
                return false;
            }
        }

        /// <summary>
        /// Maps VAT group codes 1 to 6 onto the values written in column 4; the mapping is not the
        /// identity (3 gives "5", 5 gives "3"), and any other code, such as 0, falls back to "6",
        /// the same as code 4.
        /// </summary>
        private string GetVatGroup(int VatGroupCode)
        {
            switch (VatGroupCode)
            {
                case 1:
                    return "1";
                case 2:
                    return "2";
                case 3:
                    return "5";
                case 4:
                    return "6";
                case 5:
                    return "3";
                case 6:
                    return "4";
                default:
                    return "6";
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Runs Dispose(true) and suppresses finalization, so the finalizer will not call
        /// Dispose(false) later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed)
            {
                // If disposing
                if (disposing)
                {
                }
                // Once set, any further Dispose call does nothing.
                disposed = true;
            }
        }

        /// <summary>
        /// Runs only when Dispose was never called, and then only with disposing false.
        /// </summary>
        ~ExchangeAtolExcel()
        {
            Dispose(false);
        }
        #endregion
    }
}
