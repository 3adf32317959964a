/*
 * Writes two lines of text to a POS Center PCP220 customer display over a DevicesCOM port. Each
 * call sends two fixed command sequences, then a single 40-byte frame: 20 bytes for the first line
 * and 20 for the second, padded with byte 32, with the second line cut to 20 bytes. A first line
 * longer than 20 characters scrolls: the whole frame is resent with a moving 20-byte window, in a
 * loop that ends only when the CancellationToken is cancelled, so the call blocks until then.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace LormeVan.DeviceManager
{
    public class PosCenterPCP220 : IDisposable
    {
        private const int LineLength = 20;
        private DevicesCOM itemDevice;

        public PosCenterPCP220(DevicesCOM itemDevice)
        {
            this.itemDevice = itemDevice;
        }

        public void SendText(string MessageLine1, string MessageLine2, bool IsClear, CancellationToken token)
        {
            if (string.IsNullOrWhiteSpace(MessageLine1))
            {
                return;
            }

            List<byte> list = new List<byte>();

            // Both buffers start as 20 copies of byte 32; text overwrites their start, so every
            // frame stays exactly 40 bytes.
            byte[] byteLine1 = new byte[LineLength];
            for (int i = 0; i < byteLine1.Length; i++)
            {
                byteLine1[i] = byte.Parse("32");
            }
            byte[] byteLine2 = new byte[LineLength];
            for (int i = 0; i < byteLine2.Length; i++)
            {
                byteLine2[i] = byte.Parse("32");
            }
            // Code page 866 is single-byte, so the byte counts here match the character counts
            // used in the length checks.
            var messageLine1 = new List<byte>(Encoding.GetEncoding(866).GetBytes(MessageLine1));
            var messageLine2 = new List<byte>(Encoding.GetEncoding(866).GetBytes(MessageLine2));
            // The second line is cut to 20 bytes and never scrolls.
            if (messageLine2.Count > LineLength) messageLine2.RemoveRange(LineLength, messageLine2.Count - LineLength);


            // These two commands go out on every call before any cancellation check, so even a
            // cancelled call sends them.
            itemDevice.ExecuteCommand(new byte[] { 12 }, 1);
            itemDevice.ExecuteCommand(new byte[] { byte.Parse("27"), byte.Parse("64"), byte.Parse("12") }, 3);

            list.AddRange(byteLine1);
            list.AddRange(byteLine2);

            if (MessageLine1.Length > LineLength)
            {
                list.RemoveRange(0, LineLength);
                list.InsertRange(0, messageLine1.GetRange(0, LineLength).ToArray());

                // The last scroll offset. For example, a 25-character line gives 5,
                // showing windows starting at offsets 1 through 5 before wrapping back to 0.
                int length = messageLine1.Count - LineLength;

                list.RemoveRange(LineLength, messageLine2.Count);
                list.InsertRange(LineLength, messageLine2.ToArray());

                itemDevice.ExecuteCommand(list.ToArray(), list.Count);
                // The first window stays visible for 500 ms before scrolling starts.
                Thread.Sleep(500);

                int j = 1;
                // There is no exit other than cancellation, so SendText blocks for as long as the
                // text scrolls.
                while (true)
                {
                    if (token.IsCancellationRequested)
                    {
                        break;
                    }

                    // After the last offset the text wraps back to the start and pauses longer (500
                    // ms versus 300 ms per step).
                    if (j > length)
                    {
                        list.RemoveRange(0, LineLength);
                        list.InsertRange(0, messageLine1.GetRange(0, LineLength).ToArray());
                        j = 0;

                        itemDevice.ExecuteCommand(list.ToArray(), list.Count);
                        Thread.Sleep(500);
                    }
                    else
                    {
                        list.RemoveRange(0, LineLength);
                        list.InsertRange(0, messageLine1.GetRange(j, LineLength).ToArray());
                        itemDevice.ExecuteCommand(list.ToArray(), list.Count);
                        Thread.Sleep(300);
                    }
                    j++;
                }
                return;
            }

            if (token.IsCancellationRequested)
            {
                return;
            }

            list.RemoveRange(0, messageLine1.Count);
            list.InsertRange(0, messageLine1.ToArray());

            list.RemoveRange(LineLength, messageLine2.Count);
            list.InsertRange(LineLength, messageLine2.ToArray());

            itemDevice.ExecuteCommand(list.ToArray(), list.Count);
        }


        #region IDisposable
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }

        ~PosCenterPCP220()
        {
            Dispose(false);
        }
        #endregion
    }
}
