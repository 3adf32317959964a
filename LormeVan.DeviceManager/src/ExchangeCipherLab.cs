/*
 * Moves data between the application and a CipherLab data terminal through a COM component, which
 * is created by ProgID and called through late binding. ExportData sends goods record by record,
 * optionally filtered by group. ImportData reads barcode and quantity records into a new purchase
 * operation and then saves it. Both follow one order: LoadFP creates or reuses the component,
 * Connection initializes it and attaches using settings from ExchangeOptions, the data calls run,
 * and Disconnection detaches and releases it.
 */
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using System;
using System.Linq;

namespace LormeVan.DeviceManager
{
    public class ExchangeCipherLab : IDisposable
    {
        /// <summary>
        /// Type resolved from the component's ProgID; together with FPC it marks the component as
        /// loaded, so LoadFP skips creation when both are set.
        /// </summary>
        private Type FPObject;
        /// <summary>
        /// Late-bound component instance; device calls and Field1–Field4 access are resolved at
        /// runtime, so a wrong member fails only when called, as an exception caught by the
        /// callers' handlers.
        /// </summary>
        private dynamic FPC;
        /// <summary>
        /// Supplies port, speed, cradle flag, groups, partner and object IDs, and also receives
        /// status text and confirmation prompts through SetResponse.
        /// </summary>
        private readonly ExchangeOptions exchange;
        private MethodsOperations methodsOperations = new MethodsOperations();

        public ExchangeCipherLab(ExchangeOptions exchange)
        {
            this.exchange = exchange;
        }

        #region Работа с устройством

