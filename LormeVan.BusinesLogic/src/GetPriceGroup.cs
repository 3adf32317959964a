namespace LormeVan.BusinesLogic;

/// <summary>
/// Определение группы цены
/// </summary>
public static class GetPriceGroup {
    //5 – Группа цены по умолчанию (стандартная) 
    //4 – Дилерская
    //3 – Группа цены оптом
    //2 – Розничная цена
    //1 – Группа цены Опт-2
    //39 – Чек на сумму
    //6 – Услуга по стоимости материалов
    //7 – Услуга (Рабочая сила)
    //8 – Выполнение работ
    public static int PriceGroupID2(int OperType, int PartnerPriceGroupID = 2, int ObjectPriceGroupID = 2) {
        // 0 is treated the same as the default group 2.
        PartnerPriceGroupID = PartnerPriceGroupID == 0 ? 2 : PartnerPriceGroupID;
        ObjectPriceGroupID = ObjectPriceGroupID == 0 ? 2 : ObjectPriceGroupID;
        int result = 0;
        // Net effect: a partner group other than 2 wins, otherwise the object group is used.
        // Example: partner 4, object 2 gives 4.
        if (PartnerPriceGroupID != 2 && ObjectPriceGroupID == 2)
            result = PartnerPriceGroupID;
        else if (PartnerPriceGroupID == 2 && ObjectPriceGroupID != 2)
            result = ObjectPriceGroupID;
        else if (PartnerPriceGroupID != 2 && ObjectPriceGroupID != 2)
            result = PartnerPriceGroupID;
        else
            result = ObjectPriceGroupID;

        switch (OperType) {
            case (int)ECodeOperationType.RefundClient:
            case (int)ECodeOperationType.Sale:
                // For refunds and checks the partner group is ignored. The object group is used,
                // with OptDealerOpt2 replaced by Retail.
                result = ObjectPriceGroupID == (int)EPriceGroup.OptDealerOpt2 ? (int)EPriceGroup.Retail : ObjectPriceGroupID;
                break;
            default:
                break;
        }
        return result;
    }
}
