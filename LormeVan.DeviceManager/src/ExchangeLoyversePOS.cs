/*
 * Moves data between the database and CSV files, one direction each way. ExportGoods takes the
 * goods rows that GetGoods reads from SQL Server, writes them as CSV into the exchange folder, and
 * then puts a 20-column header in front. ImportData reads a CSV of sales lines chosen by the user
 * and groups it by receipt number so that each receipt gets its own document number. It resolves
 * goods, partners and cashiers through binding sources over dsGlobalData and saves every line as
 * an expense operation. The exchange settings object supplies the folder, the group filter, the
 * ApiKey header tag and the target object.
 */
using ClosedXML.Excel;
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// ExchangeOptions creates one instance for each export or import call and disposes it
    /// afterwards.
    /// </summary>
    public class ExchangeLoyversePOS : IDisposable
    {
        private OpenFileDialog ofdImport;
        private ExchangeOptions exchange;
        private MethodsOperations mOperations;
        /// <summary>
        /// bsObjects, bsPartners and bsUser are bound in the constructor to dsGlobalData tables
        /// named after ECodeDataType members; bsGood stays null until ImportData has loaded goods
        /// for the object.
        /// </summary>
        private BindingSource bsObjects, bsPartners, bsGood, bsUser;
        private DataSet dsGlobalData;
        /// <summary>
        /// Set from the object row at the start of ImportData and copied onto every imported line.
        /// </summary>
        private string ObjectDocPrefix { get; set; }
        private int ObjectPriceGroupID { get; set; }

        public ExchangeLoyversePOS(ExchangeOptions exchange, DataSet dsGlobalData)
        {
            this.dsGlobalData = dsGlobalData;
            this.exchange = exchange;
            mOperations = new MethodsOperations();
            ofdImport = new OpenFileDialog();
            bsObjects = new BindingSource(dsGlobalData, ECodeDataType.Objects.ToString());
            bsPartners = new BindingSource(dsGlobalData, ECodeDataType.Partners.ToString());
            bsUser = new BindingSource(dsGlobalData, ECodeDataType.Users.ToString());
        }

        /// <summary>
        /// Returns one row per good, in the column order of the export header. In the display name,
        /// line breaks and double quotes are removed and commas become spaces so the name cannot
        /// split a CSV field, and the name is truncated. Weight is 'Y' when the barcode contains
        /// 'ww'. The price comes from price group 2 and is 0.00 when the good has none there.
        /// </summary>
        DataTable GetGoods()
        {
            try
            {
                string cmdStr = "SELECT g.ID, g.Code, substring(replace(replace(replace(replace(g.DisplayName, char(10), ''), char(13), ''), '\"', ''),',', ' '), 0, 64), gg.Name, " +
                    "case when barcode like '%ww%' then 'Y' else 'N' end as 'Weight', '', '', '','','','', 0.00, barcode, '', '', 'N', 'Y', " +
                    "Cast(isnull(gp.Price, 0) as Decimal(18,2)), '', ''  " +
                    "from goods g left join goodsgroups gg on gg.id = g.GroupID " +
                    "left join goodsprices gp on gp.Goodid = g.ID and gp.PriceGroupid = 2";

                // GoodsGroups is a comma-separated id list, and parts that do not parse as int are
                // dropped, so " 3, x,5" yields WHERE gg.id IN (3,5). A blank setting exports all
                // goods.
                if (!string.IsNullOrWhiteSpace(exchange.GoodsGroups))
                    cmdStr += " WHERE gg.id IN (" + string.Join(",", exchange.GoodsGroups.Split(',').Select(id => id.Trim()).Where(id => int.TryParse(id, out _))) + ")";

                DataTable dt = new DataTable();

                using (var cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cn.Open();
                    SqlDataAdapter da = new SqlDataAdapter(cmdStr, cn);
                    da.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException ex)
            {
                // Only SQL errors are caught here; null tells ExportGoods to stop without its own
                // message. Other exceptions reach the caller.
                AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                return null;
            }
        }
        /// <summary>
        /// Returns false with a shown message when no export folder is set or the query returns no
        /// rows, and without a message when the query failed.
        /// </summary>
        public bool ExportGoods()
        {
            if (string.IsNullOrWhiteSpace(exchange.PathExchange))
            {
                AppLogs.MessageLog("Не указан путь для экспорта файла с товарами", ELogStatus.Information, true);
                return false;
            }

            DataTable dt = GetGoods();

            if (dt == null)
                return false;

            if (dt.Rows.Count == 0)
            {
                AppLogs.MessageLog("Проверьте выбранные группы товаров. При выборе не было выбрано ни одного товара.", ELogStatus.Information, true);
                return false;
            }

            string fileCSV = ExchangeCommon.ToCSV(dt);
            // The file name is the current local time formatted yyyyMMdd_hhmmss inside the
            // exchange folder, so two exports made within the same second overwrite each other.
            string fileSAVE = $"{exchange.PathExchange}/{DateTime.Now:yyyyMMdd_hhmmss}.csv";
            if (fileCSV != null)
                File.WriteAllText(fileSAVE, fileCSV.ToString(), System.Text.Encoding.UTF8);

            // 16 fixed titles plus four titles tagged with ApiKey in brackets make 20, matching
            // the 20 columns of GetGoods. The 'N' and 'Y' literals there fill the stock-tracking
            // and available-for-sale columns, the price goes under the price title, and the last
            // two empty columns fall under the two stock titles.
            var fileHeader = new List<string>();

            fileHeader.AddRange(new string[] { "Идентификатор", "Артикул", "Название", "Категория", "Продается на вес", "Название опции 1", "Значение опции 1",
            "Название опции 2", "Значение опции 2", "Название опции 3", "Значение опции 3", "Себестоимость", "Штрихкод", "Артикул включенного товара", "Количество включенного товара", "Вести учет остатков" });
            fileHeader.Add("Доступен для продажи [" + exchange.ApiKey + "]");
            fileHeader.Add("Цена [" + exchange.ApiKey + "]");
            fileHeader.Add("Остаток [" + exchange.ApiKey + "]");
            fileHeader.Add("Низкий остаток [" + exchange.ApiKey + "]");

            // The header is put in front by reading the written file back and rewriting it. This
            // second write has no explicit encoding, so the result is UTF-8 without a byte-order
            // mark.
            File.WriteAllText(fileSAVE, string.Join(",", fileHeader) + " \r\n" + File.ReadAllText(fileSAVE));
            AppLogs.MessageLog("Данные успешно экспортированы.", ELogStatus.Information, true);
            return true;
        }

        /// <summary>
        /// Cancelling the dialog returns with nothing changed. The imported table must have
        /// writable DocNumber, DocPrefix, PartnerID, GoodID, ObjectID, PriceIn, PriceOut,
        /// PriceOutNotEdit, Discount, VatIn, VatOut and CreatedUserID columns next to the CSV
        /// columns read below, because rows are filled in place and a missing column makes the
        /// indexer throw.
        /// </summary>
        public void ImportData()
        {
            if (ofdImport.ShowDialog() != DialogResult.OK) return;

            string file = "";
            file = ofdImport.FileName;

            DataTable dtImport = new DataTable();
            dtImport = ExchangeCommon.FromCSV(file);

            // GroupBy keeps the order in which receipt numbers first appear, and that order fixes
            // the document numbers below.
            var data = (from r in dtImport.AsEnumerable()
                        group r by r["Номер чека"] into g
                        select new { DocIn = g.Key, DocOut = string.Empty });

            // Prefix and price group come from the object row of exchange.ObjectID, or from the
            // current row when that object is not listed.
            int posObject = bsObjects.Find("ID", exchange.ObjectID);
            DataRowView drvObject = posObject != -1 ? (DataRowView)bsObjects[posObject] : (DataRowView)bsObjects.Current;
            ObjectDocPrefix = drvObject.Row["DocPrefix"].ToString();
            ObjectPriceGroupID = (int)drvObject.Row["PriceGroupID"];
            // Goods for this object and its price group are loaded into the shared Goods table
            // before bsGood binds to it; ObjectID 0 ends the import with a message.
            if (exchange.ObjectID != 0)
            {
                Good_v2.GetGoods(dsGlobalData, exchange.ObjectID, ObjectPriceGroupID);
                bsGood = new BindingSource(dsGlobalData, ECodeDataType.Goods.ToString());
            }
            else
            {
                AppLogs.MessageLog("Не указан объект для обмена", ELogStatus.Information, true);
                return;
            }

            // This is the number for the first receipt, and DocNumber++ after each receipt gives
            // later receipts consecutive numbers. For rows from receipts A, B, A and a start of N,
            // both A rows get N and the B row gets N+1.
            int DocNumber = Operations.MaxDocNumber(exchange.ObjectID, (int)ECodeOperationType.Expense);

            foreach (var receipt in data)
            {
                // Each receipt pass visits all rows. Only DocNumber is written just for that
                // receipt's rows; the other fields are recomputed the same way on every pass.
                foreach (DataRow row in dtImport.Rows)
                {
                    // When the article is not found the import stops before anything is saved.
                    int pos = bsGood.Find("Code", row["Артикул"].ToString());
                    if (pos == -1)
                    {
                        AppLogs.MessageLog($"Товар с артикулом {row["Артикул"]} не найден", ELogStatus.Information, true);
                        return;
                    }
                    bsGood.Position = pos;

                    int posPartner = bsPartners.Find("DisplayName", row["Имя клиента"].ToString());
                    bsPartners.Position = posPartner;

                    int posUser = bsUser.Find("DisplayName", row["Кассир"].ToString());
                    bsUser.Position = posUser;
                    // Client or cashier names that match nothing fall back to ID 1.
                    int iPartnerID = posPartner != -1 ? (int)((DataRowView)bsPartners.Current)["ID"] : 1;
                    int iUserID = posUser != -1 ? (int)((DataRowView)bsUser.Current)["ID"] : 1;
                     
                    if (row["Номер чека"].ToString() == receipt.DocIn.ToString())
                    {
                        row["DocNumber"] = DocNumber;
                    }
                    row["DocPrefix"] = ObjectDocPrefix;
                    row["PartnerID"] = iPartnerID;
                    row["GoodID"] = ((DataRowView)bsGood.Current)["ID"];
                    row["ObjectID"] = exchange.ObjectID;
                    row["PriceIn"] = ((DataRowView)bsGood.Current)["PriceIn"];
                    // Unit selling price from the line total: sales of 300 over quantity 2 gives
                    // 150.
                    row["PriceOut"] = Convert.ToDecimal(row["Сумма продаж"]) / Convert.ToDecimal(row["Количество"]);
                    row["PriceOutNotEdit"] = ((DataRowView)bsGood.Current)["PriceOut"];
                    // Discount is a percent of the sales sum: 30 off 300 gives 10, and a zero
                    // sales sum gives 0 instead of dividing by zero.
                    row["Discount"] = Convert.ToDecimal(row["Сумма продаж"]) != decimal.Zero ? Convert.ToDecimal(row["Сумма скидок"]) * 100 / Convert.ToDecimal(row["Сумма продаж"]) : decimal.Zero;
                    // VatIn and VatOut take VAT out of the purchase price and the unit selling
                    // price. PriceIn 120 at VatValue 20 gives 120 / 120 * 100 = 100; a unit price
                    // of 150 gives 125.
                    row["VatIn"] = Convert.ToDecimal(row["PriceIn"]) / (100 + Convert.ToDecimal(((DataRowView)bsGood.Current)["VatValue"])) * 100;
                    row["VatOut"] = Convert.ToDecimal(row["Сумма продаж"]) / Convert.ToDecimal(row["Количество"]) / (100 + Convert.ToDecimal(((DataRowView)bsGood.Current)["VatValue"])) * 100;
                    row["CreatedUserID"] = iUserID;
                }
                DocNumber++;
            }

            // GetDataTableOperations gives dt the operations table layout. Each imported line
            // becomes one expense row, all rows are saved together by NewOperation, and the
            // success message appears only when it returns true.
            DataTable dt = new DataTable();
            mOperations.GetDataTableOperations(ref dt);

            foreach (DataRow row in dtImport.Rows)
            {
                DataRow DR = dt.NewRow();
                DR["OperType"] = (int)ECodeOperationType.Expense;
                DR["ParentDoc"] = "";
                DR["DocPrefix"] = row["DocPrefix"];
                DR["DocNumber"] = row["DocNumber"];
                DR["PartnerID"] = row["PartnerID"];
                DR["GoodID"] = row["GoodID"];
                DR["AttributeID"] = 0;
                DR["ObjectID"] = exchange.ObjectID;
                DR["Quantity"] = row["Количество"];
                DR["Sign"] = (int)EGoodsTransaction.EXPENSE;
                DR["PriceIn"] = row["PriceIn"];
                DR["PriceOut"] = row["PriceOut"];
                DR["PriceOutNotEdit"] = row["PriceOutNotEdit"];
                DR["Discount"] = row["Discount"];
                DR["VatIn"] = row["VatIn"];
                DR["VatOut"] = row["VatOut"];
                DR["RoundSum"] = 0.00m;
                DR["CurrencyID"] = 0;
                DR["CurrencyValue"] = 0.00m;
                DR["CreatedUserID"] = row["CreatedUserID"];
                // The receipt date becomes the created time, the edited time and the incoming
                // document date.
                DR["CreatedDateTime"] = row["Дата"];
                DR["EditedUserID"] = row["CreatedUserID"];
                DR["EditedDateTime"] = row["Дата"];
                DR["EmployeeID"] = 0;
                DR["DocInNote"] = row["Номер чека"];
                DR["DocInDate"] = row["Дата"];
                // Joins exchange name, register, cashier and receipt number with underscores, e.g.
                // Shop_POS1_Cashier1_42.
                DR["Note"] = $"{exchange.Name}_{row["Касса"]}_{row["Кассир"]}_{row["Номер чека"]}";
                DR["GUID"] = string.Empty;
                DR["MachineName"] = row["Касса"];
                DR["Status"] = (int)EDocStatus.Checked;
                dt.Rows.Add(DR);
            }
            if (Operations.NewOperation(dt))
                AppLogs.MessageLog(Resources.Lang.DataWasSavedSuccessfully, ELogStatus.Information, true);
        }
        // Значения - как в копии этого обмена в 009 (Sign = 0, Status = 2 у загруженных чеков)
        enum EGoodsTransaction { EXPENSE = 0 }
        enum EDocStatus { Checked = 2 }

        #region Dispose

        /// <summary>
        /// Dispose() runs the managed branch and suppresses finalization, the finalizer runs only
        /// the unmanaged branch, and this flag turns repeated calls into no-ops.
        /// </summary>
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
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
