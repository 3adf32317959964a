/*
 * Holds client data as plain properties; only DisplayName has logic.
 */
using System;

namespace LormeVan.BusinesLogic
{
    public class ClientCommon
    {
        #region Private
        private string displayName;
        #endregion Private
        #region Свойства
        public string Token { get; set; }
        public string UniqueCode { get; set; }
        /// <summary>
        /// When no display name is set, it joins LastName, FirstName and SecondName with single
        /// spaces; null parts add nothing, but their spaces remain.
        /// </summary>
        public string DisplayName { get => !string.IsNullOrWhiteSpace(displayName) ? displayName : LastName + " " + FirstName + " " + SecondName; set => displayName = value; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string SecondName { get; set; }
        public string Phone { get; set; }
        public string CardNumber { get; set; }
        public string PIN { get; set; }
        public string Email { get; set; }
        public DateTime Birthday { get; set; }
        public decimal TotalBonuses { get; set; }
        public decimal MaxBonuses { get; set; }
        #endregion Свойства
    }
}
