using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Класс создан для работы с дисплеем покупателя - Posiflex_PD23xx_PDXX00 - Новое оборудование с медленной анимацией. 
    /// </summary>
    public class Posiflex_PDXX00 : IDisposable
    {
        #region Restrictions
        /// <summary>
        /// Количество символов для отображения в строке дисплея покупателя.
        /// </summary>
        private const int LineLength = 20;
        #endregion

        #region Main private fields
        /// <summary>
        /// Настройка подключения дисплея покупателя.
        /// </summary>
        private readonly DevicesCOM itemDevice;

        /// <summary>
        /// Признак показывает, что дисплей покупателя инициализирован 
        /// для вывода текста и прошёл необходимые настройки. 
        /// </summary>
        private static bool isInitDisplay;

        /// <summary>
        /// Влиячет на единственное подключение к порту дисплея покупателя.
        /// </summary>
        private static bool isOpenUSB;

        /// <summary>
        /// Переменная для получения результата подключения.
        /// </summary>
        private int resultCode;
        #endregion

        #region Constructors
        /// <summary>
        /// Конструктор запускает создание и подключение объекта для работы с оборудованием.
        /// </summary>
        /// <param name="itemDevice">Настройка подключения дисплея покупателя.</param>
        public Posiflex_PDXX00(DevicesCOM itemDevice)
        {
            this.itemDevice = itemDevice;
        }
        #endregion

        #region Main method
        /// <summary>
        /// Подключение к USB порту.
        /// </summary>
        public bool Connection()
        {
            #region Defence
            // The open flag is static, so the USB port is opened once per process and shared by
            // every instance.
            if (isOpenUSB)
            {
                return true;
            }
            #endregion

            // USB.OpenUSBpd returns 0 on success; any other value is treated as a failure and is
            // retried on the next call.
            var resultConnection = USB.OpenUSBpd();
            
            if (resultConnection != 0)
            {
                AppLogs.MessageLog("Posiflex. Не удалось подключиться к USB порту.");
                return false;
            }

            AppLogs.MessageLog("Posiflex. Выполнено подключение к USB порту.");
            isOpenUSB = true;
            return true;
        }

        /// <summary>
        /// Запускает отображение сообщений на дисплее покупателя.
        /// </summary>
        /// <param name="messageLine1">Сообщение в первой строке.</param>
        /// <param name="messageLine2">Сообщение во второй строке.</param>
        /// <param name="isClear">Признак начала вывода сообщения с очистки дисплея покупателя.</param>
        /// <param name="token">Сигнализирует отмену выаолнения задачи.</param>
        public void SendText(string messageLine1, string messageLine2, bool isClear, CancellationToken token)
        {
            if (string.IsNullOrWhiteSpace(messageLine1))
            {
                return;
            }

            try
            {
                #region Defence
                if (Connection() == false)
                {
                    return;
                }
                #endregion

                #region Initialize display
                // The flag is static, so initialization and the code-page command are sent only
                // once per process, not once per message.
                if (isInitDisplay == false)
                {
                    byte[] commandInitDisplay = new byte[] { 27, 0x40 };
                    var resultInit = USB.WritePD(commandInitDisplay, commandInitDisplay.Length);

                    if (resultInit != 0)
                    {
                        AppLogs.MessageLog("Posiflex. Не удалось инициализировать дисплей.");
                        return;
                    }

                    // The flag is set before the code-page write, and the result of that write is
                    // not checked, so a failure there is never retried.
                    isInitDisplay = true;

                    // 27, 116, 6 - ESC t 6 - выбор кодовой страницы.
                    resultCode = USB.WritePD(new byte[] { 27, 0x74, 0x06 }, 3);

                    // The initialize command is sent again after the code page is selected.
                    USB.WritePD(commandInitDisplay, commandInitDisplay.Length);
                }
                #endregion

                #region Prepare data for send
                List<byte> commandText = new();

                byte[] emptyLine = new byte[LineLength];
                for (int indexEmptyByte = 0; indexEmptyByte < emptyLine.Length; indexEmptyByte++)
                {
                    emptyLine[indexEmptyByte] = (byte)32; // 32 - пробел
                }

                byte[] remainLine = new byte[LineLength];
                for (int indexEmptyByte = 0; indexEmptyByte < remainLine.Length; indexEmptyByte++)
                {
                    remainLine[indexEmptyByte] = (byte)32; // 32 - пробел
                }

                List<byte> arrByte1 = new(Encoding.GetEncoding(866).GetBytes(messageLine1));
                List<byte> arrByte2 = new(Encoding.GetEncoding(866).GetBytes(messageLine2 ?? string.Empty).Take(LineLength));
                #endregion

                #region Printing first two lines.
                commandText.AddRange(emptyLine);
                commandText.AddRange(remainLine);

                // Same 40-byte frame and endless scroll loop as the Flytech display, but written
                // straight to USB and not through the device port.
                if (messageLine1.Length > LineLength)
                {
                    commandText.RemoveRange(0, LineLength);
                    commandText.InsertRange(0, arrByte1.GetRange(0, LineLength).ToArray());

                    int steps = arrByte1.Count - LineLength + 1;

                    // A second line over 20 bytes is cut to 20, so the frame stays 40 bytes.
                    commandText.RemoveRange(LineLength, arrByte2.Count);
                    commandText.InsertRange(LineLength, arrByte2.ToArray());

                    USB.WritePD(commandText.ToArray(), commandText.Count);
                    Thread.Sleep(500);

                    // This loop never ends on its own; it stops only when the shared token is
                    // cancelled.
                    for (var indexStep = 1; indexStep != steps + 1; indexStep++)
                    {
                        #region Cancel task
                        if (token.IsCancellationRequested)
                        {
                            return;
                        }
                        #endregion

                        if (indexStep == steps)
                        {
                            commandText.RemoveRange(0, LineLength);
                            commandText.InsertRange(0, arrByte1.GetRange(0, LineLength).ToArray());
                            indexStep = 0;

                            USB.WritePD(commandText.ToArray(), commandText.Count);
                            Thread.Sleep(500);
                        }
                        else
                        {
                            commandText.RemoveRange(0, LineLength);
                            commandText.InsertRange(0, arrByte1.GetRange(indexStep, LineLength).ToArray());

                            USB.WritePD(commandText.ToArray(), commandText.Count);
                            Thread.Sleep(300);
                        }
                    }
                }
                #endregion

                #region Cancel task
                if (token.IsCancellationRequested)
                {
                    return;
                }
                #endregion

                #region Printing SHORT text
                // This is reached for long text only after cancellation, and the return above
                // exits first in that case.
                commandText.RemoveRange(0, arrByte1.Count);
                commandText.InsertRange(0, arrByte1.ToArray());

                commandText.RemoveRange(LineLength, arrByte2.Count);
                commandText.InsertRange(LineLength, arrByte2.ToArray());

                USB.WritePD(commandText.ToArray(), commandText.Count);
                #endregion
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [Posiflex_PD2400.SendText]");
            }
        }
        #endregion

        #region Constructors and disposors
        /// <summary>
        /// Запускает очищение ресурсов при уничтожении объекта.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Признак освобождения управляемых (managed) и неуправляемых ресурсов. 
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Запуск очищения ресурсов при уничтожении объекта.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if(disposed)
            {
                return;
            }

            // Nothing is released here; the USB connection stays open through the static flag
            // after disposal.
            disposed = true;
        }

        /// <summary>
        /// Деструктор уничтожает сам объект и запускает очищение ресурсов при его уничтожении. 
        /// </summary>
        ~Posiflex_PDXX00()
        {
            Dispose(false);
        }
        #endregion
    }
}
