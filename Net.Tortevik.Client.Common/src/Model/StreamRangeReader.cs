using System;
using System.IO;

namespace Net.Tortevik.Client.Common.Model
{
    /// <summary>
    /// Reads one range of a stream that several readers may share; onRead gets the position in
    /// the range and each block read. A null range is the whole stream.
    /// </summary>
    public class StreamRangeReader : Stream
    {
        protected readonly Stream _stream;
        protected readonly DataRange _range;
        protected readonly Action<long, byte[], int, int> _onRead;
        protected long _position;

        public StreamRangeReader(Stream stream, DataRange range, Action<long, byte[], int, int> onRead = null)
        {
            _stream = stream ?? throw new ArgumentNullException(nameof(stream));
            _range = range ?? new DataRange(stream);
            _onRead = onRead;
        }

        protected long AbsolutePosition => _range.From + _position;

        public override bool CanRead => true;

        public override bool CanSeek => true;

        public override bool CanWrite => false;

        public override long Length => _range.Length;

        public override long Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int result = 0;
            if (_position < _range.Length)
            {
                lock (_stream)
                {
                    _stream.Position = AbsolutePosition;
                    result = _stream.Read(buffer, offset, (int)Math.Min(count, _range.Length - _position));
                }
            }

            if (result > 0)
            {
                _onRead?.Invoke(_position, buffer, offset, result);
            }
            _position += result;
            return result;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin: _position = offset; break;
                case SeekOrigin.Current: _position += offset; break;
                case SeekOrigin.End: _position = Length + offset; break;
            }
            return _position;
        }

        public override void Flush()
        {
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
}
