/*
 * Turns UTM XML documents into the program's waybill, position, partner, ticket and stock objects,
 * and converts stored older waybill objects into the FileWaybillV3_v2 shape. The XML arrives
 * either fetched over HTTP or passed in as strings and data-row cells. Nearly every reader first
 * calls DeserializeUTM, which parses into the static Documents field, then casts
 * Documents.Document.Item to the type it expects and returns null when that cast fails. Documents,
 * FileWaybillV3 and FileWaybillV3_v2 are static and replaced by each parse, so a caller must take
 * what it needs from one parse before starting the next, and all callers share them. Building
 * positions also looks goods up through two BindingSource objects, clearing their filters and
 * moving their current rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// Every member is static except DeserializeDocuments, so all callers work against the same
    /// parsed state held in the static fields.
    /// </summary>
    public class GetDataInTTN
    {
        #region Свойства

        /// <summary>
        /// The envelope from the last successful DeserializeUTM call. It is assigned only after the
        /// serializer returns, so after a failed parse it still holds the previous document.
        /// Readers take Document.Item and Owner from it right after their own DeserializeUTM call.
        /// </summary>
        public static Documents Documents;

        #endregion

        #region Методы

        /// <summary>
        /// Parses a UTM envelope string into the shared Documents field and reports success.
        /// Callers test the result and only then read Documents, which is how a failed fetch or a
        /// malformed reply becomes a null return further up.
        /// </summary>
        public static bool DeserializeUTM(string file)
        {
            // A null or blank input returns false without logging. GetXml returns null on a failed
            // request, so that case ends here quietly.
            if (string.IsNullOrWhiteSpace(file))
            {
                return false;
            }
            try
            {
                // Loading into an XmlDocument first means malformed text throws inside the try and
                // is logged. The serializer then reads the document's InnerXml rather than the raw
                // input.
                var xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(file);
                using (var reader = XmlReader.Create(new StringReader(xmlDoc.InnerXml)))
                {
                    var serializer = new XmlSerializer(typeof(Documents));
                    // Documents is replaced only when deserialization completes, so any exception
                    // leaves the previous envelope in place.
                    Documents = (Documents)serializer.Deserialize(reader);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The whole input text goes into the log together with the exception, so large
                // replies produce large log entries.
                AppLogs.MessageLog("GetDataInTTN. DeserializeUTM. file:" + file + "." + ex, ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Same parsing as DeserializeUTM, but the envelope is returned to the caller and the
        /// static Documents field is not touched. It returns null for blank input or on any
        /// exception, and logs in the failing case.
        /// </summary>
        public Documents DeserializeDocuments(string file)
        {
            // The empty instance is never returned: blank input returns null, and the try block
            // either replaces it or ends in the catch, which also returns null.
            var result = new Documents();
            if (string.IsNullOrWhiteSpace(file))
            {
                return (null);
            }

            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(file);
                using (var reader = XmlReader.Create(new StringReader(xmlDoc.InnerXml)))
                {
                    var serializer = new XmlSerializer(typeof(Documents));
                    result = (Documents)serializer.Deserialize(reader);
                }
                return (result);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "GetDataInTTN. DeserializeDocuments. \nfile:\n" + file + ".\n" + ex, ELogStatus.Error);
                return (null);
            }
        }

        /// <summary>
        /// Parses a stored waybill in the FileWaybillV3 shape into the static field of that name.
        /// Any exception is swallowed and gives false with no log. GetFileTTNxml relies on this to
        /// fall through to the FileWaybillV3_v2 attempt.
        /// </summary>
        public static bool DeserializeFile(string file)
        {
            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(file);
                using (var reader = XmlReader.Create(new StringReader(xmlDoc.InnerXml)))
                {
                    var serializer = new XmlSerializer(typeof(FileWaybillV3));
                    FileWaybillV3 = (FileWaybillV3)serializer.Deserialize(reader);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Parses a stored waybill in the FileWaybillV3_v2 shape into the static field of that
        /// name. It returns false and logs when the text is not XML or does not match that schema.
        /// </summary>
        public static bool DeserializeFile_v2(string file)
        {
            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(file);
                // The field is reset only after LoadXml has succeeded. If LoadXml throws, the old
                // value stays. If the serializer throws, the field is left holding this empty
                // instance.
                FileWaybillV3_v2 = new FileWaybillV3_v2();
                using (var reader = XmlReader.Create(new StringReader(xmlDoc.InnerXml)))
                {
                    var serializer = new XmlSerializer(typeof(FileWaybillV3_v2));
                    FileWaybillV3_v2 = (FileWaybillV3_v2)serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "GetDataInTTN. DeserializeFile. file:" + file + "." + ex, ELogStatus.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Filled by DeserializeFile. Each call replaces the reference, so objects already returned
        /// from it keep their own contents.
        /// </summary>
        public static FileWaybillV3 FileWaybillV3;
        /// <summary>
        /// Filled by DeserializeFile_v2. GetFileTTNxml returns this reference directly.
        /// </summary>
        public static FileWaybillV3_v2 FileWaybillV3_v2;

        /// <summary>
        /// Returns an object rather than a typed result: a FileWaybillV3 when the older schema
        /// parses, otherwise the FileWaybillV3_v2 field when the newer one parses, otherwise null.
        /// Callers such as GetTTNinFile tell the two apart with "is". The older schema is tried
        /// first, so text that fits both comes back as FileWaybillV3.
        /// </summary>
        public static object GetFileTTNxml(string file)
        {
            if (DeserializeFile(file))
            {
                // Only references are copied here. Shipper, Consignee and Positions are the same
                // objects held by the static field. The new wrapper keeps them after the next
                // DeserializeFile call replaces the field.
                return new FileWaybillV3
                {
                  Identity = FileWaybillV3.Identity,
                  OwnerFSRARID = FileWaybillV3.OwnerFSRARID,
                  Type = FileWaybillV3.Type,
                  WBRegId = FileWaybillV3.WBRegId,
                  Date = FileWaybillV3.Date,
                  ShippingDate = FileWaybillV3.ShippingDate,
                  Number = FileWaybillV3.Number,
                  Shipper = FileWaybillV3.Shipper,
                  Consignee = FileWaybillV3.Consignee,                
                  Positions = FileWaybillV3.Positions,
                  ItemChoiceType = FileWaybillV3.ItemChoiceType
                };
            }
            // Reached only when the older schema failed. The same text is parsed a second time
            // against FileWaybillV3_v2.
            if (DeserializeFile_v2(file))
            {
                // The static instance itself is returned, not a copy. Code that changes the result
                // changes what the field holds until the next DeserializeFile_v2 call.
                return FileWaybillV3_v2;
            }
            return null;
        }



        /// <summary>
        /// Получить данные формы 2 из формы 1
        /// </summary>
        /// <param name="file">Параметры</param>
        /// <returns>Возвращает заполненные параметры формы 2, если входной параметр не пустой иначе null</returns>
        public static FileForm2RegInfo GetFileForm2RegInfo(string file)
        {
            // Reads a form 2 registration reply (WayBillInformF2RegType) and flattens its header
            // and positions into FileForm2RegInfo. It returns null when parsing fails or the
            // envelope holds any other document type.
            if (DeserializeUTM(file))
            {
                // With "as", a different document type gives null instead of throwing, and that
                // leads to the null return below.
                var wb = Documents.Document.Item as WayBillInformF2RegType;
                if (wb != null)
                {
                    return new FileForm2RegInfo
                    {
                        Inform2Position = GetKlientFormBList(wb),
                        Identity = wb.Header.Identity,
                        WBNUMBER = wb.Header.WBNUMBER,
                        WBDate = wb.Header.WBDate,
                        WBRegId = wb.Header.WBRegId
                    };
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Получить данные формы 2
        /// </summary>
        /// <param name="informF2PositionType">Параметры</param>
        /// <returns>Возвращает заполненные параметры формы 2</returns>
        public static List<Inform2Position> GetKlientFormBList(WayBillInformF2RegType informF2PositionType)
        {
            var result = new List<Inform2Position>();
            // Builds one Inform2Position per Content entry in document order, carrying only
            // BottlingDate, Identity and the form 2 registration id. Duplicates are kept as they
            // are.
            foreach (var pos in informF2PositionType.Content)
            {
                var form2Button = new Inform2Position
                {
                    BottlingDate = pos.BottlingDate,
                    Identity = pos.Identity,
                    InformF2RegId = pos.InformF2RegId
                };
                result.Add(form2Button);
            }
            return result;
        }

        /// <summary>
        /// Получить ТТН из УТМа
        /// </summary>
        /// <param name="file">Параметры</param>
        /// <returns>Возвращает заполненные параметры ТТН</returns>
        public static FileWaybillV3 GetTTN(string file)
        {
            // Reads a waybill envelope of schema version 3 or 4 into a FileWaybillV3 and records
            // which version it was in ItemChoiceType. Any other document type, or a parse failure,
            // gives null. Among partners only Shipper is mapped in both branches.
            if (DeserializeUTM(file))
            {
                if (Documents.Document.Item is WayBillType_v3)
                {
                    var wb = Documents.Document.Item as WayBillType_v3;
                    return new FileWaybillV3
                    {
                        OwnerFSRARID = Documents.Owner.FSRAR_ID,
                        Identity = wb.Identity,
                        Number = wb.Header.NUMBER,
                        Date = wb.Header.Date,                        
                        ShippingDate = wb.Header.ShippingDate,
                        Positions = GetPositionTTN(wb.Content),
                        Shipper = GetPartnerTTN(wb.Header.Shipper),
                        ItemChoiceType = ItemChoiceType.WayBill_v3
                    };
                }
                // The v4 branch differs from the v3 one only in the source type and the
                // ItemChoiceType value. Both call the PositionType overload that matches their
                // content array.
                if (Documents.Document.Item is WayBillType_v4)
                {
                    var wb = Documents.Document.Item as WayBillType_v4;
                    return new FileWaybillV3
                    {                      
                        OwnerFSRARID = Documents.Owner.FSRAR_ID,
                        Identity = wb.Identity,
                        Number = wb.Header.NUMBER,
                        Date = wb.Header.Date,
                        ShippingDate = wb.Header.ShippingDate,
                        Positions = GetPositionTTN(wb.Content),
                        Shipper = GetPartnerTTN(wb.Header.Shipper),
                        ItemChoiceType = ItemChoiceType.WayBill_v4
                    };
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Получить Историю формы 2
        /// </summary>
        /// <param name="file">Параметры</param>
        /// <returns>Возвращает заполненные параметры ТТН</returns>
        public static FileHistoryF2 GetHistoryF2(string file)
        {
            // Keeps only the header's WBRegId from a TTNHistoryF2Reg document. A failed parse
            // gives null.
            if (DeserializeUTM(file))
            {
                var history = Documents.Document.Item as TTNHistoryF2Reg;
                return new FileHistoryF2 { WBRegId = history.Header.WBRegId };
            }
            return null;
        }

        /// <summary>
        /// Получить позиции ТТН
        /// </summary>
        /// <param name="positionType">Параметры</param>
        /// <returns>Возвращает заполненные позиции в ТТН</returns>
        public static List<Position> GetPositionTTN(PositionType6[] positionType)
        {
            // Converts version 3 waybill positions into Position objects. Mark codes, form A and
            // form B are built by the helpers for the PositionType6 shape, and the product and
            // producer by GetProductTTN.
            var result = new List<Position>();
            foreach (var pos in positionType)
            {
                // PurshaseQuantity starts as the full quantity. It drops to 0 when the first
                // MarkInfo box carries an amclist, that is, when goods with mark codes are
                // expected to be counted as they are scanned. Example: Quantity 12 with
                // MarkInfo[0].amclist present gives PurshaseQuantity 0, while Quantity 12 with no
                // MarkInfo gives 12. Only the first box is checked.
                var quantityPurshase = pos.Quantity;

                if (pos.InformF2.MarkInfo != null)
                {
                    if (pos.InformF2.MarkInfo[0].amclist != null)
                    {
                        quantityPurshase = 0;
                    }
                }

                var ttnPos = new Position
                {
                    InFormF2 = pos.InformF2.F2RegId,
                    MarkCodes = GetMarkCodes(pos),
                    Identity = pos.Identity,
                    PackID = pos.Pack_ID,
                    FormaA = GetFormaATTN(pos),
                    FormaB = GetFormaBTTN(pos.InformF2),
                    Quantity = pos.Quantity,
                    PurshaseQuantity = quantityPurshase,
                    PriceIn = pos.Price,
                    Product = GetProductTTN(pos.Product)
                };
                result.Add(ttnPos);
            }
            return result;
        }

        /// <summary>
        /// Same mapping as the PositionType6 overload, for the PositionType18 content of version 4
        /// waybills. Only the mark-code and form A helpers differ, being the _14 variants that take
        /// this type.
        /// </summary>
        public static List<Position> GetPositionTTN(PositionType18[] positionType)
        {
            var result = new List<Position>();
            foreach (var pos in positionType)
            {
                var quantityPurshase = pos.Quantity;

                // Same PurshaseQuantity rule as the other overload: 0 if the first MarkInfo box
                // has an amclist, otherwise the full Quantity.
                if (pos.InformF2.MarkInfo != null)
                {
                    if (pos.InformF2.MarkInfo[0].amclist != null)
                    {
                        quantityPurshase = 0;
                    }
                }

                var ttnPos = new Position
                {
                    InFormF2 = pos.InformF2.F2RegId,
                    MarkCodes = GetMarkCodes_14(pos),
                    Identity = pos.Identity,
                    PackID = pos.Pack_ID,
                    FormaA = GetFormaATTN_14(pos),
                    FormaB = GetFormaBTTN(pos.InformF2),
                    Quantity = pos.Quantity,
                    PurshaseQuantity = quantityPurshase,
                    PriceIn = pos.Price,
                    Product = GetProductTTN(pos.Product)
                };
                result.Add(ttnPos);
            }
            return result;
        }

        /// <summary>
        /// Получить партнера ТТН
        /// </summary>
        /// <param name="partner">Параметры</param>
        /// <returns>Возвращает заполненные партнеры</returns>
        public static Partner GetPartnerTTN(OrgInfoForeign_v2 partner)
        {
            // Maps a foreign-capable organisation to Partner, testing UL, FL and FO in that order.
            // UL fills both INN and KPP, FL only INN. FO and TS get no INN, KPP or RegionCode.
            if (partner.Item is ULType)
            {
                var item = partner.Item as ULType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    INN = item.INN,
                    KPP = item.KPP,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        RegionCode = item.address.RegionCode,
                        Description = item.address.description
                    }
                };
            }
            if (partner.Item is FLType)
            {
                var item = partner.Item as FLType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    INN = item.INN,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        RegionCode = item.address.RegionCode,
                        Description = item.address.description
                    }
                };
            }
            if (partner.Item is FOType)
            {
                var item = partner.Item as FOType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        Description = item.address.description
                    }
                };
            }
            else
            {
                // Any item that is not UL, FL or FO is taken as TSType here. This overload
                // therefore never reaches a null return of its own.
                var item = partner.Item as TSType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    TSNUM = item.TSNUM,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        Description = item.address.description
                    }
                };
            }
        }

        /// <summary>
        /// Same mapping for the reply-side organisation types (ULReplyType, FLReplyType, FOType,
        /// TSReplyType). Unlike the foreign overload, an item of none of these types returns null.
        /// </summary>
        public static Partner GetPartnerTTN(OrgInfoReply_v2 partner)
        {
            if (partner.Item is ULReplyType)
            {
                var item = partner.Item as ULReplyType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    INN = item.INN,
                    KPP = item.KPP,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        RegionCode = item.address.RegionCode,
                        Description = item.address.description
                    }
                };
            }
            if (partner.Item is FLReplyType)
            {
                var item = partner.Item as FLReplyType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    INN = item.INN,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        RegionCode = item.address.RegionCode,
                        Description = item.address.description
                    }
                };
            }
            if (partner.Item is FOType)
            {
                var item = partner.Item as FOType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        Description = item.address.description
                    }
                };
            }
            if (partner.Item is TSReplyType)
            {
                var item = partner.Item as TSReplyType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    TSNUM = item.TSNUM,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        Description = item.address.description
                    }
                };
            }              
            return null;
        }

        /// <summary>
        /// Converts a reply-side organisation into the request-side OrgInfo_v2 by copying its
        /// fields into the matching ULType, FLType or TSType. Unrecognised items give null.
        /// </summary>
        public static OrgInfo_v2 GetPartnerTTN_OrgInfo(OrgInfoReply_v2 partner)
        {
            if (partner.Item is ULReplyType)
            {
                var item = partner.Item as ULReplyType;
                var result = new OrgInfo_v2
                {
                    Item = new ULType
                    {
                        FullName = item.FullName,
                        ShortName = item.ShortName,
                        ClientRegId = item.ClientRegId,
                        INN = item.INN,
                        KPP = item.KPP,
                        address = new OrgAddressTypeULFL
                        {
                            Country = item.address.Country,
                            RegionCode = item.address.RegionCode,
                            description = item.address.description
                        }
                    }
                };
                return result;
            }
            if (partner.Item is FLReplyType)
            {
                var item = partner.Item as FLReplyType;
                var result = new OrgInfo_v2
                {
                    Item = new FLType
                    {
                        FullName = item.FullName,
                        ShortName = item.ShortName,
                        ClientRegId = item.ClientRegId,
                        INN = item.INN,
                        address = new OrgAddressTypeULFL
                        {
                            Country = item.address.Country,
                            RegionCode = item.address.RegionCode,
                            description = item.address.description
                        }
                    }
                };
                return result;
            }
            if (partner.Item is FOType)
            {
                var item = partner.Item as FOType;
                // FOType is shared by both shapes, so the same object is placed in the result
                // rather than copied. Changes made through either one show in both.
                var result = new OrgInfo_v2
                {
                    Item = item
                };
                return result;
            }
            if (partner.Item is TSReplyType)
            {
                var item = partner.Item as TSReplyType;
                var result = new OrgInfo_v2
                {
                    Item = new TSType
                    {
                        FullName = item.FullName,
                        ShortName = item.ShortName,
                        ClientRegId = item.ClientRegId,
                        address = new OrgAddressTypeFOTS
                        {
                            Country = item.address.Country,
                            description = item.address.description
                        }
                    }
                };
                return result;
            }
            return null;
        }

        /// <summary>
        /// For a Russian organisation the item is either UL or FL. It returns null only when Item
        /// is null.
        /// </summary>
        public static Partner GetPartnerTTN(OrgInfoRus_v2 partner)
        {
            if (partner.Item != null)
            {
                if (partner.Item is ULType)
                {
                    var item = partner.Item as ULType;
                    return new Partner
                    {
                        FullName = item.FullName,
                        ShortName = item.ShortName,
                        ClientRegID = item.ClientRegId,
                        INN = item.INN,
                        KPP = item.KPP,
                        Address = new Address
                        {
                            Country = item.address.Country,
                            RegionCode = item.address.RegionCode,
                            Description = item.address.description
                        }
                    };
                }
                else
                {
                    // Any item that is not ULType is cast to FLType, and only INN is carried over,
                    // with no KPP.
                    var item = partner.Item as FLType;
                    return new Partner
                    {
                        FullName = item.FullName,
                        ShortName = item.ShortName,
                        ClientRegID = item.ClientRegId,
                        INN = item.INN,
                        Address = new Address
                        {
                            Country = item.address.Country,
                            RegionCode = item.address.RegionCode,
                            Description = item.address.description
                        }
                    };
                }
            }
            return null;

        }

        /// <summary>
        /// Same mapping as the other overloads, for OrgInfo_v2. UL, FL, FO and TS are tested in
        /// turn, and it returns null when none match.
        /// </summary>
        public static Partner GetPartnerTTN(OrgInfo_v2 partner)
        {
            if (partner.Item is ULType)
            {
                var item = partner.Item as ULType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    INN = item.INN,
                    KPP = item.KPP,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        RegionCode = item.address.RegionCode,
                        Description = item.address.description
                    }
                };
            }
            if (partner.Item is FLType)
            {
                var item = partner.Item as FLType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    INN = item.INN,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        RegionCode = item.address.RegionCode,
                        Description = item.address.description
                    }
                };
            }
            if (partner.Item is FOType)
            {
                var item = partner.Item as FOType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        Description = item.address.description
                    }
                };
            }
            if (partner.Item is TSType)
            {
                var item = partner.Item as TSType;
                return new Partner
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    ClientRegID = item.ClientRegId,
                    TSNUM = item.TSNUM,
                    Address = new Address
                    {
                        Country = item.address.Country,
                        Description = item.address.description
                    }
                };
            }
            return null;
        }


        /// <summary>
        /// Получить коды марок для ТТН
        /// </summary>
        /// <param name="position">Параметры</param>
        /// <returns>Возвращает заполненные коды марок или null</returns>
        public static string[] GetMarkCodes(PositionType6 position)
        {
            // Collects every mark code of the position, flattening boxes through GetMarkCode. The
            // array is returned only when the number of codes equals the position's Quantity;
            // otherwise the result is null. Example: Quantity 6 with two boxes of 3 codes gives 6
            // codes and an array; 5 codes, or no MarkInfo, give null.
            var codes = new List<string>();

            // Without MarkInfo the list stays empty, and the count check then returns null.
            if (position.InformF2.MarkInfo != null)
            {
                foreach (var box in position.InformF2.MarkInfo)
                {
                    GetMarkCode(box, codes);
                }
            }

            // проверка
            return (codes.Count > 0)
                ? ((codes.Count == position.Quantity) ? codes.ToArray() : null)
                : null;
        }

        /// <summary>
        /// The PositionType18 copy of GetMarkCodes, with the same rule: the codes come back only if
        /// their count equals Quantity.
        /// </summary>
        public static string[] GetMarkCodes_14(PositionType18 position)
        {
            var codes = new List<string>();

            // Without MarkInfo the list stays empty, so the result is null.
            if (position.InformF2.MarkInfo != null)
            {
                foreach (var box in position.InformF2.MarkInfo)
                {
                    GetMarkCode(box, codes);
                }
            }

            // проверка
            return (codes.Count > 0)
                ? ((codes.Count == position.Quantity) ? codes.ToArray() : null)
                : null;
        }

        /// <summary>
        /// Получить код марки
        /// </summary>
        /// <param name="box">Параметры</param>
        /// <param name="result">параметры</param>
        /// <returns>Возвращает заполненные коды</returns>
        public static void GetMarkCode(object box, IList<string> result)
        {
            // Appends codes to the caller's list, taking either a code string or a box. For a box
            // it recurses into each entry of amclist.Items, so nested strings end up in the same
            // flat list in document order.
            if (box is string)
            {
                string amc = box.ToString();
                result.Add(amc);
            }
            else
            {
                // Anything that is neither a string nor a boxamcType with an amclist adds nothing
                // and causes no error.
                var bOxamc = box as boxamcType;
                if (bOxamc?.amclist != null)
                {
                    foreach (var code in bOxamc.amclist.Items)
                    {
                        GetMarkCode(code, result);
                    }
                }
            }
        }

        /// <summary>
        /// Получить форму А для ТТН
        /// </summary>
        /// <param name="item">Параметры</param>
        /// <returns>Возвращает заполненную форму А или null</returns>
        public static FormaA GetFormaATTN_14(PositionType18 item)
        {
            // Wraps only the position's form A registration id. The result is a new object even
            // when FARegId is null.
            return new FormaA { RegId = item.FARegId };
        }

        /// <summary>
        /// PositionType6 twin of GetFormaATTN_14, wrapping FARegId.
        /// </summary>
        public static FormaA GetFormaATTN(PositionType6 item)
        {
            return new FormaA { RegId = item.FARegId };
        }

        /// <summary>
        /// Получить форму Б для ТТН
        /// </summary>
        /// <param name="informBType">Параметры</param>
        /// <returns>Возвращает заполненную форму Б или null</returns>
        public static FormaB GetFormaBTTN(InformF2TypeItemBC informBType)
        {
            // Never returns null. A null form 2 block still gives a FormaB whose item has null
            // BRegId and MarkInfo, so callers can read FormaB.FormaBItem without checking.
            if (informBType != null)
            {
                return new FormaB
                {
                    FormaBItem = new FormaBItem
                    {
                        BRegId = informBType.F2RegId,
                        MarkInfo = GetFormbmarkinfo(informBType.MarkInfo)
                    }
                };
            }
            else
            {
                return new FormaB
                {
                    FormaBItem = new FormaBItem
                    {
                        BRegId = null,
                        MarkInfo = null
                    }
                };
            }
        }

        /// <summary>
        /// Получить формы штрихкодов для формы Б
        /// </summary>
        /// <param name="markinfo">Параметры</param>
        /// <returns>Возвращает заполненные формы штрихкодов для формы Б</returns>
        public static List<Formbmarkinfo> GetFormbmarkinfo(boxamcType[] markinfo)
        {
            // Builds one Formbmarkinfo per box that has an amclist, keeping its box number and
            // code array. Boxes without codes are skipped, and a null input gives an empty list
            // rather than null.
            var result = new List<Formbmarkinfo>();
            if (markinfo != null)
            {
                foreach (var pos in markinfo)
                {
                    if (pos.amclist != null)
                    {
                        var form2Button = new Formbmarkinfo
                        {
                            amclist = pos.amclist.Items,
                            boxnumber = pos.boxnumber
                        };
                        result.Add(form2Button);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Получить информацию о бутылке
        /// </summary>
        /// <param name="product">Параметры</param>
        /// <returns>Возвращает заполненную информацию о бутылке</returns>
        public static Product GetProductTTN(ProductInfo_v2 product)
        {
            // Copies the product fields. AlcVolume and Capacity are turned into strings with
            // ToString, and the producer goes through the GetPartnerTTN overload that matches
            // Producer's declared type.
            return new Product
            {
                AlcCode = product.AlcCode,
                AlcVolume = product.AlcVolume.ToString(),
                Capacity = product.Capacity.ToString(),
                FullName = product.FullName,
                ShortName = product.ShortName,
                ProductVCode = product.ProductVCode,
                Producer = GetPartnerTTN(product.Producer)
            };
        }

        /// <summary>
        /// Detects the waybill schema of the row's FileWaybill cell. It returns 4 only for
        /// WayBillType_v4 and 3 in every other case, including a failed parse.
        /// </summary>
        public static int GetVersionUTM(DataRowView Row)
        {            
            if (DeserializeUTM(Row["FileWaybill"].ToString()))
            {
                if (Documents.Document.Item is WayBillType_v3)
                {
                    return 3;
                    
                }
                if (Documents.Document.Item is WayBillType_v4)
                {
                    return 4;
                }
                // Only a parsed envelope of an unknown type is logged here. A parse failure was
                // already logged by DeserializeUTM, or not at all for a blank cell.
                AppLogs.MessageLog("Версию файла УТМ распознать не удалось, выбран тип 3", ELogStatus.Error);
                return 3;
            }
            return 3;
        }

        /// <summary>
        /// Builds a FileWaybillV3_v2 from two cells of the row: FileWaybill (the waybill) and
        /// FileForm2RegInfo (the form 2 reply). It returns null if the waybill cell does not parse,
        /// is not v3 or v4, or if the form 2 cell does not parse.
        /// </summary>
        public static FileWaybillV3_v2 GetTTNinUTM_v2(DataRowView Row, BindingSource BsGoods, BindingSource BsProp)
        {
            FileWaybillV3_v2 wb = null;
            if (DeserializeUTM(Row["FileWaybill"].ToString()))
            {
                if (Documents.Document.Item is WayBillType_v3)
                {
                    var wayb = Documents.Document.Item as WayBillType_v3;
                    // This second parse replaces Documents, which is why the waybill object is
                    // captured in wayb beforehand. From here on, Documents means the form 2
                    // envelope.
                    if (DeserializeUTM(Row["FileForm2RegInfo"].ToString()))
                    {
                        var form2 = Documents.Document.Item as WayBillInformF2RegType;
                        // Since Documents now holds the form 2 envelope, OwnerFSRARID is read from
                        // that document's Owner, not from the waybill's. The header fields come
                        // from wayb. If the form 2 document is not WayBillInformF2RegType, form2
                        // is null here.
                        wb = new FileWaybillV3_v2
                        {
                            Identity = wayb.Identity,
                            Date = wayb.Header.Date,
                            OwnerFSRARID = Documents.Owner.FSRAR_ID,
                            WBRegId = form2.Header.WBRegId,
                            Number = wayb.Header.NUMBER,
                            ShippingDate = wayb.Header.ShippingDate,
                            Type = wayb.Header.Type,
                            Shipper = wayb.Header.Shipper,
                            Consignee = wayb.Header.Consignee
                        };
                        // Positions are always built in this overload, so BsGoods and BsProp must
                        // be non-null: GetDataGoods dereferences both.
                        wb.Positions = GetPos(wayb, form2, BsGoods, BsProp);
                    }
                }
                else if (Documents.Document.Item is WayBillType_v4)
                {
                    // Same steps as the v3 branch. The GetPos overload chosen matches
                    // WayBillType_v4.
                    var wayb = Documents.Document.Item as WayBillType_v4;
                    if (DeserializeUTM(Row["FileForm2RegInfo"].ToString()))
                    {
                        var form2 = Documents.Document.Item as WayBillInformF2RegType;
                        wb = new FileWaybillV3_v2
                        {
                            Identity = wayb.Identity,
                            Date = wayb.Header.Date,
                            OwnerFSRARID = Documents.Owner.FSRAR_ID,
                            WBRegId = form2.Header.WBRegId,
                            Number = wayb.Header.NUMBER,
                            ShippingDate = wayb.Header.ShippingDate,
                            Type = wayb.Header.Type,
                            Shipper = wayb.Header.Shipper,
                            Consignee = wayb.Header.Consignee
                        };
                        wb.Positions = GetPos(wayb, form2, BsGoods, BsProp);
                    }
                }
            }
            return wb;
        }

        /// <summary>
        /// String-input version of the row overload. The waybill and form 2 texts come in directly,
        /// and positions are built only when both binding sources are supplied.
        /// </summary>
        public static FileWaybillV3_v2 GetTTNinUTM_v2(string FileWb, string FileF2, BindingSource BsGoods, BindingSource BsProp)
        {
            FileWaybillV3_v2 wb = null;
            if (DeserializeUTM(FileWb))
            {
                if (Documents.Document.Item is WayBillType_v3)
                {
                    var wayb = Documents.Document.Item as WayBillType_v3;
                    // Replaces Documents with the form 2 envelope. wayb keeps the waybill that was
                    // parsed first.
                    if (DeserializeUTM(FileF2))
                    {
                        var form2 = Documents.Document.Item as WayBillInformF2RegType;
                        wb = new FileWaybillV3_v2
                        {
                            Identity = wayb.Identity,
                            Date = wayb.Header.Date,
                            OwnerFSRARID = Documents.Owner.FSRAR_ID,
                            WBRegId = form2.Header.WBRegId,
                            Number = wayb.Header.NUMBER,
                            ShippingDate = wayb.Header.ShippingDate,
                            Type = wayb.Header.Type,
                            Shipper = wayb.Header.Shipper,
                            Consignee = wayb.Header.Consignee
                        };
                        // When either binding source is null, Positions keeps whatever
                        // FileWaybillV3_v2 assigns by default, which lets callers read only the
                        // header.
                        if (BsGoods != null && BsProp != null)
                        {                            
                            wb.Positions = GetPos(wayb, form2, BsGoods, BsProp);
                        }                        
                    }
                }
                else if (Documents.Document.Item is WayBillType_v4)
                {
                    var wayb = Documents.Document.Item as WayBillType_v4;
                    // The v4 branch follows the same order: waybill first, then form 2, which
                    // replaces Documents.
                    if (DeserializeUTM(FileF2))
                    {
                        var form2 = Documents.Document.Item as WayBillInformF2RegType;
                        wb = new FileWaybillV3_v2
                        {
                            Identity = wayb.Identity,
                            Date = wayb.Header.Date,
                            OwnerFSRARID = Documents.Owner.FSRAR_ID,
                            WBRegId = form2.Header.WBRegId,
                            Number = wayb.Header.NUMBER,
                            ShippingDate = wayb.Header.ShippingDate,
                            Type = wayb.Header.Type,
                            Shipper = wayb.Header.Shipper,
                            Consignee = wayb.Header.Consignee
                        };
                        // As in the v3 branch, positions are filled only when both goods and
                        // property sources exist.
                        if (BsGoods != null && BsProp != null)
                        {
                            wb.Positions = GetPos(wayb, form2, BsGoods, BsProp);
                        }                        
                    }
                }
            }
            return wb;
        }

        /// <summary>
        /// Turns each v3 waybill position into a Position_v2. Three sources are merged: the waybill
        /// itself, the bottling date and form 2 id from the form 2 reply (GetForm2), and the local
        /// item's id, code, prices and unit from the goods tables (GetDataGoods). Row numbers run
        /// 1, 2, 3 in content order.
        /// </summary>
        public static TeltaRexBindingList<Position_v2> GetPos(WayBillType_v3 wayb, WayBillInformF2RegType form2, BindingSource BsGoods, BindingSource BsProp)
        {
            var result = new TeltaRexBindingList<Position_v2>();
            var rowNumber = 1;
            foreach (var pos in wayb.Content)
            {
                // These defaults exist only because the out arguments need variables. GetForm2 and
                // GetDataGoods overwrite all of them before use.
                var BottlingDate = DateTime.Now;
                var FormB = string.Empty;
                var Measure = string.Empty;
                var PriceOut = decimal.Zero;
                var GoodID = 0;
                var GoodCode = string.Empty;
                var OldPriceIn = decimal.Zero;
                // Capacity is kept only for Packed products and is zero otherwise.
                // PurshaseQuantity and SumPriceIn are zero when the first MarkInfo box has an
                // amclist and full otherwise. Example: quantity 10 at price 50 with no codes gives
                // a purchase quantity of 10 and a sum of 500. SumPriceIn is set from the waybill's
                // own units before any unit conversion below.
                var position = new Position_v2
                {
                    RowNumber = rowNumber,
                    Identity = pos.Identity,
                    FullName = pos.Product.FullName,
                    ShortName = pos.Product.ShortName,
                    Quantity = pos.Quantity,
                    PriceIn = pos.Price,
                    PackID = pos.Pack_ID,
                    alcPerccent = pos.alcPercent,
                    alcPercentMin = pos.alcPercentMin,
                    alcPercentMax = pos.alcPercentMax,
                    AlkoCode = pos.Product.AlcCode,
                    Capacity = pos.Product.UnitType == WbUnitType1.Packed ? pos.Product.Capacity : decimal.Zero,
                    AlcVolume = pos.Product.AlcVolume,
                    ProductVCode = pos.Product.ProductVCode,
                    FormA = pos.FARegId,
                    FormB = pos.InformF2.F2RegId,
                    Producer = pos.Product.Producer,
                    PurshaseQuantity = pos.InformF2?.MarkInfo != null ? (pos.InformF2?.MarkInfo?[0].amclist == null ? pos.Quantity : decimal.Zero) : pos.Quantity,
                    SumPriceIn = pos.InformF2?.MarkInfo != null ? (pos.InformF2?.MarkInfo?[0].amclist == null ? pos.Quantity * pos.Price : decimal.Zero) : pos.Quantity * pos.Price,
                    AmcList = GetExcise(pos)
                };
                rowNumber++;
                // Finds this position in the form 2 reply by Identity. With no match, the bottling
                // date is the current time and the form 2 registration is empty.
                GetForm2(pos.Identity, form2, out BottlingDate, out FormB);
                position.BottlingDate = BottlingDate;
                position.FormBRegInfo = FormB;
                // Looks the product up by alcohol code in the property and goods sources. This
                // clears their filters and moves their current rows, which any grid bound to them
                // will show. With no match, the id is 0, the code and unit are empty, and the
                // prices are zero.
                GetDataGoods(pos.Product.AlcCode, BsGoods, BsProp, out Measure, out PriceOut, out GoodID, out GoodCode, out OldPriceIn);
                position.ID = GoodID;
                position.oldPriceIn = OldPriceIn;
                position.Code = GoodCode;
                position.PriceOut = PriceOut;
                // With no unit in the goods table, the unit falls back to "шт" for Packed and
                // "дал" for other products. Otherwise the table's unit is used as is.
                position.Measure = string.IsNullOrWhiteSpace(Measure) ? (pos.Product.UnitType == WbUnitType1.Packed ? "шт" : "дал"): Measure;                
                position.WbUnitType1 = pos.Product.UnitType;
                // The quantities and the price are rescaled only for an Unpacked product whose
                // table unit is "л", that is, a decalitre quantity shown in litres (1 дал = 10 л).
                // Example: 2.5 at 400 becomes 25 at 40, and 25 × 40 = 1000 = 2.5 × 400, so the
                // stored SumPriceIn still matches.
                position.Quantity = !string.IsNullOrWhiteSpace(Measure) ? pos.Product.UnitType == WbUnitType1.Unpacked ? (Measure == "л" ? position.Quantity * 10 : position.Quantity) : position.Quantity : position.Quantity;
                position.PurshaseQuantity = !string.IsNullOrWhiteSpace(Measure) ? pos.Product.UnitType == WbUnitType1.Unpacked ? (Measure == "л" ? position.PurshaseQuantity * 10 : position.PurshaseQuantity) : position.PurshaseQuantity : position.PurshaseQuantity;
                // The price is divided by the same factor that multiplied the quantity, so
                // quantity times price is unchanged.
                position.PriceIn = !string.IsNullOrWhiteSpace(Measure) ? pos.Product.UnitType == WbUnitType1.Unpacked ? (Measure == "л" ? position.PriceIn / 10 : position.PriceIn) : position.PriceIn : position.PriceIn;
                result.Add(position);
            }
            return result;
        }

        /// <summary>
        /// The WayBillType_v4 version of GetPos, with identical steps. Changes to the merging or
        /// unit rules must be made in both.
        /// </summary>
        public static TeltaRexBindingList<Position_v2> GetPos(WayBillType_v4 wayb, WayBillInformF2RegType form2, BindingSource BsGoods, BindingSource BsProp)
        {
            var result = new TeltaRexBindingList<Position_v2>();
            var rowNumber = 1;
            foreach (var pos in wayb.Content)
            {
                var BottlingDate = DateTime.Now;
                var FormB = string.Empty;
                var Measure = string.Empty;
                var PriceOut = decimal.Zero;
                var GoodID = 0;
                var GoodCode = string.Empty;
                var OldPriceIn = decimal.Zero;
                var position = new Position_v2
                {
                    RowNumber = rowNumber,
                    Identity = pos.Identity,
                    FullName = pos.Product.FullName,
                    ShortName = pos.Product.ShortName,
                    Quantity = pos.Quantity,
                    PriceIn = pos.Price,
                    PackID = pos.Pack_ID,
                    alcPerccent = pos.alcPercent,
                    alcPercentMin = pos.alcPercentMin,
                    alcPercentMax = pos.alcPercentMax,
                    AlkoCode = pos.Product.AlcCode,
                    Capacity = pos.Product.UnitType == WbUnitType1.Packed ? pos.Product.Capacity : decimal.Zero,
                    AlcVolume = pos.Product.AlcVolume,
                    ProductVCode = pos.Product.ProductVCode,
                    FormA = pos.FARegId,
                    FormB = pos.InformF2.F2RegId,
                    Producer = pos.Product.Producer,
                    PurshaseQuantity = pos.InformF2?.MarkInfo != null ? (pos.InformF2?.MarkInfo?[0].amclist == null ? pos.Quantity : decimal.Zero) : pos.Quantity,
                    SumPriceIn = pos.InformF2?.MarkInfo != null ? (pos.InformF2?.MarkInfo?[0].amclist == null ? pos.Quantity * pos.Price : decimal.Zero) : pos.Quantity * pos.Price,
                    AmcList = GetExcise(pos)
                };
                rowNumber++;
                // The form 2 lookup is the same as in the v3 overload: the last entry with a
                // matching Identity wins.
                GetForm2(pos.Identity, form2, out BottlingDate, out FormB);
                position.BottlingDate = BottlingDate;
                position.FormBRegInfo = FormB;
                // Same lookup and side effects as in the v3 overload: filters are cleared and
                // current rows are moved on both binding sources.
                GetDataGoods(pos.Product.AlcCode, BsGoods, BsProp, out Measure, out PriceOut, out GoodID, out GoodCode, out OldPriceIn);
                position.ID = GoodID;
                position.oldPriceIn = OldPriceIn;
                position.Code = GoodCode;
                position.PriceOut = PriceOut;
                position.Measure = string.IsNullOrWhiteSpace(Measure) ? (pos.Product.UnitType == WbUnitType1.Packed ? "шт" : "дал"): Measure;                
                position.WbUnitType1 = pos.Product.UnitType;
                // The same rule of ×10 for quantity and ÷10 for price applies only to Unpacked
                // products stocked in "л".
                position.Quantity = !string.IsNullOrWhiteSpace(Measure) ? pos.Product.UnitType == WbUnitType1.Unpacked ? (Measure == "л" ? position.Quantity * 10 : position.Quantity) : position.Quantity : position.Quantity;
                position.PurshaseQuantity = !string.IsNullOrWhiteSpace(Measure) ? pos.Product.UnitType == WbUnitType1.Unpacked ? (Measure == "л" ? position.PurshaseQuantity * 10 : position.PurshaseQuantity) : position.PurshaseQuantity : position.PurshaseQuantity;
                position.PriceIn = !string.IsNullOrWhiteSpace(Measure) ? pos.Product.UnitType == WbUnitType1.Unpacked ? (Measure == "л" ? position.PriceIn / 10 : position.PriceIn) : position.PriceIn : position.PriceIn;
                result.Add(position);
            }
            return result;
        }

        /// <summary>
        /// Lists every mark code of a v3 position as a ReadInfo_v2 with Status false, meaning not
        /// yet scanned, and keeps its box number. It returns null when there is no MarkInfo, and
        /// possibly an empty list when no box has an amclist.
        /// </summary>
        public static List<ReadInfo_v2> GetExcise(PositionType6 poswb)
        {
            var result = new List<ReadInfo_v2>();
            if (poswb.InformF2.MarkInfo == null)
            {
                return null;
            }
            foreach (var box in poswb.InformF2.MarkInfo)
            {
                // Boxes without a code list add nothing, so an empty list and a null result mean
                // different things to callers.
                if (box.amclist != null)
                {
                    foreach (var code in box.amclist.Items)
                    {
                        var ReadInfo_v2 = new ReadInfo_v2
                        {
                            Status = false,
                            BoxNumber = box.boxnumber,
                            Mark = code                            
                        };
                        result.Add(ReadInfo_v2);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// PositionType18 copy of GetExcise, with the same null-versus-empty behaviour.
        /// </summary>
        public static List<ReadInfo_v2> GetExcise(PositionType18 poswb)
        {
            var result = new List<ReadInfo_v2>();
            if (poswb.InformF2.MarkInfo == null)
            {
                return null;
            }
            foreach (var box in poswb.InformF2.MarkInfo)
            {
                if (box.amclist != null)
                {
                    foreach (var code in box.amclist.Items)
                    {
                        var ReadInfo_v2 = new ReadInfo_v2
                        {
                            Status = false,
                            BoxNumber = box.boxnumber,
                            Mark = code                            
                        };
                        result.Add(ReadInfo_v2);
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Resolves an alcohol code to a local item in two steps. First a row of BsProp whose Value
        /// equals the code gives GoodID. Then the BsGoods row with that ID gives the unit, sale
        /// price, code and last purchase price. If either lookup fails, the remaining outputs stay
        /// empty or zero.
        /// </summary>
        public static void GetDataGoods(string AlcoCode, BindingSource  BsGoods, BindingSource BsProp, out string Measure, out decimal PriceOut, out int GoodID, out string GoodCode, out decimal OldPriceIn)
        {
            var mesure = string.Empty;
            var price = decimal.Zero;
            var priceIn = decimal.Zero;
            var code = string.Empty;
            var GoodId = 0;
            // The filter is removed so Find searches every row and not just the visible ones. The
            // filter is not put back afterwards.
            BsProp.RemoveFilter();
            var filter = BsProp.Find("Value", AlcoCode);

            if (filter != -1)
            {
                // Moving Position is what makes Current point at the found row. The sources stay
                // on these rows after the method returns.
                BsProp.Position = filter;
                BsGoods.RemoveFilter();
                GoodId = Convert.ToInt32(((DataRowView)BsProp.Current)["GoodID"]);
                // The goods lookup uses the id taken from the property row. If it is not found,
                // GoodID is still returned but the unit and prices stay empty or zero.
                filter = BsGoods.Find("ID", GoodId);
                if (filter != -1)
                {
                    BsGoods.Position = filter;
                    var rowView = (DataRowView)BsGoods.Current;
                    mesure = rowView["MeasureMain"].ToString();
                    price = Convert.ToDecimal(rowView["PriceOut"]);
                    code = rowView["Code"].ToString();
                    priceIn = Convert.ToDecimal(rowView["PriceIn"]);
                }
            }
            Measure = mesure;
            PriceOut = price;
            OldPriceIn = priceIn;
            GoodID = GoodId;
            GoodCode = code;
        }

        /// <summary>
        /// Scans every form 2 entry and keeps the last one whose Identity matches, so a duplicate
        /// Identity takes the later entry. With no match, the outputs are DateTime.Now and an empty
        /// string.
        /// </summary>
        public static void GetForm2(string Identity, WayBillInformF2RegType form2, out DateTime BottlingDate, out string FormB)
        {
            var date = DateTime.Now;
            string b = string.Empty;
            foreach (var pos in form2.Content)
            {
                if (pos.Identity == Identity)
                {
                    date = pos.BottlingDate;
                    b = pos.InformF2RegId;
                }
            }
            BottlingDate = date;
            FormB = b;
        }

        /// <summary>
        /// Rebuilds a Russian organisation from a Partner: a blank KPP makes it FLType (INN only),
        /// and anything else makes it ULType with INN and KPP. Partner.Address must be set, because
        /// its fields are read in both branches.
        /// </summary>
        public static OrgInfoRus_v2 GetOrgInfoRus_v2(Partner partner)
        {
            object orginfo = null;
            if (string.IsNullOrWhiteSpace(partner.KPP))
            {
                orginfo = new FLType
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
                orginfo = new ULType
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
            return new OrgInfoRus_v2
            {
                Item = orginfo
            };
        }

        /// <summary>
        /// Chooses the organisation type from which tax ids are present. Blank KPP with blank INN
        /// gives FOType with no region code. Blank KPP with an INN gives FLType. A KPP gives
        /// ULType. Example: INN set and KPP blank gives FLType. TS is never produced here.
        /// </summary>
        public static OrgInfo_v2 GetOrgInfo_v2(Partner partner)
        {
            object orginfo = null;
            if (string.IsNullOrWhiteSpace(partner.KPP))
            {
                if (string.IsNullOrWhiteSpace(partner.INN))
                {
                    orginfo = new FOType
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
                    orginfo = new FLType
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
                orginfo = new ULType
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
                Item = orginfo
            };
        }

        /// <summary>
        /// Converts stored Position objects into Position_v2 rows numbered from 1. String fields go
        /// through Convert. A blank ID becomes 0. SumPriceIn is recomputed as Quantity × PriceIn
        /// instead of being copied, for example 3 × 120 = 360. FormaB and its FormaBItem must be
        /// non-null, while FormaA may be null.
        /// </summary>
        public static TeltaRexBindingList<Position_v2> GetPosition_v2(List<Position> listpos)
        {
            var result = new TeltaRexBindingList<Position_v2>();
            var rowNumber = 1;
            foreach (var pos in listpos)
            {
                var position = new Position_v2
                {
                    RowNumber = rowNumber,
                    ID = string.IsNullOrWhiteSpace(pos.ID) ? 0 : Convert.ToInt32(pos.ID),
                    Identity = pos.Identity,
                    BottlingDate = Convert.ToDateTime(pos.BottlingDate),
                    Quantity = pos.Quantity,
                    PurshaseQuantity = pos.PurshaseQuantity,
                    alcPerccent = Convert.ToDecimal(pos.alcPerccent),
                    alcPercentMax = Convert.ToDecimal(pos.alcPercentMax),
                    alcPercentMin = Convert.ToDecimal(pos.alcPercentMin),
                    AmcList = GetOldAmcList(pos),
                    AlcVolume = Convert.ToDecimal(pos.AlcVolume),
                    AlkoCode = pos.AlkoCode,
                    FormA = pos.FormaA?.RegId,
                    FormB = pos.FormaB.FormaBItem.BRegId,
                    FormBRegInfo = pos.FormB,
                    FullName = pos.FullName,
                    ShortName = pos.ShortName,
                    Capacity = Convert.ToDecimal(pos.Capacity),
                    Code = pos.Code,
                    Barcode = pos.Barcode,
                    Measure = pos.Measure,
                    PriceIn = pos.PriceIn,
                    PriceOut = pos.PriceOut,
                    ProductVCode = pos.ProductVCode,
                    SumPriceIn = pos.Quantity * pos.PriceIn,
                    Producer = GetOrgInfo_v2(pos.Producer),
                    PackID = pos.PackID
                };
                rowNumber++;
                result.Add(position);
            }
            return result;
        }

        /// <summary>
        /// Merges saved scan results into one list: codes in amclistRead get Status true, and those
        /// in amclistUnRead get Status false, with scanned codes first. It returns an empty list,
        /// never null, when neither is present.
        /// </summary>
        public static List<ReadInfo_v2> GetOldAmcList(Position pos)
        {
            var result = new List<ReadInfo_v2>();
            if (pos.amclistRead != null)
            {
                foreach (var box in pos.amclistRead.BoxInfo)
                {
                    foreach (var code in box.amclist)
                    {
                        var ReadInfo_v2 = new ReadInfo_v2
                        {
                            Status = true,
                            BoxNumber = box.BoxNumber,
                            Mark = code
                        };
                        result.Add(ReadInfo_v2);
                    }                    
                }
            }
            if(pos.amclistUnRead != null)
            {
                foreach (var box in pos.amclistUnRead.BoxInfo)
                {
                    foreach (var code in box.amclist)
                    {
                        var ReadInfo_v2 = new ReadInfo_v2
                        {
                            Status = false,
                            BoxNumber = box.BoxNumber,
                            Mark = code
                        };
                        result.Add(ReadInfo_v2);
                    }                    
                }
            }

            return result;
        }

        /// <summary>
        /// Loads a stored waybill text and always returns the FileWaybillV3_v2 shape. An older
        /// FileWaybillV3 is converted field by field, with partners and positions rebuilt by
        /// GetOrgInfoRus_v2, GetOrgInfo_v2 and GetPosition_v2, and its Type enum is cast to WbType2
        /// by numeric value. A null Consignee stays null.
        /// </summary>
        public static FileWaybillV3_v2 GetTTNinFile(string file)
        {
            var fwb = GetFileTTNxml(file);
            if (fwb is FileWaybillV3)
            {
                return new FileWaybillV3_v2
                {
                    Identity = ((FileWaybillV3)fwb).Identity,
                    Date = ((FileWaybillV3)fwb).Date,
                    OwnerFSRARID = ((FileWaybillV3)fwb).OwnerFSRARID,
                    WBRegId = ((FileWaybillV3)fwb).WBRegId,
                    Number = ((FileWaybillV3)fwb).Number,
                    ShippingDate = ((FileWaybillV3)fwb).ShippingDate,
                    Type = (WbType2)((FileWaybillV3)fwb).Type,
                    Shipper = GetOrgInfoRus_v2(((FileWaybillV3)fwb).Shipper),
                    Consignee = ((FileWaybillV3)fwb).Consignee == null ? null : GetOrgInfo_v2(((FileWaybillV3)fwb).Consignee),
                    Positions = GetPosition_v2(((FileWaybillV3)fwb).Positions)
                };
            }
            else if (fwb is FileWaybillV3_v2)
            {
                // Text that already fits the newer schema is returned as parsed, without
                // conversion.
                return (FileWaybillV3_v2)fwb;
            }
            return null;
        }

        /// <summary>
        /// Fetches the given address with an HTTP GET and returns the body re-serialised from an
        /// XmlDocument. It returns null for a blank address or on a WebException. Only WebException
        /// is caught, so a body that is not XML throws to the caller.
        /// </summary>
        public static string GetXml(string url)
        {

            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            var xmlDoc = new XmlDocument();
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            try
            {
                // The cast assumes an http or https address, for which WebRequest.Create builds an
                // HttpWebRequest.
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                           
                request.GetResponse();
                // the same response again: disposed at the end of the block, so the connection goes back to the pool
                using (var response = request.GetResponse())
                {
                    var receiveStream = response.GetResponseStream();
                    // The body is always decoded as UTF-8, whatever charset the response declares.
                    var encode = System.Text.Encoding.GetEncoding("utf-8");
                    var readStream = new StreamReader(receiveStream, encode);
                    // Parsing here means a non-XML body throws an XmlException, which the catch
                    // below does not handle.
                    xmlDoc.LoadXml(readStream.ReadToEnd().ToString());
                }
                // OuterXml is returned, so the caller gets the parsed document re-serialised
                // rather than the raw bytes.
                return xmlDoc.OuterXml;
            }
            catch (WebException ex)
            {
                // A 404 is detected by text in the localised exception message and not logged,
                // since a missing document gives an ordinary null result. Every other web error is
                // logged as a warning.
                if (!ex.Message.Contains("(404) Не найден"))
                {
                    AppLogs.MessageLog("GetDataInTTN. GetXml. url:" + url + "." + ex, ELogStatus.Warning);
                }
            }
            return null;
        }

        /// <summary>
        /// Получить подтверждение ТТН
        /// </summary>
        /// <param name="url">Адрес запроса</param>
        /// <returns>Возвращает подтверждение ТТН</returns>
        public static WayBillActType_v3 GetActWaybill(string url)
        {
            // Fetches an address and returns its envelope as a v3 waybill act. The result is null
            // when the fetch or parse fails or when the document is of another type.
            if (DeserializeUTM(GetXml(url)))
            {
                try
                {
                    // The cast uses "as", so a different document type gives null.
                    return Documents.Document.Item as WayBillActType_v3;
                }
                catch (WebException ex)
                {
                    AppLogs.MessageLog("GetDataInTTN. GetActWaybill. url:" + url + "." + ex, ELogStatus.Warning);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public static WayBillActType_v4 GetActWaybill_v4(string url)
        {
            // v4 counterpart of GetActWaybill, returning the item as WayBillActType_v4 or null.
            if (DeserializeUTM(GetXml(url)))
            {
                try
                {
                    return Documents.Document.Item as WayBillActType_v4;
                }
                catch (WebException ex)
                {
                    AppLogs.MessageLog("GetDataInTTN. GetActWaybill. url:" + url + "." + ex, ELogStatus.Warning);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///Получить подтверждение пробития импорта
        /// </summary>
        /// <param name="url">Адрес запроса</param>
        /// <returns>Возвращает подтверждение пробития импорта</returns>
        public static Ticket GetTicket(string url)
        {
            // Fetches a ticket and copies its RegID, TransportId, Result and OperationResult into
            // the program's Ticket type. It returns null when the fetch or parse fails or when the
            // item is not a TicketType.
            if (DeserializeUTM(GetXml(url)))
            {
                try
                {
                    var item = Documents.Document.Item as TicketType;
                    if (item != null)
                    {
                        return new Ticket
                        {
                            RegId = item.RegID,
                            TransportID = item.TransportId,
                            Result = item.Result,
                            OperationResult = item.OperationResult
                        };
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (WebException ex)
                {
                    AppLogs.MessageLog("GetDataInTTN. GetTicket. url:" + url + "." + ex, ELogStatus.Warning);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// When an address is given, the document is fetched and the raw text is written back
        /// through xml, so the caller keeps it. When the address is blank, the caller's own xml
        /// text is parsed instead. It returns the ReplyAP item or null.
        /// </summary>
        public static ReplyAP GetReplyAP(string url, ref string xml)
        {
            if (!string.IsNullOrWhiteSpace(url))
            {
                // A failed fetch stores null into the caller's xml variable, which then makes
                // DeserializeUTM return false.
                xml = GetXml(url);
            }

            if (DeserializeUTM(xml))
            {
                try
                {
                    var item = Documents.Document.Item as ReplyAP;
                    if (item == null)
                    {
                        return null;
                    }
                    else
                    {
                        return item;
                    }
                }
                catch (WebException ex)
                {
                    AppLogs.MessageLog("GetDataInTTN. GetReplyAP. url:" + url + "." + ex, ELogStatus.Warning);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same fetch-or-reuse pattern as GetReplyAP, but the raw TicketType is returned without
        /// copying into Ticket.
        /// </summary>
        public static TicketType GetTicket(string url, ref string xml)
        {
            if (!string.IsNullOrWhiteSpace(url))
            {
                xml = GetXml(url);
            }

            if (DeserializeUTM(xml))
            {
                try
                {
                    var item = Documents.Document.Item as TicketType;
                    if (item == null)
                    {
                        return null;
                    }
                    else
                    {
                        return item;
                    }
                }
                catch (WebException ex)
                {
                    AppLogs.MessageLog("GetDataInTTN. GetTicket. url:" + url + "." + ex, ELogStatus.Warning);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///Получить ответ по запросу остатков по алкокоду
        /// </summary>
        /// <param name="url">Адрес запроса</param>
        /// <returns>Возвращает ответ по запросу остатков по алкокоду</returns>
        public static ReplyRestBCode GetReplyRestBCode(string url, ref string xml)
        {
            // Same fetch-or-reuse pattern. It returns the ReplyRestBCode item or null, and xml
            // holds the fetched text when an address was given.
            if (!string.IsNullOrWhiteSpace(url))
            {
                xml = GetXml(url);
            }

            if (DeserializeUTM(xml))
            {
                try
                {
                    var item = Documents.Document.Item as ReplyRestBCode;
                    if (item == null)
                    {
                        return null;
                    }
                    else
                    {
                        return item;
                    }
                }
                catch (WebException ex)
                {
                    AppLogs.MessageLog("GetDataInTTN. GetReplyRestBCode. url:" + url + "." + ex, ELogStatus.Warning);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Parses reply text already held by the caller, with no network request, and returns the
        /// ReplyRestBCode item or null.
        /// </summary>
        public static ReplyRestBCode GetReplyRestBCodeFile(string file)
        {
            if (DeserializeUTM(file))
            {
                try
                {
                    return Documents.Document.Item as ReplyRestBCode;
                }
                catch (WebException ex)
                {
                    AppLogs.MessageLog("GetDataInTTN. GetReplyRestBCodeFile. " + ex, ELogStatus.Warning);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///Получить список ТТН без подтвеждения 
        /// </summary>
        /// <param name="url">Адрес запроса</param>
        /// <returns>Возвращает ответ подтверждение ТТН без подтвеждения</returns>
        public static NoAnswerTTN GetNoAnswerTTN(string url)
        {
            // Fetches the list of waybills still awaiting an answer and replaces its ttnlist with
            // copies from GetListTTN. A failed fetch or parse gives null.
            if (DeserializeUTM(GetXml(url)))
            {
                try
                {
                    var item = Documents.Document.Item as NoAnswerTTN;
                    // The list is rebuilt from itself. Each entry becomes a new NoAnswerType
                    // carrying the same four fields.
                    item.ttnlist = GetListTTN(item);
                    return item;
                }
                catch (WebException ex)
                {
                    AppLogs.MessageLog("GetDataInTTN. GetNoAnswerTTN. url:" + url + "." + ex, ELogStatus.Information);
                    return null;
                }
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Copies Shipper, WbRegID, ttnDate and ttnNumber of each entry into new NoAnswerType
        /// objects, keeping the order. A null argument gives null, and an empty list gives an empty
        /// array.
        /// </summary>
        public static NoAnswerType[] GetListTTN(NoAnswerTTN noAnswerTTN)
        {
            NoAnswerType[] result;
            try
            {
                var list = new List<NoAnswerType>();
                if (noAnswerTTN != null)
                {
                    foreach (var item in noAnswerTTN.ttnlist)
                    {
                        var noAnswer = new NoAnswerType
                        {
                            Shipper = item.Shipper,
                            WbRegID = item.WbRegID,
                            ttnDate = item.ttnDate,
                            ttnNumber = item.ttnNumber,
                        };
                        list.Add(noAnswer);
                    }
                    result = list.ToArray();
                }
                else
                {
                    result = null;
                }
            }
            catch (WebException ex)
            {
                AppLogs.MessageLog("GetDataInTTN. GetListTTN. " + ex, ELogStatus.Warning);
                result = null;
            }
            return result;
        }

        /// <summary>
        ///Получить информацию по ТТН от получателя
        /// </summary>
        /// <param name="url">Адрес запроса</param>
        /// <returns>Возвращает ответ по ТТН</returns>
        public static ConfirmRepealWB GetConfirmRepealWB(string url)
        {
            // Fetches a repeal confirmation and returns a new ConfirmRepealWB holding only the
            // five header fields. The result is null when the fetch or parse fails or when the
            // document is of another type.
            if (DeserializeUTM(GetXml(url)))
            {
                var item = Documents.Document.Item as ConfirmRepealWB;
                if (item != null)
                {
                    return new ConfirmRepealWB
                    {
                        Header = new ConfirmRepealWBHeader
                        {
                            WBRegId = item.Header.WBRegId,
                            IsConfirm = item.Header.IsConfirm,
                            ConfirmDate = item.Header.ConfirmDate,
                            ConfirmNumber = item.Header.ConfirmNumber,
                            Note = item.Header.Note
                        }
                    };
                }

                return null;
            }

            return null;
        }

        /// <summary>
        ///Получить ответ на запрос остатков определенной продукции
        /// </summary>
        /// <param name="file">Параметры</param>
        /// <returns>Возвращает ответ на запрос остатков определенной продукции</returns>
        public static StockPositionType1[] GetStockPositionType1(string file)
        {
            // Parses a stock reply (ReplyRests_v3) from text and returns one StockPositionType1
            // per product, copying both registration ids, the product and the quantity. Other
            // document types, or a failed parse, give null.
            if (DeserializeUTM(file))
            {
                var item = Documents.Document.Item as ReplyRests_v3;
                if (item != null)
                {
                    var result = new List<StockPositionType1>();
                    foreach (var pos in item.Products)
                    {
                        var stock = new StockPositionType1
                        {
                            InformF1RegId = pos.InformF1RegId,
                            InformF2RegId = pos.InformF2RegId,
                            Product = pos.Product,
                            Quantity = pos.Quantity
                        };
                        result.Add(stock);
                    }
                    return result.ToArray();
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// File-text version of GetTicket: the same four ticket fields are copied into Ticket, with
        /// no network request.
        /// </summary>
        public static Ticket GetTicketFile(string file)
        {
            if (DeserializeUTM(file))
            {
                try
                {
                    var item = Documents.Document.Item as TicketType;
                    if (item != null)
                    {
                        return new Ticket
                        {
                            RegId = item.RegID,
                            TransportID = item.TransportId,
                            Result = item.Result,
                            OperationResult = item.OperationResult
                        };
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (WebException ex)
                {
                    AppLogs.MessageLog("GetTicketFile.  url:" + file + ". \n" + ex, ELogStatus.Warning);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///Получить ответ по запросу остатков оптового предприятия
        /// </summary>
        /// <param name="file">Параметры</param>
        /// <returns>Возвращает ответ по запросу остатков оптового предприятия</returns>
        public static ShopPositionType[] GetShopPositionType(string file)
        {
            // Parses a shop stock reply (ReplyRestsShop_v2) and returns one ShopPositionType per
            // product, carrying only product and quantity. Other document types, or a failed
            // parse, give null.
            if (DeserializeUTM(file))
            {
                var item = Documents.Document.Item as ReplyRestsShop_v2;
                if (item != null)
                {
                    var result = new List<ShopPositionType>();
                    foreach (var pos in item.Products)
                    {
                        var stock = new ShopPositionType
                        {
                            Product = pos.Product,
                            Quantity = pos.Quantity
                        };
                        result.Add(stock);
                    }
                    return result.ToArray();
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Same conversion as the string overload of GetTTNinFile, reading the waybill text from
        /// the purchase's FileTTNxmlString.
        /// </summary>
        public static FileWaybillV3_v2 GetTTNinFile(Purchases TTN)
        {
            var fwb = GetFileTTNxml(TTN.FileTTNxmlString);
            if (fwb is FileWaybillV3)
            {
                return new FileWaybillV3_v2
                {
                    Identity = ((FileWaybillV3)fwb).Identity,
                    Date = ((FileWaybillV3)fwb).Date,
                    OwnerFSRARID = ((FileWaybillV3)fwb).OwnerFSRARID,
                    WBRegId = ((FileWaybillV3)fwb).WBRegId,
                    Number = ((FileWaybillV3)fwb).Number,
                    ShippingDate = ((FileWaybillV3)fwb).ShippingDate,
                    Type = (WbType2)((FileWaybillV3)fwb).Type,
                    Shipper = GetOrgInfoRus_v2(((FileWaybillV3)fwb).Shipper),
                    Consignee = ((FileWaybillV3)fwb).Consignee == null ? null : GetOrgInfo_v2(((FileWaybillV3)fwb).Consignee),
                    Positions = GetPosition_v2(((FileWaybillV3)fwb).Positions)
                };
            }
            else if (fwb is FileWaybillV3_v2)
            {
                // Text in the newer schema is returned as parsed. This is the same static instance
                // GetFileTTNxml exposes.
                return (FileWaybillV3_v2)fwb;
            }
            return null;
        }

        /// <summary>
        /// Получить подтверждение ТТН
        /// </summary>
        /// <param name="url">Адрес запроса</param>
        /// <returns>Возвращает подтверждение ТТН</returns>
        public static ConfirmTicketType GetWaybillTicket(string url)
        {
            // Fetches a waybill confirmation ticket and returns a new ConfirmTicketType holding
            // only WBRegId, IsConfirm, TicketDate and TicketNumber from its header. The result is
            // null when the fetch or parse fails or when the document is of another type.
            if (DeserializeUTM(GetXml(url)))
            {
                try
                {
                    var item = Documents.Document.Item as ConfirmTicketType;
                    if (item != null)
                    {
                        return new ConfirmTicketType
                        {
                            Header = new ConfirmTicketTypeHeader
                            {
                                WBRegId = item.Header.WBRegId,
                                IsConfirm = item.Header.IsConfirm,
                                TicketDate = item.Header.TicketDate,
                                TicketNumber = item.Header.TicketNumber
                            }
                        };
                    }

                    return null;
                }
                catch (WebException ex)
                {
                    AppLogs.MessageLog("GetDataInTTN. GetWaybillTicket. url:" + url + "." + ex, ELogStatus.Warning);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
