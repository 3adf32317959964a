/*
 * Builds a quarterly declaration XML file from one organization's data and the binding sources
 * carried by a DeclarationData object, then writes it to disk. CreateXML stores the
 * DeclarationData, positions BsOrgData on the organization row and assembles the root object:
 * header, supplier and producer lists, organization details, and one turnover section per trade
 * object. The turnover section is nested: for each trade object, for each product-code enum value,
 * for each producer, it collects movement rows and supplier deliveries and returns. While building
 * it, the methods repeatedly refilter the shared binding sources and advance the DeclarationData
 * sequence counters, so the other Get methods depend on CreateXML having set the field first.
 */
using PelvoZa.Schems07;
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Reflection;

namespace PelvoZa
{
    public class Methods07
    {
        /// <summary>
        /// Holds the organization data; after CreateXML its filter stays at ObjectID = 0, and
        /// GetLicorg later reads its Current row.
        /// </summary>
        BindingSource BsOrgData = new BindingSource();
        /// <summary>
        /// Set at the start of CreateXML and read by every Get method; the turnover builders also
        /// change its binding-source filters and its ПN counters.
        /// </summary>
        DeclarationData DeclarationData;

        public void CreateXML(DeclarationData DeclarationData)
        {
            // This must come before the object initializers below, because GetItemKor,
            // GetSuppliers, GetProducers and the turnover methods all read this field.
            this.DeclarationData = DeclarationData;

            //Данные организации
            BsOrgData.DataSource = DataBaseAlkoDeklManager.GetOrgData(DeclarationData.OrgID);
            // The filter leaves only rows with ObjectID 0, and Current is the first of them; if
            // none match, Current is null and the first dr[...] access throws.
            BsOrgData.RemoveFilter();
            BsOrgData.Filter = "ObjectID = 0";
            System.Data.DataRowView dr = (System.Data.DataRowView)BsOrgData.Current;

            // FirstOrDefault returns null when no organization has this ID, and the later
            // organization.Email access would then throw.
            Organization_v3 organization = TeltaRexData.Organizations.
                FirstOrDefault(o => o.ID == Convert.ToInt32(dr["OrganizationID"].ToString()));

            // The header uses today's date as dd.MM.yyyy and puts the executing assembly's version
            // in the program name; Kvartal is cast by its numeric value onto the period enum, and
            // GetItemKor picks the primary or corrective form.
            Schems07.Файл FileRoot = new Schems07.Файл
            {
                ВерсФорм = Schems07.ФайлВерсФорм.Item44,
                ДатаДок = DateTime.Now.ToString("dd.MM.yyyy"),
                НаимПрог = "TeltaRex Commerce " + Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                ФормаОтч = new Schems07.ФайлФормаОтч
                {
                    ГодПериодОтч = DeclarationData.GodPeriod,
                    НомФорм = ФайлФормаОтчНомФорм.Item37,
                    ПризПериодОтч = (Schems07.ФайлФормаОтчПризПериодОтч)DeclarationData.Kvartal,
                    Item = GetItemKor()
                },
                Справочники = new ФайлСправочники
                {
                    Поставщики = GetSuppliers(),
                    ПроизводителиИмпортеры = GetProducers()
                }

            };

            // Names are split on single spaces: "A B C" gives surname A, name B and patronymic C,
            // and a one-word value fills only the surname. The Address value must hold at least
            // ten '^'-separated fields, or indexing throws IndexOutOfRangeException. The
            // requisites type comes from whether TaxNumber is blank.
            FileRoot.Документ = new ФайлДокумент
            {
                Организация = new ФайлДокументОрганизация
                {
                    Деятельность = new ФайлДокументОрганизацияДеятельность
                    {
                        Item = GetItemDeyatelnost()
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
                    Реквизиты = new ФайлДокументОрганизацияРеквизиты
                    {
                        EmailОтпр = organization.Email,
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
                        Наим = organization.DisplayName,
                        ТелОрг = organization.Phone,
                        Item = GetRekvOrg(organization.IdentityNumber, organization.TaxNumber)
                    }
                },
                ОбъемОборота = GetObiemOborot()

            };
            Schems07.Файл file = FileRoot;

            // FileMode.Create replaces any existing file at DeclarationData.FileName.
            using (FileStream fs = new FileStream(DeclarationData.FileName, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Schems07.Файл));
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("\t");
                // The XML is written tab-indented and in windows-1251, so Cyrillic element names
                // and values are encoded in that code page.
                settings.Encoding = Encoding.GetEncoding("windows-1251");
                XmlWriter writer = XmlWriter.Create(fs, settings);
                xmlSerializer.Serialize(writer, file);
            }
        }

