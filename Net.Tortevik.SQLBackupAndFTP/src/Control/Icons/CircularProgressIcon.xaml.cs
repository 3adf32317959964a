/*
 * A markup-only icon control; its code-behind does nothing beyond loading the XAML through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Icons
{
    /// <summary>
    /// Interaction logic for CircularProgressIcon.xaml
    /// </summary>
    public partial class CircularProgressIcon : UserControl
    {
        public CircularProgressIcon()
        {
            InitializeComponent();
        }
    }
}
