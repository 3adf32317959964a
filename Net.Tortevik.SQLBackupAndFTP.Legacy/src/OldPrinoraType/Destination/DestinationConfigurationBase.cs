/*
 * Settings shared by every legacy destination, mapped from XML: the target path as the Path
 * attribute, a Guid from the Id attribute, and a KeepInfo child element whose type is declared for
 * the XSerialization layer.
 */
using System;
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination
{
    public abstract class DestinationConfigurationBase : IDestinationConfiguration
    {
        /// <summary>
        ///     Gets or sets destination folder.
        /// </summary>
        [XmlAttribute("Path")]
        public string Path { get; set; }

        [XmlAttribute("Id")]
        public Guid DestinationId { get; set; }

        [XmlElement("KeepInfo")]
        [XmlDataType(typeof(BackupKeepInfo))]
        public BackupKeepInfo KeepInfo { get; set; }
    }
}
