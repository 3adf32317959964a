/*
 * Opens and closes non-fiscal documents through the FPC device object, opens a session, and maps
 * an integer read from a device table to a version string. The open and close calls return the
 * device's result code cast to int. FNOpenSession acts only when an earlier call left
 * ErrorFP.SessionClose in ResultCode, and it leaves the last polling code in ResultCode.
 */
using System;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihM : IDisposable
    {

        private int OpenNonFiscalDocument()
        {
            return (int)FPC.OpenNonFiscalDocument();
        }


        private int CloseNonfiscalDocument()
        {
            return (int)FPC.CloseNonfiscalDocument();
        }

        private void FNOpenSession()
        {
            //Если ошибка ответа "сессия истекла", то открываем смену
            if (ResultCode == (int)ErrorFP.SessionClose)
            {
                LormeVan.BusinesLogic.AppLogs.MessageLog("ШтрихМ. Открытие смены.", BusinesLogic.ELogStatus.Information, false);

                FPC.Password = 30;
                FPC.FNBeginOpenSession();

                // The identity number is sent only together with a name, so a code without a name
                // sends no operator attributes.
                if ((!string.IsNullOrWhiteSpace(data.User)) && (!string.IsNullOrWhiteSpace(data.UserUCode)))
                {
                    SetAttribute(AttributeNumber.OperatorName, data.User);
                    SetAttribute(AttributeNumber.OperatorIdentityNumber, data.UserUCode);
                }
                else if (!string.IsNullOrWhiteSpace(data.User))
                {
                    SetAttribute(AttributeNumber.OperatorName, data.User);
                }

                FPC.Password = 30;
                ResultCode = (int)FPC.FNOpenSession();
                // Polls until WaitForPrinting returns 0, 80 or -34, or returns the same code
                // twice in a row; any other new code keeps the loop running.
                int previousCode;
                do
                {
                    previousCode = ResultCode;
                    ResultCode = (int)FPC.WaitForPrinting();
                } while (ResultCode != -34 && ResultCode != 80 && ResultCode != 0 && ResultCode != previousCode);

            }
        }

        
        private string FNGetVersion()
        {
            FPC.TableNumber = 17;
            FPC.RowNumber = 1;
            FPC.FieldNumber = 17;

            // ReadTable uses the table, row and field numbers set just above, so they must be
            // assigned before this call.
            FPC.ReadTable();
            var shtrihMVersion = (int)FPC.ValueOfFieldInteger;


            // Any code other than 0, 2 or 4 falls back to "1.05", the same as code 2; for example,
            // 3 gives "1.05".
            switch (shtrihMVersion)
            {
                case 0:
                    {
                        return "1.0";
                    }
                case 2:
                    {
                        return "1.05";
                    }
                case 4:
                    {
                        return "1.2";
                    }
                default:
                    {
                        return "1.05";
                    }

            }
        }
    }
}
