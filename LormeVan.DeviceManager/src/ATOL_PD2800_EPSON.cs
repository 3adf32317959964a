/*
 * Drives a two-row customer display through a DevicesCOM wrapper: text is encoded in code page
 * 866, laid into a 40-byte frame padded with spaces, and sent with ExecuteCommand. SendText sends
 * nothing while the device's IsLoadFont flag is false, and LoadFontAsync uploads a fixed glyph
 * table to the display. A first line longer than 20 characters is scrolled in a loop that ends
 * only when the cancellation token is set, so that call blocks its thread until then. The dispose
 * pattern here releases nothing of its own.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LormeVan.DeviceManager
{

    /// <summary>
    /// Покупательский дисплей
    /// </summary>
    public class ATOL_PD2800_EPSON : IDisposable
    {
        /// <summary>
        /// Bytes per display row; a full frame is two rows, 2 × 20 = 40 bytes, with row 2 starting
        /// at offset 20.
        /// </summary>
        const int LineLength = 20;

        /// <summary>
        /// Every command, text frame and font upload goes through this device; the class never
        /// creates or disposes it.
        /// </summary>
        DevicesCOM itemDevice;

        // Для отслеживания избыточных вызовов
        private bool disposed = false;

        public ATOL_PD2800_EPSON(DevicesCOM itemDevice)
        {
            this.itemDevice = itemDevice;
        }

        /// <summary>
        /// Вывод строки
        /// </summary>
        /// <param name="MessageLine1"></param>
        /// <param name="MessageLine2"></param>
        /// <param name="IsClear"></param>
        public void SendText(string MessageLine1, string MessageLine2, bool IsClear, CancellationToken token)
        {
            if (string.IsNullOrWhiteSpace(MessageLine1)) return;
            // This flag is read from the device and is not set anywhere in this class.
            if (!itemDevice.IsLoadFont) return;

            // BB is the outgoing frame; each send replaces its slices in place so its length stays
            // at 40.
            List<byte> BB = new List<byte>();

            byte[] L1 = new byte[LineLength];
            for (int i = 0; i < L1.Length; i++) L1[i] = 0x20;

            byte[] L2 = new byte[LineLength];
            for (int i = 0; i < L2.Length; i++) L2[i] = 0x20;


            // Code page 866 uses one byte per character, so BL1.Count equals MessageLine1.Length,
            // which the length test below relies on.
            List<byte> BL1 = new List<byte>(System.Text.Encoding.GetEncoding(866).GetBytes(MessageLine1));
            List<byte> BL2 = new List<byte>(System.Text.Encoding.GetEncoding(866).GetBytes(MessageLine2));
            if (BL2.Count > LineLength) BL2.RemoveRange(LineLength, BL2.Count - LineLength);

            // Both control sequences go out before any frame on every call, including the
            // short-text path.
            itemDevice.ExecuteCommand(new byte[] { 12 }, 1);
            itemDevice.ExecuteCommand(new byte[] { 27, 82, 12, 27, 116, 7, 11 }, 7);

            BB.AddRange(L1);
            BB.AddRange(L2);

            var isLine1TooLong = MessageLine1.Length > LineLength;
            if (isLine1TooLong)
            {

                BB.RemoveRange(0, LineLength);
                BB.InsertRange(0, BL1.GetRange(0, LineLength).ToArray());

                // Count of extra bytes, which is the number of scroll steps; a 25-byte line gives
                // 5 steps.
                int TimeSleep = BL1.Count - LineLength;
                // Replacing exactly BL2.Count bytes keeps BB at 40 only if line 2 has at most 20
                // bytes. Line 2 is cut to 20 bytes above, so it always fits.
                BB.RemoveRange(LineLength, BL2.Count);
                BB.InsertRange(LineLength, BL2.ToArray());

                // The unscrolled frame stays up for 500 ms before the first shift.
                itemDevice.ExecuteCommand(BB.ToArray(), BB.Count);
                Thread.Sleep(500);

                int endIndex = 1;
                // Runs until cancellation. For 25 bytes: windows start at offsets 1 to 5, 300 ms
                // each; at endIndex 6 the view resets to offset 0 for 500 ms, endIndex becomes 0
                // and then 1, and the cycle repeats.
                for (;;)
                {
                    // The token is only checked here, so a cancel can take up to one sleep (500
                    // ms) to return.
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }

                    // Past the last window GetRange would run off the end of BL1, so the view
                    // wraps back to the start.
                    if (endIndex > TimeSleep)
                    {
                        BB.RemoveRange(0, LineLength);
                        BB.InsertRange(0, BL1.GetRange(0, LineLength).ToArray());
                        // Set to 0 because the increment below makes the next window start at
                        // offset 1.
                        endIndex = 0;
                        itemDevice.ExecuteCommand(BB.ToArray(), BB.Count);
                        Thread.Sleep(500);
                    }
                    else
                    {
                        BB.RemoveRange(0, LineLength);
                        // The window is always 20 bytes, so endIndex + 20 never exceeds BL1.Count
                        // while endIndex ≤ TimeSleep.
                        BB.InsertRange(0, BL1.GetRange(endIndex, LineLength).ToArray());
                        itemDevice.ExecuteCommand(BB.ToArray(), BB.Count);

                        Thread.Sleep(300);
                    }
                    endIndex++;
                };

            }
            else
            {
                // The short path checks the token once and sends a single frame with no loop.
                if (token.IsCancellationRequested)
                {
                    return;
                }

                // Only the first BL1.Count spaces are replaced; e.g. a 5-byte text fills bytes 0–4
                // and 5–19 stay as spaces.
                BB.RemoveRange(0, BL1.Count);
                BB.InsertRange(0, BL1.ToArray());
                BB.RemoveRange(LineLength, BL2.Count);
                BB.InsertRange(LineLength, BL2.ToArray());

                itemDevice.ExecuteCommand(BB.ToArray(), BB.Count);
            }

        }

        /// <summary>
        /// Загрузить шрифт для покуптаельского диспелея
        /// </summary>
        /// <returns></returns>
        public async Task<bool> LoadFontAsync()
        {

            AppLogs.MessageLog("Загрузка шрифта в дисплей");

            // This sequence is sent as its own command before the glyph table, so the display gets
            // it first.
            itemDevice.ExecuteCommand(new byte[] { 27, 64, 27, 82, 12, 27, 116, 6 },
                3000);

            // The table is sent as a single block, byte for byte, so its order and contents must
            // be kept as they are.
            byte[] font = new byte[]
            {
                27, 38, 1, 128, 255, 5,
                31, 36, 68, 36, 31, 5, //А
                127, 73, 73, 73, 70, 5, //Б
                65, 127, 73, 73, 54, 5, //В
                127, 64, 64, 64, 96, 5, //Г
                7, 122, 66, 126, 3, 5, //Д
                127, 73, 73, 73, 73, 5, //Е
                99, 28, 127, 28, 99, 5, //Ж
                34, 73, 73, 73, 54, 5,  //З
                127, 4, 8, 16, 127, 5, //И
                31, 66, 36, 72, 31, 5, //Й
                127, 8, 20, 34, 65, 5, //К
                1, 2, 124, 64, 127, 5, //Л
                127, 32, 16, 32, 127, 5, //М
                127, 8, 8, 8, 127, 5, //Н
                62, 65, 65, 65, 62, 5, //О
                127, 64, 64, 64, 127, 5,//П
                127, 72, 72, 72, 48, 5,//Р
                62, 65, 65, 65, 34, 5, //С
                64, 64, 127, 64, 64, 5,//Т
                113, 9, 9, 9, 126, 5, //У
                28, 34, 127, 34, 28, 5, //Ф
                99, 20, 8, 20, 99, 5, //Х
                126, 2, 2, 126, 1, 5, //Ц
                112, 8, 8, 8, 127, 5, //Ч
                127, 1, 127, 1, 127, 5, //Ш
                126, 2, 126, 2, 127, 5, //Щ
                64, 127, 9, 9, 6, 5, //Ъ
                127, 9, 6, 0, 127, 5, //Ы
                127, 9, 9, 6, 0, 5, //Ь
                65, 65, 73, 73, 62, 5, //Э
                127, 8, 62, 65, 62, 5, //Ю
                49, 74, 76, 72, 127, 5, //Я
                2, 21, 21, 14, 1, 5, //а
                31, 21, 21, 21, 18, 5, //б
                31, 21, 21, 21, 10, 5, //в
                31, 16, 16, 16, 16, 5, //г
                7, 26, 18, 30, 3, 5, //д
                14, 21, 21, 21, 13, 5, //е
                17, 14, 31, 14, 17, 5, //ж
                10, 17, 17, 21, 10, 5, //з
                31, 2, 4, 8, 31, 5, //и
                31, 66, 68, 72, 31, 5, //й
                31, 4, 10, 17, 0, 5, //к
                1, 2, 28, 16, 31, 5, //л
                31, 8, 4, 8, 31, 5, //м
                31, 4, 4, 4, 31, 5, //н
                14, 17, 17, 17, 14, 5, //о
                31, 16, 16, 16, 31, 1, //п
                0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1,
                0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1,
                0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1,
                0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1,
                0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1,
                0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 5,
                31, 20, 20, 20, 8, 5, //р
                14, 17, 17, 17, 17, 5, //с
                16, 16, 31, 16, 16, 5, //т
                17, 10, 4, 8, 16, 5, //у
                12, 18, 63, 18, 12, 5, //ф
                17, 10, 4, 10, 17, 5, //х
                30, 2, 2, 30, 1, 5, //ц
                28, 4, 4, 31, 0, 5, //ч
                31, 1, 31, 1, 31, 5, //ш
                30, 2, 30, 2, 31, 5, //щ
                16, 31, 5, 5, 2, 5, //ъ
                31, 5, 5, 2, 31, 5, //ы
                31, 5, 5, 2, 0, 5, //ь
                10, 17, 21, 21, 14, 5, //э
                31, 4, 10, 17, 14, 5, //ю
                0, 9, 22, 20, 31, 5, //я
                31, 85, 21, 85, 21, 5, //*
                31, 85, 21, 85, 0, 5, //**
                62, 73, 73, 73, 34, 5, //(C)
                28, 42, 42, 34, 20, 5,
                0, 81, 31, 81, 0, 5, //P
                0, 72, 30, 64, 0, 5, //R
                112, 9, 73, 9, 126, 5, //Ф
                34, 20, 72, 16, 32, 5, //³
                0, 32, 80, 32, 0, 5, //°
                0, 28, 28, 28, 0, 5,
                0, 16, 56, 16, 0, 5,
                4, 2, 4, 8, 16, 5,
                30, 8, 4, 30, 64, 5,
                34, 28, 20, 28, 34, 5,
                62, 62, 62, 62, 62, 1,
                0,
                27, 37, 1, 12
            };

            // The whole table goes out in one ExecuteCommand call, after the sequence sent above.
            itemDevice.ExecuteCommand(font, 10000);

            AppLogs.MessageLog("Загрузка шрифта в дисплей завершена");

            // The result is true whenever ExecuteCommand returns without throwing; the upload is
            // not confirmed by the device.
            return true;
        }

        #region ***** IDisposable Support *****

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Не изменяйте этот код.  Разместите код очистки выше в методе Dispose(bool disposing).
            Dispose(true);
            // Stops the finalizer from calling Dispose(false) again after an explicit dispose.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes a second Dispose call do nothing.
            if (!disposed)
            {
                // Nothing is released here; itemDevice is left for its owner to close.
                if (disposing)
                {
                }

                disposed = true;
            }
        }

        #region *** Код, добавленный для правильной реализации шаблона высвобождаемого класса ***
        /// <summary>
        /// The finalizer only runs Dispose(false), which releases nothing here apart from setting
        /// the flag.
        /// </summary>
        ~ATOL_PD2800_EPSON()
        {
            // Не изменяйте этот код. Разместите код очистки выше в методе Dispose(bool disposing).
            Dispose(false);
        }
        #endregion

        #endregion

    }

}
