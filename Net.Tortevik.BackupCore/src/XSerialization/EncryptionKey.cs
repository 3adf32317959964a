/*
 * Holds an IV and key pair, built either from arrays or from Base64 text whose first IvLength
 * bytes are the IV and the rest the key; that text may first be decrypted with the master key.
 * MasterKey lazily builds one shared instance from the static arrays.
 */
using System;

namespace Net.Tortevik.BackupCore.XSerialization
{
    internal class EncryptionKey
    {
        internal const byte IvLength = 16; //AES - 16, RijndaelManaged - 32

        private static readonly byte[] MasterKeyValue = new byte[24];
        private static readonly byte[] MasterIvValue = new byte[16];

        private static volatile EncryptionKey _masterKey;
        private static readonly object SyncRoot = new object();

        public EncryptionKey(byte[] iv, byte[] key)
        {
            IV = iv;
            Key = key;
        }

        public EncryptionKey(string data, bool isEncrypted)
        {
            if (isEncrypted)
            {
                // The encrypted form is decrypted with a DataProtector over MasterKey, so it may
                // carry an algorithm prefix.
                using (var dp = new DataProtector(MasterKey))
                {
                    data = dp.Decrypt(data);
                }
            }
            var bytes = Convert.FromBase64String(data);
            var iv = new byte[IvLength];
            Array.Copy(bytes, iv, IvLength);
            IV = iv;
            // For example, 48 decoded bytes give a 16-byte IV and a 32-byte key; fewer than
            // IvLength bytes make Array.Copy throw.
            var key = new byte[bytes.Length - iv.Length];

            Array.Copy(bytes, IvLength, key, 0, key.Length);
            Key = key;
        }

        public EncryptionKey(string data)
            : this(data, false)
        {
        }

        public byte[] IV { get; private set; }

        public byte[] Key { get; private set; }

        internal static EncryptionKey MasterKey
        {
            get
            {
                if (_masterKey == null)
                {
                    // Double-checked locking on a volatile field creates the instance once across
                    // threads.
                    lock (SyncRoot)
                    {
                        if (_masterKey == null)
                            _masterKey = new EncryptionKey(MasterIvValue, MasterKeyValue);
                    }
                }
                return _masterKey;
            }
        }
    }
}
