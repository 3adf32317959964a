/*
 * Manages product sets built from component goods for one object, keeping the Sets and
 * SetComponents tables and the TeltaRexData.Sets cache in step. Set.Add numbers the set and then,
 * inside one transaction scope, writes the set row, its component rows and a cutting operation
 * document. The document's first row is the set good and the remaining rows are its components,
 * scaled by the set quantity. Only after the scope completes is the set logged and cached. GetAll
 * rebuilds the cache for an object from a join of both tables. UpdateQuantity writes a new stock
 * level or, at zero or below, deletes the set and drops it from the cache.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// One good and its quantity per single set; this quantity is multiplied by the set's InStock
    /// when operation rows are built.
    /// </summary>
    public class SetComponent
    {
        public int SetID { get; set; }

        public Good_v3 Good { get; set; }

        public string DisplayName { get; set; }

        public decimal Quantity { get; set; }
        
        public decimal PriceOut { get; set; }

        public bool Add()
        {
            return InsertBase();
        }

        /// <summary>
        /// Writes only SetID, GoodID and Quantity, so SetID must already hold the parent's
        /// identity. A null Good throws inside the try, so it is logged and returns false.
        /// </summary>
        private bool InsertBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand("INSERT INTO [dbo].[SetComponents] ([SetID], [GoodID], [Quantity]) VALUES (@SetID, @GoodID, @Quantity)", connection);

                    command.Parameters.AddWithValue("@SetID", SetID);
                    command.Parameters.AddWithValue("@GoodID", Good.ID);
                    command.Parameters.AddWithValue("@Quantity", Quantity);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SetComponent.InsertBase]");

                return false;
            }
        }
    }

    public class Set
    {
        public int ID { get; set; }

        public int DocNumber { get; set; }
        
        public string Name { get; set; } = string.Empty;
        
        public Object_v3 Object { get; set; }

        public decimal InStock { get; set; }

        public Good_v3 Good { get; set; }
        
        public decimal PriceOut { get; set; }
        
        public string Note { get; set; } = string.Empty;

        public List<SetComponent> Components { get; set; } = new List<SetComponent>();

        /// <summary>
        /// Returns false when loading fails; on success the cache holds only the sets of this
        /// object that have components.
        /// </summary>
        public static bool GetAll(int objectId)
        {
            return GetAllBase(objectId);
        }

        public bool Add()
        {
            // A blank or whitespace name falls back to the good's display name.
            Name = string.IsNullOrWhiteSpace(Name) ? Good.DisplayName : Name;
            // The document number is taken before the transaction opens and is shared by the set
            // row and the cutting operation created in PreparingOperation.
            DocNumber = Operations.MaxDocNumber(Object.ID, (int)ECodeOperationType.Cutting);

            // Any early return below leaves the scope without Complete, so disposing it rolls back
            // the set, component and operation writes enlisted in it.
            using (TransactionScope scope = TransactionBuilder.CreateReadUncommitted())
            {
                if (!InsertBase()) return false;

                foreach (var component in Components)
                {
                    // Must follow InsertBase, because ID is only known once SCOPE_IDENTITY has
                    // returned it.
                    component.SetID = ID;
                    if (!component.Add()) return false;
                }

                if (!PreparingOperation()) return false;

                scope.Complete();
            }

            // Logging and caching run only after Complete, so a set whose writes failed never
            // reaches TeltaRexData.Sets.
            ApplicationLog.Add($"Создан набор [{Name} (ID:{ID})] в количестве [{InStock}] к товару [{Good.DisplayName} ({Good.ID})]");

            TeltaRexData.Sets.Add(this);

            return true;
        }

        /// <summary>
        /// A stock level of zero or below deletes the set instead of storing it. After an update,
        /// the cached set with the same ID also gets the new InStock, since the cache may hold a
        /// different instance than this one. A missing cached copy still counts as success.
        /// </summary>
        public bool UpdateQuantity()
        {
            if (InStock <= 0) return Remove();
            
            if (!UpdateQuantityBase()) return false;

            var set = TeltaRexData.Sets.FirstOrDefault(s => s.ID == ID);
            
            if (set != null) set.InStock = InStock;

            return true;
        }

        /// <summary>
        /// The database row is deleted first, and the result then reflects the cache removal, so it
        /// is false when no cached set has this ID.
        /// </summary>
        private bool Remove()
        {
            if (!RemoveBase()) return false;

            ApplicationLog.Add($"Автоматическое удаление закончившегося набора [{Name}(ID:{ID})]");

            var set = TeltaRexData.Sets.FirstOrDefault(s => s.ID == ID);
            if (set == null) return false;

            return TeltaRexData.Sets.Remove(set);
        }

        /// <summary>
        /// Builds one cutting document tied to parent document type 224 and this set's DocNumber.
        /// The first row is the set good, priced at Good.PriceIn and the set's PriceOut, with
        /// quantity InStock. Each component follows at its own good's prices. The return value is
        /// whatever helper.Save reports.
        /// </summary>
        private bool PreparingOperation()
        {
            var data = new OperationData
            {
                TypeOperation = (int)ECodeOperationType.Cutting,
                DocPrefix = Object.DocPrefix,
                Object = Object,
                Partner = new Partner_v3(),
                CurrentDocDate = DateTime.Now,
                CurrentDoc = DocNumber,
                BaseDocNumber = DocNumber,
                BaseOperType = 224
            };

            var comment = $"Сборка набора №{ID}";

            var helper = new OperationHelper().WithParentDoc(
                        224,
                        data.Object.DocPrefix,
                        DocNumber
                    ).Init(ECodeOperationType.Cutting, data, DocNumber, EDocStatusType.NotDefined);

            var childOperation = new Operation
            {
                Good = Good,
                PriceIn = Good.PriceIn,
                PriceOut = PriceOut,
                Quantity = InStock,
            };

            helper.AddRowCutting(childOperation, comment, true);

            // Component rows are scaled by the number of sets: a component quantity of 2 with
            // InStock 5 gives a row quantity of 10.
            foreach (var component in Components)
            {
                var operation = new Operation
                {
                    Good = component.Good,
                    Quantity = component.Quantity * InStock,
                    PriceIn = component.Good.PriceIn,
                    PriceOut = component.Good.PriceOut,
                };

                helper.AddRowCutting(operation, comment, false);
            }

            return helper.Save();
        }

        /// <summary>
        /// Clears the cache before querying, so after a failure or an empty result it holds no
        /// sets. The inner join skips any set without component rows. Each row carries one
        /// component; the set is looked up by ID in the cache and created on first sight, so rows
        /// for one set need not be adjacent. For example, set 7 with two components yields two
        /// rows: the first creates set 7 and adds one component, and the second finds it and adds
        /// the other.
        /// </summary>
        private static bool GetAllBase(int objectId)
        {
            try
            {
                TeltaRexData.Sets.Clear();

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    string queryText = "SELECT S.[ID], S.[DocNumber], S.[ObjectID], S.[InStock], S.[Name], S.[GoodID], S.[PriceOut], SC.[GoodID] AS [ComponentID], SC.[Quantity], S.[Note]" +
                                       " FROM [Sets] S, [SetComponents] SC" +
                                       " WHERE S.[ID] = SC.[SetID] AND S.[ObjectID] = @ObjectID";

                    SqlCommand command = new SqlCommand(queryText, connection);
                    command.Parameters.AddWithValue("@ObjectID", objectId);

                    SqlDataReader reader = command.ExecuteReader();

                    if (!reader.HasRows) return true;
                    
                    int id = reader.GetOrdinal("ID");
                    int docNumber = reader.GetOrdinal("DocNumber");
                    int nameID = reader.GetOrdinal("Name");
                    int goodID = reader.GetOrdinal("GoodID");
                    int priceOut = reader.GetOrdinal("PriceOut");
                    // Resolved once for all rows; if the object is not in TeltaRexData.Objects,
                    // every loaded set gets a null Object.
                    var objectSet = TeltaRexData.Objects.FirstOrDefault(o => o.ID == objectId);
                    int inStock = reader.GetOrdinal("InStock");
                    int componentID = reader.GetOrdinal("ComponentID");
                    int quantity = reader.GetOrdinal("Quantity");

                    while (reader.Read())
                    {
                        // Searches the cache linearly for each row, so the cost grows with the
                        // number of sets times the number of rows.
                        var set = TeltaRexData.Sets.FirstOrDefault(s => s.ID == reader.GetInt32(id));

                        if (set == null)
                        {
                            set = new Set
                            {
                                ID = reader.GetInt32(id),
                                DocNumber = reader.GetInt32(docNumber),
                                Good = Good_v3.Get(reader.GetInt32(goodID)),
                                PriceOut = reader.GetDecimal(priceOut),
                                Name = reader.GetString(nameID),
                                Object = objectSet,
                                InStock = reader.GetDecimal(inStock)
                            };

                            TeltaRexData.Sets.Add(set);
                        }

                        SetComponent setComponent = new SetComponent
                        {
                            Good = Good_v3.Get(reader.GetInt32(componentID)),
                            Quantity = reader.GetDecimal(quantity),
                            SetID = set.ID
                        };

                        set.Components.Add(setComponent);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Set.GetAllBase]");

                return false;
            }
        }

        private bool InsertBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // SCOPE_IDENTITY in the same batch returns the identity generated by this
                    // insert, which ExecuteScalar reads back as the new ID.
                    string queryText = "INSERT INTO [Sets] ([DocNumber], [ObjectID], [InStock], [Name], [GoodID], [PriceOut], [Note])" +
                                                 " VALUES(@DocNumber, @ObjectID, @InStock, @Name, @GoodID, @PriceOut, @Note)" +
                                 " SELECT SCOPE_IDENTITY()";

                    SqlCommand command = new SqlCommand(queryText, connection);

                    command.Parameters.AddWithValue("DocNumber", DocNumber);
                    command.Parameters.AddWithValue("@ObjectID", Object.ID);
                    command.Parameters.AddWithValue("@InStock", InStock);
                    command.Parameters.AddWithValue("@Name", Name);
                    command.Parameters.AddWithValue("@GoodID", Good.ID);
                    command.Parameters.AddWithValue("@PriceOut", PriceOut);
                    command.Parameters.AddWithValue("@Note", Note);

                    // Convert.ToInt32 turns the returned identity into the set ID; a value of 0 or
                    // below is reported as failure.
                    ID = Convert.ToInt32(command.ExecuteScalar());

                    return ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Set.InsertBase]");

                return false;
            }
        }

        /// <summary>
        /// Returns true whenever the command executes, even when no row matches both ID and
        /// ObjectID. A null Object throws inside the try and yields false.
        /// </summary>
        private bool UpdateQuantityBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    string queryText = "UPDATE [Sets] SET [InStock] = @InStock WHERE [ID] = @ID AND [ObjectID] = @ObjectID";

                    SqlCommand command = new SqlCommand(queryText, connection);
                    command.Parameters.AddWithValue("@ID", ID);
                    command.Parameters.AddWithValue("@ObjectID", Object.ID);
                    command.Parameters.AddWithValue("@InStock", InStock);
                    command.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Set.UpdateQuantityBase]");

                return false;
            }
        }

        /// <summary>
        /// Deletes only the Sets row matching both ID and ObjectID and, like the update, returns
        /// true whether or not a row was removed.
        /// </summary>
        private bool RemoveBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    string queryText = "DELETE FROM [Sets] WHERE [ID] = @ID AND [ObjectID] = @ObjectID";

                    SqlCommand command = new SqlCommand(queryText, connection);
                    command.Parameters.AddWithValue("@ID", ID);
                    command.Parameters.AddWithValue("@ObjectID", Object.ID);
                    command.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Set.RemoveBase]");

                return false;
            }
        }
    }
}
