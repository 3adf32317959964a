/*
 * Drives an ATOL fiscal register through the COM driver registered as "AddIn.Fptr10", which is
 * created late-bound and kept in static fields so that later calls reuse one driver object.
 * ConnectionOpen loads the driver, pushes the cached settings text to it, opens the device and
 * writes any failure into the request's Response. Settings live in Atol10.cfg under the
 * application data path. ReadSettings loads that file into AtolConfig once, SaveSettings takes the
 * driver's current settings and overwrites the file, and ShowProperties opens the driver's own
 * dialog. CheckDateTime compares the register clock with the computer clock.
 */
using System;
using System.IO;
using System.Text;
using LormeVan.BusinesLogic;
using ClosedXML.Excel;
using static LormeVan.DeviceManager.Scripts;
using System.Threading;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        /// <summary>
        /// FPObject holds the COM type and FPC the live instance; once both are set, LoadFP returns
        /// early and every caller shares that object.
        /// </summary>
        private static Type FPObject;
        private static dynamic FPC;

        private static bool LoadFP()
        {
            try
            {
                // The 1.5-second pause runs on every call, even when the driver is already loaded,
                // so each connection, save and properties call starts with this delay.
                Thread.Sleep(1500);

                if (FPObject != null && FPC != null)
                    return true;

                // получаем тип компоненты драйвера по ProgID
                FPObject = Type.GetTypeFromProgID("AddIn.Fptr10", false);

                // если нет ActiveX, то нет драйвера
                if (FPObject == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера АТОЛ.", ELogStatus.Warning,
                                       true);

                    return false;
                }

                FPC = Activator.CreateInstance(FPObject);

                // создаем объект компоты драйвера
                if (FPC == null)
                {
                    AppLogs.MessageLog("АТОЛ. Не удается создать объект компоненты.", ELogStatus.Warning,
                                       true);

                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into false. FPObject may then be set while
                // FPC is still null, and because the early return needs both, the next call tries
                // activation again.
                AppLogs.MessageLog(ex, "Не предвиденная ошибка. Не удается создать объект компоненты.",
                                   ELogStatus.Error, true, true);

                return false;
            }
        }

        private static bool ConnectionOpen(ref DataTemplate data)
        {
            // isPrintCMD is true only when the caller passed an empty Response, and it is handed
            // to MessageLog as its print flag.
            var isPrintCMD = string.IsNullOrEmpty(data.Response);

            if (!LoadFP())
                return false;
            // отправка настроек в ккм
            if (ReadSettings())
                FPC.setSettings(AtolConfig);

            // пробуем открыть соединение с ККМ
            FPC.open();

            // проверяем соединение с ККМ
            var isConnected = FPC.isOpened();

            // On failure the caller's Response is replaced by the text MessageLog returns.
            if (!isConnected)
            {
                data.Response = AppLogs.MessageLog("АТОЛ. Отсутствует соединения с устройством", ELogStatus.Warning,
                                                   isPrintCMD);
            }

            return isConnected;
        }

        /// <summary>
        /// Метод чтения настроек для ККМ
        /// </summary>
        /// <returns>Результат работы метода</returns>
        public static bool ReadSettings()
        {
            try
            {
                // A non-blank AtolConfig counts as already loaded, so after the first successful
                // read the file is not read again.
                if (!string.IsNullOrWhiteSpace(AtolConfig))
                    return true;

                var filePath = Paths.PathDataApp + "Atol10.cfg";

                using (var file = new StreamReader(filePath, Encoding.Default))
                {
                    AtolConfig = file.ReadToEnd();
                }

                return true;
            }
            catch
            {
                // A missing or unreadable file gives false, and callers then skip setSettings,
                // leaving the driver on its own current settings.
                return false;
            }
        }

        /// <summary>
        /// Метод сохранения настроек для ККМ
        /// </summary>
        /// <returns>Результат работы метода</returns>
        public static bool SaveSettings()
        {
            try
            {
                if (!LoadFP())
                    return false;

                // получение настроек из драйвера
                AtolConfig = FPC.getSettings();

                var filePath = Paths.PathDataApp + "Atol10.cfg";

                // The false argument overwrites the file. WriteLine adds a line break, which the
                // next ReadSettings keeps as part of AtolConfig.
                using (var file = new StreamWriter(filePath, false, Encoding.Default))
                {
                    file.WriteLine(AtolConfig);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Свойства драйвера для устройства справочника (FDevicesEdit_v3): у драйвера один файл настроек (Atol10.cfg).</summary>
        public static string ShowProperties(Devices_v2 device) => ShowProperties();

        /// <summary>Сохранение настроек драйвера для устройства справочника (FDevicesEdit_v3), в тот же файл Atol10.cfg.</summary>
        public static bool SaveSettings(Devices_v2 device) => SaveSettings();

        public static string ShowProperties()
        {
            if (LoadFP())
            {
                // отправка настроек в ккм
                if (ReadSettings())
                    FPC.setSettings(AtolConfig);

                // The dialog only changes the driver's settings in memory; nothing here writes
                // them to Atol10.cfg, so SaveSettings must be called to keep them.
                FPC.showProperties(FPC.LIBFPTR_GUI_PARENT_NATIVE, 0);

                return "1";
            }

            return "0";
        }

        public static bool CheckDateTime(ref DataTemplate data)
        {
            if (!ConnectionOpen(ref data))
                return false;

            // Setting the data type to date-time before queryData makes the driver fill the
            // parameter that is read next.
            FPC.setParam(FPC.LIBFPTR_PARAM_DATA_TYPE, FPC.LIBFPTR_DT_DATE_TIME);
            FPC.queryData();
            DateTime FPDateTime = FPC.getParamDateTime(FPC.LIBFPTR_PARAM_DATE_TIME);

            bool Result = true;

            if (FPDateTime.Date != DateTime.Now.Date)
            {
                Result = false;

                AppLogs.MessageLog(
                    string.Format("Дата {0} на кассе отличается от даты {1} на компьютере", FPDateTime, DateTime.Now),
                    ELogStatus.Warning, false);
            }

            // Only the time of day is compared, so the date check above covers day changes. For
            // example, 10:00 against 10:04 gives 4 minutes and passes, while 10:05 gives 5 and
            // fails.
            double Minutes = Math.Abs((FPDateTime.TimeOfDay - DateTime.Now.TimeOfDay).TotalMinutes);
            if (Minutes >= 5)
            {
                Result = false;

                AppLogs.MessageLog(
                    string.Format("Время {0} на кассе отличается от времени {1} на компьютере более чем на 5 минут",
                                  FPDateTime.TimeOfDay, DateTime.Now.TimeOfDay), ELogStatus.Warning, false);
            }

            // Response is written only on a mismatch; when the clocks agree it is left as it was.
            if (!Result)
                data.Response = "Имеется разница в дате\\времени между кассой и компьютером.";

            return Result;
        }
    }
}
