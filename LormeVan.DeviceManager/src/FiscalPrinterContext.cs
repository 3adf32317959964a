using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Контекст фискального принтера с данными, устройством и шаблоном
    /// </summary>
    public class FiscalPrinterContext : IFiscalPrinterContext
    {
        /// <summary>
        /// Шаблон чека
        /// </summary>
        public TemplateReceipt Template { get; }
        
        /// <summary>
        /// Данные для печати чека
        /// </summary>
        public DataTemplate Data { get; }
        
        /// <summary>
        /// Конфигурация устройства
        /// </summary>
        public PrinterDevice Device { get; }

        /// <summary>
        /// Ширина бумаги в мм (58 или 80), по умолчанию 80
        /// </summary>
        public int PaperWidth { get; set; } = 80;

        /// <summary>
        /// Конструктор контекста фискального принтера
        /// </summary>
        /// <param name="template">Шаблон чека</param>
        /// <param name="data">Данные для печати чека</param>
        /// <param name="device">Конфигурация устройства</param>
        public FiscalPrinterContext(TemplateReceipt template, DataTemplate data, PrinterDevice device)
        {
            // None of the arguments are checked for null; DeviceName is filled only when both the
            // data and the device are present.
            Template = template;
            Data = data;
            Device = device;

            // Кладём имя устройства в данные
            if (data != null && device != null)
            {
                // A missing device name is stored as an empty string, so later formatting never
                // receives null.
                data.DeviceName = device.Name ?? string.Empty;
            }
        }
    }
}
