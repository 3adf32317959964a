/*
 * Serializable input for testing credentials. It pairs DBMS credentials with system credentials.
 */
#region << Using >>

using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.JobInfo.JobCredentials;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Credentials
{
    [DataContract]
    public class CredentialsTestArgsInfo
    {
        #region Public propertyes                                               

        /// <summary>
        /// This is declared as the base type. Derived credentials still round-trip through the
        /// KnownType list on CredentialsShortInfo.
        /// </summary>
        [DataMember]
        public CredentialsShortInfo Credentials { get; set; }

        [DataMember]
        public SystemCredentialsInfo SystemCredentials { get; set; }

        #endregion
    }
}
