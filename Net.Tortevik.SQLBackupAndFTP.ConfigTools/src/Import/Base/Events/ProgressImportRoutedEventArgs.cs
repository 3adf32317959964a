/*
 * Carries one progress step to ProgressImport handlers: a percentage on the 0 to 100 scale the
 * callers use (1, 33, 66, 90) and the stage reached.
 */
using System;
using Net.Tortevik.PRINORA.Context.Legacy;

namespace Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base.Events {
    public class ProgressImportRoutedEventArgs : EventArgs {
        public ProgressImportRoutedEventArgs(double percentOfProgress, ImportStatus statusImport) {
            PercentOfProgress = percentOfProgress;
            StatusImport = statusImport;
        }

        public double PercentOfProgress { get;  }
        public ImportStatus StatusImport { get;  }
    }
}
