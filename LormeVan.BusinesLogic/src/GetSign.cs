/*
 * Maps an operation type, given as an int or an ECodeOperationType, to a sign. SignPay gives the
 * direction of a payment, and SignDoc gives the direction a document moves stock, where 0 means it
 * has no effect.
 */
namespace LormeVan.BusinesLogic;

/// <summary>
/// Определение знака
/// </summary>
public static class GetSign {
    public static int SignPay(int OperType) {
        switch (OperType) {
            case (int)ECodeOperationType.RefundClient:
            case (int)ECodeOperationType.CashOut:
                return -1;
            case (int)ECodeOperationType.Cash:
            case (int)ECodeOperationType.Sale:
                return 1;
            default:
                return 1;
        }
    }

    /// <summary>
    /// Определить знак для документа
    /// 0 - не влияет
    /// </summary>
    /// <param name="OperType"></param>
    /// <returns></returns>
    public static int SignDoc(ECodeOperationType OperType, int row = 0, EGoodType eTypeID = EGoodType.GoodBase) {
        return SignDoc((int)OperType, row, (int)eTypeID);
    }

    public static int SignDoc(int OperType, int row = 0, int TypeID = 1) {
        // Services are tested before the operation type, so they return 0 under every operation.
        if (TypeID == (int)EGoodType.GoodService) return 0;

        switch ((ECodeOperationType)OperType) {
            case ECodeOperationType.Production:
                // In production a base good gets +1 and any other good type gets -1.
                return TypeID == (int)EGoodType.GoodBase ? 1 : -1;
            case ECodeOperationType.Purchase:
            case ECodeOperationType.RefundClient:
                return 1;
            case ECodeOperationType.Sale:
            case ECodeOperationType.Waste:
            case ECodeOperationType.WriteOff:
            case ECodeOperationType.RefundSupplier:
                return -1;

            case ECodeOperationType.Inventory:
                // For these operations the row picks the sign: row 0 gives -1, row 1 gives 0 and
                // row 2 gives +1.
                return row - 1;
            case ECodeOperationType.Transfer:
            case ECodeOperationType.TransferIn:
                return row - 1;
            case ECodeOperationType.RequestSupplier:
            case ECodeOperationType.Invoice:
            case ECodeOperationType.OrderClient:
            case ECodeOperationType.PriceChange:
                return 0;
            case ECodeOperationType.Cutting:
                return row - 1;
            // Any operation type not listed here returns -1, while SignPay returns +1 by default.
            default:
                return -1;
        }
    }
}
