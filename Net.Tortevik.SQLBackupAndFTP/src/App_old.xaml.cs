/*
 * Application-wide startup and error handling for the WPF client. At startup it sets the Rebex
 * license, hooks command, UI-thread and background-thread errors, and sets the UI language. Every
 * error route tries to report through the service channel (`TraceError`) first. If that call
 * throws, `EmergencyTraceError` hands the message to a separate CLI process instead.
 * `ShowErrorMessage` also shows a message box on the dispatcher thread, and `OpenPage` builds a
 * URI with UTM data and passes it to the ads navigation command.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using NLog;
using Net.Tortevik.PRINORA.Context.Converters;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Tools.Exceptions;
using Net.Tortevik.SQLBackupAndFTP.Form;
using Net.Tortevik.SqlBak.Tools;
using Net.Tortevik.SqlBak.Tools.Encryption;
using PRINORA.Channel.Contract.OperationContract;
using PRINORA.Channel.Contract.Tools;
using Rebex;
using Rebex.Security.Cryptography;

namespace Net.Tortevik.SQLBackupAndFTP;

public partial class App : Application
{
    /// <summary>
    /// Reads the flag once per process: it is set when any command-line argument equals
    /// "-ignoreStatusService", compared without regard to case.
    /// </summary>
    static App()
    {
        AppModel.IgnoreStatusService = Environment.GetCommandLineArgs()
            .Any(s => s.Equals("-ignoreStatusService", StringComparison.InvariantCultureIgnoreCase));
    }

    /// <summary>
    /// When uri is null nothing happens beyond the debug lines; any exception from the conversion
    /// or the navigation command is logged and swallowed.
    /// </summary>
    public static void OpenPage(Uri uri, string utm)
    {
        const string methodName = nameof(OpenPage);
        var logger = Log;
        logger.Debug("{0}. Uri: \"{1}\"; Utm: \"{2}\"", methodName, uri, utm);

        try
        {
            if (uri != null)
            {
                // The converter takes the uri and utm together as a multi-value input; when it
                // yields no Uri, the method stops with a warning.
                var destination = new String2ToUriConverter().Convert([uri, utm], typeof(Uri), null!,
                    Thread.CurrentThread.CurrentUICulture) as Uri;
                if (destination == null)
                {
                    logger.Warn("{0}. Location is empty", methodName);
                    return;
                }

                logger.Debug("{0}. Starting location... Location: \"{1}\"", methodName, destination);
                AppModel.Instance.Ads.RequestNavigateCommand.Execute(destination);
            }
        }
        catch (Exception e)
        {
            logger.Error(e, methodName);
        }

        logger.Debug("{0}. Return", methodName);
    }

    /// <summary>
    /// Shows the error and then sets IsHandled, so the command error counts as dealt with here.
    /// </summary>
    private static void CommandFactoryOnCommandError(object? sender, CommandErrorEventArgs e)
    {
        ShowErrorMessage(e.Error);
        e.IsHandled = true;
    }

    /// <summary>
    /// An AggregateException is expanded into one line per inner exception; any other exception,
    /// including null, is passed whole to GetFullText.
    /// </summary>
    public static void ShowErrorMessage(Exception? exception)
    {
        const string methodName = nameof(ShowErrorMessage);
        var logger = Log;
        logger.Debug("{0}. Exception: {1}", methodName, exception);

        var message = exception is AggregateException aggregateException
            ? string.Join(Environment.NewLine, aggregateException.InnerExceptions.Select(x => x.GetFullText()))
            : exception.GetFullText();

        // Dispatcher.Invoke is synchronous, so the caller waits until the message box is closed
        // before the error is traced; without a current Application no box is shown.
        Current?.Dispatcher.Invoke(DispatcherPriority.Normal,
            new Action<string>(ShowMessageBoxException), message);

        try
        {
            AppModel.Instance.AppController.ChannelHandler
                .RunF(service => service.TraceError(message, exception?.StackTrace));
        }
        catch (Exception e)
        {
            logger.Error(e, "{0}. Can't trace the error", methodName);
            // Reports through the external CLI when the service channel itself fails.
            EmergencyTraceError(message, exception?.StackTrace);
        }

        logger.Debug("{0}. Return", methodName);
    }

    private void App_OnStartup(object? sender, StartupEventArgs e)
    {
        // The license is only set if no key is set yet; the embedded string is decrypted into it,
        // and the Ed25519 algorithm is registered with Rebex at the same time.
        if (string.IsNullOrEmpty(Licensing.Key))
        {
            Licensing.Key = "<ENCRYPTED_REBEX_LICENSE_KEY>".DecryptString(true);
            AsymmetricKeyAlgorithm.Register(Ed25519.Create);
        }

        CommandFactory.CommandError += CommandFactoryOnCommandError;

        // Handle unhandled exceptions from UI thread.
        Dispatcher.UnhandledException += (_, args) =>
        {
            var message = args.Exception.GetFullText();

            var stackTrace = args.Exception.StackTrace;
            try
            {
                AppModel.Instance.AppController.ChannelHandler.RunF(service =>
                    service.TraceError($"Unhandled exception. {message}", stackTrace));
            }
            catch (Exception exception)
            {
                EmergencyTraceError($"Unhandled exception. {message}", stackTrace);
                Log.Error(exception, "{0}. Dispatcher.UnhandledException", "UnhandledException");
            }

            // Marking the exception handled stops WPF from shutting the application down after a
            // UI-thread error.
            args.Handled = true;
        };

        // Handle unhandled exceptions from other threads.
        AppDomain.CurrentDomain.UnhandledException += (_, args) =>
        {
            var exception = args.ExceptionObject as Exception;
            // Falls back to fixed text when the thrown object is not an Exception.
            var message = exception?.Message ?? exception?.ToString() ?? "Unknow error.";

            var stackTrace = exception?.StackTrace;
            try
            {
                AppModel.Instance.AppController.ChannelHandler.RunF(service =>
                    service.TraceError($"Unhandled exception. {message}", stackTrace));
            }
            catch (Exception exception1)
            {
                EmergencyTraceError($"Unhandled exception. {message}", stackTrace);
                Log.Error(exception1, "{0}. AppDomain.CurrentDomain.UnhandledException", "UnhandledException");
            }
        };

        // WPF otherwise formats bound values as en-US; overriding the default Language makes dates
        // and numbers follow the current culture.
        FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
            new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
    }

    /// <summary>
    /// Last-resort reporting with no service channel. It writes the stack trace to a new temp file
    /// named by a GUID, then starts SqlBak.Job.Cli.exe from the entry assembly's folder with that
    /// path and the message. Both steps ignore their own failures, and the process is released at
    /// once, not waited for.
    /// </summary>
    private static void EmergencyTraceError(string message, string? stackTrace)
    {
        var assDir = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location);
        var stackTraceFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        try
        {
            File.WriteAllText(stackTraceFile, stackTrace);
        }
        catch (Exception)
        {
            // ignored
        }

        var argumentsString =
            $"-reportPrinoraError -pathToStackTraceFile {QuoteArgument(stackTraceFile)} -errorMessage {QuoteArgument(message)}";
        var cliPath = Path.Combine(assDir, "SqlBak.Job.Cli.exe");
        try
        {
            using (Process.Start(cliPath, argumentsString)) { }
        }
        catch (Exception)
        {
            // ignored
        }
    }

    /// <summary>
    /// Quotes a value so Windows command-line parsing returns it unchanged. Backslashes before a
    /// quote are doubled and the quote is escaped, so a\"b becomes "a\\\"b". Trailing backslashes
    /// are doubled so they cannot escape the closing quote, so C:\dir\ becomes "C:\dir\\". Null
    /// becomes "".
    /// </summary>
    private static string QuoteArgument(string? value)
    {
        var escaped = Regex.Replace(value ?? string.Empty, @"(\\*)""", @"$1$1\""");
        escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
        return "\"" + escaped + "\"";
    }

    private static void ShowMessageBoxException(string msg)
    {
        var mainWindow = Current?.MainWindow;
        // The active window owns the box if there is one, otherwise the main window; the title
        // always comes from the main window, or is empty.
        var owner = Current?.Windows.Cast<Window>().FirstOrDefault(x => x.IsActive) ?? mainWindow;
        if (owner == null)
        {
            MessageBox.Show(msg, mainWindow?.Title ?? string.Empty, MessageBoxButton.OK,
                MessageBoxImage.Error);
        }
        else
        {
            MessageBox.Show(owner, msg, mainWindow?.Title ?? string.Empty, MessageBoxButton.OK,
                MessageBoxImage.Error);
        }
    }

    /// <summary>
    /// Each access asks NLog for the class logger again instead of caching it.
    /// </summary>
    private static ILogger Log => LogManager.GetCurrentClassLogger();
}
