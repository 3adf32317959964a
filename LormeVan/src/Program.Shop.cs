using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FrontOffice;

namespace LormeVan
{
    public static partial class Program
    {
        static partial void RunShop(ref bool isOpened, ref bool isNeedToReopen)
        {
            // Партнёры (клиент по умолчанию), объекты (магазины) и их организации фронт берёт из TeltaRexData:
            // загружаются, как при открытии фронта из главного окна (ShopOpen)
            Partner_v3.GetAll();
            Object_v3.GetObjects();
            Organization_v3.GetOrganizations();
            var form = new FShopStatic();
            // Ценовые группы справочник товаров фронта (FDictionary) и настройки (таблица Configuration: панель ДОП, права справочников)
            // фронт берёт из dsGlobalData, таблицы которого он при создании очищает (TeltaRexData.LoadConfiguration): загружаются
            // после, как их загружает главное окно (FillDataSet)
            PricesGroups.FillPricesGroups();
            Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData);
            Application.Run(form);
            isOpened = true;
            isNeedToReopen = form.isNeedToReopen;
        }
    }
}
