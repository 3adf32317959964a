namespace Net.Tortevik.PRINORA.Context.Model.Tools.Service
{
    /// <summary>
    /// State of the backup service as the desktop side sees it.
    /// </summary>
    public enum ServiceStatus
    {
        Unknown,
        /// <summary>The service is not running.</summary>
        Stopped,
        /// <summary>The service manager reports the service running, but it does not answer yet.</summary>
        Started,
        /// <summary>The service answers over the channel.</summary>
        Running
    }
}
