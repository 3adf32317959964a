using System;
using System.Reflection;
using System.Windows.Forms;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using LormeVan.Database;
using LormeVan.DeviceManager.BarcodeInput_v2;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.UI;

namespace LormeVan
{
    /// <summary>
    /// Точка входа приложения
    /// </summary>
    public static partial class Program
    {
        /// <summary>
        /// Общий менеджер тем оформления Krypton
        /// </summary>
        public static KryptonManager kmGlobal;

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            PreparingArguments(args);

            kmGlobal = new KryptonManager();
            PreparingTeltaRexTheme();

            CurrentSettings_v2.dsGlobalData = new dsGlobalData();
            AppSettings.IsConfigExists();
            AppSettings.GetConnectionString_v2();

            bool isConnected;
            using (var splash = new FSplashScreen())
            {
                splash.Show();
                Application.DoEvents();
                isConnected = DatabaseManager.TestConnection();
            }

            // Нет базы данных или её выбор задан настройкой - мастер настройки базы данных
            if (!isConnected || CurrentSettings_v2.IsOpenMasterDatabase)
            {
                using (var form = new FMasterDatabase())
                {
                    if (form.ShowDialog() != DialogResult.OK)
                        return;
                }

                AppSettings.IsConfigExists();
                AppSettings.GetConnectionString_v2();
                if (!DatabaseManager.TestConnection())
                    return;
            }

            if (!DatabaseManager.VerifyingObjectsDB())
                return;

            Configuration_v2.GetAll();
            Setting.PreparingGlobalOptions();
            DevicesRegistry.Load();
            // Шаблоны чеков, назначенные устройствам
            DeviceManager.Devices_v2.GetTemplates();
            BarcodeInput_v2.Start();

            using (var form = new FAuthorization(false))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;
            }

            // Настройки пользователя читаются по активному пользователю - после входа
            TeltaRexData.LoadConfiguration();
            TeltaRexData.LoadGoods();

            if (!LicenseAPI.CheckLicense())
            {
                using (var form = new FLicense_v2(true))
                {
                    if (form.ShowDialog() != DialogResult.OK)
                        return;
                }
            }

            GlobalCommon.PreparingHangfire();

            // Бэк-офис и фронт передают управление друг другу через isNeedToReopen
            bool isShop = CurrentSettings_v2.StartModule == 1;
            bool isNeedToReopen;
            do
            {
                bool isShopOpened = false;
                isNeedToReopen = false;
                if (isShop)
                    RunShop(ref isShopOpened, ref isNeedToReopen);

                if (!isShopOpened)
                {
                    var form = new FMain_v2();
                    Application.Run(form);
                    isNeedToReopen = form.isNeedToReopen;
                }

                isShop = !isShopOpened;
            }
            while (isNeedToReopen);

            GlobalCommon.HangfireDispose();
        }

        /// <summary>
        /// Фронт (касса): isOpened - окно фронта было открыто (Program.Shop.cs)
        /// </summary>
        static partial void RunShop(ref bool isOpened, ref bool isNeedToReopen);

        /// <summary>
        /// Разбор параметров запуска: -App1 (файл настроек App1.json), -RDP, -PriceChecker, -TelraTix
        /// </summary>
        public static void PreparingArguments(string[] args)
        {
            CurrentSettings_v2.SoftwareVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            foreach (string arg in args ?? new string[0])
            {
                string argHandle = arg.Replace("-", "").Replace("/", "").Replace("\\", "").ToLower();

                if (argHandle == "rdp")
                    CurrentSettings_v2.IsStartRDP = true;
                else if (argHandle == "pricechecker")
                    CurrentSettings_v2.IsPriceChecker = true;
                else if (argHandle == "telratix")
                    CurrentSettings_v2.IsTelraTix = true;
                else if (argHandle.StartsWith("app"))
                    CurrentSettings_v2.AppConfigName = argHandle;
            }
        }

        /// <summary>
        /// Тема оформления приложения
        /// </summary>
        public static void PreparingTeltaRexTheme()
        {
            kmGlobal.GlobalPaletteMode = PaletteMode.Microsoft365White;
        }
    }
}
