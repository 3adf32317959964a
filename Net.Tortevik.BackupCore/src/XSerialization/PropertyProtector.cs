/*
 * Holds one property value in plain and stored form and converts between them. Setting Value
 * stores it, with the chosen prefix and encrypted by the matching data protector, when
 * EncryptProtectedProperties is on. Setting EncryptedValue drops the cached plain value, so the
 * Value getter decrypts it lazily on the next read. Protectors live in a lazily built dictionary
 * keyed by prefix, seeded with one master-key protector, and are disposed by Dispose.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace Net.Tortevik.BackupCore.XSerialization
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Dispose method included.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "_dataProtectors", Justification = "Please check Dispose method.")]
    internal sealed class PropertyProtector : IDisposable
    {
        private string _encryptedValue;
        private string _value;
        internal const string MasterProtectedPrefix = "PRINORACode:";
        private volatile ConcurrentDictionary<string, IDataProtector> _dataProtectors;
        private readonly object _syncRoot;

        public PropertyProtector(bool encryptProtectedProperties, string defaultProtectedPrefix)
        {
            _syncRoot = new object();
            EncryptProtectedProperties = encryptProtectedProperties;
            DefaultProtectedPrefix = defaultProtectedPrefix;
        }

        public string EncryptedValue
        {
            get { return _encryptedValue; }
            set
            {
                _encryptedValue = value;
                // Clearing the cache forces the next Value read to re-derive it; the Value setter
                // relies on this too, since it ends by assigning EncryptedValue.
                _value = null;
            }
        }

        public bool EncryptProtectedProperties { get; set; }

        public string Value
        {
            get
            {
                if (_value == null && _encryptedValue != null)
                {
                    var data = EncryptedValue;
                    var separatorIndex = data.IndexOf(':');
                    if (separatorIndex > 0)
                    {
                        // For example, MasterProtectedPrefix + "AesCrypto:abcd" splits into the
                        // master prefix and the content "AesCrypto:abcd", which the master
                        // protector decrypts using its own algorithm prefix.
                        var keyCode = data.Substring(0, separatorIndex + 1);
                        var content = data.Substring(separatorIndex + 1);
                        IDataProtector dataProtector;
                        // A prefix with no registered protector, or text without a colon, is
                        // returned unchanged as the plain value.
                        if (DataProtectors.TryGetValue(keyCode, out dataProtector))
                            _value = dataProtector.Decrypt(content);
                        else
                            _value = data;
                    }
                    else
                        _value = data;
                }
                return _value;
            }
            set
            {
                _value = value;
                if (EncryptProtectedProperties)
                {
                    // Null or empty values are stored as they are and never encrypted.
                    if (string.IsNullOrEmpty(_value))
                    {
                        EncryptedValue = _value;
                        return;
                    }

                    var keyCode = DefaultProtectedPrefix;
                    if (string.IsNullOrEmpty(keyCode))
                        keyCode = MasterProtectedPrefix;
                    
                    if (!string.IsNullOrEmpty(keyCode))
                    {
                        IDataProtector dataProtector;
                        // The lookup uses the prefix exactly as configured, and the colon is added
                        // only afterwards, so dictionary keys must match DefaultProtectedPrefix as
                        // written; an unregistered prefix stores the value unencrypted.
                        if (DataProtectors.TryGetValue(keyCode, out dataProtector))
                        {
                            if (!keyCode.EndsWith(":"))
                                keyCode += ":";
                            EncryptedValue = keyCode + dataProtector.Encrypt(_value);
                        }
                        else 
                            EncryptedValue = _value;
                    }
                    else
                        EncryptedValue = _value;
                }
                else
                    EncryptedValue = _value;
            }
        }

        public string DefaultProtectedPrefix { get; internal set; }

        internal ConcurrentDictionary<string, IDataProtector> DataProtectors
        {
            get
            {
                if (_dataProtectors == null)
                {
                    lock (_syncRoot)
                    {
                        if (_dataProtectors == null)
                        {
                            var dataProtectors = new ConcurrentDictionary<string, IDataProtector>();

                            var masterKey = EncryptionKey.MasterKey;
                            // Only the master prefix is seeded here; any other prefix must be
                            // added to the dictionary before it is used.
                            dataProtectors.TryAdd(MasterProtectedPrefix, new DataProtector(new EncryptionKey(masterKey.IV, masterKey.Key)));

                            _dataProtectors = dataProtectors;
                        }
                    }
                }
                return _dataProtectors;
            }
        }

        public void Dispose()
        {
            if (_dataProtectors != null)
            {
                // Values are copied before Clear so each protector is disposed once; the emptied
                // dictionary stays in place, so later decryption finds no protector.
                var dps = _dataProtectors.Values.ToArray();
                _dataProtectors.Clear();
                foreach (var dp in dps)
                {
                    if (dp != null)
                        dp.Dispose();
                }
            }
        }
    }
}
