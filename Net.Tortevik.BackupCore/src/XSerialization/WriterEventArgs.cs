using System;
using System.Xml;

namespace Net.Tortevik.BackupCore.XSerialization
{
    /// <summary>
    /// Event args for external elements writer.
    /// </summary>
    public class WriterEventArgs : EventArgs
    {
        /// <summary>
        /// Raises when a new write request invoked.
        /// </summary>
        /// <param name="writer"></param>
        public WriterEventArgs(XmlWriter writer)
        {
            Writer = writer;
        }

        /// <summary>
        /// Instance to write.
        /// </summary>
        public object Element { get; internal set; }

        /// <summary>
        /// Element to write.
        /// </summary>
        public XmlWriter Writer { get; private set; }
    }
}
