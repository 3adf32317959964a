/*
 * Builds a declaration document from the data held in organization and writes it as indented
 * windows-1251 XML to organization.fileName. CreateXML assembles the header, the officers, the
 * address and the requisites, then calls GetObiemOborot, which walks the organisation's sites. For
 * each site, unless it is a zero declaration, GetOborot walks every product code of the enum and
 * GetSvedProizvImport turns the matching producer operations into rounded volume lines. GetRekvOrg
 * and GetItemKor each pick one of two alternative types for a slot typed as object. Line numbers
 * come from counters held on the instance, so organization must be set first and the numbering
 * follows the order of the walk.
 */
using PelvoZa.Schems02;
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace PelvoZa
{
    public class Method02
    {
        /// <summary>
        /// Must be assigned before CreateXML or any Get method is called; every method reads it,
        /// and CreateXML dereferences it at once.
        /// </summary>
        public OrganizationAlco organization { get; set; }
        /// <summary>
        /// Running number for kept producer lines, starting at 1; it lives on the instance and is
        /// read and advanced only in GetSvedProizvImport.
        /// </summary>
        private int svedProizvImportPN = 1;
        /// <summary>
        /// Running number for kept product-code entries, starting at 1, read and advanced only in
        /// GetOborot.
        /// </summary>
        private int oborotPN = 1;
        private int dvijPN = 1;
        private int postPN = 1;

        public void CreateXML()
        {
            // The document is built in one object initialiser, so its helpers run in textual order
            // while it is built: GetItemKor, then GetRekvOrg, then GetObiemOborot, which alone
            // moves the line counters. strSettings is split on '^', with part [1] giving the
            // period and part [2] the year; a part [1] of 3 becomes the period enum value 2.
            // Director and Accountant are split on single spaces, so 'A B' gives surname A, first
            // name B and an empty patronymic, and a null name throws NullReferenceException. The
            // organisation's AddressSplit needs at least ten '^'-separated parts.
            Файл file = new Файл
            {
                ВерсФорм = ФайлВерсФорм.Item44,
                ДатаДок = DateTime.Now.ToString("dd.MM.yyyy"),
                НаимПрог = "TeltaRex UNO " + CurrentSettings_v2.SoftwareVersion,
                ФормаОтч = new ФайлФормаОтч
                {
                    ГодПериодОтч = organization.strSettings.Split('^')[2],
                    НомФорм = ФайлФормаОтчНомФорм.Item32,
                    ПризПериодОтч = (ФайлФормаОтчПризПериодОтч)(Convert.ToInt32(organization.strSettings.Split('^')[1]) - 1),
                    Item = GetItemKor()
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
                            Item = GetRekvOrg()
                        },
                        Деятельность = new ФайлДокументОрганизацияДеятельность
                        {
                            Item = new ФайлДокументОрганизацияДеятельностьНелицензируемая()
                            {
                                ВидДеят = ФайлДокументОрганизацияДеятельностьНелицензируемаяВидДеят.Item09
                            }
                        },
                    },
                    ОбъемОборота = GetObiemOborot()
                }
            };

            #region Создание файла и запись в него
            Файл saveFile = file;

            // FileMode.Create overwrites any existing file at this path.
            using (FileStream fs = new FileStream(organization.fileName, FileMode.Create, FileAccess.Write))
            {
                // Serialises the whole Файл graph built above in one call; element names and order
                // follow the schema types.
                XmlSerializer ser = new XmlSerializer(typeof(Файл));
                // The tab indentation and the windows-1251 encoding apply to the bytes written,
                // and the XML declaration the writer emits names the same encoding.
                System.Xml.XmlWriterSettings xws = new System.Xml.XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "\t",
                    Encoding = System.Text.Encoding.GetEncoding("windows-1251")
                };

                // The writer is disposed inside the FileStream's using block, so its buffered
                // output is flushed before the stream closes; the inner using must stay nested
                // inside the outer one.
                using (System.Xml.XmlWriter xw = System.Xml.XmlWriter.Create(fs, xws))
                {
                    ser.Serialize(xw, saveFile);
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns one entry for each kept site, in the order of organization.Objects; an empty
        /// Objects list gives an empty array.
        /// </summary>
        public ФайлДокументОбъемОборота[] GetObiemOborot()
        {
            List<ФайлДокументОбъемОборота> listObem = new List<ФайлДокументОбъемОборота>();

            foreach (ObjectAlco item in organization.Objects)
            {
                // Receives the flag from GetOborot; when a zero declaration skips that call, it
                // stays true.
                bool NalOborot = true;
                // Each site's AddressSplit must give at least ten '^'-separated parts, region
                // first and letter last, or building the entry throws IndexOutOfRangeException. In
                // a zero declaration the conditional leaves Оборот null without calling GetOborot,
                // so neither line counter moves. КППЮЛ starts from a fixed value and is replaced
                // below when the site has its own tax number.
                ФайлДокументОбъемОборота obj = new ФайлДокументОбъемОборота
                {
                    АдрОрг = new АдрТип
                    {
                        КодСтраны = "643",
                        КодРегион = item.AddressSplit.Split('^')[0],
                        Индекс = item.AddressSplit.Split('^')[1],
                        Район = item.AddressSplit.Split('^')[2],
                        Город = item.AddressSplit.Split('^')[3],
                        НаселПункт = item.AddressSplit.Split('^')[4],
                        Улица = item.AddressSplit.Split('^')[5],
                        Дом = item.AddressSplit.Split('^')[6],
                        Корпус = item.AddressSplit.Split('^')[7],
                        Кварт = item.AddressSplit.Split('^')[8],
                        Литера = item.AddressSplit.Split('^')[9],
                    },
                    Наим = item.DisplayName,
                    Оборот = organization.isNullDecl ? null : GetOborot(item.ID, out NalOborot),
                    КППЮЛ = "100101001"
                };

                // A whitespace-only tax number counts as absent, and the starting value stays.
                if (!string.IsNullOrWhiteSpace(item.TaxNumber))
                {
                    obj.КППЮЛ = item.TaxNumber;
                }

                // Sites with no turnover are left out; a zero declaration lists every site
                // without turnover.
                if (organization.isNullDecl || (obj.Оборот != null && obj.Оборот.Length > 0))
                {
                    listObem.Add(obj);
                }
            }

            return listObem.ToArray();
        }

        /// <summary>
        /// Builds one turnover entry per product code for the site; only codes with at least one
        /// producer line are kept. NalOborot is true exactly when the result is non-empty.
        /// </summary>
        private ОборотТип[] GetOborot(int ObjectID,out bool NalOborot)
        {
            List<ОборотТип> listOborot = new List<ОборотТип>();
            // Steps through every value of the enum in declaration order, and the enum's integer
            // value is passed on as the product code string to match against CodeAP.
            Array enums = Enum.GetValues(typeof(ОборотТипП000000000003));

            foreach (ОборотТипП000000000003 enumItem in enums)
            {
                // ПN is read from oborotPN before the code decides whether to keep the entry, so a
                // dropped entry's number goes to the next code. Example: codes A, B and C, with
                // lines only for A and C, give A the number 1 and C the number 2.
                ОборотТип oborot = new ОборотТип
                {
                    П000000000003 = enumItem,
                    ПN = oborotPN,
                    СведПроизвИмпорт = GetSvedProizvImport(((int)enumItem).ToString(), ObjectID)
                };

                if (oborot.СведПроизвИмпорт != null && oborot.СведПроизвИмпорт.Length > 0)
                {
                    // Numbered the same way as the producer lines: only kept entries count, and
                    // the counter runs on across sites.
                    oborotPN++;
                    listOborot.Add(oborot);
                }
            }


            if (listOborot.Count == 0)
            {
                NalOborot = false;
            }
            else
            {
                NalOborot = true;
            }

            return listOborot.ToArray();
        }

        private ОборотТипСведПроизвИмпорт[] GetSvedProizvImport(string CodeAP, int ObjectID)
        {
            List<ОборотТипСведПроизвИмпорт> listSvedProizv = new List<ОборотТипСведПроизвИмпорт>();
            // Lines come out grouped by producer in ProducerList order, then in the order of the
            // matching operations; several operations for the same producer, code and site each
            // give a line of their own.
            foreach (Partner_v3 item in organization.ProducerList)
            {
                int ProdID = item.ID;
                // CodeAP is compared as an ordinal string, so stored codes must be written the way
                // int.ToString writes them, without leading zeros: a stored '05' never matches the
                // code 5.
                var operationList = organization.OperationProducerList.Where(x => x.CodeAP == CodeAP && x.PID == ProdID && x.ObID == ObjectID);

                foreach (OperationProducer oper in operationList)
                {
                    // Each volume is rounded to five decimal places, and adding 0.00000m gives the
                    // decimal a scale of at least five, so 2 is written as 2.00000. Op4DAL is
                    // split by sign: a positive value goes to П000000000013 and into the total
                    // П000000000015, while a negative one goes as its absolute value into
                    // П000000000021 and the total П000000000024. Example: Op1DAL 1.5, Op8DAL 0.25,
                    // Op34DAL 0 and Op4DAL 0.1 give П000000000015 = 1.75 + 0.1 = 1.85000, and
                    // П000000000024 gets nothing from Op4DAL.
                    ОборотТипСведПроизвИмпорт svedProizv = new ОборотТипСведПроизвИмпорт()
                    {
                        ПN = svedProizvImportPN,
                        П000000000004 = item.DisplayName,
                        П000000000005 = item.IdentityNumber,
                        П000000000006 = item.TaxNumber,

                        П000000000007 = Math.Round(oper.PrevDAL, 5) + 0.00000m,
                        П000000000008 = 0,
                        П000000000009 = Math.Round(oper.Op1DAL, 5) + 0.00000m,
                        П000000000010 = 0,
                        П000000000011 = Math.Round(oper.Op1DAL, 5) + 0.00000m,
                        П000000000012 = Math.Round(oper.Op34DAL, 5) + 0.00000m,
                        П000000000013 = Math.Round(oper.Op4DAL, 5) > 0 ? Math.Round(oper.Op4DAL, 5) + 0.00000m : 0,
                        П000000000014 = Math.Round(oper.Op8DAL, 5) + 0.00000m,
                        П000000000015 = Math.Round(oper.Op1DAL + oper.Op8DAL + oper.Op34DAL, 5) + (Math.Round(oper.Op4DAL, 5) > 0 ? Math.Round(oper.Op4DAL, 5) : 0) + 0.00000m,
                        П000000000016 = 0,

                        П000000000017 = Math.Round(oper.Op2DAL, 5) + 0.00000m,
                        П000000000018 = 0,
                        П000000000019 = 0,
                        П000000000020 = Math.Round(oper.Op2DAL, 5) + 0.00000m,
                        П000000000021 = Math.Round(oper.Op3DAL, 5) + (Math.Round(oper.Op4DAL, 5) < 0 ? Math.Round(Math.Abs(oper.Op4DAL), 5) : 0),
                        П000000000022 = Math.Round(oper.Op39DAL, 5) + 0.00000m,
                        П000000000023 = Math.Round(oper.Op7DAL, 5) + 0.00000m,
                        П000000000024 = Math.Round(oper.Op2DAL + oper.Op7DAL + oper.Op39DAL, 5)
                        + (Math.Round(oper.Op4DAL, 5) < 0 ? Math.Round(Math.Abs(oper.Op4DAL), 5) : 0)
                        + Math.Round(oper.Op3DAL, 5) + 0.00000m,
                        П000000000025 = Math.Round(oper.PostDAL, 5) + 0.00000m,
                    };


                    // A line is kept only when some volume field is non-zero after rounding; the
                    // fields always set to 0, and the closing balance П000000000025, are not
                    // checked. So a producer with only a closing balance and no other movement is
                    // dropped.
                    if (svedProizv.П000000000007 != 0 ||
                        svedProizv.П000000000009 != 0 ||
                        svedProizv.П000000000011 != 0 ||
                        svedProizv.П000000000012 != 0 ||
                        svedProizv.П000000000013 != 0 ||
                        svedProizv.П000000000014 != 0 ||
                        svedProizv.П000000000015 != 0 ||
                        svedProizv.П000000000017 != 0 ||
                        svedProizv.П000000000020 != 0 ||
                        svedProizv.П000000000021 != 0 ||
                        svedProizv.П000000000022 != 0 ||
                        svedProizv.П000000000023 != 0 ||
                        svedProizv.П000000000024 != 0)
                    {
                        // The counter moves only for kept lines, so kept lines are numbered 1, 2,
                        // 3 with no gaps. It is never reset, so numbering runs on across every
                        // code and site in one Method02 instance; a second CreateXML call on the
                        // same instance starts where the first ended.
                        svedProizvImportPN++;
                        listSvedProizv.Add(svedProizv);
                    }
                }
            }
            // An empty array means no producer had a non-zero line for this code at this site.
            return listSvedProizv.ToArray();
        }

        /// <summary>
        /// Returns one of two requisite types as object, so CreateXML can place either one in the
        /// single Item slot.
        /// </summary>
        public object GetRekvOrg()
        {
            object result;
            // A blank tax number means the organisation is written as a natural person with only
            // its identity number; otherwise it is a legal entity with both numbers.
            if (string.IsNullOrWhiteSpace(organization.TaxNumber))
            {
                // Only the identity number is copied, since the branch test has found the tax
                // number blank.
                result = new ФайлДокументОрганизацияРеквизитыФЛ()
                {
                    ИННФЛ = organization.IdentityNumber,
                };
            }
            else
            {
                // Both numbers are copied as they stand; neither is checked for format or length.
                result = new ФайлДокументОрганизацияРеквизитыЮЛ()
                {
                    ИННЮЛ = organization.IdentityNumber,
                    КППЮЛ = organization.TaxNumber,
                };
            }
            return result;
        }

        /// <summary>
        /// Returns the correction or the primary marker as object for the form's Item slot; the
        /// choice rests only on isKorrekt.
        /// </summary>
        public object GetItemKor()
        {
            object result;
            // A correction carries its correction number; otherwise the form is marked as primary.
            if (organization.isKorrekt)
            {
                result = new ФайлФормаОтчКорректирующая()
                {
                    НомерКорр = organization.korrektNumber
                };
            }
            else
            {
                // A primary form carries no correction number, so korrektNumber is not read here.
                result = new ФайлФормаОтчПервичная();
            }
            return result;
        }
    }
}
