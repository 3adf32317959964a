/*
 * Code-behind for a settings panel of an S3-style destination. PasswordBox.Password cannot be
 * data-bound, so the secret key is synced by hand. Typing writes the box's text into the
 * access-info model and revalidates the box. When DataContext changes, a weak PropertyChanged
 * listener for SecretKey moves from the old model to the new one and the box is refilled.
 * Model-side changes flow back only when they differ. An icon or hyperlink toggles the model's
 * IsFilledAdvancedSettings flag, and JobDestinationSettings exposes the embedded job settings
 * control.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.AmazonS3;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control.S3Compatible;

public partial class CustomS3Control : UserControl, IWithJobDestinationSettingControl
{
	public CustomS3Control()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Pushes text to the bound source on every change instead of waiting for the binding's own
	/// update trigger.
	/// </summary>
	private void OnTextChanged(object sender, TextChangedEventArgs e)
	{
		(sender as TextBox)?.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
	}

	private void SecretKey_OnPasswordChanged(object sender, RoutedEventArgs e)
	{
		PasswordBox passwordBox = (PasswordBox)sender;
		// Uses the box's own DataContext. If that is not the access-info model, typing is not
		// stored.
		if (passwordBox.DataContext is AmazonS3AccessInfoModel dataContext)
		{
			dataContext.SecretKey = passwordBox.Password;
			passwordBox.ValidatePasswordBox("SecretKey");
		}
	}

	private void SecretKey_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		if (e.OldValue is AmazonS3AccessInfoModel amazonS3AccessInfoModel)
		{
			// Unsubscribing from the old model stops updates from a model no longer shown. It also
			// prevents a second subscription if the same model returns.
			PropertyChangedEventManager.RemoveHandler(amazonS3AccessInfoModel, OnAmazonS3SecretKeyChanged, "SecretKey");
		}
		if (e.NewValue is AmazonS3AccessInfoModel amazonS3AccessInfoModel2)
		{
			PropertyChangedEventManager.AddHandler(amazonS3AccessInfoModel2, OnAmazonS3SecretKeyChanged, "SecretKey");
			// Setting Password raises PasswordChanged, which writes the same value back into the
			// model.
			SecretKey.Password = amazonS3AccessInfoModel2.SecretKey;
			SecretKey.ValidatePasswordBox("SecretKey");
		}
	}

	private void OnAmazonS3SecretKeyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		AmazonS3AccessInfoModel amazonS3AccessInfoModel = (AmazonS3AccessInfoModel)sender;
		// This equality check ends the echo loop. A model change sets Password, PasswordChanged
		// writes it back, and the model notifies again. With equal values nothing more is
		// assigned.
		if (SecretKey.Password != amazonS3AccessInfoModel.SecretKey)
		{
			SecretKey.Password = amazonS3AccessInfoModel.SecretKey;
		}
	}

	private void AdvancedSettingsHyperlink_OnRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
	{
		ChangeAdvancedSettingsVisibility();
	}

	private void AdvancedSettingsIcon_OnKeyUp(object sender, KeyEventArgs e)
	{
		// Space on the focused icon acts like a click. Handled stops the key from routing further.
		if (e.Key == Key.Space)
		{
			ChangeAdvancedSettingsVisibility();
			e.Handled = true;
		}
	}

	private void AdvancedSettingsIcon_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
	{
		ChangeAdvancedSettingsVisibility();
	}

	private void ChangeAdvancedSettingsVisibility()
	{
		// A hard cast, so the DataContext must implement IWithAdvancedSettings.
		IWithAdvancedSettings obj = (IWithAdvancedSettings)base.DataContext;
		// Only the model flag flips, so calling this twice restores the original state.
		obj.IsFilledAdvancedSettings = !obj.IsFilledAdvancedSettings;
	}

	public JobDestinationSettingsControl JobDestinationSettings => DestinationBackupSettings;
}
