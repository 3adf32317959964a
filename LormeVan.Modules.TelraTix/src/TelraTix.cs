using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.TelraTix;

namespace LormeVan.Modules.TelraTix
{
    /// <summary>
    /// The МегаХенд (second-hand) helpers the main window and the tills call at start and at payment.
    /// </summary>
    public static class TelraTix
    {
        /// <summary>
        /// The stored start date of the discount promotion (or "-1" when it is stopped).
        /// </summary>
        public static string TelraTixDiscount => CurrentSettings_v2.TelraTixDiscount;

        /// <summary>
        /// Bonus percent credited to the card for a cash payment; none unless set.
        /// </summary>
        public static double TelraTixCardBonusPercent { get; set; }

        /// <summary>
        /// Bonus percent credited to the card for other payment types; none unless set.
        /// </summary>
        public static double TelraTixMultiBonusPercent { get; set; }

        /// <summary>
        /// Stops the promotion when there is no start date, or starts it again on its 14th day.
        /// </summary>
        public static void StopDiscount(object DateDiscount) => MethodsTelraTix.StopDiscount(DateDiscount);
    }
}