        /// <summary>
        /// Метод формирования данных для объекта торговли алкогольной продукции
        /// </summary>
        /// <returns></returns>
        public ФайлДокументОбъемОборота[] GetObiemOborot()
        {
            // Produces one entry per row currently visible in BsObjectsAlko, in that order.
            List<ФайлДокументОбъемОборота> lstObj = new List<ФайлДокументОбъемОборота>();
            bool NalOborot = true;
            foreach (System.Data.DataRowView dr in DeclarationData.BsObjectsAlko)
            {
                NalOborot = true;
                // The trade object's Address is split on '^' into the same ten positions as the
                // organization address, so it needs at least ten fields too.
                var ObjTorg = new ФайлДокументОбъемОборота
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
                    Оборот = GetOborot(Convert.ToInt32(dr["id"]), out NalOborot)
                };
                // КППЮЛ is set only for a non-blank KPP; otherwise it stays null.
                if (!string.IsNullOrWhiteSpace(dr["KPP"].ToString()))
                    ObjTorg.КППЮЛ = dr["KPP"].ToString();
                // GetOborot has already run in the initializer above, so even for a null
                // declaration the OborotPN, SvedProizvImportPN, DvijPN and PostPN counters have
                // advanced before the turnover is dropped here.
                if (DeclarationData.NullDekl)
                    ObjTorg.Оборот = null;
                lstObj.Add(ObjTorg);
            }

            return lstObj.ToArray();
        }

        /// <summary>
        /// Метод формирования данных об обороте 
        /// </summary>
        /// <param name="ObjectID">ID объекта торговли</param>
        /// <param name="NalOborot">Если false нет оборота</param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборот[] GetOborot(int ObjectID, out bool NalOborot)
        {
            // Collects turnover entries only for product codes that have at least one producer
            // entry for this object.
            List<ФайлДокументОбъемОборотаОборот> lstOborot = new List<ФайлДокументОбъемОборотаОборот>();

            // Loops over every value of the code enum; casting a value to int gives the product
            // code that GetSvedProizvImport uses in its filters.
            foreach (ФайлДокументОбъемОборотаОборотП000000000003 enumOborot in Enum.GetValues(typeof(ФайлДокументОбъемОборотаОборотП000000000003)))
            {
                // ПN takes the current OborotPN, but the counter grows only when the entry is
                // kept. For example, with OborotPN = 5, a first code with no producers is
                // discarded and the next kept entry also gets 5, leaving the counter at 6.
                var oborot = new ФайлДокументОбъемОборотаОборот
                {
                    П000000000003 = enumOborot,
                    ПN = DeclarationData.OborotPN,
                    СведПроизвИмпортер = GetSvedProizvImport((int)enumOborot, ObjectID)
                };
                if (oborot.СведПроизвИмпортер != null && oborot.СведПроизвИмпортер.Length > 0)
                {
                    DeclarationData.OborotPN++;
                    lstOborot.Add(oborot);
                }

            }

            // NalOborot tells the caller whether any product code produced an entry.
            if (lstOborot.Count == 0)
            {
                NalOborot = false;
            }
            else
            {
                NalOborot = true;
            }
            return lstOborot.ToArray();
        }

        /// <summary>
        /// Метод формирования данных о производителе
        /// </summary>
        /// <param name="CodeAP">Код алкогольной продукции</param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортер[] GetSvedProizvImport(int CodeAP, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер> lstProd = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер>();

            // Limits BsPurchase to this product code and trade object.
            DeclarationData.BsPurchase.Filter = string.Format("CodeAP = {0} AND ObID = {1}", CodeAP.ToString(), ObjectID);

            // The filter is cleared so that every producer is tried; any filter on BsProducers is
            // left removed afterwards.
            DeclarationData.BsProducers.RemoveFilter();
            foreach (var item in DeclarationData.BsProducers)
            {

                int PID = Convert.ToInt32(((System.Data.DataRowView)item)["PID"]);
                // GetDvij and GetPost run here for every producer, so DvijPN and PostPN advance
                // for their rows even when this producer entry is then discarded.
                var prod = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортер
                {
                    ПN = DeclarationData.SvedProizvImportPN,
                    ИдПроизвИмп = PID,
                    Движение = GetDvij(CodeAP, PID, ObjectID),
                    Поставщик = GetPost(CodeAP, PID, ObjectID)
                };

                // A producer is kept only if it has at least one supplier with purchases; movement
                // rows alone do not keep it.
                if (prod.Поставщик != null && prod.Поставщик.Length > 0)
                {
                    DeclarationData.SvedProizvImportPN++;
                    lstProd.Add(prod);
                }



            }

