/*
 * Encrypts and decrypts UTF-8 strings with one EncryptionKey and tags the ciphertext with an
 * algorithm code prefix. Encrypt always uses DefaultKeyCode and returns the prefix followed by
 * Base64; Decrypt splits the prefix off, picks the algorithm for it and reverses the steps.
 * Algorithm objects are created lazily per prefix, cached in a shared dictionary and all released
 * by Dispose.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Security.Cryptography;

namespace Net.Tortevik.BackupCore.XSerialization
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "_algorithms", Justification = "All algorithms are disposed in Dispose method.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Cryptographic.Standard", "CA5350:Do Not Use Weak Cryptographic Algorithms", Justification = "Obsolete Encryptor class is still supported.")]
    internal class DataProtector : IDataProtector, IDisposable
    {
        /// <summary>
        /// Keyed by prefix including its trailing colon; null until the first GetAlgorithm call and
        /// again after Dispose.
        /// </summary>
        private volatile ConcurrentDictionary<string, SymmetricAlgorithm> _algorithms;

        public const string RijndaelManagedKeyCode = "Rijndael:";
        public const string AesCryptoServiceProviderKeyCode = "AesCrypto:";
        public const string DefaultKeyCode = AesCryptoServiceProviderKeyCode;
        private readonly object _syncRoot;

        public DataProtector(EncryptionKey encryptionKey)
        {
            _syncRoot = new object();
            EncryptionKey = encryptionKey ?? throw new ArgumentNullException(nameof(encryptionKey));
        }

        public EncryptionKey EncryptionKey { get; private set; }

        public string Decrypt(string data)
        {
            // For example "AesCrypto:abcd" yields key code "AesCrypto:" and payload "abcd", while
            // text with no prefix is decrypted with DefaultKeyCode.
            var parsedData = ParseEncryptedString(data);
            var encryptedBytes = Convert.FromBase64String(parsedData.Item2);
            return GetString(Decrypt(parsedData.Item1, encryptedBytes));
        }

        /// <summary>
        /// The key argument is an algorithm code such as RijndaelManagedKeyCode, not key material;
        /// an unknown code makes CreateAlgorithm throw InvalidOperationException.
        /// </summary>
        public byte[] Decrypt(string key, byte[] data)
        {
            using (var decryptor = CreateDecryptor(key))
            {
                return Transform(data, decryptor);
            }
        }

        public string Encrypt(string data)
        {
            var dataBytes = GetBytes(data);
            var encryptedBytes = Encrypt(DefaultKeyCode, dataBytes);
            // The prefix lets Decrypt pick the same algorithm later.
            return DefaultKeyCode + Convert.ToBase64String(encryptedBytes);
        }

        public byte[] Encrypt(string key, byte[] data)
        {
            using (var encryptor = CreateEncryptor(key))
            {
                return Transform(data, encryptor);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Stream is not null.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Stream is returned to other side.")]
        private static byte[] Transform(byte[] data, ICryptoTransform transform)
        {
            byte[] result;
            using (var stream = new MemoryStream())
            {
                using (var cs = new CryptoStream(stream, transform, CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                    // FlushFinalBlock writes the last padded block, so the result must be read
                    // after it or the tail of the output is lost.
                    cs.FlushFinalBlock();
                    result = stream.ToArray();
                }
            }
            return result;
        }

        protected SymmetricAlgorithm GetAlgorithm(string key)
        {
            // Double-checked creation under _syncRoot makes concurrent first calls share one
            // dictionary; GetOrAdd then caches one algorithm per key code.
            if (_algorithms == null)
            {
                lock (_syncRoot)
                {
                    if (_algorithms == null)
                        _algorithms = new ConcurrentDictionary<string, SymmetricAlgorithm>();
                }
            }
            return _algorithms.GetOrAdd(key, CreateAlgorithm);
        }

        private SymmetricAlgorithm CreateAlgorithm(string key)
        {
            switch (key)
            {
                case AesCryptoServiceProviderKeyCode:
                    return new AesCryptoServiceProvider{IV = EncryptionKey.IV, Key = EncryptionKey.Key};
                case RijndaelManagedKeyCode:
                    return new RijndaelManaged { IV = EncryptionKey.IV, Key = EncryptionKey.Key };
                default:
                    throw new InvalidOperationException("Can't create symmetric algorithm for " + key + " key.");
            }
        }

        private ICryptoTransform CreateDecryptor(string key)
        {
            // Key and IV are passed explicitly and match the ones set in CreateAlgorithm.
            return GetAlgorithm(key).CreateDecryptor(EncryptionKey.Key, EncryptionKey.IV);
        }

        private ICryptoTransform CreateEncryptor(string key)
        {
            return GetAlgorithm(key).CreateEncryptor(EncryptionKey.Key, EncryptionKey.IV);
        }

        private static Tuple<string, string> ParseEncryptedString(string data)
        {
            var separatorIndex = data.IndexOf(":", StringComparison.Ordinal);
            // An index of 0 or -1 means there is no usable prefix, so the whole string is treated
            // as Base64 payload under DefaultKeyCode.
            if (separatorIndex > 0)
            {
                // The prefix keeps its colon so it matches the key code constants.
                var result1 = data.Substring(0, separatorIndex + 1);
                var result2 = data.Substring(separatorIndex + 1);
                return new Tuple<string, string>(result1, result2);
            }
            return new Tuple<string, string>(DefaultKeyCode, data);
        }

        public void Dispose()
        {
            // The field is cleared before disposal so later GetAlgorithm calls build a new
            // dictionary instead of reusing disposed algorithms.
            var algorithms = _algorithms;
            _algorithms = null;
            if (algorithms != null)
            {
                foreach (var algorithm in algorithms)
                {
                    algorithm.Value.Dispose();
                }
            }
        }

        private static byte[] GetBytes(string str)
        {
            // UTF-8 is used in both directions, so Encrypt and Decrypt round-trip any string.
            return System.Text.Encoding.UTF8.GetBytes(str);
        }

        private static string GetString(byte[] bytes)
        {
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
    }
}
