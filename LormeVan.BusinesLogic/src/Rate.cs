/*
 * Holds one time-of-day price band tied to a table, raises PropertyChanged when its editable
 * values change, and stores itself in the Rates table through ADO.NET commands. GetAll loads every
 * row with Dapper, attaches each rate to its Table object from TeltaRexData.Tables and publishes
 * the result as TeltaRexData.Rates. AddUpdate chooses insert or update by whether ID is still 0,
 * and a successful insert writes the new identity back into ID so later calls update instead. Each
 * database method opens its own connection from CurrentSettings_v2.ConnectionString, logs any
 * exception and reports failure as false rather than throwing.
 */
using Dapper;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.Components;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using LormeVan.Resources;

namespace LormeVan.BusinesLogic
{
    public class Rate : INotifyPropertyChanged
    {
        const string TableName = "Rates";

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 0 marks a rate not yet stored; AddUpdate and Remove branch on it, and InsertBase
        /// replaces it with the new identity.
        /// </summary>
        public int ID { get; set; } = 0;
        public string Name
        {
            get => name;
            set
            {
                name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }
        public int TableID { get; set; } = 0;
        public TimeSpan TimeStart
        {
            get => timeStart;
            set
            {
                timeStart = value;
                RaisePropertyChanged(nameof(TimeStart));
            }
        }
        public TimeSpan TimeEnd
        {
            get => timeEnd;
            set
            {
                timeEnd = value;
                RaisePropertyChanged(nameof(TimeEnd));
            }
        }
        public decimal Price
        {
            get => price;
            set
            {
                price = value;
                RaisePropertyChanged(nameof(Price));
            }
        }
        /// <summary>
        /// Filled by the constructor or by the join in GetAllBase; only TableID is written to the
        /// database, never this reference.
        /// </summary>
        public Table Table { get; set; }

        private string name = string.Empty;
        /// <summary>
        /// New rates default to a 10:00 to 23:00 window until edited.
        /// </summary>
        private TimeSpan timeStart = new TimeSpan(10, 0, 0);
        private TimeSpan timeEnd = new TimeSpan(23, 0, 0);
        private decimal price = 0;

        public Rate() { }

        /// <summary>
        /// Copies the table's ID into TableID so an insert links the rate to that table; table must
        /// not be null.
        /// </summary>
        public Rate(Table table)
        {
            TableID = table.ID;
            Table = table;
        }

        /// <summary>
        /// Reloads TeltaRexData.Rates from the database; returns false and logs on any failure.
        /// </summary>
        public static bool GetAll()
        {
            return new Rate().GetAllBase();
        }

        /// <summary>
        /// Called on a throwaway instance only to reach an instance method; none of that instance's
        /// values are read.
        /// </summary>
        private bool GetAllBase()
        {
            try
            {
                // Sorting by TableID, then TimeStart, keeps each table's bands together and in
                // time order in the resulting list.
                string sql = $"SELECT [ID], [Name], [TableID], [TimeStart], [TimeEnd], [Price] FROM [{TableName}] ORDER BY [TableID], [TimeStart]";

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // The shared list is cleared before the query, so a failed query leaves
                    // TeltaRexData.Rates empty rather than stale.
                    TeltaRexData.Rates.Clear();
                    // Dapper maps columns to properties by name; buffered loads all rows before
                    // the connection is disposed, and a command timeout of 0 lets the query wait
                    // without limit.
                    var rates = connection.Query<Rate>(sql, null, null, true, 0, null);

                    // The join is an inner join, so when tables are loaded a rate whose TableID
                    // matches no table is left out; with no tables loaded the rates keep Table as
                    // null.
                    if (TeltaRexData.Tables.Count > 0)
                    {
                        rates = rates.Join(TeltaRexData.Tables, r => r.TableID, t => t.ID, (r, t) => 
                        {
                            r.Table = t;
                            return r;
                        });
                    }

                    // A new list object replaces the cleared one, so code still holding the
                    // earlier instance sees it empty.
                    TeltaRexData.Rates = new FilteredBindingList<Rate>(rates.ToList());
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Rate.GetAllBase]", ELogStatus.Information, 
                    false, true);
                return false;
            }
        }

