/*
 * Lets the user pick an .xlsx workbook and reads its goods rows into listGood, matching each row
 * to TeltaRexData.Goods by article. It then shows those rows in a modal form and, if the user
 * confirms, writes each matched good's stock quantity back into the same file. ExportData runs the
 * steps in a fixed order: it stores pathImportFile, then OpenExcelOptions fills listGood, then the
 * form shows the list, and finally SaveExcel reopens the same path and reads listGood.
 */
using ClosedXML.Excel;
using LormeVan.BusinesLogic;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Transactions;
using System.Windows.Forms;


namespace LormeVan.DeviceManager.Exchanges.Farfor
{
    public class ExchangeFarfor : IDisposable
    {
        //options
        readonly ExchangeOptions exchange;
        private bool disposed = false;
        private string pathImportFile { get; set; }
        TeltaRexBindingList<FarforGood> listGood = new TeltaRexBindingList<FarforGood>();

        //Конструктор
        public ExchangeFarfor(ExchangeOptions exchange)
        {
            this.exchange = exchange;
        }

        //Обновление остатков
        public bool ExportData()
        {
            try
            {
                // When there are no goods at all, this returns true without showing any dialog.
                if (TeltaRexData.Goods.ToList().Count == 0)
                    return true;

                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Excel|*.xlsx|Все файлы|*.*";
                // Cancelling the file picker returns false, but cancelling the later form returns
                // true.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;

                pathImportFile = dlg.FileName;
                FileInfo fileInfo = new FileInfo(pathImportFile);

                // The extension check ignores case, so ".XLSX" passes. It runs before the
                // existence check, so a missing .xls path is reported as an unsupported type.
                if (!string.Equals(fileInfo.Extension, ".xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    AppLogs.MessageLog("Выбран не поддерживаемый тип файла. Выберите файл с расширением XLSX", ELogStatus.Error);
                    MessageBox.Show("Выбран не поддерживаемый тип файла. Выберите файл с расширением XLSX", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    return false;
                }

                if (!fileInfo.Exists)
                {
                    AppLogs.MessageLog("Файл по указанному пути не найден или не доступен.", ELogStatus.Error);
                    MessageBox.Show("Файл по указанному пути не найден или не доступен.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    return false;
                }

                // This must run before the form and SaveExcel, because both of them use the
                // listGood it builds.
                if (!OpenExcelOptions())
                {
                    MessageBox.Show("Возникли проблемы с открытием файла. Продолжение невозможно.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    return false;
                }

                fImportFarfor modalForm = new fImportFarfor(listGood);
                // Once the form has loaded, its handle is passed to user32 SetForegroundWindow to
                // raise the window.
                modalForm.Load += (s, e) => { NativeMethods.SetForegroundWindow(modalForm.Handle); };

                // Declining the form is logged as information and returns true, and the file is
                // left unchanged.
                if (modalForm.ShowDialog() != DialogResult.OK)
                {
                    AppLogs.MessageLog("Method [ExportData], Пользователь отказался от сохранения данных в файл", ELogStatus.Information);
                    return true;
                }

                if (!SaveExcel())
                    return false;

                AppLogs.MessageLog("Method [ExportData],Сохранение данных в файл прошло успешно", ELogStatus.Information, true);
                return true;
            }
            catch (Exception ex)
            {
                // Any unexpected exception is logged and turned into false, so the caller only
                // sees a bool.
                AppLogs.MessageLog(ex, "Method [ExportData]", ELogStatus.Error);
                return false;
            }
        }

        //Блок работы с EXCEL------------------------------------------------------------------------

        //Открытие файла Excel для последующего сохранения в него
        private bool OpenExcelOptions()
        {
            try
            {
                // The workbook is disposed before this method returns, so the file is not held
                // open while the form is shown; SaveExcel opens it again.
                using (var p = new XLWorkbook(pathImportFile))
                {
                    var sheet = p.Worksheets.First();
                    if (sheet == null)
                        return false;

                    // Data starts at row 5, under the header row 4, and runs to the last used row.
                    int cellRowNumber = sheet.LastRowUsed().RowNumber();

                    DataTable dt = new DataTable();
                    // Row 4, columns B to F, supplies the DataTable column names. Two identical
                    // non-empty headers make Columns.Add throw, which ends in the generic error
                    // branch.
                    string column1 = sheet.Cell(4, 2).GetValue<string>();
                    string column2 = sheet.Cell(4, 3).GetValue<string>();
                    string column3 = sheet.Cell(4, 4).GetValue<string>();
                    string column4 = sheet.Cell(4, 5).GetValue<string>();
                    string column5 = sheet.Cell(4, 6).GetValue<string>();

                    dt.Columns.Add(column1);
                    dt.Columns.Add(column2);
                    dt.Columns.Add(column3);
                    dt.Columns.Add(column4);
                    dt.Columns.Add(column5);

                    // A new list is created here, so each call starts from an empty list.
                    listGood = new TeltaRexBindingList<FarforGood>();
                    for (int row = 5; row <= cellRowNumber; row++)
                    {
                        string article = sheet.Cell(row, 2).GetValue<string>();
                        string name = sheet.Cell(row, 3).GetValue<string>();
                        // When TryParse fails it leaves 0, so a blank or text cell reads as 0.
                        // Parsing follows the current culture, so "1,5" gives 1.5 under a
                        // comma-decimal culture.
                        decimal.TryParse(sheet.Cell(row, 4).GetValue<string>(), out decimal quantity);
                        decimal.TryParse(sheet.Cell(row, 5).GetValue<string>(), out decimal price);
                        decimal.TryParse(sheet.Cell(row, 6).GetValue<string>(), out decimal ratio);

                        int idGood = 0;
                        decimal realQuantity = 0;
                        string codeGood = "";
                        // The first good with an equal article wins. Rows with no match keep Id 0,
                        // an empty code and realQuantity 0.
                        var good = TeltaRexData.Goods.FirstOrDefault(x => x.Article == article);
                        if (good != null)
                        {
                            idGood = good.ID;
                            realQuantity = good.Quantity;
                            codeGood = good.Code;
                        }

                        listGood.Add(new FarforGood
                        {
                            Id = idGood,
                            code = codeGood,
                            article = article,
                            name = name,
                            quantity = quantity,
                            price = price,
                            ratio = ratio,
                            realQuantity = realQuantity
                        });
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors are told apart by message text, so the Russian "file in use" text only
                // matches when the runtime's messages are in Russian.
                if (ex.Message.Contains("Extension 'xls' is not supported."))
                {
                    AppLogs.MessageLog("Выбран не поддерживаемый тип файла. Выберите файл с расширением XLSX", ELogStatus.Error);
                    return false;
                }

                if (ex.Message.Contains("Процесс не может получить доступ к файлу"))
                {
                    AppLogs.MessageLog("Возможно, файл открыт или занят другим приложением.", ELogStatus.Error);
                    return false;
                }

                // Every branch returns false, and ExportData then shows the same generic message
                // box.
                AppLogs.MessageLog("Возникла ошибка при открытии файла.", ELogStatus.Error);
                return false;
            }
        }
        //Сохранение файла Excel
        private bool SaveExcel()
        {
            try
            {
                using (var p = new XLWorkbook(pathImportFile))
                {
                    // Worksheet(1) is the first sheet by position, the same sheet OpenExcelOptions
                    // read.
                    var ws = p.Worksheet(1);
                    var artCells = ws.Column("B").CellsUsed().ToList();

                    // Skip(1) drops only the first used row. The other header rows are still
                    // visited, but they are written only if their column B text equals an article
                    // in the list.
                    foreach (IXLRow row in ws.RowsUsed().Skip(1).ToList())
                    {
                        string articleInFile = row.Cell(2).GetValue<string>();

                        // If the file repeats an article, every such row gets the first matching
                        // list entry.
                        var good = listGood.FirstOrDefault(g => g.article == articleInFile);

                        if (good != null)
                        {
                            // The stock quantity goes into column J. A row whose article had no
                            // match in Goods receives 0, and a row with no list entry keeps its
                            // old value.
                            row.Cell(10).Value = good.realQuantity;
                        }
                    }

                    // The changes overwrite the chosen file in place.
                    p.Save();
                }

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [SaveExcel]", ELogStatus.Error);
                return false;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// This only sets the disposed flag; no other state is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }
        ~ExchangeFarfor()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Holds the user32 import that ExportData uses to raise the modal form.
    /// </summary>
    public static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
