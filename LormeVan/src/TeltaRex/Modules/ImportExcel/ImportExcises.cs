/*
 * Imports excise stamps from the rows of FImportExcel.DTViewData. Each row's alcocode is resolved
 * to a good ID through a filtered BindingSource over the database alcocode list, and its object
 * code is matched against TeltaRexData.Objects. The text of the Справка А, Справка Б and Марка
 * columns is copied into an Excises record, and columns with other headers are ignored. Rows whose
 * good and object both resolve are passed to DbManagerImportExcel.InsertEditDoc_v2. A failed
 * insert or an unresolved row is logged as a warning, and the loop moves on.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.ImportExcel
{
    class ImportExcises
    {
        static public bool InsertExcises()
        {
            BindingSource wrkGoodAlcocode = new BindingSource();
            // The alcocode list is loaded once and then filtered for each row. If the source is
            // null or the list is empty, the method returns false before reading any row.
            wrkGoodAlcocode.DataSource = DbManagerImportExcel.GetGoodAlcoCodes();
            if (wrkGoodAlcocode.DataSource == null || wrkGoodAlcocode.Count == 0)
            {
                AppLogs.MessageLog("В базе данных отсутствуют алкокода или при выгрузке возникла ошибка. Смотрите лог-файл.", ELogStatus.Warning, true);
                return false;
            }

            // This runs before the row loop, which reads TeltaRexData.Objects for the object-code
            // lookups.
            Object_v3.GetObjects();
            int i = 0;
            int rowsCount = FImportExcel.DTViewData.Rows.Count;
            foreach (DataRow dr in FImportExcel.DTViewData.Rows)
            {
                i++;
                GlobalEvent.UpdateProgress(String.Format("Обработка строки: {0} из {1}", i, rowsCount));

                Excises ex = new Excises();
                foreach (DataColumn dc in FImportExcel.DTViewData.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "Алкокод":
                            wrkGoodAlcocode.RemoveFilter();
                            // Single quotes are doubled so the alcocode stays a valid string
                            // literal in the filter expression. The previous filter is removed
                            // first so each lookup searches the whole list.
                            wrkGoodAlcocode.Filter = string.Format("Alcocode = '{0}'", dr[dc].ToString().Replace("'", "''"));
                            // Current is null when the filter matches no row.
                            if (wrkGoodAlcocode.Current == null)
                            {
                                AppLogs.MessageLog(string.Format("Не найден товар с алкокодом '{0}'", dr[dc]), ELogStatus.Warning, false);
                                // Here continue moves on to the next column, not the next row. The
                                // zero GoodID is what keeps the row out of the insert below.
                                ex.GoodID = 0; // Чтобы запись пропустилась
                                continue;
                            }
                            ex.GoodID = Convert.ToInt32(((DataRowView)wrkGoodAlcocode.Current)["GoodID"]);
                            break;
                        case "Объект (код)":
                            var currObj = Enumerable.FirstOrDefault<Object_v3>(TeltaRexData.Objects, o => o.Code == dr[dc].ToString());
                            if (currObj == null)
                            {
                                AppLogs.MessageLog(string.Format("Не найден Объект с кодом '{0}'", dr[dc]), ELogStatus.Warning, false);
                                ex.ObjectID = 0; // Чтобы запись пропустилась
                                continue;
                            }
                            ex.ObjectID = currObj.ID;
                            break;
                        case "Справка А":
                            ex.FormA = dr[dc].ToString();
                            break;
                        case "Справка Б":
                            ex.FormB = dr[dc].ToString();
                            break;
                        case "Марка":
                            ex.Excise = dr[dc].ToString();
                            break;
                    }
                }
                // Only rows where both lookups gave nonzero IDs are inserted. A row with an
                // unresolved good or object gets the same warning as a failed insert.
                if (ex.GoodID != 0 && ex.ObjectID != 0)
                {
                    if (!DbManagerImportExcel.InsertEditDoc_v2(ex))
                    {
                        AppLogs.MessageLog("Возникла ошибка при вставке марки " + ex.Excise + ".\n Смотрите лог-файл.", ELogStatus.Warning, true);
                    }
                }
                else
                {
                    AppLogs.MessageLog("Возникла ошибка при вставке марки " + ex.Excise + ".\n Смотрите лог-файл.", ELogStatus.Warning, true);
                }
            }
            // The method returns true even when some rows failed. It returns false only when the
            // alcocode list is missing or empty.
            return true;
        }
    }
}
