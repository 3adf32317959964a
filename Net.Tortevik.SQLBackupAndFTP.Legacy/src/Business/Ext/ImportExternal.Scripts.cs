using PRINORA.Channel.Contract.DataContract.JobInfo.Scripts;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.Business.Ext
{
    public static partial class ImportExternal
    {
        /// <summary>
        /// An old job holds one script text on each side of the backup; it becomes one SQL script.
        /// </summary>
        private static ScriptInfo[] ToScriptsInfo(string script)
        {
            return new[] { new ScriptInfo { Text = script, ScriptType = ScriptType.Sql } };
        }
    }
}
