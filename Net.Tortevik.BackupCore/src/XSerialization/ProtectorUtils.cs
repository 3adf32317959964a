/*
 * Encrypts and decrypts strings with the shared master key, creating and disposing a DataProtector
 * for each call so no algorithm objects outlive it.
 */
namespace Net.Tortevik.BackupCore.XSerialization
{
    /// <summary>
    /// Protector utilities class.
    /// </summary>
    public static class ProtectorUtils
    {
        /// <summary>
        /// Encrypts the data with master key.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>System.String.</returns>
        public static string EncryptWithMasterKey(string data)
        {
            using (var dp = new DataProtector(EncryptionKey.MasterKey))
            {
                // The result is DefaultKeyCode followed by Base64, which DecryptWithMasterKey and
                // the encrypted EncryptionKey constructor can read.
                return dp.Encrypt(data);
            }
        }

        /// <summary>
        /// Decrypts data that <see cref="EncryptWithMasterKey"/> encrypted.
        /// </summary>
        public static string DecryptWithMasterKey(string data)
        {
            using (var dp = new DataProtector(EncryptionKey.MasterKey))
            {
                return dp.Decrypt(data);
            }
        }
    }
}
