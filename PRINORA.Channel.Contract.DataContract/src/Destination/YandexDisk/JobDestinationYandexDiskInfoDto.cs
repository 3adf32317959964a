/*
 * Yandex Disk destination whose only member of its own is a TokenInfo.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.YandexDisk;

[DataContract]
public class JobDestinationYandexDiskInfoDto : BaseJobDestintionInfo
{
    [DataMember]
    public TokenInfo? YandexDiskAccessInfo { get; set; }

    /// <summary>
    /// Uses ?. so a null token gives a null name.
    /// </summary>
    public override string? ConfigurationName => YandexDiskAccessInfo?.DislayName;
}
