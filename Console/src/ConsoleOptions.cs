namespace Console
{
    /// <summary>
    /// Settings of the running console: language, the LormeVan config file name and the current connection.
    /// </summary>
    public static class ConsoleOptions
    {
        private static readonly string[] defaultKeywords =
        {
            "SELECT", "TOP", "FROM", "WHERE", "AND", "OR", "NOT", "NULL", "IS", "IN", "LIKE", "BETWEEN", "EXISTS",
            "INSERT", "INTO", "VALUES", "UPDATE", "SET", "DELETE", "CREATE", "ALTER", "DROP", "TABLE", "VIEW",
            "PROCEDURE", "FUNCTION", "TRIGGER", "INDEX", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "CROSS", "ON",
            "GROUP", "BY", "ORDER", "HAVING", "DISTINCT", "AS", "UNION", "ALL", "CASE", "WHEN", "THEN", "ELSE", "END",
            "BEGIN", "TRANSACTION", "COMMIT", "ROLLBACK", "DECLARE", "EXEC", "IF", "WITH", "ISNULL", "COUNT", "SUM",
            "MIN", "MAX", "AVG", "CAST", "CONVERT", "GETDATE", "BACKUP", "RESTORE", "DATABASE", "USE", "GO"
        };

        public static bool isLanguageBg;

        /// <summary>
        /// File name of the LormeVan settings; "-appN" on the command line gives "appN.json".
        /// </summary>
        public static string AppName = "App.json";

        public static bool isNoConfig;

        public static string ConnectionString;

        public static string DataBaseName;

        public static string[] keywords = (string[])defaultKeywords.Clone();

        public static void ResetKeywords()
        {
            keywords = (string[])defaultKeywords.Clone();
        }
    }
}
