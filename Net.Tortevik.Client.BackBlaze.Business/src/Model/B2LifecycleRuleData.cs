/*
 * One bucket lifecycle rule: files matching the name prefix get the hide and delete day counts.
 * The counts are nullable, so an absent count is kept apart from zero.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2LifecycleRuleData
    {
        [DataMember(Name = "fileNamePrefix")]
        public string FileNamePrefix { get; set; }

        [DataMember(Name = "daysFromHidingToDeleting")]
        public uint? DaysFromHidingToDeleting { get; set; }

        [DataMember(Name = "daysFromUploadingToHiding")]
        public uint? DaysFromUploadingToHiding { get; set; }

    }
}
