/*
 * Builds the form 03 declaration as an object graph of the schema classes and serializes it to
 * organization.fileName. CreateXML assembles the header, the supplier and producer directories and
 * the organization's details, then calls GetObiemOborot. That call descends outlet, then alcohol
 * code, then producer, then supplier, then individual purchase records, through GetOborot,
 * GetSvedProizvImport, GetPost, PostProduction and PostProductionReturn. All data comes from the
 * organization property, which must be set first. The running ПN counters are instance fields
 * shared by these builders, so numbering continues across outlets and across repeated CreateXML
 * calls on one instance.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using LormeVan.BusinesLogic;
using PelvoZa.Schems03;
using System.Windows.Forms;

namespace PelvoZa
{
    public class Method03
    {
        /// <summary>
        /// Source of every value written; it must be assigned before CreateXML, since every builder
        /// dereferences it.
        /// </summary>
        public OrganizationAlco organization { get; set; }

        /// <summary>
        /// Running ПN values for kept СведПроизвИмпорт blocks; oborotPN and postPN below do the
        /// same for Оборот and Получатель. They start at 1, are never reset and advance only when a
        /// block is kept, so each level is numbered 1, 2, 3 without gaps over the whole file rather
        /// than per parent.
        /// </summary>
        private int svedProizvImportPN = 1;

        private int oborotPN = 1;

        private int dvijPN = 1;

        private int postPN = 1;

        /// <summary>
        /// Создать файл Декларации о розничной продаже алкогольной продукции и пива, а также сидра, пуаре, медовухи формы 03.
        /// </summary>
        public void CreateXML()
        {

            #region Init xml root

            // strSettings is split on '^'. Field 2 becomes ГодПериодОтч, and field 1 minus one is
            // cast to the period enum, so "a^3^b" gives ГодПериодОтч "b" and underlying value 2.
            // Director and Accountant are split on single spaces into surname, first name and
            // patronymic: "X Y Z" fills all three, while "X" leaves the last two empty.
            // GetSuppliers, GetProducers and GetObiemOborot all run inside this initializer.
            Файл file = new Файл
            {
                ВерсФорм = ФайлВерсФорм.Item44, // v 044
                ДатаДок = DateTime.Now.ToString("dd.MM.yyyy"),
                НаимПрог = "TeltaRex UNO " + CurrentSettings_v2.SoftwareVersion,
                ФормаОтч = new ФайлФормаОтч()
                {
                    ГодПериодОтч = organization.strSettings.Split('^')[2],
                    НомФорм = ФайлФормаОтчНомФорм.Item33,
                    ПризПериодОтч = (ФайлФормаОтчПризПериодОтч)(Convert.ToInt32(organization.strSettings.Split('^')[1]) - 1),
                    Item = GetItemKor()
                },
                Справочники = new ФайлСправочники() // Справочники
                {
                    Контрагенты = GetSuppliers(),
                    ПроизводителиИмпортеры = GetProducers()
                },
                Документ = new ФайлДокумент()
                {
                    Организация = new ФайлДокументОрганизация()
                    {
                        ОтветЛицо = new ФайлДокументОрганизацияОтветЛицо()
                        {
                            Руководитель = new ФайлДокументОрганизацияОтветЛицоРуководитель()
                            {
                                Фамилия = organization.Director.Split(' ')[0],
                                Имя = organization.Director.Split(' ').Length > 1 ? organization.Director.Split(' ')[1] : string.Empty,
                                Отчество = organization.Director.Split(' ').Length > 2 ? organization.Director.Split(' ')[2] : string.Empty
                            },
                            Главбух = new ОтветЛицо()
                            {
                                Фамилия = organization.Accountant.Split(' ')[0],
                                Имя = organization.Accountant.Split(' ').Length > 1 ? organization.Accountant.Split(' ')[1] : string.Empty,
                                Отчество = organization.Accountant.Split(' ').Length > 2 ? organization.Accountant.Split(' ')[2] : string.Empty
                            }
                        },
                        Реквизиты = new ФайлДокументОрганизацияРеквизиты()
                        {
                            EmailОтпр = organization.Email,
                            АдрОрг = new АдрТип()
                            {
                                КодСтраны = "643", // Страна России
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
                        },
                        Деятельность = new ФайлДокументОрганизацияДеятельность()
                        {
                            Item= new ФайлДокументОрганизацияДеятельностьНелицензируемая()
                            {
                                ВидДеят=ФайлДокументОрганизацияДеятельностьНелицензируемаяВидДеят.Item09 //Розничная продажа алкогольной продукции
                            }
                        }
                    },
                    ОбъемОборота = GetObiemOborot()
                }
            };

            #endregion Init xml root

            #region Write file

            // FileMode.Create truncates any existing file. The writer indents with tabs and
            // encodes in the Windows-1251 code page, which the XML declaration then names.
            using (var writer = new FileStream(organization.fileName, FileMode.Create, FileAccess.Write))
            {
                System.Xml.Serialization.XmlSerializer formatter = new System.Xml.Serialization.XmlSerializer(typeof(Файл));
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "\t", // табуляция
                    Encoding = Encoding.GetEncoding(1251)
                };
                XmlWriter w = XmlWriter.Create(writer, settings);
                formatter.Serialize(w, file);
            }

            #endregion Write file
        }

        /// <summary>
        /// Получить информацию о каждом обьекте и его операциям и о нулевом декларировании
        /// </summary>
        public ФайлДокументОбъемОборота[] GetObiemOborot()
        {
            // Builds one turnover block per outlet; outside a zero declaration, outlets without
            // any turnover are left out of the result.
            List<ФайлДокументОбъемОборота> Objs = new List<ФайлДокументОбъемОборота>();
            // Each outlet's AddressSplit, like the organization's in CreateXML, needs at least ten
            // '^'-separated fields in the order region, postal index, district, city, settlement,
            // street, house, building, flat, letter. Fewer fields throw IndexOutOfRangeException.
            foreach (var bj in this.organization.Objects)
            {
                bool NulObor = true;
                ФайлДокументОбъемОборота DocOborot = new ФайлДокументОбъемОборота()
                {
                    АдрОрг = new АдрТип()
                    {
                        КодСтраны = "643", // Код России
                        КодРегион = bj.AddressSplit.Split('^')[0],
                        Индекс = bj.AddressSplit.Split('^')[1],
                        Район = bj.AddressSplit.Split('^')[2],
                        Город = bj.AddressSplit.Split('^')[3],
                        НаселПункт = bj.AddressSplit.Split('^')[4],
                        Улица = bj.AddressSplit.Split('^')[5],
                        Дом = bj.AddressSplit.Split('^')[6],
                        Корпус = bj.AddressSplit.Split('^')[7],
                        Кварт = bj.AddressSplit.Split('^')[8],
                        Литера = bj.AddressSplit.Split('^')[9]
                    },
                    Наим = bj.DisplayName,
                    Оборот = organization.isNullDecl ? null : GetOborot(bj.ID,out NulObor), //При начиии декларирования оборота этак всех объектов обнулить
                    КППЮЛ = "100101001"
                };
                // The fixed КППЮЛ from the initializer stays only when the outlet's TaxNumber is
                // null, empty or whitespace.
                if (!string.IsNullOrWhiteSpace(bj.TaxNumber))
                {
                    DocOborot.КППЮЛ = bj.TaxNumber;
                }
                // With isNullDecl set, GetOborot is never called and Оборот stays null, so the
                // serializer writes no Оборот elements for the outlet, which is still listed.
                if (organization.isNullDecl==false)
                {
                    if (DocOborot.Оборот != null)
                    {
                        if (DocOborot.Оборот.Length > 0)
                        {
                            Objs.Add(DocOborot);
                        }
                    }
                }
                else
                {
                    Objs.Add(DocOborot);
                }
                
              
            }

            return Objs.ToArray();
        }

        /// <summary>
        /// Получает операции об обороте алкогольной продукции
        /// </summary>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборот[] GetOborot(int ObjectID, out bool NalOborot)
        {
            List<ФайлДокументОбъемОборотаОборот> Object = new List<ФайлДокументОбъемОборотаОборот>();
            // Every member of the alcohol-code enum is tried. Its underlying integer, as a decimal
            // string, is the CodeAP compared with OperationPurchase.CodeAP, so a member with value
            // 200 matches only records whose CodeAP is "200".
            var valuesOborot = Enum.GetValues(typeof(ФайлДокументОбъемОборотаОборотП000000000003));
            //Перебираем все возможные вариации видов алкоголя уникальные по кодам алкоголя.
            foreach (var alcoCode in valuesOborot)
            {
                // ПN takes the current oborotPN before it is known whether the block is kept. The
                // counter moves only for kept blocks, so a discarded code leaves no gap.
                ФайлДокументОбъемОборотаОборот Oborot = new ФайлДокументОбъемОборотаОборот()
                {
                    П000000000003 = (ФайлДокументОбъемОборотаОборотП000000000003)alcoCode,
                    ПN = oborotPN,
                    СведПроизвИмпорт = GetSvedProizvImport(((int)alcoCode).ToString(), ObjectID)
                };

                
                if (Oborot.СведПроизвИмпорт != null)
                {
                    if (Oborot.СведПроизвИмпорт.Length > 0)
                    {
                        this.oborotPN++;
                        Object.Add(Oborot);
                    }
                }

            }
            // The out flag reports whether any block was kept; GetObiemOborot decides by the array
            // length instead.
            if (Object.Count == 0)
            {
                NalOborot = false;
            }
            else
            {
                NalOborot = true;
            }
            return Object.ToArray();
        }

        /// <summary>
        /// Получает операции по производителям или импортерам для определенного вида алкоголя на конкретном объекте торговли.
        /// </summary>
        /// <param name="CodeAP">Код вида алкоголя</param>
        /// <param name="ObjectID">ИД Объекта торговли</param>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпорт[] GetSvedProizvImport(string CodeAP, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпорт> Object = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпорт>();
            foreach (var prod in this.organization.ProducerList)
            {
                int ProducerID = prod.ID;
                // Each producer in ProducerList is tried for this code and outlet. ИдПроизвИмп is
                // the producer ID, which links to the same ID in the ПроизводителиИмпортеры
                // directory built by GetProducers.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпорт SvProdImp = new ФайлДокументОбъемОборотаОборотСведПроизвИмпорт()
                {
                    ПN = this.svedProizvImportPN,
                    Получатель = this.GetPost(CodeAP, ProducerID, ObjectID),
                    ИдПроизвИмп = ProducerID
                };
                if(SvProdImp!= null)
                {
                    // A producer is kept only when GetPost returned at least one supplier; ПN
                    // already holds the current counter, and only then does the counter advance.
                    if(SvProdImp.Получатель.Length > 0)
                    {
                        this.svedProizvImportPN++;
                        Object.Add(SvProdImp);
                    }
                }
            }
            return Object.ToArray();
        }

        /// <summary>
        /// Получить информацию о операциях по поставщикам для определенного вида алкоголя и производителя и для конкретного объекта торговли.
        /// </summary>
        /// <param name="CodeAP">Код вида алкоголя</param>
        /// <param name="ProdID">ИД производителя или импортера</param>
        /// <param name="ObjectID">ИД объекта торговли</param>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучатель[] GetPost(string CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучатель> Object = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучатель>();
            //Цикл по кол-ву поставщиков для данного объекта торговли
            foreach (var DrP in this.organization.SupplierList)
            {
                //Выбор определенной алкогольной продукции для конкретного производителя и объекта торговли
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучатель ListPost = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучатель();
                // Where is lazy: Count() runs the filter once, and PostProduction and
                // PostProductionReturn each run it again over OperationPurchaseList. A supplier is
                // kept when any record matches, whatever its Opertype, so it may carry empty
                // Поставка and Возврат arrays.
                var Bs = this.organization.OperationPurchaseList.Where(x => x.ProdID == ProdID && x.ObID == ObjectID && x.CodeAP == CodeAP && x.PurchID == DrP.ID);
                if (Bs.Count() != 0)
                {
                    // ИдПолучателя is the supplier ID, the same value GetSuppliers writes as
                    // ИдКонтр, which ties this row to the Контрагенты directory.
                    ListPost.ИдПолучателя = DrP.ID;
                    ListPost.ПN = this.postPN;
                    ListPost.Поставка = this.PostProduction(Bs);
                    ListPost.Возврат = this.PostProductionReturn(Bs);
                    Object.Add(ListPost);
                    this.postPN++;
                }
            }
            return Object.ToArray();

        }

        /// <summary>
        /// Получить поставку для определеннного производителя
        /// </summary>
        /// <param name="Bs"></param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучательПоставка[] PostProduction(IEnumerable<OperationPurchase> Bs)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучательПоставка> Object = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучательПоставка>();
            foreach (var c in Bs)
            {
                // Only records with Opertype 2 become Поставка rows. PostProductionReturn takes
                // Opertype 34 from the same sequence, and records of any other type are skipped by
                // both.
                if (c.Opertype == 2)
                {
                    // The date is written as dd.MM.yyyy. The quantity is rounded to five places
                    // with the default banker's rounding, then 0.00000m is added, which raises the
                    // decimal scale to five so the value is written with five decimals. For
                    // example, 1.5 becomes 1.50000 and 0.123455 becomes 0.12346.
                    ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучательПоставка PostProduction = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучательПоставка
                    {
                        П000000000012 = !string.IsNullOrWhiteSpace(c.PurcDate.ToString()) ? c.PurcDate.ToString("dd.MM.yyyy") : DateTime.Now.ToString("dd.MM.yyyy"),
                        П000000000013 = c.PurchNumb,
                        П000000000014 = c.DocNumber,
                        П000000000015 = Math.Round(c.Quantity, 5) + 0.00000m
                    };
                    Object.Add(PostProduction);
                }
            }
            return Object.ToArray();
        }

        /// <summary>
        /// Получить возврат для определенного производителя
        /// </summary>
        /// <param name="Bs"></param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучательВозврат[] PostProductionReturn(IEnumerable<OperationPurchase> Bs)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучательВозврат> Object = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучательВозврат>();
            foreach (var c in Bs)
            {
                // Mirrors PostProduction field by field into the Возврат attributes, but keeps
                // only Opertype 34 records.
                if (c.Opertype == 34)
                {
                    ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучательВозврат PostProduction = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПолучательВозврат
                    {
                        П000000000016 = !string.IsNullOrWhiteSpace(c.PurcDate.ToString()) ? c.PurcDate.ToString("dd.MM.yyyy") : DateTime.Now.ToString("dd.MM.yyyy"),
                        П000000000017 = c.PurchNumb,
                        П000000000018 = c.DocNumber,
                        П000000000019 = Math.Round(c.Quantity, 5) + 0.00000m
                    };
                    Object.Add(PostProduction);
                }
            }
            return Object.ToArray();
        }

        /// <summary>
        /// Получение реквизитов организации
        /// </summary>
        /// <returns></returns>
        public object GetRekvOrg()
        {
            //В случае заполнения КПП заполняем, если нет сущность отправляем физическое лицо
            object v;
            // IdentityNumber goes into ИННФЛ or ИННЮЛ. The choice rests only on whether TaxNumber
            // is blank, not on the length of IdentityNumber.
            if (string.IsNullOrWhiteSpace(organization.TaxNumber))
            {
                v = new ФайлДокументОрганизацияРеквизитыФЛ()
                {
                    ИННФЛ = organization.IdentityNumber
                };
            }
            else
            {
                v = new ФайлДокументОрганизацияРеквизитыЮЛ()
                {
                    ИННЮЛ = organization.IdentityNumber,
                    КППЮЛ = organization.TaxNumber
                };
            }
            return v;
        }

        /// <summary>
        /// Получение списка Поставщиков организации
        /// </summary>
        /// <returns></returns>
        public ФайлСправочникиКонтрагенты[] GetSuppliers()
        {
            List<ФайлСправочникиКонтрагенты> Суппли = new List<ФайлСправочникиКонтрагенты>();

            foreach (var DoSupp in this.organization.SupplierList)
            {
                // One directory entry is made per supplier in SupplierList, in list order, whether
                // or not any purchase refers to it. ИдКонтр is the ID that GetPost writes as
                // ИдПолучателя.
                ФайлСправочникиКонтрагенты Суппли_След = new ФайлСправочникиКонтрагенты
                {
                    ИдКонтр = DoSupp.ID,
                    П000000000007 = DoSupp.DisplayName,
                    Item = this.GetTypeSuppl(DoSupp)
                };

                Суппли.Add(Суппли_След);
            }

            return Суппли.ToArray();
        }

        /// <summary>
        /// Получение списка производителей и имортеров.
        /// </summary>
        public ФайлСправочникиПроизводителиИмпортеры[] GetProducers()
        {
            List<ФайлСправочникиПроизводителиИмпортеры> RefAlco = new List<ФайлСправочникиПроизводителиИмпортеры>();

            //Занести всех производителей и импортеров в справочник производителей и импортеров.
            foreach (var DrProd in this.organization.ProducerList)
            {
                // Every producer is listed, including ones GetSvedProizvImport dropped for having
                // no turnover. П000000000005 and П000000000006 take IdentityNumber and TaxNumber
                // exactly as stored.
                ФайлСправочникиПроизводителиИмпортеры RefAlco_Add = new ФайлСправочникиПроизводителиИмпортеры
                {
                    ИдПроизвИмп = DrProd.ID,
                    П000000000004 = DrProd.DisplayName,
                    П000000000005 = DrProd.IdentityNumber,
                    П000000000006 = DrProd.TaxNumber
                };
                RefAlco.Add(RefAlco_Add);
            }

            return RefAlco.ToArray();
        }

        /// <summary>
        /// Получить коректирующая/первичная
        /// </summary>
        /// <returns></returns>
        public object GetItemKor()
        {
            // isKorrekt chooses the ФормаОтч choice element: either a Корректирующая element
            // carrying korrektNumber, or an empty Первичная element.
            if (organization.isKorrekt)
            {
                return new ФайлФормаОтчКорректирующая()
                {
                    НомерКорр = organization.korrektNumber
                };
            }
            else
            {
                return new ФайлФормаОтчПервичная();
            }
        }

        /// <summary>
        /// Получает количество цифр для контрагента (для резидента и для нерезидента)
        /// </summary>
        /// <param name="Dr"></param>
        /// <returns></returns>
        private object GetTypeSuppl(Partner_v3 Dr)
        {
            // A PublicCode other than exactly "643", including null, makes the partner foreign,
            // carrying its code, address and UniqueCode. Otherwise the resident address holds only
            // the country code and a region taken from the first two characters of IdentityNumber
            // when it is longer than two. So "7701..." gives "77" and "12" gives "00", and
            // П000000000011 is always "03".
            object Result;
            // НЕ 643(РФ)
            if (Dr.PublicCode != "643")
            {
                Result = new ФайлСправочникиКонтрагентыИностр
                {
                    П000000000081 = Dr.PublicCode,
                    П000000000082 = Dr.Address,
                    Номер = Dr.UniqueCode
                };
            }
            else
            {
                Result = new ФайлСправочникиКонтрагентыРезидент
                {
                    П000000000008 = new АдрТип
                    {
                        КодСтраны = Dr.PublicCode,
                        КодРегион = Dr.IdentityNumber.Length > 2 ? Dr.IdentityNumber.Substring(0, 2) : "00"
                    }, // Код России и регион
                    П000000000011 = "03",
                    Item = this.GetTypeProducer(Dr)
                };

            }
            return Result;
        }

        /// <summary>
        /// Получает тип производителя или импортера
        /// </summary>
        /// <param name="Dr"></param>
        /// <returns></returns>
        private object GetTypeProducer(Partner_v3 Dr)
        {
            object Result;
            // A non-blank TaxNumber makes the resident supplier a ЮЛ with IdentityNumber and
            // TaxNumber; otherwise it becomes an ФЛ with IdentityNumber only.
            if (!string.IsNullOrWhiteSpace(Dr.TaxNumber))
            {
                //Резидент как ЮЛ
                Result = new ФайлСправочникиКонтрагентыРезидентЮЛ
                {
                    П000000000009 = Dr.IdentityNumber,
                    П000000000010 = Dr.TaxNumber
                };
            }
            else
            {
                //Резидент как ФЛ
                Result = new ФайлСправочникиКонтрагентыРезидентФЛ
                {
                    П000000000009 = Dr.IdentityNumber
                };
            }
            return Result;
        }
    }
}
