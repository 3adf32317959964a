namespace LormeVan.BusinesLogic
{
    public partial class DictionaryGroups
    {
        /// <summary>Новая группа верхнего уровня (ЭДО: группа новых товаров).</summary>
        public static int CreateGroup(ECodeDataType codeDataType, string groupName) => CreateGroup(codeDataType, groupName, 0);
    }
}
