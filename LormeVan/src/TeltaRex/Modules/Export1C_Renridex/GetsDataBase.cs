/*
 * Reads goods, partners, users, objects, goods groups, VAT groups, stock, payments and operations
 * from the SQL Server database as DataTables, and deletes opertype-2 documents that have a type-2
 * receipt but no type-1 receipt. Every method opens its own connection from
 * CurrentSettings_v2.ConnectionString, runs one command or batch, and leaves the using block. The
 * using block closes the connection, so calls share no connection or state and may run in any
 * order. The filtered methods pass comma-separated lists through ToParameterList, which adds one
 * SqlParameter per item to a shared list and returns the placeholder names that are spliced into
 * IN clauses. The date bounds are bound separately as whole-day strings. A SqlException is logged
 * through AppLogs.MessageLog and becomes a null result, or a plain return for the delete, so
 * callers must check for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.Export1C_Renridex
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is cached between calls and each call
    /// sees the database as it is at that moment.
    /// </summary>
    public class GetsDataBase
    {
        /// <summary>
        /// Превращает список значений через запятую в список параметров запроса
        /// </summary>
        /// <param name="values"></param>
        /// <param name="prefix"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private static string ToParameterList(string values, string prefix, List<SqlParameter> parameters)
        {
            // Null, empty or whitespace-only input yields an empty string and leaves parameters
            // untouched; the callers test their raw string the same way before appending an IN
            // clause, so for such input they never splice this result in.
            if (String.IsNullOrWhiteSpace(values))
            {
                return "";
            }
            StringBuilder names = new StringBuilder();
            // The index grows only for kept items, so names stay consecutive with no gaps where
            // blank items were skipped.
            int index = 0;
            // The input is split on commas alone; for example " 3, '7',,9" with prefix "Object"
            // returns "@Object0, @Object1, @Object2" and adds parameters holding "3", "7" and "9".
            foreach (string item in values.Split(','))
            {
                // Whitespace is trimmed first and single quotes second, so " '12' " reduces to 12;
                // spaces inside the quotes, as in "' 12 '", survive.
                string value = item.Trim().Trim('\'');
                // Items that are empty after trimming, as from ",," or a trailing comma, are
                // dropped; input that is not blank but keeps no item, such as ",", returns an
                // empty string and adds no parameter.
                if (value.Length == 0)
                {
                    continue;
                }
                // Each caller passes a different prefix for each list, so names from several lists
                // added to the same collection do not collide.
                string name = "@" + prefix + index++;
                if (names.Length > 0)
                {
                    names.Append(", ");
                }
                names.Append(name);
                // Each value is bound as a string parameter and compared by the server under its
                // implicit conversion rules, so the item text itself never becomes part of the
                // SQL.
                parameters.Add(new SqlParameter(name, value));
            }
            // Only the comma-joined names come back; the values travel in the parameters list,
            // which the caller must add to the command that uses these names.
            return names.ToString();
        }

        /// <summary>
        /// Метод получающий данные о товарах
        /// </summary>
        /// <returns></returns>
        public static DataTable GetGoodsBase()
        {
            // Produces one row per good and joined price or quantity row; price group 1 supplies
            // pricein, price group 2 supplies priceout, and goodsquantitycontrol supplies MinQtty.
            DataTable ItemDataTable = new DataTable();
            string connectionstr = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();

                    // The left joins keep goods that have no price or quantity-control row, and
                    // isnull turns each missing value into 0; a good with several rows for the
                    // same price group appears once per row.
                    SqlDataAdapter cmd = new SqlDataAdapter(
                        "Select g.id as ID," +
                        " code," +
                        " barcode," +
                        " displayname," +
                        " printname," +
                        " measuremain," +
                        " measureadv," +
                        " ratio," +
                        " isnull(gp1.price,0) as pricein," +
                        " isnull(gp2.price, 0) as priceout," +
                        " isnull(gquantity.quantity, 0) as MinQtty," +
                        " description," +
                        " typeid," +
                        " status," +
                        " groupid," +
                        " vatgroupid" +
                        " from goods g" +
                        " left join goodsprices gp1 on gp1.goodid = g.id and gp1.pricegroupid = 1" +
                        " left join goodsprices gp2 on gp2.goodid = g.id and gp2.pricegroupid = 2" +
                        " left join goodsquantitycontrol gquantity on gquantity.goodid = g.id", connection);

                    cmd.Fill(ItemDataTable);
                }
                // The table is returned after the using block has closed the connection; a filled
                // DataTable needs no open connection.
                return ItemDataTable;
            }
            catch (SqlException e)
            {
                // Only SqlException is caught; other exceptions, such as one thrown for a
                // malformed connection string, reach the caller.
                AppLogs.MessageLog(e);
                // Failure is signalled by null, not by an empty table.
                return null;
            }
        }

        /// <summary>
        /// Метод получающий данные о контрагентах
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPartners()
        {
            string connectionstr = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();

                    DataTable ItemDataTable = new DataTable();

                    // The comma join with pg.id = p.groupid acts as an inner join, so a partner
                    // whose groupid has no partnersgroups row is left out; PGName carries the
                    // group name.
                    SqlDataAdapter cmd = new SqlDataAdapter(
                        "SELECT P.ID as ID, [Code] ," +
                        " [DisplayName] ," +
                        " [PrintName] ," +
                        " [Address] ," +
                        " [AddressBusiness] ," +
                        " [IdentityNumber] ," +
                        " [TaxNumber] ," +
                        " [RegistrationNumber] ," +
                        " [UniqueCode] ," +
                        " [ResponsiblePerson] ," +
                        " [Director] ," +
                        " [Accountant] ," +
                        " [Phone] ," +
                        " [Email] ," +
                        " [CardNumber] ," +
                        " [BankName] ," +
                        " [BankCode] ," +
                        " [BankSWIFT] ," +
                        " [BankAccount] ," +
                        " [BankAccount2] ," +
                        " [ClassifierCode] ," +
                        " [PublicCode] ," +
                        " [Discount] ," +
                        " [TypeID] ," +
                        " [PriceGroupID] ," +
                        " [Note] ," +
                        " [Birthday] ," +
                        " [Status]," +
                        " GroupID," +
                        " pg.name as [PGName] " +
                        " FROM Partners p, partnersgroups pg" +
                        " where pg.id = p.groupid", connection);

                    cmd.Fill(ItemDataTable);
                    // Returning inside the using block still disposes the connection before the
                    // caller receives the table.
                    return ItemDataTable;
                }
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
                return null;
            }
        }

        /// <summary>
        /// Метод получающий данные о пользователях
        /// </summary>
        /// <returns></returns>
        public static DataTable GetUsers()
        {
            string connectionstr = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();

                    DataTable ItemDataTable = new DataTable();
                    // Id, code and display name of every user, with no filter or ordering.
                    SqlDataAdapter cmd = new SqlDataAdapter(
                        "SELECT ID, Code, DisplayName from Users", connection);
                    cmd.Fill(ItemDataTable);
                    return ItemDataTable;
                }
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
                return null;
            }
        }

        /// <summary>
        /// Метод получающий данные о объектах
        /// </summary>
        /// <returns></returns>
        public static DataTable GetObjects()
        {
            string connectionstr = CurrentSettings_v2.ConnectionString;

            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();

                    DataTable ItemDataTable = new DataTable();
                    // Id, code and display name of every object, with no filter or ordering.
                    SqlDataAdapter cmd = new SqlDataAdapter(
                        "SELECT ID, Code, DisplayName from Objects", connection);
                    cmd.Fill(ItemDataTable);
                    return ItemDataTable;
                }
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
                return null;
            }
        }

        /// <summary>
        /// Удалить нефискальные операции после загрузки
        /// </summary>
        /// <param name="DateStart"></param>
        /// <param name="DateEnd"></param>
        public static void DeleteNotFiscal(DateTime DateStart, DateTime DateEnd, string Objects, string Partners)
        {
            // Deletes from operations, payments and receipts in that order, as one batch run by a
            // single ExecuteNonQuery. Each statement targets rows with opertype 2 whose docnumber
            // has an opertype-2 receipt of type 2 and none of type 1, created within the inclusive
            // day range.
            string connectionstr = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();
                    StringBuilder s = new StringBuilder();
                    List<SqlParameter> parameters = new List<SqlParameter>();
                    // The Object and Partner placeholders are created once but referenced in both
                    // the operations and payments statements; one batch may use the same parameter
                    // several times.
                    string objectsList = ToParameterList(Objects, "Object", parameters);
                    string partnersList = ToParameterList(Partners, "Partner", parameters);
                    // Operations additionally require status = 1 and are dated by CreatedDateTime.
                    s.AppendLine("Delete from operations where docnumber in" +
                                        " (select docnumber" +
                                            " from receipts" +
                                            " where receipttype = 2" +
                                            " and opertype = 2)" +
                                            " and docnumber not in" +
                                            " (select docnumber from receipts where  receipttype = 1 " +
                                                " and opertype = 2)" +
                                            " and status = 1 AND [CreatedDateTime]>=@DateStart AND [CreatedDateTime]<=@DateEnd " +
                                            " and opertype = 2 ");
                    // A filter is added only when its raw string is non-blank; it matches ids
                    // through the objects or partners table, so an id with no row there matches
                    // nothing.
                    if (!String.IsNullOrWhiteSpace(Objects))
                    {
                        s.AppendLine("AND ObjectID in (select ID from objects where id in (" + objectsList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(Partners))
                    {
                        s.AppendLine("AND PartnerID in (select ID from partners where id in (" + partnersList + "))");
                    }

                    // Payments are dated by CreatedDate rather than CreatedDateTime and have no
                    // status condition.
                    s.AppendLine("Delete from payments where docnumber in" +
                     " (select docnumber" +
                         " from receipts" +
                         " where  receipttype = 2" +
                         " and opertype = 2)" +
                         " and docnumber not in" +
                         " (select docnumber from receipts where  receipttype = 1 " +
                             " and opertype = 2) " +
                             " AND [CreatedDate]>=@DateStart AND [CreatedDate]<=@DateEnd " +
                             " and opertype = 2 ");
                    // These are the same object and partner conditions as for operations, reusing
                    // the same placeholder names.
                    if (!String.IsNullOrWhiteSpace(Objects))
                    {
                        s.AppendLine("AND ObjectID in (select ID from objects where id in (" + objectsList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(Partners))
                    {
                        s.AppendLine("AND PartnerID in (select ID from partners where id in (" + partnersList + "))");
                    }

                    // When an object or partner list is given, only receipts whose operations and
                    // payments no longer exist are deleted.
                    s.AppendLine("Delete from receipts where docnumber in" +
                                        " (select docnumber" +
                                            " from receipts" +
                                            " where  receipttype = 2" +
                                            " and opertype = 2)" +
                                            " and docnumber not in" +
                                            " (select docnumber from receipts where  receipttype = 1 " +
                                                " and opertype = 2) " +
                                                " AND [CreatedDateTime]>=@DateStart AND [CreatedDateTime]<=@DateEnd " +
                                                " and opertype = 2 ");
                    // This guard checks operations and payments after the earlier statements of
                    // the batch have run, which is why receipts are deleted last; with no object
                    // or partner filter, every matching receipt in the range is removed
                    // regardless.
                    if (!String.IsNullOrWhiteSpace(Objects) || !String.IsNullOrWhiteSpace(Partners))
                    {
                        s.AppendLine("AND docnumber not in (select docnumber from operations where opertype = 2)" +
                            " AND docnumber not in (select docnumber from payments where opertype = 2)");
                    }
                    s.ToString();
                    // T-SQL needs no semicolons between statements, so the newlines written by
                    // AppendLine are all that separate the three deletes and their appended
                    // conditions.
                    SqlCommand cmd = new SqlCommand(s.ToString(), connection);
                    // Dates go in as strings: DateStart becomes its day at 00:00:00 and DateEnd
                    // its day at 23:59:59, so any time of day passed in is ignored and both end
                    // days are included. SQL Server reads this ISO form with T the same way
                    // whatever its date-format setting.
                    cmd.Parameters.AddWithValue("@DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.Parameters.AddWithValue("@DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    // Filter parameters are bound by name, so adding them after the date
                    // parameters does not matter.
                    cmd.Parameters.AddRange(parameters.ToArray());

                    // The count of affected rows is discarded.
                    cmd.ExecuteNonQuery();
                    // The success record is written only when the batch completes; on SqlException
                    // the method logs and returns normally, so the caller receives no sign of
                    // failure.
                    ApplicationLog.AddRecord("Нефискальные операции были удалены", ELogStatus.Success);
                }
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
            }
        }

        /// <summary>
        /// Метод получающий данные о платежах
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPaymentsBase(DateTime DateStart, DateTime DateEnd, string Objects, string Partners, string Opertype, string DocNumbers)
        {
            // Returns payments in the day range, with codes and names from the partner, user,
            // object, payment type and operation type tables.
            DataTable ItemDataTable = new DataTable();
            string connectionstr = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();
                    StringBuilder s = new StringBuilder();
                    List<SqlParameter> parameters = new List<SqlParameter>();
                    string objectsList = ToParameterList(Objects, "Object", parameters);
                    string partnersList = ToParameterList(Partners, "Partner", parameters);
                    string opertypeList = ToParameterList(Opertype, "Opertype", parameters);
                    string docNumbersList = ToParameterList(DocNumbers, "DocNumber", parameters);
                    // For opertype 2, a payment is kept only if an opertype-2 receipt of type 1
                    // with its docnumber exists on the same machinename; every other opertype
                    // passes that test unconditionally. For example, an opertype-2 payment whose
                    // document has only a type-2 receipt is dropped, while a payment of another
                    // opertype with no receipt at all is returned. Partner_Code falls back to 0
                    // when no partner matches, while user, object and type columns become null.
                    s.AppendLine("Select Opertype," +
                        " ot.name as OperTypeDescription," +
                        " DocNumber," +
                        " isnull(p.code, 0) as[Partner_Code]," +
                        " PaySum," +
                        " Sign," +
                        " CreatedDate," +
                        " u.code as [User_Code]," +
                        " u.displayname as [User_Name]," +
                        " ob.code as [Object_Code]," +
                        " createddate," +
                        " PayType," +
                        " pt.name as PayTypeDescription," +
                        " paytransaction," +
                        " createddate" +
                        " from payments pay left join partners p" +
                        " on p.id = pay.partnerid" +
                        " left join users u on u.id = pay.createduserid" +
                        " left join objects ob on ob.id = pay.objectid" +
                        " left join paymentstypes pt on pt.id = pay.paytype" +
                        " left join operationstypes ot on ot.id = pay.opertype" +
                        " where ( " +
                            "(docnumber in (select docnumber from receipts where" +
                                " opertype = 2 and receipttype = 1 " +
                                " and machinename = pay.machinename) and opertype = 2) or opertype <> 2) " +
                                " AND pay.[CreatedDate]>=@DateStart AND pay.[CreatedDate]<=@DateEnd");
                    // Object and partner filters go through the lookup tables as elsewhere; the
                    // Opertype and DocNumbers lists compare the payment columns directly.
                    if (!String.IsNullOrWhiteSpace(Objects))
                    {
                        s.AppendLine("AND pay.ObjectID in (select ID from objects where id in (" + objectsList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(Partners))
                    {
                        s.AppendLine("AND pay.PartnerID in (select ID from partners where id in (" + partnersList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(Opertype))
                    {
                        s.AppendLine("AND Opertype in (" + opertypeList + ")");
                    }
                    if (!String.IsNullOrWhiteSpace(DocNumbers))
                    {
                        s.AppendLine("AND DocNumber in (" + docNumbersList + ")");
                    }
                    SqlDataAdapter cmd = new SqlDataAdapter(s.ToString(), connection);
                    // These are the same whole-day bounds as in DeleteNotFiscal, applied to
                    // pay.CreatedDate.
                    cmd.SelectCommand.Parameters.AddWithValue("@DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.SelectCommand.Parameters.AddWithValue("@DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    cmd.SelectCommand.Parameters.AddRange(parameters.ToArray());

                    cmd.Fill(ItemDataTable);
                }
                return ItemDataTable;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
                return null;
            }
        }

        /// <summary>
        /// Метод получающий данные о группах товаров
        /// </summary>
        /// <returns></returns>
        public static DataTable GetGoodsGroupsBase()
        {
            DataTable ItemDataTable = new DataTable();
            string connectionstr = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();

                    SqlDataAdapter cmd = new SqlDataAdapter(
                        "Select ID, Name from goodsgroups", connection);

                    cmd.Fill(ItemDataTable);
                }
                return ItemDataTable;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
                return null;
            }
        }

        /// <summary>
        /// Метод получающий данные о группах ставок vat
        /// </summary>
        /// <returns></returns>
        public static DataTable GetVatsGroupsBase()
        {
            DataTable ItemDataTable = new DataTable();
            string connectionstr = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();

                    SqlDataAdapter cmd = new SqlDataAdapter(
                        "Select ID, Code, DisplayName, Vatvalue from VatsGroups", connection);

                    cmd.Fill(ItemDataTable);
                }
                return ItemDataTable;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
                return null;
            }
        }

        /// <summary>
        /// Метод получающий данные об остатках
        /// </summary>
        /// <returns></returns>
        public static DataTable GetStoreBase()
        {
            // The table is named after the procedure; its columns and rows are whatever
            // sp_GetQuantity returns.
            DataTable ItemDataTable = new DataTable("spGetQuantity");
            string connectionstr = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();

                    // The initializer sets properties on the SelectCommand that the adapter builds
                    // from the procedure name. StoredProcedure makes that text a procedure call,
                    // and CommandTimeout 0 lets the call wait without limit instead of the default
                    // 30 seconds.
                    SqlDataAdapter cmd = new SqlDataAdapter("sp_GetQuantity", connection)
                    {
                        SelectCommand =
                        {
                            CommandTimeout = 0,
                            CommandType = CommandType.StoredProcedure
                        }
                    };

                    // @ObjectID is always passed as 0.
                    cmd.SelectCommand.Parameters.AddWithValue("@ObjectID", 0);
                    cmd.Fill(ItemDataTable);
                    return ItemDataTable;
                }
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
                return null;
            }
        }

        /// <summary>
        /// Метод получающий данные об операциях
        /// </summary>
        /// <returns></returns>
        public static DataTable GetOperationsBase(DateTime DateStart, DateTime DateEnd, string Objects, string Partners, string Opertype, string DocNumbers)
        {
            // Returns one summary row per document and grouping key by combining two branches with
            // UNION ALL; both branches must keep the same columns in the same order.
            DataTable ItemDataTable = new DataTable();
            string connectionstr = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();
                    StringBuilder s = new StringBuilder();
                    List<SqlParameter> parameters = new List<SqlParameter>();
                    string objectsList = ToParameterList(Objects, "Object", parameters);
                    string partnersList = ToParameterList(Partners, "Partner", parameters);
                    string opertypeList = ToParameterList(Opertype, "Opertype", parameters);
                    string docNumbersList = ToParameterList(DocNumbers, "DocNumber", parameters);
                    // The first branch takes opertype-2 operations with status 1 whose docnumber
                    // has an opertype-2 receipt of type 1 on the same machinename. Operator_* and
                    // User_* both come from the creating user, so they carry the same values.
                    s.AppendLine("select" +
                        " OperType," +
                        " ot.name as OperTypeDescription," +
                        " docnumber," +
                        " p.code as Partner_Code," +
                        " ob.code as Object_Code," +
                        " u.code as Operator_Code," +
                        " u.displayname as Operator_Name," +
                        " cast(createddatetime as date) CreatedDateTime," +
                        " o.note," +
                        " u.code as User_Code," +
                        " u.displayname as User_Name," +
                        " sum(pricein*quantity-vatin*quantity) as VATIncluded," +
                        " o.sign," +
                        " o.objectid as ObjectID" +
                        " from operations o" +
                        " left join operationstypes ot on o.opertype = ot.id" +
                        " left join users u on createduserid = u.id" +
                        " left join objects ob on o.objectid = ob.id" +
                        " left join partners p on p.id = o.partnerid" +
                        " where opertype = 2 and docnumber" +
                        " in (select docnumber from receipts where opertype = 2 and receipttype = 1 " +
                            " and machinename = o.machinename) and o.status = 1 AND o.[CreatedDateTime]>=@DateStart AND o.[CreatedDateTime]<=@DateEnd");
                    if (!String.IsNullOrWhiteSpace(Objects))
                    {
                        s.AppendLine("AND o.ObjectID in (select ID from objects where id in (" + objectsList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(Partners))
                    {
                        s.AppendLine("AND PartnerID in (select ID from partners where id in (" + partnersList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(DocNumbers))
                    {
                        s.AppendLine("AND DocNumber in (" + docNumbersList + ")");
                    }
                    // Rows of a document merge only when every grouped column agrees; because
                    // CreatedDateTime is cast to date, lines of one document on different days, or
                    // with different notes or signs, become separate rows. VATIncluded sums
                    // pricein*quantity - vatin*quantity, so lines (pricein 10, quantity 3, vatin
                    // 2) and (5, 2, 1) give 24 + 8 = 32.
                    s.AppendLine("group by o.opertype, ot.name, docnumber, p.code, ob.code, u.code, u.displayname, cast(createddatetime as date), o.note, o.sign, o.objectID");

                    // The branches cannot overlap, since one takes opertype 2 and the other
                    // excludes 2 and 101, so UNION ALL skips the duplicate removal that UNION
                    // would perform.
                    s.AppendLine("UNION ALL");

                    // The second branch takes every opertype except 2 and 101 with status 1, with
                    // no receipt condition.
                    s.AppendLine("select" +
                    " OperType," +
                    " ot.name as OperTypeDescription," +
                    " docnumber," +
                    " p.code as Partner_Code," +
                    " ob.code as Object_Code," +
                    " u.code as Operator_Code," +
                    " u.displayname as Operator_Name," +
                    " cast(createddatetime as date) CreatedDateTime," +
                    " o.note," +
                    " u.code as User_Code," +
                    " u.displayname as User_Name," +
                    " sum(pricein*quantity-vatin*quantity) as VATIncluded," +
                    " o.sign," +
                    " o.objectid as ObjectID" +
                    " from operations o" +
                    " left join operationstypes ot on o.opertype = ot.id" +
                    " left join users u on createduserid = u.id" +
                    " left join objects ob on o.objectid = ob.id" +
                    " left join partners p on p.id = o.partnerid" +
                    " where opertype not in (2,101) and o.status = 1 AND o.[CreatedDateTime]>=@DateStart AND o.[CreatedDateTime]<=@DateEnd");
                    if (!String.IsNullOrWhiteSpace(Objects))
                    {
                        s.AppendLine("AND o.ObjectID in (select ID from objects where id in (" + objectsList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(Partners))
                    {
                        s.AppendLine("AND PartnerID in (select ID from partners where id in (" + partnersList + "))");
                    }
                    // The Opertype list narrows only this branch; the first branch is fixed to
                    // opertype 2.
                    if (!String.IsNullOrWhiteSpace(Opertype))
                    {
                        s.AppendLine("AND Opertype in (" + opertypeList + ")");
                    }
                    if (!String.IsNullOrWhiteSpace(DocNumbers))
                    {
                        s.AppendLine("AND DocNumber in (" + docNumbersList + ")");
                    }
                    s.AppendLine("group by o.opertype, ot.name, docnumber, p.code, ob.code, u.code, u.displayname, cast(createddatetime as date), o.note, o.sign, o.objectID");
                    s.ToString();
                    SqlDataAdapter cmd = new SqlDataAdapter(s.ToString(), connection);
                    // Placeholders used in both branches are declared once and read by both.
                    cmd.SelectCommand.Parameters.AddWithValue("@DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.SelectCommand.Parameters.AddWithValue("@DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    cmd.SelectCommand.Parameters.AddRange(parameters.ToArray());

                    cmd.Fill(ItemDataTable);
                }
                return ItemDataTable;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
                return null;
            }
        }

        /// <summary>
        /// Метод получающий данные об операциях товаров
        /// </summary>
        /// <returns></returns>
        public static DataTable GetOperationsGoodsBase(DateTime DateStart, DateTime DateEnd, string Objects, string Partners, string Opertype, string DocNumbers)
        {
            // Returns line-level operation rows with the good's code from two branches joined by
            // UNION ALL: opertype-2 lines tied to type-1 receipts on the same machinename, and
            // lines of every other opertype except 101.
            DataTable ItemDataTable = new DataTable();
            string connectionstr = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();
                    StringBuilder s = new StringBuilder();
                    List<SqlParameter> parameters = new List<SqlParameter>();
                    string objectsList = ToParameterList(Objects, "Object", parameters);
                    string partnersList = ToParameterList(Partners, "Partner", parameters);
                    string opertypeList = ToParameterList(Opertype, "Opertype", parameters);
                    string docNumbersList = ToParameterList(DocNumbers, "DocNumber", parameters);
                    // In this branch priceout is shown net of the discount percentage, so 200 with
                    // discount 15 gives 200 - 200*15/100 = 170. Inside the sums, priceout still
                    // means the stored column, because a select-list alias cannot be used in the
                    // same select, so vatout is computed from the undiscounted price.
                    s.AppendLine("select opertype," +
                                " docnumber," +
                                " objectid," +
                                " g.code as Good_Code," +
                                " quantity," +
                                " pricein," +
                                " priceout - priceout*discount/100 priceout," +
                                " discount," +
                                " sum(pricein*quantity-vatin*quantity) as vatin," +
                                " sum(priceout*quantity-vatout*quantity) as vatout" +
                                " from operations o" +
                                " left join goods g on g.id = o.goodid" +
                                " where opertype =2 and docnumber in" +
                                " (select docnumber from receipts where opertype = 2 " +
                                "  and receipttype = 1 " +
                                "  and machinename = o.machinename) and o.status = 1 AND o.[CreatedDateTime]>=@DateStart AND o.[CreatedDateTime]<=@DateEnd");
                    if (!String.IsNullOrWhiteSpace(Objects))
                    {
                        s.AppendLine("AND ObjectID in (select ID from objects where id in (" + objectsList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(Partners))
                    {
                        s.AppendLine("AND PartnerID in (select ID from partners where id in (" + partnersList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(DocNumbers))
                    {
                        s.AppendLine("AND DocNumber in (" + docNumbersList + ")");
                    }

                    // Lines that agree in every grouped field merge: two lines each with quantity
                    // 2, priceout 50 and vatout 5 yield one row showing quantity 2 but vatout (100
                    // - 10) * 2 = 180.
                    s.AppendLine("group by opertype, docnumber, objectid, g.code, quantity, pricein, priceout, discount");

                    s.AppendLine("UNION ALL");

                    // The second branch returns priceout as stored, without applying the discount.
                    s.AppendLine("select opertype," +
                                " docnumber," +
                                " objectid," +
                                " g.code as Good_Code," +
                                " quantity," +
                                " pricein," +
                                " priceout," +
                                " discount," +
                                " sum(pricein*quantity-vatin*quantity) as vatin," +
                                " sum(priceout*quantity-vatout*quantity) as vatout" +
                                " from operations o" +
                                " left join goods g on g.id = o.goodid" +
                                " where opertype not in (2,101) and o.status = 1 AND o.[CreatedDateTime]>=@DateStart AND o.[CreatedDateTime]<=@DateEnd");
                    // The conditions are all joined by AND, so their order here has no effect on
                    // the result.
                    if (!String.IsNullOrWhiteSpace(DocNumbers))
                    {
                        s.AppendLine("AND DocNumber in (" + docNumbersList + ")");
                    }
                    if (!String.IsNullOrWhiteSpace(Objects))
                    {
                        s.AppendLine("AND ObjectID in (select ID from objects where id in (" + objectsList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(Partners))
                    {
                        s.AppendLine("AND PartnerID in (select ID from partners where id in (" + partnersList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(Opertype))
                    {
                        // As in GetOperationsBase, the Opertype list narrows only this second
                        // branch.
                        s.AppendLine("AND Opertype in (" + opertypeList + ")");
                    }

                    s.AppendLine("group by opertype, docnumber, objectid, g.code, quantity, pricein, priceout, discount");
                    s.ToString();
                    SqlDataAdapter cmd = new SqlDataAdapter(s.ToString(), connection);
                    cmd.SelectCommand.Parameters.AddWithValue("@DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.SelectCommand.Parameters.AddWithValue("@DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    cmd.SelectCommand.Parameters.AddRange(parameters.ToArray());

                    cmd.Fill(ItemDataTable);
                }
                return ItemDataTable;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
                return null;
            }
        }

       /// <summary>
       /// Нефискальные операции
       /// </summary>
       /// <param name="DateStart"></param>
       /// <param name="DateEnd"></param>
       /// <param name="Objects"></param>
       /// <param name="Partners"></param>
       /// <param name="Opertype"></param>
       /// <returns></returns>
        public static DataTable GetOperationsBaseNotFiscal(DateTime DateStart, DateTime DateEnd, string Objects, string Partners, string Opertype)
        {
            // Follows the first branch of GetOperationsBase, but selects opertype-2 documents that
            // have a type-2 receipt and no type-1 receipt on the same machinename.
            DataTable ItemDataTable = new DataTable();
            string connectionstr = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();
                    StringBuilder s = new StringBuilder();
                    List<SqlParameter> parameters = new List<SqlParameter>();
                    string objectsList = ToParameterList(Objects, "Object", parameters);
                    string partnersList = ToParameterList(Partners, "Partner", parameters);
                    // Both receipt checks match on machinename, so a type-1 receipt recorded on
                    // another machine does not exclude the document here; the receipt checks in
                    // DeleteNotFiscal do not look at machinename.
                    s.AppendLine("select " +
                        " OperType," +
                        " ot.name as OperTypeDescription," +
                        " docnumber," +
                        " p.code as Partner_Code," +
                        " ob.code as Object_Code," +
                        " u.code as Operator_Code," +
                        " u.displayname as Operator_Name," +
                        " cast(createddatetime as date) CreatedDateTime," +
                        " o.note," +
                        " u.code as User_Code," +
                        " u.displayname as User_Name," +
                        " sum(pricein*quantity-vatin*quantity) as VATIncluded," +
                        " o.sign," +
                        " o.objectid as ObjectID" +
                        " from operations o" +
                        " left join operationstypes ot on o.opertype = ot.id" +
                        " left join users u on createduserid = u.id" +
                        " left join objects ob on o.objectid = ob.id" +
                        " left join partners p on p.id = o.partnerid" +
                        " where opertype = 2 and docnumber" +
                        " in (select docnumber from receipts where opertype = 2 and receipttype = 2 " +
                                " and machinename = o.machinename) and o.status = 1" +
                                " and docnumber not in (select docnumber from receipts where opertype = 2 and receipttype = 1 " +
                                " and machinename = o.machinename) AND o.[CreatedDateTime]>=@DateStart AND o.[CreatedDateTime]<=@DateEnd");
                    if (!String.IsNullOrWhiteSpace(Objects))
                    {
                        s.AppendLine("AND o.ObjectID in (select ID from objects where id in (" + objectsList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(Partners))
                    {
                        s.AppendLine("AND PartnerID in (select ID from partners where id in (" + partnersList + "))");
                    }

                    // This is the same grouping as GetOperationsBase, giving one row per document,
                    // date and the other grouped columns.
                    s.AppendLine("group by o.opertype, ot.name, docnumber, p.code, ob.code, u.code, u.displayname, cast(createddatetime as date), o.note, o.sign, o.objectID");

                    s.ToString();
                    SqlDataAdapter cmd = new SqlDataAdapter(s.ToString(), connection);
                    cmd.SelectCommand.Parameters.AddWithValue("@DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.SelectCommand.Parameters.AddWithValue("@DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    cmd.SelectCommand.Parameters.AddRange(parameters.ToArray());

                    cmd.Fill(ItemDataTable);
                }
                return ItemDataTable;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
                return null;
            }
        }
        /// <summary>
        /// Нефискальные операции
        /// </summary>
        /// <param name="DateStart"></param>
        /// <param name="DateEnd"></param>
        /// <param name="Objects"></param>
        /// <param name="Partners"></param>
        /// <returns></returns>
        public static DataTable GetOperationsGoodsBaseNotFiscal(DateTime DateStart, DateTime DateEnd, string Objects, string Partners)
        {
            // Summarizes the same documents as GetOperationsBaseNotFiscal, but per good and sale
            // price rather than per document.
            DataTable ItemDataTable = new DataTable();
            string connectionstr = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionstr))
                {
                    connection.Open();
                    StringBuilder s = new StringBuilder();
                    List<SqlParameter> parameters = new List<SqlParameter>();
                    string objectsList = ToParameterList(Objects, "Object", parameters);
                    string partnersList = ToParameterList(Partners, "Partner", parameters);
                    // sumPrice totals quantity * priceout minus the discount percentage on each
                    // line. Lines of quantity 3 at 40 with discount 10 and quantity 1 at 40 with
                    // no discount give quantity 4 and sumPrice 108 + 40 = 148.
                    s.AppendLine("select " +
                                    " g.code as Good_Code," +
                                    " g.DisplayName as [GName]," +
                                    " g.measuremain as [Measuremain]," +
                                    " sum(quantity) quantity," +
                                    " priceout," +
                                    " sum(priceout*quantity - priceout*quantity*discount/100) as sumPrice" +
                                    " from operations o" +
                                    " left join goods g on g.id = o.goodid" +
                                    " where opertype =2 " +
                                    " and docnumber in      " +
                                        " (select docnumber from receipts where opertype = 2  " +
                                            " and receipttype = 2  " +
                                            " and machinename = o.machinename) and o.status = 1" +
                                            " and docnumber not in       " +
                                             " (select docnumber from receipts where opertype = 2  " +
                                                " and receipttype = 1   " +
                                                " and machinename = o.machinename) " +
                                                " AND o.[CreatedDateTime]>=@DateStart AND o.[CreatedDateTime]<=@DateEnd");
                    if (!String.IsNullOrWhiteSpace(Objects))
                    {
                        s.AppendLine("AND ObjectID in (select ID from objects where id in (" + objectsList + "))");
                    }
                    if (!String.IsNullOrWhiteSpace(Partners))
                    {
                        s.AppendLine("AND PartnerID in (select ID from partners where id in (" + partnersList + "))");
                    }

                    // A good sold at two prices yields two rows; lines whose goodid has no goods
                    // row share a null code and name and are grouped together per price.
                    s.AppendLine("group by g.displayname, g.code, priceout, measuremain");
                    s.ToString();
                    SqlDataAdapter cmd = new SqlDataAdapter(s.ToString(), connection);
                    cmd.SelectCommand.Parameters.AddWithValue("@DateStart", DateStart.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.SelectCommand.Parameters.AddWithValue("@DateEnd", DateEnd.ToString("yyyy-MM-ddT23:59:59"));
                    cmd.SelectCommand.Parameters.AddRange(parameters.ToArray());

                    cmd.Fill(ItemDataTable);
                }
                return ItemDataTable;
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e);
                return null;
            }
        }
    }
}
