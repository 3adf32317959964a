using PRINORA.Channel.Contract.DataContract.Credentials;

namespace Net.Tortevik.PRINORA.Context.Model.JobCredentials.Ext
{
    public static class CredentialsExt
    {
        /// <summary>The service's connection as the program's model; <paramref name="jobId"/> gives the job it belongs to, if any.</summary>
        public static CredentialsShortItemModel ToApplicationModel(this CredentialsShortInfo info, System.Func<int?> jobId)
        {
            return new CredentialsShortItemModel(info, jobId);
        }
    }
}
