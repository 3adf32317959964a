/*
 * Code-behind for another S3-style destination panel. It keeps the hand-written secret-key sync
 * between a PasswordBox and the access-info model. It also pushes text-box edits to their bindings
 * and toggles the advanced-settings flag from an icon or hyperlink. On load it focuses the access
 * key box. A split-option link opens a compression settings dialog for normal jobs. The dialog
 * edits a clone of the job's compression info, and the clone replaces the original only when the
 * dialog returns true.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.AmazonS3;
using Net.Tortevik.PRINORA.Context.Model.Destination.S3Compatible;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Compression;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;
using Net.Tortevik.SQLBackupAndFTP.Form;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control.S3Compatible;

public partial class GoogleCloudS3Control : UserControl, IWithJobDestinationSettingControl
{
	public GoogleCloudS3Control()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Puts the cursor in the access key field as soon as the panel appears.
	/// </summary>
	private void AmazonS3SettingsControl_OnLoaded(object sender, RoutedEventArgs e)
	{
		AccessKeyTextBox.Focus();
	}

	private void OnTextChanged(object sender, TextChangedEventArgs e)
	{
		(sender as TextBox)?.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
	}

	private void SecretKey_OnPasswordChanged(object sender, RoutedEventArgs e)
	{
		PasswordBox passwordBox = (PasswordBox)sender;
		if (passwordBox.DataContext is AmazonS3AccessInfoModel dataContext)
		{
			dataContext.SecretKey = passwordBox.Password;
			// Revalidates immediately, so an emptied key is flagged while the user types.
			passwordBox.ValidatePasswordBox("SecretKey");
		}
	}

	private void SecretKey_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		if (e.OldValue is AmazonS3AccessInfoModel amazonS3AccessInfoModel)
		{
			// The weak event manager keeps the model from holding this control alive.
			PropertyChangedEventManager.RemoveHandler(amazonS3AccessInfoModel, OnAmazonS3SecretKeyChanged, "SecretKey");
		}
		if (e.NewValue is AmazonS3AccessInfoModel amazonS3AccessInfoModel2)
		{
			PropertyChangedEventManager.AddHandler(amazonS3AccessInfoModel2, OnAmazonS3SecretKeyChanged, "SecretKey");
			SecretKey.Password = amazonS3AccessInfoModel2.SecretKey;
			// The box is validated after the refill, so a model loaded with an empty key shows its
			// state at once.
			SecretKey.ValidatePasswordBox("SecretKey");
		}
	}

	private void OnAmazonS3SecretKeyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		AmazonS3AccessInfoModel amazonS3AccessInfoModel = (AmazonS3AccessInfoModel)sender;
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
		IWithAdvancedSettings obj = (IWithAdvancedSettings)base.DataContext;
		obj.IsFilledAdvancedSettings = !obj.IsFilledAdvancedSettings;
	}

	private void OnClickSplitOption(object sender, RequestNavigateEventArgs e)
	{
		// Every pattern step must match, or the click does nothing. These are the model type, a
		// non-null BaseJobSettingsModel with JobType Normal, a JobInfoModel, and a clone that is a
		// CompressionInfoModel. The dialog edits the clone, so Cancel leaves the job's compression
		// settings untouched.
		if (base.DataContext is JobDestinationS3CompatibleModel { BaseJobSettingsModel.JobType: var jobType } jobDestinationS3CompatibleModel && jobType == JobType.Normal && jobDestinationS3CompatibleModel.BaseJobSettingsModel.JobInfo is JobInfoModel jobInfoModel && jobInfoModel.CompressionInfo.Clone() is CompressionInfoModel settings && new CompressionAdvancedSettingsWindow
		{
			Owner = Window.GetWindow(this),
			DataContext = settings
		}.ShowDialog().GetValueOrDefault())
		{
			// The whole object is replaced rather than copied field by field, so the edited clone
			// becomes the job's compression info.
			jobInfoModel.CompressionInfo = settings;
		}
	}

	public JobDestinationSettingsControl JobDestinationSettings => DestinationBackupSettings;
}
