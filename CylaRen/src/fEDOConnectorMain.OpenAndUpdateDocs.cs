/*
 * Opens and refreshes electronic document records listed in the connector form's tabs, choosing a
 * path from the selected tab and from the provider in CurrentSettings_v2.EDOProvider. Formal
 * documents get a marking setting first and then go through OpenDocPlatforma or OpenDocPotok.
 * Unformal documents are downloaded to a file and can be launched, Belarus documents are loaded as
 * JSON into fOpenDoc, and outgoing documents open in fCreateOutDoc. Results pass between calls
 * through fields of the shared methods object: a Get call fills documentContent,
 * documentContentByte or documentsJson, and the caller reads that field next. After a confirmed
 * dialog, status and base document number are written back to the row and the cached list.
 */
using LormeVan.UI.Components;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using System.Xml;
using CylaRen.Models.ModelsPlatforma;
using CylaRen.Methods;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.ServiceModel;
using Krypton.Toolkit;
using LormeVan.UI;
using CylaRen.Models.ModelsPotok;
using CylaRen.Models.ModelsCttBy;
using CylaRen.Models.ModelsBidmartBy;
using RestSharp;
using System.Security.Cryptography.X509Certificates;

namespace CylaRen
{
    public partial class fEDOConnectorMain : Form
    {
        /// <summary>
        /// Dispatches the view button by tab: formal, unformal, Belarus or outgoing documents; a
        /// tab matching none of these does nothing.
        /// </summary>
        private void btnViewDoc_Click(object sender, EventArgs e)
        {
            #region Открытие документа формат счет, счет - фактура
            if (tcMain.SelectedTab == tpFormalDoc)
            {
                VAT.GetAll();
                // SelectCurrentEDO fills markingTypes. With two or more entries the user must pick
                // one, and cancelling that dialog aborts the whole open.
                SelectCurrentEDO(out List<EdoSetings> markingTypes);
                EdoSetings selectedMarking = new EdoSetings();
                if (markingTypes.Count > 1)
                {
                    FSelectMarkingType f = new FSelectMarkingType(markingTypes);
                    if (f.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    selectedMarking = f.selectedMarking;
                }
                else
                {
                    // With exactly one entry that entry is used; with none FirstOrDefault yields
                    // null, which the next line turns into an empty EdoSetings so the open methods
                    // always receive an object.
                    selectedMarking = markingTypes.FirstOrDefault();
                }
                if (selectedMarking == null) { selectedMarking = new EdoSetings(); }
                switch ((LormeVan.BusinesLogic.Enums.EEdoProvider)CurrentSettings_v2.EDOProvider)
                {
                    // The compiler rejects duplicate case labels, so the enum's zero value differs
                    // from Platforma; both still take the Platforma path. With no current row,
                    // OpenDocPlatforma has a separate branch for this zero value.
                    case default(LormeVan.BusinesLogic.Enums.EEdoProvider):
                    case LormeVan.BusinesLogic.Enums.EEdoProvider.Platforma:
                        {
                            OpenDocPlatforma(selectedMarking);
                            break;
                        }
                    case LormeVan.BusinesLogic.Enums.EEdoProvider.PotokMinjkh:
                        {
                            OpenDocPotok(selectedMarking);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            #endregion
            #region Открытие документа не формалайзс
            else if (tcMain.SelectedTab == tpUnFormalDoc)
            {
                // Unformal documents are not supported for this provider: the user gets a warning
                // and nothing is fetched.
                if ((LormeVan.BusinesLogic.Enums.EEdoProvider)CurrentSettings_v2.EDOProvider == LormeVan.BusinesLogic.Enums.EEdoProvider.PotokMinjkh)
                {
                    AppLogs.MessageLog("В настоящий момент функционал находится в разработке. Обратитесь к своему автоматизатору для получения дополнительных сведений", LormeVan.BusinesLogic.ELogStatus.Warning, true);
                    return;
                }
                // The current row is cast by provider below; with Potok excluded above, only the
                // Platforma case is reached here.
                object row = bsUnFormalDocs.Current;
                int id = 0;
                switch ((LormeVan.BusinesLogic.Enums.EEdoProvider)CurrentSettings_v2.EDOProvider)
                {
                    case LormeVan.BusinesLogic.Enums.EEdoProvider.Platforma:
                        {
                            id = ((ItemDocumentsPlatforma)row).id;
                            // GetContentDoc leaves the raw bytes in documentContentByte and the
                            // MIME type in documentContentType, which the following steps read.
                            methods.GetContentDoc(id, true, true);
                            break;
                        }
                    case LormeVan.BusinesLogic.Enums.EEdoProvider.PotokMinjkh:
                        {
                            id = ((Datum)row).id;
                            methods.GetContentDoc(id, true, true);
                            break;
                        }
                }
                // An empty byte array means there is nothing to write, so the user sees an error
                // and no file is created.
                if (methods.documentContentByte.Length == 0)
                {
                    AppLogs.MessageLog("Открытие данного документа невозможно.", LormeVan.BusinesLogic.ELogStatus.Error, true);
                    return;
                }
                string pathEdo = Paths.GetPathEdo;
                // Downloads are stored in a PDFDocs subfolder of the EDO path, created on first
                // use, whatever the actual file type.
                string pathAttachment = pathEdo + @"PDFDocs\";
                if (!Directory.Exists(pathAttachment))
                    Directory.CreateDirectory(pathAttachment);
                string pathToFile;
                string fileExtention = string.Empty;
                // The extension comes from the MIME type by stripping a known top-level prefix,
                // e.g. "application/pdf" gives ".pdf" and "image/png" gives ".png". If several
                // prefixes matched, the last one in this array would win.
                string[] replace = new string[] { "application/", "audio/", "image/", "video/" };
                foreach (string repl in replace)
                {
                    if (methods.documentContentType.Contains(repl))
                        fileExtention = "." + methods.documentContentType.Replace(repl, "");
                }
                // A type with none of these prefixes, e.g. "text/plain", leaves the extension
                // empty; the file is still written and a warning that includes the content type is
                // logged.
                if (string.IsNullOrWhiteSpace(fileExtention))
                {
                    AppLogs.MessageLog("Расширение файла не было опознано, файл сохранен без расширения." + methods.documentContentType, LormeVan.BusinesLogic.ELogStatus.Warning, false);
                }
                // The file name is the document id plus the extension, e.g. id 1234 with ".pdf"
                // gives PDFDocs\1234.pdf. Opening the same document again overwrites that file,
                // because File.WriteAllBytes replaces existing content.
                pathToFile = string.Format(@"{0}{1}{2}", pathAttachment, ((ItemDocumentsPlatforma)row).id, fileExtention);
                File.WriteAllBytes(pathToFile, methods.documentContentByte);
                // The file is already saved at this point; the question only decides whether it is
                // launched.
                if (MessageBox.Show("Документ успешно сохранен. Открыть документ?", "TeltaRex ЭДО", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    Process.Start(pathToFile);
                }
            }
            #endregion
            #region Открытие документов РБ
            else if (tcMain.SelectedTab == tpBelarusDoc)
            {
                // The row is held as dynamic so the id lookup below works for both the CTT and the
                // BIDMART row types. Any other provider leaves it null and the method returns.
                dynamic currentRow = null;
                switch ((LormeVan.BusinesLogic.Enums.EEdoProvider)CurrentSettings_v2.EDOProvider)
                {
                    case LormeVan.BusinesLogic.Enums.EEdoProvider.CTT:
                        {
                            currentRow = (ItemDocumentsCtt)BstpBelarusDocs.Current;
                            break;
                        }
                    case LormeVan.BusinesLogic.Enums.EEdoProvider.BIDMART:
                        {
                            currentRow = (ItemDocumentsBidmart)BstpBelarusDocs.Current;
                            break;
                        }
                }
                if (currentRow == null) { return; }
                // The Tag text of khMain is passed both as an argument to GetOneDocument and as
                // the document type for fOpenDoc. The fetched JSON then reaches fOpenDoc through
                // methods.documentsJson in place of XML.
                methods.GetOneDocument((currentRow).id, ((Control)khMain).Tag.ToString());
                fOpenDoc openDoc = new fOpenDoc(null, 0, ((Control)khMain).Tag.ToString(), 0, 0, "0", mainForm, methods.documentsJson, null);
                // If SerializeDoc returns false the dialog is never shown and the user is sent to
                // the log.
                if (!openDoc.SerializeDoc())
                {
                    AppLogs.MessageLog("Открытие документа невозможно. Подробности в лог-файле.", LormeVan.BusinesLogic.ELogStatus.Warning, true);
                    return;
                }
                if (openDoc.ShowDialog() != DialogResult.OK) { return; }
            }
            #endregion
            #region Открытие произвольных документов
            else if (tcMain.SelectedTab == tpOutDoc)
            {
                OpenOutDoc();
            }
            #endregion
        }

        /// <summary>
        /// Opens the first selected outgoing document in fCreateOutDoc and repaints the grid after
        /// the dialog closes, whatever result it returns, so edits made to the bound item become
        /// visible.
        /// </summary>
        private void OpenOutDoc()
        {
            // With no row selected there is nothing to open, so the handler returns before
            // reading SelectedRows[0].
            if (dgvOutDocs.SelectedRows.Count == 0) { return; }
            DataGridViewRow row = dgvOutDocs.SelectedRows[0];
            if (row == null) { return; }
            // An item that is not a BaseOutDoc becomes null through the as-cast and is passed on
            // to fCreateOutDoc unchanged.
            var content = row.DataBoundItem as BaseOutDoc;
            var foutnew = new fCreateOutDoc(content);
            foutnew.ShowDialog();
            dgvOutDocs.Refresh();
        }

        /// <summary>
        /// Loads the current formal Platforma row's XML content, shows it in fOpenDoc and, on OK,
        /// stores the dialog's new status and number in the row and in
        /// listFormalDocumentsPlatforma.
        /// </summary>
        private void OpenDocPlatforma(EdoSetings edoset)
        {
            XmlDocument xmlDocument = new XmlDocument();
            ItemDocumentsPlatforma row = (ItemDocumentsPlatforma)bsFormalDocs.Current;
            string TypeDocDocument = string.Empty;
            int IdDocDocument = 0;
            string NumDocDocument = string.Empty;
            int BaseDocNumberDocDocument = 0;
            if (row == null)
            {
                // With no current row, only the enum's zero value goes on: content is requested
                // for id 0, the type is fixed to ON_NSCHFDOPPR, and the id, number and base number
                // stay at their defaults. Every other provider returns.
                if ((LormeVan.BusinesLogic.Enums.EEdoProvider)CurrentSettings_v2.EDOProvider == default(LormeVan.BusinesLogic.Enums.EEdoProvider))
                {
                    methods.GetContentDoc(0, false, false);
                    TypeDocDocument = "ON_NSCHFDOPPR";
                    BaseDocNumberDocDocument = 0;
                }
                else
                {
                    return;
                }
            }
            else
            {
                methods.GetContentDoc(row.id, false, false);
                TypeDocDocument = row.type;
                IdDocDocument = row.id;
                NumDocDocument = row.invoice_num;
                BaseDocNumberDocDocument = row.BaseDocNumer;
            }
            // GetContentDoc puts its result in documentContent. A blank value means nothing was
            // loaded, and the user is told to refresh the document from the right-click menu,
            // which runs tsmiRefreshCurrentDocument_Click.
            string content = methods.documentContent;
            if (string.IsNullOrWhiteSpace(content))
            {
                AppLogs.MessageLog("Невозможно открыть документ, попробуйте обновить данные по документу И открыть его заново\n" +
                    "Правый клик мыши - обновить документ", LormeVan.BusinesLogic.ELogStatus.Warning, true);
                return;
            }
            xmlDocument.LoadXml(content);
            // Without a row the dialog is given a prior status of 0.
            int PrStatusDocDocument = row == null ? 0 : row.StatusBaseInt;
            fOpenDoc openDoc = new fOpenDoc(xmlDocument, BaseDocNumberDocDocument,
                TypeDocDocument, PrStatusDocDocument, IdDocDocument, NumDocDocument, mainForm, "", edoset);
            if (!openDoc.SerializeDoc())
            {
                AppLogs.MessageLog("Открытие документа невозможно. Подробности в лог-файле.", LormeVan.BusinesLogic.ELogStatus.Warning, true);
                return;
            }
            // Only an OK result writes back; any other result leaves the row and the list
            // unchanged.
            if (openDoc.ShowDialog() != DialogResult.OK) { return; }
            if (row != null)
            {
                // Write-back happens only when the stored status is 2 or less; a row at status 3,
                // for example, keeps its values. A docNumberNew of 0 keeps the existing base
                // number, while the status is always replaced.
                if (row.StatusBaseInt <= 2)
                {
                    if (openDoc.docNumberNew != 0)
                        row.BaseDocNumer = openDoc.docNumberNew;
                    row.StatusBaseInt = openDoc.statusNew;
                }
                if (listFormalDocumentsPlatforma == null) { return; }
                // The row is put back at the position of the list entry with the same id, and
                // refreshing the currency manager makes the bound grid show the new values.
                int index = listFormalDocumentsPlatforma.IndexOf(listFormalDocumentsPlatforma.FirstOrDefault(x => x.id == row.id));
                listFormalDocumentsPlatforma[index] = row;
                bsFormalDocs.CurrencyManager.Refresh();
            }
        }

        /// <summary>
        /// Opens the current formal document as if new by setting its StatusBaseInt to 0 first. The
        /// dialog therefore starts from status 0, and the write-back check (status 2 or less)
        /// always passes on OK. The enum's zero value falls to default here, so nothing opens.
        /// </summary>
        private void tsmiOpenAsNew_Click(object sender, EventArgs e)
        {
            object currentRow = bsFormalDocs.Current;
            if (currentRow == null) { return; }
            SelectCurrentEDO(out List<EdoSetings> markingTypes);
            EdoSetings selectedMarking = new EdoSetings();
            if (markingTypes.Count > 1)
            {
                FSelectMarkingType f = new FSelectMarkingType(markingTypes);
                if (f.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                selectedMarking = f.selectedMarking;
            }
            else
            {
                selectedMarking = markingTypes.FirstOrDefault();
            }
            if (selectedMarking == null) { selectedMarking = new EdoSetings(); }
            switch ((LormeVan.BusinesLogic.Enums.EEdoProvider)CurrentSettings_v2.EDOProvider)
            {
                case LormeVan.BusinesLogic.Enums.EEdoProvider.Platforma:
                    {
                        ((ItemDocumentsPlatforma)currentRow).StatusBaseInt = 0;
                        OpenDocPlatforma(selectedMarking);
                        break;
                    }
                case LormeVan.BusinesLogic.Enums.EEdoProvider.PotokMinjkh:
                    {
                        ((Datum)currentRow).StatusBaseInt = 0;
                        OpenDocPotok(selectedMarking);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Context-menu view of a formal document: the same marking choice as the view button, but
        /// without VAT.GetAll, and the enum's zero value opens nothing.
        /// </summary>
        private void просмотретьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectCurrentEDO(out List<EdoSetings> markingTypes);
            EdoSetings selectedMarking = new EdoSetings();
            if (markingTypes.Count > 1)
            {
                FSelectMarkingType f = new FSelectMarkingType(markingTypes);
                if (f.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                selectedMarking = f.selectedMarking;
            }
            else
            {
                selectedMarking = markingTypes.FirstOrDefault();
            }
            if (selectedMarking == null) { selectedMarking = new EdoSetings(); }
            switch ((LormeVan.BusinesLogic.Enums.EEdoProvider)CurrentSettings_v2.EDOProvider)
            {
                case LormeVan.BusinesLogic.Enums.EEdoProvider.Platforma:
                    {
                        OpenDocPlatforma(selectedMarking);
                        break;
                    }
                case LormeVan.BusinesLogic.Enums.EEdoProvider.PotokMinjkh:
                    {
                        OpenDocPotok(selectedMarking);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// The Potok counterpart of OpenDocPlatforma: it has no branch for a missing row, logs the
        /// full XML content as a warning without a dialog, and writes back into
        /// listFormalDocumentsPotok.
        /// </summary>
        private void OpenDocPotok(EdoSetings edoset)
        {
            XmlDocument xmlDocument = new XmlDocument();
            Datum row = (Datum)bsFormalDocs.Current;
            string TypeDocDocument = string.Empty;
            int IdDocDocument = 0;
            string NumDocDocument = string.Empty;
            int BaseDocNumberDocDocument = 0;
            if (row == null)
                return;

            methods.GetContentDoc(row.id, false, false);
            TypeDocDocument = row.type;
            IdDocDocument = row.id;
            NumDocDocument = row.invoice_num;
            BaseDocNumberDocDocument = row.BaseDocNumer;

            string content = methods.documentContent;
            if (string.IsNullOrWhiteSpace(content))
            {
                AppLogs.MessageLog("Невозможно открыть документ, попробуйте обновить данные по документу И открыть его заново\n" +
                    "Правый клик мыши - обновить документ", LormeVan.BusinesLogic.ELogStatus.Warning, true);
                return;
            }
            AppLogs.MessageLog(content, LormeVan.BusinesLogic.ELogStatus.Warning, false);
            xmlDocument.LoadXml(content);
            // The row is known to be non-null here, so the prior status is always the row's own
            // StatusBaseInt.
            int PrStatusDocDocument = row == null ? 0 : row.StatusBaseInt;
            fOpenDoc openDoc = new fOpenDoc(xmlDocument, BaseDocNumberDocDocument,
                TypeDocDocument, PrStatusDocDocument, IdDocDocument, NumDocDocument, mainForm, "", edoset);
            if (!openDoc.SerializeDoc())
            {
                AppLogs.MessageLog("Открытие документа невозможно. Подробности в лог-файле.", LormeVan.BusinesLogic.ELogStatus.Warning, true);
                return;
            }
            if (openDoc.ShowDialog() != DialogResult.OK) { return; }
            if (row != null)
            {
                // Same rule as the Platforma path: status 2 or less is overwritten, and a
                // docNumberNew of 0 keeps the old base number.
                if (row.StatusBaseInt <= 2)
                {
                    if (openDoc.docNumberNew != 0)
                        row.BaseDocNumer = openDoc.docNumberNew;
                    row.StatusBaseInt = openDoc.statusNew;
                }
            }
            int index = listFormalDocumentsPotok.IndexOf(listFormalDocumentsPotok.FirstOrDefault(x => x.id == row.id));
            listFormalDocumentsPotok[index] = row;
            bsFormalDocs.CurrencyManager.Refresh();
        }

        /// <summary>
        /// A false result from UpdateDoc, which only happens when no row is selected, shows a
        /// warning that points to the log.
        /// </summary>
        private void tsmiRefreshCurrentDocument_Click(object sender, EventArgs e)
        {
            if (!UpdateDoc(bsFormalDocs.Current))
                AppLogs.MessageLog("Во время обновления документа произошла ошибка. Подробности в лог файле.", LormeVan.BusinesLogic.ELogStatus.Warning, true);
        }
        /// <summary>
        /// Reloads one row from the provider. It returns false only for a null row; providers other
        /// than Platforma and Potok return true without doing anything.
        /// </summary>
        private bool UpdateDoc(dynamic row)
        {
            if (row == null) { return false; }
            int id = 0;
            switch ((LormeVan.BusinesLogic.Enums.EEdoProvider)CurrentSettings_v2.EDOProvider)
            {
                case LormeVan.BusinesLogic.Enums.EEdoProvider.Platforma:
                    {
                        id = ((ItemDocumentsPlatforma)row).id;
                        // GetOneDocument fills methods.documentsJson, which UpdatePlatforma then
                        // parses.
                        methods.GetOneDocument(id, "");
                        UpdatePlatforma(row);
                        break;
                    }
                case LormeVan.BusinesLogic.Enums.EEdoProvider.PotokMinjkh:
                    {
                        id = ((Datum)row).id;
                        // For Potok the row is handed in through methods.doc, and the value read
                        // back from methods.doc after the call is what UpdatePotok receives.
                        methods.doc = row;
                        methods.GetOneDocument(id, "");
                        UpdatePotok((Datum)methods.doc);
                        break;
                    }
                default:
                    {
                        return true;
                    }
            }
            return true;
        }
        /// <summary>
        /// Replaces the cached list entry with the first item parsed from documentsJson; an empty
        /// array changes nothing. The old row's BaseDocNumer and StatusBaseInt are carried over, so
        /// the fresh copy keeps the locally held number and status.
        /// </summary>
        private void UpdatePlatforma(ItemDocumentsPlatforma row)
        {
            IEnumerable<ItemDocumentsPlatforma> newItem = JsonConvert.DeserializeObject<IEnumerable<ItemDocumentsPlatforma>>(methods.documentsJson);
            foreach (var item in newItem)
            {
                // UNFORMALIZED rows live in the unformal list and also keep their
                // UnformalSellerName; every other type is looked up in the formal list by id.
                if (row.type == "UNFORMALIZED")
                {
                    var index = listUnFormalDocumentsPlatforma.IndexOf(listUnFormalDocumentsPlatforma.FirstOrDefault(x => x.id == row.id));
                    listUnFormalDocumentsPlatforma[index] = item;
                    listUnFormalDocumentsPlatforma[index].BaseDocNumer = row.BaseDocNumer;
                    listUnFormalDocumentsPlatforma[index].StatusBaseInt = row.StatusBaseInt;
                    listUnFormalDocumentsPlatforma[index].UnformalSellerName = row.UnformalSellerName;
                    listUnFormalDocumentsPlatforma[index].Status = item.Status;
                    bsUnFormalDocs.CurrencyManager.Refresh();
                    dgvUnFormalDocs.Refresh();
                    break;
                }
                var indexFormal = listFormalDocumentsPlatforma.IndexOf(listFormalDocumentsPlatforma.FirstOrDefault(x => x.id == row.id));
                listFormalDocumentsPlatforma[indexFormal] = item;
                listFormalDocumentsPlatforma[indexFormal].BaseDocNumer = row.BaseDocNumer;
                listFormalDocumentsPlatforma[indexFormal].StatusBaseInt = row.StatusBaseInt;
                bsFormalDocs.CurrencyManager.Refresh();
                dgvFormalDocs.Refresh();
                // Both paths break after the first item, so any further items in the JSON are
                // ignored.
                break;
            }
        }
    }
}
