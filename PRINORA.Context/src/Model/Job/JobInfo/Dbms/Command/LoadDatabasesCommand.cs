using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Dbms.Command
{
    /// <summary>
    /// Reads the databases of the job's server from the service (over the long-request channel) into the list,
    /// keeping the choice of the databases already chosen. A cancelled read leaves the list as it was.
    /// </summary>
    public class LoadDatabasesCommand : AbstractCommand
    {
        private int _inProgress;
        private volatile bool _cancelled;

        public LoadDatabasesCommand(DatabaseItemsModel databaseItems)
        {
            DatabaseItems = databaseItems;
        }

        public DatabaseItemsModel DatabaseItems { get; }

        public bool InProgress => _inProgress > 0;

        /// <summary>Drops the result of the read under way; with <paramref name="closeConnection"/> the long channel is reopened too.</summary>
        public void CancelAsync(bool closeConnection)
        {
            _cancelled = true;
            if (closeConnection)
            {
                AppModel.Instance.AppController.LongRequestChannelHandler.Reopen();
            }
        }

        protected override void OnExecute(object parameter)
        {
            var credentialsId = DatabaseItems.CredentialsId ?? throw new InvalidOperationException(Resources.Resource.Exc_NoSqlConnectionMessage);
            Interlocked.Increment(ref _inProgress);
            _cancelled = false;
            try
            {
                var databases = AppModel.Instance.AppController.LongRequestChannelHandler.RunF(service =>
                    service.GetDatabases(credentialsId, new string[0], System.Diagnostics.Process.GetCurrentProcess().Id));
                if (_cancelled)
                {
                    return;
                }

                var chosen = DatabaseItems.Databases.Where(x => x.IsSelected).Select(x => x.Name).ToList();
                DatabaseItems.Databases = new ObservableCollection<DatabaseModel>(databases.Select(x =>
                    new DatabaseModel(x.Name, x.IsSystem, chosen.Contains(x.Name), ElementStatus.Ok, x.Name)));
            }
            finally
            {
                Interlocked.Decrement(ref _inProgress);
            }
        }
    }
}
