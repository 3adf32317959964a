/*
 * Exchanges goods and sales with a point-of-sale app through CSV files. ExportGoods has GetGoods
 * query the goods of the configured groups with SQL. mExchangeDevices turns that table into CSV,
 * which is written to a chosen file before a header row is prepended. ImportData reads a sales CSV
 * the user picks and resolves each line's good, partner and cashier through binding sources over
 * dsGlobalData. It numbers receipts as consecutive documents and saves all resulting rows in one
 * call to Operations.NewOperation. Both directions depend on the file's column titles and order
 * matching what the code expects.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FormsOperations;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.ExportImportAndroidApp
{
    public class ExchangeLoyversePOS : IDisposable
    {
        private SaveFileDialog sfdExport;

        private OpenFileDialog ofdImport;

        /// <summary>
        /// Provides the CSV conversion for both directions: ToCSV for export and FromCSV for
        /// import.
        /// </summary>
        private MethodsExchangeDevices mExchangeDevices;
        private MethodsOperations mOperations;

        /// <summary>
        /// Binding sources over dsGlobalData tables. bsGood is built by ImportData after Goods is
        /// reloaded, and the others are built in the constructor. Their Find calls map values from
        /// the file to IDs.
        /// </summary>
        private BindingSource bsObjects;
        private BindingSource bsPartners;
        private BindingSource bsGood;
        private BindingSource bsUser;

        private DataSet dsGlobalData;


        /// <summary>
        /// Код группы товаров, кторые надо выгружать, \r\n разделитель, кликом формируется список групп, не обяательно
        /// </summary>
        private string GoodsGroups { get; set; }

        /// <summary>
        /// Имя кассы, с которой будет производиться обмен в АС
        /// </summary>
        private string ExchangeDeviceName { get; set; }

        /// <summary>
        /// Префикс текущего объекта
        /// </summary>
        private string ObjectDocPrefix { get; set; }

        /// <summary>
        /// Идентификатор группы цен объекта
        /// </summary>
        private int ObjectPriceGroupID { get; set; }

        /// <summary>
        /// Used only inside the brackets of the last four export header titles.
        /// </summary>
        private string APIKey { get; set; }

        /// <summary>
        /// Конструктор зполняет glцбальные переменные, кторые необходимы для экспорта
        /// </summary>
        /// <param name="dsGlobalData"></param>
        /// <param name="mExchangeDevices"></param>
        /// <param name="GoodsGroups"></param>
        public ExchangeLoyversePOS(DataSet dsGlobalData, MethodsExchangeDevices mExchangeDevices, string GoodsGroups, string ExchangeDeviceName, string APIKey)
        {
            this.dsGlobalData = dsGlobalData;
            this.mExchangeDevices = mExchangeDevices;
            this.GoodsGroups = GoodsGroups;
            this.ExchangeDeviceName = ExchangeDeviceName;
            this.APIKey = APIKey;

            mOperations = new MethodsOperations();

            sfdExport = new SaveFileDialog();
            sfdExport.DefaultExt = "csv";
            sfdExport.Filter = "CSV|*.csv";

            ofdImport = new OpenFileDialog();

            // Objects, Partners and Users must already exist in dsGlobalData. ObjectDocPrefix and
            // ObjectPriceGroupID are not set here but by ImportData from the chosen object.
            bsObjects = new BindingSource(dsGlobalData, "Objects");
            bsPartners = new BindingSource(dsGlobalData, "Partners");
            bsUser = new BindingSource(dsGlobalData, "Users");
        }

        /// <summary>
        /// Метод формирует таблицу для выгрузки с базы, с фильтром по группам товаров
        /// </summary>
        /// <param name="GroupID">Код группы товаров, кторые надо выгружать, \r\n разделитель, кликом формируется список групп</param>
        /// <returns>DataTable</returns>
        public DataTable GetGoods(string GroupID)
        {
            string connectionString = CurrentSettings_v2.ConnectionString;
            try
            {
                DataTable dt = new DataTable();
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    conn.Open();

                    // Splits on commas and line breaks and drops blanks, e.g. "3\r\n7" yields
                    // @GroupID0 = "3" and @GroupID1 = "7". The group values reach SQL as
                    // parameters rather than as query text.
                    string[] groupIDs = (GroupID ?? String.Empty)
                        .Split(new char[] { ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => s.Trim())
                        .Where(s => s.Length > 0)
                        .ToArray();
                    List<string> groupParameters = new List<string>();
                    for (int n = 0; n < groupIDs.Length; n++) groupParameters.Add("@GroupID" + n);
                    // With no groups the filter becomes IN (NULL), which matches no row, so
                    // ExportGoods reports an empty selection instead of exporting everything.
                    string groupFilter = groupParameters.Count > 0 ? string.Join(", ", groupParameters) : "NULL";

                    // The 20 columns are positional, many of them unnamed constants, and their
                    // order must stay in step with the 20 header titles in ExportGoods. The name
                    // loses line breaks and double quotes, has commas turned into spaces so it
                    // cannot split a CSV field, and is shortened by SUBSTRING. A barcode
                    // containing "ww" marks a weighed good, and the price comes from price group
                    // 2, or 0 when there is none.
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(
                        string.Format("SELECT g.ID, g.Code, substring(replace(replace(replace(replace(g.DisplayName, char(10), ''), char(13), ''), '\"', ''),',', ' '), 0, 64), gg.Name, " +
                                           // Весо или не весовой товар
                                        "case when barcode like '%ww%' then 'Y' else 'N' end as 'Weight', " +
                                           // Название опции 1
                                        "'', " +
                                           // Значение опции 1
                                        "'', " +
                                           // Название опции 2
                                        "'', " +
                                           // Значение опции 2
                                        "'', " +
                                           // Название опции 3
                                        "'', " +
                                           // Значение опции 3
                                        "'', " +
                                           // Себестоимость
                                        "0.00, " +
                                           // Штрихкод
                                        "barcode, " +
                                           // Артикул включенного товара
                                        "'', " +
                                           // Количество включенного товара
                                        "'', " +
                                           // Вести учет остатков
                                        "'N', " +
                                           // Продаётся
                                        "'Y', " +
                                           // Цена
                                        "Cast(isnull(gp.Price, 0) as Decimal(18,2)), " +
                                           // "Остаток"
                                        "'', " +
                                           // "Низкий остаток"
                                        "'' " +

                                        "from goods g left join goodsgroups gg on gg.id = g.GroupID left join goodsprices gp on gp.Goodid = g.ID and gp.PriceGroupid = 2 WHERE gg.id IN ({0})", groupFilter), conn);
                    // Parameter names and values are paired by index, matching the names placed in
                    // the IN list.
                    for (int n = 0; n < groupIDs.Length; n++) da.SelectCommand.Parameters.AddWithValue(groupParameters[n], groupIDs[n]);
                    da.Fill(dt);
                }
                return dt;
            }
            catch (System.Data.SqlClient.SqlException SqlEx)
            {
                AppLogs.MessageLog(SqlEx);
                // Only SqlException is caught and turned into null. Other exception types reach
                // the caller.
                return null;
            }
        }

        /// <summary>
        /// Метод экспорта товаров в произвольный CSV файл
        /// </summary>
        /// <returns></returns>
        public bool ExportGoods()
        {
            DataTable dt = GetGoods(GoodsGroups);
            if (dt == null) return false;
            if (dt.Rows.Count == 0)
            {
                AppLogs.MessageLog("Проверьте выбранные группы товаров. При выборе не было выбрано ни одного товара.", ELogStatus.Information, true);
                return false;
            }

            // The dialog appears only after the query found goods, and cancelling returns false
            // with nothing written.
            if (sfdExport.ShowDialog() != DialogResult.OK) return false;

            string stringCSV = mExchangeDevices.ToCSV(dt);
            // The body is written first, and if ToCSV returns null no file is written here.
            if (stringCSV != null) File.WriteAllText(sfdExport.FileName, stringCSV.ToString(), System.Text.Encoding.UTF8);

            List<string> headerColumns = new List<string>();
            headerColumns.AddRange(new string[] { "Идентификатор", "Артикул", "Название", "Категория", "Продается на вес", "Название опции 1", "Значение опции 1", "Название опции 2", "Значение опции 2",
                "Название опции 3", "Значение опции 3", "Себестоимость", "Штрихкод", "Артикул включенного товара", "Количество включенного товара", "Вести учет остатков" });
            headerColumns.Add(string.Format("Доступен для продажи [{0}]", APIKey));
            headerColumns.Add(string.Format("Цена [{0}]", APIKey));
            headerColumns.Add(string.Format("Остаток [{0}]", APIKey));
            headerColumns.Add(string.Format("Низкий остаток [{0}]", APIKey));

            // The header is added by reading the whole file back and rewriting it with the header
            // in front. A space precedes the line break that ends the header row.
            File.WriteAllText(sfdExport.FileName, string.Join(",", headerColumns)
                  + " \r\n" + File.ReadAllText(sfdExport.FileName));

            AppLogs.MessageLog("Данные успешно экспортированы.", ELogStatus.Information, true);
            return true;
        }

        public void ImportData(int ObjectID)
        {
            if (ofdImport.ShowDialog() != DialogResult.OK) return;
            string path = "";
            path = ofdImport.FileName;
            DataTable dt = new DataTable();
            // The returned table must already contain DocNumber, DocPrefix, PartnerID, GoodID,
            // ObjectID, PriceIn, PriceOut, PriceOutNotEdit, Discount, VatIn, VatOut and
            // CreatedUserID beside the file's own columns, because the loop below assigns to them.
            dt = mExchangeDevices.FromCSV(path);

            // Yields one entry per distinct receipt number, in order of first appearance.
            var p = dt.AsEnumerable().GroupBy(r => r["Номер чека"]).Select(g => new { DocIn = g.Key, DocNumber = String.Empty });
            int posObject = bsObjects.Find("ID", ObjectID);
            // When ObjectID is not among the objects, the prefix and price group of the current
            // object are used instead.
            DataRowView drvObject = posObject != -1 ? (DataRowView)bsObjects[posObject] : (DataRowView)bsObjects.Current;
            ObjectDocPrefix = drvObject.Row["DocPrefix"].ToString();
            // The direct cast requires PriceGroupID to hold a non-null int.
            ObjectPriceGroupID = (int)drvObject.Row["PriceGroupID"];

            if (ObjectID != 0)
            {
                // Goods are reloaded for this object and price group, and bsGood is rebuilt on the
                // refreshed table so that lookups see current prices.
                Good_v2.GetGoods(dsGlobalData, ObjectID, ObjectPriceGroupID);
                bsGood = new BindingSource(dsGlobalData, "Goods");
            }
            else
            {
                AppLogs.MessageLog("Не указан объект для обмена", ELogStatus.Information, true);
                return;
            }

            // Receipts get consecutive numbers starting at this value. With receipts A then B and
            // a value of 10, A's rows get 10 and B's rows get 11.
            int maxNumber = Operations.MaxDocNumber(ObjectID, 2);

            foreach (var q in p)
            {
                // Every row is revisited for each receipt, but DocNumber is set only on rows of
                // the current receipt. The other fields receive the same values on each pass.
                foreach (DataRow dr in dt.Rows)
                {

                    // An unknown code stops the import before anything is saved.
                    int posGood = bsGood.Find("Code", dr["Артикул"].ToString());
                    if (posGood == -1)
                    {
                        AppLogs.MessageLog($"Товар с артикулом {dr["Артикул"]} не найден", ELogStatus.Information, true);
                        return;
                    }
                    bsGood.Position = posGood;

                    // An unknown client or cashier name falls back to ID 1 below instead of
                    // stopping the import.
                    int posPartner = bsPartners.Find("DisplayName", dr["Имя клиента"].ToString());
                    bsPartners.Position = posPartner;

                    int posUser = bsUser.Find("DisplayName", dr["Кассир"].ToString());
                    bsUser.Position = posUser;


                    int PartnerId = posPartner != -1 ? (int)((DataRowView)bsPartners.Current)["ID"] : 1;
                    int UserID = posUser != -1 ? (int)((DataRowView)bsUser.Current)["ID"] : 1;

                    if (dr["Номер чека"].ToString() == q.DocIn.ToString())
                    {
                        dr["DocNumber"] = maxNumber;
                    }
                    dr["DocPrefix"] = ObjectDocPrefix;
                    dr["PartnerID"] = PartnerId;
                    dr["GoodID"] = ((DataRowView)bsGood.Current)["ID"];
                    dr["ObjectID"] = ObjectID;
                    dr["PriceIn"] = ((DataRowView)bsGood.Current)["PriceIn"];
                    // The unit price is the line's sales sum over its quantity, e.g. 300 / 3 =
                    // 100. A zero quantity throws DivideByZeroException here.
                    dr["PriceOut"] = Convert.ToDecimal(dr["Сумма продаж"]) / Convert.ToDecimal(dr["Количество"]);
                    dr["PriceOutNotEdit"] = ((DataRowView)bsGood.Current)["PriceOut"];
                    // Discount is a percentage of the sales sum, e.g. 30 * 100 / 300 = 10, and is
                    // 0 when the sum is 0.
                    dr["Discount"] = (Convert.ToDecimal(dr["Сумма продаж"]) != 0) ? Convert.ToDecimal(dr["Сумма скидок"]) * 100 / Convert.ToDecimal(dr["Сумма продаж"]) : 0;
                    // Both lines take the good's VatValue percentage out of a price. With VatValue
                    // 20, a price of 120 gives 120 / 120 * 100 = 100.
                    dr["VatIn"] = Convert.ToDecimal(dr["PriceIn"]) / (100 + Convert.ToDecimal(((DataRowView)bsGood.Current)["VatValue"])) * 100; // НДС входящая цена
                    dr["VatOut"] = Convert.ToDecimal(dr["Сумма продаж"]) / Convert.ToDecimal(dr["Количество"]) / (100 + Convert.ToDecimal(((DataRowView)bsGood.Current)["VatValue"])) * 100; // НДС исходящая цена
                    dr["CreatedUserID"] = UserID;
                }
                maxNumber++;
            }

            DataTable dtOperations;
            dtOperations = new DataTable();
            // Fills dtOperations by reference with the operations table that NewOperation later
            // saves.
            mOperations.GetDataTableOperations(ref dtOperations);

            // Each prepared file row becomes one operation row. Created, edited and document-in
            // dates all come from the file's date column.
            foreach (DataRow item in dt.Rows)
            {
                DataRow new_row = dtOperations.NewRow();
                new_row["OperType"] = 2; //константа
                new_row["ParentDoc"] = ""; //константа
                new_row["DocPrefix"] = item["DocPrefix"]; //из файла
                new_row["DocNumber"] = item["DocNumber"]; //из файла
                new_row["PartnerID"] = item["PartnerID"]; //из файла
                new_row["GoodID"] = item["GoodID"]; //из файла
                new_row["AttributeID"] = 0; //константа
                new_row["ObjectID"] = ObjectID;
                new_row["Quantity"] = item["Количество"]; //из файла
                new_row["Sign"] = 0; //константа
                new_row["PriceIn"] = item["PriceIn"];
                new_row["PriceOut"] = item["PriceOut"];
                new_row["PriceOutNotEdit"] = item["PriceOutNotEdit"];
                new_row["Discount"] = item["Discount"]; //из файла
                new_row["VatIn"] = item["VatIn"];
                new_row["VatOut"] = item["VatOut"];
                new_row["RoundSum"] = 0; //константа
                new_row["CurrencyID"] = 0; //константа
                new_row["CurrencyValue"] = 0; //константа
                new_row["CreatedUserID"] = item["CreatedUserID"];
                new_row["CreatedDateTime"] = item["Дата"];
                new_row["EditedUserID"] = item["CreatedUserID"];
                new_row["EditedDateTime"] = item["Дата"];
                new_row["EmployeeID"] = 0; //константа
                new_row["DocInNote"] = item["Номер чека"];
                new_row["DocInDate"] = item["Дата"];
                // Joins device name, register, cashier and receipt number with underscores, e.g.
                // Dev_R1_Cashier_1001.
                new_row["Note"] = String.Format("{0}_{1}_{2}_{3}", ExchangeDeviceName, item["Касса"], item["Кассир"], item["Номер чека"]);
                new_row["MachineName"] = item["Касса"]; //из файла
                new_row["Status"] = 2; //константа
                dtOperations.Rows.Add(new_row);
            }

            // All rows are saved in one call. On failure the method returns without the success
            // message.
            if (!(Operations.NewOperation(dtOperations))) return;
            AppLogs.MessageLog("Данные успешно импортированы.", ELogStatus.Information, true);
        }

        #region IDisposable
        /// <summary>
        /// Standard dispose pattern with nothing to release. The flag only makes repeated calls do
        /// nothing.
        /// </summary>
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                }

                disposed = true;
            }
        }

        ~ExchangeLoyversePOS()
        {
            Dispose(false);
        }
        #endregion
    }
}
