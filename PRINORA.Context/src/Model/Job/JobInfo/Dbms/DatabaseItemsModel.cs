using System;
using System.Collections.ObjectModel;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Dbms.Command;
using PRINORA.Channel.Contract.DataContract;

namespace Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Dbms
{
    /// <summary>A model that holds the databases a job backs up.</summary>
    public interface IWithDatabaseItems
    {
        DatabaseItemsModel DatabaseItems { get; set; }
    }

    /// <summary>
    /// The databases of a job: the chosen ones, or all but the system ones; LoadDatabasesCommand reads the server's
    /// databases through the job's connection and marks the chosen ones.
    /// </summary>
    public class DatabaseItemsModel : ModelBase
    {
        private readonly Func<long?> _credentialsId;
        private ObservableCollection<DatabaseModel> _databases;
        private bool _allNonSystemDatabases;

        public DatabaseItemsModel(Func<long?> credentialsId, bool allNonSystemDatabases, ObservableCollection<DatabaseModel> databases)
        {
            _credentialsId = credentialsId;
            _allNonSystemDatabases = allNonSystemDatabases;
            _databases = databases;
            LoadDatabasesCommand = new LoadDatabasesCommand(this);
        }

        public ObservableCollection<DatabaseModel> Databases
        {
            get => _databases;
            set => SetProperty(ref _databases, value);
        }

        public bool AllNonSystemDatabases
        {
            get => _allNonSystemDatabases;
            set => SetProperty(ref _allNonSystemDatabases, value);
        }

        public LoadDatabasesCommand LoadDatabasesCommand { get; }

        internal long? CredentialsId => _credentialsId();

        /// <summary>A copy for a dialog to edit; cancelling it leaves this one as it was.</summary>
        public DatabaseItemsModel Clone(Func<DatabaseModel, DatabaseModel> cloneItem)
        {
            return new DatabaseItemsModel(_credentialsId, AllNonSystemDatabases, new ObservableCollection<DatabaseModel>(Databases.Select(cloneItem)));
        }
    }

    /// <summary>A database of the server, chosen or not.</summary>
    public class DatabaseModel : ModelBase
    {
        private bool _isSelected;

        public DatabaseModel(string name, bool isSystem, bool isSelected, ElementStatus status, string sourceDatabaseName)
        {
            Name = name;
            IsSystem = isSystem;
            _isSelected = isSelected;
            Status = status;
            SourceDatabaseName = sourceDatabaseName;
        }

        public string Name { get; }

        public bool IsSystem { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public ElementStatus Status { get; }

        public string SourceDatabaseName { get; }
    }
}
