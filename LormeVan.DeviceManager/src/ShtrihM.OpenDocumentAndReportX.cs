/*
 * Prints an X report on a ShtrihM fiscal register and checks the register's mode beforehand.
 * ReportX opens a fiscal connection, runs CheckOpenDocument, starts the report without clearing
 * totals, polls until printing settles, then stores the cash sum and closes the connection. Each
 * step leaves its device result in the shared ResultCode field, which the CheckError calls follow.
 */
using System;
using System.Windows.Forms;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihM : IDisposable
    {
        #region Проверка состояния смены
        /// <summary>
        /// Reads the device status and turns modes 3 and 4 into error codes. Modes 2 and 8 and all
        /// other modes keep the code returned by GetECRStatus.
        /// </summary>
        private int CheckOpenDocument()
        {
            // Указываем пароль для ККМ
            FPC.Password = DEFAULT_PASSWORD;
            // Получаем состояние ККМ
            ResultCode = FPC.GetECRStatus();
            int ECRMode = FPC.ECRMode;

            // The counters are stored one past the device's values; for example, SessionNumber 41
            // gives ShiftNumber 42.
            data.ShiftNumber = FPC.SessionNumber + 1;
            data.ReceiptNumber = FPC.OpenDocumentNumber + 1;

            switch (ECRMode)
            {
                case 2:
                    AppLogs.MessageLog("ШтрихМ. Текущий режим устройства [Открытая смена].");
                    break;
                // Mode 4 overwrites ResultCode with SessionClose even when the status read
                // succeeded.
                case 3:
                    AppLogs.MessageLog("ШтрихМ. Текущий режим устройства [Открытая смена 24 закончились].");
                    ResultCode = (int)ErrorFP.Session24Hours;
                    break;
                case 4:
                    AppLogs.MessageLog("ШтрихМ. Текущий режим устройства [Закрытая смена].");
                    ResultCode = (int)ErrorFP.SessionClose;
                    break;
                case 8:
                    AppLogs.MessageLog("ШтрихМ. Открыт фискальный чек. Будет предпринята попытка аннулирования ранее открытого чека.", ELogStatus.Warning);

                    // The password is set again before CancelCheck. CancelCheck's own result is
                    // not kept, so ResultCode still holds the status read's code.
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.CancelCheck();
                    break;
                default:
                    AppLogs.MessageLog("ШтрихМ. Текущий режим устройства: " + ECRMode);
                    break;
            }

            return ResultCode;
        }

        #endregion

        //Печать X отчета
        public bool ReportX()
        {
            // This is captured before any device call, so the catch block receives whether
            // Response was empty on entry.
            bool isEmptyResponse = string.IsNullOrEmpty(data.Response);

            try
            {
                if (!ConnectionOpen(EPrintTypeCode.Fiscal))
                    return false;

                // The return value is discarded; its outcome is left in ResultCode.
                CheckOpenDocument();
                if (!CheckError(EventType.ReportX))
                    return false;

                // Prints the report without clearing the register's totals.
                ResultCode = FPC.PrintReportWithoutCleaning();                

                if (!CheckError(EventType.Standart))
                {
                    AppLogs.MessageLog("ШтрихМ. Ошибка снятия X отчета.", ELogStatus.Warning);
                    return false;
                }

                // Polls until one of the codes -34, 80 or 0 comes back, or the same code twice in
                // a row; any other new code keeps the loop waiting.
                int previousCode;
                do
                {
                    previousCode = ResultCode;
                    ResultCode = FPC.WaitForPrinting();
                }
                while (ResultCode != -34 && ResultCode != 80 && ResultCode != 0 && ResultCode != previousCode);

                if (!CheckError(EventType.ReportX))
                    return false;

                // The cash sum is read only after the printing wait passed its check.
                data.ReportCashSum = GetCashReg();

                AppLogs.MessageLog("ШтрихМ. X отчет снят успешно.");                
                
                CloseConnection();
                return true;
            }
            catch (Exception ex)
            {
                // Response is replaced with whatever MessageLog returns for this exception.
                data.Response = AppLogs.MessageLog(ex, "ШтрихМ. Возникла не опознанная ошибка. Пожалуйста свяжитесь со специалистом!",
                    ELogStatus.Error,
                    isEmptyResponse);

                CloseConnection();
                return false;
            }
        }
    }
}
