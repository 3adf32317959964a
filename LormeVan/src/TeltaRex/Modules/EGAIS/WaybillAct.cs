/*
 * Builds XML acts answering a received waybill, plus a waybill repeal request. Each one is a
 * Documents object serialized to a UTF-8 string. GetTypeAct reads the waybill file, sums its
 * shipped and received totals into static fields and picks an acceptance kind. The position
 * builders read those same fields to decide whether any positions go into the act. SerializeAct
 * and SerializeAct_type4 take the kind as a plain int from the caller, while
 * SerializeAct_RejectReturn fixes it and sends no positions. Every field here is static, so work
 * on two waybills at once mixes totals.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    class WaybillAct
    {
        /// <summary>
        /// Shared totals filled by GetTypeAct and read by GetPositionAct and GetPositionAct_v4, so
        /// GetTypeAct must run first for the same waybill.
        /// </summary>
        public static decimal PurshaseQuantity = 0;
        /// <summary>
        /// Sum of Position.Quantity over the waybill, the shipped total. GetTypeAct resets it to 0
        /// before reading, so a missing file leaves it at 0.
        /// </summary>
        public static decimal Quantity = 0;
        /// <summary>
        /// Last act kind chosen by GetTypeAct or forced by SerializeAct_RejectReturn. In
        /// SerializeAct and SerializeAct_type4 the parameter of the same name hides this field, so
        /// those methods use only the caller's value.
        /// </summary>
        public static int type;
        /// <summary>
        /// type is cast straight to AcceptType2 without range checking; the act number and WBRegId
        /// both use the waybill's registration id.
        /// </summary>
        public static string SerializeAct(int type, string FSRARID, Forms.ListGrid.Purchases TTN)
        {           
            // Content reads the waybill file again through GetDataInTTN. Its result depends on the
            // totals left by the latest GetTypeAct call, not on the type argument passed here.
            var act = new Documents
            {
                Owner = new SenderInfo
                {
                    FSRAR_ID = FSRARID
                },
                Document = new DocBody
                {
                    ItemElementName = ItemChoiceType.WayBillAct_v3,
                    Item = new WayBillActType_v3
                    {
                        Header = new WayBillActType_v3Header
                        {
                            ACTNUMBER = TTN.TTNReg,
                            ActDate = DateTime.Now.Date,
                            IsAccept = (AcceptType2)type,
                            WBRegId = TTN.TTNReg,
                            Note = "Акт на ТТН № " + TTN.Number
                        },
                        Content = GetPositionAct(GetDataInTTN.GetTTNinFile(TTN))
                    }
                    
                }
            };

            // A new serializer is created on each call for the Documents root, and the other
            // Serialize methods do the same.
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Documents));

            string s = "";

            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, act);

                // Serialize leaves the stream at its end, so the position is reset first. Without
                // this, ReadToEnd would return an empty string.
                stream.Position = 0;
                // The stream is read back with UTF-8, the serializer's default stream encoding, so
                // the text may begin with a byte-order mark.
                s = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }

            return s;
        }

        /// <summary>
        /// Returns -1 when the waybill file cannot be read, 1 when nothing was counted as received,
        /// 2 when less was received than shipped, 0 when totals match. If more was received than
        /// shipped, type stays 0.
        /// </summary>
        public static int GetTypeAct(Forms.ListGrid.Purchases TTN)
        {
            var fwb = GetDataInTTN.GetTTNinFile(TTN);
            // The shared fields are reset before the null check. A file that cannot be read
            // therefore leaves zero totals, and a later GetPositionAct call adds no positions.
            type = 0;
            Quantity = 0;
            PurshaseQuantity = 0;
            if (fwb == null) return -1;
            // Example: received 3 and 5 against shipped 4 and 6 gives PurshaseQuantity 8 and
            // Quantity 10, so the discrepancy branch sets type 2.
            PurshaseQuantity = fwb.Positions.Sum(x => x.PurshaseQuantity);
            Quantity = fwb.Positions.Sum(x => x.Quantity);

            // A received total of zero means nothing was accepted, e.g. every position has
            // PurshaseQuantity 0. A negative received total matches none of the branches and
            // returns 0.
            if (PurshaseQuantity == 0)
            {
                type = 1;
            }
            else if (PurshaseQuantity > 0 && PurshaseQuantity < Quantity)
            {
                // The discrepancy is logged as information only, so the caller still decides
                // whether to send the act.
                BusinesLogic.AppLogs.MessageLog("Отправка акта расхождения", BusinesLogic.ELogStatus.Information, false);
                type = 2;
            }
            else if(PurshaseQuantity == Quantity)
            {
                type = 0;
            }

            return type;
        }

        /// <summary>
        /// The same Number is sent as both request number and WBRegId.
        /// </summary>
        public static string SerializeRequestRepealWB(string FSRARID, string Number)
        {
            // The owner and ClientId both use FSRARID. RequestDate is the local date with the time
            // part dropped.
            var act = new Documents
            {
                Owner = new SenderInfo
                {
                    FSRAR_ID = FSRARID
                },
                Document = new DocBody
                {
                    ItemElementName = ItemChoiceType.RequestRepealWB,
                    Item = new RequestRepealWB
                    {
                        ClientId = FSRARID,
                        RequestNumber = Number,
                        RequestDate = DateTime.Now.Date,
                        WBRegId = Number
                    }

                }
            };

            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Documents));

            string s = "";

            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, act);

                stream.Position = 0;
                s = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }

            return s;
        }

        /// <summary>
        /// Builds the v4 act, with type cast to AcceptType3 unchecked. Ownership changes for types
        /// 0 and 2 and does not change for any other value, e.g. 1. Positions come from the
        /// waybill's stored XML string rather than from the Purchases object itself.
        /// </summary>
        public static string SerializeAct_type4(int type, string FSRARID, Forms.ListGrid.Purchases TTN)
        {
            var act = new Documents
            {
                Owner = new SenderInfo
                {
                    FSRAR_ID = FSRARID
                },
                Document = new DocBody
                {
                    ItemElementName = ItemChoiceType.WayBillAct_v4,
                    Item = new WayBillActType_v4
                    {
                        Header = new WayBillActType_v4Header
                        {
                            ACTNUMBER = TTN.TTNReg,
                            ActDate = DateTime.Now.Date,
                            IsAccept = (AcceptType3)type,
                            WBRegId = TTN.TTNReg,
                            Note = "Акт на ТТН № " + TTN.Number
                        },

                        Transport = new TransportActType
                        { ChangeOwnership = type == 0 || type == 2? WbChangeOwnershipType1.Change: WbChangeOwnershipType1.NotChange},

                        Content = GetPositionAct_v4(GetDataInTTN.GetTTNinFile(TTN.FileTTNxmlString))
                    }

                }
            };

            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Documents));

            string s = "";

            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, act);

                stream.Position = 0;
                s = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }

            return s;
        }

        /// <summary>
        /// Builds a v4 act for a return transfer with an empty position list and no ownership
        /// change. It ignores the static totals, since no positions are built.
        /// </summary>
        public static string SerializeAct_RejectReturn( string FSRARID, Forms.ListGrid.ReturnTransfer TTN)
        {
            // Also sets the shared static type to 1.
            type = 1;

            var act = new Documents
            {
                Owner = new SenderInfo
                    {
                        FSRAR_ID = FSRARID
                    },
                    Document = new DocBody
                    {
                        ItemElementName = ItemChoiceType.WayBillAct_v4,
                        Item = new WayBillActType_v4
                        {
                            Header = new WayBillActType_v4Header
                            {
                                ACTNUMBER = TTN.TTNReg,
                                ActDate = DateTime.Now.Date,
                                IsAccept = (AcceptType3)type,
                                WBRegId = TTN.TTNReg,
                                Note = $"Распроведение документа № {TTN.Number}"
                            },

                            Transport = new TransportActType
                            { ChangeOwnership = WbChangeOwnershipType1.NotChange},

                            Content = new System.Collections.Generic.List<PositionType17>().ToArray()
                        }
                    }
            };


            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Documents));

            string s = "";

            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, act);

                stream.Position = 0;
                s = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }

            return s;
        }

        /// <summary>
        /// Adds positions only for a discrepancy (shipped total above a non-zero received total);
        /// otherwise returns an empty array. Every position is listed with its received quantity.
        /// </summary>
        public static PositionType7[] GetPositionAct(FileWaybillV3_v2 fwb)
        {
            // fwb must not be null, because Positions is read without a check. GetTypeAct returns
            // -1 when the same waybill lookup gives null.
            var amn = fwb.Positions;

            System.Collections.Generic.List<PositionType7> FwbPositions = new System.Collections.Generic.List<PositionType7>();

            foreach (var Position in amn)
            {
                var amnweg = new string[] { };
                // The mark codes for the position come from SetAmcList, which replaces the empty
                // array set on the line above.
                amnweg = SetDataTTN.SetAmcList(Position);

                // This condition does not depend on the position, so it holds for all positions or
                // none.
                if (Quantity > PurshaseQuantity && PurshaseQuantity > 0)
                {

                    // ItemsElementName gets one amc entry per Position.MarkCodes item. It pairs
                    // with Items by index when serialized, so the two arrays need matching
                    // lengths.
                    if (amnweg.Length > 0)
                    {
                        // RealQuantity carries the received amount from the waybill file, so the
                        // act reports what actually arrived per position.
                        PositionType7 gtin = new PositionType7()
                        {
                            Identity = Position.Identity,
                            InformF2RegId = Position.FormBRegInfo,
                            RealQuantity = Position.PurshaseQuantity,
                            MarkInfo = new AMCforDocType()
                            {
                                Items = amnweg,
                                ItemsElementName = Position.MarkCodes.Select(_ => ItemsChoiceType.amc).ToArray()
                            }
                        };

                        FwbPositions.Add(gtin);
                    }
                    else
                    {
                        PositionType7 gtin = new PositionType7()
                        {
                            Identity = Position.Identity,
                            InformF2RegId = Position.FormBRegInfo,
                            RealQuantity = Position.PurshaseQuantity
                        };

                        FwbPositions.Add(gtin);
                    }
                }
            }

            return FwbPositions.ToArray();
        }

        /// <summary>
        /// Same rule as GetPositionAct, for the v4 act.
        /// </summary>
        public static PositionType17[] GetPositionAct_v4(FileWaybillV3_v2 fwb)
        {
            var amn = fwb.Positions;

            System.Collections.Generic.List<PositionType17> FwbPositions = new System.Collections.Generic.List<PositionType17>();

            foreach (var Position in amn)
            {
                var amnweg = new string[] { };
                amnweg = SetDataTTN.SetAmcList(Position);

                // Example: shipped 10 and received 8 lists every position, while received 0 or
                // received 10 lists none.
                if (Quantity > PurshaseQuantity && PurshaseQuantity > 0)
                {
                    if (amnweg.Length > 0)
                    {
                        PositionType17 gtin = new PositionType17()
                        {
                            Identity = Position.Identity,
                            InformF2RegId = Position.FormBRegInfo,
                            RealQuantity = Position.PurshaseQuantity,
                            MarkInfo = new AMCforDocType()
                            {
                                Items = amnweg,
                                ItemsElementName = Position.MarkCodes.Select(_ => ItemsChoiceType.amc).ToArray()
                            }
                        };
                        FwbPositions.Add(gtin);
                    }
                    else
                    {
                        // Unlike GetPositionAct, positions without mark codes may be rescaled.
                        // When Capacity is 0 and Measure contains "л" but not "дал", the received
                        // quantity is divided by ten, e.g. 25 becomes 2.5. The "л" test is
                        // case-sensitive, while the "дал" test lowercases Measure first.
                        PositionType17 gtin = new PositionType17()
                        {
                            Identity = Position.Identity,
                            InformF2RegId = Position.FormBRegInfo,
                            RealQuantity = (Position.Capacity == 0 && Position.Measure.Contains("л") && !Position.Measure.ToLower().Contains("дал")) ? Position.PurshaseQuantity / 10 : Position.PurshaseQuantity
                        };

                        FwbPositions.Add(gtin);
                    }
                }
            }

            // An empty array is returned when the totals show no discrepancy or the waybill has no
            // positions.
            return FwbPositions.ToArray();
        }
    }
}
