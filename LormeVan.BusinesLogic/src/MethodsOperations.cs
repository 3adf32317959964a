/*
 * Builds and fills the in-memory tables that carry a document's operation rows to the server, and
 * the receipt detail rows used for printing. It also holds helpers for totals, VAT, rounding,
 * moving to an existing row, excise marks and alcohol sale times. Callers first create the empty
 * schemas with GetDataTableOperations and GetDataTableDetails, then append rows through
 * AddRowTableOperations and AddRowDetails, whose column names must match those schemas.
 * AddRowTableOperations takes the running RoundSum by ref and zeroes it, so only the first row
 * written after a rounding amount carries it. The AddRowProduction overloads expand set goods into
 * production rows, and the recursive one adjusts cached store quantities as it walks nested
 * components.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic {
    public partial class MethodsOperations {
        /// <summary>
        ///     Метод возвращает таблицу источник для передачи данных на сервер
        ///     </summary>
        public void GetDataTableOperations(ref DataTable dtOperations) {
            // The ref argument is replaced by a new table, so any table the caller passed in is
            // dropped rather than cleared. AddRowTableOperations writes its values by these column
            // names, and assigning to a name missing from this schema throws at run time.
            dtOperations = new DataTable {TableName = "Operations"};
            dtOperations.Columns.Add("OperType", typeof(int));
            dtOperations.Columns.Add("ParentDoc", typeof(string));
            dtOperations.Columns.Add("DocPrefix", typeof(string));
            dtOperations.Columns.Add("DocNumber", typeof(int));
            dtOperations.Columns.Add("PartnerID", typeof(int));
            dtOperations.Columns.Add("GoodID", typeof(int));
            dtOperations.Columns.Add("ReferenceID", typeof(int));
            dtOperations.Columns.Add("PrintName", typeof(string));
            dtOperations.Columns.Add("AttributeID", typeof(int));
            // No type is given, so this column is a string column and op.AttributeValue is stored
            // as text.
            dtOperations.Columns.Add("AttributeValue");
            dtOperations.Columns.Add("ObjectID", typeof(int));
            dtOperations.Columns.Add("Quantity", typeof(decimal));
            dtOperations.Columns.Add("Sign", typeof(int));
            dtOperations.Columns.Add("PriceIn", typeof(decimal));
            dtOperations.Columns.Add("PriceOut", typeof(decimal));
            dtOperations.Columns.Add("PriceOutNotEdit", typeof(decimal));
            dtOperations.Columns.Add("Discount", typeof(double));
            dtOperations.Columns.Add("VatIn", typeof(decimal));
            dtOperations.Columns.Add("VatOut", typeof(decimal));
            dtOperations.Columns.Add("RoundSum", typeof(decimal));
            dtOperations.Columns.Add("CurrencyID", typeof(int));
            dtOperations.Columns.Add("CurrencyValue", typeof(double));
            dtOperations.Columns.Add("CreatedUserID", typeof(int));
            dtOperations.Columns.Add("CreatedDateTime", typeof(DateTime));
            dtOperations.Columns.Add("EditedUserID", typeof(int));
            dtOperations.Columns.Add("EditedDateTime", typeof(DateTime));
            dtOperations.Columns.Add("EmployeeID", typeof(int));
            dtOperations.Columns.Add("DocInNote", typeof(string));
            // DocInDate is text; AddRowTableOperations fills it with a culture-dependent short
            // date string, not a DateTime.
            dtOperations.Columns.Add("DocInDate", typeof(string));
            dtOperations.Columns.Add("Note", typeof(string));
            dtOperations.Columns.Add("GUID", typeof(string));
            dtOperations.Columns.Add("MachineName", typeof(string));
            dtOperations.Columns.Add("Status", typeof(int));
            // The row fields OperationHelper fills besides those above (of them only Total is bulk-copied).
            dtOperations.Columns.Add("Total", typeof(decimal));
            // AddRowTableOperations assigns none of the columns from Total onward, so in its rows
            // they hold DBNull unless other code fills them later.
            dtOperations.Columns.Add("OrganizationID", typeof(int));
            dtOperations.Columns.Add("PriceInNotEdit", typeof(decimal));
            dtOperations.Columns.Add("PriceFirstSupplier", typeof(decimal));
            dtOperations.Columns.Add("VatInGroupID", typeof(int));
            dtOperations.Columns.Add("VatInRate", typeof(decimal));
            dtOperations.Columns.Add("VatOutGroupID", typeof(int));
            dtOperations.Columns.Add("VatOutRate", typeof(decimal));
            dtOperations.Columns.Add("IsShipped", typeof(bool));
        }

        /// <summary>
        ///     Возвращает таблицу источник для передачи данных на сервер
        /// </summary>
        public void GetDataTableDetails(ref DataSet dsDetails) {
            // The data set and its single table both use the name Details. AddRowDetails looks the
            // table up by that name through opData.dsDetails, so renaming it breaks row creation.
            dsDetails = new DataSet("Details");
            dsDetails.Tables.Add("Details");
            dsDetails.Tables["Details"].Columns.Add("GoodID", typeof(int));
            // Columns added without a type, such as Code, Mark, GTIN and Serial, are string
            // columns. AddRowDetails writes empty strings into several of them as defaults.
            dsDetails.Tables["Details"].Columns.Add("Code");
            dsDetails.Tables["Details"].Columns.Add("GoodBarcode");
            dsDetails.Tables["Details"].Columns.Add("GoodDescription");
            dsDetails.Tables["Details"].Columns.Add("PrintName");
            dsDetails.Tables["Details"].Columns.Add("PositionNote");
            // Prices here are double, while the operations table uses decimal for the same names.
            dsDetails.Tables["Details"].Columns.Add("PriceOut", typeof(double));
            dsDetails.Tables["Details"].Columns.Add("PriceOutNotEdit", typeof(double));
            dsDetails.Tables["Details"].Columns.Add("Discount", typeof(double));
            dsDetails.Tables["Details"].Columns.Add("Quantity", typeof(double));
            dsDetails.Tables["Details"].Columns.Add("Department", typeof(int));
            dsDetails.Tables["Details"].Columns.Add("VatGroupCode", typeof(int));
            dsDetails.Tables["Details"].Columns.Add("TypeGoodFPID", typeof(int));
            // NotPrint, TaxSystem, Volume and CodeAP are set by AddRowDetails only when the good
            // has a matching property row; otherwise they stay DBNull.
            dsDetails.Tables["Details"].Columns.Add("TaxSystem", typeof(int));
            dsDetails.Tables["Details"].Columns.Add("Volume", typeof(double));
            dsDetails.Tables["Details"].Columns.Add("NotPrint", typeof(bool));
            dsDetails.Tables["Details"].Columns.Add("PropertyType");
            dsDetails.Tables["Details"].Columns.Add("CodeAP");
            dsDetails.Tables["Details"].Columns.Add("Mark");
            dsDetails.Tables["Details"].Columns.Add("GTIN");
            dsDetails.Tables["Details"].Columns.Add("Serial");
            dsDetails.Tables["Details"].Columns.Add("AgentType");
            dsDetails.Tables["Details"].Columns.Add("SupplierName");
            dsDetails.Tables["Details"].Columns.Add("SupplierIdentity");
            dsDetails.Tables["Details"].Columns.Add("SupplierPhone");
            dsDetails.Tables["Details"].Columns.Add("GroupID", typeof(int));
        }

        /// <summary>
        ///     Метод добавляет в таблицу источник строку для отправки на сервер
        /// </summary>
        public void AddRowTableOperations(DataTable dtOperations, ref decimal RoundSum, OperationData opData, Operation op, int Doc,
            decimal Quantity, int Sign = 0, string Note = ""
        ) {
            // Takes the operation type, object, prefix, partner, date, current document and
            // employee from opData. It passes GoodID 0 so op.GoodID is used, and forwards opData
            // so that its ParentDoc, GUID and note fields reach the row. ChangePriceIn and Status
            // keep their defaults.
            AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, opData.TypeOperation, opData.Object.ID, Quantity, opData.Object.DocPrefix,
                opData.Partner.ID, opData.CurrentDocDate, 0, Sign, opData.CurrentDoc, opData.EmployeeID, Note, opData);
        }

        /// <summary>
        ///     Метод добавляет в таблицу источник строку для отправки на сервер
        /// </summary>
        public void AddRowTableOperations(DataTable dtOperations, ref decimal RoundSum, Operation op, int Doc, int OperType, int ObjectID, decimal Quantity,
            string ObjectDocPrefix, int PartnerID,
            DateTime CurrentDocDate, int GoodID = 0, int Sign = 0, int CurrentDoc = 0, int EmployeeID = 0, string Note = "", OperationData opData = null,
            bool ChangePriceIn = true, int Status = 1
        ) {
            // The row gets the schema of dtOperations, but it is attached only by Rows.Add at the
            // end, so an exception while filling it leaves the table unchanged.
            var newRow = dtOperations.NewRow();

            newRow["OperType"] = OperType;
            // Without opData, a minimal OperationData is built from the arguments, so ParentDoc
            // refers to the current document and DocInDate to the document date. GUID and
            // DocInNote then take whatever values a new OperationData starts with.
            if (opData == null)
                opData = new OperationData {
                    BaseOperType = OperType,
                    BaseDocNumber = CurrentDoc,
                    DocInDate = CurrentDocDate,
                    MachineName = Environment.MachineName
                };
            else
                opData.MachineName = string.IsNullOrWhiteSpace(opData.MachineName) ? Environment.MachineName : opData.MachineName;

            switch ((ECodeOperationType)OperType) {
                // For price changes, ParentDoc always uses CurrentDoc rather than
                // opData.BaseDocNumber, so it is built even when no base document is set. When
                // opData was null, BaseOperType here equals OperType.
                case ECodeOperationType.PriceChange:
                    newRow["ParentDoc"] = string.Format("{0}-{1}-{2}", opData.BaseOperType, ObjectDocPrefix, CurrentDoc);
                    // ChangePriceIn picks which side the row revises. True stores the new purchase
                    // price in PriceIn, the previous one (GoodLastPriceIn) in PriceOutNotEdit, and
                    // a zero sale price. False stores the sale prices and a zero PriceIn.
                    if (ChangePriceIn) {
                        newRow["PriceIn"] = op.PriceIn;
                        newRow["PriceOut"] = 0;
                        newRow["PriceOutNotEdit"] = op.GoodLastPriceIn;
                    } else {
                        newRow["PriceIn"] = 0;
                        newRow["PriceOut"] = op.PriceOut;
                        newRow["PriceOutNotEdit"] = op.PriceOutNotEdit;
                    }

                    break;
                default:
                    // ParentDoc is BaseOperType, prefix and base document joined by hyphens:
                    // BaseOperType 2, prefix A and BaseDocNumber 15 give 2-A-15. When
                    // BaseDocNumber is 0 or negative it is an empty string.
                    newRow["ParentDoc"] = opData.BaseDocNumber > 0 ? string.Format("{0}-{1}-{2}", opData.BaseOperType, ObjectDocPrefix, opData.BaseDocNumber) : string.Empty;
                    newRow["PriceIn"] = op.PriceIn;
                    newRow["PriceOut"] = op.PriceOut;
                    newRow["PriceOutNotEdit"] = op.PriceOutNotEdit;
                    break;
            }

            newRow["DocPrefix"] = ObjectDocPrefix;
            newRow["DocNumber"] = Doc;
            newRow["PartnerID"] = PartnerID;
            // A nonzero GoodID argument overrides op.GoodID. The second AddRowProduction uses this
            // to write component rows while keeping the set's operation for prices and names.
            newRow["GoodID"] = GoodID == 0 ? op.GoodID : GoodID;
            // op.Good is dereferenced here, so op must carry a Good object even when GoodID is
            // overridden.
            newRow["ReferenceID"] = op.Good.RecipeID;
            newRow["PrintName"] = op.DisplayName;
            newRow["AttributeID"] = op.AttributeID;
            newRow["AttributeValue"] = op.AttributeValue;
            newRow["ObjectID"] = ObjectID;
            newRow["Quantity"] = Quantity;
            newRow["Sign"] = Sign;
            newRow["Discount"] = op.Discount;
            newRow["VatIn"] = op.VatIn;
            newRow["VatOut"] = op.VatOut;
            // RoundSum is written as it stands. Because it is reset after Rows.Add, a second call
            // with the same variable writes 0.
            newRow["RoundSum"] = RoundSum;
            newRow["CurrencyID"] = op.CurrencyID;
            newRow["CurrencyValue"] = op.CurrencyValue;
            // The created and edited fields both get the active user and the document date, not
            // the current clock time.
            newRow["CreatedUserID"] = CurrentSettings_v2.ActiveUserID;
            newRow["CreatedDateTime"] = CurrentDocDate;
            newRow["EditedUserID"] = CurrentSettings_v2.ActiveUserID;
            newRow["EditedDateTime"] = CurrentDocDate;
            newRow["EmployeeID"] = EmployeeID;
            newRow["DocInNote"] = opData.DocInNote;
            // ToShortDateString follows the current culture, so the stored text format depends on
            // the machine's regional settings.
            newRow["DocInDate"] = opData.DocInDate.ToShortDateString();
            newRow["Note"] = Note;
            newRow["GUID"] = opData.GUID;
            newRow["MachineName"] = opData.MachineName;
            newRow["Status"] = Status;

            dtOperations.Rows.Add(newRow);
            // Zeroing through the ref parameter hands the rounding amount to exactly one row. With
            // RoundSum 0.03 on the first call, that row gets 0.03 and every later call writes 0
            // until the caller sets a new amount.
            RoundSum = 0;
        }

        /// <summary>
        ///     Метод добавляет строку в источник BindingSource для отображения данных, необходимых для печати чека или документа
        /// </summary>
        public void AddRowPrintData(ref BindingSource bsMDC, Operation op, int Doc, int OperType, int ObjectID, decimal Quantity,
            string ObjectDocPrefix, int PartnerID, DateTime CurrentDocDate, int EmployeeID = 0, string Note = "", int Status = 1
        ) {
            // AddNew appends a row and makes it Current, so every following assignment goes to
            // that new row; Current must be a DataRowView or the casts fail. Sign always comes
            // from OperType with the fixed third argument 1. VAT values are rounded to two places.
            // DocInNote and GUID get empty strings, and MachineName gets this computer's name.
            bsMDC.AddNew();
            ((DataRowView) bsMDC.Current)["OperType"] = OperType;
            ((DataRowView) bsMDC.Current)["DocPrefix"] = ObjectDocPrefix;
            ((DataRowView) bsMDC.Current)["DocNumber"] = Doc;
            ((DataRowView) bsMDC.Current)["PartnerID"] = PartnerID;
            ((DataRowView) bsMDC.Current)["GoodID"] = op.GoodID;
            ((DataRowView) bsMDC.Current)["AttributeID"] = op.AttributeID;
            ((DataRowView) bsMDC.Current)["ObjectID"] = ObjectID;
            ((DataRowView) bsMDC.Current)["Quantity"] = op.Quantity;
            ((DataRowView) bsMDC.Current)["Sign"] = GetSign.SignDoc(OperType, 0, 1);
            ((DataRowView) bsMDC.Current)["PriceIn"] = op.PriceIn;
            ((DataRowView) bsMDC.Current)["PriceOut"] = op.PriceOut;
            ((DataRowView) bsMDC.Current)["PriceOutNotEdit"] = op.PriceOutNotEdit;
            ((DataRowView) bsMDC.Current)["Discount"] = op.Discount;
            ((DataRowView) bsMDC.Current)["VatIn"] = Math.Round(op.VatIn, 2);
            ((DataRowView) bsMDC.Current)["VatOut"] = Math.Round(op.VatOut, 2);
            ((DataRowView) bsMDC.Current)["CurrencyID"] = op.CurrencyID;
            ((DataRowView) bsMDC.Current)["CurrencyValue"] = op.CurrencyValue;
            ((DataRowView) bsMDC.Current)["CreatedUserID"] = CurrentSettings_v2.ActiveUserID;
            ((DataRowView) bsMDC.Current)["CreatedDateTime"] = CurrentDocDate;
            ((DataRowView) bsMDC.Current)["EditedUserID"] = CurrentSettings_v2.ActiveUserID;
            ((DataRowView) bsMDC.Current)["EditedDateTime"] = CurrentDocDate;
            ((DataRowView) bsMDC.Current)["EmployeeID"] = EmployeeID;
            ((DataRowView) bsMDC.Current)["DocInNote"] = string.Empty;
            ((DataRowView) bsMDC.Current)["DocInDate"] = CurrentDocDate.ToShortDateString();
            ((DataRowView) bsMDC.Current)["Note"] = Note;
            ((DataRowView) bsMDC.Current)["GUID"] = string.Empty;
            ((DataRowView) bsMDC.Current)["MachineName"] = Environment.MachineName;
            ((DataRowView) bsMDC.Current)["Status"] = Status;
        }

        /// <summary>
        ///     Метод добавляет строку
        /// </summary>
        public void AddRowDetails(Operation op, BindingSource bsGoodProperty, ref bool IsNotPrintGood, OperationData opData, Operation.MarksGood opMark = null,
            decimal? quantity = null
        ) {
            // The row is built against the Details table of opData.dsDetails, so that data set
            // must already exist with the GetDataTableDetails schema. The row is added only at the
            // end.
            var newRow = opData.dsDetails.Tables["Details"].NewRow();
            newRow["GoodID"] = op.GoodID;
            newRow["Code"] = op.Code;
            newRow["GoodBarcode"] = op.Good.Barcode;
            newRow["GoodDescription"] = op.Good.Description;
            // A negative quantity argument marks a refused position: its print name gets the
            // [ОТКАЗ] prefix, and the negative quantity is stored as given.
            var prefix = quantity != null && quantity < 0 ? "[ОТКАЗ] " : string.Empty;
            // A non-blank attribute value is appended after a space: print name Tea with attribute
            // 100g gives Tea 100g.
            newRow["PrintName"] = string.IsNullOrWhiteSpace(op.AttributeValue) ? prefix + op.PrintName : prefix + op.PrintName + " " + op.AttributeValue;
            // PriceOut is the unit price after the percentage discount, rounded half away from
            // zero. For example, 99.99 with discount 10 gives 99.99 - 9.999 = 89.991, stored as
            // 89.99.
            newRow["PriceOut"] = Math.Round(op.PriceOut - (op.PriceOut / 100 * op.Discount), 2, MidpointRounding.AwayFromZero);
            newRow["Discount"] = op.Discount;
            newRow["PriceOutNotEdit"] = op.PriceOutNotEdit;
            // An explicit quantity overrides op.Quantity, but a mark passed in later forces the
            // quantity to 1 anyway.
            newRow["Quantity"] = quantity ?? op.Quantity;
            newRow["Department"] = 0;
            newRow["VatGroupCode"] = op.VatGroupCode;
            // A zero TypeGoodFPID is written as 1, so this column never holds 0.
            newRow["TypeGoodFPID"] = op.TypeGoodFPID == 0 ? 1 : op.TypeGoodFPID;
            // Empty defaults are written so these columns are not DBNull when the good has no
            // matching property or mark.
            newRow["PropertyType"] = string.Empty;
            newRow["Mark"] = string.Empty;
            newRow["GTIN"] = string.Empty;
            newRow["Serial"] = string.Empty;
            newRow["PositionNote"] = op.Note;

            // Supplier fields are filled only when the position has a partner; otherwise they stay
            // DBNull.
            if (op.Partner != null) {
                newRow["AgentType"] = "64";
                newRow["SupplierName"] = op.Partner.PrintName;
                newRow["SupplierIdentity"] = op.Partner.IdentityNumber;
                newRow["SupplierPhone"] = op.Partner.Phone;
            }

            newRow["GroupID"] = op.GroupID;
            
            // The filter and sort change the shared bsGoodProperty view and are not restored
            // afterward, so later users of that binding source see only this good's properties.
            bsGoodProperty.Filter = string.Format("GoodID={0}", op.GoodID);
            bsGoodProperty.Sort = "TypeID";

            // Only property types 10, 11, 12, 14 and 15 are read, and any other TypeID is ignored.
            // If a type appears more than once, the last row in the sorted view wins.
            foreach (DataRowView item in bsGoodProperty)
                switch ((int) item["TypeID"]) {
                    case 10:
                        newRow["PropertyType"] = item["Value"].ToString();
                        break;

                    case 11:
                        // Both comma and period are replaced by CurrentSettings_v2.Separator
                        // before parsing. If parsing still fails, TryParse leaves Volume at 0, and
                        // that 0 is stored.
                        double.TryParse(item["Value"].ToString().Replace(",", CurrentSettings_v2.Separator).Replace(".", CurrentSettings_v2.Separator),
                            out var Volume);
                        newRow["Volume"] = Volume;
                        break;

                    case 12:
                        // An unparseable value is stored as 0 rather than raising an error.
                        double.TryParse(item["Value"].ToString(), out var CodeAP);
                        newRow["CodeAP"] = CodeAP;
                        break;

                    case 14:
                        newRow["NotPrint"] = Convert.ToBoolean(item["Value"]);
                        // IsNotPrintGood is only ever set to true here, never reset, so across
                        // several calls it reports whether any good was flagged. The caller must
                        // clear it beforehand.
                        if ((bool) newRow["NotPrint"]) IsNotPrintGood = true;

                        break;

                    case 15:
                        // The tax system is chosen in order. The organization's own TaxSystemID is
                        // used when nonzero, otherwise the property value. Then
                        // opData.SelectedTaxSystem, when nonzero, replaces both.
                        newRow["TaxSystem"] = opData.Organization.TaxSystemID == 0 ? item["Value"].ToString() : opData.Organization.TaxSystemID.ToString();
                        newRow["TaxSystem"] = opData.SelectedTaxSystem == 0 ? (int) newRow["TaxSystem"] : opData.SelectedTaxSystem;
                        break;
                }

            if (opMark != null) {
                // The box multiplier defaults to 10 and is replaced by the good's Ratio only when
                // that ratio is greater than 1. Ratio 20 gives 20, while Ratio 1 keeps 10.
                var ratio = new decimal(10);
                if (op.Good != null && op.Good.Ratio > decimal.One) ratio = op.Good.Ratio;

                // For box mark codes, PriceOut becomes the undiscounted unit price times the
                // multiplier, with no rounding: 5.00 times 20 gives 100.00. Every other code type
                // keeps the same discounted price as above.
                switch (MarkProduction.GetCodeType(opMark.Mark)) {
                    case EMarkCodeType.MarkBoxNotSymbol:
                    case EMarkCodeType.MarkBox:
                        newRow["PriceOut"] = op.PriceOut * ratio;
                        break;

                    default:
                        newRow["PriceOut"] = Math.Round(op.PriceOut - (op.PriceOut / 100 * op.Discount), 2, MidpointRounding.AwayFromZero);
                        break;
                }

                // Each marked item is one unit. The mark string is stored with its GTIN and serial
                // split out by MarkProduction, and Quantity is set to 1 regardless of op.Quantity
                // or the quantity argument.
                newRow["Mark"] = opMark.Mark;
                newRow["GTIN"] = MarkProduction.GetGTIN(opMark.Mark);
                newRow["Serial"] = MarkProduction.GetSerial(opMark.Mark);
                newRow["Quantity"] = 1;
            }

            opData.dsDetails.Tables["Details"].Rows.Add(newRow);
        }

        /// <summary>
        ///     Метод осуществляет перемещение в позицию вставленного товара, если такой товар уже есть в списке позиций
        /// </summary>
        public void GroupRowDisplay(BindingSource bsOperation, int GoodID, int AttributeID, out bool isHaveGood, string SearchText, string weightBarcode) {
            // isHaveGood is cleared first, so every early return reports that no existing row was
            // selected.
            isHaveGood = false;
            // Grouping is off when RowGroupByDisplay is 0. A search text starting with = also
            // skips the lookup.
            if (CurrentSettings_v2.RowGroupByDisplay == 0) return;
            if (SearchText.Length > 0 && SearchText.Substring(0, 1).Contains("=")) return;
            // With setting 2, a weight barcode containing w is never grouped, so the caller sees
            // isHaveGood false for it.
            if (weightBarcode.Contains("w") && CurrentSettings_v2.RowGroupByDisplay == 2) return;

            var position = 0;
            // The counter follows enumeration order and is used as the CurrencyManager position.
            // The first row with the same GoodID and AttributeID is selected, and the search stops
            // there.
            foreach (Operation row in bsOperation) {
                if (row.GoodID == GoodID && row.AttributeID == AttributeID) {
                    bsOperation.CurrencyManager.Position = position;
                    isHaveGood = true;
                    return;
                }

                position++;
            }
        }

        /// <summary>
        ///     Метод осуществляет перемещение в позицию вставленного товара, если такой товар уже есть в списке позиций
        /// </summary>
        public void GroupRowDisplay_v2(BindingSource bsOperation, Good_v2 good, out bool isHaveGood, string searchText = "") {
            isHaveGood = false;
            if (CurrentSettings_v2.RowGroupByDisplay == 0) return;
            if (searchText.Length > 0 && searchText.Substring(0, 1).Contains("=")) return;
            // Unlike the first overload, the weight check reads the good's own Barcode.
            if (good.Barcode.Contains("w") && CurrentSettings_v2.RowGroupByDisplay == 2) return;

            // The list is copied to a List<Operation> and the first row matching the good's ID and
            // attribute is taken. IndexOf then maps that object back to its position in the
            // binding source.
            var finded = bsOperation.List.OfType<Operation>().ToList().Find(f => f.GoodID == good.ID && f.AttributeID == good.AttributeID);
            if (finded == null) return;

            var position = bsOperation.IndexOf(finded);
            bsOperation.Position = position;
            isHaveGood = true;
        }

        /// <summary>
        ///     Метод осуществляет перемещение в позицию вставленного товара, если такой товар уже есть в списке позиций
        /// </summary>
        public void GroupRowDisplay(BindingSource bsOperation, Good_v2 good, out bool isHaveGood, string searchText = "", bool isGrouping = true) {
            isHaveGood = false;
            if (CurrentSettings_v2.RowGroupByDisplay == 0) return;
            // isGrouping lets the caller turn the lookup off for a single call. This overload has
            // no weight barcode check.
            if (!isGrouping) return;
            if (searchText.Length > 0 && searchText.Substring(0, 1).Contains("=")) return;

            var position = 0;
            foreach (Operation row in bsOperation) {
                // The comparison goes through row.Good, so every row in the list must have a Good
                // object.
                if (row.Good.ID == good.ID && row.Good.AttributeID == good.AttributeID) {
                    bsOperation.CurrencyManager.Position = position;
                    isHaveGood = true;
                    return;
                }

                position++;
            }
        }

        /// <summary>
        ///     Метод осуществляет расчет суммы по товару с учетом скидки.
        /// </summary>
        public decimal CalcTotalWithDiscount(BindingSource bsCurrentOperation) {
            var Total = decimal.Zero;

            // Reads the current row of the binding source; a null or non-Operation Current throws.
            var item = (Operation) bsCurrentOperation.Current;

            // Rounding happens twice, first on the discounted unit price and then on the line
            // total. For example, 99.99 with 10 percent gives a unit price of 89.99, and quantity
            // 3 gives 269.97.
            var SumTemp = Math.Round(item.PriceOut - (item.PriceOut / 100 * item.Discount), 2, MidpointRounding.AwayFromZero);
            var TotalTemp = SumTemp * item.Quantity;
            Total = Math.Round(TotalTemp, 2, MidpointRounding.AwayFromZero);
            return Total;
        }

        /// <summary>
        ///     Метод осуществляет расчет суммы по товару с учетом скидки.
        /// </summary>
        public decimal CalcTotalWithDiscount(decimal Price, decimal Discount, decimal Quantity) {
            var Total = decimal.Zero;
            // Uses the same two-step rounding as the BindingSource overload. Price 10.005 with no
            // discount rounds away from zero to 10.01, and quantity 0.5 then gives 5.005, stored
            // as 5.01.
            var SumTemp = Math.Round(Price - (Price / 100 * Discount), 2, MidpointRounding.AwayFromZero);
            var TotalTemp = SumTemp * Quantity;
            Total = Math.Round(TotalTemp, 2, MidpointRounding.AwayFromZero);
            return Total;
        }

        /// <summary>
        ///     Метод урезает число до кол-ва знаков после запятой без учета округления
        /// </summary>
        public static decimal TruncateDecimal(decimal value, int precision) {
            // Digits past the given precision are dropped toward zero: 1.239 at precision 2 gives
            // 123.9, then 123, then 1.23, and -1.239 gives -1.23. A step or product beyond the
            // decimal range throws an OverflowException.
            var step = (decimal) Math.Pow(10, precision);
            var tmp = Math.Truncate(step * value);
            return tmp / step;
        }

        /// <summary>
        ///     Метод осуществляет расчет суммы входного НДС
        /// </summary>
        public decimal CalcVatInSum(BindingSource bsCurrentOperation) {
            var VatInSum = decimal.Zero;

            var item = (Operation) bsCurrentOperation.Current;
            // The result is PriceIn with the included VAT share removed: 120 at VatValue 20 gives
            // 120 - 2400/120 = 100. Math.Round with two places uses the default to-even midpoint
            // rule.
            VatInSum = Math.Round(item.PriceIn - item.PriceIn * item.VatValue / (100 + item.VatValue), 2);
            return VatInSum;
        }

        /// <summary>
        ///     Метод осуществляет расчет суммы исходящего НДС
        /// </summary>
        public decimal CalcVatOutSum(BindingSource bsCurrentOperation) {
            var VatOutSum = decimal.Zero;

            var item = (Operation) bsCurrentOperation.Current;
            // Applies the same formula to PriceOut, so at VatValue 0 the result is just PriceOut
            // rounded to two places.
            VatOutSum = Math.Round(item.PriceOut - item.PriceOut * item.VatValue / (100 + item.VatValue), 2);
            return VatOutSum;
        }

        /// <summary>
        ///     Метод осуществляет расчет суммы НДС
        /// </summary>
        public static decimal CalcVat(decimal Price, decimal VatValue) {
            // Static form of the same formula: Price 110 with VatValue 10 gives 110 - 1100/110 =
            // 100. A VatValue of -100 makes the divisor zero and throws DivideByZeroException.
            var VatSum = Math.Round(Price - Price * VatValue / (100 + VatValue), 2);
            return VatSum;
        }

        /// <summary>
        ///     Метод округляет число в большую сторону до заданного кол-ва знаков после запятой
        /// </summary>
        public decimal RoundUp(decimal number, int digits) {
            // Rounds toward positive infinity. For 2 digits, 1.231 gives 123.1, then 124, then
            // 1.24, while -1.239 gives -123.9, then -123, then -1.23.
            var d = Convert.ToDecimal(Math.Pow(10, digits));
            return Math.Ceiling(number * d) / d;
        }

        /// <summary>
        ///     Метод ищет в операциях указанную марку на проведенных позициях
        /// </summary>
        public bool IsExistMarkCurrentOperation(BindingSource bsCurrentOperation, string Code) {
            // Scans every position, skipping rows without marks. It returns true as soon as any
            // mark's Value equals Code under ordinal, case-sensitive string equality.
            foreach (Operation item in bsCurrentOperation) {
                if (item.Marks == null || item.Marks.Count == 0) continue;
                if (item.Marks.FindAll(p => p.Value == Code).Count > 0) return true;
            }

            return false;
        }

        /// <summary>
        ///     Метод ищет в операциях указанную марку с учетом её состояния
        /// </summary>
        public bool IsExistMarkOperations(BindingSource bsExcises, string Code) {
            // Find searches the Excise column of the underlying list; -1 means the code is not
            // there.
            var current = bsExcises.Find("Excise", Code);

            if (current == -1) return false;

            // Moving Position is a lasting side effect: the matched excise row becomes Current for
            // every other user of bsExcises.
            bsExcises.Position = current;

            // Only statuses 0 and 1 count as existing. Any other status returns false, the same as
            // an unknown code.
            switch (Convert.ToInt32(((DataRowView) bsExcises.Current)["Status"])) {
                case 0:
                case 1:

                    return true;

                default:

                    break;
            }

            return false;
        }

        /// <summary>
        ///     Метод обновляет статус марки
        /// </summary>
        public void UpdateStatusExsice(OperationData opData, BindingSource bsCurrentOperation) {
            // Status updates run only when CurrentSettings_v2.Country is 0; otherwise nothing is
            // written or logged.
            if (CurrentSettings_v2.Country != 0) return;

            foreach (Operation row in bsCurrentOperation) {
                if (row.Marks == null) continue;
                foreach (var mark in row.Marks) {
                    // Operation type 34 writes status 2, and every other type writes 0. Each mark
                    // of each position is updated and logged separately, with the current document
                    // number in the note.
                    var Status = opData.TypeOperation == 34 ? 2 : 0;
                    Excises.UpdateExciseStatus(mark.Value, Status, opData.Object.ID, mark.GoodID, 0, 0,
                        $"Марка проведена по документу: {opData.CurrentDoc}");
                    ApplicationLog.AddRecord($"Изменён статус марки [{mark.Value}] на [{Status}]", ELogStatus.Information, "TeltaRex Commerce");
                }
            }
        }

        /// <summary>
        ///     Метод ищет позицию с нулевым идентификатором
        /// </summary>
        public bool FindEmptyRow(BindingSource bsCurrentOperation) {
            // When no position has GoodID 0, Find returns null and IndexOf gives -1, so the method
            // returns false without moving. Otherwise the first such row becomes Current.
            var finded = bsCurrentOperation.List.OfType<Operation>().ToList().Find(f => f.GoodID == 0);
            var position = bsCurrentOperation.IndexOf(finded);
            if (position == -1) return false;

            bsCurrentOperation.Position = position;
            return true;
        }

        /// <summary>
        /// Метод осуществляет проверку на разрешенное время продажи для алкогольной продукции
        /// </summary>
        /// <param name="op">Данные позиции операции</param>
        /// <returns>True - продажа алкогольной продукции разрешена. False - запрещена</returns>
        public bool CheckAlcoholSaleTime(Operation op, BindingSource bsGoodProperty, out string Message) {
            // Message stays empty on every path that allows the sale.
            Message = string.Empty;
            // The check applies only when Country is 0 and the configured interval does not
            // contain 00:00-00:00; if either condition fails, the sale is allowed.
            if (CurrentSettings_v2.Country != 0) return true;
            if (CurrentSettings_v2.AlcoholeSaleTime.Contains("00:00-00:00")) return true;

            // Only goods with a property of type 10 whose Value is '1' are checked. The filter
            // stays set on bsGoodProperty after return.
            bsGoodProperty.Filter = $"GoodID={op.GoodID} AND TypeID=10 AND Value='1'";

            if (bsGoodProperty.Count == 0) return true;

            // The setting must have the form start-end with parts TimeSpan can parse. A string
            // without a hyphen, or with unparsable times, throws here.
            var Time = CurrentSettings_v2.AlcoholeSaleTime.Split('-');
            var Start = TimeSpan.Parse(Time[0]);
            var End = TimeSpan.Parse(Time[1]);

            var Now = DateTime.Now.TimeOfDay;
            // The configured interval is the forbidden window, and when start is after end it
            // wraps past midnight. For 23:00-08:00, at 02:00 Now < End holds, so the sale is
            // refused, while at 12:00 both tests fail and the sale is allowed. The end time itself
            // falls outside the window.
            var IsSale = Start <= End ? (Now >= Start) && (Now < End) : (Now >= Start) || (Now < End);
            if (!IsSale) return true;

            Message = string.Format("Запрещена продажа алкогольной продукции с {0} до {1}.", Time[0], Time[1]);

            return false;
        }

        /// <summary>
        /// Метод формирует набор данных для составного товара
        /// </summary>
        public void AddRowProduction(OperationData opData, DataTable dtOperations, Good_v3 current, Operation op, ref decimal RoundSum, int MaxDocNumber, dsReport mdc, bool isNested = false) {
            // Expands a set good recursively. Only goods of type GoodsSets that have a store entry
            // in opData.bsStore are handled, and the cached goodStore.Quantity is changed in
            // memory so later calls see the updated stock.
            int Doc = 0;
            if (current.TypeID != (int)EGoodType.GoodsSets) return;

            var goodStore = GoodStore.GetGoodStore((List<GoodStore>) opData.bsStore.DataSource, current.ID, 0);
            if (goodStore == null) return;
            
            // Only Production and Sale operations produce rows; every other OperType returns
            // before components are touched.
            switch (opData.OperType) {
                case ECodeOperationType.Production:
                    
                    Doc = MaxDocNumber;
                    // A nested set that is already in stock is consumed whole. It gets one
                    // GoodBase-sign row, its stock is reduced, its goods row is copied for
                    // printing, and its components are not expanded.
                    if (isNested) {
                        if (goodStore.Quantity >= op.Quantity) {
                            AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int) ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                                opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(opData.OperType, 0, EGoodType.GoodBase), opData.CurrentDoc, 0, opData.Note, opData);

                            goodStore.Quantity -= op.Quantity;
                            AddRowPrintData(opData.bsGoods, op, mdc);
                            return;
                        }
                        else {
                            // A nested set short of stock, with a positive quantity, gets a
                            // Recipe-sign row and a GoodBase-sign row for the same quantity. Its
                            // cached stock rises and falls back by that amount, and its components
                            // are then expanded below.
                            if (op.Quantity > 0) {
                                AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int) ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                                    opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(opData.OperType, 0, EGoodType.Recipe), opData.CurrentDoc, 0, opData.Note, opData);

                                goodStore.Quantity += op.Quantity;

                                AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int)ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                                    opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(opData.OperType, 0, EGoodType.GoodBase), opData.CurrentDoc, 0, opData.Note, opData);

                                goodStore.Quantity -= op.Quantity;
                                AddRowPrintData(opData.bsGoods, op, mdc);
                            }
                        }
                    }
                    else {
                        // The top-level set in a production document gets one row, signed from
                        // opData.TypeOperation and the set's TypeID. Its cached stock grows by the
                        // quantity before the components are written.
                        AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int) ECodeOperationType.Production, opData.Object.ID, op.Quantity, 
                            opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(opData.TypeOperation, 0, current.TypeID), opData.CurrentDoc, 0, opData.Note, opData);
                        goodStore.Quantity += op.Quantity;
                    }
                    
                    break;

                case ECodeOperationType.Sale:
                    // For sales, production rows are generated only when AutoProduction is
                    // enabled.
                    if (!CurrentSettings_v2.AutoProduction) return;
                    
                    ApplicationLog.AddRecord("Запущено автоматическое производство", ELogStatus.Information, "TeltaRex Commerce");

                    // The production document number is fetched once and cached in
                    // opData.DocProduction, so every row from one sale, nested calls included,
                    // shares it.
                    opData.DocProduction = opData.DocProduction == 0 ? Operations.MaxDocNumber(opData.Object.ID, (int)ECodeOperationType.Production) : opData.DocProduction;
                    Doc = opData.DocProduction;
                    // Stock that covers the sale needs no production. A nested set writes a
                    // consuming row and print data, a top-level set writes nothing, and neither
                    // expands its components.
                    if (goodStore.Quantity >= op.Quantity) {
                        if (isNested) {
                            AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int) ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                                opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(ECodeOperationType.Production, 0, EGoodType.GoodBase), opData.CurrentDoc, 0, opData.Note, opData);
                            goodStore.Quantity -= op.Quantity;
                            AddRowPrintData(opData.bsGoods, op, mdc);    
                        }

                        return;
                    }

                    // On a shortfall the full quantity, not just the missing part, is produced
                    // under a Recipe sign: stock 2 and quantity 5 produce 5. A nested set also
                    // gets a consuming GoodBase row, leaving its cached stock unchanged, while a
                    // top-level set's stock rises by the quantity.
                    if (op.Quantity > 0) {
                        AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int) ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                            opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(ECodeOperationType.Production, 0, EGoodType.Recipe), opData.CurrentDoc, 0, opData.Note, opData);
                        
                        if (isNested) {
                            AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int)ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                                opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(ECodeOperationType.Production, 0, EGoodType.GoodBase), opData.CurrentDoc, 0, opData.Note, opData);

                            goodStore.Quantity -= op.Quantity;
                        }
                        goodStore.Quantity += op.Quantity;
                        
                        AddRowPrintData(opData.bsGoods, op, mdc);
                    }

                    break;

                default:
                    return;
            }

            // Each component's quantity is the set quantity times the amount per set, so 3 sets of
            // 2 units give 6. PriceIn comes from the component, so component rows carry the
            // component's purchase price.
            foreach (Recipe item in current.Components) {
                var op_recipe = new Operation {
                    GoodID = item.ID,
                    Good = item,
                    DisplayName = item.DisplayName,
                    Measure = item.MeasureMain,
                    Quantity = op.Quantity * item.Quantity,
                    PriceIn = item.PriceIn
                };

                // Component sets recurse with isNested true and the same MaxDocNumber, so their
                // own stock decides whether they are consumed or produced.
                if (item.TypeID == (int)EGoodType.GoodsSets) {
                    AddRowProduction(opData, dtOperations, item, op_recipe, ref RoundSum, MaxDocNumber, mdc, true);
                    continue;
                }

                // Plain components get a row signed from opData.TypeOperation and the component
                // type, and their goods rows are copied into the report data.
                AddRowTableOperations(dtOperations, ref RoundSum, op_recipe, Doc, (int) ECodeOperationType.Production, opData.Object.ID, op_recipe.Quantity,
                    opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(opData.TypeOperation, 0, item.TypeID), opData.CurrentDoc, 0, opData.Note, opData);
                AddRowPrintData(opData.bsGoods, op_recipe, mdc);
            }
        }

        /// <summary>
        /// Метод добавления данных в таблицу печати на комплект, если хоть один компонент отрицательный
        /// </summary>
        /// <param name="bsGood"></param>
        /// <param name="op"></param>
        /// <param name="mdc"></param>
        private void AddRowPrintData(BindingSource bsGood, Operation op, dsReport mdc) {
            // RemoveFilter clears any filter the caller had on bsGood so the lookup covers all
            // goods; the filter is not restored.
            bsGood.RemoveFilter();
            
            var index_current = bsGood.Find("ID", op.Good.ID);
            if (index_current == -1) return;
            
            // The import is skipped when the report's Goods table already holds exactly one row
            // with this ID.
            if (mdc.Tables["Goods"].Select("ID=" + op.Good.ID).Length == 1) return;
            
            bsGood.Position = index_current;
            // ImportRow copies the row, with its values, into the Goods table of the report data
            // set.
            mdc.Tables["Goods"].ImportRow(((DataRowView) bsGood.Current).Row);
        }

        /// <summary>
        /// Метод формирует данные для ручного автоматического производства 
        /// </summary>
        /// <param name="dtOperations">Таблица для сохранений данных операции</param>
        /// <param name="MaxDocNumber">Последний номер документа на производствод</param>
        /// <param name="bsGoodsRecipes">Данные по рецептуре товара</param>
        /// <param name="bsStore">Таблица с количествами по складам на хо</param>
        /// <param name="op">Данные позиции</param>
        /// <param name="opData">Данные операции</param>
        public void AddRowProduction(DataTable dtOperations, int MaxDocNumber, BindingSource bsGoodsRecipes, BindingSource bsStore, Operation op, OperationData opData) {
            // Runs only for set goods with AutoProduction enabled. RoundSum is local and zero, so
            // none of these rows carry a rounding amount.
            if (op.TypeID != (int)EGoodType.GoodsSets) return;
            if (!CurrentSettings_v2.AutoProduction) return;
            
            var RoundSum = decimal.Zero;
            // The production number is cached in opData.DocProduction, as in the recursive
            // overload. MaxDocNumber is passed only as CurrentDoc, which with a non-null opData
            // does not reach ParentDoc.
            opData.DocProduction = opData.DocProduction == 0 ? Operations.MaxDocNumber(opData.Object.ID, (int)ECodeOperationType.Production) : opData.DocProduction;

            // The store filter stays applied after return. With no store row for the good nothing
            // is produced; otherwise stock is read from the Current row of the filtered view.
            bsStore.Filter = $"GoodID = {op.GoodID}";
            if (bsStore.Count == 0) return;
            var Store = Convert.ToDecimal(((DataRowView) bsStore.Current)["Quantity"]);

            // The quantity to produce is the shortfall: 5 ordered with 3 in store gives 2.
            // Negative stock is ignored rather than added, so 5 ordered with -2 in store gives 5,
            // and with stock 0 the amount equals the order.
            var needGoodQuantityCreate = Store < 0 ? op.Quantity : op.Quantity - Store;
            // Nothing is written when the stock covers the order.
            if (op.Quantity > Store) {
                AddRowTableOperations(dtOperations, ref RoundSum, op, opData.DocProduction, (int) ECodeOperationType.Production, opData.Object.ID, needGoodQuantityCreate,
                    opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc((int) ECodeOperationType.Production, 0, op.TypeID), MaxDocNumber, 0, string.Empty, opData);

                // Recipe lines come from bsGoodsRecipes filtered to this set, and the filter is
                // left in place.
                bsGoodsRecipes.Filter = string.Format("RecipeID = {0}", op.GoodID);
                foreach (DataRowView item in bsGoodsRecipes) {
                    var GoodID = (int) item["ComponentID"];
                    // Component quantity is the amount produced times the recipe quantity, so 2
                    // sets needing 0.5 each give 1. The row reuses op for prices and names and
                    // overrides only GoodID.
                    var Quantity = needGoodQuantityCreate * Convert.ToDecimal(item["Quantity"]);
                    
                    // Component rows always use the fixed third argument 1 for the sign, while the
                    // set row uses op.TypeID.
                    AddRowTableOperations(dtOperations, ref RoundSum, op, opData.DocProduction, (int) ECodeOperationType.Production, opData.Object.ID, Quantity,
                        opData.Object.DocPrefix, 0, opData.CurrentDocDate, GoodID, GetSign.SignDoc((int) ECodeOperationType.Production, 0, 1), MaxDocNumber, 0, string.Empty, opData);
                }
            }
        }
    }
}
