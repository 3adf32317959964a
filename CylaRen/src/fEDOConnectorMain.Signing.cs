/*
 * Handles the document actions of the EDO connector form: saving a selected document as XML or
 * PDF, signing documents, switching the EDO provider and loading the Belarus document lists. Most
 * actions branch on CurrentSettings_v2.EDOProvider, which decides the row class held in the
 * binding sources (ItemDocumentsPlatforma for 1, ItemDocumentsCtt for 2, Datum for 3,
 * ItemDocumentsBidmart for 4) and which helper runs. The methods object is shared state: callers
 * set fields such as doc or BaseOutDoc, or call GetContentDoc or GetDocuments, and then read
 * documentContent, documentContentByte or documentsJson back from it. Signing starts at
 * SignDoc(bool), which checks the active tab and the row's StatusBaseInt. It then passes the row
 * to the dynamic SignDoc overload, which picks the provider routine; those routines update
 * StatusBaseInt and refresh the grids.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using Krypton.Toolkit;
using RestSharp;
using System.Data.SqlClient;
using Dapper;
using Newtonsoft.Json;
using CylaRen.Models;
using System.Linq;
using CylaRen.Models.ModelsPotok;
using CylaRen.Models.ModelsPlatforma;
using CylaRen.Models.ModelsCttBy;
using CylaRen.Models.ModelsBidmartBy;

namespace CylaRen
{
    public partial class fEDOConnectorMain : Form
    {
        /// <summary>
        /// Replaces the Potok entry that has the same id with row itself. It then restores
        /// BaseDocNumer, StatusBaseInt, sum and vat from the entry it replaced, so those four
        /// values survive while every other field comes from the new row.
        /// </summary>
        private void UpdatePotok(Datum row)
        {
            var index = listFormalDocumentsPotok.IndexOf(listFormalDocumentsPotok.FirstOrDefault(x => x.id == row.id));
            var original = listFormalDocumentsPotok[index];

            listFormalDocumentsPotok[index] = row;
            listFormalDocumentsPotok[index].BaseDocNumer = original.BaseDocNumer;
            listFormalDocumentsPotok[index].StatusBaseInt = original.StatusBaseInt;
            listFormalDocumentsPotok[index].sum = original.sum;
            listFormalDocumentsPotok[index].vat = original.vat;

            // After the copy, StatusBaseInt holds the old local value. It is forced to 4 when the
            // new statusEDO, as a string, appears in the idList of any entry in
            // methods.DocStatus.completed. Example: with statusEDO 12 and one completed entry
            // whose idList contains "12", StatusBaseInt becomes 4 even if the preserved value was
            // 3.
            var statusEDO = listFormalDocumentsPotok[index].statusEDO;
            foreach (var comp in methods.DocStatus.completed)
            {
                if (comp.idList.Contains(statusEDO.ToString()))
                    listFormalDocumentsPotok[index].StatusBaseInt = 4;
            }

            // The currency manager is refreshed before the grid, so the bound cells re-read the
            // replaced object.
            bsFormalDocs.CurrencyManager.Refresh();
            dgvFormalDocs.Refresh();
        }

        /// <summary>
        /// Writes the current formal document's content under the SavedXML folder, to a file named
        /// by a fresh GUID, so repeated saves of the same document never overwrite each other.
        /// </summary>
        private void tsmiSaveXML_Click(object sender, EventArgs e)
        {
            string sDir = Paths.GetPathEdo + "SavedXML\\";
            if (!Directory.Exists(sDir))
                Directory.CreateDirectory(sDir);

            string sSavePath = sDir + Guid.NewGuid().ToString() + ".xml";
            var currentDoc = bsFormalDocs.Current;

            int docId = 0;

            // Only providers 1 and 3 fetch content here. For any other provider no GetContentDoc
            // call is made, and the check below reads whatever methods.documentContent holds from
            // earlier calls.
            switch (CurrentSettings_v2.EDOProvider)
            {
                case 1:
                    docId = ((ItemDocumentsPlatforma)currentDoc).id;
                    methods.GetContentDoc(docId);
                    break;
                case 3:
                    docId = ((Datum)currentDoc).id;
                    methods.GetContentDoc(docId);
                    break;
            }

            // GetContentDoc with one argument leaves its text in methods.documentContent. Null,
            // empty or whitespace content stops the save with a warning, and no file is written.
            string content = methods.documentContent;
            if (string.IsNullOrWhiteSpace(content))
            {
                AppLogs.MessageLog(
                    "Невозможно открыть документ, попробуйте обновить данные по документу И открыть его заново\nПравый клик мыши - обновить документ",
                    ELogStatus.Warning,
                    true
                );
                return;
            }

            // The text is parsed and re-serialized by XmlDocument rather than written as is.
            // Content that is not well-formed XML throws XmlException at LoadXml, before any file
            // exists.
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(content);
            xmlDoc.Save(sSavePath);

            // Any answer but Yes ends the handler; Yes passes the folder path to Process.Start.
            var result = MessageBox.Show("Документ успешно сохранен. Открыть папку с файлом?", "TeltaRex ЭДО", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result != DialogResult.Yes)
                return;

            System.Diagnostics.Process.Start(sDir);
        }

        /// <summary>
        /// Fetches the printable form through GetContentDoc(docId, true), reads it back from
        /// methods.documentContentByte and writes it to PDFDocs under the document id.
        /// </summary>
        private void tsmiSavePDF_Click(object sender, EventArgs e)
        {
            var currentDoc = bsFormalDocs.Current;

            int docId = 0;

            switch (CurrentSettings_v2.EDOProvider)
            {
                case 1:
                    docId = ((ItemDocumentsPlatforma)currentDoc).id;
                    methods.GetContentDoc(docId, true);
                    break;
                case 3:
                    docId = ((Datum)currentDoc).id;
                    methods.GetContentDoc(docId, true);
                    break;
            }

            // A null or zero-length byte array means there is no printable form. The method logs
            // an error and returns before the PDFDocs folder is created.
            if (methods.documentContentByte == null || methods.documentContentByte.Length == 0)
            {
                AppLogs.MessageLog(
                    "Формирование печатной формы для данного документа невозможно.",
                    ELogStatus.Error,
                    true
                );
                return;
            }

            string sDir = Paths.GetPathEdo + "PDFDocs\\";
            if (!Directory.Exists(sDir))
                Directory.CreateDirectory(sDir);

            // Unlike the XML save, the file name is the document id. Saving document 1057 twice
            // writes PDFDocs\1057.pdf both times, and File.WriteAllBytes replaces the first file
            // with the second.
            string sSavePath = sDir + docId.ToString() + ".pdf";
            File.WriteAllBytes(sSavePath, methods.documentContentByte);

            var result = MessageBox.Show("Документ успешно сохранен. Открыть документ?", "TeltaRex ЭДО", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result != DialogResult.Yes)
                return;

            // Yes opens the saved file itself, not the folder.
            System.Diagnostics.Process.Start(sSavePath);
        }

        private void btnSign_Click(object sender, EventArgs e)
        {
            SignDoc();
        }

        /// <summary>
        /// Entry point for signing from the toolbar and from the no-purchase menu item. The active
        /// tab decides which binding source supplies the row. isNoPurchase changes only the
        /// formal-tab status check and SignPlatforma.
        /// </summary>
        private void SignDoc(bool isNoPurchase = false)
        {
            if (tcMain.SelectedTab.Name == "tpFormalDoc")
            {
                var currentDoc = bsFormalDocs.Current;

                int docId = 0;
                int statusDoc = 0;

                // GetContentDoc(docId, true, true) runs before the status checks. Afterwards
                // currentDoc is read again from bsFormalDocs.Current, so the curInt check uses the
                // object that is current after that call, while statusDoc keeps the value read
                // before it. Provider 0 stops here.
                switch (CurrentSettings_v2.EDOProvider)
                {
                    case 1:
                        docId = ((ItemDocumentsPlatforma)currentDoc).id;
                        statusDoc = ((ItemDocumentsPlatforma)currentDoc).StatusBaseInt;
                        methods.GetContentDoc(docId, true, true);
                        currentDoc = (ItemDocumentsPlatforma)bsFormalDocs.Current;
                        break;
                    case 3:
                        docId = ((Datum)currentDoc).id;
                        statusDoc = ((Datum)currentDoc).StatusBaseInt;
                        methods.GetContentDoc(docId, true, true);
                        currentDoc = (Datum)bsFormalDocs.Current;
                        break;
                    case 0:
                        return;
                }

                // 4 and 6 are the values that SignPlatforma and UpdatePotok assign once a document
                // is reported as signed or completed. Such documents end the call with no message.
                if (statusDoc == 6 || statusDoc == 4)
                    return;

                // Without the no-purchase flag, a row whose StatusBaseInt is still 0 is refused,
                // and the user is told to open the document and accept or reject it first. With
                // the flag, the 0 status passes, and SignPlatforma later sets it to 3.
                if (!isNoPurchase)
                {
                    var curInt = currentDoc is ItemDocumentsPlatforma
                        ? ((ItemDocumentsPlatforma)currentDoc).StatusBaseInt
                        : ((Datum)currentDoc).StatusBaseInt;

                    if (curInt == 0)
                    {
                        AppLogs.MessageLog(
                            "Откройте документ и подтвердите или отклоните его принятие. Текущий статус документа не позволяет продолжить подписание",
                            ELogStatus.Warning,
                            true
                        );
                        return;
                    }
                }

                // currentDoc is typed object, so this call binds to the SignDoc(dynamic, bool)
                // overload rather than recursing into SignDoc(bool).
                SignDoc(currentDoc, isNoPurchase);
            }
            else if (tcMain.SelectedTab.Name == "tpUnFormalDoc")
            {
                // Unformalized documents are signed only for provider 1. Provider 3 gets a
                // warning, and other providers do nothing.
                switch (CurrentSettings_v2.EDOProvider)
                {
                    case 1:
                        var currentDoc = (ItemDocumentsPlatforma)bsUnFormalDocs.Current;
                        if (currentDoc == null)
                            return;
                        SignDoc(currentDoc);
                        break;
                    case 3:
                        AppLogs.MessageLog(
                            "В настоящий момент функционал находится в разработке. Обратитесь к своему автоматизатору для получения дополнительных сведений",
                            ELogStatus.Warning,
                            true
                        );
                        break;
                }
            }
            else if (tcMain.SelectedTab.Name == "tpBelarusDoc")
            {
                // The Belarus tab passes its row straight to the provider switch, without the
                // status checks the formal tab applies.
                var currentDoc = BstpBelarusDocs.Current;
                if (currentDoc == null)
                    return;
                SignDoc(currentDoc);
            }
            else if (tcMain.SelectedTab.Name == "tpOutDoc")
            {
                // Outgoing documents are handled only for provider 1, and only the first selected
                // grid row is used.
                if (CurrentSettings_v2.EDOProvider != 1)
                    return;
                // Исходящие документы платформы
                if (dgvOutDocs.SelectedRows.Count == 0)
                    return;
                var selectedRow = dgvOutDocs.SelectedRows[0];
                if (selectedRow == null)
                    return;

                // The as cast yields null when the bound item is not a BaseOutDoc.
                var currentOutDoc = selectedRow.DataBoundItem as BaseOutDoc;

                if (!this.SignOutDoc(currentOutDoc))
                {
                    AppLogs.MessageLog("Отправка документа прошла с ошибкой.",
                        ELogStatus.Warning,
                        true);
                }
            }
        }

        /// <summary>
        /// For providers other than 1 the method reports success and does nothing else. Otherwise
        /// GetEDOOtpr runs on the document first. methods.SignOutDoc takes no arguments, so the
        /// document reaches it only through the methods.BaseOutDoc field set just before the call.
        /// </summary>
        private bool SignOutDoc(BaseOutDoc selectedBaseOutDoc)
        {
            if(CurrentSettings_v2.EDOProvider != 1)
                return true;
            selectedBaseOutDoc.GetEDOOtpr();
            methods.BaseOutDoc = selectedBaseOutDoc;
            return methods.SignOutDoc();
        }

        /// <summary>
        /// Routes a row to its provider routine. Because row is dynamic, each cast is checked at
        /// run time, and a row of the wrong class for the current provider throws there. Provider
        /// values other than 1 to 4 match no case, and nothing happens.
        /// </summary>
        private void SignDoc(dynamic row, bool isNoPurchase = false)
        {
            switch (CurrentSettings_v2.EDOProvider)
            {
                case 1:
                    SignPlatforma((ItemDocumentsPlatforma)row, isNoPurchase);
                    break;
                case 2:
                    SignCttBy((ItemDocumentsCtt)row);
                    break;
                case 4:
                    SignBidmartBy((ItemDocumentsBidmart)row);
                    break;
                case 3:
                    SignPotok((Datum)row);
                    break;
            }
        }

        /// <summary>
        /// Potok signing changes StatusBaseInt from 1 to 3 and from 2 to 5 before the call; other
        /// values stay as they are. SignInDoc takes no arguments, so methods.doc is set first.
        /// UpdateDoc runs whatever SignInDoc returns.
        /// </summary>
        private void SignPotok(Datum row)
        {
            methods.doc = row;
            switch (row.StatusBaseInt)
            {
                case 1:
                    row.StatusBaseInt = 3;
                    break;
                case 2:
                    row.StatusBaseInt = 5;
                    break;
            }

            methods.SignInDoc();
            UpdateDoc(row);
        }

        /// <summary>
        /// CTT signing branches on isInDoc: incoming rows go to methods.SignInDoc and outgoing rows
        /// to methods.SignOutDoc, both with the id and typeDoc. Only "EINVOICE" and "EWAYBILL" are
        /// signed. Any other typeDoc shows a notice and leaves res false, so no reload follows.
        /// </summary>
        private void SignCttBy(ItemDocumentsCtt row)
        {
            bool res = false;
            methods.doc = row;
            if (row.isInDoc)
            {
                switch (row.typeDoc)
                {
                    case "EINVOICE":
                        res = methods.SignInDoc(row.id, row.typeDoc);
                        break;
                    case "EWAYBILL":
                        res = methods.SignInDoc(row.id, row.typeDoc);
                        break;
                    default:
                        MessageBox.Show("В настоящий момент подписание возможно только для Актов. Ожидайте обновления.", "Внимание",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }

                // On success the calling thread sleeps five seconds, then reloads the list for the
                // same type and direction, which also resets the in/out buttons. The form does not
                // respond during the wait.
                if (res)
                {
                    System.Threading.Thread.Sleep(5000);
                    CttGetListDoc(row.typeDoc, true);
                }
            }
            else
            {
                switch (row.typeDoc)
                {
                    case "EINVOICE":
                        res = methods.SignOutDoc(row.id, row.typeDoc);
                        break;
                    case "EWAYBILL":
                        res = methods.SignOutDoc(row.id, row.typeDoc);
                        break;
                    default:
                        MessageBox.Show("В настоящий момент подписание возможно только для Актов. Ожидайте обновления.", "Внимание",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
                // Same reload as the incoming branch, but with isInDoc false.
                if (res)
                {
                    System.Threading.Thread.Sleep(5000);
                    CttGetListDoc(row.typeDoc, false);
                }
            }
        }

        /// <summary>
        /// Same flow as SignCttBy for Bidmart rows; the reload goes through BidMartGetListDoc
        /// instead of CttGetListDoc.
        /// </summary>
        private void SignBidmartBy(ItemDocumentsBidmart row)
        {
            bool res = false;
            methods.doc = row;
            if (row.isInDoc)
            {
                switch (row.typeDoc)
                {
                    case "EINVOICE":
                        res = methods.SignInDoc(row.id, row.typeDoc);
                        break;
                    case "EWAYBILL":
                        res = methods.SignInDoc(row.id, row.typeDoc);
                        break;
                    default:
                        MessageBox.Show("В настоящий момент подписание возможно только для Актов. Ожидайте обновления.", "Внимание",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }

                if (res)
                {
                    System.Threading.Thread.Sleep(5000);
                    BidMartGetListDoc(row.typeDoc, true);
                }
            }
            else
            {
                switch (row.typeDoc)
                {
                    case "EINVOICE":
                        res = methods.SignOutDoc(row.id, row.typeDoc);
                        break;
                    case "EWAYBILL":
                        res = methods.SignOutDoc(row.id, row.typeDoc);
                        break;
                    default:
                        MessageBox.Show("В настоящий момент подписание возможно только для Актов. Ожидайте обновления.", "Внимание",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
                if (res)
                {
                    System.Threading.Thread.Sleep(5000);
                    BidMartGetListDoc(row.typeDoc, false);
                }
            }
        }

        /// <summary>
        /// Platforma signing. UpdateDoc(row) refreshes the row first, and a false result stops the
        /// method with a log entry. statusEDO then chooses the path: 5 or 6 only syncs the local
        /// status, 7 blocks signing, and any other value signs.
        /// </summary>
        private void SignPlatforma(ItemDocumentsPlatforma row, bool isNoPurchase)
        {
            if (!UpdateDoc(row))
            {
                AppLogs.MessageLog("Обновление данных по документу прошло с ошибкой. Продолжение невозможно",
                    ELogStatus.Warning, false);
            }
            else
            {
                // statusEDO 5 maps to StatusBaseInt 4, and 6 maps to 6. The row then replaces the
                // entry with the same id in the unformalized or formal list, chosen by row.type,
                // and that grid is refreshed. Nothing is sent for signing.
                if (row.statusEDO == 5 || row.statusEDO == 6)
                {
                    AppLogs.MessageLog("Документ уже был подписан. Повторное подписание не требуется", ELogStatus.Warning, false);

                    if (row.statusEDO == 5)
                        row.StatusBaseInt = 4;
                    else if (row.statusEDO == 6)
                        row.StatusBaseInt = 6;

                    if (row.type == "UNFORMALIZED")
                    {
                        var index = listUnFormalDocumentsPlatforma.IndexOf(listUnFormalDocumentsPlatforma.FirstOrDefault(x => x.id == row.id));

                        listUnFormalDocumentsPlatforma[index] = row;
                        listUnFormalDocumentsPlatforma[index].UnformalSellerName = row.UnformalSellerName;

                        bsUnFormalDocs.CurrencyManager.Refresh();
                        dgvUnFormalDocs.Refresh();
                    }
                    else
                    {
                        var index = listFormalDocumentsPlatforma.IndexOf(listFormalDocumentsPlatforma.FirstOrDefault(x => x.id == row.id));
                        listFormalDocumentsPlatforma[index] = row;
                        bsFormalDocs.CurrencyManager.Refresh();
                        dgvFormalDocs.Refresh();
                    }
                }
                else if (row.statusEDO == 7) 
                {
                    AppLogs.MessageLog("Статус документа [Ожидание оплаты]. Продолжение подписания невозможно. Обратитесь к своему автоматизатору. ", ELogStatus.Warning, true);
                }
                else
                {
                    // Whatever the two checks above do, StatusBaseInt is 3 after this block. The
                    // isNoPurchase check still adds a log line carrying the SigningApproved name
                    // when the status was 0.
                    if (row.type == "UNFORMALIZED" && row.StatusBaseInt == 0)
                        row.StatusBaseInt = 3;

                    if (isNoPurchase && row.StatusBaseInt == 0)
                    {
                        row.StatusBaseInt = 3;
                        AppLogs.MessageLog(EnumsEDO.StatusBaseDoc.SigningApproved.ToString(), ELogStatus.Warning, false);
                    }

                    row.StatusBaseInt = 3;
                    
                    bsFormalDocs.CurrencyManager.Refresh();

                    // SignInDoc takes no arguments; the row reaches it through methods.doc.
                    methods.doc = row;

                    // After a successful signing the row is refreshed again and taken back from
                    // Current of the binding source for its tab. The same 5 to 4 and 6 to 6
                    // mapping is then applied. If statusEDO is any other value, or SignInDoc
                    // returns false, the row keeps StatusBaseInt 3.
                    if (methods.SignInDoc())
                    {
                        UpdateDoc(row);

                        row = row.type == "UNFORMALIZED"
                            ? (ItemDocumentsPlatforma)bsUnFormalDocs.Current
                            : (ItemDocumentsPlatforma)bsFormalDocs.Current;

                        if (row.statusEDO == 5 || row.statusEDO == 6)
                        {
                            if (row.statusEDO == 5)
                                row.StatusBaseInt = 4;
                            else if (row.statusEDO == 6)
                                row.StatusBaseInt = 6;

                            if (row.type == "UNFORMALIZED")
                            {
                                bsUnFormalDocs.CurrencyManager.Refresh();
                                dgvUnFormalDocs.Refresh();
                            }
                            else
                            {
                                bsFormalDocs.CurrencyManager.Refresh();
                                dgvFormalDocs.Refresh();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// No-purchase signing needs the EDOAccessSignNoPurchase setting, which defaults to false
        /// when absent, plus a Yes confirmation. The confirmation is written to the application log
        /// with the invoice number before SignDoc(true) runs.
        /// </summary>
        private void tsmiSignNoPurchase_Click(object sender, EventArgs e)
        {
            var isAllow = Configuration_v2.GetBool("EDOAccessSignNoPurchase", false);
            if (!isAllow)
            {
                AppLogs.MessageLog("Вашему пользователю запрещено подписывать документ без создания документа прихода",
                    ELogStatus.Warning, true);
                return;
            }

            var currentDoc = bsFormalDocs.Current;
            if (currentDoc == null) return;

            // Any row that is not an ItemDocumentsPlatforma is treated as a Datum.
            var docNumber = currentDoc is ItemDocumentsPlatforma
                ? ((ItemDocumentsPlatforma) currentDoc).invoice_num
                : ((Datum) currentDoc).invoice_num;

            if (MessageBox.Show("Вы действительно хотите подписать документ БЕЗ создания операции приход?",
                    "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            ApplicationLog.AddRecord($"Подтверждено подписание документа [{docNumber}] без создания документа прихода",
                ELogStatus.Warning, "TeltaRex. ЭДО");

            SignDoc(true);
        }

        /// <summary>
        /// Provider switch. Both Platforma lists are replaced with empty ones and rebound before
        /// the dialog opens, so cancelling the dialog leaves the formal and unformalized grids
        /// empty.
        /// </summary>
        private void lblSelectedEDO_Click(object sender, EventArgs e)
        {
            ApplicationLog.AddRecord("Открыто окно изменения ЭДО", ELogStatus.Warning, "TeltaRex Commerce");

            listFormalDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>();
            listUnFormalDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>();

            bsFormalDocs.DataSource = listFormalDocumentsPlatforma;
            bsUnFormalDocs.DataSource = listUnFormalDocumentsPlatforma;

            using (var f = new FDictionaryDevices(EDeviceType.EDO))
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                    return;

                // The chosen device's GUID is stored and persisted before CheckConfiguration and
                // FormLoad, so both run after CurrentSettings_v2.UsedEDO already holds the new
                // value.
                CurrentSettings_v2.UsedEDO = f.selectedDevice.GUID;
                CurrentSettings_v2.SetSetting("UsedEDO", CurrentSettings_v2.UsedEDO, true);

                CheckConfiguration();
                FormLoad();
            }
        }

        /// <summary>
        /// Shared click handler for the document-type headers. The header's Tag is the type key,
        /// and copying it to khMain.Tag is what RefreshBelarusDocuments later reads. Providers 2
        /// and 4 immediately load the incoming list for that type.
        /// </summary>
        private void kh_Click(object sender, EventArgs e)
        {
            KryptonHeader currentHeader = (KryptonHeader)sender;
            khMain.Values.Heading = currentHeader.Values.Heading;
            khMain.Tag = currentHeader.Tag;

            switch (CurrentSettings_v2.EDOProvider)
            {
                case 2:
                    CttByGetDocuments(currentHeader.Tag.ToString());
                    break;
                case 4:
                    BidmartByGetDocuments(currentHeader.Tag.ToString());
                    break;
            }
        }

        /// <summary>
        /// Clearing the panel first means it ends up holding exactly these seven headers, in this
        /// order, in its Controls collection.
        /// </summary>
        private void ArrangeBelarusDocTypeHeaders()
        {
            var ordered = new[]
            {
                khEDOCUMENT,
                khTRANSIT,
                khEINVOICEPMT,
                khEINVOICE,
                khDESADV,
                khOrders,
                khEWAYBILL
            };

            khgDocs.Panel.Controls.Clear();
            foreach (var kh in ordered)
                khgDocs.Panel.Controls.Add(kh);
        }

        private void UpdateBelarusToolbarVisibility()
        {
            // The refresh button is shown only for providers 2 and 4, the two whose lists
            // RefreshBelarusDocuments can reload.
            var isBy = CurrentSettings_v2.EDOProvider == 4 || CurrentSettings_v2.EDOProvider == 2;
            btnRefreshDocs.Visible = isBy;
        }

        /// <summary>
        /// A Belarus document counts as signed when its status id is in BelarusSignedStatusIds.
        /// Failing that, its status name must contain "подтвержд" anywhere or equal "Создан" or
        /// "Подписан", with case ignored. A blank id skips the set lookup, and a blank name returns
        /// false. Example: an id not in the set with the name "Подтвержден получателем" gives true;
        /// "Отклонен" gives false.
        /// </summary>
        private static bool IsBelarusDocSigned(string statusId, string statusName)
        {
            if (!string.IsNullOrWhiteSpace(statusId) && BelarusSignedStatusIds.Contains(statusId))
                return true;

            if (string.IsNullOrWhiteSpace(statusName))
                return false;

            if (statusName.IndexOf("подтвержд", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            if (statusName.Equals("Создан", StringComparison.OrdinalIgnoreCase))
                return true;
            if (statusName.Equals("Подписан", StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        }

        /// <summary>
        /// Direction is encoded inverted: incoming mode leaves bsaInDoc unchecked and bsaOutDoc
        /// checked. RefreshBelarusDocuments and the hide-signed handler derive isIn from bsaInDoc
        /// being unchecked. Incoming mode shows only the view button; outgoing mode shows create
        /// and edit instead.
        /// </summary>
        private void EnsureBelarusInOutButtons(bool isInDoc)
        {
            if (isInDoc)
            {
                bsaInDoc.Checked = ButtonCheckState.Unchecked;
                bsaOutDoc.Checked = ButtonCheckState.Checked;
                btnCreateDoc.Visible = false;
                btnEditDoc.Visible = false;
                btnViewDoc.Visible = true;
            }
            else
            {
                bsaOutDoc.Checked = ButtonCheckState.Unchecked;
                bsaInDoc.Checked = ButtonCheckState.Checked;
                btnCreateDoc.Visible = true;
                btnEditDoc.Visible = true;
                btnViewDoc.Visible = false;
            }
        }

        private void btnRefreshDocs_Click(object sender, EventArgs e)
        {
            RefreshBelarusDocuments();
        }

        private void RefreshBelarusDocuments()
        {
            // With no type header selected, the refresh falls back to "EWAYBILL". The direction
            // comes from the button state set by EnsureBelarusInOutButtons.
            var currentTabKey = khMain.Tag?.ToString();
            if (string.IsNullOrWhiteSpace(currentTabKey))
                currentTabKey = "EWAYBILL";

            bool isIn = bsaInDoc.Checked == ButtonCheckState.Unchecked;
            AppLogs.MessageLog($"Обновление списка документов [{currentTabKey}]...", ELogStatus.Warning, false);

            switch (CurrentSettings_v2.EDOProvider)
            {
                case 2:
                    CttGetListDoc(currentTabKey, isIn);
                    break;
                case 4:
                    BidMartGetListDoc(currentTabKey, isIn);
                    break;
            }
        }

        /// <summary>
        /// Toggling the hide-signed box reloads through LoadDocCtt or LoadDocBidmart for the
        /// current direction. Unlike a refresh, it does not call methods.GetDocuments.
        /// </summary>
        private void chbHideSignedBelarusDocs_CheckedChanged(object sender, EventArgs e)
        {
            bool isIn = bsaInDoc.Checked == ButtonCheckState.Unchecked;

            switch (CurrentSettings_v2.EDOProvider)
            {
                case 2:
                    LoadDocCtt(isIn);
                    break;
                case 4:
                    LoadDocBidmart(isIn);
                    break;
            }
        }

        /// <summary>
        /// A header click always loads the incoming documents of the chosen type.
        /// </summary>
        private void CttByGetDocuments(string typeDoc)
        {
            CttGetListDoc(typeDoc, true);
        }

        private void BidmartByGetDocuments(string typeDoc)
        {
            BidMartGetListDoc(typeDoc, true);
        }

        /// <summary>
        /// Fetches the list with the key uppercased, parses methods.documentsJson and rebinds
        /// listCttDocuments. If the JSON parses to null, for example on empty text, the method
        /// returns and the previous list and buttons stay.
        /// </summary>
        private void CttGetListDoc(string typeDoc, bool isInDoc)
        {
            methods.GetDocuments(typeDoc.ToUpper());
            var documents = JsonConvert.DeserializeObject<DocumentsCtt>(methods.documentsJson);

            if (documents == null)
                return;

            listCttDocuments = new TeltaRexBindingList<ItemDocumentsCtt>(documents?.content);

            // Each row gets typeDoc exactly as passed in, not uppercased. SignCttBy compares it
            // exactly with "EINVOICE" and "EWAYBILL", so rows loaded with a lower-case key show up
            // but take the notice path when signed.
            foreach (var row in listCttDocuments)
                row.typeDoc = typeDoc;

            // The buttons are set before LoadDocCtt, which receives the same direction.
            EnsureBelarusInOutButtons(isInDoc);

            LoadDocCtt(isInDoc);
        }
    }
}
