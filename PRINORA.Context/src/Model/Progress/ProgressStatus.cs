namespace Net.Tortevik.PRINORA.Context.Model.Progress
{
    /// <summary>Where a long operation (a restore, a request to a server) stands.</summary>
    public enum ProgressStatus
    {
        NONE,
        INITIALIZED,
        RUNNING,
        SUCCESS,
        FAILED,
        CANCELLED,
        /// <summary>It ended, whatever the result.</summary>
        Finished
    }
}
