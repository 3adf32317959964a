/*
 * Code-behind that only loads the control's XAML through InitializeComponent; it adds no handlers,
 * properties or state.
 */
using System.Windows;
using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Restore
{
    /// <summary>
    /// Логика взаимодействия для LogShippingOptionControl.xaml
    /// </summary>
    public partial class LogShippingOptionControl : UserControl
    {
        public LogShippingOptionControl()
        {
            InitializeComponent();
        }
    }
}
