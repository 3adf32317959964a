/*
 * Builds a declaration XML file from the data held in an OrganizationAlco instance and writes it
 * to organization.fileName with XmlSerializer. The file holds the report header and period,
 * supplier and producer directories, organization details and licence, and per-outlet turnover.
 * CreateXML builds the whole Файл tree in one object initializer and calls the Get helpers as it
 * goes. Turnover data flows from GetObiemOborot to GetOborot for each alcohol code, then to
 * GetSvedProizvImport for each producer, then to GetDvij and GetPost, and GetPost splits purchases
 * into deliveries and returns. These nested helpers share four row counters, and each level drops
 * empty rows without using up a number.
 */
using PelvoZa.Schems07;
using LormeVan;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
namespace PelvoZa {
    public class Method07_v2 {
        /// <summary>
        /// Running row numbers for each nesting level of the turnover section. They are never reset
        /// inside CreateXML, so calling it a second time on the same instance continues numbering
        /// where the last run stopped.
        /// </summary>
        int svedProizvImportPN = 1;
        /// <summary>
        /// The counters are shared by all outlets and alcohol codes. Movement rows, for example,
        /// are numbered 1, 2, 3 across the whole document rather than restarting under each
        /// producer entry.
        /// </summary>
        int oborotPN = 1;
        int dvijPN = 1;
        int postPN = 1;
        
        /// <summary>
        /// Every method here reads its data from this property. It must be assigned before
        /// CreateXML or any helper is called, or they throw NullReferenceException.
        /// </summary>
        public OrganizationAlco organization { get; set; }
        /// <summary>
        /// Initializers run top to bottom, so GetItemKor, GetSuppliers, GetProducers,
        /// GetItemDeyatelnost, GetRekvOrg and finally GetObiemOborot all run before the file is
        /// opened. An exception in any of them leaves an existing output file untouched.
        /// </summary>
        public void CreateXML() {
            // strSettings is split on '^' and needs at least three fields. Field 2 becomes the
            // year, and field 1 minus one is cast to the period enum, so "3" selects the member
            // whose value is 2. Director and Accountant are split on single spaces into surname,
            // first name and patronymic: missing parts become empty strings and a fourth word is
            // dropped. AddressSplit needs ten '^' fields, or indexing throws
            // IndexOutOfRangeException.
            Файл filePart = new Файл {
                ВерсФорм = ФайлВерсФорм.Item44,
                ДатаДок = System.DateTime.Now.ToString("dd.MM.yyyy"),
                НаимПрог = string.Format("TeltaRex Commerce {0}", LormeVan.BusinesLogic.CurrentSettings_v2.SoftwareVersion),
                ФормаОтч = new ФайлФормаОтч()
                {
                    ГодПериодОтч = organization.strSettings.Split('^')[2],
                    НомФорм = ФайлФормаОтчНомФорм.Item37,
                    ПризПериодОтч = (ФайлФормаОтчПризПериодОтч)(Convert.ToInt32(organization.strSettings.Split('^')[1]) - 1),
                    Item = GetItemKor()
                },
                Справочники = new ФайлСправочники() {                    
                    Поставщики = GetSuppliers(),
                    ПроизводителиИмпортеры = GetProducers()

                },
                Документ = new ФайлДокумент()
                {
                    Организация = new ФайлДокументОрганизация()
                    {
                        Деятельность = new ФайлДокументОрганизацияДеятельность()
                        {
                            Item = GetItemDeyatelnost()
                        },
                        ОтветЛицо = new ФайлДокументОрганизацияОтветЛицо()
                        {
                            Руководитель = new ФайлДокументОрганизацияОтветЛицоРуководитель()
                            {
                                Фамилия = organization.Director.Split(' ')[0],
                                Имя = organization.Director.Split(' ').Length > 1 ? organization.Director.Split(' ')[1] : string.Empty,
                                Отчество = organization.Director.Split(' ').Length > 2 ? organization.Director.Split(' ')[2] : string.Empty,
                            },
                            Главбух = new ОтветЛицо() {
                                Фамилия = organization.Accountant.Split(' ')[0],
                                Имя = organization.Accountant.Split(' ').Length > 1 ? organization.Accountant.Split(' ')[1] : string.Empty,
                                Отчество = organization.Accountant.Split(' ').Length > 2 ? organization.Accountant.Split(' ')[2] : string.Empty,
                            }
                        },
                        Реквизиты = new ФайлДокументОрганизацияРеквизиты()
                        {
                            EmailОтпр = organization.Email,
                            АдрОрг = new АдрТип()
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
                                Литера = organization.AddressSplit.Split('^')[9]
                            },
                            Наим = organization.DisplayName,
                            ТелОрг = organization.Phone,
                            Item = GetRekvOrg()
                        }
                    },
                    ОбъемОборота = GetObiemOborot()                    
                }
            };
            // FileMode.Create overwrites any existing file. The stream is disposed at the end of
            // the using block, and that flushes the output.
            using (System.IO.FileStream fstream = new System.IO.FileStream(organization.fileName, FileMode.Create, FileAccess.Write)) {
                // The serializer takes element names and optional-element behaviour from the
                // PelvoZa.Schems07 classes that make up the Файл tree.
                XmlSerializer xSer = new XmlSerializer(typeof(Файл));

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "\t";
                // The XML declaration and content are written in windows-1251, as the regulator's
                // format requires for Cyrillic text.
                settings.Encoding = Encoding.GetEncoding("windows-1251");
                // The writer wraps the already opened stream, so Serialize writes to
                // organization.fileName with the indentation and encoding set above.
                XmlWriter xWriter = XmlWriter.Create(fstream, settings);
                xSer.Serialize(xWriter, filePart);
            }
        }

