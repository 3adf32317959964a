/*
 * Converts between text and strings of hex digits, two per byte, using ASCII in both directions.
 */
using System;
using System.Linq;
using System.Text;

namespace LormeVan.DeviceManager
{
    public class HexadecimalEncoding
    {
        public static string ToHexString(string str)
        {
            var sb = new StringBuilder();

            // The ASCII encoder turns characters outside ASCII into '?', so such text does not
            // round-trip.
            var bytes = Encoding.ASCII.GetBytes(str);
            foreach (var t in bytes)
            {
                sb.Append(t.ToString("X2"));
            }

            return sb.ToString();
        }

        public static string FromHexString(string hexString)
        {
            // An odd-length input drops its last digit, and a pair that is not hex makes
            // Convert.ToByte throw FormatException.
            var bytes = new byte[hexString.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }

            return Encoding.ASCII.GetString(bytes); // returns: "Hello world" for "48656C6C6F20776F726C64"
        }
    }
}
