/*
 * Dialog where the user enters an OAuth confirmation code for the bound OauthTokenInfoModel. While
 * the window is shown, from first activation until close, it subscribes to the model's
 * ConfirmCommand events and follows DataContext changes. A successful confirm sets the model State
 * to Confirmed and closes with true. An error is marked handled, puts the State back to Allowed
 * and shows the error, leaving the dialog open. Cancel closes with false.
 */
using System;
using System.Windows;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.Command;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm
{
	/// <summary>
	/// Interaction logic for WaitCodeWindow.xaml
	/// </summary>
	public partial class WaitCodeWindow : Window
	{
		public WaitCodeWindow()
		{
			InitializeComponent();
		}

		private void Window_SourceInitialized(object sender, EventArgs e)
		{
			WindowTools.RemoveIcon(this);
		}

		/// <summary>
		/// _shown marks the span from first activation to close. Subscriptions to ConfirmCommand
		/// exist only while it is true, and activations after the first do not subscribe again.
		/// </summary>
		private bool _shown;

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			if (!_shown)
			{
				var dataContext = DataContext as OauthTokenInfoModel;
				if (dataContext != null)
				{
					SetDataContext(dataContext);
				}

				_shown = true;
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			if (_shown)
			{
				var dataContext = DataContext as OauthTokenInfoModel;
				if (dataContext != null)
				{
					DropDataContext(dataContext);
				}

				_shown = false;
			}
		}

		/// <summary>
		/// Puts the cursor in the code box so the user can type or paste right away.
		/// </summary>
		private void WaitCodeWindow_OnLoaded(object sender, RoutedEventArgs e)
		{
			CodeTextBox.Focus();
		}

		/// <summary>
		/// Before first activation this does nothing, since OnActivated subscribes to whatever
		/// DataContext is set at that point.
		/// </summary>
		private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (_shown)
			{
				var oldDataContext = e.OldValue as OauthTokenInfoModel;
				if (oldDataContext != null)
				{
					DropDataContext(oldDataContext);
				}

				var dataContext = e.NewValue as OauthTokenInfoModel;
				if (dataContext != null)
				{
					SetDataContext(dataContext);
				}
			}
		}

		private void SetDataContext(OauthTokenInfoModel dataContext)
		{
			var command = dataContext.ConfirmCommand;
			command.BeforeExecute += ConfirmCommand_BeforeExecute;
			command.AfterExecute += ConfirmCommand_AfterExecute;
			command.Error += ConfirmCommand_Error;
		}

		private void DropDataContext(OauthTokenInfoModel dataContext)
		{
			var command = dataContext.ConfirmCommand;
			command.BeforeExecute -= ConfirmCommand_BeforeExecute;
			command.AfterExecute -= ConfirmCommand_AfterExecute;
			command.Error -= ConfirmCommand_Error;
		}

		private void ConfirmCommand_BeforeExecute(object sender, CommandEventArgs e)
		{
		}

		/// <summary>
		/// The result is applied on the window's Dispatcher. _shown is checked again inside the
		/// queued action because the window may close after the action is queued, and in that case
		/// the State change and DialogResult are skipped.
		/// </summary>
		private void ConfirmCommand_AfterExecute(object sender, CommandEventArgs e)
		{
			if (_shown)
			{
				var command = sender as ConfirmOauthCommand;
				if (command != null)
				{
					var dataContext = command.TokenInfoModel;
					Dispatcher.BeginInvoke(new Action(() =>
					{
						if (_shown)
						{
							dataContext.State = Oauth2AuthState.Confirmed;
							DialogResult = true;
						}
					}));
				}
			}
		}

		/// <summary>
		/// IsHandled is set at once, before any check, so the error counts as handled even if the
		/// window has already closed. The State reset and the message run on the Dispatcher only
		/// while the window is still shown.
		/// </summary>
		private void ConfirmCommand_Error(object sender, CommandErrorEventArgs e)
		{
			e.IsHandled = true;
			if (_shown)
			{
				var command = sender as ConfirmOauthCommand;
				if (command != null)
				{
					var dataContext = command.TokenInfoModel;
					Dispatcher.BeginInvoke(new Action(() =>
					{
						if (_shown)
						{
							dataContext.State = Oauth2AuthState.Allowed;
							App.ShowErrorMessage(e.Error);
						}
					}));
				}
			}
		}

		/// <summary>
		/// The link replaces the whole code box text with the clipboard's text instead of inserting
		/// it at the cursor.
		/// </summary>
		private void PasteOnClick(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
		{
			CodeTextBox.Text = Clipboard.GetText();
		}

		private void CancelButton_OnClick(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}
	}
}
