using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Net.Tortevik.SqlBak.Tools
{
    /// <summary>Passwords between SecureString (the password boxes) and string (the models).</summary>
    public static class SecureStringExt
    {
        public static string ToPlainString(this SecureString value)
        {
            if (value == null)
            {
                return null;
            }

            var pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }

        public static SecureString ToSecureString(this string value)
        {
            var result = new SecureString();
            foreach (var c in value ?? string.Empty)
            {
                result.AppendChar(c);
            }

            result.MakeReadOnly();
            return result;
        }
    }
}
