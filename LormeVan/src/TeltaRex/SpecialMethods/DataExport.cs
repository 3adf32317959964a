using System;
using System.Data;
using System.Linq;
using System.Text;

namespace LormeVan.TeltaRex.SpecialMethods
{
    /// <summary>
    /// Extension helper that turns a DataTable into CSV text, every non-null value wrapped in
    /// double quotes.
    /// </summary>
    public static class DataExport
    {
        /// <summary>
        /// Конвертировать таблицу в CSV формат
        /// </summary>
        /// <param name="IsSeparator">True/False (yes = "," No = ";")</param>
        public static string ToCsv(this DataTable dataTable, bool IsSeparator = false)
        {
            StringBuilder sbData = new StringBuilder();
            string separator = IsSeparator ? "," : ";";

            // Проверяем наличие колонок в таблице
            if (dataTable.Columns.Count == 0)
                return null;

             //Добавляем имена колонок в результирующую строку
            foreach (var column in dataTable.Columns)
                if (column == null)
                    sbData.Append(separator);
                else
                    sbData.Append("\"" + column.ToString().Replace("\"", "\"\"") + "\"" + separator);

            // Swaps the trailing separator of the header for a line break; with "," or ";" the
            // last character is always that separator.
            sbData.Replace(separator, Environment.NewLine, sbData.Length - 1, 1);

            // Добавляем значения полей каждой строки в результирующую строку
            foreach (DataRow dr in dataTable.Rows)
            {
                // DBNull is not null, so empty database values still come out as a quoted field.
                // Embedded quotes are doubled: a"b becomes "a""b".
                foreach (var cell in dr.ItemArray)
                    if (cell == null)
                        sbData.Append(separator);
                    else
                        sbData.Append("\"" + cell.ToString().Replace("\"", "\"\"") + "\"" + separator);

                // Each row ends the same way as the header, so the text always ends with a line
                // break; a table with columns but no rows gives only the header line.
                sbData.Replace(separator, Environment.NewLine, sbData.Length - 1, 1);
            }

            // Returns null, not an empty string, when the table has no columns.
            return sbData.ToString();
        }
    }
}
