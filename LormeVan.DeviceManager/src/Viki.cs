/*
 * Drives a fiscal printer over HTTP with JSON. Each operation builds a request object, serializes
 * it, posts it to a device endpoint through SendRequest, then deserializes the reply and checks
 * its error code. Sales, refunds and expenses first call GetStatus, which stores the printer state
 * in the state field. They then refuse a shift older than 24 hours, open a shift if needed and
 * read shift and receipt numbers before sending positions and payments. Outcomes and messages go
 * back to the caller through _context.Data, mainly Response and ReceiptNumber. Reports, cash
 * in/out and service text printing follow the same send-and-check path.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models;
using LormeVan.DeviceManager.VikiDriver;
using LormeVan.Resources;
using LormeVan.DeviceManager.SpecialMethods;

namespace LormeVan.DeviceManager
{
	/// <summary>
	/// One instance holds a single RestClient and the last printer state. The state field is
	/// overwritten by every GetStatus call, so Sale, PrintExpense and ReportZ read it straight
	/// after their own GetStatus.
	/// </summary>
	public class Viki : FiscalPrintBase
	{
		#region ==================== Константы ==============================
		/// <summary>
		/// Endpoint paths are resolved against the client's base address. All of them are sent with
		/// POST except the mark adoption, which CheckMarksFfd120 sends with PUT and no body.
		/// </summary>
		private const string CASH_DRAWER_OPERATION = "/documents/cashDrawerOperation";
		private const string X_REPORT = "/reports/xReport";
		private const string CLOSE_SHIFT = "/documents/closeShift";
		private const string OPEN_SHIFT = "/documents/openShift";
		private const string PURCHASE = "/documents/purchase";
		private const string CHECK_CODE_MARK = "/documents/purchase/checkCodeMark";
		private const string ADOPT_CODE_MARK = "/documents/purchase/adoptCodeMark";
		private const string ALL_VALUES = "/values";
		private const string PRINT_TEXT = "/printText";
		#endregion

		#region ==================== Переменные ==============================
		/// <summary>
		/// Built from the same context data at construction. FillDataRow is called on it for each
		/// printed item before that item's fields are read into a position or detail line.
		/// </summary>
		private readonly MethodsFiscalPrint methodsFiscal;
		private readonly RestClient client;
		/// <summary>
		/// Set once in the constructor and passed as the last argument to AppLogs.MessageLog on
		/// most error paths. Later changes to Response do not change it.
		/// </summary>
		private readonly bool isOpenMsgBox;
		/// <summary>
		/// Null until the first successful GetStatus. Sale, PrintExpense and ReportZ dereference
		/// state.CurrentState right after calling GetStatus.
		/// </summary>
		private VikiDriver.VikiPrinterState state;
		#endregion

		#region ===================== Выбор драйвера =========================
		public Viki(IFiscalPrinterContext context) : base(context)
		{
			isOpenMsgBox = string.IsNullOrEmpty(_context.Data.Response);
			methodsFiscal = new MethodsFiscalPrint(_context.Data);
			// The scheme is prefixed here, so Device.Address must hold only host and optional
			// port; an address that already has a scheme would produce a malformed base URL.
			client = new RestClient("http://" + _context.Device.Address);
		}
		#endregion

		#region ==================== Методы ==================================
		/// <summary>
		/// Asks for five values in one request and copies them into a new FiscalPrintInfo. On a
		/// transport failure, a device error or an exception it returns that object with its fields
		/// unfilled, never null.
		/// </summary>
		public override FiscalPrintInfo GetInfo()
		{
			var fiscalPrintInfo = new FiscalPrintInfo();
			try
			{
				var serialRequest = Serializing_v2.ToSerializeJson
					(
						new VikiCommonRequest()
						{
							Values = new List<string>
							{
								"printer_firmware_version",
								"plant_number",
								"fs_software_params",
								"date_of_fs_finished",
								"ofd_state"
							}
						}
					);

				if (!SendRequest(serialRequest, out string content, ALL_VALUES))
				{
					return fiscalPrintInfo;
				}

				var response = Serializing_v2.ToDeSerializeJson<VikiResponseProperty>(content);

				// Error -2 is logged as a plant number not found on the device, and any other
				// non-zero code as unrecognised. Both return the empty info.
				switch (response.Error)
				{
					case ERR_NUM_NOT_FOUND:
						AppLogs.MessageLog($"{_context.Device.Name}. Принтер с указанным [{_context.Device.ID}] заводским номером ККТ не найден. " +
							$"Ответ устройства: {response.Error} ({response.Message})", ELogStatus.Error, true);
						return fiscalPrintInfo;
					case ERR_NUM_SUCCESS:
						break;
					default:
						AppLogs.MessageLog($"{_context.Device.Name}. Возникла не опознанная ошибка. " +
							$"Ответ устройства: {response.Error} ({response.Message})", ELogStatus.Error, true);
						return fiscalPrintInfo;
				}

				fiscalPrintInfo.ModelName = "VikiDriver";
				fiscalPrintInfo.VersionFirmware = response.PrinterFirmwareVersion;
				fiscalPrintInfo.SerialNumber = response.PlantNumber;
				fiscalPrintInfo.VersionFfd = response.SoftwareParams?.SoftwareVer;
				// Whole days from today's date to the FS end date. For example, an end date ten
				// days ahead gives 10, and a date already passed gives a negative number.
				fiscalPrintInfo.ValidityDaysFn = (response.DateOfFsFinished - DateTime.Now.Date).Days;

				if (response.OfdState != null)
				{
					fiscalPrintInfo.NotSentDocsCount = response.OfdState.AvailableDocs;
					// The date text is parsed with the current culture. If parsing fails,
					// FirstNotSentDoc keeps its default while NotSentDocsCount is still filled.
					if (DateTime.TryParse(response.OfdState.AvailableDocDate, out DateTime firstNotSentDoc))
					{
						fiscalPrintInfo.FirstNotSentDoc = firstNotSentDoc;
					}
				}

				return fiscalPrintInfo;
			}
			catch (Exception e)
			{
				AppLogs.MessageLog(e, "Method [" + nameof(Viki) + "." + nameof(GetInfo) + "]");
				return fiscalPrintInfo;
			}
		}

		/// <summary>
		/// Returns false only when SendRequest fails. Otherwise it stores the reply's PrinterState
		/// in state and returns true.
		/// </summary>
		public bool GetStatus()
		{
			string serialRequest = Serializing_v2.ToSerializeJson
			(
				new VikiCommonRequest()
				{
					Values = new List<string>()
					{
						"printer_state"
					}
				}
			);

			if (!SendRequest(serialRequest, out string content, ALL_VALUES))
			{
				return false;
			}

			var response = Serializing_v2.ToDeSerializeJson<VikiResponse>(content);
			state = response.PrinterState;

			return true;
		}

		/// <summary>
		/// Writes the current shift and next receipt number into the context. A non-zero device
		/// error sets Response and returns false, which stops Sale and PrintExpense.
		/// </summary>
		public bool GetShiftNumber()
		{
			string serialRequest = Serializing_v2.ToSerializeJson
			(
				new VikiCommonRequest()
				{
					Values = new List<string>()
					{
						"current_shift",
						"next_receipt_num"
					}
				}
			);
			if (!SendRequest(serialRequest, out string content, ALL_VALUES))
			{
				return false;
			}

			var response = Serializing_v2.ToDeSerializeJson<VikiResponseProperty>(content);
			if (response.Error != ERR_NUM_SUCCESS)
			{
				_context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось получить номер смены. " +
					$"Ответ устройства: {response.Error}{response.Message}", ELogStatus.Error, isOpenMsgBox);
				return false;
			}

			_context.Data.ShiftNumber = response.CurrentShift;
			_context.Data.ReceiptNumber = response.NextReceiptNumber;

			return true;
		}

		/// <summary>
		/// Service print types go to Service as plain text. Any other type becomes a sale when the
		/// operation type is remittance, and a refund otherwise.
		/// </summary>
		public override bool Print(EPrintTypeCode ePrintTypeCode)
		{
			if (ePrintTypeCode == EPrintTypeCode.Service)
			{
				return Service();
			}

			return _context.Data.opData.OperType == ECodeOperationType.COD_TYPE_OPER_REMITTANCE 
				? Sale() 
				: Sale(docType: "REFUND");
		}

		/// <summary>
		/// Renders the header, each printed item's detail lines and the footer into one string,
		/// then sends it to the print-text endpoint as a single job. Items flagged IsNotPrint get
		/// no detail lines. Any exception sets a generic Response and returns false.
		/// </summary>
		public bool Service()
		{
			try
			{
				decimal totalNotModifier = 0;
				decimal totalNotPrint = 0;

				var vikiRequestText = new VikiRequestText();
				var sb = new StringBuilder();

				// Only a failed status request stops the service print here; the stored state
				// itself is not checked.
				if (!GetStatus())
				{
					return false;
				}

				PrintString(EPartTemplate.Header, sb);

				if (_context.Data.opData.PrintItems.Count > 0)
				{
					var printItems = _context.Data.GetReceiptPrintItems(true);
					foreach (var printItem in printItems)
					{
						if (printItem.IsNotPrint)
						{
							totalNotPrint += printItem.Total;
							continue;
						}

						methodsFiscal.FillDataRow(printItem, _context.Data);

						PrintString(EPartTemplate.Details, sb, printItem);

						totalNotModifier += printItem.Total;
					}
				}

				PrintString(EPartTemplate.Footer, sb);

				vikiRequestText.Text = sb.ToString();

				var serialRequest = Serializing_v2.ToSerializeJson(vikiRequestText);

				// The device gets the whole text in one request, so a failure here means nothing
				// of this document was sent.
				if (!SendRequest(serialRequest, out string content, PRINT_TEXT))
				{
					return false;
				}

				var response = Serializing_v2.ToDeSerializeJson<VikiResponse>(content);
				if (response.Error != ERR_NUM_SUCCESS)
				{
					_context.Data.Response = string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name);
					AppLogs.MessageLog($"{_context.Device.Name}. Возникла не опознанная ошибка. " +
						$"Ответ устройства: {response.Error}({response.Message})", ELogStatus.Error);
					return false;
				}

				AppLogs.MessageLog(string.Format(Lang.СлужебныйЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name));

				return true;
			}
			catch (Exception ex)
			{
				_context.Data.Response = _context.Device.Name + ". Возникла не опознанная ошибка.";
				AppLogs.MessageLog(ex, _context.Device.Name + ". Возникла не опознанная ошибка.", ELogStatus.Critical);
				return false;
			}
		}

		/// <summary>
		/// Returns null when there is no partner or the partner has a blank identity number, so the
		/// request then carries no buyer. Otherwise it sends the print name and that number.
		/// </summary>
		private Buyer PartnerInfo()
		{
			if (_context.Data.Partner == null || string.IsNullOrWhiteSpace(_context.Data.Partner.IdentityNumber))
			{
				return null;
			}

			var buyer = new Buyer
			{
				Name = _context.Data.Partner.PrintName,
				INN = _context.Data.Partner.IdentityNumber
			};

			return buyer;
		}

		/// <summary>
		/// The steps run in a fixed order, and any failure returns false before the purchase
		/// request is sent. The order is: status, 24-hour shift guard, opening a shift if closed,
		/// mark checks, shift and receipt numbers, Devices.SendChequeGlobal, then the purchase
		/// itself. Exceptions set a generic Response, are logged as critical and return false.
		/// </summary>
		private bool Sale(string docType = "SALE")
		{
			try
			{
				decimal totalPositionSum = 0;

				if (!GetStatus())
				{
					return false;
				}

				// This reads the state fetched just above; a shift over 24 hours must be closed
				// with a Z report before any receipt is accepted.
				if (state.CurrentState.IsShiftMore24h)
				{
					_context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. " +
						$"Требуется снять Z отчёт и повторить операцию.", ELogStatus.Error);
					return false;
				}

				// A closed shift is opened automatically with the current user as cashier. If
				// opening fails, OpenShift has already set Response.
				if (!state.CurrentState.IsShiftOpened)
				{
					if (!OpenShift())
					{
						return false;
					}
				}

				// Marked goods are checked and adopted on the device before the receipt is built,
				// so a rejected mark cancels the whole sale.
				if (!CheckMarksFfd120())
				{
					return false;
				}

				if (!GetShiftNumber())
				{
					return false;
				}

				// A false result from Devices.SendChequeGlobal stops the sale before the device
				// receives the purchase request.
				if (!Devices.SendChequeGlobal(_context.Data))
				{
					return false;
				}

				var request = new VikiOperationRequest
				{
					Cashier = new Cashier { Name = _context.Data.User },
					Buyer = PartnerInfo(),
					SNO = TaxSystem,
					Type = docType,
					PhoneEmail = string.IsNullOrWhiteSpace(_context.Data.ClientAddress) ? null : _context.Data.ClientAddress
				};

				decimal totalNotPrint = 0;

				if (_context.Data.opData.PrintItems.Count > 0)
				{
					var printItems = _context.Data.GetReceiptPrintItems(true);
					foreach (var printItem in printItems)
					{
						if (printItem.IsNotPrint)
						{
							totalNotPrint += printItem.Total;
							continue;
						}

						methodsFiscal.FillDataRow(printItem, _context.Data);

						// Goods with TypeID 8 are treated as certificates, and GetPaymentMethod
						// always maps those to PREPAYMENT_FULL regardless of the payments.
						bool isCert = printItem.Good.TypeID == 8;

						var position = new VikiPosition
						{
							Name = printItem.PrintName,
							Quantity = printItem.Quantity,
							UnitPrice = printItem.PriceOut,
							NDS = GetVatGroup(printItem.VatGroupCode),
							ClcType = GetPaymentMethod(isCert),
							GoodType = GetGoodType(printItem.FPID),
							Measure = GetMeasure(printItem.MeasureUnit)
						};

						// The mark code goes into the position only when its length is neither 68
						// nor 150; marks of exactly those lengths are left out of the position.
						if (printItem.ItemMark != null
							&& printItem.ItemMark?.Value.Length != 68
							&& printItem.ItemMark?.Value.Length != 150)
						{
							position.CodeMark = printItem.ItemMark?.Value;
						}

						// When the mark carries a Tag1265 value, industry props are attached with
						// three fixed leading arguments followed by that tag.
						if (printItem.ItemMark != null && !string.IsNullOrWhiteSpace(printItem.ItemMark.Tag1265))
						{
							position.IndustryProps = new VikiIndustryProps("030", "21112023", "1944", printItem.ItemMark.Tag1265);
						}

						request.Positions.Add(position);

						// Only printed items count toward the position total; non-printed items
						// are collected separately in totalNotPrint.
						totalPositionSum += printItem.Total;
					}
				}

				// Payments of type 3 or 9 go first, and the first of them is reduced by the total of
				// non-printed items. Other payment types are added only if positions are still
				// uncovered. For example, with items totalling 1000 and a type-3 payment of 600,
				// 400 remains, so the cash payments are added too. If the type-3 payment were
				// 1000, cash would be left out.
				foreach (var payment in _context.Data.opData.Payments)
				{
					if (!(payment.PayType == 3 || payment.PayType == 9) || payment.PaySum == 0)
					{
						continue;
					}

					// With 50 of non-printed items, a type-3 payment of 600 goes out as 550, and
					// 550 is taken off the position total. Resetting totalNotPrint keeps later
					// payments from being reduced again.
					decimal paymentSum = payment.PaySum - totalNotPrint;
					totalNotPrint = 0;
					request.Payments.Add(new VikiPayment
					{
						Type = GetPaidMode(payment.PayType),
						Sum = paymentSum
					});

					totalPositionSum -= Convert.ToDecimal(paymentSum);
				}

				// The second pass adds every remaining non-zero payment in full, minus non-printed
				// items if no earlier payment carried them. It does not split them to match the remainder.
				if (totalPositionSum > 0)
				{
					foreach (var payment in _context.Data.opData.Payments)
					{
						if (payment.PayType == 3 || payment.PayType == 9 || payment.PaySum == 0)
						{
							continue;
						}

						// If no type 3 or 9 payment took the deduction, the first remaining
						// payment does. For example, with items of 1000, of which 100 are not
						// printed, and one cash payment of 1000, the position total is 900 and the
						// cash is sent as 900.
						decimal paymentSum = payment.PaySum - totalNotPrint;
						totalNotPrint = 0;
						request.Payments.Add(new VikiPayment
						{
							Type = GetPaidMode(payment.PayType),
							Sum = paymentSum
						});
					}
				}

				// Only a positive rounding remainder becomes a receipt-level discount with the
				// localized rounding name; zero or negative adds none.
				if (_context.Data.opData.RemainRoundSum > 0)
				{
					request.Discount = new Discount
					{
						Sum = _context.Data.opData.RemainRoundSum,
						Name = Resources.Lang.Rounding
					};
				}

				string serialRequest = Serializing_v2.ToSerializeJson(request);

				if (!SendRequest(serialRequest, out string content, PURCHASE))
				{
					return false;
				}

				var response = Serializing_v2.ToDeSerializeJson<VikiResponse>(content);
				if (response.Error != ERR_NUM_SUCCESS)
				{
					_context.Data.Response = string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name);
					AppLogs.MessageLog($"{_context.Device.Name}. Возникла не опознанная ошибка. " +
						$"Ответ устройства: {response.Error}({response.Message})", ELogStatus.Error);
					return false;
				}

				// This overwrites the next receipt number written by GetShiftNumber with the
				// fiscal document number from the reply, or with -1 when the reply has no fiscal
				// data.
				_context.Data.ReceiptNumber = response.FiscalData == null ? -1 : response.FiscalData.FD;
				AppLogs.MessageLog(string.Format(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber));

				return true;
			}
			catch (Exception ex)
			{
				_context.Data.Response = _context.Device.Name + ". Возникла не опознанная ошибка.";
				AppLogs.MessageLog(ex, _context.Device.Name + ". Возникла не опознанная ошибка.", ELogStatus.Critical);
				return false;
			}
		}

		/// <summary>
		/// Follows Sale but sends an OUTFLOW document to the same purchase endpoint. It skips mark
		/// checks and Devices.SendChequeGlobal, sends no mark codes, industry props or client
		/// address, and otherwise uses the same steps and error handling.
		/// </summary>
		public override bool PrintExpense()
		{
			try
			{
				decimal totalPositionSum = 0;

				if (!GetStatus())
				{
					return false;
				}

				if (state.CurrentState.IsShiftMore24h)
				{
					_context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. " +
						$"Требуется снять Z отчёт и повторить операцию.", ELogStatus.Error);
					return false;
				}

				if (!state.CurrentState.IsShiftOpened)
				{
					if (!OpenShift())
					{
						return false;
					}
				}

				if (!GetShiftNumber())
				{
					return false;
				}

				var request = new VikiOperationRequest
				{
					Cashier = new Cashier { Name = _context.Data.User },
					Buyer = PartnerInfo(),
					SNO = TaxSystem,
					Type = "OUTFLOW"
				};

				decimal totalNotPrint = 0;

				if (_context.Data.opData.PrintItems.Count > 0)
				{
					var printItems = _context.Data.GetReceiptPrintItems(true);
					foreach (var printItem in printItems)
					{
						if (printItem.IsNotPrint)
						{
							totalNotPrint += printItem.Total;
							continue;
						}

						methodsFiscal.FillDataRow(printItem, _context.Data);

						bool isCert = printItem.Good.TypeID == 8;

						var position = new VikiPosition
						{
							Name = printItem.PrintName,
							Quantity = printItem.Quantity,
							UnitPrice = printItem.PriceOut,
							NDS = GetVatGroup(printItem.VatGroupCode),
							ClcType = GetPaymentMethod(isCert),
							GoodType = GetGoodType(printItem.FPID),
							Measure = GetMeasure(printItem.MeasureUnit)
						};

						request.Positions.Add(position);

						totalPositionSum += printItem.Total;
					}
				}

				// Same two-pass payment allocation as in Sale: type 3 and 9 payments first, with
				// the first one carrying the non-printed total, then the other payments only if
				// printed positions remain uncovered.
				foreach (var payment in _context.Data.opData.Payments)
				{
					if (!(payment.PayType == 3 || payment.PayType == 9) || payment.PaySum == 0)
					{
						continue;
					}

					decimal paymentSum = payment.PaySum - totalNotPrint;
					totalNotPrint = 0;
					request.Payments.Add(new VikiPayment
					{
						Type = GetPaidMode(payment.PayType),
						Sum = paymentSum
					});

					totalPositionSum -= Convert.ToDecimal(paymentSum);
				}

				if (totalPositionSum > 0)
				{
					foreach (var payment in _context.Data.opData.Payments)
					{
						if (payment.PayType == 3 || payment.PayType == 9 || payment.PaySum == 0)
						{
							continue;
						}

						decimal paymentSum = payment.PaySum - totalNotPrint;
						totalNotPrint = 0;
						request.Payments.Add(new VikiPayment
						{
							Type = GetPaidMode(payment.PayType),
							Sum = paymentSum
						});
					}
				}

				if (_context.Data.opData.RemainRoundSum > 0)
				{
					request.Discount = new Discount
					{
						Sum = _context.Data.opData.RemainRoundSum,
						Name = Resources.Lang.Rounding
					};
				}

				string serialRequest = Serializing_v2.ToSerializeJson(request);

				if (!SendRequest(serialRequest, out string content, PURCHASE))
				{
					return false;
				}

				var response = Serializing_v2.ToDeSerializeJson<VikiResponse>(content);
				if (response.Error != ERR_NUM_SUCCESS)
				{
					_context.Data.Response = string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name);
					AppLogs.MessageLog($"{_context.Device.Name}. Возникла не опознанная ошибка. " +
						$"Ответ устройства: {response.Error}({response.Message})", ELogStatus.Error);
					return false;
				}

				_context.Data.ReceiptNumber = response.FiscalData == null ? -1 : response.FiscalData.FD;
				AppLogs.MessageLog(string.Format(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber));

				return true;
			}
			catch (Exception ex)
			{
				_context.Data.Response = _context.Device.Name + ". Возникла не опознанная ошибка.";
				AppLogs.MessageLog(ex, _context.Device.Name + ". Возникла не опознанная ошибка.", ELogStatus.Critical);
				return false;
			}
		}

		/// <summary>
		/// Checks every item whose mark is flagged for checking, one at a time. For each item it
		/// sends the check, waits for a result, classifies it, then adopts the mark with a PUT
		/// before moving on. Items are not filtered by IsNotPrint here. It returns true when there
		/// is nothing to check, and false on any send failure, device error, rejected result or
		/// exception.
		/// </summary>
		private bool CheckMarksFfd120()
		{
			try
			{
				if (_context.Data.opData.PrintItems.Count == 0)
				{
					return true;
				}

				var markItems = _context.Data.GetReceiptPrintItems(true)
					.Where(i => i.ItemMark != null && i.ItemMark.IsCheckOISM).ToList();

				if (markItems.Count == 0)
				{
					return true;
				}

				AppLogs.Info(Lang._0ЗапущенаПроверкаМарокВОИСМ, _context.Device.Name);

				foreach (var item in markItems)
				{
					string barcode = item.ItemMark.Value;
					if (item.ItemMark.MarkCodeType == EMarkCodeType.TOBACCO)
					{
						// Tobacco marks are cut to their first 43 characters only for the log
						// lines below; the check request still sends the full mark value.
						barcode = barcode.Length <= 43 ? barcode : barcode.Substring(0, 43);
					}

					// The document type follows the operation: remittance checks as SALE, anything
					// else as REFUND.
					string documentType = _context.Data.opData.OperType == ECodeOperationType.COD_TYPE_OPER_REMITTANCE ? "SALE" : "REFUND";
					if (item.UsePartMark)
					{
						documentType = _context.Data.opData.OperType == ECodeOperationType.COD_TYPE_OPER_REMITTANCE ? "SALE" : "REFUND";
					}

					string checkMarkRequest = Serializing_v2.ToSerializeJson(new VikiPositionCheckMark()
					{
						CodeMark = item.ItemMark.Value,
						Measure = GetMeasure(item.MeasureUnit),
						DocumentType = documentType,
						Quantity = item.Quantity
					});

					int countAttempts = 0;
					VikiResponse response;

					// The device can answer success before the check result is ready. The same
					// request is resent a second apart until a result or an error comes back, for
					// at most 11 sends in total. Then the check gives up and returns false.
					while (true)
					{
						if (!SendRequest(checkMarkRequest, out string content, CHECK_CODE_MARK))
						{
							return false;
						}

						response = Serializing_v2.ToDeSerializeJson<VikiResponse>(content);
						if (response.Error != ERR_NUM_SUCCESS || response.CheckMarkStatus != null)
						{
							break;
						}

						if (countAttempts == 10)
						{
							return false;
						}

						// Thread.Sleep blocks the calling thread, so a full run of retries holds
						// it for about ten seconds per item.
						AppLogs.MessageLog($"Повторная попытка получения ответа проверки марок");
						countAttempts++;
						System.Threading.Thread.Sleep(1000);
					}

					// A device error ends the loop at once and stops all remaining checks, with
					// the reply's code and message in Response.
					if (response.Error != ERR_NUM_SUCCESS)
					{
						_context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось выполнить проверку марок. " +
							$"Ответ устройства: {response.Error}({response.Message})", ELogStatus.Error, isOpenMsgBox);
						return false;
					}

					// Result codes fall into four groups. Codes 0, 3, 16, 19 and 15 are logged and
					// accepted. Codes 1, 5, 7 and 17 are accepted only when unchecked marks are
					// allowed in settings. Any other code rejects the item without an adoption
					// request.
					switch (response.CheckMarkStatus.RequestResult)
					{
						case 0:
						case 3:
						case 16:
						case 19:
							AppLogs.Info("{0}. Результат проверки марки в ОИСМ [{1}]: {2}[M]", _context.Device.Name, barcode, response.CheckMarkStatus.RequestResult);
							break;
						case 1:
						case 5:
						case 7:
						case 17:
							AppLogs.Warning("{0}. Результат проверки марки в ОИСМ [{1}]: {2}[M-]", _context.Device.Name, barcode, response.CheckMarkStatus.RequestResult);
							if (CurrentSettings_v2.AllowUncheckedMarks)
							{
								AppLogs.MessageLog(_context.Device.Name + ". Проверка кодов марок для товара [" + item.PrintName + "] не пройдена, но марка будет передана.");
							}
							else
							{
								_context.Data.Response = "Проверка кодов марок для товара [" + item.PrintName + "] не пройдена.";
								// On this rejection path an adoption request is still sent, but
								// its outcome is ignored and the method returns false either way.
								SendRequest(string.Empty, out string contentError, ADOPT_CODE_MARK, Method.PUT);
								return false;
							}
							break;
						case 15:
							AppLogs.Info("{0}. Результат проверки марки в ОИСМ [{1}]: {2}[M+]", _context.Device.Name, barcode, response.CheckMarkStatus.RequestResult);
							break;
						default:
							_context.Data.Response = "Проверка кодов марок для товара [" + item.PrintName + "] не пройдена.";
							AppLogs.Info("{0}. Результат проверки марки в ОИСМ [{1}]: {2}", _context.Device.Name, barcode, response.CheckMarkStatus.RequestResult);
							return false;
					}

					// Each accepted mark is adopted before the next item is checked. A failed
					// adoption stops the loop and returns false.
					if (!SendRequest(string.Empty, out string contentResponse, ADOPT_CODE_MARK, Method.PUT))
					{
						return false;
					}
				}

				AppLogs.Info(Lang._0ПроверкаМарокВОИСМЗавершена, _context.Device.Name);

				return true;
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Method [" + nameof(Viki) + "." + nameof(CheckMarksFfd120) + "]");
				return false;
			}
		}
		#endregion

		#region ==================== Отчёты ==================================
		/// <summary>
		/// Cash collection goes to ReportFront, which returns false without contacting the device.
		/// Unlisted report types also return false.
		/// </summary>
		public override bool PrintReport(EReceiptType receiptType)
		{
			switch (receiptType)
			{
				case EReceiptType.ReportX:
					return ReportX();
				case EReceiptType.ReportZ:
					return ReportZ();
				case EReceiptType.CashCollection:
					return ReportFront();
				default:
					return false;
			}
		}

		private bool ReportFront()
		{
			return false;
		}

		/// <summary>
		/// GetStatus only has to reach the device here; the shift state is not consulted, so an X
		/// report is requested whether or not a shift is open.
		/// </summary>
		private bool ReportX()
		{
			if (!GetStatus())
			{
				return false;
			}

			var xRequest = new VikiRequestBase
			{
				Cashier = new Cashier
				{
					Name = _context.Data.User
				}
			};

			string serialXRequest = Serializing_v2.ToSerializeJson(xRequest);

			if (!SendRequest(serialXRequest, out string xContent, X_REPORT))
			{
				return false;
			}

			var xResponse = Serializing_v2.ToDeSerializeJson<VikiResponse>(xContent);
			if (xResponse.Error != ERR_NUM_SUCCESS)
			{
				_context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось выполнить снятие X отчёта. " +
					$"Ответ устройства: {xResponse.Error}{xResponse.Message}", ELogStatus.Error, isOpenMsgBox);
				return false;
			}

			// The document number of the X report replaces whatever receipt number the context
			// held.
			_context.Data.ReceiptNumber = xResponse.DocumentNumber;
			AppLogs.MessageLog($"{_context.Device.Name}. X отчет снят успешно.");

			return true;
		}

		/// <summary>
		/// Unlike ReportX, this reads the stored state and refuses to close a shift that is already
		/// closed, logging that at Information level and returning false.
		/// </summary>
		private bool ReportZ()
		{
			if (!GetStatus())
			{
				return false;
			}

			if (!state.CurrentState.IsShiftOpened)
			{
				_context.Data.Response = AppLogs.MessageLog(string.Format(Lang.СменаУжеЗакрытаПовторноеСнятиеZОтчетаНеВозможно, _context.Device.Name), ELogStatus.Information, isOpenMsgBox);
				return false;
			}

			var zRequest = new VikiRequestBase
			{
				Cashier = new Cashier
				{
					Name = _context.Data.User
				}
			};

			string serialZRequest = Serializing_v2.ToSerializeJson(zRequest);

			if (!SendRequest(serialZRequest, out string zContent, CLOSE_SHIFT))
			{
				return false;
			}

			var zResponse = Serializing_v2.ToDeSerializeJson<VikiResponse>(zContent);
			if (zResponse.Error != ERR_NUM_SUCCESS)
			{
				_context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось выполнить снятие Z отчёта. " +
					$"Ответ устройства: {zResponse.Error}{zResponse.Message}", ELogStatus.Error, isOpenMsgBox);
				return false;
			}

			// The Z report's document number is returned to the caller through ReceiptNumber.
			_context.Data.ReceiptNumber = zResponse.DocumentNumber;
			AppLogs.MessageLog($"{_context.Device.Name}. Z отчет снят успешно.");

			return true;
		}
		#endregion

		#region ==================== Вспомогательные функции ==================================
		/// <summary>
		/// Called from Sale and PrintExpense only when the stored state shows a closed shift. It
		/// sends just the cashier name and sets Response on a device error.
		/// </summary>
		private bool OpenShift()
		{
			var request = new VikiRequestBase()
			{
				Cashier = new Cashier()
				{
					Name = _context.Data.User
				}
			};

			string serialRequest = Serializing_v2.ToSerializeJson(request);

			if (!SendRequest(serialRequest, out string content, OPEN_SHIFT))
			{
				return false;
			}

			var response = Serializing_v2.ToDeSerializeJson<VikiResponse>(content);
			if (response.Error != ERR_NUM_SUCCESS)
			{
				_context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось открыть смену. " +
					$"Ответ устройства: {response.Error}{response.Message}", ELogStatus.Error, isOpenMsgBox);
				return false;
			}

			return true;
		}
		#endregion

		#region ==================== Внесения/Выплаты ==================================
		/// <summary>
		/// Positive sums become an INSERTION and zero or negative sums a RESERVE, always sent as an
		/// absolute amount. For example, -500 is sent as RESERVE with amount 500, and 0 as RESERVE
		/// with amount 0.
		/// </summary>
		public override bool MoneyInOut()
		{
			if (!GetStatus())
			{
				return false;
			}

			var request = new VikiMoneyInOutRequest 
			{
				Cashier = new Cashier { Name = _context.Data.User },
				Type = _context.Data.SumMoneyInOut > 0 ? "INSERTION" : "RESERVE",
				Amount = Math.Abs(_context.Data.SumMoneyInOut)
			};

			string serialRequest = Serializing_v2.ToSerializeJson(request);

			if (!SendRequest(serialRequest, out string content, CASH_DRAWER_OPERATION))
			{
				return false;
			}

			var response = Serializing_v2.ToDeSerializeJson<VikiResponse>(content);
			if (response.Error != ERR_NUM_SUCCESS)
			{
				_context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось выполнить операцию внесения/выплаты. " +
					$"Ответ устройства: {response.Error}{response.Message}", ELogStatus.Error, isOpenMsgBox);
				return false;
			}

			// On success the message is written to Response too, with the signed sum formatted to
			// two decimals.
			_context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Операция внесения/выплата на сумму {_context.Data.SumMoneyInOut:0.00} " +
				$"выполнена успешно.", ELogStatus.Information, isOpenMsgBox);

			return true;
		}
		#endregion

		#region ==================== Печать текста ==================================

		/// <summary>
		/// Отправка строки для печати в ККТ. 
		/// </summary>
		/// <param name="ePart">Часть шаблона формата.</param>
		/// <param name="sb">Объект "Строка".</param>
		/// <param name="printItem">Объект "Печатная часть".</param>
		private void PrintString(EPartTemplate ePart, StringBuilder sb, ReceiptPrintItem printItem = null)
		{
			// Without a template nothing is appended, so Service then sends a request whose text
			// is empty.
			if (_context.Template == null)
			{
				return;
			}

			// For QR-code templates only the Header call produces output. It renders just the
			// first header line, splits it on CR and LF, drops empty lines and lines that
			// IsCutSymbol matches, and appends the rest. Detail and footer calls return without
			// appending.
			switch (_context.Template.Type)
			{
				case EReceiptTemplateType.QRCode:
				{
					if (ePart != EPartTemplate.Header)
					{
						return;
					}

					string content = Scripts.GetDataRow(
						_context.Template.Header[0].Line,
						_context.Data,
						out VisualEffect _).Trim();
					foreach (var _content in content.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
					{
						if (Validations.IsCutSymbol(_content))
						{
							continue;
						}
						sb.AppendLine(_content);
						continue;
					}
					
					return;
				}
				default:
					break;
			}
			switch (ePart)
			{
				case EPartTemplate.Header:
				{
					foreach (var item in _context.Template.Header.ToArray())
					{
						string _content = Scripts.GetDataRow(item.Line, _context.Data, out VisualEffect visualEffect);

						// Lines flagged as string symbols are expanded by GetStringSymbols into
						// several lines, replacing the single rendered line.
						if (visualEffect.IsStringSymbol)
						{
							foreach (var value in PrintstringSymbol.GetStringSymbols(_content))
							{
								sb.AppendLine(value);
							}
							_content = string.Empty;
							continue;
						}

						sb.AppendLine(_content);
					}

					break;
				}
				case EPartTemplate.Details:
				{
					foreach (var item in _context.Template.Detail.ToArray())
					{
						string _content = Scripts.GetDataRow(item.Line, _context.Data, out VisualEffect visualEffect, printItem);

						// Modifier lines are split on LF only and each part is appended as its own
						// line; unflagged lines are appended whole.
						if (visualEffect.IsModifiers)
						{
							string[] lines = _content.Split(new char[] { '\n' });
							foreach (var line in lines)
							{
								sb.AppendLine(line);
							}
						}
						else
						{
							sb.AppendLine(_content);
						}
					}

					break;
				}
				case EPartTemplate.Footer:
				{
					foreach (var item in _context.Template.Footer.ToArray())
					{
						string _content = Scripts.GetDataRow(item.Line, _context.Data, out VisualEffect visualEffect);
						// A pay-type-sum line is replaced by one "name: sum" line per non-zero
						// payment, with the sum formatted to two decimals, and the template line's
						// own text is dropped. When the included sums add up to zero, including
						// when every payment is zero, a single "БЕЗ ОПЛАТЫ" line is appended.
						if (visualEffect.IsPayTypeSum)
						{
							decimal sum = 0;
							foreach (var payment in _context.Data.opData.Payments)
							{
								if (payment.PaySum == 0)
								{
									continue;
								}

								sum += payment.PaySum;
								sb.AppendLine($"{payment.Name}: {payment.PaySum:0.00}");
							}

							if (sum == 0)
							{
								sb.AppendLine($"БЕЗ ОПЛАТЫ");
							}
							continue;
						}
						else
						{
							sb.AppendLine(_content);
						}
					}
					break;
				}
				default:
					break;
			}
		}
		#endregion

		#region ==================== Дополнительные функции ==================================

		/// <summary>
		/// Device error codes compared against the reply's Error field: 0 means success, and -2 is
		/// reported in GetInfo as the plant number not being found.
		/// </summary>
		private const int ERR_NUM_SUCCESS = 0;
		private const int ERR_NUM_NOT_FOUND = -2;

		/// <summary>
		/// Unlisted codes fall back to NDS_NO, the same value as code 4.
		/// </summary>
		private string GetVatGroup(int vatGroupCode)
		{
			switch (vatGroupCode)
			{
				case 1:
					return "NDS_22";
				case 2:
					return "NDS_10";
				case 3:
					return "NDS_0";
				case 4:
					return "NDS_NO";
				case 5:
					return "NDS_22_122";
				case 6:
					return "NDS_10_110";
				case 7:
					return "NDS_5";
				case 8:
					return "NDS_5_105";
				case 9:
					return "NDS_7";
				case 10:
					return "NDS_7_107";
				case 1020:
					return "NDS_20";
				case 1120:
					return "NDS_20_120";
				default:
					return "NDS_NO";
			}
		}

		/// <summary>
		/// Any unit not listed falls back to "шт.", the same as unit 0.
		/// </summary>
		private string GetMeasure(int measureUnit)
		{
			string measure;
			switch (measureUnit)
			{
				case 0:
					measure = "шт.";
					break;
				case 10:
					measure = "г";
					break;
				case 11:
					measure = "кг";
					break;
				case 12:
					measure = "т";
					break;
				case 22:
					measure = "м";
					break;
				case 41:
					measure = "л";
					break;
				default:
					measure = "шт.";
					break;
			}

			return measure;
		}

		/// <summary>
		/// Maps the item's FPID to the device's subject type. Codes 27 to 29 and any other unlisted
		/// value fall back to GOODS, the same as code 1.
		/// </summary>
		private string GetGoodType(int goodType)
		{
			string paymentType;
			switch (goodType)
			{
				case 1:
					paymentType = "GOODS";
					break;
				case 2:
					paymentType = "EXCISABLE";
					break;
				case 3:
					paymentType = "JOB";
					break;
				case 4:
					paymentType = "SERVICE";
					break;
				case 5:
					paymentType = "GAMBLING_RATE";
					break;
				case 6:
					paymentType = "GAMBLING_WINNINGS";
					break;
				case 7:
					paymentType = "LOTTERY_TICKET";
					break;
				case 8:
					paymentType = "LOTTERY_WINNINGS";
					break;
				case 9:
					paymentType = "RID";
					break;
				case 10:
					paymentType = "PAYMENT";
					break;
				case 11:
					paymentType = "AGENCY_REWARDS";
					break;
				case 12:
					paymentType = "ANOTHER";
					break;
				case 13:
					paymentType = "PROPERTY_LAW";
					break;
				case 14:
					paymentType = "UNREAL_INCOME";
					break;
				case 15:
					paymentType = "INSURANCE_CONTR";
					break;
				case 16:
					paymentType = "TRADE_FEE";
					break;
				case 17:
					paymentType = "RESORT_FEE";
					break;
				case 18:
					paymentType = "DEPOSIT";
					break;
				case 19:
					paymentType = "AMOUNT_OF_EXPENSES";
					break;
				case 20:
					paymentType = "PENSION_INSURANCE_NO_INDIVIDUAL";
					break;
				case 21:
					paymentType = "PENSION_INSURANCE_INDIVIDUAL";
					break;
				case 22:
					paymentType = "HEALTH_INSURANCE_NO_INDIVIDUAL";
					break;
				case 23:
					paymentType = "HEALTH_INSURANCE_INDIVIDUAL";
					break;
				case 24:
					paymentType = "SOCIAL_INSURANCE";
					break;
				case 25:
					paymentType = "CASINO";
					break;
				case 26:
					paymentType = "BANK_PAYING_AGENT";
					break;
				case 30:
					paymentType = "EXCISABLE_NO_CODE_MARK";
					break;
				case 31:
					paymentType = "EXCISABLE_CODE_MARK";
					break;
				case 32:
					paymentType = "GOODS_NO_CODE_MARK";
					break;
				case 33:
					paymentType = "GOODS_CODE_MARK";
					break;
				default:
					paymentType = "GOODS";
					break;
			}
			
			return paymentType;
		}

		/// <summary>
		/// The sign is recomputed from all of the operation's payments for each position, so every
		/// non-certificate position in one receipt gets the same value. Unlisted signs give
		/// PAYMENT_FULL.
		/// </summary>
		private string GetPaymentMethod(bool isCert)
		{
			if (isCert)
			{
				return "PREPAYMENT_FULL";
			}

			int paymentSign = MethodsFiscalPrint.GetPaymentTypeSign(_context.Data.opData.Payments, _context.Data.opData, false);
			switch (paymentSign)
			{
				case 1:
					return "PREPAYMENT_FULL";
				case 2:
					return "PREPAYMENT";
				case 3:
					return "ADVANCE";
				case 4:
					return "PAYMENT_FULL";
				case 5:
					return "CREDIT";
				case 6:
					return "CREDIT_FULL";
				case 7:
					return "CREDIT_PAYMENT";
				default:
					return "PAYMENT_FULL";
			}
		}

		/// <summary>
		/// The integer pay type is cast to ECodeTypePay. Several types collapse onto the same
		/// device mode, and any value not listed is sent as CASH.
		/// </summary>
		private string GetPaidMode(int payType)
		{
			string payMode;
			switch ((ECodeTypePay)payType)
			{
				case ECodeTypePay.Cash:
					payMode = "CASH";
					break;
				case ECodeTypePay.COMPUTER:
					payMode = "CASHLESS";
					break;
				case ECodeTypePay.Certificate:
					payMode = "CASHLESS";
					break;
				case ECodeTypePay.Prepay:
					payMode = "ADVANCE";
					break;
				case ECodeTypePay.Credit:
					payMode = "ADVANCE";
					break;
				case ECodeTypePay.EXCHANGE:
					payMode = "ADVANCE";
					break;
				case ECodeTypePay.ALT:
					payMode = "CREDIT";
					break;
				default:
					payMode = "CASH";
					break;
			}

			return payMode;
		}

		/// <summary>
		/// Maps the context's tax system code to the device value; code 4 and any other unlisted
		/// code give PATENT.
		/// </summary>
		private string TaxSystem
		{
			get
			{
				string taxSystem;
				switch (_context.Data.TaxSystem)
				{
					case 1:
						taxSystem = "TOTAL";
						break;
					case 2:
						taxSystem = "SIMPLIFIED_INCOME";
						break;
					case 3:
						taxSystem = "SIMPLIFIED_INCOME_EXPENSE";
						break;
					case 5:
						taxSystem = "SINGLE_AGRICULTURAL";
						break;
					case 6:
						taxSystem = "PATENT";
						break;
					default:
						taxSystem = "PATENT";
						break;
				}
				return taxSystem;
			}
		}

		/// <summary>
		/// Every device call goes through here. It returns true only on HTTP 200, with the response
		/// body in content; every other outcome returns false with content empty. The PlantNumber
		/// header carries the device ID, which selects the register on the device side.
		/// </summary>
		private bool SendRequest(string jsonToSend,
			out string content,
			string entryPoint,
			Method method = Method.POST)
		{
			content = string.Empty;

			try
			{
				var request = new RestRequest(entryPoint, method);
				request.AddHeader("Content-Type", "application/json");
				request.AddHeader("PlantNumber", _context.Device.ID);
				request.RequestFormat = DataFormat.Json;
				// A blank body is left off the request entirely, which is how the mark adoption
				// PUT is sent.
				if (!string.IsNullOrWhiteSpace(jsonToSend))
				{
					request.AddParameter("application/json", jsonToSend, ParameterType.RequestBody);
				}

				// Both the outgoing JSON and the raw response body are logged on every call.
				AppLogs.MessageLog(jsonToSend);

				var response = client.Execute(request);
				if (response == null)
				{
					_context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством. " +
						"Ответ от устройства не получен.", ELogStatus.Error, isOpenMsgBox);
					return false;
				}

				AppLogs.MessageLog(response.Content);

				switch (response.StatusCode)
				{
					case HttpStatusCode.OK:
						content = response.Content;
						return true;
					// RestSharp reports status 0 when no HTTP response arrived, so this case is
					// treated as a lost connection rather than a device error.
					case 0:
						_context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Нет соединения с устройством.", ELogStatus.Error, isOpenMsgBox);
						AppLogs.MessageLog(response.Content);
						AppLogs.MessageLog($"{_context.Device.Name}. Ответ от устройства: {response.StatusCode}", ELogStatus.Error);
						return false;
					default:
						// Any other status, such as 500, sets a generic message and logs the
						// status with the body. Exceptions caught below are only logged and leave
						// Response unchanged.
						_context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Error, isOpenMsgBox);
						AppLogs.MessageLog($"{_context.Device.Name}. Ответ от устройства: {response.StatusCode}\n{response.Content}", ELogStatus.Error);
						return false;
				}
			}
			catch (Exception e)
			{
				AppLogs.MessageLog(e, "Method [" + nameof(Viki) + "." + nameof(SendRequest) + "]");
				return false;
			}
		}
		#endregion

		/// <summary>
		/// Adds nothing to the base class disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
