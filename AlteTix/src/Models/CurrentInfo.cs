namespace AlteTix.Models
{
    /// <summary>
    /// Daily summary figures; counts are decimal like the sums, and the three average receipts
    /// cover today, yesterday and the week.
    /// </summary>
    public class CurrentInfo
    {
        public decimal SaleSum { get; set; } //Сумма
        public decimal RefundeSum { get; set; } //Возврат
        public decimal SaleQuantity { get; set; } //Кол-во продаж
        public decimal RefundeQuantity { get; set; } //Кол-Во Возвратов
        public decimal PayCash { get; set; } //Оплата Наличными
        public decimal PayCard { get; set; } //Оплата Картой
        public decimal PayOther { get; set; } //Другое
        
        public decimal AvgChequeToDay { get; set; } //Средний чек за сегодня
        public decimal AvgChequeYestarday { get; set; } //Средний чек за вчера
        public decimal AvgChequeWeek { get; set; } //Средний чек за неделю
    }
}
