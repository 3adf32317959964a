/*
 * Code-behind for a third S3-style destination panel. It focuses the access key box on load and
 * syncs the secret key between a PasswordBox and the access-info model by hand. The sync works in
 * both directions through a weak SecretKey listener that moves with DataContext. Icon and
 * hyperlink events toggle the advanced-settings flag. A routed command handler copies an endpoint
 * chosen from a parameter into the destination settings.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.AmazonS3;
using Net.Tortevik.PRINORA.Context.Model.Destination.S3Compatible;
using Net.Tortevik.PRINORA.Defs.Destination.S3Compatible;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control.S3Compatible;

public partial class WasabiS3Control : UserControl, IWithJobDestinationSettingControl
{
	public WasabiS3Control()
	{
		InitializeComponent();
	}

	private void AmazonS3SettingsControl_OnLoaded(object sender, RoutedEventArgs e)
	{
		AccessKeyTextBox.Focus();
	}

	private void SecretKey_OnPasswordChanged(object sender, RoutedEventArgs e)
	{
		PasswordBox passwordBox = (PasswordBox)sender;
		if (passwordBox.DataContext is AmazonS3AccessInfoModel dataContext)
		{
			dataContext.SecretKey = passwordBox.Password;
			// Revalidation follows each keystroke, so the box's error state tracks the current
			// password.
			passwordBox.ValidatePasswordBox("SecretKey");
		}
	}

	private void SecretKey_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		if (e.OldValue is AmazonS3AccessInfoModel amazonS3AccessInfoModel)
		{
			PropertyChangedEventManager.RemoveHandler(amazonS3AccessInfoModel, OnAmazonS3SecretKeyChanged, "SecretKey");
		}
		if (e.NewValue is AmazonS3AccessInfoModel amazonS3AccessInfoModel2)
		{
			// The handler is keyed to SecretKey alone, so other model property changes never touch
			// the box.
			PropertyChangedEventManager.AddHandler(amazonS3AccessInfoModel2, OnAmazonS3SecretKeyChanged, "SecretKey");
			SecretKey.Password = amazonS3AccessInfoModel2.SecretKey;
			SecretKey.ValidatePasswordBox("SecretKey");
		}
	}

	private void OnAmazonS3SecretKeyChanged(object sender, PropertyChangedEventArgs e)
	{
		AmazonS3AccessInfoModel amazonS3AccessInfoModel = (AmazonS3AccessInfoModel)sender;
		// The comparison prevents reassigning the same password when the model echoes back a value
		// it received from the box.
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
		// Throws if the DataContext does not implement IWithAdvancedSettings.
		IWithAdvancedSettings obj = (IWithAdvancedSettings)base.DataContext;
		obj.IsFilledAdvancedSettings = !obj.IsFilledAdvancedSettings;
	}

	public JobDestinationSettingsControl JobDestinationSettings => DestinationBackupSettings;

	/// <summary>
	/// The command parameter must be an S3EndpointInfo and the DataContext a
	/// JobDestinationS3CompatibleModel. Its EndPoint string is stored as is in Settings.EndPoint.
	/// </summary>
	private void SetEndPointCommand_Executed(object sender, ExecutedRoutedEventArgs e)
	{
		if (base.DataContext is JobDestinationS3CompatibleModel jobDestinationS3CompatibleModel && e.Parameter is S3EndpointInfo s3EndpointInfo)
		{
			jobDestinationS3CompatibleModel.Settings.EndPoint = s3EndpointInfo.EndPoint;
			// The early return keeps the throw below for the case where either type check fails.
			return;
		}
		// The exception leaves the command handler and reaches the routed command's caller. A null
		// parameter or another model type ends here.
		throw new ArgumentException("Invalid command arguments.");
	}
}
