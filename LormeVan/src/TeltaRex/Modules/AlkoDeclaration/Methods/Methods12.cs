/*
 * Builds a declaration XML document from the tables and binding sources held in a DeclarationData
 * and writes it to DeclarationData.FileName. CreateXML stores the DeclarationData in a field,
 * reads one template row and one organization row, then builds the whole object graph through
 * private helpers that all read that field. The turnover section nests per object, per enum code
 * and per producer, down to movement rows and purchase rows, each found by re-filtering a shared
 * BindingSource. Running ПN sequence numbers live on DeclarationData and advance as entries are
 * produced, so the call order decides the numbering.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems12;
using System.Xml.Serialization;
using System.Xml;

namespace LormeVan.TeltaRex.Modules.AlkoDeclaration.Methods
{
    public class Methods12
    {
        /// <summary>
        /// Both binding sources live as long as the instance. CreateXML replaces their DataSource
        /// and filter on every call, so nothing from an earlier call is reused.
        /// </summary>
        BindingSource BsOrganization = new BindingSource();
        BindingSource BsOrgData = new BindingSource();

        /// <summary>
        /// Assigned at the start of CreateXML and read by every private helper. The helpers only
        /// work after that assignment.
        /// </summary>
        DeclarationData DeclarationData;

        public Methods12()
        {

        }

        /// <summary>
        /// The template row must be read before the organization row, because its OrganizationID
        /// column builds the organization filter. The file is opened only after the full object
        /// graph is built, so an exception in any helper leaves an existing file untouched.
        /// </summary>
        public void CreateXML(DeclarationData DeclarationData)
        {
            this.DeclarationData = DeclarationData;
            //Получаем данные шаблона
            BsOrgData.DataSource = DataBaseAlkoDeklManager.GetOrgData(DeclarationData.OrgID);
            BsOrgData.RemoveFilter();
            // Current is the first row of the filtered view. If no row has ObjectID 0, Current is
            // null and the first indexer on drOrgData throws NullReferenceException.
            BsOrgData.Filter = "ObjectID = 0";
            DataRowView drOrgData = (DataRowView)BsOrgData.Current;

            //Получаем данные организации
            BusinesLogic.Organization_v2.GetOrganizations(DeclarationData.dsGlobalData);
            BsOrganization.DataSource = DeclarationData.dsGlobalData.Tables["Organizations"];
            BsOrganization.RemoveFilter();
            // The filter matches the ID column against the template row's OrganizationID. If no
            // organization matches, drOrg is null and reading its columns throws.
            BsOrganization.Filter = "ID = " + drOrgData["OrganizationID"].ToString();
            DataRowView drOrg = (DataRowView)BsOrganization.Current;

            // Director and Accountant are split on single spaces into surname, given name and
            // patronymic. "A B C" gives A, B and C, while "A" gives A and two empty strings.
            // Address must hold at least ten '^'-separated parts in fixed order; fewer throws
            // IndexOutOfRangeException. Kvartal is cast straight to the period enum.
            Файл FileXML = new Файл()
            {
                ВерсФорм = ФайлВерсФорм.Item431,
                ДатаДок = DateTime.Now.ToString("dd.MM.yyyy"),
                НаимПрог = "TeltaRex Commerce " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                ФормаОтч = new ФайлФормаОтч()
                {
                    ГодПериодОтч = DeclarationData.GodPeriod,
                    НомФорм = ФайлФормаОтчНомФорм.Item12,
                    ПризПериодОтч = (ФайлФормаОтчПризПериодОтч)DeclarationData.Kvartal,
                    Item = GetItemKor12()
                },
                Справочники = new ФайлСправочники()
                {
                    Поставщики = GetSuppliers12(),
                    ПроизводителиИмпортеры = GetProducers12()
                },
                Документ = new ФайлДокумент()
                {
                    Организация = new ФайлДокументОрганизация()
                    {
                        ОтветЛицо = new ФайлДокументОрганизацияОтветЛицо()
                        {
                            Руководитель = new ФайлДокументОрганизацияОтветЛицоРуководитель()
                            {
                                Фамилия = drOrgData["Director"].ToString().Split(' ')[0],
                                Имя = drOrgData["Director"].ToString().Split(' ').Length > 1 ? drOrgData["Director"].ToString().Split(' ')[1] : string.Empty,
                                Отчество = drOrgData["Director"].ToString().Split(' ').Length > 2 ? drOrgData["Director"].ToString().Split(' ')[2] : string.Empty
                            },
                            Главбух = new ОтветЛицо()
                            {
                                Фамилия = drOrgData["Accountant"].ToString().Split(' ')[0],
                                Имя = drOrgData["Accountant"].ToString().Split(' ').Length > 1 ? drOrgData["Accountant"].ToString().Split(' ')[1] : string.Empty,
                                Отчество = drOrgData["Accountant"].ToString().Split(' ').Length > 2 ? drOrgData["Accountant"].ToString().Split(' ')[2] : string.Empty
                            }
                        },
                        Реквизиты = new ФайлДокументОрганизацияРеквизиты()
                        {
                            EmailОтпр = drOrg["EMail"].ToString(),
                            АдрОрг = new АдрТип()
                            {
                                КодСтраны = "643",
                                КодРегион = drOrgData["Address"].ToString().Split('^')[0],
                                Индекс = drOrgData["Address"].ToString().Split('^')[1],
                                Район = drOrgData["Address"].ToString().Split('^')[2],
                                Город = drOrgData["Address"].ToString().Split('^')[3],
                                НаселПункт = drOrgData["Address"].ToString().Split('^')[4],
                                Улица = drOrgData["Address"].ToString().Split('^')[5],
                                Дом = drOrgData["Address"].ToString().Split('^')[6],
                                Корпус = drOrgData["Address"].ToString().Split('^')[7],
                                Кварт = drOrgData["Address"].ToString().Split('^')[8],
                                Литера = drOrgData["Address"].ToString().Split('^')[9]
                            },                           
                            Наим = drOrg["DisplayName"].ToString(),
                            ТелОрг = drOrg["Phone"].ToString(),
                            Item = GetRekvOrg12(drOrg["IdentityNumber"].ToString(), drOrg["TaxNumber"].ToString(), true)
                        }
                    },
                    ОбъемОборота = GetObiemOborot12()
                }
            };

            // FileMode.Create truncates an existing file or creates a new one.
            using (FileStream FS = new FileStream(DeclarationData.FileName, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer ser = new XmlSerializer(typeof(Файл));
                XmlWriterSettings SettingsXML = new XmlWriterSettings();
                SettingsXML.Indent = true;
                SettingsXML.IndentChars = "\t";
                // This encoding sets both the bytes written and the encoding named in the XML
                // declaration.
                SettingsXML.Encoding = Encoding.GetEncoding("windows-1251");
                XmlWriter Writer = XmlWriter.Create(FS, SettingsXML);
                ser.Serialize(Writer, FileXML);
            }
        }
        /// <summary>
        /// Если декла корректирующая то заполняем поля, если первичная то пуста
        /// </summary>
        /// <returns></returns>
        private Object GetItemKor12()
        {
            Object Item;
            // Korrekt true yields a correction element carrying KorrektNumber. Otherwise an empty
            // primary element is returned, so the form always carries exactly one of the two.
            if (DeclarationData.Korrekt)
            {
                Item = new ФайлФормаОтчКорректирующая()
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
        /// Получить справочник поставщиков
        /// </summary>
        /// <returns></returns>
        private ФайлСправочникиПоставщики[] GetSuppliers12()
        {
            List<ФайлСправочникиПоставщики> SuppList = new List<ФайлСправочникиПоставщики>();
            // Produces one supplier per row in the current view of BsSuppliers, in view order, so
            // any filter left on that source limits the list. PID goes through Convert.ToInt32,
            // which throws on DBNull.
            foreach (DataRowView Dr in DeclarationData.BsSuppliers)
            {
                ФайлСправочникиПоставщики Supll = new ФайлСправочникиПоставщики()
                {
                    ИдПостав = System.Convert.ToInt32(Dr["PID"]),
                    П000000000007 = Dr["Partner"].ToString(),
                    Item = GetTypeSuppl12(Dr)
                };
                SuppList.Add(Supll);
            }
            return SuppList.ToArray();
        }
        /// <summary>
        /// Тип поставщика (Юр.лицо или физ.лицо)
        /// </summary>
        /// <returns></returns>
        private Object GetTypeSuppl12(DataRowView Dr)
        {
            Object TypePost;
            // A KPP that is null, empty or whitespace selects the individual type with INN only.
            // Any other value selects the legal-entity type with INN and KPP.
            if (!string.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
            {
                TypePost = new ФайлСправочникиПоставщикиЮЛ()
                {
                    П000000000009 = Dr["INN"].ToString(),
                    П000000000010 = Dr["KPP"].ToString()
                };
            }
            else
            {
                TypePost = new ФайлСправочникиПоставщикиФЛ()
                {
                    П000000000009 = Dr["INN"].ToString()
                };
            }
            return TypePost;
        }
        /// <summary>
        /// Получить справочник Производителей или импортеров
        /// </summary>
        /// <returns></returns>
        private ФайлСправочникиПроизводителиИмпортеры[] GetProducers12()
        {
            List<ФайлСправочникиПроизводителиИмпортеры> PropusherList = new List<ФайлСправочникиПроизводителиИмпортеры>();
            // GetSvedProizvImport12 walks the same BsProducers view and reuses the same PID. Every
            // ИдПроизвИмп in the turnover section therefore matches an ИДПроизвИмп in this list.
            foreach(DataRowView Dr in DeclarationData.BsProducers)
            {
                ФайлСправочникиПроизводителиИмпортеры Propsher = new ФайлСправочникиПроизводителиИмпортеры()
                {
                    ИДПроизвИмп = System.Convert.ToInt32(Dr["PID"]),
                    П000000000004 = Dr["Partner"].ToString(),
                    Item = GetRekvOrg12(Dr["INN"].ToString(), Dr["KPP"].ToString(), false)
                };
                PropusherList.Add(Propsher);
            }
            return PropusherList.ToArray();
        }
        /// <summary>
        /// Реквизиты организации или он крепится к справочнику RekvSup - В справочнике
        /// </summary>
        /// <param name="INN"></param>
        /// <param name="KPP"></param>
        /// <param name="boolOrg">если boolOrg[true] значит входим в состав ФайлДокументОрганизация,
        /// если boolOrg[false] значит входим в состав ФайлСправочникиПроизводителиИмпортеры</param>
        /// <returns></returns>
        private Object GetRekvOrg12(string INN, string KPP, bool boolOrg = true)
        {
            Object RekvOrg = null;
            // The KPP rule is the same as in GetTypeSuppl12: blank means individual, anything else
            // means legal entity. boolOrg only picks which pair of schema types is built. Every
            // branch assigns RekvOrg, so the null initializer is never returned.
            if(boolOrg)
            {
                if (string.IsNullOrWhiteSpace(KPP))
                {
                    RekvOrg = new ФайлДокументОрганизацияРеквизитыФЛ()
                    {
                        ИННФЛ = INN
                    };
                }
                else
                {
                    RekvOrg = new ФайлДокументОрганизацияРеквизитыЮЛ()
                    {
                        ИННЮЛ = INN,
                        КППЮЛ = KPP
                    };
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(KPP))
                {
                    RekvOrg = new ФайлСправочникиПроизводителиИмпортерыФЛ()
                    {
                        П000000000005 = INN
                    };
                }
                else
                {
                    RekvOrg = new ФайлСправочникиПроизводителиИмпортерыЮЛ()
                    {
                        П000000000005 = INN,
                        П000000000006 = KPP
                    };
                }
            }
            return RekvOrg;
        }
        /// <summary>
        /// Получить ОбъемОборот
        /// </summary>
        /// <returns></returns>
        private ФайлДокументОбъемОборота[] GetObiemOborot12()
        {
            List<ФайлДокументОбъемОборота> OborotList = new List<ФайлДокументОбъемОборота>();
            // Produces one turnover block per row of BsObjectsAlko. The row's id column is the
            // ObjectID that filters movements and purchases further down.
            foreach(DataRowView Dr in DeclarationData.BsObjectsAlko)
            {
                // The starting value is always replaced, because GetOborot12 assigns its out
                // parameter before returning.
                bool NalOborot = true;
                ФайлДокументОбъемОборота Oborot = new ФайлДокументОбъемОборота()
                {
                    АдрОрг = new АдрТип()
                    {
                        КодСтраны = "643",
                        КодРегион = Dr["Address"].ToString().Split('^')[0],
                        Индекс = Dr["Address"].ToString().Split('^')[1],
                        Район = Dr["Address"].ToString().Split('^')[2],
                        Город = Dr["Address"].ToString().Split('^')[3],
                        НаселПункт = Dr["Address"].ToString().Split('^')[4],
                        Улица = Dr["Address"].ToString().Split('^')[5],
                        Дом = Dr["Address"].ToString().Split('^')[6],
                        Корпус = Dr["Address"].ToString().Split('^')[7],
                        Кварт = Dr["Address"].ToString().Split('^')[8],
                        Литера = Dr["Address"].ToString().Split('^')[9]
                    },
                    Наим = Dr["DisplayName"].ToString(),
                    Оборот = GetOborot12(System.Convert.ToInt32(Dr["id"]), out NalOborot),
                    НаличиеОборота = NalOborot
                };
                // KPP is set only when the object row has a non-blank value.
                if(!string.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
                { Oborot.КППЮЛ = Dr["KPP"].ToString();                    
                }
                Oborot.НаличиеОборота = NalOborot;
                // For a null declaration, GetOborot12 has already run and advanced the shared ПN
                // counters. Its result is then discarded, and the flag is forced to false.
                if(DeclarationData.NullDekl)
                {
                    Oborot.НаличиеОборота = false;
                    Oborot.Оборот = null;
                }
                OborotList.Add(Oborot);
            }
            return OborotList.ToArray();
        }
        /// <summary>
        /// Получить оборот по кодам ВКАП
        /// </summary>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборот[] GetOborot12(int ObjectID, out bool NalOborot)
        {
            List<ФайлДокументОбъемОборотаОборот> ОборотОтчета = new List<ФайлДокументОбъемОборотаОборот>();
            // Enum.GetValues returns the members in ascending numeric order. Each member's integer
            // value is the CodeAP used in the movement and purchase filters.
            foreach(ФайлДокументОбъемОборотаОборотП000000000003 El in Enum.GetValues(typeof(ФайлДокументОбъемОборотаОборотП000000000003)))
            {
                // ПN takes the current OborotPN before the keep check. Nested helpers run inside
                // this initializer and advance their own counters whether or not the code is kept.
                ФайлДокументОбъемОборотаОборот ОборотПоКодуАП = new ФайлДокументОбъемОборотаОборот()
                {
                    П000000000003 = El,
                    ПN = DeclarationData.OborotPN,
                    СведПроизвИмпорт = GetSvedProizvImport12((int)El, ObjectID)
                };
                // A code is kept only when at least one producer has purchase rows for it, and
                // OborotPN advances only then. Kept entries are therefore numbered without gaps:
                // from OborotPN 1, with codes X empty, Y kept and Z kept, Y gets 1 and Z gets 2.
                if(ОборотПоКодуАП.СведПроизвИмпорт.Length != 0)
                {
                    DeclarationData.OborotPN++;
                    ОборотОтчета.Add(ОборотПоКодуАП);
                }
            }
            // NalOborot is true exactly when at least one code was kept for this object.
            if (ОборотОтчета.Count == 0) NalOborot = false; else NalOborot = true;
            return ОборотОтчета.ToArray();
        }
        /// <summary>
        /// Получить сведения о производителях и импортерах
        /// </summary>
        /// <param name="CodeAP"></param>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпорт[] GetSvedProizvImport12(int CodeAP, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпорт> SPI = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпорт>();
            foreach(DataRowView Dr in DeclarationData.BsProducers)
            {
                // The producer list is shared across all codes and objects, so this loop runs once
                // per producer for every code of every object.
                int ProdID = System.Convert.ToInt32(Dr["PID"]);
                ФайлДокументОбъемОборотаОборотСведПроизвИмпорт Producer = new ФайлДокументОбъемОборотаОборотСведПроизвИмпорт()
                {
                    ПN = DeclarationData.SvedProizvImportPN,
                    ИдПроизвИмп = ProdID,
                    Движение = GetDvij12(CodeAP, ProdID, ObjectID),
                    Поставщик = GetPost12(CodeAP, ProdID, ObjectID)
                };
                // GetPost12 returns null rather than an empty array when no purchase rows match,
                // which is why null is checked. Keeping a producer depends only on suppliers, not
                // on movement rows.
                if (Producer.Поставщик != null && Producer.Поставщик.Length != 0)
                {
                    DeclarationData.SvedProizvImportPN++;
                    SPI.Add(Producer);
                }
            }
            return SPI.ToArray();
        }
        /// <summary>
        /// Получить движение по объекту по производителю по конкретному продуку
        /// </summary>
        /// <param name="CodeAP"></param>
        /// <param name="ProdID"></param>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение[] GetDvij12(int CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение> Dvij = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение>();
            // The shared Bsoperations filter is replaced on each call. After return it stays on
            // the last code, producer and object combination.
            DeclarationData.Bsoperations.RemoveFilter();
            DeclarationData.Bsoperations.Filter = string.Format("CodeAP = {0} AND  PID = {1} AND ObID = {2}", CodeAP, ProdID, ObjectID);
            foreach (DataRowView Dr in DeclarationData.Bsoperations)
            {
                // op4DAL is split by sign: a positive op4 adds to П100000000012 and П100000000013,
                // and a negative op4 adds its absolute value to П100000000015 and П100000000017.
                // For example, op1=10, op7=2, op34=3, op4=-4, op2=5, op8=1, op3=0 and op39=2 give
                // П…12=2, П…13=15, П…15=5 and П…17=12. Every column must convert to decimal;
                // DBNull throws.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение Dv = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение(){
                    ПN = DeclarationData.DvijPN,
                    П100000000006 = Convert.ToDecimal(Dr["PrevDal"]),
                    П100000000007 = 0,
                    П100000000008 = Convert.ToDecimal(Dr["op1DAL"]),
                    П100000000009 = 0,
                    П100000000010 = Convert.ToDecimal(Dr["op1DAL"]),
                    П100000000011 = Convert.ToDecimal(Dr["op34DAL"]),
                    П100000000012 = Convert.ToDecimal(Dr["op7DAL"]) + (Convert.ToDecimal(Dr["op4DAL"]) > 0 ? Convert.ToDecimal(Dr["op4DAL"]) : 0),
                    П100000000013 = Convert.ToDecimal(Dr["op1DAL"]) + Convert.ToDecimal(Dr["op7DAL"]) + Convert.ToDecimal(Dr["op34DAL"]) + (Convert.ToDecimal(Dr["op4DAL"]) > 0 ? Convert.ToDecimal(Dr["op4DAL"]) : 0),
                    П100000000014 = Convert.ToDecimal(Dr["op2DAL"]),
                    П100000000015 = Convert.ToDecimal(Dr["op8DAL"]) + Convert.ToDecimal(Dr["op3DAL"]) + (Convert.ToDecimal(Dr["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(Dr["op4DAL"])) : 0),
                    П100000000016 = Convert.ToDecimal(Dr["op39DAL"]),
                    П100000000017 = Convert.ToDecimal(Dr["op2DAL"]) + Convert.ToDecimal(Dr["op8DAL"]) + Convert.ToDecimal(Dr["op39DAL"]) + (Convert.ToDecimal(Dr["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(Dr["op4DAL"])) : 0) + Convert.ToDecimal(Dr["op3DAL"]),
                    П100000000018 = Convert.ToDecimal(Dr["postDAL"])
                };
                Dvij.Add(Dv);
                // DvijPN advances once per movement row, so numbering continues across producers,
                // codes and objects.
                DeclarationData.DvijPN++;
            }
            return Dvij.ToArray();
        }
        /// <summary>
        /// Получить поставщика по конкретному производителю по конкретному продукту отчета за период
        /// </summary>
        /// <param name="CodeAP"></param>
        /// <param name="ProdID"></param>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик[] GetPost12(int CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик> Posts = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик>();
            DeclarationData.BsPurchase.RemoveFilter();
            // Purchases are matched on the ProdID column, while movements use PID, for the same
            // producer id. The shared BsPurchase filter stays set after return.
            DeclarationData.BsPurchase.Filter = string.Format("ProdID = {0} AND ObID = {1} AND CodeAP = {2}", ProdID.ToString(), ObjectID, CodeAP);
            // Returning null here is what drops the producer in GetSvedProizvImport12.
            if (DeclarationData.BsPurchase.Count == 0) return null;
            foreach (DataRowView Dr in DeclarationData.BsPurchase)
            {
                // (int) is an unboxing cast, so PurchID must be stored as Int32 exactly. Unlike
                // the Convert.ToInt32 calls elsewhere, any other numeric type throws
                // InvalidCastException.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик Post = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик()
                {
                    ИдПоставщика = (int)Dr["PurchID"],
                    ПN = DeclarationData.PostPN,
                    Продукция = PostProduction12(Dr)
                };
                Posts.Add(Post);
                // PostPN advances once per purchase row and is never reset here. It continues from
                // whatever value DeclarationData held when CreateXML began.
                DeclarationData.PostPN++;
            }
            return Posts.ToArray();
        }
        /// <summary>
        /// Получить продукцию для поставщика
        /// </summary>
        /// <param name="Dr"></param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция[] PostProduction12(DataRowView Dr)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция> NProdList = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция>();
            // Each purchase row yields exactly one product entry. A blank PurcDate, which includes
            // DBNull because its ToString is empty, is replaced with today's date. Quantity must
            // convert to decimal or this throws.
            ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция PostNprod = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция()
            {
                П200000000013 = string.IsNullOrWhiteSpace(Dr["PurcDate"].ToString()) ? DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(Dr["PurcDate"]).ToString("dd.MM.yyyy"),
                П200000000014 = Dr["PurchNumb"].ToString(),
                П200000000015 = Dr["DocNumber"].ToString(),
                П200000000016 = Convert.ToDecimal(Dr["Quantity"])
            };
            NProdList.Add(PostNprod);
            return NProdList.ToArray();
        }

    }
}
