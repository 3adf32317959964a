/*
 * Holds a partner document's validity period, number and type, and derives display strings from
 * them. DateDoc, DocTypeText and StatusDoc are recomputed on every read, and their setters discard
 * any value assigned to them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using static LormeVan.BusinesLogic.CurrentSettings_v2;

namespace LormeVan.BusinesLogic
{
    public class PartnersDocuments
    {
        // Срок действия
        public DateTime DTStart { get; set; }
        public DateTime DTEnd { get; set; }
        // Срок действия
        public string DateDoc { get => DTStart.ToShortDateString() + " - " + DTEnd.ToShortDateString(); set { } }
        /// <summary>
        /// Номер
        /// </summary>
        public string DocNumber { get; set; }
        /// <summary>
        /// Вид
        /// </summary>
        public string DocType { get; set; }
        public string DocTypeText { get => DocType + "№ " + DocNumber; set { } }
        /// <summary>
        /// Статус
        /// </summary>
        public string StatusDoc
        {
            get
            {
                // TimeSpan.Days truncates, so DTEnd 12 hours ahead gives 0 and "Не действует".
                // DTEnd 30.5 days ahead gives 30 and "Истекает", and 31 days or more gives
                // "Действует".
                if ((this.DTEnd - DateTime.Now).Days <= 0)
                {
                    return "Не действует";
                }
                if ((this.DTEnd - DateTime.Now).Days > 30)
                {
                    return "Действует";
                }
                else
                {
                    return "Истекает";
                }
            }
            set { }
        }
    }
}
