using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using ESCPOS_NET.Emitters;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalvaLio.Models;
using Angl = ESCPOS_NET.Emitters.CodePage;

namespace LormeVan.DeviceManager.Models.Devices_v3
{
    // ============================================================
    // v3.0. ГРУППА КЛАССОВ ДЛЯ ХРАНЕНИЯ ОБОРУДОВАНИЯ В ФАЙЛЕ Devices.json
    // ------------------------------------------------------------
    // Классы наследуются от DeviceBase, чтобы легко добавлять новые модели
    // устройств без изменения существующих классов.
    // ============================================================

    #region Модели конкретных драйверов (наследники DeviceBase)

    /// <summary>
    /// Весы. Наследует DeviceWithConnection.
    /// </summary>
    public class ScaleDevice : DeviceWithConnection
    {
        /// <summary>Делитель (для весов с нецелой дискретностью).</summary>
        public int Divider { get; set; } = 1000;

        /// <summary>Путь к папке обмена с весами (для файлового протокола).</summary>
        public string PathFolder { get; set; } = string.Empty;

        /// <summary>Группы товаров, которые печатать на весах.</summary>
        public string GoodGroups { get; set; } = "0";

        public ScaleDevice()
        {
            GroupID = EDeviceType.Scale;
        }

        /// <summary>ID устройства на сервере.</summary>
        public string ID { get; set; }

        /// <summary>ID группы цен.</summary>
        public int PriceGroupID { get; set; }

        /// <summary>Использовать код в PLU весов.</summary>
        public bool IsCodeInPLU { get; set; }

        /// <summary>Экспортировать PLU весов в файл.</summary>
        public bool IsExportFile { get; set; }
    }

    /// <summary>
    /// Эквайринг (ПОС-терминал). Наследует DeviceWithConnection.
    ///
    /// Учётные данные авторизации хранятся в Connection:
    /// Connection.Login / Connection.Password
    /// (свойства <see cref="AuthLogin"/> и <see cref="AuthPassword"/>).
    /// </summary>
    public class PosDevice : DeviceWithConnection
    {
        /// <summary>Код валюты.</summary>
        public string CurrencyCode { get; set; } = string.Empty;

        /// <summary>Печатать контрольную ленту.</summary>
        public bool IsControlReport { get; set; } = true;

        /// <summary>Идентификатор мерчанта.</summary>
        public string MerchantId { get; set; } = string.Empty;

        /// <summary>Идентификатор QR-кода.</summary>
        public string QrcId { get; set; } = string.Empty;

        public PosDevice()
        {
            GroupID = EDeviceType.Pos;
        }

        /// <summary>ID устройства на сервере.</summary>
        public string ID { get; set; }

        /// <summary>Кодировка ответов эквайринга.</summary>
        public int DcResponseEncoding { get; set; }

        /// <summary>
        /// Логин авторизации. Маппится в Connection.Login.
        /// </summary>
        [JsonIgnore]
        public string AuthLogin
        {
            // Reading never creates Connection; only the setters create it, so reading a device
            // without connection settings leaves it unchanged.
            get => Connection?.Login ?? string.Empty;
            set
            {
                // Setting a login on a device with no connection creates an empty
                // ConnectionSettings, so on save the device gets a Connection object in the JSON.
                if (Connection == null)
                {
                    Connection = new ConnectionSettings();
                }

                Connection.Login = value;
            }
        }

        /// <summary>
        /// Пароль авторизации. Маппится в Connection.Password.
        /// </summary>
        [JsonIgnore]
        public string AuthPassword
        {
            get => Connection?.Password ?? string.Empty;
            set
            {
                if (Connection == null)
                {
                    Connection = new ConnectionSettings();
                }

                Connection.Password = value;
            }
        }

        /// <summary>
        /// Признак СБП (определяется по драйверу устройства).
        /// </summary>
        [JsonIgnore]
        public bool IsSbp => PosService.IsSbp(Driver);
    }

    /// <summary>
    /// Сканер. Наследует DeviceWithConnection.
    /// </summary>
    public class ScannerDevice : DeviceWithConnection
    {
        /// <summary>Идентификатор HID-сканера.</summary>
        public string HidDeviceName { get; set; } = string.Empty;

        public ScannerDevice()
        {
            GroupID = EDeviceType.Scanner;
        }

        /// <summary>Суффикс штрихкода.</summary>
        public int Suffix { get; set; }

        /// <summary>Клавиша для символа GS.</summary>
        public int KeyForGsSymbol { get; set; }

        /// <summary>Режим выдачи данных HID-сканера.</summary>
        public ScannerHidMode HidMode { get; set; }

        /// <summary>VID HID-сканера.</summary>
        public ushort HidVid { get; set; }

        /// <summary>PID HID-сканера.</summary>
        public ushort HidPid { get; set; }
    }

    /// <summary>
    /// Клиент дисплея. Наследует DeviceWithConnection.
    /// </summary>
    public class DisplayClientDevice : DeviceWithConnection
    {
        /// <summary>Яркость дисплея.</summary>
        public int Brightness { get; set; } = 4;

