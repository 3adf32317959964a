/*
 * Holds one string constant and one settable string property; it has no logic.
 */
namespace LormeVan.BusinesLogic
{
    public class ConfigOption
    {
        public const string LAST_REQUEST_CDN_CHZ = "LastReqCdn";
        public string DeletePositionNotes { get; set; }
    }
}
