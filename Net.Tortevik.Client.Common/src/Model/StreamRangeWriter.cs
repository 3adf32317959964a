using System;
using System.IO;

namespace Net.Tortevik.Client.Common.Model
{
    /// <summary>
    /// Writes into a stream that several writers may share, from startPosition on; onWrite gets
    /// the position in the stream and each block written. With a null stream only onWrite sees the
    /// data.
    /// </summary>
    public class StreamRangeWriter : Stream
    {
        private readonly Stream _stream;
        private readonly long _startPosition;
        private readonly Action<long, byte[], int, int> _onWrite;
        private long _position;

        public StreamRangeWriter(Stream stream, long startPosition, Action<long, byte[], int, int> onWrite = null)
        {
            _stream = stream;
            _startPosition = startPosition;
            _onWrite = onWrite;
        }

        public override bool CanRead => false;

        public override bool CanSeek => false;

        public override bool CanWrite => true;

        public override long Length => _position;

        public override long Position
        {
            get { return _position; }
            set { throw new NotSupportedException(); }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            var absolutePosition = _startPosition + _position;
            if (_stream != null)
            {
                lock (_stream)
                {
                    _stream.Position = absolutePosition;
                    _stream.Write(buffer, offset, count);
                }
            }

            _onWrite?.Invoke(absolutePosition, buffer, offset, count);
            _position += count;
        }

        public override void Flush()
        {
            if (_stream != null)
            {
                lock (_stream)
                {
                    _stream.Flush();
                }
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
