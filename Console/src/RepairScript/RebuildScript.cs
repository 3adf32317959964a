/*
 * Holds the SQL that rebuilds the Store table of per-object stock; RebuildStore only returns the
 * script as one string for the caller to run.
 */
namespace Console.RepairScript
{
    /// <summary>
    /// The script is exposed through a static method, so no instance or state is involved.
    /// </summary>
    public static class RebuildScript
    {
        #region Пересборка регистра остатков
        /// <summary>
        /// Inside one transaction the script first deletes Store rows whose good is missing from
        /// Goods and keeps only the lowest ID of each duplicated (GoodID, ObjectID) pair. It then
        /// adds missing pairs with Qtty 0 and the good's PriceIn, and sets each Qtty to the rounded
        /// SUM(Qtty * Sign) of that pair's operations. In the duplicate delete, a pair without
        /// duplicates gets no MainData match, so ss.id &lt;&gt; NULL is unknown and its row stays.
        /// The insert runs only when goods times objects differs from the Store row count; for
        /// example, 3 goods and 2 objects expect 6 rows.
        /// </summary>
        public static string RebuildStore()
        {
            // The final UPDATE writes only rows whose stored Qtty differs from the recomputed
            // value, so a rerun on consistent data changes no quantities.
            return
                " BEGIN TRANSACTION " +
                " Declare @totalItemsCount AS INT " +
                " Declare @storeTotalItemsCountStore as INT; " +
                " With MissingItemsFromGoods	(ItemID,ObjectID,GoodsTableID)" +
                " as " +
                " ( " +
                " select s1.GoodID,s1.objectid,isnull((select g.id from Goods g where s1.GoodID =g.ID ),0) from Store s1" +
                " group by s1.GoodID,s1.ObjectID " +
                " ) " +
                " delete s from store s Left JOIN MissingItemsFromGoods ms on s.GoodID = ms.ItemID " +
                " where ms.GoodsTableID = 0;" +
                " With MainData (ItemID,ObjectID,NumberFound, MainStoreID) " +
                " as " +
                " ( " +
                " select s1.GoodID,s1.objectid,count(s1.GoodID),(select min(id) from store s where s.GoodID = s1.GoodID and s.ObjectID = s1.ObjectID) As IDForSave from Store s1" +
                " group by s1.GoodID,s1.ObjectID having count(s1.GoodID) >1 " +
                " ) " +
                " delete ss from store	ss left join MainData m on ss.GoodID = m.ItemID and ss.ObjectID = m.ObjectID " +
                "  where  ss.id<> m.MainStoreID ;" +
                " IF ('true' = 'true') " +
                " BEGIN " +
                " With StoreRowsCheck ( goodid,  Objecid ) " +
                "  as  " +
                " (select g.id as goodid, obj.id as objectid  from Goods g cross join Objects obj		" +
                " ) " +
                " Select @totalItemsCount = Count(goodid) from  StoreRowsCheck; " +
                " SET @storeTotalItemsCountStore = (SELECT COUNT(ID) FROM Store) " +
                " IF (@totalItemsCount <> @storeTotalItemsCountStore) " +
                " BEGIN " +
                " WITH StoreRowsCheck ( GoodID, ObjectID ) " +
                " AS  " +
                " (SELECT g.id as goodID, obj.id as objectID " +
                " from Goods g cross join [Objects] obj		" +
                " ) " +
                " INSERT INTO Store (ObjectID,GoodID,Qtty,Price,Lot,LotID,LotOrder)" +
                " SELECT " +
                " Missing.RealObjectid,Missing.RealGoodID,0,g.PriceIn,'',1, IDENT_CURRENT('dbo.store')  + ROW_NUMBER() OVER(ORDER BY Missing.RealObjectid DESC) " +
                " FROM " +
                " (select ss.goodid As RealGoodID,ss.Objectid as RealObjectID,s.GoodID,s.ObjectID, " +
                " ISNULL(CAST(s.ObjectID as VARCHAR(MAX)), " +
                "'MissingOBjectID') ObjectIDINFO " +
                " FROM StoreRowsCheck ss " +
                " LEFT JOIN  store	s ON " +
                " s.GoodID=ss.goodid and s.ObjectID  = ss.Objectid " +
                " ) Missing " +
                "  LEFT JOIN Goods g ON Missing.RealGoodID = g.ID " +
                " WHERE ObjectIDINFO = 'MissingOBjectID' " +
                "  END; " +
                " END;" +
                " WITH TempStore ( ObjectID,GoodID, RealQtty) " +
                " AS " +
                " (SELECT obj.id as ObjectID,g.ID AS GoodID, (SELECT ROUND(ISNULL(SUM(Qtty * [Sign]), 0),2)  " +
                " FROM operations " +
                " WHERE objectID = obj.ID AND goodID = g.ID) AS RealQtty	 " +
                " FROM Goods g cross join Objects obj	) " +
                " UPDATE s SET s.Qtty = t.RealQtty FROM store s, TempStore t WHERE   s.GoodID = t.goodid and s.ObjectID = t.objectid and s.qtty <> t.RealQtty; " +
                " COMMIT TRANSACTION";

        }
        #endregion
    }
}
