/*
 * Loads documents from the Ctt or BidMart provider into one grid and splits them into incoming and
 * outgoing by comparing each item's senderId with idEdo. It also handles the toolbar, tab,
 * context-menu and settings events around that grid. BidMartGetListDoc fetches and deserializes
 * BidMart documents, then hands off to LoadDocBidmart. LoadDocCtt applies the same filtering to
 * listCttDocuments as it already stands. Both loaders write into the shared BstpBelarusDocs
 * binding source and toggle the dgvDoc Sender/Receiver columns, so whichever loader ran last
 * decides what the grid shows. The two toggle-button handlers read the buttons' check states and
 * pick a loader by CurrentSettings_v2.EDOProvider.
 */
using LormeVan.BusinesLogic;
using CylaRen.Models.ModelsBidmartBy;
using CylaRen.Models.ModelsCttBy;
using LormeVan.UI;
using LormeVan.DeviceManager;
using LormeVan.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using CylaRen.Methods;
using System.ComponentModel;
using Krypton.Toolkit;

namespace CylaRen
{
    public partial class fEDOConnectorMain
    {
        /// <summary>
        /// The document type is sent uppercased, but each item is stamped with typeDoc exactly as
        /// passed in. A null typeDoc throws at ToUpper.
        /// </summary>
        private void BidMartGetListDoc(string typeDoc, bool isInDoc)
        {
            methods.GetDocuments(typeDoc.ToUpper());

            // The result is read from the methods.documentsJson field rather than from a return
            // value, so it must be read after GetDocuments. If it deserializes to null, the method
            // returns and the previous listBidmartDocuments stays in place.
            DocumentsBidmart json_data = JsonConvert.DeserializeObject<DocumentsBidmart>(methods.documentsJson);
            if (json_data == null) return;

            listBidmartDocuments = new TeltaRexBindingList<ItemDocumentsBidmart>(json_data?.content);
            foreach (var item in listBidmartDocuments) item.typeDoc = typeDoc;
            // Button setup runs before LoadDocBidmart, which then sets the check states and labels
            // for the chosen view.
            EnsureBelarusInOutButtons(isInDoc);
            LoadDocBidmart(isInDoc);

        }

        /// <summary>
        /// Заполняем входящие/исходящие документы в dataGridView - полученные от провайдера Ctt
        /// </summary>
        /// <param name="isInDoc">Это входящие документы или исходящие документы</param>
        private void LoadDocCtt(bool isInDoc = true)
        {
            // In the incoming view the out-button is set Checked and the in-button Unchecked; the
            // click handlers below read exactly these states to decide which view to load next.
            if (isInDoc) // Входящие документы
            {
                bsaOutDoc.Checked = ButtonCheckState.Checked;
                bsaInDoc.Checked = ButtonCheckState.Unchecked;

                // This check comes after the button states are set, so a missing list still flips
                // the toggle but leaves the grid's previous data source untouched.
                if (listCttDocuments == null)
                {
                    AppLogs.MessageLog("Документы не были загружены. Возможно, есть ошибки при авторизации. Подробности в лог-файле.", ELogStatus.Information, true);
                    return;
                }

                //маркируем полученные из сервиса документы как входящие или исходящие
                IEnumerable<ItemDocumentsCtt> inDocs = listCttDocuments.Where(x => x.senderId != idEdo);
                // The hide-signed filter is layered on the deferred query, and both conditions are
                // evaluated once, at ToList.
                if (chbHideSignedBelarusDocs.Checked)
                    inDocs = inDocs.Where(x => !IsBelarusDocSigned(x.StatusidEdo, x.StatusEdo));

                // Materializing lets the isInDoc flag be set on the same item objects that are
                // then bound. These are the objects held in listCttDocuments, so the flag stays on
                // them afterwards.
                List<ItemDocumentsCtt> listInDoc = inDocs.ToList();
                foreach (var item in listInDoc)
                    item.isInDoc = true;
                BstpBelarusDocs.DataSource = new TeltaRexBindingList<ItemDocumentsCtt>(listInDoc);

                // Only the incoming label honours the hide-signed filter. For example, with 10
                // documents, 4 from idEdo and 2 signed incoming ones hidden, the labels read 4
                // incoming and 4 outgoing.
                bsaInDoc.Text = $"Входящие документы ({listInDoc.Count()})";
                bsaOutDoc.Text = $"Исходящие документы ({listCttDocuments.Count(x => x.senderId == idEdo)})";

                // Incoming rows show who sent them, so Receiver is hidden and Sender is shown.
                dgvDoc.Columns["Receiver"].Visible = false;
                dgvDoc.Columns["Sender"].Visible = true;

            }
            else // Исходящие документы
            {
                bsaOutDoc.Checked = ButtonCheckState.Unchecked;
                bsaInDoc.Checked = ButtonCheckState.Checked;

                if (listCttDocuments == null)
                {
                    AppLogs.MessageLog("Документы не были загружены. Возможно, есть ошибки при авторизации. Подробности в лог-файле.", ELogStatus.Information, true);
                    return;
                }

                //маркируем полученные из сервиса документы как входящие или исходящие
                IEnumerable<ItemDocumentsCtt> outDocs = listCttDocuments.Where(x => x.senderId == idEdo);
                if (chbHideSignedBelarusDocs.Checked)
                    outDocs = outDocs.Where(x => !IsBelarusDocSigned(x.StatusidEdo, x.StatusEdo));

                // The outgoing branch does not update the button labels, so they keep the counts
                // from the last incoming load.
                List<ItemDocumentsCtt> listOutDoc = outDocs.ToList();
                foreach (var item in listOutDoc)
                    item.isInDoc = false;
                BstpBelarusDocs.DataSource = new TeltaRexBindingList<ItemDocumentsCtt>(listOutDoc);

                dgvDoc.Columns["Receiver"].Visible = true;
                dgvDoc.Columns["Sender"].Visible = false;

            }

            // The refresh follows the DataSource swap, and the required-column check runs last
            // because the Sender/Receiver visibility was changed just above.
            BstpBelarusDocs.CurrencyManager.Refresh();
            dgvDoc.Refresh();
            EnsureDgvDocRequiredColumnVisible();
        }

