/*
 * Reads and writes the declaration tables AlcoDeclObjects (per organization and object) and
 * AlcoDeclPartners (partner licenses), and builds supplier, producer, turnover and purchase
 * reports from Operations, Partners and GoodsProperties. Every method opens its own connection
 * from CurrentSettings_v2.ConnectionString, and the class holds no fields, so calls share no state
 * and can come in any order. The report methods take a comma-separated object ID list and an Alko
 * switch, check both with IsIdList and IsAlkoFilter, and splice them into the SQL text, while
 * dates go in as parameters. A SqlException is logged through AppLogs and turned into a null or 0
 * result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using LormeVan.BusinesLogic;

using Microsoft.SqlServer.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.Windows.Forms;

namespace PelvoZa
{
    public static class DataBaseAlkoDeklManager
    {
        /// <summary>
        /// Accepts only a non-blank comma-separated list in which every piece parses as Int32.
        /// NumberStyles.Integer allows surrounding whitespace and a sign in each piece, so "1, 2"
        /// and "-3" pass, while "1,,2" or "1;2" fail because an empty or mixed piece does not
        /// parse. The report methods rely on this because the list is inserted into IN (...)
        /// exactly as given.
        /// </summary>
        private static Boolean IsIdList(string ids)
        {
            if (string.IsNullOrWhiteSpace(ids))
                return false;
            foreach (var id in ids.Split(','))
            {
                if (!Int32.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Allows only a blank value or the word not, in any case and with surrounding spaces
        /// ignored. The value is spliced in front of IN in the GoodsProperties type-12 condition. A
        /// blank value keeps goods whose value is in the code list, and not keeps all the others.
        /// Any other value makes the report methods return null.
        /// </summary>
        private static Boolean IsAlkoFilter(string alko)
        {
            return string.IsNullOrWhiteSpace(alko) || string.Equals(alko.Trim(), "not", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Сохранение лицензий поставщиков
        /// </summary>
        public static Int32 InsUpdSupplLicense(string PartnerID, string License, string LicID)
        {
            String DatabaseName = CurrentSettings_v2.DatabaseName;

            using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                connection.Open();

                SqlCommand command = connection.CreateCommand();

                try
                {
                    // Null arguments are sent as empty strings instead of as parameters without a
                    // value.
                    command.Parameters.AddWithValue("@PartnerID", PartnerID ?? String.Empty);
                    command.Parameters.AddWithValue("@License", License ?? String.Empty);
                    command.Parameters.AddWithValue("@LicID", LicID ?? String.Empty);

                    // One command and its parameters serve both the lookup and the write. The
                    // lookup only checks whether any AlcoDeclPartners row exists for the partner,
                    // whatever its isProducer value.
                    command.CommandText = @"select ID from [dbo].[AlcoDeclPartners] where PartnerID = @PartnerID";
                    if (command.ExecuteScalar() != null)
                        command.CommandText = @"Update AlcoDeclPartners Set License = @License where ID = @LicID";
                    else
                        command.CommandText = @"Insert into dbo.[AlcoDeclPartners] (PartnerID, isProducer, License) values (@PartnerID,0, @License) SELECT SCOPE_IDENTITY()";

                    // On the insert path this converts SCOPE_IDENTITY's decimal to the new int ID.
                    // The UPDATE yields no result set, so ExecuteScalar returns null and
                    // Convert.ToInt32 turns it into 0.
                    return Convert.ToInt32(command.ExecuteScalar());
                }
                catch (SqlException ex)
                {
                    // Only SqlException is caught. It is logged and 0 is returned, the same value
                    // the update path gives.
                    AppLogs.MessageLog(ex, "MethodName: DataBaseAlkoDeklManager.InsUpdSupplLicense.", ELogStatus.Error, false, true);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Получение результата запроса
        /// </summary>
        /// <param name="OrganizationID"></param>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        public static DataTable GetObjData(Int32 OrganizationID, Int32 ObjectID)
        {

            try
            {
                var Goods = new DataTable("Goods");

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // There are no placeholders in the format string, so the text passes through
                    // unchanged and both IDs go in as parameters. Unlike GetOrgData, this query
                    // has no Deleted filter, so it finds the row whatever its deleted state.
                    var query = string.Format(@"Select ID, OrganizationID, ObjectID, Address from AlcoDeclObjects WHERE OrganizationID = @OrganizationID AND ObjectID = @ObjectID");
                    var adapter = new SqlDataAdapter(query, connection);

                    connection.Open();

                    adapter.SelectCommand.Parameters.AddWithValue("@OrganizationID", OrganizationID);
                    adapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);

                    // An empty table means the organization has no row for this object.
                    adapter.Fill(Goods);
                    return Goods;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "MethodName: DataBaseAlkoDeklManager.GetOrgData.", ELogStatus.Error, false, true);
                // Null signals a failed query and must be told apart from an empty table.
                return null;
            }
        }

        /// <summary>
        /// Получение данных по организации
        /// </summary>
        /// <param name="OrganizationID"></param>
        /// <returns></returns>
        public static DataTable GetOrgData(Int32 OrganizationID)
        {

            try
            {
                var Goods = new DataTable("Goods");

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Only rows with Deleted = 0 are listed, so objects hidden through
                    // UpdateStateObj drop out here.
                    var query = string.Format(@"Select ID, OrganizationID, ObjectID, Address, Accountant, Director, License from AlcoDeclObjects WHERE OrganizationID = @OrganizationID AND Deleted = 0");
                    var adapter = new SqlDataAdapter(query, connection);

                    connection.Open();

                    adapter.SelectCommand.Parameters.AddWithValue("@OrganizationID", OrganizationID);

                    adapter.Fill(Goods);
                    return Goods;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "MethodName: DataBaseAlkoDeklManager.GetOrgData.", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Обновить объект
        /// </summary>
        /// <param name="OrganizationID"></param>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        public static DataTable UpdateStateObj(Int32 OrganizationID, Int32 ObjectID, Int32 Deleted)
        {
            try
            {
                var Goods = new DataTable("Goods");

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // The UPDATE runs as the adapter's SelectCommand. Fill executes it only for
                    // its side effect, and since no result set comes back the returned table has
                    // no columns or rows.
                    var query = string.Format(@"Update AlcoDeclObjects SET Deleted = @Deleted WHERE OrganizationID = @OrganizationID and ObjectID = @ObjectID");
                    var adapter = new SqlDataAdapter(query, connection);

                    connection.Open();

                    adapter.SelectCommand.Parameters.AddWithValue("@OrganizationID", OrganizationID);
                    adapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    // Deleted is written exactly as passed in. GetOrgData shows only rows with 0,
                    // and InsUpdOrgData's update never changes this flag.
                    adapter.SelectCommand.Parameters.AddWithValue("@Deleted", Deleted);

                    adapter.Fill(Goods);
                    return Goods;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "MethodName: DataBaseAlkoDeklManager.UpdateStateObj.", ELogStatus.Error, false, true);
                return null;
            }
        }


        /// <summary>
        /// Поставщики
        /// </summary>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        public static DataTable GetSupplierData(DateTime dateFrom, DateTime dateTo, string ObjectID = "1", string Alko = "")
        {
            try
            {
                // A rejected object list or Alko value returns null before any connection opens,
                // the same result as a SQL failure.
                if (!IsIdList(ObjectID) || !IsAlkoFilter(Alko))
                    return null;
                var Goods = new DataTable("Suppliers");

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {


                    // Lists partners that are the partner of type 1 or 39 operations whose note
                    // matches the LIKE prefix, created within the dates at the listed objects, for
                    // goods passing the type-12 filter. The left join to AlcoDeclPartners rows
                    // with isProducer = 0 gives LicID 0 and an empty License when no license is
                    // saved. {0} takes Alko and {1} the object list.
                    var query = string.Format(@"select p.ID as[PID], isnull(alkop.id, 0) as [LicID], p.DisplayName as [Partner], p.identitynumber as [INN], p.TaxNumber as [KPP], isnull(license, '') as [License]  from partners p left join  AlcoDeclPartners alkop on  p.id = alkop.partnerid and alkop.isProducer= 0 where p.id in (select partnerid from operations where opertype in (1,39) and note like 'ЕГАИС%' and createddatetime >=@dateFrom and createddatetime<=@dateTo and goodid in (select goodid from GoodsProperties where Value {0}  in (261, 262, 263, 500, 510, 520) and typeid = 12) and ObjectID in ({1}))", Alko, ObjectID);
                    var adapter = new SqlDataAdapter(query, connection);
                    connection.Open();

                    // Both dates are sent as date-only strings at midnight, so any time of day is
                    // dropped. With createddatetime <= @dateTo, the end day is included only up to
                    // its midnight, while the whole first day counts.
                    adapter.SelectCommand.Parameters.AddWithValue("@dateFrom", dateFrom.ToString("yyyy-MM-ddT00:00:00"));
                    adapter.SelectCommand.Parameters.AddWithValue("@dateTo", dateTo.ToString("yyyy-MM-ddT00:00:00"));

                    adapter.Fill(Goods);
                    return Goods;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "MethodName: DataBaseAlkoDeklManager.GetOrgData.", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Заводы
        /// </summary>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        public static DataTable GetProducerData(DateTime dateFrom, DateTime dateTo, string ObjectID = "1", string Alko = "")
        {
            try
            {
                if (!IsIdList(ObjectID) || !IsAlkoFilter(Alko))
                    return null;
                var Goods = new DataTable("Suppliers");

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Producers are partners whose UniqueCode equals a type-9 or type-8 property
                    // value of goods that meet three conditions: they had LIKE-prefix-noted
                    // operations in [dateFrom, dateTo) at the listed objects, they carry property
                    // type 10 = 1, and they pass the type-12 filter. Codes starting with 05 are
                    // skipped in both branches. PID is one partner ID picked among those sharing
                    // INN and KPP, so duplicate partner records map to one ID, and DISTINCT
                    // removes repeated rows.
                    var query2 = string.Format(@"select distinct (select top 1 ID from partners where identitynumber = p.identitynumber and taxnumber = p.taxnumber) as[PID],  p.DisplayName as [Partner], p.identitynumber as [INN], p.TaxNumber as [KPP] from partners p  where (p.UniqueCode in (select value from goodsproperties where typeid = 9 and goodid in (select goodid from operations where note like 'ЕГАИС%' and createddatetime >=@dateFrom and createddatetime<@dateTo  and objectid in ({1})) and goodid in (select goodid from goodsproperties where typeid = 10 and value=1) and goodid  in (select goodid from GoodsProperties where Value {0} in (261, 262, 263, 500, 510, 520) and typeid = 12)) and substring(p.uniquecode, 1,2) <> '05') or(p.UniqueCode in (select value from goodsproperties where typeid = 8 and goodid in (select goodid from operations where note like 'ЕГАИС%' and createddatetime >=@dateFrom and createddatetime<@dateTo and objectid in ({1})) and goodid in (select goodid from goodsproperties where typeid = 10 and value = 1) and goodid in (select goodid from GoodsProperties where Value {0} in (261, 262, 263, 500, 510, 520) and typeid = 12)) and substring(p.uniquecode, 1,2) <> '05')", Alko, ObjectID);
                    var adapter = new SqlDataAdapter(query2, connection);
                    adapter.SelectCommand.Parameters.AddWithValue("@dateFrom", dateFrom.ToString("yyyy-MM-ddT00:00:00"));
                    adapter.SelectCommand.Parameters.AddWithValue("@dateTo", dateTo.ToString("yyyy-MM-ddT00:00:00"));

                    adapter.Fill(Goods);

                    return Goods;

                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "MethodName: DataBaseAlkoDeklManager.GetProducerData.", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Оборот
        /// </summary>
        /// <param name="DateFrom"></param>
        /// <param name="DateTo"></param>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        public static DataTable GetOperations(DateTime DateFrom, DateTime DateTo, string ObjectID, string Alko = "")
        {
            try
            {
                if (!IsIdList(ObjectID) || !IsAlkoFilter(Alko))
                    return null;
                var Goods = new DataTable("Suppliers");

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // Each object ID gets its own query, and every Fill appends to the same table,
                    // so the result holds one block of rows per object in list order. The '{1}'
                    // literal stamps ObID with the object ID text as split, including any spaces.
                    foreach (var objectId in ObjectID.Split(','))
                    {

                        // Goods properties are pivoted into PT.n columns per good, with commas
                        // turned into dots so PT.11 can be cast. Operation quantities are pivoted
                        // into OP.n columns. Types 2, 4 and 5 are signed, op2DAL is the negated
                        // sum of types 2 and 5, and op3DAL adds type 11 to type 3. PrevDAL and
                        // PostDAL are signed balances of all operations before @DateFrom and
                        // before @DateTo. When PT.11 is 0, a quantity is divided by the ratio (1
                        // for units starting with дал, otherwise 10). Otherwise it becomes
                        // quantity*PT.11/10, so 20 and 0.5 give 1.0. A NULL PT.11 falls back to
                        // the raw sum.
                        var query = string.Format(@"select    '{1}' as [ObID],[Object],[ObFSRSRID],[PID],[Producer],[INN],[KPP],[CodeAP],0.0000 as [PrevDALEGAIS],0.0000 as [PrevDALDekl],sum(PrevDAL) PrevDAL,sum(op1DAL) op1DAL,sum(op2DAL) op2DAL,sum(op3DAL) op3DAL,sum(op4DAL) op4DAL,sum(op34DAL) op34DAL,sum(op39DAL) op39DAL,sum(op7DAL) op7DAL,sum(op8DAL) op8DAL,sum(PostDAL) PostDAL,0 as [PostDALEGAIS] from(select    '1' as [ObID],Ob.DisplayName as [Object],Ob.UniqueCode as [ObFSRSRID],P.ID as [PID],P.DisplayName as [Producer],P.IdentityNumber as [INN],P.TaxNumber as [KPP],isnull([PT.12], '') as [CodeAP],0.0000 as [PrevDALEGAIS],0.0000 as [PrevDALDekl],case when (cast([PT.11] as decimal(18, 3))) = 0 then sum(storePrev.quantity / g.ratio) else isnull(sum(storePrev.quantity *[PT.11] / 10), sum(storePrev.quantity)) end as PrevDAL, case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op1/ g.ratio) else isnull(sum(op1.OP1 *[PT.11] / 10), sum(op1.op1)) end as op1DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op2/ g.ratio) else isnull(sum(op1.OP2 *[PT.11] / 10), sum(op1.op2)) end as op2DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum((op1.op3 +op1.OP11)/ g.ratio) else isnull(sum((op1.OP3 + op1.op11) *[PT.11] / 10), sum(op1.op3 + op1.OP11)) end as op3DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op4/ g.ratio) else isnull(sum(op1.OP4 *[PT.11] / 10), sum(op1.op4)) end as op4DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op34/ g.ratio) else isnull(sum(op1.OP34 *[PT.11] / 10), sum(op1.op34)) end as op34DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op39/ g.ratio) else isnull(sum(op1.OP39 *[PT.11] / 10), sum(op1.op39)) end as op39DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op7/ g.ratio) else isnull(sum(op1.OP7 *[PT.11] / 10), sum(op1.op7)) end as op7DAL,case when cast([PT.11] as decimal(18, 3))= 0 then sum(op1.op8/ g.ratio) else isnull(sum(op1.OP8 *[PT.11] / 10), sum(op1.op8)) end as op8DAL, case when cast([PT.11] as decimal(18, 3))= 0 then sum(storePost.quantity/ g.ratio) else isnull(sum(storePost.quantity *[PT.11] / 10), sum(storePost.quantity)) end as PostDAL,  0 as [PostDALEGAIS]From (Select GoodID, Item = 'PT.' + cast(TypeID as nvarchar), replace(value,',','.') as Value From GoodsProperties) src Pivot(min(Value) for Item in ([PT.6], [PT.7],[PT.8], [PT.9], [PT.11], [PT.12])) as pp left join (Select ID, case when measuremain like 'дал%' then 1 else 10 end as ratio from goods) G on G.ID = pp.Goodid left join (select pp.goodid, isnull([OP.1],0) as OP1, -(isnull([OP.2],0) + ISNULL([OP.5],0)) as OP2, isnull([OP.3],0) as OP3, isnull([OP.11],0) as OP11, isnull([OP.4],0) as OP4, isnull([OP.34],0) as OP34, isnull([OP.39],0) as OP39, isnull([OP.7],0) as OP7, isnull([OP.8],0) as OP8 From(Select GoodID, Item = 'OP.' + cast(Opertype as nvarchar), case when opertype in (2,4, 5) then SUM(quantity * sign) else SUM(quantity) end as quantity From Operations where sign <> 0 and objectid in ({1}) and CreatedDateTime>= @DateFrom and CreatedDateTime<@DateTo and  ((opertype = 1 and partnerid not in (select id from partners where note like 'неоф%') or opertype <> 1)) group by goodid, opertype) src Pivot(sum(quantity) for Item in ([OP.1],[OP.2],[OP.3],[OP.11],[OP.4],[OP.34],[OP.39],[OP.7],[OP.8], [OP.5])) as pp    WHERE 1 = 1     and pp.goodid in (select GoodID from goodsProperties where typeid = 10 and value = 1) group by[OP.1],[OP.2],[OP.3],[OP.11],[OP.4],[OP.34],[OP.39],[OP.7],[OP.8],[OP.5], pp.goodid) op1 on op1.goodid = pp.goodid left join(SELECT AllGoods.GoodID, ISNULL(S.Quantity, 0) AS[Quantity] FROM(SELECT G.ID AS[GoodID], Ob.ID AS[ObjectID] FROM Goods G, Objects Ob) AS AllGoods  LEFT JOIN(SELECT[GoodID], [ObjectID], SUM([Quantity] *[Sign]) AS[Quantity] FROM[Operations] WHERE CreatedDateTime<@DateFrom GROUP BY [GoodID], [ObjectID]) AS S ON S.GoodID = AllGoods.GoodID AND S.ObjectID = AllGoods.ObjectID WHERE AllGoods.ObjectID in ({1})) storePrev on storePrev.GoodID = g.id and op1.GoodID = storePrev.GoodID left join(SELECT AllGoods.GoodID, ISNULL(S.Quantity, 0) AS[Quantity] FROM(SELECT G.ID AS[GoodID], Ob.ID AS[ObjectID] FROM Goods G, Objects Ob) AS AllGoods  LEFT JOIN(SELECT[GoodID], [ObjectID], SUM([Quantity] *[Sign]) AS[Quantity] FROM[Operations] WHERE CreatedDateTime<@DateTo GROUP BY [GoodID], [ObjectID]) AS S ON S.GoodID = AllGoods.GoodID AND S.ObjectID = AllGoods.ObjectID WHERE AllGoods.ObjectID in ({1})) storePost on storePost.GoodID = g.id and op1.GoodID = storePost.GoodID left join (select distinct (select top 1 ID from partners where identitynumber = p.identitynumber and taxnumber = p.taxnumber) as [ID],  p.DisplayName as [DisplayName], p.identitynumber as [identitynumber], p.TaxNumber as [TaxNumber], UniqueCode from partners p) P on p.UniqueCode = isnull([PT.8],isnull([PT.9], '')) left join Objects Ob on Ob.ID in ({1})  WHERE 1 = 1 and p.uniquecode <> ''and g.id in (select GoodID from goodsProperties where typeid = 10 and value = 1) and g.id in (select goodid from GoodsProperties where Value  {0} in (261, 262, 263, 500, 510, 520) and typeid = 12 and goodid = op1.GoodID) group by[PT.8],[PT.9], [PT.12], P.ID, P.DisplayName, P.IdentityNumber, P.TaxNumber, Ob.DisplayName, Ob.UniqueCode, [PT.11]) as qq group by[Object], [ObFSRSRID],[PID],[Producer],[INN],[KPP],[CodeAP]", Alko, objectId);
                        // Type-1 operations from partners whose note starts with the неоф prefix
                        // are left out, and only operations with a non-zero sign count. Each row
                        // needs a non-empty producer, matched by UniqueCode against PT.8 or else
                        // PT.9, plus property type 10 = 1 and the type-12 filter. The outer query
                        // sums per object, producer and CodeAP, so groups that differ only in
                        // PT.11 merge. The EGAIS and declaration columns are constant zeros.
                        var adapter = new SqlDataAdapter(query, connection);

                        // Operations count within [DateFrom, DateTo), with both ends cut to
                        // midnight.
                        adapter.SelectCommand.Parameters.AddWithValue("@dateFrom", DateFrom.ToString("yyyy-MM-ddT00:00:00"));
                        adapter.SelectCommand.Parameters.AddWithValue("@DateTo", DateTo.ToString("yyyy-MM-ddT00:00:00"));

                        adapter.Fill(Goods);
                    }
                    return Goods;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "MethodName: DataBaseAlkoDeklManager.GetOperations.", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Поступления
        /// </summary>
        /// <param name="DateFrom"></param>
        /// <param name="DateTo"></param>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        public static DataTable GetPurchases(DateTime DateFrom, DateTime DateTo, string ObjectID, string Alko = "")
        {
            try
            {
                if (!IsIdList(ObjectID) || !IsAlkoFilter(Alko))
                    return null;
                DataTable Goods = new DataTable("Suppliers");

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Rows are type 1 or 39 operations at the listed objects within [DateFrom,
                    // DateTo), and the CASE gives type 1 one label and every other type the
                    // second. The purchaser is the operation's partner, whose note must not start
                    // with the неоф prefix. The producer is matched through PT.8 or PT.9 as in
                    // GetOperations. LicID is one AlcoDeclPartners ID for the purchaser, with no
                    // isProducer filter, or NULL. Quantities are converted as in GetOperations and
                    // summed per document (DocInDate, DocInNote, DocNumber). ORDER BY 1 sorts by
                    // Opertype, so type 1 rows come first.
                    var query = string.Format(@"select Opertype, OpertypeText, LicID,  ObID, ObDisplayName, ProdID, ProdName,  ProdINN, ProdKPP,CodeAP,  PurchID, PurchName,  PurchINN, PurchKPP,  sum(Quantity) as Quantity,  PurcDate, PurchNumb, DocNumber from (select Opertype, case opertype when 1 then 'Приход' else 'Возврат' end as OpertypeText, (Select top 1 ID from AlcoDeclPartners where partnerid = purch.id) as LicID,  Ob.ID as ObID, Ob.DisplayName as ObDisplayName, Prod.ID as ProdID, Prod.DisplayName as ProdName, Prod.IdentityNumber as ProdINN, Prod.TaxNumber as ProdKPP, isnull([PT.12],'') as CodeAP,  Purch.ID as PurchID, Purch.DisplayName as PurchName, Purch.IdentityNumber as PurchINN, Purch.TaxNumber as PurchKPP,   case when (cast([PT.11] as decimal(18,3)))=0 then  sum(op1.Quantity/g.ratio) else isnull(sum(op1.Quantity*[PT.11]/10), sum(op1.Quantity)) end as Quantity, op1.DocInDate as PurcDate, op1.DocInNote as PurchNumb, op1.DocNumber as DocNumber From(Select GoodID, Item = 'PT.' + cast(TypeID as nvarchar), replace(value,',','.') as Value From GoodsProperties) src Pivot(min(Value) for Item in ([PT.6], [PT.7],[PT.8], [PT.9], [PT.11], [PT.12])) as pp left join (Select ID, case when measuremain like 'дал%' then 1 else 10 end as ratio from goods) G on G.ID = pp.Goodid left join operations op1  on op1.goodid = pp.goodid left join (select distinct (select top 1 ID from partners where identitynumber = p.identitynumber and taxnumber = p.taxnumber) as [ID],  p.DisplayName as [DisplayName], p.identitynumber as [identitynumber], p.TaxNumber as [TaxNumber], UniqueCode from partners p) Prod on Prod.UniqueCode = isnull([PT.8],isnull([PT.9], '')) left join Objects Ob on Ob.ID = op1.ObjectID Left join Partners Purch on Purch.ID = op1.PartnerID WHERE 1 = 1  and Purch.note not like 'неоф%' and Prod.UniqueCode <> ''    and g.id in (select GoodID from goodsProperties where typeid = 10 and value = 1) and g.id in (select goodid from GoodsProperties where Value {0} in (261, 262, 263, 500, 510, 520) and typeid = 12) and op1.objectid in ({1}) and OperType in (1,39) and CreatedDateTime>= @DateFrom and CreatedDateTime<@DateTo group by [PT.8],[PT.9],[PT.11], [PT.12], op1.PartnerID, op1.DocInDate, op1.DocInNote, op1.DocNumber,Prod.ID, Prod.DisplayName, Prod.IdentityNumber, Prod.TaxNumber, Purch.ID, Purch.DisplayName, Purch.IdentityNumber, Purch.TaxNumber, Ob.ID, Ob.DisplayName, opertype) qq group by Opertype, OpertypeText, LicID,  ObID, ObDisplayName, ProdID, ProdName,  ProdINN, ProdKPP,CodeAP,  PurchID, PurchName,  PurchINN, PurchKPP,   PurcDate, PurchNumb, DocNumber  order by 1", Alko, ObjectID);
                    var adapter = new SqlDataAdapter(query, connection);
                    connection.Open();

                    adapter.SelectCommand.Parameters.AddWithValue("@dateFrom", DateFrom.ToString("yyyy-MM-ddT00:00:00"));
                    adapter.SelectCommand.Parameters.AddWithValue("@DateTo", DateTo.ToString("yyyy-MM-ddT00:00:00"));

                    adapter.Fill(Goods);

                    return Goods;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "MethodName: DataBaseAlkoDeklManager.GetPurchases.", ELogStatus.Error, false, true);
                return null;
            }
        }

        /// <summary>
        /// Сохранить данные по организации
        /// </summary>
        public static void InsUpdOrgData(string OrganizationID, string ObjectID, string Address, string Accountant, string Director, string License)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = connection.CreateCommand();

                    // One batch checks for the organization and object pair and either updates its
                    // address, accountant, director and license or inserts a new row with Deleted
                    // = 0. The update leaves Deleted unchanged, so an object hidden through
                    // UpdateStateObj stays hidden.
                    command.CommandText = @"If Exists(select ID from [dbo].[AlcoDeclObjects] where OrganizationID = @OrganizationID and ObjectID = @ObjectID) Update AlcoDeclObjects Set Address = @Address, Accountant = @Accountant, Director = @Director, License = @License  where OrganizationID = @OrganizationID and ObjectID = @ObjectID  else Insert into dbo.[AlcoDeclObjects] (OrganizationID, ObjectID, Address, Accountant, Director, License, Deleted) values (@OrganizationID,@ObjectID,@Address,@Accountant,@Director, @License, 0)";
                    command.Parameters.AddWithValue("@OrganizationID", OrganizationID ?? String.Empty);
                    command.Parameters.AddWithValue("@ObjectID", ObjectID ?? String.Empty);
                    command.Parameters.AddWithValue("@Address", Address ?? String.Empty);
                    command.Parameters.AddWithValue("@Accountant", Accountant ?? String.Empty);
                    command.Parameters.AddWithValue("@Director", Director ?? String.Empty);
                    command.Parameters.AddWithValue("@License", License ?? String.Empty);

                    // Neither branch returns a result set, so ExecuteScalar gives null and AuthID
                    // becomes 0. The method returns nothing and only logs a SqlException, so
                    // callers cannot learn whether the save succeeded.
                    var AuthID = Convert.ToInt32(command.ExecuteScalar());

                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "MethodName: DataBaseAlkoDeklManager.InsUpdOrgData.", ELogStatus.Error, false, true);
            }
        }
    }

    /// <summary>
    /// Данные декларации
    /// </summary>
    public class DeclarationData
    {
        /// <summary>
        ///  Имя файла с декларацией
        /// </summary>

        public String FileName { get; set; }
        /// <summary>
        /// ID Организации
        /// </summary>
        public Int32 OrgID { get; set; }
        public String GodPeriod { get; set; }
        public Int32 Kvartal { get; set; }
        public Boolean Korrekt { get; set; }
        public String KorrektNumber { get; set; }
        public BindingSource BsSuppliers { get; set; }
        public BindingSource BsProducers { get; set; }
        public Boolean NullDekl { get; set; }
        public Int32 OborotPN { get; set; }
        public BindingSource Bsoperations { get; set; }
        public Int32 SvedProizvImportPN { get; set; }
        public Int32 DvijPN { get; set; }
        public BindingSource BsPurchase { get; set; }
        public BindingSource BsObjectsAlko { get; set; }
        public Int32 PostPN { get; set; }
    }
    /// <summary>
    /// Модель для журнала ошибок
    /// </summary>
    public class ErrorsValidate
    {
        public Int32 RowNumber { get; set; }
        public Int32 ErrNumber { get; set; }
        public String Error { get; set; }
    }



}
