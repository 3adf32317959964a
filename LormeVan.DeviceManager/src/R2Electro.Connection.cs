using System;
using LormeVan.BusinesLogic;
using LormeVan.Resources;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        /// <summary>
        /// Открытие подключения к устройству
        /// </summary>
        /// <param name="TypePrint"></param>
        /// <returns></returns>
        private bool ConnectionOpen(EPrintTypeCode TypePrint = EPrintTypeCode.Fiscal)
        {
            // Read before any response is written, so the log call below knows whether the
            // response was empty on entry.
            bool isEmptyResult = String.IsNullOrEmpty(_context.Data.Response);

            if (!LoadFP())
                return false;
            // The logical device must be selected and activated before the password and connect
            // calls, so they apply to this device.
            FPC.LDNumber = DeviceID;
            FPC.SetActiveLD();
            FPC.Password = DEFAULT_PASSWORD;

            if (FPC.Connect() != (int)ErrorFP.NotError)
            {
                _context.Data.Response =
                    AppLogs.MessageLog(String.Format(Lang.ОтсутствуетСоединенияСУстройством, _context.Device.Name),
                        ELogStatus.Error, isEmptyResult);
                return false;
            }

            if (TypePrint != EPrintTypeCode.Service)
            {
                ResultCode = FPC.FNGetVersion(); //код результата
                // Result 55 only clears IsOnlineFP; the code still goes through CheckError.
                if (ResultCode == (int)ErrorFP.NotForCurrentFP)
                {
                    IsOnlineFP = false;
                }

                return CheckError(EventType.Standart);
            }

            // Service printing skips the fiscal storage query and succeeds once connected.
            return true;
        }

        /// <summary>
        /// Показать свойства устройства
        /// </summary>
        /// <returns></returns>
        public string ShowProperties()
        {
            if (LoadFP())
            {
                FPC.LDNumber = DeviceID;
                FPC.SetActiveLD();
                FPC.ShowProperties();
                // Read back the active device after the dialog, because its number is returned.
                // "1" is returned when the driver fails to load.
                FPC.GetActiveLD();
                return FPC.LDNumber.ToString();
            }
            else
                return "1";
        }

        /// <summary>
        /// Открыть денежный ящик
        /// </summary>
        public override void OpenDrawer()
        {
            // Selects this instance's logical device and connects, so the drawer opens on it.
            if (!ConnectionOpen(EPrintTypeCode.Service))
                return;

            FPC.Password = DEFAULT_PASSWORD;
            FPC.DrawerNumber = 0;
            FPC.OpenDrawer();
            CloseConnection();
        }

        /// <summary>
        /// Проверка статуса денежного ящика
        /// </summary>
        /// <returns>TRUE - Денежный ящик открыт, FALSE - Денежный ящик закрыт.</returns>
        public override bool IsDrawerOpen()
        {
            if (!LoadFP())
                return false;

            FPC.Password = DEFAULT_PASSWORD;

            // IsDrawerOpen is read only after a fresh status query; on error the drawer is
            // reported as closed.
            ResultCode = FPC.GetECRStatus();

            if (!CheckError(EventType.Standart))
                return false;

            return FPC.IsDrawerOpen;
        }

        /// <summary>
        /// Закрытие соединения с ПТТО(Пользовательским терминалом торговой организации)
        /// </summary>
        private void CloseConnection()
        {
            FPC.Disconnect();

            if (_context.Device.IsUnloadDriver)
            {
                // Driver references are dropped only when unloading is configured.
                FPObject = null;
                FPC = null;
            }
        }
    }
}
