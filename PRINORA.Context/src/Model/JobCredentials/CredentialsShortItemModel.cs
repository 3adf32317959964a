using System;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.Credentials;
using PRINORA.Channel.Contract.Tools;
using Tortevik.SqlServerMeta;
using Tortevik.SqlServerMeta.ServerFeature;

namespace Net.Tortevik.PRINORA.Context.Model.JobCredentials
{
    /// <summary>A kind of database server, with its names.</summary>
    public class ServerTypeModel : ValueModel<ServerType>
    {
        public ServerTypeModel(ServerType value) : base(value)
        {
        }

        /// <summary>The kind, as a model (the connection window's list binds it).</summary>
        public ValueModel<ServerType> ServerType => this;

        public string Name
        {
            get
            {
                switch (Value)
                {
                    case global::Tortevik.SqlServerMeta.ServerType.LocalSqlServer:
                        return "SQL Server";
                    case global::Tortevik.SqlServerMeta.ServerType.AzureSqlServer:
                        return "Azure SQL";
                    case global::Tortevik.SqlServerMeta.ServerType.RemoteSqlServer:
                        return "Remote SQL Server";
                    case global::Tortevik.SqlServerMeta.ServerType.MySqlServer:
                        return "MySQL";
                    case global::Tortevik.SqlServerMeta.ServerType.PhpMyAdminServer:
                        return "phpMyAdmin";
                    case global::Tortevik.SqlServerMeta.ServerType.PostgreSql:
                        return "PostgreSQL";
                    case global::Tortevik.SqlServerMeta.ServerType.AmazonRdsSqlServer:
                        return "Amazon RDS SQL Server";
                    default:
                        return "No server";
                }
            }
        }

        public string LongName => Value == global::Tortevik.SqlServerMeta.ServerType.Undefined ? Name : Name + " server";
    }

    /// <summary>A connection that may be asked to run under the Windows account of the job (a scheduled job needs it).</summary>
    public interface IIntegratedSecurityCredentials
    {
        bool DemandingIntegratedSecurity { get; set; }
    }

    /// <summary>
    /// A database server connection as the service keeps it (its id, name and kind); as a job's connection it
    /// can be changed for another one.
    /// </summary>
    public class CredentialsShortItemModel : ModelBase, IIntegratedSecurityCredentials
    {
        private readonly Func<int?> _jobId;
        private long? _id;
        private string _name;
        private bool _demandingIntegratedSecurity;

        public CredentialsShortItemModel(CredentialsShortInfo info, Func<int?> jobId = null)
        {
            Info = info ?? new CredentialsShortInfo();
            _jobId = jobId;
            _id = info?.Id?.LocalId;
            _name = info?.Name;
            ServerType = new ServerTypeModel(info?.ServerType ?? global::Tortevik.SqlServerMeta.ServerType.Undefined);
            SaveJobCredentialsCommand = CommandFactory.Create(parameter => SaveJobCredentials(parameter as CredentialsShortItemModel));
        }

        public CredentialsShortInfo Info { get; private set; }

        public long? Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public ServerTypeModel ServerType { get; private set; }

        /// <summary>What the server kind can do (its backup types, the values its scripts are given).</summary>
        public ISqlServerFeatures Features => ServerFeaturesFactory.GetServerFeatures(ServerType.Value);

        public bool DemandingIntegratedSecurity
        {
            get => _demandingIntegratedSecurity;
            set => SetProperty(ref _demandingIntegratedSecurity, value);
        }

        /// <summary>A connection is usable once the service has it and it names a server kind.</summary>
        public bool IsModelValid => Id != null && ServerType.Value != global::Tortevik.SqlServerMeta.ServerType.Undefined;

        /// <summary>Makes the connection given as parameter the job's, in the service too.</summary>
        public AbstractCommand SaveJobCredentialsCommand { get; }

        public CredentialsShortInfo ToServiceInfo() => Info;

        private void SaveJobCredentials(CredentialsShortItemModel item)
        {
            var jobId = _jobId?.Invoke() ?? throw new InvalidOperationException("The job has not been saved yet.");
            var id = item?.Id ?? throw new ArgumentNullException(nameof(item));
            AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveJobCredentials(jobId, id));
            Info = item.Info;
            Id = item.Id;
            Name = item.Name;
            ServerType = new ServerTypeModel(item.ServerType.Value);
            OnPropertyChanged(nameof(ServerType));
        }
    }
}
