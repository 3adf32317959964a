/*
 * Locates the bin folder of the newest MySQL or PostgreSQL installation recorded under
 * HKEY_LOCAL_MACHINE. GetDbmsBinPath picks a registry root and a subkey prefix for the server type
 * and enumerates the matching installation subkeys. From each one it reads a version and a base
 * directory, and it keeps a map from the parsed version to that directory plus "bin". Four private
 * helpers translate ServerType into registry names and throw InvalidOperationException for any
 * other type. Missing keys or values yield null, while unexpected exceptions are logged and
 * rethrown.
 */
using System;
using System.Linq;
using System.IO;
using NLog;
using Tortevik.SqlServerMeta;
using Microsoft.Win32;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Connection.Ext
{
    internal static class ConnectionExt
    {

        public const string BinFolderName = "bin";
        /// <summary>
        /// The WOW6432Node segment makes MySQL entries come from the 32-bit registry area. The
        /// PostgreSQL path below has no such segment.
        /// </summary>
        public const string MyInstallationsRegisrtyPath = @"SOFTWARE\WOW6432Node\MySQL AB";
        public const string MyInstallationRegistryKeyStart = "MySQL Server";
        public const string MyVersionRegistryValue = "Version";
        public const string MyBaseDirectoryRegistryValue = "Location";

        public const string PgInstallationsRegisrtyPath = @"SOFTWARE\PostgreSQL\Installations";
        public const string PgInstallationRegistryKeyStart = "postgresql-";
        public const string PgVersionRegistryValue = "CLT_Version";
        public const string PgBaseDirectoryRegistryValue = "Base Directory";

        /// <summary>
        /// Returns null when the root key is absent, when no subkey starts with the prefix
        /// (case-insensitively), or when no subkey has both a parsable version and a location.
        /// Example: subkeys postgresql-x64-12 with CLT_Version 12.4 and postgresql-x64-15 with 15.2
        /// yield the Base Directory of the second, plus \bin.
        /// </summary>
        public static string GetDbmsBinPath(ServerType serverType)
        {
            Log.Debug("{0}. ServerType: \"{1}\"", nameof(GetDbmsBinPath), serverType);
            try
            {
                string installationsRegisrtyPath = GetInstallationsRegisrtyPath(serverType);
                // Opened read-only and disposed by the using block. Each installation subkey below
                // is opened and disposed in turn inside it.
                using (var installationRootRegistryKey = Registry.LocalMachine.OpenSubKey(installationsRegisrtyPath))
                {
                    if (installationRootRegistryKey == null)
                    {
                        Log.Debug("{0}. Registry key not found. Key: \"{1}\"", nameof(GetDbmsBinPath), installationsRegisrtyPath);
                        return null;
                    }


                    string installationRegistryKeyStart = GetInstallationRegistryKeyStart(serverType);

                    string[] installationRegistrykeyNames = installationRootRegistryKey.GetSubKeyNames()
                        .Where(x => x.StartsWith(installationRegistryKeyStart, StringComparison.InvariantCultureIgnoreCase))
                        .ToArray();
                    if (installationRegistrykeyNames.Length == 0)
                    {
                        Log.Debug("{0}. Installations not found", nameof(GetDbmsBinPath));
                        return null;
                    }


                    string versionRegistryValue = GetVersionRegistryValue(serverType);
                    string installationLocationRegistryValue = GetInstallationLocationRegistryValue(serverType);
                    // Keyed by parsed version. When two installations report an equal version, the
                    // one enumerated last wins, because the indexer overwrites the earlier entry.
                    var versionBinFolderMap = new System.Collections.Generic.Dictionary<Version, string>(installationRegistrykeyNames.Length);
                    foreach (var installationRegistrykeyName in installationRegistrykeyNames)
                    {
                        Log.Debug("{0}. Checking the installation item. Key: \"{1}\"", nameof(GetDbmsBinPath), installationRegistrykeyName);
                        using (RegistryKey installationRegistryKey = installationRootRegistryKey.OpenSubKey(installationRegistrykeyName))
                        {
                            if (installationRegistryKey == null)
                            {
                                Log.Warn("{0}. The installation item is null. Key: \"{1}\"", nameof(GetDbmsBinPath), installationRegistrykeyName);
                                continue;
                            }

                            // A value stored as a non-string registry type becomes null through
                            // the as-cast and is skipped like a missing value.
                            string version = installationRegistryKey.GetValue(versionRegistryValue) as string;
                            if (string.IsNullOrEmpty(version))
                            {
                                Log.Warn("{0}. String version of installation not found. Key: \"{1}\"", nameof(GetDbmsBinPath), versionRegistryValue);
                                continue;
                            }

                            Version parsedVersion;
                            try
                            {
                                // Version.Parse needs at least major.minor, so a bare "12" throws.
                                // The failure is logged and turned into null, so one malformed
                                // installation does not stop the scan of the rest.
                                parsedVersion = Version.Parse(version);
                            }
                            catch (Exception error)
                            {
                                Log.Error(error, "{0}. Can not parse string version of installation. Key: \"{1}\"; Value: \"{2}\"", nameof(GetDbmsBinPath), installationRegistryKey, version);
                                parsedVersion = null;
                            }

                            if (parsedVersion == null)
                            {
                                continue;
                            }

                            string location = installationRegistryKey.GetValue(installationLocationRegistryValue) as string;
                            if (string.IsNullOrEmpty(location))
                            {
                                Log.Warn("{0}. Base directory registry value not found. Key: \"{1}\"; Value: \"{2}\"", nameof(GetDbmsBinPath), installationRegistrykeyName, installationLocationRegistryValue);
                                continue;
                            }

                            string binFolder = Path.Combine(location, BinFolderName);
                            Log.Debug("{0}. Found PostreSQL installation. Version: \"{1}\"; BinFolder: \"{2}\"", nameof(GetDbmsBinPath), parsedVersion, binFolder);
                            versionBinFolderMap[parsedVersion] = binFolder;
                        }
                    }

                    // Version compares component by component, so 10.0 ranks above 9.6, where
                    // string order would pick 9.6. An empty map gives null.
                    return versionBinFolderMap.OrderByDescending(x => x.Key).Select(x => x.Value).FirstOrDefault();
                }
            }
            catch (Exception error)
            {
                Log.Error(error, nameof(GetDbmsBinPath));
                // Exceptions outside the per-item handling, such as denied registry access or an
                // unsupported server type from the helpers, are logged here and rethrown to the
                // caller.
                throw;
            }
        }

        /// <summary>
        /// Each of these four helpers maps only MySqlServer and PostgreSql. Any other value throws,
        /// and GetDbmsBinPath logs and rethrows it.
        /// </summary>
        private static string GetInstallationsRegisrtyPath(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.MySqlServer:
                    return MyInstallationsRegisrtyPath;

                case ServerType.PostgreSql:
                    return PgInstallationsRegisrtyPath;

                default:
                    throw new InvalidOperationException($"Server type is not supported: {serverType}");
            }
        }

        private static string GetInstallationRegistryKeyStart(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.MySqlServer:
                    return MyInstallationRegistryKeyStart;

                case ServerType.PostgreSql:
                    return PgInstallationRegistryKeyStart;

                default:
                    throw new InvalidOperationException($"Server type is not supported: {serverType}");
            }
        }

        private static string GetVersionRegistryValue(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.MySqlServer:
                    return MyVersionRegistryValue;

                case ServerType.PostgreSql:
                    return PgVersionRegistryValue;

                default:
                    throw new InvalidOperationException($"Server type is not supported: {serverType}");
            }
        }

        private static string GetInstallationLocationRegistryValue(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.MySqlServer:
                    return MyBaseDirectoryRegistryValue;

                case ServerType.PostgreSql:
                    return PgBaseDirectoryRegistryValue;

                default:
                    throw new InvalidOperationException($"Server type is not supported: {serverType}");
            }
        }

        #region Log

        /// <summary>
        /// Fetched from LogManager on each use rather than cached in a field. The logger is named
        /// after this class.
        /// </summary>
        private static Logger Log => LogManager.GetCurrentClassLogger();

        #endregion
    }
}
