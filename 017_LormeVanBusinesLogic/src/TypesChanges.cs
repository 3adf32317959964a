namespace LormeVan.BusinesLogic
{
    public enum TypesChanges
    {
        /// <summary>
        /// Values start at 1, so a default 0 matches no member.
        /// </summary>
        Создание = 1,
        Редакция = 2,
        Копирование = 3,
        Remove = 4,
        Select = 5
    }
}
