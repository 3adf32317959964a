/*
 * Tracks alcohol stock per good, object and FormB batch as signed movement rows in
 * OperationsAlcohol, where a batch's balance is SUM(Quantity * Sign). The update methods first
 * load batches through GetQuantities (positive balances, oldest first) or GetSaleQuantities (net
 * quantities of types 2 and 34, newest first). They then walk those batches, reuse each loaded
 * object as the template for new movement rows, and insert the rows one at a time through Add.
 * Every database call opens its own connection and reports a failure as false after logging it.
 * Each Add is a separate statement, so rows written before a failure stay written.
 */
using System;
using LormeVan.Plugins;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    public class OperationAlcohol
    {
        public int ID { get; set; }

        public ECodeOperationType OperType { get; set; }

        public int ObjectID { get; set; }

        /// <summary>
        /// Written as-is by InsertBase and matched by TryExistsWriteOff. Batches loaded here leave
        /// it at 0.
        /// </summary>
        public int DocEditID { get; set; }

        public int GoodID { get; set; }

        /// <summary>
        /// The batch key: the readers group and sum movements per FormB.
        /// </summary>
        public string FormB { get; set; }

        /// <summary>
        /// In objects loaded by the readers, this holds the batch's net balance rather than a
        /// single movement, until the update code overwrites it with the amount being moved.
        /// </summary>
        public decimal Quantity { get; set; }

        // only plus or minus
        public ESign Sign { get; set; }

        /// <summary>
        /// Defaults to the moment the object is constructed. The update paths reset it just before
        /// inserting.
        /// </summary>
        public DateTime CreatedDateTime { get; set; } = DateTime.Now;

        /// <summary>
        /// Inserted as given. None of the paths in this class ever set it, so they write false.
        /// </summary>
        public bool Status { get; set; }

        /// <summary>
        /// Fills alco with the batches of a good in an object that still have a positive balance.
        /// True with an empty list means nothing is left, while false means the query failed. alco
        /// is non-null in both cases.
        /// </summary>
        public static bool GetQuantities(out List<OperationAlcohol> alco, int goodId, int objectId)
        {
            alco = new List<OperationAlcohol>();
            var oper = new OperationAlcohol {GoodID = goodId, ObjectID = objectId};

            return oper.GetQuantitiesBase(alco);
        }

        /// <summary>
        /// Fills alco with the net quantities of types 2 and 34 per batch, as absolute values. At
        /// most 100 batches are returned, with the most recently started first.
        /// </summary>
        public static bool GetSaleQuantities(out List<OperationAlcohol> alco, int goodId, int objectId)
        {
            alco = new List<OperationAlcohol>();
            var oper = new OperationAlcohol
            {
                OperType = ECodeOperationType.Sale,
                Sign = ESign.Minus,
                GoodID = goodId,
                ObjectID = objectId
            };

            return oper.GetSaleQuantitiesBase(alco);
        }

        /// <summary>
        /// Inserts the object's current state as a new row and stores the new key in ID. One object
        /// can be added repeatedly, giving a new row each time, which the transfer path relies on.
        /// </summary>
        public bool Add()
        {
            return InsertBase();
        }

        /// <summary>
        /// Есть ли уже закрытие партии (ActApply) по документу ЕГАИС
        /// </summary>
        public static bool TryExistsWriteOff(int docEditId, string formB, int goodId, int objectId, ref bool exists)
        {
            // Counts the ActApply rows that match all four keys. The exists flag is written only
            // when the query succeeds, and the return value tells whether the query ran. A null
            // formB is matched as an empty string.
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM [OperationsAlcohol] WHERE [DocEditID] = @DocEditID AND [FormB] = @FormB " +
                        "AND [GoodID] = @GoodID AND [ObjectID] = @ObjectID AND [OperType] = @OperType", conn);
                    cmd.Parameters.AddWithValue("DocEditID", docEditId);
                    cmd.Parameters.AddWithValue("FormB", formB ?? string.Empty);
                    cmd.Parameters.AddWithValue("GoodID", goodId);
                    cmd.Parameters.AddWithValue("ObjectID", objectId);
                    cmd.Parameters.AddWithValue("OperType", (int)ECodeOperationType.ActApply);
                    exists = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "OperationAlcohol. TryExistsWriteOff", ELogStatus.Error, false, false);
                return false;
            }
        }

        /// <summary>
        /// Остаток партии (справки Б) по товару в объекте
        /// </summary>
        public static bool TryGetFormBRemainder(string formB, int goodId, int objectId, ref decimal remainder)
        {
            // Computes the net balance of one batch across all types. ISNULL makes an unknown
            // batch read as 0 instead of DBNull, so movements of +10, -3 and -7 give the same 0 as
            // having no rows at all.
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("SELECT ISNULL(SUM([Quantity] * [Sign]), 0) FROM [OperationsAlcohol] " +
                        "WHERE [FormB] = @FormB AND [GoodID] = @GoodID AND [ObjectID] = @ObjectID", conn);
                    cmd.Parameters.AddWithValue("FormB", formB ?? string.Empty);
                    cmd.Parameters.AddWithValue("GoodID", goodId);
                    cmd.Parameters.AddWithValue("ObjectID", objectId);
                    remainder = Convert.ToDecimal(cmd.ExecuteScalar());
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "OperationAlcohol. TryGetFormBRemainder", ELogStatus.Error, false, false);
                return false;
            }
        }

        /// <summary>
        /// Writes the alcohol movements for one operation line. It acts only when the configured
        /// country is Russia and the good's subtype is Beer.
        /// </summary>
        public static void UpdateAlcoholQuantity(OperationData opData, Operation op)
        {
            if ((ECountry)CurrentSettings_v2.Country != ECountry.Russia)
                return;

            if (op.Good.Property.GoodSubType != EGoodSubType.Beer)
                return;

            decimal quantity = op.Quantity;
            List<OperationAlcohol> alco;

            switch (opData.OperType)
            {
                // Outgoing types consume batches oldest first. With batches of 4 and 10 and a
                // quantity of 6, a Minus 4 row is written and 2 remains; the second batch covers
                // that, so a Minus 2 row is written and the method returns. If all balances
                // together fall short, every batch is written off and the loop ends.
                case ECodeOperationType.Sale:
                case ECodeOperationType.Waste:
                case ECodeOperationType.WriteOff:
                    if (!GetQuantities(out alco, op.Good.ID, opData.Object.ID))
                        return;

                    foreach (var a in alco)
                    {
                        // This is true only when op.Quantity was 0 on entry, because the partial
                        // branch returns as soon as one batch covers the rest.
                        if (quantity == 0)
                            return;

                        a.Sign = ESign.Minus;
                        a.OperType = opData.OperType;
                        a.CreatedDateTime = DateTime.Now;
                        if (a.Quantity >= quantity)
                        {
                            a.Quantity = quantity;
                            a.Add();
                            return;
                        }
                        quantity -= a.Quantity;
                        a.Add();
                    }
                    break;

                // Each consumed portion is inserted twice from the same object: a Minus Transfer
                // row at the source object, then a Plus TransferIn row at opData.ObjectTransfer.
                // The batch keeps its FormB as it moves between objects. The second Add overwrites
                // ID with its own new key.
                case ECodeOperationType.Transfer:
                    if (!GetQuantities(out alco, op.Good.ID, opData.Object.ID))
                        return;

                    foreach (var a in alco)
                    {
                        if (quantity == 0)
                            return;

                        a.CreatedDateTime = DateTime.Now;
                        if (a.Quantity >= quantity)
                        {
                            a.Quantity = quantity;
                            a.Sign = ESign.Minus;
                            a.OperType = ECodeOperationType.Transfer;
                            a.ObjectID = opData.Object.ID;
                            a.Add();

                            a.Quantity = quantity;
                            a.Sign = ESign.Plus;
                            a.OperType = ECodeOperationType.TransferIn;
                            a.ObjectID = opData.ObjectTransfer.ID;
                            a.Add();
                            return;
                        }

                        // A fully consumed batch moves its entire balance, because a.Quantity is
                        // left unchanged for both rows.
                        quantity -= a.Quantity;
                        a.Sign = ESign.Minus;
                        a.OperType = ECodeOperationType.Transfer;
                        a.ObjectID = opData.Object.ID;
                        a.Add();

                        a.Sign = ESign.Plus;
                        a.OperType = ECodeOperationType.TransferIn;
                        a.ObjectID = opData.ObjectTransfer.ID;
                        a.Add();
                    }
                    break;
                
                // A refund walks the sold batches newest first, adding back at most each batch's
                // sold amount. With sold batches of 5 (newest) and 3 and a refund of 6, the method
                // writes Plus 5, then Plus 1.
                case ECodeOperationType.RefundClient:
                    if (!GetSaleQuantities(out alco, op.Good.ID, opData.Object.ID))
                        return;

                    foreach (var a in alco)
                    {
                        if (quantity == 0)
                            return;

                        a.Sign = ESign.Plus;
                        a.OperType = opData.OperType;
                        a.CreatedDateTime = DateTime.Now;
                        if (a.Quantity >= quantity)
                        {
                            a.Quantity = quantity;
                            a.Add();
                            return;
                        }
                        quantity -= a.Quantity;
                        a.Add();
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs the same outgoing walk for BeerTapOn without checking the Beer subtype. formB and
        /// ID return the batch and row key of the last row written, and they stay empty and 0 when
        /// nothing is written. With batches of 2 and 5 and a quantity of 3, the method writes Minus
        /// 2 and then Minus 1, and it reports the second batch.
        /// </summary>
        public static void UpdateAlcoholQuantityBeerTap(decimal quantity, Good_v3 good, Object_v3 object_v3, out string formB, out int ID)
        {
            formB = string.Empty;
            ID = 0;

            if ((ECountry)CurrentSettings_v2.Country != ECountry.Russia)
                return;

            if (!GetQuantities(out List<OperationAlcohol> alco, good.ID, object_v3.ID))
                return;

            foreach (var a in alco)
            {
                if (quantity == 0)
                    return;

                a.Sign = ESign.Minus;
                a.OperType = ECodeOperationType.BeerTapOn;
                a.CreatedDateTime = DateTime.Now;
                if (a.Quantity >= quantity)
                {
                    a.Quantity = quantity;
                    a.Add();
                    formB = a.FormB;
                    ID = a.ID;
                    return;
                }
                formB = a.FormB;
                quantity -= a.Quantity;
                a.Add();
                ID = a.ID;
            }
        }

        private bool GetSaleQuantitiesBase(List<OperationAlcohol> alco)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    // The HAVING clause drops batches whose net is zero. ABS turns a negative net
                    // over these types into a positive quantity.
                    SqlCommand cmd = new SqlCommand("SELECT TOP 100 [ObjectID], [GoodID], ABS(SUM([Quantity] * [Sign])) [Quantity], [FormB], MIN([CreatedDateTime]) AS [CreatedDateTime] " +
                        "FROM [OperationsAlcohol] WHERE [OperType] IN (2,34) AND [ObjectID] = @ObjectID AND [GoodID] = @GoodID GROUP BY [ObjectID], [GoodID], [FormB] " +
                        "HAVING ABS(SUM([Quantity] * [Sign])) > 0\r\n" +
                        "ORDER BY MIN([CreatedDateTime]) DESC", conn);

                    cmd.Parameters.AddWithValue("ObjectID", ObjectID);
                    cmd.Parameters.AddWithValue("GoodID", GoodID);

                    var rdr = cmd.ExecuteReader();
                    // No rows is a success with an empty list, not a failure.
                    if (!rdr.HasRows)
                        return true;

                    // The column ordinals are looked up once instead of for every row.
                    var index_ObjectID = rdr.GetOrdinal("ObjectID");
                    var index_GoodID = rdr.GetOrdinal("GoodID");
                    var index_Quantity = rdr.GetOrdinal("Quantity");
                    var index_FormB = rdr.GetOrdinal("FormB");
                    var index_CreatedDateTime = rdr.GetOrdinal("CreatedDateTime");

                    while (rdr.Read())
                    {
                        // A NULL FormB or a non-decimal Quantity makes the getter throw. The catch
                        // then returns false, leaving in alco the rows read so far.
                        var a = new OperationAlcohol
                        {
                            ObjectID = rdr.GetInt32(index_ObjectID),
                            GoodID = rdr.GetInt32(index_GoodID),
                            Quantity = rdr.GetDecimal(index_Quantity),
                            FormB = rdr.GetString(index_FormB),
                            CreatedDateTime = rdr.GetDateTime(index_CreatedDateTime)
                        };
                        alco.Add(a);
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [OperationAlcohol.GetSaleQuantitiesBase]");
                return false;
            }
        }

        private bool GetQuantitiesBase(List<OperationAlcohol> alco)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    // Only batches with a positive net balance are returned, so exhausted or
                    // overdrawn batches are skipped. Ordering by each batch's first movement gives
                    // oldest-first consumption.
                    SqlCommand cmd = new SqlCommand("SELECT [ObjectID], [GoodID], SUM([Quantity] * [Sign]) AS [Quantity], [FormB], MIN([CreatedDateTime]) AS [CreatedDateTime] " +
                        "FROM [OperationsAlcohol] WHERE [ObjectID] = @ObjectID AND [GoodID] = @GoodID GROUP BY [ObjectID], [GoodID], [FormB] " +
                        "HAVING SUM([Quantity] * [Sign]) > 0 ORDER BY MIN([CreatedDateTime])", conn);
                    cmd.Parameters.AddWithValue("ObjectID", ObjectID);
                    cmd.Parameters.AddWithValue("GoodID", GoodID);

                    var rdr = cmd.ExecuteReader();
                    if (!rdr.HasRows)
                        return true;

                    var index_ObjectID = rdr.GetOrdinal("ObjectID");
                    var index_GoodID = rdr.GetOrdinal("GoodID");
                    var index_Quantity = rdr.GetOrdinal("Quantity");
                    var index_FormB = rdr.GetOrdinal("FormB");
                    var index_CreatedDateTime = rdr.GetOrdinal("CreatedDateTime");

                    while (rdr.Read())
                    {
                        var a = new OperationAlcohol
                        {
                            ObjectID = rdr.GetInt32(index_ObjectID),
                            GoodID = rdr.GetInt32(index_GoodID),
                            Quantity = rdr.GetDecimal(index_Quantity),
                            FormB = rdr.GetString(index_FormB),
                            CreatedDateTime = rdr.GetDateTime(index_CreatedDateTime)
                        };
                        alco.Add(a);
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [OperationAlcohol.GetQuantitiesBase]");
                return false;
            }
        }

        private bool InsertBase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    // The INSERT and SELECT SCOPE_IDENTITY() run in one batch, so the scalar
                    // returned is the key of the row just inserted.
                    SqlCommand cmd = new SqlCommand("INSERT INTO [OperationsAlcohol] ([OperType], [ObjectID], [DocEditID], [GoodID], [FormB], [Quantity], [Sign], [CreatedDateTime], [Status]) " +
                        "VALUES (@OperType, @ObjectID, @DocEditID, @GoodID, @FormB, @Quantity, @Sign, @CreatedDateTime, @Status) SELECT SCOPE_IDENTITY()", conn);

                    cmd.Parameters.AddWithValue("OperType", (int)OperType);
                    cmd.Parameters.AddWithValue("ObjectID", ObjectID);
                    cmd.Parameters.AddWithValue("DocEditID", DocEditID);
                    cmd.Parameters.AddWithValue("GoodID", GoodID);
                    // FormB must be non-null. A null value leaves the parameter unsupplied, and
                    // the insert fails into the catch.
                    cmd.Parameters.AddWithValue("FormB", FormB);
                    cmd.Parameters.AddWithValue("Quantity", Quantity);
                    cmd.Parameters.AddWithValue("Sign", (int)Sign);
                    cmd.Parameters.AddWithValue("CreatedDateTime", CreatedDateTime);
                    cmd.Parameters.AddWithValue("Status", Status);

                    // The new key replaces ID. A non-positive value is reported as false.
                    var i = Convert.ToInt32(cmd.ExecuteScalar());
                    ID = i;
                    return i > 0;
                }
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [OperationAlcohol.InsertBase]");
                return false;
            }
        }
    }
}
