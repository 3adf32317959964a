/*
 * Runs an OAuth2 authorization for a destination whose settings live in an OauthTokenInfoModel
 * held in DataContext. Clicking Authorize first checks that an endpoint URL is present when the
 * model needs one. It then opens the model's authorization URL through Process.Start and shows a
 * modal WaitCodeWindow that shares the same model. Only a true result from that dialog raises
 * AuthorizationConfirmed for the host.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control.Common;

public partial class Oauth2Authorization : UserControl
{
	/// <summary>
	/// Raised only when the code-wait dialog closes with true, with this control as sender.
	/// </summary>
	public event EventHandler AuthorizationConfirmed;

	public Oauth2Authorization()
	{
		InitializeComponent();
	}

	private void Oauth2Authorization_OnLoaded(object sender, RoutedEventArgs e)
	{
		EndPointTextBox.Focus();
	}

	private void Authorize_OnClick(object sender, RoutedEventArgs e)
	{
		// A hard cast, so a DataContext of another type throws here, outside RequestOauth's catch.
		OauthTokenInfoModel oauthTokenInfoModel = (OauthTokenInfoModel)base.DataContext;
		if (oauthTokenInfoModel.NeedEndPoint && string.IsNullOrEmpty(oauthTokenInfoModel.EndpointUrl))
		{
			string caption = Window.GetWindow(this)?.Title ?? string.Empty;
			MessageBox.Show(Resource.Ui_SharepointEmptyEndPointMessage, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
		}
		else
		{
			RequestOauth();
		}
	}

	private void RequestOauth()
	{
		try
		{
			OauthTokenInfoModel oauthTokenInfoModel = (OauthTokenInfoModel)base.DataContext;
			// The returned Process handle is disposed at once and never awaited. A null result
			// from Process.Start is harmless inside using.
			using (Process.Start(oauthTokenInfoModel.GetOauthUrl()))
			{
			}
			// GetValueOrDefault treats a null dialog result as false, so only an explicit true
			// confirms.
			if (new WaitCodeWindow
			{
				DataContext = oauthTokenInfoModel,
				Owner = Window.GetWindow(this)
			}.ShowDialog().GetValueOrDefault())
			{
				RaiseAuthorizationConfirmed();
			}
		}
		catch (Exception exception)
		{
			App.ShowErrorMessage(exception);
		}
	}

	private void RaiseAuthorizationConfirmed()
	{
		this.AuthorizationConfirmed?.Invoke(this, EventArgs.Empty);
	}

	private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
	{
		// A soft cast here, so a missing model makes the link do nothing.
		OauthTokenInfoModel obj = base.DataContext as OauthTokenInfoModel;
		if (obj != null)
		{
			if (obj.NeedEndPoint)
			{
				// When an endpoint is needed, the link only switches the model state and does not
				// start the request.
				obj.State = Oauth2AuthState.NeedEndPoint;
			}
			else
			{
				RequestOauth();
			}
		}
	}

	private void TextBoxBase_OnTextChanged(object sender, TextChangedEventArgs e)
	{
		(sender as TextBox)?.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
	}
}
