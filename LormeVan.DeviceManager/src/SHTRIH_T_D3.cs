using System;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    #region Работа со ШТРИХ-210-Т-Д.3
    /// <summary>
    /// Класс для работы с фискальным регистратором ШТРИХ-М с ПЛАНШЕТОМ ВЫВООДА QPosD3Pole
    /// </summary>
    public class SHTRIH_T_D3 : IDisposable
    {
        /// <summary>
        /// Shared by every instance: the driver object is created once per process and reused, so
        /// all instances drive whichever device was last made current.
        /// </summary>
        private static dynamic FPC;
        private int DeviceNumber { get; set; }
        public SHTRIH_T_D3(int deviceNumber)
        {
            DeviceNumber = deviceNumber;
            if (LoadFP(out bool isLoad) == false)
                return;
            // The device is made current and set up whether this call created the driver or
            // another instance loaded it earlier.
            FPC.CurrentDeviceNumber = DeviceNumber;
            FPC.InitialDispl();
            FPC.Brightness = 1;
            FPC.ClearDispl();
            FPC.SMSetCodeSymbolInDispl(1);
        }
        /// <summary>
        /// Создание объекта без инициализации устройства
        /// </summary>
        public SHTRIH_T_D3()
        {
        }

        #region Пользовательские методы класса
        private bool disposed = false;

        /// <summary>
        /// Загрузка драйвера для работы с фискальником
        /// </summary>
        /// <param name="isLoad">true - драйвер загружен ранее</param>
        /// <returns>true - все ОК</returns>
        private bool LoadFP(out bool isLoad)
        {
            isLoad = false;
            try
            {
                // A driver already created is reused as is, and isLoad tells the caller that no
                // setup should be repeated.
                if (FPC != null)
                {
                    isLoad = true;
                    return true;
                }

                // Passing false makes a missing ProgID return null instead of throwing, so the
                // failure is logged below rather than in the catch.
                Type tDispl = Type.GetTypeFromProgID("DrvDspl.v1_2", false);
                if (tDispl == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера ШТРИХ.", ELogStatus.Error, true);
                    return false;
                }
                FPC = Activator.CreateInstance(tDispl);
                if (FPC == null)
                {
                    AppLogs.MessageLog("ШТРИХ. Не удается создать объект компоненты.", ELogStatus.Error, true);
                    return false;
                }
                return true;
            }
            catch (Exception exp)
            {
                AppLogs.MessageLog(exp, "Не предвиденная ошибка. Не удается создать объект компоненты.", ELogStatus.Error, true, true);
                return false;
            }

        }

        /// <summary>
        /// Показ окна свойств фискального регистратора
        /// </summary>
        /// <returns>Номер логического устройства, 1 - при ошибке</returns>
        public static int ShowProperties()
        {
            try
            {
                // The parameterless constructor is used so that loading the driver does not also
                // run device setup.
                var device = new SHTRIH_T_D3();
                if (device.LoadFP(out bool isLoad) == false)
                    return 1;

                FPC.ShowVisual();
                // On failure this method returns 1 as well, so a result of 1 does not show whether
                // the window was opened.
                return (int)FPC.CurrentDeviceNumber;
            }
            catch (Exception exp)
            {
                AppLogs.MessageLog(exp, "Не предвиденная ошибка. Не удаётся открыть свойства и/или получить номер ЛУ.", ELogStatus.Error, true, true);
                return 1;
            }
        }

        /// <summary>
        /// Выводит текст на дисплей устройства
        /// </summary>
        /// <param name="message">Строка</param>
        /// <param name="message1">Следующая (если нужно)</param>
        public async void SendText(string message, string message1 = "")
        {
            if (FPC == null)
                return;
            int row = 1;
            // Each line is made exactly 20 characters: shorter text is padded with spaces and
            // longer text is cut, so the old contents are fully overwritten.
            if (message.Length <= 20)
            {
                FPC.StopRunString(row);
                FPC.EnterStr(0, message.PadRight(20, ' '));
            }
            else
            {
                FPC.StopRunString(row);
                FPC.EnterStr(0, message.Substring(0, 20));
            }

            // Тут меняем ля отображения второй строки нужно
            row = 2;
            // The second line starts at position 20, directly after the 20 characters of the
            // first.
            if (message1.Length <= 20)
            {
                FPC.StopRunString(row);
                FPC.EnterStr(20, message1.PadRight(20, ' '));
            }
            else
            {
                FPC.StopRunString(row);
                FPC.EnterStr(20, message1.Substring(0, 20));
            }
        }
        #endregion

        #region Деструкторы

        /// <summary>
        /// Реализация метода Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Если позвать не сработает финализатор 
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Финализатор вызывает метод Dispose
        /// </summary>
        ~SHTRIH_T_D3()
        {
            Dispose(false);
        }

        #endregion
    }
    #endregion
}
