using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SQLBackupAndFTP.Form;
using Tortevik.SqlServerMeta;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
    public partial class JobServerConnectionControl
    {
        /// <summary>
        /// Показать диалоговое окно с подключениями к SQL-серверу баз данных
        /// </summary>
        public event EventHandler<Func1EventArgs<bool, IWithJobCredentials>> DialogCreating;

        /// <summary>
        /// Same rule as the other panels: no subscribers means the dialog is allowed, otherwise
        /// args.Result decides.
        /// </summary>
        private bool RaiseDialogCreating(IWithJobCredentials model)
        {
            var dialogCreating = this.DialogCreating;

            if (dialogCreating == null)
                return true;

            var args = new Func1EventArgs<bool, IWithJobCredentials>(model);
            dialogCreating(this, args);

            return args.Result;
        }

        /// <summary>
        /// Диалоговое окно с подключениями к SQL-серверу баз данных успешно создано и готово к отображению
        /// </summary>
        public event EventHandler<Action1EventArgs<Window>> DialogCreated;

        private void RaiseDialogCreated(Window window)
        {
            this.DialogCreated?.Invoke(this, new Action1EventArgs<Window>(window));
        }

        /// <summary>
        /// Выбор подключения к SQL-серверу баз данных
        /// </summary>
        public event EventHandler<Action3EventArgs<bool?, IWithJobCredentials, CredentialsShortItemModel>> ServerConnectionSelected;

        private void RaiseServerConnectionSelected(bool? mr, IWithJobCredentials model, CredentialsShortItemModel selectedItem)
        {
            this.ServerConnectionSelected?.Invoke(this, new Action3EventArgs<bool?, IWithJobCredentials, CredentialsShortItemModel>(mr, model, selectedItem));
        }

        /// <summary>
        /// Текст лэйбла для описания соединения с SQL-сервером баз данных.
        /// Используется для того, чтобы задать описание обычному заданию и заданию FTP-sync.
        /// </summary>
        public string DatabaseConnectionLabelText
        {
            get { return (string)this.GetValue(DatabaseConnectionLabelTextProperty); }
            set { this.SetValue(DatabaseConnectionLabelTextProperty, value); }
        }

        public static readonly DependencyProperty DatabaseConnectionLabelTextProperty =
            DependencyProperty.Register("DatabaseConnectionLabelText", typeof(string), typeof(JobServerConnectionControl), new PropertyMetadata(Resource.Ui_DatabaseConnectionLabel));

        /// <summary>
        /// Текст лэйбла для описания соединения с SQL-сервером баз данных.
        /// Используется для того, чтобы задать описание обычному заданию и заданию FTP-sync.
        /// </summary>
        public string DatabaseConnectionLabelText1
        {
            // Registered and exposed like DatabaseConnectionLabelText, but the XAML binds only
            // DatabaseConnectionLabelText.
            get { return (string)this.GetValue(DatabaseConnectionLabelText1Property); }
            set { this.SetValue(DatabaseConnectionLabelText1Property, value); }
        }

        public static readonly DependencyProperty DatabaseConnectionLabelText1Property =
            DependencyProperty.Register("DatabaseConnectionLabelText1", typeof(string), typeof(JobServerConnectionControl), new PropertyMetadata(Resource.Ui_DatabaseConnectionLabel));

        public JobServerConnectionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Открытие диалогового окна с использованием DataContext
        /// </summary>
        /// <returns>Если диалоговое окно не было открыто, то вернет null, иначе True/False.</returns>
        public bool? ExecSelectSqlServerDialog()
        {
            var model = this.DataContext as IWithJobCredentials;

            if (model == null)
                return null;

            if (!this.RaiseDialogCreating(model))
                return null;

            // The id is remembered so it can be compared with the one the window reports after it
            // closes.
            var id = model.JobCredentials?.Id;

            // A null JobCredentials falls back to the SqlServer server type.
            var clone = new CredentialsModel(model.JobCredentials?.ServerType.Value ?? ServerType.LocalSqlServer, model.SystemCredentials);

            if (model is IWithScheduleInfo)
            {
                // For scheduled jobs, whether integrated security is demanded follows whether the
                // schedule is enabled.
                clone.DemandingIntegratedSecurity = ((IWithScheduleInfo)model).ScheduleInfo.IsEnabled;
            }

            var form = new JobCredentialsWindow1
            {
                Owner = Window.GetWindow(this),
                DataContext = clone,
                CurrentCredentialsId = id
            };

            this.RaiseDialogCreated(form);
            var mr = form.ShowDialog();

            CredentialsShortItemModel selectedItem;

            // If the window was not confirmed but the current credentials id changed while it was
            // open, the change is still reported as success with no selected item. Handlers must
            // therefore accept a null item when mr is true.
            if (mr != true && form.CurrentCredentialsId != id)
            {
                selectedItem = null;
                mr = true;
            }
            else
            {
                selectedItem = clone.SelectedCredentialsItem;
            }

            this.RaiseServerConnectionSelected(mr, model, selectedItem);

            return mr;
        }

        private void SqlConnectionButton_Click(object sender, RoutedEventArgs e)
        {
            this.ExecSelectSqlServerDialog();
        }
    }
}
