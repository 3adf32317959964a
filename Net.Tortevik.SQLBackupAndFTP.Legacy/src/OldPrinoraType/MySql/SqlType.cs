namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql
{
    /// <summary>
    /// Statement kind of an old phpMyAdmin export; converted to PhpMyAdminSqlType by its number.
    /// </summary>
    public enum SqlType : byte
    {
        INSERT,
        UPDATE,
        REPLACE
    }
}
