namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations
{
    /// <summary>The destination a restore job searches its backups on, as its editor shows it.</summary>
    public partial class SelectDestinationItemControl
    {
        public SelectDestinationItemControl()
        {
            InitializeComponent();
        }
    }
}
