// Names the EGAIS module uses for document types, statuses and codes: written from their uses in this folder.
using System.ComponentModel;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// Статусы ТТН при отправке акта (ActionSendActTTN): те же числа, что в EnumerationStatus.StatusTTN
    /// </summary>
    public class EnumerationStatusTTN
    {
        public enum StatusTTN
        {
            [Description("Отправлено подтверждение в УТМ")] Recieved = EnumerationStatus.StatusTTN.SendAccept,
            [Description("Отправлено отклонение в УТМ")] Conducted = EnumerationStatus.StatusTTN.SendReject,
            [Description("Отправлено расхождение в УТМ")] Other = EnumerationStatus.StatusTTN.SendDifference,
            [Description("Отправлен отказ от акта")] InEdit = EnumerationStatus.StatusTTN.SendActRejectUTM,
        }
    }

    /// <summary>
    /// Типы документов УТМ: имя члена — часть адреса (opt/in/{тип}, opt/out/{тип})
    /// </summary>
    public enum EgaisDocsTypes
    {
        WayBill_v4,
        WaybillAct_v4,
        RequestRepealWB,
        FORM2REGINFO,
        Ticket,
        WayBillTicket,
    }

    public static class MDEnums
    {
        /// <summary>Тип акта (TypeInt), после которого закрываются партии пива</summary>
        public enum TypeChargeProductWriteChargeShop
        {
            WriteCharge1 = EnumInfoTypeDocs.InfoTypeDocs.ActWriteOffR2,
        }
    }

    /// <summary>Коды вида продукции ЕГАИС для пива и пивных напитков</summary>
    public enum CodeAP_Beer
    {
        Beer500 = 500,
        Beer510 = 510,
        Beer520 = 520,
        Cider261 = 261,
        Poire262 = 262,
        Mead263 = 263,
    }
}

namespace LormeVan.BusinesLogic
{
    /// <summary>Сервер базы (CurrentSettings_v2.DatabaseType): 0 — SQL Server</summary>
    public enum EDatabaseType
    {
        SqlServer = 0,
        PostgresNGS = 1,
    }

    /// <summary>Значение свойства товара «Тип товара» для товаров из ЕГАИС (EditStatusGood пишет 1 и 111)</summary>
    public enum GoodTypes
    {
        Goods = 1,
        Alcohol = 1,
        Beer = 111,
    }
}
