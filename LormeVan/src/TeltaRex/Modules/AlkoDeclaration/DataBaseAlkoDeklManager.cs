/*
 * Reads and writes declaration tables in SQL Server, each public method opening its own connection
 * from CurrentSettings_v2.ConnectionString and sharing no state with the others. Lookups and
 * report queries fill and return a DataTable, the partner license upsert returns a row id, and the
 * object upsert returns nothing. Report methods first pass the comma-separated object id list
 * through IdList and the operator word through InOperator, because both are spliced into the SQL
 * text with string.Format, while dates travel as parameters. A SqlException is logged through
 * AppLogs.MessageLog and becomes null or 0; any other exception reaches the caller.
 */
using LormeVan.BusinesLogic;
using System;
using System.Globalization;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace LormeVan.TeltaRex.Modules.AlkoDeclaration
{
    public static class DataBaseAlkoDeklManager
    {
        /// <summary>
        /// Upserts the license row of a partner in AlcoDeclPartners and returns an id. After an
        /// insert it is the new identity. After an update it is 0, because the update yields no
        /// scalar and Convert.ToInt32(null) is 0. It is also 0 after a logged SqlException.
        /// </summary>
        public static int InsUpdSupplLicense(string PartnerID, string License, string LicID)
        {
            string databaseName = CurrentSettings_v2.DatabaseName;
            using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                int partnerlic = 0;
                // The connection opens before the try, so a SqlException raised while connecting
                // propagates to the caller instead of being logged and turned into 0.
                sqlConnection.Open();
                SqlCommand sqlc = sqlConnection.CreateCommand();
                try
                {
                    // Null arguments are sent as empty strings. The parameters stay on the same
                    // command, so the second statement chosen below reuses all three after
                    // CommandText changes.
                    sqlc.Parameters.AddWithValue("@PartnerID", PartnerID ?? string.Empty);
                    sqlc.Parameters.AddWithValue("@License", License ?? string.Empty);
                    sqlc.Parameters.AddWithValue("@LicID", LicID ?? string.Empty);
                    sqlc.CommandText = "select ID from [dbo].[AlcoDeclPartners] where PartnerID = @PartnerID";
                    // Any row found for the partner selects the update branch; the id the lookup
                    // returns is not kept.
                    if (sqlc.ExecuteScalar() != null)
                    {
                        // The update matches the row by the caller's @LicID, so it changes nothing
                        // unless that id names an existing row.
                        sqlc.CommandText = "Update AlcoDeclPartners Set License = @License where ID = @LicID";
                    }
                    else
                    {
                        // Inserted rows get isProducer = 0, the flag GetSupplierData joins on.
                        // SCOPE_IDENTITY returns the new ID as a decimal, which Convert.ToInt32
                        // turns into an int.
                        sqlc.CommandText = "Insert into dbo.[AlcoDeclPartners] (PartnerID, isProducer, License) values (@PartnerID,0, @License) SELECT SCOPE_IDENTITY()";
                    }
                        partnerlic = Convert.ToInt32(sqlc.ExecuteScalar());
                    
                    return partnerlic;
                }
                catch (SqlException ex1)
                {
                    AppLogs.MessageLog(ex1, "MethodName: DataBaseAlkoDeklManager.InsUpdSupplLicense.", ELogStatus.Error, false, true);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Returns the AlcoDeclObjects rows for one organization and object, whether or not they
        /// are flagged deleted. The table is empty when none match and null after a logged
        /// SqlException.
        /// </summary>
        public static DataTable GetObjData(int OrganizationID, int ObjectID)
        {
            try
            {
                DataTable dataTable = new DataTable("Goods");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // string.Format gets no arguments here and the text has no braces, so the SQL
                    // passes through unchanged; the values go in as parameters.
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(string.Format(@"Select ID, OrganizationID, ObjectID, Address from AlcoDeclObjects WHERE OrganizationID = @OrganizationID AND ObjectID = @ObjectID"),
                        sqlConnection);
                    sqlConnection.Open();
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@OrganizationID", OrganizationID);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    sqlDataAdapter.Fill(dataTable);
                    return dataTable;
                }
            }
            catch (SqlException ex1)
            {
                AppLogs.MessageLog(ex1, "MethodName: DataBaseAlkoDeklManager.GetOrgData.", ELogStatus.Error, false, true);
                return null;
            }
        }
        /// <summary>
        /// Returns the AlcoDeclObjects rows of an organization whose Deleted is 0, with address,
        /// accountant, director and license columns. Rows given a nonzero value by UpdateStateObj
        /// are left out.
        /// </summary>
        public static DataTable GetOrgData(int OrganizationID)
        {
            try
            {
                DataTable dataTable = new DataTable("Goods");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(string.Format(@"Select ID, OrganizationID, ObjectID, Address, Accountant, Director, License from AlcoDeclObjects WHERE OrganizationID = @OrganizationID AND Deleted = 0"),
                        sqlConnection);
                    sqlConnection.Open();
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@OrganizationID", OrganizationID);
                    sqlDataAdapter.Fill(dataTable);
                    return dataTable;
                }
            }
            catch (SqlException ex1)
            {
                AppLogs.MessageLog(ex1, "MethodName: DataBaseAlkoDeklManager.GetOrgData.", ELogStatus.Error, false, true);
                return null;
            }
        }
        /// <summary>
        /// Sets the Deleted value of the matching AlcoDeclObjects rows. For example, 1 hides a row
        /// from GetOrgData and 0 makes it appear again, while GetObjData returns it either way.
        /// </summary>
        public static DataTable UpdateStateObj (int OrganizationID, int ObjectID, int Deleted)
        {
            try
            {
                DataTable dataTable = new DataTable("Goods");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(string.Format(@"Update AlcoDeclObjects SET Deleted = @Deleted WHERE OrganizationID = @OrganizationID and ObjectID = @ObjectID"),
                        sqlConnection);
                    sqlConnection.Open();
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@OrganizationID", OrganizationID);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@Deleted", Deleted);
                    // Fill runs the UPDATE as its select command. That produces no result set, so
                    // the returned table stays empty and only the side effect matters; null still
                    // signals a logged SqlException.
                    sqlDataAdapter.Fill(dataTable);
                    return dataTable;
                }
            }
            catch (SqlException ex1)
            {
                AppLogs.MessageLog(ex1, "MethodName: DataBaseAlkoDeklManager.UpdateStateObj.", ELogStatus.Error, false, true);
                return null;
            }
        }
        /// <summary>
        /// Lists partners who, in the chosen objects and period, have operations of type 1 or 39
        /// whose note matches the LIKE prefix. The goods involved must have a type-12 property that
        /// is among the listed codes, or with Alko "not", is not. LicID and License come from the
        /// AlcoDeclPartners row with isProducer = 0, defaulting to 0 and an empty string when there
        /// is none.
        /// </summary>
        public static DataTable GetSupplierData(DateTime dateFrom, DateTime dateTo, string ObjectID = "1", string Alko = "")
        {
            try
            {
                // Both values are checked before string.Format splices them into the SQL. A
                // non-integer id raises FormatException and any operator other than empty or "not"
                // raises ArgumentException; the SqlException handler catches neither.
                ObjectID = IdList(ObjectID);
                Alko = InOperator(Alko);
                DataTable dataTable = new DataTable("Suppliers");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // {0} becomes the operator and {1} the id list. With Alko "not" and ObjectID
                    // "2,5", the filters read "Value not in (261, ...)" and "ObjectID in (2,5)".
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(
                        string.Format(@"select p.ID as[PID], isnull(alkop.id, 0) as [LicID], p.DisplayName as [Partner], p.identitynumber as [INN], p.TaxNumber as [KPP], isnull(license, '') as [License]  from partners p left join  AlcoDeclPartners alkop on  p.id = alkop.partnerid and alkop.isProducer= 0 where p.id in (select partnerid from operations where opertype in (1,39) and note like 'ЕГАИС%' and createddatetime >=@dateFrom and createddatetime<=@dateTo and goodid in (select goodid from GoodsProperties where Value {0}  in (261, 262, 263, 500, 510, 520) and typeid = 12) and ObjectID in ({1}))",Alko, ObjectID)
                        , sqlConnection);
                    sqlConnection.Open();
                    // Dates are sent as text with the time forced to midnight, and the end bound
                    // here is inclusive (<=). An end time of 15:00 becomes midnight of that day,
                    // so operations later that day fall outside the range.
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@dateFrom", dateFrom.ToString("yyyy-MM-ddT00:00:00"));
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@dateTo", dateTo.ToString("yyyy-MM-ddT00:00:00"));
                    sqlDataAdapter.Fill(dataTable);
                    return dataTable;
                }
            }
            catch (SqlException ex1)
            {
                AppLogs.MessageLog(ex1, "MethodName: DataBaseAlkoDeklManager.GetOrgData.", ELogStatus.Error, false, true);
                return null;
            }
        }
        /// <summary>
        /// Lists distinct producers: partners whose UniqueCode equals the type-9 or type-8 property
        /// of qualifying goods, excluding codes that start with '05'. Those goods had note-prefixed
        /// operations in the objects and period, carry type-10 property 1 and pass the type-12 code
        /// filter. PID is one partner id among those sharing an identity and tax number, so
        /// duplicates of one producer collapse to a single row. The end date is exclusive here
        /// (&lt;), unlike GetSupplierData.
        /// </summary>
        public static DataTable GetProducerData(DateTime dateFrom, DateTime dateTo, string ObjectID = "1", string Alko = "")
        {
            try
            {
                ObjectID = IdList(ObjectID);
                Alko = InOperator(Alko);
                DataTable dataTable = new DataTable("Suppliers");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(
                        string.Format(@"select distinct (select top 1 ID from partners where identitynumber = p.identitynumber and taxnumber = p.taxnumber) as[PID],  p.DisplayName as [Partner], p.identitynumber as [INN], p.TaxNumber as [KPP] from partners p  where (p.UniqueCode in (select value from goodsproperties where typeid = 9 and goodid in (select goodid from operations where note like 'ЕГАИС%' and createddatetime >=@dateFrom and createddatetime<@dateTo  and objectid in ({1})) and goodid in (select goodid from goodsproperties where typeid = 10 and value=1) and goodid  in (select goodid from GoodsProperties where Value {0} in (261, 262, 263, 500, 510, 520) and typeid = 12)) and substring(p.uniquecode, 1,2) <> '05') or(p.UniqueCode in (select value from goodsproperties where typeid = 8 and goodid in (select goodid from operations where note like 'ЕГАИС%' and createddatetime >=@dateFrom and createddatetime<@dateTo and objectid in ({1})) and goodid in (select goodid from goodsproperties where typeid = 10 and value = 1) and goodid in (select goodid from GoodsProperties where Value {0} in (261, 262, 263, 500, 510, 520) and typeid = 12)) and substring(p.uniquecode, 1,2) <> '05')", Alko, ObjectID)
                        , sqlConnection);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@dateFrom", dateFrom.ToString("yyyy-MM-ddT00:00:00"));
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@dateTo", dateTo.ToString("yyyy-MM-ddT00:00:00"));
                    sqlDataAdapter.Fill(dataTable);
                    return dataTable;
                }
            }
            catch (SqlException ex1)
            {
                AppLogs.MessageLog(ex1, "MethodName: DataBaseAlkoDeklManager.GetProducerData.", ELogStatus.Error, false, true);
                return null;
            }
        }
        /// <summary>
        /// Builds the movement report per producer and per object, in converted units, from opening
        /// and closing balances and per-type operation totals.
        /// </summary>
        public static DataTable GetOperations(DateTime DateFrom, DateTime DateTo, string ObjectID, string Alko = "")
        {
            try
            {
                ObjectID = IdList(ObjectID);
                Alko = InOperator(Alko);
                DataTable dataTable = new DataTable("Suppliers");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    string obj = ObjectID;
                    char[] chArray = new char[1]{ ',' };
                    // The normalized list is split again and the query runs once per object id.
                    // Each Fill appends to the same table, so ids "2,5" give the rows of object 2
                    // followed by those of object 5.
                    foreach (string str in obj.Split(chArray))
                    {
                        // The query handles one object id, tagged as the ObID text. Goods
                        // properties are pivoted into PT.* columns. Each quantity converts as
                        // quantity*PT.11/10 when PT.11 is nonzero, as quantity/ratio when it is 0,
                        // and stays raw when PT.11 is NULL; ratio is 1 if the main measure matches
                        // the LIKE prefix, else 10. So 20 with PT.11 0.5 gives 1, and with PT.11 0
                        // and ratio 10 gives 2. op2DAL is the negated signed sum of types 2 and 5,
                        // op3DAL adds types 3 and 11, and type-1 rows from partners whose note
                        // matches the LIKE pattern are dropped.
                        SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(
                            string.Format(@"select    '{1}' as [ObID],[Object],[ObFSRSRID],[PID],[Producer],[INN],[KPP],[CodeAP],0.0000 as [PrevDALEGAIS],0.0000 as [PrevDALDekl],sum(PrevDAL) PrevDAL,sum(op1DAL) op1DAL,sum(op2DAL) op2DAL,sum(op3DAL) op3DAL,sum(op4DAL) op4DAL,sum(op34DAL) op34DAL,sum(op39DAL) op39DAL,sum(op7DAL) op7DAL,sum(op8DAL) op8DAL,sum(PostDAL) PostDAL,0 as [PostDALEGAIS] from(select    '1' as [ObID],Ob.DisplayName as [Object],Ob.UniqueCode as [ObFSRSRID],P.ID as [PID],P.DisplayName as [Producer],P.IdentityNumber as [INN],P.TaxNumber as [KPP],isnull([PT.12], '') as [CodeAP],0.0000 as [PrevDALEGAIS],0.0000 as [PrevDALDekl],case when (cast([PT.11] as decimal(18, 3))) = 0 then sum(storePrev.quantity / g.ratio) else isnull(sum(storePrev.quantity *[PT.11] / 10), sum(storePrev.quantity)) end as PrevDAL, case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op1/ g.ratio) else isnull(sum(op1.OP1 *[PT.11] / 10), sum(op1.op1)) end as op1DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op2/ g.ratio) else isnull(sum(op1.OP2 *[PT.11] / 10), sum(op1.op2)) end as op2DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum((op1.op3 +op1.OP11)/ g.ratio) else isnull(sum((op1.OP3 + op1.op11) *[PT.11] / 10), sum(op1.op3 + op1.OP11)) end as op3DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op4/ g.ratio) else isnull(sum(op1.OP4 *[PT.11] / 10), sum(op1.op4)) end as op4DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op34/ g.ratio) else isnull(sum(op1.OP34 *[PT.11] / 10), sum(op1.op34)) end as op34DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op39/ g.ratio) else isnull(sum(op1.OP39 *[PT.11] / 10), sum(op1.op39)) end as op39DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op7/ g.ratio) else isnull(sum(op1.OP7 *[PT.11] / 10), sum(op1.op7)) end as op7DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op8/ g.ratio) else isnull(sum(op1.OP8 *[PT.11] / 10), sum(op1.op8)) end as op8DAL, case when cast([PT.11] as decimal(18, 3))= 0 then sum(storePost.quantity/ g.ratio) else isnull(sum(storePost.quantity *[PT.11] / 10), sum(storePost.quantity)) end as PostDAL,  0 as [PostDALEGAIS]From (Select GoodID, Item = 'PT.' + cast(TypeID as nvarchar), replace(value,',','.') as Value From GoodsProperties) src Pivot(min(Value) for Item in ([PT.6], [PT.7],[PT.8], [PT.9], [PT.11], [PT.12])) as pp left join (Select ID, case when measuremain like 'дал%' then 1 else 10 end as ratio from goods) G on G.ID = pp.Goodid left join (select pp.goodid, isnull([OP.1],0) as OP1, -(isnull([OP.2],0) + ISNULL([OP.5],0)) as OP2, isnull([OP.3],0) as OP3, isnull([OP.11],0) as OP11, isnull([OP.4],0) as OP4, isnull([OP.34],0) as OP34, isnull([OP.39],0) as OP39, isnull([OP.7],0) as OP7, isnull([OP.8],0) as OP8 From(Select GoodID, Item = 'OP.' + cast(Opertype as nvarchar), case when opertype in (2,4, 5) then SUM(quantity * sign) else SUM(quantity) end as quantity From Operations where sign <> 0 and objectid in ({1}) and CreatedDateTime>= @DateFrom and CreatedDateTime<@DateTo and  ((opertype = 1 and partnerid not in (select id from partners where note like 'неоф%') or opertype <> 1)) group by goodid, opertype) src Pivot(sum(quantity) for Item in ([OP.1],[OP.2],[OP.3],[OP.11],[OP.4],[OP.34],[OP.39],[OP.7],[OP.8], [OP.5])) as pp    WHERE 1 = 1     and pp.goodid in (select GoodID from goodsProperties where typeid = 10 and value = 1) group by[OP.1],[OP.2],[OP.3],[OP.11],[OP.4],[OP.34],[OP.39],[OP.7],[OP.8],[OP.5], pp.goodid) op1 on op1.goodid = pp.goodid left join(SELECT AllGoods.GoodID, ISNULL(S.Quantity, 0) AS[Quantity] FROM(SELECT G.ID AS[GoodID], Ob.ID AS[ObjectID] FROM Goods G, Objects Ob) AS AllGoods  LEFT JOIN(SELECT[GoodID], [ObjectID], SUM([Quantity] *[Sign]) AS[Quantity] FROM[Operations] WHERE CreatedDateTime<@DateFrom GROUP BY [GoodID], [ObjectID]) AS S ON S.GoodID = AllGoods.GoodID AND S.ObjectID = AllGoods.ObjectID WHERE AllGoods.ObjectID in ({1})) storePrev on storePrev.GoodID = g.id and op1.GoodID = storePrev.GoodID left join(SELECT AllGoods.GoodID, ISNULL(S.Quantity, 0) AS[Quantity] FROM(SELECT G.ID AS[GoodID], Ob.ID AS[ObjectID] FROM Goods G, Objects Ob) AS AllGoods  LEFT JOIN(SELECT[GoodID], [ObjectID], SUM([Quantity] *[Sign]) AS[Quantity] FROM[Operations] WHERE CreatedDateTime<@DateTo GROUP BY [GoodID], [ObjectID]) AS S ON S.GoodID = AllGoods.GoodID AND S.ObjectID = AllGoods.ObjectID WHERE AllGoods.ObjectID in ({1})) storePost on storePost.GoodID = g.id and op1.GoodID = storePost.GoodID left join (select distinct (select top 1 ID from partners where identitynumber = p.identitynumber and taxnumber = p.taxnumber) as [ID],  p.DisplayName as [DisplayName], p.identitynumber as [identitynumber], p.TaxNumber as [TaxNumber], UniqueCode from partners p) P on p.UniqueCode = isnull([PT.8],isnull([PT.9], '')) left join Objects Ob on Ob.ID in ({1})  WHERE 1 = 1 and p.uniquecode <> ''and g.id in (select GoodID from goodsProperties where typeid = 10 and value = 1) and g.id in (select goodid from GoodsProperties where Value  {0} in (261, 262, 263, 500, 510, 520) and typeid = 12 and goodid = op1.GoodID) group by[PT.8],[PT.9], [PT.12], P.ID, P.DisplayName, P.IdentityNumber, P.TaxNumber, Ob.DisplayName, Ob.UniqueCode, [PT.11]) as qq group by[Object], [ObFSRSRID],[PID],[Producer],[INN],[KPP],[CodeAP]", Alko, str)
                            , sqlConnection);
                        // PrevDAL is the signed balance of all operations before DateFrom and
                        // PostDAL the balance before DateTo, for the same object. The producer is
                        // matched through PT.8, else PT.9. The outer query sums rows per producer
                        // and code, with PrevDALEGAIS, PrevDALDekl and PostDALEGAIS fixed at zero.
                        sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@dateFrom", DateFrom.ToString("yyyy-MM-ddT00:00:00"));
                        sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@DateTo", DateTo.ToString("yyyy-MM-ddT00:00:00"));
                        sqlDataAdapter.Fill(dataTable);
                    }
                    return dataTable;
                }
            }
            catch (SqlException ex1)
            {
                AppLogs.MessageLog(ex1, "MethodName: DataBaseAlkoDeklManager.GetOperations.", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Lists incoming operations of type 1 and 39 in the chosen objects and half-open period,
        /// one row per document, purchaser, producer and code, with quantity converted as in
        /// GetOperations. OpertypeText holds one label for type 1 and another for all other types.
        /// LicID is an AlcoDeclPartners id of the purchaser as kept by InsUpdSupplLicense. Results
        /// are ordered by Opertype, so type 1 rows come first.
        /// </summary>
        public static DataTable GetPurchases(DateTime DateFrom, DateTime DateTo, string ObjectID, string Alko = "")
        {
            try
            {
                ObjectID = IdList(ObjectID);
                Alko = InOperator(Alko);
                DataTable dataTable = new DataTable("Suppliers");
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Purchasers whose note matches the LIKE pattern are excluded, and a NULL note
                    // also drops the row because NOT LIKE on NULL is not true. Goods must carry
                    // type-10 property 1, have a producer matched through PT.8 or PT.9, and pass
                    // the type-12 code filter.
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(
                        string.Format(@"select Opertype, OpertypeText, LicID,  ObID, ObDisplayName, ProdID, ProdName,  ProdINN, ProdKPP,CodeAP,  PurchID, PurchName,  PurchINN, PurchKPP,  sum(Quantity) as Quantity,  PurcDate, PurchNumb, DocNumber from (select Opertype, case opertype when 1 then 'Приход' else 'Возврат' end as OpertypeText, (Select top 1 ID from AlcoDeclPartners where partnerid = purch.id) as LicID,  Ob.ID as ObID, Ob.DisplayName as ObDisplayName, Prod.ID as ProdID, Prod.DisplayName as ProdName, Prod.IdentityNumber as ProdINN, Prod.TaxNumber as ProdKPP, isnull([PT.12],'') as CodeAP,  Purch.ID as PurchID, Purch.DisplayName as PurchName, Purch.IdentityNumber as PurchINN, Purch.TaxNumber as PurchKPP,   case when (cast([PT.11] as decimal(18,3)))=0 then  sum(op1.Quantity/g.ratio) else isnull(sum(op1.Quantity*[PT.11]/10), sum(op1.Quantity)) end as Quantity, op1.DocInDate as PurcDate, op1.DocInNote as PurchNumb, op1.DocNumber as DocNumber From(Select GoodID, Item = 'PT.' + cast(TypeID as nvarchar), replace(value,',','.') as Value From GoodsProperties) src Pivot(min(Value) for Item in ([PT.6], [PT.7],[PT.8], [PT.9], [PT.11], [PT.12])) as pp left join (Select ID, case when measuremain like 'дал%' then 1 else 10 end as ratio from goods) G on G.ID = pp.Goodid left join operations op1  on op1.goodid = pp.goodid left join (select distinct (select top 1 ID from partners where identitynumber = p.identitynumber and taxnumber = p.taxnumber) as [ID],  p.DisplayName as [DisplayName], p.identitynumber as [identitynumber], p.TaxNumber as [TaxNumber], UniqueCode from partners p) Prod on Prod.UniqueCode = isnull([PT.8],isnull([PT.9], '')) left join Objects Ob on Ob.ID = op1.ObjectID Left join Partners Purch on Purch.ID = op1.PartnerID WHERE 1 = 1  and Purch.note not like 'неоф%' and Prod.UniqueCode <> ''    and g.id in (select GoodID from goodsProperties where typeid = 10 and value = 1) and g.id in (select goodid from GoodsProperties where Value {0} in (261, 262, 263, 500, 510, 520) and typeid = 12) and op1.objectid in ({1}) and OperType in (1,39) and CreatedDateTime>= @DateFrom and CreatedDateTime<@DateTo group by [PT.8],[PT.9],[PT.11], [PT.12], op1.PartnerID, op1.DocInDate, op1.DocInNote, op1.DocNumber,Prod.ID, Prod.DisplayName, Prod.IdentityNumber, Prod.TaxNumber, Purch.ID, Purch.DisplayName, Purch.IdentityNumber, Purch.TaxNumber, Ob.ID, Ob.DisplayName, opertype) qq group by Opertype, OpertypeText, LicID,  ObID, ObDisplayName, ProdID, ProdName,  ProdINN, ProdKPP,CodeAP,  PurchID, PurchName,  PurchINN, PurchKPP,   PurcDate, PurchNumb, DocNumber  order by 1",Alko,ObjectID)
                        , sqlConnection);
                    sqlConnection.Open();
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@dateFrom", DateFrom.ToString("yyyy-MM-ddT00:00:00"));
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@DateTo", DateTo.ToString("yyyy-MM-ddT00:00:00"));
                    sqlDataAdapter.Fill(dataTable);
                    return dataTable;
                }
            }
            catch (SqlException ex1)
            {
                AppLogs.MessageLog(ex1, "MethodName: DataBaseAlkoDeklManager.GetPurchases.", ELogStatus.Error, false, true);
                return null;
            }
        }
        /// <summary>
        /// Inserts or updates the AlcoDeclObjects row keyed by organization and object; inserted
        /// rows start with Deleted 0, so they show in GetOrgData. A SqlException is logged and
        /// swallowed, leaving the caller no sign of failure.
        /// </summary>
        public static void InsUpdOrgData(string OrganizationID, string ObjectID, string Address, string Accountant, string Director, string License)
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    SqlCommand sqlc = sqlConnection.CreateCommand();
                    // If Exists chooses between update and insert on the server, so the row is
                    // written in a single round trip; null arguments become empty strings below.
                    sqlc.CommandText = "If Exists(select ID from [dbo].[AlcoDeclObjects] where OrganizationID = @OrganizationID and ObjectID = @ObjectID) Update AlcoDeclObjects Set Address = @Address, Accountant = @Accountant, Director = @Director, License = @License  where OrganizationID = @OrganizationID and ObjectID = @ObjectID  else Insert into dbo.[AlcoDeclObjects] (OrganizationID, ObjectID, Address, Accountant, Director, License, Deleted) values (@OrganizationID,@ObjectID,@Address,@Accountant,@Director, @License, 0)";
                    sqlc.Parameters.AddWithValue("@OrganizationID", OrganizationID ?? string.Empty);
                    sqlc.Parameters.AddWithValue("@ObjectID", ObjectID ?? string.Empty);
                    sqlc.Parameters.AddWithValue("@Address", Address ?? string.Empty);
                    sqlc.Parameters.AddWithValue("@Accountant", Accountant ?? string.Empty);
                    sqlc.Parameters.AddWithValue("@Director", Director ?? string.Empty);
                    sqlc.Parameters.AddWithValue("@License", License ?? string.Empty);
                        // The batch yields no scalar, so ExecuteScalar returns null and the
                        // converted value is 0.
                        int ReportID = Convert.ToInt32(sqlc.ExecuteScalar());
                }
            }
            catch (SqlException ex1)
            {
                AppLogs.MessageLog(ex1, "MethodName: DataBaseAlkoDeklManager.InsUpdOrgData.", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Splits on commas, parses each part as an invariant integer with surrounding spaces and a
        /// leading sign allowed, and joins the parts back, so " 3, 7" becomes "3,7". Empty parts,
        /// null or empty input and non-numeric text throw FormatException, and values beyond int
        /// throw OverflowException. The result therefore holds only digits, signs and commas before
        /// it enters the SQL.
        /// </summary>
        private static string IdList(string ids)
        {
            return string.Join(",", (ids ?? string.Empty).Split(',')
                .Select(s => int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Normalizes the optional negation placed before the IN list. Blank or null input yields
        /// an empty string, "not" in any case and with surrounding spaces yields lowercase "not",
        /// and any other text throws ArgumentException.
        /// </summary>
        private static string InOperator(string alko)
        {
            string value = (alko ?? string.Empty).Trim();
            if (value.Length == 0)
                return string.Empty;
            if (string.Equals(value, "not", StringComparison.OrdinalIgnoreCase))
                return "not";
            throw new ArgumentException("Unsupported operator.", nameof(alko));
        }
        
    }
}
