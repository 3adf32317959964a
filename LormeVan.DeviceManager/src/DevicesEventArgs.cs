namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Carries a device reply to event handlers; only IsResult can be changed after construction.
    /// </summary>
    public class DevicesEventArgs 
    {
        /// <summary>
        /// Ответ устройства
        /// </summary>
        public string Response { get; }
        /// <summary>
        /// Код ответа устройства 
        /// </summary>
        public int ResponseCode { get; }
        /// <summary>
        /// Результат
        /// </summary>
        public bool IsResult { get; set; }
        
        /// <summary>
        /// Response and ResponseCode are stored as given, with no checks.
        /// </summary>
        public DevicesEventArgs(string response, int responseCode)
        {
            Response = response;
            ResponseCode = responseCode;
        }
    }
}
