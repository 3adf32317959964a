/*
 * Defines the shared shape of a saved backup job, mapped to XML through XmlSerializer attributes;
 * SqlJobInfo and MySqlJobInfo derive from it and add only their own server element. Scalar
 * settings map to attributes, while lists and nested settings such as folders, zip, schedule,
 * e-mail and destinations map to child elements handled by the other classes in this namespace. No
 * property has an initializer, so every list and nested object stays null until it is assigned or
 * read from XML, and callers must check for null before use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination;
using BackupType = PRINORA.Channel.Contract.DataContract.BackupType;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType
{
    public abstract class BaseJobInfo
    {
        #region Properties

        [XmlAttribute("JobID")]
        public Guid JobId { get; set; }

        
        [XmlAttribute("AllNonSystemDb")]
        public bool AllNonSystemDb { get; set; }

        [XmlArray("ExcludeDatabases")]
        [XmlArrayItem("Database")]
        public List<string> ExcludeDatabases { get; set; }

        // setters and getters for xml serialization
        [XmlElement("FoldersBackupInfo")]
        [XmlDataType(typeof(FoldersBackupInfo))]
        public FoldersBackupInfo FoldersBackupInfo { get; set; }

        /// <summary>
        /// Stored as a child element named BackupToSubFolders rather than an attribute, so the XML
        /// name differs from the property name.
        /// </summary>
        [XmlElement("BackupToSubFolders")]
        public bool IsBackupToSubFolders { get; set; }

        [XmlArray("Databases")]
        [XmlArrayItem("Database")]
        public List<string> Databases { get; set; }

        [XmlAttribute("TempFolder")]
        public string TempFolder { get; set; }

        [XmlAttribute("DbTimeout")]
        public int DbTimeout { get; set; }

        [XmlElement("BackupOptions")]
        [XmlDataType(typeof(BackupOptions))]
        public BackupOptions BackupOption { get; set; }

        [XmlArray("Folders")]
        [XmlArrayItem("Folder", Type=typeof(BackupFolder))]
        public List<BackupFolder> Folders { get; set; }

        /// <summary>
        /// Declared as Collection&lt;BackupType&gt; but paired with an XmlDataType marker naming
        /// ObservableCollection&lt;BackupType&gt;; the items are the BackupType enum from the
        /// PRINORA contract.
        /// </summary>
        [XmlArray("FoldersBackupType")]
        [XmlDataType(typeof(ObservableCollection<BackupType>))]
        [XmlArrayItem("BackupType", Type = typeof(BackupType))]
        public Collection<BackupType> FoldersBackupType { get; set; }

        [XmlElement("Zip")]
        [XmlDataType(typeof(ZipInfo))]
        public ZipInfo Zip { get; set; }

        [XmlElement("SqlScripting")]
        public SqlScripting Scripting { get; set; }

        [XmlElement("ScriptBefore")]
        public string ScriptBefore { get; set; }

        [XmlElement("ScriptAfter")]
        public string ScriptAfter { get; set; }

        [XmlElement("Run")]
        [XmlDataType(typeof(RunInfo))]
        public RunInfo Run { get; set; }

        [XmlElement("Email")]
        [XmlDataType(typeof(EmailInfo))]
        public EmailInfo Email { get; set; }

        /// <summary>
        /// Items are typed only by the IDestinationConfiguration interface, so the collection can
        /// hold any class that implements it.
        /// </summary>
        [XmlArray("Destinations")]
        [XmlDataType(typeof(ObservableCollection<IDestinationConfiguration>))]
        [XmlArrayItem("Destination", Type = typeof(IDestinationConfiguration))]
        public Collection<IDestinationConfiguration> Destinations { get; set; }
        #endregion
    }
}
