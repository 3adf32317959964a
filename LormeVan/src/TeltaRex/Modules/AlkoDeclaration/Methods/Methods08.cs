/*
 * Builds a declaration XML document from a DeclarationData object and writes it to the file named
 * there, encoded as windows-1251. CreateXML is the entry point: it stores the DeclarationData,
 * reads the organization's header row and its organization record, then fills the report header,
 * the supplier and producer directories and one turnover section per object. Turnover is built
 * top-down: GetObiemOborot walks the objects, GetOborot each code value, GetSvedProizvImport each
 * producer, and GetDvij and GetPost the movement and supply rows under them. These helpers share
 * the BindingSources on DeclarationData and re-filter them as they go. Whenever an entry is kept,
 * they advance one of its four PN counters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems08;

namespace LormeVan.TeltaRex.Modules.AlkoDeclaration.Methods
{
	/// <summary>
	/// Holds per-call state, so one instance should build one document at a time; the other public
	/// methods read the field set by CreateXML.
	/// </summary>
	public class Methods08
	{
		/// <summary>
		/// Set at the start of CreateXML; every helper reads its BindingSources, flags and PN
		/// counters from here, so calling them before CreateXML dereferences null.
		/// </summary>
		private DeclarationData DeclarationData;

		/// <summary>
		/// Filtered to the single organization record whose ID matches the header row's
		/// OrganizationID.
		/// </summary>
		private BindingSource BsOrganization = new BindingSource();

		/// <summary>
		/// Filtered to the row with ObjectID 0, which supplies the director, accountant and address
		/// for the organization block.
		/// </summary>
		private BindingSource BsOrgData = new BindingSource();

		public void CreateXML(DeclarationData DeclarationData)
		{
			this.DeclarationData = DeclarationData;
			// If the filter matches no row, Current is null and the indexer on the following lines
			// throws.
			BsOrgData.DataSource = DataBaseAlkoDeklManager.GetOrgData(DeclarationData.OrgID);
			BsOrgData.RemoveFilter();
			BsOrgData.Filter = "ObjectID = 0";
			DataRowView dataRowView = (DataRowView)BsOrgData.Current;
			Organization_v2.GetOrganizations(DeclarationData.dsGlobalData);
			BsOrganization.DataSource = DeclarationData.dsGlobalData.Tables["Organizations"];
			BsOrganization.RemoveFilter();
			// The ID is spliced into the filter text as-is, so an empty OrganizationID yields an
			// invalid filter expression.
			BsOrganization.Filter = "ID = " + dataRowView["OrganizationID"];
			DataRowView dataRowView2 = (DataRowView)BsOrganization.Current;
			// Object initializers run in source order, so the header, then the directories, then
			// the turnover section are built, and the PN counters advance only inside the turnover
			// section.
			Файл файл = new Файл();
			файл.ВерсФорм = ФайлВерсФорм.Item44;
			файл.ДатаДок = DateTime.Now.ToString("dd.MM.yyyy");
			файл.НаимПрог = "TeltaRex Commerce " + Assembly.GetExecutingAssembly().GetName().Version;
			файл.ФормаОтч = new ФайлФормаОтч
			{
				ГодПериодОтч = DeclarationData.GodPeriod,
				НомФорм = ФайлФормаОтчНомФорм.Item38,
				ПризПериодОтч = (ФайлФормаОтчПризПериодОтч)DeclarationData.Kvartal,
				Item = GetItemKor()
			};
			файл.Справочники = new ФайлСправочники
			{
				Поставщики = GetSuppliers(),
				ПроизводителиИмпортеры = GetProducers()
			};
			// The name fields take space-separated tokens in order: "A B C" gives A, B and C,
			// while a double space yields an empty token, so "A  B" leaves Имя empty.
			файл.Документ = new ФайлДокумент
			{
				Организация = new ФайлДокументОрганизация
				{
					ОтветЛицо = new ФайлДокументОрганизацияОтветЛицо
					{
						Руководитель = new ФайлДокументОрганизацияОтветЛицоРуководитель
						{
							Фамилия = dataRowView["Director"].ToString().Split(' ')[0],
							Имя = ((dataRowView["Director"].ToString().Split(' ').Length > 1) ? dataRowView["Director"].ToString().Split(' ')[1] : string.Empty),
							Отчество = ((dataRowView["Director"].ToString().Split(' ').Length > 2) ? dataRowView["Director"].ToString().Split(' ')[2] : string.Empty)
						},
						Главбух = new ОтветЛицо
						{
							Фамилия = dataRowView["Accountant"].ToString().Split(' ')[0],
							Имя = ((dataRowView["Accountant"].ToString().Split(' ').Length > 1) ? dataRowView["Accountant"].ToString().Split(' ')[1] : string.Empty),
							Отчество = ((dataRowView["Accountant"].ToString().Split(' ').Length > 2) ? dataRowView["Accountant"].ToString().Split(' ')[2] : string.Empty)
						}
					},
					Реквизиты = new ФайлДокументОрганизацияРеквизиты
					{
						EmailОтпр = dataRowView2["EMail"].ToString(),
						АдрОрг = new АдрТип
						{
							КодСтраны = "643",
							КодРегион = dataRowView["Address"].ToString().Split('^')[0],
							Индекс = dataRowView["Address"].ToString().Split('^')[1],
							Район = dataRowView["Address"].ToString().Split('^')[2],
							Город = dataRowView["Address"].ToString().Split('^')[3],
							НаселПункт = dataRowView["Address"].ToString().Split('^')[4],
							Улица = dataRowView["Address"].ToString().Split('^')[5],
							Дом = dataRowView["Address"].ToString().Split('^')[6],
							Корпус = dataRowView["Address"].ToString().Split('^')[7],
							Кварт = dataRowView["Address"].ToString().Split('^')[8],
							Литера = dataRowView["Address"].ToString().Split('^')[9]
						},
						Наим = dataRowView2["DisplayName"].ToString(),
						ТелОрг = dataRowView2["Phone"].ToString(),
						Item = GetRekvOrg(dataRowView2["IdentityNumber"].ToString(), dataRowView2["TaxNumber"].ToString())
					}
				},
				ОбъемОборота = GetObiemOborot()
			};
			Файл oBJ = файл;
			// FileMode.Create overwrites any existing file at this path.
			using (FileStream output = new FileStream(DeclarationData.FileName, FileMode.Create, FileAccess.Write))
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(Файл));
				XmlWriterSettings settings = new XmlWriterSettings
				{
					Indent = true,
					IndentChars = "\t",
					Encoding = Encoding.GetEncoding("windows-1251")
				};
				XmlWriter xmlWriter = XmlWriter.Create(output, settings);
				xmlSerializer.Serialize(xmlWriter, oBJ);
			}
		}

		/// <summary>
		/// Produces one turnover entry per row currently visible in BsObjectsAlko, with the same
		/// '^'-split address layout as the organization address, so it needs ten parts too.
		/// </summary>
		public ФайлДокументОбъемОборота[] GetObiemOborot()
		{
			List<ФайлДокументОбъемОборота> list = new List<ФайлДокументОбъемОборота>();
			foreach (DataRowView objectsAlko in DeclarationData.BsObjectsAlko)
			{
				// Receives whether GetOborot kept any entry.
				bool NalOborot = true;
				ФайлДокументОбъемОборота файлДокументОбъемОборота = new ФайлДокументОбъемОборота
				{
					АдрОрг = new АдрТип
					{
						КодСтраны = "643",
						КодРегион = objectsAlko["Address"].ToString().Split('^')[0],
						Индекс = objectsAlko["Address"].ToString().Split('^')[1],
						Район = objectsAlko["Address"].ToString().Split('^')[2],
						Город = objectsAlko["Address"].ToString().Split('^')[3],
						НаселПункт = objectsAlko["Address"].ToString().Split('^')[4],
						Улица = objectsAlko["Address"].ToString().Split('^')[5],
						Дом = objectsAlko["Address"].ToString().Split('^')[6],
						Корпус = objectsAlko["Address"].ToString().Split('^')[7],
						Кварт = objectsAlko["Address"].ToString().Split('^')[8],
						Литера = objectsAlko["Address"].ToString().Split('^')[9]
					},
					Наим = objectsAlko["DisplayName"].ToString(),
					Оборот = GetOborot(Convert.ToInt32(objectsAlko["id"]), out NalOborot)
				};
				// KPP is written only when non-blank, so objects without one omit the element
				// rather than emitting an empty value.
				if (!string.IsNullOrWhiteSpace(objectsAlko["KPP"].ToString()))
				{
					файлДокументОбъемОборота.КППЮЛ = objectsAlko["KPP"].ToString();
				}
				// GetOborot has already run at this point, so the PN counters have already
				// advanced even though the turnover array is dropped for this object.
				if (DeclarationData.NullDekl)
				{
					файлДокументОбъемОборота.Оборот = null;
				}
				list.Add(файлДокументОбъемОборота);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Tries every value of the code enum in declaration order, casting each to int to use as
		/// the CodeAP filter value, and keeps a code only if at least one producer block came back
		/// for it.
		/// </summary>
		private ФайлДокументОбъемОборотаОборот[] GetOborot(int ObjectID, out bool NalOborot)
		{
			List<ФайлДокументОбъемОборотаОборот> list = new List<ФайлДокументОбъемОборотаОборот>();
			foreach (ФайлДокументОбъемОборотаОборотП000000000003 value in Enum.GetValues(typeof(ФайлДокументОбъемОборотаОборотП000000000003)))
			{
				ФайлДокументОбъемОборотаОборот файлДокументОбъемОборотаОборот = new ФайлДокументОбъемОборотаОборот
				{
					П000000000003 = value,
					ПN = DeclarationData.OborotPN,
					СведПроизвИмпортер = GetSvedProizvImport((int)value, ObjectID)
				};
				if (файлДокументОбъемОборотаОборот.СведПроизвИмпортер != null && файлДокументОбъемОборотаОборот.СведПроизвИмпортер.Length != 0)
				{
					// Read into ПN before the increment, so kept entries get consecutive numbers
					// across the whole document, starting from whatever OborotPN held when
					// CreateXML was called.
					DeclarationData.OborotPN++;
					list.Add(файлДокументОбъемОборотаОборот);
				}
			}
			NalOborot = ((list.Count != 0) ? true : false);
			return list.ToArray();
		}

		/// <summary>
		/// Removes the producer filter first so that every producer is considered, and keeps a
		/// producer only if it has at least one supplier or movement entry for this code and
		/// object.
		/// </summary>
		private ФайлДокументОбъемОборотаОборотСведПроизвИмпортер[] GetSvedProizvImport(int CodeAP, int ObjectID)
		{
			List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер> list = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортер>();
			DeclarationData.BsPurchase.Filter = $"CodeAP = {CodeAP} AND ObID = {ObjectID}";
			DeclarationData.BsProducers.RemoveFilter();
			foreach (DataRowView bsProducer in DeclarationData.BsProducers)
			{
				// This number is used both as the PID filter for movements and as the ProdID
				// filter for purchases.
				int NumProducer = Convert.ToInt32(bsProducer["PID"]);
				ФайлДокументОбъемОборотаОборотСведПроизвИмпортер файлДокументОбъемОборотаОборотСведПроизвИмпортер = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортер
				{
					Движение = GetDvij(CodeAP, NumProducer, ObjectID),
					Поставщик = GetPost(CodeAP, NumProducer, ObjectID),
					ПN = DeclarationData.SvedProizvImportPN,
					ИдПроизвИмп = NumProducer
				};
				if ((файлДокументОбъемОборотаОборотСведПроизвИмпортер.Поставщик != null && файлДокументОбъемОборотаОборотСведПроизвИмпортер.Поставщик.Length != 0) || (файлДокументОбъемОборотаОборотСведПроизвИмпортер.Движение != null && файлДокументОбъемОборотаОборотСведПроизвИмпортер.Движение.Length != 0))
				{
					DeclarationData.SvedProizvImportPN++;
					list.Add(файлДокументОбъемОборотаОборотСведПроизвИмпортер);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Each operation row that matches the code, producer and object becomes one movement
		/// entry; a row is kept only if at least one of its values is non-zero.
		/// </summary>
		private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение[] GetDvij(int CodeAP, int ProdID, int ObjectID)
		{
			List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение> list = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение>();
			DeclarationData.Bsoperations.RemoveFilter();
			DeclarationData.Bsoperations.Filter = string.Format("CodeAP = {0} AND  PID = {1} AND ObID = {2}", CodeAP, ProdID, ObjectID);
			foreach (DataRowView bsoperation in DeclarationData.Bsoperations)
			{
				ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение
				{
					ПN = DeclarationData.DvijPN,
					П100000000006 = Math.Round(Convert.ToDecimal(bsoperation["PrevDal"]), 5) + new decimal(0, 0, 0, isNegative: false, 5),
					П100000000007 = 0m,
					П100000000008 = Math.Round(Convert.ToDecimal(bsoperation["op1DAL"]), 5) + new decimal(0, 0, 0, isNegative: false, 5),
					П100000000009 = 0m,
					П100000000010 = Math.Round(Convert.ToDecimal(bsoperation["op1DAL"]), 5) + new decimal(0, 0, 0, isNegative: false, 5),
					П100000000011 = Math.Round(Convert.ToDecimal(bsoperation["op34DAL"]), 5) + new decimal(0, 0, 0, isNegative: false, 5),
					П100000000012 = ((Math.Round(Convert.ToDecimal(bsoperation["op4DAL"]), 5) > 0m) ? (Math.Round(Convert.ToDecimal(bsoperation["op4DAL"]), 5) + new decimal(0, 0, 0, isNegative: false, 5)) : 0m),
					П100000000013 = Math.Round(Convert.ToDecimal(bsoperation["op8DAL"]), 5) + new decimal(0, 0, 0, isNegative: false, 5),
					П100000000014 = Math.Round(Convert.ToDecimal(bsoperation["op1DAL"]) + Convert.ToDecimal(bsoperation["op8DAL"]) + Convert.ToDecimal(bsoperation["op34DAL"]), 5) + ((Math.Round(Convert.ToDecimal(bsoperation["op4DAL"]), 5) > 0m) ? Math.Round(Convert.ToDecimal(bsoperation["op4DAL"]), 5) : 0m) + new decimal(0, 0, 0, isNegative: false, 5),
					П100000000015 = Math.Round(Convert.ToDecimal(bsoperation["op2DAL"]), 5) + new decimal(0, 0, 0, isNegative: false, 5),
					П100000000016 = Math.Round(Convert.ToDecimal(bsoperation["op3DAL"]), 5) + ((Math.Round(Convert.ToDecimal(bsoperation["op4DAL"]), 5) < 0m) ? Math.Round(Math.Abs(Convert.ToDecimal(bsoperation["op4DAL"])), 5) : 0m),
					П100000000017 = Math.Round(Convert.ToDecimal(bsoperation["op39DAL"]), 5) + new decimal(0, 0, 0, isNegative: false, 5),
					П100000000018 = Math.Round(Convert.ToDecimal(bsoperation["op7DAL"]), 5) + new decimal(0, 0, 0, isNegative: false, 5),
					П100000000019 = Math.Round(Convert.ToDecimal(bsoperation["op2DAL"]) + Convert.ToDecimal(bsoperation["op7DAL"]) + Convert.ToDecimal(bsoperation["op39DAL"]), 5) + ((Math.Round(Convert.ToDecimal(bsoperation["op4DAL"]), 5) < 0m) ? Math.Round(Math.Abs(Convert.ToDecimal(bsoperation["op4DAL"])), 5) : 0m) + Math.Round(Convert.ToDecimal(bsoperation["op3DAL"]), 5) + new decimal(0, 0, 0, isNegative: false, 5),
					П100000000020 = Math.Round(Convert.ToDecimal(bsoperation["postDAL"]), 5) + new decimal(0, 0, 0, isNegative: false, 5)
				};
				ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2 = файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение;
				// П100000000007 and П100000000009 are always zero, so in practice the other
				// thirteen values decide whether the row is kept.
				if (файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000006 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000007 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000008 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000009 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000010 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000011 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000012 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000013 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000014 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000015 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000016 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000017 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000018 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000019 != 0m || файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2.П100000000020 != 0m)
				{
					list.Add(файлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение2);
					DeclarationData.DvijPN++;
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// For each supplier, BsPurchase is re-filtered to that supplier's purchases for this
		/// producer, object and code, and the supplier is kept only if any rows match. BsPurchase
		/// is left filtered to the last supplier when the method returns.
		/// </summary>
		private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик[] GetPost(int CodeAP, int ProdID, int ObjectID)
		{
			List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик> list = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик>();
			foreach (DataRowView bsSupplier in DeclarationData.BsSuppliers)
			{
				ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик файлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик();
				DeclarationData.BsPurchase.RemoveFilter();
				DeclarationData.BsPurchase.Filter = $"ProdID = {ProdID} AND ObID = {ObjectID} AND CodeAP = {CodeAP} AND PurchID = {bsSupplier["PID"]}";
				if (DeclarationData.BsPurchase.Count != 0)
				{
					// The direct cast unboxes, so the PID column must hold an Int32 here or an
					// InvalidCastException is thrown.
					файлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик.ИдПоставщика = (int)bsSupplier["PID"];
					файлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик.ПN = DeclarationData.PostPN;
					// Both lists read the same filtered rows and split them by OperType.
					файлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик.Поставка = PostProduction(DeclarationData.BsPurchase);
					файлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик.Возврат = PostProductionReturn(DeclarationData.BsPurchase);
					list.Add(файлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик);
					DeclarationData.PostPN++;
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Takes the OperType 1 rows from the already-filtered source. A blank purchase date falls
		/// back to today's date, in the same dd.MM.yyyy format.
		/// </summary>
		private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка[] PostProduction(BindingSource Bs)
		{
			List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка> list = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка>();
			foreach (DataRowView item in Bs)
			{
				// Unboxing cast: OperType must be stored as Int32.
				if ((int)item["OperType"] == 1)
				{
					ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка файлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка
					{
						П000000000013 = ((!string.IsNullOrWhiteSpace(item["PurcDate"].ToString())) ? Convert.ToDateTime(item["PurcDate"]).ToString("dd.MM.yyyy") : DateTime.Now.ToString("dd.MM.yyyy")),
						П000000000014 = item["PurchNumb"].ToString(),
						П000000000015 = item["DocNumber"].ToString(),
						П000000000016 = Math.Round(Convert.ToDecimal(item["Quantity"]), 5) + new decimal(0, 0, 0, isNegative: false, 5),
						П000000000016Specified = true
					};
					list.Add(файлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Same as PostProduction but selects OperType 39 rows; DocNumber fills both П000000000014
		/// and П000000000015.
		/// </summary>
		private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат[] PostProductionReturn(BindingSource Bs)
		{
			List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат> list = new List<ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат>();
			foreach (DataRowView item in Bs)
			{
				if ((int)item["OperType"] == 39)
				{
					ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат файлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат = new ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат
					{
						П000000000013 = ((!string.IsNullOrWhiteSpace(item["PurcDate"].ToString())) ? Convert.ToDateTime(item["PurcDate"]).ToString("dd.MM.yyyy") : DateTime.Now.ToString("dd.MM.yyyy")),
						П000000000014 = item["DocNumber"].ToString(),
						П000000000015 = item["DocNumber"].ToString(),
						П000000000016 = Math.Round(Convert.ToDecimal(item["Quantity"]), 5) + new decimal(0, 0, 0, isNegative: false, 5),
						П000000000016Specified = true
					};
					list.Add(файлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Returned as object so it can be assigned to the Item property, which takes either
		/// requisites type; a blank or whitespace KPP selects the ФЛ form carrying the INN alone.
		/// </summary>
		public object GetRekvOrg(string INN, string KPP)
		{
			object result;
			if (string.IsNullOrWhiteSpace(KPP))
			{
				result = new ФайлДокументОрганизацияРеквизитыФЛ
				{
					ИННФЛ = INN
				};
			}
			else
			{
				result = new ФайлДокументОрганизацияРеквизитыЮЛ
				{
					ИННЮЛ = INN,
					КППЮЛ = KPP
				};
			}
			return result;
		}

		/// <summary>
		/// Lists every row currently visible in BsSuppliers without filtering, so the directory can
		/// include suppliers that never appear in a turnover entry.
		/// </summary>
		public ФайлСправочникиПоставщики[] GetSuppliers()
		{
			List<ФайлСправочникиПоставщики> list = new List<ФайлСправочникиПоставщики>();
			foreach (DataRowView bsSupplier in DeclarationData.BsSuppliers)
			{
				ФайлСправочникиПоставщики item = new ФайлСправочникиПоставщики
				{
					ИдПостав = Convert.ToInt32(bsSupplier["PID"]),
					П000000000007 = bsSupplier["Partner"].ToString(),
					Item = GetTypeSuppl(bsSupplier)
				};
				list.Add(item);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Lists every row currently visible in BsProducers, with the same ЮЛ/ФЛ choice by KPP as
		/// suppliers.
		/// </summary>
		public ФайлСправочникиПроизводителиИмпортеры[] GetProducers()
		{
			List<ФайлСправочникиПроизводителиИмпортеры> list = new List<ФайлСправочникиПроизводителиИмпортеры>();
			foreach (DataRowView bsProducer in DeclarationData.BsProducers)
			{
				ФайлСправочникиПроизводителиИмпортеры item = new ФайлСправочникиПроизводителиИмпортеры
				{
					ИДПроизвИмп = Convert.ToInt32(bsProducer["PID"]),
					П000000000004 = bsProducer["Partner"].ToString(),
					Item = GetTypeProducer(bsProducer)
				};
				list.Add(item);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Korrekt selects the correcting form carrying KorrektNumber; otherwise the primary form
		/// is used, with no number.
		/// </summary>
		public object GetItemKor()
		{
			object result;
			if (DeclarationData.Korrekt)
			{
				result = new ФайлФормаОтчКорректирующая
				{
					НомерКорр = DeclarationData.KorrektNumber
				};
			}
			else
			{
				object item = new ФайлФормаОтчПервичная();
				result = item;
			}
			return result;
		}

		/// <summary>
		/// A non-blank KPP selects the ЮЛ form with INN and KPP, and a blank one selects the ФЛ
		/// form with INN alone.
		/// </summary>
		private object GetTypeSuppl(DataRowView Dr)
		{
			object result;
			if (!string.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
			{
				result = new ФайлСправочникиПоставщикиЮЛ
				{
					П000000000009 = Dr["INN"].ToString(),
					П000000000010 = Dr["KPP"].ToString()
				};
			}
			else
			{
				result = new ФайлСправочникиПоставщикиФЛ
				{
					П000000000009 = Dr["INN"].ToString()
				};
			}
			return result;
		}

		/// <summary>
		/// Same selection as GetTypeSuppl, filling the producer directory's own field numbers.
		/// </summary>
		private object GetTypeProducer(DataRowView Dr)
		{
			object result;
			if (!string.IsNullOrWhiteSpace(Dr["KPP"].ToString()))
			{
				result = new ФайлСправочникиПроизводителиИмпортерыЮЛ
				{
					П000000000005 = Dr["INN"].ToString(),
					П000000000006 = Dr["KPP"].ToString()
				};
			}
			else
			{
				result = new ФайлСправочникиПроизводителиИмпортерыФЛ
				{
					П000000000005 = Dr["INN"].ToString()
				};
			}
			return result;
		}
	}
}