        public bool Add()
        {
            return InsertBase();
        }

        public bool AddUpdate()
        {
            // Example: a rate built with new Rate(table) has ID 0 and is inserted; once InsertBase
            // sets ID to, say, 15, the next call updates row 15.
            if (ID == 0)
                return Add();
            else
                return Update();
        }

        public bool Update()
        {
            return UpdateBase();
        }

        public bool Remove()
        {
            // The confirmation comes before the ID check, so even an unsaved rate asks first; any
            // answer but Yes returns false with nothing deleted.
            if (MessageBox.Show(Lang.УдалениеБудетНельзяОтменитьВыДействительноХотитеУдалитьТариф,
                Lang.Внимание, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return false;

            // An unsaved rate has no row, so it counts as removed without touching the database.
            if (ID == 0)
                return true;

            if (!RemoveBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьУдалитьТарифВозможноПроблемаСДоступомКБазеДанных, ELogStatus.Warning, true);
                return false;
            }

            return true;
        }

        public bool InsertBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // SELECT SCOPE_IDENTITY() returns the identity generated by this insert in
                    // this scope; ExecuteScalar reads it as a decimal and Convert.ToInt32 turns it
                    // into the new ID.
                    SqlCommand cmd = new SqlCommand($"INSERT INTO [{TableName}] " +
                        "([Name], [TableID], [TimeStart], [TimeEnd], [Price]) VALUES " +
                        "(@Name, @TableID, @TimeStart, @TimeEnd, @Price) SELECT SCOPE_IDENTITY()", connection);

                    cmd.Parameters.AddWithValue("Name", Name);
                    cmd.Parameters.AddWithValue("TableID", TableID);
                    cmd.Parameters.AddWithValue("TimeStart", TimeStart);
                    cmd.Parameters.AddWithValue("TimeEnd", TimeEnd);
                    cmd.Parameters.AddWithValue("Price", Price);

                    ID = Convert.ToInt32(cmd.ExecuteScalar());
                    // If the scalar comes back as DBNull, Convert.ToInt32 throws and the catch
                    // returns false.
                    return ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Rate.InsertBase]", ELogStatus.Information, 
                    false, true);
                return false;
            }
        }

        public bool UpdateBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // TableID is not in the SET list, so an update never moves a rate to another
                    // table.
                    SqlCommand cmd = new SqlCommand($"UPDATE [{TableName}] SET [Name] = @Name, " +
                        "[TimeStart] = @TimeStart, [TimeEnd] = @TimeEnd, [Price] = @Price " +
                        "WHERE ID = @ID", connection);

                    cmd.Parameters.AddWithValue("ID", ID);
                    cmd.Parameters.AddWithValue("Name", Name);
                    cmd.Parameters.AddWithValue("TimeStart", TimeStart);
                    cmd.Parameters.AddWithValue("TimeEnd", TimeEnd);
                    cmd.Parameters.AddWithValue("Price", Price);

                    // Zero affected rows, as with ID 0 or a row already deleted, gives false
                    // without an exception.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch(Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Rate.UpdateBase]", ELogStatus.Information, 
                    false, true);
                return false;
            }
        }

        public bool RemoveBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand cmd = new SqlCommand($"DELETE FROM [{TableName}] WHERE ID = @ID", connection);
                    cmd.Parameters.AddWithValue("ID", ID);

                    // Returns false when no row has this ID, which Remove then reports as a failed
                    // deletion.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch(Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Rate.RemoveBase]", ELogStatus.Information,
                    false, true);
                return false;
            }
        }

        /// <summary>
        /// Also fires while Dapper fills a new row, which has no handlers attached yet, so nothing
        /// reacts then.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
