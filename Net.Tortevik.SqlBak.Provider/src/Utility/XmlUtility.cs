using System.Security;

namespace Net.Tortevik.SqlBak.Provider.Utility
{
    public static class XmlUtility
    {
        /// <summary>
        /// Escapes the XML special characters of <paramref name="value"/>.
        /// </summary>
        public static string EncodeString(string value)
        {
            return SecurityElement.Escape(value);
        }
    }
}
