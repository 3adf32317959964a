/*
 * Tests whether a date lies in a half-open range: start included, end excluded.
 */
using System;

public static class DateTimeExtensions
{
    public static bool IsInRange(this DateTime dateToCheck, DateTime startDate, DateTime endDate)
    {
        return dateToCheck >= startDate && dateToCheck < endDate;
    }
}
