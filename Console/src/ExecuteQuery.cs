using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

namespace Console
{
    /// <summary>
    /// Runs SQL against ConsoleOptions.ConnectionString.
    /// </summary>
    public class ExecuteQuery
    {
        /// <summary>
        /// Name of the first column of a table that carries server messages instead of data.
        /// </summary>
        public const string MessageColumn = "MessageInfoTeltaRexQueries";

        public bool TestConnection(string connectionString)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        public void InfoMessage(string message)
        {
            MessageBox.Show(message, ConsoleOptions.isLanguageBg ? "Конзола" : "Консоль", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Runs a batch and returns its result sets as a DataSet behind a BindingSource. With isMessage the
        /// server messages, row counts and errors come last, as a table with the single column MessageColumn;
        /// without it an error is thrown.
        /// </summary>
        public BindingSource QueryAll(string query, out string time, bool isMessage)
        {
            DataSet ds = new DataSet();
            List<string> messages = new List<string>();
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                using (SqlConnection connection = new SqlConnection(ConsoleOptions.ConnectionString))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    connection.InfoMessage += (s, e) => messages.Add(e.Message);
                    command.StatementCompleted += (s, e) => messages.Add(string.Format(ConsoleOptions.isLanguageBg ? "({0} засегнати реда)" : "(строк обработано: {0})", e.RecordCount));
                    command.CommandTimeout = 0;
                    connection.Open();
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        adapter.Fill(ds);
                    }
                }
            }
            catch (SqlException ex) when (isMessage)
            {
                foreach (SqlError error in ex.Errors)
                {
                    messages.Add(string.Format("Msg {0}, Level {1}, State {2}, Line {3}{4}{5}", error.Number, error.Class, error.State, error.LineNumber, Environment.NewLine, error.Message));
                }
            }
            stopwatch.Stop();
            time = stopwatch.Elapsed.ToString(@"hh\:mm\:ss\.fff");

            if (isMessage && messages.Count > 0)
            {
                // The messages come last: the form shows them on the message page after the grids.
                DataTable dtMessage = ds.Tables.Add("Messages");
                dtMessage.Columns.Add(MessageColumn);
                dtMessage.Rows.Add(string.Join(Environment.NewLine, messages) + Environment.NewLine);
            }

            return new BindingSource { DataSource = ds };
        }

        public DataSet QueryDataSet(string query)
        {
            DataSet ds = new DataSet();
            using (SqlConnection connection = new SqlConnection(ConsoleOptions.ConnectionString))
            using (SqlDataAdapter adapter = new SqlDataAdapter(query, connection))
            {
                adapter.Fill(ds);
            }
            return ds;
        }

        public object QueryScalar(string query)
        {
            using (SqlConnection connection = new SqlConnection(ConsoleOptions.ConnectionString))
            using (SqlCommand command = new SqlCommand(query, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs a statement that returns no rows and gives the boxed count of rows it changed.
        /// </summary>
        public object QueryNoResult(string query)
        {
            using (SqlConnection connection = new SqlConnection(ConsoleOptions.ConnectionString))
            using (SqlCommand command = new SqlCommand(query, connection))
            {
                command.CommandTimeout = 0;
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }
    }
}