        /// <summary>
        /// Produces one entry per outlet, in organization.Objects order, with the outlet's address,
        /// name and turnover rows. The outlet AddressSplit also needs ten '^' fields. When
        /// isNullDecl is set, Оборот is null and is omitted, GetOborot is never called and none of
        /// the row counters move.
        /// </summary>
        public ФайлДокументОбъемОборота[] GetObiemOborot() {
            List<ФайлДокументОбъемОборота> _obObrot = new List<ФайлДокументОбъемОборота>();
            foreach (ObjectAlco ob in organization.Objects) {
                bool _NalOborot = true;
                ФайлДокументОбъемОборота objectOb = new ФайлДокументОбъемОборота() {
                    АдрОрг = new АдрТип() {
                        КодСтраны = "643",
                        КодРегион = ob.AddressSplit.Split('^')[0],
                        Индекс = ob.AddressSplit.Split('^')[1],
                        Район = ob.AddressSplit.Split('^')[2],
                        Город = ob.AddressSplit.Split('^')[3],
                        НаселПункт = ob.AddressSplit.Split('^')[4],
                        Улица = ob.AddressSplit.Split('^')[5],
                        Дом = ob.AddressSplit.Split('^')[6],
                        Корпус = ob.AddressSplit.Split('^')[7],
                        Кварт = ob.AddressSplit.Split('^')[8],
                        Литера = ob.AddressSplit.Split('^')[9]
                    },
                    Наим = ob.DisplayName,
                    Оборот = organization.isNullDecl ? null : GetOborot(ob.ID, out _NalOborot)
                };
                // The outlet KPP is written only when the outlet has a tax number, and the element
                // is left out otherwise.
                if (!string.IsNullOrWhiteSpace(ob.TaxNumber)) {
                    objectOb.КППЮЛ = ob.TaxNumber;
                }                
                _obObrot.Add(objectOb);
            }
            return _obObrot.ToArray();
        }

