/*
 * Builds a declaration report as an object tree of the Schems11 types from several binding sources
 * and writes it to an XML file. CreateXML stores the DeclarationData, loads the organization row,
 * and assembles the root object by calling the helpers for the form header, the supplier and
 * producer directories, the organization's details and licenses, and per-object turnover. The
 * turnover part nests deeply: each object has codes, each code has producers, and each producer
 * has movement rows and suppliers, and each supplier has one product row. The helpers share two
 * kinds of state held in DeclarationData: the filters on its binding sources, which each level
 * rewrites before reading, and running counters that number the ПN elements across the whole
 * document. CreateXML must run first, because every other method reads the DeclarationData field
 * it sets.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using static PelvoZa.Schems11;

namespace PelvoZa
{
    /// <summary>
    /// The helpers rewrite the filters on DeclarationData's binding sources and advance its
    /// counters, so two builds over the same DeclarationData must not overlap.
    /// </summary>
    public class Methods11
    {
        /// <summary>
        /// Null until CreateXML assigns it, so a public helper called first throws
        /// NullReferenceException on its first access.
        /// </summary>
        private DeclarationData DeclarationData;


        /// <summary>
        /// Holds the organization's rows; CreateXML filters it to a single row, and GetLicorg11
        /// later reads its Current row under that filter.
        /// </summary>
        BindingSource BsOrgData = new BindingSource();


        public void CreateXML(DeclarationData DeclarationData)
        {

            // Assigned before anything else because every helper reached from the initializer
            // below reads DeclarationData through this field.
            this.DeclarationData = DeclarationData;

            // The organization data comes from DataBaseAlkoDeklManager by OrgID. The filter
            // applied below selects the row whose ObjectID is 0.
            BsOrgData.DataSource = DataBaseAlkoDeklManager.GetOrgData(DeclarationData.OrgID);

            BsOrgData.RemoveFilter();
            BsOrgData.Filter = "ObjectID = 0";
            // Current is null if no row has ObjectID 0, and then the first indexer call on dr
            // throws. dr supplies the Director and Accountant names, split on spaces: "A B C"
            // gives surname A, first name B and patronymic C, "A B" leaves the patronymic empty,
            // and words past the third are dropped. The Address is split on '^' and needs at least
            // ten segments, or the indexing throws IndexOutOfRangeException.
            DataRowView dr = (DataRowView)BsOrgData.Current; 

            // FirstOrDefault gives null when no organization has this ID, and the later reads of
            // Organization.Email and its other members then throw NullReferenceException.
            Organization_v3 Organization = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == Convert.ToInt32(dr["OrganizationID"].ToString()));




            // Object initializers run in textual order, so the helpers are called in this
            // sequence: GetItemKor11, GetSuppliers11, GetProducers11, GetItemDeyatelnost11,
            // GetRekvOrg11, then GetObiemOborot11 last. The order matters. GetProducers11 reads
            // BsProducers before the turnover part removes its filter. GetLicorg11 still sees
            // BsOrgData filtered to the ObjectID 0 row. The ПN counters only start advancing in
            // the final turnover step.
            Файл Файл = new Файл
            {
                ВерсФорм = ФайлВерсФорм.Item431,
                ДатаДок = DateTime.Now.ToString("dd.MM.yyyy"),
                НаимПрог = "TeltaRex Commerce " + CurrentSettings_v2.SoftwareVersion,
                ФормаОтч = new ФайлФормаОтч
                {
                    ГодПериодОтч = DeclarationData.GodPeriod,
                    НомФорм = ФайлФормаОтчНомФорм.Item11,
                    ПризПериодОтч = (ФайлФормаОтчПризПериодОтч)DeclarationData.Kvartal,
                    Item = GetItemKor11()
                },
                Справочники = new ФайлСправочники
                {
                    Поставщики = GetSuppliers11(),
                    ПроизводителиИмпортеры = GetProducers11()
                },
                Документ = new ФайлДокумент
                {
                    Организация = new ФайлДокументОрганизация
                    {
                        Деятельность =new ФайлДокументОрганизацияДеятельность
                        {
                             Item = GetItemDeyatelnost11(),
                        },
                        ОтветЛицо = new ФайлДокументОрганизацияОтветЛицо
                        {
                            Руководитель = new ФайлДокументОрганизацияОтветЛицоРуководитель
                            {
                                Фамилия = dr["Director"].ToString().Split(' ')[0],
                                Имя = dr["Director"].ToString().Split(' ').Length > 1 ? dr["Director"].ToString().Split(' ')[1] : string.Empty,
                                Отчество = dr["Director"].ToString().Split(' ').Length > 2 ? dr["Director"].ToString().Split(' ')[2] : string.Empty
                            },
                            Главбух = new ОтветЛицо
                            {
                                Фамилия = dr["Accountant"].ToString().Split(' ')[0],
                                Имя = dr["Accountant"].ToString().Split(' ').Length > 1 ? dr["Accountant"].ToString().Split(' ')[1] : string.Empty,
                                Отчество = dr["Accountant"].ToString().Split(' ').Length > 2 ? dr["Accountant"].ToString().Split(' ')[2] : string.Empty
                            }
                        },
                        Реквизиты = new ФайлДокументОрганизацияРеквизиты()
                        {
                            EmailОтпр = Organization.Email,
                            АдрОрг = new АдрТип()
                            {
                                КодСтраны = "643",
                                КодРегион = dr["Address"].ToString().Split('^')[0],
                                Индекс = dr["Address"].ToString().Split('^')[1],
                                Район = dr["Address"].ToString().Split('^')[2],
                                Город = dr["Address"].ToString().Split('^')[3],
                                НаселПункт = dr["Address"].ToString().Split('^')[4],
                                Улица = dr["Address"].ToString().Split('^')[5],
                                Дом = dr["Address"].ToString().Split('^')[6],
                                Корпус = dr["Address"].ToString().Split('^')[7],
                                Кварт = dr["Address"].ToString().Split('^')[8],
                                Литера = dr["Address"].ToString().Split('^')[9]
                            },
                            Наим = Organization.DisplayName,
                            ТелОрг = Organization.Phone,
                            Item = GetRekvOrg11(Organization.IdentityNumber,Organization.TaxNumber)
                        }
                        

                    },
                    ОбъемОборота = GetObiemOborot11()
                }
            };

            using
                (FileStream fileStream = new FileStream(DeclarationData.FileName, FileMode.Create, FileAccess.Write))
            {
                // The serializer is built for the root Файл type and covers the whole nested tree
                // assigned above.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(PelvoZa.Schems11.Файл));
                // Tab indentation with the windows-1251 code page. XmlWriter declares this
                // encoding in the XML header and encodes the Cyrillic element names and values
                // with it.
                XmlWriterSettings settings = new XmlWriterSettings()
                {
                    Indent = true,
                    IndentChars = "\t",
                    Encoding = System.Text.Encoding.GetEncoding("windows-1251")
                };
                // The writer writes into fileStream, and FileMode.Create has already truncated any
                // existing file at DeclarationData.FileName.
                XmlWriter xmlWriter = XmlWriter.Create(fileStream, settings);
                xmlSerializer.Serialize(xmlWriter, Файл);
            }


        }

        /// <summary>
        /// Produces one turnover entry per row that BsObjectsAlko exposes, in its current order and
        /// filter. Each row's Address must have at least ten '^'-separated segments.
        /// </summary>
        public ФайлДокументОбъемОборота[] GetObiemOborot11()
        {
            List<ФайлДокументОбъемОборота> Object = new List<ФайлДокументОбъемОборота>();

            foreach (DataRowView dr in DeclarationData.BsObjectsAlko)
            {

                // Receives GetOborot11's out value, which is true when at least one code produced
                // an entry for this object.
                bool Nal = false;
                ФайлДокументОбъемОборота Item = new ФайлДокументОбъемОборота
                {
                    АдрОрг = new АдрТип()
                    {
                        КодСтраны = "643",
                        КодРегион = dr["Address"].ToString().Split('^')[0],
                        Индекс = dr["Address"].ToString().Split('^')[1],
                        Район = dr["Address"].ToString().Split('^')[2],
                        Город = dr["Address"].ToString().Split('^')[3],
                        НаселПункт = dr["Address"].ToString().Split('^')[4],
                        Улица = dr["Address"].ToString().Split('^')[5],
                        Дом = dr["Address"].ToString().Split('^')[6],
                        Корпус = dr["Address"].ToString().Split('^')[7],
                        Кварт = dr["Address"].ToString().Split('^')[8],
                        Литера = dr["Address"].ToString().Split('^')[9]
                    },
                    Наим = dr["DisplayName"].ToString(),
                    Оборот = GetOborot11(Convert.ToInt32(dr["id"]), out Nal),
                    НаличиеОборота = Nal
                };
                // КППЮЛ is left null when the object's KPP is blank.
                if (!string.IsNullOrWhiteSpace(dr["KPP"].ToString()))
                {
                    Item.КППЮЛ = dr["KPP"].ToString();
                }
                Item.НаличиеОборота = Nal;
                // With NullDekl set, every object is reported with no turnover and its flag set to
                // false, whatever GetOborot11 found.
                if (DeclarationData.NullDekl)
                {
                    Item.НаличиеОборота = false;
                    Item.Оборот = null;
                }
                Object.Add(Item);
            }
            return Object.ToArray();
        }

        /// <summary>
        /// Tries every value of the code enum for one object and keeps a code only if some producer
        /// has supplier data for it. Each kept code takes the current OborotPN value.
        /// </summary>
        private ФайлДокументОбъемОборотаОборот[] GetOborot11(int ObjectID,out bool NalOborot)
        {
            List<ФайлДокументОбъемОборотаОборот> Obgect = new List<ФайлДокументОбъемОборотаОборот>();
            // The enum's integer value is passed as CodeAP, so it must match the CodeAP values
            // stored in the purchase and operation tables.
            foreach (ФайлДокументОбъемОборотаОборотП000000000003 APType in Enum.GetValues(typeof(ФайлДокументОбъемОборотаОборотП000000000003)))
            {
                ФайлДокументОбъемОборотаОборот Item = new ФайлДокументОбъемОборотаОборот()
                {
                    П000000000003 = APType,
                    ПN = DeclarationData.OborotPN,
                    СведПроизвИмпорт = GetSvedProizvImport11((int)APType, ObjectID)
                    
                };
                // The counter advances only for kept codes, so the numbers stay consecutive. For
                // example, with OborotPN at 1 and data only for the first and third codes, those
                // codes get 1 and 2, and OborotPN ends at 3.
                if (Item.СведПроизвИмпорт.Length > 0)
                {
                    DeclarationData.OborotPN++;
                    Obgect.Add(Item);
                }

            }
         
            // The flag reflects whether the returned array is empty; the array itself is never
            // null.
            if (Obgect.Count == 0)
            NalOborot = false;
            else 
                NalOborot = true;
            return Obgect.ToArray();
        }

        /// <summary>
        /// For one code and object, builds an entry per producer that has at least one matching
        /// purchase, collecting its movement rows and suppliers.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпорт[] GetSvedProizvImport11(int CodeAP, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпорт> Objects = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпорт>();
            DeclarationData.BsPurchase.Filter = string.Format("CodeAP = {0} AND ObID = {1}", CodeAP.ToString(), ObjectID);
            // The producer filter is cleared so that every producer is tried for each code and
            // object pair.
            DeclarationData.BsProducers.RemoveFilter();

            foreach (DataRowView Dr in DeclarationData.BsProducers)
            {

                // PID identifies the producer both in the movement filter and in the purchase
                // filter below.
                int ProdID = Convert.ToInt32(Dr["PID"]);
                ФайлДокументОбъемОборотаОборотСведПроизвИмпорт Item = new ФайлДокументОбъемОборотаОборотСведПроизвИмпорт
                {
                    ПN = DeclarationData.SvedProizvImportPN,
                    ИдПроизвИмп = ProdID,
                    Движение = GetDvij11(CodeAP, ProdID, ObjectID),
                    Поставщик = GetPost11(CodeAP, ProdID, ObjectID)
                    
                };
               // GetPost11 returns null when there are no matching purchases, so this test drops
               // producers without suppliers. SvedProizvImportPN advances only for kept entries.
               if (Item.Поставщик != null && Item.Поставщик.Length > 0)
               {
                 
                   DeclarationData.SvedProizvImportPN++;
                   Objects.Add(Item);
               }

            }
            return Objects.ToArray();
        }

        /// <summary>
        /// Builds one movement element per operation row matching the code, producer and object.
        /// Each element consumes one DvijPN number.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение[] GetDvij11(int CodeAP ,int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение> Objects = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение>();
            // The filter is cleared and then reset on each call, because the same binding source
            // is reused for every producer and object.
            DeclarationData.Bsoperations.RemoveFilter();
            DeclarationData.Bsoperations.Filter = string.Format("CodeAP = {0} AND  PID = {1} AND ObID = {2}", CodeAP , ProdID , ObjectID);
            foreach (DataRowView dr in DeclarationData.Bsoperations)
            {
                // Several fields are derived from the same columns. The sign of op4DAL decides
                // where it goes: a positive value goes into П100000000012 and П100000000014, and a
                // negative one adds its absolute value to П100000000016 and П100000000019. For
                // example, with op1DAL=10, op7DAL=1, op34DAL=2 and op4DAL=3, П100000000014 is 16.
                // With op4DAL=-5 and op3DAL=2, П100000000012 is 0 and П100000000016 is 7. Fields 8
                // and 10 both carry op1DAL, and fields 7 and 9 are always zero.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение Item = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение
                {
                    ПN = DeclarationData.DvijPN,
                    П100000000006 = Convert.ToDecimal(dr["PrevDal"]),
                    П100000000007=0,
                    П100000000008 = Convert.ToDecimal(dr["op1DAL"]),
                    П100000000009 = .0M,
                    П100000000010 = Convert.ToDecimal(dr["op1DAL"]),
                    П100000000011 = Convert.ToDecimal(dr["op34DAL"]),
                    П100000000012 = Convert.ToDecimal(dr["op4DAL"]) > 0 ? Convert.ToDecimal(dr["op4DAL"]) : 0,
                    П100000000013 = Convert.ToDecimal(dr["op7DAL"]),
                    П100000000014 = Convert.ToDecimal(dr["op1DAL"]) + Convert.ToDecimal(dr["op7DAL"]) + Convert.ToDecimal(dr["op34DAL"]) +
                    (Convert.ToDecimal(dr["op4DAL"]) > 0 ? Convert.ToDecimal(dr["op4DAL"]) : 0),
                    П100000000015 = Convert.ToDecimal(dr["op2DAL"]),
                    П100000000016 = Convert.ToDecimal(dr["op3DAL"]) + (Convert.ToDecimal(dr["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(dr["op4DAL"])) : 0),
                    П100000000017 = Convert.ToDecimal(dr["op39DAL"]),
                    П100000000018 = Convert.ToDecimal(dr["op8DAL"]),
                    П100000000019 = Convert.ToDecimal(dr["op2DAL"]) + Convert.ToDecimal(dr["op8DAL"]) + Convert.ToDecimal(dr["op39DAL"]) +
                    (Convert.ToDecimal(dr["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(dr["op4DAL"])) : 0) + Convert.ToDecimal(dr["op3DAL"]),
                    П100000000020 = Convert.ToDecimal(dr["postDAL"])
                };
                Objects.Add(Item);
                DeclarationData.DvijPN++;

            }
            return Objects.ToArray();
        }

        /// <summary>
        /// Returns one supplier element per purchase row matching the producer, object and code
        /// with Opertype 1, or null when there is none. The caller relies on that null.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик[] GetPost11(int CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик> Objects = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик>();
            DeclarationData.BsPurchase.RemoveFilter();

            DeclarationData.BsPurchase.Filter = "CodeAP = " + CodeAP.ToString();
            // The final filter combines all four conditions and replaces the filter set on the
            // line above.
            DeclarationData.BsPurchase.Filter = String.Format(String.Format("ProdID = {0} AND ObID = {1} AND CodeAP = {2} AND Opertype = 1", ProdID, ObjectID, CodeAP));
            // Count reflects the filter just applied, so null means no matching purchase rows.
            if (DeclarationData.BsPurchase.Count == 0)
                return null;
            // A fallback license ID for rows with a blank LicID. It is post-incremented, so within
            // one call such rows get 0, 1, 2 and so on.
            int LicID = 0;
            foreach (DataRowView Dr in DeclarationData.BsPurchase)
            {
                // The direct (int) casts unbox the cell values, so the LicID and PurchID columns
                // must hold Int32 values. Any other type throws InvalidCastException.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик Item = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик
                {
                    ИдЛицензии = (!string.IsNullOrWhiteSpace(Dr["LicID"].ToString())) ? (int)Dr["LicID"] : LicID++,
                    ИдЛицензииSpecified = true,
                    ИдПоставщика = (int)Dr["PurchID"],
                    ПN = DeclarationData.PostPN,
                    Продукция = PostProduction11(Dr)
                };
                Objects.Add(Item);
                DeclarationData.PostPN++;
            }
            return Objects.ToArray();
        }

        /// <summary>
        /// Wraps the purchase row's date, numbers and quantity in a one-element product array.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция[] PostProduction11(DataRowView Dr)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция> Objects = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция>();
            // A blank purchase date becomes today's date. Otherwise Convert.ToDateTime parses it
            // using the current culture.
            ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция Item = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция
            {
                П200000000013 = string.IsNullOrWhiteSpace(Dr["PurcDate"].ToString()) ? DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(Dr["PurcDate"]).ToString("dd.MM.yyyy"),
                П200000000014 = Dr["PurchNumb"].ToString(),
                П200000000015 = Dr["DocNumber"].ToString(),
                П200000000016 = Convert.ToDecimal(Dr["Quantity"])
            };
            Objects.Add(Item);
            return Objects.ToArray();
        }



        /// <summary>
        /// A blank KPP selects the ФЛ requisites, which carry only the INN. Any other value selects
        /// the ЮЛ variant, which carries both values.
        /// </summary>
        public object GetRekvOrg11(string INN,string KPP)
        {
            object Rekvizit;

            if (string.IsNullOrWhiteSpace(KPP))
            {
                Rekvizit = new ФайлДокументОрганизацияРеквизитыФЛ
                {
                    ИННФЛ = INN
                };
            }
            else
            {
                Rekvizit = new ФайлДокументОрганизацияРеквизитыЮЛ
                {
                    ИННЮЛ = INN,
                    КППЮЛ = KPP
                };
            }
            return Rekvizit;
        }

        /// <summary>
        /// The activity is always reported as the licensed variant, with the organization's
        /// licenses from GetLicorg11.
        /// </summary>
        public object GetItemDeyatelnost11()
        {

            return new ФайлДокументОрганизацияДеятельностьЛицензируемая
            {
                Лицензия = GetLicorg11()
            };
        }

        /// <summary>
        /// Always returns exactly one license, built from the organization row's License field.
        /// </summary>
        private ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия[] GetLicorg11()
        {
            List<ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия> Object = new List<ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия>();
            // This reads BsOrgData.Current, so it depends on CreateXML having loaded the data and
            // set the ObjectID 0 filter first.
            string[] LicArr = ((DataRowView)BsOrgData.Current)["License"].ToString().Split('^');
            // A License value with fewer than six '^' segments, blank ones included, yields a
            // license with fixed text and both dates set to today.
            if (LicArr.Length < 6)
            {

                ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия Item = new ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия
                {
                    ВидДеят = ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят.Item06,
                    ДатаНачЛиц = DateTime.Now.ToString("dd.MM.yyyy"),
                    ДатаОконЛиц = DateTime.Now.ToString("dd.MM.yyyy"),
                    СерНомЛиц = string.Format("{0} {1}", "Пусто", "пусто")

                };

                Object.Add(Item);

            }
            else
            {
                // Segments 0 and 1 are joined with a space to form the series and number, and
                // segments 2 and 3 are the start and end dates. Blank date segments make
                // Convert.ToDateTime throw.
                ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия Item = new ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия
                {
                    ВидДеят = ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят.Item06,
                    ДатаНачЛиц = Convert.ToDateTime(LicArr[2]).ToString("dd.MM.yyyy"),
                    ДатаОконЛиц = Convert.ToDateTime(LicArr[3]).ToString("dd.MM.yyyy"),
                    СерНомЛиц = string.Format("{0} {1}", LicArr[0], LicArr[1])

                };
                Object.Add(Item);
            }
            return Object.ToArray();
        }

        /// <summary>
        /// Builds one directory entry per row that BsSuppliers exposes. The legal form comes from
        /// GetTypeSuppl11 and the license from GetLicenseSuppl11.
        /// </summary>
        public ФайлСправочникиПоставщики[] GetSuppliers11()
        {
            List<ФайлСправочникиПоставщики> Object = new List<ФайлСправочникиПоставщики>();

            foreach (DataRowView Dr in DeclarationData.BsSuppliers)
            {
                ФайлСправочникиПоставщики Item = new ФайлСправочникиПоставщики
                {
                    ИдПостав = Convert.ToInt32(Dr["PID"]),
                    П000000000007 = Dr["Partner"].ToString(),
                    Item = GetTypeSuppl11(Dr),
                    Лицензии = GetLicenseSuppl11(Dr)
                };
                Object.Add(Item);

            }
            return Object.ToArray();
        }

        /// <summary>
        /// Lists the rows BsProducers exposes under its filter at call time. CreateXML calls this
        /// before GetSvedProizvImport11 clears that filter.
        /// </summary>
        public ФайлСправочникиПроизводителиИмпортеры[] GetProducers11()
        {
            List<ФайлСправочникиПроизводителиИмпортеры> Object = new List<ФайлСправочникиПроизводителиИмпортеры>();
            foreach (DataRowView dr in DeclarationData.BsProducers)
            {
                ФайлСправочникиПроизводителиИмпортеры Item = new ФайлСправочникиПроизводителиИмпортеры
                {
                    ИДПроизвИмп = Convert.ToInt32(dr["PID"]),
                    П000000000004 = dr["Partner"].ToString(),
                    П000000000005 = dr["INN"].ToString(),
                    П000000000006 = dr["KPP"].ToString()
                };
                Object.Add(Item);
            }


            return Object.ToArray();
        }

        /// <summary>
        /// Always returns one license for the supplier row. Convert.ToInt32 on a DBNull LicID
        /// throws, unlike the fallback in GetPost11.
        /// </summary>
        private ФайлСправочникиПоставщикиЛицензии[] GetLicenseSuppl11(DataRowView Dr)
        {
            string[] LicArr = Dr["License"].ToString().Split('^');
            List<ФайлСправочникиПоставщикиЛицензии> Object = new List<ФайлСправочникиПоставщикиЛицензии>();
            // With fewer than six segments, fixed text fills the license fields and both dates
            // become today.
            if (LicArr.Length < 6)
            {
                ФайлСправочникиПоставщикиЛицензии Item = new ФайлСправочникиПоставщикиЛицензии
                {
                    Лицензия = new ФайлСправочникиПоставщикиЛицензииЛицензия
                    {
                        ИдЛицензии = Convert.ToInt32(Dr["LicID"]),
                        П000000000011 = string.Format("{0},{0}", "Пусто"),
                        П000000000012 = DateTime.Now.ToString("dd.MM.yyyy"),
                        П000000000013 = DateTime.Now.ToString("dd.MM.yyyy"),
                        П000000000014 = "Пусто"
                    }
                };
                Object.Add(Item);
            }
            else
            {
                // Segments 0 and 1 are joined with a comma and segment 5 is copied as is. Blank
                // date segments fall back to today, and the others are parsed in the current
                // culture.
                ФайлСправочникиПоставщикиЛицензии Item = new ФайлСправочникиПоставщикиЛицензии
                {
                    Лицензия = new ФайлСправочникиПоставщикиЛицензииЛицензия
                    {
                        ИдЛицензии = Convert.ToInt32(Dr["LicID"]),
                        П000000000011 = string.Format("{0},{1}", LicArr[0], LicArr[1]),
                        П000000000012 = string.IsNullOrWhiteSpace(LicArr[2]) ? DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(LicArr[2]).ToString("dd.MM.yyyy"),
                        П000000000013 = string.IsNullOrWhiteSpace(LicArr[3]) ? DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(LicArr[3]).ToString("dd.MM.yyyy"),
                        П000000000014 = LicArr[5]
                    }
                };
                Object.Add(Item);

            }

            return Object.ToArray();
        }

        /// <summary>
        /// Korrekt chooses a corrective form carrying KorrektNumber. Otherwise an empty
        /// primary-form marker is returned.
        /// </summary>
        public object GetItemKor11()
        {
            if (DeclarationData.Korrekt)
            {
                return new ФайлФормаОтчКорректирующая
                {
                    НомерКорр = DeclarationData.KorrektNumber,
                };
            }
            else
            {
                return new ФайлФормаОтчПервичная();

            }
        }

        /// <summary>
        /// The same KPP rule as GetRekvOrg11: a non-blank KPP gives the ЮЛ variant with INN and
        /// KPP, and a blank one gives ФЛ with the INN only.
        /// </summary>
        private object GetTypeSuppl11(DataRowView Dr)
        {

            object Type;
            if (!string.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
            {
                Type = new ФайлСправочникиПоставщикиЮЛ
                {
                    П000000000009 = Dr["INN"].ToString(),
                    П000000000010 = Dr["KPP"].ToString()
                };
            }
            else
            {
                Type = new ФайлСправочникиПоставщикиФЛ
                {
                    П000000000009 = Dr["INN"].ToString()
                };
            }
            return Type;
        }
    }
}
