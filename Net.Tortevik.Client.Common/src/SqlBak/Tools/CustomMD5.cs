using System.Security.Cryptography;

namespace Net.Tortevik.SqlBak.Tools.Security
{
    /// <summary>
    /// MD5 used to check transferred files.
    /// </summary>
    public static class CustomMD5
    {
        public static MD5 Create()
        {
            return MD5.Create();
        }
    }
}
