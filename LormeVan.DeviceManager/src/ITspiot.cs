using System.Collections.Generic;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Сервис ТСПИоТ (проверка марок в локальном модуле).
    /// </summary>
    public interface ITspiot
    {
        UniversalResponse CheckConnect(bool isAddLog = true);
        bool Check(List<string> excises, out TspiotResponse tspiotResponse);
        bool GetLocalModuleInfo();
    }
}
