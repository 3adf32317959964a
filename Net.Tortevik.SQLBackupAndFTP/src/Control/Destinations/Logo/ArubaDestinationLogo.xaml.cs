/*
 * Scales the logo whenever the control is resized, dividing the new width and height by 350.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Logo
{
	/// <summary>
	/// Interaction logic for ArubaDestinationLogo.xaml
	/// </summary>
	public partial class ArubaDestinationLogo : UserControl
	{
		public ArubaDestinationLogo()
		{
			InitializeComponent();
		}

		private void Root_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Processing is suspended until both scale axes have been assigned.
			using (this.Dispatcher.DisableProcessing()) {
				// For example, a width of 175 gives ScaleX 0.5.
				this.ScaleTransform.ScaleX = e.NewSize.Width / 350.0;
				this.ScaleTransform.ScaleY = e.NewSize.Height / 350.0;
			}
		}
	}
}
