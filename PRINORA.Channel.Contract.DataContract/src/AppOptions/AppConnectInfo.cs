/*
 * Command-line options for connecting or setting up the application. Each property lists one long
 * name, passed with true for the equals-symbol flag, and shorter aliases passed with false.
 * Defaults are declared only for service start type, the index flag, the force flag and the
 * action. SetupMode, ServerName, IsNew, IsUpdateLicense, LicenseKey and SecretKey have no declared
 * default.
 */
#region << Using >>

using PRINORA.Channel.Contract.Cli;

#endregion

namespace PRINORA.Channel.Contract.DataContract.AppOptions
{
    public class AppConnectInfo
    {
        /// <summary>
        /// The secret-key names are public constants so they can be referenced outside this class.
        /// Attribute arguments accept const values, so the attributes below can use them.
        /// </summary>
        public const string SecrekKeyFullArgName = "--secret-key";
        public const string SecrekKeyShortArgName = "-sk";
        public const string SecrekKeyArgName = "-secretKey";

        #region Public properties

        [CliArgument(SecrekKeyFullArgName, true)]
        [CliArgument(SecrekKeyShortArgName, false)]
        [CliArgument(SecrekKeyArgName, false)]
        public string SecretKey { get; set; }

        [CliArgument("--service-start-type", true)]
        [CliArgument("-st", false)]
        [CliArgument("-serviceStartType", false)]
        [CliDefault("auto")]
        public string ServiceStartType { get; set; }

        [CliArgument("--mode", true)]
        [CliArgument("-m", false)]
        [CliArgument("-mode", false)]
        public SetupMode SetupMode { get; set; }

        [CliArgument("--server-name", true)]
        [CliArgument("-sn", false)]
        [CliArgument("-computerName", false)]
        public string ServerName { get; set; }

        [CliArgument("--allow-add-index-to-name", true)]
        [CliArgument("-ai", false)]
        [CliArgument("-allowAddIndexToName", false)]
        [CliDefault(false)]
        public bool IsAllowAddIndexToName { get; set; }
        
        [CliArgument("--force", true)]
        [CliArgument("-f", false)]
        [CliArgument("-forceRegistration", false)]
        [CliDefault(false)]
        public bool IsForceRegistration { get; set; }

        [CliArgument("--action", true)]
        [CliArgument("-a", false)]
        [CliArgument("-action", false)]
        [CliDefault(SetupAction.Install)]
        public SetupAction SetupAction { get; set; }

        [CliArgument("--new", true)]
        [CliArgument("-n", false)]
        public bool IsNew { get; set; }

        /// <summary>
        /// Two long names map to this flag, each with the equals-symbol flag set. Either spelling
        /// sets the same property.
        /// </summary>
        [CliArgument("--update-license", true)]
        [CliArgument("--set-license", true)]
        [CliArgument("-ul", false)]
        [CliArgument("-sl", false)]
        public bool IsUpdateLicense { get; set; }

        [CliArgument("--license-key", true)]
        [CliArgument("-lk", false)]
        public string LicenseKey { get; set; }

        #endregion Public properties
    }
}
