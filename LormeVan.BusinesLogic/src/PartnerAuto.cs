namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Vehicle details of a partner, kept as JSON in the Name of a PartnerProperty whose TypeID is
    /// 1.
    /// </summary>
    public class PartnerAuto
    {
        /// <summary>
        /// Номер авто
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// Марка (Название)
        /// </summary>
        public string Brand { get; set; }
        /// <summary>
        /// Год
        /// </summary>
        public int Year { get; set; }
        /// <summary>
        /// Номер кузова
        /// </summary>
        public string BodyId { get; set; }
        /// <summary>
        /// Номер двигателя
        /// </summary>
        public string EngineId { get; set; }
        /// <summary>
        /// Номер шасси
        /// </summary>
        public string ChassisId { get; set; }
        /// <summary>
        /// Вин номер
        /// </summary>
        public string Vin { get; set; }
        /// <summary>
        /// Пробег
        /// </summary>
        public long Mileage { get; set; }
    }
}