        /// <summary>
        /// Заполняем входящие/исходящие документы в dataGridView - полученные от провайдера BidMart
        /// </summary>
        /// <param name="isInDoc">Это входящие документы или исходящие документы</param>
        private void LoadDocBidmart(bool isInDoc = true)
        {
            // Mirrors LoadDocCtt step for step, but reads listBidmartDocuments and binds
            // ItemDocumentsBidmart items.
            if (isInDoc) // Входящие документы
            {
                bsaOutDoc.Checked = ButtonCheckState.Checked;
                bsaInDoc.Checked = ButtonCheckState.Unchecked;

                if (listBidmartDocuments == null)
                {
                    AppLogs.MessageLog("Документы не были загружены. Возможно, есть ошибки при авторизации. Подробности в лог-файле.", ELogStatus.Information, true);
                    return;
                }

                //маркируем полученные из сервиса документы как входящие или исходящие
                IEnumerable<ItemDocumentsBidmart> inDocs = listBidmartDocuments.Where(x => x.senderId != idEdo);
                if (chbHideSignedBelarusDocs.Checked)
                    inDocs = inDocs.Where(x => !IsBelarusDocSigned(x.StatusidEdo, x.StatusEdo));

                List<ItemDocumentsBidmart> listInDoc = inDocs.ToList();
                foreach (var item in listInDoc)
                    item.isInDoc = true;
                BstpBelarusDocs.DataSource = new TeltaRexBindingList<ItemDocumentsBidmart>(listInDoc);

                // As in the Ctt loader, the outgoing count here ignores the hide-signed filter,
                // while the incoming count respects it.
                bsaInDoc.Text = $"Входящие документы ({listInDoc.Count()})";
                bsaOutDoc.Text = $"Исходящие документы ({listBidmartDocuments.Count(x => x.senderId == idEdo)})";

                dgvDoc.Columns["Receiver"].Visible = false;
                dgvDoc.Columns["Sender"].Visible = true;

            }
            else // Исходящие документы
            {
                bsaOutDoc.Checked = ButtonCheckState.Unchecked;
                bsaInDoc.Checked = ButtonCheckState.Checked;

                if (listBidmartDocuments == null)
                {
                    AppLogs.MessageLog("Документы не были загружены. Возможно, есть ошибки при авторизации. Подробности в лог-файле.", ELogStatus.Information, true);
                    return;
                }

                //маркируем полученные из сервиса документы как входящие или исходящие
                IEnumerable<ItemDocumentsBidmart> outDocs = listBidmartDocuments.Where(x => x.senderId == idEdo);
                if (chbHideSignedBelarusDocs.Checked)
                    outDocs = outDocs.Where(x => !IsBelarusDocSigned(x.StatusidEdo, x.StatusEdo));

                List<ItemDocumentsBidmart> listOutDoc = outDocs.ToList();
                foreach (var item in listOutDoc)
                    item.isInDoc = false;
                BstpBelarusDocs.DataSource = new TeltaRexBindingList<ItemDocumentsBidmart>(listOutDoc);

                dgvDoc.Columns["Receiver"].Visible = true;
                dgvDoc.Columns["Sender"].Visible = false;
            }

            BstpBelarusDocs.CurrencyManager.Refresh();
            dgvDoc.Refresh();
            EnsureDgvDocRequiredColumnVisible();
        }

