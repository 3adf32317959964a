using System;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Wraps a COM scale driver bound at runtime: each GetWeight call connects to the logical
    /// device identified by deviceId, sets the price, reads the weight and disconnects.
    /// </summary>
    public class ShtrihPrintWeight : IDisposable
    {
        /// <summary>
        /// The COM type and its instance are cached by LoadFP, so the driver object is created once
        /// and reused by later calls.
        /// </summary>
        private Type FPObject = null;
        private dynamic FPC = null;
        private readonly string deviceId;

        /// <summary>
        /// Holds the return code of the last Connect call, which CheckError reads to decide
        /// success.
        /// </summary>
        private int ResultCode { get; set; }

        private const int DEFAULT_PASSWORD = 30;

        public ShtrihPrintWeight(string deviceId)
        {
            this.deviceId = deviceId;
        }

        /// <summary>
        /// Returns true at once when both cached objects exist; otherwise resolves the ProgID and
        /// creates the instance, logging and returning false on any failure or exception.
        /// </summary>
        private bool LoadFP()
        {
            try
            {
                if (FPObject != null && FPC != null) return true;

                // Проверяем зарегистрирован ли драйвер
                FPObject = Type.GetTypeFromProgID("AddIn.DrvLP", false);

                if (FPObject == null)
                {
                    BusinesLogic.AppLogs.MessageLog("Не найдена компонента драйвера Штрих.", BusinesLogic.ELogStatus.Information, true);
                    return false;
                }


                // FPC is dynamic, so every driver member used below is resolved at runtime against
                // this COM object.
                FPC = Activator.CreateInstance(FPObject);

                if (FPC == null)
                {
                    BusinesLogic.AppLogs.MessageLog("Не удается создать объект компоненты.", BusinesLogic.ELogStatus.Information, true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "Не предвиденная ошибка. Не удается создать объект компоненты.", BusinesLogic.ELogStatus.Error, true, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Selects the device by assigning LDNumber and calling SetActiveLD before Connect;
        /// CheckError then disconnects on any nonzero code.
        /// </summary>
        private bool ConnectionOpen()
        {
            if (!LoadFP()) return false;

            FPC.LDNumber = deviceId;
            FPC.SetActiveLD();
            ResultCode = FPC.Connect();

            return CheckError();
        }

        private void Disconnect()
        {
            FPC.Disconnect();
        }

        /// <summary>
        /// Opens the driver's settings dialog for this device and returns the logical device number
        /// active afterwards, or "1" when the driver cannot be loaded; the deviceId field itself is
        /// not changed.
        /// </summary>
        public string ShowProperties()
        {
            if (LoadFP())
            {
                FPC.LDNumber = deviceId;
                FPC.SetActiveLD();
                FPC.ShowProperties();
                FPC.GetActiveLD();

                return FPC.LDNumber.ToString();
            }

            return "1";
        }

        /// <summary>
        /// Returns 0 when the connection fails or any driver call throws, so a caller cannot tell
        /// these cases from a real zero weight.
        /// </summary>
        public decimal GetWeight(decimal price)
        {
            try
            {
                if (!ConnectionOpen()) return 0;

                FPC.Price = Convert.ToDouble(price);
                FPC.SetPrice();
                FPC.Password = DEFAULT_PASSWORD;
                FPC.GetWeight();
                // Read into a local before Disconnect so the value is kept after the connection
                // closes.
                dynamic weight = FPC.Weight;

                Disconnect();

                return Convert.ToDecimal(weight);
            }
            catch (Exception ex)
            {
                BusinesLogic.AppLogs.MessageLog(ex, "Штрих Принт (ВЕС). Не удалось получить вес", BusinesLogic.ELogStatus.Information, false, false);
                Disconnect();
                return 0;
            }
        }

        /// <summary>
        /// Known Connect return codes; any other value falls to the default branch of CheckError.
        /// </summary>
        private enum ErrorFP
        {
            NotError = 0,
            NotConnection = -1,
            UsePort = -19
        }

        /// <summary>
        /// Only NotError returns true; for example a code of -19 matches UsePort, logs the
        /// busy-port message, disconnects and returns false.
        /// </summary>
        private bool CheckError()
        {
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.UsePort:
                    {
                        BusinesLogic.AppLogs.MessageLog("Штрих Принт (ВЕС). UPD порт занят, закройте другие приложения, которые могут его использовать.", BusinesLogic.ELogStatus.Information, false);
                        break;
                    }
                case ErrorFP.NotConnection:
                    {
                        BusinesLogic.AppLogs.MessageLog("Штрих Принт (ВЕС). Нет связи с устройством. Пожалуйста свяжитесь со специалистом!", BusinesLogic.ELogStatus.Information, false);
                        break;
                    }
                case ErrorFP.NotError:
                    {
                        return true;
                    }
                default:
                    {
                        BusinesLogic.AppLogs.MessageLog($"Штрих Принт (ВЕС). Возникла не опознанная [{ResultCode}] ошибка. Пожалуйста свяжитесь со специалистом!", BusinesLogic.ELogStatus.Information, false);
                        break;
                    }
            }

            Disconnect();

            return false;
        }

        #region Dispose
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            //подавление вызова метода финализации
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets the disposed flag once; later calls find it already set and do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }

        /// <summary>
        /// Runs only when Dispose() was not called, since Dispose suppresses finalization.
        /// </summary>
        ~ShtrihPrintWeight()
        {
            Dispose(false);
        }
        #endregion
    }
}
