/*
 * Runs a caller-supplied SQL query against the application's connection string and hands the
 * result back through a ref parameter, either as one table or as a set holding one table per
 * result set. Both overloads use a 600-second command timeout and log any exception instead of
 * rethrowing it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;

using LormeVan.BusinesLogic;

namespace LormeVan
{
    public static class MethodsReports
    {
        public static void ExecuteReport(ref DataTable dtReport, string query)
        {
            try
            {
                // The caller's reference is replaced before connecting, so on failure it gets an
                // empty or partly filled table named "Report" rather than its old one.
                dtReport = new DataTable("Report");
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                    adapter.SelectCommand.CommandTimeout = 600;
                    DataSet ds = new DataSet("TeltaRex");
                    ds.Tables.Add(dtReport);
                    // The table is first placed in a DataSet and then filled by its name, so the
                    // caller's table ends up belonging to that set.
                    adapter.Fill(ds.Tables["Report"]);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не удается сформировать отчёт. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, true, false);
            }
        }
        public static void ExecuteReport(ref DataSet dsReport, string query)
        {
            try
            {
                // As in the single-table overload, the caller's set is replaced up front and stays
                // empty if the query fails.
                dsReport = new DataSet();
                using (TransactionScope scope = TransactionBuilder.TransactionSuppress())
                {
                    using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        conn.Open();
                        using (SqlCommand comm = conn.CreateCommand())
                        {
                            comm.CommandText = query;
                            comm.CommandTimeout = 600;
                            using (DbDataReader reader = comm.ExecuteReader())
                            {
                                int count = 1;
                                // DataTable.Load moves the reader to the next result set and
                                // closes it after the last one, so each pass takes one result set.
                                // A query with three SELECTs gives tables "Report", "Report2" and
                                // "Report3".
                                while (!reader.IsClosed)
                                {
                                    DataTable dt = new DataTable(count == 1 ? "Report" : $"Report{count}");
                                    dt.Load(reader);
                                    dsReport.Tables.Add(dt);
                                    count++;
                                }
                                // Complete is reached only after every result set has loaded, so a
                                // failure part-way leaves the scope uncompleted when it is
                                // disposed.
                                scope.Complete();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не удается сформировать отчёт. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, true, false);
            }
        }
    }    
}
