namespace LormeVan.Modules.TelraTix
{
    /// <summary>
    /// One day of the markdown cycle in TelraTixDiscount.ListDiscount: on day Day (counted from the
    /// delivery) the goods get Discount percent, or the fixed price Discount when IsPrice is set.
    /// </summary>
    public class DayDiscount
    {
        public int Day { get; set; }
        public decimal Discount { get; set; }
        public bool IsHappyBirthday { get; set; }
        public bool IsNewCycle { get; set; }
        public bool IsPrice { get; set; }
    }
}
