namespace Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.BackupOption.Enum
{
    /// <summary>The statements a MySQL dump writes its data as; CSV is a data export the advanced options don't offer.</summary>
    public enum SqlType
    {
        Insert,
        Update,
        Replace,
        Csv
    }
}
