/*
 * Converts between plain text and Base64 through UTF-8 bytes, so Base64Decode(Base64Encode(s))
 * returns s.
 */
using System;
using System.Text;

namespace LormeVan.DeviceManager
{
    public class StringBase64
    {
        public static string Base64Decode(string base64EncodedData)
        {
            // Input that is not valid Base64 throws FormatException.
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }
    }
}
