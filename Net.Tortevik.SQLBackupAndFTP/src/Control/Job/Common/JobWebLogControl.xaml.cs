/*
 * A markup-only control; the code-behind just loads the XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
    /// <summary>
    /// Interaction logic for JobWebLogControl.xaml
    /// </summary>
    public partial class JobWebLogControl : UserControl
    {
        public JobWebLogControl()
        {
            InitializeComponent();
        }
    }
}
