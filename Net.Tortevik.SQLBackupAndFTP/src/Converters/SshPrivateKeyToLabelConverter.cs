/*
 * Converts a base64-encoded SSH private key, given as a string or a SecureString, into a one-line
 * label of algorithm, key size, fingerprint and optional comment. Empty input gives null, and any
 * parse failure gives an error text instead.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Rebex.Net;
using Net.Tortevik.SqlBak.Tools;
using System.Security;
namespace Net.Tortevik.SQLBackupAndFTP.Converters
{
  public class SshPrivateKeyToLabelConverter : IValueConverter
  {
    #region Implementation of IValueConverter

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var data = (value as string) ?? (value as SecureString)?.ToPlainString();
      if (string.IsNullOrEmpty(data))
        return null;
      try
      {
        return KeyToString(new SshPrivateKey(System.Convert.FromBase64String(data), null));
      }
      catch(Exception e)
      {
        // Any failure, such as bad base64 or a key Rebex cannot load, becomes a visible label
        // rather than a binding error.
        return "Error: "+e.Message;
      }
    }

    /// <summary>
    /// Converts key to string representation
    /// </summary>
    public static string KeyToString(SshPublicKey key)
    {
      // Fingerprint bytes become lowercase two-digit hex joined by colons, so bytes 0x0A and 0xFF
      // give 0a:ff.
      var fingerprint = String.Join(":", key.Fingerprint.ToArray().Select(p => p.ToString("x2")));
      return !string.IsNullOrEmpty(key.Comment)
        ? string.Format("{0} {1} {2} ({3})", key.KeyAlgorithmId, key.KeySize, fingerprint, key.Comment)
        : string.Format("{0} {1} {2}", key.KeyAlgorithmId, key.KeySize, fingerprint);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }

    #endregion
  }
}
