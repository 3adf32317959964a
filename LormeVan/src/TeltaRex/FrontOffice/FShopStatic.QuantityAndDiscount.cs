/*
 * Handles quantity and discount edits for the selected line of the current sale, along with the
 * info labels, the product image and clearing all lines. Text typed into tbSearch, or a value from
 * the FCheckPrice dialog, goes to ChangeQuantity or Discount. Each one checks the good type, order
 * status, permissions and stock or keg limits, changes the current Operation, and commits it
 * through Order.AddUpdatePosition. If that commit fails, the changed field is restored from a
 * clone taken beforehand. On success, both recompute GoodTotal, refresh the grid, log the change,
 * call CheckRow and save a deferred receipt. They share bsCurrentOperation.Current,
 * bsOrders.Current, opData and tbSearch, and read the current row again at each step.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.DeviceManager;
using LormeVan.Modules.FrontOffice.Models;
using LormeVan.UI;
using LormeVan.UI.Components;
using LormeVan.Modules.FrontOffice;

namespace LormeVan.TeltaRex.FrontOffice
{
	public partial class FShopStatic : LormeVan.UI.Components.TeltaRexFormFront
	{
		/// <summary>
		/// Refreshes lblInfo and lblEmployee whenever the selected row changes. When no row is
		/// current, for example on an empty list, it returns early and the labels keep their old
		/// text.
		/// </summary>
		private void bsCurrentOperation_PositionChanged(object sender, EventArgs e)
		{
			Operation operation = (Operation)bsCurrentOperation.Current;
			if (operation == null)
			{
				return;
			}

			// With a partner, the partner's name, a label and its identity number are joined into
			// the attribute slot. That string is never blank, so GetInfoText always takes the
			// partner format in that case.
			lblInfo.Text = operation.Partner == null
				? GetInfoText(operation.AttributeValue, operation.DisplayName, operation.PriceOutNotEdit)
				: GetInfoText(
					operation.Partner.DisplayName + " " + LormeVan.Resources.Lang.ИНН + ": " +
					operation.Partner.IdentityNumber, operation.DisplayName, operation.PriceOutNotEdit, true);

			// An employee set on the line takes precedence over the employee on opData. An opData
			// employee with ID 0 counts as no employee, which hides the label.
			if (operation.Employee != null)
			{
				lblEmployee.Visible = true;
				lblEmployee.Text = LormeVan.Resources.Lang.КонсультантКТовару + ": " + operation.Employee.DisplayName;
			}
			else if (opData.Employee != null && opData.Employee.ID != 0)
			{
				lblEmployee.Visible = true;
				lblEmployee.Text = LormeVan.Resources.Lang.Консультант + ": " + opData.Employee.DisplayName;
			}
			else
			{
				lblEmployee.Visible = false;
			}

			// Focus goes back to the search box so the next typed value can serve as a quantity or
			// discount.
			tbSearch.Focus();
		}

		/// <summary>
		/// Picks one of three format resources. A blank AttributeValue always gives the base-price
		/// format with name and price only, whatever IsPartnerToGood says. Otherwise the partner or
		/// attribute format gets name, value and price.
		/// </summary>
		private string GetInfoText(string AttributeValue, string DisplayName, decimal PriceOutNotEdit,
			bool IsPartnerToGood = false)
		{
			if (String.IsNullOrWhiteSpace(AttributeValue))
			{
				return String.Format(LormeVan.Resources.Lang.БазоваяЦена, DisplayName, PriceOutNotEdit);
			}

			return IsPartnerToGood
				? String.Format(LormeVan.Resources.Lang.ПартнёрБазоваяЦена, DisplayName, AttributeValue,
					PriceOutNotEdit)
				: String.Format(LormeVan.Resources.Lang.ХарактеристикаБазоваяЦена, DisplayName, AttributeValue,
					PriceOutNotEdit);
		}

		/// <summary>
		/// Returns false only when the ChangeQuantity setting demands a check and
		/// Front.CheckAccessClient denies it. Setting values other than ForMeasureWeight and
		/// ForEachGood always pass.
		/// </summary>
		private bool IsCheckPermissionChangeQuantity(decimal quantity)
		{
			var op = (Operation)bsCurrentOperation.Current;
			// The setting is read again on each call, so a configuration change applies at once.
			var changeQuantity = Configuration_v2.GetInt("ChangeQuantity");

			if (CurrentSettings_v2.FrontMode == (int)EFrontMode.Trading)
			{
				// In trading mode, a good found in cacheGoodPrint needs a check only if the
				// requested amount exceeds the cached quantity. With cached 3, a request of 2
				// gives 1, which is not below 0, so it passes without a check; a request of 5
				// gives -2 and is checked.
				var currentCacheGood = cacheGoodPrint.FirstOrDefault(g => g.GoodID == op.Good?.ID);
				if (currentCacheGood == null)
				{
					switch ((EChangeQuantity)changeQuantity)
					{
						// The two stacked labels share one exit. ForMeasureWeight applies only to
						// weighed goods, while ForEachGood applies to every good.
						case EChangeQuantity.ForMeasureWeight when op.Good.IsMeasureWeight &&
						                                           !Front.CheckAccessClient(this, "ChangeQuantity", 1):
						case EChangeQuantity.ForEachGood when !Front.CheckAccessClient(this, "ChangeQuantity", 1):
							return false;
					}
				}
				else if (currentCacheGood.Quantity - quantity < 0)
				{
					switch ((EChangeQuantity)changeQuantity)
					{
						case EChangeQuantity.ForMeasureWeight
							when op.Good.IsMeasureWeight && !Front.CheckAccessClient(this, "ChangeQuantity", 1):
							return false;
						case EChangeQuantity.ForEachGood when !Front.CheckAccessClient(this, "ChangeQuantity", 1):
							return false;
					}
				}
			}
			else
			{
				switch ((EChangeQuantity)changeQuantity)
				{
					case EChangeQuantity.ForMeasureWeight
						when op.Good.IsMeasureWeight && !Front.CheckAccessClient(this, "ChangeQuantity", 1):
						return false;
					case EChangeQuantity.ForEachGood when !Front.CheckAccessClient(this, "ChangeQuantity", 1):
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The input is read as a prefix plus a number. "+" adds to the line, "-" subtracts, "%"
		/// adds and is then logged and printed as "+", and no prefix sets the quantity outright.
		/// Unparseable text returns silently.
		/// </summary>
		private async void ChangeQuantity(string textSearch)
		{
			if (String.IsNullOrWhiteSpace(textSearch))
			{
				return;
			}

			if (bsCurrentOperation.Current == null)
			{
				MessageFront.Show(LormeVan.Resources.Lang.НевозможноИзменитьКоличествоДляНевыбранногоТовара);
				return;
			}

			// Проверка на тариф
			if (((Operation)bsCurrentOperation.Current).Good.TypeID == (int)EGoodType.Tariff)
			{
				MessageFront.Show(LormeVan.Resources.Lang.ЗапрещеноИзменениеКоличестваДляТарифа);
				return;
			}

			// Проверка на сертификат
			if (((Operation)bsCurrentOperation.Current).Good.TypeID == (int)EGoodType.Certificate)
			{
				MessageFront.Show(LormeVan.Resources.Lang.ЗапрещеноИзменениеКоличестваДляСертификата);
				return;
			}

			if (!CheckOrderStatus(true))
			{
				return;
			}

			var currentOp = (Operation)bsCurrentOperation.Current;

			// если есть марки на товаре
			if (currentOp.Marks?.Count > 0)
			{
				switch (currentOp.Good.Property.GoodSubType)
				{
					case EGoodSubType.Shoes:
					case EGoodSubType.Other:
						break;
					default:
						{
							if (currentOp.Good.IsMeasureWeight == false)
							{
								MessageFront.Show(LormeVan.Resources.Lang
									.ДляМаркируемойПродукцииНеВозможноРучноеИзменениеКоличества);
								tbSearch.Text = string.Empty;
								return;
							}

							break;
						}
				}
			}

			var change = string.Empty;
			if (textSearch.StartsWith("+"))
			{
				change = "+";
				// Replace removes every occurrence of the sign, not just the leading one, so
				// "+1+2" is parsed as 12.
				textSearch = textSearch.Replace("+", "");
			}
			else if (textSearch.StartsWith("-"))
			{
				change = "-";
				textSearch = textSearch.Replace("-", "");
			}
			else if (textSearch.StartsWith("%"))
			{
				change = "%";
				textSearch = textSearch.Replace("%", "");
			}

			decimal quantity;
			textSearch = ConvertString.ChangeSeparator(textSearch);
			if (!decimal.TryParse(textSearch, out quantity))
			{
				return;
			}

			// Zero is rejected with a message and the input cleared. This also covers "-0" after
			// its sign is removed.
			if (quantity == 0)
			{
				MessageFront.Show(LormeVan.Resources.Lang.КоличествоТовараНеМожетБытьНулевым);
				tbSearch.Text = string.Empty;
				return;
			}

			// The direction is carried only by the change prefix, so the amount itself is kept
			// positive.
			quantity = Math.Abs(quantity);
			if (IsRejectedFractional(((Operation)bsCurrentOperation.Current).Good, quantity))
			{
				tbSearch.Text = string.Empty;
				return;
			}

			// Предупреждение при вводе большого количества товара
			if (quantity >= CurrentSettings_v2.MaximumAllowedQuantity)
			{
				if (!MessageFront.ShowProof(
					string.Format(LormeVan.Resources.Lang.ВведеноКоличествоБольшеИлиРавноМаксимальноДопустимомуКоличествуОноПравильное,
						quantity, CurrentSettings_v2.MaximumAllowedQuantity),
					"", "Правильное", "", "Отмена"))
				{
					tbSearch.Clear();
					return;
				}

				ApplicationLog.AddWarning(LormeVan.Resources.Lang.ПользовательПодтвердилВводВКоличествоЗнаничения,
					quantity);
			}

			// The snapshot serves both as the rollback source when the commit fails and as the old
			// quantity for the delta sent to fast print.
			var oldOp = (Operation)((Operation)bsCurrentOperation.Current).Clone();

			if (change.Contains("+"))
			{
				if (((Operation)bsCurrentOperation.Current).Good.TypeID == (int)EGoodType.WorkForAnEmployee)
				{
					// For WorkForAnEmployee, the sum over all lines with the same good plus the
					// added amount must not exceed Set.InStock. Lines of 2 and 1 with InStock 4
					// reject an addition of 2, since 5 > 4.
					if (bsCurrentOperation.List.OfType<Operation>().ToList()
					    .Where(o => o.Good.ID == ((Operation)bsCurrentOperation.Current).Good.ID).Sum(o => o.Quantity) +
					    quantity > ((Operation)bsCurrentOperation.Current).Set.InStock)
					{
						MessageFront.Show(LormeVan.Resources.Lang.КоличествоСозданныхНаборовМеньшеЧемУказанноеКоличество);
						tbSearch.Text = String.Empty;
						return;
					}
				}

				if (currentOp.BeerTap != null)
				{
					// Keg limit: the line's new quantity must not exceed the tap's TotalQuantity.
					// A keg of 10 with a line at 8 rejects "+3", since 11 > 10.
					var width = currentOp.BeerTap.TotalQuantity;
					var height = ((Operation)bsCurrentOperation.Current).Quantity + quantity;
					if (width < height)
					{
						MessageFront.Show(
							$"Не достаточно [{currentOp.Good.DisplayName}] литров в кеге. Доступно {width}");
						return;
					}
				}

				// The add path checks permission only for weighed goods under ForMeasureWeight,
				// not through IsCheckPermissionChangeQuantity.
				if (Configuration_v2.GetInt("ChangeQuantity") == (int)EChangeQuantity.ForMeasureWeight
				    && ((Operation)bsCurrentOperation.Current).Good.IsMeasureWeight &&
				    !Front.CheckAccessClient(this, "ChangeQuantity", 1))
				{
					return;
				}

				((Operation)bsCurrentOperation.Current).Quantity += quantity;

				// For Shoes and Other, the first mark's quantity is kept equal to the line
				// quantity.
				switch (currentOp.Good.Property.GoodSubType)
				{
					case EGoodSubType.Shoes:
					case EGoodSubType.Other:
						if (currentOp.Marks?.Count > 0)
						{
							currentOp.Marks[0].Quantity = ((Operation)bsCurrentOperation.Current).Quantity;
						}

						break;
				}
			}
			else if (change.Contains("-"))
			{
				// A subtraction that would bring the line to zero or below returns without a
				// message. A line of 2 ignores "-2".
				if (((Operation)bsCurrentOperation.Current).Quantity <= quantity)
				{
					return;
				}

				// The check gets the subtracted amount, which in trading mode is compared against
				// the cached printed quantity.
				if (!IsCheckPermissionChangeQuantity(quantity))
				{
					return;
				}

				((Operation)bsCurrentOperation.Current).Quantity -= quantity;

				switch (currentOp.Good.Property.GoodSubType)
				{
					case EGoodSubType.Shoes:
					case EGoodSubType.Other:
						if (currentOp.Marks?.Count > 0)
						{
							currentOp.Marks[0].Quantity = ((Operation)bsCurrentOperation.Current).Quantity;
						}

						break;
				}
			}
			else if (change.Contains("%"))
			{
				// Runs the same set-stock and keg checks as "+", but skips the permission check
				// and the mark sync.
				if (((Operation)bsCurrentOperation.Current).Good.TypeID == (int)EGoodType.WorkForAnEmployee)
				{
					if (bsCurrentOperation.List.OfType<Operation>().ToList()
					    .Where(o => o.Good.ID == ((Operation)bsCurrentOperation.Current).Good.ID).Sum(o => o.Quantity) +
					    quantity > ((Operation)bsCurrentOperation.Current).Set.InStock)
					{
						MessageFront.Show(LormeVan.Resources.Lang.КоличествоСозданныхНаборовМеньшеЧемУказанноеКоличество);
						tbSearch.Text = String.Empty;
						return;
					}
				}

				if (currentOp.BeerTap != null)
				{
					var width = currentOp.BeerTap.TotalQuantity;
					var height = ((Operation)bsCurrentOperation.Current).Quantity + quantity;
					if (width < height)
					{
						MessageFront.Show(
							$"Не достаточно [{currentOp.Good.DisplayName}] литров в кеге. Доступно {width}");
						return;
					}
				}

				change = change.Replace("%", "+");

				((Operation)bsCurrentOperation.Current).Quantity += quantity;
			}
			else
			{
				// For an outright set, the permission check receives the new quantity itself.
				if (!IsCheckPermissionChangeQuantity(quantity))
				{
					return;
				}

				if (currentOp.Good.TypeID == (int)EGoodType.WorkForAnEmployee)
				{
					// Unlike the "+" path, only this line's new quantity is compared with InStock.
					if (quantity > currentOp.Set.InStock)
					{
						MessageFront.Show(LormeVan.Resources.Lang.КоличествоСозданныхНаборовМеньшеЧемУказанноеКоличество);
						tbSearch.Text = String.Empty;
						return;
					}
				}

				if (currentOp.BeerTap != null)
				{
					var width = currentOp.BeerTap.TotalQuantity;
					var height = quantity;
					if (width < height)
					{
						MessageFront.Show(
							$"Не достаточно [{currentOp.Good.DisplayName}] литров в кеге. Доступно {width}");
						return;
					}
				}

				((Operation)bsCurrentOperation.Current).Quantity = quantity;

				switch (currentOp.Good.Property.GoodSubType)
				{
					case EGoodSubType.Shoes:
					case EGoodSubType.Other:
						if (currentOp.Marks?.Count > 0)
						{
							currentOp.Marks[0].Quantity = ((Operation)bsCurrentOperation.Current).Quantity;
						}

						break;
				}
			}

			// If the order rejects the position, only Quantity is restored from the snapshot and
			// the input is cleared. No log entry or receipt follows.
			if (!Order.AddUpdatePosition((Order)bsOrders.Current, (Operation)bsCurrentOperation.Current))
			{
				((Operation)bsCurrentOperation.Current).Quantity = oldOp.Quantity;
				tbSearch.Text = string.Empty;
				return;
			}

			ApplicationLog.AddRecord(string.Format(
					LormeVan.Resources.Lang.ПользовательИзменилКоличествоТовараСНа,
					((Operation)bsCurrentOperation.Current).Quantity, change, quantity),
				ELogStatus.Success);

			((Operation)bsCurrentOperation.Current).GoodTotal = methodsOperations.CalcTotalWithDiscount(bsCurrentOperation);
			// GoodTotal is recomputed from the new quantity before the edit is committed to the
			// binding source and the grid repainted.
			bsCurrentOperation.EndEdit();
			dgvOperation.Refresh();

			var operationClone = (Operation)bsCurrentOperation.Current;
			// The customer display shows name and attribute on one line and "quantity * price =
			// total" on the other, with the total to two decimals.
			DeviceDisplay.RequestDisplayClient($"{operationClone.DisplayName} {operationClone.AttributeValue}",
				$"{operationClone.Quantity} * {operationClone.PriceOut} = {operationClone.GoodTotal:F2}");

			// Fast print gets the change as a signed delta. "-" is negative, "+" (including "%")
			// is positive, and an outright set sends new minus old. Old 5 set to 3 sends -2, and
			// an unchanged quantity sends nothing.
			if (change == "-")
			{
				await CheckFastPrint(new ReceiptDetail(operationClone, -quantity));
			}
			else if (change == "+")
			{
				await CheckFastPrint(new ReceiptDetail(operationClone, quantity));
			}
			else
			{
				if (quantity > oldOp.Quantity)
				{
					await CheckFastPrint(new ReceiptDetail(operationClone, quantity - oldOp.Quantity));
				}
				else if (quantity < oldOp.Quantity)
				{
					await CheckFastPrint(new ReceiptDetail(operationClone, -(oldOp.Quantity - quantity)));
				}
			}

			// These run only after a successful commit. The deferred receipt is saved last so it
			// holds the updated line.
			CheckRow();
			tbSearch.Clear();

			DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);
		}

		/// <summary>
		/// Shows the quantity dialog. A NewValue of -1 means weight is read through GetScaleWeight,
		/// which skips the maximum-quantity confirmation and returns true. On cancel, quantity
		/// stays at its default of 0 and the result is false.
		/// </summary>
		private bool CheckQuantity(out decimal quantity, string goodName = "", Good_v3 good = null,
			decimal minValue = 0, decimal maxValue = 0)
		{
			quantity = default;
			using (var f = new FCheckPrice(ETypeEnterValue.Quantity, true, goodName, good, minValue, maxValue))
			{
				if (f.ShowDialog(this) != DialogResult.OK)
				{
					return false;
				}

				if (f.NewValue == -1)
				{
					GetScaleWeight(out quantity, good);
					return true;
				}


				// Предупреждение при вводе большого количества товара
				if (f.NewValue >= CurrentSettings_v2.MaximumAllowedQuantity)
				{
					// Above the maximum, confirmation is required. Declining returns false, and
					// confirming logs the value as a warning record.
					if (!MessageFront.ShowProof(
						string.Format(LormeVan.Resources.Lang.ВведеноКоличествоБольшеИлиРавноМаксимальноДопустимомуКоличествуОноПравильное,
							f.NewValue, CurrentSettings_v2.MaximumAllowedQuantity),
						"", "Правильное", "", "Отмена"))
					{
						return false;
					}

					ApplicationLog.AddRecord(
						string.Format(LormeVan.Resources.Lang.ПользовательПодтвердилВводВКоличествоЗнаничения,
							f.NewValue),
						ELogStatus.Warning);
				}

				quantity = f.NewValue;
			}

			return true;
		}

		/// <summary>
		/// Typed text, including any prefix, goes straight to ChangeQuantity. Empty text opens the
		/// dialog, whose value has no prefix and so sets the quantity outright.
		/// </summary>
		private void btnQuantity_Click(object sender, EventArgs e)
		{
			var quantityText = tbSearch.Text;
			var op = (Operation)bsCurrentOperation.Current;

			if (op == null)
			{
				MessageFront.Show(LormeVan.Resources.Lang.НевозможноИзменитьКоличествоДляНевыбранногоТовара);
				return;
			}

			var good = op.Good;

			if (good.TypeID == (int)EGoodType.Tariff)
			{
				MessageFront.Show(
					string.Format(LormeVan.Resources.Lang.ЗапрещеноИзменениеКоличестваДляТарифаСНазванием, good.DisplayName));
				return;
			}
			// Проверка на сертификат
			if (good.TypeID == (int)EGoodType.Certificate)
			{
				MessageFront.Show(LormeVan.Resources.Lang.ЗапрещеноИзменениеКоличестваДляСертификата);
				return;
			}

			if (string.IsNullOrWhiteSpace(quantityText))
			{
				using (var f = new FCheckPrice(ETypeEnterValue.Quantity, true, string.Empty, good))
				{
					if (f.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}

					// A dialog value of -1 is replaced by the scale weight before conversion to
					// text.
					if (f.NewValue == -1)
					{
						GetScaleWeight(out var quantity, good);
						f.NewValue = quantity;
					}

					quantityText = f.NewValue.ToString();
				}
			}

			ChangeQuantity(quantityText);
		}

		/// <summary>
		/// A UserMaxDiscount of 0 blocks discount edits entirely. The order status is checked
		/// before any dialog opens, and a selected line is required only after the value is known.
		/// </summary>
		private void Discount(string textSearch)
		{
			var maxDiscount = Configuration_v2.GetDecimal("UserMaxDiscount");

			if (maxDiscount == 0)
			{
				MessageFront.Show(LormeVan.Resources.Lang.СкидкаПревышаетМаксимальноДопустимуюДляВашегоПользователя);
				return;
			}
			
			if (!CheckOrderStatus(true))
			{
				return;
			}

			if (String.IsNullOrWhiteSpace(textSearch))
			{
				using (var f = new FCheckPrice(ETypeEnterValue.Discount, true))
				{
					if (f.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}

					textSearch = f.NewValue.ToString();
				}
			}

			if (bsCurrentOperation.Current == null)
			{
				MessageFront.Show(LormeVan.Resources.Lang.НевозможноИзменитьСкидкуДляНевыбранногоТовара);
				return;
			}

			decimal discount;
			// A "%" sign in the text is removed before parsing. Text that still fails to parse
			// returns silently.
			if (!decimal.TryParse(textSearch.Replace("%", ""), out discount)) return;

			// With common group settings, a group flagged IsNotAllowedChangePrice is blocked.
			// Otherwise GoodsGroupsChangePrice is a comma-separated list of group IDs compared as
			// text; "3,7" blocks GroupID 7.
			if (CurrentSettings_v2.IsCommonGoodsGroupSettings)
			{
				if (goodsGroups.Any(g => g.ID == ((Operation)bsCurrentOperation.Current).GroupID && g.IsNotAllowedChangePrice))
				{
					tbSearch.Text = string.Empty;
					MessageFront.Show(LormeVan.Resources.Lang.ЗапрещеноУстанавливатьСкидкуИлиМенятьЦенуДляДаннойГруппыТоваров);
					return;
				}
			}
			else
			{
				foreach (var group in CurrentSettings_v2.GoodsGroupsChangePrice.Split(','))
				{
					if (@group == ((Operation)bsCurrentOperation.Current).GroupID.ToString())
					{
						tbSearch.Text = string.Empty;
						MessageFront.Show(LormeVan.Resources.Lang.ЗапрещеноУстанавливатьСкидкуИлиМенятьЦенуДляДаннойГруппыТоваров);
						return;
					}
				}
			}

			// With a maximum of 10, an input of 15 is refused and the input cleared.
			if (discount > maxDiscount)
			{
				tbSearch.Text = String.Empty;
				MessageFront.Show(LormeVan.Resources.Lang.СкидкаПревышаетМаксимальноДопустимуюДляВашегоПользователя);
				return;
			}

			// A discount of 0 resets the line and must be confirmed first. The confirmation is
			// logged with the line name.
			if (discount == 0)
			{
				if (!MessageFront.ShowBool(LormeVan.Resources.Lang.ВыДействительноХотитеСброситьУстановленнуюСкидку, "", "Сбросить", "",
					"Отмена"))
					return;

				ApplicationLog.AddRecord(
					string.Format(LormeVan.Resources.Lang.ПодтверждёнСбросСкидкиНаПозицию,
						((Operation)bsCurrentOperation.Current).DisplayName), ELogStatus.Success);
			}

			// A reason note is mandatory. If OpenNote does not succeed, nothing is changed.
			if (!OpenNote(ENoteType.ВведенаСкидка))
			{
				MessageFront.Show(LormeVan.Resources.Lang.УказаниеПричиныИзмененияСкидкиИлиЦеныОбязательно);
				return;
			}

			// The clone lets the previous Discount be restored if the order rejects the update.
			var oldOp = (Operation)((Operation)bsCurrentOperation.Current).Clone();

			((Operation)bsCurrentOperation.Current).Discount = discount;
			if (!Order.AddUpdatePosition((Order)bsOrders.Current, (Operation)bsCurrentOperation.Current))
			{
				((Operation)bsCurrentOperation.Current).Discount = oldOp.Discount;
				tbSearch.Text = string.Empty;
				return;
			}
			
			((Operation)bsCurrentOperation.Current).GoodTotal = methodsOperations.CalcTotalWithDiscount(bsCurrentOperation);
			// GoodTotal has just been recalculated with the new discount, and EndEdit commits it
			// so the grid shows the new total.
			bsCurrentOperation.EndEdit();
			dgvOperation.Refresh();

			ApplicationLog.AddRecord(
				string.Format(LormeVan.Resources.Lang.ИзмененаСкидкаНаНаПозицию, discount,
					((Operation)bsCurrentOperation.Current).DisplayName), ELogStatus.Success);

			CheckRow();
			tbSearch.Text = string.Empty;

			DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);
		}

		/// <summary>
		/// Passes the typed text as is, so an empty box makes Discount open its own dialog.
		/// </summary>
		private void btnDiscount_Click(object sender, EventArgs e)
		{
			Discount(tbSearch.Text);
		}

		/// <summary>
		/// Shows the image for the line's good and attribute. If there is no current row or no
		/// image, it returns quietly, and the dialog is disposed after closing.
		/// </summary>
		private void ActionOpenImage()
		{
			if (bsCurrentOperation.Current == null)
			{
				return;
			}

			var good = ((Operation)bsCurrentOperation.Current).Good;
			var attributeID = ((Operation)bsCurrentOperation.Current).AttributeID;
			Bitmap image = good.GetImage(attributeID);
			if (image == null) return;
			using (FImageShow f = new FImageShow(image))
			{
				f.ShowDialog(this);
			}
		}

		/// <summary>
		/// Requires the ClearOperation access right and refuses when opData holds an order. After
		/// confirmation it clears all lines together with their marks and logs a warning.
		/// </summary>
		private void ActionClearOperation()
		{
			if (!Front.CheckAccessClient(this, "ClearOperation"))
			{
				return;
			}

			if (opData.Order != null)
			{
				MessageFront.Show(LormeVan.Resources.Lang.НельзяОчищатьПозицииЗаказа);
				return;
			}

			if (!MessageFront.ShowProof(LormeVan.Resources.Lang.ВыДействительноХотитеВыполнитьОчисткуСпискаВыбранныхТоваров,
				"", "Очистить", "", "Отмена"))
				return;

			ClearOperation(isClearedMarks: true);
			ApplicationLog.AddWarning(LormeVan.Resources.Lang.ОчищенаТаблицаВОперации);
		}
	}
}
