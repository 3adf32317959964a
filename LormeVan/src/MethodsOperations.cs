/*
 * Builds the in-memory tables behind a stock or sales document and fills them from `Operation` and
 * `OperationData` objects. `GetDataTableOperations` and `GetDataTableDetails` create the schemas
 * that `AddRowTableOperations`, `AddRowPrintData` and `AddRowDetails` later fill by column name,
 * so a renamed column must be renamed in both places. The same class holds price, discount and VAT
 * arithmetic, lookups of marks and goods in `BindingSource` lists, the alcohol sale-time check,
 * and automatic write-off rows for production. Several lookups set `Filter`, `Sort` or `Position`
 * on a `BindingSource` passed in by the caller and leave it that way, so later users of that
 * source see the changed view. Global values come from `CurrentSettings_v2` on each call.
 */
namespace LormeVan
{
    using BusinesLogic;
    using TeltaRex.Modules.EGAIS;
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public class MethodsOperations
    {
        /// <summary>
        /// Колонки таблицы TableAdapter
        /// </summary>
        /// <param name="dtOperations">Поставляемая таблица</param>
        public void GetDataTableOperations(ref DataTable dtOperations)
        {
            // The `ref` argument is replaced by a new table; the caller's previous table object is
            // not cleared or reused. Each column name here must match a key written in
            // `AddRowTableOperations` and `AddRowPrintData`.
            dtOperations = new DataTable();
            dtOperations.TableName = "Operations";
            dtOperations.Columns.Add("OperType", typeof(int));
            dtOperations.Columns.Add("ParentDoc", typeof(string));
            dtOperations.Columns.Add("DocPrefix", typeof(string));
            dtOperations.Columns.Add("DocNumber", typeof(int));
            dtOperations.Columns.Add("PartnerID", typeof(int));
            dtOperations.Columns.Add("GoodID", typeof(int));
            dtOperations.Columns.Add("PrintName", typeof(string));
            dtOperations.Columns.Add("AttributeID", typeof(int));
            // No type is given, so ADO.NET makes this a string column.
            dtOperations.Columns.Add("AttributeValue");
            dtOperations.Columns.Add("ObjectID", typeof(int));
            dtOperations.Columns.Add("Quantity", typeof(double));
            dtOperations.Columns.Add("Sign", typeof(int));
            dtOperations.Columns.Add("PriceIn", typeof(double));
            dtOperations.Columns.Add("PriceOut", typeof(double));
            dtOperations.Columns.Add("PriceOutNotEdit", typeof(double));
            dtOperations.Columns.Add("Discount", typeof(double));
            dtOperations.Columns.Add("VatIn", typeof(double));
            dtOperations.Columns.Add("VatOut", typeof(double));
            dtOperations.Columns.Add("RoundSum", typeof(double));
            dtOperations.Columns.Add("CurrencyID", typeof(int));
            dtOperations.Columns.Add("CurrencyValue", typeof(double));
            dtOperations.Columns.Add("CreatedUserID", typeof(int));
            dtOperations.Columns.Add("CreatedDateTime", typeof(DateTime));
            dtOperations.Columns.Add("EditedUserID", typeof(int));
            dtOperations.Columns.Add("EditedDateTime", typeof(DateTime));
            dtOperations.Columns.Add("EmployeeID", typeof(int));
            dtOperations.Columns.Add("DocInNote", typeof(string));
            dtOperations.Columns.Add("DocInDate", typeof(string));
            dtOperations.Columns.Add("Note", typeof(string));
            dtOperations.Columns.Add("MachineName", typeof(string));
            dtOperations.Columns.Add("Status", typeof(int));
        }

        /// <summary>
        /// Колонки таблицы (схемы) справочной таблицы
        /// </summary>
        /// <param name="dtDetails"></param>
        public void GetDataTableDetails(ref DataSet dsDetails)
        {
            // The DataSet and its single table are both named "Details". `AddRowDetails` reaches
            // the table through `opData.dsDetails.Tables["Details"]`, so `opData.dsDetails` must
            // come from this method before rows are added.
            dsDetails = new DataSet("Details");
            dsDetails.Tables.Add("Details");
            dsDetails.Tables["Details"].Columns.Add("GoodID", typeof(int));
            dsDetails.Tables["Details"].Columns.Add("Code", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("PrintName", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("PositionNote", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("PriceOut", typeof(double));
            dsDetails.Tables["Details"].Columns.Add("PriceOutNotEdit", typeof(double));
            dsDetails.Tables["Details"].Columns.Add("Discount", typeof(double));
            dsDetails.Tables["Details"].Columns.Add("Quantity", typeof(double));
            dsDetails.Tables["Details"].Columns.Add("Department", typeof(int));
            dsDetails.Tables["Details"].Columns.Add("VatGroupCode", typeof(int));
            dsDetails.Tables["Details"].Columns.Add("TypeGoodFPID", typeof (int));
            dsDetails.Tables["Details"].Columns.Add("TaxSystem", typeof(int));
            dsDetails.Tables["Details"].Columns.Add("Volume", typeof(double));
            dsDetails.Tables["Details"].Columns.Add("NotPrint", typeof(bool));
            dsDetails.Tables["Details"].Columns.Add("PropertyType", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("CodeAP", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("Mark", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("GTIN", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("Serial", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("AgentType", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("SupplierName", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("SupplierIdentity", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("SupplierPhone", typeof(string));
            dsDetails.Tables["Details"].Columns.Add("GroupID", typeof(int));
        }

        /// <summary>
        /// Заполнение таблицы для печати документа
        /// </summary>
        /// <param name="data"></param>
        /// <param name="opData"></param>
        /// <param name="dtPayClientSum"></param>
        /// <param name="DocNumber"></param>
        /// <param name="TotalSaleSum"></param>
        public void ReceiptDataCollection(DataTemplate data, OperationData opData, DataTable dtPayClientSum, int DocNumber, decimal TotalSaleSum)
        {
            // Copies the global settings, the operation header and the totals into the print
            // template. Nothing is computed except the document number.
            data.AlcoholeSaleNotUTM = CurrentSettings_v2.AlcoholeSaleNotUTM;
            data.MethodRound = CurrentSettings_v2.MethodRound;
            data.TotalDocSum = TotalSaleSum;
            data.ClientAddress = opData.ClientAddress;
            data.Note = opData.Note;
            data.User = CurrentSettings_v2.ActiveUserPrintName;
            data.UserUCode = CurrentSettings_v2.ActiveUserUniqueCode;
            data.TypeOperation = opData.TypeOperation;
            // `DataTable.Copy` gives the template its own table with the same rows, so later edits
            // to the caller's payment table do not reach the template. `dsDetails` further down is
            // assigned by reference and stays shared.
            data.dtPayClientSum = dtPayClientSum.Copy();
            data.Organization = opData.Organization;
            data.Partner = opData.Partner;
            data.ReceiptNumberRefund = opData.ReceiptNumberRefund;
            // Puts the prefix directly before the number with no separator, for example prefix "A"
            // and number 15 give "A15". `ParentDoc` in the operations table uses a hyphen instead
            // ("A-15").
            data.DocNumber = string.Format("{0}{1}", opData.Object.DocPrefix, DocNumber.ToString());
            data.DocNumberWithoutPrefix = DocNumber;
            data.IsNotPrintGood = opData.IsNotPrintGood;
            data.dsDetails = opData.dsDetails;
        }

        /// <summary>
        /// A shorter form that takes type, object, prefix, partner, date, base document and
        /// employee from `opData`. It passes GoodID 0, so `op.GoodID` is used. It does not forward
        /// `opData`, so the full overload writes an empty `DocInNote`, the document date as
        /// `DocInDate` and this machine's name. `ChangePriceIn` stays true and `Status` stays 1.
        /// </summary>
        public void AddRowTableOperations(DataTable dtOperations, ref decimal RoundSum,OperationData opData, Operation op, int Doc, decimal Quantity,
                                                   int Sign = 0, string Note = "")
        {
            AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, opData.TypeOperation, opData.Object.ID, Quantity, opData.Object.DocPrefix,
                                                   opData.Partner.ID, opData.CurrentDocDate, 0, Sign, opData.CurrentDoc,
                                                                opData.EmployeeID, Note);
        }

        /// <summary>
        /// Заполняем данные по операциям документа
        /// </summary>
        /// <param name="dtOperations"></param>
        /// <param name="RoundSum"></param>
        /// <param name="op"></param>
        /// <param name="Doc"></param>
        /// <param name="OperType"></param>
        /// <param name="ObjectID"></param>
        /// <param name="Quantity"></param>
        /// <param name="ObjectDocPrefix"></param>
        /// <param name="PartnerID"></param>
        /// <param name="CurrentDocDate"></param>
        /// <param name="GoodID"></param>
        /// <param name="Sign"></param>
        /// <param name="CurrentDoc"></param>
        /// <param name="EmployeeID"></param>
        /// <param name="Note"></param>
        /// <param name="ChangePriceIn">При перемешении сумма строки расчитывается по закупочным ценам, из-за погрешности округления, если этот флаг FALSE то
        /// расчет будет произведен по ценам реализации. Как в ТЧ перемещения документа. Было выявленно расхождении в 1 коп.</param>
        public void AddRowTableOperations(DataTable dtOperations, ref decimal RoundSum, Operation op, int Doc, int OperType, int ObjectID, decimal Quantity,
                                                   string ObjectDocPrefix, int PartnerID, DateTime CurrentDocDate, int GoodID = 0, int Sign = 0, int CurrentDoc = 0,
                                                        int EmployeeID = 0, string Note = "", OperationData opData=null, bool ChangePriceIn=true, int Status = 1)
        {
            // Builds one row of the schema from `GetDataTableOperations` and appends it.
            // `RoundSum` is stored in this row and then set to 0 through `ref`, so only the first
            // row of a run of calls carries the rounding amount. For example, a sum of 0.03 goes
            // to the first row and every later row gets 0.
            var dr = dtOperations.NewRow();
            dr["OperType"] = OperType;

            switch ((ECodeOperationType)OperType)
            {
                // Если возврат покупателя, то документом основанием выступает Розничная продажа/Оптовая
                case ECodeOperationType.RefundClient:
                    // For a client refund the base document is always written, even when
                    // `CurrentDoc` is 0, which gives "PREFIX-0".
                    dr["ParentDoc"] = string.Format("{0}-{1}", ObjectDocPrefix, CurrentDoc);

                    // With `ChangePriceIn` true the row carries the purchase price, a zero sale
                    // price and the good's last purchase price in `PriceOutNotEdit`. With it false
                    // only the sale prices are kept and `PriceIn` is 0.
                    if (ChangePriceIn)
                    {
                        dr["PriceIn"] = op.PriceIn;
                        dr["PriceOut"] = 0;
                        dr["PriceOutNotEdit"] = op.GoodLastPriceIn;
                    }
                    else
                    {
                        dr["PriceIn"] = 0;
                        dr["PriceOut"] = op.PriceOut;
                        dr["PriceOutNotEdit"] = op.PriceOutNotEdit;
                    }
                    break;

                default:
                    {
                        // Other operation types link a base document only when `CurrentDoc` is
                        // positive; otherwise `ParentDoc` is an empty string.
                        dr["ParentDoc"] = CurrentDoc > 0 ? string.Format("{0}-{1}", ObjectDocPrefix, CurrentDoc) : string.Empty;
                        dr["PriceIn"] = op.PriceIn;
                        dr["PriceOut"] = op.PriceOut;
                        dr["PriceOutNotEdit"] = op.PriceOutNotEdit;
                    }
                    break;
            }

            dr["DocPrefix"] = ObjectDocPrefix;
            dr["DocNumber"] = Doc;
            dr["PartnerID"] = PartnerID;

            // A non-zero `GoodID` argument overrides the operation's good. `AddRowProduction`
            // relies on this to write component rows while still passing the finished product's
            // `Operation`.
            dr["GoodID"] = GoodID == 0 ? op.GoodID : GoodID;
            dr["PrintName"] = op.DisplayName;
            dr["AttributeID"] = op.AttributeID;
            dr["AttributeValue"] = op.AttributeValue;
            dr["ObjectID"] = ObjectID;
            dr["Quantity"] = Quantity;
            dr["Sign"] = Sign;
            dr["Discount"] = op.Discount;
            dr["VatIn"] = op.VatIn;
            dr["VatOut"] = op.VatOut;
            dr["RoundSum"] = RoundSum;
            dr["CurrencyID"] = op.CurrencyID;
            dr["CurrencyValue"] = op.CurrencyValue;
            dr["CreatedUserID"] = CurrentSettings_v2.ActiveUserID;
            // Creation and edit stamps both use the document date, not the current clock, and both
            // take the active user.
            dr["CreatedDateTime"] = CurrentDocDate;
            dr["EditedUserID"] = CurrentSettings_v2.ActiveUserID;
            dr["EditedDateTime"] = CurrentDocDate;
            dr["EmployeeID"] = EmployeeID;
            dr["DocInNote"] = opData == null ? string.Empty : opData.DocInNote;
            // Without `opData` the incoming-document date falls back to the document date, written
            // as a short date string in the current culture.
            dr["DocInDate"] = opData == null ? CurrentDocDate.ToShortDateString() : opData.DocInDate.ToShortDateString();
            dr["Note"] = Note;
            // `?.` lets a null `opData` or a blank machine name fall back to
            // `Environment.MachineName`.
            dr["MachineName"] = string.IsNullOrWhiteSpace(opData?.MachineName) ? System.Environment.MachineName : opData.MachineName;
            dr["Status"] = Status;

            dtOperations.Rows.Add(dr);
            RoundSum = 0;
        }

        /// <summary>
        /// Заполняем данные по операциям документа
        /// </summary>
        /// <param name="dtOperations"></param>
        /// <param name="RoundSum"></param>
        /// <param name="op"></param>
        /// <param name="OperType"></param>
        /// <param name="ObjectID"></param>
        /// <param name="Quantity"></param>
        /// <param name="ObjectDocPrefix"></param>
        /// <param name="PartnerID"></param>
        /// <param name="CurrentDocDate"></param>
        /// <param name="GoodID"></param>
        /// <param name="Sign"></param>
        /// <param name="CurrentDoc"></param>
        /// <param name="EmployeeID"></param>
        /// <param name="Note"></param>
        public void AddRowPrintData(ref BindingSource bsMDC, Operation op, int Doc, int OperType, int ObjectID, decimal Quantity,
                                                   string ObjectDocPrefix, int PartnerID, DateTime CurrentDocDate,
                                                            int EmployeeID = 0, string Note = "", int Status = 1)
        {
            // `AddNew` makes the new row `Current`, so the next line gets that pending
            // `DataRowView` and fills it in place. `ParentDoc`, `PrintName`, `AttributeValue` and
            // `RoundSum` are not written and keep their defaults.
            bsMDC.AddNew();
            DataRowView DRV = (DataRowView)bsMDC.Current;

            DRV["OperType"] = OperType;
            DRV["DocPrefix"] = ObjectDocPrefix;
            DRV["DocNumber"] = Doc;
            DRV["PartnerID"] = PartnerID;

            DRV["GoodID"] = op.GoodID;
            DRV["AttributeID"] = op.AttributeID;
            DRV["ObjectID"] = ObjectID;
            // Quantity is read from `op.Quantity`.
            DRV["Quantity"] = op.Quantity;
            // The sign is taken from `GetSign.SignDoc` for this operation type rather than from an
            // argument.
            DRV["Sign"] = GetSign.SignDoc(OperType, 0, 1);
            DRV["PriceIn"] = op.PriceIn;
            DRV["PriceOut"] = op.PriceOut;
            DRV["PriceOutNotEdit"] = op.PriceOutNotEdit;
            DRV["Discount"] = op.Discount;
            // `Math.Round` on a decimal with no mode uses banker's rounding, so 0.125 becomes
            // 0.12. The discounted prices in this class use `AwayFromZero` instead.
            DRV["VatIn"] = Math.Round(op.VatIn, 2);
            DRV["VatOut"] = Math.Round(op.VatOut, 2);
            DRV["CurrencyID"] = op.CurrencyID;
            DRV["CurrencyValue"] = op.CurrencyValue;
            DRV["CreatedUserID"] = CurrentSettings_v2.ActiveUserID;
            DRV["CreatedDateTime"] = CurrentDocDate;
            DRV["EditedUserID"] = CurrentSettings_v2.ActiveUserID;
            DRV["EditedDateTime"] = CurrentDocDate;
            DRV["EmployeeID"] = EmployeeID;
            DRV["DocInNote"] = string.Empty;
            DRV["DocInDate"] = CurrentDocDate.ToShortDateString();
            DRV["Note"] = Note;
            DRV["MachineName"] = Environment.MachineName;
            DRV["Status"] = Status;
        }

        /// <summary>
        /// Добавляем данные в справочник с предоставленной таблицей
        /// </summary>
        public void AddRowDetails(Operation op, BindingSource bsGoodProperty, ref bool IsNotPrintGood, OperationData opData, Operation.MarksGood opMark = null)
        {
            // Adds one row to `opData.dsDetails`, whose table must already exist through
            // `GetDataTableDetails`. Columns that no property or branch writes (`Volume`,
            // `NotPrint`, `TaxSystem`, `CodeAP`, and the agent fields when there is no partner)
            // stay DBNull.
            DataRow dr = opData.dsDetails.Tables["Details"].NewRow();
            dr["GoodID"] = op.GoodID;
            dr["Code"] = op.Code;
            dr["PrintName"] = string.IsNullOrWhiteSpace(op.AttributeValue) ? op.PrintName : $"{op.PrintName} {op.AttributeValue}";
            // Unit price after a percentage discount, rounded half away from zero. For example,
            // 99.99 with 15% gives 99.99 − 14.9985 = 84.9915, which rounds to 84.99.
            dr["PriceOut"] = Math.Round(op.PriceOut - ((op.PriceOut / 100) * op.Discount), 2, MidpointRounding.AwayFromZero); // Цена со скидкой за шт
            dr["Discount"] = op.Discount;
            dr["PriceOutNotEdit"] = op.PriceOutNotEdit;
            dr["Quantity"] = op.Quantity;
            dr["Department"] = 0;  // Отдел
            dr["VatGroupCode"] = op.VatGroupCode;// Ставка НДС
            // A zero type is stored as 1.
            dr["TypeGoodFPID"] = op.TypeGoodFPID == 0 ? 1 : op.TypeGoodFPID;  // Тип предмета расчета по умолчанию "1-Товар"
            dr["PropertyType"] = string.Empty;
            dr["Mark"] = string.Empty;
            dr["GTIN"] = string.Empty;
            dr["Serial"] = string.Empty;
            dr["PositionNote"] = op.Note;
            // The agent code and supplier fields are filled only when the operation has a partner.
            if (op.Partner != null)
            {
                dr["AgentType"] = "64"; // Агент по приему платежей
                dr["SupplierName"] = op.Partner.PrintName;
                dr["SupplierIdentity"] = op.Partner.IdentityNumber;
                dr["SupplierPhone"] = op.Partner.Phone; 
            }
            dr["GroupID"] = op.GroupID;

            //CodeAP - код алкогольной продукции
            bsGoodProperty.Filter = string.Format("GoodID={0}", op.GoodID);
            // The filter selects this good's properties, and sorting by `TypeID` makes them arrive
            // in ascending type order. Both settings remain on `bsGoodProperty` after the call.
            bsGoodProperty.Sort = "TypeID";
            foreach (DataRowView DRV in bsGoodProperty)
            {

                int TypeID = (int)DRV["TypeID"];

                switch (TypeID)
                {
                    case 10: dr["PropertyType"] = DRV["Value"].ToString();
                        break;

                    case 11:
                        {
                            // Both ',' and '.' become the configured separator before parsing, so
                            // "0,5" and "0.5" read the same. A value that fails to parse leaves 0.
                            double.TryParse(DRV["Value"].ToString().Replace(",", CurrentSettings_v2.Separator).Replace(".", CurrentSettings_v2.Separator), out double value);
                            dr["Volume"] = value;
                        }
                        break;

                    case 12:
                        {
                            // The value is parsed as a number and stored in the string column
                            // `CodeAP`; a value that fails to parse gives 0.
                            double.TryParse(DRV["Value"].ToString(), out double value);
                            dr["CodeAP"] = value;
                        }
                        break;

                    case 14:
                        {
                            dr["NotPrint"] = Convert.ToBoolean(DRV["Value"]);
                            // `IsNotPrintGood` is only ever set to true here, never back to false.
                            // Across several calls on one document, one non-printing good is
                            // enough to raise the flag.
                            if ((bool)dr["NotPrint"]) IsNotPrintGood = true;     
                        }
                        break;
                    case 15: // Система налогообложения товара
                        {
                            // The organisation's tax system wins over the good's property unless
                            // it is 0. A receipt-level `SelectedTaxSystem` other than 0 then
                            // overrides both. For example, organisation 0, property "2" and
                            // selection 0 give 2; selection 3 gives 3.
                            dr["TaxSystem"] = opData.Organization.TaxSystemID == 0 ? DRV["Value"].ToString() : opData.Organization.TaxSystemID.ToString();
                            // Если была установленна системв налогообложения в чеке, то присваивается именно она
                            dr["TaxSystem"] = opData.SelectedTaxSystem == 0 ? (int)dr["TaxSystem"] : opData.SelectedTaxSystem;
                        }
                        break;
                }
            }

            // Если обрабатывается маркированная продукция
            if (opMark != null)
            {
                // The pack multiplier defaults to 10 and is replaced by the good's `Ratio` when
                // that is greater than 1.
                decimal ratio = 10;
                if (op.Good != null && op.Good.Ratio > 1) ratio = op.Good.Ratio;

                // Для упаковки цена умножается на количество единиц в ней
                dr["PriceOut"] = MarkProduction.GetCodeType(opMark.Mark) == EMarkCodeType.SetPackagedWater
                    ? op.PriceOut * ratio
                    : Math.Round(op.PriceOut - ((op.PriceOut / 100) * op.Discount), 2, MidpointRounding.AwayFromZero);

                dr["Mark"] = opMark.Mark;
                dr["GTIN"] = MarkProduction.GetGTIN(opMark.Mark);
                dr["Serial"] = MarkProduction.GetSerial(opMark.Mark);
                // A marked row always counts one unit, whatever `op.Quantity` held.
                dr["Quantity"] = 1;
            }

            opData.dsDetails.Tables["Details"].Rows.Add(dr);
        }

        /// <summary>
        /// Проверка есть ли такой товар в присутствующем документе
        /// </summary>
        /// <param name="GoodID"></param>
        /// <param name="AttributeID"></param>
        /// <param name="isHaveGood"></param>
        public void GroupRowDisplay(BindingSource bsCurrentOperation, int GoodID, int AttributeID, out bool isHaveGood, string SearchText = "")
        {
            // Moves the source's current position to the first line with the same good and
            // attribute and reports whether one was found. The flag stays false when grouping is
            // switched off in settings.
            isHaveGood = false;
            if (!CurrentSettings_v2.RowGroupByDisplay) return;
            
            // Поиск по штрих-коду, не группируем строки
            if (SearchText.Length > 0 && SearchText.Substring(0, 1).Contains("=")) return;
            int iPos = 0;
            foreach (Operation op in bsCurrentOperation)
            {
                if (op.GoodID == GoodID && op.AttributeID == AttributeID)
                {
                    // `iPos` counts the items passed so far, so it equals the list index of the
                    // match that becomes current.
                    bsCurrentOperation.CurrencyManager.Position = iPos;
                    isHaveGood = true;
                    return;
                }
                iPos++;
            }
        }

        /// <summary>
        /// Вычислить скидку
        /// </summary>
        /// <returns></returns>
        public decimal CalcTotalWithDiscount(BindingSource bsCurrentOperation)
        {
            // Works on the current item of the source. The discounted unit price is rounded first
            // and the line total is rounded again. For example, 84.99 × 3 = 254.97.
            Operation op = (Operation)bsCurrentOperation.Current;
            decimal PriceOutDiscount = Math.Round(op.PriceOut - ((op.PriceOut / 100) * op.Discount), 2, MidpointRounding.AwayFromZero); // Цена со скидкой за шт
            decimal TotalWithDiscount = PriceOutDiscount * op.Quantity;
            return Math.Round(TotalWithDiscount, 2, MidpointRounding.AwayFromZero); // Округляем до копеек
        }

        /// <summary>
        /// Вычислить сумму по скидке
        /// </summary>
        /// <returns></returns>
        public decimal CalcTotalWithDiscount(decimal Price, decimal Discount, decimal Quantity)
        {         
            // Same arithmetic as the overload above, with explicit values. For example, price
            // 10.00, discount 33 and quantity 7 give a unit price of 6.70 and a total of 46.90.
            decimal PriceOutDiscount = Math.Round(Price - ((Price / 100) * Discount), 2, MidpointRounding.AwayFromZero); // Цена со скидкой за шт
            decimal TotalWithDiscount = PriceOutDiscount * Quantity;
            return Math.Round(TotalWithDiscount, 2, MidpointRounding.AwayFromZero); // Округляем до копеек
        }

        /// <summary>
        /// Отбрасывание знаков после заданной точности
        /// </summary>
        /// <param name="value"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static decimal TruncateDecimal(decimal value, int precision)
        {
            // Multiplies, drops the fraction toward zero, then divides back. For example, 1.2399
            // with precision 2 gives 123.99, then 123, then 1.23; −1.239 gives −1.23. The power is
            // computed as a double before the cast to decimal.
            decimal step = (decimal)Math.Pow(10, precision);
            decimal tmp = Math.Truncate(step * value);
            return tmp / step;
        }

        /// <summary>
        /// Рассчитать сумму НДС в закупочной цене
        /// </summary>
        public decimal CalcVatInSum(BindingSource bsCurrentOperation)
        {
            Operation op = (Operation)bsCurrentOperation.Current;
            // Removes the VAT share from a VAT-inclusive purchase price, so the result is the
            // price without VAT. For example, 120 at 20% gives 120 − 2400/120 = 100. Rounding is
            // banker's rounding to 2 places.
            return Math.Round(op.PriceIn - ((op.PriceIn * op.VatValue) / (100 + op.VatValue)),2);
        }

        /// <summary>
        /// Рассчитать сумму НДС в цене реализации
        /// </summary>
        public decimal CalcVatOutSum(BindingSource bsCurrentOperation)
        {
            Operation op = (Operation)bsCurrentOperation.Current;
            // Same formula on the sale price of the current item. For example, 118 at 18% gives
            // 100.
            return Math.Round(op.PriceOut - ((op.PriceOut * op.VatValue) / (100 + op.VatValue)),2);
        }

        /// <summary>
        /// Рассчитать сумму НДС в закупочной цене
        /// </summary>
        public decimal CalcVat(decimal Price, decimal VatValue)
        {
            // Returns the price net of VAT for explicit values, rounded to 2 places with banker's
            // rounding.
            return Math.Round(Price - ((Price * VatValue) / (100 + VatValue)), 2);
        }

        /// <summary>
        /// Округление в большую сторону.
        /// </summary>
        public decimal RoundUp(decimal number, int digits)
        {
            decimal factor = Convert.ToDecimal(Math.Pow(10, digits));
            // Rounds toward positive infinity at the given number of places. For example, 1.231
            // with 2 places gives 1.24, while −1.239 gives −1.23.
            return Math.Ceiling(number * factor) / factor;
        }

        /// <summary>
        /// Есть ли марка с таким кодом в текущем документе
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public bool IsExistMarkCurrentOperation(BindingSource bsCurrentOperation, string Code)
        {
            // Lines without marks are skipped. The method returns true on the first exact,
            // case-sensitive match of `Code` in any line's mark list.
            foreach (Operation op in bsCurrentOperation)
            {
                if (op.Marks == null || op.Marks.Count == 0) continue;

                if (op.Marks.FindAll(p => p.Mark == Code).Count > 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Есть ли в учетной системе марка с таким названием
        /// </summary>
        /// <param name="bsExcises"></param>
        /// <param name="Code"></param>
        /// <returns></returns>
        public bool IsExistMarkOperations(BindingSource bsExcises, string Code)
        {
            // `Find` looks for an exact value in the `Excise` column and moves
            // `bsExcises.Position` onto the match as a side effect. Only status 0 or 1 counts as
            // existing; any other status returns false.
            int pos = bsExcises.Find("Excise", Code);
            if (pos == -1) return false;
            bsExcises.Position = pos;
            switch (Convert.ToInt32(((DataRowView)bsExcises.Current)["Status"]))
            {
                case 0:
                case 1: return true;
            }

            return false;
        }

        /// <summary>
        /// Есть ли в учетной системе марка с таким кодом
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public bool IsExistMarkOperations(string Code)
        {
            // Asks the excise store directly and treats any positive result as found.
            if (Excises.CheckExcise(Code) > 0) return true;
            return false;
        }

        /// <summary>
        /// Поиск GoodID по коду
        /// </summary>
        /// <param name="bsGoodProperty"></param>
        /// <param name="bsExcises"></param>
        /// <param name="Code"></param>
        /// <returns></returns>
        public int GetGoodID(BindingSource bsGoodProperty, BindingSource bsExcises, string Code, EMarkCodeType eMarkCodeType)
        {
            int pos = -1;
            int GoodID = 0;
            // Goods are looked up among property rows of `TypeID` 6 by a value taken from the
            // mark. The filter stays on `bsGoodProperty` afterwards, and a miss returns 0.
            bsGoodProperty.Filter = "TypeID=6";
            switch (eMarkCodeType)
            {
                case EMarkCodeType.Milk:
                case EMarkCodeType.Cheese:
                    pos = bsGoodProperty.Find("Value", MarkProduction.GetGTIN(Code));
                    if (pos == -1) return GoodID;
                    break;
                case EMarkCodeType.Alcohol:
                    pos = bsGoodProperty.Find("Value", MarkProduction.GetAlcoholCode(Code));
                    if (pos == -1) return GoodID;
                    break;
                case EMarkCodeType.Excise:
                    // Excise stamps are matched in `bsExcises` instead of the property list, and
                    // that source's position is left on the match.
                    int posTicket = bsExcises.Find("Excise", Code);
                    if (posTicket == -1) return GoodID;
                    bsExcises.Position = posTicket;
                    GoodID = (int)((DataRowView)bsExcises.Current)["GoodID"];
                    return GoodID;
            }
            bsGoodProperty.Position = pos;
            GoodID = (int)((DataRowView)bsGoodProperty.Current)["GoodID"];

            return GoodID;
        }

        /// <summary>
        /// Поиск GoodID по коду
        /// </summary>
        /// <param name="bsGoodProperty"></param>
        /// <param name="bsExcises"></param>
        /// <param name="Code"></param>
        /// <returns></returns>
        public int GetGoodID(BindingSource bsGoodProperty, string Code, EMarkCodeType eMarkCodeType)
        {
            int pos = -1;
            int GoodID = 0;
            // Returns 0 for a miss or for a mark type not listed; otherwise it returns the
            // `GoodID` of the first matching property row. The `TypeID=6` filter stays on the
            // source.
            bsGoodProperty.Filter = "TypeID=6";

            switch (eMarkCodeType)
            {
                case EMarkCodeType.Milk:
                case EMarkCodeType.Cheese:
                case EMarkCodeType.SetPackagedWater:
                case EMarkCodeType.MarkShoes:
                case EMarkCodeType.OrdinaryPerfumery:
                    {
                        long longGTIN = MarkProduction.GetGTIN(Code);
                        pos = bsGoodProperty.Find("Value", longGTIN);
                        if (pos == -1)
                        {
                            // A second search uses the GTIN zero-padded to 14 digits, because
                            // stored values may be text. For example, 4600000000001 becomes
                            // "04600000000001".
                            pos = bsGoodProperty.Find("Value", longGTIN.ToString("D14"));
                            if (pos == -1) return GoodID;
                        }                        
                    }
                    break;
                case EMarkCodeType.Alcohol:
                    pos = bsGoodProperty.Find("Value", MarkProduction.GetAlcoholCode(Code));
                    if (pos == -1) return GoodID;
                    break;
                case EMarkCodeType.Excise:
                    // Excise stamps are resolved by the excise store, not by any binding source.
                    GoodID = Excises.GetGoodIDByExcise(Code);
                    return GoodID;
                default: return GoodID;
            }

            bsGoodProperty.Position = pos;
            GoodID = (int)((DataRowView)bsGoodProperty.Current)["GoodID"];

            return GoodID;
        }

        /// <summary>
        /// Обновить статус акциза на документы проведения
        /// </summary>
        /// <param name="opData"></param>
        public void UpdateStatusExsice(OperationData opData, BindingSource bsCurrentOperation)
        {
            // Если страна отличная от РФ то не обрабатывается
            if (CurrentSettings_v2.Country != (int)ECountry.RU) return;

            foreach(Operation op in bsCurrentOperation)
            {
                if (op.Marks == null) continue;
                foreach (var item in op.Marks)
                {
                    // `Status` only feeds the log text: Selled for a sale and OutRetail for any
                    // other operation type. Each mark on each line is updated with the object, the
                    // good and a note naming the current document, and is then logged.
                    int Status = opData.TypeOperation == (int)ECodeOperationType.Sale ? (int)EStatusTicket.Selled : (int)EStatusTicket.OutRetail; 
                    Excises.UpdateExciseStatus(item.Mark, 0, opData.Object.ID, item.GoodID, 0, 0, $"Марка проведена по документу: {opData.CurrentDoc}");
                    ApplicationLog.AddRecord($"Изменён статус марки [{item.Mark}] на [{Status}]", ELogStatus.Information, "TeltaRex Commerce");
                }
            }          
        }

        /// <summary>
        /// Находит первую пустую строку в документе продажи
        /// </summary>
        /// <returns></returns>
        public bool FindEmptyRow(BindingSource bsCurrentOperation)
        {          
            // Returns false when no line has `GoodID` 0; otherwise it makes the first such line
            // current and returns true.
            Operation frstFind = bsCurrentOperation.OfType<Operation>().ToList().Find(f => f.GoodID == 0);

            int position = bsCurrentOperation.IndexOf(frstFind);
            if (position == -1) return false;
            // если такая пустая запись, делаем её текущей
            bsCurrentOperation.Position = position;
            return true;
        }

        /// <summary>
        /// Все ли GoodID одинаковы
        /// </summary>
        /// <param name="GoodID"></param>
        /// <returns></returns>
        public bool IsUniqueGoodID(BindingSource bsGoodsBarcodes, out int GoodID)
        {
            // The first row's `GoodID` becomes the reference, and any later row with a different
            // ID returns false with that reference left in the out value. For example, rows 5, 5,
            // 7 return false with 5. An empty source returns true with 0.
            GoodID = 0;
            foreach (DataRowView DRV in bsGoodsBarcodes)
            {
                if (GoodID == 0) GoodID = Convert.ToInt32(DRV["GoodID"]);
                if (GoodID == Convert.ToInt32(DRV["GoodID"])) continue;

                return false;
            }
            return true;
        }

        /// <summary>
        /// Определяет подпадает ли товар под время реализации алкогольной продукции 
        /// </summary>
        /// <param name="op">Текущая операция</param>
        /// <returns></returns>
        public bool CheckAlcoholSaleTime(Operation op, BindingSource bsGoodProperty, out string Message)
        {
            // Returns false with a message only when the good is alcoholic and the current time
            // falls inside the configured window. Outside Russia, or when the setting contains
            // "00:00-00:00", there is no restriction.
            Message = string.Empty;

            // Используем время - только для Территории-РФ
            if (CurrentSettings_v2.Country != (int)ECountry.RU || CurrentSettings_v2.AlcoholeSaleTime.Contains("00:00-00:00")) return true;
            
            // Проверяем подпадает ли товар под алкогольную тематику
            bsGoodProperty.Filter = $"GoodID={op.GoodID} AND TypeID=10 AND Value='1'";
            if (bsGoodProperty.Count == 0) return true;

            // Определяем время реализации
            string[] arrayTime = CurrentSettings_v2.AlcoholeSaleTime.Split('-');
            // The setting must be "HH:MM-HH:MM". A string without a '-' or with an unparseable
            // time throws here.
            TimeSpan beginTime = TimeSpan.Parse(arrayTime[0]);
            TimeSpan endTime = TimeSpan.Parse(arrayTime[1]);

            TimeSpan now = DateTime.Now.TimeOfDay;
            // When the start is later than the end, the window wraps past midnight. With
            // "23:00-08:00", 02:00 matches because it is before 08:00, while 12:00 does not.
            bool condition2 = beginTime <= endTime
                ? now >= beginTime && now < endTime
                : now >= beginTime || now < endTime;
            
            // Если условия не выполняются возвращаем
            if (!condition2) return true;                                    

            Message = $"Запрещена продажа алкогольной продукции с {arrayTime[0]} до {arrayTime[1]}.";
            return false;
        }

        /// <summary>
        /// Формирование документа списания для производства
        /// </summary>
        /// <param name="dtOperations"></param>
        /// <param name="MaxDocNumber"></param>
        /// <param name="bsGoodsRecipes"></param>
        /// <param name="bsStore"></param>
        /// <param name="op"></param>
        /// <param name="opData"></param>
        public void AddRowProduction(DataTable dtOperations, int MaxDocNumber, BindingSource bsGoodsRecipes, BindingSource bsStore, Operation op, OperationData opData)
        {
            // Runs only for production lines and only when automatic production is on in settings.
            // The write-off rows use the `PriceChange` type code.
            if (op.TypeID != (int)ECodeOperationType.Production) return;

            if (!CurrentSettings_v2.AutoProduction) return;
            decimal RoundSum = 0;
            // One write-off document number is fetched once and kept in `opData.DocProduction`, so
            // every production line of the document adds rows to the same document.
            opData.DocProduction = opData.DocProduction == 0 ? Operations.MaxDocNumber(opData.Object.ID, (int)ECodeOperationType.PriceChange) : opData.DocProduction;
            // Товар основной перед производством можно увидеть какое колличество есть на складе
            bsStore.Filter = $"GoodID = {op.GoodID}";
            // With no stock row for the product nothing is written. Otherwise the balance is read
            // from the source's current row after filtering.
            if (bsStore.Count == 0) return;

            var balance = Convert.ToDecimal(((DataRowView)bsStore.Current)["Quantity"]);
            // Only the shortfall is produced. For example, quantity 10 with balance 4 gives 6. A
            // negative balance counts as none, so the full quantity is used: quantity 10 with
            // balance −3 gives 10.
            decimal StoreQty = balance < 0 ? op.Quantity : op.Quantity - balance;
            // Если не на что списывать используем разницу от колличества, производства и количеству в остатке
            if (op.Quantity > balance)
            {
                // The product row goes in first with partner 0, and `MaxDocNumber` becomes its
                // base document. `RoundSum` is a local 0, so every row here gets 0.
                AddRowTableOperations(dtOperations, ref RoundSum, op, opData.DocProduction, (int)ECodeOperationType.PriceChange, opData.Object.ID, StoreQty,
                                opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc((int)ECodeOperationType.PriceChange, 0, op.TypeID), MaxDocNumber, 0, string.Empty, opData);

                // Комплектующие перед производством, для списания с остатка
                bsGoodsRecipes.Filter = $"RecipeID = {op.GoodID}";
                foreach (DataRowView DRV in bsGoodsRecipes)
                {
                    // Each component of the product's recipe gets a row with its own `GoodID`. Its
                    // quantity is the shortfall times the recipe amount, for example 6 × 0.25 =
                    // 1.5.
                    int GoodID = (int)DRV["ComponentID"];
                    // умножаем колличество производрства на колличество в рецепте
                    decimal Quantity = StoreQty * Convert.ToDecimal(DRV["Quantity"]);

                    AddRowTableOperations(dtOperations, ref RoundSum, op, opData.DocProduction, (int)ECodeOperationType.PriceChange, opData.Object.ID, Quantity,
                                    opData.Object.DocPrefix, 0, opData.CurrentDocDate, GoodID, GetSign.SignDoc((int)ECodeOperationType.PriceChange, 0, 1), MaxDocNumber, 0, string.Empty, opData);
                }
            }
        }        
    }
}
