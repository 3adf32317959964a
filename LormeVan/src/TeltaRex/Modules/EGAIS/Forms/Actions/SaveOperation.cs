/*
 * Turns EGAIS waybills read from XML into stored operations: a purchase or replacement, a supplier
 * refund, a transfer or a sale, and an inventory built from register balances. A separate path
 * adds only missing excise marks to a waybill that was already imported. For each waybill position
 * the purchase path finds or creates the producer partner and the good in the BusinesLogic
 * catalogues and writes the new good ID back into the position. Only after that does it build
 * operation rows through OperationHelper, collect excise and short-operation rows in DataTables
 * laid out by PrepairingTable, and save them. Shared state lives in FEgais members (the last
 * document number and the cached partner and goods lists) and in TeltaRexData lists that are
 * updated in place. Every public save method catches exceptions, logs them and returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    /// <summary>
    /// Has no fields of its own, so separate instances share state only through FEgais members and
    /// the TeltaRexData catalogues.
    /// </summary>
    public class SaveOperation
    {
        /// <summary>
        /// Создание и запись операции прихода
        /// </summary>
        public bool SaveBasePurchase(ListGrid.Purchases TTN)
        {
            // Builds a purchase, or a ReplaceEgais operation when TypeInt is not 0, from the
            // waybill in TTN. Writes happen in a fixed order: the edited waybill document, then
            // the operation, then the excise rows, then the short operation rows. The first step
            // that fails returns false, and this method does not undo the steps before it.
            DataTable DTExcises = new DataTable();
            DataTable EgOperations = new DataTable();
            // Columns must exist before any Rows.Add, because the rows below are positional object
            // arrays whose order must match PrepairingTable.
            PrepairingTable(DTExcises, EgOperations);
            int TypeOperation;
            // TypeInt 0 is a supplier purchase; any other value takes the ReplaceEgais path, which
            // drops the partner and records the shipper object in the GUID.
            if (TTN.TypeInt == 0)
                TypeOperation = (int)BusinesLogic.ECodeOperationType.Purchase;
            else TypeOperation = (int)BusinesLogic.ECodeOperationType.ReplaceEgais;

            // Rows in the short operation table carry this number, so it must be settled before
            // anything is added.
            int DocNumber = BusinesLogic.Operations.MaxDocNumber(BusinesLogic.CurrentSettings_v2.Egais_ObjectID, TypeOperation);

            // If MaxDocNumber returns the same number used by the previous import in this session,
            // it is bumped by one. Example: the previous import stored 41 and MaxDocNumber returns
            // 41 again, so this import uses 42 and stores 42 for the next call.
            if (FEgais.oldDocNumber == DocNumber)
                DocNumber++;
            FEgais.oldDocNumber = DocNumber;

            try
            {
                //Десериализация XML-файла с товарами
                FileWaybillV3_v2 fwb = GetDataInTTN.GetTTNinFile(TTN);
                // Only a supplier purchase keeps the shipper as partner. With partner 0, the input
                // VAT later falls back to each good's own VAT group.
                int partnerID = TTN.TypeInt == 0 ? TTN.ShipperID : 0;

                //Загрузка данных для основной операции
                BusinesLogic.OperationData opData = new BusinesLogic.OperationData()
                {
                    CurrentDocDate = DateTime.Now,
                    DocInDate = TTN.Data,
                    DocInNote = TTN.Number,
                    TypeOperation = TypeOperation,
                    Object = BusinesLogic.TeltaRexData.Objects.FirstOrDefault(x => x.ID == BusinesLogic.CurrentSettings_v2.Egais_ObjectID),
                    GUID = TTN.TypeInt == 0 ? string.Empty : $"EgaisTransfer_ObjectID: {TTN.ShipperID}"
                };
                // Only the ID is filled in; the partner record is not loaded here.
                opData.Partner = new BusinesLogic.Partner_v3() { ID = partnerID };
                // Needs Egais_ObjectID to name an object in TeltaRexData.Objects; otherwise
                // opData.Object is null, the dereference throws and the catch returns false.
                opData.Organization = BusinesLogic.TeltaRexData.Organizations.FirstOrDefault(o => o.ID == opData.Object.OrganizationID);

                var partner = BusinesLogic.TeltaRexData.Partners.FirstOrDefault(x => x.ID == partnerID);
                // vat stays null for partner 0; a null vat or one with ID 0 selects the good's VAT
                // group in the row loop below.
                BusinesLogic.VAT vat = partnerID == 0 ? null : partner.VAT;
                // The helper collects rows in memory; nothing reaches the database until
                // tempOper.Save near the end.
                var tempOper = new BusinesLogic.OperationHelper().Init((BusinesLogic.ECodeOperationType)TypeOperation, opData, DocNumber, BusinesLogic.EDocStatusType.PurchaseDoc);


                //Добавление товаров и их талонов
                foreach (Position_v2 pos in fwb.Positions)
                {
                    // from is only filled and saved when the producer is not yet in
                    // FEgais.PartnersList.
                    BusinesLogic.Partner_v3 from = new BusinesLogic.Partner_v3();
                    BusinesLogic.Good_v3 goodItem = new BusinesLogic.Good_v3();

                    // GetClient casts pos.Producer to OrgInfo_v2, so a position without a producer
                    // throws here and aborts the whole import.
                    PartnerTTN clientIns = GetClient(pos.Producer);

                    // Producers are matched by ClientRegId against the session list, not against
                    // TeltaRexData.Partners.
                    BusinesLogic.Partner_v3 Producer = FEgais.PartnersList.Where(x => x.UniqueCode == clientIns.ClientRegId).FirstOrDefault();
                    if (Producer == null)
                    {
                        // A group lookup that returns 0 falls back to group 1 on the next line.
                        from.GroupID = DataBaseEgaisManager.GetGroupID("PartnersGroups");
                        from.GroupID = from.GroupID == 0 ? 1 : from.GroupID;

                        from.Code = from.GetMaxCode();
                        from.UniqueCode = clientIns.ClientRegId;
                        from.DisplayName = clientIns.FullName;
                        from.PrintName = clientIns.FullName;
                        from.Address = clientIns.address;
                        from.AddressBusiness = clientIns.address;
                        from.IdentityNumber = BusinesLogic.ConvertString.ToStringNull(clientIns.INN);
                        from.TaxNumber = BusinesLogic.ConvertString.ToStringNull(clientIns.KPP);
                        // Type 3 is the same partner type that GetDataPartner receives at the end
                        // of the row loop.
                        from.TypeID = 3;
                        from.PublicCode = clientIns.Country; //сохранение Страна

                        // Names and addresses are cut to 255 characters before saving; a
                        // 300-character name keeps its first 255.
                        from.DisplayName = BusinesLogic.ConvertString.SafeSubstringWithLength(from.DisplayName, 255);
                        from.PrintName = BusinesLogic.ConvertString.SafeSubstringWithLength(from.PrintName, 255);
                        from.Address = BusinesLogic.ConvertString.SafeSubstringWithLength(from.Address, 255);
                        from.AddressBusiness = BusinesLogic.ConvertString.SafeSubstringWithLength(from.AddressBusiness, 255);

                        from.Add();
                        BusinesLogic.ApplicationLog.AddWithSource($"Добавлен партнер ID: [{from.ID}] Имя: [{from.DisplayName}] Код: [{from.Code}]", "TeltaRex ЕГАИС");
                        // Adding the new partner to the session list lets later positions from the
                        // same producer find it, so it is not created twice.
                        FEgais.PartnersList.Add(from);
                    }
                    // Rebuilds the cached binding list whenever the catalogue holds more goods
                    // than the cache, for example after AddGood ran for an earlier position.
                    if (FEgais.BsGoods_v2List.Count() < BusinesLogic.TeltaRexData.Goods.Count())
                        FEgais.BsGoods_v2List = new BusinesLogic.TeltaRexBindingList<BusinesLogic.Good_v3>(BusinesLogic.TeltaRexData.Goods);

                    // The good is resolved first by alcohol code. An alcohol record without a good
                    // creates a new good, and a record with a good copies that good's ID and code
                    // into the position and updates it.
                    BusinesLogic.GoodAlcohol GoodA = BusinesLogic.TeltaRexData.Alcohols.FirstOrDefault(x => x.AlcoCode == pos.AlkoCode);
                    if (GoodA != null)
                    {
                        BusinesLogic.Good_v3 GoodG = BusinesLogic.TeltaRexData.Goods.FirstOrDefault(x => x.ID == GoodA.GoodID);
                        if (GoodG == null)
                            AddGood(pos, fwb);
                        else
                        {
                            // Writing ID and Code into the position lets the second loop and the
                            // re-serialized waybill refer to the catalogue good.
                            pos.ID = GoodG.ID;
                            pos.Code = GoodG.Code;
                            UpdateGood(pos);
                        }
                    }
                    else
                        if (pos.ID == 0)
                        AddGood(pos, fwb);
                    else
                        UpdateGood(pos);
                }


                // Runs only after every position has been matched to a good, because AddGood also
                // writes the new ID into other positions with the same AlkoCode.
                foreach (Position_v2 pos in fwb.Positions)
                {
                    // Positions with zero quantity add no rows, but their producer is still
                    // registered below.
                    if (pos.PurshaseQuantity > 0)
                    {
                        // Each mark becomes one excise row with quantity 1 and status 2, in the
                        // column order of PrepareExciseTable.
                        foreach (ReadInfo_v2 mark in pos.AmcList)
                            DTExcises.Rows.Add(new object[]
                            {
                                BusinesLogic.CurrentSettings_v2.Egais_ObjectID, //ID объекта
                                pos.ID, //ID товара
                                pos.FormA, //Форма А
                                pos.FormBRegInfo, //Форма Б
                                mark.Mark, //Акцизная марка
                                DateTime.Now, //Дата проведения операции
                                2, //Статус проведения
                                TTN.BaseUTMDocID, //ID операции
                                1, //Количество
                                String.Empty,//Примечание
                                BusinesLogic.CurrentSettings_v2.Egais_FsrarID//ФСРАР ИД
                            });

                        //загрузка данных для строчной операции
                        BusinesLogic.Operation operationRow = new BusinesLogic.Operation()
                        {
                            AttributeID = 0,
                            AttributeValue = "",
                            CurrencyID = 1,
                            CurrencyName = "",
                            DisplayName = pos.FullName, //Имя товара
                            Good = BusinesLogic.TeltaRexData.Goods.FirstOrDefault(x => x.ID == pos.ID),
                            PriceInNotEdit = pos.oldPriceIn,
                            GoodMargin = 0M,
                            GoodTotal = pos.SumPriceIn,
                            GoodVatTotal = 0M,
                            GroupID = 0,
                            PriceIn = pos.PriceIn,
                            PriceOut = pos.PriceOut,
                            PriceOutNotEdit = pos.PriceOut,
                            Quantity = pos.PurshaseQuantity
                        };

                        //Расчёт НДС входной и выходной цены
                        operationRow.VatOut = BusinesLogic.MethodsOperations.CalcVat(pos.PriceOut, operationRow.Good.VAT.VatValue);
                        // Output VAT always uses the good's VAT group, so the good must be in the
                        // catalogue under pos.ID. The markup that follows is stored in Discount as
                        // a percent of PriceIn: PriceIn 100 and PriceOut 130 give 30, and PriceIn
                        // 0 gives 0.
                        operationRow.VatOutGroup = operationRow.Good.VAT;
                        // A partner VAT with a non-zero ID overrides the good's group for the
                        // purchase price only.
                        if (vat == null || vat.ID == 0)
                        {
                            operationRow.VatIn = BusinesLogic.MethodsOperations.CalcVat(pos.PriceIn, operationRow.Good.VAT.VatValue);
                            operationRow.VatInGroup = operationRow.Good.VAT;
                        }
                        else
                        {
                            operationRow.VatIn = BusinesLogic.MethodsOperations.CalcVat(pos.PriceIn, vat.VatValue);
                            operationRow.VatInGroup = vat;
                        }
                        //Расчёт Наценки
                        operationRow.Discount = operationRow.PriceIn > 0M ? (operationRow.PriceOut - operationRow.PriceIn) * 100M / operationRow.PriceIn : 0M;

                        //Добавление строк в операцию прихода
                        //Для одного товара может быть несколько записей.
                        //Они имеют одинаковый ID товара, поэтому INSERT нужно делать вне цикла.
                        tempOper.AddRowPurchase(operationRow, $"ЕГАИС/{pos.FormBRegInfo}/{pos.BottlingDate}");

                        //Запись краткой операции
                        EgOperations.Rows.Add(new object[]
                        {
                            DocNumber, //Номер создаваемой операции
                            TTN.BaseUTMDocID, //ИД документа УТМ
                            pos.ID, //ID товара
                            pos.FormA, //Форма А
                            pos.FormBRegInfo, //Форма Б
                            pos.PurshaseQuantity //Количество
                        });

                        // Beer positions also get an alcohol movement with a Plus sign, and its
                        // type is Purchase even when the operation is ReplaceEgais.
                        if (pos.IsBeer)
                        {
                            BusinesLogic.OperationAlcohol opAlcohol = new BusinesLogic.OperationAlcohol()
                            {
                                GoodID = pos.ID,
                                ObjectID = BusinesLogic.CurrentSettings_v2.Egais_ObjectID,
                                Status = true,
                                OperType = BusinesLogic.ECodeOperationType.Purchase,
                                FormB = pos.FormBRegInfo,
                                DocEditID = TTN.BaseEditDoc,
                                Quantity = pos.PurshaseQuantity,
                                Sign = BusinesLogic.ESign.Plus
                            };
                            // This record is written straight away, before the operation save at
                            // the end of the method.
                            opAlcohol.Add();
                        }
                    }

                    // Registers the producer in TeltaRexData.Partners by ClientRegId, which is a
                    // separate check from the FEgais.PartnersList lookup above.
                    if (pos.Producer != null)
                        GetDataPartner(pos.Producer.Item, 3);
                }

                // The waybill is serialized again after both loops, so the stored copy carries the
                // good IDs, codes and barcodes filled in above.
                TTN.FileTTNxmlString = SaveTTN.SerializeTTNXML_v2(fwb);
                // Encoding.Default makes the stored bytes depend on the runtime's default
                // encoding.
                byte[] TTTNbYteFile = Encoding.Default.GetBytes(TTN.FileTTNxmlString);
                DataBaseEgaisManager.UpdateEditDoc(DateTime.Now, "", TTN.BaseEditDoc, TTN.DocSumConfirm, TTTNbYteFile, 0);

                // The operation is saved before the excise and short-operation tables, and those
                // two are written only if this save succeeds.
                if (!tempOper.Save())
                    return false;

                if (!DataBaseEgaisManager.AddExcise(DTExcises))
                    return false;

                if (!DataBaseEgaisManager.AddEgOperations(EgOperations))
                    return false;

                // The waybill records the operation number only after all three writes have
                // succeeded.
                TTN.OperNumber = DocNumber;
                BusinesLogic.AppLogs.MessageLog($"ТТН № {TTN.Number} импортирована в базу данных. Создана операция Приход № {TTN.OperNumber}");
                BusinesLogic.ApplicationLog.AddWithSource($"Создан документ прихода № {TTN.OperNumber} ", "TeltaRex ЕГАИС");
                DTExcises.Clear();
                EgOperations.Clear();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the lookups, the casts or the database is logged here and
                // reported to the caller only as false.
                BusinesLogic.AppLogs.MessageLog(ex, "");
                return false;
            }
        }

        /// <summary>
        /// Добавление акцизных марок
        /// в уже существующий приход
        /// </summary>
        public bool InsertMissingExcises(ListGrid.Purchases TTN)
        {
            // Adds only the excise marks of an imported waybill, without creating an operation.
            // Each non-blank mark is counted, then skipped if its position has no good, if it
            // repeats within this waybill, or if the object already has it. The marks that remain
            // are shown to the user and inserted together after confirmation.
            try
            {
                FileWaybillV3_v2 fwb = GetDataInTTN.GetTTNinFile(TTN);
                // An unreadable waybill returns false without touching the database.
                if (fwb == null || fwb.Positions == null)
                {
                    BusinesLogic.AppLogs.MessageLog($"ТТН № {TTN.Number}: не удалось прочитать XML.", BusinesLogic.ELogStatus.Warning, true);
                    return false;
                }

                DataTable dtNew = new DataTable();
                // Only the excise layout is needed here, so the short operation table is not
                // created.
                PrepareExciseTable(dtNew);

                // Holds every mark already taken in this waybill, so a repeated mark is counted
                // once as skipped rather than inserted twice.
                HashSet<string> uniqueMarks = new HashSet<string>();
                int total = 0;
                // Counts both marks repeated within the waybill and marks already in the database.
                int skippedBusy = 0;
                int skippedEmptyGood = 0;

                foreach (Position_v2 pos in fwb.Positions)
                {
                    // Positions without marks are not counted in total.
                    if (pos.AmcList == null || pos.AmcList.Count == 0)
                        continue;

                    foreach (ReadInfo_v2 mark in pos.AmcList)
                    {
                        // Blank marks are not counted either, so total covers only real marks.
                        if (mark == null || string.IsNullOrWhiteSpace(mark.Mark))
                            continue;

                        total++;

                        // This test comes before the set is filled, so a mark on a position
                        // without a good is never recorded as seen.
                        if (pos.ID == 0)
                        {
                            skippedEmptyGood++;
                            continue;
                        }

                        if (!uniqueMarks.Add(mark.Mark))
                        {
                            skippedBusy++;
                            continue;
                        }

                        // A result above 0 means the object already holds this mark; this costs
                        // one database query per unique mark.
                        if (DataBaseEgaisManager.GetExcise(BusinesLogic.CurrentSettings_v2.Egais_ObjectID, mark.Mark) > 0)
                        {
                            skippedBusy++;
                            continue;
                        }

                        // Uses the same row layout as the purchase import, so both paths store
                        // identical excise rows.
                        dtNew.Rows.Add(new object[]
                        {
                            BusinesLogic.CurrentSettings_v2.Egais_ObjectID, //ID объекта
                            pos.ID, //ID товара
                            pos.FormA, //Форма А
                            pos.FormBRegInfo, //Форма Б
                            mark.Mark, //Акцизная марка
                            DateTime.Now, //Дата проведения операции
                            2, //Статус проведения
                            TTN.BaseUTMDocID, //ID операции
                            1, //Количество
                            String.Empty,//Примечание
                            BusinesLogic.CurrentSettings_v2.Egais_FsrarID//ФСРАР ИД
                        });
                    }
                }

                // The message depends on the counts. Total 0 means the waybill has no marks. Total
                // 5 with all 5 lacking a good gives the warning. Total 5 with 3 lacking a good and
                // 2 already stored gives the success message with both counts.
                if (dtNew.Rows.Count == 0)
                {
                    if (total == 0)
                        BusinesLogic.AppLogs.MessageLog($"ТТН № {TTN.Number}: в XML нет марок.", BusinesLogic.ELogStatus.Success, true);
                    else if (skippedEmptyGood == total)
                        BusinesLogic.AppLogs.MessageLog($"ТТН № {TTN.Number}: марки есть в XML, но у позиций нет товара (ID = 0). Добавление пропущено.", BusinesLogic.ELogStatus.Warning, true);
                    else
                        BusinesLogic.AppLogs.MessageLog($"ТТН № {TTN.Number}: все марки уже есть в базе. Пропущено: {skippedBusy}, без товара: {skippedEmptyGood}.", BusinesLogic.ELogStatus.Success, true);
                    // Having nothing to add counts as success.
                    return true;
                }

                // Shows a modal MessageBox, so this method must run on the UI thread.
                DialogResult confirm = MessageBox.Show(
                    $"В ТТН № {TTN.Number} найдено {dtNew.Rows.Count} марок, которых нет в базе. " +
                    $"Добавить только марки (без создания прихода)?",
                    "Внимание",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                // A refusal returns false, the same value as a failure, so callers cannot tell the
                // two apart by the result.
                if (confirm != DialogResult.Yes)
                {
                    BusinesLogic.AppLogs.MessageLog($"ТТН № {TTN.Number}: пользователь отказался добавлять {dtNew.Rows.Count} марок.", BusinesLogic.ELogStatus.Success, false);
                    return false;
                }

                if (!DataBaseEgaisManager.AddExcise(dtNew))
                {
                    BusinesLogic.AppLogs.MessageLog($"ТТН № {TTN.Number}: не удалось добавить марки.", BusinesLogic.ELogStatus.Warning, true);
                    return false;
                }

                // Example: 4 marks added, 2 already stored and 1 without a good give "добавлено 4
                // ... пропущено 2 ... без товара 1".
                string summary = $"ТТН № {TTN.Number}: добавлено {dtNew.Rows.Count} марок, пропущено {skippedBusy} (уже в базе)";
                if (skippedEmptyGood > 0)
                    summary += $", без товара {skippedEmptyGood}";

                BusinesLogic.AppLogs.MessageLog(summary, BusinesLogic.ELogStatus.Success, true);
                BusinesLogic.ApplicationLog.AddWithSource(summary, "TeltaRex ЕГАИС");
                return true;
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "");
                return false;
            }
        }

        /// <summary>
        /// Перемещение и возврат поставщику
        /// </summary>
        public bool SaveBaseOperation(ListGrid.ReturnTransfer TTN, bool isReplaceOp)
        {
            // Turns a refund (TypeDoc 5), transfer (8) or sale (17) waybill into an operation. A
            // waybill that already has an operation number returns true at once, unless
            // isReplaceOp asks for it to be imported again.
            if (TTN.OperNumber != 0 && !isReplaceOp) return true;

            DataTable DTExcises = new DataTable();
            DataTable EgOperations = new DataTable();
            // Any other TypeDoc leaves the code at 0, and then no row is added for any position in
            // the switch below.
            int CodeOperation = 0;
            switch (TTN.TypeDoc)
            {
                case 5: CodeOperation = (int)BusinesLogic.ECodeOperationType.RefundSupplier; break;
                case 8: CodeOperation = (int)BusinesLogic.ECodeOperationType.EgaisTransfer; break;
                case 17: CodeOperation = (int)BusinesLogic.ECodeOperationType.Sale; break;
            }

            PrepairingTable(DTExcises, EgOperations);
            try
            {
                //Десериализация XML-файла с товарами
                decimal SumSale = 0M;
                FileWaybillV3_v2 fwb;
                // Reads the waybill from TTN's own stored XML, unlike the purchase path, which
                // uses GetDataInTTN.
                TTN.DeserializeFile(out fwb);

                //Загрузка данных для основной операции
                BusinesLogic.OperationData opData = new BusinesLogic.OperationData()
                {
                    CurrentDocDate = DateTime.Now,
                    DocInDate = TTN.Data,
                    DocInNote = TTN.Number + "",
                    TypeOperation = CodeOperation,
                    GUID = string.Empty,
                    Object = BusinesLogic.TeltaRexData.Objects.FirstOrDefault(x => x.ID == BusinesLogic.CurrentSettings_v2.Egais_ObjectID),
                    Partner = new BusinesLogic.Partner_v3() { ID = TTN.TypeDoc == 8 ? 0 : TTN.ShipperID }
                };
                // The same precondition holds as in the purchase path: the configured object must
                // exist, or the dereference throws.
                opData.Organization = BusinesLogic.TeltaRexData.Organizations.FirstOrDefault(o => o.ID == opData.Object.OrganizationID);
                // For a transfer the partner ID stays 0 and the shipper is kept only in the GUID
                // text.
                if (TTN.TypeDoc == 8)
                    opData.GUID = $"EgaisTransfer_ObjectID: {TTN.ShipperID}";

                // Document number 0 leaves numbering to the helper; tempOper.DocNumber is read
                // later for the short rows and TTN.OperNumber.
                var tempOper = new BusinesLogic.OperationHelper().Init((BusinesLogic.ECodeOperationType)CodeOperation, opData, 0, BusinesLogic.EDocStatusType.PurchaseDoc);

                //Добавление товаров и их талонов
                foreach (Position_v2 pos in fwb.Positions)
                {
                    // Positions with zero quantity neither change their marks nor add rows.
                    if (pos.PurshaseQuantity > 0)
                    {
                        // Each mark's status is set to 0 in the database immediately, before the
                        // operation is saved.
                        foreach (ReadInfo_v2 mark in pos.AmcList)
                            DataBaseEgaisManager.UpdateEgaisExcise(mark.Mark, 0);

                        //загрузка данных для строчной операции
                        BusinesLogic.Operation operationRow = new BusinesLogic.Operation()
                        {
                            AttributeID = 0,
                            AttributeValue = "",
                            CurrencyID = 1,
                            CurrencyName = "",
                            DisplayName = pos.FullName, //Имя товара
                            Good = BusinesLogic.TeltaRexData.Goods.FirstOrDefault(x => x.ID == pos.ID),
                            PriceInNotEdit = pos.oldPriceIn,
                            GoodMargin = 0M,
                            GoodTotal = pos.SumPriceIn,
                            GoodVatTotal = 0M,
                            GroupID = 0,
                            PriceIn = pos.PriceIn,
                            PriceOut = pos.PriceOut,
                            PriceOutNotEdit = pos.PriceOut,
                            Quantity = pos.PurshaseQuantity,
                            VatIn = BusinesLogic.MethodsOperations.CalcVat(pos.PriceIn, BusinesLogic.CurrentSettings_v2.Egais_VatValue),
                            VatOut = BusinesLogic.MethodsOperations.CalcVat(pos.PriceOut, BusinesLogic.CurrentSettings_v2.Egais_VatValue),
                        };

                        // Sales store a Discount of 0; refunds and transfers store the markup
                        // percent, for example PriceIn 80 and PriceOut 100 give 25.
                        operationRow.Discount = CodeOperation == (int)BusinesLogic.ECodeOperationType.Sale ? 0M : operationRow.PriceIn > 0M ? (operationRow.PriceOut - operationRow.PriceIn) * 100M / operationRow.PriceIn : 0M;
                        //Добавление строк в операцию
                        //Для одного товара может быть несколько записей.
                        //Они имеют одинаковый ID товара, поэтому INSERT нужно делать вне цикла.
                        switch (CodeOperation)
                        {
                            case (int)BusinesLogic.ECodeOperationType.Sale:
                                // SumSale is passed by reference, so the sale total builds up
                                // across positions inside the helper.
                                tempOper.AddRowSale(operationRow, ref SumSale, $"ЕГАИС/{pos.FormBRegInfo}");
                                break;

                            // Refund and transfer rows go through the plain AddRow.
                            case (int)BusinesLogic.ECodeOperationType.RefundSupplier:
                            case (int)BusinesLogic.ECodeOperationType.EgaisTransfer:
                            case (int)BusinesLogic.ECodeOperationType.ReplaceEgais:
                                tempOper.AddRow(operationRow, $"ЕГАИС/{pos.FormBRegInfo}");
                                break;

                        }

                        //Запись краткой операции
                        EgOperations.Rows.Add(new object[]
                        {
                            tempOper.DocNumber, //Номер создаваемой операции
                            0,
                            pos.ID, //ID товара
                            pos.FormA, //Форма А
                            pos.FormBRegInfo, //Форма Б
                            pos.PurshaseQuantity //Количество
                        });
                    }

                    if (pos.Producer != null)
                        GetDataPartner(pos.Producer.Item, 3);
                }


                // Here the operation is saved before the waybill document is updated, which is the
                // reverse of the purchase path.
                if (!tempOper.Save())
                    return false;


                // Stored through FileTTNxml, the property this type uses, unlike FileTTNxmlString
                // on a purchase.
                TTN.FileTTNxml = SaveTTN.SerializeTTNXML_v2(fwb);
                byte[] TTTNbYteFile = Encoding.Default.GetBytes(TTN.FileTTNxml);
                DataBaseEgaisManager.UpdateEditDoc(DateTime.Now, "", TTN.BaseEditDoc, TTN.DocSumConfirm, TTTNbYteFile, 0);

                // Set only after a successful save, so the early-return check at the top sees this
                // waybill as imported next time.
                TTN.OperNumber = tempOper.DocNumber;


                // The labels default to a refund; TypeDoc 8 and 17 override them below.
                var status = "возврата";
                var msg = Resources.Lang.RefundSupplier;
                switch (TTN.TypeDoc)
                {
                    case 8: status = "перемещения в подразделение"; msg = "Перемещение ЕГАИС"; break;
                    case 17: status = "продажи ЕГАИС"; msg = "Продажа (ЕГАИС)"; break;
                }

                BusinesLogic.AppLogs.MessageLog($"Черновик документа [{status}] № {TTN.Number} " +
                    $"импортирован в базу данных. Создана операция [{msg}] № {TTN.OperNumber}");
                BusinesLogic.ApplicationLog.AddWithSource($"Создан документ [{status}] № {TTN.OperNumber}", "TeltaRex ЕГАИС");

                DTExcises.Clear();
                EgOperations.Clear();
                return true;
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "");
                return false;
            }
        }



        /// <summary>
        /// Columns are added by name only, so every column holds strings, and the object arrays
        /// added as rows must follow this order exactly.
        /// </summary>
        private static void PrepareExciseTable(DataTable DTExcises)
        {
            //Создание временной таблицы для выгрузки данных (марки акцизной продукции)
            DTExcises.Columns.Add("ObjectID");
            DTExcises.Columns.Add("GoodID");
            DTExcises.Columns.Add("FormA");
            DTExcises.Columns.Add("FormB");
            DTExcises.Columns.Add("Excise");
            DTExcises.Columns.Add("EditedDateTime");
            DTExcises.Columns.Add("Status");
            DTExcises.Columns.Add("TTNUTMID");
            DTExcises.Columns.Add("Quantity");
            DTExcises.Columns.Add("Note");
            DTExcises.Columns.Add("FsrarID");
        }

        /// <summary>
        /// Adds the excise columns and then the six short operation columns that AddEgOperations
        /// receives.
        /// </summary>
        private void PrepairingTable(DataTable DTExcises, DataTable EgOperations)
        {
            PrepareExciseTable(DTExcises);
            //Создание временной таблицы для выгрузки данных (операция прихода)
            EgOperations.Columns.Add("OperNumber");
            EgOperations.Columns.Add("TTNUTMID");
            EgOperations.Columns.Add("GoodID");
            EgOperations.Columns.Add("FormA");
            EgOperations.Columns.Add("FormB");
            EgOperations.Columns.Add("QuantityOper");
        }

        /// <summary>
        /// Creates a catalogue good, its alcohol record and its properties from one position. After
        /// saving, it writes the new ID into every position sharing the alcohol code and sets the
        /// purchase and sale prices. Returns true only when Add succeeds and the good gets an ID
        /// above 0.
        /// </summary>
        private static bool AddGood(Position_v2 pos, FileWaybillV3_v2 fwb)
        {
            BusinesLogic.Good_v3 good = new BusinesLogic.Good_v3()
            {
                MeasureMain = pos.Measure,
                DisplayName = pos.FullName,
                Barcode = string.IsNullOrWhiteSpace(pos.Barcode) ? string.Empty : pos.Barcode,
                VatGroupID = BusinesLogic.CurrentSettings_v2.Egais_VAT,
                PriceIn = pos.PriceIn,
                PriceOut = pos.PriceOut,
            };

            // The group name falls back from ShortName to FullName and then to a fixed placeholder
            // text.
            string grName = string.IsNullOrWhiteSpace(pos.ShortName) ? pos.FullName : pos.ShortName;
            if (string.IsNullOrWhiteSpace(grName))
                grName = pos.ShortName;
            if (string.IsNullOrWhiteSpace(grName))
                grName = "Название товара получить не удалось, проверьте в накладной";

            // PrintName always ends up equal to DisplayName, whichever source was used.
            if (string.IsNullOrWhiteSpace(good.DisplayName))
            {
                good.DisplayName = grName;
                good.PrintName = grName;
            }
            else
                good.PrintName = good.DisplayName;

            // A configured group of 0 means look up the "GoodsGroups" group, and a lookup that
            // also returns 0 falls back to group 1.
            if (BusinesLogic.CurrentSettings_v2.Egais_NewGoodGroup == 0)
                good.GroupID = DataBaseEgaisManager.GetGroupID("GoodsGroups");
            else
                good.GroupID = BusinesLogic.CurrentSettings_v2.Egais_NewGoodGroup;

            good.GroupID = good.GroupID == 0 ? 1 : good.GroupID;

            decimal capacity = pos.Capacity;

            // A litre good without a capacity gets decalitres as its extra unit at ratio 10; a
            // piece good with a capacity gets pieces at ratio 1. Any other combination leaves the
            // extra unit unset.
            if (capacity == 0M && good.MeasureMain == "л")
            {
                good.MeasureAdv = "дал";
                good.Ratio = 10;
            }
            else
            if (capacity != 0M && good.MeasureMain == "шт")
            {
                good.MeasureAdv = "шт";
                good.Ratio = 1;
            }

            // Convert.ToInt32 throws if ProductVCode is not numeric, and pos.Producer must be
            // non-null; either failure ends in the caller's catch.
            BusinesLogic.GoodAlcohol goodA = new BusinesLogic.GoodAlcohol()
            {
                AlcoCode = pos.AlkoCode,
                CodeAP = System.Convert.ToInt32(pos.ProductVCode),
                Capacity = pos.Capacity,
                Volume = pos.AlcVolume,
                Producer = GetClientRegID(pos.Producer.Item),
                Importer = string.Empty
            };

            // The alcohol record is saved together with the good through good.Add, not on its own
            // as in UpdateGood.
            if (good.Alcohols == null)
                good.Alcohols = new List<BusinesLogic.GoodAlcohol>();
            good.Alcohols.Add(goodA);

            // IsBeer first selects the Alcohol type; the check below turns Alcohol into Beer only
            // for litre goods, so piece goods stay Alcohol.
            good.Property = new BusinesLogic.GoodProperty_v3()
            {
                GoodType = pos.IsBeer ? ((int)BusinesLogic.GoodTypes.Alcohol).ToString() : ((int)BusinesLogic.GoodTypes.Goods).ToString(),
                TaxSystem = BusinesLogic.CurrentSettings_v2.Egais_SNO,
                GoodFPID = 2,
                AskAge = true
            };

            if (good.Property.GoodType == ((int)BusinesLogic.GoodTypes.Alcohol).ToString() && good.MeasureMain == "л")
                good.Property.GoodType = ((int)BusinesLogic.GoodTypes.Beer).ToString();


            //запись созданного товара в его 'Property' для дальнейшего SAVE

            good.Properties = new List<BusinesLogic.GoodProperty_v3>();

            // The Properties list repeats the values of Property as typed string entries; there
            // are four here, including GoodFPID.
            BusinesLogic.GoodProperty_v3 goodProperty = new BusinesLogic.GoodProperty_v3()
            {
                TypeID = (int)BusinesLogic.EPropertyType.GoodType,
                Value = good.Property.GoodType
            };
            good.Properties.Add(goodProperty);

            goodProperty = new BusinesLogic.GoodProperty_v3()
            {
                TypeID = (int)BusinesLogic.EPropertyType.TaxSystem,
                Value = good.Property.TaxSystem.ToString()
            };
            good.Properties.Add(goodProperty);

            goodProperty = new BusinesLogic.GoodProperty_v3()
            {
                TypeID = (int)BusinesLogic.EPropertyType.GoodFPID,
                Value = good.Property.GoodFPID.ToString()
            };
            good.Properties.Add(goodProperty);

            goodProperty = new BusinesLogic.GoodProperty_v3()
            {
                TypeID = (int)BusinesLogic.EPropertyType.AskAge,
                Value = true.ToString()
            };
            good.Properties.Add(goodProperty);


            // On failure the method returns before changing any position, so the caller's
            // positions keep ID 0.
            if (!good.Add("TeltaRex. ЕГАИС"))
                return false;

            //Обновление данных в созданной накладной
            pos.ID = good.ID;
            pos.Code = good.Code;
            pos.Barcode = good.Barcode;

            // Every position with the same AlkoCode gets the new ID. Example: three positions with
            // one code make one good, and the later two take the update path in the caller's loop.
            var positions = (fwb.Positions.Where(x => x.AlkoCode == pos.AlkoCode)).ToList();
            foreach (Position_v2 PosItem in positions)
            {
                PosItem.ID = good.ID;
                PosItem.Code = good.Code;
                PosItem.Barcode = good.Barcode;
            }

            //Запись цен для нового товара
            if (good.ID > 0)
            {
                // The purchase price goes to price group 1 and the sale price to the configured
                // EGAIS price group.
                BusinesLogic.Price_v3.ChangePrice(good.ID, pos.PriceIn, 1, -1, "", 0);
                BusinesLogic.Price_v3.ChangePrice(good.ID, pos.PriceOut, BusinesLogic.CurrentSettings_v2.Egais_PriceGroup, -1, "", 0);

                // Runs only for a good with an ID, as AddSupplierBarcode itself requires.
                AddSupplierBarcode(pos, good.ID, good.Barcode);

                BusinesLogic.ApplicationLog.AddRecord(
                    $"Создан товар c ИД:[{good.ID}], Код:[{good.Code}], Имя: [{good.DisplayName}, Штрихкод: {good.Barcode}, Алкокод: [{pos.AlkoCode}], Прих. цена: [{pos.PriceIn}], Прод.цена: [{pos.PriceOut}]]",
                    BusinesLogic.ELogStatus.Success, "TeltaRex ЕГАИС");
                return true;
            }
            // Reached when Add reported success but gave the good no ID.
            return false;
        }

        /// <summary>
        /// Refreshes an existing good from a position: prices, unit, barcode, alcohol record and
        /// properties. It writes prices before good.Update and adds the supplier barcode only after
        /// a successful update.
        /// </summary>
        private static bool UpdateGood(Position_v2 pos)
        {
            // pos.ID must name an existing good, since the result is used without a null check.
            BusinesLogic.Good_v3 good = BusinesLogic.Good_v3.Get(pos.ID);
            good.PriceIn = pos.PriceIn;
            good.PriceOut = pos.PriceOut;

            good.MeasureMain = pos.Measure;

            // The position's barcode replaces the stored one as is.
            good.Barcode = pos.Barcode;

            BusinesLogic.GoodAlcohol goodA = new BusinesLogic.GoodAlcohol()
            {
                AlcoCode = pos.AlkoCode,
                CodeAP = System.Convert.ToInt32(pos.ProductVCode),
                Capacity = pos.Capacity,
                GoodID = good.ID,
                Volume = pos.AlcVolume,
                Producer = GetClientRegID(pos.Producer.Item),
                Importer = string.Empty
            };
            // Reloads the good's alcohol records from the catalogue so the new record is added to
            // the full list.
            good.Alcohols = BusinesLogic.TeltaRexData.Alcohols.Where(x => x.GoodID == good.ID).ToList();
            if (good.Alcohols == null)
                good.Alcohols = new List<BusinesLogic.GoodAlcohol>();
            // A new alcohol record is saved only when this good has none with the same AlcoCode,
            // and it is then added to the database, the catalogue and the good.
            if (BusinesLogic.TeltaRexData.Alcohols.FirstOrDefault(x => x.GoodID == good.ID && x.AlcoCode == goodA.AlcoCode) == null)
            {
                goodA.Add();
                BusinesLogic.TeltaRexData.Alcohols.Add(goodA);
                good.Alcohols.Add(goodA);
            }

            // GoodFPID is not set here, so the Properties list built below has three entries
            // instead of four.
            good.Property = new BusinesLogic.GoodProperty_v3()
            {
                GoodType = pos.IsBeer ? ((int)BusinesLogic.GoodTypes.Alcohol).ToString() : ((int)BusinesLogic.GoodTypes.Goods).ToString(),
                TaxSystem = BusinesLogic.CurrentSettings_v2.Egais_SNO,
                AskAge = true
            };

            if (good.Property.GoodType == ((int)BusinesLogic.GoodTypes.Alcohol).ToString() && good.MeasureMain == "л")
                good.Property.GoodType = ((int)BusinesLogic.GoodTypes.Beer).ToString();


            //запись созданного товара в его 'Property' для дальнейшего SAVE

            good.Properties = new List<BusinesLogic.GoodProperty_v3>();

            BusinesLogic.GoodProperty_v3 goodProperty = new BusinesLogic.GoodProperty_v3()
            {
                TypeID = (int)BusinesLogic.EPropertyType.GoodType,
                Value = good.Property.GoodType
            };
            good.Properties.Add(goodProperty);

            goodProperty = new BusinesLogic.GoodProperty_v3()
            {
                TypeID = (int)BusinesLogic.EPropertyType.TaxSystem,
                Value = good.Property.TaxSystem.ToString()
            };
            good.Properties.Add(goodProperty);

            goodProperty = new BusinesLogic.GoodProperty_v3()
            {
                TypeID = (int)BusinesLogic.EPropertyType.AskAge,
                Value = true.ToString()
            };
            good.Properties.Add(goodProperty);

            // Prices are written before good.Update, so they are stored whatever Update returns.
            BusinesLogic.Price_v3.ChangePrice(good.ID, pos.PriceIn, 1, -1, "", 0);
            BusinesLogic.Price_v3.ChangePrice(good.ID, pos.PriceOut, BusinesLogic.CurrentSettings_v2.Egais_PriceGroup, -1, "", 0);

            if (!good.Update("TeltaRex. ЕГАИС"))
                return false;

            AddSupplierBarcode(pos, good.ID, good.Barcode);
            BusinesLogic.ApplicationLog.AddRecord(
                $"Отредактирован товар c ИД:[{good.ID}], Код:[{good.Code}], Имя: [{good.DisplayName}, Штрихкод: {good.Barcode}, Алкокод: [{pos.AlkoCode}], Прих. цена: [{pos.PriceIn}], Прод.цена: [{pos.PriceOut}]]",
                BusinesLogic.ELogStatus.Success, "TeltaRex ЕГАИС");
            return true;
        }

        /// <summary>
        /// Adds the supplier's barcode as an extra barcode of the good, but only when it differs
        /// from the main barcode and from the good's stored barcodes after normalization.
        /// </summary>
        private static void AddSupplierBarcode(Position_v2 pos, int goodId, string mainBarcode)
        {
            if (goodId <= 0 || string.IsNullOrWhiteSpace(mainBarcode)) return;
            // A supplier barcode that cannot be normalized is dropped silently.
            if (!EgaisEan.TryNormalize(pos.BarcodeSupplier, out string supplier)) return;

            //Поставщик часто шлёт штрихкод без контрольной цифры или с ведущим нулём —
            //это не "второй" товар, а тот же. Сверяем по канону, чтобы не плодить дубль.
            if (EgaisEan.Same(mainBarcode, supplier)) return;

            // Compares in the same normalized form against this good's barcodes in the catalogue.
            if (BusinesLogic.TeltaRexData.Barcodes.Any(x => x.GoodID == goodId && EgaisEan.Same(x.Barcode, supplier))) return; //уже есть у этого товара

            BusinesLogic.GoodBarcode gb = new BusinesLogic.GoodBarcode()
            {
                GoodID = goodId,
                Barcode = supplier,
                Ratio = 1,
                Measure = "шт."
            };

            // The catalogue list is updated only after the database insert succeeds.
            if (!gb.Add()) return;
            BusinesLogic.TeltaRexData.Barcodes.Add(gb);

            BusinesLogic.ApplicationLog.AddRecord($"Товару ID [{goodId}] добавлен дополнительный штрихкод [{supplier}] из ШК поставщика", BusinesLogic.ELogStatus.Success, "TeltaRex ЕГАИС");
        }

        /// <summary>
        /// Reads ClientRegId from any of the four organization kinds; null or any other object
        /// gives an empty string.
        /// </summary>
        private static string GetClientRegID(object item)
        {
            string ClientRegID = string.Empty;
            switch (item)
            {
                case ULType UL: ClientRegID = UL.ClientRegId; break;
                case FLType FL: ClientRegID = FL.ClientRegId; break;
                case FOType FO: ClientRegID = FO.ClientRegId; break;
                case TSType TS: ClientRegID = TS.ClientRegId; break;
                default: ClientRegID = string.Empty; break;
            }
            return ClientRegID;
        }

        /// <summary>
        /// Copies a producer's details into a PartnerTTN. The argument must be an OrgInfo_v2,
        /// otherwise the cast throws. UL gives INN and KPP, FL only INN, and FO and TS neither.
        /// Each matched kind must have an address.
        /// </summary>
        private static PartnerTTN GetClient(object item)
        {
            PartnerTTN clientIns = new PartnerTTN();
            switch (((OrgInfo_v2)item).Item)
            {
                case ULType UL:
                    clientIns.ClientRegId = UL.ClientRegId;
                    clientIns.address = UL.address.description;
                    clientIns.Country = UL.address.Country;
                    clientIns.FullName = UL.FullName;
                    clientIns.INN = UL.INN;
                    clientIns.KPP = UL.KPP;
                    break;
                case FLType FL:
                    clientIns.ClientRegId = FL.ClientRegId;
                    clientIns.address = FL.address.description;
                    clientIns.Country = FL.address.Country;
                    clientIns.FullName = FL.FullName;
                    clientIns.INN = FL.INN;
                    break;
                case FOType FO:
                    clientIns.ClientRegId = FO.ClientRegId;
                    clientIns.address = FO.address.description;
                    clientIns.Country = FO.address.Country;
                    clientIns.FullName = FO.FullName;
                    break;
                case TSType TS:
                    clientIns.ClientRegId = TS.ClientRegId;
                    clientIns.address = TS.address.description;
                    clientIns.Country = TS.address.Country;
                    clientIns.FullName = TS.FullName;
                    break;
                default: clientIns.ClientRegId = string.Empty; break;
            }
            return clientIns;
        }

        /// <summary>
        /// Builds a partner from an organization object and returns the ID of an existing catalogue
        /// partner with the same UniqueCode. Only when there is none does it save the new partner
        /// and return its new ID.
        /// </summary>
        public static int GetDataPartner(object fwb, int typePartner)
        {
            var partner = new BusinesLogic.Partner_v3();
            switch (fwb)
            {
                case ULType UL:
                    partner.IdentityNumber = UL.INN;
                    partner.UniqueCode = UL.ClientRegId;
                    partner.DisplayName = UL.FullName;
                    partner.PrintName = string.IsNullOrWhiteSpace(UL.ShortName) ? UL.FullName : UL.ShortName;
                    partner.TaxNumber = UL.KPP;
                    partner.PublicCode = UL.address.Country;
                    partner.Address = UL.address.description;
                    partner.AddressBusiness = UL.address.description;
                    break;
                case FLType FL:
                    partner.IdentityNumber = FL.INN;
                    partner.UniqueCode = FL.ClientRegId;
                    partner.DisplayName = FL.FullName;
                    partner.PrintName = string.IsNullOrWhiteSpace(FL.ShortName) ? FL.FullName : FL.ShortName;
                    partner.TaxNumber = string.Empty;
                    partner.PublicCode = FL.address.Country;
                    partner.Address = FL.address.description;
                    partner.AddressBusiness = FL.address.description;
                    break;
                case FOType FO:
                    partner.IdentityNumber = string.Empty;
                    partner.UniqueCode = FO.ClientRegId;
                    partner.DisplayName = FO.FullName;
                    partner.PrintName = string.IsNullOrWhiteSpace(FO.ShortName) ? FO.FullName : FO.ShortName;
                    partner.TaxNumber = string.Empty;
                    partner.PublicCode = FO.address.Country;
                    partner.Address = FO.address.description;
                    partner.AddressBusiness = FO.address.description;
                    break;
                case TSType TS:
                    partner.IdentityNumber = string.Empty;
                    partner.UniqueCode = TS.ClientRegId;
                    partner.DisplayName = TS.FullName;
                    partner.PrintName = string.IsNullOrWhiteSpace(TS.ShortName) ? TS.FullName : TS.ShortName;
                    partner.TaxNumber = string.Empty;
                    partner.PublicCode = TS.address.Country;
                    partner.Address = TS.address.description;
                    partner.AddressBusiness = TS.address.description;
                    break;
            }

            // Unlike the purchase path, this call's result is not assigned to Code.
            partner.GetMaxCode();
            partner.TypeID = typePartner;

            // Group lookup with the same fallback to 1 as the purchase path.
            int groupCode = DataBaseEgaisManager.GetGroupID("PartnersGroups");

            partner.GroupID = groupCode == 0 ? 1 : groupCode;
            // An object of none of the four kinds leaves UniqueCode unset, so the lookup compares
            // against that default value.
            var p = BusinesLogic.TeltaRexData.Partners.FirstOrDefault(
                x => x.UniqueCode == partner.UniqueCode);
            if (p == null)
            {
                // Truncation to 255 characters applies only to a partner that is about to be
                // added.
                partner.DisplayName = BusinesLogic.ConvertString.SafeSubstring(partner.DisplayName, 0, 255);
                partner.PrintName = BusinesLogic.ConvertString.SafeSubstring(partner.PrintName, 0, 255);
                partner.Address = BusinesLogic.ConvertString.SafeSubstring(partner.Address, 0, 255);
                partner.AddressBusiness = BusinesLogic.ConvertString.SafeSubstring(partner.AddressBusiness, 0, 255);
                partner.Add();
                BusinesLogic.ApplicationLog.Add($"Добавлен партнер ID: [{partner.ID}] Имя: [{partner.DisplayName}] Код: [{partner.Code}]", BusinesLogic.ELogStatus.Success, "TeltaRex ЕГАИС");
                return partner.ID;
            }
            else
            {
                return p.ID;
            }
        }

        /// <summary>
        /// Новая реализация ревизии ЕГАИС
        /// </summary>
        public bool SaveBaseRevision(BusinesLogic.TeltaRexBindingList<TeltaRex.Modules.EGAIS.Forms.ListGrid.QuantityR1> qreg1,
            BusinesLogic.TeltaRexBindingList<TeltaRex.Modules.EGAIS.Forms.ListGrid.QuantityR2> qreg2, Form mainForm)
        {
            // Builds an inventory document from the register balances in qreg1 and qreg2, saves it
            // and opens it for editing. When a main form is given, the editor is embedded in it as
            // a page.
            try
            {
                BusinesLogic.OperationData opData = new BusinesLogic.OperationData()
                {
                    CurrentDocDate = DateTime.Now,
                    DocInDate = DateTime.Now,
                    DocInNote = string.Empty,
                    TypeOperation = (int)BusinesLogic.ECodeOperationType.Inventory,
                    Object = BusinesLogic.TeltaRexData.Objects.FirstOrDefault(x => x.ID == BusinesLogic.CurrentSettings_v2.Egais_ObjectID)
                };
                opData.Organization = BusinesLogic.TeltaRexData.Organizations.FirstOrDefault(o => o.ID == opData.Object.OrganizationID);
                // Document number 0 again lets the helper assign the number, which is read back as
                // tempOper.DocNumber.
                var tempOper = new BusinesLogic.OperationHelper().Init(BusinesLogic.ECodeOperationType.Inventory, opData, 0, BusinesLogic.EDocStatusType.InventoryDoc);

                foreach (TeltaRex.Modules.EGAIS.Forms.ListGrid.QuantityR1 pos in qreg1)
                {
                    // Only the first entry for each good ID is used; a later qreg1 entry for a
                    // good already in dtCurrent is skipped.
                    if (tempOper.dtCurrent.Select(string.Format("GoodID = {0}", pos.ID)).Length == 0)
                    {
                        BusinesLogic.Operation operationRow = new BusinesLogic.Operation()
                        {
                            AttributeID = 0,
                            AttributeValue = "",
                            CurrencyID = 1,
                            CurrencyName = "",
                            CurrencyValue = 1M,
                            DisplayName = pos.FullName,
                            Good = pos.Good,
                            PriceInNotEdit = pos.CurPriceIN,
                            GoodMargin = 0M,
                            GoodTotal = 0M,
                            GoodVatTotal = 0M,
                            GroupID = 0,
                            PriceIn = pos.CurPriceIN,
                            PriceOut = pos.PriceOut,
                            Discount = 0M,
                            PriceOutNotEdit = pos.PriceOut,
                            Quantity = pos.QuantityBase,
                            RealQuantity = pos.QuantityBase,
                            VatIn = BusinesLogic.MethodsOperations.CalcVat(pos.CurPriceIN, BusinesLogic.CurrentSettings_v2.Egais_VatValue),
                            VatOut = BusinesLogic.MethodsOperations.CalcVat(pos.PriceOut, (BusinesLogic.CurrentSettings_v2.Egais_VatValue))
                        };

                        // Two rows per good: the counted quantity from QuantityBase, then the
                        // register quantity with the flag set to false.
                        tempOper.AddRowInventory(operationRow, pos.QuantityBase, $"ЕГАИС/Переучет");
                        // The register quantity adds up every qreg2 entry for the same good.
                        // Example: qreg1 has 10 and two qreg2 entries have 3 and 2, giving 15.
                        var QuantityRegBase = pos.QuantityRegBase + qreg2.Where(x => x.ID == pos.ID).Sum(x => x.QuantityRegBase);
                        tempOper.AddRowInventory(operationRow, QuantityRegBase, $"ЕГАИС/Переучет", false);
                    }
                }

                if (!tempOper.Save())
                    return false;

                // MessageLog's return value serves as the text of the application log entry.
                BusinesLogic.ApplicationLog.AddWithSource(
                    BusinesLogic.AppLogs.MessageLog($"Создан переучет №{tempOper.DocNumber} на основании данных по остаткам на регистре"),
                    "TeltaRex ЕГАИС");

                // The tag joins the type code, the document number and the object ID with no
                // separator; for example, document 57 on object 3 appends "573" after the type
                // code.
                string tag = $"{(int)BusinesLogic.ECodeOperationType.Inventory}{tempOper.DocNumber}{BusinesLogic.CurrentSettings_v2.Egais_ObjectID}";
                UI.FOperations FOpers = new UI.FOperations(BusinesLogic.CurrentSettings_v2.dsGlobalData, (int)BusinesLogic.ECodeOperationType.Inventory, null, mainForm)
                {
                    Tag = tag,
                    Text = $"Редакция документа №{tempOper.DocNumber} (Переучет)",
                    DocStatus = (int)BusinesLogic.EDocStatusType.InventoryDoc
                };
                // The editor form receives the saved document number and object, so it opens the
                // document just created.
                FOpers.opData.CurrentDoc = tempOper.DocNumber;
                FOpers.opData.TypeOperation = (int)BusinesLogic.ECodeOperationType.Inventory;
                FOpers.opData.Object = new BusinesLogic.Object_v3() { ID = BusinesLogic.CurrentSettings_v2.Egais_ObjectID };

                // A failed start is reported and the form is disposed, but the method still
                // returns true because the revision is already saved.
                if (!FOpers.IsCheckStart)
                {
                    BusinesLogic.AppLogs.MessageLog("Не удаётся загрузить данные. Проверьте соединение с базой данных.", BusinesLogic.ELogStatus.Warning, true);
                    FOpers.Dispose();
                    return true;
                }

                // Without a main form the editor is configured but never shown, and the method
                // still returns true.
                if (mainForm != null)
                {
                    // These settings turn the form into a borderless child filling its host, as
                    // ShowPage on the main form expects.
                    FOpers.TopLevel = false;
                    FOpers.FormBorderStyle = FormBorderStyle.None;
                    FOpers.Dock = DockStyle.Fill;
                    FOpers.Visible = true;
                    ((FMain_v2)mainForm).ShowPage(FOpers);
                }
                return true;
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "");
                return false;
            }
        }
    }
}
