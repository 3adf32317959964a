/*
 * Serializable application preferences: auto-update, error reporting, statistics upload,
 * upload-speed tracing, and the SshTunnelType to use. Every member is a DataMember, so all five
 * are carried when the object is serialized.
 */
#region << Using >>

using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.AppOptions.SshOption;

#endregion

namespace PRINORA.Channel.Contract.DataContract.AppOptions
{
    [DataContract]
    public class AppOptionsInfo
    {
        #region Public properties                                              

        [DataMember]
        public bool IsAutoUpdateEnabled { get; set; }

        [DataMember]
        public bool IsSendErrorReportEnabled { get; set; }

        [DataMember]
        public bool IsUploadStatistic { get; set; }

        [DataMember]
        public SshTunnelType SshTunnelType { get; set; }

        [DataMember]
        public bool IsTraceUploadSpeed { get; set; }

        #endregion
    }
}
