using LormeVan.BusinesLogic;
using System;

namespace IxvaTo
{
    /// <summary>
    /// One [ApplicationLog] row as GetLog selects it (joined with the user's display name).
    /// </summary>
    public class Logs
    {
        public string MessageSource { get; set; }
        public string Message { get; set; }
        public string DisplayName { get; set; }
        public string MachineName { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public int StatusInt { get; set; }
        public ELogStatus Status => (ELogStatus)StatusInt;
    }
}
