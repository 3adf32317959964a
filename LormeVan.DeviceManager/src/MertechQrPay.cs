using System;
using System.Collections.Generic;
using System.Threading;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Дисплей Mertech для QR-оплаты
    /// </summary>
    public class MertechQrPay : IDisposable
    {
        DevicesCOM itemDevice;

        // Для отслеживания избыточных вызовов
        private bool disposed = false;

        public MertechQrPay(DevicesCOM itemDevice)
        {
            this.itemDevice = itemDevice;
        }

        /// <summary>
        /// Вывод на дисплей строки текста
        /// </summary>
        /// <param name="message"></param>
        /// <param name="IsClear"></param>
        public void SendText(string message, bool IsClear, CancellationToken token)
        {
            // Null or empty text sends nothing and leaves the display as it is.
            if (message == null || message.Length == 0) return;

            List<byte> BB = new List<byte>();

            BB.AddRange(new byte[] { 2, 0xF2, 2 });
            BB.Add(0x00);
            var bytes = System.Text.Encoding.ASCII.GetBytes(message);

            // ASCII gives one byte per character, with non-ASCII ones becoming '?', so the length
            // byte equals message.Length. Over 255 characters, Convert.ToByte throws
            // OverflowException.
            BB.Add(Convert.ToByte(bytes.Length));
            BB.AddRange(bytes);
            BB.AddRange(new byte[] { 2, 0xF2, 3 });

            
            // Cancellation is checked once, after the frame is built. A request arriving later
            // does not stop the write.
            if (token.IsCancellationRequested) return;

            itemDevice.ExecuteCommand(BB.ToArray(), 100);
        }


        #region ***** IDisposable Support *****

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Не изменяйте этот код.  Разместите код очистки выше в методе Dispose(bool disposing).
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing, and itemDevice is never released here.
            if (!disposed)
            {
                if (disposing)
                {
                }

                disposed = true;
            }
        }

        #region *** Код, добавленный для правильной реализации шаблона высвобождаемого класса ***
        ~MertechQrPay()
        {
            // Не изменяйте этот код. Разместите код очистки выше в методе Dispose(bool disposing).
            Dispose(false);
        }
        #endregion

        #endregion

    }
}
