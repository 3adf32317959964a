/*
 * Builds a declaration report as a windows-1251 XML file. It fills the Schems08 Файл object graph
 * from an organization row and from the binding sources held in DeclarationData, then serializes
 * it with XmlSerializer. CreateXML is the entry point: it stores DeclarationData in a field that
 * every other method reads, then builds the supplier and producer reference lists, the
 * organization block and the per-object turnover tree. That tree is built depth first:
 * GetObiemOborot per object, GetOborot per code, GetSvedProizvImport per producer, then GetDvij
 * and GetPost, which calls PostProduction and PostProductionReturn. These steps share state
 * through filters set on common BindingSources and through running sequence counters on
 * DeclarationData, so the call order decides both which rows are seen and which numbers are
 * written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using PelvoZa.Schems08;

namespace PelvoZa
{
    public class Methods08
    {
        /// <summary>
        /// Holds the organization rows returned for the declaration's OrgID and is used only inside
        /// CreateXML to pick one row through a filter.
        /// </summary>
        private BindingSource BsOrgData = new BindingSource();
        /// <summary>
        /// Assigned at the start of CreateXML. Every helper, including the public ones,
        /// dereferences it, so they work only after CreateXML has set it.
        /// </summary>
        DeclarationData DeclarationData;

        public void CreateXML(DeclarationData DeclarationData)
        {

            this.DeclarationData = DeclarationData;
            BsOrgData.DataSource = DataBaseAlkoDeklManager.GetOrgData(DeclarationData.OrgID);
            BsOrgData.RemoveFilter();
            // Keeps only rows whose ObjectID is 0. Current then returns the row at the current
            // position of that view, and it is null if nothing matches, so the first column read
            // below would throw.
            BsOrgData.Filter = "ObjectID = 0";
            // dr supplies Director and Accountant, each split on single spaces into surname, first
            // name and patronymic; a two-word value such as "A B" leaves the patronymic empty.
            // Address is split on '^' and indexes 0 to 9 are read, so a value with fewer than ten
            // parts throws IndexOutOfRangeException.
            DataRowView dr = (DataRowView)BsOrgData.Current;
            // OrganizationID must parse as a UInt32. FirstOrDefault yields null when no
            // organization has that ID, and the later reads of Phone, Email, DisplayName and the
            // tax numbers would then throw.
            LormeVan.BusinesLogic.Organization_v3 Org = LormeVan.BusinesLogic.TeltaRexData.Organizations.FirstOrDefault(o => o.ID == Convert.ToUInt32(dr["OrganizationID"].ToString()));
            //Файл Версии 4.х
            Schems08.Файл Файл = new Schems08.Файл
            {
                ВерсФорм = ФайлВерсФорм.Item44,
                ДатаДок = DateTime.Now.ToString("dd.MM.yyyy"),
                НаимПрог = "TeltaRex Commerce " + Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                ФормаОтч = new ФайлФормаОтч
                {
                    ГодПериодОтч = DeclarationData.GodPeriod,
                    НомФорм = ФайлФормаОтчНомФорм.Item38,
                    ПризПериодОтч = (ФайлФормаОтчПризПериодОтч)DeclarationData.Kvartal,
                    Item = GetItemKor()

                },
                //Идет первым

                Справочники = new ФайлСправочники
                {
                    Поставщики = GetSuppliers(),
                    ПроизводителиИмпортеры = GetProducers()
                }
            };
            //Идет вторым
            Файл.Документ = new ФайлДокумент
            {
                Организация = new ФайлДокументОрганизация
                {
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
                    Реквизиты = new ФайлДокументОрганизацияРеквизиты
                    {
                        ТелОрг = Org.Phone,
                        EmailОтпр = Org.Email,
                        АдрОрг = new АдрТип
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
                        Наим = Org.DisplayName,

                        //Идет Первым

                        Item = GetRekvOrg(Org.IdentityNumber, Org.TaxNumber)

                    },
                    //Идет вторым
                    ОбъемОборота = GetObiemOborot()
                }
            };
            // Справочники is created inside the Файл initializer before Документ is assigned, so
            // GetSuppliers and GetProducers run before the turnover tree and its counters.
            XmlSerializer xs = new XmlSerializer(typeof(Файл));
            // FileMode.Create replaces any existing file at DeclarationData.FileName.
            using (FileStream fs = new FileStream(DeclarationData.FileName, FileMode.Create, FileAccess.Write))
            {
                // The writer indents with tabs and encodes the output as windows-1251, which is
                // also the encoding named in the XML declaration.
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "\t",
                    Encoding = System.Text.Encoding.GetEncoding("windows-1251")
                };
                XmlWriter writer = XmlWriter.Create(fs, settings);
                xs.Serialize(writer, Файл);
            }
        }

        /// <summary>
        /// Produces one turnover entry for each row currently visible in BsObjectsAlko. Each entry
        /// carries the object's address, name, optional KPP and the code-by-code turnover from
        /// GetOborot.
        /// </summary>
        public ФайлДокументОбъемОборота[] GetObiemOborot()
        {
            List<ФайлДокументОбъемОборота> List = new List<ФайлДокументОбъемОборота>();
            foreach (DataRowView dr in DeclarationData.BsObjectsAlko)
            {
                bool nas = true;
                // The address follows the same rule as the organization address: ten '^'-separated
                // parts with country code fixed to "643".
                ФайлДокументОбъемОборота ОбъемОборота = new ФайлДокументОбъемОборота
                {
                    АдрОрг = new АдрТип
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
                    Оборот = GetOborot(Convert.ToInt32(dr["id"]), out nas)

                };

                // КППЮЛ is only set when the row's KPP is not blank; otherwise the property keeps
                // its default.
                if (!String.IsNullOrWhiteSpace(dr["KPP"].ToString()))
                {
                    ОбъемОборота.КППЮЛ = dr["KPP"].ToString();
                }

                // With NullDekl the turnover is still computed, so the sequence counters still
                // advance, but the array is replaced by null.
                if (DeclarationData.NullDekl)
                {
                    ОбъемОборота.Оборот = null;
                }

                List.Add(ОбъемОборота);
            }
            return List.ToArray();
        }

        /// <summary>
        /// Returns the turnover entries for one object, and NalOborot reports whether any was
        /// produced.
        /// </summary>
        private ФайлДокументОбъемОборотаОборот[] GetOborot(int ObjectID, out bool NalOborot)
        {
            List<ФайлДокументОбъемОборотаОборот> List = new List<ФайлДокументОбъемОборотаОборот>();
            // Walks every value of the code enum. The integer value of each code is the CodeAP
            // used to filter purchases and operations further down.
            foreach (ФайлДокументОбъемОборотаОборотП000000000003 Code in Enum.GetValues(typeof(ФайлДокументОбъемОборотаОборотП000000000003)))
            {
                // ПN is read from OborotPN before GetSvedProizvImport runs.
                ФайлДокументОбъемОборотаОборот Оборот = new ФайлДокументОбъемОборотаОборот
                {
                    П000000000003 = Code,
                    ПN = DeclarationData.OborotPN,
                    СведПроизвИмпортер = GetSvedProizvImport((int)Code, ObjectID)

                };


                // Codes with no producer entry are dropped and use no number. For example, if
                // OborotPN is 5 and the first code is empty, the next kept code also gets 5, and
                // only then does the counter move to 6.
                if (Оборот.СведПроизвИмпортер != null && Оборот.СведПроизвИмпортер.Length > 0)
                {
                    DeclarationData.OborotPN++;
                    List.Add(Оборот);
                }

            }
            // NalOborot is true exactly when at least one code was kept.
            if (List.Count == 0)
            {
                NalOborot = false;
            }
            else
            {
                NalOborot = true;
            }

            return List.ToArray();
        }

        /// <summary>
        /// Builds the producer entries for one code and one object, keeping only producers that
        /// have at least one supplier with matching purchases.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортер[] GetSvedProizvImport(int CodeAP, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер> List = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер>();
            DeclarationData.BsPurchase.Filter = String.Format("CodeAP = {0} AND ObID = {1}", CodeAP.ToString(), ObjectID);

            // Clears any producer filter so every producer is tried for every code and object.
            DeclarationData.BsProducers.RemoveFilter();

            foreach (DataRowView dr in DeclarationData.BsProducers)
            {
                int pID = Convert.ToInt32(dr["PID"]);

                // ПN is taken from SvedProizvImportPN before GetDvij and GetPost run; those
                // methods advance only their own counters.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортер СведПроизвИмпортер = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортер
                {
                    ПN = DeclarationData.SvedProizvImportPN,
                    ИдПроизвИмп = pID,
                    Движение = GetDvij(CodeAP, pID, ObjectID),
                    Поставщик = GetPost(CodeAP, pID, ObjectID)

                };

                // A producer with movements but no supplier entry is still dropped, and its number
                // is reused by the next kept producer.
                if (СведПроизвИмпортер.Поставщик != null && СведПроизвИмпортер.Поставщик.Length > 0)
                {
                    DeclarationData.SvedProizvImportPN++;
                    List.Add(СведПроизвИмпортер);
                }
            }


            return List.ToArray();
        }

        /// <summary>
        /// Lists one movement per Bsoperations row that matches the code, producer and object,
        /// converting the DAL columns into the П1000000000xx fields.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение[] GetDvij(int CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение> List = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение>();
            DeclarationData.Bsoperations.RemoveFilter();
            DeclarationData.Bsoperations.Filter = String.Format("CodeAP = {0} AND  PID = {1} AND ObID = {2}", CodeAP, ProdID, ObjectID);

            // Most values are rounded to five decimals and then 0.00001 is added. For example,
            // 1.234567 becomes 1.23457 and then 1.23458. П100000000007 and П100000000009 are
            // always 0, and П100000000010 repeats П100000000008 from op1DAL.
            foreach (DataRowView dr in DeclarationData.Bsoperations)
            {
                // op4DAL is split by sign. A positive value goes into П100000000012 and is added
                // to the П100000000014 total; a negative value adds its absolute value to
                // П100000000016 and П100000000019 instead. For example, with op1=10, op7=2, op34=1
                // and op4=-0.5: П100000000012 is 0, П100000000014 is 13.00001 and П100000000016 is
                // op3+0.5. П100000000016 is the one value here that gets no added 0.00001.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение Движение = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение
                {
                    ПN = DeclarationData.DvijPN,
                    П100000000006 = Math.Round(Convert.ToDecimal(dr["PrevDal"]), 5) + (decimal)0.00001,
                    П100000000007 = 0,
                    П100000000008 = Math.Round(Convert.ToDecimal(dr["op1DAL"]), 5) + (decimal)0.00001,
                    П100000000009 = 0,
                    П100000000010 = Math.Round(Convert.ToDecimal(dr["op1DAL"]), 5) + (decimal)0.00001,
                    П100000000011 = Math.Round(Convert.ToDecimal(dr["op34DAL"]), 5) + (decimal)0.00001,
                    П100000000012 = Math.Round(Convert.ToDecimal(dr["op4DAL"]), 5) > 0 ? Math.Round(Convert.ToDecimal(dr["op4DAL"]), 5) + (decimal)0.00001 : 0,
                    П100000000013 = Math.Round(Convert.ToDecimal(dr["op7DAL"]), 5) + (decimal)0.00001,
                    П100000000014 = decimal.Round(Convert.ToDecimal(dr["op1DAL"]) + Convert.ToDecimal(dr["op7DAL"]) + Convert.ToDecimal(dr["op34DAL"]), 5) + (Math.Round(Convert.ToDecimal(dr["op4DAL"]), 5) > 0 ? Math.Round(Convert.ToDecimal(dr["op4DAL"]), 5) : 0) + (decimal)0.00001,
                    П100000000015 = Math.Round(Convert.ToDecimal(dr["op2DAL"]), 5) + (decimal)0.00001,
                    П100000000016 = Math.Round(Convert.ToDecimal(dr["op3DAL"]), 5) + (Math.Round(Convert.ToDecimal(dr["op4DAL"]), 5) < 0 ? Math.Round(Math.Abs(Convert.ToDecimal(dr["op4DAL"])), 5) : 0),
                    П100000000017 = Math.Round(Convert.ToDecimal(dr["op39DAL"]), 5) + (decimal)0.00001,
                    П100000000018 = 0 + Math.Round(Convert.ToDecimal(dr["op8DAL"]), 5) + (decimal)0.00001,
                    П100000000019 = 0 + Math.Round(Convert.ToDecimal(dr["op2DAL"]) + Convert.ToDecimal(dr["op8DAL"]) + Convert.ToDecimal(dr["op39DAL"]), 5) + ((Math.Round(Convert.ToDecimal(dr["op4DAL"]), 5) < 0 ? Math.Round(Math.Abs(Convert.ToDecimal(dr["op4DAL"])), 5) : 0)) + Math.Round(Convert.ToDecimal(dr["op3DAL"]), 5) + (decimal)0.00001,
                    П100000000020 = Math.Round(Convert.ToDecimal(dr["postDAL"]), 5) + (decimal)0.00001

                };

                List.Add(Движение);
                // DvijPN advances once for every row built, after the number has been assigned.
                DeclarationData.DvijPN++;


            }

            return List.ToArray();



        }

        /// <summary>
        /// For each supplier row, narrows BsPurchase to that supplier's purchases for this
        /// producer, object and code, and emits a supplier entry only when at least one row
        /// remains.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик[] GetPost(int CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик> List = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик>();

            foreach (DataRowView dr in DeclarationData.BsSuppliers)
            {
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик Пост = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик();
                DeclarationData.BsPurchase.RemoveFilter();
                // The supplier's PID is matched against the PurchID column. Each pass overwrites
                // the previous filter, so BsPurchase keeps the last supplier's filter when the
                // loop ends.
                DeclarationData.BsPurchase.Filter = String.Format("ProdID = {0} AND ObID = {1} AND CodeAP = {2} AND PurchID = {3}", ProdID.ToString(), ObjectID, CodeAP, dr["PID"]);

                if (DeclarationData.BsPurchase.Count != 0)
                {
                    // The direct cast unboxes, so the PID column must hold Int32 values or this
                    // throws InvalidCastException.
                    Пост.ИдПоставщика = (int)dr["PID"];
                    Пост.ПN = DeclarationData.PostPN;
                    // Deliveries and returns are both read from the same filtered view and
                    // separated by OperType, so the order of these two calls does not matter.
                    Пост.Поставка = PostProduction(DeclarationData.BsPurchase);
                    Пост.Возврат = PostProductionReturn(DeclarationData.BsPurchase);
                    List.Add(Пост);
                    // PostPN advances only for suppliers that produced an entry.
                    DeclarationData.PostPN++;
                }

            }
            return List.ToArray();
        }

        /// <summary>
        /// Returns one delivery record for each row of the already filtered source whose OperType
        /// is 1. Other rows are skipped, so the result can be an empty array.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка[] PostProduction(BindingSource Bs)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка> List = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка>();
            foreach (DataRowView dr in Bs)
            {
                // The cast unboxes, so OperType must be stored as Int32.
                if ((int)dr["OperType"] == 1)
                {
                    // A blank PurcDate is replaced by today's date in dd.MM.yyyy form. Quantity
                    // gets the same five-decimal rounding plus 0.00001, and setting the Specified
                    // flag makes XmlSerializer emit the quantity element.
                    ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка Поставка = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка
                    {
                        П000000000013 = String.IsNullOrWhiteSpace(dr["PurcDate"].ToString()) ? DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(dr["PurcDate"]).ToString("dd.MM.yyyy"),
                        П000000000014 = dr["PurchNumb"].ToString(),
                        П000000000015 = dr["DocNumber"].ToString(),
                        П000000000016 = Math.Round(Convert.ToDecimal(dr["Quantity"]), 5) + (decimal)0.00001,
                        П000000000016Specified = true
                    };
                    List.Add(Поставка);
                }

            }
            return List.ToArray();
        }

        /// <summary>
        /// Mirrors PostProduction for rows whose OperType is 39 and fills return records of the
        /// same shape.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат[] PostProductionReturn(BindingSource Bs)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат> List = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат>();

            foreach (DataRowView dr in Bs)
            {
                if ((int)dr["OperType"] == 39)
                {
                    ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат Возврат = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат
                    {
                        П000000000013 = String.IsNullOrWhiteSpace(dr["PurcDate"].ToString()) ? DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(dr["PurcDate"]).ToString("dd.MM.yyyy"),
                        П000000000014 = dr["PurchNumb"].ToString(),
                        П000000000015 = dr["DocNumber"].ToString(),
                        П000000000016 = Math.Round(Convert.ToDecimal(dr["Quantity"]), 5) + (decimal)0.00001,
                        П000000000016Specified = true
                    };
                    List.Add(Возврат);
                }


            }
            return List.ToArray();

        }

        /// <summary>
        /// Метод формирует РеквизитыЮЛ/РеквизитыФЛ
        /// </summary>
        public object GetRekvOrg(string INN, string KPP)
        {
            object Org;

            // A blank or whitespace KPP selects the individual form, which carries only the INN;
            // otherwise the legal-entity form carries both INN and KPP.
            if (String.IsNullOrWhiteSpace(KPP))
            {
                Org = new ФайлДокументОрганизацияРеквизитыФЛ
                {
                    ИННФЛ = INN
                };
            }
            else
            {
                Org = new ФайлДокументОрганизацияРеквизитыЮЛ
                {
                    ИННЮЛ = INN,
                    КППЮЛ = KPP
                };

            }

            // The caller stores the result in an object-typed Item, so the runtime type chosen
            // here is what separates the two forms.
            return Org;
        }


        /// <summary>
        /// Возвращает массив Поставщиков для секции Справочники
        /// </summary>
        public ФайлСправочникиПоставщики[] GetSuppliers()
        {
            List<ФайлСправочникиПоставщики> Поставщики = new List<ФайлСправочникиПоставщики>();
            // Emits one reference entry for each supplier row currently visible, whether or not
            // that supplier has purchases in the turnover tree.
            foreach (DataRowView dr in DeclarationData.BsSuppliers)
            {
                // PID is converted with Convert.ToInt32 here, which accepts any numeric column
                // type.
                ФайлСправочникиПоставщики Поставщик = new ФайлСправочникиПоставщики
                {

                    ИдПостав = Convert.ToInt32(dr["PID"]),
                    П000000000007 = dr["Partner"].ToString(),
                    Item = GetTypeSuppl(dr)

                };

                Поставщики.Add(Поставщик);
            }
            return Поставщики.ToArray();
        }

        /// <summary>
        /// Возвращает массив Производителей и Импортёров для секции Справочники
        /// </summary>
        public ФайлСправочникиПроизводителиИмпортеры[] GetProducers()
        {
            List<ФайлСправочникиПроизводителиИмпортеры> Производители = new List<ФайлСправочникиПроизводителиИмпортеры>();
            // Emits one reference entry for each producer row visible in BsProducers at the time
            // of the call; GetSvedProizvImport clears that filter only later.
            foreach (DataRowView dr in DeclarationData.BsProducers)
            {
                ФайлСправочникиПроизводителиИмпортеры Производитель = new ФайлСправочникиПроизводителиИмпортеры
                {
                    ИДПроизвИмп = Convert.ToInt32(dr["PID"]),
                    П000000000004 = dr["Partner"].ToString(),
                    Item = GetTypeProducer(dr)

                };
                Производители.Add(Производитель);
            }
            return Производители.ToArray();
        }

        /// <summary>
        /// Метод формирует ФайлФормаОтчКорректирующая/Первичная
        /// </summary>
        public object GetItemKor()
        {
            object Item;
            // A corrective report carries KorrektNumber; otherwise an empty primary marker is
            // returned.
            if (DeclarationData.Korrekt)
            {
                Item = new ФайлФормаОтчКорректирующая
                {
                    НомерКорр = DeclarationData.KorrektNumber
                };
            }
            else
            {
                Item = new ФайлФормаОтчПервичная();
            }
            return Item;
        }

        /// <summary>
        /// Метод формирует ФайлСправочникиПоставщикиЮЛ/ФайлСправочникиПоставщикиФЛ
        /// </summary>
        private object GetTypeSuppl(DataRowView Dr)
        {
            object Suppl;
            // The same KPP rule as GetRekvOrg applies: a nonblank KPP gives the legal-entity form
            // with INN and KPP, and a blank KPP gives the individual form with INN only.
            if (!String.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
            {
                Suppl = new ФайлСправочникиПоставщикиЮЛ
                {
                    П000000000009 = Dr["INN"].ToString(),
                    П000000000010 = Dr["KPP"].ToString()
                };
            }
            else
            {
                Suppl = new ФайлСправочникиПоставщикиФЛ
                {
                    П000000000009 = Dr["INN"].ToString(),
                };
            }
            return Suppl;

        }

        /// <summary>
        /// Метод формирует ФайлСправочникиПроизводителиИмпортерыЮЛ/ФайлСправочникиПроизводителиИмпортерыФЛ
        /// </summary>
        private object GetTypeProducer(DataRowView Dr)
        {
            object Producer;
            // The producer type is chosen by the same KPP rule, with INN going to П000000000005
            // and KPP to П000000000006.
            if (!String.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
            {
                Producer = new ФайлСправочникиПроизводителиИмпортерыЮЛ
                {
                    П000000000005 = Dr["INN"].ToString(),
                    П000000000006 = Dr["KPP"].ToString()
                };
            }
            else
            {
                Producer = new ФайлСправочникиПроизводителиИмпортерыФЛ
                {
                    П000000000005 = Dr["INN"].ToString(),
                };
            }
            return Producer;

        }



    }
}
