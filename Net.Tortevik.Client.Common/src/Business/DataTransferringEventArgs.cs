using System;

namespace Net.Tortevik.Client.Common.Business
{
    /// <summary>
    /// Progress of an upload or download: bytes done so far out of the whole length.
    /// </summary>
    public class DataTransferringEventArgs : EventArgs
    {
        public DataTransferringEventArgs(long position, long length)
        {
            Position = position;
            Length = length;
        }

        public long Position { get; }

        public long Length { get; }
    }
}
