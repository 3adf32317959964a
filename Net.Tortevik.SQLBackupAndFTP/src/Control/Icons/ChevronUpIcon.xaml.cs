/*
 * Keeps a chevron-up drawing sized to its control by rescaling a ScaleTransform whenever the
 * control's size changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Icons
{
	public partial class ChevronUpIcon : UserControl
	{
		public ChevronUpIcon()
		{
			InitializeComponent();
		}

		private void ChevronUpIcon_OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			using (Dispatcher.DisableProcessing())
			{
				// Each axis scales by control size over drawing size, so a 32-wide control and
				// 16-wide drawing give ScaleX 2.
				ScaleTransform.ScaleX = ChevronUpControl.Width / ChevronUp.Width;
				ScaleTransform.ScaleY = ChevronUpControl.Height / ChevronUp.Height;
			}
		}
	}
}
