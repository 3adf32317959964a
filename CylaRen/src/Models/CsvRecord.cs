using CsvHelper.Configuration;

namespace CylaRen
{
    /// <summary>
    /// Одна строка CSV отчёта об отклонениях: значения колонок строки через запятую.
    /// </summary>
    public class CsvRecord
    {
        public string Record { get; set; }
    }

    public sealed class CsvRecordMap : ClassMap<CsvRecord>
    {
        public CsvRecordMap()
        {
            Map(m => m.Record).ConvertUsing(row => string.Join(", ", row.Context.Record));
        }
    }
}