        /// <summary>
        /// For one outlet, builds one turnover row for each alcohol code that has at least one
        /// producer entry. Rows follow Enum.GetValues order, which is ascending by underlying
        /// value.
        /// </summary>
        private ФайлДокументОбъемОборотаОборот[] GetOborot(int ObjectID, out bool NalOborot) {
            List<ФайлДокументОбъемОборотаОборот> _obObrot = new List<ФайлДокументОбъемОборотаОборот>();
            // Every alcohol code in the schema enum is tried, and its integer value is matched
            // against CodeAP. Codes with no producer data for the outlet are dropped, and in that
            // case oborotPN is not advanced.
            foreach (object p_00000 in Enum.GetValues(typeof(ФайлДокументОбъемОборотаОборотП000000000003))) {
                // ПN takes oborotPN before it is known whether the row is kept. The code goes to
                // GetSvedProizvImport as its integer value in decimal text, so an enum value of
                // 200 matches only a CodeAP of exactly "200". By the time this row is checked, the
                // nested calls have already advanced the lower counters for the children they
                // kept.
                ФайлДокументОбъемОборотаОборот objectOb = new ФайлДокументОбъемОборотаОборот() {
                    П000000000003 = (ФайлДокументОбъемОборотаОборотП000000000003)p_00000,
                    ПN = oborotPN,
                    СведПроизвИмпортер = GetSvedProizvImport(((int)p_00000).ToString(), ObjectID)
                };
                // A dropped row leaves oborotPN unchanged, so the next kept code reuses that
                // number. If codes A, B and C are tried and only A and C have data, they get ПN 1
                // and 2.
                if ((!(objectOb.СведПроизвИмпортер == null)) && (objectOb.СведПроизвИмпортер.Length > 0)) {
                    oborotPN++;
                    _obObrot.Add(objectOb);
                }
            }
            // NalOborot reports whether any turnover row exists for the outlet. The caller
            // currently ignores it.
            if (_obObrot.Count == 0) NalOborot = false; else NalOborot = true;                
            return _obObrot.ToArray();
        }

