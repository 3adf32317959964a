/*
 * Runs report SQL against the configured database and returns the rows as a single "Report" table
 * or as a DataSet holding one table per result set, and rewrites filter text for those queries.
 * Both ExecuteReport overloads build a fresh result object before querying and pass any exception
 * to AppLogs instead of throwing it, so callers always get a non-null result, possibly empty or
 * partial. The string helpers are extension methods that rewrite a filter fragment before it is
 * placed in a query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using System.Text.RegularExpressions;

namespace LormeVan.UI.Reports
{
    public partial class FReportPreview_v2 : Form
    {
    }

    public static class MethodsReports
    {
        #region Выполение отчётов
        /// <summary>
        /// Метод выполняет запрос в таблицу "Report"
        /// </summary>
        /// <param name="dtReport">Результирующая таблица</param>
        /// <param name="query">Запрос</param>
        public static void ExecuteReport(ref DataTable dtReport, string query)
        {
            try
            {
                // The table is assigned to the ref argument first, so the caller keeps this new,
                // possibly empty, table even if the query fails.
                dtReport = new DataTable("Report");
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter(query, connection);
                    adapter.SelectCommand.CommandTimeout = 600; //10 минут
                    DataSet ds = new DataSet("TeltaRex");
                    // The table joins the DataSet before Fill so that Fill fills it under the name
                    // "Report".
                    ds.Tables.Add(dtReport);
                    adapter.Fill(ds.Tables["Report"]);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не удается сформировать отчёт. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, true, false);
            }
        }

        /// <summary>
        /// Метод выполняет запрос
        /// </summary>
        /// <param name="dsReport">Результирующий набор</param>
        /// <param name="query">Запрос</param>
        /// <param name="parameters">Параметры запроса</param>
        public static void ExecuteReport(ref DataSet dsReport, string query, params SqlParameter[] parameters)
        {
            try
            {
                // Assigned before any query runs, so on failure the caller still receives an empty
                // DataSet rather than its old value.
                dsReport = new DataSet();

                // The scope comes from TransactionBuilder; the connection opened inside it takes
                // part in it.
                using (TransactionScope ts = TransactionBuilder.CreateReadUncommitted())
                {
                    using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        connection.Open();
                        using (SqlCommand command = connection.CreateCommand())
                        {
                            command.CommandText = query;
                            command.CommandTimeout = 600; //10 минут
                            command.Parameters.AddRange(parameters);
                            using (DbDataReader reader = command.ExecuteReader())
                            {
                                int idx = 1;
                                // DataTable.Load moves the reader on to the next result set and
                                // closes it after the last, so this loop makes one table per
                                // result set: "Report", "Report2", "Report3" and so on.
                                while (!reader.IsClosed)
                                {
                                    DataTable dtReport = new DataTable(idx == 1 ? "Report" : $"Report{idx}");
                                    dtReport.Load(reader);

                                    dsReport.Tables.Add(dtReport);
                                    idx++;
                                }
                                // Reached only after every result set has loaded; if an exception
                                // happens earlier, the scope is disposed without Complete and the
                                // transaction is not committed.
                                ts.Complete();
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
        #endregion

        /// <summary>
        /// Заменяет целое слово в строке по указанным параметрам
        /// </summary>
        /// <param name="original">Оригинальная строка</param>
        /// <param name="wordToFind">Слово для поиска</param>
        /// <param name="replacement">Заменяемое на слово</param>
        public static string ReplaceWholeWord(this string original, string wordToFind, string replacement, RegexOptions regexOptions = RegexOptions.None)
        {
            // A backslash is put before wordToFind, escaping its first character, and \b ends the
            // match at a word boundary, e.g. "@Date" gives \@Date\b, which matches "@Date" but not
            // "@DateTo".
            string pattern = String.Format(@"\{0}\b", wordToFind);
            string ret = Regex.Replace(original, pattern, replacement, regexOptions);
            return ret;
        }

        /// <summary>
        /// Заменяет целое слово в строке по указанным параметрам
        /// </summary>
        /// <param name="original">Оригинальная строка</param>
        /// <param name="wordToFind">Слово для поиска</param>
        /// <param name="replacement">Заменяемое на слово</param>
        public static string ReplaceWholeWord_Words(this string original, string wordToFind, string replacement, RegexOptions regexOptions = RegexOptions.None)
        {
            List<string> list = new List<string>();
            // A leading "and" or "or" in the fragment is remembered so it can be put back in front
            // of the rebuilt group.
            string replace = original.ToLower().TrimStart(' ').StartsWith("and") ? "and" :
                original.ToLower().TrimStart(' ').StartsWith("or") ? "or" : string.Empty;

            // Strips "=", "like", the standalone word "in", the placeholder and quotes, leaving
            // the column expression; e.g. "and Name like '@N'" with "@N" becomes "and name  ".
            string _original = Regex.Replace(original.ToLower().Replace("=", string.Empty)
                .Replace("like", string.Empty), @"\bin\b", string.Empty)
                .Replace(wordToFind.ToLower(), string.Empty)
                .TrimStart(' ')
                .TrimEnd(' ')
                .Replace("'", string.Empty);

            if (!string.IsNullOrWhiteSpace(replace))
                _original = Regex.Replace(_original, "^" + replace, string.Empty);

            // Each comma-separated value becomes its own LIKE test, with single quotes doubled;
            // for "ab,cd" the result is "and ( name   like '%ab%' OR  name   like '%cd%')".
            foreach (string s in replacement.Split(','))
                list.Add(_original + " like '%" + s.Replace("'", "''") + "%'");

            return replace + " (" + string.Join(" OR ", list) + ")";
        }
    }
}
