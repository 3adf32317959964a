/*
 * Turns the rows edited on the operation form into rows of dtOperations and entries of printData,
 * and records a document's payments. OperationDataCollection walks bsOpWithRules once and picks
 * rows, signs and price updates by operation type. After that loop it calls FullInventory and then
 * AddPriceChangeOperation, both of which add more rows to the same dtOperations. FullInventory
 * must run after the loop because it skips goods that already have a Sign 1 row there.
 * SavePayments works apart from this: it spreads opData.TotalSum over opData.Payments for a given
 * document number.
 */
using LormeVan.BusinesLogic;
using DorroTra;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Management;
using System.Transactions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace LormeVan.TeltaRex.FormsOperations
{
    public partial class FOperations : Form
    {
        /// <summary>
        /// Builds the document's rows and print data and returns the document number used for them.
        /// That number is opData.CurrentDoc when it is nonzero; otherwise it is the value
        /// Operations.MaxDocNumber gives for this object and operation type. Stored prices may
        /// change here as a side effect for Purchase, Revaluation, Inventory and PriceChange before
        /// their rows are added.
        /// </summary>
        private int OperationDataCollection()
        {
            // AddRowDetails can set this flag through ref for any row, so it is cleared first to
            // keep an earlier call's value from carrying over.
            opData.IsNotPrintGood = false;
            // One running total passed by ref to every AddRowTableOperations call in this method
            // and in AddPriceChangeOperation; FullInventory keeps its own separate total.
            decimal roundSum = 0m;

            var docNumber = opData.CurrentDoc == 0
                                ? Operations.MaxDocNumber(opData.Object.ID, (int)opData.TypeOperation)
                                : opData.CurrentDoc;
            // The form's date, note and incoming-document fields are copied into opData before the
            // loop because every AddRowTableOperations call reads opData.CurrentDocDate and
            // opData.Note.
            opData.CurrentDocDate = dtpDateOperation.Value;
            opData.Note = tbNote.Text;
            opData.DocInNote = tbDocInNote.Text;
            opData.DocInDate = dtpDocInDate.Value;
            // A view over dtOperations whose Filter is set per good, both in the Inventory case
            // and in FullInventory, to find rows already added for a good and attribute.
            var bsDtOperations = new BindingSource { DataSource = dtOperations };

            // Cleared so that calling this method again does not add the operations, goods and
            // lookup lists a second time.
            printData.Clear();
            foreach (Operation op in bsOpWithRules)
            {
                // A row is skipped only when both GoodID and Quantity are 0; a row with a good but
                // zero quantity is still processed.
                if (op.GoodID == 0 && op.Quantity == 0)
                {
                    continue;
                }

                decimal goodPrice;
                switch ((ECodeOperationType)opData.TypeOperation)
                {
                    case ECodeOperationType.Purchase:
                        // The purchase price is written only when it differs from GoodLastPriceIn.
                        // It goes through ChangePrice with group argument 1, the same argument
                        // that receives opData.PriceGroupID for sale prices further down.
                        if (op.PriceIn != op.GoodLastPriceIn)
                        {
                            // With currency ID 1 the entered price is used as is; otherwise it is
                            // multiplied by Currency.Value, e.g. PriceIn 10 at Value 2.5 stores
                            // 25.
                            goodPrice = opData.Currency.ID == 1
                                            ? op.PriceIn
                                            : op.PriceIn * opData.Currency.Value;
                            Price_v3.ChangePrice(op.Good.ID, goodPrice, 1, -1);

                            // For goods of TypeID 2 the price is also set per attribute, with
                            // false when passing a purchase price and true when passing a sale
                            // price. GoodBase and GoodService goods instead pass the whole
                            // operation to ChangePriceRecipe.
                            if (op.Good.TypeID == 2)
                            {
                                GoodAttribute_v3.UpdatePrice(op.Good.ID, op.AttributeID, goodPrice, false);
                            }
                            else if (op.Good.TypeID == (int)EGoodType.GoodBase || op.Good.TypeID == (int)EGoodType.GoodService)
                            {
                                Price_v3.ChangePriceRecipe(op);
                            }
                        }

                        // The sale price is written for a price group other than 1. The converted
                        // price is compared with PriceOutNotEdit, so an unchanged price causes no
                        // write.
                        if (opData.PriceGroupID != 1)
                        {
                            goodPrice = opData.Currency.ID == 1
                                            ? op.PriceOut
                                            : op.PriceOut * opData.Currency.Value;
                            if (goodPrice != op.PriceOutNotEdit)
                            {
                                if (op.Good.TypeID == 2)
                                {
                                    GoodAttribute_v3.UpdatePrice(op.Good.ID, op.AttributeID, goodPrice, true);
                                }
                                else
                                {
                                    Price_v3.ChangePrice(op.Good.ID, goodPrice, opData.PriceGroupID, -1);
                                }
                            }
                        }
                        // One row per purchase line, using the entered Quantity and the sign that
                        // GetSign.SignDoc gives for this type and the row's TypeID.
                        methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, docNumber,
                                                                opData.TypeOperation, opData.Object.ID, op.Quantity,
                                                                opData.Object.DocPrefix, opData.Partner.ID,
                                                                opData.CurrentDocDate, 0,
                                                                GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID),
                                                                opData.CurrentDoc, opData.Employee.ID, opData.Note, opData);
                        // The operation object itself goes to print here. Other cases add deep
                        // clones when they need several differently signed entries for the same
                        // line.
                        printData.Operations.Add(op);
                        break;

                    case ECodeOperationType.Revaluation:
                        // Revaluation writes the purchase price without currency conversion and
                        // without any attribute or recipe update.
                        if (op.PriceIn != op.GoodLastPriceIn)
                        {
                            Price_v3.ChangePrice(op.Good.ID, op.PriceIn, 1, -1);
                        }
                        // AddRowProduction receives printData as well as dtOperations, so it may
                        // add entries of its own before this operation is added.
                        methodsOperations.AddRowProduction(opData, dtOperations, op.Good, op, docNumber, printData);
                        printData.Operations.Add(op);
                        break;

                    case ECodeOperationType.Inventory:
                        // Prices change during an inventory only when the change-price menu item
                        // is checked. Unlike a receipt, the purchase price is not converted by currency;
                        // the sale price is.
                        if (tsmiChangePrice.Checked)
                        {
                            // Unlike the Purchase case, the purchase price is passed on
                            // unconverted to ChangePrice, UpdatePrice and ChangePriceRecipe.
                            if (op.PriceIn != op.GoodLastPriceIn)
                            {
                                Price_v3.ChangePrice(op.Good.ID, op.PriceIn, 1, -1);

                                if (op.Good.TypeID == 2)
                                {
                                    GoodAttribute_v3.UpdatePrice(op.Good.ID, op.AttributeID, op.PriceIn, false);
                                }
                                else if (op.Good.TypeID == (int)EGoodType.GoodBase || op.Good.TypeID == (int)EGoodType.GoodService)
                                {
                                    Price_v3.ChangePriceRecipe(op);
                                }
                            }

                            // Here the unconverted PriceOut is compared with PriceOutNotEdit, and
                            // only then converted for storage.
                            if (opData.PriceGroupID != 1 && op.PriceOut != op.PriceOutNotEdit)
                            {
                                goodPrice = opData.Currency.ID == 1 ? op.PriceOut : op.PriceOut * opData.Currency.Value;
                                if (op.Good.TypeID == 2)
                                {
                                    GoodAttribute_v3.UpdatePrice(op.Good.ID, op.AttributeID, goodPrice, true);
                                }
                                else
                                {
                                    Price_v3.ChangePrice(op.Good.ID, goodPrice, opData.PriceGroupID, -1);
                                }
                            }
                        }

                        // Looks for a Sign 1 row already added for the same good and attribute, so
                        // that a good entered on several lines of an inventory is merged rather
                        // than duplicated.
                        bsDtOperations.Filter = string.Format("GoodID = {0} AND AttributeID = {1} AND Sign = 1",
                                                              op.GoodID, op.AttributeID);
                        // On the first occurrence two rows are written: one for RealQuantity with
                        // the plain sign and one for Quantity with the Debit sign. Two deep clones
                        // carry the matching quantity and sign to print, so that the two entries
                        // do not share one object.
                        if (bsDtOperations.Count == 0)
                        {
                            methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, docNumber,
                                                                    opData.TypeOperation, opData.Object.ID,
                                                                    op.RealQuantity,
                                                                    opData.Object.DocPrefix, opData.Partner.ID,
                                                                    opData.CurrentDocDate, 0,
                                                                    GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID),
                                                                    opData.CurrentDoc, opData.Employee.ID, opData.Note,
                                                                    opData);

                            var operationClone = op.GetDeepClone();
                            operationClone.Quantity = op.RealQuantity;
                            operationClone.Sign = GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID);
                            printData.Operations.Add(operationClone);

                            methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, docNumber,
                                                                    opData.TypeOperation, opData.Object.ID, op.Quantity,
                                                                    opData.Object.DocPrefix, opData.Partner.ID,
                                                                    opData.CurrentDocDate, 0,
                                                                    GetSign.SignDoc(opData.TypeOperation,
                                                                                    (int)EOperationType.Debit, op.TypeID),
                                                                    opData.CurrentDoc, opData.Employee.ID,
                                                                    opData.Note, opData);

                            var operationClone2 = op.GetDeepClone();
                            operationClone2.Quantity = op.Quantity;
                            operationClone2.Sign = GetSign.SignDoc(opData.TypeOperation,
                                                                   (int)EOperationType.Debit, op.TypeID);
                            printData.Operations.Add(operationClone2);
                        }
                        else
                        {
                            ((DataRowView)bsDtOperations.Current)["Quantity"] =
                                Convert.ToDecimal(((DataRowView)bsDtOperations.Current)["Quantity"]) + op.Quantity;
                            // On a repeated good and attribute, the Quantity is added both to the
                            // Sign 1 row found by the filter and to the Sign 1 print entry. For
                            // example, a good on two lines with quantities 3 and 2 ends with a
                            // single Sign 1 row whose Quantity has grown by 2.
                            printData.Operations.FirstOrDefault(o => o.Good.ID == op.Good.ID && o.AttributeID == op.AttributeID && o.Sign == 1).Quantity += op.Quantity;
                        }
                        break;

                    case ECodeOperationType.Transfer:
                        // A transfer writes two rows with the same document number and DocPrefix.
                        // One is for opData.Object under the transfer type. The other is for
                        // opData.ObjectTransfer under the WriteOff type with the Debit sign.
                        methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, docNumber,
                                                                opData.TypeOperation, opData.Object.ID, op.Quantity,
                                                                opData.Object.DocPrefix, opData.Partner.ID,
                                                                opData.CurrentDocDate, 0,
                                                                GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID),
                                                                opData.CurrentDoc, opData.Employee.ID, opData.Note, opData);

                        // Each row gets its own deep clone for print, carrying that row's sign,
                        // since both come from the same operation.
                        var clone = op.GetDeepClone();
                        clone.Sign = GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID);
                        printData.Operations.Add(clone);

                        methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, docNumber,
                                                                (int)ECodeOperationType.WriteOff, opData.ObjectTransfer.ID, op.Quantity,
                                                                opData.Object.DocPrefix, opData.Partner.ID,
                                                                opData.CurrentDocDate, 0,
                                                                GetSign.SignDoc((int)ECodeOperationType.WriteOff,
                                                                                (int)EOperationType.Debit, op.TypeID),
                                                                opData.CurrentDoc, opData.Employee.ID, opData.Note, opData);

                        var clone3 = op.GetDeepClone();
                        clone3.Sign = GetSign.SignDoc((int)ECodeOperationType.WriteOff,
                                                                   (int)EOperationType.Debit, op.TypeID);
                        printData.Operations.Add(clone3);
                        break;

                    case ECodeOperationType.PriceChange:
                        // Only TypeID 2 goods get an attribute price update here; no recipe update
                        // is made in this case.
                        if (op.PriceIn != op.GoodLastPriceIn)
                        {
                            goodPrice = opData.Currency.ID == 1
                                            ? op.PriceIn
                                            : op.PriceIn * opData.Currency.Value;
                            Price_v3.ChangePrice(op.Good.ID, goodPrice, 1, -1);

                            if (op.Good.TypeID == 2)
                            {
                                GoodAttribute_v3.UpdatePrice(op.Good.ID, op.AttributeID, goodPrice, false);
                            }

                            // The purchase-price row uses RealQuantity and passes 0 for the
                            // partner, the sign and the employee. Its note is the form's Text
                            // followed by the fixed group tag 1.
                            methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, docNumber,
                                                                opData.TypeOperation, opData.Object.ID, op.RealQuantity,
                                                                opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, 0,
                                                                opData.CurrentDoc, 0, Text + ", ЦГ: 1", opData);

                            // The print clone has Sign 0 and PriceOut 0, and carries
                            // GoodLastPriceIn in PriceOutNotEdit.
                            var cloneO = op.GetDeepClone();
                            cloneO.Sign = 0;
                            cloneO.PriceOut = 0;
                            cloneO.PriceOutNotEdit = cloneO.GoodLastPriceIn;
                            cloneO.Note = Text + ", ЦГ: 1";
                            printData.Operations.Add(cloneO);
                        }

                        // The sale price for a group other than 1 is converted and written only
                        // when it differs from PriceOutNotEdit, as in the Purchase case.
                        if (opData.PriceGroupID != 1)
                        {
                            goodPrice = opData.Currency.ID == 1
                                            ? op.PriceOut
                                            : op.PriceOut * opData.Currency.Value;
                            if (goodPrice != op.PriceOutNotEdit)
                            {
                                if (op.Good.TypeID == 2)
                                {
                                    GoodAttribute_v3.UpdatePrice(op.Good.ID, op.AttributeID, goodPrice, true);
                                }
                                else
                                {
                                    Price_v3.ChangePrice(op.Good.ID, goodPrice, opData.PriceGroupID, -1);
                                }
                            }
                        }

                        // This row is added for every line, whether or not the sale price changed.
                        // It is tagged with opData.PriceGroupID and passes checkPriceChange false.
                        methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, docNumber,
                                                                opData.TypeOperation, opData.Object.ID, op.RealQuantity,
                                                                opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, 0,
                                                                opData.CurrentDoc, 0, string.Format("{0}, ЦГ: {1}", Text, opData.PriceGroupID), opData, checkPriceChange: false);

                        // The print clone has PriceIn zeroed, so this entry shows only the sale
                        // side.
                        var clone2 = op.GetDeepClone();
                        clone2.Sign = 0;
                        clone2.PriceIn = 0;
                        clone2.Note = string.Format("{0}, ЦГ: {1}", Text, opData.PriceGroupID);
                        printData.Operations.Add(clone2);
                        break;

                    case ECodeOperationType.WriteOff:
                        // AddRowProduction runs before this line's own row is added, and it may
                        // also add to printData.
                        methodsOperations.AddRowProduction(opData, dtOperations, op.Good, op, docNumber, printData);
                        methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, docNumber,
                                                                opData.TypeOperation, opData.Object.ID, op.Quantity,
                                                                opData.Object.DocPrefix, opData.Partner.ID,
                                                                opData.CurrentDocDate, 0,
                                                                GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID),
                                                                opData.CurrentDoc, opData.Employee.ID, opData.Note, opData);
                        printData.Operations.Add(op);
                        break;
                    case ECodeOperationType.Production:
                        // Production passes 1 as the last SignDoc argument, where the other cases
                        // pass op.TypeID.
                        methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, docNumber,
                                                               opData.TypeOperation, opData.Object.ID, op.Quantity,
                                                               opData.Object.DocPrefix, opData.Partner.ID,
                                                               opData.CurrentDocDate, 0,
                                                               GetSign.SignDoc(opData.TypeOperation, 0, 1),
                                                               opData.CurrentDoc, opData.Employee.ID, opData.Note, opData);
                        printData.Operations.Add(op);
                        break;
                    default:
                        methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, docNumber,
                                                                opData.TypeOperation, opData.Object.ID, op.Quantity,
                                                                opData.Object.DocPrefix, opData.Partner.ID,
                                                                opData.CurrentDocDate, 0,
                                                                GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID),
                                                                opData.CurrentDoc, opData.Employee.ID, opData.Note, opData);
                        printData.Operations.Add(op);
                        break;
                }

                // Runs for every line kept by the loop, whatever the case. It may set
                // opData.IsNotPrintGood through ref.
                methodsOperations.AddRowDetails(op, ref opData.IsNotPrintGood, opData);

                // Goods are collected once per ID, so a good that appears on several lines is
                // printed once.
                if (printData.Goods.FirstOrDefault(g => g.ID == op.Good.ID) == null)
                {
                    printData.Goods.Add(op.Good);
                }
            }

            // Sub-operations are added only for Production, after all main lines, each with the
            // Debit sign and 1 as the type argument.
            if (opData.OperType == ECodeOperationType.Production)
            {
                foreach (Operation op in bsSubOperation)
                {
                    methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, docNumber,
                                                        opData.TypeOperation, opData.Object.ID, op.Quantity,
                                                        opData.Object.DocPrefix, opData.Partner.ID,
                                                        opData.CurrentDocDate, 0,
                                                        GetSign.SignDoc(opData.TypeOperation, (int)EOperationType.Debit, 1),
                                                        opData.CurrentDoc, opData.Employee.ID, opData.Note, opData);
                    printData.Operations.Add(op);

                    if (printData.Goods.FirstOrDefault(g => g.ID == op.Good.ID) == null)
                    {
                        printData.Goods.Add(op.Good);
                    }
                }
            }

            // Must follow the loop, because FullInventory leaves out goods that already have a
            // Sign 1 row in dtOperations.
            FullInventory(bsDtOperations, printData, docNumber);

            // Commits the pending edit left by the merged-quantity assignment in the Inventory
            // case.
            bsDtOperations.EndEdit();
            // Shares roundSum, so rows from the price change are added to the same running total.
            AddPriceChangeOperation(docNumber, ref roundSum);

            // The source object is always added both as an object and as a transfer source, even
            // for operations that are not transfers.
            printData.Partners.Add(opData.Partner);
            printData.Objects.Add(opData.Object);
            printData.ObjectsTransferOut.Add(opData.Object);

            // The receiving object, and the organization found by its OrganizationID, are added
            // only when ObjectTransfer is set.
            if (opData.ObjectTransfer != null)
            {
                printData.Objects.Add(opData.ObjectTransfer);
                printData.ObjectsTransferIn.Add(opData.ObjectTransfer);
                var organization = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == opData.ObjectTransfer.OrganizationID);
                printData.Organizations.Add(organization);
            }

            printData.Organizations.Add(opData.Organization);
            // Print data receives copies of the full user and VAT lists, not only the ones this
            // document uses.
            printData.Users.AddRange(TeltaRexData.Users.ToList());
            printData.VATs.AddRange(TeltaRexData.VATs.ToList());

            return docNumber;
        }

        /// <summary>
        /// Adds PriceChange rows under their own number, taken from MaxDocNumber for this object
        /// and the PriceChange type. docNumer goes in the argument where other calls pass
        /// opData.CurrentDoc.
        /// </summary>
        private void AddPriceChangeOperation(int docNumer, ref decimal RoundSum)
        {
            // A PriceChange operation already writes its own rows in the main loop, so nothing is
            // added here.
            if (opData.OperType == ECodeOperationType.PriceChange)
            {
                return;
            }

            if (!CurrentSettings_v2.PriceChangeOperation)
            {
                return;
            }

            // An inventory produces price-change rows only when the change-price menu item is
            // checked, the same condition that lets it write prices.
            if (opData.OperType == ECodeOperationType.Inventory && !tsmiChangePrice.Checked)
            {
                return;
            }

            var priceDocNumber = Operations.MaxDocNumber(opData.Object.ID, (int)ECodeOperationType.PriceChange);
            foreach (Operation op in bsOpWithRules)
            {
                // Compares against the price held on op.Good, not GoodLastPriceIn. A line can add
                // up to two rows: one tagged with group 1 for the purchase price and one tagged
                // with opData.PriceGroupID for the sale price.
                if (op.Good.PriceIn != op.PriceIn)
                {
                    methodsOperations.AddRowTableOperations(dtOperations, ref RoundSum, op, priceDocNumber,
                                                            (int)ECodeOperationType.PriceChange, opData.Object.ID,
                                                            op.RealQuantity,
                                                            opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, 0, docNumer,
                                                            0, Text + " ЦГ: 1", opData);
                }
                if (op.Good.PriceOut != op.PriceOut)
                {
                    methodsOperations.AddRowTableOperations(dtOperations, ref RoundSum, op, priceDocNumber,
                                                            (int)ECodeOperationType.PriceChange, opData.Object.ID,
                                                            op.RealQuantity,
                                                            opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, 0, docNumer,
                                                            0, string.Format("{0} ЦГ: {1}", Text, opData.PriceGroupID), opData,
                                                            false);
                }
            }
        }

        /// <summary>
        /// For a full inventory, adds rows for goods in the selected groups that are in stock but
        /// were not entered. Each gets its stock quantity as the real quantity and 0 as the counted
        /// quantity. It does nothing unless the operation is an Inventory and the full-inventory
        /// menu item is checked.
        /// </summary>
        private void FullInventory(BindingSource bsDTOperations, PrintData printData, int MaxDocNumber)
        {
            if (opData.TypeOperation != (int)ECodeOperationType.Inventory)
            {
                return;
            }

            if (!tsmiFullInventory.Checked)
            {
                return;
            }

            // Passed as the note of every row this method adds, so these rows differ from entered
            // ones.
            const string comment = "Товар добавлен автоматически";
            // MinusOne means each good's own VAT is used. A nonzero VatGroupID on the organization
            // replaces it with that group's VatValue for every added good.
            var vatInInvertory = decimal.MinusOne;
            if (opData.Organization.VatGroupID != 0)
            {
                vatInInvertory = TeltaRexData.VATs.FirstOrDefault(v => v.ID == opData.Organization.VatGroupID).VatValue;
            }

            // This total is local and is not returned to the caller's roundSum.
            decimal roundSum = 0;
            // CurrentGoodsGroups is a comma-separated list of group IDs. An empty string splits
            // into one empty element, which selects all goods. One ID selects that group without
            // checking IsMask. Several IDs, e.g. "5,7", select goods with IsMask false whose
            // GoodGroupID.ToString() exactly equals an element.
            var groups = opData.CurrentGoodsGroups.Split(',');
            IEnumerable<Good_v3> goods = null;
            if (groups.Length == 1)
            {
                if (string.IsNullOrEmpty(groups[0]))
                {
                    goods = TeltaRexData.Goods;
                }
                else
                {
                    goods = TeltaRexData.Goods.Where(g => g.GoodGroupID == Convert.ToInt32(groups[0]));
                }
            }
            else
            {
                goods =
                TeltaRexData.Goods.Where(
                    g =>
                    g.IsMask == false &&
                    (Array.IndexOf<string>(groups, g.GoodGroupID.ToString(), 0) >= 0));
            }
            foreach (var good in goods)
            {
                // The new operation starts at the good's current prices with both quantities 0.
                // VAT amounts are computed from those prices by CalcVat.
                var op = new Operation
                {
                    Good = good,
                    PriceIn = good.PriceIn,
                    PriceOut = good.PriceOut,
                    VatValue = vatInInvertory == decimal.MinusOne ? good.VAT.VatValue : vatInInvertory,
                    Quantity = 0,
                    RealQuantity = 0
                };

                op.PriceOutNotEdit = op.PriceOut;
                op.VatIn = methodsOperations.CalcVat(op.PriceIn, op.VatValue);
                op.VatOut = methodsOperations.CalcVat(op.PriceOut, op.VatValue);

                // Goods of Production and Recipe type are never added by a full inventory.
                if (good.TypeID != (int)EGoodType.Production && good.TypeID != (int)EGoodType.Recipe)
                {
                    // A goods set is handled per attribute, reusing the same operation object with
                    // AttributeID overwritten each time. The continue keeps it out of the
                    // single-row path below.
                    if (good.TypeID == (int)EGoodType.GoodsSets)
                    {
                        foreach (GoodAttribute_v3 attribute in TeltaRexData.Attributes.Where(ga => ga.GoodID == op.GoodID))
                        {
                            op.AttributeID = attribute.ID;

                            // An attribute that already has a Sign 1 row was entered by hand and
                            // is left alone.
                            bsDTOperations.Filter = string.Format("GoodID = {0} AND AttributeID = {1} AND Sign = 1",
                                                                  op.Good.ID, op.AttributeID);
                            if (bsDTOperations.Count <= 0)
                            {
                                // Without a matching stock record nothing is added, so only goods
                                // held in opData.store appear.
                                var goodstore = opData.store.FirstOrDefault(gs => gs.Good.ID == op.GoodID && gs.Attribute.ID == op.AttributeID);
                                if (goodstore != null)
                                {
                                    op.RealQuantity = goodstore.Quantity;
                                    // Writes the same pair as a first-seen inventory line:
                                    // RealQuantity with the plain sign, then Quantity of 0 with
                                    // the Debit sign. Only the good, not an operation, is added to
                                    // printData.
                                    methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, opData, op, MaxDocNumber, op.RealQuantity, GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID), comment);
                                    methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, opData, op, MaxDocNumber, op.Quantity, GetSign.SignDoc(opData.TypeOperation, (int)EOperationType.Debit, op.TypeID), comment);

                                    if (printData.Goods.FirstOrDefault(g => g.ID == good.ID) == null)
                                    {
                                        printData.Goods.Add(good);
                                    }
                                }
                            }
                        }
                        continue;
                    }

                    // A plain good is checked with the AttributeID the new Operation holds by
                    // default, since it is not set on this path.
                    bsDTOperations.Filter = string.Format("GoodID = {0} AND AttributeID = {1} AND Sign = 1",
                                                          op.GoodID, op.AttributeID);
                    if (bsDTOperations.Count <= 0)
                    {
                        // Stock is matched on both good and attribute. A good without a stock
                        // record is skipped, just as for sets.
                        var goodstore = opData.store.FirstOrDefault(gs => gs.Good.ID == op.GoodID && gs.Attribute.ID == op.AttributeID);
                        if (goodstore != null)
                        {
                            op.RealQuantity = goodstore.Quantity;
                            methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, opData, op, MaxDocNumber, op.RealQuantity, GetSign.SignDoc(opData.TypeOperation, 0, op.TypeID), comment);
                            methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, opData, op, MaxDocNumber, op.Quantity, GetSign.SignDoc(opData.TypeOperation, (int)EOperationType.Debit, op.TypeID), comment);

                            if (printData.Goods.FirstOrDefault(g => g.ID == good.ID) == null)
                            {
                                printData.Goods.Add(good);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the document's payments. Without isRequestDevice the whole job goes to
        /// SavePaymentsSimple. Otherwise opData.TotalSum is spread over opData.Payments, with
        /// PayType 3 first and the rest in list order. Any failed AddPayment returns false at once,
        /// and records made earlier in this method are left as they are.
        /// </summary>
        private bool SavePayments(int docNumber, bool isRequestDevice)
        {
            if (!isRequestDevice)
            {
                return SavePaymentsSimple(docNumber);
            }
            else
            {
                // restSum is what remains of TotalSum after the payments booked so far. It decides
                // which of the three branches below handles each payment.
                var restSum = opData.TotalSum;
                decimal sum = 0;

                // Only the first PayType 3 entry is used: the loop ends at it even when its sum is
                // 0. Its sum is deducted from restSum before any other payment is handled.
                foreach (var payment in opData.Payments)
                {
                    sum = payment.SumDefault;
                    if (payment.PayType == 3)
                    {
                        if (sum == 0)
                        {
                            break;
                        }
                        if (!Payments.AddPayment(opData, docNumber, sum, payment.PayType, payment.Note))
                        {
                            return false;
                        }
                        restSum -= sum;
                        break;
                    }
                }

                // Example with TotalSum 100 and a type 3 payment of 30: restSum is 70. A type 1
                // payment of 50 leaves 20 and is booked in full with a cash record. A type 4
                // payment of 20 then matches exactly and also writes a prepayment of -20.
                foreach (var payment in opData.Payments)
                {
                    sum = payment.SumDefault;
                    if (payment.PayType == 3)
                    {
                        continue;
                    }

                    // Zero-sum entries write nothing and leave restSum unchanged.
                    if (sum == 0)
                    {
                        continue;
                    }

                    // When the payment equals what remains, restSum itself is booked. restSum is
                    // not reduced here.
                    if (restSum - sum == 0)
                    {
                        // Types 7 and 8 use the AddPayment overload with an extra 0 argument and
                        // write no cash or prepayment record.
                        if (payment.PayType == 7 || payment.PayType == 8)
                        {
                            if (!Payments.AddPayment(opData, docNumber, restSum, payment.PayType, 0, payment.Note))
                            {
                                return false;
                            }
                        }
                        else if (payment.PayType == 4)
                        {
                            if (!Payments.AddPayment(opData, docNumber, restSum, payment.PayType, payment.Note))
                            {
                                return false;
                            }
                            // Type 4 also writes a Prepayment with the booked amount negated. A
                            // null Partner gives PartnerID 0 in this record.
                            new Prepayment
                            {
                                OperType = opData.TypeOperation,
                                DocNumber = docNumber,
                                ObjectID = opData.Object.ID,
                                PartnerID = opData.Partner == null ? 0 : opData.Partner.ID,
                                Sum = -restSum,
                                Transaction = "Оплата предоплатой в базовых операциях"
                            }.Add();
                        }
                        else
                        {
                            if (!Payments.AddPayment(opData, docNumber, restSum, payment.PayType, payment.Note))
                            {
                                return false;
                            }
                            // Every other type also gets a cash-book entry, signed by
                            // GetSign.SignPay for this operation type.
                            new CashBook
                            {
                                CashType = opData.TypeOperation,
                                DocNumber = docNumber,
                                ObjectID = opData.Object.ID,
                                PaySum = restSum,
                                PayType = payment.PayType,
                                Sign = GetSign.SignPay(opData.TypeOperation),
                                PartnerOffer = opData.Partner.ID
                            }.AddCashRecord();
                        }

                    }
                    else if (restSum - sum < 0)
                    {
                        if (payment.PayType == 7 || payment.PayType == 8)
                        {
                            // When the payment is larger than what remains, the booked amount is
                            // sum minus opData.RestSum. This is the field on opData, not the local
                            // restSum; e.g. sum 100 with opData.RestSum 20 books 80.
                            if (!Payments.AddPayment(opData, docNumber, sum - opData.RestSum, payment.PayType, 0, payment.Note))
                            {
                                return false;
                            }
                        }
                        else if (payment.PayType == 4)
                        {
                            if (!Payments.AddPayment(opData, docNumber, sum - opData.RestSum, payment.PayType, payment.Note))
                            {
                                return false;
                            }
                            new Prepayment
                            {
                                DocNumber = docNumber,
                                ObjectID = opData.Object.ID,
                                PartnerID = opData.Partner.ID,
                                OperType = opData.TypeOperation,
                                Sum = -(sum - opData.RestSum),
                                Transaction = "Оплата предоплатой в базовых операциях"
                            }.Add();
                        }
                        else
                        {
                            if (!Payments.AddPayment(opData, docNumber, sum - opData.RestSum, payment.PayType, payment.Note))
                            {
                                return false;
                            }

                            new CashBook
                            {
                                CashType = opData.TypeOperation,
                                DocNumber = docNumber,
                                ObjectID = opData.Object.ID,
                                PaySum = sum - opData.RestSum,
                                PayType = payment.PayType,
                                Sign = GetSign.SignPay(opData.TypeOperation),
                                PartnerOffer = opData.Partner.ID
                            }.AddCashRecord();
                        }
                    }
                    else
                    {
                        // When the payment is smaller than what remains, the full sum is booked
                        // and deducted from restSum, with the same per-type extra records as
                        // above.
                        if (payment.PayType == 7 || payment.PayType == 8)
                        {
                            if (!Payments.AddPayment(opData, docNumber, sum, payment.PayType, 0, payment.Note))
                            {
                                return false;
                            }
                            restSum -= sum;
                        }
                        else if (payment.PayType == 4)
                        {
                            if (!Payments.AddPayment(opData, docNumber, sum, payment.PayType, payment.Note))
                            {
                                return false;
                            }
                            restSum -= sum;
                            new Prepayment
                            {
                                DocNumber = docNumber,
                                ObjectID = opData.Object.ID,
                                PartnerID = opData.Partner.ID,
                                OperType = opData.TypeOperation,
                                Sum = -sum,
                                Transaction = "Оплата предоплатой в базовых операциях"
                            }.Add();
                        }
                        else
                        {
                            if (!Payments.AddPayment(opData, docNumber, sum, payment.PayType, payment.Note))
                            {
                                return false;
                            }
                            new CashBook
                            {
                                CashType = opData.TypeOperation,
                                DocNumber = docNumber,
                                ObjectID = opData.Object.ID,
                                PaySum = sum,
                                PayType = payment.PayType,
                                Sign = GetSign.SignPay(opData.TypeOperation),
                                PartnerOffer = opData.Partner.ID
                            }.AddCashRecord();
                            restSum -= sum;
                        }
                    }
                }
                // Reached only when every AddPayment call in both passes succeeded.
                return true;
            }
        }
    }
}
