/*
 * Holds an API key, a device index, an import folder path and an object ID.
 */
namespace LormeVan.BusinesLogic
{
    public class FormExchangeDevices
    {
        //ID API
        public string APIKey { get; set; }
        //парвольный индекс Видеокарты
        public int DeviceIndex { get; set; }
        public string PathImportFolder { get; set; }
        public int ObjectID { get; set; }
    }
}
