namespace Net.Tortevik.PRINORA.Context.Resources {
    /// <summary>
    /// Texts of the desktop program that the tools show (Resource.resx beside this file).
    /// </summary>
    public class Resource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Net.Tortevik.PRINORA.Context.Resources.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Ui_FileNotFoundMessage {
            get {
                return ResourceManager.GetString("Ui_FileNotFoundMessage", resourceCulture);
            }
        }

        public static string Ui_MigrationBeforeProtocolError {
            get {
                return ResourceManager.GetString("Ui_MigrationBeforeProtocolError", resourceCulture);
            }
        }

        public static string Ui_MigrationAfterProtocolError {
            get {
                return ResourceManager.GetString("Ui_MigrationAfterProtocolError", resourceCulture);
            }
        }

        public static string UI_ExportСonfigurationLabel {
            get {
                return ResourceManager.GetString("UI_ExportСonfigurationLabel", resourceCulture);
            }
        }

        public static string Exc_NoSqlConnectionMessage {
            get {
                return ResourceManager.GetString("Exc_NoSqlConnectionMessage", resourceCulture);
            }
        }

        public static string UI_ConnectionDeleteRequestText2 {
            get {
                return ResourceManager.GetString("UI_ConnectionDeleteRequestText2", resourceCulture);
            }
        }

        public static string Ui_ActivatingLicenseLabel {
            get {
                return ResourceManager.GetString("Ui_ActivatingLicenseLabel", resourceCulture);
            }
        }

        public static string Ui_AllFilesFilter {
            get {
                return ResourceManager.GetString("Ui_AllFilesFilter", resourceCulture);
            }
        }

        public static string Ui_ApplicationLocalSettingsLoadError2 {
            get {
                return ResourceManager.GetString("Ui_ApplicationLocalSettingsLoadError2", resourceCulture);
            }
        }

        public static string Ui_ConnectionCommandLineExampleTitle {
            get {
                return ResourceManager.GetString("Ui_ConnectionCommandLineExampleTitle", resourceCulture);
            }
        }

        public static string Ui_ConnectionSuccessfulMessage {
            get {
                return ResourceManager.GetString("Ui_ConnectionSuccessfulMessage", resourceCulture);
            }
        }

        public static string Ui_DatabaseConnectionLabel {
            get {
                return ResourceManager.GetString("Ui_DatabaseConnectionLabel", resourceCulture);
            }
        }

        public static string Ui_DeleteDestinationConfirmationText1 {
            get {
                return ResourceManager.GetString("Ui_DeleteDestinationConfirmationText1", resourceCulture);
            }
        }

        public static string Ui_DeleteJobConfirmation1 {
            get {
                return ResourceManager.GetString("Ui_DeleteJobConfirmation1", resourceCulture);
            }
        }

        public static string Ui_DestinationDisabledByLicenseInfo3 {
            get {
                return ResourceManager.GetString("Ui_DestinationDisabledByLicenseInfo3", resourceCulture);
            }
        }

        public static string Ui_DestinationDisabledBySingleLicenseInfo3 {
            get {
                return ResourceManager.GetString("Ui_DestinationDisabledBySingleLicenseInfo3", resourceCulture);
            }
        }

        public static string Ui_DirectoryNotFound {
            get {
                return ResourceManager.GetString("Ui_DirectoryNotFound", resourceCulture);
            }
        }

        public static string Ui_Enum_FtpProtocol_Sftp {
            get {
                return ResourceManager.GetString("Ui_Enum_FtpProtocol_Sftp", resourceCulture);
            }
        }

        public static string Ui_Enum_LicenseType_Free {
            get {
                return ResourceManager.GetString("Ui_Enum_LicenseType_Free", resourceCulture);
            }
        }

        public static string Ui_ExportAbortedError {
            get {
                return ResourceManager.GetString("Ui_ExportAbortedError", resourceCulture);
            }
        }

        public static string Ui_FileTooLargeErrorMessage1 {
            get {
                return ResourceManager.GetString("Ui_FileTooLargeErrorMessage1", resourceCulture);
            }
        }

        public static string Ui_FolderBackupLabel {
            get {
                return ResourceManager.GetString("Ui_FolderBackupLabel", resourceCulture);
            }
        }

        public static string Ui_FolderBackupRemoveConfirmationText {
            get {
                return ResourceManager.GetString("Ui_FolderBackupRemoveConfirmationText", resourceCulture);
            }
        }

        public static string Ui_ImportAbortedError {
            get {
                return ResourceManager.GetString("Ui_ImportAbortedError", resourceCulture);
            }
        }

        public static string Ui_JobItemNotFoundErrorMessage {
            get {
                return ResourceManager.GetString("Ui_JobItemNotFoundErrorMessage", resourceCulture);
            }
        }

        public static string Ui_JobNotFoundErrorMessage {
            get {
                return ResourceManager.GetString("Ui_JobNotFoundErrorMessage", resourceCulture);
            }
        }

        public static string Ui_JobSettingsIsNullErrorMessage {
            get {
                return ResourceManager.GetString("Ui_JobSettingsIsNullErrorMessage", resourceCulture);
            }
        }

        public static string Ui_LoadingLabel {
            get {
                return ResourceManager.GetString("Ui_LoadingLabel", resourceCulture);
            }
        }

        public static string Ui_LogOnAsLabel {
            get {
                return ResourceManager.GetString("Ui_LogOnAsLabel", resourceCulture);
            }
        }

        public static string Ui_NotExistPrinoraMigrationMessage {
            get {
                return ResourceManager.GetString("Ui_NotExistPrinoraMigrationMessage", resourceCulture);
            }
        }

