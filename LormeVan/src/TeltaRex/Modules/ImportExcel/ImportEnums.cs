namespace LormeVan.TeltaRex.Modules.ImportExcel
{
    /// <summary>
    /// Тип товара в файле импорта ([Goods][TypeID], как Good_v2.GoodTypes)
    /// </summary>
    public enum eDocType
    {
        GOOD = 1,
        GOOD_WITH_VARIANTS = 2,
        SERVICE = 3,
        РЕЦЕПТ = 4,
    }

    /// <summary>
    /// Статус товара в файле импорта ([Goods][Status], как в описании полей листа Options)
    /// </summary>
    public enum eStatusType
    {
        Hidden = 0,
        Actual = 1,
        Favorites = 2,
    }
}
