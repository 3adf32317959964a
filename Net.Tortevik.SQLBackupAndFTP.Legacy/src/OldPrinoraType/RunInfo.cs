/*
 * Holds a job's schedule settings: whether it runs, on which days and at what start time, and
 * per-kind enable flags and intervals for full, differential and transaction-log backups. It also
 * holds retention settings for old differential and log backups. Each setting maps to one XML
 * attribute, except RunOnDaysOfWeek, which is a child list of DayOfWeek elements and stays null
 * when not set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType
{
    public class RunInfo
    {
        [XmlAttribute("Enable")]
        public bool Enabled { get; set; }

        [XmlAttribute("UseService")]
        public bool UseService { get; set; }

        [XmlAttribute("DateTime")]
        public DateTime DateTime { get; set; }

        [XmlAttribute("SchedulerAccount")]
        public string SchedulerAccount { get; set; }

        [XmlArray("RunOnDaysOfWeek")]
        [XmlDataType(typeof(ObservableCollection<DayOfWeek>))]
        [XmlArrayItem("DayOfWeek", Type = typeof(DayOfWeek))]
        public ICollection<DayOfWeek> RunOnDaysOfWeek { get; set; }

        [XmlAttribute("FullBackupEnabled")]
        public bool FullBackupEnabled { get; set; }

        [XmlAttribute("FullBackupInterval")]
        public int FullBackupInterval { get; set; }
        
        [XmlAttribute("DiffBackupEnabled")]
        public bool DiffBackupEnabled { get; set; }
        
        [XmlAttribute("DiffBackupInterval")]
        public int DiffBackupInterval { get; set; }
        
        /// <summary>
        /// The attribute names here use Log while the properties use Trans. Renaming a property
        /// does not affect stored files, but changing the attribute string stops existing values
        /// from being read.
        /// </summary>
        [XmlAttribute("LogBackupEnabled")]
        public bool TransBackupEnabled { get; set; }
        
        [XmlAttribute("LogBackupInterval")]
        public int TransBackupInterval { get; set; }

        [XmlAttribute("AutoDeleteOldDiffLog")]
        public bool AutoDeleteOld { get; set; }

        [XmlAttribute("OldDiffLogKeepMonths")]
        public int OldDiffLogKeepMonths { get; set; }

        [XmlAttribute("OldDiffLogKeepDays")]
        public int OldDiffLogKeepDays { get; set; }

        [XmlAttribute("BackupInterval")]
        public int BackupInterval { get; set; }
    }
}
