/*
 * Code-behind for a user control that only loads its XAML-defined content through
 * InitializeComponent and adds no logic of its own.
 */
using System.Windows.Controls;

using UserControl = System.Windows.Controls.UserControl;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    /// <summary>
    /// Interaction logic for ImportProgressControl.xaml
    /// </summary>
    public partial class ImportProgressControl : UserControl
    {
        public ImportProgressControl()
        {
            InitializeComponent();
        }
    }
}
