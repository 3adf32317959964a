/*
 * Drives the front-office sale screen from the pre-payment checks through payment, and also
 * handles position deletion, access elevation, client refunds, X-reports, the register clock check
 * and drawer opening. OpenPayPanel_v2 is the hub: it runs the order-status, mark, note and
 * quantity checks, applies price rules, records fiscal sums on opData, shows the payment dialog
 * and then saves the operation. RefundClient loads a past receipt's items, switches
 * opData.TypeOperation to refund and calls the same payment path, which sets the type back to Sale
 * once the save has run. The form-wide opData, the bsCurrentOperation list and CurrentSettings_v2
 * are shared by every method here. The device actions loop over
 * PrinterService.ActiveFiscalPrinters one register at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using FastReport;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using EReceiptType = LormeVan.DeviceManager.EReceiptType;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using Newtonsoft.Json;

namespace LormeVan.TeltaRex.FrontOffice;

public partial class FShopStatic : TeltaRexFormFront
{
	/// <summary>
	/// Returns false only when an outgoing operation would take more of a good and attribute than
	/// is available. For example, with 5 available and two lines of 3 each, the summed 6 exceeds 5
	/// and the sale is refused.
	/// </summary>
	private bool CheckRealQuantity(Operation op)
	{
		try
		{
			if (opData.OperType != ECodeOperationType.Outgoing)
			{
				return true;
			}
			if (CurrentSettings_v2.QuantityMinus)
			{
				return true;
			}
			if (op.TypeID == 3 || op.TypeID == 7)
			{
				return true;
			}
			// IsCheckQuantityAlwaysBase chooses the stock source: the quantity for the current
			// object, or the quantity in the operation's selected store.
			decimal available = (CurrentSettings_v2.IsCheckQuantityAlwaysBase ? GoodStore.Get(op.Good.ID, op.AttributeID, opData.Object.ID) : GoodStore.GetQuantity(opData.store, op.Good.ID, op.AttributeID));
			// Every line with the same GoodID and AttributeID is summed, so splitting a good
			// across rows cannot get past the limit. A sum equal to the available quantity passes.
			if (bsCurrentOperation.List.OfType<Operation>().ToList().Where((Operation all) => all.GoodID == op.GoodID && all.AttributeID == op.AttributeID)
				.Sum((Operation all) => all.Quantity) > available)
			{
				MessageFront.Show(LormeVan.Resources.Lang.ЗапрещеноПроводитьОперациюЕслиКоличествоТоваровНаОбъектеМеньшеКоличестваВОперации, "", "", "Понятно", "");
				return false;
			}
			return true;
		}
		catch (Exception ex)
		{
			// Any exception is logged locally and treated as a refusal, with the same message as a
			// real shortage.
			AppLogs.MessageLog(ex, "Method [FShopStatic.CheckRealQuantity]", ELogStatus.Success, isThrowException: false, isLocalLog: true);
			MessageFront.Show(LormeVan.Resources.Lang.ЗапрещеноПроводитьОперациюЕслиКоличествоТоваровНаОбъектеМеньшеКоличестваВОперации, "", "", "Понятно", "");
			return false;
		}
	}

	/// <summary>
	/// For each line that needs marks, shows the scan dialog until enough marks are present. It
	/// returns false when the user cancels or when CheckMarkBeforeAdding rejects a scanned mark.
	/// The check is skipped entirely when IsCheckEmptyMark is off.
	/// </summary>
	private bool CheckEmptyMarks()
	{
		if (!CurrentSettings_v2.IsCheckEmptyMark)
		{
			return true;
		}
		foreach (Operation item in bsCurrentOperation)
		{
			if (!MarkProduction.IsRequiredMark(item.Good))
			{
				continue;
			}
			// A single markItem is reused for every dialog on this line, and each dialog writes
			// the scanned value into markItem.Mark.
			Item markItem = new Item(item.Good);
			// Medication and beer excise lines need only one mark whatever their quantity, so a
			// line that already has any mark is skipped.
			if (item.Good.Property.GoodSubType == EGoodSubType.MedicationExcise || item.Good.Property.GoodSubType == EGoodSubType.BeerExcise)
			{
				if (item.Marks != null && item.Marks.Count != 0)
				{
					continue;
				}
				ReleaseSearchFocusForModal();
				using (FMarks formMarks = new FMarks(bsCurrentOperation, markItem))
				{
					// The scanner delivery scope lives only as long as the dialog, and it is
					// disposed before the mark is checked or added.
					using (LormeVan.DeviceManager.BarcodeInput_v2.BarcodeInput_v2.EnterDeliveryScope(formMarks))
					{
						if (formMarks.ShowDialog(this) != DialogResult.OK)
						{
							return false;
						}
					}
					// An OK dialog that leaves no mark moves on to the next line without failing.
					if (markItem.Mark == null)
					{
						continue;
					}
					if (!CheckMarkBeforeAdding(markItem))
					{
						return false;
					}
					PreparingMarksInOperation(markItem, item, out var _);
				}
				continue;
			}
			int marksCount = ((item.Marks == null) ? 0 : item.Marks.Count);
			// A Ratio of 1 or less counts as 1. With Quantity 6, Ratio 2 and one mark present, 3
			// marks are required and 2 dialogs are shown.
			decimal ratio = ((item.Ratio > 1m) ? item.Ratio : 1m);
			decimal requiredMarks = item.Quantity / ratio;
			if ((decimal)marksCount == requiredMarks)
			{
				continue;
			}
			// Convert.ToInt32 rounds to the nearest even number, so a gap of 2.5 gives 2 dialogs.
			// When there are more marks than required, the count is negative and no dialog is
			// shown.
			int missingMarks = Convert.ToInt32(requiredMarks - (decimal)marksCount);
			for (int i = 0; i < missingMarks; i++)
			{
				ReleaseSearchFocusForModal();
				using FMarks formMarks2 = new FMarks(bsCurrentOperation, markItem);
				using (LormeVan.DeviceManager.BarcodeInput_v2.BarcodeInput_v2.EnterDeliveryScope(formMarks2))
				{
					if (formMarks2.ShowDialog(this) != DialogResult.OK)
					{
						// Unlike the excise path, cancelling here also stores a response with code
						// 1 on opData.
						opData.SetResponse(LormeVan.Resources.Lang.ДляДанногоТовараОбязательноТребуетсяПросканироватьАкцизныйШтрихкодИлиМарку, 1);
						return false;
					}
				}
				if (markItem.Mark == null)
				{
					// A dialog that returns no mark still uses up one of the missing-mark
					// iterations.
					continue;
				}
				if (!CheckMarkBeforeAdding(markItem))
				{
					return false;
				}
				PreparingMarksInOperation(markItem, item, out var _);
			}
		}
		return true;
	}

	/// <summary>
	/// The checks run in a fixed order, and an early return before the price rules are applied
	/// leaves the operation untouched. Pay type 5 skips CheckOperation.
	/// </summary>
	private async void OpenPayPanel_v2(int payType, bool notFiscalPrint = false)
	{
		if (!CheckOrderStatus(isChangeOrder: false))
		{
			return;
		}
		if (!CheckMarkBeforePay())
		{
			return;
		}
		CheckFastPrint(null);
		opData.SelectedPayType = payType;
		if (!CheckNote())
		{
			return;
		}
		if (!CheckEmptyMarks())
		{
			return;
		}
		ApplyPricesRules();
		if (opData.SelectedPayType != 5 && !CheckOperation())
		{
			// The price rules applied just above are undone so the receipt shows its earlier
			// prices again.
			CancelPricesRules();
			return;
		}
		// Payments start empty, and the current total is cached so it can be put back if the save
		// fails.
		opData.Payments = new List<Payment_v2>();
		TotalSaleSumCache = TotalSaleSum;
		// A refund's log entry names the refund receipt number, while other operations log the
		// chosen pay type.
		string info = ((opData.TypeOperation != (int)ECodeOperationType.RefundClient) ? string.Format(LormeVan.Resources.Lang.ВыбранТипОплаты, LormeVan.Resources.Translate_v2.Get(((ECodeTypePay)payType).ToString())) : string.Format(LormeVan.Resources.Lang.ВыбранаОплатаДляОперацииВозвратПоФД, opData.ReceiptNumberRefund));
		if (!ApplicationLog.AddRecord(isWriteLog: false, info, ELogStatus.Success))
		{
			// If the log write fails, the best-benefit pricing is restored and the rows are
			// recalculated before the user is told about the database problem.
			RestoreMaxBenefit();
			CheckRow(bsOpWithRules, IsCalcDiscount: false);
			MessageFront.Show(LormeVan.Resources.Lang.ПроблемыСДоступомКБазеДанныхПожалуйстаОбратитесьКСпециалисту, "", "", "Понятно", "");
			return;
		}
		GetDarkPanel();
		// The fiscal total is always computed as fiscal printing, while the non-fiscal sum follows
		// the notFiscalPrint argument.
		opData.InfoTotalSumInFP = PrinterService.GetTotalSumInFP(bsOpWithRules, isNotFiscalPrint: false, opData);
		opData.InfoSumWithoutFP = PrinterService.GetSumWithoutFP(bsOpWithRules, notFiscalPrint, opData);
		opData.operations = (BindingSource)dgvOperation.DataSource;
		selectedDevicePrint = null;
		LormeVan.Modules.FrontOffice.FPay_v2 payForm = new LormeVan.Modules.FrontOffice.FPay_v2(opData, opData.SelectedPayType, notFiscalPrint);
		// Cancelling closes the pay panel and removes the dark overlay, leaving the operation as
		// it is.
		if (payForm.ShowDialog((IWin32Window)this) != DialogResult.OK)
		{
			ClosePayPanel();
			HideDarkPanel();
			return;
		}
		// The printer picked in the dialog is kept on the form for the save that follows.
		selectedDevicePrint = payForm.selectedDevicePrint;
		HideDarkPanel();
		BlockControls(false);
		// Controls stay blocked during the save. On failure the change is zeroed and the cached
		// total is restored on both opData and the customer display.
		if (!(await SaveApplyOperation(isClear: true)))
		{
			opData.Rest(0m);
			TotalSaleSum = TotalSaleSumCache;
			opData.Total(TotalSaleSum);
			DeviceDisplay.RequestDisplayClient(LormeVan.Resources.Lang.Итого + $"{opData.TotalSum:F2}");
		}
		// The operation type goes back to Sale after every completed payment attempt, which ends a
		// refund started by RefundClient.
		opData.TypeOperation = (int)ECodeOperationType.Sale;
		BlockControls(true);
		tbSearch.Focus();
	}

	/// <summary>
	/// Removes the current row after a confirmation prompt, a DeleteRow access check and a required
	/// note. When FrontMode is not 1, it first sends a negative fast-print detail for the part of
	/// the row not yet covered by the cached printed record. Goods with TypeID 7 cannot be removed.
	/// </summary>
	private async void DeletePosition()
	{
		if (!dgvOperation.Visible)
		{
			return;
		}
		Operation operation = (Operation)bsCurrentOperation.Current;
		if (operation == null)
		{
			return;
		}
		if (operation.Good.TypeID == 7)
		{
			MessageFront.Show(LormeVan.Resources.Lang.ЗапрещеноУдалениеТарифаИзЧека, "", "", "Понятно", "");
			return;
		}
		if (!CheckOrderStatus())
		{
			return;
		}
		if (!MessageFront.ShowProof(LormeVan.Resources.Lang.ВыДействительноХотитеУдалитьСтроку, "", "Удалить", "", "Отмена"))
		{
			return;
		}
		opData.TypeOperation = (int)ECodeOperationType.Sale;
		// A DeleteRow setting of 0 asks for access before anything else, 2 asks only when a
		// fast-print correction is needed, and any other value does not check access.
		int deleteRowAccess = Configuration_v2.GetInt("DeleteRow", -1);
		if (deleteRowAccess == 0 && !LormeVan.Modules.FrontOffice.Front.CheckAccessClient(this, "DeleteRow"))
		{
			return;
		}
		if (!OpenNote(ENoteType.DeletePosition))
		{
			MessageFront.Show(LormeVan.Resources.Lang.УказаниеПричиныУдаленияПозицииИзЧекаОбязательно, "", "", "Понятно", "");
			return;
		}
		string infoRow = string.Format(LormeVan.Resources.Lang.ИмяХарКаКолВоЦена, operation.DisplayName, operation.AttributeValue, operation.Quantity, operation.PriceOut);
		bool fastPrintConfigDate = false;
		ReceiptDetail receiptDetail = null;
		if (CurrentSettings_v2.FrontMode != 1)
		{
			// The cache is matched on both the good and the position, so two rows of the same good
			// are tracked separately.
			receiptDetail = cacheGoodPrint.FirstOrDefault((ReceiptDetail g) => g.GoodID == operation.Good?.ID && g.PositionID == operation.ID);
			if (receiptDetail == null)
			{
				if (deleteRowAccess == 2 && !LormeVan.Modules.FrontOffice.Front.CheckAccessClient(this, "DeleteRow"))
				{
					return;
				}
				fastPrintConfigDate = true;
				receiptDetail = new ReceiptDetail
				{
					GoodID = operation.Good.ID,
					AttributeID = operation.AttributeID,
					Quantity = (0m - operation.Quantity),
					PositionID = operation.ID
				};
			}
			else if (receiptDetail.Quantity != operation.Quantity)
			{
				if (deleteRowAccess == 2 && !LormeVan.Modules.FrontOffice.Front.CheckAccessClient(this, "DeleteRow"))
				{
					return;
				}
				// Only the difference is sent. For example, with 2 already printed and 5 now on
				// the row, the detail quantity becomes -3.
				receiptDetail.Quantity = 0m - (operation.Quantity - receiptDetail.Quantity);
				fastPrintConfigDate = true;
			}
			// PrintAfterSelectGood is forced to 1 only around the awaited print and then restored,
			// and it is left alone when printing is off.
			int tempValue = CurrentSettings_v2.PrintAfterSelectGood;
			if (tempValue > 0 && fastPrintConfigDate)
			{
				CurrentSettings_v2.PrintAfterSelectGood = 1;
				await CheckFastPrint(receiptDetail, EPrintingReason.DeletingPosition);
				CurrentSettings_v2.PrintAfterSelectGood = tempValue;
			}
		}
		// The row leaves the grid only after the order accepts its removal.
		if (!Order.RemovePosition(opData.Order, operation))
		{
			return;
		}
		bsCurrentOperation.RemoveCurrent();
		if (bsCurrentOperation.Count == 0)
		{
			AdvertisingDisplayClient();
			CheckRow(null, IsCalcDiscount: false);
		}
		else
		{
			bsCurrentOperation.MoveLast();
			// The last row is selected so the grid selection matches the binding source position.
			dgvOperation.Rows[bsCurrentOperation.Position].Selected = true;
			CheckRow(null, IsCalcDiscount: false);
			DeviceDisplay.RequestDisplayClient(LormeVan.Resources.Lang.УбранаПозиция, LormeVan.Resources.Lang.Итого + $": {opData.TotalSum:F2}");
		}
		// The deferred receipt is rewritten from what remains, and the removal is logged as a
		// warning.
		DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);
		ApplicationLog.AddRecord(LormeVan.Resources.Lang.УбранТоварИзОперации + ": " + infoRow, ELogStatus.Warning);
	}

	/// <summary>
	/// A user passes when their RoleID is not greater than the required role's value. Otherwise
	/// another user must log in with extended access, and that user's role is checked the same way.
	/// </summary>
	private bool CheckAccess(ERoleName eRoleName = ERoleName.Оператор)
	{
		string message = LormeVan.Resources.Lang.НеДостаточноПравДляДоступаКСпециальнымФункциямПопыткаЗапросРасширенияПравДоступа;
		if (CurrentSettings_v2.ActiveUser.RoleID <= (int)eRoleName)
		{
			return true;
		}
		ApplicationLog.AddRecord(message, ELogStatus.Success);
		if (!UserLogin(isExtendAccess: true))
		{
			message = LormeVan.Resources.Lang.УДанногоПользователяНеДостаточноПравДляВыполненияДаннойОперации;
			ApplicationLog.AddRecord(message, ELogStatus.Success);
			MessageFront.Show(message, "", "", "Понятно", "");
			return false;
		}
		// The elevated user must be active (Status 1). If no such user is found, the method fails
		// without showing a message.
		User_v3 user = LormeVan.BusinesLogic.TeltaRexData.Users.FirstOrDefault((User_v3 u) => u.Status == 1 && u.ID == AccessUserID);
		if (user == null)
		{
			return false;
		}
		if (user.RoleID > (int)eRoleName)
		{
			message = LormeVan.Resources.Lang.УДанногоПользователяНеДостаточноПравДляВыполненияДаннойОперации;
			ApplicationLog.AddRecord(message, ELogStatus.Success);
			MessageFront.Show(message, "", "", "Понятно", "");
			return false;
		}
		message = string.Format(LormeVan.Resources.Lang.ОдобреныПраваНаДоступКСпециальнымФункциямВыполненияОперацииПользователю, user.DisplayName);
		ApplicationLog.AddRecord(message, ELogStatus.Success);
		return true;
	}

	/// <summary>
	/// With no refund receipt chosen yet, asks for one, loads its items into an empty operation and
	/// goes to payment. With a receipt already chosen, it goes straight to payment when there are
	/// lines.
	/// </summary>
	private void RefundClient()
	{
		if (!LormeVan.Modules.FrontOffice.Front.CheckAccessClient(this, "RefundClient"))
		{
			return;
		}
		ApplicationLog.AddRecord(LormeVan.Resources.Lang.ВыбранаФункцияВозвратаВФронте, ELogStatus.Success);
		if (string.IsNullOrWhiteSpace(opData.ReceiptNumberRefund))
		{
			using (FRefundClient fRefundClient = new FRefundClient(opData))
			{
				if (fRefundClient.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				if (fRefundClient.ReceiptNumberRefund != 0L)
				{
					// In FrontMode 3 a table must be selected before items can be loaded.
					if (CurrentSettings_v2.FrontMode == 3 && bsOrders.Current == null && !OpenSelectedTable(out var _, isReturn: false))
					{
						return;
					}
					if (bsCurrentOperation.Count == 0)
					{
						// The long receipt number goes through a string into an int, and a value
						// outside the int range ends the refund.
						if (!int.TryParse(fRefundClient.ReceiptNumberRefund.ToString(), out var result))
						{
							return;
						}
						// When more than one receipt shares the number, the document list opens so
						// the user can choose, and the refund stops here.
						if (Receipts.GetCountReceipts(result) > 1)
						{
							OpenDocuments(result.ToString());
							return;
						}
						foreach (Item item in BusinesLogic.Document.GetByReceipt(result, opData.Object.ID, 2))
						{
							AddItemInOperation(item, null, 0);
						}
					}
				}
				// The receipt number and record are stored even when the dialog returned 0, so the
				// next call takes the else branches.
				opData.ReceiptNumberRefund = fRefundClient.ReceiptNumberRefund.ToString();
				opData.ReceiptRefund = fRefundClient.receiptRefund;
			}
			CheckRow(null, IsCalcDiscount: false);
			if (bsCurrentOperation.Count >= 1)
			{
				opData.TypeOperation = (int)ECodeOperationType.RefundClient;
				OpenPayPanel_v2(0);
			}
		}
		else if (bsCurrentOperation.Count >= 1)
		{
			opData.TypeOperation = (int)ECodeOperationType.RefundClient;
			OpenPayPanel_v2(0);
		}
		else
		{
			MessageFront.Show(LormeVan.Resources.Lang.НетВыбранныхТоваровИлиУслугДляОформленияВозврата, "", "", "Понятно", "");
		}
	}

	/// <summary>
	/// Prints an X-report on each active fiscal register in turn, shows shift information, and
	/// records the report sum. A failed print stops the loop, and later registers are skipped.
	/// </summary>
	private async void ActionReportXAsync()
	{
		List<PrinterDevice> devices = PrinterService.ActiveFiscalPrinters().ToList();
		if (!devices.Any())
		{
			return;
		}
		// The print-or-not answer is asked once and applies to every register. It is asked only
		// when FiscalReportShow is 2.
		CurrentSettings_v2.IsFiscalReportPrintResult = true;
		if (CurrentSettings_v2.FiscalReportShow == 2 && !MessageFront.ShowBool(LormeVan.Resources.Lang.ВывестиНаПечатьXОтчёт, "", LormeVan.Resources.Lang.Вывести, "", LormeVan.Resources.Lang.Нет))
		{
			CurrentSettings_v2.IsFiscalReportPrintResult = false;
		}
		foreach (PrinterDevice device in devices)
		{
			// A new template per register keeps each register's receipts and sums apart.
			DataTemplate dataTemp = new DataTemplate
			{
				opData = opData,
				Response = device.Name + ": " + LormeVan.Resources.Lang.ВыполняетсяПечатьXОтчёта
			};
			MessageFront.ShowInfo(dataTemp.Response, opData, device.Name);
			if (!(await PrinterService.PrintReportAsync(device, dataTemp, EReceiptType.ReportX)))
			{
				MessageFront.CloseInfo(opData);
				MessageFront.Show(dataTemp.Response, device.Name, "", "Понятно", "");
				return;
			}
			MessageFront.CloseInfo(opData);
			// Driver 15 with IsUnloadDriver loads shift data through Receipts.GetShiftInfo, while
			// other registers use the receipts returned by the print.
			if (device.Driver == 15 && device.IsUnloadDriver)
			{
				Receipts receipts = new Receipts();
				if (receipts.GetShiftInfo(device.Name, opData.Object.ID))
				{
					using (FShiftInfo formShiftInfo = new FShiftInfo(receipts))
					{
						formShiftInfo.ShowDialog(this);
					}
				}
			}
			else if (CurrentSettings_v2.FiscalReportShow != 0 && dataTemp.Receipts != null)
			{
				using (FShiftInfo formShiftInfo2 = new FShiftInfo(dataTemp.Receipts))
				{
					formShiftInfo2.ShowDialog(this);
				}
			}
			new Receipt(opData.Object.ID, dataTemp.ReportCashSum, device.Name).ReportX(dataTemp.ReceiptNumber);
		}
	}

	/// <summary>
	/// Compares each register's clock with the computer's clock. On a mismatch, CheckDateTimeFP
	/// decides what happens: 1 lets the user exit or enter with administrator rights, 2 shows the
	/// mismatch and stops, 3 offers alignment, and 4 aligns without asking.
	/// </summary>
	private async Task CheckDateTimeFPAsync()
	{
		if (CurrentSettings_v2.CheckDateTimeFP == 0)
		{
			return;
		}
		// Its own template: the timer starts this check while a sale waits on the register with the form's data
		DataTemplate data = new DataTemplate();
		List<PrinterDevice> listDevices = PrinterService.ActiveFiscalPrinters().ToList();
		foreach (PrinterDevice device in listDevices)
		{
			// The fiscal time is cleared for each register so ConfirmFiscalGapOverDay never sees a
			// value from the previous register.
			data.FiscalDateTime = null;
			data.Response = LormeVan.Resources.Lang.ПроверкаДатыИВремениМеждуКассойИКомпьютером;
			MessageFront.ShowInfo(data.Response, opData, device.Name);
			// The register call runs on a worker thread, and the continuation comes back to the UI
			// thread for the dialogs that follow.
			if (!(await Task.Run(() => PrinterService.CheckDateTime(device, data, isCheck: true)).ConfigureAwait(continueOnCapturedContext: true)))
			{
				switch (CurrentSettings_v2.CheckDateTimeFP)
				{
				case 1:
					MessageFront.CloseInfo(opData);
					// Choosing exit, or failing the administrator check, sets the stop flags and
					// closes the form. Passing the check goes on to the next register.
					if (MessageFront.ShowBool(data.Response + ". ", device.Name, LormeVan.Resources.Lang.ВыходИзФронта, "", "Всё равно войти"))
					{
						IsDialogResultCloseForm = true;
						isStopTask = true;
						Close();
						return;
					}
					else if (!CheckAccess(ERoleName.Администратор))
					{
						IsDialogResultCloseForm = true;
						isStopTask = true;
						Close();
						return;
					}
					break;
				case 2:
					MessageFront.CloseInfo(opData);
					MessageFront.Show(data.Response, device.Name, "", "Понятно", "");
					// This mode stops at the first mismatching register.
					return;
				case 3:
					MessageFront.CloseInfo(opData);
					if (!MessageFront.ShowBool(data.Response + ". " + LormeVan.Resources.Lang.ВыполнитьАвтоматическоеВыравнивание, device.Name, LormeVan.Resources.Lang.Выровнять, "", "Отмена"))
					{
						return;
					}
					// Before aligning, gaps over 24 hours need a separate confirmation.
					if (!ConfirmFiscalGapOverDay(device, data))
					{
						return;
					}
					MessageFront.ShowInfo(LormeVan.Resources.Lang.ВыполняетсяАвтоматическоеВыравниваниеДатыИВремениМеждуКассойИКомпьютером, opData, device.Name);
					if (!(await Task.Run(() => PrinterService.CheckDateTime(device, data, isCheck: false))))
					{
						MessageFront.CloseInfo(opData);
						MessageFront.Show(data.Response, "", "", "Понятно", "");
						return;
					}
					break;
				case 4:
					if (!ConfirmFiscalGapOverDay(device, data))
					{
						return;
					}
					MessageFront.ShowInfo(LormeVan.Resources.Lang.ВыполняетсяАвтоматическоеВыравниваниеДатыИВремениМеждуКассойИКомпьютером, opData, device.Name);
					if (!(await Task.Run(() => PrinterService.CheckDateTime(device, data, isCheck: false))))
					{
						MessageFront.CloseInfo(opData);
						MessageFront.Show(data.Response, device.Name, "", "Понятно", "");
						return;
					}
					break;
				}
			}
		}
		// Closes whichever info message is still open after the loop.
		MessageFront.CloseInfo(opData);
		data = null;
	}

	/// <summary>
	/// Returns true when the register gave no time or the gap is within 24 hours either way. For
	/// example, a register 48 hours behind needs the user to agree, and that agreement is logged to
	/// both logs.
	/// </summary>
	private bool ConfirmFiscalGapOverDay(PrinterDevice device, DataTemplate data)
	{
		if (!data.FiscalDateTime.HasValue)
		{
			return true;
		}
		DateTime fiscalDateTime = data.FiscalDateTime.Value;
		if (Math.Abs((DateTime.Now - fiscalDateTime).TotalHours) <= 24.0)
		{
			return true;
		}
		MessageFront.CloseInfo(opData);
		string sMessage = string.Format(LormeVan.Resources.Lang.РазницаДатыВремениКассыИКомпьютераБольше24Часов, DateTime.Now.ToString("dd.MM.yyyy HH:mm"), fiscalDateTime.ToString("dd.MM.yyyy HH:mm"));
		AppLogs.MessageLog(sMessage, ELogStatus.Warning, isThrowException: false);
		if (MessageFront.ShowBool(sMessage, device.Name, LormeVan.Resources.Lang.Выровнять, "", "Отмена"))
		{
			string info = string.Format(LormeVan.Resources.Lang.ПользовательПодтвердилСменуДатыВремениКассы, device.Name, DateTime.Now.ToString("dd.MM.yyyy HH:mm"), fiscalDateTime.ToString("dd.MM.yyyy HH:mm"));
			AppLogs.MessageLog(info, ELogStatus.Warning, isThrowException: false);
			ApplicationLog.AddRecord(info, ELogStatus.Warning);
			return true;
		}
		// Declining shows the register's response and blocks alignment.
		MessageFront.Show(data.Response, device.Name, "", "Понятно", "");
		return false;
	}

	/// <summary>
	/// Sends an open-drawer command to every active fiscal register without checking the result,
	/// then returns focus to the search box.
	/// </summary>
	private void ActionOpenDrawer()
	{
		DataTemplate dataTemplate = new DataTemplate();
		List<PrinterDevice> list = PrinterService.ActiveFiscalPrinters().ToList();
		foreach (PrinterDevice printer in list)
		{
			dataTemplate.Response = LormeVan.Resources.Lang.ОткрытиеДенежногоЯщика;
			PrinterService.OpenDrawer(printer);
		}
		tbSearch.Focus();
	}
}