            return lstProd.ToArray();
        }

        /// <summary>
        /// Метод формирования данных о движении алкогольной продукции
        /// </summary>
        /// <param name="CodeAP">Код алкогольной продукции</param>
        /// <param name="ProdID">Код производителя</param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение[] GetDvij(int CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение> lstDvij = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение>();

            // Selects the movement rows for this code, producer and object, and each matching row
            // becomes one movement entry numbered by DvijPN.
            DeclarationData.Bsoperations.RemoveFilter();
            DeclarationData.Bsoperations.Filter = string.Format("CodeAP = {0} AND  PID = {1} AND ObID = {2}", CodeAP, ProdID, ObjectID);
            foreach (System.Data.DataRowView dr in DeclarationData.Bsoperations)
            {
                // The field numbers are schema positions. 08 and 09 both take op1DAL. op4DAL is
                // counted as incoming when positive (11 and total 13) and as outgoing when
                // negative (its absolute value in 15 and total 18). For example, op1 = 10, op7 =
                // 2, op34 = 1 and op4 = -3 give 11 = 0, 13 = 13, and 15 = op3 + 3.
                var dvij = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение
                {
                    ПN = DeclarationData.DvijPN,
                    П100000000006 = Convert.ToDecimal(dr["PrevDal"]),
                    П100000000007 = 0m,
                    П100000000008 = Convert.ToDecimal(dr["op1DAL"]),     //op1DAL                  Код налоговой операции 01
                    П100000000009 = Convert.ToDecimal(dr["op1DAL"]),     //op1DAL
                    П100000000010 = Convert.ToDecimal(dr["op34DAL"]),     //op34DAL
                    П100000000011 = Convert.ToDecimal(dr["op4DAL"]) > 0 ? Convert.ToDecimal(dr["op4DAL"]) : 0m,      //op4DAL
                    П100000000012 = Convert.ToDecimal(dr["op7DAL"]),       //op7DAL
                    П100000000013 = Convert.ToDecimal(dr["op1DAL"]) + Convert.ToDecimal(dr["op7DAL"]) + Convert.ToDecimal(dr["op34DAL"])
                                    + ((Convert.ToDecimal(dr["op4DAL"]) > 0) ? Convert.ToDecimal(dr["op4DAL"]) : 0),
                    П100000000014 = Convert.ToDecimal(dr["op2DAL"]),     //op2DAL             Код налоговой операции 02
                    П100000000015 = Convert.ToDecimal(dr["op3DAL"]) + (Convert.ToDecimal(dr["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(dr["op4DAL"])) : 0), //op3DAL
                    П100000000016 = Convert.ToDecimal(dr["op39DAL"]),    //op39DAL
                    П100000000017 = Convert.ToDecimal(dr["op8DAL"]),     //op8DAL
                    П100000000018 = Convert.ToDecimal(dr["op2DAL"]) + Convert.ToDecimal(dr["op8DAL"]) + Convert.ToDecimal(dr["op39DAL"])
                                    + (Convert.ToDecimal(dr["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(dr["op4DAL"])) : 0) + Convert.ToDecimal(dr["op3DAL"]),
                    П100000000019 = Convert.ToDecimal(dr["postDAL"]),    //postDAL
                    П100000000020 = 0m,
                    П100000000006Specified = true
                };
                lstDvij.Add(dvij);
                DeclarationData.DvijPN++;
            }

            return lstDvij.ToArray();
        }

        /// <summary>
        /// Метод формирования данных о поставщиках
        /// </summary>
        /// <param name="CodeAP">Код алкогольной продукции</param>
        /// <returns></returns>
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик[] GetPost(int CodeAP, int ProdID, int ObjectID)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик> lstSupp = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик>();

            // Tries every supplier row in BsSuppliers against the purchases of this producer,
            // object and product code.
            foreach (System.Data.DataRowView dr in DeclarationData.BsSuppliers)
            {
                var supp = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик();

                // This replaces the filter set in GetSvedProizvImport with one that also matches
                // the producer and supplier (PurchID equals the supplier's PID); the filter stays
                // in place after the method returns.
                DeclarationData.BsPurchase.RemoveFilter();
                DeclarationData.BsPurchase.Filter = string.Format("ProdID = {0} AND ObID = {1} AND CodeAP = {2} AND PurchID = {3}",
                                                                    ProdID.ToString(), ObjectID, CodeAP, dr["PID"]);
                // A supplier is listed and given the next PostPN only if at least one purchase row
                // matches. Deliveries and returns are then split from those same rows by OperType.
                if (DeclarationData.BsPurchase.Count > 0)
                {
                    // A direct (int) cast requires the PID column to hold boxed Int32 values; any
                    // other numeric type throws InvalidCastException.
                    supp.ИдПоставщика = (int)dr["PID"];
                    supp.ПN = DeclarationData.PostPN;
                    supp.Поставка = PostProduction(DeclarationData.BsPurchase);
                    supp.Возврат = PostProductionReturn(DeclarationData.BsPurchase);
                    lstSupp.Add(supp);
                    DeclarationData.PostPN++;
                }


            }

            return lstSupp.ToArray();
        }

        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка[] PostProduction(BindingSource Bs)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка> lstPost = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка>();

            foreach (System.Data.DataRowView dr in Bs)
            {
                // Only rows with OperType 1 become deliveries; the (int) cast needs an Int32
                // column value.
                if ((int)dr["OperType"] == 1)
                {
                    // A blank purchase date falls back to today's date; otherwise the stored value
                    // is converted with the current culture and formatted as dd.MM.yyyy.
                    var post = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка
                    {
                        П000000000013 = string.IsNullOrWhiteSpace(dr["PurcDate"].ToString()) ? DateTime.Now.ToString("dd.MM.yyyy")
                                        : Convert.ToDateTime(dr["PurcDate"]).ToString("dd.MM.yyyy"),
                        П000000000014 = dr["PurchNumb"].ToString(),
                        П000000000015 = dr["DocNumber"].ToString(),
                        П000000000016 = Convert.ToDecimal(dr["Quantity"]),
                        П000000000016Specified = true
                    };
                    lstPost.Add(post);
                }


            }


            return lstPost.ToArray();
        }


        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат[] PostProductionReturn(BindingSource Bs)
        {
            List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат> lstPost = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат>();
            foreach (System.Data.DataRowView dr in Bs)
            {
                // Only rows with OperType 39 become returns, built with the same date, number and
                // quantity mapping as deliveries.
                if ((int)dr["OperType"] == 39)
                {
                    var post = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат
                    {
                        П000000000013 = string.IsNullOrWhiteSpace(dr["PurcDate"].ToString()) ? DateTime.Now.ToString("dd.MM.yyyy")
                                        : Convert.ToDateTime(dr["PurcDate"]).ToString("dd.MM.yyyy"),
                        П000000000014 = dr["PurchNumb"].ToString(),
                        П000000000015 = dr["DocNumber"].ToString(),
                        П000000000016 = Convert.ToDecimal(dr["Quantity"]),
                        П000000000016Specified = true
                    };
                    lstPost.Add(post);
                }


            }

            return lstPost.ToArray();
        }

        /// <summary>
        /// Метод формирования реквизитов организации
        /// </summary>
        /// <param name="INN">ИНН</param>
        /// <param name="KPP">КПП</param>
        /// <returns></returns>
        public object GetRekvOrg(string INN, string KPP)
        {
            object rekv;

            // A blank second argument selects the individual variant with only the INN; otherwise
            // the legal-entity variant gets both values. CreateXML passes organization.TaxNumber
            // here.
            if (string.IsNullOrWhiteSpace(KPP))
            {
                rekv = new ФайлДокументОрганизацияРеквизитыФЛ
                {
                    ИННФЛ = INN
                };
            }
            else
            {
                rekv = new ФайлДокументОрганизацияРеквизитыЮЛ
                {
                    ИННЮЛ = INN,
                    КППЮЛ = KPP
                };
            }

            return rekv;
        }

        /// <summary>
        /// Метод формирования сведений о деятельности
        /// </summary>
        /// <returns></returns>
        public object GetItemDeyatelnost()
        {
            // Always returns the licensed-activity variant, whose licenses come from the current
            // BsOrgData row, so CreateXML must have positioned that row first.
            return new ФайлДокументОрганизацияДеятельностьЛицензируемая
            {
                Лицензия = GetLicorg()
            };

        }

        /// <summary>
        /// Метод формирования сведений о лицензиях организации
        /// </summary>
        /// <returns></returns>
        private ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия[] GetLicorg()
        {
            var lstLic = new List<ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия>();
            // License is a '^'-separated value: field 0 is the series, field 1 the number, and
            // fields 2 and 3 are the start and end dates. It must have at least six fields to be
            // used.
            string[] license = ((System.Data.DataRowView)BsOrgData.Current)["License"].ToString().Split('^');
            // With fewer than six fields, a placeholder license is written with today's date as
            // both start and end.
            if (license.Length < 6)
            {
                var lic = new ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия
                {
                    ВидДеят = ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят.Item06,
                    ДатаНачЛиц = DateTime.Now.ToString("dd.MM.yyyy"),
                    ДатаОконЛиц = DateTime.Now.ToString("dd.MM.yyyy"),
                    СерНомЛиц = string.Format("{0} {1}", "Пусто", "пусто")
                };
                lstLic.Add(lic);
            }
            else
            {
                var lic = new ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензия
                {
                    ВидДеят = ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят.Item06,
                    ДатаНачЛиц = Convert.ToDateTime(license[2]).ToString("dd.MM.yyyy"),
                    ДатаОконЛиц = Convert.ToDateTime(license[3]).ToString("dd.MM.yyyy"),
                    СерНомЛиц = string.Format("{0} {1}", license[0], license[1])
                };
                lstLic.Add(lic);
            }

            return lstLic.ToArray();
        }

        /// <summary>
        /// Метод формирования списка поставщиков
        /// </summary>
        /// <returns></returns>
        public ФайлСправочникиПоставщики[] GetSuppliers()
        {
            List<ФайлСправочникиПоставщики> suppliers = new List<ФайлСправочникиПоставщики>();

            // Lists every row currently visible in BsSuppliers, whether or not that supplier later
            // appears in any turnover.
            foreach (System.Data.DataRowView dr in DeclarationData.BsSuppliers)
            {
                var supp = new ФайлСправочникиПоставщики
                {
                    ИдПостав = Convert.ToInt32(dr["PID"]),
                    П000000000007 = dr["Partner"].ToString(),
                    Item = GetTypeSuppl(dr),
                    П000000000011 = "03"
                };
                suppliers.Add(supp);
            }

            return suppliers.ToArray();
        }

        /// <summary>
        /// Метод формирования списка производителей
        /// </summary>
        /// <returns></returns>
        public ФайлСправочникиПроизводителиИмпортеры[] GetProducers()
        {
            List<ФайлСправочникиПроизводителиИмпортеры> producers = new List<ФайлСправочникиПроизводителиИмпортеры>();

            // CreateXML calls this before GetSvedProizvImport clears the BsProducers filter, so it
            // lists the rows under whatever filter the caller left.
            foreach (System.Data.DataRowView dr in DeclarationData.BsProducers)
            {
                var prod = new ФайлСправочникиПроизводителиИмпортеры
                {
                    ИДПроизвИмп = Convert.ToInt32(dr["PID"]),
                    П000000000004 = dr["Partner"].ToString(),
                    П000000000005 = dr["INN"].ToString(),
                    П000000000006 = dr["KPP"].ToString()
                };
                producers.Add(prod);
            }

            return producers.ToArray();
        }

        public object GetItemKor()
        {
            // A corrective declaration carries KorrektNumber; otherwise an empty primary marker is
            // returned.
            if (DeclarationData.Korrekt)
            {
                return new ФайлФормаОтчКорректирующая
                {
                    НомерКорр = DeclarationData.KorrektNumber
                };
            }
            else
            {
                return new ФайлФормаОтчПервичная();
            }
        }

        /// <summary>
        /// Метод определения типа поставщика
        /// </summary>
        /// <param name="Dr"></param>
        /// <returns></returns>
        private object GetTypeSuppl(System.Data.DataRowView Dr)
        {
            object ItemTypeSuppl;

            // A non-blank KPP marks a legal entity with INN and KPP; a blank KPP gives the
            // individual form with INN only.
            if (!string.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
            {
                ItemTypeSuppl = new ФайлСправочникиПоставщикиЮЛ
                {
                    П000000000009 = Dr["INN"].ToString(),
                    П000000000010 = Dr["KPP"].ToString()
                };
            }
            else
            {
                ItemTypeSuppl = new ФайлСправочникиПоставщикиФЛ
                {
                    П000000000009 = Dr["INN"].ToString()
                };
            }



            return ItemTypeSuppl;
        }
    }
}
