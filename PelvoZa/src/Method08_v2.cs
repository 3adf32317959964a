/*
 * Builds a turnover report as a tree of the generated schema classes and serializes it to XML at
 * organization.fileName. CreateXML fills in the header, the supplier and producer directories and
 * the organisation details. It then calls GetObiemOborot, which goes outlet by outlet through
 * product code, producer, movements and supplier purchases via GetOborot, GetSvedProizvImport,
 * GetDvij, GetPost and the delivery and return builders. The organization property must be set
 * first, since every method reads from it. The four ПN counters are instance state shared by these
 * nested builders, so the numbers depend on the order of outlets, product codes, producers and
 * suppliers in the source lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PelvoZa.Schems08;
using LormeVan.BusinesLogic;

namespace PelvoZa
{
    /// <summary>
    /// Holds one organisation and the numbering state; nothing here resets the counters, so use a
    /// new instance when numbering should start again at 1.
    /// </summary>
    public class Method08_v2
    {
        /// <summary>
        /// Running counters for the ПN attributes. They are never reset, so numbering continues
        /// across outlets, product codes and producers within one CreateXML call, and a second call
        /// on the same instance starts where the first stopped.
        /// </summary>
        int svedProizvImportPN = 1;
        /// <summary>
        /// Numbers the kept product-code entries and is advanced only in GetOborot;
        /// svedProizvImportPN is advanced only in GetSvedProizvImport.
        /// </summary>
        int oborotPN = 1;
        /// <summary>
        /// Numbers the kept movement rows and is advanced only in GetDvij, after a row has been
        /// added.
        /// </summary>
        int dvijPN = 1;
        /// <summary>
        /// Numbers the supplier entries under each producer and is advanced only in GetPost.
        /// </summary>
        int postPN = 1;

        /// <summary>
        /// Source of every value in the report; each method dereferences it directly, so a null
        /// here throws NullReferenceException on first access.
        /// </summary>
        public OrganizationAlco organization { get; set; }

        /// <summary>
        /// Director and Accountant are split on single spaces into surname, first name and
        /// patronymic: a value "A B" gives surname A, first name B and an empty patronymic, while a
        /// double space yields an empty token in the middle. Part 0 of strSettings is not read. The
        /// organisation address uses the same ten-part AddressSplit layout as the outlets, with the
        /// country code fixed to 643. The whole tree, including all turnover data, is built before
        /// the output file is opened, so an exception while gathering data leaves any existing file
        /// untouched.
        /// </summary>
        public void CreateXML()
        {
            // strSettings is split on '^': part 1 is the period number, converted to the enum by
            // subtracting 1 (period 1 maps to the first enum member), and part 2 is the reporting
            // year. Fewer than three parts throws.
            Файл file = new Файл
            {
                ВерсФорм = ФайлВерсФорм.Item44,
                ДатаДок = DateTime.Now.ToString("dd.MM.yyyy"),
                НаимПрог = $"TeltaRex UNO {CurrentSettings_v2.SoftwareVersion}",
                ФормаОтч = new ФайлФормаОтч
                {
                    ГодПериодОтч = organization.strSettings.Split('^')[2],
                    НомФорм = ФайлФормаОтчНомФорм.Item38,
                    ПризПериодОтч = (ФайлФормаОтчПризПериодОтч)(Convert.ToInt32(organization.strSettings.Split('^')[1]) - 1),
                    Item = GetItemKor()
                },
                Справочники = new ФайлСправочники
                {
                    Поставщики = GetSuppliers(),
                    ПроизводителиИмпортеры = GetProducers(),
                },
                Документ = new ФайлДокумент
                {
                    Организация = new ФайлДокументОрганизация
                    {
                        ОтветЛицо = new ФайлДокументОрганизацияОтветЛицо
                        {
                            Руководитель = new ФайлДокументОрганизацияОтветЛицоРуководитель
                            {
                                Фамилия = organization.Director.Split(' ')[0],
                                Имя = organization.Director.Split(' ').Length > 1 ? organization.Director.Split(' ')[1] : string.Empty,
                                Отчество = organization.Director.Split(' ').Length > 2 ? organization.Director.Split(' ')[2] : string.Empty
                            },
                            Главбух = new ОтветЛицо
                            {
                                Фамилия = organization.Accountant.Split(' ')[0],
                                Имя = organization.Accountant.Split(' ').Length > 1 ? organization.Accountant.Split(' ')[1] : string.Empty,
                                Отчество = organization.Accountant.Split(' ').Length > 2 ? organization.Accountant.Split(' ')[2] : string.Empty
                            }
                        },
                        Реквизиты = new ФайлДокументОрганизацияРеквизиты
                        {
                            EmailОтпр = organization.Email,
                            АдрОрг = new АдрТип
                            {
                                КодСтраны = "643",                                
                                КодРегион = organization.AddressSplit.Split('^')[0],
                                Индекс = organization.AddressSplit.Split('^')[1],
                                Район = organization.AddressSplit.Split('^')[2],
                                Город = organization.AddressSplit.Split('^')[3],
                                НаселПункт = organization.AddressSplit.Split('^')[4],
                                Улица = organization.AddressSplit.Split('^')[5],
                                Дом = organization.AddressSplit.Split('^')[6],
                                Корпус = organization.AddressSplit.Split('^')[7],
                                Кварт = organization.AddressSplit.Split('^')[8],
                                Литера = organization.AddressSplit.Split('^')[9],
                            },
                            Наим = organization.DisplayName,
                            ТелОрг = organization.Phone,
                            Item = GetRekvOrg(),
                        }
                    },
                    ОбъемОборота = GetObiemOborot()
                }
            };

            // FileMode.Create overwrites any existing file at fileName.
            using (FileStream fileStream = new FileStream(organization.fileName, FileMode.Create, FileAccess.Write))
            {
                // The serializer is built from the runtime type of file, which here is always
                // Файл.
                XmlSerializer xmlSerializer = new XmlSerializer(file.GetType());
                // Tab indentation and the windows-1251 code page set the layout and byte encoding
                // of the output, and XmlWriter writes the matching encoding name into the XML
                // declaration.
                var settings = new System.Xml.XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "\t",
                    Encoding = System.Text.Encoding.GetEncoding("windows-1251")
                };

                // The writer is disposed before the FileStream, which flushes all buffered XML
                // into the stream before the file is closed.
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(fileStream, settings))
                    xmlSerializer.Serialize(writer, file);
            }
        }

        /// <summary>
        /// Produces one entry per outlet in organization.Objects order, and that order decides the
        /// ПN numbering below it. For a zero declaration GetOborot is never called, so no counter
        /// moves and each outlet appears with a null turnover list.
        /// </summary>
        public ФайлДокументОбъемОборота[] GetObiemOborot()
        {
            List<ФайлДокументОбъемОборота> oborot = new List<ФайлДокументОбъемОборота>();
            foreach (var Ob in organization.Objects)
            {
                bool NalOborot = true;
                ФайлДокументОбъемОборота DOs;
                // The outlet address comes from AddressSplit as ten '^'-separated parts in the
                // fixed order region, index, district, city, settlement, street, house, building,
                // flat, letter; fewer than ten parts throws IndexOutOfRangeException.
                DOs = new ФайлДокументОбъемОборота
                {
                    АдрОрг = new АдрТип
                    {
                        КодСтраны = "643",                        
                        КодРегион = Ob.AddressSplit.Split('^')[0],
                        Индекс = Ob.AddressSplit.Split('^')[1],
                        Район = Ob.AddressSplit.Split('^')[2],
                        Город = Ob.AddressSplit.Split('^')[3],
                        НаселПункт = Ob.AddressSplit.Split('^')[4],
                        Улица = Ob.AddressSplit.Split('^')[5],
                        Дом = Ob.AddressSplit.Split('^')[6],
                        Корпус = Ob.AddressSplit.Split('^')[7],
                        Кварт = Ob.AddressSplit.Split('^')[8],
                        Литера = Ob.AddressSplit.Split('^')[9],
                    },
                    Наим = Ob.DisplayName,                    
                    Оборот = organization.isNullDecl ? null : GetOborot(Ob.ID, out NalOborot),
                };
                // The outlet KPP is written only when TaxNumber has non-whitespace content;
                // otherwise КППЮЛ keeps its default.
                if (!string.IsNullOrWhiteSpace(Ob.TaxNumber))
                    DOs.КППЮЛ = Ob.TaxNumber;

                // Outlets with no turnover entries are left out of the report; a zero
                // declaration lists every outlet without turnover.
                if (organization.isNullDecl || (DOs.Оборот != null && DOs.Оборот.Length > 0))
                    oborot.Add(DOs);
            }
            return oborot.ToArray();
        }

        /// <summary>
        /// NalOborot is set to true when at least one product code produced an entry and to false
        /// otherwise, so it matches whether the returned array is empty.
        /// </summary>
        private ФайлДокументОбъемОборотаОборот[] GetOborot(int ObjectID, out bool NalOborot)
        {
            List<ФайлДокументОбъемОборотаОборот> oborots = new List<ФайлДокументОбъемОборотаОборот>();
            // Walks every product code in the schema enum, and the numeric enum value is passed as
            // the code to match OperationProducer.CodeAP and OperationPurchase.CodeAP. A code with
            // no producer data is dropped and does not consume an oborotPN number.
            foreach (ФайлДокументОбъемОборотаОборотП000000000003 n in Enum.GetValues(typeof(ФайлДокументОбъемОборотаОборотП000000000003)))
            {
                // The entry reads oborotPN before its children are built, and GetSvedProizvImport
                // then advances the inner counters. Numbers therefore follow depth-first order:
                // for example, entry 1 may hold producer entries 1 and 2, and entry 2 then
                // continues with producer entry 3.
                ФайлДокументОбъемОборотаОборот ofObOb = new ФайлДокументОбъемОборотаОборот
                {
                    П000000000003 = n,
                    ПN = oborotPN,
                    СведПроизвИмпортер = GetSvedProizvImport(((int)n).ToString(), ObjectID)
                };
                // oborotPN is incremented only for kept entries, so the numbers stay consecutive
                // with no gaps.
                if (ofObOb.СведПроизвИмпортер != null && ofObOb.СведПроизвИмпортер.Length > 0)
                {
                    oborotPN++;
                    oborots.Add(ofObOb);
                }
            }

            if (oborots.Count == 0)
                NalOborot = false;
            else
                NalOborot = true;

            return oborots.ToArray();
        }

        /// <summary>
        /// Checks every producer in ProducerList for this code and outlet, in list order; a
        /// producer with no data here is skipped without using a number.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортер[] GetSvedProizvImport(string CodeAP, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер> svedProizvImports = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер>();
            foreach (Partner_v3 ПроИмп in organization.ProducerList)
            {
                int ProdID = ПроИмп.ID;
                // GetDvij runs before GetPost, and each advances its own counter for every row or
                // supplier it keeps. A kept child always makes this producer kept, so no child
                // number ends up under a dropped producer.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортер spi = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортер
                {
                    ПN = svedProizvImportPN,
                    ИдПроизвИмп = ProdID,
                    Движение = GetDvij(CodeAP, ProdID, ObjectID),
                    Поставщик = GetPost(CodeAP, ProdID, ObjectID)
                };
                // A producer is kept if it has either movements or supplier purchases, and
                // svedProizvImportPN advances only then.
                if ((spi.Поставщик != null && spi.Поставщик.Length > 0) || (spi.Движение != null && spi.Движение.Length > 0))
                {
                    svedProizvImportPN++;
                    svedProizvImports.Add(spi);
                }
            }

            return svedProizvImports.ToArray();
        }

        /// <summary>
        /// П14 and П19 are totals that round the sum of their parts once and add a single 0.00001,
        /// while each part carries its own bump, so a total is not the sum of its fields. With
        /// Op1DAL 1 and all else 0, П8 is 1.00001, П11 and П13 are 0.00001 each, and П14 is
        /// 1.00001. П10 repeats the П8 value.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение[] GetDvij(string CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение> dvijs = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение>();
            // Matches OperationProducer rows on CodeAP, producer ID and outlet ID. CodeAP is
            // compared as a string against the enum value written in decimal, so a stored code
            // with leading zeros or spaces does not match. Each matching row becomes one movement
            // record, in list order.
            foreach (OperationProducer РеализБаза in organization.OperationProducerList.Where(x => x.CodeAP == CodeAP && x.PID == ProdID && x.ObID == ObjectID))
            {
                // Each amount is rounded to five decimals with Math.Round's default banker's
                // rounding (0.000015 becomes 0.00002, and 0.000025 also becomes 0.00002), and most
                // get 0.00001 added. Op4DAL is split by sign: a positive value goes into П12 and
                // П14, and the absolute value of a negative one goes into П16 and П19. П16 gets no
                // bump, and П7 and П9 are always 0. Example with Op1DAL 1.2, Op8DAL 0.3, Op34DAL
                // 0, Op4DAL -0.5 and Op3DAL 0: П14 = 1.5 + 0 + 0.00001 = 1.50001, and П16 = 0 +
                // 0.5 = 0.5.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение d = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение
                {
                    ПN = dvijPN,
                    П100000000006 = Math.Round(РеализБаза.PrevDAL, 5) + 0.00001m,
                    П100000000007 = 0,
                    П100000000008 = Math.Round(РеализБаза.Op1DAL, 5) + 0.00001m,
                    П100000000009 = 0,
                    П100000000010 = Math.Round(РеализБаза.Op1DAL, 5) + 0.00001m,
                    П100000000011 = Math.Round(РеализБаза.Op34DAL, 5) + 0.00001m,
                    П100000000012 = Math.Round(РеализБаза.Op4DAL, 5) > 0 ? Math.Round(РеализБаза.Op4DAL, 5) + 0.00001m : 0,
                    П100000000013 = Math.Round(РеализБаза.Op8DAL, 5) + 0.00001m,
                    П100000000014 = Math.Round(РеализБаза.Op1DAL + РеализБаза.Op8DAL + РеализБаза.Op34DAL, 5) + (Math.Round(РеализБаза.Op4DAL, 5) > 0 ? Math.Round(РеализБаза.Op4DAL, 5) : 0) + 0.00001m,
                    П100000000015 = Math.Round(РеализБаза.Op2DAL, 5) + 0.00001m,
                    П100000000016 = Math.Round(РеализБаза.Op3DAL, 5) + (Math.Round(РеализБаза.Op4DAL, 5) < 0 ? Math.Round(Math.Abs(РеализБаза.Op4DAL), 5) : 0),
                    П100000000017 = Math.Round(РеализБаза.Op39DAL, 5) + 0.00001m,
                    П100000000018 = Math.Round(РеализБаза.Op7DAL, 5) + 0.00001m,
                    П100000000019 = Math.Round(РеализБаза.Op2DAL + РеализБаза.Op7DAL + РеализБаза.Op39DAL, 5) + (Math.Round(РеализБаза.Op4DAL, 5) < 0 ? Math.Round(Math.Abs(РеализБаза.Op4DAL), 5) : 0) + Math.Round(РеализБаза.Op3DAL, 5) + 0.00001m,
                    П100000000020 = Math.Round(РеализБаза.PostDAL, 5) + 0.00001m
                };
                // A row is skipped only when every field is exactly zero, but most fields get
                // 0.00001 added even when the source value is zero, so in practice only rows with
                // every rounded input negative enough to cancel that bump are dropped; a row of
                // all-zero movements still shows 0.00001 in most fields and is kept.
                if (d.П100000000006 == 0 && d.П100000000007 == 0 && d.П100000000008 == 0 && d.П100000000009 == 0 &&
                    d.П100000000010 == 0 && d.П100000000011 == 0 && d.П100000000012 == 0 && d.П100000000013 == 0 &&
                    d.П100000000014 == 0 && d.П100000000015 == 0 && d.П100000000016 == 0 && d.П100000000017 == 0 &&
                    d.П100000000018 == 0 && d.П100000000019 == 0 && d.П100000000020 == 0)
                    continue;
                dvijs.Add(d);
                // dvijPN moves only after a row is added, so skipped rows leave no gap in movement
                // numbers.
                dvijPN++;
            }
            return dvijs.ToArray();
        }

        /// <summary>
        /// Builds one entry, numbered from postPN, for each supplier in SupplierList order that has
        /// matching purchases for this producer, outlet and product code.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик[] GetPost(string CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик> os = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик>();
            // Iterates all suppliers and keeps only those with at least one purchase operation
            // matching this producer, outlet and product code. The same matching set is passed to
            // both the delivery and the return builder.
            foreach (Partner_v3 DrP in organization.SupplierList)
            {
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик p = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик();
                // OperDa is a deferred query, so Count() and the two builders each run the filter
                // over OperationPurchaseList again; all three passes see the same result only
                // while that list is unchanged.
                var OperDa = organization.OperationPurchaseList.Where(x => x.ProdID == ProdID && x.ObID == ObjectID && x.CodeAP == CodeAP && x.PurchID == DrP.ID);
                if (OperDa.Count() == 0)
                    continue;
                p.ИдПоставщика = DrP.ID;
                p.ПN = postPN;
                p.Поставка = PostProduction(OperDa);
                p.Возврат = PostProductionReturn(OperDa);
                os.Add(p);
                postPN++;
            }
            return os.ToArray();
        }

        /// <summary>
        /// Turns each delivery operation into one record, keeping input order; records carry no ПN,
        /// so nothing here touches the counters.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка[] PostProduction(IEnumerable<OperationPurchase> Bs)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка> po = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка>();
            foreach (OperationPurchase b in Bs)
            {
                // Opertype 1 marks a delivery; 39 is handled by PostProductionReturn. Other types
                // appear in neither list, yet still make the supplier entry exist.
                if (b.Opertype != 1)
                    continue;
                // The date is formatted as day.month.four-digit year. The quantity is rounded to
                // five decimals and bumped by 0.00001, so a quantity of 2 is written as 2.00001.
                // Setting П000000000016Specified to true makes XmlSerializer emit that value.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка p = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка
                {
                    П000000000013 = !string.IsNullOrWhiteSpace(b.PurcDate.ToString()) ? b.PurcDate.ToString("dd.MM.yyyy") : DateTime.Now.ToString("dd.MM.yyyy"),
                    П000000000014 = b.PurchNumb,
                    П000000000015 = b.DocNumber,
                    П000000000016 = Math.Round(b.Quantity, 5) + 0.00001m,
                    П000000000016Specified = true
                };
                po.Add(p);
            }
            return po.ToArray();
        }

        /// <summary>
        /// Same mapping as PostProduction, but for return operations with Opertype 39, taken from
        /// the same filtered set.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат[] PostProductionReturn(IEnumerable<OperationPurchase> Bs)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат> po = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат>();
            foreach (OperationPurchase b in Bs)
            {
                if (b.Opertype != 39)
                    continue;
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат p = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат
                {
                    П000000000013 = !string.IsNullOrWhiteSpace(b.PurcDate.ToString()) ? b.PurcDate.ToString("dd.MM.yyyy") : DateTime.Now.ToString("dd.MM.yyyy"),
                    П000000000014 = b.PurchNumb,
                    П000000000015 = b.DocNumber,
                    П000000000016 = Math.Round(b.Quantity, 5) + 0.00001m,
                    П000000000016Specified = true
                };
                po.Add(p);
            }
            return po.ToArray();
        }

        public object GetRekvOrg()
        {
            // An organisation with no TaxNumber is reported as an individual with only the
            // identity number; otherwise as a legal entity with both numbers. The supplier and
            // producer directories apply the same rule.
            return string.IsNullOrWhiteSpace(organization.TaxNumber) ? (object)new ФайлДокументОрганизацияРеквизитыФЛ { ИННФЛ = organization.IdentityNumber }
            : new ФайлДокументОрганизацияРеквизитыЮЛ { ИННЮЛ = organization.IdentityNumber, КППЮЛ = organization.TaxNumber };
        }

        /// <summary>
        /// Lists every supplier in SupplierList, whether or not any purchase refers to it. The ID
        /// written here is the value GetPost writes as ИдПоставщика, which links turnover entries
        /// to this directory.
        /// </summary>
        public ФайлСправочникиПоставщики[] GetSuppliers()
        {
            List<ФайлСправочникиПоставщики> Suppliers = new List<ФайлСправочникиПоставщики>();
            foreach (Partner_v3 Dr in organization.SupplierList)
            {
                ФайлСправочникиПоставщики p = new ФайлСправочникиПоставщики
                {
                    ИдПостав = Dr.ID,
                    П000000000007 = Dr.DisplayName,
                    Item = GetTypeSuppl(Dr)
                };
                Suppliers.Add(p);
            }
            return Suppliers.ToArray();
        }

        /// <summary>
        /// Lists every producer in ProducerList, including those skipped in the turnover section.
        /// ИДПроизвИмп carries the same ID that GetSvedProizvImport writes as ИдПроизвИмп.
        /// </summary>
        public ФайлСправочникиПроизводителиИмпортеры[] GetProducers()
        {
            List<ФайлСправочникиПроизводителиИмпортеры> Producers = new List<ФайлСправочникиПроизводителиИмпортеры>();
            foreach (Partner_v3 PI in organization.ProducerList)
            {
                ФайлСправочникиПроизводителиИмпортеры p = new ФайлСправочникиПроизводителиИмпортеры
                {
                    ИДПроизвИмп = PI.ID,
                    П000000000004 = PI.DisplayName,
                    Item = GetTypeProducer(PI)
                };
                Producers.Add(p);
            }
            return Producers.ToArray();
        }

        public object GetItemKor()
        {
            // A corrective report carries korrektNumber; otherwise a primary report element is
            // emitted.
            return organization.isKorrekt ? (object)new ФайлФормаОтчКорректирующая { НомерКорр = organization.korrektNumber }
                                          : new ФайлФормаОтчПервичная();
        }

        private object GetTypeSuppl(Partner_v3 Dr)
        {
            return !string.IsNullOrWhiteSpace(Dr.TaxNumber) ? (object)new ФайлСправочникиПоставщикиЮЛ { П000000000009 = Dr.IdentityNumber, П000000000010 = Dr.TaxNumber }
                                                            : new ФайлСправочникиПоставщикиФЛ { П000000000009 = Dr.IdentityNumber };
        }

        private object GetTypeProducer(Partner_v3 Dr)
        {
            return !string.IsNullOrWhiteSpace(Dr.TaxNumber) ? (object)new ФайлСправочникиПроизводителиИмпортерыЮЛ { П000000000005 = Dr.IdentityNumber, П000000000006 = Dr.TaxNumber }
                                                            : new ФайлСправочникиПроизводителиИмпортерыФЛ { П000000000005 = Dr.IdentityNumber };
        }
    }
}
