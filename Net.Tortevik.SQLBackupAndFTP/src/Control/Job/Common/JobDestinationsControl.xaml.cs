/*
 * WPF code-behind that adds, edits and deletes the destinations of the job held in its
 * DataContext. The DataContext is cast both to BaseJobSettingsModel and to IWithDestinations.
 * Picking a destination type raises the type model's SelectDestinationTypeCommand.AfterExecute,
 * which routes into SelectDestinationTypeControl_OnDestinationSelected. That handler either opens
 * a modal settings dialog for a new destination or, when the license does not cover the type,
 * offers an upgrade link. Editing goes through OpenDestinationSettingsCommand, and deleting asks
 * for confirmation. Two checkboxes act as toggles for context menus, and the menus' Closed
 * handlers uncheck them again.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Net.Tortevik.PRINORA.Context.Converters;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.License.Destination;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Destinations;
using Net.Tortevik.SQLBackupAndFTP.Form;
using Point = System.Windows.Point;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
	/// <summary>
	/// Interaction logic for JobDestinationsControl.xaml
	/// </summary>
	public partial class JobDestinationsControl
	{
		public JobDestinationsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Receives the chosen destination type item. Besides the control's own event wiring, it is
		/// called from SelectDestinationTypeCommand_AfterExecute.
		/// </summary>
		private void SelectDestinationTypeControl_OnDestinationSelected(object sender, Action1EventArgs<DestinationTypeItemModel> e)
		{
			var destinationModel = e.Value.Destination;
			DestinationFeatureModel destinationFeature = destinationModel.Feature;

			if (destinationFeature.IsAvailable)
			{
				BaseJobSettingsModel jobSettingsModel = DataContext as BaseJobSettingsModel;

				// A job that has no id yet is saved first, so that JobId.Value below has a value
				// to read instead of throwing.
				if (jobSettingsModel.JobId == null)
				{
					jobSettingsModel.SaveJobMetaInfoCommand.Execute(null);
				}

				var jobSettings = jobSettingsModel as BackupJobSettingsModel;
				// For backup jobs the new destination's priority is the current number of
				// destination items; with two existing items the new one gets 2. Other job kinds
				// use 0. Convert.ToByte throws OverflowException if the count is above 255.
				var destinationPriority = jobSettings != null ? Convert.ToByte(jobSettings.DestinationItems.JobDestinationItems.Count) : (byte)0;
				// A null destination id marks a new destination, and the selected type item is
				// passed along as well.
				var jobDestinationModel = BaseJobDestinationInfoModel.CreateJobDestinationInfoModel(e.Value.Destination.DestinationType, jobSettingsModel.JobId.Value, null, destinationPriority, jobSettingsModel, e.Value);

				var descriptionWindow = new DestinationSettingsWindow
				{
					Owner = GetWindow(this),
					DataContext = jobDestinationModel
				};

				// Dialog activations are forwarded to DestinationSettingsWindowActivated
				// listeners. The finally block detaches the handler even if ShowDialog throws.
				descriptionWindow.Activated += RaiseDestinationSettingsWindowActivated;
				
				//Ensure to show destination option on top

				try
				{
					var dialogResult = descriptionWindow.ShowDialog();

					// The list item is appended only when the dialog is accepted. A false or null
					// result leaves the job's destinations unchanged.
					if (dialogResult == true)
					{
						((IWithDestinations)jobSettingsModel).DestinationItems.JobDestinationItems.Add(new JobDestinationItemModel(jobDestinationModel.Ord, jobDestinationModel.DestinationItem.DestinationType, jobDestinationModel.DestinationItem.DestinationId, jobDestinationModel.GetConfigurationName(), jobDestinationModel.JobDestinationSettings.Path, jobDestinationModel.JobDestinationSettings.IsEmergency));

						// Queued on the dispatcher at Normal priority, so the hint canvas is
						// collapsed after this handler has returned.
						Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<FrameworkElement>(x => x.Visibility = Visibility.Collapsed), DestinationsHintCanvas);
					}

					// Raised for every dialog result, including cancel, so listeners can see
					// whether a destination was added.
					RaiseAfterSelectDestinationType(this, dialogResult);
				}
				finally
				{
					descriptionWindow.Activated -= RaiseDestinationSettingsWindowActivated;
				}
			}
			else
			{
				var productName = AppModel.Instance.ProductProvider.ProductInfo.ProductName;
				// Both messages take the type name, the minimum license type and the product name.
				// Only the wording differs, depending on whether the feature is tied to a single
				// license.
				string reason = destinationFeature.IsSingleLicense
					? string.Format(Resource.Ui_DestinationDisabledBySingleLicenseInfo3, destinationModel.DestinationTypeName,
						destinationFeature.MinLicenseType, productName)
					: string.Format(Resource.Ui_DestinationDisabledByLicenseInfo3, destinationModel.DestinationTypeName,
						destinationFeature.MinLicenseType, productName);

				reason = string.Format(Resource.Ui_UpgradeByReasonMessage1, reason);

				var window = GetWindow(this);

				if (MessageBox.Show(window, reason, window.Title, MessageBoxButton.YesNo, MessageBoxImage.Question,
					    MessageBoxResult.Yes) == MessageBoxResult.Yes)
				{
					var uriConverter = new String2ToUriConverter();

					// The purchase URL and a string formatted from
					// Links.UtmDestinationListLicense1 with the destination type value are
					// combined into one Uri by String2ToUriConverter.
					var parameters = new object[]
					{
						AppModel.Instance.LicenseState.EndPoints.PurchaseLicenseUrl,
						string.Format(Links.UtmDestinationListLicense1, destinationModel.DestinationType.Value)
					};

					var uri = uriConverter.Convert(parameters, typeof(Uri), null, System.Threading.Thread.CurrentThread.CurrentCulture);
					// Started without awaiting, so the handler returns while navigation proceeds.
					AppModel.Instance.Ads.RequestNavigateCommand.ExecuteAsync(uri);
				}
			}
		}

		public event EventHandler<EventArgs> DestinationSettingsWindowActivated;

		private void RaiseDestinationSettingsWindowActivated(object sender, EventArgs e)
		{
			DestinationSettingsWindowActivated?.Invoke(sender, e);
		}

		/// <summary>
		/// Carries the settings dialog's result (true, false or null) after a destination type was
		/// handled.
		/// </summary>
		public event EventHandler<Action1EventArgs<bool?>> AfterSelectDestinationType;

		private void RaiseAfterSelectDestinationType(object sender, bool? e)
		{
			AfterSelectDestinationType?.Invoke(sender, new Action1EventArgs<bool?>(e));
		}

		/// <summary>
		/// Unchecks the owning checkbox so that its toggle state matches the closed menu and the
		/// next click opens it again. PlacementTarget is set in DestinationMoreButton_OnClick.
		/// </summary>
		private void DestinationContextMenu_OnClosed(object sender, RoutedEventArgs e)
		{
			CheckBox checkBox = (sender as System.Windows.Controls.ContextMenu).PlacementTarget as CheckBox;

			if (checkBox != null)
			{
				checkBox.IsChecked = false;
			}
		}

		private void DeleteJobDestinationButton_OnClick(object sender, RoutedEventArgs e)
		{
			var window = GetWindow(this);
			// The delete button sits inside a list row, so its DataContext is that row's
			// destination item.
			JobDestinationItemModel jobDestinationModel = (sender as FrameworkElement).DataContext as JobDestinationItemModel;

			// The default button is No, so confirming the delete needs an explicit Yes.
			if (MessageBox.Show(window, string.Format(Resource.Ui_DeleteDestinationConfirmationText1, jobDestinationModel.Destination.DestinationTypeName), window.Title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
			{
				var jobSettingsModel = ((IWithDestinations)DataContext);
				jobSettingsModel.DestinationItems.DeleteJobDestinationCommand.Execute(jobDestinationModel);

				// Once the last destination is gone, the hint is shown again, mirroring the
				// collapse done after an add.
				if (jobSettingsModel.DestinationItems.JobDestinationItems.Count == 0)
				{
					Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<FrameworkElement>(x => x.Visibility = Visibility.Visible), DestinationsHintCanvas);
				}
			}
		}

		/// <summary>
		/// The checkbox acts as a toggle. Checking it opens its menu below it, and unchecking it
		/// closes the menu. The row's DataContext is copied onto the menu, because a context menu
		/// sits outside the row's visual tree and would not inherit it.
		/// </summary>
		private void DestinationMoreButton_OnClick(object sender, RoutedEventArgs e)
		{
			CheckBox button = sender as CheckBox;

			if (button.ContextMenu != null)
			{
				if (button.IsChecked == true)
				{
					button.ContextMenu.PlacementTarget = button;
					button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
					button.ContextMenu.DataContext = button.DataContext;
				}

				button.ContextMenu.IsOpen = button.IsChecked == true;
			}
		}

		/// <summary>
		/// Same toggle as DestinationMoreButton_OnClick, except that the menu keeps its own
		/// DataContext.
		/// </summary>
		private void SelectNewDestinaitonButton_Click(object sender, RoutedEventArgs e)
		{
			CheckBox button = sender as CheckBox;

			if (button.ContextMenu != null)
			{
				if (button.IsChecked == true)
				{
					button.ContextMenu.PlacementTarget = button;
					button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
				}

				button.ContextMenu.IsOpen = button.IsChecked == true;
			}
		}
		
		/// <summary>
		/// Moves the AfterExecute subscription from the old DestinationTypesModel to the new one.
		/// Only the current model then triggers a destination add, and the old model does not keep
		/// calling this control.
		/// </summary>
		private void SelectNewDestinaitonButton_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.OldValue is DestinationTypesModel destinationModel)
			{
				DropDestinationTypesModel(destinationModel);
			}

			if (e.NewValue is DestinationTypesModel newDestinationModel)
			{
				SetDestinationTypesModel(newDestinationModel);
			}
		}

		/// <summary>
		/// Paired with the Unloaded handler, so the Closed subscription exists only while the
		/// button is loaded.
		/// </summary>
		private void SelectNewDestinaitonButton_Loaded(object sender, RoutedEventArgs e)
		{
			var contextMenu = (sender as FrameworkElement).ContextMenu;
			if (contextMenu != null)
			{
				contextMenu.Closed += SelectNewDestinaitonContextMenu_Closed;
			}
		}

		private void SetDestinationTypesModel(DestinationTypesModel model)
		{
			model.SelectDestinationTypeCommand.AfterExecute += SelectDestinationTypeCommand_AfterExecute;
		}

		private void DropDestinationTypesModel(DestinationTypesModel model)
		{
			model.SelectDestinationTypeCommand.AfterExecute -= SelectDestinationTypeCommand_AfterExecute;
		}

		private void SelectNewDestinaitonButton_Unloaded(object sender, RoutedEventArgs e)
		{
			var contextMenu = (sender as FrameworkElement).ContextMenu;
			if (contextMenu != null)
			{
				contextMenu.Closed -= SelectNewDestinaitonContextMenu_Closed;
			}
		}

		private void SelectDestinationTypeCommand_AfterExecute(object sender, CommandEventArgs e)
		{
			// Cancelled command runs are ignored. The command parameter is the chosen
			// DestinationTypeItemModel.
			if (!e.IsCancelled)
			{
				var item = e.Parameter as DestinationTypeItemModel;
				SelectDestinationTypeControl_OnDestinationSelected(this, new Action1EventArgs<DestinationTypeItemModel>(item));
			}
		}
		
		private void SelectNewDestinaitonContextMenu_Closed(object sender, RoutedEventArgs e)
		{
			CheckBox checkBox = (sender as System.Windows.Controls.ContextMenu).PlacementTarget as CheckBox;

			if (checkBox != null)
			{
				checkBox.IsChecked = false;
			}
		}

		private void OpenDestinationSettingsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Enabled only for a JobDestinationItemModel parameter, which lets the Executed
			// handler cast it directly.
			e.CanExecute = e.Parameter is JobDestinationItemModel;
		}

		private void OpenDestinationSettingsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var jobDestinationItemModel = (JobDestinationItemModel)e.Parameter;
			var jobSetttings = (BaseJobSettingsModel)DataContext;
			// Builds the info model from the existing item's destination id and order, and passes
			// no type item, so the dialog edits that destination.
			var model = BaseJobDestinationInfoModel.CreateJobDestinationInfoModel(jobDestinationItemModel.Destination.DestinationType, jobSetttings.JobId.Value, jobDestinationItemModel.DestionationId, jobDestinationItemModel.Ord, jobSetttings, null);

			var descriptionWindow = new DestinationSettingsWindow
			{
				Owner = GetWindow(this),
				DataContext = model
			};

			var dialogResult = descriptionWindow.ShowDialog();

			// On acceptance the id, caption, emergency flag and element info are copied back onto
			// the row. A cancel leaves the row untouched.
			if (dialogResult == true)
			{
				jobDestinationItemModel.DestionationId = model.DestinationId;
				// The caption is recomputed from the destination type value, the configuration
				// name and the path.
				jobDestinationItemModel.Caption = JobDestinationItemModel.EvaluateCaption(model.DestinationType.Value, model.GetConfigurationName(),  model.JobDestinationSettings.Path);
				jobDestinationItemModel.IsEmergency = model.JobDestinationSettings.IsEmergency;
				jobDestinationItemModel.ElementInfo = model.ElementInfo;

				// The matches are copied with ToArray before their flags are cleared, so the set
				// being changed is not the live query.
				if (jobDestinationItemModel.IsEmergency)
				{
					//Emergency may be only one...
					foreach (var item in ((IWithDestinations)jobSetttings).DestinationItems.JobDestinationItems.Where(x => x != jobDestinationItemModel && x.IsEmergency).ToArray())
					{
						item.IsEmergency = false;
					}
				}
			}
		}
	}
}
