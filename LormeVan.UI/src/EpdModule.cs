using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Результат подготовки модуля ЭПД
    /// </summary>
    public class EpdApiResult<T>
    {
        public bool Ok { get; set; }
        public string Error { get; set; }
        public T Data { get; set; }
    }

    /// <summary>
    /// Рабочий контекст модуля ЭПД: выбранное оборудование и окно-владелец
    /// </summary>
    public class EpdRuntimeContext
    {
        public LormeVan.DeviceManager.Models.Devices_v3.EpdDevice Device { get; set; }
        public Form Owner { get; set; }
    }

    /// <summary>
    /// Подготовка модуля ЭПД к работе с выбранным оборудованием
    /// </summary>
    public static class EpdDeviceBootstrap
    {
        public static EpdApiResult<EpdRuntimeContext> TryPrepare(LormeVan.DeviceManager.Models.Devices_v3.EpdDevice device, Form owner)
        {
            if (device == null)
                return new EpdApiResult<EpdRuntimeContext> { Ok = false, Error = "Не выбрано оборудование ЭПД." };

            return new EpdApiResult<EpdRuntimeContext> { Ok = true, Data = new EpdRuntimeContext { Device = device, Owner = owner } };
        }
    }

    /// <summary>
    /// Модуль электронных перевозочных документов (окно "fEpdMain", одно на программу)
    /// </summary>
    public static class EpdModule
    {
        public static Form CreateMain(EpdRuntimeContext context) => new FModuleWindow("ЭПД: " + context.Device.Name) { Name = "fEpdMain" };
    }
}
