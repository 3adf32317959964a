/*
 * Carries the outcome of a finished configuration run to EndImport handlers: a success flag and,
 * on failure, the error text.
 */
using System;

namespace Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base.Events {
    public class EndImportRoutedEventArgs : EventArgs{
        public EndImportRoutedEventArgs(bool isSuccess, string errorMessage, int? jobId) {
            IsSuccess = isSuccess;
            ErrorMessage = errorMessage;
            JobId = jobId;
        }

        public bool IsSuccess { get; }

        public string ErrorMessage { get; }

        /// <summary>
        /// Null in every raise shown here.
        /// </summary>
        public int? JobId { get;  }
    }
}
