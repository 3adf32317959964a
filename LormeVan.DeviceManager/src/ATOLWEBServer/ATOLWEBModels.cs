using Newtonsoft.Json;

namespace LormeVan.DeviceManager.ATOLWEBServer
{
    /// <summary>Сведения об устройстве (deviceInfo)</summary>
    public class DeviceInfo
    {
        [JsonProperty("modelName", NullValueHandling = NullValueHandling.Ignore)]
        public string ModelName { get; set; }

        [JsonProperty("firmwareVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string FirmwareVersion { get; set; }

        [JsonProperty("serial", NullValueHandling = NullValueHandling.Ignore)]
        public string Serial { get; set; }

        [JsonProperty("ffdVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string FFDVersion { get; set; }
    }

    /// <summary>Результат задания (results)</summary>
    public class Result { }

    /// <summary>Состояние устройства (deviceStatus)</summary>
    public class DeviceStatus { }

    /// <summary>Состояние смены (shiftStatus)</summary>
    public class ShiftStatus { }

    /// <summary>Состояние ФН (fnStatus)</summary>
    public class FnStatus { }

    /// <summary>Ошибка (error)</summary>
    public class Error { }

    /// <summary>Позиция чека (items)</summary>
    public class Item { }

    /// <summary>Оплата (payments)</summary>
    public class Payment { }
}
