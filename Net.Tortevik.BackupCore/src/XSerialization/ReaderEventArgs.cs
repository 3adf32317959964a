using System;
using System.Xml;

namespace Net.Tortevik.BackupCore.XSerialization
{
    /// <summary>
    /// Event args for external elements reader.
    /// </summary>
    public class ReaderEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Raises when a new read request invoked.
        /// </summary>
        /// <param name="reader"></param>
        public ReaderEventArgs(XmlReader reader)
        {
            Reader = reader;
        }

        /// <summary>
        /// Sets by user.
        /// </summary>
        public T Result { get; set; }

        /// <summary>
        /// Element to read.
        /// </summary>
        public XmlReader Reader { get; private set; }
    }
}
