using System.Collections.Generic;
using System.IO;
using System.Linq;
using CsvHelper;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Что содержит файл, из которого заполняется операция (FSelectElement).
    /// </summary>
    public enum EDataType
    {
        ШтрихКод,
        ШтрихкодИКоличество,
        КодИКоличество
    }

    /// <summary>
    /// Чтение файлов сбора данных (CSV без заголовка, разделитель ";", пустые строки пропускаются):
    /// штрихкод; штрихкод и количество; код и количество.
    /// </summary>
    public static class CsvCommon
    {
        public static List<DataCollection> GetBarcode(string fileName) => Read<DataCollection>(fileName);

        public static List<DataCollection_v2> GetBarcodeQuantity(string fileName) => Read<DataCollection_v2>(fileName);

        public static List<DataCollection_v3> GetCodeQuantity(string fileName) => Read<DataCollection_v3>(fileName);

        private static List<T> Read<T>(string fileName)
        {
            using (var reader = new StreamReader(fileName))
            using (var csv = new CsvReader(reader))
            {
                csv.Configuration.IgnoreBlankLines = true;
                csv.Configuration.HasHeaderRecord = false;
                csv.Configuration.Delimiter = ";";
                return csv.GetRecords<T>().ToList();
            }
        }
    }
}
