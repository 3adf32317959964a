/*
 * Runs the per-type checks that come before a good is added to the current receipt of the front
 * form, plus helpers that fill in fields on the resulting operation. Each Select or Check method
 * takes an Item, may show dialogs or messages, and fills marking, quantity, price, barcode or note
 * fields on it. A false return stops the addition. Several checks apply only when the country
 * setting is Russia and return true elsewhere. The methods share the form's opData,
 * bsCurrentOperation, CurrentSettings_v2 and TeltaRexData state.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.TeltaRex.DialogForms;
using LormeVan.Modules.FrontOffice;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using Size = System.Drawing.Size;
using Screen = System.Windows.Forms.Screen;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.FrontOffice
{
	public partial class FShopStatic : TeltaRexFormFront
	{
		/// <summary>
		/// For draft beer and draft non-alcohol subtypes, binds the item to a beer tap and copies
		/// the tap's mark into item.Mark, with the mark quantity equal to item.Quantity. Every
		/// other subtype falls through to return true.
		/// </summary>
		bool SelectGoodDraftBeer(Item item)
		{
			switch (item.Good.Property.GoodSubType)
			{
				case EGoodSubType.DraftBeer:
				case EGoodSubType.DraftNonAlcohol:
					// When a tap is already attached, only the volume check runs. The expiry check
					// used in the branches below is not applied on this path.
					if (item.BeerTap != null)
					{
						decimal drCube = item.BeerTap.TotalQuantity;
						// A shortage blocks the item only while IsCheckMarkData is on. For
						// example, 3 litres left against a quantity of 5 still passes when
						// checking is off.
						if (drCube < item.Quantity && CurrentSettings_v2.IsCheckMarkData)
						{
							MessageFront.Show($"Не достаточно [{item.Good.DisplayName}] литров в кеге. Доступно {drCube}");
							return false;
						}
						item.Mark = new ItemMark(item.BeerTap.Mark) { GoodID = item.Good.ID };
						item.Mark.Quantity = item.Quantity;
						return true;
					}

					// Candidate taps are available ones for this good and the current object that
					// have a non-blank mark. The query is deferred, so each Count() call below
					// enumerates BeerTaps again.
					var bts = TeltaRexData.BeerTaps.Where(b => b.EStatus == EDictionaryStatus.Available && b.GoodID == item.Good.ID && !string.IsNullOrWhiteSpace(b.Mark) && b.ObjectID == opData.Object.ID);

					// With exactly one candidate, the tap is chosen without asking the user.
					if (bts.Count() == 1)
					{
						item.BeerTap = bts.FirstOrDefault();
						decimal cube = item.BeerTap.TotalQuantity;
						if (cube < item.Quantity && CurrentSettings_v2.IsCheckMarkData)
						{
							MessageFront.Show($"Не достаточно [{item.Good.DisplayName}] литров в кеге. Доступно {cube}");
							return false;
						}

						// An ExpirationDateCount of zero or less counts as expired. The user may
						// still add the item, and that confirmation is written to the application
						// log.
						if (item.BeerTap.ExpirationDateCount <= 0 && CurrentSettings_v2.IsCheckMarkData)
						{

							if (!MessageFront.ShowBool($"Закончился срок годности [{(item.BeerTap).ExpirationDate:dd.MM.yy}] у кеги на [{item.BeerTap.DisplayName}]. Желаете всё равно добавить?", "", Lang.Добавить, "", "Отмена"))
							{
								return false;
							}
							ApplicationLog.Add("Подтверждено добавление [{0}] с истёкшим [{1:dd.MM.yy}] сроком годности.", item.Good.DisplayName, item.BeerTap.ExpirationDate);

						}

						item.Mark = new ItemMark(item.BeerTap.Mark) { GoodID = item.Good.ID };
						item.Mark.Quantity = item.Quantity;
					}
					else if (bts.Count() > 1)
					{
						// With several candidates, the user picks a tap. Cancelling aborts the
						// addition. The chosen tap then goes through the same volume and expiry
						// checks as the single-tap branch.
						using (FSelectButton f = new FSelectButton(18, item.Good.ID))
						{
							if (f.ShowDialog(this) != DialogResult.OK)
							{
								return false;
							}

							item.BeerTap = f.selectedBeerTap;
							decimal cube = item.BeerTap.TotalQuantity;
							if (cube < item.Quantity && CurrentSettings_v2.IsCheckMarkData)
							{
								MessageFront.Show($"Не достаточно [{item.Good.DisplayName}] литров в кеге. Доступно {cube}");
								return false;
							}
							if (item.BeerTap.ExpirationDateCount <= 0 && CurrentSettings_v2.IsCheckMarkData)
							{

								if (!MessageFront.ShowBool($"Закончился срок годности [{(item.BeerTap).ExpirationDate:dd.MM.yy}] у кеги на [{item.BeerTap.DisplayName}]. Желаете всё равно добавить?", "", Lang.Добавить, "", "Отмена"))
								{
									return false;
								}
								ApplicationLog.Add("Подтверждено добавление [{0}] с истёкшим [{1:dd.MM.yy}] сроком годности.", item.Good.DisplayName, item.BeerTap.ExpirationDate);

							}
							item.Mark = new ItemMark(item.BeerTap.Mark) { GoodID = item.Good.ID };
							item.Mark.Quantity = item.Quantity;
						}
					}
					else
					{
						// No matching tap: the message depends on the subtype, but every path here
						// returns false.
						if (item.Good.Property.GoodSubType == EGoodSubType.DraftBeer)
						{
							MessageFront.Show("Для разливного пива требуется настроить подключение к крану.");
							return false;

						}
						if (item.Good.Property.GoodSubType == EGoodSubType.DraftNonAlcohol)
						{
							MessageFront.Show("Для безалкогольных разливных напиков требуется настроить подключение к крану.");
							return false;
						}
						return false;


					}


					// Reached only after one of the tap branches has assigned item.Mark, so the
					// method then returns true.
					break;
			}
			return true;
		}

		///// <summary>
		///// Открывает форму для выбора режима отгрузки ветеринарного препарата
		///// </summary>
		///// <param name="item"></param>
		///// <returns></returns> 
		bool SelectGoodVeterinary(Item item)
		{
			// Only Russian veterinary drugs and fodder are processed. Everything else passes
			// unchanged.
			if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Russia)
				return true;

			if (item.Good.Property.GoodSubType != EGoodSubType.VeterinaryDrug &&
				item.Good.Property.GoodSubType != EGoodSubType.VeterinaryFodder)
				return true;

			if (item.Good.Property.GoodSubType == EGoodSubType.VeterinaryFodder)
			{
				// Fodder requires the dialog opened on item.Mark to be confirmed. Cancelling
				// blocks the addition with a message.
				using (FMarkData f = new FMarkData(item.Mark))
				{
					if (f.ShowDialog(this) != DialogResult.OK)
					{
						MessageFront.Show("Требуется обязательно заполнить данные по рецепту/требованию.");
						return false;

					}
				}
			}

			// A sale in parts is offered only when the good's Ratio exceeds 1 and the user agrees.
			// Declining keeps the whole-unit sale and returns true.
			if (item.Good.Ratio > 1 && MessageFront.ShowBool("Указать количество для продажи частями?", "", "Указать", "", "Отмена"))
			{
				using (FCheckPrice f = new FCheckPrice(ETypeEnterValue.Amount, true, "", item.Good, 0, 0))
				{
					if (f.ShowDialog(this) != DialogResult.OK)
						return false;

					// The entered part count must be below the ratio. With Ratio 10, entering 10
					// is rejected and entering 3 is accepted.
					if (f.NewValue >= item.Good.Ratio)
					{
						MessageFront.Show($"Введённое количество [{f.NewValue}] больше или равно коэффициенту [{item.Good.Ratio}].");
						return false;
					}

					// Both item.Quantity and item.Mark.Quantity take the part count, so item.Mark
					// must already be set here.
					item.Quantity = f.NewValue;
					item.Mark.Quantity = f.NewValue;
					// Price per part is PriceOut / Ratio rounded to 2 places away from zero. For
					// example, 100 / 3 gives 33.33, and Measure becomes "3/10 " followed by the
					// main measure for 3 parts of 10.
					item.PriceOut = Math.Round(item.Good.PriceOut / item.Good.Ratio, 2, MidpointRounding.AwayFromZero);
					item.Measure = $"{item.Quantity}/{item.Good.Ratio} {item.Good.MeasureMain}";
					// Quantity and price now express parts, so the item's ratio becomes 1 and the
					// item is flagged as a partial mark sale.
					item.Ratio = 1;
					item.IsPartialMark = true;
				}
			}

			return true;
		}
		/// <summary>
		/// For Russian recipe goods of the alcohol subtype, finds an opened bottle of the component
		/// with enough volume left and marks the item with it. Every path inside the loop returns,
		/// so only the first matching recipe row is checked. If no recipe row matches, the method
		/// returns false.
		/// </summary>
		bool SelectGoodAlcoRecipe(Item item)
		{
			if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Russia)
				return true;

			if (item.Good.TypeID != (int)EGoodType.Recipe)
				return true;

			if (item.Good.Property.GoodSubType != EGoodSubType.Alcohol)
				return true;

			foreach (Recipe temp in TeltaRexData.Recipes.Where(r => r.ID == item.Good.ID && r.Property.GoodSubType == EGoodSubType.Alcohol))
			{

				// The component must have at least one opened mark for the current object;
				// otherwise the bottle has to be opened first.
				if (!Excises.GetMarks(temp.ComponentID, opData.Object.ID, out var marks) || marks.Count == 0)
				{
					MessageFront.Show("Требуется выполнить вскрытие бутылки [" + temp.DisplayName + "] для использования в [" + item.Good.DisplayName + "]");
					return false;
				}
				decimal оneСapacity = TeltaRexData.Alcohols
					.FirstOrDefault(a => a.GoodID == temp.ComponentID).Capacity;
				// The good's Capacity string is parsed and divided by 1000. For example, "50"
				// becomes 0.05 per unit sold.
				decimal capacity = ConvertString.ToDecimal(item.Good.Property.Capacity) / 1000;

				foreach (var openedMark in marks)
				{
					decimal sum = 0;
					// In FrontMode 1, the quantity of this good already on the receipt against the
					// same opened mark is multiplied by capacity. That volume already poured from
					// the bottle then counts against it.
					if (CurrentSettings_v2.FrontMode == 1)
					{
						sum = bsCurrentOperation.List.OfType<Operation>().ToList()
						.Where(o => o.Good.ID == item.Good.ID &&
						o.Marks != null &&
						o.Marks.Any(m => m.GoodID == temp.ComponentID && m.Value.Equals(openedMark.Value)))
						.Sum(o => o.Quantity) * capacity;
					}

					// Example: with capacity 0.05, quantity 2 and sum 0.1, the mark needs at least
					// 0.2 remaining.
					if (openedMark.Quantity >= capacity * item.Quantity + sum)
					{
						// The first mark with enough volume is used. Its GoodID is the component,
						// its quantity is the volume consumed, and the production date output is
						// ignored.
						item.Mark = MarkProduction.ToMarkType(openedMark.Value, out var dateProd);
						item.Mark.GoodID = temp.ComponentID;
						item.Mark.Quantity = capacity * item.Quantity;
						return true;
					}
				}
				// No opened mark of this component had enough volume left.
				MessageFront.Show("Выполните вскрытие новой бутылки [" + temp.DisplayName + "]. Во вскрытых бутылках не достаточно количества.", "Требуется вскрытие бутылки");
				return false;
			}
			return false;
		}
		/// <summary>
		/// Открывает форму создания абонемента
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns> 
		bool SelectGoodSubscription(Item item)
		{
			// Non-subscription goods pass. For subscriptions, the creation dialog must succeed
			// before the name and barcode are set.
			if (item.Good.TypeID != (int)EGoodType.Subscription)
				return true;


			if (OpenCreateSubscription(item) == false)
				return false;

			// The receipt name combines the print name, document number and validity period in
			// dd.MM.yyyy form.
			item.SpecialName = $"{item.Good.PrintName}, №{item.Subscription.DocNumber} ({item.Subscription.StartDate:dd.MM.yyyy}-{item.Subscription.EndDate:dd.MM.yyyy})";


			int.TryParse(opData.Object.Code, out int batchNumberSub);
			// The good's barcode is replaced by one generated from the subscription number and the
			// object code.
			item.Good.Barcode = GeneratedBarcode.GetSubscription(item.Subscription.DocNumber, opData.Object.Code);


			return true;
		}

		/// <summary>
		/// Выбор подарочного сертификата
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private bool SelectCertificate(Item item)
		{
			// For certificates, the user enters a certificate number. An already sold number is
			// rejected unless re-sale is enabled in settings.
			if (item.Good.TypeID != (int)EGoodType.Certificate)
				return true;

			using (FCheckPrice f = new FCheckPrice(ETypeEnterValue.NumberCertificate, true, "", null, 0, 0))
			{
				if (f.ShowDialog(this) != DialogResult.OK)
					return false;

				if (Certificate.IsSale(item.Good.ID, f.NewValueSpecial))
				{
					if (!CurrentSettings_v2.IsReSaleCertificate)
					{
						MessageFront.Show($"Сертификат [{item.Good.DisplayName}] с номером {f.NewValueSpecial} ранее был продан.", "Сертификат уже продан");
						return false;
					}

					// A re-sold certificate with a positive balance can be re-added after
					// confirmation and an access-right check. It is recorded with Sign -1 and a
					// note, which the prompt presents as zeroing the balance. If the balance is
					// zero or the user declines, the certificate is still added.
					Certificate.Get(out var certificate, f.NewValueSpecial);
					if (certificate.Value > 0 &&
						MessageFront.ShowBool($"Сертификат [{item.Good.DisplayName}] с номером {f.NewValueSpecial} ранее был продан и имеет положительный баланс. Желаете обнулить баланс и добавить?", "", "Обнулить и добавить", "", "Отмена"))
					{
						if (!Front.CheckAccessClient(this, nameof(GroupRightsWriteOff.WriteOffCertificateBalance)))
						{
							return false;
						}

						certificate.Sign = -1;
						certificate.CreatedDateTime = DateTime.Now;
						certificate.Note = "Обнуление баланса для последующей продажи";
						if (!certificate.Add())
						{
							MessageFront.Show($"Не удалось обнулить сертификат [{item.Good.DisplayName}] с номером {f.NewValueSpecial}.");
							return false;
						}
					}
				}

				// The certificate number travels with the item in its Note.
				item.Note = f.NewValueSpecial;
			}

			return true;
		}
		#region Лояльность
		/// <summary>
		/// Adds a product chosen by a loyalty rule as a new operation in bsOpWithRules, at the
		/// given price and quantity. Unknown IDs and complex, component, subscription or computed
		/// products are ignored without a message.
		/// </summary>
		public void AddProductInLoyality(int productId, decimal quantity, decimal price)
		{
			if (!Good_v3.Get(productId, out var product))
				return;

			if (product.TypeID == (int)EGoodType.ComplexComponent ||
				product.TypeID == (int)EGoodType.Complex ||
				product.TypeID == (int)EGoodType.Subscription ||
				product.TypeID == (int)EGoodType.Computed)
			{
				return;
			}

			opData.Rest(0);


			Operation op = (Operation)bsOpWithRules.AddNew();
			op.Good = product;
			op.Ratio = 1;
			op.DisplayName = product.DisplayName;
			op.PrintName = product.PrintName;

			// PrintProductNameType overrides the print name: 0 uses the display name, 1 the print
			// name, 2 and 3 the code. Any other value keeps the print name assigned above.
			switch (CurrentSettings_v2.PrintProductNameType)
			{
				case 0:
					op.PrintName = product.DisplayName;
					break;
				case 1:
					op.PrintName = product.PrintName;
					break;
				case 2:
					op.PrintName = product.Code;
					break;
				case 3:
					op.PrintName = product.Code;
					break;
				default:
					break;
			}



			op.GroupID = product.GroupID;
			op.Measure = product.MeasureMain;
			op.Discount = 0;
			op.Note = "Добавлен правилом лояльности";

			/// Вычисление цены 
			op.PriceIn = product.PriceIn;
			op.PriceInNotEdit = op.PriceIn;
			op.PriceOut = price;
			op.PriceOutNotEdit = price;
			op.Quantity = quantity;


			op.RealQuantity = GoodStore.GetQuantity(opData.store, op.ID, 0);
			op.VatInGroup = product.VAT;
			op.VatOutGroup = product.VAT;

			// A non-zero VAT group on the organization replaces the product's VAT for both the in
			// and out sides.
			if (opData.Organization.VatGroupID != 0)
			{
				VAT v = VAT.Get(opData.Organization.VatGroupID);
				op.VatInGroup = v;
				op.VatOutGroup = v;
			}

			// Currency is set before VAT, and VAT is computed from the prices just assigned.
			// GoodTotal is recalculated over the whole bsOpWithRules list, then the partner and
			// components are filled in.
			PreparingCurrencyInOperation(op);
			op.VatIn = MethodsOperations.CalcVat(op.PriceIn, op.VatInGroup.VatValue);
			op.VatOut = MethodsOperations.CalcVat(op.PriceOut, op.VatOutGroup.VatValue);

			op.GoodTotal = methodsOperations.CalcTotalWithDiscount(bsOpWithRules);

			PreparingPartnerInOperation(op);
			FillComponents(op);
		}
		#endregion

		#region Доп функции для добавления в чек
		/// <summary>
		/// Проверка штрихкода алкогольного товара при добавлении в операцию
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool IsCheckBarcodeAlcohol(Item item)
		{
			// Russian alcohol needs a non-blank main barcode. A failure is reported through
			// opData.SetResponse rather than a message box.
			if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Russia)
				return true;

			if (item.Good.Property.GoodSubType != EGoodSubType.Alcohol)
				return true;

			if (string.IsNullOrWhiteSpace(item.Good.Barcode))
			{
				opData.SetResponse("Не заполнен основной штрихкод (EAN13) у товара. Для передачи в ЕГАИС требуется обязательно.", EResponseCodeDevice.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Проверка колочества марок
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private bool CheckCountMarks(Item item)
		{
			if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Russia)
				return true;

			if (item.Mark == null)
				return true;

			// Counts the marks already on all operations of the current receipt. For example, with
			// a maximum of 100 and 100 marks present, the next marked item is blocked; items
			// without a mark always pass.
			if ((from op in bsCurrentOperation.Cast<Operation>().Where(op => op.Marks != null) select op.Marks.Count).Sum() >= CurrentSettings_v2.MaxCountMarksInOperation)
			{
				opData.SetResponse($"В одном чеке может быть не более [{CurrentSettings_v2.MaxCountMarksInOperation}] марок.", EResponseCodeDevice.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Проверка количества позиций
		/// </summary>
		/// <returns></returns>
		private bool CheckCountItems()
		{
			// Compares the current row count with the limit, so the item that would exceed the
			// maximum is refused.
			if (bsCurrentOperation.Count >= CurrentSettings_v2.MaxCountItemsInOperation)
			{
				opData.SetResponse($"В одном чеке может быть не более [{CurrentSettings_v2.MaxCountItemsInOperation}] позиций.", EResponseCodeDevice.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Подготавливает данные для последующей выгрузки кодов маркировки, и печати этикетка для ChZ
		/// </summary>
		private void PreparingAuthKeysForChZ()
		{
			if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Russia)
				return;

			// Tokens are rebuilt from scratch on each call. Only one entry is kept per tax system,
			// so the first active fiscal printer's organization wins for a repeated tax system.
			ChzCommonHelper.Tokens.Clear();

			foreach (var device in PrinterService.ActiveFiscalPrinters().Where(device => device.OrganizationID != 0))
			{
				var org = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == device.OrganizationID);
				if (org != null &&
					!string.IsNullOrWhiteSpace(org.Token) &&
					!ChzCommonHelper.Tokens.ContainsKey(device.TaxSystem))
				{
					// The local device may be null when none is active for the organization; the
					// token entry is still added.
					var chzDevice = DevicesRegistry.OfTypeActive<LocalChzDevice>()
						.FirstOrDefault(d => d.OrganizationID == org.ID);

					ChzCommonHelper.Tokens.Add(device.TaxSystem, new ItemObject(org.Token, chzDevice));
				}
			}
		}

		/// <summary>
		/// Проверяет товар перед добавлением. Сравни т с списком марок товаров их удалённого ресурса. Если в наличии - открывает диалоговую форму с данными.
		/// Если результат ошибка - выводит пользователю. Если result = false - возвращает false.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private bool CheckMarkBeforeAdding(Item item)
		{
			try
			{
				var ch = new ChzCommonHelper(opData);
				UniversalResponse response = ch.Check(item);
				if (!response.IsResult)
				{
					// Failure codes -1, 4 and 5 show the description and block the item. Code 3
					// opens FCheckMarkRR with response.Data cast to Code, and the dialog result
					// decides. Code 2 lets the user add the unverified item, logging either
					// choice. Any other failure code blocks without a message.
					switch (response.CustomCode)
					{
						case -1:
						case 4:
						case 5:
							MessageFront.Show(response.Description);
							return false;
						case 3:
							using (FCheckMarkRR f = new FCheckMarkRR((Code)response.Data, item.Good.DisplayName, response.Description, false))
							{
								return f.ShowDialog(this) == DialogResult.OK;
							}
						case 2:
							if (!MessageFront.ShowBool(response.Description, Lang.ЖелаетеВсёРавноДобавитьТоварВЧек, "Добавить", "", "Отмена"))
							{
								AppLogs.Info(response.Description + "Пользователь отказался от добавления не проверенного товара в чек.");
								return false;
							}

							ApplicationLog.Add(response.Description + "Пользователь подтвердил добавление не проверенного товара в чек.", item.Good.DisplayName);
							return true;
						default:
							return false;
					}
				}

				// A successful check with code 1 still shows its description but lets the item be
				// added.
				if (response.CustomCode == 1)
				{
					MessageFront.Show(response.Description);
				}

				return true;
			}
			finally
			{
				// Focus returns to the search box on every exit, including returns from the switch
				// and exceptions.
				tbSearch.Focus();
			}
		}
		#endregion

		/// <summary>
		/// Обновляем курс валют
		/// </summary>
		/// <param name="op"></param>
		private void PreparingCurrencyInOperation(Operation op)
		{
			// Operations always get currency ID 1, with its ISO code and current rate.
			Currency currency = Currency.FindCurrency(1);
			op.CurrencyID = 1;
			op.CurrencyName = currency.CodeISO;
			op.CurrencyValue = currency.Value;
		}

		/// <summary>
		/// Устанавливает поставщика для операции
		/// Для ФВ, диалоговое окно открывается только, если у товара не установлен поставщик
		/// </summary>
		/// <param name="op"></param>
		private void PreparingPartnerInOperation(Operation op)
		{
			if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Russia)
				return;

			// The partner dialog opens only in Russia with AdvancedInfoReceipt on and no partner
			// set on the good. If the dialog is cancelled, the else branch assigns the good's
			// partner, which is null here.
			if (CurrentSettings_v2.AdvancedInfoReceipt &&
				op.Good.Property.Partner == null &&
				OpenDictionaryPartners(out var p))
			{
				SetPartnerOp(op, p);
			}
			else
			{
				SetPartnerOp(op, op.Good.Property.Partner);
			}
		}
		/// <summary>
		/// Подготавливает детализацию по заказу
		/// </summary>
		/// <param name="item"></param>
		/// <param name="op"></param>
		private void PreparingCookDetails(Item item, Operation op)
		{
			// Applies only in Cooking front mode and only when an order is current.
			if (CurrentSettings_v2.FrontMode != (int)CurrentSettings_v2.EFrontMode.Cooking)
				return;

			if (bsOrders.Current == null)
				return;
			var orderDetails = ((Order)bsOrders.Current).CookDetails;
			// A missing detail list is created on the order and read back, so the lookup below
			// always works on the order's own list.
			if (orderDetails == null)
				((Order)bsOrders.Current).CookDetails = new TeltaRexBindingList<OrderDetails>();

			orderDetails = ((Order)bsOrders.Current).CookDetails;

			// A detail with the same ID as the operation only has its quantity refreshed.
			// Otherwise a new detail is added in available status.
			var od = orderDetails.Where(x => x.ID == op.ID).FirstOrDefault();
			if (od != null)
			{
				od.Quantity = op.Quantity;
				return;
			}

			var od2 = new OrderDetails()
			{
				DisplayName = item.Good.DisplayName,
				DocNumber = ((Order)bsOrders.Current).DocNumber,
				Note = ((Order)bsOrders.Current).Note,
				OrderID = ((Order)bsOrders.Current).ID,
				Quantity = op.Quantity,
				Status = (int)EDictionaryStatus.Available,
				ID = op.ID,
				GoodID = item.Good.ID
			};

			orderDetails.Add(od2);
		}
	}
}