        public DisplayClientDevice()
        {
            GroupID = EDeviceType.DisplayClient;
        }

        /// <summary>ID устройства на сервере.</summary>
        public string ID { get; set; }

        /// <summary>Рекламное сообщение.</summary>
        public string Advertising { get; set; }

        /// <summary>Загружать шрифт.</summary>
        public bool IsLoadFont { get; set; }
    }

    /// <summary>
    /// Контроллер. Наследует DeviceWithConnection.
    /// </summary>
    public class ControllerDevice : DeviceWithConnection
    {
        public string TableGroups { get; set; } = "0";

        public ControllerDevice()
        {
            GroupID = EDeviceType.Controller;
        }
    }

    /// <summary>
    /// УТМ. Наследует DeviceWithConnection. Параметр связи хранится в Connection (COM/IP/Login/Password/TimeOut).
    /// </summary>
    public class UtmDevice : DeviceWithConnection
    {
        public int VatGroupID { get; set; } = 4;
        public int TaxSystem { get; set; } = 6;
        public string FsrarId { get; set; } = string.Empty;

        public UtmDevice()
        {
            GroupID = EDeviceType.Utm;
        }

        public bool UseUTMSale { get; set; }
        /// <summary>ID торговой точки.</summary>
        public int ObjectID { get; set; }

        /// <summary>ID организации.</summary>
        public int OrganizationID { get; set; }

        public string NewGoodGroup { get; set; }
    }

    /// <summary>
    /// Оператор ЭДО. Наследует DeviceBase.
    /// </summary>
    public class EdoDevice : DeviceBase
    {
        public int VatGroupID { get; set; } = 4;
        public int TaxSystem { get; set; } = 6;

        public string InnOrg { get; set; } = string.Empty;

        /// <summary>Группа ЭДО (EDeviceType.EDO).</summary>
        public EdoDevice()
        {
            GroupID = EDeviceType.EDO;
        }
        /// <summary>ID торговой точки.</summary>
        public int ObjectID { get; set; }

        /// <summary>Сертификат.</summary>
        public string Sert { get; set; }

        /// <summary>Тип маркировки.</summary>
        public int MarkType { get; set; }

        public string NewGoodGroup { get; set; }

        /// <summary>Распределение по группам.</summary>
        public bool GroupAllocate { get; set; }

        /// <summary>Логин.</summary>
        public string Login { get; set; }

        /// <summary>Пароль.</summary>
        public string Password { get; set; }

        /// <summary>GUID ЭДО.</summary>
        public string EdoGuid { get; set; }

        /// <summary>Использовать МЧД.</summary>
        public bool IsMCHD { get; set; }

        /// <summary>Тестовый контур.</summary>
        public bool IsTestContur { get; set; }
    }

    /// <summary>
    /// Оператор ЭПД. Наследует DeviceBase.
    /// </summary>
    public class EpdDevice : DeviceBase
    {
        /// <summary>ИНН организации.</summary>
        public string InnOrg { get; set; } = string.Empty;

        /// <summary>Группа ЭПД (EDeviceType.EPD).</summary>
        public EpdDevice()
        {
            GroupID = EDeviceType.EPD;
        }
        /// <summary>ID торговой точки.</summary>
        public int ObjectID { get; set; }

        /// <summary>Сертификат.</summary>
        public string Sert { get; set; }

        /// <summary>Использовать МЧД.</summary>
        public bool IsMCHD { get; set; }

        /// <summary>Тестовый контур.</summary>
        public bool IsTestContur { get; set; }
    }

    /// <summary>
    /// ВЕТИС. Хранит Token / Login / Password и реквизиты VETIS.
    ///
    /// Поля: SerialNumber → CompanyGuid, UserUniqueCode → IssuerId, UserName → VetisLogin,
    /// Password → Password, ID → Token.
    /// </summary>
    public class VetisDevice : DeviceBase
    {
        /// <summary>Токен VETIS (Devices_v2.ID).</summary>
        public string Token { get; set; } = string.Empty;

        /// <summary>Логин (Devices_v2.Login).</summary>
        public string Login { get; set; } = string.Empty;

        /// <summary>Пароль VETIS (Devices_v2.Password).</summary>
        public string Password { get; set; } = string.Empty;

        /// <summary>Логин VETIS — из Devices_v2.UserName.</summary>
        public string VetisLogin { get; set; } = string.Empty;

        /// <summary>ИД выпустившего VETIS — из Devices_v2.UserUniqueCode.</summary>
        public string IssuerId { get; set; } = string.Empty;

        /// <summary>ИД организации VETIS — из Devices_v2.SerialNumber.</summary>
        public string CompanyGuid { get; set; } = string.Empty;

        /// <summary>Группа ВЕТИС (EDeviceType.VETIS).</summary>
        public VetisDevice()
        {
            GroupID = EDeviceType.VETIS;
        }
    }

