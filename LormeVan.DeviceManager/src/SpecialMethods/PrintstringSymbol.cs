using System;
using System.Collections.Generic;

namespace LormeVan.DeviceManager.SpecialMethods
{
    /// <summary>
    /// Строка шаблона из символов (символьный рисунок): печатается по частям, каждая часть - своей строкой.
    /// </summary>
    public static class PrintstringSymbol
    {
        /// <summary>
        /// Части строки, разрезанной по разделителю (по умолчанию "#"); без разделителя - вся строка одной частью.
        /// </summary>
        public static IEnumerable<string> GetStringSymbols(this string text, string separator = "#")
        {
            if (string.IsNullOrEmpty(separator))
                return new[] { text ?? string.Empty };

            return (text ?? string.Empty).Split(new[] { separator }, StringSplitOptions.None);
        }
    }
}
