/*
 * Lets the user pick an organization and an object, load the documents stored for that object into
 * the grid, and create, view, delete or send them through the shared ChZMethods instance. The grid
 * is bound to docList, and curObject and curOrganization supply the INN, KPP and FIAS values that
 * CheckData checks and the JSON builders copy. Sending runs CheckData, builds JSON from the XML
 * held in the row's FileData, hands it to methods with a type string, then marks the row sent. The
 * deviation-report path stores a new record, queries, polls, downloads a zip, extracts a CSV,
 * saves it into the record and shows it, saving the status after each step.
 */
using Dadata;
using LormeVan;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.UI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace CylaRen
{
    public partial class fChestnyZnak : Form
    {
        /// <summary>
        /// Created once in the constructor and passed to every child form opened here, so they all
        /// work with the token this form requested.
        /// </summary>
        private ChZMethods methods;
        /// <summary>
        /// Bound to dgvDocuments. It is cleared whenever the organization or object changes, and
        /// btnSelectDoc_Click replaces it with a new instance.
        /// </summary>
        private TeltaRexBindingList<DocumentChZ> docList = new TeltaRexBindingList<DocumentChZ>();
        /// <summary>
        /// Set only through SelectObject. It stays null when the constructor finds no object, which
        /// is why the create, load and withdrawal handlers check it first.
        /// </summary>
        private Object_v3 curObject;
        /// <summary>
        /// Set by SelectOrganization, which runs only from SelectObject with isOrg true or from the
        /// organization picker.
        /// </summary>
        private Organization_v3 curOrganization;
        /// <summary>
        /// Right-click menu for the grid. The constructor adds its single delete item, and
        /// dgvDocuments_MouseDown shows it.
        /// </summary>
        private ContextMenuStrip cmDelete = new ContextMenuStrip();

        public fChestnyZnak(Form mainForm)
        {
            InitializeComponent();

            methods = new ChZMethods();
            // The secondary header reports whether methods already holds a token: red with white
            // text when it is blank, white with black text otherwise. lblCert_Click repeats this
            // after requesting a token.
            khgDocs.ValuesSecondary.Heading = string.IsNullOrWhiteSpace(methods.tocken) ? "Запросите токен авторизации" : "Токен авторизации получен";
            khgDocs.StateCommon.HeaderSecondary.Back.Color1 = string.IsNullOrWhiteSpace(methods.tocken) ? Color.Red : Color.White;
            khgDocs.StateCommon.HeaderSecondary.Back.Color2 = khgDocs.StateCommon.HeaderSecondary.Back.Color1;
            khgDocs.StateCommon.HeaderSecondary.Content.ShortText.Color1 = string.IsNullOrWhiteSpace(methods.tocken) ? Color.White : Color.Black;
            
            // These loads run before TeltaRexData.Objects and TeltaRexData.Organizations are
            // searched below and in SelectObject.
            Organization_v3.GetOrganizations();
            Object_v3.GetObjects();

            // Prefers the active user's ObjectID. When that is 0, the first object with a nonzero
            // Status is taken. If neither matches, no object or organization is selected.
            var objId = CurrentSettings_v2.ActiveUser.ObjectID;
            if (objId != 0)
                curObject = TeltaRexData.Objects.FirstOrDefault(x => x.ID == objId);
            else
                curObject = TeltaRexData.Objects.FirstOrDefault(x => x.Status != 0);
            
            if (curObject != null)
                SelectObject(curObject, true);

            // With column generation off, only the designer's columns appear, each filled from its
            // DataPropertyName on DocumentChZ.
            dgvDocuments.AutoGenerateColumns = false;
            dgvDocuments.DataSource = docList;

            ToolStripMenuItem tsDeleteRow = new ToolStripMenuItem();
            tsDeleteRow.Click += TsDeleteRow_Click;
            tsDeleteRow.Text = "Удалить";
            cmDelete.Items.Add(tsDeleteRow);
        }

        /// <summary>
        /// Deletes only documents whose Status is 0, and only after the user confirms. The record
        /// is kept but its status part is set to -1 and saved, and then the row leaves the bound
        /// list.
        /// </summary>
        private void TsDeleteRow_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvDocuments.CurrentRow == null)
                    return;

                // CurrentRow.Index is used directly as an index into the bound list. This holds
                // because the grid shows the list in its own order.
                IBindingList bl = (IBindingList)dgvDocuments.DataSource;

                if (!(bl[dgvDocuments.CurrentRow.Index] is DocumentChZ row))
                    return;

                if (row.Status != 0)
                {
                    AppLogs.MessageLog("Статус документа не позволяет его удалить", ELogStatus.Information, true);
                    return;
                }

                if (MessageBox.Show("Вы уверены, что хотите удалить документ?",
                    "Удаление документа!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                ApplicationLog.Add($"Пользователь согласился на удаление документа постановки на кран № [{row.DocNumber}]");

                // DateWithStatus has three underscore-separated parts. The first part is kept, the
                // middle one is replaced and the last gets the current time. For example, "A_0_B"
                // becomes "A_-1_<now>".
                var date = row.DateWithStatus.Split('_');
                row.DateWithStatus = $"{date[0]}_{-1}_{DateTime.Now}";
                row.Update();

                bl.Remove(row);
            }
            catch (Exception ex)
            {
                // Any failure is logged without a dialog flag, and the row stays in the list when
                // it happens before Remove.
                AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Shows the object's name, and shows its KPP on the tax button or the placeholder "КПП".
        /// With isOrg true it also looks up the owning organization by OrganizationID and selects
        /// it. The address box ends with obj.AddressCode in both branches, and the FIAS request
        /// button is made visible when that code is blank.
        /// </summary>
        private void SelectObject(Object_v3 obj, bool isOrg)
        {
            curObject = obj;
            ktbObject.Text = obj.DisplayName;

            bsaObjectTaxNumber.Text = string.IsNullOrWhiteSpace(obj.TaxNumber) ? "КПП" : obj.TaxNumber;

            if(isOrg)
            {
                var org = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == obj.OrganizationID);
                SelectOrganization(org);

                // A 10-character INN selects the KPP display branch. Any other length fills the
                // address box.
                if (org.IdentityNumber?.Length == 10)
                    bsaObjectTaxNumber.Text = string.IsNullOrWhiteSpace(obj.TaxNumber) ? "КПП" : obj.TaxNumber;
                else
                    ktbAddressCode.Text = obj.AddressCode;
            }

            ktbAddressCode.Text = obj.AddressCode;

            if (string.IsNullOrWhiteSpace(obj.AddressCode))
                bsaGetAddressCode.Visible = true;
        }

        /// <summary>
        /// Shows the organization's name, and shows its INN on the button or the placeholder "ИНН"
        /// when the INN is blank.
        /// </summary>
        private void SelectOrganization(Organization_v3 org)
        {
            curOrganization = org;
            ktbOrganization.Text = org.DisplayName;

            bsaIdentityNumber.Text = string.IsNullOrWhiteSpace(org.IdentityNumber) ? "ИНН" : org.IdentityNumber;
        }

        /// <summary>
        /// Returns the string unchanged and paints the label black, or returns "Не указано!" and
        /// paints it red when the string is null or whitespace. For example, "  " becomes "Не
        /// указано!" with a red label.
        /// </summary>
        private string DataIsEmpty(string str, Label lbl)
        {
            lbl.ForeColor = string.IsNullOrWhiteSpace(str) ? Color.Red : Color.Black;

            return string.IsNullOrWhiteSpace(str) ? "Не указано!" : str;
        }

        /// <summary>
        /// Opens the dictionary in organization mode and takes only the first selected item. The
        /// document list is cleared because it belonged to the earlier selection. The current
        /// object is left as it was.
        /// </summary>
        private void lblOrgTxt_Click(object sender, EventArgs e)
        {
            using (FDictionary fOrg = new FDictionary("", "", false))
            {
                fOrg.TypeData = (int)ECodeDataType.Organizations;
                fOrg.TypeChange = (int)ECodeDataType.Organizations;
                if (fOrg.ShowDialog(this) != DialogResult.OK)
                    return;

                if (!(fOrg.selectedItems[0] is Organization_v3 newItem))
                    return;

                docList.Clear();
                SelectOrganization(newItem);
            }
        }

        /// <summary>
        /// Opens the dictionary listing objects. SelectObject gets isOrg false, so the current
        /// organization is kept even when the new object belongs to another one.
        /// </summary>
        private void lblObjeText_Click(object sender, EventArgs e)
        {
            using (FDictionary fObj = new FDictionary("", "", false))
            {
                fObj.TypeData = (int)ECodeDataType.Objects;
                fObj.TypeChange = (int)ECodeDataType.Organizations;
                if (fObj.ShowDialog(this) != DialogResult.OK)
                    return;

                if (!(fObj.selectedItems[0] is Object_v3 newItem))
                    return;

                docList.Clear();
                SelectObject(newItem, false);
            }
        }

        /// <summary>
        /// Passes the shared methods so the check form uses the same token as this form.
        /// </summary>
        private void btnExcisesInfo_Click(object sender, EventArgs e)
        {
            var fCheckExcises = new fCheckExcises(methods);
            fCheckExcises.ShowDialog();
        }

        /// <summary>
        /// When GetTocken reports failure, the header is left as it was. Otherwise it is redrawn
        /// from the current token using the constructor's rules.
        /// </summary>
        private void lblCert_Click(object sender, EventArgs e)
        {
            if (!methods.GetTocken()) return;

            khgDocs.ValuesSecondary.Heading = string.IsNullOrWhiteSpace(methods.tocken) ? "Запросите токен авторизации" : "Токен авторизации получен";
            khgDocs.StateCommon.HeaderSecondary.Back.Color1 = string.IsNullOrWhiteSpace(methods.tocken) ? Color.Red : Color.White;
            khgDocs.StateCommon.HeaderSecondary.Back.Color2 = khgDocs.StateCommon.HeaderSecondary.Back.Color1;
            khgDocs.StateCommon.HeaderSecondary.Content.ShortText.Color1 = string.IsNullOrWhiteSpace(methods.tocken) ? Color.White : Color.Black;
        }

        /// <summary>
        /// Opens the editor with operation type 1000 for the current object. Only a dialog result
        /// of OK adds the editor's doc to the grid.
        /// </summary>
        private void btnCreateDoc_Click(object sender, EventArgs e)
        {
            if (curObject == null)
            {
                AppLogs.MessageLog("Объект не выбран. Продолжение невозможно", ELogStatus.Information, true);
                return;
            }

            AppLogs.MessageLog("Создание документа постановки на кран", ELogStatus.Information, false);

            var fWriteOffExcise = new fWriteOffExcise(methods, curObject.ID, 1000);
            if (fWriteOffExcise.ShowDialog() != DialogResult.OK)
                return;

            docList.Add(fWriteOffExcise.doc);

            AppLogs.MessageLog($"Документ постановки на кран № [{fWriteOffExcise.doc.DocNumber}] создан", ELogStatus.Information, false);
        }

        /// <summary>
        /// Chooses a viewer by the row's OperType. Types other than 1000, 1001 and 1004 do nothing.
        /// </summary>
        private void btnViewDoc_Click(object sender, EventArgs e)
        {
            if (dgvDocuments.CurrentRow == null) return;

            IBindingList bl = (IBindingList)dgvDocuments.DataSource;

            if (!(bl[dgvDocuments.CurrentRow.Index] is DocumentChZ row))
                return;

            switch (row.OperType)
            {
                case 1000:
                    {
                        OpenDocBeerTapOn(row);
                        break;
                    }
                case 1001:
                    {
                        OpenDocWithDravalTurnover(row);
                        break;
                    }
                case 1004:
                    {
                        OpenDocQueryViolation(row);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Reopens the editor with the stored row and operation type 1000. The object ID comes from
        /// the current selection, not from the row, and the dialog result is ignored.
        /// </summary>
        private void OpenDocBeerTapOn(DocumentChZ row)
        {
            var fWriteOffExcise = new fWriteOffExcise(methods, curObject.ID, 1000);
            fWriteOffExcise.doc = row;
            fWriteOffExcise.ShowDialog();
        }

        /// <summary>
        /// Same as OpenDocBeerTapOn, but with operation type 1001.
        /// </summary>
        private void OpenDocWithDravalTurnover(DocumentChZ row)
        {
            var fWriteOffExcise = new fWriteOffExcise(methods, curObject.ID, 1001);
            fWriteOffExcise.doc = row;
            fWriteOffExcise.ShowDialog();
        }

        /// <summary>
        /// Only status 5 shows anything. That is the status SendViolation saves together with the
        /// CSV text, and FileData is decoded with Encoding.Default, matching how that text was
        /// stored.
        /// </summary>
        private void OpenDocQueryViolation(DocumentChZ row)
        {
            switch (row.Status)
            {
                case 5:
                    {
                        var result = System.Text.Encoding.Default.GetString(row.FileData);
                        OpenCsvString(result);
                        return;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the old list first, then binds the list returned for the current object.
        /// DataSource must be reassigned because SelectDoc returns a new instance.
        /// </summary>
        private void btnSelectDoc_Click(object sender, EventArgs e)
        {
            if (curObject == null)
            {
                AppLogs.MessageLog("Объект не выбран. Продолжение невозможно", ELogStatus.Information, true);
                return;
            }

            docList?.Clear();
            
            docList = DocsChZ.SelectDoc(curObject.ID);

            dgvDocuments.DataSource = docList;
        }

        /// <summary>
        /// Checks the INN length rules before sending. The INN is required. With 10 characters the
        /// object's KPP is required, with 12 its FIAS code is required, and any other length is
        /// rejected. For example, an 11-character INN fails with the "Неверно заполнен" message.
        /// </summary>
        private bool CheckData()
        {
            if (string.IsNullOrWhiteSpace(curOrganization.IdentityNumber))
            {
                AppLogs.MessageLog("Не заполнен ИНН организации! Продолжение невозможно", ELogStatus.Information, true);
                return false;
            }

            if(curOrganization.IdentityNumber.Length == 10)
            {
                if (string.IsNullOrWhiteSpace(curObject.TaxNumber))
                {
                    AppLogs.MessageLog("Не заполнен КПП объекта! Продолжение невозможно", ELogStatus.Information, true);
                    return false;
                }
            }
            else if (curOrganization.IdentityNumber.Length != 10 
                    && curOrganization.IdentityNumber.Length != 12)
            {
                AppLogs.MessageLog("Неверно заполнен ИНН организации! Продолжение невозможно", ELogStatus.Information, true);
                return false;
            }

            if (curOrganization.IdentityNumber.Length == 12
                && string.IsNullOrWhiteSpace(curObject.AddressCode))
            {
                AppLogs.MessageLog("Не заполнен ФИАС ИД объекта! Продолжение невозможно", ELogStatus.Information, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the selected document. The flow is: check data, build JSON by OperType, set the
        /// document type, call SendDoc and CreateDoc on methods, then save status 1. For type 1000
        /// it also records each sent code.
        /// </summary>
        private void btnSign_Click(object sender, EventArgs e)
        {
            if (dgvDocuments.CurrentRow == null) return;

            if (!CheckData()) return;

            IBindingList bl = (IBindingList)dgvDocuments.DataSource;

            if (!(bl[dgvDocuments.CurrentRow.Index] is DocumentChZ row))
                return;

            // Status 1 is the value this method saves after a successful send, so it marks a
            // repeat send and needs confirmation.
            if (row.Status == 1)
            {
                if (MessageBox.Show("Вы уверены, что хотите отправить документ повторно?",
                                    "Повторная отправка!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                if (MessageBox.Show("Вы уверены, что хотите отправить документ повторно?",
                                    "Повторная отправка!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                ApplicationLog.Add($"Пользователь согласился на повторную отправку документа постановки на кран № [{row.DocNumber}] в ГИС МТ");
            }

            string json = string.Empty;
            var listWrite = new TeltaRexBindingList<WriteBeer>();
            // Defaults to "beer". For type 1001 the group is replaced with the one read from the
            // document.
            string productGroup = "beer";
            switch (row.OperType)
            {
                case 1000:
                    json = BeerTapJSON(row, out listWrite);
                    break;
                case 1001:
                    json = WithDravalTurnoverJSON(row, out productGroup);
                    break;
                default:
                    break;
            }

            // An OperType with no JSON builder leaves json empty and stops here.
            if (string.IsNullOrWhiteSpace(json))
            {
                AppLogs.MessageLog("Ошибка формирования JSON документа. Продолжение невозможно", ELogStatus.Error, true);
                return;
            }

            var document = new CreateDoc();
            document.doc = json;
            switch (row.OperType)
            {
                case 1000:
                    document.type = "CONNECT_TAP";
                    break;
                case 1001:
                    document.type = "LK_RECEIPT";
                    break;
                default:
                    break;
            }
            // The JSON goes to methods before SendDoc and CreateDoc run. An empty response from
            // CreateDoc stops the method before the row's status changes.
            methods.document = document;
            methods.SendDoc();

            string response = methods.CreateDoc(productGroup);
            AppLogs.MessageLog($"Ответ ГИС МТ на документ [Постановка на кран]:\n {response}", ELogStatus.Information, false);

            if (string.IsNullOrWhiteSpace(response))
            {
                AppLogs.MessageLog("Отправка документа завершилась с ошибкой. Подробности в лог-файле", ELogStatus.Error, true);
                return;
            }

            // Saves status 1 using the same three-part format as the delete handler, for example
            // "A_0_B" becomes "A_1_<now>". Refresh redraws the grid with the new status.
            var data = row.DateWithStatus.Split('_');
            row.DateWithStatus = $"{data[0]}_{1}_{DateTime.Now}";
            row.Update();

            dgvDocuments.Refresh();

            // Only type 1000 updates local records. Each code from listWrite is stored as
            // PlacedAtCheckout for the current object, with zero and empty values for the
            // remaining arguments.
            switch (row.OperType)
            {
                case 1000:
                    {
                        foreach (var item in listWrite)
                        {
                            AppLogs.MessageLog($"Марка [{item.Cis}]. Изменён статус на [{13}] - [Отправлено в ЧЗ]", ELogStatus.Information, false);

                            Excises.AddExcise(item.Cis, EStatusExcise.PlacedAtCheckout, curObject.ID, item.GoodID, decimal.Zero, "", "", 0);
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads FileData as XML serialized from a TeltaRexBindingList&lt;WriteBeer&gt;. Dates are
        /// parsed with Convert.ToDateTime, which uses the current culture, and rewritten as
        /// yyyy-MM-dd. The expiration date is sent only when IsSendExpirationDateBeerTapChZ is set
        /// and is nulled otherwise. A parse failure here throws out of btnSign_Click.
        /// </summary>
        private string BeerTapJSON(DocumentChZ doc, out TeltaRexBindingList<WriteBeer> listWrite)
        {
            listWrite = new TeltaRexBindingList<WriteBeer>();

            var result = System.Text.Encoding.Default.GetString(doc.FileData);

            XmlDocument _xd = new XmlDocument();
            _xd.LoadXml(result);

            using (XmlReader reader = XmlReader.Create(new StringReader(_xd.InnerXml)))
            {
                listWrite = (TeltaRexBindingList<WriteBeer>)new System.Xml.Serialization.XmlSerializer(typeof(TeltaRexBindingList<WriteBeer>)).Deserialize(reader);
            }
            foreach (var line in listWrite)
            {
                var date = Convert.ToDateTime(line.ExpirationDate);
                line.ExpirationDate = CurrentSettings_v2.IsSendExpirationDateBeerTapChZ ? (date).ToString("yyyy-MM-dd") : null;

                date = Convert.ToDateTime(line.ConnectDate);
                line.ConnectDate = (date).ToString("yyyy-MM-dd");
            }
            var connect = new ConnectedTap()
            {
                codes = listWrite,
                participantInn = curOrganization.IdentityNumber
            };

            // An organization with a 10-character INN is identified by the object's KPP. Any other
            // length uses the object's FIAS code instead.
            if (curOrganization.IdentityNumber.Length == 10)
                connect.participantKpp = curObject.TaxNumber;
            else
                connect.fiasId = curObject.AddressCode;

            var json = JsonConvert.SerializeObject(connect);

            return json;
        }

        /// <summary>
        /// Deserializes FileData as one WithDravalTurnoverDocument and serializes the same object
        /// to JSON. Its ProductGroup is returned for the CreateDoc call.
        /// </summary>
        private string WithDravalTurnoverJSON(DocumentChZ doc, out string productGroup)
        {
            var result = System.Text.Encoding.Default.GetString(doc.FileData);

            XmlDocument _xd = new XmlDocument();
            _xd.LoadXml(result);

            var dravalTurnover = new WithDravalTurnoverDocument();

            using (XmlReader reader = XmlReader.Create(new StringReader(_xd.InnerXml)))
            {
                dravalTurnover = (WithDravalTurnoverDocument)new System.Xml.Serialization
                    .XmlSerializer(typeof(WithDravalTurnoverDocument)).Deserialize(reader);
            }

            productGroup = dravalTurnover.ProductGroup;

            var json = JsonConvert.SerializeObject(dravalTurnover);

            return json;
        }

        /// <summary>
        /// When the object already has a FIAS code, overwriting it needs confirmation. A blank
        /// result leaves the object unchanged. Otherwise the new code is saved, and the edit is
        /// cancelled when Update returns false and committed when it succeeds.
        /// </summary>
        private void lblObjFIAS_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(curObject.AddressCode))
            {
                if (MessageBox.Show("У вас уже заполнен ФИАС ИД. Вы точно хотите запросить заново по ИНН (а не по адресу торговой точки)?",
                    "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                
                ApplicationLog.Add("Пользователь согласился на перезапрос ФИАС ИД");
            }

            if (!GetFiasID()) return;

            if (string.IsNullOrWhiteSpace(ktbAddressCode.Text)) return;

            ApplicationLog.Add($"Выполнен запрос ФИАС ИД. Значение [" +
                              $"{curObject.AddressCode}" + "] изменено на [" +
                              $"{ktbAddressCode.Text}" + "]");

            curObject.BeginEdit();
            curObject.AddressCode = ktbAddressCode.Text;

            if (!curObject.Update())
                curObject.CancelEdit();
            else
                curObject.EndEdit();
        }

        /// <summary>
        /// Asks for confirmation, then looks up the party by the organization's INN using the
        /// Dadata token from settings. The fias_id of the first suggestion's address goes into the
        /// box and may be null. True only means a suggestion was found.
        /// </summary>
        private bool GetFiasID()
        {
            if (MessageBox.Show("Вы действительно хотите запросить ФИАС ИД?", "Внимание!", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;

            SuggestClient api = new SuggestClient(CurrentSettings_v2.ApiTokenDadata);
            var response = api.FindParty(curOrganization.IdentityNumber);

            if (response == null || response.suggestions.Count == 0) return false;

            var suggestion = response.suggestions[0];

            if (suggestion == null) return false;

            ktbAddressCode.Text = suggestion.data.address?.data?.fias_id;

            return true;
        }

        /// <summary>
        /// Only violation is passed to the dialog, so param is serialized exactly as constructed
        /// here.
        /// </summary>
        private void kcmiRejectReceipts_Click(object sender, EventArgs e)
        {
            var violation = new Violation();
            var param = new ParametrsViolation();

            var fParametrsViolation = new FParametrsViolation();
            fParametrsViolation.violation = violation;

            if (fParametrsViolation.ShowDialog() != DialogResult.OK)
                return;

            // The wait window covers the network calls. SendViolation closes it before reading the
            // CSV, and it is closed again here.
            WaitPlease.ShowAsync("");

            violation.parametrs = JsonConvert.SerializeObject(param);

            SendViolation(violation);

            WaitPlease.Close();
        }

        /// <summary>
        /// Stores a type-1004 record first, then saves status 3 after the query is accepted, 4
        /// after the report completes, and 5 with the CSV text. Any failed step returns at once,
        /// leaving the record at the last saved status. Response holds the request JSON at first,
        /// then the query and result IDs.
        /// </summary>
        private void SendViolation(Violation violation)
        {
            var violationIDs = new ViolationIDs();

            var doc = new DocumentChZ()
            {
                OperType = 1004,
                ObjectID = curObject.ID,
                DateWithStatus = $"{DateTime.Now}_{0}_{DateTime.Now}",
                Response = Serializing_v2.ToSerializeJson(violation, Newtonsoft.Json.Formatting.Indented)
            };

            // No request is sent unless the local record was added.
            if (!doc.Add()) return;

            if (!SendQueryViolation(violation, out ReportViolation rep)) return;

            doc.DateWithStatus =
                $"{doc.DateWithStatus.Split('_')[0]}_{3}_{DateTime.Now}";

            violationIDs.QueryID = rep.Id;
            doc.Response =
                Serializing_v2.ToSerializeJson(violationIDs, Newtonsoft.Json.Formatting.Indented);

            if (!doc.Update()) return;

            if (!GetStatusQueryViolation(rep, violation, out string i)) return;

            violationIDs.ResultID = i;
            doc.Response =
                Serializing_v2.ToSerializeJson(violationIDs, Newtonsoft.Json.Formatting.Indented);

            doc.DateWithStatus =
                $"{doc.DateWithStatus.Split('_')[0]}_{4}_{DateTime.Now}";

            if (!doc.Update()) return;

            if (!GetFileQueryViolation(i, out string fileCsvPath)) return;

            WaitPlease.Close();

            // The CSV is read as UTF-8 but stored with Encoding.Default. OpenDocQueryViolation
            // decodes it the same way later.
            using (StreamReader sr = new StreamReader(fileCsvPath, System.Text.Encoding.UTF8))
            {
                doc.FileData = System.Text.Encoding.Default.GetBytes(sr.ReadToEnd());
            }

            doc.DateWithStatus =
                $"{doc.DateWithStatus.Split('_')[0]}_{5}_{DateTime.Now}";

            if (!doc.Update()) return;

            OpenCsvFile(fileCsvPath);
        }

        /// <summary>
        /// Returns false when the reply is blank or deserializes to null. Otherwise rep holds the
        /// parsed report and its Id is used for polling.
        /// </summary>
        private bool SendQueryViolation(Violation violation, out ReportViolation rep)
        {
            rep = null;

            var result = methods.SendQueryViolation(violation);

            if (string.IsNullOrWhiteSpace(result)) return false;

            rep = JsonConvert.DeserializeObject<ReportViolation>(result);

            if (rep == null) return false;

            return true;
        }

        /// <summary>
        /// After the polling loop below, the report's id is used to request its file list. The id
        /// of the first list entry replaces it and is returned for the download.
        /// </summary>
        private bool GetStatusQueryViolation(ReportViolation rep, Violation violation, out string id)
        {
            id = string.Empty;

            // Polls the report status every 10 seconds, at most 30 times, and exits on COMPLETED or
            // on a response that deserializes to null; a report not COMPLETED by the last poll
            // leaves id empty, so false is returned. The call blocks the calling thread, which is
            // the UI thread here, for up to five minutes.
            for (int attempt = 0; attempt < 30; attempt++)
            {
                var res = methods.GetStatusQueryViolation(rep.Id, violation.productGroupCode);

                var resAnother = JsonConvert.DeserializeObject<dynamic>(res);

                if (resAnother == null)
                    return false;

                if (resAnother.currentStatus == Status.COMPLETED)
                {
                    id = resAnother.id;

                    break;
                }

                System.Threading.Thread.Sleep(10000);
            }

            if (id == string.Empty) return false;

            var resultList = methods.GetIDFileQueryViolation(id);

            var qwe = JsonConvert.DeserializeObject<dynamic>(resultList);

            id = qwe.list[0].id;

            if (id == string.Empty) return false;

            return true;
        }

        /// <summary>
        /// Deletes any earlier Extracted folder in the temp directory so ExtractToDirectory does
        /// not fail on existing files. The first *.csv found is returned. A zip with no CSV gives
        /// false.
        /// </summary>
        private bool GetFileQueryViolation(string id, out string csvFilePath)
        {
            csvFilePath = string.Empty;

            string zipFilePath = methods.GetFileQueryViolation(id);

            string extractFolder = Path.Combine(Path.GetTempPath(), "Extracted");
            if (Directory.Exists(extractFolder))
                Directory.Delete(extractFolder, true);
            ZipFile.ExtractToDirectory(zipFilePath, extractFolder);
            string[] csvFiles = Directory.GetFiles(extractFolder, "*.csv");

            if (csvFiles.Length == 0)
                return false;

            csvFilePath = csvFiles[0];

            return true;
        }

        /// <summary>
        /// Parses the file with a header row, comma delimiter and CsvRecordMap, skipping blank
        /// lines. Any error is shown in a message box instead of being thrown.
        /// </summary>
        private void OpenCsvFile(string csvFilePath)
        {
            try
            {
                TeltaRexBindingList<CsvRecord> records = new TeltaRexBindingList<CsvRecord>();
                using (var reader = new StreamReader(csvFilePath))
                using (var csv = new CsvHelper.CsvReader(reader,
                    new CsvHelper.Configuration.Configuration(System.Globalization.CultureInfo.InvariantCulture)
                    {
                        HasHeaderRecord = true,
                        Delimiter = ",",
                        IgnoreBlankLines = true
                    }))
                {
                    csv.Configuration.RegisterClassMap<CsvRecordMap>();
                    records = new TeltaRexBindingList<CsvRecord>(csv.GetRecords<CsvRecord>().ToList());
                }

                OpenCsv(records);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка при загрузке CSV-файла: " + ex.Message);
            }
        }

        /// <summary>
        /// Uses the same parsing settings as OpenCsvFile, but reads text stored in the database
        /// rather than a file.
        /// </summary>
        private void OpenCsvString(string csvString)
        {
            try
            {
                TeltaRexBindingList<CsvRecord> records = new TeltaRexBindingList<CsvRecord>();
                using (var reader = new StringReader(csvString))
                using (var csv = new CsvHelper.CsvReader(reader,
                    new CsvHelper.Configuration.Configuration(System.Globalization.CultureInfo.InvariantCulture)
                    {
                        HasHeaderRecord = true,
                        Delimiter = ",",
                        IgnoreBlankLines = true
                    }))
                {
                    csv.Configuration.RegisterClassMap<CsvRecordMap>();
                    records = new TeltaRexBindingList<CsvRecord>(csv.GetRecords<CsvRecord>().ToList());
                }

                OpenCsv(records);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка при загрузке CSV-файла: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a modal window in code with a read-only-style grid bound to the records. The
        /// window blocks until the user closes it.
        /// </summary>
        private void OpenCsv(TeltaRexBindingList<CsvRecord> csvRecords)
        {
            Form csvForm = new Form();
            csvForm.Text = "Просмотр отклонений по чекам";
            csvForm.Icon = this.Icon;

            LormeVan.UI.Components.TeltaRexDataGridView dataGridView = new LormeVan.UI.Components.TeltaRexDataGridView();
            dataGridView.DataSource = csvRecords;
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.RowHeadersVisible = false;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;

            csvForm.Controls.Add(dataGridView);
            csvForm.ShowDialog();
        }

        /// <summary>
        /// A right-click on a row makes it the current row, so TsDeleteRow_Click acts on the
        /// clicked row, then shows the delete menu at the cursor.
        /// </summary>
        private void dgvDocuments_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            var hit = dgvDocuments.HitTest(e.X, e.Y);

            if (hit.RowIndex >= 0)
            {
                dgvDocuments.CurrentCell = dgvDocuments.Rows[hit.RowIndex].Cells[hit.ColumnIndex];

                dgvDocuments.Rows[hit.RowIndex].Selected = true;

                cmDelete.Show(Control.MousePosition);
            }
        }

        /// <summary>
        /// Fills the withdrawal document with the current object's FIAS code and KPP and the
        /// organization's INN before the editor opens with type 1001. Only OK adds the result to
        /// the grid.
        /// </summary>
        private void kcmWithDravalTurnover_Click(object sender, EventArgs e)
        {
            if (curObject == null)
            {
                AppLogs.MessageLog("Объект не выбран. Продолжение невозможно", ELogStatus.Information, true);
                return;
            }

            var fWriteOffExcise = new fWriteOffExcise(methods, curObject.ID, 1001);

            fWriteOffExcise.dravalTurnover.FiasId = curObject.AddressCode;
            fWriteOffExcise.dravalTurnover.Inn = curOrganization.IdentityNumber;
            fWriteOffExcise.dravalTurnover.Kpp = curObject.TaxNumber;

            if (fWriteOffExcise.ShowDialog() != DialogResult.OK)
                return;

            docList.Add(fWriteOffExcise.doc);
        }
    }
}
