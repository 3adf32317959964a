/*
 * Reads partners, goods groups, VAT groups, stock, operation headers, line items and payments from
 * the SQL Server database given by CurrentSettings_v2.ConnectionString, and deletes sales that
 * carry only a type-2 receipt. Each public method opens its own connection and builds its SQL by
 * appending optional AND filters to a fixed query. Object, partner and operation-type lists pass
 * through IdList and are concatenated into the text, while document numbers pass through DocList
 * and are bound as numbered @Doc parameters or as a Dapper list. On SqlException a method logs
 * through AppLogs.MessageLog and returns null or false. The list form of GetOperationsBase calls
 * the per-document GetOperationsGoodsBase once for each header it reads.
 */
using LormeVan.BusinesLogic;
using System;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IxbeLix
{
    /// <summary>
    /// Every member is static and no field is kept, so calls need no set-up and can come in any
    /// order; each call creates and disposes its own SqlConnection. Exceptions other than
    /// SqlException are not caught here and reach the caller.
    /// </summary>
    public class GetsDataBase
    {

        /// <summary>
        /// Turns a comma-separated ID list into text that can go inside an SQL IN (...) clause:
        /// each token is trimmed and kept only if it parses as a long. Callers check
        /// IsNullOrWhiteSpace first, because Split on a null string would throw.
        /// </summary>
        private static string IdList(string ids)
        {
            // Example: "3, x ,12" splits into "3", " x ", "12", trims to "3", "x", "12", drops "x"
            // and returns "3,12". A negative token such as "-5" parses and is kept; if no token
            // parses the result is an empty string.
            return string.Join(",", ids.Split(',').Select(s => s.Trim()).Where(s => long.TryParse(s, out _)));
        }

        /// <summary>
        /// Splits a comma-separated list of document numbers into raw values for parameter binding,
        /// so none of them is placed in the SQL text. DocParamNames and AddDocParams both call
        /// this, so their counts and order always match.
        /// </summary>
        private static string[] DocList(string docNumbers)
        {
            // Null or blank input yields an empty array, so AddDocParams adds no parameters and
            // the Dapper queries receive an empty list.
            if (string.IsNullOrWhiteSpace(docNumbers))
                return new string[0];
            return docNumbers.Split(',')
                .Select(s => s.Trim())
                .Select(s => s.Length > 1 && s[0] == '\'' && s[s.Length - 1] == '\'' ? s.Substring(1, s.Length - 2).Replace("''", "'") : s)
                .ToArray();
        }

        private static string DocParamNames(string docNumbers)
        {
            return string.Join(",", DocList(docNumbers).Select((s, i) => "@Doc" + i));
        }

        private static void AddDocParams(SqlParameterCollection parameters, string docNumbers)
        {
            string[] docs = DocList(docNumbers);
            for (int i = 0; i < docs.Length; i++)
                parameters.AddWithValue("@Doc" + i, docs[i]);
        }

        /// <summary>
        /// Returns every partner with its group name in a DataTable, or null after logging when SQL
        /// Server reports an error.
        /// </summary>
        public static DataTable GetPartners()
        {
            string connectionString = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    DataTable dt = new DataTable();
                    // The comma join with pg.id = p.groupid acts as an inner join, so a partner
                    // whose GroupID has no row in partnersgroups does not appear in the result.
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(@"SELECT P.ID as ID, [Code] ,
                                                                        [DisplayName] ,
                                                                        [PrintName] ,
                                                                        [Address] ,
                                                                        [AddressBusiness] ,
                                                                        [IdentityNumber] ,
                                                                        [TaxNumber] ,
                                                                        [RegistrationNumber] ,
                                                                        [UniqueCode] ,
                                                                        [ResponsiblePerson] ,
                                                                        [Director] ,
                                                                        [Accountant] ,
                                                                        [Phone] ,
                                                                        [Email] ,
                                                                        [CardNumber] ,
                                                                        [BankName] ,
                                                                        [BankCode] ,
                                                                        [BankSWIFT] ,
                                                                        [BankAccount] ,
                                                                        [BankAccount2] ,
                                                                        [ClassifierCode] ,
                                                                        [PublicCode] ,
                                                                        [Discount] ,
                                                                        [TypeID] ,
                                                                        [PriceGroupID] ,
                                                                        [Note] ,
                                                                        [Birthday] ,
                                                                        [Status] ,                                                                       
                                                                        GroupID,
                                                                        pg.name as [PGName]
                                                                        FROM Partners p, partnersgroups pg where pg.id = p.groupid", connection);
                    dataAdapter.Fill(dt);

                    return dt;
                }
            }
            catch (SqlException e)
            {
                // The exception is logged and null is returned, so callers must check for null
                // before reading rows.
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
                return null;
            }          
        }

        /// <summary>
        /// Deletes sale operations, sale payments and sale receipts in the date range whose
        /// document number has a type-2 receipt but no type-1 receipt. Objects and Partners are
        /// comma-separated ID lists passed through IdList; when blank, that filter is left out.
        /// </summary>
        public static void DeleteNotFiscal(DateTime DateStart, DateTime DateEnd,  string Objects, string Partners )
        {
            string connectionString = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    StringBuilder strSQL = new StringBuilder();
                    // First statement: operation rows of type 2 with status 1 whose document is
                    // listed among type-2 sale receipts and absent from type-1 sale receipts. The
                    // receipt checks here are not tied to a machine name, so a type-1 receipt on
                    // any machine keeps the document.
                    strSQL.AppendLine("Delete from operations where docnumber in (select docnumber from receipts where receipttype = 2 and opertype = 2) and docnumber not in (select docnumber from receipts where  receipttype = 1  and opertype = 2) and status = 1 AND [CreatedDateTime]>=@DateStart " +
                        "AND [CreatedDateTime]<=@DateEnd  and opertype = 2 ");

                    // Objects and Partners narrow operations and payments. With either given,
                    // only receipts whose operations and payments no longer exist are deleted.
                    if (!string.IsNullOrWhiteSpace(Objects))
                    {
                        // The IDs are written into the SQL text only after IdList has reduced them
                        // to numeric tokens.
                        strSQL.AppendLine("AND ObjectID in (select ID from objects where id in (" + IdList(Objects) + "))");
                    }     
                    if (!string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND PartnerID in (select ID from partners where id in (" + IdList(Partners) + "))");
                    }

                    // Second statement: the same receipt test applied to payments, filtered on
                    // CreatedDate instead of CreatedDateTime and with no status condition.
                    strSQL.AppendLine("Delete from payments where docnumber in (select docnumber from receipts where  receipttype = 2 and opertype = 2) and docnumber not in (select docnumber from receipts where  receipttype = 1  and opertype = 2)  AND [CreatedDate]>=@DateStart " +
                        "AND [CreatedDate]<=@DateEnd  and opertype = 2 ");

                    if (!string.IsNullOrWhiteSpace(Objects))
                    {
                        strSQL.AppendLine("AND ObjectID in (select ID from objects where id in (" + IdList(Objects) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND PartnerID in (select ID from partners where id in (" + IdList(Partners) + "))");
                    }

                    // Receipts are deleted last because the two earlier statements find their
                    // documents through subqueries on receipts; deleting receipts first would
                    // leave those subqueries empty and remove no operations or payments.
                    strSQL.AppendLine("Delete from receipts where docnumber in (select docnumber from receipts where  receipttype = 2 and opertype = 2) and docnumber not in (select docnumber from receipts where  receipttype = 1  and opertype = 2)  AND [CreatedDateTime]>=@DateStart " +
                        "AND [CreatedDateTime]<=@DateEnd  and opertype = 2 ");
                    if (!string.IsNullOrWhiteSpace(Objects) || !string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND docnumber not in (select docnumber from operations where opertype = 2) AND docnumber not in (select docnumber from payments where opertype = 2)");
                    }

                    // The three DELETE statements, each ending in a line break from AppendLine,
                    // are sent as one batch and run by a single ExecuteNonQuery call.
                    SqlCommand command = new SqlCommand(strSQL.ToString(), connection);
                    // Only the calendar day of each argument is used: the start becomes that day
                    // at 00:00:00 and the end that day at 23:59:59, so the range covers whole days
                    // from DateStart through DateEnd.
                    command.Parameters.AddWithValue("DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    command.Parameters.AddWithValue("DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    command.ExecuteNonQuery();
                    // Reached only after ExecuteNonQuery returns without an exception; a
                    // SqlException skips this record and goes to the catch block instead.
                    ApplicationLog.AddRecord("Нефискальные операции были удалены", ELogStatus.Error, "TeltaRex Commerce");
                }
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
            }
        }


        /// <summary>
        /// Reads payment rows in the date range into ExportPayments objects through Dapper and
        /// returns true, or logs and returns false on SqlException. Sales payments are kept only
        /// when their document has a type-1 receipt from the same machine; payments of other
        /// operation types are kept regardless of receipts.
        /// </summary>
        public static bool GetPaymentsBase(DateTime DateStart, DateTime DateEnd, string Objects, string Partners, string Opertype, string DocNumbers, out List<ExportPayments> payList)
        {
            // Assigned before the try block so the out list is never null: on failure the caller
            // gets an empty list together with false.
            payList = new List<ExportPayments>();
            string connectionString = CurrentSettings_v2.ConnectionString;
            try
            {
                // The connection is not opened here; Dapper's Query opens a closed connection
                // itself and closes it again afterwards.
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    StringBuilder strSQL = new StringBuilder();
                    // The receipt subquery is correlated on machinename, so a type-1 receipt with
                    // the same document number from another machine does not qualify a payment.
                    // isnull turns a payment with no matching partner into Partner_Code 0.
                    strSQL.AppendLine(@"Select Opertype as OperType, 
                                        ot.name as  OperTypeDescription,
                                        DocNumber as Acct,
                                        isnull(p.code, 0) as Partner_Code, 
                                        PaySum as qtty, 
                                        Sign as Sign,
                                        u.code as User_Code,
                                        u.displayname as User_Name,
                                        ob.code as  Object_Code,
                                        createddate as UserRealTime,
                                        PayType as Type,
                                        pt.name as TypeDescription,
                                        paytransaction as TransactionNumber  from payments pay
                                        left join partners p on p.id = pay.partnerid 
                                        left join users u on u.id = pay.createduserid
                                        left join objects ob on ob.id = pay.objectid
                                        left join paymentstypes pt on pt.id = pay.paytype
                                        left join operationstypes ot on ot.id = pay.opertype
                                        where 
                                        ((docnumber in (select docnumber from receipts where opertype = 2 and receipttype = 1  and machinename = pay.machinename) 
                                        and opertype = 2) or opertype <> 2)  AND pay.[CreatedDate]>=@DateStart " +
                                        "AND pay.[CreatedDate]<=@DateEnd");
					if (!string.IsNullOrWhiteSpace(Objects))
                    {
                        strSQL.AppendLine("AND pay.ObjectID in (select ID from objects where id in (" + IdList(Objects) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND pay.PartnerID in (select ID from partners where id in (" + IdList(Partners) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Opertype))
                    {
                        // Filters on the payment's operation type; IdList leaves only numeric
                        // codes in the list.
                        strSQL.AppendLine("AND Opertype in (" + IdList(Opertype) + ")");
                    }
                    if (!string.IsNullOrWhiteSpace(DocNumbers))
                    {
                        // Dapper expands "in @DocNumbers" into one parameter per element of the
                        // array given as DocNumbers, so DocList supplies the values here instead
                        // of numbered @Doc names.
                        strSQL.AppendLine("AND DocNumber in @DocNumbers");
                    }

                    // The date strings follow the same whole-day rule as the other methods;
                    // DocNumbers is always supplied, and is an empty array when no document filter
                    // is given.
                    var queryParams = new
                    {
                        DateStart = DateStart.ToString("yyyy-MM-ddT00:00:00"),
                        DateEnd = DateEnd.ToString("yyyy-MM-ddT23:59:59"),
                        DocNumbers = DocList(DocNumbers)
                    };
                    // A commandTimeout of 0 lets the query run with no time limit. Columns are
                    // matched to ExportPayments members by the aliases in the select list, such as
                    // Acct and qtty.
                    payList = connection.Query<ExportPayments>(strSQL.ToString(), queryParams, commandTimeout: 0).ToList();
                }
                return true;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Returns the ID and Name of every goods group, or null after logging a SqlException.
        /// </summary>
        public static DataTable GetGoodsGroupsBase()
        {
            DataTable dt = new DataTable();
            string connectionString = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    SqlDataAdapter adapter = new SqlDataAdapter("Select ID, Name from goodsgroups", connection);

                    adapter.Fill(dt);
                }

                return dt;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Returns ID, Code, DisplayName and Vatvalue of every VAT group, or null after logging a
        /// SqlException.
        /// </summary>
        public static DataTable GetVatsGroupsBase()
        {
            DataTable dt = new DataTable();
            string connectionString = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    SqlDataAdapter adapter = new SqlDataAdapter("Select ID, Code, DisplayName, Vatvalue from VatsGroups", connection);

                    adapter.Fill(dt);
                }

                return dt;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
                return null;
            }
        }
                
        /// <summary>
        /// Runs the stored procedure sp_GetQuantity and returns its first result set in a DataTable
        /// named spGetQuantity, or null after logging a SqlException.
        /// </summary>
        public static DataTable GetStoreBase()
        {
            DataTable dt = new DataTable("spGetQuantity");
            string connectionString = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter("sp_GetQuantity", connection);
                    // Timeout 0 means the command waits without limit, and the command text is
                    // sent as a procedure name, not as a SELECT, because of the StoredProcedure
                    // command type.
                    adapter.SelectCommand.CommandTimeout = 0;
                    adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                    // The value 0 is passed as @ObjectID on every call; the procedure decides how
                    // it is used.
                    adapter.SelectCommand.Parameters.AddWithValue("@ObjectID", 0);
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
                return null;
            }
        }


        /// <summary>
        /// Returns one row per operation document header for the date range: sales from the first
        /// query and all other operation types except 2 and 101 from the second, joined by UNION
        /// ALL. Objects, Partners and DocNumbers filter both parts; Opertype filters only the
        /// second.
        /// </summary>
        public static DataTable GetOperationsBase(DateTime DateStart, DateTime DateEnd, string Objects, string Partners, string Opertype, string DocNumbers)
        {
            DataTable dt = new DataTable();
            string connectionString = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    StringBuilder strSQL = new StringBuilder();
                    // Sales of status 1 are included only when their document has a type-1 receipt
                    // from the same machine. VATIncluded sums (pricein − vatin) × quantity over
                    // the rows of a header: pricein 10, vatin 2 and quantity 3 give 24.
                    strSQL.AppendLine(@"select   
                                        OperType,
                                        ot.name as OperTypeDescription,
                                        docnumber, 
                                        p.code as Partner_Code, 
                                        ob.code as Object_Code, 
                                        u.code as Operator_Code, 
                                        u.displayname as Operator_Name, 
                                        cast(createddatetime as date) CreatedDateTime,
                                        o.note, u.code as User_Code, 
                                        u.displayname as User_Name, 
                                        sum(pricein*quantity-vatin*quantity) as VATIncluded, 
                                        o.sign,
                                        o.objectid as ObjectID
                                        from operations o 
                                        left join operationstypes ot on o.opertype = ot.id
                                        left join users u on createduserid = u.id
                                        left join objects ob on o.objectid = ob.id
                                        left join partners p on p.id = o.partnerid
                                        where opertype = 2 and docnumber in (select docnumber from receipts where opertype = 2 and receipttype = 1 " +
                                        " and machinename = o.machinename) and o.status = 1 AND o.[CreatedDateTime]>=@DateStart " +
                                        "AND o.[CreatedDateTime]<=@DateEnd");
                    if (!string.IsNullOrWhiteSpace(Objects))
                    {
                        strSQL.AppendLine("AND o.ObjectID in (select ID from objects where id in (" + IdList(Objects) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND PartnerID in (select ID from partners where id in (" + IdList(Partners) + "))");
                    }

                    if (!string.IsNullOrWhiteSpace(DocNumbers))
                    {
                        // Document numbers become @Doc0, @Doc1 and so on; their values are bound
                        // once by AddDocParams after the whole SQL text is built.
                        strSQL.AppendLine("AND DocNumber in (" + DocParamNames(DocNumbers) + ")");
                    }

                    // Grouping on every header column collapses the line items of one document
                    // into a single row, with the date cast to a day so the time of each line does
                    // not split it.
                    strSQL.AppendLine("group by o.opertype, ot.name, docnumber, p.code, ob.code, u.code, u.displayname, cast(createddatetime as date), o.note, o.sign, o.objectID");
                    // UNION ALL keeps duplicate rows, and the result's column names and types come
                    // from the first select, so both selects must list matching columns in the
                    // same order.
                    strSQL.AppendLine("UNION ALL");
                    // The second part takes every operation type other than 2 and 101, without any
                    // receipt test, and still requires status 1 and the same date range.
                    strSQL.AppendLine(@"select OperType, 
                                        ot.name as OperTypeDescription,
                                        docnumber, 
                                        p.code as Partner_Code, 
                                        ob.code as Object_Code, 
                                        u.code as Operator_Code, 
                                        u.displayname as Operator_Name,
                                        cast(createddatetime as date) CreatedDateTime,
                                        o.note, 
                                        u.code as User_Code, 
                                        u.displayname as User_Name, 
                                        sum(pricein*quantity-vatin*quantity) as VATIncluded, 
                                        o.sign,
                                        o.objectid as ObjectID from operations o 
                                        left join operationstypes ot on o.opertype = ot.id
                                        left join users u on createduserid = u.id
                                        left join objects ob on o.objectid = ob.id
                                        left join partners p on p.id = o.partnerid
                                        where opertype not in (2,101) and o.status = 1 AND o.[CreatedDateTime]>=@DateStart " +
                                    "AND o.[CreatedDateTime]<=@DateEnd");
                    if (!string.IsNullOrWhiteSpace(Objects))
                    {
                        strSQL.AppendLine("AND o.ObjectID in (select ID from objects where id in (" + IdList(Objects) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND PartnerID in (select ID from partners where id in (" + IdList(Partners) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Opertype))
                    {
                        // The Opertype filter is added only to this second part, so sales from the
                        // first part are returned whatever codes the list holds.
                        strSQL.AppendLine("AND Opertype in (" + IdList(Opertype) + ")");
                    }
                    if (!string.IsNullOrWhiteSpace(DocNumbers))
                    {
                        strSQL.AppendLine("AND DocNumber in (" + DocParamNames(DocNumbers) + ")");
                    }
                    strSQL.AppendLine("group by o.opertype, ot.name, docnumber, p.code, ob.code, u.code, u.displayname, cast(createddatetime as date), o.note, o.sign, o.objectID");
                    SqlDataAdapter adapter = new SqlDataAdapter(strSQL.ToString(), connection);
                    // The date parameters and the @Doc values are added once and are shared by
                    // both parts of the UNION, since they form a single command.
                    adapter.SelectCommand.Parameters.AddWithValue("DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    adapter.SelectCommand.Parameters.AddWithValue("DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    AddDocParams(adapter.SelectCommand.Parameters, DocNumbers);
                    adapter.Fill(dt);
                }

                return dt;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Returns line items for the date range: sales with a type-1 receipt from the same
        /// machine, then other operation types except 2 and 101, joined by UNION ALL. Opertype
        /// filters only the second part; the other filters apply to both.
        /// </summary>
        public static DataTable GetOperationsGoodsBase(DateTime DateStart, DateTime DateEnd, string Objects, string Partners, string Opertype, string DocNumbers)
        {
            DataTable dt = new DataTable();
            string connectionString = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    StringBuilder strSQL = new StringBuilder();
                    // In the sales part priceout is reduced by the line's percentage discount:
                    // priceout 200 with discount 10 gives 200 − 200 × 10 / 100 = 180. The vatin
                    // and vatout columns sum (price − VAT) × quantity for the grouped rows.
                    strSQL.AppendLine(@"select 
                                        opertype, 
                                        docnumber, objectid, 
                                        g.code as Good_Code, 
                                        quantity, 
                                        pricein, 
                                        priceout - priceout*discount/100 priceout,
                                        discount, 
                                        sum(pricein*quantity-vatin*quantity) as vatin, 
                                        sum(priceout*quantity-vatout*quantity) as vatout
                                        from operations o 
                                        left join goods g on g.id = o.goodid 
                                        where opertype =2 and " +
                                        " docnumber in (select docnumber from receipts where opertype = 2  and receipttype = 1  and machinename = o.machinename) " +
                                        "and o.status = 1 AND o.[CreatedDateTime]>=@DateStart " +
                                        "AND o.[CreatedDateTime]<=@DateEnd");
                    if (!string.IsNullOrWhiteSpace(Objects))
                    {
                        strSQL.AppendLine("AND ObjectID in (select ID from objects where id in (" + IdList(Objects) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND PartnerID in (select ID from partners where id in (" + IdList(Partners) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(DocNumbers))
                    {
                        strSQL.AppendLine("AND DocNumber in (" + DocParamNames(DocNumbers) + ")");
                    }
                    strSQL.AppendLine("group by opertype, docnumber, objectid, g.code, quantity, pricein, priceout, discount");
                    strSQL.AppendLine("UNION ALL");
                    // The second part reports priceout without the discount applied, though
                    // discount is still returned as a column.
                    strSQL.AppendLine(@"select 
                                        opertype, 
                                        docnumber, objectid, 
                                        g.code as Good_Code, 
                                        quantity, 
                                        pricein, 
                                        priceout, 
                                        discount,
                                        sum(pricein*quantity-vatin*quantity) as vatin, 
                                        sum(priceout*quantity-vatout*quantity) as vatout
                                        from operations o 
                                        left join goods g on g.id = o.goodid 
                                        where opertype not in (2,101) and  o.status = 1 AND o.[CreatedDateTime]>=@DateStart " +
                                        "AND o.[CreatedDateTime]<=@DateEnd");
                    if (!string.IsNullOrWhiteSpace(DocNumbers))
                    {
                        strSQL.AppendLine("AND DocNumber in (" + DocParamNames(DocNumbers) + ")");
                    }
                    if (!string.IsNullOrWhiteSpace(Objects))
                    {
                        strSQL.AppendLine("AND ObjectID in (select ID from objects where id in (" + IdList(Objects) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND PartnerID in (select ID from partners where id in (" + IdList(Partners) + "))");

                    }
                    if (!string.IsNullOrWhiteSpace(Opertype))
                    {
                        strSQL.AppendLine("AND Opertype in (" + IdList(Opertype) + ")");
                    }
                    // Grouping includes quantity and the prices, so lines of the same good with
                    // different quantities or prices stay as separate rows.
                    strSQL.AppendLine("group by opertype, docnumber, objectid, g.code, quantity, pricein, priceout, discount");
                    SqlDataAdapter adapter = new SqlDataAdapter(strSQL.ToString(), connection);
                    adapter.SelectCommand.Parameters.AddWithValue("DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    adapter.SelectCommand.Parameters.AddWithValue("DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    // Adds one parameter per document number; with no document filter nothing is
                    // added and no @Doc names appear in the SQL.
                    AddDocParams(adapter.SelectCommand.Parameters, DocNumbers);
                    adapter.Fill(dt);
                }

                return dt;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Header rows for sales whose document has a type-2 receipt and no type-1 receipt from the
        /// same machine. The Opertype argument is not used in the query.
        /// </summary>
        public static DataTable GetOperationsBaseNotFiscal(DateTime DateStart, DateTime DateEnd, string Objects, string Partners, string Opertype)
        {
            // Sales pass here only when the document has a type-2 receipt and no type-1 receipt
            // from the same machine; both receipt subqueries are correlated on machinename.
            DataTable dt = new DataTable();
            string connectionString = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    StringBuilder strSQL = new StringBuilder();
                    strSQL.AppendLine(@"select  OperType,
                                        ot.name as OperTypeDescription,
                                        docnumber, 
                                        p.code as Partner_Code, 
                                        ob.code as Object_Code, 
                                        u.code as Operator_Code, 
                                        u.displayname as Operator_Name, 
                                        cast(createddatetime as date) CreatedDateTime,
                                        o.note, 
                                        u.code as User_Code, 
                                        u.displayname as User_Name, 
                                        sum(pricein*quantity-vatin*quantity) as VATIncluded,
                                        o.sign,
                                        o.objectid as ObjectID from operations o 
                                        left join operationstypes ot on o.opertype = ot.id
                                        left join users u on createduserid = u.id
                                        left join objects ob on o.objectid = ob.id
                                        left join partners p on p.id = o.partnerid
                                        where opertype = 2 and docnumber in (select docnumber from receipts where opertype = 2 and receipttype = 2 " +
                                        " and machinename = o.machinename) and o.status = 1 and docnumber not in (select docnumber from receipts where opertype = 2 and receipttype = 1 " +
                                        " and machinename = o.machinename) AND o.[CreatedDateTime]>=@DateStart " +
                                        "AND o.[CreatedDateTime]<=@DateEnd");
                    if (!string.IsNullOrWhiteSpace(Objects))
                    {
                        strSQL.AppendLine("AND o.ObjectID in (select ID from objects where id in (" + IdList(Objects) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND PartnerID in (select ID from partners where id in (" + IdList(Partners) + "))");
                    }

                    // Grouping yields one row per document header, with the same column list as
                    // the header query in GetOperationsBase.
                    strSQL.AppendLine("group by o.opertype, ot.name, docnumber, p.code, ob.code, u.code, u.displayname, cast(createddatetime as date), o.note, o.sign, o.objectID");
                    SqlDataAdapter adapter = new SqlDataAdapter(strSQL.ToString(), connection);
                    adapter.SelectCommand.Parameters.AddWithValue("DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    adapter.SelectCommand.Parameters.AddWithValue("DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    adapter.Fill(dt);
                }

                return dt;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Totals goods sold on documents that have a type-2 receipt and no type-1 receipt from the
        /// same machine, one row per good and price, for the date range and optional object and
        /// partner filters.
        /// </summary>
        public static DataTable GetOperationsGoodsBaseNotFiscal(DateTime DateStart, DateTime DateEnd, string Objects, string Partners)
        {
            DataTable dt = new DataTable();
            string connectionString = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    StringBuilder strSQL = new StringBuilder();
                    // sumPrice is the discounted amount: priceout 50, quantity 4 and discount 25
                    // give 50 × 4 − 50 × 4 × 25 / 100 = 150. quantity is summed across all
                    // matching documents.
                    strSQL.AppendLine(@"select
                                        g.code as Good_Code,
                                        g.DisplayName as [GName],
                                        g.measuremain as [Measuremain],
                                        sum(quantity) quantity, priceout,
                                        sum(priceout*quantity - priceout*quantity*discount/100) as sumPrice
                                        from operations o 
                                        left join goods g on g.id = o.goodid where opertype =2 and " +
                                        " docnumber in (select docnumber from receipts where opertype = 2  and receipttype = 2  and machinename = o.machinename)" +
                                        "and o.status = 1 and docnumber not in (select docnumber from receipts where opertype = 2  and receipttype = 1  and machinename = o.machinename) " +
                                        " AND o.[CreatedDateTime]>=@DateStart " +
                                        "AND o.[CreatedDateTime]<=@DateEnd");
                    if (!string.IsNullOrWhiteSpace(Objects))
                    {
                        strSQL.AppendLine("AND ObjectID in (select ID from objects where id in (" + IdList(Objects) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND PartnerID in (select ID from partners where id in (" + IdList(Partners) + "))");
                    }
                    // priceout is a grouping key, so one good sold at two different prices yields
                    // two rows.
                    strSQL.AppendLine("group by g.displayname, g.code, priceout, measuremain");
                    SqlDataAdapter adapter = new SqlDataAdapter(strSQL.ToString(), connection);
                    adapter.SelectCommand.Parameters.AddWithValue("DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    adapter.SelectCommand.Parameters.AddWithValue("DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    adapter.Fill(dt);
                }

                return dt;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Reads operation document headers into ExportOperations objects through Dapper, then
        /// fills each header's Goods from the per-document GetOperationsGoodsBase. Returns true
        /// with the list, or false with an empty list after logging a SqlException raised by the
        /// header query.
        /// </summary>
        public static bool GetOperationsBase(DateTime DateStart, DateTime DateEnd, string Objects, string Partners, 
            string Opertype, string DocNumbers, out List<ExportOperations> opList)
        {
            opList = new List<ExportOperations>();
            string connectionString = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    
                    StringBuilder strSQL = new StringBuilder();
                    // docnumber is aliased as acct so Dapper can fill the Acct member; the second
                    // select names the column docnumber, but the UNION takes its column names from
                    // this first select.
                    strSQL.AppendLine(@"select   OperType,
                                        ot.name as OperTypeDescription,
                                        docnumber as acct, 
                                        p.code as Partner_Code, 
                                        ob.code as Object_Code, 
                                        u.code as Operator_Code, 
                                        u.displayname as Operator_Name, 
                                        cast(createddatetime as date) CreatedDateTime,
                                        o.note, 
                                        u.code as User_Code, 
                                        u.displayname as User_Name, 
                                        sum(pricein*quantity-vatin*quantity) as VATIncluded, 
                                        o.sign,
                                        o.objectid as ObjectID
                                        from operations o 
                                        left join operationstypes ot on o.opertype = ot.id
                                        left join users u on createduserid = u.id
                                        left join objects ob on o.objectid = ob.id
                                        left join partners p on p.id = o.partnerid
                                        where opertype = 2 and docnumber in (select docnumber from receipts where opertype = 2 and receipttype = 1 " +
                                        " and machinename = o.machinename) and o.status = 1 AND o.[CreatedDateTime]>=@DateStart " +
                                        "AND o.[CreatedDateTime]<=@DateEnd");
                    // In this method the Opertype filter also applies to the sales part, so sales
                    // rows are returned only when the list contains 2.
                    if (!string.IsNullOrWhiteSpace(Opertype))
                    {
                        strSQL.AppendLine("AND Opertype in (" + IdList(Opertype) + ")");
                    }
                    if (!string.IsNullOrWhiteSpace(Objects))
                    {
                        strSQL.AppendLine("AND o.ObjectID in (select ID from objects where id in (" + IdList(Objects) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND PartnerID in (select ID from partners where id in (" + IdList(Partners) + "))");
                    }
            
                    if (!string.IsNullOrWhiteSpace(DocNumbers))
                    {
                        // Dapper expands @DocNumbers into one parameter per element of the array
                        // built by DocList.
                        strSQL.AppendLine("AND DocNumber in @DocNumbers");
                    }
                    if (!string.IsNullOrWhiteSpace(Opertype))
                    {
                        strSQL.AppendLine("AND Opertype in (" + IdList(Opertype) + ")");
                    }
                    strSQL.AppendLine("group by o.opertype, ot.name, docnumber, p.code, ob.code, u.code, u.displayname, cast(createddatetime as date), o.note, o.sign, o.objectID");
                    strSQL.AppendLine("UNION ALL");
                    // The second part takes all operation types other than 2 and 101, with no
                    // receipt test.
                    strSQL.AppendLine(@"select OperType, 
                                        ot.name as OperTypeDescription,
                                        docnumber, 
                                        p.code as Partner_Code, 
                                        ob.code as Object_Code, 
                                        u.code as Operator_Code, 
                                        u.displayname as Operator_Name, 
                                        cast(createddatetime as date) CreatedDateTime,
                                        o.note, 
                                        u.code as User_Code, 
                                        u.displayname as User_Name, 
                                        sum(pricein*quantity-vatin*quantity) as VATIncluded, 
                                        o.sign,
                                        o.objectid as ObjectID from operations o 
                                        left join operationstypes ot on o.opertype = ot.id
                                        left join users u on createduserid = u.id
                                        left join objects ob on o.objectid = ob.id
                                        left join partners p on p.id = o.partnerid
                                        where opertype not in (2,101) and o.status = 1 AND o.[CreatedDateTime]>=@DateStart " +
                                    "AND o.[CreatedDateTime]<=@DateEnd");
                    if (!string.IsNullOrWhiteSpace(Objects))
                    {
                        strSQL.AppendLine("AND o.ObjectID in (select ID from objects where id in (" + IdList(Objects) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Partners))
                    {
                        strSQL.AppendLine("AND PartnerID in (select ID from partners where id in (" + IdList(Partners) + "))");
                    }
                    if (!string.IsNullOrWhiteSpace(Opertype))
                    {
                        strSQL.AppendLine("AND Opertype in (" + IdList(Opertype) + ")");
                    }
                    if (!string.IsNullOrWhiteSpace(DocNumbers))
                    {
                        strSQL.AppendLine("AND DocNumber in @DocNumbers");
                    }
                    strSQL.AppendLine("group by o.opertype, ot.name, docnumber, p.code, ob.code, u.code, u.displayname, cast(createddatetime as date), o.note, o.sign, o.objectID");
                    
                    var queryParams = new
                    {
                        DateStart = DateStart.ToString("yyyy-MM-ddT00:00:00"),
                        DateEnd = DateEnd.ToString("yyyy-MM-ddT23:59:59"),
                        DocNumbers = DocList(DocNumbers)
                    };
                    // Query runs with no time limit; Dapper opens the closed connection and closes
                    // it after reading the headers.
                    opList = connection.Query<ExportOperations>(strSQL.ToString(), queryParams, commandTimeout: 0).ToList();
                    // Each header triggers a separate query on a new connection, so a result with
                    // many headers issues that many additional queries.
                    foreach(var op in opList)
                    {
                        // The bool result is not checked here; if the goods query fails, its out
                        // list is empty and the header gets an empty Goods list.
                        GetOperationsGoodsBase(op.Acct, op.OperType, op.ObjectID, out var exportOpGoods);
                        op.Goods = new OperationItemsList() { ExportOpGoods = exportOpGoods };
                    }
                }
                return true;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Reads the line items of one document, matched by document number, operation type and
        /// object, into OperationItem objects. Returns true with the list, or false with an empty
        /// list after logging a SqlException.
        /// </summary>
        public static bool GetOperationsGoodsBase(string docNumber, int operType, int objectID, out List<OperationItem> opGoods)
        {
            opGoods = new List<OperationItem>();
            string connectionString = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {

                    StringBuilder strSql = new StringBuilder();
                    // The first part needs opertype = 2 and the second excludes 2 and 101, while
                    // both require opertype = @opertype; so an operType of 2 gets rows only from
                    // the first part, 101 gets none, and any other value only from the second.
                    strSql.AppendLine(@"select 
                                        opertype, 
                                        docnumber, objectid, 
                                        g.code as Good_Code, 
                                        sum(quantity) as qtty, 
                                        pricein, 
                                        priceout - priceout*discount/100 priceout,
                                        discount, 
                                        sum(pricein*quantity-vatin*quantity) as vatin, 
                                        sum(priceout*quantity-vatout*quantity) as vatout
                                        from operations o 
                                        left join goods g on g.id = o.goodid 
                                        where opertype =2 and " +
                                        " docnumber in (select docnumber from receipts where opertype = 2  and receipttype = 1  and machinename = o.machinename) " +
                                        "and o.status = 1 " +
                                        " and opertype = @opertype and docnumber = @docnumber and objectid = @objectid"
                                        );
                    // Unlike the DataTable version, quantity is not a grouping key here: lines of
                    // one good at the same prices and discount are merged and their quantities
                    // summed into qtty.
                    strSql.AppendLine("group by opertype, docnumber, objectid, g.code, "+
                                        " pricein, priceout, discount");
                    strSql.AppendLine("UNION ALL");
                    // sum(quantity) has no alias here; it appears as qtty because the UNION takes
                    // column names from the first select.
                    strSql.AppendLine(@"select 
                                        opertype, 
                                        docnumber, objectid, 
                                        g.code as Good_Code, 
                                        sum(quantity), 
                                        pricein, 
                                        priceout, 
                                        discount,
                                        sum(pricein*quantity-vatin*quantity) as vatin, 
                                        sum(priceout*quantity-vatout*quantity) as vatout
                                        from operations o 
                                        left join goods g on g.id = o.goodid 
                                        where opertype not in (2,101) and o.status = 1 " +
                                        " and opertype = @opertype and docnumber = @docnumber and objectid = @objectid"
                                        );
                    strSql.AppendLine("group by opertype, docnumber, objectid, g.code, "+
                                        " pricein, priceout, discount");
                

            
                    // The anonymous object supplies values for @docnumber, @opertype and
                    // @objectid, which both parts of the UNION use.
                    var queryParams = new
                        {
                            docnumber = docNumber,
                        opertype = operType,
                        objectid = objectID,
                        };
                    opGoods = connection.Query<OperationItem>(
                                        strSql.ToString()
                                        , queryParams
                                        , commandTimeout: 0
                                    ).ToList();
                }
                return true;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Error, false, true);
                return false;
            }
        }






    }
}
