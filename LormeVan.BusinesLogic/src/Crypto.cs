/*
 * Encrypts a string into Base64 text and decrypts it back, using Rijndael in CBC mode with a key
 * derived by PasswordDeriveBytes from a password, salt, hash name and iteration count. Both
 * methods share the same default parameters, so text encrypted with defaults decrypts with
 * defaults, and any changed argument must be changed identically on both sides. Encrypt lets
 * exceptions propagate, while Decrypt logs any failure and returns an empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Методы шифрования/дешифрования
    /// </summary>
    static public class Crypto
    {        
        /// <summary>
        /// Null or empty input returns "" without encrypting, and Decrypt maps "" back to "", so an
        /// empty value round-trips as empty.
        /// </summary>
        static public string Encrypt(string plainText,
                             string password = "<password>",
                             string salt = "<salt>",
                             string hashAlgorithm = "SHA1",
                             int passwordIterations = 2,
                             string initialVector = "<initial-vector>",
                             int keySize = 256)
        {
            if (string.IsNullOrEmpty(plainText)) return "";

            // The IV bytes are the ASCII bytes of initialVector, and Rijndael's default 128-bit
            // block expects 16 of them in CreateEncryptor.
            byte[] initialVectorBytes = Encoding.ASCII.GetBytes(initialVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(salt);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            PasswordDeriveBytes derivedPassword = new PasswordDeriveBytes(password, saltValueBytes, hashAlgorithm, passwordIterations);
            // keySize is given in bits while GetBytes takes a byte count, so the default 256
            // yields 32 key bytes.
            byte[] keyBytes = derivedPassword.GetBytes(keySize / 8);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            // CBC with the default PKCS7 padding always adds 1 to 16 bytes, e.g. 5 UTF-8 bytes
            // become 16 cipher bytes and 24 Base64 characters.
            symmetricKey.Mode = CipherMode.CBC;
            byte[] cipherTextBytes = null;
            using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initialVectorBytes))
            {
                using (MemoryStream memStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                        // FlushFinalBlock writes the last padded block into memStream; reading the
                        // array before it would drop that block.
                        cryptoStream.FlushFinalBlock();
                        cipherTextBytes = memStream.ToArray();
                        memStream.Close();
                        cryptoStream.Close();
                    }
                }
            }

            symmetricKey.Clear();

            // Base64 makes the binary ciphertext storable as text and is what Decrypt expects as
            // input.
            return Convert.ToBase64String(cipherTextBytes);
        }

        /// <summary>
        /// Reverses Encrypt; the key, salt, hash, iterations, IV and key size must match those used
        /// to encrypt. Null, empty or whitespace-only input returns "".
        /// </summary>
        static public string Decrypt(string cipherText,
                             string password = "<password>",
                             string salt = "<salt>",
                             string hashAlgorithm = "SHA1",
                             int passwordIterations = 2,
                             string initialVector = "<initial-vector>",
                             int keySize = 256)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(cipherText)) return "";

                byte[] initialVectorBytes = Encoding.ASCII.GetBytes(initialVector);
                byte[] saltValueBytes = Encoding.ASCII.GetBytes(salt);
                // Input that is not valid Base64 throws here and ends in the catch below.
                byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
                PasswordDeriveBytes derivedPassword = new PasswordDeriveBytes(password, saltValueBytes, hashAlgorithm, passwordIterations);
                byte[] keyBytes = derivedPassword.GetBytes(keySize / 8);
                RijndaelManaged symmetricKey = new RijndaelManaged();
                symmetricKey.Mode = CipherMode.CBC;
                // The buffer is sized to the ciphertext because removing padding always leaves
                // fewer bytes; byteCount records how many were actually produced.
                byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                int byteCount = 0;
                using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initialVectorBytes))
                {
                    using (MemoryStream memStream = new MemoryStream(cipherTextBytes))
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memStream, decryptor, CryptoStreamMode.Read))
                        {
                            byteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                            memStream.Close();
                            cryptoStream.Close();
                        }
                    }
                }

                symmetricKey.Clear();
                // Only the first byteCount bytes are decoded, so the unused tail of the buffer is
                // ignored.
                return Encoding.UTF8.GetString(plainTextBytes, 0, byteCount);
            }
            catch (Exception E)
            {
                // Every failure, including bad Base64 or a key mismatch that breaks padding, is
                // logged with a message shown and yields String.Empty, which callers cannot tell
                // apart from empty input.
                AppLogs.MessageLog(E, "Ошибка метода дешифровки", ELogStatus.Information, showMessage: true);
                return String.Empty;
            }
        }
    }
}
