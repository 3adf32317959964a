/*
 * Saves and restores this form's settings as JSON, builds the column-visibility menus for its
 * document grids, and loads documents at startup according to the configured provider. On load,
 * FormLoad runs before Deserializing, so saved column settings reach dgvDoc after its data source
 * is set. Closing the form writes the settings back. The provider value decides which tab pages
 * are attached to tcMain and which fetch path fills the binding sources. On dgvDoc, the column
 * named by DgvDocRequiredColumnName is kept visible by the settings code and by the column menu.
 */
using LormeVan.BusinesLogic;
using LormeVan.UI.Components;
using CylaRen.Methods;
using CylaRen.Models;
using CylaRen.Models.ModelsPlatforma;
using CylaRen.Models.ModelsPotok;
using CylaRen.Models.OrgRegistration;
using LormeVan.TeltaRex.Modules.EDO_Platforma.EDO_Shems.RegUser;
using Newtonsoft.Json;
using System;
using LormeVan.TeltaRex.Modules.EDO_Platforma;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace CylaRen
{
    public partial class fEDOConnectorMain : Form
    {
        #region Сериализация/Десериализация
        /// <summary>
        /// Writes the selected object ID (0 when there is none), both checkbox states and dgvDoc's
        /// column layout to a file named after the form. Any exception, including a failed write,
        /// is logged and swallowed so closing goes on.
        /// </summary>
        private void Serializing()
        {
            try
            {
                SerializationData serData = new SerializationData
                {
                    FormEDO = new FormEDO
                    {
                        ObjectID = CurrentSettings_v2.EDOObject == null ? 0 : CurrentSettings_v2.EDOObject.ID,
                        isUnvisibleAcceptedDoc = chbViewAcceptedDocs.Checked,
                        hideSignedBelarusDocs = chbHideSignedBelarusDocs.Checked,
                        DgvDocGridHeaderMenu = CollectDgvDocColumnSettings()
                    }
                };

                var content = JsonConvert.SerializeObject(serData, Formatting.Indented);
                // The path is joined by plain concatenation, so GetPathSerialization must end with
                // a separator; a form Name of fEDOConnectorMain gives that folder plus
                // "fEDOConnectorMain.json".
                System.IO.File.WriteAllText(Paths.GetPathSerialization + Name + ".json", content);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка сериализации формы ЭДО.");
            }
        }

        /// <summary>
        /// Restores what Serializing wrote. A missing file or a JSON null leaves every control at
        /// its designer value, and an exception part-way is logged and skips the remaining steps.
        /// </summary>
        private void Deserializing()
        {
            try
            {
                var fileName = Paths.GetPathSerialization + Name + ".json";
                FileInfo fileInf = new FileInfo(fileName);
                if (!fileInf.Exists) return;

                var dataJson = System.IO.File.ReadAllText(fileName);
                var serData = JsonConvert.DeserializeObject<SerializationData>(dataJson);
                if (serData == null) return;

                // FirstOrDefault leaves EDOObject null when the saved ID is no longer in
                // TeltaRexData.Objects. An ID of 0, which is saved when there was no object,
                // behaves the same way if no object has ID 0.
                CurrentSettings_v2.EDOObject = TeltaRexData.Objects.FirstOrDefault(x => x.ID == serData.FormEDO.ObjectID);
                chbViewAcceptedDocs.Checked = serData.FormEDO.isUnvisibleAcceptedDoc;
                // The text is parsed again as dynamic because the typed object cannot tell an
                // absent hideSignedBelarusDocs from false; a file saved without that property
                // leaves the checkbox as it is.
                var json = JsonConvert.DeserializeObject<dynamic>(dataJson);
                var formEdo = json["FormEDO"];
                if (formEdo?["hideSignedBelarusDocs"] != null)
                    chbHideSignedBelarusDocs.Checked = serData.FormEDO.hideSignedBelarusDocs;
                // Files without column settings give null here, which ApplyDgvDocColumnSettings
                // ignores.
                ApplyDgvDocColumnSettings(serData.FormEDO?.DgvDocGridHeaderMenu);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка десериализации формы ЭДО.");
            }
        }

        /// <summary>
        /// DictMenu.Name = DataGridViewColumn.Name, Checked = Visible; Nullable Width.
        /// </summary>
        private List<DictMenu> CollectDgvDocColumnSettings()
        {
            // Produces one entry per dgvDoc column, in collection order. The required column is
            // saved as Checked even while hidden, so restoring never hides it.
            var result = new List<DictMenu>();
            foreach (DataGridViewColumn col in dgvDoc.Columns)
            {
                bool isRequired = col.Name == DgvDocRequiredColumnName;
                bool kept = isRequired || col.Visible;
                result.Add(new DictMenu
                {
                    Name = col.Name,
                    Checked = kept,
                    DisplayIndex = col.DisplayIndex,
                    Width = col.Width
                });
            }
            return result;
        }

        /// <summary>
        /// Совпадение с колонкой dgvDoc по Name; Visible из Checked; Nullable Width.
        /// </summary>
        private void ApplyDgvDocColumnSettings(List<DictMenu> columnSettings)
        {
            // Nothing is applied when there are no settings or the grid has no columns yet; in the
            // latter case the saved layout is dropped rather than deferred.
            if (columnSettings == null || columnSettings.Count == 0 || dgvDoc.Columns.Count == 0)
                return;
            foreach (DictMenu setting in columnSettings)
            {
                // Entries naming columns that no longer exist are skipped, and columns with no
                // entry keep their current visibility and width.
                if (!dgvDoc.Columns.Contains(setting.Name))
                    continue;

                DataGridViewColumn col = dgvDoc.Columns[setting.Name];
                if (setting.Name == DgvDocRequiredColumnName)
                    col.Visible = true;
                else
                    col.Visible = setting.Checked;
                // A missing width, or one of 0 or less, keeps the current width: Width 150 sets
                // 150, while Width 0 changes nothing.
                if (setting.Width.HasValue && setting.Width.Value > 0)
                    col.Width = setting.Width.Value;
            }

            // Run after the loop as well, for the case where no saved entry names the required
            // column.
            EnsureDgvDocRequiredColumnVisible();
        }

        /// <summary>Обязательная колонка всегда Visible = true.</summary>
        private void EnsureDgvDocRequiredColumnVisible()
        {
            if (dgvDoc.Columns.Contains(DgvDocRequiredColumnName))
                dgvDoc.Columns[DgvDocRequiredColumnName].Visible = true;
        }
        #endregion

        private void fEDOConnectorMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saved in FormClosing, while the controls still hold the values to be written.
            Serializing();
        }

        #region Контекстное меню - Колонки из всех таблиц
        /// <summary>
        /// Maps the selected tab page, by its Name, to its grid. Any other tab gives null, which
        /// makes both menu handlers do nothing.
        /// </summary>
        private DataGridView GetDgvForColumnMenu()
        {
            if (tcMain.SelectedTab.Name == "tpFormalDoc")
                return dgvFormalDocs;
            else if (tcMain.SelectedTab.Name == "tpUnFormalDoc")
                return dgvUnFormalDocs;
            else if (tcMain.SelectedTab.Name == "tpOutDoc")
                return dgvOutDocs;
            else if (tcMain.SelectedTab.Name == "tpBelarusDoc")
                return dgvDoc;
            else
                return null;
        }

        /// <summary>
        /// Runs just before the menu shows and copies each column's current visibility into its
        /// item's check mark. Items with no matching column in the grid are left unchanged.
        /// </summary>
        private void subItemDgvColunVisible_Opening(object sender, CancelEventArgs e)
        {
            DataGridView dgv = GetDgvForColumnMenu();
            if (dgv == null) return;

            foreach (ToolStripMenuItem item in cmsDgvColumnVisible.Items)
            {
                if (!dgv.Columns.Contains(item.Name)) continue;
                item.Checked = dgv.Columns[item.Name].Visible;
                bool isDocBelarus = dgv == dgvDoc;
                // On dgvDoc the required column's item is disabled, so it cannot be unchecked.
                item.Enabled = !(isDocBelarus && item.Name == DgvDocRequiredColumnName);
            }
        }

        /// <summary>
        /// Toggles the visibility of the column whose Name matches the clicked item, which
        /// DgvColumnVisible set to the column Name.
        /// </summary>
        private void subItemDgvColunVisible_Click(object sender, EventArgs e)
        {
            DataGridView dgv = GetDgvForColumnMenu();
            if (dgv == null || !(sender is ToolStripMenuItem tsmi) || !dgv.Columns.Contains(tsmi.Name))
                return;

            bool isDocBelarus = dgv == dgvDoc;
            if (isDocBelarus && tsmi.Name == DgvDocRequiredColumnName)
                return;

            if (dgv.Columns[tsmi.Name].Visible)
            {
                if (isDocBelarus)
                {
                    // On dgvDoc the last visible column cannot be hidden. With A and B visible,
                    // hiding A counts 1 other and goes ahead; hiding B then counts 0 and returns.
                    int visibleCount = dgv.Columns.Cast<DataGridViewColumn>()
                        .Count(c => c.Visible && c.Name != tsmi.Name);
                    if (visibleCount == 0)
                        return;
                }

                dgv.Columns[tsmi.Name].Visible = false;
            }
            else
            {
                dgv.Columns[tsmi.Name].Visible = true;
            }

            // Re-asserted after every toggle on dgvDoc so the required column stays shown.
            if (isDocBelarus)
                EnsureDgvDocRequiredColumnVisible();
        }
        #endregion

        /// <summary>
        /// A right-click on a column header opens the column menu for that grid. A right-click
        /// elsewhere opens cmsMain, but only on dgvFormalDocs.
        /// </summary>
        private void dgv_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = ((DataGridView)sender).HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    DgvColumnVisible(sender, e);
                }
                else
                {
                    if (((DataGridView)sender).Name == "dgvFormalDocs")
                        cmsMain.Show(Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// Repeats the button and hit-test checks of dgv_MouseDown, so any call other than a
        /// right-click on a header does nothing.
        /// </summary>
        private void DgvColumnVisible(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;

            DataGridView dgv = (DataGridView)sender;
            DataGridView.HitTestInfo hit = dgv.HitTest(e.X, e.Y);
            if (hit.Type != DataGridViewHitTestType.ColumnHeader) return;

            // A new strip replaces the field on every header right-click, so the menu lists the
            // grid's columns as they are now and handlers from earlier strips do not carry over.
            cmsDgvColumnVisible = new ContextMenuStrip();
            cmsDgvColumnVisible.Items.Clear();
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                string headerText = column.HeaderText;
                string dgvName = column.Name;
                // Each item is keyed by the column Name and labelled with its HeaderText; the
                // handlers find the column by that Name.
                cmsDgvColumnVisible.Items.Add(dgvName).Name = dgvName;
                cmsDgvColumnVisible.Items[dgvName].Text = headerText;
                cmsDgvColumnVisible.Items[dgvName].Click += new EventHandler(subItemDgvColunVisible_Click);
                cmsDgvColumnVisible.Opening += new CancelEventHandler(subItemDgvColunVisible_Opening);
            }
            cmsDgvColumnVisible.Show(Control.MousePosition);
        }

        #region Form load section

        /// <summary>
        /// Order matters: FormLoad binds dgvDoc and sets up the grids before Deserializing applies
        /// the saved columns and checkbox states.
        /// </summary>
        private void fEDOConnectorMain_Load(object sender, EventArgs e)
        {
            FormLoad();
            AppLogs.MessageLog($"Открыт модуль работы с ЭДО", ELogStatus.Information);
            Deserializing();
        }

        /// <summary>
        /// Заполнение таблиц данными
        /// </summary>
        private void FormLoad()
        {
            AppLogs.MessageLog("Фильтрация и получение документов...", ELogStatus.Information);
            dgvFormalDocs.AutoGenerateColumns = false;
            dgvUnFormalDocs.AutoGenerateColumns = false;
            dgvDoc.AutoGenerateColumns = false;
            // dgvDoc is bound for every provider so that its columns exist when Deserializing
            // runs; the Dn branch below repeats this binding.
            dgvDoc.DataSource = BstpBelarusDocs;

            if (isRegUser)
            {
                switch (CurrentSettings_v2.EDOProvider)
                {
                    case ((int)EProvider.Platforma):
                        if (!UserRegistrationEdoPlatforma())
                        {
                            AppLogs.MessageLog("Регистрация пользователя прошла с ошибкой, подробности в лог файле.", ELogStatus.Information, true);
                            return;
                        }
                        AppLogs.MessageLog("Регистрация прошла успешно", ELogStatus.Information, true);
                        break;
                    case (int)EProvider.Dn:
                    case (int)EProvider.Dn_TEST:
                        dgvDoc.AutoGenerateColumns = false;
                        dgvDoc.DataSource = BstpBelarusDocs;
                        break;
                }
            }

            bsFormalDocs.CurrentItemChanged += new EventHandler(bsFormalDocs_CurrentItemChanged);
            bsUnFormalDocs.CurrentItemChanged += new EventHandler(bsUnFormalDocs_CurrentItemChanged);

            // Needs CurrentSettings_v2.EDOObject to be set. GetDocPotok joins these records to
            // documents by DocID.
            listDataBaseDocs = DBManagerEDO.GetDocsBase(CurrentSettings_v2.EDOObject.ID);

            // tpOutDoc is attached here and detached again only in the Dn branch.
            tpOutDoc.Parent = tcMain;

            switch (CurrentSettings_v2.EDOProvider)
            {
                case (int)EProvider.Platforma:
                    GetDocPlatforma();
                    tpBelarusDoc.Parent = null;
                    tpFormalDoc.Parent = tcMain;
                    tpUnFormalDoc.Parent = tcMain;
                    dgvFormalDocs.Enabled = true;
                    tcMain.ItemSize = new Size(224, 24);
                    break;
                case (int)EProvider.Dn:
                case (int)EProvider.Dn_TEST:
                    tpBelarusDoc.Parent = tcMain;
                    // Selected before the others go: under Mono a page left selected by their removal stays hidden.
                    tcMain.SelectedTab = tpBelarusDoc;
                    tpFormalDoc.Parent = null;
                    tpUnFormalDoc.Parent = null;
                    tpOutDoc.Parent = null;

                    // With only one page left, a 0 by 1 item size collapses the tab header strip;
                    // the other branches restore 224 by 24 headers.
                    tcMain.ItemSize = new Size(0, 1);
                    ArrangeBelarusDocTypeHeaders();
                    UpdateBelarusToolbarVisibility();
                    break;
                case (int)EProvider.Potok:
                    GetDocPotok();
                    tpBelarusDoc.Parent = null;
                    tpFormalDoc.Parent = tcMain;
                    tpUnFormalDoc.Parent = tcMain;
                    dgvFormalDocs.Enabled = true;

                    tcMain.ItemSize = new Size(224, 24);
                    break;
                // Any other provider shows only the formal tab, with its grid disabled, and
                // fetches no documents.
                default:
                    tpBelarusDoc.Parent = null;
                    tpFormalDoc.Parent = tcMain;
                    dgvFormalDocs.Enabled = false;
                    tpUnFormalDoc.Parent = null;
                    tcMain.ItemSize = new Size(224, 24);
                    break;
            }
            // Bound once the lists hold their documents' type: a grid bound to a source with no list yet shows empty rows under Mono.
            dgvFormalDocs.DataSource = bsFormalDocs;
            dgvUnFormalDocs.DataSource = bsUnFormalDocs;
        }

        /// <summary>
        /// Collects the approved status IDs, requests the document list, then splits the documents
        /// into formal and informal lists by whether their docTypeId belongs to a formalized type
        /// in methods.listDocType.
        /// </summary>
        private void GetDocPotok()
        {
            listStatusApproved = new List<int>();

            // Each idList string goes through Convert.ToInt32, so a non-numeric entry throws here.
            foreach (Completed item in methods.DocStatus.completed)
                foreach (string value in item.idList)
                    listStatusApproved.Add(Convert.ToInt32(value));

            methods.GetDocuments("");

            // A response shorter than five characters, such as "[]" or "{}", counts as empty.
            // "Error" has exactly five characters, so it reaches the next test.
            if (methods.documentsJson.Length < 5)
            {
                AppLogs.MessageLog("Нет документов для отображения", ELogStatus.Warning);
            }
            else if (methods.documentsJson == "Error")
            {
                AppLogs.MessageLog("Во время запроса Документов произошла ошибка.", ELogStatus.Warning);
            }
            else
            {
                ItemDocumentsPotok ds = JsonConvert.DeserializeObject<ItemDocumentsPotok>(methods.documentsJson);
                // result is held as a JSON token and is converted to ResultDoc here.
                ResultDoc result = (ResultDoc)ds.result.ToObject(typeof(ResultDoc));

                listAllDocumentsPotok = new TeltaRexBindingList<Datum>(result.data);

                listFormalDocumentsPotok = new TeltaRexBindingList<Datum>(listAllDocumentsPotok.Where(x =>
                        methods.listDocType.Where(y => y.formalized).Select(a=> a.id).Contains(x.docTypeId)
                ).ToList());

                // GroupJoin keeps every formal document, matched or not. The first database record
                // with the same id copies its operation number, ID and status onto the document
                // itself, and unmatched documents keep their fields.
                var allRelatedToList = listFormalDocumentsPotok.GroupJoin(listDataBaseDocs, d => d.id, s => s.DocID,
                    (d, s) =>
                    {
                        var lineBase = s.FirstOrDefault();

                        if (lineBase != null)
                        {
                            d.BaseDocNumer = lineBase.OperNumber;
                            d.IdBase = lineBase.ID;
                            d.StatusBaseInt = lineBase.StatusInt;
                        }

                        return d;
                    });

                // The join is lazy, so those assignments run only now, when ToList enumerates it.
                listFormalDocumentsPotok = new TeltaRexBindingList<Datum>(allRelatedToList.ToList());

                bsFormalDocs.DataSource = listFormalDocumentsPotok;
                // The source is set before filtering so that FilterDocFormal acts on the new list.
                FilterDocFormal();

                listUnFormalDocumentsPotok = new TeltaRexBindingList<Datum>(listAllDocumentsPotok.Where(x =>
                        methods.listDocType.Where(y => !y.formalized).Select(a => a.id).Contains(x.docTypeId)
                ).ToList());

                bsUnFormalDocs.DataSource = listUnFormalDocumentsPotok;
                FilterDocUnFormal();
            }
        }

        /// <summary>
        /// Two dialogs run in order, user data and then organization data, each followed by its
        /// registration call. The result is true only if both dialogs return OK and the
        /// organization call returns a non-blank value other than "Error". A cancel, a failed step
        /// or an exception gives false.
        /// </summary>
        private bool UserRegistrationEdoPlatforma()
        {
            try
            {
                methods.GetJSONRegUser(out object result);
                dynamic json = result;
                // The conversion from dynamic happens at run time; if it fails, the exception is
                // caught below and the method returns false.
                UserCert userCert = json;

                using (fUserData fRU = new fUserData(userCert))
                {
                    if (fRU.ShowDialog() != DialogResult.OK)
                        return false;
                    else
                    {
                        methods.UserRegistration(userCert, fRU.tockenTeltaRex, out string tokenData);
                        // Replies are matched by their exact text. The already-registered reply is
                        // replaced by "me", and that value is then passed as the token to
                        // organization registration.
                        if (tokenData == "Проблемы с регистрацией. Обратитесь к специалисту")
                            return false;
                        if (tokenData == "Пользователь уже был ранее зарегистрирован.")
                            tokenData = "me";
                        if (string.IsNullOrWhiteSpace(tokenData))
                            return false;
                        
                        methods.GetJSONRegOrg(out result);
                        dynamic jsonOrg = result;
                        OrgCert orgCert = jsonOrg;
                        using (fRegOrganization fRO = new fRegOrganization(orgCert))
                        {
                            if (fRO.ShowDialog() != DialogResult.OK)
                                return false;
                            else
                            {
                                methods.OrgRegistration(orgCert, tokenData, out string orgRes);
                                if (orgRes == "Error" || string.IsNullOrWhiteSpace(orgRes))
                                    return false;
                                else
                                    return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information);
                return false;
            }
        }

        private void bsFormalDocs_CurrentItemChanged(object sender, EventArgs e)
        {
            if (bsFormalDocs.Current == null) return;

            if (bsFormalDocs.Current is ItemDocumentsPlatforma)
            {
                ItemDocumentsPlatforma result = (ItemDocumentsPlatforma)bsFormalDocs.Current;

                // A Platforma status holds ';'-separated parts and only the first is shown: "A;B"
                // is displayed as "A".
                lblDocType.Text = $"Статус в ЭДО: {result.Status.Split(';')[0]}. " +
                    $"Наличие маркированных товаров в документе: {(result.labeledGoods == true ? "Да" : "Нет")}";
            }
            else if (bsFormalDocs.Current is Datum)
            {
                Datum result = (Datum)bsFormalDocs.Current;

                // Here a Potok status is shown whole, while the informal handler below shows only
                // its first ';' part.
                lblDocType.Text = $"Статус в ЭДО: {result.Status}. ";
            }
        }

        private void bsUnFormalDocs_CurrentItemChanged(object sender, EventArgs e)
        {
            if (bsUnFormalDocs.Current == null) return;

            if (bsUnFormalDocs.Current is ItemDocumentsPlatforma)
            {
                ItemDocumentsPlatforma result = (ItemDocumentsPlatforma)bsUnFormalDocs.Current;
                lblStatusUnformal.Text = $"Статус в ЭДО: {result.Status.Split(';')[0]}.";
            }
            else if (bsUnFormalDocs.Current is Datum)
            {
                Datum result = (Datum)bsUnFormalDocs.Current;
                lblStatusUnformal.Text = $"Статус в ЭДО: {result.Status.Split(';')[0]}.";
            }
        }

        /// <summary>
        /// Получение сертификата
        /// </summary>
        private DataTable CertLoad()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            DataTable dt = new DataTable();
            dt.Columns.Add("Name");
            dt.Columns.Add("Thumbprint");
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Enumerator endEnum = store.Certificates.GetEnumerator();
            while (endEnum.MoveNext())
            {
                X509Certificate2 currentCertificate = endEnum.Current;
                if (currentCertificate.SubjectName.Name == null)
                    continue;
                int startIndex = currentCertificate.SubjectName.Name.IndexOf("CN=", 0, StringComparison.InvariantCulture);
                // Certificates whose subject has no "CN=" are skipped.
                if (startIndex == -1)
                {
                    continue;
                }
                startIndex += 3;
                int endIndex = currentCertificate.SubjectName.Name.IndexOf(",", startIndex, StringComparison.InvariantCulture);
                // With no comma after CN, the common name runs to the end of the subject.
                if (endIndex == -1)
                    endIndex = currentCertificate.SubjectName.Name.Length;
                // Only NotAfter is compared with local time, so certificates that are not yet
                // valid are still listed.
                if (currentCertificate.NotAfter > DateTime.Now)
                {
                    dt.Rows.Add(currentCertificate.SubjectName.Name.Substring(startIndex, endIndex - startIndex) + " (" + currentCertificate.NotBefore.ToString("yyyy-MM-dd") + " - " + currentCertificate.NotAfter.ToString("yyyy-MM-dd") + ")", currentCertificate.Thumbprint);
                }
            }
            store.Close();
            return dt;
        }
        #endregion

        private void chbViewAcceptedDocs_CheckedChanged(object sender, EventArgs e)
        {
            // Re-applies the formal-grid filter whenever the accepted-documents checkbox changes.
            FilterDocFormal();
        }
    }
}
