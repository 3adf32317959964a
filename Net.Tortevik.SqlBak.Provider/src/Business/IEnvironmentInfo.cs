using System;
using System.IO;
namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Facts of the installed product: names of its service, event log and main program.
    /// </summary>
    public interface IEnvironmentInfo
    {
        ApplicationType ApplicationType { get; }
        string AppName { get; }
        Guid AppGuid { get; }
        string NtServiceName { get; }
        bool IsKeepLogLocal { get; }
        bool IsServiceLocal { get; }
        string MainApplicationFileName { get; }
        string EventLogSource { get; }

        /// <summary>
        /// Folder that holds the service's settings.
        /// </summary>
        string GetSettingsPath();
    }
}
