/*
 * Holds two selected filter indexes, and both start at 0.
 */
namespace LormeVan.BusinesLogic
{
    public class FormEgais
    {
        //Фильтры
        public int SelectedIndexFiltrDate { get; set; }
        public int SelectedIndexSort { get; set; }
    }
}
