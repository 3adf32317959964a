/*
 * Destination type that adds only a MetaKey constant to the shared base settings.
 */
namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination
{
    public class BoxcomDestinationConfiguration : DestinationConfigurationBase
    {
        public const string MetaKey = "Boxcom";
    }
}