        /// <summary>
        /// The check state is logged before and after loading so the toggle's state around the
        /// switch can be traced in the log.
        /// </summary>
        private void bsaInDoc_Click(object sender, EventArgs e)
        {

            AppLogs.MessageLog(bsaInDoc.Checked.ToString(), ELogStatus.Information, false);
            // Unchecked loads the incoming view (view button only); Checked loads the outgoing
            // view, where create and edit are offered.
            if (bsaInDoc.Checked == ButtonCheckState.Unchecked)
            {
                btnCreateDoc.Visible = false;
                btnEditDoc.Visible = false;
                btnViewDoc.Visible = true;

                // For any provider other than Ctt or BidMart, nothing is loaded, but the button
                // visibility above has already changed.
                switch (CurrentSettings_v2.EDOProvider)
                {
                    case (int)EDOProviderDesignation.Ctt:
                        LoadDocCtt();
                        break;
                    case (int)EDOProviderDesignation.BidMart:
                        LoadDocBidmart();
                        break;
                    default:
                        break;
                }
            }
            else if (bsaInDoc.Checked == ButtonCheckState.Checked)
            {
                btnCreateDoc.Visible = true;
                btnEditDoc.Visible = true;
                btnViewDoc.Visible = false;

                switch (CurrentSettings_v2.EDOProvider)
                {
                    case (int)EDOProviderDesignation.Ctt:
                        LoadDocCtt(false);
                        break;
                    case (int)EDOProviderDesignation.BidMart:
                        LoadDocBidmart(false);
                        break;
                    default:
                        break;
                }
            }

            BstpBelarusDocs.CurrencyManager.Refresh();

            AppLogs.MessageLog(bsaInDoc.Checked.ToString(), ELogStatus.Information, false);
        }

        /// <summary>
        /// The meaning of the states is reversed from bsaInDoc: Unchecked here loads the outgoing
        /// view and Checked the incoming one. The button visibility is set after loading rather
        /// than before.
        /// </summary>
        private void bsaOutDoc_Click(object sender, EventArgs e)
        {

            if (bsaOutDoc.Checked == ButtonCheckState.Unchecked)
            {
                switch (CurrentSettings_v2.EDOProvider)
                {
                    case (int)EDOProviderDesignation.Ctt:
                        LoadDocCtt(false);
                        break;
                    case (int)EDOProviderDesignation.BidMart:
                        LoadDocBidmart(false);
                        break;
                    default:
                        break;
                }

                btnCreateDoc.Visible = true;
                btnEditDoc.Visible = true;
                btnViewDoc.Visible = false;
            }
            else if (bsaOutDoc.Checked == ButtonCheckState.Checked)
            {
                switch (CurrentSettings_v2.EDOProvider)
                {
                    case (int)EDOProviderDesignation.Ctt:
                        LoadDocCtt();
                        break;
                    case (int)EDOProviderDesignation.BidMart:
                        LoadDocBidmart();
                        break;
                    default:
                        break;
                }

                btnCreateDoc.Visible = false;
                btnEditDoc.Visible = false;
                btnViewDoc.Visible = true;
            }

            BstpBelarusDocs.CurrencyManager.Refresh();
        }

        /// <summary>
        /// A new outgoing document from the dialog is appended to the grid's list, or to a fresh
        /// list when the grid has no data source yet.
        /// </summary>
        private void btnCreateDoc_Click(object sender, EventArgs e)
        {
            fCreateOutDoc formCreateOutDoc = new fCreateOutDoc(null);
            if (formCreateOutDoc.ShowDialog() == DialogResult.OK)
            {
                TeltaRexBindingList<BaseOutDoc> outDocs = new TeltaRexBindingList<BaseOutDoc>();

                // The cast assumes any existing data source is a TeltaRexBindingList<BaseOutDoc>;
                // another type would throw here.
                if (dgvOutDocs.DataSource != null)
                    outDocs = (TeltaRexBindingList<BaseOutDoc>)dgvOutDocs.DataSource;

                outDocs.Add(formCreateOutDoc.baseDoc);

                // Reassigning the data source also covers the case where a fresh list was created.
                dgvOutDocs.DataSource = outDocs;
                dgvOutDocs.Refresh();
            }
        }

        /// <summary>
        /// Replaces the grid contents with the database result, so documents added only to the
        /// previous list are no longer shown.
        /// </summary>
        private void btnEditDoc_Click(object sender, EventArgs e)
        {
            dgvOutDocs.DataSource = BaseOutDoc.GetDataFromDatabase();
        }

