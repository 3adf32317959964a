/*
 * The two applications, stored as a byte, that AboutApp.GetAppStage maps to a stage.
 */
namespace Net.Tortevik.PRINORA.Defs.Def
{
    public enum ApplicationType : byte
    {
        SqlBak = 0,
        Prinora = 1,
    }
}
