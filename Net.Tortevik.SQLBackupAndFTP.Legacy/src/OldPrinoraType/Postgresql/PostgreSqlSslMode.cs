namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Postgresql
{
    /// <summary>
    /// SSL mode of an old PostgreSQL job; Default is an old file that set none.
    /// </summary>
    public enum PostgreSqlSslMode
    {
        Default,
        Disable,
        Allow,
        Prefer,
        Require
    }
}
