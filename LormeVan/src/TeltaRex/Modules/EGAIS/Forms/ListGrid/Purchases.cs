/*
 * Holds one incoming EGAIS waybill row shown in a list grid and drives its processing. Its
 * properties carry the raw XML strings, registration numbers, sums and a numeric status.
 * GetFileWaybill turns either the raw WayBill and form 2 registration XML, or a saved TTN XML,
 * into a FileWaybillV3_v2 with Position_v2 rows. ChangeNewStatus starts a background loop that
 * polls UTM once a minute, reads tickets matched by Signatura or TTNReg, moves StatusInt through
 * StatusTTN values, stores each ticket through DataBaseEgaisManager and deletes it from UTM. Every
 * StatusInt change raises PropertyChanged and ChangeStatus, and CancelTokenTTN, read by all
 * polling methods, stops the loop.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    using Document = LormeVan.TeltaRex.Modules.EGAIS;
    /// <summary>
    /// Bound to a grid through INotifyPropertyChanged, but only the StatusInt setter raises
    /// PropertyChanged; every other auto-property changes without any notification, so the grid
    /// sees those values only when it re-reads the row.
    /// </summary>
    public class Purchases : INotifyPropertyChanged
    {
        /// <summary>
        /// Public delegate field with the Action&lt;Purchases&gt; shape that ChangeNewStatus fits.
        /// When the polling loop in AsyncChangeStatus reaches a final status it removes
        /// ChangeNewStatus from this field, so a subscription added once stops receiving calls
        /// after that.
        /// </summary>
        public Action<Purchases> GetTicket;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling member's name, so the call inside the StatusInt
        /// setter reports "StatusInt" without a string literal.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Signature of the ChangeStatus event; the EgEventArgsOperations argument carries the new
        /// numeric status passed to refrGrid.
        /// </summary>
        public delegate void EgEventArgsHandler(object sender, EgEventArgsOperations e);
        /// <summary>
        /// Событие обновление потомка
        /// </summary>
        public event EgEventArgsHandler ChangeStatus;

        /// <summary>
        /// Выполнить метод обновления потомков
        /// </summary>
        /// <param name="statusInt"></param>
        public void refrGrid(int statusInt)
        {
            //Вызываем обновление потомка. Параметр - что редактировали
            ChangeStatus?.Invoke(this, new EgEventArgsOperations(statusInt));
        }

        /// <summary>
        /// Set when the object is constructed; nothing in this class updates it afterwards.
        /// </summary>
        public DateTime dtEditStatus { get; set; } = DateTime.Now;

        public ItemChoiceType ItemChoiceType { get; set; }
        /// <summary>
        /// Url получения файла WayBill.xml
        /// </summary>
        public string urlWaybill { get; set; }
        /// <summary>
        /// Файл WayBill.xml ТТН
        /// </summary>
        public string FileWaybillString { get; set; }
        /// <summary>
        /// Url получения файла регистрационных данных формы 2
        /// </summary>
        public string urlForm2RegInfo { get; set; }
        /// <summary>
        /// Файл WayBill_v3.xml регистрационных данных формы 2
        /// </summary>
        public string FileForm2RegInfoString { get; set; }
        /// <summary>
        /// Url получения файла истории форм 2
        /// </summary>
        public string urlHistoryF2 { get; set; }
        /// <summary>
        /// Файл истории форм 2
        /// </summary>
        public string FileHistoryF2 { get; set; }
        /// <summary>
        /// Файл WayBill_v4.xml ТТН
        /// </summary>
        public string FileTTNxmlString { get; set; }
        /// <summary>
        /// Порядковый номер операции
        /// </summary>
        public int OperNumber { get; set; }
        /// <summary>
        /// Тип
        /// </summary>
        public int TypeInt { get; set; }
        /// <summary>
        /// ID документа создателя
        /// </summary>
        public int BaseUTMDocID { get; set; }
        /// <summary>
        /// ID базового документа
        /// </summary>
        public int BaseEditDoc { get; set; }
        /// <summary>
        /// Дата
        /// </summary>
        public DateTime Data { get; set; }
        /// <summary>
        /// Номер накладной
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// Внутренний идентификатор ТТН из WayBill_v3.xml
        /// </summary>
        public string Identity { get; set; }
        /// <summary>
        /// Регистрационный номер ТТН из WayBill.xml
        /// </summary>
        public string TTNReg { get; set; }
        /// <summary>
        /// Код поставщика
        /// </summary>
        public int ShipperID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Shipper { get; set; }
        /// <summary>
        /// ИНН
        /// </summary>
        public string INN { get; set; }
        /// <summary>
        /// Сумма документа
        /// </summary>
        public decimal DocSum { get; set; }
        /// <summary>
        /// Сумма подтверждения
        /// </summary>
        public decimal DocSumConfirm { get; set; }
        /// <summary>
        /// Private backing store for StatusInt. Assigning it directly instead of StatusInt would
        /// skip both PropertyChanged and ChangeStatus.
        /// </summary>
        int statusInt { get; set; }
        /// <summary>
        /// Код cтатуса
        /// </summary>
        public int StatusInt
        {
            get { return statusInt; }
            set
            {
                // Assigning the value it already holds does nothing, so a status check that lands
                // on the same code raises no events.
                if (value != statusInt)
                {
                    statusInt = value;
                    // Order: the binding is told through PropertyChanged first, then ChangeStatus
                    // subscribers receive the same number through refrGrid.
                    NotifyPropertyChanged();
                    refrGrid(value);
                }
            }
        }
        /// <summary>
        /// Статус ТТН
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// Подпись ТТН
        /// </summary>
        public string Signatura { get; set; }
        /// <summary>
        /// Квитанция об отправке WayBill
        /// </summary>
        public string Ticket { get; set; }
        /// <summary>
        /// ID базового документа в базе
        /// </summary>
        public int BaseHistoryID { get; set; }
        /// <summary>
        /// ID документа отправки тикета
        /// </summary>
        public int DocSendID { get; set; }
        /// <summary>
        /// Токен отмены для получения ТТН
        /// </summary>
        public CancellationTokenSource CancelTokenTTN { get; set; } = new CancellationTokenSource();
        /// <summary>
        /// Заполнить Файл Накладная во внутренние заготовку для печати документов
        /// </summary>
        /// <param name="fwb"></param>
        /// <returns></returns>
        public void GetFileWaybill(out FileWaybillV3_v2 fwb, TeltaRexBindingList<Good_v3> BsGoods_v2List, bool isPrint = false)
        {
            // Parser for the UTM document strings; used only in the raw-file branch below.
            GetDataInTTN getDataInTTN = new GetDataInTTN();
            // fwb always gets a fresh object first, so the out value is non-null in the raw branch
            // even when the waybill item matches neither type below.
            fwb = new FileWaybillV3_v2();
            // Status code 0 or a print request rebuilds the positions from the raw UTM files; any
            // other status reads the XML saved in FileTTNxmlString through GetTTNinFile.
            if (StatusInt == 0 || isPrint)
            {
                string fileWb = FileWaybillString;
                string fileF2 = FileForm2RegInfoString;
                Documents wayBill = new Documents();
                // Both strings are parsed into Documents: the first holds the waybill itself, the
                // second the form 2 registration that supplies WBRegId and, per row, InformF2RegId
                // and BottlingDate.
                wayBill = getDataInTTN.DeserializeDocuments(fileWb);
                Documents wayBill2 = new Documents();
                wayBill2 = getDataInTTN.DeserializeDocuments(fileF2);
                // The cast requires the second file's item to be WayBillInformF2RegType; any other
                // item type throws InvalidCastException before any position is built.
                List<Document.InformF2PositionType> listUotD = ((Document.WayBillInformF2RegType)wayBill2.Document.Item).Content.ToList();
                fwb.Positions = new TeltaRexBindingList<Position_v2>();
                // The WayBillType_v3 branch keeps the waybill's own units; the WayBillType_v4
                // branch below converts non-piece rows to litres. If the item is neither type, fwb
                // keeps only its empty Positions list and unset header fields.
                if (wayBill.Document.Item is WayBillType_v3 wayBillV2)
                {
                    fwb.Shipper = wayBillV2.Header.Shipper;
                    fwb.Consignee = wayBillV2.Header.Consignee;
                    fwb.Number = wayBillV2.Header.NUMBER;
                    fwb.Type = wayBillV2.Header.Type;
                    fwb.ShippingDate = wayBillV2.Header.ShippingDate;
                    fwb.Date = wayBillV2.Header.Date;
                    fwb.WBRegId = ((Document.WayBillInformF2RegType)wayBill2.Document.Item).Header.WBRegId;
                    // Row numbers start at 1 and follow the order of the waybill's Content.
                    int countRow = 1;
                    foreach (var item in wayBillV2.Content)
                    {
                        // SumPriceIn is Price times Quantity, e.g. 250.00 × 6 = 1500.00.
                        // PurshaseQuantity starts at the full Quantity for rows without mark info
                        // and at 0 for marked rows. Measure is "шт." for WbUnitType.Item and "дал"
                        // for any other unit type.
                        Position_v2 pos = new Position_v2()
                        {
                            RowNumber = countRow,
                            Identity = item.Identity,
                            FormA = item.FARegId,
                            FormB = item.InformF2.F2RegId,
                            ShortName = item.Product.ShortName,
                            FullName = item.Product.FullName,
                            AlcVolume = item.Product.AlcVolume,
                            AlkoCode = item.Product.AlcCode,
                            ProductVCode = item.Product.ProductVCode,
                            Producer = item.Product.Producer,
                            PriceIn = item.Price,
                            Quantity = item.Quantity,
                            SumPriceIn = item.Price * item.Quantity,
                            PurshaseQuantity = item.InformF2.MarkInfo == null ? item.Quantity : 0.0M,
                            Capacity = item.Product.Capacity,
                            Measure = item.Product.UnitType == WbUnitType.Item ? "шт." : "дал",
                            BarcodeSupplier = item.EAN13,
                            WbUnitType1 = item.Product.UnitType
                        };
                        countRow++;
                        // Marked rows get a flat MarkCodes list and an AmcList pairing each mark
                        // with its box number, Status false meaning not yet read. Boxes whose
                        // amclist is null add nothing, so a row can end with both lists empty but
                        // not null.
                        if (item.InformF2.MarkInfo != null)
                        {
                            pos.MarkCodes = new List<string>();
                            List<ReadInfo_v2> amcList = new List<ReadInfo_v2>();
                            foreach (var itemInfo in item.InformF2.MarkInfo)
                            {
                                if (itemInfo.amclist != null)
                                {
                                    foreach (var item1 in itemInfo.amclist.Items)
                                    {
                                        pos.MarkCodes.Add(item1);
                                        ReadInfo_v2 readInfo_V2 = new ReadInfo_v2()
                                        {
                                            BoxNumber = itemInfo.boxnumber,
                                            Status = false,
                                            Mark = item1
                                        };
                                        amcList.Add(readInfo_V2);
                                    }
                                }

                            }

                            pos.AmcList = amcList;
                        }

                        // Rows are matched to the form 2 registration by Identity and the first
                        // match is used; a row with no match makes resultWB[0] throw
                        // ArgumentOutOfRangeException.
                        var resultWB = listUotD.Where(x => x.Identity == item.Identity).ToList();
                        pos.FormBRegInfo = resultWB[0].InformF2RegId;
                        pos.BottlingDate = resultWB[0].BottlingDate;
                        // Link to the local catalogue: AlcCode finds the first Alcohols entry, its
                        // GoodID the Goods entry, and only when both exist are selling price,
                        // previous purchase price, code, measure and ID copied. Otherwise those
                        // fields keep their defaults and Measure keeps the waybill unit.
                        var Alco = TeltaRexData.Alcohols.FirstOrDefault(x => x.AlcoCode == item.Product.AlcCode);
                        if (Alco != null)
                        {
                            var good = TeltaRexData.Goods.FirstOrDefault(x => x.ID == Alco.GoodID);
                            if (good != null)
                            {
                                pos.PriceOut = good.PriceOut;
                                pos.oldPriceIn = good.PriceIn;
                                pos.Code = good.Code;
                                pos.Measure = good.MeasureMain;
                                pos.ID = good.ID;
                            }
                        }
                        // Positions are added in waybill order, matching RowNumber.
                        fwb.Positions.Add(pos);
                    }
                }
                else
                {
                    if (wayBill.Document.Item is WayBillType_v4 wayBillV3)
                    {
                        fwb.Shipper = wayBillV3.Header.Shipper;
                        fwb.Consignee = wayBillV3.Header.Consignee;
                        fwb.Number = wayBillV3.Header.NUMBER;
                        fwb.Type = wayBillV3.Header.Type;
                        fwb.ShippingDate = wayBillV3.Header.ShippingDate;
                        fwb.Date = wayBillV3.Header.Date;
                        fwb.WBRegId = ((Document.WayBillInformF2RegType)wayBill2.Document.Item).Header.WBRegId;
                        int countRow = 1;
                        // Same per-row mapping as the WayBillType_v3 branch, with the unit
                        // conversion and catalogue differences noted below.
                        foreach (var item in wayBillV3.Content)
                        {
                            Position_v2 pos = new Position_v2()
                            {
                                RowNumber = countRow,
                                Identity = item.Identity,
                                FormA = item.FARegId,
                                FormB = item.InformF2.F2RegId,
                                ShortName = item.Product.ShortName,
                                FullName = item.Product.FullName,
                                AlcVolume = item.Product.AlcVolume,
                                AlkoCode = item.Product.AlcCode,
                                ProductVCode = item.Product.ProductVCode,
                                Producer = item.Product.Producer,
                                PriceIn = item.Price,
                                Quantity = item.Quantity,
                                SumPriceIn = item.Price * item.Quantity,
                                PurshaseQuantity = item.InformF2.MarkInfo == null ? item.Quantity : 0.0M,
                                Capacity = item.Product.Capacity,
                                Measure = item.Product.UnitType == WbUnitType.Item ? "шт." : "дал",
                                BarcodeSupplier = item.EAN13,
                                WbUnitType1 = item.Product.UnitType
                            };
                            countRow++;
                            // Non-piece rows are restated from decalitres to litres: price per
                            // unit divides by 10 and quantities multiply by 10, e.g. 2 дал at 900
                            // becomes 20 л at 90. SumPriceIn was computed before the change from
                            // the original values (1800) and still equals 90 × 20. Capacity is
                            // cleared to 0 for these rows.
                            if (item.Product.UnitType != WbUnitType.Item)
                            {
                                pos.Measure = "л";
                                pos.PriceIn = item.Price / 10;
                                pos.Quantity = item.Quantity * 10;
                                // For marked rows PurshaseQuantity is already 0, so only unmarked
                                // rows change here.
                                pos.PurshaseQuantity = pos.PurshaseQuantity * 10;
                                pos.Capacity = 0.0M;
                            }
                            // Mark collection works exactly as in the WayBillType_v3 branch.
                            if (item.InformF2.MarkInfo != null)
                            {
                                pos.MarkCodes = new List<string>();
                                List<ReadInfo_v2> amcList = new List<ReadInfo_v2>();
                                foreach (var itemInfo in item.InformF2.MarkInfo)
                                {
                                    if (itemInfo.amclist != null)
                                    {
                                        foreach (var item1 in itemInfo.amclist.Items)
                                        {
                                            pos.MarkCodes.Add(item1);
                                            ReadInfo_v2 readInfo_V2 = new ReadInfo_v2()
                                            {
                                                BoxNumber = itemInfo.boxnumber,
                                                Status = false,
                                                Mark = item1
                                            };
                                            amcList.Add(readInfo_V2);
                                        }
                                    }

                                }

                                pos.AmcList = amcList;
                            }

                            var resultWB = listUotD.Where(x => x.Identity == item.Identity).ToList();
                            pos.FormBRegInfo = resultWB[0].InformF2RegId;
                            pos.BottlingDate = resultWB[0].BottlingDate;
                            var Alco = TeltaRexData.Alcohols.FirstOrDefault(x => x.AlcoCode == item.Product.AlcCode);
                            if (Alco != null)
                            {
                                var good = TeltaRexData.Goods.FirstOrDefault(x => x.ID == Alco.GoodID);
                                if (good != null)
                                {
                                    // Here the catalogue's DisplayName replaces the waybill's
                                    // FullName and its Barcode is added; Measure is not
                                    // overwritten, so the litre unit set above survives.
                                    pos.FullName = good.DisplayName;
                                    // Catalogue prices kept per "дал" are divided by 10 only when
                                    // this row was converted to litres, e.g. PriceOut 1200 per дал
                                    // shows as 120 per л; in every other case the catalogue price
                                    // is used unchanged.
                                    pos.PriceOut = pos.Measure == "л" && good.MeasureMain == "дал" ? good.PriceOut / 10 : good.PriceOut;
                                    pos.oldPriceIn = pos.Measure == "л" && good.MeasureMain == "дал" ? good.PriceIn / 10 : good.PriceIn;
                                    pos.Code = good.Code;
                                    pos.ID = good.ID;
                                    pos.Barcode = good.Barcode;
                                }
                            }
                            fwb.Positions.Add(pos);

                        }
                    }
                }
            }
            else
            {
                // Positions come from the saved XML instead; fwb is null if that XML fits neither
                // waybill format.
                fwb = GetTTNinFile();
            }
        }
        /// <summary>
        /// Десериализация файла v2
        /// </summary>
        /// <param name="file"></param>
        /// <param name="fwb"></param>
        /// <returns></returns>
        public bool DeserializeFile_v2(string file, out FileWaybillV3_v2 fwb)
        {
            // Any exception from parsing or deserialization is caught; the method then returns
            // false with fwb set to null, which lets GetFileTTNxml move on to the other format.
            try
            {
                fwb = new FileWaybillV3_v2();
                XmlDocument xmlDoc = new XmlDocument();
                // LoadXml rejects text that is not well-formed XML before the serializer runs; the
                // serializer then reads the document's InnerXml.
                xmlDoc.LoadXml(file);

                fwb = new FileWaybillV3_v2();
                using (XmlReader reader = XmlReader.Create(new StringReader(xmlDoc.InnerXml)))
                {
                    // XmlSerializer throws InvalidOperationException when the root element or
                    // content does not fit FileWaybillV3_v2, and the catch turns that into a false
                    // result.
                    XmlSerializer ser = new XmlSerializer(typeof(FileWaybillV3_v2));
                    fwb = (FileWaybillV3_v2)ser.Deserialize(reader);
                }
            }
            catch
            {
                fwb = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Десериализация файла
        /// </summary>
        /// <param name="file"></param>
        /// <param name="fwb"></param>
        /// <returns></returns>
        public bool DeserializeFile(string file, out FileWaybillV3 fwb)
        {
            // Same steps as DeserializeFile_v2 but for the FileWaybillV3 shape; true is returned
            // only after Deserialize completes without an exception.
            try
            {
                fwb = new FileWaybillV3();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(file);

                using (XmlReader reader = XmlReader.Create(new StringReader(xmlDoc.InnerXml)))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(FileWaybillV3));
                    fwb = (FileWaybillV3)ser.Deserialize(reader);
                }

                return true;
            }
            catch
            {
                fwb = null;
                return false;
            }
        }

        /// <summary>
        /// Получение файла организации
        /// </summary>
        /// <param name="partner"></param>
        /// <returns></returns>
        public static OrgInfoRus_v2 GetOrgInfoRus_v2(Partner partner)
        {
            object orgItem = null;
            // A blank or whitespace KPP selects FLType, which carries INN but no KPP; any other
            // KPP selects ULType with both. Both cases copy description, Country and RegionCode
            // into an OrgAddressTypeULFL.
            if (string.IsNullOrWhiteSpace(partner.KPP))
            {
                orgItem = new FLType
                {
                    FullName = partner.FullName,
                    ShortName = partner.ShortName,
                    ClientRegId = partner.ClientRegID,
                    INN = partner.INN,
                    address = new OrgAddressTypeULFL
                    {
                        description = partner.Address.Description,
                        Country = partner.Address.Country,
                        RegionCode = partner.Address.RegionCode
                    }
                };
            }
            else
            {
                orgItem = new ULType()
                {
                    FullName = partner.FullName,
                    ShortName = partner.ShortName,
                    ClientRegId = partner.ClientRegID,
                    INN = partner.INN,
                    KPP = partner.KPP,
                    address = new OrgAddressTypeULFL
                    {
                        description = partner.Address.Description,
                        Country = partner.Address.Country,
                        RegionCode = partner.Address.RegionCode
                    }
                };
            }

            // The chosen object goes into the untyped Item field, so consumers tell FLType and
            // ULType apart by runtime type.
            return new OrgInfoRus_v2
            {
                Item = orgItem
            };
        }
        /// <summary>
        /// Получение файла организации
        /// </summary>
        /// <param name="partner"></param>
        /// <returns></returns>
        public static OrgInfo_v2 GetOrgInfo_v2(Partner partner)
        {
            object orgItem = null;
            // Three cases: KPP and INN both blank give FOType with an OrgAddressTypeFOTS of
            // description and Country only; blank KPP with an INN gives FLType; a KPP gives
            // ULType. Unlike GetOrgInfoRus_v2, this version can represent a partner with no INN at
            // all.
            if (string.IsNullOrWhiteSpace(partner.KPP))
            {
                if (string.IsNullOrWhiteSpace(partner.INN))
                {
                    orgItem = new FOType()
                    {
                        FullName = partner.FullName,
                        ShortName = partner.ShortName,
                        ClientRegId = partner.ClientRegID,
                        address = new OrgAddressTypeFOTS
                        {
                            description = partner.Address.Description,
                            Country = partner.Address.Country
                        }
                    };
                }
                else
                {
                    orgItem = new FLType
                    {
                        FullName = partner.FullName,
                        ShortName = partner.ShortName,
                        ClientRegId = partner.ClientRegID,
                        INN = partner.INN,
                        address = new OrgAddressTypeULFL
                        {
                            description = partner.Address.Description,
                            Country = partner.Address.Country,
                            RegionCode = partner.Address.RegionCode
                        }
                    };
                }
            }
            else
            {
                orgItem = new ULType()
                {
                    FullName = partner.FullName,
                    ShortName = partner.ShortName,
                    ClientRegId = partner.ClientRegID,
                    INN = partner.INN,
                    KPP = partner.KPP,
                    address = new OrgAddressTypeULFL
                    {
                        description = partner.Address.Description,
                        Country = partner.Address.Country,
                        RegionCode = partner.Address.RegionCode
                    }
                };
            }

            return new OrgInfo_v2
            {
                Item = orgItem
            };
        }
        /// <summary>
        /// Получение старых данных о марках
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public List<ReadInfo_v2> GetOldAmcList(Position pos)
        {
            // Flattens a saved Position's box lists into ReadInfo_v2 rows: marks under amclistRead
            // get Status true, marks under amclistUnRead Status false, read marks first, each
            // keeping its BoxNumber. Either list may be null and is skipped; both null give an
            // empty list.
            List<ReadInfo_v2> list = new List<ReadInfo_v2>();
            if (pos.amclistRead != null)
            {
                foreach (var item in pos.amclistRead.BoxInfo)
                {
                    foreach (var item1 in item.amclist)
                    {
                        ReadInfo_v2 readInfo_V2 = new ReadInfo_v2()
                        {
                            Status = true,
                            BoxNumber = item.BoxNumber,
                            Mark = item1
                        };
                        list.Add(readInfo_V2);
                    }

                }
            }

            if (pos.amclistUnRead != null)
            {
                foreach (var item in pos.amclistUnRead.BoxInfo)
                {
                    foreach (var item1 in item.amclist)
                    {
                        ReadInfo_v2 readInfo_V2 = new ReadInfo_v2()
                        {
                            Status = false,
                            BoxNumber = item.BoxNumber,
                            Mark = item1
                        };
                        list.Add(readInfo_V2);
                    }

                }
            }

            return list;
        }

        /// <summary>
        /// Отмена получения
        /// </summary>
        public void StopGetTicket()
        {
            // Cancel, then Dispose, then null: every polling method tests for null as well as
            // IsCancellationRequested, so each one returns at its next test. A second call does
            // nothing because CancelTokenTTN is already null, and nothing in this class assigns a
            // new source afterwards.
            CancelTokenTTN?.Cancel();
            CancelTokenTTN?.Dispose();
            CancelTokenTTN = null;
        }

        /// <summary>
        /// Получить позицию в формате v2
        /// </summary>
        /// <param name="listpos">ТТН список позиций</param>
        /// <returns></returns>
        public TeltaRexBindingList<Position_v2> GetPosition_v2(List<Position> listpos)
        {
            // Copies saved Position rows into Position_v2 with RowNumber counting from 1,
            // recomputing SumPriceIn as Quantity × PriceIn instead of reading a stored sum.
            TeltaRexBindingList<Position_v2> list = new TeltaRexBindingList<Position_v2>();
            int count = 1;
            foreach (Position item in listpos)
            {
                Position_v2 position_V2 = new Position_v2()
                {
                    RowNumber = count,
                    ID = string.IsNullOrWhiteSpace(item.ID) ? 0 : Convert.ToInt32(item.ID),
                    Identity = item.Identity,
                    BottlingDate = Convert.ToDateTime(item.BottlingDate),
                    Quantity = item.Quantity,
                    PurshaseQuantity = item.PurshaseQuantity,
                    alcPerccent = string.IsNullOrWhiteSpace(item.alcPerccent) ? 0.0M : Convert.ToDecimal(item.alcPerccent),
                    alcPercentMax = string.IsNullOrWhiteSpace(item.alcPercentMax) ? 0.0M : Convert.ToDecimal(item.alcPercentMax),
                    alcPercentMin = string.IsNullOrWhiteSpace(item.alcPercentMin) ? 0.0M : Convert.ToDecimal(item.alcPercentMin)
                };
                count++;
                // Marks from the saved read and unread lists keep their read flag, unlike the
                // raw-file branch where every mark starts unread.
                position_V2.AmcList = GetOldAmcList(item);
                position_V2.AlkoCode = item.AlkoCode;
                // FormaA and FormaB.FormaBItem are dereferenced without a null check; their RegIds
                // fill FormA and FormB, while FormBRegInfo takes the saved FormB string.
                position_V2.FormA = item.FormaA.RegId;
                position_V2.FormB = item.FormaB.FormaBItem.BRegId;
                position_V2.FormBRegInfo = item.FormB;
                position_V2.FullName = item.FullName;
                position_V2.ShortName = item.ShortName;
                position_V2.Code = item.Code;
                position_V2.Code = item.Code;
                position_V2.Measure = item.Measure;
                position_V2.PriceIn = item.PriceIn;
                position_V2.PriceOut = item.PriceOut;
                position_V2.ProductVCode = item.ProductVCode;
                position_V2.SumPriceIn = item.Quantity * item.PriceIn;
                // Producer is rebuilt through GetOrgInfo_v2, so a producer with neither KPP nor
                // INN becomes FOType.
                position_V2.Producer = GetOrgInfo_v2(item.Producer);
                position_V2.PackID = item.PackID;
                // TryParse, unlike the Convert calls above, turns unparsable or empty text into 0
                // without an exception, e.g. "0.5" becomes 0.5 only if the current culture uses a
                // dot as decimal separator.
                decimal.TryParse(item.AlcVolume, out decimal almVol);
                position_V2.AlcVolume = almVol;
                decimal.TryParse(item.Capacity, out decimal decCap);
                position_V2.Capacity = decCap;
                list.Add(position_V2);
            }
            return list;
        }
        /// <summary>
        /// Получить ТТН в формате v2
        /// </summary>
        /// <returns></returns>
        public FileWaybillV3_v2 GetTTNinFile()
        {
            // GetFileTTNxml tries the FileWaybillV3 shape first; a match is converted field by
            // field to the v2 shape, a v2 match is returned as it is, and anything else yields
            // null.
            var ttn = GetFileTTNxml(FileTTNxmlString);
            if (ttn is FileWaybillV3)
            {
                FileWaybillV3 file = ((FileWaybillV3)ttn);
                return new FileWaybillV3_v2()
                {
                    Identity = file.Identity,
                    Date = file.Date,
                    OwnerFSRARID = file.OwnerFSRARID,
                    WBRegId = file.WBRegId,
                    Number = file.Number,
                    ShippingDate = file.ShippingDate,
                    Type = (WbType2)file.Type,
                    Shipper = GetOrgInfoRus_v2(file.Shipper),
                    Consignee = file.Consignee == null ? null : GetOrgInfo_v2(file.Consignee),
                    Positions = GetPosition_v2(file.Positions)
                };
            }
            else
            {
                if (ttn is FileWaybillV3_v2)
                {
                    return (FileWaybillV3_v2)ttn;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Получить файл трн
        /// </summary>
        /// <param name="file">String на входе</param>
        /// <returns></returns>
        public object GetFileTTNxml(string file)
        {
            // Order matters: a string that deserializes as FileWaybillV3 is returned as that type
            // even if it would also fit FileWaybillV3_v2.
            if (DeserializeFile(file, out FileWaybillV3 fileWaybill))
            {
                return fileWaybill;
            }
            else
            {
                if (DeserializeFile_v2(file, out FileWaybillV3_v2 fileWaybill_v2))
                {
                    return fileWaybill_v2;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Finds a public instance method by name with GetMethod(string) and invokes it on a
        /// thread-pool thread with Parameters as its argument array. A name that matches nothing
        /// leaves theMethod null and Invoke then throws inside the task; exceptions from the
        /// invoked method reach the awaiting caller wrapped in TargetInvocationException. The
        /// method's return value is discarded.
        /// </summary>
        public async Task AsyncVoid(string s,object[] Parameters = null)
        {
            Type t = this.GetType();
            System.Reflection.MethodInfo theMethod = t.GetMethod(s);
            await Task.Run(() =>
               {
                   return theMethod.Invoke(this, Parameters);
               });
        }

        /// <summary>
        /// Обновление тикетов
        /// </summary>
        /// <param name="p"></param>
        public async void ChangeNewStatus(Purchases p)
        {
            // async void matches the Action<Purchases> shape of GetTicket; the caller regains
            // control at the first await and can observe neither the end of the polling loop nor
            // its exceptions.
            await AsyncVoid(nameof(AsyncChangeStatus), new object[] { p });
        }

        /// <summary>
        /// Обработка статусов тикетов 
        /// </summary>
        /// <param name="p">Документ ТТН</param>
        /// <returns></returns>
        public void AsyncChangeStatus(Purchases p)
        {
            // The loop ends only when p.StatusInt reaches one of the eight listed final codes. The
            // single & evaluates every comparison but gives the same result as &&. Any other
            // status keeps the loop polling until cancellation.
            while (p.StatusInt != (int)EnumerationStatus.StatusTTN.SignFinish &
                p.StatusInt != (int)EnumerationStatus.StatusTTN.FormBError &
                p.StatusInt != (int)EnumerationStatus.StatusTTN.DivergenceError &
                p.StatusInt != (int)EnumerationStatus.StatusTTN.Abbreviated &
                p.StatusInt != (int)EnumerationStatus.StatusTTN.AnotherSignMistake &
                p.StatusInt != (int)EnumerationStatus.StatusTTN.RepealTicketError &
                p.StatusInt != (int)EnumerationStatus.StatusTTN.RepealFinish &
                p.StatusInt != (int)EnumerationStatus.StatusTTN.RepealError)
            {
                // Cancellation is checked once per pass here and again inside each check method;
                // returning here skips the unsubscribe at the end of the method.
                if (CancelTokenTTN == null || CancelTokenTTN.IsCancellationRequested)
                {
                    AppLogs.MessageLog($"MethodName {nameof(AsyncChangeStatus)}. Отмена получения статуса ТТН №{p.Number} ID {p.BaseEditDoc}", ELogStatus.Information);
                    return;
                }

                #region Успешные документы, отправка отказа
                // Runs even in demo mode: CoSubmission and CoSubmissionConfirm are turned into
                // NoSend without any UTM request.
                CheckStatusNo(p);
                #endregion

                // With Egais_Demo set no UTM request is made, so the status changes only through
                // CheckStatusNo.
                if (!CurrentSettings_v2.Egais_Demo)
                {
                    AppLogs.MessageLog($"Поиск тикета ТТН №{p.Number} ID {p.BaseEditDoc}", ELogStatus.Information);
                    // Each check returns at once unless p is in the status it handles. First and
                    // second checks run twice so that a status moved by one call can be handled by
                    // the next call in the same pass instead of after the sleep. The repeal checks
                    // follow in order: acceptance ticket, processing result, then ConfirmRepealWB.
                    CheckStatusFirst(p);
                    CheckStatusSecond(p);
                    CheckStatusFirst(p);
                    CheckStatusSecond(p);
                    CheckStatusDifference(p);
                    GetFirstTicketRepeal(p);
                    GetSecondTicketRepeal(p);
                    GetConfirmRepealWB(p);
                }

                // Blocks the thread-pool thread for 60 seconds between passes; cancellation is not
                // observed during the wait, only after it.
                Thread.Sleep(60000);
            }
            // Reached only when the status becomes final; a canceled loop returns earlier and
            // leaves ChangeNewStatus subscribed.
            GetTicket -= ChangeNewStatus;
        }

        #region Посылаем отказ
        private void CheckStatusNo(Purchases p)
        {
            // Only the two co-submission statuses lead to a change; any other status passes
            // through unchanged.
            if (p.StatusInt == (int)EnumerationStatus.StatusTTN.CoSubmission ||
                p.StatusInt == (int)EnumerationStatus.StatusTTN.CoSubmissionConfirm)
            {
                GetNewStatus(p);
            }
        }

        /// <summary>
        /// Отправка отказа
        /// </summary>
        /// <param name="p"></param>
        private void GetNewStatus(Purchases p)
        {
            switch (p.StatusInt)
            {
                case (int)EnumerationStatus.StatusTTN.CoSubmission:
                case (int)EnumerationStatus.StatusTTN.CoSubmissionConfirm:
                    // Assigning StatusInt raises PropertyChanged and ChangeStatus before Status is
                    // updated on the next line, so handlers of those events still see the old
                    // Status text.
                    p.StatusInt = (int)EnumerationStatus.StatusTTN.NoSend;
                    p.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)StatusInt);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Первичные тикеты
        /// <summary>
        /// Проверка первичного тикета
        /// </summary>
        /// <param name="p"></param>
        private void CheckStatusFirst(Purchases p)
        {
            // Every check starts with the same cancellation test so it can be skipped even when
            // called in the middle of a pass.
            if (CancelTokenTTN == null || CancelTokenTTN.IsCancellationRequested)
            {
                AppLogs.MessageLog($"MethodName {nameof(CheckStatusFirst)}. Отмена получения статуса ТТН №{p.Number} ID {p.BaseEditDoc}", ELogStatus.Information);
                return;
            }
            // Only Posted, PostedError and PostedRepeat wait for the first UTM ticket; other
            // statuses skip the request.
            if (p.StatusInt != (int)EnumerationStatus.StatusTTN.Posted &&
                p.StatusInt != (int)EnumerationStatus.StatusTTN.PostedError &&
                p.StatusInt != (int)EnumerationStatus.StatusTTN.PostedRepeat)
            {
                return;
            }
            FirstTicketTTN(p);
        }


        /// <summary>
        /// Первый тикет УТМ
        /// </summary>
        /// <param name="p"></param>
        private void FirstTicketTTN(Purchases p)
        {
            if (CancelTokenTTN == null || CancelTokenTTN.IsCancellationRequested)
            {
                AppLogs.MessageLog($"MethodName {nameof(FirstTicketTTN)}. Отмена получения статуса ТТН №{p.Number} ID {p.BaseEditDoc}", ELogStatus.Information);
                return;
            }
            // Without Signatura there is no reply ID to search by, so nothing is requested.
            if (string.IsNullOrWhiteSpace(p.Signatura))
            {
                return;
            }
            string[] docID;
            byte[] TicketBytes;
            var utmLinks = new UTMLinks();
            // UTM is first asked for outgoing documents whose reply ID equals Signatura; if none
            // come back, the same query is repeated with the FSRAR ID from settings, a hyphen and
            // Signatura.
            docID = GetUTM.GetOutDoc(utmLinks.GetAllDocsByReplyID, string.Empty, p.Signatura);
            if (docID == null || docID.Length == 0)
            {
                docID =
                    GetUTM.GetOutDoc(utmLinks.GetAllDocsByReplyID, string.Empty, $"{CurrentSettings_v2.Egais_FsrarID}-{p.Signatura}");
            }

            if (docID != null && docID.Length != 0)
            {
                // Every returned document is processed in order; each one with a Result applies
                // its transition to the status left by the previous one, and documents without a
                // Result stay on UTM.
                for (int i = 0; i < docID.Length; i++)
                {
                    Ticket ticket = GetDataInTTN.GetTicket(docID[i].ToString());
                    string Ticketxml = GetUTM.GetXml(docID[i].ToString());
                    // The raw ticket XML is encoded with Encoding.Default for storage; the ??
                    // keeps GetBytes from receiving null when GetXml returns nothing.
                    TicketBytes = Encoding.Default.GetBytes(Ticketxml ?? string.Empty);
                    if (!string.IsNullOrWhiteSpace(Ticketxml) && ticket != null)
                    {
                        if (ticket.Result != null)
                        {
                            // Rejected sets FormBError, which ends the polling loop; any other
                            // conclusion adds 3 to the numeric code, e.g. 10 becomes 13, and
                            // Status takes the description of the new value.
                            if (ticket.Result.Conclusion == ConclusionType.Rejected)
                            {
                                p.StatusInt = (int)EnumerationStatus.StatusTTN.FormBError;
                                p.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)p.StatusInt);
                            }
                            else
                            {
                                p.StatusInt = p.StatusInt + 3;
                                p.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)p.StatusInt);
                            }

                            AppLogs.MessageLog($"Получен тикет {ticket.Result.Conclusion} {ticket.Result.Comments} по ТТН № {p.Number}", ELogStatus.Information);
                            // A ticket without Comments stores an empty string as Ticket rather
                            // than null.
                            p.Ticket = ticket.Result.Comments?.ToString() ?? string.Empty;
                            // The ticket bytes and comment are stored against p.DocSendID first,
                            // and the document is deleted from UTM only after InsertTickets
                            // returns.
                            DataBaseEgaisManager.InsertTickets(p.DocSendID, TicketBytes, p.Ticket);
                            GetUTM.StartAsyncDeleteUTM(docID[i].ToString());
                        }
                    }
                }
            }
        }
        #endregion

        #region Второй тикет
        /// <summary>
        /// Проверка второго тикета
        /// </summary>
        /// <param name="p"></param>
        private void CheckStatusSecond(Purchases p)
        {
            if (CancelTokenTTN == null || CancelTokenTTN.IsCancellationRequested)
            {
                AppLogs.MessageLog($"MethodName {nameof(CheckStatusSecond)}. Отмена получения статуса ТТН №{p.Number} ID {p.BaseEditDoc}", ELogStatus.Information);
                return;
            }
            // Sign and Confirmed wait for the second ticket; Confirmed is also examined by
            // CheckStatusDifference later in the same pass.
            if (p.StatusInt != (int)EnumerationStatus.StatusTTN.Sign &
                p.StatusInt != (int)EnumerationStatus.StatusTTN.Confirmed)
            {
                return;
            }
            SecondTicketTTN(p);
        }


        /// <summary>
        /// Второй тикет УТМ
        /// </summary>
        /// <param name="p"></param>
        private void SecondTicketTTN(Purchases p)
        {
            if (CancelTokenTTN == null || CancelTokenTTN.IsCancellationRequested)
            {
                AppLogs.MessageLog($"MethodName {nameof(SecondTicketTTN)}. Отмена получения статуса ТТН №{p.Number} ID {p.BaseEditDoc}", ELogStatus.Information);
                return;
            }
            if (string.IsNullOrWhiteSpace(p.Signatura))
            {
                return;
            }
            string[] docID;
            byte[] TicketBytes;
            var utmLinks = new UTMLinks();
            //Запрос на UTM по номеру документа
            docID = GetUTM.GetOutDoc(utmLinks.GetAllDocsByReplyID, string.Empty, p.Signatura);
            if (docID == null || docID.Length == 0)
            {
                docID =
                    GetUTM.GetOutDoc(utmLinks.GetAllDocsByReplyID, string.Empty, $"{CurrentSettings_v2.Egais_FsrarID}-{p.Signatura}");
            }
            if (docID != null && docID.Length != 0)
            {
                for (int i = 0; i < docID.Length; i++)
                {
                    Ticket ticket = GetDataInTTN.GetTicket(docID[i].ToString());
                    string Ticketxml = GetUTM.GetXml(docID[i].ToString());
                    // Only tickets carrying OperationResult count here, and there is no rejection
                    // branch: every such ticket adds 3 to the code and stores its OperationComment
                    // as Ticket.
                    if (!string.IsNullOrWhiteSpace(Ticketxml) && ticket != null && ticket.OperationResult != null)
                    {
                        TicketBytes = Encoding.Default.GetBytes(Ticketxml);
                        p.StatusInt = p.StatusInt + 3;
                        p.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)p.StatusInt);
                        AppLogs.MessageLog("Получен тикет " + ticket.OperationResult.OperationName + " "
                            + ticket.OperationResult.OperationComment + " по ТТН № " + Number, ELogStatus.Information);
                        p.Ticket = ticket.OperationResult.OperationComment;
                        DataBaseEgaisManager.InsertTickets(DocSendID, TicketBytes, ticket.OperationResult.OperationComment);
                        GetUTM.StartAsyncDeleteUTM(docID[i].ToString());
                    }
                }
            }
        }
        #endregion

        #region Расхождения
        /// <summary>
        /// Проверка тикета расхождений
        /// </summary>
        /// <param name="p"></param>
        private void CheckStatusDifference(Purchases p)
        {
            if (CancelTokenTTN == null || CancelTokenTTN.IsCancellationRequested)
            {
                AppLogs.MessageLog($"MethodName {nameof(CheckStatusDifference)}. Отмена получения статуса ТТН №{p.Number} ID {p.BaseEditDoc}", ELogStatus.Information);
                return;
            }
            // Only Confirmed can turn into a divergence.
            if (p.StatusInt != (int)EnumerationStatus.StatusTTN.Confirmed)
            {
                return;
            }
            StatusDifference(p);
        }

        /// <summary>
        /// Тикет расхождений
        /// </summary>
        /// <param name="p"></param>
        private void StatusDifference(Purchases p)
        {
            if (CancelTokenTTN == null || CancelTokenTTN.IsCancellationRequested)
            {
                AppLogs.MessageLog($"MethodName {nameof(StatusDifference)}. Отмена получения статуса ТТН №{p.Number} ID {p.BaseEditDoc}", ELogStatus.Information);
                return;
            }
            if (string.IsNullOrWhiteSpace(p.Signatura))
            {
                return;
            }

            string[] docID;
            byte[] TicketBytes;
            var utmLinks = new UTMLinks();
            // Unlike the reply-ID searches, this lists every document of type Ticket on UTM, so
            // tickets for other waybills come back too and are filtered below.
            docID = GetUTM.GetOutDoc(utmLinks.GetAllDocsByType, EgaisDocsTypes.Ticket.ToString(), string.Empty, string.Empty);

            if (docID != null && docID.Length != 0)
            {
                for (int i = 0; i < docID.Length; i++)
                {
                    Ticket ticket = GetDataInTTN.GetTicket(docID[i].ToString());
                    string Ticketxml = GetUTM.GetXml(docID[i].ToString());
                    if (!string.IsNullOrWhiteSpace(Ticketxml) && ticket != null && ticket.OperationResult != null)
                    {
                        //Тикет по расхождениям
                        if (ticket.RegId != null && ticket.RegId != p.TTNReg)
                        {
                            // Skipped tickets stay on UTM; a ticket with a null RegId is not
                            // filtered out and is treated as belonging to this waybill.
                            continue;
                        }
                        // Case-insensitive comparison through ToLower: only an UnConfirm operation
                        // marks a divergence, and a null OperationName throws
                        // NullReferenceException here.
                        if (ticket.OperationResult.OperationName.ToLower() != "UnConfirm".ToLower())
                        {
                            continue;
                        }
                        TicketBytes = Encoding.Default.GetBytes(Ticketxml);
                        // A matching ticket sets the fixed DivergenceError code, which also ends
                        // the polling loop.
                        p.StatusInt = (int)EnumerationStatus.StatusTTN.DivergenceError;
                        p.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)p.StatusInt);
                        AppLogs.MessageLog("Получен тикет " + ticket.OperationResult.OperationName + " "
                            + ticket.OperationResult.OperationComment + " по ТТН № " + Number, ELogStatus.Information);
                        p.Ticket = ticket.OperationResult.OperationComment;
                        DataBaseEgaisManager.InsertTickets(DocSendID, TicketBytes, ticket.OperationResult.OperationComment);
                        GetUTM.StartAsyncDeleteUTM(docID[i].ToString());
                    }
                }
            }
        }
        #endregion

        #region Отзыв ТТН/акта

        #region Тикет - ответ о принятии документа к рассмотрению
        private void GetFirstTicketRepeal(Purchases p)
        {
            if (CancelTokenTTN == null || CancelTokenTTN.IsCancellationRequested)
            {
                AppLogs.MessageLog($"MethodName {nameof(GetFirstTicketRepeal)}. Отмена получения статуса ТТН №{p.Number} ID {p.BaseEditDoc}", ELogStatus.Information);
                return;
            }
            // Same reply-ID search as FirstTicketTTN, but waiting only in RepealSent.
            if (p.StatusInt != (int)EnumerationStatus.StatusTTN.RepealSent)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(p.Signatura))
            {
                return;
            }
            string[] docID;
            byte[] TicketBytes;
            var utmLinks = new UTMLinks();
            docID = GetUTM.GetOutDoc(utmLinks.GetAllDocsByReplyID, string.Empty, p.Signatura);
            if (docID == null || docID.Length == 0)
            {
                docID =
                    GetUTM.GetOutDoc(utmLinks.GetAllDocsByReplyID, string.Empty, $"{CurrentSettings_v2.Egais_FsrarID}-{p.Signatura}");
            }

            if (docID != null && docID.Length != 0)
            {
                for (int i = 0; i < docID.Length; i++)
                {
                    Ticket ticket = GetDataInTTN.GetTicket(docID[i].ToString());
                    string Ticketxml = GetUTM.GetXml(docID[i].ToString());
                    TicketBytes = Encoding.Default.GetBytes(Ticketxml ?? string.Empty);
                    if (!string.IsNullOrWhiteSpace(Ticketxml) && ticket != null)
                    {
                        if (ticket.Result != null)
                        {
                            // Rejected gives RepealTicketError, which ends the polling loop;
                            // anything else gives RepealTicket, which the two checks after this
                            // one look for.
                            if (ticket.Result.Conclusion == ConclusionType.Rejected)
                            {
                                p.StatusInt = (int)EnumerationStatus.StatusTTN.RepealTicketError;
                                p.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)p.StatusInt);
                            }
                            else
                            {
                                p.StatusInt = (int)EnumerationStatus.StatusTTN.RepealTicket;
                                p.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)p.StatusInt);
                            }

                            AppLogs.MessageLog($"Получен тикет {ticket.Result.Conclusion} {ticket.Result.Comments} по отзыву акта по ТТН № {p.Number}", ELogStatus.Information);
                            p.Ticket = ticket.Result.Comments?.ToString() ?? string.Empty;
                            DataBaseEgaisManager.InsertTickets(p.DocSendID, TicketBytes, p.Ticket);
                            GetUTM.StartAsyncDeleteUTM(docID[i].ToString());
                        }
                    }
                }
            }
        }
        #endregion

        #region Тикет - ответ обработке документа "АктПриемкиОтзыв"
        private void GetSecondTicketRepeal(Purchases p)
        {
            if (CancelTokenTTN == null || CancelTokenTTN.IsCancellationRequested)
            {
                AppLogs.MessageLog($"MethodName {nameof(GetSecondTicketRepeal)}. Отмена получения статуса ТТН №{p.Number} ID {p.BaseEditDoc}", ELogStatus.Information);
                return;
            }
            // Waits in RepealTicket for a ticket with OperationResult, found by the same reply-ID
            // search.
            if (p.StatusInt != (int)EnumerationStatus.StatusTTN.RepealTicket)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(p.Signatura))
            {
                return;
            }
            string[] docID;
            byte[] TicketBytes;
            var utmLinks = new UTMLinks();
            docID = GetUTM.GetOutDoc(utmLinks.GetAllDocsByReplyID, string.Empty, p.Signatura);
            if (docID == null || docID.Length == 0)
            {
                docID =
                    GetUTM.GetOutDoc(utmLinks.GetAllDocsByReplyID, string.Empty, $"{CurrentSettings_v2.Egais_FsrarID}-{p.Signatura}");
            }

            if (docID != null && docID.Length != 0)
            {
                for (int i = 0; i < docID.Length; i++)
                {
                    Ticket ticket = GetDataInTTN.GetTicket(docID[i].ToString());
                    string Ticketxml = GetUTM.GetXml(docID[i].ToString());
                    if (!string.IsNullOrWhiteSpace(Ticketxml) && ticket != null && ticket.OperationResult != null)
                    {
                        TicketBytes = Encoding.Default.GetBytes(Ticketxml);
                        // The ticket's own OperationResult field decides between RepealError and
                        // RepealFinish, both final for the polling loop.
                        if (ticket.OperationResult.OperationResult == ConclusionType.Rejected)
                        {
                            p.StatusInt = (int)EnumerationStatus.StatusTTN.RepealError;
                            p.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)p.StatusInt);
                        }
                        else
                        {
                            p.StatusInt = (int)EnumerationStatus.StatusTTN.RepealFinish;
                            p.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)p.StatusInt);
                        }
                        AppLogs.MessageLog("Получен тикет " + ticket.OperationResult.OperationName + " "
                                + ticket.OperationResult.OperationComment + " по отзыву актаТТН № " + Number, ELogStatus.Information);
                        p.Ticket = ticket.OperationResult.OperationComment;
                        DataBaseEgaisManager.InsertTickets(DocSendID, TicketBytes, ticket.OperationResult.OperationComment);
                        GetUTM.StartAsyncDeleteUTM(docID[i].ToString());
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Тикет ConfirmRepealWB - ответ обработке документа "ПодтверждениеОтзаВозвТов"
        /// </summary>
        /// <param name="p"></param>
        private void GetConfirmRepealWB(Purchases p)
        {
            if (CancelTokenTTN == null || CancelTokenTTN.IsCancellationRequested)
            {
                AppLogs.MessageLog($"MethodName {nameof(GetConfirmRepealWB)}. Отмена получения статуса ТТН №{p.Number} ID {p.BaseEditDoc}", ELogStatus.Information);
                return;
            }
            // Also gated on RepealTicket, so it does nothing once GetSecondTicketRepeal, called
            // just before it, has finished the repeal.
            if (p.StatusInt != (int)EnumerationStatus.StatusTTN.RepealTicket)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(p.Signatura))
            {
                return;
            }

            string[] docID;
            var utmLinks = new UTMLinks();
            // Lists every ConfirmRepealWB document on UTM; only those whose Header.WBRegId equals
            // p.TTNReg are applied, the rest stay.
            docID = GetUTM.GetOutDoc(utmLinks.GetAllDocsByType, "ConfirmRepealWB", string.Empty, string.Empty);

            if (docID != null && docID.Length != 0)
            {
                for (int i = 0; i < docID.Length; i++)
                {
                    ConfirmRepealWB docObjXml = GetDataInTTN.GetConfirmRepealWB(docID[i].ToString());
                    string Ticketxml = GetUTM.GetXml(docID[i].ToString());
                    if (!string.IsNullOrWhiteSpace(Ticketxml) && docObjXml != null)
                    {
                        // Bytes are computed before the WBRegId filter, so for documents of other
                        // waybills they are simply dropped.
                        byte[] DocBytes = Encoding.Default.GetBytes(Ticketxml);
                        if (docObjXml.Header.WBRegId != p.TTNReg)
                        {
                            continue;
                        }
                        // Any IsConfirm value other than Rejected counts as confirmation and sets
                        // RepealFinish.
                        if (docObjXml.Header.IsConfirm == ConclusionType2.Rejected)
                        {
                            p.StatusInt = (int)EnumerationStatus.StatusTTN.RepealError;
                            p.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)p.StatusInt);
                        }
                        else
                        {
                            p.StatusInt = (int)EnumerationStatus.StatusTTN.RepealFinish;
                            p.Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)p.StatusInt);
                        }
                        AppLogs.MessageLog($"Получен тикет  [{docObjXml.Header.IsConfirm}], [{docObjXml.Header.Note}] по отзыву актаТТН № {Number}", ELogStatus.Information);
                        // Header.Note becomes both the displayed Ticket text and the comment
                        // stored with the document bytes.
                        p.Ticket = docObjXml.Header.Note;
                        DataBaseEgaisManager.InsertTickets(DocSendID, DocBytes, docObjXml.Header.Note);
                        GetUTM.StartAsyncDeleteUTM(docID[i].ToString());
                    }
                }
            }

        }
        #endregion
    }
}
