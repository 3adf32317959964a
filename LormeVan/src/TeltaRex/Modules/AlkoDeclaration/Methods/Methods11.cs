/*
 * Builds a form 11 alcohol declaration as an XML tree of sch11 types and writes it to
 * DeclarationData.FileName. CreateXML is the entry point. It stores the DeclarationData, positions
 * two binding sources on the organization's rows, and then fills the tree by calling the Get
 * helpers. The turnover branch nests four levels: per object, per enum code, per producer, and
 * then movements and suppliers with their products. The helpers share state. They read
 * DeclarationData's binding sources, change their filters, and advance its running PN counters. So
 * CreateXML must run first, and the numbering continues across objects and codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems07;
using sch11 = LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems11;
using ФормаОтч = LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems07.ФайлФормаОтч;
using System.Xml;
using System.Xml.Serialization;
using ZalvaLio;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.AlkoDeclaration.Methods
{
    public class Methods11
    {
        /// <summary>
        /// Set by CreateXML. Every Get helper dereferences it, so calling one beforehand throws
        /// NullReferenceException.
        /// </summary>
        DeclarationData DeclarationData;
        /// <summary>
        /// Bound to the Organizations table and filtered down to the single organization whose ID
        /// matches the org data row.
        /// </summary>
        BindingSource BsOrganization = new BindingSource();
        /// <summary>
        /// Filtered to the ObjectID = 0 row. GetLicorg11 later reads its Current row again, so the
        /// filter must still be in place then.
        /// </summary>
        BindingSource BsOrgData = new BindingSource();

        public void CreateXML(DeclarationData DeclarationData)
        {
            this.DeclarationData = DeclarationData;
            BsOrgData.DataSource = DataBaseAlkoDeklManager.GetOrgData(DeclarationData.OrgID);

            BsOrgData.RemoveFilter();
            // Current is the first row that passes the filter. If no row has ObjectID 0, Current
            // is null and the field lookups below throw.
            BsOrgData.Filter = "ObjectID = 0";
            DataRowView DrOrgData = (DataRowView)BsOrgData.Current;

            // Runs before the Organizations table is bound on the next line, so the order of these
            // two steps matters.
            BusinesLogic.Organization_v2.GetOrganizations(DeclarationData.dsGlobalData);
            BsOrganization.DataSource = DeclarationData.dsGlobalData.Tables["Organizations"];

            BsOrganization.RemoveFilter();
            // The OrganizationID value is placed into the filter unquoted, so it must read as a
            // number in the filter expression.
            BsOrganization.Filter = $"ID = {DrOrgData["OrganizationID"].ToString()}";
            DataRowView Dr = (DataRowView)BsOrganization.Current;

            // Initializer arguments run in written order: GetItemKor11, GetSuppliers11,
            // GetProducers11, GetItemDeyatelnost11, GetRekvOrg11, then GetObiemOborot11. Only the
            // last one advances the PN counters. Names are split on spaces: "A B C" gives A, B and
            // C, while "A" gives A and two empty strings. Address must hold at least ten
            // '^'-separated parts, as in "R^I^D^C^P^S^H^K^F^L", or the indexing throws
            // IndexOutOfRangeException. Kvartal is cast straight to the period enum without a
            // range check.
            sch11.Файл file = new sch11.Файл
            {
                ВерсФорм = sch11.ФайлВерсФорм.Item431,
                ДатаДок = DateTime.Now.ToString("dd.MM.yyyy"),
                НаимПрог = $"TeltaRex Commerce {System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()}",
                ФормаОтч = new sch11.ФайлФормаОтч
                {
                    ГодПериодОтч = DeclarationData.GodPeriod,
                    НомФорм = sch11.ФайлФормаОтчНомФорм.Item11,
                    ПризПериодОтч = (sch11.ФайлФормаОтчПризПериодОтч)DeclarationData.Kvartal,
                    Item = GetItemKor11()
                },
                Справочники = new sch11.ФайлСправочники
                {
                    Поставщики = GetSuppliers11(),
                    ПроизводителиИмпортеры = GetProducers11()
                },
                Документ = new sch11.ФайлДокумент
                {
                    Организация = new sch11.ФайлДокументОрганизация
                    {
                        Деятельность = new sch11.ФайлДокументОрганизацияДеятельность
                        {
                            Item = GetItemDeyatelnost11()
                        },
                        ОтветЛицо = new sch11.ФайлДокументОрганизацияОтветЛицо
                        {
                            Руководитель = new sch11.ФайлДокументОрганизацияОтветЛицоРуководитель
                            {
                                Фамилия = DrOrgData["Director"].ToString().Split(' ')[0],
                                Имя = DrOrgData["Director"].ToString().Split(' ').Length > 1 ? DrOrgData["Director"].ToString().Split(' ')[1] : string.Empty,
                                Отчество = DrOrgData["Director"].ToString().Split(' ').Length > 2 ? DrOrgData["Director"].ToString().Split(' ')[2] : string.Empty
                            },
                            Главбух = new sch11.ОтветЛицо
                            {
                                Фамилия = DrOrgData["Accountant"].ToString().Split(' ')[0],
                                Имя = DrOrgData["Accountant"].ToString().Split(' ').Length > 1 ? DrOrgData["Accountant"].ToString().Split(' ')[1] : string.Empty,
                                Отчество = DrOrgData["Accountant"].ToString().Split(' ').Length > 2 ? DrOrgData["Accountant"].ToString().Split(' ')[2] : string.Empty,
                            }
                        },
                        Реквизиты = new sch11.ФайлДокументОрганизацияРеквизиты
                        {
                            EmailОтпр = Dr["EMail"].ToString(),
                            АдрОрг = new sch11.АдрТип
                            {
                                КодСтраны = "643",
                                КодРегион = DrOrgData["Address"].ToString().Split('^')[0],
                                Индекс = DrOrgData["Address"].ToString().Split('^')[1],
                                Район = DrOrgData["Address"].ToString().Split('^')[2],
                                Город = DrOrgData["Address"].ToString().Split('^')[3],
                                НаселПункт = DrOrgData["Address"].ToString().Split('^')[4],
                                Улица = DrOrgData["Address"].ToString().Split('^')[5],
                                Дом = DrOrgData["Address"].ToString().Split('^')[6],
                                Корпус = DrOrgData["Address"].ToString().Split('^')[7],
                                Кварт = DrOrgData["Address"].ToString().Split('^')[8],
                                Литера = DrOrgData["Address"].ToString().Split('^')[9],
                            },
                            Наим = Dr["DisplayName"].ToString(),
                            ТелОрг = Dr["Phone"].ToString(),
                            Item = GetRekvOrg11(Dr["IdentityNumber"].ToString(), Dr["TaxNumber"].ToString())
                        }
                    },
                    ОбъемОборота = GetObiemOborot11()
                }
            };

            // FileMode.Create replaces any existing file at that path. The using block closes the
            // stream after serialization.
            using (System.IO.FileStream writer = new System.IO.FileStream(DeclarationData.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(sch11.Файл));
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "\t";
                // The writer encodes the output bytes with windows-1251 and names that encoding in
                // the XML declaration.
                settings.Encoding = Encoding.GetEncoding("windows-1251");
                System.Xml.XmlWriter xmlWriter = XmlWriter.Create(writer, settings);
                ser.Serialize(xmlWriter, file);
            }
        }

        /// <summary>
        /// Produces one turnover entry per row of BsObjectsAlko as that source is currently
        /// filtered. Each row's Address needs the same ten '^' parts as the organization address.
        /// </summary>
        public sch11.ФайлДокументОбъемОборота[] GetObiemOborot11()
        {
            List<sch11.ФайлДокументОбъемОборота> result = new List<sch11.ФайлДокументОбъемОборота>();

            foreach (DataRowView Dr in DeclarationData.BsObjectsAlko)
            {
                // Only an initial value; GetOborot11 overwrites it through the out parameter.
                bool NalOborot = true;
                sch11.ФайлДокументОбъемОборота obor = new sch11.ФайлДокументОбъемОборота
                {
                    АдрОрг = new sch11.АдрТип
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
                    Оборот = GetOborot11(Convert.ToInt32(Dr["id"]), out NalOborot),
                    НаличиеОборота = NalOborot
                };

                // A blank KPP leaves КППЮЛ unset, so the value is not filled for that object.
                if (!string.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
                {
                    obor.КППЮЛ = Dr["KPP"].ToString();
                }
                obor.НаличиеОборота = NalOborot;
                // For a null declaration the turnover is still computed first, which advances the
                // PN counters, and is then dropped and flagged as absent.
                if (DeclarationData.NullDekl)
                {
                    obor.НаличиеОборота = false;
                    obor.Оборот = null;
                }

                result.Add(obor);
            }
            return result.ToArray();
        }
        /// <summary>
        /// Walks every value of the code enum in declaration order and passes each as CodeAP. ПN is
        /// read before the emptiness check, and the counter grows only for kept entries. For
        /// example, with OborotPN at 1: code A has data and gets 1; code B is empty and dropped;
        /// code C gets 2.
        /// </summary>
        private sch11.ФайлДокументОбъемОборотаОборот[] GetOborot11(int ObjectID, out bool NalOborot)
        {
            var result = new List<sch11.ФайлДокументОбъемОборотаОборот>();

            foreach (sch11.ФайлДокументОбъемОборотаОборотП000000000003 val in Enum.GetValues(typeof(sch11.ФайлДокументОбъемОборотаОборотП000000000003)))
            {
                sch11.ФайлДокументОбъемОборотаОборот obor = new sch11.ФайлДокументОбъемОборотаОборот
                {
                    П000000000003 = val,
                    ПN = DeclarationData.OborotPN,
                    СведПроизвИмпорт = GetSvedProizvImport11((int)val, ObjectID)
                };
                // GetSvedProizvImport11 always returns an array, possibly empty, so only the
                // length needs checking here.
                if (obor.СведПроизвИмпорт.Length != 0)
                {
                    DeclarationData.OborotPN++;
                    result.Add(obor);
                }
            }
            // True when at least one code produced an entry, false otherwise.
            if (result.Count == 0) NalOborot = false;
            else NalOborot = true;
            return result.ToArray();
        }
        /// <summary>
        /// Visits every producer. For each one it builds movements and suppliers for this code and
        /// object, and keeps the entry only when suppliers exist. ПN follows the same
        /// read-then-increment-if-kept rule as GetOborot11.
        /// </summary>
        private sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпорт[] GetSvedProizvImport11(int CodeAP, int ObjectID)
        {
            var result = new List<sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпорт>();

            DeclarationData.BsPurchase.Filter = string.Format("CodeAP = {0} AND ObID = {1}", CodeAP.ToString(), ObjectID);
            // Clears the filter so every producer row is visited, whatever filter was set on
            // BsProducers earlier.
            DeclarationData.BsProducers.RemoveFilter();
            foreach (DataRowView Dr in DeclarationData.BsProducers)
            {
                int ProdID = Convert.ToInt32(Dr["PID"]);

                // GetDvij11 runs, and advances DvijPN, even for producers that are then dropped
                // for having no suppliers.
                sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпорт obj = new sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпорт
                {
                    ПN = DeclarationData.SvedProizvImportPN,
                    ИдПроизвИмп = ProdID,
                    Движение = GetDvij11(CodeAP, ProdID, ObjectID),
                    Поставщик = GetPost11(CodeAP, ProdID, ObjectID)
                };

                if (obj.Поставщик != null && obj.Поставщик.Length != 0)
                {
                    DeclarationData.SvedProizvImportPN++;
                    result.Add(obj);
                }

            }
            return result.ToArray();
        }
        /// <summary>
        /// Creates one movement per operations row that matches code, producer and object.
        /// Convert.ToDecimal throws on a DBNull column value.
        /// </summary>
        private sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение[] GetDvij11(int CodeAP, int ProdID, int ObjectID)
        {
            var result = new List<sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение>();

            DeclarationData.Bsoperations.RemoveFilter();
            DeclarationData.Bsoperations.Filter = string.Format("CodeAP = {0} AND  PID = {1} AND ObID = {2}", CodeAP, ProdID, ObjectID);
            foreach (DataRowView Dr in DeclarationData.Bsoperations)
            {
                // op4DAL is split by sign. A positive value goes into 12 and the sum 14. A
                // negative value goes, as its absolute value, into 16 and the sum 19. For example,
                // op4DAL = -3 and op3DAL = 2 give 12 = 0 and 16 = 5, and 19 includes both. Fields
                // 7 and 9 are fixed at 0, and field 10 repeats op1DAL.
                sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение Dvij = new sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение
                {
                    ПN = DeclarationData.DvijPN,
                    П100000000006 = Convert.ToDecimal(Dr["PrevDal"]),
                    П100000000007 = 0,
                    П100000000008 = Convert.ToDecimal(Dr["op1DAL"]),
                    П100000000009 = 0,
                    П100000000010 = Convert.ToDecimal(Dr["op1DAL"]),
                    П100000000011 = Convert.ToDecimal(Dr["op34DAL"]),
                    П100000000012 = Convert.ToDecimal(Dr["op4DAL"]) > 0 ? Convert.ToDecimal(Dr["op4DAL"]) : 0,
                    П100000000013 = Convert.ToDecimal(Dr["op7DAL"]),
                    П100000000014 = Convert.ToDecimal(Dr["op1DAL"]) +
                                    Convert.ToDecimal(Dr["op7DAL"]) +
                                    Convert.ToDecimal(Dr["op34DAL"]) +
                                    (Convert.ToDecimal(Dr["op4DAL"]) > 0 ? Convert.ToDecimal(Dr["op4DAL"]) : 0),
                    П100000000015 = Convert.ToDecimal(Dr["op2DAL"]),
                    П100000000016 = Convert.ToDecimal(Dr["op3DAL"]) + (Convert.ToDecimal(Dr["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(Dr["op4DAL"])) : 0),
                    П100000000017 = Convert.ToDecimal(Dr["op39DAL"]),
                    П100000000018 = Convert.ToDecimal(Dr["op8DAL"]),
                    П100000000019 = Convert.ToDecimal(Dr["op2DAL"]) +
                                    Convert.ToDecimal(Dr["op8DAL"]) +
                                    Convert.ToDecimal(Dr["op39DAL"]) +
                                    (Convert.ToDecimal(Dr["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(Dr["op4DAL"])) : 0) +
                                    Convert.ToDecimal(Dr["op3DAL"]),
                    П100000000020 = Convert.ToDecimal(Dr["postDAL"])
                };
                result.Add(Dvij);
                // Incremented for every movement row, so numbering continues across producers,
                // codes and objects.
                DeclarationData.DvijPN++;
            }
            return result.ToArray();
        }
        /// <summary>
        /// Collects purchase rows with Opertype 1 for this producer, object and code. Each row
        /// becomes one supplier entry.
        /// </summary>
        private sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик[] GetPost11(int CodeAP, int ProdID, int ObjectID)
        {
            var result = new List<sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик>();

            DeclarationData.BsPurchase.RemoveFilter();
            DeclarationData.BsPurchase.Filter = "CodeAP = " + CodeAP.ToString();
            // This assignment replaces the CodeAP-only filter set on the previous line. The
            // combined filter is the one that applies.
            DeclarationData.BsPurchase.Filter = string.Format(string.Format("ProdID = {0} AND ObID = {1} AND CodeAP = {2} AND Opertype = 1", ProdID, ObjectID, CodeAP));

            // Returns null rather than an empty array when no row matches. GetSvedProizvImport11
            // treats both the same way.
            if (DeclarationData.BsPurchase.Count == 0) return null;
            // Fallback licence id, counting from 0 within this call. It is used only for rows
            // whose LicID is blank.
            int i = 0;

            foreach (DataRowView dr in DeclarationData.BsPurchase)
            {
                // The (int) casts need the columns to hold boxed ints; other stored types throw
                // InvalidCastException. ИдЛицензииSpecified = true makes the serializer write the
                // id, including the fallback values.
                sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик obj
                    = new sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик
                    {
                        ИдЛицензии = !string.IsNullOrWhiteSpace(dr["LicID"].ToString()) ? (int)dr["LicID"] : i++,
                        ИдЛицензииSpecified = true,
                        ИдПоставщика = (int)dr["PurchID"],
                        ПN = DeclarationData.PostPN,
                        Продукция = PostProduction11(dr)
                    };

                result.Add(obj);
                // Advances once per purchase row returned, regardless of which producer or object
                // it belongs to.
                DeclarationData.PostPN++;
            }


            return result.ToArray();
        }
        /// <summary>
        /// Always returns exactly one product entry, built from the single purchase row. A blank
        /// PurcDate becomes today's date, and both date forms are written as dd.MM.yyyy.
        /// </summary>
        private sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция[] PostProduction11(DataRowView Dr)
        {
            var result = new List<sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция>();

            sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция Proiz = new sch11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция
            {
                П200000000013 = string.IsNullOrWhiteSpace(Dr["PurcDate"].ToString()) ? DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(Dr["PurcDate"]).ToString("dd.MM.yyyy"),
                П200000000014 = Dr["PurchNumb"].ToString(),
                П200000000015 = Dr["DocNumber"].ToString(),
                П200000000016 = Convert.ToDecimal(Dr["Quantity"])
            };
            result.Add(Proiz);
            return result.ToArray();
        }
        /// <summary>
        /// A blank KPP selects the individual form, which carries the INN only. Otherwise the
        /// legal-entity form carries both INN and KPP. The result is typed object because the
        /// schema's Item accepts either class.
        /// </summary>
        public object GetRekvOrg11(string INN, string KPP)
        {
            object result;
            if (string.IsNullOrWhiteSpace(KPP))
            {
                result = new sch11.ФайлДокументОрганизацияРеквизитыФЛ
                {
                    ИННФЛ = INN
                };
            }
            else
            {
                result = new sch11.ФайлДокументОрганизацияРеквизитыЮЛ
                {
                    ИННЮЛ = INN,
                    КППЮЛ = KPP
                };
            }

            return result;
        }
        /// <summary>
        /// Always uses the licensed-activity variant, filled with the organization's licence list.
        /// </summary>
        public object GetItemDeyatelnost11()
        {
            object result = new sch11.ФайлДокументОрганизацияДеятельностьЛицензируемая
            {
                Лицензия = GetLicorg11()
            };
            return result;
        }
        /// <summary>
        /// Reads License from BsOrgData's current row, which stays on the ObjectID 0 row set by
        /// CreateXML. Parts 0 and 1 are joined by a space, and parts 2 and 3 are parsed as dates
        /// with Convert.ToDateTime using the current culture.
        /// </summary>
        private sch11.ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия[] GetLicorg11()
        {
            var result = new List<sch11.ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия>();

            string[] LicorgArr = ((DataRowView)BsOrgData.Current)["License"].ToString().Split('^');

            // An empty License string splits into a single part, so it lands in this placeholder
            // branch, which uses today's date for both start and end.
            if (LicorgArr.Length < 6)
            {
                sch11.ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия Licorg
                    = new sch11.ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия
                    {
                        ВидДеят = sch11.ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят.Item06,
                        ДатаНачЛиц = DateTime.Now.ToString("dd.MM.yyyy"),
                        ДатаОконЛиц = DateTime.Now.ToString("dd.MM.yyyy"),
                        СерНомЛиц = $"{"Пусто"} {"пусто"}"
                    };
                result.Add(Licorg);
            }
            else
            {
                sch11.ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия Licorg
                    = new sch11.ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия
                    {
                        ВидДеят = sch11.ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят.Item06,
                        ДатаНачЛиц = Convert.ToDateTime(LicorgArr[2]).ToString("dd.MM.yyyy"),
                        ДатаОконЛиц = Convert.ToDateTime(LicorgArr[3]).ToString("dd.MM.yyyy"),
                        СерНомЛиц = string.Format("{0} {1}", LicorgArr[0], LicorgArr[1])
                    };
                result.Add(Licorg);
            }
            return result.ToArray();
        }
        /// <summary>
        /// Produces one supplier entry per BsSuppliers row. The KPP decides the legal-entity or
        /// individual type, and the License column gives the licence.
        /// </summary>
        public sch11.ФайлСправочникиПоставщики[] GetSuppliers11()
        {
            var result = new List<sch11.ФайлСправочникиПоставщики>();

            foreach (DataRowView Dr in DeclarationData.BsSuppliers)
            {
                sch11.ФайлСправочникиПоставщики obj = new sch11.ФайлСправочникиПоставщики
                {
                    ИдПостав = Convert.ToInt32(Dr["PID"]),
                    П000000000007 = Dr["Partner"].ToString(),
                    Item = GetTypeSuppl11(Dr),
                    Лицензии = GetLicenseSuppl11(Dr)
                };
                result.Add(obj);
            }

            return result.ToArray();
        }
        /// <summary>
        /// Produces one producer entry per BsProducers row, using the filter in place when it is
        /// called. Inside CreateXML it runs before GetSvedProizvImport11 clears that filter.
        /// </summary>
        public sch11.ФайлСправочникиПроизводителиИмпортеры[] GetProducers11()
        {
            var result = new List<sch11.ФайлСправочникиПроизводителиИмпортеры>();
            foreach (DataRowView Dr in DeclarationData.BsProducers)
            {
                sch11.ФайлСправочникиПроизводителиИмпортеры obj = new sch11.ФайлСправочникиПроизводителиИмпортеры
                {
                    ИДПроизвИмп = Convert.ToInt32(Dr["PID"]),
                    П000000000004 = Dr["Partner"].ToString(),
                    П000000000005 = Dr["INN"].ToString(),
                    П000000000006 = Dr["KPP"].ToString()
                };
                result.Add(obj);
            }

            return result.ToArray();
        }
        /// <summary>
        /// Applies the same six-part rule as GetLicorg11, but here series and number are joined by
        /// a comma. Blank date parts fall back to today, and part 5 fills field 14. LicID goes
        /// through Convert.ToInt32 in both branches, so a DBNull LicID throws.
        /// </summary>
        private sch11.ФайлСправочникиПоставщикиЛицензии[] GetLicenseSuppl11(DataRowView Dr)
        {
            string[] LicenseArr = Dr["License"].ToString().Split('^');
            List<sch11.ФайлСправочникиПоставщикиЛицензии> result = new List<sch11.ФайлСправочникиПоставщикиЛицензии>();

            if (LicenseArr.Length < 6)
            {
                sch11.ФайлСправочникиПоставщикиЛицензии lic = new sch11.ФайлСправочникиПоставщикиЛицензии
                {
                    Лицензия = new sch11.ФайлСправочникиПоставщикиЛицензииЛицензия
                    {
                        ИдЛицензии = Convert.ToInt32(Dr["LicID"]),
                        П000000000011 = string.Format("{0},{0}", "Пусто"),
                        П000000000012 = DateTime.Now.ToString("dd.MM.yyyy"),
                        П000000000013 = DateTime.Now.ToString("dd.MM.yyyy"),
                        П000000000014 = "Пусто"
                    }
                };
                result.Add(lic);
            }
            else
            {
                sch11.ФайлСправочникиПоставщикиЛицензии lic = new sch11.ФайлСправочникиПоставщикиЛицензии
                {
                    Лицензия = new sch11.ФайлСправочникиПоставщикиЛицензииЛицензия
                    {
                        ИдЛицензии = Convert.ToInt32(Dr["LicID"]),
                        П000000000011 = $"{LicenseArr[0]},{LicenseArr[1]}",
                        П000000000012 = string.IsNullOrWhiteSpace(LicenseArr[2]) ?
                                        DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(LicenseArr[2]).ToString("dd.MM.yyyy"),
                        П000000000013 = string.IsNullOrWhiteSpace(LicenseArr[3]) ?
                                        DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(LicenseArr[3]).ToString("dd.MM.yyyy"),
                        П000000000014 = LicenseArr[5]
                    }
                };
                result.Add(lic);
            }
            return result.ToArray();
        }
        /// <summary>
        /// Korrekt selects a corrective form carrying KorrektNumber. Otherwise an empty primary
        /// form is used, and the serializer chooses the element by its type.
        /// </summary>
        public object GetItemKor11()
        {
            object korrektDekl;
            if (DeclarationData.Korrekt)
            {
                korrektDekl = new sch11.ФайлФормаОтчКорректирующая { НомерКорр = DeclarationData.KorrektNumber };
            }
            else
            {
                korrektDekl = new sch11.ФайлФормаОтчПервичная();
            }

            return korrektDekl;
        }
        /// <summary>
        /// Applies the same KPP rule as GetRekvOrg11, but reads INN and KPP from the supplier row
        /// itself.
        /// </summary>
        private object GetTypeSuppl11(DataRowView Dr)
        {
            object result;
            if (!string.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
            {

                result = new sch11.ФайлСправочникиПоставщикиЮЛ
                {
                    П000000000009 = Dr["INN"].ToString(),
                    П000000000010 = Dr["KPP"].ToString()
                };
            }
            else
            {
                result = new sch11.ФайлСправочникиПоставщикиФЛ
                {
                    П000000000009 = Dr["INN"].ToString()
                };
            }
            return result;
        }

    }
}
