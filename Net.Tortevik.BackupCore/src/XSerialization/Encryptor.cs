/*
 * Static helpers that encrypt and decrypt UTF-8 strings with RijndaelManaged using the fixed
 * static Key and Iv arrays, carrying the result as plain Base64 with no algorithm prefix. Protect
 * and Unprotect convert between text, bytes and Base64 and call the private Encrypt and Decrypt,
 * which run a CryptoStream over a MemoryStream. Empty input passes through unchanged at every
 * step.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Net.Tortevik.BackupCore.XSerialization
{
    [Obsolete("Use DataProtector class", true)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypesShouldBeSealed", Justification = "Used by extensions.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Cryptographic.Standard", "CA5350:Do Not Use Weak Cryptographic Algorithms", Justification = "Weak cryptographic algorith is preserved for backward compatibility.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Cryptographic.Standard", "CA5401:Do Not Use CreateEncryptor With Non-Default IV", Justification = "Weak cryptographic algorith is preserved for backward compatibility.")]
    internal static class Encryptor
    {
        /// <summary>
        /// Both arrays are read by every call and are never written after initialization.
        /// </summary>
        private static readonly byte[] Key = new byte[24];
        private static readonly byte[] Iv = new byte[16];

        public static string Protect(string text)
        {
            // Example: an empty string gives empty bytes, which Encrypt returns as is, so Protect
            // returns an empty string.
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(text)));
        }

        public static string Unprotect(string text)
        {
            // The input must be Base64 text; any other text makes FromBase64String throw
            // FormatException.
            var bytes = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(Decrypt(bytes));
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "All objects are disposed.")]
        private static byte[] Encrypt1(byte[] input)
        {
            if (input.Length == 0)
                return input;

            MemoryStream ms = null;
            RijndaelManaged alg = null;
            ICryptoTransform ict = null;

            try
            {
                ms = new MemoryStream();
                alg = new RijndaelManaged { Key = Key, IV = Iv };
                ict = alg.CreateEncryptor();

                var cs = new CryptoStream(ms, ict, CryptoStreamMode.Write);
                cs.Write(input, 0, input.Length);
                cs.FlushFinalBlock();

                return ms.ToArray();
            }
            finally
            {
                if (alg != null)
                    alg.Clear();

                if (ict != null)
                    ict.Dispose();

                if (ms != null)
                    ms.Close();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "All objects are disposed.")]
        private static byte[] Encrypt(byte[] input)
        {
            // Returning early skips creating a cipher, so empty data stays empty instead of
            // becoming one padded block.
            if (input.Length == 0)
                return input;

            // The usings dispose in reverse order: the CryptoStream first, then the transform, the
            // algorithm and the stream. ms.ToArray is evaluated before any of them is disposed.
            using (var ms = new MemoryStream())
            using (var alg = new RijndaelManaged {Key = Key, IV = Iv})
            using (var ict = alg.CreateEncryptor())
            using (var cs = new CryptoStream(ms, ict, CryptoStreamMode.Write))
            {
                cs.Write(input, 0, input.Length);
                // FlushFinalBlock adds the final padding block before the bytes are copied out.
                cs.FlushFinalBlock();

                return ms.ToArray();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "All objects are disposed.")]
        private static byte[] Decrypt1(byte[] input)
        {
            if (input.Length == 0)
                return input;

            MemoryStream ms = null;
            RijndaelManaged alg = null;
            ICryptoTransform ict = null;
            try
            {
                ms = new MemoryStream();
                alg = new RijndaelManaged { Key = Key, IV = Iv };
                ict = alg.CreateDecryptor();

                var cs = new CryptoStream(ms, ict, CryptoStreamMode.Write);
                cs.Write(input, 0, input.Length);
                cs.FlushFinalBlock();

                return ms.ToArray();
            }
            finally
            {
                if (alg != null)
                    alg.Clear();

                if (ict != null)
                    ict.Dispose();

                if (ms != null)
                    ms.Close();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "All objects are disposed.")]
        private static byte[] Decrypt(byte[] input)
        {
            // Empty input mirrors Encrypt: no cipher is run, so Unprotect of an empty string gives
            // an empty string.
            if (input.Length == 0)
                return input;

            using (var ms = new MemoryStream())
            using (var alg = new RijndaelManaged {Key = Key, IV = Iv})
            using (var ict = alg.CreateDecryptor())
            using (var cs = new CryptoStream(ms, ict, CryptoStreamMode.Write))
            {
                cs.Write(input, 0, input.Length);
                cs.FlushFinalBlock();

                return ms.ToArray();
            }
        }
    }
}
