/*
 * Serializable e-mail notification settings: an enable flag and separate addresses for success and
 * failure notices.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class EmailNotificationSetting
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public string SuccessMailAddress { get; set; }
        /// <summary>
        /// The blank line does not detach this attribute; it still marks FailedEmailAddress.
        /// </summary>
        [DataMember]

        public string FailedEmailAddress { get; set; }
    }
}
