/*
 * Tracks EGAIS product queries through numbered statuses and writes their results into the local
 * goods and partner data. GetGoods takes items at status 1 and moves them to 3 (SendAct). After a
 * UTM productions reply it sets 4 (AcceptUTM), and once SaveUpdDataBaseGoods succeeds it sets 5
 * (InsertDB). getReportUtm fills an item's product, producer and importer data from a UTM reply
 * document, or marks it 6 (RejectUTM) on a ticket. The list overload of SaveUpdDataBaseGoods later
 * writes status-4 items from that stored data. The save paths share the TeltaRexData caches of
 * goods, partners and alcohol codes, and call GetAll first when a cache is null or empty.
 */
using LormeVan.TeltaRex.Modules.EGAIS.Models.GetData;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    public class EditStatusGood
    {
        /// <summary>
        /// Serializes the whole item list to XML and stores it on the edit document given by
        /// BaseEditDoc, stamped with the current time; when SaveHist is true it also adds a history
        /// record of type 15 carrying the document's StatusInt.
        /// </summary>
        public void SerializeDoc(FileQueryGoods FileQueryGoods,bool SaveHist)
        {

            string xml;
            System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(TeltaRexBindingList<QueryGoodsXML>));

            using (var ms = new MemoryStream())
            {
                x.Serialize(ms, FileQueryGoods.QueryGoodsXML);
                // Serialize leaves the stream positioned at its end, so it must be rewound or
                // ReadToEnd returns an empty string.
                ms.Position = 0;

                xml = new StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }

            // The stored bytes are produced with Encoding.Default rather than UTF-8, so any code
            // reading them back must decode with that same encoding.
            DataBaseEgaisManager.UpdateEditDoc(DateTime.Now, Encoding.Default.GetBytes(xml), FileQueryGoods.BaseEditDoc);
            if (SaveHist)
            {
                DataBaseEgaisManager.InsertHistoryDoc_v2(new InsertDataBaseDoc { EditDocID = FileQueryGoods.BaseEditDoc, Type = 15, StatusInt = FileQueryGoods.StatusInt });
            }
        }
        /// <summary>
        /// Same as the two-argument overload called with SaveHist false: the XML is stored and no
        /// history record is written.
        /// </summary>
        public void SerializeDoc(FileQueryGoods FileQueryGoods)
        {

            string xml;
            System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(TeltaRexBindingList<QueryGoodsXML>));

            using (var ms = new MemoryStream())
            {
                x.Serialize(ms, FileQueryGoods.QueryGoodsXML);
                ms.Position = 0;

                xml = new StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }

            DataBaseEgaisManager.UpdateEditDoc(DateTime.Now, Encoding.Default.GetBytes(xml), FileQueryGoods.BaseEditDoc);
        }
        /// <summary>
        /// Starts GetGoods through the delegate's BeginInvoke and returns at once; with no callback
        /// and no EndInvoke, the caller never sees GetGoods finish or fail, and the status changes
        /// on the items are made on that worker call.
        /// </summary>
        public void UploadActUpdateNomenclatureAsync(TeltaRexBindingList<QueryGoodsXML> listgoods)
        {
            Action<TeltaRexBindingList<QueryGoodsXML>> d = GetGoods;
            d.BeginInvoke(listgoods, null, null);
        }
        /// <summary>
        /// Only items at status 1 are handled; every other item is left as it is, so calling this
        /// again does not resend items that already moved on.
        /// </summary>
        public void GetGoods(TeltaRexBindingList<QueryGoodsXML> listgoods)
        {
            foreach (QueryGoodsXML s in listgoods)
            {
                if (s.StatusInt == 1)
                {
                    // Builds the QueryAP XML for this code and site; the status then moves to 3
                    // regardless of what the following UTM request returns.
                    GetQueryAP(s.AlcoCode, CurrentSettings_v2.Egais_FsrarID);
                    s.Status = EnumerationStatusQueryGoods.GetDescription(EnumerationStatusQueryGoods.StatusQueryGoods.SendAct);
                    s.StatusInt = 3;

                    // GET request to the UTM productions service, passing the alcohol code as the
                    // "codes" parameter; an empty or whitespace reply leaves the item at status 3.
                    string rep = UTM.GetRequestDoc_GET_API(CurrentSettings_v2.Egais_UTM, "api/services/nsi/productions", s.AlcoCode, "codes");
                    if(!string.IsNullOrWhiteSpace(rep))
                    {
                        s.Status = EnumerationStatusQueryGoods.GetDescription(EnumerationStatusQueryGoods.StatusQueryGoods.AcceptUTM);
                        s.StatusInt = 4;

                        // The reply JSON goes straight to the single-item save; if that returns
                        // false the item stays at 4, otherwise it reaches 5 (for example 1 → 3 → 4
                        // → 5 in one pass).
                        if (SaveUpdDataBaseGoods(s, rep))
                        {
                            s.Status = EnumerationStatusQueryGoods.GetDescription(EnumerationStatusQueryGoods.StatusQueryGoods.InsertDB);
                            s.StatusInt = 5;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Looks up UTM reply documents for the item's Signature and applies the first one. Returns
        /// true only when a product reply was parsed and copied into the item. Returns false with
        /// no signature, no documents, a rejection ticket, or any exception, which is logged.
        /// </summary>
        public bool getReportUtm(QueryGoodsXML s)
        {
            try
            {
                AppLogs.MessageLog("Попытка получения ответа " + s.AlcoCode);
                if (string.IsNullOrWhiteSpace(s.Signature)) return false;

                UTMLinks UTMLinks = new UTMLinks();
                string[] doc = GetUTM.GetOutDoc(UTMLinks.GetAllDocsByReplyID, "", s.Signature, "");
                // Second lookup with the signature prefixed by the site FSRAR ID and a hyphen,
                // e.g. FsrarID F and signature S give "F-S".
                if (doc == null || doc.Length == 0) doc = GetUTM.GetOutDoc(UTMLinks.GetAllDocsByReplyID, "", CurrentSettings_v2.Egais_FsrarID + "-" + s.Signature, "");
                if (doc != null && doc.Length > 0)
                {
                    // Every path through the loop body leaves the method, so only the first
                    // returned document is examined.
                    foreach (string d in doc)
                    {
                        string rep = string.Empty;
                        ReplyAP r = GetDataInTTN.GetReplyAP(d, ref rep);
                        if (r == null)
                        {
                            AppLogs.MessageLog("Не удалось получить ответ по товару " + s.AlcoCode);
                            // A document that is not a product reply but parses as a ticket is a
                            // rejection: status 6 with the ticket text in Report, the document is
                            // deleted from UTM, and the method returns false.
                            if (GetDataInTTN.GetTicket(d, ref rep) != null)
                            {
                                s.Status = EnumerationStatusQueryGoods.GetDescription(EnumerationStatusQueryGoods.StatusQueryGoods.RejectUTM);
                                s.StatusInt = 6;
                                s.Report = rep;
                                AppLogs.MessageLog("Ответ получен Х" + s.AlcoCode + " Отказ");
                                GetUTM.StartAsyncDeleteUTM(d);
                                return false;
                            }
                            
                        }
                        s.Report = rep;
                        // Producer and Importer are created empty when missing so the copies below
                        // have an object to write into.
                        if (s.Importer == null)
                            s.Importer = new Producer_v2();
                        if (s.Producer == null)
                            s.Producer = new Producer_v2();

                        // Only the first product in the reply is used. INN, KPP and region code
                        // become empty strings when blank, while address and country may stay null
                        // through the ?. accesses.
                        if (r.Products[0].Importer != null)
                        {
                            s.Importer.ProducerAddress = r.Products[0].Importer.address?.description;
                            s.Importer.ProducerCountry = r.Products[0].Importer.address?.Country;
                            s.Importer.ProducerFsrarID = r.Products[0].Importer.ClientRegId;
                            string PC_INN = r.Products[0].Importer?.INN;
                            string PC_KPP = r.Products[0].Importer?.KPP;
                            s.Importer.ProducerINN = string.IsNullOrWhiteSpace(PC_INN) ? string.Empty : PC_INN;
                            s.Importer.ProducerKPP = string.IsNullOrWhiteSpace(PC_KPP) ? string.Empty : PC_KPP;
                            s.Importer.ProducerName = r.Products[0].Importer.FullName;
                            string PC_RegCode = r.Products[0].Importer.address?.RegionCode;
                            s.Importer.ProducerRegionCode = string.IsNullOrWhiteSpace(PC_RegCode) ? string.Empty : PC_RegCode;
                        } else
                        {
                            // With no importer in the reply, every importer field is cleared so no
                            // stale data from an earlier reply remains.
                            s.Importer.ProducerAddress = string.Empty;
                            s.Importer.ProducerCountry = string.Empty; 
                            s.Importer.ProducerFsrarID = string.Empty;
                            s.Importer.ProducerINN = string.Empty;
                            s.Importer.ProducerKPP = string.Empty;
                            s.Importer.ProducerName = string.Empty;
                            s.Importer.ProducerRegionCode = string.Empty;
                        }
                        if(r.Products[0].Producer != null)
                        {
                            s.Producer.ProducerAddress = r.Products[0].Producer.address?.description;
                            s.Producer.ProducerCountry = r.Products[0].Producer.address?.Country;
                            s.Producer.ProducerFsrarID = r.Products[0].Producer.ClientRegId;
                            string PC_INN = r.Products[0].Producer?.INN;
                            string PC_KPP = r.Products[0].Producer?.KPP;
                            s.Producer.ProducerINN = string.IsNullOrWhiteSpace(PC_INN) ? string.Empty : PC_INN;
                            s.Producer.ProducerKPP = string.IsNullOrWhiteSpace(PC_KPP) ? string.Empty : PC_KPP;
                            s.Producer.ProducerName = r.Products[0].Producer.FullName;
                            string PC_RegCode = r.Products[0].Producer.address?.RegionCode;
                            s.Producer.ProducerRegionCode = string.IsNullOrWhiteSpace(PC_RegCode) ? string.Empty : PC_RegCode;
                        } else {
                            s.Producer.ProducerAddress = string.Empty;
                            s.Producer.ProducerCountry = string.Empty; 
                            s.Producer.ProducerFsrarID = string.Empty;
                            s.Producer.ProducerINN = string.Empty;
                            s.Producer.ProducerKPP = string.Empty;
                            s.Producer.ProducerName = string.Empty;
                            s.Producer.ProducerRegionCode = string.Empty;    
                        }
                        
                        // The item's AlcoCode is overwritten with the code from the reply.
                        s.AlcoCode = r.Products[0].AlcCode;
                        s.AlcoVolume = r.Products[0].AlcVolume;
                        s.Capacity = r.Products[0].Capacity;
                        // The print name falls back to the full name only when ShortName is null;
                        // an empty ShortName is kept.
                        s.GoodPrintName = r.Products[0].ShortName == null ? r.Products[0].FullName : r.Products[0].ShortName;
                        s.GoodDisplayName = r.Products[0].FullName;
                        s.CodeAP = r.Products[0].ProductVCode;
                        AppLogs.MessageLog("Ответ получен " + s.AlcoCode);
                        // The processed reply is deleted from UTM before returning true, so a
                        // later call will not find it again.
                        GetUTM.StartAsyncDeleteUTM(d);
                        return true;

                    }
                    return false;                   
                }
                
                return false;

            }
            catch (Exception er)
            {
                AppLogs.MessageLog(er.Message);
                return false;
            }

        }
        /// <summary>
        /// Writes one item from a productions reply (a JSON array of which only the first element
        /// is used) into the alcohol code, good property and partner data. Returns false if the
        /// good is not in the cache or anything throws. Writes already done before a failure are
        /// not undone here.
        /// </summary>
        public bool SaveUpdDataBaseGoods(QueryGoodsXML queryGood,string rep)
        {
            try
            {
                // GetAll is called when a cache is null or empty; the lookups below read
                // TeltaRexData.Goods and TeltaRexData.Partners directly afterwards.
                if (TeltaRexData.Partners == null || TeltaRexData.Partners.Count == 0) Partner_v3.GetAll();
                if (TeltaRexData.Goods == null || TeltaRexData.Goods.Count == 0) Good_v3.GetAll(CurrentSettings_v2.Egais_PriceGroup, null);


                var response = Newtonsoft.Json.JsonConvert.DeserializeObject<List<QueryGood_ApiRequest>>(rep);

                // An empty array leaves _good null, and the initializer below then throws, so the
                // catch returns false.
                var _good = response.FirstOrDefault();

                var good = TeltaRexData.Goods.FirstOrDefault(x => x.ID == queryGood.GoodID);

                // The good must already exist in the goods cache; this method never creates goods.
                if (good == null) return false;

                // CodeAP must parse as an integer or Convert throws and the method returns false;
                // an unpacked product is saved with capacity 0, e.g. isUnpacked true and capacity
                // 0.5 give 0.
                var ga = new GoodAlcohol()
                {
                    AlcoCode = queryGood.AlcoCode,
                    CodeAP = Convert.ToInt32(_good.productType_Code),
                    Capacity = _good.isUnpacked ? 0 : _good.capacity,
                    GoodID = queryGood.GoodID,
                    Volume = _good.alcPerc,
                    Producer = _good.owner_id,
                    Importer = string.IsNullOrWhiteSpace(_good.importer_OwnerID) ? string.Empty : _good.importer_OwnerID
                };

                // The good's Alcohols list is rebuilt from the shared alcohol cache each time,
                // replacing whatever it held.
                good.Alcohols = TeltaRexData.Alcohols.Where(x => x.GoodID == good.ID).ToList();
               

                if (good.Alcohols == null) good.Alcohols = new List<GoodAlcohol>();

                // The good ID together with the alcohol code identifies an entry: a new pair is
                // added to the database and to both lists, while an existing pair is updated in
                // place and never duplicated.
                if (TeltaRexData.Alcohols.FirstOrDefault(x => x.GoodID == good.ID && x.AlcoCode == ga.AlcoCode) == null)
                {
                    ga.Add();
                    TeltaRexData.Alcohols.Add(ga);
                    good.Alcohols.Add(ga);
                }
                else
                    ga.Update();


                // Good type is "111" for beer and "1" otherwise; the tax system comes from the
                // settings and GoodFPID is fixed at 2.
                good.Property = new GoodProperty_v3()
                {
                    GoodType = queryGood.IsBeer ? 111.ToString() : 1.ToString(),
                    TaxSystem = CurrentSettings_v2.Egais_SNO,
                    GoodFPID = 2
                };

                good.Properties = new List<GoodProperty_v3>();

                // The three values are written as separate property records: TypeID 10 holds the
                // good type, 15 the tax system and 13 the FPID value.
                new GoodProperty_v3 { TypeID = 10, Value = good.Property.GoodType }.Update();
                new GoodProperty_v3 { TypeID = 15, Value = good.Property.TaxSystem.ToString() }.Update();
                new GoodProperty_v3 { TypeID = 13, Value = good.Property.GoodFPID.ToString() }.Update();

                good.Update("TeltaRex. ЕГАИС");
                // Partners are written after the good; importer data is requested only when the
                // reply names one. Partner failures do not change the true result, because
                // GetPartnerApi swallows them.
                GetPartnerApi(_good.owner_id);
                if (!string.IsNullOrWhiteSpace( _good.importer_OwnerID))
                {
                    GetPartnerApi(_good.importer_OwnerID);
                }
                return true;
            }
            catch
            {
                return false;
            }

           
        }
        /// <summary>
        /// Fetches an organization from the UTM organizations service by FSRAR ID and adds or
        /// updates the matching partner; an empty reply, a null result or any exception ends it
        /// silently.
        /// </summary>
        private void GetPartnerApi(string FsrarID)
        {
            try
            {
                string rep_company = UTM.GetRequestDoc_GET_API(CurrentSettings_v2.Egais_UTM, "api/services/nsi/organizations", FsrarID, "fsrarids");
                if (string.IsNullOrWhiteSpace(rep_company)) return;
                var company = Newtonsoft.Json.JsonConvert.DeserializeObject<Company_ApiRequest>(rep_company);
                if (company == null) return;

                var Partner = new Partner_v3();

                Partner.IdentityNumber = company.inn;//Пока здесь может быть 0, информация будет поступать из ЕГАИС со временем
                Partner.TaxNumber = company.kpp;
                Partner.UniqueCode = company.owner_ID;
                Partner.Address = company.fact_Address;
                Partner.AddressBusiness = company.dejure_Address;
                Partner.DisplayName = company.full_Name;
                Partner.PrintName = company.short_Name;
                Partner.PublicCode = company.country_Code;
                // Without an owner ID no partner is written, because there is nothing to match on.
                if (!string.IsNullOrWhiteSpace(company.owner_ID))
                {
                    // The cached partner with the same UniqueCode supplies ID, Code, GroupID,
                    // TypeID and CardNumber, so an update keeps those values instead of clearing
                    // them.
                    var _partn = TeltaRexData.Partners.FirstOrDefault(x => x.UniqueCode == company.owner_ID);

                    if (_partn == null) Partner.ID = 0;
                    else
                    {
                        Partner.ID = _partn.ID;
                        Partner.Code = _partn.Code;
                        Partner.GroupID = _partn.GroupID;
                        Partner.TypeID = _partn.TypeID;
                        Partner.CardNumber = _partn.CardNumber;
                    }

                    if (Partner.ID == 0)
                        Partner.Add("TeltaRex. ЕГАИС");
                    else
                    {
                        // The update runs inside BeginEdit/EndEdit; if Update reports failure,
                        // CancelEdit rolls the object back before EndEdit.
                        Partner.BeginEdit();
                        if (!Partner.Update("TeltaRex. ЕГАИС")) Partner.CancelEdit();
                        Partner.EndEdit();
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Writes every item at status 4 with a non-zero GoodID from the data getReportUtm stored
        /// on the item, not from a JSON reply, and moves each written item to 5; exceptions
        /// propagate to the caller.
        /// </summary>
        public void SaveUpdDataBaseGoods(TeltaRexBindingList<QueryGoodsXML> listgood)
        {

            if (TeltaRexData.Partners == null || TeltaRexData.Partners.Count == 0) Partner_v3.GetAll();
            if (TeltaRexData.Goods == null || TeltaRexData.Goods.Count == 0) Good_v3.GetAll(CurrentSettings_v2.Egais_PriceGroup, null);

            foreach (QueryGoodsXML q in listgood)
            {
                if (q.StatusInt == 4 && q.GoodID != 0)
                {
                    // An item whose good ID is not present in the cache, or that has no producer
                    // data, is skipped and keeps its status. This overload has no catch.
                    var good = TeltaRexData.Goods.FirstOrDefault(x => x.ID == q.GoodID);
                    if (good == null || q.Producer == null) continue;
                    var ga = new GoodAlcohol
                    {
                        AlcoCode = q.AlcoCode,
                        CodeAP = Convert.ToInt32(q.CodeAP),
                        Capacity = q.Capacity,
                        GoodID = q.GoodID,
                        Volume = q.AlcoVolume,
                        Producer = q.Producer.ProducerFsrarID,
                        Importer = q.Importer == null ? string.Empty : q.Importer.ProducerFsrarID
                    };
                    
                    // Unlike the single-item overload, this path only updates the alcohol entry
                    // and never adds one or touches the alcohol cache.
                    ga.Update();
                    

                    good.Property = new GoodProperty_v3()
                    {
                        GoodType = q.IsBeer ? 111.ToString() : 1.ToString(),
                        TaxSystem = CurrentSettings_v2.Egais_SNO,
                        GoodFPID = 2
                    };

                    good.Properties = new List<GoodProperty_v3>();

                    new GoodProperty_v3 { TypeID = 10, Value = good.Property.GoodType }.Update();
                    new GoodProperty_v3 { TypeID = 15, Value = good.Property.TaxSystem.ToString() }.Update();
                    new GoodProperty_v3 { TypeID = 13, Value = good.Property.GoodFPID.ToString() }.Update();

                    good.Update("TeltaRex. ЕГАИС");

                    // A missing importer is replaced by an empty one, which has no FSRAR ID and so
                    // is not written.
                    if (q.Importer == null) q.Importer = new Producer_v2();
                    // A partner ID already on the item skips the lookup and the whole
                    // add-or-update block below, so nothing is written for that partner; it is
                    // written only when the ID is 0 and an FSRAR ID is present.
                    var Partner = new Partner_v3 { ID = q.Importer.ID };

                    Partner.IdentityNumber = q.Importer.ProducerINN;//Пока здесь может быть 0, информация будет поступать из ЕГАИС со временем
                    Partner.TaxNumber = q.Importer.ProducerKPP;
                    Partner.UniqueCode = q.Importer.ProducerFsrarID;
                    Partner.Address = q.Importer.ProducerAddress;
                    Partner.DisplayName = q.Importer.ProducerName;
                    // Both display and print names take ProducerName, since the item holds a
                    // single name.
                    Partner.PrintName = q.Importer.ProducerName;
                    Partner.PublicCode = q.Importer.ProducerCountry;
                    if (Partner.ID == 0 && !string.IsNullOrWhiteSpace(q.Importer.ProducerFsrarID))
                    {
                        var _partn = TeltaRexData.Partners.FirstOrDefault(x => x.UniqueCode == q.Importer.ProducerFsrarID);

                        if (_partn == null) Partner.ID = 0;
                        else
                        {
                            Partner.ID = _partn.ID;
                            Partner.Code = _partn.Code;
                            Partner.GroupID = _partn.GroupID;
                            Partner.TypeID = _partn.TypeID;
                            Partner.CardNumber = _partn.CardNumber;
                        }

                        if (Partner.ID == 0)
                            Partner.Add("TeltaRex. ЕГАИС");
                        else
                        {
                            Partner.BeginEdit();
                            if (!Partner.Update("TeltaRex. ЕГАИС")) Partner.CancelEdit();
                            Partner.EndEdit();
                        }
                    }

                    // The producer follows the same rule as the importer, except that a blank INN
                    // or KPP is saved as an empty string.
                    Partner = new Partner_v3 { ID = q.Producer.ID };

                    Partner.IdentityNumber = string.IsNullOrWhiteSpace(q.Producer.ProducerINN) ? string.Empty : q.Producer.ProducerINN;
                    Partner.TaxNumber = string.IsNullOrWhiteSpace(q.Producer.ProducerKPP) ? string.Empty : q.Producer.ProducerKPP;
                    Partner.UniqueCode = q.Producer.ProducerFsrarID;
                    Partner.Address = q.Producer.ProducerAddress;
                    Partner.DisplayName = q.Producer.ProducerName;
                    Partner.PrintName = q.Producer.ProducerName;
                    Partner.PublicCode = q.Producer.ProducerCountry;
                    if (Partner.ID == 0 && !string.IsNullOrWhiteSpace(q.Producer.ProducerFsrarID))
                    {
                        var _partn = TeltaRexData.Partners.FirstOrDefault(x => x.UniqueCode == q.Producer.ProducerFsrarID);

                        if (_partn == null) Partner.ID = 0;
                        else
                        {
                            Partner.ID = _partn.ID;
                            Partner.Code = _partn.Code;
                            Partner.GroupID = _partn.GroupID;
                            Partner.TypeID = _partn.TypeID;
                            Partner.CardNumber = _partn.CardNumber;
                        }

                        if (Partner.ID == 0)
                            Partner.Add("TeltaRex. ЕГАИС");
                        else
                        {
                            Partner.BeginEdit();
                            if (!Partner.Update("TeltaRex. ЕГАИС")) Partner.CancelEdit();
                            Partner.EndEdit();
                        }
                    }
                    // Status 5 is set only after the good, alcohol entry and both partner steps
                    // finish without an exception.
                    q.Status = EnumerationStatusQueryGoods.GetDescription(EnumerationStatusQueryGoods.StatusQueryGoods.InsertDB);
                    q.StatusInt = 5;
                }
            }
        }


        /// <summary>
        /// Builds a QueryAP document owned by the given FSRAR ID with one parameter "КОД" set to
        /// the alcohol code, and returns it serialized to an XML string.
        /// </summary>
        private string GetQueryAP(string AlcoCode, string FSRARID)
        {
            string file = string.Empty;

            Documents Documents = new Documents();

            Documents.Owner = new SenderInfo
            {
                FSRAR_ID = FSRARID,
            };

            Documents.Document = new DocBody
            {
                ItemElementName = ItemChoiceType.QueryAP,
                Item = new QueryParameters
                {
                    Parameters = new Parameter[]
                    {
                        new Parameter { Name = "КОД", Value = AlcoCode  }
                    }
                }
            };

            var x = new System.Xml.Serialization.XmlSerializer(typeof(Documents));

            using (var ms = new MemoryStream())
            {
                x.Serialize(ms, Documents);
                // Rewound for the same reason as in SerializeDoc: without it the read starts at
                // the end and yields nothing.
                ms.Position = 0;

                file = new StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }

            return file;
        }
    }
    /// <summary>
    /// Shape of one element of the UTM productions JSON reply. Only alcPerc, capacity, isUnpacked,
    /// owner_id, importer_OwnerID and productType_Code are read in this code.
    /// </summary>
    public class QueryGood_ApiRequest
    {
        public decimal alcPerc { get; set; }
        public decimal alcPercMax { get; set; }
        public decimal alcPercMin { get; set; }
        public string alc_Code { get; set; }
        public string alc_Name_Full { get; set; }
        public string brand { get; set; }
        public decimal capacity { get; set; }
        public string country_Code { get; set; }
        public string frap_Id { get; set; }
        public string importer_OwnerID { get; set; }
        public bool isUnpacked { get; set; }
        public string owner_id { get; set; }
        public string package_type_code { get; set; }
        public string package_type_descr { get; set; }
        public string productType_Code { get; set; }
        public string productType_Descr { get; set; }
        public string productVid_Code { get; set; }
        public string productVid_Descr { get; set; }
        public int shelflife { get; set; }
    }
    /// <summary>
    /// Shape of the UTM organizations JSON reply; region_Code and isLicense are deserialized but
    /// not read by GetPartnerApi.
    /// </summary>
    public class Company_ApiRequest
    {
        public string owner_ID { get; set; }
        public string full_Name { get; set; }
        public string short_Name { get; set; }
        public string inn { get; set; }
        public string kpp { get; set; }
        public string country_Code { get; set; }
        public string region_Code { get; set; }
        public string dejure_Address { get; set; }
        public string fact_Address { get; set; }
        public bool isLicense { get; set; }
    }
}
