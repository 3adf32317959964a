namespace Net.Tortevik.PRINORA.Context.Model.Job
{
    /// <summary>Whether a job's editor can be used: a backup job without a usable connection is Disabled.</summary>
    public enum ViewStatus
    {
        Enabled,
        Disabled
    }
}
