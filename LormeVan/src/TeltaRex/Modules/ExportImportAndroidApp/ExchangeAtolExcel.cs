/*
 * Moves goods and sales between the application's data and Excel workbooks through ClosedXML.
 * ExportGoods writes every row of the Goods table to an 18-column sheet and saves it where the
 * user chooses in a save dialog. ImportData walks a folder of .xlsx files. For each file, ReadFile
 * loads its rows into the shared dtSource table, InsertOperations turns those rows into one
 * document of operations saved inside a transaction, and MoveFile shifts the processed file into a
 * Backup subfolder. CreateTable must run before ReadFile because dtSource is null until then, and
 * ImportData calls it first.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FormsOperations;
using ClosedXML.Excel;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Transactions;
using System.IO;

namespace LormeVan.TeltaRex.Modules.ExportImportAndroidApp
{
    public class ExchangeAtolExcel : IDisposable
    {
        /// <summary>
        /// Created once in the constructor and reused, so every ExportGoods call opens a dialog
        /// with the same .xlsx defaults.
        /// </summary>
        SaveFileDialog sfdExportAtol;
        /// <summary>
        /// Shared data set. Export reads ID, Code, PrintName, PriceOut, VatGroupCode, Barcode,
        /// TypeGoodFPID and MeasureMain from its Goods table, and InsertOperations looks goods up
        /// there by Code and reads their ID.
        /// </summary>
        private DataSet dsGlobalData;

        /// <summary>
        /// Идентификатор текущего объекта
        /// </summary>
        private int ObjectID { get; set; }

        /// <summary>
        /// Префикс текущего объекта
        /// </summary>
        private string ObjectDocPrefix { get; set; }

        /// <summary>
        /// Holds all goods properties, loaded once in the constructor. ExportGoods overwrites its
        /// Filter for each good, so after an export it still shows the last good's properties.
        /// </summary>
        private BindingSource bsGoodProperty;
        /// <summary>
        /// Staging table for the file being imported. ReadFile clears and refills it for each file
        /// and InsertOperations reads whatever it holds, so the two must run in that order for each
        /// file.
        /// </summary>
        private DataTable dtSource;

        /// <summary>
        /// Конструктор зполняет glцбальные переменные, кторые необходимы для экспорта
        /// </summary>
        /// <param name="dsGlobalData">DataSet с информацией всех объектов</param>
        public ExchangeAtolExcel(DataSet dsGlobalData, int ObjectID = 0, string ObjectDocPrefix = "")
        {
            this.dsGlobalData = dsGlobalData;
            // ObjectID and ObjectDocPrefix default to 0 and an empty string, which only matters on
            // import. InsertOperations passes both into every operation row and uses ObjectID to
            // get the document number.
            this.ObjectID = ObjectID;
            this.ObjectDocPrefix = ObjectDocPrefix;
            sfdExportAtol = new SaveFileDialog();
            sfdExportAtol.DefaultExt = "xlsx";
            sfdExportAtol.Filter = "Excel|*.xlsx|Все файлы|*.*";
            sfdExportAtol.FilterIndex = 1;
            bsGoodProperty = new BindingSource();
            // Properties are fetched once here, so ExportGoods does not see changes made after
            // construction.
            bsGoodProperty.DataSource = Good_v2.GetAllProperties();
        }

        /// <summary>
        /// All three columns get DataTable's default string type, so the decimals ReadFile assigns
        /// are stored as text and InsertOperations converts them back with Convert.ToDecimal.
        /// </summary>
        private void CreateTable()
        {
            dtSource = new DataTable("ImportData");
            dtSource.Columns.Add("Code");
            dtSource.Columns.Add("Quantity");
            dtSource.Columns.Add("Price");
        }

        public bool ImportData(string PathImportFolder)
        {
            // A missing folder is reported as a warning and returns false before dtSource is
            // created.
            if (!Directory.Exists(PathImportFolder))
            {
                AppLogs.MessageLog(String.Format("Указанный путь [{0}] для импорта файлов не найден", PathImportFolder),ELogStatus.Warning,true);
                return false;
            }

            // Recreated on each call so that ReadFile always has a table to clear.
            CreateTable();
            int countImported = 0;

            string[] files = Directory.GetFiles(PathImportFolder);
            foreach (var item in files)
            {
                FileInfo fInfoFile = new FileInfo(item);
                // Extension includes the dot, e.g. ".xlsx", which passes this check. Files such as
                // .xls or .csv are passed over without a message.
                if (!fInfoFile.Extension.Contains("xlsx"))
                {
                    continue;
                }

                int readingResult = ReadFile(item);
                // Zero means either an empty sheet or a read error that ReadFile has already
                // logged. The file stays in place and is not counted.
                if (readingResult == 0)
                {
                    continue;
                }

                // Проверка существующих документов. Загрузка операций
                if (Operations.GetExistNote(Path.GetFileNameWithoutExtension(fInfoFile.Name)))
                {
                    // The file name without extension is the key, and InsertOperations stores that
                    // same name as each operation's note. A name already used prompts the user: No
                    // leaves the file unimported in the folder, while Yes logs the override and
                    // proceeds.
                    if (MessageBox.Show(String.Format("Указанный файл [{0}] уже участвовал в операциях. Желаете его импортировать?", fInfoFile.Name), "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ApplicationLog.AddRecord(AppLogs.MessageLog(String.Format("Пользователь подтвердил импорт файла [{0}], который уже участвовал в операциях", fInfoFile.Name), ELogStatus.Warning, false), ELogStatus.Warning, "TeltaRex Commerce");
                    }
                    else
                    {
                        continue;
                    }
                }
                
                //  InsertOperations. Если false, то выход
                if (!InsertOperations(fInfoFile.Name)) return false;

                // Перемещение обработанного файла
                MoveFile(fInfoFile.Name, item, fInfoFile.DirectoryName);

                // Reached only when InsertOperations succeeded. A failure returns false at once,
                // leaving earlier files imported and moved and later ones untouched. The count
                // rises even if MoveFile failed, because MoveFile logs its errors and does not
                // rethrow them.
                countImported++;
            }

            // The summary is shown to the user either way, and the method still returns true when
            // no file was imported.
            if (countImported > 0) AppLogs.MessageLog(String.Format("Выполнен импорт операций [{0}] из файла от АТОЛ(ньюджер)", countImported), ELogStatus.Information, true);
            else AppLogs.MessageLog("Нет успешно обработанных файлов", ELogStatus.Information, true);

            return true;
        }

        /// <summary>
        /// Moves the file into a Backup folder beside it, creating the folder first, and FileName
        /// becomes its name there. Any exception is logged and not rethrown, so the file then stays
        /// where it was. One example is FileInfo.MoveTo throwing because Backup already holds a
        /// file of that name.
        /// </summary>
        public void MoveFile(string FileName, string FilePath, string PathDirectory)
        {
            try
            {
                FileInfo fInfoFile = new FileInfo(FilePath);
                if (!fInfoFile.Exists) return;
                string backupPath = PathDirectory + @"\Backup\";
                DirectoryInfo diFilesBackup = new DirectoryInfo(backupPath);
                if (!diFilesBackup.Exists) diFilesBackup.Create();

                if (fInfoFile.Exists) fInfoFile.MoveTo(backupPath + FileName);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
            }
        }

        /// <summary>
        /// Turns dtSource into one document: each row with a known code becomes an operation
        /// sharing DocNumber, ObjectID, ObjectDocPrefix, DefaultClient and the current time. The
        /// file name without extension goes in as the note. All rows are then saved together.
        /// </summary>
        private bool InsertOperations(string FileName)
        {
            MethodsOperations mOper = new MethodsOperations();
            DataTable dtOperations = null;
            // Fills dtOperations by reference with the operations table that AddRowTableOperations
            // appends to and NewOperation saves.
            mOper.GetDataTableOperations(ref dtOperations);

            BindingSource bsSource = new BindingSource();
            bsSource.DataSource = dtSource;

            BindingSource bsGoods = new BindingSource();
            bsGoods.DataSource = dsGlobalData.Tables["Goods"];

            // A single number is fetched before the loop, so every row from the file lands in the
            // same document.
            int DocNumber = Operations.MaxDocNumber(ObjectID, 1);
            // Passed by reference on every call, so all rows of the document share this one
            // running value.
            decimal RoundSum = 0;

            // The configured value is converted to an int here, and a non-numeric value makes
            // Convert.ToInt32 throw before any row is added.
            int DefaultClient = Convert.ToInt32(Configuration.GetRecord("DefaultClient"));

            foreach (DataRowView item in bsSource)
            {
                Operation oper = new Operation();

                //Поиск товара. Если не найден, переход к следующей строке
                int PosGoods = bsGoods.Find("Code", item["Code"].ToString());
                // Codes with no matching good are skipped without a message and produce no
                // operation.
                if (PosGoods == -1)
                {
                    continue;
                }

                // Find only returns an index, so moving Position makes Current the matched good
                // whose ID is read next.
                bsGoods.Position = PosGoods;

                oper.GoodID = Convert.ToInt32(((DataRowView)bsGoods.Current)["ID"]);
                oper.Quantity = Convert.ToDecimal(item["Quantity"]);
                // Quantity and Price come back from dtSource as strings, e.g. "2.5" and "100", and
                // are parsed with the current culture.
                oper.PriceOut = Convert.ToDecimal(item["Price"]);

                mOper.AddRowTableOperations(dtOperations, ref RoundSum, oper, DocNumber,
                    2, ObjectID, oper.Quantity, ObjectDocPrefix, DefaultClient, DateTime.Now,
                    0, 0, 0, 0, Path.GetFileNameWithoutExtension(FileName), null, false);
            }

            // INSERT RESULTSET
            using (TransactionScope scope = TransactionBuilder.CreateReadUncommitted())
            {
                // Returning before scope.Complete() disposes an uncompleted scope, which rolls the
                // insert back. ImportData then stops.
                if (!(Operations.NewOperation(dtOperations))) return false;

                ApplicationLog.AddRecord("Выполнен импорт операции из файла от АТОЛ(ньюджер)", ELogStatus.Information, "TeltaRex Commerce");

                // Complete marks the scope to commit when the using block disposes it, so the log
                // record is written inside the same transaction.
                scope.Complete();
            }

            return true;
        }

        /// <summary>
        /// Loads the first worksheet into dtSource and returns the number of rows read; on an error
        /// it logs and returns 0.
        /// </summary>
        private int ReadFile(string FilePath)
        {
            int countImported = 0;
            try
            {
                // Clearing first keeps rows of the previous file out of this one.
                dtSource.Clear();

                BindingSource bsSource = new BindingSource();
                bsSource.DataSource = dtSource;

                using (var workbook = new XLWorkbook(FilePath))
                {
                    IXLWorksheet worksheet = workbook.Worksheets.Worksheet(1);
                                        
                    foreach (var item in worksheet.Rows())
                    {
                        // A row whose first cell contains the header text is skipped wherever it
                        // appears. The first row with an empty first cell ends reading, so rows
                        // below a gap are ignored.
                        if (item.Cell(1).Value.ToString().Contains("Код товара")) continue;
                        if (String.IsNullOrWhiteSpace(item.Cell(1).Value.ToString()))
                        {
                            break;
                        }

                        DataRowView drvRow = (DataRowView)bsSource.AddNew();
                        drvRow["Code"] = item.Cell(1).Value.ToString();
                        // Column 4 supplies quantity and column 5 price, and columns 2 and 3 are
                        // not read. A failed parse leaves 0, so a quantity cell "abc" imports as
                        // 0.
                        decimal.TryParse(item.Cell(4).Value.ToString(), out decimal quantity);
                        drvRow["Quantity"] = quantity;
                        decimal.TryParse(item.Cell(5).Value.ToString(), out decimal price);
                        drvRow["Price"] = price;
                        countImported++;
                    }
                    // Commits the row still pending from the last AddNew. Without it, that row
                    // would not count as part of the table.
                    bsSource.EndEdit();
                    return countImported;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return 0;
            }
        }


        /// <summary>
        /// Метод экспорта товаров в файл Excel
        /// </summary>
        /// <returns>true если все выполнено успешно, false если в результате выполнения метода каике-либо действия прервались</returns>
        public bool ExportGoods()
        {
            try
            {
                using (var workbook = new XLWorkbook())
                {
                    // Создаем шапку таблицы
                    var worksheet = workbook.Worksheets.Add("Goods");
                    worksheet.Cell(1, 1).Value = "Код товара";
                    worksheet.Cell(1, 2).Value = "Наименование товара";
                    worksheet.Cell(1, 3).Value = "Цена";
                    worksheet.Cell(1, 4).Value = "Ставка НДС";
                    worksheet.Cell(1, 5).Value = "Изменение цены";
                    worksheet.Cell(1, 6).Value = "Весовой товар";
                    worksheet.Cell(1, 7).Value = "Признак маркированного товара";
                    worksheet.Cell(1, 8).Value = "Система налогообложения";
                    worksheet.Cell(1, 9).Value = "Способ предмета расчета";
                    worksheet.Cell(1, 10).Value = "Признак предмета расчета";
                    worksheet.Cell(1, 11).Value = "Штрихкод";
                    worksheet.Cell(1, 12).Value = "Секция";
                    worksheet.Cell(1, 13).Value = "ID единицы измерения";
                    worksheet.Cell(1, 14).Value = "Единица измерения";
                    worksheet.Cell(1, 15).Value = "ID поставщика";
                    worksheet.Cell(1, 16).Value = "Наименование поставщика";
                    worksheet.Cell(1, 17).Value = "ИНН поставщика";
                    worksheet.Cell(1, 18).Value = "Телефон поставщика";

                    //Заполняем даннцми
                    int i = 2;

                    // z indexes Goods rows and i indexes sheet rows, which start at 2 under the
                    // header, so Goods row 0 lands on sheet row 2.
                    for (int z = 0; z <= (dsGlobalData.Tables["Goods"].Rows.Count - 1); z++)
                    {
                        int GoodID = Convert.ToInt32(dsGlobalData.Tables["Goods"].Rows[z]["ID"]);
                        string MaxLevel = "0";
                        string printName = dsGlobalData.Tables["Goods"].Rows[z]["PrintName"].ToString();
                        // ОРАНИЧЕНИЕ В АТОЛ 128 Символов
                        printName = printName.Length > 128 ? printName.Substring(0, 127) : printName;

                        worksheet.Cell(i, 1).Value = dsGlobalData.Tables["Goods"].Rows[z]["Code"]; // Код товара
                        worksheet.Cell(i, 2).Value = printName; // Наименование товара
                        worksheet.Cell(i, 3).Value = dsGlobalData.Tables["Goods"].Rows[z]["PriceOut"]; // Цена
                        worksheet.Cell(i, 4).Value = GetVatGroup(Convert.ToInt32(dsGlobalData.Tables["Goods"].Rows[z]["VatGroupCode"])); // Ставка НДС
                        worksheet.Cell(i, 5).Value = "1"; // Изменение цены
                        // A barcode containing "wc" writes "16", any other barcode "0".
                        worksheet.Cell(i, 6).Value = dsGlobalData.Tables["Goods"].Rows[z]["Barcode"].ToString().Contains("wc") ? "16" : "0"; //Весовой товар
                        // GoodID comes from the same Goods row, so the filter selects that good's
                        // type-10 properties. Only exactly one match is used, and no match, a
                        // non-numeric value or any sub-type other than the three listed leaves
                        // MaxLevel at "0".
                        bsGoodProperty.Filter = String.Format("GoodID = {0} AND TypeID = 10",GoodID);
                        if (bsGoodProperty.Count == 1)
                        {
                            if (int.TryParse(((DataRowView)bsGoodProperty.Current)["Value"].ToString(), out int goodSubType ))
                            {
                                switch ((EGoodSubType)goodSubType)
                                {
                                    case EGoodSubType.Alcohol:
                                    case EGoodSubType.Tabacco:
                                    case EGoodSubType.Shoes:
                                        {
                                            MaxLevel = "5";
                                            break;
                                        }
                                }
                            }
                        }
                        worksheet.Cell(i, 7).Value = MaxLevel; //Признак маркированного товара
                        worksheet.Cell(i, 8).Value = "0"; // Система налогообложения
                        worksheet.Cell(i, 9).Value = "4"; //Способ предмета расчета
                        worksheet.Cell(i, 10).Value = dsGlobalData.Tables["Goods"].Rows[z]["TypeGoodFPID"]; //Признак предмета расчета
                        worksheet.Cell(i, 11).Value = dsGlobalData.Tables["Goods"].Rows[z]["Barcode"]; // Штрихкод
                        worksheet.Cell(i, 12).Value = String.Empty; // Секция
                        worksheet.Cell(i, 13).Value = "1"; // ID единицы измерения
                        worksheet.Cell(i, 14).Value = dsGlobalData.Tables["Goods"].Rows[z]["MeasureMain"]; // Единица измерения
                        worksheet.Cell(i, 15).Value = String.Empty; // ID поставщика
                        worksheet.Cell(i, 16).Value = String.Empty; // Наименование поставщика
                        worksheet.Cell(i, 17).Value = String.Empty; // ИНН поставщика
                        worksheet.Cell(i, 18).Value = String.Empty; // Телефон поставщика
                        i++;
                    }

                    // The dialog appears only after the whole sheet is built, and cancelling
                    // returns false without saving or logging.
                    if (!(sfdExportAtol.ShowDialog() == DialogResult.OK)) return false;
                    workbook.SaveAs(sfdExportAtol.FileName);
                }
                AppLogs.MessageLog("Данные успешно экспортированы.", ELogStatus.Information, true);
                return true;

            }
            catch (Exception ex)
            {
                // Any exception, whether from reading the tables or from SaveAs, is logged with a
                // message and returns false.
                AppLogs.MessageLog(ex, "Возникла проблема при сохранении отчета. Обратитесь к специалисту.");
                return false;
            }
        }


        /// <summary>
        /// Метод автоматического расчета индетефикатора ставки ндс для АТОЛ
        /// </summary>
        /// <param name="VatGroupCode">Внутренний код ставки НДС</param>
        /// <returns>Внешний код</returns>
        private string GetVatGroup(int VatGroupCode)
        {
            // Maps internal codes to the codes written to the sheet, e.g. 3 gives "5" and 5 gives
            // "3". Any code outside 1 to 6 yields "6", the same as code 4.
            switch (VatGroupCode)
            {
                case 1:
                    {
                        return "1";
                    }
                case 2:
                    {
                        return "2";
                    }
                case 3:
                    {
                        return "5";
                    }
                case 4:
                    {
                        return "6";
                    }
                case 5:
                    {
                        return "3";
                    }
                case 6:
                    {
                        return "4";
                    }
                default:
                    return "6";
            }
        }


        #region IDisposable
        /// <summary>
        /// Standard dispose pattern with nothing to release. The flag only makes repeated calls do
        /// nothing.
        /// </summary>
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                }

                disposed = true;
            }
        }

        ~ExchangeAtolExcel()
        {
            // The finalizer calls Dispose(false), which only sets the flag.
            Dispose(false);
        }
        #endregion
    }
}
