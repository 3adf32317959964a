/*
 * Serializable pair of a computer name and a flag marking whether that name is the system name.
 */
#region << Using >>

using System.Runtime.Serialization;

#endregion

namespace PRINORA.Channel.Contract.DataContract.AppOptions
{
    [DataContract]
    public class AppInfo
    {
        [DataMember]
        public string ComputerName { get; set; }

        [DataMember]
        public bool IsSystemName { get; set; }
    }
}
