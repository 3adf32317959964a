/*
 * Drives a NEVA fiscal registrar through a COM component created from a ProgID and persists the
 * driver configuration to a Neva.cfg file in the application data folder. The COM type and
 * instance are static, so every instance shares one driver object once LoadFP has created it.
 * ConnectionOpen loads that object, applies the saved configuration and opens the device. The
 * static SaveSettings and ShowProperties build a throwaway instance to reach the same object,
 * reading the driver's current settings back to the file or launching the vendor's test utility.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using LormeVan.DeviceManager.Models.Devices_v3;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Класс для работы с фискальными регистраторами.
    /// </summary>
    public partial class NEVA : FiscalPrintBase
    {
        /// <summary>
        /// Static, so the loaded COM type and driver instance are shared by all NEVA instances and
        /// survive between calls until replaced.
        /// </summary>
        private static Type FPObject;
        private static dynamic FPC;
        private Int32 validationResult;
        private Boolean isCut;
        private Boolean isCutFeed;
        private Boolean isCutPartial;
        private Boolean isCutFeedPartial;
        private readonly MethodsFiscalPrint methodsFiscal;
        private readonly Boolean isOpenMsgBox;
        private Int32 ffdVersion = 115;

        public NEVA(IFiscalPrinterContext context)
            : base(context)
        {
            // Message boxes are shown only when the request arrived with an empty Response;
            // otherwise errors are just logged and written into Response.
            isOpenMsgBox = string.IsNullOrEmpty(_context.Data.Response);
            methodsFiscal = new MethodsFiscalPrint(_context.Data);
        }

        /// <summary>
        /// Returns true at once when both static objects exist; otherwise it resolves the ProgID
        /// without throwing, creates the instance and reports failures through the log instead of
        /// exceptions.
        /// </summary>
        private bool LoadFP()
        {
            try
            {
                if (FPObject != null && FPC != null)
                    return true;

                // Clearing the cached configuration here makes the next ReadSettings reload the
                // file, so a newly created driver always gets the settings applied.
                nevaConfig = string.Empty;
                FPObject = Type.GetTypeFromProgID("AddIn.FiscalCore1", false);
                if (FPObject == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера НЕВА.", ELogStatus.Error, true);
                    return false;
                }

                FPC = Activator.CreateInstance(FPObject);
                if (FPC == null)
                {
                    AppLogs.MessageLog(string.Format(Lang.НеУдаетсяСоздатьОбъектКомпоненты, _context.Device.Name), ELogStatus.Error, true);
                    return false;
                }
            }
            catch (Exception err)
            {
                // The exception text is matched for this code, which the log message attributes to
                // installing the 64-bit driver instead of the required 32-bit one.
                if (err.Message.Contains("80040154"))
                {
                    AppLogs.MessageLog(err, $"{_context.Device.Name}. Не удаётся создать объект компоненты, вероятно установлен x64 драйвер, а ведь в базе знаний указано использовать x86(32) драйвер.", ELogStatus.Critical);
                    return false;
                }
                AppLogs.MessageLog(err, Lang.НепредвиденнаяОшибкаНеУдаетсяСоздатьОбъектКомпоненты, ELogStatus.Critical);
                return false;
            }

            return true;
        }

        private Boolean ConnectionOpen()
        {
            try
            {
                if (!LoadFP())
                    return false;

                // Settings are pushed only when ReadSettings has just loaded them from disk, which
                // happens once per newly created driver object.
                if (ReadSettings())
                    FPC.setSettings(nevaConfig);

                var result = FPC.isOpened();
                // The driver reports zero for a closed connection, so one open attempt is made and
                // the state is checked again before failing.
                if (result == 0)
                {
                    FPC.open();
                    result = FPC.isOpened();
                    if (result == 0)
                    {
                        _context.Data.Response = AppLogs.MessageLog(String.Format(Lang.ОтсутствуетСоединенияСУстройством, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                    }
                }
                return result != 0;
            }
            catch(Exception err)
            {
                // Any driver exception is logged at Information level and treated as a failed
                // connection rather than propagated.
                AppLogs.MessageLog(err, "", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when it has freshly read the file; it returns false when a
        /// configuration is already cached, the file is absent or reading throws. A second call
        /// right after a successful read therefore returns false.
        /// </summary>
        public bool ReadSettings()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(nevaConfig))
                    return false;

                string path = LormeVan.BusinesLogic.Paths.PathDataApp + "Neva.cfg";
                if (!new FileInfo(path).Exists)
                    return false;

                using (StreamReader strRdr = new StreamReader(path, Encoding.Default))
                    nevaConfig = strRdr.ReadToEnd();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Настройки драйвера устройства справочника (FDevicesEdit_v3).</summary>
        public static Boolean SaveSettings(Devices_v2 device) => SaveSettings(DeviceMapper_v3.ToV3(device) as PrinterDevice);

        /// <summary>Свойства драйвера устройства справочника (FDevicesEdit_v3).</summary>
        public static string ShowProperties(Devices_v2 device) => ShowProperties(DeviceMapper_v3.ToV3(device) as PrinterDevice);

        public static Boolean SaveSettings(PrinterDevice device)
        {
            ClearObjects();

            // A temporary instance with an empty data template exists only to call the instance
            // method LoadFP; the driver object it fills is the static one.
            var nf = new NEVA(new FiscalPrinterContext(null, new Scripts.DataTemplate(), device));

            try
            {
                if (!nf.LoadFP())
                    return false;

                // Takes the configuration currently held by the driver, such as one edited and
                // saved in the vendor utility, and caches it before writing.
                nevaConfig = FPC.getSettings();

                //Сохранить конфиги
                string path = LormeVan.BusinesLogic.Paths.PathDataApp + "Neva.cfg";
                // Overwrites the file in the system default ANSI encoding; StreamReader in
                // ReadSettings detects encoding from a byte order mark and otherwise reads it in
                // the same ANSI encoding.
                using (StreamWriter strWrt = new StreamWriter(path, false, Encoding.Default))
                    strWrt.WriteLine(nevaConfig);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns "1" once the utility process has started and "0" when the driver or utility
        /// cannot be found; it does not wait for the utility to exit.
        /// </summary>
        public static string ShowProperties(PrinterDevice device)
        {
            ClearObjects();

            var nf = new NEVA(new FiscalPrinterContext(null, new Scripts.DataTemplate(), device));
            if (!nf.LoadFP())
                return "0";

            if (nf.ReadSettings())
                FPC.setSettings(nevaConfig);

            // Prefers the 32-bit Program Files folder when it exists and otherwise falls back to
            // the plain Program Files path.
            string prgPath = Directory.Exists(@"C:\Program Files (x86)\NevaDriver") ? @"C:\Program Files (x86)\NevaDriver" : @"C:\Program Files\NevaDriver";
            string pathUtil = Path.Combine(prgPath, @"fiscal_core_driver_test.exe");
            if (!new FileInfo(pathUtil).Exists)
            {
                AppLogs.MessageLog($"Не найдена утилита драйвера: fiscal_core_driver_test.exe", ELogStatus.Information, true);
                return "0";
            }

            AppLogs.MessageLog("Не забудьте нажать кнопку [Сохранить] после настройки ФР в утилите драйвера.", ELogStatus.Information, true);
            var p = new System.Diagnostics.Process();
            p.StartInfo = new System.Diagnostics.ProcessStartInfo
            {
                FileName = pathUtil,
                Arguments = "",
                UseShellExecute = true,
            };
            // UseShellExecute lets the operating system start the executable; an exception from
            // Start is not caught here.
            p.Start();

            return "1";
        }
    }
}
