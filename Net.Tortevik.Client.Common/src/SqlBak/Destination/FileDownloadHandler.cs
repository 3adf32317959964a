using System;

namespace Net.Tortevik.SqlBak.Destination.Core
{
    /// <summary>
    /// Receives a downloaded file chunk by chunk with the position of each chunk; an empty chunk
    /// marks the end of the file.
    /// </summary>
    public class FileDownloadHandler
    {
        private readonly Action<long, byte[]> _writeChunk;

        public FileDownloadHandler(Action<long, byte[]> writeChunk)
        {
            _writeChunk = writeChunk ?? throw new ArgumentNullException(nameof(writeChunk));
        }

        public void WriteChunk(long position, byte[] chunk)
        {
            _writeChunk(position, chunk);
        }
    }
}
