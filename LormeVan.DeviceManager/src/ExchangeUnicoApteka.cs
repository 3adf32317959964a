/*
 * Imports documents from DBF files in the exchange folder as operations, creating any goods not
 * yet known. ImportData checks the partner and the folder, asks for confirmation through
 * exchange.SetResponse, and then handles each DBF file in turn: it renames the file, reads one
 * byte to decide on text conversion, reads all rows over ODBC with GetDocument, and passes each
 * row to AddPosition, which finds or creates the good and appends an operation row. All rows of
 * one file are saved together with Operations.NewOperation, and MoveFile then moves the file to
 * Backup. bsGoods, dtProperties and methodsOperations are shared by every file in a run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Exchanges.UnicoApteka;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Keeps binding sources over the caller's Objects, Partners and Goods tables for the lookups
    /// done during an import.
    /// </summary>
    public class ExchangeUnicoApteka
    {
        #region Свойства, Поля

        /// <summary>
        /// объект операций с обменами
        /// </summary>
        private ExchangeOptions exchange;
        /// <summary>
        /// Compared with the byte read at offset 29 of each file; only a match switches on
        /// ConvertCodePage for goods names.
        /// </summary>
        private const long win1251 = 0xc9;
        /// <summary>
        /// строка подключения к базе DBF файлов
        /// </summary>
        private readonly string connectionDBF = "Driver={Microsoft dBase Driver (*.dbf)}; DriverId=533; SourceType=DBF; Exclusive=No; Collate=Machine; NULL=NO; DELETED=NO; BACKGROUNDFETCH=NO;";
        private BindingSource bsObjects;
        private BindingSource bsPartners;
        private BindingSource bsGoods;

        /// <summary>
        /// Методы обработки операций
        /// </summary>
        private MethodsOperations methodsOperations = new MethodsOperations();
        /// <summary>
        /// Loaded once and passed to every Good_v2.GetFind call in AddPosition.
        /// </summary>
        private DataTable dtProperties;

        /// Flag: Has Dispose already been called?
        private bool disposed = false;

        /// <summary>
        /// BindingSource(dsGlobalData, "Objects") binds to the named table as a data member of the
        /// DataSet.
        /// </summary>
        public ExchangeUnicoApteka(ExchangeOptions exchange, DataSet dsGlobalData)
        {
            this.exchange = exchange;
            bsObjects = new BindingSource(dsGlobalData, "Objects");
            bsPartners = new BindingSource(dsGlobalData, "Partners");
            bsGoods = new BindingSource(dsGlobalData, "Goods");
            dtProperties = Good_v2.GetAllProperties();
        }
        #endregion


        #region Методы
        /// <summary>
        /// Процедура начала импорта
        /// </summary>
        /// <returns></returns>
        public bool ImportData()
        {
            try
            {
                // The partner is checked before the folder, so when both are missing only the
                // partner warning appears.
                if (exchange.PartnerID == 0)
                {
                    AppLogs.MessageLog("Не указан партнёр для импортирования операции.", ELogStatus.Warning, true);
                    return false;
                }
                else if (!Directory.Exists(exchange.PathExchange))
                {
                    AppLogs.MessageLog("Указанный путь [" + exchange.PathExchange + "] для импорта файлов не найден", ELogStatus.Warning, true);
                    return false;
                }
                else
                {
                    string[] FileNames = Directory.GetFiles(exchange.PathExchange);
                    // An empty folder counts as success; a folder holding only non-DBF files also
                    // reaches the final success log, because the loop skips every file.
                    if (FileNames.Length == 0)
                    {
                        AppLogs.MessageLog("Нет файлов DBF для импорта.", ELogStatus.Success, true);
                        return true;
                    }
                    // A negative answer returns true, so the caller sees a cancelled import as a
                    // success.
                    if (!exchange.SetResponse("Будет выполнен импорт документов из " + exchange.Name + ". Желаете продолжить?", (int)DialogResult.OK)) return true;
                    // The object and partner are resolved once and shared by every file's
                    // OperationData.
                    Object_v2 ObjectItem = new Object_v2 { ID = exchange.ObjectID, bsDictionary = bsObjects };
                    ObjectItem.Find(string.Empty, exchange.ObjectID);
                    Partner_v2 PartnerItem = new Partner_v2 { ID = exchange.PartnerID };
                    PartnerItem.Find(bsPartners, "");
                    int fileIndex = 1;

                    foreach (var FullFileName in FileNames)
                    {
                        var FileUmk = new FileInfo(FullFileName);

                        if (!FileUmk.Extension.ToLower().Contains("dbf"))
                        {
                            continue;
                        }
                        // Files are renamed to a date plus a running index, e.g. the third DBF
                        // file on a run gives 2503153 style names; the index counts only DBF
                        // files, starting at 1 per run and skipping names already taken.
                        var fileName = DateTime.Now.ToString("yyMMdd") + fileIndex.ToString();
                        while (File.Exists(FileUmk.DirectoryName + "\\" + fileName + ".dbf") || File.Exists(exchange.PathExchange + "\\Backup\\" + fileName + ".dbf"))
                        {
                            fileIndex++;
                            fileName = DateTime.Now.ToString("yyMMdd") + fileIndex.ToString();
                        }
                        var modifiedFileSave = FileUmk.DirectoryName + "\\" + fileName + ".dbf";
                        //rename file
                        File.Move(FileUmk.FullName, modifiedFileSave);
                        // Moves the index past the name just used, so the next file starts from
                        // the following number.
                        fileIndex++;
                        long CodePage = 0;
                        // The file exists after the rename, so OpenOrCreate only opens it;
                        // ReadByte returns -1 when the file is shorter than 30 bytes, and -1 never
                        // equals win1251.
                        using (FileStream fs = new FileStream(modifiedFileSave, FileMode.OpenOrCreate))
                        {
                            fs.Seek(29, SeekOrigin.Begin);
                            CodePage = fs.ReadByte();
                        }
                        exchange.SetResponse("Состояние: обработка документа " + fileName);
                        var pos = GetDocument(modifiedFileSave, CodePage);
                        // A file that yields no rows, including one GetDocument failed to read, is
                        // skipped and left renamed in the folder.
                        if (pos.Count == 0)
                        {
                            continue;
                        }
                        // The key joins the first row's DocNumber, its DocDate as a short date
                        // string in the current culture, and FileUmk.Name, the file's name before
                        // renaming, with underscores; the same string becomes the operation GUID
                        // below.
                        var exist = Operations.GetExistDoc(pos[0].DocNumber + "_" + pos[0].DocDate.ToShortDateString() + "_" + FileUmk.Name);
                        if (exist)
                        {
                            // Declining skips the file but leaves it renamed in the exchange
                            // folder.
                            if (!exchange.SetResponse("Указанный файл [" + fileName + "] уже участвовал в операциях. Желаете его импортировать?", (int)DialogResult.OK))
                            {
                                continue;
                            }
                            ApplicationLog.AddRecord(AppLogs.MessageLog("Пользователь подтвердил импорт файла [" + fileName + "], который уже участвовал в операциях", ELogStatus.Warning, false), ELogStatus.Warning, "TeltaRex Commerce");
                        }
                        var operation = new OperationData
                        {
                            TypeOperation = 1,
                            Object = ObjectItem,
                            Partner = PartnerItem,
                            GUID = pos[0].DocNumber + "_" + pos[0].DocDate.ToShortDateString() + "_" + FileUmk.Name
                        };
                        var dtOperations = null as DataTable;
                        methodsOperations.GetDataTableOperations(ref dtOperations);
                        // One document number for the whole file, shared by every position.
                        int MaxDocNumber = Operations.MaxDocNumber(exchange.ObjectID, operation.TypeOperation);
                        // One timestamp for all positions of the file.
                        var CurrentDate = DateTime.Now;
                        foreach (var position in pos)
                        {
                            // If a good cannot be created, the run stops with false: earlier files
                            // stay imported, and this file stays renamed and unmoved with none of
                            // its rows saved.
                            if (!AddPosition(position, operation, dtOperations, MaxDocNumber, CurrentDate)) return false;
                        }
                        // An empty table ends the whole run with false, not just this file.
                        if (dtOperations.Rows.Count == 0)
                        {
                            AppLogs.MessageLog("Нет документов для импорта.", ELogStatus.Success, true);
                            return false;
                        }
                        exchange.SetResponse("Состояние: импортирование операций в базу");
                        if (!Operations.NewOperation(dtOperations)) return false;
                        // The file is moved only after a successful save, and it is moved under
                        // its new name.
                        MoveFile(fileName, modifiedFileSave);
                    }

                    ApplicationLog.AddRecord(AppLogs.MessageLog("Выполнен импорт документов из файлов DBF (Юнико Аптека)", ELogStatus.Success, true), ELogStatus.Success, "TeltaRex Commerce");
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Возникла проблема при импорте документов из файлов DBF (Юнико Аптека). Обратитесь к специалисту.", ELogStatus.Error, true, true);
                return false;
            }
        }

        /// <summary>
        /// Перемещаем обработанный файл
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="filePath"></param>
        public void MoveFile(string fileName, string filePath)
        {
            try
            {
                var fileInfo = new FileInfo(filePath);

                if (!fileInfo.Exists) return;

                // Backup sits under PathExchange, the same folder the rename loop checks, which
                // keeps new names from clashing with names already backed up.
                string mainBackupDir = exchange.PathExchange + "\\Backup\\";

                var dirInfo = new DirectoryInfo(mainBackupDir);
                if (!dirInfo.Exists) dirInfo.Create();

                if (fileInfo.Exists) fileInfo.MoveTo(mainBackupDir + fileName + ".dbf");

            }
            catch (Exception ex)
            {
                // A failed move is only logged; ImportData goes on to the next file.
                AppLogs.MessageLog(ex, string.Empty, ELogStatus.Success, false, true);
            }
        }

        #endregion


        #region Private Members

        /// <summary>
        /// Добавляет позицию в таблицу операций
        /// </summary>
        /// <param name="position"></param>
        /// <param name="opData"></param>
        /// <param name="dtOperations"></param>
        /// <param name="MaxDocNumber"></param>
        /// <param name="currentDate"></param>
        /// <returns></returns>
        private bool AddPosition(UnicoAptekaDocument position, OperationData opData, DataTable dtOperations, int MaxDocNumber, DateTime currentDate)
        {
            Good_v2 pNewGood = new Good_v2 { bsDictionary = bsGoods };
            // A good is looked up first by its code, and by barcode only when the code lookup
            // fails.
            var finded = pNewGood.GetFind(position.GoodCode, dtProperties);
            if (!finded)
                finded = pNewGood.GetFind(position.Barcode, dtProperties);
            if (!finded)
            {
                // A new good takes the file's code, or GetMaxCode when that code is blank, and the
                // file's name as both its display and print name.
                pNewGood.Code = string.IsNullOrWhiteSpace(position.GoodCode) ? pNewGood.GetMaxCode() : position.GoodCode;
                pNewGood.DisplayName = position.GoodName;
                pNewGood.PrintName = position.GoodName;
                pNewGood.Barcode = position.Barcode;
                pNewGood.PriceIn = position.PriceIn;
                pNewGood.GoodProperty = new GoodProperty();

                // A null from AddGood ends this file and, through ImportData, the whole run.
                if (pNewGood.AddGood() == null)
                {
                    AppLogs.MessageLog("Не удалось создать товар [" + position.GoodName + "] из документа.", ELogStatus.Warning, true);
                    return false;
                }
            }
            else
            {
                // For a known good, only a changed PriceIn is written, into price group 1; an
                // equal price causes no update.
                if (pNewGood.PriceIn != position.PriceIn)
                {
                    pNewGood.PriceGroupID = 1;
                    pNewGood.UpdateInsertPrice(position.PriceIn);
                }
            }

            Operation pNewLine = new Operation
            {
                Good = pNewGood,
                GroupID = pNewGood.GroupID,
                GoodID = pNewGood.ID,
                PriceIn = position.PriceIn,
                Quantity = position.Quantity
            };
            // A throwaway running sum, new for each position.
            decimal tmpSumLine = 0;

            // The good's ID is passed both inside pNewLine and as its own argument; the partner
            // comes from opData and the prefix from the object resolved in ImportData.
            methodsOperations.AddRowTableOperations(dtOperations
                , ref tmpSumLine
                , pNewLine
                , MaxDocNumber
                , opData.TypeOperation
                , opData.Object.ID
                , pNewLine.Quantity
                , opData.Object.DocPrefix
                , opData.Partner.ID
                , currentDate
                , pNewLine.Good.ID
                , GetSign.SignDoc(opData.TypeOperation, 0, pNewLine.TypeID)
                , 0
                , 0, "Импортировано из файла DBF (Юнико Аптека)"
                , opData
                , true, 1);
            return true;
        }
        /// <summary>
        /// Scans the reader's schema rows for an exact, case-sensitive ColumnName match;
        /// GetDocument uses it to choose between alternative column spellings.
        /// </summary>
        private bool HasColumn(OdbcDataReader reader, string columnName)
        {
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                if (row["ColumnName"].ToString() == columnName)
                    return true;
            }
            return false; //Still here? Column not found.
        }

        /// <summary>
        /// Конвертирует кодировку с кириллической в класическую усскую
        /// </summary>
        /// <param name="Text">Исходный текст</param>
        /// <returns></returns>
        private string ConvertCodePage(string Text)
        {
            // Encodes the text with code page 866, passes the bytes through Encoding.Convert with
            // 1251 as both source and target, and decodes the result with Encoding.Default.
            return Encoding.Default.GetString(Encoding.Convert(Encoding.GetEncoding(1251), Encoding.GetEncoding(1251), Encoding.GetEncoding(866).GetBytes(Text)));
        }
        /// <summary>
        /// Получить докуменыт из файла DBF
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="codePage"></param>
        /// <returns></returns>
        private List<UnicoAptekaDocument> GetDocument(string filePath, long codePage)
        {
            // The list is filled in file order and comes back empty on any failure, so callers
            // cannot tell an empty file from an unreadable one.
            var doc = new List<UnicoAptekaDocument>();

            try
            {
                using (var cn = new OdbcConnection(connectionDBF))
                {
                    cn.Open();
                    var cmd = cn.CreateCommand();
                    // The full path is placed in brackets as the table name.
                    cmd.CommandText = "SELECT * FROM [" + filePath + "]";
                    var reader = cmd.ExecuteReader();
                    if (!reader.HasRows)
                        return doc;

                    // Missing alternative columns make GetOrdinal throw, which lands in the catch
                    // and yields an empty list.
                    int indexDocNumber = HasColumn(reader, "N_NAKL") ? reader.GetOrdinal("N_NAKL") : reader.GetOrdinal("N_NACL");
                    int indexDocDate = HasColumn(reader, "D_NAKL") ? reader.GetOrdinal("D_NAKL") : reader.GetOrdinal("D_NACL");
                    // CODE is optional: without it the index is -1, and every position gets an
                    // empty GoodCode.
                    int indexGoodCode = HasColumn(reader, "CODE") ? reader.GetOrdinal("CODE") : -1;
                    int indexGoodName = reader.GetOrdinal("NAME");
                    int indexBarcode = HasColumn(reader, "SCANCODE") ? reader.GetOrdinal("SCANCODE") : reader.GetOrdinal("SCANCOD");
                    int indexQuantity = reader.GetOrdinal("QUANTITY");
                    // NAME, QUANTITY and PRICE_NAKE have no alternative spelling, so a file
                    // without any one of them yields no positions.
                    int indexPrice = reader.GetOrdinal("PRICE_NAKE");

                    while (reader.Read())
                    {
                        // Date, quantity and price are read as strings and parsed with the current
                        // culture; a failed parse gives DateTime.MinValue or 0 instead of an
                        // error.
                        DateTime.TryParse(reader.GetString(indexDocDate), out DateTime docDate);
                        decimal.TryParse(reader.GetString(indexQuantity), out decimal quantity);
                        decimal.TryParse(reader.GetString(indexPrice), out decimal price);
                        string barcode = reader.GetValue(indexBarcode).ToString();
                        string code = string.Empty;
                        if (indexGoodCode >= 0)
                            code = reader.GetValue(indexGoodCode).ToString();

                        string name = reader.GetString(indexGoodName);
                        // Only the goods name is converted; the document number, code and barcode
                        // are kept as read.
                        if (codePage == win1251)
                        {
                            name = ConvertCodePage(name);
                        }

                        var position = new UnicoAptekaDocument
                        {
                            DocNumber = reader.GetString(indexDocNumber),
                            DocDate = docDate,
                            GoodCode = code,
                            GoodName = name,
                            Barcode = barcode,
                            Quantity = quantity,
                            PriceIn = price
                        };
                        doc.Add(position);
                    }

                    return doc;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [ExchangeUnicoApteka.GetDocument]", ELogStatus.Error, false, false);
                return new List<UnicoAptekaDocument>();
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Runs Dispose(true) and suppresses finalization, so the finalizer will not run
        /// Dispose(false) afterwards.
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
        ~ExchangeUnicoApteka()
        {
            Dispose(false);
        }

        #endregion
    }
}
