namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// One grid column: Name identifies it, Checked shows it, DisplayIndex orders it.
    /// </summary>
    public class DictMenu
    {
        public string Name { get; set; }
        public bool Checked { get; set; }
        //Порядок колонок
        public int DisplayIndex { get; set; }
        /// <summary>
        /// A null Width leaves the column at the grid's own width.
        /// </summary>
        public int? Width { get; set; }
        /// <summary>Цвет фона колонки (ARGB; null или 0 - по умолчанию)</summary>
        public int? BackColor { get; set; }
        /// <summary>Цвет шрифта колонки (ARGB; null или 0 - по умолчанию)</summary>
        public int? FontColor { get; set; }
        /// <summary>Колонка с итогом</summary>
        public bool IsSumColumn { get; set; }
    }
}
