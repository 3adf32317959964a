/*
 * Turns the fiscal register's last error code into a result and a user-facing message for the
 * operation held in a DataTemplate. The code is read through the dynamic driver object FPC and
 * cast to ErrorFP. Only NotError returns true; every other case returns false and usually puts
 * text in data.Response. Some cases act on the device first: an open receipt is cancelled and
 * rechecked, and an over-long shift triggers an automatic Z report through ReportZ.
 */
using Microsoft.CSharp.RuntimeBinder;
using LormeVan.BusinesLogic;
using static LormeVan.DeviceManager.Scripts;
using System.Runtime.CompilerServices;

namespace LormeVan.DeviceManager
{
	public partial class ATOLDTO10
	{
		private static bool CheckError(ref DataTemplate data)
		{
			// Captured once on entry, before any case or recursive call changes data.Response, so
			// every MessageLog call gets whether a response existed at the start.
			bool isInitialized = string.IsNullOrEmpty(data.Response);
			dynamic obj = FPC;
			// errorCode() is resolved at runtime on the dynamic driver, and any value that matches
			// no listed ErrorFP member falls to the default case.
			ErrorFP errorFP = (ErrorFP)obj.errorCode();
			switch (errorFP)
			{
				case ErrorFP.NotError:
					return true;
				case ErrorFP.NotPaper:
					data.Response = AppLogs.MessageLog("АТОЛ. Закончилась бумага в аппарате, установите новую ленту.", ELogStatus.Error, isInitialized);
					obj = FPC;
					obj.cancelReceipt();
					return false;
				case ErrorFP.InvalidPositionCount:
					data.Response = AppLogs.MessageLog("АТОЛ. Ограничение в ФР, невозможно провести больше 10 позиций в одном чеке.", ELogStatus.Error, isInitialized);
					return false;
				case ErrorFP.NotLoginOperator:
					data.Response = AppLogs.MessageLog("АТОЛ. Проблема с регистрацией кассира в фискальном регистраторе. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, isInitialized);
					AppLogs.MessageLog("АТОЛ. Проблема с регистрацией кассира в фискальном регистраторе. Ответ устройства: " + FPC.errorCode().ToString(), ELogStatus.Error);
					return false;
				case ErrorFP.ReceiptOpen:
				case ErrorFP.ReceiptSaleOpen:
				case ErrorFP.ReceiptRefundOpen:
					AppLogs.MessageLog("АТОЛ. Открыт фискальный чек. Будет предпринята попытка закрытия ранее открытого чека.", ELogStatus.Error, false);
					obj = FPC;
					obj.cancelReceipt();
					// Rechecks after the cancel. While the device still reports an open receipt,
					// this cancels and recurses again, and any other failure keeps the response
					// set by that deeper call.
					if (!CheckError(ref data))
					{
						return false;
					}
					data.Response = AppLogs.MessageLog("АТОЛ. Была выполнена отмена чека, повторите операцию.", ELogStatus.Error, isInitialized);
					return false;
				case ErrorFP.Session24Hours:
					AppLogs.MessageLog("АТОЛ. Смена превысила 24 часа. Будет предпринята попытка снятия Z отчета.", ELogStatus.Error, false);
					if (!ReportZ(ref data, IsAuto: true))
					{
						return false;
					}
					// On a successful Z report the message is assigned without logging, and false
					// still tells the caller to repeat the operation.
					data.Response = "АТОЛ. Смена превысила 24 часа, было выполнено снятие Z отчета, повторите операцию.";
					return false;
				case ErrorFP.SyncTime:
					data.Response = AppLogs.MessageLog("АТОЛ. Возникла проблема с синхронизацией времени на устройстве.", ELogStatus.Error, isInitialized);
					return false;
				case ErrorFP.SessionClose:
					data.Response = AppLogs.MessageLog("АТОЛ. Смена уже закрыта. Повторное снятие Z отчета не возможно.", ELogStatus.Warning, isInitialized);
					return false;
				case ErrorFP.FullDataFD:
					data.Response = AppLogs.MessageLog("АТОЛ. Ресурс хранения ФД исчерпан. Возможно давно не передавались данные в ОФД.", ELogStatus.Warning, isInitialized);
					return false;
				case ErrorFP.DENIED_BY_LICENSE:
					data.Response = AppLogs.MessageLog("АТОЛ. Команда не разрешена введенными кодами защиты / лицензиями ККТ.", ELogStatus.Warning, isInitialized);
					return false;
				case ErrorFP.NotCashInFP:
					data.Response = AppLogs.MessageLog("АТОЛ. Не достаточно наличных в кассе для выплаты.", ELogStatus.Error, isInitialized);
					return false;
				case ErrorFP.MarkNotChecked:
					data.Response = AppLogs.MessageLog("АТОЛ. Код маркировки не проверен в фискальном накопителе.", ELogStatus.Error, isInitialized);
					return false;
				default:
					data.Response = AppLogs.MessageLog("АТОЛ. Устройство вернуло не опознанную ошибку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, isInitialized);
					// This second log entry records the raw device code, which the user-facing
					// message above leaves out.
					AppLogs.MessageLog("АТОЛ. Возникла не опознанная ошибка. Ответ устройства: " + FPC.errorCode().ToString(), ELogStatus.Error, false);
					return false;
			}
		}
	}
}
