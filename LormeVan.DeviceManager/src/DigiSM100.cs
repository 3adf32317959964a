using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Builds a semicolon-separated import file for the scale from the product list: an "A" row per
    /// product with a price, then an "I" row with the description when one is set.
    /// </summary>
    public class DigiSM100
    {
        private readonly BindingSource bsDictionary;
        private readonly BindingSource bsProperties;
        private string ExportPath { get; set; }
        private DataTable dtExportGoods;

        /// <summary>
        /// Метод создает новый объект сканирования/взвешивания (DigiSM100)
        /// </summary>
        /// <param name="bsDictionary">Справочник товаров</param>
        /// <param name="bsProperties">Свойства справочника</param>
        /// <param name="ExportPath">Путь к папке Z:/CAS/</param>
        public DigiSM100(BindingSource bsDictionary, BindingSource bsProperties, string ExportPath)
        {
            this.bsDictionary = bsDictionary;
            this.bsProperties = bsProperties;
            this.ExportPath = ExportPath;
        }
        /// <summary>
        /// Метод загружает список товаров на весы
        /// </summary>
        /// <returns>Возвращает результат операции true - успешно, false - не успешно</returns>
        public bool LoadGoodsScale()
        {
            try
            {
                PreparingTable(); // Подготавливаем таблицу
                
                // Цикл, проход по справочнику товаров
                foreach (DataRowView Row in bsDictionary)
                {
                    // Срок годности
                    int Tare = 0;
                    // Ищем свойства в объекте свойств
                    bsProperties.Filter = string.Format("GoodID = {0} AND TypeID = 16", Convert.ToInt32(Row["ID"]));
                    // TypeID 16 holds shelf life; with no property, or a value that does not
                    // parse, Tare stays 0.
                    if (bsProperties.Count > 0) int.TryParse(((DataRowView)bsProperties.Current)["Value"].ToString(), out Tare);
                    // Products whose Code is not an integer are skipped entirely, so they get
                    // neither an "A" nor an "I" row.
                    if (!int.TryParse(Row["Code"].ToString(), out int PLU)) continue;      // Получаем артикул (код PLU)
                    string Barcode = Row["Barcode"].ToString();             // Получаем штрих-код
                    if (Barcode.Length < 7) continue;                       // Длина штрих-кода должна быть не меньше 7-ми символов, в ином случае пропускаем запись
                    // Only the first 7 characters are kept and a '.' is appended, so a barcode
                    // such as "2012345678901" becomes "2012345.".
                    Barcode = Barcode.Substring(0, 7) + ".";                // Проверяем концовку штрих-кода, весовым присваиваем символ '.'
                    // Two decimals with a comma separator, so 12.5 is written as "12,50"; any '.'
                    // the current culture produces is also replaced.
                    string Price = Convert.ToDecimal(Row["PriceOut"]).ToString("f2").Replace(".", ",");     // Получаем цену и конвертируем в строку
                    // This tests the untruncated barcode from the row; the local Barcode always
                    // ends in '.' after the line above, so it cannot be used here.
                    int GoodType = Row["Barcode"].ToString().Contains('.') ? 0 : 1;           // TypeOfGoods, 0 - весовой, 1 - штучный
                    // Подготавливаем и запонляем запись загружаемого товара
                    dtExportGoods.Rows.Add(new object[] { "A", PLU, Barcode, Price, GoodType, 0, Tare, Row["PrintName"].ToString() });
                    // Split always returns at least one element, so only the blank-first-part test
                    // can skip; when the row is kept the full unsplit text is written.
                    string[] Description = Row["Description"].ToString().Split(';');    // Получаем описание товара
                    if (Description.Length == 0 || string.IsNullOrWhiteSpace(Description[0])) continue; // Если описание не задано, переходим к следующему товару
                    // Подготавливаем запись с описанием 
                    dtExportGoods.Rows.Add(new object[] { "I", PLU, Row["Description"].ToString() });
                }
                // Both an empty dictionary and one where every row was skipped end here with
                // false.
                if (dtExportGoods.Rows.Count == 0) // Если справочник товаров пустой или нет товаров подходящих под условия, выводим сообщение
                {
                    AppLogs.MessageLog("Нет данных для экспорта", ELogStatus.Warning, false);
                    return false;
                }
                string SourceText = ToCsv(dtExportGoods); // Конвертируем таблицу в текстовую строку
                if (SourceText == null) return false;
                // Создаем файл импорта в весы
                File.WriteAllText(string.Format(@"{0}SMImport{1:000}.dat", ExportPath, new Random().Next(999)), SourceText.ToString(), Encoding.GetEncoding(1251));
                return true;
            }
            catch (Exception exc)
            {
                // Any failure, including an unknown 1251 code page or an unwritable path, is
                // logged and reported as false.
                AppLogs.MessageLog(exc, "", ELogStatus.Information, false, true);
                return false;
            }
        }
        /// <summary>
        /// Метод создает таблицу загружаемых товаров
        /// </summary>
        private void PreparingTable()
        {
            dtExportGoods = new DataTable("ExportGoods");
            dtExportGoods.Columns.Add("Sign");
            dtExportGoods.Columns.Add("PLU", typeof(int));
            dtExportGoods.Columns.Add("Barcode");
            dtExportGoods.Columns.Add("Price");
            dtExportGoods.Columns.Add("GoodType");
            dtExportGoods.Columns.Add("TypeMeasure");
            dtExportGoods.Columns.Add("DateValidity");
            dtExportGoods.Columns.Add("PrintName");
        }
        /// <summary>
        /// Метод конвертирует содержимое таблицы (DataTable) в текстовый формат
        /// </summary>
        /// <param name="dataTable">Таблица данных (DataTable) que desea convertir</param>
        /// <param name="IsSeparator">Признак разделителя</param>
        /// <returns>Возвращает результат операции</returns>
        private string ToCsv(DataTable dataTable, bool IsSeparator = false)
        {
            StringBuilder sb = new StringBuilder();
            string Sep = IsSeparator ? "," : ";";
            if (dataTable.Columns.Count == 0)
                return null;
            foreach (DataRow Row in dataTable.Rows)
            {
                foreach (var Item in Row.ItemArray)
                {
                    // Blank cells are skipped with no separator, so a row has no empty fields and
                    // "I" rows carry only three fields.
                    if (string.IsNullOrWhiteSpace(Item.ToString())) continue;
                    if (Item == null)
                        sb.Append(Sep);
                    else
                        sb.Append(Item.ToString() + Sep);
                }
                // Turns the last character, the separator after the final field, into a line
                // break; a row whose cells are all blank would overwrite the previous row's ending
                // instead.
                sb.Replace(Sep, Environment.NewLine, sb.Length - 1, 1);
            }
            return sb.ToString();
        }
    }
}
