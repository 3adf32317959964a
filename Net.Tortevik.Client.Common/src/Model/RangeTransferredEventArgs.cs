using System;

namespace Net.Tortevik.Client.Common.Model
{
    /// <summary>
    /// A block of a range has gone through: the range bounds, the block's position and its bytes.
    /// </summary>
    public class RangeTransferredEventArgs : EventArgs
    {
        public RangeTransferredEventArgs(long from, long to, long position, byte[] buffer, int bufferOffset, int bufferCount)
        {
            From = from;
            To = to;
            Position = position;
            Buffer = buffer;
            BufferOffset = bufferOffset;
            BufferCount = bufferCount;
        }

        public long From { get; }

        public long To { get; }

        public long Position { get; }

        public byte[] Buffer { get; }

        public int BufferOffset { get; }

        public int BufferCount { get; }
    }
}
