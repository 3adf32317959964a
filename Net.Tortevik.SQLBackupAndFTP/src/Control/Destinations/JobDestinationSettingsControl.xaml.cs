/*
 * Flips the IsDefaultAdvancedSetting flag on the control's BaseJobDestinationSettingsModel data
 * context. Three inputs trigger the same toggle: navigating the hyperlink, releasing Space on the
 * advanced settings icon, and releasing the left mouse button on that icon.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Net.Tortevik.PRINORA.Context.Model.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations
{
	/// <summary>
	/// Interaction logic for JobDestinationsSettingControl.xaml
	/// </summary>
	public partial class JobDestinationSettingsControl : UserControl
	{
		public JobDestinationSettingsControl()
		{
			InitializeComponent();
		}

		private void AdvancedBackupSettingsHyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			ChangeAdvancedSettingsVisibility();
		}

		private void ChangeAdvancedSettingsVisibility()
		{
			var dataContext = DataContext as BaseJobDestinationSettingsModel;
			// The flag is inverted rather than set, so each activation switches the state and a
			// second activation restores it.
			dataContext.IsDefaultAdvancedSetting = !dataContext.IsDefaultAdvancedSetting;
		}

		private void AdvancedSettingsIcon_OnKeyUp(object sender, KeyEventArgs e)
		{
			// Only a Space key release toggles the flag; any other key is ignored.
			if (e.Key == Key.Space) {
				ChangeAdvancedSettingsVisibility();
			}
		}

		private void AdvancedSettingsIcon_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			ChangeAdvancedSettingsVisibility();
		}
	}
}
