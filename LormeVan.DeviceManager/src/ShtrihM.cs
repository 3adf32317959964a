/*
 * Drives a fiscal printer through a COM driver component that is created lazily and held in static
 * fields, so every instance shares one component object. Each operation loads the component,
 * selects this instance's logical device number, sets the access password and connects.
 * CloseConnection then disconnects and, when driver unloading is enabled, drops the shared
 * component so the next operation recreates it. For non-service print types, ConnectionOpen also
 * queries the fiscal storage version and records whether the device answers as online.
 */
using System;
using static LormeVan.DeviceManager.Scripts;
using System.Windows.Forms;
using System.Transactions;
using LormeVan.BusinesLogic;

//http://www.shtrih-m.ru/support/knowledgebase/article/152/?view=article
namespace LormeVan.DeviceManager
{
    public partial class ShtrihM : IDisposable
    {
        private LormeVan.DeviceManager.TemplateReceipt Template;
        private Scripts.DataTemplate data;
        private MethodsFiscalPrint methodsFiscal;
        /// <summary>
        /// Статус устройства
        /// </summary>
        private int ResultCode { get; set; }
        /// <summary>
        /// Ложь, если устройство не онлайн
        /// </summary>
        private bool IsOnlineFP = true;
        private bool IsOnlyPayCard { get; set; } = false;
        /// <summary>
        /// With the default of true, CloseConnection clears the static component after each
        /// disconnect, so LoadFP must create it again next time.
        /// </summary>
        private bool IsUnloadDriver { get; set; } = true;
        private bool IsCutCheck { get; set; } = false;
        private string ffdVersion = string.Empty;

        /// <summary>
        /// Удаляется ли Dispose
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Тип компонента ФР
        /// </summary>
        private static Type FPObject;
        /// <summary>
        /// Объект компоненты ФР
        /// </summary>
        private static dynamic FPC;
        /// <summary>
        /// Номер драйвера фискального устройства
        /// </summary>
        private int DeviceID;
        /// <summary>
        /// Пароль доступа к ФР.
        /// </summary>
        private const int DEFAULT_PASSWORD = 30;
        /// <summary>
        /// Номер кассового аппарата
        /// </summary>
        private const int NUMBER_CASH_REGISTER = 241;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="DeviceID">Номер драйвера фискального устройства</param>
          public ShtrihM(
            LormeVan.DeviceManager.TemplateReceipt Template,
            ref Scripts.DataTemplate data,
            string DeviceID = "1",
            bool IsUnloadDriver = true) : base(null)
        {
            this.Template = Template;
            // A non-numeric DeviceID such as "abc" makes TryParse leave this.DeviceID at 0, while
            // "1" gives 1.
            int.TryParse(DeviceID, out this.DeviceID);
            this.data = data;
            this.IsUnloadDriver = IsUnloadDriver;
            this.methodsFiscal = new MethodsFiscalPrint();
        }

        /// <summary>
        /// This constructor leaves Template and methodsFiscal unassigned and keeps IsUnloadDriver
        /// at its default of true.
        /// </summary>
        public ShtrihM(string DeviceID = "1",
            Scripts.DataTemplate data = null) : base(null)
        {
            int.TryParse(DeviceID, out this.DeviceID);
            this.data = data;
        }

        /// <summary>
        /// Инициализация драйвера
        /// </summary>
        /// <returns>Истина, если успешно</returns>
        private bool LoadFP()
        {
            try
            {
                // When both static fields are already set, an earlier call built the component, so
                // it is reused without resolving the type again.
                if (FPObject != null && FPC != null)
                    return true;

                FPObject = Type.GetTypeFromProgID("AddIn.Drvfr");

                if (FPObject == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера ШтрихМ.", ELogStatus.Error, true);
                    return false;
                }

                // The instance is created only after the type resolves; a failure here, or any
                // exception, is logged and reported as false rather than thrown.
                FPC = Activator.CreateInstance(FPObject);

                if (FPC == null)
                {
                    AppLogs.MessageLog("ШтрихМ. Не удается создать объект компоненты.", ELogStatus.Error, true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не предвиденная ошибка. Не удается создать объект компоненты.", ELogStatus.Error, true, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Открытие соединения
        /// </summary>
        private bool ConnectionOpen(EPrintTypeCode TypePrint = EPrintTypeCode.Fiscal)
        {
            // An empty Response marks a first attempt, and this flag is passed to the error log.
            // The log's return value is stored back into Response, so a repeated failure passes
            // false.
            var IsNewConnect = string.IsNullOrEmpty(this.data.Response);

            if (!LoadFP())
                return false;

            FPC.LDNumber = DeviceID;
            FPC.SetActiveLD();
            FPC.Password = DEFAULT_PASSWORD;

            if (FPC.Connect() != (int)ErrorFP.NotError)
            {
                this.data.Response = AppLogs.MessageLog("ШтрихМ. Отсутствует соединения с устройством", ELogStatus.Error, IsNewConnect);
                return false;
            }

            // Service prints skip the version query and the error check, so they succeed as soon
            // as Connect succeeds.
            if (TypePrint != EPrintTypeCode.Service)
            {
                ResultCode = FPC.FNGetVersion();

                // A result meaning the command does not apply to this device clears IsOnlineFP,
                // and CheckError then decides whether the connection counts as successful.
                if (ResultCode == (int)ErrorFP.NotForCurrentFP)
                    IsOnlineFP = false;

                if (!CheckError(EventType.Standart))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Возвращает свойства устройства
        /// </summary>
        /// <returns>Свойства</returns>
        public string ShowProperties()
        {
            // If the component cannot be loaded, "1" is returned as the device number.
            if (LoadFP())
            {
                FPC.LDNumber = DeviceID;
                FPC.SetActiveLD();
                FPC.ShowProperties();
                // The active logical device is read back after the properties dialog, so the
                // returned number is whatever is active afterwards, which may differ from
                // DeviceID.
                FPC.GetActiveLD();
                return FPC.LDNumber.ToString();
            }
            return "1";
        }

        /// <summary>
        /// Открытие денежного ящика
        /// </summary> 
        public override void OpenDrawer()
        {
            if (!LoadFP())
                return;

            // The logical device number is set and made active before connecting, so the drawer
            // opens on this instance's device.
            FPC.LDNumber = DeviceID;
            FPC.SetActiveLD();
            FPC.Password = DEFAULT_PASSWORD;

            // CloseConnection still runs on a failed connect, so the driver is unloaded here too
            // if IsUnloadDriver is set.
            if (FPC.Connect() != (int)ErrorFP.NotError)
            {
                CloseConnection();
                return;
            }

            // Drawer 0 is the only drawer this code opens.
            FPC.DrawerNumber = 0;
            FPC.OpenDrawer();
            CloseConnection();
        }

        /// <summary>
        /// Закрывает соединение с устройством
        /// </summary>
        private void CloseConnection()
        {
            FPC.Disconnect();

            // Nulling both static fields makes LoadFP's early return fail next time, so the
            // component is resolved and created again, and this affects every instance because the
            // fields are static.
            if (IsUnloadDriver)
            {
                FPObject = null;
                FPC = null;
            }
        }
    }
}
