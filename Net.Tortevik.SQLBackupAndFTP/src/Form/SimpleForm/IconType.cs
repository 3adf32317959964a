namespace Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm
{
    /// <summary>The icon a message window shows beside its text.</summary>
    public enum IconType
    {
        None,
        Info,
        Warning
    }
}
