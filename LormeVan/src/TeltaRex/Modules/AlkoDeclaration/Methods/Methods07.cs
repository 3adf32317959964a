/*
 * Builds an XML declaration from a DeclarationData object and organization records, and writes it
 * to DeclarationData.FileName in windows-1251 encoding. CreateXML must run first, because it
 * stores DeclarationData in a field and positions BsOrgData, and every other helper reads them.
 * The document nests from objects to the values of an enum used as codes, then to producers, then
 * to movement rows and to supplier deliveries and returns. Each level narrows shared
 * BindingSources on DeclarationData with a filter string. Running counters on DeclarationData
 * (OborotPN, SvedProizvImportPN, DvijPN, PostPN) give each element its ПN and are incremented for
 * each element added or, in GetDvij, for each row built, so numbering continues across the whole
 * document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems07;
using Microsoft.Win32;
using AdrТип = LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems07.АдрТип;
using ОтветЛицо = LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems07.ОтветЛицо;

namespace LormeVan.TeltaRex.Modules.AlkoDeclaration.Methods
{
    /// <summary>
    /// Holds the declaration being built and two organization-level binding sources, so an instance
    /// is tied to one CreateXML call at a time.
    /// </summary>
    public class Methods07
    {
        /// <summary>
        /// Filtered in CreateXML to the organization's row in the Organizations table, which
        /// supplies e-mail, display name, phone and tax identifiers.
        /// </summary>
        private BindingSource BsOrganization = new BindingSource();
        /// <summary>
        /// Kept as a field rather than a local because GetLicorg reads its Current row after
        /// CreateXML has positioned it.
        /// </summary>
        private BindingSource BsOrgData = new BindingSource();
        /// <summary>
        /// Null until CreateXML assigns it, so calling any other public method first dereferences
        /// null and throws.
        /// </summary>
        DeclarationData DeclarationData;

        public void CreateXML(DeclarationData DeclarationData)
        {
            this.DeclarationData = DeclarationData;
            // The filter "ObjectID = 0" selects the organization-level row. Current is the first
            // matching row, and if none matches, Current is null and the indexing below fails.
            BsOrgData.DataSource = DataBaseAlkoDeklManager.GetOrgData(DeclarationData.OrgID);
            BsOrgData.RemoveFilter();
            BsOrgData.Filter = "ObjectID = 0";
            DataRowView drOrg = (DataRowView)BsOrgData.Current;
            Organization_v2.GetOrganizations(DeclarationData.dsGlobalData);
            BsOrganization.DataSource = DeclarationData.dsGlobalData.Tables["Organizations"];
            BsOrganization.RemoveFilter();
            // Links the two sources: the OrganizationID from the org-data row picks the matching
            // Organizations row by ID.
            BsOrganization.Filter = "ID = " + drOrg["OrganizationID"].ToString();
            DataRowView drAddinfo = (DataRowView)BsOrganization.Current;


            // Built before the document part, so GetItemKor, GetSuppliers and GetProducers run
            // before GetObiemOborot. GetProducers therefore sees BsProducers with whatever filter
            // it has on entry, before GetSvedProizvImport clears it. ПризПериодОтч is a plain cast
            // of Kvartal, so the integer must equal one of the enum's underlying values.
            Schems07.Файл ФайлObject = new Schems07.Файл
            {
                ВерсФорм = ФайлВерсФорм.Item44,
                ДатаДок = DateTime.Now.ToString("dd.MM.yyyy"),
                НаимПрог = "TeltaRex Commerce " + Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                ФормаОтч = new ФайлФормаОтч
                {
                    ГодПериодОтч = DeclarationData.GodPeriod,
                    НомФорм = ФайлФормаОтчНомФорм.Item37,
                    ПризПериодОтч = (ФайлФормаОтчПризПериодОтч)DeclarationData.Kvartal,
                    Item = GetItemKor()
                },
                Справочники = new ФайлСправочники
                {
                    Поставщики = GetSuppliers(),
                    ПроизводителиИмпортеры = GetProducers()
                }
            };
            // Names are split on single spaces. For example, "A B C" gives surname A, first name B
            // and patronymic C, while a one-word value leaves the last two empty. Addresses are
            // split on '^' and need at least ten parts; with fewer, indexing throws
            // IndexOutOfRangeException.
            ФайлДокумент Documnet = new ФайлДокумент
            {
                Организация = new ФайлДокументОрганизация
                {
                    Деятельность = new ФайлДокументОрганизацияДеятельность { Item = GetItemDeyatelnost() },
                    ОтветЛицо = new ФайлДокументОрганизацияОтветЛицо
                    {
                        Руководитель = new ФайлДокументОрганизацияОтветЛицоРуководитель
                        {
                            Фамилия = drOrg["Director"].ToString().Split(' ')[0],
                            Имя = drOrg["Director"].ToString().Split(' ').Length > 1 ? drOrg["Director"].ToString().Split(' ')[1] : string.Empty,
                            Отчество = drOrg["Director"].ToString().Split(' ').Length > 2 ? drOrg["Director"].ToString().Split(' ')[2] : string.Empty
                        },
                        Главбух = new ОтветЛицо
                        {
                            Фамилия = drOrg["Accountant"].ToString().Split(' ')[0],
                            Имя = drOrg["Accountant"].ToString().Split(' ').Length > 1 ? drOrg["Accountant"].ToString().Split(' ')[1] : string.Empty,
                            Отчество = drOrg["Accountant"].ToString().Split(' ').Length > 2 ? drOrg["Accountant"].ToString().Split(' ')[2] : string.Empty
                        },
                    },
                    Реквизиты = new ФайлДокументОрганизацияРеквизиты
                    {
                        EmailОтпр = drAddinfo["EMail"].ToString(),
                        АдрОрг = new AdrТип
                        {
                            КодСтраны = "643",
                            КодРегион = drOrg["Address"].ToString().Split('^')[0],
                            Индекс = drOrg["Address"].ToString().Split('^')[1],
                            Район = drOrg["Address"].ToString().Split('^')[2],
                            Город = drOrg["Address"].ToString().Split('^')[3],
                            НаселПункт = drOrg["Address"].ToString().Split('^')[4],
                            Улица = drOrg["Address"].ToString().Split('^')[5],
                            Дом = drOrg["Address"].ToString().Split('^')[6],
                            Корпус = drOrg["Address"].ToString().Split('^')[7],
                            Кварт = drOrg["Address"].ToString().Split('^')[8],
                            Литера = drOrg["Address"].ToString().Split('^')[9],
                        },
                        Наим = drAddinfo["DisplayName"].ToString(),
                        ТелОрг = drAddinfo["Phone"].ToString(),
                        Item = GetRekvOrg(drAddinfo["IdentityNumber"].ToString(), drAddinfo["TaxNumber"].ToString())
                    }
                },
                ОбъемОборота = GetObiemOborot()
            };
            // The document is attached only after it is fully built, so all counter increments
            // from GetObiemOborot have happened before serialization.
            ФайлObject.Документ = Documnet;

            // FileMode.Create truncates an existing file, so an exception during serialization
            // leaves a partial file behind.
            using (var fs = new FileStream(DeclarationData.FileName, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer ser = new XmlSerializer(typeof(Файл));
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("\t");
                settings.Encoding = Encoding.GetEncoding("windows-1251");
                // The writer uses tab indentation and the encoding chosen above, which also
                // appears in the XML declaration it emits.
                XmlWriter writer = XmlWriter.Create(fs, settings);
                ser.Serialize(writer, ФайлObject);
            }

        }

        /// <summary>
        /// Produces one turnover element per row currently visible in BsObjectsAlko, in that
        /// source's order. Each element carries the object's '^'-separated address, which needs ten
        /// parts as in CreateXML.
        /// </summary>
        public ФайлДокументОбъемОборота[] GetObiemOborot()
        {
            List<ФайлДокументОбъемОборота> OborotList = new List<ФайлДокументОбъемОборота>();
            foreach (DataRowView dr in DeclarationData.BsObjectsAlko)
            {
                bool NalOborot = true;
                ФайлДокументОбъемОборота item = new ФайлДокументОбъемОборота
                {

                    АдрОрг = new AdrТип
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
                        Литера = dr["Address"].ToString().Split('^')[9],
                    },
                    Наим = dr["DisplayName"].ToString(),
                    Оборот = GetOborot(Convert.ToInt32(dr["id"]), out NalOborot),
                };
                // КППЮЛ is set only when KPP is non-blank; otherwise it stays null.
                if (!String.IsNullOrWhiteSpace(dr["KPP"].ToString()))
                {
                    item.КППЮЛ = dr["KPP"].ToString();
                }

                // GetOborot has already run in the initializer above, so the ПN counters have
                // advanced even though the turnover is discarded here.
                if (DeclarationData.NullDekl)
                {
                    item.Оборот = null;
                }


                OborotList.Add(item);
            }



            return OborotList.ToArray();
        }

        /// <summary>
        /// Tries every value of the enum, passing its integer value as CodeAP. A code is kept only
        /// when at least one producer has supplier data for it. OborotPN rises only for kept codes,
        /// so kept elements get consecutive numbers. The out flag reports whether anything was
        /// kept.
        /// </summary>
        private ФайлДокументОбъемОборотаОборот[] GetOborot(int ObjectID, out bool NalOborot)
        {
            List<ФайлДокументОбъемОборотаОборот> OborotList = new List<ФайлДокументОбъемОборотаОборот>();
            foreach (ФайлДокументОбъемОборотаОборотП000000000003 item in Enum.GetValues(typeof(ФайлДокументОбъемОборотаОборотП000000000003)))
            {

                ФайлДокументОбъемОборотаОборот Elem = new ФайлДокументОбъемОборотаОборот
                {
                    П000000000003 = item,
                    ПN = DeclarationData.OborotPN,
                    СведПроизвИмпортер = GetSvedProizvImport((int)item, ObjectID)
                };
                if (Elem.СведПроизвИмпортер != null && Elem.СведПроизвИмпортер.Length > 0)
                {
                    DeclarationData.OborotPN++;
                    OborotList.Add(Elem);
                }

            }

            // For example, if no code yields producer data, the array is empty and NalOborot is
            // false.
            if (OborotList.Count == 0)
            {
                NalOborot = false;
            }
            else
            {
                NalOborot = true;
            }

            return OborotList.ToArray();
        }

        /// <summary>
        /// Lists producers with supplier data for one code and object. The BsPurchase filter set
        /// here is replaced inside GetPost, which resets and refilters BsPurchase for each
        /// supplier.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортер[] GetSvedProizvImport(int CodeAP, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер> SvedProizvImport = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер>();
            DeclarationData.BsPurchase.Filter = string.Format("CodeAP = {0} AND ObID = {1}", "" + CodeAP, ObjectID);
            // Clears any filter so every producer is considered, which changes BsProducers' view
            // for any later reader.
            DeclarationData.BsProducers.RemoveFilter();

            foreach (DataRowView dr in DeclarationData.BsProducers)
            {
                int ID = Convert.ToInt32(dr["PID"]);
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортер SPMItem = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортер
                {
                    ПN = DeclarationData.SvedProizvImportPN,
                    ИдПроизвИмп = ID,
                    Движение = GetDvij(CodeAP, ID, ObjectID),
                    Поставщик = GetPost(CodeAP, ID, ObjectID)
                };
                // A producer is kept only if GetPost returned suppliers. GetDvij has already run
                // for a dropped producer and advanced DvijPN for its rows.
                if (SPMItem.Поставщик != null && SPMItem.Поставщик.Length > 0)
                {
                    DeclarationData.SvedProizvImportPN++;
                    SvedProizvImport.Add(SPMItem);
                }
            }
            return SvedProizvImport.ToArray();
        }

        /// <summary>
        /// Builds one movement element per operations row matching code, producer and object, and
        /// takes one DvijPN per row.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение[] GetDvij(int CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение> Dvij = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение>();
            // The filter is reset and rebuilt on each call, so Bsoperations is left filtered to
            // the last producer queried.
            DeclarationData.Bsoperations.RemoveFilter();
            DeclarationData.Bsoperations.Filter = string.Format("CodeAP = {0} AND  PID = {1} AND ObID = {2}", CodeAP, ProdID, ObjectID);
            foreach (DataRowView dr in DeclarationData.Bsoperations)
            {
                // op4DAL is split by sign. A positive value goes into 11 and the total in 13, and
                // a negative value goes, as its absolute value, into 15 and the total in 18. For
                // example, op1=10, op8=2, op34=1, op4=-3 gives 11=0 and 13=13; with op3=4, 15
                // becomes 7. Fields 08 and 09 both take op1DAL, and fields 07 and 20 are fixed at
                // zero.
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение item = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение
                {
                    ПN = DeclarationData.DvijPN,

                    П100000000006 = Convert.ToDecimal(dr["PrevDal"]),
                    П100000000007 = 0,
                    П100000000008 = Convert.ToDecimal(dr["op1DAL"]),
                    П100000000009 = Convert.ToDecimal(dr["op1DAL"]),
                    П100000000010 = Convert.ToDecimal(dr["op34DAL"]),
                    П100000000011 = Convert.ToDecimal(dr["op4DAL"]) > 0 ? Convert.ToDecimal(dr["op4DAL"]) : 0,
                    П100000000012 = Convert.ToDecimal(dr["op8DAL"]),
                    П100000000013 = Convert.ToDecimal(dr["op1DAL"]) + Convert.ToDecimal(dr["op8DAL"]) + Convert.ToDecimal(dr["op34DAL"]) + (Convert.ToDecimal(dr["op4DAL"]) > 0 ? Convert.ToDecimal(dr["op4DAL"]) : 0),
                    П100000000014 = Convert.ToDecimal(dr["op2DAL"]),
                    П100000000015 = Convert.ToDecimal(dr["op3DAL"]) + (Convert.ToDecimal(dr["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(dr["op4DAL"])) : 0),
                    П100000000016 = Convert.ToDecimal(dr["op39DAL"]),
                    П100000000017 = Convert.ToDecimal(dr["op7DAL"]),
                    П100000000018 = Convert.ToDecimal(dr["op2DAL"]) + Convert.ToDecimal(dr["op7DAL"]) + Convert.ToDecimal(dr["op39DAL"]) + (Convert.ToDecimal(dr["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(dr["op4DAL"])) : 0) + Convert.ToDecimal(dr["op3DAL"]),
                    П100000000019 = Convert.ToDecimal(dr["postDAL"]),
                    П100000000020 = 0,
                    П100000000006Specified = true

                };
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение ItemD = item;
                Dvij.Add(ItemD);
                DeclarationData.DvijPN++;
            }

            return Dvij.ToArray();
        }

        /// <summary>
        /// For each supplier row, BsPurchase is refiltered to that supplier's purchases for this
        /// producer, object and code, and suppliers with no matching rows are skipped. The filter
        /// stays on the last supplier after the loop.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик[] GetPost(int CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик> PostList = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик>();
            foreach (DataRowView dr in DeclarationData.BsSuppliers)
            {
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик item = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик();
                DeclarationData.BsPurchase.RemoveFilter();

                DeclarationData.BsPurchase.Filter = string.Format("ProdID = {0} AND ObID = {1} AND CodeAP = {2} AND PurchID = {3}", ProdID.ToString(), ObjectID, CodeAP, dr["PID"]);

                if (DeclarationData.BsPurchase.Count == 0) continue;
                item.ИдПоставщика = Convert.ToInt32(dr["PID"]);
                item.ПN = DeclarationData.PostPN;
                // Both helpers enumerate the same filtered BsPurchase and split its rows by
                // OperType. A supplier with rows of neither type is still added, with empty
                // arrays.
                item.Поставка = PostProduction(DeclarationData.BsPurchase);
                item.Возврат = PostProductionReturn(DeclarationData.BsPurchase);

                PostList.Add(item);
                DeclarationData.PostPN++;
            }
            return PostList.ToArray();
        }

        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка[] PostProduction(BindingSource Bs)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка> Поставки = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка>();
            foreach (DataRowView dr in Bs)
            {
                // The unboxing cast requires OperType to hold an Int32, and any other stored type
                // throws InvalidCastException. Only type-1 rows become deliveries.
                if ((int)dr["OperType"] != 1) continue;
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка Elem = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка
                {
                    П000000000013 = string.IsNullOrWhiteSpace(dr["PurcDate"].ToString()) ? DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(dr["PurcDate"]).ToString("dd.MM.yyyy"),
                    П000000000014 = dr["PurchNumb"].ToString(),
                    П000000000015 = dr["DocNumber"].ToString(),
                    П000000000016 = Convert.ToDecimal(dr["Quantity"]),
                    П000000000016Specified = true
                };
                Поставки.Add(Elem);
            }

            return Поставки.ToArray();
        }

        /// <summary>
        /// Same as PostProduction but keeps OperType 39 rows as returns, and fills both 14 and 15
        /// from DocNumber, whereas deliveries take 14 from PurchNumb.
        /// </summary>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат[] PostProductionReturn(BindingSource Bs)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат> Возвраты = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат>();
            foreach (DataRowView dr in Bs)
            {
                if ((int)dr["OperType"] != 39) continue;
                ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат Elem = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат
                {
                    П000000000013 = string.IsNullOrWhiteSpace(dr["PurcDate"].ToString()) ? DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(dr["PurcDate"]).ToString("dd.MM.yyyy"),
                    П000000000014 = dr["DocNumber"].ToString(),
                    П000000000015 = dr["DocNumber"].ToString(),
                    П000000000016 = Convert.ToDecimal(dr["Quantity"]),
                    П000000000016Specified = true
                };
                Возвраты.Add(Elem);
            }

            return Возвраты.ToArray();
        }

        /// <summary>
        /// A blank or whitespace KPP selects the variant with only an INN, and otherwise the
        /// variant with INN and KPP. The return type is object because the serialized Item property
        /// takes either class.
        /// </summary>
        public object GetRekvOrg(string INN, string KPP)
        {
            object obj;
            if (String.IsNullOrWhiteSpace(KPP))
            {
                obj = new ФайлДокументОрганизацияРеквизитыФЛ
                {
                    ИННФЛ = INN,
                };
            }
            else
            {
                obj = new ФайлДокументОрганизацияРеквизитыЮЛ
                {
                    ИННЮЛ = INN,
                    КППЮЛ = KPP,
                };
            }
            return obj;
        }

        /// <summary>
        /// Always reports licensed activity, whose licenses come from GetLicorg.
        /// </summary>
        public object GetItemDeyatelnost()
        {
            object obj = new ФайлДокументОрганизацияДеятельностьЛицензируемая
            {
                Лицензия = GetLicorg()
            };

            return obj;
        }

        private ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия[] GetLicorg()
        {
            List<ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия> Licens = new List<ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия>();
            // Reads the License field of BsOrgData's current row, so CreateXML must have
            // positioned it. At least six '^'-separated parts are required, although only parts 0
            // to 3 are used.
            string[] arr = ((DataRowView)BsOrgData.Current)["License"].ToString().Split('^');
            // For example, a value with five parts takes this branch and yields a placeholder
            // license whose start and end dates are both today.
            if (arr.Length < 6)
            {
                ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия Elem = new ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия
                {
                    ВидДеят = ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят.Item06,
                    ДатаНачЛиц = DateTime.Now.ToString("dd.MM.yyyy"),
                    ДатаОконЛиц = DateTime.Now.ToString("dd.MM.yyyy"),
                    СерНомЛиц = string.Format("{0} {1}", "Пусто", "пусто"),
                };
                Licens.Add(Elem);
            }
            else
            {
                // Parts 0 and 1 are joined with a space as series and number. Parts 2 and 3 are
                // parsed as dates with the current culture, and an unparsable part throws
                // FormatException.
                ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия Elem = new ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия
                {
                    ВидДеят = ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят.Item06,
                    ДатаНачЛиц = Convert.ToDateTime(arr[2]).ToString("dd.MM.yyyy"),
                    ДатаОконЛиц = Convert.ToDateTime(arr[3]).ToString("dd.MM.yyyy"),
                    СерНомЛиц = string.Format("{0} {1}", arr[0], arr[1]),
                };
                Licens.Add(Elem);
            }

            return Licens.ToArray();
        }



        /// <summary>
        /// One directory entry per row visible in BsSuppliers, whose PID matches the ИдПоставщика
        /// written by GetPost.
        /// </summary>
        public ФайлСправочникиПоставщики[] GetSuppliers()
        {
            List<ФайлСправочникиПоставщики> Suppliers = new List<ФайлСправочникиПоставщики>();
            foreach (DataRowView Dr in DeclarationData.BsSuppliers)
            {
                ФайлСправочникиПоставщики Elem = new ФайлСправочникиПоставщики
                {
                    ИдПостав = Convert.ToInt32(Dr["PID"]),
                    П000000000007 = Dr["Partner"].ToString(),
                    Item = GetTypeSuppl(Dr),
                    П000000000011 = "03"
                };
                Suppliers.Add(Elem);
            }

            return Suppliers.ToArray();
        }

        /// <summary>
        /// One entry per row visible in BsProducers at call time. Its PID matches the ИдПроизвИмп
        /// used in GetSvedProizvImport.
        /// </summary>
        public ФайлСправочникиПроизводителиИмпортеры[] GetProducers()
        {
            List<ФайлСправочникиПроизводителиИмпортеры> Producers = new List<ФайлСправочникиПроизводителиИмпортеры>();
            foreach (DataRowView Dr in DeclarationData.BsProducers)
            {
                ФайлСправочникиПроизводителиИмпортеры Elem = new ФайлСправочникиПроизводителиИмпортеры
                {
                    ИДПроизвИмп = Convert.ToInt32(Dr["PID"]),
                    П000000000004 = Dr["Partner"].ToString(),
                    П000000000005 = Dr["INN"].ToString(),
                    П000000000006 = Dr["KPP"].ToString()
                };

                Producers.Add(Elem);
            }

            return Producers.ToArray();
        }

        /// <summary>
        /// Korrekt selects a corrective form carrying KorrektNumber, and otherwise a primary form
        /// with no fields.
        /// </summary>
        public object GetItemKor()
        {
            object obj;
            if (DeclarationData.Korrekt)
            {
                obj = new ФайлФормаОтчКорректирующая
                {
                    НомерКорр = DeclarationData.KorrektNumber
                };
            }
            else
            {
                obj = new ФайлФормаОтчПервичная();
            }

            return obj;
        }

        /// <summary>
        /// Applies the same blank-KPP rule as GetRekvOrg to choose between the INN-only and the
        /// INN-plus-KPP supplier variant.
        /// </summary>
        private object GetTypeSuppl(DataRowView Dr)
        {
            object obj;
            if (!String.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
            {
                obj = new ФайлСправочникиПоставщикиЮЛ
                {
                    П000000000009 = Dr["INN"].ToString(),
                    П000000000010 = Dr["KPP"].ToString()
                };
            }
            else
            {
                obj = new ФайлСправочникиПоставщикиФЛ
                {
                    П000000000009 = Dr["INN"].ToString()
                };
            }

            return obj;
        }
    }
}
