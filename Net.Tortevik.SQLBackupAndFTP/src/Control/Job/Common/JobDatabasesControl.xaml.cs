using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Dbms;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Form;
using NLog;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
    /// <summary>
    /// Логика взаимодействия для JobDatabasesControl.xaml
    /// </summary>
    public partial class JobDatabasesControl
    {
        /// <summary>
        /// Создание диалогового окна для выбора списка баз данных.
        /// Возвращает True - только в том случае, если его можно отображать.
        /// </summary>
        public event EventHandler<Func1EventArgs<bool, IWithDatabaseItems>> DialogCreating;

        /// <summary>
        /// With no subscribers the dialog is allowed. With subscribers, the dialog opens only if
        /// the last value written to args.Result is true, so a handler that leaves it untouched
        /// blocks the dialog.
        /// </summary>
        private bool RaiseDialogCreating(IWithDatabaseItems model)
        {
            var dialogCreating = this.DialogCreating;

            if (dialogCreating == null)
                return true;

            var args = new Func1EventArgs<bool, IWithDatabaseItems>(model);
            dialogCreating(this, args);

            return args.Result;
        }

        /// <summary>
        /// Диалоговое окно для выбора списка баз данных успешно создано и готово к отображению
        /// </summary>
        public event EventHandler<Action1EventArgs<Window>> DialogCreated;

        private void RaiseDialogCreated(Window window)
        {
            this.DialogCreated?.Invoke(this, new Action1EventArgs<Window>(window));
        }

        /// <summary>
        /// Диалоговое окно для выбора списка баз данных завершило свою работу
        /// </summary>
        public event EventHandler<Action3EventArgs<bool?, IWithDatabaseItems, DatabaseItemsModel>> DatabaseItemsSelected;

        private void RaiseDatabaseItemsSelected(bool? mr, IWithDatabaseItems model, DatabaseItemsModel databaseItems)
        {
            this.DatabaseItemsSelected?.Invoke(this, new Action3EventArgs<bool?, IWithDatabaseItems, DatabaseItemsModel>(mr, model, databaseItems));
        }

        public JobDatabasesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Открытие диалогового окна с использованием DataContext
        /// </summary>
        /// <returns>Если диалоговое окно не было открыто, то вернет null, иначе True/False.</returns>
        public bool? ExecSelectDatabasesDialog()
        {
            var model = this.DataContext as IWithDatabaseItems;

            if (model == null)
                return null;

            if (!this.RaiseDialogCreating(model))
                return null;

            // The dialog edits a copy so that cancelling leaves model.DatabaseItems unchanged.
            // Applying the selection is left to DatabaseItemsSelected handlers.
            var clone = model.DatabaseItems
                .Clone(x => new DatabaseModel(x.Name, x.IsSystem, x.IsSelected, x.Status, x.SourceDatabaseName));

            var form = new SelectDatabasesWindow1
            {
                Owner = Window.GetWindow(this),
                DataContext = clone
            };

            // Subscribers receive the window after Owner and DataContext are set but before it is
            // shown, so they can still adjust it.
            this.RaiseDialogCreated(form);
            var mr = form.ShowDialog();
            // Raised whatever the dialog result is, including false or null, so handlers must
            // check mr before using the copy.
            this.RaiseDatabaseItemsSelected(mr, model, clone);

            return mr;
        }

        private void SelectDatabasesButton_Click(object sender, RoutedEventArgs e)
        {
            this.ExecSelectDatabasesDialog();
        }
    }
}