        /// <summary>
        /// Загрузка компоненты для обмена
        /// </summary>
        private bool LoadFP()
        {
            try
            {
                if (FPObject != null && FPC != null)
                    return true;

                // GetTypeFromProgID returns null rather than throwing when the ProgID is not
                // registered, which the next check handles.
                FPObject = Type.GetTypeFromProgID("AddIn.CipherLab");

                if (FPObject == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера CipherLab (ScanCode).", ELogStatus.Error, true);
                    return false;
                }

                FPC = Activator.CreateInstance(FPObject);

                if (FPC == null)
                {
                    AppLogs.MessageLog("CipherLab (ScanCode). Не удается создать объект компоненты.", ELogStatus.Error, true);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Matching is on the message text; when it contains this code the log adds a note
                // about driver bitness, otherwise a generic message is logged, and both paths
                // return false.
                if (ex.Message.Contains("80040154"))
                {
                    AppLogs.MessageLog(ex, $"CipherLab (ScanCode). Не удаётся создать объект компоненты, вероятно установлен x64 драйвер, а ведь в базе знаний указано использовать x86(32) драйвер.", ELogStatus.Critical, true, false);
                    return false;
                }

                AppLogs.MessageLog(ex, Resources.Lang.НепредвиденнаяОшибкаНеУдаетсяСоздатьОбъектКомпоненты, ELogStatus.Critical, true, false);
                return false;
            }
        }

        /// <summary>
        /// Converts a baud rate to the component's speed code: 115200→1, 57600→2, 38400→3, 19200→4,
        /// 9600→5; any other rate, e.g. 4800, falls back to 1, the same as 115200.
        /// </summary>
        private int GetBitrate(int baudRate)
        {
            switch (baudRate)
            {
                case 115200: return 1;
                case 57600: return 2;
                case 38400: return 3;
                case 19200: return 4;
                case 9600: return 5;
                default: return 1;
            }
        }

        /// <summary>
        /// Подключение к устройству
        /// </summary>
        private bool Connection()
        {
            try
            {
                // OleInitial comes before the properties are set and before OleAttach;
                // Disconnection undoes these with OleDeattach and OleRealize.
                FPC.OleInitial();
                // Drops the first three characters of the port name, so "COM4" gives 4; a failed
                // parse leaves port 0, and a name shorter than three characters makes Substring
                // throw, which the catch turns into false.
                int.TryParse(exchange.ComNumber.Substring(3), out int port);

                FPC.Port = port;
                FPC.Bitrate = GetBitrate(exchange.BaudRate);
                FPC.IrDA = Convert.ToInt32(exchange.IsCradle);
                FPC.Delay = 300;
                FPC.DelimiterBase = 59; // ;
                FPC.DelimiterDoc = 59; // ;

                // Only a result of 1 counts as attached; callers then log ErrorCode and
                // ErrorDescription from the component.
                return (int)FPC.OleAttach() == 1;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [ExchangeCipherLab.Connection]", ELogStatus.Error, false, false);
                return false;
            }
        }

        /// <summary>
        /// Отключение от устройства
        /// </summary>
        private void Disconnection()
        {
            // Detaches first, then releases, reversing the order used in Connection; any exception
            // here propagates to the caller.
            FPC.OleDeattach();
            FPC.OleRealize();
        }

        /// <summary>
        /// Проверка окончания обмена
        /// </summary>
        private bool OleFinish() => FPC.OleFinish() == 1;

        /// <summary>
        /// Вывод хода обработки данных на индикатор устройства
        /// </summary>
        /// <param name="count">Количество обработанных записей</param>
        /// <param name="flag">Тип индикации данных</param>
        private void OleShowProgress(int count, int flag = 0) => FPC.OleShowProgress(flag, count);

        /// <summary>
        /// Получить количество данных пришедших на ТСД
        /// </summary>
        private int OleDataCount() => FPC.OleDataCount(0);

        /// <summary>
        /// Получить данные с ТСД
        /// </summary>
        private int OleGetData() => FPC.OleGetData(0);

        /// <summary>
        /// Отправить данные в ТСД
        /// </summary>
        /// <param name="good">Товар</param>
        /// <param name="barcode">Штрихкод</param>
        private bool OlePutRecord(Good_v3 good, string barcode)
        {
            // Goods without a barcode are skipped but reported as sent, so ExportData counts them
            // in CountExport and in the progress display.
            if (string.IsNullOrWhiteSpace(barcode))
                return true;

            // Semicolons are removed because ';' is the field delimiter set in Connection, and
            // line breaks become spaces; "\r\n" is replaced first so it yields one space, not two,
            // and a 95-character name is then cut to its first 80.
            var name = good.DisplayName.Replace(";", "").Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
            name = name.Length > 80 ? name.Substring(0, 80) : name;

            exchange.SetResponse($"Отправка товара [{name}]({barcode})");

            FPC.Field1 = barcode;
            FPC.Field2 = name;
            FPC.Field3 = good.PriceOut.ToString();
            FPC.Field4 = good.Quantity.ToString();

            int result = FPC.OlePutRecord(1);

            // Results 39 and 40 are logged with the device error but still return true, so the
            // export continues and counts the item; any other result below 1 returns false.
            if (result == 39 || result == 40)
            {
                AppLogs.MessageLog($"{exchange.Name}. Отправка товара. Ответ устройства:\n[{FPC.ErrorCode}] {FPC.ErrorDescription}", ELogStatus.Error);
                return true;
            }

            if (result < 1)
            {
                AppLogs.MessageLog($"{exchange.Name}. Отправка товара. Ответ устройства:\n[{FPC.ErrorCode}] {FPC.ErrorDescription}", ELogStatus.Error);
                return false;
            }

            return true;
        }
        #endregion 

        #region Работа с обменом

        /// <summary>
        /// Экспорт данных в ТСД
        /// </summary>
        public bool ExportData()
        {
            try
            {
                // A false answer to the prompt ends the method with true, before the component is
                // loaded or any device call is made.
                if(!exchange.SetResponse($"Будет выполнен экспорт товаров в [{exchange.Name}] (База 1). Желаете продолжить?", 1))
                    return true;

                if (!LoadFP())
                    return false;

                // Even after a failed connection, Disconnection is called to undo OleInitial.
                if (!Connection())
                {
                    AppLogs.MessageLog($"{exchange.Name}. Не удалось установить соединение с устройством. Ответ устройства:\n[{FPC.ErrorCode}] {FPC.ErrorDescription}", ELogStatus.Error, true);
                    Disconnection();
                    return false;
                }

                var goods = TeltaRexData.Goods.ToList();

                // GoodsGroups is a comma-separated list compared as strings with
                // GroupID.ToString(): "3,7" keeps groups 3 and 7, while "3, 7" matches only 3
                // because the second entry keeps its leading space; empty or null exports every
                // good.
                if (!String.IsNullOrEmpty(exchange.GoodsGroups))
                {
                    var groups = exchange.GoodsGroups.Split(',');
                    goods = TeltaRexData.Goods.Where(g => groups.Any(s => s == g.GroupID.ToString())).ToList();
                }

                var CountExport = 0;
                // A failed item is logged and the loop moves on; only successful sends advance
                // CountExport, which is passed as the progress count.
                foreach (var item in goods)
                {
                    if (!OlePutRecord(item, item.Barcode))
                        AppLogs.MessageLog($"Не удалось передать товар [{item.DisplayName}({item.Barcode})]", ELogStatus.Warning, false);
                    else
                    {
                        CountExport++;
                        OleShowProgress(CountExport);
                    }
                }

                if (CountExport == 0)
                {
                    AppLogs.MessageLog($"Нет данных для экспорта", ELogStatus.Warning, true);
                    Disconnection();
                    return false;
                }

                // OleFinish completes the transfer; a result other than 1 is reported as a failed
                // export even when records were sent.
                if (!OleFinish())
                {
                    AppLogs.MessageLog($"Не удалось выполнить экспорт. Ответ устройства:\n[{FPC.ErrorCode}] {FPC.ErrorDescription}", ELogStatus.Error, true);
                    Disconnection();
                    return false;
                }

                Disconnection();
                ApplicationLog.AddRecord(AppLogs.MessageLog($"Выполнен экспорт данных в [{exchange.Name}].", ELogStatus.Warning, true), ELogStatus.Warning, "TeltaRex Commerce");
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [ExchangeCipherLab.ExportData]", ELogStatus.Error, false, false);
                Disconnection();
                return false;
            }
        }

        /// <summary>
        /// Получение операции с ТСД
        /// </summary>
        public bool ImportData()
        {
            try
            {
                // A zero PartnerID is rejected before any prompt or device call.
                if (exchange.PartnerID == 0)
                {
                    AppLogs.MessageLog($"Не указан партнёр для импортирования операции.", ELogStatus.Error, true);
                    return false;
                }

                if (!exchange.SetResponse($"Будет выполнен импорт документа из [{exchange.Name}]. Желаете продолжить?", 1))
                    return true;

                if (!LoadFP())
                    return false;

                if (!Connection())
                {
                    AppLogs.MessageLog($"{exchange.Name}. Не удалось установить соединение с устройством. Ответ устройства:\n[{FPC.ErrorCode}] {FPC.ErrorDescription}", ELogStatus.Error, true);
                    Disconnection();
                    return false;
                }

                // With no records on the terminal, the import ends before any operation is built.
                if (OleDataCount() == 0)
                {
                    AppLogs.MessageLog($"{exchange.Name}. Нет данных для импортирования", ELogStatus.Warning, true);
                    Disconnection();
                    return false;
                }

                // Partner comes from FirstOrDefault, so it is null when PartnerID has no match.
                var opData = new OperationData()
                {
                    TypeOperation = (int)ECodeOperationType.Purchase,
                    Partner = TeltaRexData.Partners.FirstOrDefault(p => p.ID == exchange.PartnerID),
                    Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == exchange.ObjectID),
                    Employee = CurrentSettings_v2.ActiveUser,
                    CurrentDocDate = DateTime.Now
                };

                // Object is looked up by exchange.ObjectID; if none matches, opData.Object is
                // null, this line throws, and the outer catch disconnects and returns false.
                opData.Organization = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == opData.Object.OrganizationID);

                // Init prepares the purchase operation, and its dtCurrent table collects the rows
                // that the loop adds.
                var operation = new OperationHelper().Init(ECodeOperationType.Purchase, opData);

                // OleGetData loads the next record into Field1 and Field2 and returns a positive
                // value while a record was read; every path through the loop calls it again before
                // the next test, and without that call the loop would not end.
                int RealData = OleGetData();
                var ImportErrors = 0;
                while (RealData > 0)
                {
                    var barcode = (string)FPC.Field1;
                    exchange.SetResponse($"Поиск товара с штрихкодом [{barcode}]");

                    var good = TeltaRexData.Goods.FirstOrDefault(g => g.Barcode == barcode);
                    if (good == null)
                    {
                        var name = string.Empty;
                        // For an unknown barcode, the name comes from BarcodeService when it has a
                        // result, otherwise from a placeholder that contains the barcode; the new
                        // good is added to the catalogue before it is used.
                        var result = BarcodeService.Get(barcode);
                        name = result.IsResult ? result.Name : $"Товар не найден [{barcode}] при импорте из ТСД";

                        good = new Good_v3()
                        {
                            DisplayName = name,
                            PrintName = name,
                            Barcode = barcode
                        };

                        exchange.SetResponse($"Создание товара с штрихкодом [{barcode}]");
                        if (!good.Add(exchange.Name))
                        {
                            exchange.SetResponse(AppLogs.MessageLog($"Не удалось создать и импортировать товар с штрихкодом [{barcode}]. Товар пропущен.", ELogStatus.Warning, false));
                            // ImportErrors grows for every record read, whether it is skipped or
                            // added, and is shown as the progress count with flag 1.
                            ImportErrors++;
                            OleShowProgress(ImportErrors, 1);
                            RealData = OleGetData();
                            continue;
                        }
                    }

                    // A non-numeric Field2 leaves quantity at 0 and the row is still added; the
                    // parse follows the current culture's decimal separator.
                    decimal.TryParse(FPC.Field2, out decimal quantity);

                    exchange.SetResponse($"Импортирование [{good.DisplayName}]({barcode}) в количестве: [{quantity}]");

                    var row = new Operation()
                    {
                        Good = good,
                        GroupID = good.GroupID,
                        PriceIn = good.PriceIn,
                        PriceOut = good.PriceOut,
                        PriceOutNotEdit = good.PriceOut,
                        Quantity = quantity,
                    };

                    operation.AddRow(row, $"Импортировано из {exchange.Name}");
                    ImportErrors++;
                    OleShowProgress(ImportErrors, 1);
                    RealData = OleGetData();
                }

                // The device is released before saving, so a failure in the empty check or in Save
                // happens with the device already detached.
                Disconnection();

                // The row count is zero when every record was skipped because creating its good
                // failed.
                if (operation.dtCurrent.Rows.Count == 0)
                {
                    AppLogs.MessageLog($"{exchange.Name}. Нет данных для импортирования.", ELogStatus.Warning, true);
                    return false;
                }

                exchange.SetResponse("Состояние: импортирование операции в базу");
                if (!operation.Save()) return false;

                ApplicationLog.Add(AppLogs.MessageLog($"Выполнен импорт документа из {exchange.Name}", ELogStatus.Warning, true));

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [ExchangeCipherLab.ImportData]", ELogStatus.Error, false, false);
                // FPC is null when the exception came before the component was created; any
                // exception from Disconnection is swallowed, so the original error remains the one
                // logged.
                if (FPC != null)
                {
                    try { Disconnection(); } catch { }
                }
                return false;
            }
        }
        #endregion

        #region Реализация IDisposable

        /// <summary>
        /// Set by Dispose; disposal releases nothing and only marks the object, so later calls
        /// return early.
        /// </summary>
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;
        }

        /// <summary>
        /// Calls Dispose(false); SuppressFinalize in Dispose skips it after an explicit Dispose.
        /// </summary>
        ~ExchangeCipherLab()
        {
            Dispose(false);
        }
        #endregion 
    }
}