        /// <summary>
        /// Builds at most one entry per producer in ProducerList for the given code and outlet.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортер[] GetSvedProizvImport(string CodeAP, int ObjectID) {            
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер> _obObrot = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер>();
            foreach (LormeVan.BusinesLogic.Partner_v3 prod in organization.ProducerList) {
                int ProdId = prod.ID;
                // Initializers run in order, so ПN is taken first and Движение is built before
                // Поставщик. Within one producer, movement rows therefore use dvijPN values before
                // supplier entries use postPN values.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортер objectOb = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортер() {
                    ПN = svedProizvImportPN,
                    ИдПроизвИмп = ProdId,
                    Движение = GetDvij(CodeAP, ProdId, ObjectID),
                    Поставщик = GetPost(CodeAP, ProdId, ObjectID)
                };
                // A producer entry is kept only if it has supplier deliveries or stock movements.
                // svedProizvImportPN is advanced only for entries that are kept, so the numbering
                // has no gaps.
                if ((((objectOb.Поставщик != null) && (objectOb.Поставщик.Length > 0)) || ((objectOb.Движение != null) && (objectOb.Движение.Length > 0)))) {
                    svedProizvImportPN++;
                    _obObrot.Add(objectOb);
                }
            }
            return _obObrot.ToArray();
        }
        /// <summary>
        /// Each OperationProducer that matches the code, producer and outlet gives its own movement
        /// row, in list order, and duplicates are not merged. Because П100000000006Specified is
        /// set, the serializer writes the 0006 value even when it is zero.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение[] GetDvij(string CodeAP, int ProdID, int ObjectID) {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение> _obObrot = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение>();
            foreach (OperationProducer op in organization.OperationProducerList.Where(x => x.CodeAP == CodeAP && x.PID == ProdID && x.ObID == ObjectID)) {
                // Each amount is rounded to five places and then has 0.00000M added, which raises
                // the decimal scale to at least five, so 2M is written as 2.00000. Columns 0008
                // and 0009 both take Op1DAL. A positive Op4DAL goes to 0011 and into the 0013
                // total, and a negative one adds its magnitude to 0015 and to the 0018 total. For
                // example, Op3DAL 1 with Op4DAL -0.5 gives 0011 = 0 and 0015 = 1.50000, while
                // Op4DAL 0.25 gives 0011 = 0.25000 and raises 0013 by 0.25.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение objectOb = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение {
                    ПN = dvijPN,
                    П100000000006 = Math.Round(op.PrevDAL, 5) + 0.00000M,
                    П100000000007 = default(decimal),
                    П100000000008 = Math.Round(op.Op1DAL, 5) + 0.00000M,
                    П100000000009 = Math.Round(op.Op1DAL, 5) + 0.00000M,
                    П100000000010 = Math.Round(op.Op34DAL, 5) + 0.00000M,
                    П100000000011 = op.Op4DAL > 0 ? Math.Round(op.Op4DAL, 5) + 0.00000M : 0,
                    П100000000012 = Math.Round(op.Op7DAL, 5) + 0.00000M,
                    П100000000013 = Math.Round(op.Op1DAL + op.Op7DAL + op.Op34DAL, 5) + (op.Op4DAL > 0 ? Math.Round(op.Op4DAL, 5) : 0) + 0.00000M,
                    П100000000014 = Math.Round(op.Op2DAL, 5) + 0.00000M,
                    П100000000015 = Math.Round(op.Op3DAL, 5) + (op.Op4DAL < 0 ? Math.Round(Math.Abs(op.Op4DAL), 5) : 0) + 0.00000M,
                    П100000000016 = Math.Round(op.Op39DAL, 5) + 0.00000M,
                    П100000000017 = Math.Round(op.Op8DAL, 5) + 0.00000M,
                    П100000000018 = Math.Round(op.Op2DAL + op.Op8DAL + op.Op39DAL, 5) + (op.Op4DAL < 0 ? Math.Round(Math.Abs(op.Op4DAL), 5) : 0) + Math.Round(op.Op3DAL, 5) + 0.00000M,
                    П100000000019 = Math.Round(op.PostDAL, 5) + 0.00000M,
                    П100000000020 = default(decimal),
                    П100000000006Specified = true,
                };
                // A movement row is kept only if at least one amount is non-zero, and only kept
                // rows consume a dvijPN value. The 0007 column is left out of the check because it
                // is always zero here.
                if ((objectOb.П100000000006 != default(decimal)) || (objectOb.П100000000008 != default(decimal)) || (objectOb.П100000000009 != default(decimal))
                    || (objectOb.П100000000010 != default(decimal)) || (objectOb.П100000000011 != default(decimal)) || (objectOb.П100000000012 != default(decimal))
                    || (objectOb.П100000000013 != default(decimal)) || (objectOb.П100000000014 != default(decimal)) || (objectOb.П100000000015 != default(decimal))
                    || (objectOb.П100000000016 != default(decimal)) || (objectOb.П100000000017 != default(decimal)) || (objectOb.П100000000018 != default(decimal))
                    || (objectOb.П100000000019 != default(decimal)) || (objectOb.П100000000020 != default(decimal)))
                {
                    // ПN was set from dvijPN before the check, and the counter moves only after a
                    // row is added. A skipped all-zero row therefore passes its number to the next
                    // row that is kept.
                    _obObrot.Add(objectOb);
                    dvijPN++;
                }
            }
            return _obObrot.ToArray();
        }
        /// <summary>
        /// Builds one entry for each supplier in SupplierList that has purchase operations matching
        /// the code, producer and outlet, in SupplierList order.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик[] GetPost(string CodeAP, int ProdID, int ObjectID) {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик> _obObrot = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик>();
            foreach (LormeVan.BusinesLogic.Partner_v3 Drp in organization.SupplierList) {
                int PurchID = Drp.ID;
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик objectOb = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик();
                // bs is a deferred query, so Count() and the two builders below each run the
                // filter over OperationPurchaseList again.
                var bs = organization.OperationPurchaseList.Where(x => x.ProdID == ProdID && x.ObID == ObjectID && x.CodeAP == CodeAP && x.PurchID == PurchID);
                // Suppliers with no purchase operations for this code, producer and outlet are
                // skipped, and postPN is not advanced for them.
                if (bs.Count() != default(int)) {
                    // The entry is kept as soon as any matching operation exists, even if none has
                    // type 1 or 39. In that case both arrays are empty, but a postPN number is
                    // still used and GetSvedProizvImport still keeps the producer entry.
                    objectOb.ИдПоставщика = PurchID;
                    objectOb.ПN = postPN;
                    objectOb.Поставка = PostProduction(bs);
                    objectOb.Возврат = PostProductionReturn(bs);
                    _obObrot.Add(objectOb);
                    postPN++;
                }
            }
            return _obObrot.ToArray();
        }
        /// <summary>
        /// Turns the type-1 operations of the filtered sequence into delivery rows, in sequence
        /// order, with the date written as dd.MM.yyyy.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка[] PostProduction(IEnumerable<OperationPurchase>  Bs) {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка> _obObrot = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка>();
            foreach (OperationPurchase bprod in Bs) {
                // Opertype 1 operations become deliveries and 39 operations become returns (see
                // PostProductionReturn). Any other type is left out of both.
                if (bprod.Opertype == 1) {
                    // The quantity is rounded and padded to five decimals as in GetDvij, so 3.2
                    // becomes 3.20000. The Specified flag makes the quantity element appear even
                    // when it is zero.
                    ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка objectOb = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка {
                        П000000000013 = (!string.IsNullOrWhiteSpace(bprod.PurcDate.ToString())) ? bprod.PurcDate.ToString("dd.MM.yyyy") : DateTime.Now.ToString("dd.MM.yyyy"),
                        П000000000014 = bprod.PurchNumb,
                        П000000000015 = bprod.DocNumber,
                        П000000000016 = Math.Round(bprod.Quantity,5) + 0.00000M,
                        П000000000016Specified = true
                    };
                    _obObrot.Add(objectOb);
                }
            }
            return _obObrot.ToArray();
        }
        /// <summary>
        /// Has the same shape as PostProduction but takes type-39 operations from the same filtered
        /// sequence, so no single operation appears in both lists.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат[] PostProductionReturn(IEnumerable<OperationPurchase> Bs) {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат> _obObrot = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат>();
            foreach (OperationPurchase bprod in Bs) {
                // Returns take their quantity without the five-place rounding used for deliveries.
                if (bprod.Opertype == 39) {
                    // The quantity keeps its own decimal scale, so 3.2 stays 3.2 where a delivery
                    // would show 3.20000.
                    ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат objectOb = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат {
                        П000000000013 = (!string.IsNullOrWhiteSpace(bprod.PurcDate.ToString())) ? bprod.PurcDate.ToString("dd.MM.yyyy") : DateTime.Now.ToString("dd.MM.yyyy"),
                        П000000000014 = bprod.PurchNumb,
                        П000000000015 = bprod.DocNumber,
                        П000000000016 = bprod.Quantity,
                        П000000000016Specified = true
                    };
                    _obObrot.Add(objectOb);
                }
            }
            return _obObrot.ToArray();
        }
        /// <summary>
        /// Returns object because the requisites Item slot accepts either the individual or the
        /// legal-entity variant, and the serializer's output depends on which runtime type is
        /// stored. IdentityNumber is written in both branches.
        /// </summary>
        public object GetRekvOrg() {
            object item;
            // A blank KPP marks the organization as an individual, so only the INN is written.
            // Otherwise the organization is treated as a legal entity with both INN and KPP.
            if (string.IsNullOrWhiteSpace(organization.TaxNumber)) {
                item = new ФайлДокументОрганизацияРеквизитыФЛ() {
                    ИННФЛ = organization.IdentityNumber
                };
            } else {
                item = new ФайлДокументОрганизацияРеквизитыЮЛ() {
                    ИННЮЛ = organization.IdentityNumber,
                    КППЮЛ = organization.TaxNumber
                };
            }
            return item;
        }
        /// <summary>
        /// Always reports licensed activity, with the list from GetLicorg, and builds no other
        /// activity variant.
        /// </summary>
        public object GetItemDeyatelnost() {
            object item = new ФайлДокументОрганизацияДеятельностьЛицензируемая()
            {
                Лицензия = GetLicorg()
            };
            return item;
        }
        /// <summary>
        /// Only one licence is ever written, built from the organization's single series, number
        /// and validity dates.
        /// </summary>
        private ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия[] GetLicorg() {
            // Series and Number are joined with one space, and both dates come from DTStart and
            // DTEnd formatted as dd.MM.yyyy.
            List<ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия> _Licorg = new List<ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия>();
            ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия Licorgs = new ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия()
            {
                ВидДеят = ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят.Item06,
                ДатаНачЛиц = organization.DTStart.ToString("dd.MM.yyyy"), 
                ДатаОконЛиц = organization.DTEnd.ToString("dd.MM.yyyy"),
                СерНомЛиц = organization.Series + " " + organization.Number
            };
            _Licorg.Add(Licorgs);
            return _Licorg.ToArray();
        }
        /// <summary>
        /// Lists every supplier in SupplierList in list order, whether or not it appears in any
        /// turnover row. Each entry's Item is the variant from GetTypeSuppl, and П000000000011 is
        /// always "03". The ИдПостав values match the ИдПоставщика written by GetPost, since both
        /// use sup.ID.
        /// </summary>
        public ФайлСправочникиПоставщики[] GetSuppliers() {
            List<ФайлСправочникиПоставщики> _Suppliers = new List<ФайлСправочникиПоставщики>();
            foreach (LormeVan.BusinesLogic.Partner_v3 sup in organization.SupplierList) {
                ФайлСправочникиПоставщики supOb = new ФайлСправочникиПоставщики()
                {
                    ИдПостав = sup.ID,
                    П000000000007 = sup.DisplayName,
                    Item = GetTypeSuppl(sup),
                    П000000000011 = "03"
                };
                _Suppliers.Add(supOb);
            }
            return _Suppliers.ToArray();
        }

        /// <summary>
        /// Lists every producer in ProducerList and copies ID, name, IdentityNumber and TaxNumber
        /// unchanged. Unlike suppliers, a blank TaxNumber does not switch to another variant. These
        /// IDs match the ИдПроизвИмп values written by GetSvedProizvImport.
        /// </summary>
        public ФайлСправочникиПроизводителиИмпортеры[] GetProducers() {
            List<ФайлСправочникиПроизводителиИмпортеры> _obObrot = new List<ФайлСправочникиПроизводителиИмпортеры>();
            foreach (LormeVan.BusinesLogic.Partner_v3 prod in organization.ProducerList) {
                ФайлСправочникиПроизводителиИмпортеры objectOb = new ФайлСправочникиПроизводителиИмпортеры() {
                    ИДПроизвИмп = prod.ID,
                    П000000000004 = prod.DisplayName,
                    П000000000005 = prod.IdentityNumber,
                    П000000000006 = prod.TaxNumber
                };
                _obObrot.Add(objectOb);
            }
            return _obObrot.ToArray();
        }
        /// <summary>
        /// Fills the report-form Item slot in CreateXML, and korrektNumber is copied as is.
        /// </summary>
        public object GetItemKor() {
            object item;
            // A correction report carries its correction number. Otherwise the report is marked as
            // primary.
            if (organization.isKorrekt) {
                item = new ФайлФормаОтчКорректирующая()
                {
                    НомерКорр = organization.korrektNumber,
                };
            } else {
                item = new ФайлФормаОтчПервичная();
            }
            return item;
        }
        /// <summary>
        /// Returns object so that GetSuppliers can put either variant into each supplier's Item
        /// slot. IdentityNumber goes into П000000000009 in both branches.
        /// </summary>
        private object GetTypeSuppl(LormeVan.BusinesLogic.Partner_v3 prt) {
            object item;
            // Suppliers follow the same rule as GetRekvOrg: a blank KPP means an individual.
            if (string.IsNullOrWhiteSpace(prt.TaxNumber)) {
                item = new ФайлСправочникиПоставщикиФЛ()
                {
                    П000000000009 = prt.IdentityNumber
                };
            } else {
                item = new ФайлСправочникиПоставщикиЮЛ()
                {
                    П000000000009 = prt.IdentityNumber,
                    П000000000010 = prt.TaxNumber
                };
            }
            return item;
        }
    }
}
