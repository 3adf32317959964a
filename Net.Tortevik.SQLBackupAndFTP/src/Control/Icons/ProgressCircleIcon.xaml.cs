/*
 * Keeps the progress circle fitted to its size: on each resize, the ScaleTransform divides the new
 * width and height by 60.2, and the RotateTransform pivot moves to the control's middle.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Icons
{
	/// <summary>
	/// Interaction logic for ProgressCircularIcon.xaml
	/// </summary>
	public partial class ProgressCircleIcon : UserControl
	{
		public ProgressCircleIcon()
		{
			InitializeComponent();
		}

		private void LayoutRoot_OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			using (this.Dispatcher.DisableProcessing()) {
				this.ScaleTransform.ScaleX = e.NewSize.Width/ 60.2;
				this.ScaleTransform.ScaleY = e.NewSize.Height / 60.2;

				// Half the size, for example 30 by 20 for a 60 by 40 control, makes the rotation
				// turn about the center instead of the top-left origin.
				this.RotateTransform.CenterX = e.NewSize.Width / 2.0;
				this.RotateTransform.CenterY = e.NewSize.Height / 2.0;
			}

		}
	}
}
