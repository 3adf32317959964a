/*
 * Static properties that hold the current filter values; GetLog reads them to choose which
 * conditions to append and which values to bind.
 */
using System;

namespace IxvaTo
{
    public static class Filters
    {

        public static DateTime DateStart { get; set; }
        public static DateTime DateEnd { get; set; }
        public static string usersID { get; set; }
        public static string MachineName { get; set; }
        public static string Status { get; set; }
        public static string Source { get; set; }
        public static string Message { get; set; }
    }
}
