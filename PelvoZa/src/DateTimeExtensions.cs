/*
 * Checks a half-open range: the start date counts, but the end date itself returns false.
 */
using System;

namespace PelvoZa
{
    public static class DateTimeExtensions
    {
        public static Boolean IsInRange(this DateTime dateToCheck, DateTime startDate, DateTime endDate)
        {
            return dateToCheck >= startDate && dateToCheck < endDate;
        }
    }

}
