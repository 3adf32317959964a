namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    /// <summary>A progress bar under a label (its DataContext), shown while the main window loads or saves.</summary>
    public partial class LoadingProgressControl
    {
        public LoadingProgressControl()
        {
            InitializeComponent();
        }
    }
}
