using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Collections.Generic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Класс создан для работы с дисплеем покупателя - Flytech-FP73-DSP800 - Новое оборудование с быстрой анимацией. 
    /// </summary>
    public class Flytech_FP73_DSP800 : IDisposable
    {
        #region Restrictions
        /// <summary>
        /// Количество символов для отображения в строке дисплея покупателя.
        /// </summary>
        private const int LineLength = 20;
        #endregion

        /// <summary>
        /// Настройка подключения дисплея покупателя.
        /// </summary>
        private DevicesCOM itemDevice;

        #region Constructors and disposors
        /// <summary>
        /// Конструктор запускает создание и подключение объекта для работы с оборудованием.
        /// </summary>
        /// <param name="itemDevice">Настройка подключения дисплея покупателя.</param>
        public Flytech_FP73_DSP800(DevicesCOM itemDevice)
        {
            this.itemDevice = itemDevice;
        }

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

            // There are no resources to free; the port belongs to the DevicesCOM passed in and
            // stays open after disposal.
            disposed = true;
        }

        /// <summary>
        /// Деструктор уничтожает сам объект и запускает очищение ресурсов при его уничтожении. 
        /// </summary>
        ~Flytech_FP73_DSP800()
        {
            Dispose(false);
        }
        #endregion

        #region Main method
        /// <summary>
        /// Запускает отображение сообщений на дисплее покупателя.
        /// </summary>
        /// <param name="MessageLine1">Сообщение в первой строке.</param>
        /// <param name="MessageLine2">Сообщение во второй строке.</param>
        /// <param name="IsClear">Признак начала вывода сообщения с очистки дисплея покупателя.</param>
        /// <param name="token">Сигнализирует отмену выаолнения задачи.</param>
        public void SendText(string MessageLine1, string MessageLine2, bool IsClear, CancellationToken token)
        {
            // An empty first line leaves the display unchanged, even when the second line has
            // text.
            if (string.IsNullOrWhiteSpace(MessageLine1))
            {
                return;
            }

            List<byte> commandText = new();

            // Two 20-space lines make a 40-byte frame: bytes 0–19 are line 1 and bytes 20–39 are
            // line 2.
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

            // Code page 866 gives one byte per character, so the byte count equals the string
            // length.
            List<byte> arrByte1 = new(Encoding.GetEncoding(866).GetBytes(MessageLine1));
            List<byte> arrByte2 = new(Encoding.GetEncoding(866).GetBytes(MessageLine2));

            #region Command for double line
            // Команда для двойной строки:
            //  4 - EOT
            //  1 - SOH
            // 67 - C
            // 49 - 1
            // 88 - X
            // 23 - ETB
            byte[] commandTwoLine = new byte[] { 0x04, 0x01, 0x43, 0x31, 0x58, 0x17 };
            // This switches the display to two-line mode and is sent before every message.
            itemDevice.ExecuteCommand(commandTwoLine, 1);
            #endregion

            #region Printing first two lines.
            commandText.AddRange(emptyLine);
            commandText.AddRange(remainLine);

            // Longer text scrolls. With 25 characters, steps = 6: windows start at offsets 1
            // through 5, then the first 20 characters show again and the cycle repeats.
            if (MessageLine1.Length > LineLength)
            {
                commandText.RemoveRange(0, LineLength);
                commandText.InsertRange(0, arrByte1.GetRange(0, LineLength).ToArray());

                int steps = arrByte1.Count - LineLength + 1;

                // Line 2 overwrites the padding in place; a second line over 20 bytes makes the
                // frame longer than 40 bytes.
                commandText.RemoveRange(LineLength, Math.Min(arrByte2.Count, commandText.Count - LineLength));
                commandText.InsertRange(LineLength, arrByte2.ToArray());

                itemDevice.ExecuteCommand(commandText.ToArray(), commandText.Count);
                Thread.Sleep(500);

                // indexStep is reset to 0 at the end of each pass, so the loop never ends on its
                // own and only cancellation stops it.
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
                        // Resetting to 0 lets the increment bring the next pass back to offset 1.
                        indexStep = 0;

                        itemDevice.ExecuteCommand(commandText.ToArray(), commandText.Count);
                        Thread.Sleep(500);
                    }
                    else
                    {
                        commandText.RemoveRange(0, LineLength);
                        commandText.InsertRange(0, arrByte1.GetRange(indexStep, LineLength).ToArray());

                        itemDevice.ExecuteCommand(commandText.ToArray(), commandText.Count);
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
            // Short text overwrites the start of the padding, and the spaces after it clear
            // leftover characters. For scrolled text this is reached only after cancellation, so
            // it is skipped.
            commandText.RemoveRange(0, arrByte1.Count);
            commandText.InsertRange(0, arrByte1.ToArray());

            commandText.RemoveRange(LineLength, Math.Min(arrByte2.Count, commandText.Count - LineLength));
            commandText.InsertRange(LineLength, arrByte2.ToArray());

            itemDevice.ExecuteCommand(commandText.ToArray(), commandText.Count);
            #endregion
        }
        #endregion
    }
}
