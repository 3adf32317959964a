/*
 * Reads each row of FImportExcel.DTViewData, fills a new Partner_v3 from the columns whose headers
 * it knows, and adds that partner unless its discount cell failed to parse. Columns are matched by
 * exact header text and handled in sheet order, so one column's fallback can depend on a column
 * read earlier. A group cell is treated as a slash-separated path, and each level is resolved
 * through DbManagerImportExcel.GetGroupID under the level before it. Progress is reported once per
 * row. After all rows, one summary warning appears if any row was dropped. An exception ends the
 * import with false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.ImportExcel
{
    /// <summary>
    /// Creates partners with full details from a spreadsheet; every accepted row is added as a new
    /// partner, with no lookup of existing codes.
    /// </summary>
    class ImportPartners
    {
        /// <summary>
        /// Reads the grid through static fields, so the caller must fill FImportExcel.DTViewData
        /// first; with zero rows the loop does nothing and the method returns true without any
        /// message.
        /// </summary>
        static public bool InsertPartners()
        {
            // The try covers the whole loop, so an exception in, say, row 5 stops the import after
            // rows 1 to 4 have been added and skips the summary warning.
            try
            {
                // count_error counts bad discount cells across the whole import and only decides
                // whether the final summary warning is shown.
                int count_error = 0;
                // Declared outside the loop but used per row; any value above zero stops that
                // row's partner from being added.
                int errorcreate_error = 0;
                int i = 0;
                // Taken once for the progress text, where i starts at 1, e.g. "row 1 of 40"
                // through "row 40 of 40".
                int rowsCount = FImportExcel.DTViewData.Rows.Count;
                foreach (DataRow dr in FImportExcel.DTViewData.Rows)
                {
                    i++;
                    GlobalEvent.UpdateProgress(String.Format("Обработка строки: {0} из {1}", i, rowsCount));
                    // Reset per row so that one bad discount only drops its own row.
                    errorcreate_error = 0;
                    // A fresh partner for each row; properties whose columns are absent from the
                    // sheet keep whatever Partner_v3 starts with.
                    Partner_v3 partner = new Partner_v3();
                    // group_id serves as scratch for both "Тип партнера" and "Группа"; each case
                    // assigns it before use, so no value carries over between those columns.
                    int group_id;
                    // Used only as the loop index when walking the segments of a group path.
                    int new_groups_id;
                    // Headers that match no case label are ignored, so extra columns in the sheet
                    // do no harm.
                    foreach (DataColumn dc in FImportExcel.DTViewData.Columns)
                    {
                        switch (dc.ColumnName)
                        {
                            case "Код":
                                // Only whitespace-only cells are replaced; any other code is
                                // stored exactly as written, including leading or trailing spaces.
                                partner.Code = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? partner.GetMaxCode() : dr[dc].ToString());
                                break;
                            case "Имя":
                                // The name is copied without a blank check, so an empty cell gives
                                // an empty name; it is cut to 255 characters after the loop.
                                partner.DisplayName = dr[dc].ToString();
                                break;
                            case "Имя для печати":
                                // Falls back to the name only if "Имя" comes before this column in
                                // the sheet.
                                partner.PrintName = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? partner.DisplayName : dr[dc].ToString());
                                break;
                            case "Фактический адрес":
                                // The optional text fields share this pattern: a blank or
                                // whitespace-only cell becomes an empty string, and anything else
                                // is stored verbatim.
                                partner.Address = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Юридический адрес":
                                partner.AddressBusiness = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "ИНН":
                                partner.IdentityNumber = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "КПП":
                                partner.TaxNumber = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "ОГРН":
                                partner.RegistrationNumber = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Уникальный код":
                                partner.UniqueCode = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "М.О.Л.":
                                partner.ResponsiblePerson = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Директор":
                                partner.Director = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Бухгалтер":
                                partner.Accountant = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Телефон":
                                partner.Phone = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Email":
                                partner.Email = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Карточка №":
                                partner.CardNumber = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Банк":
                                partner.BankName = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "БИК":
                                partner.BankCode = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "SWIFT":
                                partner.BankSWIFT = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Рассчетный счет":
                                partner.BankAccount = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Корреспондентский счет":
                                partner.BankAccount2 = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "ОКПД":
                                partner.ClassifierCode = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "ОКПО":
                                partner.PublicCode = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Скидка":
                                decimal discountpartner;
                                // Only non-blank text that Decimal.TryParse rejects takes the
                                // error branch. For example, "abc" logs a warning and drops the
                                // row, "" gives discount 0, and "5" gives 5.
                                if (!String.IsNullOrWhiteSpace(dr[dc].ToString()) && !Decimal.TryParse(dr[dc].ToString(), out discountpartner))
                                {
                                    AppLogs.MessageLog("Строка со значением поля [Скидка] = [" + dr[dc].ToString() + "] не может быть импортирована. Проверьте данные.",
                                        ELogStatus.Warning, false);
                                    count_error++;
                                    errorcreate_error++;
                                    // Skips to the next column, not the next row; the row is
                                    // dropped later through errorcreate_error.
                                    continue;
                                }
                                // Convert.ToDecimal on the raw cell, which already passed TryParse
                                // above.
                                partner.Discount = String.IsNullOrWhiteSpace(dr[dc].ToString()) ? 0 : Convert.ToDecimal(dr[dc]);
                                break;
                            case "Тип партнера":
                                // Both the caption and its number are accepted, compared as exact
                                // text; for example, "Клиент" and "1" both give type 1, but " 1"
                                // with a space falls to the default.
                                switch (dr[dc].ToString())
                                {
                                    case "Универсальный":
                                    case "0": group_id = 0; break;
                                    case "Клиент":
                                    case "1": group_id = 1; break;
                                    case "Поставщик":
                                    case "2": group_id = 2; break;
                                    case "Производитель":
                                    case "3": group_id = 3; break;
                                    // Unknown partner types become 0, the same as "Универсальный".
                                    default: group_id = 0; break;
                                }
                                partner.TypeID = group_id;
                                break;
                            case "Ценовая группа":
                                // The cell holds the price group's ID; a blank or non-numeric one sets price group 2.
                                partner.PriceGroupID = int.TryParse(dr[dc].ToString(), out int priceGroupID) ? priceGroupID : 2;
                                break;
                            case "Примечание":
                                partner.Note = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                                break;
                            case "Группа":
                                // Start at 0 so the first path segment is looked up at the top
                                // level.
                                group_id = 0;
                                if (String.IsNullOrWhiteSpace(dr[dc].ToString()))
                                {
                                    // A blank group puts the partner into group 1.
                                    group_id = 1;
                                    partner.GroupID = group_id;
                                    break;
                                }
                                // Both slash kinds separate levels, e.g. "A/B\C" gives A, B, C;
                                // each segment is looked up under the previous one, and the last
                                // ID is kept.
                                dr[dc] = dr[dc].ToString().Replace("/", "\\");
                                // The cell was rewritten in DTViewData just above, so after import
                                // the grid shows the path with backslashes only.
                                string[] group_names = dr[dc].ToString().Split('\\');
                                for (new_groups_id = 0; new_groups_id < group_names.Length; new_groups_id++)
                                {
                                    // Each call passes the segment name, the group table name and
                                    // the ID from the previous step. For "A\B", A is looked up
                                    // under 0, and B is looked up under the ID returned for A.
                                    group_id = DbManagerImportExcel.GetGroupID(group_names[new_groups_id], "PartnersGroups", group_id);
                                }
                                partner.GroupID = group_id;
                                break;
                            case "Статус":
                                int status;
                                // Status is matched the same way as the partner type: the number
                                // or the caption, compared as exact text.
                                switch (dr[dc].ToString())
                                {
                                    case "1":
                                    case "Доступен":
                                        status = 1;
                                        break;
                                    case "2":
                                    case "В избранном":
                                        status = 2;
                                        break;
                                    case "3":
                                    case "Скрытый":
                                        status = 3;
                                        break;
                                    default:
                                        // Unknown status values count as 1, "Доступен".
                                        status = 1;
                                        break;
                                }
                                partner.Status = status;
                                break;
                        }
                    }

                    // Names of 255 characters or more are cut to their first 255, e.g. 300
                    // characters become 255; names shorter than 255 stay unchanged.
                    partner.DisplayName = partner.DisplayName.Length >= 255 ? partner.DisplayName.Substring(0, 255) : partner.DisplayName;
                    partner.PrintName = partner.PrintName.Length >= 255 ? partner.PrintName.Substring(0, 255) : partner.PrintName;
                    // Only a bad discount blocks a row; blank or unknown values in the other
                    // columns fall back to defaults and the row is still added.
                    if (errorcreate_error <= 0)
                    {
                        // The ID is logged before Add, so it is the value before insertion.
                        ApplicationLog.AddRecord(string.Format("Добавлен партнер ID: [{0}] Имя: [{1}] Код: [{2}]", partner.ID, partner.DisplayName, partner.Code),
                            ELogStatus.Warning, "TeltaRex. Импорт партнеров из Excel");
                        // Each partner is added inside the loop, one per row, so rows added before
                        // a later failure are not undone.
                        partner.Add();
                    }
                }
                // Shown once after all rows; it is the only message call here that passes true as
                // its last argument, while the per-row warnings pass false.
                if (count_error > 0)
                {
                    AppLogs.MessageLog("Были импортированы не все строки. Подробности в логе.", ELogStatus.Warning, true);
                }
                // Returns true even when rows were skipped; only an exception gives false.
                return true;
            }
            catch (Exception _ex)
            {
                // The exception message is logged with the method name, and the caller sees only
                // the false result.
                AppLogs.MessageLog("Method: InsertPartners\n" + _ex.Message, ELogStatus.Warning, false);
                return false;
            }
        }
    }
}
