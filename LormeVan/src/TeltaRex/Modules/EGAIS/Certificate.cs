/*
 * Plain data holders for a certificate status report. Certificate_v2 groups a version, contour,
 * owner id and licence flag with nested objects for database info and for two certificate kinds,
 * RSA and GOST. Each certificate object holds a type, start and expiry dates, a validity flag and
 * an issuer. None of the classes contain logic.
 */
using System;
using System.CodeDom;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class DatabaseInfo
    {
        public string CreateDate { get; set; }
        public string OwnerId { get; set; }
    }

    public class RSAInfo
    {
        public string CertType { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime ExpireDate { get; set; }

        /// <summary>
        /// The validity flag is kept as text, not as a bool, so callers compare string values.
        /// </summary>
        public string IsValid { get; set; }

        public string Issuer { get; set; }
    }

    public class GOSTInfo
    {
        public string CertType { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime ExpireDate { get; set; }

        public string IsValid { get; set; }

        public string Issuer { get; set; }
    }

    public class Certificate_v2
    {
        public string Version { get; set; }
        public string Contour { get; set; }
        /// <summary>
        /// RsaError and CheckInfo are typed as object, so any value, or null, can be stored in
        /// them.
        /// </summary>
        public object RsaError { get; set; }
        public object CheckInfo { get; set; }
        public string OwnerId { get; set; }
        public DatabaseInfo Db { get; set; }
        public RSAInfo Rsa { get; set; }
        public GOSTInfo Gost { get; set; }
        public bool License { get; set; }
    }
}
