namespace LormeVan.BusinesLogic
{
    static public partial class CurrentSettings_v2
    {
        /// <summary>
        /// Токен программы, передаётся в ТС ПИоТ как client_info.token (API/TSPIOT/ESP/BaseRequest)
        /// </summary>
        static public string ProgramHash { get; set; }
    }
}
