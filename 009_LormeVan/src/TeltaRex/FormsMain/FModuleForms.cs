using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.BarcodeInput_v2;

// Окна модулей, которые открывает главное меню. Их собственная разметка в исходниках отсутствует:
// здесь каждое - окно модуля с заголовком и членами, которые вызывают вызывающие.
namespace LormeVan.UI
{
    /// <summary>
    /// Базовое окно модуля
    /// </summary>
    public class FModuleWindow : Form
    {
        public FModuleWindow(string text)
        {
            Text = text;
            StartPosition = FormStartPosition.CenterParent;
            Width = 800;
            Height = 500;
        }
    }

    /// <summary>
    /// Автозаказ поставщикам
    /// </summary>
    public class FAutoRequest : FModuleWindow
    {
        public FAutoRequest() : base("Автозаказ") { }
    }

    /// <summary>
    /// Монитор повара
    /// </summary>
    public class fCookBoard : FModuleWindow
    {
        /// <summary>
        /// Вернуться в главное окно после закрытия монитора
        /// </summary>
        public bool isShowMain = true;

        public fCookBoard() : base("Монитор повара") { }
    }

    /// <summary>
    /// Редактор макета зала
    /// </summary>
    public class FMaketEditor : FModuleWindow
    {
        public FMaketEditor() : base("Редактор макета зала") { }
    }

    /// <summary>
    /// Уведомления администратора
    /// </summary>
    public class FAdminNotifications : FModuleWindow
    {
        public FAdminNotifications() : base("Уведомления") { }
    }

    public class FEasterEgg : FModuleWindow
    {
        public FEasterEgg() : base("TeltaRex Commerce") { }
    }

    /// <summary>
    /// Примечания
    /// </summary>
    public class FNotesEdit : FModuleWindow
    {
        public FNotesEdit() : base("Примечания") { }
    }

    /// <summary>
    /// Управление пивными кранами
    /// </summary>
    public class FBeerTapControl : FModuleWindow
    {
        public FBeerTapControl(bool isFront, Object_v3 objectData) : base("Пивные краны") { }

        public IDisposable EnterDeliveryScope() => BarcodeInput_v2.EnterDeliveryScope(this);
    }

    /// <summary>
    /// Запрет продажи алкоголя
    /// </summary>
    public class FAlcoholSaleBan : FModuleWindow
    {
        public FAlcoholSaleBan() : base("Запрет продажи алкоголя") { }
    }

    /// <summary>
    /// Льготы MAX
    /// </summary>
    public class FMaxBenefit : FModuleWindow
    {
        public FMaxBenefit() : base("Льготы") { }
    }

    /// <summary>
    /// Меню фронта
    /// </summary>
    public class FMenuFront : FModuleWindow
    {
        public FMenuFront() : base("Меню фронта") { }
    }

    /// <summary>
    /// ВетИС (Меркурий)
    /// </summary>
    public class FVetis : FModuleWindow
    {
        public FVetis() : base("ВетИС") { }
    }

    /// <summary>
    /// Отчёт логиста (секонд-хенд)
    /// </summary>
    public class FTelraTixLogistReport : FModuleWindow
    {
        public FTelraTixLogistReport() : base("Отчёт логиста") { }
    }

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
    /// Модуль электронных перевозочных документов
    /// </summary>
    public static class EpdModule
    {
        public static Form CreateMain(EpdRuntimeContext context) => new FModuleWindow("ЭПД: " + context.Device.Name);
    }

    /// <summary>
    /// Массовое производство
    /// </summary>
    public class FGlobalProduction : FModuleWindow
    {
        public FGlobalProduction() : base("Производство") { }
    }
}

namespace LormeVan.Modules.FrontOffice
{
    /// <summary>
    /// Реклама на экране покупателя
    /// </summary>
    public class FAdvertising : LormeVan.UI.FModuleWindow
    {
        public FAdvertising() : base("Реклама") { }
    }
}

namespace LormeVan.TeltaRex.Modules.Packing
{
    /// <summary>
    /// Упаковка
    /// </summary>
    public class FPacking : LormeVan.UI.FModuleWindow
    {
        public FPacking() : base("Упаковка") { }
    }
}
