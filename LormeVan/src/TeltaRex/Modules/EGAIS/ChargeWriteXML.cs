/*
 * Turns a charge-on or write-off act, read from a form's WriteCharge, into EGAIS XML text.
 * SerializeAct_v2 gets the act through wc.DeserializeFile and fills the static Documents with the
 * owner FSRAR ID. It then picks one of five act bodies by register, act type and note, and
 * serializes the result to a string. The per-register GetPosition builders turn each act position
 * into the matching position type, and three of them share GetProducInfo_v2 for product data.
 * DeserializeFileActWriteCharge_v2 parses act XML text, while GetExcise and SetAmcList collect
 * mark codes (the Akciza column) for one Identity from a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// Has only static members, so all callers share one Documents instance.
    /// </summary>
    class ChargeWriteXML
    {
        /// <summary>
        /// Each SerializeAct_v2 call assigns a new instance here, and after the call it still holds
        /// the last built document. Calls running at the same time write to the same field.
        /// </summary>
        public static Documents Documents;



        // ----> Десериализация файла актов на списание/постановки на баланс
        public static FileActChargeWrite_v2 DeserializeFileActWriteCharge_v2(string file)
        {
            // Any parse or deserialization failure is logged with the full input text and returns
            // null, which SerializeAct_v2 turns into an empty result.
            try
            {
                // This instance is only a placeholder. It is replaced by the deserializer result,
                // and on failure the catch returns null rather than this object.
                FileActChargeWrite_v2 FileAct = new FileActChargeWrite_v2();
                XmlDocument xd = new XmlDocument();
                // Loading into XmlDocument first makes malformed XML fail here, before the
                // serializer sees it; InnerXml is then read back as the serializer input.
                xd.LoadXml(file);
                using (XmlReader reader = XmlReader.Create(new StringReader(xd.InnerXml)))
                {
                    // Deserialize throws when the root element is not the one XmlSerializer
                    // expects for FileActChargeWrite_v2. The catch below then returns null.
                    XmlSerializer serializer = new XmlSerializer(typeof(FileActChargeWrite_v2));
                    FileAct = (FileActChargeWrite_v2)serializer.Deserialize(reader);
                }
                return FileAct;
            }
            catch (Exception ex)
            {
                
                AppLogs.MessageLog(ex, "ChargeWrite. DeserializeFileActWriteCharge_v2. file:" + file + "." + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns the XML text of the built Documents, or an empty string when wc yields no act.
        /// Enum.Parse on wc.Note runs outside any try. When the note is not an exact,
        /// case-sensitive member name of TypeChargeOn (charge-on) or TypeWriteOff1 (write-off), the
        /// ArgumentException reaches the caller.
        /// </summary>
        public static string SerializeAct_v2(Forms.ListGrid.WriteCharge wc)
        {                   
            FileActChargeWrite_v2 FileActChargeWrite_v2;
            // The act is obtained through the form object, not from a file path here. A null
            // result stops the method before Documents is touched.
            wc.DeserializeFile(out FileActChargeWrite_v2); 
            if (FileActChargeWrite_v2 == null)
            {
                return string.Empty;
            }
            // Documents is rebuilt from scratch, so nothing from an earlier act carries over.
            Documents = new Documents();
            Documents.Owner = new SenderInfo();
            // The FSRAR ID is read from the current settings on every call, so a settings change
            // affects the next act built.
            Documents.Owner.FSRAR_ID = CurrentSettings_v2.Egais_FsrarID;
            Documents.Document = new DocBody(); 
            // The write-off position builders test FileActChargeWrite_v2.Note for "Реализация" to
            // decide SumSaleSpecified. Because of this assignment, they see the form's note rather
            // than the note stored in the file.
            FileActChargeWrite_v2.Note = wc.Note;
            // The body element is picked by register and act type. A combination not matched below
            // leaves Document with no item, and it is still serialized.
            switch (FileActChargeWrite_v2.Registr)
            {
                case EnumerationStatusActWriteCharge.Registr.R1:
                    switch (FileActChargeWrite_v2.Type)
                    {
                        case EnumerationStatusActWriteCharge.TypeAct.ChargeOn:
                            // Register 1 charge-on also carries the file's act number as
                            // ActWriteOff, with the act date set to the current time.
                            Documents.Document.ItemElementName = ItemChoiceType.ActChargeOn_v2;
                                Documents.Document.Item = new ActChargeOnType_v2
                                {
                                    Header = new ActChargeOnType_v2Header
                                    {
                                        ActDate = DateTime.Now,
                                        ActWriteOff = FileActChargeWrite_v2.ActNumber,
                                        Number = wc.OperNumber.ToString(),
                                        Note = "Постановка на баланс",
                                        TypeChargeOn = (TypeChargeOn) Enum.Parse(typeof(TypeChargeOn), wc.Note)
                                    },
                                    Content = GetPositionChargeR1(FileActChargeWrite_v2),
                                    Identity = FileActChargeWrite_v2.Identity
                                };
                            break;
                        // The comparison uses the enum member name as text. A note such as
                        // "Реализация" fails the test and takes the v3 branch.
                        case EnumerationStatusActWriteCharge.TypeAct.WriteOff:
                            // Only the Приготовление write-off uses the v4 act with per-position
                            // write-off volume; every other reason goes out as v3.
                            if (FileActChargeWrite_v2.Note == TypeWriteOff1.Приготовление.ToString())
                            {
                                // The v4 act gets its positions from GetPositionWriteR1_Type3,
                                // which sends volume instead of quantity and sum.
                                Documents.Document.ItemElementName = ItemChoiceType.ActWriteOff_v4;
                                Documents.Document.Item = new ActWriteOffType_v4
                                {
                                    Header = new ActWriteOffType_v4Header
                                    {
                                        ActDate = DateTime.Now,
                                        ActNumber = wc.OperNumber.ToString(),
                                        Note = "Списание",
                                        TypeWriteOff = (TypeWriteOff1)Enum.Parse(typeof(TypeWriteOff1), wc.Note),
                                    },
                                    Content = GetPositionWriteR1_Type3(FileActChargeWrite_v2),
                                    Identity = FileActChargeWrite_v2.Identity
                                };
                            }
                            else
                            {
                                // The v3 positions come from GetPositionWriteR1. That builder
                                // applies the litre conversion and leaves out mark codes for beer.
                                Documents.Document.ItemElementName = ItemChoiceType.ActWriteOff_v3;
                                Documents.Document.Item = new ActWriteOffType_v3
                                {
                                    Header = new ActWriteOffType_v3Header
                                    {
                                        ActDate = DateTime.Now,
                                        ActNumber = wc.OperNumber.ToString(),
                                        Note = "Списание",
                                        TypeWriteOff = (TypeWriteOff1)Enum.Parse(typeof(TypeWriteOff1), wc.Note),
                                    },
                                    Content = GetPositionWriteR1(FileActChargeWrite_v2),
                                    Identity = FileActChargeWrite_v2.Identity
                                };
                            }
                            break;
                    }
                    
                    break;
                case EnumerationStatusActWriteCharge.Registr.R2:
                    switch (FileActChargeWrite_v2.Type)
                    {
                        case EnumerationStatusActWriteCharge.TypeAct.ChargeOn:
                            // Uses GetPositionChargeR2, which sends quantity and product data but
                            // no mark codes or form references.
                            Documents.Document.ItemElementName = ItemChoiceType.ActChargeOnShop_v2;
                                // Register 2 charge-on keeps the act date from the file, while
                                // register 1 stamps the current time.
                                Documents.Document.Item = new ActChargeOnShopType_v2
                                {
                                    Header = new ActChargeOnShopType_v2Header
                                    {
                                        ActDate = FileActChargeWrite_v2.ActDate,
                                        Number = wc.OperNumber.ToString(),
                                        Note = "Постановка на баланс",
                                        TypeChargeOn = (TypeChargeOn) Enum.Parse(typeof(TypeChargeOn), wc.Note)
                                    },
                                    Content = GetPositionChargeR2(FileActChargeWrite_v2),
                                    Identity = FileActChargeWrite_v2.Identity
                                };
                            // The written-off act number is set only for a Пересортица charge-on.
                            if (wc.Note == "Пересортица")
                            {
                                (Documents.Document.Item as ActChargeOnShopType_v2).Header.ActWriteOff = FileActChargeWrite_v2.ActNumber;
                            }                               
                            break;
                        case EnumerationStatusActWriteCharge.TypeAct.WriteOff:
                            // ActDate.Date drops the time of day, so the register 2 write-off
                            // sends only the calendar date of the file's act.
                            Documents.Document.ItemElementName = ItemChoiceType.ActWriteOffShop_v2;
                                Documents.Document.Item = new ActWriteOffShopType_v2
                                {
                                    Header = new ActWriteOffShopType_v2Header
                                    {
                                        ActDate = FileActChargeWrite_v2.ActDate.Date,
                                        ActNumber = wc.OperNumber.ToString(),
                                        Note = "Списание",
                                        TypeWriteOff = (TypeWriteOff1) Enum.Parse(typeof(TypeWriteOff1), wc.Note)
                                    },
                                    Content = GetPositionWriteR2(FileActChargeWrite_v2),
                                    Identity = FileActChargeWrite_v2.Identity
                                };

                            break;
                    }
                    
                    break;
            }
            // Serialization is the same as in the query builders: rewind the stream, then read it
            // back as UTF-8.
            var serializer = new XmlSerializer(typeof(Documents));
            // Stays empty only if serialization throws. In that case the exception propagates and
            // no value is returned.
            String str1 = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.Serialize(ms, Documents);
                ms.Position = 0;
                StreamReader s1 = new StreamReader(ms, Encoding.UTF8);
                // A StreamReader detects a byte order mark by default. If the serializer wrote
                // one, it is consumed and does not appear in the returned string.
                str1 = s1.ReadToEnd();
            }

            return str1;
        }

        /// <summary>
        /// Builds v3 write-off positions, one per file position, in order. When Measure starts with
        /// "л", Quantity is divided by 10. For example, Quantity 25 with PriceOut 400 gives
        /// Quantity 2.5 and SumSale 2.5 × 400 = 1000. SumSale is always computed, but XmlSerializer
        /// writes it only when SumSaleSpecified is true, that is, when the note is "Реализация".
        /// </summary>
        public static ActWriteOffPositionType2[] GetPositionWriteR1(FileActChargeWrite_v2 FileActChargeWrite_v2)
        {
            List<ActWriteOffPositionType2> list = new List<ActWriteOffPositionType2>();
            foreach (PositionChargeWrite_v2 pos in FileActChargeWrite_v2.Positions)
            {
                // Each position refers to its stock record through FormaB as the F2 registration
                // ID.
                var posWrite = new ActWriteOffPositionType2
                {
                    Identity = pos.Identity.ToString(),
                    Quantity = pos.Measure.Substring(0, 1) == "л" ? pos.Quantity / 10 : pos.Quantity,
                    SumSale = (pos.Measure.Substring(0, 1) == "л" ? pos.Quantity / 10 : pos.Quantity) * pos.PriceOut,
                    SumSaleSpecified =  FileActChargeWrite_v2.Note == "Реализация",
                    InformF1F2 = new InformF1F21
                    {
                        Item = new InformF2TypeItem
                        {
                            F2RegId = pos.FormaB
                        }
                    }
                };
                // Beer positions never carry mark codes in this act.
                if (!pos.IsBeer)
                {
                    // Items and ItemsElementName are built from the same list, so both arrays have
                    // one entry per code and each code is tagged amc. A null or empty list leaves
                    // MarkCodeInfo unset.
                    if (pos.MarkCodes != null && pos.MarkCodes.Count > 0)
                    { 
                        posWrite.MarkCodeInfo = new AMCforDocType { Items = pos.MarkCodes.ToArray(), ItemsElementName = pos.MarkCodes.Select(_ => ItemsChoiceType.amc).ToArray() };
                    }
                }
                list.Add(posWrite);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Builds v4 write-off positions. Unlike GetPositionWriteR1, it sends no Quantity or
        /// SumSale and does not check IsBeer, so beer positions with codes still get MarkCodeInfo.
        /// Volume is sent as the integer's text, so Volume 3 becomes "3".
        /// </summary>
        public static ActWriteOffPositionType3[] GetPositionWriteR1_Type3(FileActChargeWrite_v2 FileActChargeWrite_v2)
        {
            List<ActWriteOffPositionType3> list = new List<ActWriteOffPositionType3>();
            foreach (PositionChargeWrite_v2 pos in FileActChargeWrite_v2.Positions)
            {
                var posWrite = new ActWriteOffPositionType3
                {
                    Identity = pos.Identity.ToString(),
                    InformF1F2 = new InformF1F22
                    {
                        Item = new InformF2TypeItem
                        {
                            F2RegId = pos.FormaB
                        }
                    },
                    MarkCodeInfo = pos.MarkCodes != null && pos.MarkCodes.Count > 0 ? new AMCforDocType { Items = pos.MarkCodes.ToArray(), ItemsElementName = pos.MarkCodes.Select(_ => ItemsChoiceType.amc).ToArray() } : null,
                    writeoffvolume = new ActWriteOffPositionTypeWriteoffvolume { Item = pos.Volume.ToString() }
                };
                list.Add(posWrite);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Builds register 2 charge-on positions from every file position, with no GoodID filter.
        /// It uses the same litre conversion as the write-off builders, so 12 in a measure starting
        /// with "л" becomes 1.2.
        /// </summary>
        public static ActChargeOnShopPositionType[] GetPositionChargeR2(FileActChargeWrite_v2 FileActChargeWrite_v2)
        {
            List<ActChargeOnShopPositionType> list = new List<ActChargeOnShopPositionType>();
            foreach (PositionChargeWrite_v2 pos in FileActChargeWrite_v2.Positions)
            {
                ActChargeOnShopPositionType posWrite = new ActChargeOnShopPositionType();
                posWrite.Identity = pos.Identity.ToString();
                posWrite.Quantity = pos.Measure.Substring(0, 1) == "л" ? pos.Quantity / 10 : pos.Quantity;
                
                // The product block comes from GetProducInfo_v2, so GoodName must not be null
                // here.
                posWrite.Product = GetProducInfo_v2(pos);
                list.Add(posWrite);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Maps a position to product data. GoodName is used in full as FullName and cut to its
        /// first 64 characters for ShortName, so an 80-character name keeps characters 1–64. A zero
        /// GoodCapacity sets UnitType to Item1 and leaves Capacity unwritten; any other capacity
        /// sets DAL and writes it. AlcVolume and Type АП are always written.
        /// </summary>
        public static ProductInfo_v2 GetProducInfo_v2(PositionChargeWrite_v2 pos)
        {
            return new ProductInfo_v2
            {
                AlcCode = pos.GoodAlkoCode,
                AlcVolume = pos.GoodAlkoVolume,
                AlcVolumeSpecified = true,
                Capacity = pos.GoodCapacity,
                CapacitySpecified = pos.GoodCapacity != decimal.Zero,
                FullName = pos.GoodName,
                ProductVCode = pos.GoodCodeAP,
                ShortName = pos.GoodName.Length > 64 ? pos.GoodName.Substring(0, 64) : pos.GoodName,
                UnitType = pos.GoodCapacity == decimal.Zero ? WbUnitType1.Item1 : WbUnitType1.DAL,
                Type = ProductType1.АП,
                TypeSpecified = true,
                Producer = pos.Producer
            };
        }

        /// <summary>
        /// Builds register 2 write-off positions. Quantity and SumSale follow the same rules as
        /// GetPositionWriteR1, but mark codes are assigned as a plain string array rather than
        /// wrapped in AMCforDocType.
        /// </summary>
        public static ActWriteOffShopPositionType[] GetPositionWriteR2(FileActChargeWrite_v2 FileActChargeWrite_v2)
        {
            List<ActWriteOffShopPositionType> list = new List<ActWriteOffShopPositionType>();
            foreach (PositionChargeWrite_v2 pos in FileActChargeWrite_v2.Positions)
            {
                // Positions with GoodID 0 are skipped, so this act can hold fewer positions than
                // the file.
                if (pos.GoodID != 0)
                {
                    var posWrite = new ActWriteOffShopPositionType
                    {
                        Identity = pos.Identity.ToString(),
                        Quantity = pos.Measure.Substring(0, 1) == "л" ? pos.Quantity / 10 : pos.Quantity,
                        Product = GetProducInfo_v2(pos),                        
                        SumSale = (pos.Measure.Substring(0, 1) == "л" ? pos.Quantity / 10 : pos.Quantity) * pos.PriceOut,
                        SumSaleSpecified = FileActChargeWrite_v2.Note == "Реализация"
                    };

                    // Codes are included whether or not the position is beer, because this builder
                    // has no IsBeer check.
                    if (pos.MarkCodes != null && pos.MarkCodes.Count > 0)
                    { 
                        posWrite.MarkCodeInfo = pos.MarkCodes.ToArray();
                    }

                    list.Add(posWrite);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Builds register 1 charge-on positions with full origin data in InformF1. BottlingDate,
        /// EGAISFixDate and TTNDate are cut to the date only, and TTNQtty is sent unchanged as the
        /// form 1 quantity without the litre conversion applied to Quantity. alcPercentMinSpecified
        /// is false, so no minimum percent is written.
        /// </summary>
        public static ActChargeOnPositionType1[] GetPositionChargeR1(FileActChargeWrite_v2 FileActChargeWrite_v2)
        {
            List<ActChargeOnPositionType1> list = new List<ActChargeOnPositionType1>();
            foreach (PositionChargeWrite_v2 pos in FileActChargeWrite_v2.Positions)
            {
                var posWrite = new ActChargeOnPositionType1
                {
                    Identity = pos.Identity.ToString(),
                    Quantity = pos.Measure.Substring(0, 1) == "л" ? pos.Quantity / 10 : pos.Quantity,
                    alcPercent = pos.GoodAlkoVolume,
                    alcPercentMinSpecified = false,
                    InformF1F2 = new ActChargeOnPositionTypeInformF1F2
                    {
                        InformF1F2Reg = new InformF1F2RegType
                        {
                            InformF1 = new InformF1RegType
                            {
                                BottlingDate = pos.BottlingDate.Date,
                                EGAISFixDate = pos.EGAISFixDate.Date,
                                EGAISFixDateSpecified = true,
                                TTNDate = pos.TTNDate.Date,
                                TTNNumber = pos.TTNNumber.ToString(),
                                EGAISFixNumber = pos.EGAISFixNumber,
                                Quantity = pos.TTNQtty
                            }
                        }
                    },
                    Product = GetProducInfo_v2(pos),
                };
                // A null list and an empty list both leave MarkCodeInfo unset, the same as the
                // other builders' Count test.
                if (pos.MarkCodes != null)
                    if (pos.MarkCodes.Any())
                    {
                        posWrite.MarkCodeInfo = pos.MarkCodes.ToArray();
                    }
                list.Add(posWrite);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Reads Datatables.DTAkciz and returns the Akciza value of every row whose Identity equals
        /// the given value, in the order Select returns them.
        /// </summary>
        public static string[] GetExcise(string Identity)
        {
            List<string> Excise = new List<string>();
            // Identity is put into the filter without quotes, so it must be numeric text. Returns
            // null, not an empty array, when nothing matches.
            DataRow[] rows = Datatables.DTAkciz.Select("Identity = " + Identity);
            if (rows.Length > 0)
            {
                foreach (DataRow row in rows)
                {
                    // ToString turns a DBNull cell into an empty string, so such a row still adds
                    // an entry.
                    Excise.Add(row["Akciza"].ToString());
                }
                return Excise.ToArray();
            }
            else
                return null;
        }

        /// <summary>
        /// Collects the Akciza values of the rows bound to BsAkciz that match Identity. It filters
        /// the whole underlying table, not only the rows the BindingSource currently shows.
        /// </summary>
        public static string[] SetAmcList(string Identity, BindingSource BsAkciz)        
        {
            List<string> mrkList = new List<string>();
            DataRow[] rows = null;
            // Here Identity is quoted in the filter, and no match gives an empty array.
            // BsAkciz.DataSource must be a DataTable or the cast throws.
            rows = ((DataTable)BsAkciz.DataSource).Select("Identity= '" + Identity + "'");
            // One entry per matching row. Duplicate codes in the table stay duplicated in the
            // result.
            for (int i = 0; i < rows.Length; i++)
            {
                mrkList.Add(rows[i]["Akciza"].ToString());
            }
            return mrkList.ToArray();
        }
    }
}
