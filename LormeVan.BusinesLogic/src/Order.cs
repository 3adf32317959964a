/*
 * Loads, creates and updates restaurant orders and their lines in the SQL Server tables Orders and
 * OrdersDetails. Each private method whose name ends in Base opens its own connection from
 * CurrentSettings_v2.ConnectionString and runs its own queries. The public and static wrappers add
 * guards, such as the FrontMode 1 short-circuit and null checks, and logging. A new order takes
 * DocNumber and SecondNumber before its row is inserted, and its ID comes from SCOPE_IDENTITY;
 * later line, note, partner and status writes all key on that ID. Lines are Operation objects in
 * Positions: a marked good is stored as one row per mark, and on reading those rows are folded
 * back into one Operation with a Marks list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Класс содержит реализацию, позволяющую создавать, работать и записывать документ "Заказа Ресторан".
    /// </summary>
    [Serializable]
    public partial class Order : ICloneable
    {
        #region "Вспомогательные функции и методы"

        /// <summary>
        /// Computes the next document number as the highest DocNumber stored for this order's
        /// Object plus one. ISNULL makes an object with no orders start at 1, and a highest value
        /// of 41 gives 42. A database error is logged and gives 0, which InsertOrderBase treats as
        /// failure.
        /// </summary>
        private int GetNextDocNumberBase()
        {
            try
            {
                using (var cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cnn.Open();
                    SqlCommand cmdSql = new SqlCommand("SELECT ISNULL(MAX([DocNumber]), 0) FROM [Orders] WHERE [ObjectID] = @ObjectID", cnn);
                    cmdSql.Parameters.AddWithValue("@ObjectID", Object.ID);
                    int numDoc = (int)cmdSql.ExecuteScalar();
                    return numDoc + 1;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information);
                return 0;
            }
        }

        /// <summary>
        /// Follows the same pattern as GetNextDocNumberBase, but the current value comes from the
        /// stored procedure sp_GetSecondNumberOrder for this Object. The result is that value plus
        /// one, or 0 after a logged SqlException.
        /// </summary>
        private int GetNextSecondNumberBase()
        {
            try
            {
                using (var cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cnn.Open();
                    SqlCommand cmdSql = new SqlCommand("sp_GetSecondNumberOrder", cnn)
                    {
                        CommandType = CommandType.StoredProcedure
                    };
                    cmdSql.Parameters.AddWithValue("@ObjectID", Object.ID);
                    int numDoc = (int)cmdSql.ExecuteScalar();
                    return numDoc + 1;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [GetNextSecondNumberBase]", ELogStatus.Information);
                return 0;
            }
        }

        /// <summary>
        /// Reads the open orders of opData.Object, newest CreatedDateTime first, into orders, which
        /// is never null. It returns false both when no rows match and after a logged SqlException;
        /// in both cases orders is empty.
        /// </summary>
        private bool GetOrdersBase(OperationData opData, out List<Order> orders, bool isDisplayOrders)
        {
            orders = new List<Order>();

            try
            {
                // When isDisplayOrders is true, the list is limited to orders whose UserID is
                // CurrentSettings_v2.ActiveUserID; otherwise every user's orders are included.
                string whereUser = isDisplayOrders ? string.Format("AND Ord.[UserID] = {0}", CurrentSettings_v2.ActiveUserID) : string.Empty;
                // Statuses 0 and 5, named Аннулирован and Завершён in StatusName, are excluded;
                // they are the same two statuses for which UpdateStatusOrderBase stamps
                // ClosedDateTime. ISNULL turns a missing SecondNumber into 0.
                string sqlQueryString = "SELECT Ord.[ID], Ord.[DocNumber], ISNULL(Ord.[SecondNumber],0) AS [SecondNumber], Ord.[ObjectID], Ord.[TableID], Ord.[PartnerID], Ord.[UserID], Ord.[CreatedDateTime], Ord.[ClosedDateTime], Ord.[Address], Ord.[Note], Ord.[MachineName], Ord.[Status] " +
                    "FROM [Orders] Ord " +
                    "WHERE Ord.[ObjectID] = @ObjectID AND Ord.[Status] NOT IN (0, 5) " + whereUser +
                    " ORDER BY Ord.[CreatedDateTime] DESC";

                using (var cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cnn.Open();
                    SqlCommand cmdSql = new SqlCommand(sqlQueryString, cnn);
                    cmdSql.Parameters.AddWithValue("@ObjectID", opData.Object.ID);

                    SqlDataReader sqlRd = cmdSql.ExecuteReader();
                    if (!sqlRd.HasRows)
                        return false;

                    // Column ordinals are looked up once before the loop, so each row is then read
                    // by index.
                    int iID = sqlRd.GetOrdinal("ID");
                    int iDocNumber = sqlRd.GetOrdinal("DocNumber");
                    int iSecondNumber = sqlRd.GetOrdinal("SecondNumber");
                    int iObjectID = sqlRd.GetOrdinal("ObjectID");
                    int iTableID = sqlRd.GetOrdinal("TableID");
                    int iPartnerID = sqlRd.GetOrdinal("PartnerID");
                    int iUserID = sqlRd.GetOrdinal("UserID");
                    int iAddress = sqlRd.GetOrdinal("Address");
                    int iCreatedDateTime = sqlRd.GetOrdinal("CreatedDateTime");
                    int iClosedDateTime = sqlRd.GetOrdinal("ClosedDateTime");
                    int iNote = sqlRd.GetOrdinal("Note");
                    int iMachineName = sqlRd.GetOrdinal("MachineName");
                    int iStatus = sqlRd.GetOrdinal("Status");

                    while (sqlRd.Read())
                    {
                        // Partner, Object, User and Table are created holding only their IDs.
                        // GetOrders fills in Partner and Table afterwards, while Object and User
                        // stay as bare IDs.
                        var order = new Order()
                        {
                            ID = sqlRd.GetInt32(iID),
                            DocNumber = sqlRd.GetInt32(iDocNumber),
                            SecondNumber = sqlRd.GetInt32(iSecondNumber),
                            Partner = new Partner_v2() { ID = sqlRd.GetInt32(iPartnerID) },
                            Object = new Object_v2() { ID = sqlRd.GetInt32(iObjectID) },
                            User = new User_v2() { ID = sqlRd.GetInt32(iUserID) },
                            Table = new Table() { ID = sqlRd.GetInt32(iTableID) },
                            CreatedDateTime = sqlRd.GetDateTime(iCreatedDateTime),
                            ClosedDateTime = sqlRd.GetDateTime(iClosedDateTime),
                            Address = sqlRd.GetString(iAddress),
                            Note = sqlRd.GetString(iNote),
                            MachineName = sqlRd.GetString(iMachineName),
                            Status = sqlRd.GetInt32(iStatus)
                        };

                        orders.Add(order);
                    }
                    return true;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Fills Positions with the lines of this order, found by ID. On no lines it empties
        /// Positions and returns false; on a database error it returns false and leaves Positions
        /// as it was.
        /// </summary>
        private bool GetOrderBase()
        {
            try
            {
                using (var cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cnn.Open();
                    // The join to Orders only restricts the lines to this order's ID; no order
                    // columns are read.
                    SqlCommand cmdSql = new SqlCommand("SELECT OD.[ID], OD.[GoodID], OD.[AttributeID], OD.[Mark], OD.[Quantity], OD.[Price], OD.[Discount], OD.[Note] " +
                        "FROM [Orders] O, [OrdersDetails] OD " +
                        "WHERE O.[ID] = OD.[OrderID] AND O.[ID] = @OrderID", cnn);
                    cmdSql.Parameters.AddWithValue("@OrderID", ID);

                    SqlDataReader sqlRd = cmdSql.ExecuteReader();
                    if (!sqlRd.HasRows)
                    {
                        Positions = new List<Operation>();
                        return false;
                    }

                    int iNum = sqlRd.GetOrdinal("ID");
                    int iGoodID = sqlRd.GetOrdinal("GoodID");
                    int iAttributeID = sqlRd.GetOrdinal("AttributeID");
                    int iMark = sqlRd.GetOrdinal("Mark");
                    int iQuantity = sqlRd.GetOrdinal("Quantity");
                    int iPrice = sqlRd.GetOrdinal("Price");
                    int iDiscount = sqlRd.GetOrdinal("Discount");
                    int iNote = sqlRd.GetOrdinal("Note");

                    List<Operation> ops = new List<Operation>();

                    while (sqlRd.Read())
                    {
                        Operation op = new Operation()
                        {
                            ID = sqlRd.GetInt32(iNum),
                            GoodID = sqlRd.GetInt32(iGoodID),
                            AttributeID = sqlRd.GetInt32(iAttributeID),
                            Quantity = sqlRd.GetDecimal(iQuantity),
                            PriceOut = sqlRd.GetDecimal(iPrice),
                            Discount = sqlRd.GetDecimal(iDiscount),
                            Note = sqlRd.GetString(iNote)
                        };

                        // добавление марок товара.
                        if (AddMarkOrder(ops, op, sqlRd.GetString(iMark)))
                            continue;

                        // A row reaches this point when it has no mark, or when it is the first
                        // row of its good. In the second case AddMarkOrder has already given it a
                        // Marks list holding that one mark.
                        ops.Add(op);
                    }
                    // Positions is replaced only after every row has been read, so an SqlException
                    // partway through leaves the previous list in place.
                    Positions = ops;
                    return true;
                }

            }
            catch(SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Folds a marked OrdersDetails row into the position list. It returns true when the row
        /// was merged into an earlier position and must not be added, and false when the caller
        /// should add op itself. Example: three rows of good 7 with marks A, B and C. The first
        /// gets Marks [A] and is added with its stored quantity 1. B and C each find it, raise its
        /// Quantity to 2 and then 3, and append their marks.
        /// </summary>
        private bool AddMarkOrder(List<Operation> positions, Operation op, string mark)
        {
            // Rows without a mark are never merged and are always added as their own position.
            if (string.IsNullOrWhiteSpace(mark))
                return false;
            
            // добавление марок товара.
            Operation opParent = positions.Find(f => f.GoodID == op.GoodID);
            // The match uses GoodID alone, so it takes the first collected position of that good
            // whether or not that position has a mark, and whatever its AttributeID.
            if (opParent == null)
            {
                op.Marks = new List<ItemMark>() { new ItemMark() { GoodID = op.GoodID, Value = mark } };
                return false;
            }

            if (opParent.Marks == null)
                opParent.Marks = new List<ItemMark>();
            
            // The parent's quantity grows by one for each merged row, matching the quantity 1 that
            // InsertUpdatePositionBase stores for every marked row.
            opParent.Quantity++;
            opParent.Marks.Add(new ItemMark() { GoodID = op.GoodID, Value = mark });
            return true;                        
        }

        /// <summary>
        /// Inserts this order as a new Orders row after taking both numbers, and sets ID from
        /// SCOPE_IDENTITY. It returns false when no document number could be obtained, but a
        /// SecondNumber of 0 from a failed lookup is still written. There is no catch here, so an
        /// SqlException reaches the caller of AddOrder. Object, Table, Partner and User must all be
        /// set, since their IDs are read directly.
        /// </summary>
        private bool InsertOrderBase()
        {
            DocNumber = GetNextDocNumberBase();
            if (DocNumber == 0)
                return false;
            SecondNumber = GetNextSecondNumberBase();

            using (var cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                cnn.Open();
                SqlCommand cmdSql = new SqlCommand("INSERT INTO [Orders] ([DocNumber], [SecondNumber], [ObjectID], [TableID], [PartnerID], [UserID], [CreatedDateTime], [ClosedDateTime], [Address], [Note], [MachineName], [Status]) " +
                    " VALUES (@DocNumber, @SecondNumber, @ObjectID, @TableID, @PartnerID, @UserID, @Created, @Closed, @Address, @Note, @MachineName, @Status) SELECT SCOPE_IDENTITY()", cnn);

                cmdSql.Parameters.AddWithValue("@DocNumber", DocNumber);
                cmdSql.Parameters.AddWithValue("@SecondNumber", SecondNumber);
                
                cmdSql.Parameters.AddWithValue("@ObjectID", Object.ID);
                cmdSql.Parameters.AddWithValue("@TableID", Table.ID);
                cmdSql.Parameters.AddWithValue("@PartnerID", Partner.ID);
                cmdSql.Parameters.AddWithValue("@UserID", User.ID);
                // Dates are sent as text in a sortable format to the second. ClosedDateTime keeps
                // its 1900-01-01 default unless it was set before the insert.
                cmdSql.Parameters.AddWithValue("@Created", CreatedDateTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                cmdSql.Parameters.AddWithValue("@Closed", ClosedDateTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                cmdSql.Parameters.AddWithValue("@Address", Address);
                cmdSql.Parameters.AddWithValue("@Note", Note);
                cmdSql.Parameters.AddWithValue("@MachineName", MachineName);
                cmdSql.Parameters.AddWithValue("@Status", Status);

                // Convert.ToInt32 is needed because SCOPE_IDENTITY returns a decimal value, which
                // a direct int cast would not unbox.
                ID = Convert.ToInt32(cmdSql.ExecuteScalar());
                return ID > 0;
            }
        }

        /// <summary>
        /// Writes Partner.ID to the order only when it differs from the stored one. An unchanged
        /// partner therefore gives false, just as an unknown order ID does.
        /// </summary>
        private bool UpdatePartnerOrderBase()
        {
            string sqlQueryString = "UPDATE [Orders] SET [PartnerID] = @PartnerID " +
                "WHERE [ID] = @OrderID AND [PartnerID] != @PartnerID";
            using (var cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                cnn.Open();
                SqlCommand cmdSql = new SqlCommand(sqlQueryString, cnn);
                cmdSql.Parameters.AddWithValue("@OrderID", ID);
                cmdSql.Parameters.AddWithValue("@PartnerID", Partner.ID);
                int countRows = cmdSql.ExecuteNonQuery();
                return countRows > 0;
            }
        }

        private bool UpdateStatusOrderBase()
        {
            // For statuses 5 and 0, the two that GetOrdersBase leaves out, ClosedDateTime is also
            // set to the current local time; any other status leaves it untouched. The @Closed
            // parameter is added in both cases, and the shorter query simply does not refer to it.
            string sqlQueryString = (Status == 5 || Status == 0) ? "UPDATE [Orders] SET [Status] = @Status, [ClosedDateTime] = @Closed " +
                 "WHERE [ID] = @OrderID" :
                 "UPDATE [Orders] SET [Status] = @Status " +
                 "WHERE [ID] = @OrderID";

            using (var cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                cnn.Open();
                SqlCommand cmdSql = new SqlCommand(sqlQueryString, cnn);
                cmdSql.Parameters.AddWithValue("@OrderID", ID);
                cmdSql.Parameters.AddWithValue("@Status", Status);
                cmdSql.Parameters.AddWithValue("@Closed", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                int countRows = cmdSql.ExecuteNonQuery();
                return countRows > 0;
            }
        }

        /// <summary>
        /// Returns false when no order row has this ID. UpdateNote copies the note into Note only
        /// after this succeeds.
        /// </summary>
        private bool UpdateNoteOrderBase(string note)
        {
            using (var cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                cnn.Open();
                SqlCommand cmdSql = new SqlCommand("UPDATE [Orders] SET [Note] = @Note WHERE [ID] = @OrderID", cnn);
                cmdSql.Parameters.AddWithValue("@OrderID", ID);
                cmdSql.Parameters.AddWithValue("@Note", note);
                int countRows = cmdSql.ExecuteNonQuery();
                return countRows > 0;
            }
        }

        /// <summary>
        /// Upsert of one order line. It first tries an UPDATE matched on order, good, attribute and
        /// mark, plus line ID for unmarked rows, and INSERTs when no row matched. A new line (op.ID 0) or a mark not
        /// stored yet therefore always becomes a new row, and op.ID is set to the new identity.
        /// </summary>
        private bool InsertUpdatePositionBase(Operation op, string Mark = "")
        {
            try
            {
                using (var cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cnn.Open();
                    // For an unmarked line Mark is empty, so [Mark] <> '' is false and the row
                    // must also match op.ID. For a marked line, the order, good, attribute and
                    // mark alone select the row. Example: op.ID 0 with no mark matches nothing and
                    // falls through to the INSERT.
                    SqlCommand cmdSql = new SqlCommand("UPDATE [OrdersDetails] SET [Quantity] = @Quantity, [Price] = @Price, [Discount] = @Discount, [Note] = @Note " +
                        "WHERE ([ID] = @ID OR [Mark] <> '') AND [OrderID] = @OrderID AND [GoodID] = @GoodID AND [AttributeID] = @AttributeID AND [Mark] = @Mark", cnn);

                    cmdSql.Parameters.AddWithValue("@ID", op.ID);
                    cmdSql.Parameters.AddWithValue("@OrderID", ID);
                    cmdSql.Parameters.AddWithValue("@GoodID", op.Good.ID);
                    cmdSql.Parameters.AddWithValue("@AttributeID", op.Good.AttributeID);
                    cmdSql.Parameters.AddWithValue("@Mark", Mark);
                    // Each marked row is stored with quantity 1 whatever op.Quantity holds;
                    // unmarked rows take op.Quantity.
                    cmdSql.Parameters.AddWithValue("@Quantity", string.IsNullOrWhiteSpace(Mark) ? op.Quantity : Decimal.One);
                    cmdSql.Parameters.AddWithValue("@Price", op.PriceOut);
                    cmdSql.Parameters.AddWithValue("@Discount", op.Discount);
                    cmdSql.Parameters.AddWithValue("@Note", op.Note);

                    // A count above 0 means an existing row was updated, and op.ID is left as it
                    // was.
                    int countRows = cmdSql.ExecuteNonQuery();
                    if (countRows > 0)
                        return true;

                    // The insert reuses the open connection and binds the same values, then
                    // returns the new identity. When this method is called once per mark, op.ID
                    // ends up holding the identity of the most recent insert.
                    cmdSql = new SqlCommand("INSERT INTO [OrdersDetails] ([OrderID], [GoodID], [AttributeID], [Mark], [Quantity], [Price], [Discount], [Note]) " +
                        " VALUES (@OrderID, @GoodID, @AttributeID, @Mark, @Quantity, @Price, @Discount, @Note) SELECT SCOPE_IDENTITY()", cnn);

                    cmdSql.Parameters.AddWithValue("@OrderID", ID);
                    cmdSql.Parameters.AddWithValue("@GoodID", op.Good.ID);
                    cmdSql.Parameters.AddWithValue("@AttributeID", op.Good.AttributeID);
                    cmdSql.Parameters.AddWithValue("@Mark", Mark);
                    cmdSql.Parameters.AddWithValue("@Quantity", string.IsNullOrWhiteSpace(Mark) ? op.Quantity : Decimal.One);
                    cmdSql.Parameters.AddWithValue("@Price", op.PriceOut);
                    cmdSql.Parameters.AddWithValue("@Discount", op.Discount);
                    cmdSql.Parameters.AddWithValue("@Note", op.Note);

                    op.ID = Convert.ToInt32(cmdSql.ExecuteScalar());
                    return op.ID > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [InsertUpdatePositionBase]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Deletes every row of this order with op's good and attribute, so all the mark rows of
        /// that good are removed together. It returns false when nothing was deleted or after a
        /// logged SqlException.
        /// </summary>
        private bool RemovePositionBase(Operation op)
        {
            try
            {
                using (var cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cnn.Open();

                    SqlCommand cmdSql = new SqlCommand("DELETE FROM [OrdersDetails] WHERE [OrderID] = @OrderID AND [GoodID] = @GoodID AND [AttributeID] = @AttributeID", cnn);

                    cmdSql.Parameters.AddWithValue("@OrderID", ID);
                    cmdSql.Parameters.AddWithValue("@GoodID", op.Good.ID);
                    cmdSql.Parameters.AddWithValue("@AttributeID", op.Good.AttributeID);

                    int countRows = cmdSql.ExecuteNonQuery();
                    return countRows > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [RemovePositionBase]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Clears all the lines of the order. An order that had no lines also gives false, because
        /// no rows were affected.
        /// </summary>
        private bool RemovePositionsBase()
        {
            try
            {
                using (var cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cnn.Open();
                    SqlCommand cmdSql = new SqlCommand("DELETE FROM [OrdersDetails] WHERE [OrderID] = @OrderID", cnn);
                    cmdSql.Parameters.AddWithValue("@OrderID", ID);

                    int countRows = cmdSql.ExecuteNonQuery();
                    return countRows > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [RemovePositionsBase]", ELogStatus.Information);
                return false;
            }
        }

        #endregion

        #region "Свойства"

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// номер документа.
        /// </summary>
        public int DocNumber { get; set; }

        /// <summary>
        /// второй номер документа (вторая очередь печати).
        /// </summary>
        public int SecondNumber { get; set; }

        /// <summary>
        /// торговый объект.
        /// </summary>
        public Object_v2 Object { get; set; }
        
        /// <summary>
        /// дата создания/изменения документа.
        /// </summary>
        public DateTime CreatedDateTime { get; set; } = DateTime.Now;

        /// <summary>
        /// дата закрытия документа.
        /// </summary>
        public DateTime ClosedDateTime { get; set; } = Convert.ToDateTime("1900-01-01T00:00:00");

        /// <summary>
        ///  покупатель.
        /// </summary>
        public Partner_v2 Partner { get; set; }

        /// <summary>
        /// сотрудник системы.
        /// </summary>
        public User_v2 User { get; set; }

        /// <summary>
        /// адрес доставки.
        /// </summary>
        public string Address { get; set; } = string.Empty;

        /// <summary>
        /// примечание.
        /// </summary>
        public string Note { get; set; } = string.Empty;

        /// <summary>
        /// имя машины создавшей документ.
        /// </summary>
        public string MachineName { get; set; } = Environment.MachineName;

        /// <summary>
        /// статус заказа: новый, принят, доставляется, доставлен.
        /// </summary>
        public int Status { get; set; } = 1;

        /// <summary>
        /// получить строкувый вариант статуса заказа.
        /// </summary>
        public string StatusName
        {
            get
            {
                switch(Status)
                {
                    case 0: return "Аннулирован";
                    case 1: return "Новый";
                    case 2: return "Готовится";
                    case 3: return "На доставке";
                    case 4: return "Доставлен";
                    case 5: return "Завершён";
                    case 6: return "Пречек выдан";
                    case 8: return "Заказ готов";
                    // Status 7, and any other value without a case, has no name and gives an empty
                    // string.
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Стол.
        /// </summary>
        public Table Table { get; set; }

        /// <summary>
        /// коллекция товаров в заказе.
        /// </summary>
        public List<Operation> Positions { get; set; }

        #endregion

        #region "Статические методы"

        /// <summary>
        /// Получить все заказы торговой точки.
        /// </summary>
        /// <param name="opData"></param>
        /// <param name="bsPartners"></param>
        /// <param name="isDisplayOrders"></param>
        /// <returns></returns>
        public static List<Order> GetOrders(OperationData opData, BindingSource bsPartners, bool isDisplayOrders)
        {
            // A throwaway Order is created only to call the instance method GetOrdersBase. Its
            // result is ignored, so after no rows or an error the empty list is returned.
            Order order = new Order();
            order.GetOrdersBase(opData, out List<Order> orders, isDisplayOrders);

            foreach (Order item in orders)
            {
                // Each order's Partner stub is resolved through Find against bsPartners. Its Table
                // stub is replaced by the result of GetTable over opData.BsTables, which loads the
                // tables of opData.Object on first use.
                item.Partner.Find(bsPartners, "");
                item.Table = item.Table.GetTable(opData.BsTables);
            }
            return orders;
        }
        
        /// <summary>
        /// Прочитать заказ, установить данные для работы с ним.
        /// </summary>
        /// <returns></returns>
        public bool GetOrder() => GetOrderBase();

        /// <summary>
        /// Создать новый документ.
        /// </summary>
        public bool AddOrder()
        {
            if(!InsertOrderBase())
                return false;

            // DocNumber is known only after the insert has taken it, so the log entry has to
            // follow InsertOrderBase.
            ApplicationLog.AddRecord(string.Format("Создан новый заказ №{0}", DocNumber), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// Обновить статус заказа.
        /// </summary>
        /// <returns></returns>
        public bool UpdateStatusOrder() => UpdateStatusOrderBase();

        /// <summary>
        /// Обновить покупателя заказа.
        /// </summary>
        /// <returns></returns>
        public bool UpdatePartnerOrder() => UpdatePartnerOrderBase();

        /// <summary>
        /// Добавляет/обновить позицию заказа.
        /// </summary>
        /// <param name="order"></param>
        /// <param name="op"></param>
        /// <returns></returns>
        public static bool AddUpdatePosition(Order order, Operation op)
        {
            // With FrontMode 1, this method and the other static write wrappers below return true
            // without touching the database.
            if(CurrentSettings_v2.FrontMode == 1)
                return true;

            // The Good getter never returns null, so the check that matters is op.Good.ID; a
            // position whose Good has no ID is refused.
            if (order == null || op.Good == null || op.Good.ID == 0)
                return false;
            
            // Each mark becomes its own row with quantity 1. The loop stops at the first failed
            // write, and rows already written stay. An empty Marks list writes nothing and returns
            // true.
            if (op.Marks != null)
            {
                foreach (var mark in op.Marks)
                {
                    if (!order.InsertUpdatePositionBase(op, mark.Value))
                        return false;
                }
                return true;
            }
            else
                return order.InsertUpdatePositionBase(op);
        }

        /// <summary>
        /// Updates the note in the database first and then in memory. A null order returns true,
        /// unlike RemovePosition and RemovePositions, which return false for it.
        /// </summary>
        public static bool UpdateNote(Order order, string note)
        {
            if (CurrentSettings_v2.FrontMode == 1)
                return true;

            if (order == null)
                return true;

            if (!order.UpdateNoteOrderBase(note))
                return false;
            order.Note = note;
            return true;
        }

        /// <summary>
        /// Удалить позицию заказа.
        /// </summary>
        /// <param name="order"></param>
        /// <param name="op"></param>
        /// <returns></returns>
        public static bool RemovePosition(Order order, Operation op)
        {
            if (CurrentSettings_v2.FrontMode == 1)
                return true;

            if(order == null)
                return false;

            return order.RemovePositionBase(op);
        }

        /// <summary>
        /// Удалить все позиции заказа.
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static bool RemovePositions(Order order)
        {
            if (CurrentSettings_v2.FrontMode == 1)
                return true;

            if (order == null)
                return false;

            return order.RemovePositionsBase();
        }

        #endregion

        #region "ICloneable"

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares Positions, Partner, Object, User and Table
        /// with the original, so a change to a position made through one is seen through the other.
        /// </summary>
        public object Clone()
        {
            Order order = (Order)MemberwiseClone();
            return order;
        }

        #endregion

    }
}
