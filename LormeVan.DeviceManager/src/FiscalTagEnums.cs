namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Тип значения тега ФН (FPC.TagType): строка - 7, целое - 0, как в SetAttribute драйверов ШтрихМ и ШТРИХ-СМАРТПОС.
    /// </summary>
    public enum EFSTagTypes
    {
        U8 = 0,
        U = 7,
    }

    /// <summary>
    /// Признак предмета расчёта позиции с маркой (FPC.PaymentItemSign); номера - как у ветвей ШТРИХ-СМАРТПОС (ShtrihSmartpos.Sale).
    /// </summary>
    public enum ESignOfSubject
    {
        AnotherItem = 31,
        ExciseGoodsNoLabelCode = 33,
    }
}
