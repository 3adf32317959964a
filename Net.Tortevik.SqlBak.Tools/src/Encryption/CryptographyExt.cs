using System;
using Net.Tortevik.BackupCore.XSerialization;

namespace Net.Tortevik.SqlBak.Tools.Encryption
{
    /// <summary>
    /// String encryption with the master key of BackupCore's DataProtector.
    /// </summary>
    public static class CryptographyExt
    {
        /// <summary>
        /// Encrypts <paramref name="value"/>; when it fails, throws if <paramref name="throwOnError"/> is set,
        /// otherwise returns null.
        /// </summary>
        public static string EncryptString(string value, bool throwOnError)
        {
            try
            {
                return ProtectorUtils.EncryptWithMasterKey(value);
            }
            catch (Exception)
            {
                if (throwOnError)
                {
                    throw;
                }

                return null;
            }
        }

        /// <summary>
        /// Decrypts what <see cref="EncryptString"/> made; when it fails, throws if <paramref name="throwOnError"/>
        /// is set, otherwise returns null.
        /// </summary>
        public static string DecryptString(this string value, bool throwOnError)
        {
            try
            {
                return ProtectorUtils.DecryptWithMasterKey(value);
            }
            catch (Exception)
            {
                if (throwOnError)
                {
                    throw;
                }

                return null;
            }
        }
    }
}
