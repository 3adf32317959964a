/*
 * Builds and reverses price-change operations. Add appends one row of operation type 101 to an
 * operations DataTable. It puts the new price in the purchase or the sale column, chosen by
 * PriceGroupId, puts the old price in the matching NotEdit column, and ends the note with the
 * price group. Undo builds reversing rows from a posted price-change document, posts them through
 * Operations.NewOperation, and only then writes the restored prices through Price_v3.ChangePrice.
 */
using System.Data;

namespace LormeVan.BusinesLogic
{

    public class OperationPriceChange
    {

        #region Attributes & Properties

        public int GoodId { get; set; }
        public int AttributeId { get; set; }
        public decimal Quantity { get; set; }
        public decimal OldPrice { get; set; }
        public decimal NewPrice { get; set; }
        public int PriceGroupId { get; set; } = 2; // значение по умолчанию - цена продажи

        #endregion

        public OperationPriceChange(int goodId) => GoodId = goodId;

        public OperationPriceChange(int goodId, int attributeId)
        {
            GoodId = goodId;
            AttributeId = attributeId;
        }

        #region Methods

        // метод добавления строки операции переоценки
        public static void Add(DataTable dtOperations, OperationData opData, OperationPriceChange priceChange, string note)
        {
            // A missing Object or Organization becomes ID 0. With no object, the document prefix
            // falls back to "101".
            var tmpObjectId = opData.Object == null ? 0 : opData.Object.ID;
            var tmpOrganizationId = opData.Organization == null ? 0 : opData.Organization.ID;

            // The note always ends with ":{PriceGroupId}" so that Undo can recover the group from
            // the text after the last colon. For note "X" and group 3, the note becomes "X, ЦГ:3".
            var noteText = string.IsNullOrWhiteSpace(note) ? $"Из товара, ЦГ:{priceChange.PriceGroupId}" 
                                                           : $"{note}, ЦГ:{priceChange.PriceGroupId}";

            var newRow = dtOperations.NewRow();
            newRow["OperType"] = 101;
            newRow["ParentDoc"] = string.Empty;
            newRow["DocPrefix"] = tmpObjectId == 0 ? "101" : opData.Object.DocPrefix;
            newRow["DocNumber"] = opData.CurrentDoc;
            newRow["PartnerID"] = 0;
            newRow["GoodID"] = priceChange.GoodId;
            newRow["ReferenceID"] = 0;
            newRow["AttributeID"] = priceChange.AttributeId;
            newRow["ObjectID"] = tmpObjectId;
            newRow["OrganizationID"] = tmpOrganizationId;
            newRow["Quantity"] = priceChange.Quantity;
            newRow["Sign"] = 0;

            // Both NotEdit columns start at 0, and only the one for the affected side receives
            // OldPrice. Undo relies on this to tell which price changed.
            newRow["PriceInNotEdit"] = 0;
            newRow["PriceOutNotEdit"] = 0;
            newRow["VatInGroupID"] = 0;
            newRow["VatInRate"] = 0;
            newRow["VatOutGroupID"] = 0;
            newRow["VatOutRate"] = 0;
            // Only EPriceGroup.PriceIn goes to the purchase side. Every other group, including the
            // default 2, writes to PriceOut.
            if (priceChange.PriceGroupId == (ushort)EPriceGroup.PriceIn)
            {
                newRow["VatIn"] = 0;               
                newRow["PriceIn"] = priceChange.NewPrice;
                newRow["VatOut"] = 0; 
                newRow["PriceOut"] = 0; 
                newRow["PriceInNotEdit"] = priceChange.OldPrice;
            }
            else
            {
                newRow["VatIn"] = 0;
                newRow["PriceIn"] = 0; 
                newRow["VatOut"] = 0; 
                newRow["PriceOut"] = priceChange.NewPrice;
                newRow["PriceOutNotEdit"] = priceChange.OldPrice;
            }      

            newRow["RoundSum"] = 0;
            newRow["Total"] = 0;
            newRow["Discount"] = 0;
            newRow["PriceFirstSupplier"] = 0;
            newRow["CurrencyID"] = 0;
            newRow["CurrencyValue"] = 0;
            // CurrentSettings_v2.ActiveUser must be set. The created and edited stamps both use
            // the document date, not the current time.
            newRow["CreatedUserID"] = CurrentSettings_v2.ActiveUser.ID;
            newRow["CreatedDateTime"] = opData.CurrentDocDate;
            newRow["EditedUserID"] = CurrentSettings_v2.ActiveUser.ID;
            newRow["EditedDateTime"] = opData.CurrentDocDate;
            newRow["EmployeeID"] = 0;
            newRow["DocInNote"] = string.Empty;
            newRow["DocInDate"] = opData.CurrentDocDate.ToShortDateString();
            newRow["Note"] = noteText;
            newRow["GUID"] = string.Empty;
            newRow["MachineName"] = System.Environment.MachineName;
            newRow["Status"] = (int)EStatus.Active;
            newRow["IsShipped"] = true;

            dtOperations.Rows.Add(newRow);
        }

