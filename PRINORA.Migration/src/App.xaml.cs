/*
 * Reads the command line once at startup into static properties that the rest of the program
 * reads. It shuts the application down when none of the four command flags carries a value. Each
 * flag is matched exactly and takes the next argument as its value, so arguments come in
 * flag/value pairs such as "-migrate C:\Data -clearOld true -isSilent true".
 */
using System;
using System.Linq;
using System.Windows;
using Net.Tortevik.PRINORA.Context.Model;
// ReSharper disable PossibleNullReferenceException

namespace PRINORA.Migration
{
    public partial class App : Application
    {
        private void App_OnStartup(object sender, StartupEventArgs e)
        {
            IsSilent = GetArg(e.Args, IsSilentArg, false);
            ConfigurationExportPath = GetArg(e.Args, ExportConfgurationAgr);
            ConfigurationImportPath = GetArg(e.Args, ImportConfgurationAgr);
            JobXPath = GetArg(e.Args, ImportAgr);
            ProgramDataPath = GetArg(e.Args, MigrateAgr);
            string clearOption = GetArg(e.Args, ClearOldSettingsArg);
            // Only the text "true", in any letter case, turns deletion on; a missing flag, a
            // missing value or any other text leaves it false.
            DeletaOldProgrammDataFolder = bool.TryParse(clearOption, out var clearOld) && clearOld;

            // The -isSilent and -clearOld flags alone are not a command: at least one of the four
            // path flags needs a non-empty value, otherwise the application is shut down.
            if (string.IsNullOrEmpty(JobXPath) && string.IsNullOrEmpty(ProgramDataPath) && string.IsNullOrEmpty(ConfigurationExportPath) && string.IsNullOrEmpty(ConfigurationImportPath))
            {
                if (!IsSilent)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        MessageBox.Show("The application command is not spcified. Use -import / -migrate / -importConfguration  / -exportConfguration paramter.",
                            string.Empty, MessageBoxButton.OK, MessageBoxImage.Hand);
                        Current.Shutdown();
                    }));
                }
                Current.Shutdown();
            }
        }

        /// <summary>
        /// Returns the argument after the first exact, case-sensitive match of the flag. For
        /// {"-import", "a.jobx"} the result is "a.jobx". When the flag is absent or is the last
        /// argument the result is an empty string, never null. A following flag is taken as the
        /// value, so "-import -isSilent" yields "-isSilent".
        /// </summary>
        private static string GetArg(string[] args, string arg)
        {
            string result;
            if (args.Contains(arg))
            {
                int index  = args.ToList().IndexOf(arg);
                result = args.Length > index + 1 ? args[index + 1] : string.Empty;
            }
            else
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Falls back to defaultValue when the value is missing or not a boolean, so "-isSilent"
        /// with nothing after it gives false here.
        /// </summary>
        private static bool GetArg(string[] args, string arg, bool defaultValue)
        {
            string inputResult = GetArg(args, arg);
            if (!bool.TryParse(inputResult, out var outputResult))
            {
                outputResult = defaultValue;
            }

            return outputResult;
        }

        public static string JobXPath { get; private set; }
        public static string ConfigurationExportPath { get; private set; }
        public static string ConfigurationImportPath { get; private set; }

        public static string ProgramDataPath { get; private set; }
        const string MigrateAgr = "-migrate";
        const string ImportAgr = "-import";
        const string ImportConfgurationAgr = "-importConfguration";
        const string ExportConfgurationAgr = "-exportConfguration";
        const string ClearOldSettingsArg = "-clearOld";
        const string IsSilentArg = "-isSilent";

        public static bool IsSilent { get; private set; }

        public static bool DeletaOldProgrammDataFolder { get; private set; }
        /// <summary>
        /// Какое количество сообщений выведено.
        /// </summary>
        public static int MessageBoxes { get; set; }
    }
}
