using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZalvaLio.API.BY.OplatiBy
{
    /// <summary>
    /// данные статуса при регистрации в сервисе ОПЛАТИ.BY
    /// </summary>
    public class OplatiByResponseStatus
    {
        /// <summary>
        /// true - данные отсканированы потребителем
        /// </summary>
        [JsonProperty("isConsumerReady")]
        public bool IsConsumerReady { get; set; }
        /// <summary>
        /// непустой только если isConsumerReady = true
        /// список карт потребителя
        /// </summary>
        [JsonProperty("loyaltyCards")]
        public IList<LoyaltyCard> LoyaltyCards { get; set; }
    }
    /// <summary>
    /// карта лояльности
    /// </summary>
    public class LoyaltyCard
    {
        /// <summary>
        /// идентификатор карты лояльности
        /// </summary>
        [JsonProperty("cardId")]
        public int CardId { get; set; }
        /// <summary>
        /// номер карты лояльности
        /// </summary>
        [JsonProperty("cardNumber")]
        public string CardNumber { get; set; }
        /// <summary>
        /// программа лояльности карты
        /// </summary>
        [JsonProperty("loyaltyProgram")]
        public LoyaltyProgram LoyaltyProgram { get; set; }
    }
    /// <summary>
    /// программа лояльности
    /// </summary>
    public class LoyaltyProgram
    {
        /// <summary>
        /// идентификатор программы лояльности
        /// </summary>
        [JsonProperty("programId")]
        public int ProgramId { get; set; }
        /// <summary>
        /// название программы лояльности
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
        /// <summary>
        /// дата, с которой можно использовать программу
        /// </summary>
        [JsonProperty("openDate")]
        public System.DateTime OpenDate { get; set; }
        /// <summary>
        /// дата, до которой можно использовать программу
        /// </summary>
        [JsonProperty("closeDate")]
        public System.DateTime CloseDate { get; set; }
    }

}
