/*
 * Contract for a configuration run that reports stages through ProgressImport and its outcome
 * through EndImport.
 */
using System;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base.Events;

namespace Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base {
    public interface IImporter {
        string PathOfFile { get; }
        event EventHandler<EndImportRoutedEventArgs> EndImport;
        event EventHandler<ProgressImportRoutedEventArgs> ProgressImport;

        /// <summary>
        /// The default of true applies only when the call goes through an IImporter reference,
        /// because C# takes a default from the declared type of the reference.
        /// </summary>
        void Import(bool deleteOld = true);
    }
}
