/*
 * A form for bulk edits to goods attributes linked to entered document numbers. btnLoadDok_Click
 * turns the comma-separated numbers into a list, reads the distinct cycle values through
 * SelectGrouping, and shows totals from InfoDok. It also records the exact text it loaded.
 * btnGo_Click then rewrites those cycle values through UpdateDok, and btnExpDate_Click sets one
 * expiration date through UpdateExpDate. Every query reaches its rows through
 * AddDocNumberParameters, which puts each number into the SQL as a bound parameter.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.Modules.TelraTix
{
    public partial class FDocumentEdit : Form
    {
        /// <summary>
        /// Cycle values from the last load; UpdateDok replaces exactly these values.
        /// </summary>
        List<string> listGrouping = new List<string>();
        /// <summary>
        /// Raw text of tbDokList at the last load; btnGo_Click refuses to run if the box has
        /// changed since.
        /// </summary>
        string loadedDocList;
        public FDocumentEdit()
        {
            InitializeComponent();
        }

        private void btnLoadDok_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(tbDokList.Text))
                {
                    AppLogs.MessageLog("Не введены номера документов. Продолжение невозможно", ELogStatus.Warning, true);
                    return;
                }

                // Blank pieces are dropped, so "5,,7," becomes "5,7"; pieces that are not numbers
                // are dropped later by AddDocNumberParameters.
                var docNumbers = tbDokList.Text.Split(',');
                docNumbers = docNumbers.Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();

                var docList = string.Join(",", docNumbers);

                listGrouping = new List<string>();
                listGrouping = SelectGrouping(docList);
                // Stores the unedited box text rather than docList, because btnGo_Click compares
                // against the unedited text.
                loadedDocList = tbDokList.Text;
                var infoDok = InfoDok(docList);
                tsslnfoCaption.Text = string.Empty;


                tbGroupingList.Lines = listGrouping.ToArray();

                // The totals query returns one aggregate row, so this loop writes the status label
                // once.
                foreach (var item in infoDok)
                {
                    tsslInfoDoc.Text = $"Количество товаров: {item.Key} Общий вес: {item.Value}";
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [FDocumentEdit.btnLoadDok_Click]", ELogStatus.Error, false, true);
            }
        }

        private static string AddDocNumberParameters(SqlCommand command, string docNumbers)
        {
            List<string> parameterNames = new List<string>();
            foreach (var part in (docNumbers ?? string.Empty).Split(','))
            {
                long number;
                if (!long.TryParse(part.Trim(), out number))
                    continue;

                string parameterName = "@doc" + parameterNames.Count;
                command.Parameters.AddWithValue(parameterName, number);
                parameterNames.Add(parameterName);
            }

            return parameterNames.Count > 0 ? string.Join(",", parameterNames) : "NULL";
        }

        /// <summary>
        /// Returns cycle values with three fixed text prefixes removed, after DISTINCT, so a
        /// prefixed and an unprefixed copy of the same cycle become one entry. On SqlException it
        /// logs the error and returns whatever rows it had read so far.
        /// </summary>
        private List<string> SelectGrouping(string docNumbers)
        {
            List<string> groupingList = new List<string>();
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(string.Empty, connection);
                    command.CommandText = $"Select distinct replace(replace(replace(GROUPING, 'Дефект. ', ''), 'Отложенный. ', ''), 'Брак. ', '') as Grouping from GoodsAttributes where ID in (select attributeid from operations where docnumber in ({AddDocNumberParameters(command, docNumbers)}) and opertype = 1)";

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            groupingList.Add(reader["Grouping"].ToString());
                        }
                    }

                    return groupingList;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Error, false, true);
                return groupingList;
            }
        }

        /// <summary>
        /// Counts the matching attribute rows and sums their value column. Commas in the value
        /// become dots before it is cast to decimal(18,3), so "1,5" counts as 1.5. The result is
        /// keyed by the count, so it holds one entry: count mapped to weight.
        /// </summary>
        private Dictionary<int, decimal> InfoDok(string docNumbers)
        {
            Dictionary<int, decimal> dictionaryDoc = new Dictionary<int, decimal>();
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(string.Empty, connection);
                    command.CommandText = $"Select isnull(count(*),0) as Count, isnull(SUM (isnull(cast(REPLACE(isnull(value, 0), ',', '.') as decimal(18,3)),0) ), 0) as Weight from GoodsAttributes where ID in (select attributeid from operations where docnumber in ({AddDocNumberParameters(command, docNumbers)})  and opertype = 1)";

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            dictionaryDoc.Add(Convert.ToInt32(reader["Count"]), Convert.ToDecimal(reader["Weight"]));
                        }
                    }

                    return dictionaryDoc;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Error, false, true);
                return dictionaryDoc;
            }
        }

        /// <summary>
        /// Runs one UPDATE per old cycle value on a single connection, with no transaction. If one
        /// statement fails, the remaining values are skipped, but the earlier updates stay.
        /// </summary>
        private void UpdateDok(string docNumbers, List<string> listGrouping, string newGrouping)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    foreach (var item in listGrouping)
                    {
                        // A new command on each pass, so the @doc parameters are added once per
                        // statement.
                        SqlCommand command = new SqlCommand(string.Empty, connection);
                        // The WHERE clause matches the value with its prefix removed, but REPLACE
                        // changes only the cycle text. For example, "Брак. 15" with old value 15
                        // and new value 16 becomes "Брак. 16".
                        command.CommandText = $"Update GoodsAttributes set grouping = replace(grouping, @oldGrouping, @NewGrouping) where ID in (select attributeid from operations where docnumber in ({AddDocNumberParameters(command, docNumbers)})  and opertype = 1) and replace(replace(replace(grouping, 'Дефект. ', ''), 'Отложенный. ', ''), 'Брак. ', '') = @oldGrouping";
                        command.Parameters.AddWithValue("NewGrouping", newGrouping);
                        command.Parameters.AddWithValue("OldGrouping", item);
                        command.ExecuteNonQuery();
                        ApplicationLog.AddRecord($"Произведена замена номера цикла в документах прихода № [{docNumbers}], Старый номер [{item}], Новый номер [{newGrouping}]", ELogStatus.Debug);
                    }
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Sets ExpirationDate on every attribute row reached through the given documents.
        /// </summary>
        private void UpdateExpDate(string docNumbers, DateTime dtExp)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(string.Empty, connection);
                    command.CommandText = $"Update GoodsAttributes set ExpirationDate = @dtExp where ID in (select attributeid from operations where docnumber in ({AddDocNumberParameters(command, docNumbers)})  and opertype = 1)";
                    command.Parameters.AddWithValue("dtExp", dtExp);
                    command.ExecuteNonQuery();
                    ApplicationLog.AddRecord($"Произведена замена даты выкладки в документах прихода № [{docNumbers}]", ELogStatus.Debug);
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Error, false, true);
            }
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Вы действительно хотите заменить номер цикла в указанных документах? Операция необратима!", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                // Needs a non-empty load, and the box must still hold exactly the text that was
                // loaded, so the update targets the documents whose cycles were shown.
                if (listGrouping == null || listGrouping.Count == 0 || tbDokList.Text != loadedDocList)
                {
                    AppLogs.MessageLog("Документы не были подгружены. Продолжение невозможно", ELogStatus.Warning, true);
                    return;
                }

                ApplicationLog.AddRecord("Пользователь запустил операцию изменения номера цикла", ELogStatus.Debug);

                // Dots become commas, so either one works as a separator in
                // AddDocNumberParameters.
                UpdateDok(tbDokList.Text.Replace('.',','), listGrouping, tbNewGrouping.Text);
                string message = "Изменение номера цикла завершено";
                ApplicationLog.AddRecord(message, ELogStatus.Debug);
                AppLogs.MessageLog(message, ELogStatus.Debug, true);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [btnGo_Click]", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Lets through only digits, commas and backspace (code 8). The trailing "|| '.'" also
        /// blocks the dot, which the first part would let through.
        /// </summary>
        private void tbDokList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != 8 || e.KeyChar == '.')
            {
                e.Handled = true;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void btnExpDate_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Вы действительно хотите заменить дату выкладки в указанных документах? Операция необратима!", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                // This checks only that listGrouping is not null. It does not compare the box
                // against loadedDocList the way btnGo_Click does.
                if (listGrouping == null)
                {
                    AppLogs.MessageLog("Документы не были подгружены. Продолжение невозможно", ELogStatus.Warning, true);
                    return;
                }

                ApplicationLog.AddRecord("Пользователь запустил операцию изменения даты выкладки", ELogStatus.Debug);

                // Drops the picker's time of day, so the date is stored at midnight.
                UpdateExpDate(tbDokList.Text.Replace('.', ','), new DateTime(dtpExpDate.Value.Year, dtpExpDate.Value.Month, dtpExpDate.Value.Day,0,0,0));
                string message = "Изменение даты выкладки завершено";
                ApplicationLog.AddRecord(message, ELogStatus.Debug);
                AppLogs.MessageLog(message, ELogStatus.Debug, true);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [btnExpDate_Click]", ELogStatus.Error, false, true);
            }
        }
    }
}
