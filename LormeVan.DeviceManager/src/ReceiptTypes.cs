/*
 * Enumerations for receipts: an internal split into header, details and footer parts, receipt
 * properties whose values are tag numbers, and receipt and report kinds.
 */
namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Members have no explicit values, so they follow declaration order: Header 0, Details 1,
    /// Footer 2.
    /// </summary>
    internal enum EPartTemplate
    {
        Header,
        Details,
        Footer
    }

    /// <summary>
    /// Every value is explicit, so reordering members leaves each number unchanged.
    /// </summary>
    public enum EReceiptProperty
    {
        PartnerName = 1227,
        PartnerIdentity = 1228,
        OperatorName = 1021,
        OperatorIdentityNumber = 1203,
        SupplierPhone = 1171,
        SupplierName = 1225,
        SupplierIdentity = 1226,
        SupplierData = 1224,
        AgentType = 1222,
        RefundSignDoc = 1192,
        IdentityFOIV = 1262,
        DateFoundationDoc = 1263,
        NumberFoundationDoc = 1264,
        ValueSpecial = 1265,
        /// <summary>Сведения о покупателе: блок из тегов 1227 и 1228</summary>
        PartnerInfo = 1256,
        /// <summary>Отраслевой реквизит предмета расчёта: блок из тегов 1262-1265 (разрешительный режим)</summary>
        ForSendCheckMark = 1260
    }

    /// <summary>
    /// Codes start at 1 and skip 3, so 0 and 3 have no name, though casting such an int still
    /// compiles.
    /// </summary>
    public enum EReceiptType
    {
        Fiscal = 1,
        Service = 2,
        MoneyIn = 4,
        MoneyOut = 5,
        ReportZ = 6,
        ReportX = 7,
        ReportFront = 8,
        CloseShiftReport = 9,
        Precheque = 10,
        RefundReceipt = 11,
        OpenCashDrawer = 12,
        CashCollection = 13,
        ReportLastDayOrder = 14,
        ReportOfGoods = 15,
        ReportOperativeGAP = 16
    }
}