        public static string Ui_PostgresqlChangeDatabaseContext {
            get {
                return ResourceManager.GetString("Ui_PostgresqlChangeDatabaseContext", resourceCulture);
            }
        }

        public static string Ui_RemoveLicenseKeyConfirmation1 {
            get {
                return ResourceManager.GetString("Ui_RemoveLicenseKeyConfirmation1", resourceCulture);
            }
        }

        public static string Ui_RemovingLicenseLabel {
            get {
                return ResourceManager.GetString("Ui_RemovingLicenseLabel", resourceCulture);
            }
        }

        public static string Ui_RestoreDatabaseConfirmation4 {
            get {
                return ResourceManager.GetString("Ui_RestoreDatabaseConfirmation4", resourceCulture);
            }
        }

        public static string Ui_RestoreFolderConfirmation3 {
            get {
                return ResourceManager.GetString("Ui_RestoreFolderConfirmation3", resourceCulture);
            }
        }

        public static string Ui_RestoreFolderToLabel {
            get {
                return ResourceManager.GetString("Ui_RestoreFolderToLabel", resourceCulture);
            }
        }

        public static string Ui_SavingLabel {
            get {
                return ResourceManager.GetString("Ui_SavingLabel", resourceCulture);
            }
        }

        public static string Ui_ScheduleBackupJobLabel {
            get {
                return ResourceManager.GetString("Ui_ScheduleBackupJobLabel", resourceCulture);
            }
        }

        public static string Ui_SendLogToDevelopers {
            get {
                return ResourceManager.GetString("Ui_SendLogToDevelopers", resourceCulture);
            }
        }

        public static string Ui_SharepointEmptyEndPointMessage {
            get {
                return ResourceManager.GetString("Ui_SharepointEmptyEndPointMessage", resourceCulture);
            }
        }

        public static string Ui_SqlScriptAfterHint {
            get {
                return ResourceManager.GetString("Ui_SqlScriptAfterHint", resourceCulture);
            }
        }

        public static string Ui_SqlScriptAfterHintWithoutSqlVar {
            get {
                return ResourceManager.GetString("Ui_SqlScriptAfterHintWithoutSqlVar", resourceCulture);
            }
        }

        public static string Ui_SqlScriptHint {
            get {
                return ResourceManager.GetString("Ui_SqlScriptHint", resourceCulture);
            }
        }

        public static string Ui_SqlScriptHintWithoutSqlVar {
            get {
                return ResourceManager.GetString("Ui_SqlScriptHintWithoutSqlVar", resourceCulture);
            }
        }

        public static string Ui_SqlTestFailedMessage2 {
            get {
                return ResourceManager.GetString("Ui_SqlTestFailedMessage2", resourceCulture);
            }
        }

        public static string Ui_SqlTestSuccessfullyMessage1 {
            get {
                return ResourceManager.GetString("Ui_SqlTestSuccessfullyMessage1", resourceCulture);
            }
        }

        public static string Ui_StartEmptyDbListErrorMessage {
            get {
                return ResourceManager.GetString("Ui_StartEmptyDbListErrorMessage", resourceCulture);
            }
        }

        public static string Ui_StartEmptyDestinationAndDestinationListErrorMessage {
            get {
                return ResourceManager.GetString("Ui_StartEmptyDestinationAndDestinationListErrorMessage", resourceCulture);
            }
        }

        public static string Ui_StartEmptyDestinationListErrorMessage {
            get {
                return ResourceManager.GetString("Ui_StartEmptyDestinationListErrorMessage", resourceCulture);
            }
        }

        public static string Ui_StartFullBackupSimpleLabel {
            get {
                return ResourceManager.GetString("Ui_StartFullBackupSimpleLabel", resourceCulture);
            }
        }

        public static string Ui_SuccessLabel {
            get {
                return ResourceManager.GetString("Ui_SuccessLabel", resourceCulture);
            }
        }

        public static string Ui_TemporaryFolderLabel {
            get {
                return ResourceManager.GetString("Ui_TemporaryFolderLabel", resourceCulture);
            }
        }

        public static string Ui_TestConnectionProgressBarHeader {
            get {
                return ResourceManager.GetString("Ui_TestConnectionProgressBarHeader", resourceCulture);
            }
        }

        public static string Ui_TestDestinationLabel {
            get {
                return ResourceManager.GetString("Ui_TestDestinationLabel", resourceCulture);
            }
        }

        public static string Ui_TestFailedMessage1 {
            get {
                return ResourceManager.GetString("Ui_TestFailedMessage1", resourceCulture);
            }
        }

        public static string Ui_TestSuccessMessage1 {
            get {
                return ResourceManager.GetString("Ui_TestSuccessMessage1", resourceCulture);
            }
        }

        public static string Ui_UpdateLicenseInfoLabel {
            get {
                return ResourceManager.GetString("Ui_UpdateLicenseInfoLabel", resourceCulture);
            }
        }

        public static string Ui_UpdateNowCommandLabel {
            get {
                return ResourceManager.GetString("Ui_UpdateNowCommandLabel", resourceCulture);
            }
        }

        public static string Ui_UpgradeByReasonMessage1 {
            get {
                return ResourceManager.GetString("Ui_UpgradeByReasonMessage1", resourceCulture);
            }
        }

        public static string Ui_ValidatingLicenseLabel {
            get {
                return ResourceManager.GetString("Ui_ValidatingLicenseLabel", resourceCulture);
            }
        }
    }
}
