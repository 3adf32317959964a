/*
 * Imports a bank statement text file into the cash book, and serves the totals, printing, search,
 * date-range, partner and row-deletion handlers of the income and expense book form. The import
 * reads the file's bytes and decodes them. GetIntervals cuts the lines into document sections, and
 * GetPlatezka (with GetINN and GetComission) turns each section into a Platezka. The user reviews
 * the list in fEditBankBalance, then AddCashRecord saves each entry and mirrors it into
 * BsCashRecords. The handlers share form state: ObjectID, ObjectText, UserID, UserName,
 * currentPartner and the BsCashRecords binding source. PrintKUDIR overwrites ObjectID from the
 * object combo. GetCashSumBase and GetQuarterlySums build SQL in one of two dialects, chosen by
 * CurrentSettings_v2.DatabaseType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using LormeVan.UI.Components;
using Form = System.Windows.Forms.Form;

namespace LormeVan.TeltaRex.Modules.KUDiR
{
    /// <summary>
    /// Форма "Книга учёта доходов и расходов"
    /// </summary>
    public partial class fKUDiR : ThemeForm
    {
        /// <summary>
        /// Runs the whole import: file choice, decoding, section parsing, user review, then saving.
        /// Each payment gets one record, plus a second one for any recognised commission. Any
        /// exception is only logged, so records saved before it stay in the database and the grid.
        /// </summary>
        private void tsmiReadBankBalance_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = ofdBankBalance.ShowDialog(this);
                if (result != DialogResult.OK)
                    return;

                byte[] bytes = File.ReadAllBytes(ofdBankBalance.FileName);
                // UTF-8 decoding puts U+FFFD in place of invalid byte sequences. Its presence is
                // taken to mean the file is not UTF-8, and the same bytes are decoded again as
                // Windows-1251.
                string utf8 = Encoding.UTF8.GetString(bytes);
                string cp1251 = string.Empty;
                if (utf8.Contains("�"))
                    cp1251 = Encoding.GetEncoding(1251).GetString(bytes);
                else
                    cp1251 = utf8;

                var DictInterval = new Dictionary<int, int>();
                var ListPlatezka = new List<Platezka>();

                // On Windows NewLine is CR LF, so splitting on either character with
                // RemoveEmptyEntries accepts CRLF and bare LF files alike. Because blank lines are
                // dropped, the indexes used by GetIntervals count non-empty lines only.
                string[] masstext = cp1251.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                GetIntervals(masstext, ref DictInterval);

                // Each pair is (index of a section marker line, index of its end line), and one
                // Platezka is built for each pair.
                foreach (var item in DictInterval)
                {
                    var Platezka = new Platezka();
                    GetPlatezka(masstext, item.Key, item.Value, ref Platezka);
                    ListPlatezka.Add(Platezka);
                }

                // An empty list means no complete section was found, for example when the decoding
                // left the marker lines unmatched.
                if (ListPlatezka.Count == 0)
                {
                    AppLogs.ShowInfo("Возможно, загружаемый файл в неверной кодировке, либо в файле отсутствует необходимая информация. Продолжение загрузки невозможно");
                    return;
                }

                // The dialog receives the list by reference, and whatever the list holds after OK
                // is what gets saved; any other result discards the import.
                var fEditBankBalance = new fEditBankBalance(ref ListPlatezka);
                DialogResult result2 = fEditBankBalance.ShowDialog(this);

                if (result2 != DialogResult.OK)
                    return;

                // signText follows sign: -1 gives "Расход", any other value gives "Приход".
                // PayType 3 puts these rows in the paycard or payBank buckets of GetCashSumBase
                // rather than the cash bucket (paytype 1).
                foreach (var item in ListPlatezka)
                {
                    CashBookNewRecord CashBookNewRecord = new CashBookNewRecord
                    {
                        CashType = item.CashType,
                        DateDoc = item.Date,
                        DocUdost = string.Empty,
                        sign = item.sign,
                        PaySum = item.Sum,
                        CashTypeText = item.CashTypeText,
                        Note = $"Запись создана автоматически. Плежное поручение № {item.Number}, Назначение платежа: {item.Note}",
                        signText = item.sign == -1 ? "Расход" : "Приход",
                        ObjectText = ObjectText,
                        ObjectID = ObjectID,
                        PayType = 3,
                        PayTypeText = Resources.Lang.Картой,
                        UserOffer = 0,
                        PartnerOffer = 0
                    };

                    AddCashRecord(CashBookNewRecord);

                    // A commission becomes a separate expense with CashType 101, which
                    // GetCashSumBase sums into payBank instead of paycard. Example: a payment of
                    // 10000 whose purpose ends with "комиссия 150.00 руб" produces two records,
                    // 10000 and 150.
                    if (item.Comission != decimal.Zero)
                    {
                        CashBookNewRecord = new CashBookNewRecord
                        {
                            CashType = 101,
                            DateDoc = item.Date,
                            DocUdost = string.Empty,
                            sign = -1,
                            PaySum = item.Comission,
                            CashTypeText = "Банковская комиссия",
                            Note = $"Запись создана автоматически. Плежное поручение № {item.Number}, Назначение платежа: {item.Note}",
                            signText = "Расход",
                            ObjectText = ObjectText,
                            ObjectID = ObjectID,
                            PayType = 3,
                            PayTypeText = Resources.Lang.Картой,
                            UserOffer = 0,
                            PartnerOffer = 0,
                        };
                        AddCashRecord(CashBookNewRecord);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog($"tsmiReadBankBalance_Click(). \n{ex.Message}", ELogStatus.Error);
            }
        }

        /// <summary>
        /// Saves one record to the database, then appends the same values to BsCashRecords so the
        /// grid shows it without reloading. DocNumber is the value CashBook.GetMaxDocNumber returns
        /// for the record's cash type, used as is.
        /// </summary>
        private void AddCashRecord(CashBookNewRecord CashBookNewRecord)
        {
            int MaxDocNumber = CashBook.GetMaxDocNumber(Convert.ToInt32(CashBookNewRecord.CashType));
            var Record = new CashBook
            {
                CashType = CashBookNewRecord.CashType,
                DateDoc = CashBookNewRecord.DateDoc,
                DocNumber = MaxDocNumber,
                ObjectID = CashBookNewRecord.ObjectID,
                Sign = CashBookNewRecord.sign,
                PaySum = CashBookNewRecord.PaySum,
                Note = CashBookNewRecord.Note,
                PayType = CashBookNewRecord.PayType,
                CreatedUserID = UserID,
                UserOffer = CashBookNewRecord.UserOffer,
                PartnerOffer = CashBookNewRecord.PartnerOffer
            };
            // If the save reports failure, the grid is left untouched, so it only gains rows that
            // were saved.
            bool IsSuccess = Record.AddCashRecord(true);
            if (IsSuccess == false)
                return;

            // AddNew starts a row in the bound list and EndEdit commits it. The column names must
            // exist in the bound table, because the DataRowView indexer throws on an unknown
            // column. ID and the timestamps are read from Record after the save, while the display
            // texts come from form fields.
            DataRowView record = (DataRowView)BsCashRecords.AddNew();
            record["ID"] = Record.ID;
            record["CashType"] = Record.CashType;
            record["CashTypeText"] = CashBookNewRecord.CashTypeText;
            record["DateDoc"] = Record.DateDoc;
            record["DocNumber"] = Record.DocNumber;
            record["Sign"] = Record.Sign;
            record["SignText"] = CashBookNewRecord.signText;
            record["PaySum"] = Record.PaySum;
            record["Note"] = Record.Note;
            record["PayType"] = Record.PayType;
            record["PayTypeText"] = CashBookNewRecord.PayTypeText;
            record["CreatedUserID"] = Record.CreatedUserID;
            record["CreatedUserText"] = UserName;
            record["UserOffer"] = Record.UserOffer;
            record["UserOfferText"] = UserOfferText;
            record["PartnerOffer"] = Record.PartnerOffer;
            record["PartnerOfferText"] = partnerOfferText;
            record["ObjectID"] = Record.ObjectID;
            record["ObjectText"] = ObjectText;
            record["CreatedDateTime"] = Record.CreatedDateTime;
            record["EditedUserID"] = Record.EditedUserID;
            record["EditedUsertext"] = UserName;
            record["EditedDateTime"] = Record.EditedDateTime;
            BsCashRecords.EndEdit();
        }

        /// <summary>
        /// Scans lines Nachalo through Konec-1, so the end line itself is skipped. Each line is
        /// matched by the text before its first '='. A key that repeats overwrites the earlier
        /// value. Lines with no '=' never match a key, so their missing [1] element is never read.
        /// </summary>
        private void GetPlatezka(string[] Text, int Nachalo, int Konec, ref Platezka Platezka)
        {
            // INNorg is null when the current ObjectID or its organization is not found, and the
            // direction rules below then treat it as blank.
            var objectDict = TeltaRexData.Objects.FirstOrDefault(o => o.ID == ObjectID);
            var organization = objectDict != null ? TeltaRexData.Organizations.FirstOrDefault(o => o.ID == objectDict.OrganizationID) : null;
            string INNorg = organization?.IdentityNumber;

            for (int i = Nachalo; i < Konec; i++)
            {
                if (Text[i].Split('=')[0] == "Номер")
                    Platezka.Number = Text[i].Split('=')[1];

                if (Text[i].Split('=')[0] == "Дата")
                    if (DateTime.TryParse(Text[i].Split('=')[1], out DateTime resultDate))
                        Platezka.Date = resultDate;

                if (Text[i].Split('=')[0] == "Сумма")
                {
                    // Both ',' and '.' are replaced by the culture's decimal separator, so either
                    // form parses. Example under a ',' culture: "1500.50" becomes "1500,50" and
                    // parses to 1500.50. If parsing fails, Sum keeps its previous value.
                    char sep = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                    if (Decimal.TryParse(Text[i].Split('=')[1].Replace(',', sep).Replace('.', sep), out decimal Sum))
                        Platezka.Sum = Sum;
                }

                // GetINN rescans the whole section, so both INNs are the section's final values
                // wherever i currently is.
                GetINN(Text, Nachalo, Konec, out string INNPlatelshik, out string INNPoluchatel);
                // With organization INN X: payer X and payee Y gives sign -1, CashType 1. Payer Y
                // and payee X gives sign 1, CashType 2. Payer Y and payee Z leaves the fields
                // unchanged. With a blank INNorg, equal payer and payee INNs set nothing, and any
                // other pair gives sign 1.
                if (INNPlatelshik == INNPoluchatel || INNPlatelshik == INNorg)
                {
                    if (!String.IsNullOrWhiteSpace(INNorg))
                    {
                        Platezka.sign = -1;
                        Platezka.CashType = 1;
                        Platezka.CashTypeText = "Приход";
                    }
                }
                else if (INNPoluchatel == INNorg || String.IsNullOrWhiteSpace(INNorg))
                {
                    Platezka.sign = 1;
                    Platezka.CashType = 2;
                    Platezka.CashTypeText = "Продажа";
                }

                // Split('=')[1] keeps only the text between the first and a second '=', if the
                // purpose contains one.
                if (Text[i].Split('=')[0] == "НазначениеПлатежа")
                {
                    Platezka.Note = Text[i].Split('=')[1];
                    decimal Comission = default;
                    if (Text[i].Split('=')[1].ToLower().Contains("комиссия"))
                    {
                        // "комиссия" is eight characters, so +9 skips the word and the character
                        // after it, usually a space. The index found in the lowercased text is
                        // applied to the original text.
                        var pos = Text[i].Split('=')[1].ToLower().IndexOf("комиссия") + 9;
                        GetComission(pos, Text[i].Split('=')[1], out Comission);
                    }

                    // Comission is 0 for purposes without the word, and also when GetComission
                    // cannot parse a number.
                    Platezka.Comission = Comission;
                }
            }
        }

        /// <summary>
        /// Fills the payer and payee INNs from the section's lines; the last occurrence of each key
        /// wins. A missing key leaves an empty string, so two missing INNs compare equal in
        /// GetPlatezka.
        /// </summary>
        private void GetINN(string[] Text, int Nachalo, int Konec, out string platelshik, out string poluchatel)
        {
            platelshik = string.Empty;
            poluchatel = string.Empty;
            for (int i = Nachalo; i < Konec; i++)
            {
                if (Text[i].Split('=')[0] == "ПлательщикИНН")
                {
                    platelshik = Text[i].Split('=')[1];
                }
                else if (Text[i].Split('=')[0] == "ПолучательИНН")
                {
                    poluchatel = Text[i].Split('=')[1];
                }
            }
        }

        private void GetComission(int pos, string TextSearch, out decimal Comission)
        {
            // Takes up to eight characters starting at pos, then trims trailing spaces, dots and
            // the listed Cyrillic letters. Example: for "комиссия 150.00 руб", pos points at "1",
            // the substring is "150.00 р", and the trim leaves "150.00". A pos at or past the end
            // yields an empty string.
            string TextComission = (pos < TextSearch.Length ? TextSearch.Substring(pos, Math.Min(8, TextSearch.Length - pos)) : string.Empty)
                .TrimEnd(new char[] {' ' ,'.','й', 'Й', 'ц', 'Ц', 'у', 'У', 'к', 'К', 'е', 'Е', 'н', 'Н', 'г', 'Г', 'ш', 'Ш', 'щ', 'Щ', 'з', 'З', 'х', 'Х', 'ъ', 'Ъ', 'ф', 'Ф', 'ы', 'Ы', 'в', 'В', 'а', 'А', 'п', 'П', 'р', 'Р', 'о', 'О', 'л', 'Л', 'д', 'Д', 'ж', 'Ж', 'э', 'Э', 'я', 'Я', 'ч', 'Ч', 'с', 'С', 'м', 'М', 'и', 'И', 'т', 'Т', 'ь', 'Ь', 'б', 'Б', 'ю', 'Ю' });
            var sep = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            Decimal.TryParse(TextComission.Replace(',', sep).Replace('.', sep), out Comission);
            // Any zero result is logged as unrecognised, whether parsing failed or the text held a
            // literal zero.
            if (Comission == decimal.Zero)
                AppLogs.MessageLog($"Не удалось распознать комиссию банка. Строка [Назначение платежа]: {TextSearch}", ELogStatus.Error);
        }

        private void GetIntervals(string[] Text, ref Dictionary<int, int> DictInterval)
        {
            int Nachalo = 0, Konec = 0;
            for (int i = 0; i < Text.Length; i++)
            {
                if (Text[i] == "СекцияДокумент=Платежное поручение" || Text[i] == "СекцияДокумент=Банковский ордер")
                    Nachalo = i;

                if (Text[i] == "КонецДокумента")
                    Konec = i;

                if (Nachalo == 0 || Konec == 0 || Nachalo >= Konec)
                    continue;

                DictInterval.Add(Nachalo, Konec);
                Nachalo = 0;
                Konec = 0;
            }
        }

        private void tsmiEditCashRecord_Click(object sender, EventArgs e)
        {
            AddEditCashRecord(false, true, false);
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            GetDocs();
        }

        /// <summary>
        /// Returns per (paytype, sign) totals split into cash, card and bank-commission buckets for
        /// the given period. A zero ObjectID, userID or partnerID means no filter on that column.
        /// Callers must handle null, which is returned both when there are no rows and on any
        /// error.
        /// </summary>
        public TeltaRexBindingList<Itogi> GetCashSumBase(DateTime DateStart, DateTime DateEnd, int ObjectID, int userID, int partnerID)
        {
            try
            {
                TeltaRexBindingList<Itogi> listItogi = new TeltaRexBindingList<Itogi>();
                StringBuilder stb = new StringBuilder();

                // Type 2 uses colon parameters and COALESCE, and the other branch uses @
                // parameters, ISNULL and bracketed names. Both produce the same output columns.
                // The period filters on the creation time of the rows, not on DateDoc.
                if (CurrentSettings_v2.DatabaseType == 2)
                {
                    // The inner query spreads each paysum into one bucket. Example: paytype 3 with
                    // cashtype 2 and paysum 500 gives paycard 500, while paytype 3 with cashtype
                    // 101 and paysum 20 gives payBank 20.
                    stb.Append("SELECT paytype, sign, SUM(paynal) AS paynal, SUM(paycard) AS paycard, SUM(paybank) AS paybank FROM (SELECT paytype, sign, COALESCE(CASE WHEN paytype = 1 THEN paysum END, 0) AS paynal, COALESCE(CASE WHEN paytype <> 1 AND cashtype <> 101 THEN paysum END, 0) AS paycard, COALESCE(CASE WHEN paytype <> 1 AND cashtype = 101 THEN paysum END, 0) AS paybank FROM cashbook WHERE createddatetime >= :DateStart AND createddatetime <= :DateEnd ");
                    if (ObjectID != 0)
                        stb.Append(" AND objectid = :ObjectID");
                    if (userID != 0)
                        stb.Append(" AND createduserid = :userID");
                    if (partnerID != 0)
                        stb.Append(" AND partnerOffer = :partnerID");
                }
                else
                {
                    stb.Append("select paytype, sign, sum(paynal) as paynal, sum(paycard) as paycard, sum(payBank) payBank  from (select paytype, sign, isnull(case when paytype = 1 then paysum end, 0) as paynal, isnull(case when paytype <> 1 aND CashType<> 101 then paysum end, 0) as paycard, isnull(case when paytype <> 1 aND CashType= 101 then paysum end, 0) as payBank from cashbook WHERE [CreatedDateTime]>=@DateStart AND [CreatedDateTime]<=@DateEnd ");
                    if (ObjectID != 0)
                        stb.Append(" AND ObjectID = @ObjectID");
                    if (userID != 0)
                        stb.Append(" AND createduserid = @userID");
                    if (partnerID != 0)
                        stb.Append(" AND partnerOffer = @partnerID");
                }
                stb.Append(") tab group by paytype, sign");
                {
                    using (var dbContext = new QueryProvider())
                    {
                        using (var dbCommand = dbContext.CreateCommand(stb.ToString(), CommandType.Text))
                        {
                            // The period is widened to whole days: the start becomes midnight and
                            // the end becomes 23:59:59 of its day, whatever times were passed in.
                            // All five parameters are added whether or not their clause was
                            // appended.
                            dbCommand.AddParameter("DateStart", new DateTime(DateStart.Year, DateStart.Month, DateStart.Day, 0, 0, 0));
                            dbCommand.AddParameter("DateEnd", new DateTime(DateEnd.Year, DateEnd.Month, DateEnd.Day, 23, 59, 59));
                            dbCommand.AddParameter("ObjectID", ObjectID);
                            dbCommand.AddParameter("userID", userID);
                            dbCommand.AddParameter("partnerID", partnerID);
                            var reader = dbCommand.ExecuteReader();
                            // No rows at all gives null rather than an empty list.
                            if (!reader.Read())
                                return null;

                            do
                            {
                                var item = new Itogi
                                {
                                    Sign = Convert.ToInt32(reader["Sign"]),
                                    PayType = Convert.ToInt32(reader["paytype"]),
                                    Nal = Convert.ToDecimal(reader["paynal"]),
                                    Card = Convert.ToDecimal(reader["paycard"]),
                                    BankComission = Convert.ToDecimal(reader["payBank"])
                                };
                                listItogi.Add(item);
                            } while (reader.Read());

                            return listItogi;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [fKUDiR.GetCashSumBase]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Returns the net total (paysum times sign) for each quarter of the given year across the
        /// whole cashbook table. Example: in Q1, 1000 with sign 1 and 300 with sign -1 give 700.
        /// </summary>
        public List<Object> GetQuarterlySums(int year)
        {
            var result = new List<Object>();

            try
            {
                string sql = string.Empty;
                if (CurrentSettings_v2.DatabaseType == 2)
                {
                    // The year condition sits in the LEFT JOIN's ON clause, so all four quarters
                    // come back, with 0 for quarters without records.
                    sql = $@"WITH quarters AS (SELECT 1 AS quarter UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4) SELECT q.quarter, COALESCE(SUM(c.paysum * c.sign), 0) AS totalsum FROM quarters q LEFT JOIN cashbook c ON EXTRACT(QUARTER FROM c.createddatetime) = q.quarter AND EXTRACT(YEAR FROM c.createddatetime) = {year} GROUP BY q.quarter ORDER BY q.quarter";
                }
                else
                {
                    sql = $@"WITH Quarters AS (
    SELECT 1 AS Quarter
    UNION ALL SELECT 2
    UNION ALL SELECT 3
    UNION ALL SELECT 4
)
SELECT 
    q.Quarter,
    ISNULL(SUM(c.paysum*c.sign), 0) AS TotalSum
FROM 
    Quarters q
LEFT JOIN 
    cashbook c ON DATEPART(QUARTER, c.createddatetime) = q.Quarter AND YEAR(c.createddatetime) = {year}
GROUP BY 
    q.Quarter
ORDER BY 
    q.Quarter"; }

                using (var dbContext = new QueryProvider())
                using (var dbCommand = dbContext.CreateCommand(sql, CommandType.Text))
                using (var reader = dbCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Anonymous objects, so callers can only read Quarter and TotalSum by
                        // reflection or binding (RefreshDocks reads them through dynamic); PaySum is a float column.
                        result.Add(new { Quarter = reader.GetInt32(0), TotalSum = Convert.ToDecimal(reader.GetValue(1)) });
                    }

                    return result;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [fKUDiR.GetQuarterlySums]", ELogStatus.Error);
                // On error, the rows read before the failure are returned, possibly none, rather
                // than null.
                return result;
            }
        }

        /// <summary>
        /// The confirmation is shown before the role check, so a user with RoleID above 3 confirms
        /// first and is then refused.
        /// </summary>
        private void tsmiDeleteRow_Click(object sender, EventArgs e)
        {
            if (BsCashRecords.Current == null)
                return;

            DialogResult dr = MessageBox.Show("Вы действительно хотите удалить запись? Действие необратимо!", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes)
                return;

            if (CurrentSettings_v2.ActiveUser.RoleID > 3)
            {
                AppLogs.MessageLog("Недостаточно прав для удаления строки. Обратитесь к администратору.", ELogStatus.Error, true);
                return;
            }
            ApplicationLog.Add("Пользователь согласился на удаление строки");
            // The row's values are read for the log before Remove takes the row out of the binding
            // source.
            DataRowView record = (DataRowView)BsCashRecords.Current;
            CashBook.DelCashRecord(Convert.ToInt32(record["ID"]), true);
            ApplicationLog.AddRecord($"Запись об оплате документа удалена из базы данных. Документ № [{record["DocNumber"]}] на сумму [{record["PaySum"]}] оплаченную [{record["PayTypeText"]}] тип документа - [{record["CashTypeText"]}] ", ELogStatus.Error, "TeltaRex Commerce");
            BsCashRecords.Remove(record);
        }

        /// <summary>
        /// A right-click on a cell opens the delete menu, and a right-click on a column header
        /// opens the column-visibility menu.
        /// </summary>
        private void dgvDocuments_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            var hitTest = dgvDocuments.HitTest(e.X, e.Y);

            if (hitTest.Type == DataGridViewHitTestType.Cell)
                cmsDeleteRow.Show(Control.MousePosition);
            else if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
                cmsVisibleColumnDataGridView.Show(Control.MousePosition);
        }

        /// <summary>
        /// Gathers the organization, its tax system and the cash records for the chosen object and
        /// period into a PrintData, then previews report type 104.
        /// </summary>
        private void PrintKUDIR()
        {
            try
            {
                bool IsDesign = kchbDesigner.Checked;
                var printData = new PrintData { IsDesign = IsDesign };
                int ReportType = 104;

                // This overwrites the form's ObjectID, which the statement import and
                // AddCashRecord also use.
                ObjectID = Convert.ToInt32(kcbObject.SelectedValue);
                Object_v3 objectTemp = TeltaRexData.Objects.FirstOrDefault(o => o.ID == ObjectID);
                if (objectTemp == null)
                {
                    AppLogs.MessageLog("Не выбран объект, продолжение невозможно", ELogStatus.Error, true);
                    return;
                }

                Organization_v3 orgTemp = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == objectTemp.OrganizationID);
                if (orgTemp != null)
                    printData.Organizations.Add(orgTemp);

                var taxSystems = new DataTable("TaxSystems");
                var tsReport = new DataTable("TaxSystems");
                tsReport.Columns.Add("ID", typeof(int));
                tsReport.Columns.Add("Name");
                tsReport.Rows.Add(1, "ОСН");
                tsReport.Rows.Add(2, "УСН доход");
                tsReport.Rows.Add(3, "УСН доход-расход");
                tsReport.Rows.Add(4, "ЕНВД");
                tsReport.Rows.Add(5, "ЕСН");
                tsReport.Rows.Add(6, "Патент");
                // Example: TaxSystemID 2 leaves one row, "УСН доход". An ID with no match gives an
                // empty table with the same columns, and no organization or ID 0 gives all six
                // rows.
                if (orgTemp != null && orgTemp.TaxSystemID != 0)
                {
                    DataRow[] rows = tsReport.Select("ID = " + orgTemp.TaxSystemID);
                    taxSystems = tsReport.Clone();
                    foreach (DataRow r in rows)
                        taxSystems.Rows.Add(r.ItemArray);
                }
                else { taxSystems = tsReport.Copy(); }

                printData.dsTemp.Tables.Add(taxSystems);

                // The whole current year is printed unless kchbPrintPeriod is checked.
                var dtStart = new DateTime(DateTime.Now.Year, 1, 1);
                var dtEnd = new DateTime(DateTime.Now.Year, 12, 31);
                if (kchbPrintPeriod.Checked)
                {
                    dtStart = dtpRangeMin.Value;
                    dtEnd = dtpRangeMax.Value;
                }
                // With no partner selected, 0 is passed as the partner ID.
                int partnerID = currentPartner == null ? 0 : currentPartner.ID;
                var tCash = CashBook.GetCashRecords(dtStart, dtEnd, ObjectID, partnerID);
                printData.dsTemp.Tables.Add(tCash);
                PreviewDocumens(printData, ReportType);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog($"tsmiPrintKUDIR_Click(). \n{ex.Message}", ELogStatus.Error);
            }
        }

        private void tstbSearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(ktbSearch.Text))
                {
                    BsCashRecords.RemoveFilter();
                    return;
                }

                // Doubling single quotes keeps the text inside the filter's string literal.
                // Example: "O'Neil" becomes "O''Neil".
                string searchText = ktbSearch.Text.Replace("'", "''");
                var filterRow = new string[dgvDocuments.ColumnCount];
                // Each grid column's bound field is converted to a string and tested with LIKE,
                // and the tests are joined with OR, so a match in any column keeps the row.
                for (int i = 0; i < filterRow.Length; i++)
                    filterRow[i] = $"Convert([{dgvDocuments.Columns[i].DataPropertyName}], System.String) LIKE '%{searchText}%'";
                string filter = string.Join(" OR ", filterRow);
                BsCashRecords.Filter = filter;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [fKUDiR.tstbSearch_TextChanged]", ELogStatus.Error);
            }
        }

        /// <summary>
        /// LinkLabel tags: 10 sets today, 11 yesterday, 12 the last seven days through today. Menu
        /// item tags 1 to 4 select the matching quarter of the current year. Any other tag,
        /// including a null tag that converts to 0, changes nothing.
        /// </summary>
        private void btnkv_Click(object sender, EventArgs e)
        {
            if (sender is LinkLabel)
            {
                switch (Convert.ToInt32(((LinkLabel)sender).Tag))
                {
                    case 10:
                        dtpRangeMin.Value = DateTime.Now;
                        dtpRangeMax.Value = DateTime.Now;
                        break;
                    case 11:
                        dtpRangeMin.Value = DateTime.Now.AddDays(-1);
                        dtpRangeMax.Value = DateTime.Now.AddDays(-1);
                        break;
                    case 12:
                        dtpRangeMin.Value = DateTime.Now.AddDays(-7);
                        dtpRangeMax.Value = DateTime.Now;
                        break;
                }
            }
            else if (sender is ToolStripMenuItem)
            {
                switch (Convert.ToInt32(((ToolStripMenuItem)sender).Tag))
                {
                    case 1:
                        dtpRangeMin.Value = Convert.ToDateTime($@"{DateTime.Now.Year}-01-01");
                        dtpRangeMax.Value = Convert.ToDateTime($@"{DateTime.Now.Year}-03-31");
                        break;
                    case 2:
                        dtpRangeMin.Value = Convert.ToDateTime($@"{DateTime.Now.Year}-04-01");
                        dtpRangeMax.Value = Convert.ToDateTime($@"{DateTime.Now.Year}-06-30");
                        break;
                    case 3:
                        dtpRangeMin.Value = Convert.ToDateTime($@"{DateTime.Now.Year}-07-01");
                        dtpRangeMax.Value = Convert.ToDateTime($@"{DateTime.Now.Year}-09-30");
                        break;
                    case 4:
                        dtpRangeMin.Value = Convert.ToDateTime($@"{DateTime.Now.Year}-10-01");
                        dtpRangeMax.Value = Convert.ToDateTime($@"{DateTime.Now.Year}-12-31");
                        break;
                }
            }
        }

        private void bsaSelectPartner_Click(object sender, EventArgs e)
        {
            bool success = OpenDictionaryPartners();
            if (!success)
            {
                ktbPartner.Focus();
                ktbPartner.Select();
                return;
            }
        }

        /// <summary>
        /// Returns false on cancel, on an empty selection or on a null first item; otherwise it
        /// stores the first selected item as currentPartner, which PrintKUDIR uses as its partner
        /// filter. The cast throws if the item is not a Partner_v3.
        /// </summary>
        private bool OpenDictionaryPartners()
        {
            FDictionary fDictionary = new FDictionary(string.Empty, string.Empty, false) { TypeData = 3, TypeChange = 5 };
            DialogResult result = fDictionary.ShowDialog(this);
            if (result != DialogResult.OK)
                return false;

            if (fDictionary.selectedItems == null || fDictionary.selectedItems.Count == 0)
                return false;

            var partner = (Partner_v3)fDictionary.selectedItems[0];
            if (partner == null)
                return false;

            currentPartner = partner;
            ktbPartner.Text = partner.DisplayName;
            return true;
        }

        /// <summary>
        /// Clearing currentPartner makes PrintKUDIR pass partner ID 0.
        /// </summary>
        private void bsaRemovePartner_Click(object sender, EventArgs e)
        {
            currentPartner = null;
            ktbPartner.Text = string.Empty;
        }

        private void llOthers_Click(object sender, EventArgs e)
        {
            cmsRange.Show(Control.MousePosition);
        }

        /// <summary>
        /// Disposes the designer components container only when disposing, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
