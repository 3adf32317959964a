namespace LormeVan.TeltaRex.Modules.EDO_Platforma
{
    /// <summary>
    /// Итог разбора входящего документа ЭДО, который окно разбора (fOpenXML) передаёт окну документов ЭДО:
    /// новый статус документа (1 - принят, 2 - отклонён) и номер созданного прихода. Само окно документов
    /// оператора "Платформа" в дереве отсутствует
    /// </summary>
    public partial class fEDO
    {
        public static int newStatusInt;
        public static int BaseDocNumber;
    }
}
