using System.IO;

namespace Net.Tortevik.Client.Common.Model
{
    /// <summary>
    /// A range of bytes; both ends are inclusive, as in the HTTP Range header.
    /// </summary>
    public class DataRange
    {
        public DataRange(long from, long to)
        {
            From = from;
            To = to;
        }

        /// <summary>
        /// The whole stream.
        /// </summary>
        public DataRange(Stream stream)
            : this(0, stream.Length - 1)
        {
        }

        public long From { get; }

        public long To { get; }

        public long Length => To - From + 1;

        public DataRange Clone()
        {
            return new DataRange(From, To);
        }

        public override string ToString()
        {
            return $"{From}-{To}";
        }
    }
}
