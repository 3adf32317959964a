using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Контекст фискального принтера: данные, устройство и шаблон.
    /// </summary>
    public interface IFiscalPrinterContext
    {
        TemplateReceipt Template { get; }
        DataTemplate Data { get; }
        PrinterDevice Device { get; }
        int PaperWidth { get; set; }
    }
}
