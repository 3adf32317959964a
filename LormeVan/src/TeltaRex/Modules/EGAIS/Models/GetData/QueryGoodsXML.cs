/*
 * Models a request to EGAIS for data on alcohol product codes, drives it and saves the answers.
 * QueryGoodsXML holds one product row whose StatusInt moves through the StatusQueryGoods values,
 * and FileQueryGoods holds the request document. Both raise ChangeStatus whenever their status
 * text changes. EditStatusGood sends a QueryAP request through the UTM for rows in status 1 and
 * polls the UTM every 30 seconds for replies. It copies producer, importer and product data into
 * each answered row, and later writes accepted rows to the goods and partner records. SerializeDoc
 * stores the whole row list as XML against the document's BaseEditDoc.
 */
using LormeVan.UI.Components;
using System;
using System.Linq;
using System.Xml.Serialization;
using LormeVan.TeltaRex.FormsInformation;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.EGAIS.Models.GetData {
    /// <summary>
    /// Класс обработки файла QueryGoodsXML
    /// </summary>
    public class QueryGoodsXML : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised by the StatusInt setter only when the number actually changes.
        /// </summary>
        protected void OnPropertyChanged(string propertyName) {
            if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public delegate void EgEventArgsHandler(object sender, EgEventArgs e);

        public event EgEventArgsHandler ChangeStatus;
        /// <summary>
        /// Raises ChangeStatus with the new status text. Status calls it on every change, so
        /// handlers receive text, not the number.
        /// </summary>
        public void refrGrid(string status) {
            ChangeStatus?.Invoke(this, new EgEventArgs(status));
        }

        /// <summary>
        /// Номер операции
        /// </summary>
        public int OperNumber { get; set; }
        /// <summary>
		/// ID Товара
		/// </summary>
		public int GoodID { get; set; }
        /// <summary>
        /// Код товара
        /// </summary>
        public string GoodCode { get; set; }
        /// <summary>
        /// Наименование товара
        /// </summary>
        public string GoodDisplayName { get; set; }
        /// <summary>
        /// Наименование товара
        /// </summary>
        public string GoodPrintName { get; set; }
        /// <summary>
        /// ШК товара
        /// </summary>
        public string CodeAP { get; set; }
        /// <summary>Пиво и пивные напитки: код вида продукции из CodeAP_Beer</summary>
        public bool IsBeer => Enum.GetValues(typeof(CodeAP_Beer)).Cast<int>().Any(c => c.ToString() == CodeAP);
        /// <summary>
        /// Код товара
        /// </summary>
        public string AlcoCode { get; set; }
        /// <summary>
        /// Объем алкогольной продукции
        /// </summary>
        public decimal AlcoVolume { get; set; }
        /// <summary>
        /// Объем тары
        /// </summary>
        public decimal Capacity { get; set; }
        /// <summary>
        /// Производитель
        /// </summary>
        public Producer_v2 Producer { get; set; }
        /// <summary>
        /// Импортер
        /// </summary>
        public Producer_v2 Importer { get; set; }

        /// <summary>
        /// Сигнатуры
        /// </summary>
        public string Signature { get; set; }
        /// <summary>
        /// Отчет
        /// </summary>
        public string Report { get; set; }

        private int statusInt { get; set; }
        /// <summary>
        /// Setting the number also derives Status from StatusQueryGoods. As a result ChangeStatus
        /// fires before PropertyChanged for StatusInt. Example: going from 1 to SendAct sets Status
        /// to SendAct's description, which raises ChangeStatus, and then
        /// PropertyChanged("StatusInt") is raised.
        /// </summary>
        public int StatusInt {
            get { return statusInt; }
            set {
                if(value != statusInt) {
                    statusInt = value;
                    Status = EnumerationStatusQueryGoods.GetDescription((EnumerationStatusQueryGoods.StatusQueryGoods)value);
                    OnPropertyChanged("StatusInt");
                }
            }
        }
        /// <summary>
        /// Статус
        /// </summary>
        private string status { get; set; }
        public string Status {
            get { return status; }
            set {
                // Assigning the same text again raises nothing. GetGoods sets Status and then
                // StatusInt to matching values, so the derived second assignment is silent and
                // ChangeStatus fires once.
                if(value != status) {
                    status = value;
                    refrGrid(status);
                }
            }
        }
    }

    /// <summary>
    /// Класс обработки файла QueryGoods.xml
    /// </summary>
    public class FileQueryGoods : INotifyPropertyChanged {
        public delegate void EgEventArgsHandler(object sender, EgEventArgs e);

        public event EgEventArgsHandler ChangeStatus;
        public void refrGrid(string status) {
            ChangeStatus?.Invoke(this, new EgEventArgs(status));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Номер операции
        /// </summary>
        public int OperNumber { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        private string status { get; set; }
        public string Status
        {
            get { return status; }
            set {
                if(value != status)
                {
                    status = value;
                    refrGrid(status);
                }
            }
        }

        private int statusInt { get; set; }
        /// <summary>
        /// Same pattern as the row, but the number is read as a StatusDocQueryGoods value, which is
        /// a separate enum from the row statuses.
        /// </summary>
        public int StatusInt {
            get { return statusInt; }
            set {
                if (value != statusInt) {
                    statusInt = value;
                    Status = EnumerationStatusQueryGoods.GetDescription((EnumerationStatusQueryGoods.StatusDocQueryGoods)value);
                    NotifyPropertyChanged("StatusInt");
                }
            }
        }

        /// <summary>
        /// Список товаров
        /// </summary>
        public TeltaRexBindingList<QueryGoodsXML> QueryGoodsXML { get; set; }
        /// <summary>
        /// ID операции
        /// </summary>
        public int BaseEditDoc { get; set; }
        /// <summary>
        /// ID версии
        /// </summary>
        public int BaseHistoryID { get; set; }
    }

    /// <summary>
    /// Аргументы события смены статуса
    /// </summary>
    public class EgEventArgs {
        /// <summary>
        /// Read-only after construction; it carries the status text to ChangeStatus handlers.
        /// </summary>
        public string Status { get; }
        public EgEventArgs(string status) {
            this.Status = status;
        }
    }

        /// <summary>
        /// Класс отправки файла QueryGoodsXML
        /// </summary>
        public class EditStatusGood {
        /// <summary>
		/// Сериализация документа
		/// </summary>
		/// <param name="FileQueryGoods"></param>
		/// <param name="SaveHist"></param>
		public void SerializeDoc(FileQueryGoods FileQueryGoods, bool SaveHist) {
            string xml;
            // Only the row list is serialized, not the FileQueryGoods wrapper. The stream is
            // rewound so the reader starts from the beginning of the written XML.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(TeltaRexBindingList<QueryGoodsXML>));
            using(MemoryStream memoryStream = new MemoryStream()) {
                xmlSerializer.Serialize(memoryStream, FileQueryGoods.QueryGoodsXML);
                memoryStream.Position = 0;
                xml = new StreamReader(memoryStream, Encoding.UTF8).ReadToEnd();
            }

            // The text is turned back into bytes with Encoding.Default and saved with the current
            // time over the stored document BaseEditDoc.
            DataBaseEgaisManager.UpdateEditDoc(DateTime.Now, Encoding.Default.GetBytes(xml), FileQueryGoods.BaseEditDoc);

            // With SaveHist, a history entry of type 15 records the document's current StatusInt.
            if(SaveHist) {
                InsertDataBaseDoc data = new InsertDataBaseDoc() {
                    EditDocID = FileQueryGoods.BaseEditDoc,
                    Type = 15,
                    StatusInt = FileQueryGoods.StatusInt,
                };
                DataBaseEgaisManager.InsertHistoryDoc_v2(data);
            }
        }


        public void UploadActUpdateNomenclatureAsync(TeltaRexBindingList<QueryGoodsXML> listgoods) {
            Action<TeltaRexBindingList<QueryGoodsXML>> Download = GetGoods;
            // Delegate BeginInvoke runs GetGoods on a thread-pool thread and returns at once.
            // Nothing waits for it, so every status event raised by GetGoods runs on that worker
            // thread.
            Download.BeginInvoke(listgoods, null, null);
        }

        /// <summary>
        /// Runs synchronously and blocks its thread for the whole sending and polling phase.
        /// </summary>
        public void GetGoods(TeltaRexBindingList<QueryGoodsXML> listgoods) {
            foreach(var s in listgoods) {
                // Only rows in status 1 are sent. Each gets its own QueryAP request keyed by its
                // AlcoCode and the configured FSRAR ID.
                if(s.StatusInt == 1) {
                    string xml = GetQueryAP(s.AlcoCode, CurrentSettings_v2.Egais_FsrarID);
                    A result = CheckUTM.GetCheck(UTM.GetRequestDoc("QueryAP", "QueryAP.xml", xml, CurrentSettings_v2.Egais_UTM));
                    // A missing result or a UTM error ends the whole method. Rows after this one
                    // are not sent and the polling below is never reached, while rows already sent
                    // stay in SendAct.
                    if(result == null) return;
                    if(result.error != null) {
                        AppLogs.MessageLog(result.error, ELogStatus.Warning, false);
                        return;
                    }
                    // The first returned url text is kept as the reply ID that getReportUtm uses
                    // to find the answer.
                    s.Signature = result.url.FirstOrDefault()?.Text;
                    s.Status = EnumerationStatusQueryGoods.GetDescription(EnumerationStatusQueryGoods.StatusQueryGoods.SendAct);
                    s.StatusInt = (int)EnumerationStatusQueryGoods.StatusQueryGoods.SendAct;
                }
            }

            // Polls every 30 seconds as long as any row is still in SendAct. A row leaves that
            // status either as AcceptUTM here or as RejectUTM inside getReportUtm. Example: with
            // two rows sent, one answered in the first pass and one in the third, the loop sleeps
            // three times and then ends.
            while(listgoods.Where(x => x.StatusInt == (int)EnumerationStatusQueryGoods.StatusQueryGoods.SendAct).Count() > 0) {
                System.Threading.Thread.Sleep(30 * 1000);
                foreach(var s in listgoods) {
                    if(s.StatusInt == (int)EnumerationStatusQueryGoods.StatusQueryGoods.SendAct) {
                        if(getReportUtm(s)) {
                            s.Status = EnumerationStatusQueryGoods.GetDescription(EnumerationStatusQueryGoods.StatusQueryGoods.AcceptUTM);
                            s.StatusInt = (int)EnumerationStatusQueryGoods.StatusQueryGoods.AcceptUTM;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when a product reply was parsed and copied into the row. A rejection
        /// ticket or no usable answer yields false, and only the ticket case changes the row's
        /// status.
        /// </summary>
        public bool getReportUtm(QueryGoodsXML s) {
            // Without a reply ID nothing is queried, and the row stays in SendAct.
            if (!string.IsNullOrWhiteSpace(s.Signature)) {
                // Asks the UTM for outgoing documents tied to this reply ID. Each returned URL is
                // tried in order.
                var listflag = GetUTM.GetOutDoc(CurrentSettings_v2.Egais_UTM, $"?replyId={s.Signature}");
                if(listflag != null && listflag.Length > 0) {
                    foreach(string outDocUrl in listflag) {
                        string URL = string.Empty;
                        // URL is passed by ref, and its value after the call is what Report keeps.
                        ReplyAP data = GetDataInTTN.GetReplyAP(outDocUrl, ref URL);

                        TicketType tick = null;
                        // A document that is not a product reply is tried as a ticket. A ticket
                        // marks the row RejectUTM, deletes the document from the UTM and ends the
                        // search. Anything else moves on to the next URL.
                        if(data == null) {
                            AppLogs.MessageLog("Не удалось получить ответ по товару " + s.AlcoCode, ELogStatus.Warning, false);
                            tick = GetDataInTTN.GetTicket(outDocUrl, ref URL);
                            if(tick != null) {
                                s.Status = EnumerationStatusQueryGoods.GetDescription(EnumerationStatusQueryGoods.StatusQueryGoods.RejectUTM);
                                s.StatusInt = (int)EnumerationStatusQueryGoods.StatusQueryGoods.RejectUTM;
                                s.Report = URL;
                                GetUTM.StartAsyncDeleteUTM(outDocUrl);
                                return false;
                            }
                            continue;
                        }

                        // Only the first product of the first parsed reply is used. Importer
                        // fields fall back to empty strings when the reply has no importer.
                        // s.Importer and s.Producer must already exist, because only their fields
                        // are written.
                        s.Report = URL;
                        //Импортер
                        s.Importer.ProducerAddress = data.Products[0].Importer == null ? string.Empty : data.Products[0].Importer.address.description;
                        s.Importer.ProducerCountry = data.Products[0].Importer == null ? string.Empty : data.Products[0].Importer.address.Country;
                        s.Importer.ProducerFsrarID = data.Products[0].Importer == null ? string.Empty : data.Products[0].Importer.ClientRegId;
                        s.Importer.ProducerINN = data.Products[0].Importer == null ? string.Empty : data.Products[0].Importer?.INN;
                        s.Importer.ProducerKPP = data.Products[0].Importer == null ? string.Empty : data.Products[0].Importer?.KPP;
                        s.Importer.ProducerName = data.Products[0].Importer == null ? string.Empty : data.Products[0].Importer.FullName;
                        s.Importer.ProducerRegionCode = data.Products[0].Importer == null ? string.Empty : data.Products[0].Importer.address?.RegionCode;
                        //Завод изготовитель
                        s.Producer.ProducerAddress = data.Products[0].Producer.address.description;
                        s.Producer.ProducerCountry = data.Products[0].Producer.address.Country;
                        s.Producer.ProducerFsrarID = data.Products[0].Producer.ClientRegId;
                        s.Producer.ProducerINN = data.Products[0].Producer?.INN;
                        s.Producer.ProducerKPP = data.Products[0].Producer?.KPP;
                        s.Producer.ProducerName = data.Products[0].Producer.FullName;
                        s.Producer.ProducerRegionCode = data.Products[0].Producer.address?.RegionCode;
                        //Продукция
                        s.AlcoCode = data.Products[0].AlcCode;
                        s.AlcoVolume = data.Products[0].AlcVolume;
                        s.Capacity = data.Products[0].Capacity;

                        // The print name falls back to the full name when the reply has no short
                        // name.
                        s.GoodPrintName = data.Products[0].ShortName == null ? data.Products[0].FullName : data.Products[0].ShortName; 
                        s.GoodDisplayName = data.Products[0].FullName;
                            s.CodeAP = data.Products[0].ProductVCode;

                        // The used reply is deleted from the UTM in the background before
                        // returning.
                        GetUTM.StartAsyncDeleteUTM(outDocUrl);
                        return true;
                    }
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Only rows in AcceptUTM with a known GoodID are written. Each such row updates its good,
        /// then its importer and producer partners, and ends in InsertDB.
        /// </summary>
        public void SaveUpdDataBaseGoods(TeltaRexBindingList<QueryGoodsXML> listgood) {
            foreach (var q in listgood) {
                if(q.StatusInt != (int)EnumerationStatusQueryGoods.StatusQueryGoods.AcceptUTM) {
                    continue;
                }

                if(q.GoodID == 0) {
                    continue;
                }
                // The good is loaded from the shared goods dictionary, and then its property block
                // is replaced as a whole with the EGAIS values below. GoodType is "1" and GoodFPID
                // is 2 for every good written here.
                Good_v2 good = new Good_v2() {
                    ID = q.GoodID,
                    bsDictionary = FEgais.BsGoodsBase
                };
                good.FindDictionary(true);
                good.GetGood(null, false, true);
                good.GoodProperty = new GoodProperty() {
                    CodeUnique = q.AlcoCode,
                    GoodType = "1",
                    TaxSystem = CurrentSettings_v2.Egais_SNO,
                    AlcVolume = q.AlcoVolume.ToString(),
                    Producer = q.Producer.ProducerFsrarID,
                    Capacity = q.Capacity.ToString(),
                    CodeAP = q.CodeAP,
                    GoodFPID = 2,
                };
                // The importer code is set only when the reply had an importer. Otherwise Importer
                // keeps its default in the new property block.
                if(!string.IsNullOrWhiteSpace(q.Importer.ProducerFsrarID)) good.GoodProperty.Importer = q.Importer.ProducerFsrarID;
                good.UpdateGood(false);

                // Example: row A has importer X and producer Y, row B has producer X, and neither
                // partner is known yet. A adds X, say as ID 57, and sets both A.Importer.ID and
                // B.Producer.ID to 57. When B is processed, its producer ID 57 is non-zero, so X
                // is updated rather than added again.
                Partner_v2 partner = new Partner_v2() {
                    ID = q.Importer.ID,
                    IdentityNumber = q.Importer.ProducerINN,
                    TaxNumber = q.Importer.ProducerKPP,
                    UniqueCode = q.Importer.ProducerFsrarID,
                    Address = q.Importer.ProducerAddress,
                    DisplayName = q.Importer.ProducerName,
                    PrintName = q.Importer.ProducerName,
                    PublicCode = q.Importer.ProducerCountry,
                };

                // A partner ID already on the row takes priority. Otherwise the partner list is
                // searched by FSRAR ID, where 0 means not found.
                if(partner.ID == 0) {
                    partner.ID = GetProd(q.Importer.ProducerFsrarID);
                }
                if(string.IsNullOrWhiteSpace(q.Importer.ProducerFsrarID)) {
                    // An item without an importer has no importer partner to write.
                } else if(partner.ID == 0) {
                    partner.AddPartner(null, null);
                    q.Importer.ID = partner.ID;
                    // The new ID is copied to every item whose importer or producer has the same FSRAR ID, so
                    // later items in this pass update that partner instead of adding a duplicate.
                    // Items that have this ID as their producer get it on Producer.ID.
                    var sameFsrarGoods = listgood.Where(x => x.Importer.ProducerFsrarID == q.Importer.ProducerFsrarID || x.Producer.ProducerFsrarID == q.Importer.ProducerFsrarID);
                    foreach (var g in sameFsrarGoods) {
                        if(g.Importer.ProducerFsrarID == q.Importer.ProducerFsrarID) g.Importer.ID = partner.ID;
                        if(g.Producer.ProducerFsrarID == q.Importer.ProducerFsrarID) g.Producer.ID = partner.ID;
                    }
                } else {
                    partner.UpdatePartner(null, null);
                }

                // The producer gets the same add-or-update treatment. Empty INN and KPP are stored
                // as empty strings.
                partner = new Partner_v2() {
                    ID = q.Producer.ID,
                    IdentityNumber = string.IsNullOrWhiteSpace(q.Producer.ProducerINN) ? string.Empty : q.Producer.ProducerINN,
                    TaxNumber = string.IsNullOrWhiteSpace(q.Producer.ProducerKPP) ? string.Empty : q.Producer.ProducerKPP,
                    UniqueCode = q.Producer.ProducerFsrarID,
                    Address = q.Producer.ProducerAddress,
                    DisplayName = q.Producer.ProducerName,
                    PrintName = q.Producer.ProducerName,
                    PublicCode = q.Producer.ProducerCountry,
                };

                if (partner.ID == 0) {
                    partner.ID = GetProd(q.Producer.ProducerFsrarID);
                }
                if (partner.ID == 0) {
                    partner.AddPartner(null, null);
                    q.Producer.ID = partner.ID;
                    // Same spreading for the producer. The new ID is set on Producer.ID or
                    // Importer.ID of matching items, whichever holds that FSRAR ID.
                    var sameFsrarGoods = listgood.Where(x => x.Importer.ProducerFsrarID == q.Producer.ProducerFsrarID || x.Producer.ProducerFsrarID == q.Producer.ProducerFsrarID);
                    foreach (var g in sameFsrarGoods) {
                        if(g.Producer.ProducerFsrarID == q.Producer.ProducerFsrarID) g.Producer.ID = partner.ID;
                        if(g.Importer.ProducerFsrarID == q.Producer.ProducerFsrarID) g.Importer.ID = partner.ID;
                    }
                } else {
                    partner.UpdatePartner(null, null);
                }

                // Setting Status before StatusInt makes ChangeStatus fire once. The row then
                // leaves AcceptUTM, so a second call skips it.
                q.Status = EnumerationStatusQueryGoods.GetDescription(EnumerationStatusQueryGoods.StatusQueryGoods.InsertDB);
                q.StatusInt = (int)EnumerationStatusQueryGoods.StatusQueryGoods.InsertDB;
            }
        }

        /// <summary>
        /// Searches the shared partner binding source by UniqueCode. Returns the matched row's ID,
        /// or 0 for an empty code or no match.
        /// </summary>
        private static int GetProd(string FsrarID) {
            BindingSource bsData = FEgais.BsPartners;
            if(string.IsNullOrWhiteSpace(FsrarID))
                return 0;
            // The old filter is removed first. The new filter stays on FEgais.BsPartners after
            // return, so other users of that binding source see only the matching rows.
            bsData.RemoveFilter();
            // Single quotes are doubled for the filter expression, so a code ab'c becomes
            // UniqueCode = 'ab''c'.
            bsData.Filter = $"UniqueCode = '{FsrarID.Replace("'", "''")}'";
            if(bsData.Count == 0)
                return 0;

            // The binding source's Current row is taken as the match.
            DataRowView drsData = (DataRowView)bsData.Current;
            return Convert.ToInt32(drsData["ID"]);
        }

        /// <summary>
        /// Запрос на информацию об алкогольной продукции
        /// </summary>
        /// <param name="AlcoCode"></param>
        /// <param name="FSRARID"></param>
        /// <returns></returns>
        private string GetQueryAP(string AlcoCode, string FSRARID) {
            string xml = string.Empty;
            Documents doc = new Documents {
                Owner = new SenderInfo {
                    FSRAR_ID = FSRARID
                },
                Document = new DocBody {
                    ItemElementName = ItemChoiceType.QueryAP,
                    Item = new QueryParameters {
                        Parameters = new Parameter[] {
                            new Parameter {
                                // The single parameter КОД carries the alcohol code being asked
                                // about.
                                Name = "КОД",
                                Value = AlcoCode
                            }
                        }
                    }
                }
            };
            // Serialized the same way as in SerializeDoc: written to memory, rewound and read back
            // as UTF-8 text for the UTM request.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Documents));
            using (MemoryStream memoryStream = new MemoryStream()) {
                xmlSerializer.Serialize(memoryStream, doc);
                memoryStream.Position = 0;
                xml = new StreamReader(memoryStream, Encoding.UTF8).ReadToEnd();
            }

            return xml;
        }
    }
}
