/*
 * Builds a declaration XML document from the OrganizationAlco in the organization property and
 * writes it to organization.fileName in windows-1251 with tab indentation. CreateXML assembles the
 * root Файл object: the form header with its primary or corrective variant, the supplier and
 * producer directories, the organization's requisites, and per-outlet turnover. The turnover tree
 * is built top-down. GetObiemOborot walks outlets, GetOborot walks the code enum,
 * GetSvedProizvImport walks producers, and GetPost walks suppliers against OperationPurchaseList.
 * PostProduction and PostProductionReturn then split the matched rows by Opertype. ПN values at
 * three of these levels come from instance counters shared across all those calls.
 */
using PelvoZa.Schems04;
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace PelvoZa
{
    /// <summary>
    /// organization must be set before CreateXML or any builder that reads it is called. The ПN
    /// counters live on the instance, so they start at 1 only for a fresh Method04.
    /// </summary>
    public class Method04
    {

        //Путь
        private int svedProizvImportPN = 1;
        /// <summary>
        /// These running numbers fill the ПN attribute of turnover, producer and supplier entries,
        /// together with svedProizvImportPN above. Each is read into a new element and advanced
        /// only when that element is kept. Across the whole file, kept entries are therefore
        /// numbered 1, 2, 3… without gaps, and numbering never restarts per outlet or per parent.
        /// </summary>
        private int oborotPN = 1;
        private int dvijPN = 1;
        private int postPN = 1;


        //Параметры
        public OrganizationAlco organization { get; set; }

        /// <summary>
        /// The whole object graph is built before the FileStream is opened. An exception while
        /// building therefore leaves any existing file untouched, while FileMode.Create overwrites
        /// it once serialization starts.
        /// </summary>
        public void CreateXML()
        {

            // strSettings is split on '^'. Part 2 goes to the year field as text, and part 1 minus
            // one is cast to the period enum, so "x^3^Y" gives enum value 2. Director and
            // Accountant are split on single spaces into surname, first name and patronymic. "A B"
            // yields an empty patronymic, and words past the third are dropped. AddressSplit needs
            // at least ten '^'-separated parts, or the indexing throws.
            Файл fileSchemat = new Файл
            {
                ВерсФорм = ФайлВерсФорм.Item44,
                ДатаДок = DateTime.Now.ToString("dd.MM.yyyy"),
                НаимПрог = "TeltaRex UNO " + CurrentSettings_v2.SoftwareVersion,
                ФормаОтч = new ФайлФормаОтч
                {
                    ГодПериодОтч = organization.strSettings.Split('^')[2],
                    НомФорм = ФайлФормаОтчНомФорм.Item34,
                    ПризПериодОтч = (ФайлФормаОтчПризПериодОтч)(Convert.ToInt32(organization.strSettings.Split('^')[1]) - 1),
                    Item = GetItemKor()
                },
                Справочники = new ФайлСправочники
                {
                    Поставщики = GetSuppliers(),
                    ПроизводителиИмпортеры = GetProducers()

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
                                Литера = organization.AddressSplit.Split('^')[9]
                            },
                            EmailОтпр = organization.Email,
                            Наим = organization.DisplayName,
                            ТелОрг = organization.Phone,
                            Item = GetRekvOrg() //Реквизиты организации
                        },
                        Деятельность = new ФайлДокументОрганизацияДеятельность
                            {
                            
                            
                        Item = new ФайлДокументОрганизацияДеятельностьНелицензируемая
                        {
                            ВидДеят = ФайлДокументОрганизацияДеятельностьНелицензируемаяВидДеят.Item09

                        }
                    }
                    },
                    ОбъемОборота = GetObiemOborot()
                }
            };


            //Сериализация

            using (var file = new FileStream(organization.fileName, FileMode.Create, FileAccess.Write))
            {
                // Создаем объект, который будет преобразовывать объект Файл в XML
                XmlSerializer serializer = new XmlSerializer(typeof(Файл));

                // The encoding is set on the writer rather than the stream, so the serializer's
                // text reaches the file as windows-1251 bytes.
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "\t",
                    Encoding = System.Text.Encoding.GetEncoding("windows-1251"),
                };
                // Создаем объект, который будет записывать XML в файл
                XmlWriter writer = XmlWriter.Create(file, settings);

                // Преобразуем и сохраняем полученный XML в файл
                serializer.Serialize(writer, fileSchemat);
            }
        }

        //Объем Оборот
        public ФайлДокументОбъемОборота[] GetObiemOborot()
        {
            // One entry is produced per outlet in organization.Objects, in list order. Each
            // outlet's address uses the same ten-part '^' layout as the organization's
            // AddressSplit.
            List<ФайлДокументОбъемОборота> obiemArray = new List<ФайлДокументОбъемОборота>();
            foreach (ObjectAlco Ob in organization.Objects)
            {
                // Only receives GetOborot's out value. The keep test below checks Оборот directly
                // instead.
                bool NalOborot = true;
                // КППЮЛ starts at a fixed default and is replaced below when the outlet has its
                // own non-blank TaxNumber.
                ФайлДокументОбъемОборота obiem = new ФайлДокументОбъемОборота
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
                        Литера = Ob.AddressSplit.Split('^')[9]
                    },
                    Наим = Ob.DisplayName,
                    Оборот = organization.isNullDecl ? null : GetOborot(Ob.ID, out NalOborot),
                    КППЮЛ = "100101001"
                };

                if (!string.IsNullOrWhiteSpace(Ob.TaxNumber))
                {
                    obiem.КППЮЛ = Ob.TaxNumber;
                }

                // An outlet is written only when it has at least one turnover entry. For a null
                // declaration GetOborot is never called, so every outlet is written without
                // turnover and no ПN counter moves.
                if (organization.isNullDecl || (obiem.Оборот != null && obiem.Оборот.Length > 0))
                {
                    obiemArray.Add(obiem);

                }
            }

            return obiemArray.ToArray();
        }

        private ФайлДокументОбъемОборотаОборот[] GetOborot(int ObjectID, out bool NalOborot)
        {
            List<ФайлДокументОбъемОборотаОборот> oborotList = new List<ФайлДокументОбъемОборотаОборот>();
            // Every value of the code enum is tried in declaration order. A value becomes a
            // turnover entry only if some producer has matching purchases at this outlet. The code
            // is passed on as the enum's underlying integer in unpadded decimal text, so it
            // matches OperationPurchase.CodeAP only when that field holds exactly the same text.
            foreach (ФайлДокументОбъемОборотаОборотП000000000003 CodeAP in Enum.GetValues(typeof(ФайлДокументОбъемОборотаОборотП000000000003)))
            {


                // ПN is read before the keep test. When the entry is dropped, the counter is not
                // advanced, so the next kept entry reuses that number.
                ФайлДокументОбъемОборотаОборот oborot = new ФайлДокументОбъемОборотаОборот
                {
                    П000000000003 = CodeAP,
                    ПN = oborotPN,
                    СведПроизвИмпорт = GetSvedProizvImport(((int)CodeAP).ToString(), ObjectID)
                };

                if (oborot.СведПроизвИмпорт != null && oborot.СведПроизвИмпорт.Length > 0)
                {
                    oborotPN++;
                    oborotList.Add(oborot);
                }
            }

            // NalOborot is false exactly when no code produced an entry. The returned array is
            // then empty, never null.
            if (oborotList.Count == 0)
            {
                NalOborot = false;
            }
            else
            {
                NalOborot = true;
            }
            return oborotList.ToArray();

        }

        //СведПроизвИмпорт
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпорт[] GetSvedProizvImport(string CodeAP, int ObjectID)
        {
            // Producers come from organization.ProducerList, the same list GetProducers writes to
            // the directory, and ИдПроизвИмп ties each entry back to it by ID. A producer is kept
            // only when GetPost found at least one supplier for this code and outlet.
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпорт> svedProzvImportList = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпорт>();
            foreach (var ProducerList in organization.ProducerList)
            {
                var ProdID = ProducerList.ID;
                ФайлДокументОбъемОборотаОборотСведПроизвИмпорт svedProdImport = new ФайлДокументОбъемОборотаОборотСведПроизвИмпорт
                {
                    ПN = svedProizvImportPN,
                    Поставщик = GetPost(CodeAP, ProdID, ObjectID),
                    ИдПроизвИмп = ProdID
                };

                if (svedProdImport != null && svedProdImport.Поставщик.Length > 0)
                {
                    svedProizvImportPN++;
                    svedProzvImportList.Add(svedProdImport);
                }
            }
            return svedProzvImportList.ToArray();
        }
        #region Поставщик
        //Поставщик
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик[] GetPost(string CodeAP, int ProdID, int ObjectID)
        {
            // Suppliers are walked in SupplierList order, so supplier entries follow directory
            // order. A supplier gets an entry only if some purchase row matches the producer,
            // outlet, code and supplier ID.
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик> postList = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик>();

            {
                foreach (Partner_v3 DrP in organization.SupplierList)
                {
                    ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик post = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик();

                    // Bs is a deferred LINQ query. Count() and the two builders below each
                    // enumerate it again, so OperationPurchaseList is filtered up to three times
                    // per supplier.
                    var Bs = organization.OperationPurchaseList.Where(x => x.ProdID == ProdID && x.ObID == ObjectID &&
                    x.CodeAP == CodeAP && x.PurchID == DrP.ID);
                    // A supplier whose matched rows all have an Opertype other than 1 or 39 still
                    // gets an entry and a ПN, with empty Закупка and Возврат arrays.
                    if (Bs.Count() != 0)
                    {
                        post.ИдПоставщика = DrP.ID;
                        post.ПN = postPN;
                        post.Закупка = PostProduction(Bs);
                        post.Возврат = PostProductionReturn(Bs);
                        postList.Add(post);
                        postPN++;
                    }
                }
            }


            return postList.ToArray();
        }

        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикЗакупка[] PostProduction(IEnumerable<OperationPurchase> Bs)
        {
            // Only rows with Opertype 1 are kept, in query order. PostProductionReturn does the
            // same for Opertype 39, so rows with any other Opertype land in neither.
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикЗакупка> _List = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикЗакупка>();

            foreach (OperationPurchase DrRPD in Bs)
            {
                if (DrRPD.Opertype == 1)
                {

                    // The date is written as dd.MM.yyyy and falls back to the current date when
                    // its text is blank. Quantity is rounded to five places, and decimal
                    // Math.Round defaults to banker's rounding. Adding 0.00000M raises the scale
                    // to five, so 1.5 is written as 1.50000 and 0.1234567 as 0.12346.
                    ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикЗакупка _Production = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикЗакупка
                    {
                        П000000000018 = !string.IsNullOrWhiteSpace(DrRPD.PurcDate.ToString()) ? DrRPD.PurcDate.ToString("dd.MM.yyyy") : DateTime.Now.ToString("dd.MM.yyyy"),
                        П000000000019 = DrRPD.PurchNumb,
                        П000000000020 = DrRPD.DocNumber,
                        П000000000021 = Math.Round(DrRPD.Quantity, 5) + 0.00000M
                    };

                    _List.Add(_Production);
                }

            }
            return _List.ToArray();
        }

        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикВозврат[] PostProductionReturn(IEnumerable<OperationPurchase> Bs)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикВозврат> _List = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикВозврат>();

            foreach (var DrRPD in Bs)
            {

                if (DrRPD.Opertype == 39)
                {

                    // Uses the same field mapping, date fallback and five-place rounding as
                    // PostProduction, applied to the Opertype 39 rows.
                    ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикВозврат _Production = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикВозврат
                    {
                        П000000000018 = !string.IsNullOrWhiteSpace(DrRPD.PurcDate.ToString()) ? DrRPD.PurcDate.ToString("dd.MM.yyyy") : DateTime.Now.ToString("dd.MM.yyyy"),
                        П000000000019 = DrRPD.PurchNumb,
                        П000000000020 = DrRPD.DocNumber,
                        П000000000021 = Math.Round(DrRPD.Quantity, 5) + 0.00000M
                    };
                    _List.Add(_Production);

                }
            }
            return _List.ToArray();
        }
        #endregion

        //Реквизиты организации
        public object GetRekvOrg()
        {
            // A blank TaxNumber selects the ФЛ variant, which carries only IdentityNumber.
            // Otherwise the ЮЛ variant carries both numbers. The caller stores the result in the
            // object-typed Item, so this branch decides which variant the document contains.
            if (string.IsNullOrWhiteSpace(organization.TaxNumber))
                return new ФайлДокументОрганизацияРеквизитыФЛ { ИННФЛ = organization.IdentityNumber };
            else
            {
                return new ФайлДокументОрганизацияРеквизитыЮЛ
                {
                    ИННЮЛ = organization.IdentityNumber,
                    КППЮЛ = organization.TaxNumber
                };
            }
        }

        //Поставщики

        public ФайлСправочникиПоставщики[] GetSuppliers()
        {
            // Every supplier in SupplierList is listed, whether or not any purchase row refers to
            // it. These ИдПостав values are what ИдПоставщика in the turnover section points to.
            List<ФайлСправочникиПоставщики> supplierList = new List<ФайлСправочникиПоставщики>();

            foreach (Partner_v3 Dr in organization.SupplierList)
            {
                ФайлСправочникиПоставщики supplier = new ФайлСправочникиПоставщики
                {
                    ИдПостав = Dr.ID,
                    П000000000007 = Dr.DisplayName,
                    Item = GetTypeSuppl(Dr)

                };

                supplierList.Add(supplier);
            }

            return supplierList.ToArray();
        }
        //Производители
        public ФайлСправочникиПроизводителиИмпортеры[] GetProducers()
        {
            // Every producer in ProducerList is listed with its display name, identity number and
            // tax number copied as-is. ИдПроизвИмп here is the key that turnover entries match.
            List<ФайлСправочникиПроизводителиИмпортеры> producerList = new List<ФайлСправочникиПроизводителиИмпортеры>();

            foreach (Partner_v3 Dr in organization.ProducerList)
            {
                ФайлСправочникиПроизводителиИмпортеры producer = new ФайлСправочникиПроизводителиИмпортеры
                {
                    ИдПроизвИмп = Dr.ID,
                    П000000000004 = Dr.DisplayName,
                    П000000000005 = Dr.IdentityNumber,
                    П000000000006 = Dr.TaxNumber

                };

                producerList.Add(producer);
            }

            return producerList.ToArray();
        }

        //Корректурка

        public object GetItemKor()
        {
            // A corrective report carries korrektNumber, and otherwise an empty primary marker
            // object is returned. The result goes into the object-typed Item of the form header.
            if (organization.isKorrekt)
            {

                return new ФайлФормаОтчКорректирующая
                {
                    НомерКорр = organization.korrektNumber
                };
            }
            else
            {
                return new ФайлФормаОтчПервичная { };
            }
        }

        private object GetTypeSuppl(Partner_v3 Dr)
        {
            // This is an exact string comparison with "643". A null, padded or differently
            // formatted PublicCode takes the foreign branch, which copies the code, Address and
            // UniqueCode.
            if (Dr.PublicCode != "643")
            {
                return new ФайлСправочникиПоставщикиИностр()
                {
                    П000000000081 = Dr.PublicCode,
                    П000000000082 = Dr.Address,
                    Номер = Dr.UniqueCode
                };
            }
            else
            {
                // The region is the first two characters of IdentityNumber when it is longer than
                // two characters, else "00"; for example, "7701234567" gives "77". A null
                // IdentityNumber throws here.
                return new ФайлСправочникиПоставщикиРезидент
                {
                    П000000000008 = new АдрТип
                    {
                        КодСтраны = Dr.PublicCode,
                        КодРегион = Dr.IdentityNumber.Length > 2 ? Dr.IdentityNumber.Substring(0, 2) : "00"
                    },
                    П000000000011 = "03", //Этому примеру всегда будет 03 так как не было ни одного схожего в предыдущих примерах
                    Item = GetTypeProducer(Dr)
                };
            }
        }

        private object GetTypeProducer(Partner_v3 Dr)
        {
            // Follows the same rule as GetRekvOrg. A non-blank TaxNumber selects the ЮЛ variant
            // with both numbers, and a blank one the ФЛ variant with only IdentityNumber.
            if (!string.IsNullOrWhiteSpace(Dr.TaxNumber))
            {
                return new ФайлСправочникиПоставщикиРезидентЮЛ
                {
                    П000000000009 = Dr.IdentityNumber,
                    П000000000010 = Dr.TaxNumber
                };
            }
            else
            {
                return new ФайлСправочникиПоставщикиРезидентФЛ
                {
                    П000000000009 = Dr.IdentityNumber
                };
            }
        }
    }
}
