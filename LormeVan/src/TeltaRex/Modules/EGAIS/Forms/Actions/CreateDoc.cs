/*
 * Creates, edits and copies EGAIS documents through modal editor forms and then stores each one in
 * two steps: an edit-document row via DataBaseEgaisManager.InsertEditDoc_v2 or UpdateEditDoc, then
 * a history row via InsertHistoryDoc_v2. Each new document is also added to the matching shared
 * list taken from FEgais. The fields hold those lists and binding sources. The methods assign new
 * numbers, build an InsertDataBaseDoc from the edited object, and write the database IDs back onto
 * the object. Transfer registers, return, transfer and OptSale documents, and ReAnswerTTN requests
 * each follow this same persist-then-add-to-list order.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class CreateDoc
    {
        /// <summary>
        /// These references are copied from FEgais when a CreateDoc instance is constructed, so a
        /// list that FEgais replaces later is not seen by an existing instance;
        /// FEgais.BsGoods_v2List is read directly instead of being cached here.
        /// </summary>
        BindingSource BsTransferRegistr = FEgais.BsTransferRegistr;
        TeltaRexBindingList<TransferRegistr> BsTransferRegistr_List = FEgais.BsTransferRegistr_List;

        /// <summary>
        /// The casts run at construction and throw InvalidCastException if either binding source's
        /// DataSource is not a TeltaRexBindingList of the expected type.
        /// </summary>
        TeltaRexBindingList<QuantityR1> BsQuantityR1_List = (TeltaRexBindingList<QuantityR1>)FEgais.bsQuantityR1Good.DataSource;
        TeltaRexBindingList<QuantityR2> BsQuantityR2_List = (TeltaRexBindingList<QuantityR2>)FEgais.bsQuantityR2Good.DataSource;

        TeltaRexBindingList<ReturnTransfer> BsTransferObject_List = FEgais.BsTransferObject_List;
        TeltaRexBindingList<ReturnTransfer> BsReturnShipper_List = FEgais.BsReturnShipper_List;
        TeltaRexBindingList<ReturnTransfer> BsOptSale_List = FEgais.BsOptSale_List;

        BindingSource BsReturnShipper = FEgais.BsReturnShipper;
        BindingSource BsTransferObject = FEgais.BsTransferObject;
        BindingSource BsOptSale = FEgais.BsOptSale;

        TeltaRexBindingList<ReAnswerTTN> ReAnswerTTNList = FEgais.BsQueryOneTTN_List;

        /// <summary>
        /// With isOpenForm true, an edit opens the BsTransferRegistr current item, while a create
        /// starts a new item seeded from PosCreate; both are stored only if the dialog returns OK.
        /// With isOpenForm false, isEdit is ignored and a new register is built, serialized and
        /// stored at once with no form.
        /// </summary>
        public void CreateEditTransferRegistr(bool isEdit = false, TeltaRexBindingList<TransferRegistrPosition> PosCreate = null, bool isOpenForm = true)
        {
            TransferRegistr TranReg;
            TransferRegistrFile TranRegFile;
            if (isOpenForm)
            {
                if (isEdit)
                {
                    TranReg = (TransferRegistr)BsTransferRegistr.Current;
                    TranRegFile = new TransferRegistrFile();
                    // DeserializeFile fills TranRegFile through its out parameter, so the instance
                    // created just above is replaced by the stored XML's content.
                    TranReg.DeserializeFile(out TranRegFile);
                }
                else
                {
                    TranReg = new TransferRegistr();
                    TranRegFile = new TransferRegistrFile();
                    TeltaRexBindingList<TransferRegistrPosition> Positions = new TeltaRexBindingList<TransferRegistrPosition>();

                    // The items are copied into a new list, so the form edits a different
                    // collection object than the caller's PosCreate, though the position objects
                    // themselves are shared; a null PosCreate leaves the list empty.
                    if (PosCreate != null)
                    {
                        foreach (var item in PosCreate)
                        {
                            Positions.Add(item);
                        }
                    }

                    TranRegFile.Positions = Positions;

                    // The next number is the current maximum plus one, for example existing
                    // numbers 3, 7 and 5 give 8 and an empty list gives 1; gaps are never reused.
                    var OperNumber = BsTransferRegistr_List.Count > 0 ? BsTransferRegistr_List.Max(x => x.OperNumber) + 1 : 1;

                    TranReg.OperNumber = OperNumber;
                    TranReg.TypeInt = 3;
                    TranReg.Data = DateTime.Now;
                    TranReg.StatusInt = 0;
                    TranReg.Status = EnumerationStatusTransferReg.GetDescription(EnumerationStatusTransferReg.StatusActTransferReg.NewAct);
                }
                // Only the counts are compared: when TeltaRexData.Goods holds more items than the
                // cached list, the cache is rebuilt from it before the form gets it.
                if (FEgais.BsGoods_v2List.Count() < TeltaRexData.Goods.Count())
                {
                    FEgais.BsGoods_v2List = new TeltaRexBindingList<Good_v3>(TeltaRexData.Goods);
                }
                // TranReg is passed by ref, so the form's constructor may replace the object; all
                // the code after the dialog uses whatever TranReg then refers to.
                using (FTransferRegister FTransReg = new FTransferRegister(ref TranReg, TranRegFile, FEgais.BsGoods_v2List, BsQuantityR1_List, BsQuantityR2_List))
                {
                    if (FTransReg.ShowDialog() != DialogResult.OK)
                        return;
                    // Built after the dialog so it captures the edited values. The XML is encoded
                    // with Encoding.Default here, while the no-form path reads the serializer
                    // output as UTF-8. On an edit the existing BaseEditDoc and BaseHistoryID
                    // travel in EditDocID and HistoryDocID.
                    InsertDataBaseDoc insertDataBase = new InsertDataBaseDoc { DateTimeStartEdit = TranReg.Data, DateTimeEndEdit = DateTime.Now, EditDoc = Encoding.Default.GetBytes(TranReg.FileTransferRegistrXML), ObjectID = CurrentSettings_v2.Egais_ObjectID, TTNNumber = TranReg.OperNumber.ToString(), Type = TranReg.TypeInt, StatusInt = TranReg.StatusInt, EditDocID = TranReg.BaseEditDoc, HistoryDocID = TranReg.BaseHistoryID };
                    if (!isEdit)
                    {
                        TranReg.Type = EnumerationStatusTransferReg.GetDescription((EnumerationStatusTransferReg.TypeActTransferReg)TranReg.TypeInt);
                        // The code reads EditDocID back from this same object afterwards, so the
                        // insert is expected to set it; the history insert below then carries this
                        // new ID as well.
                        DataBaseEgaisManager.InsertEditDoc_v2(insertDataBase);
                        TranReg.BaseEditDoc = insertDataBase.EditDocID;
                        EditStatusTransferRegistr editstatusTransferRegistr = new EditStatusTransferRegistr();
                        // The status handler is subscribed only on newly created registers, so
                        // later property changes on the object go to EditStatusTransferRegistr.
                        TranReg.PropertyChanged += editstatusTransferRegistr.TTN_PropertyChanged;

                        BsTransferRegistr_List.Add(TranReg);
                        // The new register has the highest OperNumber, so after the descending
                        // sort it sits at index 0, which is why the binding position is set to 0
                        // to select it.
                        BsTransferRegistr_List.ApplySort("OperNumber", ListSortDirection.Descending);
                        this.BsTransferRegistr.Position = 0;
                    }
                    else
                    {
                        byte[] EditDoc = Encoding.Default.GetBytes(TranReg.FileTransferRegistrXML);
                        // An edit rewrites the existing edit-document row identified by
                        // BaseEditDoc instead of inserting a new one.
                        DataBaseEgaisManager.UpdateEditDoc(DateTime.Now, EditDoc, TranReg.BaseEditDoc);
                    }
                    // A history row is added on both create and edit, so every accepted dialog
                    // leaves one more history entry.
                    DataBaseEgaisManager.InsertHistoryDoc_v2(insertDataBase);
                    TranReg.BaseHistoryID = insertDataBase.HistoryDocID;

                }
            }
            else
            {
                TranReg = new TransferRegistr();
                TranRegFile = new TransferRegistrFile();
                // PosCreate is used as is, without copying, so the register shares the caller's
                // list and the serialized XML reflects it at this moment; a null PosCreate is
                // serialized as given.
                TranRegFile.Positions = PosCreate;

                var OperNumber = BsTransferRegistr_List.Count > 0 ? BsTransferRegistr_List.Max(x => x.OperNumber) + 1 : 1;

                TranReg.OperNumber = OperNumber;
                TranReg.TypeInt = 4;
                TranReg.Data = DateTime.Now;
                TranReg.StatusInt = 0;
                TranReg.Status = EnumerationStatusTransferReg.GetDescription(EnumerationStatusTransferReg.StatusActTransferReg.NewAct);
                XmlSerializer serializer = new XmlSerializer(typeof(TransferRegistrFile));
                string result;

                using (var memoryStream = new MemoryStream())
                {
                    serializer.Serialize(memoryStream, TranRegFile);
                    // The stream must be rewound after Serialize leaves it at the end; without
                    // this ReadToEnd would return an empty string.
                    memoryStream.Position = 0;
                    result = new StreamReader(memoryStream, System.Text.Encoding.UTF8).ReadToEnd();
                }
                // In this path the XML is produced here instead of by the form, because no dialog
                // runs to fill FileTransferRegistrXML.
                TranReg.FileTransferRegistrXML = result;
                InsertDataBaseDoc insertDataBase = new InsertDataBaseDoc { DateTimeStartEdit = TranReg.Data, DateTimeEndEdit = DateTime.Now, EditDoc = Encoding.Default.GetBytes(TranReg.FileTransferRegistrXML), ObjectID = CurrentSettings_v2.Egais_ObjectID, TTNNumber = TranReg.OperNumber.ToString(), Type = TranReg.TypeInt, StatusInt = TranReg.StatusInt, EditDocID = TranReg.BaseEditDoc, HistoryDocID = TranReg.BaseHistoryID };
                TranReg.Type = EnumerationStatusTransferReg.GetDescription((EnumerationStatusTransferReg.TypeActTransferReg)TranReg.TypeInt);
                DataBaseEgaisManager.InsertEditDoc_v2(insertDataBase);
                TranReg.BaseEditDoc = insertDataBase.EditDocID;
                EditStatusTransferRegistr editstatusTransferRegistr = new EditStatusTransferRegistr();
                TranReg.PropertyChanged += editstatusTransferRegistr.TTN_PropertyChanged;

                BsTransferRegistr_List.Add(TranReg);
                BsTransferRegistr_List.ApplySort("OperNumber", ListSortDirection.Descending);
                this.BsTransferRegistr.Position = 0;
                // The history row is written after the list update, and the edit-document row
                // already carries the EditDocID set just before.
                DataBaseEgaisManager.InsertHistoryDoc_v2(insertDataBase);
                TranReg.BaseHistoryID = insertDataBase.HistoryDocID;
                // The status is raised to 1 only after both rows are written, so the stored
                // records keep StatusInt 0 while the in-memory object shows the sent status.
                TranReg.StatusInt = 1;
                TranReg.Status = EnumerationStatusTransferReg.GetDescription(EnumerationStatusTransferReg.StatusActTransferReg.SendAct);
            }
        }

        /// <summary>
        /// typeDoc selects which of the three lists and binding sources is numbered, read and
        /// appended to. isEdit and isCopy choose among four modes: new, edit, copy, and edit-copy.
        /// Nothing is stored unless the dialog returns OK.
        /// </summary>
        public void CreateEdit_Return_Transfer_OptSale(EnumInfoTypeDocs.InfoTypeDocs typeDoc, ReturnTransfer RetTransf = null, bool isEdit = false, bool isCopy = false)
        {
            // From here on RetTransf is never null, so the null checks inside the edit switches do
            // not select the binding source's current item.
            if (RetTransf == null)
            {
                RetTransf = new ReturnTransfer();
            }

            FileWaybillV3_v2 fileTTNXmlV3 = new FileWaybillV3_v2();
            // New document: an empty positions list, the next number for the chosen list, and the
            // New status. An unmatched typeDoc keeps Number at 0.
            if (!isEdit && !isCopy)
            {
                RetTransf = new ReturnTransfer();
                fileTTNXmlV3 = new FileWaybillV3_v2();                

                TeltaRexBindingList<Position_v2> InformBCompare = new TeltaRexBindingList<Position_v2>();
                fileTTNXmlV3.Positions = InformBCompare;

                int Number = 0;
                switch (typeDoc)
                {
                    case EnumInfoTypeDocs.InfoTypeDocs.Transfer:
                        // Same rule as for registers, for example numbers 1, 2 and 9 give 10 and
                        // an empty list gives 1.
                        Number = BsTransferObject_List.Any() ? BsTransferObject_List.Max(x => x.Number) + 1 : 1;
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.Return:
                        Number = BsReturnShipper_List.Any() ? BsReturnShipper_List.Max(x => x.Number) + 1 : 1;
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.OptSale:
                        Number = BsOptSale_List.Any() ? BsOptSale_List.Max(x => x.Number) + 1 : 1;
                        break;
                    default:
                        break;
                }
                RetTransf.Number = Number;
                RetTransf.Data = DateTime.Now;
                RetTransf.StatusInt = 0;
                RetTransf.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.New);

            }
            else if (isEdit && !isCopy)
            {
                switch (typeDoc)
                {
                    case EnumInfoTypeDocs.InfoTypeDocs.Transfer:
                        if (RetTransf == null)
                        {
                            RetTransf = (ReturnTransfer)BsTransferObject.Current;
                        }
                        fileTTNXmlV3 = new FileWaybillV3_v2();
                        // The stored XML replaces the blank file; if deserialization yields null
                        // the method returns without opening the form.
                        RetTransf.DeserializeFile(out fileTTNXmlV3);
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.Return:
                        if (RetTransf == null)
                        {
                            RetTransf = (ReturnTransfer)BsReturnShipper.Current;
                        }
                        fileTTNXmlV3 = new FileWaybillV3_v2();
                        RetTransf.DeserializeFile(out fileTTNXmlV3);
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.OptSale:
                        if (RetTransf == null)
                        {
                            RetTransf = (ReturnTransfer)BsOptSale.Current;
                        }
                        fileTTNXmlV3 = new FileWaybillV3_v2();
                        RetTransf.DeserializeFile(out fileTTNXmlV3);
                        break;
                    default:
                        break;
                }
                if (fileTTNXmlV3 == null)
                    return;
            }
            else if (isCopy && !isEdit)
            {
                FileWaybillV3_v2 FileTTN;
                RetTransf.DeserializeFile(out FileTTN);
                if (FileTTN == null)
                    return;
                // These values are saved first because RetTransf is replaced by a new object a few
                // lines below.
                var temp_shipper = RetTransf.Shipper;
                var temp_shipperINN = RetTransf.ShipperINN;
                var temp_shipperId = RetTransf.ShipperID;
                var temp_shipperAdress = RetTransf.ShipperAddress;
                var temp_shipperKPP = RetTransf.ShipperKPP;
                var temp_shipperFSRARID = RetTransf.ShipperFSRARID;

                RetTransf = new ReturnTransfer();
                fileTTNXmlV3 = new FileWaybillV3_v2();

                fileTTNXmlV3.Shipper = FileTTN.Shipper;
                fileTTNXmlV3.Consignee = FileTTN.Consignee;

                RetTransf.Shipper = temp_shipper;
                RetTransf.ShipperINN = temp_shipperINN;
                RetTransf.ShipperID = temp_shipperId;
                RetTransf.ShipperAddress = temp_shipperAdress;
                RetTransf.ShipperKPP = temp_shipperKPP;
                RetTransf.ShipperFSRARID = temp_shipperFSRARID;

                TeltaRexBindingList<Position_v2> InformBCompare = new TeltaRexBindingList<Position_v2>();
                fileTTNXmlV3.Positions = InformBCompare;

                int Number = 0;
                switch (typeDoc)
                {
                    case EnumInfoTypeDocs.InfoTypeDocs.Transfer:
                        Number = BsTransferObject_List.Any() ? BsTransferObject_List.Max(x => x.Number) + 1 : 1;
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.Return:
                        Number = BsReturnShipper_List.Any() ? BsReturnShipper_List.Max(x => x.Number) + 1 : 1;
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.OptSale:
                        Number = BsOptSale_List.Any() ? BsOptSale_List.Max(x => x.Number) + 1 : 1;
                        break;
                    default:
                        break;
                }
                RetTransf.Number = Number;
                RetTransf.Data = DateTime.Now;
                RetTransf.StatusInt = 0;
                RetTransf.Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusReturn.New);
            }
            else if (isEdit & isCopy)
            {
                switch (typeDoc)
                {
                    case EnumInfoTypeDocs.InfoTypeDocs.Transfer:
                        if (RetTransf == null)
                        {
                            RetTransf = (ReturnTransfer)BsTransferObject.Current;
                        }
                        fileTTNXmlV3 = new FileWaybillV3_v2();
                        RetTransf.DeserializeFile(out fileTTNXmlV3);
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.Return:
                        if (RetTransf == null)
                        {
                            RetTransf = (ReturnTransfer)BsReturnShipper.Current;
                        }
                        fileTTNXmlV3 = new FileWaybillV3_v2();
                        RetTransf.DeserializeFile(out fileTTNXmlV3);
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.OptSale:
                        if (RetTransf == null)
                        {
                            RetTransf = (ReturnTransfer)BsOptSale.Current;
                        }
                        fileTTNXmlV3 = new FileWaybillV3_v2();
                        RetTransf.DeserializeFile(out fileTTNXmlV3);
                        break;
                    default:
                        break;
                }
                if (fileTTNXmlV3 == null)
                    return;

                var temp_shipper = RetTransf.Shipper;
                var temp_shipperINN = RetTransf.ShipperINN;
                var temp_shipperId = RetTransf.ShipperID;
                var temp_shipperAdress = RetTransf.ShipperAddress;
                var temp_shipperKPP = RetTransf.ShipperKPP;
                var temp_shipperFSRARID = RetTransf.ShipperFSRARID;

                RetTransf = new ReturnTransfer();

                RetTransf.Shipper = temp_shipper;
                RetTransf.ShipperINN = temp_shipperINN;
                RetTransf.ShipperID = temp_shipperId;
                RetTransf.ShipperAddress = temp_shipperAdress;
                RetTransf.ShipperKPP = temp_shipperKPP;
                RetTransf.ShipperFSRARID = temp_shipperFSRARID;

                int Number = 0;
                switch (typeDoc)
                {
                    case EnumInfoTypeDocs.InfoTypeDocs.Transfer:
                        Number = BsTransferObject_List.Any() ? BsTransferObject_List.Max(x => x.Number) + 1 : 1;
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.Return:
                        Number = BsReturnShipper_List.Any() ? BsReturnShipper_List.Max(x => x.Number) + 1 : 1;
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.OptSale:
                        Number = BsOptSale_List.Any() ? BsOptSale_List.Max(x => x.Number) + 1 : 1;
                        break;
                    default:
                        break;
                }
                RetTransf.Number = Number;
                RetTransf.Data = DateTime.Now;
            }

            if (FEgais.BsGoods_v2List.Count() < TeltaRexData.Goods.Count())
            {
                FEgais.BsGoods_v2List = new TeltaRexBindingList<Good_v3>(TeltaRexData.Goods);
            }
            using (FReturnShipper FRetShip = new FReturnShipper(typeDoc, ref RetTransf, fileTTNXmlV3, FEgais.BsGoods_v2List, BsQuantityR1_List))
            {
                if (FRetShip.ShowDialog() != DialogResult.OK)
                    return;

                // The integer value of typeDoc is stored on the document after the dialog, so it
                // overrides anything the form set, and it goes into InsertDataBaseDoc.Type.
                RetTransf.TypeDoc = (int)typeDoc;

                InsertDataBaseDoc insertDataBase = new InsertDataBaseDoc { DateTimeStartEdit = RetTransf.Data, DateTimeEndEdit = DateTime.Now, EditDoc = Encoding.Default.GetBytes(RetTransf.FileTTNxml), ObjectID = CurrentSettings_v2.Egais_ObjectID, TTNNumber = RetTransf.Number.ToString(), Type = RetTransf.TypeDoc, StatusInt = RetTransf.StatusInt, EditDocID = RetTransf.BaseEditDoc, HistoryDocID = RetTransf.BaseHistoryID, ShipperID = RetTransf.ShipperID, DocSum = RetTransf.DocSum, DocSumConfirm = RetTransf.DocSumConfirm };
                // Because & binds tighter than ||, this is true for new, copy and edit-copy
                // documents, which get inserted as new rows; only a plain edit takes the update
                // branch.
                if (!isEdit || isEdit & isCopy)
                {
                    // The edit-document ID is read back from insertDataBase as in the register
                    // method, before the history insert uses the same object.
                    DataBaseEgaisManager.InsertEditDoc_v2(insertDataBase);
                    RetTransf.BaseEditDoc = insertDataBase.EditDocID;

                    EditStatusReturnTransfer editstatusReturnTransfer = new EditStatusReturnTransfer();
                    RetTransf.PropertyChanged += editstatusReturnTransfer.TTN_PropertyChanged;

                    // After the descending sort by Number, the new document is first in the list,
                    // so setting the binding position to 0 selects it.
                    switch (typeDoc)
                    {
                        case EnumInfoTypeDocs.InfoTypeDocs.Transfer:
                            BsTransferObject_List.Add(RetTransf);
                            BsTransferObject_List.ApplySort("Number", ListSortDirection.Descending);
                            this.BsTransferObject.Position = 0;
                            break;
                        case EnumInfoTypeDocs.InfoTypeDocs.Return:
                            BsReturnShipper_List.Add(RetTransf);
                            BsReturnShipper_List.ApplySort("Number", ListSortDirection.Descending);
                            this.BsReturnShipper.Position = 0;
                            break;
                        case EnumInfoTypeDocs.InfoTypeDocs.OptSale:
                            BsOptSale_List.Add(RetTransf);
                            BsOptSale_List.ApplySort("Number", ListSortDirection.Descending);
                            this.BsOptSale.Position = 0;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    byte[] EditDoc = Encoding.Default.GetBytes(RetTransf.FileTTNxml);
                    // This overload receives DocSumConfirm and ShipperID along with the bytes, so
                    // these edited values reach the existing row.
                    DataBaseEgaisManager.UpdateEditDoc(DateTime.Now, "", RetTransf.BaseEditDoc, RetTransf.DocSumConfirm, EditDoc, RetTransf.ShipperID);

                    // Status text is recomputed from StatusInt, because the form may have changed
                    // the number without changing the text.
                    RetTransf.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusReturn)RetTransf.StatusInt);
                }

                // Every accepted dialog, in any mode, ends with a history row whose ID is kept on
                // the document.
                DataBaseEgaisManager.InsertHistoryDoc_v2(insertDataBase);
                RetTransf.BaseHistoryID = insertDataBase.HistoryDocID;
            }
        }

        
        public void CreateReAnswerTTN()
        {
        }
        /// <summary>
        /// Splits the input on '\n' and makes one ReAnswerTTN per piece of two or more characters.
        /// Each piece is stored as an edit row plus a history row and then added to the shared
        /// list. Empty lines and single-character pieces such as a lone '\r' are skipped. With
        /// "\r\n" line endings, the '\r' stays at the end of TTNRegID.
        /// </summary>
        public void AddRequestTTN(string ListTTN)
        {
            int OperNumber = 0;
            foreach (string item in ListTTN.Split('\n'))
            {

                // The maximum is recomputed on each pass, so items added earlier in this loop
                // count. For example, a list whose highest number is 4 plus two IDs gives 5 and 6.
                // An empty list gives 1 for the first item.
                if (ReAnswerTTNList.Count > 0)
                {
                    OperNumber = ReAnswerTTNList.Select(x => x.OperNumber).Max();
                }
                if (item.Length > 1)
                {
                    byte[] BytesReAnswerTTN = System.Text.Encoding.Default.GetBytes("");
                    ReAnswerTTN NewReAnswerTTN = new ReAnswerTTN
                    {
                        OperNumber = OperNumber + 1,
                        TTNRegID = item,
                        FileGetTTN = "",
                        CreateDate = DateTime.Now,
                        SendDate = DateTime.Now,
                        StatusInt = 0, Signatura = string.Empty, Ticket1 = string.Empty, DocSendID = 0
                    };
                    // The row is stored with Type 10, an empty document and StatusInt 0, and the
                    // IDs returned in insertDataBase are copied onto the request.
                    InsertDataBaseDoc insertDataBase = new InsertDataBaseDoc { DateTimeStartEdit = NewReAnswerTTN.SendDate, DateTimeEndEdit = DateTime.Now, EditDoc = Encoding.Default.GetBytes(NewReAnswerTTN.FileGetTTN), ObjectID = CurrentSettings_v2.Egais_ObjectID, TTNNumber = NewReAnswerTTN.OperNumber.ToString(), TTNRegID = NewReAnswerTTN.TTNRegID, Type = 10, StatusInt = NewReAnswerTTN.StatusInt };
                    DataBaseEgaisManager.InsertEditDoc_v2(insertDataBase);
                    NewReAnswerTTN.BaseEditDoc = insertDataBase.EditDocID;
                    DataBaseEgaisManager.InsertHistoryDoc_v2(insertDataBase);
                    NewReAnswerTTN.BaseHistoryID = insertDataBase.HistoryDocID;
                    // Status text is taken from StatusInt 0 before the number is changed to 1
                    // after the item is added, so the text and the number differ afterwards.
                    NewReAnswerTTN.Status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusReAnswer)NewReAnswerTTN.StatusInt);
                    ReAnswerTTNList.Add(NewReAnswerTTN);
                    NewReAnswerTTN.StatusInt = 1;
                }
                
            }
            // The delegate is stored on FEgais and then the whole list is sent, including older
            // entries, even when the input added nothing.
            FEgais.Action_ReAnswer = new Action<TeltaRexBindingList<ReAnswerTTN>>(FEgais.SendReAnswerToServer);
            FEgais.SendReAnswerToServer(ReAnswerTTNList);
        }
    }
}
