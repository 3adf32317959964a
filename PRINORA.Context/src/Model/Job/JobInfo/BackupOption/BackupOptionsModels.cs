using System;
using System.IO;
using System.Runtime.Serialization;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.MySql;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PhpMyAdmin;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PostgreSql;
using PRINORA.Channel.Contract.Tools;
using Tortevik.SqlServerMeta;

namespace Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.BackupOption
{
    /// <summary>
    /// The backup options of a job for its kind of server, as the service keeps them; ResetToDefaults takes the
    /// service's defaults for that kind.
    /// </summary>
    public abstract class BaseBackupOptionsModel : ModelBase, ICloneable
    {
        private BaseBackupOptionsInfo _info;

        protected BaseBackupOptionsModel(BaseBackupOptionsInfo info, ServerType serverType)
        {
            _info = info;
            ServerType = serverType;
            ResetToDefaults = CommandFactory.Create(_ =>
                Info = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetDefaultBackupOptions(ServerType)));
        }

        public ServerType ServerType { get; }

        /// <summary>The options as the service keeps them; the windows bind their fields.</summary>
        public BaseBackupOptionsInfo Info
        {
            get => _info;
            private set => SetProperty(ref _info, value);
        }

        public AbstractCommand ResetToDefaults { get; }

        /// <summary>A copy for an options window to edit; cancelling it leaves this one as it was.</summary>
        public object Clone()
        {
            var serializer = new DataContractSerializer(typeof(BaseBackupOptionsInfo));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, Info);
                stream.Position = 0;
                return Create((BaseBackupOptionsInfo)serializer.ReadObject(stream), ServerType);
            }
        }

        /// <summary>The model for the options of the server kind; none for options of no kind.</summary>
        public static BaseBackupOptionsModel Create(BaseBackupOptionsInfo info, ServerType serverType)
        {
            switch (info)
            {
                case MySqlBackupOptionsInfo _:
                    return new MySqlBackupOptionsModel(info, serverType);
                case PhpMyAdminBackupOptionsInfo _:
                    return new PhpMyAdminBackupOptionsModel(info, serverType);
                case PostgreSqlBackupOptionsInfo _:
                    return new PostgreSqlBackupOptionsModel(info, serverType);
                case null:
                    return null;
                default:
                    return new RemoteSqlBackupOptionsModel(info, serverType);
            }
        }
    }

    public class MySqlBackupOptionsModel : BaseBackupOptionsModel
    {
        public MySqlBackupOptionsModel(BaseBackupOptionsInfo info, ServerType serverType) : base(info, serverType)
        {
        }

        public MySqlBackupOptionsInfo Options => (MySqlBackupOptionsInfo)Info;
    }

    public class PhpMyAdminBackupOptionsModel : BaseBackupOptionsModel
    {
        public PhpMyAdminBackupOptionsModel(BaseBackupOptionsInfo info, ServerType serverType) : base(info, serverType)
        {
        }

        public PhpMyAdminBackupOptionsInfo Options => (PhpMyAdminBackupOptionsInfo)Info;
    }

    public class PostgreSqlBackupOptionsModel : BaseBackupOptionsModel
    {
        public PostgreSqlBackupOptionsModel(BaseBackupOptionsInfo info, ServerType serverType) : base(info, serverType)
        {
        }

        public PostgreSqlBackupOptionsInfo Options => (PostgreSqlBackupOptionsInfo)Info;
    }

    /// <summary>The options of a SQL Server (local, remote, Azure, Amazon RDS).</summary>
    public class RemoteSqlBackupOptionsModel : BaseBackupOptionsModel
    {
        public RemoteSqlBackupOptionsModel(BaseBackupOptionsInfo info, ServerType serverType) : base(info, serverType)
        {
        }
    }
}
