/*
 * Builds EGAIS XML documents for returns, transfers and wholesale sales, and reads excise marks
 * for them from a BindingSource over a mark table. The mark helpers chain from SetReadInfo through
 * SetBoxInfo to SetAmcList. SetAmcList filters the BindingSource by Identity, Check and, when
 * given, BoxNumber, then collects the Akciza column, and its filter stays on the shared
 * BindingSource afterwards. SerializeReturn copies shipper, consignee, transport and positions
 * from the base waybill held by ReturnTransfer, converting quantity and price per position.
 * SerializeConfirmTicket answers a waybill with a confirm ticket, and both serialize a Documents
 * envelope owned by the configured FSRAR ID to a string.
 */
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static LormeVan.TeltaRex.Modules.EGAIS.EnumInfoTypeDocs;
using Array = System.Array;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// Holds only static methods and no fields; the only state the methods share is the filter left
    /// on the BindingSource passed in.
    /// </summary>
    class ReturnShipperXML
    {
        /// <summary>
        /// Returns null instead of an empty ReadInfo when no excise marks match.
        /// </summary>
        public static ReadInfo SetReadInfo(string Identity, int Check, BindingSource BsAkciz)
        {
            // Box numbers play no part here: SetBoxInfo asks for all marks of this Identity and
            // Check, so the array holds zero or one box.
            BoxInfo[] BoxInfoList = SetBoxInfo(Identity, Check, BsAkciz);
            if (BoxInfoList.Length > 0)
            {
                var readinfo = new ReadInfo()
                {
                    Check = Check,
                    BoxInfo = BoxInfoList
                };
                return readinfo;
            }
            else return null;
        }

        /// <summary>
        /// Side effect: replaces any filter already on BsAkciz and leaves the new one applied.
        /// </summary>
        public static string[] SetAmcList(string Identity, string BoxNumber, int Check, BindingSource BsAkciz)
        {
            var amclist = new List<string>();
            string key = "";
            if (BoxNumber != "")
            {
                // Check is written as True or False, so the column must compare as a boolean;
                // values are concatenated unescaped, so a quote in Identity or BoxNumber breaks
                // the filter expression.
                key = "Identity= '" + Identity
                  + "' AND Check = '" + Convert.ToBoolean(Check)
                  + "' AND BoxNumber = '" + BoxNumber + "'";
            }
            else
            {
                // Without a box number, only Identity and Check narrow the rows.
                key = "Identity= '" + Identity
                  + "' AND Check = '" + Convert.ToBoolean(Check) + "'";
            }
            BsAkciz.RemoveFilter();
            BsAkciz.Filter = key;
            // Enumerating the BindingSource walks its filtered view, so only rows matching the new
            // filter are collected.
            foreach (var row in BsAkciz)
            {
                // Each item is cast to DataRowView, which holds when the source is bound to a
                // DataTable or DataView; a DBNull mark becomes an empty string.
                amclist.Add(((DataRowView)row)["Akciza"].ToString());
            }
            return amclist.ToArray();
        }

        /// <summary>
        /// Always puts all matching marks into a single box with an empty box number.
        /// </summary>
        public static BoxInfo[] SetBoxInfo(string Identity, int Check, BindingSource BsAkciz)
        {
            List<BoxInfo> BoxInfoList = new List<BoxInfo>();
            // An empty BoxNumber makes SetAmcList drop the box condition, so marks from every box
            // of the Identity end up in one list.
            string[] amclist = SetAmcList(Identity, "", Check, BsAkciz);
            if (amclist.Length > 0)
            {
                var boxinfo = new BoxInfo()
                {
                    BoxNumber = "",
                    amclist = amclist
                };
                BoxInfoList.Add(boxinfo);
            }
            return BoxInfoList.ToArray();
        }

        /// <summary>
        /// Returns one entry per distinct BoxNumber under the given Identity; unlike SetAmcList it
        /// ignores Check and does not touch the filter.
        /// </summary>
        public static string[] SetBoxNumber(string Identity, BindingSource BsAkciz)
        {
            var boxnumberlist = new List<string>();
            
            // Groups the underlying table rows of the given Identity, ignoring the BindingSource
            // filter.
            var uniqueValues = from p in ((DataTable)BsAkciz.DataSource).AsEnumerable()
                               where p.Field<string>("Identity") == Identity
                               group p by new { Identity = p.Field<string>("Identity"), BoxNumber = p.Field<string>("BoxNumber") } into g
                               select new { Identity = g.Key.Identity, BoxNumber = g.Key.BoxNumber };

            // The grouped pairs are copied into a scratch table and read back with an unfiltered
            // Select, so each group yields one box number.
            var TableResult = new DataTable();
            TableResult.Columns.Add("Identity");
            TableResult.Columns.Add("BoxNumber");
            foreach (var element in uniqueValues) {
                                TableResult.Rows.Add(element.Identity, element.BoxNumber);
            }

            var rows = TableResult.Select();
            for (int i = 0; i < rows.Length; i++)
            {
                boxnumberlist.Add(rows[i]["BoxNumber"].ToString());
            }
            return boxnumberlist.ToArray();
        }

        /// <summary>
        /// Serves as a parse check: true when the text loads as XML and deserializes into
        /// FileWaybillV3; otherwise the error is logged and false is returned.
        /// </summary>
        public static bool DeserializeFile(string file)
        {
            try
            {
                var xmlDoc = new XmlDocument();
                // Malformed or empty text throws here and lands in the catch.
                xmlDoc.LoadXml(file);
                XmlSerializer formatter = new XmlSerializer(typeof(FileWaybillV3));

                using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlDoc.InnerXml)))
                {
                    var res = (FileWaybillV3)formatter.Deserialize(reader);
                    return true;
                }

            }
            catch (Exception ex)
            {
                // The log line carries the whole input text as well as the exception text.
                AppLogs.MessageLog(ex, "ReturnShipper. DeserializeFile. file:" + file + "." + ex.ToString(), ELogStatus.Information, false, true);
                return false;
            }
            
        }

        /// <summary>
        /// Ticket number is prefixed 5- for returns and 8- for wholesale sales; other types use the
        /// bare number.
        /// </summary>
        public static string SerializeConfirmTicket(int ConclusionType1, ReturnTransfer rt)
        {            
            // Example: a Return with Number 17 gets ticket number 5-17. ConclusionType1 is cast
            // straight to the enum, so any integer passes this step.
            var d = new Documents()
            {
                Owner = new SenderInfo()
                {
                    FSRAR_ID = CurrentSettings_v2.Egais_FsrarID
                },
                Document = new DocBody()
                {
                    ItemElementName = ItemChoiceType.ConfirmTicket,
                    Item = new ConfirmTicketType
                    {
                        Header = 
                              new ConfirmTicketTypeHeader()
                              {
                                  IsConfirm = (ConclusionType1)ConclusionType1,
                                  WBRegId = rt.TTNReg,
                                  TicketNumber = rt.TypeDoc == (int)EnumInfoTypeDocs.InfoTypeDocs.Return ? "5-" + rt.Number.ToString() : (rt.TypeDoc == (int)EnumInfoTypeDocs.InfoTypeDocs.OptSale ? "8-" + rt.Number.ToString() : rt.Number.ToString()),
                                  TicketDate = DateTime.Now
                              }
                    }
                }
            };
        var formatter = new System.Xml.Serialization.XmlSerializer(typeof(Documents));
        string stxml = "";
            using (var ms = new MemoryStream())
            {
                formatter.Serialize(ms, d);
                // Serialize leaves the stream at its end; without rewinding, the reader would
                // return an empty string.
                ms.Position = 0;
                // The text is decoded as UTF-8, matching the serializer's default output encoding.
                stxml = new StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }

            return stxml;
        }

        /// <summary>
        /// Transfers and wholesale sales go out as invoices from me; everything else is a return
        /// from me.
        /// </summary>
        public static string SerializeReturn(ReturnTransfer rt, EnumInfoTypeDocs.InfoTypeDocs typeDoc)
        {
            // Return and any other type keep WBReturnFromMe.
            WbType4 WbType = WbType4.WBReturnFromMe;
            if (typeDoc == EnumInfoTypeDocs.InfoTypeDocs.Transfer || typeDoc == EnumInfoTypeDocs.InfoTypeDocs.OptSale) WbType = WbType4.WBInvoiceFromMe;
            // Each call stamps a new GUID Identity and the current time for Date and ShippingDate.
            // NUMBER joins typeDoc's integer value to rt.Number with a dash, and parties and
            // transport come from the base waybill.
            var d = new Documents()
            {
                Owner = new SenderInfo()
                {
                    FSRAR_ID = CurrentSettings_v2.Egais_FsrarID
                },
                Document = new DocBody()
                {
                    ItemElementName = ItemChoiceType.WayBill_v4,
                    Item = new WayBillType_v4
                    {
                        Identity = Guid.NewGuid().ToString(),
                        Header = 
                              new WayBillType_v4Header()
                              {
                                  NUMBER = string.Format("{0}-{1}", (int)typeDoc, rt.Number),
                                  Type = WbType,
                                  Date = DateTime.Now,
                                  ShippingDate = DateTime.Now,
                                  Shipper = GetOrgInfoRus_v2(rt),
                                  Consignee = GetOrgInfo(rt),
                                  Transport = GetTransport(rt)
                              },
                              Content = GetPosition_v4(rt, typeDoc)
                    }
                }
            };
            var formatter = new XmlSerializer(typeof(Documents));
            string stxml = String.Empty;
            using (var ms = new MemoryStream())
            {
                formatter.Serialize(ms, d);
                ms.Position = 0;
                stxml = new StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }

            return stxml;
        }

        /// <summary>
        /// Each getter deserializes the base waybill again, so building one return parses it four
        /// times.
        /// </summary>
        public static OrgInfoRus_v2 GetOrgInfoRus_v2(ReturnTransfer rt)
        {           
            // Shipper and consignee are taken as they stand in the base waybill.
            rt.DeserializeFile(out FileWaybillV3_v2 baseTtn);
            return baseTtn.Shipper;
        }

        public static OrgInfo_v2 GetOrgInfo(ReturnTransfer rt)
        {           
            rt.DeserializeFile(out FileWaybillV3_v2 baseTtn);            
            return baseTtn.Consignee;
        }
         
        public static TransportType3 GetTransport(ReturnTransfer rt)
        {            
            rt.DeserializeFile(out FileWaybillV3_v2 baseTtn);
            return baseTtn.transportType3;
        }

        /// <summary>
        /// Produces one position per base position, in the same order, carrying over its product
        /// data, form registration IDs and marks.
        /// </summary>
        public static PositionType18[] GetPosition_v4(ReturnTransfer rt, EnumInfoTypeDocs.InfoTypeDocs typeDoc)
        {
            var PosList = new List<PositionType18>();
            rt.DeserializeFile(out FileWaybillV3_v2 baseTtn);
            foreach (var pos in baseTtn.Positions)
            {
                // Unpacked goods whose Measure lacks дал have Quantity divided by 10, and the
                // switch below multiplies price by 10, so the total holds: quantity 25 at price
                // 100 becomes 2.5 at 1000, still 2500. A blank ShortName falls back to FullName
                // cut to 64 characters. A zero Capacity is left out, and positions without marks
                // get no MarkInfo.
                var P = new PositionType18()
                {
                    Identity = pos.Identity,
                    FARegId = pos.FormA,
                    InformF2 = new InformF2TypeItemBC()
                    {
                        F2RegId = pos.FormBRegInfo,
                        MarkInfo = pos.MarkCodes.Count() > 0 ? GetExciseslist(pos.MarkCodes) : null
                    },
                    Quantity = (pos.WbUnitType1 == WbUnitType1.Unpacked && !pos.Measure.ToLower().Contains("дал")) ? pos.Quantity / 10 : pos.Quantity,
                    Product = new ProductInfo_v2()
                    {
                        FullName = pos.FullName,
                        ShortName = string.IsNullOrWhiteSpace(pos.ShortName) ? (pos.FullName.Length >= 64 ? pos.FullName.Substring(0, 64) : pos.FullName) : pos.ShortName,
                        Capacity = pos.Capacity,
                        CapacitySpecified = pos.Capacity != 0,
                        AlcCode = pos.AlkoCode,
                        AlcVolume = pos.AlcVolume,
                        AlcVolumeSpecified = true,
                        ProductVCode = pos.ProductVCode,
                        Type = ProductType1.АП, TypeSpecified = true,
                        UnitType = pos.WbUnitType1,
                        Producer = pos.Producer
                    }
                };
                // Other document types leave Price unset.
                switch (typeDoc)
                    {
                    case EnumInfoTypeDocs.InfoTypeDocs.Return:
                    case EnumInfoTypeDocs.InfoTypeDocs.Transfer:
                        // Returns and transfers are priced at PriceIn, with the same tenfold rule
                        // as Quantity above.
                        P.Price = (pos.WbUnitType1 == WbUnitType1.Unpacked && !pos.Measure.ToLower().Contains("дал")) ? pos.PriceIn * 10 : pos.PriceIn;
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.OptSale:
                        // Wholesale sales are priced at PriceOut instead.
                        P.Price = (pos.WbUnitType1 == WbUnitType1.Unpacked && !pos.Measure.ToLower().Contains("дал")) ? pos.PriceOut * 10 : pos.PriceOut;
                        break;  
                    }
                PosList.Add(P);
            }
            return PosList.ToArray();
        }

        /// <summary>
        /// Returns a single box holding all marks; Items and ItemsElementName must be the same
        /// length for serialization.
        /// </summary>
        public static boxamcType[] GetExciseslist(List<string> MarkCodes)
        {
            // Every code is tagged amc, so the box has as many element names as codes; an empty
            // list yields a box with no codes rather than null.
            boxamcType[] data = new List<boxamcType>()
           {
                new boxamcType()
                {
            amclist =
                      new                  AMCforDocType()
                {
                    Items = MarkCodes.ToArray(),
                    ItemsElementName = MarkCodes.Select(_ => ItemsChoiceType.amc).ToArray() // количество items и itemselementname должно совпадать
                }
            }
            }.ToArray();
            if (data.Count() == 1)
            {
                if (data[0].amclist == null) return null;
            }
            return data;
        }
    }
}
