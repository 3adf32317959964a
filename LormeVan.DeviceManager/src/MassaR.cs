/*
 * Uploads goods to a Massa-K R scale through two late-bound COM components created from ProgIDs: a
 * device object that holds the connection and writes goods, and a goods object that collects
 * items. LoadGoodsScale loads both components and opens the connection. It then adds each row of
 * the dictionary binding source to the goods object, clears the goods on the device and writes the
 * collected list. Every COM call stores its return code in ResultCode, which CheckError reads and
 * logs. The binding sources come from the first constructor or from Inizialization, which the
 * ScaleDevice constructor relies on because it passes null sources.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public class MassaR : IDisposable, IScale
    {
        Type FPObject;
        Type GoodsObject;
        /// <summary>
        /// Cached COM instances, shared by every method of the object, so each component is created
        /// at most once per instance.
        /// </summary>
        dynamic FPC = null;
        dynamic GoodsFPC = null;
        BindingSource bsDictionary;
        BindingSource bsProperties;

        private string Host { get; set; }
        private int Port { get; set; }
        /// <summary>
        /// Last COM return code; CheckError reads it, so every call whose result matters must
        /// assign it first.
        /// </summary>
        private int ResultCode { get; set; }

        enum ErrorFP
        {
            NotError = 0,
            NotConnection = -4
        }

        // Проверка успешности выполенения операции
        private bool CheckError()
        {
            // Only 0 counts as success; -4 logs a connection message, and any other code is logged
            // with its value.
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:
                    return true;
                case ErrorFP.NotConnection:
                    AppLogs.MessageLog($"Масса-К R. Не удаётся подключить к терминалу. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, false);
                    return false;
                default:
                    AppLogs.MessageLog($"Масса-К R. Возникла не опознанная [{ResultCode }] ошибка. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, false);
                    return false;
            }
        }

        // Работа с Dispose
        private bool disposed = false;

        /// <summary>
        /// The port may be embedded in Host: "scale1:5002" gives Host "scale1" and Port 5002, while
        /// "scale1" keeps the Port argument (5001 by default).
        /// </summary>
        public MassaR(BindingSource bsDictionary, BindingSource bsProperties, string Host, int Port = 5001)
        {
            this.bsDictionary = bsDictionary;
            this.bsProperties = bsProperties;
            var host = Host.Split(':');
            this.Host = host[0];
            this.Port = 
                (host.Length == 2) ? Convert.ToInt32(host[1]) : Port; 
        }

        public MassaR() { }

        /// <summary>
        /// Uses the device's connection address, or an empty string when it has none, giving Host
        /// "" and Port 5001.
        /// </summary>
        public MassaR(Models.Devices_v3.ScaleDevice device, IDeviceResponse responseHost = null) : this(null, null, device.Connection?.ToAddress() ?? string.Empty) { scaleDevice = device; }

        Models.Devices_v3.ScaleDevice scaleDevice;

        public bool IsRequestWeight { get; set; }

        /// <summary>
        /// Товары для выгрузки (ScaleService): справочник и свойства - как при выгрузке из Devices.ProgrammingAllScales
        /// </summary>
        public void Inizialization(System.Collections.Generic.List<Good_v3> goods) => ScaleService.ToBindingSources(scaleDevice, goods, out bsDictionary, out bsProperties);

        #region "Загрузка компонентов"

        /// <summary>
        /// Загрузка драйвера фискального принтера
        /// </summary>
        /// <returns>Загружен или нет</returns>
        private bool LoadFP()
        {
            try
            {
                // Early return keeps repeated calls from creating a second COM object.
                if (FPObject != null && FPC != null)
                    return true;

                // The false argument returns null instead of throwing when the ProgID is not
                // registered.
                FPObject = Type.GetTypeFromProgID("TerminalMassaK.Device", false);

                if (FPObject == null)
                {
                    AppLogs.MessageLog($"Не найдена компонента драйвера Massa-K R.", ELogStatus.Error);
                    return false;
                }

                // Any activation exception is caught below and logged as Critical.
                FPC = Activator.CreateInstance(FPObject);

                if (FPC == null)
                {
                    AppLogs.MessageLog($"Не удается создать объект компоненты.", ELogStatus.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Не предвиденная ошибка. Не удается создать объект компоненты.", ELogStatus.Critical);
                return false;
            }
        }

        /// <summary>
        /// Same lazy, cached creation as LoadFP, for the goods collection component.
        /// </summary>
        private bool LoadGoodsComponent()
        {
            try
            {
                if (GoodsObject != null && GoodsFPC != null)
                    return true;

                GoodsObject = Type.GetTypeFromProgID("TerminalMassaK.Goods", false);

                if (GoodsObject == null)
                {
                    AppLogs.MessageLog($"Не найдена компонента Goods драйвера Massa-K R.", ELogStatus.Error);
                    return false;
                }

                GoodsFPC = Activator.CreateInstance(GoodsObject);

                if (GoodsFPC == null)
                {
                    AppLogs.MessageLog($"Не удается создать объект компоненты Goods.", ELogStatus.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Не предвиденная ошибка. Не удается создать объект компоненты Goods.", ELogStatus.Critical);
                return false;
            }
        }

        #endregion

        private bool ConnectionOpen()
        {
            if (!LoadFP())
                return false;
            FPC.Connection = $"{Host}:{Port}";
            FPC.Mark = 1; // 0 - с маркой, 1 - без марки
            FPC.Name = $"Весы:{Host}"; // Название весов "Весы_1" - задается человеком
            // Add's return code is overwritten by Get's, so only Get's result reaches CheckError.
            ResultCode = FPC.Add();
            ResultCode = FPC.Get();
            return CheckError();
        }


        // Отключение подключения
        private void Disconnect()
        {
            FPC.Disconnect();
        }

        /// <summary>
        /// Отобразить свойство
        /// </summary>
        /// <returns>Возвращает строку подключения</returns>
        public string ShowProperties()
        {
            // Returns an empty string when the driver cannot load. Otherwise it shows the driver's
            // own settings dialog and reads back the connection string of the first entry.
            if (!LoadFP())
                return string.Empty;

            FPC.ShowProperties();
            FPC.GetFirst();

            string connectionLine = FPC.Connection;

            AppLogs.MessageLog($"Строка подключения к весам: {connectionLine}", ELogStatus.Information, false);

            return connectionLine;
        }

        /// <summary>
        /// Выгрузить товары на весы
        /// </summary>
        /// <returns></returns>
        public bool LoadGoodsScale()
        {
            try
            {
                if (!LoadGoodsComponent())
                    return false;
                if (!ConnectionOpen())
                    return false;

                // The goods object is cached between calls, so items from a previous upload must
                // be removed.
                GoodsFPC.Clear(); // Очистить список добавленных товаров

                // IDs are given only to rows that pass the Code check, so a skipped row does not
                // leave a gap.
                var count = 1;
                AppLogs.MessageLog("Подготовка товаров для передачи на весы", ELogStatus.Information, false);
                foreach (DataRowView variable in bsDictionary)
                {
                    if (!Int32.TryParse(variable["Code"].ToString(), out var PLU))
                        continue;
                    // A dot in Barcode marks a weighed good (type 0); otherwise it is a piece good
                    // (type 1).
                    var typeId = (variable["Barcode"].ToString().Contains('.')) ? 0 : 1;
                    GoodsFPC.ID = count; // Номер товара(от 1 до 5000)
                    GoodsFPC.GoodsTypeID = typeId; // Тип товара: 0-весовой (цена за кг.) 1-штучный(цена за единицу)
                    GoodsFPC.Code = PLU.ToString(); //Цифровой штриход или код товара
                    GoodsFPC.Name = variable["PrintName"].ToString();
                    // Price goes to the scale in hundredths: 12.34 becomes 1234.
                    GoodsFPC.Price = Convert.ToInt32(Convert.ToDecimal(variable["PriceOut"]) * 100); // Цена
                    GoodsFPC.PLU = PLU.ToString(); // PLU

                    var shelfLife = 0;
                    // Selects property rows of type 16 for this good. The current row supplies the
                    // shelf life in days, and a missing or unparsable value leaves 0.
                    bsProperties.Filter = $"GoodID = {Convert.ToInt32(variable["ID"])} AND TypeID = 16";
                    if (bsProperties.Count > 0)
                        Int32.TryParse(
                            ((DataRowView)bsProperties.Current)["Value"].ToString(), out shelfLife
                        );

                    // Days become minutes: 3 days gives 3 × 60 × 24 = 4320.
                    GoodsFPC.ShelfLife = shelfLife * 60 * 24; // TIMEDAY - Срок годности в минутах
                    GoodsFPC.Ingredients = variable["Description"].ToString();
                    // A failed Add ends the upload before DeleteGoods runs, so the scale keeps its
                    // previous goods.
                    ResultCode = GoodsFPC.Add();

                    // Добавить товар
                    if (!CheckError())
                        return false;

                    count++;
                }
                
                FPC.WriteType = 0;
                // Old goods are deleted only after every item was added; this call's result is not
                // checked.
                FPC.DeleteGoods();
                AppLogs.MessageLog("Выполнена очистка товаро", ELogStatus.Information, false);

                // The return value depends only on the WriteGoods result.
                ResultCode = FPC.WriteGoods();

                return CheckError();
            } catch (Exception ex)
            {
                // Any exception in the upload is logged and reported as false.
                AppLogs.MessageLog(ex, $"Ошибка выгрузки в весы Масса-К R", ELogStatus.Information, false);
                return false;
            }
        }

        #region "Service"

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only sets the disposed flag; the disposing branch releases nothing, and the COM
        /// instances are not touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {

                }
                disposed = true;
            }
        }

        /// <summary>
        /// Runs only if Dispose was not called, since Dispose suppresses finalization.
        /// </summary>
        ~MassaR()
        {
            Dispose(false);
        }

        #endregion
    }
}