    /// <summary>
    /// Локальный ЧЗ. Наследует DeviceWithConnection: параметр связи хранится в Connection.
    /// </summary>
    public class LocalChzDevice : DeviceWithConnection
    {
        /// <summary>Токен локального ЧЗ (Devices_v2.ID).</summary>
        public string Token { get; set; } = string.Empty;

        /// <summary>Группа локального ЧЗ (EDeviceType.LocalChz).</summary>
        public LocalChzDevice()
        {
            GroupID = EDeviceType.LocalChz;
        }
        public int OrganizationID { get; set; }
        public int VersionType { get; set; }
    }

    /// <summary>
    /// ДМДК. Наследует DeviceWithConnection: параметр связи хранится в Connection.
    /// </summary>
    public class DmdkDevice : DeviceWithConnection
    {
        public DmdkDevice()
        {
            GroupID = EDeviceType.DMDK;
        }
    }

    /// <summary>
    /// ТСПИОТ. Наследует DeviceWithConnection: адрес/порт связи хранится в Connection.
    /// </summary>
    public class TspiotDevice : DeviceWithConnection
    {
        public TspiotDevice()
        {
            GroupID = EDeviceType.TSPIOT;
        }

        /// <summary>Версия сервиса ТСПИОТ. Тип данных <see cref="ETspiotProtocol"/>.</summary>
        public ETspiotProtocol VersionType { get; set; }

        /// <summary>Версия сервиса ТСПИОТ: 2 — 2.X, 3 — 3.X. Значения вне перечня считаются 2 (по умолчанию).</summary>
        public ETspiotProtocol Protocol => Enum.IsDefined(typeof(ETspiotProtocol), VersionType) ? VersionType : ETspiotProtocol.V2;

        /// <summary>Все поддерживаемые версии сервиса ТСПИОТ (возрастающий порядок).</summary>
        public static ETspiotProtocol[] Protocols()
        {
            var values = (ETspiotProtocol[])Enum.GetValues(typeof(ETspiotProtocol));
            // Enum.GetValues returns a fresh array, so sorting it in place does not affect later
            // calls.
            Array.Sort(values);
            return values;
        }

        /// <summary>Текстовое представление версии для UI («2.X», «3.X»).</summary>
        public static string ProtocolCaption(ETspiotProtocol protocol)
        {
            switch (protocol)
            {
                case ETspiotProtocol.V2: return "2.X";
                case ETspiotProtocol.V3: return "3.X";
                // Values with no caption are shown as their number, e.g. "5".
                default: return ((int)protocol).ToString();
            }
        }
        /// <summary>
        /// Автономный режим. Не сериализуется в Devices.json.
        /// </summary>
        [JsonIgnore]
        public bool IsOfflineMode { get; set; }
    }

    #endregion

    #region Документ-контейнер Devices.json

    /// <summary>
    /// Корневой документ группы <c>Devices_v3</c>.
    /// Сериализуется в файл <c>Devices.json</c>.
    /// </summary>
    public class DevicesDocument_v3
    {
        /// <summary>
        /// Список устройств. Десериализация выполняется через
        /// <see cref="DeviceJsonConverter"/>, который выбирает конкретный тип по <c>GroupID</c>.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(DeviceJsonConverter))]
        public List<DeviceBase> Devices { get; set; } = new List<DeviceBase>();

        public DevicesDocument_v3()
        {
        }

        public DevicesDocument_v3(List<DeviceBase> devices)
        {
            // A null list is replaced with an empty one so Devices is never null after
            // construction.
            Devices = devices ?? new List<DeviceBase>();
        }
    }

    #endregion

    #region JSON-конвертер (полиморфизм по GroupID)

