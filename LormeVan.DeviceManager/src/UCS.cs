/*
 * Drives a card payment terminal through a COM component found by ProgID and called late-bound via
 * dynamic, serving IPos sales, refunds, slip duplicates and terminal reports. Each terminal
 * operation opens a session with InitSession, sends one command built by PreparingOperation, then
 * polls with empty commands while the status stays "0", gathering slip text from messages that
 * start with PRINT_LINE. A final status of "9" ends the exchange, and IsCheckError decides in most
 * flows whether its data is an error. Results go to the shared DataTemplate: BankSlip gets the
 * slip, and Response gets a user message on success and on failure. CloseSession runs in each
 * operation's finally, and the component object is static, so all instances in the process share
 * it.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LormeVan.DeviceManager
{
    public class UCS : IPos
	{
		/// <summary>
		/// Messages whose data starts with this prefix carry one slip line, taken from offset 15
		/// onward and appended to the receipt in every polling loop.
		/// </summary>
		private const string PRINT_LINE = "32";

		private readonly PosDevice device;
		/// <summary>
		/// Receives all results: Response gets the user message, BankSlip the collected slip text,
		/// and opData the transaction number and delay notices.
		/// </summary>
		private Scripts.DataTemplate data;

		/// <summary>
		/// Static, so once Load has resolved the component type, later instances reuse it.
		/// </summary>
		private static Type FPObject;
		/// <summary>
		/// Late-bound instance shared by all instances; Load, eftp_create, eftp_do and eftp_destroy
		/// are resolved at run time, so a wrong member name or signature fails only when called, as
		/// an exception caught by the calling operation.
		/// </summary>
		private static dynamic FPC;

		/// <summary>
		/// Parsed once from the device serial number; zero makes InitSession refuse every session,
		/// and otherwise it is written as 10 digits into each command.
		/// </summary>
		private readonly long terminalId;
		/// <summary>
		/// Session handle from eftp_create; null means no session is open.
		/// </summary>
		private string handle;

		public UCS(PosDevice device, Scripts.DataTemplate data)
		{
			this.device = device;
			this.data = data;

			this.terminalId = ConvertString.ToLong(device.SerialNumber);
		}

		/// <summary>
		/// Returns true at once when both static fields are set; otherwise looks up the type by
		/// ProgID and creates an instance, and on any failure writes the reason to data.Response
		/// and returns false.
		/// </summary>
		private bool Load()
		{
			try
			{
				if (FPObject != null && FPC != null)
					return true;

				FPObject = Type.GetTypeFromProgID("UCS_MA.EFTPOSCtrl.1");

				if (FPObject == null)
				{
					data.Response = AppLogs.MessageLog("Не найдена компонента UCS.", ELogStatus.Error);
					return false;
				}

				FPC = Activator.CreateInstance(FPObject);

				if (FPC == null)
				{
					data.Response = AppLogs.MessageLog("UCS. Не удается создать объект компоненты.", ELogStatus.Error);
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				data.Response = AppLogs.MessageLog(ex, "UCS. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.");
				return false;
			}
		}

		/// <summary>
		/// Builds a command: class code, operation code, terminal id as 10 digits, then the data
		/// length as two uppercase hex digits and the data, or just "00" when data is null or
		/// whitespace. Class "1", code "0", terminal 12345 and data "000000015000" give "10" +
		/// "0000012345" + "0C" + "000000015000". The length field holds two hex digits, so data
		/// must stay within 255 characters.
		/// </summary>
		private string PreparingOperation(string classOp, string codeOp, string dataOp = null)
		{
			var operation = new StringBuilder();

			operation.Append(classOp);
			operation.Append(codeOp);
			operation.Append(string.Format("{0:D10}", terminalId));

			if (string.IsNullOrWhiteSpace(dataOp))
			{
				operation.Append("00");
				return operation.ToString();
			}

			operation.Append(dataOp.Length.ToString("X2"));
			operation.Append(dataOp);

			return operation.ToString();
		}

		/// <summary>
		/// Opens a session and must precede any command: checks the terminal id, loads the
		/// component, creates the handle and sends class "3" code "0" with no data. The first reply
		/// must be status "0" with data starting "31"; then it polls until the status leaves "0"
		/// and requires that final status to be "9". Any other outcome writes data.Response and
		/// returns false, leaving any created handle for CloseSession.
		/// </summary>
		private bool InitSession()
		{
			try
			{
				if (terminalId == 0)
				{
					data.Response = string.Format("{0}. Не указан идентификатор терминала.", device.Name);
					return false;
				}

				if (!Load())
					return false;

				// Called on every session start, not only when Load has just created the object.
				FPC.Load(@"C:\UCS\BIN");
				string responce = "";
				// The returned handle is kept in the handle field and must be passed to every eftp_do and to
				// eftp_destroy.
				handle = FPC.eftp_create(string.Empty);

				string operation = PreparingOperation("3", "0");
				string response = SendCommand(operation, out responce);

				AppLogs.MessageLog("InitSession: " + responce);

				// A "9" here ends the exchange before the session is ready, so it always fails;
				// IsCheckError only supplies a specific message for "5X" data.
				if (response.Equals("9"))//ошибка
				{
					IsCheckError(responce);
					return false;
				}
				else if (response.Equals("0"))//отработал
				{
					// A "0" reply is accepted only when its data starts with "31".
					if (!responce.StartsWith("31"))
					{
						data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responce);
						return false;
					}
				}
				else
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responce);
					return false;
				}

				do
				{
					response = SendCommand(string.Empty, out responce);
				} while (response.Equals("0"));

				// After polling, any final status other than "9" fails initialisation.
				if (!response.Equals("9"))
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responce);
					return false;
				}

				// Blocks the calling thread for 3 seconds after a successful start, before the
				// caller sends its own command.
				Thread.Sleep(3000);
				return true;
			}
			catch (Exception ex)
			{
				data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Sends one command, or an empty string to poll for the next message, on the current
		/// handle. Callers treat the returned status "0" as a message to handle before polling
		/// again and "9" as the end of the exchange; response receives the message data.
		/// </summary>
		private string SendCommand(string command, out string response)
		{
			response = string.Empty;
			return FPC.eftp_do(handle, command, ref response);
		}

		private void CloseSession()
		{
			// Nothing to destroy if the session handle was never created. handle is cleared
			// here, so a later call does not see the previous handle.
			if (handle == null) return;
			FPC.eftp_destroy(handle);
			handle = null;
		}

		/// <summary>
		/// Full report: class "2" code "5" with data "3". Data of an immediate "0" reply goes into
		/// the slip from offset 15 without a prefix check; later messages count only with
		/// PRINT_LINE. An immediate "9" passes only when IsCheckError finds no error, and polling
		/// still follows.
		/// </summary>
		public bool ControlReport()
		{
			try
			{
				if (!InitSession())
					return false;

				var receipt = new StringBuilder();
				string operation = PreparingOperation("2", "5", "3");
				string response, responseData;

				response = SendCommand(operation, out responseData);
				if (response.Equals("9")) //ошибка
				{
					if (!IsCheckError(responseData))
						return false;
				}
				else if (response.Equals("0")) //отработал
				{
					receipt.AppendLine(ConvertString.SafeSubstring(responseData, 15, responseData.Length));
				}
				else
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				// Exits only through the break when the status leaves "0", or through an
				// exception.
				do
				{
					response = SendCommand(string.Empty, out responseData);
					if (!response.Equals("0")) //отработал
						break;

					if (!responseData.StartsWith(PRINT_LINE))
						continue;

					receipt.AppendLine(ConvertString.SafeSubstring(responseData, 15, responseData.Length));
				}
				while (true);

				// Only a final "9" succeeds; its data is not passed to IsCheckError here, unlike
				// in the payment operations.
				if (!response.Equals("9"))
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				data.BankSlip = receipt.ToString();
				data.Response = AppLogs.MessageLog(Lang.ОтчетПоВсемТипамКартПолныйОтчетВыполненУспешно, ELogStatus.Success);
				AppLogs.MessageLog($"{device.Name}. Слип от терминала:\n{data.BankSlip}", ELogStatus.Success);

				return true;
			}
			catch (Exception ex)
			{
				data.Response = AppLogs.MessageLog(ex, Lang.ОшибкаСнятияПолногоОтчётаПоТерминалу);
				return false;
			}
			finally
			{
				CloseSession();
			}
		}

		/// <summary>
		/// Short report: the same exchange as ControlReport with data "2" instead of "3" and its
		/// own success message.
		/// </summary>
		public bool ReportX()
		{
			try
			{
				if (!InitSession())
					return false;

				var receipt = new StringBuilder();
				string operation = PreparingOperation("2", "5", "2");
				string response, responseData;

				response = SendCommand(operation, out responseData);
				if (response.Equals("9")) //ошибка
				{
					if (!IsCheckError(responseData))
						return false;
				}
				else if (response.Equals("0")) //отработал
				{
					receipt.AppendLine(ConvertString.SafeSubstring(responseData, 15, responseData.Length));
				}
				else
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				do
				{
					response = SendCommand(string.Empty, out responseData);
					if (!response.Equals("0")) //отработал
						break;

					if (!responseData.StartsWith(PRINT_LINE))
						continue;

					receipt.AppendLine(ConvertString.SafeSubstring(responseData, 15, responseData.Length));
				}
				while (true);

				if (!response.Equals("9"))
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				data.BankSlip = receipt.ToString();
				data.Response = AppLogs.MessageLog(Lang.ХОтчетПоКартамКраткийОтчетВыполненУспешно, ELogStatus.Success);

				AppLogs.MessageLog($"{device.Name}. Слип от терминала:\n{data.BankSlip}", ELogStatus.Success);

				return true;
			}
			catch (Exception ex)
			{
				data.Response = AppLogs.MessageLog(ex, Lang.ОшибкаСнятияКраткогоОтчётаПоТерминалу);
				return false;
			}
			finally
			{
				CloseSession();
			}
		}

		/// <summary>
		/// Class "2" code "1" with no data. Data of an immediate "0" reply is neither checked nor
		/// added to the slip; in the loop, only PRINT_LINE messages build the slip.
		/// </summary>
		public bool ReportZ()
		{
			try
			{
				if (!InitSession())
					return false;

				var receipt = new StringBuilder();
				string operation = PreparingOperation("2", "1");
				string response, responseData;

				response = SendCommand(operation, out responseData);
				// Status "0" is accepted here whatever its data holds.
				if (response.Equals("9")) //ошибка
				{
					if (!IsCheckError(responseData))
						return false;
				}
				else if (!response.Equals("0")) //выполняется
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				do
				{
					response = SendCommand(string.Empty, out responseData);
					if (!response.Equals("0")) //отработал
						break;

					if (responseData.StartsWith("22"))
						continue;

					if (!responseData.StartsWith(PRINT_LINE))
						continue;

					receipt.AppendLine(ConvertString.SafeSubstring(responseData, 15, responseData.Length));
				}
				while (true);

				if (!response.Equals("9"))
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				data.BankSlip = receipt.ToString();
				data.Response = AppLogs.MessageLog(Lang.СверкаИтоговПоТерминалуВыполненаУспешно, ELogStatus.Success);

				AppLogs.MessageLog($"{device.Name}. Слип от терминала:\n{data.BankSlip}", ELogStatus.Success);
				return true;
			}
			catch (Exception ex)
			{
				data.Response = AppLogs.MessageLog(ex, Lang.ОшибкаВыполненияСверкиИтоговПоТерминалу);
				return false;
			}
			finally
			{
				CloseSession();
			}
		}

		/// <summary>
		/// A sale goes to Sale and any other type becomes a refund. Because of short-circuit order,
		/// opData.SetResponse runs on every non-sale path; Refund is chosen only when it returns
		/// true and TransactionNumber is nonzero, otherwise RefundWithoutRRN.
		/// </summary>
		public bool Send()
		{
			if (data.opData.OperType == BusinesLogic.ECodeOperationType.Sale)
				return Sale();

			if (data.opData.SetResponse(string.Empty, BusinesLogic.EResponseCodeDevice.Undefined) && data.opData.TransactionNumber != 0)
				return Refund();

			return RefundWithoutRRN();
		}

		/// <summary>
		/// Charges the card payment. The opening reply must be "0" with data starting "50", or "9"
		/// without a "5X" error. In the loop, "5M" is passed to opData as a Delay notice, "55" is
		/// skipped, "60" brings the transaction number and result code, and PRINT_LINE messages
		/// build the slip.
		/// </summary>
		private bool Sale()
		{
			try
			{
				if (!InitSession())
					return false;

				bool isSuccess = false;
				var receipt = new StringBuilder();

				// Amount in minor units from the first card payment: 150.00 becomes 15000;
				// Convert.ToInt32 rounds any fraction of a minor unit and throws into the catch
				// when out of int range.
				int sumByPlastic = Convert.ToInt32(data.opData.Payments.FirstOrDefault(p => p.PayType == (int)ECodeTypePay.Card).PaySum * 100m);

				// A non-negative int padded to 12 digits always gives 12 characters, so the length
				// field is "0C".
				var operation = PreparingOperation("1", "0", string.Format("{0:D12}", sumByPlastic));
				string response, responseData;

				response = SendCommand(operation, out responseData);
				if (response.Equals("9")) //ошибка
				{
					if (!IsCheckError(responseData))
						return false;
				}
				else if (response.Equals("0")) //отработал
				{
					if (!responseData.StartsWith("50"))
					{
						data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
						return false;
					}
				}
				else
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}
				
				while (true)
				{
					response = SendCommand(string.Empty, out responseData);
					AppLogs.MessageLog("Sale:" + response + "; " + responseData);
					if (!response.Equals("0")) //отработал
						break;

					// Shows the terminal text from offset 14 and keeps polling; a later success
					// overwrites data.Response.
					if (responseData.StartsWith("5M")) // 5M10отправка патч-файла на терминал
					{
						data.Response = $"{device.Name}. Ответ терминала: {ConvertString.SafeSubstring(responseData, 14, responseData.Length)}.";
						data.opData.SetResponse(data.Response, BusinesLogic.EResponseCodeDevice.Delay);
						continue;
					}

					if (responseData.StartsWith("55")) //Данные отправлены, ожидается их подтверждение
						continue;

					if (responseData.StartsWith("60")) //Данные транзакции обработаны
					{
						// Reads 12 characters at offset 59 as the transaction number and 2 at
						// offset 71 as the result code: "00" passes, while "05" ends the sale with
						// that code in the message.
						data.opData.TransactionNumber = ConvertString.ToLong(ConvertString.SafeSubstring(responseData, 59, 12));
						AppLogs.MessageLog($"{device.Name}. Получен URN транзакции [{data.opData.TransactionNumber}]", ELogStatus.Success);
						string resultCode = ConvertString.SafeSubstring(responseData, 71, 2); //получение результата 
						if (ConvertString.ToInt(resultCode) != 0)//результат не ок
						{
							AppLogs.MessageLog("ResponseCode: " + resultCode, ELogStatus.Success);
							data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, resultCode);
							return false;
						}
						// Marks an approved "60" message so an "I6" code in the final "9" data is
						// tolerated by IsCheckError.
						isSuccess = true;
						continue;
					}

					if (responseData.StartsWith(PRINT_LINE))
						receipt.AppendLine(ConvertString.SafeSubstring(responseData, 15, responseData.Length));
				}

				// The loop ends on any status other than "0"; only "9" can still succeed.
				if (response.Equals("9")) //ошибка
				{
					if (!IsCheckError(responseData, isSuccess))
						return false;
				}
				else
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}


				//ДООПЕРАЦИЯ проверки двойного слипа
				if (string.IsNullOrWhiteSpace(receipt.ToString()) && DoubleSlip())
					return true;

				// Reached when the slip is non-empty or DoubleSlip returned false; either way the
				// sale succeeds with the slip gathered so far, possibly empty. When DoubleSlip
				// succeeds, it has already set BankSlip and Response using the number from the
				// "60" message.
				data.BankSlip = receipt.ToString();
				data.Response = "Успешно";
				return true;
			}
			catch (Exception ex)
			{
				data.Response = AppLogs.MessageLog(ex, $"Ошибка проведения операции по терминалу.");
				return false;
			}
			finally
			{
				CloseSession();
			}
		}

		/// <summary>
		/// Refunds a known transaction with class "1" code "A". In the loop, "53" and "60" are only
		/// skipped, so TransactionNumber keeps its value.
		/// </summary>
		private bool Refund()
		{
			try
			{
				if (!InitSession())
					return false;

				var receipt = new StringBuilder();

				int sumByPlastic = Convert.ToInt32(data.opData.Payments.FirstOrDefault(p => p.PayType == (int)ECodeTypePay.Card).PaySum * 100m);

				// Transaction number then amount, 12 digits each: transaction 987 and 150.00 give
				// "000000000987000000015000" with length field "18".
				var operation = PreparingOperation("1", "A", string.Format("{0:D12}{1:D12}", data.opData.TransactionNumber, sumByPlastic));
				string response, responseData;

				response = SendCommand(operation, out responseData);
				if (response.Equals("9")) //ошибка
				{
					if (!IsCheckError(responseData))
						return false;
				}
				else if (response.Equals("0")) //отработал
				{
					// Checked before the "50" test so that a transaction the terminal cannot find
					// gets its own message.
					if (responseData.StartsWith("54")) // AG54 - транзакция не найдена по терминалу
					{
						data.Response = $"{device.Name}. Транзакция [{data.opData.TransactionNumber}] не найдена по терминалу. Возможные причины:\n- Неверный номер RRN/URN или транзакция уже была отменена.\n- Неверная сумма операции.";
						return false;
					}

					if (!responseData.StartsWith("50"))
					{
						data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
						return false;
					}
				}
				else
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				while (true)
				{
					response = SendCommand(string.Empty, out responseData);
					if (!response.Equals("0")) //отработал
						break;

					if (responseData.StartsWith("5M")) // 5M10отправка патч-файла на терминал
					{
						data.Response = $"{device.Name}. Ответ терминала: {ConvertString.SafeSubstring(responseData, 14, responseData.Length)}.";
						data.opData.SetResponse(data.Response, BusinesLogic.EResponseCodeDevice.Delay);
						continue;
					}

					if (responseData.StartsWith("53")) //Данные отправлены, ожидается их подтверждение
						continue;

					if (responseData.StartsWith("60")) //Данные транзакции обработаны
						continue;

					if (responseData.StartsWith(PRINT_LINE))
						receipt.AppendLine(ConvertString.SafeSubstring(responseData, 15, responseData.Length));
				}

				if (response.Equals("9")) //ошибка
				{
					if (!IsCheckError(responseData))
						return false;
				}
				else
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				data.BankSlip = receipt.ToString();
				data.Response = "Успешно";
				return true;
			}
			catch (Exception ex)
			{
				data.Response = AppLogs.MessageLog(ex, $"Ошибка проведения возврата операции по терминалу.");
				return false;
			}
			finally
			{
				CloseSession();
			}
		}
		/// <summary>
		/// Refund without a transaction reference: class "1" code "4" with only the amount. A "60"
		/// message only stores the number from offset 59; its result code is not checked, and
		/// IsCheckError gets no approved flag.
		/// </summary>
		private bool RefundWithoutRRN()
		{
			try
			{
				if (!InitSession())
					return false;

				var receipt = new StringBuilder();

				int sumByPlastic = Convert.ToInt32(data.opData.Payments.FirstOrDefault(p => p.PayType == (int)ECodeTypePay.Card).PaySum * 100m);

				var operation = PreparingOperation("1", "4", string.Format("{0:D12}", sumByPlastic));
				string response, responseData;

				response = SendCommand(operation, out responseData);
				if (response.Equals("9")) //ошибка
				{
					if (!IsCheckError(responseData))
						return false;
				}
				else if (response.Equals("0")) //отработал
				{
					if (!responseData.StartsWith("50"))
					{
						data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
						return false;
					}
				}
				else
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				while (true)
				{
					response = SendCommand(string.Empty, out responseData);
					if (!response.Equals("0")) //отработал
						break;

					if (responseData.StartsWith("5M")) // 5M10отправка патч-файла на терминал
					{
						data.Response = $"{device.Name}. Ответ терминала: {ConvertString.SafeSubstring(responseData, 14, responseData.Length)}.";
						data.opData.SetResponse(data.Response, BusinesLogic.EResponseCodeDevice.Delay);
						continue;
					}

					if (responseData.StartsWith("55")) //Данные отправлены, ожидается их подтверждение
						continue;

					if (responseData.StartsWith("60")) //Данные транзакции обработаны
					{
						data.opData.TransactionNumber = ConvertString.ToLong(ConvertString.SafeSubstring(responseData, 59, 12));
						continue;
					}

					if (responseData.StartsWith(PRINT_LINE))
						receipt.AppendLine(ConvertString.SafeSubstring(responseData, 15, responseData.Length));
				}

				if (response.Equals("9")) //ошибка
				{
					if (!IsCheckError(responseData))
						return false;
				}
				else
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				data.BankSlip = receipt.ToString();
				data.Response = "Успешно";
				return true;
			}
			catch (Exception ex)
			{
				data.Response = AppLogs.MessageLog(ex, $"Ошибка проведения возврата операции по терминалу.");
				return false;
			}
			finally
			{
				CloseSession();
			}
		}

		/// <summary>
		/// Операция дубликата слипа по терминалу
		/// </summary>
		private bool DoubleSlip()
		{
			try
			{
				if (!InitSession())
					return false;

				var receipt = new StringBuilder();

				// Requests a copy of the slip for opData.TransactionNumber; InitSession above
				// creates a new session and replaces the handle field.
				var operation = PreparingOperation("2", "0", string.Format("{0:D12}", data.opData.TransactionNumber));
				string response, responseData;

				response = SendCommand(operation, out responseData);
				if (response.Equals("9")) //ошибка
				{
					if (!IsCheckError(responseData))
						return false;
				}
				else if (response.Equals("0")) //отработал
				{
					if (responseData.StartsWith("54")) // AG54 - транзакция не найдена по терминалу
					{
						data.Response = $"{device.Name}. Транзакция [{data.opData.TransactionNumber}] не найдена по терминалу. Возможные причины:\n- Неверный номер RRN/URN или транзакция уже была отменена.\n- Неверная сумма операции.";
						return false;
					}

					if (!responseData.StartsWith("50"))
					{
						data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
						return false;
					}
				}
				else
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				while (true)
				{
					response = SendCommand(string.Empty, out responseData);
					if (!response.Equals("0")) //отработал
						break;

					if (responseData.StartsWith("5M")) // 5M10отправка патч-файла на терминал
					{
						data.Response = $"{device.Name}. Ответ терминала: {ConvertString.SafeSubstring(responseData, 14, responseData.Length)}.";
						data.opData.SetResponse(data.Response, BusinesLogic.EResponseCodeDevice.Delay);
						continue;
					}

					if (responseData.StartsWith("53")) //Данные отправлены, ожидается их подтверждение
						continue;

					if (responseData.StartsWith("60")) //Данные транзакции обработаны
						continue;

					if (responseData.StartsWith(PRINT_LINE))
						receipt.AppendLine(ConvertString.SafeSubstring(responseData, 15, responseData.Length));
				}

				if (response.Equals("9")) //ошибка
				{
					if (!IsCheckError(responseData))
						return false;
				}
				else
				{
					data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, responseData);
					return false;
				}

				data.BankSlip = receipt.ToString();
				data.Response = "Успешно";
				return true;
			}
			catch (Exception ex)
			{
				data.Response = AppLogs.MessageLog(ex, $"Ошибка дубликата слипа по терминалу.");
				return false;
			}
			finally
			{
				// Called from inside Sale, this also destroys the shared handle, so Sale's own
				// finally finds no handle left to destroy.
				CloseSession();
			}
		}

		#region Методы не используемые

		/// <summary>
		/// Part of IPos; does nothing for this terminal.
		/// </summary>
		public void CheckTransaction(bool isSuccessfully)
		{
			//НЕ ИСПОЛЬЗУЕТСЯ
		}

		/// <summary>
		/// Has no await, so it completes synchronously; it sets the unsupported-command message and
		/// returns false.
		/// </summary>
		public async Task<bool> PayQrAsync(CancellationToken token)
		{
			data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "PayQrAsync");
			return false;
		}
		#endregion

		#region ОБРАБОТКА ОШИБОК
		/// <summary>
		/// Decides whether reply data is an error. Only data starting "5X" is inspected: the two
		/// characters at offset 14 pick the message for data.Response, and false is returned. With
		/// is60 set, code "I6" instead returns true and leaves data.Response unchanged.
		/// </summary>
		private bool IsCheckError(string response, bool is60 = false)
		{
			AppLogs.MessageLog("Error: " + response);
				if (response.StartsWith("5X")) //ошибка не обрабатанная
				{
					switch (ConvertString.SafeSubstring(response, 14, 2))
					{
						case "M1":
							data.Response = $"{device.Name}. Отсутствует соединение с терминалом.";
							return false;
						case "10":
							data.Response = $"{device.Name}. Необходимо сделать сверку итогов (инкассацию) по терминалу.";
							return false;
						case "E2":
							data.Response = $"{device.Name}. Ввод карты прерван, нажата кнопка отмены.";
							return false;
						case "E3":
							data.Response = $"{device.Name}. Превышен таймаут ввода карты.";
							return false;
						case "E4":
							data.Response = $"{device.Name}. Ввод пинкода прерван, нажата кнопка отмены.";
							return false;
						case "E5":
							data.Response = $"{device.Name}. Превышен таймаут ожидания ввода пинкода.";
							return false;
						case "06":
							data.Response = $"{device.Name}. Не верный идентификатор терминала.";
							return false;
						case "I6":
							if (is60)
								return true;
							data.Response = $"{device.Name}. Не получен ответ терминала.";
							return false;
						default:
							data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, response);
							return false;
					}
				}
			// Data without the "5X" prefix, including an empty string, is not treated as an error,
			// so callers carry on.
			return true;
		}

		#endregion
	}
}
