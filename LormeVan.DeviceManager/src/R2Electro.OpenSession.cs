/*
 * Opens a shift on the fiscal printer and reads a version string from a device table.
 * FNOpenSession acts only when the shared ResultCode already holds the session-closed code, so an
 * earlier call must have stored it, and it leaves the last polled status in ResultCode.
 */
using System.IO.Ports;

using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        private void SetOperator()
        {
            SetAttribute(EReceiptProperty.OperatorName, _context.Data.User);
            // The operator name is always sent, but the identity number only when UserUCode has
            // non-whitespace text, so a blank code leaves that attribute unset.
            if (string.IsNullOrWhiteSpace(_context.Data.UserUCode))
            {
                return;
            }
            SetAttribute(EReceiptProperty.OperatorIdentityNumber, _context.Data.UserUCode);
        }

        private void FNOpenSession()
        {
            if (ResultCode != (int)ErrorFP.SessionClose)
            {
                return;
            }

            AppLogs.MessageLog(_context.Device.Name + ". Открытие смены.", ELogStatus.Information, false);
            FPC.Password = DEFAULT_PASSWORD;
            FPC.FNBeginOpenSession();
            // Operator attributes are set between FNBeginOpenSession and FNOpenSession.
            SetOperator();
            FPC.Password = DEFAULT_PASSWORD;
            ResultCode = FPC.FNOpenSession();
            // Polls until the result is -34, 80 or 0, or the same code twice in a row; any other
            // new code keeps the loop running.
            int previousCode;
            do
            {
                previousCode = ResultCode;
                ResultCode = FPC.WaitForPrinting();
            }
            while (ResultCode != (int)EStatusNamber.Busy && ResultCode != (int)EStatusNamber.Printing && ResultCode != (int)EStatusNamber.OK && ResultCode != previousCode);
        }

        private string FNGetVersion()
        {
            FPC.TableNumber = 17;
            FPC.RowNumber = 1;
            FPC.FieldNumber = 17;
            FPC.ReadTable();
            // Only 0, 2 and 4 are mapped; any other value, such as 1 or 3, falls to the default
            // and gives "1.05", the same as 2.
            switch ((int)FPC.ValueOfFieldInteger)
            {
                case 0:
                    return "1.0";
                case 2:
                    return "1.05";
                case 4:
                    return "1.2";
                default:
                    return "1.05";
            }
        }
    }
}
