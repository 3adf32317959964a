using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using LormeVan.TeltaRex.Modules.EGAIS.Models.GetData;
using LormeVan.UI.Components;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// ЕГАИС: накладные из УТМ и акты на них, остатки по регистрам, перемещения, возвраты, акты
    /// списания/постановки, запросы справок Б и товаров, история документов.
    /// Списки статические: их читают и пополняют классы модуля (Forms/Actions, Forms/ListGrid).
    /// </summary>
    public partial class FEgais : ThemeForm
    {
        public static BindingSource BsTTN = new BindingSource();
        public static TeltaRexBindingList<Purchases> BsTTN_List = new TeltaRexBindingList<Purchases>();
        public static BindingSource bsQuantityR1Good = new BindingSource { DataSource = new TeltaRexBindingList<QuantityR1>() };
        public static BindingSource bsQuantityR2Good = new BindingSource { DataSource = new TeltaRexBindingList<QuantityR2>() };
        public static BindingSource BsTransferRegistr = new BindingSource();
        public static TeltaRexBindingList<TransferRegistr> BsTransferRegistr_List = new TeltaRexBindingList<TransferRegistr>();
        public static BindingSource BsReturnShipper = new BindingSource();
        public static TeltaRexBindingList<ReturnTransfer> BsReturnShipper_List = new TeltaRexBindingList<ReturnTransfer>();
        public static BindingSource BsTransferObject = new BindingSource();
        public static TeltaRexBindingList<ReturnTransfer> BsTransferObject_List = new TeltaRexBindingList<ReturnTransfer>();
        public static BindingSource BsOptSale = new BindingSource();
        public static TeltaRexBindingList<ReturnTransfer> BsOptSale_List = new TeltaRexBindingList<ReturnTransfer>();
        public static BindingSource BsWriteCharge = new BindingSource();
        public static TeltaRexBindingList<ReAnswerTTN> BsQueryOneTTN_List = new TeltaRexBindingList<ReAnswerTTN>();
        public static TeltaRexBindingList<HistoryDoc> BsHistoryDoc_List = new TeltaRexBindingList<HistoryDoc>();
        public static TeltaRexBindingList<Good_v3> BsGoods_v2List = new TeltaRexBindingList<Good_v3>();
        public static List<Partner_v3> PartnersList = new List<Partner_v3>();
        public static BindingSource BsGoodsBase = new BindingSource();
        public static BindingSource BsPartners = new BindingSource();
        public static Action<TeltaRexBindingList<ReAnswerTTN>> Action_ReAnswer;
        /// <summary>Номер документа, выданный последним (SaveOperation не выдаёт один номер дважды)</summary>
        public static int oldDocNumber;

        /// <summary>Окно закрыто (вкладку можно убрать)</summary>
        public bool isClose;

        private readonly Form mainForm;
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        public readonly DataGridView dgvTTN = Grid();
        public readonly DataGridView dgvPositions = Grid();
        public readonly DataGridView dgvR1 = Grid();
        public readonly DataGridView dgvR2 = Grid();

        public FEgais(Form mainForm)
        {
            this.mainForm = mainForm;
            Name = "FEgais";
            Text = "ЕГАИС";
            Size = new System.Drawing.Size(1200, 700);

            dgvTTN.DataSource = BsTTN;
            ShowColumns(dgvTTN, ("Number", "Номер"), ("Data", "Дата"), ("Shipper", "Поставщик"), ("INN", "ИНН"), ("TTNReg", "Рег. номер ЕГАИС"),
                ("DocSum", "Сумма"), ("DocSumConfirm", "Принято на сумму"), ("Status", "Статус"), ("Ticket", "Квитанция"));
            dgvR1.DataSource = bsQuantityR1Good;
            dgvR2.DataSource = bsQuantityR2Good;
            BsTTN.CurrentChanged += (s, e) => ShowPositions();
            BsTTN.ListChanged += (s, e) => { if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded || e.ListChangedType == System.ComponentModel.ListChangedType.Reset) ShowPositions(); };

            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(dgvTTN);
            split.Panel2.Controls.Add(dgvPositions);
            AddTab("ТТН", split,
                Button("Получить из УТМ", (s, e) => ReceiveTTN()),
                Button("Принять", (s, e) => SendAct(BsTTN.Current as Purchases, (int)EnumerationStatus.StatusTTN.SendAccept)),
                Button("Отказать", (s, e) => SendAct(BsTTN.Current as Purchases, (int)EnumerationStatus.StatusTTN.SendReject)),
                Button("Перезапрос ТТН", (s, e) => new CreateDoc().CreateReAnswerTTN()),
                Button("Документы УТМ", (s, e) => { using (var f = new FViewDocsUTM(CurrentSettings_v2.Egais_UTM)) f.ShowDialog(this); }));
            AddTab("Остатки Р1", dgvR1,
                Button("Запросить остатки", (s, e) => SendQueryRests(EnumInfoTypeDocs.InfoTypeDocs.R1)),
                Button("Получить остатки", (s, e) => ReadRests(EnumInfoTypeDocs.InfoTypeDocs.R1)));
            AddTab("Остатки Р2", dgvR2,
                Button("Запросить остатки", (s, e) => SendQueryRests(EnumInfoTypeDocs.InfoTypeDocs.R2)),
                Button("Получить остатки", (s, e) => ReadRests(EnumInfoTypeDocs.InfoTypeDocs.R2)));
            AddTab("Перемещения между регистрами", Bound(BsTransferRegistr), Button("Создать", (s, e) => new CreateDoc().CreateEditTransferRegistr()));
            AddTab("Возвраты поставщику", Bound(BsReturnShipper),
                Button("Создать", (s, e) => new CreateDoc().CreateEdit_Return_Transfer_OptSale(EnumInfoTypeDocs.InfoTypeDocs.Return)));
            AddTab("Перемещения в подразделения", Bound(BsTransferObject),
                Button("Создать", (s, e) => new CreateDoc().CreateEdit_Return_Transfer_OptSale(EnumInfoTypeDocs.InfoTypeDocs.Transfer)));
            AddTab("Оптовые продажи", Bound(BsOptSale),
                Button("Создать", (s, e) => new CreateDoc().CreateEdit_Return_Transfer_OptSale(EnumInfoTypeDocs.InfoTypeDocs.OptSale)));
            AddTab("Акты списания и постановки", Bound(BsWriteCharge));
            AddTab("История", Bound(new BindingSource { DataSource = BsHistoryDoc_List }));
            Controls.Add(tabs);

            FormClosed += (s, e) =>
            {
                foreach (var ttn in BsTTN_List) ttn.StopGetTicket();
                isClose = true;
            };
        }

        /// <summary>
        /// Настройки ЕГАИС из активного УТМ в оборудовании (UsedUTM, или единственный УТМ):
        /// адрес, ФСРАР ИД, объект, организация, налоги. Без УТМ с адресом окно не открывается.
        /// </summary>
        public bool CheckConfiguration()
        {
            var utms = DevicesRegistry.OfTypeActive<UtmDevice>().ToList();
            var utm = utms.FirstOrDefault(d => d.GUID == CurrentSettings_v2.UsedUTM) ?? (utms.Count == 1 ? utms[0] : null);
            string address = utm?.Connection?.ToAddress();
            if (string.IsNullOrWhiteSpace(address))
            {
                AppLogs.MessageLog("Не указан адрес УТМ ЕГАИС в настройках оборудования.", ELogStatus.Warning, true, false);
                return false;
            }

            CurrentSettings_v2.Egais_UTM = (address.Contains("://") ? address : "http://" + address).TrimEnd('/');
            CurrentSettings_v2.Egais_ObjectID = utm.ObjectID;
            CurrentSettings_v2.Egais_SNO = utm.TaxSystem;
            CurrentSettings_v2.Egais_VAT = utm.VatGroupID;
            CurrentSettings_v2.Egais_NewGoodGroup = int.TryParse(utm.NewGoodGroup, out int group) ? group : 0;
            // read again, as FReturnShipper does: the object's card may have changed it since the program loaded it
            Object_v3.GetObjects();
            var ob = TeltaRexData.Objects.FirstOrDefault(o => o.ID == utm.ObjectID);
            // ФСРАР ИД магазина: УТМ его не хранит (в редакторе УТМ нет такого поля) - тогда уникальный код объекта УТМ,
            // как ФСРАР ИД объекта читают модуль (FReturnShipper) и декларация
            CurrentSettings_v2.Egais_FsrarID = string.IsNullOrWhiteSpace(utm.FsrarId) ? ob?.UniqueCode : utm.FsrarId;
            CurrentSettings_v2.Egais_PriceGroup = ob?.PriceGroupID ?? 0;
            if (TeltaRexData.Organizations.Count() == 0) Organization_v3.GetOrganizations();
            CurrentSettings_v2.Egais_CurrentOrganization = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == (utm.OrganizationID != 0 ? utm.OrganizationID : ob?.OrganizationID ?? 0));
            LoadLists();
            return true;
        }

        /// <summary>Списки из базы для объекта и ФСРАР ИД УТМ: накладные, перемещения, акты, история</summary>
        public void LoadLists()
        {
            BsGoods_v2List = new TeltaRexBindingList<Good_v3>(TeltaRexData.Goods);
            BsGoodsBase.DataSource = BsGoods_v2List;
            PartnersList = TeltaRexData.Partners?.ToList() ?? new List<Partner_v3>();
            BsPartners.DataSource = PartnersList;
            BsTTN_List = DataBaseEgaisManager.GetTTNBase(CurrentSettings_v2.Egais_ObjectID, CurrentSettings_v2.Egais_FsrarID) ?? new TeltaRexBindingList<Purchases>();
            BsTTN.DataSource = BsTTN_List;
            BsTransferRegistr_List = DataBaseEgaisManager.GetActTransferRegBase(CurrentSettings_v2.Egais_ObjectID, CurrentSettings_v2.Egais_FsrarID) ?? new TeltaRexBindingList<TransferRegistr>();
            BsTransferRegistr.DataSource = BsTransferRegistr_List;
            BsReturnShipper.DataSource = BsReturnShipper_List;
            BsTransferObject.DataSource = BsTransferObject_List;
            BsOptSale.DataSource = BsOptSale_List;
            BsWriteCharge.DataSource = DataBaseEgaisManager.GetActWriteCharge(CurrentSettings_v2.Egais_ObjectID, CurrentSettings_v2.Egais_FsrarID) ?? new TeltaRexBindingList<WriteCharge>();
            BsQueryOneTTN_List = DataBaseEgaisManager.GetReAnswerTTN(CurrentSettings_v2.Egais_ObjectID, CurrentSettings_v2.Egais_FsrarID) ?? new TeltaRexBindingList<ReAnswerTTN>();
        }

        /// <summary>
        /// Новые накладные из УТМ (WayBill с парной FORM2REGINFO по Identity) в список ТТН со статусом «В УТМ»
        /// </summary>
        public int ReceiveTTN()
        {
            DataTable docs = GetUTM.getUTMDocs(CurrentSettings_v2.Egais_UTM, "out");
            // getUTMDocs gives an empty list both for a UTM with no documents and for one that does not answer
            if (docs.Rows.Count == 0 && string.IsNullOrEmpty(GetUTM.gethash(CurrentSettings_v2.Egais_UTM + "/opt/out")))
            {
                AppLogs.MessageLog("УТМ " + CurrentSettings_v2.Egais_UTM + " не отвечает: накладные не получены. Проверьте, что УТМ запущен.", ELogStatus.Error, true);
                return 0;
            }
            var rows = docs.Rows.Cast<DataRow>().ToList();
            var forms2 = rows.Where(r => r["type"].ToString().ToUpper() == EgaisDocsTypes.FORM2REGINFO.ToString())
                .Select(r => new { url = r["url"].ToString(), xml = GetUTM.GetXml(r["url"].ToString()) })
                .Select(f => new { f.url, f.xml, info = GetDataInTTN.GetFileForm2RegInfo(f.xml) })
                .Where(f => f.info != null).ToList();
            int added = 0;
            foreach (var row in rows.Where(r => r["type"].ToString().StartsWith("WayBill", StringComparison.OrdinalIgnoreCase)))
            {
                string url = row["url"].ToString();
                string xml = GetUTM.GetXml(url);
                FileWaybillV3 wb = GetDataInTTN.GetTTN(xml);
                if (wb == null) continue;
                var f2 = forms2.FirstOrDefault(f => f.info.Identity == wb.Identity);
                if (f2 == null || BsTTN_List.Any(t => t.TTNReg == f2.info.WBRegId)) continue;
                var ttn = new Purchases
                {
                    urlWaybill = url,
                    FileWaybillString = xml,
                    urlForm2RegInfo = f2.url,
                    FileForm2RegInfoString = f2.xml,
                    ItemChoiceType = wb.ItemChoiceType,
                    Number = wb.Number,
                    Data = wb.Date,
                    Identity = wb.Identity,
                    TTNReg = f2.info.WBRegId,
                    Shipper = wb.Shipper?.FullName,
                    INN = wb.Shipper?.INN,
                    DocSum = wb.Positions.Sum(p => p.PriceIn * p.Quantity),
                    TypeInt = (int)EnumInfoTypeDocs.InfoTypeDocs.TTN,
                    Status = EnumerationStatus.GetDescription(EnumerationStatus.StatusTTN.New),
                };
                ttn.PropertyChanged += new EditStatusTTN().TTN_PropertyChanged;
                BsTTN_List.Add(ttn);
                added++;
            }
            return added;
        }

        /// <summary>
        /// Акт на накладную: статус SendAccept (подтверждение) или SendReject (отказ); EditStatusTTN отправляет акт в УТМ
        /// </summary>
        public void SendAct(Purchases ttn, int status)
        {
            if (ttn == null) return;
            if (ttn.StatusInt == (int)EnumerationStatus.StatusTTN.New)
            {
                ttn.GetFileWaybill(out FileWaybillV3_v2 fwb, BsGoods_v2List);
                // the shipper as a partner of type 2 (Поставщик): the purchase made from the accepted waybill is his
                ttn.ShipperID = SaveOperation.GetDataPartner(fwb.Shipper.Item, 2);
                if (status == (int)EnumerationStatus.StatusTTN.SendReject)
                    foreach (var pos in fwb.Positions) pos.PurshaseQuantity = 0;
                ttn.DocSumConfirm = fwb.Positions.Sum(p => p.PriceIn * p.PurshaseQuantity);
                var serializer = new XmlSerializer(typeof(FileWaybillV3_v2));
                using (var sw = new StringWriter())
                {
                    serializer.Serialize(sw, fwb);
                    ttn.FileTTNxmlString = sw.ToString();
                }
                ttn.StatusInt = (int)EnumerationStatus.StatusTTN.Redact;
            }
            if (ttn.StatusInt == (int)EnumerationStatus.StatusTTN.Redact)
                ttn.StatusInt = status;
        }

        /// <summary>Запрос остатков регистра 1 (QueryRests_v3) или 2 (QueryRestsShop_v2); подпись УТМ в EGAISSendUTM</summary>
        public string SendQueryRests(EnumInfoTypeDocs.InfoTypeDocs registr)
        {
            bool r1 = registr == EnumInfoTypeDocs.InfoTypeDocs.R1;
            string docType = r1 ? ItemChoiceType.QueryRests_v3.ToString() : ItemChoiceType.QueryRestsShop_v2.ToString();
            string xml = r1 ? Quantity.SerializeQueryR1(CurrentSettings_v2.Egais_FsrarID) : Quantity.SerializeQueryR2(CurrentSettings_v2.Egais_FsrarID);
            A check = CheckUTM.GetCheck(UTM.GetRequestDoc(docType, docType + ".xml", xml, CurrentSettings_v2.Egais_UTM));
            string sign = check?.url?.FirstOrDefault()?.Text;
            if (string.IsNullOrWhiteSpace(sign))
            {
                AppLogs.MessageLog("Запрос остатков не отправлен. " + (check?.error ?? "Смотрите лог УТМ"), ELogStatus.Error, true);
                return null;
            }
            DataBaseEgaisManager.InsertSendUTM(0, (int)registr, xml, sign, CurrentSettings_v2.Egais_ObjectID);
            return sign;
        }

        /// <summary>
        /// Ответ на последний запрос остатков: из базы или из УТМ по replyId (тогда сохраняется в EGAISUTMDoc)
        /// </summary>
        public int ReadRests(EnumInfoTypeDocs.InfoTypeDocs registr)
        {
            var q = DataBaseEgaisManager.GetQuantityRegistrBase(CurrentSettings_v2.Egais_ObjectID, (int)registr, CurrentSettings_v2.Egais_FsrarID);
            if (q == null) return 0;
            string file = q.FileQuantity;
            if (string.IsNullOrWhiteSpace(file) && !string.IsNullOrWhiteSpace(q.signatura))
            {
                var urls = GetUTM.GetOutDoc(new UTMLinks().GetAllDocsByReplyID, string.Empty, q.signatura) ?? new string[0];
                foreach (var url in urls)
                {
                    string xml = GetUTM.GetXml(url);
                    if (!GetDataInTTN.DeserializeUTM(xml) || !(GetDataInTTN.Documents.Document.Item is ReplyRests_v3 || GetDataInTTN.Documents.Document.Item is ReplyRestsShop_v2))
                        continue;
                    DataBaseEgaisManager.InsertUTMDoc(new byte[0], new byte[0], Encoding.Default.GetBytes(xml), (int)registr, q.EgaisSendUTMID,
                        string.Empty, CurrentSettings_v2.Egais_ObjectID, CurrentSettings_v2.Egais_FsrarID, DateTime.Now);
                    file = xml;
                }
            }
            if (string.IsNullOrWhiteSpace(file)) return 0;
            if (registr == EnumInfoTypeDocs.InfoTypeDocs.R1)
            {
                var quantitiesR1 = new TeltaRexBindingList<QuantityR1>();
                foreach (var st in GetDataInTTN.GetStockPositionType1(file) ?? new StockPositionType1[0])
                    quantitiesR1.Add(new QuantityR1 { St1 = st });
                bsQuantityR1Good.DataSource = quantitiesR1;
                return quantitiesR1.Count;
            }
            var quantitiesR2 = new TeltaRexBindingList<QuantityR2>();
            foreach (var st in GetDataInTTN.GetShopPositionType(file) ?? new ShopPositionType[0])
                quantitiesR2.Add(new QuantityR2 { St = st });
            bsQuantityR2Good.DataSource = quantitiesR2;
            return quantitiesR2.Count;
        }

        /// <summary>Перезапрос ТТН (QueryResendDoc) по списку</summary>
        public static void SendReAnswerToServer(TeltaRexBindingList<ReAnswerTTN> list)
        {
            new EditStatusReAnswer().UploadSendReanswerTTNAsync(list);
        }

        /// <summary>Список запросов справок Б из сохранённого документа</summary>
        public static TeltaRexBindingList<QueryFormBXML> GetListQueryFormB(string xml) => Deserialize<QueryFormBXML>(xml);

        /// <summary>Список запросов данных по товарам из сохранённого документа</summary>
        public static TeltaRexBindingList<QueryGoodsXML> GetListQueryGoods(string xml) => Deserialize<QueryGoodsXML>(xml);

        private static TeltaRexBindingList<T> Deserialize<T>(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return new TeltaRexBindingList<T>();
            try
            {
                using (var reader = new StringReader(xml.Trim('\uFEFF', '\u200B')))
                    return (TeltaRexBindingList<T>)new XmlSerializer(typeof(TeltaRexBindingList<T>)).Deserialize(reader);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "FEgais. Deserialize " + typeof(T).Name, ELogStatus.Warning, false, false);
                return new TeltaRexBindingList<T>();
            }
        }

        private void ShowPositions()
        {
            if (!(BsTTN.Current is Purchases ttn)) { dgvPositions.DataSource = null; return; }
            try
            {
                ttn.GetFileWaybill(out FileWaybillV3_v2 fwb, BsGoods_v2List);
                dgvPositions.DataSource = fwb?.Positions;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "FEgais. Позиции ТТН " + ttn.Number, ELogStatus.Warning, false, false);
                dgvPositions.DataSource = null;
            }
        }

        private void AddTab(string title, Control content, params Button[] buttons)
        {
            var page = new TabPage(title);
            page.Controls.Add(content);
            if (buttons.Length > 0)
            {
                var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
                bar.Controls.AddRange(buttons);
                page.Controls.Add(bar);
            }
            tabs.TabPages.Add(page);
        }

        /// <summary>Only the named columns of a list, with their titles</summary>
        private static void ShowColumns(DataGridView grid, params (string Name, string Title)[] columns)
        {
            grid.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    var shown = columns.FirstOrDefault(c => c.Name == column.DataPropertyName);
                    column.Visible = shown.Name != null;
                    if (shown.Name != null) column.HeaderText = shown.Title;
                }
            };
        }

        private static Button Button(string text, EventHandler click)
        {
            var b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            return b;
        }

        private static DataGridView Bound(BindingSource bs)
        {
            var g = Grid();
            g.DataSource = bs;
            return g;
        }

        private static DataGridView Grid() => new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
        };
    }
}
