namespace Tortevik.SqlServerMeta.Defs
{
    /// <summary>
    /// Definitions for MySql Server
    /// Default MySql and SSH port
    /// </summary>
    public static class MySqlServerDefs
    {
        /// <summary>
        /// This value and DefaultSshPort are the standard MySQL and SSH ports. Both fit in a
        /// ushort.
        /// </summary>
        public const ushort DefaultMySqlPort = 3306;
        public const ushort DefaultSshPort = 22;
    }
}
