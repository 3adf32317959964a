/*
 * Reads payment and operation records for one object over a date range from SQL Server through
 * Dapper and appends them to lists the caller supplies. Operation rows are summed per document,
 * and then each document's goods lines are loaded with a separate query and attached to it. An
 * optional comma-separated operation-type string is parsed into integers that Dapper expands into
 * an IN filter. Each method opens its own connection from CurrentSettings_v2, logs a SqlException
 * and returns false instead of throwing it.
 */
using LormeVan.BusinesLogic;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;

namespace LanriVex
{
    public class GetsDataBase
    {
        /// <summary>
        /// Returns true after appending the matching payments; on a SqlException nothing is
        /// appended and it returns false. Other exception types are not caught and reach the
        /// caller.
        /// </summary>
        public bool GetPaymentsBase(DateTime DateStart, DateTime DateEnd, int objectID, ref List<ExportPayments> payList, string operType)
        {
            var connStr = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    // Left joins keep payments that have no partner, user, object or type row;
                    // isnull turns a missing partner code into 0, while the other joined columns
                    // come back null.
                    string query = $@"Select Opertype, ot.name as OperTypeDescription, DocNumber, pay.DocPrefix as DocPrefix, isnull(p.code, 0) as[Partner_Code], PaySum, Sign, CreatedDate, u.code as [User_Code], u.displayname as [User_Name], ob.code as [Object_Code], PayType, pt.name as PayTypeDescription, paytransaction, pay.MachineName from payments pay left join partners p on p.id = pay.partnerid left join users u on u.id = pay.createduserid left join objects ob on ob.id = pay.objectid left join paymentstypes pt on pt.id = pay.paytype left join operationstypes ot on ot.id = pay.opertype " +
                        $" where " +
                        $"   pay.[CreatedDate]>=@DateStart AND pay.[CreatedDate]<=@DateEnd AND pay.ObjectID = @ObjectID";

                    if (!String.IsNullOrEmpty(operType))
                    {
                        // Dapper expands the list parameter into one placeholder per element, so
                        // "2,34" becomes an IN over two values.
                        query += " AND OperType in @OperTypes";
                    }

                    // The time of day on both arguments is dropped, so a DateStart at 14:20 still
                    // starts at midnight and DateEnd covers its day up to 23:59:59.
                    var param = new
                    {
                        DateStart = DateStart.ToString("yyyy-MM-ddT00:00:00"),
                        DateEnd = DateEnd.ToString("yyyy-MM-ddT23:59:59"),
                        ObjectID = objectID,
                        OperTypes = ParseOperTypes(operType)
                    };

                    // A commandTimeout of 0 lets the command run without a time limit.
                    var resultQuery = conn.Query<ExportPayments>(query, param, commandTimeout: 0, commandType: CommandType.Text).ToList();

                    // Rows are added to whatever the list already holds, so repeated calls with
                    // the same list accumulate results.
                    payList.AddRange(resultQuery);
                }
                return true;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Error, false, true);
                return false;
            }
        }
        /// <summary>
        /// Passing isFiscal as false keeps only sales (type 2) that have a matching fiscal receipt;
        /// passing true keeps every sale. Rows of every other type are returned in both cases.
        /// </summary>
        public bool GetOperationsBase(DateTime DateStart, DateTime DateEnd, int objectID, ref List<ExportOperations> opList, string operType, bool isFiscal)
        {
            var connStr = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    // The CTE lists each machine, document and object that has a type 2,
                    // receipt-type 1 receipt, and the left join against it sets IsFiscal to 1 or 0
                    // for sales and to NULL for other types. Only status 1 rows are read, type 101
                    // is excluded, and the creation time is cut to a date so that a document's
                    // lines collapse into one row per day. SumDocPriceOut subtracts the discount
                    // as a percentage only for types 2 and 34.
                    string query = @"WITH FiscalReceipts AS (
                        SELECT DISTINCT 
                            machinename, 
                            docnumber, objectid
                        FROM receipts
                        WHERE opertype = 2 AND receipttype = 1)
                    SELECT o.OperType,
                        ot.name AS OperTypeDescription,
                        o.docnumber,
                        o.DocPrefix AS DocPrefix,
                        p.code AS Partner_Code,
                        ob.code AS Object_Code,
                        u.code AS Operator_Code,
                        u.displayname AS Operator_DisplayName,
                        CAST(o.createddatetime AS date) AS CreatedDateTime,
                        o.note,
                        SUM(pricein * quantity) AS SumDocPriceIn,
                        SUM(priceout * quantity - (CASE WHEN o.opertype IN (2,34) THEN o.Discount ELSE 0 END / 100) * priceout * quantity) AS SumDocPriceOut,
                        o.sign,
                        o.MachineName,
                        o.DocInNote,
                        CONVERT(char(10), o.docindate, 120) + 'T00:00:00' AS DocInDate,
                        CASE WHEN o.opertype = 2 AND fr.docnumber IS NOT NULL THEN 1 WHEN o.opertype = 2 AND fr.docnumber IS NULL THEN 0 ELSE NULL END AS IsFiscal
                    FROM operations o
                    LEFT JOIN operationstypes ot ON o.opertype = ot.id
                    LEFT JOIN users u ON o.createduserid = u.id
                    LEFT JOIN objects ob ON o.objectid = ob.id
                    LEFT JOIN partners p ON p.id = o.partnerid
                    LEFT JOIN FiscalReceipts fr ON fr.machinename = o.machinename AND fr.docnumber = o.docnumber and o.objectid = fr.objectid 
                    WHERE o.status = 1   AND o.[CreatedDateTime]>=@DateStart AND o.[CreatedDateTime]<=@DateEnd and opertype <> 101 and o.objectID = @objectID";

                    if (!String.IsNullOrEmpty(operType))
                    {
                        query += " AND OperType in @OperTypes";
                    }

                    // This clause is only valid because the CTE join has already been written into
                    // the query.
                    if (!isFiscal)
                    {
                        query += " AND ((o.opertype = 2 AND fr.docnumber IS NOT NULL) OR o.opertype <> 2 )";

                    }

                    // GROUP BY must come last, after every optional WHERE clause. It includes
                    // fr.docnumber because the IsFiscal CASE reads it.
                    query += " GROUP BY o.opertype, ot.name, o.docnumber, p.code, ob.code, u.code, u.displayname, CAST(o.createddatetime AS date), o.note, o.sign, o.objectID, o.MachineName, o.docprefix, o.docindate, o.docinnote, fr.docnumber";

                    var param = new
                    {
                        DateStart = DateStart.ToString("yyyy-MM-ddT00:00:00"),
                        DateEnd = DateEnd.ToString("yyyy-MM-ddT23:59:59"),
                        ObjectID = objectID,
                        OperTypes = ParseOperTypes(operType)
                    };

                    var resultQuery = conn.Query<ExportOperations>(query, param, commandTimeout: 0, commandType: CommandType.Text).ToList();

                    // Each document runs one more query on its own connection while the outer
                    // connection is still open. That query's result flag is ignored, so a failed
                    // goods lookup leaves the document with an empty Goods list.
                    foreach (var item in resultQuery)
                    {
                        GetOperationsGoodsBase(item.Docnumber, item.OperType, objectID, item.Sign, item.MachineName, out List<ExportOpGoods> goods);
                        item.Goods = goods;
                    }

                    opList.AddRange(resultQuery);
                }
                return true;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Error, false, true);
                return false;
            }
        }
        /// <summary>
        /// A goods line belongs to a document when the document number, type, object, sign and
        /// machine name all match. Only status 1 rows are returned, with the discount forced to 0
        /// for types other than 2 and 34.
        /// </summary>
        public bool GetOperationsGoodsBase(string docNumber, int operType, int objectID, int sign, string machinaName, out List<ExportOpGoods> opGoods)
        {
            // Assigned before the try block so that the out value is an empty list, not null, when
            // the query throws.
            opGoods = new List<ExportOpGoods>();

            var connStr = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    // The VatIn and VatOut columns are computed as the price minus the stored VAT
                    // column, not as the stored VAT value itself.
                    string query = "select g.code as [Good_Code], Quantity, PriceIn, PriceOut, case when o.opertype in (2,34) then o.Discount else 0 end as Discount, PriceIn-VatIn as [VatIn], PriceOut-VatOut as [VatOut] from operations o left join goods g on g.id = o.goodid Where o.docnumber = @docNumber " +
                        "and o.opertype = @operType and o.objectid = @objectid and sign = @sign and MachineName = @machinaName and o.status = 1";

                    var param = new
                    {
                        docNumber = docNumber,
                        operType = operType,
                        objectID = objectID,
                        sign = sign,
                        machinaName = machinaName,
                    };

                    opGoods = conn.Query<ExportOpGoods>(query, param, commandTimeout: 0, commandType: CommandType.Text).ToList();
                }
                return true;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Splits on commas, trims each part and keeps only the parts that parse as integers, so
        /// "2, 34,x" gives [2, 34]. Null or empty input gives an empty list.
        /// </summary>
        private static List<int> ParseOperTypes(string operType)
        {
            var result = new List<int>();

            if (String.IsNullOrEmpty(operType))
            {
                return result;
            }

            foreach (var part in operType.Split(','))
            {
                if (int.TryParse(part.Trim(), out int value))
                {
                    result.Add(value);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Each property receives the query column with the same name or alias, for example
    /// Partner_Code and User_Name from the payments query.
    /// </summary>
    public class ExportPayments
    {
        public int Opertype { get; set; }
        public string OperTypeDescription { get; set; }
        public string DocNumber { get; set; }
        public string DocPrefix { get; set; }
        public string Partner_Code { get; set; }
        public decimal PaySum { get; set; }
        public int Sign { get; set; }
        public DateTime CreatedDate { get; set; }
        public string User_Code { get; set; }
        public string User_Name { get; set; }
        public string Object_Code { get; set; }
        public int PayType { get; set; }
        public string PayTypeDescription { get; set; }
        public string Paytransaction { get; set; }
        public string MachineName { get; set; }
    }
}