    /// <summary>
    /// Позволяет <see cref="DevicesDocument_v3"/> десериализовать элементы списка
    /// в конкретные типы (<see cref="PrinterDevice"/>, <see cref="ScaleDevice"/>, ...)
    /// по полю <c>GroupID</c>.
    /// </summary>
    public class DeviceJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(DeviceBase).IsAssignableFrom(objectType);
        }

        /// <summary>
        /// The converter only reads; writing goes through the default serializer, which emits each
        /// device's own properties including GroupID.
        /// </summary>
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType,
            object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // The whole object is buffered so GroupID can be read wherever it appears, before the
            // concrete type is chosen.
            var jObject = JObject.Load(reader);
            JToken groupIdToken = jObject["GroupID"];
            if (groupIdToken == null)
            {
                throw new JsonSerializationException("В устройстве отсутствует GroupID.");
            }

            // GroupID may be stored as a number or an enum name; a value that converts to no known
            // group throws in CreateByGroupId.
            var groupId = groupIdToken.ToObject<EDeviceType>();
            DeviceBase instance = CreateByGroupId(groupId);

            using (JsonReader subReader = jObject.CreateReader())
            {
                // Populate fills the instance created by the factory, so constructor defaults stay
                // in place for any property absent from the JSON.
                serializer.Populate(subReader, instance);
            }

            return instance;
        }

        /// <summary>
        /// Фабрика конкретных типов устройств по группе (GroupID).
        /// </summary>
        public static DeviceBase CreateByGroupId(EDeviceType groupId)
        {
            switch (groupId)
            {
                case EDeviceType.FiscalPrinter:
                case EDeviceType.NotFiscalPrinter:
                case EDeviceType.LinkedDevice:
                case EDeviceType.TradeStore:
                    // The three printer groups share one class; GroupID is set from the input here
                    // because the class does not fix it, and Driver starts at 7 until the JSON or
                    // mapping overwrites it.
                    return new PrinterDevice { GroupID = groupId, Driver = 7 };
                case EDeviceType.Scale:
                    return new ScaleDevice();
                case EDeviceType.Pos:
                    return new PosDevice();
                case EDeviceType.Scanner:
                    return new ScannerDevice();
                case EDeviceType.DisplayClient:
                    return new DisplayClientDevice();
                case EDeviceType.Controller:
                    return new ControllerDevice();
                case EDeviceType.Utm:
                    return new UtmDevice();
                case EDeviceType.EDO:
                    return new EdoDevice();
                case EDeviceType.EPD:
                    return new EpdDevice();
                case EDeviceType.VETIS:
                    return new VetisDevice();
                case EDeviceType.LocalChz:
                    return new LocalChzDevice();
                case EDeviceType.DMDK:
                    return new DmdkDevice();
                case EDeviceType.TSPIOT:
                    // Driver starts at 0 for this type; a Driver value in the JSON still replaces
                    // it during Populate.
                    return new TspiotDevice { Driver = 0 };
            }

            // An unknown group is an error rather than a skipped entry, so one unrecognised device
            // makes the whole document fail to load.
            throw new JsonSerializationException(
                $"Неизвестный GroupID устройства: {groupId}");
        }
    }

    #endregion

    #region Мапперы Devices_v2 -> DeviceBase

    /// <summary>
    /// Маппер классического хранения Devices_v2 во внутреннее представление DeviceBase (v3.0).
    /// </summary>
    public static class DeviceMapper_v3
    {
        /// <summary>
        /// Применяет коллапс COM + COMNumber и разбиение IPPort → IP/Port
        /// при построении <see cref="DevicesDocument_v3"/>.
        /// </summary>
        public static DevicesDocument_v3 ToDocument(IEnumerable<Devices_v2> devices)
        {
            var list = devices == null
                ? null
                : devices.Select(ToV3)
                    .Where(d => d != null)
                    .ToList();
            // A null source gives an empty document; null records are dropped, but an unknown
            // GroupID still throws from ToV3.
            return new DevicesDocument_v3(list ?? new List<DeviceBase>());
        }

        /// <summary>
        /// Однократная конвертация Devices_v2 → соответствующий наследник DeviceBase.
        /// Выбирается конкретный класс по GroupID.
        /// </summary>
        public static DeviceBase ToV3(Devices_v2 source)
        {
            if (source == null)
            {
                return null;
            }

            DeviceBase target = DeviceJsonConverter.CreateByGroupId(source.GroupID);

            // Common fields are copied first so the type-specific mappers below can overwrite
            // them, such as SerialNumber and Driver.
            MapBase(source, target);

            // Pattern cases are tested in order, so the catch-all DeviceWithConnection case must
            // stay after every more specific subclass.
            switch (target)
            {
                case PrinterDevice printer:
                    MapPrinter(source, printer);
                    break;
                case ScaleDevice scale:
                    MapScale(source, scale);
                    break;
                case PosDevice pos:
                    MapPos(source, pos);
                    break;
                case ScannerDevice scanner:
                    MapScanner(source, scanner);
                    break;
                case DisplayClientDevice display:
                    MapDisplay(source, display);
                    break;
                case ControllerDevice controller:
                    MapController(source, controller);
                    break;
                case UtmDevice utm:
                    MapUtm(source, utm);
                    break;
                case EdoDevice edo:
                    MapEdo(source, edo);
                    break;
                case EpdDevice epd:
                    MapEpd(source, epd);
                    break;
                case VetisDevice vetis:
                    MapVetis(source, vetis);
                    break;
                case LocalChzDevice localChz:
                    MapLocalChz(source, localChz);
                    break;
                // Connection-only types with no extra fields, such as DmdkDevice and TspiotDevice,
                // fall through to this case; EDO, EPD and VETIS get no Connection at all.
                case DeviceWithConnection connection:
                    MapConnection(source, connection);
                    break;
            }

            return target;
        }

        private static void MapBase(Devices_v2 source, DeviceBase target)
        {
            target.GUID = source.GUID;
            target.Name = source.Name;
            target.Driver = source.Model;
            target.GroupID = source.GroupID;
            target.Status = source.Status;
            target.Priority = source.Priority;
            target.SerialNumber = source.SerialNumber ?? string.Empty;
        }

        private static void MapConnection(Devices_v2 source, DeviceWithConnection target)
        {
            string ip;
            int port;
            ParseIpPort(source.IPPort, out ip, out port);

            // COM takes precedence over COMNumber; whitespace-only values of both end up as null.
            var com = !string.IsNullOrWhiteSpace(source.COM)
                ? source.COM
                : source.COMNumber;
            if (string.IsNullOrWhiteSpace(com))
            {
                com = null;
            }

            // Blank IP, login and password are stored as null so that, with nulls ignored on save,
            // they are left out of Devices.json.
            target.Connection = new ConnectionSettings
            {
                ConnectType = source.ConnectType,
                COM = com,
                BaudRate = source.BaudRate,
                IP = string.IsNullOrWhiteSpace(ip) ? null : ip,
                Port = port,
                Login = string.IsNullOrWhiteSpace(source.Login) ? null : source.Login,
                Password = string.IsNullOrWhiteSpace(source.Password) ? null : source.Password,
                TimeOut = source.TimeOut
            };
        }

        /// <summary>
        /// Разбор IPPort на IP и Port.
        /// Поле может хранить только IP или вариант «IP:Port».
        /// Порт трактуется только как целое число; любой текст — целиком IP.
        /// </summary>
        public static void ParseIpPort(string ipPort, out string ip, out int port)
        {
            ip = string.Empty;
            port = 0;

            if (string.IsNullOrWhiteSpace(ipPort))
            {
                return;
            }

            ipPort = ipPort.Trim();

            // IPv6 в виде [addr]:port не разбирается.
            int colon = ipPort.LastIndexOf(':');
            // Splitting needs a colon that is neither first nor last; ":80" and "host:" are kept
            // whole as IP with port 0.
            if (colon > 0 && colon < ipPort.Length - 1)
            {
                var portPart = ipPort.Substring(colon + 1);
                int portValue;
                if (int.TryParse(portPart, System.Globalization.NumberStyles.None,
                        System.Globalization.CultureInfo.InvariantCulture, out portValue)
                    && portValue >= 0)
                {
                    ip = ipPort.Substring(0, colon);
                    port = portValue;
                    return;
                }
            }

            // Any unsplit text is kept as IP, including an unbracketed IPv6 address whose last
            // group is not numeric.
            ip = ipPort;
        }

        /// <summary>
        /// Обратная операция: сборка IP и Port в строку.
        /// </summary>
        public static string CombineIpPort(string ip, int port)
        {
            if (string.IsNullOrWhiteSpace(ip))
            {
                return string.Empty;
            }

            return port > 0
                ? ip + ":" + port.ToString(System.Globalization.CultureInfo.InvariantCulture)
                : ip;
        }

        private static void MapPrinter(Devices_v2 source, PrinterDevice target)
        {
            MapConnection(source, target);

            target.ID = source.ID;
            target.PrintType = source.PrintType;
            target.VersionFFD = source.VersionFFD;
            target.Template = source.Template;
            target.TemplateNotFiscal = source.TemplateNotFiscal;
            target.TemplatePrecheque = source.TemplatePrecheque;
            target.TemplateService = source.TemplateService;
            target.TemplateFixation = source.TemplateFixation;
            target.TemplateGoodReceipt = source.TemplateGoodReceipt;
            target.GoodGroups = source.PrintGroups;
            target.CashierName = source.UserName ?? string.Empty;
            target.CashierInn = source.UserUniqueCode ?? string.Empty;
            target.IsNotFiscalPrint = source.IsNotFiscalPrint;
            target.TaxSystem = source.TaxSystem;
            target.OrganizationID = source.OrganizationID;
            target.IsUnloadDriver = source.IsUnloadDriver;
            target.IsElectronicReceipt = source.IsElectronicReceipt;
            target.AskPrint = source.AskPrint;
            target.IsPrintReport = source.IsPrintReport;
            target.IsCut = source.IsCut;
            target.LinkedGUID = source.LinkedGUID;
            target.CodePage = source.CodePage;
            target.PayType = source.PayType;
            target.DepartmentPOS = source.DepartmentPOS;
            target.PosTerminalID = source.PosTerminalID ?? string.Empty;
            target.WidthPaper = source.WidthPaper;
            target.RightMargin = source.RightMargin;
            target.LeftMargin = source.LeftMargin;
        }

        private static void MapScale(Devices_v2 source, ScaleDevice target)
        {
            MapConnection(source, target);

            target.ID = source.ID;
            target.Divider = source.Divider;
            target.PriceGroupID = source.PriceGroupID;
            target.PathFolder = source.PathFolder ?? string.Empty;
            target.GoodGroups = source.PrintGroups;
            target.IsCodeInPLU = source.IsCodeInPLU;
            target.IsExportFile = source.IsExportFile;
        }

        private static void MapPos(Devices_v2 source, PosDevice target)
        {
            // Параметры авторизации (AuthLogin/AuthPassword) — маппятся в Connection.Login/Password
            MapConnection(source, target);

            target.ID = source.ID;
            target.CurrencyCode = source.CurrencyCode ?? string.Empty;
            target.IsControlReport = source.IsControlReport;
        }

        private static void MapScanner(Devices_v2 source, ScannerDevice target)
        {
            MapConnection(source, target);
            target.Suffix = source.Suffix;
            target.KeyForGsSymbol = source.KeyForGsSymbol;
        }

        private static void MapDisplay(Devices_v2 source, DisplayClientDevice target)
        {
            MapConnection(source, target);

            target.ID = source.ID;
            target.Brightness = source.Brightness;
            target.Advertising = source.Advertising;
            target.IsLoadFont = source.IsLoadFont;
        }

        private static void MapController(Devices_v2 source, ControllerDevice target)
        {
            MapConnection(source, target);
            target.TableGroups = source.PrintGroups;
        }

        private static void MapUtm(Devices_v2 source, UtmDevice target)
        {
            MapConnection(source, target);

            target.UseUTMSale = source.UseUTMSale;
            target.ObjectID = source.ObjectID;
            target.OrganizationID = source.OrganizationID;
            target.VatGroupID = source.VatGroupID;
            target.TaxSystem = source.TaxSystem;
            // For UTM the v2 serial number holds the FSRAR id; it is moved to FsrarId and
            // SerialNumber is then cleared.
            target.FsrarId = source.SerialNumber ?? string.Empty;
            target.NewGoodGroup = source.EDONewGoodGroup;
            target.SerialNumber = string.Empty;
        }

        private static void MapEdo(Devices_v2 source, EdoDevice target)
        {
            target.ObjectID = source.ObjectID;
            target.VatGroupID = source.VatGroupID;
            target.TaxSystem = source.TaxSystem;
            target.Sert = source.EDOSert;
            target.MarkType = source.EDOMarkType;

            int provider;
            // The provider number replaces Driver only when it parses as an integer; otherwise
            // Driver keeps the v2 Model copied in MapBase.
            if (!string.IsNullOrWhiteSpace(source.EDOProvider)
                && int.TryParse(source.EDOProvider, out provider))
            {
                target.Driver = provider;
            }

            target.NewGoodGroup = source.EDONewGoodGroup;
            target.GroupAllocate = source.EDOGroupAllocate;
            target.Login = source.EDOLogin;
            target.Password = source.EDOPassword;
            target.EdoGuid = source.EDOGuid;
            target.IsMCHD = source.IsMCHD;
            target.InnOrg = source.INN_Org ?? string.Empty;
            target.IsTestContur = source.EDOIsTestContur;
        }

        private static void MapEpd(Devices_v2 source, EpdDevice target)
        {
            target.ObjectID = source.ObjectID;
            target.Sert = source.EDOSert;

            int provider;
            if (!string.IsNullOrWhiteSpace(source.EDOProvider)
                && int.TryParse(source.EDOProvider, out provider))
            {
                target.Driver = provider;
            }

            target.IsMCHD = source.IsMCHD;
            target.InnOrg = source.INN_Org ?? string.Empty;
            target.IsTestContur = source.EDOIsTestContur;
        }

        /// <summary>
        /// ВЕТИС: Token ← Devices_v2.ID, Login ← Devices_v2.Login, Password ← Devices_v2.Password,
        /// VetisLogin ← UserName, IssuerId ← UserUniqueCode, CompanyGuid ← SerialNumber.
        /// </summary>
        private static void MapVetis(Devices_v2 source, VetisDevice target)
        {
            target.Token = source.ID ?? string.Empty;
            target.Login = source.Login ?? string.Empty;
            target.Password = source.Password ?? string.Empty;
            target.VetisLogin = source.UserName ?? string.Empty;
            target.IssuerId = source.UserUniqueCode ?? string.Empty;
            target.CompanyGuid = source.SerialNumber ?? string.Empty;
            // SerialNumber carried the company GUID in v2; it is cleared after being moved to
            // CompanyGuid so the value is not stored twice.
            target.SerialNumber = string.Empty;
        }

        /// <summary>
        /// Локальный ЧЗ: токен — Devices_v2.ID,
        /// организация и режим — из свойств v2; коннект — в Connection.
        /// </summary>
        private static void MapLocalChz(Devices_v2 source, LocalChzDevice target)
        {
            MapConnection(source, target);
            target.Token = source.ID ?? string.Empty;
            target.OrganizationID = source.OrganizationID;
            // The v2 Model field holds the version type for this device, so Driver, set from Model
            // in MapBase, is reset to 0.
            target.VersionType = source.Model;
            target.Driver = 0;
        }
    }

    #endregion

    #region Каталог устройств runtime (единый глобальный реестр)

    /// <summary>
    /// Единый глобальный реестр оборудования.
    /// Список всегда отсортирован по <see cref="DeviceBase.Priority"/>.
    /// </summary>
    public static class DevicesRegistry
    {
        /// <summary>Имя файла документа v3 для оборудования.</summary>
        public const string DevicesJsonFileName = "Devices.json";

        /// <summary>Имя устаревшего файла оборудования в формате XML.</summary>
        public const string DevicesXmlFileName = "Devices.xml";

        /// <summary>
        /// Резервная копия Devices.json (обновляется при каждом сохранении).
        /// </summary>
        public const string BackupDevicesJsonFileName = "Backup_Devices.json";

        /// <summary>Все устройства выбранного типа.</summary>
        public static IEnumerable<T> OfType<T>() where T : DeviceBase => AllDevices.OfType<T>();

        /// <summary>Все активные устройства выбранного типа (<see cref="DeviceBase.Status"/>).</summary>
        public static IEnumerable<T> OfTypeActive<T>() where T : DeviceBase => AllDevices.OfType<T>().Where(d => d.Status);

        /// <summary>Все устройства группы (v2-совместимость).</summary>
        public static IEnumerable<DeviceBase> ByGroup(EDeviceType groupId) =>
            AllDevices.Where(d => d.GroupID == groupId);

        /// <summary>Все устройства группы с флагом <see cref="DeviceBase.Status"/> (v2-совместимость).</summary>
        public static IEnumerable<DeviceBase> ByGroupActive(EDeviceType groupId) =>
            AllDevices.Where(d => d.Status && d.GroupID == groupId);

        public static DeviceBase FindByGuid(string guid)
        {
            // Null or blank GUIDs never match, even records whose own GUID is blank.
            if (string.IsNullOrWhiteSpace(guid)) return null;
            return AllDevices.FirstOrDefault(d => d.GUID == guid);
        }

        public static T FindByGuid<T>(string guid) where T : DeviceBase
        {
            if (string.IsNullOrWhiteSpace(guid)) return null;
            return AllDevices.OfType<T>().FirstOrDefault(d => d.GUID == guid);
        }

        /// <summary>Добавление или замещение записи по GUID.</summary>
        public static void Upsert(DeviceBase device)
        {
            if (device == null) return;
            // Records are matched on GUID; null GUIDs match each other, and a new record is
            // appended at the end, not in Priority order.
            var idx = AllDevices.FindIndex(d => d.GUID == device.GUID);
            if (idx >= 0) AllDevices[idx] = device; else AllDevices.Add(device);
        }

        /// <summary>Удаление записи по GUID.</summary>
        public static bool RemoveByGuid(string guid)
        {
            if (string.IsNullOrWhiteSpace(guid)) return false;
            // Every record with this GUID is removed, not only the first.
            return AllDevices.RemoveAll(d => d.GUID == guid) > 0;
        }

        /// <summary>
        /// Полная замена реестра (десериализация / синхронизация из v2).
        /// Список выравнивается по <see cref="DeviceBase.Priority"/>.
        /// </summary>
        public static void ReplaceAll(IEnumerable<DeviceBase> devices)
        {
            AllDevices.Clear();
            loadFailed = false;
            if (devices == null) return;
            // OrderBy is stable, so records with equal Priority keep their input order.
            AllDevices.AddRange(devices.Where(d => d != null).OrderBy(d => d.Priority));
        }

        /// <summary>Пересобирает реестр из v2 (одно место маппинга — <see cref="DeviceMapper_v3.ToV3"/>). 
        /// Вызывать ДО сериализации <see cref="ToDocument()"/>, а не после.</summary>
        public static void SyncFromV2(IEnumerable<Devices_v2> devices) =>
            ReplaceAll(devices?.Select(DeviceMapper_v3.ToV3));

        /// <summary>Текущее состояние реестра как документ для записи в <c>Devices.json</c>.</summary>
        public static DevicesDocument_v3 ToDocument() => new DevicesDocument_v3(AllDevices.OrderBy(d => d.Priority).ToList());

        /// <summary>Путь к файлу с оборудованием v3.0.</summary>
        public static string GetDevicesJsonPath()
        {
            var configName = CurrentSettings_v2.AppConfigName ?? string.Empty;
            // A configuration name starting with "app_" gets its own file, e.g. "app_bar" gives
            // "app_bar_Devices.json" in the data folder; any other name uses the shared
            // "Devices.json".
            if (configName.StartsWith("app_", StringComparison.OrdinalIgnoreCase))
            {
                return Paths.PathDataApp + configName + "_" + DevicesJsonFileName;
            }

            return Paths.PathDataApp + DevicesJsonFileName;
        }

        /// <summary>Путь к файлу Devices.xml.</summary>
        public static string GetDevicesXmlPath()
        {
            // Same prefix rule as the JSON path, so the XML file converted is the one belonging to
            // the same configuration.
            var configName = CurrentSettings_v2.AppConfigName ?? string.Empty;
            if (configName.StartsWith("app_", StringComparison.OrdinalIgnoreCase))
            {
                return Paths.PathDataApp + configName + "_" + DevicesXmlFileName;
            }
            return Paths.PathDataApp + DevicesXmlFileName;
        }

        /// <summary>
        /// Сохраняет реестр в файл Devices.json атомарно (через временный файл),
        /// затем копирует его в файл резервной копии <c>Backup_Devices.json</c>.
        /// </summary>
        public static void Save()
        {
            try
            {
                // After a failed Load the registry is empty, so the file and its backup are kept.
                if (AllDevices is null || loadFailed) return;

                // Null properties are left out of the file; on reading they keep the defaults set
                // by the device constructors and initializers.
                var serializedDocument = JsonConvert.SerializeObject(ToDocument(),
                    Formatting.Indented, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                var path = GetDevicesJsonPath();
                var tmp = path + ".tmp";
                // The document is written to a side file first; the real file is only swapped in
                // once the full text is on disk, so a failed write leaves the previous
                // Devices.json intact.
                File.WriteAllText(tmp, serializedDocument);
                // File.Replace requires the destination to exist, so the first save falls back to
                // File.Move.
                if (File.Exists(path)) File.Replace(tmp, path, null);
                else File.Move(tmp, path);

                // The backup path always uses the plain file name, without the configuration
                // prefix that GetDevicesJsonPath may add, so several configurations share one
                // backup file.
                var target = Paths.PathDataApp + BackupDevicesJsonFileName;
                // The copy is taken from the file just written, so the backup always matches the
                // latest successful save.
                File.Copy(path, target, overwrite: true);
            }
            catch (Exception exception)
            {
                // Failures are only logged; callers get no exception and cannot tell that the save
                // did not happen.
                AppLogs.MessageLog(exception, $"Method [{nameof(DevicesRegistry)}.{nameof(Save)}]", ELogStatus.Information);
            }
        }

        /// <summary>
        /// Загружает реестр: если есть <c>Devices.json</c> — десериализуем напрямую; иначе — один раз конвертируем
        /// устаревший <c>Devices.xml</c> и записываем Devices.json (ленивая миграция).
        /// </summary>
        public static void Load()
        {
            try
            {
                // The registry is cleared first, so if reading or parsing fails below, the
                // exception is logged and the registry stays empty rather than keeping stale
                // entries; Save then leaves the file as it is.
                AllDevices.Clear();
                var jsonPath = GetDevicesJsonPath();
                if (File.Exists(jsonPath))
                {
                    var document = JsonConvert.DeserializeObject<DevicesDocument_v3>(File.ReadAllText(jsonPath));
                    // ReplaceAll drops null entries and sorts by Priority, so a JSON file edited
                    // out of order is still loaded in priority order.
                    ReplaceAll(document?.Devices);
                    return;
                }

                var xmlPath = GetDevicesXmlPath();
                if (!File.Exists(xmlPath)) return;

                // Records are ordered by Priority before mapping; a missing file body or empty
                // device list yields an empty list, so SyncFromV2 then leaves the registry empty
                // and Save writes an empty document.
                var old = Serializing_v2.DeserializeFromXmlString<TeltaRex>(File.ReadAllText(xmlPath))?.Devices?.OrderBy(d => d.Priority).ToList() ?? new List<Devices_v2>();
                // SyncFromV2 must run before Save, because Save serializes whatever the registry
                // holds at that moment.
                SyncFromV2(old);
                // Writing Devices.json here makes the XML conversion happen once: on the next Load
                // the JSON branch returns early and the XML file is no longer read.
                Save();
                AppLogs.MessageLog($"Выполнен переход на новый файл оборудования [{Path.GetFileName(jsonPath)}]", ELogStatus.Information);
            }
            catch (Exception exception)
            {
                loadFailed = true;
                AppLogs.MessageLog(exception, $"Method [{nameof(DevicesRegistry)}.{nameof(Load)}]", ELogStatus.Information);
            }
        }

        /// <summary>Последняя загрузка не удалась и реестр с тех пор не заменялся: <see cref="Save"/> не перезаписывает файл пустым реестром.</summary>
        private static bool loadFailed;

        /// <summary>Глобальный реестр оборудования.</summary>
        public static List<DeviceBase> AllDevices { get; set; } = new List<DeviceBase>();
    }

    #endregion

    #region Справочники для интерфейса настройки оборудования
    /// <summary>
    /// Справочники для интерфейса настройки оборудования.
    /// </summary>
    public static class DeviceUiCatalog
    {
        /// <summary>COM‑порты системы.</summary>
        public static string[] ComPorts => SerialPort.GetPortNames();

        /// <summary>Скорости обмена.</summary>
        public static string[] BaudRates => new[]
        {
            "1200", "2400", "4800", "9600", "14400",
            "19200", "38400", "56000", "57600", "115200"
        };

        /// <summary>Кодовая страница по умолчанию.<para>17 - PC866 (кириллица #2)</para></summary>
        public static int DefaultCodePage => 17;

        /// <summary>Список кодовых страниц: 7, 17 (PC866), 46 (Windows-1251).</summary>
        public static List<ItemSimple> CodePages => new List<ItemSimple>
        {
            new ItemSimple(7, $"{Angl.PC866_CYRILLIC2} ({Angl.ONE_PASS_KANJI})"),
            new ItemSimple(DefaultCodePage, Angl.PC866_CYRILLIC2.ToString()),
            new ItemSimple(46, Angl.WPC1251_CYRILLIC.ToString()),
        };
    }
    #endregion
}
