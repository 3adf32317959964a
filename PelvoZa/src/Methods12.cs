/*
 * Builds a declaration document tree from DeclarationData and the organization's database row,
 * then serializes it as XML to DeclarationData.FileName. CreateXML is the only public method: it
 * stores the DeclarationData in a field that every helper reads, so no helper can run before it.
 * The helpers nest. Objects are walked by GetObiemOborot12, each code of the code enum by
 * GetOborot12, and producers by GetSvedProizvImport12. GetDvij12 and GetPost12 then filter the
 * operations and purchase binding sources for each code, producer and object. Running numbers at
 * each level come from DeclarationData counters, which are advanced as entries are kept and never
 * reset here.
 */
using PelvoZa.Schems12;
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Файл = PelvoZa.Schems12.Файл;

namespace PelvoZa
{
   public class Methods12
   {
      /// <summary>
      /// Reused across calls; its filter is cleared and set again on every CreateXML run.
      /// </summary>
      BindingSource BsOrgData = new BindingSource();
      /// <summary>
      /// Set by CreateXML and read by every helper, including its binding sources and
      /// running-number counters.
      /// </summary>
      DeclarationData DeclarationData;

      public void CreateXML(DeclarationData DeclarationData)
      {
         this.DeclarationData = DeclarationData;

         // Loads the organization's rows, then keeps only the row with ObjectID 0. Current is the
         // first row of that filtered view, so such a row must exist or Dr is null and the later
         // lookups throw.
         BsOrgData.DataSource = DataBaseAlkoDeklManager.GetOrgData(DeclarationData.OrgID);
         BsOrgData.RemoveFilter();
         BsOrgData.Filter = "ObjectID = 0";
         DataRowView Dr = (DataRowView)BsOrgData.Current;
         // The organization ID is read as text and parsed to an unsigned integer. A matching
         // organization must exist, because its Email, DisplayName, Phone and tax numbers are read
         // without a null check.
         Organization_v3 org_v3 = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == Convert.ToUInt32(Dr["OrganizationID"].ToString()));
         // The initializer calls the helpers in source order: GetItemKor12, GetSuppliers12,
         // GetProducers12, GetRekvOrg12, then GetObiemOborot12. The counter-driven numbering is
         // therefore assigned only inside the last call.
         Файл Файл = new Файл
         {
            ВерсФорм = ФайлВерсФорм.Item431,
            ДатаДок = DateTime.Now.ToString("dd.MM.yyyy"),
            НаимПрог = "TeltaRex Commerce " + CurrentSettings_v2.SoftwareVersion,
            ФормаОтч = new ФайлФормаОтч
            {
               ГодПериодОтч = DeclarationData.GodPeriod,
               НомФорм = ФайлФормаОтчНомФорм.Item12,
               ПризПериодОтч = (ФайлФормаОтчПризПериодОтч)DeclarationData.Kvartal,
               Item = GetItemKor12()
            },
            Справочники = new ФайлСправочники
            {
               Поставщики = GetSuppliers12(),
               ПроизводителиИмпортеры = GetProducers12()
            },
            Документ = new ФайлДокумент
            {
               Организация = new ФайлДокументОрганизация
               {
                  ОтветЛицо = new ФайлДокументОрганизацияОтветЛицо
                  {
                     Руководитель = new ФайлДокументОрганизацияОтветЛицоРуководитель
                     {
                        Фамилия = Dr["Director"].ToString().Split(' ')[0],
                        Имя = Dr["Director"].ToString().Split(' ').Length > 1 ? Dr["Director"].ToString().Split(' ')[1] : string.Empty,
                        Отчество = Dr["Director"].ToString().Split(' ').Length > 2 ? Dr["Director"].ToString().Split(' ')[2] : string.Empty,
                     },
                     Главбух = new ОтветЛицо
                     {
                        Фамилия = Dr["Accountant"].ToString().Split(' ')[0],
                        Имя = Dr["Accountant"].ToString().Split(' ').Length > 1 ? Dr["Accountant"].ToString().Split(' ')[1] : string.Empty,
                        Отчество = Dr["Accountant"].ToString().Split(' ').Length > 2 ? Dr["Accountant"].ToString().Split(' ')[2] : string.Empty,
                     },
                  },
                  Реквизиты = new ФайлДокументОрганизацияРеквизиты
                  {
                     EmailОтпр = org_v3.Email,
                     АдрОрг = new АдрТип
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
                        Литера = Dr["Address"].ToString().Split('^')[9],
                     },
                     Наим = org_v3.DisplayName,
                     ТелОрг = org_v3.Phone,
                     Item = GetRekvOrg12(org_v3.IdentityNumber, org_v3.TaxNumber),
                  }
               },
               ОбъемОборота = GetObiemOborot12()
            }
         };
         // FileMode.Create overwrites any existing file at that path.
         using (var Writer = new FileStream(DeclarationData.FileName, FileMode.Create, FileAccess.Write))
         {
            var Ser = new XmlSerializer(typeof(Файл));
            // Output is tab-indented and encoded as windows-1251, which also becomes the encoding
            // named in the XML declaration.
            var settings = new XmlWriterSettings()
            {
               Indent = true,
               IndentChars = "\t",
               Encoding = Encoding.GetEncoding("windows-1251"),
            };
            var xw = XmlWriter.Create(Writer, settings);
            Ser.Serialize(xw, Файл);
         }
      }
      /// <summary>
      /// Returns the corrective-report object carrying KorrektNumber when Korrekt is true. In every
      /// other case it returns an empty primary-report object; the serializer then writes whichever
      /// element matches the runtime type.
      /// </summary>
      object GetItemKor12()
      {
         object itemKor12;
         if (DeclarationData.Korrekt == true)
         {
            itemKor12 = new ФайлФормаОтчКорректирующая
            {
               НомерКорр = DeclarationData.KorrektNumber
            };
         }
         else
         {
            itemKor12 = new ФайлФормаОтчПервичная();
         }
         return itemKor12;
      }

      /// <summary>
      /// Maps each row of BsSuppliers to a directory entry with its PID and partner name, in the
      /// binding source's current order and filter.
      /// </summary>
      ФайлСправочникиПоставщики[] GetSuppliers12()
      {
         List<ФайлСправочникиПоставщики> Suppliers12 = new List<ФайлСправочникиПоставщики>();
         foreach (DataRowView Suppview in DeclarationData.BsSuppliers)
         {
            ФайлСправочникиПоставщики Suppliers12Lst = new ФайлСправочникиПоставщики
            {
               ИдПостав = Convert.ToInt32(Suppview["PID"]),
               П000000000007 = Suppview["Partner"].ToString(),
               Item = GetTypeSuppl12(Suppview)
            };
            Suppliers12.Add(Suppliers12Lst);
         }
         return Suppliers12.ToArray();
      }
      /// <summary>
      /// A non-blank KPP selects the ЮЛ type with INN and KPP. A blank or whitespace KPP selects
      /// the ФЛ type with INN only.
      /// </summary>
      object GetTypeSuppl12(DataRowView Dr)
      {
         object TypeSuppl;
         if (!string.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
         {
            TypeSuppl = new ФайлСправочникиПоставщикиЮЛ
            {
               П000000000009 = Dr["INN"].ToString(),
               П000000000010 = Dr["KPP"].ToString()
            };
         }
         else
         {
            TypeSuppl = new ФайлСправочникиПоставщикиФЛ
            {
               П000000000009 = Dr["INN"].ToString()
            };
         }
         return TypeSuppl;
      }

      /// <summary>
      /// Maps each producer row to a directory entry; GetRekvOrg12 with boolOrg false picks the
      /// producer-directory types.
      /// </summary>
      ФайлСправочникиПроизводителиИмпортеры[] GetProducers12()
      {
         List<ФайлСправочникиПроизводителиИмпортеры> Produc12 = new List<ФайлСправочникиПроизводителиИмпортеры>();
         foreach (DataRowView Producer in DeclarationData.BsProducers)
         {
            ФайлСправочникиПроизводителиИмпортеры Producers12 = new ФайлСправочникиПроизводителиИмпортеры
            {
               ИДПроизвИмп = Convert.ToInt32(Producer["PID"]),
               П000000000004 = Producer["Partner"].ToString(),
               Item = GetRekvOrg12(Producer["INN"].ToString(), Producer["KPP"].ToString(), false)
            };
            Produc12.Add(Producers12);
         }
         return Produc12.ToArray();
      }
      /// <summary>
      /// boolOrg chooses the schema family: true gives the organization-details types, false gives
      /// the producer-directory types. Within each family a blank KPP selects the ФЛ variant with
      /// INN only, and a non-blank KPP selects the ЮЛ variant with both values.
      /// </summary>
      object GetRekvOrg12(string INN, string KPP, bool boolOrg = true)
      {
         object RekvOrg;
         if (boolOrg)
         {
            if (string.IsNullOrWhiteSpace(KPP))
            {
               RekvOrg = new ФайлДокументОрганизацияРеквизитыФЛ
               {
                  ИННФЛ = INN
               };
            }
            else
            {
               RekvOrg = new ФайлДокументОрганизацияРеквизитыЮЛ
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
               RekvOrg = new ФайлСправочникиПроизводителиИмпортерыФЛ
               {
                  П000000000005 = INN
               };
            }
            else
            {
               RekvOrg = new ФайлСправочникиПроизводителиИмпортерыЮЛ
               {
                  П000000000005 = INN,
                  П000000000006 = KPP,
               };
            }
         }
         return RekvOrg;
      }

      ФайлДокументОбъемОборота[] GetObiemOborot12()
      {
         List<ФайлДокументОбъемОборота> ObemOburot12 = new List<ФайлДокументОбъемОборота>();
         // Builds one turnover block per object row in BsObjectsAlko. The address uses the same
         // ten-part '^' layout as the organization address.
         foreach (DataRowView objAlko in DeclarationData.BsObjectsAlko)
         {
            bool NalOborot = true;
            ФайлДокументОбъемОборота ObemOburot = new ФайлДокументОбъемОборота
            {
               АдрОрг = new АдрТип
               {
                  КодСтраны = "643",
                  КодРегион = objAlko["Address"].ToString().Split('^')[0],
                  Индекс = objAlko["Address"].ToString().Split('^')[1],
                  Район = objAlko["Address"].ToString().Split('^')[2],
                  Город = objAlko["Address"].ToString().Split('^')[3],
                  НаселПункт = objAlko["Address"].ToString().Split('^')[4],
                  Улица = objAlko["Address"].ToString().Split('^')[5],
                  Дом = objAlko["Address"].ToString().Split('^')[6],
                  Корпус = objAlko["Address"].ToString().Split('^')[7],
                  Кварт = objAlko["Address"].ToString().Split('^')[8],
                  Литера = objAlko["Address"].ToString().Split('^')[9]
               },
               Наим = objAlko["DisplayName"].ToString(),
               Оборот = GetOborot12(Convert.ToInt32(objAlko["id"]), out NalOborot),
               НаличиеОборота = NalOborot
            };

            // КППЮЛ is written only when the object row has a non-blank KPP.
            if (!string.IsNullOrWhiteSpace(objAlko["KPP"].ToString()))
            {
               ObemOburot.КППЮЛ = objAlko["KPP"].ToString();
            }
            ObemOburot.НаличиеОборота = NalOborot;
            // For a zero declaration, every object is reported with no turnover and no Оборот
            // array. GetOborot12 has already run by then, so the counters it advanced stay
            // advanced.
            if (DeclarationData.NullDekl == true)
            {
               ObemOburot.НаличиеОборота = false;
               ObemOburot.Оборот = null;
            }
            ObemOburot12.Add(ObemOburot);
         }
         return ObemOburot12.ToArray();
      }
      /// <summary>
      /// Tries every value of the code enum in declaration order, and keeps a code only if at least
      /// one producer entry was found for it and this object. Example: with OborotPN at 5 and only
      /// two codes having data, those two get ПN 5 and 6, OborotPN ends at 7 and NalOborot is true.
      /// With no data the result is an empty array and NalOborot is false.
      /// </summary>
      ФайлДокументОбъемОборотаОборот[] GetOborot12(int ObjectID, out bool NalOborot)
      {
         List<ФайлДокументОбъемОборотаОборот> Oborot12 = new List<ФайлДокументОбъемОборотаОборот>();
         foreach (ФайлДокументОбъемОборотаОборотП000000000003 CodeAP in Enum.GetValues(typeof(ФайлДокументОбъемОборотаОборотП000000000003)))
         {
            ФайлДокументОбъемОборотаОборот tmpOborot12 = new ФайлДокументОбъемОборотаОборот
            {
               П000000000003 = CodeAP,
               ПN = DeclarationData.OborotPN,
               СведПроизвИмпорт = GetSvedProizvImport12((int)CodeAP, ObjectID)
            };
            if (tmpOborot12.СведПроизвИмпорт.Length > 0)
            {
               DeclarationData.OborotPN++;
               Oborot12.Add(tmpOborot12);
            }
         }
         if (Oborot12.Count == 0)
         {
            NalOborot = false;
         }
         else
         {
            NalOborot = true;
         }
         return Oborot12.ToArray();
      }
      /// <summary>
      /// Visits every producer row for the given code and object. A producer is kept only when
      /// GetPost12 returns at least one supplier; Движение is computed even for producers that end
      /// up dropped.
      /// </summary>
      ФайлДокументОбъемОборотаОборотСведПроизвИмпорт[] GetSvedProizvImport12(int CodeAP, int ObjectID)
      {
         List<ФайлДокументОбъемОборотаОборотСведПроизвИмпорт> SvedProizvImportList12 = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпорт>();
         foreach (DataRowView Producer in DeclarationData.BsProducers)
         {
            int ProdID = Convert.ToInt32(Producer["PID"]);
            ФайлДокументОбъемОборотаОборотСведПроизвИмпорт SvedProizvImport = new ФайлДокументОбъемОборотаОборотСведПроизвИмпорт
            {
               ПN = DeclarationData.SvedProizvImportPN,
               ИдПроизвИмп = ProdID,
               Движение = GetDvij12(CodeAP, ProdID, ObjectID),
               Поставщик = GetPost12(CodeAP, ProdID, ObjectID)
            };
            // GetPost12 returns null when no purchase rows match, so both null and empty mean
            // nothing to report.
            if (SvedProizvImport.Поставщик != null && SvedProizvImport.Поставщик.Length > 0)
            {
               DeclarationData.SvedProizvImportPN++;
               SvedProizvImportList12.Add(SvedProizvImport);
            }
         }
         return SvedProizvImportList12.ToArray();
      }

      /// <summary>
      /// Replaces the shared Bsoperations filter with this code, producer and object, then emits
      /// one movement entry per matching row, numbered from DvijPN.
      /// </summary>
      ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение[] GetDvij12(int CodeAP, int ProdID, int ObjectID)
      {
         List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение> DvigList12 = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение>();
         DeclarationData.Bsoperations.RemoveFilter();
         // The filter is built from integer values, so the DataView expression compares numbers
         // without quoting.
         DeclarationData.Bsoperations.Filter = string.Format("CodeAP = {0} AND  PID = {1} AND ObID = {2}", CodeAP, ProdID, ObjectID);
         foreach (DataRowView item in DeclarationData.Bsoperations)
         {
            ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение Dvij = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение
            {
               ПN = DeclarationData.DvijPN,
               П100000000006 = Convert.ToDecimal(item["PrevDal"]),
               П100000000007 = 0,
               П100000000008 = Convert.ToDecimal(item["op1DAL"]),
               П100000000009 = 0,
               П100000000010 = Convert.ToDecimal(item["op1DAL"]),
               П100000000011 = Convert.ToDecimal(item["op34DAL"]),
               П100000000012 = Convert.ToDecimal(item["op7DAL"]) + (Convert.ToDecimal(item["op4DAL"]) > 0 ? Convert.ToDecimal(item["op4DAL"]) : 0),
               П100000000013 = Convert.ToDecimal(item["op1DAL"]) + Convert.ToDecimal(item["op7DAL"]) + Convert.ToDecimal(item["op34DAL"]) + (Convert.ToDecimal(item["op4DAL"]) > 0 ? Convert.ToDecimal(item["op4DAL"]) : 0),
               П100000000014 = Convert.ToDecimal(item["op2DAL"]),
               П100000000015 = Convert.ToDecimal(item["op8DAL"]) + Convert.ToDecimal(item["op3DAL"]) + (Convert.ToDecimal(item["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(item["op4DAL"])) : 0),
               П100000000016 = Convert.ToDecimal(item["op39DAL"]),
               П100000000017 = Convert.ToDecimal(item["op2DAL"]) + Convert.ToDecimal(item["op8DAL"]) + Convert.ToDecimal(item["op39DAL"]) + (Convert.ToDecimal(item["op4DAL"]) < 0 ? Math.Abs(Convert.ToDecimal(item["op4DAL"])) : 0) + Convert.ToDecimal(item["op3DAL"]),
               П100000000018 = Convert.ToDecimal(item["postDAL"])
            };
            DvigList12.Add(Dvij);
            DeclarationData.DvijPN++;
         }
         return DvigList12.ToArray();
      }

      /// <summary>
      /// Replaces the shared BsPurchase filter with this producer, object and code. It returns null
      /// rather than an empty array when nothing matches; otherwise it gives one supplier per
      /// purchase row, numbered from PostPN.
      /// </summary>
      ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик[] GetPost12(int CodeAP, int ProdID, int ObjectID)
      {
         List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик> Supplier12 = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик>();
         DeclarationData.BsPurchase.RemoveFilter();
         DeclarationData.BsPurchase.Filter = string.Format("ProdID = {0} AND ObID = {1} AND CodeAP = {2}", ProdID.ToString(), ObjectID, CodeAP);
         if (DeclarationData.BsPurchase.Count == 0)
         {
            return null;
         }
         foreach (DataRowView post in DeclarationData.BsPurchase)
         {
            ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик Supplier = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик
            {
               ИдПоставщика = (int)post["PurchID"],
               ПN = DeclarationData.PostPN,
               Продукция = PostProduction12(post)
            };
            Supplier12.Add(Supplier);
            DeclarationData.PostPN++;
         }
         return Supplier12.ToArray();
      }
      /// <summary>
      /// Wraps one purchase row as a single-element product array.
      /// </summary>
      ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция[] PostProduction12(DataRowView Dr)
      {
         List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция> Production12 = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция>();
         ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция Production = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция
         {
            П200000000013 = string.IsNullOrWhiteSpace(Dr["PurcDate"].ToString()) ? DateTime.Now.ToString("dd.MM.yyyy") : Convert.ToDateTime(Dr["PurcDate"]).ToString("dd.MM.yyyy"),
            П200000000014 = Dr["PurchNumb"].ToString(),
            П200000000015 = Dr["DocNumber"].ToString(),
            П200000000016 = Convert.ToDecimal(Dr["Quantity"])
         };
         Production12.Add(Production);
         return Production12.ToArray();
      }
   }
}
