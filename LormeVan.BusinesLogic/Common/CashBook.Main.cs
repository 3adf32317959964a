using System;
using System.Data;

// Members that the book of income and expenses (fKUDiR) uses and CashBook lacks (written from the callers).
namespace LormeVan.BusinesLogic
{
    public partial class CashBook
    {
        /// <summary>
        /// Получение записей КУДиР за период с отбором по контрагенту
        /// </summary>
        /// <param name="DateStart">Дата с</param>
        /// <param name="DateEnd">Дата по</param>
        /// <param name="ObjectID">Объект (0 - все)</param>
        /// <param name="PartnerID">Контрагент (0 - все)</param>
        /// <returns>The rows of GetCashRecords with the PartnerOffer / PartnerOfferText columns the form reads; null on a database error</returns>
        public static DataTable GetCashRecords(DateTime DateStart, DateTime DateEnd, int ObjectID, int PartnerID)
        {
            DataTable table = GetCashRecords(DateStart, DateEnd, ObjectID);
            if (table == null)
                return null;

            // The [CashBook] table keeps no partner (AddCashRecord writes none), so every record
            // has partner 0 and no partner name; a partner filter other than 0 keeps no record.
            table.Columns.Add("PartnerOffer", typeof(int)).DefaultValue = 0;
            table.Columns.Add("PartnerOfferText", typeof(string)).DefaultValue = string.Empty;
            foreach (DataRow row in table.Rows)
            {
                row["PartnerOffer"] = 0;
                row["PartnerOfferText"] = string.Empty;
            }

            if (PartnerID != 0)
                table.Rows.Clear();

            table.AcceptChanges();
            return table;
        }
    }
}
