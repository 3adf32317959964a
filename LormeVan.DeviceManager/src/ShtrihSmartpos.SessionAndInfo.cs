/*
 * Part of a fiscal printer driver that opens a shift on the fiscal storage and reads device
 * details. FNOpenSession acts only on the shared resultCode left by an earlier call. It begins
 * opening, sets operator attributes, finishes opening and then polls printing. GetInfo connects,
 * reads status and metrics, and returns whatever fields it managed to fill.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models;
using System;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        /// <summary>
        /// Установить оператора
        /// </summary>
        private void SetOperator()
        {
            // The operator name is always sent, and the identity number only when it is not blank.
            SetAttribute(EReceiptProperty.OperatorName, _context.Data.User);
            if (!string.IsNullOrWhiteSpace(_context.Data.UserUCode))
            {
                SetAttribute(EReceiptProperty.OperatorIdentityNumber, _context.Data.UserUCode);
            }
        }

        private void FNOpenSession()
        {
            // Runs only when the last stored code is 73, meaning no session is open; any other
            // code leaves the session unchanged.
            if (resultCode != ResultCode.SessioIsNotOpened){return;}

            AppLogs.MessageLog(_context.Device.Name + ". Открытие смены.", ELogStatus.Information, false);

            FPC.Password = DEFAULT_PASSWORD;
            FPC.FNBeginOpenSession();
            // Operator attributes are set after FNBeginOpenSession and before FNOpenSession, so
            // they precede the final open command.
            SetOperator();

            FPC.Password = DEFAULT_PASSWORD;
            resultCode = FPC.FNOpenSession();
            // Polls until printing ends in success, an unfinished non-fiscal document or an
            // unprinted document, or the same code comes twice in a row; any other new code keeps
            // the loop running.
            int previousCode;
            do
            {
                previousCode = resultCode;
                // The loop body runs at least once; for example, if polling returns 5 and then 5
                // again, the loop stops and leaves 5 in resultCode.
                resultCode = FPC.WaitForPrinting();
            } while (resultCode != ResultCode.NonFiscalDocumentNotFinished &&
                     resultCode != ResultCode.DocumentNotPrinted &&
                     resultCode != ResultCode.OperationSuccessful &&
                     resultCode != previousCode);
        }

        #region Получить информацию

        public override FiscalPrintInfo GetInfo()
        {
            FiscalPrintInfo FI = new FiscalPrintInfo();

            try
            {
                // When the connection cannot be opened, the empty info object is returned as is.
                if (!ConnectionOpen(EPrintTypeCode.Fiscal)) { return FI; }

                FI.VersionFfd = "Поддержка только под ФФД 1.2";

                FPC.Password = DEFAULT_PASSWORD;
                resultCode = FPC.GetECRStatus();
                // Firmware is the version followed by its date in parentheses.
                FI.VersionFirmware = FPC.ECRSoftVersion + string.Format("({0})", FPC.ECRSoftDate);
                FI.SerialNumber = FPC.SerialNumber;
                    
                FPC.Password = DEFAULT_PASSWORD;
                resultCode = FPC.GetDeviceMetrics();
                FI.ModelName = FPC.UDescription;                 

                CloseConnection();

                return FI;

            }
            catch (Exception ex)
            {
                // The exception is logged, and any fields filled before the failure are returned.
                AppLogs.MessageLog(ex, "Метод [ShtrihM.GetInfo]", ELogStatus.Information, false, true);
                return FI;
            }
        }

        #endregion       
    }

    #region ResultCode
    /// <summary>
    /// These constants are compared with resultCode to decide when to open a session and when
    /// polling ends.
    /// </summary>
    static class ResultCode
    {
        public const int SessioIsNotOpened = 73;
        public const int OperationSuccessful = 0;
        public const int NonFiscalDocumentNotFinished = -34;
        public const int DocumentNotPrinted = 80;
    }
    #endregion
}
