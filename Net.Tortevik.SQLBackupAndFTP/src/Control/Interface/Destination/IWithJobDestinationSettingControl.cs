using Net.Tortevik.SQLBackupAndFTP.Control.Destinations;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination
{
    /// <summary>A destination's settings control that holds the block of settings every destination has.</summary>
    public interface IWithJobDestinationSettingControl
    {
        JobDestinationSettingsControl JobDestinationSettings { get; }
    }
}
