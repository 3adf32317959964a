/*
 * Runs SQL Server queries through Dapper. The list queries return the distinct machine names and
 * message sources in ApplicationLog. GetLog returns log rows narrowed by the shared Filters
 * values, and GetDataABC classifies goods as A, B or C by sales quantity and by sales amount. Each
 * method opens its own connection and builds SQL by appending optional conditions, with no command
 * timeout. Comma-separated lists are bound as arrays through SplitList. On any exception the error
 * is logged and null is returned.
 */
using Dapper;
using LormeVan.BusinesLogic;
using IxvaTo.ABCAnaliz;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace IxvaTo
{
    public static class SreviceReportQueryManager
    {
             /// <summary>
             /// Jurnaldakı kompüter adlarını çəkir
             /// </summary>
            public static List<string> GetMachineName()
        {
            try
            { 
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();             
                        // The extra empty-string row gives the list a blank choice, which GetLog's
                        // whitespace checks treat as no filter; without ORDER BY its position in
                        // the result is not fixed.
                        string sql = @"Select '' as Name Union All Select distinct MachineName From ApplicationLog";

                        // A command timeout of 0 lets the query run without a time limit.
                        return conn.Query<string>(sql: sql, commandTimeout: 0).ToList();
                    
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DBManager.GetMachineName]", ELogStatus.Error, false, true);
                // A failed query yields null rather than an empty list, so callers must check for
                // it.
                return null;
            }
        }

        /// <summary>
        /// Jurnaldakı mənbə adlarını çəkir
        /// </summary>
        public static List<string> GetSource()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // Same pattern as the machine-name list: a blank entry first in the union,
                    // then each distinct source.
                    string sql = @"Select '' as Name Union All Select distinct MessageSource From ApplicationLog";

                    return conn.Query<string>(sql: sql, commandTimeout: 0).ToList();

                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DBManager.GetSource]", ELogStatus.Error, false, true);
                return null;
            }
        }


        /// <summary>
        /// Tarixçə datagridin sql sorğusu
        /// </summary>
        public static TeltaRexBindingList<Logs> GetLog(bool isDateStart, bool isDateEnd)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    StringBuilder strQuery = new StringBuilder();
                    // The implicit join in WHERE keeps only log rows whose UserID matches a user.
                    // Every later condition starts with AND, so any combination can follow this
                    // clause. The aliases CreatedDateTIme and StatusInt are the names Dapper
                    // matches against Logs members.
                    strQuery.AppendLine(@"SELECT AppLog.[MessageSource], AppLog.[Message] , U.[DisplayName], AppLog.[MachineName] , AppLog.[UserRealTime] AS [CreatedDateTIme], AppLog.[Status] as [StatusInt] FROM [dbo].[ApplicationLog] AS [AppLog], [dbo].[Users] AS [U] WHERE U.[ID] = AppLog.[UserID] ");
                    // The date bounds are switched on by the flags rather than by the Filters
                    // values, since a DateTime is never empty; both bounds are inclusive.
                    if (isDateStart)
                    {
                        strQuery.AppendLine(@"AND Userrealtime>=@DateStart ");
                    }
                    if (isDateEnd)
                    {
                        strQuery.AppendLine(@"AND Userrealtime<=@DateEnd ");
                    }
                    if (!string.IsNullOrWhiteSpace(Filters.Source))
                    {
                        strQuery.AppendLine(@"AND MessageSource = @Source ");
                    }
                    if (!string.IsNullOrWhiteSpace(Filters.MachineName))
                    {
                        strQuery.AppendLine(@"AND MachineName = @MachineName ");
                    }
                    // usersID and Status hold comma-separated lists. SplitList turns them into
                    // arrays, and Dapper expands "in @usersID" into one parameter per item, so "3,
                    // 8" becomes a two-item IN list.
                    if (!string.IsNullOrWhiteSpace(Filters.usersID))
                    {
                        strQuery.AppendLine(@"AND U.ID in @usersID ");
                    }
                    if (!string.IsNullOrWhiteSpace(Filters.Status))
                    {
                        strQuery.AppendLine(@"AND AppLog.Status in @Status ");
                    }
                    // The message text goes to LIKE as given, so a substring match needs the
                    // caller to include the % wildcards.
                    if (!string.IsNullOrWhiteSpace(Filters.Message))
                    {
                        strQuery.AppendLine(@"AND AppLog.Message like @Message ");
                    }
                    string sql = strQuery.ToString();

                    var liste = conn.Query<Logs>(sql: sql, param: new { DateStart = Filters.DateStart, DateEnd = Filters.DateEnd, Message = Filters.Message, Status = SplitList(Filters.Status), Source = Filters.Source, usersID = SplitList(Filters.usersID), MachineName = Filters.MachineName}, commandTimeout: 0).ToList();
                    return new TeltaRexBindingList<Logs>(liste);


                }
            }catch(Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DBManager.GetSource]", ELogStatus.Error, false, true);
                return null;

            }
        }
        /// <summary>
        /// ABC analizi üçün datagrid
        /// </summary>
        public static TeltaRexBindingList<ABCAnaliz.ABCAnaliz> GetDataABC(bool isDateStart, DateTime DateStart, bool isDateEnd, DateTime DateEnd, string Objects = "", string goodsGroups = "", int RealQuantity = 0)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    StringBuilder strQuery = new StringBuilder();
                    // Sales operations carry a sign, and multiplying by -1 turns outgoing
                    // movements into positive sales figures. The operation filters (status,
                    // period, objects) belong to the join, so a good with no sales in them keeps
                    // its row with zero sales.
                    strQuery.AppendLine(@"with product_sales as (select g.code as goodCode, g.displayname as goodName , isnull(sum(quantity*sign), 0) *-1 SalesQuantity, isnull(sum(total*sign), 0)*-1 SalesPriceOut, 0 as RealQuantity from goods g left join operations o on o.goodid = g.id and opertype in (2,34) and o.status = 1 ");
                    if (isDateStart)
                    {
                    strQuery.AppendLine(@"AND createddatetime>=@DateStart ");
                    }
                    if (isDateEnd)
                    {
                    strQuery.AppendLine(@"AND createddatetime<=@DateEnd ");
                    }
                    if (!string.IsNullOrWhiteSpace(Objects))
                    {
                    // Objects is split on commas and bound as an array, so "in @Objects" is
                    // expanded into one parameter per ID; a comma list such as "1,2" is split here.
                    strQuery.AppendLine(@"AND ObjectID in @Objects ");
                    }
                    // This filter opens the WHERE clause, so it must come after every ON
                    // condition. As a WHERE on g it drops goods outside the groups instead of only
                    // zeroing their sales.
                    if (!string.IsNullOrWhiteSpace(goodsGroups))
                    {
                    strQuery.AppendLine(@"WHERE g.Groupid in @GoodsGroups ");
                    }
                    // This GROUP BY also closes the product_sales CTE; a further CTE follows with
                    // a leading comma.
                    strQuery.AppendLine(@"group by g.displayname, g.code)");
                    // RealQuantity chooses the stock column. 0 gives the constant 0 from
                    // product_sales. 1 gives each good's net quantity over completed operations up
                    // to DateEnd, and 2 the same up to the server's current time.
                    switch (RealQuantity)
                    {
                        case 1:
                            // This sum is not negated and not limited to sales types, so it nets
                            // every completed operation into a balance. @DateEnd is used even when
                            // isDateEnd is false. The conditions on o sit in WHERE, which drops
                            // goods with no matching operations, so they show RealQuantity as NULL
                            // after the final LEFT JOIN.
                            strQuery.AppendLine(@",
                            product_quantity AS (
                                SELECT 
                                    g.code AS goodCode, 
                                    ISNULL(SUM(quantity * sign), 0)  AS RealQuantity
                                FROM goods g
                                LEFT JOIN operations o ON o.goodid = g.id
                                WHERE createddatetime <= @DateEnd  and o.status = 1");
                                    // Here WHERE is already open, so the goods-group filter is
                                    // appended with AND.
                                    if (!string.IsNullOrWhiteSpace(Objects))
                                    {
                                        strQuery.AppendLine(@"AND ObjectID in @Objects ");
                                    }
                                    if (!string.IsNullOrWhiteSpace(goodsGroups))
                                    {
                                        strQuery.AppendLine(@"AND g.Groupid in @GoodsGroups ");
                                    }    
                    strQuery.AppendLine(@"GROUP BY g.code
                            )");
                            break;
                        case 2:
                            // Same as case 1, but the cutoff is GetDate(), the database server's
                            // current time, so DateEnd does not affect the balance.
                            strQuery.AppendLine(@",
                            product_quantity AS (
                                SELECT 
                                    g.code AS goodCode, 
                                    ISNULL(SUM(quantity * sign), 0)  AS RealQuantity
                                FROM goods g
                                LEFT JOIN operations o ON o.goodid = g.id
                                WHERE createddatetime <= GetDate() and o.status = 1");
                            if (!string.IsNullOrWhiteSpace(Objects))
                            {
                                strQuery.AppendLine(@"AND ObjectID in @Objects ");
                            }
                            if (!string.IsNullOrWhiteSpace(goodsGroups))
                            {
                                strQuery.AppendLine(@"AND g.Groupid in @GoodsGroups ");
                            }
                            strQuery.AppendLine(@"GROUP BY g.code
                            )");
                            break;
                        default:
                            break;
                    }
                    // The class comes from the running share of the total, with goods ordered by
                    // descending value: up to 80% is A, up to 95% B, the rest C. With decimal
                    // quantities 50, 30, 15 and 5, the running totals are 50, 80, 95 and 100 of
                    // 100, giving A, A, B and C. With ORDER BY and no frame, the window takes in
                    // all equal values, so ties share a class. A zero total gives share 0 and
                    // class C rather than dividing by zero. The amount columns repeat this with
                    // SalesPriceOut.
                    strQuery.AppendLine(@" select ps.GoodCode, GoodName, SalesQuantity,  case    WHEN SUM(SalesQuantity) OVER () = 0 Then 0 else SalesQuantity/sum(SalesQuantity) over()  end as PercentFromSalesQuantity, sum(SalesQuantity)  over() AllSalesQuantity, case    WHEN SUM(SalesQuantity) OVER () = 0 Then 'C'        WHEN SUM(SalesQuantity) OVER (ORDER BY SalesQuantity DESC) / SUM(SalesQuantity) OVER () <= 0.8 THEN 'A'        WHEN SUM(SalesQuantity) OVER (ORDER BY SalesQuantity DESC) / SUM(SalesQuantity) OVER () <= 0.95 THEN 'B'        ELSE 'C' end as AbcQuantity, SalesPriceOut,  case    WHEN SUM(SalesPriceOut) OVER () = 0 Then 0 else SalesPriceOut/sum(SalesPriceOut) over() end as PercentFromSalesPriceOut,sum(SalesPriceOut)  over() AllSalesPriceOut,case   WHEN SUM(SalesPriceOut) OVER () = 0 Then 'C'   when sum(SalesPriceOut) over (order by SalesPriceOut desc)/sum(SalesPriceOut) over() <=0.8 then 'A'    when sum(SalesPriceOut) over (order by SalesPriceOut desc)/sum(SalesPriceOut) over() <=0.95 then 'B'     else 'C' end as AbcSalesPriceOut");
                    // A value other than 0, 1 or 2 selects no RealQuantity column, so that member
                    // keeps its default after mapping.
                    switch (RealQuantity)
                    {
                        case 0:
                            strQuery.AppendLine(@",ps.RealQuantity");
                            break;
                        case 1:
                            strQuery.AppendLine(@",  pq.RealQuantity");
                            break;
                        case 2:
                            strQuery.AppendLine(@",  pq.RealQuantity");
                            break;
                        default:
                            break;
                    }
                    strQuery.AppendLine(@" from product_sales ps");
                    // Only cases 1 and 2 join product_quantity, matching on code because that CTE
                    // groups by code alone.
                    switch (RealQuantity)
                    {
                        case 0:
                            strQuery.AppendLine(@"  group by ps.goodCode,goodName, SalesQuantity, SalesPriceOut, RealQuantity");
                            break;
                        case 1:
                            strQuery.AppendLine(@" Left Join product_quantity pq ON pq.goodCode = ps.goodCode");
                            strQuery.AppendLine(@"  group by ps.goodCode,goodName, SalesQuantity, SalesPriceOut, pq.RealQuantity");
                            break;
                        case 2:
                            strQuery.AppendLine(@" Left Join product_quantity pq ON pq.goodCode = ps.goodCode");
                            strQuery.AppendLine(@"  group by ps.goodCode,goodName, SalesQuantity, SalesPriceOut, pq.RealQuantity");
                            break;
                        default:
                            break;
                    }
                    // Rows are ordered by quantity, not amount, so the AbcSalesPriceOut classes
                    // need not appear in order.
                    strQuery.AppendLine(@" order by SalesQuantity desc");

                    string sql = strQuery.ToString();

                    // DateEnd is always bound because case 1 references it even when isDateEnd is
                    // false.
                    var liste = conn.Query<ABCAnaliz.ABCAnaliz>(sql: sql, param: new { DateStart = DateStart, DateEnd = DateEnd  , Objects = SplitList(Objects), GoodsGroups = SplitList(goodsGroups) }, commandTimeout: 0).ToList();
                    return new TeltaRexBindingList<ABCAnaliz.ABCAnaliz>(liste);

                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DBManager.GetSource]", ELogStatus.Error, false, true);
                return null;

            }
        }

        /// <summary>
        /// Turns a comma list into trimmed, non-empty items: null gives an empty array, and " 4, ,7
        /// " gives "4" and "7".
        /// </summary>
        private static string[] SplitList(string value)
        {
            return (value ?? string.Empty).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }
    }

}
