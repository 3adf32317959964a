/*
 * Defines a task's status and its type; each type carries a display text via DescriptionAttribute.
 */
using System.ComponentModel;
using System.Windows.Forms;
using WindowsFormsCalendar;

namespace LormeVan
{
    public enum EStatusTask
    {
        /// <summary>
        /// Cancel is value 0, so an unset status reads as Cancel.
        /// </summary>
        Cancel,
        Finish,
        New
    }

    public enum ETypeTask
    {
        /// <summary>
        /// Starting at 1 gives the later types values 2 through 6, so no type is zero.
        /// </summary>
        [Description("Стандартная")]
        Basic = 1,
        [Description("Важная")] Important,
        [Description("Информация")] Information,
        [Description("Ожидание оплаты")] WaitPayment,
        [Description("На основании операции")] BasedOperation,
        [Description("Бронирование")] Booking
    }
}
