using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.StartScreen
{
    /// <summary>
    /// Быстрый отчет начального экрана (файл JSON в папке QuickReports): текстовая панель или диаграмма
    /// </summary>
    public class QuickReports
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// SQL запрос; [paramObject] и [paramNumberOfDecimal] заменяются перед выполнением
        /// </summary>
        public string Query { get; set; }
        /// <summary>
        /// null - текстовая панель
        /// </summary>
        public Diagram Diagram { get; set; }
    }
}
