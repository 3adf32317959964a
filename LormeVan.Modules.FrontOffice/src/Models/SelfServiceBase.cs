/*
 * Runs one self-service checkout session. The constructor loads reference data, sale parameters
 * and the menu groups. Scanned codes then pass through SearchGood and SelectGood into the
 * bsCurrentOperation list, and CalcTotal sums that list and reports the total through
 * TotalChanged. Pay checks age-restricted goods and marks, builds a single offline-card payment
 * for the running total, fills dtOperations and the receipt data, shows the client payment form,
 * and then saves rows and payment in one transaction. All dialogs go through the injected
 * IUiService, and SelfServiceStyle chooses between the vertical and the regular form variants.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Modules.TelraTix;
using LormeVan.Resources;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.UI;
using ZalvaLio.Models;

namespace LormeVan.Modules.FrontOffice.Models
{
	public class SelfServiceBase
	{
		/// <summary>
		/// Filled at the end of the constructor for the current menu template; CheckDiscount and
		/// CheckPriceOut read it when IsCommonGoodsGroupSettings is set.
		/// </summary>
		public List<DictionaryGroups> goodsGroups;
		private readonly IUiService _uiService;

		public SelfServiceBase(IUiService uiService)
		{
			_uiService = uiService;
			// The cart list must exist before anything is added to it; CalcTotal, Pay and
			// OperationDataCollection all enumerate it.
			bsCurrentOperation.DataSource = new ObservableCollection<Operation>();
			// Must run before the organization lookup below, because that lookup reads the
			// opData.Object chosen here.
			LoadParameters();
			// dtOperations is filled by reference here and then reused on every Pay, which clears
			// its rows first.
			methodsOperations.GetDataTableOperations(ref dtOperations);
			TelraTix.TelraTix.StopDiscount(TelraTix.TelraTix.TelraTixDiscount);
			// Assigns the FirstOrDefault result directly, so Organization becomes null when no
			// organization matches the object's OrganizationID.
			opData.Organization = TeltaRexData.Organizations.FirstOrDefault(o => o.ID.Equals(opData.Object.OrganizationID));
			// Runs before DictionaryGroups.GetAll so that groups are loaded only for a template
			// that exists, or for template 0.
			CheckMenu();
			DictionaryGroups.GetAll(ref goodsGroups, CurrentSettings_v2.MenuTemplate);
		}

		#region Fields

		public OperationData opData = new OperationData();
		public BindingSource bsCurrentOperation = new BindingSource();
		public BindingSource bsMenuPostions = new BindingSource();
		public MethodsOperations methodsOperations = new MethodsOperations();
		public TelraTixDiscount mh = new TelraTixDiscount();
		/// <summary>
		/// Set by UserLogin after a successful authorization; it stays 0 until then.
		/// </summary>
		public int accessUserID = 0;
		private DataTable dtOperations;
		/// <summary>
		/// Updated only by CalcTotal; Pay uses it as the payment sum, so CalcTotal must run after
		/// every change to the cart.
		/// </summary>
		private decimal totalSaleSum;
		DataTemplate data;
		public List<int> LoadGoods = new List<int>();

		#endregion Fields

		#region Properties

		#endregion Properties

		#region Events

		public event Action<decimal> TotalChanged;
		public event Action<string> CommonInfoChanged;
		#endregion

		private void CheckMenu()
		{
			// Template 0 needs no existence check.
			if (CurrentSettings_v2.MenuTemplate == 0) return;
			// An unknown template id falls back to 0.
			if (!MenuTemplate.IsExistMenu(CurrentSettings_v2.MenuTemplate)) CurrentSettings_v2.MenuTemplate = 0;
		}

		public void CalcTotal()
		{
			// GoodTotal already includes quantity, so the lines are simply added: lines of 120.50
			// and 30 give 150.50, which is then raised through TotalChanged.
			totalSaleSum = 0;
			foreach (Operation op in bsCurrentOperation)
				totalSaleSum = totalSaleSum + op.GoodTotal;
			TotalChanged?.Invoke(totalSaleSum);
		}

		private void SetCommonInfo(string text) => CommonInfoChanged?.Invoke(text);

		public void ChangePosition(int position)
		{
			_uiService.ShowOk(Lang.ПожалуйстаПозовитеСотрудникаДляИзмененияПозиции);
			// Staff must authorize with extended access; if they cancel, the cart is left
			// unchanged.
			if (!UserLogin(IsExtendAccess: true)) return;

			// Yes removes the line at position; No calls ChangeQuantity, which edits
			// bsCurrentOperation.Current rather than the position argument.
			if (_uiService.ShowYesNo(Lang.ЧтоХотитеСделатьСВыбраннойПозицией, Lang.Удалить, "Изменить кол-во"))
			{
				bsCurrentOperation.RemoveAt(position);
				CalcTotal();
			}
			else
			{
				ChangeQuantity();
			}
		}

		public void LoadParameters()
		{
			// Reference data is loaded first because the lookups below search TeltaRexData.
			Object_v3.GetObjects();
			Partner_v3.GetAll();
			opData.TypeOperation = (int)ECodeOperationType.Sale;
			VAT.GetAll();
			int defaultPartner = Configuration_v2.GetInt("DefaultClient");
			// The partner id comes from the DefaultClient setting; FirstOrDefault gives null when
			// no partner has that id.
			opData.Partner = TeltaRexData.Partners.FirstOrDefault(p => p.ID==defaultPartner);
			int tempObjectID = CurrentSettings_v2.SelfServiceObjectID;
			// Falls back to the first object with a non-zero Status when the configured object is
			// not found.
			opData.Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == tempObjectID) ?? TeltaRexData.Objects.FirstOrDefault(ob => ob.Status != 0);
			Organization_v3 org = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == opData.Object.OrganizationID);
			if (org != null)
				opData.Organization = org;
			opData.store = GoodStore.GetQuantities(opData.Object.ID);
			TeltaRexData.LoadGoods(opData.PriceGroupID);
			Advertising.GetAllActive(opData.Object.ID);
			// In second-hand mode the discount model is loaded and a header for the day is built;
			// for example, when IsPriceDay is false and CurrentDiscount is 30, the header ends
			// with ": 30%".
			if (CurrentSettings_v2.IsSecondHand)
			{
				mh.GetDiscountModel();
				string isNewCycle = mh.IsNewCycle ? Lang.НовыйЗавоз : "";
				string isHappyBirthday = mh.IsHappyBirthday ? $"{string.Format(Lang.ДеньРождения_Всем0_скидки_, mh.HappyBirthdayDiscount)}" : "";
				string messageHeader = string.Empty;
				if (mh.IsPriceDay)
				{
					messageHeader = $"{isNewCycle}{isHappyBirthday}" + Lang.ФиксированнаяЦена + ": " + $"{mh.PriceDay:0}";
				}
				else
				{
					messageHeader = $"{isNewCycle}{isHappyBirthday}" + " " + Lang.СкидкаДня + ": " + $"{mh.CurrentDiscount:0}%";
				}

				// The later checks overwrite the header, so the additional-discount text takes
				// precedence over the unconfigured-cycle text, which in turn replaces the computed
				// header.
				if (mh.ListDiscount == null || mh.ListDiscount.Count == 0) messageHeader = Lang.ЦиклСкидокНеНастроен;
				if (mh.IsAdditionalDiscount) messageHeader = Lang.СкидкаВЗависимостиОтДатыВыкладкиТовара;
				SetCommonInfo(messageHeader);
			}
		}

		#region Options

		public bool Pay()
		{
			// The age prompt appears only when some line's good asks for age and the IsAskAge
			// setting is on; any result other than OK aborts the payment.
			if (bsCurrentOperation.List.OfType<Operation>().ToList().Any(p => p.Good.Property.AskAge) && CurrentSettings_v2.IsAskAge)
			{
                Form askAge;
				if (CurrentSettings_v2.SelfServiceStyle != 0) askAge = new FRequestAge_Vertical(true);
				else askAge = new FRequestAge(true);

                using (askAge)
                {
                    if (_uiService.ShowDialog(askAge) != DialogResult.OK)
                        return false;
                }
            }

			// Marks are checked over the whole cart before any document data is built.
			if (!CheckMarkChZ()) return false;

            // The table and print items are reused across attempts, so leftovers from a previous
            // Pay are cleared.
            dtOperations.Rows.Clear();
			opData.PrintItems.Clear();
			// A single offline-card payment carries the whole total in all three of its sum
			// fields.
			opData.Payments = new List<Payment_v2>() 
				{
					new Payment_v2((int)EPaymentType.OfflineCard)
					{
						PaySum = totalSaleSum,
						SumDefault = totalSaleSum,
						SumGroupPay = totalSaleSum
					}
				};
			// Produces the document number that the receipt data and SaveOperationDB share.
			OperationDataCollection(out int MaxDocNumber);
			data = new DataTemplate();
			Devices_v2.ReceiptDataCollection(data, opData, MaxDocNumber, totalSaleSum);
			Devices_v2 devices = new Devices_v2(opData);
			Form clientPay;

			if (CurrentSettings_v2.SelfServiceStyle != 0)
			{
				clientPay = new FClientPay_Vertical(devices, opData, data);
			}
			else
			{
				clientPay = new FClientPay(devices, opData, data);
			}

            using (clientPay)
            {
                // Only Cancel aborts; any other result goes on to saving.
                if (_uiService.ShowDialog(clientPay) == DialogResult.Cancel)
                    return false;            
            }
            // A failed save is logged, but Pay still returns true because the payment form has
            // already completed.
            if (SaveOperationDB(MaxDocNumber))
			    ApplicationLog.Add(AppLogs.MessageLog(string.Format(Lang.ОперацияЗавершенаУспешно, MaxDocNumber), ELogStatus.Warning));
			else
				AppLogs.Warning(Lang.ВозниклаПроблемаССохранениемОперацииВБазуДанных);
			return true;
		}

		private bool SaveOperationDB(int MaxDocNumber)
		{
			try
			{
				// Rows and payment commit together only when Complete is reached; the early return
				// false disposes the scope without Complete.
				using (TransactionScope ts = TransactionBuilder.CreateReadUncommitted())
				{
					if (!Operations.NewOperation(dtOperations))
						return false;
					// Only the first OfflineCard payment is considered; when its SumDefault is 0,
					// no payment is recorded, but the rows still commit.
					foreach (Payment_v2 payment in opData.Payments)
					{
						if (payment.PayType == (int)EPaymentType.OfflineCard)
						{
							if (payment.SumDefault == 0)
								break;
							Payments.AddPayment(opData, MaxDocNumber, payment.SumDefault, payment.PayType);
							break;
						}
					}
					ts.Complete();
				}
				return true;
			}

			catch (Exception e)
			{
				// Any exception is logged with a visible message and reported as false.
				AppLogs.MessageLog(e, "Method [SelfServiceBase.SaveOperationDB]", ELogStatus.Warning, showMessage: true);
				return false;
			}
		}

		public void ChangeClientAddress()
		{
			using (FReceiptEmailSMS f = new FReceiptEmailSMS(true))
			{
				// A cancelled dialog keeps the previous client address.
				if (_uiService.ShowDialog(f) != DialogResult.OK) return;
				opData.ClientAddress = f.ClientAddress;
			}
		}

		public void ChangeQuantity()
		{
			Operation op = (Operation)bsCurrentOperation.Current;
			if (op == null) return;
			using (FCheckPrice f = new FCheckPrice(ETypeEnterValue.FloatingNumericInput) {})
			{
				if (_uiService.ShowDialog(f) != DialogResult.OK) return;
				op.Quantity = f.NewValue;
				// The total is recomputed from op.Good.PriceOut with a discount argument of 0 and
				// the new quantity.
				op.GoodTotal = GlobalCommon.GetTotalWithDiscount(op.Good.PriceOut, 0, op.Quantity);
			}

			CalcTotal();

		}

		private decimal CheckDiscount(Operation op, Item item, decimal currentDiscount = 0)
		{
			if (CurrentSettings_v2.IsSecondHand)
			{
				// With the additional discount on, the discount depends on the item's attribute
				// expiration date; otherwise the day discount is used.
				if (mh.IsAdditionalDiscount && item != null) currentDiscount = mh.GetGoodDiscount(item.Attribute.ExpirationDate);
				else currentDiscount = mh.CurrentDiscount;
			}
			// The larger of the partner discount and the computed discount wins: partner 10 and
			// day 25 give 25.
			currentDiscount = (opData.Partner.Discount >= currentDiscount) ? opData.Partner.Discount : currentDiscount;

			if (CurrentSettings_v2.IsCommonGoodsGroupSettings)
			{
				// Groups that are not allowed a price change get no discount at all.
				if (goodsGroups.Any(g => g.ID == op.GroupID && g.IsNotAllowedChangePrice)) return 0;
			}
			else
			{
				// GoodsGroupsChangePrice holds comma-separated group ids compared as exact
				// strings: with "3,7", GroupID 7 returns 0, but " 7" would not match.
				foreach (var c in CurrentSettings_v2.GoodsGroupsChangePrice.Split(','))
				{
					if (c == op.GroupID.ToString()) return 0;
				}
			}
			return currentDiscount;
		}

		/// <summary>
		/// Uses the same group rules as CheckDiscount: barred groups keep op.PriceOut, and every
		/// other group gets the fixed day price mh.PriceDay.
		/// </summary>
		private decimal CheckPriceOut(Operation op)
		{
			if (CurrentSettings_v2.IsCommonGoodsGroupSettings)
			{
				if (goodsGroups.Any(g => g.ID == op.GroupID && g.IsNotAllowedChangePrice)) return op.PriceOut;
			}
			else
			{
				foreach (var c in CurrentSettings_v2.GoodsGroupsChangePrice.Split(','))
				{
					if (c == op.GroupID.ToString()) return op.PriceOut;
				}
			}
			return mh.PriceDay;
		}

		public void GoToMessage(string header = "", string infoLeft = "", string infoRight = "")
		{
			using (FRequiredMarkMessage f = new FRequiredMarkMessage(header, infoLeft, infoRight))
				_uiService.ShowDialog(f);
		}

		public bool IsEmptyMark(out string code)
		{
			code = string.Empty;
			// Style 0 uses the regular form and any other style uses the vertical one; when the
			// dialog is not OK, code stays empty and false is returned.
			if (CurrentSettings_v2.SelfServiceStyle == 0)
			{
				using (FRequiredMarkMessage f = new FRequiredMarkMessage())
				{
					if (_uiService.ShowDialog(f) != DialogResult.OK)
						return false;
					code = f.code;
				}
			}
			else
			{
				using (var f = new FRequiredMarkMessage_Vertical())
				{
					if (_uiService.ShowDialog(f) != DialogResult.OK)
						return false;
					code = f.code;
				}
			}

			return true;
		}

		public bool CheckMarkChZ()
		{
			try
			{
				// Checks the whole cart; an exception counts as a failed check, so Pay stops.
				var operations = bsCurrentOperation.List.OfType<Operation>();
				ChzCommonHelper chzHelper = new ChzCommonHelper(opData, operations);
				return ApplyMarkCheck(chzHelper.Check());
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Method [SelfServiceBase.CheckMarkChZ]", showMessage: true);
				_uiService.ShowOk("Товары не прошли проверку. Возникла неопознанная ошибка.");
				return false;
			}
		}

		public bool IsCheckingMarkBeforeAdding(Item item)
		{
			try
			{
				// Checks a single item before it enters the cart; on an exception SelectGood
				// returns null.
				ChzCommonHelper chzHelper = new ChzCommonHelper(opData);
				return ApplyMarkCheck(chzHelper.Check(item));

			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Method [SelfServiceBase.IsCheckingMarkBeforeAdding]", showMessage: true);
				return false;
			}
		}

		private bool ApplyMarkCheck(UniversalResponse uResponse)
		{
			if (uResponse.IsResult)
			{
				// A passed check with CustomCode 1 and a description still shows an informational
				// message but does not block.
				if (uResponse.CustomCode == 1 && !string.IsNullOrWhiteSpace(uResponse.Description))
				{
					GoToMessage(Lang.ЧестныйЗнак, uResponse.Description, uResponse.Note);
				}
				return true;
			}

			// A failed check always shows a message, using the default text when the response has
			// no description.
			string description = string.IsNullOrWhiteSpace(uResponse.Description) ? Lang.МаркированныеТоварыНеПрошлиПроверку : uResponse.Description;

			GoToMessage(Lang.МаркиНеПроверены, description, uResponse.Note);

			return false;
		}

		public bool UserLogin(bool IsExtendAccess = false, string message = "")
		{
			using (FAuthorization authorization = new FAuthorization(IsExtendAccess))
            {
                if (_uiService.ShowDialog(authorization) != DialogResult.OK)
					return false;
                accessUserID = authorization.AccessUserID;
			}
			return true;
		}
		#endregion
		
	    private void PreparingMarksInOperation(Item item, Operation op, out decimal quantityMarkBox)
	    {
	        quantityMarkBox = 0;
	        // Items without a mark leave op.Marks untouched.
	        if (item.Mark == null) return;
	        op.Marks = op.Marks ?? new List<ItemMark>();
	        // Photocopy, KKT and cigarette service goods keep only the first mark per line; every
	        // other good gets one mark added per scan.
	        if ((op.Good.Property.GoodSubType == EGoodSubType.PhotoCopy_FR10F) ||
	            (op.Good.Property.GoodSubType == EGoodSubType.KKT))
	        {
	            if (!op.Marks.Any()) op.Marks.Add(item.Mark);
	        }
	        else if (op.Good.Property.GoodSubType == EGoodSubType.Cigarette && op.Good.TypeID == (int)EGoodType.GoodService)
	        {
	            if (!op.Marks.Any()) op.Marks.Add(item.Mark);
	        }
	        else op.Marks.Add(item.Mark);
	        // For a box (Ratio above 1), quantityMarkBox receives the ratio and item.Quantity is
	        // zeroed.
	        if (op.Ratio > 1)
	        {
	            quantityMarkBox = op.Ratio;
	            item.Quantity = 0;
	        }
	    }

		private void OperationDataCollection(out int maxDocNumber)
		{
            opData.IsNotPrintGood = false;
            opData.CurrentDocDate = DateTime.Now;
            // The helper is initialized for a sale and provides the next document number.
            OperationHelper operationHelper = new OperationHelper(dtOperations).Init(ECodeOperationType.Sale, opData);
			maxDocNumber = operationHelper.DocNumber;
			opData.CurrentDoc = maxDocNumber;
			decimal opVat = 0;
			foreach (Operation op in bsCurrentOperation)
			{
				// Lines with good ID 0 or quantity 0 are kept out of both the receipt and the
				// table; a null Good gives null, which is not 0, so such a line is not skipped
				// here.
				if (op.Good?.ID == 0) continue;               
                if (op.Quantity == 0) continue;
				ReceiptPrintItem.Add(opData, op, ref opData.IsNotPrintGood);
				// Only sale and client-refund types add table rows; opVat accumulates across rows
				// through ref.
				switch (opData.OperType)
				{
					case ECodeOperationType.Sale:
						operationHelper.AddRowSale(op, ref opVat);
						break;
					case ECodeOperationType.RefundClient:
						operationHelper.AddRowRefundClient(op, ref opVat);
						break;
				}
			}
		}

		public bool SearchGood(string textSearch, out Item item)
		{
			item = null;
			if (string.IsNullOrWhiteSpace(textSearch)) return false;

			if (!Good_v3.Find(opData, out item, textSearch))
			{
				PlaySound.GetErrorSound();
				_uiService.ShowOk(Lang.ПожалуйстаОтложитеТоварВСторонуЕгоНельзяДобавитьВКорзинуТоварНеНайден);
				return false;
			}

			// Rejects codes for which Find sets IsOpenDictionary, and base goods found without an
			// attribute.
			if (item.IsOpenDictionary)
			{
				PlaySound.GetErrorSound();
				_uiService.ShowOk(Lang.ПожалуйстаОтложитеТоварВСторонуЕгоНельзяДобавитьВКорзинуДублируетсяШтрихкод);
				return false;
			}
			if (item.Good.TypeID == (int)EGoodType.GoodBase && item.Attribute == null)
			{
				PlaySound.GetErrorSound();
				_uiService.ShowOk(Lang.ПожалуйсаОтложитеТоварВСторонуЕгоНельзяДобавитьВКорзинуТоварНеСодержитХарактеристику);
				return false;
			}
            // A mark-required good scanned without a mark value prompts for the code and searches
            // again with it, so the prompt repeats until a marked item is found or the user
            // cancels.
            if ((item.IsRequiredMark) && (item.Good.Property.GoodSubType != EGoodSubType.PhotoCopy_FR10F) && (item.Good.Property.GoodSubType != EGoodSubType.KKT))
            {
				if (item.Mark == null || string.IsNullOrWhiteSpace(item.Mark.Value))
				{
					if (!IsEmptyMark(out string code))
						return false;

                    return SearchGood(code, out item);
				}
            }

			return true;
		}

		public Operation SelectGood(Item item, out bool isAddRow)
		{
			isAddRow = false;
			// A failed mark check returns null before the cart is touched.
			if (!IsCheckingMarkBeforeAdding(item))
				return null;
			// An existing grouped line is reused so that its quantity grows; isAddRow tells the
			// caller to add a new line, since this method does not add it to bsCurrentOperation.
			Operation op = MethodsOperations.FindGroupedOperation(bsCurrentOperation, item);
			if (op == null)
			{
				isAddRow = true;
				op = new Operation();
			}

			decimal priceAttribute = 0;
			if (item.Attribute != null)
			{
				op.AttributeID = item.Attribute.ID;
				op.AttributeValue = item.Attribute.Value;
				op.ExpirationDate = item.Attribute.ExpirationDate;
				// The selling price comes from the attribute's price for opData.PriceGroupID and
				// the purchase price from price group 1, each falling back when absent.
				Price_v3 opAttributePriceOut = item.Attribute.Prices?.FirstOrDefault(x => x.PriceGroupID == opData.PriceGroupID);
				Price_v3 opAttributePriceIn = item.Attribute.Prices?.FirstOrDefault(x => x.PriceGroupID == 1);
				priceAttribute = opAttributePriceOut?.Price ?? op.Attribute.PriceOut;
				op.PriceIn = opAttributePriceIn?.Price ?? op.PriceIn;
				op.PriceInNotEdit = opAttributePriceIn?.Price ?? op.PriceIn;
			}
			op.Good = item.Good;
			op.Measure = item.Good.MeasureMain;
			op.DisplayName = item.Good.DisplayName;
			op.PrintName = item.Good.PrintName;
			op.GroupID = item.Good.GroupID;
			// The discount is computed before PriceOut is set.
			op.Discount = CheckDiscount(op, item);
			// An attribute price of 0 falls back to the good's PriceOut.
			op.PriceOut = (priceAttribute == 0) ? item.Good.PriceOut : priceAttribute;

			// On a fixed-price day, CheckPriceOut replaces the price for every group that is
			// allowed a price change.
			if (CurrentSettings_v2.IsSecondHand && mh.IsPriceDay) op.PriceOut = CheckPriceOut(op);

			op.PriceOutNotEdit = (priceAttribute == 0) ? item.Good.PriceOut : priceAttribute;
			// This replaces the attribute purchase price set above; PriceInNotEdit keeps the
			// attribute's value.
			op.PriceIn = item.Good.PriceIn;
            // A new line starts at 0, so its first scan gives quantity 1.
            op.Quantity++;
            op.VatInGroup = item.Good.VAT;
			op.VatOutGroup = item.Good.VAT;
			// A non-zero organization VAT group overrides the good's output VAT group.
			if (opData.Organization.VatGroupID != 0)
			{
				VAT vatGroup = TeltaRexData.VATs.FirstOrDefault(v => v.ID == opData.Organization.VatGroupID);
				op.VatOutGroup = vatGroup;
			}
		    PreparingMarksInOperation(item, op, out decimal quantityMarkBox);
            op.VatIn = MethodsOperations.CalcVat(op.PriceIn, op.VatInGroup.VatValue);
			op.VatOut = MethodsOperations.CalcVat(op.PriceOut, op.VatOutGroup.VatValue);
            // Only price and quantity count toward GoodTotal; op.Discount is not passed, and 0 is
            // passed instead.
            op.GoodTotal = GlobalCommon.GetTotalWithDiscount(op.PriceOut, 0, op.Quantity);
			return op;
		}

		public void OpenDeviceManager()
		{
			// Opens the device manager with the current operation data.
			using (FDeviceManager fDeviceManager = new FDeviceManager(opData, true))
            {
				_uiService.ShowDialog(fDeviceManager);
			}
		}

		public void ShutdownPC()
		{
			// Shows FPanelBox modally; nothing else happens here after it closes.
			using (FPanelBox panelBox = new FPanelBox())
            {
				_uiService.ShowDialog(panelBox);
			}
		}
	}
}
