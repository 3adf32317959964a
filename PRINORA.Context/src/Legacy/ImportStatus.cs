namespace Net.Tortevik.PRINORA.Context.Legacy
{
    /// <summary>
    /// Steps of an import or export, in the order the importers report them.
    /// </summary>
    public enum ImportStatus
    {
        Started,
        ServiceStoped,
        Compressing,
        Compressed,
        Unziped,
        ParseXml,
        ParseCredentialsInfo,
        ParseJobInfo,
        ParseSchedule,
        ParseDestination,
        SaveJobToPsa,
        DeleteTaskAndJobFile,
        End
    }
}
