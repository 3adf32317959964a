namespace LormeVan.BusinesLogic.API.ChestnyZnak
{
    /// <summary>
    /// Товарная группа ГИС МТ (код в запросах: имя члена).
    /// </summary>
    public enum EnumTypeGood
    {
        lp_shoes,
        tobacco,
        milk,
        wheelchairs,
        furs,
        beer,
    }

    /// <summary>
    /// Причина вывода из оборота (поле action документа вывода из оборота).
    /// </summary>
    public enum EnumDisposalReason
    {
        /// <summary>Истечение срока годности</summary>
        EXPIRATION,
    }

    /// <summary>
    /// Вид первичного документа вывода из оборота (поле document_type); NONE - не указан.
    /// </summary>
    public enum EnumPrimaryDocType
    {
        NONE,
    }
}
