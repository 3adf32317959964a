using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using CylaRen.Models.by_SchemsDoc;
using CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CylaRen
{
    /// <summary>
    /// Входящий документ ЭДО: строки документа (УПД - XML, белорусская накладная - JSON оператора) с товарами,
    /// найденными в справочнике (ViewDocModel). «Принять» заводит новые товары, обновляет найденные, по УПД делает
    /// приход от его продавца (Purchase) и записывает документ в EDODocs как принятый (statusNew) с номером прихода;
    /// «Отклонить» записывает его как отклонённый, без прихода.
    /// </summary>
    public class fOpenDoc : Form
    {
        readonly XmlDocument xmlDocument;
        readonly int baseDocNumber;
        readonly string typeDoc;
        readonly int prStatus;
        readonly int idDoc;
        readonly string numDoc;
        readonly Form mainForm;
        readonly string json;
        readonly EdoSetings edoset;

        readonly DataGridView dgvGoods = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        readonly Label lblDoc = new Label { Dock = DockStyle.Top, Height = 28 };

        public List<ViewDocModel> Rows { get; } = new List<ViewDocModel>();
        public Файл Upd { get; private set; }

        /// <summary>Номер документа программы, созданного по входящему (0 - не создан).</summary>
        public int docNumberNew;
        /// <summary>Состояние документа в базе после окна (EDODocs.StatusInt).</summary>
        public int statusNew;

        public fOpenDoc(XmlDocument xmlDocument, int baseDocNumber, string typeDoc, int prStatus, int idDoc, string numDoc, Form mainForm, string json, EdoSetings edoset)
        {
            this.xmlDocument = xmlDocument;
            this.baseDocNumber = baseDocNumber;
            this.typeDoc = typeDoc;
            this.prStatus = prStatus;
            this.idDoc = idDoc;
            this.numDoc = numDoc;
            this.mainForm = mainForm;
            this.json = json;
            this.edoset = edoset ?? new EdoSetings();
            statusNew = prStatus;

            Text = "Входящий документ " + numDoc;
            Name = "fOpenDoc";
            StartPosition = FormStartPosition.CenterParent;
            Width = 1100;
            Height = 600;
            foreach (var c in new[] { ("NameFromDoc", "Наименование в документе"), ("GoodName", "Товар в справочнике"), ("Quantity", "Количество"), ("PriceIn", "Цена"), ("SumPriceInNDS", "Сумма с НДС"), ("VATInValue", "НДС"), ("GTIN", "GTIN") })
                dgvGoods.Columns.Add(new DataGridViewTextBoxColumn { Name = c.Item1, DataPropertyName = c.Item1 == "GoodName" ? "" : c.Item1, HeaderText = c.Item2, ReadOnly = c.Item1 != "Quantity" && c.Item1 != "PriceIn" });
            dgvGoods.CellFormatting += (s, e) =>
            {
                if (e.RowIndex >= 0 && dgvGoods.Columns[e.ColumnIndex].Name == "GoodName")
                {
                    var row = Rows[e.RowIndex];
                    e.Value = row.Good == null || row.Good.ID == 0 ? "(новый товар)" : row.Good.DisplayName;
                }
            };
            var btnAccept = new Button { Text = "Принять", Width = 160, Height = 34 };
            var btnCancel = new Button { Text = "Отмена", Width = 160, Height = 34, DialogResult = DialogResult.Cancel };
            btnAccept.Click += (s, e) => { if (Accept()) DialogResult = DialogResult.OK; };
            btnAccept.Enabled = prStatus <= 2;
            var btnReject = new Button { Text = "Отклонить", Width = 160, Height = 34, Enabled = btnAccept.Enabled };
            btnReject.Click += (s, e) => Reject();
            var flp = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 42, FlowDirection = FlowDirection.RightToLeft };
            flp.Controls.Add(btnCancel);
            flp.Controls.Add(btnAccept);
            flp.Controls.Add(btnReject);
            Controls.Add(dgvGoods);
            Controls.Add(lblDoc);
            Controls.Add(flp);
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Разбор документа в строки: УПД из XML или товары белорусского документа из JSON. false - документ не
        /// разобран (причина в журнале).
        /// </summary>
        public bool SerializeDoc()
        {
            try
            {
                if (xmlDocument != null)
                {
                    using (var reader = new StringReader(xmlDocument.OuterXml))
                        Upd = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(reader);
                    foreach (var svedTov in Upd?.Документ?.ТаблСчФакт?.СведТов ?? new ФайлДокументТаблСчФактСведТов[0])
                        AddRow(new ViewDocModel { ON_NSCHFDOPPR_SvedTov = svedTov });
                    var sf = Upd?.Документ?.СвСчФакт;
                    lblDoc.Text = $"{typeDoc} № {sf?.НомерДок} от {sf?.ДатаДок}";
                }
                else if (!string.IsNullOrWhiteSpace(json))
                {
                    var root = JToken.Parse(json);
                    foreach (var item in root.SelectTokens("$..[?(@.fullName)]"))
                    {
                        if (item["quantityDespatch"] != null)
                            AddRow(new ViewDocModel { msgEwaybillProduct = item.ToObject<MsgEwaybillProductList>() });
                        else
                            AddRow(new ViewDocModel { einvoiceItem = item.ToObject<EinvoiceItemList>() });
                    }
                    var number = root.SelectToken("$..documentNumber");
                    lblDoc.Text = $"{typeDoc} № {number}";
                    Text = "Входящий документ " + number;
                }
                dgvGoods.DataSource = Rows;
                return Rows.Count > 0;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [fOpenDoc.SerializeDoc]");
                return false;
            }
        }

        void AddRow(ViewDocModel row)
        {
            row.edoset = edoset;
            row.GeRow();
            Rows.Add(row);
        }

        /// <summary>
        /// Новые товары заводятся в справочник, найденные обновляются; документ отмечается в EDODocs как принятый.
        /// </summary>
        public bool Accept()
        {
            // As fOpenXML.BtnApprove_Click: only a new (0) or refused (2) document is saved; any other status (a document already
            // accepted) closes the window as accepted, with no goods and no second purchase. "Открыть как новый" reopens it as new.
            if (prStatus != 0 && prStatus != 2)
            {
                AppLogs.MessageLog("Окно просмотра УПД закрыто. Текущий статус не позволяет сохранить в базу данных.", ELogStatus.Information, false);
                statusNew = (int)EnumsEDO.StatusBaseDoc.SigningApproved;
                return true;
            }
            try
            {
                foreach (var row in Rows)
                {
                    if (row.Good.ID == 0)
                        row.GoodAdd();
                    else
                        row.GoodUpdate();
                }
                bool purchase = Upd != null;
                statusNew = (int)EnumsEDO.StatusBaseDoc.SigningApproved;
                docNumberNew = purchase ? Purchase() : baseDocNumber;
                if (purchase && docNumberNew == 0)
                    return false;
                if (idDoc != 0)
                    DBManagerEDO.AddUpdateDoc(idDoc, statusNew, docNumberNew);
                // As fOpenXML.BtnApprove_Click: the purchase draft opens in the operations window, a page of the main window.
                if (purchase)
                {
                    var fOpData = new LormeVan.UI.FOperations(CurrentSettings_v2.dsGlobalData, 1, null, mainForm) { Tag = $"1{docNumberNew}{CurrentSettings_v2.EDOObject.ID}", Text = $"Редакция документа №{docNumberNew} (Прихода)", DocStatus = 2 };
                    fOpData.opData.CurrentDoc = docNumberNew;
                    fOpData.opData.TypeOperation = 1;
                    fOpData.opData.Object = new Object_v3 { ID = CurrentSettings_v2.EDOObject.ID };
                    if (!fOpData.IsCheckStart)
                    {
                        AppLogs.MessageLog("Не удаётся загрузить данные. Проверьте соединение с базой данных.", ELogStatus.Information, true);
                        fOpData.Dispose();
                    }
                    else if (mainForm is LormeVan.FMain_v2 main)
                    {
                        fOpData.TopLevel = false;
                        fOpData.FormBorderStyle = FormBorderStyle.None;
                        fOpData.Dock = DockStyle.Fill;
                        fOpData.Visible = true;
                        main.ShowPage(fOpData);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [fOpenDoc.Accept]");
                return false;
            }
        }

        /// <summary>
        /// Отказ, как fOpenXML.BtnReject_Click: после вопроса документ отмечается в EDODocs как отклонённый (2), без товаров и прихода.
        /// </summary>
        void Reject()
        {
            if (MessageBox.Show("Вы действительно хотите отклонить документ", "Внимание!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return;
            AppLogs.MessageLog("Нажата кнопка отклонения документа", ELogStatus.Information, false);
            statusNew = 2;
            if (idDoc != 0)
                DBManagerEDO.AddUpdateDoc(idDoc, statusNew, baseDocNumber);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Приход по принятому УПД, как его делает fOpenXML.BtnApprove_Click: продавец найден по ИНН и КПП или
        /// заведён поставщиком, строки (ViewDocModel.OperationAdd) - черновик с примечанием "ЭДО\ид\номер".
        /// Возвращает номер прихода (0 - не создан).
        /// </summary>
        int Purchase()
        {
            var seller = Upd.Документ.СвСчФакт.СвПрод[0];
            var org = seller.ИдСв.Item as УчастникТипИдСвСвЮЛУч;
            var ip = seller.ИдСв.Item as УчастникТипИдСвСвИП;
            var rf = seller.Адрес?.Item as АдрРФТип;
            string address = rf != null ? $"Адрес. Индекс: {rf.Индекс}, Код региона: {rf.КодРегион}, Район: {rf.Район}, Город: {rf.Город}, Улица: {rf.Улица}, Дом: {rf.Дом}, Корпус: {rf.Корпус}"
                : (seller.Адрес?.Item as АдрИнфТип)?.АдрТекст ?? string.Empty;
            var supplier = new Partner_v3 { DisplayName = org?.НаимОрг ?? $"{ip?.ФИО?.Фамилия} {ip?.ФИО?.Имя} {ip?.ФИО?.Отчество}", IdentityNumber = org?.ИННЮЛ ?? ip?.ИННФЛ,
                TaxNumber = org?.КПП ?? string.Empty, Address = address, AddressBusiness = address, TypeID = 2 };
            supplier.PrintName = supplier.DisplayName;
            var found = TeltaRexData.Partners.FirstOrDefault(p => p.IdentityNumber == supplier.IdentityNumber && p.TaxNumber == supplier.TaxNumber);
            if (found != null)
                supplier = found;
            else
            {
                supplier.GroupID = LormeVan.TeltaRex.Modules.EDO_Platforma.DataBaseEdoManager.GetGroupID("PartnersGroups", "ЭДО");
                if (!supplier.Add("TeltaRex ЭДО")) return 0;
            }

            var objectEdo = CurrentSettings_v2.EDOObject;
            int number = Operations.MaxDocNumber(objectEdo.ID, (int)ECodeOperationType.Purchase);
            foreach (var row in Rows)
            {
                row.OperNumber = number;
                row.OperNote = $"ЭДО\\{idDoc}\\{numDoc}";
                if (!row.OperationAdd(supplier)) return 0;
            }

            AppLogs.MessageLog($"Черновик документа прихода № {number} был создан. Номер документа ЭДО: {numDoc}", ELogStatus.Information, false);
            return number;
        }
    }
}
