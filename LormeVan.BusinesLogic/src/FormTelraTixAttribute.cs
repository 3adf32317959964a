/*
 * Holds defaults for the attribute form.
 */
using System;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Окно-анкета основной формы Атрибутов
    /// </summary>
    public class FormTelraTixAttribute
    {
        /// <summary>
        /// Set from DateTime.Now when created, so each new instance starts at the local current
        /// time.
        /// </summary>
        public DateTime PublicDate { get; set; } = DateTime.Now;
        public int DeviceVideoIndex { get; set; }
        public bool IsNumPad { get; set; }
        public bool IsTopPrices { get; set; }
        public bool IsCompressImage { get; set; } = true;
        public string Measure { get; set; }
    }
}
