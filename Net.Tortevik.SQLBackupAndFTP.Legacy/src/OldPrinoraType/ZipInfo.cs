/*
 * Holds a job's compression and archive-encryption settings, each as an XML attribute. The stored
 * password lives in EncryptedPassword, and the read-only Password property derives the plain text
 * from it on every read without caching it.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using PRINORA.Channel.Contract.DataContract.JobInfo.Compression;
using ArchiveMethod = PRINORA.Channel.Contract.DataContract.JobInfo.Compression.CompressionMethod;
using ArchivePriority = PRINORA.Channel.Contract.DataContract.JobInfo.Compression.CompressionPriority;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType
{
    // The old contract's namespace, not Net.Tortevik.PRINORA.
    using PRINORA = global::PRINORA;

    public class ZipInfo
    {
        [XmlIgnore]
        public string Password
        {
            // Returns an empty string for a null or empty stored value and for any failure, such
            // as text that is not valid Base64, because the catch swallows every exception.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(EncryptedPassword))
                    {
                        var bytes = Convert.FromBase64String(EncryptedPassword);

                        for (int i = 0; i < bytes.Length; i++)
                        {
                            // Each decoded byte is XORed with 123 before UTF-8 decoding, so a byte
                            // of 65 becomes 58. XOR with the same constant undoes itself, so the
                            // stored form is the UTF-8 bytes XORed with 123 and then
                            // Base64-encoded.
                            bytes[i] = (byte)(bytes[i] ^ 123);
                        }
                        return Encoding.UTF8.GetString(bytes);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        [XmlAttribute("Password")] 
        public string EncryptedPassword { get; set; }
        
        [XmlAttribute("CompressLevel")]
        public CompressionLevel CompressLevel { get; set; }

        [XmlAttribute("EncryptMethod")]
        public PRINORA.Channel.Contract.Job.Config.EncryptionMethod EncryptMethod { get; set; }

        [XmlAttribute("EncryptStrength")]
        public int EncryptStrength { get; set; }

        [XmlAttribute("Method")]
        public ArchiveMethod Method { get; set; }

        [XmlAttribute("Engine")]
        public ArchiveEngine Engine { get; set; }

        [XmlAttribute("Priority")]
        public ArchivePriority Priority { get; set; }

        [XmlAttribute("CommandLineOptions")]
        public string CommandLineOptions { get; set; }

        [XmlAttribute("ZipToTemp")]
        public bool ZipToTemp { get; set; }
    }
}
