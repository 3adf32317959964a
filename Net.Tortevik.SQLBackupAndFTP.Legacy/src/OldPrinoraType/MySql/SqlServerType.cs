namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql
{
    /// <summary>
    /// How an old MySQL job reached its server: directly over TCP/IP, or through phpMyAdmin.
    /// </summary>
    public enum SqlServerType
    {
        MySQLTcpIpServer,
        PhpMyAdmin
    }
}
