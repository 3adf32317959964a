using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.Credentials;
using Tortevik.SqlServerMeta;
using Tortevik.SqlServerMeta.ServerFeature;

namespace Net.Tortevik.PRINORA.Context.Model.JobCredentials
{
    /// <summary>A database server connection as the service keeps it (its id, name and kind).</summary>
    public class CredentialsShortItemModel : ModelBase
    {
        private long? _id;
        private string _name;

        public CredentialsShortItemModel(CredentialsShortInfo info)
        {
            Info = info;
            _id = info?.Id?.LocalId;
            _name = info?.Name;
            ServerType = new ValueModel<ServerType>(info?.ServerType ?? global::Tortevik.SqlServerMeta.ServerType.Undefined);
        }

        public CredentialsShortInfo Info { get; }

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

        public ValueModel<ServerType> ServerType { get; }

        /// <summary>What the server kind can do (its backup types, the values its scripts are given).</summary>
        public ISqlServerFeatures Features => ServerFeaturesFactory.GetServerFeatures(ServerType.Value);
    }
}
