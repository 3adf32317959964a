/*
 * Confirms job deletion and runs each job's "more" menu for a list of job items. When the
 * DataContext becomes a JobItemsModel, the control hooks the BeforeExecute event of its delete
 * command, so each delete passes through a confirmation prompt here first. A checkbox opens and
 * closes the item's context menu, and closing the menu unchecks the checkbox, which keeps the two
 * in step.
 */
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job {
  /// <summary>
  /// Interaction logic for JobItemsControl.xaml
  /// </summary>
  public partial class JobItemsControl {
    public JobItemsControl() {
      this.InitializeComponent();
    }

    /// <summary>
    /// Runs before the delete command executes. On any answer other than OK the parameter is
    /// cleared, so the command receives null rather than the job. A parameter that is not a
    /// JobItemModel passes through with no prompt.
    /// </summary>
    private void DeleteJobCommand_BeforeExecute(object sender, CommandEventArgs e) {
      JobItemModel jobItem = e.Parameter as JobItemModel;
      if (jobItem != null) {
        MessageBoxResult mesBoxRes = MessageBox.Show(
          string.Format(Net.Tortevik.PRINORA.Context.Resources.Resource.Ui_DeleteJobConfirmation1, jobItem.JobName),
          Net.Tortevik.SqlBak.Provider.Context.ProductInfo.ProductProvider.ProductInfo.ProductName,
          MessageBoxButton.OKCancel,
          MessageBoxImage.Exclamation,
          MessageBoxResult.OK
        );
        if (mesBoxRes != MessageBoxResult.OK) {
          e.Parameter = null;
        }
      }
    }

    /// <summary>
    /// The old model is unhooked first so that a replaced model no longer prompts through this
    /// control.
    /// </summary>
    private void JobItemsControl_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
      if (e.OldValue is JobItemsModel oldItems) {
        oldItems.DeleteJobCommand.BeforeExecute -= DeleteJobCommand_BeforeExecute;
      }

      if (e.NewValue is JobItemsModel newItems) {
        newItems.DeleteJobCommand.BeforeExecute += DeleteJobCommand_BeforeExecute;
      }
    }

    /// <summary>
    /// The menu is aimed at the checkbox and given the item's DataContext only when it opens.
    /// IsOpen then follows the checked state.
    /// </summary>
    private void JobMoreButton_OnClick(object sender, RoutedEventArgs e) {
      CheckBox btn = sender as CheckBox;
      if (btn.ContextMenu != null) {
        if (btn.IsChecked.GetValueOrDefault()) {
          btn.ContextMenu.PlacementTarget = btn;
          btn.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
          btn.ContextMenu.DataContext = btn.DataContext;
        }
        btn.ContextMenu.IsOpen = btn.IsChecked.GetValueOrDefault();
      }
    }

    private void JobItemContextMenu_OnClosed(object sender, RoutedEventArgs e) {
      if (((sender as ContextMenu).PlacementTarget as CheckBox) is CheckBox btn) {
        btn.IsChecked = false;
      }
    }

    private void SqlDownAlertControl_Loaded(object sender, RoutedEventArgs e) {
    }
  }
}
