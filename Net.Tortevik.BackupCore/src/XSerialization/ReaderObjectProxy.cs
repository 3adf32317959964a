using System;

namespace Net.Tortevik.BackupCore.XSerialization
{
    /// <summary>
    /// Stack frame for the reader: tracks the object being filled, its node name, and its parent
    /// chain.
    /// </summary>
    internal class ReaderObjectProxy
    {
        public object Data { get; set; }

        public string Name { get; set; }

        public ReaderObjectProxy Parent { get; set; }

        /// <summary>
        /// true if this is an item of an array.
        /// </summary>
        public bool IsArrayItem { get; set; }

        /// <summary>
        /// array type if this is an array.
        /// </summary>
        public Type ItemsType { get; set; }

        public bool IsNullable { get; set; }
    }
}
