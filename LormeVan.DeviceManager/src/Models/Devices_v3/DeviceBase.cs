using System.Collections.Generic;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Models.Devices_v3
{
    /// <summary>
    /// Базовый класс устройства, хранимого в файле Devices.json (v3.0): устройство справочника (Devices_v2) с его
    /// идентификатором, наименованием, группой, статусом, приоритетом и заводским номером.
    /// </summary>
    public abstract class DeviceBase : Devices_v2
    {
        /// <summary>Драйвер (модель) устройства (Devices_v2.Model).</summary>
        public int Driver { get; set; }
    }

    /// <summary>
    /// Устройство с параметрами связи (COM/IP/Login/Password/TimeOut).
    /// </summary>
    public abstract class DeviceWithConnection : DeviceBase
    {
        /// <summary>Параметры связи.</summary>
        public ConnectionSettings Connection { get; set; }

        /// <summary>Тип подключения (Connection.ConnectType).</summary>
        [JsonIgnore]
        public int ConnectType => Connection?.ConnectType ?? 0;

        /// <summary>COM-порт (Connection.COM).</summary>
        [JsonIgnore]
        public string COM
        {
            get => Connection?.COM;
            set
            {
                if (Connection == null)
                {
                    Connection = new ConnectionSettings();
                }

                Connection.COM = value;
            }
        }

        /// <summary>Скорость обмена (Connection.BaudRate).</summary>
        [JsonIgnore]
        public int BaudRate => Connection?.BaudRate ?? 0;

        /// <summary>Таймаут (Connection.TimeOut).</summary>
        [JsonIgnore]
        public int TimeOut => Connection?.TimeOut ?? 0;

        /// <summary>Логин (Connection.Login).</summary>
        [JsonIgnore]
        public string Login => Connection?.Login;

        /// <summary>Пароль (Connection.Password).</summary>
        [JsonIgnore]
        public string Password => Connection?.Password;

        /// <summary>Адрес «IP:Port» (Connection.IP и Connection.Port).</summary>
        [JsonIgnore]
        public string Address => DeviceMapper_v3.CombineIpPort(Connection?.IP, Connection?.Port ?? 0);
    }

    /// <summary>
    /// Параметры связи с устройством.
    /// </summary>
    public class ConnectionSettings
    {
        public int ConnectType { get; set; }
        public string COM { get; set; }
        public int BaudRate { get; set; }
        public string IP { get; set; }
        public int Port { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public int TimeOut { get; set; }

        /// <summary>Адрес «IP:Port» (или только IP)</summary>
        public string ToAddress() => DeviceMapper_v3.CombineIpPort(IP, Port);
    }

    /// <summary>
    /// Принтер: фискальный, нефискальный или торговые весы с печатью (GroupID задаётся при создании).
    /// </summary>
    public class PrinterDevice : DeviceWithConnection
    {
        /// <summary>ID устройства на сервере.</summary>
        public string ID { get; set; }

        /// <summary>Тип печати (EPrintTypeCode).</summary>
        public int PrintType { get; set; }

        public string VersionFFD { get; set; }

        /// <summary>Шаблоны чеков (GUID шаблона).</summary>
        public string Template { get; set; }
        public string TemplateNotFiscal { get; set; }
        public string TemplatePrecheque { get; set; }
        public string TemplateService { get; set; }
        public string TemplateFixation { get; set; }
        public string TemplateGoodReceipt { get; set; }

        /// <summary>Группы товаров, которые печатать на устройстве ("0" - все).</summary>
        public string GoodGroups { get; set; } = "0";

        /// <summary>Кассир и его ИНН.</summary>
        public string CashierName { get; set; } = string.Empty;
        public string CashierInn { get; set; } = string.Empty;

        public bool IsNotFiscalPrint { get; set; }
        public int TaxSystem { get; set; } = 6;
        public int OrganizationID { get; set; }
        public bool IsUnloadDriver { get; set; }
        public bool IsElectronicReceipt { get; set; }
        public int AskPrint { get; set; }
        public bool IsPrintReport { get; set; }
        public bool IsCut { get; set; }

        /// <summary>Связанное устройство (GUID).</summary>
        public string LinkedGUID { get; set; }

        public int CodePage { get; set; }
        public int PayType { get; set; }
        public int DepartmentPOS { get; set; }
        public string PosTerminalID { get; set; } = string.Empty;
        public int WidthPaper { get; set; }
        public int RightMargin { get; set; }
        public int LeftMargin { get; set; }
    }
}
