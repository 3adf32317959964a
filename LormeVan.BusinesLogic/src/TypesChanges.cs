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
        Select = 5,
        /// <summary>Справочник партнёров - исключения ценовых групп (свои настройки поиска, FFilterOptions)</summary>
        ExceptionPartnerListPriceGroups = 6,

        // The same modes under the names the edit and dictionary windows use
        New = Создание,
        Add = Создание,
        Insert = Создание,
        Create = Создание,
        Edit = Редакция,
        Update = Редакция,
        Change = Редакция,
        Copy = Копирование,
        ChooseRow = Select,
        Choice = Select,
        View = Select,
        TC_Select = Select
    }
}
