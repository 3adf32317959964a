namespace LormeVan.BusinesLogic
{
    public static partial class MarkProduction
    {
        /// <summary>
        /// Проверять ли марку позиции в Честном знаке (марка позиции подлежит проверке)
        /// </summary>
        public static bool IsCheckMarkChz(Item item) => item?.Mark != null && item.Mark.IsCheckOISM;
    }
}