        private void lblIDClients_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a non-left click, with the EDO provider active and a user whose RoleID is 1,
            // opens the GUID editor.
            if (e.Button == MouseButtons.Left) return;
            if (CurrentSettings_v2.EDOProvider != (int)EDOProviderDesignation.EDO) return;
            if (CurrentSettings_v2.ActiveUser.RoleID != 1) return;

            FChangeText formChangeText = new FChangeText(CurrentSettings_v2.EDOGuid, true, "Изменение GUID", "Введите новый GUID ЭДО");
            if (formChangeText.ShowDialog() != DialogResult.OK) return;

            // Takes the first active EDO-group device whose GUID matches UsedEDO. If there is
            // none, nothing is logged or saved through Devices_v2, and only the in-memory setting
            // below changes.
            Devices_v2 dev = Devices_v2.AllDevices.FirstOrDefault(d => d.Status && d.GroupID == EDeviceType.EDO
                                                                       && d.GUID == CurrentSettings_v2.UsedEDO);
            if (dev != null)
            {
                string comment = string.Format(Lang.ПользовательИзменилНастройкуНа, "EDOGuid", formChangeText.CurrentText);
                ApplicationLog.AddRecord(comment, ELogStatus.Information, "TeltaRex Commerce");

                dev.EDOGuid = formChangeText.CurrentText;
                Devices_v2.Save();
            }

            // The in-memory setting is updated whether or not a device was found; the message
            // tells the user a module restart is needed to apply it.
            CurrentSettings_v2.EDOGuid = formChangeText.CurrentText;
            AppLogs.MessageLog("Для применения настроек необходимо перезапустить модуль ЭДО", ELogStatus.Information, true);
        }

        private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Assumes the event is raised by a TabControl; the cast throws otherwise.
            TabPage currentTab = ((TabControl)sender).SelectedTab;

            switch(currentTab.Name)
            {
                case "tpOutDoc":
                    btnCreateDoc.Visible = true;
                    btnEditDoc.Visible = true;
                    btnEditDoc.Text = "Загрузить документы";
                    // On the outgoing tab, signing is offered only when the EDO provider is
                    // active.
                    btnSign.Visible = CurrentSettings_v2.EDOProvider == (int)EDOProviderDesignation.EDO;
                    btnSign.Text = "Подписать и отправить";
                    btnRefreshDocs.Visible = false;
                    break;
                case "tpBelarusDoc":
                    // Create/edit/refresh visibility for the Belarus tab is left to
                    // UpdateBelarusToolbarVisibility; only the sign button is set here.
                    UpdateBelarusToolbarVisibility();
                    btnSign.Visible = true;
                    btnSign.Text = "Подписать";
                    break;
                default:
                    btnCreateDoc.Visible = false;
                    btnEditDoc.Visible = false;

                    btnSign.Visible = true;
                    btnSign.Text = "Подписать";
                    btnRefreshDocs.Visible = false;
                    break;
            }
        }

        private void cmsMain_Opening(object sender, CancelEventArgs e)
        {
            // Suppresses the context menu when the formal-documents binding source has no current
            // item.
            if (bsFormalDocs.Current == null)
            {
                e.Cancel = true;
            }
        }

        private void cmsOutDoc_Opening(object sender, CancelEventArgs e)
        {
            // Suppresses the menu with no selected row, which tsmiRefreshDoc_Click relies on when
            // it reads SelectedRows[0].
            if (dgvOutDocs.SelectedRows.Count == 0)
            {
                e.Cancel = true;
            }
        }

        private void tsmiOpenDoc_Click(object sender, EventArgs e)
        {
           OpenOutDoc();
        }

        private void tsmiOpenPathXML_Click(object sender, EventArgs e)
        {
           // The OutDocs folder is appended directly, so Paths.GetPathEdo is expected to end with
           // a separator.
           string pathFileName = Paths.GetPathEdo + $@"OutDocs\";
            Process.Start("explorer.exe", pathFileName);
        }

        private void tsmiRefreshDoc_Click(object sender, EventArgs e)
        {
            DataGridViewRow selectedRow = dgvOutDocs.SelectedRows[0];
            if (selectedRow == null) return;

            BaseOutDoc item = (selectedRow.DataBoundItem as BaseOutDoc);

            // The document's Response value is used as the model id; a result of 0 means there is
            // no id to query, so nothing is requested.
            int model_id = item.Response.ToInt();
            if (model_id == 0) return;

            methods.GetOneDocument(model_id, "");
        }

        /// <summary>
        /// Attaching any handler stops the DataGridView from showing its default data-error dialog.
        /// The body is empty, so cell data errors pass silently.
        /// </summary>
        private void dgvFormalDocs_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
		try{
		}
		catch {
			
		}
        }

        /// <summary>
        /// Releases the designer-created components container only on an explicit dispose, then
        /// lets the base form finish disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
