/*
 * Code-behind for a chevron icon control that rescales its drawing whenever the control's size
 * changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Icons
{
  /// <summary>
  /// Interaction logic for ChevronDownIcon.xaml
  /// </summary>
  public partial class ChevronDownIcon : UserControl
  {
    public ChevronDownIcon() {
      InitializeComponent();
    }

    void ChevronDownIcon_OnSizeChanged( object sender, SizeChangedEventArgs e ) {
      // Dispatcher processing stays suspended until both scale factors are set.
      using( Dispatcher.DisableProcessing() ) {
        // The scale is the control's size over the drawing's size, so a 32-wide control with a
        // 16-wide drawing gives ScaleX 2.
        ScaleTransform.ScaleX = ChevronDownControl.Width / ChevronDown.Width;
        ScaleTransform.ScaleY = ChevronDownControl.Height / ChevronDown.Height;
      }
    }
  }
}
