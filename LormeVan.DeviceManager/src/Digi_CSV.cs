/*
 * Turns a list of goods into a semicolon-separated text file in the offline folder for a scale to
 * import. Inizialization must be called first to hand over the goods. LoadGoodsScale then fills an
 * in-memory table with an "A" row for each good that has a usable barcode, plus an optional "I"
 * row for its description, and reports progress as it goes. ToCsv turns the table into text, which
 * is saved in code page 1251 under a name taken from the scale's IP. Failures are logged and
 * returned as false rather than thrown.
 */
using CsvHelper;
using CsvHelper.Configuration;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace LormeVan.DeviceManager
{
    public class Digi_CSV : IScale
    {
        /// <summary>
        /// Supplies the name shown in progress messages and the IP used in the output file name.
        /// </summary>
        private readonly ScaleDevice device = null;

        /// <summary>
        /// Optional; when null, progress is raised only through GlobalEvent.
        /// </summary>
        private readonly IDeviceResponse responseHost = null;

        /// <summary>
        /// Товары для передачи в весы
        /// </summary>
        private List<Good_v3> goods = null;

        /// <summary>
        /// Rebuilt by PreparingTable on each LoadGoodsScale call, so rows never carry over between
        /// exports.
        /// </summary>
        private DataTable dtExportGoods = null;

        public bool IsRequestWeight { get; set; } = false;

        private bool disposed = false;

        public Digi_CSV(ScaleDevice device, IDeviceResponse responseHost = null)
        {
            this.device = device;
            this.responseHost = responseHost;
        }

        /// <summary>
        /// инициализация перед любыми действиями
        /// </summary>
        public void Inizialization(List<Good_v3> goods)
        {
            this.goods = goods;
        }

        /// <summary>
        /// Returns true only after the file is written. It returns false when goods is null (the
        /// exception is caught and logged), when no good yields a row, or when writing fails.
        /// </summary>
        public bool LoadGoodsScale()
        {
            try
            {
                Thread.Sleep(1000);

                PreparingTable();

                int totalGoads = goods.Count;
                int currentGood = 1;

                AppLogs.Info(Lang.ПодготовкаТоваровДляПередачиВВесы);

                foreach (Good_v3 good in goods)
                {
                    // A shelf life that is missing or not a number becomes 0.
                    int.TryParse(good.Property.ShelfLife, out int ShhelfLife);

                    string sBarcode = string.Empty;
                    string sPLU = string.Empty;

                    // The weight barcode, when set, takes precedence over the regular one.
                    if (string.IsNullOrWhiteSpace(good.BarcodeWeight))
                    {
                        sBarcode = good.Barcode;
                        // The product number is characters 3–7 of the barcode, e.g.
                        // "2312345000017" gives "12345", which parses to 12345. A barcode shorter
                        // than seven characters leaves the product number empty and the good is
                        // skipped.
                        sPLU = (good.Barcode?.Length ?? 0) >= 7 ? good.Barcode.Substring(2, 5) : string.Empty;
                    }
                    else
                    {
                        sBarcode = good.BarcodeWeight;
                        sPLU = good.BarcodeWeight.Length >= 7 ? good.BarcodeWeight.Substring(2, 5) : string.Empty;
                    }

                    // Goods with a non-numeric product number are skipped silently and are not
                    // counted in the progress.
                    if (int.TryParse(sPLU, out int PLU) && sBarcode.Length >= 7)
                    {
                        // The type is read from the whole barcode, as the truncated one always ends in '.'.
                        int TypeMeasure = (!sBarcode.Contains('.')) ? 1 : 0;
                        // For example, "2312345000017" becomes "2312345.".
                        sBarcode = sBarcode.Substring(0, 7) + ".";
                        // Rounds to two decimals and writes a comma, e.g. 99.5 gives "99,50" under
                        // a culture that writes a point.
                        string priceOut = good.PriceOut.ToString("f2").Replace(".", ",");
                        // Values match the columns by position: Sign, PLU, Barcode, Price,
                        // GoodType, TypeMeasure, DateValidity, PrintName.
                        dtExportGoods.Rows.Add("A", PLU, sBarcode, priceOut, TypeMeasure, 0, ShhelfLife, good.PrintName);
                        // The total counts all goods, skipped ones included, so the counter can
                        // finish below it.
                        string info = string.Format("{0}\nПередача товара:\n{1} из {2}", device.Name, currentGood, totalGoads);
                        GlobalEvent.UpdateProgress(info);
                        responseHost?.SetResponse(info, 2);
                        currentGood++;
                        // A null description throws here, which ends the whole export with false.
                        string[] itemDescr = good.Description.Split(';');
                        if (itemDescr.Length != 0 && !string.IsNullOrWhiteSpace(itemDescr[0]))
                        {
                            // Line breaks are flattened so the description stays on one output
                            // line; this also changes the caller's good object.
                            good.Description = good.Description.Replace('\r', ';').Replace('\n', ' ');
                            // The remaining columns stay DBNull, which ToCsv drops, so this line
                            // has three fields.
                            dtExportGoods.Rows.Add("I", PLU, good.Description);
                        }
                    }
                }
                if (dtExportGoods.Rows.Count == 0)
                {
                    AppLogs.Warning("Нет данных для экспорта");
                    return false;
                }

                string csv = ToCsv(dtExportGoods);
                if (csv == null)
                    return false;
                // Next(999) gives 0 to 998, and is kept only when the IP does not have four
                // dot-separated parts.
                int randomID = new Random().Next(999);
                string IP = device.Connection?.IP ?? string.Empty;
                if (IP.Split('.').Length == 4)
                    int.TryParse(IP.Split('.')[3], out randomID);
                // PathOffline is joined without a separator, so it must end with one; an existing
                // file of the same name is overwritten.
                File.WriteAllText($@"{CurrentSettings_v2.PathOffline }SMImport{randomID:000}.dat", csv.ToString(), System.Text.Encoding.GetEncoding(1251));
                return true;
            }
            catch (Exception exp)
            {
                AppLogs.MessageLog(exp, "");
                return false;
            }
        }

        private void PreparingTable()
        {
            dtExportGoods = new DataTable("ExportGoods");
            dtExportGoods.Columns.Add("Sign");
            dtExportGoods.Columns.Add("PLU", typeof(Int32));
            dtExportGoods.Columns.Add("Barcode");
            dtExportGoods.Columns.Add("Price");
            dtExportGoods.Columns.Add("GoodType");
            dtExportGoods.Columns.Add("TypeMeasure");
            dtExportGoods.Columns.Add("DateValidity");
            dtExportGoods.Columns.Add("PrintName");
        }

        /// <summary>
        /// Each row becomes one line of its non-blank values joined by ';' (',' when IsSeparator is
        /// true). Blank and DBNull values are dropped rather than kept as empty fields, so later
        /// values shift left. Returns null only for a table without columns.
        /// </summary>
        private string ToCsv(DataTable dataTable, bool IsSeparator = false)
        {
            StringBuilder sb = new StringBuilder();
            string separator = IsSeparator ? "," : ";";
            if (dataTable.Columns.Count == 0)
                return null;

            foreach (DataRow row in dataTable.Rows)
            {
                foreach (object field in row.ItemArray)
                {
                    if (!string.IsNullOrWhiteSpace(field.ToString()))
                    {
                        if (field == null)
                        {
                            sb.Append(separator);
                        }
                        else
                        {
                            sb.Append(field.ToString() + separator);
                        }
                    }
                }
                // The separator after the last value becomes Environment.NewLine, e.g.
                // "A;12345;2312345.;99,50;1;0;30;Milk" followed by a line break.
                sb.Replace(separator, Environment.NewLine, sb.Length - 1, 1);
            }
            return sb.ToString();
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only marks the object as disposed; nothing is released, so repeated calls have no
        /// further effect.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }

        /// <summary>
        /// Runs only when Dispose was not called, since Dispose suppresses finalization.
        /// </summary>
        ~Digi_CSV()
        {
            Dispose(false);
        }
    }
}