        // метод отката изменений по цене товара для ц.г. P1, P2, P3, P4, P5
        public static bool Undo(Document document)
        {
            try
            {
                // если тип операции не переоценка - выходим
                if (document.OperType != ECodeOperationType.PriceChange)
                    return true;

                var objectId = document.Object == null ? 0 : document.Object.ID;                

                DataTable dtOperations = null;
                // The reversing document is numbered through Operations.MaxDocNumber for the same
                // object and type, and it is dated now rather than with the original document's
                // date.
                OperationData opData = new OperationData()
                {
                    Object = document.Object,
                    CurrentDoc = Operations.MaxDocNumber(objectId, (int)ECodeOperationType.PriceChange),
                    TypeOperation = (int)ECodeOperationType.PriceChange,
                    CurrentDocDate = System.DateTime.Now
                };

                new MethodsOperations().GetDataTableOperations(ref dtOperations);

                // список откаченных цен
                System.Collections.Generic.List<OperationPriceChange> listUndo = new System.Collections.Generic.List<OperationPriceChange>();
                // номер ц.г.
                int.TryParse(document.Note.Substring(document.Note.LastIndexOf(':') + 1), out var priceGroupId);

                // The price group comes from the text after the last ':' of the note. With no
                // colon the whole note is parsed, and a failed parse gives 0. A row with a PriceIn
                // difference is reversed on group 1. Otherwise a PriceOut difference is reversed
                // on the parsed group. Rows with neither difference are skipped.
                foreach (Operation row in document.Items)
                {
                    OperationPriceChange priceChange = new OperationPriceChange(row.GoodID, row.AttributeID);
                    priceChange.Quantity = row.Quantity;
                    if (row.PriceIn != row.PriceInNotEdit)
                    {
                        // Old and new are swapped. For example, PriceIn 120 with PriceInNotEdit
                        // 100 becomes a change back to 100.
                        priceChange.OldPrice = row.PriceIn;
                        priceChange.NewPrice = row.PriceInNotEdit;
                        priceChange.PriceGroupId = 1;
                    }
                    else if (row.PriceOut != row.PriceOutNotEdit)
                    {
                        priceChange.OldPrice = row.PriceOut;
                        priceChange.NewPrice = row.PriceOutNotEdit;
                        priceChange.PriceGroupId = priceGroupId;
                    }
                    else
                        continue;

                    // Prices are changed only after the reversing rows have been posted, so a
                    // failed posting returns false with no price changed.
                    listUndo.Add(priceChange);

                    // добавляем строку документа
                    Add(dtOperations, opData, priceChange, "Откат переоценки");
                }

                // проводим документ
                if (!Operations.NewOperation(dtOperations))
                    return false;

                // изменяем цену товара
                foreach (var priceChange in listUndo)
                {
                    Price_v3.ChangePrice(priceChange.GoodId, priceChange.NewPrice, priceChange.PriceGroupId, -1, string.Empty, priceChange.AttributeId);
                }

                return true;
            }
            catch (System.Exception ex)
            {
                // Exceptions, such as a null Note, are logged at Information level and reported as
                // false. Prices already changed before the exception stay changed.
                AppLogs.MessageLog(ex, "Method [OperationPriceChange.Undo]", ELogStatus.Information);
                return false;
            }
        }

        #endregion

    }

}
