// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Net.Tortevik.BackupCore.XSerialization
{
    /// <summary>
    /// Provides infromation about one PropertyProtector key.
    /// </summary>
    public class PropertyProtectorKeyInfo
    {
        /// <summary>
        /// Gets or sets the prefix.
        /// </summary>
        /// <value>The prefix.</value>
        public string Prefix { get; set; }
        /// <summary>
        /// Gets or sets the iv.
        /// </summary>
        /// <value>The iv.</value>
        public byte[] IV { get; set; }
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public byte[] Key { get; set; }
    }
}
